#pragma warning disable

using System.Collections.Generic;
using System.Text;

internal sealed class CSharpToVBMemberEntryCollectionBuilder : TypeInfoCollectorBase
{
    public static CSharpToVBMemberEntryCollectionBuilder Instance { get; } = new();

    private bool addingPrivateField;

    private bool hasSharedConstructor;

    private bool hasParameterlessConstructor;

    private int constructorCount;

    private readonly Dictionary<string, List<EventData>> eventsByType = [];

    private readonly Dictionary<string, List<DelegateData>> delegatesByName = [];

    private readonly Dictionary<string, List<ClauseEntry>> implementsClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> handlesClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> inheritsClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> explicitImplementsClauses = [];

    private readonly List<NameReplacement> labelReplacements = [];

    private readonly List<NameReplacement> parameterReplacements = [];

    private readonly List<NameReplacement> localReplacements = [];

    private readonly List<NameReplacement> rangeReplacements = [];

    private readonly List<NameReplacement> memberReplacements = [];

    private readonly List<NameReplacement> staticLocalReplacements = [];

    private CSharpToVBMemberEntryCollectionBuilder()
    {
    }

    public override void Reset()
    {
        delegatesByName.Clear();
        hasSharedConstructor = false;
        implementsClauses.Clear();
        handlesClauses.Clear();
        inheritsClauses.Clear();
        explicitImplementsClauses.Clear();
        eventsByType.Clear();
        hasParameterlessConstructor = false;
        constructorCount = 0;
        labelReplacements.Clear();
        parameterReplacements.Clear();
        localReplacements.Clear();
        rangeReplacements.Clear();
        memberReplacements.Clear();
        staticLocalReplacements.Clear();
        base.Reset();
    }

