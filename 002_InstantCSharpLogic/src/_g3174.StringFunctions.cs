/*
 * Rewrites Visual Basic date and string function calls written with their full
 * Microsoft.VisualBasic names into C# expressions on DateTime, string and char, editing the code
 * text in place through a ref parameter. Each converter finds a function name, checks that '('
 * follows it directly, finds the matching close parenthesis, splits the arguments and swaps the
 * whole call for new text. Most converters scan from the end of the text toward the start, so an
 * edit never moves a call that has yet to be visited. Every scan checks AppCore._g43 on each pass
 * and returns early, keeping any edits already made. The Strings dispatcher runs the string
 * converters in a fixed order, each gated by an option flag.
 */
using System;
using System.Collections.Generic;

internal static partial class _g3174
{
	/// <summary>
	/// Converts DatePart calls into a property read on the date, e.g. DatePart(DateInterval.Month,
	/// d) becomes d.Month. A call is left as is when it has fewer than 2 or more than 4 arguments,
	/// when its interval is not one of the six handled, or when the third or fourth argument does
	/// not match FirstDayOfWeek.Sunday or FirstWeekOfYear.Jan1.
	/// </summary>
	private static void _g3214(ref string code)
	{
		// With no '(' anywhere in the text there can be no call to convert.
		if (code.IndexOf('(') == -1)
		{
			return;
		}
		if (code.Length < "Microsoft.VisualBasic.DateAndTime.".Length + "DatePart".Length)
		{
			return;
		}
		// Each search restarts one character before the last hit, so the scan walks backward;
		// replacing text at or after pos leaves earlier offsets unchanged.
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.DateAndTime." + "DatePart", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.DateAndTime."
				.Length + "DatePart".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.DateAndTime.".Length
					 + "DatePart".Length;
				// An unmatched parenthesis ends the whole scan, not just this call.
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return;
				}
				string arguments = _g290._g292(code, openParen, closeParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
					if (args.Count >= 2 && args.Count <= 4)
					{
						// A third or fourth argument is allowed only when it names the default
						// shown, since a plain property read cannot honour any other setting.
						if (args.Count < 3 || _g1575._g1592(args[2], args[2].Length
							- 1, "FirstDayOfWeek.Sunday", false, false))
						{
							if (args.Count != 4 || _g1575._g1592(args[3], args[3].Length
								 - 1, "FirstWeekOfYear.Jan1", false, false))
							{
								string interval = args[0];
								string property = "";
								bool isStringInterval;
								// A quoted interval such as "M" is matched against the letter
								// codes; otherwise the argument is matched against DateInterval
								// member names.
								if (_g1575._g1597(interval))
								{
									isStringInterval = true;
									if (_g558.Copyright_LorriVik_g561(interval, "\"D\""))
									{
										property = "Day";
									}
									else if (_g558.Copyright_LorriVik_g561(interval, "\"H\""))
									{
										property = "Hour";
									}
									else if (_g558.Copyright_LorriVik_g561(interval, "\"N\""))
									{
										property = "Minute";
									}
									else if (_g558.Copyright_LorriVik_g561(interval, "\"M\""))
									{
										property = "Month";
									}
									else if (_g558.Copyright_LorriVik_g561(interval, "\"S\""))
									{
										property = "Second";
									}
									else if (_g558.Copyright_LorriVik_g561(interval, "\"YYYY\""))
									{
										property = "Year";
									}
									else
									{
										// An unhandled code, e.g. "Q" or "WW", leaves this call
										// unchanged and the scan moves on.
										continue;
									}
								}
								else
								{
									isStringInterval = false;
									if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Day", false, false))
									{
										property = "Day";
									}
									else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Hour", false, false))
									{
										property = "Hour";
									}
									else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Minute", false, false))
									{
										property = "Minute";
									}
									else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Month", false, false))
									{
										property = "Month";
									}
									else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Second", false, false))
									{
										property = "Second";
									}
									else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Year", false, false))
									{
										property = "Year";
									}
									else
									{
										continue;
									}
								}
								string dateArg = args[1].Trim();
								// A string interval with a date argument whose inferred type is
								// not Date gets the argument wrapped, e.g. DatePart("D", x)
								// becomes System.Convert.ToDateTime(x).Day.
								if (isStringInterval && _g1442._g1513(dateArg) != _g335.Date)
								{
									// The replaced span runs from pos through closeParen, so its
									// length is 1 + closeParen - pos.
									code = _g558._g563(code, pos, 1 + closeParen - pos, "System.Convert.ToDateTime("
										 + dateArg + ")." + property);
								}
								else
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, dateArg + "." + property);
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts three-argument DateAdd calls into DateTime Add method calls, e.g.
	/// DateAdd(DateInterval.Day, 5, d) becomes d.AddDays(5). Intervals and date wrapping follow the
	/// same rules as the DatePart converter; any other argument count leaves the call unchanged.
	/// </summary>
	private static void _g3215(ref string code)
	{
		if (code.IndexOf('(') == -1)
		{
			return;
		}
		if (code.Length < "Microsoft.VisualBasic.DateAndTime.".Length + "DateAdd".Length)
		{
			return;
		}
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.DateAndTime." + "DateAdd", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.DateAndTime."
				.Length + "DateAdd".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.DateAndTime.".Length
					 + "DateAdd".Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return;
				}
				string arguments = _g290._g292(code, openParen, closeParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
					if (args.Count == 3)
					{
						string interval = args[0];
						string method;
						bool isStringInterval;
						if (_g1575._g1597(interval))
						{
							isStringInterval = true;
							if (_g558.Copyright_LorriVik_g561(interval, "\"D\""))
							{
								method = "AddDays";
							}
							else if (_g558.Copyright_LorriVik_g561(interval, "\"H\""))
							{
								method = "AddHours";
							}
							else if (_g558.Copyright_LorriVik_g561(interval, "\"N\""))
							{
								method = "AddMinutes";
							}
							else if (_g558.Copyright_LorriVik_g561(interval, "\"M\""))
							{
								method = "AddMonths";
							}
							else if (_g558.Copyright_LorriVik_g561(interval, "\"S\""))
							{
								method = "AddSeconds";
							}
							else if (_g558.Copyright_LorriVik_g561(interval, "\"YYYY\""))
							{
								method = "AddYears";
							}
							else
							{
								continue;
							}
						}
						else
						{
							isStringInterval = false;
							if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Day", false, false))
							{
								method = "AddDays";
							}
							else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Hour", false, false))
							{
								method = "AddHours";
							}
							else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Minute", false, false))
							{
								method = "AddMinutes";
							}
							else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Month", false, false))
							{
								method = "AddMonths";
							}
							else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Second", false, false))
							{
								method = "AddSeconds";
							}
							else if (_g1575._g1592(interval, interval.Length - 1, "DateInterval.Year", false, false))
							{
								method = "AddYears";
							}
							else
							{
								continue;
							}
						}
						string amount = args[1].Trim();
						// AddMonths and AddYears take an int, so the amount is cast with (int)
						// unless _g962._g965 accepts it as it stands, e.g. DateAdd("M", n, d)
						// becomes d.AddMonths((int)n).
						if (method == "AddMonths" || method == "AddYears")
						{
							if (!_g962._g965(amount))
							{
								amount = "(int)" + amount;
							}
						}
						string dateArg = args[2].Trim();
						if (isStringInterval && _g1442._g1513(dateArg) != _g335.Date)
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "System.Convert.ToDateTime("
								 + dateArg + ")." + method + "(" + amount + ")");
						}
						else
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, dateArg + "." + method + "(" + amount
								 + ")");
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts DateValue(s) into System.DateTime.Parse(s).Date. Unlike the other converters it
	/// scans forward from the start of the text.
	/// </summary>
	private static void _g2705(ref string code)
	{
		if (code.IndexOf('(') == -1)
		{
			return;
		}
		if (code.Length < "Microsoft.VisualBasic.DateAndTime.".Length + "DateValue".Length)
		{
			return;
		}
		int pos = -1;
		while ((pos = _g1575._g1617(code, "Microsoft.VisualBasic.DateAndTime." + "DateValue", pos + 1, true)
			) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.DateAndTime."
				.Length + "DateValue".Length) == '(')
			{
				int openParen = code.IndexOf('(', pos);
				int closeParen = _g290._g295(code, openParen);
				if (closeParen > -1)
				{
					// The .Date suffix is inserted before the name is replaced because the
					// replacement changes the text's length and would make closeParen point at the
					// wrong character.
					code = code.Insert(closeParen + 1, ".Date");
					code = _g558._g563(code, pos, "Microsoft.VisualBasic.DateAndTime."
						.Length + "DateValue".Length, "System.DateTime.Parse");
				}
			}
		}
	}

