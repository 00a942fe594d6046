/*
 * Rewrites single lines of Visual Basic source into C#, each method taking the line by ref and
 * changing it in place. The declaration handler hides a tuple's parenthesized text behind a
 * placeholder while the rest of the line is processed, and moves static locals out of the line
 * into a queued list. Another method drives Select Case lines from a stack of open blocks. The
 * others convert attributes, member access named in the _g1442 lists, Exit and Continue statements
 * that need goto labels, operators, casts, literals, empty-string tests and ResourceManager
 * constructors. They share instance state such as the enclosing-block list _g2297, label counters
 * and per-line flags, and the scanning loops end the method early when AppCore._g43 is set.
 */
using System;
using System.Collections.Generic;

internal sealed partial class Copyright_LorriVik_g2281
{
    /// <summary>
    /// Handles a line that may hold a declaration. It classifies the line, may insert one extra
    /// line into lines right after insertIndex, and converts the declaration part. A static local
    /// is taken out of the line and queued elsewhere. handled tells the caller the line is
    /// finished, and removeLine tells it to drop the line.
    /// </summary>
    private void _g2337(ref string line, System.Collections.Generic.List<string> lines, int lineIndex, ref int insertIndex, ConditionalCompilationTracker lineKind, ref bool keepLine, out bool handled, out bool removeLine, bool conversionFlag)
    {
        handled = false;
        removeLine = false;

        string declaration;
        bool isDeclaration;
        bool isStaticLocal;
        bool isOtherDeclaration;
        // Classifies the raw line: a declaration, a static local, or some other declaration. The
        // branch taken below depends only on these three flags.
        _g3068._g3083(line, out declaration, out isDeclaration, out isStaticLocal, out isOtherDeclaration);

        string extraLine;
        // This call may split off a second line. When it does, insertIndex is advanced before the
        // insert, so the new line lands directly after the previous insertion point and repeated
        // calls keep their order.
        _g2410._g2413(declaration, ref line, out extraLine);

        if (extraLine.Length > 0)
        {
            insertIndex += 1;
            lines.Insert(insertIndex, extraLine);
        }

        // The tuple form is only recognised when the keyword is immediately followed by '('. The
        // parenthesized part is then formatted separately from the rest of the declaration.
        int tupleKeywordIndex = _g1575._g1617(line, _g1687._g1690, 0, true);
        bool hasTuple = tupleKeywordIndex > -1 && _g1575._g1630(line, tupleKeywordIndex + _g1687._g1690.Length) == '(';
        string tupleText = "";

        if (hasTuple)
        {
            int openParen = line.IndexOf('(', tupleKeywordIndex);
            int closeParen = _g290._g295(line, openParen);

            if (closeParen > -1)
            {
                bool tupleFlag1;
                bool tupleFlag2;
                // The text between the parentheses is formatted on its own. If the result is
                // empty, the placeholder is never inserted and hasTuple is cleared, so the finally
                // block leaves the line alone.
                tupleText = DeclarationFormatter._g3278(_g290._g292(line, openParen, closeParen), out tupleFlag1, out tupleFlag2, false, false, true, lines, lineIndex);

                if (tupleText.Length > 0)
                    line = _g558._g563(line, openParen, 1 + closeParen - openParen, "DorbevoTuplePlaceholder");
                else
                    hasTuple = false;
            }
        }

        // The try/finally guarantees that the tuple text is restored on every one of the early
        // returns below.
        try
        {
            if (isDeclaration)
            {
                string declaredType;
                string declaredRest;
                // Converts the declaration in place and reports the declared type and the
                // remaining text. The type checks that follow use both of them.
                _g2978._g2979(ref line, this, out declaredType, out declaredRest, lines, lineIndex, true, conversionFlag);

                // When the option is on and conversion left only a comment, the line is reported
                // as handled and no further type-specific rewriting is done.
                if (Options.Copyright_LorriVik_g2561.ElvaLin_g2601 && _g1575.Copyright_LorriVik_g1591(line, 0, "//", true, true))
                {
                    handled = true;
                    return;
                }

                // An empty result under the other option means the declaration produced no code,
                // so the caller is told to remove the line.
                if (Options.Copyright_LorriVik_g2561._g2603 && line.Length == 0)
                {
                    removeLine = true;
                    return;
                }

                // The two type checks are tried in order. The first always finishes the line. The
                // second finishes it only when _g1963 reports converted, and otherwise the line
                // stays as converted above with handled still false.
                if (_g3068._g3119(declaredType, lines, lineIndex))
                {
                    _g2312._g1962(ref line, declaredType);
                    handled = true;
                    return;
                }

                if (_g3068._g3120(declaredType, lines, lineIndex))
                {
                    bool converted;
                    _g2312._g1963(ref line, declaredType, lines, lineIndex, declaredRest, out converted);

                    if (converted)
                    {
                        handled = true;
                        return;
                    }
                }
            }
            else
            {
                if (isStaticLocal)
                {
                    string staticLine = line;

                    // Inside a method, the static variable is renamed to MethodName_variable so
                    // that it stays unique once it is moved out of the method. For example, static
                    // counter in method Tick becomes Tick_counter, and the name is registered
                    // through ElvaLin_g1966 before the prefixed name replaces it in the line.
                    if (_g2312.CurrentMethodName.Length > 0)
                    {
                        // The variable name is read from the trimmed line starting right after the
                        // length of the word "static".
                        string variableName = _g798._g807(staticLine.Trim(), "static".Length);
                        _g2312.ElvaLin_g1966(variableName);
                        string prefixedName = _g2312.CurrentMethodName + "_" + variableName;
                        staticLine = _g1575._g1608(staticLine, variableName, prefixedName, false, false);
                        variableName = prefixedName;
                    }

                    // The conversion runs on a copy, and its outputs are not used further here.
                    // staticLine itself is only changed by the replacements that follow.
                    string lineCopy = staticLine;
                    string copyType;
                    string copyRest;
                    _g2978._g2979(ref lineCopy, this, out copyType, out copyRest, lines, lineIndex, true, conversionFlag);

                    // When the enclosing context is Shared, or _g2744._g2018._g532 is set, the
                    // replacement text gets " Shared" appended; otherwise the plain replacement is
                    // used.
                    if (_g2312.IsShared || _g2744._g2018._g532)
                        staticLine = _g1575._g1610(staticLine, _g1687._g350, _g1687._g1780 + " Shared", false, true);
                    else
                        staticLine = _g1575._g1610(staticLine, _g1687._g350, _g1687._g1780, false, true);

                    // The current indentation is put in front before the line goes through the
                    // main line pass.
                    staticLine = _g2312.Indentation + staticLine.TrimStart();
                    staticLine = MainPass._g2279(staticLine, false, null, false);

                    // The same comment-only and empty-line exits as in the declaration branch
                    // apply, but here they act on the moved text.
                    if (Options.Copyright_LorriVik_g2561.ElvaLin_g2601 && _g1575.Copyright_LorriVik_g1591(staticLine, 0, "//", true, true))
                    {
                        line = staticLine;
                        handled = true;
                        return;
                    }

                    if (Options.Copyright_LorriVik_g2561._g2603 && staticLine.Length == 0)
                    {
                        line = "";
                        removeLine = true;
                        return;
                    }

                    // The converted static line is queued together with its
                    // conditional-compilation kind, and the LocalStaticVariableMovedToClassLevel
                    // entry is recorded. The original line is then replaced with the text from
                    // _g327 and keepLine is cleared.
                    _g2300.Add(new ConditionalCodeLine(staticLine, lineKind));
                    Copyright_LorriVik_g886._g908(_g367.LocalStaticVariableMovedToClassLevel);
                    line = Copyright_LorriVik_g316._g327(_g5._g7);
                    keepLine = false;
                    handled = true;
                    return;
                }
                else if (isOtherDeclaration)
                {
                    string otherType;
                    string otherRest;
                    // Other declarations are converted with the fourth flag set to false. handled
                    // stays false, so the caller keeps processing the line.
                    _g2978._g2979(ref line, this, out otherType, out otherRest, lines, lineIndex, false, conversionFlag);
                }
            }
        }
        finally
        {
            // Puts the formatted tuple back in place of the placeholder token, whichever path
            // above was taken.
            if (hasTuple)
                line = _g1575._g1610(line, "DorbevoTuplePlaceholder", "(" + tupleText + ")", true, true);
        }
    }

