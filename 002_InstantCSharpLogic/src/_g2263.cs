/*
 * Rewrites VB-style loop lines into C# loop syntax: for-each headers, counted For headers,
 * top-tested conditional loops and the two closing forms of post-tested loops. Each entry point
 * edits the current line through a ref parameter. Any declaration that must appear before the loop
 * is appended to a shared prefix StringBuilder, indented to match the loop line. Variable types
 * are read from and recorded in the shared registry _g2820._g2018, and the for-each handler also
 * infers them from the collection expression with _g1442._g144. After rewriting a header, the
 * for-each, For and while handlers find the loop's closing line and call MoveLoopDeclarations,
 * which moves uninitialized declarations out of the loop body and comments out the originals in
 * the lines list.
 */
using System.Collections.Generic;
using System.Text;

internal static class _g2263
{
    /// <summary>
    /// Suffix added to a loop variable's name when it is registered as a renamed iterator; for a
    /// variable item the registered name is itemRevisedIterator.
    /// </summary>
    public const string _g2264 = "RevisedIterator";

    /// <summary>
    /// Returns the for-each loop variable named after the loop keyword. Returns an empty string
    /// when a type keyword appears between that keyword and the in keyword, meaning the header
    /// declares its own type.
    /// </summary>
    public static string _g2265(string line)
    {
        int startIndex = _g1575._g1614(line, _g1687.Copyright_LorriVik_g1746 + " ", 0, true);
        string variableName = _g798._g807(line, startIndex + (_g1687.Copyright_LorriVik_g1746 + " ").Length);
        int inIndex = _g1575._g1617(line, _g1687._g1753, startIndex, true);
        int asIndex = _g1575._g1617(line, _g1687._g1690, startIndex, true);
        // asIndex > startIndex rules out a miss (-1) and any match before the keyword; asIndex <
        // inIndex keeps a match inside the collection expression from counting as a type clause.
        if (asIndex > startIndex && asIndex < inIndex)
        {
            return "";
        }
        return variableName;
    }

