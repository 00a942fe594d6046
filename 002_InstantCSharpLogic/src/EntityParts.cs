/*
 * Converts generic type-argument text between the "<A, B>" and "(Of A, B)" forms. It strips either
 * wrapper, picks a type argument by position, turns "(Of ...)" groups back into angle brackets and
 * comma-free parenthesized groups into square brackets, and removes or extracts trailing generic
 * groups. The resolver _g784, also reached through TryResolveParameterType, reads one argument by
 * a type's generic index and rebuilds "term<argument>" with any array annotation and trailer. It
 * then hands that text to _g1208 to split back into its three ref outputs.
 * Figure_Out_Generic_Part_From_GenericType instead fills every indexed slot of an entity signature
 * from an argument list, and several loops return early whenever AppCore._g43 is set.
 */
using EntityParts = _g780;

using EntityRootPart = _g2735;
using EntityType = _g492;

internal static class _g780
{
    /// <summary>
    /// Joins the items as "&lt;a, b&gt;", so ["T", "U"] gives "&lt;T, U&gt;"; a null or empty list
    /// gives "" rather than "&lt;&gt;".
    /// </summary>
    public static string Export_Tags(List<string> genericList)
    {
        if (genericList == null || genericList.Count == 0)
            return "";

        var genericTags = "<";
        for (var j = 0; j < genericList.Count; j++)
        {
            if (j > 0)
                genericTags += ", ";
            genericTags += genericList[j];
        }
        genericTags += ">";
        return genericTags;
    }

    /// <summary>
    /// Rewrites, in place, each parenthesized group whose text contains no ", " by passing its two
    /// ends to _g558._g564 with '[' and ']'. Groups such as "(1, 2)" are left as they are.
    /// </summary>
    public static void Make_Arrays_With_Bounds_Kosher(ref string returnTypeOrValueType)
    {
        int openParenthesesIndex = -1;
        // Starting from -1 makes the first search begin at index 0. Each later search resumes one
        // past the last '(' found, so every '(' is visited once.
        while ((openParenthesesIndex = returnTypeOrValueType.IndexOf('(', openParenthesesIndex + 1)) > -1)
        {
            // When AppCore._g43 is set the method returns at once, possibly leaving some groups
            // rewritten and others not.
            if (AppCore._g43)
                return;

            int closeParanthesesIndex = _g290._g295(returnTypeOrValueType, openParenthesesIndex);
            if (closeParanthesesIndex > -1)
            {
                // The tested span runs from '(' up to but not including the index from
                // _g290._g295. For "(1, 2)" it is "(1, 2", which holds ", " and so blocks the
                // rewrite.
                if (!(returnTypeOrValueType.Substring(openParenthesesIndex, closeParanthesesIndex - openParenthesesIndex).Contains(", ")))
                {
                    returnTypeOrValueType = _g558._g564(returnTypeOrValueType, openParenthesesIndex, '[');
                    returnTypeOrValueType = _g558._g564(returnTypeOrValueType, closeParanthesesIndex, ']');
                }
            }
        }
    }

    /// <summary>
    /// Takes the text after the first '(' at or after stringIndex, up to just before the ')' at
    /// positionInText - 1, and resolves it against the signature. For example, "x(A, B)y" with
    /// stringIndex 0 and positionInText 7 passes "A, B". positionInText must be at least 1, and an
    /// empty argument text gives "".
    /// </summary>
    public static string Figure_Out_Generic_Part_From_GenericType(string str, int stringIndex, int positionInText, IReadOnlyList<EntityRootPart> entitySignature)
    {
        if (str[positionInText - 1] == ')' && str.IndexOf('(', stringIndex) is var openParen and > -1)
        {
            string typeParams = str.Substring(openParen + 1, positionInText - 2 - openParen);
            if (typeParams.Length > 0)
                return Figure_Out_Generic_Part_From_GenericType(typeParams, entitySignature);
        }
        return "";
    }

