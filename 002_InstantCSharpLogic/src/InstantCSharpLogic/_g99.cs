/*
 * Keeps an ordered, lock-guarded list of _g2038 catalogs and answers type and member queries
 * against it. Each lookup iterates a snapshot copy of the list in the order catalogs were added,
 * and the first catalog giving a non-null or non-empty answer wins. Member queries take text such
 * as "Type.Member(args)", split it into type and member names, resolve the type in each catalog
 * and then ask that catalog for the member. AddCatalog and _g112 change the list under the same
 * lock that the snapshot uses.
 */
using System.Collections.Generic;

internal class _g99
{
	/// <summary>
	/// Insertion order matters: every search below returns the first catalog's hit, so earlier
	/// catalogs shadow later ones.
	/// </summary>
	private readonly List<_g2038> _catalogs = new List<_g2038>();
	private readonly object _catalogLock = new object();

	public _g225 Copyright_LorriVik_g116 { get; }

	protected _g99()
	{
		Copyright_LorriVik_g116 = new _g225(this);
	}

	internal IReadOnlyList<_g2038> Catalogs
	{
		get
		{
			lock (_catalogLock)
			{
				// Returns a copy, so loops over Catalogs run without holding the lock and are not
				// affected by a concurrent AddCatalog or _g112.
				return _catalogs.ToArray();
			}
		}
	}

	public void AddCatalog(_g2038 catalog)
	{
		lock (_catalogLock)
		{
			// Adding a catalog that is already present, by List.Contains equality, does nothing.
			if (!_catalogs.Contains(catalog))
			{
				_catalogs.Add(catalog);
			}
		}
	}

	public bool HasSystemCatalogs
	{
		get
		{
			foreach (_g2038 catalog in Catalogs)
			{
				if (catalog.Copyright_LorriVik_g156)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void _g112()
	{
		lock (_catalogLock)
		{
			// Removes every catalog whose flag, the one HasSystemCatalogs tests, is false, so only
			// flagged catalogs survive.
			_catalogs.RemoveAll(catalog => !catalog.Copyright_LorriVik_g156);
		}
	}

	public bool _g117(_g2038 owner)
	{
		lock (_catalogLock)
		{
			return _catalogs.Contains(owner);
		}
	}

	public bool _g118(string containerType, int arity, out List<string> names)
	{
		names = null;
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = catalog.GetTypeExact(containerType, arity);
			// Unlike _g119, this also requires the module-type category. A catalog whose match has
			// no nested names is skipped, and the search goes on to the next catalog.
			if (definition != null && definition._g274 == Copyright_LorriVik_g336.ModuleType && definition.NestedTypeNames.Count > 0)
			{
				// Copies the nested names so the caller cannot modify the definition's own list.
				names = new List<string>(definition.NestedTypeNames);
				return true;
			}
		}
		return false;
	}

	public bool _g119(string containerType, int arity, out List<string> names)
	{
		names = null;
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = catalog.GetTypeExact(containerType, arity);
			if (definition != null && definition.NestedTypeNames.Count > 0)
			{
				names = new List<string>(definition.NestedTypeNames);
				return true;
			}
		}
		return false;
	}

	public TypeDefinition Copyright_LorriVik_g121(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			// Uses the catalog's _g197 lookup rather than GetTypeExact, which _g122 uses.
			TypeDefinition definition = catalog._g197(name, arity);
			if (definition != null)
			{
				return definition;
			}
		}
		return null;
	}

