/// <summary>
/// Fixed, get-only settings: boolean switches, the two _g52 language kinds (C# for _g78, Visual
/// Basic for _g79), the name "C#", and the source and target file and project extensions.
/// </summary>
internal static class _g53
{
    public static bool _g54 { get; } = true;
    public static bool _g55 { get; } = false;
    public static bool ElvaLin_g56 { get; } = false;
    public static bool _g59 { get; } = false;
    public static bool ElvaLin_g61 { get; } = false;
    public static bool _g62 { get; } = false;
    /// <summary>
    /// _g962.SuffixType reads this; because it is true, a "D" literal suffix is treated as Decimal
    /// rather than Double.
    /// </summary>
    public static bool _g65 { get; } = true;
    public static bool _g67 { get; } = false;
    public static bool _g68 { get; } = false;
    public static bool _g69 { get; } = false;
    public static bool _g70 { get; } = false;
    public static bool ElvaLin_g71 { get; } = false;
    public static bool _g72 { get; } = true;
    public static bool _g73 { get; } = false;
    public static bool _g75 { get; } = false;
    public static bool ElvaLin_g76 { get; } = false;
    public static bool _g77 { get; } = true;
    public static _g52 _g78 { get; } = _g52.CSharpCode;
    public static _g52 _g79 { get; } = _g52.VisualBasic;
    public static string Copyright_LorriVik_g81 { get; } = "C#";
    public static string _g82 { get; } = ".vb";
    public static string TargetCodeExtension { get; } = ".cs";
    public static string SourceProjectExtension { get; } = ".vbproj";
    public static string TargetProjectExtension { get; } = ".csproj";
}
