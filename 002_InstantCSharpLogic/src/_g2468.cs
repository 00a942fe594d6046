/*
 * Classifies one type, given as name, generic argument text and array suffix, and then rewrites
 * code text around an expression of that type. The constructor resolves the name against two
 * lookups: `_g2820._g2018`, which yields `SourceTypeInfo`, and `_g2017._g2018`, which yields
 * `LibraryTypeInfo`. It then sets flags for the built-in kind, enum, delegate, interface,
 * nullable, collection, DataTable, dictionary, queryable and enumerable cases, and it builds
 * nested instances for array elements, generic collection elements and indexer results. The static
 * `_g2512` reads those flags and edits `code` in place, walking from the expression through each
 * following index into the nested instances. Two static fields are shared by every instance: a
 * lazily filled cache of `System.Array` member conversions and a guard that stops an indexer from
 * resolving its own result type again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IndexerConversion = IndexerInfo;
using TypeReference = TypeNameReference;

/// <summary>
/// Every classification is made during construction. Afterwards the instance is only read, by
/// `_g2512`, `TryGetIndexerType`, `TryGetElementTypeName` and `TypeNameBuilder`.
/// </summary>
internal sealed class _g2468
{
	/// <summary>
	/// Built from the final `TypeName`, `GenericArguments` and `ArraySuffix`, after alias
	/// resolution. Each pass of `_g2512` applies it to `code` before any other rewrite.
	/// </summary>
	private readonly TypeReplacementSet replacements;
	/// <summary>
	/// Set only for a non-generic name that neither lookup found and that matches the collection
	/// name chosen by the option check in the constructor.
	/// </summary>
	private readonly bool isVBCollection;
	private readonly bool isString;
	private readonly bool isChar;
	private readonly bool isDecimal;
	private readonly bool isUnsignedInt;
	private readonly bool isUnsignedLong;
	private readonly bool isNullable;
	private readonly bool isInterface;
	private readonly IReadOnlyList<MemberConversion> memberConversions;
	/// <summary>
	/// Computed as the last step of the constructor. It is exposed through `_g2499` and gates
	/// `TryGetElementTypeName` on the element instance.
	/// </summary>
	private readonly bool requiresConversion;
	/// <summary>
	/// Taken from the array suffix with the `'['` character. A bare `System.Array` forces it to 1.
	/// `GetIndexedTypeInfo` and `ConvertArrayUsage` use it to match and convert index lists.
	/// </summary>
	private readonly int arrayRank;
	/// <summary>
	/// Stays 0 when there are no generic arguments. It is computed from the arguments as passed in,
	/// before an alias can replace them, and every lookup in this class is keyed by it.
	/// </summary>
	private readonly int genericParameterCount;
	private readonly int baseTypeGenericParameterCount;
	/// <summary>
	/// `isGenericCollection`, `isQueryable`, `isDictionary` and the two "needs" flags are written
	/// only while the constructor runs. Once `ClassifyCollectionType` sets one of them to true,
	/// later checks skip it, so the first match among the type, its bases and its related types
	/// wins.
	/// </summary>
	private bool isGenericCollection;
	private bool isQueryable;
	private bool isDictionary;
	private bool needsAsEnumerable;
	private bool needsAsQueryable;
	/// <summary>
	/// Created only when `ResolveElementTypes` accepts the type as a generic collection. It is read
	/// for element indexing, `ElementTypeIsEnum` and `TryGetElementTypeName`.
	/// </summary>
	private _g2468 elementTypeInfo;
	/// <summary>
	/// Created from the return type of the first listed indexer of a non-generic type that has
	/// indexers. `GetIndexedTypeInfo` steps into it on `[...]`.
	/// </summary>
	private _g2468 indexerResultTypeInfo;
	/// <summary>
	/// Filled on the first read of `ArrayMemberConversions` and shared by all instances.
	/// </summary>
	private static List<MemberConversion> arrayMemberConversions;
	/// <summary>
	/// Static guard that is true only while a self-returning indexer type is being built. The
	/// nested constructor sees it and does not resolve indexers again, which ends the recursion.
	/// </summary>
	private static bool isResolvingIndexerType;

	public bool IsObject { get; }
	public bool IsDelegate { get; }
	public bool IsEnum { get; }
	/// <summary>
	/// Null for arrays, enums, delegates, nullables, VB collections, and for types that no lookup
	/// matched.
	/// </summary>
	public IReadOnlyList<IndexerConversion> Indexers { get; }
	public _g492 Context { get; }
	/// <summary>
	/// Set for real array suffixes only. The synthetic `"[]"` given to `System.Array` does not
	/// produce an element instance.
	/// </summary>
	public _g2468 ArrayElementTypeInfo { get; }
	public bool IsEnumerable { get; private set; }
	public bool HasIndexer { get; private set; }
	public bool IsDataTable { get; private set; }
	/// <summary>
	/// Stays empty when neither lookup reports a base type. It is passed to
	/// `ConvertBaseTypeMembers` on every pass.
	/// </summary>
	private readonly string baseTypeName = "";
	public string ArraySuffix { get; } = "";
	public string TypeName { get; private set; } = "";
	public string GenericArguments { get; private set; } = "";
	/// <summary>
	/// Assigned only for non-array types. For arrays it keeps the enum's default value.
	/// </summary>
	public _g335 Copyright_LorriVik_g2541 { get; private set; }
	public string _g339 => TypeName;
	public string _g340 => GenericArguments;
	public string _g360 => ArraySuffix;
	public bool IsNullable => isNullable;
	/// <summary>
	/// Evaluated on each read. Enum and nullable short-circuit; otherwise a new `_g359` is built
	/// from the three name parts.
	/// </summary>
	public bool IsValueType => IsEnum || isNullable || new _g359(TypeName, GenericArguments, ArraySuffix).IsValueType;

	public bool IsArray
	{
		get
		{
			// True for declared arrays and for `System.Array`, which receives the suffix `"[]"` in
			// the constructor.
			return ArraySuffix.Length > 0;
		}
	}

	public bool IsTuple
	{
		get
		{
			// The name must be longer than two characters, start with `'('`, and have
			// `_g290._g295` report its closing position at the last character. So `"(a)(b)"`
			// fails, because its first parenthesis closes at index 2.
			return TypeName.Length > 2 && TypeName[0] == '(' && _g290._g295(TypeName, 0) == TypeName.Length - 1;
		}
	}

	/// <summary>
	/// Returns false and three empty strings when the name is not a tuple. Otherwise it splits the
	/// text inside the parentheses at top-level commas and builds three parallel outputs.
	/// </summary>
	public bool TryGetTupleInfo(out string tupleType, out string elementNames, out string elementTypes)
	{
		tupleType = "";
		elementNames = "";
		elementTypes = "";
		if (!IsTuple)
		{
			return false;
		}
		var names = new List<string>();
		var types = new List<string>();
		var elements = new List<string>();
		// Unnamed elements still add an empty name. For two elements where only the second is
		// named `b`, `elementNames` becomes `", b"`, which keeps positions aligned with
		// `elementTypes`.
		foreach (string element in _g1575.Copyright_LorriVik_g1611(_g290._g292(TypeName, 0), ',', false))
		{
			string text = element.Trim();
			string name = "";
			string type = text;
			// The separator `_g1687._g1690` counts only when found after index 0. Then the text
			// before it is the name and the text after it is the type.
			int asIndex = _g1575._g1617(text, _g1687._g1690, 0, true);
			if (asIndex > 0)
			{
				name = text.Substring(0, asIndex).Trim();
				type = text.Substring(asIndex + _g1687._g1690.Length).Trim();
			}
			// The type text goes through `_g780._g794` and then `_g1989`, the same normalizing
			// pair used for alias targets, so types in the output are in normalized form.
			type = _g1989.Copyright_LorriVik_g2001(_g780._g794(type));
			names.Add(name);
			types.Add(type);
			// Element form is type first, then name. For example, an element with name `x` and
			// normalized type `int` gives `"int x"`, and the full result reads `"(int x,
			// string)"`.
			elements.Add(name.Length > 0 ? type + " " + name : type);
		}
		tupleType = "(" + string.Join(", ", elements) + ")";
		elementNames = string.Join(", ", names);
		elementTypes = string.Join(", ", types);
		return true;
	}

	/// <summary>
	/// Runs in a fixed order: record the name parts, resolve the name, read the base type, fake a
	/// suffix for `System.Array`, classify non-array types, build the replacement set and the
	/// element instance, then compute `requiresConversion`. It recurses through
	/// `ResolveElementTypes` and through the array element instance.
	/// </summary>
	public _g2468(string typeName, string genericArguments, string arraySuffix, bool isDelegate, _g492 context, bool isQualifiedName)
	{
		Context = context;
		TypeName = typeName;
		GenericArguments = genericArguments;
		if (GenericArguments.Length > 0)
		{
			// Counted from the caller's generic text. The count is not recomputed if
			// `ResolveUsingAlias` later swaps in the alias target's arguments.
			genericParameterCount = _g780._g789(GenericArguments);
		}
		if (arraySuffix.Length > 0)
		{
			ArraySuffix = arraySuffix;
			arrayRank = _g1575._g1628(ArraySuffix, '[');
		}
		SourceTypeInfo sourceType;
		LibraryTypeInfo libraryType;
		string libraryFullName, libraryImportedName;
		// This can rewrite `TypeName`, either to the source type's name or through normalizing and
		// alias lookup. Everything below keys off the rewritten name and the four out values.
		ResolveType(isQualifiedName, out sourceType, out libraryType, out libraryFullName, out libraryImportedName);
		TypeReference sourceBaseType = null;
		// A source type's base takes precedence. The library base is read only when no source type
		// was found.
		if (sourceType != null)
		{
			sourceBaseType = sourceType.BaseType;
			if (sourceBaseType != null)
			{
				baseTypeName = sourceBaseType.TypeName;
				baseTypeGenericParameterCount = sourceBaseType.GenericParameterCount;
			}
		}
		else if (libraryType != null && libraryType.BaseType != null)
		{
			baseTypeName = libraryType.BaseType.Name;
			baseTypeGenericParameterCount = libraryType.BaseType.GenericParameterCount;
		}
		// `System.Array` is handled as a one-dimensional array so that the array path in `_g2512`
		// converts it. The same full-name check later keeps it from getting an element instance.
		if (ArraySuffix.Length == 0 && libraryFullName == "System.Array")
		{
			ArraySuffix = "[]";
			arrayRank = 1;
		}
		// Arrays skip this whole block: no built-in kind, category flags, indexers or member
		// conversions are set. Array member calls use `ArrayMemberConversions` instead.
		if (ArraySuffix.Length == 0)
		{
			_g335 builtInType;
			// Source types, generic types and names ending in `')'` never count as built-in.
			// Otherwise the kind comes from the library full name if one was resolved, or else
			// from `TypeName`.
			if (sourceType != null)
			{
				builtInType = _g335.None;
			}
			else if (ArraySuffix.Length > 0 || GenericArguments.Length > 0)
			{
				builtInType = _g335.None;
			}
			else if (TypeName.EndsWith(')'))
			{
				builtInType = _g335.None;
			}
			else if (libraryFullName.Length > 0)
			{
				builtInType = _g1442.ElvaLin_g1506(libraryFullName);
			}
			else
			{
				builtInType = _g1442._g1505(TypeName);
			}
			// Six kinds set a flag. Any other kind sets none but is still stored in the property
			// below.
			switch (builtInType)
			{
				case _g335.Object:
					IsObject = true;
					break;
				case _g335.String:
					isString = true;
					break;
				case _g335.Char:
					isChar = true;
					break;
				case _g335.Decimal:
					isDecimal = true;
					break;
				case _g335.UnsignedInt:
					isUnsignedInt = true;
					break;
				case _g335.UnsignedLong:
					isUnsignedLong = true;
					break;
			}
			Copyright_LorriVik_g2541 = builtInType;
			if (builtInType == _g335.None)
			{
				// The full-name test comes first, so `System.Nullable` becomes nullable before any
				// library category check.
				if (libraryFullName.Length > 0 && libraryFullName == "System.Nullable")
				{
					isNullable = true;
				}
				else if (libraryType != null)
				{
					if (libraryType.Category == Copyright_LorriVik_g336.EnumType)
					{
						IsEnum = true;
					}
					else if (libraryType.Category == Copyright_LorriVik_g336.InterfaceType)
					{
						isInterface = true;
					}
					else if (isDelegate || libraryType.Category == Copyright_LorriVik_g336._g389)
					{
						IsDelegate = true;
					}
				}
				else if (sourceType != null)
				{
					if (sourceType.Category == Copyright_LorriVik_g336.EnumType)
					{
						IsEnum = true;
					}
					else if (sourceType.Category == Copyright_LorriVik_g336.InterfaceType)
					{
						isInterface = true;
					}
					else if (isDelegate || sourceType.Category == Copyright_LorriVik_g336._g389)
					{
						IsDelegate = true;
					}
				}
				else
				{
					// Neither lookup found the type. Here the enum test `_g3174._g135` comes
					// first, then a name that ends with `_g1687._g1703` or the caller's flag marks
					// a delegate.
					string enumName;
					IsEnum = _g3174._g135(TypeName, out enumName);
					if (!IsEnum)
					{
						if (isDelegate || _g1575._g1592(TypeName, TypeName.Length - 1, _g1687._g1703, false, true))
						{
							IsDelegate = true;
						}
						else if (GenericArguments.Length == 0)
						{
							// The collection name depends on the option. When it is set, only
							// `HelperClasses.VBCollectionClassName` matches; otherwise
							// `"Collection"` or `"Microsoft.VisualBasic.Collection"` match.
							if (Options.Copyright_LorriVik_g2561._g2585)
							{
								if (TypeName == HelperClasses.VBCollectionClassName)
								{
									HasIndexer = true;
									isVBCollection = true;
								}
							}
							else if (TypeName == "Collection" || TypeName == "Microsoft.VisualBasic.Collection")
							{
								HasIndexer = true;
								isVBCollection = true;
							}
						}
					}
				}
				// VB collections never reach this block, so the `HasIndexer` set for them above is
				// not overwritten at the next assignment.
				if (!IsEnum && !IsDelegate && !isVBCollection && !isNullable)
				{
					if (libraryFullName.Length > 0)
					{
						// The indexer lookup prefers the library full name, then the imported
						// name, then the source type's name. With none of the three, `Indexers`
						// stays null.
						Indexers = _g2017._g2018.GetIndexers(libraryFullName, genericParameterCount);
					}
					else if (libraryImportedName.Length > 0)
					{
						Indexers = _g2017._g2018.GetIndexersByImportedName(libraryImportedName, genericParameterCount);
					}
					else if (sourceType != null)
					{
						Indexers = _g2820._g2018.GetIndexers(sourceType.Name, genericParameterCount);
					}
					HasIndexer = Indexers != null && Indexers.Count > 0;
					// The type itself is classified first, using resolved names. Its bases are
					// walked only when no library full name was found, which covers source types,
					// imported library types and unresolved names.
					ClassifyCollectionType(TypeName, genericParameterCount, true, sourceType != null ? sourceType.Name : "", libraryFullName, libraryImportedName);
					if (libraryFullName.Length == 0)
					{
						ClassifyBaseTypes(sourceBaseType, TypeName, genericParameterCount, sourceType != null);
					}
					// Must run after `Indexers` and `HasIndexer` are set, because the non-generic
					// branch reads both.
					ResolveElementTypes(isQualifiedName, isVBCollection);
				}
			}
			// Source conversions take precedence over library ones. With neither,
			// `memberConversions` stays null and the member-conversion step is skipped.
			if (sourceType != null)
			{
				memberConversions = sourceType.MemberConversions;
			}
			else if (libraryType != null)
			{
				memberConversions = libraryType.MemberConversions;
			}
		}
		replacements = new TypeReplacementSet(TypeName, GenericArguments, ArraySuffix);
		// The nested instance gets an empty suffix, so it cannot recurse here again. Even an
		// element that resolves to `System.Array` is excluded by the full-name test.
		if (ArraySuffix.Length > 0 && libraryFullName != "System.Array")
		{
			ArrayElementTypeInfo = new _g2468(TypeName, GenericArguments, "", isDelegate, Context, isQualifiedName);
		}
		// True for arrays, indexers, strings and the collection flags. Scalar kinds such as enums,
		// chars or decimals do not require conversion on their own.
		requiresConversion = ArraySuffix.Length > 0 || HasIndexer || isString || isQueryable || IsEnumerable || IsDataTable || needsAsQueryable || needsAsEnumerable;
	}

	public bool _g2499 { get { return requiresConversion; } }

	/// <summary>
	/// A qualified name is looked up only by full name. An unqualified name tries, in order: the
	/// framework name from `_g1442._g1498`, the source lookup, the imported-name lookup, and the
	/// plain-name lookup. The first hit decides which out value is filled.
	/// </summary>
	private void ResolveType(bool isQualifiedName, out SourceTypeInfo sourceType, out LibraryTypeInfo libraryType, out string libraryFullName, out string libraryImportedName)
	{
		sourceType = null;
		libraryType = null;
		libraryFullName = "";
		libraryImportedName = "";
		string typeName = TypeName;
		if (isQualifiedName)
		{
			// `libraryFullName` is set even if the lookup returns null. Later steps then still
			// treat the type by that full name.
			libraryFullName = typeName;
			libraryType = _g2017._g2018.FindByFullName(libraryFullName, genericParameterCount);
		}
		else
		{
			string frameworkName = _g1442._g1498(typeName);
			if (frameworkName.Length > 0)
			{
				libraryFullName = frameworkName;
				libraryType = _g2017._g2018.FindByFullName(libraryFullName, genericParameterCount);
			}
			else if (!_g2820._g2018.TryGetType(typeName, genericParameterCount, out sourceType))
			{
				libraryType = _g2017._g2018.FindByImportedName(typeName, genericParameterCount);
				if (libraryType != null)
				{
					libraryImportedName = libraryType.Name;
				}
				else
				{
					libraryType = _g2017._g2018.FindByName(typeName, genericParameterCount);
					if (libraryType != null)
					{
						// A plain-name hit is recorded as a full name, so later steps query the
						// library by full name rather than by imported name.
						libraryFullName = libraryType.Name;
					}
				}
			}
		}
		if (!isQualifiedName)
		{
			if (sourceType != null)
			{
				// The source type's own name replaces the written name, so lookups and
				// replacements use its registered form.
				TypeName = sourceType.Name;
				return;
			}
			// Normalizing and alias resolution happen only when no library name of either kind was
			// found, including when the plain-name lookup also failed.
			if (libraryFullName.Length == 0 && libraryImportedName.Length == 0)
			{
				string normalizedName = TypeName;
				TypeNameResolver.Normalize(ref normalizedName);
				TypeName = normalizedName;
				ResolveUsingAlias();
			}
		}
	}

	/// <summary>
	/// Replaces `TypeName`, and `GenericArguments` when the target has them, with the using-alias
	/// target. The target's array part is discarded. Returns false when there is no alias.
	/// </summary>
	private bool ResolveUsingAlias()
	{
		string aliasTarget = UsingAliases.Instance.GetAliasTarget(TypeName);
		if (aliasTarget.Length > 0)
		{
			string targetName, targetGenerics, targetArray;
			_g1208.Copyright_LorriVik_g1251(aliasTarget, out targetName, out targetGenerics, out targetArray);
			// The alias is skipped when its generic arguments reduce, through the same helper that
			// gives collection element types, to `TypeName` itself. Without this check the name
			// would be replaced by a type built from itself.
			if (targetGenerics.Length == 0 || TypeName != _g780.Copyright_LorriVik_g796(targetGenerics))
			{
				TypeName = _g1989.Copyright_LorriVik_g2001(targetName);
				if (targetGenerics.Length > 0)
				{
					GenericArguments = _g780._g794(targetGenerics);
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// First classifies the base type. If that base is not a `System.` name, it then classifies
	/// either its source ancestors, recursing upward, or its library base types. Afterwards it
	/// classifies the types related to `typeName`: source-related types for source types, and
	/// library bases otherwise.
	/// </summary>
	private void ClassifyBaseTypes(TypeReference baseType, string typeName, int genericCount, bool isSourceType)
	{
		if (baseType != null)
		{
			string baseName = _g1989.Copyright_LorriVik_g2001(baseType.TypeName);
			ClassifyCollectionType(baseName, baseType.GenericParameterCount, false);
			// Names that `_g558._g565` matches against `"System."` are classified by name only,
			// with no further lookup of their ancestors.
			if (!_g558._g565(baseName, "System."))
			{
				SourceTypeInfo baseSourceType;
				if (_g2820._g2018.TryGetType(baseType.TypeName, baseType.GenericParameterCount, out baseSourceType))
				{
					HashSet<TypeReference> inheritedTypes = new HashSet<TypeReference>();
					_g2820._g2018.CollectInheritedTypes(baseSourceType.Name, baseSourceType.GenericParameterCount, inheritedTypes);
					foreach (TypeReference inheritedType in inheritedTypes)
					{
						string inheritedName = _g1989.Copyright_LorriVik_g2001(inheritedType.TypeName);
						ClassifyCollectionType(inheritedName, inheritedType.GenericParameterCount, false);
					}
					// When `AppCore._g43` is set, the walk stops after the first source base
					// level.
					if (AppCore._g43) return;
					// Recurses with `isSourceType` true, so each level also collects its related
					// types. The walk ends when a base has no base type.
					ClassifyBaseTypes(baseSourceType.BaseType, baseSourceType.Name, baseSourceType.GenericParameterCount, true);
				}
				else
				{
					HashSet<LibraryTypeReference> libraryBaseTypes = _g2017._g2018.GetBaseTypes(baseType.TypeName, baseType.GenericParameterCount);
					if (libraryBaseTypes != null)
					{
						foreach (LibraryTypeReference libraryBaseType in libraryBaseTypes)
						{
							string libraryBaseName = _g1989.Copyright_LorriVik_g2001(libraryBaseType.Name);
							ClassifyCollectionType(libraryBaseName, libraryBaseType.GenericParameterCount, false);
						}
					}
				}
			}
		}
		// Related types of a source type get both name classification and classification of their
		// library bases.
		if (isSourceType)
		{
			HashSet<TypeReference> relatedTypes = new HashSet<TypeReference>();
			_g2820._g2018.CollectRelatedTypes(typeName, genericCount, relatedTypes);
			foreach (TypeReference relatedType in relatedTypes)
			{
				string relatedName = _g1989.Copyright_LorriVik_g2001(relatedType.TypeName);
				ClassifyCollectionType(relatedName, relatedType.GenericParameterCount, false);
				if (!_g558._g565(relatedName, "System."))
				{
					HashSet<LibraryTypeReference> relatedBaseTypes = _g2017._g2018.GetBaseTypes(relatedName, relatedType.GenericParameterCount);
					if (relatedBaseTypes != null)
					{
						foreach (LibraryTypeReference relatedBaseType in relatedBaseTypes)
						{
							string relatedBaseName = _g1989.Copyright_LorriVik_g2001(relatedBaseType.Name);
							ClassifyCollectionType(relatedBaseName, relatedBaseType.GenericParameterCount, false);
						}
					}
				}
			}
		}
		else
		{
			if (!_g558._g565(typeName, "System."))
			{
				HashSet<LibraryTypeReference> libraryBaseTypes = _g2017._g2018.GetBaseTypes(typeName, genericCount);
				if (libraryBaseTypes != null)
				{
					foreach (LibraryTypeReference libraryBaseType in libraryBaseTypes)
					{
						string libraryBaseName = _g1989.Copyright_LorriVik_g2001(libraryBaseType.Name);
						ClassifyCollectionType(libraryBaseName, libraryBaseType.GenericParameterCount, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Tests in a fixed order. DataTable and the two-parameter dictionary return early.
	/// `needsAsEnumerable` is skipped once `needsAsQueryable` is true. Queryable also sets
	/// enumerable. With `isResolved`, names from `ResolveType` are used; otherwise `typeName` is
	/// compared to full names and asked of both lookups.
	/// </summary>
	private void ClassifyCollectionType(string typeName, int genericCount, bool isResolved = false, string sourceTypeName = "",
		string libraryFullName = "", string libraryImportedName = "")
	{
		if (!IsDataTable)
		{
			if (isResolved)
			{
				if (libraryFullName == "System.Data.DataTable")
				{
					IsDataTable = true;
					return;
				}
			}
			else if (typeName == "System.Data.DataTable")
			{
				IsDataTable = true;
				return;
			}
		}
		// Only two-parameter types can be dictionaries. A match also sets `IsEnumerable` and skips
		// every later test for this call.
		if (!isDictionary && genericCount == 2)
		{
			if (isResolved)
			{
				if (libraryFullName == "System.Collections.Generic.Dictionary" || libraryFullName == "System.Collections.Generic.IDictionary")
				{
					isDictionary = true;
					IsEnumerable = true;
					return;
				}
			}
			else if (typeName == "System.Collections.Generic.Dictionary" || typeName == "System.Collections.Generic.IDictionary")
			{
				isDictionary = true;
				IsEnumerable = true;
				return;
			}
		}
		if (!needsAsQueryable)
		{
			if (isResolved)
			{
				// Resolved types use the full name first and the imported name second. A source
				// type with neither leaves the flag unchanged here.
				if (libraryFullName.Length > 0)
					needsAsQueryable = _g2017._g2018.NeedsAsQueryableByFullName(libraryFullName, genericCount);
				else if (libraryImportedName.Length > 0)
					needsAsQueryable = _g2017._g2018.NeedsAsQueryableByImportedName(libraryImportedName, genericCount);
			}
			else if (_g2017._g2018.NeedsAsQueryable(typeName, _g1208._g1258(typeName), genericCount) ||
				_g2017._g2018.NeedsAsQueryable(typeName, _g1208._g1258(typeName), genericCount))
				needsAsQueryable = true;
		}
		if (!needsAsEnumerable && !needsAsQueryable)
		{
			if (isResolved)
			{
				if (libraryFullName.Length > 0)
					needsAsEnumerable = _g2017._g2018.NeedsAsEnumerableByFullName(libraryFullName, genericCount);
				else if (libraryImportedName.Length > 0)
					needsAsEnumerable = _g2017._g2018.NeedsAsEnumerableByImportedName(libraryImportedName, genericCount);
			}
			else if (_g2017._g2018.NeedsAsEnumerable(typeName, _g1208._g1258(typeName), genericCount) ||
				_g2017._g2018.NeedsAsEnumerable(typeName, _g1208._g1258(typeName), genericCount))
				needsAsEnumerable = true;
		}
		if (!isQueryable)
		{
			if (isResolved)
			{
				if (sourceTypeName.Length > 0)
				{
					if (_g2820._g2018.Implements(sourceTypeName, genericCount, "IQueryable"))
					{
						isQueryable = true;
						IsEnumerable = true;
					}
				}
				else if (libraryFullName.Length > 0)
				{
					// `&&` binds tighter than `||`. For example, `System.Linq.IQueryable` with one
					// generic parameter matches directly, while any full name the library marks as
					// queryable matches at any count.
					if (genericCount < 2 && libraryFullName == "System.Linq.IQueryable" || _g2017._g2018.IsQueryableByFullName(libraryFullName))
					{
						isQueryable = true;
						IsEnumerable = true;
					}
				}
				else if (libraryImportedName.Length > 0)
				{
					if (_g2017._g2018.IsQueryableByImportedName(libraryImportedName))
					{
						isQueryable = true;
						IsEnumerable = true;
					}
				}
				else if (genericCount < 2 && typeName == "IQueryable")
				{
					isQueryable = true;
					IsEnumerable = true;
				}
			}
			else if (genericCount < 2 && typeName == "System.Linq.IQueryable" || _g2017._g2018.IsQueryable(typeName, genericCount) ||
				_g2820._g2018.Implements(typeName, genericCount, "IQueryable") || (genericCount < 2 && typeName == "IQueryable"))
			{
				isQueryable = true;
				IsEnumerable = true;
			}
		}
		if (!IsEnumerable)
		{
			if (isResolved)
			{
				if (sourceTypeName.Length > 0)
				{
					// For source types, enumerable depends only on whether the source lookup
					// reports an `IEnumerable` implementation.
					IsEnumerable = _g2820._g2018.Implements(sourceTypeName, genericCount, "IEnumerable");
				}
				else if (libraryFullName.Length > 0)
				{
					// Generic `IEnumerable` must have exactly one parameter and the non-generic
					// one zero. Any other full name depends on the library lookup.
					IsEnumerable = genericCount == 1 && libraryFullName == "System.Collections.Generic.IEnumerable" ||
						(genericCount == 0 && libraryFullName == "System.Collections.IEnumerable") ||
						_g2017._g2018.IsEnumerableByFullName(libraryFullName);
				}
				else if (libraryImportedName.Length > 0)
				{
					IsEnumerable = _g2017._g2018.IsEnumerableByImportedName(libraryImportedName);
				}
				else if (genericCount < 2 && typeName == "IEnumerable")
				{
					IsEnumerable = true;
				}
			}
			else if (genericCount == 1 && typeName == "System.Collections.Generic.IEnumerable" ||
				(genericCount == 0 && typeName == "System.Collections.IEnumerable") ||
				_g2017._g2018.IsEnumerable(typeName, genericCount) || _g2820._g2018.Implements(typeName, genericCount, "IEnumerable") ||
				(genericCount < 2 && typeName == "IEnumerable"))
			{
				IsEnumerable = true;
			}
		}
	}

	/// <summary>
	/// If the lookup leaves the cache null, the next read tries again.
	/// </summary>
	private static IReadOnlyList<MemberConversion> ArrayMemberConversions
	{
		get
		{
			if (arrayMemberConversions == null)
			{
				_g2017._g2018.TryGetMemberConversions("System.Array", 0, out arrayMemberConversions);
			}
			return arrayMemberConversions;
		}
	}

	public bool ElementTypeIsEnum
	{
		get
		{
			return elementTypeInfo != null && elementTypeInfo.IsEnum;
		}
	}

	/// <summary>
	/// With `nested`, it goes one level further into the indexer result's own indexer result when
	/// that exists, and otherwise falls back to the first level. `arraySuffix` is always returned
	/// empty.
	/// </summary>
	public bool TryGetIndexerType(bool nested, out string typeName, out string genericArguments, out string arraySuffix)
	{
		if (indexerResultTypeInfo != null)
		{
			if (nested && indexerResultTypeInfo.indexerResultTypeInfo != null)
			{
				typeName = indexerResultTypeInfo.indexerResultTypeInfo.TypeName;
				genericArguments = indexerResultTypeInfo.indexerResultTypeInfo.GenericArguments;
				arraySuffix = "";
			}
			else
			{
				typeName = indexerResultTypeInfo.TypeName;
				genericArguments = indexerResultTypeInfo.GenericArguments;
				arraySuffix = "";
			}
			return true;
		}
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// Two exclusive paths. Generic types may become collections with an element instance.
	/// Non-generic types with indexers get an instance for the first indexer's return type.
	/// </summary>
	private void ResolveElementTypes(bool isQualifiedName, bool isCollectionClass)
	{
		if (GenericArguments.Length > 0)
		{
			// `_g1208._g1234` decides from the name alone whether the generic type counts as a
			// collection. The checks below can still reject it.
			isGenericCollection = _g1208._g1234(TypeName);
			if (isGenericCollection)
			{
				// Arguments that match the nested enumerator or key/value collection names, an
				// empty element type, or a tuple element starting with `'('` all turn the flag
				// back off and build no element instance.
				if (_g558._g567(GenericArguments, ".Enumerator") || _g558._g567(GenericArguments, ".KeyCollection") || _g558._g567(GenericArguments, ".ValueCollection"))
				{
					isGenericCollection = false;
					return;
				}
				string elementType = _g780.Copyright_LorriVik_g796(GenericArguments);
				if (elementType.Length == 0)
				{
					isGenericCollection = false;
					return;
				}
				if (elementType.StartsWith('('))
				{
					isGenericCollection = false;
					return;
				}
				// Generic collections count as indexed even when no indexer lookup matched.
				HasIndexer = true;
				string elementName, elementGenerics, elementArray;
				_g1208.Copyright_LorriVik_g1251(elementType, out elementName, out elementGenerics, out elementArray);
				// The element instance gets a fresh context and is never treated as a delegate.
				elementTypeInfo = new _g2468(elementName, elementGenerics, elementArray, false, new _g492(), isQualifiedName);
			}
		}
		else if (HasIndexer && !isCollectionClass && !isResolvingIndexerType && Indexers != null)
		{
			string returnName, returnGenerics, returnArray;
			_g1208.Copyright_LorriVik_g1251(Indexers[0].ReturnType, out returnName, out returnGenerics, out returnArray);
			string shortName = _g1208._g1258(returnName);
			// The guard is raised only when the return type's short name equals `TypeName` or ends
			// it after a dot. For example, a type `A.Row` whose indexer returns `Row` builds one
			// nested `Row` instance, and that instance skips its own indexer.
			isResolvingIndexerType = TypeName == shortName || _g558._g567(TypeName, "." + shortName);
			try
			{
				// `_g1840._g1847` may rewrite the return type's generic and array parts before the
				// nested instance is built.
				_g1840._g1847(ref returnGenerics, ref returnArray);
				string normalizedName = _g1989.Copyright_LorriVik_g2001(returnName);
				indexerResultTypeInfo = new _g2468(normalizedName, returnGenerics, returnArray, false, new _g492(), isQualifiedName);
			}
			finally
			{
				isResolvingIndexerType = false;
			}
		}
	}

	/// <summary>
	/// Succeeds only when an element instance exists, requires conversion, and `TypeNameBuilder`
	/// produces a name for it. Otherwise all three outputs are empty.
	/// </summary>
	public bool TryGetElementTypeName(out string typeName, out string genericArguments, out string arraySuffix)
	{
		if (elementTypeInfo != null && elementTypeInfo.requiresConversion && TypeNameBuilder.TryGetTypeName(elementTypeInfo, "", false, out typeName, out genericArguments, out arraySuffix, false))
		{
			return true;
		}
		typeName = "";
		genericArguments = "";
		arraySuffix = "";
		return false;
	}

	/// <summary>
	/// Looks for a `'['` right after `end`. If one is found, it consumes a single index, appends it
	/// to `expression`, moves `end` past it, and returns the instance for the indexed value. `kind`
	/// tells which case matched. Null means there is nothing further to step into.
	/// </summary>
	private _g2468 GetIndexedTypeInfo(ref string code, ref string expression, ref int end, out IndexedTypeKind kind)
	{
		kind = IndexedTypeKind.None;
		if (ArraySuffix.Length > 0)
		{
			if (end < code.Length && _g1575._g1630(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				char firstInside = _g1575._g1630(code, open + 1);
				// An empty bracket, a leading comma or a nested `'['` is not an index (for
				// example, `[]` or `[,]`), so nothing is consumed.
				if (firstInside != ']' && firstInside != ',' && firstInside != '[')
				{
					int dimensions;
					int close = _g290.FindArrayIndexClose(code, open, arrayRank, out dimensions);
					if (close > -1)
					{
						// Index casts can change the length of `code`, so `close` is passed by
						// reference and `end` is taken from its updated value.
						ArrayFunctions.CastIndexesToInt(ref code, arrayRank, open, ref close);
						end = close + 1;
						// Only a full index list steps into the element. For rank 2, `a[i]`
						// advances `end` but returns null, while `a[i, j]` returns the element
						// instance.
						if (dimensions == arrayRank)
						{
							expression = expression + code.Substring(open, 1 + close - open);
							if (ArrayElementTypeInfo != null)
							{
								kind = IndexedTypeKind.ArrayObjectType;
								return ArrayElementTypeInfo;
							}
							return null;
						}
					}
				}
			}
		}
		else if (isGenericCollection)
		{
			if (elementTypeInfo == null)
			{
				return null;
			}
			if (end < code.Length && _g1575._g1630(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				int close = _g290._g295(code, open);
				if (close > -1)
				{
					expression = expression + code.Substring(end, 1 + close - end);
					end = close + 1;
					kind = IndexedTypeKind.GenericElementType;
					return elementTypeInfo;
				}
			}
		}
		else if (indexerResultTypeInfo != null && end < code.Length && _g1575._g1630(code, end) == '[')
		{
			int open = code.IndexOf('[', end);
			// A `[]` right after the expression is not an indexer call and is left alone.
			if (_g1575._g1630(code, open + 1) != ']')
			{
				int close = _g290._g295(code, open);
				if (close > -1)
				{
					expression = expression + code.Substring(end, 1 + close - end);
					end = close + 1;
					kind = IndexedTypeKind.NonGenericTypeWithIndexer;
					return indexerResultTypeInfo;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// The expression is `code[start..end)`. Each loop pass converts the current value and then
	/// steps one index deeper, for as long as the instance is an array, a generic collection or has
	/// an indexer result. `memberConverted` is true only when a member conversion or ReDim rewrite
	/// consumed the expression.
	/// </summary>
	public static void _g2512(_g2468 info, ref string code, ref int start, ref int end, out bool memberConverted)
	{
		memberConverted = false;
		// When `_g1208._g1282` reports surrounding parentheses, the span is widened to include
		// them. The `finally` block narrows it back on every exit path.
		bool isParenthesized = _g1208._g1282(code, start, end);
		if (isParenthesized)
		{
			end = end + 1;
			start = start - 1;
		}
		try
		{
			string expression = code.Substring(start, end - start);
			bool isFirstPass = true;
			// The loop always runs at least once. After that, the condition reads the instance
			// from the previous pass, so a scalar leaves after its single pass.
			while (isFirstPass || info.isGenericCollection || info.indexerResultTypeInfo != null || info.ArraySuffix.Length > 0)
			{
				if (isFirstPass)
				{
					isFirstPass = false;
				}
				else
				{
					IndexedTypeKind indexedKind;
					// `start` stays fixed while `expression` and `end` grow to cover each consumed
					// index.
					info = info.GetIndexedTypeInfo(ref code, ref expression, ref end, out indexedKind);
					if (info == null)
					{
						return;
					}
				}
				if (info.isNullable)
				{
					AddNullCheck(ref code, expression, ref start, ref end, false);
				}
				else if (end < code.Length && _g1575._g1630(code, end) == ')')
				{
					// A `')'` after the expression whose matching `'('` follows the temporary
					// null-propagation marker gets a reference null check built on the
					// marker-wrapped text rather than on the bare expression.
					int close = code.IndexOf(')', end);
					int open = _g290.Copyright_LorriVik_g296(code, close);
					if (open > 0 && _g1575._g1592(code, open - 1, "DorbevoTempNullPropagationOperator", false, true))
					{
						int afterClose = close + 1;
						int markerStart = _g558._g574(code, "DorbevoTempNullPropagationOperator", open);
						int originalMarkerStart = markerStart;
						string propagatedExpression = code.Substring(markerStart, afterClose - markerStart);
						AddNullCheck(ref code, propagatedExpression, ref markerStart, ref afterClose, true);
						// The inserted check lies ahead of both the marker and the expression, so
						// `start` and `end` move by the same distance. For example, a 12-character
						// insertion shifts each by 12.
						start = start + (markerStart - originalMarkerStart);
						end = end + (markerStart - originalMarkerStart);
					}
				}
				info.replacements.Apply(ref code, ref start, ref end);
				if (info.ArraySuffix.Length > 0)
				{
					// A ReDim rewrite takes over the whole expression, so the method stops here.
					if (ArrayFunctions.ConvertReDim(ref code, expression, start, info.TypeName, info.GenericArguments))
					{
						memberConverted = true;
						return;
					}
					ConvertArrayUsage(ref code, expression, info.TypeName, info.GenericArguments, info.arrayRank, ref start, ref end);
					// With no member access after the array, the next pass tries to index into its
					// elements. With one, only `System.Array` member conversions are tried: a hit
					// returns and a miss ends the loop.
					if (end >= code.Length || _g1575._g1630(code, end) != '.')
					{
						continue;
					}
					if (!TryApplyMemberConversions(ref code, expression, "System.Array", ArrayMemberConversions, start, end))
					{
						break;
					}
					memberConverted = true;
					return;
				}
				// On a dictionary, `d.Keys(0)` becomes `d.Keys.ElementAtOrDefault(0)`, but only
				// when the `'('` has a matching close. The insertion lies after `end`, so the span
				// stays valid.
				if (info.isDictionary && end < code.Length)
				{
					string remainder = code.Substring(end);
					if (_g558._g565(remainder, ".Values(") || _g558._g565(remainder, ".Keys("))
					{
						int open = code.IndexOf('(', end);
						if (_g290._g295(code, open) > -1)
						{
							code = code.Insert(open, ".ElementAtOrDefault");
						}
					}
				}
				if (info.isVBCollection)
				{
					ConvertVBCollectionUsage(ref code, expression, ref start, ref end);
				}
				else if (info.HasIndexer && info.Indexers != null)
				{
					// Every listed indexer conversion runs in order, not just the first.
					foreach (IndexerConversion indexer in info.Indexers)
					{
						indexer.Convert(ref code, expression, ref start, ref end);
					}
				}
				else if (info.IsDataTable)
				{
					// Accepts a row written as `(r)`, `.Rows(r)`, `[r]`, `.Rows[r]` or
					// `.AsEnumerable().ElementAtOrDefault(r)`, then an optional column as `(c)`,
					// `.Item(c)`, `[c]` or `.Item[c]`. The column is rewritten first because it
					// lies after the row, so the row positions stay valid. For example,
					// `dt(0)("Name")` becomes `dt.Rows[0]["Name"]`.
					int open = -1;
					if (_g1575._g1630(code, end) == '(' || _g1575.Copyright_LorriVik_g1591(code, end, ".Rows(", false, true))
					{
						open = code.IndexOf('(', end);
					}
					else if (_g1575._g1630(code, end) == '[' || _g1575.Copyright_LorriVik_g1591(code, end, ".Rows[", false, true))
					{
						open = code.IndexOf('[', end);
					}
					else if (_g1575.Copyright_LorriVik_g1591(code, end, ".AsEnumerable().ElementAtOrDefault(", false, true))
					{
						open = code.IndexOf('(', end + ".AsEnumerable().ElementAtOrDefault".Length);
					}
					if (open > -1)
					{
						int close = _g290._g295(code, open);
						if (close > -1)
						{
							if (close + 1 < code.Length)
							{
								char following = _g1575._g1630(code, close + 1);
								if (following == '(' || _g1575.Copyright_LorriVik_g1591(code, close + 1, ".Item(", false, true))
								{
									int itemOpen = code.IndexOf('(', close + 1);
									int itemClose = _g290._g295(code, itemOpen);
									if (itemClose > -1)
									{
										string column = _g290._g292(code, itemOpen, itemClose);
										code = _g558._g563(code, close + 1, itemClose - close, "[" + column + "]");
									}
								}
								else if (following == '[' || _g1575.Copyright_LorriVik_g1591(code, close + 1, ".Item[", false, true))
								{
									int itemOpen = code.IndexOf('[', close + 1);
									int itemClose = _g290._g295(code, itemOpen);
									if (itemClose > -1)
									{
										string column = _g290._g292(code, itemOpen, itemClose);
										code = _g558._g563(code, close + 1, itemClose - close, "[" + column + "]");
									}
								}
							}
							string row = _g290._g292(code, open, close);
							code = _g558._g563(code, end, 1 + close - end, ".Rows[" + row + "]");
						}
					}
				}
				else if (info.needsAsQueryable || info.needsAsEnumerable)
				{
					if (end < code.Length)
					{
						char next = _g1575._g1630(code, end);
						if (next == '(')
						{
							int open = code.IndexOf('(', end);
							int close = _g290._g295(code, open);
							// The call must not be the whole trimmed text. For `q(0)` alone,
							// `start` is 0 and `close` is 3, so a length of 4 is not greater than
							// 4 and nothing is inserted, whereas `x = q(0)` qualifies.
							if (close > -1 && code.AsSpan().Trim().Length > 1 + close - start)
							{
								// Types that are already queryable or enumerable, or an expression
								// already converted, need only `.ElementAtOrDefault`. Otherwise
								// the queryable conversion takes precedence over the enumerable
								// one.
								if (info.isQueryable || info.IsEnumerable || _g558._g567(expression, ".AsQueryable()") || _g558._g567(expression, ".AsEnumerable()"))
								{
									code = code.Insert(end, ".ElementAtOrDefault");
								}
								else if (info.needsAsQueryable)
								{
									code = code.Insert(end, ".AsQueryable().ElementAtOrDefault");
								}
								else if (info.needsAsEnumerable)
								{
									code = code.Insert(end, ".AsEnumerable().ElementAtOrDefault");
								}
							}
						}
						else if (next == '.' && info.GenericArguments.Length > 0)
						{
							int dot = code.IndexOf('.', end);
							string methodName = _g798._g807(code, dot + 1);
							switch (methodName)
							{
								case "ElementAt":
								case "ElementAtOrDefault":
								case "First":
								case "FirstOrDefault":
								case "Last":
								case "LastOrDefault":
								case "Max":
								case "Min":
								case "Single":
								case "SingleOrDefault":
								{
									int afterName = dot + 1 + methodName.Length;
									if (afterName < code.Length && _g1575._g1630(code, afterName) == '(')
									{
										int open = code.IndexOf('(', end);
										int close = _g290._g295(code, open);
										if (close > -1)
										{
											int afterCall = close + 1;
											bool elementMemberConverted;
											// The call result is processed again as a value of the
											// collection's element type. The same helper that
											// gives element types supplies the name, with no
											// context. `start` comes back updated by reference.
											_g2512(new _g2468(_g780.Copyright_LorriVik_g796(info.GenericArguments), "", "", false, null, false), ref code, ref start, ref afterCall, out elementMemberConverted);
										}
									}
									break;
								}
							}
						}
					}
				}
				else
				{
					// Appends `== true` when the nullable value appears beside `&&` or `||`.
					if (info.isNullable && info.GenericArguments == "<bool>")
					{
						AddBooleanComparison(ref code, start, end);
					}
					// At most one scalar conversion runs, chosen in the order: unsigned int,
					// unsigned long, char, decimal, string, object.
					if (info.isUnsignedInt)
					{
						ConvertUnsignedIntArithmetic(ref code, expression, ref start, ref end);
					}
					else if (info.isUnsignedLong)
					{
						ConvertUnsignedLongArithmetic(ref code, expression, ref start, ref end);
					}
					else if (info.isChar)
					{
						ConvertCharConstant(ref code, expression, ref start, ref end);
					}
					else if (info.isDecimal)
					{
						ConvertDecimalArithmetic(ref code, expression, ref start, ref end);
					}
					else if (info.isString)
					{
						_g2410._g2420(ref code, expression, ref start, ref end);
					}
					else if (info.IsObject)
					{
						AddToStringForConcatenation(ref code, start, end);
						TypeMemberConversion.ConvertObjectMembers(ref code, expression, ref start, ref end);
					}
					// A successful member conversion consumes the expression and ends processing.
					// Enum and interface handling run only when no conversion applied.
					if (code.IndexOf('.') > -1 && info.memberConversions != null && TryApplyMemberConversions(ref code, expression, info.TypeName, info.memberConversions, start, end))
					{
						memberConverted = true;
						return;
					}
					if (info.IsEnum)
					{
						TypeMemberConversion.ConvertEnumMembers(ref code, ref start, ref end);
					}
					else if (info.isInterface)
					{
						AddInterfaceCast(ref code, info.TypeName, info.GenericArguments, expression, ref start, ref end);
					}
				}
				// Runs at the end of every pass, except passes that returned or broke out early.
				TypeMemberConversion.ConvertBaseTypeMembers(ref code, info.baseTypeName, info.baseTypeGenericParameterCount, info.TypeName, end);
			}
		}
		finally
		{
			if (isParenthesized)
			{
				start = start + 1;
				end = end - 1;
			}
		}
	}

	/// <summary>
	/// The array member conversion may rewrite the expression's surroundings. The expression is
	/// then found again by searching `code` from its start, and `end` is reset from its length. A
	/// call-style `(...)` index list is then converted for `rank`, except for an empty `()`.
	/// </summary>
	private static void ConvertArrayUsage(ref string code, string expression, string typeName, string genericArguments, int rank, ref int start, ref int end)
	{
		if (ArrayConversion.TryConvertArrayMember(ref code, expression, start, typeName, genericArguments))
		{
			start = _g1575._g1617(code, expression, 0, true);
			end = start + expression.Length;
		}
		if (end < code.Length && _g1575._g1630(code, end) == '(')
		{
			int open = code.IndexOf('(', end);
			if (_g1575._g1630(code, open + 1) == ')')
			{
				return;
			}
			ArrayFunctions._g2012(ref code, open, rank);
		}
		ArrayAccess.ConvertFollowingAccess(ref code, end);
	}

	/// <summary>
	/// Converts `Item` access through `_g2410._g2419`, then normalizes the arguments of a following
	/// `.Add`. Each argument is trimmed, and an empty argument after the first becomes `null`. For
	/// example, `x, , k` becomes `x, null, k`.
	/// </summary>
	private static void ConvertVBCollectionUsage(ref string code, string expression, ref int start, ref int end)
	{
		_g2410._g2419(ref code, expression, ref start, ref end, 1, 1, "Item", false, false, false, null);
		if (end < code.Length && _g1575.Copyright_LorriVik_g1591(code, end, ".Add", false, false))
		{
			int open = code.IndexOf('(', end);
			if (open > -1)
			{
				string arguments = _g290._g292(code, open);
				List<string> argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
				string newArguments = "";
				for (int index = 0; index < argumentList.Count; index++)
				{
					if (index > 0)
					{
						newArguments += ", ";
					}
					if (index > 0 && string.IsNullOrWhiteSpace(argumentList[index]))
					{
						newArguments += "null";
					}
					else
					{
						newArguments += argumentList[index].Trim();
					}
				}
				// The text is replaced only when it changed, and trimming alone counts as a
				// change.
				if (newArguments != arguments)
				{
					code = _g558._g563(code, open + 1, arguments.Length, newArguments);
				}
			}
		}
	}

	/// <summary>
	/// Casts an Int operand on either side of the unsigned int: `(double)` for `'/'`, otherwise
	/// `(long)`. For example, `u / n` becomes `u / (double)n` when `n` is reported as Int. A
	/// following member access skips it all.
	/// </summary>
	private static void ConvertUnsignedIntArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = _g1575._g1632(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = _g1208._g1272(code, opIndex, ElvaLin_g1206.None).Trim();
				_g335 literalType;
				if (_g962._g965(operand, out literalType) && literalType == _g335.Int)
				{
					int operandIndex = _g558._g574(code, operand, opIndex - 1);
					if (op == '/')
					{
						code = code.Insert(operandIndex, "(double)");
						// The left-side cast lies before the expression, so `start` is found again
						// by searching after the inserted text, and `end` follows from the
						// expression length.
						start = _g558._g569(code, expression, operandIndex + "(double)".Length);
					}
					else
					{
						code = code.Insert(operandIndex, "(long)");
						start = _g558._g569(code, expression, operandIndex + "(long)".Length);
					}
					end = start + expression.Length;
					return;
				}
			}
		}
		if (end < code.Length)
		{
			char op = _g1575._g1630(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.IndexOf(op, end);
				// An operator followed by `'='` is a compound assignment and is left alone.
				if (_g1575._g1630(code, opIndex + 1) != '=')
				{
					string operand = _g1208._g1273(code, opIndex, ElvaLin_g1206.None).Trim();
					_g335 literalType;
					if (_g962._g965(operand, out literalType) && literalType == _g335.Int)
					{
						int operandIndex = _g558._g569(code, operand, opIndex + 1);
						if (op == '/')
						{
							code = code.Insert(operandIndex, "(double)");
							return;
						}
						code = code.Insert(operandIndex, "(long)");
					}
				}
			}
		}
	}

	/// <summary>
	/// Operands typed Short, Int, Long or SByte get `(double)` for `'/'`, `(ulong)` for `'\\'` and
	/// `(decimal)` for the other operators. A left-side insertion shifts `start` by the cast
	/// length, for example by 9 for `(decimal)`.
	/// </summary>
	private static void ConvertUnsignedLongArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = _g1575._g1632(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = _g1208._g1272(code, opIndex, ElvaLin_g1206.None).Trim();
				_g335 operandType = _g1442._g1513(operand);
				if (operandType == _g335.Short || operandType == _g335.Int || operandType == _g335.Long || operandType == _g335.SByte)
				{
					int operandIndex = _g558._g574(code, operand, opIndex - 1);
					if (op == '/')
					{
						code = code.Insert(operandIndex, "(double)");
						start = start + "(double)".Length;
						end = start + expression.Length;
						return;
					}
					if (op == '\\')
					{
						code = code.Insert(operandIndex, "(ulong)");
						start = start + "(ulong)".Length;
						end = start + expression.Length;
						return;
					}
					code = code.Insert(operandIndex, "(decimal)");
					start = start + "(decimal)".Length;
					end = start + expression.Length;
					return;
				}
			}
		}
		if (end < code.Length)
		{
			char op = _g1575._g1630(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.IndexOf(op, end);
				if (_g1575._g1630(code, opIndex + 1) != '=')
				{
					string operand = _g1208._g1273(code, opIndex, ElvaLin_g1206.None).Trim();
					_g335 operandType = _g1442._g1513(operand);
					if (operandType == _g335.Short || operandType == _g335.Int || operandType == _g335.Long || operandType == _g335.SByte)
					{
						int operandIndex = _g558._g569(code, operand, opIndex + 1);
						if (op == '/')
						{
							code = code.Insert(operandIndex, "(double)");
							return;
						}
						if (op == '\\')
						{
							code = code.Insert(operandIndex, "(ulong)");
							return;
						}
						code = code.Insert(operandIndex, "(decimal)");
					}
				}
			}
		}
	}

	/// <summary>
	/// Only operands that `_g962._g965` rejects and that are typed Double or Float change anything.
	/// In that case the decimal expression itself is cast to `(double)` or `(float)`, inserted at
	/// `start`. The `'\\'` operator is not handled here.
	/// </summary>
	private static void ConvertDecimalArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = _g1575._g1632(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = _g1208._g1272(code, opIndex, ElvaLin_g1206.None).Trim();
				if (!_g962._g965(operand))
				{
					_g335 operandType = _g1442._g1513(operand);
					if (operandType == _g335.Double)
					{
						code = code.Insert(start, "(double)");
						start = start + "(double)".Length;
						end = start + expression.Length;
						return;
					}
					if (operandType == _g335.Float)
					{
						code = code.Insert(start, "(float)");
						start = start + "(float)".Length;
						end = start + expression.Length;
						return;
					}
				}
			}
		}
		if (end < code.Length)
		{
			char op = _g1575._g1630(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%')
			{
				int opIndex = code.IndexOf(op, end);
				if (_g1575._g1630(code, opIndex + 1) != '=')
				{
					string operand = _g1208._g1273(code, opIndex, ElvaLin_g1206.None).Trim();
					if (!_g962._g965(operand))
					{
						_g335 operandType = _g1442._g1513(operand);
						if (operandType == _g335.Double)
						{
							code = code.Insert(start, "(double)");
							start = start + "(double)".Length;
							end = start + expression.Length;
							return;
						}
						if (operandType == _g335.Float)
						{
							code = code.Insert(start, "(float)");
							start = start + "(float)".Length;
							end = start + expression.Length;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Conversions are tried in list order and the first that succeeds wins. The method needs a
	/// `'.'` somewhere in `code` and text after `end`.
	/// </summary>
	private static bool TryApplyMemberConversions(ref string code, string expression, string typeName, IReadOnlyList<MemberConversion> conversions, int start, int end)
	{
		if (code.IndexOf('.') == -1)
		{
			return false;
		}
		if (end < code.Length && conversions != null && conversions.Count > 0)
		{
			foreach (MemberConversion conversion in conversions)
			{
				if (conversion.TryConvert(ref code, expression, start, end, typeName))
				{
					return true;
				}
			}
		}
		return false;
	}

	private static void AddInterfaceCast(ref string code, string interfaceName, string genericArguments, string expression, ref int start, ref int end)
	{
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return;
		}
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return;
		}
		// When the expression is the right side of a plain `=` and is not followed by a member
		// access, it is cast to the type read from the left side. This happens only if that type
		// differs from the interface and is not Object.
		if (start > 0 && _g1575._g1632(code, start - 1) == '=' && !_g1575._g1592(code, start - 1, "==", true, true) && !_g1575._g1592(code, start - 1, "!=", true, true))
		{
			if (end == code.Length || code[end] != '.')
			{
				int assignIndex = code.LastIndexOf('=', start - 1);
				string targetType, targetGenerics, targetArray;
				if (_g1442._g144(_g1208._g1272(code, assignIndex, ElvaLin_g1206.None).Trim(), out targetType, out targetGenerics, out targetArray, false, false) && targetType != interfaceName && _g1442._g1505(targetType) != _g335.Object)
				{
					string cast = "(" + targetType + ")";
					code = code.Insert(start, cast);
					start = start + cast.Length;
					end = end + cast.Length;
				}
			}
		}
		// When the expression is assigned to, the assigned value is cast to the interface with its
		// generic arguments if neither lookup reports that its type implements the interface.
		if (end < code.Length && _g1575._g1630(code, end) == '=')
		{
			int assignIndex = code.IndexOf('=', end);
			string assignedValue = _g1208._g1273(code, assignIndex, ElvaLin_g1206.None).Trim();
			string valueType, valueGenerics, valueArray;
			if (_g1442._g144(assignedValue, out valueType, out valueGenerics, out valueArray, false, false) && valueType != interfaceName)
			{
				int valueGenericCount = valueGenerics.Length > 0 ? _g780._g789(valueGenerics) : 0;
				if (!_g2820._g2018.Implements(valueType, valueGenericCount, interfaceName) && !_g2017._g2018.Implements(valueType, valueGenericCount, interfaceName))
				{
					int valueIndex = _g558._g569(code, assignedValue, assignIndex + 1);
					code = code.Insert(valueIndex, "(" + interfaceName + genericArguments + ")");
				}
			}
		}
	}

	/// <summary>
	/// Appends `.ToString()` when the expression is joined by `'+'` to a string literal on either
	/// side. For example, `"a" + o` becomes `"a" + o.ToString()`. A left-side match returns even if
	/// nothing was inserted.
	/// </summary>
	private static void AddToStringForConcatenation(ref string code, int start, int end)
	{
		if (Options.Copyright_LorriVik_g2561._g2619)
		{
			return;
		}
		if (start > 0 && _g1575._g1632(code, start - 1) == '+')
		{
			int plusIndex = _g1575._g1619(code, '+', start);
			if (_g1575._g1632(code, plusIndex - 1) == '"')
			{
				if (end >= code.Length || code[end] != '.')
				{
					code = code.Insert(end, ".ToString()");
				}
			}
			return;
		}
		if (end < code.Length && _g1575._g1630(code, end) == '+')
		{
			int plusIndex = _g1575._g1614(code, '+', end);
			if (_g1575._g1630(code, plusIndex + 1) == '"')
			{
				code = code.Insert(end, ".ToString()");
			}
		}
	}

	/// <summary>
	/// Inserts `expr.HasValue &amp;&amp; ` (or `expr != null &amp;&amp; ` when `isReference` is
	/// true) ahead of a comparison. This happens for `!=` after the expression, for `!=` before it
	/// (inserted ahead of the other operand), and for `==` inside `!(`. A comparison with `null` or
	/// an existing guard is left alone. For example, `n != 5` becomes `n.HasValue &amp;&amp; n !=
	/// 5`.
	/// </summary>
	private static void AddNullCheck(ref string code, string expression, ref int start, ref int end, bool isReference = false)
	{
		if (end < code.Length && _g1575.Copyright_LorriVik_g1591(code, end, "!=", true, true) && !_g1575._g1592(code, start - 1, expression + ".HasValue &&", true, true) && !_g1575._g1592(code, start - 1, expression + " != null &&", true, true))
		{
			int afterOperator = _g558._g569(code, "!=", end) + "!=".Length;
			if (_g1208._g1273(code, afterOperator - 1, ElvaLin_g1206.None).Trim() != "null")
			{
				string check;
				if (isReference)
				{
					check = expression + " != null && ";
				}
				else
				{
					check = expression + ".HasValue && ";
				}
				code = code.Insert(start, check);
				start = start + check.Length;
				end = end + check.Length;
			}
		}
		else if (start > 0 && _g1575._g1592(code, start - 1, "!=", true, true))
		{
			int operatorIndex = _g558._g574(code, "!=", start);
			string otherOperand = _g1208._g1272(code, operatorIndex, ElvaLin_g1206.None);
			if (otherOperand.Length > 0 && otherOperand.Trim() != "null")
			{
				int otherIndex = _g558._g574(code, otherOperand, operatorIndex);
				if (!_g1575._g1592(code, otherIndex - 1, expression + ".HasValue &&", true, true) && !_g1575._g1592(code, otherIndex - 1, expression + " != null &&", true, true))
				{
					string check;
					if (isReference)
					{
						check = expression + " != null && ";
					}
					else
					{
						check = expression + ".HasValue && ";
					}
					code = code.Insert(otherIndex, check);
					start = start + check.Length;
					end = end + check.Length;
				}
			}
		}
		else if (end < code.Length && _g1575.Copyright_LorriVik_g1591(code, end, "==", true, true))
		{
			if (_g1575._g1592(code, start - 1, "! (", true, true) || _g1575._g1592(code, start - 1, "!(", true, true))
			{
				int notIndex = code.LastIndexOf('!', start);
				if (!_g1575._g1592(code, notIndex - 1, expression + ".HasValue &&", true, true) && !_g1575._g1592(code, notIndex - 1, expression + " != null &&", true, true))
				{
					int afterOperator = _g558._g569(code, "==", end) + "==".Length;
					if (_g1208._g1273(code, afterOperator - 1, ElvaLin_g1206.None).Trim() != "null")
					{
						string check;
						if (isReference)
						{
							check = expression + " != null && ";
						}
						else
						{
							check = expression + ".HasValue && ";
						}
						// For the negated form, the guard goes before the `'!'`, giving
						// `n.HasValue && !(n == 5)`.
						code = code.Insert(notIndex, check);
						start = start + check.Length;
						end = end + check.Length;
					}
				}
			}
		}
	}

	/// <summary>
	/// Applies only when `Convert.ToChar` appears after the expression and the expression follows
	/// `const` plus the Char keyword from `_g1442._g1509`. With only whitespace before `const`, it
	/// is removed; otherwise it becomes `static`, which is one character longer, so `start` moves
	/// by 1.
	/// </summary>
	private static void ConvertCharConstant(ref string code, string expression, ref int start, ref int end)
	{
		if (_g558._g569(code, "Convert.ToChar", end) > -1 || _g558._g569(code, "System.Convert.ToChar", end) > -1)
		{
			if (start > 0 && _g1575._g1592(code, start - 1, "const " + _g1442._g1509(_g335.Char), true, true))
			{
				int constIndex = _g558._g574(code, "const", start);
				if (constIndex == 0 || string.IsNullOrWhiteSpace(code.Substring(0, constIndex)))
				{
					code = code.Remove(constIndex, "const".Length + 1);
					start = start - ("const".Length + 1);
					end = start + expression.Length;
					return;
				}
				code = _g558._g563(code, constIndex, "const".Length, "static");
				start = start + 1;
				end = start + expression.Length;
			}
		}
	}

	/// <summary>
	/// Appends ` == true` after the nullable bool when `&amp;&amp;` or `||` follows it. It does the
	/// same when one precedes it and the next character is not `'!'`, `'='` or `'.'`, and no
	/// `.GetValueOrDefault` call follows.
	/// </summary>
	private static void AddBooleanComparison(ref string code, int start, int end)
	{
		if (end < code.Length)
		{
			if (_g1575.Copyright_LorriVik_g1591(code, end, "&&", true, true) || _g1575.Copyright_LorriVik_g1591(code, end, "||", true, true))
			{
				code = code.Insert(end, " == true");
			}
		}
		if (start > 0 && !_g1575.Copyright_LorriVik_g1591(code, end, ".GetValueOrDefault", false, false))
		{
			if (_g1575._g1592(code, start - 1, "&&", true, true) || _g1575._g1592(code, start - 1, "||", true, true))
			{
				char next = _g1575._g1630(code, end);
				if (next != '!' && next != '=' && next != '.')
				{
					code = code.Insert(end, " == true");
				}
			}
		}
	}
}