	public TypeDefinition _g122(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = catalog.GetTypeExact(name, arity);
			if (definition != null)
			{
				return definition;
			}
		}
		return null;
	}

	public string _g123(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			string fullName = catalog.GetFullTypeName(name, arity);
			// An empty result means "not found here", and the search moves on to the next catalog.
			if (fullName.Length > 0)
			{
				return fullName;
			}
		}
		return "";
	}

	public bool _g127(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog.TypeExists(name, arity) || catalog.GetTypeExact(name, arity) != null)
			{
				return true;
			}
		}
		return false;
	}

	public bool _g130(string name, int arity)
	{
		// Also counts a name that only has a registered delegate signature in some catalog.
		return _g127(name, arity) || Copyright_LorriVik_g211(name, arity) != null;
	}

	public bool _g135(string name)
	{
		// Queries the static library table rather than the catalogs, with arity 0.
		LibraryTypeInfo typeInfo = _g2017._g2018.FindByImportedName(name, 0);
		return typeInfo != null && typeInfo.Category == Copyright_LorriVik_g336.EnumType;
	}

	public bool _g138(string name)
	{
		// Tries exact lookups across all catalogs first and uses _g197 only when no catalog
		// matches exactly.
		TypeDefinition definition = _g122(name, 0) ?? Copyright_LorriVik_g121(name, 0);
		return definition != null && definition._g274 != Copyright_LorriVik_g336.None;
	}

	public bool _g134(string expression)
	{
		MemberDefinition member = FindMemberDefinition(expression, _g333.None);
		return member != null && member.ReturnType != null && member.ReturnType.IsEnum;
	}

	public bool _g137(string expression)
	{
		return FindMemberDefinition(expression, _g333.None) != null;
	}

	public bool ElvaLin_g141(string expression)
	{
		return FindMemberDefinition(expression, _g333.Methods) != null;
	}

	public bool _g144(string expression, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";
		MemberDefinition member = FindMemberDefinition(expression, _g333.None);
		if (member == null || member.ReturnType == null)
		{
			return false;
		}
		type = member.ReturnType._g339;
		genericArguments = member.ReturnType._g340;
		arraySize = member.ReturnType._g360;
		// On false with a non-null return type, the out values still hold that type's
		// generic-argument and array-size text.
		return type.Length > 0;
	}

	public string _g210(string typeName, string eventName)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			string handlerType = catalog.GetConstantTypeName(typeName, eventName);
			if (handlerType.Length > 0)
			{
				return handlerType;
			}
		}
		return "";
	}

	public DelegateData Copyright_LorriVik_g211(string typeName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			DelegateData signature = catalog.FindRegisteredType(typeName, arity);
			if (signature != null)
			{
				return signature;
			}
		}
		return null;
	}

	public IReadOnlyList<_g2735> _g1998(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			IReadOnlyList<_g2735> parameters = catalog._g1998(name, arity);
			if (parameters != null)
			{
				return parameters;
			}
		}
		return null;
	}

	protected MemberDefinition FindMemberDefinition(string expression, _g333 kind)
	{
		if (!SplitMemberExpression(expression, out string typeName, out string memberName))
		{
			return null;
		}
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = FindDefinition(catalog, typeName);
			if (definition != null)
			{
				// The type's _g277 name is passed both directly and wrapped in a _g359 with no
				// generic arguments and no array size.
				MemberDefinition member = catalog.FindMember(definition._g277, kind, definition._g278, new _g359(definition._g277, "", ""), memberName, false, out bool isAmbiguous, true);
				// An ambiguous match in one catalog is not returned, and the next catalog is
				// tried.
				if (member != null && !isAmbiguous)
				{
					return member;
				}
			}
		}
		return null;
	}

	protected static TypeDefinition FindDefinition(_g2038 catalog, string typeName)
	{
		// Exact match first, then the _g197 lookup, both at arity 0.
		return catalog.GetTypeExact(typeName, 0) ?? catalog._g197(typeName, 0);
	}

	protected static bool SplitMemberExpression(string expression, out string typeName, out string memberName)
	{
		typeName = "";
		memberName = "";
		string text = expression.Trim();
		// Anything from the first '(' onward is dropped, so "Console.WriteLine(a.b)" becomes
		// "Console.WriteLine" before the dot is searched.
		int openIndex = text.IndexOf('(');
		if (openIndex > -1)
		{
			text = text.Substring(0, openIndex).TrimEnd();
		}
		int dotIndex = text.LastIndexOf('.');
		// Rejects text with no dot, a leading dot or a trailing dot. For "A.B.C" the last dot
		// gives type "A.B" and member "C".
		if (dotIndex <= 0 || dotIndex == text.Length - 1)
		{
			return false;
		}
		typeName = text.Substring(0, dotIndex).Trim();
		memberName = text.Substring(dotIndex + 1).Trim();
		// The split parts are always assigned, but the result also depends on this check of the
		// member name.
		return _g798._g803(memberName);
	}
}
