/*
 * Rewrites fragments of statement text during a conversion that takes Visual Basic style input
 * (Dim/As declarations, "Of" generics, Microsoft.VisualBasic imports) and emits C# style text
 * (ref/out arguments, "using static", string.Equals/Compare calls, square-bracket indexing).
 * Nearly every method edits a string passed by ref using index arithmetic. Callers hand in
 * positions (byte_pos, convert_to_pos, closeIndex, start_param_list_pos) that the methods move
 * forward after each insertion, so later steps keep pointing at the same token. ElvaLin_g2411
 * converts a call's arguments: it uses NamedArguments to reorder and fill them, the _g1208 helpers
 * to place temporaries before and after the statement, and _g2820._g2018 to register those
 * temporaries. Several loops stop early when AppCore._g43 is set.
 */
using System;
using System.Collections.Generic;
using ClassDetails = _g2900;
using ConversionNotes = Copyright_LorriVik_g886;
using type_conversion = _g780;
using VariableDetails = _g2957;
using vb_comments = Copyright_LorriVik_g316;
using vb_literals = _g1687;
using vb_type_utility_functions = _g1442;
using vb_utility_functions = _g1208;

/// <summary>
/// Holds only static methods and no fields; the state they touch is the strings and lists passed
/// in, plus shared objects reached through _g2820._g2018, AppCore, Options and context.
/// </summary>
internal static class _g2410
{
    /// <summary>
    /// Returns the converted argument text for one call of member, or "" when either NamedArguments
    /// call sets canConvert to true. Each argument is paired with parameters[i] by position.
    /// By-value arguments are converted to the parameter type. ByRef/out arguments may be swapped
    /// for a temporary that is declared before the statement and copied back after it, and then get
    /// a "ref " or "out " prefix. The pre/post out flags report whether temporary insertion
    /// reported its flags, and statement_changed is passed through to the insertion helpers.
    /// </summary>
    public static string ElvaLin_g2411(ref string code, Copyright_LorriVik_g346 member, IReadOnlyList<_g2735> parameters, Copyright_LorriVik_g2281 context, string arguments, string target, System.Text.StringBuilder sb, List<string> lines, int current_line_idx, string method_name, string qualifier, out bool canConvert, out bool used_temp_var_in_pre, out bool used_temp_var_in_post, ref bool statement_changed, bool is_single_line)
    {
        canConvert = false;
        used_temp_var_in_pre = false;
        used_temp_var_in_post = false;
        bool has_named_args;
        List<int> arg_order;
        // Reorder may rewrite arguments in place and returns arg_order; has_named_args decides
        // whether the final pass rebuilds the list with "name: value" entries.
        has_named_args = NamedArguments.Reorder(ref arguments, member._g352, parameters, out arg_order, out canConvert);
        if (canConvert)
            return "";
        // From here on, index i of args is matched with parameters[i], so any entry FillMissing
        // adds must line up with that parameter's position.
        List<string> args = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
        // FillMissing runs only when member._g352 exceeds member._g353; otherwise args keeps
        // exactly the count the caller wrote.
        if (member._g352 > member._g353)
        {
            bool temp_missing_args = false;
            NamedArguments.FillMissing(parameters, args, ref temp_missing_args, out canConvert);
            if (canConvert)
                return "";
        }
        string converted_args = "";
        // A separator is added before every argument except the first, so converted_args always
        // stays a comma-joined list in the same order as args.
        for (int i = 0; i < args.Count; i++)
        {
            if (i > 0)
                converted_args += ", ";
            args[i] = args[i].Trim();
            // The param-array branch runs only when member._g354 is set; arguments before
            // ParamArrayIndex still take the normal path below.
            if (member._g354)
            {
                bool isParamArrayArg = false;
                string array_name;
                string array_type;
                string array_indices;
                // If the last argument sits exactly at ParamArrayIndex and parses as an indexed
                // expression with non-empty indices, it is passed through unconverted instead of
                // being treated as one element.
                if (i == member.ParamArrayIndex && i == args.Count - 1 && vb_type_utility_functions.TryParseIndexedExpression(args[i], out array_name, out array_type, out array_indices, false, false) && array_indices.Length > 0)
                {
                    isParamArrayArg = true;
                }
                // Every argument at or after ParamArrayIndex is converted against the single
                // parameter entry at ParamArrayIndex. The continue skips type resolution and
                // ref/out handling for these arguments.
                if (i >= member.ParamArrayIndex)
                {
                    if (!isParamArrayArg)
                    {
                        _g2523 type_info_2 = new _g2523(parameters[member.ParamArrayIndex].VbType, parameters[member.ParamArrayIndex].ArraySizes, "");
                        string please_clone_me_2 = args[i];
                        // TryConvert works on a copy, and args[i] only takes the rewritten text
                        // when it returns true, so a failed conversion leaves the argument as
                        // written.
                        if (type_info_2.TryConvert(ref please_clone_me_2, false))
                            args[i] = please_clone_me_2;
                    }
                    converted_args += args[i];
                    continue;
                }
            }
            // The trimmed text from before any temporary substitution; AnalyzeRefArgument inspects
            // it, and the copy-back assignment after the call writes to it.
            string original_arg = args[i];
            string vb_type = parameters[i].VbType;
            string vb_array_sizes = parameters[i].ArraySizes;
            string assigned_value = parameters[i]._g360;
            _g2523 type_info;
            string array_suffix;
            string array_bounds;
            // TryResolveParameterType may rewrite the type, array sizes and default value using
            // the qualifier, attributes and method name. When it returns true, fresh type info,
            // suffix and bounds are built from the rewritten values; otherwise the values
            // precomputed on the parameter are used.
            if (type_conversion.TryResolveParameterType(qualifier, parameters[i].Attributes, method_name, ref vb_type, ref vb_array_sizes, ref assigned_value, false))
            {
                type_info = new _g2523(vb_type, vb_array_sizes, assigned_value);
                array_suffix = type_conversion.GetArraySuffix(vb_array_sizes);

                array_bounds = vb_utility_functions.GetArrayBounds(assigned_value);
            }
            else
            {
                type_info = parameters[i].TypeInfo;
                array_suffix = parameters[i].ArraySuffix;
                array_bounds = parameters[i].ArrayBounds;
            }
            // With no type info, conversion is skipped, but the ref/out prefixing further down
            // still runs for this argument.
            if (type_info != null)
            {
                // A temporary is only considered when the argument names a variable that
                // FindVariable knows, is not "this" or "base", and the statement kind is neither
                // DoWhileBlock nor SwitchBlock.
                if (parameters[i].IsByRef || parameters[i].IsOut)
                {
                    string pCloneMe = args[i];
                    if (pCloneMe != "this" && pCloneMe != "base")
                    {
                        VariableDetails details = _g2820._g2018.FindVariable(pCloneMe);
                        if (details != null)
                        {
                            _g1207 temp_var_syntax = _g1208.Copyright_LorriVik_g1291(code, is_single_line);
                            if (temp_var_syntax != _g1207.DoWhileBlock && temp_var_syntax != _g1207.SwitchBlock)
                            {
                                string andName = pCloneMe;
                                // Object-category parameter with no default, bound to a non-array
                                // variable: the temporary is named "temp_" plus the argument.
                                // Example for x passed ByRef: "Dim temp_x As Object = x" goes
                                // before the statement, the argument becomes temp_x, and "x =
                                // temp_x" goes after. For an out parameter only "object temp_x;"
                                // is declared.
                                if (parameters[i].TypeInfo.Category == _g335.Object && parameters[i]._g360.Length == 0 && !details.NameMatch.IsArray)
                                {
                                    string temp_var_name = "temp_" + andName;
                                    string temp_var_pre_assign;
                                    if (parameters[i].IsByRef)
                                    {
                                        temp_var_pre_assign = "Dim " + temp_var_name + " As Object = " + andName;
                                        temp_var_pre_assign = MainPass._g2279(temp_var_pre_assign, true, context, false);
                                    }
                                    else
                                    {
                                        temp_var_pre_assign = "object " + temp_var_name + ";";
                                    }
                                    bool temp_missing_open;
                                    // _g1292 places the pre-statement into code, sb or lines at
                                    // current_line_idx; only its out flag decides
                                    // used_temp_var_in_pre.
                                    _g1208._g1292(ref code, temp_var_syntax, sb, temp_var_pre_assign, lines, current_line_idx, ref statement_changed, out temp_missing_open, "");
                                    if (temp_missing_open)
                                        used_temp_var_in_pre = true;
                                    args[i] = temp_var_name;
                                    string temp_var_post_assign = andName + " = " + temp_var_name;
                                    // Queues the copy-back statement that writes the temporary
                                    // into the caller's variable; used_temp_var_in_post is passed
                                    // by ref so _g1293 can set it.
                                    _g1208._g1293(ref code, temp_var_syntax, lines, current_line_idx, temp_var_post_assign, ref used_temp_var_in_post, true);
                                    // The temporary is registered with type "object" so that later
                                    // lookups on the same name find it.
                                    _g2820._g2018._g2873(temp_var_name, context.Copyright_LorriVik_g2311._g3152, "object", "", "", false, false, false, false);
                                }
                                else if (type_info.TryConvert(ref pCloneMe, false))
                                {
                                    string temp_var_name = _g1650._g1678;
                                    string temp_var_pre_assign = "Dim " + temp_var_name + " As " + parameters[i].VbType + parameters[i].ArraySuffix + parameters[i].ArrayBounds + " = " + pCloneMe;
                                    args[i] = temp_var_name;
                                    temp_var_pre_assign = MainPass._g2279(temp_var_pre_assign, true, context, false);
                                    bool temp_missing_open;
                                    _g1208._g1292(ref code, temp_var_syntax, sb, temp_var_pre_assign, lines, current_line_idx, ref statement_changed, out temp_missing_open, "");
                                    if (temp_missing_open)
                                        used_temp_var_in_pre = true;
                                    string temp_var_post_assign = andName + " = " + temp_var_name;
                                    _g1208._g1293(ref code, temp_var_syntax, lines, current_line_idx, temp_var_post_assign, ref used_temp_var_in_post, true);
                                    // For If, ElseIf and While statements, _g3045 is called on the
                                    // context before registration, and _g3154 runs in the finally
                                    // block so the two calls stay paired even if registration
                                    // throws.
                                    bool temp_var_restore_state_if = temp_var_syntax == _g1207.IfBlock;
                                    bool temp_var_restore_state_elseif = temp_var_syntax == _g1207.ElseIfBlock;
                                    bool temp_var_restore_state_while = temp_var_syntax == _g1207.WhileBlock;
                                    if (temp_var_restore_state_if || temp_var_restore_state_elseif || temp_var_restore_state_while)
                                    {
                                        context.Copyright_LorriVik_g2311._g3045();
                                    }
                                    try
                                    {
                                        _g2820._g2018._g2873(temp_var_name, context.Copyright_LorriVik_g2311._g3152, parameters[i].VbType, parameters[i].ArraySizes, parameters[i]._g360, false, false, false, false);
                                    }
                                    finally
                                    {
                                        if (temp_var_restore_state_if || temp_var_restore_state_elseif || temp_var_restore_state_while)
                                        {
                                            context.Copyright_LorriVik_g2311._g3154();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // By-value argument: the converted text replaces args[i] only when TryConvert
                    // reports success.
                    string please_clone_me = args[i];
                    if (type_info.TryConvert(ref please_clone_me, false))
                        args[i] = please_clone_me;
                }
            }
            // The ref/out keyword is added unless HasRefOrOutModifier already finds one, so
            // running this twice never yields "ref ref x".
            if (parameters[i].IsByRef || parameters[i].IsOut)
            {
                if (!_g3068.HasRefOrOutModifier(args[i]))
                {
                    // Calls on "base" or "this" skip the temporary analysis but still get the
                    // keyword below.
                    if (target != "base" && target != "this")
                    {
                        bool extractV;
                        bool hasPre;
                        bool hasPost;
                        bool extractWritten;
                        _g1207 extractState;
                        // AnalyzeRefArgument decides from original_arg whether a temporary is
                        // needed (hasPre), whether it must be copied back (hasPost), whether a
                        // trailing "()" is dropped (extractV), and which statement kind to insert
                        // into.
                        _g3068.AnalyzeRefArgument(code, original_arg, out extractV, out hasPre, out hasPost, out extractWritten, out extractState, is_single_line);
                        if (hasPre)
                        {
                            // The last two characters are cut, e.g. "obj.Count()" becomes
                            // "obj.Count", before the text is used as the temporary's initializer.
                            if (extractV && _g558._g567(args[i], "()"))
                            {
                                args[i] = args[i].Substring(0, args[i].Length - 2);
                            }
                            string temp_var_pre_assign;
                            string temp_var_name;
                            // A ByRef temporary is initialized from the argument; an out temporary
                            // is only declared, because its value is assigned by the callee.
                            if (parameters[i].IsByRef)
                            {
                                CreateTempVariable(vb_type, array_suffix, array_bounds, args[i], extractWritten, parameters[i].Attributes, out temp_var_pre_assign, out temp_var_name);
                            }
                            else
                            {
                                CreateTempVariableDeclaration(vb_type, array_suffix, array_bounds, out temp_var_pre_assign, out temp_var_name);
                            }
                            // Unlike the Object case above, the context passed here is null.
                            temp_var_pre_assign = MainPass._g2279(temp_var_pre_assign, true, null, false);
                            args[i] = temp_var_name;
                            bool missingOpen;
                            _g1208._g1292(ref code, extractState, sb, temp_var_pre_assign, lines, current_line_idx, ref statement_changed, out missingOpen, "");
                            if (missingOpen)
                                used_temp_var_in_pre = true;
                            // The copy-back assigns to original_arg, the caller's expression as
                            // written, rather than the stripped or converted text.
                            if (hasPost)
                            {
                                _g1208._g1293(ref code, extractState, lines, current_line_idx, original_arg + " = " + temp_var_name, ref used_temp_var_in_post, true);
                            }
                        }
                    }
                    if (parameters[i].IsByRef)
                    {
                        args[i] = "ref " + args[i];
                    }
                    else
                    {
                        args[i] = "out " + args[i];
                    }
                }
            }
            converted_args += args[i];
        }
        // Rebuild pass for named arguments. For each slot, arg_order gives -1 for a positional
        // argument or the parameter index for a named one. Example: arg_order [-1, 2] with "a, b,
        // c" yields "a, " plus parameters[2]._name + ": c".
        if (has_named_args && arg_order is not null)
        {
            List<string> reordered_args = _g1575.Copyright_LorriVik_g1611(converted_args, ',', false);
            converted_args = "";
            for (int i = 0; i < arg_order.Count; i++)
            {
                int arg_idx = arg_order[i];
                bool use_optional_arg_syntax = arg_idx != -1;
                if (i > 0)
                    converted_args += ", ";
                if (use_optional_arg_syntax)
                    converted_args = converted_args + parameters[arg_idx]._name + ": " + reordered_args[arg_idx].Trim();
                else
                    converted_args += reordered_args[i].Trim();
            }
        }
        return converted_args;
    }
    /// <summary>
    /// Processes one import line in place. doNotConvert is set when the line should be dropped,
    /// is_MSVB marks ".My" imports, and addStatic marks imports turned into "using static". For "X
    /// = Y" aliases, X is mapped to Y both in aliasReplacements and in UsingAliases.Instance.
    /// pValue is expected to start with "using " after the _g1752 prefix is replaced.
    /// </summary>
    public static void _g2412(ref string pValue, out bool doNotConvert, out string import, Dictionary<string, string> aliasReplacements, out string alias, out bool addStatic, out bool is_MSVB)
    {
        doNotConvert = false;
        import = "";
        alias = "";
        addStatic = false;
        is_MSVB = false;
        // Checked before trimming: any line that _g558._g567 matches against ".My" returns at
        // once, with only doNotConvert and is_MSVB set.
        if (_g558._g567(pValue, ".My"))
        {
            doNotConvert = true;
            is_MSVB = true;
            return;
        }
        pValue = pValue.Trim();
        pValue = _g1575._g1608(pValue, _g1687._g1752 + " ", "using ", false, true);
        int equals_idx = pValue.IndexOf('=');
        bool is_alias = equals_idx > -1;
        // An '=' marks an alias. The import is the text after it; the left side comes from
        // _g798._g804 ending just before the '='. TryAdd keeps the first mapping if the alias
        // repeats, but UsingAliases.Instance.Add is still called, even when the left side is
        // empty.
        if (is_alias)
        {
            import = pValue.Substring(equals_idx + 1).Trim();
            string _lhs = _g798._g804(pValue, equals_idx - 1);
            if (_lhs.Length > 0)
                aliasReplacements.TryAdd(_lhs, import);
            UsingAliases.Instance.Add(_lhs, import);
        }
        else
        {
            import = pValue.Substring("using ".Length).Trim();
        }
        // Lines no longer than "MICROSOFT.VISUALBASIC" cannot name it with a "using " prefix, so
        // the namespace checks are skipped.
        if (pValue.Length > "MICROSOFT.VISUALBASIC".Length)
        {
            if (_g1575._g1614(pValue, "MICROSOFT.VISUALBASIC", 0, false) > -1)
            {
                // Compatibility imports fall through to the later check. The bare namespace is
                // dropped. Sub-namespaces other than ApplicationServices, Devices, FileIO and
                // Logging are reported through AddUnsupportedImport and dropped.
                if (!_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false) && !_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY.VB6", false, false))
                {
                    if (_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC", false, false))
                    {
                        doNotConvert = true;
                        return;
                    }
                    else if (!_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.APPLICATIONSERVICES", false, false) && 
                        !_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.DEVICES", false, false) && 
                        !_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.FILEIO", false, false) && 
                        !_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.LOGGING", false, false))
                    {
                        ConversionNotes.AddUnsupportedImport(pValue);
                        doNotConvert = true;
                        return;
                    }
                }
            }
        }
        // Keeps the pre-rewrite import so the rewritten name can be substituted into pValue at the
        // end.
        string originalImport = import;
        bool is_type_import;
        _g2448.ProcessImport(ref import, is_alias, out is_type_import, out _, out addStatic, out _);
        // Only non-alias lines are rewritten to "using static"; alias lines keep their form. In
        // this branch the import text in pValue is not replaced.
        if (addStatic)
        {
            if (!is_alias)
                pValue = _g1575._g1608(pValue, "using ", "using static ", false, true);
        }
        else
        {
            // A non-static type import without an alias is dropped, as is a Compatibility import.
            if (is_type_import && !is_alias)
            {
                doNotConvert = true;
                return;
            }
            else if (_g1575._g1592(pValue, pValue.Length - 1, "MICROSOFT.VISUALBASIC.COMPATIBILITY", false, false))
            {
                doNotConvert = true;
                return;
            }
            pValue = _g1575._g1608(pValue, originalImport, import, false, true);
        }
    }
    /// <summary>
    /// Splits a declaration with several comma-separated declarators at its first top-level comma.
    /// result keeps the part before the comma; typeConstraint receives _g1575._g1589, then the
    /// leading prefix (lhs), a space, and the rest (rhs). Query statements containing "=from" or
    /// "=aggregate", with or without a space, are left alone.
    /// </summary>
    public static void _g2413(string originalStatement, ref string result, out string typeConstraint)
    {
        typeConstraint = "";
        if (result.IndexOf('=') > -1)
        {
            if (_g1575._g1617(result, "=from", 0, false) > -1 || _g1575._g1617(result, "=aggregate", 0, false) > -1)
                return;
            if (_g1575._g1617(result, "= from", 0, false) > -1 || _g1575._g1617(result, "= aggregate", 0, false) > -1)
                return;
        }
        // A value of 0 or -1 means no usable comma, and typeConstraint stays "".
        int rightMostComma = _g2414(result);
        if (rightMostComma > 0)
        {
            string lhs = "";
            string originalLHS = originalStatement;
            int found_idx = _g1575._g1614(result, originalLHS, 0, true);
            bool continueLoop = true;

            // Walks forward token by token from after originalStatement, skipping the five _g1687
            // keyword tokens. The first other token ends the prefix: lhs is everything before it.
            // If no token remains, lhs falls back to originalStatement.
            while (continueLoop)
            {
                int start = found_idx + originalLHS.Length;
                originalLHS = _g798._g808(result, start);
                if (originalLHS.Length == 0)
                {
                    lhs = originalStatement;
                    continueLoop = false;
                }
                else if (_g558._g575(originalLHS, new string[] { _g1687.Copyright_LorriVik_g1791, _g1687._g1783, _g1687.ElvaLin_g1696, _g1687._g350, _g1687._g1804 }))
                {
                    found_idx = _g1575._g1614(result, originalLHS, start, true);
                }
                else
                {
                    found_idx = _g1575._g1614(result, originalLHS, start, true);
                    lhs = result.Substring(0, found_idx).Trim();
                    continueLoop = false;
                }
                if (AppCore._g43)
                    return;
            }

            string rhs = result.Substring(rightMostComma + 1).Trim();
            result = result.Substring(0, rightMostComma).TrimEnd(' ');
            // When the kept part lacks the spaced _g1690 keyword but rhs has it, the part of rhs
            // from that keyword up to its first comma is appended, so the first declarator also
            // gets the type clause.
            if (_g1575._g1614(result, " " + _g1687._g1690 + " ", 0, true) == -1)
            {
                int assign_loc = _g1575._g1614(rhs, " " + _g1687._g1690 + " ", 0, true);
                if (assign_loc > -1)
                {
                    string rhs_var = _g1575.Copyright_LorriVik_g1611(rhs.Substring(assign_loc), ',', false)[0];
                    result = result + rhs_var;
                }
            }
            typeConstraint = _g1575._g1589 + lhs + " " + rhs;
        }
    }
    /// <summary>
    /// Returns the index of the first comma, searching from index 1. A comma is skipped when
    /// _g290._g302 reports it enclosed by Round or Curly brackets, or, if the text has a quote,
    /// when _g1575._g1622 flags it. Returns -1 when none qualifies. Example: in "f(a, b), c" the
    /// comma at 3 is skipped as enclosed, and 7 is returned.
    /// </summary>
    public static int _g2414(string SearchString)
    {
        int i = 0;
        while ((i = SearchString.IndexOf(',', i + 1)) > 0)
        {
            if (!_g290._g302(SearchString, i, _g288.Round) && !_g290._g302(SearchString, i, _g288.Curly) && !(SearchString.IndexOf('"') > -1 && _g1575._g1622(SearchString, i)))
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// GenericTypeOfUtil._g2170 runs before ReplaceTypeKeywords on the same text.
    /// </summary>
    public static void _g2415(ref string result)
    {
        GenericTypeOfUtil._g2170(ref result);
        result = _g1989.ReplaceTypeKeywords(result);
    }
    /// <summary>
    /// Decides whether the initializer after the first '=' in value must move out of the
    /// declaration. When it does, inits gets the right side and, on most paths, value is cut to the
    /// trimmed text before the '='. Returns true whenever inits is non-empty. value is expected to
    /// contain '='.
    /// </summary>
    public static bool Copyright_LorriVik_g2416(ref string value, bool isVariableDecl, bool isInLambda, List<string> lines, int current_line_idx, out string inits)
    {
        inits = "";
        int equals_idx = _g1575._g1614(value, '=', 0);
        string rhs = value.Substring(equals_idx + 1).Trim();

        bool isObjectCreation = false;
        bool isObjectCreationWithPropertyInitializers = false;
        IReadOnlyList<ClassDetails> classes = _g2820._g2018.GetCurrentMethods();
        if (classes is not null)
        {
            // Checks each entry from GetCurrentMethods against rhs. An rhs containing "new " plus
            // the entry's name is skipped, and only entries whose name (or "this." plus it)
            // appears in rhs are considered.
            foreach (ClassDetails class_details in classes)
            {
                if (_g1575._g1617(rhs, "new " + class_details.Class._name, 0, false) > -1)
                    continue;
                if (_g1575._g1617(rhs, class_details.Class._name, 0, false) > -1 || _g1575._g1617(rhs, "this." + class_details.Class._name, 0, false) > -1)
                {
                    // A method-like entry counts only if it has parameters, appears as a call
                    // "name(", MethodReferenceMatcher confirms the reference, and at least one
                    // parameter is ByRef or out. Otherwise the search moves on to the next entry.
                    if (class_details.Class.IsMethod)
                    {
                        if (class_details.Class.ParameterCount <= 0)
                            continue;
                        int class_idx = _g1575._g1614(rhs, class_details.Class._name + "(", 0, true);
                        if (class_idx <= -1)
                            continue;
                        string in_class_point;
                        int on_line;
                        int byte_pos;
                        string in_function;
                        if (!MethodReferenceMatcher.Copyright_LorriVik_g866(rhs, class_details.Definition._name, class_idx, _g334.ClassLevel, class_details.FilePath, class_details.FileId, class_details.RelatedFilePaths, out in_class_point, out on_line, out byte_pos, out in_function, true, _g2744._g2018._g1085, class_details.Definition, false, _g332.UserCode, class_details._g260, false, false, false, class_details.Signature != null && class_details.Signature.IsDelegate))
                            continue;
                        foreach (_g2735 param in class_details._g260)
                        {
                            if (param.IsByRef || param.IsOut)
                            {
                                isObjectCreationWithPropertyInitializers = true;
                                break;
                            }
                        }
                        if (!isObjectCreationWithPropertyInitializers)
                            continue;
                        break;
                    }
                    // A non-method entry named in rhs marks the initializer as object creation on
                    // the first match.
                    isObjectCreation = true;
                    break;
                }
            }
        }

        if (isObjectCreation == true || isObjectCreationWithPropertyInitializers == true)
        {
            inits = rhs;
            value = value.Substring(0, equals_idx).TrimEnd();
        }
        else
        {
            bool rhsLooksLikeObjectCreation = false;
            // Second test: rhs mentioning "this" or "base", or naming a current method without
            // "new", is treated the same way.
            if (_g1575._g1617(rhs, "this", 0, true) > -1 || _g1575._g1617(rhs, "base", 0, true) > -1)
            {
                rhsLooksLikeObjectCreation = true;
            }
            else
            {
                IReadOnlyList<string> class_names = _g2820._g2018.GetCurrentMethodNames();
                if (class_names is not null)
                {
                    foreach (string class_name in class_names)
                    {
                        if (_g1575._g1617(rhs, class_name, 0, false) > -1 && _g1575._g1617(rhs, "new " + class_name, 0, false) == -1)
                        {
                            rhsLooksLikeObjectCreation = true;
                            break;
                        }
                    }
                }
            }

            if (rhsLooksLikeObjectCreation)
            {
                inits = rhs;
                _g2919 user_code_instance = _g2820._g2018._g1135;
                if (user_code_instance is not null)
                {
                    string local_name = _g3068._g3078(value);
                    // For variable declarations the initializer is always split off. Otherwise
                    // TryAddInitializer must accept "name = rhs", or the _g367 message is
                    // recorded. In that case, and when the instance is null, inits still holds
                    // rhs, so the method returns true while value keeps its '=' part.
                    if (isVariableDecl || user_code_instance.TryAddInitializer(local_name + " = " + inits))
                    {
                        value = value.Substring(0, equals_idx).TrimEnd();
                    }
                    else
                    {
                        Copyright_LorriVik_g886._g908(_g367.InstanceDataCannotBeInitializedViaOtherInstanceFields);
                    }
                }
            }
            else if (isInLambda && Options.Copyright_LorriVik_g2561._g2594(_g3068._g3078(value)))
            {
                inits = rhs;
                value = value.Substring(0, equals_idx).TrimEnd();
            }
        }
        return inits.Length > 0;
    }
    /// <summary>
    /// Converts each element of the initializer list between openIndex and closeIndex to the type
    /// convert_to_str. Array elements are taken whole, and nested "{...}" groups are handled
    /// recursively. List elements are taken whole. Dictionary elements must be "{key, value}"
    /// pairs, and only the value is converted. code is changed only when no element sets the abort
    /// flag and the text actually differs. closeIndex is then recomputed from openIndex.
    /// </summary>
    public static void _g2417(ref string code, string convert_to_str, Copyright_LorriVik_g331 indexer_type, int openIndex, ref int closeIndex)
    {
        if (convert_to_str.Length == 0)
        {
            return;
        }

        string args = _g290._g292(code, openIndex);
        if (args.Length > 0)
        {
            List<string> arg_arr = _g1575.Copyright_LorriVik_g1611(args, ',', false);
            string new_args = "";
            bool isUnsafe = false;
            for (int i = 0; i < arg_arr.Count; i++)
            {
                if (i > 0)
                    new_args += ", ";
                string param_arg = arg_arr[i].Trim();

                // For a nested array group, _idx is the group's closing '}' and inner_open_idx its
                // match; the recursive call rewrites param_arg in place with the same element
                // type.
                if (indexer_type == Copyright_LorriVik_g331.ArrayType && param_arg.EndsWith('}'))
                {
                    int _idx = param_arg.Length - 1;
                    int inner_open_idx = _g290.Copyright_LorriVik_g296(param_arg, _idx);
                    if (AppCore._g43)
                        return;
                    _g2417(ref param_arg, convert_to_str, indexer_type, inner_open_idx, ref _idx);
                    new_args += param_arg;
                }
                else
                {
                    // A list element starting with '{', or a dictionary element not wrapped in
                    // braces, stops the whole rewrite.
                    if (indexer_type == Copyright_LorriVik_g331.ListType && param_arg.StartsWith('{'))
                    {
                        isUnsafe = true;
                        break;
                    }
                    else if (indexer_type == Copyright_LorriVik_g331.DictionaryType)
                    {
                        if (!(param_arg.StartsWith('{') && param_arg.EndsWith('}')))
                        {
                            isUnsafe = true;
                            break;
                        }
                    }

                    List<string> _args = null;
                    string value;
                    bool is_simple_value = indexer_type == Copyright_LorriVik_g331.ListType || indexer_type == Copyright_LorriVik_g331.ArrayType;
                    if (is_simple_value == false)
                    {
                        // The dictionary pair must split into exactly two parts, e.g. "{1, x}"
                        // gives key "1" and value "x". Any other count, or empty content, stops
                        // the rewrite.
                        string _content = _g290._g292(param_arg, 0, param_arg.Length - 1);
                        if (_content.Length > 0)
                        {
                            _args = _g1575.Copyright_LorriVik_g1611(_content, ',', false);
                            if (_args.Count == 2)
                            {
                                value = _args[1].Trim();
                            }
                            else
                            {
                                isUnsafe = true;
                                break;
                            }
                        }
                        else
                        {
                            isUnsafe = true;
                            break;
                        }
                    }
                    else
                    {
                        value = param_arg;
                    }
                    _g2523 param_type = new _g2523(convert_to_str, "", "");
                    // The conversion result is used whether or not TryConvert reports success; on
                    // failure value keeps its text.
                    param_type.TryConvert(ref value, false);
                    if (is_simple_value)
                    {
                        new_args += value;
                    }
                    else
                    {
                        new_args = new_args + "{" + _args[0].Trim() + ", " + value + "}";
                    }
                }
            }

            if (!isUnsafe && new_args != args)
            {
                code = _g558._g563(code, openIndex + 1, closeIndex - openIndex - 1, new_args);
                // The replacement changes the text length, so the closing position is found again
                // from openIndex for the caller.
                closeIndex = _g290._g295(code, openIndex);
            }
        }
    }
    /// <summary>
    /// Drops the trailing c/C from each '+'-separated part that _g1575._g1594 accepts, then rejoins
    /// the trimmed parts with " + ". A single leading space survives if the input started with one.
    /// Example: an input of  "a"c + x  becomes  "a" + x  when _g1594 accepts the first part.
    /// </summary>
    public static void ConvertCharLiteralsInConcatenation(ref string please_clone_me)
    {
        List<string> split = _g1575.Copyright_LorriVik_g1611(please_clone_me, '+', false);
        string rhs = "";
        for (int i = 0; i < split.Count; i++)
        {
            if (_g1575._g1594(split[i].Trim()))
            {
                split[i] = _g1575.Copyright_LorriVik_g1586(split[i]) + split[i].Trim().TrimEnd(new char[] { 'c', 'C' });
            }
            if (i > 0)
                rhs += " + ";
            rhs += split[i].Trim();
        }
        if (please_clone_me.StartsWith(' '))
            please_clone_me = " " + rhs;
        else
        {
            please_clone_me = rhs;
        }
    }
    /// <summary>
    /// Converts a call or index on Expr, which spans byte_pos to end_pos. Round parentheses are
    /// handed to ArrayFunctions._g2012, arguments are converted to param_objs types, and chained
    /// indexers are followed. The property_name segment is then inserted or removed. The method
    /// bails out for a string keyword call, a "default" method call, a preceding "new", a preceding
    /// _g347 or _g1794 keyword, a missing bracket, "Of " generics, or an argument count outside
    /// min_args..max_args.
    /// </summary>
    public static void _g2419(ref string code, string Expr, ref int byte_pos, ref int end_pos, int max_args, int min_args, string property_name, bool is_method_call, bool equality_is_assignment, bool add_property_name, IReadOnlyList<_g2735> param_objs = null)
    {
        if (Expr == vb_literals.StringKeyword && end_pos < code.Length && _g1575._g1630(code, end_pos) == '(')
        {
            return;
        }

        if (is_method_call && Expr == "default" && _g1575.Copyright_LorriVik_g1591(code, byte_pos, "default", false, true))
        {
            return;
        }

        if (_g1575._g1592(code, byte_pos - 1, "new", true, true))
        {
            return;
        }

        int overridden_dot = -1;
        int open_paren = -1;
        // A following ".property_name" is treated as already written. Example: "x.Item(1)" with
        // Expr "x", byte_pos 0 and end_pos 1 gives overridden_dot 1 and the bracket at 1 + 5 = 6.
        // When add_property_name is false, Remove(1, 5) later turns it into "x(1)".
        if (code.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(code, end_pos, "." + property_name, false, false))
        {
            overridden_dot = byte_pos + Expr.Length;
            if (overridden_dot > 0)
            {
                char indexer = _g1575._g1630(code, overridden_dot + ("." + property_name).Length);
                if (indexer == '(')
                {
                    open_paren = code.IndexOf('(', overridden_dot);
                }
                else if (indexer == '[')
                {
                    open_paren = code.IndexOf('[', overridden_dot);
                }
                else
                {
                    return;
                }
            }
        }
        else
        {
            char indexer = _g1575._g1630(code, end_pos);
            if (indexer == '(')
            {
                open_paren = code.IndexOf('(', end_pos);
            }
            else if (indexer == '[')
            {
                open_paren = code.IndexOf('[', end_pos);
            }
            else
            {
                return;
            }
        }

        if (byte_pos > 0)
        {
            string _subStr = code.Substring(0, byte_pos - 1);
            if (_g1575._g1592(_subStr, _subStr.Length - 1, _g1687._g347 + " ", false, true) || _g1575._g1592(_subStr, _subStr.Length - 1, _g1687._g1794 + " ", false, true))
            {
                return;
            }
        }

        int index_close = _g290._g295(code, open_paren);
        string _args = _g290._g292(code, open_paren, index_close);
        if (_args.Length > 0 && !_g1575.Copyright_LorriVik_g1591(_args, 0, "Of ", false, true))
        {
            List<string> arr_args = _g1575.Copyright_LorriVik_g1611(_args, ',', false);
            if (arr_args.Count < min_args)
                return;
            // Too many arguments abort only when equality_is_assignment is false; in assignment
            // form the extra value is allowed.
            if (arr_args.Count > max_args && !equality_is_assignment)
            {
                return;
            }
            if (code[open_paren] == '(')
            {
                ArrayFunctions._g2012(ref code, open_paren, 1);
            }
            // Each argument i reads param_objs[i], so param_objs needs at least as many entries as
            // there are arguments. The list is replaced only if at least one TryConvert succeeded.
            if (param_objs is not null && !equality_is_assignment)
            {
                string pre_assignment = "";
                bool needToAssign = false;
                for (int i = 0; i < arr_args.Count; i++)
                {
                    if (i > 0)
                        pre_assignment += ", ";
                    string param_arg = arr_args[i].Trim();
                    string param_vb_type = param_objs[i].VbType;
                    string param_array_sizes = param_objs[i].ArraySizes;
                    string assigned_value = param_objs[i]._g360;
                    _g2523 param_type;
                    if (type_conversion.TryResolveParameterType("", param_objs[i].Attributes, Expr, ref param_vb_type, ref param_array_sizes, ref assigned_value, false))
                    {
                        param_type = new _g2523(param_vb_type, param_array_sizes, assigned_value);
                        type_conversion.GetArraySuffix(param_array_sizes);

                        vb_utility_functions.GetArrayBounds(assigned_value);
                    }
                    else
                    {
                        param_type = param_objs[i].TypeInfo;
                    }
                    if (param_type.TryConvert(ref param_arg, false))
                        needToAssign = true;
                    pre_assignment += param_arg;
                }
                if (needToAssign)
                    code = _g558._g563(code, open_paren + 1, index_close - open_paren - 1, pre_assignment);
            }

            // Follows chained indexers such as a(1)(2) or a(1)[2]. Each step parses the text from
            // byte_pos through the current closing bracket to decide how the next bracket group is
            // handled, and stops at the first character that is not '(' or '['.
            while (index_close + 1 < code.Length)
            {
                if (AppCore._g43)
                    return;
                char indexer = _g1575._g1630(code, index_close + 1);
                if (!(indexer == '(' || indexer == '['))
                {
                    break;
                }

                int next_open;
                if (indexer == '(')
                    next_open = code.IndexOf('(', index_close + 1);
                else
                    next_open = code.IndexOf('[', index_close + 1);

                string array_name;
                string array_type;
                string array_indices;
                if (!vb_type_utility_functions.TryParseIndexedExpression(code.Substring(byte_pos, 1 + index_close - byte_pos), out array_name, out array_type, out array_indices, false, false))
                {
                    break;
                }
                if (array_indices.Length > 0)
                {
                    // Uses 1 plus the number of ")(" in the parsed indices as the paren group
                    // count; e.g. indices "(1)(2)" contain one ")(" so 2 is passed to _g2012.
                    if (code[next_open] == '(')
                    {
                        int paren_groups = 1 + _g1575._g1627(array_indices, ")(");
                        ArrayFunctions._g2012(ref code, next_open, paren_groups);
                    }
                    index_close = _g290._g295(code, next_open);
                }
                else
                {
                    // Without parsed indices, the next bracket is only converted when
                    // type_checks.IsIndexable accepts the name and type.
                    if (!type_checks.IsIndexable(array_name, _g1442._g1505(array_type)))
                    {
                        break;
                    }
                    if (code[next_open] == '(')
                    {
                        ArrayFunctions._g2012(ref code, next_open, 1);
                    }
                    index_close = _g290._g295(code, next_open);
                }
            }

            // Inserts ".property_name" before the bracket only when it was not already written;
            // otherwise, when the name is not wanted, removes the existing ".property_name"
            // (length plus 1 for the dot).
            if (add_property_name)
            {
                if (overridden_dot == -1)
                {
                    code = code.Insert(open_paren, "." + property_name);
                }
            }
            else
            {
                if (overridden_dot > 0)
                {
                    code = code.Remove(overridden_dot, property_name.Length + 1);
                }
            }

            // When option _g2617 is off and the text at byte_pos matches Expr only under the
            // second match mode, that span is overwritten with Expr's own spelling.
            if (Options.Copyright_LorriVik_g2561._g2617 == false && byte_pos < code.Length && !_g1575.Copyright_LorriVik_g1591(code, byte_pos, Expr, false, true))
            {
                if (_g1575.Copyright_LorriVik_g1591(code, byte_pos, Expr, false, false))
                {
                    code = _g558._g563(code, byte_pos, Expr.Length, Expr);
                }
            }
        }
    }
    /// <summary>
    /// Rewrites what follows Expr, which starts at convert_to_pos, with byte_pos just after it.
    /// Handled cases are Chars indexing and Replace calls with mixed char and string arguments,
    /// division, string equality and ordering operators, char literals and char-array assignments,
    /// and comparisons where Expr is the right-hand operand. Both positions are kept pointing at
    /// Expr after each edit.
    /// </summary>
    public static void _g2420(ref string code, string Expr, ref int convert_to_pos, ref int byte_pos)
    {
        char indexer = _g1575._g1630(code, byte_pos);
        // A '(' straight after Expr becomes ".Chars(", so the Chars branch below turns it into
        // square-bracket indexing.
        if (indexer == '(')
        {
            int open_paren = code.IndexOf('(', byte_pos);
            code = code.Insert(open_paren, ".Chars");
            indexer = '.';
        }

        char stored_prefix;
        if (convert_to_pos > 0)
        {
            stored_prefix = _g1575._g1632(code, convert_to_pos - 1);
        }
        else
        {
            stored_prefix = '\0';
        }
        if (indexer == '.')
        {
            // Replace with one string and one char argument, in either order: the char argument
            // becomes a string. A literal drops its c suffix, an expression that _g1208._g1284
            // flags is wrapped as "(expr).ToString()", and anything else gets ".ToString()".
            if (byte_pos < code.Length && _g1575.Copyright_LorriVik_g1591(code, byte_pos, ".Replace(", true, true))
            {
                int method_open = code.IndexOf('(', byte_pos);
                int method_close = _g290._g295(code, method_open);
                if (method_close > -1)
                {
                    string _args = _g290._g292(code, method_open, method_close);
                    if (_args.Length > 0)
                    {
                        List<string> split = _g1575.Copyright_LorriVik_g1611(_args, ',', false);
                        if (split.Count == 2)
                        {
                            string arg1 = split[0].Trim();
                            string arg2 = split[1].Trim();
                            _g335 type1 = _g1442._g1513(arg1);
                            _g335 type2 = _g1442._g1513(arg2);
                            if (type1 == _g335.String && type2 == _g335.Char)
                            {
                                string new_args;
                                if (_g1575._g1594(arg2))
                                {
                                    new_args = arg1 + ", " + arg2.TrimEnd(new char[] { 'c', 'C' });
                                }
                                else if (_g1208._g1284(arg2))
                                {
                                    new_args = arg1 + ", (" + arg2 + ").ToString()";
                                }
                                else
                                {
                                    new_args = arg1 + ", " + arg2 + ".ToString()";
                                }
                                code = _g558._g563(code, method_open + 1, method_close - method_open - 1, new_args);
                                return;
                            }
                            else if (type1 == _g335.Char && type2 == _g335.String)
                            {
                                string new_args;
                                if (_g1575._g1594(arg1))
                                {
                                    new_args = arg1.TrimEnd(new char[] { 'c', 'C' }) + ", " + arg2;
                                }
                                else if (_g1208._g1284(arg1))
                                {
                                    new_args = "(" + arg1 + ").ToString(), " + arg2;
                                }
                                else
                                {
                                    new_args = arg1 + ".ToString(), " + arg2;
                                }
                                code = _g558._g563(code, method_open + 1, method_close - method_open - 1, new_args);
                                return;
                            }
                        }
                    }
                }
            }
            else if (byte_pos < code.Length && _g1575.Copyright_LorriVik_g1591(code, byte_pos, ".Chars(", true, true))
            {
                int method_open = code.IndexOf('(', byte_pos);
                int method_close = _g290._g295(code, method_open);
                if (method_close > -1)
                {
                    // The char result is converted by _g2558, then byte_pos and the Chars
                    // parentheses are located again because the text shifted. ".ToString()" is
                    // added when a '+' follows or precedes, unless already present.
                    int start_args = method_close + 1;
                    _g2523 type_info = new _g2523(_g1442._g1509(_g335.Char), "", "");
                    type_info._g2558(ref code, ref convert_to_pos, ref start_args);
                    byte_pos = convert_to_pos + Expr.Length;
                    method_open = code.IndexOf('(', byte_pos);
                    method_close = _g290._g295(code, method_open);
                    if (method_close + 1 < code.Length && _g1575.Copyright_LorriVik_g1591(code, method_close + 1, '+', true))
                    {
                        if (!_g1575.Copyright_LorriVik_g1591(code, method_close + 1, ".ToString", false, true))
                        {
                            code = code.Insert(method_close + 1, ".ToString()");
                        }
                    }
                    else if (convert_to_pos > 0)
                    {
                        stored_prefix = _g1575._g1632(code, convert_to_pos - 1);
                        if (stored_prefix == '+')
                        {
                            if (!_g1575.Copyright_LorriVik_g1591(code, method_close + 1, ".ToString", false, true))
                            {
                                code = code.Insert(method_close + 1, ".ToString()");
                            }
                        }
                    }
                    // The closing ')' is replaced before ".Chars(" becomes '['. Doing it in the
                    // other order would shorten the text by six characters and leave method_close
                    // pointing past the bracket. Example: "s.Chars(i)" becomes "s[i]".
                    code = _g558._g564(code, method_close, ']');
                    code = _g558._g563(code, byte_pos, ".Chars(".Length, '[');
                }
            }
        }
        else
        {
            // A following '/' or '*' wraps Expr in System.Convert.ToSingle, and '\' in ToInt32.
            // convert_to_pos then moves inside the wrapper: for "x" at 4, it becomes 4 + 24 = 28
            // and byte_pos becomes 29.
            if (indexer == '/' || indexer == '*')
            {
                code = _g558._g563(code, convert_to_pos, Expr.Length, "System.Convert.ToSingle(" + Expr + ")");
                convert_to_pos = convert_to_pos + "System.Convert.ToSingle(".Length;
                byte_pos = convert_to_pos + Expr.Length;
                return;
            }
            else if (indexer == '\\')
            {
                code = _g558._g563(code, convert_to_pos, Expr.Length, "System.Convert.ToInt32(" + Expr + ")");
                convert_to_pos = convert_to_pos + "System.Convert.ToInt32(".Length;
                byte_pos = convert_to_pos + Expr.Length;
                return;
            }
            else if (indexer == '=' || indexer == '+' || indexer == '!')
            {
                // The operator is read from the first such character after Expr together with the
                // character after it. A lone '!' leaves op empty, so none of the branches below
                // run.
                int equality_op_idx = code.IndexOf(indexer, byte_pos);
                string op = "";
                if (equality_op_idx + 1 < code.Length && code[equality_op_idx + 1] == '=')
                {
                    if (indexer == '!')
                    {
                        op = "!=";
                    }
                    else if (indexer == '=')
                    {
                        op = "==";
                    }
                    else if (indexer == '+')
                    {
                        op = "+=";
                    }
                }
                else if (indexer == '=')
                {
                    op = "=";
                }
                else if (indexer == '+')
                {
                    op = "+";
                }

                if (op == "==" || op == "!=")
                {
                    string next_token = _g1208._g1273(code, equality_op_idx + op.Length - 1, ElvaLin_g1206.None).Trim();
                    if (next_token.Length > 0)
                    {
                        // When the other operand is Boolean, and the _g3271 flag is off, Expr is
                        // wrapped in System.Convert.ToBoolean and the positions are moved to Expr
                        // inside the wrapper.
                        if (_g1442._g1513(next_token) == _g335.Boolean)
                        {
                            if (_g3264.Copyright_LorriVik_g3271 == false)
                            {
                                string new_str = "System.Convert.ToBoolean(" + Expr + ")";
                                code = _g558._g563(code, convert_to_pos, byte_pos - convert_to_pos, new_str);
                                convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "System.Convert.ToBoolean(".Length, true);
                                byte_pos = convert_to_pos + Expr.Length;
                                return;
                            }
                        }
                        else
                        {
                            int next_token_pos = _g558._g569(code, next_token, equality_op_idx + op.Length);
                            string new_token = next_token;
                            // If the next token converts to a string form, only that token is
                            // replaced and Expr is left as it is.
                            if (_g2523.TryConvertToString(ref new_token, false))
                            {
                                code = _g558._g563(code, next_token_pos, next_token.Length, new_token);
                                return;
                            }
                            // With _g3273 set, "Expr op token" is replaced by a string.Equals call
                            // with OrdinalIgnoreCase, negated with "! " for !=. Both operands pass
                            // through _g2724 first when option _g2723 is set.
                            if (_g3264._g3273)
                            {
                                int next_token_end = next_token_pos + next_token.Length;
                                if (Options.Copyright_LorriVik_g2561._g2723)
                                {
                                    string please_clone_me_2 = Options.Copyright_LorriVik_g2561._g2724(Expr, false);
                                    string please_clone_me_3 = Options.Copyright_LorriVik_g2561._g2724(next_token, false);
                                    if (op == "==")
                                    {
                                        code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.Equals(" + please_clone_me_2 + ", " + please_clone_me_3 + ", System.StringComparison.OrdinalIgnoreCase)");
                                        convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "string.Equals(".Length, true);
                                        byte_pos = convert_to_pos + Expr.Length;
                                        return;
                                    }
                                    else if (op == "!=")
                                    {
                                        code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "! string.Equals(" + please_clone_me_2 + ", " + please_clone_me_3 + ", System.StringComparison.OrdinalIgnoreCase)");
                                        convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "! string.Equals(".Length, true);
                                        byte_pos = convert_to_pos + Expr.Length;
                                        return;
                                    }
                                }
                                else
                                {
                                    if (op == "==")
                                    {
                                        code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.Equals(" + Expr + ", " + next_token + ", System.StringComparison.OrdinalIgnoreCase)");
                                        convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "string.Equals(".Length, true);
                                        byte_pos = convert_to_pos + Expr.Length;
                                        return;
                                    }
                                    else if (op == "!=")
                                    {
                                        code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "! string.Equals(" + Expr + ", " + next_token + ", System.StringComparison.OrdinalIgnoreCase)");
                                        convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "! string.Equals(".Length, true);
                                        byte_pos = convert_to_pos + Expr.Length;
                                    }
                                }
                                return;
                            }
                            // With option _g2723, and neither side a literal, null or "", both
                            // sides are wrapped through _g2724; a Properties.Resources token is
                            // left unwrapped. The token after Expr is replaced first, so
                            // convert_to_pos is still correct for the Expr replacement.
                            if (Options.Copyright_LorriVik_g2561._g2723 &&
                                    !vb_type_utility_functions.IsStringLiteral(Expr) &&
                                    !vb_type_utility_functions.IsStringLiteral(new_token) &&
                                        new_token != "null" && new_token != "\"\"")
                            {
                                if (_g558.Copyright_LorriVik_g571(new_token, "Properties.Resources") == false)
                                {
                                    code = _g558._g563(code, next_token_pos, new_token.Length, Options.Copyright_LorriVik_g2561._g2724(new_token, true));
                                }
                                code = _g558._g563(code, convert_to_pos, Expr.Length, Options.Copyright_LorriVik_g2561._g2724(Expr, true));
                                // If the wrapped text now begins with "(" plus Expr, both
                                // positions move one step so they still point at Expr.
                                if (_g558._g565(code.AsSpan(convert_to_pos), "(" + Expr))
                                {
                                    convert_to_pos = convert_to_pos + 1;
                                    byte_pos = byte_pos + 1;
                                }
                                return;
                            }
                        }
                    }
                }
                else if (op == "=" || op == "+" || op == "+=")
                {
                    // For =, + and +=, char literals in the rest of the line lose their c suffix
                    // before any further checks.
                    string please_clone_me_post = code.Substring(equality_op_idx + op.Length);
                    ConvertCharLiteralsInConcatenation(ref please_clone_me_post);
                    code = code.Substring(0, equality_op_idx + op.Length) + please_clone_me_post;
                }

                if (op == "=" || op == "+=")
                {
                    string next_token = _g1208._g1273(code, equality_op_idx + op.Length - 1, ElvaLin_g1206.None).Trim();
                    if (next_token.Length > 0)
                    {
                        int next_token_pos = _g558._g569(code, next_token, equality_op_idx + op.Length);
                        int next_token_end = next_token_pos + next_token.Length;
                        // The right-hand token is converted to a string form only if it does not
                        // end with ']' and is not followed by the spaced _g1690 keyword or by '?'.
                        if (!next_token.EndsWith(']'))
                        {
                            if (next_token_end >= code.Length || !_g1575.Copyright_LorriVik_g1591(code, next_token_end, _g1687._g1690 + " ", true, true))
                            {
                                if (next_token_end >= code.Length || !_g1575.Copyright_LorriVik_g1591(code, next_token_end, '?', true))
                                {
                                    string please_clone_me_rhs = next_token;
                                    if (_g2523.TryConvertToString(ref please_clone_me_rhs, op == "="))
                                    {
                                        code = _g558._g563(code, next_token_pos, next_token.Length, please_clone_me_rhs);
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    string _possArray = code.Substring(equality_op_idx + op.Length);
                    // A char-array creation on the right is wrapped as " new string(...)", so the
                    // assignment receives a string.
                    if (_g1575.Copyright_LorriVik_g1591(_possArray, 0, "new char[]", true, true) || _g1575.Copyright_LorriVik_g1591(_possArray, 0, "new System.Char[]", true, true))
                    {
                        code = code.Substring(0, equality_op_idx + op.Length) + " new string(" + _possArray.Trim() + ")";
                        return;
                    }
                }
            }
            else
            {
                string comparison_op = "";
                if (indexer == '<')
                {
                    // Inserts a space between Expr and '<' or '>' so the operator can be matched
                    // as " <" or " <=". A '>' right after '<' or ',' is not treated as a
                    // comparison.
                    code = _g1575._g1608(code, Expr + "<", Expr + " <", false, false);
                    if (_g1575.Copyright_LorriVik_g1591(code, byte_pos, " <=", false, true))
                    {
                        comparison_op = "<=";
                    }
                    else if (_g1575.Copyright_LorriVik_g1591(code, byte_pos, " <", false, true))
                    {
                        comparison_op = "<";
                    }
                }
                else if (indexer == '>' && stored_prefix != '<' && stored_prefix != ',')
                {
                    code = _g1575._g1608(code, Expr + ">", Expr + " >", false, false);
                    if (_g1575.Copyright_LorriVik_g1591(code, byte_pos, " >=", false, true))
                    {
                        comparison_op = ">=";
                    }
                    else if (_g1575.Copyright_LorriVik_g1591(code, byte_pos, " >", false, true))
                    {
                        comparison_op = ">";
                    }
                }

                if (comparison_op.Length > 0)
                {
                    // The position just past the operator, assuming one space before it; e.g. Expr
                    // "a" at 0 with "<" gives 0 + 1 + 1 + 1 = 3, so "a <b" becomes "a < b".
                    int space_pos = convert_to_pos + Expr.Length + 1 + comparison_op.Length;
                    if (code[space_pos] != ' ')
                    {
                        code = code.Insert(space_pos, " ");
                    }
                    int op_pos = _g558._g569(code, comparison_op, byte_pos);
                    string next_token = _g1208._g1273(code, op_pos + comparison_op.Length - 1, ElvaLin_g1206.None);
                    // A comparison against vb_literals.Nothing is left unchanged. Otherwise "Expr
                    // op token" becomes string.Compare(..., OrdinalIgnoreCase) op 0 when _g3273 is
                    // set, or string.CompareOrdinal(...) op 0 when it is not.
                    if (next_token.Length > 0 && next_token.Trim() != vb_literals.Nothing)
                    {
                        int next_token_end = _g558._g569(code, next_token, op_pos) + next_token.Length;
                        next_token = next_token.Trim();
                        _g2523.TryConvertToString(ref next_token, false);
                        if (_g3264._g3273)
                        {
                            if (Options.Copyright_LorriVik_g2561._g2723)
                            {
                                string _string = Options.Copyright_LorriVik_g2561._g2724(Expr, false);
                                string _string1 = Options.Copyright_LorriVik_g2561._g2724(next_token, false);
                                code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.Compare(" + _string + ", " + _string1 + ", System.StringComparison.OrdinalIgnoreCase) " + comparison_op + " 0");
                            }
                            else
                            {
                                code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.Compare(" + Expr + ", " + next_token + ", System.StringComparison.OrdinalIgnoreCase) " + comparison_op + " 0");
                            }
                            convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "string.Compare(".Length, true);
                            byte_pos = convert_to_pos + Expr.Length;
                            return;
                        }
                        if (Options.Copyright_LorriVik_g2561._g2723)
                        {
                            string _string = Options.Copyright_LorriVik_g2561._g2724(Expr, false);
                            if (_g558.Copyright_LorriVik_g571(next_token, "Properties.Resources"))
                            {
                                code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.CompareOrdinal(" + _string + ", " + next_token + ") " + comparison_op + " 0");
                            }
                            else
                            {
                                string _string1 = Options.Copyright_LorriVik_g2561._g2724(next_token, false);
                                code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.CompareOrdinal(" + _string + ", " + _string1 + ") " + comparison_op + " 0");
                            }
                        }
                        else
                        {
                            code = _g558._g563(code, convert_to_pos, next_token_end - convert_to_pos, "string.CompareOrdinal(" + Expr + ", " + next_token + ") " + comparison_op + " 0");
                        }
                        convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "string.CompareOrdinal(".Length, true);
                        byte_pos = convert_to_pos + Expr.Length;
                        return;
                    }
                }
            }
        }

        // If Expr is still followed by a member access or a bracket, the backward comparison step
        // below does not apply.
        if (byte_pos < code.Length)
        {
            if (code[byte_pos] == '.' || code[byte_pos] == '[' || code[byte_pos] == '(')
            {
                return;
            }
        }

        string comparison_str = "";
        // Looks at the operator before Expr. A single '<' or '>' counts, but a doubled one (a
        // shift) does not. For '=', the character before it decides between <=, >=, == and !=, and
        // a lone '=' is ignored.
        if (stored_prefix == '<' || stored_prefix == '>')
        {
            int new_start = code.LastIndexOf(stored_prefix, convert_to_pos - 1);
            if (code[new_start - 1] != stored_prefix)
            {
                comparison_str = stored_prefix.ToString();
            }
        }
        else if (stored_prefix == '=')
        {
            int new_start = code.LastIndexOf(stored_prefix, convert_to_pos - 1);
            if (code[new_start - 1] == '<')
            {
                comparison_str = "<=";
            }
            else if (code[new_start - 1] == '>')
            {
                comparison_str = ">=";
            }
            else if (code[new_start - 1] == '=')
            {
                comparison_str = "==";
            }
            else if (code[new_start - 1] == '!')
            {
                comparison_str = "!=";
            }
        }

        // The token before the operator becomes the first operand. Generated calls list it before
        // Expr to keep the original left-to-right order, and the positions are then found again by
        // searching for Expr after the new prefix.
        if (comparison_str.Length > 0)
        {
            int next_token_pos = _g558._g574(code, comparison_str, convert_to_pos - 1);
            string next_token = _g1208._g1272(code, next_token_pos, ElvaLin_g1206.None);
            if (next_token.Length > 0)
            {
                int _further_back = _g558._g574(code, next_token, next_token_pos);
                next_token = next_token.Trim();
                if (comparison_str == "==" || comparison_str == "!=")
                {
                    if (_g1442._g1513(next_token) == _g335.Boolean)
                    {
                        if (_g3264.Copyright_LorriVik_g3271 == false)
                        {
                            string new_str = "System.Convert.ToBoolean(" + Expr + ")";
                            code = _g558._g563(code, convert_to_pos, byte_pos - convert_to_pos, new_str);
                            convert_to_pos = _g1575._g1617(code, Expr, convert_to_pos + "System.Convert.ToBoolean(".Length, true);
                            byte_pos = convert_to_pos + Expr.Length;
                            return;
                        }
                    }
                    else
                    {
                        if (_g3264._g3273)
                        {
                            if (Options.Copyright_LorriVik_g2561._g2723)
                            {
                                string _string = Options.Copyright_LorriVik_g2561._g2724(Expr, false);
                                string _string1 = Options.Copyright_LorriVik_g2561._g2724(next_token, false);
                                if (comparison_str == "==")
                                {
                                    code = _g558._g563(code, _further_back, byte_pos - _further_back, "string.Equals(" + _string1 + ", " + _string + ", System.StringComparison.OrdinalIgnoreCase)");
                                    convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("string.Equals(" + _string1).Length, true);
                                    byte_pos = convert_to_pos + Expr.Length;
                                    return;
                                }
                                else if (comparison_str == "!=")
                                {
                                    code = _g558._g563(code, _further_back, byte_pos - _further_back, "! string.Equals(" + _string1 + ", " + _string + ", System.StringComparison.OrdinalIgnoreCase)");
                                    convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("! string.Equals(" + _string1).Length, true);
                                    byte_pos = convert_to_pos + Expr.Length;
                                    return;
                                }
                            }
                            else
                            {
                                if (comparison_str == "==")
                                {
                                    code = _g558._g563(code, _further_back, byte_pos - _further_back, "string.Equals(" + next_token + ", " + Expr + ", System.StringComparison.OrdinalIgnoreCase)");
                                    convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("string.Equals(" + next_token).Length, true);
                                    byte_pos = convert_to_pos + Expr.Length;
                                    return;
                                }
                                else if (comparison_str == "!=")
                                {
                                    code = _g558._g563(code, _further_back, byte_pos - _further_back, "! string.Equals(" + next_token + ", " + Expr + ", System.StringComparison.OrdinalIgnoreCase)");
                                    convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("! string.Equals(" + next_token).Length, true);
                                    byte_pos = convert_to_pos + Expr.Length;
                                }
                            }
                            return;
                        }
                        else if (Options.Copyright_LorriVik_g2561._g2723 &&
                                !vb_type_utility_functions.IsStringLiteral(Expr) &&
                                !vb_type_utility_functions.IsStringLiteral(next_token) &&
                                    next_token != "null" && next_token != "\"\"")
                        {
                            if (_g558.Copyright_LorriVik_g571(next_token, "Properties.Resources") == false)
                            {
                                string please_clone_me_1 = Options.Copyright_LorriVik_g2561._g2724(next_token, true);
                                // The earlier token is replaced first, and convert_to_pos is
                                // searched again because the replacement can change length; only
                                // then is Expr itself replaced.
                                code = _g558._g563(code, _further_back, next_token.Length, please_clone_me_1);
                                convert_to_pos = _g1575._g1617(code, Expr, _further_back + please_clone_me_1.Length, true);
                                byte_pos = convert_to_pos + Expr.Length;
                            }
                            code = _g558._g563(code, convert_to_pos, Expr.Length, Options.Copyright_LorriVik_g2561._g2724(Expr, true));
                            if (_g558._g565(code.Substring(convert_to_pos), "(" + Expr))
                            {
                                convert_to_pos = convert_to_pos + 1;
                                byte_pos = byte_pos + 1;
                            }
                            return;
                        }
                    }
                }
                else
                {
                    if (_g3264._g3273)
                    {
                        if (Options.Copyright_LorriVik_g2561._g2723)
                        {
                            string _string = Options.Copyright_LorriVik_g2561._g2724(Expr, false);
                            string _string1 = Options.Copyright_LorriVik_g2561._g2724(next_token, false);
                            code = _g558._g563(code, _further_back, byte_pos - _further_back, "string.Compare(" + _string1 + ", " + _string + ", System.StringComparison.OrdinalIgnoreCase) " + comparison_str + " 0");
                            convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("string.Compare(" + _string1).Length, true);
                            byte_pos = convert_to_pos + Expr.Length;
                            return;
                        }
                        code = _g558._g563(code, _further_back, byte_pos - _further_back, "string.Compare(" + next_token + ", " + Expr + ", System.StringComparison.OrdinalIgnoreCase) " + comparison_str + " 0");
                        convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("string.Compare(" + next_token).Length, true);
                        byte_pos = convert_to_pos + Expr.Length;
                        return;
                    }
                    else
                    {
                        code = _g558._g563(code, _further_back, byte_pos - _further_back, "string.CompareOrdinal(" + next_token + ", " + Expr + ") " + comparison_str + " 0");
                        convert_to_pos = _g1575._g1617(code, Expr, _further_back + ("string.CompareOrdinal(" + next_token).Length, true);
                        byte_pos = convert_to_pos + Expr.Length;
                    }
                }
                return;
            }
        }
    }
    /// <summary>
    /// Inserts symbol before each '.' that starts a member access with no left operand, i.e. one
    /// preceded by a space, an operator or an opening bracket. Dots followed by a digit are
    /// skipped, as are dots inside a brace group preceded by _g1687.From. The same insertion is
    /// made before [" when the character before it is not accepted by ElvaLin_g801 and is not a
    /// digit or underscore. Example with symbol "obj": "x = .Name" becomes "x = obj.Name".
    /// </summary>
    public static void Copyright_LorriVik_g2421(ref string sbParam, string symbol)
    {
        bool reinsert_end_space = false;
        // The loop below never matches index 0, so a leading dot gets a temporary space that is
        // removed at the end: ".Value" becomes " .Value", then " obj.Value", then "obj.Value".
        if (sbParam.StartsWith('.'))
        {
            sbParam = " " + sbParam;
            reinsert_end_space = true;
        }
        int index = -1;
        while ((index = _g1575._g1614(sbParam, '.', index + 1)) > 0)
        {
            if (AppCore._g43)
                return;

            // for decimal numbers, do nothing
            if (index + 1 >= sbParam.Length || !char.IsDigit(sbParam[index + 1]))
            {
                bool skip_insert = false;
                // A dot inside a brace group preceded by _g1687.From makes the scan jump to that
                // group's closing brace, so members inside such initializers are left alone.
                if (_g290._g302(sbParam, index, _g288.Curly))
                {
                    int curly_open_index = _g290._g294(sbParam, index, _g288.Curly);
                    if (curly_open_index > -1 && _g1575._g1592(sbParam, curly_open_index - 1, _g1687.From, true, true))
                    {
                        int curly_close_index = _g290._g295(sbParam, curly_open_index);
                        if (curly_close_index > -1)
                        {
                            skip_insert = true;
                            index = curly_close_index;
                        }
                    }
                }

                if (skip_insert == false && sbParam[index - 1] switch
                {
                    ' ' or
                    '!' or
                    '&' or
                    '(' or
                    '*' or
                    '+' or
                    ',' or
                    '-' or
                    '/' or
                    '<' or
                    '=' or
                    '>' or
                    '[' or
                    '\\' or
                    '^' or
                    '{' or
                    '|' or
                    '~' => true,

                    _ => false,
                })
                {
                    sbParam = sbParam.Insert(index, symbol);
                    // Advancing by the symbol's length puts index back on the same dot, so the
                    // next search starts after it rather than re-finding it.
                    index += symbol.Length;
                }
            }
        }

        if (sbParam.IndexOf('[') > -1 && sbParam.IndexOf('"') > -1)
        {
            int last = -1;
            while ((last = _g1575._g1614(sbParam, "[\"", last + 1, true)) > -1)
            {
                if (AppCore._g43)
                    return;
                char prev_char = _g1575._g1632(sbParam, last - 1);
                if (!(_g798.ElvaLin_g801(prev_char) || char.IsDigit(prev_char) || prev_char == '_'))
                {
                    sbParam = sbParam.Insert(last, symbol);
                    last += symbol.Length;
                }
            }
        }
        if (reinsert_end_space)
            sbParam = sbParam.Substring(1);
    }
    /// <summary>
    /// Makes sure a method reference is followed by "()": missing is set and "()" is inserted where
    /// needed. Generic arguments written as &lt;...&gt; or (Of ...) are skipped first. A missing
    /// pair at the end of the text is always appended; elsewhere it is inserted only when
    /// insert_parens is true. Example: "obj.Run" with name "Run" at 4 gives start 7, equal to the
    /// length, so the result is "obj.Run()".
    /// </summary>
    public static void _g2422(ref string pArgumentList, out bool missing, string method_name, int method_name_pos, bool add_parens_if_insufficient_args, bool insert_parens, bool isConstructor)
    {
        missing = false;
        int close_paren_pos = -1;
        int start_param_list_pos = method_name_pos + method_name.Length;
        if (start_param_list_pos == pArgumentList.Length)
        {
            missing = true;
            close_paren_pos = pArgumentList.Length;
        }
        else
        {
            char next_char = _g1575._g1630(pArgumentList, start_param_list_pos);
            char closer = '\0';
            int open_paren_pos = -1;
            if (next_char == '<')
            {
                int delegate_open_angle_pos = pArgumentList.IndexOf('<', start_param_list_pos);
                int delegate_close_angle_pos = _g290._g313(pArgumentList, delegate_open_angle_pos);
                // An unmatched '<' inserts "()" right after the name when insert_parens is set;
                // otherwise the method returns without changes.
                if (delegate_close_angle_pos == -1)
                {
                    if (insert_parens)
                    {
                        missing = true;
                        close_paren_pos = start_param_list_pos;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (delegate_close_angle_pos == pArgumentList.Length - 1)
                {
                    missing = true;
                    close_paren_pos = pArgumentList.Length;
                }
                else
                {
                    closer = _g1575._g1630(pArgumentList, delegate_close_angle_pos + 1);
                    open_paren_pos = pArgumentList.IndexOf(closer, delegate_close_angle_pos + 1);
                }
            }
            else if (next_char == '(')
            {
                if (_g1575.Copyright_LorriVik_g1591(pArgumentList, start_param_list_pos, "(Of ", true, true))
                {
                    int generic_spec_open_paren_pos = pArgumentList.IndexOf('(', start_param_list_pos);
                    int generic_spec_close_paren_pos = _g290._g295(pArgumentList, generic_spec_open_paren_pos);
                    if (generic_spec_close_paren_pos == -1)
                    {
                        return;
                    }
                    else if (generic_spec_close_paren_pos == pArgumentList.Length - 1)
                    {
                        missing = true;
                        close_paren_pos = pArgumentList.Length;
                    }
                    else
                    {
                        closer = _g1575._g1630(pArgumentList, generic_spec_close_paren_pos + 1);
                        open_paren_pos = pArgumentList.IndexOf(closer, generic_spec_close_paren_pos + 1);
                    }
                }
                else
                {
                    closer = next_char;
                    open_paren_pos = pArgumentList.IndexOf(next_char, start_param_list_pos);
                }
            }
            else
            {
                missing = true;
                close_paren_pos = start_param_list_pos;
            }

            // When add_parens_if_insufficient_args is set for a non-constructor and the following
            // parentheses hold exactly one numeric or String argument, "()" goes before them. For
            // example, "Foo(5)" becomes "Foo()(5)", so the 5 applies to the call's result.
            if (closer == '(')
            {
                if (add_parens_if_insufficient_args && !isConstructor && open_paren_pos + 1 < pArgumentList.Length && _g1575._g1630(pArgumentList, open_paren_pos + 1) != ')')
                {
                    string arg_list = _g290._g292(pArgumentList, open_paren_pos);
                    if (arg_list.Length > 0)
                    {
                        List<string> arg_list_split = _g1575.Copyright_LorriVik_g1611(arg_list, ',', false);
                        if (arg_list_split.Count == 1)
                        {
                            _g335 arg_type = _g1442._g1513(arg_list_split[0].Trim());
                            if (_g1442._g1500(arg_type) || arg_type == _g335.String)
                            {
                                missing = true;
                                close_paren_pos = open_paren_pos;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            else if (missing == false)
            {
                missing = true;
                close_paren_pos = open_paren_pos;
            }
        }

        if (missing)
        {
            if (close_paren_pos == pArgumentList.Length)
            {
                pArgumentList += "()";
            }
            else
            {
                if (insert_parens)
                    pArgumentList = pArgumentList.Insert(close_paren_pos, "()");
            }
        }
    }
    /// <summary>
    /// Removes an empty "()" directly after name; e.g. "f() + 1" with name "f" at 0 becomes "f +
    /// 1". The text is unchanged unless '(' is followed immediately by ')'.
    /// </summary>
    public static void _g2423(ref string lambda_pArgList, string name, int name_pos)
    {
        int param_idx = name_pos + name.Length;
        if (param_idx < lambda_pArgList.Length)
        {
            if (_g1575._g1630(lambda_pArgList, param_idx) == '(')
            {
                int open_paren = lambda_pArgList.IndexOf('(', param_idx);
                if (_g1575._g1630(lambda_pArgList, open_paren + 1) == ')')
                {
                    int close_paren = lambda_pArgList.IndexOf(')', open_paren + 1);
                    lambda_pArgList = lambda_pArgList.Remove(param_idx, 1 + close_paren - param_idx);
                }
            }
        }
    }
    /// <summary>
    /// Same removal, and also moves start_param_list_pos to where the parentheses were, so the
    /// caller continues right after the name; it is untouched when nothing is removed.
    /// </summary>
    public static void _g2423(ref string pArgumentList, string name, int name_pos, ref int start_param_list_pos)
    {
        int param_idx = name_pos + name.Length;
        if (param_idx < pArgumentList.Length)
        {
            if (_g1575._g1630(pArgumentList, param_idx) == '(')
            {
                int open_paren = pArgumentList.IndexOf('(', param_idx);
                if (_g1575._g1630(pArgumentList, open_paren + 1) == ')')
                {
                    int close_paren = pArgumentList.IndexOf(')', open_paren + 1);
                    pArgumentList = pArgumentList.Remove(param_idx, 1 + close_paren - param_idx);
                    start_param_list_pos = param_idx;
                }
            }
        }
    }
    /// <summary>
    /// Builds a declaration of a temporary named from _g1650._g1678 in _g1704/_g1690 form. An
    /// initializer equal to vb_literals.Nothing with no array bounds becomes "new T()" for types
    /// that need a constructor, or "0" for numeric types. useDim writes the base type name. An
    /// array suffix or the attribute flags _g498/_g497 leave the type out. Otherwise the full type
    /// is written.
    /// </summary>
    public static void CreateTempVariable(string vb_full_type, string Suffix, string ArrayIndicies, string assign, bool useDim, _g492 cattr, out string assignment, out string final_name)
    {
        if (assign == vb_literals.Nothing && ArrayIndicies.Length == 0)
        {
            if (type_checks.RequiresConstructor(vb_full_type))
            {
                assign = "new " + vb_full_type + Suffix + ArrayIndicies + "()";
            }
            else if (_g1442._g1500(vb_full_type))
            {
                assign = "0";
            }
        }
        final_name = _g1650._g1678;
        assign = vb_utility_functions.NormalizeInitializer(assign);
        if (useDim)
        {
            assignment = _g1687._g1704 + " " + final_name + ArrayIndicies + " " + _g1687._g1690 + " " + vb_type_utility_functions.GetBaseTypeName(vb_full_type, 0) + Suffix + " = " + assign;
        }
        else if (Suffix.Length > 0 || cattr._g498 || cattr._g497)
        {
            assignment = _g1687._g1704 + " " + final_name + " = " + assign;
        }
        else
        {
            assignment = _g1687._g1704 + " " + final_name + ArrayIndicies + " " + _g1687._g1690 + " " + vb_full_type + Suffix + " = " + assign;
        }
    }
    /// <summary>
    /// Declaration-only form of the temporary for out arguments: name, bounds, _g1690 and type,
    /// with no initializer.
    /// </summary>
    public static void CreateTempVariableDeclaration(string vb_full_type, string Suffix, string ArrayIndicies, out string assignment, out string final_name)
    {
        final_name = _g1650._g1678;
        assignment = _g1687._g1704 + " " + final_name + ArrayIndicies + " " + _g1687._g1690 + " " + vb_full_type + Suffix;
    }
    /// <summary>
    /// Appends a closing brace on a new line, indented like finishedType through _g1586. When
    /// finishedType is only "}", _g1650._g1665 is added between the indentation and the brace.
    /// </summary>
    public static void Copyright_LorriVik_g2426(string finishedType, System.Text.StringBuilder sb)
    {
        if (finishedType.Trim() == "}")
        {
            sb.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(finishedType) + _g1650._g1665 + "}");
        }
        else
        {
            sb.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(finishedType) + "}");
        }
    }
    /// <summary>
    /// Replaces every alias key found in title with its target, unless _g1442._g1559 rejects the
    /// match at that position. Nothing happens when there are no aliases or when title is a
    /// comment.
    /// </summary>
    public static void _g2427(ref string title, IReadOnlyDictionary<string, string> aliasReplacements)
    {
        if (aliasReplacements.Count == 0)
        {
            return;
        }
        if (vb_comments.IsComment(title))
        {
            // don't bother, it's in a comment
            return;
        }
        foreach (string _key in aliasReplacements.Keys)
        {
            int last_pos = -1;
            // Each search resumes one character past the previous match, so replaced text is
            // scanned again and the next match is found from there.
            while ((last_pos = _g1575._g1617(title, _key, last_pos + 1, true)) > -1)
            {
                if (_g1442._g1559(title, last_pos, _key, false) == false)
                {
                    title = _g558._g563(title, last_pos, _key.Length, aliasReplacements[_key]);
                }
            }
        }
    }
}
