internal sealed partial class Copyright_LorriVik_g2281
{
    /// <summary>
    /// Rewrites every "^" in the line as a System.Math.Pow call, after first expanding a "^="
    /// compound assignment into a plain assignment. For example, "x ^= 2" becomes "x = x ^ 2" and
    /// then "x = System.Math.Pow(x, 2)". If the target's type passes the check at the end, a cast
    /// is also inserted after the "=".
    /// </summary>
    private static void _g2325(ref string line)
    {
        // A result of -1 means no "^=" was found; only in that case does targetType stay None.
        int assignIndex = _g1575._g1614(line, "^=", 0, true);
        _g335 targetType = _g335.None;
        if (assignIndex > -1)
        {
            string target = _g1208._g1272(line, assignIndex, ElvaLin_g1206.None).Trim();
            // The two characters of "^=" are replaced by " = target ^ ", so the caret loop below
            // converts the new right-hand side like any other power expression.
            line = _g558._g563(line, assignIndex, 2, " = " + target + " ^ ");
            _g1575._g1618(ref line);
            targetType = _g1442._g1513(target);
        }

        // caretIndex starts at -1 so that the first search begins at index 0. The length guard
        // ends the loop when the last match was the final character, so no search starts past the
        // end of the line.
        int caretIndex = -1;
        while (line.Length > caretIndex + 1 && (caretIndex = _g1575._g1614(line, "^", caretIndex + 1, true)) > -1)
        {
            // When the shared AppCore._g43 flag is set, the method returns at once. The line is
            // left partly rewritten and the cast step at the end is skipped.
            if (AppCore._g43)
                return;

            // A caret whose preceding character matches _g1687._g1773 is left alone. For a caret
            // at index 0, the index -1 is passed through unchanged.
            if (!_g558.Copyright_LorriVik_g561(_g798._g804(line, caretIndex - 1), _g1687._g1773))
            {
                string left = _g1208._g1272(line, caretIndex, ElvaLin_g1206.UnaryOps);
                if (!string.IsNullOrWhiteSpace(left))
                {
                    // This handles a "^=" that the first search did not convert by expanding it in
                    // place to "= left ^ rest". The operand search below then runs on the rebuilt
                    // line.
                    if (caretIndex + 1 < line.Length && line[caretIndex + 1] == '=')
                    {
                        line = line.Substring(0, caretIndex).TrimEnd() + " = " + left.Trim() + " ^ " + line.Substring(caretIndex + 2).TrimStart();
                    }

                    // caretIndex + "^".Length - 1 is just caretIndex, so the right operand is
                    // searched from the caret itself.
                    string right = _g1208._g1273(line, caretIndex + "^".Length - 1, ElvaLin_g1206.UnaryOps);
                    if (!string.IsNullOrWhiteSpace(right))
                    {
                        // The span from the start of the left operand to the end of the right
                        // operand is replaced. For example, "a ^ b" becomes "System.Math.Pow(a,
                        // b)", and the next search resumes one character after the old caret
                        // position.
                        int start = _g558._g574(line, left, caretIndex);
                        int end = _g558._g569(line, right, caretIndex) + right.Length;
                        string baseText = _g1208._g1283(left.Trim());
                        string exponentText = _g1208._g1283(right.Trim());
                        line = _g558._g563(line, start, end - start, "System.Math.Pow(" + baseText + ", " + exponentText + ")");
                    }
                }
            }
        }

        // The cast goes two characters past the first '=', which skips the "= " written at the
        // rewrite above. For example, "x = System.Math.Pow(x, 2)" gets "(T)" placed directly
        // before System.Math.Pow.
        if (_g1442.Copyright_LorriVik_g1496(targetType))
            line = line.Insert(line.IndexOf('=') + 2, "(" + _g1442._g1509(targetType) + ")");
    }

