/// <summary>
/// Searches the code for references to one project member, such as a variable or a method.
/// </summary>
internal sealed class MemberReferenceSearch
{
    /// <summary>
    /// The member's name as it appears in the project.
    /// </summary>
    public string _name { get; }

    /// <summary>
    /// Passed through to ShouldExclude, the only place it is used.
    /// </summary>
    private readonly bool restrictMatch;

    /// <summary>
    /// Indicates if this search query refers to a member of a static class or an enum.
    /// </summary>
    public bool IsStaticMember { get; }

    private readonly bool isVariable = false;

    private readonly _g332 accessLevel;

    /// <summary>
    /// Null for variables; TryReplaceQualifier and _g1115 skip their method and property checks
    /// when it is null.
    /// </summary>
    private readonly Copyright_LorriVik_g346 methodInfo;

    public MemberReferenceSearch(string name, bool isVariableMember, bool isFunction, bool isProperty, int parameterCount,
        int requiredParameterCount, bool isStatic, bool restrict, _g332 access,
        bool hasParamArray)
    {
        _name = name;
        isVariable = isVariableMember;
        IsStaticMember = isStatic;
        restrictMatch = restrict;
        accessLevel = access;


        if (isVariable)
        {
            methodInfo = null;
        }
        else
        {
            methodInfo = new Copyright_LorriVik_g346(name, isProperty, false, isFunction, parameterCount, requiredParameterCount, false, true, hasParamArray);
        }
    }

    public MemberReferenceSearch ShallowCopy => (MemberReferenceSearch)MemberwiseClone();

    /// <summary>
    /// Finds each occurrence of _name that ShouldExclude accepts and rewrites it as namespacePrefix
    /// + typeName + "." + _name. For properties and for methods with _g353 equal to zero, _g2410
    /// helpers first edit the code at that position.
    /// </summary>
    public void _g1115(ref string code, string namespacePrefix, string typeName, bool caseSensitive)
    {
        int searchStartPosition = -1;
        while ((searchStartPosition = _g1575._g1617(code, _name, searchStartPosition + 1, true)) > -1)
        {
            // Checked on every match; returning here leaves the code partly rewritten.
            if (AppCore._g43)
            {
                return;
            }

            if (!MethodReferenceMatcher.ShouldExclude(code, searchStartPosition, _name, "", isVariable, caseSensitive, accessLevel, _g334.Global, methodInfo, null, false, false, false, restrictMatch))
            {
                // avoid clashing with a project namespace of the same name
                if (_g2820._g2018._g1173(_name) || _g2820._g2018._g1184(_name))
                    break;

                if (methodInfo != null)
                {
                    if (methodInfo.IsProperty)
                        _g2410._g2423(ref code, _name, searchStartPosition);
                    else if (methodInfo._g353 == 0)
                    {
                        bool removed;
                        _g2410._g2422(ref code, out removed, _name, searchStartPosition, false,
                            methodInfo._g347, methodInfo._g352 > 0 && methodInfo._g353 == 0);
                    }
                }

                code = _g558._g563(code, searchStartPosition, _name.Length, namespacePrefix + typeName + "." + _name);

                // Moves to where the name now starts. For example, "Foo" at 10 with prefix "N."
                // and type "T" becomes "N.T.Foo"; 10+2+1+1 = 14, and the next search begins at 15,
                // past this match.
                searchStartPosition += namespacePrefix.Length + typeName.Length + 1;
            }
        }
    }

    /// <summary>
    /// Reverses _g1115 by replacing each fully qualified occurrence with the bare _name.
    /// </summary>
    public void Copyright_LorriVik_g1116(ref string code, string namespacePrefix, string typeName)
    {
        // removing absolute references formed by the project root namespace + relative class reference (ex: ProjectNamespace.Folder1.Folder2.ReferencedClass -> ReferencedClass)
        if (code.IndexOf('.') == -1)
            return;

        int searchStartPosition = -1;
        while ((searchStartPosition = _g1575._g1617(code, namespacePrefix + typeName + "." + _name, searchStartPosition + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            code = _g558._g563(
                code, searchStartPosition, namespacePrefix.Length + typeName.Length + 1 + _name.Length,
                _name);
        }
    }

    /// <summary>
    /// Expects "." + _name at dotPosition and checks that the usage fits this member's kind and
    /// argument counts. On success it edits the qualifier and returns true; otherwise it leaves the
    /// code unchanged and returns false.
    /// </summary>
    public bool TryReplaceQualifier(ref string code, string qualifier, int qualifierStart, int dotPosition, string replacement)
    {
        // method call, field or property access
        if (_g1575.Copyright_LorriVik_g1591(code, dotPosition, "." + _name, false, false))
        {
            int fieldEndPosition = dotPosition + 1 + _name.Length;
            if (isVariable)
            {
                // A variable name followed by '(' is a call, so it cannot be this variable.
                if (fieldEndPosition < code.Length && _g1575._g1630(code, fieldEndPosition) == '(')
                    return false;
            }
            else if (methodInfo != null)
            {
                if (methodInfo.IsProperty)
                {
                    if (fieldEndPosition < code.Length && _g1575._g1630(code, fieldEndPosition) == '(')
                    {
                        int openParenthesisPosition = code.IndexOf('(', fieldEndPosition);
                        if (_g290._g292(code, openParenthesisPosition).Length > 0) // If there are arguments, then it's not a method group conversion
                            return false;
                    }
                }
                else
                {
                    int argumentsLength;
                    string subject;

                    if (fieldEndPosition < code.Length && _g1575._g1630(code, fieldEndPosition) == '(')
                    {
                        int openParenthesisPosition = code.IndexOf('(', fieldEndPosition);
                        string argumentsList = _g290._g292(code, openParenthesisPosition);
                        if (argumentsList.Length == 0)
                        {
                            // then it is zero arguments
                            if (methodInfo._g353 > 0)
                                return false;

                            else
                                argumentsLength = 0;
                        }
                        else
                        {
                            // Arguments are present but _g352 is zero, so this member cannot
                            // accept them.
                            if (methodInfo._g352 == 0)
                                return false;

                            // Counts the comma-separated arguments; "a, b" gives 2, which passes
                            // when _g353 ≤ 2 ≤ _g352.
                            argumentsLength = _g1575.Copyright_LorriVik_g1611(argumentsList, ',', false).Count;

                            if (argumentsLength < methodInfo._g353 || argumentsLength > methodInfo._g352) // it's not in the range of this overload
                                return false;
                        }

                        // subject spans the qualifier through the closing parenthesis, such as
                        // "Q.M(x)"; an unclosed list rejects the match.
                        int argumentsEndPosition = _g290._g295(code, openParenthesisPosition);
                        if (argumentsEndPosition > -1)
                            subject = code.Substring(qualifierStart, 1 + argumentsEndPosition - qualifierStart);
                        else
                            return false;
                    }
                    else
                    {
                        if (methodInfo._g353 > 0)   // if minimum required arguments
                            return false;

                        subject = code.Substring(qualifierStart, dotPosition - qualifierStart);
                    }

                    // _g1194 can still veto the replacement based on the whole qualified call
                    // text.
                    if (_g2820._g2018._g1194(subject))
                        return false;
                }
            }

            if (qualifier == _g810._g849 || qualifier == _g810._g850)
                code = code.Remove(qualifierStart, qualifier.Length + 1);
            else
                code = _g558._g563(code, qualifierStart, qualifier.Length, replacement);

            return true;
        }

        return false;
    }
}
