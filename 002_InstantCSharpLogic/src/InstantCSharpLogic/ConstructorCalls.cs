/*
 * Moves a base(...) or this(...) call from the first statement of a constructor body onto the
 * header as an initializer, and marks the old call line. A header qualifies only when the name
 * before '(' is preceded by modifier words alone.
 */
using System.Collections.Generic;

internal static class ConstructorCalls
{
    private static readonly string[] ConstructorModifiers = { "public", "private", "protected", "internal", "static", "extern", "unsafe" };

    public static void QualifyBaseClassParentCalls(ref string line, List<string> lines, int index)
    {
        string header = line.Trim();
        // A header that already contains " : " or does not end in ')' is left alone.
        if (!header.EndsWith(')') || header.IndexOf(" : ", System.StringComparison.Ordinal) > -1 || !IsConstructorHeader(header))
            return;

        // The body must open with a line from _g1208._g1262 that is only "{"; otherwise nothing
        // changes.
        int braceIndex = _g1208._g1262(lines, index + 1);
        if (braceIndex == -1 || lines[braceIndex].Trim() != "{")
            return;

        int callIndex = _g1208._g1262(lines, braceIndex + 1);
        if (callIndex == -1)
            return;

        string call = lines[callIndex].Trim();
        string target;
        if (_g558._g565(call, "base(") || _g558._g565(call, "base.New("))
            target = "base";
        else if (_g558._g565(call, "this(") || _g558._g565(call, "this.New("))
            target = "this";
        else
            return;

        int openIndex = call.IndexOf('(');
        int closeIndex = _g290._g295(call, openIndex);
        // The call must be one statement ending right after its argument list: "base(x, y);"
        // qualifies, "base(x).M();" does not.
        if (closeIndex == -1 || call.Substring(closeIndex + 1).Trim() != ";")
            return;

        // The text between the call's parentheses is copied, giving e.g. "public C(int x) :
        // base(x)".
        line = line.TrimEnd() + " : " + target + "(" + _g290._g292(call, openIndex, closeIndex) + ")";
        // The call line is overwritten with "ignore" instead of removed, so indexes into lines do
        // not shift.
        lines[callIndex] = "ignore";
    }

    /// <summary>
    /// True only when at least one word precedes the name and every word is a listed modifier; a
    /// return type such as "void" rejects the header.
    /// </summary>
    private static bool IsConstructorHeader(string header)
    {
        int openIndex = header.IndexOf('(');
        if (openIndex < 1)
            return false;

        string name = _g798._g804(header, openIndex - 1);
        if (name.Length == 0)
            return false;

        // Finds where the name starts so only the words before it are checked.
        int nameStart = header.LastIndexOf(name, openIndex - 1, System.StringComparison.Ordinal);
        if (nameStart < 1)
            return false;

        string before = header.Substring(0, nameStart).Trim();
        if (before.Length == 0)
            return false;

        foreach (string word in before.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            if (!_g558._g575(word, ConstructorModifiers))
                return false;
        }
        return true;
    }
}