    /// <summary>
    /// Converts one method or property header line and leaves state in instance fields that later
    /// code reads. These include _g2312 (the converter for this header), _g2299, _g2308, _g2313 and
    /// _g2314. A property initializer is split off first and converted separately. The header then
    /// goes through the converter, the handles clause, extern/partial and accessor renaming, and
    /// the initializer is re-appended last.
    /// </summary>
    private void Copyright_LorriVik_g2326(ref string line, Copyright_LorriVik_g3066 headerKind, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref int currentIndex, bool modifierOption, string modifiers, ref string accumulatedText, bool memberFlag, ref bool isExternOrPartial, ref bool expectsBody, ConditionalCompilationTracker context, out bool lineConsumed)
    {
        // lineConsumed becomes true only in the write-only accessor branch, where the line is
        // replaced by "ignore".
        lineConsumed = false;
        // The same call opens _g2327 and _g2328 as well, so every header kind starts from it.
        Copyright_LorriVik_g2311._g3153();
        // Only headers of kind PropertyMethodHeader can carry an initializer, and only when
        // _g3068._g3082 also agrees for this line and its neighbours.
        bool isPropertyWithInitializer = headerKind == Copyright_LorriVik_g3066.PropertyMethodHeader && _g3068._g3082(line, lines, lineIndex);
        string initializer = "";
        if (isPropertyWithInitializer)
        {
            int equalsIndex = line.IndexOf('=');
            // The '=' counts as an initializer only if the line has no '{' or the '=' is not
            // inside curly braces. This stops an '=' inside a braced list from splitting the
            // header.
            if (equalsIndex > -1 && (line.IndexOf('{') <= -1 || !_g290._g302(line, equalsIndex, _g288.Curly)))
            {
                string afterEquals = line.Substring(equalsIndex);
                int keywordIndex = _g1575._g1617(afterEquals, _g1687.Copyright_LorriVik_g1751, 0, true);
                if (keywordIndex > -1)
                {
                    string keywordPart = " " + afterEquals.Substring(keywordIndex).Trim();
                    initializer = " " + afterEquals.Substring(0, keywordIndex).Trim();
                    line = line.Substring(0, equalsIndex).TrimEnd() + keywordPart;
                }
                else
                {
                    // With no such keyword, everything from the '=' onward is the initializer, and
                    // the header keeps only the text before it.
                    initializer = " " + line.Substring(equalsIndex);
                    line = line.Substring(0, equalsIndex).TrimEnd();
                }
            }
            else
            {
                // The other initializer form is " As new ": the created object becomes the
                // initializer and the header keeps only the type.
                int asNewIndex = _g1575._g1614(line, " As new ", 0, true);
                if (asNewIndex > -1)
                {
                    // Any trailing keyword clause is cut off first so that it does not end up
                    // inside the new expression.
                    int keywordIndex = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1751, asNewIndex, true);
                    if (keywordIndex > -1)
                    {
                        line = line.Substring(0, keywordIndex).TrimEnd();
                    }

                    string newExpression = line.Substring(asNewIndex + " As new ".Length).Trim();
                    initializer = " = " + line.Substring(asNewIndex + (" " + _g1687._g1690 + " ").Length);
                    // createdType is the first token of the new expression, and afterTypeIndex is
                    // the position just past it.
                    string createdType = _g798._g808(newExpression, 0);
                    int afterTypeIndex = _g558._g569(newExpression, createdType) + createdType.Length;
                    string genericArguments = "";
                    // A generic argument list written with "(Of " after the type is captured
                    // through its matching ')'. When no matching ')' is found (-1), no generic
                    // arguments are taken.
                    if (afterTypeIndex < line.Length && _g1575.Copyright_LorriVik_g1591(newExpression, afterTypeIndex, "(Of ", true, true))
                    {
                        int openIndex = newExpression.IndexOf('(', afterTypeIndex);
                        int closeIndex = _g290._g295(newExpression, openIndex);
                        if (closeIndex > -1)
                        {
                            genericArguments = newExpression.Substring(openIndex, 1 + closeIndex - openIndex);
                            // When _g558._g567 holds for the initializer and the generic list,
                            // "()" is appended so the initializer ends in a call.
                            if (_g558._g567(initializer, genericArguments))
                            {
                                initializer = initializer + "()";
                            }
                        }
                    }

                    // The header is rebuilt as its text before " As new ", then _g1687._g1690,
                    // then the type and its generic list, with the "new" removed.
                    line = line.Substring(0, asNewIndex) + " " + _g1687._g1690 + " " + createdType + genericArguments;
                }
            }

            if (initializer.Length > 0)
            {
                if (_g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) == -1)
                {
                    string candidate = line + initializer;
                    if (_g2410.Copyright_LorriVik_g2416(ref candidate, false, false, lines, lineIndex, out string convertedText))
                    {
                        initializer = "";
                    }
                }

                if (initializer.Length > 0)
                {
                    // The initializer is prefixed with a placeholder name so it can be converted
                    // as a whole statement by MainPass._g2279. Whatever follows the placeholder in
                    // the result becomes the new initializer text.
                    string tempName = "converter_temp";
                    string converted = MainPass._g2279(tempName + initializer, _g2308, null, false).Trim();
                    int tempIndex = _g558._g569(converted, tempName);
                    initializer = converted.Substring(tempIndex + tempName.Length);
                }
            }
        }
        else
            _g2308 = true;

        // A fresh converter is created for every header. All later flag reads in this method
        // (IsFunction, IsProperty, IsReadable and so on) refer to this header only.
        _g2312 = new MethodHeaderConverter();
        bool partialAdded = false;
        if (headerKind == Copyright_LorriVik_g3066.StandardMethodHeader && _g1575._g1617(line, _g1687._g1779, 0, true) > -1 && _g1575._g1617(line, _g1687._g1779 + "(", 0, true) == -1)
        {
            _g2299 = true;
        }
        else
        {
            _g2299 = false;
            if (_g2820._g2018._g2883(_g3068.Copyright_LorriVik_g3101(_g5._g7)))
            {
                line = _g1575.Copyright_LorriVik_g1586(line) + _g1687._g1779 + " " + line.TrimStart();
                partialAdded = true;
            }
        }

        // _g2298 is set outside this method; together with _g2299 it decides the caller's flag.
        // The same two fields decide the extern and partial rewrites and whether a body is
        // expected.
        if (_g2298 || _g2299)
        {
            isExternOrPartial = true;
        }
        else
        {
            isExternOrPartial = false;
        }

        _g2312.Copyright_LorriVik_g1956(ref line, modifierOption);
        _g2312._g1958(ref line, out bool attributeFlag);
        _g2405(ref line, out bool hasHandlesClause, out string handledEvent);
        string typeName = _g2744._g2018.Copyright_LorriVik_g1076();
        // A finalize override becomes a destructor named after the current type. When no type name
        // is known, the placeholder _g1650._g1683 is used and a DestructorButNoType entry is
        // reported through _g908.
        if (_g1575._g1614(line, "Protected Overrides Sub finalize", 0, false) > -1)
        {
            if (typeName.Length == 0)
            {
                line = _g1575._g1608(line, "Protected Overrides Sub finalize", "~ " + _g1650._g1683, false, false);
                Copyright_LorriVik_g886._g908(_g367.DestructorButNoType);
            }
            else
            {
                line = _g1575._g1608(line, "Protected Overrides Sub finalize", "~" + typeName, false, false);
            }
        }
        else
        {
            // _g2408 is skipped when the Options flag _g2617 is set.
            if (!Options.Copyright_LorriVik_g2561._g2617)
            {
                _g2408(ref line, false);
            }

            _g2744._g2018._g1089(line);
            _g2312._g1974(modifiers, ref line, false, _g2744._g2018._g532, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, memberFlag, typeName, output, lines, lineIndex, _g2317, headerKind);
            // Text produced by the converter for this header is added to the caller's running
            // accumulatedText.
            accumulatedText = accumulatedText + _g2312._g1977;
            // For a function, _g2313 and a new _g3038 are set only when the search of the
            // following lines for _g1687._g1807 finds nothing.
            if (_g2312.IsFunction && !_g1840.Copyright_LorriVik_g1866(lines, _g1687._g1807, _g334.Local, lineIndex, false, true, out int foundIndex, ""))
            {
                _g2313 = true;
                _g2314 = new _g3038();
            }
        }

        line = _g1575._g1610(line, _g1687._g1790, "new", false, true);
        // expectsBody is only ever set to true here. For extern, partial or initialized property
        // headers, the caller's value is left as it was.
        if (!_g2298 && !_g2299 && !isPropertyWithInitializer)
        {
            expectsBody = true;
        }

        _g2358(ref line, _g2312.CurrentMethodName);
        if (_g2760._g2018.IsWinForms && _g2312.IsShared && !_g2312.IsProperty && _g558.Copyright_LorriVik_g561(_g2312.CurrentMethodName, "Main"))
        {
            _g2760._g2018.Copyright_LorriVik_g2801();
        }

        if (_g2312.IsFunction || _g2312.IsReadable)
        {
            if (!isPropertyWithInitializer)
            {
                // currentIndex is passed by reference, so this call can move the caller's position
                // in lines.
                _g2312._g1953(lines, lineIndex, ref currentIndex);
            }
        }

        // This reads as !IsProperty || (flag && IsReadable), because && binds tighter than ||.
        // Ordinary methods always take this step; properties take it only when flagged and
        // readable.
        if (!_g2312.IsProperty || _g2312.Copyright_LorriVik_g1936 && _g2312.IsReadable)
        {
            Copyright_LorriVik_g2301.Initialize(lines, lineIndex, ref currentIndex, _g1575._g1637(lines, lineIndex + 1), _g2312.IsProperty);
        }

        if (hasHandlesClause)
        {
            // A handler for "base.Initialized" or "this.Initialized" in a type that passes the WPF
            // check becomes an override of OnInitialized. Its access is changed to protected, and
            // a base.OnInitialized(e) call is inserted as the next line. That insert shifts every
            // later index in lines by one.
            if ((handledEvent == "base.Initialized" || handledEvent == "this.Initialized") && WpfDetection._g3287(_g2744._g2018.Copyright_LorriVik_g536))
            {
                line = line.Replace("void " + _g2312.CurrentMethodName, "override void OnInitialized");
                line = _g1575._g1610(line, "public", "protected", false, true);
                line = _g1575._g1610(line, "private", "protected", false, true);
                lines.Insert(lineIndex + 1, _g1575.Copyright_LorriVik_g1586(line) + _g1650._g1665 + "base.OnInitialized(e);");
            }
            else
            {
                // Any other handled event gets its wire-up registered, and the clause is rewritten
                // by _g2357.
                _g2139.AddEventWireupsAsAppropriate(line, this, handledEvent, context);
                _g2357(ref line, handledEvent, _g2312.CurrentMethodName);
            }
        }

        if (_g2312.Copyright_LorriVik_g1941 && _g2312._g1938)
        {
            _g2312.Copyright_LorriVik_g1971(line, output, _g1575.Copyright_LorriVik_g1586(line), attributeFlag, accumulatedText);
        }

        // The flag is captured before AppendImplementationWrappers runs. _g1979 below then runs
        // only if the flag was set before that call and is still set after it.
        bool wasFlagged = _g2312.Copyright_LorriVik_g1936;
        _g2900 typeInfo = _g2820._g2018._g1167;
        if (typeInfo != null)
        {
            if (attributeFlag)
            {
                _g2312.AppendImplementationWrappers(ref line, output, typeInfo.Definition._g352, typeInfo._g260);
            }
        }

        if (_g2298)
        {
            string modifierText = _g1892._g1895(modifiers);
            // "extern" is placed right after the modifier text from _g1892._g1895. For shared
            // members, "extern static" is reordered to "static extern".
            line = _g1575._g1608(line, modifierText, modifierText + " extern", false, true);
            if (_g2312.IsShared)
            {
                line = _g1575._g1608(line, "extern static", "static extern", false, true);
            }
        }

        // The non-short-circuit | evaluates both flags. Either one removes "private " and turns
        // the _g1779 keyword into "partial".
        if (_g2299 | partialAdded)
        {
            line = _g1575._g1610(line, "private ", "", false, true);
            line = _g1575._g1610(line, _g1687._g1779, "partial", false, true);
        }

        if (_g2312.Copyright_LorriVik_g1936)
        {
            if (wasFlagged)
            {
                _g2312._g1979();
            }

            if (_g2312.IsReadable)
            {
                // When the return type text equals the member name, only the second occurrence is
                // renamed. For example, "Foo Foo(" becomes "Foo get_Foo(" instead of renaming the
                // type as well.
                if (_g1575._g1617(line, _g2312.CurrentMethodName + " " + _g2312.CurrentMethodName, 0, true) > -1)
                {
                    line = _g1575._g1610(line, _g2312.CurrentMethodName + " " + _g2312.CurrentMethodName, _g2312.CurrentMethodName + " get_" + _g2312.CurrentMethodName, false, true);
                }
                else
                {
                    line = _g1575._g1610(line, _g2312.CurrentMethodName, "get_" + _g2312.CurrentMethodName, false, true);
                }
            }
            else if (_g2312.IsWritable)
            {
                // A write-only flagged property produces no header line. The line becomes the
                // "ignore" marker, and the method returns before any initializer is appended.
                line = "ignore";
                Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);
                lineConsumed = true;
                return;
            }
        }

        if (isPropertyWithInitializer && initializer.Length > 0)
        {
            // The initializer split off at the start is re-attached only now, after all the
            // renaming above has been applied to the bare header.
            line = line + initializer;
        }
    }

    /// <summary>
    /// Converts a constructor header, storing its converter in _g2312 like _g2326 does. _g1957
    /// reports whether the header chains to another constructor, and in that case the _g1971 output
    /// step is skipped.
    /// </summary>
    private void _g2327(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref int currentIndex, bool modifierOption, string modifiers, string accumulatedText)
    {
        Copyright_LorriVik_g2311._g3153();
        _g2308 = true;
        _g2312 = new MethodHeaderConverter();
        _g2312.Copyright_LorriVik_g1956(ref line, modifierOption);
        _g2744._g2018._g1089(line);
        _g2312._g1974(modifiers, ref line, false, _g2744._g2018._g532, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, false, _g2744._g2018.Copyright_LorriVik_g1076(), output, lines, lineIndex, _g2317, Copyright_LorriVik_g3066.ConstructorMethodHeader);
        _g2312._g1957(ref line, out bool chainedCall);
        Copyright_LorriVik_g2301.Initialize(lines, lineIndex, ref currentIndex, _g1575._g1637(lines, lineIndex + 1), _g2312.IsProperty);
        if (_g2312.Copyright_LorriVik_g1941 && !chainedCall && _g2312._g1938)
        {
            _g2312.Copyright_LorriVik_g1971(line, output, _g1575.Copyright_LorriVik_g1586(line), false, accumulatedText);
        }
    }

    private void _g2328(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, string modifiers, ref string accumulatedText, ref bool expectsBody, ref bool isOperator)
    {
        Copyright_LorriVik_g2311._g3153();
        _g2308 = true;
        _g2312 = new MethodHeaderConverter();
        _g2312._g1974(modifiers, ref line, false, _g2744._g2018._g532, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, false, _g2744._g2018.Copyright_LorriVik_g1076(), output, lines, lineIndex, _g2317, Copyright_LorriVik_g3066.OperatorMethodHeader);
        accumulatedText = accumulatedText + _g2312._g1977;
        expectsBody = false;
        isOperator = true;
    }

    /// <summary>
    /// Appends a new line with the given indent plus two _g1650._g1665 units, followed by a call to
    /// the member named by _g1650._g1670.
    /// </summary>
    private void _g2329(ref string text, string indent)
    {
        text = text + "\r\n" + indent + _g1650._g1665 + _g1650._g1665 + _g1650._g1670 + "();";
    }

    /// <summary>
    /// True only when the current type info marks an extension method and the file name _g523
    /// passes the ".Designer.cs" check at its last character index. A null type info gives false.
    /// </summary>
    private bool _g2330()
    {
        _g2919 typeInfo = _g2820._g2018._g1135;
        return typeInfo != null && typeInfo.IsExtensionMethod && _g1575._g1592(_g2744._g2018._g523, _g2744._g2018._g523.Length - 1, ".Designer.cs", false, false);
    }

    /// <summary>
    /// When the line starts with the _g1754 keyword, its type list is written to output as " :
    /// list" and the line is consumed. Otherwise, pending text, the pending comment and the
    /// trailing comment are flushed, and the opening brace is written on a new line.
    /// </summary>
    private void Copyright_LorriVik_g2331(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, int lineIndex, ref string trailingComment, out bool handled)
    {
        handled = false;
        if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1754, true, true))
        {
            // A blank line directly after the clause is turned into "ignore" so it does not
            // separate the header from its brace.
            if (lineIndex + 1 < lines.Count && string.IsNullOrWhiteSpace(lines[lineIndex + 1]))
            {
                lines[lineIndex + 1] = "ignore";
            }

            string baseTypes = _g1575._g1608(line.Trim(), _g1687._g1754 + " ", "", false, true);
            _g2410._g2415(ref baseTypes);
            string baseList = " : " + baseTypes;
            // When the previous source line starts with '#', the list goes on a fresh line with
            // the header's prefix instead of being appended to the current output text.
            if (lineIndex > 0 && _g1575.Copyright_LorriVik_g1591(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + baseList);
            }
            else
            {
                output.Append(baseList);
            }

            line = "ignore";
            handled = true;
            return;
        }

        // Each pending field is emptied after being written, so it appears exactly once, ahead of
        // the brace.
        if (_g2293.Length > 0)
        {
            output.Append(_g2293);
            _g2293 = "";
        }

        if (_g2309.Length > 0)
        {
            output.Append(" //" + _g2309);
            _g2309 = "";
        }

        if (trailingComment.Length > 0)
        {
            output.Append(" //" + trailingComment);
            trailingComment = "";
        }

        // The brace uses the prefix derived from MainPass._g2278, not from the current line.
        output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "{");
        _g2305 = false;
        output.Append(_g2310);
        _g2310 = "";
    }

    /// <summary>
    /// Handles the base-type and interface clauses that follow a type header, turning each into a
    /// C# base list written to output. Any line that is neither clause goes to _g2365, which is the
    /// only step that can change lineIndex.
    /// </summary>
    private void _g2332(ref string line, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, string trailingComment, out bool handled)
    {
        handled = false;
        // A base clause is recognised only while _g2302 is set.
        if (_g2302 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1754, true, true))
        {
            if (lineIndex + 1 < lines.Count && string.IsNullOrWhiteSpace(lines[lineIndex + 1]))
            {
                lines[lineIndex + 1] = "ignore";
            }

            string baseTypes = _g1575._g1608(line.Trim(), _g1687._g1754 + " ", "", false, true);
            _g2410._g2415(ref baseTypes);
            _g2919 typeInfo = _g2820._g2018._g1135;
            System.Collections.Generic.List<string> nestedNames;
            if (typeInfo != null && typeInfo._g554(out nestedNames))
            {
                // Each nested type name in the list is qualified with the current type name. For
                // example, "Inner" inside type "Outer" becomes "Outer.Inner".
                foreach (string nestedName in nestedNames)
                {
                    baseTypes = _g1575._g1610(baseTypes, nestedName, _g2744._g2018.Copyright_LorriVik_g1076() + "." + nestedName, false, false);
                }
            }

            string baseList = " : " + baseTypes;
            if (lineIndex > 0 && _g1575.Copyright_LorriVik_g1591(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + baseList);
            }
            else
            {
                output.Append(baseList);
            }

            if (trailingComment.Length > 0)
            {
                if (_g2309.Length > 0)
                {
                    _g2309 = _g2309 + " / " + trailingComment.TrimStart();
                }
                else
                {
                    _g2309 = trailingComment;
                }
            }

            // When _g1068 is positive, the base name and its type-argument count are recorded on
            // the current type. With no type arguments the count is 0.
            if (_g2744._g2018._g1068 > 0)
            {
                _g3068._g3135(line, out string baseName, out string typeArguments);
                _g2744._g2018._g534(baseName, typeArguments);
                int argumentCount = typeArguments.Length > 0 ? _g780._g789(typeArguments) : 0;
                _g2744._g2018._g543(baseName, argumentCount);
            }

            // This flag makes a later interface clause continue the list with ", " instead of
            // opening a second " : ".
            _g2744._g2018.Copyright_LorriVik_g2751 = true;
            line = "ignore";
            handled = true;
            return;
        }

        if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1751, true, true))
        {
            if (lineIndex + 1 < lines.Count && string.IsNullOrWhiteSpace(lines[lineIndex + 1]))
            {
                lines[lineIndex + 1] = "ignore";
            }

            string interfaces = _g1575._g1608(line.Trim(), _g1687.Copyright_LorriVik_g1751 + " ", "", false, true);
            _g2410._g2415(ref interfaces);
            _g2919 typeInfo = _g2820._g2018._g1135;
            System.Collections.Generic.List<string> nestedNames;
            if (typeInfo != null && typeInfo._g554(out nestedNames))
            {
                foreach (string nestedName in nestedNames)
                {
                    interfaces = _g1575._g1610(interfaces, nestedName, _g2744._g2018.Copyright_LorriVik_g1076() + "." + nestedName, false, false);
                }
            }

            string interfaceList;
            if (_g2744._g2018.Copyright_LorriVik_g2751)
            {
                interfaceList = ", " + interfaces;
            }
            else
            {
                interfaceList = " : " + interfaces;
            }

            if (lineIndex > 0 && _g1575.Copyright_LorriVik_g1591(lines[lineIndex - 1], 0, '#', true))
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + interfaceList);
            }
            else
            {
                output.Append(interfaceList);
            }

            if (trailingComment.Length > 0)
            {
                if (_g2309.Length > 0)
                {
                    _g2309 = _g2309 + " / " + trailingComment.TrimStart();
                }
                else
                {
                    _g2309 = trailingComment;
                }
            }

            System.Collections.Generic.List<string> interfaceNames = new System.Collections.Generic.List<string>();
            // Interface names are split on ',', trimmed and recorded on the current type after the
            // list has been written.
            foreach (string interfaceName in _g1575.Copyright_LorriVik_g1611(interfaces, ',', false))
            {
                interfaceNames.Add(interfaceName.Trim());
            }

            _g2744._g2018.Copyright_LorriVik_g541(interfaceNames);
            _g2744._g2018.Copyright_LorriVik_g2751 = true;
            line = "ignore";
            handled = true;
            return;
        }

        _g2365(output, lines, ref lineIndex, out handled);
    }

    /// <summary>
    /// Converts a member header with a local converter, so _g2312 is not replaced. It passes no
    /// lines and index -1 to _g1974. A write-only flagged property is consumed, and _g1970 is given
    /// the lines and the caller's index.
    /// </summary>
    private void _g2333(ref string line, Copyright_LorriVik_g3066 headerKind, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, string accumulatedText, bool modifierOption, ref bool expectsBody, out bool lineConsumed)
    {
        lineConsumed = false;
        MethodHeaderConverter header = new MethodHeaderConverter();
        header.Copyright_LorriVik_g1956(ref line, modifierOption);
        _g2744._g2018._g1089(line);
        header._g1974("", ref line, true, false, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, false, _g2744._g2018.Copyright_LorriVik_g1076(), output, null, -1, _g2317, headerKind);
        _g2744._g2018._g1053();
        line = _g1575._g1610(line, _g1687._g1790, "new", false, true);
        if (header.IsFunction || header.IsReadable)
        {
            if (header._g1939.Length > 0)
            {
                // _g1939 is written without its first character, inside a "[return: " attribute
                // placed on its own line before the header.
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "[return: " + header._g1939.Substring(1));
            }
        }

        if (header.Copyright_LorriVik_g1941 && header._g1938)
        {
            header.Copyright_LorriVik_g1971(line, output, _g1575.Copyright_LorriVik_g1586(line), false, accumulatedText);
        }

        // An unflagged property expects no body, so the caller's flag is cleared.
        if (header.IsProperty && !header.Copyright_LorriVik_g1936)
        {
            expectsBody = false;
        }

        if (header.Copyright_LorriVik_g1936)
        {
            header._g1979();
            if (header.IsReadable)
            {
                if (_g1575._g1617(line, header.CurrentMethodName + " " + header.CurrentMethodName, 0, true) > -1)
                {
                    line = _g1575._g1610(line, header.CurrentMethodName + " " + header.CurrentMethodName, header.CurrentMethodName + " get_" + header.CurrentMethodName, false, true);
                }
                else
                {
                    line = _g1575._g1610(line, header.CurrentMethodName, "get_" + header.CurrentMethodName, false, true);
                }
            }

            if (header.IsWritable)
            {
                // lineIndex is passed by reference, so _g1970 can advance the caller past lines it
                // reads.
                header._g1970(line, lines, ref lineIndex, true);
                if (!header.IsReadable)
                {
                    line = "ignore";
                    Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);
                    lineConsumed = true;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Does the same work as _g2333, plus the attribute pre-step and implementation wrappers.
    /// Unlike _g2333, it passes modifiers through, skips the _g1790-to-"new" rewrite, and passes
    /// false to _g1970.
    /// </summary>
    private void _g2334(ref string line, Copyright_LorriVik_g3066 headerKind, System.Text.StringBuilder output, System.Collections.Generic.List<string> lines, ref int lineIndex, string modifiers, string accumulatedText, bool modifierOption, ref bool expectsBody, out bool lineConsumed)
    {
        lineConsumed = false;
        MethodHeaderConverter header = new MethodHeaderConverter();
        header.Copyright_LorriVik_g1956(ref line, modifierOption);
        header._g1958(ref line, out bool attributeFlag);
        _g2744._g2018._g1089(line);
        header._g1974(modifiers, ref line, false, false, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, false, _g2744._g2018.Copyright_LorriVik_g1076(), output, null, -1, _g2317, headerKind);
        _g2744._g2018._g1053();
        if (header.IsFunction || header.IsReadable)
        {
            if (header._g1939.Length > 0)
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "[return: " + header._g1939.Substring(1));
            }
        }

        if (header.Copyright_LorriVik_g1941 && header._g1938)
        {
            header.Copyright_LorriVik_g1971(line, output, _g1575.Copyright_LorriVik_g1586(line), attributeFlag, accumulatedText);
        }

        _g2900 typeInfo = _g2820._g2018._g1167;
        if (typeInfo != null)
        {
            if (attributeFlag)
            {
                header.AppendImplementationWrappers(ref line, output, typeInfo.Definition._g352, typeInfo._g260);
            }
        }

        if (header.IsProperty && !header.Copyright_LorriVik_g1936)
        {
            expectsBody = false;
        }

        if (header.Copyright_LorriVik_g1936)
        {
            header._g1979();
            if (header.IsReadable)
            {
                if (_g1575._g1617(line, header.CurrentMethodName + " " + header.CurrentMethodName, 0, true) > -1)
                {
                    line = _g1575._g1610(line, header.CurrentMethodName + " " + header.CurrentMethodName, header.CurrentMethodName + " get_" + header.CurrentMethodName, false, true);
                }
                else
                {
                    line = _g1575._g1610(line, header.CurrentMethodName, "get_" + header.CurrentMethodName, false, true);
                }
            }

            if (header.IsWritable)
            {
                header._g1970(line, lines, ref lineIndex, false);
                if (!header.IsReadable)
                {
                    line = "ignore";
                    Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);
                    lineConsumed = true;
                    return;
                }
            }
        }
    }

    private void _g2335(ref string line, System.Text.StringBuilder output, bool indentLine)
    {
        if (Copyright_LorriVik_g2296)
        {
            return;
        }

        _g2318 = false;
        if (_g2760._g2018._g2768.Length > 0)
        {
            if (Options.Copyright_LorriVik_g2561._g2579)
            {
                // Adds a line break first when _g558._g567 does not hold for the output and
                // "\r\n", so the namespace starts on a line of its own.
                if (!_g558._g567(output.ToString(), "\r\n"))
                {
                    output.Append("\r\n");
                }

                if (Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2581 && !_g2320)
                {
                    output.Append("\r\nnamespace " + _g2760._g2018._g2768 + ";\r\n");
                }
                else
                {
                    output.Append("\r\nnamespace " + _g2760._g2018._g2768 + "\r\n{");
                    _g2318 = true;
                    if (indentLine)
                    {
                        line = _g1650._g1665 + line;
                    }
                }
            }

            // The namespace name is passed to _g1073 even when the option at _g2579 suppresses
            // writing it.
            _g2744._g2018._g1073(_g2760._g2018._g2768);
        }

        _g2292 = true;
    }

    /// <summary>
    /// Converts a declaration line. An extra line produced by _g2413 is inserted right after the
    /// current one, and lineIndex is moved onto it.
    /// </summary>
    private void Copyright_LorriVik_g2336(ref string line, System.Collections.Generic.List<string> lines, ref int lineIndex, System.Text.StringBuilder output, string modifiers, ConditionalCompilationTracker context, out bool lineConsumed, out string declaredType)
    {
        lineConsumed = false;
        _g2410._g2413(modifiers, ref line, out string extraLine);
        if (extraLine.Length > 0)
        {
            lineIndex = lineIndex + 1;
            lines.Insert(lineIndex, extraLine);
        }

        _g2978._g2980(modifiers, ref line, this, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, _g2744._g2018._g532, out declaredType, _g2744._g2018.Copyright_LorriVik_g1076(), false, out string convertedText, out bool isArrayDeclaration, lines, lineIndex, context);
        // Array declarations whose declared type passes the Options check are handed to _g2349,
        // which may consume the line and end processing here.
        if (isArrayDeclaration && Options.Copyright_LorriVik_g2561._g2594(declaredType))
        {
            _g2349(ref line, declaredType, output, modifiers, out lineConsumed);
            if (lineConsumed)
            {
                return;
            }
        }

        // Both _g2820._g2018 and _g2017._g2018 apply _g2022 to the line in that order, each seeing
        // the previous one's result.
        _g2820._g2018._g2022(ref line, true);
        _g2017._g2018._g2022(ref line, true);
    }
}
