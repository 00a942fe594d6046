/// <summary>
/// Holds shared conversion helpers and constants: indentation text, fixed identifiers, generated
/// temporary names, progress messages for the numbered conversion steps, state switching for
/// conditional-compilation branches, and command-line help. The temporary-name counter is static
/// state shared by every caller.
/// </summary>
internal static class _g1650
{
    /// <summary>
    /// Counts reads of _g1678 across all callers; nothing in this class resets it.
    /// </summary>
    private static int _tempVariableCount;

    public static string _g1665 { get; } = "    ";

    public static string _g1670 { get; } = "InitializeInstanceFields";

    public static string ElvaLin_g1676 { get; } = "tempVar";

    public static string _g1678
    {
        get
        {
            // Each read advances the counter, so reads give "tempVar", then "tempVar2", "tempVar3"
            // and so on; read the property once for each name needed.
            _tempVariableCount++;
            return _tempVariableCount == 1 ? ElvaLin_g1676 : ElvaLin_g1676 + _tempVariableCount;
        }
    }

    public static void _g1680(ref string line)
    {
        int tabCount = 0;
        // Only the leading run of tabs is counted; tabs after the first other character are left
        // alone.
        while (tabCount < line.Length && line[tabCount] == '\t')
        {
            tabCount++;
        }

        if (tabCount > 0)
        {
            // Each leading tab becomes _g1665, four spaces, so "\t\tx" becomes eight spaces
            // followed by "x".
            line = string.Concat(Enumerable.Repeat(_g1665, tabCount)) + line.Substring(tabCount);
        }
    }

    public static string Copyright_LorriVik_g1681(int step)
    {
        // Step 1 is preparation, steps 2 to 6 are the five gathering passes (step 4 shows pass 3
        // of 5), step 7 is conversion, and any other number, 0 included, falls to the finishing
        // message.
        switch (step)
        {
            case 1:
                return "Preparing the code";
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                return "Gathering type and member information (pass " + (step - 1) + " of 5)";
            case 7:
                return "Converting the code";
            default:
                return "Finishing the converted code";
        }
    }

    /// <summary>
    /// Keeps conversion state consistent across conditional-compilation branches: the state
    /// captured at #if is restored at each #elif or #else, so every branch starts from the same
    /// point, and #endif discards the capture.
    /// </summary>
    public static void _g1669(string directive, List<string> lines, int index, Stack<Copyright_LorriVik_g2281> converterStack, ref Copyright_LorriVik_g2281 converter, Stack<_g2744> contextStack)
    {
        if (_g1575.Copyright_LorriVik_g1591(directive, 0, "#if", true, true))
        {
            // The converter and context snapshots are pushed together and popped together, so the
            // two stacks stay at the same depth.
            converterStack.Push(converter._g487);
            contextStack.Push(_g2744._g2018._g487);
        }
        else if (converterStack.Count > 0 && (_g1575.Copyright_LorriVik_g1591(directive, 0, "#elif", true, true) || _g1575.Copyright_LorriVik_g1591(directive, 0, "#else", true, true)))
        {
            // The Count guard ignores #elif, #else and #endif when no #if is open; the converter
            // is replaced from the top entry's _g487 while the entry stays on the stack for later
            // branches.
            converter = converterStack.Peek()._g487;
            _g2744.RestoreSnapshot(contextStack);
        }
        else if (converterStack.Count > 0 && _g1575.Copyright_LorriVik_g1591(directive, 0, "#endif", true, true))
        {
            // #endif drops the snapshot without restoring it, so the state left by the last branch
            // carries on.
            converterStack.Pop();
            contextStack.Pop();
        }
    }

    public static string _g1683 { get; } = "UnknownType";

    public static bool ContainsPath(IEnumerable<string> paths, string path)
    {
        foreach (string item in paths)
        {
            // Comparison is ordinal and ignores case; an empty sequence gives false.
            if (string.Equals(item, path, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Help text for the command-line form, listing each accepted argument pattern with examples.
    /// </summary>
    public static string _g1685 { get; } =
        "Arguments:\n\n" +
        "  FILE.vb TARGET.cs\n" +
        "      Converts one VB code file to a C# code file.\n\n" +
        "  FOLDER TARGETFOLDER\n" +
        "      Converts every VB code file of a folder into the target folder.\n\n" +
        "  PROJECT.vbproj TARGET.csproj\n" +
        "      Converts a VB project: its code files, the project file, the config files and the main entry of My Project.\n\n" +
        "  SOLUTION.sln TARGETFOLDER\n" +
        "      Converts each VB project of a solution and writes the converted solution file into the target folder.\n\n" +
        "  PROJECTGROUP\n" +
        "      Converts the projects of a project group (a single argument: the project group file or folder).\n\n" +
        "  ... OPTIONS.opt\n" +
        "      A last argument ending in '.opt' imports that options file before converting.\n" +
        "      The options file is created with the File menu of the converter's window version.\n\n" +
        "Enclose a path in double quotes when it contains spaces.\n\n" +
        "Examples:\n\n" +
        "  \"C:\\Code\\Module1.vb\" \"C:\\Converted\\Module1.cs\"\n" +
        "  \"C:\\Code\\Utilities\" \"C:\\Converted\\Utilities\"\n" +
        "  \"C:\\Code\\MyApp\\MyApp.vbproj\" \"C:\\Converted\\MyApp\\MyApp.csproj\"\n" +
        "  \"C:\\Code\\MySolution.sln\" \"C:\\Converted\\MySolution\" \"C:\\Code\\Options.opt\"";
}
