/*
 * Holds namespace lists for converted projects and rewrites project reference lines.
 * ConvertReferences finds the ProjectReference Include value in a project file line. When it names
 * a .vbproj whose file name matches a given reference, the extension changes to .csproj and the
 * reference is recorded once as converted.
 */
using System.Collections.Generic;

internal static class ProjectConversions
{
    /// <summary>
    /// DefaultNamespaces is CommonImports plus System.Data. The other lists add namespaces for
    /// Windows Forms, WPF and console projects.
    /// </summary>
    public static readonly IReadOnlyList<string> DefaultNamespaces = new[] { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Data", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };
    public static readonly IReadOnlyList<string> CommonImports = new[] { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };
    public static readonly IReadOnlyList<string> WinFormsImports = new[] { "System.Drawing", "System.Windows.Forms" };
    public static readonly IReadOnlyList<string> WpfImports = new[] { "System.Windows", "System.Windows.Controls", "System.Windows.Data", "System.Windows.Documents", "System.Windows.Input", "System.Windows.Media", "System.Windows.Media.Imaging", "System.Windows.Navigation", "System.Windows.Shapes" };
    public static readonly IReadOnlyList<string> ConsoleImports = new[] { "System.Data" };

    /// <summary>
    /// Leaves the line unchanged unless conversion is on and references is non-null. The Include
    /// attribute must be present with a closing quote, and the path must pass the .vbproj check.
    /// </summary>
    public static void ConvertReferences(string rootNamespace, ref string line, List<string> references, bool convertProjectReferences, List<string> convertedReferences)
    {
        if (!convertProjectReferences || references == null)
        {
            return;
        }

        int includeIndex = _g558._g570(line, "<ProjectReference Include=\"");
        if (includeIndex == -1)
        {
            return;
        }

        int valueStart = includeIndex + "<ProjectReference Include=\"".Length;
        int valueEnd = line.IndexOf('"', valueStart);
        if (valueEnd == -1)
        {
            return;
        }

        string referencePath = line.Substring(valueStart, valueEnd - valueStart);
        if (!_g558._g568(referencePath, ".vbproj"))
        {
            return;
        }

        // Only file names are compared, with backslashes turned into slashes first so
        // Windows-style paths split on any platform; ..\Lib\Lib.vbproj matches a reference
        // C:/x/Lib.vbproj.
        string referenceName = Path.GetFileName(referencePath.Replace('\\', '/'));
        foreach (string reference in references)
        {
            if (_g558.Copyright_LorriVik_g561(Path.GetFileName(reference.Replace('\\', '/')), referenceName))
            {
                string convertedPath = referencePath.Substring(0, referencePath.Length - ".vbproj".Length) + ".csproj";
                line = _g558._g563(line, valueStart, referencePath.Length, convertedPath);
                if (convertedReferences != null && !convertedReferences.Contains(reference))
                {
                    convertedReferences.Add(reference);
                }
                break;
            }
        }
    }
}
