#region "Option Handling"

public static class _g3264
{
    /// <summary>
    /// Null means the project did not state the option; each getter then falls back to its default.
    /// </summary>
    private static bool? optionStrict;
    private static bool? optionInfer;
    private static bool? optionCompare;


    internal static bool Copyright_LorriVik_g3271
    {
        get
        {
            if (forcingOptionStrict is {})
                return (bool) forcingOptionStrict;

            if (_g5._g14)
                return Options.Copyright_LorriVik_g2561.AssumeOptionStrictOnForSnippets;
            
            
            return _g2760._g2018.IsMarked && optionStrict is {} && (bool) optionStrict;
        }
    }

    internal static bool _g3272
    {
        get
        {
            if (forcingOptionInfer is {})
                return (bool) forcingOptionInfer;
                

            if (_g5._g14)
                return Options.Copyright_LorriVik_g2561.AssumeOptionInferOnForSnippets;
            

            // In a marked project without an explicit OptionInfer setting, SDK-style projects
            // default to true and others to false.
            if (_g2760._g2018.IsMarked)
            {
                if (optionInfer is {})
                    return (bool) optionInfer;


                if (_g2760._g2018.IsSdkStyle)
                    return true;


                return false;
            }

            return false;
        }
    }

    internal static bool _g3273
    {
        get
        {
            if (forcingOptionCompare is {})
                return (bool) forcingOptionCompare;

            if (_g5._g14)
                return Options.Copyright_LorriVik_g2561.AssumeOptionCompareTextForSnippets;

            if (_g2760._g2018.IsMarked && optionCompare is {} && (bool) optionCompare)
                return true;


            return false;
        }
    }

    internal static string AssumedCompareMethod
    {
        get
        {
            if (_g3273)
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

    /// <summary>
    /// Set from Option statements in the source file. When set, they override project and snippet
    /// settings.
    /// </summary>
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
        
        // A line is recognised by the tag text "<OptionStrict" or "OptionStrict>". The value is On
        // when ">On" or "On<" appears, so "<OptionStrict>On</OptionStrict>" gives true and an Off
        // value gives false.
        if (_g558._g565(line, "<OptionStrict") || _g558._g567(line, "OptionStrict>"))
        {
            optionStrict = new System.Nullable<bool>(_g558._g569(line, ">On") > -1 || _g558._g569(line, "On<") > -1);
            isOption = true;
        }
        else if (_g558._g565(line, "<OptionInfer") || _g558._g567(line, "OptionInfer>"))
        {
            optionInfer = new System.Nullable<bool>(_g558._g569(line, ">On") > -1 || _g558._g569(line, "On<") > -1);
            isOption = true;
        }
        else if (_g558._g565(line, "<OptionCompare") || _g558._g567(line, "OptionCompare>"))
        {
            // For Compare, true means Text, detected by ">Text" or "Text<".
            optionCompare = new System.Nullable<bool>(_g558._g569(line, ">Text") > -1 || _g558._g569(line, "Text<") > -1);
            isOption = true;
        }
        else if (_g558._g565(line, "<OptionExplicit") || _g558._g567(line, "OptionExplicit>"))
        {
            // OptionExplicit is recognised as an option line but its value is not stored.
            isOption = true;
        }
        else
            isOption = false;
    }

    /// <summary>
    /// Returns true when the statement is a recognised Option statement, recording any Strict,
    /// Infer or Compare value. A non-blank statement not starting with "Option" sets
    /// nonOptionFound, which is never cleared here.
    /// </summary>
    internal static bool Copyright_LorriVik_g3276(string statement, ref bool nonOptionFound)
    {
        if (_g1575.Copyright_LorriVik_g1591(statement, 0, "Option", true, true))
        {        
            if (_g1575.Copyright_LorriVik_g1591(statement, 0, "OPTION STRICT", true, false))
            {
                // Anything other than "OPTION STRICT ON", for example "Option Strict Off", records
                // false. Infer is handled the same way.
                if (_g558.Copyright_LorriVik_g561(statement.Trim(), "OPTION STRICT ON"))
                {
                    forcingOptionStrict =  new System.Nullable<bool>(true);
                }
                else
                {
                    forcingOptionStrict =  new System.Nullable<bool>(false);
                }
                
                return true;
            }

            if (_g1575.Copyright_LorriVik_g1591(statement, 0, "OPTION INFER", true, false))
            {
                if (_g558.Copyright_LorriVik_g561(statement.Trim(), "OPTION INFER ON"))
                {
                    forcingOptionInfer =  new System.Nullable<bool>(true);
                }
                else
                {
                    forcingOptionInfer =  new System.Nullable<bool>(false);
                }

                return true;
            }

            if (_g1575.Copyright_LorriVik_g1591(statement, 0, "OPTION EXPLICIT", true, false) ||
                _g1575.Copyright_LorriVik_g1591(statement, 0, "OPTION INFER", true, false))
                return true;

            if (_g1575.Copyright_LorriVik_g1591(statement, 0, "OPTION COMPARE", true, false))
            {
                // Compare records true when "TEXT" appears anywhere in the statement and false
                // otherwise, such as for Binary.
                if (_g1575._g1614(statement, "TEXT", 0, false) > -1)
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

        // An Option statement of an unrecognised kind returns false without setting
        // nonOptionFound.
        return false;
    }

    #endregion "Option Handling"
}
