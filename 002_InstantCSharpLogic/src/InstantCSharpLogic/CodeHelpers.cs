/// <summary>
/// String helpers for type names and preprocessor lines. They reduce a type name to its simple name
/// and split off trailing generic and array parts. They also turn array bounds into C# bracket
/// ranks and look for #else or #elif at the current nesting level.
/// </summary>
internal static class CodeHelpers
{
    public static string GetSimpleName(string typeName)
    {
        string name = typeName.Trim();
        // "(Of " is searched first, then '<'; if either is found, everything from it on is cut
        // before the last dotted segment is taken.
        int genericIndex = _g1575._g1614(name, "(Of ", 0, false);
        if (genericIndex == -1)
            genericIndex = name.IndexOf('<');
        if (genericIndex > -1)
            name = name.Substring(0, genericIndex).TrimEnd();

        int dotIndex = name.LastIndexOf('.');
        return dotIndex > -1 ? name.Substring(dotIndex + 1) : name;
    }

    public static bool HasAlternateBranch(System.Collections.Generic.List<string> lines, int startIndex)
    {
        // depth counts #if blocks opened after startIndex, so branches of nested blocks are
        // ignored.
        int depth = 0;
        for (int index = startIndex; index < lines.Count; index++)
        {
            string line = lines[index].Trim();
            if (line.Length == 0 || line[0] != '#')
                continue;

            if (_g558._g565(line, "#if"))
                depth++;
            else if (_g558._g565(line, "#endif"))
            {
                // An #endif at depth zero closes the block being examined, so that block had no
                // alternate branch.
                if (depth == 0)
                    return false;
                depth--;
            }
            else if (depth == 0 && (_g558._g565(line, "#else") || _g558._g565(line, "#elif")))
                return true;
        }
        return false;
    }

    public static void SplitTypeName(string typeName, out string baseName, out string genericArguments, out string arrayPart)
    {
        baseName = typeName.Trim();
        genericArguments = "";
        arrayPart = "";

        // Peels parenthesised groups from the end when the matching '(' is found, e.g.
        // "Integer(,)(3)" gives arrayPart "(,)(3)" with groups kept in order.
        while (baseName.EndsWith(')'))
        {
            int openIndex = _g290.Copyright_LorriVik_g296(baseName, baseName.Length - 1);
            // With no match, peeling stops and the rest stays in baseName.
            if (openIndex == -1)
                break;

            string part = baseName.Substring(openIndex);
            // A group starting with "Of " is the generic list and ends the loop; any array groups
            // before it stay in baseName.
            if (_g1575.Copyright_LorriVik_g1591(part, 1, "Of ", true, false))
            {
                genericArguments = part;
                baseName = baseName.Substring(0, openIndex).TrimEnd();
                break;
            }

            arrayPart = part + arrayPart;
            baseName = baseName.Substring(0, openIndex).TrimEnd();
        }
    }

    public static string ParseArrayRanks(string arrayPart)
    {
        var ranks = new System.Text.StringBuilder();
        int openIndex = -1;
        while ((openIndex = arrayPart.IndexOf('(', openIndex + 1)) > -1)
        {
            int closeIndex = _g290._g295(arrayPart, openIndex);
            if (closeIndex == -1)
                break;

            // A group with n comma-separated pieces becomes '[' plus n-1 commas plus ']': two
            // pieces give "[,]", one gives "[]", and zero is held at "[]" by Max.
            int dimensions = _g1575.Copyright_LorriVik_g1611(_g290._g292(arrayPart, openIndex, closeIndex), ',', false).Count;
            ranks.Append('[').Append(',', System.Math.Max(0, dimensions - 1)).Append(']');
            // The search resumes after the close, so parentheses inside a group are not counted as
            // further ranks.
            openIndex = closeIndex;
        }
        return ranks.ToString();
    }
}
