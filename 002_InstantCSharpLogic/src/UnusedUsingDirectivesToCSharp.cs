/*
 * Rewrites C# source text so that references to members declared in other classes carry their
 * class name, and sometimes their namespace as well. CodeOptmizations works through enum members,
 * properties, fields and methods in that order. For each name it searches the code string again
 * and again, editing it in place through the ref parameter. AddClassNamePrefixes does the same for
 * methods and properties, with more checks on the surrounding code, and runs one final pass when
 * anything changed. Both rely on GetNamespacePrefixes to classify each hit, and each search loop
 * returns at once when AppCore._g43 is set, keeping the edits made so far.
 */
using System.Collections.Generic;

internal static class UnusedUsingDirectivesToCSharp
{
    // Adds the declaring class name as a prefix to references of members declared in other classes.
    public static void CodeOptmizations(List<Copyright_LorriVik_g2446> publicInstanceFields, List<Copyright_LorriVik_g2446> publicInstanceProperties, List<Copyright_LorriVik_g2446> publicMethods, List<Copyright_LorriVik_g2446> publicEnumMembers, ref string csharpCode, bool fromLocalCode)
    {
        // ************ ENUM MEMBERS ***********

        if (publicEnumMembers.Count > 0 && (fromLocalCode || !CSharpUtility.HasEnumMembers(csharpCode)))
        {
            // Names are handled in list order. Each name is searched in the code as already
            // changed by earlier names, so positions are always found by a fresh search and never
            // cached.
            for (int csharpEnumMemberNameIndex = 0; csharpEnumMemberNameIndex < publicEnumMembers.Count; csharpEnumMemberNameIndex++)
            {
                string csharpEnumMemberName = publicEnumMembers[csharpEnumMemberNameIndex]._name;
                // Starting at -1 makes the first search begin at index 0, because every search
                // starts one past the previous position.
                int enumMemberStartIndex = -1;
                // The loop treats any value above -1 as a hit. Because the string changes inside
                // the loop, every step that edits it also moves the index, so the same occurrence
                // is not found again.
                while ((enumMemberStartIndex = _g1575._g1617(csharpCode, csharpEnumMemberName, enumMemberStartIndex + 1, false)) > -1)
                {
                    // Checked on every hit. When the flag is set, the whole method returns and
                    // csharpCode keeps any edits already made.
                    if (AppCore._g43)
                        return;

                    // None of these arguments depend on the current position. This test therefore
                    // breaks on the first hit or never does, so a name also declared by the
                    // current type stays unqualified at every occurrence.
                    if (DuplicateMemberExists(publicInstanceFields, publicInstanceProperties, publicMethods, publicEnumMembers, csharpEnumMemberName, _g2744._g2018.Copyright_LorriVik_g1076()))
                        break;

                    // Occurrences for which EndsWithKeyword reports true are skipped without any
                    // edit.
                    if (!CSharpHelperFunctions.EndsWithKeyword(csharpCode, enumMemberStartIndex, csharpEnumMemberName, false))
                    {
                        bool qualified;
                        string enumMemberPrefix;
                        bool inDotPreservedSection;
                        GetNamespacePrefixes(csharpCode, enumMemberStartIndex, publicEnumMembers[csharpEnumMemberNameIndex].SurroundingClassName, out qualified, out enumMemberPrefix, out inDotPreservedSection);

                        // Hits that GetNamespacePrefixes marks as already naming the declaring
                        // type are left exactly as written.
                        if (inDotPreservedSection)
                            continue;
                        // An occurrence already written as Namespace.Name gets only the class name
                        // inserted between the two parts. For example, App.Max with namespace App
                        // and class Util becomes App.Util.Max. Any other prefix is left alone. A
                        // qualified hit with an empty prefix is not caught here and falls through
                        // to the full replacement below.
                        if (qualified && enumMemberPrefix.Length > 0)
                        {
                            if (enumMemberPrefix == publicEnumMembers[csharpEnumMemberNameIndex].Namespace)
                                csharpCode = csharpCode.Insert(enumMemberStartIndex, publicEnumMembers[csharpEnumMemberNameIndex].SurroundingClassName + ".");
                            continue;
                        }
                        // A bare name is only prefixed when the symbol lookup finds nothing under
                        // that name, or finds this very member.
                        if (!qualified && !SymbolMatchesMember(publicEnumMembers[csharpEnumMemberNameIndex], csharpEnumMemberName))
                            continue;

                        // Example: class Util and name Max at index 4 in "x = Max + 1" gives "x =
                        // Util.Max + 1". The index then becomes 4 + 8 - 1 = 11, the last character
                        // of Util.Max, so the next search starts just past the new text.
                        string newEnumMemberName = publicEnumMembers[csharpEnumMemberNameIndex].SurroundingClassName + "." + csharpEnumMemberName;
                        csharpCode = csharpCode.Remove(enumMemberStartIndex, csharpEnumMemberName.Length).Insert(enumMemberStartIndex, newEnumMemberName);
                        enumMemberStartIndex += newEnumMemberName.Length - 1;
                    }
                }
            }
        }

        // ************ PROPERTIES ***********

        if (publicInstanceProperties.Count > 0 && (fromLocalCode || !CSharpUtility.HasInstanceProperties(csharpCode)))
        {
            // Properties follow the same steps as enum members. The duplicate check still looks at
            // all four lists, so a property clashes with a field or method of the same name in the
            // current type.
            for (int csharpPropertyNameIndex = 0; csharpPropertyNameIndex < publicInstanceProperties.Count; csharpPropertyNameIndex++)
            {
                string csharpPropertyName = publicInstanceProperties[csharpPropertyNameIndex]._name;
                int propertyStartIndex = -1;
                // Each search resumes one character after the last hit, or after the index moved
                // by an edit.
                while ((propertyStartIndex = _g1575._g1617(csharpCode, csharpPropertyName, propertyStartIndex + 1, false)) > -1)
                {
                    if (AppCore._g43)
                        return;

                    if (DuplicateMemberExists(publicInstanceFields, publicInstanceProperties, publicMethods, publicEnumMembers, csharpPropertyName, _g2744._g2018.Copyright_LorriVik_g1076()))
                        break;

                    if (!CSharpHelperFunctions.EndsWithKeyword(csharpCode, propertyStartIndex, csharpPropertyName, false))
                    {
                        bool qualified;
                        string propertyPrefix;
                        bool inDotPreservedSection;
                        GetNamespacePrefixes(csharpCode, propertyStartIndex, publicInstanceProperties[csharpPropertyNameIndex].SurroundingClassName, out qualified, out propertyPrefix, out inDotPreservedSection);

                        if (inDotPreservedSection)
                            continue;
                        if (qualified && propertyPrefix.Length > 0)
                        {
                            if (propertyPrefix == publicInstanceProperties[csharpPropertyNameIndex].Namespace)
                            {
                                csharpCode = csharpCode.Insert(propertyStartIndex, publicInstanceProperties[csharpPropertyNameIndex].SurroundingClassName + ".");
                                // Moving past the inserted text puts the index back on the name
                                // itself, so the next search from index + 1 skips this occurrence.
                                propertyStartIndex += (publicInstanceProperties[csharpPropertyNameIndex].SurroundingClassName + ".").Length;
                            }
                            continue;
                        }
                        // Qualified hits never reach this test. Only bare names are checked
                        // against the symbol lookup.
                        if (!qualified && !SymbolMatchesMember(publicInstanceProperties[csharpPropertyNameIndex], csharpPropertyName))
                            continue;

                        string newPropertyName = publicInstanceProperties[csharpPropertyNameIndex].SurroundingClassName + "." + csharpPropertyName;
                        csharpCode = csharpCode.Remove(propertyStartIndex, csharpPropertyName.Length).Insert(propertyStartIndex, newPropertyName);
                        propertyStartIndex += newPropertyName.Length - 1;
                    }
                }
            }
        }

        // ************ FIELDS ***********

        if (publicInstanceFields.Count > 0 && (fromLocalCode || !CSharpUtility.HasInstanceFields(csharpCode)))
        {
            // Fields repeat the property steps over publicInstanceFields, working on the code as
            // left by the enum and property blocks.
            for (int csharpFieldNameIndex = 0; csharpFieldNameIndex < publicInstanceFields.Count; csharpFieldNameIndex++)
            {
                string csharpFieldName = publicInstanceFields[csharpFieldNameIndex]._name;
                int fieldStartIndex = -1;
                while ((fieldStartIndex = _g1575._g1617(csharpCode, csharpFieldName, fieldStartIndex + 1, false)) > -1)
                {
                    if (AppCore._g43)
                        return;

                    // As in the other blocks, a clash with any member of the current type stops
                    // the search for this field name entirely.
                    if (DuplicateMemberExists(publicInstanceFields, publicInstanceProperties, publicMethods, publicEnumMembers, csharpFieldName, _g2744._g2018.Copyright_LorriVik_g1076()))
                        break;

                    if (!CSharpHelperFunctions.EndsWithKeyword(csharpCode, fieldStartIndex, csharpFieldName, false))
                    {
                        bool qualified;
                        string fieldPrefix;
                        bool inDotPreservedSection;
                        GetNamespacePrefixes(csharpCode, fieldStartIndex, publicInstanceFields[csharpFieldNameIndex].SurroundingClassName, out qualified, out fieldPrefix, out inDotPreservedSection);

                        if (inDotPreservedSection)
                            continue;
                        if (qualified && fieldPrefix.Length > 0)
                        {
                            if (fieldPrefix == publicInstanceFields[csharpFieldNameIndex].Namespace)
                            {
                                csharpCode = csharpCode.Insert(fieldStartIndex, publicInstanceFields[csharpFieldNameIndex].SurroundingClassName + ".");
                                // Same adjustment as for properties: the index returns to the name
                                // so the next search starts after its first character.
                                fieldStartIndex += (publicInstanceFields[csharpFieldNameIndex].SurroundingClassName + ".").Length;
                            }
                            continue;
                        }
                        if (!qualified && !SymbolMatchesMember(publicInstanceFields[csharpFieldNameIndex], csharpFieldName))
                            continue;

                        string newFieldName = publicInstanceFields[csharpFieldNameIndex].SurroundingClassName + "." + csharpFieldName;
                        csharpCode = csharpCode.Remove(fieldStartIndex, csharpFieldName.Length).Insert(fieldStartIndex, newFieldName);
                        fieldStartIndex += newFieldName.Length - 1;
                    }
                }
            }
        }

        // ************ METHODS ***********

        if (publicMethods.Count > 0 && (fromLocalCode || !CSharpUtility.HasMethods(csharpCode)))
        {
            // Methods run last with the same steps. They are matched against code that may already
            // hold class prefixes added by the three blocks above.
            for (int csharpMethodNameIndex = 0; csharpMethodNameIndex < publicMethods.Count; csharpMethodNameIndex++)
            {
                string csharpMethodName = publicMethods[csharpMethodNameIndex]._name;
                int methodStartIndex = -1;
                while ((methodStartIndex = _g1575._g1617(csharpCode, csharpMethodName, methodStartIndex + 1, false)) > -1)
                {
                    if (AppCore._g43)
                        return;

                    // The current type name comes from the same call in every block, so a method
                    // declared by the current type is never prefixed here.
                    if (DuplicateMemberExists(publicInstanceFields, publicInstanceProperties, publicMethods, publicEnumMembers, csharpMethodName, _g2744._g2018.Copyright_LorriVik_g1076()))
                        break;

                    if (!CSharpHelperFunctions.EndsWithKeyword(csharpCode, methodStartIndex, csharpMethodName, false))
                    {
                        bool qualified;
                        string methodPrefix;
                        bool inDotPreservedSection;
                        GetNamespacePrefixes(csharpCode, methodStartIndex, publicMethods[csharpMethodNameIndex].SurroundingClassName, out qualified, out methodPrefix, out inDotPreservedSection);

                        if (inDotPreservedSection)
                            continue;
                        if (qualified && methodPrefix.Length > 0)
                        {
                            if (methodPrefix == publicMethods[csharpMethodNameIndex].Namespace)
                            {
                                csharpCode = csharpCode.Insert(methodStartIndex, publicMethods[csharpMethodNameIndex].SurroundingClassName + ".");
                                methodStartIndex += (publicMethods[csharpMethodNameIndex].SurroundingClassName + ".").Length;
                            }
                            continue;
                        }
                        if (!qualified && !SymbolMatchesMember(publicMethods[csharpMethodNameIndex], csharpMethodName))
                            continue;

                        string newMethodName = publicMethods[csharpMethodNameIndex].SurroundingClassName + "." + csharpMethodName;
                        csharpCode = csharpCode.Remove(methodStartIndex, csharpMethodName.Length).Insert(methodStartIndex, newMethodName);
                        // The index moves to the last character of the new Class.Name text, so the
                        // next search starts after it.
                        methodStartIndex += newMethodName.Length - 1;
                    }
                }
            }
        }
    }

