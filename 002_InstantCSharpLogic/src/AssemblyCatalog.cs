/*
 * Builds a per-assembly catalog of exported types and their members through reflection, and
 * answers name-based lookups from it. ExtractTypesAsync has to run before ExtractMembersAsync. The
 * first pass creates a TypeDefinition for each exported type and files it in typesByFullName, and
 * ExtractMembers reads it back through GetTypeExact, skipping any type it cannot find there. Both
 * passes walk ExportedTypes concurrently, so the shared indexes are concurrent dictionaries or
 * _g1644 collections. Subclasses supply member extraction, type notification and feature
 * registration through the abstract hooks. The protected helpers let them file members in the
 * indexes that FindMember, MarkMemberUsage, the indexer queries and PurgeRemovedMembers work on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading.Tasks;
using System.Linq;
using System.Threading;

/// <summary>
/// Abstract base catalog: subclasses implement the three abstract hooks, and this class owns the
/// lookup indexes and the two extraction passes that drive those hooks.
/// </summary>
internal abstract class AssemblyCatalog
{
    /// <summary>
    /// True when the name-only constructor built the catalog and false for the Assembly
    /// constructor. When true, the hidden-name filter is skipped, AddType may tag System.String and
    /// System.Convert, ExtractTypesAsync sets TypesExtracted, and ExtractSystemFeatures does its
    /// work.
    /// </summary>
    public bool Copyright_LorriVik_g156 { get; }
    /// <summary>
    /// Set only by the Assembly constructor. When true, type, member and indexer extraction also
    /// ask _g379.TryGetAlternateNames for a second namespace and full name.
    /// </summary>
    protected bool RegisterAlternateNames { get; }
    /// <summary>
    /// Set by the Assembly constructor or by SetAssembly. Every extraction method returns early
    /// while it is null.
    /// </summary>
    public Assembly LoadedAssembly { get; private set; }
    /// <summary>
    /// Set only by SetAssembly, so a catalog built from an Assembly leaves it false.
    /// </summary>
    public bool AssemblyAssigned { get; private set; }
    /// <summary>
    /// Set only at the end of ExtractTypesAsync, and only for name-only catalogs.
    /// </summary>
    public bool TypesExtracted { get; private set; }
    public string Name { get; }

    /// <summary>
    /// Backing cache for ExportedTypes; null means the assembly has not been read yet.
    /// </summary>
    Type[] exportedTypes;
    /// <summary>
    /// Once AddType has tagged System.Convert or System.String, these flags make later calls skip
    /// that name comparison.
    /// </summary>
    bool convertTypeFound;
    bool stringTypeFound;
    /// <summary>
    /// TypeDefinitions filed by namespace, including alternate-name copies. FindTypeByNamespace and
    /// _g130 search it.
    /// </summary>
    readonly _g1644<TypeDefinition> typesByNamespace = new _g1644<TypeDefinition>();
    /// <summary>
    /// TypeDefinitions keyed by full name with the arity appended. For example,
    /// "System.Collections.Generic.List" with arity 1 gives "System.Collections.Generic.List1". The
    /// first definition stored under a key is kept.
    /// </summary>
    readonly ConcurrentDictionary<string, TypeDefinition> typesByFullName = new ConcurrentDictionary<string, TypeDefinition>();
    readonly _g1644<string> registeredNamesByNamespace = new _g1644<string>();
    readonly _g1644<string> aliasNamesByNamespace = new _g1644<string>();
    /// <summary>
    /// IndexerGroups filed by namespace, with one group per full name and arity, filled by the
    /// private ExtractIndexers.
    /// </summary>
    readonly _g1644<IndexerGroup> indexerGroupsByNamespace = new _g1644<IndexerGroup>();
    /// <summary>
    /// Constants filed by namespace and then by constant name. _g192 keeps the first constant for
    /// each name.
    /// </summary>
    readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ConstantInfo>> constantsByNamespace = new ConcurrentDictionary<string, ConcurrentDictionary<string, ConstantInfo>>();
    readonly _g1644<MemberDefinition> membersByTypeName = new _g1644<MemberDefinition>();
    /// <summary>
    /// Registered entries filed by namespace for FindRegisteredType and IsRegisteredType.
    /// registeredTypeNames below records each registered FullName as a key.
    /// </summary>
    readonly _g1644<DelegateData> registeredTypesByNamespace = new _g1644<DelegateData>();
    readonly ConcurrentDictionary<string, int> registeredTypeNames = new ConcurrentDictionary<string, int>();
    /// <summary>
    /// Members grouped by CLR type. PurgeRemovedMembers drops purged members from these lists and
    /// then walks what remains in each affected list.
    /// </summary>
    protected ConcurrentDictionary<Type, List<MemberDefinition>> MembersByType { get; } = new ConcurrentDictionary<Type, List<MemberDefinition>>();
    /// <summary>
    /// The five name indexes from here down are created with StringComparer.OrdinalIgnoreCase. Only
    /// InstanceMethodsByName and InstancePropertiesByName among them are pruned by
    /// PurgeRemovedMembers.
    /// </summary>
    protected _g1644<MemberDefinition> _g165 { get; } = new _g1644<MemberDefinition>(StringComparer.OrdinalIgnoreCase);
    protected _g1644<MemberDefinition> Copyright_LorriVik_g166 { get; } = new _g1644<MemberDefinition>(StringComparer.OrdinalIgnoreCase);
    protected _g1644<MemberDefinition> InstanceMethodsByName { get; } = new _g1644<MemberDefinition>(StringComparer.OrdinalIgnoreCase);
    protected _g1644<MemberDefinition> InstancePropertiesByName { get; } = new _g1644<MemberDefinition>(StringComparer.OrdinalIgnoreCase);
    protected _g1644<MemberDefinition> _g169 { get; } = new _g1644<MemberDefinition>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Namespace-keyed indexes filled through _g187, _g188 and _g189. MarkMemberUsage scans all
    /// three, and the property and method ones also serve IsPropertyName and FindNamespaceMember.
    /// </summary>
    readonly _g1644<MemberDefinition> fieldsByNamespace = new _g1644<MemberDefinition>();
    readonly _g1644<MemberDefinition> propertiesByNamespace = new _g1644<MemberDefinition>();
    readonly _g1644<MemberDefinition> methodsByNamespace = new _g1644<MemberDefinition>();

    /// <summary>
    /// Reads the assembly's exported types on first use and caches the array. If GetExportedTypes
    /// throws, an empty array is cached instead, so later passes see no types and the read is not
    /// retried.
    /// </summary>
    protected Type[] ExportedTypes
    {
        get
        {
            if (exportedTypes == null)
            {
                try
                {
                    exportedTypes = LoadedAssembly.GetExportedTypes();
                }
                catch
                {
                    exportedTypes = Array.Empty<Type>();
                }
            }
            return exportedTypes;
        }
    }

    /// <summary>
    /// Called by ExtractType with the primary definition, after any alternate-name copy has also
    /// been added.
    /// </summary>
    protected abstract void OnTypeAdded(TypeDefinition def);
    /// <summary>
    /// Called by ExtractMembers for the alternate names if any and then the primary names. For
    /// interface types it is called once more per inherited interface, with isExtensions true.
    /// </summary>
    protected abstract void ExtractTypeMembers(Type type, TypeDefinition def, string Namespace, string TypeName, Type[] typeArgs, int arity, bool isExtensions);
    /// <summary>
    /// Called for each entry ExtensionMethodCache returns, in both ExtractSystemFeatures and
    /// ExtractFeatures.
    /// </summary>
    protected abstract void RegisterFeature(Type type, _g763 feature);
    /// <summary>
    /// Attaches the assembly to a name-only catalog. Until this runs, LoadedAssembly is null and
    /// the extraction methods return at once.
    /// </summary>
    public void SetAssembly(Assembly assembly)
    {
        LoadedAssembly = assembly;
        AssemblyAssigned = true;
    }

    /// <summary>
    /// Name-only catalog: no assembly yet, RegisterAlternateNames stays false, and hidden type
    /// names are not filtered out.
    /// </summary>
    protected AssemblyCatalog(string name)
    {
        Copyright_LorriVik_g156 = true;
        Name = name;
    }

    /// <summary>
    /// Catalog for an already loaded assembly. Name is taken from the assembly's own name, and
    /// AssemblyAssigned stays false.
    /// </summary>
    protected AssemblyCatalog(Assembly assembly, string path, bool registerAlternateNames)
    {
        Copyright_LorriVik_g156 = false;
        LoadedAssembly = assembly;
        Name = LoadedAssembly.GetName().Name;
        RegisterAlternateNames = registerAlternateNames;
    }

    /// <summary>
    /// Returns true only in MetadataOnly load mode, for a class whose base type's full name is
    /// exactly "System.Enum". In any other mode it returns false, so only Type.IsEnum decides.
    /// </summary>
    protected bool IsEnumByBaseName(Type type)
    {
        if (AppCore.LoadMode == AssemblyLoadMode.MetadataOnly)
        {
            if (type.IsClass)
            {
                if (type.BaseType != null && type.BaseType.FullName != null)
                {
                    if (type.BaseType.FullName == "System.Enum")
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same check as IsEnumByBaseName, but against "System.ValueType". GetTypeKind uses it to
    /// classify structs in MetadataOnly mode.
    /// </summary>
    protected bool IsStructByBaseName(Type type)
    {
        if (AppCore.LoadMode == AssemblyLoadMode.MetadataOnly)
        {
            if (type.IsClass)
            {
                if (type.BaseType != null && type.BaseType.FullName != null)
                {
                    if (type.BaseType.FullName == "System.ValueType")
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Picks a kind by testing in a fixed order: enum, value type, struct by base name, interface,
    /// then class. Anything that passes none of these tests gets None.
    /// </summary>
    protected Copyright_LorriVik_g336 GetTypeKind(Type type, string typeNamespace)
    {
        // Enums are value types, so they must be tested before IsValueType or they would be
        // classed as DotNetStructType.
        if (type.IsEnum)
        {
            return Copyright_LorriVik_g336.EnumType;
        }
        if (IsEnumByBaseName(type))
        {
            return Copyright_LorriVik_g336.EnumType;
        }
        if (type.IsValueType)
        {
            // Primitives such as int or double get None, while other value types such as DateTime
            // get DotNetStructType.
            if (type.IsPrimitive)
            {
                return Copyright_LorriVik_g336.None;
            }
            else
            {
                return Copyright_LorriVik_g336.DotNetStructType;
            }
        }
        if (IsStructByBaseName(type))
        {
            return Copyright_LorriVik_g336.DotNetStructType;
        }
        if (type.IsInterface)
        {
            return Copyright_LorriVik_g336.InterfaceType;
        }
        // A class becomes ModuleType when _g379.IsModule accepts it with the namespace, and
        // OtherType otherwise.
        if (type.IsClass)
        {
            if (_g379.IsModule(type, typeNamespace))
            {
                return Copyright_LorriVik_g336.ModuleType;
            }
            return Copyright_LorriVik_g336.OtherType;
        }
        return Copyright_LorriVik_g336.None;
    }
    /// <summary>
    /// First pass: creates a TypeDefinition for each exported type. This is the pass
    /// ExtractMembersAsync relies on.
    /// </summary>
    public async Task ExtractTypesAsync()
    {
        try
        {
            // Returning here leaves TypesExtracted unchanged, even for a name-only catalog.
            if (LoadedAssembly == null) return;
            // Every exported type gets its own task, but a task only runs ExtractType after it
            // gets a semaphore slot. Release in finally frees the slot even when the body throws.
            using (var throttler = new SemaphoreSlim(20)) // Limite a 20 tarefas simultâneas;
            {
                var tasks = ExportedTypes.Select(async type =>
                {
                    await throttler.WaitAsync();
                    try
                    {
                        ExtractType(type);
                        await Task.Delay(5); // Simula uma pequena espera;
                    }
                    finally { throttler.Release(); }
                });
                // ExtractType catches its own exceptions, so a failing type does not end the pass
                // for the other types.
                await Task.WhenAll(tasks);
            }
        }
        catch (Exception ex)
        {
            string message = "Could not extract types for " + Name + ".  Exception: " + ex.Message;
        }
        // Reached after the try block whether or not it caught an exception, so TypesExtracted
        // does not mean every type succeeded.
        if (Copyright_LorriVik_g156)
        {
            TypesExtracted = true;
        }
    }
    /// <summary>
    /// Classifies one type, adds its definition or definitions, notifies the subclass and passes
    /// its short name to _g2448.AddClass. Any exception drops just this type.
    /// </summary>
    private void ExtractType(Type type)
    {
        try
        {
            if (!Copyright_LorriVik_g156)
            {
                // For assembly-backed catalogs, types whose first character code is above 122 are
                // skipped before any work is done.
                if (IsHiddenTypeName(type.Name))
                {
                    return;
                }
            }
            _g379._g410(type, out string typeNamespace, out string fullName);
            // An empty full name from _g379._g410 means the type is skipped before anything is
            // indexed.
            if (fullName.Length == 0) return;
            Type[] typeArgs;
            if (type.IsGenericType)
            {
                // Type arguments are taken only for generic types; typeArgs stays null otherwise.
                typeArgs = _g379._g417(type);
            }
            else
            {
                typeArgs = null;
            }
            Copyright_LorriVik_g336 kind = GetTypeKind(type, typeNamespace);
            // The primary definition gets the real base type. The alternate copy gets null, so it
            // records interfaces but skips the base-type step. OnTypeAdded only ever sees the
            // primary definition.
            TypeDefinition definition = AddType(type, fullName, typeNamespace, typeArgs, type.BaseType, kind);
            if (RegisterAlternateNames)
            {
                if(_g379.TryGetAlternateNames(type, typeNamespace, fullName, out string alternateNamespace, out string alternateFullName))
                {
                    AddType(type, alternateFullName, alternateNamespace, typeArgs, null, kind);
                }
            }
            OnTypeAdded(definition);
            // The short name is the full name minus the namespace and its dot. For example,
            // namespace "System.IO" and full name "System.IO.Path" give "Path". A type with no
            // namespace keeps its full name.
            string namespaceName = type.Namespace == null ? "" : type.Namespace;
            int namespaceLength = namespaceName.Length;
            string shortName;
            if (namespaceLength > 0)
            {
                shortName = fullName.Substring(namespaceLength + 1);
            }
            else
            {
                shortName = fullName;
            }
            _g2448.AddClass(namespaceName, shortName);
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Second pass, run with the same throttling as ExtractTypesAsync. It hands each type's members
    /// to the subclass hook.
    /// </summary>
    public async Task ExtractMembersAsync()
    {
        try
        {
            if (LoadedAssembly == null) return;
            using (var throttler = new SemaphoreSlim(20)) // Limite a 20 tarefas simultâneas;
            {
                var tasks = ExportedTypes.Select(async type =>
                {
                    await throttler.WaitAsync();
                    try
                    {
                        ExtractMembers(type);
                        await Task.Delay(5); // Simula uma pequena espera;
                    }
                    finally { throttler.Release(); }
                });
                await Task.WhenAll(tasks);
            }
        }
        catch (Exception ex)
        {
            string message = "Could not extract members for " + Name + ".  Exception: " + ex.Message;
        }
    }
    /// <summary>
    /// Finds the definition made by the first pass and passes it to ExtractTypeMembers. Types with
    /// no definition are skipped silently.
    /// </summary>
    private void ExtractMembers(Type type)
    {
        try
        {
            if (!Copyright_LorriVik_g156)
            {
                if (IsHiddenTypeName(type.Name))
                {
                    return;
                }
            }
            _g379._g410(type, out string typeNamespace, out string fullName);
            if (fullName.Length == 0) return;
            Type[] typeArgs;
            int arity;
            if (type.IsGenericType)
            {
                typeArgs = _g379._g417(type);
                // This arity must match the arity part of the key AddType stored, or GetTypeExact
                // misses and the type's members are skipped.
                arity = typeArgs.Length;
            }
            else
            {
                typeArgs = null;
                arity = 0;
            }
            TypeDefinition definition = GetTypeExact(fullName, arity);
            if (definition == null)
            {
                return;
            }
            if (RegisterAlternateNames)
            {
                if (_g379.TryGetAlternateNames(type, typeNamespace, fullName, out string alternateNamespace, out string alternateFullName))
                {
                    // Alternate names are extracted before the primary names, and both go into the
                    // same definition.
                    ExtractTypeMembers(type, definition, alternateNamespace, alternateFullName, typeArgs, arity, false);
                }
            }
            ExtractTypeMembers(type, definition, typeNamespace, fullName, typeArgs, arity, false);
            // For interface types, members of every inherited interface are also extracted under
            // this type's names, flagged with isExtensions true.
            if (definition._g274 == Copyright_LorriVik_g336.InterfaceType)
            {
                Type[] interfaces = _g379.GetInterfaces(type);
                for (int i = 0; i < interfaces.Length; i++)
                {
                    ExtractTypeMembers(interfaces[i], definition, typeNamespace, fullName, typeArgs, arity, true);
                }
            }
        }
        catch (Exception ex)
        {
            string message = "Could not extract members for " + Name + " / Type Failed: " + type.FullName + " / Exception: " + ex.Message;
        }
    }

    /// <summary>
    /// True only when FindMember finds a method and does not report ambiguity; an ambiguous match
    /// counts as no method.
    /// </summary>
    public bool IsMethod(string typeName, string namespaceName, _g359 typeReference, string memberName, bool sharedOnly)
    {
        bool isAmbiguous;
        MemberDefinition member = FindMember(typeName, _g333.Methods, namespaceName, typeReference, memberName, false, out isAmbiguous, sharedOnly);
        if (isAmbiguous) return false;
        if (member != null) return true;
        return false;
    }

    /// <summary>
    /// On every false return isReadOnly is false; on a match it copies the member's IsReadOnly.
    /// </summary>
    public bool IsProperty(string typeName, string namespaceName, _g359 typeReference, string memberName, out bool isReadOnly, bool sharedOnly)
    {
        isReadOnly = false;
        bool isAmbiguous;
        MemberDefinition member = FindMember(typeName, _g333.Properties, namespaceName, typeReference, memberName, false, out isAmbiguous, sharedOnly);
        if (isAmbiguous) return false;

        if (member != null)
        {
            isReadOnly = member.IsReadOnly;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Searches any member kind. It is true only for a function whose return type is a value type,
    /// or a nullable return when allowNullable is set. The ambiguity flag is ignored here.
    /// </summary>
    public bool HasValueTypeResult(string typeName, string namespaceName, string memberName, _g359 typeReference, bool allowNullable, bool sharedOnly)
    {
        bool isAmbiguous;
        MemberDefinition member = FindMember(typeName, _g333.None, namespaceName, typeReference, memberName, allowNullable, out isAmbiguous, sharedOnly);
        if (member != null)
        {
            if (member.IsFunction)
            {
                if (allowNullable)
                {
                    if (member.ReturnType.IsNullable)
                    {
                        return true;
                    }
                }

                return member.ReturnType.IsValueType;
            }
        }
        return false;
    }

    /// <summary>
    /// Files a member under its DeclaringTypeName, which is the index FindMember and HasTypeMember
    /// search.
    /// </summary>
    protected void Copyright_LorriVik_g186(MemberDefinition member)
    {
        membersByTypeName._g1648(member.DeclaringTypeName, member);
    }

    /// <summary>
    /// _g187, _g188 and _g189 file a member under a namespace in the field, property and method
    /// index respectively.
    /// </summary>
    protected void _g187(string namespaceName, MemberDefinition member)
    {
        fieldsByNamespace._g1648(namespaceName, member);
    }

    protected void _g188(string namespaceName, MemberDefinition member)
    {
        propertiesByNamespace._g1648(namespaceName, member);
    }

    protected void _g189(string namespaceName, MemberDefinition member)
    {
        methodsByNamespace._g1648(namespaceName, member);
    }

    /// <summary>
    /// Exact full-name-and-arity lookup. It returns true whenever the definition exists, even if
    /// its name list is null.
    /// </summary>
    public bool TryGetGenericParameterNames(string fullName, int arity, out List<string> names)
    {
        TypeDefinition definition = GetTypeExact(fullName, arity);
        if (definition != null)
        {
            names = definition.GenericParameterNames;
            return true;
        }
        names = null;
        return false;
    }

    /// <summary>
    /// Same lookup as TryGetGenericParameterNames, returning the definition's GenericParameters.
    /// </summary>
    public bool TryGetGenericParameters(string fullName, int arity, out List<GenericParameterInfo> parameters)
    {
        TypeDefinition definition = GetTypeExact(fullName, arity);
        if (definition != null)
        {
            parameters = definition.GenericParameters;
            return true;
        }
        parameters = null;
        return false;
    }

    /// <summary>
    /// Files a constant under its namespace and its _name.
    /// </summary>
    public void _g192(string namespaceName, ConstantInfo constant)
    {
        // TryAdd leaves an existing inner dictionary in place, so the indexer on the next line
        // always finds one. A second constant with the same _name in that namespace is dropped.
        constantsByNamespace.TryAdd(namespaceName, new ConcurrentDictionary<string, ConstantInfo>());
        constantsByNamespace[namespaceName].TryAdd(constant._name, constant);
    }

    /// <summary>
    /// Builds a TypeDefinition, files it by namespace, records its interfaces and base type, and
    /// then keys it by full name plus arity.
    /// </summary>
    private TypeDefinition AddType(Type type, string fullName, string typeNamespace, Type[] typeArgs, Type baseType, Copyright_LorriVik_g336 kind)
    {
        // Only OtherType entries from name-only catalogs are checked for the two special names,
        // and each special name is tagged at most once per catalog.
        _g147 special = _g147.NothinSpecial;
        if (kind == Copyright_LorriVik_g336.OtherType)
        {
            if (stringTypeFound == false)
            {
                if (Copyright_LorriVik_g156)
                {
                    if (fullName == "System.String")
                    {
                        special = _g147.SystemString;
                        stringTypeFound = true;
                    }
                }
            }
            if (convertTypeFound == false)
            {
                if (special == _g147.NothinSpecial)
                {
                    if (Copyright_LorriVik_g156)
                    {
                        if (fullName == "System.Convert")
                        {
                            special = _g147.SystemConvert;
                            convertTypeFound = true;
                        }
                    }
                }
            }
        }
        // The definition is filed by namespace before the early return below, so namespace lookups
        // find it even when GetTypeExact cannot.
        string namespaceKey = typeNamespace;
        int arity;
        TypeDefinition definition = new TypeDefinition(type, fullName, namespaceKey, typeArgs, kind, special);
        typesByNamespace._g1648(namespaceKey, definition);
        // Interfaces are recorded for every kind except enums, each as a full name plus arity. For
        // example, a generic interface with one type parameter is recorded with arity 1.
        // Interfaces with an empty full name are left out.
        if (kind != Copyright_LorriVik_g336.EnumType)
        {
            Type[] interfaces = _g379.GetInterfaces(type);
            if (interfaces != null)
            {
                for (int i = 0; i < interfaces.Length; i++)
                {
                    if (interfaces[i].IsGenericType)
                    {
                        arity = _g379._g417(interfaces[i]).Length;
                    }
                    else
                    {
                        arity = 0;
                    }
                    _g379._g410(interfaces[i], out string interfaceNamespace, out string interfaceFullName);
                    if (interfaceFullName.Length > 0)
                    {
                        definition.AddInterface(interfaceFullName, arity);
                    }
                }
            }
        }
        if (baseType != null)
        {
            // Base type arguments are read for every base type, not only generic ones.
            Type[] baseTypeArgs = _g379._g417(baseType);
            _g379._g410(baseType, out string baseNamespace, out string baseFullName);
            // When the base type has no full name, the definition is returned before the
            // typesByFullName step. GetTypeExact then cannot find it, and ExtractMembers skips its
            // members.
            if (baseFullName.Length == 0)
            {
                return definition;
            }
            definition.SetBaseType(type, baseFullName, baseNamespace, baseTypeArgs);
        }

        // The key uses the definition's own arity value. TryAdd keeps whichever definition reaches
        // a key first, and later ones stay only in typesByNamespace.
        arity = definition.Copyright_LorriVik_g276;
        string fullNameKey = fullName + arity;
        typesByFullName.TryAdd(fullNameKey, definition);
        return definition;
    }

    /// <summary>
    /// Returns null when no type matches; otherwise it returns the definition's interface set as
    /// stored.
    /// </summary>
    public HashSet<InterfaceReference> GetInterfaces(string typeName, int arity)
    {
        TypeDefinition definition = FindTypeByNamespace(typeName, arity);
        if (definition != null)
        {
            return definition.Interfaces;
        }
        return null;
    }

    /// <summary>
    /// Builds the same key as AddType: "System.String" with arity 0 looks up "System.String0".
    /// </summary>
    public TypeDefinition GetTypeExact(string fullName, int arity)
    {
        if (typesByFullName.TryGetValue(fullName + arity, out TypeDefinition definition))
        {
            return definition;
        }
        return null;
    }

    private TypeDefinition FindTypeByNamespace(string typeName, int arity)
    {
        string namespaceName = NameHelper.GetNamespace(typeName);
        if (typesByNamespace.TryGetValue(namespaceName, out List<TypeDefinition> candidates))
        {
            return _g1442.Copyright_LorriVik_g1541(typeName, arity, candidates);
        }
        return null;
    }

    /// <summary>
    /// Exposes FindTypeByNamespace, returning null when nothing matches.
    /// </summary>
    public TypeDefinition _g197(string typeName, int arity)
    {
        return FindTypeByNamespace(typeName, arity);
    }

    /// <summary>
    /// Returns the matched definition's _g277, or an empty string when no type matches.
    /// </summary>
    public string GetFullTypeName(string typeName, int arity)
    {
        TypeDefinition definition = FindTypeByNamespace(typeName, arity);
        if (definition != null)
        {
            return definition._g277;
        }
        return "";
    }

    public bool TypeExists(string typeName, int arity)
    {
        TypeDefinition definition = FindTypeByNamespace(typeName, arity);
        if (definition != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Like TypeExists, but searches the namespace the caller passes instead of deriving one from
    /// typeName.
    /// </summary>
    public bool _g130(string typeName, string namespaceName, int arity)
    {
        if (typesByNamespace.TryGetValue(namespaceName, out List<TypeDefinition> candidates))
        {
            return _g1442.Copyright_LorriVik_g1541(typeName, arity, candidates) != null;
        }
        return false;
    }

    /// <summary>
    /// On a miss fullName is an empty string, never null.
    /// </summary>
    public bool TypeExists(string typeName, int arity, out string fullName)
    {
        TypeDefinition definition = FindTypeByNamespace(typeName, arity);
        if (definition != null)
        {
            fullName = definition._g277;
            return true;
        }
        fullName = "";
        return false;
    }

    /// <summary>
    /// Matches each implemented interface's _g277 against interfaceName with _g1442._g1545. It is
    /// false when the type is missing or has no interface set.
    /// </summary>
    public bool ImplementsInterface(string typeName, int arity, string interfaceName)
    {
        TypeDefinition definition = FindTypeByNamespace(typeName, arity);
        if (definition != null)
        {
            if (definition.Interfaces != null)
            {
                foreach (InterfaceReference implemented in definition.Interfaces)
                {
                    if (_g1442._g1545(interfaceName, implemented._g277))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Collects indexers for a definition under its namespace and full name. For interface types it
    /// also collects indexers from every inherited interface.
    /// </summary>
    public void ExtractIndexers(TypeDefinition definition)
    {
        string namespaceName = definition._g278;
        string fullName = definition._g277;
        // Unlike ExtractMembers, alternate names here replace the primary ones rather than being
        // added alongside them.
        if (RegisterAlternateNames)
        {
            if (_g379.TryGetAlternateNames(definition._g279, namespaceName, fullName, out string alternateNamespace, out string alternateFullName))
            {
                namespaceName = alternateNamespace;
                fullName = alternateFullName;
            }
        }
        ExtractIndexers(definition._g279, namespaceName, fullName, definition.TypeArguments, definition.Copyright_LorriVik_g276);
        // Inherited interfaces are filed under the outer type's names, but each one uses its own
        // type arguments and arity.
        if (definition._g274 == Copyright_LorriVik_g336.InterfaceType)
        {
            Type[] interfaces = _g379.GetInterfaces(definition._g279);
            for (int i = 0; i < interfaces.Length; i++)
            {
                Type[] interfaceTypeArgs;
                int interfaceArity;
                if (interfaces[i].IsGenericType)
                {
                    interfaceTypeArgs = _g379._g417(interfaces[i]);
                    interfaceArity = interfaceTypeArgs.Length;
                }
                else
                {
                    interfaceTypeArgs = null;
                    interfaceArity = 0;
                }
                ExtractIndexers(interfaces[i], namespaceName, fullName, interfaceTypeArgs, interfaceArity);
            }
        }
    }

    /// <summary>
    /// Adds an IndexerInfo for each property that _g379._g427 names and that has a getter or
    /// setter, is not excluded, and has index parameters.
    /// </summary>
    private void ExtractIndexers(Type type, string namespaceName, string fullName, Type[] typeArgs, int arity)
    {
        // When _g379._g427 names no properties, the type's properties are never read.
        HashSet<string> indexerNames = _g379._g427(type);
        if (indexerNames.Count > 0)
        {
            PropertyInfo[] properties = type.GetProperties(_g379._g429);
            for (int i = 0; i < properties.Length; i++)
            {
                if (indexerNames.Contains(properties[i].Name))
                {
                    _g379._g405(properties[i], out bool hasGetter, out bool hasSetter, out bool isExcluded, out bool getterPublic, out bool setterPublic);
                    if (hasGetter || hasSetter)
                    {
                        if (isExcluded == false)
                        {
                            ParameterInfo[] indexParameters = properties[i].GetIndexParameters();
                            // Named properties with no index parameters are skipped.
                            if (indexParameters != null && indexParameters.Length > 0)
                            {
                                _g379._g392(properties[i].PropertyType, out string baseName, out string genericPart, out string suffix);
                                // The stored type name joins the base name, the formatted generic
                                // part and the formatted suffix from _g379._g392.
                                string propertyTypeName = baseName + GenericNameFormatter.Format(genericPart) + NameHelper.FormatSuffix(suffix);
                                IndexerGroup indexerGroup = null;
                                // Scans a copy of the namespace's groups for one with the same
                                // arity and full name. If there is none, a new group is created
                                // and filed, so later properties and inherited interfaces add to
                                // the same group.
                                if (indexerGroupsByNamespace.TryGetValue(namespaceName, out List<IndexerGroup> groups))
                                {
                                    IndexerGroup[] groupArray = groups.ToArray();
                                    for (int j = 0; j < groupArray.Length; j++)
                                    {
                                        if (groupArray[j].Arity == arity)
                                        {
                                            if (groupArray[j].FullName == fullName)
                                            {
                                                indexerGroup = groupArray[j];
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (indexerGroup == null)
                                {
                                    indexerGroup = new IndexerGroup(fullName, arity);
                                    indexerGroupsByNamespace._g1648(namespaceName, indexerGroup);
                                }

                                int genericPosition;
                                // Holds the generic parameter position when the property type is a
                                // generic parameter; for example, T in a type declared with one
                                // parameter gives 0. Any other property type gives -1.
                                if (properties[i].PropertyType.IsGenericParameter)
                                {
                                    genericPosition = properties[i].PropertyType.GenericParameterPosition;
                                }
                                else
                                {
                                    genericPosition = -1;
                                }

                                int parameterCount = indexParameters.Length;
                                List<_g2735> parameters = _g379._g428(indexParameters, null, typeArgs, out int requiredCount, out bool hasParamArray);
                                // A requiredCount of 0 becomes 1, so every stored indexer requires
                                // at least one argument.
                                if (requiredCount == 0)
                                {
                                    requiredCount = 1;
                                }
                                // A property named "_Default" is added twice: once as "Item" and
                                // once under its own name on the next line.
                                if (properties[i].Name == "_Default")
                                {
                                    indexerGroup.AddIndexer(new IndexerInfo("Item", parameterCount, requiredCount, propertyTypeName, genericPosition, hasParamArray, false, parameters));
                                }
                                indexerGroup.AddIndexer(new IndexerInfo(properties[i].Name, parameterCount, requiredCount, propertyTypeName, genericPosition, hasParamArray, false, parameters));
                            }
                        }
                    }
                }
            }
        }
    }
    public bool HasIndexers(string typeName, string namespaceName, int arity)
    {
        if (indexerGroupsByNamespace.TryGetValue(namespaceName, out List<IndexerGroup> groups))
        {
            if (_g1442.Copyright_LorriVik_g1541(typeName, arity, groups) != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the matched group's indexers, or null when the namespace or group is missing.
    /// </summary>
    public IReadOnlyList<IndexerInfo> GetIndexers(string typeName, string namespaceName, int arity)
    {
        if (indexerGroupsByNamespace.TryGetValue(namespaceName, out List<IndexerGroup> groups))
        {
            IndexerGroup indexerGroup = _g1442.Copyright_LorriVik_g1541(typeName, arity, groups);
            if (indexerGroup != null)
            {
                return indexerGroup.Indexers;
            }
        }
        return null;
    }

    public IReadOnlyList<IndexerInfo> GetIndexers(string typeName, int arity)
    {
        // Here the namespace comes from QualifiedName.GetQualifier with -1, rather than from
        // NameHelper.GetNamespace as in the other one-argument lookups.
        string namespaceName = QualifiedName.GetQualifier(typeName, -1);
        if (indexerGroupsByNamespace.TryGetValue(namespaceName, out List<IndexerGroup> groups))
        {
            IndexerGroup indexerGroup = _g1442.Copyright_LorriVik_g1541(typeName, arity, groups);
            if (indexerGroup != null)
            {
                return indexerGroup.Indexers;
            }
        }
        return null;
    }

    /// <summary>
    /// Files a name under a namespace for TryFindRegisteredName.
    /// </summary>
    public void _g204(string name, string namespaceName)
    {
        registeredNamesByNamespace._g1648(namespaceName, name);
    }

    /// <summary>
    /// Walks the namespace's names in order and accepts either exact equality or a _g1442._g1545
    /// match. foundName is the stored candidate, or an empty string on a miss.
    /// </summary>
    public bool TryFindRegisteredName(string name, string namespaceName, out string foundName)
    {
        if (registeredNamesByNamespace.TryGetValue(namespaceName, out List<string> names))
        {
            foreach(string candidate in names)
            {
                if (name == candidate)
                {
                    foundName = candidate;
                    return true;
                }
                if (_g1442._g1545(name, candidate))
                {
                    foundName = candidate;
                    return true;
                }
            }
        }
        foundName = "";
        return false;
    }

    /// <summary>
    /// Files a name under a namespace for TryFindAliasName.
    /// </summary>
    public void _g205(string name, string namespaceName)
    {
        aliasNamesByNamespace._g1648(namespaceName, name);
    }

    /// <summary>
    /// Same search as TryFindRegisteredName, run over the alias list.
    /// </summary>
    public bool TryFindAliasName(string name, string namespaceName, out string foundName)
    {
        if (aliasNamesByNamespace.TryGetValue(namespaceName, out List<string> names))
        {
            foreach (string candidate in names)
            {
                if (name == candidate)
                {
                    foundName = candidate;
                    return true;
                }
                if (_g1442._g1545(name, candidate))
                {
                    foundName = candidate;
                    return true;
                }
            }
        }
        foundName = "";
        return false;
    }

    /// <summary>
    /// Returns true when the first character's code is above 122. For example, "Foo" starts with
    /// code 70 and is not hidden. An empty name is never hidden.
    /// </summary>
    public static bool IsHiddenTypeName(string typeName)
    {
        Int32 length = typeName.Length;
        if(length > 0)
        {
            if (Convert.ToInt32(typeName[0]) > 122) //over 'z'
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Records usage of the members of one type, found through the namespace indexes and the
    /// constants. It scans methods, then properties, then fields, then constants, and returns true
    /// if any member was recorded.
    /// </summary>
    public bool MarkMemberUsage(string typeName, string namespaceName, string usageContext, int arity)
    {
        // Empty until the first match. After that it fixes the declaring type name that every
        // later category must equal exactly.
        string matchedName = "";

        MemberDefinition[] methods = null;
        if (methodsByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> methodList))
        {
            // Works on a copy of the list rather than the live list.
            methods = methodList.ToArray();
        }
        if (methods != null)
        {
            for (int i = 0; i < methods.Length; i++)
            {
                if (methods[i].IsExcluded == false)
                {
                    // A member is considered only when _g558._g569 returns a value above -1 and
                    // its declaring arity equals the given arity.
                    if (_g558._g569(methods[i].DeclaringTypeName, typeName) > -1)
                    {
                        if (methods[i].DeclaringTypeArity == arity)
                        {
                            // Before any match, _g1442._g1545 decides, and its first success fixes
                            // matchedName. After that, only exact equality with matchedName is
                            // recorded.
                            if (matchedName.Length > 0)
                            {
                                if (methods[i].DeclaringTypeName == matchedName)
                                {
                                    UsageTracker.Current.RecordMethod(methods[i], usageContext, Copyright_LorriVik_g156);
                                }
                            }
                            else
                            {
                                if (_g1442._g1545(typeName, methods[i].DeclaringTypeName))
                                {
                                    matchedName = methods[i].DeclaringTypeName;
                                    UsageTracker.Current.RecordMethod(methods[i], usageContext, Copyright_LorriVik_g156);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Properties use the same filters as methods and share matchedName, so a name fixed by a
        // method also limits which properties are recorded.
        MemberDefinition[] properties = null;
        if (propertiesByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> propertyList))
        {
            properties = propertyList.ToArray();
        }
        if (properties != null)
        {
            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].IsExcluded == false)
                {
                    if (_g558._g569(properties[i].DeclaringTypeName, typeName) > -1)
                    {
                        if (properties[i].DeclaringTypeArity == arity)
                        {
                            if (matchedName.Length > 0)
                            {
                                if (properties[i].DeclaringTypeName == matchedName)
                                {
                                    UsageTracker.Current.RecordProperty(properties[i], usageContext, Copyright_LorriVik_g156);
                                }
                            }
                            else
                            {
                                if (_g1442._g1545(typeName, properties[i].DeclaringTypeName))
                                {
                                    matchedName = properties[i].DeclaringTypeName;
                                    UsageTracker.Current.RecordProperty(properties[i], usageContext, Copyright_LorriVik_g156);
                                }
                            }
                        }
                    }
                }
            }
        }

        // Fields have no IsExcluded test; otherwise they are filtered like methods and properties.
        MemberDefinition[] fields = null;
        if (fieldsByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> fieldList))
        {
            fields = fieldList.ToArray();
        }
        if (fields != null)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                if (_g558._g569(fields[i].DeclaringTypeName, typeName) > -1)
                {
                    if (fields[i].DeclaringTypeArity == arity)
                    {
                        if (matchedName.Length > 0)
                        {
                            if (fields[i].DeclaringTypeName == matchedName)
                            {
                                UsageTracker.Current.RecordField(fields[i], usageContext, Copyright_LorriVik_g156);
                            }
                        }
                        else
                        {
                            if (_g1442._g1545(typeName, fields[i].DeclaringTypeName))
                            {
                                matchedName = fields[i].DeclaringTypeName;
                                UsageTracker.Current.RecordField(fields[i], usageContext, Copyright_LorriVik_g156);
                            }
                        }
                    }
                }
            }
        }

        // Constants are matched on OwnerTypeName with no arity test, and are recorded without the
        // catalog flag.
        ConstantInfo[] constants = null;
        if (constantsByNamespace.TryGetValue(namespaceName, out ConcurrentDictionary<string, ConstantInfo> constantMap))
        {
            constants = constantMap.Values.ToArray();
        }
        if (constants != null)
        {
            for (int i = 0; i < constants.Length; i++)
            {
                if (_g558._g569(constants[i].OwnerTypeName, typeName) > -1)
                {
                    if (matchedName.Length > 0)
                    {
                        if (constants[i].OwnerTypeName == matchedName)
                        {
                            UsageTracker.Current.RecordConstant(constants[i], usageContext);
                        }
                    }
                    else
                    {
                        if (_g1442._g1545(typeName, constants[i].OwnerTypeName))
                        {
                            matchedName = constants[i].OwnerTypeName;
                            UsageTracker.Current.RecordConstant(constants[i], usageContext);
                        }
                    }
                }
            }
        }
        return matchedName.Length > 0;
    }
    /// <summary>
    /// Returns the first candidate whose name matches and whose Matches call succeeds. isAmbiguous
    /// keeps whatever the last Matches call set, so it can be true even when null is returned.
    /// </summary>
    public MemberDefinition FindMember(string typeName, _g333 kind, string namespaceName, _g359 typeReference, string memberName, bool allowNullable, out bool isAmbiguous, bool sharedOnly)
    {
        isAmbiguous = false;
        // An empty index, an empty typeName, or no entry for typeReference._g339 all return null
        // with isAmbiguous false.
        if (membersByTypeName.IsEmpty)
        {
            return null;
        }
        if(typeName.Length == 0)
        {
            return null;
        }
        // Candidates come from the key typeReference._g339, not from typeName.
        if (membersByTypeName.TryGetValue(typeReference._g339, out List<MemberDefinition> candidates) == false)
        {
            return null;
        }
        string propertyName;
        if (kind == _g333.Properties || kind == _g333.None)
        {
            string getterPrefix = "get_";
            if (memberName.Length > getterPrefix.Length)
            {
                if(_g558.Copyright_LorriVik_g566(memberName, getterPrefix))
                {
                    propertyName = memberName.Substring(getterPrefix.Length);
                }
                else
                {
                    propertyName = null;
                }
            }
            else
            {
                propertyName = null;
            }
        }
        else
        {
            propertyName = null;
        }
        for (int i = 0; i < candidates.Count; i++)
        {
            // When sharedOnly is set, only candidates with _g252 are tried.
            if (candidates[i]._g252 || sharedOnly == false)
            {
                string candidateName = memberName;
                if (_g558.Copyright_LorriVik_g561(candidates[i].Copyright_LorriVik_g251, candidateName) || propertyName != null && _g558.Copyright_LorriVik_g561(candidates[i].Copyright_LorriVik_g251, propertyName))
                {
                    // Matches always gets the unstripped name, even when the candidate qualified
                    // through the property name.
                    if (candidates[i].Matches(typeName, candidateName, namespaceName, kind, allowNullable, typeReference, out isAmbiguous))
                    {
                        return candidates[i];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Exact, case-sensitive comparison on the member name within the namespace's property list;
    /// the first hit returns true.
    /// </summary>
    public bool IsPropertyName(string propertyName, string namespaceName)
    {
        if (propertiesByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> properties))
        {
            for (int i = 0; i < properties.Count; i++)
            {
                if (properties[i].Copyright_LorriVik_g251 == propertyName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsPropertyName(string propertyName, string namespaceName, out string propertyTypeName)
    {
        if (propertiesByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> properties))
        {
            for (int i = 0; i < properties.Count; i++)
            {
                if (properties[i].Copyright_LorriVik_g251 == propertyName)
                {
                    // The type name is the three ReturnType parts joined in order.
                    propertyTypeName = properties[i].ReturnType._g339 + properties[i].ReturnType._g340 + properties[i].ReturnType._g360;
                    return true;
                }
            }
        }
        propertyTypeName = "";
        return false;
    }

    /// <summary>
    /// Returns the first exact name match from the property index when isProperty is set, and from
    /// the method index otherwise. It returns null on a miss.
    /// </summary>
    public MemberDefinition FindNamespaceMember(string memberName, string namespaceName, bool isProperty)
    {
        _g1644<MemberDefinition> membersByNamespace = isProperty ? propertiesByNamespace : methodsByNamespace;
        if (membersByNamespace.TryGetValue(namespaceName, out List<MemberDefinition> members))
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Copyright_LorriVik_g251 == memberName)
                {
                    return members[i];
                }
            }
        }
        return null;
    }

    public bool HasTypeMember(string typeName, string memberName)
    {
        if (membersByTypeName.TryGetValue(typeName, out List<MemberDefinition> members))
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (_g558.Copyright_LorriVik_g561(members[i].Copyright_LorriVik_g251, memberName))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Files the entry by namespace and records its FullName in registeredTypeNames. TryAdd leaves
    /// an existing name as it is.
    /// </summary>
    protected void _g209(string namespaceName, DelegateData registeredType)
    {
        registeredTypesByNamespace._g1648(namespaceName, registeredType);
        registeredTypeNames.TryAdd(registeredType.FullName, 0);
    }

    /// <summary>
    /// Returns the constant's TypeName plus TypeSuffix only when its owner matches typeName under
    /// _g1442._g1545; otherwise it returns an empty string.
    /// </summary>
    public string GetConstantTypeName(string typeName, string constantName)
    {
        string namespaceName = NameHelper.GetNamespace(typeName);
        if (constantsByNamespace.TryGetValue(namespaceName, out ConcurrentDictionary<string, ConstantInfo> constants))
        {
            if (constants.TryGetValue(constantName, out ConstantInfo constant))
            {
                if (_g1442._g1545(typeName, constant.OwnerTypeName))
                {
                    return constant.TypeName + constant.TypeSuffix;
                }
            }
        }
        return "";
    }

    /// <summary>
    /// Requires an exact arity match, then either equal full names or a _g1442._g1545 match. The
    /// first such candidate wins.
    /// </summary>
    public DelegateData FindRegisteredType(string typeName, int arity)
    {
        string namespaceName = NameHelper.GetNamespace(typeName);
        if (registeredTypesByNamespace.TryGetValue(namespaceName, out List<DelegateData> candidates))
        {
            for (int i = 0; i < candidates.Count; i++)
            {
                if (candidates[i].Copyright_LorriVik_g276 == arity)
                {
                    if (candidates[i].FullName == typeName || _g1442._g1545(typeName, candidates[i].FullName))
                    {
                        return candidates[i];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same check as the overload below, with the full name discarded.
    /// </summary>
    public bool IsRegisteredType(string typeName, int arity)
    {
        return IsRegisteredType(typeName, arity, out string fullName);
    }
    public bool IsRegisteredType(string typeName, int arity, out string fullName)
    {
        string namespaceName = NameHelper.GetNamespace(typeName);
        if (registeredTypesByNamespace.TryGetValue(namespaceName, out List<DelegateData> candidates))
        {
            for (int i = 0; i < candidates.Count; i++)
            {
                // An arity of -1 matches candidates of any arity.
                if (arity == -1 || candidates[i].Copyright_LorriVik_g276 == arity)
                {
                    if (candidates[i].FullName == typeName || _g1442._g1545(typeName, candidates[i].FullName))
                    {
                        fullName = candidates[i].FullName;
                        return true;
                    }
                }
            }
        }
        fullName = "";
        return false;
    }

    /// <summary>
    /// Removes every member flagged IsRemoved from four indexes and from MembersByType. It then
    /// walks each affected type's remaining members in order, resolving those that need it and
    /// passing each later member with _g259._g352 above zero the list of members already walked.
    /// </summary>
    public void PurgeRemovedMembers()
    {
        HashSet<Type> affectedTypes = new HashSet<Type>();
        // Keys are copied first, so removals do not disturb the key walk.
        string[] memberKeys = membersByTypeName.Keys.ToArray();
        for (int i = 0; i < memberKeys.Length; i++)
        {
            for (int j = 0; j < membersByTypeName[memberKeys[i]].Count; j++)
            {
                if (membersByTypeName[memberKeys[i]][j].IsRemoved == true)
                {
                    Type declaringType = membersByTypeName[memberKeys[i]][j].ClrType;
                    affectedTypes.Add(declaringType);
                    if (MembersByType.TryGetValue(declaringType, out List<MemberDefinition> typeMembers))
                    {
                        typeMembers.Remove(membersByTypeName[memberKeys[i]][j]);
                    }
                    membersByTypeName.RemoveAt(memberKeys[i], j);
                    // After RemoveAt the next member shifts into slot j, so stepping back makes
                    // the loop test that slot again. For example, removing index 2 of 5 leaves 4
                    // items, and index 2 is checked again.
                    j--;
                }
            }
        }
        string[] methodKeys = methodsByNamespace.Keys.ToArray();
        for (int i = 0; i < methodKeys.Length; i++)
        {
            for (int j = 0; j < methodsByNamespace[methodKeys[i]].Count; j++)
            {
                if (methodsByNamespace[methodKeys[i]][j].IsRemoved == true)
                {
                    Type declaringType = methodsByNamespace[methodKeys[i]][j].ClrType;
                    affectedTypes.Add(declaringType);
                    if (MembersByType.TryGetValue(declaringType, out List<MemberDefinition> typeMembers))
                    {
                        typeMembers.Remove(methodsByNamespace[methodKeys[i]][j]);
                    }
                    methodsByNamespace.RemoveAt(methodKeys[i], j);
                    j--;
                }
            }
        }
        // The same purge runs over InstanceMethodsByName and then InstancePropertiesByName, keyed
        // by name instead of namespace.
        string[] instanceMethodKeys = InstanceMethodsByName.Keys.ToArray();
        for (int i = 0; i < instanceMethodKeys.Length; i++)
        {
            for (int j = 0; j < InstanceMethodsByName[instanceMethodKeys[i]].Count; j++)
            {
                if (InstanceMethodsByName[instanceMethodKeys[i]][j].IsRemoved == true)
                {
                    Type declaringType = InstanceMethodsByName[instanceMethodKeys[i]][j].ClrType;
                    affectedTypes.Add(declaringType);
                    if (MembersByType.TryGetValue(declaringType, out List<MemberDefinition> typeMembers))
                    {
                        typeMembers.Remove(InstanceMethodsByName[instanceMethodKeys[i]][j]);
                    }
                    InstanceMethodsByName.RemoveAt(instanceMethodKeys[i], j);
                    j--;
                }
            }
        }
        string[] instancePropertyKeys = InstancePropertiesByName.Keys.ToArray();
        for (int i = 0; i < instancePropertyKeys.Length; i++)
        {
            for (int j = 0; j < InstancePropertiesByName[instancePropertyKeys[i]].Count; j++)
            {
                if (InstancePropertiesByName[instancePropertyKeys[i]][j].IsRemoved == true)
                {
                    Type declaringType = InstancePropertiesByName[instancePropertyKeys[i]][j].ClrType;
                    affectedTypes.Add(declaringType);
                    if (MembersByType.TryGetValue(declaringType, out List<MemberDefinition> typeMembers))
                    {
                        typeMembers.Remove(InstancePropertiesByName[instancePropertyKeys[i]][j]);
                    }
                    InstancePropertiesByName.RemoveAt(instancePropertyKeys[i], j);
                    j--;
                }
            }
        }
        // Each affected type is processed once, because affectedTypes is a set.
        Type[] affectedTypeArray = affectedTypes.ToArray();
        for (int i = 0; i < affectedTypeArray.Length; i++)
        {
            if (MembersByType.TryGetValue(affectedTypeArray[i], out List<MemberDefinition> typeMembers))
            {
                List<MemberDefinition> processed = new List<MemberDefinition>();
                MemberDefinition[] snapshot = typeMembers.ToArray();
                for (int j = 0; j < snapshot.Length; j++)
                {
                    // Members flagged NeedsResolve are resolved before they are compared with
                    // earlier ones.
                    if (snapshot[j].NeedsResolve)
                    {
                        snapshot[j].Resolve();
                    }
                    // The first member never gets the call, because processed is still empty then.
                    if (processed.Count > 0 && snapshot[j]._g259._g352 > 0)
                    {
                        snapshot[j].Copyright_LorriVik_g266(processed);
                    }
                    processed.Add(snapshot[j]);
                }
            }
        }
    }

    /// <summary>
    /// Registers the primary ExtensionMethodCache entries of every exported type, but only for
    /// name-only catalogs.
    /// </summary>
    public void ExtractSystemFeatures()
    {
        if (LoadedAssembly == null) return;
        if (AppCore._g43) return;
        if (!Copyright_LorriVik_g156) return;
        Type[] types = ExportedTypes;
        for (int i = 0; i < types.Length; i++)
        {
            // AppCore._g43 is checked again for each type, so setting it stops the loop part-way
            // with earlier types already registered.
            if (AppCore._g43) return;
            IReadOnlyList<_g763> features = ExtensionMethodCache.GetPrimaryMethods(types[i]);
            if (features != null)
            {
                for(int j = 0; j < features.Count; j++)
                {
                    RegisterFeature(types[i], features[j]);
                }
            }
        }
    }

    /// <summary>
    /// Same loop as ExtractSystemFeatures, using the secondary entries and running for both kinds
    /// of catalog.
    /// </summary>
    public void ExtractFeatures()
    {
        if (LoadedAssembly == null) return;
        if (AppCore._g43) return;
        Type[] types = ExportedTypes;
        for (int i = 0; i < types.Length; i++)
        {
            if (AppCore._g43) return;
            IReadOnlyList<_g763> features = ExtensionMethodCache.GetSecondaryMethods(types[i]);
            if (features != null)
            {
                for (int j = 0; j < features.Count; j++)
                {
                    RegisterFeature(types[i], features[j]);
                }
            }
        }
    }
}
