/*
 * Holds process-wide application state: the host object and product set by _g25, flags such as
 * _g43 (which _g25 clears), and the assembly load mode. It also provides the free-edition
 * line-limit notices and check.
 */
using System.Reflection;
using System.Text;

internal static class AppCore
{
    /// <summary>
    /// Per-file line cap quoted in both notices and tested by ExceedsLineLimit.
    /// </summary>
    private const int FreeEditionLineLimit = 100;

    public static ConverterProduct _currentProductEnum { get; private set; } = ConverterProduct.InstantCSharp;
    public static string CurrentProductName => "Instant C#";
    public static string CompanyName => "Larkspur Devtools";

    private static Copyright_LorriVik_g16 _host;

    public static void _g25(Copyright_LorriVik_g16 host)
    {
        _host = host;
        _currentProductEnum = ConverterProduct.InstantCSharp;
        // Clearing _g43 here keeps a flag left set by an earlier run from carrying into this one.
        _g43 = false;
    }

    public static bool _g28 { get; set; }

    public static bool _g43 { get; set; }

    /// <summary>
    /// Version string of the assembly that contains this class.
    /// </summary>
    public static string _g49 => typeof(AppCore).Assembly.GetName().Version.ToString();

    public static AssemblyLoadMode LoadMode { get; set; }

    public static bool IsCaseInsensitive => true;

    public static bool FinalRefactoringPass { get; set; }

    public static bool run_Sequence_Twice { get; set; }

    public static bool IsProductCommercial(string product)
    {
        // Matches either the enum name or the display name, ignoring case.
        return string.Equals(product, _currentProductEnum.ToString(), StringComparison.OrdinalIgnoreCase) || string.Equals(product, CurrentProductName, StringComparison.OrdinalIgnoreCase);
    }

    public static string FreeEditionNotice => Copyright_LorriVik_g316._g318 + " Converted by the Free Edition of " + CurrentProductName + ", which converts at most " + FreeEditionLineLimit + " lines of code per file.\r\n";

    public static bool ExceedsLineLimit(int codeLineCount)
    {
        // Strictly greater, so exactly 100 lines is still within the limit.
        return codeLineCount > FreeEditionLineLimit;
    }

    public static void AppendLineLimitNotice(StringBuilder output)
    {
        output.Append("\r\n\r\n" + Copyright_LorriVik_g316._g318 + " The Free Edition of " + CurrentProductName + " converts at most " + FreeEditionLineLimit + " lines of code per file: the rest of this file was not converted.");
    }
}
