/// <summary>
/// Returns the trimmed text from startIndex up to the next carriage return or line feed, or to the
/// end, so "ab  \r\nc" read from index 0 gives "ab".
/// </summary>
internal static class TextHelper
{
    public static string GetRemainderOfLine(string text, int startIndex)
    {
        int endIndex = text.IndexOfAny(new[] { '\r', '\n' }, startIndex);
        if (endIndex == -1)
        {
            endIndex = text.Length;
        }
        return text.Substring(startIndex, endIndex - startIndex).Trim();
    }
}
