/*
 * Classifies characters for identifiers and scans strings for identifier-like words. A letter is
 * any char.IsLetter character, '$' or any character above 127; a start character adds '_' and '@',
 * and a part character adds digits and '_'. The scanners skip whitespace, walk backward or forward
 * from an index, and stop at the first character outside the set, with extra rules for '@' and
 * '.'. _g803 checks a whole term against a fixed set of operator and punctuation characters.
 */
using System.Buffers;
using System.Diagnostics;

public static class _g798
{
    /// <summary>
    /// Any of these characters anywhere in a trimmed term makes _g803 reject it.
    /// </summary>
    readonly static SearchValues<char> _g802 = SearchValues.Create(" {}[]()=,/<>+*-;:\"^~#%&|'\\?!`".AsSpan());

    /// <summary>
    /// Start test: a letter as defined above, '_' or '@'. Digits are excluded.
    /// </summary>
    [DebuggerStepThrough]
    internal static bool _g799(char ch)
    {
        if (ElvaLin_g801(ch))
            return true;
        if (ch == '_')
            return true;
        if (ch == '@')
            return true;

        return false;
    }

    /// <summary>
    /// Part test: letters, digits and '_', but not '@'.
    /// </summary>
    [DebuggerStepThrough]
    internal static bool _g800(char ch)
    {
        return ElvaLin_g801(ch) || Char.IsDigit(ch) || ch == '_';
    }

    /// <summary>
    /// '\0' is false, while '$' and every character above 127 are true before char.IsLetter is
    /// consulted.
    /// </summary>
    [DebuggerStepThrough]
    internal static bool ElvaLin_g801(char ch)
    {
        if (ch == '\0')
            return false;
        if (ch == '$')
            return true;
        if (ch > 127)
            return true;

        return Char.IsLetter(ch);
    }

    /// <summary>
    /// Accepts a non-empty term that does not start with a digit, whose last '@' (if past index 0)
    /// follows a '.', and that contains no _g802 character. "a.@b" passes and "a@b" fails.
    /// </summary>
    [DebuggerStepThrough]
    public static bool _g803(string term)
    {
        if (term.Length == 0)
            return false;

        if (Char.IsDigit(term[0]))
            return false;

        var atPos = term.LastIndexOf('@');
        if (atPos > 0 && term[atPos - 1] != '.')
            return false;

        if (term.AsSpan().Trim().IndexOfAny(_g802) > -1)
            return false;

        return true;
    }

    [DebuggerStepThrough]
    public static string _g804(string str, int startIndx = -1)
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
            else if (!ElvaLin_g801(str[k]) && !Char.IsDigit(str, k) && str[k] != '_')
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

    /// <summary>
    /// Like _g804 but keeps dots, so "x = a.b" gives "a.b". An '@' begins the word only when it is
    /// past index 1 and not after '.'; otherwise the scan passes over it.
    /// </summary>
    [DebuggerStepThrough]
    public static string _g805(string str, int startIndx = -1)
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
            if (!ElvaLin_g801(str[k]) && !Char.IsDigit(str[k]) && str[k] != '_')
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

    /// <summary>
    /// True when the character before the index is '.'; index 0 always gives false.
    /// </summary>
    [DebuggerStepThrough]
    public static bool Copyright_LorriVik_g806(string entityExpression, int indexOfFirstCharOfTermBeforeDot)
    {
        if (indexOfFirstCharOfTermBeforeDot > 0 && (entityExpression[indexOfFirstCharOfTermBeforeDot - 1] == '.'))
            return true;

        return false;
    }

    /// <summary>
    /// Same test, also returning the dot's index, or -1 when there is none.
    /// </summary>
    [DebuggerStepThrough]
    public static bool Copyright_LorriVik_g806(string entityExpression, int indexOfFirstCharOfTermBeforeDot,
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

    /// <summary>
    /// Skips spaces and tabs from startIndx and returns the word beginning there, or "" if its
    /// first character is not a start character. "  foo.bar" gives "foo".
    /// </summary>
    [DebuggerStepThrough]
    public static string _g807(string str, int startIndx = 0)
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

        if (!_g799(str[firstChar]))
            return "";

        for (int k = firstChar + 1; k < str.Length; k++)
        {
            if (!ElvaLin_g801(str[k]) && !Char.IsDigit(str[k]) && str[k] != '_')
            {
                return str.Substring(firstChar, k - firstChar);
            }
        }

        if (firstChar == 0)
            return str;
        else
            return str.Substring(firstChar);
    }

    /// <summary>
    /// Forward scan that also passes '.' and an '@' right after a '.'. "a.@b c" gives "a.@b", and
    /// "a. b" gives "a." with its dot.
    /// </summary>
    [DebuggerStepThrough]
    public static string _g808(string str, int startIndx = 0)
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

        if (!_g799(str[firstChar]))
            return "";

        var dotSeen = false;
        for (int k = firstChar + 1; k < str.Length; k++)
        {
            if (!ElvaLin_g801(str[k]) 
                && !Char.IsDigit(str[k]) && str[k] != '_')
            {
                // An '@' is allowed only directly after a '.'; anywhere else it ends the word.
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
            // Any accepted non-dot character clears dotSeen, so a later '@' needs a fresh dot.
            dotSeen = false;
        }

        if (firstChar == 0)
            return str;
        else
            return str.Substring(firstChar);
    }

    /// <summary>
    /// Keeps only letters, digits and '_', so "a-b_1!" gives "ab_1".
    /// </summary>
    [DebuggerStepThrough]
    internal static string _g809(string str)
    {
        var sb = "";
        for (int j = 0; j < str.Length; j++)
        {
            if (ElvaLin_g801(str[j]) || Char.IsDigit(str[j]) || str[j] == '_')
                sb += str[j];
        }

        return sb;
    }

    /// <summary>
    /// True at index 0 or when the previous character cannot be part of an identifier; indx must
    /// lie within the string.
    /// </summary>
    [DebuggerStepThrough]
    internal static bool IsIdentifierStart(string str, int indx)
    {
        return indx == 0 || !_g800(str[indx - 1]);
    }
}
