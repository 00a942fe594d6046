/*
 * Holds a fixed table of helper classes, keyed by kind, each with a file name, class text, a
 * project compile item and a used flag. Conversion code flags the kinds it needs. Callers then
 * either append the flagged classes' text to one output string, which also clears those flags, or
 * read them as separate export files and project items, which leaves the flags set. The table and
 * flags are static, so flags persist across calls until the inline method or the reset method
 * clears them.
 */
using System.Collections.Generic;

public static class HelperClassRegistry
{
    /// <summary>
    /// Shared by every caller; its keys are fixed once by the static constructor and never change
    /// afterwards.
    /// </summary>
    private static readonly Dictionary<_g2173, HelperClassFile> helperClasses;

    static HelperClassRegistry()
    {
        helperClasses = new Dictionary<_g2173, HelperClassFile>();

        Initialize();
    }

    /// <summary>
    /// Clearing first makes the table repeatable; TryAdd keeps the first entry for a duplicate key
    /// instead of throwing.
    /// </summary>
    private static void Initialize()
    {
        helperClasses.Clear();

        // Each file name is a fixed prefix, the class name and the target extension; only the
        // MyComputer entry uses a literal name in place of its class-name constant.
        helperClasses.TryAdd(_g2173.Collection, new HelperClassFile(HelperClasses.VBCollectionClassName, "Zentrix" + HelperClasses.VBCollectionClassName + _g53.TargetCodeExtension, HelperClasses.VBCollectionClassText));

        helperClasses.TryAdd(_g2173.ConversionHelper, new HelperClassFile(HelperClasses.ConversionHelperClassName, "Zentrix" + HelperClasses.ConversionHelperClassName + _g53.TargetCodeExtension, HelperClasses.ConversionHelperClassText));

        helperClasses.TryAdd(_g2173.DateHelper, new HelperClassFile(HelperClasses.DateHelperClassName, "Zentrix" + HelperClasses.DateHelperClassName + _g53.TargetCodeExtension, HelperClasses.DateHelperClassText));

        helperClasses.TryAdd(_g2173.MyComputer, new HelperClassFile(HelperClasses.MyComputerClassName, "ZentrixMyComputer" + _g53.TargetCodeExtension, HelperClasses.MyComputerClassText));

        helperClasses.TryAdd(_g2173.NumericHelper, new HelperClassFile(HelperClasses.NumericHelperClassName, "Zentrix" + HelperClasses.NumericHelperClassName + _g53.TargetCodeExtension, HelperClasses.NumericHelperClassText));

        helperClasses.TryAdd(_g2173.ThreadSafeObjectProvider, new HelperClassFile(HelperClasses.ThreadSafeObjectProviderClassName, "Zentrix" + HelperClasses.ThreadSafeObjectProviderClassName + _g53.TargetCodeExtension, HelperClasses.ThreadSafeObjectProviderClassText));

        helperClasses.TryAdd(_g2173.VBCasting, new HelperClassFile(HelperClasses.VBCastingClassName, "Zentrix" + HelperClasses.VBCastingClassName + _g53.TargetCodeExtension, HelperClasses.VBCastingClassText));

        helperClasses.TryAdd(_g2173.VBStrings, new HelperClassFile(HelperClasses.VBStringsClassName, "Zentrix" + HelperClasses.VBStringsClassName + _g53.TargetCodeExtension, HelperClasses.VBStringsClassText));
    }

    /// <summary>
    /// Kinds missing from the table are ignored, and the MyComputer kind is flagged only when the
    /// options enable its helper file, so otherwise it never reaches any output.
    /// </summary>
    internal static void Copyright_LorriVik_g2186(_g2173 kind)
    {
        if (helperClasses.ContainsKey(kind))
        {
            if (kind == _g2173.MyComputer && !Options.Copyright_LorriVik_g2561.IncludeMyComputerHelperFile)
                return;

            helperClasses[kind].MarkUsed();
        }
    }

