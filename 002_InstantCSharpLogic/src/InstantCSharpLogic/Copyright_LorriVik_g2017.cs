/// <summary>
/// Holds two pairs of indices that default to -1, meaning unset; various properties expose each
/// pair under other names. The (code, name) constructor fills at most one pair, trying _g1064
/// before _g1062. _g497 and _g498 report whether either index of a pair is set.
/// </summary>
internal sealed class _g492
{
	public int _g493 {get; private set;} = -1;
	public int _g494 {get; private set;} = -1;
	public int Copyright_LorriVik_g456 {get; private set;} = -1;
	public int _g495 {get; private set;} = -1;

	public _g492()
	{
	}

	public _g492(string code, string name)
	{
		// When _g1064 succeeds, _g1062 is not called and _g493/_g494 stay at -1.
		if (_g2744._g2018._g1064(code, name, out int start, out int end))
		{
			Copyright_LorriVik_g456 = start;
			_g495 = end;
		}
		else if (_g2744._g2018._g1062(code, name, out int start2, out int end2))
		{
			_g493 = start2;
			_g494 = end2;
		}
	}

	public _g492(int start, int end)
	{
		Copyright_LorriVik_g456 = start;
		_g495 = end;
	}

	public _g492(int otherStart, int otherEnd, int start, int end)
	{
		_g493 = otherStart;
		_g494 = otherEnd;
		Copyright_LorriVik_g456 = start;
		_g495 = end;
	}

	public _g492 _g487
	{
		get
		{
			return (_g492)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// Only the start index is cleared; _g495 is kept, so _g498 stays true if _g495 was set.
	/// </summary>
	public void Copyright_LorriVik_g496()
	{
		Copyright_LorriVik_g456 = -1;
	}

	public bool _g497
	{
		get
		{
			return (_g493 > -1 || _g494 > -1);
		}
	}

	public int MethodParameterIndex => Copyright_LorriVik_g456;

	public int ClassParameterIndex => _g493;

	public bool isGenericType => _g497;

	public int genericTypeParameterIndex => _g493;

	public int hasCorrespondingGenericPart => _g494;

	public bool isApplicableTypeParameter => _g498;

	public int applicableTypeParamIndex => Copyright_LorriVik_g456;

	public int correspondingTypeParamIndex => _g495;

	public bool _g498
	{
		get
		{
			return (Copyright_LorriVik_g456 > -1 || _g495 > -1);
		}
	}
}
