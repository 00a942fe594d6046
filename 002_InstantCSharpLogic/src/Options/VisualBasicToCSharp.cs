/*
 * Exposes the converter's saved options as static properties. Each property is backed by a private
 * string key that is handed to SetOptions.Get together with a default, and written back through
 * SetOptions.Set. Enum-valued options use the generic Get overload, which also takes the name of
 * the default member and a read-only table mapping member names to values. Two methods do more
 * than pass values through: _g2594 combines three strict-Handles options with state reached
 * through _g2744 and _g2820 into a per-identifier yes/no, and _g2724 appends a null-coalescing
 * fallback to an expression string. The FilesWithImportsOutput getter also adjusts the stored
 * value when _g5._g14 is set.
 */
using System;
using System.Collections.Generic;

namespace Options
{
    /// <summary>
    /// Holds no instance state. Its only static fields are the key constants and three read-only
    /// name-to-enum tables, so every read goes back to SetOptions.
    /// </summary>
    public static class Copyright_LorriVik_g2561
    {
        /// <summary>
        /// The key text, not the property name, identifies the stored setting. Changing this string
        /// makes the property read and write a different entry.
        /// </summary>
        private const string MsgBoxToWinFormsKey = "msgbox_snippet_conversion";
        /// <summary>
        /// Reads through the typed overload, passing the key, the name of the default member
        /// (MsgBoxToWinForms) and the lookup table declared below, which turns a stored name back
        /// into an enum value.
        /// </summary>
        public static MsgBoxToWinFormsConversion MsgBoxWinFormsConversion
        {
            get
            {
                return SetOptions.Get<MsgBoxToWinFormsConversion>(MsgBoxToWinFormsKey, nameof(MsgBoxToWinFormsConversion.MsgBoxToWinForms), MsgBoxToWinFormsConversionDictionary);
            }
            set
            {
                // The setter hands the enum value to SetOptions unchanged; the getter relies on
                // the table below to map it back.
                SetOptions.Set<MsgBoxToWinFormsConversion>(MsgBoxToWinFormsKey, value);
            }
        }

        /// <summary>
        /// Covers the three conversion choices. Because the keys come from nameof, renaming an enum
        /// member changes the key and the member's name together.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, MsgBoxToWinFormsConversion> MsgBoxToWinFormsConversionDictionary = new Dictionary<string, MsgBoxToWinFormsConversion>()
        {
            { nameof(MsgBoxToWinFormsConversion.MsgBoxToWinForms), MsgBoxToWinFormsConversion.MsgBoxToWinForms},
            { nameof(MsgBoxToWinFormsConversion.MsgBoxToWPF), MsgBoxToWinFormsConversion.MsgBoxToWPF },
            { nameof(MsgBoxToWinFormsConversion.MsgBoxUnchanged), MsgBoxToWinFormsConversion.MsgBoxUnchanged },
        };

        private const string MsgBoxInProjectConversionKey = "msgbox_project_conversion_based_on_project_type";
        /// <summary>
        /// Defaults to true when nothing is stored under its key.
        /// </summary>
        public static bool MsgBoxInProjectConversionBasedOnProjectType
        {
            get
            {
                return SetOptions.Get(MsgBoxInProjectConversionKey, true);
            }
            set
            {
                SetOptions.Set(MsgBoxInProjectConversionKey, value);
            }
        }

        private const string StrictSnippetsKey = "assume_option_strict_on_for_snippets";
        /// <summary>
        /// The three snippet assumptions are stored under separate keys with different defaults:
        /// Option Strict off, Option Infer on and Option Compare Text off, unless set otherwise.
        /// </summary>
        public static bool AssumeOptionStrictOnForSnippets
        {
            get
            {
                return SetOptions.Get(StrictSnippetsKey, false);
            }
            set
            {
                SetOptions.Set(StrictSnippetsKey, value);
            }
        }

        private const string InferSnippetsKey = "assume_option_infer_on_for_snippets";
        /// <summary>
        /// Unlike the Strict and Compare Text flags around it, this one defaults to true.
        /// </summary>
        public static bool AssumeOptionInferOnForSnippets
        {
            get
            {
                return SetOptions.Get(InferSnippetsKey, true);
            }
            set
            {
                SetOptions.Set(InferSnippetsKey, value);
            }
        }

