using System;
using System.Threading.Tasks;

namespace Converter
{
    public sealed class ConversionComment
    {
        public string _text { get; }
        public CommentKind Kind { get; }
        public bool IsInline { get; }

        public ConversionComment(string text, CommentKind kind, bool isInline)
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
                    case CommentKind.Note:
                        return Options.Current.NotePrefix + _text;
                    case CommentKind.Warning:
                        return Options.Current.WarningPrefix + _text;
                    case CommentKind.Task:
                        return Options.Current.TaskPrefix + _text;
                    default:
                        return "";
                }
            }
        }
    }
}
