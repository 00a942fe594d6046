using System;
using System.Collections.Generic;
using System.Text;

internal sealed class MemberDefinition
{
	private readonly List<_g2735> parameters;
	private readonly bool canSet;
	private readonly bool isExtensionPart;
	private List<MemberDefinition> overloads;

	public MemberDefinition(_g333 kind, string name, string typeName, bool isProtected, bool isShared, Type clrType, string namespaceName, string declaringTypeName, int declaringTypeArity, bool canGet, bool canSet, string genericArguments, string arraySuffix, List<_g2735> parameters, int requiredParameterCount, _g492 context, bool isFunction, bool isSystem, bool isExcluded, bool isExtensionPart, bool isGeneric)
	{
		_g249 = kind;
		Copyright_LorriVik_g251 = name;
		ReturnType = new _g359(typeName, genericArguments ?? "", arraySuffix ?? "");
		IsProtected = isProtected;
		_g252 = isShared;
		ClrType = clrType;
		_g254 = namespaceName;
		DeclaringTypeName = declaringTypeName;
		DeclaringTypeArity = declaringTypeArity;
		_g250 = canGet;
		this.canSet = canSet;
		this.parameters = parameters ?? new List<_g2735>();
		Context = context;
		IsFunction = isFunction;
		IsSystem = isSystem;
		IsExcluded = isExcluded;
		this.isExtensionPart = isExtensionPart;
		IsGeneric = isGeneric;
		bool hasParamArray = this.parameters.Count > 0 && this.parameters[this.parameters.Count - 1]._g1778;
		_g259 = new Copyright_LorriVik_g346(name, kind == _g333.Properties, false, isFunction || kind != _g333.Methods, this.parameters.Count, requiredParameterCount, false, isShared, hasParamArray);
		Copyright_LorriVik_g256 = clrType != null && _g379.IsModule(clrType, namespaceName);
	}

	public _g333 _g249 { get; }

	public string Copyright_LorriVik_g251 { get; }

	public _g359 ReturnType { get; }

	public bool IsProtected { get; }

	public bool _g252 { get; }

	public Type ClrType { get; }

	public string _g254 { get; }

	public string DeclaringTypeName { get; }

	public int DeclaringTypeArity { get; }

	public bool _g250 { get; }

	public bool IsReadOnly
	{
		get
		{
			return _g249 == _g333.Properties && _g250 && !canSet;
		}
	}

	public bool _g262
	{
		get
		{
			return _g249 == _g333.Properties && canSet && !_g250;
		}
	}

	public _g492 Context { get; }

	public bool IsFunction { get; }

	public bool IsSystem { get; }

	public bool IsExcluded { get; }

	public bool IsGeneric { get; }

	public bool Copyright_LorriVik_g256 { get; }

	public Copyright_LorriVik_g346 _g259 { get; }

	public IReadOnlyList<_g2735> _g260
	{
		get
		{
			return parameters;
		}
	}

	public bool IsOverloaded
	{
		get
		{
			return overloads != null && overloads.Count > 0;
		}
	}

	public bool IsRemoved { get; set; }

	public bool NeedsResolve
	{
		get
		{
			return overloads != null && overloads.Exists(member => member.IsRemoved);
		}
	}

	public void Resolve()
	{
		overloads.RemoveAll(member => member.IsRemoved);
		if (overloads.Count == 0)
		{
			overloads = null;
		}
	}

	public void Copyright_LorriVik_g266(List<MemberDefinition> members)
	{
		foreach (MemberDefinition member in members)
		{
			if (member != this && member._g249 == _g249 && _g558.Copyright_LorriVik_g561(member.Copyright_LorriVik_g251, Copyright_LorriVik_g251))
			{
				overloads ??= new List<MemberDefinition>();
				if (!overloads.Contains(member))
				{
					overloads.Add(member);
				}
				member.overloads ??= new List<MemberDefinition>();
				if (!member.overloads.Contains(this))
				{
					member.overloads.Add(this);
				}
			}
		}
	}

	public void _g268(out string typeName, out string genericArguments, out string arraySuffix, out bool isOperator)
	{
		typeName = ReturnType._g339;
		genericArguments = ReturnType._g340;
		arraySuffix = ReturnType._g360;
		isOperator = Copyright_LorriVik_g251.StartsWith("op_", StringComparison.Ordinal);
	}

	public bool Matches(string typeName, string memberName, string namespaceName, _g333 kind, bool allowNullable, _g359 typeReference, out bool isAmbiguous)
	{
		isAmbiguous = false;
		if (kind != _g333.None && kind != _g249)
		{
			return false;
		}
		if (typeReference != null && typeReference._g340.Length > 0 && _g780._g789(typeReference._g340) != DeclaringTypeArity)
		{
			return false;
		}
		if (overloads != null)
		{
			foreach (MemberDefinition overload in overloads)
			{
				if (overload._g249 != _g249 || overload.ReturnType._g339 != ReturnType._g339 || overload.ReturnType._g360 != ReturnType._g360)
				{
					isAmbiguous = true;
					break;
				}
			}
		}
		return true;
	}

	public bool Copyright_LorriVik_g2071(ref string line, bool staticContext, bool isSystem, string qualifier, string memberName, ref int memberIndex)
	{
		if (!TryMatchAccess(ref line, staticContext, qualifier, memberName, ref memberIndex))
		{
			return false;
		}
		memberIndex += Copyright_LorriVik_g251.Length;
		return true;
	}