        private const string OptionCompareSnippetsKey = "assume_option_compare_text_for_snippets";
        public static bool AssumeOptionCompareTextForSnippets
        {
            get
            {
                return SetOptions.Get(OptionCompareSnippetsKey, false);
            }
            set
            {
                SetOptions.Set(OptionCompareSnippetsKey, value);
            }
        }

        private const string SelfAssignmentPostfixKey = "self_assignment_postfix";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool SelfAssignmentPostfix
        {
            get
            {
                return SetOptions.Get(SelfAssignmentPostfixKey, false);
            }
            set
            {
                SetOptions.Set(SelfAssignmentPostfixKey, value);
            }
        }

        private const string InsertForLoopEndingConditionVariableKey = "insert_for_loop_ending_condition_variable";
        /// <summary>
        /// This property shares its name with the global type _g2575, which is why the
        /// header-comments option further down has to write global::_g2575. Defaults to true.
        /// </summary>
        public static bool _g2575
        {
            get
            {
                return SetOptions.Get(InsertForLoopEndingConditionVariableKey, true);
            }
            set
            {
                SetOptions.Set(InsertForLoopEndingConditionVariableKey, value);
            }
        }

        private const string AddProjectsOutsideOfSolutionFolderKey = "include_projects_outside_of_solution_folder";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool AddProjectsOutsideOfSolutionFolder
        {
            get
            {
                return SetOptions.Get(AddProjectsOutsideOfSolutionFolderKey, true);
            }
            set
            {
                SetOptions.Set(AddProjectsOutsideOfSolutionFolderKey, value);
            }
        }

        private const string RootNamespaceKey = "add_root_namespace_to_files";
        /// <summary>
        /// Defaults to true. The file-scoped variant below is stored under its own key and defaults
        /// to false, so the two flags are independent values here.
        /// </summary>
        public static bool _g2579
        {
            get
            {
                return SetOptions.Get(RootNamespaceKey, true);
            }
            set
            {
                SetOptions.Set(RootNamespaceKey, value);
            }
        }

        private const string FileScopedNamespaceKey = "add_root_namespace_as_file_scoped_if_possible";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool Copyright_LorriVik_g2581
        {
            get
            {
                return SetOptions.Get(FileScopedNamespaceKey, false);
            }
            set
            {
                SetOptions.Set(FileScopedNamespaceKey, value);
            }
        }

        private const string BitwiseOperatorsKey = "change_bitwise_operators_to_logical_operators";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool _g2583
        {
            get
            {
                return SetOptions.Get(BitwiseOperatorsKey, true);
            }
            set
            {
                SetOptions.Set(BitwiseOperatorsKey, value);
            }
        }

        private const string VBCollectionKey = "convert_vb_collection";
        /// <summary>
        /// Defaults to false, unlike most of the conversion switches in this class.
        /// </summary>
        public static bool _g2585 
        {
            get
            {
                return SetOptions.Get(VBCollectionKey, false);
            }
            set
            {
                SetOptions.Set(VBCollectionKey, value);
            }
        }

        private const string IntegerOverflowKey = "reproduce_project_integer_overflow_setting";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool ReproduceProjectIntegerOverflowSetting
        {
            get
            {
                return SetOptions.Get(IntegerOverflowKey, true);
            }
            set
            {
                SetOptions.Set(IntegerOverflowKey, value);
            }
        }

        private const string HandlesClauseKey = "convert_handles_strictly";
        /// <summary>
        /// Master switch for _g2594. When it is false, that method returns false before anything
        /// else is checked. Defaults to true.
        /// </summary>
        public static bool ConvertHandlesStrictly
        {
            get
            {
                return SetOptions.Get(HandlesClauseKey, true);
            }
            set
            {
                SetOptions.Set(HandlesClauseKey, value);
            }
        }

        private const string HandlesClauseForInitializedComponetKey = "apply_convert_handles_strictly_to_fields_initialized_in_initializecomponent";
        /// <summary>
        /// Read by _g2594. When true, the InitializeComponent field check there is skipped and the
        /// method answers true. Defaults to false.
        /// </summary>
        public static bool ApplyStrictConversionToFieldsInitializedInInitializeComponent
        {
            get
            {
                return SetOptions.Get(HandlesClauseForInitializedComponetKey, false);
            }
            set
            {
                SetOptions.Set(HandlesClauseForInitializedComponetKey, value);
            }
        }

