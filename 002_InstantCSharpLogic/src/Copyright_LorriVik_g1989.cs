internal static class _g1989
{
    /// <summary>
    /// Sixteen VB type keywords with their C# spellings. Date has no C# keyword and maps to
    /// System.DateTime. Lookups use the default ordinal, case-sensitive comparer, so 'integer' is
    /// not found.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<string, string> VBToCSharpTypeKeywords = new System.Collections.Generic.Dictionary<string, string>{{ "Integer", "int" }, { "Double", "double" }, { "String", "string" }, { "Boolean", "bool" }, { "Object", "object" }, { "Short", "short" }, { "Long", "long" }, { "Decimal", "decimal" }, { "Single", "float" }, { "Char", "char" }, { "Byte", "byte" }, { "SByte", "sbyte" }, { "UShort", "ushort" }, { "UInteger", "uint" }, { "ULong", "ulong" }, { "Date", "System.DateTime" }};
    private static readonly System.Collections.Generic.Dictionary<string, string> ConvertedTypeNameCache = new System.Collections.Generic.Dictionary<string, string>();
    private const string DefaultEventHandlerType = "System.EventHandler";
    /// <summary>
    /// Six base type names, two of which carry a 'UI.' prefix. Array.AsReadOnly keeps the list from
    /// being changed through this field.
    /// </summary>
    private static readonly System.Collections.Generic.IReadOnlyList<string> WebControlBaseTypes = System.Array.AsReadOnly(new[]{"Page", "MasterPage", "DataBoundLiteralControl", "DataSourceControl", "UI.Control", "UI.UserControl"});

    public static void Reset()
    {
        ConvertedTypeNameCache.Clear();
    }

    /// <summary>
    /// Calls _g1575._g1610 once per keyword pair with both flags true. Each call receives the
    /// output of the previous one, so the result depends on the dictionary's enumeration order
    /// whenever one replacement could feed another.
    /// </summary>
    public static string ReplaceTypeKeywords(string text)
    {
        foreach (System.Collections.Generic.KeyValuePair<string, string> typeKeyword in VBToCSharpTypeKeywords)
        {
            text = _g1575._g1610(text, typeKeyword.Key, typeKeyword.Value, true, true);
        }

        return text;
    }

    /// <summary>
    /// Parses the text after the character at position. Position must be below text.Length or
    /// Substring throws, and at the last index the parsed text is empty. genericArguments stays
    /// empty unless _g1442._g144 succeeds with a non-empty generic part. A '(Of ' part is kept as
    /// it is, a '&lt;' part goes through _g780._g793, and either way the result is then adjusted by
    /// _g2410._g2415.
    /// </summary>
    public static void _g1994(string text, int position, out string typeName, out string genericArguments, out string remainder)
    {
        genericArguments = "";
        string genericPart;
        if (_g1442._g144(text.Substring(position + 1).Trim(), out typeName, out genericPart, out remainder, false, false) && genericPart.Length > 0)
        {
            if (_g558._g565(genericPart, "(Of "))
                genericArguments = genericPart;
            else if (genericPart.StartsWith('<'))
                genericArguments = _g780._g793(genericPart);
            else
                genericArguments = genericPart;

            _g2410._g2415(ref genericArguments);
        }
    }

    /// <summary>
    /// True when _g1878._g1887 holds for _g2744._g2018._g523, whatever the base name is, or when a
    /// non-empty base name matches a web control base type.
    /// </summary>
    public static bool _g1995(string baseTypeName)
    {
        return _g1878._g1887(_g2744._g2018._g523) || (baseTypeName.Length > 0 && IsWebControlBaseType(baseTypeName));
    }

    private static bool IsWebControlBaseType(string baseTypeName)
    {
        if (baseTypeName.Length == 0)
            return false;
        foreach (string webBaseType in WebControlBaseTypes)
        {
            if (_g558.Copyright_LorriVik_g561(baseTypeName, webBaseType))
                return true;
            // Matches '.' plus the listed name, for example '.Page', anchored at baseTypeName's
            // last index.
            if (_g1575._g1592(baseTypeName, baseTypeName.Length - 1, "." + webBaseType, false, false))
                return true;
            if (!Copyright_LorriVik_g741._g747 && _g2820._g2018._g1145(baseTypeName, 0, webBaseType, 0))
                return true;
        }

        return false;
    }

    public static System.Collections.Generic.IReadOnlyList<_g2735> FindTypeMembers(string typeName, int genericArgumentCount)
    {
        if (!Copyright_LorriVik_g741._g747)
        {
            System.Collections.Generic.IReadOnlyList<_g2735> projectMembers = _g2820._g2018._g1998(typeName, genericArgumentCount);
            if (projectMembers != null)
                return projectMembers;
        }

        System.Collections.Generic.IReadOnlyList<_g2735> knownMembers = _g2017._g2018._g1998(typeName, genericArgumentCount);
        if (knownMembers != null)
            return knownMembers;

        return null;
    }

    public static string GetEventHandlerType(string typeName, int genericArgumentCount, string eventName, string fallbackSource, out bool usedDefault)
    {
        usedDefault = false;
        string handlerType;
        if (!Copyright_LorriVik_g741._g747)
        {
            handlerType = _g2820._g2018._g210(typeName, genericArgumentCount, eventName);
            if (handlerType.Length > 0)
                return handlerType;
        }
        else
            handlerType = "";

        if (typeName.Length > 0)
        {
            handlerType = _g2017._g2018._g210(typeName, eventName);
            if (handlerType.Length > 0)
                return handlerType;
        }

        handlerType = _g2129._g2134(fallbackSource);
        if (handlerType.Length > 0)
            return handlerType;
        usedDefault = true;
        return DefaultEventHandlerType;
    }

    /// <summary>
    /// Tries the qualified event name first. For example, 'Button.Click' splits at the last dot
    /// into owner 'Button' and event 'Click', and the owner's generic part gives the argument count
    /// through _g780._g789. A handler type found without the default is returned. With no dot, an
    /// empty name, or only the default found, the type is derived from the signature instead.
    /// </summary>
    public static string _g2000(bool isCSharpSignature, string signature, string fallbackSource, string qualifiedEventName, out bool usedDefault)
    {
        usedDefault = false;
        int eventArgsPosition, lastDotPosition;
        if (qualifiedEventName.Length > 0)
        {
            lastDotPosition = qualifiedEventName.LastIndexOf('.');
            if (lastDotPosition > -1)
            {
                string eventName = qualifiedEventName.Substring(lastDotPosition + 1).Trim(), ownerTypeName, ownerGenericPart, ownerRemainder;
                _g1442._g144(qualifiedEventName.Substring(0, lastDotPosition), out ownerTypeName, out ownerGenericPart, out ownerRemainder, false, false);
                int ownerGenericArgumentCount = ownerGenericPart.Length > 0 ? _g780._g789(ownerGenericPart) : 0;
                string handlerType = GetEventHandlerType(ownerTypeName, ownerGenericArgumentCount, eventName, fallbackSource, out usedDefault);
                if (!usedDefault)
                    return handlerType;
            }
        }

        // The C# search includes a trailing space, matching the 'EventArgs ' type name that
        // precedes a parameter name. In VB the type comes last after 'As' and may be followed by
        // '(Of '.
        if (isCSharpSignature)
            eventArgsPosition = _g1575._g1619(signature, "EventArgs ", signature.Length - 1, false);
        else
            eventArgsPosition = _g1575._g1619(signature, "EventArgs", signature.Length - 1, false);
        if (eventArgsPosition == -1)
        {
            usedDefault = true;
            return DefaultEventHandlerType;
        }

        string eventArgsPrefix = "", genericSuffix = "";
        // C# worked case: for 'object sender, MouseEventArgs e' the text between the last comma
        // before EventArgs and EventArgs itself is 'Mouse', giving 'MouseEventHandler'. With no
        // comma, or a comma at index 0, the prefix stays empty.
        if (isCSharpSignature)
        {
            int commaPosition = signature.LastIndexOf(',', eventArgsPosition);
            if (commaPosition > 0)
                eventArgsPrefix = signature.Substring(commaPosition + 1, eventArgsPosition - commaPosition - 1).Trim();
        }
        else
        {
            // VB worked case: for 'e As DataEventArgs(Of T)', when _g558._g574 gives the space
            // before EventArgs, the prefix is 'Data'. The '(Of T)' span up to its matching
            // parenthesis is kept, giving 'DataEventHandler(Of T)'.
            int spacePosition = _g558._g574(signature, " ", eventArgsPosition);
            if (spacePosition > 0)
            {
                if (_g1575.Copyright_LorriVik_g1591(signature, eventArgsPosition + "EventArgs".Length, "(Of ", true, true))
                {
                    int ofPosition = _g558._g569(signature, "(Of ", eventArgsPosition), closeParenPosition = _g290._g295(signature, ofPosition);
                    if (closeParenPosition > -1)
                        genericSuffix = signature.Substring(ofPosition, 1 + closeParenPosition - ofPosition);
                }

                eventArgsPrefix = signature.Substring(spacePosition + 1, eventArgsPosition - spacePosition - 1).Trim();
            }
        }

        // A bare EventArgs parameter, such as 'e As EventArgs', leaves the prefix empty, so the
        // result is System.EventHandler.
        if (eventArgsPrefix.Length == 0)
            return DefaultEventHandlerType;
        return eventArgsPrefix + "EventHandler" + genericSuffix;
    }

    public static string Copyright_LorriVik_g2001(string vbTypeName)
    {
        string cachedName;
        if (!Copyright_LorriVik_g741._g747 && ConvertedTypeNameCache.TryGetValue(vbTypeName, out cachedName))
            return cachedName;

        // Applies only when the '(' at index 0 closes at the last index. For example, '(Integer)'
        // is returned as it is, while '(A) + (B)' is not.
        if (vbTypeName.StartsWith('(') && vbTypeName.EndsWith(')') && _g290._g295(vbTypeName, 0) == vbTypeName.Length - 1)
            return vbTypeName;

        string result;
        if (VBToCSharpTypeKeywords.TryGetValue(vbTypeName, out cachedName))
            result = cachedName;
        else
        {
            // Int16, Int32, Int64 and the unsigned names match with or without 'System.'. Boolean,
            // Byte, Object, String and the others match here only in qualified form, since their
            // unqualified names are handled by the keyword table.
            switch (vbTypeName)
            {
                case "Int32":
                case "System.Int32":
                    result = "int";
                    break;
                case "Int64":
                case "System.Int64":
                    result = "long";
                    break;
                case "Int16":
                case "System.Int16":
                    result = "short";
                    break;
                case "System.Boolean":
                    result = "bool";
                    break;
                case "System.Byte":
                    result = "byte";
                    break;
                case "System.SByte":
                    result = "sbyte";
                    break;
                case "System.Object":
                    result = "object";
                    break;
                case "System.Char":
                    result = "char";
                    break;
                case "System.Double":
                    result = "double";
                    break;
                case "System.Single":
                    result = "float";
                    break;
                case "System.String":
                    result = "string";
                    break;
                case "System.Decimal":
                    result = "decimal";
                    break;
                case "System.UInt32":
                case "UInt32":
                    result = "uint";
                    break;
                case "System.UInt64":
                case "UInt64":
                    result = "ulong";
                    break;
                case "System.UInt16":
                case "UInt16":
                    result = "ushort";
                    break;
                default:
                    // Names accepted by _g3068._g3112 become HelperClasses.VBCollectionClassName
                    // or Microsoft.VisualBasic.Collection, depending on the _g2585 option. The
                    // choice is then cached with the result.
                    if (_g3068._g3112(vbTypeName))
                    {
                        if (Options.Copyright_LorriVik_g2561._g2585)
                            result = HelperClasses.VBCollectionClassName;
                        else
                            result = "Microsoft.VisualBasic.Collection";
                    }
                    else
                        result = vbTypeName;

                    break;
            }
        }

        // TryAdd leaves an existing entry in place, so the first result stored for a name is what
        // later calls return until Reset.
        if (!Copyright_LorriVik_g741._g747)
            ConvertedTypeNameCache.TryAdd(vbTypeName, result);
        return result;
    }

    /// <summary>
    /// When genericArguments is non-empty and _g1442.ElvaLin_g1551 accepts typeName, the test is
    /// applied to the first part of genericArguments taken by _g290._g292, instead of to typeName.
    /// </summary>
    public static bool _g2002(string typeName, string genericArguments)
    {
        if (genericArguments.Length > 0 && _g1442.ElvaLin_g1551(typeName))
            return Copyright_LorriVik_g741._g135(_g290._g292(genericArguments, 0));
        return Copyright_LorriVik_g741._g135(typeName);
    }

    public static bool _g134(string expression)
    {
        if (!Copyright_LorriVik_g741._g747 && _g2820._g2018._g134(expression))
            return true;

        if (_g2017._g2018._g134(expression))
            return true;

        if (_g3174._g134(expression) || _g3174._g137(expression))
            return true;

        if (_g558._g565(expression, "DirectCast(") || _g558._g565(expression, "CType("))
        {
            int openParenPosition = expression.IndexOf('('), closeParenPosition = _g290._g295(expression, openParenPosition);
            if (closeParenPosition > -1)
            {
                string castArgumentsText = _g290._g292(expression, openParenPosition, closeParenPosition);
                if (castArgumentsText.Length > 0)
                {
                    System.Collections.Generic.List<string> castArguments = _g1575.Copyright_LorriVik_g1611(castArgumentsText, ',', false);
                    if (castArguments.Count == 2 && Copyright_LorriVik_g741._g135(castArguments[1].Trim()))
                        return true;
                }
            }
        }

        return false;
    }
}
