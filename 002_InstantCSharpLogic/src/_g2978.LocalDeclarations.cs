/*
 * Rewrites one Visual Basic local declaration line, passed by ref, into a C# declaration, and
 * returns the variable name and any array suffix through out parameters. The line passes through
 * fixed stages that each rewrite it in turn. They are: tuple detection, optional removal of unused
 * locals, demotion of Const lines that cannot be C# constants, stripping of a single '= null',
 * unwinding of 'As New' and generic arguments, initializer handling in ConvertInitializer,
 * default-value insertion, and replacement of 'Dim' by the C# type. Each stage recomputes the '='
 * and ' As ' positions it uses, because earlier stages shift text. The resolved type is passed to
 * _g2820._g2018._g2873, and object-typed locals may finally become dynamic.
 */
using System.Collections.Generic;

// Convert a Visual Basic local declaration statement to C#
internal static partial class _g2978
{
    public static void _g2979(ref string line, Copyright_LorriVik_g2281 context, out string variableName, out string arraySuffix, List<string> lines, int lineIndex, bool checkUnusedLocal, bool designerFlag)
    {
        // Set first so every early return leaves it defined; it receives bracket text such as "[]"
        // that is written after the C# type.
        arraySuffix = "";

        // Get the name of the variable
        variableName = _g3068._g3078(line);
        // Only true when the line has no 'As new', has no ") As" (or has "() As"), and is followed
        // by an assignment that does not start a multi-line lambda. Later it makes the
        // default-value step drop the As clause without adding "= default".
        bool tupleDecl = false;
        if (_g1575._g1617(line, "As new", 0, true) == -1) // if the 'new' keyword is being explicitly used - then it's not a tuple
        {
            if (_g1575._g1617(line, ") As", 0, true) == -1 || _g1575._g1617(line, "() As", 0, true) > -1)
            {
                int declarationLineIndex;
                string declarationText;
                bool declarationFlag;
                bool ignoredFlag1, ignoredFlag2, ignoredFlag3;
                // The lambda test reads the line index returned by IsFollowedByAssignment, so the
                // order of the two calls in this condition matters.
                if (_g3068.IsFollowedByAssignment(lines, lineIndex, variableName, out declarationLineIndex, out declarationText, out declarationFlag) && !LambdaConverter.IsMultiLineLambdaStart(lines[declarationLineIndex].TrimEnd(), out ignoredFlag1, out ignoredFlag2, out ignoredFlag3))
                {
                    // With no '=' the declaration is marked as a tuple as it stands. With a 'null'
                    // right after '=', the text from '=' onward is cut off, so "Dim x As Foo =
                    // null" becomes "Dim x As Foo" and the following assignment supplies the
                    // value.
                    int assignmentOpIndex = line.IndexOf('=');
                    if (assignmentOpIndex == -1)
                    {
                        tupleDecl = true;
                    }
                    else if (assignmentOpIndex > -1 && _g1575.Copyright_LorriVik_g1591(line, assignmentOpIndex + 1, "null", true, true))
                    {
                        tupleDecl = true;
                        line = line.Substring(0, assignmentOpIndex).TrimEnd();
                    }
                }
            }
        }

        // The bitwise & on two bools means pruning is skipped only when both _g5._g14 and
        // designerFlag are true.
        if (checkUnusedLocal && !(_g5._g14 & designerFlag))
        {
            // if the local variable is not used further down in the scope
            if (Options.Copyright_LorriVik_g2561.ElvaLin_g2601 || Options.Copyright_LorriVik_g2561._g2603)
            {
                // Names listed in the context's TempReturnDeclaration, and names matched by the
                // _g558._g565 check, are never pruned.
                if (!context._g2312.TempReturnDeclaration.Contains(variableName) && !_g558._g565(variableName, _g1650.ElvaLin_g1676))
                {
                    // A declaration counts as initialized when text after '=' is non-empty and not
                    // rejected by _g1208._g1238, or when there is no '=' but an 'As new' clause is
                    // present. Removing either kind would also drop the expression or constructor
                    // call it runs.
                    bool hasInitializer = false;
                    int assignmentOp = line.IndexOf('=');
                    if (assignmentOp > -1)
                    {
                        string initializer = line.Substring(assignmentOp + 1).Trim();
                        if (initializer.Length > 0 && !_g1208._g1238(initializer))
                        {
                            hasInitializer = true;
                        }
                    }
                    else if (_g1575._g1617(line, _g1687._g1690 + " new", 0, true) > -1) // if the variable is declared without being assigned - but it will be created with a constructor
                    {
                        hasInitializer = true;
                    }

                    int usageLineIndex;
                    // The usage search starts at lineIndex + 1, so only later lines count. A
                    // declaration that has no initializer and no later use is either rewritten
                    // through _g327 after the CommentedUnusedLocalVariable case is reported, or
                    // replaced by an empty line. Both paths return before any type conversion,
                    // with arraySuffix still empty.
                    if (!hasInitializer && !_g1840.Copyright_LorriVik_g1866(lines, variableName, _g334.Local, lineIndex + 1, false, false, out usageLineIndex, ""))
                    {
                        if (Options.Copyright_LorriVik_g2561.ElvaLin_g2601)
                        {
                            Copyright_LorriVik_g886._g908(_g367.CommentedUnusedLocalVariable);
                            line = Copyright_LorriVik_g316._g327(line);
                            return;
                        }
                        else if (Options.Copyright_LorriVik_g2561._g2603)
                        {
                            line = "";
                            return;
                        }
                    }
                }
            }
        }

        // Replace the constant declaration keyword
        bool isConst = _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.ElvaLin_g1696, true, true);
        if (isConst)
        {
            bool contains_dot = line.IndexOf('.') > -1;
            // Date and DateTime constants are demoted because C# allows no const of type DateTime.
            if (_g1575._g1617(line, "As", 0, true) > -1 && (_g1575._g1617(line, "As Date", 0, true) > -1 || _g1575._g1617(line, "As DateTime", 0, false) > -1 || (contains_dot && _g1575._g1617(line, "As System.DateTime", 0, false) > -1)))
            {
                isConst = false;
            }
            else
            {
                CastConversions.ConvertCType(ref line);

                // When parentheses are present, calls to Convert, ToString, Chr, ChrW, Asc or AscW
                // make the value a method call, which a C# const cannot hold, so the declaration
                // is demoted.
                if (line.IndexOf('(') > -1)
                {
                    if (contains_dot && (_g1575._g1614(line, "= Convert.", 0, false) > -1 || _g1575._g1614(line, "= System.Convert.", 0, false) > -1 || _g1575._g1614(line, "=Convert.", 0, false) > -1 || _g1575._g1614(line, "=System.Convert.", 0, false) > -1 || _g1575._g1614(line, ".ToString()", 0, false) > -1)) // Convert or ToString methods
                    {
                        isConst = false;
                    }

                    if (isConst && (_g1575._g1614(line, "ChrW(", 0, false) > -1 || _g1575._g1614(line, "Chr(", 0, false) > -1 || _g1575._g1614(line, "AscW(", 0, false) > -1 || _g1575._g1614(line, "Asc(", 0, false) > -1))
                    {
                        isConst = false;
                    }
                }
                else
                {
                    // Without parentheses, only the operands on each side of the first '+' are
                    // checked by _g1442._g1482, and a positive result for either one demotes the
                    // constant.
                    int plusIndex = line.IndexOf('+');
                    if (plusIndex > -1)
                    {
                        if (_g1442._g1482(_g1208._g1272(line, plusIndex, ElvaLin_g1206.None)))
                        {
                            isConst = false;
                        }
                        else if (_g1442._g1482(_g1208._g1273(line, plusIndex, ElvaLin_g1206.None)))
                        {
                            isConst = false;
                        }
                    }
                }
            }

            if (!isConst)
            {
                // A demoted constant has its const keyword replaced by the _g1687._g1704 keyword,
                // and isConst stays false for the rest of the method.
                line = _g1575._g1610(line, _g1687.ElvaLin_g1696, _g1687._g1704, false, true);
            }
        }

