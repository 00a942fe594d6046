using System.Collections.Generic;
using System.Text;

internal sealed class _g2017 : _g99
{
	private delegate bool AccessConversion(_g2038 catalog, ref string line, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex);

	public static _g2017 _g2018 { get; } = new _g2017();

	private _g2017()
	{
	}

	public void _g2020(ref string line, bool isDeclaration, string currentTypeName)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2020(ref code, qualifierType, staticContext, qualifier, memberName, memberIndex, false));
	}

	public void Copyright_LorriVik_g2036(ref string line, bool isDeclaration)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog.Copyright_LorriVik_g2071(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false));
	}

	public void _g2037(ref string line, bool isDeclaration, string currentTypeName)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2069(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false)
			|| catalog._g2077(ref code, qualifierType, staticContext, memberName, memberIndex, false));
	}

	public void _g2034(ref string line, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration, string currentTypeName, ref bool flushContinuation, bool needsSemicolon, Copyright_LorriVik_g2281 converter)
	{
		if (isDeclaration)
		{
			return;
		}
		bool addTrailingDelegateCode = flushContinuation;
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2070(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false)
			|| catalog._g2079(ref code, qualifierType, output, lines, lineIndex, staticContext, qualifier, memberName, memberIndex, ref addTrailingDelegateCode, false, converter, false));
		flushContinuation = addTrailingDelegateCode;
	}

	public void _g2035(ref string line, StringBuilder output, List<string> lines, int lineIndex, ref bool flushContinuation, bool needsSemicolon, Copyright_LorriVik_g2281 converter)
	{
		const string newKeyword = "new ";
		bool addTrailingDelegateCode = flushContinuation;
		int newIndex = -1;
		while ((newIndex = _g1575._g1617(line, newKeyword.TrimEnd(), newIndex + 1, true)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			int typeIndex = newIndex + newKeyword.Length;
			if (typeIndex >= line.Length)
			{
				break;
			}
			string typeName = _g798._g807(line, typeIndex);
			if (typeName.Length == 0)
			{
				continue;
			}
			foreach (_g2038 catalog in Catalogs)
			{
				TypeDefinition definition = FindDefinition(catalog, typeName);
				if (definition != null && catalog._g2078(ref line, output, lines, lineIndex, definition._g277, typeName, typeIndex, ref addTrailingDelegateCode, false, converter))
				{
					break;
				}
			}
		}
		flushContinuation = addTrailingDelegateCode;
	}

	private void ConvertMemberAccesses(ref string line, AccessConversion conversion)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		int dotIndex = -1;
		while ((dotIndex = _g1575._g1614(line, '.', dotIndex + 1)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			int memberIndex = dotIndex + 1;
			if (memberIndex >= line.Length || dotIndex == 0)
			{
				continue;
			}
			string memberName = _g798._g807(line, memberIndex);
			string qualifier = _g798._g804(line, dotIndex - 1);
			if (memberName.Length == 0 || qualifier.Length == 0)
			{
				continue;
			}
			if (!TryGetQualifierType(qualifier, out _g359 qualifierType, out bool staticContext))
			{
				continue;
			}
			foreach (_g2038 catalog in Catalogs)
			{
				int index = memberIndex;
				if (conversion(catalog, ref line, qualifierType, staticContext, qualifier, memberName, ref index))
				{
					dotIndex = index > dotIndex ? index - 1 : dotIndex;
					break;
				}
			}
		}
	}

	private bool TryGetQualifierType(string qualifier, out _g359 qualifierType, out bool staticContext)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = FindDefinition(catalog, qualifier);
			if (definition != null)
			{
				qualifierType = new _g359(definition._g277, "", "");
				staticContext = true;
				return true;
			}
		}
		if (_g1442._g144(qualifier, out string type, out string genericArguments, out string arraySize, false, true) && type.Length > 0)
		{
			qualifierType = new _g359(type, genericArguments, arraySize);
			staticContext = false;
			return true;
		}
		qualifierType = null;
		staticContext = false;
		return false;
	}
	public LibraryTypeInfo FindByFullName(string fullName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = catalog.GetTypeExact(fullName, arity);
			if (definition != null)
			{
				return new LibraryTypeInfo(definition, GetMemberConversions(definition._g277));
			}
		}
		return null;
	}

	public LibraryTypeInfo FindByImportedName(string name, int arity)
	{
		foreach (string importedNamespace in ImportedNamespaces)
		{
			LibraryTypeInfo typeInfo = FindByFullName(importedNamespace + "." + name, arity);
			if (typeInfo != null)
			{
				return typeInfo;
			}
		}
		return null;
	}

	public LibraryTypeInfo FindByName(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = catalog._g197(name, arity);
			if (definition != null)
			{
				return new LibraryTypeInfo(definition, GetMemberConversions(definition._g277));
			}
		}
		return null;
	}

	public IReadOnlyList<IndexerInfo> GetIndexers(string fullName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			IReadOnlyList<IndexerInfo> indexers = catalog.GetIndexers(fullName, NameHelper.GetNamespace(fullName), arity);
			if (indexers != null)
			{
				return indexers;
			}
		}
		return null;
	}

	public IReadOnlyList<IndexerInfo> GetIndexersByImportedName(string name, int arity)
	{
		LibraryTypeInfo typeInfo = FindByImportedName(name, arity);
		return typeInfo == null ? null : GetIndexers(typeInfo.Name, arity);
	}

	public HashSet<LibraryTypeReference> GetBaseTypes(string name, int arity)
	{
		var baseTypes = new HashSet<LibraryTypeReference>();
		var pending = new Queue<LibraryTypeReference>();
		pending.Enqueue(new LibraryTypeReference(name, arity));
		while (pending.Count > 0)
		{
			LibraryTypeReference current = pending.Dequeue();
			foreach (_g2038 catalog in Catalogs)
			{
				TypeDefinition definition = catalog.GetTypeExact(current.Name, current.GenericParameterCount) ?? catalog._g197(current.Name, current.GenericParameterCount);
				if (definition == null)
				{
					continue;
				}
				var related = new List<InterfaceReference>(definition.Interfaces);
				if (definition.Copyright_LorriVik_g281 != null)
				{
					related.Add(definition.Copyright_LorriVik_g281);
				}
				foreach (InterfaceReference reference in related)
				{
					var baseType = new LibraryTypeReference(reference._g277, reference.Copyright_LorriVik_g276);
					if (baseTypes.Add(baseType))
					{
						pending.Enqueue(baseType);
					}
				}
				break;
			}
		}
		return baseTypes.Count > 0 ? baseTypes : null;
	}

	public bool NeedsAsQueryable(string name, string shortName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g2088(name, NameHelper.GetNamespace(name), arity) || catalog._g2089(shortName, arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool NeedsAsQueryableByFullName(string fullName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g2089(fullName, arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool NeedsAsQueryableByImportedName(string name, int arity)
	{
		LibraryTypeInfo typeInfo = FindByImportedName(name, arity);
		return typeInfo != null && NeedsAsQueryableByFullName(typeInfo.Name, arity);
	}

	public bool NeedsAsEnumerable(string name, string shortName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog.Copyright_LorriVik_g2086(name, NameHelper.GetNamespace(name), arity) || catalog._g2087(shortName, arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool NeedsAsEnumerableByFullName(string fullName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g2087(fullName, arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool NeedsAsEnumerableByImportedName(string name, int arity)
	{
		LibraryTypeInfo typeInfo = FindByImportedName(name, arity);
		return typeInfo != null && NeedsAsEnumerableByFullName(typeInfo.Name, arity);
	}

	public bool IsQueryable(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g413(name, NameHelper.GetNamespace(name), arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsQueryableByFullName(string fullName)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g2083(fullName))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsQueryableByImportedName(string name)
	{
		foreach (string importedNamespace in ImportedNamespaces)
		{
			if (IsQueryableByFullName(importedNamespace + "." + name))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsEnumerable(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog._g412(name, NameHelper.GetNamespace(name), arity))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsEnumerableByFullName(string fullName)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog.Copyright_LorriVik_g2081(fullName))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsEnumerableByImportedName(string name)
	{
		foreach (string importedNamespace in ImportedNamespaces)
		{
			if (IsEnumerableByFullName(importedNamespace + "." + name))
			{
				return true;
			}
		}
		return false;
	}

	public bool Implements(string name, int arity, string interfaceName)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			if (catalog.ImplementsInterface(name, arity, interfaceName))
			{
				return true;
			}
		}
		return false;
	}

	public bool TryGetMemberConversions(string typeName, int arity, out List<MemberConversion> conversions)
	{
		conversions = GetMemberConversions(typeName);
		return conversions != null;
	}

	private List<MemberConversion> GetMemberConversions(string typeName)
	{
		List<MemberConversion> conversions = null;
		foreach (_g2038 catalog in Catalogs)
		{
			IReadOnlyList<_g2983> replacements = catalog.GetRequiredTypes(typeName);
			if (replacements != null)
			{
				conversions ??= new List<MemberConversion>();
				foreach (_g2983 replacement in replacements)
				{
					conversions.Add(new MemberConversion(replacement, catalog.Copyright_LorriVik_g156));
				}
			}
		}
		return conversions;
	}

	private static IEnumerable<string> ImportedNamespaces
	{
		get
		{
			yield return "System";
			foreach (string importedNamespace in _g2448.ElvaLin_g2456)
			{
				yield return importedNamespace;
			}
		}
	}
}
