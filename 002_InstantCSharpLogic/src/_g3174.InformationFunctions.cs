internal static partial class _g3174
{

    #region Function Modifiers

    private static void ConvertIsNumeric(ref string str)
    {
        // Skips statements shorter than the qualified name, since none of them can contain it.
        if (str.Length < "Microsoft.VisualBasic.Information.IsNumeric".Length)
            return;

        // i holds the index of the last match, and each search starts at i + 1. After a rewrite,
        // the search resumes just past where the replaced name began.
        int i = -1;

        while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Information.IsNumeric", i + 1, false)) > -1)
        {
            // Returns at once when AppCore._g43 is set, leaving any rewrites made so far in str.
            if (AppCore._g43)
                return;


            // Only call sites count: the name must be followed by an opening parenthesis, so a
            // bare reference is left alone.
            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Information.IsNumeric".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Information.IsNumeric".Length;

                // Reads the argument text of the call starting at the parenthesis position j. An
                // empty argument list or one that splits into more than one comma-separated part
                // is skipped, so only single-argument calls are rewritten.
                string argument = _g290._g292(str, j);
                if (argument.Length == 0)
                    continue;
                if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                    continue;


                // Replaces only the qualified name, keeping the parenthesised argument. For
                // example, Microsoft.VisualBasic.Information.IsNumeric(x) becomes the numeric
                // helper's IsNumeric(x). The helper class is then registered so that it is emitted
                // with the output.
                str = _g558._g563(str, i, "Microsoft.VisualBasic.Information.IsNumeric".Length, HelperClasses.NumericHelperClassName + ".IsNumeric");
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.NumericHelper);
            }
        }
    }

    private static void ConvertIsDate(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Information.IsDate".Length)
            return;

        int i = -1;

        while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Information.IsDate", i + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;
            
            
            // Same pattern as the IsNumeric rewrite: a single-argument call is redirected to the
            // date helper's IsDate, and the date helper is registered.
            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Information.IsDate".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Information.IsDate".Length;

                string argument = _g290._g292(str, j);
                if (argument.Length == 0)
                    continue;
                if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                    continue;


                str = _g558._g563(str, i, "Microsoft.VisualBasic.Information.IsDate".Length, HelperClasses.DateHelperClassName + ".IsDate");
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.DateHelper);
            }
        }
    }

    /// <summary>
    /// Returns true when at least one call was redirected. The caller can use that result, while
    /// str carries the rewritten text.
    /// </summary>
    private static bool ConvertIsDBNull(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Information.IsDBNull".Length)
            return false;

        bool foundIssue = false;
        // Searches backward from the end with _g1619, so a rewrite never shifts the positions of
        // matches still to be visited. The i > 0 guard stops the loop once the start of the string
        // is reached.
        int i = str.Length;
        while ((i > 0) && (i = _g1575._g1619(str, "Microsoft.VisualBasic.Information.IsDBNull", i - 1, false)) > -1)
        {
            if (AppCore._g43)
                return false;
            

            // Unlike the forward rewrites, the argument is not inspected; any call form is mapped
            // directly to System.Convert.IsDBNull.
            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Information.IsDBNull".Length) == '(')
            {
                str = _g558._g563(str, i, "Microsoft.VisualBasic.Information.IsDBNull".Length, "System.Convert.IsDBNull");
                foundIssue = true;
            }
        }

        return foundIssue;
    }

    #endregion Function Modifiers

    #region Environ Functions

    private static void ConvertEnviron(ref string str)
    {
        // Cheap exits: a call needs both a parenthesis and a dot in its qualified name.
        if (str.IndexOf('(') == -1)
            return;
        if (str.IndexOf('.') == -1)
            return;


        if (str.Length < "Microsoft.VisualBasic.Interaction.Environ".Length)
            return;

        int index = -1;

        // The length guard keeps the next search start inside the string after a match near its
        // end.
        while ((str.Length > (index + 1)) && (index = _g1575._g1617(str, "Microsoft.VisualBasic.Interaction.Environ", index + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;

                
            if (_g1575._g1630(str, index + "Microsoft.VisualBasic.Interaction.Environ".Length) == '(')
            {
                int argBegin = index + "Microsoft.VisualBasic.Interaction.Environ".Length;

                // Besides requiring exactly one argument, the call is rewritten only when
                // _g1442._g1487 accepts the argument text.
                string argument = _g290._g292(str, argBegin);
                if (argument.Length == 0)
                    continue;
                if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                    continue;
                if (!_g1442._g1487(argument))
                    continue;


                // Only the qualified name changes, so Environ(x) becomes
                // System.Environment.GetEnvironmentVariable(x) with its argument untouched.
                str = _g558._g563(str, index, "Microsoft.VisualBasic.Interaction.Environ".Length, "System.Environment.GetEnvironmentVariable");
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

        // Unlike the loops above, only the first occurrence in the statement is examined and
        // rewritten.
        int iStart = _g1575._g1617(str, "Microsoft.VisualBasic.Interaction.CreateObject", 0, false);
                                                
        if (iStart > -1)
        {
            if (_g1575._g1630(str, iStart + "Microsoft.VisualBasic.Interaction.CreateObject".Length) == '(')
            {
                // Despite its name, indexOfBeginQuote is the opening parenthesis of the call, and
                // indexOfEndQuote is its matching closing parenthesis found by _g295; -1 means
                // none was found, and the statement is left unchanged.
                int indexOfBeginQuote = str.IndexOf('(', iStart);
                int indexOfEndQuote = _g290._g295(str, indexOfBeginQuote);

                if (indexOfEndQuote > -1)
                {
                    // The whole call, from the name through the closing parenthesis, is replaced,
                    // which is why the length is indexOfEndQuote + 1 - iStart. The argument text
                    // is wrapped, so CreateObject("A.B") becomes
                    // System.Activator.CreateInstance(System.Type.GetTypeFromProgID("A.B")).
                    string typeData = _g290._g292(str, indexOfBeginQuote, indexOfEndQuote);
                    str = _g558._g563(str, iStart, indexOfEndQuote + 1 - iStart, "System.Activator.CreateInstance(System.Type.GetTypeFromProgID(" + typeData + "))");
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

        while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Conversion.Val", i + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;
            
            
            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Conversion.Val".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Conversion.Val".Length;

                string argument = _g290._g292(str, j);
                if (argument.Length == 0)
                    continue;
                if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                    continue;


                // Single-argument Val calls go to the numeric helper's Val, and the numeric helper
                // is registered.
                str = _g558._g563(str, i, "Microsoft.VisualBasic.Conversion.Val".Length, HelperClasses.NumericHelperClassName + ".Val");
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.NumericHelper);
            }
        }
    }

    /// <summary>
    /// Rewrites single-argument Microsoft.VisualBasic.Strings.StrReverse calls to the conversion
    /// helper's StrReverse, using the same forward search as IsNumeric, and registers the
    /// conversion helper.
    /// </summary>
    private static void Copyright_LorriVik_g3261(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Strings.StrReverse".Length)
            return;

        int i = -1;

        while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Strings.StrReverse", i + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;
            
            
            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Strings.StrReverse".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Strings.StrReverse".Length;

                string argument = _g290._g292(str, j);
                if (argument.Length == 0)
                    continue;
                if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 1)
                    continue;


                str = _g558._g563(str, i, "Microsoft.VisualBasic.Strings.StrReverse".Length, HelperClasses.ConversionHelperClassName + ".StrReverse");
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ConversionHelper);
            }
        }
    }

    /// <summary>
    /// Handles LSet, then RSet, in two independent passes over the same string. Both passes require
    /// exactly two arguments and only swap the qualified name for the conversion helper's method of
    /// the same name.
    /// </summary>
    private static void _g3262(ref string str)
    {
        if (str.Length > "Microsoft.VisualBasic.Strings.LSet".Length)
        {
            int i = -1;
            while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Strings.LSet", i + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;
                
                
                if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Strings.LSet".Length) == '(')
                {
                    int j = i + "Microsoft.VisualBasic.Strings.LSet".Length;

                    string argument = _g290._g292(str, j);
                    if (argument.Length == 0)
                        continue;
                    // A call with any other argument count is left as written.
                    if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 2)
                        continue;


                    str = _g558._g563(str, i, "Microsoft.VisualBasic.Strings.LSet".Length, HelperClasses.ConversionHelperClassName + ".LSet");
                    HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ConversionHelper);
                }
            }
        }

        // Runs on the string as already rewritten by the LSet pass.
        if (str.Length > "Microsoft.VisualBasic.Strings.RSet".Length)
        {
            int i = -1;
            while ((i = _g1575._g1617(str, "Microsoft.VisualBasic.Strings.RSet", i + 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;
                
                
                if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Strings.RSet".Length) == '(')
                {
                    int j = i + "Microsoft.VisualBasic.Strings.RSet".Length;

                    string argument = _g290._g292(str, j);
                    if (argument.Length == 0)
                        continue;
                    if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count != 2)
                        continue;

                    
                    str = _g558._g563(str, i, "Microsoft.VisualBasic.Strings.RSet".Length, HelperClasses.ConversionHelperClassName + ".RSet");
                    HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ConversionHelper);
                }
            }
        }
    }

    #endregion Conversion

    #region String Functions

    /// <summary>
    /// Rewrites Join calls into string.Join with the arguments reversed. It returns true if at
    /// least one call was rewritten, and false on early exit.
    /// </summary>
    private static bool _g3263(ref string str)
    {
        if (str.Length < "Microsoft.VisualBasic.Strings.Join".Length)
            return false;

        bool foundIssue = false;
        int i = str.Length;
        // Backward search, so replacing a whole call, which changes the string's length, does not
        // disturb positions earlier in the string that are still to be searched.
        while ((i > 0) && (i = _g1575._g1619(str, "Microsoft.VisualBasic.Strings.Join", i - 1, false)) > -1)
        {
            if (AppCore._g43)
                return false;
            

            if (_g1575._g1630(str, i + "Microsoft.VisualBasic.Strings.Join".Length) == '(')
            {
                int j = i + "Microsoft.VisualBasic.Strings.Join".Length;
                // Finds the parenthesis matching the one after the name. If it is missing, the
                // method returns false at once, even when earlier calls were already rewritten in
                // str.
                int indexOfEndQuote = _g290._g295(str, j);
                if (indexOfEndQuote == -1)
                    return false;

                string argument = _g290._g292(str, j, indexOfEndQuote);
                if (argument.Length == 0)
                    continue;

                System.Collections.Generic.List<string> argumentArray = _g1575.Copyright_LorriVik_g1611(argument, ',', false);
                // Join accepts the array alone or the array plus a separator. Any other count is
                // skipped.
                if (argumentArray.Count != 1 && argumentArray.Count != 2)
                    continue;

                string arg1 = argumentArray[0].Trim();
                string arg2;
                if (argumentArray.Count == 2)
                    arg2 = argumentArray[1].Trim();
                else
                    arg2 = "\" \"";
                
                // string.Join takes the separator first. For example, Join(names, ",") becomes
                // string.Join(",", names), and Join(names) becomes string.Join(" ", names).
                string str3 = arg2 + ", " + arg1;
                str = _g558._g563(str, i, indexOfEndQuote + 1 - i, "string.Join(" + str3 + ")");
                foundIssue = true;
            }
        }

        return foundIssue;
    }

    /// <summary>
    /// Rewrites three-argument DateDiff calls to the date helper's DateDiff and maps the interval
    /// argument to the helper's DateInterval members.
    /// </summary>
    private static void Copyright_LorriVik_g2701(ref string str)
    {
        if ((str.IndexOf('(') == -1))
            return;

        if (str.Length < "Microsoft.VisualBasic.DateAndTime.DateDiff".Length)
            return;

        int index = -1;

        while ((index = _g1575._g1617(str, "Microsoft.VisualBasic.DateAndTime.DateDiff", index + 1, false)) > -1)
        {
            if (AppCore._g43)
                return;
                

            if (_g1575._g1630(str, index + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length) == '(')
            {
                int argumentsBeginningBrace = index + "Microsoft.VisualBasic.DateAndTime.DateDiff".Length;

                string argument = _g290._g292(str, argumentsBeginningBrace);
                if (argument.Length == 0)
                    continue;

                System.Collections.Generic.List<string> arguments = _g1575.Copyright_LorriVik_g1611(argument, ',', false);
                // Only the three-argument form is handled, with the interval, the first date and
                // the second date. Calls with optional extra arguments are skipped.
                if (arguments.Count != 3)
                    continue;


                string interval;

                // Quoted interval codes are matched in lower or upper case only, not mixed case.
                // Note that "y" maps to DayOfYear while "yyyy" maps to Year, and "n" is minutes
                // while "m" is months.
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
                        // Any other interval expression is kept, with a
                        // Microsoft.VisualBasic.DateInterval prefix inside it redirected to the
                        // helper's DateInterval.
                        interval = _g1575._g1608(arguments[0].Trim(), "Microsoft.VisualBasic.DateInterval", HelperClasses.DateHelperClassName + ".DateInterval", true, false);
                        break;
                }

                // Rebuilds the argument list from the mapped interval and the two trimmed date
                // arguments. For example, DateDiff("d", a, b) becomes the date helper's
                // DateDiff(…DateInterval.Day, a, b).
                string newArgs = "(" + interval;
                for (int i = 1; i < 3; i++)
                {
                    newArgs += ", ";
                    newArgs += arguments[i].Trim();
                }
                newArgs += ")";
                
                // The span from the name through the matching closing parenthesis is replaced as a
                // whole, since the arguments were rebuilt.
                int argsEnd = _g290._g295(str, argumentsBeginningBrace);

                str = _g558._g563(str, index, argsEnd + 1 - index, HelperClasses.DateHelperClassName + ".DateDiff" + newArgs);
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.DateHelper);
            }
        }
    }
    #endregion String Functions

    #region Modifier Functions

    /// <summary>
    /// Describes one Visual Basic runtime member, its simple name plus its class under
    /// Microsoft.VisualBasic, and rewrites references to it into the fully qualified form. Field
    /// entries are used for name matching, and the Convert, ConvertProperty and ConvertMethod
    /// variants perform the rewriting.
    /// </summary>
    private sealed class _g3175
    {
        private readonly string fullClassName;
        /// <summary>
        /// Matching criteria passed to MethodReferenceMatcher.ShouldExclude by Convert and
        /// ConvertMethod; it is left unset by the field constructor.
        /// </summary>
        private readonly Copyright_LorriVik_g346 criteria;
        /// <summary>
        /// Passed as the flag argument of _g1620 in ConvertMethod only; the other conversions
        /// search with false.
        /// </summary>
        private readonly bool strictSearch;

        public string Modifier { get; }

        public string VBNetClass { get; }


        /// <summary>
        /// Constructor for method and property entries. min and max, together with method and
        /// fullParse, go into the criteria. fullParse also decides the recorded location:
        /// Properties when set, Methods otherwise.
        /// </summary>
        public _g3175(string modifier, string vbNetClass,
            int min, int max, bool method, bool fullParse,
            bool strictSearch = false)
        {
            this.Modifier = modifier;
            this.fullClassName = "Microsoft.VisualBasic." + vbNetClass;
            this.VBNetClass = vbNetClass;
            this.strictSearch = strictSearch;

            this.criteria = new Copyright_LorriVik_g346(modifier, method, false, fullParse, min, max, false, true, false);

            if (fullParse)
                this.possibleLocations = _g333.Properties;
            else
                this.possibleLocations = _g333.Methods;

        }

        /// <summary>
        /// Constructor for field entries; criteria stays null and strictSearch stays false.
        /// </summary>
        public _g3175(string modifier, string vbNetClass)
        {
            this.Modifier = modifier;
            this.fullClassName = "Microsoft.VisualBasic." + vbNetClass;
            this.VBNetClass = vbNetClass;

            this.possibleLocations = _g333.Fields;
        }

        private readonly _g333 possibleLocations;
        /// <summary>
        /// Only field entries can match; for method and property entries this always returns false.
        /// An unqualified member must equal the name exactly. A dotted member matches when it
        /// equals the full qualified name, or when the full name and "." plus the member pass
        /// _g558._g568.
        /// </summary>
        public bool IsModifierMatch(string member)
        {
            if(possibleLocations == _g333.Fields)
            {
                if (Modifier == member)
                    return true;
                else if (member.IndexOf('.') > -1)
                {
                    if (this.fullClassName + "." + Modifier == member || 
                        _g558._g568(this.fullClassName + "." + Modifier, "." + member))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans backward for the name with _g1620. Each hit is either qualified (a qualifier
        /// precedes it) or bare, and is then rewritten through ReplaceVariable unless ShouldExclude
        /// rejects it.
        /// </summary>
        public void Convert(ref string str, bool classScoped)
        {
            int i = str.Length;
            while ((i > 0) && (i = _g1575._g1620(str, this.Modifier, i - 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;
                

                int start;
                int end;
                string variable;

                // For a qualified hit, the qualifier text is taken, and start moves back to where
                // that qualifier begins. Qualifiers that already pass the test against the full
                // class name are skipped as already converted.
                if (_g798.Copyright_LorriVik_g806(str, i, out end))
                {
                    variable = MethodReferenceMatcher._g864(str, i);

                    if (_g558.Copyright_LorriVik_g561(variable, this.fullClassName))
                        continue;

                    start = _g558._g574(str, variable, i - 1);
                }
                else
                {
                    // Bare ControlChars and FileIO.FileSystem members are converted only when
                    // _g3184 or _g3185 is set.
                    if ((this.VBNetClass == "ControlChars" && !_g3184) ||
                        (this.VBNetClass == "FileIO.FileSystem" && !_g3185))
                        continue;
                    else if (_g2820._g2018._g135(this.Modifier) ||
                        _g2820._g2018._g1155(this.Modifier) ||
                        _g2820._g2018.Copyright_LorriVik_g1161(this.Modifier) ||
                        IsLambdaParameter(str, this.Modifier) ||
                        _g1575.Copyright_LorriVik_g1591(str, i + this.Modifier.Length, " In ", false, true))
                        continue;

                    start = i;
                    
                    variable = "";
                }

                // When the whole statement passes the test against the name, the statement is
                // replaced outright by the fully qualified name.
                if (_g558.Copyright_LorriVik_g561(str, this.Modifier))
                    str = this.fullClassName + "." + this.Modifier;
                else if (!MethodReferenceMatcher.ShouldExclude(str, i, this.Modifier, variable, false, classScoped, _g332.Cast, _g334.Global, this.criteria, null, false, false, false, false))
                    ReplaceVariable(ref str, start, variable, this.VBNetClass, this.Modifier, this.fullClassName + "." + this.Modifier);
            }
        }

        /// <summary>
        /// Same flow as Convert but for properties: there are no class-specific flags and no " In "
        /// check, and ShouldExclude receives true and null criteria.
        /// </summary>
        public void ConvertProperty(ref string str, bool classScoped)
        {
            int i = str.Length;
            while ((i > 0) && (i = _g1575._g1620(str, this.Modifier, i - 1, false)) > -1)
            {
                if (AppCore._g43)
                    return;
                

                int start;
                int end;
                string variable;

                if (_g798.Copyright_LorriVik_g806(str, i, out end))
                {
                    variable = MethodReferenceMatcher._g864(str, i);

                    if (_g558.Copyright_LorriVik_g561(variable, this.fullClassName))
                        continue;

                    start = _g558._g574(str, variable, i - 1);
                }
                else
                {
                    if (_g2820._g2018._g135(this.Modifier) ||
                        _g2820._g2018._g1155(this.Modifier) ||
                        _g2820._g2018.Copyright_LorriVik_g1161(this.Modifier) ||
                        IsLambdaParameter(str, this.Modifier))
                        continue;
                    
                    start = i;
                    
                    variable = "";
                }

                if (_g558.Copyright_LorriVik_g561(str, this.Modifier))
                    str = this.fullClassName + "." + this.Modifier;
                else if (!MethodReferenceMatcher.ShouldExclude(str, i, this.Modifier, variable, true, classScoped, _g332.Cast, _g334.Global, null, null, false, false, false, false))
                    ReplaceVariable(ref str, start, variable, this.VBNetClass, this.Modifier, this.fullClassName + "." + this.Modifier);
            }
        }

        /// <summary>
        /// Same flow as Convert for methods, with the extra _g1173 check on bare names and with
        /// strictSearch passed to the search.
        /// </summary>
        public void ConvertMethod(ref string str, bool classScoped)
        {
            // When criteria._g353 is positive and the statement has no parenthesis at all, no call
            // to this member can be present, so the scan is skipped.
            if (this.criteria._g353 > 0 && str.IndexOf('(') == -1)
                return;

            int i = str.Length;
            while ((i > 0) && (i = _g1575._g1620(str, this.Modifier, i - 1, this.strictSearch)) > -1)
            {
                if (AppCore._g43)
                    return;
                

                int start;
                int end;
                string variable;

                if (_g798.Copyright_LorriVik_g806(str, i, out end))
                {
                    variable = MethodReferenceMatcher._g864(str, i);

                    if (_g558.Copyright_LorriVik_g561(variable, this.fullClassName))
                        continue;

                    start = _g558._g574(str, variable, i - 1);
                }
                else
                {
                    if (this.VBNetClass == "FileIO.FileSystem" && !_g3185)
                        continue;
                    else if (_g2820._g2018._g135(this.Modifier) ||
                        _g2820._g2018._g1173(this.Modifier) ||
                        _g2820._g2018._g1155(this.Modifier) ||
                        _g2820._g2018.Copyright_LorriVik_g1161(this.Modifier) ||
                        _g1575.Copyright_LorriVik_g1591(str, i + this.Modifier.Length, " In ", false, true))
                        continue;

                    start = i;
                    
                    variable = "";
                }

                // A Mid found at the very start of the statement, with only whitespace before it,
                // is left unconverted.
                if (this.Modifier != "Mid" || (start != 0 && !string.IsNullOrWhiteSpace(str.Substring(0, start))))
                {
                    bool hasArguments = _g1575._g1630(str, i + this.Modifier.Length) == '(';
                    // The hit is converted when its text matches the name case for case or when an
                    // argument list follows it.
                    if (str.Substring(i, this.Modifier.Length) == this.Modifier || hasArguments)
                    {
                        if (!MethodReferenceMatcher.ShouldExclude(str, i, this.Modifier, variable, false, classScoped, _g332.Cast, _g334.Global, this.criteria, null, false, false, false, false))
                        {
                            string replacement;
                            // A reference without arguments gains an empty argument list, so x = M
                            // becomes x = Microsoft.VisualBasic.C.M() for member M of class C.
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

        
        /// <summary>
        /// With no qualifier, only the name's span is replaced. Otherwise the qualifier, its dot
        /// and the name are replaced together, a span of var.Length + 1 + mod.Length; for example,
        /// qualifier Strings and name Left give 7 + 1 + 4 = 12 characters. A qualifier that passes
        /// none of the tests leaves str unchanged.
        /// </summary>
        private static void ReplaceVariable(ref string str, int start, string var, string vbNetClass, string mod, string newmod)
        {
            if (var.Length == 0)
            {
                str = _g558._g563(str, start, mod.Length, newmod);
                return;
            }

            if (var.IndexOf('.') > -1 && _g558.Copyright_LorriVik_g561(var, "Microsoft.VisualBasic"))
            {
                str = _g558._g563(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (_g558.Copyright_LorriVik_g561(var, vbNetClass))
            {
                str = _g558._g563(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (var.IndexOf('.') > -1 && _g558.Copyright_LorriVik_g561(var, "VisualBasic." + vbNetClass))
            {
                str = _g558._g563(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            if (_g558.Copyright_LorriVik_g561(var, "VisualBasic"))
            {
                str = _g558._g563(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }

            // For a dotted class such as FileIO.FileSystem, a qualifier equal to its trailing
            // segment is accepted through the _g568 test on "." plus the qualifier.
            if (vbNetClass.IndexOf('.') > -1 && _g558._g568(vbNetClass, "." + var))
            {
                str = _g558._g563(str, start, var.Length + 1 + mod.Length, newmod);
                return;
            }
        }

        /// <summary>
        /// Returns true when name is among the parameters of any parenthesised lambda in the
        /// statement. Each "=&gt;" preceded by ")" has its parameter list, found back to the
        /// matching "(", split on commas and tested. A lambda whose parameter has no parentheses is
        /// not examined.
        /// </summary>
        private static bool IsLambdaParameter(string str, string name)
        {
            int i = -1;
            while ((i = _g1575._g1614(str, "=>", i + 1, true)) > -1)
            {
                if (i > 0 && _g1575._g1632(str, i - 1) == ')')
                {
                    int lastBrack = str.LastIndexOf(')', i - 1);
                    int firstBrack = _g290.Copyright_LorriVik_g296(str, lastBrack);

                    if (firstBrack > -1)
                    {
                        string parameters = _g290._g292(str, firstBrack, lastBrack);
                        if (parameters.Length > 0)
                            foreach (string parameter in _g1575.Copyright_LorriVik_g1611(parameters, ',', false))
                                if (_g558.Copyright_LorriVik_g561(parameter, name))
                                    return true;
                    }
                }
            }

            return false;
        }
    }

    #endregion Modifier Functions
}