    /// <summary>
    /// Processes one line against the stack of open Select blocks. It reports through the ref flags
    /// whether a case started, a block opened or a block closed, and sets skipLine when the block
    /// code consumed the line. The one-line flag ElvaLin_g2291 and pendingFlag are reset on every
    /// call.
    /// </summary>
    private void _g2338(ref string line, ref bool pendingFlag, ref bool caseStarted, ref bool blockOpened, ref bool blockClosed, out bool skipLine)
    {
        skipLine = false;

        bool isHandled;
        if (ElvaLin_g2316.Count > 0)
        {
            // When the top entry has _g2443 set, the line is treated as the next case of that
            // block. caseStarted is set, and unless the one-line flag is on, so is blockOpened.
            if (ElvaLin_g2316.Peek()._g2443)
            {
                // When _g905 reports the SelectCase entry, _g914 is called before the case line is
                // converted.
                if (Copyright_LorriVik_g886._g905(_g367.SelectCase))
                    Copyright_LorriVik_g886._g914();

                _g2804._g2808(ref line, ElvaLin_g2316.Peek(), ElvaLin_g2291, out isHandled);
                caseStarted = true;

                if (!ElvaLin_g2291)
                    blockOpened = true;
            }
            else
            {
                // The stack itself is passed here and may be changed by the call, which is why its
                // Count is checked again before each Peek below.
                _g2804._g2809(ref line, ElvaLin_g2316, out isHandled);

                if (!ElvaLin_g2291)
                {
                    // A closed block is reported only when the one-line flag is off. If the entry
                    // now on top has _g2444 set, a new block is reported as opened too.
                    blockClosed = true;

                    if (ElvaLin_g2316.Count > 0 && ElvaLin_g2316.Peek()._g2444)
                        blockOpened = true;
                }

                if (ElvaLin_g2316.Count > 0 && ElvaLin_g2316.Peek()._g2444)
                    caseStarted = true;
            }
        }
        else
        {
            // With no open Select block there is nothing to convert, so the line counts as not
            // handled.
            isHandled = false;
        }

        // When _g2313 is set, the outcome is passed on to _g2314. A line carrying the one-line
        // flag is always passed as true; otherwise the value passed is whether the block code
        // handled the line.
        if (_g2313)
        {
            if (ElvaLin_g2291)
                _g2314._g3045(true);
            else
                _g2314._g3044(isHandled);
        }

        // Both flags cover only one line, so they are cleared here whatever path was taken.
        pendingFlag = false;
        ElvaLin_g2291 = false;

        if (isHandled)
        {
            skipLine = true;
            return;
        }
    }

