/// <summary>
/// Parses the leading run of digits after trimming, returning 0 when there are no digits or the
/// number overflows int.
/// </summary>
internal static class StringTools
{
    public static int UtilConvertToIntegerOn1stCall(string text)
    {
        text = text.Trim();
        int digitCount = 0;
        while (digitCount < text.Length && char.IsDigit(text[digitCount]))
        {
            digitCount++;
        }

        // Example: "42px" gives 42, and "-5" gives 0 because '-' is not a digit.
        if (digitCount > 0 && int.TryParse(text.Substring(0, digitCount), out int value))
            return value;
        return 0;
    }
}
