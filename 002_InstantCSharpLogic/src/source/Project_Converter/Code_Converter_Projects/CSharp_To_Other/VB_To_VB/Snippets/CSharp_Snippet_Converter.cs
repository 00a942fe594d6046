using System;
using System.Linq;
using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.CSharp.VB
{
    static class CSharp_Snippet_Converter
    {
        public static void ConvertPreprocessorDirective(ref string line)
        {
            line = Type_Conversion_Handler.NormalizeDirective(line);

            if (Text_Handling.MatchesAt(line, 0, "#Disable", true, false) ||
                Text_Handling.MatchesAt(line, 0, "#Enable", true, false))
            {
                if (Text_Handling.MatchesAt(line, 0, "#Disable Warning", true, false) ||
                    Text_Handling.MatchesAt(line, 0, "#Enable Warning", true, false))
                {
                    int startPos = String_Handling.IndexOfText(line, "Warning") + "Warning".Length;
                    if (startPos < line.Length)
                    {
                        string middlePart = line.Substring(startPos).Trim();

                        List<string> warningList = Text_Handling.SplitOutsideQuotes(middlePart, ',', false);

                        string modifiedList = "";
                        int position;

                        for (int i = 0; i < warningList.Count; i++)
                        {
                            if (i > 0) modifiedList = modifiedList + ", ";

                            string warnings = warningList[i].Trim();
                            if (warnings.Length > 0)
                            {
                                if (warnings.StartsWith('"') && warnings.EndsWith('"'))
                                {
                                    warnings = warnings.Substring(1, warnings.Length - 2).Trim();
                                }

                                if (String_Handling.StartsWithText(warnings, "BC"))
                                {
                                    modifiedList = modifiedList + warnings.Substring("BC".Length);
                                }
                                else
                                {
                                    modifiedList = modifiedList + warnings;
                                }
                            }
                            else
                            {
                                modifiedList = modifiedList + warnings;
                            }
                        }

                        position = String_Handling.IndexOfText(line, middlePart, startPos);
                        line = String_Handling.ReplaceRange(line, position, middlePart.Length, modifiedList);
                    }
                }

                line = Text_Handling.ReplaceWord(line, "#Disable Warning", "#pragma warning disable", false, false);
                line = Text_Handling.ReplaceWord(line, "#Enable Warning", "#pragma warning restore", false, false);
            }
            else
            {
                line = Text_Handling.ReplaceWord(line, "#Else If", "#ElseIf", false, false);

                if (Text_Handling.MatchesAt(line, 0, "#IF", true, false))
                {
                    line = Text_Handling.ReplaceWord(line, "#If", "#if", false, false);

                    int position = Text_Handling.FindWordReverse(line, " " + Keyword_Lists.ThenKeyword, -1, true);
                    if (position > 0)
                    {
                        line = line.Remove(position, (" " + Keyword_Lists.ThenKeyword).Length);
                    }

                    ConvertTrueComparisons(ref line);

                    ConvertFalseComparisons(ref line);

                    if (line.Contains("_MyType") == false && (line.Contains("<>") || line.Contains('=')))
                    {
                        Warning_Manager.AddWarning(ConversionWarnings.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    }
                }
                else if (Text_Handling.MatchesAt(line, 0, "#ELSEIF", true, false))
                {
                    line = Text_Handling.ReplaceWord(line, "#ElseIf", "#elif", false, false);

                    int position = Text_Handling.FindWordReverse(line, " " + Keyword_Lists.ThenKeyword, -1, true);
                    if (position > 0)
                    {
                        line = line.Remove(position, (" " + Keyword_Lists.ThenKeyword).Length);
                    }

                    ConvertTrueComparisons(ref line);

                    ConvertFalseComparisons(ref line);

                    if (line.Contains("_MyType") == false && (line.Contains("<>") || line.Contains('=')))
                    {
                        Warning_Manager.AddWarning(ConversionWarnings.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    }
                }
                else
                {
                    if (Text_Handling.FindWord(line, "#Const", 0, false) > -1)
                    {
                        string compilerConstants = line.TrimEnd();

                        if (Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "= TRUE", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "=TRUE", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "= \"TRUE\"", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "=\"TRUE\"", false, false))
                        {
                            RemoveAssignedValue(ref line);

                            line = Text_Handling.ReplaceWord(line, "#Const", "#define", false, false);
                        }
                        else if (Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "= FALSE", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "=FALSE", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "= \"FALSE\"", false, false) ||
                            Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "=\"FALSE\"", false, false))
                        {
                            RemoveAssignedValue(ref line);

                            line = Text_Handling.ReplaceWord(line, "#Const", "#undef", false, false);
                        }
                        else if (Text_Handling.MatchesEndingAt(compilerConstants, compilerConstants.Length - 1, "= Nothing", false, true))
                        {
                            RemoveAssignedValue(ref line);

                            line = Text_Handling.ReplaceWord(line, "#Const", "#undef", false, false);
                        }
                        else
                        {
                            RemoveAssignedValue(ref line);

                            line = Text_Handling.ReplaceWord(line, "#Const", "#define", false, false);
                            Warning_Manager.AddWarning(ConversionWarnings.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                        }
                    }
                    else
                    {
                        line = Text_Handling.ReplaceWord(line, "#Else", "#else", false, false);
                        line = Text_Handling.ReplaceWord(line, "#End If", "#endif", false, false);
                        line = Text_Handling.ReplaceWord(line, "#EndIf", "#endif", false, false);

                        if (Text_Handling.FindWord(line, "#Region", 0, false) > -1)
                        {
                            line = Text_Handling.ReplaceWord(line, "#Region", "#region", false, false);
                            line = Text_Handling.ReplaceWord(line, "\"", "", true, false);
                        }

                        line = Text_Handling.ReplaceWord(line, "#End Region", "#endregion", false, false);
                    }
                }
            }
        }

        public static bool ConvertMyTypeCondition(ref string line)
        {
            if (line.IndexOf('\"') == -1)
            {
                return false;
            }

            bool ifMyTypeIsEqual = String_Handling.StartsWithText(line.TrimStart(), "#if _MyType = \"");
            bool ifMyTypeNonEqual = ifMyTypeIsEqual == false && String_Handling.StartsWithText(line.TrimStart(), "#if _MyType <> \"");

            if (ifMyTypeIsEqual || ifMyTypeNonEqual)
            {
                int doubleQuotePosition = line.IndexOf('\"');

                int closingDoubleQuotePosition = Text_Handling.FindClosingQuote(
                        line, doubleQuotePosition);

                string projectType = line.Substring(doubleQuotePosition + 1, closingDoubleQuotePosition - doubleQuotePosition - 1);

                int position = String_Handling.IndexOfText(line, "_MyType");

                if (ifMyTypeIsEqual)
                {
                    line = line.Substring(0, position).TrimEnd() + " " + projectType.ToUpper();
                }
                else if (ifMyTypeNonEqual)
                {
                    line = line.Substring(0, position).TrimEnd() + " !" + projectType.ToUpper();
                }

                return true;
            }

            return false;
        }

        static void ConvertTrueComparisons(ref string line)
        {
            if (line.IndexOf('<') > -1 && String_Handling.IndexOfText(line, "False") > -1)
            {
                line = Text_Handling.ReplaceWord(line, "<>False", "= True", true, true);
                line = Text_Handling.ReplaceWord(line, "<> False", "= True", true, true);
                
                if (line.IndexOf('\"') > -1)
                {
                    line = Text_Handling.ReplaceWord(line, "<>\"False\"", "= True", true, true);
                    line = Text_Handling.ReplaceWord(line, "<> \"False\"", "= True", true, true);
                }
            }

            if (line.IndexOf('=') == -1)
            {
                return;
            }

            if (String_Handling.IndexOfText(line, "True") > -1)
            {
                line = Text_Handling.ReplaceWord(line, " = True", "", true, true);
                line = Text_Handling.ReplaceWord(line, "= True", "", true, true);
                line = Text_Handling.ReplaceWord(line, " =True", "", true, true);
                line = Text_Handling.ReplaceWord(line, "=True", "", true, true);

                if (line.IndexOf('\"') > -1)
                {
                    line = Text_Handling.ReplaceWord(line, " = \"True\"", "", true, true);
                    line = Text_Handling.ReplaceWord(line, "= \"True\"", "", true, true);
                    line = Text_Handling.ReplaceWord(line, " =\"True\"", "", true, true);
                    line = Text_Handling.ReplaceWord(line, "=\"True\"", "", true, true);
                }
            }
        }

        static void ConvertFalseComparisons(ref string line)
        {
            if (line.IndexOf('<') > -1 && String_Handling.IndexOfText(line, "True") > -1)
            {
                line = Text_Handling.ReplaceWord(line, "<>True", "= False", true, true);
                line = Text_Handling.ReplaceWord(line, "<> True", "= False", true, true);
                
                if (line.IndexOf('\"') > -1)
                {
                    line = Text_Handling.ReplaceWord(line, "<>\"True\"", "= False", true, true);
                    line = Text_Handling.ReplaceWord(line, "<> \"True\"", "= False", true, true);
                }
            }

            if (line.IndexOf('=') == -1)
            {
                return;
            }

            if (String_Handling.IndexOfText(line, "False") > -1)
            {
                line = Text_Handling.ReplaceWord(line, "=False", "= False", true, true);
                if (line.IndexOf('\"') > -1)
                {
                    line = Text_Handling.ReplaceWord(line, "=\"False\"", "= False", true, true);
                    line = Text_Handling.ReplaceWord(line, "= \"False\"", "= False", true, true);
                }

                int position = -1;
                while ((position = Text_Handling.FindWord(line, "= False", position + 1, true)) > -1)
                {
                    if (AppCore.IsCancelled)
                    {
                        return;
                    }

                    string name = Misc_Helper_Functions.GetPrecedingName(line, position - 1);

                    if (name.Length > 0)
                    {
                        int tempPos = String_Handling.FindNameStart(line, name, position);

                        line = line.Remove(position, "= False".Length);
                        line = line.Insert(tempPos, "! ");
                    }
                }
            }

            line = line.TrimEnd();
        }

        static void RemoveAssignedValue(ref string line)
        {
            int position = line.IndexOf('=');
            if (position > -1)
            {
                line = line.Substring(0, position).TrimEnd();
            }
        }
    }
}