    /// <summary>
    /// Splits the leading attribute block off a line and converts it to C# bracket form. Every
    /// remaining attribute gets its own brackets. When no code follows the attributes, they become
    /// the line itself and attributesOnly is set.
    /// </summary>
    private void _g2339(ref string line, ref bool hasSpecialAttribute, ref string attributes, ref bool keepAttributes, out bool attributesOnly, out bool isDesignerGenerated)
    {
        attributesOnly = false;
        isDesignerGenerated = false;

        // This splits the line: afterwards attributes holds the attribute text and line holds what
        // is left.
        _g2102._g2109(ref line, out attributes);

        if (attributes.Length == 0)
            return;

        // A DesignerGenerated attribute returns at once with isDesignerGenerated set. attributes
        // is left unconverted in that case. The '.' test is only a quick filter before the full
        // search.
        if (attributes.IndexOf('.') > -1 && _g1575._g1614(attributes, "VisualBasic.CompilerServices.DesignerGenerated", 0, false) > -1)
        {
            isDesignerGenerated = true;
            return;
        }

        // Either DllImport spelling sets _g2298. The search passes false as its last argument, the
        // same value used for the DesignerGenerated search, so both spellings are checked the same
        // way.
        if (_g1575._g1614(attributes, "DLLIMPORT", 0, false) > -1 || _g1575._g1614(attributes, "DLLIMPORTATTRIBUTE", 0, false) > -1)
            _g2298 = true;

        // The attribute text is split on commas, and each entry is trimmed and wrapped on its own.
        // For example "Serializable, Obsolete(1)" becomes "[Serializable][Obsolete(1)]".
        System.Collections.Generic.List<string> attributeList = _g1575.Copyright_LorriVik_g1611(_g290.ElvaLin_g291(attributes, 0), ',', false);
        string convertedAttributes = "";

        for (int index = 0; index < attributeList.Count; index++)
        {
            string attribute = attributeList[index].Trim();

            // Attributes accepted by _g2107 are dropped from the output and only mark
            // hasSpecialAttribute. That flag is never set back to false here, so a true value
            // passed in stays true.
            if (_g2102._g2107(attribute))
            {
                hasSpecialAttribute = true;
            }
            else
            {
                convertedAttributes += "[" + attribute + "]";
            }
        }

        if (hasSpecialAttribute)
        {
            attributes = convertedAttributes.Length > 0 ? convertedAttributes : "";
        }
        else
        {
            attributes = convertedAttributes;

            // With no special attribute and nothing left on the line, the bracketed attributes
            // become the line and the caller is told not to keep them separately.
            if (String.IsNullOrWhiteSpace(line))
            {
                line = attributes;
                attributes = "";
                keepAttributes = false;
                attributesOnly = true;
            }
        }
    }

