/*
 * Abstract symbol table that registers types by simple and full name, keeps methods, fields and
 * constructors per type, holds local variables and lists of public module members, and answers
 * lookups against all of them. Most member lookups walk GetCurrentTypeHierarchy, which is the
 * current type from _g2744._g2018._g1085 followed by its resolvable base chain, so results depend
 * on that current type being set first. Local variables hide public members and fields of the same
 * name. Reset clears every collection between inputs.
 */
using System.Collections.Generic;

internal abstract class _g1118
{
	/// <summary>
	/// FindVariable searches this list from last to first, so later entries win. Whenever the list
	/// is not empty, it also filters the public member lists.
	/// </summary>
	protected readonly List<_g2957> localVariables = new List<_g2957>();
	/// <summary>
	/// Keyed by the names that GetCurrentTypeHierarchy yields, so member lookups only see types on
	/// the current chain unless a caller searches every key.
	/// </summary>
	protected readonly Dictionary<string, List<_g2900>> methodsByType = new Dictionary<string, List<_g2900>>();
	protected readonly Dictionary<string, List<_g2957>> fieldsByType = new Dictionary<string, List<_g2957>>();
	protected readonly Dictionary<string, List<ConstructorData>> constructorsByType = new Dictionary<string, List<ConstructorData>>();
	/// <summary>
	/// One simple name can map to several types, for example ones that differ by container or
	/// generic count, so each key holds a list.
	/// </summary>
	protected readonly Dictionary<string, List<_g2919>> typesByName = new Dictionary<string, List<_g2919>>();
	private readonly Dictionary<string, List<_g2919>> typesByFullName = new Dictionary<string, List<_g2919>>();
	/// <summary>
	/// AddPublicType, AddPublicStructure and AddPublicDelegate also store into publicFields, so
	/// _g2023 treats those names like fields.
	/// </summary>
	private readonly List<Copyright_LorriVik_g2446> publicMethods = new List<Copyright_LorriVik_g2446>();
	private readonly List<Copyright_LorriVik_g2446> publicProperties = new List<Copyright_LorriVik_g2446>();
	private readonly List<Copyright_LorriVik_g2446> publicFields = new List<Copyright_LorriVik_g2446>();
	private readonly List<Copyright_LorriVik_g2446> publicEnumMembers = new List<Copyright_LorriVik_g2446>();

	/// <summary>
	/// Virtual so that derived tables can clear their own state as well. It must run before a new
	/// input is registered, or old symbols leak into lookups.
	/// </summary>
	public virtual void Reset()
	{
		localVariables.Clear();
		methodsByType.Clear();
		fieldsByType.Clear();
		constructorsByType.Clear();
		typesByName.Clear();
		typesByFullName.Clear();
		publicMethods.Clear();
		publicProperties.Clear();
		publicFields.Clear();
		publicEnumMembers.Clear();
	}

	public void AddPublicMethod(string name, string containerName, int parameterCount, int requiredParameterCount, bool hasParamArray, bool isFunction, bool isProperty, bool returnsArray, bool isGeneric)
	{
		var member = new Copyright_LorriVik_g2446(name, containerName, "", parameterCount, requiredParameterCount, hasParamArray, isFunction, isProperty, isGeneric, false);
		// The isProperty flag alone decides which list receives the entry.
		if (isProperty)
		{
			publicProperties.Add(member);
		}
		else
		{
			publicMethods.Add(member);
		}
	}

	public void AddPublicField(string name, string containerName, bool isArray)
	{
		publicFields.Add(new Copyright_LorriVik_g2446(name, containerName, "", false));
	}

	public void AddPublicEnum(string name, string containerName)
	{
		publicEnumMembers.Add(new Copyright_LorriVik_g2446(name, containerName, ""));
	}

	public void AddPublicType(string name, string containerName)
	{
		publicFields.Add(new Copyright_LorriVik_g2446(name, containerName, ""));
	}

	public void AddPublicStructure(string name, string containerName)
	{
		publicFields.Add(new Copyright_LorriVik_g2446(name, containerName, ""));
	}

