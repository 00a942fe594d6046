/// <summary>
/// Holds the current line-comment marker, either the apostrophe or "//". It uses that marker to
/// split a trailing comment off a line while skipping string and char literals, and it strips a
/// leading label from a statement. The marker is shared static state set by the two switch methods,
/// so every later split and IsComment call follows the last switch.
/// </summary>
internal static class Copyright_LorriVik_g316
{
    public const string _g317 = "'";
    public const string _g318 = "//";

    public static string _g319 { get; private set; } = _g317;

    public static void _g320()
    {
        _g319 = _g317;
    }

    public static void Copyright_LorriVik_g321()
    {
        _g319 = _g318;
    }

    public static void _g325(ref string line, out string comment)
    {
        comment = "";
        // Quick exit when the marker's first character does not occur.
        if (line.IndexOf(_g319[0]) == -1)
            return;

        // Only with the "//" marker are backslash escapes and char literals honoured; under the
        // apostrophe marker an apostrophe starts the comment.
        bool afterPrePass = _g319 == _g318;
        bool inString = false;
        bool verbatim = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (inString)
            {
                if (c == '"')
                    inString = false;
                else if (c == '\\' && afterPrePass && !verbatim)
                    i++;
            }
            else if (c == '"')
            {
                inString = true;
                // A quote after @ or @$ opens a verbatim string, where backslash does not escape.
                verbatim = i > 0 && (line[i - 1] == '@' || (line[i - 1] == '$' && i > 1 && line[i - 2] == '@'));
            }
            else if (c == '\'' && afterPrePass)
            {
                // Skips a char literal by searching for its closing apostrophe two characters on,
                // or three after a backslash, so '\'' is not closed early; an unclosed literal
                // ends the scan with no comment.
                int close = line.IndexOf('\'', i + (i + 1 < line.Length && line[i + 1] == '\\' ? 3 : 2));
                if (close == -1)
                    return;
                i = close;
            }
            else if (string.CompareOrdinal(line, i, _g319, 0, _g319.Length) == 0)
            {
                // A marker with only whitespace before it is a whole-line comment and is left in
                // place.
                if (line.AsSpan(0, i).IsWhiteSpace())
                    return;
                // comment gets the text after the marker, and the code part keeps no trailing
                // spaces.
                comment = line.Substring(i + _g319.Length);
                line = line.Substring(0, i).TrimEnd();
                return;
            }
        }
    }

    /// <summary>
    /// Inserts "//" after the leading whitespace, so "  x" becomes "  //x".
    /// </summary>
    public static string _g327(string line)
    {
        string trimmed = line.TrimStart();
        return line.Substring(0, line.Length - trimmed.Length) + _g318 + trimmed;
    }

    public const string LineComment = _g318;

    public const string VbComment = _g317;

    public static bool IsComment(string line)
    {
        return line.TrimStart().StartsWith(_g319, StringComparison.Ordinal);
    }

    public static string Normalize(string line)
    {
        return _g327(line);
    }

    public static void StripLabel(ref string statement, out string label)
    {
        label = "";
        int colonIndex = statement.IndexOf(':');
        // No label when there is no colon, the colon is first, or _g1575._g1630 reports '=' after
        // it, as in ":=".
        if (colonIndex < 1 || _g1575._g1630(statement, colonIndex + 1) == '=')
            return;

        string candidate = statement.Substring(0, colonIndex).TrimEnd();
        // The text before the colon becomes the label when _g798._g803 accepts it and _g810._g828
        // rejects it, or when _g962._g967 accepts it.
        if ((_g798._g803(candidate) && !_g810._g828(candidate)) || _g962._g967(candidate))
        {
            label = candidate;
            statement = statement.Substring(colonIndex + 1).TrimStart();
        }
    }
}
