using System.Collections.Generic;

internal static class ArrayFunctions
{
    private static string GetSquareBracketSubstitutions(string expression)
    {
        string substitutions = expression;
        for (int i = expression.Length - 1; i > -1; i--)
        {
            if (expression[i] != '[' && expression[i] != ']')
            {
                if (expression[i] != ',' || parentheses.IsBetweenParentheses(substitutions, i, BraceTypes.Round))
                {
                    substitutions = substitutions.Remove(i, 1);
                }
            }
        }
        return substitutions;
    }

    public static string GetReDimBrackets(string expression)
    {
        int asIndex = Strings.FirstWord(expression, VBNET.As, 0, true);
        if (asIndex > 0 && Strings.PreviousChar(expression, asIndex - 1) == ')')
        {
            int index = expression.LastIndexOf(')', asIndex - 1);
            int previousIndex = parentheses.GetOpeningIndex(expression, index);
            return expression.Substring(previousIndex, 1 + index - previousIndex);
        }
        else
        {
            return "";
        }
    }

    public static void ConvertErase(ref string code)
    {
        if (Strings.IsWordAt(code, 0, VBNET.Erase, true, true))
        {
            code = Strings.ReplaceTerm(code, VBNET.Erase + " ", "", false, true);
            List<string> values = Strings.Split(code, ',', false);
            if (values.Count == 1)
            {
                code = code + " = " + ClassValidation.Null;
            }
            else
            {
                string indent = Strings.GetIndent(code);
                code = "";
                for (int i = 0; i < values.Count; i++)
                {
                    if (i > 0)
                    {
                        code = code + "\r\n";
                    }
                    code = code + indent + values[i].Trim() + " = " + ClassValidation.Null + ";";
                }
            }
        }
    }

    public static void AddBrackets(ref string code, int numberOfBrackets)
    {
        if (Strings.NextChar(code, numberOfBrackets) == '{')
        {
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
            code = code.Insert(numberOfBrackets, " new[" + Strings.RepeatedString(openingBraceCount - 1, ",") + "]");
        }
    }

    public static void ReplaceVisualBasicArrayParenthesesWithBrackets(ref string expression)
    {
        if (expression.IndexOf('(') == -1)
        {
            return;
        }
        int startingPoint = -1;
        while ((startingPoint = Strings.Find(expression, ")(", startingPoint + 1, true)) > -1)
        {
            if (AppCore.ObjectDisposed) return;
            int previousIndex = parentheses.GetBehind(expression, startingPoint);
            if (previousIndex > 0)
            {
                char previousChar = Strings.PreviousChar(expression, previousIndex - 1);
                if (Strings.PreviousChar(expression, startingPoint - 1) == '}' || LetterValidation.IsWord(previousChar) || char.IsDigit(previousChar))
                {
                    string objectName = LetterValidation.GetInstanceName(expression, previousIndex - 1);
                    if (!ClassValidation.IsClass(objectName) && !ClassValidation.IsNamespaceOrClass(objectName))
                    {
                        if (Types.GetGenericName(objectName))
                        {
                            expression = expression.Insert(startingPoint + 1, ".ElementAtOrDefault");
                        }
                        else
                        {
                            ReplaceIndexParenthesesWithBrackets(ref expression, startingPoint + 1, 1);
                        }
                    }
                }
            }
        }
        startingPoint = -1;
        while ((startingPoint = Strings.FirstWord(expression, "this", startingPoint + 1, true)) > -1)
        {
            if (AppCore.ObjectDisposed) return;
            if (Strings.NextChar(expression, startingPoint + "this".Length) == '(' && Strings.PreviousChar(expression, startingPoint - 1) != ':')
            {
                int index = startingPoint + "this".Length;
                ReplaceIndexParenthesesWithBrackets(ref expression, index, 1);
            }
        }
    }

