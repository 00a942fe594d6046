using System.Collections.Generic;

internal sealed class DelegateData : _g1433
{
	public string FullName { get; }
	public int Copyright_LorriVik_g276 { get; }
	public IReadOnlyList<_g2735> _g260 { get; }
	public bool _g347 { get; }
	public int _g352 { get; }
	public int _g353 { get; }

	public DelegateData(string fullName, int typeParameterCount, IReadOnlyList<_g2735> parameters, bool isFunction, int parameterCount, int requiredParameterCount)
	{
		FullName = fullName;
		Copyright_LorriVik_g276 = typeParameterCount;
		_g260 = parameters;
		_g347 = isFunction;
		_g352 = parameterCount;
		_g353 = requiredParameterCount;
	}

	string _g1433._g277
	{
		get
		{
			return FullName;
		}
	}
}
