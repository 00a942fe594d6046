/// <summary>
/// Rewrites == and != comparisons between a string literal and a variable of object type into
/// object.Equals calls, one line at a time. For each operator found, the operand text on each side
/// is fetched and trimmed, and the literal side is picked. The other side must be a simple name
/// whose variable lookup reports IsObject, and then the whole comparison span is replaced by the
/// call. The search resumes after the inserted text, so the call is not scanned again.
/// </summary>
internal static class ReferenceEqualityComparisons
{
    public static void FinalPass(ref string line)
    {
        // Both checks are needed: a line with no quote has no literal, and both operators contain
        // '='.
        if (line.IndexOf('"') == -1 || line.IndexOf('=') == -1)
            return;

        foreach (string comparisonOperator in new[] { "==", "!=" })
        {
            int searchIndex = -1;
            while ((searchIndex = _g1575._g1614(line, comparisonOperator, searchIndex + 1, true)) > -1)
            {
                // Returns at once, even mid-line, when AppCore._g43 is set; replacements already
                // made stay in line.
                if (AppCore._g43)
                    return;

                // The right side is read from the operator's last character and the left side from
                // its first, each trimmed of surrounding spaces.
                string rightHand = _g1208._g1273(line, searchIndex + comparisonOperator.Length - 1, ElvaLin_g1206.None).Trim();
                string leftHand = _g1208._g1272(line, searchIndex, ElvaLin_g1206.None).Trim();

                string operand;
                string literal;
                // The literal may sit on either side; when both sides are literals, the right one
                // is taken as the literal.
                if (IsStringLiteral(rightHand))
                {
                    operand = leftHand;
                    literal = rightHand;
                }
                else if (IsStringLiteral(leftHand))
                {
                    operand = rightHand;
                    literal = leftHand;
                }
                else
                {
                    continue;
                }

                if (!IsObjectVariable(operand))
                    continue;

                int leftStart = _g558._g574(line, leftHand, searchIndex);
                int rightEnd = _g558._g569(line, rightHand, searchIndex) + rightHand.Length;
                if (leftStart == -1 || rightEnd < searchIndex)
                    continue;

                // Example: x != "a" becomes !object.Equals(x, "a"), and "a" == x becomes
                // object.Equals(x, "a").
                string replacement = (comparisonOperator == "!=" ? "!" : "") + "object.Equals(" + operand + ", " + literal + ")";
                line = _g558._g563(line, leftStart, rightEnd - leftStart, replacement);
                // Minus one because the loop search adds one back. A replacement at 4 of length 20
                // resumes the search at 24.
                searchIndex = leftStart + replacement.Length - 1;
            }
        }
    }

    private static bool IsStringLiteral(string text)
    {
        // A literal needs at least two characters, an opening " or @", and a closing ". The
        // helper, given the index of the opening quote, must also return the last index.
        return text.Length > 1 && (text[0] == '"' || (text[0] == '@' && text[1] == '"')) && text.EndsWith('"') && _g1575.Copyright_LorriVik_g1606(text, text.IndexOf('"')) == text.Length - 1;
    }

    private static bool IsObjectVariable(string operand)
    {
        // A this. prefix is dropped, so this.value is looked up as value. Any dot that remains
        // rejects the operand.
        string name = operand.StartsWith("this.", System.StringComparison.Ordinal) ? operand.Substring("this.".Length) : operand;
        if (!_g798._g803(name) || name.IndexOf('.') > -1)
            return false;

        _g2957 variable = _g2820._g2018.FindVariable(name);
        return variable != null && variable.NameMatch != null && variable.NameMatch.IsObject;
    }
}
