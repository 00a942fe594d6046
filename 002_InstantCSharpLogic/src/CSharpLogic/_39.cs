using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

internal sealed class IdentifierTypeInfo
{
	private readonly TypeReplacementSet replacements;
	private readonly bool isVBCollection;
	private readonly bool isString;
	private readonly bool isChar;
	private readonly bool isDecimal;
	private readonly bool isUnsignedInt;
	private readonly bool isUnsignedLong;
	private readonly bool isNullable;
	private readonly bool isInterface;
	private readonly IReadOnlyList<MemberConversion> memberConversions;
	private readonly bool requiresConversion;
	private readonly int arrayRank;
	private readonly int genericParameterCount;
	private readonly int baseTypeGenericParameterCount;
	private bool isGenericCollection;
	private bool isQueryable;
	private bool isDictionary;
	private bool needsAsEnumerable;
	private bool needsAsQueryable;
	private IdentifierTypeInfo elementTypeInfo;
	private IdentifierTypeInfo indexerResultTypeInfo;
	private static List<MemberConversion> arrayMemberConversions;
	private static bool isResolvingIndexerType;

	public bool IsObject { get; }
	public bool IsDelegate { get; }
	public bool IsEnum { get; }
	public IReadOnlyList<IndexerConversion> Indexers { get; }
	public ConversionContext Context { get; }
	public IdentifierTypeInfo ArrayElementTypeInfo { get; }
	public bool IsEnumerable { get; private set; }
	public bool HasIndexer { get; private set; }
	public bool IsDataTable { get; private set; }
	private readonly string baseTypeName = "";
	public string ArraySuffix { get; } = "";
	public string TypeName { get; private set; } = "";
	public string GenericArguments { get; private set; } = "";

