internal static partial class ProcessCommon
{

    #region Function Modifiers

    private static void ConvertIsNumeric(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Information.IsNumeric".Length)
            return;

        int i = -1;

        while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Information.IsNumeric", i + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;


            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Information.IsNumeric".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Information.IsNumeric".Length;

                string argument = ArgumentParser.GetArgument(str, j);
                if (argument.Length == 0)
                    continue;
                if (TextSearch.SplitArguments(argument, ',', false).Count != 1)
                    continue;


                str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Information.IsNumeric".Length, HelperClasses.NumericHelperClassName + ".IsNumeric");
                UpgradeIssues.AddIssue(UpgradeIssueId.NumericHelper);
            }
        }
    }

    private static void ConvertIsDate(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Information.IsDate".Length)
            return;

        int i = -1;

        while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Information.IsDate", i + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;
            
            
            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Information.IsDate".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Information.IsDate".Length;

                string argument = ArgumentParser.GetArgument(str, j);
                if (argument.Length == 0)
                    continue;
                if (TextSearch.SplitArguments(argument, ',', false).Count != 1)
                    continue;


                str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Information.IsDate".Length, HelperClasses.DateHelperClassName + ".IsDate");
                UpgradeIssues.AddIssue(UpgradeIssueId.DateHelper);
            }
        }
    }

    private static bool ConvertIsDBNull(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Information.IsDBNull".Length)
            return false;

        bool foundIssue = false;
        int i = str.Length;
        while ((i > 0) && (i = TextSearch.FindReverse(str, "Microsoft.VisualBasic.Information.IsDBNull", i - 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return false;
            

            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Information.IsDBNull".Length) == '(')
            {
                str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Information.IsDBNull".Length, "System.Convert.IsDBNull");
                foundIssue = true;
            }
        }

        return foundIssue;
    }

    #endregion Function Modifiers

    #region Environ Functions

    private static void ConvertEnviron(ref string str)
    {
        if (str.IndexOf('(') == -1)
            return;
        if (str.IndexOf('.') == -1)
            return;


        if (str.Length < "Microsoft.VisualBasic.Interaction.Environ".Length)
            return;

        int index = -1;

        while ((str.Length > (index + 1)) && (index = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Interaction.Environ", index + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;

                
            if (TextSearch.CharAt(str, index + "Microsoft.VisualBasic.Interaction.Environ".Length) == '(')
            {
                int argBegin = index + "Microsoft.VisualBasic.Interaction.Environ".Length;

                string argument = ArgumentParser.GetArgument(str, argBegin);
                if (argument.Length == 0)
                    continue;
                if (TextSearch.SplitArguments(argument, ',', false).Count != 1)
                    continue;
                if (!Expressions.IsVariableModifier(argument))
                    continue;


                str = Utility.ReplaceString(str, index, "Microsoft.VisualBasic.Interaction.Environ".Length, "System.Environment.GetEnvironmentVariable");
            }
        }
    }

    private static void ConvertCreateObject(ref string str)
    {
        if (str.IndexOf('(') == -1)
            return;
        if (str.IndexOf('.') == -1)
            return;


        if (str.Length < "Microsoft.VisualBasic.Interaction.CreateObject".Length)
            return;

        int iStart = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Interaction.CreateObject", 0, false);
                                                
        if (iStart > -1)
        {
            if (TextSearch.CharAt(str, iStart + "Microsoft.VisualBasic.Interaction.CreateObject".Length) == '(')
            {
                int indexOfBeginQuote = str.IndexOf('(', iStart);
                int indexOfEndQuote = ArgumentParser.FindCorrespondingCloseBrace(str, indexOfBeginQuote);

                if (indexOfEndQuote > -1)
                {
                    string typeData = ArgumentParser.GetArgument(str, indexOfBeginQuote, indexOfEndQuote);
                    str = Utility.ReplaceString(str, iStart, indexOfEndQuote + 1 - iStart, "System.Activator.CreateInstance(System.Type.GetTypeFromProgID(" + typeData + "))");
                }
            }
        }
    }

    #endregion Environ Functions

    #region Conversion
    
    private static void ConvertVal(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Conversion.Val".Length)
            return;

        int i = -1;

        while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Conversion.Val", i + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;
            
            
            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Conversion.Val".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Conversion.Val".Length;

                string argument = ArgumentParser.GetArgument(str, j);
                if (argument.Length == 0)
                    continue;
                if (TextSearch.SplitArguments(argument, ',', false).Count != 1)
                    continue;


                str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Conversion.Val".Length, HelperClasses.NumericHelperClassName + ".Val");
                UpgradeIssues.AddIssue(UpgradeIssueId.NumericHelper);
            }
        }
    }

    private static void ConvertStrReverse(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Strings.StrReverse".Length)
            return;

        int i = -1;

        while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Strings.StrReverse", i + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;
            
            
            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Strings.StrReverse".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Strings.StrReverse".Length;

                string argument = ArgumentParser.GetArgument(str, j);
                if (argument.Length == 0)
                    continue;
                if (TextSearch.SplitArguments(argument, ',', false).Count != 1)
                    continue;


                str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Strings.StrReverse".Length, HelperClasses.ConversionHelperClassName + ".StrReverse");
                UpgradeIssues.AddIssue(UpgradeIssueId.ConversionHelper);
            }
        }
    }

    private static void ConvertLSetAndRSet(ref string str)
    {
        if (str.Length > "Microsoft.VisualBasic.Strings.LSet".Length)
        {
            int i = -1;
            while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Strings.LSet", i + 1, false)) > -1)
            {
                if (AppCore.isAborted)
                    return;
                
                
                if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Strings.LSet".Length) == '(')
                {
                    int j = i + "Microsoft.VisualBasic.Strings.LSet".Length;

                    string argument = ArgumentParser.GetArgument(str, j);
                    if (argument.Length == 0)
                        continue;
                    if (TextSearch.SplitArguments(argument, ',', false).Count != 2)
                        continue;


                    str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Strings.LSet".Length, HelperClasses.ConversionHelperClassName + ".LSet");
                    UpgradeIssues.AddIssue(UpgradeIssueId.ConversionHelper);
                }
            }
        }

        if (str.Length > "Microsoft.VisualBasic.Strings.RSet".Length)
        {
            int i = -1;
            while ((i = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.Strings.RSet", i + 1, false)) > -1)
            {
                if (AppCore.isAborted)
                    return;
                
                
                if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Strings.RSet".Length) == '(')
                {
                    int j = i + "Microsoft.VisualBasic.Strings.RSet".Length;

                    string argument = ArgumentParser.GetArgument(str, j);
                    if (argument.Length == 0)
                        continue;
                    if (TextSearch.SplitArguments(argument, ',', false).Count != 2)
                        continue;

                    
                    str = Utility.ReplaceString(str, i, "Microsoft.VisualBasic.Strings.RSet".Length, HelperClasses.ConversionHelperClassName + ".RSet");
                    UpgradeIssues.AddIssue(UpgradeIssueId.ConversionHelper);
                }
            }
        }
    }

    #endregion Conversion

    #region String Functions

    private static bool ConvertJoin(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Strings.Join".Length)
            return false;

        bool foundIssue = false;
        int i = str.Length;
        while ((i > 0) && (i = TextSearch.FindReverse(str, "Microsoft.VisualBasic.Strings.Join", i - 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return false;
            

            if (TextSearch.CharAt(str, i + "Microsoft.VisualBasic.Strings.Join".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Strings.Join".Length;
                int indexOfEndQuote = ArgumentParser.FindCorrespondingCloseBrace(str, j);
                if (indexOfEndQuote == -1)
                    return false;

                string argument = ArgumentParser.GetArgument(str, j, indexOfEndQuote);
                if (argument.Length == 0)
                    continue;

                System.Collections.Generic.List<string> argumentArray = TextSearch.SplitArguments(argument, ',', false);
                if (argumentArray.Count != 1 && argumentArray.Count != 2)
                    continue;

                string arg1 = argumentArray[0].Trim();
                string arg2;
                if (argumentArray.Count == 2)
                    arg2 = argumentArray[1].Trim();
                else
                    arg2 = "\" \"";
                
                string str3 = arg2 + ", " + arg1;
                str = Utility.ReplaceString(str, i, indexOfEndQuote + 1 - i, "string.Join(" + str3 + ")");
                foundIssue = true;
            }
        }

        return foundIssue;
    }

    private static void ConvertDateDiff(ref string str)
    {
        if ((str.IndexOf('(') == -1))
            return;

        if (str.Length < "Microsoft.VisualBasic.DateAndTime.DateDiff".Length)
            return;

        int index = -1;

        while ((index = TextSearch.FindIdentifier(str, "Microsoft.VisualBasic.DateAndTime.DateDiff", index + 1, false)) > -1)
        {
            if (AppCore.isAborted)
                return;
                

            if (TextSearch.CharAt(str, index + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length) == '(')
            {
                int argumentsBeginningBrace = index + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length;

                string argument = ArgumentParser.GetArgument(str, argumentsBeginningBrace);
                if (argument.Length == 0)
                    continue;

                System.Collections.Generic.List<string> arguments = TextSearch.SplitArguments(argument, ',', false);
                if (arguments.Count != 3)
                    continue;


                string interval;

                switch (arguments[0].Trim())
                {
                    case "\"d\"":
                    case "\"D\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Day";
                        break;
                    case "\"y\"":
                    case "\"Y\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.DayOfYear";
                        break;
                    case "\"h\"":
                    case "\"H\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Hour";
                        break;
                    case "\"n\"":
                    case "\"N\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Minute";
                        break;
                    case "\"m\"":
                    case "\"M\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Month";
                        break;
                    case "\"q\"":
                    case "\"Q\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Quarter";
                        break;
                    case "\"s\"":
                    case "\"S\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Second";
                        break;
                    case "\"w\"":
                    case "\"W\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Weekday";
                        break;
                    case "\"ww\"":
                    case "\"WW\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.WeekOfYear";
                        break;
                    case "\"yyyy\"":
                    case "\"YYYY\"":
                        interval = HelperClasses.DateHelperClassName + ".DateInterval.Year";
                        break;
                    default:
                        interval = TextSearch.ReplaceText(arguments[0].Trim(), "Microsoft.VisualBasic.DateInterval", HelperClasses.DateHelperClassName + ".DateInterval", true, false);
                        break;
                }

                string newArgs = "(" + interval;
                for (int i = 1; i < 3; i++)
                {
                    newArgs += ", ";
                    newArgs += arguments[i].Trim();
                }
                newArgs += ")";
                
                int argsEnd = ArgumentParser.FindCorrespondingCloseBrace(str, argumentsBeginningBrace);

                str = Utility.ReplaceString(str, index, argsEnd + 1 - index, HelperClasses.DateHelperClassName + ".DateDiff" + newArgs);
                UpgradeIssues.AddIssue(UpgradeIssueId.DateHelper);
            }
        }
    }
    #endregion String Functions

    #region Modifier Functions

    private sealed class ModifierFinder
    {
        private readonly string fullClassName;
        private readonly MatchCriteria criteria;
        private readonly bool strictSearch;

        public string Modifier { get; }

        public string VBNetClass { get; }


        public ModifierFinder(string modifier, string vbNetClass,
            int min, int max, bool method, bool fullParse,
            bool strictSearch = false)
        {
            this.Modifier = modifier;
            this.fullClassName = "Microsoft.VisualBasic." + vbNetClass;
            this.VBNetClass = vbNetClass;
            this.strictSearch = strictSearch;

            this.criteria = new MatchCriteria(modifier, method, false, fullParse, min, max, false, true, false);

            if (fullParse)
                this.possibleLocations = MemberLocations.Properties;
            else
                this.possibleLocations = MemberLocations.Methods;

        }

        public ModifierFinder(string modifier, string vbNetClass)
        {
            this.Modifier = modifier;
            this.fullClassName = "Microsoft.VisualBasic." + vbNetClass;
            this.VBNetClass = vbNetClass;

            this.possibleLocations = MemberLocations.Fields;
        }

        private readonly MemberLocations possibleLocations;
        public bool IsModifierMatch(string member)
        {
            if(possibleLocations == MemberLocations.Fields)
            {
                if (Modifier == member)
                    return true;
                else if (member.IndexOf('.') > -1)
                {
                    if (this.fullClassName + "." + Modifier == member || 
                        Utility.EndsWithIgnoreCase(this.fullClassName + "." + Modifier, "." + member))
                        return true;
                }
            }

            return false;
        }

        public void Convert(ref string str, bool classScoped)
        {
            int i = str.Length;
            while ((i > 0) && (i = TextSearch.FindIdentifierReverse(str, this.Modifier, i - 1, false)) > -1)
            {
                if (AppCore.isAborted)
                    return;
                

                int start;
                int end;
                string variable;

                if (MemberReferences.IsMemberReferenceAtPos(str, i, out end))
                {
                    variable = VariableResolver.GetMemberReferenceAtPos(str, i);

                    if (Utility.EqualsIgnoreCase(variable, this.fullClassName))
                        continue;

                    start = Utility.LastIndexOf(str, variable, i - 1);
                }
                else
                {
                    if ((this.VBNetClass == "ControlChars" && !ProcessCommon.ControlCharsRemoved) ||
                        (this.VBNetClass == "FileIO.FileSystem" && !ProcessCommon.FileIORemoved))
                        continue;
                    else if (VBLibraryInfo.Instance.IsLibraryFunction(this.Modifier) ||
                        VBLibraryInfo.Instance.IsLibraryConstant(this.Modifier) ||
                        VBLibraryInfo.Instance.isLibraryEvent(this.Modifier) ||
                        IsLambdaParameter(str, this.Modifier) ||
                        TextSearch.IsTextAt(str, i + this.Modifier.Length, " In ", false, true))
                        continue;

                    start = i;
                    
                    variable = "";
                }

                if (Utility.EqualsIgnoreCase(str, this.Modifier))
                    str = this.fullClassName + "." + this.Modifier;
                else if (!VariableResolver.ReplaceVariableInFunctionCall(str, i, this.Modifier, variable, false, classScoped, CodeSource.CustomAssemblyCode, MemberScope.Global, this.criteria, null, false, false, false, false))
                    ReplaceVariable(ref str, start, variable, this.VBNetClass, this.Modifier, this.fullClassName + "." + this.Modifier);
            }
        }

        public void ConvertProperty(ref string str, bool classScoped)
        {
            int i = str.Length;
            while ((i > 0) && (i = TextSearch.FindIdentifierReverse(str, this.Modifier, i - 1, false)) > -1)
            {
                if (AppCore.isAborted)
                    return;
                

                int start;
                int end;
                string variable;

                if (MemberReferences.IsMemberReferenceAtPos(str, i, out end))
                {
                    variable = VariableResolver.GetMemberReferenceAtPos(str, i);

                    if (Utility.EqualsIgnoreCase(variable, this.fullClassName))
                        continue;

                    start = Utility.LastIndexOf(str, variable, i - 1);
                }
                else
                {
                    if (VBLibraryInfo.Instance.IsLibraryFunction(this.Modifier) ||
                        VBLibraryInfo.Instance.IsLibraryConstant(this.Modifier) ||
                        VBLibraryInfo.Instance.isLibraryEvent(this.Modifier) ||
                        IsLambdaParameter(str, this.Modifier))
                        continue;
                    
                    start = i;
                    
                    variable = "";
                }

                if (Utility.EqualsIgnoreCase(str, this.Modifier))
                    str = this.fullClassName + "." + this.Modifier;
                else if (!VariableResolver.ReplaceVariableInFunctionCall(str, i, this.Modifier, variable, true, classScoped, CodeSource.CustomAssemblyCode, MemberScope.Global, null, null, false, false, false, false))
                    ReplaceVariable(ref str, start, variable, this.VBNetClass, this.Modifier, this.fullClassName + "." + this.Modifier);
            }
        }

        public void ConvertMethod(ref string str, bool classScoped)
        {
            if (this.criteria.MinArguments > 0 && str.IndexOf('(') == -1)
                return;

            int i = str.Length;
            while ((i > 0) && (i = TextSearch.FindIdentifierReverse(str, this.Modifier, i - 1, this.strictSearch)) > -1)
            {
                if (AppCore.isAborted)
                    return;
                

                int start;
                int end;
                string variable;

                if (MemberReferences.IsMemberReferenceAtPos(str, i, out end))
                {
                    variable = VariableResolver.GetMemberReferenceAtPos(str, i);

                    if (Utility.EqualsIgnoreCase(variable, this.fullClassName))
                        continue;

                    start = Utility.LastIndexOf(str, variable, i - 1);
                }
                else
                {
                    if (this.VBNetClass == "FileIO.FileSystem" && !ProcessCommon.FileIORemoved)
                        continue;
                    else if (VBLibraryInfo.Instance.IsLibraryFunction(this.Modifier) ||
                        VBLibraryInfo.Instance.IsLibraryMember(this.Modifier) ||
                        VBLibraryInfo.Instance.IsLibraryConstant(this.Modifier) ||
                        VBLibraryInfo.Instance.isLibraryEvent(this.Modifier) ||
                        TextSearch.IsTextAt(str, i + this.Modifier.Length, " In ", false, true))
                        continue;

                    start = i;
                    
                    variable = "";
                }

                if (this.Modifier != "Mid" || (start != 0 && !string.IsNullOrWhiteSpace(str.Substring(0, start))))
                {
                    bool hasArguments = TextSearch.CharAt(str, i + this.Modifier.Length) == '(';
                    if (str.Substring(i, this.Modifier.Length) == this.Modifier || hasArguments)
                    {
                        if (!VariableResolver.ReplaceVariableInFunctionCall(str, i, this.Modifier, variable, false, classScoped, CodeSource.CustomAssemblyCode, MemberScope.Global, this.criteria, null, false, false, false, false))
                        {
                            string replacement;
                            if (hasArguments)
                                replacement = this.fullClassName + "." + this.Modifier;
                            else
                                replacement = this.fullClassName + "." + this.Modifier + "()";

                            ReplaceVariable(ref str, start, variable, this.VBNetClass, this.Modifier, replacement);
                        }
                    }
                }
            }
        }

        
        private static void ReplaceVariable(ref string str, int start, string var, string vbNetClass, string mod, string newmod)
        {
            if (var.Length == 0)
            {
                str = Utility.ReplaceString(str, start, mod.Length, newmod);
                return;
            }

            if (var.IndexOf('.') > -1 && Utility.EqualsIgnoreCase(var, "Microsoft.VisualBasic"))
            {
                str = Utility.ReplaceString(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (Utility.EqualsIgnoreCase(var, vbNetClass))
            {
                str = Utility.ReplaceString(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (var.IndexOf('.') > -1 && Utility.EqualsIgnoreCase(var, "VisualBasic." + vbNetClass))
            {
                str = Utility.ReplaceString(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (Utility.EqualsIgnoreCase(var, "VisualBasic"))
            {
                str = Utility.ReplaceString(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (vbNetClass.IndexOf('.') > -1 && Utility.EndsWithIgnoreCase(vbNetClass, "." + var))
            {
                str = Utility.ReplaceString(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }
        }

        private static bool IsLambdaParameter(string str, string name)
        {
            int i = -1;
            while ((i = TextSearch.Find(str, "=>", i + 1, true)) > -1)
            {
                if (i > 0 && TextSearch.PreviousNonBlankChar(str, i - 1) == ')')
                {
                    int lastBrack = str.LastIndexOf(')', i - 1);
                    int firstBrack = ArgumentParser.SeekCorrespondingOpenBrace(str, lastBrack);

                    if (firstBrack > -1)
                    {
                        string parameters = ArgumentParser.GetArgument(str, firstBrack, lastBrack);
                        if (parameters.Length > 0)
                            foreach (string parameter in TextSearch.SplitArguments(parameters, ',', false))
                                if (Utility.EqualsIgnoreCase(parameter, name))
                                    return true;
                    }
                }
            }

            return false;
        }
    }

    #endregion Modifier Functions
}
