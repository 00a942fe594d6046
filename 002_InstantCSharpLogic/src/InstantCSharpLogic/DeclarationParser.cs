/// <summary>
/// Pulls the declared type out of a C# declaration. It drops the ';' and any initializer, removes
/// the trailing name, strips leading modifiers in any order and, on request, removes the array
/// brackets.
/// </summary>
internal static class DeclarationParser
{
    private static readonly string[] Modifiers = { "public", "private", "protected", "internal", "static", "readonly", "const", "volatile", "new", "unsafe", "extern" };

    public static string GetDeclaredType(string declaration, bool includeArraySuffix)
    {
        string text = declaration.Trim().TrimEnd(';').TrimEnd();
        int equalsIndex = _g1575._g1614(text, '=', 0);
        if (equalsIndex > -1)
            text = text.Substring(0, equalsIndex).TrimEnd();

        string name = _g798._g804(text, text.Length - 1);
        // No name, or nothing before it, gives an empty type: "x;" returns "".
        if (name.Length == 0 || name.Length == text.Length)
            return "";

        string type = text.Substring(0, text.Length - name.Length).TrimEnd();
        bool modifierFound = true;
        // Passes repeat until no modifier matches, so "public static readonly int" reduces to
        // "int" whatever the order.
        while (modifierFound && type.Length > 0)
        {
            modifierFound = false;
            foreach (string modifier in Modifiers)
            {
                if (_g1575.Copyright_LorriVik_g1591(type, 0, modifier + " ", false, true))
                {
                    type = type.Substring(modifier.Length).TrimStart();
                    modifierFound = true;
                }
            }
        }

        if (!includeArraySuffix)
        {
            // Removes trailing bracket groups one at a time: "int[][,]" becomes "int[]" and then
            // "int".
            while (type.EndsWith(']') && type.LastIndexOf('[') > -1)
                type = type.Substring(0, type.LastIndexOf('[')).TrimEnd();
        }
        return type;
    }
}
