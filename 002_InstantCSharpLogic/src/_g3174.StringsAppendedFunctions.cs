using System;
using System.Collections.Generic;
using System.Linq;

internal static partial class _g3174
{
//=======================================================

    private static bool _g3225(ref string Text)
    {
        // Text shorter than the qualified name cannot contain a call to it, so the scan is skipped
        // and false returned.
        if (Text.Length < "Microsoft.VisualBasic.Strings.Left".Length)
            return false;

        bool ConvertSuccessfuly = false;

        // Scanning starts at the end of Text, and each later search starts one position before the
        // previous hit. Hits are therefore visited right to left, so rewriting a call does not
        // move the positions of calls still waiting further left.
        int RightIndexOfFromLeft = Text.Length;

        // The loop ends when no earlier hit is found (-1) or the position reaches 0; a skipped hit
        // still moves the next search start left of it.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.Left", RightIndexOfFromLeft - 1, false)) > -1)
        {
            // Checked on every hit, so a final refactoring pass stops the scan at once and reports
            // false even if calls to the right were already rewritten.
            if (AppCore.FinalRefactoringPass) return false;

            // The name must be followed directly by '('; a bare reference or a longer identifier
            // that merely contains the name is skipped.
            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Left".Length) != '(')
                continue;

            // StartIndex is the index of the '(' just confirmed, which the parenthesis helpers
            // below take as their anchor.
            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Left".Length;

            //========================================================

            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            // Without a matching closing parenthesis the scan is abandoned, and the result only
            // reflects calls already converted to the right.
            if (RightParenthesisIndexFromRight == -1)
            {
                return ConvertSuccessfuly;
            }

            string Invocation = _g290._g292(Text, StartIndex, RightParenthesisIndexFromRight);
            // An empty argument list such as Left() cannot be rewritten and is left in place.
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            // Left needs exactly the string and the length; any other argument count leaves the
            // call unchanged.
            if (Arguments.Count != 2) continue;
                
            // In helper mode only the qualified name is swapped for the helper class's Left,
            // keeping the original arguments, so no type lookup is needed.
            if (Options.Copyright_LorriVik_g2561.ConvertLeftUsingHelperMethod)
            {
                Text = Text.Substring(0, RightIndexOfFromLeft) + HelperClasses.VBStringsClassName + ".Left" + Text.Substring(RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Left".Length);
                ConvertSuccessfuly = true;
                continue;
            }

            string StringGetCharExpression = Arguments[0].Trim();
            string Length = Arguments[1].Trim();

            // _g1150 yields the expression's type name; an empty result means the type could not
            // be determined, which the branches below treat separately.
            string ExpressionDataType = _g1442._g1150(StringGetCharExpression, false);
            bool Expression_IsString = (_g1442._g1505(ExpressionDataType) == _g335.String);
            bool Identifier_X_Requires_ToStringMethod;
            // When _g1268 reports true for the expression it is wrapped in parentheses below;
            // otherwise it is used bare. The flag name aside, ToString is added only for a bare
            // expression of a known non-string type.
            if (_g1208._g1268(StringGetCharExpression))
                Identifier_X_Requires_ToStringMethod = false;
            else
                Identifier_X_Requires_ToStringMethod = true;

            if (Identifier_X_Requires_ToStringMethod)
            {
                // Bare and string-typed or unknown gives expr.Substring(0, n); bare of another
                // type gives expr.ToString().Substring(0, n). Wrapped gives (expr).Substring for
                // strings, else a (string) cast. For example, Left(name, 3) with string name
                // becomes name.Substring(0, 3).
                if (Expression_IsString || ExpressionDataType.Length == 0)
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, StringGetCharExpression + ".Substring(0, " + Length + ")");
                else
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, StringGetCharExpression + ".ToString().Substring(0, " + Length + ")");
            }
            else
            {
                if (Expression_IsString)
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, "(" + StringGetCharExpression + ").Substring(0, " + Length + ")");
                else
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, "((string)(" + StringGetCharExpression + ")).Substring(0, " + Length + ")");
            }

            // The replacement was inserted after the closing parenthesis first, so the original
            // call's start and end indices are still valid here. For "x =
            // Microsoft.VisualBasic.Strings.Left(s, 3)" the hit is 4 and ')' is 43, so 40
            // characters are removed, leaving "x = s.Substring(0, 3)".
            Text = Text.Remove(RightIndexOfFromLeft, 1 + RightParenthesisIndexFromRight - RightIndexOfFromLeft);

            ConvertSuccessfuly = true;
        }

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool Copyright_LorriVik_g3226(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.Format".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan as the Left converter, here for Format calls.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.Format", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Format".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Format".Length;

            //========================================================

            string Invocation = _g290._g292(Text, StartIndex);
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            // Only the two-argument form (value, format) is handled.
            if (Arguments.Count != 2) continue;

            string Expression = Arguments[0].Trim();
            string FormatExpression = Arguments[1].Trim();

            //========================================================

            string FormatMark = "";
            // A format is mapped only when _g1597 accepts it; otherwise FormatMark stays empty and
            // the call is left untouched.
            if (_g1575._g1597(FormatExpression))
            {
                // Stripping the first and last characters removes the quotes, so "\"Currency\"" is
                // looked up as Currency.
                switch (FormatExpression.Substring(1, FormatExpression.Length - 2))
                {
                    // These named formats map to an empty mark, which means the call is not
                    // converted at all.
                    case "Percent":
                    case "Yes/No":
                    case "On/Off":
                    case "True/False":
                    case "P":
                    case "p":
                        FormatMark = "";
                        break;
                    case "Currency":
                        FormatMark = "C";
                        break;
                    case "Scientific":
                        FormatMark = "E2";
                        break;
                    case "Fixed":
                        FormatMark = "F";
                        break;
                    // General Number and General Date both map to the .NET "G" specifier; the type
                    // of the value decides the outcome at run time.
                    case "General Number":
                        FormatMark = "G";
                        break;
                    case "Standard":
                        FormatMark = "N";
                        break;
                    case "General Date":
                        FormatMark = "G";
                        break;
                    case "Long Date":
                        FormatMark = "D";
                        break;
                    case "Short Date":
                        FormatMark = "d";
                        break;
                    case "Long Time":
                        FormatMark = "T";
                        break;
                    case "Short Time":
                        FormatMark = "t";
                        break;
                    // Any other literal, for example "0.00", passes its inner text through as a
                    // .NET custom format string.
                    default:
                        FormatMark = FormatExpression.Substring(1, FormatExpression.Length - 2);
                        break;
                }
            }

            // The closing parenthesis is looked up only inside this branch, so calls that are not
            // converted never reach the early return below.
            if (FormatMark.Length > 0)
            {
                bool Identifier_X_Requires_ToStringMethod;
                if (_g1208._g1268(Expression))
                    Identifier_X_Requires_ToStringMethod = false;
                else
                    Identifier_X_Requires_ToStringMethod = true;

                // The mark is re-quoted as a C# string literal, so C becomes "C".
                FormatMark = "\"" + FormatMark + "\"";

                int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

                if (RightParenthesisIndexFromRight == -1)
                {
                    return ConvertSuccessfuly;
                }

                // Unlike Left, Format always calls ToString with the format, whatever the
                // expression's type: Format(total, "Currency") becomes total.ToString("C"), or
                // (total).ToString("C") when _g1268 reports true.
                if (Identifier_X_Requires_ToStringMethod)
                {
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, Expression + ".ToString(" + FormatMark + ")");
                }
                else
                {
                    Text = Text.Insert(RightParenthesisIndexFromRight + 1, "(" + Expression + ").ToString(" + FormatMark + ")");
                }

                // The new text was inserted after ')' first, so this removal spans the original
                // call from its first character through its ')'.
                Text = Text.Remove(RightIndexOfFromLeft, 1 + RightParenthesisIndexFromRight - RightIndexOfFromLeft);

                ConvertSuccessfuly = true;
            }
        }

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool _g3227(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.Mid".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for Mid.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.Mid", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Mid".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Mid".Length;

            //========================================================

            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            if (RightParenthesisIndexFromRight == -1)
            {
                return ConvertSuccessfuly;
            }

            // Conversion happens only when ')' ends the text, is followed by "==", or is not
            // followed by '=' as reported by _g1591. A Mid call used as an assignment target,
            // followed by a single '=', is left alone.
            if (RightParenthesisIndexFromRight + 1 >= Text.Length || _g1575.Copyright_LorriVik_g1591(Text, RightParenthesisIndexFromRight + 1, "==", true, true) || !_g1575.Copyright_LorriVik_g1591(Text, RightParenthesisIndexFromRight + 1, '=', true))
            {
                string Invocation = _g290._g292(Text, StartIndex, RightParenthesisIndexFromRight);
                if (Invocation.Length == 0) continue;

                List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

                // At least the string and the start are required.
                if (Arguments.Count <= 1) continue;

                //========================================================

                if (Options.Copyright_LorriVik_g2561.ConvertMidUsingHelperMethod)
                {
                    // Helper mode swaps only the qualified name via _g563 and keeps every
                    // argument.
                    Text = _g558._g563(Text, RightIndexOfFromLeft, "Microsoft.VisualBasic.Strings.Mid".Length, HelperClasses.VBStringsClassName + ".Mid");
                    ConvertSuccessfuly = true;
                    continue;
                }

                string Expression = Arguments[0].Trim();

                string ExpressionDataType = _g1442._g1150(Expression, false);
                bool Expression_IsString = (_g1442._g1505(ExpressionDataType) == _g335.String);
                bool Identifier_X_Requires_ToStringMethod;
                if (_g1208._g1268(Expression))
                    Identifier_X_Requires_ToStringMethod = false;
                else
                    Identifier_X_Requires_ToStringMethod = true;

                // The start argument is passed through _g962._g1000 before it goes into Substring.
                string StartParameter = _g962._g1000(Arguments[1].Trim());

                // Here the call is removed first and the new text inserted at the same start
                // index; both orders leave the text left of the call unchanged.
                Text = Text.Remove(RightIndexOfFromLeft, 1 + RightParenthesisIndexFromRight - RightIndexOfFromLeft);

                // Three arguments give Substring(start, length); any other count passes only the
                // start. Mid(s, 2, 3) with string s becomes s.Substring(S, 3), where S is the text
                // _g1000 returned for 2.
                if (Arguments.Count == 3)
                {
                    string Length = Arguments[2].Trim();

                    //========================

                    if (Identifier_X_Requires_ToStringMethod)
                    {
                        if (Expression_IsString || ExpressionDataType.Length == 0)
                            Text = Text.Insert(RightIndexOfFromLeft, Expression + ".Substring(" + StartParameter + ", " + Length + ")");
                        else
                            Text = Text.Insert(RightIndexOfFromLeft, Expression + ".ToString().Substring(" + StartParameter + ", " + Length + ")");
                    }
                    else
                    {
                        if (Expression_IsString)
                            Text = Text.Insert(RightIndexOfFromLeft, "(" + Expression + ").Substring(" + StartParameter + ", " + Length + ")");
                        else
                            Text = Text.Insert(RightIndexOfFromLeft, "((string)(" + Expression + ")).Substring(" + StartParameter + ", " + Length + ")");
                    }
                }
                else
                {
                    //========================

                    if (Identifier_X_Requires_ToStringMethod)
                    {
                        if (Expression_IsString || ExpressionDataType.Length == 0)
                            Text = Text.Insert(RightIndexOfFromLeft, Expression + ".Substring(" + StartParameter + ")");
                        else
                            Text = Text.Insert(RightIndexOfFromLeft, Expression + ".ToString().Substring(" + StartParameter + ")");
                    }
                    else
                    {
                        if (Expression_IsString)
                            Text = Text.Insert(RightIndexOfFromLeft, "(" + Expression + ").Substring(" + StartParameter + ")");
                        else
                            Text = Text.Insert(RightIndexOfFromLeft, "((string)(" + Expression + ")).Substring(" + StartParameter + ")");
                    }
                }

                // The same wrapping and ToString rules as Left choose among the four Substring
                // shapes above.
                ConvertSuccessfuly = true;
            }
        }

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool _g3228(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.Replace".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.Replace", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Replace".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Replace".Length;

            //========================================================

            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            if (RightParenthesisIndexFromRight == -1)
            {
                return ConvertSuccessfuly;
            }

            string Invocation = _g290._g292(Text, StartIndex, RightParenthesisIndexFromRight);
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            // A fourth positional argument, or one named Start:=, is a start position that
            // string.Replace cannot express. Unless it is the default 1, a diagnostic is raised
            // through _g908 and the call is skipped. Other named fourth arguments bypass this
            // check.
            if (Arguments.Count == 4)
            {
                if (_g558._g569(Arguments[3], ":=") == -1 || _g558._g569(Arguments[3], "Start:=") > -1)
                {
                    if (!IsVB_ReplaceArg4_Method_1_DefaultValue(Arguments[3]))
                    {
                        Copyright_LorriVik_g886._g908(_g367.VBNamespaceReplaceHasStartParameterGreaterThanOne);
                        continue;
                    }
                }
            }

            //========================================================

            if (Arguments.Count == 3 || (Arguments.Count == 4 && (IsVB_ReplaceArg4_Method_1(Arguments[3])))
                                    || (Arguments.Count == 4 && (IsVB_ReplaceArg4_Method_1_DefaultValue(Arguments[3])))
                                    || (Arguments.Count == 4 && (IsVB_ReplaceArg5_Method_1_DefaultValue(Arguments[3])))
                                    || (Arguments.Count == 5 && (string.IsNullOrWhiteSpace(Arguments[3]) || IsVB_ReplaceArg4_Method_1_DefaultValue(Arguments[3])) && (IsVB_ReplaceArg5_Method_1_DefaultValue(Arguments[4])))
                                    || (Arguments.Count == 5 && (string.IsNullOrWhiteSpace(Arguments[3]) || IsVB_ReplaceArg4_Method_1_DefaultValue(Arguments[3])) && (IsVB_ReplaceArg4_Method_1(Arguments[4])))
                                    || (Arguments.Count == 5 && (string.IsNullOrWhiteSpace(Arguments[3]) || IsVB_ReplaceArg5_Method_1_DefaultValue(Arguments[3])) && (IsVB_ReplaceArg4_Method_1(Arguments[4])))
                                    || (Arguments.Count == 6 && (string.IsNullOrWhiteSpace(Arguments[3]) || IsVB_ReplaceArg4_Method_1_DefaultValue(Arguments[3])) && (string.IsNullOrWhiteSpace(Arguments[4]) || IsVB_ReplaceArg5_Method_1_DefaultValue(Arguments[4])) && (IsVB_ReplaceArg4_Method_1(Arguments[5]))))
            {
                // Reached only for three arguments, or for extra arguments that are empty or hold
                // default values (start 1, count -1) and binary comparison. A text-compare
                // argument matches none of these shapes, so such calls stay as they are.
                if (Options.Copyright_LorriVik_g2561.ConvertReplaceUsingHelperMethod)
                {
                    // Extra arguments are dropped by replacing the text between the parentheses
                    // with the first three. This is done before the name swap because swapping the
                    // name first would shift StartIndex and the closing parenthesis index.
                    if (Arguments.Count > 3)
                        Text = _g558._g563(Text, StartIndex + 1, RightParenthesisIndexFromRight - StartIndex - 1, Arguments[0].Trim() + ", " + Arguments[1].Trim() + ", " + Arguments[2].Trim());

                    Text = _g558._g563(Text, RightIndexOfFromLeft, "Microsoft.VisualBasic.Strings.Replace".Length, HelperClasses.VBStringsClassName + ".Replace");
                    ConvertSuccessfuly = true;
                    continue;
                }

                //========================================================

                string Expression = Arguments[0].Trim();
                // Only expression, find and replacement are used; the extra arguments accepted
                // above are all defaults or binary comparison, which string.Replace already
                // matches.
                string Find = Arguments[1].Trim();
                string Replace = Arguments[2].Trim();

                string ExpressionDataType = _g1442._g1150(Expression, false);
                bool Expression_IsString = (_g1442._g1505(ExpressionDataType) == _g335.String);
                bool Identifier_X_Requires_ToStringMethod;
                if (_g1208._g1268(Expression))
                    Identifier_X_Requires_ToStringMethod = false;
                else
                    Identifier_X_Requires_ToStringMethod = true;

                // Same wrapping and ToString rules as Left: Replace(s, "a", "b") with string s
                // becomes s.Replace("a", "b").
                if (Identifier_X_Requires_ToStringMethod)
                {
                    if (Expression_IsString || ExpressionDataType.Length == 0)
                        Text = Text.Insert(RightParenthesisIndexFromRight + 1, Expression + ".Replace(" + Find + ", " + Replace + ")");
                    else
                        Text = Text.Insert(RightParenthesisIndexFromRight + 1, Expression + ".ToString().Replace(" + Find + ", " + Replace + ")");
                }
                else
                {
                    if (Expression_IsString)
                        Text = Text.Insert(RightParenthesisIndexFromRight + 1, "(" + Expression + ").Replace(" + Find + ", " + Replace + ")");
                    else
                        Text = Text.Insert(RightParenthesisIndexFromRight + 1, "((string)(" + Expression + ")).Replace(" + Find + ", " + Replace + ")");
                }

                // The text was inserted after ')' first, so removal from the hit through ')' keeps
                // indices valid.
                Text = Text.Remove(RightIndexOfFromLeft, 1 + RightParenthesisIndexFromRight - RightIndexOfFromLeft);

                ConvertSuccessfuly = true;
            }
        }

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool IsVB_ReplaceArg4_Method_1(string Invocation)
    {
        return _g558.Copyright_LorriVik_g571(Invocation, "CompareMethod.Binary") || _g558.Copyright_LorriVik_g571(Invocation, "vbBinaryCompare");
    }

    //=======================================================

    private static bool IsVB_ReplaceArg4_Method_2(string Invocation)
    {
        // Matches either spelling of text comparison; InStr, InStrRev and Split use it to pick a
        // case-insensitive form.
        return _g558.Copyright_LorriVik_g571(Invocation, "CompareMethod.Text") || _g558.Copyright_LorriVik_g571(Invocation, "vbTextCompare");
    }

    //=======================================================

    private static bool IsVB_ReplaceArg4_Method_1_DefaultValue(string Arg4)
    {
        // True only for the default start, positional "1" or named "Start:=1"; the text is
        // trimmed, so spacing around it does not matter.
        return Arg4.Trim() == "1" || Arg4.Trim() == "Start:=1";
    }

    //=======================================================

    private static bool IsVB_ReplaceArg5_Method_1_DefaultValue(string Arg5)
    {
        // True only for the default count, positional "-1" or named "Count:=-1".
        return Arg5.Trim() == "-1" || Arg5.Trim() == "Count:=-1";
    }

    //=======================================================

    private static bool _g3233(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.InStr".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for InStr.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.InStr", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.InStr".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.InStr".Length;

            //========================================================

            string Invocation = _g290._g292(Text, StartIndex);
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            string Start = "";
            string Expression = "";
            string Find = "";
            bool IsVB_TextCompare = false;

            //========================================================

            if (Arguments.Count >= 2 && Arguments.Count <= 4)
            {
                // The two-argument form has no start; "0" is the marker that later leaves the
                // start out of IndexOf.
                if (Arguments.Count == 2)
                {
                    Start = "0";
                    Expression = Arguments[0].Trim();
                    Find = Arguments[1].Trim();
                    IsVB_TextCompare = false;
                }
                else if (Arguments.Count == 4)
                {
                    // The four-argument form is start, string, find, compare, and only text
                    // comparison switches to case-insensitive matching.
                    Start = _g962._g1000(Arguments[0]);
                    Expression = Arguments[1].Trim();
                    Find = Arguments[2].Trim();
                    IsVB_TextCompare = IsVB_ReplaceArg4_Method_2(Arguments[3].Trim());
                }
                else if (Arguments.Count == 3)
                {
                    // With three arguments the third decides the layout: if it is a compare method
                    // the form is (string, find, compare), otherwise (start, string, find) with
                    // binary comparison.
                    string CompareMethodArguments = Arguments[2].Trim();
                    if (IsVB_ReplaceArg4_Method_1(CompareMethodArguments) || IsVB_ReplaceArg4_Method_2(CompareMethodArguments))
                    {
                        Start = "0";
                        Expression = Arguments[0].Trim();
                        Find = Arguments[1].Trim();
                        IsVB_TextCompare = IsVB_ReplaceArg4_Method_2(CompareMethodArguments);
                    }
                    else
                    {
                        Start = _g962._g1000(Arguments[0]);
                        Expression = Arguments[1].Trim();
                        Find = Arguments[2].Trim();
                        IsVB_TextCompare = false;
                    }
                }

                //========================================================

                string ExpressionDataType = _g1442._g1150(Expression, false);
                string Identifier_X_ToStringMethod;
                // ToString is appended only for a known non-string type; string and unknown types
                // use the expression as is.
                if (_g1442._g1505(ExpressionDataType) == _g335.String || ExpressionDataType.Length == 0)
                    Identifier_X_ToStringMethod = Expression;
                else
                    Identifier_X_ToStringMethod = Expression + ".ToString()";

                int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

                if (RightParenthesisIndexFromRight == -1)
                {
                    return ConvertSuccessfuly;
                }

                // The flag decides whether the replacement is enclosed in parentheses, since the
                // added "+ 1" could otherwise bind wrongly to surrounding operators.
                bool IN_string_hasParenthesisBeforeAndAfter = HasParenthesisBeforeAndAfter(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight);

                string ReplacementText;
                // The result is IndexOf(find[, start][, OrdinalIgnoreCase]) + 1. The + 1 turns a
                // 0-based index into InStr's 1-based position and turns IndexOf's -1 into 0. For
                // example, InStr(s, "a") becomes s.IndexOf("a") + 1. The null-coalescing option
                // passes the string through _g2724 first.
                if (IsVB_TextCompare)
                {
                    if (Options.Copyright_LorriVik_g2561.InStrUsingNullCoalescing)
                    {
                        ReplacementText
                            = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                : "")
                            + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".IndexOf(" + Find + (Start == "0" ? "" : (", " + Start)) + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                : "");
                    }
                    else
                    {
                        ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                    : "")
                                                + Identifier_X_ToStringMethod + ".IndexOf(" + Find + (Start == "0" ? "" : (", " + Start)) + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                    : "");
                    }
                }
                else
                {
                    if (Options.Copyright_LorriVik_g2561.InStrUsingNullCoalescing)
                    {
                        ReplacementText
                            = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                : "")
                            + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".IndexOf(" + Find + (Start == "0" ? "" : (", " + Start)) + ") + 1"
                                + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                : "");
                    }
                    else
                    {
                        ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                    : "")
                                                + Identifier_X_ToStringMethod + ".IndexOf(" + Find + (Start == "0" ? "" : (", " + Start)) + ") + 1"
                                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                    : "");
                    }
                }

                // _g563 swaps the whole call, from the first character of the name through ')',
                // for the built text.
                Text = _g558._g563(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight - RightIndexOfFromLeft + 1, ReplacementText);

                // If the call already sat inside its own parentheses, the doubled pair is
                // collapsed. Text.Replace acts on every identical occurrence in Text.
                if (IN_string_hasParenthesisBeforeAndAfter)
                    Text = Text.Replace("(" + ReplacementText + ")", ReplacementText);

                ConvertSuccessfuly = true;
            }
        }

        // A caller's own "- 1" after the call cancels the added "+ 1". For example, InStr(s, x) -
        // 1 ends as s.IndexOf(x).
        if (ConvertSuccessfuly)
            Text = _g1575._g1608(Text, " + 1 - 1", "", true, true);

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool _g3234(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.InStrRev".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for InStrRev.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.InStrRev", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.InStrRev".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.InStrRev".Length;

            //========================================================

            string Invocation = _g290._g292(Text, StartIndex);
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            string Start = "";
            string Expression = "";
            string Find = "";
            bool IsVB_TextCompare = false;

            //========================================================

            if (Arguments.Count >= 2 && Arguments.Count <= 4)
            {
                if (Arguments.Count == 2)
                {
                    // "-1" marks "search from the end", which maps to LastIndexOf with no start
                    // argument.
                    Start = "-1";
                    Expression = Arguments[0].Trim();
                    Find = Arguments[1].Trim();
                    IsVB_TextCompare = false;
                }
                else if (Arguments.Count >= 3)
                {
                    // InStrRev's layout is (string, find, start, compare), so unlike InStr the
                    // start comes third; an explicit "-1" keeps the from-the-end marker.
                    Expression = Arguments[0].Trim();
                    Find = Arguments[1].Trim();
                    if (Arguments[2].Trim() == "-1")
                        Start = "-1";
                    else
                        Start = _g962._g1000(Arguments[2].Trim());
                    // Text comparison applies only when a fourth argument names it.
                    IsVB_TextCompare = Arguments.Count == 4 && IsVB_ReplaceArg4_Method_2(Arguments[3].Trim());
                }

                //========================================================

                string ExpressionDataType = _g1442._g1150(Expression, false);
                string Identifier_X_ToStringMethod;
                if (_g1442._g1505(ExpressionDataType) == _g335.String || ExpressionDataType.Length == 0)
                    Identifier_X_ToStringMethod = Expression;
                else
                    Identifier_X_ToStringMethod = Expression + ".ToString()";

                int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

                if (RightParenthesisIndexFromRight == -1)
                {
                    return ConvertSuccessfuly;
                }

                bool IN_string_hasParenthesisBeforeAndAfter = HasParenthesisBeforeAndAfter(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight);


                string ReplacementText;
                // The four branches differ only in whether a start and OrdinalIgnoreCase are
                // passed. For example, InStrRev(s, "a") becomes s.LastIndexOf("a") + 1, where not
                // found gives 0 as InStrRev does.
                if (Start == "-1")
                {
                    if (IsVB_TextCompare)
                    {
                        if (Options.Copyright_LorriVik_g2561.InStrRevUsingNullCoalescing)
                        {
                            ReplacementText
                                = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                    : "")
                                + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".LastIndexOf(" + Find + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                    : "");
                        }
                        else
                        {
                            ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                        : "")
                                                    + Identifier_X_ToStringMethod + ".LastIndexOf(" + Find + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                                        + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                        : "");
                        }
                    }
                    else
                    {
                        if (Options.Copyright_LorriVik_g2561.InStrRevUsingNullCoalescing)
                        {
                            ReplacementText
                                = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                    : "")
                                + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".LastIndexOf(" + Find + ") + 1"
                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                    : "");
                        }
                        else
                        {
                            ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                        : "")
                                                    + Identifier_X_ToStringMethod + ".LastIndexOf(" + Find + ") + 1"
                                                        + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                        : "");
                        }
                    }
                }
                else
                {
                    if (IsVB_TextCompare)
                    {
                        if (Options.Copyright_LorriVik_g2561.InStrRevUsingNullCoalescing)
                        {
                            ReplacementText
                                = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                    : "")
                                + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".LastIndexOf(" + Find + ", " + Start + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                    : "");
                        }
                        else
                        {
                            ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                        : "")
                                                    + Identifier_X_ToStringMethod + ".LastIndexOf(" + Find + ", " + Start + ", System.StringComparison.OrdinalIgnoreCase) + 1"
                                                        + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                        : "");
                        }
                    }
                    else
                    {
                        if (Options.Copyright_LorriVik_g2561.InStrRevUsingNullCoalescing)
                        {
                            ReplacementText
                                = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                    : "")
                                + Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".LastIndexOf(" + Find + ", " + Start + ") + 1"
                                    + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                    : "");
                        }
                        else
                        {
                            ReplacementText = (IN_string_hasParenthesisBeforeAndAfter ? "("
                                                        : "")
                                                    + Identifier_X_ToStringMethod + ".LastIndexOf(" + Find + ", " + Start + ") + 1"
                                                        + (IN_string_hasParenthesisBeforeAndAfter ? ")"
                                                        : "");
                        }
                    }
                }

                // The call is replaced in full, then doubled parentheses are collapsed and "+ 1 -
                // 1" removed after the loop, as in InStr.
                Text = _g558._g563(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight - RightIndexOfFromLeft + 1, ReplacementText);

                if (IN_string_hasParenthesisBeforeAndAfter)
                    Text = Text.Replace("(" + ReplacementText + ")", ReplacementText);

                ConvertSuccessfuly = true;
            }
        }

        if (ConvertSuccessfuly)
            Text = _g1575._g1608(Text, " + 1 - 1", "", true, true);

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static bool HasParenthesisBeforeAndAfter(string Text, int VB_Function_StartingPos, int VB_Function_RightParenthesisPos)
    {
        // A call at the very start of Text has nothing before it and needs no enclosing
        // parentheses.
        if (VB_Function_StartingPos == 0)
            return false;

        // Any character before the name other than ( , < = > asks for parentheses, including a
        // space. So in "x = InStr(...)" the space before the name gives true.
        char charPrior = _g1575._g1632(Text, VB_Function_StartingPos - 1);
        if (!(charPrior == '(' || charPrior == ',' || charPrior == '<' || charPrior == '=' || charPrior == '>'))
            return true;

        // A call ending the text has no following operator and needs no parentheses.
        if (VB_Function_RightParenthesisPos == Text.Length - 1)
            return false;

        char charAfter = _g1575._g1630(Text, VB_Function_RightParenthesisPos + 1);

        // A following ! ) + , - < = > means the "+ 1" result can stand unparenthesized; any other
        // following character gives true.
        switch (charAfter)
        {
            case '!':
            case ')':
            case '+':
            case ',':
            case '-':
            case '<':
            case '=':
            case '>':
                return false;
        }

        return true;
    }

    //=======================================================

    private static bool Copyright_LorriVik_g3236(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Strings.Split".Length)
            return false;

        bool ConvertSuccessfuly = false;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for Split.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Strings.Split", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return false;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Split".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Strings.Split".Length;

            //========================================================

            string Invocation = _g290._g292(Text, StartIndex);
            if (Invocation.Length == 0) continue;

            List<string> Arguments = _g1575.Copyright_LorriVik_g1611(Invocation, ',', false);

            // Split takes one to four arguments; anything else is left unchanged.
            if (Arguments.Count == 0 || Arguments.Count > 4)
                continue;

            //========================

            string Expression = Arguments[0].Trim();

            bool Arg2_IsString = false;
            string Delimiter = "";
            if (Arguments.Count > 1)
            {
                Delimiter = Arguments[1].Trim();
                // A literal delimiter exactly three characters long, a quote, a character and a
                // quote, gets a trailing c to become a char literal, so "\",\"" becomes "\",\"c".
                // A non-literal delimiter must have Char type according to _g1513, or the call is
                // skipped.
                if (_g1575._g1597(Delimiter))
                {
                    Arg2_IsString = true;
                    if (_g1575._g1597(Delimiter) && Delimiter.Length == 3)
                        Delimiter += "c";
                }
                else if (_g1442._g1513(Delimiter) != _g335.Char)
                    continue;
            }
            else
            {
                // With no delimiter given, a single space written as a char literal is used, the
                // same form literal delimiters are given above.
                Delimiter = "\" \"c";
            }

            string Limit;
            if (Arguments.Count > 2)
            {
                // A limit of -1 means no limit and is dropped, which selects the plain
                // Split(delimiter) form below.
                Limit = Arguments[2].Trim();
                if (Limit == "-1")
                    Limit = "";
            }
            else
                Limit = "";

            bool IsVB_TextCompare = (Arguments.Count == 4 && IsVB_ReplaceArg4_Method_2(Arguments[3].Trim()));

            string ExpressionDataType = _g1442._g1150(Expression, false);

            string Identifier_X_ToStringMethod;
            // As in InStr, ToString is added only for a known non-string type.
            if (_g1442._g1505(ExpressionDataType) == _g335.String || ExpressionDataType.Length == 0)
                Identifier_X_ToStringMethod = Expression;
            else
                Identifier_X_ToStringMethod = Expression + ".ToString()";

            // When _g1284 reports true for the string expression, it is parenthesized before
            // .Split is appended.
            if (_g1208._g1284(Identifier_X_ToStringMethod))
                Identifier_X_ToStringMethod = "(" + Identifier_X_ToStringMethod + ")";

            //================================================================
            if (IsVB_TextCompare)
            {
                // For text comparison the delimiter is passed in both cases. A literal such as
                // "a"c becomes "a"c, "A"c, reading the letter at index 1 just after the opening
                // quote, and characters with no case difference are kept single. A non-literal
                // delimiter becomes char.ToLower(d), char.ToUpper(d).
                if (Arg2_IsString)
                {
                    if (Delimiter[1].ToString().ToLower() != Delimiter[1].ToString().ToUpper())
                        Delimiter = "\"" + Delimiter[1].ToString().ToLower() + "\"c, \"" + Delimiter[1].ToString().ToUpper() + "\"c";
                }
                else
                    Delimiter = "char.ToLower(" + Delimiter + "), " + "char.ToUpper(" + Delimiter + ")";
            }

            string ReplacementText;

            // With a limit the form is Split(new char[] {delimiters}, limit), otherwise
            // Split(delimiters); the null-coalescing option passes the string through _g2724
            // first.
            if (Options.Copyright_LorriVik_g2561.SplitUsingNullCoalescing)
            {
                if (Limit.Length > 0)
                    ReplacementText = Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".Split(new char[] {" + Delimiter + "}, " + Limit + ")";
                else
                    ReplacementText = Options.Copyright_LorriVik_g2561._g2724(Identifier_X_ToStringMethod, true) + ".Split(" + Delimiter + ")";
            }
            else
            {
                if (Limit.Length > 0)
                    ReplacementText = Identifier_X_ToStringMethod + ".Split(new char[] {" + Delimiter + "}, " + Limit + ")";
                else
                    ReplacementText = Identifier_X_ToStringMethod + ".Split(" + Delimiter + ")";
            }

            // The closing parenthesis is looked up only after the replacement is built; if it is
            // missing the scan ends with the result so far.
            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            if (RightParenthesisIndexFromRight == -1)
            {
                return ConvertSuccessfuly;
            }

            Text = _g558._g563(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight - RightIndexOfFromLeft + 1, ReplacementText);

            ConvertSuccessfuly = true;
        }

        return ConvertSuccessfuly;
    }

    //=======================================================

    private static void _g3237(ref string Text)
    {
        // A cheap pre-check: without both '(' and '.' there can be no qualified call, and without
        // the Conversion namespace text none of the steps below can match.
        if (Text.IndexOf('(') == -1)
            return;

        if (Text.IndexOf('.') == -1)
            return;

        if (Text.Length < "Microsoft.VisualBasic.Conversion".Length || _g558._g570(Text, "Microsoft.VisualBasic.Conversion") == -1)
            return;

        // Conversions run in a fixed sequence, each rescanning the whole Text. The Val step runs
        // only when the option is on.
        if (Options.Copyright_LorriVik_g2561.ConvertValFunction)
            ConvertVal(ref Text);

        _Hex(ref Text);
        _Oct(ref Text);

        ConvertInt(ref Text);

        ConvertFix(ref Text);

        _g3199(ref Text, "Str", "Conversion", "ToString()", _g335.None, "", false);

        _g3199(ref Text, "Str", "Conversion", "ToString()", _g335.None, "", false);

        _InvalidCTypeDynamic(ref Text);
    }

    //=======================================================

    private static void _InvalidCTypeDynamic(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length)
            return;

        // Unlike the other scans this one runs left to right, starting at 0 and continuing one
        // past each hit.
        int RightIndexOfFromLeft = -1;
        while ((RightIndexOfFromLeft = _g1575._g1617(Text, "Microsoft.VisualBasic.Conversion.CTypeDynamic", RightIndexOfFromLeft + 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length) != '(')
                continue;

            // Because the character after the name was just checked to be '(', this IndexOf finds
            // that same parenthesis.
            int StartIndex = Text.IndexOf('(', RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.CTypeDynamic".Length);

            // The generic form CTypeDynamic(Of T)(expr) becomes a C# cast. The type is the text
            // inside the first parentheses after "Of ", and the expression is the text inside the
            // second.
            if (_g1575.Copyright_LorriVik_g1591(Text, StartIndex + 1, "Of ", true, true))
            {
                int RightParenthesisIndexFromRight_B = _g290._g295(Text, StartIndex);

                // A second parenthesized group must follow the first directly; otherwise the hit
                // is left unchanged.
                if (RightParenthesisIndexFromRight_B > -1 && _g1575._g1630(Text, RightParenthesisIndexFromRight_B + 1) == '(')
                {
                    int StartIndex_A = Text.IndexOf('(', RightParenthesisIndexFromRight_B + 1);

                    int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex_A);

                    if (RightParenthesisIndexFromRight > -1)
                    {
                        string Expression = _g290._g292(Text, StartIndex_A, RightParenthesisIndexFromRight);
                        if (Expression.Length > 0)
                        {
                            string CSharpDataType = _g290._g292(Text, StartIndex).Substring("Of ".Length);
                            string replacement;
                            // When _g1284 reports true, the expression is parenthesized, so "(Of
                            // T)(a + b)" gives (T)(a + b) and a simple value gives (T)value.
                            if (_g1208._g1284(Expression))
                                replacement = "(" + CSharpDataType + ")(" + Expression + ")";
                            else
                                replacement = "(" + CSharpDataType + ")" + Expression;

                            // The span replaced runs from the name through the closing parenthesis
                            // of the expression group.
                            Text = _g558._g563(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight - RightIndexOfFromLeft + 1, replacement);
                        }
                    }
                }
            }
            else // it's not Of
            {
                // The non-generic form CTypeDynamic(expr, GetType(T)) also becomes a cast, taking
                // T from inside GetType's parentheses; other argument shapes are left unchanged.
                string invocation = _g290._g292(Text, StartIndex);
                if (invocation.Length > 0)
                {
                    List<string> Arguments = _g1575.Copyright_LorriVik_g1611(invocation, ',', false);

                    if (Arguments.Count == 2)
                    {
                        string trimmed = Arguments[1].Trim();
                        if (_g558._g565(trimmed, "GetType("))
                        {
                            string Expression = Arguments[0].Trim();
                            int parenthesis = trimmed.IndexOf('(');

                            string invocation_A = _g290._g292(trimmed, parenthesis);
                            string replacement;
                            if (_g1208._g1284(Expression))
                                replacement = "(" + invocation_A + ")(" + Expression + ")";
                            else
                                replacement = "(" + invocation_A + ")" + Expression;

                            // The call's closing parenthesis is found only after the replacement
                            // is built; if missing, the whole conversion stops.
                            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

                            if (RightParenthesisIndexFromRight == -1)
                            {
                                return;
                            }

                            Text = _g558._g563(Text, RightIndexOfFromLeft, RightParenthesisIndexFromRight - RightIndexOfFromLeft + 1, replacement);
                        }
                    }
                }
            }
        }
    }

    //=======================================================

    private static void _Hex(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Conversion.Hex".Length)
            return;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for Hex.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Conversion.Hex", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.Hex".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.Hex".Length;

            //========================================================

            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            if (RightParenthesisIndexFromRight == -1)
            {
                return;
            }

            // Edits run from right to left: ".ToUpper()" goes after ')' first, then the arguments,
            // then the name, so each earlier index stays valid. Convert.ToString with base 16
            // gives lower-case digits.
            Text = Text.Insert(RightParenthesisIndexFromRight + 1, ".ToUpper()");

            string HexArg = _g290._g292(Text, StartIndex, RightParenthesisIndexFromRight);

            // Unless _g1496 accepts the argument's type, the argument is widened with
            // System.Convert.ToInt64 so it fits a Convert.ToString overload that takes a base.
            if (!_g1442.Copyright_LorriVik_g1496(_g1442._g1150(HexArg, false)))
                HexArg = "System.Convert.ToInt64(" + HexArg + ")";

            string InvocationArgs = HexArg + ", " + "16";

            // The text between the parentheses becomes "arg, 16".
            Text = _g558._g563(Text, StartIndex + 1, RightParenthesisIndexFromRight - StartIndex - 1, InvocationArgs);

            // The name is swapped last. For example, Hex(255) with an accepted type becomes
            // System.Convert.ToString(255, 16).ToUpper(), which yields "FF".
            Text = _g558._g563(Text, RightIndexOfFromLeft, "Microsoft.VisualBasic.Conversion.Hex".Length, "System.Convert.ToString");
        }
    }

    //=======================================================

    private static void _Oct(ref string Text)
    {
        if (Text.Length < "Microsoft.VisualBasic.Conversion.Oct".Length)
            return;

        int RightIndexOfFromLeft = Text.Length;

        // Same right-to-left scan, here for Oct.
        while (RightIndexOfFromLeft > 0 && (RightIndexOfFromLeft = _g1575._g1620(Text, "Microsoft.VisualBasic.Conversion.Oct", RightIndexOfFromLeft - 1, false)) > -1)
        {
            if (AppCore.FinalRefactoringPass) return;

            if (_g1575._g1630(Text, RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.Oct".Length) != '(')
                continue;

            int StartIndex = RightIndexOfFromLeft + "Microsoft.VisualBasic.Conversion.Oct".Length;

            //========================================================

            int RightParenthesisIndexFromRight = _g290._g295(Text, StartIndex);

            if (RightParenthesisIndexFromRight == -1)
            {
                return;
            }

            string OctArg = _g290._g292(Text, StartIndex, RightParenthesisIndexFromRight);

            // The same Int64 widening as Hex applies unless _g1496 accepts the argument's type.
            if (!_g1442.Copyright_LorriVik_g1496(_g1442._g1150(OctArg, false)))
                OctArg = "System.Convert.ToInt64(" + OctArg + ")";

            // The arguments become "arg, 8"; no case change is needed for octal digits. The name
            // is swapped after this, so Oct(8) becomes System.Convert.ToString(8, 8), giving "10".
            Text = _g558._g563(Text, StartIndex + 1, RightParenthesisIndexFromRight - StartIndex - 1, OctArg + ", " + "8");

            Text = _g558._g563(Text, RightIndexOfFromLeft, "Microsoft.VisualBasic.Conversion.Oct".Length, "System.Convert.ToString");
        }
    }
}