        private const string HandlesClauseForDesignerFilesKey = "apply_convert_handles_strictly_to_designer_files";
        /// <summary>
        /// Read by _g2594. When true, the designer-file exclusion there no longer applies. Defaults
        /// to false.
        /// </summary>
        public static bool ApplyStrictConversionToDesignerFiles
        {
            get
            {
                return SetOptions.Get(HandlesClauseForDesignerFilesKey, false);
            }
            set
            {
                SetOptions.Set(HandlesClauseForDesignerFilesKey, value);
            }
        }


        /// <summary>
        /// Produces a per-identifier answer from the three strict-Handles options and the current
        /// state under _g2744 and _g2820. The checks run in a fixed order, and the first one that
        /// decides the result returns.
        /// </summary>
        public static bool _g2594(string identifier)
        {
            // This is the first check, so turning the master option off yields false regardless of
            // any other setting or state.
            if (!ConvertHandlesStrictly)
            {
                return false;
            }
            // Returns false only when three things hold at once: _g1575._g1592 holds for
            // _g2744._g2018._g523 with ".Designer.vb", ApplyStrictConversionToDesignerFiles is
            // false, and _g1135 is non-null with IsDesignerClass true. Example: _g1592 true, the
            // option false and IsDesignerClass true gives false. If _g1135 is null, the last test
            // is null != true, which is true, so this exclusion does not apply.
            if (!(!_g1575._g1592(_g2744._g2018._g523, _g2744._g2018._g523.Length - 1, ".Designer.vb", false, false) || ApplyStrictConversionToDesignerFiles || _g2820._g2018._g1135?.IsDesignerClass != true))
            {
                return false;
            }
            // With this option on, the identifier is not checked at all.
            if (ApplyStrictConversionToFieldsInitializedInInitializeComponent)
            {
                return true;
            }
            // Gives false only if _g1135 exists and reports the identifier as initialized in
            // InitializeComponent. A null _g1135 makes the comparison null != true, so the result
            // is true.
            return _g2820._g2018._g1135?.IsFieldInitializedInInitializeComponent(identifier) != true;
        }

        private const string FilesWithImportsKey = "project_level_imports_conversion";
        /// <summary>
        /// Enum option with default ProjectFileUsingIncludes, plus one adjustment made on read.
        /// </summary>
        public static ProjectLevelImportsConversion FilesWithImportsOutput
        {
            get
            {
                // The stored value, or the default, is fetched first and then possibly replaced
                // below.
                ProjectLevelImportsConversion tempVar = SetOptions.Get<ProjectLevelImportsConversion>(FilesWithImportsKey, nameof(ProjectLevelImportsConversion.ProjectFileUsingIncludes), ProjectLevelImportsConversionDictionary);
                // Outside the _g5._g14 state the stored value is returned as is.
                if (_g5._g14)
                {
                    // When SnippetProjectLevelImports is set, no substitution happens even in that
                    // state.
                    if (_g5.SnippetProjectLevelImports)
                    {
                        return tempVar;
                    }
            
                    // Only ProjectFileUsingIncludes is swapped, for CodeFileUsingStatements.
                    // Ignore and CodeFileUsingStatements pass through unchanged.
                    if (tempVar == ProjectLevelImportsConversion.ProjectFileUsingIncludes)
                    {
                        return ProjectLevelImportsConversion.CodeFileUsingStatements;
                    }
                    return tempVar;
                }
                return tempVar;
            }
            // Stores the raw value. The substitution in the getter is applied on each read and is
            // never written back.
            set
            {
                SetOptions.Set<ProjectLevelImportsConversion>(FilesWithImportsKey, value);
            }
        }

        /// <summary>
        /// Maps the three member names to values for the typed Get overload.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, ProjectLevelImportsConversion> ProjectLevelImportsConversionDictionary = new Dictionary<string, ProjectLevelImportsConversion>()
        {
            { nameof(ProjectLevelImportsConversion.CodeFileUsingStatements), ProjectLevelImportsConversion.CodeFileUsingStatements},
            { nameof(ProjectLevelImportsConversion.ProjectFileUsingIncludes), ProjectLevelImportsConversion.ProjectFileUsingIncludes },
            { nameof(ProjectLevelImportsConversion.Ignore), ProjectLevelImportsConversion.Ignore },
        };

