/// <summary>
/// Replaces null with default in == and != comparisons whose other side is a simple name of a value
/// type, one line at a time. For each operator found, its two sides are fetched and trimmed, and
/// the side that is exactly "null" is chosen. The other side must pass a type lookup before the
/// null is replaced.
/// </summary>
internal static class ValueTypeSettingOnNullComparison
{
    public static void CheckForNullableValueTypeSettingNulls(ref string line)
    {
        // Lines without "null" are skipped; the match is ordinal.
        if (line.IndexOf("null", System.StringComparison.Ordinal) == -1)
            return;

        foreach (string comparisonOperator in new[] { "==", "!=" })
        {
            int searchIndex = -1;
            while ((searchIndex = _g1575._g1614(line, comparisonOperator, searchIndex + 1, true)) > -1)
            {
                // Returns at once when AppCore._g43 is set, keeping replacements already made.
                if (AppCore._g43)
                    return;

                string rightHand = _g1208._g1273(line, searchIndex + comparisonOperator.Length - 1, ElvaLin_g1206.None).Trim();
                string leftHand = _g1208._g1272(line, searchIndex, ElvaLin_g1206.None).Trim();

                string operand;
                string nullOperand;
                if (rightHand == "null")
                {
                    operand = leftHand;
                    nullOperand = rightHand;
                }
                else if (leftHand == "null")
                {
                    operand = rightHand;
                    nullOperand = leftHand;
                }
                else
                {
                    continue;
                }

                // The operand may not contain '(', '[' or a space, and it must pass _g798._g803
                // once its dots are removed. Its type must also resolve through _g144 and be
                // reported a value type by IsValueTypeName.
                if (operand.Length == 0 || operand.IndexOfAny(new[] { '(', '[', ' ' }) > -1 || !_g798._g803(operand.Replace(".", "")) || !(_g2820._g2018._g144(operand, out string type, out string genericArguments, out string arraySize) && _g2820._g2018.IsValueTypeName(type, genericArguments, arraySize)))
                    continue;

                // The null is located with the same right-side and left-side helpers that
                // ReferenceEqualityComparisons uses. Example: "count == null" with an Integer
                // count becomes "count == default".
                int nullIndex = nullOperand == rightHand ? _g558._g569(line, "null", searchIndex) : _g558._g574(line, "null", searchIndex);
                if (nullIndex > -1)
                    line = _g558._g563(line, nullIndex, "null".Length, "default");
            }
        }
    }
}
