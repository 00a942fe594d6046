using System.Collections.Generic;

internal abstract class Copyright_LorriVik_g551 : _g1433
{
	private readonly List<string> _memberNames = new List<string>();
	private readonly List<string> _nestedTypeNames = new List<string>();
	private readonly List<string> _initializers = new List<string>();
	private readonly List<AbstractMember> _abstractMembers = new List<AbstractMember>();
	private readonly List<AbstractMember> _implementedMembers = new List<AbstractMember>();
	private readonly List<string> _declaringFiles = new List<string>();
	private readonly List<string> _designerFields = new List<string>();

	public string _name { get; }
	public string _g277 { get; }
	public Copyright_LorriVik_g336 _g274 { get; }
	public int Copyright_LorriVik_g276 { get; }
	public IReadOnlyList<string> TypeParameters { get; }
	public TypeNameReference Copyright_LorriVik_g281 { get; private set; }
	public List<TypeNameReference> _g552 { get; } = new List<TypeNameReference>();
	public bool HasSharedConstructor { get; private set; }
	public bool HasParameterlessConstructor { get; private set; }
	public int ConstructorCount { get; private set; }

	protected string Copyright_LorriVik_g501
	{
		get
		{
			return _g277;
		}
	}

	/// <summary>
	/// The arity always equals TypeParameters.Count, and a null list becomes empty, giving arity 0.
	/// The first declaring file is taken from the current file state when the object is built.
	/// </summary>
	protected Copyright_LorriVik_g551(string name, string fullName, Copyright_LorriVik_g336 kind, IReadOnlyList<string> typeParameters)
	{
		_name = name;
		_g277 = fullName;
		_g274 = kind;
		TypeParameters = typeParameters ?? new List<string>();
		Copyright_LorriVik_g276 = TypeParameters.Count;
		AddDeclaringFile(_g2744._g2018._g523);
	}

	public int PartialPartCount
	{
		get
		{
			return _declaringFiles.Count;
		}
	}

	/// <summary>
	/// True when no file has been recorded, so a type with no declaring file counts as
	/// first-declared in any file.
	/// </summary>
	public bool IsDeclaredFirstIn(string fileName)
	{
		return _declaringFiles.Count == 0 || _declaringFiles[0] == fileName;
	}

	protected void AddDeclaringFile(string fileName)
	{
		// Empty file names are skipped and repeats ignored. PartialPartCount therefore counts
		// distinct non-empty files, and the first one added decides IsDeclaredFirstIn.
		if (fileName.Length > 0 && !_declaringFiles.Contains(fileName))
		{
			_declaringFiles.Add(fileName);
		}
	}

	public bool IsModule
	{
		get
		{
			return _g274 == Copyright_LorriVik_g336.ModuleType;
		}
	}

	public IReadOnlyList<string> Initializers
	{
		get
		{
			return _initializers;
		}
	}

	public void SetBaseType(string baseTypeName, int arity)
	{
		Copyright_LorriVik_g281 = new TypeNameReference(baseTypeName, arity);
	}

	public BaseTypeState BaseTypeState { get; private set; } = BaseTypeState.NotSet;

	public string DefaultPropertyName { get; private set; } = "";

	public IndexerInfo DefaultIndexer { get; private set; }

	public void SetDefaultProperty(string name, IndexerInfo indexer)
	{
		DefaultPropertyName = name;
		DefaultIndexer = indexer;
	}

	public void SetBaseType(Copyright_LorriVik_g551 baseType)
	{
		SetBaseType(baseType._g277, baseType.Copyright_LorriVik_g276);
	}

	public void AddConstructor(string line)
	{
		bool isShared = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1;
		AddConstructor(isShared, _g1575._g1614(line, _g1687._g1794 + " New()", 0, false) > -1);
	}

	public void SetBaseTypeName(string baseTypeName, string resolvedName, string genericArguments)
	{
		// A non-empty resolved name wins over the written one. Arity is 0 when there are no
		// generic arguments.
		SetBaseType(resolvedName.Length > 0 ? resolvedName : baseTypeName, genericArguments.Length > 0 ? _g780._g789(genericArguments) : 0);
	}

	public void MarkBaseTypeSet()
	{
		BaseTypeState = BaseTypeState.Set;
	}

	public void AddDesignerField(string name)
	{
		AddMemberName(name);
		if (!_designerFields.Contains(name))
		{
			_designerFields.Add(name);
		}
	}

	/// <summary>
	/// Only matches names stored in lowercase. The acquisition pass lowercases designer field names
	/// before adding them.
	/// </summary>
	public bool IsFieldInitializedInInitializeComponent(string name)
	{
		return _designerFields.Contains(name.ToLower());
	}

	public bool IsDesignerClass
	{
		get
		{
			// Matches any declaring file whose name contains ".Designer.", ignoring case, e.g.
			// "Form1.Designer.vb".
			return _declaringFiles.Exists(file => file.IndexOf(".Designer.", StringComparison.OrdinalIgnoreCase) > -1);
		}
	}

	public void AddInterfaceMember(string name)
	{
		_g549(name, true, _g332.UserCode, false);
	}