	public IdentifierTypeInfo(string typeName, string genericArguments, string arraySuffix, bool isDelegate, ConversionContext context, bool isQualifiedName)
	{
		Context = context;
		TypeName = typeName;
		GenericArguments = genericArguments;
		if (GenericArguments.Length > 0)
		{
			genericParameterCount = GenericArgumentParser.CountArguments(GenericArguments);
		}
		if (arraySuffix.Length > 0)
		{
			ArraySuffix = arraySuffix;
			arrayRank = CodeScanner.CountOf(ArraySuffix, '[');
		}
		SourceTypeInfo sourceType;
		LibraryTypeInfo libraryType;
		string libraryFullName, libraryImportedName;
		ResolveType(isQualifiedName, out sourceType, out libraryType, out libraryFullName, out libraryImportedName);
		TypeReference sourceBaseType = null;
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
		if (ArraySuffix.Length == 0 && libraryFullName == "System.Array")
		{
			ArraySuffix = "[]";
			arrayRank = 1;
		}
		if (ArraySuffix.Length == 0)
		{
			BuiltInType builtInType;
			if (sourceType != null)
			{
				builtInType = BuiltInType.None;
			}
			else if (ArraySuffix.Length > 0 || GenericArguments.Length > 0)
			{
				builtInType = BuiltInType.None;
			}
			else if (TypeName.EndsWith(')'))
			{
				builtInType = BuiltInType.None;
			}
			else if (libraryFullName.Length > 0)
			{
				builtInType = BuiltInTypes.GetBuiltInTypeFromFullName(libraryFullName);
			}
			else
			{
				builtInType = BuiltInTypes.GetBuiltInType(TypeName);
			}
			switch (builtInType)
			{
				case BuiltInType.Object:
					IsObject = true;
					break;
				case BuiltInType.String:
					isString = true;
					break;
				case BuiltInType.Char:
					isChar = true;
					break;
				case BuiltInType.Decimal:
					isDecimal = true;
					break;
				case BuiltInType.UnsignedInt:
					isUnsignedInt = true;
					break;
				case BuiltInType.UnsignedLong:
					isUnsignedLong = true;
					break;
			}
			if (builtInType == BuiltInType.None)
			{
				if (libraryFullName.Length > 0 && libraryFullName == "System.Nullable")
				{
					isNullable = true;
				}
				else if (libraryType != null)
				{
					if (libraryType.Category == TypeCategory.EnumType)
					{
						IsEnum = true;
					}
					else if (libraryType.Category == TypeCategory.InterfaceType)
					{
						isInterface = true;
					}
					else if (isDelegate || libraryType.Category == TypeCategory.DelegateType)
					{
						IsDelegate = true;
					}
				}
				else if (sourceType != null)
				{
					if (sourceType.Category == TypeCategory.EnumType)
					{
						IsEnum = true;
					}
					else if (sourceType.Category == TypeCategory.InterfaceType)
					{
						isInterface = true;
					}
					else if (isDelegate || sourceType.Category == TypeCategory.DelegateType)
					{
						IsDelegate = true;
					}
				}
				else
				{
					string enumName;
					IsEnum = TypeNameResolver.IsEnumType(TypeName, out enumName);
					if (!IsEnum)
					{
						if (isDelegate || CodeScanner.EndsAt(TypeName, TypeName.Length - 1, TypeNameSuffixes.Delegate, false, true))
						{
							IsDelegate = true;
						}
						else if (GenericArguments.Length == 0)
						{
							if (Options.Current.UseCollectionHelperClass)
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
				if (!IsEnum && !IsDelegate && !isVBCollection && !isNullable)
				{
					if (libraryFullName.Length > 0)
					{
						Indexers = LibraryTypes.Instance.GetIndexers(libraryFullName, genericParameterCount);
					}
					else if (libraryImportedName.Length > 0)
					{
						Indexers = LibraryTypes.Instance.GetIndexersByImportedName(libraryImportedName, genericParameterCount);
					}
					else if (sourceType != null)
					{
						Indexers = SourceTypes.Instance.GetIndexers(sourceType.Name, genericParameterCount);
					}
					HasIndexer = Indexers != null && Indexers.Count > 0;
					ClassifyCollectionType(TypeName, genericParameterCount, true, sourceType != null ? sourceType.Name : "", libraryFullName, libraryImportedName);
					if (libraryFullName.Length == 0)
					{
						ClassifyBaseTypes(sourceBaseType, TypeName, genericParameterCount, sourceType != null);
					}
					ResolveElementTypes(isQualifiedName, isVBCollection);
				}
			}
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
		if (ArraySuffix.Length > 0 && libraryFullName != "System.Array")
		{
			ArrayElementTypeInfo = new IdentifierTypeInfo(TypeName, GenericArguments, "", isDelegate, Context, isQualifiedName);
		}
		requiresConversion = ArraySuffix.Length > 0 || HasIndexer || isString || isQueryable || IsEnumerable || IsDataTable || needsAsQueryable || needsAsEnumerable;
	}

	public bool RequiresConversion { get { return requiresConversion; } }

	private void ResolveType(bool isQualifiedName, out SourceTypeInfo sourceType, out LibraryTypeInfo libraryType, out string libraryFullName, out string libraryImportedName)
	{
		sourceType = null;
		libraryType = null;
		libraryFullName = "";
		libraryImportedName = "";
		string typeName = TypeName;
		if (isQualifiedName)
		{
			libraryFullName = typeName;
			libraryType = LibraryTypes.Instance.FindByFullName(libraryFullName, genericParameterCount);
		}
		else
		{
			string frameworkName = BuiltInTypes.GetFrameworkTypeName(typeName);
			if (frameworkName.Length > 0)
			{
				libraryFullName = frameworkName;
				libraryType = LibraryTypes.Instance.FindByFullName(libraryFullName, genericParameterCount);
			}
			else if (!SourceTypes.Instance.TryGetType(typeName, genericParameterCount, out sourceType))
			{
				libraryType = LibraryTypes.Instance.FindByImportedName(typeName, genericParameterCount);
				if (libraryType != null)
				{
					libraryImportedName = libraryType.Name;
				}
				else
				{
					libraryType = LibraryTypes.Instance.FindByName(typeName, genericParameterCount);
					if (libraryType != null)
					{
						libraryFullName = libraryType.Name;
					}
				}
			}
		}
		if (!isQualifiedName)
		{
			if (sourceType != null)
			{
				TypeName = sourceType.Name;
				return;
			}
			if (libraryFullName.Length == 0 && libraryImportedName.Length == 0)
			{
				string normalizedName = TypeName;
				TypeNameResolver.Normalize(ref normalizedName);
				TypeName = normalizedName;
				ResolveUsingAlias();
			}
		}
	}

	private bool ResolveUsingAlias()
	{
		string aliasTarget = UsingAliases.Instance.GetAliasTarget(TypeName);
		if (aliasTarget.Length > 0)
		{
			string targetName, targetGenerics, targetArray;
			ExpressionParser.SplitTypeName(aliasTarget, out targetName, out targetGenerics, out targetArray);
			if (targetGenerics.Length == 0 || TypeName != GenericArgumentParser.GetInnerArguments(targetGenerics))
			{
				TypeName = TypeNameHelper.Normalize(targetName);
				if (targetGenerics.Length > 0)
				{
					GenericArguments = GenericArgumentParser.Normalize(targetGenerics);
				}
				return true;
			}
		}
		return false;
	}

	private void ClassifyBaseTypes(TypeReference baseType, string typeName, int genericCount, bool isSourceType)
	{
		if (baseType != null)
		{
			string baseName = TypeNameHelper.Normalize(baseType.TypeName);
			ClassifyCollectionType(baseName, baseType.GenericParameterCount, false);
			if (!StringHelper.StartsWithOrdinal(baseName, "System."))
			{
				SourceTypeInfo baseSourceType;
				if (SourceTypes.Instance.TryGetType(baseType.TypeName, baseType.GenericParameterCount, out baseSourceType))
				{
					HashSet<TypeReference> inheritedTypes = new HashSet<TypeReference>();
					SourceTypes.Instance.CollectInheritedTypes(baseSourceType.Name, baseSourceType.GenericParameterCount, inheritedTypes);
					foreach (TypeReference inheritedType in inheritedTypes)
					{
						string inheritedName = TypeNameHelper.Normalize(inheritedType.TypeName);
						ClassifyCollectionType(inheritedName, inheritedType.GenericParameterCount, false);
					}
					if (AppCore.IsCancelled) return;
					ClassifyBaseTypes(baseSourceType.BaseType, baseSourceType.Name, baseSourceType.GenericParameterCount, true);
				}
				else
				{
					HashSet<LibraryTypeReference> libraryBaseTypes = LibraryTypes.Instance.GetBaseTypes(baseType.TypeName, baseType.GenericParameterCount);
					if (libraryBaseTypes != null)
					{
						foreach (LibraryTypeReference libraryBaseType in libraryBaseTypes)
						{
							string libraryBaseName = TypeNameHelper.Normalize(libraryBaseType.Name);
							ClassifyCollectionType(libraryBaseName, libraryBaseType.GenericParameterCount, false);
						}
					}
				}
			}
		}
		if (isSourceType)
		{
			HashSet<TypeReference> relatedTypes = new HashSet<TypeReference>();
			SourceTypes.Instance.CollectRelatedTypes(typeName, genericCount, relatedTypes);
			foreach (TypeReference relatedType in relatedTypes)
			{
				string relatedName = TypeNameHelper.Normalize(relatedType.TypeName);
				ClassifyCollectionType(relatedName, relatedType.GenericParameterCount, false);
				if (!StringHelper.StartsWithOrdinal(relatedName, "System."))
				{
					HashSet<LibraryTypeReference> relatedBaseTypes = LibraryTypes.Instance.GetBaseTypes(relatedName, relatedType.GenericParameterCount);
					if (relatedBaseTypes != null)
					{
						foreach (LibraryTypeReference relatedBaseType in relatedBaseTypes)
						{
							string relatedBaseName = TypeNameHelper.Normalize(relatedBaseType.Name);
							ClassifyCollectionType(relatedBaseName, relatedBaseType.GenericParameterCount, false);
						}
					}
				}
			}
		}
		else
		{
			if (!StringHelper.StartsWithOrdinal(typeName, "System."))
			{
				HashSet<LibraryTypeReference> libraryBaseTypes = LibraryTypes.Instance.GetBaseTypes(typeName, genericCount);
				if (libraryBaseTypes != null)
				{
					foreach (LibraryTypeReference libraryBaseType in libraryBaseTypes)
					{
						string libraryBaseName = TypeNameHelper.Normalize(libraryBaseType.Name);
						ClassifyCollectionType(libraryBaseName, libraryBaseType.GenericParameterCount, false);
					}
				}
			}
		}
	}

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
				if (libraryFullName.Length > 0)
					needsAsQueryable = LibraryTypes.Instance.NeedsAsQueryableByFullName(libraryFullName, genericCount);
				else if (libraryImportedName.Length > 0)
					needsAsQueryable = LibraryTypes.Instance.NeedsAsQueryableByImportedName(libraryImportedName, genericCount);
			}
			else if (LibraryTypes.Instance.NeedsAsQueryable(typeName, ExpressionParser.GetUnqualifiedName(typeName), genericCount) ||
				LibraryTypes.Instance.NeedsAsQueryable(typeName, ExpressionParser.GetUnqualifiedName(typeName), genericCount))
				needsAsQueryable = true;
		}
		if (!needsAsEnumerable && !needsAsQueryable)
		{
			if (isResolved)
			{
				if (libraryFullName.Length > 0)
					needsAsEnumerable = LibraryTypes.Instance.NeedsAsEnumerableByFullName(libraryFullName, genericCount);
				else if (libraryImportedName.Length > 0)
					needsAsEnumerable = LibraryTypes.Instance.NeedsAsEnumerableByImportedName(libraryImportedName, genericCount);
			}
			else if (LibraryTypes.Instance.NeedsAsEnumerable(typeName, ExpressionParser.GetUnqualifiedName(typeName), genericCount) ||
				LibraryTypes.Instance.NeedsAsEnumerable(typeName, ExpressionParser.GetUnqualifiedName(typeName), genericCount))
				needsAsEnumerable = true;
		}
		if (!isQueryable)
		{
			if (isResolved)
			{
				if (sourceTypeName.Length > 0)
				{
					if (SourceTypes.Instance.Implements(sourceTypeName, genericCount, "IQueryable"))
					{
						isQueryable = true;
						IsEnumerable = true;
					}
				}
				else if (libraryFullName.Length > 0)
				{
					if (genericCount < 2 && libraryFullName == "System.Linq.IQueryable" || LibraryTypes.Instance.IsQueryableByFullName(libraryFullName))
					{
						isQueryable = true;
						IsEnumerable = true;
					}
				}
				else if (libraryImportedName.Length > 0)
				{
					if (LibraryTypes.Instance.IsQueryableByImportedName(libraryImportedName))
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
			else if (genericCount < 2 && typeName == "System.Linq.IQueryable" || LibraryTypes.Instance.IsQueryable(typeName, genericCount) ||
				SourceTypes.Instance.Implements(typeName, genericCount, "IQueryable") || (genericCount < 2 && typeName == "IQueryable"))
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
					IsEnumerable = SourceTypes.Instance.Implements(sourceTypeName, genericCount, "IEnumerable");
				}
				else if (libraryFullName.Length > 0)
				{
					IsEnumerable = genericCount == 1 && libraryFullName == "System.Collections.Generic.IEnumerable" ||
						(genericCount == 0 && libraryFullName == "System.Collections.IEnumerable") ||
						LibraryTypes.Instance.IsEnumerableByFullName(libraryFullName);
				}
				else if (libraryImportedName.Length > 0)
				{
					IsEnumerable = LibraryTypes.Instance.IsEnumerableByImportedName(libraryImportedName);
				}
				else if (genericCount < 2 && typeName == "IEnumerable")
				{
					IsEnumerable = true;
				}
			}
			else if (genericCount == 1 && typeName == "System.Collections.Generic.IEnumerable" ||
				(genericCount == 0 && typeName == "System.Collections.IEnumerable") ||
				LibraryTypes.Instance.IsEnumerable(typeName, genericCount) || SourceTypes.Instance.Implements(typeName, genericCount, "IEnumerable") ||
				(genericCount < 2 && typeName == "IEnumerable"))
			{
				IsEnumerable = true;
			}
		}
	}

	private static IReadOnlyList<MemberConversion> ArrayMemberConversions
	{
		get
		{
			if (arrayMemberConversions == null)
			{
				LibraryTypes.Instance.TryGetMemberConversions("System.Array", 0, out arrayMemberConversions);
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

	private void ResolveElementTypes(bool isQualifiedName, bool isCollectionClass)
	{
		if (GenericArguments.Length > 0)
		{
			isGenericCollection = ExpressionParser.IsIndexableGenericCollection(TypeName);
			if (isGenericCollection)
			{
				if (StringHelper.EndsWithOrdinal(GenericArguments, ".Enumerator") || StringHelper.EndsWithOrdinal(GenericArguments, ".KeyCollection") || StringHelper.EndsWithOrdinal(GenericArguments, ".ValueCollection"))
				{
					isGenericCollection = false;
					return;
				}
				string elementType = GenericArgumentParser.GetInnerArguments(GenericArguments);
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
				HasIndexer = true;
				string elementName, elementGenerics, elementArray;
				ExpressionParser.SplitTypeName(elementType, out elementName, out elementGenerics, out elementArray);
				elementTypeInfo = new IdentifierTypeInfo(elementName, elementGenerics, elementArray, false, new ConversionContext(), isQualifiedName);
			}
		}
		else if (HasIndexer && !isCollectionClass && !isResolvingIndexerType && Indexers != null)
		{
			string returnName, returnGenerics, returnArray;
			ExpressionParser.SplitTypeName(Indexers[0].ReturnType, out returnName, out returnGenerics, out returnArray);
			string shortName = ExpressionParser.GetUnqualifiedName(returnName);
			isResolvingIndexerType = TypeName == shortName || StringHelper.EndsWithOrdinal(TypeName, "." + shortName);
			try
			{
				TypeSuffixHelper.Normalize(ref returnGenerics, ref returnArray);
				string normalizedName = TypeNameHelper.Normalize(returnName);
				indexerResultTypeInfo = new IdentifierTypeInfo(normalizedName, returnGenerics, returnArray, false, new ConversionContext(), isQualifiedName);
			}
			finally
			{
				isResolvingIndexerType = false;
			}
		}
	}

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

	private IdentifierTypeInfo GetIndexedTypeInfo(ref string code, ref string expression, ref int end, out IndexedTypeKind kind)
	{
		kind = IndexedTypeKind.None;
		if (ArraySuffix.Length > 0)
		{
			if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				char firstInside = CodeScanner.NextNonSpaceChar(code, open + 1);
				if (firstInside != ']' && firstInside != ',' && firstInside != '[')
				{
					int dimensions;
					int close = BracketHelper.FindArrayIndexClose(code, open, arrayRank, out dimensions);
					if (close > -1)
					{
						ArrayConversion.ConvertIndexBrackets(ref code, arrayRank, open, ref close);
						end = close + 1;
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
			if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '[')
			{
				int open = code.IndexOf('[', end);
				int close = BracketHelper.FindClosing(code, open);
				if (close > -1)
				{
					expression = expression + code.Substring(end, 1 + close - end);
					end = close + 1;
					kind = IndexedTypeKind.GenericElementType;
					return elementTypeInfo;
				}
			}
		}
		else if (indexerResultTypeInfo != null && end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '[')
		{
			int open = code.IndexOf('[', end);
			if (CodeScanner.NextNonSpaceChar(code, open + 1) != ']')
			{
				int close = BracketHelper.FindClosing(code, open);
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

	public static void ConvertUsages(IdentifierTypeInfo info, ref string code, ref int start, ref int end, out bool memberConverted)
	{
		memberConverted = false;
		bool isParenthesized = ExpressionParser.IsParenthesized(code, start, end);
		if (isParenthesized)
		{
			end = end + 1;
			start = start - 1;
		}
		try
		{
			string expression = code.Substring(start, end - start);
			bool isFirstPass = true;
			while (isFirstPass || info.isGenericCollection || info.indexerResultTypeInfo != null || info.ArraySuffix.Length > 0)
			{
				if (isFirstPass)
				{
					isFirstPass = false;
				}
				else
				{
					IndexedTypeKind indexedKind;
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
				else if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == ')')
				{
					int close = code.IndexOf(')', end);
					int open = BracketHelper.FindOpening(code, close);
					if (open > 0 && CodeScanner.EndsAt(code, open - 1, "DorbevoTempNullPropagationOperator", false, true))
					{
						int afterClose = close + 1;
						int markerStart = StringHelper.LastIndexOfOrdinal(code, "DorbevoTempNullPropagationOperator", open);
						int originalMarkerStart = markerStart;
						string propagatedExpression = code.Substring(markerStart, afterClose - markerStart);
						AddNullCheck(ref code, propagatedExpression, ref markerStart, ref afterClose, true);
						start = start + (markerStart - originalMarkerStart);
						end = end + (markerStart - originalMarkerStart);
					}
				}
				info.replacements.Apply(ref code, ref start, ref end);
				if (info.ArraySuffix.Length > 0)
				{
					ConvertArrayUsage(ref code, expression, info.TypeName, info.GenericArguments, info.arrayRank, ref start, ref end);
					if (end >= code.Length || CodeScanner.NextNonSpaceChar(code, end) != '.')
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
				if (info.isDictionary && end < code.Length)
				{
					string remainder = code.Substring(end);
					if (StringHelper.StartsWithOrdinal(remainder, ".Values(") || StringHelper.StartsWithOrdinal(remainder, ".Keys("))
					{
						int open = code.IndexOf('(', end);
						if (BracketHelper.FindClosing(code, open) > -1)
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
					foreach (IndexerConversion indexer in info.Indexers)
					{
						indexer.Convert(ref code, expression, ref start, ref end);
					}
				}
				else if (info.IsDataTable)
				{
					int open = -1;
					if (CodeScanner.NextNonSpaceChar(code, end) == '(' || CodeScanner.StartsAt(code, end, ".Rows(", false, true))
					{
						open = code.IndexOf('(', end);
					}
					else if (CodeScanner.NextNonSpaceChar(code, end) == '[' || CodeScanner.StartsAt(code, end, ".Rows[", false, true))
					{
						open = code.IndexOf('[', end);
					}
					else if (CodeScanner.StartsAt(code, end, ".AsEnumerable().ElementAtOrDefault(", false, true))
					{
						open = code.IndexOf('(', end + ".AsEnumerable().ElementAtOrDefault".Length);
					}
					if (open > -1)
					{
						int close = BracketHelper.FindClosing(code, open);
						if (close > -1)
						{
							if (close + 1 < code.Length)
							{
								char following = CodeScanner.NextNonSpaceChar(code, close + 1);
								if (following == '(' || CodeScanner.StartsAt(code, close + 1, ".Item(", false, true))
								{
									int itemOpen = code.IndexOf('(', close + 1);
									int itemClose = BracketHelper.FindClosing(code, itemOpen);
									if (itemClose > -1)
									{
										string column = BracketHelper.GetTextBetween(code, itemOpen, itemClose);
										code = StringHelper.ReplaceAt(code, close + 1, itemClose - close, "[" + column + "]");
									}
								}
								else if (following == '[' || CodeScanner.StartsAt(code, close + 1, ".Item[", false, true))
								{
									int itemOpen = code.IndexOf('[', close + 1);
									int itemClose = BracketHelper.FindClosing(code, itemOpen);
									if (itemClose > -1)
									{
										string column = BracketHelper.GetTextBetween(code, itemOpen, itemClose);
										code = StringHelper.ReplaceAt(code, close + 1, itemClose - close, "[" + column + "]");
									}
								}
							}
							string row = BracketHelper.GetTextBetween(code, open, close);
							code = StringHelper.ReplaceAt(code, end, 1 + close - end, ".Rows[" + row + "]");
						}
					}
				}
				else if (info.needsAsQueryable || info.needsAsEnumerable)
				{
					if (end < code.Length)
					{
						char next = CodeScanner.NextNonSpaceChar(code, end);
						if (next == '(')
						{
							int open = code.IndexOf('(', end);
							int close = BracketHelper.FindClosing(code, open);
							if (close > -1 && code.AsSpan().Trim().Length > 1 + close - start)
							{
								if (info.isQueryable || info.IsEnumerable || StringHelper.EndsWithOrdinal(expression, ".AsQueryable()") || StringHelper.EndsWithOrdinal(expression, ".AsEnumerable()"))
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
							string methodName = IdentifierReader.ReadIdentifier(code, dot + 1);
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
									if (afterName < code.Length && CodeScanner.NextNonSpaceChar(code, afterName) == '(')
									{
										int open = code.IndexOf('(', end);
										int close = BracketHelper.FindClosing(code, open);
										if (close > -1)
										{
											int afterCall = close + 1;
											bool elementMemberConverted;
											ConvertUsages(new IdentifierTypeInfo(GenericArgumentParser.GetInnerArguments(info.GenericArguments), "", "", false, null, false), ref code, ref start, ref afterCall, out elementMemberConverted);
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
					if (info.isNullable && info.GenericArguments == "<bool>")
					{
						AddBooleanComparison(ref code, start, end);
					}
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
						MemberAccessConversion.ConvertStringMembers(ref code, expression, ref start, ref end);
					}
					else if (info.IsObject)
					{
						AddToStringForConcatenation(ref code, start, end);
						TypeMemberConversion.ConvertObjectMembers(ref code, expression, ref start, ref end);
					}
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

	private static void ConvertArrayUsage(ref string code, string expression, string typeName, string genericArguments, int rank, ref int start, ref int end)
	{
		if (ArrayConversion.TryConvertArrayMember(ref code, expression, start, typeName, genericArguments))
		{
			start = CodeScanner.IndexOfWholeWord(code, expression, 0, true);
			end = start + expression.Length;
		}
		if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '(')
		{
			int open = code.IndexOf('(', end);
			if (CodeScanner.NextNonSpaceChar(code, open + 1) == ')')
			{
				return;
			}
			ArrayConversion.ConvertIndexArguments(ref code, open, rank);
		}
		ArrayAccess.ConvertFollowingAccess(ref code, end);
	}

	private static void ConvertVBCollectionUsage(ref string code, string expression, ref int start, ref int end)
	{
		MemberAccessConversion.ConvertDefaultMember(ref code, expression, ref start, ref end, 1, 1, "Item", false, false, false, null);
		if (end < code.Length && CodeScanner.StartsAt(code, end, ".Add", false, false))
		{
			int open = code.IndexOf('(', end);
			if (open > -1)
			{
				string arguments = BracketHelper.GetBracketContents(code, open);
				List<string> argumentList = CodeScanner.SplitTopLevel(arguments, ',', false);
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
				if (newArguments != arguments)
				{
					code = StringHelper.ReplaceAt(code, open + 1, arguments.Length, newArguments);
				}
			}
		}
	}

	private static void ConvertUnsignedIntArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = CodeScanner.PreviousNonSpaceChar(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = ExpressionParser.GetOperandBefore(code, opIndex, OperandScanOptions.None).Trim();
				BuiltInType literalType;
				if (NumericLiterals.TryGetLiteralType(operand, out literalType) && literalType == BuiltInType.Int)
				{
					int operandIndex = StringHelper.LastIndexOfOrdinal(code, operand, opIndex - 1);
					if (op == '/')
					{
						code = code.Insert(operandIndex, "(double)");
						start = StringHelper.IndexOfOrdinal(code, expression, operandIndex + "(double)".Length);
					}
					else
					{
						code = code.Insert(operandIndex, "(long)");
						start = StringHelper.IndexOfOrdinal(code, expression, operandIndex + "(long)".Length);
					}
					end = start + expression.Length;
					return;
				}
			}
		}
		if (end < code.Length)
		{
			char op = CodeScanner.NextNonSpaceChar(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.IndexOf(op, end);
				if (CodeScanner.NextNonSpaceChar(code, opIndex + 1) != '=')
				{
					string operand = ExpressionParser.GetOperandAfter(code, opIndex, OperandScanOptions.None).Trim();
					BuiltInType literalType;
					if (NumericLiterals.TryGetLiteralType(operand, out literalType) && literalType == BuiltInType.Int)
					{
						int operandIndex = StringHelper.IndexOfOrdinal(code, operand, opIndex + 1);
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

	private static void ConvertUnsignedLongArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = CodeScanner.PreviousNonSpaceChar(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = ExpressionParser.GetOperandBefore(code, opIndex, OperandScanOptions.None).Trim();
				BuiltInType operandType = BuiltInTypes.GetExpressionType(operand);
				if (operandType == BuiltInType.Short || operandType == BuiltInType.Int || operandType == BuiltInType.Long || operandType == BuiltInType.SByte)
				{
					int operandIndex = StringHelper.LastIndexOfOrdinal(code, operand, opIndex - 1);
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
			char op = CodeScanner.NextNonSpaceChar(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%' || op == '\\')
			{
				int opIndex = code.IndexOf(op, end);
				if (CodeScanner.NextNonSpaceChar(code, opIndex + 1) != '=')
				{
					string operand = ExpressionParser.GetOperandAfter(code, opIndex, OperandScanOptions.None).Trim();
					BuiltInType operandType = BuiltInTypes.GetExpressionType(operand);
					if (operandType == BuiltInType.Short || operandType == BuiltInType.Int || operandType == BuiltInType.Long || operandType == BuiltInType.SByte)
					{
						int operandIndex = StringHelper.IndexOfOrdinal(code, operand, opIndex + 1);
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

	private static void ConvertDecimalArithmetic(ref string code, string expression, ref int start, ref int end)
	{
		if (end < code.Length && code[end] == '.')
		{
			return;
		}
		if (start > 0)
		{
			char op = CodeScanner.PreviousNonSpaceChar(code, start - 1);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%')
			{
				int opIndex = code.LastIndexOf(op, start - 1);
				string operand = ExpressionParser.GetOperandBefore(code, opIndex, OperandScanOptions.None).Trim();
				if (!NumericLiterals.IsNumericLiteral(operand))
				{
					BuiltInType operandType = BuiltInTypes.GetExpressionType(operand);
					if (operandType == BuiltInType.Double)
					{
						code = code.Insert(start, "(double)");
						start = start + "(double)".Length;
						end = start + expression.Length;
						return;
					}
					if (operandType == BuiltInType.Float)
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
			char op = CodeScanner.NextNonSpaceChar(code, end);
			if (op == '*' || op == '/' || op == '+' || op == '-' || op == '%')
			{
				int opIndex = code.IndexOf(op, end);
				if (CodeScanner.NextNonSpaceChar(code, opIndex + 1) != '=')
				{
					string operand = ExpressionParser.GetOperandAfter(code, opIndex, OperandScanOptions.None).Trim();
					if (!NumericLiterals.IsNumericLiteral(operand))
					{
						BuiltInType operandType = BuiltInTypes.GetExpressionType(operand);
						if (operandType == BuiltInType.Double)
						{
							code = code.Insert(start, "(double)");
							start = start + "(double)".Length;
							end = start + expression.Length;
							return;
						}
						if (operandType == BuiltInType.Float)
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
		if (ConversionSettings.SkipTypeAdjustments)
		{
			return;
		}
		if (Options.Current.NoInterfaceCasts)
		{
			return;
		}
		if (start > 0 && CodeScanner.PreviousNonSpaceChar(code, start - 1) == '=' && !CodeScanner.EndsAt(code, start - 1, "==", true, true) && !CodeScanner.EndsAt(code, start - 1, "!=", true, true))
		{
			if (end == code.Length || code[end] != '.')
			{
				int assignIndex = code.LastIndexOf('=', start - 1);
				string targetType, targetGenerics, targetArray;
				if (BuiltInTypes.TryGetExpressionTypeName(ExpressionParser.GetOperandBefore(code, assignIndex, OperandScanOptions.None).Trim(), out targetType, out targetGenerics, out targetArray, false, false) && targetType != interfaceName && BuiltInTypes.GetBuiltInType(targetType) != BuiltInType.Object)
				{
					string cast = "(" + targetType + ")";
					code = code.Insert(start, cast);
					start = start + cast.Length;
					end = end + cast.Length;
				}
			}
		}
		if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '=')
		{
			int assignIndex = code.IndexOf('=', end);
			string assignedValue = ExpressionParser.GetOperandAfter(code, assignIndex, OperandScanOptions.None).Trim();
			string valueType, valueGenerics, valueArray;
			if (BuiltInTypes.TryGetExpressionTypeName(assignedValue, out valueType, out valueGenerics, out valueArray, false, false) && valueType != interfaceName)
			{
				int valueGenericCount = valueGenerics.Length > 0 ? GenericArgumentParser.CountArguments(valueGenerics) : 0;
				if (!SourceTypes.Instance.Implements(valueType, valueGenericCount, interfaceName) && !LibraryTypes.Instance.Implements(valueType, valueGenericCount, interfaceName))
				{
					int valueIndex = StringHelper.IndexOfOrdinal(code, assignedValue, assignIndex + 1);
					code = code.Insert(valueIndex, "(" + interfaceName + genericArguments + ")");
				}
			}
		}
	}

	private static void AddToStringForConcatenation(ref string code, int start, int end)
	{
		if (ConversionSettings.SkipTypeAdjustments)
		{
			return;
		}
		if (start > 0 && CodeScanner.PreviousNonSpaceChar(code, start - 1) == '+')
		{
			int plusIndex = CodeScanner.LastIndexOfChar(code, '+', start);
			if (CodeScanner.PreviousNonSpaceChar(code, plusIndex - 1) == '"')
			{
				if (end >= code.Length || code[end] != '.')
				{
					code = code.Insert(end, ".ToString()");
				}
			}
			return;
		}
		if (end < code.Length && CodeScanner.NextNonSpaceChar(code, end) == '+')
		{
			int plusIndex = CodeScanner.IndexOfChar(code, '+', end);
			if (CodeScanner.NextNonSpaceChar(code, plusIndex + 1) == '"')
			{
				code = code.Insert(end, ".ToString()");
			}
		}
	}

	private static void AddNullCheck(ref string code, string expression, ref int start, ref int end, bool isReference = false)
	{
		if (end < code.Length && CodeScanner.StartsAt(code, end, "!=", true, true) && !CodeScanner.EndsAt(code, start - 1, expression + ".HasValue &&", true, true) && !CodeScanner.EndsAt(code, start - 1, expression + " != null &&", true, true))
		{
			int afterOperator = StringHelper.IndexOfOrdinal(code, "!=", end) + "!=".Length;
			if (ExpressionParser.GetOperandAfter(code, afterOperator - 1, OperandScanOptions.None).Trim() != "null")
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
		else if (start > 0 && CodeScanner.EndsAt(code, start - 1, "!=", true, true))
		{
			int operatorIndex = StringHelper.LastIndexOfOrdinal(code, "!=", start);
			string otherOperand = ExpressionParser.GetOperandBefore(code, operatorIndex, OperandScanOptions.None);
			if (otherOperand.Length > 0 && otherOperand.Trim() != "null")
			{
				int otherIndex = StringHelper.LastIndexOfOrdinal(code, otherOperand, operatorIndex);
				if (!CodeScanner.EndsAt(code, otherIndex - 1, expression + ".HasValue &&", true, true) && !CodeScanner.EndsAt(code, otherIndex - 1, expression + " != null &&", true, true))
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
		else if (end < code.Length && CodeScanner.StartsAt(code, end, "==", true, true))
		{
			if (CodeScanner.EndsAt(code, start - 1, "! (", true, true) || CodeScanner.EndsAt(code, start - 1, "!(", true, true))
			{
				int notIndex = code.LastIndexOf('!', start);
				if (!CodeScanner.EndsAt(code, notIndex - 1, expression + ".HasValue &&", true, true) && !CodeScanner.EndsAt(code, notIndex - 1, expression + " != null &&", true, true))
				{
					int afterOperator = StringHelper.IndexOfOrdinal(code, "==", end) + "==".Length;
					if (ExpressionParser.GetOperandAfter(code, afterOperator - 1, OperandScanOptions.None).Trim() != "null")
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
						code = code.Insert(notIndex, check);
						start = start + check.Length;
						end = end + check.Length;
					}
				}
			}
		}
	}

	private static void ConvertCharConstant(ref string code, string expression, ref int start, ref int end)
	{
		if (StringHelper.IndexOfOrdinal(code, "Convert.ToChar", end) > -1 || StringHelper.IndexOfOrdinal(code, "System.Convert.ToChar", end) > -1)
		{
			if (start > 0 && CodeScanner.EndsAt(code, start - 1, "const " + BuiltInTypes.GetKeyword(BuiltInType.Char), true, true))
			{
				int constIndex = StringHelper.LastIndexOfOrdinal(code, "const", start);
				if (constIndex == 0 || string.IsNullOrWhiteSpace(code.Substring(0, constIndex)))
				{
					code = code.Remove(constIndex, "const".Length + 1);
					start = start - ("const".Length + 1);
					end = start + expression.Length;
					return;
				}
				code = StringHelper.ReplaceAt(code, constIndex, "const".Length, "static");
				start = start + 1;
				end = start + expression.Length;
			}
		}
	}

	private static void AddBooleanComparison(ref string code, int start, int end)
	{
		if (end < code.Length)
		{
			if (CodeScanner.StartsAt(code, end, "&&", true, true) || CodeScanner.StartsAt(code, end, "||", true, true))
			{
				code = code.Insert(end, " == true");
			}
		}
		if (start > 0 && !CodeScanner.StartsAt(code, end, ".GetValueOrDefault", false, false))
		{
			if (CodeScanner.EndsAt(code, start - 1, "&&", true, true) || CodeScanner.EndsAt(code, start - 1, "||", true, true))
			{
				char next = CodeScanner.NextNonSpaceChar(code, end);
				if (next != '!' && next != '=' && next != '.')
				{
					code = code.Insert(end, " == true");
				}
			}
		}
	}
}
