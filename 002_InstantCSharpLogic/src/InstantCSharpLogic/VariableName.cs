/// <summary>
/// Turns an array upper bound into an element count: "9" gives "10", "n - 1" gives "n", and "n"
/// gives "n + 1".
/// </summary>
internal static class VariableName
{
    public static string OptimiseNumber(string upperBound)
    {
        upperBound = upperBound.Trim();
        // The literal path needs _g962._g967 to accept the text and the text to parse as a long.
        if (_g962._g967(upperBound) && long.TryParse(upperBound, out long value))
            return (value + 1).ToString();

        if (upperBound.EndsWith(" - 1"))
            return upperBound.Substring(0, upperBound.Length - " - 1".Length).TrimEnd();

        return upperBound + " + 1";
    }
}