    /// <summary>
    /// Builds "&lt;...&gt;" from a comma-separated argument list, matching argument i with
    /// signature part i. A part with genericTypeParameterIndex or hasCorrespondingGenericPart at 0
    /// or above writes the slot with that index, and the first value written to a slot wins. The
    /// result is "" when no part has a generic type, when no slot is written, or when any slot from
    /// 0 to the highest written one is missing or blank.
    /// </summary>
    public static string Figure_Out_Generic_Part_From_GenericType(string indexesOfGenericType, IReadOnlyList<EntityRootPart> entitySignature)
    {
        // Quick exit: if no part of the signature has a generic type, there is nothing to map, so
        // the list is not even parsed.
        bool flag = false;
        foreach (EntityRootPart etp in entitySignature)
        {
            if (etp.e_type.isGenericType)
            {
                flag = true;
                break;
            }
        }

        if (!flag)
            return "";

        // map between the entity part index and the builder string.
        var indx_TokenStringMap = new Dictionary<int, string>();

        // A string without ',' is used whole as a one-item list; otherwise a _g1575 helper given
        // ',' produces the list. Signature parts beyond its count are skipped by the i <
        // list.Count test below.
        var list = indexesOfGenericType.IndexOf(',') == -1 ? [indexesOfGenericType] : _g1575.Copyright_LorriVik_g1611(indexesOfGenericType, ',', false);

        var maxPopulatedIndex = -1;
        for (int i = 0; i < entitySignature.Count; i++)
        {
            if (entitySignature[i].e_type.genericTypeParameterIndex > -1 || entitySignature[i].e_type.hasCorrespondingGenericPart > -1)
            {
                // A part contributes only when _g1442._g144 parses its argument into a type name,
                // a parameter part and a trailer. A failed parse leaves that slot empty, which
                // blanks the whole result if the slot is at or below the highest index written.
                if (i < list.Count && _g1442._g144(list[i].Trim(), out var typeName,
                        out string parameterPart, out string trailer, false, false))
                {
                    if (trailer.Length > 0)
                        trailer = _g1208.Copyright_LorriVik_g1286(trailer);

                    string parameterStr;
                    // A non-empty parameter part is reduced by _g795 to its last inner argument,
                    // whose "(Of ...)" groups _g794 then turns back into angle brackets.
                    if (parameterPart.Length > 0)
                    {
                        parameterStr = _g795(parameterPart);
                        parameterStr = _g794(parameterStr);
                    }
                    else
                    {
                        parameterStr = "";
                    }

                    if (entitySignature[i].e_type.genericTypeParameterIndex > -1)
                    {
                        if (entitySignature[i].e_type.genericTypeParameterIndex > maxPopulatedIndex)
                            maxPopulatedIndex = entitySignature[i].e_type.genericTypeParameterIndex;

                        if (!indx_TokenStringMap.ContainsKey(entitySignature[i].e_type.genericTypeParameterIndex))
                        {
                            var addTermAndGenericParameter = "";
                            if (parameterStr.Length > 0)
                                addTermAndGenericParameter = typeName + "<" + parameterStr + ">";
                            else
                                addTermAndGenericParameter = typeName;

                            if (entitySignature[i].partExpression.Length == 0)
                                addTermAndGenericParameter += trailer;

                            indx_TokenStringMap.Add(entitySignature[i].e_type.genericTypeParameterIndex, addTermAndGenericParameter);
                        }
                    }
                    else if (entitySignature[i].e_type.hasCorrespondingGenericPart > -1)
                    {
                        // A corresponding part supplies only its inner parameter text, not the
                        // type name. TryAdd keeps any value already written for that index, and an
                        // empty parameterStr here later fails the blank check.
                        if (entitySignature[i].e_type.hasCorrespondingGenericPart > maxPopulatedIndex)
                            maxPopulatedIndex = entitySignature[i].e_type.hasCorrespondingGenericPart;

                        indx_TokenStringMap.TryAdd(entitySignature[i].e_type.hasCorrespondingGenericPart, parameterStr);
                    }
                }
            }
        }

        // maxPopulatedIndex stays -1 when nothing was written, so the result is "".
        if (maxPopulatedIndex > -1)
        {
            var fixedOnlyIfAllOkay = true;

            // Now clean it up before finishing.
            string finalResult = "<";
            // Slots must be filled contiguously from 0. For example, {0:"Integer", 1:"String"}
            // gives "<Integer, String>", while {0:"Integer", 2:"String"} stops at slot 1 and
            // returns "".
            for (int i = 0; i <= maxPopulatedIndex; i++)
            {
                if (!indx_TokenStringMap.ContainsKey(i) || String.IsNullOrWhiteSpace(indx_TokenStringMap[i]))
                {
                    fixedOnlyIfAllOkay = false;
                    break;
                }

                if (i > 0)
                    finalResult += ", ";
                finalResult += indx_TokenStringMap[i];
            }

            if (fixedOnlyIfAllOkay)
            {
                finalResult += ">";
                return finalResult;
            }
            return "";
        }

        return "";
    }