	public bool _g2070(ref string line, bool staticContext, bool isSystem, string qualifier, string memberName, ref int memberIndex)
	{
		if (!TryMatchAccess(ref line, staticContext, qualifier, memberName, ref memberIndex))
		{
			return false;
		}
		memberIndex += Copyright_LorriVik_g251.Length;
		return true;
	}

	public bool _g2069(ref string line, bool staticContext, bool isSystem, string qualifier, string memberName, ref int memberIndex)
	{
		if (_g259._g353 > 0 || !TryMatchAccess(ref line, staticContext, qualifier, memberName, ref memberIndex))
		{
			return false;
		}
		int afterName = memberIndex + Copyright_LorriVik_g251.Length;
		if (_g1575._g1630(line, afterName) != '(')
		{
			line = line.Insert(afterName, "()");
		}
		memberIndex = afterName;
		return true;
	}

	private bool TryMatchAccess(ref string line, bool staticContext, string qualifier, string memberName, ref int memberIndex)
	{
		if (staticContext && !_g252)
		{
			return false;
		}
		if (memberIndex + memberName.Length > line.Length || !_g1575.Copyright_LorriVik_g1591(line, memberIndex, memberName, false, true))
		{
			return false;
		}
		if (_g854.ShouldExclude(line, memberIndex, memberName, qualifier, false, false, IsSystem ? _g332.ConvertCast : _g332.Cast, _g334.Global, _g259, parameters, false, false))
		{
			return false;
		}
		if (memberName != Copyright_LorriVik_g251)
		{
			line = _g558._g563(line, memberIndex, memberName.Length, Copyright_LorriVik_g251);
		}
		if (_g252 && !staticContext && qualifier.Length > 0)
		{
			int qualifierIndex = memberIndex - 1 - qualifier.Length;
			if (qualifierIndex >= 0 && _g1575.Copyright_LorriVik_g1591(line, qualifierIndex, qualifier + ".", false, true))
			{
				line = _g558._g563(line, qualifierIndex, qualifier.Length, DeclaringTypeName);
				memberIndex += DeclaringTypeName.Length - qualifier.Length;
			}
		}
		return true;
	}

	public bool _g2098(ref string line, int typeIndex, string typeName, int newIndex, StringBuilder output, List<string> lines, int lineIndex, ref bool changed, bool requireExtension, Copyright_LorriVik_g2281 converter)
	{
		if (typeIndex < 0 || _g259._g352 == 0)
		{
			return false;
		}
		int openIndex = typeIndex + typeName.Length;
		string typeArguments = "";
		if (_g1575._g1630(line, openIndex) == '<')
		{
			int genericOpen = line.IndexOf('<', openIndex);
			int genericClose = _g290._g312(line, genericOpen);
			if (genericClose == -1)
			{
				return false;
			}
			typeArguments = line.Substring(genericOpen, genericClose - genericOpen + 1);
			openIndex = genericClose + 1;
		}
		if (typeArguments.Length > 0 ? _g780._g789(typeArguments) != DeclaringTypeArity : DeclaringTypeArity != 0)
		{
			return false;
		}
		return ConvertArguments(ref line, openIndex, "new " + typeName, typeName, output, lines, lineIndex, ref changed, converter);
	}

	public bool _g2099(ref string line, int memberIndex, string qualifier, bool staticContext, StringBuilder output, List<string> lines, int lineIndex, bool isSystem, ref bool changed, bool requireExtension, Copyright_LorriVik_g2281 converter)
	{
		if (requireExtension && !_g252 && !isExtensionPart)
		{
			return false;
		}
		string memberName = Copyright_LorriVik_g251;
		if (!TryMatchAccess(ref line, staticContext, qualifier, memberName, ref memberIndex))
		{
			return false;
		}
		return ConvertArguments(ref line, memberIndex + memberName.Length, qualifier, memberName, output, lines, lineIndex, ref changed, converter);
	}

	private bool ConvertArguments(ref string line, int afterName, string target, string memberName, StringBuilder output, List<string> lines, int lineIndex, ref bool changed, Copyright_LorriVik_g2281 converter)
	{
		while (afterName < line.Length && line[afterName] == ' ')
		{
			afterName++;
		}
		if (afterName >= line.Length || line[afterName] != '(')
		{
			return false;
		}
		int closeIndex = _g290._g295(line, afterName);
		if (closeIndex == -1)
		{
			return false;
		}
		string arguments = _g290.ElvaLin_g291(line, afterName, closeIndex);
		if (arguments.Trim().Length == 0)
		{
			return true;
		}
		string converted = _g2410.ElvaLin_g2411(ref line, _g259, parameters, converter, arguments, target, output, lines, lineIndex, memberName, "", out bool failed, out bool resetNeeded, out bool relocate, ref changed, false);
		if (converted.Length == 0 || failed)
		{
			return false;
		}
		if (resetNeeded || relocate)
		{
			int nameIndex = _g558._g569(line, memberName + "(");
			if (nameIndex == -1)
			{
				return false;
			}
			afterName = nameIndex + memberName.Length;
			if (_g290.ElvaLin_g291(line, afterName) != arguments)
			{
				return false;
			}
		}
		line = _g558._g563(line, afterName + 1, arguments.Length, converted);
		return true;
	}
}
