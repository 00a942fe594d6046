internal sealed partial class Copyright_LorriVik_g2281
{
    /// <summary>
    /// Rewrites each backslash operator in line as '/' and wraps an operand in
    /// System.Convert.ToInt32(...) when its type could not be parsed or is Double, Float or
    /// Decimal, so the division stays integral. With x untyped and n typed as an integral kind, "x
    /// \ n" becomes "System.Convert.ToInt32(x) / n", with x first passed through _g1208._g1283.
    /// When both sides are typed as non-floating kinds, only the operator character changes.
    /// </summary>
    private void Copyright_LorriVik_g2396(ref string line)
    {
        int pos = -1;

        // Each search resumes one past the previous hit. The backslash is swapped for '/' before
        // any rewrite, so the same position is never matched again.
        while ((pos = _g1575._g1614(line, '\\', pos + 1)) > -1)
        {
            // When AppCore._g43 is set, the loop stops at once and line keeps whatever was
            // rewritten so far.
            if (AppCore._g43)
                return;

            // The character is replaced before the operands are read, so both the operand
            // extraction and the later span replacement see '/'.
            line = _g558._g564(line, pos, '/');

            string left = _g1208._g1272(line, pos, ElvaLin_g1206.None).Trim();

            // A missing operand on either side leaves only the '/' swap in place.
            if (left.Length > 0)
            {
                string right = _g1208._g1273(line, pos, ElvaLin_g1206.None).Trim();

                if (right.Length > 0)
                {
                    string leftBase, leftMiddle, leftSuffix;
                    bool leftTyped = _g1442._g144(left, out leftBase, out leftMiddle, out leftSuffix, false, false);
                    _g335 leftKind;

                    if (leftBase.Length > 0)
                        leftKind = _g1442._g1505(leftBase);
                    else
                        leftKind = _g335.None;

                    bool rightTyped;
                    string rightBase, rightMiddle, rightSuffix;
                    rightTyped = _g1442._g144(right, out rightBase, out rightMiddle, out rightSuffix, false, false);
                    _g335 rightKind;

                    if (rightBase.Length > 0)
                        rightKind = _g1442._g1505(rightBase);
                    else
                        rightKind = _g335.None;

                    // An operand is converted when the parse reported no type or when its kind is
                    // one of the three floating kinds. Integral typed operands are kept as
                    // written.
                    bool convertLeft = !leftTyped || leftKind == _g335.Double || leftKind == _g335.Float || leftKind == _g335.Decimal;
                    bool convertRight = !rightTyped || rightKind == _g335.Double || rightKind == _g335.Float || rightKind == _g335.Decimal;

                    if (convertLeft || convertRight)
                    {
                        // start is the position of the left operand text before pos, and end is
                        // just past the first match of the right operand after pos. The whole
                        // "left / right" span is therefore replaced in one step.
                        int start = _g558._g574(line, left, pos);
                        int end = _g558._g569(line, right, pos) + right.Length;
                        string replacement = (convertLeft ? "System.Convert.ToInt32(" + _g1208._g1283(left) + ")" : left) + " / " + (convertRight ? "System.Convert.ToInt32(" + _g1208._g1283(right) + ")" : right);

                        line = _g558._g563(line, start, end - start, replacement);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns comparison '=' signs into "==" and the word operators _g1687._g1757 and ElvaLin_g1756
    /// into "!=" and "==", then rewrites "&lt;&gt;" and "&gt;&lt;" as "!=". The decision for each
    /// '=' is left to _g3068._g3123. It receives the sign's position and firstAssign, the first '='
    /// that sits outside curly and round brackets.
    /// </summary>
    private void _g2397(ref string line)
    {
        if (line.IndexOf('=') > -1)
        {
            // Starting at -2 makes the first search begin at 0. Each later search begins two past
            // the last hit, which steps over the second character of an existing or freshly
            // inserted "==".
            int pos = -2;
            int firstAssign = -1;

            do
            {
                int previous = pos;
                pos = _g1575._g1614(line, '=', previous + 2);

                if (pos > 0)
                {
                    // Only the first qualifying '=' becomes firstAssign. One inside {...} or (...)
                    // is passed over, and each bracket check runs only when the line contains that
                    // bracket.
                    if (firstAssign == -1 && (line.IndexOf('{') <= -1 || !_g290._g302(line, pos, _g288.Curly)) && (line.IndexOf('(') <= -1 || !_g290._g302(line, pos, _g288.Round)))
                        firstAssign = pos;

                    if (_g3068._g3123(line, pos, firstAssign))
                        line = _g558._g564(line, pos, "==");
                }

                if (AppCore._g43)
                    return;

            } while (pos > -1);
        }

        // _g2399 runs after the '=' pass, so the operators it looks for are already in their "=="
        // form.
        _g2399(ref line);

        line = _g1575._g1610(line, _g1687._g1757, "!=", true, true);
        line = _g1575._g1610(line, _g1687.ElvaLin_g1756, "==", true, true);

        if (line.IndexOf('<') > -1)
        {
            // The spaced forms are replaced first, so " <>" yields " !=" rather than a doubled
            // space. The bare forms then catch operators written without a leading space.
            line = _g1575._g1608(line, " <>", " !=", true, true);
            line = _g1575._g1608(line, "<>", " !=", true, true);
            line = _g1575._g1608(line, " ><", " !=", true, true);
            line = _g1575._g1608(line, "><", " !=", true, true);
        }
    }

    /// <summary>
    /// For each operator in _g2398 directly followed by _g810._g853, inserts a space between them.
    /// It then replaces _g810._g853 with an empty string literal when the left operand's type
    /// resolves to String. Without a left operand, the swap depends on the '$' check instead.
    /// </summary>
    private void _g2399(ref string line)
    {
        if (line.IndexOf('=') > -1 || line.IndexOf('<') > -1)
        {
            foreach (string op in _g2398)
            {
                // Normalising to "operator, space, token" first means the search below needs only
                // one spelling.
                line = _g1575._g1608(line, op + _g810._g853, op + " " + _g810._g853, true, true);

                int pos = -1;

                while ((pos = _g1575._g1614(line, op + " " + _g810._g853, pos + 1, true)) > -1)
                {
                    if (AppCore._g43)
                        return;

                    // _g1208._g1272 yields the operand text before pos. An empty result means
                    // nothing usable precedes the operator.
                    string leftOperand = _g1208._g1272(line, pos, ElvaLin_g1206.None);

                    if (leftOperand.Length > 0)
                    {
                        string typeName = _g1442._g1150(leftOperand, false);
                        // The offset pos + 3 fits a two-character operator plus the inserted
                        // space: for "== " with the first '=' at 10, the token starts at 13.
                        if (typeName.Length > 0 && _g1442._g1505(typeName) == _g335.String)
                            line = _g558._g563(line, pos + 3, _g810._g853.Length, "\"\"");
                    }
                    else if (_g1575._g1592(line, pos - 1, '$', true))
                    {
                        line = _g558._g563(line, pos + 3, _g810._g853.Length, "\"\"");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles a line beginning with keyword _g1687._g1805. It extracts the expression after the
    /// keyword, removes an outer wrapper when _g1208._g1282 accepts it, and appends "()" to a bare
    /// "new" expression in both expression and line. When the block for _g1687._g1730 starting at
    /// lineIndex holds more than one statement line, a temporary name may be set and registered
    /// with the expression's type. Otherwise tempName and tempType stay empty.
    /// </summary>
    private void _g2400(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, out string expression, out string tempName, out string tempType)
    {
        // Both outs start empty, so every early return reports no temporary.
        tempName = "";
        tempType = "";
        expression = line.Trim().Substring(_g1687._g1805.Length).Trim();

        if (_g1208._g1282(expression))
        {
            // Drops the first and last characters and rebuilds line from its prefix, the keyword
            // and the shortened expression, so line and expression stay in step.
            expression = expression.Substring(1, expression.Length - 2).Trim();
            line = _g1575.Copyright_LorriVik_g1586(line) + _g1687._g1805 + " " + expression;
        }

        if (!expression.EndsWith(')'))
        {
            // Applies only when expression does not already end in ')'. When "new" is present and
            // not inside round brackets, "()" is added to both strings.
            int newPos = _g1575._g1617(expression, "new", 0, true);

            if (newPos > -1)
            {
                if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, newPos, _g288.Round))
                {
                    expression = expression + "()";
                    line = line + "()";
                }
            }
        }

        int endIndex;

        if (_g1840.Copyright_LorriVik_g1866(lines, _g1687._g1730, _g334.Local, lineIndex, true, false, out endIndex, ""))
        {
            int statementCount = 0;

            // Counts lines strictly between the keyword line and endIndex, ignoring blank lines
            // and lines starting with "//". With exactly one such line, no temporary is made and
            // the method returns.
            for (int index = lineIndex + 1; index < endIndex; index++)
            {
                string text = lines[index].Trim();

                if (text.Length > 0 && !_g558._g565(text, "//"))
                    statementCount++;
            }

            if (statementCount == 1)
                return;

            string baseType = "";
            string arrayPart = "";
            string genericPart = "";
            bool isIndexer = false;

            if (expression.EndsWith(')'))
            {
                int openParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

                if (openParen > -1 && _g1575._g1592(expression, openParen - 1, ".Item", true, true))
                    isIndexer = true;
            }

            bool isKnown = isIndexer || _g2820._g2018.Copyright_LorriVik_g1196(expression).Length > 0;

            if (!isKnown && _g1442._g144(expression, out baseType, out arrayPart, out genericPart, false, false))
                tempType = baseType + arrayPart + genericPart;

            // An unknown expression always gets the name _g1650._g1678, even when parsing found no
            // type. The name is registered through _g2873 only if a base type was parsed, with the
            // array and generic parts converted first.
            if (baseType.Length > 0 || !isKnown)
            {
                tempName = _g1650._g1678;

                if (baseType.Length > 0)
                {
                    string arrayText = _g780._g794(arrayPart);
                    string genericText = _g1208.Copyright_LorriVik_g1286(genericPart);

                    _g2820._g2018._g2873(tempName, Copyright_LorriVik_g2311._g3152, baseType, arrayText, genericText, false, false, false, false);
                }
            }
        }
    }

    private void Copyright_LorriVik_g2401(ref string line)
    {
        int pos = -1;

        // The length check comes first in the condition. Each search resumes one past the last
        // "op_".
        while (line.Length > pos && (pos = _g1575.Copyright_LorriVik_g1616(line, "op_", pos + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;

            int openParen = line.IndexOf('(', pos);

            // If no '(' follows this "op_", none follows any later one either, so the method ends.
            if (openParen == -1)
                return;

            // name spans from "op_" up to the '(' with surrounding whitespace trimmed, for example
            // "op_Addition".
            System.ReadOnlySpan<char> name = System.MemoryExtensions.Trim(System.MemoryExtensions.AsSpan(line).Slice(pos, openParen - pos));

            if (_g558.Copyright_LorriVik_g561(name, "op_Explicit"))
            {
                Copyright_LorriVik_g886._g908(_g367.OpExplicit);
                continue;
            }

            // pos - 2 is the character just before the '.' that precedes "op_", which is where
            // target ends.
            string target = _g798._g805(line, pos - 2);

            if (target.Length == 0)
                continue;

            if (_g558.Copyright_LorriVik_g561(name, "op_Implicit"))
            {
                string castType = _g1989.Copyright_LorriVik_g2001(target);
                // Only "target.op_Implicit" is swapped for "(castType)", so the original argument
                // group remains as the cast's operand.
                line = _g1575._g1608(line, target + "." + name.ToString(), "(" + castType + ")", true, false);
                continue;
            }

            int closeParen = _g290._g295(line, openParen);

            if (closeParen == -1)
                return;

            string args = _g290._g292(line, openParen, closeParen);

            if (args.Length == 0)
                continue;

            // The arguments are split on commas. The count each operator needs, two for binary and
            // one for unary, is checked below.
            System.Collections.Generic.List<string> argList = _g1575.Copyright_LorriVik_g1611(args, ',', false);
            string replacement = "";

            // Dispatches on the name's length and then on name[3], the first character after
            // "op_". "op_Addition" has length 11 and 'A'; "op_BitwiseAnd" has 13 and 'B'. Each
            // branch still compares the full name, so a non-matching name of the same shape yields
            // no replacement.
            switch (name.Length)
            {
                case 11:
                    switch (name[3])
                    {
                        case 'A':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Addition")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " + " + argList[1].Trim();
                            }
                            break;
                        case 'D':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Division")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " / " + argList[1].Trim();
                            }
                            break;
                        case 'E':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Equality")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " == " + argList[1].Trim();
                            }
                            break;
                        case 'L':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_LessThan")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " < " + argList[1].Trim();
                            }
                            break;
                        case 'M':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Multiply")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " * " + argList[1].Trim();
                            }
                            break;
                    }
                    break;
                case 13:
                    switch (name[3])
                    {
                        case 'B':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_BitwiseAnd")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " & " + argList[1].Trim();
                            }
                            break;
                        case 'I':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Inequality")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " != " + argList[1].Trim();
                            }
                            break;
                        case 'L':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_LogicalNot")))
                            {
                                // The result keeps spaces around '!', so after wrapping it reads
                                // like "( ! x)".
                                if (argList.Count == 1)
                                    replacement = " ! " + argList[0].Trim();
                            }
                            break;
                    }
                    break;
                case 12:
                    switch (name[3])
                    {
                        case 'B':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_BitwiseOr")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " | " + argList[1].Trim();
                            }
                            break;
                        case 'D':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Decrement")))
                            {
                                if (argList.Count == 1)
                                    replacement = argList[0].Trim() + "--";
                            }
                            break;
                        case 'I':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Increment")))
                            {
                                if (argList.Count == 1)
                                    replacement = argList[0].Trim() + "++";
                            }
                            break;
                        case 'U':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_UnaryPlus")))
                            {
                                if (argList.Count == 1)
                                    replacement = "+" + argList[0].Trim();
                            }
                            break;
                    }
                    break;
                case 14:
                    switch (name[3])
                    {
                        case 'E':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_ExclusiveOr")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " ^ " + argList[1].Trim();
                            }
                            break;
                        case 'G':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_GreaterThan")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " > " + argList[1].Trim();
                            }
                            break;
                        case 'S':
                            if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Subtraction")))
                            {
                                if (argList.Count == 2)
                                    replacement = argList[0].Trim() + " - " + argList[1].Trim();
                            }
                            break;
                    }
                    break;
                // op_False and op_True are rendered as comparisons with the literals false and
                // true.
                case 8:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_False")))
                    {
                        if (argList.Count == 1)
                            replacement = argList[0].Trim() + " == false";
                    }
                    break;
                case 21:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_GreaterThanOrEqual")))
                    {
                        if (argList.Count == 2)
                            replacement = argList[0].Trim() + " >= " + argList[1].Trim();
                    }
                    break;
                case 18:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_LessThanOrEqual")))
                    {
                        if (argList.Count == 2)
                            replacement = argList[0].Trim() + " <= " + argList[1].Trim();
                    }
                    break;
                case 10:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_Modulus")))
                    {
                        if (argList.Count == 2)
                            replacement = argList[0].Trim() + " % " + argList[1].Trim();
                    }
                    break;
                case 17:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_OnesComplement")))
                    {
                        if (argList.Count == 1)
                            replacement = "~" + argList[0].Trim();
                    }
                    break;
                case 7:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_True")))
                    {
                        if (argList.Count == 1)
                            replacement = argList[0].Trim() + " == true";
                    }
                    break;
                case 16:
                    if (System.MemoryExtensions.SequenceEqual<char>(name, System.MemoryExtensions.AsSpan("op_UnaryNegation")))
                    {
                        if (argList.Count == 1)
                            replacement = "-" + argList[0].Trim();
                    }
                    break;
            }

            if (replacement.Length > 0)
            {
                // start is where target lies before pos, and the length 1 + closeParen - start
                // covers target through the closing ')'. In "y = T.op_Multiply(a, b);", target is
                // at 4 and closeParen at 22, so 19 characters become "(a * b)", giving "y = (a *
                // b);".
                int start = _g1575._g1620(line, target, pos, true);
                line = _g558._g563(line, start, 1 + closeParen - start, "(" + replacement + ")");
            }
        }
    }

    /// <summary>
    /// Rewrites calls to keyword _g1687._g1750 that appear as an operand: two arguments become
    /// "value ?? fallback" and three become "condition ? a : b". Nothing is rewritten when
    /// _g2820._g2018._g1173 reports true for the keyword. Occurrences not followed by '(',
    /// occurrences that start the line or follow only "else", and calls with an empty argument list
    /// are skipped.
    /// </summary>
    private void _g2402(ref string line)
    {
        if (_g1575._g1614(line, _g1687._g1750, 0, true) == -1)
            return;

        if (_g2820._g2018._g1173(_g1687._g1750))
            return;

        int pos = -1;

        while (line.Length > pos + 1 && (pos = _g1575._g1617(line, _g1687._g1750, pos + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            if (_g1575._g1630(line, pos + _g1687._g1750.Length) != '(')
            {
                pos++;
                continue;
            }

            bool isOperand = false;

            if (pos != 0)
            {
                System.ReadOnlySpan<char> lineStart = System.MemoryExtensions.AsSpan(line);

                // Whitespace alone, or exactly "else" after trimming, before the keyword means it
                // starts a statement rather than being an operand.
                isOperand = !System.MemoryExtensions.IsWhiteSpace(lineStart.Slice(0, pos)) && !System.MemoryExtensions.SequenceEqual<char>(System.MemoryExtensions.Trim(System.MemoryExtensions.AsSpan(line).Slice(0, pos)), System.MemoryExtensions.AsSpan("else"));
            }

            if (!isOperand)
            {
                pos++;
                continue;
            }

            int openParen = line.IndexOf('(', pos);
            int closeParen = _g290._g295(line, openParen);

            if (closeParen == -1)
                return;

            string args = _g290._g292(line, openParen, closeParen);

            if (args.Length == 0)
            {
                pos++;
                continue;
            }

            System.Collections.Generic.List<string> argList = _g1575.Copyright_LorriVik_g1611(args, ',', false);
            // Outer parentheses are dropped in two cases. One is when the call is the whole right
            // side of a single '=' (not "==" or "!=") and ends the line apart from trailing ';',
            // as "x = keyword(a, b);" becomes "x = a ?? b;". The other is when the call already
            // fills a matching pair, as "f(keyword(a, b))" becomes "f(a ?? b)".
            bool needsParens = true;

            if (pos > 0)
            {
                char previousChar = _g1575._g1632(line, pos - 1);

                if (previousChar == '=')
                {
                    int equalsPos = line.LastIndexOf('=', pos - 1);

                    if (equalsPos > 0 && line[equalsPos - 1] != '=' && line[equalsPos - 1] != '!')
                    {
                        int end = closeParen;
                        System.ReadOnlySpan<char> trimmed = System.MemoryExtensions.TrimEnd(System.MemoryExtensions.AsSpan(line), ';');

                        if (end == trimmed.Length - 1)
                            needsParens = false;
                    }
                }
                else if (previousChar == '(')
                {
                    int parenPos = line.LastIndexOf('(', pos - 1);

                    if (_g290._g295(line, parenPos) == closeParen + 1)
                        needsParens = false;
                }
            }

            int argCount = argList.Count;

            if (argCount == 2)
            {
                string value = argList[0].Trim();
                string fallback = argList[1].Trim();
                string coalesce = (needsParens ? "(" : "") + value + " ?? " + fallback + (needsParens ? ")" : "");
                line = _g558._g563(line, pos, 1 + closeParen - pos, coalesce);
                // pos-- makes the next search start at the replacement's first character, so a
                // keyword call nested in the first argument is found on a later pass.
                pos--;
                continue;
            }

            if (argCount != 3)
                continue;

            System.ReadOnlySpan<char> lineSpan = System.MemoryExtensions.AsSpan(line);

            if (System.MemoryExtensions.IsWhiteSpace(lineSpan.Slice(0, pos)))
            {
                line = _g1575.Copyright_LorriVik_g1586(line) + "var " + _g1650._g1678 + " = " + line.TrimStart();
                pos = _g1575._g1617(line, _g1687._g1750 + "(", pos + 1, true);
                openParen = pos + _g1687._g1750.Length;
                closeParen = _g290._g295(line, openParen);
            }

            string ternary;

            // When _g1208._g1284 accepts the condition, it gets its own parentheses before the
            // '?'.
            if (_g1208._g1284(argList[0].Trim()))
            {
                ternary = (needsParens ? "(" : "") + "(" + argList[0].Trim() + ") ? " + argList[1].Trim() + " : " + argList[2].Trim() + (needsParens ? ")" : "");
            }
            else
            {
                ternary = (needsParens ? "(" : "") + argList[0].Trim() + " ? " + argList[1].Trim() + " : " + argList[2].Trim() + (needsParens ? ")" : "");
            }

            line = _g558._g563(line, pos, 1 + closeParen - pos, ternary);
            pos--;
        }
    }

    /// <summary>
    /// Turns indexing written as a call into the form ArrayFunctions._g2012 produces. Four shapes
    /// are handled: ".Chars(i)" on a value, a string literal followed directly by '(', a
    /// no-argument call from _g1442._g1480 followed by a one-argument group, and a call with
    /// arguments from _g1442.ElvaLin_g1481 followed by a one-argument group.
    /// </summary>
    private void _g2403(ref string line)
    {
        if (line.IndexOf('.') > -1)
        {
            int pos = -1;

            while (line.Length > pos + 1 && (pos = _g1575._g1614(line, ".Chars", pos + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;

                // Only ".Chars" followed directly by '(' and holding exactly one argument
                // qualifies.
                if (_g1575._g1630(line, pos + ".Chars".Length) != '(')
                    continue;

                int openParen = line.IndexOf('(', pos);
                int closeParen = _g290._g295(line, openParen);

                if (closeParen <= -1)
                    continue;

                string args = _g290._g292(line, openParen, closeParen);

                if (args.Length == 0)
                    continue;

                if (_g1575.Copyright_LorriVik_g1611(args, ',', false).Count != 1)
                    continue;

                string target = _g1208._g1272(line, pos, ElvaLin_g1206.None);

                if (target.Length > 0)
                {
                    // The target span is handed to a _g2523 built with the Char type name, which
                    // may rewrite it. ".Chars" and its '(' are then searched again because the
                    // rewrite can shift positions.
                    int start = _g558._g574(line, target, pos);
                    int end = closeParen + 1;
                    _g2523 converter = new _g2523(_g1442._g1509(_g335.Char), "", "");
                    converter._g2558(ref line, ref start, ref end);
                    pos = _g558._g569(line, ".Chars", start + target.Length);
                    openParen = line.IndexOf('(', pos);
                }

                // openParen was found while ".Chars" was still present, so the group is converted
                // first and the name removed afterwards.
                ArrayFunctions._g2012(ref line, openParen, 1);
                line = line.Remove(pos, ".Chars".Length);
            }
        }

        if (line.IndexOf('"') > -1)
        {
            int quotePos = -1;

            while ((quotePos = _g558._g569(line, "\"", quotePos + 1)) > -1)
            {
                if (AppCore._g43)
                    return;

                // A quote directly followed by '(' marks indexing on a string literal.
                // _g1575._g1622 then decides whether the bracket at quotePos + 1 is converted.
                if (_g1575._g1630(line, quotePos + "\"".Length) != '(')
                    continue;

                int parenPos = quotePos + 1;

                if (!_g1575._g1622(line, parenPos))
                    ArrayFunctions._g2012(ref line, parenPos, 1);
            }
        }

        foreach (string function in _g1442._g1480)
        {
            int pos = -1;

            while ((pos = _g1575._g1614(line, function, pos + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;

                if (_g1575._g1630(line, pos + function.Length) != '(')
                    continue;

                if (!_g798.Copyright_LorriVik_g806(line, pos))
                    continue;

                int openParen = line.IndexOf('(', pos);

                // For _g1442._g1480 functions, only the empty-argument shape "f()(i)" is handled,
                // and the second group must hold exactly one argument.
                if (_g290._g292(line, openParen).Length == 0)
                {
                    int closeParen = _g290._g295(line, openParen);

                    if (closeParen > -1 && closeParen + 1 < line.Length && _g1575._g1630(line, closeParen + 1) == '(')
                    {
                        int nextParen = line.IndexOf('(', closeParen + 1);
                        string nextArgs = _g290._g292(line, nextParen);

                        if (nextArgs.Length > 0 && _g1575.Copyright_LorriVik_g1611(nextArgs, ',', false).Count == 1)
                            ArrayFunctions._g2012(ref line, nextParen, 1);
                    }
                }
            }
        }

        foreach (string function in _g1442.ElvaLin_g1481)
        {
            int pos = -1;

            while ((pos = _g1575._g1614(line, function, pos + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;

                if (_g1575._g1630(line, pos + function.Length) != '(')
                    continue;

                if (!_g798.Copyright_LorriVik_g806(line, pos))
                    continue;

                int openParen = line.IndexOf('(', pos);
                int closeParen = _g290._g295(line, openParen);

                // For _g1442.ElvaLin_g1481 functions, the first group must be non-empty, as in
                // "f(x)(i)", and the following group must hold exactly one argument.
                if (closeParen <= -1 || _g290._g292(line, openParen, closeParen).Length <= 0 || closeParen <= -1 || closeParen + 1 >= line.Length || _g1575._g1630(line, closeParen + 1) != '(')
                    continue;

                int nextParen = line.IndexOf('(', closeParen + 1);
                string nextArgs = _g290._g292(line, nextParen);

                if (nextArgs.Length <= 0 || _g1575.Copyright_LorriVik_g1611(nextArgs, ',', false).Count != 1)
                    continue;

                ArrayFunctions._g2012(ref line, nextParen, 1);
            }
        }
    }

    /// <summary>
    /// Wraps hexadecimal literals at least ten characters long, such as "0x" plus eight digits, in
    /// unchecked((int)...). This happens only when _g962._g1023 reports UnsignedInt, Long or
    /// UnsignedLong and does not flag the literal invalid. Shorter literals are skipped before
    /// classification.
    /// </summary>
    private void _g2404(ref string line)
    {
        int pos = -1;

        while ((pos = _g1575.Copyright_LorriVik_g1616(line, "0x", pos + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            int length = _g962._g1024(line.Substring(pos));
            if (length < 10)
                continue;

            string literal = line.Substring(pos, length);
            _g335 kind = _g962._g1023(literal, out bool invalid);

            if (invalid)
                continue;

            if (kind == _g335.UnsignedInt || kind == _g335.Long || kind == _g335.UnsignedLong)
            {
                line = _g558._g563(line, pos, length, "unchecked((int)" + literal + ")");
                // pos moves onto the literal's leading '0', so the next search from pos + 1 starts
                // at 'x' and the same literal is not wrapped twice.
                pos += "unchecked((int)".Length;
            }
        }
    }

    /// <summary>
    /// Splits line at the first _g1687._g1749 found after index 0. The text after it, without
    /// leading whitespace, goes to tail, and line keeps the part before it minus trailing spaces. A
    /// match at index 0, or no match, leaves line untouched with hasTail false and tail empty.
    /// </summary>
    private void _g2405(ref string line, out bool hasTail, out string tail)
    {
        int pos = _g1575._g1617(line, _g1687._g1749, 0, true);

        if (pos > 0)
        {
            tail = line.Substring(pos + _g1687._g1749.Length).TrimStart();
            line = line.Substring(0, pos).TrimEnd(' ');
            hasTail = true;
        }
        else
        {
            hasTail = false;
            tail = "";
        }
    }

    private void Copyright_LorriVik_g2406(System.Text.StringBuilder output)
    {
        if (MainPass._g2278.Length <= 0 || _g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "break", true, true) || _g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "return", true, true) || _g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "continue", true, true) || _g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "throw", true, true) || _g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "goto", true, true))
            return;

        System.Collections.Generic.List<string> trailingLines = new System.Collections.Generic.List<string>();
        string text = output.ToString();
        int newlinePos;

        // Each pass examines the text after the line break _g558._g574 finds. The loop ends at the
        // first such tail that holds code, or when no line break remains.
        for (; (newlinePos = _g558._g574(text, "\r\n")) > -1; text = output.ToString())
        {
            string tail = text.Substring(newlinePos + "\r\n".Length);
            if (!_g558._g565(System.MemoryExtensions.TrimStart(System.MemoryExtensions.AsSpan(tail)), "//") && !string.IsNullOrWhiteSpace(tail))
                break;

            trailingLines.Add(tail);
            // Lines come off from the end and are stored last-first, so the reverse loop below
            // restores their original order.
            output.Remove(newlinePos, "\r\n".Length + tail.Length);
        }

        output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "break;");

        if (trailingLines.Count > 0)
        {
            for (int index = trailingLines.Count - 1; index >= 0; index--)
            {
                output.Append("\r\n" + trailingLines[index]);
            }
        }
    }

    /// <summary>
    /// Substitutes alias names from _g2307 back into line wherever the aliased target text appears.
    /// Lines containing "namespace" or "enum" are left alone.
    /// </summary>
    private void _g2407(ref string line)
    {
        if (_g2307.Count == 0)
            return;

        if (_g1575._g1617(line, "namespace", 0, true) > -1)
            return;

        if (_g1575._g1617(line, "enum", 0, true) > -1)
            return;

        string keyword = "";
        int pos = _g1575._g1617(line, "class", 0, true);

        if (pos > -1)
        {
            keyword = "class";
        }
        else
        {
            pos = _g1575._g1617(line, "interface", 0, true);
            if (pos > -1)
            {
                keyword = "interface";
            }
            else
            {
                pos = _g1575._g1617(line, "struct", 0, true);
                if (pos > -1)
                    keyword = "struct";
            }
        }

        // For class, interface or struct lines, only the text after the declared type name is
        // changed, so the declaration's own name is never replaced.
        if (pos > -1)
        {
            int afterKeyword = pos + keyword.Length;

            if (afterKeyword < line.Length)
            {
                string typeName = _g798._g808(line, afterKeyword);

                if (typeName.Length > 0)
                {
                    int bodyStart = _g558._g569(line, typeName, afterKeyword) + typeName.Length;

                    if (bodyStart < line.Length)
                    {
                        string head = line.Substring(0, bodyStart);
                        string body = line.Substring(bodyStart);

                        foreach (string alias in _g2307.Keys)
                        {
                            body = _g1575._g1610(body, _g2307[alias], alias, true, true);
                        }

                        line = head + body;
                    }
                }
            }
        }
        else
        {
            // Targets starting with "Microsoft.VisualBasic" are skipped. Each other target is
            // adjusted by _g2410._g2415 and renamed from "My.Resources" to "Properties.Resources",
            // including the form prefixed by _g2760._g2018._g2768 when that is non-empty. It is
            // then replaced by its alias, and a second pass does the same with the form
            // _g780._g794 yields.
            foreach (string alias in _g2307.Keys)
            {
                if (!_g1575.Copyright_LorriVik_g1591(_g2307[alias], 0, "Microsoft.VisualBasic", false, false))
                {
                    string target = _g2307[alias];
                    _g2410._g2415(ref target);
                    target = _g1575._g1610(target, "My.Resources", "Properties.Resources", false, false);

                    if (_g2760._g2018._g2768.Length > 0)
                        target = _g1575._g1610(target, _g2760._g2018._g2768 + ".My.Resources", _g2760._g2018._g2768 + ".Properties.Resources", false, false);

                    line = _g1575._g1610(line, target, alias, true, true);

                    target = _g780._g794(target);
                    line = _g1575._g1610(line, target, alias, true, true);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing unless line contains '('. With qualifiedOnly set, only the ".name(" spelling is
    /// passed to _g1608, and only when line holds a '.'. Otherwise the unqualified "name(" is
    /// passed to _g1610.
    /// </summary>
    private void _g2408(ref string line, bool qualifiedOnly)
    {
        if (line.IndexOf('(') == -1)
            return;

        bool hasDot = line.IndexOf('.') > -1;

        foreach (string name in _g745)
        {
            if (qualifiedOnly)
            {
                if (hasDot)
                    line = _g1575._g1608(line, "." + name + "(", "." + name + "(", false, false);
            }
            else
            {
                line = _g1575._g1610(line, name + "(", name + "(", false, false);
            }
        }
    }
}