        private const string HeaderCommentsKey = "header_comments";
        /// <summary>
        /// Written as global::_g2575 because inside this class the bare name _g2575 resolves to the
        /// bool property declared above, not to the type. Default member is NoComments.
        /// </summary>
        internal static global::_g2575 _g2597
        {
            get
            {
                return SetOptions.Get<global::_g2575>(HeaderCommentsKey, nameof(global::_g2575.NoComments), HeaderCommentsDictionary);
            }
            set
            {
                SetOptions.Set<global::_g2575>(HeaderCommentsKey, value);
            }
        }

        /// <summary>
        /// Holds a single entry, NoComments, which is also the default name passed to Get.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, global::_g2575> HeaderCommentsDictionary = new Dictionary<string, global::_g2575>()
        {
            { nameof(global::_g2575.NoComments), global::_g2575.NoComments },
        };

        private const string VerbatimStringKey = "use_verbatim_strings_instead_of_escaped_chars";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool UseVerbatimStringsInsteadOfEscapedCharacters
        {
            get
            {
                return SetOptions.Get(VerbatimStringKey, false);
            }
            set
            {
                SetOptions.Set(VerbatimStringKey, value);
            }
        }

        private const string CommentUnusedLocalVariablesKey = "comment_unused_local_variables";
        /// <summary>
        /// Commenting and removing unused locals are separate keys, and both default to false.
        /// </summary>
        public static bool ElvaLin_g2601
        {
            get
            {
                return SetOptions.Get(CommentUnusedLocalVariablesKey, false);
            }
            set
            {
                SetOptions.Set(CommentUnusedLocalVariablesKey, value);
            }
        }

        private const string RemoveUnusedLocalVariablesKey = "remove_unused_local_variables";
        public static bool _g2603
        {
            get
            {
                return SetOptions.Get(RemoveUnusedLocalVariablesKey, false);
            }
            set
            {
                SetOptions.Set(RemoveUnusedLocalVariablesKey, value);
            }
        }

        private const string TypedVariablesKey = "convert_initialized_local_object_variables_to_actual_type";
        /// <summary>
        /// The actual-type and var options for initialized local object variables are stored
        /// separately, and both default to false.
        /// </summary>
        public static bool _g2605
        {
            get
            {
                return SetOptions.Get(TypedVariablesKey, false);
            }
            set
            {
                SetOptions.Set(TypedVariablesKey, value);
            }
        }

        private const string UseVarKeyword = "convert_initialized_local_object_variables_to_var";
        public static bool _g2607
        {
            get
            {
                return SetOptions.Get(UseVarKeyword, false);
            }
            set
            {
                SetOptions.Set(UseVarKeyword, value);
            }
        }

        private const string IncludeVBHelperFileKey = "include_vb_project_reference";
        /// <summary>
        /// Both helper/reference inclusion options default to true.
        /// </summary>
        public static bool IncludeVBProjectReference
        {
            get
            {
                return SetOptions.Get(IncludeVBHelperFileKey, true);
            }
            set
            {
                SetOptions.Set(IncludeVBHelperFileKey, value);
            }
        }
        private const string IncludeMyComputerHelperFileKey = "include_mycomputer_helper_file";
        public static bool IncludeMyComputerHelperFile
        {
            get
            {
                return SetOptions.Get(IncludeMyComputerHelperFileKey, true);
            }
            set
            {
                SetOptions.Set(IncludeMyComputerHelperFileKey, value);
            }
        }

        private const string QueryOnNewLineKey = "start_linq_queries_on_new_line";
        /// <summary>
        /// Of the two LINQ layout options, starting on a new line defaults to false and breaking on
        /// keywords defaults to true.
        /// </summary>
        public static bool _g2613
        {
            get
            {
                return SetOptions.Get(QueryOnNewLineKey, false);
            }
            set
            {
                SetOptions.Set(QueryOnNewLineKey, value);
            }
        }

        private const string KeywordBreakKey = "break_linq_queries_on_keywords";
        public static bool _g2615
        {
            get
            {
                return SetOptions.Get(KeywordBreakKey, true);
            }
            set
            {
                SetOptions.Set(KeywordBreakKey, value);
            }
        }

        private const string SuppressCaseAdjustmentsKey = "suppress_case_adjustments";
        /// <summary>
        /// Defaults to false, as does the casting option below.
        /// </summary>
        public static bool _g2617
        {
            get
            {
                return SetOptions.Get(SuppressCaseAdjustmentsKey, false);
            }
            set
            {
                SetOptions.Set(SuppressCaseAdjustmentsKey, value);
            }
        }

