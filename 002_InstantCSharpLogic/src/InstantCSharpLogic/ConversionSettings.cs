/// <summary>
/// Fixed strings for replacing a System_ prefix and the default access modifier.
/// </summary>
internal static class ConversionSettings
{
    public const string System_DotRemovedAfterSystem = "System_";
    public const string System_DotReplacement = "System.";
    public const string DefaultAccess = "public ";
}
