using System;
using System.Reflection;

/// <summary>
/// Immutable holder whose constructor copies a name, qualifier, arity, type arguments, methods and
/// a flag into get-only properties.
/// </summary>
internal sealed class _g763
{
	public _g763(string name, string qualifier, int arity, Type[] typeArguments, MethodInfo[] methods, bool isSecondary)
	{
		_g408 = name;
		_g407 = qualifier;
		Copyright_LorriVik_g276 = arity;
		_g275 = typeArguments;
		_g765 = methods;
		_g764 = isSecondary;
	}

	public string _g408 { get; }

	public string _g407 { get; }

	public int Copyright_LorriVik_g276 { get; }

	public Type[] _g275 { get; }

	public MethodInfo[] _g765 { get; }

	public bool _g764 { get; }
}