    internal static bool IsUsed(_g2173 kind)
    {
        // The ContainsKey check keeps an unknown kind from throwing and makes it report false.
        return helperClasses.ContainsKey(kind) && helperClasses[kind].IsUsed;
    }

    public static void Copyright_LorriVik_g26()
    {
        // Clears only the flags; any OutputText from an earlier call stays until it is next
        // rebuilt.
        foreach (_g2173 helperClass in helperClasses.Keys)
            helperClasses[helperClass].IsUsed = false;
    }

    public sealed class HelperClassFile
    {
        private readonly string className;

        public string FileName { get; }

        public string ClassText { get; }

        public string ProjectItem { get; }

        public string OutputText = "";

        public bool IsUsed;

        public HelperClassFile(string className, string fileName, string classText)
        {
            this.className = className;
            FileName = fileName;
            // Every "\r" becomes "\r\n", so class text written with bare CR breaks comes out with
            // CRLF, e.g. "a\rb" becomes "a\r\nb".
            ClassText = classText.Replace("\r", "\r\n");
            ProjectItem = "<Compile Include=\"" + FileName + "\" />";
        }

        public void MarkUsed()
        {
            IsUsed = true;
        }
    }

    public static string ProjectItems
    {
        get
        {
            string attributes = "";

            // Each flagged entry adds its compile item, a CRLF and one more appended value, in the
            // table's enumeration order.
            foreach (_g2173 helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                    attributes += helperClasses[helperClass].ProjectItem + "\r\n" + _g1650._g1665;
            }

            return attributes;
        }
    }

    /// <summary>
    /// Appends each flagged class after a header line and blank lines, then clears its flag, so a
    /// later call, ProjectItems, FilesToExport or AnyUsed no longer sees that class.
    /// </summary>
    public static void _g2188(ref string text)
    {
        foreach (_g2173 helperClass in helperClasses.Keys)
        {
            if (helperClasses[helperClass].IsUsed)
            {
                helperClasses[helperClass].OutputText = "\r\n\r\n" + Copyright_LorriVik_g316._g318 + " Helper class added by " + AppCore.CurrentProductName + ":";

                helperClasses[helperClass].OutputText += "\r\n\r\n" + helperClasses[helperClass].ClassText;

                text += helperClasses[helperClass].OutputText;

                helperClasses[helperClass].IsUsed = false;
            }
        }
    }

    /// <summary>
    /// Unlike the inline method, leaves every flag set and rebuilds OutputText from ClassText on
    /// each read, so repeated reads give the same files.
    /// </summary>
    public static List<HelperClassFile> FilesToExport
    {
        get
        {
            List<HelperClassFile> filesToExport = new List<HelperClassFile>();

            foreach (_g2173 helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                {
                    helperClasses[helperClass].OutputText = helperClasses[helperClass].ClassText;

                    // For MyComputer only, a non-empty configured value is put in front of the
                    // namespace, e.g. "App" turns "namespace My" into "namespace App.My".
                    if (_g2760._g2018._g2768.Length > 0 && helperClass == _g2173.MyComputer)
                        helperClasses[helperClass].OutputText = helperClasses[helperClass].OutputText.Replace("namespace My", "namespace " + _g2760._g2018._g2768 + ".My");

                    // Guarantees each exported file ends with one CRLF without doubling an
                    // existing one.
                    if (!helperClasses[helperClass].OutputText.EndsWith("\r\n", global::System.StringComparison.Ordinal))
                        helperClasses[helperClass].OutputText += "\r\n";

                    filesToExport.Add(helperClasses[helperClass]);
                }
            }

            return filesToExport;
        }
    }

    public static bool AnyUsed
    {
        // Stops at the first flagged entry; an empty table or no flags gives false.
        get
        {
            foreach (_g2173 helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                    return true;
            }

            return false;
        }
    }
}