        bool tupleDeclHasNullInitializer = false;
        // The strip happens only when the line has exactly one '=', so a '= null' inside a larger
        // expression is left alone. For example, "Dim s As String = null" becomes "Dim s As
        // String", and the flag makes a typed default be written back later.
        if (_g558._g567(line, "= null") && line.IndexOf('=') == line.LastIndexOf('='))
        {
            line = line.Replace("= null", "").TrimEnd(' ');
            tupleDeclHasNullInitializer = true;
        }

        int equalsIndex = _g1575._g1614(line, '=', 0);
        int typeStart = 0;
        int asIndex = _g1575._g1614(line, " As ", 0, true);

        // An ' As ' that comes after '=' belongs to the initializer expression, not the
        // declaration, so it is ignored.
        if (equalsIndex > -1 && asIndex > equalsIndex)
        {
            asIndex = -1;
        }

        // Passing asIndex + 1 skips the leading space so ConvertAsNewClause receives the position
        // of 'As' itself. The rewrite introduces an '=', so equalsIndex is recomputed.
        if (asIndex > 0 && asIndex == _g1575._g1614(line, " As new ", 0, true)) // 'As New' declarations are rewritten as an assignment
        {
            ConvertAsNewClause(ref line, asIndex + 1);
            equalsIndex = line.IndexOf('=');
        }