        private const string SuppressCastingKey = "suppress_casting";
        public static bool _g2619
        {
            get
            {
                return SetOptions.Get(SuppressCastingKey, false);
            }
            set
            {
                SetOptions.Set(SuppressCastingKey, value);
            }
        }

        private const string ExplicitInterfaceImplmentationKey = "explicit_interface_implementation";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool Copyright_LorriVik_g2621
        {
            get
            {
                return SetOptions.Get(ExplicitInterfaceImplmentationKey, false);
            }
            set
            {
                SetOptions.Set(ExplicitInterfaceImplmentationKey, value);
            }
        }

        private const string OverflowCastKey = "convert_vb_numeric_casts_strictly";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool _g2623
        {
            get
            {
                return SetOptions.Get(OverflowCastKey, false);
            }
            set
            {
                SetOptions.Set(OverflowCastKey, value);
            }
        }

        private const string ASCWKey = "convert_ascw";

        /// <summary>
        /// Starts the per-function switches. Each plain conversion flag from here through the date
        /// functions defaults to true, and each has its own key.
        /// </summary>
        public static bool _g2625
        {
            get
            {
                return SetOptions.Get(ASCWKey, true);
            }
            set
            {
                SetOptions.Set(ASCWKey, value);
            }
        }
        private const string ChrWKey = "convert_chrw";

        public static bool _g2627
        {
            get
            {
                return SetOptions.Get(ChrWKey, true);
            }
            set
            {
                SetOptions.Set(ChrWKey, value);
            }
        }

        private const string FormatKey = "convert_format";
        public static bool _g2629
        {
            get
            {
                return SetOptions.Get(FormatKey, true);
            }
            set
            {
                SetOptions.Set(FormatKey, value);
            }
        }

        private const string FormatCurrencyKey = "convert_formatcurrency";
        public static bool Copyright_LorriVik_g2631
        {
            get
            {
                return SetOptions.Get(FormatCurrencyKey, true);
            }
            set
            {
                SetOptions.Set(FormatCurrencyKey, value);
            }
        }

        private const string FormatDateTimeKey = "convert_formatdatetime";
        public static bool _g2633
        {
            get
            {
                return SetOptions.Get(FormatDateTimeKey, true);
            }
            set
            {
                SetOptions.Set(FormatDateTimeKey, value);
            }
        }

        private const string FormatNumberKey = "convert_formatnumber";
        public static bool _g2635
        {
            get
            {
                return SetOptions.Get(FormatNumberKey, true);
            }
            set
            {
                SetOptions.Set(FormatNumberKey, value);
            }
        }

        private const string GetCharKey = "convert_getchar";
        public static bool _g2637
        {
            get
            {
                return SetOptions.Get(GetCharKey, true);
            }
            set
            {
                SetOptions.Set(GetCharKey, value);
            }
        }

        private const string InStrKey = "convert_instr";
        public static bool _g2639
        {
            get
            {
                return SetOptions.Get(InStrKey, true);
            }
            set
            {
                SetOptions.Set(InStrKey, value);
            }
        }

        private const string NullCoalesceInStrKey = "convert_instr_using_null_coalescing";
        /// <summary>
        /// Like every *_using_null_coalescing option here, this defaults to false and is stored
        /// apart from the matching conversion flag. _g2724 builds the ?? "" text such options
        /// describe.
        /// </summary>
        public static bool InStrUsingNullCoalescing
        {
            get
            {
                return SetOptions.Get(NullCoalesceInStrKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceInStrKey, value);
            }
        }

        private const string InStrRevKey = "convert_instrrev";
        public static bool _g2643
        {
            get
            {
                return SetOptions.Get(InStrRevKey, true);
            }
            set
            {
                SetOptions.Set(InStrRevKey, value);
            }
        }

        private const string NullCoalesceInStrRevKey = "convert_instrrev_using_null_coalescing";
        public static bool InStrRevUsingNullCoalescing
        {
            get
            {
                return SetOptions.Get(NullCoalesceInStrRevKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceInStrRevKey, value);
            }
        }

        private const string JoinKey = "convert_join";
        public static bool _g2647
        {
            get
            {
                return SetOptions.Get(JoinKey, true);
            }
            set
            {
                SetOptions.Set(JoinKey, value);
            }
        }

        private const string LCaseKey = "convert_lcase";
        public static bool _g2649
        {
            get
            {
                return SetOptions.Get(LCaseKey, true);
            }
            set
            {
                SetOptions.Set(LCaseKey, value);
            }
        }

