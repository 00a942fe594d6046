/*
 * Converts a Visual Basic module or class field declaration, passed by ref, into a C# field
 * declaration, and holds the initializer and As New helpers that the local-declaration path also
 * uses. _g2980 swaps a tuple type for a placeholder token and restores it in a finally block, so
 * the early return for constants also gets the tuple back. In between, it rewrites const, Shadows,
 * WithEvents, Shared and readonly keywords, resolves the type and initializer, and replaces the VB
 * modifiers with C# ones. It returns the object from _g2820._g2018._g2874 only when
 * registerSymbols is set and the field is not a constant; every other path returns null.
 */
using System.Collections.Generic;

// Convert a Visual Basic module or class member variable to C#
internal static partial class _g2978
{
    /// <summary>
    /// variableName, arraySuffix and isWithEvents are assigned before any branching, so they are
    /// always set on return.
    /// </summary>
    public static _g2957 _g2980(string modifiers, ref string line, Copyright_LorriVik_g2281 context, bool inNestedType, bool inModule, out string variableName, string typeName, bool registerSymbols, out string arraySuffix, out bool isWithEvents, List<string> lines, int lineIndex, ConditionalCompilationTracker tree)
    {
        arraySuffix = "";
        isWithEvents = false;
        _g2957 result = null;
        variableName = _g3068._g3078(line);

        // temporarily replace a tuple type with a placeholder
        int asIndex = _g1575._g1614(line, " As ", 0, true);
        // A tuple is recognised only when the character immediately after " As " is '('.
        bool tupleDecl = asIndex > -1 && _g1575._g1630(line, asIndex + " As ".Length) == '(';

        string tupleBufferVal = "";
        if (tupleDecl)
        {
            // The tuple text between the matching parentheses is formatted by
            // DeclarationFormatter._g3278. When that text is non-empty, the whole parenthesized
            // span is replaced by the placeholder so later '(' searches, such as the array test,
            // do not treat the tuple as array bounds. When it is empty, the line stays untouched
            // and is not treated as a tuple.
            int parenIndex = line.IndexOf('(', asIndex);
            int tupleEndIndex = _g290._g295(line, parenIndex);
            if (tupleEndIndex > -1)
            {
                bool ignoredFlag1, ignoredFlag2;
                tupleBufferVal = DeclarationFormatter._g3278(_g290._g292(line, parenIndex, tupleEndIndex), out ignoredFlag1, out ignoredFlag2, false, false, true, lines, lineIndex);

                if (tupleBufferVal.Length > 0)
                {
                    line = _g558._g563(line, parenIndex, 1 + tupleEndIndex - parenIndex, "DorbevoTuplePlaceholder");
                }
                else
                {
                    tupleDecl = false;
                }
            }
        }

        // The finally block runs on every exit, including the return for constants, so the
        // placeholder never leaks out.
        try
        {
            // Replace the constant declaration keyword
            bool isConst = _g1575._g1617(line, _g1687.ElvaLin_g1696, 0, true) > -1;
            string csModifiers = _g1892._g1895(modifiers);
            if (isConst)
            {
                bool contains_dot = line.IndexOf('.') > -1;
                if (_g1575._g1617(line, "As", 0, true) > -1 && (_g1575._g1617(line, "As Date", 0, true) > -1 || _g1575._g1617(line, "As DateTime", 0, false) > -1 || (contains_dot && _g1575._g1617(line, "As System.DateTime", 0, false) > -1)))
                {
                    isConst = false;
                }
                else
                {
                    CastConversions.ConvertCType(ref line);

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

                // A demoted constant becomes the _g1687._g1783 keyword. Outside a module, the
                // _g1687 keyword from the else branch is placed in front of it; inside a module,
                // the static marking comes from the block further down instead.
                if (!isConst)
                {
                    if (inModule)
                    {
                        line = _g1575._g1610(line, _g1687.ElvaLin_g1696, _g1687._g1783, false, true);
                    }
                    else
                    {
                        line = _g1575._g1610(line, _g1687.ElvaLin_g1696, _g1687.Copyright_LorriVik_g1791 + " " + _g1687._g1783, false, true);
                    }
                }
            }

            bool isShadows = false;
            // The Shadows keyword is removed here and remembered, so it can be written back later
            // as "new " in front of the C# declaration.
            if (_g1575._g1617(line, _g1687._g1790, 0, true) > -1)
            {
                line = _g1575._g1610(line, _g1687._g1790 + " ", "", false, true);
                isShadows = true;
            }

            bool decl_Is_shared = false;
            bool decl_Is_readonly = false;
            if (!isConst)
            {
                // WithEvents is removed from the line and reported to the caller through
                // isWithEvents.
                if (_g1575._g1617(line, _g1687._g1804, 0, true) > -1)
                {
                    line = _g1575._g1610(line, _g1687._g1804 + " ", "", false, true);
                    isWithEvents = true;
                }

                if (_g1575._g1617(line, "Shared ", 0, true) > -1)
                {
                    decl_Is_shared = true;
                    line = _g1575._g1610(line, "Shared ", "static ", false, true);
                }

                // The "… static" order is normalised to "static readonly" because the later
                // modifier replacement looks for exactly "static readonly " after the VB
                // modifiers.
                if (_g1575._g1617(line, _g1687._g1783 + " ", 0, true) > -1)
                {
                    decl_Is_readonly = true;
                    line = _g1575._g1610(line, _g1687._g1783 + " static", "static readonly", false, true);
                    line = _g1575._g1610(line, _g1687._g1783 + " ", "readonly ", false, true);
                }

                // A module-level field that is not already shared, and not inside a nested type,
                // has "static " inserted after whichever of the three modifier keywords appears.
                if (inModule && !decl_Is_shared && !inNestedType)
                {
                    // module members are static
                    decl_Is_shared = true;
                    line = _g1575._g1610(line, _g1687.Copyright_LorriVik_g1781 + " ", _g1687.Copyright_LorriVik_g1781 + " static ", false, true);
                    line = _g1575._g1610(line, _g1687._g1747 + " ", _g1687._g1747 + " static ", false, true);
                    line = _g1575._g1610(line, _g1687._g1780 + " ", _g1687._g1780 + " static ", false, true);
                }
            }

            bool hasNullInitializer = false;
            // The '= null' strip works as in the local path and happens only when the line has
            // exactly one '='.
            if (_g558._g567(line, "= null") && line.IndexOf('=') == line.LastIndexOf('='))
            {
                line = line.Replace("= null", "").TrimEnd(' ');
                hasNullInitializer = true;
            }

            int position = _g1575._g1614(line, '=', 0);
            int typeStart = 0;
            asIndex = _g1575._g1614(line, " As ", 0, true);

            // An ' As ' that comes after '=' is part of the initializer expression, so it is
            // ignored.
            if (position > -1 && asIndex > position)
            {
                asIndex = -1;
            }

            if (asIndex > 0 && asIndex == _g1575._g1614(line, " As new ", 0, true)) // 'As New' declarations are rewritten as an assignment
            {
                ConvertAsNewClause(ref line, asIndex + 1);
                position = line.IndexOf('=');
            }

            string typeArguments;
            if (GenericTypeOfUtil.Copyright_LorriVik_g2171(ref line, out typeArguments, true, 0, position))
            {
                position = line.IndexOf('=');
            }

            string declaredType = "";
            bool isArrayVar = false;
            bool hasArrayInitializer = false;
            bool initializerDeferred = false;
            string deferredInitializer = "";
            bool varHasInitializer = position > 0;

            // The inferred outputs from ConvertInitializer stay local here, because a field is
            // never declared as var.
            if (varHasInitializer)
            {
                string inferredType = "";
                string inferredTypeArguments = "";
                string inferredArrayPart = "";
                ConvertInitializer(ref line, true, variableName, context, isConst, ref varHasInitializer, ref position, ref hasArrayInitializer, ref isArrayVar, ref initializerDeferred, ref deferredInitializer, ref arraySuffix, ref asIndex, ref typeStart, ref declaredType, ref inferredType, ref inferredTypeArguments, ref inferredArrayPart, ref typeArguments);

                string singleVarInitializer;
                // Only instance fields of a named type that are not const, shared or readonly can
                // have their initializer taken off the line by the _g2410 call. When that happens
                // and symbols are being registered, the text "name = initializer" is handed to the
                // current type info together with the conditional-compilation tree.
                if (varHasInitializer && !isConst && typeName.Length > 0 && !decl_Is_shared && !decl_Is_readonly && variableName.Length > 0 && _g2410.Copyright_LorriVik_g2416(ref line, registerSymbols, isWithEvents, lines, lineIndex, out singleVarInitializer))
                {
                    varHasInitializer = false;

                    if (registerSymbols)
                    {
                        _g2919 typeInfoCtx = _g2820._g2018._g1135;
                        if (typeInfoCtx != null)
                        {
                            typeInfoCtx._g2942(variableName + " = " + singleVarInitializer, tree);
                        }
                    }
                }
            }

            if (!varHasInitializer)
            {
                int parenIndex = line.IndexOf('(');
                isArrayVar = parenIndex > -1;
                if (isArrayVar) // the variable is declared as an array
                {
                    // The array detection here works the same way as in the local path: with no As
                    // clause, an array ending the line gets " As Object".
                    if (asIndex == -1 && !initializerDeferred && _g290.ElvaLin_g311(line, parenIndex) == line.Length - 1 && parenIndex - 1 > 0 && _g798._g800(_g1575._g1632(line, parenIndex - 1)))
                    {
                        line = line + " As Object"; // an array without an explicit type is an array of objects
                    }

                    string countAsStr = ArrayFunctions._g2005(line);
                    string decl_parenthesesArguments;
                    ArrayFunctions.ElvaLin_g2011(ref line, out decl_parenthesesArguments, "");
                    if (_g1575._g1600(decl_parenthesesArguments, "[] ,"))
                    {
                        ArrayFunctions._g2009(line, typeArguments, decl_parenthesesArguments, countAsStr, out arraySuffix, out deferredInitializer, out initializerDeferred, out hasArrayInitializer);
                    }
                    else
                    {
                        arraySuffix = decl_parenthesesArguments;
                    }
                }

                asIndex = _g1575._g1614(line, " " + _g1687._g1690 + " ", 0, true);
                if (asIndex > 0)
                {
                    typeStart = asIndex + (" " + _g1687._g1690 + " ").Length;
                    declaredType = line.Substring(typeStart).Trim();
                }
                else
                {
                    // Without an As clause or an initializer, the field type falls back to Object.
                    declaredType = "Object";
                }
            }

            string csType = _g1989.Copyright_LorriVik_g2001(declaredType);

            if (varHasInitializer)
            {
                line = _g1575._g1608(line, "new " + declaredType, "new " + declaredType, false, false);
            }

            string defaultValue;
            // After a stripped '= null', the default is always written into the line, either
            // appended or in place of the As clause. Without it, the As clause is simply dropped,
            // because C# fields are default-initialized anyway.
            if (hasNullInitializer)
            {
                if (isArrayVar)
                {
                    defaultValue = "null";
                }
                else
                {
                    defaultValue = _g679._g684(csType, typeArguments, false);
                }

                if (typeStart == 0)
                {
                    line = line + " = " + defaultValue;
                }
                else
                {
                    line = _g1575._g1608(line, " " + _g1687._g1690 + " " + declaredType, " = " + defaultValue, false, true);
                }
            }
            else if (typeStart > 0)
            {
                line = _g1575._g1608(line, " " + _g1687._g1690 + " " + declaredType, "", false, true);
            }

            // For a constant, the VB modifiers plus the const keyword (or the keyword alone when
            // there are no modifiers) become the C# modifiers, "const" and the type. Shadows turns
            // the keyword into "new const ". The field is registered with the const flag and null
            // is returned.
            if (isConst)
            {
                if (csModifiers.Length > 0)
                {
                    if (modifiers.Length > 0)
                    {
                        line = _g1575._g1610(line, modifiers + " " + _g1687.ElvaLin_g1696 + " ", csModifiers + " const " + csType + " ", false, true);
                    }
                    else
                    {
                        line = _g1575._g1610(line, _g1687.ElvaLin_g1696 + " ", csModifiers + " const " + csType + " ", false, true);
                    }
                }

                if (isShadows)
                {
                    line = _g1575._g1610(line, _g1687.ElvaLin_g1696 + " ", "new const ", false, true);
                }

                if (registerSymbols)
                {
                    _g2820._g2018._g2874(variableName, typeName, csModifiers, csType, "", "", false, false, false, true, false, false);
                }

                return result;
            }

            // Writes the variable declaration statement
            string decl = csType + typeArguments + arraySuffix;
            // Each prefix carries its own trailing space, so an empty modifier list adds no extra
            // space.
            string modifierPrefix = modifiers.Length == 0 ? "" : modifiers + " ";
            string csModifierPrefix = csModifiers.Length == 0 ? "" : csModifiers + " ";
            // The rewrite looks for the VB modifiers followed by the static/readonly keywords
            // already rewritten above. With modifiers "Private", C# modifiers "private", shared
            // set and type T, "Private static x" becomes "private static T x".
            if (decl_Is_shared && decl_Is_readonly)
            {
                line = _g1575._g1608(line, modifierPrefix + "static readonly ", csModifierPrefix + (isShadows ? "new " : "") + "static readonly " + decl + " ", false, true);
            }
            else if (decl_Is_shared)
            {
                line = _g1575._g1608(line, modifierPrefix + "static ", csModifierPrefix + (isShadows ? "new " : "") + "static " + decl + " ", false, true);
            }
            else if (decl_Is_readonly)
            {
                line = _g1575._g1608(line, modifierPrefix + "readonly ", csModifierPrefix + (isShadows ? "new " : "") + "readonly " + decl + " ", false, true);
            }
            else if (modifierPrefix.Length == 0)
            {
                // With no VB modifiers there is nothing to replace, so the C# modifiers, an
                // optional "new " and the type are inserted between the text _g1575 returns for
                // the line's start and the trimmed line.
                line = _g1575.Copyright_LorriVik_g1586(line) + csModifierPrefix + (isShadows ? "new " : "") + decl + " " + line.TrimStart();
            }
            else
            {
                line = _g1575._g1608(line, modifierPrefix, csModifierPrefix + (isShadows ? "new " : "") + decl + " ", false, true);
            }

            if (registerSymbols)
            {
                // The last flags passed are whether the modifiers equal a specific _g1687 constant
                // and whether the field is readonly; the returned object becomes the method's
                // result.
                result = _g2820._g2018._g2874(variableName, typeName, csModifiers, csType, typeArguments, arraySuffix, isWithEvents, decl_Is_shared, modifiers == _g1687.Copyright_LorriVik_g256, false, false, decl_Is_readonly);
            }
            else
            {
                // When symbols are not being registered, a name conflict reported by _g1169 with a
                // style other than None is recorded through _g2894.
                string localSuffixedName;
                NameConflict identStyle;
                if (_g2820._g2018._g1169(variableName, out localSuffixedName, out identStyle) && identStyle != NameConflict.None)
                {
                    _g2820._g2018._g2894(variableName, identStyle);
                }
            }

            // The deferred initializer is appended only after the modifier and type rewrite, so
            // that rewrite never touched it.
            if (initializerDeferred)
            {
                line = line + deferredInitializer;
            }

            // Only on the non-registering pass, and only for non-array object fields, can the type
            // become dynamic. That happens when CreateObject is on the line, or when a member
            // access "name." found later in the scope passes the _g3137 use check.
            if (!registerSymbols && arraySuffix.Length == 0)
            {
                bool madeDynamic = false;
                if (csType == "object" && lines != null)
                {
                    if (_g1575._g1614(line, "CreateObject", 0, false) > -1)
                    {
                        line = _g1575._g1610(line, "object", "dynamic", false, true);
                        madeDynamic = true;
                    }
                    else
                    {
                        int scopeEnd;
                        // The scope end depends on where the field lives: a nested type, a module
                        // or a class. A result of -1 falls back to the last line of the document.
                        if (inNestedType)
                        {
                            scopeEnd = _g1840.ElvaLin_g1851(lines, lineIndex);
                        }
                        else if (inModule)
                        {
                            scopeEnd = _g1840._g1852(lines, lineIndex);
                        }
                        else
                        {
                            scopeEnd = _g1840._g1850(lines, lineIndex);
                        }

                        if (scopeEnd == -1)
                        {
                            scopeEnd = lines.Count - 1;
                        }

                        if (scopeEnd > -1)
                        {
                            var subscriptedCalls = new List<string>();
                            _g1840._g1868(lines, variableName + ".", lineIndex + 1, scopeEnd, false, false, subscriptedCalls);
                            foreach (string subscriptStr in subscriptedCalls) // methods or properties invoked on the object
                            {
                                if (_g3068._g3137(subscriptStr, variableName))
                                {
                                    line = _g1575._g1610(line, "object", "dynamic", false, true);
                                    madeDynamic = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // A dynamic type that has just been introduced triggers _g2779 only when
                // _g2760._g2018 is marked and not SDK-style.
                if (madeDynamic && _g2760._g2018.IsMarked && !_g2760._g2018.IsSdkStyle)
                {
                    _g2760._g2018._g2779();
                }
            }
        }
        finally
        {
            // The formatted tuple text is put back in parentheses wherever the placeholder
            // remains.
            if (tupleDecl)
            {
                // restore the tuple type
                line = _g1575._g1610(line, "DorbevoTuplePlaceholder", "(" + tupleBufferVal + ")", true, true);
            }
        }

        return result;
    }

    /// <summary>
    /// Handles the right-hand side for both locals (isMember false) and fields, reporting its
    /// findings through the ref parameters. An initializer ending in '}' is treated as an anonymous
    /// type or an array initializer. One whose parentheses close right before '=' is an array and
    /// is deferred. Any other initializer has its type resolved from the As clause or inferred, and
    /// its value expression converted.
    /// </summary>
    private static void ConvertInitializer(ref string line, bool isMember, string variableName, Copyright_LorriVik_g2281 context, bool isConst, ref bool hasInitializer, ref int equalsIndex, ref bool hasArrayInitializer, ref bool isArray, ref bool initializerDeferred, ref string deferredInitializer, ref string arraySuffix, ref int asIndex, ref int typeStart, ref string declaredType, ref string inferredType, ref string inferredTypeArguments, ref string inferredArrayPart, ref string typeArguments)
    {
        bool isAnonymousType = false;

        // The word before the opening brace decides the case. A trailing "From" leaves the line
        // alone, a trailing _g1687._g1805 keyword after "new" means an anonymous type, and
        // anything else is an array initializer.
        if (line.EndsWith('}'))
        {
            int braceStart = _g290.Copyright_LorriVik_g296(line, line.Length - 1);
            if (braceStart > -1)
            {
                string identName = _g1208._g1272(line, braceStart, ElvaLin_g1206.None).Trim();
                if (!_g1575._g1592(identName, identName.Length - 1, "From", false, false))
                {
                    if (_g1575._g1592(identName, identName.Length - 1, _g1687._g1805, false, true))
                    {
                        if (_g1575.Copyright_LorriVik_g1591(line, equalsIndex + 1, "new", true, true))
                        {
                            isAnonymousType = true;
                            string bufferContext = line.Substring(equalsIndex + 1);
                            // The comparison is made on both texts after _g558._g562, so spacing
                            // such as "New With {" versus "new With{" does not matter.
                            if (_g1575.Copyright_LorriVik_g1591(_g558._g562(bufferContext), 0, _g558._g562("new With{"), false, true))
                            {
                                braceStart = bufferContext.IndexOf('{');
                                int init_end = _g290._g295(bufferContext, braceStart);
                                if (init_end > -1)
                                {
                                    string initStr = _g290._g292(bufferContext, braceStart, init_end);
                                    if (initStr.Length > 0)
                                    {
                                        // Each "x.Prop = expr" member whose value type
                                        // _g1442._g144 can determine is registered as
                                        // "variableName.Prop". This lets later member accesses on
                                        // the anonymous object resolve to a type.
                                        foreach (string memberInit in _g1575.Copyright_LorriVik_g1611(initStr, ',', false))
                                        {
                                            int memberEquals = memberInit.IndexOf('=');
                                            if (memberEquals > -1)
                                            {
                                                string col_name = memberInit.Substring(0, memberEquals).Trim();

                                                int dotIndex = col_name.LastIndexOf('.');
                                                if (dotIndex > -1)
                                                {
                                                    string propertyName = col_name.Substring(dotIndex + 1);
                                                    string initializer = memberInit.Substring(memberEquals + 1).Trim();
                                                    string datatype;
                                                    string typeParams;
                                                    string afterClosingParen;
                                                    if (propertyName.Length > 0 && initializer.Length > 0 && _g1442._g144(initializer, out datatype, out typeParams, out afterClosingParen, false, false)) // register the anonymous type member's type
                                                    {
                                                        _g2820._g2018._g2873(variableName + "." + propertyName, context.Copyright_LorriVik_g2311._g3152, datatype, typeParams, afterClosingParen, false, false, false, false);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        hasArrayInitializer = true;
                        isArray = true;
                        // "= new …" starting at the declaration's own '=' is moved whole into
                        // deferredInitializer and cleared from the line, so hasInitializer becomes
                        // false and the caller's bare-declaration path runs.
                        int assignmentOp = _g1575._g1614(line, "= new", 0, true);
                        if (assignmentOp > 0 && assignmentOp == equalsIndex)
                        {
                            initializerDeferred = true;
                            deferredInitializer = " " + line.Substring(assignmentOp);
                            line = line.Substring(0, assignmentOp).TrimEnd(' '); // remove it from the line for now
                            hasInitializer = false;
                        }
                        else
                        {
                            // Otherwise the bounds are extracted into arraySuffix, and the
                            // dimension count is one more than its commas.
                            ArrayFunctions.ElvaLin_g2011(ref line, out arraySuffix, "");

                            int commaCount = 1 + _g1575._g1628(arraySuffix, ',');
                            if (commaCount > 1)
                            {
                                bool stmtHasTerminator = _g1575._g1592(line, line.Length - 1, ';', true);

                                // An empty "{}" on a multi-dimensional array is widened to one
                                // nesting level per dimension. A suffix "[,]" gives a count of 2,
                                // so "{}" becomes "{{}}", with any trailing ';' kept.
                                if (_g558._g567(_g558._g562(line), "{}" + (stmtHasTerminator ? ";" : "")))
                                {
                                    int rhsSideStart = line.LastIndexOf('{');
                                    line = line.Substring(0, rhsSideStart) + _g1575.Copyright_LorriVik_g1636(commaCount, "{") + _g1575.Copyright_LorriVik_g1636(commaCount, "}") + (stmtHasTerminator ? ";" : "");
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (line.IndexOf(')') > -1)
        {
            // ")=" is normalised to ") =" so a single search finds both spellings.
            line = _g1575._g1608(line, ")=", ") =", false, true);
            int initializerStart = _g1575._g1614(line, ") =", 0, true);
            // The initializer is deferred when there is a ") As", or when the name's parentheses
            // close just before '='. An example is "Dim a(2) = …", where the bounds must be
            // handled before the value.
            if (_g1575._g1614(line, ") As", 0, true) > 0 || (initializerStart > 0 && initializerStart < equalsIndex))
            {
                isArray = true;

                equalsIndex = line.IndexOf('=');
                initializerDeferred = true;
                deferredInitializer = " " + line.Substring(equalsIndex);
                line = line.Substring(0, equalsIndex).TrimEnd(' ');
                hasInitializer = false;
            }
        }

        if (hasInitializer)
        {
            // ' As ' is looked up again, and one appearing after '=' is ignored because it belongs
            // to the expression.
            asIndex = _g1575._g1614(line, " As ", 0, true);
            if (equalsIndex > -1 && asIndex > equalsIndex)
            {
                asIndex = -1;
            }

            if (asIndex > 0)
            {
                typeStart = asIndex + " As ".Length;
                equalsIndex = line.IndexOf('=');
                // declaredType is the text between the As clause and '=', so "Dim o As Object = x"
                // gives "Object".
                declaredType = line.Substring(typeStart, equalsIndex - typeStart).Trim();
                // Only locals declared As Object are retyped. One option replaces Object with var
                // and infers from the value. The other replaces it with the value's type found by
                // _g1442._g144, taking type arguments from "(Of …)" or "<…>" text and normalising
                // them with _g2410._g2415.
                if (!isMember && (Options.Copyright_LorriVik_g2561._g2605 || Options.Copyright_LorriVik_g2561._g2607) && _g1442._g1505(declaredType) == _g335.Object)
                {
                    if (Options.Copyright_LorriVik_g2561._g2607)
                    {
                        line = _g558._g563(line, typeStart, declaredType.Length, "var");
                        equalsIndex = line.IndexOf('=');
                        declaredType = "var";
                        _g1989._g1994(line, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayPart);
                    }
                    else
                    {
                        string valueType, parenthesesArguments, valueArrayPart;
                        if (Options.Copyright_LorriVik_g2561._g2605 && _g1442._g144(line.Substring(equalsIndex + 1).Trim(), out valueType, out parenthesesArguments, out valueArrayPart, false, false))
                        {
                            if (parenthesesArguments.Length > 0)
                            {
                                if (_g558._g565(parenthesesArguments, "(Of "))
                                {
                                    typeArguments = _g780._g794(parenthesesArguments);
                                }
                                else if (parenthesesArguments.StartsWith('<'))
                                {
                                    typeArguments = parenthesesArguments;
                                }

                                _g2410._g2415(ref typeArguments);
                            }

                            line = _g558._g563(line, typeStart, declaredType.Length, valueType);
                            equalsIndex = line.IndexOf('=');
                            declaredType = valueType;
                            arraySuffix = valueArrayPart;
                        }
                    }
                }
            }
            else if (isAnonymousType)
            {
                // An anonymous type has no nameable type, so var is the only possible declaration.
                declaredType = "var";
            }
            else
            {
                declaredType = "Object";
                equalsIndex = line.IndexOf('=');

                if (equalsIndex > -1)
                {
                    // With no As clause, a constant takes its type from the root type of the value
                    // when _g3068 finds one; otherwise it stays Object.
                    if (isConst)
                    {
                        string rootTypePart = _g3068.ElvaLin_g3131(line, equalsIndex);
                        if (rootTypePart.Length > 0)
                        {
                            declaredType = rootTypePart;
                        }
                    }
                    else if (!isMember)
                    {
                        arraySuffix = "";
                        if (_g3264._g3272)
                        {
                            declaredType = "var";
                            _g1989._g1994(line, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayPart);
                        }
                        else if (Options.Copyright_LorriVik_g2561._g2607)
                        {
                            declaredType = "var";
                            _g1989._g1994(line, equalsIndex, out inferredType, out inferredTypeArguments, out inferredArrayPart);
                        }
                        else
                        {
                            string valueType, inferredTypeParameters_nv_declInit, valueArrayPart;
                            if (Options.Copyright_LorriVik_g2561._g2605 && _g1442._g144(line.Substring(equalsIndex + 1).Trim(), out valueType, out inferredTypeParameters_nv_declInit, out valueArrayPart, false, false))
                            {
                                if (inferredTypeParameters_nv_declInit.Length > 0)
                                {
                                    if (_g558._g565(inferredTypeParameters_nv_declInit, "(Of "))
                                    {
                                        typeArguments = _g780._g794(inferredTypeParameters_nv_declInit);
                                    }
                                    else if (inferredTypeParameters_nv_declInit.StartsWith('<'))
                                    {
                                        typeArguments = inferredTypeParameters_nv_declInit;
                                    }

                                    _g2410._g2415(ref typeArguments);
                                }

                                declaredType = valueType;
                                arraySuffix = valueArrayPart;
                            }
                        }

                        ArrayFunctions._g2007(ref line, equalsIndex + 1);
                    }
                }
            }

            // valueExpr is taken after the type rewrites, because those rewrites shift the '='
            // position.
            string valueExpr = line.Substring(equalsIndex + 1).Trim();
            if (hasInitializer)
            {
                // For String targets, character literals in a concatenation are converted, and the
                // line is rebuilt as the text up to '=', one space, and the new value.
                if (_g1442._g1505(declaredType) == _g335.String && !hasArrayInitializer && valueExpr.Length > 0)
                {
                    _g2410.ConvertCharLiteralsInConcatenation(ref valueExpr);
                    line = line.Substring(0, equalsIndex + 1) + " " + valueExpr;
                }

                // Only typed declarations without an array initializer let _g2523 convert the
                // value against the C# type, type arguments and suffix; a successful conversion
                // rebuilds the line the same way.
                if (asIndex > 0 && !hasArrayInitializer && new _g2523(_g1989.Copyright_LorriVik_g2001(declaredType), typeArguments, arraySuffix).TryConvert(ref valueExpr, false))
                    line = line.Substring(0, equalsIndex + 1) + " " + valueExpr;

                // Array initializers for arrays without "][" in the suffix (not jagged) have their
                // brace span from the first '{' to its match converted against the element type.
                if (hasArrayInitializer && _g558._g569(arraySuffix, "][") == -1)
                {
                    int bufferOpStart = line.IndexOf('{');
                    int bufferOpEnd = _g290._g295(line, bufferOpStart);

                    _g2410._g2417(ref line, _g1989.Copyright_LorriVik_g2001(declaredType), Copyright_LorriVik_g331.ArrayType, bufferOpStart, ref bufferOpEnd);
                }
            }
        }
    }

    /// <summary>
    /// Splits an 'As New' clause into a type and an initializer. asIndex must point at 'As'.
    /// typeContext is the text after the keyword and one following character. For "Dim x As New
    /// Foo()" with type token Foo, the result is "Dim x As Foo = New Foo()", so later steps see an
    /// ordinary typed declaration with an initializer.
    /// </summary>
    private static void ConvertAsNewClause(ref string line, int asIndex)
    {
        string typeContext = line.Substring(asIndex + _g1687._g1690.Length + 1);
        string interveningWS = _g798._g808(typeContext, "new".Length);
        int newIndex = _g558._g569(typeContext, interveningWS);
        string newTypeToken;
        // A generic construction "(Of …)" directly after the token is included up to its closing
        // parenthesis, or through the member name when a '.' follows that parenthesis. If the
        // closing parenthesis is not found, the plain token is used.
        if (typeContext.IndexOf('(') > -1 && _g1575.Copyright_LorriVik_g1591(typeContext, newIndex + interveningWS.Length, "(Of ", true, true))
        {
            int paramIndex = _g1575._g1614(typeContext, "(Of ", newIndex, true);
            int afterParathesesIndex = _g290._g295(typeContext, paramIndex);
            if (afterParathesesIndex > -1)
            {
                if (afterParathesesIndex + 1 < typeContext.Length && _g1575._g1630(typeContext, afterParathesesIndex + 1) == '.')
                {
                    int paramPropIndex = typeContext.IndexOf('.', afterParathesesIndex + 1);
                    string propName = _g1208._g1273(typeContext, paramPropIndex, ElvaLin_g1206.UnaryOps);
                    int propIndex = _g558._g569(typeContext, propName, paramPropIndex + 1) + propName.Length;
                    newTypeToken = typeContext.Substring(newIndex, propIndex - newIndex);
                }
                else
                {
                    newTypeToken = typeContext.Substring(newIndex, 1 + afterParathesesIndex - newIndex);
                }
            }
            else
            {
                newTypeToken = interveningWS;
            }
        }
        else
        {
            newTypeToken = interveningWS;
        }
        // The original typeContext is kept whole on the right of '=', so the constructor call and
        // its arguments are unchanged.
        line = line.Substring(0, asIndex + _g1687._g1690.Length) + " " + newTypeToken + " = " + typeContext;
    }
}