	public void AddMethodSignature(string line, string name)
	{
		// Only the two parameter counts are kept. HasParameters is true when there is at least one
		// parameter.
		_g2820._g2018.ParseParameters(line, false, out bool _, out int parameterCount, out int requiredParameterCount, out List<_g2735> _, out bool _);
		AddMemberName(name);
		_implementedMembers.Add(new AbstractMember(name, parameterCount > 0, parameterCount, requiredParameterCount, false, false));
	}

	/// <summary>
	/// Matches when the name compares equal and the argument count lies between required and total.
	/// Example: required 1 and total 3 accept 1, 2 or 3 arguments.
	/// </summary>
	public bool ImplementsMember(string name, int parameterCount)
	{
		foreach (AbstractMember member in _implementedMembers)
		{
			if (_g558.Copyright_LorriVik_g561(member.Name, name) && parameterCount >= member.RequiredParameterCount && parameterCount <= member.ParameterCount)
			{
				return true;
			}
		}
		return false;
	}

	public void AddInterface(string interfaceName, int arity)
	{
		// An interface with the same name and arity is added only once. The same name with a
		// different arity is a separate entry.
		foreach (TypeNameReference existing in _g552)
		{
			if (existing.TypeName == interfaceName && existing.GenericParameterCount == arity)
			{
				return;
			}
		}
		_g552.Add(new TypeNameReference(interfaceName, arity));
	}

	public void AddInterface(ImplementedInterface implemented)
	{
		AddInterface(implemented.ResolvedName.Length > 0 ? implemented.ResolvedName : implemented.TypeName, implemented.Arity);
	}

	public void AddNestedType(string name)
	{
		if (!_nestedTypeNames.Contains(name))
		{
			_nestedTypeNames.Add(name);
		}
	}

	/// <summary>
	/// Returns a copy, so callers can change the list without touching this type. Gives null and
	/// false when there are no nested types.
	/// </summary>
	public bool _g554(out List<string> nestedTypeNames)
	{
		if (_nestedTypeNames.Count > 0)
		{
			nestedTypeNames = new List<string>(_nestedTypeNames);
			return true;
		}
		nestedTypeNames = null;
		return false;
	}

	public bool HasMember(string name)
	{
		foreach (string memberName in _memberNames)
		{
			if (_g558.Copyright_LorriVik_g561(memberName, name))
			{
				return true;
			}
		}
		return false;
	}

	public void AddConstructor(bool isShared, bool isParameterless)
	{
		// A shared constructor only sets its flag. It is not counted and never marks the type as
		// having a parameterless constructor.
		if (isShared)
		{
			HasSharedConstructor = true;
			return;
		}
		ConstructorCount++;
		if (isParameterless)
		{
			HasParameterlessConstructor = true;
		}
	}

	public void AddMethodMember(string name, bool isProperty, bool hasGetter, bool hasSetter, bool isArray, _g332 origin, bool isAbstract, bool isDefault)
	{
		AddMemberName(name);
	}

	public void AddField(string name, bool isArray, _g332 origin, bool isAbstract)
	{
		AddMemberName(name);
	}

	public void AddAccessorMember(string name, bool isArray, _g332 origin, bool isAbstract)
	{
		AddMemberName(name);
	}

	private void AddMemberName(string name)
	{
		// Empty names are never stored, and a name HasMember already matches is not added again.
		if (name.Length > 0 && !HasMember(name))
		{
			_memberNames.Add(name);
		}
	}

	public void AddInitializer(string initializer, ConditionalCompilationTracker location)
	{
		_initializers.Add(initializer);
	}

	/// <summary>
	/// Modules refuse initializers here: the method returns false and stores nothing.
	/// </summary>
	public bool TryAddInitializer(string initializer)
	{
		if (IsModule)
		{
			return false;
		}
		_initializers.Add(initializer);
		return true;
	}

	public void _g548(string name, bool hasParameters, int parameterCount, int requiredParameterCount, bool hasParameterList, _g332 origin, bool isPrivate, bool isGeneric)
	{
		AddMemberName(name);
		_abstractMembers.Add(new AbstractMember(name, hasParameters, parameterCount, requiredParameterCount, isPrivate, isGeneric));
	}

	public void _g549(string name, bool hasParameterList, _g332 origin, bool isPrivate)
	{
		AddMemberName(name);
		// Always recorded with zero parameters, whatever hasParameterList says.
		_abstractMembers.Add(new AbstractMember(name, false, 0, 0, isPrivate, false));
	}

	public IReadOnlyList<string> GetAbstractMemberNames()
	{
		var names = new List<string>();
		foreach (AbstractMember member in _abstractMembers)
		{
			names.Add(member.Name);
		}
		return names;
	}

	private sealed class AbstractMember
	{
		public string Name { get; }
		public bool HasParameters { get; }
		public int ParameterCount { get; }
		public int RequiredParameterCount { get; }
		public bool IsPrivate { get; }
		public bool IsGeneric { get; }

		public AbstractMember(string name, bool hasParameters, int parameterCount, int requiredParameterCount, bool isPrivate, bool isGeneric)
		{
			Name = name;
			HasParameters = hasParameters;
			ParameterCount = parameterCount;
			RequiredParameterCount = requiredParameterCount;
			IsPrivate = isPrivate;
			IsGeneric = isGeneric;
		}
	}
}
