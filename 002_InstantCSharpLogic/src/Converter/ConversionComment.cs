/*
 * Holds one piece of comment text with its _g885 kind and an inline flag, and builds that text
 * with a shared option prefix chosen by the kind.
 */
using System;
using System.Threading.Tasks;

namespace Converter
{
    internal sealed class _g368
    {
        public string _text { get; }
        public _g885 Kind { get; }
        public bool IsInline { get; }

        public _g368(string text, _g885 kind, bool isInline)
        {
            _text = text;
            Kind = kind;
            IsInline = isInline;
        }

        public override string ToString()
        {
            return _text + " (" + Kind.ToString() + ")";
        }

        public string PrefixedText
        {
            get
            {
                switch (Kind)
                {
                    case _g885.Note:
                        return Options.SharedOptions.NotePrefix + _text;
                    case _g885.Warning:
                        return Options.SharedOptions.WarningPrefix + _text;
                    case _g885.Task:
                        return Options.SharedOptions.TaskPrefix + _text;
                    // Only Note, Warning and Task produce output; any other kind yields an empty
                    // string, not the bare text.
                    default:
                        return "";
                }
            }
        }
    }
}