	public void AddPublicDelegate(string name, string containerName)
	{
		publicFields.Add(new Copyright_LorriVik_g2446(name, containerName, ""));
	}

	public void _g2022(ref string line, bool afterAssignmentOnly)
	{
		// Nothing is rewritten when there are no public methods or properties. The lists passed on
		// have names shadowed by locals removed.
		if (publicMethods.Count > 0 || publicProperties.Count > 0)
		{
			UnusedUsingDirectivesToCSharp.AddClassNamePrefixes(NotHiddenByLocals(publicMethods), NotHiddenByLocals(publicProperties), ref line, afterAssignmentOnly);
		}
	}

	public void _g2023(ref string line, bool afterAssignmentOnly)
	{
		if (publicFields.Count > 0 || publicProperties.Count > 0 || publicMethods.Count > 0 || publicEnumMembers.Count > 0)
		{
			// Enum members are passed unfiltered, so locals never hide them here.
			UnusedUsingDirectivesToCSharp.CodeOptmizations(NotHiddenByLocals(publicFields), NotHiddenByLocals(publicProperties), NotHiddenByLocals(publicMethods), publicEnumMembers, ref line, afterAssignmentOnly);
		}
	}

	// a local variable or parameter hides a module member of the same name
	private List<Copyright_LorriVik_g2446> NotHiddenByLocals(List<Copyright_LorriVik_g2446> members)
	{
		// With no locals, the same list instance is returned. Otherwise FindAll builds a new list.
		return localVariables.Count == 0 ? members : members.FindAll(member => !_g1155(member._name));
	}

	/// <summary>
	/// Each type goes into both indexes. An entry that the list already Contains is not added
	/// again.
	/// </summary>
	public void AddType(string name, _g2919 type)
	{
		if (!typesByName.TryGetValue(name, out List<_g2919> named))
		{
			named = new List<_g2919>();
			typesByName.Add(name, named);
		}
		if (!named.Contains(type))
		{
			named.Add(type);
		}
		if (!typesByFullName.TryGetValue(type._g277, out List<_g2919> full))
		{
			full = new List<_g2919>();
			typesByFullName.Add(type._g277, full);
		}
		if (!full.Contains(type))
		{
			full.Add(type);
		}
	}

	public _g2919 _g1135
	{
		// Returns null when there is no current type name. Otherwise it returns the first type
		// registered under that full name, with any generic count.
		get
		{
			string currentType = _g2744._g2018._g1085;
			if (currentType.Length == 0)
			{
				return null;
			}
			return _g1138(currentType, -1);
		}
	}

	public _g2900 _g1167
	{
		// Returns null when there is no current method name. Otherwise it returns the first
		// same-named method found through the current type hierarchy.
		get
		{
			string methodName = _g2744._g2018.CurrentMethodName;
			if (methodName.Length == 0)
			{
				return null;
			}
			return _g1172(methodName);
		}
	}

	public _g2919 _g1138(string fullName, int arity)
	{
		// An arity of -1 accepts the first registered type. Any other value picks the first entry
		// whose count equals it.
		if (typesByFullName.TryGetValue(fullName, out List<_g2919> types))
		{
			foreach (_g2919 type in types)
			{
				if (arity == -1 || type.Copyright_LorriVik_g276 == arity)
				{
					return type;
				}
			}
		}
		return null;
	}

	public _g2919 _g1137(string name, int arity)
	{
		if (name.Length == 0)
		{
			return null;
		}
		// The full name is tried first. After that, the text after the last dot is used: "A.B.C"
		// looks up "C", and a name without a dot is used whole because LastIndexOf returns -1. A
		// separate helper then chooses among the candidates.
		_g2919 exact = _g1138(name, arity);
		if (exact != null)
		{
			return exact;
		}
		string simpleName = name.Substring(name.LastIndexOf('.') + 1);
		if (typesByName.TryGetValue(simpleName, out List<_g2919> candidates))
		{
			return _g1442.Copyright_LorriVik_g1541(name, arity, candidates);
		}
		return null;
	}

