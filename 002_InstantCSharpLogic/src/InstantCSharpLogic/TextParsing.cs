/// <summary>
/// Substring that returns "" when startIndex is at or past the end, as with ("abc", 3).
/// </summary>
internal static class TextParsing
{
    public static string SafeSubstring(string text, int startIndex)
    {
        if (startIndex >= text.Length)
            return "";

        return text.Substring(startIndex);
    }
}
