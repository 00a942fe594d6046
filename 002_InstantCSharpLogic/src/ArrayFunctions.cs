/*
 * Rewrites array syntax held in source-text strings into C# form: parenthesised indexes and bounds
 * become square brackets, brace initialisers and resize statements are rebuilt, and index values
 * may be cast to int. The extraction method declared with an out substitutions parameter is the
 * central path: it normalises spacing through TidyParentheses (which always ends in
 * RemoveZeroLowerBounds), passes a trailing initialiser to FixArrayInitialiser, then cuts the last
 * chain of parenthesis groups off the expression and converts it through the two-argument _g2012.
 * ConvertReDim builds on that result and on GetSquareBracketSubstitutions, which reduces bounds to
 * a rank skeleton. Most methods change a string passed by ref, and several loops return early when
 * AppCore._g43 is set.
 */
using System.Collections.Generic;

internal static class ArrayFunctions
{
    /// <summary>
    /// Keeps only the square brackets, plus each comma for which _g290._g302 returns false, so
    /// bounds text reduces to a rank skeleton; for example "[3, 4]" becomes "[,]" when that comma
    /// is kept, and the comma count later gives the rank.
    /// </summary>
    private static string GetSquareBracketSubstitutions(string expression)
    {
        string substitutions = expression;
        // Walks backwards so that each removal only shifts characters after i; positions up to i
        // in substitutions still line up with expression, which is why substitutions and
        // expression can share the index i.
        for (int i = expression.Length - 1; i > -1; i--)
        {
            if (expression[i] != '[' && expression[i] != ']')
            {
                // _g302 is asked about substitutions, not expression, so it sees the text with
                // every later removal already applied.
                if (expression[i] != ',' || _g290._g302(substitutions, i, _g288.Round))
                {
                    substitutions = substitutions.Remove(i, 1);
                }
            }
        }
        return substitutions;
    }

