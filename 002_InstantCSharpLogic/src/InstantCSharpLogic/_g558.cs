/*
 * String helpers that fix each comparison to ordinal or ordinal-ignore-case and turn out-of-range
 * start positions into -1 instead of exceptions. The span overloads mirror the string ones. _g563
 * and _g564 splice replacement text over a run of characters, which is how _g3174 rewrites matched
 * calls.
 */
using System;
using System.Collections.Generic;

internal static class _g558
{
    /// <summary>
    /// A start of -1 means the last character. Any other out-of-range start, including any start on
    /// an empty path, gives -1 rather than throwing. Example: "a/b\c" with -1 returns 3.
    /// </summary>
    public static int _g560(string path, int startIndex)
    {
        if (startIndex == -1)
            startIndex = path.Length - 1;
        if (startIndex < 0 || startIndex >= path.Length)
            return -1;
        return path.LastIndexOfAny(new char[] { '\\', '/' }, startIndex);
    }

    public static bool Copyright_LorriVik_g561(string text, string value)
    {
        return string.Equals(text, value, StringComparison.OrdinalIgnoreCase);
    }

    public static bool Copyright_LorriVik_g561(ReadOnlySpan<char> text, string value)
    {
        return text.Equals(value.AsSpan(), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Copies only non-whitespace characters into a buffer sized to the input; null or empty input
    /// comes back unchanged.
    /// </summary>
    public static string _g562(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        var chars = new char[text.Length];
        int count = 0;
        foreach (char ch in text)
        {
            if (!char.IsWhiteSpace(ch))
                chars[count++] = ch;
        }
        return new string(chars, 0, count);
    }

    /// <summary>
    /// startIndex + length must lie within text or Substring throws. Example: ("abcdef", 1, 3, "X")
    /// gives "aXef".
    /// </summary>
    public static string _g563(string text, int startIndex, int length, string replacement)
    {
        return text.Substring(0, startIndex) + replacement + text.Substring(startIndex + length);
    }

    public static string _g563(string text, int startIndex, int length, char replacement)
    {
        return _g563(text, startIndex, length, replacement.ToString());
    }

    public static string _g564(string text, int index, char replacement)
    {
        return _g563(text, index, 1, replacement.ToString());
    }

    public static string _g564(string text, int index, string replacement)
    {
        return _g563(text, index, 1, replacement);
    }

    public static bool _g565(string text, string value)
    {
        return text.StartsWith(value, StringComparison.Ordinal);
    }

    public static bool _g565(ReadOnlySpan<char> text, string value)
    {
        return text.StartsWith(value.AsSpan(), StringComparison.Ordinal);
    }

    public static bool Copyright_LorriVik_g566(string text, string value)
    {
        return text.StartsWith(value, StringComparison.OrdinalIgnoreCase);
    }

    public static bool Copyright_LorriVik_g566(ReadOnlySpan<char> text, string value)
    {
        return text.StartsWith(value.AsSpan(), StringComparison.OrdinalIgnoreCase);
    }

    public static bool _g567(string text, string value)
    {
        return text.EndsWith(value, StringComparison.Ordinal);
    }

    public static bool _g567(ReadOnlySpan<char> text, string value)
    {
        return text.EndsWith(value.AsSpan(), StringComparison.Ordinal);
    }

    public static bool _g568(string text, string value)
    {
        return text.EndsWith(value, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// A start equal to text.Length is allowed and simply finds nothing for a non-empty value;
    /// starts outside 0..Length give -1.
    /// </summary>
    public static int _g569(string text, string value, int startIndex = 0)
    {
        if (startIndex < 0 || startIndex > text.Length)
            return -1;
        return text.IndexOf(value, startIndex, StringComparison.Ordinal);
    }

    public static int _g570(string text, string value, int startIndex = 0)
    {
        if (startIndex < 0 || startIndex > text.Length)
            return -1;
        return text.IndexOf(value, startIndex, StringComparison.OrdinalIgnoreCase);
    }

    public static bool Copyright_LorriVik_g571(string text, string value)
    {
        return text.Contains(value, StringComparison.Ordinal);
    }

    public static bool Copyright_LorriVik_g571(string text, IEnumerable<string> values)
    {
        foreach (string value in values)
        {
            if (text.Contains(value, StringComparison.Ordinal))
                return true;
        }
        return false;
    }

    public static int _g574(string text, string value)
    {
        return text.LastIndexOf(value, StringComparison.Ordinal);
    }

    /// <summary>
    /// A start past the end is clamped to the last character; a negative start or empty text gives
    /// -1.
    /// </summary>
    public static int _g574(string text, string value, int startIndex)
    {
        if (startIndex < 0 || text.Length == 0)
            return -1;
        if (startIndex >= text.Length)
            startIndex = text.Length - 1;
        return text.LastIndexOf(value, startIndex, StringComparison.Ordinal);
    }

    public static bool _g575(string text, string[] values)
    {
        foreach (string value in values)
        {
            if (string.Equals(text, value, StringComparison.OrdinalIgnoreCase))
                return true;
        }
        return false;
    }

    public static bool ContainsIgnoreCase(string text, string value)
    {
        return text.Contains(value, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Ordinal and case-sensitive after all whitespace is removed, so "a b" equals "ab".
    /// </summary>
    public static bool EqualsIgnoringWhiteSpace(string text, string value)
    {
        return _g562(text) == _g562(value);
    }

    /// <summary>
    /// Returns the earliest position of any value and reports which one matched. On a tie the value
    /// listed first wins, since only a strictly lower index replaces it. Example: "x = y + z" with
    /// ["+", "="] gives 2 and "=". With no match it returns -1 and found stays null.
    /// </summary>
    public static int IndexOfAny(string text, int startIndex, IReadOnlyList<string> values, out string found)
    {
        found = null;
        int lowest = -1;
        if (startIndex < 0 || startIndex > text.Length)
            return -1;
        foreach (string value in values)
        {
            int index = text.IndexOf(value, startIndex, StringComparison.Ordinal);
            if (index > -1 && (lowest == -1 || index < lowest))
            {
                lowest = index;
                found = value;
            }
        }
        return lowest;
    }

    public static string TrimLeadingWhitespace(string text)
    {
        return text.TrimStart();
    }
}
