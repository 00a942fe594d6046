/// <summary>
/// Describes one constructor and rewrites the argument lists of calls that refer to it. A call can
/// be found in a line through `this`, through `base` (only when the owner type name matches) or
/// through an identifier. `MethodReferenceMatcher.ElvaLin_g861` decides whether a call matches.
/// `ConvertArguments` then replaces the text between the parentheses with the result of
/// `_g2410.ElvaLin_g2411`. `MarkOverloads` and `_g2813` set the two private flags that are passed
/// to the matcher on each attempt.
/// </summary>
internal sealed class ConstructorData
{
    private readonly string _ownerTypeName;
    public System.Collections.Generic.IReadOnlyList<_g2735> _g260 {get;}
    public bool _g1780 {get;}
    public Copyright_LorriVik_g346 _g259 {get;}
    /// <summary>
    /// Set by MarkOverloads when a same-name entry exists on the other side of the `_g352 == 0`
    /// split.
    /// </summary>
    private bool _hasCounterpart;
    /// <summary>
    /// Set only by `_g2813` and never cleared; it is handed to the matcher with every conversion
    /// attempt.
    /// </summary>
    private bool _isMarked;
    public ConstructorData(string methodName, string ownerTypeName, bool flag, int firstNumber, int secondNumber, System.Collections.Generic.IReadOnlyList<_g2735> parameters, bool option)
    {
        _g260 = parameters;
        // The method name and the two numbers are wrapped, with fixed flags, into `_g259`, whose
        // `_g352` and `_name` drive MarkOverloads and ConvertArguments.
        _g259 = new Copyright_LorriVik_g346(methodName, false, true, false, firstNumber, secondNumber, option, false, false);
        _g1780 = flag;
        _ownerTypeName = ownerTypeName;
    }
    public void _g2813()
    {
        _isMarked = true;
    }
    /// <summary>
    /// Pairs entries by name across the `_g352 == 0` split. If `method` has zero, the first
    /// same-name entry with a positive value flags `method` itself. Otherwise the first same-name
    /// entry with zero is flagged. For example, if A(0) and A(2) are both in the list, calling this
    /// with either one sets the flag on A(0). Only the first match counts, because the loop breaks.
    /// </summary>
    public static void MarkOverloads(System.Collections.Generic.IReadOnlyList<ConstructorData> methods, ConstructorData method)
    {
        for (int i = 0; i < methods.Count; i++)
        {
            ConstructorData other = methods[i];
            if (method._g259._g352 == 0)
            {
                // Once `method` is already flagged, every entry is skipped and the loop runs to
                // the end without breaking.
                if (method._hasCounterpart || other._g259._g352 <= 0 || !(other._g259._name == method._g259._name))
                    continue;
                method._hasCounterpart = true;
            }
            else
            {
                if (!(other._g259._g352 == 0 && other._g259._name == method._g259._name))
                    continue;
                other._hasCounterpart = true;
            }
            break;
        }
    }
    public bool ConvertThisCall(ref string line, int position, Copyright_LorriVik_g2281 context, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, bool flag, ref bool changed, bool option)
    {
        string callName;
        int callStart, callEnd;
        // The `&&` short-circuits, so the arguments are touched only after the matcher accepts the
        // call at `position`.
        return MethodReferenceMatcher.ElvaLin_g861(line, "this", position, out callName, out callStart, out callEnd, flag, _g259, _g260, _isMarked, _hasCounterpart) && ConvertArguments(ref line, context, ref position, ref callEnd, "this", callName, output, lines, lineIndex, ref changed, option);
    }
    public bool ConvertBaseCall(ref string line, int position, Copyright_LorriVik_g2281 context, System.Text.StringBuilder output, string ownerTypeName, System.Collections.Generic.List<string> lines, int lineIndex, bool flag, ref bool changed, bool option)
    {
        string callName;
        int callStart, callEnd;
        // The owner name is compared first, so a `base` call in another type never reaches the
        // matcher.
        return _ownerTypeName == ownerTypeName && (MethodReferenceMatcher.ElvaLin_g861(line, "base", position, out callName, out callStart, out callEnd, flag, _g259, _g260, _isMarked, _hasCounterpart) && ConvertArguments(ref line, context, ref position, ref callEnd, "base", callName, output, lines, lineIndex, ref changed, option));
    }
    public bool ConvertNewCall(ref string line, Copyright_LorriVik_g2281 context, string identifier, int startIndex, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, bool flag, ref bool changed, bool option)
    {
        // Unlike the `this` and `base` forms, the start position here is searched for by
        // `identifier` from `startIndex`.
        int position = _g558._g570(line, identifier, startIndex);
        string callName;
        int callStart, callEnd;
        return MethodReferenceMatcher.ElvaLin_g861(line, identifier, position, out callName, out callStart, out callEnd, flag, _g259, _g260, _isMarked, _hasCounterpart) && ConvertArguments(ref line, context, ref position, ref callEnd, identifier, callName, output, lines, lineIndex, ref changed, option);
    }
    private bool ConvertArguments(ref string line, Copyright_LorriVik_g2281 context, ref int position, ref int resumeIndex, string keyword, string callName, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref bool changed, bool option)
    {
        // When `_g352` is not positive there is nothing to rewrite, and the call counts as
        // converted with the line unchanged.
        if (_g259._g352 > 0)
        {
            int openParen;
            string prefix;
            openParen = _g1208._g1249(line, position, keyword, out prefix);
            if (openParen == -1)
                return false;
            int closeParen = _g290._g295(line, openParen);
            if (closeParen == -1)
                return false;
            string arguments = _g290.ElvaLin_g291(line, openParen, closeParen);
            // Empty parentheses are accepted as they are.
            if (arguments.Length > 0)
            {
                string converted;
                bool failed, resetNeeded, relocate;
                converted = _g2410.ElvaLin_g2411(ref line, _g259, _g260, context, arguments, keyword, output, lines, lineIndex, callName, prefix, out failed, out resetNeeded, out relocate, ref changed, option);
                // The reset runs before the failure check, so a conversion that fails still clears
                // this state.
                if (resetNeeded)
                {
                    context.Copyright_LorriVik_g2311._g3045();
                    if (context._g2313)
                    {
                        context._g2314._g3044(true);
                        context._g2314._g3045(true);
                    }
                }
                if (converted.Length == 0 | failed)
                    return false;
                // The conversion takes `line` by ref and may have changed it. The keyword and
                // parentheses are therefore located again from the start of the line before
                // splicing.
                if (resetNeeded | relocate)
                {
                    position = _g1575._g1614(line, keyword, 0, false);
                    if (position == -1)
                        return false;
                    openParen = _g1208._g1249(line, position, keyword);
                    closeParen = _g290._g295(line, openParen);
                    resumeIndex = closeParen + 1;
                }
                // The old argument text is swapped for the converted text. The close paren then
                // moves by the length difference: for example, 4 characters replaced by 9 shift it
                // 5 to the right, and `resumeIndex` lands just past it.
                line = _g558._g563(line, openParen + 1, arguments.Length, converted);
                closeParen += converted.Length - arguments.Length;
                resumeIndex = closeParen + 1;
            }
        }
        return true;
    }
}
