/*
 * Builds a reflection catalog of an assembly's types and uses it to rewrite lines of source text.
 * The overrides OnTypeAdded, ExtractTypeMembers and RegisterFeature read constructors, properties,
 * methods, fields, events, indexers, delegate Invoke signatures and generic enumerable or
 * queryable types, and store records in keyed concurrent collections. The public query methods
 * look those records up, mostly by the source class key `srcClass._g339` or by a type name, and
 * offer each candidate the line through `ref string line`. They stop at the first record that
 * reports success. Two static dictionaries are shared by every instance, so some registrations
 * happen once per process rather than once per catalog.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;

/// <summary>
/// Sealed AssemblyCatalog subclass; both constructors hand their arguments straight to the base
/// class, which holds the catalog's mode flag that most members here read to choose ConvertCast or
/// Cast and to decide whether hidden names are skipped.
/// </summary>
internal sealed class _g2038 : AssemblyCatalog
{
    public _g2038(Assembly assembly, string assemblyName, bool selectPublicOnly) :
        base(assembly, assemblyName, selectPublicOnly) { }

    public _g2038(string specialUsage) :
        base(specialUsage) { }

    /// <summary>
    /// Tries each required-type record stored under the source class key and lets it rewrite
    /// `line`. When `requireExtension` is set, only records whose Term is shared qualify. A record
    /// is tried only if the _g558 name test accepts its term name against `exprName`. The cast mode
    /// passed is ConvertCast when the catalog's mode flag is set and Cast otherwise. Returns true
    /// at the first record that succeeds, or false if there is no entry or every record declines.
    /// </summary>
    public bool _g2020(ref string line, _g359 srcClass, bool staticContext,
        string typeName, string exprName, int exprStartIdx, bool requireExtension)
    {
        if (_requiredTypes.TryGetValue(srcClass._g339, out var typesList))
        {
            foreach (var type in typesList)
            {
                if (!requireExtension || type.Term.IsShared)
                {
                    if (_g558.Copyright_LorriVik_g561(type.Term._name, exprName))
                    {
                        if (type.Copyright_LorriVik_g2986(ref line, staticContext, typeName,
                                                     exprName, exprStartIdx, Copyright_LorriVik_g156 ? _g332.ConvertCast : _g332.Cast))
                            return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Indexed-property records keyed by the parent namespace string; AddProperties fills it only
    /// when the catalog's mode flag is off, and _g2077 reads it.
    /// </summary>
    private readonly _g1644<IndexedPropertyRecord> _indexedProperties = new();

    /// <summary>
    /// Returns null, not an empty list, when nothing was registered under `typeName`; the store was
    /// built with StringComparer.OrdinalIgnoreCase.
    /// </summary>
    public IReadOnlyList<_g2983> GetRequiredTypes(string typeName)
    {
        return _requiredTypes.TryGetValue(typeName, out var typesList) ? typesList : null;
    }

    /// <summary>
    /// Queues a member record for standard-module prefixing in _g2022. Callers pass a namespace as
    /// `descrip`, and it goes to the record's third constructor slot, ahead of the counts.
    /// </summary>
    private void AddPublicMember(string propName, string propClass, int numIndexParams, int numReqParams,
                                         bool variesByParam, string descrip, bool hasGet, bool hasSet, bool requiresIndex, bool requiresAssign)
    {
        _publicMembers.Add(new Copyright_LorriVik_g2446(propName, propClass, descrip, numIndexParams, numReqParams, variesByParam, hasGet, hasSet,
                                        requiresIndex, requiresAssign));
    }

    /// <summary>
    /// Field counterpart of AddPublicMember; `requiresAssign` is passed true by AddFields when the
    /// field's type carries array indices.
    /// </summary>
    private void AddPublicField(string propName, string propClass, string descrip, bool requiresAssign)
    {
        _publicFields.Add(new Copyright_LorriVik_g2446(propName, propClass, descrip, requiresAssign));
    }

    /// <summary>
    /// Sets `isStandardModule` only for a sealed type that carries an attribute whose full name is
    /// Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute. When `selectPublicOnly` is
    /// true, only a class named exactly "Support" is examined; every other name returns false. For
    /// a module, each public nested type is sorted by kind into one of four bags: enums, structs,
    /// delegates and other types. Nested types of any other kind are dropped.
    /// </summary>
    private void CheckStandardModule(Type type, string className, bool selectPublicOnly, string nameSpace, out bool isStandardModule)
    {
        isStandardModule = false;

        if (!type.IsSealed) return;

        if (selectPublicOnly && !String.Equals(className, "Support"))
            return;

        // A null attribute list leaves the result false.
        var customAttribs = _g379._g419(type);
        if (customAttribs is null) return;
        foreach (var attrData in customAttribs)
        {
            if (attrData is null || (attrData.AttributeType.FullName != "Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute"))
                continue;

            isStandardModule = true;

            // Add the module's public nested enums, structures, delegates and other types.
            var nestedtypes = type.GetNestedTypes(BindingFlags.Public);
            foreach (var nested in nestedtypes)
            {
                if (!nested.IsNotPublic && !nested.IsNestedPrivate)
                {
                    string nestedTypeClass, nestedNameSpc;
                    _g379._g410(nested, out nestedTypeClass, out nestedNameSpc);

                    var nestedCatg = GetTypeKind(nested, nestedTypeClass);
                    if (nestedCatg == Copyright_LorriVik_g336.EnumType)
                    {
                        _moduleEnums.Add(new Copyright_LorriVik_g2446(nestedTypeClass, className, nameSpace));
                    }
                    else if (nestedCatg == Copyright_LorriVik_g336.DotNetStructType)
                    {
                        _moduleStructs.Add(new Copyright_LorriVik_g2446(nestedTypeClass, className, nameSpace));
                    }
                    else if (nestedCatg == Copyright_LorriVik_g336._g389)
                    {
                        _moduleDelegates.Add(new Copyright_LorriVik_g2446(nestedTypeClass, className, nameSpace));
                    }
                    else if (nestedCatg == Copyright_LorriVik_g336.OtherType)
                    {
                        _moduleOtherTypes.Add(new Copyright_LorriVik_g2446(nestedTypeClass, className, nameSpace));
                    }
                }
            }

            // Stops after the first matching attribute so the nested types are recorded only once,
            // even if the attribute appears again.
            break;
        }
    }

    /// <summary>
    /// Hands snapshots of the public member and field bags to AddClassNamePrefixes only when at
    /// least one bag holds records; `s` is rewritten in place.
    /// </summary>
    public void _g2022(ref string s, bool inXmlDoc)
    {
        if (_publicMembers.Count > 0 || _publicFields.Count > 0)
            UnusedUsingDirectivesToCSharp.AddClassNamePrefixes(_publicMembers.ToList(), _publicFields.ToList(), ref s, inXmlDoc);
    }

    /// <summary>
    /// Same pattern for the four module nested-type bags, passed as list snapshots to
    /// CodeOptmizations.
    /// </summary>
    public void _g2023(ref string s, bool inXmlDoc)
    {
        if (_moduleOtherTypes.Count > 0 || _moduleStructs.Count > 0 || _moduleEnums.Count > 0 || _moduleDelegates.Count > 0)
            UnusedUsingDirectivesToCSharp.CodeOptmizations(_moduleOtherTypes.ToList(), _moduleStructs.ToList(), _moduleEnums.ToList(), _moduleDelegates.ToList(), ref s, inXmlDoc);
    }

    /// <summary>
    /// Every out flag is cleared first, so a miss returns false with all flags false.
    /// </summary>
    public bool Copyright_LorriVik_g2021(string typeName, string memberName, _g359 srcClass,
                                         string exprName, bool staticContext, out bool isField,
                                         out bool isMethod, out bool isProperty, out bool isWriteOnlyProp, out bool isEvent,
                                         bool requireExtension)
    {
        isField = false;
        isMethod = false;
        isProperty = false;
        isWriteOnlyProp = false;
        isEvent = false;

        // FindMember is called with _g333.None as the kind and reports through `extended` whether
        // the hit came by extension.
        var member = FindMember(typeName, _g333.None, memberName, srcClass, exprName, staticContext, out var extended, requireExtension);
        if (member is not null)
        {
            // Exactly one of field, method or property is set from the member kind; a member of
            // any other kind still returns true with all three false.
            if (member._g249 == _g333.Fields)
            {
                isField = true;
            }
            else if (member._g249 == _g333.Methods)
            {
                isMethod = true;
            }
            else if (member._g249 == _g333.Properties)
            {
                isProperty = true;
                // Only properties can report write-only; the value comes straight from the
                // member's _g262 flag.
                isWriteOnlyProp = member._g262;
            }

            // Independent of the kind flags. Example: extended true, _g250 true and an empty
            // return-type _g360 gives true. The same member with a non-empty _g360 gives false,
            // and extended false always gives false.
            isEvent = extended && (!member._g250 || !(member.ReturnType._g360.Length > 0));

            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks the InstanceMethodsByName records stored under the source class key, which AddMethod
    /// fills with value-returning methods. With `requireExtension`, only records whose _g252 is set
    /// are tried. The first record whose rewrite succeeds ends the search with true.
    /// </summary>
    public bool _g2069(ref string line, _g359 srcClass, bool staticContext,
        string typeName, string memberName, ref int memberExprIdx, bool requireExtension)
    {
        if (InstanceMethodsByName.TryGetValue(srcClass._g339, out var members))
        {
            foreach (var member in members)
            {
                if (!requireExtension || member._g252)
                {
                    if (_g558.Copyright_LorriVik_g561(member.Copyright_LorriVik_g251, memberName))
                    {
                        if (member._g2069(ref line, staticContext, Copyright_LorriVik_g156, typeName,
                                       memberName, ref memberExprIdx))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Same search over the store that AddProperties fills at its public-property step. The
    /// record's _g2070 gets the catalog's mode flag and may move `methodCallExprIdx`.
    /// </summary>
    public bool _g2070(ref string line, _g359 srcClass, bool staticContext, string typeName,
        string memberName, ref int methodCallExprIdx, bool requireExtension)
    {
        if (Copyright_LorriVik_g166.TryGetValue(srcClass._g339, out var methods))
        {
            foreach (var method in methods)
            {
                if (!requireExtension || method._g252)
                {
                    if (_g558.Copyright_LorriVik_g561(method.Copyright_LorriVik_g251, memberName))
                    {
                        if (method._g2070(ref line, staticContext, Copyright_LorriVik_g156, typeName,
                                       memberName, ref methodCallExprIdx))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// Same search over the _g165 store, which AddFields fills with public fields keyed by
    /// namespace, except for fields of the String type.
    /// </summary>
    public bool Copyright_LorriVik_g2071(ref string line, _g359 srcClass, bool staticContext,
        string typeName, string memberName, ref int memberExprIdx, bool requireExtension)
    {
        if (_g165.TryGetValue(srcClass._g339, out var fields))
        {
            foreach (var field in fields)
            {
                if (!requireExtension || field._g252)
                {
                    if (_g558.Copyright_LorriVik_g561(field.Copyright_LorriVik_g251, memberName))
                    {
                        if (field.Copyright_LorriVik_g2071(ref line, staticContext, Copyright_LorriVik_g156, typeName,
                                       memberName, ref memberExprIdx))
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Dispatches on the new type's kind. Enums and structs are registered through _g205 and _g204.
    /// Structs, interfaces and other types also get their indexers extracted. Delegates record
    /// their Invoke signature. For any generic type, the enumerable and queryable registrations at
    /// the end run whatever its kind.
    /// </summary>
    protected override void OnTypeAdded(TypeDefinition trans)
    {
        if (trans._g274 == Copyright_LorriVik_g336.EnumType)
        {
            _g205(trans._g277, trans._g278);
        }
        else if (trans._g274 == Copyright_LorriVik_g336.DotNetStructType)
        {
            _g204(trans._g277, trans._g278);

            ExtractIndexers(trans);
        }
        else if (trans._g274 == Copyright_LorriVik_g336._g389)  // Delegate type methods such as "Invoke".
        {
            // A delegate without a public Invoke method registers nothing here.
            var invoke = trans._g279.GetMethod("Invoke");
            if (invoke != null)
            {
                var parameters = new List<_g2735>();

                var invokeParams = invoke.GetParameters();
                // A null parameter array counts as zero parameters, so the loop below is skipped.
                var numParams = invokeParams?.Length ?? 0;
                var numReqParams = 0;
                if (invokeParams is not null)
                {
                    foreach (var param in invokeParams)
                    {
                        // Counts only parameters without a default. Example: Invoke(int a, string
                        // b = null) gives numParams 2 and numReqParams 1.
                        if (!param.IsOptional)
                            numReqParams++;

                        _g379._g392(param.ParameterType, out var paramTypeName,
                                                   out var paramArrayIndcs, out var paramGenericArgs);

                        // Position of an open generic parameter in its declaring list, or -1 for a
                        // concrete type; stored as the first value of the _g492 pair.
                        var genericPos = param.ParameterType.IsGenericParameter ? param.ParameterType.GenericParameterPosition : -1;

                        parameters.Add(new _g2735(param.Name, false, false, "",
                                                  _g1989.Copyright_LorriVik_g2001(paramTypeName), paramGenericArgs, paramArrayIndcs,
                                                  new _g492(-1, genericPos), false));
                    }
                }

                // Delegates whose Invoke returns void are registered with `returnsType` false.
                var returnsType = invoke.ReturnType.Name != "Void";

                _g209(trans._g278, new DelegateData(trans._g277, trans.Copyright_LorriVik_g276,
                                              parameters, returnsType, numParams, numReqParams));
            }
        }
        else if (trans._g274 is Copyright_LorriVik_g336.InterfaceType or Copyright_LorriVik_g336.OtherType)
        {
            // The String type is skipped entirely, so none of its indexers, nested names or events
            // are recorded.
            if (trans._g280 != _g147.SystemString)
            {
                ExtractIndexers(trans);

                if (trans._g274 == Copyright_LorriVik_g336.OtherType)
                {
                    // Record the extension methods.
                    ExtensionMethodCache.RegisterExtensionMethods(this, trans._g279, Copyright_LorriVik_g156);

                    // Nested public type names are attached to the hierarchy record found by
                    // _g197. A generic type is looked up with its argument count and any other
                    // type with 0. Nothing is attached if that lookup returns null.
                    var nestedTypes = trans._g279.GetNestedTypes(BindingFlags.Public);
                    if (nestedTypes is not null)
                    {
                        TypeDefinition hierarchyType;
                        if (trans._g279.IsGenericType)
                            hierarchyType = _g197(trans._g277, trans.Copyright_LorriVik_g276);
                        else
                            hierarchyType = _g197(trans._g277, 0);

                        if (hierarchyType is not null)
                        {
                            foreach (var nestedType in nestedTypes)
                                hierarchyType._g284(nestedType.Name);
                        }
                    }
                }

                // Get events
                var eventInfos = trans._g279.GetEvents(_g379._g429);
                // Each event is stored under the type's _g278 key as a ConstantInfo holding the
                // event name, the declaring type's name, and the handler type's name and array
                // indices. The handler's generic arguments are read but not kept.
                if (eventInfos is not null && eventInfos.Length > 0)
                {
                    foreach (var eventInfo in eventInfos)
                    {
                        _g379._g392(eventInfo.EventHandlerType, out var eventName, out var arrayIndcs, out var genArgs);

                        _g192(trans._g278, new ConstantInfo(eventInfo.Name, trans._g277, eventName, arrayIndcs));
                    }
                }
            }
        }

        // Record generic enumerable and queryable types.
        if (trans._g279.IsGenericType)
        {
            // With the mode flag set, the open IEnumerable`1 definition itself is not registered
            // as enumerable. Any other generic type passes to the _g412 test, and with the flag
            // off IEnumerable`1 passes too.
            if (!Copyright_LorriVik_g156 || !(trans._g279.FullName == "System.Collections.Generic.IEnumerable`1"))
            {
                if (_g379._g412(trans._g279))
                {
                    AddEnumerableType(trans._g277, trans._g278, trans.Copyright_LorriVik_g276);
                }
            }

            // Same rule for IQueryable`1 and the _g413 queryable test.
            if (!Copyright_LorriVik_g156 || !(trans._g279.FullName == "System.Linq.IQueryable`1"))
            {
                if (_g379._g413(trans._g279))
                {
                    AddQueryableType(trans._g277, trans._g278, trans.Copyright_LorriVik_g276);
                }
            }
        }
    }

    /// <summary>
    /// Collects the members of one reflected type in a fixed order: constructors, properties,
    /// methods, then fields. The standard-module check runs only when `selectPublicOnly` is false,
    /// and it receives the catalog's mode flag as its own public-only argument. Interfaces get no
    /// constructors or fields, and enums get no constructors, properties or methods.
    /// </summary>
    protected override void ExtractTypeMembers(Type childType, TypeDefinition parentType, string parentClass,
        string parentNameSpace, Type[] baseTypeGenericArgs, int userTypesCt, bool selectPublicOnly)
    {
        var typeNameSpace = childType.Namespace!;

        bool isStandardModule;
        if (selectPublicOnly)
            isStandardModule = false;
        else
            CheckStandardModule(childType, parentClass, Copyright_LorriVik_g156, typeNameSpace, out isStandardModule);

        if (parentType._g274 is not Copyright_LorriVik_g336.InterfaceType and not Copyright_LorriVik_g336.EnumType)
        {
            AddConstructors(childType, parentNameSpace, parentClass, userTypesCt, baseTypeGenericArgs);
        }

        if (parentType._g274 != Copyright_LorriVik_g336.EnumType)
        {
            AddProperties(childType, parentNameSpace, parentClass, userTypesCt, parentType, isStandardModule, typeNameSpace);
        }

        if (parentType._g274 != Copyright_LorriVik_g336.EnumType)
        {
            AddMethods(childType, parentNameSpace, parentClass, userTypesCt, baseTypeGenericArgs, parentType, isStandardModule, typeNameSpace);
        }

        if (parentType._g274 != Copyright_LorriVik_g336.InterfaceType)
        {
            AddFields(childType, parentNameSpace, parentClass, userTypesCt, parentType, isStandardModule, typeNameSpace);
        }
    }

    /// <summary>
    /// Skips parameterless constructors. Each other constructor becomes a method-kind
    /// MemberDefinition named after the class and is stored in _g169 under the class name, which
    /// _g2078 searches. The local list starts with the first constructor whose _g259._g352 is
    /// positive; each later such constructor first runs _g266 against the earlier ones and is then
    /// appended.
    /// </summary>
    private void AddConstructors(Type parentType, string parentNameSpace, string parentClass, int userTypesCt, Type[] baseTypeGenericTypes)
    {
        List<MemberDefinition> memberList = null;

        var memberInfos = parentType.GetConstructors();
        foreach (var memberInfo in memberInfos)
        {
            // An exception while reading one constructor skips only that constructor.
            try
            {
                var parameters = memberInfo.GetParameters();
                if (parameters.Length == 0) continue;

                var paramList = _g379._g428(parameters, null, baseTypeGenericTypes, out var numRequiredParams, out var isOptionalAvailable);

                var member = new MemberDefinition(_g333.Methods, parentClass, parentClass, false, memberInfo.IsStatic, parentType, parentClass,
                              parentNameSpace, userTypesCt, false, false, "", "", paramList, numRequiredParams, null, false,
                              Copyright_LorriVik_g156, false, false, false);

                if (member._g259._g352 > 0)
                {
                    if (memberList == null)
                    {
                        memberList = new List<MemberDefinition>();
                    }
                    else
                    {
                        member.Copyright_LorriVik_g266(memberList);
                    }

                    memberList.Add(member);
                }

                _g169._g1648(parentClass, member);
            }
            catch (Exception) { continue; }
        }
    }

    /// <summary>
    /// Registers a type's properties. Indexed properties named in `ignoredIndcs` and, with the mode
    /// flag off, hidden names are skipped. Properties with neither a callable getter nor a callable
    /// setter are also skipped.
    /// </summary>
    private void AddProperties(Type childType, string parentNameSpace, string parentClass, int userTypesCt,
        TypeDefinition parentType, bool isStandardModule, string typeNameSpace)
    {
        var ignoredIndcs = _g379._g427(childType);

        var memberInfos = childType.GetProperties(_g379._g429);
        foreach (var memberInfo in memberInfos)
        {
            // Index parameters come from a static per-PropertyInfo cache. TryAdd keeps the first
            // array stored, so two threads reading the same property do not conflict.
            if (!s_propertyIndexParams.TryGetValue(memberInfo, out var propParams))
            {
                propParams = memberInfo.GetIndexParameters();

                s_propertyIndexParams.TryAdd(memberInfo, propParams);
            }

            // A name in the ignore set is skipped only when the property takes index parameters; a
            // plain property with that name is kept.
            if (ignoredIndcs.Contains(memberInfo.Name) && propParams.Length > 0) continue;

            if (!Copyright_LorriVik_g156 && AssemblyCatalog.IsHiddenTypeName(memberInfo.Name))
                continue;

            _g379._g405(memberInfo, out var getMethod, out var setMethod, out var callForGetMethod,
                                              out var callForSetMethod, out var isStaticMethod, out var isPrivateOrFamily,
                                              out var isPrivateAccess);

            if (callForGetMethod || callForSetMethod)
            {
                // The name is prefixed with "@", the C# verbatim-identifier marker, whenever
                // _g810._g839 flags it.
                var memberName = _g810._g839(memberInfo.Name) ? "@" + memberInfo.Name : memberInfo.Name;

                if (memberName == "Count")
                {
                    // Marks the key as having a Count property. RegisterFeature checks it with the
                    // type's FullName, so it only matches when `parentNameSpace` holds that full
                    // name.
                    _typesWithCountProperty.TryAdd(parentNameSpace, 0);
                }

                var propType = memberInfo.PropertyType;
                _g379._g392(propType, out var typeName, out var params_, out var arrayIndcs);

                var selfType = new _g492(propType.IsGenericParameter ? propType.GenericParameterPosition : -1, -1);

                var member = new MemberDefinition(_g333.Properties, memberName, typeName, isPrivateOrFamily, isStaticMethod, childType, parentClass,
                              parentNameSpace, userTypesCt, callForGetMethod, callForSetMethod, params_, arrayIndcs, null, 0,
                              selfType, false, Copyright_LorriVik_g156, isPrivateAccess, false, false);

                // Members with private access are kept out of the _g188 registration but still
                // reach the steps below unless `isPrivateOrFamily` is set.
                if (!isPrivateAccess)
                    _g188(parentClass, member);

                if (!isPrivateOrFamily)
                {
                    // For a standard module, the property is queued for class-name prefixing with
                    // its namespace; the index flag is true when its type has array indices.
                    if (isStandardModule)
                        AddPublicMember(memberName, parentClass, 0, 0, false,
                                                typeNameSpace, false, true, arrayIndcs.Length > 0, false);

                    Copyright_LorriVik_g186(member);

                    // Static properties are also registered on the parent type definition with the
                    // cast mode chosen by the mode flag.
                    if (isStaticMethod)
                        parentType.Copyright_LorriVik_g286(memberName, arrayIndcs, Copyright_LorriVik_g156 ? _g332.ConvertCast : _g332.Cast);

                    Copyright_LorriVik_g166._g1648(parentNameSpace, member);

                    if (!Copyright_LorriVik_g156)
                    {
                        try
                        {
                            // An indexed-property record is built only for indexers that are not
                            // ignored and that expose at least one accessor name. Whether the
                            // index is optional is taken from the first index parameter alone. Any
                            // exception here is swallowed so the property stays registered.
                            if (propParams.Length > 0 && !ignoredIndcs.Contains(memberInfo.Name))
                            {
                                var getMember = callForGetMethod ? getMethod.Name : "";
                                var setMember = callForSetMethod ? setMethod.Name : "";

                                if (getMember.Length > 0 || setMember.Length > 0)
                                {
                                    var memberRec = new _g2038.IndexedPropertyRecord(memberName, getMember, setMember, parentNameSpace,
                                                         userTypesCt, propType.IsArray, propParams[0].IsOptional, isStaticMethod);

                                    _indexedProperties._g1648(parentNameSpace, memberRec);
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Feeds each public, family or family-or-assembly method of the type to AddMethod. The type's
    /// module status is passed as the public-only flag and its namespace as the found-in namespace.
    /// The four accumulators start null and are created by AddMethod only when needed.
    /// </summary>
    private void AddMethods(Type childType, string parentNameSpace, string parentClass,
        int userTypesCt, Type[] baseTypeGenericArgs, TypeDefinition parentType,
        bool isStandardModule, string typeNameSpace)
    {
        Dictionary<string, _g2983> requiredTypesUsed = null;

        HashSet<string> methodNamesAdded = null;
        Dictionary<string, MemberReferenceSearch> methodNames = null;

        HashSet<string> extensionsAdded = null;

        // True only for the Convert type; it is passed as AddMethod's `includeRequired`, which
        // keeps ToString and limits the "To" filter.
        var checkForPointer = parentType._g280 == _g147.SystemConvert;

        var memberInfos = childType.GetMethods(_g379._g429);
        foreach (var memberInfo in memberInfos)
        {
            if (memberInfo.IsPublic || memberInfo.IsFamily || memberInfo.IsFamilyOrAssembly)
            {
                AddMethod(childType, false, memberInfo, parentNameSpace, parentClass,
                                    userTypesCt, isStandardModule, baseTypeGenericArgs, ref methodNames,
                                    ref methodNamesAdded, ref extensionsAdded, ref requiredTypesUsed, false,
                                    checkForPointer, typeNameSpace);
            }
        }

        if (requiredTypesUsed is not null)
        {
            // The collected required-type records are adjusted with the set of extension names
            // before each is stored under the parent namespace.
            _g2983._g2987(requiredTypesUsed, extensionsAdded);

            foreach (var key in requiredTypesUsed.Keys)
            {
                var rec = requiredTypesUsed[key];
                _requiredTypes._g1648(parentNameSpace, rec);
            }
        }

        // Whatever static-method search entries survive AddMethod's instance-name removals are
        // attached to the parent type.
        if (methodNames is not null)
        {
            foreach (var key in methodNames.Keys)
            {
                parentType._g285(methodNames[key]);
            }
        }
    }

    /// <summary>
    /// Registers fields. Special-name fields, such as an enum's value__ backing field, are skipped,
    /// and so are hidden names when the mode flag is off.
    /// </summary>
    private void AddFields(Type childType, string parentNameSpace, string parentClass,
        int userTypesCt, TypeDefinition parentType,
        bool isStandardModule, string typeNameSpace)
    {
        // For the String type, public fields stay out of the _g165 store that the field rewrite
        // search reads.
        var checkForPointer = parentType._g280 == _g147.SystemString;

        var memberInfos = childType.GetFields(_g379._g429);
        foreach (var memberInfo in memberInfos)
        {
            if (memberInfo.IsPublic || memberInfo.IsFamily || memberInfo.IsFamilyOrAssembly)
            {
                if (memberInfo.IsSpecialName) continue;

                if (!Copyright_LorriVik_g156 && AssemblyCatalog.IsHiddenTypeName(memberInfo.Name))
                    continue;

                var memberName = _g810._g839(memberInfo.Name) ? "@" + memberInfo.Name : memberInfo.Name;
                var isStatic = memberInfo.IsStatic;

                var type = memberInfo.FieldType;
                _g379._g392(type, out var typeName, out var params_, out var arrayIndcs);

                // Static fields are registered on the parent type with the chosen cast mode,
                // whatever their access.
                if (isStatic)
                    parentType._g287(memberName, arrayIndcs, Copyright_LorriVik_g156 ? _g332.ConvertCast : _g332.Cast);

                // Only protected (family) fields count as non-public here; family-or-assembly
                // fields go through the public steps.
                var isPrivateOrFamily = memberInfo.IsFamily;

                var selfType = new _g492(type.IsGenericParameter ? type.GenericParameterPosition : -1, -1);

                // In enums, a name flagged by _g810._g829 gets an "@" prefix, in addition to the
                // _g839 rule above.
                if (parentType._g274 == Copyright_LorriVik_g336.EnumType && _g810._g829(memberName))
                    memberName = "@" + memberName;

                var member = new MemberDefinition(_g333.Fields, memberName, typeName, isPrivateOrFamily, isStatic, childType, parentClass,
                              parentNameSpace, userTypesCt, false, false, params_, arrayIndcs, null, 0, selfType, false,
                              Copyright_LorriVik_g156, false, false, false);

                // Every field reaches _g187; the public steps below are limited to non-family
                // fields.
                _g187(parentClass, member);

                if (!isPrivateOrFamily)
                {
                    if (isStandardModule)
                        AddPublicField(memberName, parentClass, typeNameSpace, arrayIndcs.Length > 0);

                    Copyright_LorriVik_g186(member);

                    if (!checkForPointer)
                        _g165._g1648(parentNameSpace, member);
                }
            }
        }
    }

    /// <summary>
    /// Converts one MethodInfo into a MemberDefinition and spreads it across the catalog's stores.
    /// The ref arguments are per-type accumulators shared across calls: search entries for static
    /// methods, names of instance methods, extension names and required-type records. Each is
    /// allocated on first use. With `isForExtensionsOnly`, the first parameter is treated as the
    /// receiver and removed.
    /// </summary>
    private void AddMethod(Type parentType, bool isForExtensionsOnly, MethodInfo memberInfo, string parentNameSpace, string parentClass,
        int userTypesCt, bool selectPublicOnly, Type[] baseTypeGenericTypes, ref Dictionary<string, MemberReferenceSearch> methodNames,
        ref HashSet<string> methodNamesAdded, ref HashSet<string> extensionsAdded, ref Dictionary<string, _g2983> requiredTypesUsed,
        bool asPartOfExtension, bool includeRequired, string foundInNameSpace)
    {
        // Special-name methods such as property and event accessors and operators are never
        // catalogued as methods.
        if (memberInfo.IsSpecialName)
            return;

        // Names in the _g745 set are skipped. The one exception is ToString when `includeRequired`
        // is set.
        if (Copyright_LorriVik_g741._g745.Contains(memberInfo.Name) && (!includeRequired || memberInfo.Name != "ToString"))
            return;

        if (!Copyright_LorriVik_g156 && AssemblyCatalog.IsHiddenTypeName(memberInfo.Name))
            return;

        var memberName = _g810._g839(memberInfo.Name) ? "@" + memberInfo.Name : memberInfo.Name;

        // Protected methods are registered in the type-level stores but return before the public
        // steps.
        var isPrivateOrFamily = memberInfo.IsFamily;

        var returnsType = memberInfo.ReturnType;
        var hasReturn = returnsType.Name != "Void";

        string returnTypeName;
        string resultArrayIndcs;
        string resultGenericArgs;

        // Without a return value all three type strings are empty, which keeps the later `.Length`
        // checks valid.
        if (hasReturn)
            _g379._g392(returnsType, out returnTypeName, out resultArrayIndcs, out resultGenericArgs);
        else
        {
            returnTypeName = "";
            resultArrayIndcs = "";
            resultGenericArgs = "";
        }

        var methodParams = memberInfo.GetParameters();

        Type[] genericArgs;
        if (isForExtensionsOnly)
        {
            // An extension whose return type is exactly "TSource" has that name rewritten to "T"
            // in all three strings, and its own generic arguments are not passed on. Example: a
            // Select-style method returning TSource is recorded as returning T.
            if (returnTypeName == "TSource")
            {
                genericArgs = null;

                returnTypeName = _g1575._g1610(returnTypeName, "TSource", "T", true, true);
                resultArrayIndcs = _g1575._g1610(resultArrayIndcs, "TSource", "T", true, true);
                resultGenericArgs = _g1575._g1610(resultGenericArgs, "TSource", "T", true, true);
            }
            else
                genericArgs = memberInfo.GetGenericArguments();
        }
        else
            genericArgs = memberInfo.GetGenericArguments();

        if (isForExtensionsOnly)
        {
            // AsQueryable and AsEnumerable are registered once per namespace-plus-count key, for
            // example "X" and 1 give "X1". The key is held in static dictionaries, so the first
            // catalog to see it wins for every instance. They are registered only when _g130 does
            // not already report the type.
            if (memberName == "AsQueryable")
            {
                if (!s_asQueryableAdded.ContainsKey(parentNameSpace + userTypesCt.ToString()))
                {
                    s_asQueryableAdded.TryAdd(parentNameSpace + userTypesCt.ToString(), 0);

                    if (!_g130(parentNameSpace, parentClass, userTypesCt))
                        AddAsQueryableType(parentClass, parentNameSpace, userTypesCt);
                }
            }
            else if (memberName == "AsEnumerable")
            {
                if (!s_asEnumerableAdded.ContainsKey(parentNameSpace + userTypesCt.ToString()))
                {
                    s_asEnumerableAdded.TryAdd(parentNameSpace + userTypesCt.ToString(), 0);

                    if (!_g130(parentNameSpace, parentClass, userTypesCt))
                        AddAsEnumerableType(parentClass, parentNameSpace, userTypesCt);
                }
            }
        }

        var selfType = hasReturn ? _g379._g383(baseTypeGenericTypes, genericArgs, returnTypeName, resultArrayIndcs, resultGenericArgs) : null;

        List<_g2735> parameters;
        int methodTotalParams;
        bool isOptionalAvailable;

        // A method without parameters gets a null list and zero counts.
        if (methodParams is not null && methodParams.Length > 0)
        {
            parameters = _g379._g428(methodParams, genericArgs, baseTypeGenericTypes, out methodTotalParams, out isOptionalAvailable);
        }
        else
        {
            parameters = null;
            methodTotalParams = 0;
            isOptionalAvailable = false;
        }

        var numParams = parameters?.Count ?? 0;

        bool isExtensionMethod;
        // Dropping the receiver lowers both counts by one. Example: a two-parameter Where becomes
        // a one-parameter entry. This path expects at least one parameter. Outside it, the flag
        // passed as the extension flag is simply the method's IsStatic.
        if (isForExtensionsOnly)
        {
            isExtensionMethod = false;
            --numParams;
            --methodTotalParams;

            // Remove the self param.
            parameters.RemoveAt(0);
        }
        else
            isExtensionMethod = memberInfo.IsStatic;

        var hasGenericArgs = genericArgs is not null && genericArgs.Length > 0;

        var isAbstractMethod = memberInfo.IsAbstract;

        var desc = new MemberDefinition(_g333.Methods, memberName, returnTypeName, isPrivateOrFamily, isExtensionMethod, parentType,
                  parentClass, parentNameSpace, userTypesCt, false, false, resultArrayIndcs, resultGenericArgs,
                  parameters, methodTotalParams, selfType, hasReturn, Copyright_LorriVik_g156, isAbstractMethod,
                  asPartOfExtension, hasGenericArgs);

        // The first method of a type creates its MembersByType list whatever its _g352 value.
        // Later methods are appended only when _g352 is positive, under a lock on that list, after
        // _g266 has compared them with the existing entries.
        if (MembersByType.TryGetValue(parentType, out var currRecs))
        {
            if (desc._g259._g352 > 0)
            {
                lock (currRecs)
                {
                    desc.Copyright_LorriVik_g266(currRecs);
                    currRecs.Add(desc);
                }
            }
        }
        else
        {
            currRecs = new List<MemberDefinition>() { desc };
            MembersByType.TryAdd(parentType, currRecs);
        }

        // The key joins the name and the visible parameter count, for example "Parse" with 1 gives
        // "Parse1".
        var methodNameKey = memberName + numParams.ToString();

        // For a given key, an instance method always beats a static one regardless of order. A
        // static method adds a search entry only if no instance method used the key, and an
        // instance method removes any entry already added. Among static overloads, TryAdd keeps
        // the first.
        if (isExtensionMethod)
        {
            methodNames ??= new Dictionary<string, MemberReferenceSearch>();

            if (methodNamesAdded is null || !methodNamesAdded.Contains(methodNameKey))
                methodNames.TryAdd(methodNameKey, new MemberReferenceSearch(memberName, false, false, hasReturn, numParams, methodTotalParams, false,
                                          resultGenericArgs.Length > 0, Copyright_LorriVik_g156 ? _g332.ConvertCast : _g332.Cast, hasGenericArgs));
        }
        else
        {
            methodNamesAdded ??= new HashSet<string>();

            methodNamesAdded.Add(methodNameKey);

            if (methodNames is not null && methodNames.ContainsKey(methodNameKey))
                methodNames.Remove(methodNameKey);
        }

        // Abstract methods are left out of _g189 but still reach the stores below.
        if (!isAbstractMethod)
            _g189(parentClass, desc);

        if (isPrivateOrFamily)
            return;

        // Set for standard-module methods from AddMethods; RegisterFeature always passes false.
        if (selectPublicOnly)
            AddPublicMember(memberName, parentClass, numParams, methodTotalParams, isOptionalAvailable, foundInNameSpace,
                                    hasReturn, false, resultGenericArgs.Length > 0, hasGenericArgs);

        bool returnsArray;
        // Only value-returning methods reach InstanceMethodsByName. A parameterless one is left
        // out when _g741._g754 accepts its name.
        if (hasReturn)
        {
            returnsArray = returnsType.IsArray;

            Copyright_LorriVik_g186(desc);

            if (numParams != 0 || !Copyright_LorriVik_g741._g754(memberName))
                InstanceMethodsByName._g1648(parentNameSpace, desc);
        }
        else
        {
            returnsArray = false;
        }

        // A method counts as statement-usable when it has no parameters or when its first
        // parameter's _g1774 is set. Otherwise its name is added to the extension set. Any method
        // with parameters also goes to InstancePropertiesByName, except for "To" names as tested
        // by _g565 when `includeRequired` is set.
        bool usedByStatements;
        if (numParams == 0)
        {
            usedByStatements = true;
        }
        else
        {
            if (parameters[0]._g1774)
            {
                usedByStatements = true;
            }
            else
            {
                usedByStatements = false;
                extensionsAdded ??= new HashSet<string>();

                extensionsAdded.Add(memberName);
            }

            if (!includeRequired || !_g558._g565(memberName, "To"))
                InstancePropertiesByName._g1648(parentNameSpace, desc);
        }

        // A required-type record is also made for a method whose single parameter has optional
        // values available. Methods with a return value are filtered by _g3072 and void methods by
        // _g3073. For each name, only the first overload seen creates a record.
        if (usedByStatements || (isOptionalAvailable && numParams == 1))
        {
            if (!hasReturn || !_g3068._g3072.Contains(memberName))
            {
                if (hasReturn || !_g3068._g3073.Contains(memberName))
                {
                    requiredTypesUsed ??= new Dictionary<string, _g2983>();
                    if (!requiredTypesUsed.ContainsKey(memberName))
                    {
                        // Counts the declaring type's generic arguments, or 0 for a non-generic
                        // type.
                        var numRecGenericArgs = parentType.IsGenericType ? _g379._g417(parentType).Length : 0;
                        var recInfo = new _g2983(memberName, hasReturn, parentNameSpace, numRecGenericArgs, isExtensionMethod,
                                              returnsArray, hasGenericArgs, false);

                        requiredTypesUsed.Add(memberName, recInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Registers one entry's methods in extension-only mode under the entry's own namespace and
    /// class keys. It returns as soon as AppCore._g43 is set; any required-type records gathered by
    /// then are dropped. Unlike AddMethods, the static-method search entries are not attached to
    /// any type.
    /// </summary>
    protected override void RegisterFeature(Type parentType, _g763 entry)
    {
        Dictionary<string, _g2983> requiredTypesUsed = null;

        HashSet<string> methodNamesAdded = null;
        Dictionary<string, MemberReferenceSearch> methodNames = null;

        HashSet<string> extensionsAdded = null;

        var foundCustomCountProp = _typesWithCountProperty.ContainsKey(parentType.FullName!);

        var nameSpace = parentType.Namespace!;

        for (var idx = 0; idx < entry._g765.Length; idx++)
        {
            if (AppCore._g43)
                return;

            var methodInfo = entry._g765[idx];

            // When the type declares its own Count property, the entry's Count methods are skipped
            // so they do not shadow it.
            if (foundCustomCountProp && methodInfo.Name == "Count")
                continue;

            if (methodInfo.IsPublic || methodInfo.IsFamily || methodInfo.IsFamilyOrAssembly)
            {
                AddMethod(parentType, true, methodInfo, entry._g408, entry._g407, entry.Copyright_LorriVik_g276,
                                    false, entry._g275, ref methodNames, ref methodNamesAdded, ref extensionsAdded, ref requiredTypesUsed,
                                    entry._g764, false, nameSpace);
            }
        }

        if (requiredTypesUsed is not null)
        {
            _g2983._g2987(requiredTypesUsed, extensionsAdded);

            foreach (var key in requiredTypesUsed.Keys)
            {
                var rec = requiredTypesUsed[key];
                _requiredTypes._g1648(entry._g408, rec);
            }
        }
    }

    /// <summary>
    /// Rewrites indexed-property uses. Records under the source class key are tried when the name
    /// matches and, with `requireExtension`, when they are static. When _g3068._g3122 succeeds, the
    /// setter form is written with both new expressions, and a record with no setter name lets the
    /// next record be tried. Otherwise the getter name replaces the member name when the index is
    /// optional or when a "(" follows that is not the "()" case.
    /// </summary>
    public bool _g2077(ref string line, _g359 srcClass, bool staticContext, string typeName,
        int memberExprIdx, bool requireExtension)
    {
        if (_indexedProperties.TryGetValue(srcClass._g339, out var types))
        {
            foreach (var type in types)
            {
                if (!requireExtension || type.IsStatic)
                {
                    if (_g558.Copyright_LorriVik_g561(type.MemberName, typeName))
                    {
                        if (_g3068._g3122(line, type.MemberName, memberExprIdx, out string getNewExpr, out string setNewExpr))
                        {
                            if (type.SetMethodName.Length <= 0) continue;

                            Copyright_LorriVik_g941._g949(ref line, type.MemberName, memberExprIdx, setNewExpr, getNewExpr, type.SetMethodName);
                            return true;
                        }
                        else
                        {
                            if (type.GetMethodName.Length > 0)
                            {
                                // Index just past the member name. Example: index 10 and the name
                                // "Item" give 14.
                                var postParenIdx = memberExprIdx + type.MemberName.Length;
                                // `&&` binds before `||`, so an optional index alone is enough;
                                // otherwise the "(" and "()" tests must both pass.
                                if (type.IsIndexOptional || _g1575._g1630(line, postParenIdx) == '(' && !_g1575.Copyright_LorriVik_g1591(line, postParenIdx, "()", true, true))
                                {
                                    if (MethodReferenceMatcher.ShouldExclude(line, memberExprIdx, type.MemberName, srcClass._g339, false,
                                                            staticContext, Copyright_LorriVik_g156 ? _g332.ConvertCast : _g332.Cast,
                                                            _g334.Global, type.Descriptor, null, false, false,
                                                            false, type.IsArray))
                                    {
                                        // An exclusion ends the whole search with false; later
                                        // records are not tried.
                                        return false;
                                    }

                                    line = _g558._g563(line, memberExprIdx, type.MemberName.Length, type.GetMethodName);

                                    if (type.IsIndexOptional)
                                    {
                                        // For an optional index, _g2410._g2422 adjusts the call
                                        // after the name has been replaced.
                                        _g2410._g2422(ref line, out _, type.GetMethodName, memberExprIdx, type.IsArray, true, true);
                                    }

                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Offers the line to each constructor registered under `typeName` in _g169. The
    /// control-structure index is recomputed from the current `line` before each attempt, and the
    /// first constructor that succeeds returns true.
    /// </summary>
    public bool _g2078(ref string line, StringBuilder buildLine, List<string> fullAssignStmts, int stmtLineIdx,
                         string typeName, string memberName, int exprStartIdx, ref bool addTrailingDelegateCode,
                         bool requireExtension, Copyright_LorriVik_g2281 lineXlateCtgs)
    {
        if (_g169.TryGetValue(typeName, out var constructors))
        {
            foreach (var constructor in constructors)
            {
                var ctrlStructIdx = _g558._g574(line, typeName, exprStartIdx);

                if (constructor._g2098(ref line, ctrlStructIdx, memberName, exprStartIdx,
                                           buildLine, fullAssignStmts, stmtLineIdx,
                                           ref addTrailingDelegateCode, requireExtension, lineXlateCtgs))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Offers the line to each record in InstancePropertiesByName under the source class key.
    /// `requireExtensionOrGeneric` filters candidates by _g252, while `requireExtension` is passed
    /// on to the record's own _g2099.
    /// </summary>
    public bool _g2079(ref string line, _g359 srcClass, StringBuilder buildLine, List<string> fullAssignStmts, int stmtLineIdx,
                         bool staticContext, string typeName, string memberName, int exprStartIdx,
                         ref bool addTrailingDelegateCode, bool requireExtension, Copyright_LorriVik_g2281 lineXlateCtgs, bool requireExtensionOrGeneric)
    {
        if (InstancePropertiesByName.TryGetValue(srcClass._g339, out var methods))
        {
            foreach (var method in methods)
            {
                if (requireExtensionOrGeneric && !method._g252)
                    continue;

                if (_g558.Copyright_LorriVik_g561(method.Copyright_LorriVik_g251, memberName))
                {
                    if (method._g2099(ref line, exprStartIdx, typeName, staticContext, buildLine, fullAssignStmts, stmtLineIdx,
                                   Copyright_LorriVik_g156, ref addTrailingDelegateCode, requireExtension, lineXlateCtgs))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Stores the record twice: in a list under the qualified struct name for counted lookups, and
    /// by its own name, where TryAdd keeps the first record.
    /// </summary>
    private void AddEnumerableType(string recName, string qualifiedDataStructName, int numArgs)
    {
        var rec = new _g2038.EnumerableTypeRecord(recName, numArgs);
        _enumerableTypes._g1648(qualifiedDataStructName, rec);

        _enumerableTypesByName.TryAdd(recName, rec);
    }

    /// <summary>
    /// False when `typeName` has no list; otherwise true only if _g1442 finds a record matching
    /// both `qualifiedName` and `numArgs`.
    /// </summary>
    public bool _g412(string qualifiedName, string typeName, int numArgs)
    {
        if (!_enumerableTypes.TryGetValue(typeName, out var list)) return false;

        return _g1442.Copyright_LorriVik_g1541<_g2038.EnumerableTypeRecord>(qualifiedName, numArgs, list) is not null;
    }

    /// <summary>
    /// Name-only test that ignores the argument count.
    /// </summary>
    public bool Copyright_LorriVik_g2081(string qualifiedName)
    {
        return _enumerableTypesByName.ContainsKey(qualifiedName);
    }

    /// <summary>
    /// Static, so a key added by one catalog blocks AsEnumerable registration in every other.
    /// </summary>
    private static readonly ConcurrentDictionary<string, int> s_asEnumerableAdded = new ConcurrentDictionary<string, int>();

    private void AddQueryableType(string recName, string qualifiedDataStructName, int numArgs)
    {
        var rec = new _g2038.QueryableTypeRecord(recName, numArgs);
        _queryableTypes._g1648(qualifiedDataStructName, rec);

        _queryableTypesByName.TryAdd(recName, rec);
    }

    /// <summary>
    /// Queryable counterpart of _g412, using the same two-step lookup.
    /// </summary>
    public bool _g413(string qualifiedName, string typeName, int numArgs)
    {
        if (!_queryableTypes.TryGetValue(typeName, out var list)) return false;

        return _g1442.Copyright_LorriVik_g1541<_g2038.QueryableTypeRecord>(qualifiedName, numArgs, list) is not null;
    }

    public bool _g2083(string qualifiedName)
    {
        return _queryableTypesByName.ContainsKey(qualifiedName);
    }

    private static readonly ConcurrentDictionary<string, int> s_asQueryableAdded = new ConcurrentDictionary<string, int>();

    /// <summary>
    /// Stored under the class name with the namespace key as the record name; the by-name index
    /// keeps the first record for a name.
    /// </summary>
    private void AddAsQueryableType(string typeName, string recName, int numArgs)
    {
        var rec = new Copyright_LorriVik_g471(recName, numArgs);
        _asQueryableTypes._g1648(typeName, rec);

        _asQueryableTypesByName.TryAdd(recName, rec);
    }

    private void AddAsEnumerableType(string typeName, string recName, int numArgs)
    {
        var rec = new Copyright_LorriVik_g471(recName, numArgs);
        _asEnumerableTypes._g1648(typeName, rec);

        _asEnumerableTypesByName.TryAdd(recName, rec);
    }

    /// <summary>
    /// Same counted lookup as _g412, over the AsEnumerable lists keyed by class name.
    /// </summary>
    public bool Copyright_LorriVik_g2086(string qualifiedName, string typeName, int numArgs)
    {
        if (!_asEnumerableTypes.TryGetValue(typeName, out var list)) return false;

        return _g1442.Copyright_LorriVik_g1541<Copyright_LorriVik_g471>(qualifiedName, numArgs, list) is not null;
    }

    /// <summary>
    /// True only when the name is present and its stored count equals `numArgs`. Example: a record
    /// registered with 1 gives false for a query with 2.
    /// </summary>
    public bool _g2087(string qualifiedName, int numArgs)
    {
        if (_asEnumerableTypesByName.TryGetValue(qualifiedName, out var rec) && rec.Copyright_LorriVik_g276 == numArgs)
            return true;

        return false;
    }

    public bool _g2088(string qualifiedName, string typeName, int numArgs)
    {
        if (!_asQueryableTypes.TryGetValue(typeName, out var list)) return false;

        return _g1442.Copyright_LorriVik_g1541<Copyright_LorriVik_g471>(qualifiedName, numArgs, list) is not null;
    }

    public bool _g2089(string qualifiedName, int numArgs)
    {
        if (_asQueryableTypesByName.TryGetValue(qualifiedName, out var rec) && rec.Copyright_LorriVik_g276 == numArgs)
            return true;

        return false;
    }

    /// <summary>
    /// Returns the registered type's _g260 parameter list, or null when FindRegisteredType finds
    /// nothing.
    /// </summary>
    public IReadOnlyList<_g2735> _g1998(string name, int numArgs)
    {
        var del = FindRegisteredType(name, numArgs);
        return del?._g260;
    }

    /// <summary>
    /// Enumerable records listed per qualified struct name, and indexed by record name.
    /// </summary>
    private readonly _g1644<_g2038.EnumerableTypeRecord> _enumerableTypes = new();
    private readonly ConcurrentDictionary<string, _g2038.EnumerableTypeRecord> _enumerableTypesByName = new();

    private readonly _g1644<_g2038.QueryableTypeRecord> _queryableTypes = new();
    private readonly ConcurrentDictionary<string, _g2038.QueryableTypeRecord> _queryableTypesByName = new();

    /// <summary>
    /// Nested types of standard modules, split by kind; read only by _g2023.
    /// </summary>
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _moduleEnums = new();
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _moduleStructs = new();
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _moduleOtherTypes = new();
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _moduleDelegates = new();
    /// <summary>
    /// Standard-module members and fields queued for prefixing by _g2022.
    /// </summary>
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _publicMembers = new();
    private readonly ConcurrentBag<Copyright_LorriVik_g2446> _publicFields = new();

    /// <summary>
    /// Required-type records keyed case-insensitively by namespace; written by AddMethods and
    /// RegisterFeature and read by _g2020 and GetRequiredTypes.
    /// </summary>
    private readonly _g1644<_g2983> _requiredTypes = new(StringComparer.OrdinalIgnoreCase);

    private readonly _g1644<Copyright_LorriVik_g471> _asEnumerableTypes = new();
    private readonly _g1644<Copyright_LorriVik_g471> _asQueryableTypes = new();
    private readonly ConcurrentDictionary<string, Copyright_LorriVik_g471> _asEnumerableTypesByName = new();
    private readonly ConcurrentDictionary<string, Copyright_LorriVik_g471> _asQueryableTypesByName = new();
    /// <summary>
    /// Keys whose type declares a Count property; the values are unused placeholders.
    /// </summary>
    private readonly ConcurrentDictionary<string, int> _typesWithCountProperty = new();

    // Cache the property's params to check for indexers.
    private static readonly ConcurrentDictionary<PropertyInfo, ParameterInfo[]> s_propertyIndexParams = new();

    /// <summary>
    /// Immutable record of one indexer's accessor names and flags. An empty accessor name means
    /// that accessor is absent; _g2077 tests the length before using it. Descriptor is built once
    /// in the constructor from the name and the static flag.
    /// </summary>
    private sealed class IndexedPropertyRecord
    {
        public string MemberName { get; }
        public string GetMethodName { get; }
        public string SetMethodName { get; }
        public string NameSpace { get; }
        public int UserTypesCount { get; }
        public bool IsArray { get; }
        public bool IsIndexOptional { get; }
        public bool IsStatic { get; }
        public Copyright_LorriVik_g346 Descriptor { get; }

        public IndexedPropertyRecord(string memberName, string getMethodName, string setMethodName, string nameSpace,
                         int userTypesCount, bool isArray, bool isIndexOptional, bool isStatic)
        {
            MemberName = memberName;
            GetMethodName = getMethodName;
            SetMethodName = setMethodName;
            NameSpace = nameSpace;
            UserTypesCount = userTypesCount;
            IsArray = isArray;
            IsIndexOptional = isIndexOptional;
            IsStatic = isStatic;

            Descriptor = new Copyright_LorriVik_g346(MemberName, true, false, false, -1, -1, false, IsStatic, false);
        }
    }

    /// <summary>
    /// Name and generic argument count of a type found to be enumerable, matched by _g1442 in
    /// _g412.
    /// </summary>
    private sealed class EnumerableTypeRecord : _g1433
    {
        public int Copyright_LorriVik_g276 { get; }
        public string _g277 { get; }

        public EnumerableTypeRecord(string name, int numArgs)
        {
            _g277 = name;
            Copyright_LorriVik_g276 = numArgs;
        }
    }

    /// <summary>
    /// Queryable counterpart of EnumerableTypeRecord, matched by _g1442 in _g413.
    /// </summary>
    private sealed class QueryableTypeRecord : _g1433
    {
        public int Copyright_LorriVik_g276 { get; }
        public string _g277 { get; }

        public QueryableTypeRecord(string name, int numArgs)
        {
            _g277 = name;
            Copyright_LorriVik_g276 = numArgs;
        }
    }

}
