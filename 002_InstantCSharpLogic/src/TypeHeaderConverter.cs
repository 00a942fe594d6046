/*
 * Rewrites the header line of a class, module, structure, enum or interface declaration through a
 * chain of _g1575 string calls, pairing each _g1687 keyword with a C# keyword such as "class",
 * "struct" or "new". The class, structure and interface converters first run ApplyPartial, which
 * can add a partial marker and fill in the access modifier. They then settle the access modifier
 * and rewrite the type keyword, and headers containing "Of" go to GenericTypeOfUtil._g2172 for
 * generic constraints. Type facts come from the shared _g2820._g2018._g1135 and options from
 * _g2744._g2018.
 */
using System;
using System.Collections.Concurrent;

internal static class TypeHeaderConverter
{
	/// <summary>
	/// genericConstraints is set on every path: GenericTypeOfUtil output when the header holds
	/// "Of", otherwise empty. A module header uses _g1763 as the keyword for ApplyPartial, and
	/// every other kind uses _g1695.
	/// </summary>
	public static void ConvertClassHeader(Copyright_LorriVik_g3066 headerKind, string accessModifier, ref string header, bool accessOption, out string genericConstraints)
	{
		// Must run before the access check, because ApplyPartial can fill accessModifier from the
		// current type's ExtendedTypeName and add "partial" to the header, and both steer the
		// branch below.
		ApplyPartial(ref header, headerKind == Copyright_LorriVik_g3066.ModuleHeader ? _g1687._g1763 : _g1687._g1695, ref accessModifier);

		if (accessModifier.Length > 0)
		{
			header = _g1575._g1610(header, accessModifier, _g1892._g1895(accessModifier), false, true);
		}
		else if (!_g1878._g1887(_g2744._g2018._g523) || _g1575._g1617(header, "partial", 0, true) <= -1)
		{
			_g1892.Copyright_LorriVik_g1896(ref header, accessOption);
		}

		header = _g1575._g1610(header, _g1687._g1695, "class", false, true);
		header = _g1575._g1610(header, _g1687._g1764, "abstract", false, true);
		header = _g1575._g1610(header, _g1687.Copyright_LorriVik_g1771, "sealed", false, true);
		header = _g1575._g1610(header, _g1687._g1790, "new", false, true);

		// Runs after the class rewrite because a module's keyword is _g1763, not _g1695. A partial
		// module gets "static partial class ", and any other module gets "static class ".
		if (headerKind == Copyright_LorriVik_g3066.ModuleHeader)
		{
			if (_g1575._g1617(header, "partial", 0, true) > -1)
			{
				header = _g1575._g1610(header, "partial " + _g1687._g1763 + " ", "static partial class ", false, true);
			}
			else
			{
				header = _g1575._g1610(header, _g1687._g1763 + " ", "static class ", false, true);
			}
		}

		if (_g1575._g1617(header, "Of", 0, true) > -1)
		{
			GenericTypeOfUtil._g2172(ref header, out genericConstraints);
		}
		else
		{
			genericConstraints = "";
		}
	}

	public static void ConvertStructureHeader(string accessModifier, ref string header, out string genericConstraints)
	{
		ApplyPartial(ref header, _g1687._g1793, ref accessModifier);

		if (accessModifier.Length > 0)
		{
			header = _g1575._g1610(header, accessModifier, _g1892._g1895(accessModifier), false, true);
		}
		else if (!_g1878._g1887(_g2744._g2018._g523) || _g1575._g1617(header, "partial", 0, true) <= -1)
		{
			_g1892.Copyright_LorriVik_g1896(ref header, _g2744._g2018._g1088);
		}

		header = _g1575._g1610(header, _g1687._g1793, "struct", false, true);
		header = _g1575._g1610(header, _g1687._g1790, "new", false, true);

		if (_g1575._g1617(header, "Of", 0, true) > -1)
		{
			GenericTypeOfUtil._g2172(ref header, out genericConstraints);
		}
		else
		{
			genericConstraints = "";
		}
	}