        string typeArguments;
        // Generic type arguments are pulled out of the line into typeArguments, which can move the
        // '=', so its position is looked up again.
        if (GenericTypeOfUtil.Copyright_LorriVik_g2171(ref line, out typeArguments, true, 0, equalsIndex))
        {
            equalsIndex = line.IndexOf('=');
        }

        string inferredType = "";
        string inferredTypeArguments = "";
        string inferredArrayPart = "";
        string declaredType = "";
        bool isArrayVar = false;
        bool hasArrayInitializer = false;
        bool initializerDeferred = false;
        string deferredInitializer = "";
        // The test uses > 0, so an '=' at position 0 does not count as an initializer.
        bool varHasInitializer = equalsIndex > 0;

        if (varHasInitializer)
        {
            // ConvertInitializer can set varHasInitializer back to false when it moves the
            // initializer into deferredInitializer, which lets the next block treat the line as a
            // bare declaration.
            ConvertInitializer(ref line, false, variableName, context, isConst, ref varHasInitializer, ref equalsIndex, ref hasArrayInitializer, ref isArrayVar, ref initializerDeferred, ref deferredInitializer, ref arraySuffix, ref asIndex, ref typeStart, ref declaredType, ref inferredType, ref inferredTypeArguments, ref inferredArrayPart, ref typeArguments);
        }