        private const string NullCoalesceLCaseKey = "convert_lcase_using_null_coalescing";
        public static bool Copyright_LorriVik_g2651
        {
            get
            {
                return SetOptions.Get(NullCoalesceLCaseKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceLCaseKey, value);
            }
        }

        private const string LeftKey = "convert_left";
        public static bool _g2653
        {
            get
            {
                return SetOptions.Get(LeftKey, true);
            }
            set
            {
                SetOptions.Set(LeftKey, value);
            }
        }

        private const string LeftHelperMethodKey = "convert_left_using_helper_method";
        /// <summary>
        /// The helper-method variants for Left, Mid, Replace and Right all default to false.
        /// </summary>
        public static bool ConvertLeftUsingHelperMethod
        {
            get
            {
                return SetOptions.Get(LeftHelperMethodKey, false);
            }
            set
            {
                SetOptions.Set(LeftHelperMethodKey, value);
            }
        }

        private const string LenKey = "convert_len";
        public static bool _g2657
        {
            get
            {
                return SetOptions.Get(LenKey, true);
            }
            set
            {
                SetOptions.Set(LenKey, value);
            }
        }

        private const string NullCoalesceLenKey = "convert_len_using_null_coalescing";
        /// <summary>
        /// Null-coalescing companion to the Len flag. Defaults to false.
        /// </summary>
        public static bool _g2659
        {
            get
            {
                return SetOptions.Get(NullCoalesceLenKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceLenKey, value);
            }
        }

        private const string LTrimKey = "convert_ltrim";
        public static bool Copyright_LorriVik_g2661
        {
            get
            {
                return SetOptions.Get(LTrimKey, true);
            }
            set
            {
                SetOptions.Set(LTrimKey, value);
            }
        }

        private const string NullCoalesceLTrimKey = "convert_ltrim_using_null_coalescing";
        public static bool _g2663
        {
            get
            {
                return SetOptions.Get(NullCoalesceLTrimKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceLTrimKey, value);
            }
        }

        private const string MidKey = "convert_mid";
        public static bool _g2665
        {
            get
            {
                return SetOptions.Get(MidKey, true);
            }
            set
            {
                SetOptions.Set(MidKey, value);
            }
        }

        private const string ExtensionMethodMidKey = "convert_mid_using_helper_method";
        public static bool ConvertMidUsingHelperMethod
        {
            get
            {
                return SetOptions.Get(ExtensionMethodMidKey, false);
            }
            set
            {
                SetOptions.Set(ExtensionMethodMidKey, value);
            }
        }

        private const string ReplaceKey = "convert_replace";
        public static bool _g2669
        {
            get
            {
                return SetOptions.Get(ReplaceKey, true);
            }
            set
            {
                SetOptions.Set(ReplaceKey, value);
            }
        }

        private const string HelperMethodReplaceKey = "convert_replace_using_helper_method";
        public static bool ConvertReplaceUsingHelperMethod
        {
            get
            {
                return SetOptions.Get(HelperMethodReplaceKey, false);
            }
            set
            {
                SetOptions.Set(HelperMethodReplaceKey, value);
            }
        }

        private const string RightKey = "convert_right";
        public static bool _g2673
        {
            get
            {
                return SetOptions.Get(RightKey, true);
            }
            set
            {
                SetOptions.Set(RightKey, value);
            }
        }

        private const string RightUsingHelperMethodKey = "convert_right_using_helper_method";
        public static bool _g2675
        {
            get
            {
                return SetOptions.Get(RightUsingHelperMethodKey, false);
            }
            set
            {
                SetOptions.Set(RightUsingHelperMethodKey, value);
            }
        }

        private const string RTrimKey = "convert_rtrim";
        public static bool _g2677
        {
            get
            {
                return SetOptions.Get(RTrimKey, true);
            }
            set
            {
                SetOptions.Set(RTrimKey, value);
            }
        }

        private const string NullCoalesceRTrimKey = "convert_rtrim_using_null_coalescing";
        public static bool _g2679
        {
            get
            {
                return SetOptions.Get(NullCoalesceRTrimKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceRTrimKey, value);
            }
        }

        private const string SpaceKey = "convert_space";
        public static bool Copyright_LorriVik_g2681
        {
            get
            {
                return SetOptions.Get(SpaceKey, true);
            }
            set
            {
                SetOptions.Set(SpaceKey, value);
            }
        }

