/*
 * Describes one indexer overload and converts a call to it through _g2410._g2419. It first checks
 * the sibling overloads set by IndexerGroup. If another overload takes the call's arguments
 * unchanged, null is passed instead of the parameter list.
 */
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

	public IReadOnlyList<IndexerInfo> Overloads { get; set; }

	public bool IsDefault(string memberName)
	{
		return _g558.Copyright_LorriVik_g561(name, memberName);
	}

	public void Convert(ref string code, string expression, ref int start, ref int end)
	{
		// A param array lifts the argument limit to int.MaxValue.
		_g2410._g2419(ref code, expression, ref start, ref end, HasParamArray ? int.MaxValue : parameterCount, requiredParameterCount, name, false, false, false, IsTakenAsItIsByAnotherOverload(code, end) ? null : parameters);
	}

	private bool IsTakenAsItIsByAnotherOverload(string code, int end)
	{
		// With no overload list, or end at or past the end of the code, no other overload can
		// claim the call.
		if (Overloads == null || end >= code.Length)
		{
			return false;
		}
		// Arguments come from the first '(' or '[' at or after end and are split on commas.
		int open = code.IndexOfAny(['(', '['], end);
		List<string> arguments = _g1575.Copyright_LorriVik_g1611(_g290._g292(code, open, _g290._g295(code, open)), ',', false);
		foreach (IndexerInfo overload in Overloads)
		{
			// The shared list contains this indexer too, so it is skipped.
			if (overload != this && overload.TakesAsItIs(arguments))
			{
				return true;
			}
		}
		return false;
	}

	private bool TakesAsItIs(List<string> arguments)
	{
		// Needs known parameters and an argument count in range: at least the required count, and
		// at most the parameter count unless a param array exists.
		if (parameters == null || arguments.Count < requiredParameterCount || (!HasParamArray && arguments.Count > parameterCount))
		{
			return false;
		}
		for (int i = 0; i < arguments.Count && i < parameters.Count; i++)
		{
			string argument = arguments[i].Trim();
			// Only positions present in both lists are checked. An empty argument, or one for
			// which TryConvert returns true, rules this overload out, so ("1", "") fails on its
			// second argument.
			if (argument.Length == 0 || parameters[i].TypeInfo.TryConvert(ref argument, false))
			{
				return false;
			}
		}
		return true;
	}
}
