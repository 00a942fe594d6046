/*
 * Rewrites lines of converted code in place. ConvertForStatement takes a bare declaration such as
 * `int i;`, finds the next for loop whose initializer assigns that name, and moves the type into
 * the initializer if the name is not used after the loop in the enclosing block. FindStatementEnd
 * finds the loop's last line and IsUsedAfter scans the rest of the block. ConvertLibraryCalls
 * appends `()` to member accesses of names from a shared list.
 */
using System.Collections.Generic;

internal static class WorkingHelpers
{
    /// <summary>
    /// These words can begin a statement shaped like `word name;`. A candidate type equal to one of
    /// them rejects the line.
    /// </summary>
    private static readonly string[] StatementKeywords = { "return", "throw", "goto", "yield", "await", "else", "case", "using", "lock" };

    public static bool ConvertForStatement(string line, List<string> lines, ref int index, string comment)
    {
        // Only plain declarations qualify: the line has no trailing comment, no parentheses and no
        // string, and it ends with a semicolon.
        if (comment.Length > 0 || !line.TrimEnd().EndsWith(';') || line.IndexOf('(') > -1 || line.IndexOf('"') > -1)
            return false;

        string declaration = line.Trim().TrimEnd(';').TrimEnd();
        int equalsIndex = declaration.IndexOf('=');
        if (equalsIndex > -1)
        {
            // A second equals sign means the line is more than one initializer. With a single one,
            // the initializer is dropped because the loop supplies its own value.
            if (declaration.IndexOf('=', equalsIndex + 1) > -1)
                return false;
            declaration = declaration.Substring(0, equalsIndex).TrimEnd();
        }
        if (declaration.Length == 0)
            return false;

        string variableName = _g798._g804(declaration, declaration.Length - 1);
        if (variableName.Length == 0 || variableName.Length == declaration.Length)
            return false;

        // The helper's result is treated as a suffix of the declaration, so the type is whatever
        // comes before it. A type containing a space, as in `static int i`, is rejected.
        string typeName = declaration.Substring(0, declaration.Length - variableName.Length).Trim();
        if (typeName.Length == 0 || typeName.IndexOf(' ') > -1 || !_g798._g803(variableName) || _g558._g575(typeName, StatementKeywords))
            return false;

        int forIndex = _g1208._g1262(lines, index + 1);
        if (forIndex == -1)
            return false;

        string forLine = lines[forIndex];
        string forStart = "for (" + variableName + " =";
        int forStartIndex = forLine.IndexOf(forStart, System.StringComparison.Ordinal);
        if (forStartIndex == -1 || forLine.Substring(0, forStartIndex).Trim().Length > 0)
            return false;

        int loopEndIndex = FindStatementEnd(lines, forIndex);
        if (loopEndIndex == -1 || IsUsedAfter(lines, loopEndIndex + 1, variableName))
            return false;

        // Example: `int i;` followed by `    for (i = 0; i < n; i++)` gives `    for (int i = 0; i
        // < n; i++)`. The declaration line itself is left unchanged here, and true tells the
        // caller the move was made.
        lines[forIndex] = forLine.Substring(0, forStartIndex) + "for (" + typeName + " " + variableName + " =" + forLine.Substring(forStartIndex + forStart.Length);
        return true;
    }

    public static void ConvertLibraryCalls(ref string line)
    {
        if (line.IndexOf('.') == -1)
            return;

        foreach (string methodName in _g3068._g3072)
        {
            int searchIndex = -1;
            while ((searchIndex = _g1575._g1614(line, "." + methodName, searchIndex + 1, true)) > -1)
            {
                int afterName = searchIndex + 1 + methodName.Length;
                // A following identifier character means a longer name. A following `(`, `<` or
                // `=` leaves the text as it is.
                if (afterName < line.Length && _g798._g800(line[afterName]))
                    continue;

                char next = _g1575._g1630(line, afterName);
                if (next == '(' || next == '<' || next == '=')
                    continue;

                line = line.Insert(afterName, "()");
            }
        }
    }

    private static int FindStatementEnd(List<string> lines, int statementIndex)
    {
        int bodyIndex = _g1208._g1262(lines, statementIndex + 1);
        if (bodyIndex == -1)
            return -1;

        // Without an opening brace, the single next line is the whole body. Otherwise braces are
        // counted from the brace line until the depth returns to zero.
        if (lines[bodyIndex].Trim() != "{")
            return bodyIndex;

        int depth = 0;
        for (int i = bodyIndex; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed == "ignore" || _g558._g565(trimmed, Copyright_LorriVik_g316._g318))
                continue;

            depth += _g1575._g1628(trimmed, '{') - _g1575._g1628(trimmed, '}');
            if (depth <= 0)
                return i;
        }
        return -1;
    }

    private static bool IsUsedAfter(List<string> lines, int startIndex, string variableName)
    {
        int depth = 0;
        for (int i = startIndex; i < lines.Count; i++)
        {
            string trimmed = lines[i].Trim();
            if (trimmed == "ignore" || _g558._g565(trimmed, Copyright_LorriVik_g316._g318))
                continue;

            // The name is checked before the depth is updated, so the line that closes the block
            // is still searched. A negative depth means the enclosing block has ended.
            if (_g1575._g1617(trimmed, variableName, 0, true) > -1)
                return true;

            depth += _g1575._g1628(trimmed, '{') - _g1575._g1628(trimmed, '}');
            if (depth < 0)
                return false;
        }
        return false;
    }
}