        if (!varHasInitializer)
        {
            int parenIndex = line.IndexOf('(');
            isArrayVar = parenIndex > -1;
            if (isArrayVar) // the variable is declared as an array
            {
                // " As Object" is appended only when there is no As clause, no deferred
                // initializer, the parenthesis matching the first '(' ends the line, and the
                // character before '(' passes _g798._g800.
                if (asIndex == -1 && !initializerDeferred && _g290.ElvaLin_g311(line, parenIndex) == line.Length - 1 && parenIndex - 1 > 0 && _g798._g800(_g1575._g1632(line, parenIndex - 1)))
                {
                    line = line + " As Object"; // an array without an explicit type is an array of objects
                }

                // The parenthesized text is removed from the line. Depending on the check of that
                // text against '[', ']', space and ',', ArrayFunctions._g2009 either builds the
                // suffix and possibly a deferred initializer, or the raw text is used as the
                // suffix.
                string countAsStr = ArrayFunctions._g2005(line);
                string parenthesesArguments;
                ArrayFunctions.ElvaLin_g2011(ref line, out parenthesesArguments, "");
                if (_g1575._g1600(parenthesesArguments, "[] ,"))
                {
                    ArrayFunctions._g2009(line, typeArguments, parenthesesArguments, countAsStr, out arraySuffix, out deferredInitializer, out initializerDeferred, out hasArrayInitializer);
                }
                else
                {
                    arraySuffix = parenthesesArguments;
                }
            }

            // The line has changed, so ' As ' is searched for again.
            asIndex = _g1575._g1614(line, " " + _g1687._g1690 + " ", 0, true);
            if (asIndex > 0)
            {
                // For "Dim n As Integer", asIndex is 5 and typeStart is 9, so declaredType is
                // "Integer".
                typeStart = asIndex + (" " + _g1687._g1690 + " ").Length;
                declaredType = line.Substring(typeStart).Trim();
            }
            else
            {
                declaredType = "Object";
                // Without an As clause the type defaults to Object. When a deferred initializer is
                // present and contains '=', the suffix is cleared, and if _g3264._g3272 is set the
                // type becomes var, with the inferred type parts read from the initializer.
                if (initializerDeferred)
                {
                    string declTextWithInit = line + deferredInitializer;
                    int assignmentOp = declTextWithInit.IndexOf('=');
                    if (assignmentOp > -1)
                    {
                        arraySuffix = "";
                        if (_g3264._g3272)
                        {
                            declaredType = "var";
                            _g1989._g1994(declTextWithInit, assignmentOp, out inferredType, out inferredTypeArguments, out inferredArrayPart);
                        }
                        ArrayFunctions._g2007(ref declTextWithInit, assignmentOp + 1);
                    }
                }
            }
        }

        string effectiveTypeArguments;
        // Inferred type arguments, converted by _g780._g794, take precedence over the declared
        // ones.
        if (inferredTypeArguments.Length > 0)
        {
            effectiveTypeArguments = _g780._g794(inferredTypeArguments);
        }
        else
        {
            effectiveTypeArguments = typeArguments;
        }

        string csType = _g1989.Copyright_LorriVik_g2001(declaredType);

        string inferredCsType;
        // inferredCsType is what gets registered, so a var local is recorded with the type read
        // from its initializer rather than "var".
        if (inferredType.Length > 0)
        {
            inferredCsType = _g1989.Copyright_LorriVik_g2001(inferredType);
        }
        else
        {
            inferredCsType = csType;
        }

        string arrayPart;
        if (inferredArrayPart.Length > 0)
        {
            // An inferred array part forces the array path, even when the declaration itself
            // showed no parentheses.
            arrayPart = _g1208.Copyright_LorriVik_g1286(inferredArrayPart);
            isArrayVar = true;
        }
        else
        {
            arrayPart = arraySuffix;
        }

        if (varHasInitializer)
        {
            line = _g1575._g1608(line, "new " + declaredType, "new " + declaredType, false, false);
        }

        string defaultValue;
        // Default value rules: after a stripped '= null', arrays get "null" and other types get
        // the typed default from _g679._g684. A bare declaration with no deferred initializer gets
        // nothing if it has an array initializer, "null" if it is another array, or the typed
        // default otherwise. Every other case gets no default.
        if (tupleDeclHasNullInitializer)
        {
            if (isArrayVar)
            {
                defaultValue = "null";
            }
            else
            {
                defaultValue = _g679._g684(inferredCsType, effectiveTypeArguments, false);
            }
        }
        else if (!varHasInitializer && !initializerDeferred)
        {
            if (isArrayVar)
            {
                if (hasArrayInitializer)
                {
                    defaultValue = "";
                }
                else
                {
                    defaultValue = "null";
                }
            }
            else
            {
                defaultValue = _g679._g684(csType, typeArguments, false);
            }
        }
        else
        {
            defaultValue = "";
        }