    /// <summary>
    /// Scans the line for ".Name" occurrences of the names in three _g1442 lists and passes each
    /// qualified expression to _g2420 for rewriting. The first list covers access without
    /// parentheses, the second calls with arguments, and the third either empty-argument calls or
    /// bare access.
    /// </summary>
    private void _g2340(ref string line)
    {
        // Names in this list are only rewritten when they are not followed by '(', i.e. when they
        // are used as plain members.
        foreach (string propertyName in _g1442._g1479)
        {
            int position = -1;

            // position is one past the dot, so it points at the first character of the name. A
            // miss returns -1, which makes position 0 and ends the loop. Each new search starts
            // one character further on, so the same match is not found twice.
            while ((position = 1 + _g1575._g1614(line, "." + propertyName, position + 1, false)) > 0)
            {
                if (AppCore._g43)
                    return;

                // The first test keeps _g1630 from being asked for a character past the end when
                // the name closes the line.
                if (position + propertyName.Length == line.Length || _g1575._g1630(line, position + propertyName.Length) != '(')
                {
                    // Finds the text qualifying the member before the dot. An empty qualifier, or
                    // one accepted by _g135, leaves the occurrence unchanged.
                    string qualifier = MethodReferenceMatcher._g864(line, position);

                    if (qualifier.Length > 0 && !Copyright_LorriVik_g741._g135(qualifier))
                    {
                        // start is where the qualifier begins and end is just past the name, so
                        // for "s.Length" the expression passed to _g2420 is the whole "s.Length".
                        // start and end come back adjusted by the rewrite.
                        int start = _g558._g574(line, qualifier, position);
                        int end = position + propertyName.Length;
                        string expression = line.Substring(start, end - start);
                        _g2410._g2420(ref line, expression, ref start, ref end);
                    }
                }
            }
        }

        // Names in the second list are handled only as calls with a non-empty argument list.
        foreach (string methodName in _g1442.ElvaLin_g1481)
        {
            int position = -1;

            while ((position = 1 + _g1575._g1614(line, "." + methodName, position + 1, false)) > 0)
            {
                if (AppCore._g43)
                    return;

                if (position + methodName.Length < line.Length && _g1575._g1630(line, position + methodName.Length) == '(')
                {
                    int openParen = line.IndexOf('(', position + methodName.Length);
                    int closeParen = _g290._g295(line, openParen);

                    // An unmatched '(' stops the whole method, not just this name, and the line
                    // keeps the changes made so far.
                    if (closeParen == -1)
                        return;

                    if (_g290._g292(line, openParen, closeParen).Length > 0)
                    {
                        string qualifier = MethodReferenceMatcher._g864(line, position);

                        if (qualifier.Length > 0)
                        {
                            int start = _g558._g574(line, qualifier, position);
                            int end = closeParen + 1;
                            string expression = line.Substring(start, end - start);
                            _g2410._g2420(ref line, expression, ref start, ref end);

                            // When _g1247 reports that the rewritten span sits inside a pair of
                            // characters, the span is widened by one character on each side and
                            // rewritten again.
                            if (_g1208._g1247(line, start, end))
                            {
                                end += 1;
                                start -= 1;
                                expression = line.Substring(start, end - start);
                                _g2410._g2420(ref line, expression, ref start, ref end);
                            }
                        }
                    }
                }
            }
        }

        // The third list accepts either a call with empty parentheses such as "x.Name()" or a bare
        // "x.Name". A call with arguments is skipped via continue.
        foreach (string memberName in _g1442._g1480)
        {
            int start = -1;
            int position = -1;

            while ((position = 1 + _g1575._g1614(line, "." + memberName, position + 1, false)) > 0)
            {
                if (AppCore._g43)
                    return;

                int end;
                string expression;

                if (position + memberName.Length < line.Length && _g1575._g1630(line, position + memberName.Length) == '(')
                {
                    int openParen = line.IndexOf('(', position + memberName.Length);
                    int closeParen = _g290._g295(line, openParen);

                    if (closeParen == -1)
                        return;

                    // Only an empty argument list is accepted; "x.Name(1)" is left as it is.
                    if (closeParen != openParen + 1)
                        continue;

                    string qualifier = MethodReferenceMatcher._g864(line, position);

                    if (qualifier.Length <= 0 || Copyright_LorriVik_g741._g135(qualifier))
                        continue;

                    start = _g558._g574(line, qualifier, position);
                    end = closeParen + 1;
                    expression = line.Substring(start, end - start);
                }
                else
                {
                    string qualifier = MethodReferenceMatcher._g864(line, position);

                    if (qualifier.Length <= 0)
                        continue;

                    start = _g558._g574(line, qualifier, position);
                    end = position + memberName.Length;
                    expression = line.Substring(start, end - start);
                }

                // Both forms end here with start at the qualifier and end after the name or the
                // closing parenthesis, followed by the same widening step used for the second
                // list.
                _g2410._g2420(ref line, expression, ref start, ref end);

                if (_g1208._g1247(line, start, end))
                {
                    end += 1;
                    start -= 1;
                    expression = line.Substring(start, end - start);
                    _g2410._g2420(ref line, expression, ref start, ref end);
                }
            }
        }
    }

