/*
 * Rewrites converted C# text and project text, and classifies file names, while moving code
 * between Visual Basic and C#. ImportAreUnnecessary edits namespace text in place through a ref
 * string and can strip relative parent-folder prefixes from project references.
 * ConvertProjectTypeGuids swaps project-type GUIDs one way or the other depending on flags on
 * _g53. The class also exposes fixed namespace lists, and FormInfo holds one name with two values
 * for exact-name lookup.
 */
using System;
using System.Collections.Generic;

public static class _g1878
{
    /// <summary>
    /// Edits converted_CSharp_code in place. A null namespacesToImport selects a standalone
    /// scan-and-replace pass. Otherwise only the namespaces found in the text are processed.
    /// </summary>
    internal static void ImportAreUnnecessary(string targetFramework, ref string converted_CSharp_code, List<string> namespacesToImport, bool projectReferencesRemoved, List<string> namespacesRequiredForFilesLeftInVisualBasic)
    {
        if (namespacesToImport == null)
        {
            // Starts at -1 so the first search begins at position 0. Each later search begins one
            // past the previous match, and a result of -1 ends the loop.
            int startIndex = -1;
            while ((startIndex = _g558._g569(converted_CSharp_code, ConversionSettings.System_DotRemovedAfterSystem, startIndex + 1)) > -1)
            {
                int substringLength = ConversionSettings.System_DotRemovedAfterSystem.Length;

                // A match is replaced only if it ends the text or the next character is not '-',
                // '.', a digit, or a character accepted by _g798._g800. For example, a match
                // followed by '.' is left unchanged. The length check comes first so the index
                // never runs past the end.
                if (converted_CSharp_code.Length <= startIndex + substringLength || (converted_CSharp_code[startIndex + substringLength] != '-' && converted_CSharp_code[startIndex + substringLength] != '.' && !_g798._g800(converted_CSharp_code[startIndex + substringLength]) && !char.IsDigit(converted_CSharp_code[startIndex + substringLength])))
                    converted_CSharp_code = _g558._g563(converted_CSharp_code, startIndex, substringLength, ConversionSettings.System_DotReplacement);
            }
            // The null-list path ends here, so the per-namespace rewriting and reference trimming
            // below never run for it.
            return;
        }

        foreach (string massNamespaceImport in namespacesToImport)
        {
            if (converted_CSharp_code.Contains(massNamespaceImport))
            {
                // The same substitution is applied after a backslash, a forward slash and a double
                // quote. Only occurrences preceded by one of these three characters are rewritten,
                // and bare occurrences elsewhere stay as they are.
                converted_CSharp_code = converted_CSharp_code.Replace("\\" + massNamespaceImport, "\\" + massNamespaceImport.Replace(ConversionSettings.System_DotRemovedAfterSystem, ConversionSettings.System_DotReplacement));
                converted_CSharp_code = converted_CSharp_code.Replace("/" + massNamespaceImport, "/" + massNamespaceImport.Replace(ConversionSettings.System_DotRemovedAfterSystem, ConversionSettings.System_DotReplacement));
                converted_CSharp_code = converted_CSharp_code.Replace("\"" + massNamespaceImport, "\"" + massNamespaceImport.Replace(ConversionSettings.System_DotRemovedAfterSystem, ConversionSettings.System_DotReplacement));
                // Reference trimming is considered only when references were removed and the text,
                // with leading whitespace ignored, satisfies _g558._g565 against the
                // ProjectReference opening.
                if (projectReferencesRemoved && _g558._g565(converted_CSharp_code.TrimStart(), "<ProjectReference Include="))
                {
                    // Becomes false as soon as any namespace still required by files left in
                    // Visual Basic matches targetFramework followed by
                    // System_DotRemovedAfterSystem. The break skips the remaining entries because
                    // one match is enough.
                    bool allNamespacespertainToThisProject = true;
                    foreach (string namespaceRequired in namespacesRequiredForFilesLeftInVisualBasic)
                    {
                        if (_g558._g570(namespaceRequired, targetFramework + ConversionSettings.System_DotRemovedAfterSystem) > -1)
                        {
                            allNamespacespertainToThisProject = false;
                            break;
                        }
                    }

                    if (allNamespacespertainToThisProject)
                    {
                        // No start position is passed here. The search is repeated after each
                        // rewrite, and the loop stops only when no parent-folder prefix remains.
                        int forwardDirectoryPathIndex = -1;
                        while ((forwardDirectoryPathIndex = _g558._g569(converted_CSharp_code, "Include=\"..\\")) > -1)
                            converted_CSharp_code = _g558._g563(converted_CSharp_code, forwardDirectoryPathIndex, "Include=\"..\\".Length, "Include=\"");

                        // The second loop applies the same stripping to forward-slash paths. After
                        // both loops, neither "..\" nor "../" remains directly after Include=".
                        int backwardDirectoryPathIndex = -1;
                        while ((backwardDirectoryPathIndex = _g558._g569(converted_CSharp_code, "Include=\"../")) > -1)
                            converted_CSharp_code = _g558._g563(converted_CSharp_code, backwardDirectoryPathIndex, "Include=\"../".Length, "Include=\"");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true for a non-empty name that passes _g558._g568 with ".designer" plus _g53._g82.
    /// Names that pass the same check for the Application, Settings or Resources designer files are
    /// excluded.
    /// </summary>
    internal static bool _g1885(string fileName)
    {
        return fileName.Length > 0 && (_g558._g568(fileName, ".designer" + _g53._g82) && !_g558._g568(fileName, "Application.Designer" + _g53._g82) && !_g558._g568(fileName, "Settings.Designer" + _g53._g82) && !_g558._g568(fileName, "Resources.Designer" + _g53._g82));
    }

    /// <summary>
    /// An empty name returns false before the helper is consulted. Otherwise the result is whatever
    /// the _g558 helper returns for the name against ProjectOnlyFileExtensions.
    /// </summary>
    internal static bool _g1887(string fileName)
    {
        if (fileName.Length == 0)
            return false;

        if (_g558.Copyright_LorriVik_g571(fileName, ProjectOnlyFileExtensions))
            return true;

        return false;
    }

    /// <summary>
    /// When _g53._g55 is set, each of eight source GUIDs is replaced by its counterpart and the
    /// method returns, so _g53._g54 is not checked. When only _g53._g54 is set, the same pairs are
    /// swapped back the other way. If neither flag is set, the text is not changed.
    /// </summary>
    public static void ConvertProjectTypeGuids(ref string text)
    {
        if (_g53._g55)
        {
            // Each GUID is matched both as written and in lower case, while the replacement is
            // always written in the fixed form given.
            text = text.Replace("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}", "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}");
            text = text.Replace("{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}".ToLower(), "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}");
            text = text.Replace("{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}", "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}");
            text = text.Replace("{FAE04EC1-301F-11D3-BF4B-00C04F79EFBC}".ToLower(), "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}");
            text = text.Replace("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}", "{778DAE3C-4631-46EA-AA77-85C1314464D9}");
            text = text.Replace("{9A19103F-16F7-4668-BE54-9A1E7A4F7556}".ToLower(), "{778DAE3C-4631-46EA-AA77-85C1314464D9}");
            text = text.Replace("{B69E3092-B931-443C-ABE7-7E7B65F2A37F}", "{BB063C12-22D6-4E50-A55F-F678D783E61D}");
            text = text.Replace("{B69E3092-B931-443C-ABE7-7E7B65F2A37F}".ToLower(), "{BB063C12-22D6-4E50-A55F-F678D783E61D}");
            text = text.Replace("{593B0543-81F6-4436-BA1E-4747859CAAE2}", "{EC05E597-79D4-47f3-ADA0-324C4F7C7484}");
            text = text.Replace("{593B0543-81F6-4436-BA1E-4747859CAAE2}".ToLower(), "{EC05E597-79D4-47f3-ADA0-324C4F7C7484}");
            text = text.Replace("{14822709-B5A1-4724-98CA-57A101D1B079}", "{D59BE175-2ED0-4C54-BE3D-CDAA9F3214C8}");
            text = text.Replace("{14822709-B5A1-4724-98CA-57A101D1B079}".ToLower(), "{D59BE175-2ED0-4C54-BE3D-CDAA9F3214C8}");
            text = text.Replace("{4D628B5B-2FBC-4AA6-8C16-197242AEB884}", "{68B1623D-7FB9-47D8-8664-7ECEA3297D4F}");
            text = text.Replace("{4D628B5B-2FBC-4AA6-8C16-197242AEB884}".ToLower(), "{68B1623D-7FB9-47D8-8664-7ECEA3297D4F}");
            text = text.Replace("{C089C8C0-30E0-4E22-80C0-CE093F111A43}", "{DB03555F-0C8B-43BE-9FF9-57896B3C5E56}");
            text = text.Replace("{C089C8C0-30E0-4E22-80C0-CE093F111A43}".ToLower(), "{DB03555F-0C8B-43BE-9FF9-57896B3C5E56}");
            return;
        }

        if (_g53._g54)
        {
            // These replacements invert the pairs above, so text converted one way and then the
            // other gets its original GUIDs back, apart from letter case.
            text = text.Replace("{F184B08F-C81C-45F6-A57F-5ABD9991F28F}", "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
            text = text.Replace("{F184B08F-C81C-45F6-A57F-5ABD9991F28F}".ToLower(), "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
            text = text.Replace("{778DAE3C-4631-46EA-AA77-85C1314464D9}", "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}");
            text = text.Replace("{778DAE3C-4631-46EA-AA77-85C1314464D9}".ToLower(), "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}");
            text = text.Replace("{BB063C12-22D6-4E50-A55F-F678D783E61D}", "{B69E3092-B931-443C-ABE7-7E7B65F2A37F}");
            text = text.Replace("{BB063C12-22D6-4E50-A55F-F678D783E61D}".ToLower(), "{B69E3092-B931-443C-ABE7-7E7B65F2A37F}");
            text = text.Replace("{EC05E597-79D4-47f3-ADA0-324C4F7C7484}", "{593B0543-81F6-4436-BA1E-4747859CAAE2}");
            text = text.Replace("{EC05E597-79D4-47f3-ADA0-324C4F7C7484}".ToLower(), "{593B0543-81F6-4436-BA1E-4747859CAAE2}");
            text = text.Replace("{D59BE175-2ED0-4C54-BE3D-CDAA9F3214C8}", "{14822709-B5A1-4724-98CA-57A101D1B079}");
            text = text.Replace("{D59BE175-2ED0-4C54-BE3D-CDAA9F3214C8}".ToLower(), "{14822709-B5A1-4724-98CA-57A101D1B079}");
            text = text.Replace("{68B1623D-7FB9-47D8-8664-7ECEA3297D4F}", "{4D628B5B-2FBC-4AA6-8C16-197242AEB884}");
            text = text.Replace("{68B1623D-7FB9-47D8-8664-7ECEA3297D4F}".ToLower(), "{4D628B5B-2FBC-4AA6-8C16-197242AEB884}");
            text = text.Replace("{DB03555F-0C8B-43BE-9FF9-57896B3C5E56}", "{C089C8C0-30E0-4E22-80C0-CE093F111A43}");
            text = text.Replace("{DB03555F-0C8B-43BE-9FF9-57896B3C5E56}".ToLower(), "{C089C8C0-30E0-4E22-80C0-CE093F111A43}");
        }
    }

    /// <summary>
    /// Each namespace list is a get-only property assigned once from a collection expression and
    /// exposed as IReadOnlyList.
    /// </summary>
    internal static IReadOnlyList<string> BasicNamespacesRequiredBySlnsLibrariesAlwaysAtRootForWeb { get; } =
        ["System", "System.Collections", "System.Collections.Specialized", "System.Configuration", "System.IO", "System.Text", "System.Text.RegularExpressions", "System.Web", "System.Web.Caching", "System.Web.Security", "System.Web.SessionState", "System.Web.UI", "System.Web.UI.HtmlControls", "System.Web.UI.WebControls"];

    internal static IReadOnlyList<string> BasicNamespacesRequiredBySlnsLibrariesAlwaysAtRootForUniversalWindowsPlatform { get; } =
        ["Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Diagnostics", "System.Linq", "System.Threading.Tasks", "System.Xml.Linq"];

    internal static IReadOnlyList<string> BasicNamespacesRequiredBySlnsLibrariesAlwaysAtRootForWinForms { get; } =
        ["System.Data", "System.Drawing", "System.Windows.Forms"];

    internal static IReadOnlyList<string> BasicNamespacesRequiredBySlnsLibrariesAlwaysAtRootForWPF { get; } =
        ["System.Data", "System.Windows", "System.Windows.Controls", "System.Windows.Data", "System.Windows.Documents", "System.Windows.Input", "System.Windows.Media", "System.Windows.Media.Imaging", "System.Windows.Navigation", "System.Windows.Shapes"];

    internal static IReadOnlyList<string> ANamespaceRequiredBySlnsLibrariesAlwaysAtRootForUniversalWindowsPlatform { get; } =
        ["System.Collections.ObjectModel", "System.ComponentModel", "System.IO", "System.Runtime.CompilerServices", "System.Runtime.InteropServices.WindowsRuntime", "System.Windows.Input", "Windows.ApplicationModel", "Windows.ApplicationModel.Activation", "Windows.Foundation", "Windows.Foundation.Collections", "Windows.Graphics.Display", "Windows.UI.ViewManagement", "Windows.UI.Xaml", "Windows.UI.Xaml.Controls", "Windows.UI.Xaml.Controls.Primitives", "Windows.UI.Xaml.Data", "Windows.UI.Xaml.Input", "Windows.UI.Xaml.Media", "Windows.UI.Xaml.Media.Imaging", "Windows.UI.Xaml.Navigation"];

    /// <summary>
    /// Each entry starts and ends with a dot, and is used only by _g1887.
    /// </summary>
    private static readonly IReadOnlyList<string> ProjectOnlyFileExtensions = [".aspx.", ".asax.", ".ashx.", ".asmx.", ".ascx.", ".master."];
}

/// <summary>
/// Holds one name with two associated values. Instances never change after construction.
/// </summary>
internal sealed class FormInfo
{
    private readonly string name;
    private readonly string firstValue;
    private readonly string secondValue;

    public FormInfo(string name, string firstValue, string secondValue)
    {
        this.name = name;
        this.firstValue = firstValue;
        this.secondValue = secondValue;
    }

    /// <summary>
    /// The name must match exactly, using ordinal, case-sensitive string equality. On a miss, both
    /// outputs are set to empty strings rather than null, so callers can read them without a null
    /// check.
    /// </summary>
    public bool TryGetClassInfo(string nameToFind, out string foundFirstValue, out string foundSecondValue)
    {
        if (name == nameToFind)
        {
            foundFirstValue = firstValue;
            foundSecondValue = secondValue;
            return true;
        }

        foundFirstValue = "";
        foundSecondValue = "";
        return false;
    }
}