        // typeStart of 0 means no As clause was consumed, so any default is appended. Otherwise "
        // As Type" is replaced by " = default", or removed for tuples and initialized lines. With
        // a default D, "Dim n As Integer" becomes "Dim n = D".
        if (typeStart == 0)
        {
            if (defaultValue.Length > 0)
            {
                line = line + " = " + defaultValue;
            }
        }
        else if (defaultValue.Length > 0 && !varHasInitializer)
        {
            if (tupleDecl)
            {
                line = _g1575._g1608(line, " " + _g1687._g1690 + " " + declaredType, "", false, true);
            }
            else
            {
                line = _g1575._g1608(line, " " + _g1687._g1690 + " " + declaredType, " = " + defaultValue, false, true);
            }
        }
        else
        {
            line = _g1575._g1608(line, " " + _g1687._g1690 + " " + declaredType, "", false, true);
        }

        // A surviving constant has its keyword replaced by "const " plus the C# type. It is
        // registered with the const flag set and returns before the 'Dim' replacement.
        if (isConst)
        {
            line = _g1575._g1608(line, _g1687.ElvaLin_g1696 + " ", "const " + csType + " ", false, true);

            _g2820._g2018._g2873(variableName, context.Copyright_LorriVik_g2311._g3152, csType, "", "", false, true, false, false);

            return;
        }

        // Writes the variable declaration statement
        string decl = csType + typeArguments + arraySuffix;
        line = _g1575._g1608(line, "Dim", decl, false, true);

        _g2820._g2018._g2873(variableName, context.Copyright_LorriVik_g2311._g3152, inferredCsType, effectiveTypeArguments, arrayPart, false, false, false, false);

        // The deferred initializer is appended only after the As clause and the default handling
        // are finished, so those steps never saw or altered it.
        if (initializerDeferred)
        {
            line = line + deferredInitializer;
        }

        // Only scalar locals are considered for dynamic. A var line becomes dynamic when
        // CreateObject appears on it. An object line becomes dynamic when CreateObject appears on
        // it, or when a later line in scope passes the _g3137 use check or assigns CreateObject to
        // the name.
        if (arrayPart.Length == 0)
        {
            if (csType == "var")
            {
                if (_g1575._g1614(line, "CreateObject", 0, false) > -1)
                {
                    line = _g1575._g1610(line, "var", "dynamic", false, true);
                }
            }
            else if (csType == "object" && lines != null && _g1575.Copyright_LorriVik_g1591(line, 0, "object ", true, true))
            {
                if (_g1575._g1614(line, "CreateObject", 0, false) > -1)
                {
                    line = _g1575._g1610(line, "object", "dynamic", false, true);
                }
                else
                {
                    // The scan runs from the declaration line to the scope end given by
                    // _g1840._g1867, skips blank lines and lines matched by the _g558._g565 check,
                    // and strips the trailing comment before testing each line.
                    for (int scopeEnd = _g1840._g1867(lines, lineIndex), i = lineIndex; i < scopeEnd; i++)
                    {
                        string scopeLine = lines[i].Trim();
                        if (scopeLine.Length == 0 || _g558._g565(scopeLine, Copyright_LorriVik_g316._g319))
                        {
                            continue;
                        }

                        string removedComment;
                        Copyright_LorriVik_g316._g325(ref scopeLine, out removedComment);
                        if (_g3068._g3137(scopeLine, variableName))
                        {
                            line = _g1575._g1610(line, "object", "dynamic", false, true);
                            break;
                        }
                        else if (scopeLine.IndexOf('(') > -1 && scopeLine.IndexOf('=') > -1 && _g1575.Copyright_LorriVik_g1591(scopeLine, 0, variableName, false, false) && scopeLine.Length > variableName.Length && _g1575._g1630(scopeLine, variableName.Length) == '=')
                        {
                            int assignmentOp = scopeLine.IndexOf('=');
                            if (_g1575.Copyright_LorriVik_g1591(scopeLine, assignmentOp + 1, "CreateObject(", true, false) || _g1575.Copyright_LorriVik_g1591(scopeLine, assignmentOp + 1, "Microsoft.VisualBasic.Interaction.CreateObject(", true, false))
                            {
                                line = _g1575._g1610(line, "object", "dynamic", false, true);
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
}
