/// <summary>
/// Tells whether index lies inside a temporary multiline string marker pair. It returns true when
/// the open marker starts at index + 1. Otherwise it needs an open marker found from index, with no
/// close marker after it or one at or beyond index.
/// </summary>
internal static class MultilineStrings
{
    private const string OpenTag = "DorbevoTempMultilineOpenTag";
    private const string CloseTag = "DorbevoTempMultilineCloseTag";

    public static bool IsInsideMultilineString(string line, int index)
    {
        if (string.CompareOrdinal(line, index + 1, OpenTag, 0, OpenTag.Length) == 0)
            return true;

        int openTagIndex = _g558._g574(line, OpenTag, index);
        if (openTagIndex == -1)
            return false;

        int closeTagIndex = _g558._g569(line, CloseTag, openTagIndex + OpenTag.Length);
        return closeTagIndex == -1 || closeTagIndex >= index;
    }
}
