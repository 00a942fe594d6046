/// <summary>
/// Splits a leading statement label off a line, returning the label name and the line without it.
/// </summary>
internal static class StatementLabel
{
    public static string CommentMarker
    {
        get
        {
            return Copyright_LorriVik_g316._g319;
        }
    }

    public static void SeparateStatementLabelFromLine(ref string line, out string labelName)
    {
        labelName = "";
        string trimmed = line.Trim();
        int colonIndex = _g1575._g1614(trimmed, ':', 0);
        // No colon, or a colon at index 0, means no label. A '=' reported after the colon is
        // rejected, so := is not read as a label.
        if (colonIndex < 1 || _g1575._g1630(trimmed, colonIndex + 1) == '=')
            return;

        string candidate = trimmed.Substring(0, colonIndex).TrimEnd();
        // The text before the colon qualifies when _g798._g803 accepts it and _g810._g828 rejects
        // it, or when _g962._g967 accepts it.
        if ((!_g798._g803(candidate) || _g810._g828(candidate)) && !_g962._g967(candidate))
            return;

        labelName = candidate;
        // Example: for "Retry: x = 1", labelName is "Retry" and line becomes the helper's result
        // for the original line followed by "x = 1".
        line = _g1575.Copyright_LorriVik_g1586(line) + trimmed.Substring(colonIndex + 1).TrimStart();
    }
}