	/// <summary>
	/// These overloads only test existence. An arity of -1 means any generic count.
	/// </summary>
	public bool _g1139(string name, int arity)
	{
		return _g1137(name, arity) != null;
	}

	public bool _g1139(string name)
	{
		return _g1137(name, -1) != null;
	}

	public bool _g1139(string name, out _g2919 type)
	{
		type = _g1137(name, -1);
		return type != null;
	}

	public bool _g1139(string name, int arity, out _g2919 type)
	{
		type = _g1137(name, arity);
		return type != null;
	}

	public bool _g134(string expression)
	{
		return _g1152(expression, out string type, out string genericArguments, out string arraySize) && new _g2468(type, genericArguments, arraySize, false, new _g492(), false).IsEnum;
	}

	/// <summary>
	/// The count is checked again because the simple-name fallback may return a type without the
	/// exact-arity test.
	/// </summary>
	public bool _g138(string name)
	{
		_g2919 type = _g1137(name, 0);
		return type != null && type.Copyright_LorriVik_g276 == 0;
	}

	public bool _g144(string expression, out string type, out string genericArguments, out string arraySize)
	{
		return _g1152(expression, out type, out genericArguments, out arraySize);
	}

	public bool IsValueTypeName(string typeName, string genericArguments, string arraySuffix)
	{
		// Array types are never value types. Source types are value types only when their kind is
		// struct or enum. Other names are mapped through the imported library types before the
		// type description decides.
		if (arraySuffix.Length > 0)
		{
			return false;
		}
		_g2919 type = _g1137(typeName, genericArguments.Length > 0 ? _g780._g789(genericArguments) : 0);
		if (type != null)
		{
			return type._g274 == Copyright_LorriVik_g336.DotNetStructType || type._g274 == Copyright_LorriVik_g336.EnumType;
		}
		LibraryTypeInfo libraryType = _g2017._g2018.FindByImportedName(typeName, genericArguments.Length > 0 ? _g780._g789(genericArguments) : 0);
		return new _g359(libraryType != null ? libraryType.Name : typeName, genericArguments, arraySuffix).IsValueType;
	}

	public bool _g1145(string typeName, int arity, string baseTypeName, int baseArity)
	{
		// Only the bases are compared, never the starting type itself. For example, with C
		// deriving from B and B from A, asking whether C derives from A checks B and then A. The
		// visited set ends the walk on a cycle.
		_g2919 type = _g1137(typeName, arity);
		var visited = new HashSet<_g2919>();
		while (type != null && type.Copyright_LorriVik_g281 != null && visited.Add(type))
		{
			TypeNameReference baseType = type.Copyright_LorriVik_g281;
			if (baseType.GenericParameterCount == baseArity && (_g558.Copyright_LorriVik_g561(baseType.TypeName, baseTypeName) || _g1442._g1545(baseTypeName, baseType.TypeName)))
			{
				return true;
			}
			type = _g1137(baseType.TypeName, baseType.GenericParameterCount);
		}
		return false;
	}

	public bool _g1147(IReadOnlyList<_g2735> first, IReadOnlyList<_g2735> second)
	{
		// A null list counts as empty, so null and an empty list compare equal. Otherwise the
		// lists must match position by position on three fields.
		int firstCount = first == null ? 0 : first.Count;
		int secondCount = second == null ? 0 : second.Count;
		if (firstCount != secondCount)
		{
			return false;
		}
		for (int i = 0; i < firstCount; i++)
		{
			if (first[i]._g339 != second[i]._g339 || first[i]._g360 != second[i]._g360 || first[i].Copyright_LorriVik_g2496 != second[i].Copyright_LorriVik_g2496)
			{
				return false;
			}
		}
		return true;
	}

