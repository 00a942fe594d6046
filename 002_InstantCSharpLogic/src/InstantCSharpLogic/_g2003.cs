internal static class _g2003
{
    public static string _g2005(string line)
    {
        int open = line.IndexOf('(');
        int close = open > -1 ? _g290._g295(line, open) : -1;
        if (close == -1)
        {
            return "";
        }

        string bounds = line.Substring(open + 1, close - open - 1);
        if (bounds.Replace(",", "").Trim().Length == 0)
        {
            return "";
        }

        return string.Join(", ", _g1575.Copyright_LorriVik_g1611(bounds, ',', false).Select(UpperBoundToSize));
    }

    public static void Copyright_LorriVik_g2006(ref string line)
    {
        int depth = 0;
        bool inString = false;
        for (int i = 0; i < line.Length; i++)
        {
            char ch = line[i];
            if (ch == '"')
            {
                inString = !inString;
            }
            else if (inString)
            {
                continue;
            }
            else if (ch == '{')
            {
                if (depth == 0 && IsArrayLiteralStart(line, i))
                {
                    int lengthBefore = line.Length;
                    _g2007(ref line, i);
                    i += line.Length - lengthBefore;
                }
                depth++;
            }
            else if (ch == '}')
            {
                depth--;
            }
        }
    }

    public static void _g2007(ref string line, int index)
    {
        int open = index;
        while (open < line.Length && line[open] == ' ')
        {
            open++;
        }

        if (open >= line.Length || line[open] != '{')
        {
            return;
        }

        int rank = 1;
        int nested = open + 1;
        while (nested < line.Length && (line[nested] == '{' || line[nested] == ' '))
        {
            if (line[nested] == '{')
            {
                rank++;
            }
            nested++;
        }

        line = line.Substring(0, open) + "new[" + new string(',', rank - 1) + "] " + line.Substring(open);
    }

    public static void _g2009(string line, string typeArguments, string arrayRank, string sizes, out string arraySuffix, out string deferredInitializer, out bool initializerDeferred, out bool hasArrayInitializer)
    {
        arraySuffix = arrayRank;
        hasArrayInitializer = false;
        initializerDeferred = sizes.Length > 0;
        deferredInitializer = "";
        if (!initializerDeferred)
        {
            return;
        }

        int asIndex = _g1575._g1614(line, " " + _g1687._g1690 + " ", 0, true);
        string typeName = asIndex > 0 ? line.Substring(asIndex + (" " + _g1687._g1690 + " ").Length).Trim() : "Object";
        int genericStart = typeName.IndexOf('(');
        if (genericStart > 0)
        {
            typeName = typeName.Substring(0, genericStart).TrimEnd();
        }

        int firstRankEnd = arrayRank.IndexOf(']');
        deferredInitializer = " = new " + _g1989.ElvaLin_g2001(typeName) + typeArguments + "[" + sizes + "]" + arrayRank.Substring(firstRankEnd + 1);
    }

    public static void ElvaLin_g2011(ref string line, out string arraySuffix, string replacement)
    {
        arraySuffix = "";
        int open = line.IndexOf('(');
        int end = open;
        while (end > -1 && end < line.Length && line[end] == '(')
        {
            int close = _g290._g295(line, end);
            if (close == -1)
            {
                break;
            }

            arraySuffix += "[" + new string(',', _g1575._g1628(line.Substring(end + 1, close - end - 1), ',')) + "]";
            end = close + 1;
        }

        if (arraySuffix.Length > 0)
        {
            if (open > 0 && line[open - 1] == '?')
            {
                open--;
                arraySuffix = "?" + arraySuffix;
            }

            line = line.Substring(0, open) + replacement + line.Substring(end);
        }
        else if (line.TrimEnd().EndsWith('?'))
        {
            line = line.TrimEnd();
            line = line.Substring(0, line.Length - 1) + replacement;
            arraySuffix = "?";
        }
    }

    public static void _g2012(ref string line, int openParen)
    {
        _g2012(ref line, openParen, int.MaxValue);
    }

    public static void _g2012(ref string line, int openParen, int groupCount)
    {
        int open = openParen;
        for (int group = 0; group < groupCount && open > -1 && open < line.Length && line[open] == '('; group++)
        {
            int close = _g290._g295(line, open);
            if (close == -1)
            {
                return;
            }

            line = line.Substring(0, open) + "[" + line.Substring(open + 1, close - open - 1) + "]" + line.Substring(close + 1);
            open = close + 1;
        }
    }

    public static void _g2015(ref string line)
    {
        int index = -1;
        while ((index = _g1575._g1614(line, "0 To ", index + 1, false)) > -1)
        {
            int before = index - 1;
            while (before > -1 && line[before] == ' ')
            {
                before--;
            }

            if (before > -1 && (line[before] == '(' || line[before] == '[' || line[before] == ','))
            {
                line = line.Remove(index, "0 To ".Length);
            }
        }
    }

    private static bool IsArrayLiteralStart(string line, int braceIndex)
    {
        int before = braceIndex - 1;
        while (before > -1 && line[before] == ' ')
        {
            before--;
        }

        return before == -1 || line[before] == '(' || line[before] == ',' || line[before] == '=';
    }

    private static string UpperBoundToSize(string bound)
    {
        bound = bound.Trim();
        int toIndex = _g1575._g1614(bound, " To ", 0, false);
        if (toIndex > -1)
        {
            bound = bound.Substring(toIndex + " To ".Length).Trim();
        }

        if (_g962._g967(bound) && !_g962._g1019(bound))
        {
            return (_g962.ElvaLin_g991(bound) + 1).ToString();
        }

        if (bound.EndsWith(" - 1"))
        {
            return bound.Substring(0, bound.Length - " - 1".Length).TrimEnd();
        }

        return bound + " + 1";
    }
}