    // An unqualified name may only be prefixed when no other known symbol of that name is found.
    private static bool SymbolMatchesMember(Copyright_LorriVik_g2446 member, string memberName)
    {
        // The -1 argument is passed unchanged to the lookup. A null result means no competing
        // symbol, so the member is accepted.
        _g2919 symbol = _g2820._g2018._g1137(memberName, -1);
        if (symbol == null)
            return true;

        // Example: namespace App, class Util and name Max give App.Util.Max. With an empty
        // namespace the string is Util.Max. The member matches only when the symbol's _g277 equals
        // this string exactly, including case.
        string expectedName;
        if (member.Namespace.Length > 0)
            expectedName = member.Namespace + "." + member.SurroundingClassName + "." + memberName;
        else
            expectedName = member.SurroundingClassName + "." + memberName;

        return symbol._g277 == expectedName;
    }

    /// <summary>
    /// Reports whether the occurrence at memberStartIndex has a qualifier in front of it, gives
    /// that qualifier's text, and says whether it already names declaringType, in which case the
    /// caller must leave it alone. namespacePrefix is assigned on both branches, holding the
    /// qualifier text or an empty string.
    /// </summary>
    private static void GetNamespacePrefixes(string csharpCode, int memberStartIndex, string declaringType, out bool qualified, out string namespacePrefix,
        out bool inDotPreservedSection)
    {
        inDotPreservedSection = false;
        int namespaceStartIndex;
        qualified = _g798.Copyright_LorriVik_g806(csharpCode, memberStartIndex, out namespaceStartIndex);
        if (qualified)
        {
            namespacePrefix = MethodReferenceMatcher._g864(csharpCode, memberStartIndex);
            // The qualifier counts as already naming the type when it equals declaringType, or
            // when the _g1592 test of "." + declaringType at the qualifier's last position
            // succeeds.
            if (namespacePrefix == declaringType || _g1575._g1592(namespacePrefix, namespacePrefix.Length - 1, "." + declaringType, false, false))
            {
                // A Resources type under a My.Resources qualifier returns before the flag is set.
                // Callers therefore treat that occurrence as an ordinary qualified hit.
                if (declaringType == "Resources" && _g558._g565(namespacePrefix, "My.Resources"))
                    return;

                inDotPreservedSection = true;
            }
        }
        else
            namespacePrefix = "";
    }