    /// <summary>
    /// Replaces a Visual Basic Exit statement with "goto ExitLabelN" when C# break would not reach
    /// the intended block. It returns false when no rewrite is needed or when _g2297 is empty.
    /// _g2297 holds the enclosing blocks, innermost last.
    /// </summary>
    private bool ElvaLin_g2341(ref string line, _g3155 blockType, string exitStatement)
    {
        if (_g2297.Count > 0)
        {
            // An Exit out of a Try block always becomes a goto, because the scan below is skipped.
            if (blockType == _g3155.TryBlock)
            {
                Copyright_LorriVik_g886._g908(_g367.ExitTry);
            }
            else
            {
                // The scan runs from the innermost block outward. If a block of the requested type
                // is reached first, a plain break already leaves it, so nothing changes. For a For
                // inside a Do, Exit Do meets the For first and stops, so it falls through to the
                // goto.
                for (int index = _g2297.Count - 1; index >= 0; index--)
                {
                    Copyright_LorriVik_g3156 block = _g2297[index];

                    if (block._g3160 == blockType)
                        return false;

                    // For, Do and While blocks, and Select blocks without ElvaLin_g3161, stop the
                    // scan. The search also falls through to the goto when the list holds no such
                    // block and no matching block.
                    if (block._g3160 == _g3155.ForBlock || block._g3160 == _g3155.DoBlock || block._g3160 == _g3155.WhileBlock || (block._g3160 == _g3155.SelectBlock && !block.ElvaLin_g3161))
                        break;
                }

                Copyright_LorriVik_g886._g908(_g367.ExitStatementNotMatchingImmediatelyEnclosingBlock);
            }

            // labelNumber stays 0 if no block of the requested type is found, so the statement
            // becomes "goto ExitLabel0".
            int labelNumber = 0;

            for (int index = _g2297.Count - 1; index >= 0; index--)
            {
                Copyright_LorriVik_g3156 block = _g2297[index];

                if (block._g3160 == blockType)
                {
                    // _g3168 receives the shared counter _g2290 by ref. The label number is then
                    // read from the block, so every Exit aimed at the same block uses the same
                    // label.
                    block._g3168(ref _g2290);
                    labelNumber = block.ExitLabelNumber;
                    break;
                }
            }

            line = _g1575._g1608(line, exitStatement, "goto ExitLabel" + labelNumber.ToString(), false, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same scheme as the Exit rewrite but for Continue statements, producing "goto ContinueLabelN"
    /// with the counter _g2285. Select blocks are not in the stop list here, because C# continue
    /// inside a switch already reaches the enclosing loop.
    /// </summary>
    private bool _g2342(ref string line, _g3155 blockType, string continueStatement)
    {
        if (_g2297.Count > 0)
        {
            for (int index = _g2297.Count - 1; index >= 0; index--)
            {
                Copyright_LorriVik_g3156 block = _g2297[index];

                if (block._g3160 == blockType)
                    return false;

                if (block._g3160 == _g3155.ForBlock || block._g3160 == _g3155.DoBlock || block._g3160 == _g3155.WhileBlock)
                    break;
            }

            // This is only reached when a loop that is not of the requested type is met first, or
            // when no loop and no matching block is in the list. The statement is then rewritten
            // rather than left for C# continue.
            Copyright_LorriVik_g886._g908(_g367.ContinueStatementNotMatchingImmediatelyEnclosingBlock);

            int labelNumber = 0;

            for (int index = _g2297.Count - 1; index >= 0; index--)
            {
                Copyright_LorriVik_g3156 block = _g2297[index];

                if (block._g3160 == blockType)
                {
                    block._g3167(ref _g2285);
                    labelNumber = block.ContinueLabelNumber;
                    break;
                }
            }

            line = _g1575._g1608(line, continueStatement, "goto ContinueLabel" + labelNumber.ToString(), false, true);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Converts an assignment-style line: operators, casts, constant powers of two, Asc calls and
    /// integer literals that need a narrowing cast. Then, whether or not the line held '=', it
    /// appends a comma when a following line exists that does not begin with the _g1687 token.
    /// </summary>
    private void _g2343(ref string line, System.Collections.Generic.List<string> lines, int lineIndex)
    {
        int equalsIndex = line.IndexOf('=');

        if (equalsIndex > -1)
        {
            // The '^' handler runs before _g2344, which turns Xor into '^'. Operators produced
            // there are therefore not seen by _g2325.
            if (line.IndexOf('^') > -1)
                _g2325(ref line);

            _g2344(ref line);
            CastConversions.ConvertCType(ref line);
            CastConversions.ConvertDirectCast(ref line);

            if (line.IndexOf('.') > -1)
            {
                // Math.Pow is first fully qualified so that a single spelling has to be searched
                // for afterwards.
                line = _g1575._g1610(line, "Math.Pow", "System.Math.Pow", true, false);
                string powName = "System.Math.Pow";
                int powIndex = -1;

                while ((powIndex = _g1575._g1617(line, powName, powIndex + 1, true)) > -1)
                {
                    if (AppCore._g43)
                        return;

                    if (_g1575._g1630(line, powIndex + powName.Length) == '(')
                    {
                        int openParen = line.IndexOf('(', powIndex);
                        int closeParen = _g290._g295(line, openParen);

                        if (closeParen > -1)
                        {
                            string arguments = _g290._g292(line, openParen, closeParen);

                            if (arguments.Length > 0)
                            {
                                System.Collections.Generic.List<string> argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

                                // Only calls with exactly two arguments whose base is the literal
                                // 2, and whose exponent passes _g967, are folded into a constant.
                                // For example "System.Math.Pow(2, 10)" becomes "1024".
                                if (argumentList.Count == 2 && argumentList[0].Trim() == "2")
                                {
                                    string exponent = argumentList[1].Trim();

                                    if (_g962._g967(exponent))
                                    {
                                        try
                                        {
                                            // A failure while converting or computing is swallowed
                                            // and the call is left in place. The search then goes
                                            // on from the next character.
                                            long value = (long)System.Math.Pow(2.0, Convert.ToDouble(exponent));
                                            line = _g558._g563(line, powIndex, 1 + closeParen - powIndex, value.ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            CastConversions.ConvertConvertMethodsToCasts(ref line);
            _g2410._g2415(ref line);
            // The position of '=' is taken again, because the rewrites above may have moved it.
            equalsIndex = line.IndexOf('=');
            string rightSide = line.Substring(equalsIndex + 1).Trim();

            if (rightSide.IndexOf('(') > -1)
            {
                if (_g558._g565(rightSide, "AscW(") || _g558._g565(rightSide, "Asc("))
                {
                    int openParen = rightSide.IndexOf('(');
                    int closeParen = _g290._g295(rightSide, openParen);

                    // Only a call that makes up the whole right side is replaced. The replacement
                    // is its argument, and a quoted argument accepted by _g1597 loses its first
                    // and last characters and gets single quotes instead, so "A" becomes 'A'.
                    if (closeParen > -1 && closeParen == rightSide.Length - 1)
                    {
                        string argument = _g290._g292(rightSide, openParen, closeParen);

                        if (_g1575._g1597(argument))
                            argument = "'" + argument.Substring(1, argument.Length - 2) + "'";

                        line = line.Substring(0, equalsIndex).TrimEnd() + " = " + argument;
                    }
                }
            }

            // A right side that _g1019 recognises is checked against the target type in _g2289.
            // When the literal's type is wider, a cast is added: an int target with a literal
            // typed Long gives "x = (int)literal". If the value is not a literal, _g2404 handles
            // it instead.
            if (_g962._g1019(rightSide))
            {
                equalsIndex = line.IndexOf('=');
                _g335 literalType = _g962._g1023(rightSide, out bool isLiteral);

                if (isLiteral)
                {
                    if (_g2289 == _g335.Int)
                    {
                        if (literalType == _g335.UnsignedInt || literalType == _g335.Long || literalType == _g335.UnsignedLong)
                            line = line.Substring(0, equalsIndex).TrimEnd() + " = (int)" + rightSide;
                    }
                    else if (_g2289 == _g335.UnsignedInt)
                    {
                        if (literalType == _g335.Long || literalType == _g335.UnsignedLong)
                            line = line.Substring(0, equalsIndex).TrimEnd() + " = (uint)" + rightSide;
                    }
                    else if (_g2289 == _g335.Long)
                    {
                        if (literalType == _g335.UnsignedLong)
                            line = line.Substring(0, equalsIndex).TrimEnd() + " = (long)" + rightSide;
                    }
                }
                else
                {
                    _g2404(ref line);
                }
            }
        }

        // Looks for the next line from lineIndex + 1. When none is found (-1), no comma is added.
        int nextLineIndex = _g1208._g1264(lines, lineIndex + 1, true);

        if (nextLineIndex > -1 && !_g1575.Copyright_LorriVik_g1591(lines[nextLineIndex], 0, _g1687.Copyright_LorriVik_g1711, true, true))
            line = line + ",";
    }

    /// <summary>
    /// Converts Visual Basic logical and bitwise operators in a line to C#. The order matters: Xor
    /// first, then And, then Or, then OrElse and AndAlso, then Not, and last a tidy-up of negated
    /// comparisons. Parentheses are added where the C# precedence differs.
    /// </summary>
    private void _g2344(ref string line)
    {
        int xorIndex = -1;

        while ((xorIndex = _g1575._g1614(line, "Xor", xorIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            // After the Xor is replaced, an operand that contains And, AndAlso, Or or OrElse is
            // wrapped in parentheses. In Visual Basic those bind tighter than Xor, while C# | and
            // || bind looser than ^, so without the parentheses the grouping would change.
            line = _g558._g563(line, xorIndex, "Xor".Length, "^");
            string leftOperand = _g1208._g1272(line, xorIndex, ElvaLin_g1206.BitwiseAndLogical);

            if (_g1575._g1617(leftOperand, "And", 0, true) > -1 || _g1575._g1617(leftOperand, "AndAlso", 0, true) > -1 || _g1575._g1617(leftOperand, "Or", 0, true) > -1 || _g1575._g1617(leftOperand, "OrElse", 0, true) > -1)
            {
                int leftStart = _g558._g574(line, leftOperand, xorIndex);
                line = line.Insert(leftStart + leftOperand.Length, ")");
                line = line.Insert(leftStart, "(");
                // The two characters inserted before the operator shift it right by 2. Parentheses
                // added after it need no adjustment.
                xorIndex += 2;
            }

            string rightOperand = _g1208._g1273(line, xorIndex, ElvaLin_g1206.BitwiseAndLogical);

            if (_g1575._g1617(rightOperand, "And", 0, true) > -1 || _g1575._g1617(rightOperand, "AndAlso", 0, true) > -1 || _g1575._g1617(rightOperand, "Or", 0, true) > -1 || _g1575._g1617(rightOperand, "OrElse", 0, true) > -1)
            {
                int rightStart = _g558._g569(line, rightOperand, xorIndex);
                line = line.Insert(rightStart + rightOperand.Length, ")");
                line = line.Insert(rightStart, "(");
            }
        }

        int andIndex = -1;

        while ((andIndex = _g1575._g1617(line, "And", andIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            // On a line starting with '#', And always becomes &&.
            if (_g1575.Copyright_LorriVik_g1591(line, 0, '#', true))
            {
                line = _g558._g563(line, andIndex, "And".Length, "&&");
            }
            else
            {
                // With the option off, And always becomes the bitwise &. With it on, the left
                // operand's type can select &&, and if the right operand's type qualifies, the
                // result is recomputed from the two checks on the right text alone, replacing the
                // left's answer.
                bool checkOperandTypes = Options.Copyright_LorriVik_g2561._g2583;
                bool useShortCircuit = false;

                if (checkOperandTypes)
                {
                    string left = _g1208._g1272(line, andIndex, ElvaLin_g1206.BitwiseAndLogical).Trim();

                    if (left.Length > 0 && _g1442._g144(left, out string leftTypeName, out string leftTypeScope, out _, false, false) && _g1442._g1557(leftTypeName, leftTypeScope))
                        useShortCircuit = true;

                    string right = _g1208._g1273(line, andIndex + "And".Length, ElvaLin_g1206.BitwiseAndLogical);

                    if (right.Length > 0 && _g1442._g144(right.Trim(), out string rightTypeName, out string rightTypeScope, out _, false, false) && _g1442._g1557(rightTypeName, rightTypeScope))
                        useShortCircuit = !_g2820._g2018._g1185(right) && !_g2017._g2018.ElvaLin_g141(right);
                }

                if (useShortCircuit)
                    line = _g558._g563(line, andIndex, "And".Length, "&&");
                else
                    line = _g558._g563(line, andIndex, "And".Length, "&");
            }
        }

        int orIndex = -1;

        while ((orIndex = _g1575._g1617(line, "Or", orIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            if (_g1575.Copyright_LorriVik_g1591(line, 0, '#', true))
            {
                line = _g558._g563(line, orIndex, "Or".Length, "||");
            }
            else
            {
                bool checkOperandTypes = Options.Copyright_LorriVik_g2561._g2583;

                // Both operands are taken before the replacement, so the later AndAlso tests see
                // the text as it was.
                string left = _g1208._g1272(line, orIndex, ElvaLin_g1206.BitwiseAndLogical).Trim();
                string right = _g1208._g1273(line, orIndex + "Or".Length, ElvaLin_g1206.BitwiseAndLogical);
                bool useShortCircuit = false;

                if (checkOperandTypes)
                {
                    if (left.Length > 0 && _g1442._g144(left, out string leftTypeName, out string leftTypeScope, out _, false, false) && _g1442._g1557(leftTypeName, leftTypeScope))
                        useShortCircuit = true;

                    if (right.Length > 0 && _g1442._g144(right.Trim(), out string rightTypeName, out string rightTypeScope, out _, false, false) && _g1442._g1557(rightTypeName, rightTypeScope))
                        useShortCircuit = !_g2820._g2018._g1185(right) && !_g2017._g2018.ElvaLin_g141(right);
                }

                if (useShortCircuit)
                    line = _g558._g563(line, orIndex, "Or".Length, "||");
                else
                    line = _g558._g563(line, orIndex, "Or".Length, "|");

                // An operand containing AndAlso is wrapped because AndAlso binds tighter than Or
                // in Visual Basic, while C# | binds tighter than &&. For example "a AndAlso b Or
                // c" must become "(a AndAlso b) | c". The left wrap moves orIndex right by 2.
                if (_g1575._g1617(left, "AndAlso", 0, true) > -1)
                {
                    int leftStart = _g558._g574(line, left, orIndex);
                    line = line.Insert(leftStart + left.Length, ")");
                    line = line.Insert(leftStart, "(");
                    orIndex += 2;
                }

                if (_g1575._g1617(right, "AndAlso", 0, true) > -1)
                {
                    int rightStart = _g558._g569(line, right, orIndex);
                    line = line.Insert(rightStart + right.Length, ")");
                    line = line.Insert(rightStart, "(");
                }
            }
        }

        // OrElse and AndAlso are replaced only now, because the Or loop above still needs to find
        // AndAlso in the text.
        line = _g1575._g1610(line, "OrElse", "||", true, true);
        line = _g1575._g1610(line, "AndAlso", "&&", true, true);
        int notIndex = -1;

        // The length check stops the search once notIndex has reached the end of the line.
        while (line.Length > notIndex + 1 && (notIndex = _g1575._g1617(line, "Not", notIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            bool isBitwise = false;
            int afterNot = notIndex + "Not".Length + 1;
            string remainder = line.Substring(afterNot).TrimEnd(')');

            // In a query line that has "from" or "aggregate" and a "select" after the Not, the Not
            // becomes '!' without looking at types.
            if ((_g1575._g1617(line, "from", 0, false) > -1 || _g1575._g1617(line, "aggregate", 0, false) > -1) && _g1575._g1617(remainder, "select", 0, false) > -1)
            {
                line = _g558._g563(line, notIndex, "Not".Length, "!");
            }
            else
            {
                string operand = _g1208._g1273(line, notIndex + "Not".Length - 1, ElvaLin_g1206.Equality);

                if (operand.Length > 0)
                {
                    int operandStart = _g558._g569(line, operand, notIndex + "Not".Length);

                    // The operand's kind decides between the bitwise '~' and the logical '!'.
                    // Operands accepted by _g965 or _g134, and operands whose type _g1556 or
                    // _g2002 accepts or whose type is BigInteger, count as bitwise.
                    if (_g962._g965(operand))
                    {
                        isBitwise = true;
                    }
                    else if (_g1989._g134(operand))
                    {
                        isBitwise = true;
                    }
                    else if (_g1442._g144(operand, out string typeName, out string typeScope, out _, false, false))
                    {
                        if (_g1442.ElvaLin_g1556(typeName, typeScope) || _g1989._g2002(typeName, typeScope) || typeName == "BigInteger" || _g558._g567(typeName, ".BigInteger"))
                            isBitwise = true;
                    }

                    // The operand is parenthesized first. Because it sits after the Not, notIndex
                    // stays valid for the replacement that follows.
                    if (_g1208._g1284(operand))
                        line = _g558._g563(line, operandStart, operand.Length, "(" + operand.Trim() + ")");
                }

                if (isBitwise)
                    line = _g558._g563(line, notIndex, "Not".Length, "~");
                else
                    line = _g558._g563(line, notIndex, "Not".Length, "!");
            }
        }

        if (line.IndexOf('!') > -1)
        {
            int negationIndex = -1;

            // "! (" is collapsed to "!(" so that a single pattern covers both spellings.
            line = _g1575._g1608(line, "! (", "!(", true, true);

            while ((negationIndex = _g1575._g1614(line, "!(", negationIndex + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                int openParen = line.IndexOf('(', negationIndex);
                int closeParen = _g290._g295(line, openParen);

                if (closeParen > -1)
                {
                    string inner = _g290._g292(line, openParen, closeParen);

                    // A negated parenthesized test that ends in one of the two comparison forms
                    // against _g810._g853, and whose left side is a single token without spaces,
                    // is rewritten. The comparison becomes "!= " + _g810._g853 and the leading
                    // "!(" is removed.
                    if (_g1575._g1592(inner, inner.Length - 1, _g1687.ElvaLin_g1756 + " " + _g810._g853, false, true) || _g1575._g1592(inner, inner.Length - 1, "== " + _g810._g853, false, true))
                    {
                        int comparisonIndex = _g1575._g1619(line, _g1687.ElvaLin_g1756 + " " + _g810._g853, closeParen, true);

                        if (comparisonIndex == -1 || comparisonIndex < openParen)
                            comparisonIndex = _g1575._g1619(line, "== " + _g810._g853, closeParen, true);

                        if (line.Substring(openParen + 1, comparisonIndex - (openParen + 1)).Trim().IndexOf(' ') == -1)
                        {
                            line = _g558._g563(line, comparisonIndex, 1 + (_g1687.ElvaLin_g1756 + " " + _g810._g853).Length, "!= " + _g810._g853);
                            line = line.Remove(negationIndex, "!(".Length);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does nothing unless option _g2723 is set. It normalises String.Empty to string.Empty and
    /// rewrites equality and inequality tests of string operands against the patterns in _g2345 and
    /// ElvaLin_g2346, so that a null string compares like an empty one.
    /// </summary>
    private void _g2347(ref string line)
    {
        if (!Options.Copyright_LorriVik_g2561._g2723)
            return;

        line = _g1575._g1608(line, "System.String.Empty", "string.Empty", true, false);
        line = _g1575._g1608(line, "String.Empty", "string.Empty", true, false);

        foreach (string pattern in _g2345)
        {
            int index = -1;

            while ((index = _g1575._g1614(line, pattern, index + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                // Occurrences next to a sequence of three quote characters after the operator are
                // skipped.
                if (_g558._g569(line, "== \"\"\"", index) <= -1 && _g558._g569(line, "==\"\"\"", index) <= -1)
                {
                    string operand = _g1208._g1272(line, index, ElvaLin_g1206.None).Trim();

                    if (operand.Length > 0)
                    {
                        // Only operands whose inferred type _g1505 maps to String are rewritten.
                        // An operand with no inferred type is left unchanged.
                        string typeName = _g1442._g1150(operand, false);

                        if (typeName.Length > 0 && _g1442._g1505(typeName) == _g335.String)
                        {
                            // A space is inserted before a "==" pattern when needed, so that the
                            // text matched below really is operand + " " + pattern. index moves
                            // with the inserted space.
                            if (_g558._g565(pattern, "==") && line[index - 1] != ' ')
                            {
                                line = line.Insert(index, " ");
                                index++;
                            }

                            string original = pattern.StartsWith(' ') ? operand + pattern : operand + " " + pattern;
                            int start = _g558._g574(line, operand, index);
                            // For operand s the result is (s ?? "") == "". The ?? turns a null
                            // string into "", so null and empty give the same answer.
                            string replacement = "(" + operand + " ?? \"\") == \"\"";

                            line = _g558._g563(line, start, original.Length, replacement);
                            // index is shifted by the change in length, so the next search starts
                            // after the rewritten text instead of inside it.
                            index += replacement.Length - original.Length;
                        }
                    }
                }
            }
        }

        // This is the mirror image of the loop above for "!=" patterns, built with (s ?? "") != ""
        // and found with a different search helper.
        foreach (string pattern in ElvaLin_g2346)
        {
            int index = -1;

            while ((index = _g1575.Copyright_LorriVik_g1616(line, pattern, index + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                if (_g558._g569(line, "!= \"\"\"", index) <= -1 && _g558._g569(line, "!=\"\"\"", index) <= -1)
                {
                    string operand = _g1208._g1272(line, index, ElvaLin_g1206.None).Trim();

                    if (operand.Length > 0)
                    {
                        string typeName = _g1442._g1150(operand, false);

                        if (typeName.Length > 0 && _g1442._g1505(typeName) == _g335.String)
                        {
                            if (_g558._g565(pattern, "!=") && line[index - 1] != ' ')
                            {
                                line = line.Insert(index, " ");
                                index++;
                            }

                            string original = pattern.StartsWith(' ') ? operand + pattern : operand + " " + pattern;
                            int start = _g558._g574(line, operand, index);
                            string replacement = "(" + operand + " ?? \"\") != \"\"";

                            line = _g558._g563(line, start, original.Length, replacement);
                            index += replacement.Length - original.Length;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds a ResourceManager constructor call that has at least two arguments and changes a first
    /// argument of "My.Resources" to "Properties.Resources". The remaining arguments are trimmed
    /// and joined with ", ".
    /// </summary>
    private void _g2348(ref string line)
    {
        if (_g558._g569(line, "ResourceManager") > -1)
        {
            // The short form is tried first and the fully qualified form second, and only the
            // first match found is processed.
            int newIndex = _g1575._g1614(line, "new ResourceManager", 0, false);

            if (newIndex == -1)
                newIndex = _g1575._g1614(line, "new System.Resources.ResourceManager", 0, false);

            if (newIndex > -1)
            {
                int openParen = line.IndexOf('(', newIndex);

                if (openParen > -1)
                {
                    int closeParen = _g290._g295(line, openParen);

                    if (closeParen > -1)
                    {
                        string arguments = _g290._g292(line, openParen, closeParen);

                        if (arguments.Length > 0)
                        {
                            List<string> argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

                            if (argumentList.Count > 1)
                            {
                                string firstArgument = argumentList[0].Trim();

                                // When the first argument passes _g1487, the
                                // ResourceManagerConstructor entry is recorded whether or not the
                                // argument was rewritten.
                                if (_g1442._g1487(firstArgument))
                                {
                                    if (firstArgument[0] == '"' && firstArgument == "\"My.Resources\"")
                                    {
                                        string newArguments = "\"Properties.Resources\"";

                                        for (int index = 1; index < argumentList.Count; index++)
                                            newArguments = newArguments + ", " + argumentList[index].Trim();

                                        line = _g558._g563(line, openParen + 1, closeParen - openParen - 1, newArguments);
                                    }

                                    Copyright_LorriVik_g886._g908(_g367.ResourceManagerConstructor);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
