/*
 * Collects and formats the note lines placed in converted output. Message texts are built on first
 * use, and notes can be queued at most once per id, then flushed into a StringBuilder. Each note
 * is written as a "//" comment indented like the line in _g5._g7. A separate list records
 * unsupported imports without duplicates.
 */
using System.Collections.Generic;
using System.Text;

internal static class Copyright_LorriVik_g886
{
    private static Dictionary<_g367, _g368> _messages;
    private static readonly List<KeyValuePair<_g367, string>> _pending = new List<KeyValuePair<_g367, string>>();
    private static readonly List<string> _unsupportedImports = new List<string>();

    private static Dictionary<_g367, _g368> Messages
    {
        get
        {
            // Built once from CSharpCommentMessages.AddCommentMessages and kept in the static
            // field afterwards.
            if (_messages == null)
            {
                var messages = new Dictionary<_g367, _g368>();
                CSharpCommentMessages.AddCommentMessages(messages);
                _messages = messages;
            }
            return _messages;
        }
    }

    public static void _g894(Dictionary<_g367, _g368> messages)
    {
        // Dictionary.Add throws if this id is already present, so this must run at most once per
        // dictionary.
        messages.Add(_g367.LineCouldNotBeConverted, new _g368("The following line could not be converted:", _g885.Task, false));
    }

    public static bool _g895(string line)
    {
        string trimmed = line.TrimStart();
        if (!trimmed.StartsWith(Copyright_LorriVik_g316._g318, StringComparison.Ordinal))
            return false;
        trimmed = trimmed.Substring(Copyright_LorriVik_g316._g318.Length).TrimStart();
        // After "//" and any spaces, the text must start with the note, warning or task prefix
        // from Options.SharedOptions.
        return trimmed.StartsWith(Options.SharedOptions.NotePrefix, StringComparison.Ordinal) || trimmed.StartsWith(Options.SharedOptions.WarningPrefix, StringComparison.Ordinal) || trimmed.StartsWith(Options.SharedOptions.TaskPrefix, StringComparison.Ordinal);
    }

    public static bool _g898(string line, List<string> lines, int index)
    {
        // Walks up from index through consecutive comment lines, using line in place of
        // lines[index]. It returns true at the first note and false at the first non-comment line.
        for (int i = index; i >= 0; i--)
        {
            string current = i == index ? line : lines[i];
            if (_g895(current))
                return true;
            if (!current.TrimStart().StartsWith(Copyright_LorriVik_g316._g318, StringComparison.Ordinal))
                return false;
        }
        return false;
    }

    public static void _g900()
    {
        _pending.Clear();
    }

    public static void Copyright_LorriVik_g901(StringBuilder output)
    {
        foreach (var note in _pending)
            _g909(output, note.Key, note.Value);
        _pending.Clear();
    }

    /// <summary>
    /// True when no queued note has this id.
    /// </summary>
    public static bool _g905(_g367 id)
    {
        return _pending.FindIndex(note => note.Key == id) == -1;
    }

    public static void _g908(_g367 id, string argument = "")
    {
        // A second call for an id already queued is dropped, so the first argument is kept.
        if (_g905(id))
            _pending.Add(new KeyValuePair<_g367, string>(id, argument));
    }

    public static void _g909(StringBuilder output, _g367 id, string argument = "")
    {
        // Notes are separated by CRLF, with none before the first.
        if (output.Length > 0)
            output.Append("\r\n");
        output.Append(NoteLine(id, argument));
    }

    public static void Copyright_LorriVik_g911(ref string text, _g367 id)
    {
        text += (text.Length > 0 ? "\r\n" : "") + NoteLine(id, "");
    }

    public static void _g914()
    {
        _pending.Clear();
    }

    public static IReadOnlyList<string> UnsupportedImports => _unsupportedImports;

    public static void AddUnsupportedImport(string import)
    {
        if (!_unsupportedImports.Contains(import))
            _unsupportedImports.Add(import);
    }

    public static string Copyright_LorriVik_g916 => "The conversion is complete.";

    public static void _g917(StringBuilder output, bool isInternalPass, Exception ex)
    {
        if (ex != null)
            Copyright_LorriVik_g721._g733("Line conversion failed: " + ex.Message);
        // Internal passes only log the failure; otherwise the note is written, followed by _g5._g7
        // on its own line.
        if (isInternalPass)
            return;
        _g909(output, _g367.LineCouldNotBeConverted);
        output.Append("\r\n" + _g5._g7);
    }

    private static string NoteLine(_g367 id, string argument)
    {
        // An id without a registered message throws KeyNotFoundException here.
        _g368 message = Messages[id];
        string text = message.PrefixedText;
        if (argument.Length > 0)
            text = text.Replace("...", argument);
        string line = _g5._g7 ?? "";
        // Copies the leading whitespace of _g5._g7, or none when it is null, before "//" so the
        // note lines up with that line.
        return line.Substring(0, line.Length - line.TrimStart().Length) + Copyright_LorriVik_g316._g318 + text;
    }
}
