/// <summary>
/// Declaration helpers: shortening "new Type(...)" when the declared type already names Type,
/// testing whether text holds only modifier keywords, and producing default-value text for a type
/// name. Modifiers mixes C# and Visual Basic keywords, compared without regard to case.
/// </summary>
internal static class _g679
{
    private static readonly HashSet<string> Modifiers = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "public", "private", "protected", "internal", "friend", "static", "shared", "readonly", "const", "volatile", "virtual", "override", "overrides", "overridable", "abstract", "sealed", "unsafe", "extern", "partial", "async", "shadows", "overloads", "sub"
    };

    /// <summary>
    /// Acts only when '=' appears after the first character and "new", found by _g1575._g1617, is
    /// the first text after it. _g798._g805 takes the variable name from the text left of '=', and
    /// what precedes that name is the declared type. If the declared type equals the created type,
    /// or ends with a space and it, the type after "new" is removed: with name "x", "Foo x = new
    /// Foo(1)" becomes "Foo x = new(1)".
    /// </summary>
    public static void Copyright_LorriVik_g681(ref string line)
    {
        int equalsIndex = line.IndexOf('=');
        if (equalsIndex < 1)
            return;

        int newIndex = _g1575._g1617(line, "new", equalsIndex + 1, true);
        if (newIndex == -1 || line.Substring(equalsIndex + 1, newIndex - equalsIndex - 1).Trim().Length > 0)
            return;

        int openParen = line.IndexOf('(', newIndex);
        if (openParen == -1)
            return;

        string createdType = line.Substring(newIndex + "new".Length, openParen - newIndex - "new".Length).Trim();
        if (createdType.Length == 0)
            return;

        string declaration = line.Substring(0, equalsIndex).TrimEnd();
        string variableName = _g798._g805(declaration);
        if (variableName.Length == 0 || variableName.Length == declaration.Length)
            return;

        string declaredType = declaration.Substring(0, declaration.Length - variableName.Length).TrimEnd();
        if (declaredType == createdType || declaredType.EndsWith(" " + createdType))
            line = line.Remove(newIndex + "new".Length, openParen - newIndex - "new".Length);
    }

    /// <summary>
    /// True when every space-separated word is in Modifiers; text with no words, such as "" or only
    /// spaces, also gives true.
    /// </summary>
    public static bool _g683(string textBeforeNew)
    {
        foreach (string word in textBeforeNew.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (!Modifiers.Contains(word))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Tries these in order: "null" for type arguments on a name _g1442.ElvaLin_g1551 accepts, then
    /// a fixed literal for each kind _g1442._g1505 reports. Next comes default(name) for a type
    /// parameter, then default(...) or new ...() for value types, chosen by useDefaultKeyword.
    /// Anything else gets "null".
    /// </summary>
    public static string _g684(string typeName, string typeArguments, bool useDefaultKeyword)
    {
        if (typeArguments.Length > 0 && _g1442.ElvaLin_g1551(typeName))
            return "null";

        switch (_g1442._g1505(typeName))
        {
            case _g335.Boolean:
                return "false";
            case _g335.Char:
                return "\"\\0\"c";
            case _g335.String:
            case _g335.Object:
                return "null";
            case _g335.Date:
                return "new System.DateTime()";
            case _g335.Decimal:
                return "0M";
            case _g335.Double:
                return "0.0";
            case _g335.Float:
                return "0.0F";
            case _g335.IntPtr:
                return "System.IntPtr.Zero";
            case _g335.UIntPtr:
                return "System.UIntPtr.Zero";
            case _g335.None:
                break;
            default:
                return "0";
        }

        _g492 typeParameter = new _g492(typeName, "");
        if (typeParameter.Copyright_LorriVik_g456 > -1 || typeParameter._g493 > -1)
            return "default(" + typeName + ")";

        if (_g2820._g2018.IsValueTypeName(typeName, typeArguments, ""))
        {
            if (useDefaultKeyword)
                return "default(" + typeName + typeArguments + ")";
            return "new " + typeName + typeArguments + "()";
        }

        return "null";
    }
}
