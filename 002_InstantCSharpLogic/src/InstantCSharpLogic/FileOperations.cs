/// <summary>
/// Treats a number as floating when _g962._g965 accepts it and _g962._g967 rejects it.
/// </summary>
internal static class FileOperations
{
    public static bool IsFloating(string number)
    {
        return _g962._g965(number) && !_g962._g967(number);
    }
}
