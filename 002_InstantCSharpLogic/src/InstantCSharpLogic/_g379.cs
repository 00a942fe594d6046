using System;
using System.Collections.Generic;
using System.Reflection;

internal static class _g379
{
	public const BindingFlags _g429 = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	public const BindingFlags Copyright_LorriVik_g431 = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly;

	private const string ExtensionAttributeName = "System.Runtime.CompilerServices.ExtensionAttribute";

	private const string StandardModuleAttributeName = "Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute";

	/// <summary>
	/// Static classes appear to reflection as both abstract and sealed; interfaces fail the IsClass
	/// test.
	/// </summary>
	public static bool Copyright_LorriVik_g381(Type type)
	{
		return type.IsClass && type.IsAbstract && type.IsSealed;
	}

	/// <summary>
	/// Succeeds at once when name and arity already equal the target. Otherwise it walks every base
	/// type, then every interface, comparing each through IsNamed. Any reflection exception ends
	/// the search with false.
	/// </summary>
	public static bool _g382(Type type, string name, int arity, string targetName, int targetArity)
	{
		if (arity == targetArity && name == targetName)
		{
			return true;
		}
		try
		{
			for (Type baseType = type.BaseType; baseType != null; baseType = baseType.BaseType)
			{
				if (IsNamed(baseType, targetName, targetArity))
				{
					return true;
				}
			}
			foreach (Type implemented in GetInterfaces(type))
			{
				if (IsNamed(implemented, targetName, targetArity))
				{
					return true;
				}
			}
		}
		catch
		{
		}
		return false;
	}

	/// <summary>
	/// Compares the normalized name from _g410, not Type.FullName: List&lt;int&gt; gives
	/// "System.Collections.Generic.List" with arity 1, so the target
	/// ("System.Collections.Generic.List", 1) matches.
	/// </summary>
	private static bool IsNamed(Type type, string name, int arity)
	{
		_g410(type, out string _, out string fullName);
		int typeArity = type.IsGenericType ? _g417(type).Length : 0;
		return typeArity == arity && fullName == name;
	}

	/// <summary>
	/// Looks typeName up among the type's and then the method's type parameters, pairing each index
	/// with that list's last index, or -1 with -1 when absent. Example: method parameters T, U and
	/// name "U" give 1 and 1.
	/// </summary>
	public static _g492 _g383(Type[] typeParameters, Type[] methodTypeParameters, string typeName, string arraySuffix, string genericArguments)
	{
		int typeIndex = IndexOfParameter(typeParameters, typeName);
		int methodIndex = IndexOfParameter(methodTypeParameters, typeName);
		return new _g492(typeIndex, typeIndex > -1 ? typeParameters.Length - 1 : -1, methodIndex, methodIndex > -1 ? methodTypeParameters.Length - 1 : -1);
	}

	private static int IndexOfParameter(Type[] parameters, string name)
	{
		if (parameters != null)
		{
			for (int i = 0; i < parameters.Length; i++)
			{
				if (parameters[i].Name == name)
				{
					return i;
				}
			}
		}
		return -1;
	}

	public static bool _g385(Type type)
	{
		return HasAttribute(type.CustomAttributes, ExtensionAttributeName);
	}

	public static bool Copyright_LorriVik_g386(MethodInfo method)
	{
		return HasAttribute(method.CustomAttributes, ExtensionAttributeName);
	}

	/// <summary>
	/// Matches on the attribute type's full name string; an exception while enumerating gives
	/// false.
	/// </summary>
	private static bool HasAttribute(IEnumerable<CustomAttributeData> attributes, string attributeName)
	{
		try
		{
			foreach (CustomAttributeData attribute in attributes)
			{
				if (attribute.AttributeType.FullName == attributeName)
				{
					return true;
				}
			}
		}
		catch
		{
		}
		return false;
	}

	public static bool IsModule(Type type, string typeNamespace)
	{
		return type.IsSealed && HasAttribute(type.CustomAttributes, StandardModuleAttributeName);
	}

	private static readonly object typeNameLock = new object();

	private static string CSharpTypeName(string typeName)
	{
		lock (typeNameLock)
		{
			return _g1989.Copyright_LorriVik_g2001(typeName);
		}
	}

