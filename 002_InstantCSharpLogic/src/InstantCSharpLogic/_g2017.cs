/*
 * Answers questions about library types by asking the catalogs in order and taking the first that
 * answers, except member conversions, which are gathered from every catalog. Lookups by imported
 * name try the name behind each entry of ImportedNamespaces and then the bare name, so an imported
 * match wins over a global one. Base types are collected by a breadth-first walk, and
 * inherited-member checks follow the converted code's own type chain until a library base type is
 * reached.
 */
using System.Collections.Generic;
using System.Text;

internal sealed partial class _g2017
{
	public LibraryTypeInfo FindByFullName(string fullName, int arity)
	{
		// The first catalog with an exact match wins; later catalogs are not consulted.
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
		// For "Regex" with arity 0 this tries "System.Regex", then each other imported namespace,
		// such as "System.Text.RegularExpressions.Regex" if that namespace is imported, before
		// plain "Regex".
		foreach (string importedNamespace in ImportedNamespaces)
		{
			LibraryTypeInfo typeInfo = FindByFullName(importedNamespace + "." + name, arity);
			if (typeInfo != null)
			{
				return typeInfo;
			}
		}
		return FindByFullName(name, arity);
	}

	public LibraryTypeInfo FindByName(string name, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			// Unlike FindByFullName, this uses each catalog's _g197 lookup on the name as given.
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
		// Indexers are looked up under the resolved type's full name, so a name not found through
		// the imports gives null.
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
				// Exact full-name lookup is tried before _g197, and only the first catalog that
				// knows the type contributes, because of the break below.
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
					// The set's Add result decides queuing, so a reference already collected is
					// not walked again.
					if (baseTypes.Add(baseType))
					{
						pending.Enqueue(baseType);
					}
				}
				break;
			}
		}
		// Null rather than an empty set when nothing is found or the type is unknown.
		return baseTypes.Count > 0 ? baseTypes : null;
	}

	public bool NeedsAsQueryable(string name, string shortName, int arity)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			// True when any catalog matches either the namespace-qualified name or the short name.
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
		// False when the name cannot be resolved through the imports.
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
		// Same order as FindByImportedName: imported namespaces first, then the bare name.
		foreach (string importedNamespace in ImportedNamespaces)
		{
			if (IsQueryableByFullName(importedNamespace + "." + name))
			{
				return true;
			}
		}
		return IsQueryableByFullName(name);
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
		return IsEnumerableByFullName(name);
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

	/// <summary>
	/// Also true when catalogs supply only empty lists, since the result is then an empty list
	/// rather than null.
	/// </summary>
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

	public static _g2017 Instance => _g2018;

	public bool TryGetPropertyReplacement(string name, int arity, out string converted)
	{
		return TryGetNamespaceMemberReplacement(name, true, out converted);
	}

	public bool TryGetMethodReplacement(string name, int arity, out string converted)
	{
		return TryGetNamespaceMemberReplacement(name, false, out converted);
	}

	private bool TryGetNamespaceMemberReplacement(string name, bool isProperty, out string converted)
	{
		// Catalog order comes first: every imported namespace is tried in one catalog before the
		// next catalog, so an earlier catalog wins even through a later namespace.
		foreach (_g2038 catalog in Catalogs)
		{
			foreach (string importedNamespace in ImportedNamespaces)
			{
				MemberDefinition member = catalog.FindNamespaceMember(name, importedNamespace, isProperty);
				if (member != null)
				{
					converted = member.DeclaringTypeName + "." + member.Copyright_LorriVik_g251;
					return true;
				}
			}
		}
		// On a miss the out value is empty, not null.
		converted = "";
		return false;
	}

	/// <summary>
	/// Walks the base-type chain of typeName as known to _g2820._g2018; the first base that _g123
	/// maps to a non-empty library name decides the answer, and bases without such a name are
	/// followed further up.
	/// </summary>
	public bool IsInheritedMember(string name, int argumentCount, string typeName)
	{
		_g2919 type = _g2820._g2018._g1137(typeName, -1);
		var visited = new HashSet<_g2919>();
		while (type != null && type.Copyright_LorriVik_g281 != null && visited.Add(type))
		{
			TypeNameReference baseType = type.Copyright_LorriVik_g281;
			string fullName = _g123(baseType.TypeName, baseType.GenericParameterCount);
			if (fullName.Length > 0)
			{
				foreach (_g2038 catalog in Catalogs)
				{
					if (catalog.HasTypeMember(fullName, name))
					{
						return true;
					}
				}
				// If no catalog lists the member on that library base, the answer is false; bases
				// above it are not checked.
				return false;
			}
			type = _g2820._g2018._g1137(baseType.TypeName, baseType.GenericParameterCount);
		}
		return false;
	}

	/// <summary>
	/// A lazy iterator, so each lookup sees the imports as they are at that moment; "System" always
	/// comes first, and the _g1305._g1394 namespaces are added only while _g5._g14 is true.
	/// </summary>
	private static IEnumerable<string> ImportedNamespaces
	{
		get
		{
			yield return "System";
			foreach (string importedNamespace in _g2448.ElvaLin_g2456)
			{
				yield return importedNamespace;
			}
			if (_g5._g14)
			{
				foreach (string importedNamespace in _g1305._g1394)
				{
					yield return importedNamespace;
				}
			}
		}
	}
}
