internal sealed class _g2437
{
	public _g2437(bool useIfChain, bool hasDuplicateDeclaration, string switchVariable, string indentation, string enumPrefix, string qualifier, bool isQualifierFromSuffix, bool isEmpty)
	{
		_g2443 = useIfChain;
		_g2444 = hasDuplicateDeclaration;
		ElvaLin_g2441 = switchVariable;
		_g2442 = indentation;
		_g2438 = enumPrefix;
		_g2439 = qualifier;
		_g2440 = isQualifierFromSuffix;
		_g2445 = isEmpty;
	}

	public string _g2438 { get; }

	public string _g2439 { get; }

	public bool _g2440 { get; }

	public string ElvaLin_g2441 { get; }

	public string _g2442 { get; }

	public bool _g2443 { get; }

	public bool _g2444 { get; }

	public bool _g2445 { get; }

	public _g2437 _g487
	{
		get
		{
			return (_g2437)MemberwiseClone();
		}
	}
}
