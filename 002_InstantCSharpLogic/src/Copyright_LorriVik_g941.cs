/// <summary>
/// Rewrites occurrences of a name in a code string in place. Each loop takes matches from
/// _g1575._g1617 and returns early whenever AppCore._g43 is set. _g947 turns a qualified property
/// read into getMethod(); when only whitespace precedes the name and an '=' (not "==") follows, it
/// replaces the whole assignment with setMethod(value) and stops. _g949 turns an indexed assignment
/// into setMethod(args, value) and expands compound operators, so x(1) += 2 becomes setMethod(1,
/// x(1) + 2). _g952 swaps a function name only when its comma-split argument count matches,
/// appending "()" to bare zero-argument uses. _g959 turns conversionFunction(arg) into a cast.
/// </summary>
internal static class Copyright_LorriVik_g941
{
    public static void _g947(ref string code, string qualifier, string vbProperty, string setMethod, string getMethod, bool caseSensitive)
    {
        string name = qualifier.Length > 0 ? qualifier + "." + vbProperty : vbProperty;
        int index = -1;
        while ((index = _g1575._g1617(code, name, index + 1, caseSensitive)) > -1)
        {
            if (AppCore._g43)
                return;

            int afterName = index + name.Length;
            if (code.Substring(0, index).Trim().Length == 0 && _g1575.Copyright_LorriVik_g1591(code, afterName, '=', true) && !_g1575.Copyright_LorriVik_g1591(code, afterName, "==", true))
            {
                int equalsIndex = code.IndexOf('=', afterName);
                string value = code.Substring(equalsIndex + 1).Trim();
                code = code.Substring(0, index) + setMethod + "(" + value + ")";
                return;
            }

            string replacement = getMethod + "()";
            code = _g558._g563(code, index, name.Length, replacement);
            index += replacement.Length - 1;
        }
    }

    public static void _g949(ref string line, string memberName, int memberIndex, string assignmentOperator, string value, string setMethod)
    {
        int openParen = line.IndexOf('(', memberIndex + memberName.Length);
        if (openParen == -1)
            return;
        int closeParen = _g290._g295(line, openParen);
        if (closeParen == -1)
            return;

        string arguments = _g290._g292(line, openParen, closeParen);
        string newValue;
        if (assignmentOperator == "=")
            newValue = value;
        else
            newValue = memberName + "(" + arguments + ") " + assignmentOperator.Substring(0, assignmentOperator.Length - 1) + " " + value;

        line = line.Substring(0, memberIndex) + setMethod + "(" + arguments + (arguments.Length > 0 ? ", " : "") + newValue + ")";
    }

    public static void _g952(ref string code, string vbFunction, string netFunction, int argumentCount)
    {
        int index = -1;
        while ((index = _g1575._g1617(code, vbFunction, index + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;

            int afterName = index + vbFunction.Length;
            if (_g1575.Copyright_LorriVik_g1591(code, afterName, '(', true))
            {
                int openParen = code.IndexOf('(', afterName);
                int closeParen = _g290._g295(code, openParen);
                if (closeParen == -1)
                    return;
                string arguments = _g290._g292(code, openParen, closeParen);
                int count = arguments.Length == 0 ? 0 : _g1575.Copyright_LorriVik_g1611(arguments, ',', false).Count;
                if (count != argumentCount)
                    continue;
                code = _g558._g563(code, index, vbFunction.Length, netFunction);
                index += netFunction.Length - 1;
            }
            else if (argumentCount == 0)
            {
                code = _g558._g563(code, index, vbFunction.Length, netFunction + "()");
                index += netFunction.Length + 1;
            }
        }
    }

    public static void _g959(ref string line, string conversionFunction, string typeName, bool parenthesize)
    {
        int index = -1;
        while ((index = _g1575._g1617(line, conversionFunction, index + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;

            int afterName = index + conversionFunction.Length;
            if (!_g1575.Copyright_LorriVik_g1591(line, afterName, '(', true))
                continue;
            int openParen = line.IndexOf('(', afterName);
            int closeParen = _g290._g295(line, openParen);
            if (closeParen == -1)
                return;

            string argument = _g290._g292(line, openParen, closeParen);
            string cast = "(" + typeName + ")" + (_g1208._g1284(argument) ? "(" + argument + ")" : argument);
            if (parenthesize)
                cast = "(" + cast + ")";
            line = _g558._g563(line, index, 1 + closeParen - index, cast);
            index += cast.Length - 1;
        }
    }
}
