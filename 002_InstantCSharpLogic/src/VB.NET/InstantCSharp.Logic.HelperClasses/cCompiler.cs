#region "Option Handling"

public static class Compiler
{
    private static bool? optionStrict;
    private static bool? optionInfer;
    private static bool? optionCompare;


    internal static bool AssumeStrictMode
    {
        get
        {
            if (forcingOptionStrict is {})
                return (bool) forcingOptionStrict;

            if (ConversionMode.IsSnippet)
                return Options.Current.AlwaysAssumeStrict;
            
            
            return ProjectSettings.Instance.LongTargetNet && optionStrict is {} && (bool) optionStrict;
        }
    }

    internal static bool AssumeOptionInfer
    {
        get
        {
            if (forcingOptionInfer is {})
                return (bool) forcingOptionInfer;
                

            if (ConversionMode.IsSnippet)
                return Options.Current.AssumeOptionInfer;
            

            if (ProjectSettings.Instance.LongTargetNet)
            {
                if (optionInfer is {})
                    return (bool) optionInfer;


                if (ProjectSettings.Instance.OptionInferDefault)
                    return true;


                return false;
            }

            return false;
        }
    }

    internal static bool AssumeTextCompare
    {
        get
        {
            if (forcingOptionCompare is {})
                return (bool) forcingOptionCompare;

            if (ConversionMode.IsSnippet)
                return Options.Current.AssumeTextCompare;

            if (ProjectSettings.Instance.LongTargetNet && optionCompare is {} && (bool) optionCompare)
                return true;


            return false;
        }
    }

    internal static string AssumedCompareMethod
    {
        get
        {
            if (AssumeTextCompare)
                return "Microsoft.VisualBasic.CompareMethod.Text";
            else
                return "Microsoft.VisualBasic.CompareMethod.Binary";
        }
    }

    internal static void resetOptions()
    {
        optionStrict = null;
        optionInfer = null;
        optionCompare = null;
    }

    static private System.Nullable<bool> forcingOptionStrict;
    static private System.Nullable<bool> forcingOptionInfer;
    static private System.Nullable<bool> forcingOptionCompare;
    internal static void resetOptionsForConvertedFile()
    {
        forcingOptionStrict = null;
        forcingOptionInfer = null;
        forcingOptionCompare = null;
    }

    public static void DetermineOption(string line, out bool isOption)
    {
        line = line.Trim();
        
        if (Utility.StartsWith(line, "<OptionStrict") || Utility.EndsWith(line, "OptionStrict>"))
        {
            optionStrict = new System.Nullable<bool>(Utility.IndexOf(line, ">On") > -1 || Utility.IndexOf(line, "On<") > -1);
            isOption = true;
        }
        else if (Utility.StartsWith(line, "<OptionInfer") || Utility.EndsWith(line, "OptionInfer>"))
        {
            optionInfer = new System.Nullable<bool>(Utility.IndexOf(line, ">On") > -1 || Utility.IndexOf(line, "On<") > -1);
            isOption = true;
        }
        else if (Utility.StartsWith(line, "<OptionCompare") || Utility.EndsWith(line, "OptionCompare>"))
        {
            optionCompare = new System.Nullable<bool>(Utility.IndexOf(line, ">Text") > -1 || Utility.IndexOf(line, "Text<") > -1);
            isOption = true;
        }
        else if (Utility.StartsWith(line, "<OptionExplicit") || Utility.EndsWith(line, "OptionExplicit>"))
        {
            isOption = true;
        }
        else
            isOption = false;
    }

    internal static bool ProcessOptionStatement(string statement, ref bool nonOptionFound)
    {
        if (TextSearch.IsTextAt(statement, 0, "Option", true, true))
        {        
            if (TextSearch.IsTextAt(statement, 0, "OPTION STRICT", true, false))
            {
                if (Utility.EqualsIgnoreCase(statement.Trim(), "OPTION STRICT ON"))
                {
                    forcingOptionStrict =  new System.Nullable<bool>(true);
                }
                else
                {
                    forcingOptionStrict =  new System.Nullable<bool>(false);
                }
                
                return true;
            }

            if (TextSearch.IsTextAt(statement, 0, "OPTION INFER", true, false))
            {
                if (Utility.EqualsIgnoreCase(statement.Trim(), "OPTION INFER ON"))
                {
                    forcingOptionInfer =  new System.Nullable<bool>(true);
                }
                else
                {
                    forcingOptionInfer =  new System.Nullable<bool>(false);
                }

                return true;
            }

            if (TextSearch.IsTextAt(statement, 0, "OPTION EXPLICIT", true, false) ||
                TextSearch.IsTextAt(statement, 0, "OPTION INFER", true, false))
                return true;

            if (TextSearch.IsTextAt(statement, 0, "OPTION COMPARE", true, false))
            {
                if (TextSearch.Find(statement, "TEXT", 0, false) > -1)
                {
                    forcingOptionCompare = new System.Nullable<bool>(true);
                }
                else
                {
                    forcingOptionCompare = new System.Nullable<bool>(false);
                }
                
                return true;
            }
        }
        else
        {
            if (!string.IsNullOrWhiteSpace(statement))
            {
                nonOptionFound = true;
            }
        }

        return false;
    }

    #endregion "Option Handling"
}