    /// <summary>
    /// Converts a for-each header in place. The type comes from the first of these that yields one:
    /// an explicit type clause, a matching entry in the context's ForEachVariables, the registry,
    /// or inference from the collection expression. revisedVariable is set when the variable was
    /// renamed or is assigned inside the loop, and variableType receives the full type text, which
    /// is empty when no type was found.
    /// </summary>
    public static void Copyright_LorriVik_g2266(ref string line, Copyright_LorriVik_g2281 context, List<string> lines, int lineIndex, StringBuilder prefix, out string revisedVariable, out string variableType, out bool isRevisedIterator, out bool isAssignedInLoop)
    {
        // Out parameters get defaults first, so every path leaves them assigned even when no
        // branch below sets them.
        isRevisedIterator = false;
        revisedVariable = "";
        isAssignedInLoop = false;
        int forEachIndex = _g1575._g1614(line, _g1687.Copyright_LorriVik_g1746 + " ", 0, true);
        string variableName = _g798._g808(line, forEachIndex + (_g1687.Copyright_LorriVik_g1746 + " ").Length);
        string typeName = "";
        string genericArguments = "";
        string arrayRank = "";
        bool useVar = false;
        int inIndex = _g1575._g1617(line, _g1687._g1753, forEachIndex, true);
        // Only a plain name gets type work. A dotted loop variable skips to the header rewrite
        // with an empty type and gets the untyped "foreach (" form.
        if (variableName.IndexOf('.') == -1)
        {
            int asIndex = _g1575._g1617(line, _g1687._g1690, forEachIndex, true);
            if (asIndex > forEachIndex && asIndex < inIndex)
            {
                // The generic helper may rewrite the generic clause in the line, which shifts
                // positions, so the in index is searched again when it reports a change.
                if (GenericTypeOfUtil.Copyright_LorriVik_g2171(ref line, out genericArguments, true, asIndex, inIndex))
                {
                    inIndex = _g1575._g1617(line, _g1687._g1753, forEachIndex, true);
                }
                typeName = _g798._g808(line, asIndex + _g1687._g1690.Length + 1);
                int typeIndex = _g1575._g1614(line, typeName, asIndex + _g1687._g1690.Length + 1, true);
                // A parenthesis right after the type name holds array bounds. They are turned into
                // rank text and cut from the line first, so the later removal of the type clause
                // only has to cover the bare name.
                if (_g1575._g1630(line, typeIndex + typeName.Length) == '(')
                {
                    int openIndex = line.IndexOf('(', typeIndex + typeName.Length);
                    // A negative result means no matching close was found, and the parentheses are
                    // then left in the line.
                    int closeIndex = _g290.ElvaLin_g311(line, openIndex);
                    if (closeIndex > -1)
                    {
                        arrayRank = _g1208.Copyright_LorriVik_g1286(line.Substring(openIndex, (1 + closeIndex) - openIndex));
                        line = line.Remove(openIndex, (1 + closeIndex) - openIndex);
                    }
                }
                // Removes the type clause, starting one character before the type keyword: the
                // space, the keyword, the following space and the type name. With a 2-character
                // keyword and a 7-character type name, 11 characters go.
                line = line.Remove(asIndex - 1, (2 + _g1687._g1690.Length) + typeName.Length);
                typeName = _g1989.Copyright_LorriVik_g2001(typeName);
                // Removing the type clause moved the in keyword, so its index is found again
                // before the collection text is taken from it.
                inIndex = _g1575._g1617(line, _g1687._g1753, forEachIndex, true);
                _g2820._g2018._g2873(variableName, context.Copyright_LorriVik_g2311._g3152, typeName, genericArguments, arrayRank, true, false, false, false);
            }
            else
            {
                // Without an explicit type, a pre-recorded for-each variable with this name
                // supplies the type and the revised flag. The registry gets the suffixed name
                // rather than the original, and the loop ends at the first match.
                for (int i = 0; i < context._g2312.ForEachVariables.Count; i++)
                {
                    if (context._g2312.ForEachVariables[i]._g3064(variableName))
                    {
                        context._g2312.ForEachVariables[i]._g3065(out typeName, out isRevisedIterator, out genericArguments, out arrayRank);
                        revisedVariable = variableName;
                        _g2820._g2018._g2873(variableName + _g2264, context.Copyright_LorriVik_g2311._g3152, typeName, genericArguments, arrayRank, true, false, false, false);
                        break;
                    }
                }
            }
            // Collection text is everything after the in keyword. The offset uses the literal
            // length of "in" rather than the constant's length.
            string collection = line.Substring(inIndex + "in".Length).Trim();
            // Special case: a call of this form with two or three arguments whose last argument is
            // "{}". The empty initializer is converted using the type of the argument before it,
            // and the call is rewritten in the line. The local collection string itself is not
            // updated, so the inference below still sees the original text.
            if (_g558._g565(collection, _g1687._g1750 + "(") && collection.EndsWith(')'))
            {
                int openIndex = collection.IndexOf('(');
                List<string> arguments = _g1575.Copyright_LorriVik_g1611(_g290._g292(collection, openIndex, collection.Length - 1), ',', false);
                if (arguments.Count == 2)
                {
                    string target = arguments[0].Trim();
                    string initializer = arguments[1].Trim();
                    string targetType;
                    string targetGenerics;
                    string targetRank;
                    // All three conditions must hold: the initializer is exactly "{}", the
                    // target's type can be resolved, and the converter accepts it. If any fails,
                    // the line keeps the original text.
                    if ((initializer == "{}") && _g1442._g144(target, out targetType, out targetGenerics, out targetRank, false, false) && new _g2523(targetType, targetGenerics, targetRank).TryConvert(ref initializer, false))
                    {
                        string replacement = (_g1687._g1750 + "(" + target + ", " + initializer + ")");
                        line = _g1575._g1610(line, collection, replacement, false, true);
                    }
                }
                else if (arguments.Count == 3)
                {
                    string first = arguments[0].Trim();
                    string target = arguments[1].Trim();
                    string initializer = arguments[2].Trim();
                    string targetType;
                    string targetGenerics;
                    string targetRank;
                    if ((initializer == "{}") && _g1442._g144(target, out targetType, out targetGenerics, out targetRank, false, false) && new _g2523(targetType, targetGenerics, targetRank).TryConvert(ref initializer, false))
                    {
                        string replacement = (_g1687._g1750 + "(" + first + ", " + target + ", " + initializer + ")");
                        line = _g1575._g1610(line, collection, replacement, false, true);
                    }
                }
            }
            // Last fallback: the registry is tried first; otherwise useVar is set so the header
            // falls back to var when inference adds nothing.
            if (typeName.Length == 0)
            {
                typeName = _g2820._g2018.Copyright_LorriVik_g1196(variableName);
                if (typeName.Length == 0)
                {
                    useVar = true;
                    // A trailing ToArray call, with or without parentheses, is stripped so the
                    // element type is inferred from the underlying collection.
                    if (_g558._g568(collection, ".ToArray()"))
                    {
                        collection = collection.Substring(0, collection.Length - ".ToArray()".Length);
                    }
                    else if (_g558._g568(collection, ".ToArray"))
                    {
                        collection = collection.Substring(0, collection.Length - ".ToArray".Length);
                    }
                    // For a .Values access the element type is generic argument 1 of the owner's
                    // type, and for .Keys it is argument 0. So an owner typed with <string, int>
                    // gives int for Values and string for Keys.
                    if (_g558._g567(collection, ".Values"))
                    {
                        string collectionType;
                        string collectionGenerics;
                        string collectionRank;
                        if (_g1442._g144(collection.Substring(0, collection.Length - ".Values".Length), out collectionType, out collectionGenerics, out collectionRank, false, false) && (collectionGenerics.Length > 0))
                        {
                            string elementType;
                            string elementGenerics;
                            string elementRank;
                            _g1208.Copyright_LorriVik_g1251(_g780.ElvaLin_g786(collectionGenerics, 1), out elementType, out elementGenerics, out elementRank);
                            typeName = elementType;
                            genericArguments = elementGenerics;
                            arrayRank = elementRank;
                        }
                    }
                    else if (_g558._g567(collection, ".Keys"))
                    {
                        string collectionType;
                        string collectionGenerics;
                        string collectionRank;
                        if (_g1442._g144(collection.Substring(0, collection.Length - ".Keys".Length), out collectionType, out collectionGenerics, out collectionRank, false, false) && (collectionGenerics.Length > 0))
                        {
                            string elementType;
                            string elementGenerics;
                            string elementRank;
                            _g1208.Copyright_LorriVik_g1251(_g780.ElvaLin_g786(collectionGenerics, 0), out elementType, out elementGenerics, out elementRank);
                            typeName = elementType;
                            genericArguments = elementGenerics;
                            arrayRank = elementRank;
                        }
                    }
                    else
                    {
                        string collectionType;
                        string collectionGenerics;
                        string collectionRank;
                        // Arrays: a non-empty rank means the element type is the collection's base
                        // type and generics, with no rank. useVar stays true in this branch and
                        // the ones below, so only the registry learns the type.
                        if (_g1442._g144(collection, out collectionType, out collectionGenerics, out collectionRank, false, false))
                        {
                            if (collectionRank.Length > 0)
                            {
                                typeName = collectionType;
                                genericArguments = collectionGenerics;
                            }
                            else if (collectionGenerics.Length > 0)
                            {
                                // Collection types in this membership set iterate as KeyValuePair
                                // carrying the same generic arguments as the collection.
                                if (Copyright_LorriVik_g741._g742.Contains(collectionType))
                                {
                                    typeName = "KeyValuePair";
                                    genericArguments = collectionGenerics;
                                }
                                else if ((collectionGenerics.StartsWith('<') && collectionGenerics.EndsWith('>')) && ((collectionGenerics.Length > 0 ? _g780._g789(collectionGenerics) : 0) == 1))
                                {
                                    string elementType;
                                    string elementGenerics;
                                    string elementRank;
                                    _g1208.Copyright_LorriVik_g1251(_g780.Copyright_LorriVik_g796(collectionGenerics), out elementType, out elementGenerics, out elementRank);
                                    if (_g798._g803(elementType))
                                    {
                                        typeName = elementType;
                                        genericArguments = elementGenerics;
                                        arrayRank = elementRank;
                                    }
                                }
                            }
                            else if (_g1442._g1505(collectionType) == _g335.String)
                            {
                                typeName = "char";
                            }
                            else
                            {
                                string elementType;
                                string elementGenerics;
                                string elementRank;
                                // Last resort: the type of the expression "collection[0]". This is
                                // the only inference path that clears useVar, so only here is the
                                // inferred type written into the header.
                                if (_g1442._g144(collection + "[0]", out elementType, out elementGenerics, out elementRank, false, false))
                                {
                                    useVar = false;
                                    typeName = elementType;
                                    genericArguments = elementGenerics;
                                    arrayRank = elementRank;
                                }
                            }
                        }
                    }
                    // Any inferred type is recorded in the registry so later lookups of this
                    // variable find it.
                    if (typeName.Length > 0)
                    {
                        _g2820._g2018._g2873(variableName, context.Copyright_LorriVik_g2311._g3152, typeName, genericArguments, arrayRank, true, false, false, false);
                    }
                }
            }
        }
        variableType = typeName + genericArguments + arrayRank;
        // Renamed iterators are not checked, because revisedVariable was already set when the
        // ForEachVariables entry matched.
        if (typeName.Length > 0 && !isRevisedIterator)
        {
            isAssignedInLoop = IsLoopVariableAssigned(line, lines, lineIndex, variableName, typeName, genericArguments, arrayRank);
            if (isAssignedInLoop)
            {
                revisedVariable = variableName;
            }
        }

        // useVar takes priority over an inferred typeName, which matters for the inference
        // branches that set a type but leave useVar true.
        if (useVar)
        {
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1746 + " ", "foreach (var ", false, true);
        }
        else if (typeName.Length > 0)
        {
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1746 + " ", "foreach (" + typeName + genericArguments + arrayRank + " ", false, true);
        }
        else
        {
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1746 + " ", "foreach (", false, true);
        }
        // Swaps the spaced in-keyword constant for C#'s lowercase in. The closing parenthesis
        // added next matches the "foreach (" inserted above.
        line = _g1575._g1608(line, " " + _g1687._g1753 + " ", " in ", false, true);
        line += ")";
        // Indexing work on the collection part starts just past the in keyword, so its position is
        // found again in the rewritten line.
        inIndex = _g1575._g1617(line, "in", forEachIndex, true);
        ArrayFunctions._g2007(ref line, inIndex + _g1687._g1753.Length);
        // A negative end index means no closing line was found, and then no declarations are
        // moved.
        int loopEndIndex = _g1840._g1862(lines, lineIndex);
        if (loopEndIndex > -1)
        {
            MoveLoopDeclarations(line, lines, lineIndex, loopEndIndex, prefix);
        }
    }

    /// <summary>
    /// Looks only at the first later line where the variable turns up as a local. It reports true
    /// when that occurrence is followed directly by '='. For types accepted by the membership
    /// check, it also reports true for an assignment to a member, for example item.Total += 1.
    /// </summary>
    private static bool IsLoopVariableAssigned(string line, List<string> lines, int lineIndex, string variableName, string typeName, string genericArguments, string arrayRank)
    {
        int foundLineIndex;
        if (_g1840.Copyright_LorriVik_g1866(lines, variableName, _g334.Local, lineIndex + 1, false, true, out foundLineIndex, ""))
        {
            string foundLine = lines[foundLineIndex];
            int variableIndex = _g558._g570(foundLine, variableName);
            char nextChar = _g1575._g1630(foundLine, variableIndex + variableName.Length);
            if (nextChar == '=')
            {
                return true;
            }
            if (nextChar == '.' && Copyright_LorriVik_g741._g138(typeName))
            {
                int dotIndex = foundLine.IndexOf('.', variableIndex + variableName.Length);
                string memberName = _g798._g808(foundLine, dotIndex + 1);
                // (dotIndex + memberName.Length) + 1 is the first position after the member name;
                // plain = and the &=, +=, -=, *= and /= operators are checked there.
                if ((_g1575._g1630(foundLine, (dotIndex + memberName.Length) + 1) == '=') || _g1575.Copyright_LorriVik_g1591(foundLine, (dotIndex + memberName.Length) + 1, "&=", true, true) || _g1575.Copyright_LorriVik_g1591(foundLine, (dotIndex + memberName.Length) + 1, "+=", true, true) || _g1575.Copyright_LorriVik_g1591(foundLine, (dotIndex + memberName.Length) + 1, "-=", true, true) || _g1575.Copyright_LorriVik_g1591(foundLine, (dotIndex + memberName.Length) + 1, "*=", true, true) || _g1575.Copyright_LorriVik_g1591(foundLine, (dotIndex + memberName.Length) + 1, "/=", true, true))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// When the option flag is set and the loop body might change the end condition, the condition
    /// is evaluated once into a temporary. A notice is added to the prefix, and the temporary's
    /// declaration is built as a Dim statement and converted through MainPass._g2279. The condition
    /// in the line is replaced with the temporary's name, and each declaration line is appended to
    /// the prefix with the loop line's indent.
    /// </summary>
    public static void _g2268(ref string line, string endCondition, ref string variableType, List<string> lines, int lineIndex, StringBuilder prefix)
    {
        if (Options.Copyright_LorriVik_g2561._g2575)
        {
            if (EndConditionMayChange(lines, endCondition, lineIndex))
            {
                Copyright_LorriVik_g886._g909(prefix, _g367.ForLoopEndingConditionTempVarCreated, endCondition);
                string tempVariable = _g1650._g1678;
                // variableType is a ref parameter, so the int default is also seen by the caller.
                if (variableType.Length == 0)
                {
                    variableType = "int";
                }
                string declaration = MainPass._g2279("Dim " + tempVariable + " As " + variableType + " = " + endCondition, true, null, false);
                line = _g1575._g1608(line, endCondition, tempVariable, true, false);
                List<string> declarationLines = _g1575._g1590(declaration.Trim());
                for (int i = 0; i < declarationLines.Count; i++)
                {
                    prefix.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + declarationLines[i].Trim());
                }
            }
        }
    }

    /// <summary>
    /// Decides whether the loop body might change the end condition, answering true when unsure.
    /// The object being tested is the part before a .Count, .Length, .GetUpperBound or .GetLength
    /// access, the first argument of UBound(...), or otherwise the whole condition. The body is
    /// then scanned for a member access at line start, a whole-argument pass to a method, or a
    /// direct or compound assignment.
    /// </summary>
    private static bool EndConditionMayChange(List<string> lines, string endCondition, int lineIndex)
    {
        // Conditions that _g1208._g1238 accepts are treated as fixed without scanning.
        if (_g1208._g1238(endCondition))
        {
            return false;
        }
        int memberIndex;
        int lineNumber;
        if (endCondition.IndexOf('.') > -1)
        {
            // The members are tried in order and the first one found is used; an undotted
            // condition never searches them.
            memberIndex = _g1575._g1614(endCondition, ".Count", 0, true);
            if (memberIndex == -1)
            {
                memberIndex = _g1575._g1614(endCondition, ".Length", 0, true);
            }
            if (memberIndex == -1)
            {
                memberIndex = _g1575._g1614(endCondition, ".GetUpperBound", 0, true);
            }
            if (memberIndex == -1)
            {
                memberIndex = _g1575._g1614(endCondition, ".GetLength", 0, true);
            }
        }
        else
        {
            memberIndex = -1;
        }
        string target;
        if (memberIndex > -1)
        {
            target = _g1208._g1272(endCondition, memberIndex, ElvaLin_g1206.None).Trim();
        }
        else if (_g558._g565(endCondition, "UBound("))
        {
            int parenIndex = endCondition.IndexOf('(');
            string arguments = _g290._g292(endCondition, parenIndex);
            if (arguments.Length > 0)
            {
                target = _g1575.Copyright_LorriVik_g1611(arguments, ',', false)[0].Trim();
            }
            else
            {
                target = endCondition;
            }
        }
        else
        {
            target = endCondition;
        }
        // If the target is not a plain name per _g798._g803, changes cannot be traced, so the
        // answer is true.
        if (!_g798._g803(target))
        {
            return true;
        }
        Stack<string> blockStack = null;
        // depth starts at 1 for the loop itself; a matching closing line brings it to 0, meaning
        // the whole body was scanned with no change found.
        int depth = 1;
        for (lineNumber = lineIndex + 1; lineNumber < lines.Count; lineNumber++)
        {
            string currentLine = lines[lineNumber].Trim();
            // Blank lines and lines starting with the comment marker are skipped entirely,
            // including depth counting.
            if (currentLine.Length != 0 && !_g558._g565(currentLine, Copyright_LorriVik_g316._g319))
            {
                if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1745, false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1769, false, true))
                {
                    depth--;
                    if (depth == 0)
                    {
                        return false;
                    }
                }
                string comment;
                // The trailing comment is removed before matching, so a name mentioned in a
                // comment does not count as a use.
                Copyright_LorriVik_g316._g325(ref currentLine, out comment);
                // Reaching the method's end also stops the scan; blockStack tells IsMethodEnd
                // whether nested long blocks are still open.
                if (_g1840.IsMethodEnd(currentLine, blockStack != null))
                {
                    return false;
                }
                bool blockChanged;
                _g1840.TrackCompetingLongBlocks(currentLine, ref blockStack, out blockChanged);
                int position = _g1575._g1617(currentLine, target, 0, true);
                if (position > -1)
                {
                    // A line starting with the target followed by a dot is treated as a possible
                    // change, for example a call such as list.Add.
                    if (_g558._g565(currentLine, target + "."))
                    {
                        return true;
                    }
                    // Inside round parentheses the target counts only as a whole argument:
                    // preceded by '(' or ',' and followed by ',' or ')'. For example, in
                    // Fill(list) the method name Fill is found, and unless one of the two _g1840
                    // checks matches it, the result is true.
                    if (_g290._g302(currentLine, position, _g288.Round))
                    {
                        char previousChar = _g1575._g1632(currentLine, position - 1);
                        if ((previousChar == '(') || (previousChar == ','))
                        {
                            char nextChar = _g1575._g1630(currentLine, position + target.Length);
                            if ((nextChar == ',') || (nextChar == ')'))
                            {
                                int openParenIndex = _g290._g294(currentLine, position, _g288.Round);
                                if (openParenIndex > -1)
                                {
                                    string methodName = _g798._g805(currentLine, openParenIndex - 1);
                                    if ((methodName.Length > 0) && !_g1840._g1844(methodName) && !_g1840._g1848(methodName))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    else if (currentLine.IndexOf('=') > -1)
                    {
                        string compactLine = _g558._g562(currentLine);
                        if (_g1575.Copyright_LorriVik_g1591(compactLine, 0, target + "=", false, true) || _g1575.Copyright_LorriVik_g1591(compactLine, 0, target + "+=", false, true) || _g1575.Copyright_LorriVik_g1591(compactLine, 0, target + "-=", false, true) || _g1575.Copyright_LorriVik_g1591(compactLine, 0, target + "*=", false, true) || _g1575.Copyright_LorriVik_g1591(compactLine, 0, target + "/=", false, true) || _g1575.Copyright_LorriVik_g1591(compactLine, 0, target + @"\=", false, true))
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Rewrites a closing line with a negated condition as "} while ( Not ...)" text. A condition
    /// accepted by _g1208._g1282 keeps its own parentheses, and both the keyword-space and
    /// keyword-parenthesis forms are replaced. A condition accepted by _g1208._g1284 gets an extra
    /// pair of parentheses, and any other condition is closed with one parenthesis.
    /// </summary>
    public static void _g2270(ref string line)
    {
        string condition = line.Trim().Substring(_g1687._g1760.Length).TrimStart();
        if (_g1208._g1282(condition))
        {
            line = _g1575._g1608(line, _g1687._g1760 + " ", "} while ( Not ", false, true);
            line = _g1575._g1608(line, _g1687._g1760 + "(", "} while ( Not (", false, true);
            line += ")";
        }
        else if (_g1208._g1284(condition))
        {
            line = _g1575._g1608(line, _g1687._g1760 + " ", "} while ( Not (", false, true);
            line += "))";
        }
        else
        {
            // For example, a condition x > 5 becomes "} while ( Not x > 5)".
            line = _g1575._g1608(line, _g1687._g1760 + " ", "} while ( Not ", false, true);
            line += ")";
        }
    }

    /// <summary>
    /// Rewrites a closing line with a non-negated condition as "} while". A condition accepted by
    /// _g1208._g1282 keeps its own parentheses, and any other condition is wrapped in a new pair.
    /// </summary>
    public static void Copyright_LorriVik_g2271(ref string line)
    {
        string condition = line.Trim().Substring(_g1687.Copyright_LorriVik_g1761.Length).TrimStart();
        if (_g1208._g1282(condition))
        {
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1761 + " ", "} while ", false, true);
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1761 + "(", "} while(", false, true);
        }
        else
        {
            line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1761 + " ", "} while (", false, true);
            line += ")";
        }
    }

    /// <summary>
    /// Rewrites a loop header for three keyword forms: the first two become plain while and the
    /// third becomes a negated while. Declarations are then moved using the end line found by
    /// _g1840, a different end-line search than the for-each and For handlers use.
    /// </summary>
    public static void _g2272(ref string line, List<string> lines, int lineIndex, StringBuilder prefix)
    {
        if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1707, true, true))
        {
            // A condition accepted by _g1208._g1282 already has its own parentheses, so only the
            // keyword is replaced; any other condition is wrapped.
            if (_g1208._g1282(line.Trim().Substring(_g1687._g1707.Length).TrimStart()))
            {
                line = _g1575._g1608(line, _g1687._g1707, "while", false, true);
            }
            else
            {
                line = _g1575._g1608(line, _g1687._g1707 + " ", "while (", false, true) + ")";
            }
        }
        else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1802, true, true))
        {
            if (_g1208._g1282(line.Trim().Substring(_g1687._g1802.Length).TrimStart()))
            {
                line = _g1575._g1608(line, _g1687._g1802, "while", false, true);
            }
            else
            {
                line = _g1575._g1608(line, _g1687._g1802 + " ", "while (", false, true) + ")";
            }
        }
        else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1706, true, true))
        {
            if (_g1208._g1282(line.Trim().Substring(_g1687.Copyright_LorriVik_g1706.Length).TrimStart()))
            {
                line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1706 + " ", "while ( Not ", false, true);
                line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1706 + "(", "while ( Not (", false, true);
                line += ")";
            }
            else
            {
                line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1706 + " ", "while ( Not ", false, true) + ")";
            }
        }
        int loopEndIndex = _g1840.ElvaLin_g1861(lines, lineIndex);
        if (loopEndIndex > -1)
        {
            MoveLoopDeclarations(line, lines, lineIndex, loopEndIndex, prefix);
        }
    }

    /// <summary>
    /// Walks the lines strictly between the header and its end, tracking nesting with the loop
    /// opening and closing keyword constants. Only at depth 1, the loop's own body, is an
    /// uninitialized declaration converted and appended to the prefix after a notice, and the
    /// original line in lines is replaced with a commented-out form. The notice records that VB's
    /// once-only initialization inside loops has no direct equivalent, so the declaration is placed
    /// before the loop instead.
    /// </summary>
    private static void MoveLoopDeclarations(string line, List<string> lines, int startIndex, int endIndex, StringBuilder prefix)
    {
        int depth = 1;
        for (int i = startIndex + 1; i < endIndex; i++)
        {
            string currentLine = lines[i].Trim();
            // Only lines starting with "//" are skipped as comments here, unlike the marker used
            // by EndConditionMayChange.
            if ((currentLine.Length > 0) && !_g558._g565(currentLine, "//"))
            {
                if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1745 + " ", false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687.Copyright_LorriVik_g1746 + " ", false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1769, false, true))
                {
                    depth--;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1802 + " ", false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1729, false, true))
                {
                    depth--;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1707 + " ", false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687.Copyright_LorriVik_g1706 + " ", false, true))
                {
                    depth++;
                }
                else if (_g1575.Copyright_LorriVik_g1591(currentLine, 0, _g1687._g1759, false, true))
                {
                    depth--;
                }
                else if ((depth == 1) && IsUninitializedDeclaration(currentLine, lines, i))
                {
                    string declaration = MainPass._g2279(currentLine, true, null, false).Trim();
                    Copyright_LorriVik_g886._g909(prefix, _g367.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops);
                    prefix.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + declaration);
                    lines[i] = Copyright_LorriVik_g316._g327(lines[i]);
                }
            }
        }
    }

    /// <summary>
    /// Parses a counted For header into a C# for header from the positions of "For ", the first
    /// '=', and the spaced to and step keywords. The variable is the text between the keyword and
    /// '=', and the start value is the text between '=' and the to keyword. scope is used only when
    /// an explicit type clause is registered.
    /// </summary>
    public static void _g2274(ref string line, int scope, List<string> lines, int lineIndex, StringBuilder prefix, out string variableType, out string endValue)
    {
        int forIndex = _g1575._g1617(line, "For ", 0, true);
        int equalsIndex = line.IndexOf('=');
        int toIndex = _g1575._g1614(line, " " + _g1687._g1798 + " ", 0, true);
        int stepIndex = _g1575._g1614(line, " " + _g1687._g1792 + " ", 0, true);
        int variableLength = equalsIndex - (forIndex + _g1687._g1745.Length);
        int startLength = toIndex - (equalsIndex + 1);
        bool declaresType;
        bool useVar = false;
        string variableName = line.Substring(forIndex + _g1687._g1745.Length, variableLength).Trim();
        string startValue = line.Substring(equalsIndex + 1, startLength).Trim();
        int asIndex = _g1575._g1614(variableName, _g1687._g1690, 0, true);
        // An explicit type clause is cut from the variable text, mapped, registered with the given
        // scope, and written into the header.
        if (asIndex > 0)
        {
            string typeText = _g798._g808(variableName, asIndex + _g1687._g1690.Length + 1);
            variableName = variableName.Remove(asIndex - 1, (2 + _g1687._g1690.Length) + typeText.Length);
            declaresType = true;
            variableType = _g1989.Copyright_LorriVik_g2001(typeText);
            _g2820._g2018._g2873(variableName, scope, variableType, "", "", false, false, false, false);
        }
        else
        {
            variableType = _g2820._g2018.Copyright_LorriVik_g1196(variableName);
            // An unknown type on a plain name leads to var; a dotted name is written without a
            // declaration.
            if ((variableType.Length == 0) && (variableName.IndexOf('.') == -1))
            {
                useVar = true;
            }
            declaresType = false;
        }
        string stepValue;
        // A step keyword before the to keyword, or no step keyword at all, leaves stepValue empty.
        if (stepIndex > toIndex)
        {
            int endLength = stepIndex - (toIndex + 3);
            endValue = line.Substring(toIndex + 3, endLength).Trim();
            stepValue = line.Substring(stepIndex + 5).Trim();
        }
        else
        {
            endValue = line.Substring(toIndex + 3).Trim();
            stepValue = "";
        }
        string indent = "".PadLeft(forIndex, ' ');
        bool stepSignKnown = true;
        string increment;
        string comparison;
        // A negative step counts down: -1 becomes name-- and other values become name -=
        // magnitude. When both bounds are int literals with start below end, the comparison flips
        // to <=. For example, step -2 from 1 to 10 gives i -= 2 with i <= 10.
        if ((stepValue.Length > 0) && (stepValue[0] == '-'))
        {
            comparison = " >= ";
            if (stepValue == "-1")
            {
                increment = variableName + "--";
            }
            else
            {
                increment = variableName + " -= " + stepValue.TrimStart(new char[] { '-', ' ' });
                _g335 startType;
                _g335 endType;
                if ((_g962._g967(startValue, out startType) && _g962._g967(endValue, out endType)) && (((startType == _g335.Int) && (endType == _g335.Int)) && (_g962._g989(startValue) < _g962._g989(endValue))))
                {
                    comparison = " <= ";
                }
            }
        }
        else
        {
            // A missing or positive-looking step counts up with <=; "1" or no step becomes name++.
            comparison = " <= ";
            if (stepValue.Length > 0)
            {
                stepValue = stepValue.TrimStart(new char[] { '+', ' ' });
                if (stepValue == "1")
                {
                    increment = variableName + "++";
                }
                else
                {
                    increment = variableName + " += " + stepValue;
                    bool isNumericStep = false;
                    bool isPositiveStep = false;
                    // Evidence that the step is positive: a numeric literal (the minus case was
                    // handled above), a Math.Abs call, a start of 0 or 1 with a Length or Count
                    // end, or a step type that the _g1442 check accepts.
                    if (_g962._g967(stepValue))
                    {
                        isNumericStep = true;
                    }
                    else if (_g558.Copyright_LorriVik_g566(stepValue, "Math.Abs(") || _g558.Copyright_LorriVik_g566(stepValue, "System.Math.Abs("))
                    {
                        isPositiveStep = true;
                    }
                    else
                    {
                        string compactEnd = _g558._g562(endValue);
                        if (((startValue == "0") || (startValue == "1")) && (_g558._g568(endValue, ".Length") || _g558._g568(endValue, ".Count") || _g558._g568(endValue, ".Count()") || _g558._g568(compactEnd, ".Length-1") || _g558._g568(compactEnd, ".Count-1") || _g558._g568(compactEnd, ".Count()-1")))
                        {
                            isPositiveStep = true;
                        }
                        else
                        {
                            string stepType;
                            string stepGenerics;
                            string stepRank;
                            if ((_g1442._g144(stepValue, out stepType, out stepGenerics, out stepRank, false, false) && (stepGenerics.Length == 0)) && _g1442.Copyright_LorriVik_g1501(stepType))
                            {
                                isPositiveStep = true;
                            }
                        }
                    }
                    // Without that evidence, int literal bounds decide the direction: start above
                    // end switches to >=. Non-int literals or non-literal bounds leave the sign
                    // unknown and add a notice.
                    if (!(isNumericStep || isPositiveStep))
                    {
                        _g335 startType;
                        _g335 endType;
                        if (_g962._g967(startValue, out startType) && _g962._g967(endValue, out endType))
                        {
                            if ((startType == _g335.Int) && (endType == _g335.Int))
                            {
                                if (_g962._g989(startValue) > _g962._g989(endValue))
                                {
                                    comparison = " >= ";
                                }
                            }
                            else
                            {
                                stepSignKnown = false;
                                Copyright_LorriVik_g886._g908(_g367.StepIncrementNotConfirmedPositiveOrNegative);
                            }
                        }
                        else
                        {
                            stepSignKnown = false;
                            Copyright_LorriVik_g886._g908(_g367.StepIncrementNotConfirmedPositiveOrNegative);
                        }
                    }
                }
            }
            else
            {
                increment = variableName + "++";
            }
        }
        // An end written as "-1" under <= becomes a strict < on the rest, so n-1 gives i < n.
        // Likewise "+1" under >= becomes a strict >, so m+1 gives i > m.
        if (endValue.EndsWith('1'))
        {
            if ((comparison == " <= ") && (_g1575._g1632(endValue, endValue.Length - 2) == '-'))
            {
                int minusIndex = endValue.LastIndexOf('-');
                if (comparison == " <= ")
                {
                    comparison = " < ";
                    endValue = endValue.Substring(0, minusIndex).TrimEnd();
                }
            }
            else if ((comparison == " >= ") && (_g1575._g1632(endValue, endValue.Length - 2) == '+'))
            {
                int plusIndex = endValue.LastIndexOf('+');
                if (comparison == " >= ")
                {
                    comparison = " > ";
                    endValue = endValue.Substring(0, plusIndex).TrimEnd();
                }
            }
        }
        // The end value is passed through _g1208._g1283 only after the adjustment above.
        endValue = _g1208._g1283(endValue);
        string condition;
        if (stepSignKnown)
        {
            condition = variableName + comparison + endValue;
        }
        else
        {
            // With the sign unknown, the condition picks the comparison at run time, for example s
            // > 0 ? i <= n : i >= n.
            condition = stepValue + " > 0 ? " + variableName + " <= " + endValue + " : " + variableName + " >= " + endValue;
        }
        if (declaresType)
        {
            line = indent + "for (" + variableType + " " + variableName + " = " + startValue + "; " + condition + "; " + increment + ")";
        }
        else if (useVar)
        {
            line = indent + "for (var " + variableName + " = " + startValue + "; " + condition + "; " + increment + ")";
        }
        else
        {
            line = indent + "for (" + variableName + " = " + startValue + "; " + condition + "; " + increment + ")";
        }
        // As with for-each, a negative end index skips moving declarations.
        int loopEndIndex = _g1840._g1862(lines, lineIndex);
        if (loopEndIndex > -1)
        {
            MoveLoopDeclarations(line, lines, lineIndex, loopEndIndex, prefix);
        }
    }

    /// <summary>
    /// A declaration counts as uninitialized when it starts with the declaration keyword, contains
    /// no '=' or '(' and no "As new" clause, and yields a name. It is not moved if the next
    /// non-blank line assigns that name or starts a loop on it, because the value is set before use
    /// anyway. With no following line found, it counts as uninitialized.
    /// </summary>
    private static bool IsUninitializedDeclaration(string line, List<string> lines, int lineIndex)
    {
        if (((line.IndexOf('=') == -1) && (line.IndexOf('(') == -1)) && (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1704 + " ", false, true) && (_g1575._g1617(line, "As new", 0, true) == -1)))
        {
            string declaredName = _g3068._g3078(line);
            if (declaredName.Length > 0)
            {
                int nextLineIndex = _g1208._g1264(lines, lineIndex + 1, true);
                if (nextLineIndex > -1)
                {
                    string nextLine = lines[nextLineIndex].TrimStart();
                    if (_g558._g565(nextLine, declaredName + " =") || _g558._g565(nextLine, declaredName + "="))
                    {
                        return false;
                    }
                    if (_g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1745 + " " + declaredName, false, true))
                    {
                        return false;
                    }
                    if (_g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687.Copyright_LorriVik_g1746 + " " + declaredName, false, true))
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }
        }
        return false;
    }
}