	public bool _g1152(string expression, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";
		string name = expression.Trim();
		bool hasArguments = false;
		// A trailing argument list is stripped. hasArguments is set only when its contents are
		// non-empty, and a parenthesis at index 0 is left in place.
		if (name.EndsWith(")"))
		{
			int openIndex = _g290.Copyright_LorriVik_g296(name, name.Length - 1);
			if (openIndex > 0)
			{
				hasArguments = _g290._g292(name, openIndex).Length > 0;
				name = name.Substring(0, openIndex).TrimEnd();
			}
		}
		int dotIndex = name.LastIndexOf('.');
		// When the text before the last dot resolves to an expression type, only the last segment
		// is looked up, and only among that type's members.
		ExpressionType qualifierType = dotIndex > 0 ? ExpressionAnalyzer.GetExpressionType(name.Substring(0, dotIndex), out bool _, true) : null;
		if (qualifierType != null)
		{
			name = name.Substring(dotIndex + 1);
		}
		if (name.Length == 0 || !_g798._g803(name))
		{
			return false;
		}
		// Qualified lookups skip constant fields. Unqualified lookups go through FindVariable,
		// which searches locals and then fields along the hierarchy.
		_g2957 variable = qualifierType == null ? FindVariable(name) : fieldsByType.GetValueOrDefault(qualifierType.TypeName)?.Find(field => !field.IsConstant && _g558.Copyright_LorriVik_g561(field._name, name));
		// A variable only supplies a type when no arguments were given.
		if (variable != null && variable.NameMatch != null && !hasArguments)
		{
			type = variable.NameMatch.TypeName;
			genericArguments = variable.NameMatch.GenericArguments;
			arraySize = variable.NameMatch.ArraySuffix;
			return type.Length > 0;
		}
		_g2900 method = qualifierType == null ? _g1172(name) : methodsByType.GetValueOrDefault(qualifierType.TypeName)?.Find(member => _g558.Copyright_LorriVik_g561(member.Definition._name, name));
		// A method matches with or without arguments, but arguments are accepted only when its
		// definition count is above zero.
		if (method != null && method.Signature != null && (!hasArguments || method.Definition._g352 > 0))
		{
			type = method.Signature.TypeName;
			genericArguments = method.Signature.GenericArguments;
			arraySize = method.Signature.ArraySuffix;
			return type.Length > 0;
		}
		return false;
	}

	public bool _g1155(string name)
	{
		// A linear scan using the shared name comparison. This is the test that decides whether a
		// local hides a member.
		for (int i = 0; i < localVariables.Count; i++)
		{
			if (_g558.Copyright_LorriVik_g561(localVariables[i]._name, name))
			{
				return true;
			}
		}
		return false;
	}

	public bool Copyright_LorriVik_g1161(string name)
	{
		return Copyright_LorriVik_g1161(name, out _g2957 _);
	}

	public bool _g1165(string name)
	{
		return _g1137(name, -1) != null;
	}

	public bool _g1169(string name, out string alternateName, out NameConflict kind)
	{
		_g2957 variable = FindVariable(name);
		if (variable != null && variable.CallKind != NameConflict.None)
		{
			// Only a variable whose conflict kind is not None reports a replacement. Otherwise the
			// out values are "" and None.
			alternateName = variable.ReplacementName;
			kind = variable.CallKind;
			return true;
		}
		alternateName = "";
		kind = NameConflict.None;
		return false;
	}

	public _g2900 _g1172(string name)
	{
		// The walk goes from the current type up through its bases, so a member on the derived
		// type is found before a base member with the same name.
		foreach (string typeName in GetCurrentTypeHierarchy())
		{
			if (methodsByType.TryGetValue(typeName, out List<_g2900> methods))
			{
				foreach (_g2900 method in methods)
				{
					if (_g558.Copyright_LorriVik_g561(method.Definition._name, name))
					{
						return method;
					}
				}
			}
		}
		return null;
	}

	public bool _g1173(string name)
	{
		_g2900 member = _g1172(name);
		return member != null && !member.Definition.IsProperty;
	}

	public bool _g1177(string name)
	{
		_g2900 member = _g1172(name);
		return member != null && member.Definition.IsProperty;
	}

