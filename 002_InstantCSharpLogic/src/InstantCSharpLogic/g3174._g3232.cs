/*
 * Rewrites calls into the Visual Basic runtime helpers (Conversion, Interaction, Information and
 * Strings) found in a C# code string into plain .NET or C# forms, editing the string in place
 * through a ref parameter. Each converter finds one qualified name and checks that a '(' follows
 * it. It then locates the matching close parenthesis, breaks the arguments at ',', and rewrites
 * only when the argument count fits. The Conversion and Information converters walk matches left
 * to right, while the Strings formatters walk right to left, and each search loop returns early
 * when AppCore._g43 is set. _g3243 and _g3245 fix the order in which the Interaction and
 * Information steps run, and MsgBox conversion depends on the UseWindowsFormsMsgBox and
 * UseWpfMsgBox properties, which read project and option state.
 */
using System;
using System.Collections.Generic;

internal static partial class _g3174
{
	#region Microsoft.VisualBasic.Conversion

	/// <summary>
	/// Rewrites each single-argument Conversion.Int(x) as System.Math.Floor, wrapped in conversions
	/// chosen from the argument's type. Example with outer method N and inner conversion E:
	/// inserting ')' at closeParen gives Int(x)), the argument span becomes E(x), and the name
	/// becomes N(System.Math.Floor, yielding N(System.Math.Floor(E(x))). The edits go right to left
	/// (close paren, argument, name) so the earlier offsets stay valid.
	/// </summary>
	private static void ConvertInt(ref string code)
	{
		// Microsoft.VisualBasic.Conversion.Int()
		if (code.Length < "Microsoft.VisualBasic.Conversion.Int".Length)
			return;
		int index = -1;
		// index starts at -1 so the first search begins at 0; each later search starts one past
		// the previous match, which also steps past a match left unchanged.
		while ((index = _g1575._g1617(code, "Microsoft.VisualBasic.Conversion.Int", index + 1, false)) > -1)
		{
			// When AppCore._g43 is set the method stops at once, keeping any rewrites already made
			// in code.
			if (AppCore._g43)
				return;
			// Only a name followed by '(' is treated as a call; a bare reference is left alone.
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Conversion.Int".Length) == '(')
			{
				int openParen = code.IndexOf('(', index);
				int closeParen = _g290._g295(code, openParen);
				if (closeParen > -1)
				{
					// Skipped when _g1575._g1592 matches "new" just before the name.
					if (!_g1575._g1592(code, index - 1, "new", true, true))
					{
						string argument = _g290._g292(code, openParen, closeParen);
						if (argument.Length > 0)
						{
							// Only single-argument calls are rewritten; an argument that breaks
							// into several parts at ',' leaves the call as it is.
							if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count == 1)
							{
								string newCast = "";
								string endFunc = "";
								string typeName, secondaryInfo, tertiaryInfo;
								if (!_g1442._g144(argument, out typeName, out secondaryInfo, out tertiaryInfo, false, false))
								{
									// better safe than sorry
									endFunc = "System.Convert.ToDouble";
									newCast = "System.Convert.ToInt32";
								}
								else
								{
									_g335 dataType = _g1442._g1505(typeName);

									// For Double and Decimal both conversions stay empty, so only
									// the name is replaced with System.Math.Floor.
									if (dataType != _g335.Double && dataType != _g335.Decimal)
									{
										_g335 innerType;
										_g335 outerType;
										// innerType is what the argument is converted to before
										// Floor, outerType what Floor's result is converted back
										// to; None means no conversion on that side. Byte and
										// SByte come back as Short, unsigned types as the next
										// wider signed type (UnsignedLong as Decimal), and String
										// goes in as Double with no outer conversion.
										switch (dataType)
										{
											case _g335.Int: case _g335.Long: case _g335.Short:
												innerType = _g335.Double;
												outerType = dataType;
												break;
											// Float gets no inner conversion, so the result is
											// Floor wrapped only in Float's conversion method.
											case _g335.Float:
												innerType = _g335.None;
												outerType = dataType;
												break;
											case _g335.Byte: case _g335.SByte:
												innerType = _g335.Double;
												outerType = _g335.Short;
												break;
											case _g335.UnsignedShort:
												innerType = _g335.Double;
												outerType = _g335.Int;
												break;
											case _g335.UnsignedInt:
												innerType = _g335.Double;
												outerType = _g335.Long;
												break;
											case _g335.UnsignedLong:
												innerType = _g335.Double;
												outerType = _g335.Decimal;
												break;
											case _g335.String:
												innerType = _g335.Double;
												outerType = _g335.None;
												break;
											case _g335.Object:
												innerType = _g335.Double;
												outerType = _g335.Int;
												break;
											default:
												innerType = _g335.Double;
												outerType = _g335.None;
												break;
										}

										if (innerType != _g335.None)
										{
											// When _g1442._g1500 holds for the type, the inner
											// Double conversion is written as a cast built from
											// _g1442._g1509, recognised below by its leading '(';
											// otherwise the CastConversions method name is used.
											if (innerType == _g335.Double && _g1442._g1500(dataType))
												endFunc = "(" + _g1442._g1509(innerType) + ")";
											else
												endFunc = CastConversions.GetConversionMethod(innerType);
										}

										if (outerType != _g335.None)
											newCast = CastConversions.GetConversionMethod(outerType);
									}
								}

								// This ')' closes the outer conversion that is opened later at the
								// name; it goes in first, at closeParen, because the next two
								// edits lie at or before that position.
								if (newCast.Length > 0)
									code = code.Insert(closeParen, ")");

								if (endFunc.Length > 0)
								{
									if (endFunc.StartsWith("(", StringComparison.Ordinal))
									{
										// A cast is followed by the argument in its own
										// parentheses when _g1208._g1284(argument) holds, and
										// otherwise is placed directly before it.
										if (_g1208._g1284(argument))
											code = _g558._g563(code, openParen + 1, closeParen - openParen - 1, endFunc + "(" + argument + ")");
										else
											code = _g558._g563(code, openParen + 1, closeParen - openParen - 1, endFunc + argument);
									}
									else
									{
										code = _g558._g563(code, openParen + 1, closeParen - openParen - 1, endFunc + "(" + argument + ")");
									}
								}

								// Replacing the name last keeps openParen and closeParen valid for
								// the edits above, since both lie after index.
								if (newCast.Length > 0)
								{
									code = _g558._g563(code, index, "Microsoft.VisualBasic.Conversion.Int".Length, newCast + "(System.Math.Floor");
								}
								else
								{
									code = _g558._g563(code, index, "Microsoft.VisualBasic.Conversion.Int".Length, "System.Math.Floor");
								}
							}
						}
					}
				}
				else
				{
					// An unmatched parenthesis stops the search, so later occurrences are not
					// tried.
					break;
				}
			}
		}
	}

	/// <summary>
	/// Rewrites single-argument Conversion.Fix calls by putting "(int)" in place of the qualified
	/// name, so Fix(x) becomes (int)(x) and the original parentheses remain as the cast's operand.
	/// Unlike ConvertInt, there is no check for a preceding "new" and no type lookup.
	/// </summary>
	private static void ConvertFix(ref string code)
	{
		// Microsoft.VisualBasic.Conversion.Fix()
		if (code.Length < "Microsoft.VisualBasic.Conversion.Fix".Length)
			return;
		int index = -1;
		while ((index = _g1575._g1617(code, "Microsoft.VisualBasic.Conversion.Fix", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Conversion.Fix".Length) == '(')
			{
				int openParen = code.IndexOf('(', index);
				int closeParen = _g290._g295(code, openParen);
				if (closeParen > -1)
				{
					string argument = _g290._g292(code, openParen, closeParen);
					if (argument.Length > 0)
					{
						if (_g1575.Copyright_LorriVik_g1611(argument, ',', false).Count == 1)
						{
							code = _g558._g563(code, index, "Microsoft.VisualBasic.Conversion.Fix".Length, "(int)");
						}
					}
				}
				else
				{
					break;
				}
			}
		}
	}
	#endregion

	#region Microsoft.VisualBasic.Interaction
	/// <summary>
	/// Runs the Interaction steps in a set order: PrepareInteractionCalls first, then the other
	/// Interaction functions, MsgBox only when mode is MethodLogic, and IIf last.
	/// </summary>
	private static void _g3243(ref string code, Copyright_LorriVik_g3066 mode)
	{
		PrepareInteractionCalls(ref code);
		ConvertInteractionFunctions(ref code);
		if (mode == Copyright_LorriVik_g3066.MethodLogic)
			ConvertMsgBox(ref code);

		ConvertIIf(ref code);
	}

	/// <summary>
	/// Replaces the name of each IIf call that has exactly three arguments with _g1687._g1750 and
	/// keeps the argument list. When the call opens the statement, a "bool iifResult = "
	/// declaration is first put in front of it.
	/// </summary>
	private static void ConvertIIf(ref string code)
	{
		// Microsoft.VisualBasic.Interaction.IIf()
		if (code.IndexOf('.') == -1)
			return;

		// Together with the '.' test, this returns before any search when the string cannot hold a
		// qualified call.
		if (code.IndexOf('(') == -1)
			return;

		if (code.Length < "Microsoft.VisualBasic.Interaction.IIf".Length)
			return;
		int index = -1;

		// The length test ends the loop once index reaches the last character, so the next search
		// never starts past the end of code.
		while (code.Length > index + 1 && (index = _g1575._g1617(code, "Microsoft.VisualBasic.Interaction.IIf", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Interaction.IIf".Length) == '(')
			{
				// Only whitespace before the name means the call opens the statement. The line is
				// rebuilt from the prefix _g1575 returns for code, the declaration and the trimmed
				// text, and index is advanced by the declaration's length.
				if (index == 0 || string.IsNullOrWhiteSpace(code.Substring(0, index)))
				{
					code = _g1575.Copyright_LorriVik_g1586(code) + "bool iifResult = " + code.TrimStart();
					index += "bool iifResult = ".Length;
				}

				int start = index + "Microsoft.VisualBasic.Interaction.IIf".Length;
				string arguments = _g290._g292(code, start);

				if (arguments.Length == 0)
					continue;

				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				// Calls without exactly three parts at ',' are skipped, and the search goes on
				// from index + 1.
				if (parameters.Count != 3)
					continue;

				// Only the qualified name is replaced; the condition and both values stay in their
				// parentheses after _g1687._g1750.
				code = _g558._g563(code, index, "Microsoft.VisualBasic.Interaction.IIf".Length, _g1687._g1750);
			}
		}
	}

	#endregion

	#region Microsoft.VisualBasic.Information
	/// <summary>
	/// Runs the Information conversions on one code string. Err usage is checked as soon as a '.'
	/// is present, even without parentheses, while the rest need a '('. The type-check and
	/// type-name conversions run only when their options are set, and UBound and LBound come last.
	/// </summary>
	private static void _g3245(ref string code)
	{
		if (code.IndexOf('.') == -1)
			return;

		CheckErrUsage(code);

		if (code.IndexOf('(') == -1)
			return;

		ConvertIsNothing(ref code);
		ConvertMiscInformationFunctions(ref code);

		if (Options.Copyright_LorriVik_g2561.ConvertIsNumericFunction)
			ConvertTypeCheckFunctions(ref code);

		if (Options.Copyright_LorriVik_g2561.ConvertInformationTypeNames)
			ConvertTypeNameFunctions(ref code);

		ConvertUBound(ref code);
		ConvertLBound(ref code);
	}

	/// <summary>
	/// Only records usage: when "Information.Err" appears anywhere in code,
	/// _g367.CallToVBErrFunction is passed to _g908. code itself is never changed, so it is not
	/// taken by ref.
	/// </summary>
	private static void CheckErrUsage(string code)
	{
		// Information.Err() properties and methods
		if (_g1575.Copyright_LorriVik_g1616(code, "Information.Err", 0, false) > -1)
			Copyright_LorriVik_g886._g908(_g367.CallToVBErrFunction);
	}


	/// <summary>
	/// Turns UBound(arr) into arr.GetUpperBound(0) and UBound(arr, d) into arr.GetUpperBound(D),
	/// where D is d after _g962._g1000. Trace for two arguments: the argument span is first cut to
	/// "arr", giving UBound(arr). The "arr" after the '(' becomes arr.GetUpperBound(D, and removing
	/// the name with its '(' leaves arr.GetUpperBound(D), closed by the call's own ')'.
	/// </summary>
	private static void ConvertUBound(ref string code)
	{
		// Microsoft.VisualBasic.Information.UBound()
		if (code.Length < "Microsoft.VisualBasic.Information.UBound".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = _g1575._g1617(code, "Microsoft.VisualBasic.Information.UBound", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Information.UBound".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.UBound".Length;
				int closeParen = _g290._g295(code, start);
				// An unmatched parenthesis ends the whole method, not just this match.
				if (closeParen == -1)
					return;
				string arguments = _g290._g292(code, start, closeParen);
				if (arguments.Length > 0)
				{
					List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
					string arrayName = parameters[0].Trim();
					string dimension;
					if (parameters.Count == 1)
					{
						// With one argument the first dimension, 0, is used.
						dimension = "0";
					}
					else if (parameters.Count == 2)
					{
						dimension = parameters[1].Trim();
						dimension = _g962._g1000(dimension);
						// Drops the second argument so that only the array name is left between
						// the parentheses for the edit below.
						code = _g558._g563(code, start + 1, closeParen - start - 1, parameters[0].Trim());
					}
					else
					{
						continue;
					}

					// Starts at start + 1, just after the '(', and covers only the trimmed name,
					// so a leading space in the argument is left for the cleanup below.
					code = _g558._g563(code, start + 1, arrayName.Length, arrayName + ".GetUpperBound(" + dimension);
					// Removes the qualified name and its '(' together; the call's original ')' now
					// closes GetUpperBound.
					code = code.Remove(index, "Microsoft.VisualBasic.Information.UBound".Length + "(".Length);
					// These two _g1575._g1608 calls map " )" and "( " to their unspaced forms
					// across the whole of code, not only within this call.
					code = _g1575._g1608(code, " )", ")", true, true);
					code = _g1575._g1608(code, "( ", "(", true, true);
				}
			}
		}
	}


	/// <summary>
	/// Same steps as ConvertUBound, but with GetLowerBound: LBound(arr) becomes
	/// arr.GetLowerBound(0), and a second argument goes through _g962._g1000 first.
	/// </summary>
	private static void ConvertLBound(ref string code)
	{
		// Microsoft.VisualBasic.Information.LBound()
		if (code.Length < "Microsoft.VisualBasic.Information.LBound".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = _g1575._g1617(code, "Microsoft.VisualBasic.Information.LBound", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;

			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Information.LBound".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.LBound".Length;
				int closeParen = _g290._g295(code, start);
				if (closeParen == -1)
					return;
				string arguments = _g290._g292(code, start, closeParen);
				if (arguments.Length > 0)
				{
					List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
					string arrayName = parameters[0].Trim();
					string dimension;
					if (parameters.Count == 1)
					{
						dimension = "0";
					}
					else if (parameters.Count == 2)
					{
						dimension = parameters[1].Trim();
						dimension = _g962._g1000(dimension);
						code = _g558._g563(code, start + 1, closeParen - start - 1, parameters[0].Trim());
					}
					else
					{
						continue;
					}

					code = _g558._g563(code, start + 1, arrayName.Length, arrayName + ".GetLowerBound(" + dimension);
					code = code.Remove(index, "Microsoft.VisualBasic.Information.LBound".Length + "(".Length);
					code = _g1575._g1608(code, " )", ")", true, true);
					code = _g1575._g1608(code, "( ", "(", true, true);
				}
			}
		}
	}


	/// <summary>
	/// Rewrites IsNothing(x) as a comparison of x with _g810._g853, folding in a following == true
	/// or == false and a leading '!'. Example: IsNothing(x) == false first becomes !IsNothing(x)
	/// and then x != followed by _g810._g853. A plain IsNothing(x) becomes x == followed by
	/// _g810._g853.
	/// </summary>
	private static void ConvertIsNothing(ref string code)
	{
		// Microsoft.VisualBasic.Information.IsNothing()
		if (code.Length < "Microsoft.VisualBasic.Information.IsNothing".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = _g1575._g1617(code, "Microsoft.VisualBasic.Information.IsNothing", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Information.IsNothing".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.IsNothing".Length;
				int closeParen = _g290._g295(code, start);
				if (closeParen == -1)
					return;
				string argument = _g290._g292(code, start, closeParen);
				if (argument.Length > 0)
				{
					string comparison;
					// An "== " must follow the close parenthesis before the literal after it is
					// examined, and closeParen + 1 must lie inside code.
					if (closeParen + 1 < code.Length && _g1575.Copyright_LorriVik_g1591(code, closeParen + 1, "== ", true, true))
					{
						int equalsIndex = _g558._g569(code, "==", closeParen + 1);
						if (_g1575.Copyright_LorriVik_g1591(code, equalsIndex + "==".Length, "true", true, true))
						{
							// "== true" adds nothing to the test, so it is removed and the plain
							// == comparison below follows.
							code = code.Remove(equalsIndex, "== true".Length);
						}
						else if (_g1575.Copyright_LorriVik_g1591(code, equalsIndex + "==".Length, "false", true, true))
						{
							// "== false" becomes a '!' before the name. index, start and
							// closeParen each move by one because the insert lies before all
							// three, while the removal lies after them.
							code = code.Remove(equalsIndex, "== false".Length);
							code = code.Insert(index, "!");
							index++;
							start++;
							closeParen++;
						}
					}

					// A '!' found by _g1575._g1632 before the name turns the test into !=. The
					// span replaced runs from that '!' through the close parenthesis, so the
					// negation is absorbed into the comparison.
					if (index > 0 && _g1575._g1632(code, index - 1) == '!')
					{
						comparison = argument + " != " + _g810._g853;
						int notIndex = code.LastIndexOf('!', index - 1);
						code = _g558._g563(code, notIndex, 1 + closeParen - notIndex, comparison);
					}
					else
					{
						comparison = argument + " == " + _g810._g853;
						// Without a negation, the span runs from the name through its close
						// parenthesis.
						code = _g558._g563(code, index, 1 + closeParen - index, comparison);
					}
				}
			}
		}
	}
	#endregion

	#region Microsoft.VisualBasic.Strings
	/// <summary>
	/// Rewrites FormatDateTime(d) and FormatDateTime(d, f) as d.ToString with a format string. A
	/// missing f or GeneralDate gives "G", LongDate "D", ShortDate "d", LongTime "T" and ShortTime
	/// "HH:mm". Example: FormatDateTime(when, DateFormat.LongDate) becomes when.ToString("D"). A
	/// second argument matching none of these leaves the format string empty.
	/// </summary>
	private static void _g3250(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatDateTime()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatDateTime".Length)
			return;
		int index = code.Length;
		// Searching backward from the end with _g1575._g1620 rewrites a call nested in another's
		// arguments before the outer one is read. Edits on the right also never move matches still
		// to be found on the left.
		while (index > 0 && (index = _g1575._g1620(code, "Microsoft.VisualBasic.Strings.FormatDateTime", index - 1, false)) > -1)
		{
			if (AppCore._g43)
				return;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Strings.FormatDateTime".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatDateTime".Length;
				int closeParen = _g290._g295(code, start);
				if (closeParen == -1)
					return;
				string arguments = _g290._g292(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				string firstChar = "";

				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				if (parameters.Count == 1)
				{
					firstChar = "G";
				}
				else if (parameters.Count == 2)
				{
					string format = parameters[1].Trim();

					if (_g558._g567(format, ".GeneralDate"))
						firstChar = "G";
					else if (_g558._g567(format, ".LongDate"))
						firstChar = "D";
					else if (_g558._g567(format, ".ShortDate"))
						firstChar = "d";
					else if (_g558._g567(format, ".LongTime"))
						firstChar = "T";
					else if (_g558._g567(format, ".ShortTime"))
						firstChar = "HH:mm";
				}
				else
				{
					// Three or more arguments leave the call unchanged.
					continue;
				}

				// The whole call, from the name through its close parenthesis, is replaced,
				// including any second argument.
				code = _g558._g563(code, index, 1 + closeParen - index, parameters[0].Trim() + ".ToString(\"" + firstChar + "\")");
			}
		}
	}


	/// <summary>
	/// Rewrites single-argument FormatCurrency(v) as string.Format("{0:C}", v), skipping values for
	/// which _g1442._g1487 holds, and returns whether at least one call was rewritten. It scans
	/// backward like _g3250; an unmatched parenthesis or the AppCore._g43 flag returns false at
	/// once.
	/// </summary>
	private static bool Copyright_LorriVik_g3251(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatCurrency()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatCurrency".Length)
			return false;
		bool converted = false;
		int index = code.Length;
		while (index > 0 && (index = _g1575._g1620(code, "Microsoft.VisualBasic.Strings.FormatCurrency", index - 1, false)) > -1)
		{
			if (AppCore._g43)
				return false;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Strings.FormatCurrency".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatCurrency".Length;
				int closeParen = _g290._g295(code, start);
				if (closeParen == -1)
					return false;
				string arguments = _g290._g292(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				// Calls with more than one argument are left as they are.
				if (parameters.Count == 1)
				{
					string value = parameters[0].Trim();

					if (!_g1442._g1487(value))
					{
						code = _g558._g563(code, index, 1 + closeParen - index, "string.Format(\"{0:C}\", " + value + ")");
						converted = true;
					}
				}
			}
		}
		return converted;
	}


	/// <summary>
	/// Rewrites FormatNumber with one or two arguments as string.Format: FormatNumber(v) gives
	/// {0:N} and FormatNumber(v, 2) gives {0:N2}, with the digits copied into the format. It
	/// returns true when any call was rewritten and scans backward as _g3250 does.
	/// </summary>
	private static bool _g3252(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatNumber()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatNumber".Length)
			return false;
		bool converted = false;

		int index = code.Length;
		while (index > 0 && (index = _g1575._g1620(code, "Microsoft.VisualBasic.Strings.FormatNumber", index - 1, false)) > -1)
		{
			if (AppCore._g43)
				return false;
			if (_g1575._g1630(code, index + "Microsoft.VisualBasic.Strings.FormatNumber".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatNumber".Length;
				int closeParen = _g290._g295(code, start);
				if (closeParen == -1)
					return false;
				string arguments = _g290._g292(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				if (parameters.Count <= 2)
				{
					string value = parameters[0].Trim();

					if (!_g1442._g1487(value))
					{
						string formatString;

						if (parameters.Count == 1)
						{
							formatString = "\"{0:N}\"";
						}
						else
						{
							string digits = parameters[1].Trim();
							// The digits text is pasted into the format string, so a value for
							// which _g962._g967 fails leaves this call unchanged.
							if (!_g962._g967(digits))
								continue;

							formatString = "\"{0:N" + digits + "}\"";
						}

						code = _g558._g563(code, index, 1 + closeParen - index, "string.Format(" + formatString + ", " + value + ")");
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Maps MsgBoxResult members and the matching Constants to the target framework's result enum,
	/// then rewrites the first Interaction.MsgBox call as MessageBox.Show. Example for Windows
	/// Forms: MsgBox("Hi", MsgBoxStyle.YesNo | MsgBoxStyle.Question, "T") becomes
	/// System.Windows.Forms.MessageBox.Show("Hi", "T", MessageBoxButtons.YesNo,
	/// MessageBoxIcon.Question).
	/// </summary>
	private static void ConvertMsgBox(ref string code)
	{
		if (code.IndexOf('.') == -1)
			return;

		// With neither target selected, nothing here applies and code is left unchanged.
		if (!UseWindowsFormsMsgBox && !UseWpfMsgBox)
			return;

		if (code.Length < "Microsoft.VisualBasic".Length || _g558._g569(code, "Microsoft.VisualBasic") == -1)
			return;

		// UseWindowsFormsMsgBox is tested first, so it wins if both properties are true. The WPF
		// result enum gets only OK, Cancel, Yes and No, so the other members stay as they are.
		if (code.Length > "Microsoft.VisualBasic.MsgBoxResult.".Length && _g558._g569(code, "Microsoft.VisualBasic.MsgBoxResult") > -1)
		{
			if (UseWindowsFormsMsgBox)
			{
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.Forms.DialogResult.OK", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Ignore", "System.Windows.Forms.DialogResult.Ignore", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.Forms.DialogResult.Yes", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.Forms.DialogResult.No", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Retry", "System.Windows.Forms.DialogResult.Retry", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Abort", "System.Windows.Forms.DialogResult.Abort", false, false);
			}
			else if (UseWpfMsgBox)
			{
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.MessageBoxResult.OK", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.MessageBoxResult.Cancel", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.MessageBoxResult.Yes", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.MessageBoxResult.No", false, false);
			}
		}

		if (code.Length > "Microsoft.VisualBasic.Constants.".Length && _g558._g569(code, "Microsoft.VisualBasic.Constants") > -1)
		{
			if (UseWindowsFormsMsgBox)
			{
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.Forms.DialogResult.OK", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbIgnore", "System.Windows.Forms.DialogResult.Ignore", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.Forms.DialogResult.Yes", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.Forms.DialogResult.No", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbRetry", "System.Windows.Forms.DialogResult.Retry", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbAbort", "System.Windows.Forms.DialogResult.Abort", false, false);
			}
			else if (UseWpfMsgBox)
			{
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.MessageBoxResult.OK", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.MessageBoxResult.Cancel", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.MessageBoxResult.Yes", false, false);
				code = _g1575._g1608(code, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.MessageBoxResult.No", false, false);
			}
		}

		// Only the first MsgBox call in code is rewritten; there is no loop.
		if (code.Length > "Microsoft.VisualBasic.Interaction.MsgBox(".Length)
		{
			int index = _g1575.Copyright_LorriVik_g1616(code, "Microsoft.VisualBasic.Interaction.MsgBox(", 0, false);
			if (index > -1)
			{
				int openParen = code.IndexOf('(', index);
				string arguments = _g290._g292(code, openParen);

				// Empty argument text leaves the call as it is.
				if (arguments.Length == 0)
					return;

				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				string newArguments = "";

				// One argument is kept as given. With two, string.Empty fills the caption slot so
				// the options land where MessageBox.Show expects them, after text and caption.
				switch (parameters.Count)
				{
					case 1:
						newArguments = parameters[0];
						break;
					case 2:
					{
						string prompt = parameters[0].Trim();
						string buttons = parameters[1].Trim();
						string options;
						if (UseWindowsFormsMsgBox)
							options = GetWindowsFormsMsgBoxOptions(buttons);
						else if (UseWpfMsgBox)
							options = GetWpfMsgBoxOptions(buttons);
						else
							options = "";
						// An empty options string, caused by a flag the option builders do not
						// know, abandons the rewrite and leaves the MsgBox call in place.
						if (options.Length == 0)
							return;
						newArguments = prompt + ", " + "string.Empty" + ", " + options;
						break;
					}
					case 3:
					{
						string prompt = parameters[0].Trim();
						string buttons = parameters[1].Trim();
						string title = parameters[2].Trim();
						// An empty second part gives just prompt and title.
						if (buttons.Length > 0)
						{
							string options;
							if (UseWindowsFormsMsgBox)
								options = GetWindowsFormsMsgBoxOptions(buttons);
							else if (UseWpfMsgBox)
								options = GetWpfMsgBoxOptions(buttons);
							else
								options = "";
							if (options.Length == 0)
								return;
							newArguments = prompt + ", " + title + ", " + options;
						}
						else // the buttons argument was left out
						{
							newArguments = prompt + ", " + title;
						}
						break;
					}
				}

				// newArguments replaces everything from the name through this close parenthesis.
				int closeParen = _g290._g295(code, openParen);

				if (UseWindowsFormsMsgBox)
				{
					code = _g558._g563(code, index, 1 + closeParen - index, "System.Windows.Forms.MessageBox.Show(" + newArguments + ")");
				}
				else if (UseWpfMsgBox)
				{
					code = _g558._g563(code, index, 1 + closeParen - index, "System.Windows.MessageBox.Show(" + newArguments + ")");
				}
			}
		}
	}

	/// <summary>
	/// Chooses Windows Forms as the MsgBox target. When _g2760._g2018.IsMarked holds, the answer
	/// comes from the project-type option together with IsWinForms. Otherwise it comes from the
	/// MsgBoxWinFormsConversion setting being MsgBoxToWinForms.
	/// </summary>
	public static bool UseWindowsFormsMsgBox
	{
		get
		{
			if (_g2760._g2018.IsMarked)
			{
				if (Options.Copyright_LorriVik_g2561.MsgBoxInProjectConversionBasedOnProjectType && _g2760._g2018.IsWinForms)
					return true;
			}
			else if (Options.Copyright_LorriVik_g2561.MsgBoxWinFormsConversion == MsgBoxToWinFormsConversion.MsgBoxToWinForms)
				return true;

			return false;
		}
	}

	/// <summary>
	/// Same rules as UseWindowsFormsMsgBox, with IsWpf and MsgBoxToWPF. In the unmarked case the
	/// single setting can match only one of the two.
	/// </summary>
	public static bool UseWpfMsgBox
	{
		get
		{
			if (_g2760._g2018.IsMarked)
			{
				if (Options.Copyright_LorriVik_g2561.MsgBoxInProjectConversionBasedOnProjectType && _g2760._g2018.IsWpf)
					return true;
			}
			else if (Options.Copyright_LorriVik_g2561.MsgBoxWinFormsConversion == MsgBoxToWinFormsConversion.MsgBoxToWPF)
				return true;

			return false;
		}
	}

	/// <summary>
	/// Builds the arguments after text and caption for System.Windows.Forms.MessageBox.Show from a
	/// MsgBox buttons expression. '|' is mapped to '+' and the expression is broken at '+'. Each
	/// part's name after its last '.' is matched without regard to case into one of four groups:
	/// buttons, icon, default button and options. Entries within a group are joined with " + " and
	/// the groups with ", ".
	/// </summary>
	private static string GetWindowsFormsMsgBoxOptions(string buttons)
	{
		string endFunc = "", endIcon = "", endSel = "", endMsgBoxOptions = "";
		buttons = _g1575._g1608(buttons, "|", "+", true, true);

		List<string> bitOperators = _g1575.Copyright_LorriVik_g1611(buttons, '+', false);

		for (int i = 0; i <= bitOperators.Count - 1; i++)
		{
			string bitOperator;

			int dotIndex = bitOperators[i].LastIndexOf('.');
			if (dotIndex == -1)
			{
				bitOperator = bitOperators[i].Trim();
			}
			else
			{
				bitOperator = bitOperators[i].Substring(dotIndex + 1).Trim();
			}


			// Both the bare name and its vb-prefixed form are accepted, e.g. YesNo and vbYesNo.
			switch (bitOperator.ToUpper())
			{
				case "ABORTRETRYIGNORE": case "VBABORTRETRYIGNORE":
					endFunc += "MessageBoxButtons.AbortRetryIgnore + ";
					break;
				case "OKONLY": case "VBOKONLY":
					endFunc += "MessageBoxButtons.OK + ";
					break;
				case "OKCANCEL": case "VBOKCANCEL":
					endFunc += "MessageBoxButtons.OKCancel + ";
					break;
				case "YESNO": case "VBYESNO":
					endFunc += "MessageBoxButtons.YesNo + ";
					break;
				case "YESNOCANCEL": case "VBYESNOCANCEL":
					endFunc += "MessageBoxButtons.YesNoCancel + ";
					break;
				case "RETRYCANCEL": case "VBRETRYCANCEL":
					endFunc += "MessageBoxButtons.RetryCancel + ";
					break;
				case "CRITICAL": case "VBCRITICAL":
					endIcon += "MessageBoxIcon.Error + ";
					break;
				case "QUESTION": case "VBQUESTION":
					endIcon += "MessageBoxIcon.Question + ";
					break;
				case "EXCLAMATION": case "VBEXCLAMATION":
					endIcon += "MessageBoxIcon.Exclamation + ";
					break;
				case "INFORMATION": case "VBINFORMATION":
					endIcon += "MessageBoxIcon.Information + ";
					break;
				case "VBDEFAULTBUTTON1": case "DEFAULTBUTTON1":
					endSel += "MessageBoxDefaultButton.Button1 + ";
					break;
				case "VBDEFAULTBUTTON2": case "DEFAULTBUTTON2":
					endSel += "MessageBoxDefaultButton.Button2 + ";
					break;
				case "VBDEFAULTBUTTON3": case "DEFAULTBUTTON3":
					endSel += "MessageBoxDefaultButton.Button3 + ";
					break;
				case "MSGBOXRTLREADING": case "VBMSGBOXRTLREADING":
					endMsgBoxOptions += "MessageBoxOptions.RtlReading + ";
					break;
				case "MSGBOXRIGHT": case "VBMSGBOXRIGHT":
					endMsgBoxOptions += "MessageBoxOptions.RightAlign + ";
					break;

				// Any unknown part makes the whole result empty, which ConvertMsgBox takes as the
				// signal to leave the call unchanged.
				default:
					return "";
			}
		}
		// TrimEnd removes the trailing " + " left by the last entry. Without a button entry OK is
		// used, since the buttons argument must come first.
		string endButtons = endFunc.TrimEnd(' ', '+');
		if (endButtons.Length == 0)
			endButtons = "MessageBoxButtons.OK";

		if (endIcon.Length > 0)
			endButtons += ", " + endIcon.TrimEnd(' ', '+');

		if (endSel.Length > 0)
		{
			if (endIcon.Length == 0)
				endButtons += ", MessageBoxIcon.None"; // the button default has to come after the icon

			endButtons += ", " + endSel.TrimEnd(' ', '+');
		}

		// Options come last. For example, YesNo | DefaultButton2 gives MessageBoxButtons.YesNo,
		// MessageBoxIcon.None, MessageBoxDefaultButton.Button2.
		if (endMsgBoxOptions.Length > 0)
			endButtons += ", " + endMsgBoxOptions.TrimEnd(' ', '+');

		return endButtons;
	}

	/// <summary>
	/// WPF counterpart of GetWindowsFormsMsgBoxOptions for System.Windows.MessageBox.Show.
	/// AbortRetryIgnore and RetryCancel have no case here, so they reach default and return empty.
	/// A default button is written as the MessageBoxResult of the button it selects.
	/// </summary>
	private static string GetWpfMsgBoxOptions(string buttons)
	{
		string endFunc = "", endIcon = "", endSel = "", endMsgBoxOptions = "";
		buttons = _g1575._g1608(buttons, "|", "+", true, true);

		List<string> bitOperators = _g1575.Copyright_LorriVik_g1611(buttons, '+', false);

		// These flags record which buttons earlier parts added, so a default-button part takes
		// effect only when it comes after its buttons part; DefaultButton1 before YesNo adds
		// nothing.
		bool hasOk = false, hasYes = false, hasOkCancel = false, hasNo = false, hasThirdCancel = false;

		for (int i = 0; i <= bitOperators.Count - 1; i++)
		{
			string bitOperator;

			int dotIndex = bitOperators[i].LastIndexOf('.');
			if (dotIndex == -1)
			{
				bitOperator = bitOperators[i].Trim();
			}
			else
			{
				bitOperator = bitOperators[i].Substring(dotIndex + 1).Trim();
			}


			switch (bitOperator.ToUpper())
			{
				case "OKONLY": case "VBOKONLY":
					endFunc += "System.Windows.MessageBoxButton.OK + ";
					hasOk = true;
					break;
				case "OKCANCEL": case "VBOKCANCEL":
					endFunc += "System.Windows.MessageBoxButton.OKCancel + ";
					hasOk = true;
					hasOkCancel = true;
					break;
				case "YESNO": case "VBYESNO":
					endFunc += "System.Windows.MessageBoxButton.YesNo + ";
					hasYes = true;
					hasNo = true;
					break;
				case "YESNOCANCEL": case "VBYESNOCANCEL":
					endFunc += "System.Windows.MessageBoxButton.YesNoCancel + ";
					hasYes = true;
					hasNo = true;
					hasThirdCancel = true;
					break;
				case "CRITICAL": case "VBCRITICAL":
					endIcon += "System.Windows.MessageBoxImage.Error + ";
					break;
				case "QUESTION": case "VBQUESTION":
					endIcon += "System.Windows.MessageBoxImage.Question + ";
					break;
				case "EXCLAMATION": case "VBEXCLAMATION":
					endIcon += "System.Windows.MessageBoxImage.Exclamation + ";
					break;
				case "INFORMATION": case "VBINFORMATION":
					endIcon += "System.Windows.MessageBoxImage.Information + ";
					break;
				// Button 1 is Yes for the Yes/No styles and OK for the OK styles.
				case "DEFAULTBUTTON1": case "VBDEFAULTBUTTON1":
					if (hasYes)
						endSel += "System.Windows.MessageBoxResult.Yes + ";
					else if (hasOk)
						endSel += "System.Windows.MessageBoxResult.OK + ";
					break;
				// Button 2 is Cancel after OKCancel, otherwise No after a Yes/No style; after
				// OKOnly nothing is added.
				case "DEFAULTBUTTON2": case "VBDEFAULTBUTTON2":
					if (hasOkCancel)
						endSel += "System.Windows.MessageBoxResult.Cancel + ";
					else if (hasNo)
						endSel += "System.Windows.MessageBoxResult.No + ";
					break;
				// Only YesNoCancel has a third button, Cancel. Example: YesNoCancel +
				// DefaultButton3 gives System.Windows.MessageBoxButton.YesNoCancel,
				// System.Windows.MessageBoxImage.None, System.Windows.MessageBoxResult.Cancel.
				case "DEFAULTBUTTON3": case "VBDEFAULTBUTTON3":
					if (hasThirdCancel)
						endSel += "System.Windows.MessageBoxResult.Cancel + ";
					break;
				case "MSGBOXRTLREADING": case "VBMSGBOXRTLREADING":
					endMsgBoxOptions += "System.Windows.MessageBoxOptions.RtlReading + ";
					break;
				case "MSGBOXRIGHT": case "VBMSGBOXRIGHT":
					endMsgBoxOptions += "System.Windows.MessageBoxOptions.RightAlign + ";
					break;

				default:
					return "";
			}
		}

		string endButtons = endFunc.TrimEnd(' ', '+');
		if (endButtons.Length == 0)
			endButtons = "System.Windows.MessageBoxButton.OK";

		if (endIcon.Length > 0)
			endButtons += ", " + endIcon.TrimEnd(' ', '+');

		if (endSel.Length > 0)
		{
			if (endIcon.Length == 0)
				endButtons += ", System.Windows.MessageBoxImage.None"; // the button default has to come after the icon

			endButtons += ", " + endSel.TrimEnd(' ', '+');
		}

		if (endMsgBoxOptions.Length > 0)
			endButtons += ", " + endMsgBoxOptions.TrimEnd(' ', '+');

		return endButtons;
	}
	#endregion
}
