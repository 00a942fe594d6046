internal static partial class _g780
{
    public static string ElvaLin_g786(string genericPart, int index)
    {
        IReadOnlyList<string> arguments = _g788(genericPart);
        return index >= 0 && index < arguments.Count ? arguments[index] : "";
    }

    public static IReadOnlyList<string> _g788(string genericPart)
    {
        return _g797(Copyright_LorriVik_g796(genericPart));
    }

    public static int _g789(string genericPart)
    {
        return _g797(Copyright_LorriVik_g796(genericPart)).Count;
    }

    public static void ElvaLin_g791(ref string expression)
    {
        int open = -1;
        while ((open = expression.IndexOf('<', open + 1)) > -1)
        {
            int close = FindGenericClose(expression, open);
            if (close > -1)
            {
                expression = expression.Remove(open, 1 + close - open);
                open--;
            }
        }
    }

    public static string _g793(string csharpGenerics)
    {
        int open = -1;
        while ((open = csharpGenerics.IndexOf('<', open + 1)) > -1)
        {
            int close = FindGenericClose(csharpGenerics, open);
            if (close > -1)
            {
                string inner = csharpGenerics.Substring(open + 1, close - open - 1);
                csharpGenerics = csharpGenerics.Substring(0, open) + "(Of " + inner + ")" + csharpGenerics.Substring(close + 1);
            }
        }

        return csharpGenerics;
    }

    public static string _g794(string vbGenerics)
    {
        int open;
        while ((open = vbGenerics.IndexOf("(Of ", StringComparison.OrdinalIgnoreCase)) > -1)
        {
            int close = FindClose(vbGenerics, open, '(', ')');
            if (close == -1)
            {
                break;
            }

            string inner = vbGenerics.Substring(open + "(Of ".Length, close - open - "(Of ".Length).Trim();
            vbGenerics = vbGenerics.Substring(0, open) + "<" + inner + ">" + vbGenerics.Substring(close + 1);
        }

        return vbGenerics;
    }

    public static string _g795(string genericPart)
    {
        IReadOnlyList<string> arguments = _g788(genericPart);
        return arguments.Count > 0 ? arguments[arguments.Count - 1] : "";
    }

    public static string Copyright_LorriVik_g796(string genericPart)
    {
        string text = genericPart.Trim();
        if (text.Length >= 2 && ((text[0] == '<' && text[text.Length - 1] == '>') || (text[0] == '(' && text[text.Length - 1] == ')') || (text[0] == '[' && text[text.Length - 1] == ']')))
        {
            text = text.Substring(1, text.Length - 2).Trim();
        }

        if (text.StartsWith("Of ", StringComparison.OrdinalIgnoreCase))
        {
            text = text.Substring("Of ".Length).Trim();
        }

        return text;
    }

    public static IReadOnlyList<string> _g797(string argumentText)
    {
        List<string> arguments = new List<string>();
        int depth = 0;
        int start = 0;
        bool inString = false;
        for (int i = 0; i < argumentText.Length; i++)
        {
            char ch = argumentText[i];
            if (ch == '"')
            {
                inString = !inString;
            }
            else if (inString)
            {
                continue;
            }
            else if (ch == '<' && FindGenericClose(argumentText, i) > -1)
            {
                i = FindGenericClose(argumentText, i);
            }
            else if (ch == '(' || ch == '[' || ch == '{')
            {
                depth++;
            }
            else if (ch == ')' || ch == ']' || ch == '}')
            {
                depth--;
            }
            else if (ch == ',' && depth == 0)
            {
                arguments.Add(argumentText.Substring(start, i - start).Trim());
                start = i + 1;
            }
        }

        arguments.Add(argumentText.Substring(start).Trim());
        return arguments;
    }

    private static int FindGenericClose(string text, int open)
    {
        if (open == 0 || !(_g798._g800(text[open - 1]) || text[open - 1] == '>'))
        {
            return -1;
        }

        int depth = 0;
        for (int i = open; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '<')
            {
                depth++;
            }
            else if (ch == '>')
            {
                depth--;
                if (depth == 0)
                {
                    return i;
                }
            }
            else if (!_g798._g800(ch) && " .,[]?():".IndexOf(ch) == -1)
            {
                return -1;
            }
        }

        return -1;
    }

    private static int FindClose(string text, int open, char openChar, char closeChar)
    {
        int depth = 0;
        bool inString = false;
        for (int i = open; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '"')
            {
                inString = !inString;
            }
            else if (!inString && ch == openChar)
            {
                depth++;
            }
            else if (!inString && ch == closeChar)
            {
                depth--;
                if (depth == 0)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    public static string GetArraySuffix(string csharpGenerics)
    {
        return _g793(csharpGenerics);
    }
}