	public bool _g1184(string name)
	{
		// Returns true when any registered full name begins with the name plus a dot, ignoring
		// case. For example, "Outer" matches "Outer.Inner".
		string prefix = name + ".";
		foreach (string fullName in typesByFullName.Keys)
		{
			if (fullName.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}

	public bool _g1185(string expression)
	{
		string name = expression.Trim();
		int openIndex = name.IndexOf('(');
		if (openIndex > -1)
		{
			name = name.Substring(0, openIndex).TrimEnd();
		}
		int dotIndex = name.LastIndexOf('.');
		// Only unqualified names, or names qualified by `this` or `base`, are examined. Any other
		// qualifier returns false.
		if (dotIndex > -1)
		{
			string qualifier = name.Substring(0, dotIndex);
			if (qualifier != "this" && qualifier != "base")
			{
				return false;
			}
			name = name.Substring(dotIndex + 1);
		}
		_g2900 member = _g1172(name);
		return member != null && member.Definition._g347;
	}

	public bool _g1194(string subject)
	{
		string name = subject.Trim();
		// Only the leading name up to the first dot or parenthesis is checked, so "x.y(1)" tests
		// "x".
		int stopIndex = name.IndexOfAny(new[] { '.', '(' });
		if (stopIndex > -1)
		{
			name = name.Substring(0, stopIndex);
		}
		if (name.Length == 0)
		{
			return false;
		}
		return FindVariable(name) != null || _g1172(name) != null;
	}

	public string Copyright_LorriVik_g1196(string name)
	{
		_g2957 variable = FindVariable(name);
		if (variable != null && variable.NameMatch != null)
		{
			return variable.NameMatch.TypeName;
		}
		return "";
	}

	public _g2900 _g1203(string name, bool searchAll, out bool isAmbiguous, out bool isHidden)
	{
		isAmbiguous = false;
		isHidden = false;
		_g2900 found = null;
		// With searchAll, every type with methods is scanned in dictionary order. Otherwise only
		// the current hierarchy is scanned.
		IEnumerable<string> typeNames = searchAll ? methodsByType.Keys : GetCurrentTypeHierarchy();
		foreach (string typeName in typeNames)
		{
			if (methodsByType.TryGetValue(typeName, out List<_g2900> methods))
			{
				foreach (_g2900 method in methods)
				{
					if (_g558.Copyright_LorriVik_g561(method.Definition._name, name))
					{
						// A match from another class name marks the result as ambiguous, while
						// overloads in the same class do not. The first match found is the one
						// returned.
						if (found != null && found != method && found.ClassName != method.ClassName)
						{
							isAmbiguous = true;
						}
						found ??= method;
					}
				}
			}
		}
		// The method is still returned when a local has the same name, but isHidden tells the
		// caller about the clash.
		if (found != null && _g1155(name))
		{
			isHidden = true;
		}
		return found;
	}

	public _g2957 FindVariable(string name)
	{
		return FindVariable(name, out bool _, out bool _);
	}

	public _g2957 FindVariable(string name, out bool exactMatch, out bool notIndexed)
	{
		exactMatch = false;
		notIndexed = true;
		string variableName = name.Trim();
		// A parenthesised suffix is stripped and notIndexed is cleared. For example, "a(1)" looks
		// up "a" with notIndexed false.
		int parenIndex = variableName.IndexOf('(');
		if (parenIndex > -1)
		{
			notIndexed = false;
			variableName = variableName.Substring(0, parenIndex).TrimEnd();
		}
		if (variableName.StartsWith("this."))
		{
			variableName = variableName.Substring("this.".Length);
		}
		for (int i = localVariables.Count - 1; i >= 0; i--)
		{
			if (_g558.Copyright_LorriVik_g561(localVariables[i]._name, variableName))
			{
				// exactMatch is true only when the stored name equals the searched text under ==,
				// which is separate from the helper match that found it.
				exactMatch = localVariables[i]._name == variableName;
				return localVariables[i];
			}
		}
		if (Copyright_LorriVik_g1161(variableName, out _g2957 field))
		{
			exactMatch = field._name == variableName;
			return field;
		}
		return null;
	}

	public bool Copyright_LorriVik_g1161(string name, out _g2957 field)
	{
		// The first same-named field along the current hierarchy wins, starting from the most
		// derived type.
		foreach (string typeName in GetCurrentTypeHierarchy())
		{
			if (fieldsByType.TryGetValue(typeName, out List<_g2957> fields))
			{
				foreach (_g2957 candidate in fields)
				{
					if (_g558.Copyright_LorriVik_g561(candidate._name, name))
					{
						field = candidate;
						return true;
					}
				}
			}
		}
		field = null;
		return false;
	}

	public IReadOnlyList<string> GetFieldNames(string typeName)
	{
		if (fieldsByType.TryGetValue(typeName, out List<_g2957> fields))
		{
			var names = new List<string>();
			foreach (_g2957 field in fields)
			{
				names.Add(field._name);
			}
			return names;
		}
		// An unknown type gives null, not an empty list.
		return null;
	}

	public IReadOnlyList<_g2900> GetMethods(string typeName)
	{
		if (methodsByType.TryGetValue(typeName, out List<_g2900> methods))
		{
			// The stored list itself is returned, so it reflects later additions.
			return methods;
		}
		return null;
	}

	public void AddDelegateType(int parameterCount, int requiredParameterCount, string name, string returnType, bool hasParamArray, IReadOnlyList<_g2735> parameters)
	{
		string currentType = _g2744._g2018._g1085;
		// Outside any type, the bare name is used as the full name. Nothing is registered when an
		// arity-0 type with that full name already exists.
		string fullName = currentType.Length > 0 ? currentType + "." + name : name;
		if (_g1138(fullName, 0) == null)
		{
			AddType(name, new _g2919(name, fullName, Copyright_LorriVik_g336._g389, false, "", null));
		}
	}

	protected IReadOnlyList<string> GetCurrentTypeHierarchy()
	{
		var typeNames = new List<string>();
		string currentType = _g2744._g2018._g1085;
		if (currentType.Length == 0)
		{
			// With no current type the result is empty, and every lookup that walks it finds
			// nothing.
			return typeNames;
		}
		typeNames.Add(currentType);
		_g2919 type = _g1138(currentType, -1);
		var visited = new HashSet<_g2919>();
		// Each base is resolved through _g1137 and added under its full name. The walk stops at
		// the first base that cannot be resolved, or on a cycle.
		while (type != null && type.Copyright_LorriVik_g281 != null && visited.Add(type))
		{
			_g2919 baseType = _g1137(type.Copyright_LorriVik_g281.TypeName, type.Copyright_LorriVik_g281.GenericParameterCount);
			if (baseType == null)
			{
				break;
			}
			typeNames.Add(baseType._g277);
			type = baseType;
		}
		return typeNames;
	}
	public bool TryGetType(string name, int arity, out SourceTypeInfo typeInfo)
	{
		_g2919 type = _g1137(name, arity);
		typeInfo = type == null ? null : new SourceTypeInfo(type);
		return typeInfo != null;
	}

	public IReadOnlyList<IndexerInfo> GetIndexers(string typeName, int arity)
	{
		// A type with no method list falls back to the default indexer stored on the type itself,
		// if there is one.
		if (!methodsByType.TryGetValue(typeName, out List<_g2900> methods))
		{
			IndexerInfo defaultIndexer = _g1138(typeName, -1)?.DefaultIndexer;
			return defaultIndexer == null ? null : new List<IndexerInfo> { defaultIndexer };
		}
		List<IndexerInfo> indexers = null;
		foreach (_g2900 method in methods)
		{
			// Only members with at least one parameter are collected, and only when they are
			// suppressed or named as the type's default property.
			if ((method.IsSuppressed || IsDefaultPropertyOf(typeName, method.Definition._name)) && method.Definition._g352 > 0)
			{
				indexers ??= new List<IndexerInfo>();
				string returnType = method.Signature == null ? "" : method.Signature.TypeName + method.Signature.GenericArguments + method.Signature.ArraySuffix;
				// Every entry shares the same Overloads list, so each one sees all the indexers
				// collected for the type.
				indexers.Add(new IndexerInfo(method.Definition._name, method.Definition._g352, method.Definition._g353, returnType, -1, method.Definition._g354, false, method._g260) { Overloads = indexers });
			}
		}
		return indexers;
	}

	public void CollectInheritedTypes(string typeName, int arity, HashSet<TypeNameReference> types)
	{
		_g2919 type = _g1137(typeName, arity);
		var visited = new HashSet<_g2919>();
		while (type != null && visited.Add(type))
		{
			// Each level contributes its implemented list and its base reference. A base that
			// cannot be resolved is still added before the walk ends.
			foreach (TypeNameReference implemented in type._g552)
			{
				types.Add(implemented);
			}
			if (type.Copyright_LorriVik_g281 == null)
			{
				break;
			}
			types.Add(type.Copyright_LorriVik_g281);
			type = _g1137(type.Copyright_LorriVik_g281.TypeName, type.Copyright_LorriVik_g281.GenericParameterCount);
		}
	}

	public void CollectRelatedTypes(string typeName, int arity, HashSet<TypeNameReference> types)
	{
		_g2919 type = _g1137(typeName, arity);
		if (type != null)
		{
			// Only the type's own implemented list is added. Bases are not walked.
			foreach (TypeNameReference implemented in type._g552)
			{
				types.Add(implemented);
			}
		}
	}

	public bool Implements(string typeName, int arity, string interfaceName)
	{
		var types = new HashSet<TypeNameReference>();
		_g2919 self = _g1137(typeName, arity);
		if (self != null)
		{
			// The type's own full name is included, so a type that is the named interface also
			// counts.
			types.Add(new TypeNameReference(self._g277, arity));
		}
		CollectInheritedTypes(typeName, arity, types);
		foreach (TypeNameReference type in types)
		{
			// A name matches by equality, or when one of two helpers accepts it, one given "."
			// plus the interface name.
			if (type.TypeName == interfaceName || _g558._g567(type.TypeName, "." + interfaceName) || _g1442._g1545(interfaceName, type.TypeName))
			{
				return true;
			}
		}
		return false;
	}
	public string GetReplacementName(string typeName, string memberName)
	{
		// Fields are checked before methods, and only a non-empty replacement counts. When nothing
		// is found, "" is returned.
		if (fieldsByType.TryGetValue(typeName, out List<_g2957> fields))
		{
			foreach (_g2957 field in fields)
			{
				if (_g558.Copyright_LorriVik_g561(field._name, memberName) && field.ReplacementName.Length > 0)
				{
					return field.ReplacementName;
				}
			}
		}
		if (methodsByType.TryGetValue(typeName, out List<_g2900> methods))
		{
			foreach (_g2900 method in methods)
			{
				if (_g558.Copyright_LorriVik_g561(method.Definition._name, memberName) && method.ReplacementName.Length > 0)
				{
					return method.ReplacementName;
				}
			}
		}
		return "";
	}
	public void AddDefaultProperty(string line, string name)
	{
		_g2919 type = _g1135;
		// Nothing is stored without a current type, or when the helper rejects the line. Otherwise
		// the parsed parameters become the type's default indexer.
		if (type != null && _g3068._g3090(line))
		{
			_g2820._g2018.ParseParameters(line, true, out _, out int parameterCount, out int requiredParameterCount, out List<_g2735> parameters, out bool hasParamArray);
			type.SetDefaultProperty(name, new IndexerInfo(name, parameterCount, requiredParameterCount, _g1989.Copyright_LorriVik_g2001(_g3068._g3102(line, out _)), -1, hasParamArray, false, parameters));
		}
	}

	private bool IsDefaultPropertyOf(string typeName, string name)
	{
		_g2919 type = _g1138(typeName, -1);
		// An empty default property name never matches.
		return type != null && type.DefaultPropertyName.Length > 0 && _g558.Copyright_LorriVik_g561(type.DefaultPropertyName, name);
	}
}
