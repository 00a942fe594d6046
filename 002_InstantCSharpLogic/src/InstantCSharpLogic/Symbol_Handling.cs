/// <summary>
/// Thin wrappers over _g780; only GetSymbolKind trims its input first.
/// </summary>
internal static class Symbol_Handling
{
    public static int GetSymbolKind(string qualifier)
    {
        return _g780._g789(qualifier.Trim());
    }

    public static string ConvertQualifier(string qualifier)
    {
        return _g780._g794(qualifier);
    }
}
