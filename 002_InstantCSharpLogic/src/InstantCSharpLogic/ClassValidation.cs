/// <summary>
/// Checks names through _g2820._g2018 lookups; the dotted form tests only the last segment.
/// </summary>
internal static class ClassValidation
{
    public static bool IsClass(string name)
    {
        return _g2820._g2018._g130(name, -1) || _g2820._g2018._g1173(name);
    }

    public static bool IsNamespaceOrClass(string name)
    {
        int dotIndex = name.LastIndexOf('.');
        // No dot, or a dot at index 0, fails.
        return dotIndex > 0 && IsClass(name.Substring(dotIndex + 1));
    }
}
