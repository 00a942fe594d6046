/// <summary>
/// Shared mutable settings: two strings start empty, _g9 starts null, the flags start false, and
/// IsFreeEdition is always true.
/// </summary>
internal static class _g5
{
    public static string _g7 { get; set; } = "";
    public static string _g8 { get; set; } = "";
    public static string _g9 { get; set; }
    public static bool _g10 { get; set; }
    public static bool _g13 { get; set; }
    public static bool _g14 { get; set; }
    public static bool IsFreeEdition => true;
    public static bool SnippetProjectLevelImports { get; set; }
}
