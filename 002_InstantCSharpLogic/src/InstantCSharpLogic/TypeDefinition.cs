/*
 * Describes one reflected Type for lookups. It holds the type's names, generic arity and
 * parameters, kind, base type and interface references, nested type names, extension methods, and
 * which member names are arrays. The constructor fixes the identity fields, and the Add and Set
 * members later fill the collections. IsArrayMember answers from two case-insensitive name sets.
 */
using System;
using System.Collections.Generic;

internal sealed class TypeDefinition : _g1433
{
	private readonly List<string> _nestedTypeNames = new List<string>();
	private readonly List<MemberReferenceSearch> _extensionMethods = new List<MemberReferenceSearch>();
	/// <summary>
	/// Property and field names are queried together, so IsArrayMember cannot tell a property from
	/// a field of the same name.
	/// </summary>
	private readonly HashSet<string> _arrayProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
	private readonly HashSet<string> _arrayFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	public Type _g279 { get; }
	public string _g277 { get; }
	public string _g278 { get; }
	public Type[] TypeArguments { get; }
	public int Copyright_LorriVik_g276 { get; }
	public Copyright_LorriVik_g336 _g274 { get; }
	public _g147 _g280 { get; }
	public HashSet<InterfaceReference> Interfaces { get; } = new HashSet<InterfaceReference>();
	public InterfaceReference Copyright_LorriVik_g281 { get; private set; }
	public List<string> GenericParameterNames { get; } = new List<string>();
	public List<GenericParameterInfo> GenericParameters { get; } = new List<GenericParameterInfo>();

	public TypeDefinition(Type type, string fullName, string namespaceName, Type[] typeArguments, Copyright_LorriVik_g336 kind, _g147 special)
	{
		_g279 = type;
		_g277 = fullName;
		// A null namespace is stored as "".
		_g278 = namespaceName ?? "";
		TypeArguments = typeArguments;
		// Arity is the number of type arguments, 0 when none are given. Each argument also adds a
		// name and a GenericParameterInfo carrying its position; two arguments give entries at 0
		// and 1.
		Copyright_LorriVik_g276 = typeArguments == null ? 0 : typeArguments.Length;
		_g274 = kind;
		_g280 = special;
		if (typeArguments != null)
		{
			for (int i = 0; i < typeArguments.Length; i++)
			{
				GenericParameterNames.Add(typeArguments[i].Name);
				GenericParameters.Add(new GenericParameterInfo(typeArguments[i].Name, i));
			}
		}
	}

	public IReadOnlyList<string> NestedTypeNames
	{
		get
		{
			return _nestedTypeNames;
		}
	}

	public void AddInterface(string fullName, int arity)
	{
		Interfaces.Add(new InterfaceReference(fullName, arity));
	}

	public void SetBaseType(Type type, string baseFullName, string baseNamespace, Type[] baseTypeArguments)
	{
		// Only the base's full name and argument count are kept, and a null argument array gives
		// arity 0.
		Copyright_LorriVik_g281 = new InterfaceReference(baseFullName, baseTypeArguments == null ? 0 : baseTypeArguments.Length);
	}

	public void _g284(string nestedTypeName)
	{
		// Duplicate nested names are ignored, using the list's default case-sensitive string
		// comparison.
		if (!_nestedTypeNames.Contains(nestedTypeName))
		{
			_nestedTypeNames.Add(nestedTypeName);
		}
	}

	public IReadOnlyList<MemberReferenceSearch> ExtensionMethods
	{
		get
		{
			return _extensionMethods;
		}
	}

	public void _g285(MemberReferenceSearch method)
	{
		// Adds are serialised by a lock on the list. ExtensionMethods returns this same list
		// instance.
		lock (_extensionMethods)
		{
			_extensionMethods.Add(method);
		}
	}

	public void Copyright_LorriVik_g286(string propertyName, string arraySuffix, _g332 origin)
	{
		// Only array-typed members are recorded; an empty suffix leaves the sets unchanged.
		if (arraySuffix.Length > 0)
		{
			_arrayProperties.Add(propertyName);
		}
	}

	public void _g287(string fieldName, string arraySuffix, _g332 origin)
	{
		if (arraySuffix.Length > 0)
		{
			_arrayFields.Add(fieldName);
		}
	}

	public bool IsArrayMember(string memberName)
	{
		return _arrayProperties.Contains(memberName) || _arrayFields.Contains(memberName);
	}
}