    /// <summary>
    /// On success, overwrites term, typeParameterList and trailer with the pieces _g1208 splits the
    /// rebuilt text into, then lets ParameterParts adjust the list and trailer for multidimensional
    /// arrays, and returns true. Generic types read their argument from expression; non-generic
    /// applicable type parameters read it from partExpression. A null etp, empty source text,
    /// negative indices or an empty argument all return false and leave the ref arguments
    /// unchanged.
    /// </summary>
    public static bool _g784(string expression, EntityType etp, string partExpression, ref string term, ref string typeParameterList, ref string trailer, 
            bool isLast = false)
    {
        if (etp == null)
            return false;

        var genericPart = "";
        if (etp.isGenericType)
        {
            if (expression.Length > 0)
            {
                if (etp.genericTypeParameterIndex > -1)
                {
                    // A direct index makes the argument read from expression the whole new type,
                    // with no term in front of it.
                    genericPart = ElvaLin_g786(expression, etp.genericTypeParameterIndex);
                }
                else if (etp.hasCorrespondingGenericPart > -1)
                {
                    // With a corresponding index the argument becomes the new type argument of the
                    // current term. When the old parameter list ends in ']' or ')', the suffix
                    // from the index a _g290 helper returns is appended after the new argument,
                    // and a ')' suffix first has its bounds rewritten to brackets.
                    var indicatedPart = ElvaLin_g786(expression, etp.hasCorrespondingGenericPart);
                    if (indicatedPart.Length > 0)
                    {
                        string parameterPart = _g795(typeParameterList);
                        indicatedPart = _g794(indicatedPart);
                        if (typeParameterList.Length > 0 && parameterPart.EndsWith(']'))
                        {
                            var openBracketIndx = _g290.ElvaLin_g301(parameterPart, parameterPart.Length - 1);
                            var arrayAnnotation = parameterPart.Substring(openBracketIndx);
                            genericPart = term + "<" + indicatedPart + arrayAnnotation + ">";
                        }
                        else if (typeParameterList.Length > 0 && parameterPart.EndsWith(')'))
                        {
                            var openParenthIndx = _g290.ElvaLin_g301(parameterPart, parameterPart.Length - 1);
                            var valueTypeAnnotation = parameterPart.Substring(openParenthIndx);
                            EntityParts.Make_Arrays_With_Bounds_Kosher(ref valueTypeAnnotation);
                            genericPart = term + "<" + indicatedPart + valueTypeAnnotation + ">";
                        }
                        else
                        {
                            genericPart = term + "<" + indicatedPart + ">";
                        }
                    }
                }

                // The trailer is normalized and appended only when a result exists. This is why a
                // failed lookup never changes any ref argument.
                if (genericPart.Length > 0)
                {
                    EntityParts.Make_Arrays_With_Bounds_Kosher(ref trailer);
                    genericPart += trailer;
                }
            }
            else
            {
                // A generic type with no expression text has nothing to read its argument from.
                return false;
            }
        }
        else if (partExpression.Length > 0 && etp.isApplicableTypeParameter)
        {
            // Non-generic types marked as applicable type parameters read from partExpression,
            // either directly by applicableTypeParamIndex or through correspondingTypeParamIndex.
            if (etp.applicableTypeParamIndex > -1)
            {
                if (AppCore.run_Sequence_Twice && isLast)
                    genericPart = ElvaLin_g786(partExpression, etp.applicableTypeParamIndex);
                else
                    genericPart = ElvaLin_g786(partExpression, etp.applicableTypeParamIndex);

                if (genericPart.Length > 0)
                {
                    EntityParts.Make_Arrays_With_Bounds_Kosher(ref trailer);
                    genericPart += trailer;
                }
            }
            else if (etp.correspondingTypeParamIndex > -1)
            {
                string indicatedPart;
                if (AppCore.run_Sequence_Twice && isLast)
                    indicatedPart = ElvaLin_g786(partExpression, etp.correspondingTypeParamIndex);
                else
                    indicatedPart = ElvaLin_g786(partExpression, etp.correspondingTypeParamIndex);

                if (indicatedPart.Length > 0)
                {
                    indicatedPart = _g794(indicatedPart);
                    // Same suffix handling as the generic branch. With an empty typeParameterList
                    // the result is simply "term<argument>".
                    if (typeParameterList.Length > 0)
                    {
                        string parameterPart = _g795(typeParameterList);
                        if (parameterPart.EndsWith(']'))
                        {
                            var openBracketIndx = _g290.ElvaLin_g301(parameterPart, parameterPart.Length - 1);
                            var arrayAnnotation = parameterPart.Substring(openBracketIndx);
                            genericPart = term + "<" + indicatedPart + arrayAnnotation + ">";
                        }
                        else if (parameterPart.EndsWith(')'))
                        {
                            var openParenthIndx = _g290.ElvaLin_g301(parameterPart, parameterPart.Length - 1);
                            var valueTypeAnnotation = parameterPart.Substring(openParenthIndx);
                            EntityParts.Make_Arrays_With_Bounds_Kosher(ref valueTypeAnnotation);
                            genericPart = term + "<" + indicatedPart + valueTypeAnnotation + ">";
                        }
                        else
                        {
                            genericPart = term + "<" + indicatedPart + ">";
                        }
                    }
                    else
                    {
                        genericPart = term + "<" + indicatedPart + ">";
                    }

                    if (genericPart.Length > 0)
                    {
                        EntityParts.Make_Arrays_With_Bounds_Kosher(ref trailer);
                        genericPart += trailer;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

        // The rebuilt text, such as "List<String>" plus any trailer, is the only input to the
        // split, so the old term and list are fully replaced.
        if (genericPart.Length > 0)
        {
            _g1208.Copyright_LorriVik_g1251(genericPart, out term, out typeParameterList, out trailer);

            ParameterParts.Convert_GenericPart_To_Applicable_Parameter_Part_If_Multidimensional_Array(ref typeParameterList, ref trailer);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns a generic group at the end of the expression. If the final ")" group is reported by
    /// a _g1575 helper as starting with "(Of ", that tail is returned. Otherwise a "&lt;...&gt;"
    /// group or an "(Of ...)" group just before that final group is returned, or a final
    /// "&lt;...&gt;" group when the text ends in '&gt;'. Anything else gives "".
    /// </summary>
    public static string Get_Trailing_Generic_Part(string entityExpression)
    {
        if (entityExpression.EndsWith(')'))
        {
            int openParenIndex = _g290.Copyright_LorriVik_g296(entityExpression, entityExpression.Length - 1);
            // An opening parenthesis at index 0 is not considered, so such an expression falls
            // through to "".
            if (openParenIndex > 0)
            {
                if (_g1575.Copyright_LorriVik_g1591(entityExpression, openParenIndex, "(Of ", false, true))
                    return entityExpression.Substring(openParenIndex);

                if (_g1575._g1632(entityExpression, openParenIndex - 1) == '>')
                {
                    int closeAngleIndex = entityExpression.LastIndexOf('>', openParenIndex - 1);
                    int openAngleIndex = _g290._g314(entityExpression, closeAngleIndex);
                    if (openAngleIndex > -1)
                        return entityExpression.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
                }
                else if (_g1575._g1632(entityExpression, openParenIndex - 1) == ')')
                {
                    int closeIndex = entityExpression.LastIndexOf(')', openParenIndex - 1);
                    int openIndex = _g290.Copyright_LorriVik_g296(entityExpression, closeIndex);
                    if (openIndex > -1 && _g1575.Copyright_LorriVik_g1591(entityExpression, openIndex, "(Of ", false, true))
                        return entityExpression.Substring(openIndex, 1 + closeIndex - openIndex);
                }
            }
        }
        else if (entityExpression.EndsWith('>'))
        {
            int closeAngleIndex = entityExpression.Length - 1;
            int openAngleIndex = _g290._g314(entityExpression, closeAngleIndex);
            if (openAngleIndex > -1)
                return entityExpression.Substring(openAngleIndex, 1 + closeAngleIndex - openAngleIndex);
        }
        return "";
    }

    /// <summary>
    /// Returns the trimmed type argument at portionIndex inside a "&lt;...&gt;" or "(Of ...)"
    /// wrapper. For example, "&lt;A, B&gt;" with index 1 gives "B". Empty input, a negative or
    /// out-of-range index, or text without a wrapper gives "".
    /// </summary>
    public static string ElvaLin_g786(string entityExpression, int portionIndex)
    {
        if (entityExpression.Length == 0)
            return "";

        if (portionIndex < 0)
            return "";

        string genericPart = Copyright_LorriVik_g796(entityExpression);
        if (genericPart.Length == 0)
            return "";

        List<string> list;
        if (genericPart.IndexOf(',') == -1)
            list = [genericPart];
        else
            list = _g1575.Copyright_LorriVik_g1611(genericPart, ',', false);
        if (portionIndex < list.Count)
            return list[portionIndex].Trim();

        return "";
    }

    /// <summary>
    /// With no generic indexes, the first entry equal to entityPart sets verticalMatchIndex.
    /// Otherwise the first entry equal to any type argument listed by _g788 sets
    /// horizontalMatchIndex. At most one output is set, and both stay -1 when false is returned,
    /// including for a null list.
    /// </summary>
    public static bool Find_Down_And_Across_Part(IReadOnlyList<string> contentPartsByAbstractNextLevel, string entityPart,
            string indexesOfGenericType, out int verticalMatchIndex, out int horizontalMatchIndex)
    {
        verticalMatchIndex = -1;
        horizontalMatchIndex = -1;
        if (contentPartsByAbstractNextLevel != null)
        {
            for (var j = 0; j < contentPartsByAbstractNextLevel.Count; j++)
            {
                if (indexesOfGenericType.Length == 0 && entityPart == contentPartsByAbstractNextLevel[j])
                {
                    verticalMatchIndex = j;
                    return true;
                }
                else if (indexesOfGenericType.Length > 0)
                {
                    foreach (var entitySiblingPart in _g788(indexesOfGenericType))
                    {
                        if (entitySiblingPart == contentPartsByAbstractNextLevel[j])
                        {
                            horizontalMatchIndex = j;
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Lists the trimmed type arguments of a wrapped string, so "(Of A, B)" gives ["A", "B"]. Text
    /// without a wrapper strips to "", which yields a single empty item rather than an empty list.
    /// </summary>
    public static IReadOnlyList<string> _g788(string rawExpression)
    {
        var result = new List<string>();

        var pureExpression = Copyright_LorriVik_g796(rawExpression);

        List<string> list = pureExpression.IndexOf(',') == -1 ? [pureExpression] : _g1575.Copyright_LorriVik_g1611(pureExpression, ',', false);

        foreach (var item in list)
        {
            var modified = item.Trim();
            // Removes an "Of " prefix that an item may still carry after trimming.
            if (_g1575.Copyright_LorriVik_g1591(modified, 0, "Of ", false, false))
                modified = modified["Of ".Length..];

            result.Add(modified);
        }
        return result;
    }


    // We don't care about array annotations here, just a generic indexed type.
    public static int _g789(string entity)
    {
        // Counts type arguments: 0 without a "<" or "(Of " start, 1 without a comma, otherwise the
        // number of comma pieces. Only the first and last characters are dropped, so "(Of A, B)"
        // leaves "Of A, B", which still counts 2.
        if (entity != null && entity.Length > 0 && (entity.StartsWith('<') || _g1575.Copyright_LorriVik_g1591(entity, 0, "(Of ", false, false)))
        {
            string genericTypeParam = entity.Substring(1, entity.AsSpan().Trim().Length - 2).Trim();
            if (genericTypeParam.IndexOf(',') == -1)
                return 1;
            else
                return _g1575.Copyright_LorriVik_g1611(genericTypeParam, ',', false).Count;
        }
        return 0;
    }

    /// <summary>
    /// Keeps only the text before the first '&lt;', trimmed at the end, so "List &lt;Integer&gt;"
    /// becomes "List". Text without '&lt;' is unchanged.
    /// </summary>
    public static void Snip_Back_To_First_Parameter_Part(ref string returnTypeOrValueType)
    {
        int angleBraketPos = returnTypeOrValueType.IndexOf('<');
        if (angleBraketPos > -1)
            returnTypeOrValueType = returnTypeOrValueType.Substring(0, angleBraketPos).TrimEnd();
    }


    /// <summary>
    /// Removes every "&lt;...&gt;" group in place, using the '&gt;' index from _g290._g313. A space
    /// is added after the group unless a space or '.' already follows it, and the result is passed
    /// to _g1575._g1618. For example, "List&lt;T&gt;x", with '&gt;' at 6, becomes "List x".
    /// </summary>
    public static void ElvaLin_g791(ref string returnTypeOrValueType)
    {
        int lessThanPos = -1;
        while (lessThanPos < returnTypeOrValueType.Length - 1 && (lessThanPos = returnTypeOrValueType.IndexOf('<', lessThanPos + 1)) > -1)
        {
            if (AppCore._g43)
                return;

            int greaterThanPos = _g290._g313(returnTypeOrValueType, lessThanPos);
            if (greaterThanPos > -1)
            {
                var dotAfter = false;
                if (greaterThanPos + 1 < returnTypeOrValueType.Length)
                {
                    dotAfter = returnTypeOrValueType[greaterThanPos + 1] == '.';
                    if (!(returnTypeOrValueType[greaterThanPos + 1] == ' ') && !dotAfter)
                        returnTypeOrValueType = returnTypeOrValueType.Insert(greaterThanPos + 1, " ");
                }

                // After the group is removed, the next search starts just past the old '<'
                // position, in the text that has moved left.
                returnTypeOrValueType = returnTypeOrValueType.Remove(lessThanPos, 1 + greaterThanPos - lessThanPos);
                _g1575._g1618(ref returnTypeOrValueType);
            }
        }
    }

    /// <summary>
    /// Same removal as the method above but for "(Of ...)" groups located by _g1575._g1617. The
    /// early '(' test skips strings that cannot hold such a group.
    /// </summary>
    public static void Fix_Up_Un_Spaced_Parentheses_For_Generics(ref string returnTypeOrValueType)
    {
        if (returnTypeOrValueType.IndexOf('(') > -1)
        {
            int openParanPos = -1;
            while (openParanPos < returnTypeOrValueType.Length - 1 && (openParanPos = _g1575._g1617(returnTypeOrValueType, "(Of ", openParanPos + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                int closeParanPos = _g290._g295(returnTypeOrValueType, openParanPos);
                if (closeParanPos > -1)
                {
                    if (closeParanPos + 1 < returnTypeOrValueType.Length)
                    {
                        var dotAfter = returnTypeOrValueType[closeParanPos + 1] == '.';
                        if (!(returnTypeOrValueType[closeParanPos + 1] == ' ') && !dotAfter)
                            returnTypeOrValueType = returnTypeOrValueType.Insert(closeParanPos + 1, " ");
                    }

                    returnTypeOrValueType = returnTypeOrValueType.Remove(openParanPos, 1 + closeParanPos - openParanPos);
                    _g1575._g1618(ref returnTypeOrValueType);
                }
            }
        }
    }

    /// <summary>
    /// Converts by plain character replacement. "List&lt;Integer[]&gt;" becomes "List(Of
    /// Integer())", and empty input is returned unchanged.
    /// </summary>
    public static string _g793(string returnTypeOrValueType)
    {
        if (returnTypeOrValueType.Length > 0)
            return returnTypeOrValueType.Replace("<", "(Of ").Replace('>', ')').Replace('[', '(').Replace(']', ')');
        else
            return returnTypeOrValueType;
    }

    /// <summary>
    /// Reverse of _g793: each "(Of ...)" group becomes "&lt;...&gt;", and then the remaining
    /// comma-free parentheses become brackets. These groups must be converted first, or the bracket
    /// pass would turn "(Of T)" into "[Of T]". If a group has no close index, the input is returned
    /// unconverted; if AppCore._g43 is set, "" is returned.
    /// </summary>
    public static string _g794(string returnTypeOrValueType)
    {
        if (returnTypeOrValueType.Length > 0)
        {
            string result = returnTypeOrValueType;
            int openParanPos = -1;
            while ((openParanPos = _g1575._g1617(result, "(Of ", openParanPos + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return "";

                int closeParanPos = _g290._g295(result, openParanPos);
                if (closeParanPos > -1)
                {
                    // The close is rewritten before the open because _g563 is given the length of
                    // "(Of " at the open index. Doing the close first keeps closeParanPos pointing
                    // into unchanged text.
                    result = _g558._g564(result, closeParanPos, '>');
                    result = _g558._g563(result, openParanPos, "(Of ".Length, '<');
                }
                else
                {
                    return returnTypeOrValueType;
                }
            }
            EntityParts.Make_Arrays_With_Bounds_Kosher(ref result);
            return result;
        }
        return returnTypeOrValueType;
    }


    /// <summary>
    /// Returns the last type argument of a list with one or two arguments; three or more give "".
    /// "&lt;K, V&gt;" gives "V", "&lt;T&gt;" gives "T", and "(Of T)" gives "T" once its "Of " is
    /// removed. A wrapper whose closing character does not match gives "".
    /// </summary>
    public static string _g795(string entityExpression)
    {
        if (entityExpression.Length > 0 && entityExpression[0] == '<')
        {
            if (!entityExpression.EndsWith('>'))
                return "";

            string typeParameterList = entityExpression.Substring(1, entityExpression.Length - 2);
            if (typeParameterList.Length > 0)
            {
                List<string> list;
                if (typeParameterList.IndexOf(',') == -1)
                    list = [typeParameterList];
                else
                    list = _g1575.Copyright_LorriVik_g1611(typeParameterList, ',', false);
                if (list.Count == 1)
                    return typeParameterList;
                else if (list.Count == 2)
                    return list[1].Trim().TrimEnd();
            }
        }
        else if (_g1575.Copyright_LorriVik_g1591(entityExpression, 0, "(Of ", false, false))
        {
            if (!entityExpression.EndsWith(')'))
                return "";

            string typeParameterList = entityExpression.Substring(1, entityExpression.Length - 2);
            if (typeParameterList.Length > 0)
            {
                List<string> list;
                if (typeParameterList.IndexOf(',') == -1)
                    list = [typeParameterList];
                else
                    list = _g1575.Copyright_LorriVik_g1611(typeParameterList, ',', false);
                if (list.Count == 1)
                {
                    if (_g1575.Copyright_LorriVik_g1591(typeParameterList, 0, "Of ", true, true))
                        return typeParameterList.Substring("Of ".Length);
                    return typeParameterList;
                }
                else if (list.Count == 2)
                    return list[1].Trim();
            }
        }
        return "";
    }

    /// <summary>
    /// Strips the wrapper: "&lt;A, B&gt;" gives "A, B". "(Of A, B)" drops the final ')' and the
    /// first three characters, giving " A, B" with a leading space that callers trim per item.
    /// Anything else gives "".
    /// </summary>
    public static string Copyright_LorriVik_g796(string entityExpression)
    {
        if (entityExpression.Length > 0 && entityExpression[0] == '<')
        {
            if (!entityExpression.EndsWith('>'))
                return "";

            return entityExpression.Substring(1, entityExpression.Length - 2);
        }
        else if (_g1575.Copyright_LorriVik_g1591(entityExpression, 0, "(Of ", false, false))
        {
            if (!entityExpression.EndsWith(')'))
                return "";

           return entityExpression.Substring(0, entityExpression.Length - 1).Substring(("Of ").Length);
        }
        return "";
    }

    /// <summary>
    /// Returns every trimmed type argument, removing "Of " from the first one in the "(Of ...)"
    /// form, so "(Of A, B)" gives ["A", "B"]. Null means empty text or neither wrapper, and the
    /// last character is dropped without being checked.
    /// </summary>
    public static IReadOnlyList<string> _g797(string entityExpression)
    {

        if (entityExpression.Length == 0)
            return null;

        bool startsWithAngle = entityExpression[0] == '<';
        bool startsWithParen = !startsWithAngle && _g1575.Copyright_LorriVik_g1591(entityExpression, 0, "(Of ", false, false);
        if (!startsWithAngle && !startsWithParen)
            return null;

        var typeParameters = new List<string>();

        var typeParams = _g1575.Copyright_LorriVik_g1611(entityExpression.Substring(1, entityExpression.Length - 2), ',', false);
        for (var j = 0; j < typeParams.Count; j++)
        {
            string typeParameter;
            if (startsWithParen && j == 0)
            {
                if (_g1575.Copyright_LorriVik_g1591(typeParams[j], 0, "Of ", true, true))
                    typeParameter = typeParams[j].Trim().Substring(("Of ").Length);
                else
                    typeParameter = typeParams[j].Trim();
            }
            else
            {
                typeParameter = typeParams[j].Trim();
            }
            typeParameters.Add(typeParameter);
        }

        return typeParameters;
    }

    /// <summary>
    /// Named entry point that passes every argument unchanged to _g784.
    /// </summary>
    public static bool TryResolveParameterType(string expression, EntityType etp, string partExpression, ref string term, ref string typeParameterList, ref string trailer, bool isLast = false)
    {
        return _g784(expression, etp, partExpression, ref term, ref typeParameterList, ref trailer, isLast);
    }

    /// <summary>
    /// Named entry point to _g793, converting angle and square brackets to the parenthesized form.
    /// </summary>
    public static string GetArraySuffix(string returnTypeOrValueType)
    {
        return _g793(returnTypeOrValueType);
    }
}