    /// <summary>
    /// Returns the parenthesis group that ends just before the first _g1687._g1690 match, from the
    /// opening position the _g290 helper reports to the closing ')' inclusive; returns an empty
    /// string when there is no match, when the match is at index 0, or when _g1632 reports no ')'
    /// there.
    /// </summary>
    public static string _g2005(string expression)
    {
        int asIndex = _g1575._g1617(expression, _g1687._g1690, 0, true);
        // asIndex > 0 excludes both "not found" (-1) and a match at the very start, where nothing
        // can precede it.
        if (asIndex > 0 && _g1575._g1632(expression, asIndex - 1) == ')')
        {
            int index = expression.LastIndexOf(')', asIndex - 1);
            int previousIndex = _g290.ElvaLin_g301(expression, index);
            return expression.Substring(previousIndex, 1 + index - previousIndex);
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// When the code starts with _g1687._g1732, that prefix and its space are stripped and each
    /// comma-separated name is given the value _g810._g853; one name yields "name = value" with no
    /// semicolon, while several names are rebuilt one per line, each with the shared indent and a
    /// trailing ";".
    /// </summary>
    public static void Copyright_LorriVik_g2006(ref string code)
    {
        if (_g1575.Copyright_LorriVik_g1591(code, 0, _g1687._g1732, true, true))
        {
            code = _g1575._g1608(code, _g1687._g1732 + " ", "", false, true);
            // Splits the remainder, so "a, b" gives two values and takes the multi-line branch,
            // producing two lines of the form indent + "a = " + _g810._g853 + ";", joined by
            // "\r\n".
            List<string> values = _g1575.Copyright_LorriVik_g1611(code, ',', false);
            if (values.Count == 1)
            {
                code = code + " = " + _g810._g853;
            }
            else
            {
                // The indent is read before code is cleared, because the loop rebuilds code from
                // an empty string.
                string indent = _g1575.Copyright_LorriVik_g1586(code);
                code = "";
                for (int i = 0; i < values.Count; i++)
                {
                    if (i > 0)
                    {
                        code = code + "\r\n";
                    }
                    code = code + indent + values[i].Trim() + " = " + _g810._g853 + ";";
                }
            }
        }
    }

    /// <summary>
    /// If the character _g1630 reports at numberOfBrackets is '{', inserts " new[...]" there, with
    /// one comma fewer than the number of leading braces, so a nested initialiser gets a
    /// rank-matching array creation.
    /// </summary>
    public static void _g2007(ref string code, int numberOfBrackets)
    {
        if (_g1575._g1630(code, numberOfBrackets) == '{')
        {
            // Counts consecutive '{' from numberOfBrackets, skipping whitespace, and stops at the
            // first other character; "{ {1,2},{3,4}}" counts 2, so _g1636 receives 1 and ",",
            // which gives " new[,]".
            int openingBraceCount = 0;
            for (int i = numberOfBrackets; i < code.Length; i++)
            {
                if (char.IsWhiteSpace(code[i]))
                {
                    continue;
                }
                else if (code[i] != '{')
                {
                    break;
                }
                else
                {
                    openingBraceCount++;
                }
            }
            code = code.Insert(numberOfBrackets, " new[" + _g1575.Copyright_LorriVik_g1636(openingBraceCount - 1, ",") + "]");
        }
    }

    /// <summary>
    /// Converts array indexing written with parentheses into brackets in two passes: first chained
    /// ")(" groups after a suitable object, then "this(" accesses. Setting AppCore._g43 stops
    /// either pass at once and leaves the expression partly converted.
    /// </summary>
    public static void ReplaceVisualBasicArrayParenthesesWithBrackets(ref string expression)
    {
        if (expression.IndexOf('(') == -1)
        {
            return;
        }
        int startingPoint = -1;
        // Each search resumes one character past the last ")(" found, so inserted text after that
        // point is scanned again but earlier matches are not revisited.
        while ((startingPoint = _g1575._g1614(expression, ")(", startingPoint + 1, true)) > -1)
        {
            if (AppCore._g43) return;
            int previousIndex = _g290.Copyright_LorriVik_g296(expression, startingPoint);
            if (previousIndex > 0)
            {
                char previousChar = _g1575._g1632(expression, previousIndex - 1);
                // Only converts when the text before the first group ends in '}', a digit, or a
                // character accepted by _g798.ElvaLin_g801; names that ClassValidation recognises
                // as a class or namespace are skipped below, so those calls keep their
                // parentheses.
                if (_g1575._g1632(expression, startingPoint - 1) == '}' || _g798.ElvaLin_g801(previousChar) || char.IsDigit(previousChar))
                {
                    string objectName = _g798._g805(expression, previousIndex - 1);
                    if (!ClassValidation.IsClass(objectName) && !ClassValidation.IsNamespaceOrClass(objectName))
                    {
                        // When Types.GetGenericName is true, the second group is kept as a call
                        // and ".ElementAtOrDefault" is inserted between the groups, so "x(1)(2)"
                        // becomes "x(1).ElementAtOrDefault(2)".
                        if (Types.GetGenericName(objectName))
                        {
                            expression = expression.Insert(startingPoint + 1, ".ElementAtOrDefault");
                        }
                        else
                        {
                            // Otherwise only the second group is converted (one copy), so
                            // "a(1)(2)" becomes "a(1)[2]"; the first group is left as it was.
                            _g2012(ref expression, startingPoint + 1, 1);
                        }
                    }
                }
            }
        }
        startingPoint = -1;
        // "this(" becomes "this[" unless the character before it is ':', so text in the form of a
        // C# constructor initializer, ": this(...)", keeps its parentheses.
        while ((startingPoint = _g1575._g1617(expression, "this", startingPoint + 1, true)) > -1)
        {
            if (AppCore._g43) return;
            if (_g1575._g1630(expression, startingPoint + "this".Length) == '(' && _g1575._g1632(expression, startingPoint - 1) != ':')
            {
                int index = startingPoint + "this".Length;
                _g2012(ref expression, index, 1);
            }
        }
    }

    /// <summary>
    /// Fills all four out values on both paths, as C# requires; only when condition contains
    /// _g1687._g1690 and tabs is non-empty does it build an empty-initialiser value from the text
    /// after that match, name and tabs, together with the bracket skeleton of equals.
    /// </summary>
    public static void _g2009(string condition, string name, string equals, string tabs, out string dimStatement, out string dimValue, out bool newBrackets, out bool isDim)
    {
        int dim = _g1575._g1617(condition, _g1687._g1690, 0, true);
        if (dim > -1 && tabs.Length > 0)
        {
            newBrackets = true;
            string typeName = condition.Substring(dim + _g1687._g1690.Length).TrimStart();

            // Produces " = new " + typeName + name + tabs + "{}", where typeName is everything
            // after the match with leading whitespace removed.
            dimValue = " = new " + typeName + name + tabs + "{}";
            dimStatement = GetSquareBracketSubstitutions(equals);
            isDim = true;
        }
        else
        {
            newBrackets = false;
            dimValue = "";
            dimStatement = "";
            isDim = false;
        }
    }

    /// <summary>
    /// Removes a brace initialiser that follows array bounds and replaces plain bounds with zeros,
    /// so "x(3) {1,2}" can end as "x(0)"; trimmedLengthMinus1 is the index where the brace block is
    /// expected to start.
    /// </summary>
    public static void FixArrayInitialiser(ref string expression, int trimmedLengthMinus1)
    {
        // An index equal to the length is past the end, so there is nothing to inspect.
        if (trimmedLengthMinus1 == expression.Length || _g1575._g1630(expression, trimmedLengthMinus1) != '{')
        {
            return;
        }
        int braceIndex = _g1575._g1614(expression, '{', trimmedLengthMinus1);
        if (braceIndex == -1)
        {
            return;
        }
        else
        {
            int parenthesisIndex = expression.IndexOf('(', trimmedLengthMinus1);
            // If a '(' opens before the brace and its match closes after it, the brace lies inside
            // an argument list and is left alone.
            if (parenthesisIndex > -1 && parenthesisIndex < braceIndex)
            {
                int lastParenthesisIndex = _g290._g295(expression, parenthesisIndex);
                if (lastParenthesisIndex > -1 && lastParenthesisIndex > braceIndex)
                {
                    return;
                }
            }
        }
        char lastChar = _g1575._g1632(expression, braceIndex - 1);
        // A brace right after '=', ',', '(' or '[' is a value in its own right, not a trailing
        // initialiser, so nothing is removed.
        if (lastChar == '=' || lastChar == ',' || lastChar == '(' || lastChar == '[')
        {
            return;
        }
        int lastEndIndex = _g290._g295(expression, braceIndex);
        if (lastEndIndex == -1)
        {
            return;
        }
        // Takes the whole balanced block, from '{' to its matching '}', so its length can be used
        // for the removal below.
        string array = expression.Substring(braceIndex, 1 + lastEndIndex - braceIndex);

        // check for {}
        if (_g1575._g1600(array, "{} "))
        {
            return;
        }
        else
        {
            // Only bounds written as a ")" or "]" group just before the brace are rewritten; for
            // any other preceding character the block is simply removed.
            if (lastChar == ')' || lastChar == ']')
            {
                int startNumberBrackets;
                int numberBracketsIndex;
                if (lastChar == ')')
                {
                    startNumberBrackets = expression.LastIndexOf(')', braceIndex);
                    numberBracketsIndex = _g290.Copyright_LorriVik_g296(expression, startNumberBrackets);
                }
                else
                {
                    startNumberBrackets = expression.LastIndexOf(']', braceIndex);
                    numberBracketsIndex = _g290.Copyright_LorriVik_g296(expression, startNumberBrackets);
                }
                if (numberBracketsIndex > -1)
                {
                    string numberOfItems = _g558._g562(_g290.ElvaLin_g291(expression, numberBracketsIndex, startNumberBrackets));

                    // When the group before the bounds is itself a ')' or ']' group, the method
                    // gives up if _g292 returns nothing for that earlier group; otherwise the
                    // bounds are replaced with zeros, one per comma-separated item.
                    if (numberOfItems.Length == 0 || !_g1575._g1600(numberOfItems, ","))
                    {
                        char previousChar = _g1575._g1632(expression, numberBracketsIndex - 1);
                        if (previousChar == ']')
                        {
                            int brackets = _g290.ElvaLin_g301(expression, startNumberBrackets);
                            int expressionIndex = _g290._g295(expression, brackets);
                            string dimTypeCheck = _g290._g292(expression, brackets, expressionIndex);
                            if (dimTypeCheck.Length == 0)
                            {
                                return;
                            }
                        }
                        else if (previousChar == ')')
                        {
                            int brackets = _g290.ElvaLin_g301(expression, startNumberBrackets);
                            int expressionIndex = _g290._g295(expression, brackets);
                            string dimTypeCheck = _g290._g292(expression, brackets, expressionIndex);

                            if (dimTypeCheck.Length == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // Bounds with two commas give numberOfParameters 3, so number becomes
                            // the text _g1636 returns for 2 and "0, ", followed by a final "0".
                            int numberOfParameters = 1 + _g1575._g1628(numberOfItems, ',');
                            string number;
                            if (numberOfParameters > 1)
                            {
                                number = _g1575.Copyright_LorriVik_g1636(numberOfParameters - 1, "0, ");
                                number = number + "0";
                            }
                            else
                            {
                                number = "0";
                            }
                            expression = _g558._g563(expression, numberBracketsIndex + 1, startNumberBrackets - numberBracketsIndex - 1, number);
                            // The replacement can change the text length before the brace, so
                            // braceIndex is searched again before the block is removed.
                            braceIndex = _g1575._g1614(expression, '{', numberBracketsIndex);
                        }
                    }
                }
            }
            // Removes the initialiser and then one space before it, so "x(0) {1,2}" becomes
            // "x(0)".
            expression = expression.Remove(braceIndex, array.Length);
            if (expression[braceIndex - 1] == ' ')
            {
                expression = expression.Remove(braceIndex - 1, 1);
            }
        }
    }

    /// <summary>
    /// Cuts the last chain of parenthesis groups off the expression and returns them, converted to
    /// brackets, in substitutions; callON is the name the chain must follow. substitutions stays
    /// empty when there is no '(' or when the last ')' comes before callON.
    /// </summary>
    public static void ElvaLin_g2011(ref string expression, out string substitutions, string callON)
    {
        substitutions = "";

        if (expression.IndexOf('(') == -1)
        {
            return;
        }

        TidyParentheses(ref expression);

        // Both checks on '}' are needed: FixArrayInitialiser may remove the block, so the second
        // check decides whether a block remains to be emptied.
        if (expression.EndsWith('}'))
        {
            int i = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);

            if (i > -1)
            {
                FixArrayInitialiser(ref expression, i);
            }
        }

        string braceContents;
        bool hasBraces;
        // Empties a trailing brace block down to "{}" so parentheses inside the initialiser cannot
        // be taken for the index chain; the saved contents are put back at the end.
        if (expression.EndsWith('}'))
        {
            hasBraces = true;
            int index = expression.Length - 1;
            int beforeIndex = _g290.Copyright_LorriVik_g296(expression, index);
            int length = index - (beforeIndex + 1);
            braceContents = expression.Substring(beforeIndex + 1, length);
            expression = expression.Remove(beforeIndex + 1, length);
        }
        else
        {
            hasBraces = false;
            braceContents = "";
        }

        // When callON is empty, callONIndex stays 0, so any ')' qualifies.
        int callONIndex = 0;
        if (callON.Length > 0)
        {
            callONIndex = _g1575._g1614(expression, callON, 0, false);
        }

        // last right parenthesis
        int thisIndex = expression.LastIndexOf(')');
        if (thisIndex == -1 || thisIndex < callONIndex)
        {
            substitutions = "";
        }
        else
        {
            int behindIndex = -1;
            int startingPoint = thisIndex;
            bool parenthesisBehind = true;
            // Steps back from the last ')' while each group's opening is directly preceded by
            // another ')', so in "a(1)(2)" behindIndex ends on the '(' of "(1)" and the whole
            // "(1)(2)" is taken.
            while (parenthesisBehind)
            {
                if (AppCore._g43) return;
                behindIndex = _g290.Copyright_LorriVik_g296(expression, startingPoint);
                if (expression[behindIndex - 1] == ')')
                {
                    startingPoint = behindIndex - 1;
                }
                else
                {
                    parenthesisBehind = false;
                }
            }

            substitutions = expression.Substring(behindIndex, 1 + thisIndex - behindIndex);
            expression = expression.Remove(behindIndex, substitutions.Length);

            // Converts the first group and every chained group after it; the taken text starts at
            // its first '(', so index 0 is that parenthesis.
            _g2012(ref substitutions, 0);
            // Each bracket group is rebuilt: one value is passed through
            // VariableName.OptimiseNumber and gets "(int)" when FileOperations.IsFloating accepts
            // the result, and several values are rejoined with ", ", so "[a,b]" becomes "[a, b]".
            if (_g1575._g1600(substitutions, "[] ,"))
            {
                IReadOnlyList<string> parameters = _g290.SplitBraces(substitutions, _g288.Square);
                substitutions = "";
                for (int i = 0; i < parameters.Count; i++)
                {
                    substitutions = substitutions + "[";
                    string item = parameters[i].Trim();
                    string newItem = item.Substring(1, item.Length - 2).Trim();
                    if (newItem.Length > 0)
                    {
                        List<string> numbers = _g1575.Copyright_LorriVik_g1611(newItem, ',', false);
                        if (numbers.Count == 1)
                        {
                            string number = VariableName.OptimiseNumber(newItem);
                            if (FileOperations.IsFloating(number))
                            {
                                number = "(int)" + number;
                            }
                            substitutions = substitutions + number;
                        }
                        else
                        {
                            for (int j = 0; j < numbers.Count; j++)
                            {
                                if (j > 0)
                                {
                                    substitutions = substitutions + ",";
                                }

                                string text = numbers[j].Trim();
                                // Empty entries add only their comma, so a rank skeleton such as
                                // "[,]" stays "[,]" instead of gaining spaces.
                                if (text.Length > 0)
                                {
                                    if (j > 0)
                                    {
                                        substitutions = substitutions + " ";
                                    }

                                    string number = VariableName.OptimiseNumber(text);
                                    if (FileOperations.IsFloating(number))
                                    {
                                        number = "(int)" + number;
                                    }
                                    substitutions = substitutions + number;
                                }
                            }
                        }
                    }
                    substitutions = substitutions + "]";
                }
            }
        }

        if (hasBraces)
        {
            // Refills the emptied block by replacing "{}" in the remaining expression with the
            // saved contents.
            expression = expression.Replace("{}", "{" + braceContents + "}");
        }
    }

    /// <summary>
    /// Rewrites the parenthesis group opening at startingPoint, and then each group that _g1630
    /// reports directly after it, by passing the opening index with '[' and the matching close with
    /// ']' to _g564; "(1)(2)" ends as "[1][2]". A startingPoint of -1 or an unmatched group leaves
    /// the text as it was.
    /// </summary>
    public static void _g2012(ref string expression, int startingPoint)
    {
        if (startingPoint == -1)
        {
            return;
        }
        int endParentheses = _g290._g295(expression, startingPoint);

        if (endParentheses == -1)
        {
            return;
        }

        expression = _g558._g564(expression, startingPoint, '[');
        expression = _g558._g564(expression, endParentheses, ']');

        // Each pass moves endParentheses to the newly converted group, so the chain is followed
        // until _g1630 reports something other than '(' or the text ends.
        while (true)
        {
            if (AppCore._g43) return;
            if (expression.Length > endParentheses + 1)
            {
                if (_g1575._g1630(expression, endParentheses + 1) == '(')
                {
                    int startIndex = expression.IndexOf('(', endParentheses + 1);
                    endParentheses = _g290._g295(expression, startIndex);
                    expression = _g558._g564(expression, startIndex, '[');
                    expression = _g558._g564(expression, endParentheses, ']');
                    continue;
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
    }

    /// <summary>
    /// Like the two-argument overload, but converts at most numberOfCopies groups; with 1 only the
    /// group at startingPoint is changed. This overload does not check whether _g295 found a
    /// matching close.
    /// </summary>
    public static void _g2012(ref string expression, int startingPoint, int numberOfCopies)
    {
        if (startingPoint == -1)
        {
            return;
        }
        int endParentheses = _g290._g295(expression, startingPoint);

        expression = _g558._g564(expression, startingPoint, '[');
        expression = _g558._g564(expression, endParentheses, ']');

        // i counts the groups converted so far; the first pair counts as 1, so with numberOfCopies
        // 3 the loop converts at most two more.
        int i = 1;
        if (numberOfCopies > 1)
        {
            while (true)
            {
                if (AppCore._g43) return;
                if (expression.Length > endParentheses + 1)
                {
                    if (_g1575._g1630(expression, endParentheses + 1) == '(')
                    {
                        int startIndex = expression.IndexOf('(', endParentheses + 1);
                        endParentheses = _g290._g295(expression, startIndex);
                        expression = _g558._g564(expression, startIndex, '[');
                        expression = _g558._g564(expression, endParentheses, ']');
                        i++;
                        if (i == numberOfCopies)
                        {
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Rewrites an array resize statement that starts with _g1687._g1784 as C# text, returning
    /// false and leaving the expression unchanged when the statement does not fit. Without
    /// _g1687._g1785 it becomes an assignment of a new array. With it, a single-rank array becomes
    /// System.Array.Resize; any other case becomes a temporary array plus copy code.
    /// </summary>
    public static bool ConvertReDim(ref string expression, string name, int startIndex, string typeName, string typeSuffix)
    {
        if (!_g1575.Copyright_LorriVik_g1591(expression, 0, _g1687._g1784, true, true))
        {
            return false;
        }
        int lastParenthesis = expression.LastIndexOf(')');
        if (lastParenthesis == -1)
        {
            return false;
        }

        bool hasMemberParentheses = false;
        string memberParentheses = "";
        string original = expression;

        // A '(' before the final group marks member parentheses, such as the "(i)" in
        // "x.items(i)(10)"; these are cut out and kept so only "(10)" remains as the bounds.
        // Searching after the last dot skips parentheses earlier in a qualified name.
        int lastDot = expression.LastIndexOf('.');
        int openingParenthesis;
        if (lastDot > startIndex)
        {
            openingParenthesis = expression.IndexOf('(', lastDot);
        }
        else
        {
            openingParenthesis = expression.IndexOf('(', startIndex);
        }
        int lastOpening = _g290.Copyright_LorriVik_g296(expression, lastParenthesis);
        // memberParentheses spans from the first '(' up to the opening of the last group.
        if (openingParenthesis > -1 && openingParenthesis < lastOpening)
        {
            hasMemberParentheses = true;
            memberParentheses = expression.Substring(openingParenthesis, lastOpening - openingParenthesis);
            expression = expression.Substring(0, openingParenthesis) + expression.Substring(lastOpening);
        }

        string brackets;
        // Passing name as callON means only a chain after the array name is taken as bounds.
        ElvaLin_g2011(ref expression, out brackets, name);
        // After the bounds are removed the statement must end with name; if not, the saved
        // original text is restored.
        if (!_g1575._g1592(expression, expression.Length - 1, name, true, false))
        {
            expression = original;
            return false;
        }

        // Without _g1687._g1785 the keyword is stripped and the name is replaced by an assignment;
        // with name "a", typeName "int", an empty suffix and brackets "[5]", the result is "a =
        // new int[5]".
        if (!_g1575.Copyright_LorriVik_g1591(expression, 0, _g1687._g1785, true, true))
        {
            expression = _g1575._g1608(expression, _g1687._g1784 + " ", "", false, true);
            string target = hasMemberParentheses ? name + memberParentheses : name;
            expression = _g1575._g1608(expression, name, target + " = new " + typeName + typeSuffix, false, false);
            expression = expression + brackets;
            return true;
        }

        int arrayStart = _g1575._g1617(expression, _g1687._g1785 + " ", 0, true) + 1 + _g1687._g1785.Length;
        string arrayName = expression.Substring(arrayStart);
        if (hasMemberParentheses)
        {
            arrayName += memberParentheses;
        }
        string indent = _g1575.Copyright_LorriVik_g1586(expression);
        string rankBrackets = GetSquareBracketSubstitutions(brackets);

        // One rank and no member parentheses fit System.Array.Resize: brackets "[10]" give
        // "System.Array.Resize(ref a, 10)".
        if (rankBrackets.IndexOf(',') == -1 && !hasMemberParentheses)
        {
            expression = indent + "System.Array.Resize(ref " + arrayName + ", " + brackets.Substring(1, brackets.Length - 2) + ")";
            return true;
        }

        // Any other case is reported through the _g908 call with
        // _g367.BlockReproducesReDimPreserve, and a block of statements is generated: a new array
        // in a temporary variable, copying guarded by a null check on the old array, then
        // assignment back.
        string tempName = _g1650._g1678;
        Copyright_LorriVik_g886._g908(_g367.BlockReproducesReDimPreserve);
        string newType = typeName + typeSuffix;
        expression = indent + newType + rankBrackets + " " + tempName + " = new " + newType + brackets + ";";
        expression += "\r\n" + indent + "if (" + arrayName + " != null)";
        expression += "\r\n" + indent + "{";

        // The rank is one more than the commas in the skeleton; rank 1 only reaches here with
        // member parentheses and copies with System.Array.Copy, limited to the shorter length.
        int rank = 1 + _g1575._g1628(rankBrackets, ',');
        if (rank == 1)
        {
            expression += "\r\n" + indent + _g1650._g1665 + "System.Array.Copy(" + arrayName + ", " + tempName + ", System.Math.Min(" + arrayName + ".Length, " + tempName + ".Length));";
        }
        else
        {
            string indexes = "[";
            string innerIndent = indent;
            // Each dimension adds one indent unit; the outer dimensions loop to the old array's
            // GetLength, and the last uses CopyLength, the smaller of the two lengths. For rank 2
            // the innermost line is tempName[dimension0, dimension1] = arrayName[dimension0,
            // dimension1];.
            for (int dimension = 0; dimension < rank; dimension++)
            {
                string number = dimension.ToString();
                string counter = "dimension" + number;
                innerIndent += _g1650._g1665;
                indexes += dimension == 0 ? counter : ", " + counter;

                if (dimension < rank - 1)
                {
                    expression += "\r\n" + innerIndent + "for (int " + counter + " = 0; " + counter + " < " + arrayName + ".GetLength(" + number + "); " + counter + "++)";
                    expression += "\r\n" + innerIndent + "{";
                    continue;
                }

                expression += "\r\n" + innerIndent + "int CopyLength = System.Math.Min(" + arrayName + ".GetLength(" + number + "), " + tempName + ".GetLength(" + number + "));";
                expression += "\r\n" + innerIndent + "for (int " + counter + " = 0; " + counter + " < CopyLength; " + counter + "++)";
                expression += "\r\n" + innerIndent + "{";
                indexes += "]";
                innerIndent += _g1650._g1665;
                expression += "\r\n" + innerIndent + tempName + indexes + " = " + arrayName + indexes + ";";
            }
            // After the loops innerIndent is rank + 1 units deep; each closing brace drops one
            // unit, so the braces line up with their for statements.
            for (int closing = 0; closing < rank; closing++)
            {
                int remaining = innerIndent.Length - _g1650._g1665.Length;
                innerIndent = remaining > 0 ? innerIndent.Substring(0, remaining) : "";
                expression += "\r\n" + innerIndent + "}";
            }
        }

        expression += "\r\n" + indent + "}";
        // The final assignment, like the other single-statement results, has no trailing
        // semicolon, while the generated inner lines do.
        expression += "\r\n" + indent + arrayName + " = " + tempName;
        return true;
    }

    /// <summary>
    /// Normalises spacing inside parentheses so later searches see one form: spaces around commas
    /// in "(, ", ", )" and similar are removed, a space before '(' is dropped, then "= (", "As ("
    /// and "Of (" are restored, so "x = (1, 2)" keeps its space after "=". RemoveZeroLowerBounds
    /// runs even when there is no '('.
    /// </summary>
    public static void TidyParentheses(ref string expression)
    {
        if (expression.IndexOf('(') > -1)
        {
            if (expression.IndexOf(',') > -1)
            {
                expression = _g1575._g1608(expression, "(, ", "(,", true, true);
                expression = _g1575._g1608(expression, "( ,", "(,", true, true);
                expression = _g1575._g1608(expression, ", )", ",)", true, true);
                expression = _g1575._g1608(expression, " ,)", ",)", true, true);
                expression = _g1575._g1608(expression, ", ,", ",,", true, true);
            }
            // Order matters: dropping " (" turns "= (" into "=(", which the next step turns back
            // into "= (".
            expression = _g1575._g1608(expression, " (", "(", true, true);
            expression = _g1575._g1608(expression, "=(", "= (", true, true);
            expression = _g1575._g1608(expression, "As(", "As (", true, true);
            expression = _g1575._g1608(expression, "Of(", "Of (", true, true);
        }
        RemoveZeroLowerBounds(ref expression);
    }

    /// <summary>
    /// Deletes a zero lower bound written before _g1687._g1798, so "a(0 " + _g1687._g1798 + " 5)"
    /// becomes "a(5)"; the "0I" forms are handled as well, and it returns at once when there is no
    /// '0' or _g570 finds no match.
    /// </summary>
    public static void RemoveZeroLowerBounds(ref string expression)
    {
        if (expression.IndexOf('0') == -1 || _g558._g570(expression, _g1687._g1798) == -1)
        {
            return;
        }
        // A bound directly before '(' keeps the parenthesis and drops only the bound text.
        expression = _g1575._g1608(expression, "0 " + _g1687._g1798 + " ", "", true, true);
        expression = _g1575._g1608(expression, "0 " + _g1687._g1798 + "(", "(", true, true);
        expression = _g1575._g1608(expression, "0I " + _g1687._g1798 + " ", "", true, false);
        expression = _g1575._g1608(expression, "0I " + _g1687._g1798 + "(", "(", true, false);
    }

    /// <summary>
    /// Walks the bracket groups from startIndex until the one that closes at endIndex and rebuilds
    /// each value through _g2523.TryConvertToIntegral; the text is replaced only if at least one
    /// value changed. An unmatched or empty group, or a gap before the next '[', returns with
    /// nothing changed.
    /// </summary>
    public static void CastIndexesToInt(ref string expression, int limit, int startIndex, ref int endIndex)
    {
        bool castAdded = false;
        string indexes = "";
        int openingBracket = startIndex;
        while (true)
        {
            int closingBracket = _g290._g295(expression, openingBracket);
            if (closingBracket == -1)
            {
                return;
            }
            string contents = expression.Substring(openingBracket + 1, closingBracket - openingBracket - 1).Trim();
            if (contents.Length == 0)
            {
                return;
            }

            string arguments = "";
            // A value is only offered to TryConvertToIntegral when _g962._g967 rejects it, and
            // value is passed by ref so the converted form is what gets joined; values are
            // rejoined with ", ", so spacing is normalised as well.
            foreach (string item in _g1575.Copyright_LorriVik_g1611(contents, ',', false))
            {
                string value = item.Trim();
                if (arguments.Length > 0)
                {
                    arguments += ", ";
                }
                if (!_g962._g967(value) && _g2523.TryConvertToIntegral(ref value, "int", _g335.Int, false, false, false))
                {
                    castAdded = true;
                }
                arguments += value;
            }
            indexes += "[" + arguments + "]";

            // Reaching the group that closes at endIndex is the only way out of the loop that
            // leads to a rewrite.
            if (closingBracket == endIndex)
            {
                break;
            }
            if (_g1575._g1630(expression, closingBracket + 1) != '[')
            {
                return;
            }
            openingBracket = expression.IndexOf('[', closingBracket + 1);
        }

        // The rebuilt span can differ in length, so endIndex is recomputed through
        // _g290.FindArrayIndexClose, bounded by limit, for the caller.
        if (castAdded)
        {
            expression = _g558._g563(expression, startIndex, 1 + endIndex - startIndex, indexes);
            int splitEndIndex;
            endIndex = _g290.FindArrayIndexClose(expression, startIndex, limit, out splitEndIndex);
        }
    }
}
