/*
 * Provides static text-scanning helpers for single lines and blocks of source code. They match a
 * word or character forward or backward at a position, find, count and replace whole-word
 * occurrences that lie outside double-quoted strings, and split on a delimiter outside brackets
 * and quotes. They also recognize string, char and boolean literals and adjust leading
 * indentation. Most searches share one loop: an ordinal IndexOf or LastIndexOf proposes a
 * candidate, IsSeparated checks its word boundaries, a quote-parity test rejects candidates inside
 * a string, and the loop resumes past the rejected one. The only mutable state is the pair of
 * static fields behind the saved-text property.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

internal static class _g1575
{
    // •
    public const string Bullet = "•";
    // ◦
    public const string WhiteBullet = "◦";

    public const char CarriageReturn = '\r', LineFeed = '\n';
    /// <summary>
    /// Fixed CRLF pair rather than the platform newline; the space-collapsing method uses it to
    /// find the first line break, so a line ending in a bare LF is not treated as a break there.
    /// </summary>
    public const string NewLine = "\r\n";

    // \t
    public const string Tab = "\t";

    public const string DoubleQuote = "\"", TwoDoubleQuotes = "\"\"", ThreeDoubleQuotes = "\"\"\"";

    /// <summary>
    /// Word-boundary characters for IsSeparated and the word-matching overloads. A match counts as
    /// a whole word at an edge when either the value's edge character or the neighbouring text
    /// character is in this set. Letters, digits, '_', '#', '$' and '@' are absent, so identifiers
    /// such as "my_var" are never split.
    /// </summary>
    private static readonly HashSet<char> SeparatorChars = new HashSet<char>
    {
        '\n', '\r', '\t', ' ', '{', '}', '[', ']', '(', ')',
        '.', '=', ',', '/', '\\', '<', '>', '+', '*', '-', ';', ':', '"', '~', '^', '|', '?', '\'', '!', '&', '%'
    };

    [DebuggerStepThrough]
    public static string Copyright_LorriVik_g1586(string text)
    {
        // Returns the leading run of spaces and tabs only (not line breaks). For example "\t  x"
        // gives "\t  ".
        int c = text.Length;
        for (int i = 0; i < c; i++)
        {
            char ch = text[i];
            if (ch != ' ' && ch != '\t')
                return text.Substring(0, i);
        }
        // Reached only when the text is empty or made up entirely of spaces and tabs; the result
        // is then "", not the whitespace itself.
        return "";
    }

    private static string _savedText;
    private static bool _savedTextAssigned;
    /// <summary>
    /// Reading never yields null: unassigned or null-assigned text comes back as "". Every
    /// assignment, including null, sets the assigned flag, so the flag tells "set to null" apart
    /// from "never set".
    /// </summary>
    public static string _g1589 { get { return _savedText ?? ""; } set { _savedText = value; _savedTextAssigned = true; } }

    // newlines can be \r\n, \r, or \n
    [DebuggerStepThrough]
    public static List<string> _g1590(string text)
    {
        // CRLF, lone CR and lone LF each count as one break. The list always has at least one
        // element: "" gives [""], and "a\r\nb\n" gives ["a", "b", ""] because a trailing break
        // leaves an empty last line.
        List<string> lst = new List<string>();

        ReadOnlySpan<char> rsChars = text.AsSpan();
        int startingIndex = 0;
        for (int i = 0; i < rsChars.Length; i++)
        {
            char c = rsChars[i];
            if (c == '\r' || c =='\n')
            {
                lst.Add(text.Substring(startingIndex, i - startingIndex));
                // Consumes the LF of a CRLF pair so that it ends one line instead of producing an
                // extra empty line between CR and LF.
                if (c == '\r' && i + 1 < rsChars.Length && rsChars[i + 1] == '\n')
                    i++;
                startingIndex = i + 1;
            }
        }
        lst.Add(text.Substring(startingIndex, rsChars.Length - startingIndex));

        return lst;
    }

    /// <summary>
    /// With skipWhitespace, walks right from index past spaces and tabs (not line breaks) and
    /// compares the first other character with value, returning false if only spaces and tabs
    /// remain. Without it, compares text[index] directly and returns false when index is past the
    /// end.
    /// </summary>
    public static bool Copyright_LorriVik_g1591(string text, int index, char value, bool skipWhitespace)
    {
        if (skipWhitespace)
        {
            for (int c = text.Length, i = index; i < c; i++)
            {
                char ch = text[i];
                if (ch != ' ' && ch != '\t')
                    return ch == value;
            }
        }
        else if (index < text.Length)
            return text[index] == value;
        return false;
    }

    // VB is case insensitive - a casing mismatch still matches if caseSensitive = false
    public static bool Copyright_LorriVik_g1591(string text, int index, string value, bool skipWhitespace, bool caseSensitive = true)
    {
        // Forward match of value starting at index, optionally after spaces and tabs. Only the
        // right edge is checked as a word boundary. For example, at index 0 "If(" matches "If",
        // but "Ifx" does not, because neither 'f' nor 'x' is a separator.
        int sLength = text.Length, pLength = value.Length;

        // Quick reject when fewer characters remain from index than value has; the same room check
        // is repeated once leading whitespace has been skipped.
        if (sLength - index < pLength)
            return false;

        int lastChar = pLength - 1, pIndex = 0;
        // While this flag is true the loop is still skipping spaces and tabs. It turns false at
        // the first other character, which becomes the position compared with value[0].
        bool firstCharFound = skipWhitespace;
        for (int sIndex = index; sIndex < sLength; sIndex++)
        {
            if (firstCharFound)
            {
                if (text[sIndex] == ' ' || text[sIndex] == '\t')
                    continue;
                if (sLength - sIndex < pLength)
                    return false;
                else
                    firstCharFound = false;
            }

            if (text[sIndex] != value[pIndex])
            {
                if (caseSensitive)
                    return false;

                // Case-insensitive fallback: a mismatch is forgiven only when one side is an
                // upper-case letter and the other a lower-case letter with the same upper-case
                // form. For example text 'E' against value 'e' passes, while any mismatch
                // involving digits or punctuation fails.
                if (char.IsUpper(text[sIndex]))
                {
                    if (char.IsLower(value[pIndex]))
                    { if (char.ToUpper(value[pIndex]) != text[sIndex]) return false; }
                    else
                        return false;
                }
                else if (char.IsLower(text[sIndex]))
                {
                    if (char.IsUpper(value[pIndex]))
                    { if (char.ToUpper(text[sIndex]) != value[pIndex]) return false; }
                    else
                        return false;
                }
                else
                    return false;
            }

            pIndex++;
            if (pIndex == pLength)
            {
                // Once value is fully matched, text that continues after it must start with a
                // separator unless value itself ends in one. Matching right at the end of text
                // always succeeds.
                if (sIndex + 1 < sLength)
                {
                    if (!SeparatorChars.Contains(value[lastChar]) && !SeparatorChars.Contains(text[sIndex + 1]))
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same algorithm as the string overload above, applied to a span so callers can test a slice
    /// without allocating a substring.
    /// </summary>
    public static bool Copyright_LorriVik_g1591(ReadOnlySpan<char> text, int index, string value, bool skipWhitespace, bool caseSensitive = true)
    {
        int sLength = text.Length, pLength = value.Length;

        if (sLength - index < pLength)
            return false;

        int lastChar = pLength - 1, pIndex = 0;
        bool firstCharFound = skipWhitespace;
        for (int sIndex = index; sIndex < sLength; sIndex++)
        {
            if (firstCharFound)
            {
                if (text[sIndex] == ' ' || text[sIndex] == '\t')
                    continue;
                if (sLength - sIndex < pLength)
                    return false;
                else
                    firstCharFound = false;
            }

            if (text[sIndex] != value[pIndex])
            {
                if (caseSensitive)
                    return false;

                if (char.IsUpper(text[sIndex]))
                {
                    if (char.IsLower(value[pIndex]))
                    { if (char.ToUpper(value[pIndex]) != text[sIndex]) return false; }
                    else
                        return false;
                }
                else if (char.IsLower(text[sIndex]))
                {
                    if (char.IsUpper(value[pIndex]))
                    { if (char.ToUpper(text[sIndex]) != value[pIndex]) return false; }
                    else
                        return false;
                }
                else
                    return false;
            }

            pIndex++;
            if (pIndex == pLength)
            {
                if (sIndex + 1 < sLength)
                {
                    if (!SeparatorChars.Contains(value[lastChar]) && !SeparatorChars.Contains(text[sIndex + 1]))
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Backward counterpart of the char match. With skipWhitespace it walks left from index over
    /// spaces, tabs, CR and LF and compares the first other character. An index past the end, or a
    /// negative one, gives false.
    /// </summary>
    public static bool _g1592(string text, int index, char value, bool skipWhitespace)
    {
        if (index > text.Length - 1)
            return false;

        if (skipWhitespace)
        {
            for (int i = index; i > -1; i--)
            {
                char ch = text[i];
                if (ch != ' ' && ch != '\t' && ch != '\r' && ch != '\n')
                    return ch == value;
            }
        }
        else if (index > -1)
            return text[index] == value;
        return false;
    }

    // VB is case insensitive - a casing mismatch still matches if caseSensitive = false
    public static bool _g1592(string text, int index, string value, bool skipWhitespace, bool caseSensitive = true)
    {
        if (index > text.Length - 1)
            return false;

        // The characters from 0 through index must be at least as many as value has. If skipping
        // whitespace uses up the room, sIndex runs below zero and the loop falls through to false.
        if (index + 1 < value.Length)
            return false;

        int lastChar = value.Length - 1;
        bool firstCharFound = skipWhitespace;
        for (int sIndex = index; sIndex >= 0; sIndex--)
        {
            if (firstCharFound)
            {
                if (text[sIndex] == ' ' || text[sIndex] == '\t' || text[sIndex] == '\r' || text[sIndex] == '\n')
                    continue;

                firstCharFound = false;
            }

            if (text[sIndex] != value[lastChar])
            {
                if (caseSensitive)
                    return false;

                if (char.IsUpper(text[sIndex]))
                {
                    if (char.IsLower(value[lastChar]))
                    { if (char.ToUpper(value[lastChar]) != text[sIndex]) return false; }
                    else
                        return false;
                }
                else if (char.IsLower(text[sIndex]))
                {
                    if (char.IsUpper(value[lastChar]))
                    { if (char.ToUpper(text[sIndex]) != value[lastChar]) return false; }
                    else
                        return false;
                }
                else
                    return false;
            }

            // The first character of value has just matched. The character before it in text must
            // be a separator unless value starts with one; matching at the very start of text
            // always succeeds.
            if (lastChar == 0)
            {
                if (sIndex - 1 >= 0)
                {
                    if (!SeparatorChars.Contains(value[0]) && !SeparatorChars.Contains(text[sIndex - 1]))
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }

            lastChar--;
        }
        return false;
    }

    /// <summary>
    /// Same backward algorithm as the string overload above, applied to a span.
    /// </summary>
    public static bool _g1592(ReadOnlySpan<char> text, int index, string value, bool skipWhitespace, bool caseSensitive = true)
    {
        if (index > text.Length - 1)
            return false;

        if (index + 1 < value.Length)
            return false;

        int lastChar = value.Length - 1;
        bool firstCharFound = skipWhitespace;
        for (int sIndex = index; sIndex >= 0; sIndex--)
        {
            if (firstCharFound)
            {
                if (text[sIndex] == ' ' || text[sIndex] == '\t' || text[sIndex] == '\r' || text[sIndex] == '\n')
                    continue;

                firstCharFound = false;
            }

            if (text[sIndex] != value[lastChar])
            {
                if (caseSensitive)
                    return false;

                if (char.IsUpper(text[sIndex]))
                {
                    if (char.IsLower(value[lastChar]))
                    { if (char.ToUpper(value[lastChar]) != text[sIndex]) return false; }
                    else
                        return false;
                }
                else if (char.IsLower(text[sIndex]))
                {
                    if (char.IsUpper(value[lastChar]))
                    { if (char.ToUpper(text[sIndex]) != value[lastChar]) return false; }
                    else
                        return false;
                }
                else
                    return false;
            }

            if (lastChar == 0)
            {
                if (sIndex - 1 >= 0)
                {
                    if (!SeparatorChars.Contains(value[0]) && !SeparatorChars.Contains(text[sIndex - 1]))
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }

            lastChar--;
        }
        return false;
    }

    /// <summary>
    /// Accepts text enclosed in single quotes that looks like one char literal. Three characters
    /// ('a') or four with a backslash ('\n') always pass. Longer forms pass on a single position
    /// check each, without checking the digits that follow. "''" and unquoted text give false.
    /// </summary>
    public static bool _g1593(string text)
    {
        if (text == null)
            return false;

        if (text.Length < 2)
            return false;

        if (text[0] == '\'' && text.EndsWith('\''))
        {
            if (text.Length == 3 || (text.Length == 4 && text[1] == '\\'))
                return true;

            if (text.Length > 4)
            {
                if (text[2] == 'u') // '\u1234'
                    return true;
                if (text[3] == '0') // '\0123'
                    return true;
                if (text[3] == 'x' || text[3] == 'U') // '\x1234' or '\U00123456'
                    return true;
            }
        }
        return false;
    }

    public static bool _g1594(string text)
    {
        if (text == null)
            return false;
        // Trimmed first, so surrounding whitespace does not affect the length-based cases below.
        ReadOnlySpan<char> str = text.AsSpan().Trim();
        if (str.Length == 0)
            return false;
        // A four-character form ending in c or C passes when its first three characters are a
        // single string literal, as in "x"c.
        if (str.Length == 4)
        {
            if (str[str.Length - 1] == 'c' || str[str.Length - 1] == 'C')
            {
                if (_g1597(str.Slice(0, 3).ToString()))
                    return true;
            }
        }
        if (str.Length == 3)
        {
            if (_g1597(str.Slice(0, 3).ToString()))
                return true;
        }
        if (str.Length == 5)
        {
            if (str[str.Length - 1] == 'c' || str[str.Length - 1] == 'C')
            {
                // The remaining accepted shapes are exactly four characters: four double quotes,
                // or quote, two backslashes, quote. Each may be followed by c or C, which makes
                // five characters.
                if (str.Slice(0, 4).SequenceEqual("\"\"\"\"".AsSpan()))
                    return true;
            }
        }
        if (str.Length == 4 && str.SequenceEqual("\"\"\"\"".AsSpan()))
            return true;
        if (str.Length == 5)
        {
            if (str[str.Length - 1] == 'c' || str[str.Length - 1] == 'C')
            {
                if (str.Slice(0, 4).SequenceEqual("\"\\\\\"".AsSpan()))
                    return true;
            }
        }
        if (str.Length == 4 && str.SequenceEqual("\"\\\\\"".AsSpan()))
            return true;
        return false;
    }

    /// <summary>
    /// Membership uses the default ordinal, case-sensitive comparer, so only lower-case "true" and
    /// "false" match; "True" gives false.
    /// </summary>
    private static readonly HashSet<string> BooleanLiterals = new HashSet<string>
    {
        "true", "false"
    };

    public static bool ElvaLin_g1596(string text)
    {
        if (text == null || text.Length == 0)
            return false;

        return BooleanLiterals.Contains(text);
    }

    public static bool _g1597(string text)
    {
        if (text == null || text.Length == 0)
            return false;
        // True only when the first closing quote after the opening one, with doubled quotes
        // skipped, is the last character. So "a""b" (with its outer quotes) passes, but "a" + "b"
        // fails because its first literal closes at index 2. A lone '"' fails because no closing
        // quote is found.
        return text[0] == '"' && text.EndsWith('"') && Copyright_LorriVik_g1606(text, 0) == text.Length - 1;
    }

    /// <summary>
    /// Accepts a single string literal, or several literals joined by '+', each term trimmed and
    /// checked recursively. The split respects quotes, so a '+' inside a literal does not start a
    /// new term. The two-character "" passes without further checks.
    /// </summary>
    public static bool _g1598(string text)
    {
        if (text == null || text.Length == 0)
            return false;

        if (text[0] == '"' && text.EndsWith('"'))
        {
            if (text.Length > 2)
            {
                List<string> terms = Copyright_LorriVik_g1611(text, '+', false);
                if (terms.Count > 1)
                {
                    foreach (string term in terms)
                    {
                        if (!_g1598(term.Trim()))
                            return false;
                    }
                    return true;
                }

                if (text == "\"\"\"\"")
                    return true;

                // Validates the literal body: each inner quote must be immediately followed by
                // another, and the pair is skipped. For example the body a""b passes, while a"b
                // returns false.
                string s = text.Substring(1, text.Length - 2);
                int i = -1;
                while ((i = s.IndexOf('"', i + 1)) > -1)
                {
                    if (i < s.Length - 1)
                    {
                        if (s[i + 1] == '"')
                            i++;
                        else
                            return false;
                    }
                }
                return true;
            }
            return true;
        }
        return false;
    }
    public static string CapitalizeFirst(string text)
    {
        // Only the first character is upper-cased and the rest is kept as is; null and "" come
        // back unchanged.
        if (string.IsNullOrEmpty(text))
            return text;
        if (text.Length == 1)
            return text.ToUpper();
        char ch = char.ToUpper(text[0]);
        return ch + text.Substring(1);
    }

    [DebuggerStepThrough]
    public static bool _g1600(string text, string allowedChars)
    {
        // True as soon as any character is missing from allowedChars; empty text gives false.
        int c = text.Length;
        for (int i = 0; i < c; i++)
        {
            if (allowedChars.IndexOf(text[i]) == -1)
                return true;
        }
        return false;
    }

    [DebuggerStepThrough]
    public static string ElvaLin_g1601(string text, string allowedChars)
    {
        // Deletes every character not in allowedChars. It walks from the end so that a removal
        // never shifts characters the loop still has to visit.
        string str = text;
        for (int i = str.Length - 1; i > -1; i--)
        {
            if (allowedChars.IndexOf(str[i]) == -1)
                str = str.Remove(i, 1);
        }
        return str;
    }

    public static string GetLineWithoutComment(IReadOnlyList<string> lines, int index)
    {
        // Passes a copy of lines[index] by reference to the helper below and returns whatever that
        // call leaves in it. An index past the end, a negative index (which throws) or any
        // exception from the helper yields "".
        try
        {
            if (index < lines.Count)
            {
                string result = lines[index];
                Copyright_LorriVik_g316._g325(ref result, out _);
                return result;
            }
        }
        catch (Exception)
        { }
        return "";
    }

    [DebuggerStepThrough]
    public static bool _g1603(string text, int index)
    {
        // Counts the consecutive backslashes right before index; an odd count means the character
        // at index is escaped. For example three backslashes before a quote give true, and two
        // give false.
        bool slashFound = false;
        for (int i = index - 1; i > -1; i--)
        {
            if (text[i] != '\\')
                break;
            slashFound = !slashFound;
        }
        return slashFound;
    }

    [DebuggerStepThrough]
    public static string _g1604(string text)
    {
        // When text starts with a quote, returns the leading string literal through its closing
        // quote, treating "" pairs as part of the body. Otherwise returns just the first
        // character. An unterminated literal returns the whole text.
        if (text[0] != '"')
            return text[0].ToString();

        int strIndex = 0;
        while ((strIndex = text.IndexOf('"', strIndex + 1)) > -1)
        {
            if (strIndex < text.Length - 1 && text[strIndex + 1] == '"')
                strIndex++;
            else
                return text.Substring(0, strIndex + 1);
        }
        return text;
    }

    [DebuggerStepThrough]
    public static string _g1605(string text)
    {
        // Returns the trailing string literal, or "" if text does not end in a quote. For x &
        // "a""b", the scan steps back from the last quote over the "" pair to the quote at index 4
        // and returns "a""b".
        if (!text.EndsWith('"'))
            return "";

        int strIndex = text.Length - 1;
        while ((strIndex = text.LastIndexOf('"', strIndex - 1)) > -1)
        {
            if (strIndex > 0 && text[strIndex - 1] == '"')
                strIndex--;
            else
                return text.Substring(strIndex);
        }
        return text;
    }

    [DebuggerStepThrough]
    public static int Copyright_LorriVik_g1606(string text, int startIndex)
    {
        // Given the opening quote at startIndex, returns the index of the quote that closes it,
        // stepping over doubled quotes, or -1 if none is found. For "a""b"c from 0, the quote at 2
        // is paired with 3, so the result is 5.
        int strIndex = startIndex;
        while ((strIndex = text.IndexOf('"', strIndex + 1)) > -1)
        {
            if (strIndex < text.Length - 1 && text[strIndex + 1] == '"')
                strIndex++;
            else
                return strIndex;
        }
        return -1;
    }

    [DebuggerStepThrough]
    public static int _g1607(string text, int startIndex)
    {
        // Backward counterpart: from the closing quote at startIndex, returns the opening quote's
        // index. When none is found it returns 0 rather than -1, which callers cannot tell apart
        // from a literal that opens at 0.
        int strIndex = startIndex;
        while ((strIndex = text.LastIndexOf('"', strIndex - 1)) > -1)
        {
            if (strIndex > 0 && text[strIndex - 1] == '"')
                strIndex--;
            else
                return strIndex;
        }
        return 0;
    }

    [DebuggerStepThrough]
    public static string _g1608(string text, string oldValue, string newValue, bool replaceAll, bool caseSensitive = true)
    {
        // Replaces whole-word occurrences that lie outside string literals. Starting at
        // -newValue.Length makes the first search begin at 0. Each later search resumes right
        // after the inserted text, so a newValue that contains oldValue is not matched again. For
        // example "a a" with "a" to "bb" gives "bb a" and then "bb bb".
        if (replaceAll)
        {
            int specificOccurrence = -newValue.Length;
            while (true)
            {
                specificOccurrence = _g1614(text, oldValue, specificOccurrence + newValue.Length, caseSensitive);
                if (specificOccurrence > -1)
                    text = text.Remove(specificOccurrence, oldValue.Length).Insert(specificOccurrence, newValue);
                else
                    break;
            }
            return text;
        }
        int index = _g1614(text, oldValue, 0, caseSensitive);
        return index > -1 ? text.Remove(index, oldValue.Length).Insert(index, newValue) : text;
    }

    [DebuggerStepThrough]
    public static string _g1609(string text, string oldValue, string newValue, bool replaceAll, bool caseSensitive = true)
    {
        // Same replacement loop, but its search skips only matches inside string literals and does
        // no word-boundary check, so substrings inside longer words are replaced too.
        if (replaceAll)
        {
            int specificOccurrence = -newValue.Length;
            while (true)
            {
                specificOccurrence = Copyright_LorriVik_g1616(text, oldValue, specificOccurrence + newValue.Length, caseSensitive);
                if (specificOccurrence > -1)
                    text = text.Remove(specificOccurrence, oldValue.Length).Insert(specificOccurrence, newValue);
                else
                    break;
            }
            return text;
        }
        int index = Copyright_LorriVik_g1616(text, oldValue, 0, caseSensitive);
        return index > -1 ? text.Remove(index, oldValue.Length).Insert(index, newValue) : text;
    }

    [DebuggerStepThrough]
    public static string _g1610(string text, string oldValue, string newValue, bool replaceAll, bool caseSensitive = true)
    {
        // Same replacement loop, using the search that also skips matches directly preceded by
        // '.', so qualified member references are left alone.
        if (replaceAll)
        {
            int specificOccurrence = -newValue.Length;
            while (true)
            {
                specificOccurrence = _g1617(text, oldValue, specificOccurrence + newValue.Length, caseSensitive);
                if (specificOccurrence > -1)
                    text = text.Remove(specificOccurrence, oldValue.Length).Insert(specificOccurrence, newValue);
                else
                    break;
            }
            return text;
        }
        int index = _g1617(text, oldValue, 0, caseSensitive);
        return index > -1 ? text.Remove(index, oldValue.Length).Insert(index, newValue) : text;
    }

    public static List<string> Copyright_LorriVik_g1611(string text, char delimiter, bool ignoreAngleBrackets = false)
    {
        // Empty input gives an empty list; text without the delimiter gives a one-element list
        // holding the text unchanged.
        if (string.IsNullOrEmpty(text))
            return new List<string>();

        if (text.IndexOf(delimiter) == -1)
            return new List<string>(1) { text };

        // split on every delimiter char outside of: quotes, parentheses, brackets, braces, and < >, if specified.

        List<string> lst = new List<string>();
        // Splits only where the delimiter appears at zero depth and outside quotes. Terms keep
        // their whitespace, and a trailing delimiter yields a trailing empty term: "f(a, b), c" on
        // ',' gives "f(a, b)" and " c". A delimiter equal to a quote or bracket character hits its
        // case label and never splits.
        int startOfTerm = 0;
        int enclosedInParenth = 0, enclosedInBrackets = 0, enclosedInBraces = 0;
        // Inside a literal each quote flips the parity. The literal ends at an even count unless
        // another quote follows, so "a""b" stays open across the doubled pair and closes at its
        // last quote.
        bool withinQuotes = false, evenQuoteCountSinceQuoteStarted = true;
        for (int i = 0; i < text.Length; i++)
        {
            char currChar = text[i];
            if (withinQuotes)
            {
                if (currChar == '"')
                {
                    evenQuoteCountSinceQuoteStarted = !evenQuoteCountSinceQuoteStarted;

                    if (evenQuoteCountSinceQuoteStarted)
                    {
                        if (i == text.Length - 1 || text[i + 1] != '"')
                            withinQuotes = false;
                    }
                }
            }
            else
            {
                switch (currChar)
                {
                case '"':
                    // A quote preceded by a backslash does not open a literal.
                    if (i > 0 && text[i - 1] == '\\')
                        break;
                    withinQuotes = true;
                    evenQuoteCountSinceQuoteStarted = false;
                    break;
                case '(':
                    enclosedInParenth++;
                    break;
                case ')':
                    // Depth counters are not clamped; an unmatched closer drives one below zero,
                    // and delimiters are then ignored until a matching opener brings it back to
                    // zero.
                    enclosedInParenth--;
                    break;
                case '[':
                    enclosedInBrackets++;
                    break;
                case ']':
                    enclosedInBrackets--;
                    break;
                case '{':
                    enclosedInBraces++;
                    break;
                case '}':
                    enclosedInBraces--;
                    break;
                case '<':
                    if (ignoreAngleBrackets)
                        break;
                    // Jumps to the end reported by the TagHelper lookups, generic form first, so
                    // delimiters inside that span do not split. When both return -1, the '<' is
                    // passed over without splitting.
                    int endOfTag = TagHelper.FindGenericEnd(text, i);
                    if (endOfTag == -1)
                        endOfTag = TagHelper.FindXmlTagEnd(text, i);
                    if (endOfTag > -1)
                    {
                        i = endOfTag;
                        break;
                    }
                    break;
                default:
                    if (currChar == delimiter && enclosedInParenth == 0 && enclosedInBrackets == 0 && enclosedInBraces == 0)
                    {
                        lst.Add(text.Substring(startOfTerm, i - startOfTerm));
                        startOfTerm = i + 1;
                    }
                    break;
                }
            }
        }
        lst.Add(text.Substring(startOfTerm));

        return lst;
    }

    /// <summary>
    /// Replaces the body of each string literal whose length is greater than minLength with a fresh
    /// GUID string, keeping the quotes. The original body and its replacement are recorded for
    /// RestoreStrings. The list is created only when the first placeholder is needed, and an
    /// unterminated literal stops the scan.
    /// </summary>
    public static void ExtractStrings(ref string text, ref List<StringPlaceholder> placeholders, int minLength)
    {
        // A positive minLength also skips the whole scan for text shorter than it. With minLength
        // 0 only empty literals are left alone, because the check below is strictly greater.
        if (minLength > 0 && text.Length < minLength)
            return;

        int strIndex = -1;
        while ((strIndex = text.IndexOf('"', strIndex + 1)) > -1)
        {
            int endingDoubleQuoteIndex = Copyright_LorriVik_g1606(text, strIndex);
            if (endingDoubleQuoteIndex > -1)
            {
                int length = endingDoubleQuoteIndex - strIndex - 1;
                if (length > minLength)
                {
                    if (placeholders == null)
                        placeholders = new List<StringPlaceholder>();
                    string replacement = Guid.NewGuid().ToString();
                    placeholders.Add(new StringPlaceholder(text.Substring(strIndex + 1, length), replacement));
                    text = text.Remove(strIndex + 1, length).Insert(strIndex + 1, replacement);
                    // Moves to the closing quote that now follows the GUID. For example with the
                    // body at 5 and a 36-character GUID, the opening quote at 4 plus 37 lands on
                    // the closing quote at 41, and the next search starts after it.
                    strIndex += replacement.Length + 1;
                }
                else
                    strIndex = endingDoubleQuoteIndex;
            }
            else
                return;
        }
    }

    /// <summary>
    /// Hands the text to each placeholder in the order they were recorded; a null or empty list
    /// leaves text untouched.
    /// </summary>
    public static void RestoreStrings(ref string text, List<StringPlaceholder> placeholders)
    {
        if (placeholders == null)
            return;
        if (placeholders.Count > 0)
        {
            foreach (StringPlaceholder container in placeholders)
                container.Restore(ref text);
        }
    }


    /// <summary>
    /// Returns the first position of value at or after startIndex that is not inside a
    /// double-quoted string. A negative start or a '\0' value gives -1.
    /// </summary>
    public static int _g1614(string text, char value, int startIndex = 0)
    {
        if (startIndex < 0 || value == 0)
            return -1;
        int subStrIndex = startIndex;
        while (true)
        {
            if (text.Length < subStrIndex + 1)
                return -1;

            int index = text.IndexOf(value, subStrIndex);
            if (index == -1)
                return -1;

            // The LastIndexOf test is a cheap pre-check: with no quote before the candidate it
            // cannot be inside a string, so the parity count is skipped.
            if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
                subStrIndex = index + 1;
            else
                return index;
        }
    }

    /// <summary>
    /// Finds the first whole-word occurrence outside string literals, using ordinal or
    /// ordinal-ignore-case comparison. In Dim s = "If" If x, the "If" at 9 is inside quotes and
    /// skipped, and 13 is returned. A rejected candidate resumes after its end, so overlapping
    /// occurrences are not found.
    /// </summary>
    public static int _g1614(string text, string value, int startIndex = 0, bool caseSensitive = true)
    {
        int subStrLength = value.Length;
        if (startIndex < 0 || subStrLength == 0)
            return -1;
        int subStrIndex = startIndex;
        while (true)
        {
            // Stops once too few characters remain for value to fit after subStrIndex.
            if (text.Length < subStrIndex + subStrLength)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            if (IsSeparated(text, value, index, subStrLength))
            {
                if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
                { }
                else
                    return index;
            }
            subStrIndex = index + subStrLength;
        }
    }

    /// <summary>
    /// Finds the first occurrence of value without the quote check. With ignoreSeparation it
    /// returns the first raw occurrence; otherwise it keeps searching until a whole-word one is
    /// found.
    /// </summary>
    public static int IndexOfWord(string text, string value, int startIndex, bool ignoreSeparation, bool caseSensitive)
    {
        int subStrLength = value.Length;
        if (startIndex < 0 || subStrLength == 0)
            return -1;
        int subStrIndex = startIndex;
        while (true)
        {
            if (text.Length < subStrIndex + value.Length)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            if (ignoreSeparation || IsSeparated(text, value, index, subStrLength))
                return index;
            subStrIndex = index + subStrLength;
        }
    }

    /// <summary>
    /// Skips only occurrences inside string literals and does no word-boundary check, so "If" is
    /// found inside "Ifx".
    /// </summary>
    public static int Copyright_LorriVik_g1616(string text, string value, int startIndex = 0, bool caseSensitive = true)
    {
        int subStrLength = value.Length;
        if (startIndex < 0 || subStrLength == 0)
            return -1;
        int subStrIndex = startIndex;
        while (true)
        {
            if (text.Length < subStrIndex + subStrLength)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
            {
                subStrIndex = index + subStrLength;
                continue;
            }
            return index;
        }
    }

    /// <summary>
    /// Whole-word search outside literals that also rejects a candidate preceded by '.'. Because
    /// '.' is itself a separator, IsSeparated alone would accept the y in Point.y.
    /// </summary>
    public static int _g1617(string text, string value, int startIndex = 0, bool caseSensitive = true)
    {
        int subStrLength = value.Length;
        if (startIndex < 0 || subStrLength == 0)
            return -1;
        int subStrIndex = startIndex;
        while (true)
        {
            if (text.Length < subStrIndex + subStrLength)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.IndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            // special handling of "." since partial members could be specified, like: .y() vs. Point.y()
            if (!(index > 0 && text[index-1] == '.') && IsSeparated(text, value, index, subStrLength))
            {
                if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
                { }
                else
                    return index;
            }
            subStrIndex = index + subStrLength;
        }
    }

    // Consecutive spaces are made into single spaces except when within quotes,
    // up to the first line break.
    [DebuggerStepThrough]
    public static void _g1618(ref string text)
    {
        // Trailing spaces are trimmed first, and the scan starts after the leading spaces so
        // indentation is preserved. Each removal keeps spaceIndex on the same space, so "a   b"
        // loses one space at a time until it becomes "a b". A doubled space inside quotes is
        // stepped over by two.
        text = text.TrimEnd(' ');
        if (text.Length == 0)
            return;

        int spaceIndex = text.Length - text.TrimStart(' ').Length;
        // Position of the first CRLF, found once before the loop; collapsing stops at the first
        // run of spaces that lies beyond it.
        int strIndex = text.IndexOf(NewLine, StringComparison.Ordinal);
        while ((spaceIndex = text.IndexOf(' ', spaceIndex)) > -1)
        {
            if (spaceIndex + 1 < text.Length && text[spaceIndex + 1] == ' ')
            {
                if (strIndex > -1 && spaceIndex > strIndex)
                    break;

                if (text.IndexOf('"') > -1 && _g1622(text, spaceIndex))
                    spaceIndex += 2;
                else
                    text = text.Remove(spaceIndex, 1);
            }
            else
                spaceIndex++;
        }
    }

    /// <summary>
    /// Backward counterpart of the char search: returns the last position of value at or before
    /// startIndex that is outside string literals. The default -1 starts from the last character.
    /// </summary>
    public static int _g1619(string text, char value, int startIndex = -1)
    {
        if (startIndex == -1)
            startIndex = text.Length - 1;
        else if (startIndex < -1 || value == 0)
            return -1;
        if (text.Length < startIndex)
            return -1;

        int subStrIndex = startIndex;
        while (true)
        {
            int index = text.LastIndexOf(value, subStrIndex);
            if (index == -1)
                return -1;


            // A candidate inside a literal moves the search limit to just before it and the loop
            // continues leftward.
            if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
            {
                if (index > 0)
                    subStrIndex = index - 1;
                else
                    break;
            }
            else
                return index;
        }
        return -1;
    }

    /// <summary>
    /// Backward whole-word search outside literals. LastIndexOf only reports matches lying entirely
    /// at or before subStrIndex, so each rejected candidate sets the limit to its start minus one.
    /// </summary>
    public static int _g1619(string text, string value, int startIndex = -1, bool caseSensitive = true)
    {
        int subStrLength = value.Length;
        if (startIndex == -1)
            startIndex = text.Length - 1;
        else if (startIndex < -1 || subStrLength == 0)
            return -1;
        if (text.Length < startIndex)
            return -1;

        int subStrIndex = startIndex;
        while (true)
        {
            // No match can end at subStrIndex when fewer than value.Length characters lie at or
            // before it.
            if (subStrIndex < subStrLength - 1)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.LastIndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.LastIndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            if (IsSeparated(text, value, index, subStrLength))
            {
                if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
                { }
                else
                    return index;
            }

            if (index > 0)
                subStrIndex = index - 1;
            else
                break;

        }
        return -1;
    }

    /// <summary>
    /// Backward whole-word search outside literals that, like its forward counterpart, also rejects
    /// a candidate preceded by '.'.
    /// </summary>
    public static int _g1620(string text, string value, int startIndex = -1, bool caseSensitive = true)
    {
        int subStrLength = value.Length;
        if (startIndex == -1)
            startIndex = text.Length - 1;
        else if (startIndex < -1 || subStrLength == 0)
            return -1;
        if (text.Length < startIndex)
            return -1;

        int subStrIndex = startIndex;
        while (true)
        {
            if (subStrIndex < subStrLength - 1)
                return -1;

            int index;
            if (caseSensitive)
            {
                index = text.LastIndexOf(value, subStrIndex, StringComparison.Ordinal);
                if (index == -1)
                    return -1;
            }
            else
            {
                index = text.LastIndexOf(value, subStrIndex, StringComparison.OrdinalIgnoreCase);
                if (index == -1)
                    return -1;
            }

            // special handling of "." since partial members could be specified, like: .y() vs. Point.y()
            if (!(index > 0 && text[index - 1] == '.') && IsSeparated(text, value, index, subStrLength))
            {
                if (index > 0 && text.LastIndexOf('"', index - 1) > -1 && _g1622(text, index))
                { }
                else
                    return index;
            }

            if (index > 0)
                subStrIndex = index - 1;
            else
                break;

        }
        return -1;
    }

    [DebuggerStepThrough]
    public static bool IsWithinCharLiteral(string text, int index)
    {
        // Tests whether the character at index is part of a char literal. It can be the character
        // between two single quotes ('a'), a backslash right after an opening quote that starts an
        // escape, or the character right after such a backslash. For '\n', both index 1 and index
        // 2 give true. Index 0 or the last index always gives false, because both neighbours are
        // required.
        if (index - 1 > -1 && index + 1 < text.Length)
        {
            if (text[index] == '\\')
            {
                if (text[index - 1] == '\'')
                {
                    if (index + 3 < text.Length)
                    {
                        if (text[index + 1] == 'x' || text[index + 1] == '0' || text[index + 1] == 'u' || text[index + 1] == 'U')
                            return true;
                    }

                    if (index + 2 < text.Length)
                    {
                        if (text[index + 2] == '\'')
                            return true;
                    }
                }
            }
            else if (text[index - 1] == '\\')
            {
                if (index - 2 > -1)
                {
                    if (text[index - 2] == '\'')
                    {
                        if (index + 2 < text.Length)
                        {
                            if (text[index] == 'x' || text[index] == '0' || text[index] == 'u' || text[index] == 'U')
                                return true;
                        }
                        if (text[index + 1] == '\'')
                            return true;
                    }
                }
            }
            else if (text[index - 1] == '\'' && text[index + 1] == '\'')
                return true;
        }
        return false;
    }

    [DebuggerStepThrough]
    public static bool _g1622(string text, int index)
    {
        // Counts the double quotes strictly before index; an odd count means index is inside a
        // string. A doubled quote flips the parity twice and so does not change the result. In "a"
        // b, index 1 gives true and index 4 gives false.
        bool isEnclosedInQuotes = false;
        int quoteIndex = -1;
        while ((quoteIndex = text.IndexOf('"', quoteIndex + 1)) > -1 && quoteIndex < index)
        {
            isEnclosedInQuotes = !isEnclosedInQuotes;
        }
        return isEnclosedInQuotes;
    }

    [DebuggerStepThrough]
    public static bool _g1622(string text, int index, int startIndex, bool afterString)
    {
        // Counting starts at startIndex + 1, so a quote exactly at startIndex is not counted;
        // passing -1 counts from the start of text.
        bool isEnclosedInQuotes = false;
        int quoteIndex = startIndex;
        while ((quoteIndex = text.IndexOf('"', quoteIndex + 1)) > -1 && quoteIndex < index)
        {
            isEnclosedInQuotes = !isEnclosedInQuotes;
        }
        // when searching for just after a string, starting at the string's end+1. If it is enclosed in quotes then return true since
        // it would be excluded from the search as we are only interested in any char found after this character (that is not enclosed by quotes)
        if (afterString)
            return !isEnclosedInQuotes;
        return isEnclosedInQuotes;
    }

    [DebuggerStepThrough]
    public static int _g1625(string text, int index)
    {
        // Returns the single quote that opens the char literal before index. If that quote is
        // itself escaped, as the middle quote of '\'' is, the search steps past the backslash to
        // the quote before it, so index 3 in '\'' gives 0.
        int prevSingleQuote = text.LastIndexOf('\'', index - 1);
        if (prevSingleQuote > -1)
        {
            if (prevSingleQuote > 1 && text[prevSingleQuote - 1] == '\\')
                return text.LastIndexOf('\'', prevSingleQuote - 2);
            else
                return prevSingleQuote;
        }
        return -1;
    }

    [DebuggerStepThrough]
    public static int ElvaLin_g1626(string text, int index)
    {
        // From an opening single quote at index, returns the closing quote's index. A plain
        // character closes at index + 2, and a simple escape such as '\t' closes at index + 3. The
        // escapes that start with x, 0, u or U search for the next single quote, so '\x41' gives
        // 5. Any other shape gives -1.
        if (index + 1 < text.Length && text[index + 1] == '\\')
        {
            if (index + 2 < text.Length)
            {
                if (text[index + 2] == 'x' || text[index + 2] == '0' || text[index + 2] == 'u' || text[index + 2] == 'U')
                    return text.IndexOf('\'', index + 2);
            }

            if (index + 3 < text.Length)
            {
                if (text[index + 3] == '\'')
                    return index + 3;
            }
        }
        else if (index + 2 < text.Length)
        {
            if (text[index + 2] == '\'')
                return index + 2;
        }

        return -1;
    }

    [DebuggerStepThrough]
    public static int _g1627(string text, string value)
    {
        // Counts whole-word ordinal occurrences of value outside string literals; empty text gives
        // 0.
        if (text.Length == 0)
            return 0;

        int occurrences = 0;
        int subStrIndex = -1;

        while (true)
        {
            if (text.Length < subStrIndex + 1)
                return occurrences;

            subStrIndex = text.IndexOf(value, subStrIndex + 1, StringComparison.Ordinal);
            if (subStrIndex > -1)
            {
                if (IsSeparated(text, value, subStrIndex, value.Length))
                {
                    if (text.IndexOf('"') > -1 && _g1622(text, subStrIndex))
                    {
                        // A match inside a literal jumps to the next unpaired quote after it,
                        // which is that literal's closing quote. If there is none, counting ends
                        // there.
                        subStrIndex = Copyright_LorriVik_g1606(text, subStrIndex);
                        if (subStrIndex > -1)
                        { }
                        else
                            break;
                    }
                    else
                        occurrences++;
                }
            }
            else
                break;
        }

        return occurrences;
    }

    [DebuggerStepThrough]
    public static int _g1628(string text, char value)
    {
        if (text.Length == 0)
            return 0;

        int occurrences = 0;
        int subStrIndex = -1;

        while (true)
        {
            subStrIndex = text.IndexOf(value, subStrIndex + 1);
            if (subStrIndex > -1)
            {
                if (text.IndexOf('"') > -1 && _g1622(text, subStrIndex))
                {
                    subStrIndex = Copyright_LorriVik_g1606(text, subStrIndex);
                    if (subStrIndex > -1)
                    { }
                    else
                        break;
                }
                else
                    occurrences++;
            }
            else
                break;
        }

        return occurrences;
    }

    [DebuggerStepThrough]
    public static int CountLeadingChar(string text, char value, int startIndex)
    {
        // Counts value from startIndex while only whitespace lies between, and stops at the first
        // other character. For example "\r\n\r\n  x" with '\n' gives 2. A non-whitespace value
        // works too: ", , x" with ',' gives 2.
        int newLineCount = 0;
        int c = text.Length;
        for (int i = startIndex; i < c; i++)
        {
            if (text[i] == value)
                newLineCount++;
            else if (!char.IsWhiteSpace(text[i]))
                break;
        }
        return newLineCount;
    }
    [DebuggerStepThrough]
    public static char _g1630(string text, int startIndex)
    {
        // First non-whitespace character at or after startIndex, or '\0' when there is none.
        int c = text.Length;
        for (int i = startIndex; i < c; i++)
        {
            if (!char.IsWhiteSpace(text[i]))
                return text[i];
        }
        return '\x0';
    }

    [DebuggerStepThrough]
    public static int IndexOfNextNonWhitespace(string text, int startIndex)
    {
        int c = text.Length;
        for (int i = startIndex; i < c; i++)
        {
            if (!char.IsWhiteSpace(text[i]))
                return i;
        }
        return -1;
    }

    [DebuggerStepThrough]
    public static char _g1632(string text, int startIndex)
    {
        // Walks left from startIndex and returns the first non-whitespace character, or '\0' if
        // there is none.
        for (int i = startIndex; i > -1; i--)
        {
            if (!char.IsWhiteSpace(text[i]))
                return text[i];

        }
        return '\x0';
    }

    [DebuggerStepThrough]
    public static string FirstWord(string text)
    {
        // Leading whitespace is trimmed first, and the result runs up to the next whitespace.
        // All-whitespace text gives "".
        text = text.TrimStart();
        int c = text.Length;
        for (int i = 0; i < c; i++)
        {
            if (char.IsWhiteSpace(text[i]))
                return text.Substring(0, i);
        }
        return text;
    }

    [DebuggerStepThrough]
    public static string LastWord(string text)
    {
        // Mirror of FirstWord: trims trailing whitespace and returns what follows the last
        // remaining whitespace.
        text = text.TrimEnd();
        for (int i = text.Length - 1; i > -1; i--)
        {
            if (char.IsWhiteSpace(text[i]))
                return text.Substring(i + 1);
        }
        return text;
    }

    [DebuggerStepThrough]
    public static bool IsSeparated(string text, string value, int index, int length)
    {
        // Each edge is checked only when text continues past it, and it passes if either the
        // value's edge character or the neighbouring text character is a separator. For example
        // "Length" at 2 in "a.Length" passes because of '.', while in "xLength" it fails.
        if (index > 0)
        {
            if (!SeparatorChars.Contains(value[0]) && !SeparatorChars.Contains(text[index - 1]))
                return false;
        }
        if (index + length < text.Length)
        {
            if (!SeparatorChars.Contains(value[length - 1]) && !SeparatorChars.Contains(text[index + length]))
                return false;
        }
        return true;
    }

    [DebuggerStepThrough]
    public static string Copyright_LorriVik_g1636(int count, string value)
    {
        // Concatenates value count times; a count of zero or less gives "".
        string str = "";
        for (int i = 1; i <= count; i++)
        {
            str += value;
        }
        return str;
    }

    [DebuggerStepThrough]
    public static string _g1637(IReadOnlyList<string> lines, int startIndex)
    {
        // Returns the leading spaces and tabs of the first line at or after startIndex that is not
        // blank, or "" if every remaining line is blank.
        int c = lines.Count;
        for (int i = startIndex; i < c; i++)
        {
            if (!string.IsNullOrWhiteSpace(lines[i]))
                return Copyright_LorriVik_g1586(lines[i]);
        }
        return "";
    }

    [DebuggerStepThrough]
    public static string _g1638(int levels)
    {
        // Concatenates _g1650._g1665 levels times; zero or fewer levels give "".
        string str = "";
        for (int i = 1; i <= levels; i++)
        {
            str += _g1650._g1665;
        }
        return str;
    }

    [DebuggerStepThrough]
    public static string _g1639(string line)
    {
        // Only when tab indentation is enabled and the line contains _g1650._g1665 somewhere. Each
        // occurrence inside the leading whitespace, measured with TrimStart, becomes a tab, and
        // the rest of the line is left untouched.
        if (Options.SharedOptions.IndentWithTabs && line.IndexOf(_g1650._g1665, StringComparison.Ordinal) > -1)
        {
            int newSpaceIndents = line.Length - line.TrimStart().Length;
            if (newSpaceIndents > 0)
            {
                string newLeadingStr = line.Substring(0, newSpaceIndents).Replace(_g1650._g1665, "\t");
                line = newLeadingStr + line.Substring(newSpaceIndents);
            }
        }

        return line;
    }

    [DebuggerStepThrough]
    public static string _g1640(string line, string oldIndentation, string newIndentation)
    {
        // Re-indents by comparing only the lengths of the two indentation strings. Blank lines and
        // lines that start with '#' in column 0 are returned unchanged.
        if (string.IsNullOrWhiteSpace(line))
            return line;
        if (line.StartsWith('#'))
            return line;
        int l1 = Copyright_LorriVik_g1586(line).Length;
        if (oldIndentation.Length > newIndentation.Length)
        {
            // When shrinking, extra indentation beyond the old level is kept. With old 8, new 4
            // and a line with 10 leading spaces, the result has 4 + 2 = 6. A line with no more
            // than the old indentation simply gets the new one in place of its leading whitespace.
            if (l1 > oldIndentation.Length)
                return newIndentation + line.Substring(oldIndentation.Length);
            else
                return newIndentation + line.TrimStart();
        }
        else if (oldIndentation.Length < newIndentation.Length)
        {
            // When growing, the difference is added as spaces on the left, even if newIndentation
            // itself is made of tabs.
            int difference = newIndentation.Length - oldIndentation.Length;
            return line.PadLeft(line.Length + difference, ' ');
        }
        return line;
    }

    [DebuggerStepThrough]
    public static string GetExtraIndentation(string baseIndentation, string line)
    {
        // Returns the part of the line's leading spaces and tabs that goes beyond baseIndentation.
        // With a four-space base and a line indented by six, the result is two spaces; a line that
        // does not start with the base gives "".
        if (line.StartsWith(baseIndentation, StringComparison.Ordinal))
        {
            string str = Copyright_LorriVik_g1586(line);
            if (str.Length > baseIndentation.Length)
                return str.Substring(baseIndentation.Length);
        }
        return "";
    }

    [DebuggerStepThrough]
    public static string _g1642(string line, int count)
    {
        // Removes the first count characters only when all of them are whitespace; otherwise, or
        // when the line is shorter than count, it is returned unchanged.
        if (line.Length >= count)
        {
            if (line.AsSpan().Slice(0, count).IsWhiteSpace())
                line = line.Remove(0, count);
        }
        return line;
    }

    [DebuggerStepThrough]
    public static void EnsureSpaceBefore(ref string text, int index)
    {
        // Inserts a space at index unless index is 0, the character at index is already a space,
        // or the one before it is. For example "a=b" at 1 becomes "a =b".
        if (index > 0)
        {
            if (text[index] != ' ')
            {
                if (text[index - 1] != ' ')
                    text = text.Insert(index, " ");
            }
        }
    }

    public static void ConvertLineCommentCommandInLiteralsToMarker(ref string text)
    {
        // Replaces every "//" pair anywhere in the text with the marker literal below, so later
        // scans for "//" no longer find them. The replacement works left to right without
        // overlaps, so "///" becomes the marker followed by "/".
        if (text.IndexOf("//", StringComparison.Ordinal) > -1)
            text = text.Replace("//", "/DorbevoTempFlag_/");
    }
}
