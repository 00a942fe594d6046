using System.Collections.Generic;

internal sealed class _g2735
{
	private readonly _g492 _context;
	private _g2468 _typeInfo;

	public string _name { get; }
	public bool IsByRef { get; }
	public bool IsOut { get; }
	public string DefaultValue { get; }
	public string _g339 { get; }
	public string Copyright_LorriVik_g2496 { get; }
	public string _g360 { get; }
	public bool _g1778 { get; }
	public HashSet<_g335> _g2739 { get; private set; } = new HashSet<_g335>();

	public _g2735(string name, bool isByRef, bool isOut, string defaultValue, string typeName, string genericArguments, string arrayBounds, _g492 context, bool isParamArray)
	{
		_name = name;
		IsByRef = isByRef;
		IsOut = isOut;
		DefaultValue = defaultValue;
		_g339 = typeName;
		Copyright_LorriVik_g2496 = genericArguments;
		_g360 = arrayBounds;
		_context = context;
		_g1778 = isParamArray;
	}

	public bool _g1774
	{
		get
		{
			return DefaultValue.Length > 0;
		}
	}

	public _g2468 _g2469
	{
		get
		{
			if (_typeInfo == null)
			{
				_typeInfo = new _g2468(_g339, Copyright_LorriVik_g2496, _g360, false, _context ?? new _g492(), false);
			}
			return _typeInfo;
		}
	}

	public void Reset()
	{
		_g2739.Clear();
		_typeInfo = null;
	}

	public _g2735 Clone
	{
		get
		{
			var copy = (_g2735)MemberwiseClone();
			copy._g2739 = new HashSet<_g335>(_g2739);
			return copy;
		}
	}
}
