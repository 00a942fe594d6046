/*
 * Rewrites the lambda headers in a line into the "(parameters) => " form, and moves each
 * multi-line lambda body out of the line list, keeping it under a numbered token appended to the
 * header line. Later, when output is written, each token is expanded into a braced block whose
 * body has gone through the main pass. State is static and shared: the token counter, the stored
 * bodies, and a stack of lambda contexts. A context is pushed when a multi-line lambda header is
 * seen and popped when its body is converted, or straight away if no end line is found. Reset must
 * run before a new conversion so that tokens, bodies and contexts from an earlier one do not carry
 * over. Bodies are collected while the lines are scanned and expanded only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal static class LambdaConverter
{
    /// <summary>
    /// Tokens are this base followed by the running count, e.g. the third collected lambda gets the
    /// base plus "3"; expansion finds them by searching for the base.
    /// </summary>
    public const string LambdaTokenStringBase = "DorbevoLambdaToken";

    /// <summary>
    /// Maps each token to its body lines; an entry is added when a body is collected and removed
    /// once it is expanded.
    /// </summary>
    private static readonly Dictionary<string, List<string>> lambdaBodies = new Dictionary<string, List<string>>();
    public static Stack<LambdaContext> LambdaContexts { get; } = new Stack<LambdaContext>();
    private static readonly IReadOnlyList<string> delegateStarts = new List<string>(new string[] { _g1687._g347, _g1687._g1794 });
    /// <summary>
    /// Only Reset sets it back to zero, so every token stays unique within a whole conversion.
    /// </summary>
    private static int lambdaCount;

    public static void Reset()
    {
        lambdaCount = 0;
        lambdaBodies.Clear();
        LambdaContexts.Clear();
    }

    public static void RemoveLambdaReturnTypes(ref string text)
    {
        // With no "(" in the text, no lambda header can be present, so nothing is searched.
        if (text.IndexOf('(') == -1)
            return;

        foreach (string delegateStart in delegateStarts)
        {
            int startIndex = -1;
            while ((startIndex = _g1575._g1614(text, delegateStart, startIndex + 1, true)) > -1)
            {
                // A flag set elsewhere ends the work at once, leaving the text as changed so far.
                if (AppCore._g43)
                    return;

                // A start keyword not followed by "(" is skipped; the next search begins one
                // character later.
                if (_g1575._g1630(text, startIndex + delegateStart.Length) != '(')
                    continue;

                int firstOpeningParenthesesPos = text.IndexOf('(', startIndex);
                int closingParenthesesPos = _g290._g295(text, firstOpeningParenthesesPos);
                // The closing parenthesis must not be the last character, so some declaration text
                // can follow it.
                if (closingParenthesesPos > -1 && closingParenthesesPos < text.Length - 1 && _g1575.Copyright_LorriVik_g1591(text, closingParenthesesPos + 1, _g1687._g1690 + " ", true, true))
                {
                    int declarationStartPos = _g1575._g1617(text, _g1687._g1690, closingParenthesesPos, true);

                    string declarationType = _g1208._g1273(text, declarationStartPos + _g1687._g1690.Length, ElvaLin_g1206.None);

                    // The end position is the last character of the type name, so the removed
                    // length 1 + end - start covers the span inclusively, e.g. start 10 and end 20
                    // remove 11 characters.
                    int declarationEndPos = _g558._g569(text, declarationType, declarationStartPos + _g1687._g1690.Length) + declarationType.Length - 1;

                    text = text.Remove(declarationStartPos, 1 + declarationEndPos - declarationStartPos).TrimEnd();
                }
            }
        }
    }

    public static void ConvertLambdaHeaders(ref string text, List<string> lines, int lineIndex)
    {
        if (text.IndexOf('(') == -1)
            return;

        foreach (string delegateStart in delegateStarts)
        {
            int startIndex = -1;
            while ((startIndex = _g1575._g1614(text, delegateStart, startIndex + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;

                if (_g1575._g1630(text, startIndex + delegateStart.Length) != '(')
                    continue;

                int firstOpeningParenthesesPos = text.IndexOf('(', startIndex);
                int closingParenthesesPos = _g290._g295(text, firstOpeningParenthesesPos);
                if (closingParenthesesPos > -1)
                {
                    // After the "Iterator" keyword is removed, all three positions move back by
                    // its 8 characters so they still point at the same parenthesis and keyword.
                    if (_g1575._g1592(text, firstOpeningParenthesesPos - 1, _g1687.Iterator, true, true))
                    {
                        // Remove "Iterator" keyword:

                        int indexOfIterator = _g1575._g1620(text, "Iterator", firstOpeningParenthesesPos, true);
                        text = text.Remove(indexOfIterator, "Iterator".Length);

                        startIndex -= "Iterator".Length;
                        firstOpeningParenthesesPos -= "Iterator".Length;
                        closingParenthesesPos -= "Iterator".Length;
                    }

                    // Wrap parameters in parenthesis:

                    string parameters = _g290._g292(text, firstOpeningParenthesesPos, closingParenthesesPos);
                    // Parameters are reformatted only when the first comma-separated one contains
                    // a space, so a list of bare names such as "x, y" is left as it is.
                    if (!string.IsNullOrWhiteSpace(parameters) && _g1575.Copyright_LorriVik_g1611(parameters, ',', false)[0].Contains(' '))
                    {
                        parameters = DeclarationFormatter._g3278(parameters, out bool removedInLineComments, out bool removedDirectiveMarkers, true, true, false, lines, lineIndex);
                    }

                    // Replaces everything from the start keyword through the closing parenthesis,
                    // e.g. start 5 and close 20 replace 16 characters with the new header.
                    text = _g558._g563(text, startIndex, 1 + closingParenthesesPos - startIndex, "(" + parameters + ") => ");
                    
                    _g1575._g1618(ref text);

                    // For the first start keyword only: if the expression after "=>" begins with a
                    // name followed by "=", that "=" is rewritten to "==" so the single-line body
                    // becomes an equality test.
                    if (delegateStart == _g1687._g347)
                    {
                        int delegateEndPos = _g558._g569(text, "=>", startIndex) + "=>".Length;
                        string methodName = _g798._g808(text, delegateEndPos);
                        if (methodName.Length > 0)
                        {
                            int methodNamePos = _g558._g569(text, methodName, delegateEndPos) + methodName.Length;
                            if (_g1575._g1630(text, methodNamePos) is '=')
                            {
                                int equalsSignPos = text.IndexOf('=', methodNamePos);
                                text = _g558._g564(text, equalsSignPos, "==");
                            }
                        }
                    }
                }
            }
        }
    }

    public static bool IsMultiLineLambdaStart(string text, out bool isFunction, out bool isSub, out bool isIterator)
    {
        isFunction = false;
        isSub = false;
        isIterator = false;

        // A header line must end with ")" whose matching "(" has text before it; that text must
        // end with a start keyword and not with its matching end form. The first keyword takes
        // precedence, and Iterator is checked just before the "(".
        if (text.EndsWith(')'))
        {
            int openPos = _g290.Copyright_LorriVik_g296(text, text.Length - 1);
            if (openPos > 0)
            {
                string substring = text.Substring(0, openPos).TrimEnd();
                isFunction = _g1575._g1592(substring, substring.Length - 1, _g1687._g347, false, true) && !_g1575._g1592(substring, substring.Length - 1, _g1687._g1713, false, true);
                isSub = !isFunction && _g1575._g1592(substring, substring.Length - 1, _g1687._g1794, false, true) && !_g1575._g1592(substring, substring.Length - 1, _g1687._g1724, false, true);

                if (isFunction || isSub)
                {
                    isIterator = _g1575._g1592(text, openPos - 1, _g1687.Iterator, false, true);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Looks for the matching end line below the header. Blank lines, comment lines, "#" lines and
    /// lines that read "ignore" go into the body unchanged. Other lines have their comment split
    /// off and any nested multi-line lambda collected first, so inner tokens are already in place
    /// when the line is tested.
    /// </summary>
    public static void CollectMultiLineLambda(ref string text, List<string> lines, int lineIndex)
    {
        if (IsMultiLineLambdaStart(text, out bool isFunction, out bool isSub, out bool isIterator))
        {
            List<string> body = new List<string>();

            // Pushed before the body is scanned, so any nested collection finds this context
            // beneath its own.
            LambdaContexts.Push(new LambdaContext(isIterator));

            string delegateName = "";

            for (int bodyLine = lineIndex + 1; bodyLine < lines.Count; bodyLine++)
            {
                string line = lines[bodyLine].TrimEnd();

                // TrimStart()[0] cannot fail here, because the line was trimmed at its end and is
                // non-empty, so it holds a non-space character.
                if (line.Length > 0 && !_g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g317, true, true) && line.TrimStart()[0] != '#' && line != "ignore")
                {
                    Copyright_LorriVik_g316._g325(ref line, out string comment);

                    if (AppCore._g43) return;

                    CollectMultiLineLambda(ref line, lines, bodyLine);

                    bool canConvert = false;

                    string secondLineText = "";

                    string lineText = line.TrimStart();

                    if (isFunction && _g1575.Copyright_LorriVik_g1591(lineText, 0, _g1687._g1713, false, true))
                    {
                        canConvert = true;

                        // Any text after the end keyword, such as the ")" closing a call, is kept
                        // and joined to the header after the token.
                        if (lineText.Length > _g1687._g1713.Length)
                            secondLineText = lineText.Substring(_g1687._g1713.Length);
                    }
                    else if (isSub && _g1575.Copyright_LorriVik_g1591(lineText, 0, _g1687._g1724, false, true))
                    {
                        canConvert = true;

                        if (lineText.Length > _g1687._g1724.Length)
                            secondLineText = lineText.Substring(_g1687._g1724.Length);
                    }

                    if (canConvert)
                    {
                        lambdaCount++;

                        delegateName = LambdaTokenStringBase + lambdaCount.ToString();

                        text += " " + delegateName;

                        if (secondLineText.Length > 0)
                            text += secondLineText;

                        // Lines are removed from the bottom up so the indices still to be removed
                        // stay valid, e.g. header at 4 and end at 7 removes 7, 6 and then 5.
                        for (int t = bodyLine; t >= lineIndex + 1; t--)
                            lines.RemoveAt(t);

                        break;
                    }
                    else
                    {
                        // The split-off comment is put back after the comment marker so it
                        // survives in the stored body.
                        if (comment.Length > 0)
                            body.Add(line + " " + Copyright_LorriVik_g316._g318 + comment);
                        else
                            body.Add(line);
                    }
                }
                else
                    body.Add(line);
            }

            // The body is stored only when an end line was found; otherwise the context pushed for
            // this header is discarded.
            if (delegateName.Length > 0)
                lambdaBodies.Add(delegateName, body);
            else
                LambdaContexts.Pop();
        }
    }

    /// <summary>
    /// Tokens are searched from the end of the text, so each found block is pushed in reverse order
    /// and popping writes them in source order. For "f(T1, T2)", T2 is taken first with ")" and
    /// then T1 with ",", and the output is "f(", T1's block ending "},", then T2's block ending
    /// "})". Returns false on an empty or unknown token, when the stop flag is set, or when no
    /// token is present.
    /// </summary>
    public static bool ExpandLambdaTokens(ref string text, StringBuilder output, Copyright_LorriVik_g2281 session)
    {
        Stack<List<string>> linesStack = null;

        int startIndex;

        while ((startIndex = _g558._g574(text, LambdaTokenStringBase, text.Length - 1)) > -1)
        {
            if (AppCore._g43)
                return false;

            string token = _g798._g807(text, startIndex);
            if (token.Length == 0)
                return false;

            if (!lambdaBodies.ContainsKey(token))
                return false;

            int tokenEndPos = startIndex + token.Length;
            string endText;
            if (tokenEndPos < text.Length)
                endText = text.Substring(tokenEndPos);
            else
                endText = "";
            // The text before the token is trimmed so the header line does not end with stray
            // spaces.
            text = text.Substring(0, startIndex).TrimEnd();

            List<string> delegateLines = lambdaBodies[token];

            // Converts the stored list in place, so the braces and trailing text below are added
            // to the converted lines.
            ConvertLambdaBody(delegateLines, session);

            // The opening and closing braces get the header's leading whitespace, so the block
            // lines up with its header.
            string leadingWhiteText = _g1575.Copyright_LorriVik_g1586(text);

            delegateLines.Insert(0, leadingWhiteText + "{");

            delegateLines.Add(leadingWhiteText + "}");

            if (endText.Length > 0)
                delegateLines[^1] += endText;

            if (linesStack == null)
                linesStack = new Stack<List<string>>();

            linesStack.Push(delegateLines);

            lambdaBodies.Remove(token);
        }

        if (linesStack != null)
        {
            if (text.Length > 0)
                output.Append("\r\n" + text);
            do
            {
                List<string> delegateLines = linesStack.Pop();
                for (int line = 0; line < delegateLines.Count; line++)
                    output.Append("\r\n" + delegateLines[line]);
            } while (linesStack.Count > 0);

            return true;
        }

        return false;
    }

    private static void ConvertLambdaBody(List<string> lines, Copyright_LorriVik_g2281 session)
    {
        // A shared static value is saved here and restored in finally, so changes the main pass
        // makes to it cannot leak into the enclosing conversion, even if the main pass throws.
        _g2744 typeContext = _g2744._g2018._g487;
        try
        {
            string body = string.Join("\r\n", lines);


            // The body is converted as one CRLF-joined string and then split back into lines.
            body = MainPass._g2279(body, true, session, false);

            // Pops the context pushed when this body was collected, so the stack follows the
            // nesting of the lambdas still being expanded.
            if (LambdaContexts.Count > 0)
                LambdaContexts.Pop();

            lines.Clear();
            lines.AddRange(_g1575._g1590(body));
        }
        finally
        {
            _g2744._g2018 = typeContext;
        }
    }
}