    /// <summary>
    /// Looks only at list entries whose full name equals fullMemberName, and returns true as soon
    /// as one of them is found in the code under an accepted spelling. It returns false when no
    /// entry has that full name or none of the spellings occur.
    /// </summary>
    public static bool IsMemberReferenced(List<Copyright_LorriVik_g2446> members, string csharpCode, string fullMemberName, bool checkQualifiedNames)
    {
        foreach (Copyright_LorriVik_g2446 member in members)
        {
            // Built the same way as in SymbolMatchesMember: Namespace.Class.Name, or Class.Name
            // when the namespace is empty.
            string memberFullName;
            if (member.Namespace.Length > 0)
                memberFullName = member.Namespace + "." + member.SurroundingClassName + "." + member._name;
            else
                memberFullName = member.SurroundingClassName + "." + member._name;

            if (memberFullName != fullMemberName)
                continue;

            if (member.Namespace.Length > 0)
            {
                // With a namespace and checkQualifiedNames set, three spellings count. For App,
                // Util and Max these are Util.Max, App.Util.Max and App.Max. Without
                // checkQualifiedNames only the bare name is searched.
                if (checkQualifiedNames)
                {
                    if (_g558.Copyright_LorriVik_g571(csharpCode, member.SurroundingClassName + "." + member._name) ||
                        _g558.Copyright_LorriVik_g571(csharpCode, member.Namespace + "." + member.SurroundingClassName + "." + member._name) ||
                        _g558.Copyright_LorriVik_g571(csharpCode, member.Namespace + "." + member._name))
                    {
                        return true;
                    }
                }
                else if (_g558.Copyright_LorriVik_g571(csharpCode, member._name))
                    return true;
            }
            else if (checkQualifiedNames)
            {
                if (_g558.Copyright_LorriVik_g571(csharpCode, member._name) || _g558.Copyright_LorriVik_g571(csharpCode, member.SurroundingClassName + "." + member._name))
                    return true;
            }
        }

        // Reached when no entry with a matching full name was found in the code.
        return false;
    }

