/*
 * Decides whether a name at a given position is being declared. It looks only at the single word
 * before the name and checks it against keywords such as Dim, As, Sub and the type-declaring
 * words.
 */
using System.Collections.Generic;

internal static class DeclarationDetector
{
    private static readonly HashSet<string> DeclaringWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "Dim", "Const", "Static", "Sub", "Function", "Property", "Event", "Class", "Structure", "Module", "Interface", "Enum", "Delegate", "Declare",
        "As", "New", "Of", "Inherits", "Implements", "void", "struct", "event"
    };

    public static bool IsDeclarationContext(string line, string name, int namePos)
    {
        if (namePos <= 0 || namePos > line.Length)
        {
            return false;
        }
        string before = line.Substring(0, namePos).TrimEnd();
        // If trimming removed nothing, no whitespace precedes the name, as in "(x", so it is not a
        // declaration.
        if (before.Length == namePos)
        {
            return false;
        }
        int wordStart = before.Length;
        while (wordStart > 0 && _g798._g800(before[wordStart - 1]))
        {
            wordStart--;
        }
        string previousWord = before.Substring(wordStart);
        // An empty word, or one after '.', as in "obj.New", is not a keyword.
        if (previousWord.Length == 0 || (wordStart > 0 && before[wordStart - 1] == '.'))
        {
            return false;
        }
        // Comparison ignores case, so "dim" also counts.
        return DeclaringWords.Contains(previousWord);
    }
}
