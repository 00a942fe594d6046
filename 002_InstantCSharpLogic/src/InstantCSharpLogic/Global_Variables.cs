using System;
using System.Collections.Generic;

public static class SourceInfoAcquisition
{
    public static void AcquireSourceInfoPass(string fileText, AcquireInfoPassEnum acquireInfoPass, bool startInMethodBody, string filePathAndName)
    {
        int dbgStart = Environment.TickCount;
        List<string> lines = TextUtils.GetLines(fileText);
        ParseState.Instance.ResetForFile(true, filePathAndName);

        Stack<ParseState> directiveStates = new Stack<ParseState>();
        bool inEnum = false;
        string enumName = "";

        Dictionary<string, string> importAliases = new Dictionary<string, string>();
        bool inMethodBody = startInMethodBody;
        bool inInitializeComponent = false;
        bool controlCreationDone = false;
        Stack<string> openBlocks = null;
        bool inFieldInitializerBlock = false;
        bool inGlobalNamespace = false;

        TypeCatalog.BeginFile();
        if (ConversionState.IsNewConversion)
        {
            StatementParser.ResetCaches();
        }
        if (ProjectInfo.Instance.RootNamespace.Length > 0)
        {
            ParseState.Instance.PushNamespace(ProjectInfo.Instance.RootNamespace);
        }

        DirectiveLines directives = new DirectiveLines();
        bool tracking = ExecutionTracker.Enabled;

        try
        {
            if (ProjectInfo.Instance.ProjectFileSelected && ProjectInfo.Instance.KeepSelectedProjectReferences && Options.Current.ProcessProjectFileReferences == ProjectFileReferenceMode.ProjectFileUsingIncludes)
            {
                foreach (string include in ProjectInfo.Instance.ProjectFileIncludes)
                {
                    string importsLine = "Imports " + include;
                    bool unused1;
                    string unused2, unused3;
                    bool unused4, unused5;
                    DeclarationHandling.ProcessImports(ref importsLine, out unused1, out unused2, importAliases, out unused3, out unused4, out unused5);
                }
            }

            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                if (AppCore.AbortRequested) { return; }
                string line = lines[lineIndex];

                try
                {
                    if (tracking)
                    {
                        ExecutionTracker.TraceLine(line, "AcquireSourceInfoPass(" + acquireInfoPass.ToString() + ")", filePathAndName, false);
                    }

                    if (string.IsNullOrWhiteSpace(line) || TextUtils.StartsWithAt(line, 0, LineSyntax.RemKeyword, true, true))
                    { continue; }
                    if (line == "ignore") { continue; }

                    TextUtils.CurrentLineWithoutStrings = TextUtils.RemoveStringsAndComments(line);

                    LineState.Reset();

                    string trimmedLine;
                    List<string> attributes;
                    bool inInterface;
                    if (line.IndexOf('/') > -1)
                    {
                        string comment;
                        LineSyntax.RemoveComment(ref line, out comment);
                    }

                    ConversionState.CurrentLine = line;
                    ConversionState.OriginalLine = line;

                    TypeCatalog.ApplyAliases(ref line);

                    DeclarationHandling.ApplyImportAliases(ref line, importAliases);

                    trimmedLine = line.Trim();

                    if (TextUtils.StartsWithAt(trimmedLine, 0, "Option", true, true)) { continue; }

                    if (line.IndexOf('<') > -1 && AttributeHandling.IsAttributeLine(line))
                    {
                        AttributeHandling.RemoveAttributes(ref line, out attributes);
                        trimmedLine = line.Trim();
                        if (trimmedLine.Length == 0) { continue; }
                    }
                    else
                    {
                        attributes = null;

                        if (trimmedLine.StartsWith('#'))
                        {
                            directives.Add(line);

                            if (StringFunctions.StartsWith(trimmedLine, "#if"))
                            {
                                if (CodeHelpers.HasAlternateBranch(lines, lineIndex + 1))
                                {
                                    directiveStates.Push(ParseState.Instance.Snapshot);
                                }
                                else
                                {
                                    directiveStates.Push(null);
                                }
                            }
                            else if (StringFunctions.StartsWith(trimmedLine, "#else") || StringFunctions.StartsWith(trimmedLine, "#elif"))
                            {
                                if (directiveStates.Count > 0 && directiveStates.Peek() != null)
                                {
                                    ParseState.RestoreSnapshot(directiveStates);
                                }
                            }
                            else if (StringFunctions.StartsWith(trimmedLine, "#endif") && directiveStates.Count > 0)
                            {
                                directiveStates.Pop();
                            }
                            continue;
                        }
                    }

                    if (TextUtils.StartsWithAt(trimmedLine, 0, Keywords.EndPrefix, false, true))
                    {
                        if (BlockTracking.IsEndOfMember(trimmedLine, openBlocks != null)) { inMethodBody = false; inInitializeComponent = false; continue; }
                        if (trimmedLine == Keywords.EndClass || trimmedLine == Keywords.EndStructure || trimmedLine == Keywords.EndModule)
                        { ParseState.Instance.EndType(); if (inMethodBody) { inMethodBody = false; inInitializeComponent = false; } continue; }
                        if (trimmedLine == Keywords.EndInterface)
                        { ParseState.Instance.EndType(); if (inMethodBody) { inMethodBody = false; } continue; }
                        if (trimmedLine == Keywords.EndEnum) { inEnum = false; enumName = ""; continue; }
                        if (trimmedLine == Keywords.EndNamespace)
                        {
                            ParseState.Instance.PopNamespace();
                            if (ParseState.Instance.NamespaceDepth == 0) { if (inGlobalNamespace) { inGlobalNamespace = false; if (ProjectInfo.Instance.RootNamespace.Length > 0) { ParseState.Instance.PushNamespace(ProjectInfo.Instance.RootNamespace); } } }
                            continue;
                        }
                        if (openBlocks == null) { continue; }
                    }

                    inInterface = ParseState.Instance.CurrentTypeKind == TypeKind.InterfaceType;

                    if (TextUtils.StartsWithAt(trimmedLine, 0, Keywords.Implements, false, true) || (inInterface && TextUtils.StartsWithAt(trimmedLine, 0, Keywords.Inherits, false, true)))
                    {
                        inMethodBody = false;
                        string implementsText;
                        if (inInterface) { implementsText = TextUtils.Replace(line.Trim(), Keywords.Inherits + " ", "", false, true); } else { implementsText = TextUtils.Replace(line.Trim(), Keywords.Implements + " ", "", false, true); }
                        TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                        List<string> implementedTypes = new List<string>();
                        foreach (string part in TextUtils.SplitOutsideBrackets(implementsText, ',', false)) { implementedTypes.Add(part.Trim()); }
                        if (acquireInfoPass == AcquireInfoPassEnum.BaseClasses)
                        {
                            foreach (string implementedType in implementedTypes)
                            {
                                string simpleName = CodeHelpers.GetSimpleName(implementedType);
                                if (currentType != null)
                                {
                                    string typeName, genericArgs;
                                    CodeHelpers.SplitGenericType(implementedType, out typeName, out genericArgs);
                                    int arity = genericArgs.Length > 0 ? GenericArguments.Count(genericArgs) : 0;
                                    string resolvedName = TypeNames.Resolve(typeName, arity);
                                    currentType.AddInterface(new ImplementedInterface(simpleName, typeName, resolvedName, genericArgs));
                                }
                            }
                        }
                        ParseState.Instance.AddImplements(implementedTypes);
                        if (inInterface && acquireInfoPass == AcquireInfoPassEnum.Members)
                        {
                            foreach (string implementedType in implementedTypes)
                            {
                                string simpleName = CodeHelpers.GetSimpleName(implementedType);
                                string typeName, genericArgs;
                                CodeHelpers.SplitGenericType(implementedType, out typeName, out genericArgs);
                                try { InheritanceTracker.AddInterfaceReference(typeName, simpleName, genericArgs); } catch { }
                            }
                        }
                        continue;
                    }

                    if (TextUtils.StartsWithAt(trimmedLine, 0, Keywords.Inherits, false, true))
                    {
                        inMethodBody = false;
                        string baseTypeName, baseGenericArgs;
                        StatementParser.ParseInheritsType(line, out baseTypeName, out baseGenericArgs);
                        ParseState.Instance.SetInheritsText(baseTypeName, baseGenericArgs);
                        int baseArity = baseGenericArgs.Length > 0 ? GenericArguments.Count(baseGenericArgs) : 0;
                        ParseState.Instance.SetBaseType(baseTypeName, baseArity);
                        string currentTypeName = ParseState.Instance.GetCurrentTypeName();
                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                        {
                            string simpleName = CodeHelpers.GetSimpleName(baseTypeName);
                            try { BaseTypeReferences.Instance.Add(baseTypeName, simpleName, currentTypeName, baseArity); } catch { }
                        }
                        else if (acquireInfoPass == AcquireInfoPassEnum.BaseClasses)
                        {
                            if (baseTypeName.Length > 0)
                            {
                                TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                if (currentType != null)
                                {
                                    int arity = baseGenericArgs.Length > 0 ? GenericArguments.Count(baseGenericArgs) : 0;
                                    string resolvedName = TypeNames.Resolve(baseTypeName, arity);
                                    TypeSymbol baseType = SymbolTable.Instance.FindType(resolvedName, arity);
                                    if (baseType != null) { currentType.SetBaseType(baseType); }
                                    if (currentType.BaseTypeState == BaseTypeState.NotSet)
                                    { currentType.SetBaseTypeName(baseTypeName, resolvedName, baseGenericArgs); InheritanceTracker.AddBaseClassReference(baseTypeName, baseGenericArgs, arity); currentType.MarkBaseTypeSet(); }
                                }
                            }
                        }
                        else if (acquireInfoPass == AcquireInfoPassEnum.Members) { SymbolTable.Instance.AddMember("base", currentTypeName, "private", baseTypeName, "", "", false, false, false, false, false, false); }
                        else if (acquireInfoPass == AcquireInfoPassEnum.UserBaseClassMembers) { try { InheritanceTracker.ImportBaseClassMembers(SymbolTable.Instance.CurrentType); } catch { } }
                        continue;
                    }

                    if (inEnum)
                    {
                        if (enumName.Length > 0)
                        {
                            if (acquireInfoPass == AcquireInfoPassEnum.Base || acquireInfoPass == AcquireInfoPassEnum.Members)
                            {
                                string memberText;
                                int equalsIndex = TextUtils.IndexOfOutsideStrings(line, '=', 0);
                                if (equalsIndex > -1) { memberText = line.Substring(0, equalsIndex).Trim(); } else { memberText = line.Trim().TrimEnd(';').TrimEnd(); }
                                if (memberText.Length > 0)
                                {
                                    string qualifiedEnumName;
                                    if (ParseState.Instance.CurrentQualifiedName.Length > 0) { qualifiedEnumName = ParseState.Instance.CurrentQualifiedName + "." + enumName; } else { qualifiedEnumName = enumName; }
                                    foreach (string enumMember in TextUtils.SplitOutsideBrackets(memberText, ',', false))
                                    {
                                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                        {
                                            TypeSymbol enumType = SymbolTable.Instance.FindType(qualifiedEnumName, 0);
                                            if (enumType != null) { enumType.AddField(enumMember.Trim(), false, MemberOrigin.UserCode, false); }
                                        }
                                        else if (acquireInfoPass == AcquireInfoPassEnum.Members)
                                        {
                                            SymbolTable.Instance.AddEnumMember(enumMember.Trim(), enumName, qualifiedEnumName);
                                        }
                                    }
                                }
                            }
                        }
                        continue;
                    }

                    if (inMethodBody)
                    {
                        bool startedBlock;
                        BlockTracking.TrackBlocks(line, ref openBlocks, out startedBlock);
                        if (inFieldInitializerBlock && openBlocks == null) { inMethodBody = false; inFieldInitializerBlock = false; }
                        if (acquireInfoPass == AcquireInfoPassEnum.UserBaseClassMembers) { MemberNames.ProcessBaseClassMemberLine(ref line, true); }
                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                        {
                            if (inInitializeComponent && !controlCreationDone)
                            {
                                if (line.IndexOf('=') > -1)
                                {
                                    int newIndex = TextUtils.IndexOfOutsideStrings(line, "= new", 0, true);
                                    if (newIndex > -1)
                                    {
                                        int typeStart = newIndex + "= new".Length;
                                        if (line.IndexOf('.') > -1)
                                        {
                                            string createdType = CodeWords.GetNextWord(line, typeStart);
                                            if (StringFunctions.StartsWith(createdType, @"System.Drawing"))
                                            {
                                                if (createdType == "System.Drawing.Point" || createdType == "System.Drawing.Size" || createdType == "System.Drawing.Font" || createdType == "System.Drawing.SizeF") { controlCreationDone = true; }
                                            }
                                        }
                                        if (!controlCreationDone)
                                        {
                                            string assignedName = line.Substring(0, newIndex).Trim();
                                            if (CodeWords.IsSimpleMemberName(assignedName))
                                            {
                                                TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                                if (currentType != null)
                                                {
                                                    if (StringFunctions.StartsWith(assignedName, "this.")) { assignedName = assignedName.Substring("this".Length + 1); }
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
                        string accessModifier = AccessModifiers.GetAccessModifier(line);
                        if (accessModifier.Length == 0 && !inInterface) { AccessModifiers.ApplyDefaultModifier(ref line, out accessModifier); }
                        SymbolTable.Instance.ApplyRenames(ref line, inMethodBody);
                        BaseTypeReferences.Instance.ApplyRenames(ref line, inMethodBody);

                        StatementType statementType = StatementParser.DetermineStatementType(line, accessModifier, inInterface);

                        switch (statementType)
                        {
                            case StatementType.DelegateDeclaration:
                                {
                                    ParseState.Instance.BeginMember(line);
                                    string delegateName = StatementParser.GetDelegateName(line);
                                    if (delegateName.Length > 0)
                                    {
                                        if (acquireInfoPass == AcquireInfoPassEnum.Members) { MemberNames.Add(delegateName); }
                                        else if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                        {
                                            bool hasParamArray;
                                            int minArgs, maxArgs;
                                            List<MethodParameter> parameters;
                                            bool hasOptionalArgs;
                                            SymbolTable.Instance.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                            bool isFunction = TextUtils.IndexOfWord(line, Keywords.Function, 0, true) > -1;
                                            int typeParameterCount = ParseState.Instance.CurrentMemberTypeParameterCount;
                                            bool isPrivate = accessModifier == Keywords.Private;
                                            string containerName = ParseState.Instance.GetCurrentTypeName();
                                            SymbolTable.Instance.AddDelegate(delegateName, typeParameterCount, isFunction, minArgs, maxArgs, parameters);
                                            string qualifiedName = ParseState.Instance.CurrentQualifiedName;
                                            string fullName;
                                            if (qualifiedName.Length == 0) { fullName = delegateName; } else { fullName = qualifiedName + "." + delegateName; }
                                            SymbolTable.Instance.AddType(delegateName, new TypeSymbol(delegateName, fullName, TypeKind.DelegateType, false, accessModifier, null));
                                            if (ParseState.Instance.CollectPublicMembers && !isPrivate && delegateName != "new") { SymbolTable.Instance.AddPublicDelegate(delegateName, containerName); }
                                        }
                                    }
                                    ParseState.Instance.EndMember();
                                    break;
                                }
                            case StatementType.OlderStyleAPIDeclaration:
                                {
                                    if (acquireInfoPass != AcquireInfoPassEnum.Members) { break; }
                                    string declareName = StatementParser.GetDeclareName(line);
                                    if (declareName.Length > 0)
                                    {
                                        MemberNames.Add(declareName);
                                        string containerName = ParseState.Instance.GetCurrentTypeName();
                                        if (ParseState.Instance.CollectPublicMembers && accessModifier != Keywords.Private)
                                        {
                                            bool hasParamArray;
                                            int minArgs, maxArgs;
                                            List<MethodParameter> parameters;
                                            bool hasOptionalArgs;
                                            SymbolTable.Instance.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                            string returnType;
                                            bool returnTypeIsGeneric;
                                            returnType = StatementParser.GetReturnType(line, out returnTypeIsGeneric);
                                            bool returnsArray = !returnTypeIsGeneric && returnType.EndsWith(')');
                                            bool isFunction = TextUtils.IndexOfWord(line, Keywords.Function, 0, true) > -1;
                                            SymbolTable.Instance.AddPublicMethod(declareName, containerName, minArgs, maxArgs, hasOptionalArgs, isFunction, false, returnsArray, false);
                                        }
                                        SymbolTable.Instance.AddMethod(accessModifier, declareName, containerName, line, true, false, false, false, false, directives, false);
                                    }
                                    break;
                                }
                            case StatementType.ConstructorMethodHeader:
                                {
                                    inMethodBody = true;
                                    if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                    {
                                        if (ParseState.Instance.CurrentQualifiedName.Length == 0) { SymbolTable.Instance.AddGlobalConstructor(line); break; }
                                        TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                        if (currentType == null) { break; }
                                        currentType.AddConstructor(line);
                                    }
                                    else if (acquireInfoPass == AcquireInfoPassEnum.Members && StatementParser.GetMemberName(line).Length > 0)
                                    {
                                        string containerName = ParseState.Instance.GetCurrentTypeName();
                                        if (containerName.Length == 0 || StatementParser.IsShared(line)) { break; }
                                        SymbolTable.Instance.AddConstructor(accessModifier, containerName, line);
                                    }
                                    break;
                                }
                            case StatementType.OperatorMethodHeader:
                                {
                                    inMethodBody = true;
                                    if (acquireInfoPass != AcquireInfoPassEnum.BaseClasses) { break; }
                                    TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                    if (currentType == null || StatementParser.GetMemberName(line) != Keywords.CTypeOperator || TextUtils.IndexOfWord(line, Keywords.Narrowing, 0, true) <= -1) { break; }
                                    string returnType;
                                    bool returnTypeIsGeneric;
                                    returnType = StatementParser.GetReturnType(line, out returnTypeIsGeneric);
                                    currentType.AddNarrowingConversion(returnType);
                                    break;
                                }
                            case StatementType.StandardMethodHeader:
                            case StatementType.PropertyMethodHeader:
                                {
                                    if (statementType == StatementType.StandardMethodHeader) { ParseState.Instance.BeginMember(line); }
                                    bool isAbstract = StatementParser.IsAbstract(line);
                                    bool isProperty = statementType == StatementType.PropertyMethodHeader;
                                    bool isAutoProperty = isProperty && !isAbstract && !inInterface && StatementParser.IsAutoProperty(line, lines, lineIndex);
                                    if (!inInterface && !isAbstract && !isAutoProperty) { inMethodBody = true; }
                                    if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                    {
                                        string memberName = StatementParser.GetMemberName(line);
                                        if (isProperty)
                                        {
                                            TypeSymbol.AddProperty(line, memberName, accessModifier);
                                            if (accessModifier != Keywords.Private)
                                            {
                                                if (StatementParser.IsDefaultProperty(line)) { SymbolTable.Instance.AddDefaultProperty(line, memberName); }
                                            }
                                        }
                                        else { TypeSymbol.AddMethod(line, memberName, accessModifier, ref inInitializeComponent); }
                                    }
                                    else if (acquireInfoPass == AcquireInfoPassEnum.Members)
                                    {
                                        string memberName = StatementParser.GetMemberName(line);
                                        if (memberName.Length > 0)
                                        {
                                            string containerName = ParseState.Instance.GetCurrentTypeName();
                                            bool isShared = StatementParser.IsShared(line);
                                            if (inInterface)
                                            {
                                                SymbolTable.Instance.AddMethod(accessModifier, memberName, containerName, line, isShared, false, false, false, false, directives, ParseState.Instance.CurrentMemberIsGeneric);
                                                TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                                if (currentType != null) { currentType.AddInterfaceMember(memberName); }
                                            }
                                            else
                                            {
                                                if (StatementParser.IsShared(line)) { MemberNames.Add(memberName); }
                                                bool hasDllImport = false;
                                                if (statementType == StatementType.StandardMethodHeader && attributes != null)
                                                {
                                                    foreach (string attribute in attributes)
                                                    {
                                                        if (AttributeHandling.IsDllImport(attribute))
                                                        {
                                                            hasDllImport = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                                bool isPartialMethod = statementType == StatementType.StandardMethodHeader && TextUtils.IndexOfWord(line, Keywords.Partial, 0, true) > -1 && memberName != Keywords.Partial;
                                                bool collectPublicMembers = ParseState.Instance.CollectPublicMembers;
                                                SymbolTable.Instance.AddMethod(accessModifier, memberName, containerName, line, (isShared | collectPublicMembers) && !hasDllImport, isPartialMethod, isAutoProperty, hasDllImport, false, directives, ParseState.Instance.CurrentMemberIsGeneric);
                                                if (collectPublicMembers && accessModifier != Keywords.Private)
                                                {
                                                    bool hasParamArray;
                                                    int minArgs, maxArgs;
                                                    List<MethodParameter> parameters;
                                                    bool hasOptionalArgs;
                                                    SymbolTable.Instance.ParseParameters(line, isProperty, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                                    string returnType;
                                                    bool returnTypeIsGeneric;
                                                    returnType = StatementParser.GetReturnType(line, out returnTypeIsGeneric);
                                                    bool returnsArray = !returnTypeIsGeneric && returnType.EndsWith(')');
                                                    bool isFunction = !isProperty && StatementParser.IsFunction(line);
                                                    SymbolTable.Instance.AddPublicMethod(memberName, containerName, minArgs, maxArgs, hasOptionalArgs, isFunction, isProperty, returnsArray, ParseState.Instance.CurrentMemberIsGeneric);
                                                }
                                                if (!isAbstract && statementType == StatementType.StandardMethodHeader)
                                                {
                                                    TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                                    if (currentType != null) { currentType.AddMethodSignature(line, memberName); }
                                                }
                                            }
                                        }
                                    }
                                    if (statementType == StatementType.StandardMethodHeader) { ParseState.Instance.EndMember(); }
                                    break;
                                }
                            case StatementType.ClassHeader:
                            case StatementType.ModuleHeader:
                                {
                                    if (inInterface && statementType == StatementType.ClassHeader)
                                    {
                                        int blockEnd = BlockTracking.SkipClassBlock(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string typeName;
                                    if (statementType == StatementType.ClassHeader)
                                    { typeName = StatementParser.GetClassName(line); }
                                    else if (statementType == StatementType.ModuleHeader)
                                    { typeName = StatementParser.GetModuleName(line); }
                                    else { typeName = ""; }

                                    if (typeName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        StatementParser.GetTypeParameters(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                        {
                                            string containerName = ParseState.Instance.GetCurrentTypeName();
                                            bool collectPublicMembers = ParseState.Instance.CollectPublicMembers;
                                            if (ParseState.Instance.CurrentTypePath.Length > 0)
                                            {
                                                TypeSymbol outerType = SymbolTable.Instance.CurrentType;
                                                if (outerType != null) { outerType.AddNestedType(typeName); }
                                            }

                                            ParseState.Instance.EnterType(typeName, typeParameters, constraints, TypeKind.ClassType, statementType == StatementType.ModuleHeader);
                                            TypeSymbol typeSymbol = SymbolTable.Instance.CurrentType;
                                            string qualifiedName = ParseState.Instance.CurrentQualifiedName;
                                            bool isPrivate = accessModifier == Keywords.Private;
                                            bool isPartial = TextUtils.IndexOfWord(line, Keywords.Partial, 0, true) > -1;
                                            bool hasCodeBehind = false;
                                            string codeBehindBaseType = "";
                                            if (ProjectInfo.Instance.ProjectFileSelected && ProjectInfo.Instance.TryGetCodeBehindInfo(qualifiedName, out string codeBehindModifier, out codeBehindBaseType))
                                            { isPartial = true; if (accessModifier.Length == 0 && codeBehindModifier.Length > 0) { accessModifier = codeBehindModifier; }; hasCodeBehind = true; }
                                            if (typeSymbol != null) { typeSymbol.UpdateDeclaration(isPartial, accessModifier); } else { typeSymbol = new TypeSymbol(typeName, qualifiedName, TypeKind.ClassType, isPartial, accessModifier, StatementParser.GetTypeSignature(line)); SymbolTable.Instance.AddType(typeName, typeSymbol); }
                                            if (hasCodeBehind && codeBehindBaseType.Length > 0)
                                            {
                                                typeSymbol.SetBaseTypeName(codeBehindBaseType, codeBehindBaseType, "");
                                                string simpleName = CodeHelpers.GetSimpleName(codeBehindBaseType);
                                                BaseTypeReferences.Instance.Add(codeBehindBaseType, simpleName, typeName, 0);
                                            }
                                            if (collectPublicMembers && !isPrivate && typeName != "new") { SymbolTable.Instance.AddPublicType(typeName, containerName); }
                                            TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, ParseState.Instance.CurrentTypePath);
                                            break;
                                        }
                                        else if (acquireInfoPass == AcquireInfoPassEnum.Members) { MemberNames.Add(typeName); }
                                        ParseState.Instance.EnterType(typeName, typeParameters, constraints, TypeKind.ClassType, statementType == StatementType.ModuleHeader);
                                        if (acquireInfoPass == AcquireInfoPassEnum.Members)
                                        {
                                            int nextLineIndex = CodeHelpers.NextCodeLineIndex(lines, lineIndex + 1, true);
                                            if (nextLineIndex > -1)
                                            {
                                                string nextLine = lines[nextLineIndex].Trim();
                                                if (TextUtils.StartsWithAt(nextLine, 0, Keywords.Inherits, false, true))
                                                {
                                                    string comment;
                                                    LineSyntax.RemoveComment(ref nextLine, out comment);
                                                    string baseTypeName, baseGenericArgs;
                                                    StatementParser.ParseInheritsType(nextLine, out baseTypeName, out baseGenericArgs);
                                                    if (baseTypeName.Length > 0)
                                                    {
                                                        int baseArity = baseGenericArgs.Length > 0 ? GenericArguments.Count(baseGenericArgs) : 0;
                                                        if (TypeNames.IsSameType(baseTypeName, "System.Windows.Forms.Form") || SymbolTable.Instance.InheritsFrom(baseTypeName, baseArity, "System.Windows.Forms.Form", 0))
                                                        { MemberNames.AddForm(typeName, ParseState.Instance.CurrentQualifiedName, filePathAndName); }
                                                    }
                                                }
                                                else
                                                {
                                                    string qualifiedName = ParseState.Instance.CurrentQualifiedName;
                                                    int typeParameterCount = ParseState.Instance.CurrentTypeParameterCount;
                                                    if (SymbolTable.Instance.InheritsFromQualified(qualifiedName, typeParameterCount, "System.Windows.Forms.Form", 0))
                                                    { MemberNames.AddForm(typeName, qualifiedName, filePathAndName); }
                                                }
                                            }
                                            if (statementType != StatementType.ModuleHeader)
                                            {
                                                SymbolTable.Instance.AddMember("this", typeName, "private", typeName, "", "", false, false, false, false, false, false);
                                            }
                                        }
                                    }
                                    break;
                                }
                            case StatementType.StructureHeader:
                                {
                                    if (inInterface)
                                    {
                                        int blockEnd = BlockTracking.SkipStructureBlock(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string structureName = StatementParser.GetStructureName(line);
                                    if (structureName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        StatementParser.GetTypeParameters(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                        {
                                            string containerName = ParseState.Instance.GetCurrentTypeName();
                                            bool isPrivate = accessModifier == Keywords.Private;
                                            bool collectPublicMembers = ParseState.Instance.CollectPublicMembers;
                                            if (ParseState.Instance.CurrentTypePath.Length > 0)
                                            {
                                                TypeSymbol outerType = SymbolTable.Instance.CurrentType;
                                                if (outerType != null) { outerType.AddNestedType(structureName); }
                                            }
                                            ParseState.Instance.EnterType(structureName, typeParameters, constraints, TypeKind.DotNetStructType, false);
                                            TypeSymbol structureType = SymbolTable.Instance.CurrentType;
                                            string qualifiedName = ParseState.Instance.CurrentQualifiedName;
                                            bool isPartial = TextUtils.IndexOfWord(line, Keywords.Partial, 0, true) > -1;
                                            if (structureType != null) { structureType.UpdateDeclaration(isPartial, accessModifier); }
                                            else { structureType = new TypeSymbol(structureName, qualifiedName, TypeKind.DotNetStructType, isPartial, accessModifier, StatementParser.GetTypeSignature(line)); SymbolTable.Instance.AddType(structureName, structureType); }
                                            if (collectPublicMembers && !isPrivate && structureName != "new") { SymbolTable.Instance.AddPublicStructure(structureName, containerName); }
                                            TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, ParseState.Instance.CurrentTypePath);
                                            break;
                                        }
                                        else if (acquireInfoPass == AcquireInfoPassEnum.Members) { MemberNames.Add(structureName); }
                                        ParseState.Instance.EnterType(structureName, typeParameters, constraints, TypeKind.DotNetStructType, false);
                                        if (acquireInfoPass == AcquireInfoPassEnum.Members)
                                        {
                                            SymbolTable.Instance.AddMember("this", structureName, "private", structureName, "", "", false, false, false, false, false, false);
                                        }
                                    }
                                    break;
                                }
                            case StatementType.InterfaceHeader:
                                {
                                    if (inInterface)
                                    {
                                        int blockEnd = BlockTracking.SkipInterfaceBlock(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }

                                    string interfaceName = StatementParser.GetInterfaceName(line);
                                    if (interfaceName.Length > 0)
                                    {
                                        List<string> typeParameters;
                                        Dictionary<string, List<string>> constraints;
                                        StatementParser.GetTypeParameters(line, out typeParameters, out constraints);

                                        if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                        {
                                            string qualifiedContainer = ParseState.Instance.CurrentQualifiedName;
                                            string fullName = (qualifiedContainer.Length > 0 ? qualifiedContainer + "." : "") + interfaceName;
                                            int typeParameterCount;
                                            if (typeParameters != null) { typeParameterCount = typeParameters.Count; } else { typeParameterCount = 0; }
                                            bool isPartial = TextUtils.IndexOfWord(line, Keywords.Partial, 0, true) > -1;
                                            TypeSymbol interfaceType = SymbolTable.Instance.FindType(fullName, typeParameterCount);
                                            if (interfaceType != null) { interfaceType.UpdateDeclaration(isPartial, accessModifier); }
                                            else { interfaceType = new TypeSymbol(interfaceName, fullName, TypeKind.InterfaceType, isPartial, accessModifier, StatementParser.GetTypeSignature(line)); SymbolTable.Instance.AddType(interfaceName, interfaceType); }
                                            if (interfaceType != null) { interfaceType.AddNestedType(interfaceName); }
                                            if (ParseState.Instance.CurrentTypePath.Length > 0) { TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, ParseState.Instance.CurrentTypePath + "." + interfaceName); }
                                            else { TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, interfaceName); }
                                        }
                                        else if (acquireInfoPass == AcquireInfoPassEnum.Members) { MemberNames.Add(interfaceName); }
                                        ParseState.Instance.EnterType(interfaceName, typeParameters, constraints, TypeKind.InterfaceType, false);
                                    }
                                    break;
                                }
                            case StatementType.EnumHeader:
                                {
                                    if (inInterface)
                                    {
                                        int blockEnd = BlockTracking.SkipEnumBlock(lines, lineIndex);
                                        if (blockEnd > -1) { lineIndex = blockEnd; continue; }
                                    }
                                    inEnum = true;
                                    enumName = StatementParser.GetEnumName(line);
                                    bool isPrivate = accessModifier == Keywords.Private;
                                    if (enumName.Length <= 0) { break; }
                                    if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                    {
                                        if (!isPrivate && ParseState.Instance.CollectPublicMembers) { SymbolTable.Instance.AddPublicEnum(enumName, ParseState.Instance.GetCurrentTypeName()); }
                                        string qualifiedContainer = ParseState.Instance.CurrentQualifiedName;
                                        string fullName;
                                        if (qualifiedContainer.Length > 0) { fullName = qualifiedContainer + "." + enumName; } else { fullName = enumName; }
                                        TypeSymbol enumType = new TypeSymbol(enumName, fullName, TypeKind.EnumType, false, accessModifier, null);
                                        SymbolTable.Instance.AddType(enumName, enumType);
                                        TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                        if (currentType != null) { currentType.AddNestedType(enumName); }
                                        if (ParseState.Instance.CurrentTypePath.Length > 0) { TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, ParseState.Instance.CurrentTypePath + "." + enumName); }
                                        else { TypeCatalog.AddType(ParseState.Instance.CurrentNamespace, enumName); }
                                    }
                                    else if (acquireInfoPass == AcquireInfoPassEnum.Members) { MemberNames.Add(enumName); }
                                    break;
                                }
                            case StatementType.CustomEvent:
                            case StatementType.EventDeclaration:
                                {
                                    if (acquireInfoPass != AcquireInfoPassEnum.Members) { break; }
                                    string eventName, eventParameters, delegateType, implementsClause;
                                    StatementParser.GetEventParts(line, out eventName, out eventParameters, out delegateType, out implementsClause);
                                    MemberNames.Add(eventName);
                                    string containerName;
                                    string currentTypeName = ParseState.Instance.GetCurrentTypeName();
                                    if (currentTypeName.Length > 0) { containerName = currentTypeName; } else { containerName = ParseState.Instance.GetCurrentTypeName(); }
                                    string eventSignature;
                                    if (delegateType.Length > 0)
                                    {
                                        DeclarationHandling.NormalizeTypeName(ref delegateType);
                                        eventSignature = SymbolTable.Instance.GetDelegateSignature(delegateType);
                                    }
                                    else { eventSignature = eventParameters; }
                                    if (eventParameters.Length > 0)
                                    {
                                        bool hasParamArray;
                                        int minArgs, maxArgs;
                                        List<MethodParameter> parameters;
                                        bool hasOptionalArgs;
                                        SymbolTable.Instance.ParseParameters(line, false, out hasParamArray, out minArgs, out maxArgs, out parameters, out hasOptionalArgs);
                                        SymbolTable.Instance.AddEventDelegate(eventParameters, eventSignature, minArgs, maxArgs, parameters);
                                    }
                                    bool isPrivate = accessModifier == Keywords.Private;
                                    bool isProtected = !isPrivate && accessModifier == Keywords.Protected;
                                    bool isShared = TextUtils.IndexOfWord(line, Keywords.Shared, 0, true) > -1;
                                    SymbolTable.Instance.AddEvent(eventName, containerName, ParseState.Instance.CurrentQualifiedName, eventSignature, implementsClause, statementType == StatementType.CustomEvent, isPrivate, isProtected, isShared);
                                    SymbolTable.Instance.AddMember(eventName, containerName, AccessModifiers.ToCSharpModifier(accessModifier), eventSignature, "", "", false, isShared, accessModifier == Keywords.Protected, false, true, false);
                                    break;
                                }
                            case StatementType.FieldDeclaration:
                                {
                                    bool isShared = TextUtils.IndexOfWord(line, Keywords.Shared, 0, true) > -1;
                                    if (acquireInfoPass == AcquireInfoPassEnum.Base)
                                    {
                                        if (isShared)
                                        {
                                            string remaining = line;
                                            do
                                            {
                                                string rest;
                                                DeclarationHandling.SplitFirstDeclarator(accessModifier, ref remaining, out rest);
                                                TypeSymbol currentType = SymbolTable.Instance.CurrentType;
                                                if (currentType != null)
                                                {
                                                    bool isArray = IsArrayDeclaration(remaining);
                                                    currentType.AddField(StatementParser.GetFieldName(remaining), isArray, MemberOrigin.UserCode, accessModifier == Keywords.Private);
                                                }
                                                remaining = rest;
                                                if (AppCore.AbortRequested) { return; }
                                            } while (remaining.Length > 0);
                                        }
                                    }
                                    else if (acquireInfoPass == AcquireInfoPassEnum.Members)
                                    {
                                        if (isShared || TextUtils.IndexOfWord(line, Keywords.Const, 0, true) > -1)
                                        {
                                            string remaining = line;
                                            do
                                            {
                                                string rest;
                                                DeclarationHandling.SplitFirstDeclarator(accessModifier, ref remaining, out rest);
                                                MemberNames.Add(StatementParser.GetFieldName(remaining));
                                                remaining = rest;
                                                if (AppCore.AbortRequested) { return; }
                                            } while (remaining.Length > 0);
                                        }
                                    }
                                    else if (acquireInfoPass == AcquireInfoPassEnum.Fields)
                                    {
                                        bool inStructure = ParseState.Instance.CurrentTypeKind == TypeKind.DotNetStructType;
                                        bool isPrivate = accessModifier == Keywords.Private;
                                        string remaining = line;
                                        do
                                        {
                                            string rest;
                                            DeclarationHandling.SplitFirstDeclarator(accessModifier, ref remaining, out rest);
                                            string containerName = ParseState.Instance.GetCurrentTypeName();
                                            bool collectPublicMembers = ParseState.Instance.CollectPublicMembers;
                                            FieldSymbol field;
                                            string fieldName, arraySuffix;
                                            bool isConstant;
                                            field = FieldParser.ParseField(accessModifier, ref remaining, null, inStructure, collectPublicMembers, out fieldName, containerName, true, out arraySuffix, out isConstant, lines, lineIndex, directives);
                                            if (collectPublicMembers && !isPrivate && fieldName.Length > 0)
                                            {
                                                if (field != null)
                                                {
                                                    SymbolTable.Instance.AddPublicField(fieldName, containerName, field.Type.IsArray);
                                                }
                                                else
                                                {
                                                    SymbolTable.Instance.AddPublicField(fieldName, containerName, arraySuffix.Length > 0);
                                                }
                                            }
                                            remaining = rest;
                                            if (AppCore.AbortRequested) { return; }
                                        } while (remaining.Length > 0);
                                    }
                                    bool startedBlock;
                                    BlockTracking.TrackBlocks(line, ref openBlocks, out startedBlock);
                                    if (startedBlock)
                                    {
                                        inMethodBody = true;
                                        inFieldInitializerBlock = true;
                                    }
                                    break;
                                }
                            case StatementType.ImportsStatement:
                                {
                                    bool unused1;
                                    string unused2, unused3;
                                    bool unused4, unused5;
                                    DeclarationHandling.ProcessImports(ref line, out unused1, out unused2, importAliases, out unused3, out unused4, out unused5);
                                    break;
                                }
                            case StatementType.NamespaceStatement:
                                {
                                    string namespaceName = StatementParser.GetNamespaceName(line);
                                    if (StringFunctions.StartsWith(namespaceName, "Global.") || namespaceName == "Global")
                                    {
                                        inGlobalNamespace = true;
                                        if (ProjectInfo.Instance.RootNamespace.Length > 0)
                                        {
                                            ParseState.Instance.PopNamespace();
                                        }
                                        if (StringFunctions.StartsWith(namespaceName, "Global."))
                                        {
                                            namespaceName = namespaceName.Substring("Global.".Length);
                                        }
                                        else if (namespaceName == "Global")
                                        {
                                            break;
                                        }
                                    }
                                    ParseState.Instance.PushNamespace(namespaceName);
                                    break;
                                }
                            default:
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
            ConversionState.CurrentLine = "";
            if (tracking)
            {
                ExecutionTracker.TraceTiming(filePathAndName, Environment.TickCount - dbgStart, "ASIP");
            }
        }
    }

    private static bool IsArrayDeclaration(string declaration)
    {
        int asIndex = TextUtils.IndexOfWord(declaration, Keywords.As, 0, true);
        if (asIndex > -1)
        {
            if (TextUtils.PreviousNonSpaceChar(declaration, asIndex - 1) == ')')
            {
                return true;
            }
            string typeText = CodeHelpers.TextAfter(declaration, asIndex + Keywords.As.Length, TextOptions.None).Trim();
            if (typeText.Length == 0)
            {
                return false;
            }
            string typeName, baseName, genericArgs, arrayPart;
            if (TextUtils.StartsWithAt(typeText, 0, "new ", false, true))
            {
                typeName = typeText.Substring("new ".Length);
                if (typeName.EndsWith(')'))
                {
                    int openIndex = Brackets.FindOpening(typeName, typeName.Length - 1);
                    if (openIndex == -1)
                    {
                        return false;
                    }
                    if (!TextUtils.StartsWithAt(typeName, openIndex, "(Of ", false, true))
                    {
                        typeName = typeName.Substring(0, openIndex).TrimEnd();
                    }
                }
            }
            else
            {
                typeName = typeText;
            }
            CodeHelpers.SplitTypeName(typeName, out baseName, out genericArgs, out arrayPart);
            if (arrayPart.Length > 0)
            {
                return true;
            }
            TypeReference typeReference = new TypeReference(TypeAliases.Resolve(baseName), GenericArguments.Split(genericArgs), CodeHelpers.ParseArrayRanks(arrayPart), false, new TypeLookupContext(), false);
            return typeReference.IsArray;
        }
        return false;
    }

    public static bool HasOnlyTypeDeclarations(string fileText)
    {
        List<string> lines = TextUtils.GetLines(fileText);
        for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
        {
            string line = lines[lineIndex].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            if (line[0] == '#')
            {
                if (StringFunctions.StartsWith(line, "#define"))
                {
                    return false;
                }
                continue;
            }
            if (line[0] == '<')
            {
                return false;
            }
            if (StringFunctions.StartsWith(line, LineSyntax.ImportsKeyword))
            {
                continue;
            }
            string accessModifier = AccessModifiers.GetAccessModifier(line);
            if (accessModifier.Length > 0)
            {
                return false;
            }
            if (BlockTracking.IsTypeHeader(line, true))
            {
                return true;
            }
            string comment;
            LineSyntax.RemoveComment(ref line, out comment);
            StatementType statementType = StatementParser.DetermineStatementType(line, accessModifier, false);
            if (statementType == StatementType.FieldDeclaration)
            {
                if (TextUtils.IndexOfWord(line, Keywords.Shared, 0, true) > -1)
                {
                    return false;
                }
                if (TextUtils.IndexOfWord(line, Keywords.ReadOnly, 0, true) > -1)
                {
                    return false;
                }
                if (TextUtils.IndexOfWord(line, Keywords.Shadows, 0, true) > -1)
                {
                    return false;
                }
            }
            else if (statementType != StatementType.None)
            {
                return false;
            }
        }
        return true;
    }
}