    // Prevents referring to a member with the same name as a member of the current class.
    private static bool DuplicateMemberExists(List<Copyright_LorriVik_g2446> publicInstanceFields, List<Copyright_LorriVik_g2446> publicInstanceProperties,
        List<Copyright_LorriVik_g2446> publicMethods, List<Copyright_LorriVik_g2446> publicEnumMembers, string currentMemberName, string currentTypeName)
    {
        // An empty current type name means nothing counts as a duplicate. Otherwise a clash is any
        // entry, in any of the four lists, with the same name and declared by that type, whatever
        // list the searched member came from.
        if (currentTypeName.Length > 0)
        {
            for (int index = 0; index < publicInstanceFields.Count; index++)
            {
                if (currentMemberName == publicInstanceFields[index]._name && currentTypeName == publicInstanceFields[index].SurroundingClassName)
                    return true;
            }

            for (int index2 = 0; index2 < publicInstanceProperties.Count; index2++)
            {
                if (currentMemberName == publicInstanceProperties[index2]._name && currentTypeName == publicInstanceProperties[index2].SurroundingClassName)
                    return true;
            }

            for (int index3 = 0; index3 < publicMethods.Count; index3++)
            {
                if (currentMemberName == publicMethods[index3]._name && currentTypeName == publicMethods[index3].SurroundingClassName)
                    return true;
            }

            for (int index4 = 0; index4 < publicEnumMembers.Count; index4++)
            {
                if (currentMemberName == publicEnumMembers[index4]._name && currentTypeName == publicEnumMembers[index4].SurroundingClassName)
                    return true;
            }
        }

        // Also returned when no list holds the name for the current type.
        return false;
    }