        private const string SplitKey = "convert_split";
        public static bool _g2683
        {
            get
            {
                return SetOptions.Get(SplitKey, true);
            }
            set
            {
                SetOptions.Set(SplitKey, value);
            }
        }

        private const string NullCoalesceSplitKey = "convert_split_using_null_coalescing";
        public static bool SplitUsingNullCoalescing
        {
            get
            {
                return SetOptions.Get(NullCoalesceSplitKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceSplitKey, value);
            }
        }

        private const string StrCompKey = "convert_strcomp";
        public static bool _g2687
        {
            get
            {
                return SetOptions.Get(StrCompKey, true);
            }
            set
            {
                SetOptions.Set(StrCompKey, value);
            }
        }

        private const string StrDupKey = "convert_strdup";
        public static bool _g2689
        {
            get
            {
                return SetOptions.Get(StrDupKey, true);
            }
            set
            {
                SetOptions.Set(StrDupKey, value);
            }
        }

        private const string TrimKey = "convert_trim";
        public static bool Copyright_LorriVik_g2691
        {
            get
            {
                return SetOptions.Get(TrimKey, true);
            }
            set
            {
                SetOptions.Set(TrimKey, value);
            }
        }

        private const string NullCoalesceTrimKey = "convert_trim_using_null_coalescing";
        public static bool _g2693
        {
            get
            {
                return SetOptions.Get(NullCoalesceTrimKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceTrimKey, value);
            }
        }

        private const string UCaseKey = "convert_ucase";
        public static bool _g2695
        {
            get
            {
                return SetOptions.Get(UCaseKey, true);
            }
            set
            {
                SetOptions.Set(UCaseKey, value);
            }
        }

        private const string NullCoalesceUCaseKey = "convert_ucase_using_null_coalescing";
        public static bool _g2697
        {
            get
            {
                return SetOptions.Get(NullCoalesceUCaseKey, false);
            }
            set
            {
                SetOptions.Set(NullCoalesceUCaseKey, value);
            }
        }

        private const string DateAddKey = "convert_dateadd";
        /// <summary>
        /// Date functions: every flag in this group defaults to true.
        /// </summary>
        public static bool _g2699
        {
            get
            {
                return SetOptions.Get(DateAddKey, true);
            }
            set
            {
                SetOptions.Set(DateAddKey, value);
            }
        }

        private const string DateDiffKey = "convert_datediff_function";
        public static bool Copyright_LorriVik_g2701
        {
            get
            {
                return SetOptions.Get(DateDiffKey, true);
            }
            set
            {
                SetOptions.Set(DateDiffKey, value);
            }
        }

        private const string DatePartKey = "convert_datepart";
        public static bool _g2703
        {
            get
            {
                return SetOptions.Get(DatePartKey, true);
            }
            set
            {
                SetOptions.Set(DatePartKey, value);
            }
        }

        private const string DateValueKey = "convert_datevalue";
        public static bool _g2705
        {
            get
            {
                return SetOptions.Get(DateValueKey, true);
            }
            set
            {
                SetOptions.Set(DateValueKey, value);
            }
        }

        private const string DayKey = "convert_day";
        public static bool _g2707
        {
            get
            {
                return SetOptions.Get(DayKey, true);
            }
            set
            {
                SetOptions.Set(DayKey, value);
            }
        }

        private const string HourKey = "convert_hour";
        public static bool _g2709
        {
            get
            {
                return SetOptions.Get(HourKey, true);
            }
            set
            {
                SetOptions.Set(HourKey, value);
            }
        }

        private const string MinuteKey = "convert_minute";
        public static bool Copyright_LorriVik_g2711
        {
            get
            {
                return SetOptions.Get(MinuteKey, true);
            }
            set
            {
                SetOptions.Set(MinuteKey, value);
            }
        }

        private const string MonthKey = "convert_month";
        public static bool _g2713
        {
            get
            {
                return SetOptions.Get(MonthKey, true);
            }
            set
            {
                SetOptions.Set(MonthKey, value);
            }
        }

        private const string NowKey = "convert_now";
        public static bool _g2715
        {
            get
            {
                return SetOptions.Get(NowKey, true);
            }
            set
            {
                SetOptions.Set(NowKey, value);
            }
        }

