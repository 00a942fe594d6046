internal static class MultilineStrings
{
    public static bool IsInsideMultilineString(string line, int index)
    {
        int openTagIndex = _g558._g574(line, _g2993._g2997, index);
        if (openTagIndex == -1)
            return false;

        int closeTagIndex = _g558._g569(line, _g2993._g2998, openTagIndex + _g2993._g2997.Length);
        return closeTagIndex == -1 || closeTagIndex >= index;
    }
}