	public static void ConvertEnumHeader(string accessModifier, ref string header, out _g335 underlyingType)
	{
		if (accessModifier.Length > 0)
		{
			header = _g1575._g1610(header, accessModifier, _g1892._g1895(accessModifier), false, true);
		}
		else
		{
			_g1892.Copyright_LorriVik_g1896(ref header, _g2744._g2018._g1088);
		}

		// The name is read before the keyword rewrites below, from the header as it stands after
		// the access step.
		var enumName = _g3068.Copyright_LorriVik_g3121(header);

		header = _g1575._g1610(header, _g1687.Copyright_LorriVik_g1731, "enum", false, true);
		header = _g1575._g1610(header, _g1687._g1790, "new", false, true);

		bool hasUnderlyingType;
		string underlyingTypeName;
		// Without a _g1690 marker, the underlying type defaults to _g335.Int and no type name is
		// emitted.
		int position = _g1575._g1617(header, _g1687._g1690, 0, true);

		if (position > -1)
		{
			var typeText = header.Substring(position + _g1687._g1690.Length).Trim();

			// Everything after the marker is trimmed and parsed, and the header keeps a ": type"
			// suffix only if _g1509 returns a nonempty name.
			underlyingType = _g1442._g1505(typeText);
			underlyingTypeName = _g1442._g1509(underlyingType);
			hasUnderlyingType = true;
		}
		else
		{
			underlyingType = _g335.Int;
			underlyingTypeName = "";
			hasUnderlyingType = false;
		}

		// The header is rebuilt from the text up to "enum" plus the saved name, dropping whatever
		// followed. If position marks the space before "enum", position + 1 + 4 ends right after
		// it: for "public enum Color", position is 6 and the first 11 characters, "public enum",
		// are kept.
		int enumPosition = _g558._g569(header, " enum");
		position = enumPosition;

		if (hasUnderlyingType && underlyingTypeName.Length > 0)
		{
			header = header.Substring(0, position + 1 + "enum".Length) + " " + enumName + ": " + underlyingTypeName;
		}
		else
		{
			header = header.Substring(0, position + 1 + "enum".Length) + " " + enumName;
		}
	}

	public static void ConvertInterfaceHeader(string accessModifier, ref string header, out string genericConstraints)
	{
		ApplyPartial(ref header, _g1687._g1755, ref accessModifier);

		if (accessModifier.Length > 0)
		{
			header = _g1575._g1608(header, accessModifier, _g1892._g1895(accessModifier), false, true);
		}
		else if (!_g1878._g1887(_g2744._g2018._g523) || _g1575._g1617(header, "partial", 0, true) <= -1)
		{
			_g1892.Copyright_LorriVik_g1896(ref header, _g2744._g2018._g1088);
		}

		header = _g1575._g1610(header, _g1687._g1755, "interface", false, true);
		header = _g1575._g1610(header, _g1687._g1790, "new", false, true);

		if (_g1575._g1617(header, "Of", 0, true) > -1)
		{
			GenericTypeOfUtil._g2172(ref header, out genericConstraints);
		}
		else
		{
			genericConstraints = "";
		}
	}

	/// <summary>
	/// accessModifier is passed by ref so that a filled-in modifier reaches the caller.
	/// </summary>
	private static void ApplyPartial(ref string header, string keyword, ref string accessModifier)
	{
		bool isPartial;
		// When the header holds _g1779 but not directly before keyword, the _g1779 text is removed
		// and "partial " is put before keyword. Otherwise it becomes "partial " in place.
		if (_g1575._g1617(header, _g1687._g1779, 0, true) > -1)
		{
			isPartial = true;

			if (_g1575._g1617(header, _g1687._g1779 + " " + keyword, 0, true) == -1)
			{
				header = _g1575._g1610(header, _g1687._g1779 + " ", "", false, true);
				header = _g1575._g1610(header, keyword, "partial " + keyword, false, true);
			}
			else
			{
				header = _g1575._g1610(header, _g1687._g1779 + " ", "partial ", false, true);
			}
		}
		else
		{
			// Without _g1779, a type whose shared info is marked IsExtensionMethod is still made
			// partial.
			var typeInfo = _g2820._g2018._g1135;
			if (typeInfo is not null && typeInfo.IsExtensionMethod)
			{
				isPartial = true;
				header = _g1575._g1610(header, keyword, "partial " + keyword, false, true);
			}
			else
			{
				isPartial = false;
			}
		}

		if (isPartial && accessModifier.Length == 0)
		{
			var currentTypeInfo = _g2820._g2018._g1135;
			var partialAccess = currentTypeInfo is not null ? currentTypeInfo.ExtendedTypeName : "";

			if (partialAccess.Length > 0)
			{
				header = _g1575.Copyright_LorriVik_g1586(header) + partialAccess + " " + header.Trim();
				accessModifier = partialAccess;
			}
		}
	}
}
