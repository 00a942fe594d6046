/// <summary>
/// Inserts a space after a leading `///` when text follows it directly, keeping the indentation. It
/// also turns a comment that starts with slashes into a single space followed by the text without
/// those slashes.
/// </summary>
internal static class XmlComments
{
    private const string DocCommentStart = "///";

    public static void ThreeSlashesStartOrEnd(ref string line, ref string comment)
    {
        string trimmed = line.TrimStart();
        if (_g558._g565(trimmed, DocCommentStart) && trimmed.Length > DocCommentStart.Length)
        {
            char next = trimmed[DocCommentStart.Length];
            if (next != ' ' && next != '/' && next != '\t')
                line = line.Substring(0, line.Length - trimmed.Length) + DocCommentStart + " " + trimmed.Substring(DocCommentStart.Length);
        }

        if (_g558._g565(comment, "/"))
            comment = " " + comment.TrimStart('/').TrimStart();
    }
}
