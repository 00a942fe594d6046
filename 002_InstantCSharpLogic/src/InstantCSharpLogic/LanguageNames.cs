/// <summary>
/// File extension constants for Visual Basic and C# source files.
/// </summary>
internal static class LanguageNames
{
    public const string VB = ".vb";
    public const string CSharp = ".cs";
}
