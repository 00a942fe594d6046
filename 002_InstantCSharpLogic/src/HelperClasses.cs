/// <summary>
/// Produces the C# source text of helper classes that mimic Visual Basic runtime behavior, so the
/// text can be emitted alongside converted code. Each helper is a pair of getters: one returns the
/// class identifier, and the matching ClassText getter interpolates that identifier into the class
/// declaration, so changing the name getter renames the emitted class everywhere it appears. Every
/// text except the My.Computer one opens with the banner from ClassCommentWithInsert; that one
/// writes its own longer header. Nothing is cached, so every get rebuilds the string, and emitted
/// lines are separated by a bare carriage return rather than CR LF.
/// </summary>
internal static class HelperClasses
{
	private static string ClassCommentWithInsert(string specificComment)
	{
		// The closing rule has no trailing carriage return, so each caller appends \r right after
		// the interpolated banner; this keeps the first using or class line on its own line.
		return "// ----------------------------------------------------------------------------------------\r" +
					 $"// Copyright © {CopyrightInfo.CopyrightYearRange(AppCore._currentProductEnum)} {AppCore.CompanyName} Inc.\r" +
					 "// This class can be used by anyone provided that the copyright notice remains intact.\r" +
					 "//\r" +
					 $"// {specificComment}\r" +
					 "// ----------------------------------------------------------------------------------------";
	}
	
	/// <summary>
	/// Callers that reference the helper use this identifier, and ConversionHelperClassText
	/// interpolates it into its class declaration. The two agree only because the text reads this
	/// getter rather than repeating the literal.
	/// </summary>
	public static string ConversionHelperClassName
	{
		get
		{
			return "ConversionHelper";
		}
	}

	/// <summary>
	/// Source for a static class of VB-style string and environment helpers. The char overload of
	/// MidStatement overwrites exactly one character at a one-based position. For target "abcde",
	/// start 2 and insert 'X', Remove(1, 1) gives "acde" and Insert(1, "X") gives "aXcde". A null
	/// target is left untouched.
	/// </summary>
	public static string ConversionHelperClassText
	{
		// The string overloads keep the target's length fixed: they pad by insert.Length, splice,
		// then cut back. With target "abcde", start 4 and insert "XYZ", padding gives "abcde   ",
		// Remove(3, 3) gives "abc  ", Insert gives "abcXYZ  ", and Substring(0, 5) gives "abcXY",
		// so text past the end is dropped. The length overload caps the spliced text at
		// Math.Min(insert.Length, length), so start 2 with "XYZ" and length 2 turns "abcde" into
		// "aXYde". A null target or insert returns without change.
		get
		{
			// StrReverse returns an empty string for null or empty input; otherwise it copies
			// characters from last to first into a pre-sized StringBuilder. RSet and LSet always
			// produce exactly length characters. A longer source is cut to its first length
			// characters, so RSet("abcdef", 3) is "abc". A shorter one is padded with spaces on
			// the left or right, so RSet("ab", 5) is "   ab" and LSet("ab", 5) is "ab   ". Null
			// becomes all spaces. CommandLineArgs copies Environment.GetCommandLineArgs() without
			// element 0, the program name, into a new read-only wrapper on each get.
			return $"{ClassCommentWithInsert("The methods in this class replicate the behavior of miscellaneous VB features.")}\r" +
					"using System;\r" +
				 "\r" +
				 $"public static class {ConversionHelperClassName}\r" +
				 "{\r" +
				 "	public static void MidStatement(ref string target, int oneBasedStart, char insert)\r" +
				 "	{\r" +
				 "		// These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)\r" +
				 "\r" +
				 "		if (target == null)\r" +
				 "			return;\r" +
				 "\r" +
				 "		target = target.Remove(oneBasedStart - 1, 1).Insert(oneBasedStart - 1, insert.ToString());\r" +
				 "	}\r" +
				 "\r" +
				 "	public static void MidStatement(ref string target, int oneBasedStart, string insert)\r" +
				 "	{\r" +
				 "		// These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)\r" +
				 "\r" +
				 "		if (target == null || insert == null)\r" +
				 "			return;\r" +
				 "\r" +
				 "		target = target.PadRight(target.Length + insert.Length).Remove(oneBasedStart - 1, insert.Length).Insert(oneBasedStart - 1, insert).Substring(0, target.Length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static void MidStatement(ref string target, int oneBasedStart, string insert, int length)\r" +
				 "	{\r" +
				 "		// These 'MidStatement' method overloads replicate the behavior of the VB 'Mid' statement (which is unrelated to the VB 'Mid' function)\r" +
				 "\r" +
				 "		if (target == null || insert == null)\r" +
				 "			return;\r" +
				 "\r" +
				 "		int minLength = Math.Min(insert.Length, length);\r" +
				 "		target = target.PadRight(target.Length + insert.Length).Remove(oneBasedStart - 1, minLength).Insert(oneBasedStart - 1, insert.Substring(0, minLength)).Substring(0, target.Length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string StrReverse(string expression)\r" +
				 "	{\r" +
				 "		if (string.IsNullOrEmpty(expression))\r" +
				 "			return string.Empty;\r" +
				 "\r" +
				 "		System.Text.StringBuilder reversedString = new(expression.Length);\r" +
				 "		for (int charIndex = expression.Length - 1; charIndex >= 0; charIndex--)\r" +
				 "		{\r" +
				 "			reversedString.Append(expression[charIndex]);\r" +
				 "		}\r" +
				 "		return reversedString.ToString();\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string RSet(string source, int length)\r" +
				 "	{\r" +
				 "		if (source == null)\r" +
				 "			return string.Empty.PadLeft(length);\r" +
				 "		else if (length < source.Length)\r" +
				 "			return source.Substring(0, length);\r" +
				 "		else\r" +
				 "			return source.PadLeft(length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string LSet(string source, int length)\r" +
				 "	{\r" +
				 "		if (source == null)\r" +
				 "			return string.Empty.PadRight(length);\r" +
				 "		else if (length < source.Length)\r" +
				 "			return source.Substring(0, length);\r" +
				 "		else\r" +
				 "			return source.PadRight(length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static System.Collections.ObjectModel.ReadOnlyCollection<string> CommandLineArgs\r" +
				 "	{\r" +
				 "		get\r" +
				 "		{\r" +
				 "			var args = Environment.GetCommandLineArgs();\r" +
				 "			string[] argsWithoutProgramName = new string[args.Length - 1];\r" +
				 "			for (int arg = 1; arg < args.Length; arg++)\r" +
				 "			{\r" +
				 "				argsWithoutProgramName[arg - 1] = args[arg];\r" +
				 "			}\r" +
				 "			return Array.AsReadOnly(argsWithoutProgramName);\r" +
				 "		}\r" +
				 "	}\r" +
				 "}";
		}
	}