    // Prefixes references to methods and properties of other classes with their class name.
    public static void AddClassNamePrefixes(List<Copyright_LorriVik_g2446> publicMethods, List<Copyright_LorriVik_g2446> publicProperties, ref string csharpCode, bool afterAssignmentOnly)
    {
        // With both lists empty there is nothing to prefix, and the final pass is not run either.
        if (publicMethods.Count == 0 && publicProperties.Count == 0)
            return;

        int searchStartIndex;
        // With afterAssignmentOnly set, only text after the first '=' is searched, because every
        // search adds 1 to the start index. If there is no '=', nothing is done. Otherwise -1
        // makes the first search start at index 0.
        if (afterAssignmentOnly)
        {
            int equalsIndex = csharpCode.IndexOf('=');
            if (equalsIndex == -1)
                return;
            searchStartIndex = equalsIndex;
        }
        else
            searchStartIndex = -1;

        // Code that contains the word from or aggregate anywhere is returned unchanged, for both
        // methods and properties.
        if (_g1575._g1614(csharpCode, "from", 0, false) > -1 || _g1575._g1614(csharpCode, "aggregate", 0, false) > -1)
            return;

        bool codeChanged = false;
        // The current type name is read once here. An empty name means members of every class are
        // candidates.
        bool insideClass = _g2744._g2018.Copyright_LorriVik_g1076().Length > 0;

        // ************ METHODS ***********

        for (int methodIndex = 0; methodIndex < publicMethods.Count; methodIndex++)
        {
            Copyright_LorriVik_g2446 method = publicMethods[methodIndex];
            // A method whose Details._g353 is above zero is skipped entirely when the code holds
            // no '(' at all.
            if (method.Details._g353 > 0 && csharpCode.IndexOf('(') == -1)
                continue;

            string methodName = method._name;
            // Members of the class currently being converted are never prefixed.
            if (insideClass && _g2744._g2018.Copyright_LorriVik_g1076() == method.SurroundingClassName)
                continue;

            // typeNameChecked limits the symbol lookups on the bare method name to the first
            // unqualified hit. If the name is known to any of them, the method is abandoned for
            // the rest of the code.
            bool typeNameChecked = false;
            int methodStartIndex = searchStartIndex;
            // Each search resumes after searchStartIndex or after the previous hit, so in
            // assignment-only mode text before the '=' is never touched.
            while ((methodStartIndex = _g1575._g1617(csharpCode, methodName, methodStartIndex + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;

                bool qualified;
                string methodPrefix;
                bool inDotPreservedSection;
                GetNamespacePrefixes(csharpCode, methodStartIndex, method.SurroundingClassName, out qualified, out methodPrefix, out inDotPreservedSection);

                if (inDotPreservedSection)
                    continue;

                // Only a hit with a non-empty qualifier is checked against the method's namespace.
                if (qualified && methodPrefix.Length > 0)
                {
                    // Qualified hits in a My.Resources namespace, either bare or under
                    // _g2760._g2018._g2768, are never rewritten.
                    if (method.Namespace == "My.Resources" || method.Namespace == _g2760._g2018._g2768 + ".My.Resources")
                        continue;

                    // The qualifier matches either as written or once _g2768 is put in front of
                    // it. Example: with _g2768 App, namespace App.Data and class Repo, the text
                    // Data.Load becomes Data.Repo.Load. Qualified hits that match neither fall
                    // through to the checks below.
                    if (methodPrefix == method.Namespace ||
                        (_g2760._g2018._g2768.Length > 0 && _g2760._g2018._g2768 + "." + methodPrefix == method.Namespace))
                    {
                        csharpCode = csharpCode.Insert(methodStartIndex, method.SurroundingClassName + ".");
                        methodStartIndex += (method.SurroundingClassName + ".").Length;
                        codeChanged = true;
                        continue;
                    }
                }

                if (!qualified)
                {
                    // A bare name that directly follows the member-access token is skipped.
                    if (_g1575._g1592(csharpCode, methodStartIndex - 1, CodeTokens.MemberAccess, true, true))
                        continue;

                    if (!typeNameChecked)
                    {
                        typeNameChecked = true;
                        if (_g2820._g2018._g130(methodName, -1) || _g2820._g2018._g1173(methodName) || _g2820._g2018._g1155(methodName))
                            break;
                    }
                }

                // Names followed by a member access or an assignment are left as written. The
                // bounds check keeps these lookups inside the string when the name ends the code.
                int afterNameIndex = methodStartIndex + methodName.Length;
                if (afterNameIndex < csharpCode.Length)
                {
                    if (_g1575.Copyright_LorriVik_g1591(csharpCode, afterNameIndex, CodeTokens.MemberAccess, true, true) || _g1575.Copyright_LorriVik_g1591(csharpCode, afterNameIndex, CodeTokens.Assignment, true, true))
                        continue;

                    // When the next character found by _g1630 is ')', the matching '(' is located
                    // and the word before it is tested with _g810._g835. A true result skips the
                    // occurrence. openParenthesisIndex must be above 0 for the Substring to hold
                    // any text.
                    if (_g1575._g1630(csharpCode, afterNameIndex) == ')')
                    {
                        int closeParenthesisIndex = csharpCode.IndexOf(')', afterNameIndex);
                        int openParenthesisIndex = _g290.Copyright_LorriVik_g296(csharpCode, closeParenthesisIndex);
                        if (openParenthesisIndex > 0 && _g810._g835(_g798._g805(csharpCode.Substring(0, openParenthesisIndex).TrimEnd(), -1)))
                            continue;
                    }
                }

                string newMethodPrefix;
                // The full target prefix is Namespace.Class, or only Class when the namespace is
                // empty.
                if (method.Namespace.Length > 0)
                    newMethodPrefix = method.Namespace + "." + method.SurroundingClassName;
                else
                    newMethodPrefix = method.SurroundingClassName;

                // No prefix is added when the full target prefix equals _g2744._g2018._g1085.
                if (_g2744._g2018._g1085 == newMethodPrefix)
                    continue;

                // oldMethodPrefix is the text that would stand before the name once the class is
                // inserted. NeedsToBeConverted compares it with the full target prefix to decide
                // whether this hit needs any work.
                string oldMethodPrefix;
                if (qualified)
                    oldMethodPrefix = methodPrefix + "." + method.SurroundingClassName;
                else
                    oldMethodPrefix = method.SurroundingClassName;

                if (!CSharpHelperFunctions.NeedsToBeConverted(oldMethodPrefix, newMethodPrefix))
                    continue;

                // ShouldExclude receives a trial copy with Class.Name already in place, with
                // testIndex pointing at the name inside it, so the real code is only edited when
                // the check passes. Example: Load at index 10 with class Repo gives testIndex 15.
                string testCode = csharpCode.Remove(methodStartIndex, methodName.Length).Insert(methodStartIndex, method.SurroundingClassName + "." + methodName);
                int testIndex = methodStartIndex + (method.SurroundingClassName + ".").Length;
                if (MethodReferenceMatcher.ShouldExclude(testCode, testIndex, methodName, method.SurroundingClassName, false, afterAssignmentOnly, _g332.UserCode, _g334.ClassLevel, method.Details, null, false, false, false, method.IsResult))
                    continue;

                // Methods whose Details._g353 is 0 and that are not flagged by _g354 are passed to
                // _g2410._g2422 with the code by ref before the prefix is added. Its last argument
                // is true only when _g352 is above zero.
                if (method.Details._g353 == 0 && !method.Details._g354)
                {
                    bool parenthesesAdded;
                    _g2410._g2422(ref csharpCode, out parenthesesAdded, methodName, methodStartIndex, false, false, method.Details._g352 > 0 && method.Details._g353 == 0);
                }

                string newMethodName;
                // The full Namespace.Class prefix is written only for a class name without a dot,
                // and only when one of these holds: the current type has a non-empty _g535; it has
                // _g532 set and is the same class; the class name is known to one of the three
                // symbol lookups; or the class name is a namespace. Otherwise only Class.Name is
                // written.
                if (method.SurroundingClassName.IndexOf('.') == -1 &&
                    (_g2744._g2018._g535.Length > 0 || (_g2744._g2018._g532 && _g2744._g2018.Copyright_LorriVik_g1076() == method.SurroundingClassName) ||
                     _g2820._g2018._g130(method.SurroundingClassName, -1) || _g2820._g2018._g1173(method.SurroundingClassName) ||
                     _g2820._g2018._g1155(method.SurroundingClassName) || _g2448.IsNamespace(method.SurroundingClassName)))
                {
                    newMethodName = newMethodPrefix + "." + methodName;
                }
                else
                    newMethodName = method.SurroundingClassName + "." + methodName;

                // Example: replacing Load at index 10 with App.Repo.Load moves the index to 10 +
                // 13 - 1 = 22, so the search continues right after the new text.
                csharpCode = csharpCode.Remove(methodStartIndex, methodName.Length).Insert(methodStartIndex, newMethodName);
                methodStartIndex += newMethodName.Length - 1;
                codeChanged = true;
            }
        }

        // ************ PROPERTIES ***********

        for (int propertyIndex = 0; propertyIndex < publicProperties.Count; propertyIndex++)
        {
            // Properties go through the same steps as methods, except for the '(' filter and the
            // _g2410._g2422 call. ShouldExclude is passed true and no Details here.
            Copyright_LorriVik_g2446 property = publicProperties[propertyIndex];
            string propertyName = property._name;
            if (insideClass && _g2744._g2018.Copyright_LorriVik_g1076() == property.SurroundingClassName)
                continue;

            bool typeNameChecked = false;
            int propertyStartIndex = searchStartIndex;
            while ((propertyStartIndex = _g1575._g1617(csharpCode, propertyName, propertyStartIndex + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;

                bool qualified;
                string propertyPrefix;
                bool inDotPreservedSection;
                GetNamespacePrefixes(csharpCode, propertyStartIndex, property.SurroundingClassName, out qualified, out propertyPrefix, out inDotPreservedSection);

                if (inDotPreservedSection)
                    continue;

                if (qualified && propertyPrefix.Length > 0)
                {
                    if (property.Namespace == "My.Resources" || property.Namespace == _g2760._g2018._g2768 + ".My.Resources")
                        continue;

                    if (propertyPrefix == property.Namespace ||
                        (_g2760._g2018._g2768.Length > 0 && _g2760._g2018._g2768 + "." + propertyPrefix == property.Namespace))
                    {
                        csharpCode = csharpCode.Insert(propertyStartIndex, property.SurroundingClassName + ".");
                        propertyStartIndex += (property.SurroundingClassName + ".").Length;
                        codeChanged = true;
                        continue;
                    }
                }

                if (!qualified)
                {
                    if (_g1575._g1592(csharpCode, propertyStartIndex - 1, CodeTokens.MemberAccess, true, true))
                        continue;

                    if (!typeNameChecked)
                    {
                        typeNameChecked = true;
                        // As for methods, this lookup runs once per property. A known name stops
                        // the search for this property completely.
                        if (_g2820._g2018._g130(propertyName, -1) || _g2820._g2018._g1173(propertyName) || _g2820._g2018._g1155(propertyName))
                            break;
                    }
                }

                int afterNameIndex = propertyStartIndex + propertyName.Length;
                if (afterNameIndex < csharpCode.Length)
                {
                    if (_g1575.Copyright_LorriVik_g1591(csharpCode, afterNameIndex, CodeTokens.MemberAccess, true, true) || _g1575.Copyright_LorriVik_g1591(csharpCode, afterNameIndex, CodeTokens.Assignment, true, true))
                        continue;

                    if (_g1575._g1630(csharpCode, afterNameIndex) == ')')
                    {
                        int closeParenthesisIndex = csharpCode.IndexOf(')', afterNameIndex);
                        int openParenthesisIndex = _g290.Copyright_LorriVik_g296(csharpCode, closeParenthesisIndex);
                        if (openParenthesisIndex > 0 && _g810._g835(_g798._g805(csharpCode.Substring(0, openParenthesisIndex).TrimEnd(), -1)))
                            continue;
                    }
                }

                string newPropertyPrefix;
                if (property.Namespace.Length > 0)
                    newPropertyPrefix = property.Namespace + "." + property.SurroundingClassName;
                else
                    newPropertyPrefix = property.SurroundingClassName;

                if (_g2744._g2018._g1085 == newPropertyPrefix)
                    continue;

                string oldPropertyPrefix;
                if (qualified)
                    oldPropertyPrefix = propertyPrefix + "." + property.SurroundingClassName;
                else
                    oldPropertyPrefix = property.SurroundingClassName;

                if (!CSharpHelperFunctions.NeedsToBeConverted(oldPropertyPrefix, newPropertyPrefix))
                    continue;

                // Trial replacement for ShouldExclude, built exactly as in the method block.
                string testCode = csharpCode.Remove(propertyStartIndex, propertyName.Length).Insert(propertyStartIndex, property.SurroundingClassName + "." + propertyName);
                int testIndex = propertyStartIndex + (property.SurroundingClassName + ".").Length;
                if (MethodReferenceMatcher.ShouldExclude(testCode, testIndex, propertyName, property.SurroundingClassName, true, afterAssignmentOnly, _g332.UserCode, _g334.ClassLevel, null, null, false, false, false, property.IsResult))
                    continue;

                string newPropertyName;
                if (property.SurroundingClassName.IndexOf('.') == -1 &&
                    (_g2744._g2018._g535.Length > 0 || (_g2744._g2018._g532 && _g2744._g2018.Copyright_LorriVik_g1076() == property.SurroundingClassName) ||
                     _g2820._g2018._g130(property.SurroundingClassName, -1) || _g2820._g2018._g1173(property.SurroundingClassName) ||
                     _g2820._g2018._g1155(property.SurroundingClassName) || _g2448.IsNamespace(property.SurroundingClassName)))
                {
                    newPropertyName = newPropertyPrefix + "." + propertyName;
                }
                else
                    newPropertyName = property.SurroundingClassName + "." + propertyName;

                // The index lands on the last character of the new text, so the next search starts
                // after it.
                csharpCode = csharpCode.Remove(propertyStartIndex, propertyName.Length).Insert(propertyStartIndex, newPropertyName);
                propertyStartIndex += newPropertyName.Length - 1;
                codeChanged = true;
            }
        }

        // The closing _g2448._g508 pass runs only when the method or property block made at least
        // one insertion or replacement.
        if (codeChanged)
            _g2448._g508(ref csharpCode);
    }
} // class
