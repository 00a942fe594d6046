/*
 * Rewrites Visual Basic conversion calls inside a code string into C#: CBool/CInt-style functions,
 * CType, DirectCast and TryCast become casts, System.Convert calls, Parse calls, default(...) or
 * "as" expressions, and some System.Convert integer calls are turned back into plain casts. Each
 * public Convert* method takes the code by ref and searches for its keyword with _g1575._g1617. A
 * match counts only when '(' follows it; the matching ')' comes from _g290._g295, and the span is
 * replaced with _g558._g563. The search resumes one character past the match. The choice of output
 * depends on the argument type inferred through _g1442 and _g335, on the _g2619 and _g2623
 * options, and on cast data from _g2820._g2018._g1137. ConvertComparedOperand, InsertIntCast and
 * InsertCastBeforeAssignedValue insert a conversion around one operand and update the caller's
 * indexes.
 */
using System;
using Converter;
using System.Collections.Generic;

/// <summary>
/// Every member is static and the only fields are two read-only name lists, so calls share no state
/// apart from the global flags and options they read.
/// </summary>
internal static class CastConversions
{
	/// <summary>
	/// A name ending in ')' gives "", so callers fall back to a plain cast. Any other name is
	/// mapped to a _g335 id with _g1442._g1505 and then looked up in the overload below.
	/// </summary>
	private static string GetConversionMethod(string typeName)
	{
		if (typeName.EndsWith(')'))
			return "";
		return GetConversionMethod(_g1442._g1505(typeName));
	}
	/// <summary>
	/// Maps a type id to the method whose call converts a value to that type. For Double, Float and
	/// the integer types, the _g2623 option switches from the System.Convert method to the
	/// same-named VB function on HelperClasses.VBCastingClassName. Boolean, String, Char, Date and
	/// Decimal always use System.Convert. Any other id, Object included, gives "", which callers
	/// read as "use a cast instead".
	/// </summary>
	public static string GetConversionMethod(_g335 typeId)
	{
		string result;
		switch (typeId)
		{
			case _g335.Boolean:
				result = "System.Convert.ToBoolean";
				break;
			case _g335.String:
				result = "System.Convert.ToString";
				break;
			case _g335.Char:
				result = "System.Convert.ToChar";
				break;
			case _g335.Date:
				result = "System.Convert.ToDateTime";
				break;
			case _g335.Decimal:
				result = "System.Convert.ToDecimal";
				break;
			case _g335.Double:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CDbl";
				else
					result = "System.Convert.ToDouble";
				break;
			case _g335.Float:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CSng";
				else
					result = "System.Convert.ToSingle";
				break;
			case _g335.Long:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CLng";
				else
					result = "System.Convert.ToInt64";
				break;
			case _g335.Int:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CInt";
				else
					result = "System.Convert.ToInt32";
				break;
			case _g335.Short:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CShort";
				else
					result = "System.Convert.ToInt16";
				break;
			case _g335.Byte:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CByte";
				else
					result = "System.Convert.ToByte";
				break;
			case _g335.SByte:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CSByte";
				else
					result = "System.Convert.ToSByte";
				break;
			case _g335.UnsignedLong:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CULng";
				else
					result = "System.Convert.ToUInt64";
				break;
			case _g335.UnsignedInt:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CUInt";
				else
					result = "System.Convert.ToUInt32";
				break;
			case _g335.UnsignedShort:
				if (Options.Copyright_LorriVik_g2561._g2623)
					result = HelperClasses.VBCastingClassName + ".CUShort";
				else
					result = "System.Convert.ToUInt16";
				break;
			// The empty result is checked with Length > 0 by ConvertExpressionToType and by
			// ConvertCType, which then emit a cast.
			default:
				result = "";
				break;
		}
		return result;
	}
	/// <summary>
	/// The fifteen VB function names ConvertConversionFunctions looks for, in this order. Each name
	/// is searched through the whole code before the next one is tried.
	/// </summary>
	private static readonly IReadOnlyList<string> VbConversionFunctions = new List<string>{"CBool", "CByte", "CChar", "CDate", "CDbl", "CDec", "CInt", "CLng", "CSByte", "CShort", "CSng", "CStr", "CUInt", "CULng", "CUShort"};
	/// <summary>
	/// Gives the Parse method used when a conversion function receives an argument that
	/// _g1442._g1487 accepts. CStr and unknown names give "", but CStr never reaches this lookup
	/// from the fallback path.
	/// </summary>
	private static string GetParseMethod(string vbFunction)
	{
		switch (vbFunction)
		{
			case "CBool":
				return "Boolean.Parse";
			case "CChar":
				return "Char.Parse";
			case "CDate":
				return "System.DateTime.Parse";
			case "CDec":
				return "Decimal.Parse";
			case "CDbl":
				return "Double.Parse";
			case "CSng":
				return "Single.Parse";
			case "CByte":
				return "Byte.Parse";
			case "CSByte":
				return "SByte.Parse";
			case "CInt":
				return "Integer.Parse";
			case "CLng":
				return "Long.Parse";
			case "CShort":
				return "Short.Parse";
			case "CUInt":
				return "UInteger.Parse";
			case "CULng":
				return "ULong.Parse";
			case "CUShort":
				return "UShort.Parse";
			default:
				return "";
		}
	}
	/// <summary>
	/// Wraps an expression so it converts to the target type. Without the _g2623 option, typeName
	/// "int" with typeId Int turns "x + 1" into "System.Convert.ToInt32(x + 1)". A type with no
	/// conversion method, say "Foo", gives "(Foo)(x + 1)" or "(Foo)x", depending on whether
	/// _g1208._g1284 accepts the expression. "var", Object and the _g2619 option return the
	/// expression unchanged with isChanged false.
	/// </summary>
	public static string ConvertExpressionToType(string expression, string typeName, _g335 typeId, out bool isChanged)
	{
		isChanged = false;
		if (typeName == "var")
			return expression;
		if (typeId == _g335.Object)
			return expression;
		if (Options.Copyright_LorriVik_g2561._g2619)
			return expression;
		// Every return below this point produces new text, so isChanged is set once here.
		isChanged = true;
		if (typeId == _g335.String && !typeName.EndsWith(']'))
			return "System.Convert.ToString(" + expression + ")";
		string conversionMethod;
		// Type names ending in ']' or ')' skip the method lookup, so they always get a cast.
		if (!typeName.EndsWith(']') && !typeName.EndsWith(')'))
			conversionMethod = GetConversionMethod(typeId);
		else
			conversionMethod = "";
		if (conversionMethod.Length > 0)
			return conversionMethod + "(" + expression + ")";
		if (_g1208._g1284(expression))
			return "(" + typeName + ")(" + expression + ")";
		else
			return "(" + typeName + ")" + expression;
	}
	/// <summary>
	/// Maps all fifteen VB names, CStr included, to System.Convert methods. Unlike
	/// GetConversionMethod, it ignores the _g2623 option. Unknown names give "".
	/// </summary>
	private static string GetConvertMethod(string vbFunction)
	{
		switch (vbFunction)
		{
			case "CBool":
				return "System.Convert.ToBoolean";
			case "CStr":
				return "System.Convert.ToString";
			case "CChar":
				return "System.Convert.ToChar";
			case "CDate":
				return "System.Convert.ToDateTime";
			case "CDec":
				return "System.Convert.ToDecimal";
			case "CDbl":
				return "System.Convert.ToDouble";
			case "CSng":
				return "System.Convert.ToSingle";
			case "CByte":
				return "System.Convert.ToByte";
			case "CSByte":
				return "System.Convert.ToSByte";
			case "CInt":
				return "System.Convert.ToInt32";
			case "CLng":
				return "System.Convert.ToInt64";
			case "CShort":
				return "System.Convert.ToInt16";
			case "CUInt":
				return "System.Convert.ToUInt32";
			case "CULng":
				return "System.Convert.ToUInt64";
			case "CUShort":
				return "System.Convert.ToUInt16";
			default:
				return "";
		}
	}
	/// <summary>
	/// The System.Convert methods ConvertConvertMethodsToCasts turns back into casts. Each one has
	/// an entry in GetCastForConvertMethod, so the cast text is never empty for these names.
	/// </summary>
	private static readonly IReadOnlyList<string> ConvertMethodNames = new List<string>{"ToByte", "ToInt32", "ToInt64", "ToSByte", "ToInt16", "ToUInt32", "ToUInt64", "ToUInt16"};
	/// <summary>
	/// Returns the cast prefix with its parentheses, for example "ToInt64" gives "(long)". Unknown
	/// names give "".
	/// </summary>
	private static string GetCastForConvertMethod(string convertMethod)
	{
		switch (convertMethod)
		{
			case "ToByte":
				return "(byte)";
			case "ToInt32":
				return "(int)";
			case "ToInt64":
				return "(long)";
			case "ToSByte":
				return "(sbyte)";
			case "ToInt16":
				return "(short)";
			case "ToUInt32":
				return "(uint)";
			case "ToUInt64":
				return "(ulong)";
			case "ToUInt16":
				return "(ushort)";
			default:
				return "";
		}
	}
	/// <summary>
	/// Rewrites each VB conversion call it finds. The rules are tried in this order: an _g810._g853
	/// argument becomes default(...), then CBool literal folding, then the cast data used when the
	/// argument type is unknown, then numeric casts, then Boolean-to-number, then CStr, then
	/// negative string literals, and finally Parse or System.Convert. Each rule that rewrites ends
	/// with continue, which moves on to the next occurrence of the same name.
	/// </summary>
	public static void ConvertConversionFunctions(ref string code)
	{
		// Without any '(' there can be no call, so the whole scan is skipped.
		if (code.IndexOf('(') == -1)
			return;
		foreach (string funcName in VbConversionFunctions)
		{
			int argPos = -1;
			while ((argPos = _g1575._g1617(code, funcName, argPos + 1, true)) > -1)
			{
				// When AppCore._g43 is set, the method stops at once and keeps the replacements
				// already made.
				if (AppCore._g43)
					return;
				if (_g1575._g1630(code, argPos + funcName.Length) == '(')
				{
					// The first '(' at or after argPos is the call's own parenthesis, because no
					// name in the list contains '('.
					int argOpenParen = code.IndexOf('(', argPos);
					int argCloseParen = _g290._g295(code, argOpenParen);
					// An unmatched '(' ends the whole method, so the remaining names are not
					// processed.
					if (argCloseParen == -1)
						return;
					// Only the character right after ')' is checked. When it is '.', cast results
					// get extra parentheses, so that "CInt(x).ToString()" keeps the member access
					// on the converted value, as "((T)x).ToString()".
					bool hasMemAccessAfterCloseParen = argCloseParen + 1 < code.Length && code[argCloseParen + 1] == '.';
					string argument = _g290._g292(code, argOpenParen, argCloseParen);
					if (argument.Length == 0)
						continue;
					if (argument == _g810._g853)
					{
						string defaultValueType = _g1840._g1873(funcName);
						// The length 1 + argCloseParen - argPos covers the name through ')'. With
						// the name at 10 and ')' at 17, eight characters are replaced.
						code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "default(" + defaultValueType + ")");
						continue;
					}
		//------------------------------------------------------------------------
		//Remove Unnecessary Casting that results as the argument has the same type
					if (funcName == "CBool")
					{
						// Only the exact texts 0, "0", 1 and "1" are folded into false or true.
						// Anything else, such as 2 or " 0", falls through to the later rules.
						if (argument == "0" || argument == "\"0\"")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "false");
							continue;
						}
						else if (argument == "1" || argument == "\"1\"")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "true");
							continue;
						}
					}
					string argTypeStr, argArrayBrackets, argVarName;
					_g335 argType;
					// The out parameters are assigned even when the call fails, so
					// argArrayBrackets and argVarName are safe to read further down. A failed call
					// leaves argType as None.
					if (_g1442._g144(argument, out argTypeStr, out argArrayBrackets, out argVarName, false, false))
						argType = _g1442._g1505(argTypeStr);
					else
						argType = _g335.None;
					// When no type id is known, the cast data for argTypeStr and its dimension
					// count decides the output. This applies only if that data exists and its
					// _g2949 is positive.
					if (argType == _g335.None)
					{
						_g335 castToType = _g1840._g1874(funcName);
						if (castToType != _g335.None)
						{
							// The dimension count comes from _g780._g789 only when brackets were
							// found. Otherwise it is 0.
							int argDimensionsCount = argArrayBrackets.Length > 0 ? _g780._g789(argArrayBrackets) : 0;
							_g2919 TypeCast = _g2820._g2018._g1137(argTypeStr, argDimensionsCount);
							if (TypeCast != null && TypeCast._g2949 > 0)
							{
								// If _g2948 accepts the function's own target type, a plain cast
								// is emitted, using the same three parenthesis forms as the
								// numeric rules below.
								if (TypeCast._g2948(castToType))
								{
									string convertTargetType = _g1989.Copyright_LorriVik_g2001(_g1840._g1873(funcName));
									if (hasMemAccessAfterCloseParen)
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "((" + convertTargetType + ")" + argument + ")");
									else if (_g1208._g1284(argument))
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + convertTargetType + ")(" + argument + ")");
									else
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + convertTargetType + ")" + argument);
									continue;
								}
								else if (TypeCast._g2949 == 1)
								{
									// If exactly one entry is present (_g2949 == 1) and the target
									// is String, Int or Boolean, the argument is first cast to the
									// first type _g2948 accepts, in the listed order, and then
									// passed to the System.Convert method. Example: CStr(v) where
									// Int is accepted but Boolean is not gives
									// "System.Convert.ToString((T)v)", where T is the
									// _g1442._g1509 text for Int.
									if (castToType == _g335.String)
									{
										string CallSimpleCastOnCastResult_Type;
										if (TypeCast._g2948(_g335.Boolean))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Boolean);
										else if (TypeCast._g2948(_g335.Int))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Int);
										else if (TypeCast._g2948(_g335.Long))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Long);
										else if (TypeCast._g2948(_g335.Short))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Short);
										else if (TypeCast._g2948(_g335.Byte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Byte);
										else if (TypeCast._g2948(_g335.SByte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.SByte);
										else if (TypeCast._g2948(_g335.Double))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Double);
										else if (TypeCast._g2948(_g335.Float))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Float);
										else if (TypeCast._g2948(_g335.Decimal))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Decimal);
										else
											CallSimpleCastOnCastResult_Type = "";
										// If no listed type is accepted, nothing is replaced here
										// and the general rules below handle the call.
										if (CallSimpleCastOnCastResult_Type.Length > 0)
										{
											if (_g1208._g1284(argument))
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToString((" + CallSimpleCastOnCastResult_Type + ")(" + argument + "))");
											else
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToString((" + CallSimpleCastOnCastResult_Type + ")" + argument + ")");
											continue;
										}
									}
								else if (castToType == _g335.Int)
									{
										string CallSimpleCastOnCastResult_Type;
										if (TypeCast._g2948(_g335.String))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.String);
										else if (TypeCast._g2948(_g335.Boolean))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Boolean);
										else if (TypeCast._g2948(_g335.Long))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Long);
										else if (TypeCast._g2948(_g335.Short))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Short);
										else if (TypeCast._g2948(_g335.Byte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Byte);
										else if (TypeCast._g2948(_g335.SByte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.SByte);
										else if (TypeCast._g2948(_g335.Double))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Double);
										else if (TypeCast._g2948(_g335.Float))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Float);
										else if (TypeCast._g2948(_g335.Decimal))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Decimal);
										else
											CallSimpleCastOnCastResult_Type = "";
										if (CallSimpleCastOnCastResult_Type.Length > 0)
										{
											if (_g1208._g1284(argument))
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToInt32((" + CallSimpleCastOnCastResult_Type + ")(" + argument + "))");
											else
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToInt32((" + CallSimpleCastOnCastResult_Type + ")" + argument + ")");
											continue;
										}
									}
									else if (castToType == _g335.Boolean)
									{
										string CallSimpleCastOnCastResult_Type;
										if (TypeCast._g2948(_g335.String))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.String);
										else if (TypeCast._g2948(_g335.Int))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Int);
										else if (TypeCast._g2948(_g335.Long))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Long);
										else if (TypeCast._g2948(_g335.Short))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Short);
										else if (TypeCast._g2948(_g335.Byte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Byte);
										else if (TypeCast._g2948(_g335.SByte))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.SByte);
										else if (TypeCast._g2948(_g335.Double))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Double);
										else if (TypeCast._g2948(_g335.Float))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Float);
										else if (TypeCast._g2948(_g335.Decimal))
											CallSimpleCastOnCastResult_Type = _g1442._g1509(_g335.Decimal);
										else
											CallSimpleCastOnCastResult_Type = "";
										if (CallSimpleCastOnCastResult_Type.Length > 0)
										{
											if (_g1208._g1284(argument))
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToBoolean((" + CallSimpleCastOnCastResult_Type + ")(" + argument + "))");
											else
												code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "System.Convert.ToBoolean((" + CallSimpleCastOnCastResult_Type + ")" + argument + ")");
											continue;
										}
									}
								}
							}
						}
					}
		//------------------------------------------------------------------------
		//Numeric Type Conversions
					switch (funcName)
					{
						case "CSByte":
						case "CShort":
						case "CByte":
						case "CUInt":
						case "CULng":
						case "CUShort":
						case "CInt":
						case "CLng":
						case "CDec":
						case "CDbl":
						case "CSng":
							// These numeric rules apply only to a bare typed argument, with no
							// array brackets and no variable name left over from _g1442._g144.
							if (argArrayBrackets.Length == 0 && argVarName.Length == 0)
							{
								// When this _g1442 check on argType passes, the call becomes a
								// direct cast to the function's target type, wrapped as needed for
								// a following '.' or for a composite argument.
								if (_g1442.Copyright_LorriVik_g1496(argType))
								{
									string castType = _g1989.Copyright_LorriVik_g2001(_g1840._g1873(funcName));
									if (hasMemAccessAfterCloseParen)
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "((" + castType + ")" + argument + ")");
									else if (_g1208._g1284(argument))
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + castType + ")(" + argument + ")");
									else
										code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + castType + ")" + argument);
									continue;
								}
								else if (argType == _g335.Double || argType == _g335.Float || argType == _g335.Decimal)
								{
									if (funcName == "CDbl" || funcName == "CSng" || funcName == "CDec")
									{
										string castType = _g1989.Copyright_LorriVik_g2001(_g1840._g1873(funcName));
										if (hasMemAccessAfterCloseParen)
											code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "((" + castType + ")" + argument + ")");
										else if (_g1208._g1284(argument))
											code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + castType + ")(" + argument + ")");
										else
											code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + castType + ")" + argument);
										continue;
									}
									// For any other numeric target, only the name is swapped and
									// the argument's parentheses stay, so "CInt(d)" becomes
									// "System.Convert.ToInt32(d)".
									code = _g558._g563(code, argPos, funcName.Length, GetConvertMethod(funcName));
									continue;
								}
								else if (argTypeStr == "BigInteger" || argTypeStr == "System.Numerics.BigInteger")
								{
									string castType = _g1989.Copyright_LorriVik_g2001(_g1840._g1873(funcName));
									code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + castType + ")" + argument);
									continue;
								}
							}
							break;
					}
					// A Boolean argument to a signed or floating function becomes "(b ? -1 : 0)",
					// as VB turns True into -1. Unsigned targets use that type's MaxValue instead.
					// Each case passes an _g367 value to _g908. CBool, CChar, CDate and CStr fall
					// through.
					if (argArrayBrackets.Length == 0 && argVarName.Length == 0 && argType == _g335.Boolean)
					{
						if (funcName == "CShort" || funcName == "CInt" || funcName == "CLng" || funcName == "CDec" || funcName == "CSByte" || funcName == "CDbl" || funcName == "CSng")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " ? -1 : 0)");
							Copyright_LorriVik_g886._g908(_g367.CastOfBooleanToSignedIntegerOrFloatingPoint);
							continue;
						}
						else if (funcName == "CUShort")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " ? ushort.MaxValue : 0)");
							Copyright_LorriVik_g886._g908(_g367.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (funcName == "CUInt")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " ? uint.MaxValue : 0)");
							Copyright_LorriVik_g886._g908(_g367.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (funcName == "CULng")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " ? ulong.MaxValue : 0)");
							Copyright_LorriVik_g886._g908(_g367.CastOfBooleanToUnsignedInteger);
							continue;
						}
						else if (funcName == "CByte")
						{
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " ? byte.MaxValue : 0)");
							Copyright_LorriVik_g886._g908(_g367.CastOfBooleanToUnsignedInteger);
							continue;
						}
					}
		//------------------------------------------------------------------------
		//STRING conversions
					if (funcName == "CStr" && argArrayBrackets.Length == 0 && argVarName.Length == 0)
					{
						if (_g1442._g1500(argType))
						{
							if (_g1208._g1284(argument))
								code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + ").ToString()");
							else
								code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, argument + ".ToString()");
							continue;
						}
						else if (argType == _g335.Object)
						{
							// An Object argument becomes "(arg == K ? K :
							// System.Convert.ToString(arg))", where K is _g810._g853.
							code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "(" + argument + " == " + _g810._g853 + " ? " + _g810._g853 + " : " + GetConvertMethod(funcName) + "(" + argument + "))");
							continue;
						}
					}
		//END STRING conversions
		//------------------------------------------------------------------------
					string result = "";
					switch (funcName)
					{
						case "CDbl":
						case "CSng":
						case "CInt":
						case "CLng":
						case "CByte":
						case "CUInt":
						case "CULng":
						case "CSByte":
						case "CShort":
						case "CUShort":
							// With the _g2623 option, the numeric functions keep their VB name on
							// the helper class, so "CLng(x)" becomes VBCastingClassName +
							// ".CLng(x)" when the name is swapped below.
							if (Options.Copyright_LorriVik_g2561._g2623)
								result = HelperClasses.VBCastingClassName + "." + funcName;
							else if (argument.Length > 1 && _g1575._g1597(argument) && _g558._g567(argument, "-\""))
							{
								// The text between the first character and the last two characters
								// is checked by _g962._g965. If it is accepted, the argument is
								// rebuilt as a quoted string starting with '-' and passed to the
								// Parse method.
								string stringLitInside = argument.Substring(1, argument.Length - 3);
								if (_g962._g965(stringLitInside))
								{
									argument = "\"-" + stringLitInside + "\"";
									code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, GetParseMethod(funcName) + "(" + argument + ")"); //CDbl -> Double.Parse ; CInt -> Integer.Parse
									continue;
								}
							}
							break;
					}
					if (result.Length == 0)
					{
						// For every listed name other than CStr, GetParseMethod has an entry.
						// GetConvertMethod covers all fifteen, so result is non-empty from here
						// on.
						if (funcName != "CStr" && _g1442._g1487(argument))
							result = GetParseMethod(funcName);
						else
							result = GetConvertMethod(funcName);
					}
					if (result.Length != 0)
					{
						if (funcName == "CChar")
						{
							// For CChar, when _g1575._g1594 accepts the argument, the whole call
							// is replaced by the argument itself, with "c" appended unless
							// _g558._g568 finds it already there. Otherwise only the name is
							// swapped.
							if (_g1575._g1594(argument))
							{
								if (_g558._g568(argument, "c"))
									code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, argument);
								else
									code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, argument + "c");
							}
							else
								code = _g558._g563(code, argPos, funcName.Length, result);
						}
						else if (result == "System.Convert.ToString")
						{
							// When _g1989._g134 accepts the argument, CStr becomes
							// "((int)arg).ToString()". Otherwise only the name is swapped for
							// System.Convert.ToString.
							if (_g1989._g134(argument))
								code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "((int)" + argument + ").ToString()");
							else
								code = _g558._g563(code, argPos, funcName.Length, "System.Convert.ToString");
						}
						else
							code = _g558._g563(code, argPos, funcName.Length, result);
					}
				}
			}
		}
	}
	/// <summary>
	/// Turns System.Convert integer calls into C# casts. "System.Convert.ToInt32(x)" becomes
	/// "(int)x" when _g798._g803 accepts x. It becomes just x when _g962._g967 accepts it.
	/// Otherwise it becomes "(int)(x)", where the argument keeps its own parentheses.
	/// </summary>
	public static void ConvertConvertMethodsToCasts(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		foreach (string funcName in ConvertMethodNames)
		{
			string castMethod = "System.Convert." + funcName;
			int argPos = -1;
			while ((argPos = _g1575._g1617(code, castMethod, argPos + 1, false)) > -1)
			{
				if (AppCore._g43)
					return;
				if (_g1575._g1630(code, argPos + castMethod.Length) == '(')
				{
		//------------------------------------------------------------------------
		//Numeric Type Conversions
					string castToTypeStr = GetCastForConvertMethod(funcName);
					if (castToTypeStr.Length > 0)
					{
						// argOpenParen is taken as the position right after the method name.
						int argOpenParen = argPos + castMethod.Length;
						int argCloseParen = _g290._g295(code, argOpenParen);
						if (argCloseParen > -1)
						{
							string argument = _g290._g292(code, argOpenParen, argCloseParen);
							if (_g798._g803(argument))
							{
								// The ')' is removed before the prefix is replaced. It lies after
								// argPos, so argPos stays valid; replacing the prefix first would
								// shift argCloseParen.
								code = code.Remove(argCloseParen, 1);
								code = _g558._g563(code, argPos, castMethod.Length + 1, castToTypeStr);
							}
							else if (_g962._g967(argument))
							{
								code = code.Remove(argCloseParen, 1);
								// This removes the method name and its '(', leaving only the
								// argument text in place.
								code = code.Remove(argPos, castMethod.Length + 1);
							}
							else
								code = _g558._g563(code, argPos, castMethod.Length + 1, castToTypeStr + "(");
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Rewrites two-argument calls of the _g1687._g1700 keyword. An _g810._g853 value becomes
	/// default(type). A type with a conversion method becomes that method call. An Object target
	/// followed by member access becomes a dynamic cast. Any other type, tuple types included, goes
	/// through ReplaceWithCast.
	/// </summary>
	public static void ConvertCType(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		int argPos = -1;
		while ((argPos = _g1575._g1617(code, _g1687._g1700, argPos + 1, true)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, argPos + _g1687._g1700.Length) == '(')
			{
				int argOpenParen = argPos + _g1687._g1700.Length;
				int argCloseParen = _g290._g295(code, argOpenParen);
				string args = _g290._g292(code, argOpenParen, argCloseParen);
				if (args.Length == 0)
					continue;
				List<string> argPieces = _g1575.Copyright_LorriVik_g1611(args, ',');
				// The argument text is split at commas by _g1575. Calls that do not split into
				// exactly two pieces are left untouched.
				if (argPieces.Count != 2)
					continue;
				string variable = argPieces[0].Trim();
				string castType = argPieces[1].Trim();
				_g492 ObjToConvert = new _g492(castType, "");
				// When either index of the _g492 parsed from the target type is not -1, _g908
				// receives an _g367 value. The conversion still goes on.
				if (ObjToConvert.Copyright_LorriVik_g456 > -1 || ObjToConvert._g493 > -1)
				{ //the target type is a generic type parameter
					Copyright_LorriVik_g886._g908(_g367.CTypeTargetIsGenericTypeParameter);
				}
				if (variable == _g810._g853)
					code = _g558._g563(code, argPos, 1 + argCloseParen - argPos, "default(" + castType + ")");
				else
				{
					string CastMethod = GetConversionMethod(castType);
		//------------------------------------------------------------------------
		//CType with one of Conversion methods such as CInt
					if (CastMethod.Length > 0)
					{
						code = _g558._g563(code, 1 + argOpenParen, argCloseParen - argOpenParen - 1, variable);
						code = _g558._g563(code, argPos, _g1687._g1700.Length, CastMethod);
					}
					else
					{
		//------------------------------------------------------------------------
		//Cast to Object followed by member access: cast to dynamic instead
						if (argCloseParen + 2 < code.Length && code[argCloseParen + 1] == '.' && castType.EndsWith(')') == false && _g1442._g1505(castType) == _g335.Object)
						{
							string varName = _g798._g808(code, argCloseParen + 2);
							if (varName.Length > 0 && Copyright_LorriVik_g741._g755(varName) == false)
							{
								ReplaceWithCast(ref code, "dynamic", variable, argPos, argCloseParen, false, false);
								// After the dynamic cast, _g2779 is called when _g2760._g2018 is
								// marked and is not SDK-style.
								if (_g2760._g2018.IsMarked && _g2760._g2018.IsSdkStyle == false)
									_g2760._g2018._g2779();
								continue;
							}
						}
				//tuple type: convert the element declarations to C# syntax
						bool castToTypeIsChanged = false;
						// Example: "(a As Integer, b)" splits into "a As Integer" and "b". The
						// first piece becomes the converted type, qualifier and brackets followed
						// by " a"; the second is copied as is, so the result is "(T a, b)".
						// Setting castToTypeIsChanged stops ReplaceWithCast from treating the
						// tuple's '(' as type arguments.
						if (castType.StartsWith('(') && castType.EndsWith(')'))
						{
							string tupleTypeParameters = castType.Substring(1, castType.Length - 2).Trim();
							if (tupleTypeParameters.Length > 0)
							{
								string castToTupleType = "(";
								List<string> tupleTypeParameterPieces = _g1575.Copyright_LorriVik_g1611(tupleTypeParameters, ',');
								for (int p = 0; p < tupleTypeParameterPieces.Count; p++)
								{
									if (p > 0)
										castToTupleType += ", ";
									string tupleTypeParameter = tupleTypeParameterPieces[p].Trim();
									int AsIndex = _g558._g569(tupleTypeParameter, " As ");
									if (AsIndex > -1)
									{
										string paramName = tupleTypeParameter.Substring(0, AsIndex).TrimEnd();
										string typeStr, qualifierStr, arrayBrackets;
										_g1208.Copyright_LorriVik_g1251(tupleTypeParameter.Substring(AsIndex + " As ".Length).TrimStart(), out typeStr, out qualifierStr, out arrayBrackets);
										string typeOut = _g1989.Copyright_LorriVik_g2001(typeStr);
										string qualifierOut = _g780._g794(qualifierStr);
										string arrayBracketsOut = _g1208.Copyright_LorriVik_g1286(arrayBrackets);
										castToTupleType = castToTupleType + typeOut + qualifierOut + arrayBracketsOut + " " + paramName;
									}
									else
										castToTupleType += tupleTypeParameter;
								}
								castToTupleType += ")";
								castType = castToTupleType;
								castToTypeIsChanged = true;
							}
						}
						ReplaceWithCast(ref code, castType, variable, argPos, argCloseParen, castToTypeIsChanged, false);
					}
				}
			}
		}
	}
	/// <summary>
	/// Handles DirectCast with the same two-argument parsing as ConvertCType but with no special
	/// cases. isDirectCast true stops ReplaceWithCast from adding System.Convert.ToInt32 for enum
	/// targets.
	/// </summary>
	public static void ConvertDirectCast(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		int argPos = -1;
		while ((argPos = _g1575._g1617(code, "DirectCast", argPos + 1, true)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, argPos + "DirectCast".Length) == '(')
			{
				int argOpenParen = argPos + "DirectCast".Length;
				int argCloseParen = _g290._g295(code, argOpenParen);
				string args = _g290._g292(code, argOpenParen, argCloseParen);
				if (args.Length == 0)
					continue;
				List<string> argPieces = _g1575.Copyright_LorriVik_g1611(args, ',');
				if (argPieces.Count != 2)
					continue;
				string variable = argPieces[0].Trim();
				string castType = argPieces[1].Trim();
				ReplaceWithCast(ref code, castType, variable, argPos, argCloseParen, false, true);
			}
		}
	}
	/// <summary>
	/// Inserts "(castType)" in front of the value assigned at index. Nothing happens unless
	/// typeName is non-empty, index is inside the code, _g1575._g1630 finds '=' there, and the '='
	/// is not part of "==".
	/// </summary>
	public static void InsertCastBeforeAssignedValue(ref string code, string typeName, int dimensionCount, string castType, int index)
	{
		if (typeName.Length > 0 && index < code.Length && _g1575._g1630(code, index) == '=')
		{
			int eqIndex = code.IndexOf('=', index);
			if (_g1575._g1630(code, eqIndex + 1) != '=')
			{
				string leftOp = _g1208._g1273(code, eqIndex, ElvaLin_g1206.None).Trim();
				if (leftOp.Length > 0)
				{
					// Although named leftOp, the operand is searched for from eqIndex onward, so
					// it is the text after '='. Example: "x = y" with index 2 gives "x = (T)y".
					int leftOpIndex = _g558._g569(code, leftOp, eqIndex);
					int varEndIndex = leftOpIndex + leftOp.Length;
					// When the text after the value starts with _g1687._g1690 and a space, no cast
					// is inserted.
					if (_g1575.Copyright_LorriVik_g1591(code, varEndIndex, _g1687._g1690 + " ", true, true))
						return;
					string type, arrayBrackets, varName;
					if (_g1442._g144(leftOp, out type, out arrayBrackets, out varName) && varName.Length == 0)
					{
						int arrayDimensionsCount = arrayBrackets.Length > 0 ? _g780._g789(arrayBrackets) : 0;
						// The cast is added only when the value's dimension count matches
						// dimensionCount and _g1442._g1545 accepts the value type against
						// typeName.
						if (arrayDimensionsCount == dimensionCount)
						{
							if (_g1442._g1545(type, typeName))
							{
								code = code.Insert(leftOpIndex, "(" + castType + ")");
								return;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Converts the operand expression, which occupies startIndex to endIndex, to the type of the
	/// operand on the other side of a comparison or assignment. It returns true after rewriting,
	/// with both indexes updated. The operator after the operand is tried first, then an '=' before
	/// it. The _g3264 flag or the _g2619 option turns the method off.
	/// </summary>
	public static bool ConvertComparedOperand(ref string code, string expression, ref int startIndex, ref int endIndex)
	{
		if (_g3264.Copyright_LorriVik_g3271)
			return false;
		if (Options.Copyright_LorriVik_g2561._g2619)
			return false;
		if (endIndex < code.Length)
		{
			char ch = _g1575._g1630(code, endIndex);
			// A following '.', '[' or '(' means the operand is only part of a larger expression,
			// so it is left alone. The same holds for a following "as " or a ')' just before the
			// operand.
			if (ch == '.' || ch == '[' || ch == '(')
				return false;
			if (_g1575.Copyright_LorriVik_g1591(code, endIndex, "as ", true, true))
				return false;
			if (startIndex > 0 && _g1575._g1632(code, startIndex - 1) == ')')
				return false;
			string opString;
			// "<>" is tested before "<=" and "<", and ">=" before ">", so longer operators win.
			if (ch == '=' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "==", true, true))
				opString = "==";
			else if (ch == '!' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "!=", true, true))
				opString = "!=";
			else if (ch == '<' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "<>", true, true))
				opString = "<>";
			else if (ch == '<' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "<=", true, true))
				opString = "<=";
			else if (ch == '<')
				opString = "<";
			else if (ch == '>' && _g1575.Copyright_LorriVik_g1591(code, endIndex, ">=", true, true))
				opString = ">=";
			else if (ch == '>')
				opString = ">";
			else
				opString = "";
			if (opString.Length > 0)
			{
				int opStringIndex = code.IndexOf(ch, endIndex);
				// The right operand is read from the last character of the operator. For "=="
				// found at 5, reading starts from 6.
				string rightOperand = _g1208._g1273(code, opStringIndex + opString.Length - 1, ElvaLin_g1206.None).Trim();
				string type, arrayBrackets, varName;
				if (_g1442._g144(rightOperand, out type, out arrayBrackets, out varName, true, false))
				{
					_g335 rightOperandType = _g1442._g1505(type);
					if (rightOperandType != _g335.None)
					{
						string newAssignedVarStr;
						bool newAssignedVarStrIsChanged;
						newAssignedVarStr = ConvertExpressionToType(expression, type + arrayBrackets + varName, rightOperandType, out newAssignedVarStrIsChanged);
						if (newAssignedVarStrIsChanged)
						{
							code = _g558._g563(code, startIndex, expression.Length, newAssignedVarStr);
							// startIndex is moved to where expression is found again from the old
							// start. For "x == y" converted with Int and the option off, the text
							// becomes "System.Convert.ToInt32(x) == y", and x is now at 23 with
							// endIndex 24.
							startIndex = _g1575._g1617(code, expression, startIndex, true);
							endIndex = startIndex + expression.Length;
							return true;
						}
					}
				}
			}
		}
		if (startIndex > 0)
		{
			bool castIsNotRequired = false;
			int opStringIndex = -1;
			// When '=' comes right before the operand, a preceding '=' or '!' makes it a "==" or
			// "!=" comparison. A lone '=' is an assignment, and there the conversion is tried for
			// any left type.
			if (_g1575._g1632(code, startIndex - 1) == '=')
			{
				int lastIndexOfEquals = code.LastIndexOf('=', startIndex - 1);
				if (code[lastIndexOfEquals - 1] == '=' || code[lastIndexOfEquals - 1] == '!')
				{
					opStringIndex = lastIndexOfEquals - 1;
					castIsNotRequired = false;
				}
				else
				{
					opStringIndex = lastIndexOfEquals;
					castIsNotRequired = true;
				}
			}
			if (opStringIndex > -1)
			{
				char ch = _g1575._g1630(code, endIndex);
				// An operand that is itself followed by a comparison character is left for the
				// other branch, so no conversion is made here.
				if (ch == '=' || ch == '!' || ch == '<' || ch == '>')
					return false;
				string type, arrayBrackets, varName;
				if (_g1442._g144(_g1208._g1272(code, opStringIndex, ElvaLin_g1206.None).Trim(), out type, out arrayBrackets, out varName, true, false))
				{
					_g335 leftOpType = _g1442._g1505(type);
					// For "==" and "!=" the conversion is made only when the left type is known
					// and is not String.
					if (castIsNotRequired || (leftOpType != _g335.None && leftOpType != _g335.String))
					{
						string newAssignedVarStr;
						bool newAssignedVarStrIsChanged;
						newAssignedVarStr = ConvertExpressionToType(expression, type + arrayBrackets + varName, leftOpType, out newAssignedVarStrIsChanged);
						if (newAssignedVarStrIsChanged)
						{
							code = _g558._g563(code, startIndex, expression.Length, newAssignedVarStr);
							startIndex = _g1575._g1617(code, expression, startIndex, true);
							endIndex = startIndex + expression.Length;
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Prefixes the operand at startIndex to endIndex with "(int)" when a neighbouring operator
	/// needs an integer. It returns true and shifts both indexes by 5. A following '.' blocks this.
	/// Example: "a + b" with b at 4 gives "a + (int)b", startIndex 9, endIndex 10.
	/// </summary>
	public static bool InsertIntCast(ref string code, ref int startIndex, ref int endIndex)
	{
		if (endIndex < code.Length && code[endIndex] == '.')
			return false;
		if (startIndex > 0)
		{
			char prevChar = _g1575._g1632(code, startIndex - 1);
			bool opOrCompRequiresCast = false;
			bool assignExprRequiresCast = false;
			int newNextNonSpaceChIndex = -1;
			// For an operand wrapped as "(b)" or "(b |...", the check moves to the character
			// before that '('. If that parenthesis has a match, the cast goes in front of it
			// instead of in front of the operand.
			if (prevChar == '(' && endIndex < code.Length)
			{
				char nextChar = _g1575._g1630(code, endIndex);
				if (nextChar == ')' || nextChar == '|' || nextChar == '&' || nextChar == '^' || nextChar == '+' || nextChar == '-')
				{
		//prevChar is an opening parenthesis: look at the character before it
					int prevOpenParen = code.LastIndexOf('(', startIndex - 1);
					if (prevOpenParen > 0)
					{
						prevChar = _g1575._g1632(code, prevOpenParen - 1);
						int prevCloseParen = _g290._g295(code, prevOpenParen);
						if (prevCloseParen > -1)
							newNextNonSpaceChIndex = prevOpenParen;
					}
				}
			}
			// Single '|', '&' or '^' operators, never "||" or "&&", need the cast when
			// _g1442._g1490 accepts the operand on their other side.
			if (prevChar == '|' && _g1575._g1592(code, startIndex - 1, "||", true, true) == false)
			{
				int prevOpIndex = code.LastIndexOf('|', startIndex - 1);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1272(code, prevOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (prevChar == '&' && _g1575._g1592(code, startIndex - 1, "&&", true, true) == false)
			{
				int prevOpIndex = code.LastIndexOf('&', startIndex - 1);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1272(code, prevOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (prevChar == '^')
			{
				int prevOpIndex = code.LastIndexOf('^', startIndex - 1);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1272(code, prevOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (prevChar == '~')
			{
				// For '~', the text before it is trimmed of spaces and a trailing '('. The bitwise
				// operator then found there decides, using the operand before that operator.
				int prevOpIndex = code.LastIndexOf('~', startIndex - 1);
				string prevStr = code.Substring(0, prevOpIndex).TrimEnd();
				if (prevStr.EndsWith('('))
					prevStr = prevStr.TrimEnd('(', ' ');
				if (prevStr.EndsWith('&') || prevStr.EndsWith('|') || prevStr.EndsWith('^'))
				{
					opOrCompRequiresCast = _g1442._g1490(_g1208._g1272(prevStr, prevStr.Length - 1, ElvaLin_g1206.None).Trim());
				}
			}
			else if (prevChar == '=')
			{
				string beforeEqualsStr = code.Substring(0, startIndex).TrimEnd();
				// After "==" or "!=", the cast is needed when the other operand passes _g1490. It
				// is also needed when, after _g1208._g1283, that operand splits into more than one
				// piece at '+' or '-'.
				if (_g558._g567(beforeEqualsStr, "==") || _g558._g567(beforeEqualsStr, "!="))
				{
					int textBeforeEquals = code.LastIndexOf('=', startIndex - 1) - 1;
					string leftOperandOfEquals = _g1208._g1272(code, textBeforeEquals, ElvaLin_g1206.None).Trim();
					if (leftOperandOfEquals.Length > 0)
					{
						assignExprRequiresCast = _g1442._g1490(leftOperandOfEquals);
						if (assignExprRequiresCast == false)
						{
							leftOperandOfEquals = _g1208._g1283(leftOperandOfEquals);
							if (_g1575.Copyright_LorriVik_g1611(leftOperandOfEquals, '+').Count > 1 || _g1575.Copyright_LorriVik_g1611(leftOperandOfEquals, '-').Count > 1)
								assignExprRequiresCast = true;
						}
					}
				}
			}
			// An arithmetic '+', '-', '/' or '\' before the operand always adds the cast. The
			// index shift of 5 holds even when the cast goes at the earlier parenthesis, because
			// that parenthesis is still before the operand.
			if (opOrCompRequiresCast || assignExprRequiresCast || prevChar == '+' || prevChar == '-' || prevChar == '/' || prevChar == '\\')
			{
				if (newNextNonSpaceChIndex > -1)
					code = code.Insert(newNextNonSpaceChIndex, "(int)");
				else
					code = code.Insert(startIndex, "(int)");
				startIndex = startIndex + "(int)".Length;
				endIndex = endIndex + "(int)".Length;
				return true;
			}
		}
		if (endIndex < code.Length)
		{
			char nextChar = _g1575._g1630(code, endIndex);
			bool opOrCompRequiresCast = false;
			bool assignExprRequiresCast = false;
			if (nextChar == '|' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "||", true, true) == false)
			{
				int nextOpIndex = code.IndexOf('|', endIndex);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1273(code, nextOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (nextChar == '&' && _g1575.Copyright_LorriVik_g1591(code, endIndex, "&&", true, true) == false)
			{
				int nextOpIndex = code.IndexOf('&', endIndex);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1273(code, nextOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (nextChar == '^')
			{
				int nextOpIndex = code.IndexOf('^', endIndex);
				opOrCompRequiresCast = _g1442._g1490(_g1208._g1273(code, nextOpIndex, ElvaLin_g1206.None).Trim());
			}
			else if (nextChar == '=')
			{
				string afterEqualsStr = code.Substring(endIndex).TrimStart();
				if (_g558._g565(afterEqualsStr, "==") || _g558._g565(afterEqualsStr, "!="))
				{
					int textAfterEquals = code.IndexOf('=', endIndex) + 1;
					string rightOperandOfEquals = _g1208._g1273(code, textAfterEquals, ElvaLin_g1206.None).Trim();
					if (rightOperandOfEquals.Length > 0)
					{
						assignExprRequiresCast = _g1442._g1490(rightOperandOfEquals);
						if (assignExprRequiresCast == false)
						{
							rightOperandOfEquals = _g1208._g1283(rightOperandOfEquals);
							if (_g1575.Copyright_LorriVik_g1611(rightOperandOfEquals, '+').Count > 1 || _g1575.Copyright_LorriVik_g1611(rightOperandOfEquals, '-').Count > 1)
								assignExprRequiresCast = true;
						}
					}
				}
			}
			if (opOrCompRequiresCast || assignExprRequiresCast || nextChar == '+' || nextChar == '-' || nextChar == '/' || nextChar == '\\')
			{
				// The following operator adds the cast only if "(int)" does not already come right
				// before the operand.
				if (startIndex <= 0 || _g1575._g1592(code, startIndex - 1, "(int)", true, true) == false)
				{ //not required if already exists
					code = code.Insert(startIndex, "(int)");
					startIndex = startIndex + "(int)".Length;
					endIndex = endIndex + "(int)".Length;
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Rewrites "TryCast(v, T)" as "v as T", parenthesised when a '.' follows. An unmatched
	/// parenthesis, an empty argument list or a count other than two stops the whole method, so
	/// later TryCast calls stay as they are.
	/// </summary>
	public static void ConvertTryCast(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		int argPos = -1;
		while ((argPos = _g1575._g1617(code, "TryCast", argPos + 1, true)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, argPos + "TryCast".Length) == '(')
			{
				int OpenParenPos = argPos + "TryCast".Length;
				int CloseParenPos = _g290._g295(code, OpenParenPos);
				if (CloseParenPos == -1)
					return;
				string args = _g290._g292(code, OpenParenPos, CloseParenPos);
				if (args.Length == 0)
					return;
				List<string> argPieces = _g1575.Copyright_LorriVik_g1611(args, ',');
				if (argPieces.Count != 2)
					return;
				string castType = argPieces[1].Trim();
				string localDeclarationCode;
				GenericTypeOfUtil.Copyright_LorriVik_g2171(ref castType, out localDeclarationCode, false, -1, -1);
				if (castType.EndsWith(')'))
				{
					// For a type ending in ')', the matching '(' is found from the last character,
					// and ArrayFunctions._g2012 is applied to the type at that position.
					int openParen = _g290.ElvaLin_g301(castType, castType.Length - 1);
					if (openParen > -1)
						ArrayFunctions._g2012(ref castType, openParen);
				}
				string asExpression = argPieces[0].Trim() + " as " + castType;
				if (_g1575._g1630(code, CloseParenPos + 1) == '.')
					code = _g558._g563(code, argPos, 1 + CloseParenPos - argPos, "(" + asExpression + ")");
				else
					code = _g558._g563(code, argPos, 1 + CloseParenPos - argPos, asExpression);
			}
		}
	}
	/// <summary>
	/// Replaces startIndex through closeParenIndex with a C# cast of argument to castType. Example:
	/// castType "Foo" and argument "x" give "((Foo)x)" when followed by ';'. They give "(Foo)x" at
	/// the end of the code or before ',', ')', ']', '=' or '!'.
	/// </summary>
	private static void ReplaceWithCast(ref string code, string castType, string argument, int startIndex, int closeParenIndex, bool castTypeIsChanged, bool isDirectCast)
	{
		GenericTypeOfUtil._g2170(ref castType);
		string typeArgs;
		// A '(' in the type splits it: the part from '(' is converted by _g1208 into typeArgs, and
		// the part before it becomes castType. Tuple types rebuilt by ConvertCType skip this
		// because castTypeIsChanged is true.
		if (castType.IndexOf('(') > -1 && castTypeIsChanged == false)
		{ //typecast to array type
			int parenIndex = castType.IndexOf('(');
			typeArgs = _g1208.Copyright_LorriVik_g1286(castType.Substring(parenIndex));
			castType = castType.Substring(0, parenIndex).Trim();
		}
		else
			typeArgs = "";
		bool castRequiresParentheses = true;
		bool isNumberLiteralToConvert = false;
		bool castIsAtEnd;
		if (closeParenIndex == code.Length - 1)
		{ //the cast is at the end of the code
			castRequiresParentheses = false;
			castIsAtEnd = true;
		}
		else
		{
			castIsAtEnd = false;
			char nextChar = _g1575._g1630(code, closeParenIndex + 1);
			if (nextChar == ',' || nextChar == ')' || nextChar == ']' || nextChar == '=' || nextChar == '!')
				castRequiresParentheses = false;
		}
		// A leading _g1687._g1689 followed by a space is stripped from the argument before it is
		// cast.
		if (_g1575.Copyright_LorriVik_g1591(argument, 0, _g1687._g1689 + " ", false, true))
		{
			argument = argument.Substring(_g1687._g1689.Length + 1);
		}
		bool convertToInt32RequiredBeforeCast = false;
		if (_g1208._g1284(argument))
		{
			// For targets that pass the _g135 check, a String or Object argument is cast as
			// "(T)System.Convert.ToInt32(arg)". Arguments that already start with Enum.Parse or
			// System.Enum.Parse are cast directly.
			if (!isDirectCast && Copyright_LorriVik_g741._g135(castType))
			{ //enum cast of a string or object value requires conversion to int first
				string argTypeReady;
				_g335 argTypeId;
				argTypeReady = _g1442._g1150(argument, false);
				if (argTypeReady.Length > 0)
				{
					argTypeId = _g1442._g1505(argTypeReady);
					if (argTypeId == _g335.String || argTypeId == _g335.Object)
					{
						if (_g558._g565(argument, "System.Enum.Parse") == false && _g558._g565(argument, "Enum.Parse") == false)
						{
							convertToInt32RequiredBeforeCast = true;
						}
					}
				}
			}
			isNumberLiteralToConvert = true;
		}
		else if (Copyright_LorriVik_g741._g135(castType))
		{
			// A negative argument is parenthesised, as "(T)(-1)". In C#, "(T)-1" with a type name
			// that is not a keyword parses as a subtraction.
			if (argument.StartsWith('-'))
				isNumberLiteralToConvert = true;
			else if (!isDirectCast)
			{ //enum cast of a string or object value requires conversion to int first
				_g335 argTypeId = _g1442._g1505(_g1442._g1150(argument, false));
				if (argTypeId == _g335.String || argTypeId == _g335.Object)
				{
					if (_g558._g565(argument, "System.Enum.Parse") == false && _g558._g565(argument, "Enum.Parse") == false)
					{
						convertToInt32RequiredBeforeCast = true;
						isNumberLiteralToConvert = true;
					}
				}
			}
		}
		string newArgument = "";
		if (castRequiresParentheses)
			newArgument = "(";
		newArgument = newArgument + "(" + castType + typeArgs + ")";
		if (convertToInt32RequiredBeforeCast)
			newArgument += "System.Convert.ToInt32";
		if (isNumberLiteralToConvert)
			newArgument = newArgument + "(" + argument + ")";
		else
			newArgument += argument;
		if (castRequiresParentheses)
			newArgument += ")";
		if (!castIsAtEnd)
		{
			// Before the splice, one parenthesis is removed at the next '(' after the cast. This
			// happens when the type with its generic argument count passes _g130, or when typeArgs
			// were split off, and only if _g1600 rejects the gap text against " )". The removed
			// character lies after closeParenIndex, so the splice indexes stay valid.
			int argOpen = _g1575._g1614(code, '(', closeParenIndex + 1);
			if (argOpen > -1)
			{
				string argLeadingSpaces = code.Substring(closeParenIndex, argOpen - closeParenIndex);
				if (_g1575._g1600(argLeadingSpaces, " )") == false)
				{
					string castTypeNoTypeArgs;
					int typeArgCount;
					int argGenericTypeArgStartIndex = castType.IndexOf('<');
					if (argGenericTypeArgStartIndex > -1)
					{
						castTypeNoTypeArgs = castType.Substring(0, argGenericTypeArgStartIndex).TrimEnd();
						if (_g290._g313(castType, argGenericTypeArgStartIndex) > -1)
						{
							string genericTypeArgSt = castType.Substring(argGenericTypeArgStartIndex);
							typeArgCount = genericTypeArgSt.Length > 0 ? _g780._g789(genericTypeArgSt) : 0;
						}
						else
							typeArgCount = 0;
					}
					else
					{
						typeArgCount = 0;
						castTypeNoTypeArgs = castType;
					}
					if (Copyright_LorriVik_g741._g130(castTypeNoTypeArgs, typeArgCount) || typeArgs.Length > 0)
					{
						ArrayFunctions._g2012(ref code, argOpen, 1); //remove redundant parentheses
					}
				}
			}
		}
		code = _g558._g563(code, startIndex, 1 + closeParenIndex - startIndex, newArgument);
	}
	/// <summary>
	/// Prepares CType and DirectCast calls, in that order. Redundant parentheses around a call that
	/// is followed by '.', '[' or '(' are removed. Then the type argument, with '[' and ']' turned
	/// into '(' and ')', is split and handed to _g2468._g2512, along with the code and position
	/// indexes by ref.
	/// </summary>
	public static void ConvertCastArguments(ref string code)
	{
		if (code.IndexOf('(') == -1)
			return;
		foreach (string conversion in new string[]{"CType", "DirectCast"})
		{
			int argPos = -1;
			while ((argPos = _g1575._g1617(code, conversion, argPos + 1, true)) > -1)
			{
				if (AppCore._g43)
					return;
				if (_g1575._g1630(code, argPos + conversion.Length) == '(')
				{
		//remove redundant parentheses directly enclosing the conversion
					if (argPos > 0 && _g1575._g1632(code, argPos - 1) == '(')
					{
						int innerOpenParen = code.IndexOf('(', argPos);
						int innerCloseParen = _g290._g295(code, innerOpenParen);
						if (innerCloseParen > -1)
						{
							int outerOpenParen = code.LastIndexOf('(', argPos);
							int outerCloseParen = _g290._g295(code, outerOpenParen);
							// The outer pair is removed only when it closes right after the inner
							// call. For example, "= (CType(o, T)).Name" becomes "= CType(o,
							// T).Name". The char before the outer '(' must not pass the _g798
							// check and must not be a digit, ')' or '>'.
							if (outerCloseParen == innerCloseParen + 1)
							{
								char ch = _g1575._g1630(code, outerCloseParen + 1);
								if (ch == '.' || ch == '[' || ch == '(')
								{
									char prevChar = _g1575._g1632(code, outerOpenParen - 1);
									if (_g798.ElvaLin_g801(prevChar) == false && char.IsDigit(prevChar) == false && prevChar != ')' && prevChar != '>')
									{
										// The outer ')' is removed first so the outer '(' index
										// stays valid. argPos then drops by one because a
										// character before it was removed.
										code = code.Remove(outerCloseParen, 1);
										code = code.Remove(outerOpenParen, 1);
										argPos--;
									}
								}
							}
						}
					}
					int argOpenParen = code.IndexOf('(', argPos);
					int argCloseParen = _g290._g295(code, argOpenParen);
					// An unmatched call, or one whose ')' is the last character, ends the search
					// for the current keyword. The next keyword is still processed.
					if (argCloseParen == -1 || argCloseParen == code.Length - 1)
						break;
					int CharsAfterArgClose = argCloseParen + 1;
					string args = _g290._g292(code, argOpenParen, argCloseParen);
					if (args.Length == 0)
						continue;
					List<string> argPieces = _g1575.Copyright_LorriVik_g1611(args, ',');
					if (argPieces.Count != 2)
						continue;
					string type, arrayBrackets, varName;
					_g1208.Copyright_LorriVik_g1251(_g1575._g1608(_g1575._g1608(argPieces[1].Trim(), "[", "(", true, true), "]", ")", true, true), out type, out arrayBrackets, out varName);
					_g1840._g1847(ref arrayBrackets, ref varName);
					bool success;
					_g2468._g2512(new _g2468(_g1989.Copyright_LorriVik_g2001(type), arrayBrackets, varName, false, new _g492(), false), ref code, ref argPos, ref CharsAfterArgClose, out success);
				}
			}
		}
	}
}
