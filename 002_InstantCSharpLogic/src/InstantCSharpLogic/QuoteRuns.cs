/// <summary>
/// Counts the longest unbroken run of double-quote characters in a string.
/// </summary>
internal static class QuoteRuns
{
    public static int LongestRun(string text)
    {
        int longest = 0;
        int current = 0;
        foreach (char c in text)
        {
            if (c == '"')
            {
                current++;
                if (current > longest)
                    longest = current;
            }
            else
            {
                // Any other character resets the run, so a""b""" gives 3, not 5.
                current = 0;
            }
        }
        return longest;
    }
}
