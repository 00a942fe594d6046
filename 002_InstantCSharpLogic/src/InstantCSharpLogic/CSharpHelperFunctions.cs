/// <summary>
/// Two text tests: whether the text before a name ends in a declaration keyword, and whether one
/// dotted prefix equals or ends with another.
/// </summary>
internal static class CSharpHelperFunctions
{
    private static readonly HashSet<string> DeclarationKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "Sub", "Function", "Property", "Event", "Delegate", "Class", "Structure", "Interface", "Module", "Enum", "Namespace", "Imports", "As", "Of", "New", "GoTo", "Dim", "Const", "void", "struct", "using"
    };

    public static bool EndsWithKeyword(string code, int nameIndex, string name, bool caseSensitive)
    {
        string before = code.Substring(0, nameIndex).TrimEnd();
        // Empty text or a trailing dot means nothing precedes the name or it follows a member
        // access, so no keyword can apply.
        if (before.Length == 0 || before.EndsWith('.'))
            return false;

        string word = _g798._g804(before);
        // The set ignores case, so the case-sensitive path fetches the stored spelling and needs
        // an exact match: "sub" is found but rejected.
        if (caseSensitive)
            return DeclarationKeywords.TryGetValue(word, out string keyword) && keyword == word;
        return DeclarationKeywords.Contains(word);
    }

    public static bool NeedsToBeConverted(string oldPrefix, string newPrefix)
    {
        // For example, "A.B" against old "B" is true, but "AB" is not, because a dot must come
        // first.
        return newPrefix == oldPrefix || newPrefix.EndsWith("." + oldPrefix, StringComparison.Ordinal);
    }
}
