/*
 * Splits trailing comment text, found by an apostrophe after the last `>`, off a line of code and
 * pushes it onto a static stack. ReturnFromCode pops it and reattaches it with the shared comment
 * marker. Calls must pair up in last-in, first-out order.
 */
using System.Collections.Generic;

internal static class XmlCommentHelper
{
    private static readonly Stack<string> ExtractedComments = new Stack<string>();

    public static void ExtractFromCode(ref string code)
    {
        string comment = "";
        int closeIndex = code.LastIndexOf('>');
        if (closeIndex > -1)
        {
            int commentIndex = _g1575._g1614(code, '\'', closeIndex + 1);
            if (commentIndex > -1)
            {
                comment = code.Substring(commentIndex + 1).Trim();
                code = code.Substring(0, commentIndex).TrimEnd();
            }
        }
        // An empty string is pushed even when no comment is found, so every extract call has a
        // matching pop.
        ExtractedComments.Push(comment);
    }

    public static void ReturnFromCode(ref string code)
    {
        if (ExtractedComments.Count == 0)
            return;

        string comment = ExtractedComments.Pop();
        if (comment.Length > 0)
            code += " " + Copyright_LorriVik_g316._g318 + comment;
    }
}
