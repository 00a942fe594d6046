/*
 * Rewrites single source-language lines into C# text, each method taking the line by ref and
 * replacing it in place. Event declarations become C# events, plus either a separate delegate
 * declaration returned through an out parameter or forwarding add/remove blocks appended to a
 * StringBuilder. Catch clauses, null comparisons, GetType calls, ampersand concatenation and
 * Declare statements are each handled by their own method. The methods share state on the class:
 * the current type context in _g2744._g2018, known catch variables in _g2312, the scope in _g2820
 * that new catch variables are registered into, and pending lines in _g2300 that _g2379 inserts at
 * position _g2319. Loops check AppCore._g43 and return at once when it is set, leaving the line
 * partly rewritten.
 */
using System;
using System.Collections.Generic;
using System.Text;

#region Utilities
internal sealed partial class Copyright_LorriVik_g2281
{
    /// <summary>
    /// Converts one event declaration in stages. It cuts off any implements clause, rewrites the
    /// static keyword, and maps or inserts an access modifier. It then takes one of two branches.
    /// With an as-clause type, the type is moved after the event keyword. With a parameter list, a
    /// delegate declaration is built from the parameters and returned in delegateDeclaration.
    /// explicitImplementations only gains text when the implemented event name differs from the
    /// declared name.
    /// </summary>
    private void _g2373(string accessModifier, ref string line, StringBuilder explicitImplementations, out string delegateDeclaration, out string eventName, bool useExplicitImplementation)
    {
        // Stays empty on every path except the parameter-list path without an implements clause,
        // so callers can test its length.
        delegateDeclaration = "";
        // True when the enclosing type's kind is the interface kind; this drops access modifiers
        // and changes the shape of every statement built below.
        bool intrface = _g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType;
        string implementsType;
        string implementedEventName;
        bool hasImplements;
        // The keyword is padded with spaces so that only a whole word matches; the returned index
        // points at the leading space.
        int implementsIndex = _g1575._g1614(line, " " + _g1687.Copyright_LorriVik_g1751 + " ", 0, true);
        if (implementsIndex > -1)
        {
            hasImplements = true;
            // Adding 2 plus the keyword length skips both padding spaces. Only the first
            // comma-separated target is used, so "A.E, B.F" yields "A.E".
            string implementedEvent = _g1575.Copyright_LorriVik_g1611(line.Substring(implementsIndex + 2 + _g1687.Copyright_LorriVik_g1751.Length), ',', false)[0].Trim();
            // Splits on the last dot, so "Ns.IFoo.Changed" gives the type "Ns.IFoo" and the name
            // "Changed".
            int lastDot = implementedEvent.LastIndexOf('.');
            if (lastDot > -1)
            {
                implementsType = implementedEvent.Substring(0, lastDot);
                implementedEventName = implementedEvent.Substring(lastDot + 1);
            }
            else
            {
                // With no dot, both parts are empty. An empty implementsType later keeps the
                // parameter-list branch from taking its implements path.
                implementsType = "";
                implementedEventName = "";
            }
            // The clause is removed so the later keyword replacements and name parsing never see
            // it.
            line = line.Substring(0, implementsIndex);
        }
        else
        {
            implementsType = "";
            implementedEventName = "";
            hasImplements = false;
        }
        bool hasShared = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1;
        if (hasShared)
        {
            // The keyword and its trailing space are replaced as a unit, so the result reads
            // "static " with single spacing.
            line = _g1575._g1610(line, _g1687.Copyright_LorriVik_g1791 + " ", "static ", false, true);
        }
        // Only detected here; the keyword itself stays in the line and is rewritten later together
        // with the event keyword.
        bool hasNew = _g1575._g1617(line, _g1687._g1790, 0, true) > -1;
        string accessModifierToUse;
        if (intrface)
        {
            accessModifierToUse = "";
        }
        else if (accessModifier.Length > 0)
        {
            // The mapped modifier replaces the original one in place. The original stays in
            // accessModifier for the delegate header built later.
            accessModifierToUse = _g1892._g1895(accessModifier);
            line = _g1575._g1610(line, accessModifier + " ", accessModifierToUse + " ", false, true);
        }
        else
        {
            // Counts the leading spaces so the inserted modifier keeps the indentation, e.g. "
            // Event X" gives 4 and becomes "    public Event X".
            int startOfWhiteSpace = line.Length - line.TrimStart(' ').Length;
            accessModifierToUse = "public";
            // Gives the delegate header a source modifier to convert later, even though the
            // declaration had none.
            accessModifier = _g1687.Copyright_LorriVik_g1781;
            line = line.Insert(startOfWhiteSpace, accessModifierToUse + " ");
        }
        string delegateName;
        string asClauseType;
        string delegateGenericDeclaration;
        // Parses the event name, delegate name, as-clause type and generic declaration from the
        // line as it stands after the rewrites above.
        _g3068._g3115(line, out eventName, out delegateName, out asClauseType, out delegateGenericDeclaration);
        line = _g1575._g1610(line, _g1687._g1733 + " ", "event ", false, true);
        if (asClauseType.Length > 0)
        {
            // Delegate event declaration.
            if (delegateGenericDeclaration.Length > 0)
            {
                // Truncates at "(Of " to drop the generic argument list;
                // delegateGenericDeclaration is appended after the type instead.
                int genericIndex = _g1575._g1614(line, "(Of ", 0, true);
                line = line.Substring(0, genericIndex);
            }
            string csAsClauseType = _g1989.Copyright_LorriVik_g2001(asClauseType);
            // Removes the as clause after its type has been converted, leaving the name directly
            // after the event keyword.
            line = _g1575._g1608(line, " " + _g1687._g1690 + " " + asClauseType, "", false, true);
            if (hasNew)
            {
                // The detected keyword and the event keyword are replaced together, so the output
                // keeps the order "new event Type Name".
                line = _g1575._g1610(line, _g1687._g1790 + " event ", "new event " + csAsClauseType + delegateGenericDeclaration + " ", false, true);
            }
            else
            {
                line = _g1575._g1610(line, "event ", "event " + csAsClauseType + delegateGenericDeclaration + " ", false, true);
            }
            if (hasImplements)
            {
                // Explicit implementation needs both the caller's flag and the option. The access
                // modifier is dropped and the name is qualified with the implemented type, after
                // which the method returns.
                if (useExplicitImplementation && Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2621)
                {
                    line = _g1575._g1610(line, accessModifierToUse + " ", "", false, true);
                    line = _g1575._g1610(line, eventName, implementsType + "." + eventName, false, true);
                    return;
                }
                else
                {
                    // When the names match, nothing is appended and the line stays as a public
                    // event. When they differ, an explicit interface event is appended whose add
                    // and remove accessors forward to the declared event.
                    if (implementedEventName != eventName)
                    {
                        // The line's leading whitespace becomes the base indentation, and
                        // _g1650._g1665 adds one further level for each nested line.
                        string spaces = _g1575.Copyright_LorriVik_g1586(line);
                        explicitImplementations.Append("\r\n" + spaces + "event " + asClauseType + delegateGenericDeclaration + " " + implementsType + "." + implementedEventName);
                        explicitImplementations.Append("\r\n" + spaces + "{");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "add");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "{");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + _g1650._g1665 + eventName + " += value;");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "}");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "remove");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "{");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + _g1650._g1665 + eventName + " -= value;");
                        explicitImplementations.Append("\r\n" + spaces + _g1650._g1665 + "}");
                        explicitImplementations.Append("\r\n" + spaces + "}");
                        explicitImplementations.Append("\r\n");
                        return;
                    }
                }
            }
        }
        else
        {
            // Parameter-list form: the parameters are read from the first opening parenthesis.
            int argumentsBeginPos = line.IndexOf('(');
            if (argumentsBeginPos == -1)
            {
                line = line + "()"; // some event declarations have no parentheses
                argumentsBeginPos = line.IndexOf('(');
            }
            string parameters = _g290._g292(line, argumentsBeginPos);
            // With an implements target, no delegate is declared. The event type is looked up from
            // the interface name, its generic argument count and the event name, and
            // delegateDeclaration stays empty.
            if (hasImplements && implementsType.Length > 0)
            {
                string interfaceName;
                string interfaceGenerics;
                _g1208._g1250(implementsType, out interfaceName, out interfaceGenerics);
                // Generic count is 0 when the implemented type has no generic part.
                int interfaceGenericsCount = interfaceGenerics.Length > 0 ? _g780._g789(interfaceGenerics) : 0;
                string eventTypeGenerics = "";
                bool found;
                string explicitDefinition = _g1989.GetEventHandlerType(interfaceName, interfaceGenericsCount, eventName, "", out found);
                string eventType;
                // A type ending in '>' is split at its matching '<', so only the base name goes
                // through _g1208._g1258 and the generic suffix is appended unchanged.
                if (explicitDefinition.EndsWith('>'))
                {
                    int lessThanSignIndex = _g290._g314(explicitDefinition, explicitDefinition.Length - 1);
                    if (lessThanSignIndex > -1)
                    {
                        eventType = _g1208._g1258(explicitDefinition.Substring(0, lessThanSignIndex).TrimEnd());
                        eventTypeGenerics = explicitDefinition.Substring(lessThanSignIndex);
                    }
                    else
                    {
                        eventType = explicitDefinition;
                    }
                }
                else
                {
                    eventType = _g1208._g1258(explicitDefinition);
                }
                string newEventStatement;
                if (intrface)
                {
                    newEventStatement = "event " + eventType + eventTypeGenerics + " " + eventName;
                }
                else
                {
                    newEventStatement = "public event " + eventType + eventTypeGenerics + " " + eventName; // cannot have an "event" statement with an access modifier inside of an interface
                }
                // The whole line is replaced while keeping only its indentation, so any static or
                // new keyword found earlier does not appear in this form.
                line = _g1575.Copyright_LorriVik_g1586(line) + newEventStatement;
                return;
            }
            string eventStatement;
            // Four shapes: interface with or without new (no modifier), class with new, or class
            // with an optional static.
            if (intrface)
            {
                if (hasNew)
                {
                    eventStatement = "new event " + delegateName + " " + eventName;
                }
                else
                {
                    eventStatement = "event " + delegateName + " " + eventName;
                }
            }
            else if (hasNew)
            {
                eventStatement = accessModifierToUse + " new event " + delegateName + " " + eventName;
            }
            else
            {
                eventStatement = accessModifierToUse + " " + (hasShared ? "static " : "") + "event " + delegateName + " " + eventName;
            }
            string spaces = _g1575.Copyright_LorriVik_g1586(line);
            if (intrface)
            {
                // The delegate header is assembled from source keywords and then converted by
                // MethodHeaderConverter; inside an interface it carries no modifier.
                delegateDeclaration = _g1687._g1703 + " " + _g1687._g1794 + " " + delegateName + "(" + parameters + ")";
            }
            else
            {
                delegateDeclaration = accessModifier + " " + (hasNew ? "new " : "") + _g1687._g1703 + " " + _g1687._g1794 + " " + delegateName + "(" + parameters + ")";
            }
            MethodHeaderConverter declarationConverter = new MethodHeaderConverter();
            // Converts delegateDeclaration in place, passing the interface flag, the current
            // type's context and the event-declaration kind.
            declarationConverter._g1974(accessModifier, ref delegateDeclaration, intrface, false, false, false, _g2744._g2018.Copyright_LorriVik_g1076(), null, null, -1, _g2317, Copyright_LorriVik_g3066.EventDeclaration);
            // Both outputs share the original indentation. Only the delegate declaration gets a
            // terminating semicolon here.
            delegateDeclaration = spaces + delegateDeclaration + ";";
            line = spaces + eventStatement;
        }
    }
    /// <summary>
    /// Converts a catch line. A bare keyword becomes "catch". Otherwise any filter after " When "
    /// is cut off, the exception type is taken from an as clause or looked up from known catch
    /// variables, and the filter is re-appended after the rebuilt clause.
    /// </summary>
    private void _g2374(ref string line)
    {
        if (line.Trim() == _g1687._g1694)
        {
            line = _g1575._g1608(line, _g1687._g1694, "catch", false, true); // "catch" with no exception, such as "Catch" for Try/Catch/Finally.
        }
        else
        {
            int catchStatementStartPosition = _g1575._g1617(line, _g1687._g1694, 0, true);
            int whenIndex = _g1575._g1614(line, " When ", 0, true);
            string afterWhenConditionPart = "";
            if (whenIndex > -1)
            {
                // E.g. "Catch ex As IOException When ex.HResult = 5" gives " when (ex.HResult =
                // 5)". The condition text itself is not converted here.
                string whenConditionPart = line.Substring(whenIndex + " When".Length).Trim();
                afterWhenConditionPart = " when (" + whenConditionPart + ")";
                line = line.Substring(0, whenIndex);
            }
            string exceptionVariable = "";
            string csExceptionClassType = "";
            string csGenericsString = "";
            string csNullableString = "";
            int asBeginningPos = _g1575._g1617(line, _g1687._g1690, catchStatementStartPosition, true);
            // Position just past the keyword and one following character, where the variable
            // declaration begins.
            int catchCodeBeginPos = catchStatementStartPosition + _g1687._g1694.Length + 1;
            if (asBeginningPos > -1)
            { // the Catch statement declared its exception type and variable name via an As clause
                string catchStatementDeclaration;
                _g3068._g3127(line.Substring(catchCodeBeginPos).Trim(), out exceptionVariable, out catchStatementDeclaration);
                string exceptionClassType;
                string genericsString;
                string nullableString;
                // The declared type is split into base name, generic part and nullable part, and
                // each part is converted separately.
                _g1208.Copyright_LorriVik_g1251(catchStatementDeclaration, out exceptionClassType, out genericsString, out nullableString);
                csExceptionClassType = _g1989.Copyright_LorriVik_g2001(exceptionClassType);
                csGenericsString = _g780._g794(genericsString);
                csNullableString = _g1208.Copyright_LorriVik_g1286(nullableString);
            }
            else if (line.AsSpan().Trim().Length > _g1687._g1694.Length)
            { // the Catch statement declared its exception variable without an As clause, so the type is looked up; if not found, object is used.
                exceptionVariable = line.Substring(catchCodeBeginPos).Trim();
                bool typeArgumentsFound = false;
                // The first known catch variable that matches supplies the type, so earlier
                // entries take precedence over later ones.
                for (int i = 0; i < _g2312.CatchVariables.Count; i++)
                {
                    string matchingCsException;
                    string matchingCsGenericsString;
                    string matchingCsNullableString;
                    if (_g2312.CatchVariables[i]._g2992(exceptionVariable, out matchingCsException, out matchingCsGenericsString, out matchingCsNullableString))
                    {
                        csExceptionClassType = matchingCsException;
                        csGenericsString = matchingCsGenericsString;
                        csNullableString = matchingCsNullableString;
                        typeArgumentsFound = true;
                        break;
                    }
                }
                if (!typeArgumentsFound)
                {
                    csExceptionClassType = "object";
                }
            }
            string csCatchStatement;
            if (exceptionVariable.Length > 0)
            { // the Catch statement declared its exception type and variable name
                csCatchStatement = "catch (" + csExceptionClassType + csGenericsString + csNullableString + " " + exceptionVariable + ")";
                // Records the variable and its converted type parts in the current scope so that
                // later lines can resolve its type.
                _g2820._g2018._g2873(exceptionVariable, Copyright_LorriVik_g2311._g3152, csExceptionClassType, csGenericsString, csNullableString, false, false, false, false);
            }
            else
            {
                csCatchStatement = "catch";
            }
            // Everything from the keyword to the end of the line is replaced, keeping only the
            // text before it, such as indentation.
            line = _g558._g563(line, catchStatementStartPosition, line.Length - catchStatementStartPosition, csCatchStatement);
            if (afterWhenConditionPart.Length > 0)
            {
                // The filter goes after the parentheses, giving e.g. "catch (IOException ex) when
                // (ex.HResult = 5)".
                line = line + afterWhenConditionPart;
            }
        }
    }
    private void _g2375(ref string line)
    {
        // handle Is Nothing and Is Not Nothing in a Select Case or statement with multiple conditions (or, and, etc).
        if (line.IndexOf('=') > -1)
        {
            int nothingIndex = -1;
            // Scans forward from one past the previous match; the length test stops the loop once
            // the previous match sits at the end of the line.
            while (line.Length > nothingIndex + 1 && (nothingIndex = _g1575._g1617(line, _g1687._g1800, nothingIndex + 1, true)) > -1)
            {
                if (AppCore._g43)
                { return; }
                bool hasParentheses = false;
                int searchStartingIndex;
                int index = nothingIndex + _g1687._g1800.Length;
                // When a '(' or the marker text follows the keyword, the operator search starts
                // after the matching ')' rather than at the keyword.
                if (_g1575._g1630(line, index) == '(' || _g1575.Copyright_LorriVik_g1591(line, index, "DorbevoTempNullPropagationOperator", true, true))
                { // check if Nothing is wrapped in parentheses
                    int leftParenthesesIndex = _g1575._g1614(line, '(', index);
                    // hasParentheses is set only when '(' sits directly at the keyword's end; this
                    // decides how much text is removed at the end of the loop.
                    if (leftParenthesesIndex == index)
                    { // hasParentheses
                        hasParentheses = true;
                    }
                    int rightParenthesesIndex = _g290._g295(line, leftParenthesesIndex);
                    // An unmatched parenthesis skips this occurrence and moves on to the next one.
                    if (rightParenthesesIndex == -1)
                    {
                        continue;
                    }
                    searchStartingIndex = rightParenthesesIndex;
                }
                else
                {
                    searchStartingIndex = nothingIndex;
                }
                int equalsIndex = _g1575._g1614(line, "==", searchStartingIndex, true);
                int notEqualsIndex = _g1575._g1614(line, "!=", searchStartingIndex, true);
                int operatorIndex;
                // The nearer of "==" and "!=" wins; e.g. "==" at 10 and "!=" at 20 picks "==". If
                // neither is found, the occurrence is left unchanged.
                if (equalsIndex > -1 && (notEqualsIndex == -1 || equalsIndex < notEqualsIndex))
                {
                    operatorIndex = equalsIndex;
                }
                else if (notEqualsIndex > -1 && (equalsIndex == -1 || notEqualsIndex < equalsIndex))
                {
                    operatorIndex = notEqualsIndex;
                    // Inequality is turned into a negated equality first, which shifts both
                    // indices by the inserted text.
                    InsertNotForInequality(ref line, ref nothingIndex, ref operatorIndex);
                }
                else
                {
                    operatorIndex = -1;
                }
                if (operatorIndex > -1)
                {
                    string valueToCheckForNull = _g1208._g1273(line, operatorIndex + 1, ElvaLin_g1206.None);
                    if (valueToCheckForNull.EndsWith(')'))
                    { // wrap Nothing within parentheses of a cast so it is later translated to "null"
                        // Finds the value's last character in the line: the value's start plus its
                        // length minus one.
                        int closingParenthesesIndex = _g558._g569(line, valueToCheckForNull) + valueToCheckForNull.Length - 1;
                        int castNameBeginPos = _g290.Copyright_LorriVik_g296(line, closingParenthesesIndex);
                        // The cast call is made only when the text from the cast start to the ')'
                        // contains characters other than parentheses, spaces and commas.
                        if (castNameBeginPos > -1 && !_g1575._g1600(line.Substring(castNameBeginPos, 1 + closingParenthesesIndex - castNameBeginPos), "() ,"))
                        {
                            ArrayFunctions._g2012(ref line, castNameBeginPos);
                        }
                    }
                    // The two-character operator is replaced with "is".
                    line = _g558._g563(line, operatorIndex, 2, "is");
                    if (hasParentheses)
                    {
                        // With parentheses, only the keyword is removed and its parenthesised
                        // group stays. Otherwise one extra character after the keyword goes too.
                        line = line.Remove(nothingIndex, _g1687._g1800.Length);
                    }
                    else
                    {
                        line = line.Remove(nothingIndex, 1 + _g1687._g1800.Length);
                    }
                }
            }
        }
        if (line.IndexOf('(') > -1)
        {
            int getTypeIndex = -1;
            while ((getTypeIndex = _g1575._g1617(line, "GetType", getTypeIndex + 1, true)) > -1)
            {  // convert GetType(Object) to typeof(Object)
                if (AppCore._g43)
                { return; }
                // Only "GetType" followed directly by '(' is converted. The replacement "typeof"
                // does not contain "GetType", so the forward scan never reprocesses it.
                if (_g1575._g1630(line, getTypeIndex + "GetType".Length) == '(')
                {
                    int leftParenthesesIndex = line.IndexOf('(', getTypeIndex);
                    int rightParenthesesIndex = _g290._g295(line, leftParenthesesIndex);
                    if (rightParenthesesIndex > -1)
                    {
                        string typeName = _g290._g292(line, leftParenthesesIndex, rightParenthesesIndex);
                        // Array suffixes become brackets, e.g. "String()" becomes "String[]" and
                        // "Integer(,)" becomes "Integer[,]". The type name itself is not
                        // translated here.
                        typeName = _g1575._g1608(typeName, "()", "[]", true, true);
                        typeName = _g1575._g1608(typeName, "(,", "[,", true, true);
                        typeName = _g1575._g1608(typeName, ",)", ",]", true, true);
                        // An empty argument leaves the GetType call unchanged.
                        if (typeName.Length > 0)
                        {
                            line = _g558._g563(line, getTypeIndex, 1 + rightParenthesesIndex - getTypeIndex, "typeof(" + typeName + ")");
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Turns the inequality into "==" and then wraps the span from the keyword through the value
    /// after the operator in "! (" and ")". The operator search in the caller starts at or after
    /// nothingIndex, so the keyword always lies left of the operator.
    /// </summary>
    private void InsertNotForInequality(ref string line, ref int nothingIndex, ref int operatorIndex)
    {
        line = _g558._g563(line, operatorIndex, 2, "=="); // insert "Not" for example "Value <> Nothing" becomes "Value == ! (Nothing)"
        string csValue = _g1208._g1273(line, operatorIndex + 1, ElvaLin_g1206.None).Trim();
        int notValueEndPosition = _g558._g569(line, csValue, operatorIndex) + csValue.Length;
        // ")" is inserted first because it lies to the right of nothingIndex, so nothingIndex
        // still points at the keyword for the next insert. If the value read is "x", then "Nothing
        // != x" becomes "! (Nothing == x)".
        line = line.Insert(notValueEndPosition, ")");
        line = line.Insert(nothingIndex, "! (");
        // Both caller indices are moved past the three inserted characters so they still point at
        // the keyword and the operator.
        nothingIndex = nothingIndex + "! (".Length;
        operatorIndex = operatorIndex + "! (".Length;
    }
    /// <summary>
    /// Converts ampersand concatenation in three passes and finally turns every remaining '&amp;'
    /// into '+'. The first pass adds ".ToString()" to flagged operands and marks a '+' next to them
    /// as '&amp;'. The second wraps arithmetic runs beside '&amp;' in parentheses when the line
    /// also contains '+'. The third adds ".ToString()" to bare numbers next to '&amp;'.
    /// </summary>
    private void _g2378(ref string line)
    {
        // Replace "abc" & False with C#: "abc" + false.ToString()
        // Replace "abc" & 123 with C#: "abc" + 123.ToString()
        int ampersandIndex = -1;
        while ((ampersandIndex = line.IndexOfAny(_g2377, ampersandIndex + 1)) > -1)
        {
            if (AppCore._g43)
            { return; }
            // Positions flagged by _g1575._g1622 are skipped, as are the first and last
            // characters, since those lack an operand on one side.
            if (!_g1575._g1622(line, ampersandIndex) && ampersandIndex > 0 && ampersandIndex < line.Length - 1)
            {
                string afterValue = _g1208._g1273(line, ampersandIndex + 1, ElvaLin_g1206.None).Trim();
                int afterValueInsertPos = _g558._g569(line, afterValue, ampersandIndex + 1);
                // The flag comes from _g1442._g1482. Operands for which it holds get ".ToString()"
                // appended or, when _g1575._g1594 holds, lose trailing c/C letters, so "x"c
                // becomes "x".
                bool isAfterValueString = afterValue.Length > 0 && _g1442._g1482(afterValue);
                if (isAfterValueString && _g1575._g1630(line, ampersandIndex + 1) == '=')
                { // replace &= with += and value.ToString()
                    if (_g1575._g1594(afterValue))
                    {
                        line = _g558._g563(line, afterValueInsertPos, afterValue.Length, afterValue.TrimEnd(new char[] { 'c', 'C' }));
                    }
                    else
                    {
                        line = _g558._g563(line, afterValueInsertPos, afterValue.Length, afterValue + ".ToString()");
                    }
                    // A '+' here is changed to '&' so that the later passes treat it as
                    // concatenation; the final replacement turns it back into '+'.
                    if (line[ampersandIndex] == '+')
                    {
                        line = _g558._g564(line, ampersandIndex, '&');
                    }
                    continue;
                }
                string beforeValue;
                int beforeValueInsertPos;
                bool isBeforeValueString;
                if (isAfterValueString)
                {
                    // The left operand is only examined when the right one is flagged, so both
                    // flags can only be true together on this path.
                    beforeValue = _g1208._g1272(line, ampersandIndex, ElvaLin_g1206.None).Trim();
                    beforeValueInsertPos = _g558._g574(line, beforeValue, ampersandIndex - 1);
                    // A left operand that is itself preceded by '&' belongs to a chain already
                    // handled, so only a '+' is re-marked before moving on.
                    if (beforeValueInsertPos > 0 && _g1575._g1632(line, beforeValueInsertPos - 1) == '&')
                    {
                        if (line[ampersandIndex] != '+')
                            continue;
                        line = _g558._g564(line, ampersandIndex, '&');
                        continue;
                    }
                    isBeforeValueString = beforeValue.Length > 0 && _g1442._g1482(beforeValue);
                }
                else
                {
                    beforeValue = "";
                    beforeValueInsertPos = -1;
                    isBeforeValueString = false;
                }
                if ((isBeforeValueString || isAfterValueString) && line[ampersandIndex] == '+')
                {
                    line = _g558._g564(line, ampersandIndex, '&');
                }
                if (isBeforeValueString && isAfterValueString)
                {
                    // The right operand is rewritten first; since it lies after the left one,
                    // beforeValueInsertPos stays valid.
                    if (_g1575._g1594(afterValue))
                    {
                        line = _g558._g563(line, afterValueInsertPos, afterValue.Length, afterValue.TrimEnd(new char[] { 'c', 'C' }));
                    }
                    else
                    {
                        line = _g558._g563(line, afterValueInsertPos, afterValue.Length, afterValue + ".ToString()");
                        ampersandIndex += ".ToString()".Length;
                    }
                    if (_g1575._g1594(beforeValue))
                    {
                        line = _g558._g563(line, beforeValueInsertPos, beforeValue.Length, beforeValue.TrimEnd(new char[] { 'c', 'C' }));
                    }
                    else
                    {
                        line = _g558._g563(line, beforeValueInsertPos, beforeValue.Length, beforeValue + ".ToString()");
                        // ".ToString()" was inserted before the ampersand, so its index moves
                        // forward by that length to stay on the same '&'.
                        ampersandIndex += ".ToString()".Length;
                    }
                }
            }
        }

        // Nothing left to parenthesise or convert when the first pass left no '&'.
        if (_g1575._g1614(line, '&', 0) == -1)
        {
            return;
        }

        // add parentheses around arithmetic operands next to "&" when the statement also contains "+":
        // Replace "abc" & 1 + 2 with C#: "abc" + (1 + 2)
        if (_g1575._g1614(line, '+', 0) > -1)
        {
            ampersandIndex = -1;
            while ((ampersandIndex = _g1575._g1614(line, '&', ampersandIndex + 1)) > -1)
            {
                if (AppCore._g43)
                { return; }
                if (ampersandIndex == line.Length - 1)
                {
                    break;
                }
                // "&=" is skipped; the compound form was already handled in the first pass.
                if (ampersandIndex + 1 >= line.Length || line[ampersandIndex + 1] != '=')
                {
                    int plusBeforeAmpersandIndex = _g1575._g1619(line, '+', ampersandIndex);
                    if (plusBeforeAmpersandIndex > -1)
                    {
                        // A space is ensured before the '&' so that the later ")" insert at
                        // ampersandIndex - 1 lands before that space.
                        if (line[ampersandIndex - 1] != ' ')
                        {
                            line = line.Insert(ampersandIndex, " ");
                            ampersandIndex++;
                        }
                        bool hasOnlyNumberAndAtoZChars = false;
                        int openingParenthesesIndex = -1;
                        int beforeSpacesRemovedIndex = ampersandIndex;
                        bool cancelled = true;
                        // Walks left across operands joined by + - * / \, stopping at the first
                        // operand not preceded by one. The goal is e.g. "1 + 2 & \"abc\"" becoming
                        // "(1 + 2) & \"abc\"". A quoted operand stops the walk with no
                        // parentheses.
                        do
                        {
                            string csBeforeValue = _g1208._g1272(line, beforeSpacesRemovedIndex - 1, ElvaLin_g1206.None).Trim();
                            if (csBeforeValue.Length == 0)
                            {
                                cancelled = false;
                                break;
                            }
                            if (csBeforeValue.StartsWith('\"') || csBeforeValue.EndsWith('\"'))
                            {
                                hasOnlyNumberAndAtoZChars = false;
                                cancelled = false;
                                break;
                            }
                            int beforeBeginPos = _g558._g574(line, csBeforeValue, beforeSpacesRemovedIndex);
                            char charBeforeBeforeValue = _g1575._g1632(line, beforeBeginPos - 1);
                            if (beforeBeginPos - 1 > 0)
                            {
                                switch (charBeforeBeforeValue)
                                {
                                    case '+':
                                    case '-':
                                    case '*':
                                    case '/':
                                    case '\\':
                                        hasOnlyNumberAndAtoZChars = true;
                                        beforeSpacesRemovedIndex = _g1575._g1619(line, charBeforeBeforeValue, beforeBeginPos);
                                        continue;
                                }
                            }
                            if (hasOnlyNumberAndAtoZChars)
                            {
                                openingParenthesesIndex = beforeBeginPos;
                            }
                            cancelled = false;
                            break;
                        } while (!AppCore._g43);
                        // cancelled is still true only when the abort flag ended the loop.
                        if (cancelled)
                        { return; }
                        if (hasOnlyNumberAndAtoZChars)
                        {
                            // ")" goes in first, on the right, so openingParenthesesIndex stays
                            // valid. The index then moves by 2 for the two inserted characters.
                            line = line.Insert(ampersandIndex - 1, ")");
                            line = line.Insert(openingParenthesesIndex, "(");
                            ampersandIndex += 2;
                        }
                    }
                    int plusAfterAmpersandIndex = _g1575._g1614(line, '+', ampersandIndex);
                    if (plusAfterAmpersandIndex > -1)
                    {
                        if (line[ampersandIndex + 1] != ' ')
                        {
                            line = line.Insert(ampersandIndex + 1, " ");
                        }
                        // Mirror of the left walk: moves right across operands joined by
                        // arithmetic operators to find where ")" belongs, as in "\"abc\" & 1 + 2"
                        // becoming "\"abc\" & (1 + 2)".
                        bool hasOnlyNumberAndAtoZChars = false;
                        int closingParenthesesIndex = -1;
                        int afterSpacesRemovedIndex = ampersandIndex;
                        bool cancelled = true;
                        do
                        {
                            string csAfterValue = _g1208._g1273(line.Substring(afterSpacesRemovedIndex + 1), -1, ElvaLin_g1206.None).Trim();
                            if (csAfterValue.Length == 0)
                            {
                                cancelled = false;
                                break;
                            }
                            if (csAfterValue.StartsWith('\"') || csAfterValue.EndsWith('\"'))
                            {
                                hasOnlyNumberAndAtoZChars = false;
                                cancelled = false;
                                break;
                            }
                            int afterBeginPos = _g1575._g1614(line, csAfterValue, afterSpacesRemovedIndex, false);
                            char charAfterAfterValue = _g1575._g1630(line, afterBeginPos + csAfterValue.Length);
                            if (afterBeginPos - 1 > 0)
                            {
                                switch (charAfterAfterValue)
                                {
                                    case '+':
                                    case '-':
                                    case '*':
                                    case '/':
                                    case '\\':
                                        hasOnlyNumberAndAtoZChars = true;
                                        afterSpacesRemovedIndex = _g1575._g1614(line, charAfterAfterValue, afterBeginPos + csAfterValue.Length);
                                        continue;
                                }
                            }
                            if (hasOnlyNumberAndAtoZChars)
                            {
                                closingParenthesesIndex = afterBeginPos + csAfterValue.Length;
                            }
                            cancelled = false;
                            break;
                        } while (!AppCore._g43);
                        if (cancelled)
                        { return; }
                        // The closing position must lie past "& " plus one character, so no empty
                        // group is wrapped. ")" is inserted before "(" to keep the left index
                        // valid.
                        if (hasOnlyNumberAndAtoZChars && closingParenthesesIndex > ampersandIndex + 2)
                        {
                            line = line.Insert(closingParenthesesIndex, ")");
                            line = line.Insert(ampersandIndex + 2, "(");
                        }
                    }
                }
            }
        }
        // Replace 123 & 234 with C#: 123.ToString() + 234.ToString();
        ampersandIndex = -1;
        while ((ampersandIndex = _g1575._g1614(line, '&', ampersandIndex + 1)) > -1)
        {
            if (AppCore._g43)
            { return; }
            if (ampersandIndex == line.Length - 1)
            {
                break;
            }
            // Handles a digit right after the ampersand. The value must satisfy _g962._g965 and
            // begin at ampersandIndex + 2.
            if (ampersandIndex < line.Length - 1 && char.IsDigit(_g1575._g1630(line, ampersandIndex + 1)))
            {
                string afterValue = _g1208._g1273(line, ampersandIndex, ElvaLin_g1206.None).Trim();
                if (afterValue.Length > 0 && _g962._g965(afterValue))
                {
                    int afterValueInsertPos = _g558._g569(line, afterValue, ampersandIndex + 1);
                    if (afterValueInsertPos == ampersandIndex + 2)
                    {
                        int newPosition = afterValueInsertPos + afterValue.Length;
                        if (newPosition < line.Length)
                        {
                            char charAfterAfterValue = _g1575._g1630(line, newPosition);
                            // A number followed by an arithmetic operator belongs to an
                            // expression, so the ampersand is skipped entirely, including the
                            // left-side check.
                            switch (charAfterAfterValue)
                            {
                                case '+':
                                case '-':
                                case '*':
                                case '/':
                                case '\\':
                                    continue;
                            }
                        }
                        line = line.Insert(afterValueInsertPos + afterValue.Length, ".ToString()");
                    }
                }
            }
            if (ampersandIndex > 0)
            {
                char charBeforeAmpersand = _g1575._g1632(line, ampersandIndex - 1);
                if (char.IsDigit(charBeforeAmpersand))
                {
                    // The same digit must appear exactly two places before the ampersand, i.e. the
                    // number ends with one character between it and '&', as in "12 & x".
                    int beforeDigitIndex = line.LastIndexOf(charBeforeAmpersand, ampersandIndex - 1);
                    if (beforeDigitIndex == ampersandIndex - 2)
                    {
                        string beforeValue = _g1208._g1272(line, ampersandIndex, ElvaLin_g1206.None).Trim();
                        if (beforeValue.Length > 0 && _g962._g965(beforeValue))
                        {
                            int beforeValueInsertPos = _g558._g574(line, beforeValue, ampersandIndex);
                            if (beforeValueInsertPos > 0)
                            {
                                char charBeforeBeforeValue = _g1575._g1632(line, beforeValueInsertPos - 1);
                                switch (charBeforeBeforeValue)
                                {
                                    case '+':
                                    case '-':
                                    case '*':
                                    case '/':
                                    case '\\':
                                        // A number preceded by an arithmetic operator is part of
                                        // an expression and is left unchanged.
                                        continue;
                                }
                            }
                            // ".ToString()" goes right after the number's last digit, and the
                            // index shifts past the inserted text.
                            line = line.Insert(beforeDigitIndex + 1, ".ToString()");
                            ampersandIndex += ".ToString()".Length;
                        }
                    }
                }
            }
        }
        line = _g1575._g1608(line, "&", "+", true, true); // Change "&" to "+". Do this last.
    }
    /// <summary>
    /// Flushes pending lines into output at the recorded position _g2319. This is done only when a
    /// position is set and _g2300 holds items. The list is cleared afterwards, so a repeat call
    /// inserts nothing until new items arrive; _g2319 itself is not reset here.
    /// </summary>
    public void _g2379(StringBuilder output)
    {
        if (_g2319 > -1 && _g2300.Count > 0)
        {
            string prepend = "";
            // May fill prepend from _g367.FormerlyVBStaticLocalVariables. A non-empty result is
            // set on its own line ahead of the joined pending items.
            Copyright_LorriVik_g886.Copyright_LorriVik_g911(ref prepend, _g367.FormerlyVBStaticLocalVariables);
            if (prepend.Length > 0)
            {
                prepend = "\r\n" + prepend;
            }
            prepend += ConditionalCodeLine.JoinItems(_g2300);
            output.Insert(_g2319, prepend + "\r\n");
            _g2300.Clear();
        }
    }
    /// <summary>
    /// Turns a Declare statement into a DllImport attribute, returned through dllImportAttribute,
    /// and a static extern method header left in line. The tokens before '(' are read by fixed
    /// position: token 2 is either a keyword or a charset modifier, and that shifts the entry
    /// point, library and alias by one.
    /// </summary>
    private void _g2380(string accessModifier, ref string line, out string dllImportAttribute)
    {
        string spaces = _g1575.Copyright_LorriVik_g1586(line);
        // A missing modifier is filled with the default source modifier, inserted after the
        // indentation.
        if (accessModifier.Length == 0)
        {
            accessModifier = _g1687.Copyright_LorriVik_g1781;
            line = spaces + accessModifier + " " + line.TrimStart();
        }
        string trimmed = line.Trim();
        string parameters = "";
        int argumentsBeginPos = trimmed.IndexOf('(');
        int argumentsEndPos = _g290._g295(trimmed, argumentsBeginPos);
        // Empty parentheses, with the ')' directly after the '(', leave parameters empty.
        if (argumentsBeginPos != argumentsEndPos - 1)
        { // check for empty parentheses
            parameters = trimmed.Substring(argumentsBeginPos + 1, argumentsEndPos - argumentsBeginPos - 1);
        }
        string csReturnType;
        bool isArray;
        bool isByRef;
        string csParameters = DeclarationFormatter._g3278(parameters, out isArray, out isByRef, false, false, false, null, -1);
        string returnStatement;
        string csGenericsString = "";
        string csNullableString = "";
        int declareIndex = _g1575._g1617(trimmed, "Declare", 0, true);
        // A return type is read only when the keyword constant occurs after "Declare". Without an
        // as clause after the parentheses it defaults to Object; with none of this the return type
        // is void.
        if (_g1575._g1617(trimmed, _g1687._g347, declareIndex, true) > -1)
        {
            string returnTypeDeclaration;
            if (argumentsEndPos + 1 == trimmed.Length)
            {
                returnTypeDeclaration = "Object";
            }
            else
            {
                string afterParentheses = trimmed.Substring(argumentsEndPos + 1);
                int afterAs = _g1575._g1614(afterParentheses, " " + _g1687._g1690 + " ", 0, true);
                returnTypeDeclaration = afterParentheses.Substring(afterAs + (" " + _g1687._g1690 + " ").Length).Trim();
            }
            string returnType;
            string genericsString;
            string nullableString;
            _g1208.Copyright_LorriVik_g1251(returnTypeDeclaration, out returnType, out genericsString, out nullableString);
            csReturnType = _g1989.Copyright_LorriVik_g2001(returnType);
            csGenericsString = _g780._g794(genericsString);
            csNullableString = _g1208.Copyright_LorriVik_g1286(nullableString);
        }
        else
        {
            csReturnType = "void";
        }
        string accessModifierToUse = _g1892._g1895(accessModifier);
        List<string> specifierSplit = _g1575.Copyright_LorriVik_g1611(trimmed.Substring(0, argumentsBeginPos), ' ', false);
        bool hasCharSetModifier;
        string unicodeAnsi;
        string autoFalseTrue;
        int aliasIndex;
        // With no charset token, a split of eight tokens gives entry point 3, library 5 and alias
        // 7. A charset token shifts these to 4, 6 and 8, which is why aliasIndex is one past the
        // alias token.
        if (specifierSplit[2] == _g1687._g347 || specifierSplit[2] == _g1687._g1794)
        { // no character set modifier
            hasCharSetModifier = false;
            unicodeAnsi = "Ansi";
            autoFalseTrue = "true";
            aliasIndex = 8;
        }
        else
        {
            hasCharSetModifier = true;
            aliasIndex = 9;
            // Matching ignores case. Unicode and Ansi set ExactSpelling to true, while Auto or any
            // other word gives CharSet Auto with ExactSpelling false.
            switch (specifierSplit[2].ToUpper())
            {
                case "UNICODE":
                    unicodeAnsi = "Unicode";
                    autoFalseTrue = "true";
                    break;
                case "ANSI":
                    unicodeAnsi = "Ansi";
                    autoFalseTrue = "true";
                    break;
                case "AUTO":
                    unicodeAnsi = "Auto";
                    autoFalseTrue = "false";
                    break;
                default:
                    unicodeAnsi = "Auto";
                    autoFalseTrue = "false";
                    break;
            }
        }
        string libraryName;
        string entryPoint;
        if (hasCharSetModifier)
        {
            entryPoint = specifierSplit[4];
            // The library token is used as written, quotes included, while the entry point is
            // wrapped in quotes in the attribute.
            libraryName = specifierSplit[6];
        }
        else
        {
            entryPoint = specifierSplit[3];
            libraryName = specifierSplit[5];
        }
        string entryAndAlias = "";
        if (specifierSplit.Count >= aliasIndex)
        {
            entryAndAlias = specifierSplit[aliasIndex - 1];
            // Quotes are stripped from the alias token so it can be placed inside the attribute's
            // own quotes.
            entryAndAlias = entryAndAlias.Replace("\"", "");
        }
        // An alias replaces the entry point in the attribute only; the C# method keeps the
        // declared entry point as its name.
        if (entryAndAlias.Length == 0)
        {
            returnStatement = spaces + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + entryPoint + "\", ExactSpelling=" + autoFalseTrue + ", CharSet=System.Runtime.InteropServices.CharSet." + unicodeAnsi + ", SetLastError=true)]";
        }
        else
        {
            returnStatement = spaces + "[System.Runtime.InteropServices.DllImport(" + libraryName + ", EntryPoint=\"" + entryAndAlias + "\", ExactSpelling=" + autoFalseTrue + ", CharSet=System.Runtime.InteropServices.CharSet." + unicodeAnsi + ", SetLastError=true)]";
        }
        dllImportAttribute = returnStatement;
        // The header has no semicolon, and the attribute is handed back separately for the caller
        // to place.
        line = spaces + accessModifierToUse + " static extern " + csReturnType + csGenericsString + csNullableString + " " + entryPoint + "(" + csParameters + ")";
    }
}
#endregion