	/// <summary>
	/// Peels array, by-ref and pointer layers, adding one comma per extra array rank, so int[,]
	/// yields "[,]"; by-ref and pointer layers add nothing. Generic arguments are converted
	/// recursively through CSharpTypeName and joined inside angle brackets. For
	/// Dictionary&lt;string, int[]&gt; the name is "System.Collections.Generic.Dictionary", and the
	/// second converted argument is followed by "[]".
	/// </summary>
	public static void _g392(Type type, out string name, out string genericArguments, out string arraySuffix)
	{
		arraySuffix = "";
		while (type.IsArray || type.IsByRef || type.IsPointer)
		{
			if (type.IsArray)
			{
				arraySuffix = "[" + new string(',', type.GetArrayRank() - 1) + "]" + arraySuffix;
			}
			type = type.GetElementType();
		}
		genericArguments = "";
		if (type.IsGenericParameter)
		{
			name = type.Name;
			return;
		}
		if (type.IsGenericType)
		{
			var arguments = new List<string>();
			foreach (Type argument in _g417(type))
			{
				_g392(argument, out string argumentName, out string argumentGenerics, out string argumentArray);
				arguments.Add(CSharpTypeName(argumentName) + argumentGenerics + argumentArray);
			}
			genericArguments = "<" + string.Join(", ", arguments) + ">";
		}
		_g410(type, out string _, out name);
	}

	/// <summary>
	/// Fetches both accessors, including non-public ones. An accessor counts as usable only when it
	/// is public, protected or protected internal. The static and protected flags come from the
	/// getter if there is one, else the setter, and are false when there is neither.
	/// hasPrivateAccessor marks an accessor that exists but is not usable.
	/// </summary>
	public static void _g405(PropertyInfo property, out MethodInfo getMethod, out MethodInfo setMethod, out bool canGet, out bool canSet, out bool isStatic, out bool isProtected, out bool hasPrivateAccessor)
	{
		getMethod = property.GetGetMethod(true);
		setMethod = property.GetSetMethod(true);
		canGet = IsAccessible(getMethod);
		canSet = IsAccessible(setMethod);
		MethodInfo accessor = getMethod ?? setMethod;
		isStatic = accessor != null && accessor.IsStatic;
		isProtected = accessor != null && accessor.IsFamily;
		hasPrivateAccessor = (getMethod != null && !canGet) || (setMethod != null && !canSet);
	}

	/// <summary>
	/// Unlike canGet and canSet, the public flags require strictly public accessors. isExcluded
	/// comes from AssemblyCatalog.IsHiddenTypeName applied to the property name.
	/// </summary>
	public static void _g405(PropertyInfo property, out bool hasGetter, out bool hasSetter, out bool isExcluded, out bool getterPublic, out bool setterPublic)
	{
		_g405(property, out MethodInfo getMethod, out MethodInfo setMethod, out hasGetter, out hasSetter, out bool _, out bool _, out bool _);
		getterPublic = getMethod != null && getMethod.IsPublic;
		setterPublic = setMethod != null && setMethod.IsPublic;
		isExcluded = AssemblyCatalog.IsHiddenTypeName(property.Name);
	}

	private static bool IsAccessible(MethodInfo method)
	{
		return method != null && (method.IsPublic || method.IsFamily || method.IsFamilyOrAssembly);
	}

	/// <summary>
	/// Cuts bracketed generic arguments, turns '+' into '.' and drops backtick arity markers.
	/// Example: "System.Collections.Generic.Dictionary`2+KeyCollection" gives fullName
	/// "System.Collections.Generic.Dictionary.KeyCollection" and typeNamespace
	/// "System.Collections.Generic.Dictionary", because the namespace is simply everything before
	/// the last dot.
	/// </summary>
	public static void _g410(Type type, out string typeNamespace, out string fullName)
	{
		typeNamespace = "";
		fullName = "";
		string name = type.FullName;
		// Without a FullName, generic parameters and types with no namespace return two empty
		// strings; other types fall back to namespace plus name.
		if (name == null)
		{
			if (type.IsGenericParameter || type.Namespace == null)
			{
				return;
			}
			name = type.Namespace + "." + type.Name;
		}
		int argumentsIndex = name.IndexOf('[');
		if (argumentsIndex > -1)
		{
			name = name.Substring(0, argumentsIndex);
		}
		var parts = name.Replace('+', '.').Split('.');
		for (int i = 0; i < parts.Length; i++)
		{
			int arityIndex = parts[i].IndexOf('`');
			if (arityIndex > -1)
			{
				parts[i] = parts[i].Substring(0, arityIndex);
			}
		}
		fullName = string.Join(".", parts);
		int dotIndex = fullName.LastIndexOf('.');
		typeNamespace = dotIndex > -1 ? fullName.Substring(0, dotIndex) : "";
	}

	/// <summary>
	/// For names under Microsoft.VisualBasic, except types placed directly in that namespace,
	/// yields the name without the prefix. Example: "Microsoft.VisualBasic.FileIO.TextFieldParser"
	/// gives "FileIO.TextFieldParser" in namespace "FileIO". Otherwise it returns false with empty
	/// strings.
	/// </summary>
	public static bool TryGetAlternateNames(Type type, string typeNamespace, string fullName, out string alternateNamespace, out string alternateFullName)
	{
		alternateNamespace = "";
		alternateFullName = "";
		string prefix = "Microsoft.VisualBasic.";
		if (typeNamespace == "Microsoft.VisualBasic" || !fullName.StartsWith(prefix, StringComparison.Ordinal))
		{
			return false;
		}
		alternateFullName = fullName.Substring(prefix.Length);
		int dotIndex = alternateFullName.LastIndexOf('.');
		alternateNamespace = dotIndex > -1 ? alternateFullName.Substring(0, dotIndex) : "";
		return true;
	}

