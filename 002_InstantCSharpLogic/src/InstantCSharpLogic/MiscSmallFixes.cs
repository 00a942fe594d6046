/// <summary>
/// Rewrites comparisons against an empty string in one line into string.IsNullOrEmpty calls. Lines
/// with no '=', or with neither a quote nor the word Empty, are skipped. For each == match and then
/// each != match, when one operand is "", string.Empty or String.Empty, the other becomes the
/// tested expression, unless it is also empty, null or a char literal. The whole comparison is
/// replaced, negated for !=, so s == "" becomes string.IsNullOrEmpty(s). The search resumes after
/// the replacement and stops when AppCore._g43 is set.
/// </summary>
internal static class MiscSmallFixes
{
    private static readonly string[] EmptyStrings = { "\"\"", "string.Empty", "String.Empty" };

    public static void IsNullOrEmpty(ref string line)
    {
        if (line.IndexOf('=') == -1 || (line.IndexOf('"') == -1 && line.IndexOf("Empty", System.StringComparison.Ordinal) == -1))
            return;

        foreach (string comparisonOperator in new[] { "==", "!=" })
        {
            int searchIndex = -1;
            while ((searchIndex = _g1575._g1614(line, comparisonOperator, searchIndex + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                string rightHand = _g1208._g1273(line, searchIndex + comparisonOperator.Length - 1, ElvaLin_g1206.None).Trim();
                string leftHand = _g1208._g1272(line, searchIndex, ElvaLin_g1206.None).Trim();
                if (leftHand.Length == 0 || rightHand.Length == 0)
                    continue;

                string tested;
                if (_g558._g575(rightHand, EmptyStrings))
                    tested = leftHand;
                else if (_g558._g575(leftHand, EmptyStrings))
                    tested = rightHand;
                else
                    continue;

                if (_g558._g575(tested, EmptyStrings) || tested == "null" || tested.StartsWith('\''))
                    continue;

                int leftStart = _g558._g574(line, leftHand, searchIndex);
                int rightEnd = _g558._g569(line, rightHand, searchIndex) + rightHand.Length;
                if (leftStart == -1 || rightEnd < searchIndex)
                    continue;

                string replacement = (comparisonOperator == "!=" ? "!" : "") + "string.IsNullOrEmpty(" + tested + ")";
                line = _g558._g563(line, leftStart, rightEnd - leftStart, replacement);
                searchIndex = leftStart + replacement.Length - 1;
            }
        }
    }
}
