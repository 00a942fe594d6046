internal static class CSharpCommentMessages
{
    /// <summary>
    /// Shared text for the FormerlyVBProjectLevelImports entry below. Because it is a public const,
    /// its literal is compiled into any code that references it, so a change here reaches that code
    /// only when it is rebuilt.
    /// </summary>
    public const string FormerlyVBProjectLevelImportsMessage = "Formerly VB project-level imports:";
    public static void AddCommentMessages(System.Collections.Generic.Dictionary<_g367, _g368> messages)
    {
        // Runs before the entries below, so a key that _g894 also adds would make the later Add
        // here throw rather than replace its entry.
        Copyright_LorriVik_g886._g894(messages);
        messages.Add(_g367.ApplicationEvents, new _g368("There is no direct equivalent to ApplicationEvents in " + _g53.Copyright_LorriVik_g81 + ":",
            _g885.Task, false));
        // The '...' in this text and the next one is part of the literal string, and nothing in
        // this method fills it in.
        messages.Add(_g367.FollowingLineChangedValueOfProperty,
            new _g368(
                "In VB, the following line changed the value of the property ... as a side effect. It will need to be recoded since " + _g53.Copyright_LorriVik_g81 +
                " does not allow passing properties as 'ref' arguments:", _g885.Task, false));
        messages.Add(_g367.FollowingLineChangedValueOfIndexedElement,
            new _g368(
                "In VB, the following line changed the value of the indexed element ... as a side effect. It will need to be recoded since " + _g53.Copyright_LorriVik_g81 +
                " does not allow passing indexed elements as 'ref' arguments:", _g885.Task, false));
        // This entry and ExceptionVariablesOnlyDeclaredInCatch are Notes worded for declarations
        // that were commented out rather than removed.
        messages.Add(_g367.ForEachVariablesOnlyDeclaredInHeader,
            new _g368(
                "Commented this declaration since looping variables in 'foreach' loops are declared in the 'foreach' header in " + _g53.Copyright_LorriVik_g81 + ":",
                _g885.Note, false));
        // Filed as a Note. ExitSelectMustBeManuallyConverted below is the Task for an 'Exit
        // Select' whose 'Select' was not turned into a 'switch'.
        messages.Add(_g367.SelectCase, new _g368(
            "The following VB 'Select Case' included either a non-ordinal switch expression or non-ordinal, range-type, or non-constant 'Case' expressions and was converted to " +
            _g53.Copyright_LorriVik_g81 + " 'if-else' logic:", _g885.Note, false));
        messages.Add(_g367.OpExplicit,
            new _g368("Occurrences of 'op_Explicit' must be converted manually:", _g885.Task,
                false));
        messages.Add(_g367.ConstructorButNoType,
            new _g368("This method is a constructor, but no class name was found:", _g885.Task,
                false));
        messages.Add(_g367.LikeOperator, new _g368(
            "There is no equivalent in " + _g53.Copyright_LorriVik_g81 + " to the VB 'Like' operator:", _g885.Task, false));
        // The two Boolean-cast entries differ in category: signed and floating-point targets get a
        // Note, and unsigned targets get a Warning. In VB, CInt(True) is -1, while CByte(True) is
        // 255, the Byte maximum.
        messages.Add(_g367.CastOfBooleanToSignedIntegerOrFloatingPoint,
            new _g368(
                "Casts of Boolean values in VB to signed integer types or floating point types yield -1 for True and 0 for False:",
                _g885.Note, true));
        messages.Add(_g367.CastOfBooleanToUnsignedInteger,
            new _g368(
                "Casts of Boolean values in VB to unsigned integer types yield the unsigned max value for True and 0 for False:",
                _g885.Warning, true));
        messages.Add(_g367.StringLiteralCloseNotFound, new _g368(
            "The end of a string literal in the following statement was not found:", _g885.Task, false));
        messages.Add(_g367.CTypeTargetIsGenericTypeParameter,
            new _g368("Casting to a generic type parameter may result in a runtime exception:"
                , _g885.Warning, true));
        messages.Add(_g367.TargetLanguageDoesNotAllowImportingXMLNamespaces,
            new _g368(
                _g53.Copyright_LorriVik_g81 + " does not allow importing XML namespaces:",
                _g885.Task, false));
        messages.Add(_g367.CallToVBErrFunction, new _g368(
            "Calls to the VB 'Err' function are not converted by " + AppCore.CurrentProductName + ":", _g885.Task, false));
        messages.Add(_g367.ExceptionVariablesOnlyDeclaredInCatch,
            new _g368(
                "Commented this declaration since exception variables are declared in the 'catch' statement in " + _g53.Copyright_LorriVik_g81 + ":", _g885.Note,
                false));
        messages.Add(_g367.AppConvertsFromVBDotNetNotVB6,
            new _g368(AppCore.CurrentProductName + " converts from VB(.NET), not VB6:", _g885.Warning, false));
        // A Warning with flag true, worded for a For loop whose Step value could not be shown to
        // be positive or negative, such as Step n where n is a variable.
        messages.Add(_g367.StepIncrementNotConfirmedPositiveOrNegative,
            new _g368(
                "The step increment was not confirmed to be either positive or negative - confirm that the stopping condition is appropriate:",
                _g885.Warning, true));
        // Pairs with ForLoopEndingConditionTempVarCreated below. Both are Notes with flag false,
        // describing code placed before or added around a loop.
        messages.Add(_g367.NoEquivalentToVBImplicitOnceOnlyVariableInitializationWithinLoops,
            new _g368("There is no " + _g53.Copyright_LorriVik_g81 +
                      " equivalent to VB's implicit 'once only' variable initialization within loops, so the following variable declaration has been placed prior to the loop:",
                _g885.Note, false));
        // The four error-handling entries here and FollowingOnErrorGotoCannotBeConverted below are
        // all Tasks with flag false. Each one names the product through
        // AppCore.CurrentProductName.
        messages.Add(_g367.OnErrorResumeNextStatementNotConverted,
            new _g368("The 'On Error Resume Next' statement is not converted by " + AppCore.CurrentProductName + ":", _g885.Task, false));
        messages.Add(_g367.OnErrorGotoNegativeOneNotConverted,
            new _g368(
                "The 'On Error GoTo -1' statement is not converted by " + AppCore.CurrentProductName + ":",
                _g885.Task, false));
        messages.Add(_g367.ResumeNextStatementNotConverted,
            new _g368(
                "The 'Resume Next' statement is not converted by " + AppCore.CurrentProductName + ":",
                _g885.Task, false));
        messages.Add(_g367.ResumeStatementNotConverted,
            new _g368(
                "The simple 'Resume' statement is not converted by " + AppCore.CurrentProductName + ":", _g885.Task, false));
        messages.Add(_g367.ReDimCouldNotBeResolved,
            new _g368(
                "The following 'ReDim' could not be resolved. A possible reason may be that the object of the ReDim was not declared as an array:",
                _g885.Task, false));
        messages.Add(_g367.ExitSelectMustBeManuallyConverted,
            new _g368("The following 'Exit Select' statement must be manually converted since the original 'Select' statement was not converted to a " + _g53.Copyright_LorriVik_g81 + " 'switch' statement:", _g885.Task, false));
        messages.Add(_g367.InsertedReturnStatement,
            new _g368("Inserted the following 'return' since all code paths must return a value in " + _g53.Copyright_LorriVik_g81 + ":", _g885.Note,
                false));
        messages.Add(_g367.ForLoopEndingConditionTempVarCreated,
            new _g368("The ending condition of VB 'For' loops is tested only on entry to the loop. " +
                      AppCore.CurrentProductName + " has created a temporary variable in order to use the initial value of ... for every iteration:",
                _g885.Note, false));
        messages.Add(_g367.MyClassKeyword, new _g368(_g53.Copyright_LorriVik_g81 +
                                         " does not have an equivalent to VB's 'MyClass' keyword:", _g885.Task,
            true));
        // A Note with flag true, whose text introduces a block emitted in place of 'ReDim
        // Preserve'.
        messages.Add(_g367.BlockReproducesReDimPreserve,
            new _g368(
                "The following block reproduces what 'ReDim Preserve' does behind the scenes in VB:",
                _g885.Note, true));
        messages.Add(_g367.ResourceManagerConstructor,
            new _g368("The ResourceManager constructor call's first argument may need adjustment:", _g885.Task, false));
        messages.Add(_g367.ParameterizedPropertyDivideIntoTwoMethods, new _g368(
            "C# does not support parameterized properties - the following property has been divided into two methods:", _g885.Note, true));
        messages.Add(_g367.ParameterizedPropertyRewrittenAsFunction, new _g368(
            "C# does not support parameterized properties - the following property has been rewritten as a function:", _g885.Note, true));
        messages.Add(_g367.ParameterizedPropertyRewrittenAsSet, new _g368(
            "C# does not support parameterized properties - the following property has been rewritten as a 'set' method:", _g885.Note, true));
        messages.Add(_g367.MembersCannotBeNamedSameAsEnclosingType,
            new _g368("This member was renamed since members cannot have the same name as their enclosing type in C#:"
                , _g885.Note, false));
        messages.Add(_g367.NoEquivalentToOverloadingExponentiationOperator,
            new _g368("There is no equivalent to overloading the VB '^' operator in C# (there is no exponentiation operator in C#):",
                _g885.Task, false));
        messages.Add(_g367.NoEquivalentToOverloadingIntegerDivision,
            new _g368(
                "There is no equivalent to overloading the integer division operator in C#:", _g885.Task, false));
        messages.Add(_g367.NoEquivalentToOverloadingLikeOperator,
            new _g368("There is no equivalent to overloading the 'Like' operator in C#:", _g885.Task, false));
        messages.Add(_g367.PassingConstantFunctionCallOrPropertyCallAsRefArg,
            new _g368(
                "C# does not allow passing constants, function calls, or property calls as 'ref' arguments:",
                _g885.Task, false));
        // The three goto-based entries are Warnings with flag true. Their texts report that an
        // exit or continue statement was rewritten as a 'goto'.
        messages.Add(_g367.ExitTry,
            new _g368(
                "'Exit Try' statements have no equivalent in C#, so it has been replaced with a 'goto' statement:",
                _g885.Warning, true));
        messages.Add(_g367.ExitStatementNotMatchingImmediatelyEnclosingBlock,
            new _g368(
                "Exit statements not matching the immediately enclosing block are converted using a 'goto' statement:",
                _g885.Warning, true));
        messages.Add(_g367.ContinueStatementNotMatchingImmediatelyEnclosingBlock,
            new _g368(
                "Continue statements not matching the immediately enclosing block are converted using a 'goto' statement:",
                _g885.Warning, true));
        // Worked case: VB Replace(s, "a", "b", 3) starts at the 1-based third character.
        // System.String.Replace has no parameter to express that start.
        messages.Add(_g367.VBNamespaceReplaceHasStartParameterGreaterThanOne, new _g368(
            "The Microsoft.VisualBasic.Strings.Replace method called in the following line has a 1-based 'Start' parameter greater than 1, while the closest System.String.Replace method has no 'Start' parameter:", _g885.Note, false));
        messages.Add(_g367.FormerlyVBStaticLocalVariables,
            new _g368("These were formerly VB static local variables:", _g885.Note, false));
        messages.Add(_g367.FollowingOnErrorGotoCannotBeConverted,
            new _g368("The following 'On Error GoTo' statement cannot be converted by " + AppCore.CurrentProductName + ":", _g885.Task, false));
        // Companion to FormerlyVBStaticLocalVariables above. That entry heads a group of former
        // statics, while this one marks a single variable moved to class level.
        messages.Add(_g367.LocalStaticVariableMovedToClassLevel,
            new _g368("VB local static variable moved to class level:", _g885.Note, false));
        messages.Add(_g367.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass, new _g368(
            "Strict 'Handles' conversion only applies to 'WithEvents' fields declared in the same class - the event will be wired in 'SubscribeToEvents':"
            , _g885.Warning, true));
        messages.Add(_g367.ReferenceToVBMyWebServices,
            new _g368(
                AppCore.CurrentProductName + " does not convert references to the dynamically generated VB 'My.WebServices':",
                _g885.Task, false));
        messages.Add(_g367.ReferenceToVBMyForms,
            new _g368(
                AppCore.CurrentProductName + " does not convert references to the dynamically generated VB 'My.Forms':",
                _g885.Task, false));
        // Five nested-type entries, for classes, enums, interfaces, structures and delegates,
        // share one wording pattern, the Warning category and flag false.
        messages.Add(_g367.ClassesWithinInterface, new _g368(
            "Classes within interfaces are not allowed in older versions of C#:", _g885.Warning, false));
        messages.Add(_g367.EnumsWithinInterface, new _g368(
            "Enums within interfaces are not allowed in older versions of C#:", _g885.Warning, false));
        messages.Add(_g367.InterfaceWithinInterface, new _g368(
            "Interfaces within interfaces are not allowed in older versions of C#:", _g885.Warning, false));
        messages.Add(_g367.StructuresWithinInterface, new _g368(
            "Structures within interfaces are not allowed in older versions of C#:", _g885.Warning, false));
        messages.Add(_g367.DelegatesWithinInterface, new _g368(
            "Delegates within interfaces are not allowed in older versions of C#:",
            _g885.Warning, false));
        // Reuses the constant, so the stored text and FormerlyVBProjectLevelImportsMessage cannot
        // drift apart.
        messages.Add(_g367.FormerlyVBProjectLevelImports, new _g368(FormerlyVBProjectLevelImportsMessage, _g885.Note,
            false));
        // The only Task entries here with flag true are this one, MyClassKeyword and
        // InstanceDataCannotBeInitializedViaOtherInstanceFields.
        messages.Add(_g367.CantAssignToReadOnlyPropertyOutsideOfConstructors, new _g368(
            "C# does not allow assigning to readonly properties outside of constructors:", _g885.Task, true));
        // The text mentions an enhancement option, but this entry is added whatever the options
        // are; only the message is defined here.
        messages.Add(_g367.CommentedUnusedLocalVariable, new _g368(
            "This unused local variable was commented (as specified in your enhancement options):"
            , _g885.Note, false));
        messages.Add(_g367.CannotAssignLambdaToVar,
            new _g368("Lambda expressions cannot be assigned to 'var':", _g885.Task,
                false));
        messages.Add(_g367.ConcatenationOperatorForVBAccess, new _g368(
            "This method is necessary to use the concatenation operator defined below from VB code:", _g885.Note, false));
        // A Task for a #define that cannot be moved up because a test of it comes first.
        // CSharpCompilerConstantsCannotBeSetToExplicitValues below is the Warning for a constant
        // given a value.
        messages.Add(_g367.TestForThisDefineOccursBeforeTheDefine, new _g368(
            "A test for this #define occurs before this statement, so this statement cannot be moved to the top of the file:", _g885.Task, false));
        messages.Add(_g367.CSharpCompilerConstantsCannotBeSetToExplicitValues, new _g368(
            "C# compiler constants cannot be set to explicit values:", _g885.Warning, true));
        messages.Add(_g367.DifferentFormatsForEmbeddedResourceNames,
            new _g368(
                "VB & C# use different formats for embedded resource names. You may need to adjust references to these names:",
                _g885.Warning, false));
        // Three wireup headings follow, for ordinary, design-time and static handlers. All are
        // Notes with flag false.
        messages.Add(_g367.ConvertedEventHandlerWireups, new _g368(
            "Converted event handler wireups:", _g885.Note, false));
        messages.Add(_g367.ConvertedDesignTimeEventHandlerWireups, new _g368(
            "Converted design-time event handler wireups:", _g885.Note, false));
        messages.Add(_g367.ConvertedStaticEventHandlerWireups, new _g368(
            "Converted static event handler wireups:", _g885.Note, false));
        messages.Add(_g367.EveryFieldInCSharpAnonymousTypeInitializerIsImmutable, new _g368(
            "Every field in a C# anonymous type initializer is immutable:"
            , _g885.Warning, true));
        messages.Add(_g367.InstanceDataCannotBeInitializedViaOtherInstanceFields, new _g368(
            "Instance fields or properties cannot be initialized using other instance fields in C#:", _g885.Task, true));
        messages.Add(_g367.NumericLabels,
            new _g368("Numeric labels are not allowed in C#:", _g885.Task, false));
        // A Note with flag true, worded for a method with optional parameters whose overloads
        // appear above it.
        messages.Add(_g367.OverloadedMethodsCreated, new _g368(
            "Overloaded method(s) are created above to convert the following method having optional parameters:"
            , _g885.Note, true));
        // BaseClassFinalize is a Note. DestructorButNoType, like ConstructorButNoType earlier, is
        // a Task for a member whose class name was not found.
        messages.Add(_g367.BaseClassFinalize, new _g368(
            "The base class Finalize method is automatically called from the destructor:", _g885.Note, false));
        messages.Add(_g367.DestructorButNoType, new _g368(
            "This method is a destructor, but no class name was found:", _g885.Task, false));
    }
}
