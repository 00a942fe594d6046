/*
 * Rewrites the modifiers of VB declaration headers into C# form using fixed keyword tables. _g1894
 * collects the leading access words of a line, and _g1895 maps them to C# spellings and orderings.
 * The other methods edit a header string in place: they drop or translate modifiers, insert a
 * forced access word after the indentation, or add a default access where a Dim, Const or field
 * line needs one. Word matching goes through _g558 in IsIn.
 */
using System.Collections.Generic;

internal static class _g1892
{
    private static readonly IReadOnlyList<string> AccessKeywords = new[] { "Public", "Private", "Protected", "Friend" };
    private static readonly IReadOnlyList<string> DeclarationKeywords = new[] { "Dim", "Const", "Event", "Declare", "Delegate", "Class", "Structure", "Module", "Interface", "Enum" };
    private static readonly IReadOnlyList<string> MethodKeywords = new[] { "Sub", "Function", "Property", "Operator" };
    private static readonly IReadOnlyList<string> TypeKeywords = new[] { "Class", "Structure", "Module", "Interface", "Enum", "Delegate" };
    private static readonly IReadOnlyList<string> OtherModifiers = new[] { "Shared", "Overridable", "Overrides", "MustOverride", "NotOverridable", "Overloads", "Shadows", "ReadOnly", "WriteOnly", "Default", "Partial", "Static", "Dim", "Const", "WithEvents", "Async", "Iterator", "Widening", "Narrowing", "MustInherit", "NotInheritable", "Custom" };

    public static void _g1893(ref string header)
    {
        // Overloads is removed, Shadows becomes "new" and Partial becomes "partial".
        header = _g1575._g1610(header, "Overloads ", "", false, false);
        header = _g1575._g1610(header, "Shadows ", "new ", false, false);
        header = _g1575._g1610(header, "Partial ", "partial ", false, false);
    }

    public static string _g1894(string line)
    {
        string access = "";
        int index = 0;
        string text = line.TrimStart();
        // Scans words from the start: access words are collected, other modifiers are skipped, and
        // the first other word stops the scan. "Public Shared Function F()" yields "Public".
        while (index < text.Length)
        {
            int end = text.IndexOf(' ', index);
            if (end == -1)
                end = text.Length;
            string word = text.Substring(index, end - index);
            if (IsIn(AccessKeywords, word))
                access = access.Length == 0 ? word : access + " " + word;
            else if (!IsIn(OtherModifiers, word))
                break;
            index = end + 1;
        }
        return access;
    }

    public static string _g1895(string access)
    {
        string converted = "";
        foreach (string word in access.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            string csharp;
            if (_g558.Copyright_LorriVik_g561(word, "Friend"))
                csharp = "internal";
            else if (IsIn(AccessKeywords, word))
                csharp = word.ToLowerInvariant();
            else
                csharp = word;
            converted = converted.Length == 0 ? csharp : converted + " " + csharp;
        }
        // Word order is kept, so "Friend Protected" becomes "internal protected", and the two
        // mixed forms are normalised here to C#'s spelling.
        if (converted == "internal protected")
            converted = "protected internal";
        else if (converted == "protected private")
            converted = "private protected";
        return converted;
    }

    public static void Copyright_LorriVik_g1896(ref string header, bool outsideType)
    {
        // Only leading spaces count as indentation, so the new word goes after them and before any
        // tab.
        int indentLength = header.Length - header.TrimStart(' ').Length;
        header = header.Insert(indentLength, outsideType ? "internal " : "public ");
    }

    public static void _g1897(ref string header)
    {
        // The two-word forms are listed before their single words, so each pair is stripped as a
        // unit before "public " is inserted.
        foreach (string access in new[] { "protected internal ", "private protected ", "public ", "private ", "protected ", "internal " })
            header = _g1575._g1610(header, access, "", false, true);
        int indentLength = header.Length - header.TrimStart(' ').Length;
        header = header.Insert(indentLength, "public ");
    }

    public static void _g1898(ref string line, out string access)
    {
        access = "";
        int indentLength = line.Length - line.TrimStart(' ').Length;
        string declarationWord = DeclarationWord(line);
        // A field line starts with a modifier and has no declaration or method keyword, e.g.
        // "Shared count As Integer", where the declaration word is "count".
        bool isField = !IsIn(DeclarationKeywords, declarationWord) && !IsIn(MethodKeywords, declarationWord) && IsIn(OtherModifiers, line.TrimStart().Split(' ')[0]);
        // Leaves lines unchanged if they are neither fields nor declarations, such as "Sub F()",
        // and leaves every type declaration unchanged, including Delegate, which is in both lists.
        if (!isField && !IsIn(DeclarationKeywords, declarationWord) || IsIn(TypeKeywords, declarationWord))
            return;
        string defaultAccess;
        if (_g1575.Copyright_LorriVik_g1591(line, indentLength, "Dim ", false, false))
        {
            // "    Dim x As Integer" becomes "    Private x As Integer" when _g1069 is not the
            // struct category, and "Public" when it is.
            defaultAccess = _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType ? "Public" : "Private";
            line = line.Remove(indentLength, "Dim ".Length).Insert(indentLength, defaultAccess + " ");
        }
        else
        {
            // Outside structs, field and Const lines default to Private. Other declarations, such
            // as Event or Declare, and every line inside a struct default to Public.
            defaultAccess = (isField || _g1575.Copyright_LorriVik_g1591(line, indentLength, "Const ", false, false)) && _g2744._g2018._g1069 != Copyright_LorriVik_g336.DotNetStructType ? "Private" : "Public";
            line = line.Insert(indentLength, defaultAccess + " ");
        }
        access = defaultAccess;
    }

    private static string DeclarationWord(string line)
    {
        foreach (string word in line.TrimStart().Split(new[] { ' ', '(' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            // Modifiers are skipped, but Dim and Const are modifiers and declaration keywords at
            // once, so they are returned as the declaration word.
            if (!IsIn(OtherModifiers, word) || IsIn(DeclarationKeywords, word))
                return word;
        }
        return "";
    }

    private static bool IsIn(IReadOnlyList<string> words, string word)
    {
        foreach (string candidate in words)
        {
            if (_g558.Copyright_LorriVik_g561(candidate, word))
                return true;
        }
        return false;
    }
}