        private const string SecondKey = "convert_second";
        public static bool _g2717
        {
            get
            {
                return SetOptions.Get(SecondKey, true);
            }
            set
            {
                SetOptions.Set(SecondKey, value);
            }
        }

        private const string TodayKey = "convert_today";
        public static bool _g2719
        {
            get
            {
                return SetOptions.Get(TodayKey, true);
            }
            set
            {
                SetOptions.Set(TodayKey, value);
            }
        }

        private const string YearKey = "convert_year";
        public static bool Copyright_LorriVik_g2721
        {
            get
            {
                return SetOptions.Get(YearKey, true);
            }
            set
            {
                SetOptions.Set(YearKey, value);
            }
        }

        private const string EqualsStringKey = "strict_conversion_of_string_comparisons";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool _g2723
        {
            get
            {
                return SetOptions.Get(EqualsStringKey, false);
            }
            set
            {
                SetOptions.Set(EqualsStringKey, value);
            }
        }

        /// <summary>
        /// Returns the expression text with ?? "" appended, unless one of two checks says to leave
        /// it unchanged.
        /// </summary>
        public static string _g2724(string expressionString, bool addParentheses)
        {
            if (_g558.Copyright_LorriVik_g571(expressionString, "Convert.ToString(") || _g558.Copyright_LorriVik_g571(expressionString, "System.Convert.ToString("))
            {
                return expressionString;
            }

            // If _g1575._g1597 holds for the text, it is also returned as is.
            if (_g1575._g1597(expressionString))
            {
                return expressionString;
            }

            // In C#, ?? binds more loosely than member access and most binary operators, so a
            // caller inserting the result into a larger expression needs the parentheses. For
            // example, s becomes (s ?? ""), letting (s ?? "").Length work, whereas s ?? "".Length
            // would apply .Length to the literal.
            if (addParentheses)
            {
                return "(" + expressionString + " ?? \"\")";
            }
            else
            {
                // Without parentheses, s becomes s ?? "". This form is only safe where nothing
                // binds tighter around it.
                return expressionString + " ?? \"\"";
            }
        }

        private const string ValConvert = "convert_val_function";
        public static bool ConvertValFunction
        {
            get
            {
                return SetOptions.Get(ValConvert, true);
            }
            set
            {
                SetOptions.Set(ValConvert, value);
            }
        }

        private const string IsNumericConvert = "convert_isnumeric_function";
        public static bool ConvertIsNumericFunction
        {
            get
            {
                return SetOptions.Get(IsNumericConvert, true);
            }
            set
            {
                SetOptions.Set(IsNumericConvert, value);
            }
        }

        private const string IsDateConvert = "convert_isdate_function";
        public static bool ConvertIsDateFunction
        {
            get
            {
                return SetOptions.Get(IsDateConvert, true);
            }
            set
            {
                SetOptions.Set(IsDateConvert, value);
            }
        }

        private const string SpacesForTabsKey = "warning_level";
        /// <summary>
        /// Integer option that defaults to 4 when nothing is stored under "warning_level".
        /// </summary>
        public static int WarningLevel
        {
            get
            {
                return SetOptions.Get(SpacesForTabsKey, 4);
            }
            set
            {
                SetOptions.Set(SpacesForTabsKey, value);
            }
        }

        private const string NullableShortSyntaxKey = "nullable_short_syntax";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool _g2734
        {
            get
            {
                return SetOptions.Get(NullableShortSyntaxKey, true);
            }
            set
            {
                SetOptions.Set(NullableShortSyntaxKey, value);
            }
        }

        private const string TypeNameFunctionsKey = "convert_typename_functions";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool ConvertInformationTypeNames
        {
            get
            {
                return SetOptions.Get(TypeNameFunctionsKey, true);
            }
            set
            {
                SetOptions.Set(TypeNameFunctionsKey, value);
            }
        }

        private const string LeaveAttributesUnconvertedKey = "leave_attributes_unconverted";
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static bool LeaveAttributesUnconverted
        {
            get
            {
                return SetOptions.Get(LeaveAttributesUnconvertedKey, false);
            }
            set
            {
                SetOptions.Set(LeaveAttributesUnconvertedKey, value);
            }
        }

        private const string ProjectReferencesKey = "convert_project_references";
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool ReferenceConversion
        {
            get
            {
                return SetOptions.Get(ProjectReferencesKey, true);
            }
            set
            {
                SetOptions.Set(ProjectReferencesKey, value);
            }
        }
    }
}
