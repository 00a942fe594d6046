/// <summary>
/// Holds one process-wide string property, _g3350, which starts empty and any caller may set.
/// </summary>
internal static class _g3348
{
    public static string _g3350 { get; set; } = "";
}
