/// <summary>
/// Holds a project-file extension constant and two process-wide flags about tolerance of legacy XML
/// formats.
/// </summary>
internal static class ConversionHelpers
{
    public const string SOLUTION_ALT_EXTENSION_FILTER = ".csproj";

    public static bool BeSuperTolerantOfLegacyXmlFormats { get; set; }

    public static bool IgnoreLegacyXmlFormats { get; set; }
}
