using System.Buffers;
using System.Diagnostics;

namespace ICSharpCode;

public static class Extract_EntityPart
{
    readonly static SearchValues<char> characterTermMarkerCharactersForSearchValues = SearchValues.Create(" {}[]()=,/<>+*-;:\"^~#%&|'\\?!`".AsSpan());

    [DebuggerStepThrough]
    internal static bool First_Character_Of_Standard_Term(char ch)
    {
        if (Is_Legitimate_Character_For_Standard_Identifier(ch))
            return true;
        if (ch == '_')
            return true;
        if (ch == '@')
            return true;

        return false;
    }

    [DebuggerStepThrough]
    internal static bool First_Character_Of_Generic_Term(char ch)
    {
        return Is_Legitimate_Character_For_Standard_Identifier(ch) || Char.IsDigit(ch) || ch == '_';
    }

    [DebuggerStepThrough]
    internal static bool Is_Legitimate_Character_For_Standard_Identifier(char ch)
    {
        if (ch == '\0')
            return false;
        if (ch == '$')
            return true;
        if (ch > 127)
            return true;

        return Char.IsLetter(ch);
    }

    [DebuggerStepThrough]
    public static bool Legitimate_Standard_Term(string term)
    {
        if (term.Length == 0)
            return false;

        if (Char.IsDigit(term[0]))
            return false;

        var atPos = term.LastIndexOf('@');
        if (atPos > 0 && term[atPos - 1] != '.')
            return false;

        if (term.AsSpan().Trim().IndexOfAny(characterTermMarkerCharactersForSearchValues) > -1)
            return false;

        return true;
    }

    [DebuggerStepThrough]
    public static string Grab_Line_End_Term(string str, int startIndx = -1)
    {
        if (startIndx == -1)
            startIndx = str.Length - 1;

        var beginIndx = -1;
        for (int j = startIndx; j > -1; j--)
        {
            if (str[j] != ' ' && str[j] != '\t' && str[j] != '\r' && str[j] != '\n')
            {
                beginIndx = j;
                break;
            }
        }

        if (beginIndx == -1)
            return "";

        for (int k = beginIndx; k > -1; k--)
        {
            if (str[k] == '@')
            {
                return str.Substring(k, 1 + beginIndx - k);
            }
            else if (!Is_Legitimate_Character_For_Standard_Identifier(str[k]) && !Char.IsDigit(str, k) && str[k] != '_')
            {
                if (beginIndx > k)
                    return str.Substring(k + 1, beginIndx - k);
                else
                    return "";
            }
            else
            {
                continue;
            }
        }

        if (beginIndx == (str.Length - 1))
            return str;

        return str.Substring(0, beginIndx + 1);
    }

    [DebuggerStepThrough]
    public static string Grab_Line_End_Term_Stop_At_Dot(string str, int startIndx = -1)
    {

        if (startIndx == -1)
            startIndx = str.Length - 1;

        var beginIndx = -1;
        for (int j = startIndx; j > -1; j--)
        {
            if (str[j] != ' ' && str[j] != '\t' && str[j] != '\r' && str[j] != '\n')
            {
                beginIndx = j;
                break;
            }
        }

        if (beginIndx == -1)
            return "";

        for (int k = beginIndx; k > -1; k--)
        {
            if (!Is_Legitimate_Character_For_Standard_Identifier(str[k]) && !Char.IsDigit(str[k]) && str[k] != '_')
            {
                if (str[k] == '@')
                {
                    if (k > 1 && str[k - 1] != '.')
                        return str.Substring(k, 1 + beginIndx - k);
                }
                else if ((!(k > 0 && str[k] == '.')))
                {
                    if (beginIndx > k)
                        return str.Substring(k + 1, beginIndx - k);
                    else
                        return "";
                }
            }
            else
            {
                continue;
            }
        }

        if (beginIndx == (str.Length - 1))
            return str;

        return str.Substring(0, beginIndx + 1);
    }

    [DebuggerStepThrough]
    public static bool Legitimate_Dot_Portending_Prior_Term(string entityExpression, int indexOfFirstCharOfTermBeforeDot)
    {
        if (indexOfFirstCharOfTermBeforeDot > 0 && (entityExpression[indexOfFirstCharOfTermBeforeDot - 1] == '.'))
            return true;

        return false;
    }

    [DebuggerStepThrough]
    public static bool Legitimate_Dot_Portending_Prior_Term(string entityExpression, int indexOfFirstCharOfTermBeforeDot,
                                                            out int indexOfDot)
    {
        if (indexOfFirstCharOfTermBeforeDot > 0 && (entityExpression[indexOfFirstCharOfTermBeforeDot - 1] == '.'))
        {
            indexOfDot = indexOfFirstCharOfTermBeforeDot - 1;
            return true;
        }
        indexOfDot = -1;
        return false;
    }

    [DebuggerStepThrough]
    public static string Grab_Line_Start_Term(string str, int startIndx = 0)
    {
        var firstChar = -1;
        for (int j = startIndx; j < str.Length; j++)
        {
            if (str[j] != ' ' && str[j] != '\t')
            {
                firstChar = j;
                break;
            }
        }

        if (firstChar == -1)
            return "";

        if (!First_Character_Of_Standard_Term(str[firstChar]))
            return "";

        for (int k = firstChar + 1; k < str.Length; k++)
        {
            if (!Is_Legitimate_Character_For_Standard_Identifier(str[k]) && !Char.IsDigit(str[k]) && str[k] != '_')
            {
                return str.Substring(firstChar, k - firstChar);
            }
        }

        if (firstChar == 0)
            return str;
        else
            return str.Substring(firstChar);
    }

    [DebuggerStepThrough]
    public static string Grab_Line_Start_Term_Excluding_Verbatim(string str, int startIndx = 0)
    {
        var firstChar = -1;
        for (int j = startIndx; j < str.Length; j++)
        {
            if (str[j] != ' ' && str[j] != '\t')
            {
                firstChar = j;
                break;
            }
        }

        if (firstChar == -1)
            return "";

        if (!First_Character_Of_Standard_Term(str[firstChar]))
            return "";

        var dotSeen = false;
        for (int k = firstChar + 1; k < str.Length; k++)
        {
            if (!Is_Legitimate_Character_For_Standard_Identifier(str[k]) 
                && !Char.IsDigit(str[k]) && str[k] != '_')
            {
                if (dotSeen && str[k]=='@')
                {
                    // Fall through.
                }
                else if (str[k] == '.')
                {
                    dotSeen = true;
                    continue;
                }
                else
                {
                    return str.Substring(firstChar, k - firstChar);
                }
            }
            dotSeen = false;
        }

        if (firstChar == 0)
            return str;
        else
            return str.Substring(firstChar);
    }

    [DebuggerStepThrough]
    internal static string Grab_Whole_Line_Start_Term(string str)
    {
        var sb = "";
        for (int j = 0; j < str.Length; j++)
        {
            if (Is_Legitimate_Character_For_Standard_Identifier(str[j]) || Char.IsDigit(str[j]) || str[j] == '_')
                sb += str[j];
        }

        return sb;
    }
}
