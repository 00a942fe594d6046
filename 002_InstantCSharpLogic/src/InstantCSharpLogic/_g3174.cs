internal static partial class _g3174
{
    private static void PrepareInteractionCalls(ref string code)
    {
        ConvertEnviron(ref code);
    }

    private static void ConvertInteractionFunctions(ref string code)
    {
        ConvertCreateObject(ref code);
    }

    private static void ConvertMiscInformationFunctions(ref string code)
    {
        ConvertIsDBNull(ref code);
    }

    private static void ConvertTypeCheckFunctions(ref string code)
    {
        ConvertIsNumeric(ref code);

        if (Options.Copyright_LorriVik_g2561.ConvertIsDateFunction)
            ConvertIsDate(ref code);
    }

    private static void ConvertTypeNameFunctions(ref string code)
    {
        if (code.Length < "Microsoft.VisualBasic.Information.TypeName".Length)
            return;

        int index = code.Length;
        // Each search restarts from index - 1, just before the last match, so a replacement only
        // alters text from that match onward and earlier positions stay valid.
        while (index > 0 && (index = _g1575._g1620(code, "Microsoft.VisualBasic.Information.TypeName", index - 1, false)) > -1)
        {
            // Stops as soon as AppCore._g43 is set, keeping the replacements already made.
            if (AppCore._g43)
                return;

            // A match counts only when _g1575._g1630 reports '(' after the name, so bare
            // references are left alone.
            if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Information.TypeName".Length) != '(')
                continue;

            int openParen = code.IndexOf('(', index);
            int closeParen = _g290._g295(code, openParen);
            // An unbalanced parenthesis abandons the rest of the pass.
            if (closeParen == -1)
                return;

            string argument = _g290._g292(code, openParen, closeParen).Trim();
            if (argument.Length == 0 || _g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                continue;

            // When _g1208._g1284 holds for the argument it is parenthesized, so .GetType() applies
            // to all of it.
            if (_g1208._g1284(argument))
                argument = "(" + argument + ")";

            // Replaces the name through the closing parenthesis:
            // Microsoft.VisualBasic.Information.TypeName(x) becomes x.GetType().Name.
            code = _g558._g563(code, index, 1 + closeParen - index, argument + ".GetType().Name");
        }
    }
}