	/// <summary>
	/// Converts Microsoft.VisualBasic.Strings calls. It returns at once when the text has no '(' or
	/// '.', or never mentions Strings. Each converter is run only when its option flag is set, and
	/// in the order written, so a later converter sees the output of an earlier one. The two calls
	/// at the end always run.
	/// </summary>
	private static void Copyright_LorriVik_g3216(ref string code)
	{
		if (code.IndexOf('(') == -1)
		{
			return;
		}
		if (code.IndexOf('.') == -1)
		{
			return;
		}
		if (code.Length < "Microsoft.VisualBasic.Strings".Length || _g1575._g1614(code, 
			"Microsoft.VisualBasic.Strings", 0, false) == -1)
		{
			return;
		}
		if (Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2661)
		{
			// The trim converters share _g3199; each passes its VB name, the C# method to call,
			// the fallback converter and a second option value.
			_g3199(ref code, "LTrim", "Strings", "TrimStart(' ')", _g335.String, "System.Convert.ToString", Options.Copyright_LorriVik_g2561._g2663);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2677)
		{
			_g3199(ref code, "RTrim", "Strings", "TrimEnd(' ')", _g335.String, "System.Convert.ToString", Options.Copyright_LorriVik_g2561._g2679);
		}
		if (Options.Copyright_LorriVik_g2561
			.Copyright_LorriVik_g2691)
		{
			_g3199(ref code, "Trim", "Strings", "Trim(' ')", _g335.String, "System.Convert.ToString", Options.Copyright_LorriVik_g2561._g2693);
		}
		if (Options.Copyright_LorriVik_g2561
			.Copyright_LorriVik_g2681)
		{
			ConvertSpace(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2649)
		{
			ConvertLCase(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2695)
		{
			ConvertUCase(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2657)
		{
			ConvertLen(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2627)
		{
			// ChrW is converted before Chr; each call is a separate scan.
			ConvertChr(ref code, "ChrW");
			ConvertChr(ref code, "Chr");
		}
		if (Options.Copyright_LorriVik_g2561
			._g2665)
		{
			_g3227(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2653)
		{
			_g3225(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2673)
		{
			ConvertRight(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2687)
		{
			ConvertStrComp(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2689)
		{
			ConvertStrDup(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2637)
		{
			ConvertGetChar(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2639)
		{
			_g3233(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2643)
		{
			_g3234(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2629)
		{
			Copyright_LorriVik_g3226(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2683)
		{
			Copyright_LorriVik_g3236(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2647)
		{
			_g3263(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			.Copyright_LorriVik_g2631)
		{
			Copyright_LorriVik_g3251(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2633)
		{
			_g3250(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2635)
		{
			_g3252(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2669)
		{
			_g3228(ref code);
		}
		if (Options.Copyright_LorriVik_g2561
			._g2625)
		{
			// Only AscW is passed to ConvertAsc here.
			ConvertAsc(ref code, "AscW");
		}
		_g3262(ref code);
		Copyright_LorriVik_g3261(ref code);
	}

	/// <summary>
	/// Converts LCase calls. A Char argument keeps its parentheses and only the name changes,
	/// giving Char.ToLower(c). A simple string, or an argument of unknown type, becomes
	/// s.ToLower(), or (s == null ? null : s.ToLower()) when the null-check option is on. Any other
	/// string expression is parenthesised, and all remaining types go through
	/// System.Convert.ToString first.
	/// </summary>
	private static void ConvertLCase(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "LCase".Length)
		{
			return;
		}
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "LCase", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "LCase".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "LCase"
					.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return;
				}
				string argument = _g290._g292(code, openParen, closeParen);
				if (argument.Length != 0)
				{
					bool isSimple;
					// An argument counts as simple only when _g1208._g1268 rejects it; only simple
					// arguments may be used without parentheses.
					if (_g1208._g1268(argument))
					{
						isSimple = false;
					}
					else
					{
						isSimple = true;
					}
					_g335 argType = _g1442._g1513(argument);
					if (argType == _g335.Char)
					{
						code = _g558._g563(code, pos, "Microsoft.VisualBasic.Strings."
							.Length + "LCase".Length, "Char.ToLower");
					}
					else
					{
						string method = "ToLower()";
						string converter = "System.Convert.ToString";
						if (isSimple)
						{
							if (argType == _g335.String || argType == _g335.None)
							{
								if (Options.Copyright_LorriVik_g2561
									.Copyright_LorriVik_g2651)
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, "(" + argument + " == null ? null : " + 
										argument + "." + method + ")");
									// continue skips the general cases below, which would
									// otherwise rewrite the call a second time.
									continue;
								}
								else
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, argument + "." + method);
									continue;
								}
							}
						}
						// Reached for non-simple arguments and for simple ones of any type other
						// than String or unknown, e.g. an Integer n becomes
						// System.Convert.ToString(n).ToLower().
						if (argType == _g335.String)
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "(" + argument + ")." + method);
						}
						else
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, converter + "(" + argument + ")." +
								 method);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts UCase calls using the same rules as ConvertLCase. The one difference is that the
	/// option passes a simple argument through Options._g2724 before ToUpper() is appended, where
	/// LCase builds an inline null test.
	/// </summary>
	private static void ConvertUCase(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "UCase".Length)
		{
			return;
		}
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "UCase", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "UCase".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "UCase"
					.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return;
				}
				string argument = _g290._g292(code, openParen, closeParen);
				if (argument.Length != 0)
				{
					bool isSimple;
					if (_g1208._g1268(argument))
					{
						isSimple = false;
					}
					else
					{
						isSimple = true;
					}
					_g335 argType = _g1442._g1513(argument);
					if (argType == _g335.Char)
					{
						code = _g558._g563(code, pos, "Microsoft.VisualBasic.Strings."
							.Length + "UCase".Length, "Char.ToUpper");
					}
					else
					{
						string method = "ToUpper()";
						string converter = "System.Convert.ToString";
						if (isSimple)
						{
							if (argType == _g335.String || argType == _g335.None)
							{
								if (Options.Copyright_LorriVik_g2561
									._g2697)
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, Options.Copyright_LorriVik_g2561
										._g2724(argument, true) + "." + method);
									continue;
								}
								else
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, argument + "." + method);
									continue;
								}
							}
						}
						if (argType == _g335.String)
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "(" + argument + ")." + method);
						}
						else
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, converter + "(" + argument + ")." +
								 method);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Converts Chr or ChrW calls, as chosen by functionName, into a char cast and returns whether
	/// any call was converted. Chr is converted only when its argument passes _g962._g967 and
	/// _g962._g992 gives at most 127. ChrW is converted whatever its argument.
	/// </summary>
	private static bool ConvertChr(ref string code, string functionName
		)
	{
		string fullName = "Microsoft.VisualBasic.Strings." + functionName
			;
		bool converted = false;
		int pos = -1;
		// A forward scan; the length test keeps the next start index inside the text.
		while (code.Length > pos + 1 && (pos = _g1575._g1617(code, fullName, pos + 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + fullName.Length) == '(')
			{
				int openParen = pos + fullName.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return converted;
				}
				string argument = _g290._g292(code, openParen, closeParen);
				if (argument.Length != 0)
				{
					if (!(fullName == "Microsoft.VisualBasic.Strings.Chr") || _g962._g967(argument
						) && _g962._g992(argument) <= 127ul)
					{
						// When a member access follows the call, the whole result is wrapped in
						// parentheses so the access applies to the cast value. For example
						// ChrW(65).ToString() becomes ((char)65).ToString(). The close parenthesis
						// is inserted first so pos stays valid, and then all three indices shift
						// by one for the opening parenthesis.
						if (code.Length > closeParen + 1 && code[closeParen + 1] == '.')
						{
							code = code.Insert(closeParen, ")");
							code = code.Insert(pos, "(");
							pos++;
							openParen++;
							closeParen++;
						}
						// Arguments that _g798._g803 or _g962._g967 accept are cast bare, e.g.
						// (char)65. All others are parenthesised, e.g. (char)(x + 1), so the cast
						// covers the whole expression.
						if (_g798._g803(argument) || _g962._g967(argument))
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "(char)" + argument);
						}
						else
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "(char)(" + argument + ")");
						}
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts Asc-style calls into System.Convert.ToInt32 applied to a char. The argument's type
	/// decides what goes inside the parentheses. Char arguments are kept as they are. A string has
	/// its first char taken, and a one-character literal becomes a char literal.
	/// </summary>
	private static bool ConvertAsc(ref string code, string functionName
		)
	{
		string fullName = "Microsoft.VisualBasic.Strings." + functionName
			;
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, fullName, pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + fullName.Length) == '(')
			{
				int openParen = pos + fullName.Length;
				string argument = _g290._g292(code, openParen);
				if (argument.Length != 0)
				{
					_g335 argType;
					bool isCharLiteral = false;
					// Arguments matching char markers such as a (char) cast, an indexer [0],
					// CChar, ToCharArray, ToChar or a KeyChar member are treated as Char and left
					// as they are.
					if (_g558._g565(argument, "(char)") || _g558._g567(argument, "[0]") 
						|| _g1575._g1614(argument, "CChar", 0, true) > -1 || _g1575._g1614
						(argument, "ToCharArray", 0, false) > -1 || _g1575._g1614(argument
						, "ToChar", 0, false) > -1 || _g1575._g1592(argument, argument.Length
						 - 1, "KeyChar", false, false))
					{
						argType = _g335.Char;
					}
					else if (argument[0] == '"' && (argument.Length == 3 || argument.Length == 4 && char.ToUpper(argument[
						3]) == 'C'))
					{
						argType = _g335.String;
						isCharLiteral = true;
					}
					else
					{
						argType = _g1442._g1513(argument);
					}
					if (argType == _g335.String || argType == _g335.None)
					{
						string charExpression = "";
						bool fromSubstring = false;
						int closeParen;
						if (!isCharLiteral)
						{
							// A trailing Substring call taking one character becomes an indexer.
							// For example s.Substring(i, 1) becomes s[i], which avoids building a
							// string only to take its first char.
							if (_g558._g567(argument, ", 1)") || _g558._g567(argument, ",1)"))
								{
								int substringOpen = _g290.Copyright_LorriVik_g296(argument
									, argument.Length - 1);
								if (substringOpen > -1 && _g558.Copyright_LorriVik_g561
									(_g798._g804(argument, substringOpen - 1), "SUBSTRING"))
								{
									int substringPos = _g1575._g1619(argument, ".SUBSTRING", substringOpen, false
										);
									int argsOpen = argument.IndexOf('(', substringPos);
									if (argsOpen > -1)
									{
										string substringArgs = _g290._g292(argument, argsOpen);
										if (substringArgs.Length > 0)
										{
											List<string> substringParts = _g1575.Copyright_LorriVik_g1611
												(substringArgs, ',', false);
											// Only two Substring arguments, the second exactly 1,
											// qualify; anything else falls back to the general
											// cases below.
											if (substringParts.Count == 2 && substringParts[1].Trim() == "1")
											{
												charExpression = argument.Substring(0, substringPos) + "[" + substringParts[0].Trim() + "]";
												fromSubstring = true;
											}
										}
									}
								}
							}
						}
						if (!fromSubstring)
						{
							if (isCharLiteral)
							{
								// The literal's single character is rebuilt as a char literal, so
								// "A" becomes "A"c.
								charExpression = "\"" + argument[1] + "\"c";
							}
							else if (argType == _g335.String)
							{
								// A string-typed argument has its first char taken, e.g.
								// AscW(name) becomes System.Convert.ToInt32(name[0]). An argument
								// of unknown type is passed on unchanged.
								charExpression = argument + "[0]";
							}
							else
							{
								charExpression = argument;
							}
						}
						closeParen = _g290._g295(code, openParen);
						if (closeParen == -1)
						{
							return converted;
						}
						// The inside of the parentheses is replaced before the name so that pos,
						// which lies before it, remains correct.
						code = _g558._g563(code, openParen + 1, closeParen - openParen - 1, charExpression);
					}
					code = _g558._g563(code, pos, fullName.Length, "System.Convert.ToInt32");
					converted = true;
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts Len calls and returns whether any was converted. A simple argument whose type name
	/// is known becomes sizeof(type) for Char and numeric types other than Decimal, or s.Length for
	/// String and Object. Any other known type leaves the call unchanged. Other simple arguments
	/// become arg.Length, and non-simple ones become ((string)expr).Length.
	/// </summary>
	private static bool ConvertLen(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "Len".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "Len", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "Len".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "Len".Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return converted;
				}
				string argument = _g290._g292(code, openParen, closeParen);
				if (argument.Length != 0)
				{
					bool isSimple;
					if (_g1208._g1268(argument))
					{
						isSimple = false;
					}
					else
					{
						isSimple = true;
					}
					if (isSimple)
					{
						if (!_g1575._g1597(argument))
						{
							string typeName = _g1442._g1150(argument, false);
							if (typeName.Length > 0)
							{
								_g335 type = _g1442._g1505(typeName);
								// This path relies on _g1442._g1500 and the Char test, e.g. Len(n)
								// with n typed as an integer type becomes sizeof(int) with
								// whatever type name _g1150 reported.
								if (_g1442._g1500(type) && type != _g335.Decimal || type ==
									 _g335.Char)
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, "sizeof(" + typeName + ")");
									converted = true;
									continue;
								}
								if (type != _g335.String && type != _g335.Object)
								{
									continue;
								}
								if (Options.Copyright_LorriVik_g2561
									._g2659)
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, Options.Copyright_LorriVik_g2561
										._g2724(argument, true) + ".Length");
								}
								else
								{
									code = _g558._g563(code, pos, 1 + closeParen - pos, argument + ".Length");
								}
								converted = true;
								continue;
							}
						}
						// The edits go right to left so each index stays valid. .Length is
						// inserted after the ')', then the ')' is removed, then the name and '('
						// are removed, turning Len(s) into s.Length.
						code = code.Insert(closeParen + 1, ".Length");
						code = code.Remove(closeParen, 1);
						code = code.Remove(pos, "Microsoft.VisualBasic.Strings.".Length
							 + "Len".Length + 1);
					}
					else
					{
						// For a non-simple argument a cast is used: Len(a + b) becomes ((string)a
						// + b).Length, with the call's own parentheses kept as the inner grouping.
						code = code.Insert(closeParen + 1, ").Length");
						code = _g558._g563(code, pos, "Microsoft.VisualBasic.Strings."
							.Length + "Len".Length, "((string)");
					}
					converted = true;
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts two-argument GetChar calls into indexing, e.g. GetChar(s, i) becomes s[...] with
	/// the index passed through _g962._g1000. Calls with any other argument count are left alone.
	/// </summary>
	private static bool ConvertGetChar(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "GetChar".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "GetChar", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "GetChar".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "GetChar"
					.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return converted;
				}
				string arguments = _g290._g292(code, openParen, closeParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611
						(arguments, ',', false);
					if (args.Count == 2)
					{
						string text = args[0].Trim();
						string index = args[1].Trim();
						index = _g962._g1000(index);
						code = _g558._g563(code, pos, 1 + closeParen - pos, text + "[" + index + "]")
							;
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts StrDup(count, ch) into new string(ch, count). The arguments are swapped because the
	/// string constructor takes the char first and the count second.
	/// </summary>
	private static bool ConvertStrDup(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "StrDup".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "StrDup", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings.".Length + 
				"StrDup".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "StrDup"
					.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return converted;
				}
				string arguments = _g290._g292(code, openParen, closeParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611
						(arguments, ',', false);
					if (args.Count == 2)
					{
						string constructorArgs = args[1].Trim() + ", " + args[0].Trim();
						code = _g558._g563(code, pos, 1 + closeParen - pos, "new string(" + constructorArgs + ")");
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts StrComp calls into string comparisons whose result System.Math.Sign limits to -1, 0
	/// or 1. With a third argument the comparison mode comes from the IsVB_ReplaceArg4 helpers, and
	/// an unrecognised mode leaves the call unchanged. With two arguments the _g3264._g3273 setting
	/// decides.
	/// </summary>
	private static bool ConvertStrComp(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "StrComp".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "StrComp", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "StrComp".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "StrComp"
					.Length;
				int closeParen = _g290._g295(code, openParen);
				if (closeParen == -1)
				{
					return converted;
				}
				string arguments = _g290._g292(code, openParen, closeParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611
						(arguments, ',', false);
					if (args.Count == 2 || args.Count == 3)
					{
						string first = args[0].Trim();
						string second = args[1].Trim();
						bool ordinal;
						if (args.Count == 3)
						{
							if (IsVB_ReplaceArg4_Method_2(args[2]))
							{
								ordinal = false;
							}
							else if (IsVB_ReplaceArg4_Method_1(args[2]))
							{
								ordinal = true;
							}
							else
							{
								continue;
							}
						}
						else if (_g3264._g3273)
						{
							ordinal = false;
						}
						else
						{
							ordinal = true;
						}
						if (ordinal)
						{
							code = _g558._g563(code, pos, 1 + closeParen - pos, "System.Math.Sign(string.CompareOrdinal("
								 + first + ", " + second + "))");
						}
						else
						{
							// The non-ordinal case compares with OrdinalIgnoreCase, e.g.
							// StrComp(a, b, mode) becomes System.Math.Sign(string.Compare(a, b,
							// System.StringComparison.OrdinalIgnoreCase)).
							code = _g558._g563(code, pos, 1 + closeParen - pos, "System.Math.Sign(string.Compare("
								 + first + ", " + second + ", System.StringComparison.OrdinalIgnoreCase))"
								);
						}
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts Space(n) into new string(' ', n). Only the name and its '(' are replaced, so the
	/// call's own argument and closing parenthesis finish the constructor call without the argument
	/// being parsed.
	/// </summary>
	private static bool ConvertSpace(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings."
			.Length + "Space".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "Space", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "Space".Length) == '(')
			{
				code = _g558._g563(code, pos, "Microsoft.VisualBasic.Strings."
					.Length + "Space".Length + 1, "new string(' ', ");
				converted = true;
			}
		}
		return converted;
	}

	/// <summary>
	/// Converts two-argument Right calls. With option _g2675 set, only the name changes, to the
	/// Right method of the helper class named by HelperClasses.VBStringsClassName. Otherwise the
	/// call becomes a Substring from a computed start index, e.g. Right(s, 3) becomes
	/// s.Substring(s.Length - 3).
	/// </summary>
	private static bool ConvertRight(ref string code)
	{
		if (code.Length < "Microsoft.VisualBasic.Strings.".Length + "Right".Length)
		{
			return false;
		}
		bool converted = false;
		int pos = code.Length;
		while (pos > 0 && (pos = _g1575._g1620(code, "Microsoft.VisualBasic.Strings."
			 + "Right", pos - 1, false)) > -1)
		{
			if (AppCore._g43)
			{
				return false;
			}
			if (_g1575._g1630(code, pos + "Microsoft.VisualBasic.Strings."
				.Length + "Right".Length) == '(')
			{
				int openParen = pos + "Microsoft.VisualBasic.Strings.".Length + "Right".Length;
				string arguments = _g290._g292(code, openParen);
				if (arguments.Length != 0)
				{
					List<string> args = _g1575.Copyright_LorriVik_g1611
						(arguments, ',', false);
					if (args.Count == 2)
					{
						if (Options.Copyright_LorriVik_g2561
							._g2675)
						{
							code = _g558._g563(code, pos, "Microsoft.VisualBasic.Strings."
								.Length + "Right".Length, HelperClasses.VBStringsClassName + ".Right"
								);
							converted = true;
						}
						else
						{
							string text = args[0].Trim();
							string typeName = _g1442._g1150(text, false);
							bool isString = _g1442._g1505(typeName) == _g335.String;
							string length;
							// A length argument that _g1208._g1284 flags is parenthesised so the
							// subtraction below keeps its meaning, e.g. a + b becomes s.Length -
							// (a + b).
							if (_g1208._g1284(args[1].Trim()))
							{
								length = "(" + args[1].Trim() + ")";
							}
							else
							{
								length = args[1].Trim();
							}
							string startIndex = "";
							bool isSimple;
							int closeParen;
							// For a non-simple text the start index repeats the text expression,
							// cast through System.Convert.ToString when its type is not String.
							if (_g1208._g1268(text))
							{
								isSimple = false;
								if (isString)
								{
									if (_g1208._g1284(text))
									{
										startIndex = "(" + text + ").Length - " + length;
									}
									else
									{
										startIndex = text + ".Length - " + length;
									}
								}
								else
								{
									startIndex = "System.Convert.ToString(" + text + ").Length - " + length;
								}
							}
							else
							{
								isSimple = true;
								string lengthArg = args[1].Trim();
								bool found = false;
								// When the length is already written as text.Length - k, the start
								// index is simply k, e.g. Right(s, s.Length - 2) becomes
								// s.Substring(2). One pair of outer parentheses around k is
								// dropped when _g1208._g1282 accepts it. When k is one that
								// _g1208._g1284 flags, the general form below is used instead.
								if (_g558._g565(lengthArg, text + ".Length"))
								{
									int offset = text.Length + ".Length".Length;
									string rest = lengthArg.Substring(offset).Trim();
									if (rest.StartsWith('-'))
									{
										rest = rest.TrimStart(new char[] { '-', ' ' });
										if (_g1208._g1282(rest))
										{
											startIndex = rest.Substring(1, rest.Length - 2).Trim();
											found = true;
										}
										else if (!_g1208._g1284(rest))
										{
											startIndex = rest;
											found = true;
										}
									}
								}
								if (!found)
								{
									startIndex = text + ".Length - " + length;
								}
							}
							closeParen = _g290._g295(code, openParen);
							if (closeParen == -1)
							{
								return converted;
							}
							if (isSimple)
							{
								// A simple text of non-string known type calls ToString() first; a
								// string, or a text whose type name could not be found, calls
								// Substring directly.
								if (isString || typeName.Length == 0)
								{
									// The replacement is inserted after the close parenthesis and
									// only then is the original call removed, so both positions
									// stay valid.
									code = code.Insert(closeParen + 1, text + ".Substring(" + startIndex + ")");
								}
								else
								{
									code = code.Insert(closeParen + 1, text + ".ToString().Substring(" + startIndex
										 + ")");
								}
							}
							else if (isString)
							{
								code = code.Insert(closeParen + 1, "(" + text + ").Substring(" + startIndex + ")");
							}
							else
							{
								code = code.Insert(closeParen + 1, "System.Convert.ToString(" + text + ").Substring("
									 + startIndex + ")");
							}
							code = code.Remove(pos, 1 + closeParen - pos);
							converted = true;
						}
					}
				}
			}
		}
		return converted;
	}
}