    public static void Brackets(string condition, string name, string equals, string tabs, out string dimStatement, out string dimValue, out bool newBrackets, out bool isDim)
    {
        int dim = Strings.FirstWord(condition, VBNET.As, 0, true);
        if (dim > -1 && tabs.Length > 0)
        {
            newBrackets = true;
            string typeName = condition.Substring(dim + VBNET.As.Length).TrimStart();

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

    public static void FixArrayInitialiser(ref string expression, int trimmedLengthMinus1)
    {
        if (trimmedLengthMinus1 == expression.Length || Strings.NextChar(expression, trimmedLengthMinus1) != '{')
        {
            return;
        }
        int braceIndex = Strings.Find(expression, '{', trimmedLengthMinus1);
        if (braceIndex == -1)
        {
            return;
        }
        else
        {
            int parenthesisIndex = expression.IndexOf('(', trimmedLengthMinus1);
            if (parenthesisIndex > -1 && parenthesisIndex < braceIndex)
            {
                int lastParenthesisIndex = parentheses.GetEnd(expression, parenthesisIndex);
                if (lastParenthesisIndex > -1 && lastParenthesisIndex > braceIndex)
                {
                    return;
                }
            }
        }
        char lastChar = Strings.PreviousChar(expression, braceIndex - 1);
        if (lastChar == '=' || lastChar == ',' || lastChar == '(' || lastChar == '[')
        {
            return;
        }
        int lastEndIndex = parentheses.GetEnd(expression, braceIndex);
        if (lastEndIndex == -1)
        {
            return;
        }
        string array = expression.Substring(braceIndex, 1 + lastEndIndex - braceIndex);

        // check for {}
        if (Strings.HasCharsOtherThan(array, "{} "))
        {
            return;
        }
        else
        {
            if (lastChar == ')' || lastChar == ']')
            {
                int startNumberBrackets;
                int numberBracketsIndex;
                if (lastChar == ')')
                {
                    startNumberBrackets = expression.LastIndexOf(')', braceIndex);
                    numberBracketsIndex = parentheses.GetBehind(expression, startNumberBrackets);
                }
                else
                {
                    startNumberBrackets = expression.LastIndexOf(']', braceIndex);
                    numberBracketsIndex = parentheses.GetBehind(expression, startNumberBrackets);
                }
                if (numberBracketsIndex > -1)
                {
                    string numberOfItems = ChangeStrings.Trim(parentheses.Extract(expression, numberBracketsIndex, startNumberBrackets));

                    if (numberOfItems.Length == 0 || !Strings.HasCharsOtherThan(numberOfItems, ","))
                    {
                        char previousChar = Strings.PreviousChar(expression, numberBracketsIndex - 1);
                        if (previousChar == ']')
                        {
                            int brackets = parentheses.GetOpeningIndex(expression, startNumberBrackets);
                            int expressionIndex = parentheses.GetEnd(expression, brackets);
                            string dimTypeCheck = parentheses.GetContents(expression, brackets, expressionIndex);
                            if (dimTypeCheck.Length == 0)
                            {
                                return;
                            }
                        }
                        else if (previousChar == ')')
                        {
                            int brackets = parentheses.GetOpeningIndex(expression, startNumberBrackets);
                            int expressionIndex = parentheses.GetEnd(expression, brackets);
                            string dimTypeCheck = parentheses.GetContents(expression, brackets, expressionIndex);

                            if (dimTypeCheck.Length == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            int numberOfParameters = 1 + Strings.CountChar(numberOfItems, ',');
                            string number;
                            if (numberOfParameters > 1)
                            {
                                number = Strings.RepeatedString(numberOfParameters - 1, "0, ");
                                number = number + "0";
                            }
                            else
                            {
                                number = "0";
                            }
                            expression = ChangeStrings.Overwrite(expression, numberBracketsIndex + 1, startNumberBrackets - numberBracketsIndex - 1, number);
                            braceIndex = Strings.Find(expression, '{', numberBracketsIndex);
                        }
                    }
                }
            }
            expression = expression.Remove(braceIndex, array.Length);
            if (expression[braceIndex - 1] == ' ')
            {
                expression = expression.Remove(braceIndex - 1, 1);
            }
        }
    }

    public static void GetBracketParametersSubstitutions(ref string expression, out string substitutions, string callON)
    {
        substitutions = "";

        if (expression.IndexOf('(') == -1)
        {
            return;
        }

        TidyParentheses(ref expression);

        if (expression.EndsWith('}'))
        {
            int i = parentheses.GetBehind(expression, expression.Length - 1);

            if (i > -1)
            {
                FixArrayInitialiser(ref expression, i);
            }
        }

        string braceContents;
        bool hasBraces;
        if (expression.EndsWith('}'))
        {
            hasBraces = true;
            int index = expression.Length - 1;
            int beforeIndex = parentheses.GetBehind(expression, index);
            int length = index - (beforeIndex + 1);
            braceContents = expression.Substring(beforeIndex + 1, length);
            expression = expression.Remove(beforeIndex + 1, length);
        }
        else
        {
            hasBraces = false;
            braceContents = "";
        }

        int callONIndex = 0;
        if (callON.Length > 0)
        {
            callONIndex = Strings.Find(expression, callON, 0, false);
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
            while (parenthesisBehind)
            {
                if (AppCore.ObjectDisposed) return;
                behindIndex = parentheses.GetBehind(expression, startingPoint);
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

            ReplaceIndexParenthesesWithBrackets(ref substitutions, 0);
            if (Strings.HasCharsOtherThan(substitutions, "[] ,"))
            {
                IReadOnlyList<string> parameters = parentheses.SplitBraces(substitutions, BraceTypes.Square);
                substitutions = "";
                for (int i = 0; i < parameters.Count; i++)
                {
                    substitutions = substitutions + "[";
                    string item = parameters[i].Trim();
                    string newItem = item.Substring(1, item.Length - 2).Trim();
                    if (newItem.Length > 0)
                    {
                        List<string> numbers = Strings.Split(newItem, ',', false);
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
            expression = expression.Replace("{}", "{" + braceContents + "}");
        }
    }

    public static void ReplaceIndexParenthesesWithBrackets(ref string expression, int startingPoint)
    {
        if (startingPoint == -1)
        {
            return;
        }
        int endParentheses = parentheses.GetEnd(expression, startingPoint);

        if (endParentheses == -1)
        {
            return;
        }

        expression = ChangeStrings.OVERWRITE_AT(expression, startingPoint, '[');
        expression = ChangeStrings.OVERWRITE_AT(expression, endParentheses, ']');

        while (true)
        {
            if (AppCore.ObjectDisposed) return;
            if (expression.Length > endParentheses + 1)
            {
                if (Strings.NextChar(expression, endParentheses + 1) == '(')
                {
                    int startIndex = expression.IndexOf('(', endParentheses + 1);
                    endParentheses = parentheses.GetEnd(expression, startIndex);
                    expression = ChangeStrings.OVERWRITE_AT(expression, startIndex, '[');
                    expression = ChangeStrings.OVERWRITE_AT(expression, endParentheses, ']');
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

    public static void ReplaceIndexParenthesesWithBrackets(ref string expression, int startingPoint, int numberOfCopies)
    {
        if (startingPoint == -1)
        {
            return;
        }
        int endParentheses = parentheses.GetEnd(expression, startingPoint);

        expression = ChangeStrings.OVERWRITE_AT(expression, startingPoint, '[');
        expression = ChangeStrings.OVERWRITE_AT(expression, endParentheses, ']');

        int i = 1;
        if (numberOfCopies > 1)
        {
            while (true)
            {
                if (AppCore.ObjectDisposed) return;
                if (expression.Length > endParentheses + 1)
                {
                    if (Strings.NextChar(expression, endParentheses + 1) == '(')
                    {
                        int startIndex = expression.IndexOf('(', endParentheses + 1);
                        endParentheses = parentheses.GetEnd(expression, startIndex);
                        expression = ChangeStrings.OVERWRITE_AT(expression, startIndex, '[');
                        expression = ChangeStrings.OVERWRITE_AT(expression, endParentheses, ']');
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

    public static bool ConvertReDim(ref string expression, string name, int startIndex, string typeName, string typeSuffix)
    {
        if (!Strings.IsWordAt(expression, 0, VBNET.ReDim, true, true))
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
        int lastOpening = parentheses.GetBehind(expression, lastParenthesis);
        if (openingParenthesis > -1 && openingParenthesis < lastOpening)
        {
            hasMemberParentheses = true;
            memberParentheses = expression.Substring(openingParenthesis, lastOpening - openingParenthesis);
            expression = expression.Substring(0, openingParenthesis) + expression.Substring(lastOpening);
        }

        string brackets;
        GetBracketParametersSubstitutions(ref expression, out brackets, name);
        if (!Strings.IsWordBefore(expression, expression.Length - 1, name, true, false))
        {
            expression = original;
            return false;
        }

        if (!Strings.IsWordAt(expression, 0, VBNET.Preserve, true, true))
        {
            expression = Strings.ReplaceTerm(expression, VBNET.ReDim + " ", "", false, true);
            string target = hasMemberParentheses ? name + memberParentheses : name;
            expression = Strings.ReplaceTerm(expression, name, target + " = new " + typeName + typeSuffix, false, false);
            expression = expression + brackets;
            return true;
        }

        int arrayStart = Strings.FirstWord(expression, VBNET.Preserve + " ", 0, true) + 1 + VBNET.Preserve.Length;
        string arrayName = expression.Substring(arrayStart);
        if (hasMemberParentheses)
        {
            arrayName += memberParentheses;
        }
        string indent = Strings.GetIndent(expression);
        string rankBrackets = GetSquareBracketSubstitutions(brackets);

        if (rankBrackets.IndexOf(',') == -1 && !hasMemberParentheses)
        {
            expression = indent + "System.Array.Resize(ref " + arrayName + ", " + brackets.Substring(1, brackets.Length - 2) + ")";
            return true;
        }

        string tempName = CodeStyle.TempArrayName;
        Warnings.Add(WarningTypes.BlockReproducesReDimPreserve);
        string newType = typeName + typeSuffix;
        expression = indent + newType + rankBrackets + " " + tempName + " = new " + newType + brackets + ";";
        expression += "\r\n" + indent + "if (" + arrayName + " != null)";
        expression += "\r\n" + indent + "{";

        int rank = 1 + Strings.CountChar(rankBrackets, ',');
        if (rank == 1)
        {
            expression += "\r\n" + indent + CodeStyle.Indent + "System.Array.Copy(" + arrayName + ", " + tempName + ", System.Math.Min(" + arrayName + ".Length, " + tempName + ".Length));";
        }
        else
        {
            string indexes = "[";
            string innerIndent = indent;
            for (int dimension = 0; dimension < rank; dimension++)
            {
                string number = dimension.ToString();
                string counter = "dimension" + number;
                innerIndent += CodeStyle.Indent;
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
                innerIndent += CodeStyle.Indent;
                expression += "\r\n" + innerIndent + tempName + indexes + " = " + arrayName + indexes + ";";
            }
            for (int closing = 0; closing < rank; closing++)
            {
                int remaining = innerIndent.Length - CodeStyle.Indent.Length;
                innerIndent = remaining > 0 ? innerIndent.Substring(0, remaining) : "";
                expression += "\r\n" + innerIndent + "}";
            }
        }

        expression += "\r\n" + indent + "}";
        expression += "\r\n" + indent + arrayName + " = " + tempName;
        return true;
    }

    public static void TidyParentheses(ref string expression)
    {
        if (expression.IndexOf('(') > -1)
        {
            if (expression.IndexOf(',') > -1)
            {
                expression = Strings.ReplaceTerm(expression, "(, ", "(,", true, true);
                expression = Strings.ReplaceTerm(expression, "( ,", "(,", true, true);
                expression = Strings.ReplaceTerm(expression, ", )", ",)", true, true);
                expression = Strings.ReplaceTerm(expression, " ,)", ",)", true, true);
                expression = Strings.ReplaceTerm(expression, ", ,", ",,", true, true);
            }
            expression = Strings.ReplaceTerm(expression, " (", "(", true, true);
            expression = Strings.ReplaceTerm(expression, "=(", "= (", true, true);
            expression = Strings.ReplaceTerm(expression, "As(", "As (", true, true);
            expression = Strings.ReplaceTerm(expression, "Of(", "Of (", true, true);
        }
        RemoveZeroLowerBounds(ref expression);
    }

    public static void RemoveZeroLowerBounds(ref string expression)
    {
        if (expression.IndexOf('0') == -1 || ChangeStrings.IndexOfWord(expression, VBNET.To) == -1)
        {
            return;
        }
        expression = Strings.ReplaceTerm(expression, "0 " + VBNET.To + " ", "", true, true);
        expression = Strings.ReplaceTerm(expression, "0 " + VBNET.To + "(", "(", true, true);
        expression = Strings.ReplaceTerm(expression, "0I " + VBNET.To + " ", "", true, false);
        expression = Strings.ReplaceTerm(expression, "0I " + VBNET.To + "(", "(", true, false);
    }

    public static void CastIndexesToInt(ref string expression, int limit, int startIndex, ref int endIndex)
    {
        bool castAdded = false;
        string indexes = "";
        int openingBracket = startIndex;
        while (true)
        {
            int closingBracket = parentheses.GetEnd(expression, openingBracket);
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
            foreach (string item in Strings.Split(contents, ',', false))
            {
                string value = item.Trim();
                if (arguments.Length > 0)
                {
                    arguments += ", ";
                }
                if (!Validate.IsInteger(value) && Conversion.Cast(ref value, "int", BasicTypes.Int, false, false, false))
                {
                    castAdded = true;
                }
                arguments += value;
            }
            indexes += "[" + arguments + "]";

            if (closingBracket == endIndex)
            {
                break;
            }
            if (Strings.NextChar(expression, closingBracket + 1) != '[')
            {
                return;
            }
            openingBracket = expression.IndexOf('[', closingBracket + 1);
        }

        if (castAdded)
        {
            expression = ChangeStrings.Overwrite(expression, startIndex, 1 + endIndex - startIndex, indexes);
            int splitEndIndex;
            endIndex = parentheses.FindOuterLimit(expression, startIndex, limit, out splitEndIndex);
        }
    }
}
