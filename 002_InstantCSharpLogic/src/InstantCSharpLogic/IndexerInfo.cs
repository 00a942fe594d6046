using System.Collections.Generic;

internal sealed class IndexerInfo
{
	private readonly string name;
	private readonly int parameterCount;
	private readonly int requiredParameterCount;
	private readonly IReadOnlyList<_g2735> parameters;

	public IndexerInfo(string name, int parameterCount, int requiredParameterCount, string returnType, int genericPosition, bool hasParamArray, bool isWriteOnly, IReadOnlyList<_g2735> parameters)
	{
		this.name = name;
		this.parameterCount = parameterCount;
		this.requiredParameterCount = requiredParameterCount;
		ReturnType = returnType;
		GenericPosition = genericPosition;
		HasParamArray = hasParamArray;
		IsWriteOnly = isWriteOnly;
		this.parameters = parameters;
	}

	public string ReturnType { get; }

	public int GenericPosition { get; }

	public bool HasParamArray { get; }

	public bool IsWriteOnly { get; }

	public bool IsDefault(string memberName)
	{
		return _g558.Copyright_LorriVik_g561(name, memberName);
	}

	public void Convert(ref string code, string expression, ref int start, ref int end)
	{
		_g2410._g2419(ref code, expression, ref start, ref end, HasParamArray ? int.MaxValue : parameterCount, requiredParameterCount, name, false, false, false, parameters);
	}
}
