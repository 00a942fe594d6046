using System.Collections.Generic;
using System.Text;

internal sealed class _g2017 : _g99
{
	private delegate bool MemberConversion(_g2038 catalog, ref string line, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex);

	public static _g2017 _g2018 { get; } = new _g2017();

	private _g2017()
	{
	}

	public void _g2020(ref string line, bool isDeclaration, string currentTypeName)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2020(ref code, qualifierType, staticContext, qualifier, memberName, memberIndex, false));
	}

	public void Copyright_LorriVik_g2036(ref string line, bool isDeclaration)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog.Copyright_LorriVik_g2071(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false));
	}

	public void _g2037(ref string line, bool isDeclaration, string currentTypeName)
	{
		if (isDeclaration)
		{
			return;
		}
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2069(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false)
			|| catalog._g2077(ref code, qualifierType, staticContext, memberName, memberIndex, false));
	}

	public void _g2034(ref string line, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration, string currentTypeName, ref bool flushContinuation, bool needsSemicolon, Copyright_LorriVik_g2281 converter)
	{
		if (isDeclaration)
		{
			return;
		}
		bool addTrailingDelegateCode = flushContinuation;
		ConvertMemberAccesses(ref line, (_g2038 catalog, ref string code, _g359 qualifierType, bool staticContext, string qualifier, string memberName, ref int memberIndex) =>
			catalog._g2070(ref code, qualifierType, staticContext, qualifier, memberName, ref memberIndex, false)
			|| catalog._g2079(ref code, qualifierType, output, lines, lineIndex, staticContext, qualifier, memberName, memberIndex, ref addTrailingDelegateCode, false, converter, false));
		flushContinuation = addTrailingDelegateCode;
	}

	public void _g2035(ref string line, StringBuilder output, List<string> lines, int lineIndex, ref bool flushContinuation, bool needsSemicolon, Copyright_LorriVik_g2281 converter)
	{
		const string newKeyword = "new ";
		bool addTrailingDelegateCode = flushContinuation;
		int newIndex = -1;
		while ((newIndex = _g1575._g1617(line, newKeyword.TrimEnd(), newIndex + 1, true)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			int typeIndex = newIndex + newKeyword.Length;
			if (typeIndex >= line.Length)
			{
				break;
			}
			string typeName = _g798._g807(line, typeIndex);
			if (typeName.Length == 0)
			{
				continue;
			}
			foreach (_g2038 catalog in Catalogs)
			{
				TypeDefinition definition = FindDefinition(catalog, typeName);
				if (definition != null && catalog._g2078(ref line, output, lines, lineIndex, definition._g277, typeName, typeIndex, ref addTrailingDelegateCode, false, converter))
				{
					break;
				}
			}
		}
		flushContinuation = addTrailingDelegateCode;
	}

	private void ConvertMemberAccesses(ref string line, MemberConversion conversion)
	{
		if (line.IndexOf('.') == -1)
		{
			return;
		}
		int dotIndex = -1;
		while ((dotIndex = _g1575._g1614(line, '.', dotIndex + 1)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			int memberIndex = dotIndex + 1;
			if (memberIndex >= line.Length || dotIndex == 0)
			{
				continue;
			}
			string memberName = _g798._g807(line, memberIndex);
			string qualifier = _g798._g804(line, dotIndex - 1);
			if (memberName.Length == 0 || qualifier.Length == 0)
			{
				continue;
			}
			if (!TryGetQualifierType(qualifier, out _g359 qualifierType, out bool staticContext))
			{
				continue;
			}
			foreach (_g2038 catalog in Catalogs)
			{
				int index = memberIndex;
				if (conversion(catalog, ref line, qualifierType, staticContext, qualifier, memberName, ref index))
				{
					dotIndex = index > dotIndex ? index - 1 : dotIndex;
					break;
				}
			}
		}
	}

	private bool TryGetQualifierType(string qualifier, out _g359 qualifierType, out bool staticContext)
	{
		foreach (_g2038 catalog in Catalogs)
		{
			TypeDefinition definition = FindDefinition(catalog, qualifier);
			if (definition != null)
			{
				qualifierType = new _g359(definition._g277, "", "");
				staticContext = true;
				return true;
			}
		}
		if (_g1442._g144(qualifier, out string type, out string genericArguments, out string arraySize, false, true) && type.Length > 0)
		{
			qualifierType = new _g359(type, genericArguments, arraySize);
			staticContext = false;
			return true;
		}
		qualifierType = null;
		staticContext = false;
		return false;
	}
}