    public void RemoveTemporaryLocals()
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (localVariables[index].IsTemporary)
            {
                localVariables.RemoveAt(index);
                index--;
            }
        }
    }

    public void RemoveLocalsFromScope(int scopeDepth)
    {
        for (int i = localVariables.Count - 1; i >= 0; i--)
        {
            if (localVariables[i].ScopeDepth >= scopeDepth)
            {
                localVariables.RemoveAt(i);
            }
        }
    }

    public void RemoveLocal(string name)
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (IdentifierComparer.EqualsIgnoreCase(localVariables[index].Name, name))
            {
                localVariables.RemoveAt(index);
                return;
            }
        }
    }

    public int ConstructorCount
    {
        get
        {
            TypeData currentType = CurrentType;
            if (currentType != null)
            {
                return currentType.ConstructorCount;
            }

            return constructorCount;
        }
    }

    public void AddConstructorDeclaration(string line)
    {
        if (TextSearch.IndexOfCode(line, Keywords.Shared, 0, true) > -1)
        {
            hasSharedConstructor = true;
            return;
        }
        constructorCount++;
        if (TextSearch.IndexOfCode(line, Keywords.Sub + " new()", 0, true) > -1)
        {
            hasParameterlessConstructor = true;
        }
    }

    public bool HasParameterlessConstructor
    {
        get
        {
            TypeData currentType = CurrentType;
            if (currentType != null)
            {
                return currentType.HasParameterlessConstructor;
            }

            return hasParameterlessConstructor;
        }
    }

    public void AddLocalReplacement(string oldName, string newName)
    {
        localReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName));
    }

    public void AddParameterReplacement(string oldName, string newName)
    {
        parameterReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName));
    }

    public void AddStaticLocalReplacement(string oldName, string newName)
    {
        staticLocalReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName));
    }

    public void AddLabelReplacement(string oldName, string newName)
    {
        labelReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName));
    }

    public void AddMemberReplacement(string oldName, string newName, bool isQualified)
    {
        memberReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName, isQualified));
    }

    public void AddRangeReplacement(string oldName, string newName, int start, int length, bool isField, bool isProperty, bool isMethod, bool isShared, bool isQualified)
    {
        rangeReplacements.Add(new NameReplacement(oldName, newName, ConversionState.Instance.CurrentMethodName, start, length, isField, isProperty, isMethod, isShared, isQualified));
    }

    public void ApplyMemberReplacements(ref string line, bool inAttribute)
    {
        if (rangeReplacements.Count > 0 || memberReplacements.Count > 0)
        {
            NameReplacer.ApplyMemberReplacements(rangeReplacements, memberReplacements, ref line, inAttribute);
        }
    }

    public void ApplyLocalReplacements(ref string line, bool inAttribute)
    {
        if (localReplacements.Count > 0 || parameterReplacements.Count > 0 || labelReplacements.Count > 0 || staticLocalReplacements.Count > 0)
        {
            NameReplacer.ApplyLocalReplacements(localReplacements, parameterReplacements, labelReplacements, staticLocalReplacements, ref line, inAttribute);
        }
    }

    public bool HasLocalReplacement(string oldName, string newName, bool ignoreCase)
    {
        return NameReplacer.HasReplacement(localReplacements, oldName, newName, ignoreCase);
    }

    public void ParseParameters(string signature, bool isProperty, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<ParameterData> parameters, out bool hasParamArray)
    {
        isParameterizedProperty = false;
        parameterCount = 0;
        requiredParameterCount = 0;
        parameters = null;
        hasParamArray = false;
        if (ParameterAnalysis.IsDisabled)
        {
            return;
        }
        int openIndex = signature.IndexOf('(');
        if (openIndex == -1)
        {
            return;
        }
        string parameterList;
        if (TextSearch.StartsWithAt(signature, openIndex, "(Of ", false, true))
        {
            int closeIndex = BracketMatcher.FindClosingParen(signature, openIndex);
            if (closeIndex == -1 || closeIndex == signature.Length - 1)
            {
                return;
            }
            if (TextSearch.NextNonSpaceChar(signature, closeIndex + 1) == '(')
            {
                openIndex = signature.IndexOf('(', closeIndex + 1);
            }
            else
            {
                return;
            }
        }
        parameterList = BracketMatcher.GetParenContents(signature, openIndex);
        if (parameterList.Length > 0 && TextSearch.ContainsOtherThan(parameterList, ","))
        {
            List<string> parts = TextSearch.SplitOutsideBrackets(parameterList, ',', false);
            parameterCount = parts.Count;
            if (isProperty && !PropertySignature.IsDefault(signature))
            {
                isParameterizedProperty = true;
            }
            parameters = CreateParameters(parts, out requiredParameterCount, out hasParamArray);
        }
    }

    private List<ParameterData> CreateParameters(List<string> parts, out int requiredParameterCount, out bool hasParamArray)
    {
        requiredParameterCount = 0;
        hasParamArray = false;
        List<ParameterData> result = new List<ParameterData>();
        for (int index = 0; index < parts.Count; index++)
        {
            string attributes = "";
            if (TextSearch.StartsWithAt(parts[index], 0, '<', true))
            {
                string part = parts[index];
                AttributeHelper.ExtractAttributes(ref part, out attributes);
                parts[index] = part;
            }
            ParseParameter(parts[index], false, out string modifier, out string name, out string typeName, out string genericArguments, out bool isOptional, out bool isParamArray, out string arrayBounds, attributes, out string vbTypeName);
            TypeReference typeReference = new TypeReference(typeName, arrayBounds);
            if (isParamArray)
            {
                hasParamArray = true;
            }
            bool isByRef = false;
            bool isOut = false;
            if (modifier == "ref")
            {
                isByRef = true;
            }
            else if (modifier == "out")
            {
                isOut = true;
            }
            string defaultValue = "";
            if (isOptional)
            {
                int equalsIndex = parts[index].IndexOf('=');
                defaultValue = parts[index].Substring(equalsIndex + 1).Trim();
            }
            ParameterData parameter = new ParameterData(name, isByRef, isOut, defaultValue, typeName, genericArguments, arrayBounds, typeReference, isParamArray);
            if (!isOptional && !isParamArray)
            {
                requiredParameterCount = requiredParameterCount + 1;
            }
            result.Add(parameter);
        }
        return result;
    }

    public void ParseParameter(string text, bool withoutPassingModifier, out string modifier, out string name, out string typeName, out string genericArguments, out bool isOptional, out bool isParamArray, out string arrayBounds, string attributes, out string vbTypeName)
    {
        arrayBounds = "";
        genericArguments = "";
        text = text.Trim();
        bool isTuple = text.IndexOf('(') > -1 && TextSearch.IndexOfCode(text, Keywords.As + " (", 0, true) > -1;
        if (!isTuple)
        {
            ArrayBoundsHelper.ExtractArrayBounds(ref text, out arrayBounds, true, -1, -1);
        }
        List<string> words;
        if (TextSearch.IndexOfWord(text, Keywords.Optional + " ", 0, true) > -1)
        {
            isOptional = true;
            text = TextSearch.ReplaceWord(text, Keywords.Optional + " ", "", false, true);
            int equalsIndex = text.IndexOf('=');
            if (equalsIndex > 0)
            {
                text = text.Substring(0, equalsIndex).Trim();
            }
        }
        else
        {
            isOptional = false;
        }
        if (TextSearch.IndexOfWord(text, Keywords.ParamArray, 0, true) > -1)
        {
            isParamArray = true;
            text = TextSearch.ReplaceWord(text, Keywords.ParamArray + " ", "", false, true);
        }
        else
        {
            isParamArray = false;
        }
        if (!withoutPassingModifier && !TextSearch.StartsWithAt(text, 0, Keywords.ByRef, false, true) && !TextSearch.StartsWithAt(text, 0, Keywords.ByVal, false, true))
        {
            text = Keywords.ByVal + " " + text;
        }
        if (!isTuple)
        {
            GenericArgumentsHelper.ExtractGenericArguments(ref text, out genericArguments, "");
        }
        words = TextSearch.SplitOutsideBrackets(text, ' ', false);
        if (attributes.Length > 0 && AttributeHelper.HasOutAttribute(attributes))
        {
            modifier = "out";
        }
        else if (words[0].Trim() == Keywords.ByRef)
        {
            modifier = "ref";
        }
        else
        {
            modifier = "";
        }
        if (words.Count == 4)
        {
            name = words[1].Trim();
            vbTypeName = words[3].Trim();
            typeName = TypeConverter.ConvertType(vbTypeName);
            return;
        }
        if (words.Count == 3 && withoutPassingModifier)
        {
            name = words[0].Trim();
            vbTypeName = words[2].Trim();
            typeName = TypeConverter.ConvertType(vbTypeName);
            return;
        }
        if (words.Count == 1 && withoutPassingModifier)
        {
            name = "";
            vbTypeName = words[0].Trim();
            typeName = TypeConverter.ConvertType(vbTypeName);
            return;
        }
        name = words[1].Trim();
        typeName = "object";
        vbTypeName = "Object";
    }

    public void FixTypeNameCasing(ref string line)
    {
        foreach (string typeName in typesByName.Keys)
        {
            if (typeName.Length != 0)
            {
                int index = -1;
                while ((index = TextSearch.IndexOfCode(line, typeName, index + 1, false)) > -1)
                {
                    if (AppCore.CancelRequested)
                    {
                        return;
                    }
                    string found = line.Substring(index, typeName.Length);
                    if (typeName != found)
                    {
                        string qualifiedName;
                        int start;
                        if (IdentifierReader.IsQualified(line, index))
                        {
                            string qualifier = ExpressionAnalyzer.GetQualifier(line, index);
                            qualifiedName = qualifier + "." + typeName;
                            start = IdentifierComparer.GetQualifierStart(line, qualifier, index);
                        }
                        else
                        {
                            qualifiedName = typeName;
                            start = index;
                        }
                        foreach (TypeData type in typesByName[typeName])
                        {
                            if (NameResolver.NamesMatch(qualifiedName, type.FullName) && !NameResolver.IsLocallyDeclared(line, start, typeName, false))
                            {
                                line = IdentifierComparer.ReplaceAt(line, index, typeName.Length, typeName);
                            }
                        }
                    }
                }
            }
        }
    }

    public bool IsLocalVariableVisible(string name)
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (!localVariables[index].IsOutOfScope && IdentifierComparer.EqualsIgnoreCase(name, localVariables[index].Name))
            {
                return true;
            }
        }
        return false;
    }

    public IReadOnlyList<string> GetCurrentFieldNames()
    {
        return GetFieldNames(ConversionState.Instance.CurrentTypeFullName);
    }

    public IReadOnlyList<string> GetCurrentMethodNames()
    {
        return GetMethodNames(ConversionState.Instance.CurrentTypeFullName);
    }

    public IReadOnlyList<MethodData> GetCurrentMethods()
    {
        return GetMethods(ConversionState.Instance.CurrentTypeFullName);
    }

    public void InheritEvents(string baseTypeName, string namespaceName, string outerTypeName, string typeName)
    {
        if (eventsByType.TryGetValue(baseTypeName, out List<EventData> baseEvents))
        {
            string currentType = ConversionState.Instance.CurrentTypeFullName;
            foreach (EventData baseEvent in baseEvents)
            {
                if (!baseEvent.IsPrivate)
                {
                    string containingType = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                    EventData inherited = EventData.CopyWithContainingType(baseEvent, containingType);
                    eventsByType.TryAdd(currentType, new List<EventData>());
                    if (!eventsByType[currentType].Contains(inherited))
                    {
                        eventsByType[currentType].Add(inherited);
                    }
                }
            }
        }
    }

    public void AddDelegateSignature(string signature, string name)
    {
        int openIndex = signature.IndexOf('(');
        int closeIndex = BracketMatcher.FindClosingParen(signature, openIndex);
        ParseParameters(signature, true, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<ParameterData> parameters, out bool hasParamArray);
        string returnType;
        if (closeIndex == signature.Length - 1)
        {
            returnType = "Object";
        }
        else
        {
            int asIndex = TextSearch.IndexOfWord(signature, Keywords.As, closeIndex + 1, true);
            if (asIndex > -1)
            {
                string rest = signature.Substring(asIndex + Keywords.As.Length).Trim();
                int implementsIndex = TextSearch.IndexOfWord(rest, Keywords.Implements, 0, true);
                if (implementsIndex > -1)
                {
                    returnType = rest.Substring(0, implementsIndex).Trim();
                }
                else
                {
                    returnType = rest;
                }
            }
            else
            {
                returnType = "Object";
            }
        }
        AddDelegateType(parameterCount, requiredParameterCount, name, returnType, hasParamArray, parameters);
    }

    public void ConvertMethodCalls(ref string line, LineContext context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (methodsByType.Count == 0)
        {
            return;
        }
        if (methodsByType.TryGetValue(ConversionState.Instance.CurrentTypeFullName, out List<MethodData> methods))
        {
            foreach (MethodData method in methods)
            {
                if (!method.Header.IsEvent && IdentifierComparer.IndexOfIdentifier(line, method.Header.Name) != -1)
                {
                    method.ConvertCalls(ref line, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute);
                }
            }
        }
    }

    public void ConvertOuterTypeMethodCalls(ref string line, LineContext context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (methodsByType.Count == 0)
        {
            return;
        }
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (currentType.IndexOf('.') > -1 && ConversionState.Instance.CurrentNestedTypeName.IndexOf('.') > -1)
        {
            int lastDot = currentType.LastIndexOf('.');
            string outerTypeName = currentType.Substring(0, lastDot);
            if (methodsByType.TryGetValue(outerTypeName, out List<MethodData> methods))
            {
                foreach (MethodData method in methods)
                {
                    method.ConvertOuterTypeCalls(ref line, outerTypeName, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute);
                }
            }
        }
    }

    public void ConvertConstructorCalls(ref string line, LineContext context, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (constructorsByType.Count == 0)
        {
            return;
        }
        if (line.IndexOf('(') > -1 && constructorsByType.TryGetValue(ConversionState.Instance.CurrentTypeFullName, out List<ConstructorData> ownConstructors))
        {
            int thisIndex = TextSearch.IndexOfWord(line, "this(", 0, true);
            if (thisIndex > -1)
            {
                foreach (ConstructorData constructor in ownConstructors)
                {
                    if (constructor.ConvertThisCall(ref line, thisIndex, context, output, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                    {
                        return;
                    }
                }
            }
        }
        if (line.IndexOf('(') > -1 && constructorsByType.TryGetValue(ConversionState.Instance.BaseTypeName, out List<ConstructorData> baseConstructors))
        {
            int baseIndex = TextSearch.IndexOfWord(line, "base(", 0, true);
            if (baseIndex > -1)
            {
                foreach (ConstructorData constructor in baseConstructors)
                {
                    if (constructor.ConvertBaseCall(ref line, baseIndex, context, output, ConversionState.Instance.BaseTypeName, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                    {
                        break;
                    }
                }
            }
        }
        int newIndex = -1;
        while ((newIndex = TextSearch.IndexOfWord(line, "new", newIndex + 1, true)) > -1)
        {
            if (AppCore.CancelRequested)
            {
                return;
            }
            int afterNew = newIndex + "new".Length;
            string createdType = IdentifierReader.GetTypeNameAfter(line, afterNew);
            if (createdType.Length > 0)
            {
                string simpleName = null;
                foreach (string typeKey in constructorsByType.Keys)
                {
                    if (IdentifierComparer.MatchesTypeName(typeKey, createdType))
                    {
                        bool? typeMatches = null;
                        bool converted = false;
                        foreach (ConstructorData constructor in constructorsByType[typeKey])
                        {
                            if (!constructor.IsPrivate || typeKey == ConversionState.Instance.CurrentTypeFullName)
                            {
                                if (simpleName == null)
                                {
                                    simpleName = ExpressionReader.GetSimpleName(createdType);
                                }
                                if (IdentifierComparer.EqualsIgnoreCase(simpleName, constructor.Header.Name))
                                {
                                    if (!typeMatches.HasValue)
                                    {
                                        typeMatches = NameResolver.NamesMatch(createdType, typeKey);
                                    }
                                    if (!typeMatches.Value)
                                    {
                                        break;
                                    }
                                    if (constructor.ConvertNewCall(ref line, context, simpleName, afterNew, output, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                                    {
                                        converted = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (converted)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    public void ConvertQualifiedMethodCalls(ref string line, LineContext context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        int dotIndex = -1;
        while ((dotIndex = TextSearch.IndexOfCode(line, '.', dotIndex + 1)) > -1)
        {
            if (AppCore.CancelRequested)
            {
                return;
            }
            int memberIndex = dotIndex + 1;
            string memberName = IdentifierReader.GetIdentifierAt(line, memberIndex);
            if (memberName.Length != 0)
            {
                string qualifier = ExpressionReader.GetExpressionBefore(line, dotIndex, ExpressionReadOptions.None);
                if (qualifier.Length != 0)
                {
                    ExpressionType qualifierType = ExpressionAnalyzer.GetExpressionType(qualifier, out bool isTypeReference, true);
                    if (qualifierType != null && qualifierType.TypeName != ConversionState.Instance.CurrentTypeFullName && methodsByType.TryGetValue(qualifierType.TypeName, out List<MethodData> methods))
                    {
                        foreach (MethodData method in methods)
                        {
                            if (!isTypeReference || method.Header.IsShared)
                            {
                                if (IdentifierComparer.EqualsIgnoreCase(method.Header.Name, memberName) && method.ConvertQualifiedCall(ref line, ref memberIndex, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                                {
                                    dotIndex = memberIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void AddImplementsClause(string name, bool isExplicit, SourceLocation location)
    {
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (isExplicit)
        {
            explicitImplementsClauses.TryAdd(currentType, new List<ClauseEntry>());
            explicitImplementsClauses[currentType].Add(new ClauseEntry(name, location));
            return;
        }
        implementsClauses.TryAdd(currentType, new List<ClauseEntry>());
        implementsClauses[currentType].Add(new ClauseEntry(name, location));
    }

    public void AddHandlesClause(string name, SourceLocation location)
    {
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        handlesClauses.TryAdd(currentType, new List<ClauseEntry>());
        handlesClauses[currentType].Add(new ClauseEntry(name, location));
    }

    public void AddInheritsClause(string name, SourceLocation location)
    {
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        inheritsClauses.TryAdd(currentType, new List<ClauseEntry>());
        inheritsClauses[currentType].Add(new ClauseEntry(name, location));
    }

    public List<ClauseEntry> GetImplementsClauses(string typeName)
    {
        if (implementsClauses.ContainsKey(typeName))
        {
            return implementsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public List<ClauseEntry> GetHandlesClauses(string typeName)
    {
        if (handlesClauses.ContainsKey(typeName))
        {
            return handlesClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public IReadOnlyList<ClauseEntry> GetInheritsClauses(string typeName)
    {
        if (inheritsClauses.ContainsKey(typeName))
        {
            return inheritsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public List<ClauseEntry> GetExplicitImplementsClauses(string typeName)
    {
        if (explicitImplementsClauses.ContainsKey(typeName))
        {
            return explicitImplementsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public void AddMethodFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        MethodData method = MethodData.FromDeclaration(declaration, typeName, isShared);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (!methodsByType.ContainsKey(currentType))
        {
            methodsByType.TryAdd(currentType, new List<MethodData>());
        }
        else
        {
            MethodData.MarkOverloads(methodsByType[currentType], method);
        }
        methodsByType[currentType].Add(method);
        if (declaration.IsImported)
        {
            TypeData type = CurrentType;
            if (type != null)
            {
                type.AddMethodMember(declaration.Name, declaration.Header.IsProperty, declaration.Header.HasGetter, declaration.Header.HasSetter, declaration.Header.IsProperty && declaration.TypeRef.ArrayBounds.Length > 0, CodeOrigin.CustomAssemblyCode, false, declaration.Header.IsDefault);
            }
        }
    }

    public void AddAccessorFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        MethodData accessor = MethodData.FromAccessorDeclaration(declaration, typeName, isShared);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (methodsByType.TryGetValue(currentType, out List<MethodData> methods))
        {
            methods.Add(accessor);
        }
        else
        {
            methodsByType.TryAdd(currentType, [accessor]);
        }
        if (declaration.IsImported)
        {
            TypeData type = CurrentType;
            if (type != null)
            {
                type.AddAccessorMember(declaration.Name, declaration.TypeRef.ArrayBounds.Length > 0, CodeOrigin.CustomAssemblyCode, false);
            }
        }
    }

    public void AddFieldFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        VariableData field = VariableData.FromDeclaration(declaration, typeName, isShared);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (fieldsByType.TryGetValue(currentType, out List<VariableData> fields))
        {
            fields.Add(field);
        }
        else
        {
            fieldsByType.TryAdd(currentType, [field]);
        }
        if (declaration.IsImported)
        {
            TypeData type = CurrentType;
            if (type != null)
            {
                type.AddFieldMember(declaration.Name, declaration.TypeRef.ArrayBounds.Length > 0, CodeOrigin.CustomAssemblyCode, false);
            }
        }
    }

    public void AddEventFromDeclaration(EventDeclaration declaration, string typeName)
    {
        EventData eventData = EventData.FromDeclaration(declaration, typeName);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (eventsByType.TryGetValue(currentType, out List<EventData> events))
        {
            events.Add(eventData);
            return;
        }
        eventsByType.TryAdd(currentType, [eventData]);
    }

    public bool IsConstant(string name)
    {
        VariableData variable = FindVariable(name);
        return variable != null && variable.IsConstant;
    }

    public bool IsUnassignedReadOnlyField(string name)
    {
        return TryFindField(name, out VariableData field) && (field.IsReadOnly && field.Assignments.Count == 0);
    }

    public bool IsCurrentTypeModule
    {
        get
        {
            TypeData currentType = CurrentType;
            return currentType != null && currentType.IsModule;
        }
    }

    public bool CurrentTypeHasMember(string name)
    {
        TypeData currentType = CurrentType;
        return currentType != null && currentType.HasMember(name);
    }

    public void AddPrivateField(string name, string enclosingTypeName, string typeName)
    {
        addingPrivateField = true;
        try
        {
            AddField(name, enclosingTypeName, "private", typeName, "", "", false, false, false, false, false, false);
        }
        finally
        {
            addingPrivateField = false;
        }
    }

    public VariableData AddLocalVariable(string name, int scopeDepth, string typeName, string arrayBounds, string genericArguments, bool isStatic, bool isConstant, bool isLoopVariable, bool isTemporary)
    {
        if (name.Length == 0)
        {
            return null;
        }
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        VariableData local = new VariableData(name, false, "", "", false, typeName, arrayBounds, genericArguments, false, false, isStatic, false, false, isConstant, false, isLoopVariable, false, alternateName, conflict, isTemporary, scopeDepth);
        if (IsLocalVariable(name))
        {
            RemoveLocal(name);
        }
        localVariables.Add(local);
        return local;
    }

    public VariableData AddField(string name, string enclosingTypeName, string accessModifier, string typeName, string arrayBounds, string genericArguments, bool isReadOnly, bool isShared, bool isWithEvents, bool isConstant, bool hasInitializer, bool isShadowing)
    {
        if (name.Length == 0)
        {
            return null;
        }
        bool isPrivate = accessModifier == "private";
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        if (name == enclosingTypeName)
        {
            conflict = NameConflict.MemberSameNameAsEnclosingType;
        }
        if (conflict != NameConflict.None)
        {
            alternateName = Options.NameGenerator.CreateAlternateName(name, RenameOptions.None);
        }
        VariableData field = new VariableData(name, true, enclosingTypeName, ConversionState.Instance.CurrentTypeFullName, isPrivate, typeName, arrayBounds, genericArguments, isReadOnly, isShared, false, isShadowing, isWithEvents, isConstant, hasInitializer, false, false, alternateName, conflict, false, 0);
        string typeKey;
        if (addingPrivateField)
        {
            typeKey = enclosingTypeName;
        }
        else
        {
            typeKey = ConversionState.Instance.CurrentTypeFullName;
        }
        if (fieldsByType.TryGetValue(typeKey, out List<VariableData> fields))
        {
            fields.Add(field);
        }
        else
        {
            fieldsByType.TryAdd(typeKey, [field]);
        }
        return field;
    }

    public void AddEnumMember(string name, string enumName, string enumFullName)
    {
        if (name.Length == 0)
        {
            return;
        }
        TypeData enumType = FindType(enumFullName, 0);
        if (enumType != null)
        {
            enumType.AddFieldMember(name, false, CodeOrigin.UserCode, false);
        }
        VariableData member = new VariableData(name, true, enumName, enumFullName, false, enumFullName, "", "", false, true, false, false, false, true, false, false, false, "", NameConflict.None, false, 0);
        if (fieldsByType.TryGetValue(enumFullName, out List<VariableData> members))
        {
            members.Add(member);
            return;
        }
        fieldsByType.TryAdd(enumFullName, [member]);
    }

    public void AddMethod(string accessModifier, string name, string typeName, string signature, bool isShared, bool isOverloads, bool hasPropertyInitializer, bool isExtension, bool registerUnderTypeName, SourceLocation location, bool isAsync)
    {
        if (name.Length == 0)
        {
            return;
        }
        if (hasPropertyInitializer && !isShared && name.Length > 0)
        {
            int equalsIndex = TextSearch.IndexOfCode(signature, '=', 0);
            if (equalsIndex == -1)
            {
                int asNewIndex = TextSearch.IndexOfWord(signature, "As new", 0, true);
                if (asNewIndex > -1)
                {
                    string newType = signature.Substring(asNewIndex + "As new".Length);
                    signature = signature.Substring(0, asNewIndex).TrimEnd() + " As " + newType + " = new " + newType;
                    equalsIndex = TextSearch.IndexOfCode(signature, '=', 0);
                }
            }
            if (equalsIndex > -1 && InitializerHelper.TryExtractInitializer(ref signature, true, false, null, -1, out string initializer))
            {
                TypeData currentType = CurrentType;
                if (currentType != null)
                {
                    currentType.AddInitializer(name + " = " + initializer, location);
                }
            }
        }
        bool isPrivate = accessModifier == Keywords.Private;
        bool isProtected = !isPrivate && accessModifier == Keywords.Protected;
        bool isProperty = PropertySignature.IsProperty(signature);
        bool isDefaultProperty = isProperty && PropertySignature.IsDefault(signature);
        bool isFunction = !isProperty && PropertySignature.IsFunction(signature);
        bool isOverridable = !isPrivate && !isShared && TextSearch.IndexOfWord(signature, Keywords.Overridable, 0, true) > -1;
        bool isOverride = !isPrivate && !isShared && !isOverridable && TextSearch.IndexOfWord(signature, Keywords.Overrides, 0, true) > -1;
        bool isAbstract = !isPrivate && !isShared && !isOverridable && !isOverride && TextSearch.IndexOfWord(signature, Keywords.MustOverride, 0, true) > -1;
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        if (name == typeName)
        {
            conflict = NameConflict.MemberSameNameAsEnclosingType;
        }
        if (conflict != NameConflict.None)
        {
            alternateName = Options.NameGenerator.CreateAlternateName(name, RenameOptions.None);
        }
        bool hasGetter;
        bool hasSetter;
        if (isProperty)
        {
            hasGetter = TextSearch.IndexOfWord(signature, Keywords.WriteOnly, 0, true) == -1;
            hasSetter = TextSearch.IndexOfWord(signature, Keywords.ReadOnly, 0, true) == -1;
        }
        else
        {
            hasGetter = false;
            hasSetter = false;
        }
        string returnType;
        string arrayBounds = "";
        string genericArguments = "";
        if (isFunction || isProperty)
        {
            string vbReturnType = PropertySignature.GetReturnType(signature, out bool isInvalid);
            if (isInvalid)
            {
                return;
            }
            if (vbReturnType.Length == 0)
            {
                returnType = "object";
            }
            else
            {
                ArrayBoundsHelper.ExtractArrayBounds(ref vbReturnType, out arrayBounds, true, -1, -1);
                if (!isInvalid && vbReturnType.EndsWith(')'))
                {
                    GenericArgumentsHelper.ExtractGenericArguments(ref vbReturnType, out genericArguments, "");
                }
                returnType = TypeConverter.ConvertType(vbReturnType);
            }
        }
        else
        {
            returnType = "";
        }
        bool isParameterizedProperty = false;
        int parameterCount = 0;
        int requiredParameterCount = 0;
        List<ParameterData> parameters = null;
        List<ParameterData> allParameters = null;
        string extendedTypeName = "";
        string extendedArrayBounds = "";
        string extendedGenericArguments = "";
        bool hasParamArray = false;
        if (signature.Length > 0)
        {
            ParseParameters(signature, isProperty, out isParameterizedProperty, out parameterCount, out requiredParameterCount, out parameters, out hasParamArray);
            if (isExtension)
            {
                if (parameters == null)
                {
                    allParameters = null;
                }
                else
                {
                    allParameters = new List<ParameterData>(parameters);
                }
                typeName = parameters[0].TypeName;
                extendedTypeName = parameters[0].TypeName;
                extendedArrayBounds = parameters[0].ArrayBounds;
                extendedGenericArguments = parameters[0].GenericArguments;
                parameters.RemoveAt(0);
                parameterCount--;
                requiredParameterCount--;
            }
        }
        bool hasDefaultInitializer = hasPropertyInitializer && HasDefaultInitializer(signature, returnType, arrayBounds);
        string ownerTypeName;
        if (isExtension || registerUnderTypeName)
        {
            ownerTypeName = typeName;
        }
        else if (typeName.Length > 0)
        {
            ownerTypeName = ConversionState.Instance.CurrentTypeFullName;
        }
        else
        {
            ownerTypeName = "";
        }
        MethodData method = new MethodData(name, typeName, ownerTypeName, returnType, arrayBounds, genericArguments, isPrivate, isProtected, isProperty, isFunction, isShared, alternateName, conflict, isOverloads, hasGetter, hasSetter, isParameterizedProperty, isDefaultProperty, hasDefaultInitializer, parameterCount, requiredParameterCount, parameters, hasParamArray, false, isOverride, isAbstract, false, isAsync);
        string typeKey;
        if (registerUnderTypeName)
        {
            typeKey = typeName;
        }
        else
        {
            typeKey = ConversionState.Instance.CurrentTypeFullName;
        }
        if (isExtension)
        {
            method.SetExtendedType(extendedTypeName, extendedArrayBounds, extendedGenericArguments);
            MethodData staticMethod = new MethodData(name, ConversionState.Instance.GetCurrentTypeName(), typeKey, returnType, arrayBounds, genericArguments, isPrivate, isProtected, isProperty, isFunction, isShared, alternateName, conflict, isOverloads, hasGetter, hasSetter, isParameterizedProperty, isDefaultProperty, hasDefaultInitializer, parameterCount + 1, requiredParameterCount + 1, allParameters, hasParamArray, false, isOverride, isAbstract, false, isAsync);
            OverloadRegistry.Register(staticMethod, methodsByType, "");
            methodsByType.TryAdd(typeKey, new List<MethodData>());
            methodsByType[typeKey].Add(staticMethod);
            OverloadRegistry.Register(method, methodsByType, extendedTypeName);
            methodsByType.TryAdd(extendedTypeName, new List<MethodData>());
            methodsByType[extendedTypeName].Add(method);
            return;
        }
        OverloadRegistry.Register(method, methodsByType, "");
        if (methodsByType.TryGetValue(typeKey, out List<MethodData> methods))
        {
            MethodData.MarkOverloads(methodsByType[typeKey], method);
            methods.Add(method);
            return;
        }
        methodsByType.TryAdd(typeKey, [method]);
    }

    public void AddConstructor(string accessModifier, string name, string signature)
    {
        if (name.Length == 0)
        {
            return;
        }
        bool isPrivate = accessModifier == Keywords.Private;
        ParseParameters(signature, false, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<ParameterData> parameters, out bool hasParamArray);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        ConstructorData constructor = new ConstructorData(name, currentType, isPrivate, parameterCount, requiredParameterCount, parameters, hasParamArray);
        OverloadRegistry.RegisterConstructor(constructor, constructorsByType);
        if (constructorsByType.TryGetValue(currentType, out List<ConstructorData> constructors))
        {
            ConstructorData.MarkOverloads(constructorsByType[currentType], constructor);
            constructors.Add(constructor);
            return;
        }
        constructorsByType.TryAdd(currentType, [constructor]);
    }

    private bool HasDefaultInitializer(string signature, string typeName, string arrayBounds)
    {
        int equalsIndex = signature.IndexOf('=');
        if (equalsIndex > -1)
        {
            string initializer = signature.Substring(equalsIndex + 1).Trim();
            if (initializer == "null")
            {
                return true;
            }
            if (DefaultValues.GetDefaultValue(typeName, arrayBounds, false) == initializer)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    public void ConvertFieldReferences(ref string line, LineContext context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (fieldsByType.Count == 0)
        {
            return;
        }
        if (fieldsByType.TryGetValue(ConversionState.Instance.CurrentTypeFullName, out List<VariableData> fields))
        {
            foreach (VariableData field in fields)
            {
                if (IdentifierComparer.IndexOfIdentifier(line, field.Name) != -1)
                {
                    field.ConvertReferences(ref line, context, indent, output, extraLines, lineNumber, inQuery);
                }
            }
        }
    }

    public void ConvertOuterTypeFieldReferences(ref string line, LineContext context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (fieldsByType.Count == 0)
        {
            return;
        }
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (currentType.IndexOf('.') > -1 && ConversionState.Instance.CurrentNestedTypeName.IndexOf('.') > -1)
        {
            int lastDot = currentType.LastIndexOf('.');
            string outerTypeName = currentType.Substring(0, lastDot);
            if (fieldsByType.TryGetValue(outerTypeName, out List<VariableData> fields))
            {
                foreach (VariableData field in fields)
                {
                    field.ConvertOuterTypeReferences(ref line, context, indent, outerTypeName, output, extraLines, lineNumber, inQuery);
                }
            }
        }
    }

    public void ConvertLocalVariableReferences(ref string line, LineContext context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (localVariables.Count == 0)
        {
            return;
        }
        foreach (VariableData local in localVariables)
        {
            if (IdentifierComparer.IndexOfIdentifier(line, local.Name) != -1 || IdentifierComparer.IndexOfIdentifier(line, local.Name) != -1)
            {
                local.ConvertLocalReferences(ref line, context, indent, output, extraLines, lineNumber, inQuery);
            }
        }
    }

    public void ConvertQualifiedFieldReferences(ref string line, LineContext context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        int dotIndex = -1;
        while ((dotIndex = TextSearch.IndexOfCode(line, '.', dotIndex + 1)) > -1)
        {
            if (AppCore.CancelRequested)
            {
                return;
            }
            int memberIndex = dotIndex + 1;
            string memberName = IdentifierReader.GetIdentifierAt(line, memberIndex);
            if (memberName.Length != 0)
            {
                string qualifier = ExpressionReader.GetExpressionBefore(line, dotIndex, ExpressionReadOptions.None);
                if (qualifier.Length != 0)
                {
                    ExpressionType qualifierType = ExpressionAnalyzer.GetExpressionType(qualifier, out bool isTypeReference, true);
                    if (qualifierType != null && qualifierType.TypeName != ConversionState.Instance.CurrentTypeFullName && fieldsByType.TryGetValue(qualifierType.TypeName, out List<VariableData> fields))
                    {
                        foreach (VariableData field in fields)
                        {
                            if (!isTypeReference || field.IsShared)
                            {
                                if (IdentifierComparer.EqualsIgnoreCase(field.Name, memberName) && field.ConvertQualifiedReference(ref line, context, indent, ref memberIndex, output, extraLines, lineNumber, inQuery))
                                {
                                    dotIndex = memberIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public bool HasParameterizedMember(string name)
    {
        if (methodsByType.Count > 0)
        {
            string currentType = ConversionState.Instance.CurrentTypeFullName;
            if (methodsByType.TryGetValue(currentType, out List<MethodData> methods))
            {
                for (int i = 0; i < methods.Count; i++)
                {
                    if (methods[i].IsParameterized && methods[i].Header.Name == name)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public IReadOnlyList<string> GetMethodNames(string typeName)
    {
        if (methodsByType.Count > 0 && methodsByType.TryGetValue(typeName, out List<MethodData> methods))
        {
            List<string> names = null;
            for (int i = 0; i < methods.Count; i++)
            {
                if (!methods[i].Header.IsEvent && !methods[i].Header.IsShared)
                {
                    if (names == null)
                    {
                        names = new List<string>();
                    }
                    names.Add(methods[i].Header.Name);
                }
            }
            return names;
        }
        return null;
    }

    public bool TryGetTupleInfo(string name, out string tupleType, out string elementNames, out string elementTypes)
    {
        VariableData variable = FindVariable(name, out bool exactMatch, out bool notIndexed);
        if (variable != null)
        {
            if (exactMatch && variable.TypeRef.TryGetTupleInfo(out tupleType, out elementNames, out elementTypes))
            {
                return true;
            }
            if (variable.TypeRef.IsTuple && TupleHelper.TryGetTupleInfo(variable.TypeRef, name, notIndexed, out tupleType, out elementNames, out elementTypes, false))
            {
                return true;
            }
        }
        MethodData method = FindMethod(name, true, out exactMatch, out notIndexed);
        if (method != null && method.ReturnsValue)
        {
            if (exactMatch && method.TypeRef.TryGetTupleInfo(out tupleType, out elementNames, out elementTypes))
            {
                return true;
            }
            if (method.TypeRef.IsTuple && TupleHelper.TryGetTupleInfo(method.TypeRef, name, notIndexed, out tupleType, out elementNames, out elementTypes, false))
            {
                return true;
            }
        }
        tupleType = "";
        elementNames = "";
        elementTypes = "";
        return false;
    }

    public bool HasSharedConstructor
    {
        get
        {
            TypeData currentType = CurrentType;
            if (currentType != null)
            {
                return currentType.HasSharedConstructor;
            }
            return hasSharedConstructor;
        }
    }

    public void ReplaceEventFieldReferences(ref string line)
    {
        foreach (string typeKey in eventsByType.Keys)
        {
            foreach (EventData eventData in eventsByType[typeKey])
            {
                if (eventData.ContainingType == ConversionState.Instance.CurrentTypeFullName)
                {
                    if (!eventData.IsCustom)
                    {
                        string fieldName = eventData.Name + Keywords.EventSuffix;
                        if (TextSearch.IndexOfCode(line, fieldName, 0, true) != -1 && !ContainsEvent(fieldName, eventsByType[typeKey]))
                        {
                            line = TextSearch.ReplaceIdentifier(line, fieldName, eventData.Name, true, false);
                            line = TextSearch.ReplaceIdentifier(line, "this." + fieldName, "this." + eventData.Name, true, false);
                        }
                    }
                }
                else if (!eventData.IsCustom)
                {
                    string fieldName = eventData.Name + Keywords.EventSuffix;
                    if (TextSearch.IndexOfCode(line, fieldName, 0, true) != -1)
                    {
                        eventsByType.TryGetValue(ConversionState.Instance.CurrentTypeFullName, out List<EventData> currentEvents);
                        if (!ContainsEvent(fieldName, eventsByType[typeKey]))
                        {
                            if (currentEvents == null || !ContainsEvent(fieldName, currentEvents))
                            {
                                int index = -1;
                                while ((index = TextSearch.IndexOfCode(line, fieldName, index + 1, true)) > -1)
                                {
                                    if (AppCore.CancelRequested)
                                    {
                                        return;
                                    }
                                    if (IdentifierReader.IsQualified(line, index))
                                    {
                                        string qualifier = IdentifierReader.GetIdentifierBefore(line, index - 2);
                                        if (qualifier.Length > 0 && ExpressionAnalyzer.QualifierRefersToType(AccessScope.Global, eventData.ContainingType, 0, null, eventData.Access, qualifier, ConversionState.Instance.GetCurrentTypeName(), CodeOrigin.UserCode, null))
                                        {
                                            line = IdentifierComparer.ReplaceAt(line, index, fieldName.Length, eventData.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public string GetEventDelegateType(string qualifier, int position, string eventName)
    {
        if (eventName.Length == 0 || eventsByType.Count == 0)
        {
            return "";
        }
        if (qualifier.Length > 0)
        {
            foreach (string typeKey in eventsByType.Keys)
            {
                bool searchOthers = true;
                foreach (EventData eventData in eventsByType[typeKey])
                {
                    if (eventData.IsExplicitlyTyped && eventData.Name == eventName)
                    {
                        if (NameResolver.NamesMatch(qualifier, typeKey))
                        {
                            if (IsDelegate(eventData.DelegateTypeName, position))
                            {
                                return qualifier + "." + eventData.DelegateTypeName + eventData.TypeArguments;
                            }
                            return eventData.DelegateTypeName + eventData.TypeArguments;
                        }
                        searchOthers = false;
                        break;
                    }
                }
                if (searchOthers)
                {
                    foreach (EventData eventData in eventsByType[typeKey])
                    {
                        if (!eventData.IsExplicitlyTyped && eventData.Name == eventName)
                        {
                            if (NameResolver.NamesMatch(qualifier, typeKey))
                            {
                                if (IsDelegate(eventData.DelegateTypeName, position))
                                {
                                    return qualifier + "." + eventData.DelegateTypeName + eventData.TypeArguments;
                                }
                                return eventData.DelegateTypeName + eventData.TypeArguments;
                            }
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            string currentType = ConversionState.Instance.CurrentTypeFullName;
            if (eventsByType.TryGetValue(currentType, out List<EventData> events))
            {
                foreach (EventData eventData in events)
                {
                    if (eventData.Name == eventName)
                    {
                        return eventData.DelegateTypeName + eventData.TypeArguments;
                    }
                }
            }
        }
        return "";
    }

    public void AddDelegate(string name, int typeParameterCount, bool hasParamArray, int parameterCount, int requiredParameterCount, IReadOnlyList<ParameterData> parameters)
    {
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        string fullName;
        if (currentType.Length > 0)
        {
            fullName = currentType + "." + name;
        }
        else
        {
            fullName = name;
        }
        DelegateData delegateData = new DelegateData(fullName, typeParameterCount, parameters, hasParamArray, parameterCount, requiredParameterCount);
        if (delegatesByName.TryGetValue(name, out List<DelegateData> delegates))
        {
            delegates.Add(delegateData);
            return;
        }
        delegatesByName.TryAdd(name, new List<DelegateData>());
        delegatesByName[name].Add(delegateData);
    }

    public void AddEventDelegate(string eventName, string name, int parameterCount, int requiredParameterCount, IReadOnlyList<ParameterData> parameters)
    {
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        string fullName;
        if (currentType.Length > 0)
        {
            fullName = currentType + "." + name;
        }
        else
        {
            fullName = name;
        }
        DelegateData delegateData = new DelegateData(fullName, 0, parameters, false, parameterCount, requiredParameterCount);
        if (eventName.Length > 0)
        {
            if (delegatesByName.TryGetValue(name, out List<DelegateData> delegates))
            {
                delegates.Add(delegateData);
                return;
            }
            delegatesByName.TryAdd(name, new List<DelegateData>());
            delegatesByName[name].Add(delegateData);
        }
    }

    public string GetDelegateFullName(string name)
    {
        foreach (string key in delegatesByName.Keys)
        {
            if (key == name)
            {
                foreach (DelegateData delegateData in delegatesByName[key])
                {
                    if (NameResolver.NamesMatch(name, delegateData.FullName))
                    {
                        return delegateData.FullName;
                    }
                }
                break;
            }
        }
        return name;
    }

    public DelegateData FindDelegate(string name, int position)
    {
        string simpleName = ExpressionReader.GetSimpleName(name);
        if (delegatesByName.TryGetValue(simpleName, out List<DelegateData> delegates))
        {
            DelegateData match = NameResolver.FindBestMatch<DelegateData>(name, position, delegates);
            if (match != null)
            {
                return match;
            }
        }
        return null;
    }

    public bool IsDelegate(string name, int position)
    {
        return IsDelegate(name, position, out string fullName);
    }

    public bool IsDelegate(string name, int position, out string fullName)
    {
        DelegateData delegateData = FindDelegate(name, position);
        if (delegateData != null)
        {
            fullName = delegateData.FullName;
            return true;
        }
        fullName = "";
        return false;
    }

    public DelegateData GetDelegate(string name, int position)
    {
        return FindDelegate(name, position);
    }

    public IReadOnlyList<ParameterData> GetDelegateParameters(string name, int position)
    {
        DelegateData delegateData = FindDelegate(name, position);
        if (delegateData != null)
        {
            return delegateData.Parameters;
        }
        return null;
    }

    public void ReportNameConflict(string name, NameConflict conflict)
    {
        if (conflict == NameConflict.MemberSameNameAsEnclosingType)
        {
            ConversionNotes.Add(NoteKind.MembersCannotBeNamedSameAsEnclosingType);
        }
    }

    public bool TryGetMemberKind(string name, out bool isVariable, out bool isProperty, out bool isFunction, out bool isExtension, out bool isScalar)
    {
        isVariable = false;
        isProperty = false;
        isFunction = false;
        isExtension = false;
        isScalar = false;
        VariableData variable = FindVariable(name, out bool exactMatch, out bool notIndexed);
        if (variable != null)
        {
            isVariable = true;
            isScalar = notIndexed && variable.TypeRef.ArrayBounds.Length == 0;
            return true;
        }
        MethodData method = FindMethod(name, true, out exactMatch, out notIndexed);
        if (method != null)
        {
            isProperty = method.Header.IsProperty;
            isFunction = method.Header.IsFunction;
            isExtension = method.IsExtension;
            isScalar = notIndexed && method.TypeRef.ArrayBounds.Length == 0;
            return true;
        }
        return false;
    }

    public void AddEvent(string name, string containingType, string access, string delegateTypeName, string typeArguments, bool isPrivate, bool isCustom, bool isShared, bool isImplementing)
    {
        EventData eventData = new EventData(name, containingType, access, delegateTypeName, typeArguments, isPrivate, isCustom, isShared, true, isImplementing);
        string currentType = ConversionState.Instance.CurrentTypeFullName;
        if (eventsByType.TryGetValue(currentType, out List<EventData> events))
        {
            events.Add(eventData);
            return;
        }
        eventsByType.TryAdd(currentType, [eventData]);
    }

    public bool IsCustomEvent(string name)
    {
        if (eventsByType.Count == 0)
        {
            return false;
        }
        string qualifier;
        string eventName;
        int lastDot = name.LastIndexOf('.');
        if (lastDot > -1)
        {
            qualifier = name.Substring(0, lastDot);
            eventName = name.Substring(lastDot + 1);
        }
        else
        {
            qualifier = "";
            eventName = name;
        }
        bool isUnqualified = qualifier.Length == 0 || qualifier == "this";
        foreach (string typeKey in eventsByType.Keys)
        {
            if (isUnqualified)
            {
                if (typeKey != ConversionState.Instance.CurrentTypeFullName || !ContainsEvent(eventName, eventsByType[typeKey], out EventData ownEvent))
                {
                    continue;
                }
                return ownEvent.IsCustom;
            }
            if (ContainsEvent(eventName, eventsByType[typeKey], out EventData eventData) && NameResolver.NamesMatch(qualifier, typeKey))
            {
                return eventData.IsCustom;
            }
        }
        return false;
    }

    public bool IsEventInCurrentType(string name)
    {
        if (eventsByType.Count > 0)
        {
            string currentType = ConversionState.Instance.CurrentTypeFullName;
            if (eventsByType.TryGetValue(currentType, out List<EventData> events) && ContainsEvent(name, events))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsEventInTypeHierarchy(string name)
    {
        if (eventsByType.Count > 0)
        {
            foreach (string typeName in ConversionState.Instance.CurrentTypeHierarchy)
            {
                if (eventsByType.TryGetValue(typeName, out List<EventData> events) && ContainsEvent(name, events))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool ContainsEvent(string name, List<EventData> events)
    {
        foreach (EventData eventData in events)
        {
            if (eventData.Name == name)
            {
                return true;
            }
        }
        return false;
    }

    private bool ContainsEvent(string name, List<EventData> events, out EventData found)
    {
        foreach (EventData eventData in events)
        {
            if (eventData.Name == name)
            {
                found = eventData;
                return true;
            }
        }
        found = null;
        return false;
    }
}