	public static string NumericHelperClassName
	{
		get
		{
			return "NumericHelper";
		}
	}

	/// <summary>
	/// Source for IsNumeric and Val helpers. For a string, IsNumeric first tries double.TryParse
	/// with NumberStyles.Any in the current culture, which accepts signs, separators, currency
	/// symbols and exponents. If that fails and the text starts with 0x or &amp;H in any case, the
	/// remainder is tried as a hex long, so "&amp;HFF" counts. Any other non-null object goes
	/// through ToString() and double.TryParse with default settings.
	/// </summary>
	public static string NumericHelperClassText
	{
		// After the numeric checks, IsNumeric also accepts anything whose ToString() parses as a
		// bool, so both the value true and the string "False" yield true; null is rejected up
		// front. Val(object) tries a double first, then maps a boolean to -1 or 0, then maps a
		// parseable date to its day of month. Val(char) returns the digit's value, or 0 for a
		// non-digit.
		get
		{
			// Val(string) checks the hex prefixes first and returns a parsed hex value as a
			// double. Failing that, it tries ever shorter leading pieces of the text, so "12abc"
			// is tested as "12abc", "12ab", "12a" and then "12", returning 12; this costs up to
			// one parse per character. A hex-prefixed string whose rest isn't hex also reaches
			// this loop, so "0xZZ" stops at "0" and returns 0. Null, empty or wholly unparseable
			// input returns 0.
			return $"{ClassCommentWithInsert("The methods in this class replicate the behavior of IsNumeric and Val.")}\r" +
					"using System;\r" +
				 "using System.Globalization;\r" +
				 "\r" +
				 $"public static class {NumericHelperClassName}\r" +
				 "{\r" +
				 "	public static bool IsNumeric(object expression)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return false;\r" +
				 "\r" +
				 "		if (expression is string)\r" +
				 "		{\r" +
				 "			string expressionAsString = (string)expression;\r" +
				 "\r" +
				 "			if (double.TryParse(expressionAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testDouble))\r" +
				 "				return true;\r" +
				 "			else if (expressionAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (long.TryParse(expressionAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out long testLong))\r" +
				 "					return true;\r" +
				 "			}\r" +
				 "			else if (expressionAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (long.TryParse(expressionAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out long testLong))\r" +
				 "					return true;\r" +
				 "			}\r" +
				 "		}\r" +
				 "		else\r" +
				 "		{\r" +
				 "			if (double.TryParse(expression.ToString(), out double testDouble))\r" +
				 "				return true;\r" +
				 "		}\r" +
				 "\r" +
				 "		// VB's 'IsNumeric' returns true for any boolean value:\r" +
				 "		if (bool.TryParse(expression.ToString(), out bool testBool))\r" +
				 "			return true;\r" +
				 "\r" +
				 "		return false;\r" +
				 "	}\r" +
				 "\r" +
				 "	public static double Val(string expression)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return 0;\r" +
				 "\r" +
				 "		if (expression.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "		{\r" +
				 "			if (long.TryParse(expression.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out long testLong))\r" +
				 "				return testLong;\r" +
				 "		}\r" +
				 "		else if (expression.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "		{\r" +
				 "			if (long.TryParse(expression.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out long testLong))\r" +
				 "				return testLong;\r" +
				 "		}\r" +
				 "\r" +
				 "		// try the entire string, then progressively smaller substrings to replicate the behavior of VB's 'Val', which ignores trailing characters after a recognizable value:\r" +
				 "		for (int size = expression.Length; size > 0; size--)\r" +
				 "		{\r" +
				 "			if (double.TryParse(expression.Substring(0, size), out double testDouble))\r" +
				 "				return testDouble;\r" +
				 "		}\r" +
				 "\r" +
				 "		// no value is recognized, so return 0:\r" +
				 "		return 0;\r" +
				 "	}\r" +
				 "\r" +
				 "	public static double Val(object expression)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return 0;\r" +
				 "\r" +
				 "		if (double.TryParse(expression.ToString(), out double testDouble))\r" +
				 "			return testDouble;\r" +
				 "\r" +
				 "		// VB's 'Val' function returns -1 for 'true':\r" +
				 "		if (bool.TryParse(expression.ToString(), out bool testBool))\r" +
				 "			return testBool ? -1 : 0;\r" +
				 "\r" +
				 "		// VB's 'Val' function returns the day of the month for dates:\r" +
				 "		if (DateTime.TryParse(expression.ToString(), out DateTime testDate))\r" +
				 "			return testDate.Day;\r" +
				 "\r" +
				 "		// no value is recognized, so return 0:\r" +
				 "		return 0;\r" +
				 "	}\r" +
				 "\r" +
				 "	public static int Val(char expression)\r" +
				 "	{\r" +
				 "		if (int.TryParse(expression.ToString(), out int testInt))\r" +
				 "			return testInt;\r" +
				 "		else\r" +
				 "			return 0;\r" +
				 "	}\r" +
				 "\r" +
				 "}";
		}
	}

	public static string DateHelperClassName
	{
		get
		{
			return "DateHelper";
		}
	}

	/// <summary>
	/// Source for IsDate and DateDiff. IsDate is false for null and otherwise reports whether the
	/// object's ToString() parses as a DateTime in the current culture. DateDiff computes dateTwo
	/// relative to dateOne, so the result is negative when dateTwo is earlier. An enum value with
	/// no case returns 0.
	/// </summary>
	public static string DateHelperClassText
	{
		// The Day, DayOfYear, Hour, Minute and Second cases subtract the two values and cast the
		// TimeSpan total to long, which drops the fraction toward zero. For example, 36 hours
		// apart gives 1 day or 36 hours, and -36 hours gives -1 day. Weekday divides the total
		// days by 7 the same way, so 13 days give 1.
		get
		{
			// Month, Quarter and Year compare calendar fields only, so 31 January to 1 February is
			// 1 month. Quarter maps months to 1 through 4 with Math.Ceiling(month / 3.0), so
			// November 2020 (quarter 4) to February 2021 (quarter 1) gives 4 + 1 - 4 = 1.
			// WeekOfYear moves each date back, at most six days, to the current culture's
			// FirstDayOfWeek, then counts whole weeks between the two. With Sunday first, a
			// Saturday and the next day at the same time give 7 days, so 1.
			return $"{ClassCommentWithInsert("The methods in this class replicate the behavior of IsDate and DateDiff.")}\r" +
					"using System;\r" +
				 "using System.Globalization;\r" +
				 "\r" +
				 $"public static class {DateHelperClassName}\r" +
				 "{\r" +
				 "	public static bool IsDate(object expression)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return false;\r" +
				 "\r" +
				 "		return DateTime.TryParse(expression.ToString(), out DateTime testDate);\r" +
				 "	}\r" +
				 "\r" +
				 "	public enum DateInterval\r" +
				 "	{\r" +
				 "		Day,\r" +
				 "		DayOfYear,\r" +
				 "		Hour,\r" +
				 "		Minute,\r" +
				 "		Month,\r" +
				 "		Quarter,\r" +
				 "		Second,\r" +
				 "		Weekday,\r" +
				 "		WeekOfYear,\r" +
				 "		Year\r" +
				 "	}\r" +
				 "\r" +
				 "	public static long DateDiff(DateInterval intervalType, DateTime dateOne, DateTime dateTwo)\r" +
				 "	{\r" +
				 "		switch (intervalType)\r" +
				 "		{\r" +
				 "			case DateInterval.Day:\r" +
				 "			case DateInterval.DayOfYear:\r" +
				 "				TimeSpan spanForDays = dateTwo - dateOne;\r" +
				 "				return (long)spanForDays.TotalDays;\r" +
				 "			case DateInterval.Hour:\r" +
				 "				TimeSpan spanForHours = dateTwo - dateOne;\r" +
				 "				return (long)spanForHours.TotalHours;\r" +
				 "			case DateInterval.Minute:\r" +
				 "				TimeSpan spanForMinutes = dateTwo - dateOne;\r" +
				 "				return (long)spanForMinutes.TotalMinutes;\r" +
				 "			case DateInterval.Month:\r" +
				 "				return ((dateTwo.Year - dateOne.Year) * 12) + (dateTwo.Month - dateOne.Month);\r" +
				 "			case DateInterval.Quarter:\r" +
				 "				long dateOneQuarter = (long)Math.Ceiling(dateOne.Month / 3.0);\r" +
				 "				long dateTwoQuarter = (long)Math.Ceiling(dateTwo.Month / 3.0);\r" +
				 "				return (4 * (dateTwo.Year - dateOne.Year)) + dateTwoQuarter - dateOneQuarter;\r" +
				 "			case DateInterval.Second:\r" +
				 "				TimeSpan spanForSeconds = dateTwo - dateOne;\r" +
				 "				return (long)spanForSeconds.TotalSeconds;\r" +
				 "			case DateInterval.Weekday:\r" +
				 "				TimeSpan spanForWeekdays = dateTwo - dateOne;\r" +
				 "				return (long)(spanForWeekdays.TotalDays / 7.0);\r" +
				 "			case DateInterval.WeekOfYear:\r" +
				 "				DateTime dateOneModified = dateOne;\r" +
				 "				DateTime dateTwoModified = dateTwo;\r" +
				 "				while (dateTwoModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)\r" +
				 "				{\r" +
				 "					dateTwoModified = dateTwoModified.AddDays(-1);\r" +
				 "				}\r" +
				 "				while (dateOneModified.DayOfWeek != DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek)\r" +
				 "				{\r" +
				 "					dateOneModified = dateOneModified.AddDays(-1);\r" +
				 "				}\r" +
				 "				TimeSpan spanForWeekOfYear = dateTwoModified - dateOneModified;\r" +
				 "				return (long)(spanForWeekOfYear.TotalDays / 7.0);\r" +
				 "			case DateInterval.Year:\r" +
				 "				return dateTwo.Year - dateOne.Year;\r" +
				 "			default:\r" +
				 "				return 0;\r" +
				 "		}\r" +
				 "	}\r" +
				 "}";
		}
	}

	public static string VBStringsClassName
	{
		get
		{
			return "VBStrings";
		}
	}

	/// <summary>
	/// Source for Left, Right, Mid and Replace helpers. Left and Right return an empty string for
	/// null or empty input, and the whole string when length reaches its length. Otherwise they
	/// return the first or last length characters, so Right("hello", 3) is "llo".
	/// </summary>
	public static string VBStringsClassText
	{
		// Mid takes a one-based start and, unlike Left and Right, returns null for null input. A
		// start past the end gives an empty string. A length of 0 (the default), or one that runs
		// past the end, returns everything from start on: Mid("hello", 2, 3) is "ell" and
		// Mid("hello", 4, 10) is "lo". Because 0 means "to the end", a zero-length piece can't be
		// requested this way.
		get
		{
			// The string overload of Replace returns null for a null expression and returns the
			// expression unchanged when either the old or the new value is null; otherwise it
			// defers to string.Replace. The char overload only guards against a null expression.
			// This text emits no using directives, as it names nothing outside the core string
			// type.
			return $"{ClassCommentWithInsert("The methods in this class replicate the behavior of some VB string functions.")}\r" +
					$"public static class {VBStringsClassName}\r" +
				 "{\r" +
				 "	public static string Right(string expression, int length)\r" +
				 "	{\r" +
				 "		if (string.IsNullOrEmpty(expression))\r" +
				 "			return string.Empty;\r" +
				 "		else if (length >= expression.Length)\r" +
				 "			return expression;\r" +
				 "		else\r" +
				 "			return expression.Substring(expression.Length - length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string Left(string expression, int length)\r" +
				 "	{\r" +
				 "		if (string.IsNullOrEmpty(expression))\r" +
				 "			return string.Empty;\r" +
				 "		else if (length >= expression.Length)\r" +
				 "			return expression;\r" +
				 "		else\r" +
				 "			return expression.Substring(0, length);\r" +
				 "	}\r" +
				 "\r" +
				 "	/// <param name=\"expression\"> The source expression. </param>\r" +
				 "	/// <param name=\"start\"> The 1-based starting index (as in VB) of the string to extract. </param>\r" +
				 "	/// <param name=\"length\"> The length of the string to extract. </param>\r" +
				 "	public static string Mid(string expression, int start, int length = 0)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return null;\r" +
				 "		else if (start > expression.Length)\r" +
				 "			return string.Empty;\r" +
				 "		else if (length == 0)\r" +
				 "			return expression.Substring(start - 1);\r" +
				 "		else if (start - 1 + length > expression.Length)\r" +
				 "			return expression.Substring(start - 1);\r" +
				 "		else\r" +
				 "			return expression.Substring(start - 1, length);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string Replace(string expression, string oldValue, string newValue)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return null;\r" +
				 "		else if (oldValue == null || newValue == null)\r" +
				 "			return expression;\r" +
				 "		else\r" +
				 "			return expression.Replace(oldValue, newValue);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static string Replace(string expression, char oldChar, char newChar)\r" +
				 "	{\r" +
				 "		if (expression == null)\r" +
				 "			return null;\r" +
				 "		else\r" +
				 "			return expression.Replace(oldChar, newChar);\r" +
				 "	}\r" +
				 "}";
		}
	}

	public static string VBCastingClassName
	{
		get
		{
			return "VBCasting";
		}
	}

	/// <summary>
	/// Source for VB-style numeric casts. Each method first checks for a string and tries the
	/// target type's own TryParse with NumberStyles.Any in the current culture. Only when that
	/// fails does it look at the 0x and &amp;H prefixes, because NumberStyles.Any doesn't accept
	/// hex. CDbl and CSng have no hex branch; when their parse fails they fall through to Convert,
	/// which throws FormatException for text it can't read.
	/// </summary>
	public static string VBCastingClassText
	{
		// For the integer casts, a text such as "2.5" fails the integer parse, because a nonzero
		// fraction isn't allowed. It is then parsed as a double and passed to Convert, which
		// rounds to the nearest integer with ties to even, so "2.5" gives 2 and "3.5" gives 4.
		// Values outside the target range make Convert throw OverflowException. A string that
		// passes none of the parses reaches Convert as text and throws FormatException.
		get
		{
			// Hex text is read as the raw bit pattern of the target type, so a signed cast of
			// all-ones digits is negative: CShort("&HFFFF") is -1 and CInt("0xFFFFFFFF") is -1. A
			// boolean true maps to all bits set, which is -1 for the signed types and MaxValue for
			// the unsigned ones; false maps to 0. Any other object, null included, goes to the
			// matching Convert method, which yields 0 for null.
			return $"{ClassCommentWithInsert("The methods in this class replicate the behavior of the VB numeric casts (such as CInt).")}\r" +
					"using System;\r" +
				 "using System.Globalization;\r" +
				 "\r" +
				 $"public static class {VBCastingClassName}\r" +
				 "{\r" +
				 "	public static double CDbl(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return testForDouble;\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? -1.0 : 0.0;\r" +
				 "\r" +
				 "		return Convert.ToDouble(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static float CSng(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			if (float.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out float testForFloat))\r" +
				 "				return testForFloat;\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? -1.0F : 0.0F;\r" +
				 "\r" +
				 "		return Convert.ToSingle(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static short CShort(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			short testForShort;\r" +
				 "			if (short.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForShort))\r" +
				 "				return testForShort;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (short.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForShort))\r" +
				 "					return testForShort;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (short.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForShort))\r" +
				 "					return testForShort;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToInt16(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? (short)-1 : (short)0;\r" +
				 "\r" +
				 "		return Convert.ToInt16(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static int CInt(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			int testForInt;\r" +
				 "			if (int.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForInt))\r" +
				 "				return testForInt;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (int.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForInt))\r" +
				 "					return testForInt;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (int.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForInt))\r" +
				 "					return testForInt;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToInt32(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? -1 : 0;\r" +
				 "\r" +
				 "		return Convert.ToInt32(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static long CLng(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			long testForLong;\r" +
				 "			if (long.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForLong))\r" +
				 "				return testForLong;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (long.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForLong))\r" +
				 "					return testForLong;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (long.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForLong))\r" +
				 "					return testForLong;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToInt64(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? -1 : 0;\r" +
				 "\r" +
				 "		return Convert.ToInt64(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	[CLSCompliant(false)]\r" +
				 "	public static ushort CUShort(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			ushort testForUShort;\r" +
				 "			if (ushort.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForUShort))\r" +
				 "				return testForUShort;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (ushort.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUShort))\r" +
				 "					return testForUShort;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (ushort.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUShort))\r" +
				 "					return testForUShort;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToUInt16(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? ushort.MaxValue : (ushort)0;\r" +
				 "\r" +
				 "		return Convert.ToUInt16(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	[CLSCompliant(false)]\r" +
				 "	public static uint CUInt(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			uint testForUInt;\r" +
				 "			if (uint.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForUInt))\r" +
				 "				return testForUInt;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (uint.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUInt))\r" +
				 "					return testForUInt;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (uint.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForUInt))\r" +
				 "					return testForUInt;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToUInt32(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? uint.MaxValue : 0;\r" +
				 "\r" +
				 "		return Convert.ToUInt32(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	[CLSCompliant(false)]\r" +
				 "	public static ulong CULng(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			ulong testForULong;\r" +
				 "			if (ulong.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForULong))\r" +
				 "				return testForULong;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (ulong.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForULong))\r" +
				 "					return testForULong;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (ulong.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForULong))\r" +
				 "					return testForULong;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToUInt64(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? ulong.MaxValue : 0;\r" +
				 "\r" +
				 "		return Convert.ToUInt64(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	[CLSCompliant(false)]\r" +
				 "	public static byte CByte(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			byte testForByte;\r" +
				 "			if (byte.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForByte))\r" +
				 "				return testForByte;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (byte.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForByte))\r" +
				 "					return testForByte;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (byte.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForByte))\r" +
				 "					return testForByte;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToByte(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? byte.MaxValue : (byte)0;\r" +
				 "\r" +
				 "		return Convert.ToByte(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "	public static sbyte CSByte(object subject)\r" +
				 "	{\r" +
				 "		if (subject is string)\r" +
				 "		{\r" +
				 "			string subjectAsString = (string)subject;\r" +
				 "\r" +
				 "			sbyte testForSByte;\r" +
				 "			if (sbyte.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out testForSByte))\r" +
				 "				return testForSByte;\r" +
				 "			else if (subjectAsString.StartsWith(\"0x\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (sbyte.TryParse(subjectAsString.Substring(\"0x\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForSByte))\r" +
				 "					return testForSByte;\r" +
				 "			}\r" +
				 "			else if (subjectAsString.StartsWith(\"&H\", StringComparison.OrdinalIgnoreCase))\r" +
				 "			{\r" +
				 "				if (sbyte.TryParse(subjectAsString.Substring(\"&H\".Length), NumberStyles.AllowHexSpecifier, CultureInfo.CurrentCulture, out testForSByte))\r" +
				 "					return testForSByte;\r" +
				 "			}\r" +
				 "\r" +
				 "			if (double.TryParse(subjectAsString, NumberStyles.Any, CultureInfo.CurrentCulture, out double testForDouble))\r" +
				 "				return Convert.ToSByte(testForDouble);\r" +
				 "		}\r" +
				 "		else if (subject is bool)\r" +
				 "			return (bool)subject ? (sbyte)-1 : (sbyte)0;\r" +
				 "\r" +
				 "		return Convert.ToSByte(subject);\r" +
				 "	}\r" +
				 "\r" +
				 "}";
		}
	}

	public static string MyComputerClassName
	{
		get
		{
			return "Computer";
		}
	}

	/// <summary>
	/// Source for a static class My.Computer, in namespace My, that exposes one shared instance
	/// each of Audio, Clock, ComputerInfo, Keyboard, Mouse, Network and Ports from
	/// Microsoft.VisualBasic.Devices. Each instance is created by its property initializer when the
	/// class is first initialized. The header is spelled out here rather than built by
	/// ClassCommentWithInsert, whose insert fills a single line, and it states that a
	/// Microsoft.VisualBasic reference is required.
	/// </summary>
	public static string MyComputerClassText
	{
		get
		{
			return $"// ----------------------------------------------------------------------------------------\r" +
					 $"// Copyright © {CopyrightInfo.CopyrightYearRange(AppCore._currentProductEnum)} {AppCore.CompanyName} Inc.\r" +
					 "// This class can be used by anyone provided that the copyright notice remains intact.\r" +
					 "//\r" +
					 "// This class allows the following VB My.Computer properties to be called from C#:\r" +
					 "// My.Computer.Audio\r" +
					 "// My.Computer.Clock\r" +
					 "// My.Computer.Info\r" +
					 "// My.Computer.Keyboard\r" +
					 "// My.Computer.Mouse\r" +
					 "// My.Computer.Network\r" +
					 "// My.Computer.Ports\r" +
					 "//\r" +
					 "// Notes:\r" +
					 "// 1. A reference to the Microsoft.VisualBasic assembly is required.\r" +
					 "// 2. Calls to My.Computer.Clipboard, My.Computer.FileSystem, My.Computer.Name,\r" +
					 "// My.Computer.Registry, and My.Computer.Screen are converted inline.\r" +
					 "// ----------------------------------------------------------------------------------------\r" +
					 "\r" +
					 "using Microsoft.VisualBasic.Devices;\r" +
					 "\r" +
					 "namespace My\r" +
					 "{\r" +
					 "	public static class " + MyComputerClassName + "\r" +
					 "	{\r" +
					 "		public static Audio Audio { get; } = new();\r" +
					 "		public static Clock Clock { get; } = new();\r" +
					 "		public static ComputerInfo Info { get; } = new();\r" +
					 "		public static Keyboard Keyboard { get; } = new();\r" +
					 "		public static Mouse Mouse { get; } = new();\r" +
					 "		public static Network Network { get; } = new();\r" +
					 "		public static Ports Ports { get; } = new();\r" +
					 "	}\r" +
					 "}";
		}
	}

	/// <summary>
	/// ThreadSafeObjectProviderClassText uses this name twice, in the class declaration and as the
	/// static constructor's name. Both must match for the emitted code to compile.
	/// </summary>
	public static string ThreadSafeObjectProviderClassName
	{
		get
		{
			return "ThreadSafeObjectProvider";
		}
	}

	/// <summary>
	/// Source for a generic provider whose instance field is marked ThreadStatic, so each thread
	/// sees its own copy of the field. GetInstance builds a T with
	/// Activator.CreateInstance&lt;T&gt;() the first time a thread finds its field null, then
	/// returns that same object on later calls from that thread. The static field is separate for
	/// each closed type, so providers for two different types keep distinct instances. The new()
	/// constraint guarantees the parameterless constructor that this call needs.
	/// </summary>
	public static string ThreadSafeObjectProviderClassText
	{
		get
		{
			return $"{ClassCommentWithInsert("This class replicates the VB compiler-generated ThreadSafeObjectProvider class.")}\r" +
					 $"internal sealed class {ThreadSafeObjectProviderClassName}<T> where T : new()\r" +
					 "{\r" +
					 "	[System.ThreadStaticAttribute]\r" +
					 "	private static T instance;\r" +
					 "\r" +
					 $"	static {ThreadSafeObjectProviderClassName}()\r" +
					 "	{\r" +
					 "	}\r" +
					 "\r" +
					 "	public T GetInstance()\r" +
					 "	{\r" +
					 "		if (instance == null)\r" +
					 "			instance = System.Activator.CreateInstance<T>();\r" +
					 "		return instance;\r" +
					 "	}\r" +
					 "}";
		}
	}

	public static string VBCollectionClassName
	{
		get
		{
			return "VBCollection";
		}
	}

	/// <summary>
	/// Source for a VB-style collection that keeps two parallel lists, objects and keys, at
	/// identical indices. Insert, RemoveAt and Clear are the only members that change them, and
	/// each one changes both lists together, so an item and its key (possibly null) stay paired.
	/// Keys aren't checked for uniqueness, and every lookup by key uses the first match from
	/// IndexOf.
	/// </summary>
	public static string VBCollectionClassText
	{
		// Add checks after before before. A string after inserts just behind that key's position.
		// An integer after, read as one-based position n, inserts at zero-based index n, directly
		// behind item n. A string before inserts at the key's index, and an integer before n
		// inserts at index n - 1. With neither, the item is appended. For example, in a collection
		// of three, Add(x, after: 2) places x at index 2, making it the third item.
		get
		{
			// Positions are one-based in Remove(int) and the int indexer and are converted by
			// subtracting 1, so item 1 is objects[0]. Removing or reading by a key that isn't
			// present passes -1 to the list, which throws ArgumentOutOfRangeException. Count
			// reports the size of the object list, and enumeration yields the stored objects in
			// order without their keys.
			return $"{ClassCommentWithInsert("This class replicates the behavior of the VB Collection class.")}\r" +
					"using System.Collections.Generic;\r" +
				 "using System.Collections;\r" +
				 "using System;\r" +
				 "\r" +
				 $"public class {VBCollectionClassName} : IEnumerable\r" +
				 "{\r" +
				 "	private List<object> objects = new();\r" +
				 "	private List<string> keys = new();\r" +
				 "\r" +
				 "	public void Add(object newObject, string key = null, object before = null, object after = null)\r" +
				 "	{\r" +
				 "		if (after != null)\r" +
				 "		{\r" +
				 "			if (after as string != null)\r" +
				 "				Insert(newObject, keys.IndexOf(after as string) + 1, key);\r" +
				 "			else\r" +
				 "				Insert(newObject, (int)after, key);\r" +
				 "		}\r" +
				 "		else if (before != null)\r" +
				 "		{\r" +
				 "			if (before as string != null)\r" +
				 "				Insert(newObject, keys.IndexOf(before as string), key);\r" +
				 "			else\r" +
				 "				Insert(newObject, (int)before - 1, key);\r" +
				 "		}\r" +
				 "		else\r" +
				 "			Insert(newObject, objects.Count, key);\r" +
				 "	}\r" +
				 "\r" +
				 "	private void Insert(object newObject, int index, string key)\r" +
				 "	{\r" +
				 "		objects.Insert(index, newObject);\r" +
				 "		keys.Insert(index, key);\r" +
				 "	}\r" +
				 "\r" +
				 "	public void Clear()\r" +
				 "	{\r" +
				 "		objects.Clear();\r" +
				 "		keys.Clear();\r" +
				 "	}\r" +
				 "\r" +
				 "	public bool Contains(string key)\r" +
				 "	{\r" +
				 "		return keys.Contains(key);\r" +
				 "	}\r" +
				 "\r" +
				 "	public int Count\r" +
				 "	{\r" +
				 "		get\r" +
				 "		{\r" +
				 "			return objects.Count;\r" +
				 "		}\r" +
				 "	}\r" +
				 "\r" +
				 "	public void Remove(string key)\r" +
				 "	{\r" +
				 "		RemoveAt(keys.IndexOf(key));\r" +
				 "	}\r" +
				 "\r" +
				 "	public void Remove(int positionOneBased)\r" +
				 "	{\r" +
				 "		RemoveAt(positionOneBased - 1);\r" +
				 "	}\r" +
				 "\r" +
				 "	private void RemoveAt(int index)\r" +
				 "	{\r" +
				 "		objects.RemoveAt(index);\r" +
				 "		keys.RemoveAt(index);\r" +
				 "	}\r" +
				 "\r" +
				 "	public object this[int positionOneBased]\r" +
				 "	{\r" +
				 "		get\r" +
				 "		{\r" +
				 "			return objects[positionOneBased - 1];\r" +
				 "		}\r" +
				 "	}\r" +
				 "\r" +
				 "	public object this[string key]\r" +
				 "	{\r" +
				 "		get\r" +
				 "		{\r" +
				 "			return objects[keys.IndexOf(key)];\r" +
				 "		}\r" +
				 "	}\r" +
				 "\r" +
				 "	public IEnumerator GetEnumerator()\r" +
				 "	{\r" +
				 "		return objects.GetEnumerator();\r" +
				 "	}\r" +
				 "}";
		}
	}
}
