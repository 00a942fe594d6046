using System;
using System.Collections.Generic;
using System.Text;

internal static class LambdaConverter
{
    public const string LambdaTokenStringBase = "ZentrixLambdaToken";

    private static readonly Dictionary<string, List<string>> lambdaBodies = new Dictionary<string, List<string>>();
    public static Stack<LambdaContext> LambdaContexts { get; } = new Stack<LambdaContext>();
    private static readonly IReadOnlyList<string> delegateStarts = new List<string>(new string[] { VBKeywords.FunctionKeyword, VBKeywords.SubKeyword });
    private static int lambdaCount;

    public static void Reset()
    {
        lambdaCount = 0;
        lambdaBodies.Clear();
        LambdaContexts.Clear();
    }

    public static void RemoveLambdaReturnTypes(ref string text)
    {
        if (text.IndexOf('(') == -1)
            return;

        foreach (string delegateStart in delegateStarts)
        {
            int startIndex = -1;
            while ((startIndex = TextUtil.IndexOfKeyword(text, delegateStart, startIndex + 1, true)) > -1)
            {
                if (AppCore.Interrupted)
                    return;

                if (TextUtil.GetNextNonWhitespaceChar(text, startIndex + delegateStart.Length) != '(')
                    continue;

                int firstOpeningParenthesesPos = text.IndexOf('(', startIndex);
                int closingParenthesesPos = CSharpCodeServices.GetClosingCharacterPosition(text, firstOpeningParenthesesPos);
                if (closingParenthesesPos > -1 && closingParenthesesPos < text.Length - 1 && TextUtil.StartsWithAt(text, closingParenthesesPos + 1, VBKeywords.AsKeyword + " ", true, true))
                {
                    int declarationStartPos = TextUtil.IndexOfWord(text, VBKeywords.AsKeyword, closingParenthesesPos, true);

                    string declarationType = WordParser.GetNextWord(text, declarationStartPos + VBKeywords.AsKeyword.Length, WordOptions.None);

                    int declarationEndPos = StringExtensions.IndexOfOrdinal(text, declarationType, declarationStartPos + VBKeywords.AsKeyword.Length) + declarationType.Length - 1;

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
            while ((startIndex = TextUtil.IndexOfKeyword(text, delegateStart, startIndex + 1, true)) > -1)
            {
                if (AppCore.Interrupted)
                    return;

                if (TextUtil.GetNextNonWhitespaceChar(text, startIndex + delegateStart.Length) != '(')
                    continue;

                int firstOpeningParenthesesPos = text.IndexOf('(', startIndex);
                int closingParenthesesPos = CSharpCodeServices.GetClosingCharacterPosition(text, firstOpeningParenthesesPos);
                if (closingParenthesesPos > -1)
                {
                    if (TextUtil.EndsWithAt(text, firstOpeningParenthesesPos - 1, VBKeywords.IteratorKeyword, true, true))
                    {
                        // Remove "Iterator" keyword:

                        int indexOfIterator = TextUtil.LastIndexOfWord(text, "Iterator", firstOpeningParenthesesPos, true);
                        text = text.Remove(indexOfIterator, "Iterator".Length);

                        startIndex -= "Iterator".Length;
                        firstOpeningParenthesesPos -= "Iterator".Length;
                        closingParenthesesPos -= "Iterator".Length;
                    }

                    // Wrap parameters in parenthesis:

                    string parameters = CSharpCodeServices.GetTextInParentheses(text, firstOpeningParenthesesPos, closingParenthesesPos);
                    if (!string.IsNullOrWhiteSpace(parameters) && TextUtil.SplitOutsideNesting(parameters, ',', false)[0].Contains(' '))
                    {
                        parameters = VBToCsCommentsAndLiterals.ConvertParameters(parameters, out bool removedInLineComments, out bool removedDirectiveMarkers, true, true, false, lines, lineIndex);
                    }

                    text = StringExtensions.ReplaceAt(text, startIndex, 1 + closingParenthesesPos - startIndex, "(" + parameters + ") => ");
                    
                    TextUtil.FixLambdaCurlyBrackets(ref text);

                    if (delegateStart == VBKeywords.FunctionKeyword)
                    {
                        int delegateEndPos = StringExtensions.IndexOfOrdinal(text, "=>", startIndex) + "=>".Length;
                        string methodName = StringReplacementHelper.GetNextMethodName(text, delegateEndPos);
                        if (methodName.Length > 0)
                        {
                            int methodNamePos = StringExtensions.IndexOfOrdinal(text, methodName, delegateEndPos) + methodName.Length;
                            if (TextUtil.GetNextNonWhitespaceChar(text, methodNamePos) is '=')
                            {
                                int equalsSignPos = text.IndexOf('=', methodNamePos);
                                text = StringExtensions.ReplaceCharAt(text, equalsSignPos, "==");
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

        if (text.EndsWith(')'))
        {
            int openPos = CSharpCodeServices.GetOpeningCharacterPosition(text, text.Length - 1);
            if (openPos > 0)
            {
                string substring = text.Substring(0, openPos).TrimEnd();
                isFunction = TextUtil.EndsWithAt(substring, substring.Length - 1, VBKeywords.FunctionKeyword, false, true) && !TextUtil.EndsWithAt(substring, substring.Length - 1, VBKeywords.EndFunction, false, true);
                isSub = !isFunction && TextUtil.EndsWithAt(substring, substring.Length - 1, VBKeywords.SubKeyword, false, true) && !TextUtil.EndsWithAt(substring, substring.Length - 1, VBKeywords.EndSub, false, true);

                if (isFunction || isSub)
                {
                    isIterator = TextUtil.EndsWithAt(text, openPos - 1, VBKeywords.IteratorKeyword, false, true);
                    return true;
                }
            }
        }

        return false;
    }

    public static void CollectMultiLineLambda(ref string text, List<string> lines, int lineIndex)
    {
        if (IsMultiLineLambdaStart(text, out bool isFunction, out bool isSub, out bool isIterator))
        {
            List<string> body = new List<string>();

            LambdaContexts.Push(new LambdaContext(isIterator));

            string delegateName = "";

            for (int bodyLine = lineIndex + 1; bodyLine < lines.Count; bodyLine++)
            {
                string line = lines[bodyLine].TrimEnd();

                if (line.Length > 0 && !TextUtil.StartsWithAt(line, 0, CommentHelper.VBCommentMarker, true, true) && line.TrimStart()[0] != '#' && line != "ignore")
                {
                    CommentHelper.RemoveTrailingComment(ref line, out string comment);

                    if (AppCore.Interrupted) return;

                    CollectMultiLineLambda(ref line, lines, bodyLine);

                    bool canConvert = false;

                    string secondLineText = "";

                    string lineText = line.TrimStart();

                    if (isFunction && TextUtil.StartsWithAt(lineText, 0, VBKeywords.EndFunction, false, true))
                    {
                        canConvert = true;

                        if (lineText.Length > VBKeywords.EndFunction.Length)
                            secondLineText = lineText.Substring(VBKeywords.EndFunction.Length);
                    }
                    else if (isSub && TextUtil.StartsWithAt(lineText, 0, VBKeywords.EndSub, false, true))
                    {
                        canConvert = true;

                        if (lineText.Length > VBKeywords.EndSub.Length)
                            secondLineText = lineText.Substring(VBKeywords.EndSub.Length);
                    }

                    if (canConvert)
                    {
                        lambdaCount++;

                        delegateName = LambdaTokenStringBase + lambdaCount.ToString();

                        text += " " + delegateName;

                        if (secondLineText.Length > 0)
                            text += secondLineText;

                        for (int t = bodyLine; t >= lineIndex + 1; t--)
                            lines.RemoveAt(t);

                        break;
                    }
                    else
                    {
                        if (comment.Length > 0)
                            body.Add(line + " " + CommentHelper.CSharpCommentMarker + comment);
                        else
                            body.Add(line);
                    }
                }
                else
                    body.Add(line);
            }

            lambdaBodies.Add(delegateName, body);
        }
    }

    public static bool ExpandLambdaTokens(ref string text, StringBuilder output, ConversionSession session)
    {
        Stack<List<string>> linesStack = null;

        int startIndex;

        while ((startIndex = StringExtensions.LastIndexOfOrdinal(text, LambdaTokenStringBase, text.Length - 1)) > -1)
        {
            if (AppCore.Interrupted)
                return false;

            string token = StringReplacementHelper.GetIdentifierAt(text, startIndex);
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
            text = text.Substring(0, startIndex).TrimEnd();

            List<string> delegateLines = lambdaBodies[token];

            ConvertLambdaBody(delegateLines, session);

            string leadingWhiteText = TextUtil.GetLeadingWhitespace(text);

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

    private static void ConvertLambdaBody(List<string> lines, ConversionSession session)
    {
        session.State.Save();
        try
        {
            string body = string.Join("\r\n", lines);

            ConversionContext.Reset();

            body = BlockConverter.Convert(body, session);

            if (LambdaContexts.Count > 0)
                LambdaContexts.Pop();

            lines.Clear();
            lines.AddRange(TextUtil.SplitLines(body));
        }
        finally
        {
            session.State.Restore();
        }
    }
}
