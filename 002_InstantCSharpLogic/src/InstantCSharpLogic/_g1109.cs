using System.Collections.Generic;

internal sealed class _g1109
{
	private readonly string _name;
	private readonly bool isProperty;
	private readonly bool isField;
	private readonly bool hasReturn;
	private readonly int parameterCount;
	private readonly int requiredParameterCount;
	private readonly bool isDefault;
	private readonly bool returnsArray;
	private readonly _g332 origin;
	private readonly bool isGeneric;

	public _g1109(string name, bool isProperty, bool isField, bool hasReturn, int parameterCount, int requiredParameterCount, bool isDefault, bool returnsArray, _g332 origin, bool isGeneric)
	{
		_name = name;
		this.isProperty = isProperty;
		this.isField = isField;
		this.hasReturn = hasReturn;
		this.parameterCount = parameterCount;
		this.requiredParameterCount = requiredParameterCount;
		this.isDefault = isDefault;
		this.returnsArray = returnsArray;
		this.origin = origin;
		this.isGeneric = isGeneric;
	}

	public void _g1115(ref string code, string prefix, string typeName, bool option)
	{
		string qualifier = prefix + typeName + ".";
		int index = -1;
		while ((index = _g1575._g1617(code, _name, index + 1, true)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (!_g1442._g1559(code, index, _name, false) && IsUsedAsMember(code, index))
			{
				code = code.Insert(index, qualifier);
				index += qualifier.Length;
			}
		}
	}

	public void Copyright_LorriVik_g1116(ref string code, string prefix, string typeName)
	{
		string qualifiedName = prefix + typeName + "." + _name;
		int index = -1;
		while ((index = _g1575._g1617(code, qualifiedName, index + 1, true)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			code = code.Remove(index, qualifiedName.Length - _name.Length);
		}
	}

	private bool IsUsedAsMember(string code, int index)
	{
		int afterName = index + _name.Length;
		if (isGeneric && _g1575._g1630(code, afterName) == '<')
		{
			afterName = _g290._g312(code, code.IndexOf('<', afterName)) + 1;
			if (afterName == 0)
			{
				return false;
			}
		}
		if (_g1575._g1630(code, afterName) != '(')
		{
			return isProperty || isField || requiredParameterCount == 0;
		}
		if (isField)
		{
			return returnsArray;
		}
		int openIndex = code.IndexOf('(', afterName);
		string arguments = _g290._g292(code, openIndex);
		int count = arguments.Length == 0 ? 0 : _g1575.Copyright_LorriVik_g1611(arguments, ',', false).Count;
		if (count >= requiredParameterCount && count <= parameterCount)
		{
			return true;
		}
		return hasReturn && (returnsArray || isDefault) && count > 0;
	}
}