	public static bool _g412(Type type)
	{
		return Implements(type, typeof(IEnumerable<>));
	}

	public static bool _g413(Type type)
	{
		return Implements(type, typeof(System.Linq.IQueryable<>));
	}

	/// <summary>
	/// Compares generic type definitions, so any type argument matches. The type itself is checked
	/// first because GetInterfaces on an interface does not list that interface.
	/// </summary>
	private static bool Implements(Type type, Type genericInterface)
	{
		if (type.IsGenericType && type.GetGenericTypeDefinition() == genericInterface)
		{
			return true;
		}
		foreach (Type implemented in GetInterfaces(type))
		{
			if (implemented.IsGenericType && implemented.GetGenericTypeDefinition() == genericInterface)
			{
				return true;
			}
		}
		return false;
	}

	public static Type[] _g417(Type type)
	{
		try
		{
			return type.GetGenericArguments();
		}
		catch
		{
			return Type.EmptyTypes;
		}
	}

	public static Type[] GetInterfaces(Type type)
	{
		try
		{
			return type.GetInterfaces();
		}
		catch
		{
			return Type.EmptyTypes;
		}
	}

	/// <summary>
	/// Returns null, not an empty list, when reflection throws.
	/// </summary>
	public static IList<CustomAttributeData> _g419(Type type)
	{
		try
		{
			return type.GetCustomAttributesData();
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// Collects the string names given by DefaultMemberAttribute on the type. If reading attributes
	/// fails, the names found so far are returned.
	/// </summary>
	public static HashSet<string> _g427(Type type)
	{
		var names = new HashSet<string>();
		try
		{
			foreach (CustomAttributeData attribute in type.GetCustomAttributesData())
			{
				if (attribute.AttributeType.FullName == "System.Reflection.DefaultMemberAttribute" && attribute.ConstructorArguments.Count > 0 && attribute.ConstructorArguments[0].Value is string name)
				{
					names.Add(name);
				}
			}
		}
		catch
		{
		}
		return names;
	}

	/// <summary>
	/// Builds one _g2735 per parameter, in order. Parameters that are neither optional nor
	/// ParamArray count as required, and either kind sets hasOptional. Example: (int a, ref string
	/// b, out int c, int e = 5, params object[] d) gives requiredCount 3 and e the default "5"; b
	/// is flagged by-ref, while c is flagged out but not by-ref.
	/// </summary>
	public static List<_g2735> _g428(ParameterInfo[] parameters, Type[] methodTypeParameters, Type[] typeParameters, out int requiredCount, out bool hasOptional)
	{
		requiredCount = 0;
		hasOptional = false;
		var result = new List<_g2735>();
		foreach (ParameterInfo parameter in parameters)
		{
			Type parameterType = parameter.ParameterType;
			bool isByRef = parameterType.IsByRef;
			bool isOut = parameter.IsOut && isByRef;
			bool isParamArray = HasAttribute(parameter.CustomAttributes, "System.ParamArrayAttribute");
			string defaultValue = "";
			if (parameter.IsOptional)
			{
				// An optional parameter with no default, or with a null default, gets the text
				// "null".
				defaultValue = parameter.HasDefaultValue && parameter.DefaultValue != null ? parameter.DefaultValue.ToString() : "null";
			}
			if (parameter.IsOptional || isParamArray)
			{
				hasOptional = true;
			}
			else
			{
				requiredCount++;
			}
			_g392(parameterType, out string typeName, out string genericArguments, out string arraySuffix);
			Type elementType = isByRef ? parameterType.GetElementType() : parameterType;
			// By-ref types are unwrapped first, so ref T still counts as generic parameter T. A
			// generic parameter's position fills the type-level or the method-level slot depending
			// on whether a method declares it; any other type is looked up by name.
			int typeIndex = elementType.IsGenericParameter && elementType.DeclaringMethod == null ? elementType.GenericParameterPosition : IndexOfParameter(typeParameters, typeName);
			int methodIndex = elementType.IsGenericParameter && elementType.DeclaringMethod != null ? elementType.GenericParameterPosition : IndexOfParameter(methodTypeParameters, typeName);
			var context = new _g492(typeIndex, typeIndex > -1 && typeParameters != null ? typeParameters.Length - 1 : -1, methodIndex, methodIndex > -1 && methodTypeParameters != null ? methodTypeParameters.Length - 1 : -1);
			lock (typeNameLock)
			{
				result.Add(new _g2735(parameter.Name ?? "", isByRef && !isOut, isOut, defaultValue, CSharpTypeName(typeName), genericArguments, arraySuffix, context, isParamArray));
			}
		}
		return result;
	}
}
