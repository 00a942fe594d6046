/*
 * Finds and compares bracket positions in VB-style source text, treating text between double
 * quotes as opaque, with "" inside a literal as an escaped quote. Forward scans skip literals with
 * ClosingQuote as they go, while backward and depth scans first build a mask with StringMask,
 * since a quote cannot be paired when met from the right. Most matching counts only the one
 * bracket pair set by the opening character or by _g288; ElvaLin_g306, _g307 and _g312 count
 * round, square and curly together. Lookups that find no match return -1.
 */
using System;
using System.Collections.Generic;

internal static class _g290
{
    // marks every position that lies within a string literal (quotes included); "" within a literal is an embedded quote
    private static bool[] StringMask(string text)
    {
        bool[] mask = new bool[text.Length];
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '"')
            {
                int end = i;
                while (true)
                {
                    end = text.IndexOf('"', end + 1);
                    if (end == -1)
                    {
                        // An unterminated literal runs to the end of the text, so everything after
                        // an unmatched quote is masked.
                        end = text.Length - 1;
                        break;
                    }
                    // A doubled quote is an escape and the literal continues; for "a""b" the mask
                    // covers all six characters.
                    if (end + 1 < text.Length && text[end + 1] == '"')
                        end++;
                    else
                        break;
                }
                for (int j = i; j <= end; j++)
                    mask[j] = true;
                i = end + 1;
            }
            else
                i++;
        }
        return mask;
    }

    private static char ClosingOf(char open)
    {
        switch (open)
        {
            case '(':
                return ')';
            case '[':
                return ']';
            case '{':
                return '}';
            case '<':
                return '>';
        }
        // '\0' marks a character that is not an opening bracket; callers treat it as no match.
        return '\0';
    }

    private static char OpeningOf(char close)
    {
        switch (close)
        {
            case ')':
                return '(';
            case ']':
                return '[';
            case '}':
                return '{';
            case '>':
                return '<';
        }
        return '\0';
    }

    private static void KindChars(_g288 kind, out char open, out char close)
    {
        switch (kind)
        {
            case _g288.Square:
                open = '[';
                close = ']';
                break;
            case _g288.Curly:
                open = '{';
                close = '}';
                break;
            case _g288.Angle:
                open = '<';
                close = '>';
                break;
            // Any value other than Square, Curly or Angle, Round included, gives parentheses.
            default:
                open = '(';
                close = ')';
                break;
        }
    }

    public static string ElvaLin_g291(string text, int openIndex)
    {
        return ElvaLin_g291(text, openIndex, _g295(text, openIndex));
    }

    public static string ElvaLin_g291(string text, int openIndex, int closeIndex)
    {
        // Returns the text strictly between the brackets; "f(a, b)" with openIndex 1 gives "a, b",
        // and a missing or invalid close gives "".
        if (openIndex < 0 || closeIndex <= openIndex || closeIndex >= text.Length)
            return "";
        return text.Substring(openIndex + 1, closeIndex - openIndex - 1);
    }

    public static string _g292(string text, int openIndex)
    {
        return ElvaLin_g291(text, openIndex).Trim();
    }

    public static string _g292(string text, int openIndex, int closeIndex)
    {
        return ElvaLin_g291(text, openIndex, closeIndex).Trim();
    }

    /// <summary>
    /// Finds the nearest opening bracket of the kind still unclosed before index, scanning right to
    /// left and skipping literals; in "f(a(b), c" with index 9 the group at 3 is closed, so 1 is
    /// returned.
    /// </summary>
    public static int _g294(string text, int index, _g288 kind)
    {
        KindChars(kind, out char open, out char close);
        // An index past the end is clamped, and a negative index leaves the loop unrun, giving -1.
        if (index > text.Length)
            index = text.Length;
        bool[] inString = StringMask(text);
        int depth = 0;
        for (int i = index - 1; i > -1; i--)
        {
            if (inString[i])
                continue;
            // A closing bracket seen first raises depth so that its matching opener is passed
            // over.
            if (text[i] == close)
                depth++;
            else if (text[i] == open)
            {
                if (depth == 0)
                    return i;
                depth--;
            }
        }
        return -1;
    }

    /// <summary>
    /// Matches the bracket at openIndex forward, counting only that bracket pair; in f(")") with
    /// openIndex 1 the quoted ")" is skipped and 5 is returned.
    /// </summary>
    public static int _g295(string text, int openIndex)
    {
        if (openIndex < 0 || openIndex >= text.Length)
            return -1;
        char open = text[openIndex];
        char close = ClosingOf(open);
        if (close == '\0')
            return -1;
        int depth = 0;
        for (int i = openIndex; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '"')
            {
                // The loop resumes after the literal's closing quote; an unterminated literal
                // gives -1.
                i = ClosingQuote(text, i);
                if (i == -1)
                    return -1;
            }
            else if (ch == open)
                depth++;
            else if (ch == close)
            {
                depth--;
                if (depth == 0)
                    return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Mirror of _g295 going backwards, using the literal mask because quotes cannot be paired from
    /// the right.
    /// </summary>
    public static int Copyright_LorriVik_g296(string text, int closeIndex)
    {
        if (closeIndex < 0 || closeIndex >= text.Length)
            return -1;
        char close = text[closeIndex];
        char open = OpeningOf(close);
        if (open == '\0')
            return -1;
        bool[] inString = StringMask(text);
        int depth = 0;
        // The scan starts on the closing bracket itself, so depth is 1 after the first step.
        for (int i = closeIndex; i > -1; i--)
        {
            if (inString[i])
                continue;
            if (text[i] == close)
                depth++;
            else if (text[i] == open)
            {
                depth--;
                if (depth == 0)
                    return i;
            }
        }
        return -1;
    }

    // the opening of the first of a run of consecutive () or [] groups ending at closeIndex, e.g. Item(0)[1][2]
    public static int ElvaLin_g301(string text, int closeIndex)
    {
        // For "Item(0)[1][2]" and closeIndex 12 the groups open at 10, 7 and 4; the "m" before 4
        // stops the walk, so 4 is returned.
        int openIndex = Copyright_LorriVik_g296(text, closeIndex);
        // An unmatched close gives -1 and a group at 0 has nothing before it, so both skip the
        // loop.
        while (openIndex > 0)
        {
            int previous = openIndex - 1;
            // Spaces and tabs between groups are allowed.
            while (previous > -1 && (text[previous] == ' ' || text[previous] == '\t'))
                previous--;
            if (previous == -1 || (text[previous] != ')' && text[previous] != ']'))
                break;
            int previousOpen = Copyright_LorriVik_g296(text, previous);
            if (previousOpen == -1)
                break;
            openIndex = previousOpen;
        }
        return openIndex;
    }

    public static bool _g302(string text, int index, _g288 kind)
    {
        return _g294(text, index, kind) > -1;
    }

    /// <summary>
    /// Net nesting of round, square and curly brackets before index, outside literals; "f(a[b" with
    /// index 5 gives 2, and surplus closers make it negative.
    /// </summary>
    public static int ElvaLin_g306(string text, int index)
    {
        if (index > text.Length)
            index = text.Length;
        bool[] inString = StringMask(text);
        int depth = 0;
        for (int i = 0; i < index; i++)
        {
            if (inString[i])
                continue;
            switch (text[i])
            {
                case '(':
                case '[':
                case '{':
                    depth++;
                    break;
                case ')':
                case ']':
                case '}':
                    depth--;
                    break;
            }
        }
        return depth;
    }

    /// <summary>
    /// Tells how secondIndex sits relative to firstIndex in bracket nesting by counting brackets
    /// between them in the direction of secondIndex.
    /// </summary>
    public static _g289 _g307(string text, int firstIndex, int secondIndex)
    {
        bool[] inString = StringMask(text);
        int depth = 0, lowest = 0;
        if (secondIndex > firstIndex)
        {
            for (int i = Math.Max(firstIndex, 0); i < secondIndex && i < text.Length; i++)
            {
                if (inString[i])
                    continue;
                char ch = text[i];
                if (ch == '(' || ch == '[' || ch == '{')
                    depth++;
                else if (ch == ')' || ch == ']' || ch == '}')
                    depth--;
                // lowest records whether the scan ever left the group that firstIndex is in; in
                // "f(a, b)" with first 2 and second 7 the ")" drops it to -1, giving
                // SecondIsOutsideOfFirst.
                lowest = Math.Min(lowest, depth);
            }
        }
        else
        {
            // Going left, closers open a level and openers close one, so the same depth rules
            // apply; equal indices scan nothing and give FirstEqualsSecond.
            for (int i = Math.Min(firstIndex, text.Length) - 1; i >= secondIndex && i > -1; i--)
            {
                if (inString[i])
                    continue;
                char ch = text[i];
                if (ch == ')' || ch == ']' || ch == '}')
                    depth++;
                else if (ch == '(' || ch == '[' || ch == '{')
                    depth--;
                lowest = Math.Min(lowest, depth);
            }
        }
        // Any dip below the start decides, even if the depth later returns to zero, as in "a) (b".
        if (lowest < 0)
            return _g289.SecondIsOutsideOfFirst;
        if (depth == 0)
            return _g289.FirstEqualsSecond;
        // Depth above zero with no dip means more openers than closers, as for first 0 and second
        // 2 in "f(a, b)".
        return _g289.SecondIsInsideOfFirst;
    }

    public static bool _g308(string text, int firstIndex, int secondIndex)
    {
        return _g307(text, firstIndex, secondIndex) == _g289.FirstEqualsSecond;
    }

    public static bool _g309(string text, int firstIndex, int secondIndex)
    {
        return _g307(text, firstIndex, secondIndex) == _g289.SecondIsOutsideOfFirst;
    }

    // the closing of the last of a run of consecutive () or [] groups starting at openIndex, e.g. New List(Of T)()
    public static int ElvaLin_g311(string text, int openIndex)
    {
        // For "New List(Of T)()" and openIndex 8 the first group closes at 13 and the next at 15;
        // the end of text stops the walk, so 15 is returned.
        int closeIndex = _g295(text, openIndex);
        while (closeIndex > -1)
        {
            int next = closeIndex + 1;
            while (next < text.Length && (text[next] == ' ' || text[next] == '\t'))
                next++;
            if (next == text.Length || (text[next] != '(' && text[next] != '['))
                break;
            int nextClose = _g295(text, next);
            if (nextClose == -1)
                break;
            closeIndex = nextClose;
        }
        return closeIndex;
    }

    // the closing of the last of up to rank consecutive [] index groups starting at openIndex, e.g. a[0][1]
    public static int FindArrayIndexClose(string text, int openIndex, int rank, out int dimensions)
    {
        dimensions = 0;
        int closeIndex = -1;
        int next = openIndex;
        // Only '[' groups count, and the walk stops after rank groups; for "a[0][1][2]" with
        // openIndex 1 and rank 2 it returns 6 with dimensions 2, while no group gives -1 with
        // dimensions 0.
        while (dimensions < rank && next > -1 && next < text.Length && text[next] == '[')
        {
            int groupClose = _g295(text, next);
            if (groupClose == -1)
                break;
            closeIndex = groupClose;
            dimensions++;
            next = groupClose + 1;
            while (next < text.Length && (text[next] == ' ' || text[next] == '\t'))
                next++;
        }
        return closeIndex;
    }

    // the consecutive groups of one bracket kind, each with its brackets, e.g. [1][2, 3] gives [1] and [2, 3]
    public static List<string> SplitBraces(string text, _g288 kind)
    {
        // Collects every outermost group of the kind across the whole text; text between groups is
        // skipped, so "x[1] y[2]" gives both groups.
        KindChars(kind, out char open, out char close);
        var groups = new List<string>();
        int i = 0;
        while (i < text.Length)
        {
            if (text[i] == '"')
            {
                i = ClosingQuote(text, i);
                // An unterminated literal or an unmatched opener ends the scan, returning the
                // groups found so far.
                if (i == -1)
                    break;
            }
            else if (text[i] == open)
            {
                int groupClose = _g295(text, i);
                if (groupClose == -1)
                    break;
                groups.Add(text.Substring(i, groupClose - i + 1));
                // Jumping to the group's close keeps nested groups inside their outer group
                // instead of listing them separately.
                i = groupClose;
            }
            i++;
        }
        return groups;
    }

    // the end of an attribute block such as <DllImport("x")>
    public static int _g312(string text, int openIndex)
    {
        if (openIndex < 0 || openIndex >= text.Length || text[openIndex] != '<')
            return -1;
        // Only round, square and curly brackets change depth; a nested '<' is not counted, so the
        // first '>' at depth 0 ends the block, and a '>' inside quotes or parentheses is passed
        // over.
        int depth = 0;
        for (int i = openIndex + 1; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '"')
            {
                i = ClosingQuote(text, i);
                if (i == -1)
                    return -1;
            }
            else if (ch == '(' || ch == '[' || ch == '{')
                depth++;
            else if (ch == ')' || ch == ']' || ch == '}')
                depth--;
            else if (ch == '>' && depth == 0)
                return i;
        }
        return -1;
    }

    public static int _g313(string text, int openIndex)
    {
        if (openIndex < 0 || openIndex >= text.Length || text[openIndex] != '<')
            return -1;
        // Unlike _g312, this pairs '<' with '>' by nesting and ignores other brackets.
        return _g295(text, openIndex);
    }

    public static int _g314(string text, int closeIndex)
    {
        if (closeIndex < 0 || closeIndex >= text.Length || text[closeIndex] != '>')
            return -1;
        // Backward counterpart of _g313 for a '>' at closeIndex.
        return Copyright_LorriVik_g296(text, closeIndex);
    }

    /// <summary>
    /// Returns the quote that ends the literal opened at openIndex, stepping over doubled quotes;
    /// for "a""b" from 0 it returns 5, and an unterminated literal gives -1.
    /// </summary>
    private static int ClosingQuote(string text, int openIndex)
    {
        int index = openIndex;
        while ((index = text.IndexOf('"', index + 1)) > -1)
        {
            if (index + 1 < text.Length && text[index + 1] == '"')
                index++;
            else
                return index;
        }
        return -1;
    }
}
