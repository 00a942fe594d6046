/*
 * Decides whether a name found at a given position in one line of source text should be matched,
 * and reports the span of text it covers. The public matchers first extract any qualifier in front
 * of the name. They then extend the span past C#-style "<...>" or VB-style "(Of ...)" type
 * arguments and an argument list. Finally they pass the line to ShouldExclude, which runs the
 * private exclusion tests in a fixed order over declaration, assignment, keyword, comparison and
 * argument-count contexts; IsSameTypeQualifier further checks qualified matches against the
 * expected type. Other helpers split call and member-access expressions, test argument counts and
 * detect an assignment after a name or argument list, while qualifier extraction and member-access
 * splitting keep results in two static dictionaries keyed by text that ClearCaches empties.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using FrameworkModel = _g2017;
using UserCodeModel = _g2820;

/// <summary>
/// All members are static, and the only state is the two caches at the end of the class, which
/// persist across calls.
/// </summary>
internal static class MethodReferenceMatcher
{
    /// <summary>
    /// Cached results depend on the user-code model at the time they were computed
    /// (SplitMemberAccess consults IsKnownField), so both dictionaries are emptied together;
    /// nothing else removes entries.
    /// </summary>
    public static void ClearCaches()
    {
        MemberAccessCache.Clear();
        QualifierCache.Clear();
    }

    /// <summary>
    /// Matcher with a fixed user-code origin and class-level scope. On success, qualifier, startPos
    /// and endPos describe the text from the qualifier's start to just past the name, its type
    /// arguments and its argument list. When the _g798 test at namePos holds but no qualifier text
    /// comes back, both positions are -1 and the result is false.
    /// </summary>
    public static bool ElvaLin_g861(string line, string methodName,
        int namePos, out string qualifier, out int startPos, out int endPos, bool checkAssignment, Copyright_LorriVik_g346? signature,
        IReadOnlyList<_g2735> parameters, bool checkArgumentTypes, bool excludeInvocationWithArguments = false)
    {
        if (_g798.Copyright_LorriVik_g806(line, namePos))
        {
            qualifier = _g864(line, namePos);

            if (qualifier.Length > 0)
            {
                // startPos is where _g558._g574 finds the qualifier text, searching from the
                // character just before the name.
                startPos = _g558._g574(line, qualifier, namePos - 1);
            }
            else
            {
                startPos = -1;
                endPos = -1;
                return false;
            }
        }
        else
        {
            qualifier = "";
            startPos = namePos;
        }

        // i is the index just after the name, where type arguments or an argument list may begin.
        var i = namePos + methodName.Length;

        // When the name ends the line there is nothing to extend, and endPos stays at i.
        if (i < line.Length)
        {
            var ch = _g1575._g1630(line, i);

            if (ch == '(')
            {
                var gi = line.IndexOf('(', i);
                var endParen = _g290._g295(line, gi);

                // VB type-argument list: for "Foo(Of T)(x)" at namePos 0, i = 3 and the "(Of T)"
                // group closes at 8. A second '(' follows at 9, so endPos = 1 + 11 = 12, covering
                // the whole call; without the second group endPos would be 9.
                if (_g1575.Copyright_LorriVik_g1591(line, gi, "(Of ", false, true))
                {
                    if (endParen == -1)
                    {
                        endPos = i;
                    }
                    else if (endParen + 1 < line.Length && _g1575._g1630(line, endParen + 1) == '(')
                    {
                        gi = line.IndexOf('(', endParen + 1);

                        endPos = 1 + _g290._g295(line, gi);
                    }
                    else
                    {
                        endPos = endParen + 1;
                    }
                }
                else
                {
                    // Plain argument list: endPos is one past the closing parenthesis. If
                    // _g290._g295 returns -1 this becomes 0, which the endPos <= namePos test
                    // below turns into a false result.
                    endPos = endParen + 1;
                }
            }
            else if (ch == '<')
            {
                var gi = line.IndexOf('<', i);
                var endAngleBracket = _g290._g313(line, gi);

                if (endAngleBracket == -1)
                {
                    endPos = i;
                }
                else if (endAngleBracket + 1 < line.Length && _g1575._g1630(line, endAngleBracket + 1) == '(')
                {
                    var gi2 = line.IndexOf('(', endAngleBracket + 1);

                    endPos = 1 + _g290._g295(line, gi2);
                }
                else
                {
                    endPos = endAngleBracket + 1;
                }
            }
            else
            {
                endPos = i;
            }
        }
        else
        {
            endPos = i;
        }

        // Rejects an empty or inverted span, including the 0 produced by an unmatched parenthesis.
        if (endPos <= namePos)
        {
            return false;
        }

        // isNameOnly is false here, so ShouldExclude strips type arguments and applies the
        // signature-based tests; this matcher runs no qualifier type check afterwards.
        if (ShouldExclude(line, namePos, methodName, qualifier, false, checkAssignment, _g332.UserCode, _g334.ClassLevel, signature,
            parameters, checkArgumentTypes, false, excludeInvocationWithArguments, false))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reports whether the name at namePos is the target of an assignment at the start of the line,
    /// returning the operator and the trimmed text after it. The expression _g1208._g1272 finds
    /// ending after the name may be longer than name, and only whitespace may come before that
    /// expression, so a name preceded by other text is rejected.
    /// </summary>
    public static bool _g862(string line, string name, int namePos, out string assignedValue, out string assignmentOperator)
    {
        assignedValue = "";
        assignmentOperator = "";

        var trimmedMethodName = _g1208._g1272(line, namePos + name.Length, ElvaLin_g1206.None);

        // The slice length is namePos minus the extra characters the found expression has beyond
        // name, which is the expression's start.
        if (!line.AsSpan().Slice(0, namePos - (trimmedMethodName.Length - name.Length)).IsWhiteSpace())
        {
            return false;
        }

        var afterName = namePos + name.Length;
        // A closed parenthesised group right after the name is skipped, so "Item(0) = x" looks for
        // the operator after the ')'.
        if (_g1575._g1630(line, afterName) == '(' && _g290._g295(line, line.IndexOf('(', afterName)) > -1)
            afterName = _g290._g295(line, line.IndexOf('(', afterName)) + 1;
        var newSubstring = line.AsSpan()[afterName..].TrimStart();

        if (newSubstring.Length > 0)
        {
            // The plain '=' test comes first and excludes "==", so comparisons are not reported.
            // Compound operators are recognised by their first two characters, so "+= 1" gives
            // "+=". Any other text leaves the operator empty and the method returns false.
            if (newSubstring[0] == '=' && !_g558._g565(newSubstring, "=="))
            {
                assignmentOperator = "=";
            }
            else if (_g558._g565(newSubstring, "+="))
            {
                assignmentOperator = "+=";
            }
            else if (_g558._g565(newSubstring, "-="))
            {
                assignmentOperator = "-=";
            }
            else if (_g558._g565(newSubstring, "*="))
            {
                assignmentOperator = "*=";
            }
            else if (_g558._g565(newSubstring, "/="))
            {
                assignmentOperator = "/=";
            }
            else if (_g558._g565(newSubstring, "\\="))
            {
                assignmentOperator = "\\=";
            }
            else if (_g558._g565(newSubstring, "&="))
            {
                assignmentOperator = "&=";
            }
            else if (_g558._g565(newSubstring, "|="))
            {
                assignmentOperator = "|=";
            }
            else if (_g558._g565(newSubstring, "^="))
            {
                assignmentOperator = "^=";
            }
        }

        if (assignmentOperator.Length > 0)
        {
            // The operator is searched from afterName, so an occurrence inside the skipped
            // argument list is ignored. For "  x += y + 1" with name "x" at 2, and with the found
            // expression being just "x", the operator is "+=" and the value "y + 1".
            var nextEqualsSignIndex = _g558._g569(line, assignmentOperator, afterName);

            assignedValue = line[(nextEqualsSignIndex + assignmentOperator.Length)..].Trim();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Works like _g862 but starts at a known '(' and looks for an assignment operator after the
    /// group's closing ')'. It returns false at once when the trimmed text before the parenthesis
    /// is exactly the expression _g1208._g1272 finds ending there, meaning nothing but that
    /// expression precedes the '('.
    /// </summary>
    public static bool TryGetAssignmentAfterArguments(string line, int openParenPos, out string assignedValue, out string assignmentOperator)
    {
        assignedValue = "";
        assignmentOperator = "";

        var newMethodName = _g1208._g1272(line, openParenPos, ElvaLin_g1206.None);

        if (line.AsSpan()[..openParenPos].Trim().SequenceEqual(newMethodName.AsSpan()))
        {
            return false;
        }

        // e is the position the code treats as the closing parenthesis; -1 means the group does
        // not close and no assignment is reported.
        var e = _g290._g295(line, openParenPos);

        if (e > -1)
        {
            var newSubstring = line.AsSpan()[(e + 1)..].TrimStart();

            if (newSubstring.Length > 0)
            {
                // Operator recognition is the same as in _g862, with "==" kept out of the plain
                // '=' case.
                if (newSubstring[0] == '=' && !_g558._g565(newSubstring, "=="))
                {
                    assignmentOperator = "=";
                }
                else if (_g558._g565(newSubstring, "+="))
                {
                    assignmentOperator = "+=";
                }
                else if (_g558._g565(newSubstring, "-="))
                {
                    assignmentOperator = "-=";
                }
                else if (_g558._g565(newSubstring, "*="))
                {
                    assignmentOperator = "*=";
                }
                else if (_g558._g565(newSubstring, "/="))
                {
                    assignmentOperator = "/=";
                }
                else if (_g558._g565(newSubstring, "\\="))
                {
                    assignmentOperator = "\\=";
                }
                else if (_g558._g565(newSubstring, "&="))
                {
                    assignmentOperator = "&=";
                }
                else if (_g558._g565(newSubstring, "|="))
                {
                    assignmentOperator = "|=";
                }
                else if (_g558._g565(newSubstring, "^="))
                {
                    assignmentOperator = "^=";
                }
            }

            if (assignmentOperator.Length > 0)
            {
                // The operator is searched only after the closing parenthesis, so an '=' inside
                // the arguments cannot be taken for it.
                var c2 = _g558._g569(line, assignmentOperator, e + 1);

                assignedValue = line[(c2 + assignmentOperator.Length)..].Trim();

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the qualifier text before the name at namePos, or "" when the character before it,
    /// as _g1575._g1632 reports it, is '}' or ','. All other results are cached per line and
    /// position.
    /// </summary>
    public static string _g864(string line, int namePos)
    {
        // A cache hit returns the stored qualifier without looking at the line again.
        if (QualifierCache.TryGetValue(line + namePos.ToString(), out var existingVal))
        {
            return existingVal;
        }

        var l = _g1575._g1632(line, namePos - 1);

        // These empty results are not cached, so such lines are examined again on every call.
        if (l == '}' || l == ',')
        {
            return "";
        }

        // s is the trimmed expression _g1208._g1272 finds ending just before the name.
        var s = _g1208._g1272(line, namePos - 1, ElvaLin_g1206.None).Trim();

        // For a leading parenthesised group, the whole of s is the qualifier if the group spans
        // all of s or is directly followed by '.'. Otherwise the text after the group is returned,
        // so "(a) b" gives c = 2 and the result "b".
        if (s.StartsWith('('))
        {
            var c = _g290._g295(s, 0);

            if (c == s.Length - 1)
            {
                QualifierCache.TryAdd(line + namePos.ToString(), s);

                return s;
            }

            if (s[c + 1] == '.')
            {
                QualifierCache.TryAdd(line + namePos.ToString(), s);

                return s;
            }

            var remainder = s[(c + 1)..].TrimStart();

            QualifierCache.TryAdd(line + namePos.ToString(), remainder);

            return remainder;
        }
        else if (_g558._g565(s, $"{_g810._g847} "))
        {
            s = s[(_g810._g847.Length + 1)..];
        }

        QualifierCache.TryAdd(line + namePos.ToString(), s);

        return s;
    }

    /// <summary>
    /// Splits an expression into call parts, returning null when a trailing '&lt;' or parenthesis
    /// group cannot be located or the expression cannot be split. s1 is the name without trailing
    /// type arguments and s2 is those type arguments. c is the count _g780._g789 computes for s2,
    /// or 0 when there are none, and every lookup below receives it.
    /// </summary>
    public static CallExpressionParts? GetCallParts(string expression, out bool isConverted, bool skipFrameworkLookup = false)
    {
        isConverted = false;
        string s1, s2;
        int c;

        if (expression.EndsWith('>'))
        {
            // generics
            var gi = expression.IndexOf('<');

            if (gi == -1)
            {
                return null;
            }

            s1 = expression[..gi].TrimEnd();
            s2 = expression[gi..];

            c = _g780._g789(s2);
        }
        else if (expression.EndsWith(')'))
        {
            // startEndBracket is where _g290 places the opening of the final parenthesis group.
            // Only a VB "(Of ...)" group is split off, so for "Foo(x)" s1 stays "Foo(x)" and c
            // stays 0.
            var startEndBracket = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

            if (startEndBracket == -1)
            {
                return null;
            }

            // (Of 
            if (_g558.Copyright_LorriVik_g566(expression.AsSpan()[startEndBracket..], "(Of "))
            {
                s1 = expression[..startEndBracket].TrimEnd();
                s2 = expression[startEndBracket..];

                c = _g780._g789(s2);
            }
            else
            {
                s1 = expression;
                s2 = "";
                c = 0;
            }
        }
        else
        {
            s1 = expression;
            s2 = "";
            c = 0;
        }

        var tcompiled = false;

        // tcompiled marks s1 as something that is never replaced. That covers a dotted name (in
        // C++ mode also one with "::" or "->") only when it starts with _g810._g849 or
        // _g810._g850, plus an undotted known variable, field or constant. Other dotted names
        // still reach the lookups.
        if ((s1.Contains('.')) || (_g53._g78 == _g52.CPlusCode && (s1.Contains("::") || s1.Contains("->"))))
        {
            // use of .  :: or -> indicates a complex expression (reference to a field, a method, or an enum type)
            if (_g558._g565(s1, _g810._g849) || _g558._g565(s1, _g810._g850))
            {
                tcompiled = true;
            }
        }
        else if (UserCodeModel.Instance.IsKnownVariable(s1) || UserCodeModel.Instance.IsKnownField(s1))
        {
            tcompiled = true;
        }
        else if (UserCodeModel.Instance.IsConstant(s1))
        {
            // a constant value

            tcompiled = true;
        }

        if (!tcompiled)
        {
            string converted;

            // Lookups run in a fixed order (user delegate, framework property, framework method),
            // and the first hit wins. A hit sets isConverted and returns the replacement name with
            // s2 as its type-argument text and an empty remainder. skipFrameworkLookup limits this
            // to the delegate lookup.
            if (UserCodeModel.Instance.TryGetDelegate(s1, c, out var delegateMapping))
            {
                isConverted = true;

                return new CallExpressionParts(delegateMapping.FullName, s2, "");
            }
            else if (!skipFrameworkLookup)
            {
                if (FrameworkModel.Instance.TryGetPropertyReplacement(s1, c, out converted))
                {
                    isConverted = true;

                    return new CallExpressionParts(converted, s2, "");
                }
                else if (FrameworkModel.Instance.TryGetMethodReplacement(s1, c, out converted))
                {
                    isConverted = true;

                    return new CallExpressionParts(converted, s2, "");
                }
            }
        }

        string leftPart, methodParamsText, remainder;

        // Otherwise the expression is split using the case-sensitivity setting from AppCore. A
        // failed split yields null, and isConverted stays false on this path.
        if (CallExpressionParser.TrySplit(expression, out leftPart, out methodParamsText, out remainder, false, AppCore.IsCaseInsensitive))
        {
            // has method params

            if (methodParamsText.Length == 0)
            {
                // With empty argument text, a name left by StripLeadingQualifiers is preferred;
                // only when that is empty does GetMethodKey build the key with a count of 0.
                var t = CallExpressionParser.StripLeadingQualifiers(leftPart);

                if (t.Length > 0)
                {
                    return new CallExpressionParts(t, methodParamsText, remainder);
                }

                return new CallExpressionParts(CallExpressionParser.GetMethodKey(leftPart, 0), methodParamsText, remainder);
            }

            // For non-empty arguments, the key is built from leftPart and the count _g780._g789
            // gives for the argument text.
            var methodParamsTextLength = _g780._g789(methodParamsText);

            return new CallExpressionParts(CallExpressionParser.GetMethodKey(leftPart, methodParamsTextLength), methodParamsText, remainder);
        }

        return null;
    }

    /// <summary>
    /// Main matcher for a name with a known signature and containing type. Unlike the first
    /// matcher, it also returns the type-argument text and fails when a found qualifier cannot be
    /// located in the line. It refuses unqualified names at Global scope. For qualified
    /// non-constructor references at class or global scope, it checks the qualifier against
    /// typeName or the framework.
    /// </summary>
    public static bool Copyright_LorriVik_g866(string line, string methodName,
        int namePos, _g334 scope, string typeName, int typeParameterCount, IReadOnlyList<string> baseTypeNames, out string qualifier,
        out int startPos, out int endPos, out string typeArguments, bool skipTypeCheck, string containingNamespace, Copyright_LorriVik_g346? signature, bool checkAssignment, _g332 origin,
        IReadOnlyList<_g2735> parameters, bool checkArgumentTypes, bool checkUnqualifiedArgumentTypes, bool excludeInvocationWithArguments = false, bool allowDelegateAssignment = false)
    {
        if (_g798.Copyright_LorriVik_g806(line, namePos))
        {
            qualifier = _g864(line, namePos);

            if (qualifier.Length > 0)
            {
                startPos = _g558._g574(line, qualifier, namePos - 1);

                if (startPos == -1)
                {
                    endPos = -1;

                    typeArguments = "";

                    return false;
                }
            }
            else
            {
                startPos = -1;
                endPos = -1;

                typeArguments = "";

                return false;
            }
        }
        else
        {
            qualifier = "";
            startPos = namePos;
        }

        // typeArguments stays "" unless a closed "(Of ...)" or "<...>" group follows the name;
        // when set it includes its brackets, for example "<int>" or "(Of T)".
        typeArguments = "";

        // A property signature whose _g352 is 0 takes a following "()" into the span only when it
        // is empty: "Prop()" covers both parentheses, while "Prop(x)" ends the span at the name.
        if (signature != null && signature.IsProperty && signature._g352 == 0)
        {
            if (namePos + methodName.Length < line.Length && _g1575._g1630(line, namePos + methodName.Length) == '(')
            {
                var startParen = line.IndexOf('(', namePos + methodName.Length);

                if (signature != null && signature._g352 == 0)
                {
                    if (_g1575._g1630(line, startParen + 1) == ')')
                    {
                        endPos = 1 + line.IndexOf(')', startParen + 1);
                    }
                    else
                    {
                        endPos = namePos + methodName.Length;
                    }
                }
                else
                {
                    endPos = 1 + _g290._g295(line, startParen);
                }
            }
            else
            {
                endPos = namePos + methodName.Length;
            }
        }
        else
        {
            // All other signatures use the same span rules as the first matcher and additionally
            // record the type-argument text.
            var s = namePos + methodName.Length;

            if (s < line.Length)
            {
                var ch = _g1575._g1630(line, s);

                if (ch == '(')
                {
                    var gi = line.IndexOf('(', s);
                    var endParen = _g290._g295(line, gi);

                    if (_g1575.Copyright_LorriVik_g1591(line, gi, "(Of ", false, true))
                    {
                        if (endParen == -1)
                        {
                            endPos = s;
                        }
                        else
                        {
                            typeArguments = line[gi..(endParen + 1)];

                            if (endParen + 1 < line.Length && _g1575._g1630(line, endParen + 1) == '(')
                            {
                                gi = line.IndexOf('(', endParen + 1);

                                endPos = 1 + _g290._g295(line, gi);
                            }
                            else
                            {
                                endPos = endParen + 1;
                            }
                        }
                    }
                    else
                    {
                        endPos = endParen + 1;
                    }
                }
                else if (ch == '<')
                {
                    var gi = line.IndexOf('<', s);
                    var endAngleBracket = _g290._g313(line, gi);

                    if (endAngleBracket == -1)
                    {
                        endPos = s;
                    }
                    else
                    {
                        typeArguments = line[gi..(endAngleBracket + 1)];

                        if (endAngleBracket + 1 < line.Length && _g1575._g1630(line, endAngleBracket + 1) == '(')
                        {
                            var gi2 = line.IndexOf('(', endAngleBracket + 1);

                            endPos = 1 + _g290._g295(line, gi2);
                        }
                        else
                        {
                            endPos = endAngleBracket + 1;
                        }
                    }
                }
                else
                {
                    endPos = s;
                }
            }
            else
            {
                endPos = s;
            }
        }

        if (endPos <= namePos)
        {
            return false;
        }

        // An unqualified reference never matches in Global scope, so only qualified ones get past
        // this point there.
        if (qualifier.Length == 0 && scope == _g334.Global)
        {
            return false;
        }

        // Any exception thrown by the exclusion or type checks is caught here, and the method goes
        // on to return true with the positions already set above.
        try
        {
            if (ShouldExclude(line, namePos, methodName, qualifier, false, checkAssignment, origin, scope, signature, parameters,
                checkArgumentTypes, checkUnqualifiedArgumentTypes, excludeInvocationWithArguments, allowDelegateAssignment))
            {
                return false;
            }

            // The qualifier type test applies only to qualified, non-constructor references in
            // ClassLevel or Global scope; Local scope and constructors pass once ShouldExclude
            // accepts them.
            if (qualifier.Length > 0)
            {
                if (signature == null || !signature.IsConstructor)
                {
                    if (scope == _g334.ClassLevel || scope == _g334.Global)
                    {
                        // With no typeName to compare, the framework test decides; otherwise
                        // IsSameTypeQualifier decides unless skipTypeCheck is set.
                        if (typeName.Length == 0)
                        {
                            if (IsUnqualifiedFrameworkCall(line, qualifier, methodName, namePos))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // The signature's IsInstanceMember flag is passed as
                            // IsSameTypeQualifier's isTypeQualifier argument; a null signature
                            // passes false.
                            var includeNested = signature != null && signature.IsInstanceMember;

                            if (!skipTypeCheck && !IsSameTypeQualifier(scope, typeName, typeParameterCount, baseTypeNames, includeNested, qualifier, containingNamespace, origin, signature))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        return true;
    }

    /// <summary>
    /// Name-only matcher with no signature. The span always ends right after the name, and
    /// ShouldExclude runs with isNameOnly true and null signature and parameters. isTypeQualifier
    /// is passed straight through to IsSameTypeQualifier.
    /// </summary>
    public static bool _g867(string line, string methodName,
     int namePos, _g334 scope, bool isTypeQualifier, string typeName, int typeParameterCount, IReadOnlyList<string> baseTypeNames, out string qualifier,
     out int startPos, out int endPos, bool skipTypeCheck, string containingNamespace, bool checkAssignment, _g332 origin, bool allowDelegateAssignment = false)
    {
        if (_g798.Copyright_LorriVik_g806(line, namePos))
        {
            qualifier = _g864(line, namePos);

            if (qualifier.Length > 0)
            {
                startPos = _g558._g574(line, qualifier, namePos - 1);

                if (startPos == -1)
                {
                    endPos = -1;

                    return false;
                }
            }
            else
            {
                startPos = -1;
                endPos = -1;

                return false;
            }
        }
        else
        {
            qualifier = "";
            startPos = namePos;
        }

        endPos = namePos + methodName.Length;

        // Scope and qualification must agree: an unqualified name fails in Global scope and a
        // qualified one fails in Local scope, while a ClassLevel scope passes this test either
        // way.
        if (qualifier.Length == 0 ? scope == _g334.Global : scope == _g334.Local)
        {
            return false;
        }

        // As in the main matcher, exceptions from these checks are caught and the result is true.
        try
        {
            if (ShouldExclude(line, namePos, methodName, qualifier, true, checkAssignment, origin, scope, null, null, false, false, false, allowDelegateAssignment))
            {
                return false;
            }

            if (qualifier.Length > 0)
            {
                if (typeName.Length == 0)
                {
                    if (IsUnqualifiedFrameworkCall(line, qualifier, methodName, namePos))
                    {
                        return false;
                    }
                }
                else if (!skipTypeCheck && !IsSameTypeQualifier(scope, typeName, typeParameterCount, baseTypeNames, isTypeQualifier, qualifier, containingNamespace, origin, null))
                {
                    return false;
                }
            }
        }
        catch (Exception)
        {
        }

        return true;
    }

    /// <summary>
    /// Unqualified name-only test at Local scope with user-code origin. It computes no span and
    /// returns true exactly when ShouldExclude finds nothing to exclude.
    /// </summary>
    public static bool _g868(string line, string methodName, int namePos, bool checkAssignment, bool allowDelegateAssignment = false)
    {
        if (ShouldExclude(line, namePos, methodName, "", true, checkAssignment, _g332.UserCode, _g334.Local, null, null, false, false, false, allowDelegateAssignment))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Decides from the word directly before an unqualified name. When _g810._g840 accepts the
    /// word, the _g810._g847 word excludes any non-constructor signature. The listed C# modifiers
    /// and "as"/"is" exclude regardless of signature, and VB "AddressOf" and "Of" always exclude.
    /// </summary>
    private static bool IsExcludedByPrecedingWord(string line, string precedingWord,
        Copyright_LorriVik_g346? signature, string methodName, int namePos)
    {
        if (_g810._g840(precedingWord))
        {
            if (signature == null || !signature.IsConstructor)
            {
                if (precedingWord == _g810._g847)
                {
                    return true;
                }
            }

            switch (precedingWord)
            {
                case "private":
                case "public":
                case "static":
                case "protected":
                case "internal":
                case "abstract":
                case "const":
                case "readonly":
                case "as":
                case "is":
                case "sealed":
                case "override":
                    return true;
            }
        }

        if (precedingWord == "AddressOf")
        {
            // VB "AddressOf <funcName>"

            return true;
        }
        else if (precedingWord == "Of")
        {
            return true;
        }
        else if (precedingWord == "Is" || precedingWord == "IsNot")
        {
            // "Is"/"IsNot" exclude only when the text at namePos differs from methodName under
            // ordinal comparison, for instance in letter case, and a "TypeOf" appears earlier in
            // the line.
            if (!line.AsSpan().Slice(namePos, methodName.Length).SequenceEqual(methodName.AsSpan()))
            {
                var typeOfIndex = _g1575._g1617(line, "TypeOf", 0, true);

                if (typeOfIndex > -1 && typeOfIndex < namePos)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Signature-driven exclusions for a full (not name-only) reference, reached only with a
    /// non-null signature. The checks run in order: a class-level name that is a known type, text
    /// before the expression, the _g352 == 0 cases, an operator right after the name, then argument
    /// count, named-argument and argument-type tests, and finally a call chained with '.'.
    /// </summary>
    private static bool IsExcludedBySignature(string line, Copyright_LorriVik_g346? signature,
        int namePos, int startPos, string methodName, string qualifier, char ch, int afterNamePos, IReadOnlyList<_g2735>? parameters, bool allowDelegateAssignment, bool excludeInvocationWithArguments,
        bool checkArgumentTypes, bool checkUnqualifiedArgumentTypes, _g334 scope)
    {
        // An unqualified class-level name that is also a known type is excluded whatever else the
        // line holds.
        if (qualifier.Length == 0 && scope == _g334.ClassLevel && signature != null)
        {
            // may be a constructor

            if (UserCodeModel.Instance.IsKnownType(methodName))
            {
                return true;
            }
        }

        // When other text precedes the expression, a signature that is none of property, _g347 or
        // constructor is excluded. The exceptions are text ending with "->" or "=>", or text that
        // contains '(' and for which _g558._g562 gives "for(".
        if (startPos > 0)
        {
            if (!signature.IsProperty && !signature._g347 && !signature.IsConstructor)
            {
                var leftPart = line[..startPos].Trim();

                if (leftPart.Length > 0)
                {
                    if (!_g558._g567(leftPart, "->") && !_g558._g567(leftPart, "=>"))
                    {
                        if (leftPart.IndexOf('(') <= -1 || _g558._g562(leftPart) != "for(")
                        {
                            return true;
                        }
                    }
                }
            }

            // Separately, a non-constructor preceded by the _g810._g847 word is excluded.
            if (!signature.IsConstructor && _g1575._g1592(line, startPos - 1, _g810._g847, true, true))
            {
                return true;
            }
        }

        // When _g352 is 0 and allowDelegateAssignment is set, a non-empty argument list is
        // excluded if excludeInvocationWithArguments is set. It is also excluded when the
        // expression fills the whole statement. Without allowDelegateAssignment, any non-empty
        // argument list excludes.
        if (signature._g352 == 0)
        {
            if (ch == '(' && allowDelegateAssignment)
            {
                // may still be for delegation method invoke assignment

                var gi = line.IndexOf('(', namePos);
                var endParen = _g290._g295(line, gi);

                if (endParen > -1 && _g290._g292(line, gi, endParen).Length > 0)
                {
                    if (excludeInvocationWithArguments)
                    {
                        return true;
                    }

                    var matchEnd = _g290.ElvaLin_g311(line, gi);

                    // Comparing the span length from startPos to the group's end with the trimmed
                    // line length tests whether the expression is the entire statement, such as
                    // "obj.Run(x)" alone on a line.
                    if (line.AsSpan().Slice(startPos, 1 + matchEnd - startPos).Length == line.AsSpan().Trim().Length)
                    {
                        return true;
                    }
                }
            }
            else if (ch == '(' && !allowDelegateAssignment)
            {
                var gi = line.IndexOf('(', namePos);

                if (_g290._g292(line, gi).Length > 0)
                {
                    return true;
                }
            }
            else if (qualifier.Length > 0)
            {
                // Without a '(', the match is excluded when the span's text from qualifier through
                // name is a known member path, or when an unqualified name is a known field or
                // variable.
                var fullMethodName_ = line[startPos..afterNamePos];

                if (UserCodeModel.Instance.IsKnownMemberPath(fullMethodName_))
                {
                    return true;
                }
            }
            else
            {
                if (UserCodeModel.Instance.IsKnownField(methodName))
                {
                    return true;
                }

                if (UserCodeModel.Instance.IsKnownVariable(methodName, out var _))
                {
                    return true;
                }
            }
        }

        // isDelegation means a property whose signature has a non-zero _g352, and the tests below
        // treat it like a method.
        var isDelegation = signature.IsProperty && signature._g352 > 0;

        if (!signature.IsProperty || isDelegation)
        {
            if (line.Length > afterNamePos)
            {
                // ignore comparisons such as:

                // If invokedMethod <> _nextKVP.Value Then

                var substr = line.AsSpan()[afterNamePos..].Trim();

                // The two characters after the name decide. "==", "!=", "<=" and ">=" exclude
                // unless the signature has _g347 or isDelegation holds, any other "?=" such as
                // "+=" always excludes, and a lone leading '=' excludes. So "Foo = 1" and "Foo +=
                // 1" are excluded, and "Foo == x" is excluded only for plain methods.
                if (substr.Length >= 2)
                {
                    if (substr[1] == '=')
                    {
                        if (substr[0] == '=' || substr[0] == '!' || substr[0] == '<' || substr[0] == '>')
                        {
                            if (!signature._g347 && !isDelegation)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else if (substr[0] == '=')
                    {
                        return true;
                    }
                }

                // extractedExpression is the position the code treats as the argument list's
                // opening parenthesis, or -1 when _g1208._g1249 finds none.
                var extractedExpression = _g1208._g1249(line, namePos, methodName, out var methodParamsText_);

                if (extractedExpression > -1)
                {
                    // has method params

                    if (signature._g352 > 0)
                    {
                        var cleanMethodParamsText = _g290._g292(line, extractedExpression);

                        // Arguments are counted by splitting on ',', and an empty list counts as
                        // 0. _g353, _g352 and _g354 are used the way MatchesArgumentCount uses its
                        // minimum, maximum and hasParamArray. With _g353 = 1 and _g352 = 2,
                        // "Foo()" is excluded, and "Foo(a, b, c)" is excluded unless _g354 is set.
                        var exprParamCount = cleanMethodParamsText.Length == 0 ? 0 : _g1575.Copyright_LorriVik_g1611(cleanMethodParamsText, ',', false).Count;

                        if (exprParamCount < signature._g353)
                        {
                            return true;
                        }

                        if (exprParamCount > signature._g352)
                        {
                            if (!signature._g354)
                            {
                                return true;
                            }
                        }
                        else if (parameters != null)
                        {
                            // Named arguments are reordered against parameters only when the count
                            // fits, and a keyword reported by Reorder excludes the match. The
                            // reordered text feeds the argument-type test, which runs when
                            // checkArgumentTypes is set or, for unqualified names, when
                            // checkUnqualifiedArgumentTypes is set.
                            NamedArguments.Reorder(ref cleanMethodParamsText, signature._g352, parameters, out var orRefIndexes, out var hasKeyword);

                            if (hasKeyword)
                            {
                                return true;
                            }

                            if (checkArgumentTypes || (checkUnqualifiedArgumentTypes && qualifier.Length == 0))
                            {
                                if (cleanMethodParamsText.Length > 0)
                                {
                                    var cleanParams = _g1575.Copyright_LorriVik_g1611(cleanMethodParamsText, ',', false);

                                    // A true result from OverloadRegistry._g517 for the split
                                    // arguments excludes the match.
                                    if (OverloadRegistry._g517(cleanParams, signature, parameters))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // For a signature without _g347 that is not isDelegation, a call whose closing
                    // ')' is directly followed by '.', as in "Foo(x).Bar", is excluded.
                    if (!signature._g347 && !isDelegation)
                    {
                        var closingParen = _g290._g295(line, extractedExpression);

                        if (closingParen > -1 && closingParen + 1 < line.Length)
                        {
                            if (line[closingParen + 1] == '.')
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    // Without an argument list, the match is excluded when _g353 is above 0, or
                    // when the signature has neither _g347 nor IsProperty.
                    if (signature._g353 > 0)
                    {
                        return true;
                    }

                    if (!signature._g347 && !signature.IsProperty)
                    {
                        return true;
                    }
                }
            }
            else if (signature._g353 > 0)
            {
                // no params
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Name-only counterpart of the signature checks. A following '(' excludes outright unless
    /// allowDelegateAssignment is set; in that case only a non-empty argument list whose expression
    /// fills the whole trimmed line excludes. An unqualified class-level name that is a known field
    /// is also excluded.
    /// </summary>
    private static bool IsExcludedNameReference(string line, char ch, bool allowDelegateAssignment,
        int namePos, int startPos, string qualifier, string methodName, _g334 scope)
    {
        if (ch == '(')
        {
            if (allowDelegateAssignment)
            {
                // may still be for delegation method invoke assignment

                var gi = line.IndexOf('(', namePos);
                var endParen = _g290._g295(line, gi);

                if (endParen > -1 && _g290._g292(line, gi, endParen).Length > 0)
                {
                    var matchEnd = _g290.ElvaLin_g311(line, gi);

                    if (line.AsSpan().Slice(startPos, 1 + matchEnd - startPos).Length == line.AsSpan().Trim().Length)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }
        }

        if (qualifier.Length == 0 && scope == _g334.ClassLevel)
        {
            if (UserCodeModel.Instance.IsKnownField(methodName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Context checks for unqualified names, where each matched pattern excludes the name. For a
    /// full reference they run only when a signature is known and is a property or has a _g353 of
    /// 0; otherwise the method returns false at once.
    /// </summary>
    private static bool IsExcludedByContext(string line, Copyright_LorriVik_g346? signature, bool isNameOnly,
        char ch, int namePos, string methodName, int afterNamePos, string precedingWord)
    {
        if (!isNameOnly)
        {
            if (signature == null || !signature.IsProperty && signature._g353 != 0)
            {
                return false;
            }
        }

        // optimization for skipping common cases

        if (namePos > 1 && DeclarationDetector.IsDeclarationContext(line, methodName, namePos))
        {
            return true;
        }

        string leftPart;
        char prevChar;

        if (namePos > 0)
        {
            leftPart = line[..namePos].TrimEnd();
            prevChar = _g1575._g1632(line, namePos - 1);
        }
        else
        {
            leftPart = "";
            prevChar = '\0';
        }

        if (prevChar == '=')
        {
            // After "==" or "!=" in text holding "TypeOf", the text between "TypeOf" and the
            // comparison is tested with _g798._g803, and the name is excluded when that test
            // passes.
            if (_g558._g567(leftPart, "==") || _g558._g567(leftPart, "!="))
            {
                var typeOfIndex = _g1575._g1617(leftPart, "TypeOf", 0, true);

                if (typeOfIndex > -1)
                {
                    var typeVariable = leftPart[..(leftPart.LastIndexOf('=') - 1)];
                    var typeName = typeVariable.TrimEnd()[(typeOfIndex + "TypeOf".Length)..].Trim();

                    if (_g798._g803(typeName))
                    {
                        return true;
                    }
                }
            }
        }
        else if (_g53._g54 && isNameOnly)
        {
            // When _g53._g54 holds, a name-only reference directly inside "default(" is excluded;
            // "foreach (" below does the same for name-only references regardless of that setting.
            if (prevChar == '(' && _g1575._g1592(leftPart, leftPart.Length - 1, "default(", false, true))
            {
                return true;
            }
        }

        if (isNameOnly)
        {
            if (prevChar == '(' && _g1575._g1592(leftPart, leftPart.Length - 1, "foreach (", false, true))
            {
                return true;
            }
        }

        if (afterNamePos < line.Length)
        {
            if (ch == '>' || ch == ',' || ch == '<')
            {
                // A name inside angle brackets, right after '<' or ',' and followed by '>', ',' or
                // '<', sits in a type-argument list, as in "Dictionary<Foo, Bar>", and is
                // excluded.
                if (namePos > 0 && _g290._g302(line, namePos, _g288.Angle) && (prevChar == '<' || prevChar == ','))
                {
                    return true;
                }
            }
            else if (ch == ')')
            {
                // A name alone in parentheses is excluded when the word after the ')' is rejected
                // by both _g810._g840 and the second _g810 word test, as in "(Foo)bar".
                if (namePos > 0 && prevChar == '(')
                {
                    var endCloseParen = line.IndexOf(')', afterNamePos);

                    if (endCloseParen + 1 < line.Length && _g798._g799(_g1575._g1630(line, endCloseParen + 1)))
                    {
                        var nextWord1 = _g798._g808(line, endCloseParen + 1);

                        if (!_g810._g840(nextWord1) && !_g810.ElvaLin_g841(nextWord1))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        if (namePos > 1)
        {
            // "typeof(" and "GetType(" directly before the name exclude it, unless they are
            // themselves member calls such as ".GetType(".
            if (_g1575._g1632(line, namePos - 1) == '(' && _g1575._g1592(line, namePos - 1, "typeof(", false, true) && !_g1575._g1592(line, namePos - 1, ".typeof(", false, true))
            {
                return true;
            }

            if (_g1575._g1632(line, namePos - 1) == '(' && _g1575._g1592(line, namePos - 1, "GetType(", false, true) && !_g1575._g1592(line, namePos - 1, ".GetType(", false, true))
            {
                return true;
            }

            // With no preceding word and whitespace after the name, the next word must be one of
            // the listed C# or VB keywords. So "Foo Then" stays eligible, while "Foo bar" or a
            // name with no following word is excluded.
            if (precedingWord.Length == 0 && char.IsWhiteSpace(ch))
            {
                // word after ch
                var lastWord1 = _g798._g808(line, afterNamePos);

                if (lastWord1.Length == 0)
                {
                    return true;
                }

                var match = false;

                if (!match)
                {
                    if (lastWord1 == "is" || lastWord1 == "as" || lastWord1 == "in" || lastWord1 == "switch")
                    {
                        match = true;
                    }
                }

                if (!match)
                {
                    switch (lastWord1)
                    {
                        case "Is":
                        case "In":
                        case "Or":
                        case "As":
                        case "IsNot":
                        case "OrElse":
                        case "And":
                        case "AndAlso":
                        case "Then":
                            match = true;
                            break;
                    }
                }

                if (!match)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Constructor references: with no preceding word, only _g810._g849 or _g810._g850 can be kept,
    /// and only when the _g1575 check of methodName at index 0 succeeds. Any preceding word other
    /// than _g810._g847 excludes the match.
    /// </summary>
    private static bool IsExcludedConstructorCall(string line, string precedingWord, string methodName)
    {
        if (precedingWord.Length == 0)
        {
            if (methodName == _g810._g849 || methodName == _g810._g850)
            {
                if (!_g1575.Copyright_LorriVik_g1591(line, 0, methodName, true, true))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        else if (precedingWord != _g810._g847)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Removes a closed "&lt;...&gt;" or "(Of ...)" group directly after the name from the caller's
    /// copy of the line, so later checks see the name followed by its argument list;
    /// "Foo&lt;int&gt;(a)" becomes "Foo(a)". Text before afterNamePos is untouched, so namePos
    /// stays valid.
    /// </summary>
    private static bool RemoveTypeArguments(ref string line, int afterNamePos,
        char ch)
    {
        if (afterNamePos < line.Length)
        {
            if (ch == '<')
            {
                // generics
                var gi = line.IndexOf('<', afterNamePos);
                var endAngleBracket = _g290._g313(line, gi);

                if (endAngleBracket > -1)
                {
                    line = line.Remove(gi, 1 + endAngleBracket - gi);

                    return true;
                }
            }
            else if (ch == '(')
            {
                if (_g1575.Copyright_LorriVik_g1591(line, afterNamePos, "(Of ", true, true))
                {
                    var gi = line.IndexOf('(', afterNamePos);
                    var endParen = _g290._g295(line, gi);

                    if (endParen > -1)
                    {
                        line = line.Remove(gi, 1 + endParen - gi);

                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Central filter shared by all matchers, where true means the occurrence must not be matched.
    /// Steps run in order: type-argument removal, VB ":=", the optional assignment-side test, and
    /// System qualifiers. Then come the preceding-word and context tests for unqualified names, and
    /// last the name-only or signature-specific tests. Edits to line made here stay local to this
    /// call.
    /// </summary>
    public static bool ShouldExclude(
        string line, int namePos, string methodName, string qualifier,
        bool isNameOnly, bool checkAssignment, _g332 origin, _g334 scope, Copyright_LorriVik_g346? signature,
        IReadOnlyList<_g2735>? parameters, bool checkArgumentTypes, bool checkUnqualifiedArgumentTypes, bool excludeInvocationWithArguments = false, bool allowDelegateAssignment = false)
    {
        var s = namePos + methodName.Length;
        var ch = _g1575._g1630(line, s);

        if (!isNameOnly)
        {
            // Only full references have type arguments removed. A removal excludes the match when
            // there is no signature, when the signature is a property, or when it is neither
            // generic nor a constructor. ch is read again so later tests see the character after
            // the removed group.
            var didRemove = RemoveTypeArguments(ref line, s, ch);

            if (didRemove)
            {
                if (signature == null || signature.IsProperty)
                {
                    return true;
                }

                if (!signature.IsGeneric && !signature.IsConstructor)
                {
                    return true;
                }

                ch = _g1575._g1630(line, s);
            }
        }

        // A ":=" after the name is VB named-argument syntax, "Name:=value", and excludes the
        // match.
        if (ch == ':')
        {
            if (_g1575.Copyright_LorriVik_g1591(line, s, ":=", true, true))
            {
                return true;
            }
        }

        // checkAssignment puts the name on the value side of the first '='. A name-only reference
        // may sit left of that '=' only when followed by '=' or ','; with no '=', ch must be '\0',
        // ';' or ','. A full reference needs an '=' before namePos: "y = Foo()" passes, while
        // "Foo() = y" and "Foo()" fail.
        if (checkAssignment)
        {
            if (isNameOnly)
            {
                var findFirstEqualsChar = _g1575._g1614(line, '=', 0);

                if (findFirstEqualsChar > -1)
                {
                    if (namePos < findFirstEqualsChar && ch != '=' && ch != ',')
                    {
                        return true;
                    }
                }
                else
                {
                    // not assigned to a variable

                    if (ch != '\0' && ch != ';' && ch != ',')
                    {
                        return true;
                    }
                }
            }
            else
            {
                var findFirstEqualsChar = _g1575._g1614(line, '=', 0);

                if (findFirstEqualsChar == -1)
                {
                    return true;
                }
                else if (namePos < findFirstEqualsChar)
                {
                    return true;
                }
            }
        }

        // A qualifier of exactly "System" always excludes; one starting with "System." excludes
        // unless origin is ConvertCast.
        if (qualifier.Length > 0)
        {
            if (qualifier == "System")
            {
                return true;
            }
            else if (origin != _g332.ConvertCast && qualifier.IndexOf('.') > -1 && _g558._g565(qualifier, "System."))
            {
                return true;
            }
        }

        string identifier;
        int matchIndex;

        // identifier is the word before the expression. That is the word before the name when
        // unqualified, or the word before the qualifier (found again from namePos - 1) only for
        // constructors, and it is empty otherwise or when namePos is 0 or 1. matchIndex is the
        // expression's start and is passed on as startPos.
        if (namePos > 1)
        {
            if (qualifier.Length > 0)
            {
                matchIndex = _g558._g574(line, qualifier, namePos - 1);

                if (signature != null && signature.IsConstructor)
                {
                    identifier = _g798._g804(line, matchIndex - 1);
                }
                else
                {
                    identifier = "";
                }
            }
            else
            {
                identifier = _g798._g804(line, namePos - 1);
                matchIndex = namePos;
            }
        }
        else
        {
            identifier = "";
            matchIndex = namePos;
        }

        // Preceding-word and context tests apply only to unqualified names; qualified ones go
        // straight to the name-only or signature tests.
        if (qualifier.Length == 0)
        {
            if (identifier.Length > 0)
            {
                if (IsExcludedByPrecedingWord(line, identifier, signature, methodName, namePos))
                {
                    return true;
                }
            }

            if (IsExcludedByContext(line, signature, isNameOnly, ch, namePos, methodName, s, identifier))
            {
                return true;
            }
        }

        // Name-only references get IsExcludedNameReference. Full references are checked only when
        // a signature is known: constructors first through IsExcludedConstructorCall, then all of
        // them through IsExcludedBySignature. A full reference with a null signature passes this
        // stage.
        if (isNameOnly)
        {
            if (IsExcludedNameReference(line, ch, allowDelegateAssignment, namePos, matchIndex, qualifier, methodName, scope))
            {
                return true;
            }
        }
        else if (signature != null)
        {
            if (signature.IsConstructor)
            {
                if (IsExcludedConstructorCall(line, identifier, methodName))
                {
                    return true;
                }
            }

            if (IsExcludedBySignature(line, signature, namePos, matchIndex, methodName, qualifier, ch, s, parameters, allowDelegateAssignment, excludeInvocationWithArguments, checkArgumentTypes, checkUnqualifiedArgumentTypes, scope))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Splits a member-access expression into qualifier and member name. expression is trimmed and
    /// has a trailing ElementAt/ElementAtOrDefault call removed in place, and that edited text is
    /// both what the caller gets back and the cache key. The parts stay empty for empty input, for
    /// input starting with neither an identifier character nor '(', and for a parenthesised start
    /// followed by an identifier character, such as "(x)y".
    /// </summary>
    public static void SplitMemberAccess(ref string expression, out string memberName, out string qualifier,
        out bool isQualified, out bool removedElementAt)
    {
        memberName = "";
        qualifier = "";
        isQualified = false;
        removedElementAt = false;

        expression = expression.Trim();

        if (expression.Length == 0)
        {
            return;
        }

        removedElementAt = RemoveElementAtCall(ref expression);

        var ch = expression[0];

        if (!_g798._g799(ch))
        {
            if (ch != '(')
            {
                return;
            }
        }

        // exclude:
        // (Await ...
        // (If(...
        if (ch == '(')
        {
            var endParen_ = _g290._g295(expression, 0);

            if (endParen_ > -1 && endParen_ < expression.Length - 1 && _g798._g799(_g1575._g1630(expression, endParen_ + 1)))
            {
                return;
            }
        }

        var p0Stripped = expression;

        if (MemberAccessCache.TryGetValue(expression, out var existingArrayVal))
        {
            qualifier = existingArrayVal.Qualifier;
            isQualified = existingArrayVal.IsQualified;
            memberName = existingArrayVal.MemberName;

            return;
        }

        // A trailing "[...]" is dropped. If its opening bracket is at 0 or not found, the method
        // returns with empty parts and caches nothing.
        if (p0Stripped.EndsWith(']'))
        {
            var gi_ = _g290.ElvaLin_g301(p0Stripped, p0Stripped.Length - 1);

            if (gi_ > 0)
            {
                p0Stripped = p0Stripped[..gi_].TrimEnd();
            }
            else
            {
                return;
            }
        }

        // A trailing "(...)" group is dropped next, together with a ".Item" just before it, so
        // "a.b.Item(0)" reduces to "a.b". A group opening at 0 or not found again ends the method
        // uncached.
        if (p0Stripped.EndsWith(')'))
        {
            var gi_ = _g290.Copyright_LorriVik_g296(p0Stripped, p0Stripped.Length - 1);

            if (gi_ > 0)
            {
                p0Stripped = p0Stripped[..gi_].TrimEnd();

                if (_g558._g567(p0Stripped, ".Item"))
                {
                    p0Stripped = p0Stripped[..^".Item".Length];
                }
            }
            else
            {
                return;
            }
        }

        // One more trailing "<...>" or "(Of ...)" group is removed, so "a.Foo(Of T)(1)" becomes
        // "a.Foo(Of T)" above and "a.Foo" here.
        if (p0Stripped.Length > 0)
        {
            if (p0Stripped.EndsWith('>'))
            {
                // generics
                var gi_ = _g290._g314(p0Stripped, p0Stripped.Length - 1);

                if (gi_ > -1)
                {
                    p0Stripped = p0Stripped[..gi_].TrimEnd();
                }
            }
            else if (p0Stripped.EndsWith(')'))
            {
                var gi_ = _g290.Copyright_LorriVik_g296(p0Stripped, p0Stripped.Length - 1);

                if (gi_ > -1)
                {
                    if (_g1575.Copyright_LorriVik_g1591(p0Stripped, gi_, "(Of ", false, true))
                    {
                        // (Of 
                        p0Stripped = p0Stripped[..gi_].TrimEnd();
                    }
                }
            }
        }

        // matchIndex is the '.' position _g1575._g1619 reports. A dotted text that is a known
        // field as a whole becomes the member name with no qualifier.
        var matchIndex = _g1575._g1619(p0Stripped, '.', -1);

        if (matchIndex > -1)
        {
            if (UserCodeModel.Instance.IsKnownField(p0Stripped))
            {
                memberName = p0Stripped;

                MemberAccessCache.TryAdd(expression, new MemberAccessParts(qualifier, isQualified, memberName));

                return;
            }

            var lastWord = p0Stripped[(matchIndex + 1)..];

            // The member name comes from the text after the dot only when the expression
            // _g1208._g1273 finds at the dot equals that text. The qualifier is the expression
            // _g1208._g1272 finds before the dot.
            if (_g1208._g1273(p0Stripped, matchIndex, ElvaLin_g1206.None) == lastWord)
            {
                memberName = _g798._g807(lastWord, 0);

                qualifier = _g1208._g1272(p0Stripped, matchIndex, ElvaLin_g1206.None);

                if (qualifier.Length > 0)
                {
                    // A qualifier shorter than the text before the dot covers only part of it, so
                    // the member name is cleared and the result is cached with isQualified false.
                    if (qualifier.Length < p0Stripped.AsSpan()[..matchIndex].Length)
                    {
                        memberName = "";

                        MemberAccessCache.TryAdd(expression, new MemberAccessParts(qualifier, isQualified, memberName));

                        return;
                    }

                    isQualified = true;

                    // exclude: (CType(invoker, EventHandler)).Invoke(

                    if (qualifier[0] == '(' && _g1575._g1630(qualifier, 0) != '(')
                    {
                        var matchEnd = _g290._g295(qualifier, 0);

                        if (matchEnd > -1)
                        {
                            if (matchEnd != qualifier.Length - 1 && matchEnd + 1 < qualifier.Length)
                            {
                                qualifier = qualifier.Substring(matchEnd + 1).Trim();
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Without a dot, the whole text is the member name when _g1208._g1273 from -1 returns
            // all of it; otherwise the parts stay empty, and that outcome is cached too.
            if (_g1208._g1273(p0Stripped, -1, ElvaLin_g1206.None) == p0Stripped)
            {
                memberName = _g798._g807(p0Stripped, 0);
            }
        }

        MemberAccessCache.TryAdd(expression, new MemberAccessParts(qualifier, isQualified, memberName));
    }

    /// <summary>
    /// Drops a trailing ".ElementAt(...)" or ".ElementAtOrDefault(...)" call, so
    /// "list.ElementAt(i)" becomes "list". Both tests look at the text just before the final '(',
    /// and the cut is made where _g558._g574 finds the method name searching from that '('. A group
    /// opening at 0 or not located leaves the expression unchanged.
    /// </summary>
    private static bool RemoveElementAtCall(ref string expression)
    {
        if (expression.Length > 0)
        {
            if (expression.EndsWith(')'))
            {
                var gi_et = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

                if (gi_et > 0)
                {
                    if (_g1575._g1592(expression, gi_et - 1, ".ElementAt", false, true))
                    {
                        var matchIndex = _g558._g574(expression, ".ElementAt", gi_et);

                        expression = expression[..matchIndex];

                        return true;
                    }
                    else if (_g1575._g1592(expression, gi_et - 1, ".ElementAtOrDefault", false, true))
                    {
                        var matchIndex = _g558._g574(expression, ".ElementAtOrDefault", gi_et);

                        expression = expression[..matchIndex];

                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks an expression's argument count against a range. Fewer than minParameterCount fails,
    /// more than maxParameterCount fails unless hasParamArray, and any argument fails when
    /// maxParameterCount is 0. With min 1, max 2 and no param array, "Foo(a)" passes while "Foo()",
    /// "Foo" and "Foo(a, b, c)" fail. isIndexed reports a trailing "[...]" or the extra group
    /// handled below.
    /// </summary>
    public static bool MatchesArgumentCount(string expression, int maxParameterCount, int minParameterCount, bool hasParamArray, out bool isIndexed)
    {
        isIndexed = false;

        if (expression.Length == 0)
        {
            return false;
        }

        if (expression.EndsWith(']'))
        {
            var gi_ = _g290.ElvaLin_g301(expression, expression.Length - 1);

            if (gi_ > 0)
            {
                expression = expression.Substring(0, gi_).TrimEnd();
            }

            isIndexed = true;
        }

        if (expression.EndsWith(')'))
        {
            var gi_ = _g290.ElvaLin_g301(expression, expression.Length - 1);

            // A trailing "(Of ...)" group is cut out so type arguments are not counted; if it does
            // not close, the check fails.
            if (_g1575.Copyright_LorriVik_g1591(expression, gi_, "(Of ", false, true))
            {
                var e = _g290._g295(expression, gi_);

                if (e > -1)
                {
                    expression = expression.Remove(gi_, 1 + e - gi_);
                }
                else
                {
                    return false;
                }
            }
        }

        if (expression.EndsWith(')'))
        {
            var gi_ = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

            if (gi_ == -1)
            {
                return false;
            }

            // gi_ and gi2_ come from two _g290 helpers applied to the same last ')'. When they
            // differ, the expression is cut after the group starting at gi2_, marked as indexed,
            // and gi_ is recomputed on the shorter text.
            var gi2_ = _g290.ElvaLin_g301(expression, expression.Length - 1);

            if (gi_ != gi2_)
            {
                var gi3_et = _g290._g295(expression, gi2_);

                if (gi3_et > -1)
                {
                    isIndexed = true;

                    expression = expression[..(gi3_et + 1)].TrimEnd();

                    gi_ = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
                }
                else
                {
                    return false;
                }
            }

            var expr = _g290._g292(expression, gi_);

            if (expr.Length == 0)
            {
                if (minParameterCount > 0)
                {
                    return false;
                }
            }
            else
            {
                if (maxParameterCount == 0)
                {
                    return false;
                }

                // The count is the number of ','-separated parts _g1575 returns for the argument
                // text.
                var exprParamCount = _g1575.Copyright_LorriVik_g1611(expr, ',', false).Count;

                if (exprParamCount < minParameterCount)
                {
                    return false;
                }

                if (exprParamCount > maxParameterCount && !hasParamArray)
                {
                    return false;
                }
            }
        }
        else
        {
            // no params

            if (minParameterCount > 0)
            {
                // Without an argument list the check passes, unless a minimum above zero is
                // required.
                return false;
            }

            return true;
        }

        return true;
    }

    /// <summary>
    /// Returns true for most shapes: a plain name, a trailing index, an empty or non-empty argument
    /// list, and any memberName starting with "get"/"Get" when a ')' ends the expression. It
    /// returns false only for empty input, an unlocated opening parenthesis or a final "(Of ...)"
    /// group. hasArguments is set for a trailing "[...]" or a non-empty argument list.
    /// </summary>
    public static bool IsPropertyAccess(string expression, string memberName, out bool hasArguments)
    {
        hasArguments = false;

        if (expression.Length == 0)
        {
            return false;
        }

        if (expression.EndsWith(']'))
        {
            var gi_ = _g290.ElvaLin_g301(expression, expression.Length - 1);

            if (gi_ > 0)
            {
                expression = expression[..gi_].TrimEnd();
            }

            hasArguments = true;
        }

        if (expression.EndsWith(')'))
        {
            if (_g558._g565(memberName, "get") || _g558._g565(memberName, "Get"))
            {
                return true;
            }

            var gi_ = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

            if (gi_ == -1)
            {
                return false;
            }

            if (_g1575.Copyright_LorriVik_g1591(expression, gi_, "(Of ", false, true))
            {
                return false;
            }

            if (_g290._g292(expression, gi_, expression.Length - 1).Length > 0)
            {
                hasArguments = true;

                return true;
            }
            else
            {
                return true;
            }
        }
        else
        {
            // no paren - may be array or property field

            return true;
        }
    }

    /// <summary>
    /// Same shape checks as IsPropertyAccess without the "get" shortcut, except that an empty "()"
    /// returns false. "a(1)" gives true with hasArguments, "a()" false, "a" true, and "a[1]" true
    /// with hasArguments.
    /// </summary>
    public static bool IsIndexedAccess(string expression, out bool hasArguments)
    {
        hasArguments = false;

        if (expression.Length == 0)
        {
            return false;
        }

        if (expression.EndsWith(']'))
        {
            var gi_ = _g290.ElvaLin_g301(expression, expression.Length - 1);

            if (gi_ > 0)
            {
                expression = expression[..gi_].TrimEnd();
            }

            hasArguments = true;
        }

        if (expression.EndsWith(')'))
        {
            var gi_ = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

            if (gi_ == -1)
            {
                return false;
            }

            if (_g1575.Copyright_LorriVik_g1591(expression, gi_, "(Of ", false, true))
            {
                return false;
            }

            if (_g290._g292(expression, gi_, expression.Length - 1).Length > 0)
            {
                hasArguments = true;

                return true;
            }

            return false;
        }
        else
        {
            // no paren - may be array or property field

            return true;
        }
    }

    /// <summary>
    /// True only when all of these hold: the name is not followed by '(' or '=', namePos is above
    /// 1, and the character two before the name is not ')'. The name must also be neither ToString
    /// nor GetEnumerator, and FrameworkModel's _g2018._g130 must accept the qualifier with -1. So
    /// "GetItems().Count" is never reported, because the character two before "Count" is ')'.
    /// </summary>
    private static bool IsUnqualifiedFrameworkCall(string line, string qualifier, string methodName, int namePos)
    {
        var probableRightParen = namePos + methodName.Length < line.Length ? _g1575._g1630(line, namePos + methodName.Length) : '\0';

        switch (probableRightParen)
        {
            case '(':
            case '=':
                break;

            default:
                if (namePos > 1 && line[namePos - 2] != ')' && methodName != "ToString" && methodName != "GetEnumerator" && _g2017._g2018._g130(qualifier, -1))
                {
                    // ToString() and GetEnumerator() can be called alone and still work.

                    return true;
                }

                break;
        }

        return false;
    }

    /// <summary>
    /// Tests whether a qualifier refers to typeName, or a related type, in the current scope; an
    /// empty qualifier, or a type qualifier ending in ')', never matches. ClassLevel scope is
    /// settled in its own branch. Other scopes try the qualifier as a type name when
    /// isTypeQualifier is set, then as a call expression compared against the signature, the
    /// type-parameter count and the user and framework models.
    /// </summary>
    public static bool IsSameTypeQualifier(_g334 scope, string typeName, int typeParameterCount,
        IReadOnlyList<string> baseTypeNames, bool isTypeQualifier, string qualifier, string containingNamespace, _g332 origin, Copyright_LorriVik_g346? signature)
    {
        if (qualifier.Length == 0)
        {
            return false;
        }

        if (isTypeQualifier && qualifier.EndsWith(')'))
        {
            return false;
        }

        if (scope == _g334.ClassLevel)
        {
            // A ClassLevel type qualifier matches when _g1442._g1545 pairs it with typeName, or
            // when it is _g810._g849 or _g810._g850. It also matches when its split left part
            // pairs with typeName, or when it pairs with any base type name, checked from last to
            // first.
            if (isTypeQualifier)
            {
                if (_g1442._g1545(qualifier, typeName))
                {
                    return true;
                }

                if (qualifier == _g810._g849 || qualifier == _g810._g850)
                {
                    return true;
                }

                if (CallExpressionParser.TrySplit(qualifier, out var leftPart, out _, out _, true, false))
                {
                    if (_g1442._g1545(leftPart, typeName))
                    {
                        return true;
                    }
                }

                if (baseTypeNames != null)
                {
                    for (var i = baseTypeNames.Count - 1; i >= 0; --i)
                    {
                        if (_g1442._g1545(qualifier, baseTypeNames[i]))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            else
            {
                // For a ClassLevel value qualifier, _g810._g849 always matches and _g810._g850
                // matches only when base type names exist. Otherwise the qualifier must split as a
                // call whose receiver pairs with _g2744._g2018._g1085, or which IsMemberOfType
                // accepts with containingNamespace and typeParameterCount.
                if (qualifier == _g810._g849)
                {
                    return true;
                }

                if (qualifier == _g810._g850)
                {
                    if (baseTypeNames.Count > 0)
                    {
                        return true;
                    }
                }

                if (CallExpressionParser.TrySplit(qualifier, out var receiverName, out var receiverArguments, out var receiverTrailing, true, false))
                {
                    if (_g1442._g1545(receiverName, _g2744._g2018._g1085))
                    {
                        return true;
                    }

                    var receiverArgumentCount = receiverArguments.Length > 0 ? _g780._g789(receiverArguments) : 0;

                    if (UserCodeModel.Instance.IsMemberOfType(receiverName, receiverArgumentCount, containingNamespace, typeParameterCount))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
        }

        if (isTypeQualifier)
        {
            string strippedQualifier;

            // Outside class level, a type qualifier's generics must agree with typeParameterCount.
            // "List<int>" needs a count above 0 and is compared as "List", while a non-generic
            // qualifier needs a count of 0.
            if (qualifier.EndsWith('>'))
            {
                // may be a generic invoke

                if (typeParameterCount == 0)
                {
                    return false;
                }

                var gi_ = qualifier.IndexOf('<');

                if (gi_ > -1)
                {
                    strippedQualifier = qualifier[..gi_].TrimEnd();
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (typeParameterCount > 0)
                {
                    return false;
                }

                strippedQualifier = qualifier;
            }

            if (_g1442._g1545(strippedQualifier, typeName))
            {
                return true;
            }

            if (UserCodeModel.Instance.IsMemberOfType(strippedQualifier, 0, typeName, typeParameterCount))
            {
                return true;
            }
        }

        // Last, the qualifier is read as a call with a name, argument text and trailing text.
        if (CallExpressionParser.TrySplit(qualifier, out var callName, out var callArguments, out var callTrailing, false, false))
        {
            var callArgumentCount = callArguments.Length > 0 ? _g780._g789(callArguments) : 0;

            // With a signature, trailing text without _g347 matches only for a "System.Array"
            // typeName, and no trailing text with _g347 fails. When MatchesReturnKind holds, the
            // two remaining pairings match at once. Without a signature, any trailing text fails.
            if (signature != null)
            {
                if (callTrailing.Length > 0 && !signature._g347)
                {
                    if (typeName == "System.Array")
                    {
                        return true;
                    }

                    return false;
                }
                else if (callTrailing.Length == 0 && signature._g347)
                {
                    return false;
                }
                else if (signature.MatchesReturnKind)
                {
                    if (callTrailing.Length == 0 && !signature._g347)
                    {
                        return true;
                    }
                    else if (callTrailing.Length > 0 && signature._g347)
                    {
                        return true;
                    }
                }
            }
            else if (callTrailing.Length > 0)
            {
                return false;
            }

            // Argument text must agree with typeParameterCount: with a count of 0 "Foo(x)" fails,
            // and with a count above 0 "Foo" fails. After that the name is compared with typeName
            // and then looked up as a member or inherited member in the user and framework models.
            if (typeParameterCount == 0 && callArguments.Length > 0)
            {
                return false;
            }

            if (typeParameterCount > 0 && callArguments.Length == 0)
            {
                return false;
            }

            if (_g1442._g1545(callName, typeName))
            {
                return true;
            }

            if (UserCodeModel.Instance.IsMemberOfType(callName, callArgumentCount, typeName, typeParameterCount))
            {
                return true;
            }

            if (UserCodeModel.Instance.IsInheritedMember(callName, callArgumentCount, typeName))
            {
                return true;
            }

            if (FrameworkModel.Instance.IsInheritedMember(callName, callArgumentCount, typeName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Keyed by the trimmed expression after ElementAt removal and filled with TryAdd, so the first
    /// result for a key stays until ClearCaches.
    /// </summary>
    private static readonly Dictionary<string, MemberAccessParts> MemberAccessCache = new();
    /// <summary>
    /// Holds _g864 results, keyed by the line text with namePos's digits appended.
    /// </summary>
    private static readonly Dictionary<string, string> QualifierCache = new();

    /// <summary>
    /// Immutable record of one SplitMemberAccess result, read back field by field on a cache hit.
    /// </summary>
    private sealed class MemberAccessParts
    {
        public string Qualifier { get; } = "";
        public bool IsQualified { get; }
        public string MemberName { get; } = "";

        public MemberAccessParts(string qualifier, bool isQualified, string memberName)
        {
            Qualifier = qualifier;
            IsQualified = isQualified;
            MemberName = memberName;
        }
    }
}
