using System;
using System.Collections.Generic;
using TypeReference = _g2468;
using TypeSymbol = _g2919;
using AttributeConversion = _g2102;

/// <summary>
/// Holds no fields of its own: all per-scan state lives in locals of `_g2`, and everything that
/// must outlast a scan is written into the shared stores it calls.
/// </summary>
public static class SourceInfoAcquisition
{
    /// <summary>
    /// `fileText` is split into lines and scanned once. `acquireInfoPass` selects which facts each
    /// recognised line contributes. `startInMethodBody` seeds the method-body flag so a fragment
    /// can begin inside a body. `filePathAndName` goes to the scope reset, to form registration and
    /// to tracing. If `AppCore._g43` becomes true the method returns early, and whatever was
    /// recorded up to that line stays recorded.
    /// </summary>
    public static void _g2(string fileText, _g0 acquireInfoPass, bool startInMethodBody, string filePathAndName)
    {
        // `Environment.TickCount` is in milliseconds, so the difference taken in the `finally`
        // block gives the elapsed time of this scan for the trace record.
        int dbgStart = Environment.TickCount;
        List<string> lines = _g1575._g1590(fileText);
        // The scope tracker is reset with this file's path before any line is read, so namespace,
        // type and nesting state left by an earlier file or pass cannot leak into this one.
        _g2744._g2018.Reset(true, filePathAndName);

        // Holds one entry per open `#if`. The entry is a snapshot of scope state when an alternate
        // branch follows, and null otherwise. Pushing null as well keeps the stack depth equal to
        // the directive nesting, so each `#endif` pop removes its own entry.
        Stack<_g2744> directiveStates = new Stack<_g2744>();
        // `inEnum` and `enumName` are set by an enum header and cleared only by the enum end line,
        // so every line between them is read as enum member text.
        bool inEnum = false;
        string enumName = "";

        // Filled by `_g2412` from project-level includes and import lines, and read by `_g2427` to
        // rewrite every later line, so an alias only affects lines after the one that declares it.
        Dictionary<string, string> importAliases = new Dictionary<string, string>();
        // While true, lines go to block tracking and designer-field capture instead of declaration
        // classification. It becomes true through constructor, operator, method or property
        // headers, field initializer blocks or unclassified statements, and false through end
        // lines and base or implements clauses.
        bool inMethodBody = startInMethodBody;
        // Set through `ref` by `TypeSymbol.IdentifyInitializeComponent` in the first pass, and
        // cleared by the method end lines, so designer assignments are captured only inside that
        // one method.
        bool inInitializeComponent = false;
        // Never reset within a call. Once a drawing value type is created or the layout suspend
        // line is seen, no further designer fields are recorded for the rest of this file.
        bool controlCreationDone = false;
        // Null means no tracked block is open. `_g1840.TrackCompetingLongBlocks` creates or clears
        // it through `ref`. End lines that match no known form are skipped unless it is non-null,
        // so the tracker still sees them.
        Stack<string> openBlocks = null;
        // Marks that method-body mode was entered only because a field declaration opened a block.
        // The mode is left as soon as `openBlocks` returns to null, instead of waiting for a
        // method end line.
        bool inFieldInitializerBlock = false;
        // Set by a namespace statement using the `Global` prefix. When the namespace nesting count
        // later drops to zero, it tells the end-namespace handling to re-enter the project root
        // namespace.
        bool inGlobalNamespace = false;

        // Clears the namespace and class pairs that `_g2448.AddClass` collects during the scan.
        _g2448.Reset();
        // Known names are registered before any line is classified, and only when `_g5._g13` is
        // set.
        if (_g5._g13)
        {
            _g3068.RegisterKnownNames();
        }
        // A non-empty root namespace is entered with the same `_g1073` call that namespace
        // statements use, so every declaration in the file is qualified under it unless a `Global`
        // namespace leaves it.
        if (_g2760._g2018._g2768.Length > 0)
        {
            _g2744._g2018._g1073(_g2760._g2018._g2768);
        }

        // Receives every directive line through `_g1108`, and is handed to `AddMethod` and to
        // `_g2978._g2980`, which can read the conditional state in effect when a member was
        // declared.
        ConditionalCompilationTracker directives = new ConditionalCompilationTracker();
        // Read once per call, so every line trace and the final timing record in this scan follow
        // the same setting.
        bool tracking = Copyright_LorriVik_g721._g732;

        try
        {
            // Project-level includes are loaded as aliases before the first source line, but only
            // when the project info is marked, has includes, and the imports output option is
            // `ProjectFileUsingIncludes`.
            if (_g2760._g2018.IsMarked && _g2760._g2018.ProjectFileIncludes.Count > 0 && Options.Copyright_LorriVik_g2561.FilesWithImportsOutput == ProjectLevelImportsConversion.ProjectFileUsingIncludes)
            {
                foreach (string include in _g2760._g2018.ProjectFileIncludes)
                {
                    // Each include is dressed as a written import line so the same `_g2412` parser
                    // handles it. All of its out values are discarded, and only the entries added
                    // to `importAliases` matter here.
                    string importsLine = "Imports " + include;
                    bool unused1;
                    string unused2, unused3;
                    bool unused4, unused5;
                    _g2410._g2412(ref importsLine, out unused1, out unused2, importAliases, out unused3, out unused4, out unused5);
                }
            }

            // `lineIndex` can also be moved forward inside the loop, when a nested type inside an
            // interface is skipped to its block end.
            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                // The cancel flag is polled before each line. Returning here still runs the
                // `finally` block, which clears `_g5._g7` and writes the timing record.
                if (AppCore._g43) { return; }
                string line = lines[lineIndex];

                try
                {
                    // Each raw line is traced together with the pass name and file path when
                    // tracking is on.
                    if (tracking)
                    {
                        Copyright_LorriVik_g721.Copyright_LorriVik_g736(line, "AcquireSourceInfoPass(" + acquireInfoPass.ToString() + ")", filePathAndName, false);
                    }

                    // Blank lines and lines beginning with the `_g318` marker are skipped before
                    // any rewriting is done.
                    if (string.IsNullOrWhiteSpace(line) || _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true))
                    { continue; }
                    // Exact-match test: only a line that is precisely `ignore`, with no
                    // surrounding spaces, is skipped.
                    if (line == "ignore") { continue; }

                    // Stores a per-line value derived from the raw line in the shared static
                    // `_g1575._g1589`, where helpers called later for this line can read it.
                    _g1575._g1589 = _g1575.Copyright_LorriVik_g1586(line);

                    // Called once for every non-skipped line before it is parsed.
                    Copyright_LorriVik_g886._g900();

                    string trimmedLine;
                    List<string> attributes;
                    bool inInterface;
                    // The `'/'` test is a cheap filter: `_g325` runs only on lines that contain
                    // that character, and it removes that text from `line`; the removed part,
                    // returned as `comment`, is discarded.
                    if (line.IndexOf('/') > -1)
                    {
                        string comment;
                        Copyright_LorriVik_g316._g325(ref line, out comment);
                    }

                    // Both shared fields hold the line after the `'/'` filter step and before any
                    // further rewriting. `_g7` is emptied in the `finally` block, so it is blank
                    // outside a scan.
                    _g5._g7 = line;
                    _g5._g8 = line;

                    _g2448._g2467(ref line);

                    // Alias substitution happens before classification, so headers and clauses are
                    // parsed with their aliased names already expanded.
                    _g2410._g2427(ref line, importAliases);

                    // Recomputed after the rewrites above, so every later prefix test sees the
                    // rewritten text.
                    trimmedLine = line.Trim();

                    // Lines starting with `Option` are skipped without classification.
                    if (_g1575.Copyright_LorriVik_g1591(trimmedLine, 0, "Option", true, true)) { continue; }

                    // The `'<'` test is a cheap filter before `_g2103`. Attribute blocks are cut
                    // from the line into `attributes`, and a line that held only attributes is
                    // skipped. A line that takes this branch is never checked for a leading `#`.
                    if (line.IndexOf('<') > -1 && _g2102._g2103(line))
                    {
                        AttributeConversion.ExtractAttributeBlocks(ref line, out attributes);
                        trimmedLine = line.Trim();
                        if (trimmedLine.Length == 0) { continue; }
                    }
                    else
                    {
                        // Null here tells the DllImport check on method headers that this line
                        // carried no attributes.
                        attributes = null;

                        // Every directive line is handed to the tracker and then skipped, so
                        // directives never reach declaration classification.
                        if (trimmedLine.StartsWith('#'))
                        {
                            directives._g1108(line);

                            if (_g558._g565(trimmedLine, "#if"))
                            {
                                // `#if X` followed by a `#else` branch pushes the current scope
                                // snapshot. At the `#else`, that snapshot is restored, so the
                                // second branch starts from the same scope state the first one
                                // did, rather than one altered by declarations in the first
                                // branch.
                                if (CodeHelpers.HasAlternateBranch(lines, lineIndex + 1))
                                {
                                    directiveStates.Push(_g2744._g2018._g487);
                                }
                                else
                                {
                                    // Null keeps the stack depth in step with `#if` nesting
                                    // without storing a snapshot that no later branch would
                                    // restore.
                                    directiveStates.Push(null);
                                }
                            }
                            else if (_g558._g565(trimmedLine, "#else") || _g558._g565(trimmedLine, "#elif"))
                            {
                                // A null top entry means the `#if` had no alternate branch when it
                                // was pushed, and an empty stack means no `#if` was seen, so
                                // nothing is restored in either case.
                                if (directiveStates.Count > 0 && directiveStates.Peek() != null)
                                {
                                    _g2744.RestoreSnapshot(directiveStates);
                                }
                            }
                            else if (_g558._g565(trimmedLine, "#endif") && directiveStates.Count > 0)
                            {
                                directiveStates.Pop();
                            }
                            continue;
                        }
                    }

                    // Lines starting with the `_g1714` keyword are end lines. Each known form
                    // updates scope or mode flags and is skipped. An unknown form falls through to
                    // classification only while a tracked block is open.
                    if (_g1575.Copyright_LorriVik_g1591(trimmedLine, 0, _g1687._g1714, false, true))
                    {
                        // `IsMethodEnd` is told whether a tracked block is open, and a match
                        // leaves both method-body mode and InitializeComponent capture.
                        if (_g1840.IsMethodEnd(trimmedLine, openBlocks != null)) { inMethodBody = false; inInitializeComponent = false; continue; }
                        // These three end forms call the scope tracker's close-scope method and
                        // leave method-body mode, along with InitializeComponent capture.
                        if (trimmedLine == _g1687._g1710 || trimmedLine == _g1687._g1725 || trimmedLine == _g1687._g1718)
                        { _g2744._g2018.Copyright_LorriVik_g1071(); if (inMethodBody) { inMethodBody = false; inInitializeComponent = false; } continue; }
                        // This end form also closes the scope and leaves method-body mode, but
                        // leaves `inInitializeComponent` as it is.
                        if (trimmedLine == _g1687._g1717)
                        { _g2744._g2018.Copyright_LorriVik_g1071(); if (inMethodBody) { inMethodBody = false; } continue; }
                        // Ends enum mode and empties the name, so following lines are classified
                        // again.
                        if (trimmedLine == _g1687.Copyright_LorriVik_g1711) { inEnum = false; enumName = ""; continue; }
                        // Leaves a namespace with `_g1074`. When the nesting count `_g1072`
                        // reaches zero after a `Global` namespace, the root namespace is
                        // re-entered so later declarations are qualified under it again.
                        if (trimmedLine == _g1687._g1719)
                        {
                            _g2744._g2018._g1074();
                            if (_g2744._g2018._g1072 == 0) { if (inGlobalNamespace) { inGlobalNamespace = false; if (_g2760._g2018._g2768.Length > 0) { _g2744._g2018._g1073(_g2760._g2018._g2768); } } }
                            continue;
                        }
                        // An unknown end line outside a tracked block carries nothing to record.
                        if (openBlocks == null) { continue; }
                    }

                    // Taken from the kind of the type currently in scope, and it changes how
                    // clauses, nested types and member headers are handled below.
                    inInterface = _g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType;

                    // An implements clause, or, inside an interface, a `_g1754` clause. The text
                    // after the keyword and a space is split on commas and trimmed. The list is
                    // recorded on the scope in every pass. In the second pass it is also added to
                    // the current type as `ImplementedInterface` entries with their arity, and in
                    // the third pass interfaces add inheritance references.
                    if (_g1575.Copyright_LorriVik_g1591(trimmedLine, 0, _g1687.Copyright_LorriVik_g1751, false, true) || (inInterface && _g1575.Copyright_LorriVik_g1591(trimmedLine, 0, _g1687._g1754, false, true)))
                    {
                        // A clause line belongs to a type header, so it ends any method-body mode
                        // still active.
                        inMethodBody = false;
                        string implementsText;
                        if (inInterface) { implementsText = _g1575._g1608(line.Trim(), _g1687._g1754 + " ", "", false, true); } else { implementsText = _g1575._g1608(line.Trim(), _g1687.Copyright_LorriVik_g1751 + " ", "", false, true); }
                        TypeSymbol currentType = _g2820._g2018._g1135;
                        List<string> implementedTypes = new List<string>();
                        foreach (string part in _g1575.Copyright_LorriVik_g1611(implementsText, ',', false)) { implementedTypes.Add(part.Trim()); }
                        if (acquireInfoPass == _g0.Second)
                        {
                            foreach (string implementedType in implementedTypes)
                            {
                                string simpleName = CodeHelpers.GetSimpleName(implementedType);
                                if (currentType != null)
                                {
                                    string typeName, genericArgs;
                                    _g1208._g1250(implementedType, out typeName, out genericArgs);
                                    // Arity is 0 when `_g1250` yields no generic arguments,
                                    // otherwise the count `_g789` gives for them. That arity is
                                    // used to pick the resolved name from `TypeNames.Resolve`.
                                    int arity = genericArgs.Length > 0 ? _g780._g789(genericArgs) : 0;
                                    string resolvedName = TypeNames.Resolve(typeName, arity);
                                    currentType.AddInterface(new ImplementedInterface(simpleName, typeName, resolvedName, genericArgs));
                                }
                            }
                        }
                        _g2744._g2018.Copyright_LorriVik_g541(implementedTypes);
                        if (inInterface && acquireInfoPass == _g0.Third)
                        {
                            foreach (string implementedType in implementedTypes)
                            {
                                string simpleName = CodeHelpers.GetSimpleName(implementedType);
                                string typeName, genericArgs;
                                _g1208._g1250(implementedType, out typeName, out genericArgs);
                                // A failure while recording one interface reference is ignored, so
                                // the remaining names on the clause are still processed.
                                try { InheritanceTracker.AddInterfaceReference(typeName, simpleName, genericArgs); } catch { }
                            }
                        }
                        continue;
                    }

                    // A base-type clause outside interfaces (inside interfaces, the same keyword
                    // is handled above as an implements list). The name and generic arguments are
                    // recorded on the scope in every pass, and each pass then stores its own view
                    // of the base type.
                    if (_g1575.Copyright_LorriVik_g1591(trimmedLine, 0, _g1687._g1754, false, true))
                    {
                        inMethodBody = false;
                        string baseTypeName, baseGenericArgs;
                        _g3068._g3135(line, out baseTypeName, out baseGenericArgs);
                        _g2744._g2018._g534(baseTypeName, baseGenericArgs);
                        int baseArity = baseGenericArgs.Length > 0 ? _g780._g789(baseGenericArgs) : 0;
                        _g2744._g2018._g543(baseTypeName, baseArity);
                        // Read after the base is recorded. Every pass uses it: it is the deriving
                        // type's name for `BaseTypeReferences` and the container for the third
                        // pass's `base` entry.
                        string currentTypeName = _g2744._g2018.Copyright_LorriVik_g1076();
                        if (acquireInfoPass == _g0.First)
                        {
                            string simpleName = CodeHelpers.GetSimpleName(baseTypeName);
                            // First pass: a reference from the simple base name to the deriving
                            // type is stored. Any exception is ignored so the scan goes on.
                            try { BaseTypeReferences.Instance.Add(baseTypeName, simpleName, currentTypeName, baseArity); } catch { }
                        }
                        else if (acquireInfoPass == _g0.Second)
                        {
                            if (baseTypeName.Length > 0)
                            {
                                // Second pass: the base is looked up among known types by resolved
                                // name and arity, and linked when found. The name-only record,
                                // plus an inheritance reference, is written only while the type's
                                // state is still `NotSet` after that lookup, and `MarkBaseTypeSet`
                                // is called after it.
                                TypeSymbol currentType = _g2820._g2018._g1135;
                                if (currentType != null)
                                {
                                    int arity = baseGenericArgs.Length > 0 ? _g780._g789(baseGenericArgs) : 0;
                                    string resolvedName = TypeNames.Resolve(baseTypeName, arity);
                                    TypeSymbol baseType = _g2820._g2018._g1137(resolvedName, arity);
                                    if (baseType != null) { currentType.SetBaseType(baseType); }
                                    if (currentType.BaseTypeState == BaseTypeState.NotSet)
                                    { currentType.SetBaseTypeName(baseTypeName, resolvedName, baseGenericArgs); InheritanceTracker.AddBaseClassReference(baseTypeName, baseGenericArgs, arity); currentType.MarkBaseTypeSet(); }
                                }
                            }
                        }
                        else if (acquireInfoPass == _g0.Third) { _g2820._g2018._g2874("base", currentTypeName, "private", baseTypeName, "", "", false, false, false, false, false, false); }
                        else if (acquireInfoPass == _g0.Fourth) { try { InheritanceTracker.ImportBaseClassMembers(_g2820._g2018._g1135); } catch { } }
                        // The third pass adds a private `base` entry for the current type, and the
                        // fourth imports base members into it. Exceptions in the fourth pass are
                        // ignored.
                        continue;
                    }

                    // Every line inside an enum is treated as member text and then skipped. It is
                    // recorded only in the first and third passes, and only when the enum name was
                    // read.
                    if (inEnum)
                    {
                        if (enumName.Length > 0)
                        {
                            if (acquireInfoPass == _g0.First || acquireInfoPass == _g0.Third)
                            {
                                string memberText;
                                int equalsIndex = _g1575._g1614(line, '=', 0);
                                // The member name is the text before the first `'='` found by
                                // `_g1614`, or else the trimmed line without a trailing `';'`. For
                                // example, `Red = 1` gives `Red`, and `Green;` gives `Green`.
                                if (equalsIndex > -1) { memberText = line.Substring(0, equalsIndex).Trim(); } else { memberText = line.Trim().TrimEnd(';').TrimEnd(); }
                                if (memberText.Length > 0)
                                {
                                    string qualifiedEnumName;
                                    // Qualified by the current container when there is one, so
                                    // enum `Colors` inside `Shapes` is looked up as
                                    // `Shapes.Colors`.
                                    if (_g2744._g2018._g1085.Length > 0) { qualifiedEnumName = _g2744._g2018._g1085 + "." + enumName; } else { qualifiedEnumName = enumName; }
                                    foreach (string enumMember in _g1575.Copyright_LorriVik_g1611(memberText, ',', false))
                                    {
                                        if (acquireInfoPass == _g0.First)
                                        {
                                            // First pass: each member becomes a field of the enum
                                            // type added by its header. Nothing is recorded if the
                                            // lookup by qualified name with arity 0 fails.
                                            TypeSymbol enumType = _g2820._g2018._g1137(qualifiedEnumName, 0);
                                            if (enumType != null) { enumType.AddField(enumMember.Trim(), false, _g332.UserCode, false); }
                                        }
                                        else if (acquireInfoPass == _g0.Third)
                                        {
                                            _g2820._g2018.AddEnumMember(enumMember.Trim(), enumName, qualifiedEnumName);
                                        }
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    // Inside a body, lines are used only for block tracking, fourth-pass reference
                    // conversion and first-pass designer capture, and are never classified as
                    // declarations.
                    if (inMethodBody)
                    {
                        bool startedBlock;
                        _g1840.TrackCompetingLongBlocks(line, ref openBlocks, out startedBlock);
                        // A field initializer block ends as soon as its tracked blocks all close,
                        // and the scan returns to declaration mode on the next line.
                        if (inFieldInitializerBlock && openBlocks == null) { inMethodBody = false; inFieldInitializerBlock = false; }
                        if (acquireInfoPass == _g0.Fourth) { DefaultInstanceHandler.ConvertReferences(ref line, true); }
                        if (acquireInfoPass == _g0.First)
                        {
                            // First pass inside InitializeComponent: each assignment whose right
                            // side starts with `= new` records its target as a designer field,
                            // until control creation is judged done.
                            if (inInitializeComponent && !controlCreationDone)
                            {
                                if (line.IndexOf('=') > -1)
                                {
                                    int newIndex = _g1575._g1614(line, "= new", 0, true);
                                    if (newIndex > -1)
                                    {
                                        int typeStart = newIndex + "= new".Length;
                                        if (line.IndexOf('.') > -1)
                                        {
                                            string createdType = _g798._g808(line, typeStart);
                                            // Creating a `System.Drawing` `Point`, `Size`, `Font`
                                            // or `SizeF` marks the end of control creation. This
                                            // check only runs on lines containing a `'.'`.
                                            if (_g558._g565(createdType, @"System.Drawing"))
                                            {
                                                if (createdType == "System.Drawing.Point" || createdType == "System.Drawing.Size" || createdType == "System.Drawing.Font" || createdType == "System.Drawing.SizeF") { controlCreationDone = true; }
                                            }
                                        }
                                        if (!controlCreationDone)
                                        {
                                            // The target is the text before `= new`, and it must
                                            // pass `_g798._g803` to be recorded.
                                            string assignedName = line.Substring(0, newIndex).Trim();
                                            if (_g798._g803(assignedName))
                                            {
                                                TypeSymbol currentType = _g2820._g2018._g1135;
                                                if (currentType != null)
                                                {
                                                    // A leading `this.` is cut by length, 4 plus the
                                                    // dot, so `this.OkButton` is stored as `okbutton`
                                                    // after lowercasing.
                                                    if (_g558._g565(assignedName, "this.")) { assignedName = assignedName.Substring("this".Length + 1); }
                                                    currentType.AddDesignerField(assignedName.ToLower());
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (line.IndexOf('.') > -1 && trimmedLine == "this.SuspendLayout()") { controlCreationDone = true; }
                            }
                        }
                    }
                    else
                    {
                        // If no access modifier is written, and the line is not in an interface,
                        // `_g1898` may supply one and adjust the line. `inMethodBody` is always
                        // false in this branch, so both rewrite calls below receive false.
                        string accessModifier = _g1892._g1894(line);
                        if (accessModifier.Length == 0 && !inInterface) { _g1892._g1898(ref line, out accessModifier); }
                        _g2820._g2018.ApplyMemberReplacements(ref line, inMethodBody);
                        _g2017._g2018._g2023(ref line, inMethodBody);

                        // The statement kind picks the case below. `accessModifier` and
                        // `inInterface` are passed in so the classifier sees the same context the
                        // cases use.
                        Copyright_LorriVik_g3066 statementType = _g3068._g3080(line, accessModifier, inInterface);

                        switch (statementType)
                        {
                            // Delegate headers are wrapped in `_g1089` and `_g1053`, as standard
                            // method headers are, so that `CurrentMemberTypeParameterCount`
                            // reflects this delegate while it is recorded.
                            case Copyright_LorriVik_g3066.DelegateDeclaration:
                                {
                                    _g2744._g2018._g1089(line);
                                    string delegateName = _g3068._g3104(line);
                                    if (delegateName.Length > 0)
                                    {
                                        if (acquireInfoPass == _g0.Third) { DefaultInstanceHandler.AddClassMember(delegateName); }
                                        else if (acquireInfoPass == _g0.First)
                                        {
                                            bool hasParamArray;
                                            int minArgs, maxArgs;
                                            List<_g2735> parameters;
                                            bool hasOptionalArgs;
                                            _g2820._g2018.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                            // A delegate counts as a function when the `_g347`
                                            // keyword occurs anywhere in the line.
                                            bool isFunction = _g1575._g1617(line, _g1687._g347, 0, true) > -1;
                                            int typeParameterCount = _g2744._g2018.CurrentMemberTypeParameterCount;
                                            bool isPrivate = accessModifier == _g1687._g1780;
                                            string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                            _g2820._g2018.AddDelegate(delegateName, typeParameterCount, isFunction, minArgs, maxArgs, parameters);
                                            string qualifiedName = _g2744._g2018._g1085;
                                            string fullName;
                                            // Qualified by the current container, so `Handler`
                                            // declared in `App.Main` gets the full name
                                            // `App.Main.Handler`.
                                            if (qualifiedName.Length == 0) { fullName = delegateName; } else { fullName = qualifiedName + "." + delegateName; }
                                            _g2820._g2018.AddType(delegateName, new TypeSymbol(delegateName, fullName, Copyright_LorriVik_g336._g389, false, accessModifier, null));
                                            // Public delegates are listed only while public
                                            // members are being collected, only for non-private
                                            // declarations, and not for the name `new`.
                                            if (_g2744._g2018.CollectPublicMembers && !isPrivate && delegateName != "new") { _g2820._g2018.AddPublicDelegate(delegateName, containerName); }
                                        }
                                    }
                                    _g2744._g2018._g1053();
                                    break;
                                }
                            case Copyright_LorriVik_g3066.OlderStyleAPIDeclaration:
                                {
                                    // Older API declarations are recorded only in the third pass.
                                    if (acquireInfoPass != _g0.Third) { break; }
                                    string declareName = _g3068._g3104(line);
                                    if (declareName.Length > 0)
                                    {
                                        DefaultInstanceHandler.AddClassMember(declareName);
                                        string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                        if (_g2744._g2018.CollectPublicMembers && accessModifier != _g1687._g1780)
                                        {
                                            bool hasParamArray;
                                            int minArgs, maxArgs;
                                            List<_g2735> parameters;
                                            bool hasOptionalArgs;
                                            _g2820._g2018.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                            string returnType;
                                            bool returnTypeIsGeneric;
                                            returnType = _g3068._g3102(line, out returnTypeIsGeneric);
                                            // A return type counts as an array when its text ends
                                            // with `')'`, unless it was reported as generic, since
                                            // a generic argument list also ends in `')'`.
                                            bool returnsArray = !returnTypeIsGeneric && returnType.EndsWith(')');
                                            bool isFunction = _g1575._g1617(line, _g1687._g347, 0, true) > -1;
                                            _g2820._g2018.AddPublicMethod(declareName, containerName, minArgs, maxArgs, hasOptionalArgs, isFunction, false, returnsArray, false);
                                        }
                                        // Passed with the shared flag set to true in every case.
                                        _g2820._g2018.AddMethod(accessModifier, declareName, containerName, line, true, false, false, false, false, directives, false);
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.ConstructorMethodHeader:
                                {
                                    // Set in every pass, before any pass test, so the
                                    // constructor's body lines are never classified as
                                    // declarations.
                                    inMethodBody = true;
                                    if (acquireInfoPass == _g0.First)
                                    {
                                        // With no qualified container, the first pass stores the
                                        // constructor as a top-level declaration. Otherwise it
                                        // goes to the current type, and is dropped if there is
                                        // none.
                                        if (_g2744._g2018._g1085.Length == 0) { _g2820._g2018.AddConstructorDeclaration(line); break; }
                                        TypeSymbol currentType = _g2820._g2018._g1135;
                                        if (currentType == null) { break; }
                                        currentType.AddConstructor(line);
                                    }
                                    else if (acquireInfoPass == _g0.Third && _g3068.Copyright_LorriVik_g3101(line).Length > 0)
                                    {
                                        string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                        // The third pass skips constructors with no enclosing type
                                        // and constructors for which `_g3110` is true.
                                        if (containerName.Length == 0 || _g3068._g3110(line)) { break; }
                                        _g2820._g2018.AddConstructor(accessModifier, containerName, line);
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.OperatorMethodHeader:
                                {
                                    // Operator bodies are skipped in every pass, but only the
                                    // second pass records anything.
                                    inMethodBody = true;
                                    if (acquireInfoPass != _g0.Second) { break; }
                                    TypeSymbol currentType = _g2820._g2018._g1135;
                                    // Recorded only when the operator's name equals `_g1700` and
                                    // the line contains `_g1767`. The return type is then stored
                                    // as a narrowing conversion on the current type.
                                    if (currentType == null || _g3068.Copyright_LorriVik_g3101(line) != _g1687._g1700 || _g1575._g1617(line, _g1687._g1767, 0, true) <= -1) { break; }
                                    string returnType;
                                    bool returnTypeIsGeneric;
                                    returnType = _g3068._g3102(line, out returnTypeIsGeneric);
                                    currentType.AddNarrowingConversion(returnType);
                                    break;
                                }
                            case Copyright_LorriVik_g3066.StandardMethodHeader:
                            case Copyright_LorriVik_g3066.PropertyMethodHeader:
                                {
                                    if (statementType == Copyright_LorriVik_g3066.StandardMethodHeader) { _g2744._g2018._g1089(line); }
                                    bool isAbstract = _g3068.IsMustOverride(line);
                                    bool isProperty = statementType == Copyright_LorriVik_g3066.PropertyMethodHeader;
                                    // Auto-property detection looks ahead through `lines` from
                                    // this index, and is not tried for abstract or interface
                                    // members.
                                    bool isAutoProperty = isProperty && !isAbstract && !inInterface && _g3068._g3082(line, lines, lineIndex);
                                    // Interface members, abstract members and auto-properties have
                                    // no body, so entering body mode for them would swallow the
                                    // following declarations until an end line appeared.
                                    if (!inInterface && !isAbstract && !isAutoProperty) { inMethodBody = true; }
                                    if (acquireInfoPass == _g0.First)
                                    {
                                        string memberName = _g3068.Copyright_LorriVik_g3101(line);
                                        if (isProperty)
                                        {
                                            // First pass for properties: they may be noted as
                                            // abstract, and a non-private one that `_g3090`
                                            // accepts is registered as a default property.
                                            TypeSymbol.IdentifyAbstractMethod(line, memberName, accessModifier);
                                            if (accessModifier != _g1687._g1780)
                                            {
                                                if (_g3068._g3090(line)) { _g2820._g2018.AddDefaultProperty(line, memberName); }
                                            }
                                        }
                                        else { TypeSymbol.IdentifyInitializeComponent(line, memberName, accessModifier, ref inInitializeComponent); }
                                    }
                                    else if (acquireInfoPass == _g0.Third)
                                    {
                                        string memberName = _g3068.Copyright_LorriVik_g3101(line);
                                        if (memberName.Length > 0)
                                        {
                                            string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                            bool isShared = _g3068._g3110(line);
                                            if (inInterface)
                                            {
                                                // Interface members are added with the shared flag
                                                // false and the current `_g1060` value, and are also
                                                // listed as interface members of the current type.
                                                _g2820._g2018.AddMethod(accessModifier, memberName, containerName, line, isShared, false, false, false, false, directives, _g2744._g2018._g1060);
                                                TypeSymbol currentType = _g2820._g2018._g1135;
                                                if (currentType != null) { currentType.AddInterfaceMember(memberName); }
                                            }
                                            else
                                            {
                                                if (_g3068._g3110(line)) { DefaultInstanceHandler.AddClassMember(memberName); }
                                                bool hasDllImport = false;
                                                // Only attributes cut from this same line are
                                                // checked, so a DllImport attribute on a separate
                                                // line is not seen here.
                                                if (statementType == Copyright_LorriVik_g3066.StandardMethodHeader && attributes != null)
                                                {
                                                    foreach (string attribute in attributes)
                                                    {
                                                        if (AttributeConversion.IsDllImport(attribute))
                                                        {
                                                            hasDllImport = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                // Partial means the `_g1779` keyword occurs in the
                                                // line while the member's name is not that word
                                                // itself, so a method merely named that way is not
                                                // counted.
                                                bool isPartialMethod = statementType == Copyright_LorriVik_g3066.StandardMethodHeader && _g1575._g1617(line, _g1687._g1779, 0, true) > -1 && memberName != _g1687._g1779;
                                                bool collectPublicMembers = _g2744._g2018.CollectPublicMembers;
                                                // The shared flag is set when the member is shared
                                                // or public members are being collected, and never
                                                // for DllImport methods.
                                                _g2820._g2018.AddMethod(accessModifier, memberName, containerName, line, (isShared | collectPublicMembers) && !hasDllImport, isPartialMethod, isAutoProperty, hasDllImport, false, directives, _g2744._g2018._g1060);
                                                if (collectPublicMembers && accessModifier != _g1687._g1780)
                                                {
                                                    bool hasParamArray;
                                                    int minArgs, maxArgs;
                                                    List<_g2735> parameters;
                                                    bool hasOptionalArgs;
                                                    _g2820._g2018.ParseParameters(line, isProperty, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                                    string returnType;
                                                    bool returnTypeIsGeneric;
                                                    returnType = _g3068._g3102(line, out returnTypeIsGeneric);
                                                    bool returnsArray = !returnTypeIsGeneric && returnType.EndsWith(')');
                                                    // Only non-property members that `_g3092` accepts
                                                    // count as functions.
                                                    bool isFunction = !isProperty && _g3068._g3092(line);
                                                    _g2820._g2018.AddPublicMethod(memberName, containerName, minArgs, maxArgs, hasOptionalArgs, isFunction, isProperty, returnsArray, _g2744._g2018._g1060);
                                                }
                                                // Non-abstract standard methods also store their
                                                // full signature on the current type, if there is
                                                // one.
                                                if (!isAbstract && statementType == Copyright_LorriVik_g3066.StandardMethodHeader)
                                                {
                                                    TypeSymbol currentType = _g2820._g2018._g1135;
                                                    if (currentType != null) { currentType.AddMethodSignature(line, memberName); }
                                                }
                                            }
                                        }
                                    }
                                    // Closes the member context opened for this header by `_g1089`
                                    // above.
                                    if (statementType == Copyright_LorriVik_g3066.StandardMethodHeader) { _g2744._g2018._g1053(); }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.ClassHeader:
                            case Copyright_LorriVik_g3066.ModuleHeader:
                                {
                                    // A nested class inside an interface is skipped as a whole.
                                    // `continue` resumes the line loop, whose increment moves past
                                    // the end line: a header at 10 with an end at 20 resumes at
                                    // 21.
                                    if (inInterface && statementType == Copyright_LorriVik_g3066.ClassHeader)
                                    {
                                        int blockEnd = _g1840._g1850(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string typeName;
                                    if (statementType == Copyright_LorriVik_g3066.ClassHeader)
                                    { typeName = _g3068._g3117(line); }
                                    else if (statementType == Copyright_LorriVik_g3066.ModuleHeader)
                                    { typeName = _g3068._g3118(line); }
                                    else { typeName = ""; }

                                    if (typeName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        // Type parameters and constraints come from the header. A
                                        // null list counts as zero type parameters when the scope
                                        // is entered.
                                        _g3068._g3139(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == _g0.First)
                                        {
                                            string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                            bool collectPublicMembers = _g2744._g2018.CollectPublicMembers;
                                            // The outer type is read before `_g2749` enters the
                                            // new scope, so the nested name is added to the
                                            // enclosing type.
                                            if (_g2744._g2018.CurrentNestedTypeName.Length > 0)
                                            {
                                                TypeSymbol outerType = _g2820._g2018._g1135;
                                                if (outerType != null) { outerType.AddNestedType(typeName); }
                                            }

                                            _g2744._g2018._g2749(typeName, typeParameters, constraints, Copyright_LorriVik_g336.ClassType, typeParameters == null ? 0 : typeParameters.Count, statementType == Copyright_LorriVik_g3066.ModuleHeader, "");
                                            // Read after entering the scope, so it is the existing
                                            // symbol for a type seen before, such as another
                                            // partial part, and null for a new one.
                                            TypeSymbol typeSymbol = _g2820._g2018._g1135;
                                            string qualifiedName = _g2744._g2018._g1085;
                                            bool isPrivate = accessModifier == _g1687._g1780;
                                            bool isPartial = _g1575._g1617(line, _g1687._g1779, 0, true) > -1;
                                            bool hasCodeBehind = false;
                                            string codeBehindBaseType = "";
                                            // A code-behind entry forces the type to partial,
                                            // supplies its access modifier when none is written,
                                            // and may supply a base type name.
                                            if (_g2760._g2018.IsMarked && _g2760._g2018.TryGetCodeBehindInfo(qualifiedName, out string codeBehindModifier, out codeBehindBaseType))
                                            { isPartial = true; if (accessModifier.Length == 0 && codeBehindModifier.Length > 0) { accessModifier = codeBehindModifier; }; hasCodeBehind = true; }
                                            // An existing symbol only has its partial flag and
                                            // modifier updated. A new one is created with its type
                                            // parameters and registered.
                                            if (typeSymbol != null) { typeSymbol.UpdateDeclaration(isPartial, accessModifier); } else { typeSymbol = new TypeSymbol(typeName, qualifiedName, Copyright_LorriVik_g336.ClassType, isPartial, accessModifier, _g3068.GetTypeParameters(line)); _g2820._g2018.AddType(typeName, typeSymbol); }
                                            if (hasCodeBehind && codeBehindBaseType.Length > 0)
                                            {
                                                typeSymbol.SetBaseTypeName(codeBehindBaseType, codeBehindBaseType, "");
                                                string simpleName = CodeHelpers.GetSimpleName(codeBehindBaseType);
                                                BaseTypeReferences.Instance.Add(codeBehindBaseType, simpleName, typeName, 0);
                                            }
                                            if (collectPublicMembers && !isPrivate && typeName != "new") { _g2820._g2018.AddPublicType(typeName, containerName); }
                                            _g2448.AddClass(_g2744._g2018.CurrentNamespace, _g2744._g2018.CurrentNestedTypeName);
                                            // The first pass leaves here, so it does not reach the
                                            // `_g2749` call below, which would enter the same
                                            // scope a second time.
                                            break;
                                        }
                                        else if (acquireInfoPass == _g0.Third) { DefaultInstanceHandler.AddClassMember(typeName); }
                                        // Passes after the first enter the type's scope here, so
                                        // members and end lines still pair with this type.
                                        _g2744._g2018._g2749(typeName, typeParameters, constraints, Copyright_LorriVik_g336.ClassType, typeParameters == null ? 0 : typeParameters.Count, statementType == Copyright_LorriVik_g3066.ModuleHeader, "");
                                        if (acquireInfoPass == _g0.Third)
                                        {
                                            // Looks at the next non-blank line for a base clause.
                                            // A base equal to `System.Windows.Forms.Form`, or one
                                            // that `_g1145` relates to it, registers this type as
                                            // a form.
                                            int nextLineIndex = _g1208._g1264(lines, lineIndex + 1, true);
                                            if (nextLineIndex > -1)
                                            {
                                                string nextLine = lines[nextLineIndex].Trim();
                                                if (_g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1754, false, true))
                                                {
                                                    string comment;
                                                    Copyright_LorriVik_g316._g325(ref nextLine, out comment);
                                                    string baseTypeName, baseGenericArgs;
                                                    _g3068._g3135(nextLine, out baseTypeName, out baseGenericArgs);
                                                    if (baseTypeName.Length > 0)
                                                    {
                                                        int baseArity = baseGenericArgs.Length > 0 ? _g780._g789(baseGenericArgs) : 0;
                                                        if (_g1442._g1545(baseTypeName, "System.Windows.Forms.Form") || _g2820._g2018._g1145(baseTypeName, baseArity, "System.Windows.Forms.Form", 0))
                                                        { DefaultInstanceHandler.RegisterForm(typeName, _g2744._g2018._g1085, filePathAndName); }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without a base clause on the next line, the type
                                                    // itself is checked against
                                                    // `System.Windows.Forms.Form` by qualified name and
                                                    // type parameter count.
                                                    string qualifiedName = _g2744._g2018._g1085;
                                                    int typeParameterCount = _g2744._g2018.CurrentTypeParameterCount;
                                                    if (_g2820._g2018._g1145(qualifiedName, typeParameterCount, "System.Windows.Forms.Form", 0))
                                                    { DefaultInstanceHandler.RegisterForm(typeName, qualifiedName, filePathAndName); }
                                                }
                                            }
                                            // Classes get a private `this` entry naming their own
                                            // type, while modules do not.
                                            if (statementType != Copyright_LorriVik_g3066.ModuleHeader)
                                            {
                                                _g2820._g2018._g2874("this", typeName, "private", typeName, "", "", false, false, false, false, false, false);
                                            }
                                        }
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.StructureHeader:
                                {
                                    if (inInterface)
                                    {
                                        // Same skip as for classes nested in an interface, using
                                        // the structure block end.
                                        int blockEnd = _g1840.ElvaLin_g1851(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string structureName = _g3068._g3099(line);
                                    if (structureName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        _g3068._g3139(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == _g0.First)
                                        {
                                            string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                            bool isPrivate = accessModifier == _g1687._g1780;
                                            bool collectPublicMembers = _g2744._g2018.CollectPublicMembers;
                                            if (_g2744._g2018.CurrentNestedTypeName.Length > 0)
                                            {
                                                TypeSymbol outerType = _g2820._g2018._g1135;
                                                if (outerType != null) { outerType.AddNestedType(structureName); }
                                            }
                                            // Enters the scope as a structure, with the module
                                            // flag always false.
                                            _g2744._g2018._g2749(structureName, typeParameters, constraints, Copyright_LorriVik_g336.DotNetStructType, typeParameters == null ? 0 : typeParameters.Count, false, "");
                                            TypeSymbol structureType = _g2820._g2018._g1135;
                                            string qualifiedName = _g2744._g2018._g1085;
                                            bool isPartial = _g1575._g1617(line, _g1687._g1779, 0, true) > -1;
                                            if (structureType != null) { structureType.UpdateDeclaration(isPartial, accessModifier); }
                                            else { structureType = new TypeSymbol(structureName, qualifiedName, Copyright_LorriVik_g336.DotNetStructType, isPartial, accessModifier, _g3068.GetTypeParameters(line)); _g2820._g2018.AddType(structureName, structureType); }
                                            // Public structures are listed under the same
                                            // conditions as public classes.
                                            if (collectPublicMembers && !isPrivate && structureName != "new") { _g2820._g2018.AddPublicStructure(structureName, containerName); }
                                            _g2448.AddClass(_g2744._g2018.CurrentNamespace, _g2744._g2018.CurrentNestedTypeName);
                                            break;
                                        }
                                        else if (acquireInfoPass == _g0.Third) { DefaultInstanceHandler.AddClassMember(structureName); }
                                        // Passes after the first enter the structure scope here,
                                        // and the third pass adds a `this` entry.
                                        _g2744._g2018._g2749(structureName, typeParameters, constraints, Copyright_LorriVik_g336.DotNetStructType, typeParameters == null ? 0 : typeParameters.Count, false, "");
                                        if (acquireInfoPass == _g0.Third)
                                        {
                                            _g2820._g2018._g2874("this", structureName, "private", structureName, "", "", false, false, false, false, false, false);
                                        }
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.InterfaceHeader:
                                {
                                    if (inInterface)
                                    {
                                        // An interface nested in an interface is skipped to its
                                        // end, as classes and structures are.
                                        int blockEnd = _g1840.FindEndInterface(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string interfaceName = _g3068._g3100(line);
                                    if (interfaceName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        _g3068._g3139(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == _g0.First)
                                        {
                                            // The existing symbol is looked up by full name and
                                            // arity before the scope is entered.
                                            string qualifiedContainer = _g2744._g2018._g1085;
                                            string fullName = (qualifiedContainer.Length > 0 ? qualifiedContainer + "." : "") + interfaceName;
                                            int typeParameterCount;
                                            if (typeParameters != null) { typeParameterCount = typeParameters.Count; } else { typeParameterCount = 0; }
                                            bool isPartial = _g1575._g1617(line, _g1687._g1779, 0, true) > -1;
                                            TypeSymbol interfaceType = _g2820._g2018._g1137(fullName, typeParameterCount);
                                            if (interfaceType != null) { interfaceType.UpdateDeclaration(isPartial, accessModifier); }
                                            else { interfaceType = new TypeSymbol(interfaceName, fullName, Copyright_LorriVik_g336.InterfaceType, isPartial, accessModifier, _g3068.GetTypeParameters(line)); _g2820._g2018.AddType(interfaceName, interfaceType); }
                                            // Still the enclosing type at this point, since
                                            // `_g2749` has not yet run. Unlike classes, no
                                            // nested-name check guards this call.
                                            TypeSymbol outerType = _g2820._g2018._g1135;
                                            if (outerType != null) { outerType.AddNestedType(interfaceName); }
                                            if (_g2744._g2018.CurrentNestedTypeName.Length > 0) { _g2448.AddClass(_g2744._g2018.CurrentNamespace, _g2744._g2018.CurrentNestedTypeName + "." + interfaceName); }
                                            else { _g2448.AddClass(_g2744._g2018.CurrentNamespace, interfaceName); }
                                        }
                                        else if (acquireInfoPass == _g0.Third) { DefaultInstanceHandler.AddClassMember(interfaceName); }
                                        // Runs in every pass, including the first, because this
                                        // case has no early `break` for that pass.
                                        _g2744._g2018._g2749(interfaceName, typeParameters, constraints, Copyright_LorriVik_g336.InterfaceType, typeParameters == null ? 0 : typeParameters.Count, false, "");
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.EnumHeader:
                                {
                                    if (inInterface)
                                    {
                                        // An enum nested in an interface is skipped to its end.
                                        int blockEnd = _g1840.FindEndEnum(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }
                                    // Enum mode is entered even when no name is read, so the
                                    // member lines are still skipped up to the end line.
                                    inEnum = true;
                                    enumName = _g3068.Copyright_LorriVik_g3121(line);
                                    bool isPrivate = accessModifier == _g1687._g1780;
                                    if (enumName.Length <= 0) { break; }
                                    if (acquireInfoPass == _g0.First)
                                    {
                                        if (!isPrivate && _g2744._g2018.CollectPublicMembers) { _g2820._g2018.AddPublicEnum(enumName, _g2744._g2018.Copyright_LorriVik_g1076()); }
                                        string qualifiedContainer = _g2744._g2018._g1085;
                                        string fullName;
                                        if (qualifiedContainer.Length > 0) { fullName = qualifiedContainer + "." + enumName; } else { fullName = enumName; }
                                        // A new symbol is created each time with no lookup for an
                                        // existing one. No scope is entered, so the enum's end
                                        // line is handled by the enum-mode flags alone.
                                        TypeSymbol enumType = new TypeSymbol(enumName, fullName, Copyright_LorriVik_g336.EnumType, false, accessModifier, null);
                                        _g2820._g2018.AddType(enumName, enumType);
                                        TypeSymbol currentType = _g2820._g2018._g1135;
                                        if (currentType != null) { currentType.AddNestedType(enumName); }
                                        if (_g2744._g2018.CurrentNestedTypeName.Length > 0) { _g2448.AddClass(_g2744._g2018.CurrentNamespace, _g2744._g2018.CurrentNestedTypeName + "." + enumName); }
                                        else { _g2448.AddClass(_g2744._g2018.CurrentNamespace, enumName); }
                                    }
                                    else if (acquireInfoPass == _g0.Third) { DefaultInstanceHandler.AddClassMember(enumName); }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.CustomEvent:
                            case Copyright_LorriVik_g3066.EventDeclaration:
                                {
                                    // Events are recorded only in the third pass.
                                    if (acquireInfoPass != _g0.Third) { break; }
                                    string eventName, eventParameters, delegateType, implementsClause;
                                    _g3068._g3115(line, out eventName, out eventParameters, out delegateType, out implementsClause);
                                    DefaultInstanceHandler.AddClassMember(eventName);
                                    string containerName;
                                    string currentTypeName = _g2744._g2018.Copyright_LorriVik_g1076();
                                    if (currentTypeName.Length > 0) { containerName = currentTypeName; } else { containerName = _g2744._g2018.Copyright_LorriVik_g1076(); }
                                    string eventSignature;
                                    // With a delegate type, the signature is that delegate's full
                                    // name after `_g2170` adjusts the type text. Otherwise the
                                    // written parameter text serves as the signature.
                                    if (delegateType.Length > 0)
                                    {
                                        GenericTypeOfUtil._g2170(ref delegateType);
                                        eventSignature = _g2820._g2018.GetDelegateFullName(delegateType);
                                    }
                                    else { eventSignature = eventParameters; }
                                    // Explicit parameter lists are also stored as an event
                                    // delegate, with their argument counts.
                                    if (eventParameters.Length > 0)
                                    {
                                        bool hasParamArray;
                                        int minArgs, maxArgs;
                                        List<_g2735> parameters;
                                        bool hasOptionalArgs;
                                        _g2820._g2018.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                        _g2820._g2018.AddEventDelegate(eventParameters, eventSignature, minArgs, maxArgs, parameters);
                                    }
                                    bool isPrivate = accessModifier == _g1687._g1780;
                                    // Protected only when not private and the modifier equals that
                                    // keyword's text.
                                    bool isProtected = !isPrivate && accessModifier == _g1687.Copyright_LorriVik_g256;
                                    bool isShared = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1;
                                    _g2820._g2018.AddEvent(eventName, containerName, _g2744._g2018._g1085, eventSignature, implementsClause, statementType == Copyright_LorriVik_g3066.CustomEvent, isPrivate, isProtected, isShared);
                                    _g2820._g2018._g2874(eventName, containerName, _g1892._g1895(accessModifier), eventSignature, "", "", false, isShared, accessModifier == _g1687.Copyright_LorriVik_g256, false, true, false);
                                    break;
                                }
                            case Copyright_LorriVik_g3066.FieldDeclaration:
                                {
                                    // Shared status comes from the `_g1791` keyword anywhere in
                                    // the line.
                                    bool isShared = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1;
                                    if (acquireInfoPass == _g0.First)
                                    {
                                        if (isShared)
                                        {
                                            // One line can declare several variables. Each round,
                                            // `_g2413` leaves the current declarator in
                                            // `remaining` and the rest in `rest`, and the loop
                                            // repeats until nothing is left. The first pass
                                            // records only shared fields this way.
                                            string remaining = line;
                                            do
                                            {
                                                string rest;
                                                _g2410._g2413(accessModifier, ref remaining, out rest);
                                                TypeSymbol currentType = _g2820._g2018._g1135;
                                                if (currentType != null)
                                                {
                                                    bool isArray = IsArrayDeclaration(remaining);
                                                    currentType.AddField(_g3068._g3078(remaining), isArray, _g332.UserCode, accessModifier == _g1687._g1780);
                                                }
                                                remaining = rest;
                                                if (AppCore._g43) { return; }
                                            } while (remaining.Length > 0);
                                        }
                                    }
                                    else if (acquireInfoPass == _g0.Third)
                                    {
                                        // The third pass lists as class members the fields that
                                        // are shared or contain the `_g1696` keyword.
                                        if (isShared || _g1575._g1617(line, _g1687.ElvaLin_g1696, 0, true) > -1)
                                        {
                                            string remaining = line;
                                            do
                                            {
                                                string rest;
                                                _g2410._g2413(accessModifier, ref remaining, out rest);
                                                DefaultInstanceHandler.AddClassMember(_g3068._g3078(remaining));
                                                remaining = rest;
                                                if (AppCore._g43) { return; }
                                            } while (remaining.Length > 0);
                                        }
                                    }
                                    else if (acquireInfoPass == _g0.Fifth)
                                    {
                                        // The fifth pass builds every field through `_g2980`,
                                        // which also receives the line list, index and directives,
                                        // and lists non-private ones as public fields when
                                        // collecting.
                                        bool inStructure = _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType;
                                        bool isPrivate = accessModifier == _g1687._g1780;
                                        string remaining = line;
                                        do
                                        {
                                            string rest;
                                            _g2410._g2413(accessModifier, ref remaining, out rest);
                                            string containerName = _g2744._g2018.Copyright_LorriVik_g1076();
                                            bool collectPublicMembers = _g2744._g2018.CollectPublicMembers;
                                            _g2957 field;
                                            string fieldName, arraySuffix;
                                            bool isConstant;
                                            field = _g2978._g2980(accessModifier, ref remaining, null, inStructure, collectPublicMembers, out fieldName, containerName, true, out arraySuffix, out isConstant, lines, lineIndex, directives);
                                            if (collectPublicMembers && !isPrivate && fieldName.Length > 0)
                                            {
                                                if (field != null)
                                                {
                                                    // The array flag comes from the built field when
                                                    // there is one, otherwise from whether an array
                                                    // suffix was reported.
                                                    _g2820._g2018.AddPublicField(fieldName, containerName, field.NameMatch.IsArray);
                                                }
                                                else
                                                {
                                                    _g2820._g2018.AddPublicField(fieldName, containerName, arraySuffix.Length > 0);
                                                }
                                            }
                                            remaining = rest;
                                            if (AppCore._g43) { return; }
                                        } while (remaining.Length > 0);
                                    }
                                    // Runs in every pass. If the field line opens a block, the
                                    // following lines are treated as body lines until the block
                                    // closes, so an initializer's contents are not read as
                                    // declarations.
                                    bool startedBlock;
                                    _g1840.TrackCompetingLongBlocks(line, ref openBlocks, out startedBlock);
                                    if (startedBlock)
                                    {
                                        inMethodBody = true;
                                        inFieldInitializerBlock = true;
                                    }
                                    break;
                                }
                            case Copyright_LorriVik_g3066.ImportsStatement:
                                {
                                    bool unused1;
                                    string unused2, unused3;
                                    bool unused4, unused5;
                                    // Adds the import's alias, so `_g2427` rewrites the lines that
                                    // follow.
                                    _g2410._g2412(ref line, out unused1, out unused2, importAliases, out unused3, out unused4, out unused5);
                                    break;
                                }
                            case Copyright_LorriVik_g3066.NamespaceStatement:
                                {
                                    string namespaceName = _g3068._g3128(line);
                                    // A `Global` namespace leaves the root namespace entered at
                                    // the start, so the name is not nested under it.
                                    // `Global.Tools` enters `Tools`, while a bare `Global` enters
                                    // nothing.
                                    if (_g558._g565(namespaceName, "Global.") || namespaceName == "Global")
                                    {
                                        inGlobalNamespace = true;
                                        if (_g2760._g2018._g2768.Length > 0)
                                        {
                                            _g2744._g2018._g1074();
                                        }
                                        if (_g558._g565(namespaceName, "Global."))
                                        {
                                            namespaceName = namespaceName.Substring("Global.".Length);
                                        }
                                        else if (namespaceName == "Global")
                                        {
                                            break;
                                        }
                                    }
                                    _g2744._g2018._g1073(namespaceName);
                                    break;
                                }
                            default:
                                // Any other statement kind switches to body mode, so the lines
                                // that follow are only block-tracked.
                                inMethodBody = true;
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        finally
        {
            // Clears the shared line text on every exit, whether normal, early-returned or
            // exceptional.
            _g5._g7 = "";
            if (tracking)
            {
                // Reports this scan's elapsed milliseconds under the `ASIP` tag when tracing is
                // on.
                Copyright_LorriVik_g721._g735(filePathAndName, Environment.TickCount - dbgStart, "ASIP");
            }
        }
    }

    /// <summary>
    /// Decides whether a single declarator declares an array, from either a suffix before the
    /// `_g1690` keyword or the type text after it. A line without that keyword gives false.
    /// </summary>
    private static bool IsArrayDeclaration(string declaration)
    {
        int asIndex = _g1575._g1617(declaration, _g1687._g1690, 0, true);
        if (asIndex > -1)
        {
            // A `')'` reported by `_g1632` just before the keyword means the name carries a
            // bracket suffix, such as `values()`, which counts as an array.
            if (_g1575._g1632(declaration, asIndex - 1) == ')')
            {
                return true;
            }
            // The type text after the keyword is read by `_g1273`. If it is empty, the declarator
            // has no type to inspect.
            string typeText = _g1208._g1273(declaration, asIndex + _g1687._g1690.Length, ElvaLin_g1206.None).Trim();
            if (typeText.Length == 0)
            {
                return false;
            }
            string typeName, baseName, genericArgs, arrayPart;
            if (_g1575.Copyright_LorriVik_g1591(typeText, 0, "new ", false, true))
            {
                typeName = typeText.Substring("new ".Length);
                // A trailing `')'` after `new` is traced back with `_g296`. If it does not open
                // with `(Of `, it is argument text and is cut off, so `new Buffer(10)` leaves
                // `Buffer`, while `new List(Of Integer)` is kept whole.
                if (typeName.EndsWith(')'))
                {
                    int openIndex = _g290.Copyright_LorriVik_g296(typeName, typeName.Length - 1);
                    if (openIndex == -1)
                    {
                        return false;
                    }
                    if (!_g1575.Copyright_LorriVik_g1591(typeName, openIndex, "(Of ", false, true))
                    {
                        typeName = typeName.Substring(0, openIndex).TrimEnd();
                    }
                }
            }
            else
            {
                typeName = typeText;
            }
            // An array part in the written type settles the answer directly, without building a
            // type reference.
            CodeHelpers.SplitTypeName(typeName, out baseName, out genericArgs, out arrayPart);
            if (arrayPart.Length > 0)
            {
                return true;
            }
            // Otherwise the base name goes through `TypeAliases.Resolve` into a `TypeReference`,
            // and its `IsArray` gives the result.
            TypeReference typeReference = new TypeReference(TypeAliases.Resolve(baseName), genericArgs, CodeHelpers.ParseArrayRanks(arrayPart), false, new _g492(), false);
            return typeReference.IsArray;
        }
        return false;
    }

    /// <summary>
    /// Returns true when the text looks like bare statements rather than declarations. Any
    /// `#define`, attribute line, access modifier, shared-or-keyword field, or non-statement line
    /// makes it false. The first line that `IsLongBlockStart` accepts makes it true at once, and
    /// text with no deciding line, including empty text, is also true.
    /// </summary>
    public static bool _g4(string fileText)
    {
        List<string> lines = _g1575._g1590(fileText);
        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
        {
            string line = lines[lineIndex].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            if (line[0] == '#')
            {
                // `#define` means false, while other directives are passed over.
                if (_g558._g565(line, "#define"))
                {
                    return false;
                }
                continue;
            }
            if (line[0] == '<')
            {
                return false;
            }
            // Lines starting with the `_g319` marker are passed over.
            if (_g558._g565(line, Copyright_LorriVik_g316._g319))
            {
                continue;
            }
            string accessModifier = _g1892._g1894(line);
            if (accessModifier.Length > 0)
            {
                return false;
            }
            // A long block start settles the answer at once, without looking at the rest of the
            // text.
            if (_g1840.IsLongBlockStart(line, true))
            {
                return true;
            }
            string comment;
            Copyright_LorriVik_g316._g325(ref line, out comment);
            // The modifier passed in is always empty here, since any modifier already returned
            // false.
            Copyright_LorriVik_g3066 statementType = _g3068._g3080(line, accessModifier, false);
            // Field-like lines are allowed unless they contain one of the `_g1791`, `_g1783` or
            // `_g1790` keywords. Every other non-`MethodLogic` kind gives false.
            if (statementType == Copyright_LorriVik_g3066.FieldDeclaration)
            {
                if (_g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1)
                {
                    return false;
                }
                if (_g1575._g1617(line, _g1687._g1783, 0, true) > -1)
                {
                    return false;
                }
                if (_g1575._g1617(line, _g1687._g1790, 0, true) > -1)
                {
                    return false;
                }
            }
            else if (statementType != Copyright_LorriVik_g3066.MethodLogic)
            {
                return false;
            }
        }
        return true;
    }
}
