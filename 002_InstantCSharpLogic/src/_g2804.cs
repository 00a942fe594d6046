/// <summary>
/// Converts a `Select` block, one line at a time, into either a C# `switch` with `case`/`default`
/// labels or an `if`/`else if`/`else` chain. `_g2807` handles the opening line. It scans ahead
/// through `AnalyzeSelectCase` to choose the form, rewrites or re-indents lines, and pushes a
/// `_g2437` state onto `context.ElvaLin_g2316`. For each following case line, `_g2808` is used for
/// the if-chain form and `_g2809` for the switch form. Both read that state, and `_g2809` finds it
/// as the top of the stack through `QualifyCaseValue`.
/// </summary>
internal static class _g2804
{
    /// <summary>
    /// Despite its name, this returns true only when the expression parses through `_g1442._g144`
    /// and resolves to Decimal, Double, Float or Date. Each of these forces the if-chain form.
    /// </summary>
    private static bool IsIntegralOrDateExpression(string expression)
    {
        string baseName, suffix, rest;
        if (_g1442._g144(expression, out baseName, out suffix, out rest, false, false))
        {
            string typeSource;
            // With a non-empty suffix on a base that passes `_g1551`, the type is taken from
            // `_g290._g292` applied to the suffix rather than from the base name.
            if (suffix.Length > 0 && _g1442.ElvaLin_g1551(baseName))
                typeSource = _g290._g292(suffix, 0);
            else
                typeSource = baseName;
            _g335 type = _g1442._g1505(typeSource);
            if (type == _g335.Decimal || type == _g335.Double || type == _g335.Float || type == _g335.Date)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Reads ahead from the line after `index` to the matching end of the block. It decides whether
    /// the cases need an if chain, whether a string or object selector should be wrapped in
    /// `System.Convert.ToInt32`, and whether one `_g1704` name is declared twice directly inside
    /// the block.
    /// </summary>
    private static void AnalyzeSelectCase(string line, System.Collections.Generic.List<string> lines, int index, System.Collections.Generic.Dictionary<string, string> replacements, out string selectExpression, out bool useIfChain, out bool hasDuplicateDeclaration)
    {
        useIfChain = false;
        hasDuplicateDeclaration = false;
        int keywordPos = _g1575._g1617(line, _g1687._g1788, 0, true);
        selectExpression = line.Substring(keywordPos + _g1687._g1788.Length).Trim();
        // When `_g1284` holds, the expression is wrapped in parentheses; `innerExpression` then
        // removes a leading parenthesized group for type checks.
        if (_g1208._g1284(selectExpression))
            selectExpression = "(" + selectExpression + ")";
        string innerExpression;
        if (selectExpression.StartsWith('('))
            innerExpression = _g290._g292(selectExpression, 0);
        else
            innerExpression = selectExpression;
        // This early decision skips the whole scan, so `hasDuplicateDeclaration` stays false in
        // this case.
        if (IsIntegralOrDateExpression(innerExpression))
            useIfChain = true;
        else
        {
            bool canConvertToInt = true;
            _g335 selectType = _g1442._g1513(innerExpression);
            bool isStringOrObject = selectType == _g335.String || selectType == _g335.Object;
            System.Collections.Generic.List<string> declaredNames = null;
            // Depth starts at 1 for this block. A nested `Select` raises it, and each `_g1722`
            // line lowers it, so only the matching end line returns.
            int depth = 1;
            int caseCount = 0;
            for (int lineIndex = index + 1; lineIndex < lines.Count; lineIndex++)
            {
                string currentLine = lines[lineIndex].Trim();
                if (currentLine.Length == 0 || _g558._g565(currentLine, Copyright_LorriVik_g316._g319))
                    continue;
                // Replacements from the context are applied to the local copy before any keyword
                // test; the list itself is left unchanged.
                _g2410._g2427(ref currentLine, replacements);
                if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1722, false, true))
                {
                    depth--;
                    if (depth == 0)
                    {
                        // The `ToInt32` wrap is applied only when the selector is string or
                        // object, every value case looked convertible, and no if chain was chosen.
                        // If the end line is never found, the method returns without it.
                        if ((isStringOrObject && canConvertToInt) && !useIfChain)
                            selectExpression = "System.Convert.ToInt32(" + _g1208._g1283(selectExpression) + ")";
                        return;
                    }
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, "Select", false, true))
                    depth++;
                else if (depth <= 1)
                {
                    if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1692, false, true))
                    {
                        // The `_g1693` form is tested inside the `_g1692` branch. When it appears
                        // before any value case, the int conversion is dropped.
                        if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1693, false, true))
                        {
                            if (caseCount == 0)
                                canConvertToInt = false;
                        }
                        else
                        {
                            caseCount++;
                            _g2820._g2018._g2023(ref currentLine, true);
                            _g2017._g2018._g2023(ref currentLine, true);
                            // A single value of the form `_g1692 _g1756 = x`, with no comma, is
                            // reduced to a plain value by removing the `_g1756 =` text.
                            if (currentLine.IndexOf('=') > -1 && _g558._g565(currentLine, _g1687._g1692 + " " + _g1687.ElvaLin_g1756 + " =") && currentLine.IndexOf(',') == -1)
                            {
                                currentLine = _g1575._g1608(currentLine, " " + _g1687.ElvaLin_g1756 + " = ", " ", false, true);
                                currentLine = _g1575._g1608(currentLine, " " + _g1687.ElvaLin_g1756 + " =", " ", false, true);
                            }
                            // After an if chain has been chosen, later cases are still counted but
                            // their values are no longer inspected.
                            if (!useIfChain)
                            {
                                string comment;
                                Copyright_LorriVik_g316._g325(ref currentLine, out comment);
                                int casePos = _g1575._g1617(currentLine, _g1687._g1692, 0, true);
                                System.Collections.Generic.List<string> caseValues = _g1575.Copyright_LorriVik_g1611(_g1208._g1283(currentLine.Substring(casePos + _g1687._g1692.Length).Trim()), ',', true);
                                for (int valueIndex = 0; valueIndex < caseValues.Count; valueIndex++)
                                {
                                    string caseValue = caseValues[valueIndex].Trim();
                                    if (_g1208._g1238(caseValue))
                                    {
                                        // A value that passes `_g1238` blocks the int conversion
                                        // only when the selector is string or object and
                                        // `_g962._g967` rejects it.
                                        if ((isStringOrObject && !_g962._g967(caseValue))) 
                                            canConvertToInt = false;
                                    }
                                    else if (_g798._g803(caseValue))
                                    {
                                        // A value that passes `_g798._g803` always blocks the int
                                        // conversion. It forces an if chain only when it also
                                        // parses through `_g144`; otherwise the next value is
                                        // checked.
                                        canConvertToInt = false;
                                        string valueBase, valueSuffix, valueRest;
                                        if (!_g1442._g144(caseValue, out valueBase, out valueSuffix, out valueRest, false, false))
                                            continue;
                                        useIfChain = true;
                                        break;
                                    }
                                    else
                                    {
                                        // Any other value shape, such as a range or comparison,
                                        // needs an if chain. The `break` leaves only the inner
                                        // loop.
                                        useIfChain = true;
                                        canConvertToInt = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (!hasDuplicateDeclaration && _g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1704, false, true))
                    {
                        int declarationPos = _g1575._g1614(currentLine, _g1687._g1704, 0, true);
                        string declaredName = _g798._g808(currentLine, declarationPos + _g1687._g1704.Length);
                        if (declaredNames == null)
                            declaredNames = new System.Collections.Generic.List<string>();
                        if (declaredNames.Contains(declaredName))
                            hasDuplicateDeclaration = true;
                        else
                            declaredNames.Add(declaredName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Handles the opening line. It makes sure the line starts with `_g1788`, analyzes the block,
    /// and then prepares either an if chain or a `switch` line. Finally it pushes the state that
    /// later case lines read. `isSwitch` is only ever set to true here, never reset.
    /// </summary>
    public static void _g2807(ref string line, System.Collections.Generic.List<string> lines, int index, Copyright_LorriVik_g2281 context, ref bool isSwitch, out bool useIfChain)
    {
        if (!_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1788, true, true))
            line = _g1575._g1608(line, "Select", _g1687._g1788, false, true);
        string selectExpression;
        bool hasDuplicateDeclaration;
        AnalyzeSelectCase(line, lines, index, context._g2307, out selectExpression, out useIfChain, out hasDuplicateDeclaration);
        string switchVariable = "";
        string indentation = "";
        string enumPrefix = "";
        string qualifier = "";
        bool isQualifierFromSuffix = false;
        if (useIfChain)
        {
            // With a non-empty `_g2315`, its top entry is applied to the selector before use.
            if (context._g2315.Count > 0)
                _g2410.Copyright_LorriVik_g2421(ref selectExpression, context._g2315.Peek());
            string indent = _g1575.Copyright_LorriVik_g1586(line);
            int endIndex;
            string tempName, declaration;
            // A selector matching `()` or `_g1185` is assigned once to the temp name
            // `_g1650._g1678` on an inserted line right after this one. The comparisons then use
            // the variable instead of repeating the expression.
            if (_g558._g567(selectExpression, "()") || _g2820._g2018._g1185(selectExpression))
            {
                tempName = _g1650._g1678;
                declaration = indent + _g1687._g1704 + " " + tempName + " = " + selectExpression;
                lines.Insert(index + 1, declaration);
                switchVariable = tempName;
            }
            else
                switchVariable = selectExpression;
            indentation = _g1575.Copyright_LorriVik_g1586(line);
            endIndex = _g1840._g1859(lines, index);
            int firstCaseIndex;
            if (endIndex > -1 && _g1840.Copyright_LorriVik_g1866(lines, _g1687._g1692 + " ", _g334.Local, index + 1, false, true, out firstCaseIndex, ""))
            {
                string caseIndent = _g1575.Copyright_LorriVik_g1586(lines[firstCaseIndex]);
                // When case lines are indented deeper than the `Select` line, every line up to the
                // block end is shifted back by replacing the case indent with the `Select` indent.
                // The `if`/`else` lines then sit at the level of the statement.
                if (caseIndent.Length > indent.Length)
                {
                    for (int lineIndex = index + 1; lineIndex < endIndex; lineIndex++)
                    {
                        string currentLine = lines[lineIndex];
                        currentLine = _g1575._g1640(currentLine, caseIndent, indent);
                        lines[lineIndex] = currentLine;
                    }
                }
            }
        }
        else
        {
            // Parentheses are added only when `_g1282` does not already accept the selector as it
            // is.
            if (_g1208._g1282(selectExpression))
                line = _g1575.Copyright_LorriVik_g1586(line) + "switch " + selectExpression;
            else
                line = _g1575.Copyright_LorriVik_g1586(line) + "switch (" + selectExpression + ")";
            string baseName, suffix, rest;
            // The selector's shape records how `switch` case labels will be adjusted. An enum form
            // from `_g1556` sets `enumPrefix`. A type from the suffix, or else the base name,
            // passing `_g135` sets `qualifier`, and `isQualifierFromSuffix` marks the suffix form.
            if (_g1442._g144(selectExpression, out baseName, out suffix, out rest, false, false))
            {
                if (_g1442.ElvaLin_g1556(baseName, suffix))
                    enumPrefix = baseName + suffix;
                else if (suffix.Length > 0 && _g1442.ElvaLin_g1551(baseName))
                {
                    string qualifiedType = _g290._g292(suffix, 0);
                    if (Copyright_LorriVik_g741._g135(qualifiedType))
                    {
                        qualifier = qualifiedType;
                        isQualifierFromSuffix = true;
                    }
                }
                else if (Copyright_LorriVik_g741._g135(baseName))
                    qualifier = baseName;
            }
            isSwitch = true;
        }
        bool isEmpty = false;
        // The block counts as empty when the first line after the header found by `_g1264` already
        // starts with `_g1722`.
        int nextLineIndex = _g1208._g1264(lines, index + 1, true);
        if (nextLineIndex > -1 && _g1575.Copyright_LorriVik_g1591(lines[nextLineIndex], 0, _g1687._g1722, true, true))
            isEmpty = true;
        _g2437 state = new _g2437(useIfChain, hasDuplicateDeclaration, switchVariable, indentation, enumPrefix, qualifier, isQualifierFromSuffix, isEmpty);
        context.ElvaLin_g2316.Push(state);
    }
    /// <summary>
    /// Turns one case line into an `if (`, `else if (` or `else` line. Each comma-separated value
    /// is compared with `state.ElvaLin_g2441`, and the values are joined with `||`. For example,
    /// values `1, 3` on the first case with variable `x` give `if ((x == 1) || (x == 3))`.
    /// </summary>
    public static void _g2808(ref string line, _g2437 state, bool isFirstCase, out bool isElse)
    {
        isElse = false;
        System.Collections.Generic.List<string> caseValues = _g1575.Copyright_LorriVik_g1611(line, ',', true);
        string result;
        if (isFirstCase)
            result = state._g2442 + "if (";
        else if (line.Trim() == _g1687._g1693)
        {
            isElse = true;
            line = state._g2442 + "else";
            return;
        }
        else
            result = state._g2442 + "else if (";
        for (int valueIndex = 0; valueIndex < caseValues.Count; valueIndex++)
        {
            string caseValue = caseValues[valueIndex];
            if (valueIndex == 0)
            {
                // The case keyword appears only before the first value, so only that value has it
                // removed.
                caseValue = _g1575._g1608(caseValue, _g1687._g1692 + " ", "", false, true);
                caseValue = _g1575._g1608(caseValue, _g1687._g1692 + "(", "(", false, true);
            }
            caseValue = caseValue.Trim();
            if (valueIndex > 0)
                result += " || ";
            if (caseValues.Count > 1)
                result += "(";
            // A range `a _g1798 b` becomes `x >= a && x <= b`. The lower bound must start after
            // position 0 for this branch.
            int toPos = _g1575._g1614(caseValue, " " + _g1687._g1798 + " ", 0, true);
            if (toPos > 0)
            {
                string lowerBound = caseValue.Substring(0, toPos).Trim();
                string upperBound = caseValue.Substring(toPos + _g1687._g1798.Length + 1).Trim();
                result = result + state.ElvaLin_g2441 + " >= " + lowerBound + " && " + state.ElvaLin_g2441 + " <= " + upperBound;
            }
            else if (_g1575.Copyright_LorriVik_g1591(caseValue, 0, _g1687.ElvaLin_g1756, false, true))
            {
                string comparisonOperator;
                // Two-character operators are tested before their one-character prefixes, so `<=`
                // is not read as `<` and `<>` is not split up. The operator text is copied
                // unchanged.
                if (_g558._g569(caseValue, "<>") > -1)
                    comparisonOperator = "<>";
                else if (_g558._g569(caseValue, "<=") > -1)
                    comparisonOperator = "<=";
                else if (caseValue.IndexOf('<') > -1)
                    comparisonOperator = "<";
                else if (_g558._g569(caseValue, ">=") > -1)
                    comparisonOperator = ">=";
                else if (caseValue.IndexOf('>') > -1)
                    comparisonOperator = ">";
                else if (caseValue.IndexOf('=') > -1)
                    comparisonOperator = "=";
                else
                    comparisonOperator = "";
                string operand;
                if (comparisonOperator.Length == 0)
                {
                    // The operand starts after `_g1756`, one character and the operator. When no
                    // operator is found, `_g1756` itself is kept as the operator.
                    operand = caseValue.Substring(1 + _g1687.ElvaLin_g1756.Length).Trim();
                    comparisonOperator = _g1687.ElvaLin_g1756;
                }
                else
                    operand = caseValue.Substring(1 + _g1687.ElvaLin_g1756.Length + comparisonOperator.Length).Trim();
                result = result + state.ElvaLin_g2441 + " " + comparisonOperator + " " + operand;
            }
            else if (_g558._g565(caseValue, "<>") || _g558._g565(caseValue, "<=") || _g558._g565(caseValue, "<") || _g558._g565(caseValue, ">=") || _g558._g565(caseValue, ">") || _g558._g565(caseValue, "="))
                result = result + state.ElvaLin_g2441 + " " + caseValue;
            else if (_g1575._g1614(caseValue, '=', 0) > -1 || _g1575._g1614(caseValue, '<', 0) > -1 || _g1575._g1614(caseValue, '>', 0) > -1 || _g1575._g1617(caseValue, _g1687._g1757, 0, true) > -1 || _g1575._g1617(caseValue, _g1687.ElvaLin_g1756, 0, true) > -1)
                result = result + state.ElvaLin_g2441 + " == (" + caseValue + ")";
            else
            {
                if (!caseValue.StartsWith('('))
                {
                    // An unparenthesized value that contains `And`, `Or` or `Xor` is wrapped so
                    // the whole expression becomes the right side of `==`.
                    if (_g1575._g1617(caseValue, "And", 0, true) > -1 || _g1575._g1617(caseValue, "Or", 0, true) > -1 || _g1575._g1617(caseValue, "Xor", 0, true) > -1)
                        caseValue = "(" + caseValue + ")";
                }
                result = result + state.ElvaLin_g2441 + " == " + caseValue;
            }
            if (caseValues.Count > 1)
                result += ")";
        }
        line = result + ")";
    }
    /// <summary>
    /// Turns one case line into `switch` labels. Exactly `_g1693` becomes `default:`. Otherwise
    /// each comma-separated value gets its own `case v:` label; several labels are joined by `\r\n`
    /// with the line's indent.
    /// </summary>
    public static void _g2809(ref string line, System.Collections.Generic.Stack<_g2437> states, out bool isDefault)
    {
        if (line.Trim() == _g1687._g1693)
        {
            isDefault = true;
            line = _g1575._g1608(line, _g1687._g1693, "default", false, true);
            line = line + ":";
            return;
        }
        isDefault = false;
        // The single-value form with `_g1756 =` and no comma is reduced to a plain value before
        // splitting.
        if (line.IndexOf('=') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1692 + " " + _g1687.ElvaLin_g1756 + " =", true, true) && line.IndexOf(',') == -1)
        {
            line = _g1575._g1608(line, " " + _g1687.ElvaLin_g1756 + " = ", " ", false, true);
            line = _g1575._g1608(line, " " + _g1687.ElvaLin_g1756 + " =", " ", false, true);
        }
        string indent = _g1575.Copyright_LorriVik_g1586(line);
        int casePos = _g1575._g1617(line, _g1687._g1692, 0, true);
        string caseValuesText = line.Substring(casePos + _g1687._g1692.Length).Trim();
        System.Collections.Generic.List<string> caseValues = _g1575.Copyright_LorriVik_g1611(caseValuesText, ',', true);
        if (caseValues.Count == 1)
        {
            // A single value keeps its full trimmed text and is qualified as a whole.
            QualifyCaseValue(ref caseValuesText, states);
            line = indent + "case " + caseValuesText + ":";
            return;
        }
        line = "";
        for (int valueIndex = 0; valueIndex < caseValues.Count; valueIndex++)
        {
            string caseValue = caseValues[valueIndex].Trim();
            QualifyCaseValue(ref caseValue, states);
            line = line + indent + "case " + caseValue + ":";
            if (valueIndex < caseValues.Count - 1)
                line = line + "\r\n";
        }
    }
    /// <summary>
    /// Adjusts one label value using the state on top of the stack and does nothing when the stack
    /// is empty. If `_g2439` is set, a dotted value whose part before the last dot passes `_g135`
    /// gets `(_g2439)` prefixed as a cast; otherwise it is left as is. If only `_g2438` is set, the
    /// value goes through `TryConvertToEnum`.
    /// </summary>
    private static void QualifyCaseValue(ref string caseValue, System.Collections.Generic.Stack<_g2437> states)
    {
        if (states.Count > 0)
        {
            _g2437 state = states.Peek();
            if (state._g2439.Length > 0)
            {
                if (_g798._g803(caseValue))
                {
                    int lastDot = caseValue.LastIndexOf('.');
                    if (lastDot > -1 && Copyright_LorriVik_g741._g135(caseValue.Substring(0, lastDot)))
                    {
                        caseValue = "(" + state._g2439 + ")" + caseValue;
                        return;
                    }
                }
            }
            else if (state._g2438.Length > 0)
                _g2523.TryConvertToEnum(ref caseValue, state._g2438, false, state._g2440);
        }
    }
}
