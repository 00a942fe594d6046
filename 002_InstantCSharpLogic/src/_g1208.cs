/*
 * Holds text-level helpers that take apart and rewrite single lines of source code and lists of
 * lines. A set of static operator lists is built once in the static constructor, one per
 * precedence level, and each level also holds every operator of the tighter levels. The left and
 * right operand scanners walk from an operator index over brackets, words, literals and generic
 * arguments. After each piece they ask TryFindOperatorBefore or TryFindOperatorAfter whether an
 * operator of that level continues the operand, so the operand stops at the first looser operator.
 * The remaining methods find statement starts and ends, split brace initializers, and search line
 * lists for code lines and #If/#Else/#End If structure. Several of them insert Else, If or End If
 * lines into a caller's list. Most scanning loops return early as soon as AppCore._g43 is set.
 */
using System;

internal static class _g1208
{
	/// <summary>
	/// Tightest precedence level, filled in InitializeOperatorLists and handed out by GetOperators
	/// for UnaryOps. Each list below starts as a copy of the level before it, so any list can be
	/// searched alone for every operator that binds at least that tightly.
	/// </summary>
	private static readonly System.Collections.Generic.List<string> UnaryOperators =
		new System.Collections.Generic.List<string>();

	private static readonly System.Collections.Generic.List<string> MultiplicativeOperators =
		new System.Collections.Generic.List<string>();

	/// <summary>
	/// Multiplicative level plus the backslash operator, returned for VBIntegerDivision.
	/// </summary>
	private static readonly System.Collections.Generic.List<string>
		IntegerDivisionOperators = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Integer-division level plus "%"; returned for VBModulus.
	/// </summary>
	private static readonly System.Collections.Generic.List<string> ModulusOperators =
		new System.Collections.Generic.List<string>();

	private static readonly System.Collections.Generic.List<string> AdditiveOperators =
		new System.Collections.Generic.List<string>();

	private static readonly System.Collections.Generic.List<string> ShiftOperators =
		new System.Collections.Generic.List<string>();

	/// <summary>
	/// Shift level plus comparisons and, depending on _g53 flags, keyword operators such as "in",
	/// "is", "as" and "instanceof".
	/// </summary>
	private static readonly System.Collections.Generic.List<string> RelationalOperators =
		new System.Collections.Generic.List<string>();

	private static readonly System.Collections.Generic.List<string>
		EqualityOperators = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Loosest level, returned for BitwiseAndLogical; it also holds "=" only where a scanner
	/// matches it through the equality and assignment checks, since "=" itself is not added to any
	/// list.
	/// </summary>
	private static readonly System.Collections.Generic.List<string> LogicalOperators =
		new System.Collections.Generic.List<string>();

	/// <summary>
	/// Pairs a fully qualified type name with its last dotted segment, so a lookup can accept
	/// either "System.Collections.Generic.List" or "List". Entries built with requiresFullName
	/// accept only the qualified form.
	/// </summary>
	private sealed class CollectionTypeName
	{
		private readonly string _fullName;
		private readonly string _shortName;
		private readonly bool _requiresFullName;
		public CollectionTypeName(string fullName, bool requiresFullName)
		{
			_fullName = fullName;
			// The short form comes from _g1258, which drops a trailing <...> or (...) and keeps
			// the text after the last dot: "System.Collections.Generic.List" gives "List", and a
			// name with no dot such as "list" or "std::map" stays as it is.
			_shortName = _g1208._g1258(_fullName);
			_requiresFullName = requiresFullName;
		}

		/// <summary>
		/// Comparison is exact and case-sensitive, with no stripping of generic arguments, so
		/// "List" matches the List entry but "List&lt;int&gt;" does not. For the IList entry,
		/// "IList" returns false because that entry requires the full name, while
		/// "System.Collections.Generic.IList" returns true.
		/// </summary>
		public bool Matches(string typeName)
		{
			if (_fullName == typeName) {
				return true;
			}

			if (_shortName == typeName) {
				if (_requiresFullName) {
					return false;
				}
				return true;
			}

			return false;
		}

	}

	/// <summary>
	/// .NET collection names checked by _g1234; IList and IDictionary are the two entries that must
	/// be written in full to match.
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> DotNetCollectionTypes =
		new _g1208.CollectionTypeName[] {
			new _g1208.CollectionTypeName("System.Collections.Generic.List", false),
			new _g1208.CollectionTypeName("System.Collections.Generic.IReadOnlyList", false),
			new _g1208.CollectionTypeName("System.Collections.Generic.IList", true),
			new _g1208.CollectionTypeName("System.Collections.Generic.Dictionary", false),
			new _g1208.CollectionTypeName("System.Collections.Generic.IReadOnlyDictionary", false),
			new _g1208.CollectionTypeName("System.Collections.Generic.IDictionary", true),
			new _g1208.CollectionTypeName("System.Collections.Generic.SortedDictionary", false),
			new _g1208.CollectionTypeName("System.Collections.ObjectModel.Collection", false),
			new _g1208.CollectionTypeName("System.Collections.Concurrent.ConcurrentDictionary", false)
		};

	/// <summary>
	/// Java collection names checked by _g1235; all entries also match by their bare class name,
	/// e.g. "ArrayList".
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> JavaCollectionTypes =
		new _g1208.CollectionTypeName[] {
			new _g1208.CollectionTypeName("java.util.AbstractList", false),
			new _g1208.CollectionTypeName("java.util.ArrayList", false),
			new _g1208.CollectionTypeName("java.util.List", false),
			new _g1208.CollectionTypeName("java.util.Vector", false),
			new _g1208.CollectionTypeName("java.util.Collection", false),
			new _g1208.CollectionTypeName("java.util.Map", false),
			new _g1208.CollectionTypeName("java.util.HashMap", false),
			new _g1208.CollectionTypeName("java.util.Hashtable", false),
			new _g1208.CollectionTypeName("java.util.EnumMap", false),
			new _g1208.CollectionTypeName("java.util.TreeMap", false)
		};

	/// <summary>
	/// Python collection names; with no dots, full and short forms are the same string.
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> PythonCollectionTypes =
		new _g1208.CollectionTypeName[] {
			new _g1208.CollectionTypeName("list", false),
			new _g1208.CollectionTypeName("dict", false)
		};

	/// <summary>
	/// C++ collection names; "::" is not a dot, so the short form of "std::vector" is "std::vector"
	/// and a bare "vector" does not match.
	/// </summary>
	private static readonly System.Collections.Generic.IReadOnlyList<CollectionTypeName> CppCollectionTypes =
		new _g1208.CollectionTypeName[] {
			new _g1208.CollectionTypeName("std::map", false),
			new _g1208.CollectionTypeName("std::unordered_map", false),
			new _g1208.CollectionTypeName("std::vector", false)
		};

	/// <summary>
	/// Characters _g1268 looks for to decide whether an expression holds an operator.
	/// </summary>
	private static readonly char[] OperatorChars =
		new char[] {
			'=',
			'/',
			'<',
			'>',
			'+',
			'*',
			'-',
			'^',
			'~',
			'&',
			'|',
			'\\',
			'?',
			'!'
		};

	/// <summary>
	/// Runs once before any member is used, so every operator list is complete before GetOperators
	/// can return it; nothing else writes to the lists afterwards.
	/// </summary>
	static _g1208()
	{
		InitializeOperatorLists();
	}

	/// <summary>
	/// The statements must run from the tightest level to the loosest, because each AddRange copies
	/// the previous list as it stands at that moment. For example AdditiveOperators ends up as the
	/// unary operators, "*", "/", possibly "%", "\", "%", then "+" and "-". List order is also the
	/// order in which TryFindOperatorAfter and TryFindOperatorBefore test candidates, and both
	/// return on the first accepted match.
	/// </summary>
	private static void InitializeOperatorLists()
	{
		// Each precedence level also holds the operators of the levels that bind tighter:

		UnaryOperators.AddRange(new string[] { "!", "~", "++", "--" });

		MultiplicativeOperators.AddRange(UnaryOperators);

		// When _g53._g65 is set, "%" is left out here and first appears at the modulus level
		// below, so in that mode it binds more loosely than "*", "/" and "\".
		if (_g53._g65) {
			MultiplicativeOperators.AddRange(new string[] { "*", "/" });
		} else {
			MultiplicativeOperators.AddRange(new string[] { "*", "/", "%" });
		}

		IntegerDivisionOperators.AddRange(MultiplicativeOperators);

		IntegerDivisionOperators.Add("\\");

		ModulusOperators.AddRange(IntegerDivisionOperators);
		ModulusOperators.Add("%");

		AdditiveOperators.AddRange(ModulusOperators);
		AdditiveOperators.AddRange(new string[] { "+", "-" });

		ShiftOperators.AddRange(AdditiveOperators);
		ShiftOperators.AddRange(new string[] { "<<", ">>" });
		// The unsigned shift ">>>" is only recognised when _g53._g67 or _g53._g68 is set.
		if (_g53._g67 || _g53._g68) {
			ShiftOperators.Add(">>>");
		}

		RelationalOperators.AddRange(ShiftOperators);
		RelationalOperators.AddRange(new string[] { "<", "<=", ">", ">=" });
		// Word operators join the relational level only under their flags: "in", "not in" and "is
		// not" under _g53._g73, "is" under _g53._g77 or _g53._g73, "as" under _g53._g77, and
		// "instanceof" under the next flag.
		if (_g53._g73) {
			RelationalOperators.AddRange(new string[] { "in", "not in", "is not" });
		}
		if (_g53._g77 || _g53._g73) {
			RelationalOperators.Add("is");
		}
		if (_g53._g77) {
			RelationalOperators.Add("as");
		}
		if (_g53.ElvaLin_g76) {
			RelationalOperators.Add("instanceof");
		}

		EqualityOperators.AddRange(RelationalOperators);
		EqualityOperators.AddRange(new string[] { "==", "!=" });
		// These spellings are added whatever the flags, so the equality level always knows "<>",
		// "Is" and "IsNot".
		EqualityOperators.AddRange(new string[] { "<>", "Is", "IsNot" });

		LogicalOperators.AddRange(EqualityOperators);
		// "&" is listed before "&&" and "|" before "||"; the scanners skip the single character
		// when the text actually starts with the doubled form, which lets the later, longer entry
		// match.
		LogicalOperators.AddRange(new string[] { "&", "^", "|", "&&", "||" });
		LogicalOperators.AddRange(new string[] { "Not", "And", "AndAlso", "Or", "OrElse", "Xor" });
	}

	/// <summary>
	/// Walks every string literal in code from left to right. _g1575._g1614 finds the next opening
	/// quote after start, and _g1575's end finder gives its closing index; a -1 from that finder
	/// stops the whole pass. The literal's parentheses are removed when they hold nothing else and
	/// the character before the '(' is none of a character _g798._g800 accepts, ']', '&gt;' or ')'.
	/// For example x = ("a") becomes x = "a", while f("a") and arr[i]("a") keep theirs.
	/// </summary>
	public static void _g1233(ref string code)
	{
		int start = -1;
		while ((start = _g1575._g1614(code, "\"", (start + 1), true)) > -1) {
			// Checked once per literal so a long line can be abandoned early.
			if (AppCore._g43) {
				return;
			}
			int end = _g1575.Copyright_LorriVik_g1606(code, start);
			if (end == -1) {
				return;
			}

			// Drops parentheses that only wrap a string literal, unless they belong to a call or an index:

			if (start > 2 && code[start - 1] == '(' && code[end + 1] == ')') {
				char previous = _g1575._g1632(code, (start - 1) - 1);
				if (!_g798._g800(previous) && previous != ']' && previous != '>' && previous != ')') {
					// The closing parenthesis is removed first so the index of the opening one is
					// still valid for the second Remove; both saved indexes then move back by one
					// to match the shortened text.
					code = code.Remove(end + 1, 1).Remove(start - 1, 1);
					start -= 1;
					end -= 1;
				}
			}

			// Resuming at the closing quote makes the next search begin after this literal, so
			// quotes inside it are never taken as new openings.
			start = end;
		}
	}

	/// <summary>
	/// Linear scan of the .NET table, returning true on the first entry whose Matches accepts
	/// typeName; an empty or unknown name gives false. The three methods that follow do the same
	/// over the Java, Python and C++ tables.
	/// </summary>
	public static bool _g1234(string typeName)
	{
		foreach (CollectionTypeName entry in DotNetCollectionTypes) {
			if (entry.Matches(typeName)) {
				return true;
			}
		}

		return false;
	}

	public static bool _g1235(string typeName)
	{
		foreach (CollectionTypeName entry in JavaCollectionTypes) {
			if (entry.Matches(typeName)) {
				return true;
			}
		}

		return false;
	}

	public static bool ElvaLin_g1236(string typeName)
	{
		foreach (CollectionTypeName entry in PythonCollectionTypes) {
			if (entry.Matches(typeName)) {
				return true;
			}
		}

		return false;
	}

	public static bool _g1237(string typeName)
	{
		foreach (CollectionTypeName entry in CppCollectionTypes) {
			if (entry.Matches(typeName)) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Decides whether an expression is one that the checks below recognise, trying the cheapest
	/// tests first and answering true on the first that succeeds. The fallback splits the
	/// expression at '|' and requires every part to pass IsRecognizedExpression, so one
	/// unrecognised part makes the whole result false.
	/// </summary>
	public static bool _g1238(string expression)
	{
		// Callers may pass padded text; every test below sees the trimmed form.
		expression = expression.Trim();

		if (_g1575.ElvaLin_g1596(expression)) {
			return true;
		}

		if (expression == _g810._g853) {
			return true;
		}

		// The character set holds digits, the decimal point, spaces, arithmetic signs, parentheses
		// and | and &, that is, the characters of a plain numeric expression.
		if (!_g1575._g1600(expression, ".0123456789 +-*/()|&")) {
			return true;
		}

		if (_g1575._g1598(expression)) {
			return true;
		}

		if (_g1575._g1593(expression)) {
			return true;
		}

		if (_g1575._g1594(expression)) {
			return true;
		}

		if (_g962._g965(expression)) {
			return true;
		}

		if (_g962._g1002(expression)) {
			return true;
		}

		if (_g962._g1003(expression)) {
			return true;
		}

		if (_g962._g1004(expression)) {
			return true;
		}

		// After this call, parts joined by "Or" are expected to be joined by '|', which the split
		// below relies on.
		expression = _g1575._g1610(expression, "Or", "|", true, true);

		// With at least one '|', every part, trimmed, must be recognised on its own; with none,
		// the whole expression gets a single check below.
		if (expression.IndexOf('|') > -1) {
			foreach (string part in _g1575.Copyright_LorriVik_g1611(expression, '|', false)) {
				if (!IsRecognizedExpression(part.Trim())) {
					return false;
				}
			}

			return true;
		}

		if (IsRecognizedExpression(expression)) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// True when any of four outside checks accepts the text; they are tried in order and the first
	/// success ends the search.
	/// </summary>
	private static bool IsRecognizedExpression(string expression)
	{
		if (_g2820._g2018.IsSpecialType(expression)) {
			return true;
		}

		if (_g2017._g2018._g137(expression)) {
			return true;
		}

		if (_g3174._g137(expression)) {
			return true;
		}

		if (_g3174._g3196(expression)) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds where the expression that ends at position begins, by walking left over terminator
	/// characters. ')' and ']' groups are jumped over to their opening bracket; any other
	/// terminator, or the first '=' that is not part of "!=", "==", "&lt;=" or "&gt;=" when
	/// stopAtAssignment is true, puts start just after it. For example "x = a + b" with position at
	/// its end and stopAtAssignment finds '=' at 2, sees a space at 3 and sets start to 4, giving
	/// "a + b".
	/// </summary>
	public static void _g1240(string line, int position, bool stopAtAssignment, out int
		 start)
	{
		start = -1;
		int index = position;

		char[] terminators;

		// Including '=' makes an assignment's left side a boundary, so the result is only the
		// right-hand side.
		if (stopAtAssignment) {
			terminators = new char[] {
					']',
					')',
					'[',
					'(',
					',',
					'?',
					':',
					'{',
					'}',
					'='
				};

		} else {
			terminators = new char[] { ']', ')', '[', '(', ',', '?', ':', '{', '}' };
		}

		int searchEnd = index;
		// Each pass searches strictly to the left of searchEnd, and searchEnd only ever moves
		// left, so the loop ends once no terminator is left to the left.
		while (searchEnd > 0 && (index = line.LastIndexOfAny(terminators, searchEnd - 1)) > -1) {
			if (AppCore._g43) {
				return;
			}

			if (index >= searchEnd) {
				break;
			}

			char ch = line[index];

			// A '=' preceded by '!', '=', '<' or '>' is the second half of a comparison, so the
			// search continues to the left of that pair.
			if (stopAtAssignment && ch == '=') {
				if (index > 0) {
					if ((line[index - 1] == '!' || line[index - 1] == '=' || line[index - 1] == '<' || line[index - 1] == '>')) {
						index -= 1;
						searchEnd = index;
						continue;
					}
				}

				// start skips one space after the '=' so the result does not begin with that
				// space.
				if (line[index + 1] == ' ') {
					start = index + 2;
				} else {
					start = index + 1;
				}

				return;

			} else if (ch == ')' || ch == ']') {
				if (ch == ')') {
					// A parenthesis group opened right after "Function" or "Sub" is a lambda
					// header, so the operand starts just after its ')' and the header is left out.
					int openIndex = _g290.Copyright_LorriVik_g296(line, index);

					string previousWord = _g798._g804(line, openIndex - 1);

					if (previousWord == "Function" || previousWord == "Sub") {
						start = index + 1;
						return;
					} else {
						index = openIndex;
					}
				} else if (ch == ']') {
					index = _g290.Copyright_LorriVik_g296(line, index);
				}

				// A bracket group that begins at column 0 leaves nothing to search, so control
				// drops to the fallback that places start by indentation and keyword.
				if (index == 0) {
					break;
				}

				searchEnd = index;
			} else {
				// Any other terminator, such as '(', ',' or '?', ends the search: the operand
				// begins just after it.
				start = index + 1;
				return;
			}
		}

		// A statement keyword at the start of the line is not part of the operand:

		if (_g1575.Copyright_LorriVik_g1591(line, 0, "if", true, true)) {
			// Here no terminator bounded the operand, so it begins at the first non-blank column,
			// and further right when the line opens with "if", "else if", "return" or "throw". In
			// that case start skips the keyword and one more character, so for "return x" the
			// operand begins at the x.
			start = (line.Length - System.MemoryExtensions.TrimStart(line.AsSpan()).Length) + "if".Length + 1;
		} else if (_g1575.Copyright_LorriVik_g1591(line, 0, "else if", true, true)) {
			start = (line.Length - System.MemoryExtensions.TrimStart(line.AsSpan()).Length) + "else if".Length + 1;
		} else if (_g1575.Copyright_LorriVik_g1591(line, 0, "return", true, true)) {
			start = (line.Length - System.MemoryExtensions.TrimStart(line.AsSpan()).Length) + "return".Length + 1;
		} else if (_g1575.Copyright_LorriVik_g1591(line, 0, "throw", true, true)) {
			start = (line.Length - System.MemoryExtensions.TrimStart(line.AsSpan()).Length) + "throw".Length + 1;
		} else {
			start = (line.Length - System.MemoryExtensions.TrimStart(line.AsSpan()).Length);
		}
	}

	/// <summary>
	/// Returns where _g1575._g1614 finds ':' when it searches line from position.
	/// </summary>
	public static int ElvaLin_g1241(string line, int position)
	{
		return _g1575._g1614(line, ':', position);
	}

	/// <summary>
	/// Finds the last index of the operand that begins after position, scanning right. '(' and '['
	/// groups, and '{' groups when _g53._g68 is set, are jumped to their closing bracket, and
	/// string literals are skipped whole. Any other delimiter ends the operand just before it, and
	/// with none left end is the last index of the line. For "foo(a, b), c" with position -1, the
	/// '(' at 3 jumps to ')' at 8, then ',' at 9 gives end 8, i.e. "foo(a, b)".
	/// </summary>
	public static void _g1242(string line, int position, out int end)
	{
		end = -1;
		int index = position;
		char[] delimiters = new char[] { '[', '(', ']', ')', ',', '"', '{', '}', ':'};
		int searchStart = index;
		while (line.Length > (searchStart + 1) && (index = line.IndexOfAny(delimiters, searchStart + 1)) > searchStart) {
			if (AppCore._g43) {
				return;
			}
			char ch = line[index];

			// Only the opening kinds listed here belong to the operand; ']', ')', ',', ':', '}'
			// and, outside _g53._g68 mode, '{' close it.
			if (ch != '(' && ch != '[' && ch != '"' && (ch != '{' || !_g53._g68)) {
				end = index - 1;
				return;
			}

			if (ch == '(' || ch == '[' || ch == '{') {
				index = _g290._g295(line, index);
			} else if (ch == '"') {
				// Advances by the length of the text _g1575._g1604 returns for the tail from the
				// quote, minus one, so index lands on the literal's last character and the next
				// search begins after it.
				index += _g1575._g1604(line.Substring(index)).Length - 1;
			}

			if (index >= line.Length) {
				break;
			}

			searchStart = index;
		}

		end = line.Length - 1;
	}

	/// <summary>
	/// Collapses a null test that is compared again with a bool: "x != null == true" becomes "x !=
	/// null" and "x != null == false" becomes "x == null", and the same for "== null". The guard
	/// skips the four passes on lines that contain no '=' or no "null".
	/// </summary>
	public static void _g1243(ref string code)
	{
		if (code.IndexOf('=') > -1 && _g558._g569(code, "null") > -1) {
			code = _g1575._g1608(code, "!= null == true", "!= null", true, true);
			code = _g1575._g1608(code, "== null == true", "== null", true, true);
			code = _g1575._g1608(code, "!= null == false", "== null", true, true);
			code = _g1575._g1608(code, "== null == false", "!= null", true, true);
		}
	}

	/// <summary>
	/// Returns the index of the first '{' after position that sits at the same nesting level as
	/// position, according to _g290's level lookup, or -1 when none does. The loop keeps searching
	/// right until a brace at the starting level appears or the search returns -1. The keyword
	/// check below can still discard the brace that was found.
	/// </summary>
	public static int _g1244(string line, int position)
	{
		int braceIndex = position;

		int level = _g290.ElvaLin_g306(line, position);

		while ((braceIndex = _g1575._g1614(line, '{', braceIndex + 1)) > -1) {
			if (level == _g290.ElvaLin_g306(line, braceIndex)) {
				// If the next open brace is at the same level, then that brace is the embedded one:

				int keywordIndex = _g1575._g1617(line, _g810._g847, position + 1, true);

				// A _g810._g847 keyword between position and the brace, at the brace's level,
				// means the brace belongs to that keyword's expression, so -1 is returned instead.
				if (keywordIndex > -1 && keywordIndex < braceIndex) {
					if (_g290.ElvaLin_g306(line, keywordIndex) ==
						_g290.ElvaLin_g306(line, braceIndex)) {
						braceIndex = -1;
						break;
					}
				}

				break;
			}
		}

		return braceIndex;
	}

	/// <summary>
	/// Reports whether the operator at index begins a conditional: the operand to its right,
	/// scanned at the loosest level, must be followed by ':'. afterOperand locates that operand's
	/// text after index and steps past it so the next character can be checked.
	/// </summary>
	public static bool _g1245(string line, int index)
	{
		string operand = _g1273(line, index,
			ElvaLin_g1206.BitwiseAndLogical);

		if (operand.Length > 0) {
			int afterOperand = _g558._g569(line, operand, index + 1) + operand.Length;

			if (afterOperand < line.Length && _g1575._g1630(line, afterOperand) == ':') {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Splits a whole-line "condition ? whenTrue : whenFalse" into its two branches with their
	/// start indexes. The condition is the left operand of the first '?' and must start the line;
	/// the true branch runs up to a ':' and the false branch follows that colon. For "x &gt; 0 ? 1
	/// : 2", '?' is at 6, the condition is "x &gt; 0", whenTrue is "1" at 8 and whenFalse is "2" at
	/// 12.
	/// </summary>
	public static bool ElvaLin_g1246(string line, out int
		 whenTrueStart, out string whenTrue, out int whenFalseStart, out string whenFalse)
	{
		// Stricter than _g1245: the condition must start the line

		int questionIndex = _g1575._g1614(line, '?', 0);

		// The loosest precedence lets the condition take in comparisons and logical operators, so
		// "a && b ? 1 : 2" still yields "a && b".
		string condition = _g1272(line, questionIndex, ElvaLin_g1206.BitwiseAndLogical).Trim();

		if (condition.Length > 0 && _g1575.Copyright_LorriVik_g1591(line, 0, condition, true, true)) {
			string trueOperand = _g1273(line, questionIndex, ElvaLin_g1206.BitwiseAndLogical).Trim();
			if (trueOperand.Length > 0) {
				// Operands come back untrimmed, so the trimmed text is searched for again to get
				// its real start index.
				int trueStart = _g558._g569(line, trueOperand, questionIndex + 1);
				int trueEnd = trueStart + trueOperand.Length;
				if (trueEnd < line.Length && _g1575._g1630(line, trueEnd) == ':') {
					// The colon is found with IndexOf from trueEnd because any spaces between the
					// branch and the ':' are skipped by the check above.
					int colonIndex = line.IndexOf(':', trueEnd);

					string falseOperand = _g1273(line, colonIndex, ElvaLin_g1206.BitwiseAndLogical).Trim();

					if (falseOperand.Length > 0) {
						whenTrueStart = trueStart;
						whenTrue = trueOperand;
						whenFalseStart = _g558._g569(line, falseOperand, colonIndex + 1);
						whenFalse = falseOperand;
						return true;
					}
				}
			}
		}

		// Every failure path ends here, so a false result always comes with -1 indexes and empty
		// strings.
		whenTrueStart = -1;
		whenTrue = "";
		whenFalseStart = -1;
		whenFalse = "";
		return false;
	}

	/// <summary>
	/// True when the text from start to end is enclosed by a '(' just before start and a ')' at
	/// end, and those parentheses do not belong to a call or index. The character before the '('
	/// must not be one _g798._g800 accepts, nor ')' or '&gt;'. For "x = (a + b)" with start 5 and
	/// end 10, the character before the '(' is '=', so the result is true.
	/// </summary>
	public static bool _g1247(string line, int start, int end)
	{
		if (start - 1 > 0 && line[start - 1] ==
			'(' && end < line.Length && line[end] == ')') {
			// The operand is wrapped in parentheses that are not those of a call

			if (start - 1 == 0) {
				return true;
			} else {
				char previous = _g1575._g1632(line, (start - 1) - 1);

				if (!_g798._g800(previous) && previous != ')' && previous != '>') {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Decides whether the operand to the right of the operator at index runs to the end of the
	/// statement, with trailing ';' and spaces ignored. A -1 index is never at the end.
	/// </summary>
	public static bool _g1248(string line, int index)
	{
		if (index == -1) {
			return false;
		}

		// An index equal to the length of the line without trailing ';' and spaces already lies
		// past all statement content.
		if (index == line.TrimEnd(';', ' ').Length) {
			return true;
		}

		// Although None is passed, the right-operand scan infers the precedence from the character
		// at index. The trimmed operand is compared by length with the trimmed rest of the line
		// after index; equal lengths mean the operand takes up everything that follows.
		if (System.MemoryExtensions.Trim(_g1273(line, index, ElvaLin_g1206.None).AsSpan()).Length == System.MemoryExtensions.TrimEnd(System.MemoryExtensions.TrimEnd(System.MemoryExtensions.TrimStart(line.AsSpan().Slice(index + 1)), ';'), ' ').Length) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Convenience overload for callers that do not need the type arguments.
	/// </summary>
	public static int _g1249(string line, int index, string name)
	{
		string typeArguments;
		return _g1249(line, index, name, out typeArguments);
	}

	/// <summary>
	/// Returns the index of the '(' that opens the argument list of a call to name at index, or -1
	/// when no call follows. Type arguments written as "&lt;...&gt;" or as "(Of ...)" are returned
	/// through typeArguments. For "Foo&lt;int&gt;(x)" the result is 8 with "&lt;int&gt;"; for
	/// "Foo(Of T)(x)" it is 9 with "(Of T)"; a bare "Foo(Of T)" gives -1.
	/// </summary>
	public static int _g1249(string line, int index, string name, out string
		 typeArguments)
	{
		typeArguments = "";
		int afterName = index + name.Length;
		if (afterName < line.Length) {
			bool hasTypeArguments = false;

			char next = _g1575._g1630(line, afterName);

			if (next == '<') {
				int angleOpen = line.IndexOf('<', afterName);

				int angleClose = _g290._g313(line, angleOpen);
				if (angleClose == -1) {
					return -1;
				}

				// Type arguments that end the line leave no room for an argument list, so this
				// cannot be a call.
				if (angleClose == line.Length - 1) {
					return -1;
				}

				hasTypeArguments = true;

				typeArguments = line.Substring(angleOpen, 1 + angleClose - angleOpen);

				next = _g1575._g1630(line, angleClose + 1);
			}

			if (next == '(') {
				int parenOpen = line.IndexOf('(', afterName);

				if (!hasTypeArguments) {
					if (_g1575.Copyright_LorriVik_g1591(line, parenOpen, "(Of ", false, true)) {
						// Generic call such as: name(Of T)(arguments)

						int ofClose = _g290._g295(line, parenOpen);

						if (ofClose == -1) {
							return -1;
						}

						// Only an "(Of ...)" group followed by another '(' is a generic call; the
						// Of group alone is the call's only parentheses in that case and does not
						// count.
						if (ofClose + 1 < line.Length && _g1575._g1630(line, ofClose + 1) == '(') {
							typeArguments = line.Substring(parenOpen, 1 + ofClose - parenOpen);
							return line.IndexOf('(', ofClose + 1);
						}

						return -1;
					}

					return parenOpen;
				} else {
					return parenOpen;
				}
			} else {
				return -1;
			}
		}

		return -1;
	}

	/// <summary>
	/// Splits a trailing generic or parenthesised suffix off a name at the first '&lt;' or '(':
	/// "List&lt;int&gt;" gives "List" and "&lt;int&gt;", "List(Of T)" gives "List" and "(Of T)",
	/// and "a(b)(c)" gives "a" and "(b)(c)". Names ending in neither, or lacking the opening
	/// character, come back whole with an empty suffix.
	/// </summary>
	public static void _g1250(string name, out string baseName, out string suffix)
	{
		if (name.EndsWith('>')) {
			int angleIndex = name.IndexOf('<');
			if (angleIndex == -1) {
				baseName = name;
				suffix = "";
				return;
			}

			baseName = name.Substring(0, angleIndex).TrimEnd();
			suffix = name.Substring(angleIndex);
		} else if (name.EndsWith(')')) {
			int parenIndex = name.IndexOf('(');
			if (parenIndex == -1) {
				baseName = name;
				suffix = "";
				return;
			}

			baseName = name.Substring(0, parenIndex).TrimEnd();
			suffix = name.Substring(parenIndex);
		} else {
			baseName = name;
			suffix = "";
		}
	}

	/// <summary>
	/// Breaks a trimmed expression into its name, type arguments and argument or index list,
	/// working back from the last character. Examples: "Foo&lt;int&gt;(1, 2)" gives "Foo",
	/// "&lt;int&gt;", "(1, 2)"; "List(Of T)(x)" gives "List", "(Of T)", "(x)"; "arr[0]" gives
	/// "arr", "", "[0]"; "Dictionary&lt;K, V&gt;" gives "Dictionary", "&lt;K, V&gt;", "". Empty
	/// input gives three empty strings.
	/// </summary>
	public static void Copyright_LorriVik_g1251(string expression, out string
		 name, out string typeArguments, out string arguments)
	{
		typeArguments = "";
		arguments = "";

		expression = expression.Trim();

		if (expression.Length == 0) {
			name = "";
			return;
		}

		// Item(0)[0][0]
		// Item(0).SubItem(0)

		if (expression.EndsWith(')')) {
			// The matching '(' of the final ')' decides the shape; when that group starts the
			// expression, as in "(a + b)", the whole text is the name.
			int openIndex = _g290.ElvaLin_g301(expression, expression.Length - 1);
			if (openIndex > -1) {
				if (openIndex == 0) {
					name = expression;
					return;
				} else if (_g1575.Copyright_LorriVik_g1591(expression, openIndex, "(Of ", true, true)) {
					name = expression.Substring(0, openIndex).TrimEnd();
					int closeIndex = _g290._g295(expression, openIndex);
					typeArguments = expression.Substring(openIndex, 1 + closeIndex - openIndex);
					if (closeIndex < expression.Length - 1) {
						// e.g. List(Of T)(arguments)

						if (_g1575._g1630(expression, closeIndex + 1) == '(') {
							arguments = expression.Substring(closeIndex + 1).TrimStart();
						}
					}
				} else {
					string callee = expression.Substring(0, openIndex).TrimEnd();

					// A '>' directly before the argument list closes generic arguments, which are
					// split off the callee when their '<' can be matched.
					if (callee.EndsWith('>')) {
						int angleIndex = _g290._g314(callee, callee.Length - 1);

						if (angleIndex > -1) {
							typeArguments = callee.Substring(angleIndex);
							name = callee.Substring(0, angleIndex).TrimEnd();
						} else {
							name = callee;
						}
					} else {
						name = callee;
					}

					arguments = expression.Substring(openIndex);
					return;
				}
			} else {
				name = expression;
			}

			return;
		}

		string baseText;

		// A final index group is split off before looking for generic arguments on what remains.
		if (expression.EndsWith(']')) {
			int bracketIndex = _g290.ElvaLin_g301(expression, expression.Length - 1);
			if (bracketIndex > -1) {
				arguments = expression.Substring(bracketIndex);
				baseText = expression.Substring(0, bracketIndex).TrimEnd();
			} else {
				baseText = expression;
			}
		} else {
			baseText = expression;
		}

		int angleClose = baseText.LastIndexOf('>');

		if (angleClose > 0) {
			// With _g53._g75 set, a '>' preceded by '-' is an arrow and not the end of type
			// arguments, so the text stays a plain name.
			if (!_g53._g75 || baseText[angleClose - 1] != '-') // Swift
			{
				int angleOpen = _g290._g314(baseText, angleClose);

				if (angleOpen > -1) {
					string namePart = baseText.Substring(0, angleOpen).TrimEnd();

					string typePart = baseText.Substring(angleOpen);

					typeArguments = typePart;
					name = namePart;
				} else {
					name = baseText;
				}
			} else {
				name = baseText;
			}
		} else {
			name = baseText;
		}
	}

	public static void _g1252(ref string line)
	{
		// Removes the space between a name and its opening parenthesis (keeping it after keywords), and adds one after Of

		int index = -1;
		// Each pass looks for the next '(' after the previous one; a '(' found at column 0 or 1
		// ends the whole scan because the loop needs two characters before it.
		while ((index = _g1575._g1614(line, '(', index + 1)) > 1) {
			if (line[index - 1] != ' ') {
				System.ReadOnlySpan<char> before;
				System.ReadOnlySpan<char> text = line.AsSpan();
				before = text.Slice(0, index);
				// With no space before the '(', only a preceding word "Of" gets a space inserted,
				// turning "Of(" into "Of (". index moves with the inserted character so the same
				// '(' is not found twice.
				if (_g1575._g1592(before, before.Length - 1, "Of", false, true)) {
					line = line.Insert(index, " ");
					index += 1;
				}
			} else if (_g798.ElvaLin_g801(
				line[index - 2]) || System.Char.IsDigit(line[index - 2]) || line[index - 2] == '_') {
				// word is the whole trimmed text before the '(', not just the last word, so the
				// length switch below only matches when the line up to the '(' is exactly a
				// keyword, as in "If (x)".
				System.ReadOnlySpan<char> word = System.MemoryExtensions.Trim(line.AsSpan().Slice(0, index));

				if (line[index - 2] != '$') {
					// To allow for IIf$(a, b, c)

					switch (word.Length) {
					case 2: {
							if (System.MemoryExtensions.SequenceEqual(word, "If".AsSpan())) {
								continue;
							}
							break;
						}

					case 3: {
							if (System.MemoryExtensions.SequenceEqual(word, "For".AsSpan())) {
								continue;
							}
							break;
						}

					case 4: {
							if (System.MemoryExtensions.SequenceEqual(word, "Case".AsSpan())) {
								continue;
							}
							break;
						}

					case 5: {
							switch (word[0]) {
							case 'T': {
									if (System.MemoryExtensions.SequenceEqual(word, "Throw".AsSpan())) {
										continue;
									}
									break;
								}
							case 'U': {
									if (System.MemoryExtensions.SequenceEqual(word, "Using".AsSpan())) {
										continue;
									}
									break;
								}
							case 'W': {
									if (System.MemoryExtensions.SequenceEqual(word, "While".AsSpan())) {
										continue;
									}
									break;
								}
							case 'Y': {
									if (System.MemoryExtensions.SequenceEqual(word, "Yield".AsSpan())) {
										continue;
									}
									break;
								}
							}
							break;
						}

					case 6: {
							switch (word[0]) {
							case 'E': {
									if (System.MemoryExtensions.SequenceEqual(word, "ElseIf".AsSpan())) {
										continue;
									}
									break;
								}
							case 'S': {
									if (System.MemoryExtensions.SequenceEqual(word, "Select".AsSpan())) {
										continue;
									}
									break;
								}
							case 'R': {
									if (System.MemoryExtensions.SequenceEqual(word, "Return".AsSpan())) {
										continue;
									}
									break;
								}
							}
							break;
						}

					// The eight-character phrases differ at index 3: "Do While" has 'W', "Do
					// Until" has 'U' and "For Each" has a space, so one character picks the only
					// candidate to compare.
					case 8: {
							switch (word[3]) {
							case 'W': {
									if (System.MemoryExtensions.SequenceEqual(word, "Do While".AsSpan())) {
										continue;
									}
									break;
								}
							case 'U': {
									if (System.MemoryExtensions.SequenceEqual(word, "Do Until".AsSpan())) {
										continue;
									}
									break;
								}
							case ' ': {
									if (System.MemoryExtensions.SequenceEqual(word, "For Each".AsSpan())) {
										continue;
									}
									break;
								}
							}
							break;
						}

					// At index 5, "Loop Until" has 'U' and "Loop While" has 'W'.
					case 10: {
							switch (word[5]) {
							case 'U': {
									if (System.MemoryExtensions.SequenceEqual(word, "Loop Until".AsSpan())) {
										continue;
									}
									break;
								}
							case 'W': {
									if (System.MemoryExtensions.SequenceEqual(word, "Loop While".AsSpan())) {
										continue;
									}
									break;
								}
							}
							break;
						}

					case 11: {
							if (System.MemoryExtensions.SequenceEqual(word, "Select Case".AsSpan())) {
								continue;
							}
							break;
						}
					}

					// Keywords and operators ending a longer prefix also keep their space, as in
					// "a = b And (c)" or "For i = 0 To (n)"; the continue moves on to the next
					// '('.
					if (_g1575._g1592(word, word.Length - 1, "In", false, true) || _g1575._g1592(word, word.Length - 1, "To",
						false, true) || _g1575._g1592(word, word.Length - 1, "Step", false, true) || _g1575._g1592(word,
						 word.Length - 1, "Not", false, true) || _g1575._g1592(word, word.Length - 1, "Is", false, true) ||
						_g1575._g1592(word, word.Length - 1, "IsNot", false, true) || _g1575._g1592(word, word.Length - 1, "TypeOf",
						 false, true) || _g1575._g1592(word, word.Length - 1, "As", false, true) || _g1575._g1592(word,
						 word.Length - 1, "And", false, true) || _g1575._g1592(word, word.Length - 1, "AndAlso", false, true) ||
						_g1575._g1592(word, word.Length - 1, "Or", false, true) || _g1575._g1592(word, word.Length - 1, "OrElse",
						 false, true) || _g1575._g1592(word, word.Length - 1, "Xor", false, true) || _g1575._g1592(word,
						 word.Length - 1, "Mod", false, true) || _g1575._g1592(word, word.Length - 1, "Of", false, true) ||
						_g1575._g1592(word, word.Length - 1, "Where", false, false) || _g1575._g1592(word, word.Length - 1, "Select",
						 false, true) || _g1575._g1592(word, word.Length - 1, "Group", false, false) || _g1575._g1592(word,
						 word.Length - 1, "By", false, false) || _g1575._g1592(word, word.Length - 1, "On", false, true) ||
						_g1575._g1592(word, word.Length - 1, "Equals", false, false))
					{
						continue;
					}
				}

				// Here the space is removed, so "Foo (x)" becomes "Foo(x)", and index moves back
				// so the next search starts after this '('.
				line = line.Remove(index - 1, 1);
				index -= 1;
			}
		}
	}

	/// <summary>
	/// When line has variable followed directly by '=' at index, the span of variable.Length + 1
	/// characters at the variable's position is replaced through _g558._g563 with "= " +
	/// operatorText + " " + variable + " ". A second pass then collapses the double space after the
	/// variable. Returns true only when that replacement was made, and false with line untouched
	/// otherwise.
	/// </summary>
	public static bool _g1253(ref string line, string operatorText, string variable, int
		 index)
	{
		if (_g1575.Copyright_LorriVik_g1591(line, index, variable + "=", true, true)) {
			int variableIndex = _g558._g569(line, variable, index);

			line = _g558._g563(line, variableIndex, variable.Length + 1, "= " + operatorText + " " + variable + " ");
			line = _g1575._g1608(line, " " + variable + "  ", " " + variable + " ", false, true);

			return true;
		}

		return false;
	}

	/// <summary>
	/// Reformats a line holding nested brace groups into several lines, each nested '{' and its
	/// matching '}' on a line of its own, with content indented by depth. A pair with no brace
	/// between them stays on one line. The rebuilt lines are inserted into lines after lineIndex,
	/// which ends on the last inserted line; the caller's own comment goes on that last line.
	/// Returns false when nothing changed or an exception was caught.
	/// </summary>
	private static bool SplitNestedBraces(string line, System.Collections.Generic.List<string>
		 lines, ref int lineIndex, string comment)
	{
		// Lines with empty braces are left alone.
		if (_g1575._g1614(line, "{}", 0, true) > -1 || _g1575._g1614(line, "{ }", 0, true) > -1) {
			return false;
		}
		// Only lines that have a '{' and two closing braces in a row, with or without a space
		// between them, are reworked.
		if ((_g1575._g1614(line, '{', 0) > -1) && ((_g1575._g1614(line, "}}", 0, true) > -1) || (_g1575._g1614(line,
			"} }", 0, true) > -1))) {
			string original = line;
			// Puts nested braces on lines of their own, keeping the nesting indented

			System.Collections.Generic.List<int> inserted = new System.Collections.Generic.List<int>();

			try {
				string indent = _g1575.Copyright_LorriVik_g1586(line);
				int pos = -1;
				int depth = 0;
				int lastPos = -1;

				while ((pos = line.IndexOfAny(new char[] { '{', '}' }, pos + 1)) > -1) {
					System.ReadOnlySpan<char> text = line.AsSpan();
					// Braces at the very start of the line, and braces at positions _g1575._g1622
					// rejects, are passed over.
					if (System.MemoryExtensions.TrimStart(text.Slice(0, pos)).Length != 0 && !_g1575._g1622(line, pos)) {
						if (line[pos] == '{') {
							bool closesImmediately = false;

							int next = pos;
							// Looks ahead for the next accepted brace: a '}' means this '{' closes
							// again before anything opens, so the pair can stay on one line.
							while ((next = line.IndexOfAny(new char[] { '{', '}' }, next + 1)) > -1) {
								if (!_g1575._g1622(line, next)) {
									if (line[next] != '}') {
										break;
									} else {
										closesImmediately = true;

										break;
									}
								}
							}

							string currentIndent = _g1575._g1638(depth);

							if (closesImmediately) {
								pos = next;
								lastPos = next;
								// A pair followed by ',' gets a line break after the comma, so
								// each following item starts its own line at the current depth.
								if (next + 1 >= line.Length || _g1575._g1630(line, next + 1) != ',') {
									continue;
								}
								int commaIndex = line.IndexOf(',', next + 1);

								if (commaIndex + 1 >= line.Length) {
									continue;
								}

								line = line.Substring(0, commaIndex + 1) + "\r\n" + indent + currentIndent + line.Substring(commaIndex + 1).TrimStart();

								continue;
							}

							depth += 1;

							string innerIndent = _g1575._g1638(depth);

							// A '{' that opens a nested level goes onto its own line at the
							// current depth, and the text after it starts a new line one level
							// deeper.
							line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + currentIndent + "{\r\n" + indent + innerIndent + line.Substring(pos +
								1).TrimStart();

							// The line text has shifted, so the scan restarts from the first '{'
							// after the last handled position.
							pos = _g1575._g1614(line, '{', lastPos + 1);
						} else {
							depth -= 1;

							string closeIndent;

							char following;

							if ((pos + 1) < line.Length) {
								following = _g1575._g1630(line, pos + 1);
							} else {
								following = '\0';
							}

							// A '}' followed by ';', ')' or nothing ends the reworked section: the
							// closing text moves to its own line one level out and the loop stops.
							if (following == ';' || following == ')' || following == '\0') {
								closeIndent = _g1575._g1638(depth - 1);

								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + line.Substring(pos);
								break;
							} else {
								closeIndent = _g1575._g1638(depth);
							}

							// A '}' followed by a comma keeps the comma on its line, and any text
							// after the comma moves to a further line at the same indent.
							if (following == ',') {
								int commaIndex = line.IndexOf(',', pos + 1);
								if (commaIndex == line.Length - 1) {
									line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "},";
								} else {
									line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "},\r\n" + indent + closeIndent + line.Substring(commaIndex + 1).TrimStart();
								}
							} else if (pos == line.Length - 1) {
								line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}";
							} else {
								string rest = line.Substring(pos + 1).TrimStart();
								// A '}' followed by a member access keeps the access attached, as
								// in "}.ToList()".
								if (rest.StartsWith('.')) {
									line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}" + rest;
								} else {
									line = line.Substring(0, pos).TrimEnd() + "\r\n" + indent + closeIndent + "}\r\n" + indent + closeIndent + rest;
								}
							}

							pos = _g1575._g1614(line, '}', lastPos + 1);
						}

						lastPos = pos;
					}
				}

				// Only a changed length proves that breaks were added; the line is split and each
				// piece inserted in turn, with its index recorded.
				if (line.Length != original.Length) {
					System.Collections.Generic.List<string> newLines = _g1575._g1590(line);

					for (int k = 0; k < newLines.Count; k++) {
						lineIndex += 1;
						if (k == newLines.Count - 1) {
							if (comment.Length > 0) {
								// The caller's comment is joined to the last piece after the
								// marker text in _g318.
								lines.Insert(lineIndex, newLines[k] + " " +
									Copyright_LorriVik_g316._g318 + comment);
							} else {
								lines.Insert(lineIndex, newLines[k]);
							}
						} else {
							lines.Insert(lineIndex, newLines[k]);
						}

						inserted.Add(lineIndex);
					}

					return true;
				}
			} catch {
				// Restore
				if (inserted.Count > 0) {
					foreach (int insertedIndex in inserted) {
						lines.RemoveAt(insertedIndex);
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Puts a brace initializer with more than one comma-separated item onto separate lines: the
	/// text before '{', then "{", then each item on its own indented line with a trailing comma on
	/// all but the last. The text from the '}' onward goes on a final line. Initializers it does
	/// not handle go to SplitNestedBraces. For "x = new P { A = 1, B = 2 };" with _g53._g54 set,
	/// the lines are "x = new P", "{", "A = 1,", "B = 2" and "};", each with the line's indent and
	/// the items one extra level in.
	/// </summary>
	public static bool _g1255(string line, System.Collections.Generic.List<string>
		 lines, ref int lineIndex, string comment)
	{
		int braceIndex = _g1575._g1614(line, '{', 0);

		if (braceIndex > -1) {
			int closeIndex = _g290._g295(line, braceIndex);

			if (closeIndex > -1) {
				System.ReadOnlySpan<char> beforeBrace = line.AsSpan().Slice(0, braceIndex).TrimEnd();
				// Braces after "on new" or "equals new", or followed by " into ", are left as they
				// are.
				if (_g558._g567(beforeBrace, "on new") || _g558._g567(beforeBrace, "equals new")) {
					return false;
				}

				if (_g1575.Copyright_LorriVik_g1591(line, (closeIndex + 1), " into ", false, true)) {
					return false;
				}

				string contents = _g290._g292(line, braceIndex);

				if (contents.Length > 0) {
					System.Collections.Generic.List<string> items =
						_g1575.Copyright_LorriVik_g1611(contents, ',', false);

					if (items.Count > 1) {
						// The split happens when the first item starts with the _g810._g847
						// keyword and a space, or, under _g53._g55, when the brace follows "With"
						// or the first item holds '=', or, under _g53._g54, when the first item
						// holds '='. && binds tighter than ||, so each flag goes only with its own
						// test.
						if (_g1575.Copyright_LorriVik_g1591(items[0], 0, _g810._g847 + " ", true, true) || (_g53._g55 && (_g1575._g1592(line, braceIndex - 1, "With", true, true) || _g1575._g1614(items[0],
							'=',
							0) > -1) || _g53._g54 && _g1575._g1614(items[0], '=', 0) > -1)) {
							// One item per line:

							string rest = line.Substring(closeIndex).TrimStart();
							string indent = _g1575.Copyright_LorriVik_g1586(line);
							// lineIndex is advanced before each insert, so on return it points at
							// the last line added.
							lineIndex += 1;
							lines.Insert(lineIndex, line.Substring(0, braceIndex).TrimEnd());

							lineIndex += 1;
							lines.Insert(lineIndex, indent + "{");

							for (int k = 0; k < items.Count; k++) {
								lineIndex += 1;
								if (k < items.Count - 1) {
									lines.Insert(lineIndex,
										indent + _g1650._g1665 + items[k].Trim() + ",");
								} else {
									lines.Insert(lineIndex, indent
										+ _g1650._g1665 + items[k].Trim());
								}
							}

							lineIndex += 1;
							lines.Insert(lineIndex, indent + rest);

							return true;
						}
					}
				}
			}
		}

		return SplitNestedBraces(line, lines, ref lineIndex, comment);
	}

	/// <summary>
	/// Searches lines from startIndex for text, looking at no more than maxLines lines and skipping
	/// blank lines and lines that start with the marker in _g319. wholeMatch asks for the whole
	/// trimmed line to match through _g558, atStart for the line to begin with text, and otherwise
	/// text may appear anywhere. foundIndex gets the first hit, or -1.
	/// </summary>
	public static bool ElvaLin_g1256(
		System.Collections.Generic.IReadOnlyList<string> lines, string text,
		int startIndex, int maxLines, bool wholeMatch, bool atStart, out
		int foundIndex)
	{
		int count = 0;

		int lineCount = lines.Count;

		for (int k = startIndex; k < lineCount; k++) {
			string trimmed = lines[k].Trim();
			count += 1;
			if (count > maxLines) {
				break;
			}

			if (trimmed.Length > 0 && !_g558._g565(trimmed, Copyright_LorriVik_g316._g319)) {
				// Without atStart, a trailing comment is split off first, so text inside a comment
				// is not found.
				if (!atStart) {
					string lineComment;
					Copyright_LorriVik_g316._g325(ref trimmed, out lineComment);
				}

				if (wholeMatch) {
					if (_g558.Copyright_LorriVik_g561(trimmed, text)) {
						foundIndex = k;
						return true;
					}
				} else if (atStart) {
					// Also a workaround for missing spaces such as: While 1<3 Then

					if (_g1575.Copyright_LorriVik_g1591(
						trimmed, 0, text, false, !_g53._g65)) {
						foundIndex = k;
						return true;
					}
				} else {
					if (_g1575._g1614(trimmed, text, 0, !_g53._g65) > -1) {
						foundIndex = k;
						return true;
					}
				}
			}
		}

		foundIndex = -1;
		return false;
	}

	/// <summary>
	/// Normalises spacing around '=' after name when the line has both, applying the passes in this
	/// order. Later passes repair what earlier ones break: "x==y" becomes "x = =y" by the second
	/// pass, "x ==y" by the fourth, and "x == y" by the sixth. The fifth pass likewise restores
	/// "=&gt;" after the first passes split it.
	/// </summary>
	public static void _g1257(ref string line, string name)
	{
		if (line.IndexOf('=') > -1 && _g558._g569(line, name) > -1) {
			line = _g1575._g1608(line, name + " =", name +
				" = ", true, true);
			line = _g1575._g1608(line, name + "=", name +
				" = ", true, true);
			line = _g1575._g1608(line, name + " =  ",
				name + " = ", true, true);
			line = _g1575._g1608(line, name + " = =", name +
				" ==", true, true);
			line = _g1575._g1608(line, name + " = >", name +
				" =>", true, true);
			line = _g1575._g1608(line, name + " ==", name +
				" == ", true, true);
			line = _g1575._g1608(line, name + " ==  ",
				name + " == ", true, true);
		}
	}

	/// <summary>
	/// Returns the last dotted segment of a type name after dropping a trailing generic
	/// "&lt;...&gt;" or parenthesised group. "System.Collections.Generic.List&lt;int&gt;" gives
	/// "List", "a.b(c)" gives "b", and a name without dots is returned as given.
	/// </summary>
	public static string _g1258(string name)
	{
		if (name.EndsWith('>')) {
			int angleIndex = _g290._g314(name, name.Length - 1);
			if (angleIndex > -1) {
				name = name.Substring(0, angleIndex).TrimEnd();
			}
		} else if (name.EndsWith(')')) {
			int parenIndex = _g290.Copyright_LorriVik_g296(name, (name.Length - 1));
			if (parenIndex > -1) {
				name = name.Substring(0, parenIndex).TrimEnd();
			}
		}

		int dotIndex = name.LastIndexOf('.');
		if (dotIndex > -1) {
			return name.Substring(dotIndex + 1);
		} else {
			return name;
		}
	}

	public static bool _g1259(string line)
	{
		// Detects simple assignments such as: myobj.qqq = 3

		if (line.Length > 0 && line[0] == '(') {
			line = line.Substring(1).TrimStart();
		}

		string firstWord = _g798._g808(line, 0);

		// Only a first word accepted by _g798._g803, followed by a '=' that is not part of "==",
		// counts; a line such as "a == 3" gives false.
		if (_g798._g803(firstWord)) {
			int afterWord = _g558._g569(line, firstWord) + firstWord.Length;
			if (_g1575.Copyright_LorriVik_g1591(line, afterWord, '=', true)) {
				int equalsIndex = line.IndexOf('=', afterWord);

				if (line[equalsIndex + 1] != '=') {
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Convenience overload for callers that only need to know whether an Else or ElseIf exists.
	/// </summary>
	public static bool _g1260(System.Collections.Generic.IReadOnlyList<string> lines, int
		 start)
	{
		int elseIndex;
		int elseIfIndex;
		return _g1260(lines, start, out elseIndex, out elseIfIndex);
	}

	/// <summary>
	/// Scans forward from start for an #Else or #ElseIf at the current directive level and reports
	/// its index through the matching out parameter. Nested #If blocks raise the depth and their
	/// directives are ignored. An #End If at depth 0 closes the current block, so the result is
	/// false. Both #If/#End If/#ElseIf/#Else and #if/#endif/#elif/#else spellings are handled.
	/// </summary>
	public static bool _g1260(System.Collections.Generic.IReadOnlyList<string> lines, int
		 start, out int elseIndex, out int elseIfIndex)
	{
		elseIndex = -1;
		elseIfIndex = -1;

		int depth = 0;

		for (int k = start, count = lines.Count; k < count; k++) {
			string trimmed = lines[k].Trim();

			if (trimmed.StartsWith('#')) {
				if (_g558._g565(trimmed, "#If") || _g558._g565(trimmed, "#if")) {
					depth += 1;
				} else if (_g558._g565(trimmed, "#End If") || _g558._g565(trimmed, "#endif")) {
					if (depth == 0) {
						return false;
					} else {
						depth -= 1;
					}
				} else if (depth == 0) {
					if (_g558._g565(trimmed, "#ElseIf") || _g558._g565(trimmed, "#elif")) {
						elseIfIndex = k;
						return true;
					} else if (_g558._g565(trimmed, "#Else") || _g558._g565(trimmed, "#else")) {
						elseIndex = k;
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Returns the index of the #End If matching the #If at ifIndex, or -1. Depth starts at 1 for
	/// that #If and every later #If adds one: for "#If A", "#If B", "#End If", "#End If" from index
	/// 0, the depth reaches 0 at index 3. Only the "#If" and "#End If" spellings are counted.
	/// </summary>
	public static int ElvaLin_g1261(
		System.Collections.Generic.IReadOnlyList<string> lines, int ifIndex)
	{
		int depth = 1;

		int count = lines.Count;

		for (int k = ifIndex + 1; k < count; k++) {
			string trimmed = lines[k].Trim();
			if (_g1575.Copyright_LorriVik_g1591(trimmed, 0, "#If", false, false)) {
				depth += 1;
			} else if (_g1575.Copyright_LorriVik_g1591(trimmed, 0, "#End If", false, false)) {
				depth -= 1;
				if (depth == 0) {
					return k;
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Next index at or after start whose line is not blank, does not begin with the marker in
	/// _g319 and is not exactly "ignore"; -1 when there is none.
	/// </summary>
	public static int _g1262(System.Collections.Generic.IReadOnlyList<string> lines, int start)
	{
		int count = lines.Count;

		for (int k = start; k < count; k++) {
			if (!string.IsNullOrWhiteSpace(lines[k]) && !_g1575.Copyright_LorriVik_g1591(lines[k], 0, Copyright_LorriVik_g316._g319, true, true) && lines[k] != "ignore") {
				return k;
			}
		}

		return -1;
	}

	/// <summary>
	/// Like the previous search but without the marker test, so marker lines count as content here.
	/// </summary>
	public static int _g1263(System.Collections.Generic.IReadOnlyList<string> lines, int start)
	{
		int count = lines.Count;

		for (int k = start; k < count; k++) {
			if (!string.IsNullOrWhiteSpace(lines[k]) && lines[k] != "ignore") {
				return k;
			}
		}

		return -1;
	}

	/// <summary>
	/// Next line at or after start that is real code: not blank, not starting with the marker, not
	/// "ignore" and not a '#' directive. With skipElseBranches, an #Else, #else or #elif line makes
	/// the scan jump to its matching end directive, so lines of the other branch are never
	/// returned. -1 when nothing qualifies.
	/// </summary>
	public static int _g1264(System.Collections.Generic.IReadOnlyList<string> lines, int
		 start, bool skipElseBranches = true)
	{
		int count = lines.Count;

		for (int k = start; k < count; k++) {
			string trimmed = lines[k].Trim();

			if (trimmed.Length > 0 && !_g558._g565(trimmed, Copyright_LorriVik_g316._g319) && lines[k] != "ignore")
			{
				if (trimmed[0] != '#') {
					return k;
				} else if (skipElseBranches) {
					if (_g558._g565(trimmed, "#Else") || _g558._g565(trimmed, "#else") || _g558._g565(trimmed, "#elif")) {
						// Skip to the matching end, tracking nested blocks
						int depth = 0;

						// Nested #If/#if blocks raise depth so that only the end directive of the
						// branch being skipped stops the jump; the outer loop's k++ then moves
						// past that line.
						while (k + 1 < count) {
							k += 1;

							if (_g1575.Copyright_LorriVik_g1591(lines[k], 0, "#If", true, true) || _g1575.Copyright_LorriVik_g1591(lines[k], 0, "#if", true, true)) {
								depth += 1;
							}

							if (_g1575.Copyright_LorriVik_g1591(lines[k], 0, "#End If", true, true) || _g1575.Copyright_LorriVik_g1591(lines[k], 0, "#endif", true, true)) {
								if (depth == 0) {
									break;
								} else {
									depth -= 1;
								}
							}
						}
					}
				}
			}
		}

		return -1;
	}

	/// <summary>
	/// Backward form of the marker-skipping search: the nearest line at or before start that is not
	/// blank, not a marker line and not "ignore"; -1 when none.
	/// </summary>
	public static int _g1265(
		System.Collections.Generic.IReadOnlyList<string> lines, int start)
	{
		for (int k = start; k > -1; k--) {
			string trimmed = lines[k].Trim();

			if (trimmed.Length > 0 && !_g558._g565(trimmed, Copyright_LorriVik_g316._g319) && lines[k] != "ignore") {
				return k;
			}
		}

		return -1;
	}

	/// <summary>
	/// Same backward search, but directive lines starting with '#' are also passed over.
	/// </summary>
	public static int ElvaLin_g1266(System.Collections.Generic.IReadOnlyList<string> lines, int
		 start)
	{
		for (int k = start; k > -1; k--) {
			string trimmed = lines[k].Trim();

			if (trimmed.Length > 0 && !_g558._g565(trimmed, Copyright_LorriVik_g316._g319) && lines[k] != "ignore" && trimmed[0] != '#') {
				return k;
			}
		}

		return -1;
	}

	/// <summary>
	/// Ensures the call whose name starts at start and whose '(' is at openIndex can be followed by
	/// a member access. If the call is already inside parentheses followed by '.', the group bounds
	/// of those outer parentheses are returned. If the call itself is followed by '.', parentheses
	/// are inserted around it. For "f(x).y" with start 0 and openIndex 1, the line becomes
	/// "(f(x)).y", groupStart is 0 and groupEnd is 5. start becomes 1 and openIndex becomes 2,
	/// shifted by the inserted '('.
	/// </summary>
	public static bool
		_g1267(ref string line, ref int start, ref
		 int openIndex, out int groupStart, out int groupEnd)
	{
		groupStart = -1;
		groupEnd = -1;
		int closeIndex = _g290._g295(line, openIndex);

		// No matching ')' or nothing after the call means there is no following access to group.
		if (closeIndex == -1 || closeIndex == line.Length - 1) {
			return false;
		}

		// When the call is already wrapped in parentheses, those are used for the following member access:

		if (start > 0 && _g1575._g1632(line, start - 1) == '(' && _g1575._g1630(line, closeIndex + 1) == ')') {
			int outerClose = line.IndexOf(')', closeIndex + 1);

			// The existing pair counts only when a '.' directly follows its closing parenthesis.
			if (outerClose < line.Length - 1 && line[outerClose + 1] == '.') {
				groupStart = line.LastIndexOf('(', start - 1);
				groupEnd = outerClose;

				return true;
			}
		} else if (line[closeIndex + 1] == '.') {
			// Parentheses need to be added

			line = line.Insert(closeIndex, ")");
			line = line.Insert(start, "(");
			groupStart = start;
			groupEnd = closeIndex + 2;

			start = start + 1;
			openIndex = openIndex + 1;

			return true;
		}

		return false;
	}

	/// <summary>
	/// True when the expression, after the in-place pass by _g780, contains any character from
	/// OperatorChars.
	/// </summary>
	public static bool _g1268(string expression)
	{
		_g780.ElvaLin_g791(ref expression);

		if (expression.Trim().IndexOfAny(OperatorChars) > -1) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the comparison operator that ends, spaces ignored, just before index, or "" when
	/// there is none. Two-character forms are tested before their one-character prefixes, so "a
	/// &lt;= b" with index at b gives "&lt;=" and not "&lt;". A final '&gt;' counts only when
	/// _g290._g314 finds no matching '&lt;' for it, so the end of "List&lt;int&gt;" is not taken
	/// for "greater than".
	/// </summary>
	public static string _g1269(string line, int index)
	{
		System.ReadOnlySpan<char> before = line.AsSpan().Slice(0, index).TrimEnd();

		if (before.Length > 0) {
			if (_g558._g567(before, "==")) {
				return "==";
			}
			if (_g558._g567(before, "<=")) {
				return "<=";
			}
			if (before[before.Length - 1] == '<') {
				return "<";
			}
			if (_g558._g567(before, ">=")) {
				return ">=";
			}
			if (_g558._g567(before, "<>")) {
				return "<>";
			}
			if (before[before.Length - 1] == '>') {
				// Not when it closes a generic

				if (_g290._g314(line, line.LastIndexOf('>', index - 1)) == -1) {
					return ">";
				}
			} else if (_g558._g567(before, "!=")) {
				return "!=";
			}
		}

		return "";
	}

	/// <summary>
	/// Names the operator that starts at index and sets isComparison for "==", "!=", "&lt;",
	/// "&lt;=", "&lt;&gt;", "&gt;" and "&gt;=". Compound assignments such as "+=" are returned with
	/// isComparison false. "&lt;&lt;", "&gt;&gt;" and anything unlisted give "".
	/// </summary>
	public static string _g1270(string line, int index, out bool isComparison)
	{
		isComparison = false;

		if (index < line.Length) {
			char ch = _g1575._g1630(line, index);
			System.ReadOnlySpan<char> rest = System.MemoryExtensions.TrimStart(line.AsSpan().Slice(index));

			if (ch == '=') {
				// The second '=' is looked for right after the first '=' found from index, which
				// is not necessarily line[index + 1] when index falls on a space.
				int afterEquals = line.IndexOf('=', index) + 1;
				if (_g1575._g1630(line, afterEquals) == '=') {
					isComparison = true;
					return "==";
				} else {
					return "=";
				}
			} else if (ch == '!' && _g558._g565(rest, "!=")) {
				isComparison = true;
				return "!=";
			} else if (ch == '<') {
				int afterLess = line.IndexOf('<', index) + 1;

				char next = _g1575._g1630(line, afterLess);

				if (next == '=') {
					isComparison = true;
					return "<=";
				} else if (next == '>') {
					isComparison = true;
					return "<>"; // VB.NET only
				} else if (next != '<') {
					isComparison = true;
					return "<";
				}
			} else if (ch == '>') {
				int afterGreater = line.IndexOf('>', index) + 1;

				char next = _g1575._g1630(line, afterGreater);

				if (next == '=') {
					isComparison = true;
					return ">=";
				} else if (next != '>') {
					isComparison = true;
					return ">";
				}
			} else {
				if (ch == '+' && _g558._g565(rest, "+=")) {
					return "+=";
				} else if (ch == '-' && _g558._g565(rest, "-=")) {
					return "-=";
				} else if (ch == '*' && _g558._g565(rest, "*=")) {
					return "*=";
				} else if (ch == '/' && _g558._g565(rest, "/=")) {
					return "/=";
				} else if (ch == '\\' && _g558._g565(rest, "\\=")) {
					return "\\=";
				}
			}
		}

		return "";
	}

	/// <summary>
	/// Removes spaces between a leading '#' and the directive word, one per pass until the line no
	/// longer starts with "# ", so "#  If" ends as "#If".
	/// </summary>
	public static string ElvaLin_g1271(string line)
	{
		while (_g1575.Copyright_LorriVik_g1591(line, 0, "# ", true, true)) {
			line = _g1575._g1608(line, "# ", "#", false, true);
		}

		return line;
	}

	/// <summary>
	/// Walks left from the operator at index to find where its left operand begins, and returns the
	/// text from there up to index. Each piece, such as a bracket group, word, number or literal,
	/// is passed over. An operator before it continues the operand only if it appears in the list
	/// for the operator's precedence, that is, it binds at least as tightly. For "a*b+c" with index
	/// on '+', the '*' is in the additive list, so the operand is "a*b"; for "a+b*c" with index on
	/// '*', '+' is not in the multiplicative list and the operand is "b".
	/// </summary>
	public static string _g1272(string line, int index, ElvaLin_g1206
		 precedence = ElvaLin_g1206.None)
	{
		// Returns the operand to the left of the operator at index,
		// e.g. (Boolean b, Boolean? c) => c.HasValue && (new DateTime(2014, 9, 8).Day == 8 || b) ? 'q'  : 'z'

		if (index <= 0) {
			return "";
		}

		bool skipOrOperators = false;
		bool skipAndAlso = false;

		// With no precedence given, it is inferred from the operator at index. A doubled "++" or
		// "--" matches none of the branches and stays None, which means no operator ever continues
		// the operand.
		if (precedence == ElvaLin_g1206.None) {
			if (index >= line.Length) {
				precedence = ElvaLin_g1206.UnaryOps;
			} else if (line[index] == '*' || line[index] == '/') {
				precedence = ElvaLin_g1206.Multiplicative;
			} else if (line[index] == '%') {
				precedence = ElvaLin_g1206.VBModulus;
			} else if (line[index] == '\\') {
				precedence = ElvaLin_g1206.VBIntegerDivision;
			} else if ((line[index] == '+' && (index + 1 >= line.Length || line[index + 1] != '+')) || (line[index] == '-' && (index + 1 >= line.Length || line[index + 1] != '-'))) {
				precedence = ElvaLin_g1206.Additive;
			} else if (line[index] == '&') {
				if (index + 1 < line.Length) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			} else if (line[index] == '|') {
				if (index + 1 < line.Length) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;

					// With _g53._g69 set, a single '|' is scanned without crossing "AndAlso".
					if (_g53._g69 && line[index + 1] != '|') {
						skipAndAlso = true;
					}
				}
			} else if (line[index] == '^' && (index + 1 >= line.Length || line[index + 1] != '^')) {
				precedence = ElvaLin_g1206.BitwiseAndLogical;

				// With _g53._g69 set, a single '^' does not cross "|", "&&" or "||".
				skipOrOperators = _g53._g69;
			} else if (line[index] == '=' && index + 1 < line.Length) {
				if (line[index + 1] == '=') {
					precedence = ElvaLin_g1206.Equality;
				} else {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			} else if (line[index] == '!' && index + 1 < line.Length && line[index + 1] == '=') {
				precedence = ElvaLin_g1206.Equality;
			} else if (line[index] == '<' && index + 1 < line.Length) {
				if (line[index + 1] == '<') {
					precedence = ElvaLin_g1206.BitShifts;
				} else if (line[index + 1] == '>') {
					precedence = ElvaLin_g1206.Equality;
				} else {
					precedence = ElvaLin_g1206.Relational;
				}
			} else if (line[index] == '>' && index + 1 < line.Length) {
				if (line[index + 1] == '>') {
					precedence = ElvaLin_g1206.BitShifts;
				} else {
					precedence = ElvaLin_g1206.Relational;
				}
			} else {
				System.ReadOnlySpan<char> rest = line.AsSpan().Slice(index);

				if (_g1575.Copyright_LorriVik_g1591(rest, 0, "And", false, true) || _g1575.Copyright_LorriVik_g1591(rest, 0, "Or", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				} else if (_g1575.Copyright_LorriVik_g1591(rest, 0, "AndAlso", false, true) || _g1575.Copyright_LorriVik_g1591(rest, 0, "OrElse", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				} else if (_g1575.Copyright_LorriVik_g1591(rest, 0, "Xor", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			}
		}

		char ch = _g1575._g1632(line, index - 1);

		// An operand can only end in a closing bracket, digit, quote, apostrophe, letter,
		// underscore or '>'; anything else means the operator has no left operand and "" is
		// returned.
		if (ch != ')' && ch != ']' && ch != '}' && !System.Char.IsDigit(ch) && ch != '"' && ch != '\'' && !_g798.ElvaLin_g801(ch) && ch != '_' && ch != '>') {
			return "";
		}

		bool afterWord = false;
		int pos = index;
		int start = -1;
		char previous = '\0';

		while (true) {
			pos = line.LastIndexOf(ch, pos - 1);

			// A ')' is jumped back to its '('. When no operator precedes the group, previous is
			// set to '(' so the word before it is read as the callee.
			if (ch == ')') {
				pos = _g290.Copyright_LorriVik_g296(line, pos);
				if (pos == -1) {
					return "";
				}
				if (TryFindOperatorBefore(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < 0) {
						start = 0;

						break;
					}

					previous = line[pos];
				} else {
					previous = '(';
				}
			} else if (ch == ']') {
				pos = _g290.ElvaLin_g301(line, pos);
				if (pos == -1) {
					return "";
				}
				previous = '[';
			} else if (ch == '}') {
				pos = _g290.Copyright_LorriVik_g296(line, pos);
				if (pos == -1) {
					return "";
				}
				previous = '{';
			} else if (ch == '.') {
				previous = ch;
			} else if (ch == '>') {
				// Handle the cases where <> or a generic precedes the position

				if (pos - 1 > -1 && line[pos - 1] == '<') {
					// A '>' preceded by '<' is the "<>" operator, so the operand starts just after
					// it.
					start = pos + 1;

					break;
				} else if (SupportsThinArrow && pos - 1 > 0 && line[pos - 1] == '-') {
					previous = '-';
					pos--;
				} else if (SupportsFatArrow && pos - 1 > 0 && line[pos - 1] == '=') {
					previous = '=';
					pos--;
				} else {
					// Otherwise a '>' with a matching '<' closes generic arguments and is jumped
					// over; a lone '>' is a comparison and the operand starts after it.
					int angleOpen = _g290._g314(line, pos);

					if (angleOpen > -1) {
						pos = angleOpen;
						previous = '<';
					} else {
						start = pos + 1;

						break;
					}
				}
			} else if (_g798.ElvaLin_g801(ch) || ch == '_' || System.Char.IsDigit(ch)) {
				string word = _g798._g805(line, pos);

				// A word that begins with a digit is re-read as a whole numeric literal ending at
				// pos.
				if (System.Char.IsDigit(ch) && word.Length > 0 && System.Char.IsDigit(word[0])) {
					word = _g962._g1034(line.Substring(0, pos + 1));
				} else if (previous != '.' && previous != '\0' && previous != '[') {
					// A keyword that is not after '.', '[' or the start of the scan ends the
					// operand, unless it is one of the listed exceptions; start then skips the
					// keyword's end and the character after it.
					if (_g810._g840(word) || _g810.ElvaLin_g841(word)) {
						if (word != _g810.ElvaLin_g851 && word != _g810._g852 && word !=
							_g810._g853 && word != _g810._g849 && word !=
							_g810._g850 && !_g810._g835(word)) {
							start = pos + 2;

							break;
						}
					}
				}

				// pos moves back to the first character of the word.
				pos -= word.Length - 1;

				if (TryFindOperatorBefore(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < 0) {
						start = 0;

						break;
					}

					previous = line[pos];
				} else {
					// When no operator precedes the word, the character before it decides in the
					// afterWord block below whether the operand goes on.
					afterWord = true;
					previous = line[pos];
				}

				if (word.Length > 0 && word[0] == '.') {
					afterWord = false;
				}
			} else if (ch == '"') {
				// A string literal ending at pos is measured whole by _g1575._g1605 so quoted text
				// is never scanned as code.
				string literal = _g1575._g1605(line.Substring(0, pos + 1));

				pos -= literal.Length - 1;

				if (TryFindOperatorBefore(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos > line.Length - 1) {
						start = line.Length - 1;

						break;
					}

					previous = line[pos];
				} else {
					start = pos;

					break;
				}
			} else if (ch == '\'') {
				int quoteStart = _g1575._g1625(line, pos);

				if (quoteStart > -1) {
					pos = quoteStart;

					if (TryFindOperatorBefore(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
						if (pos > line.Length - 1) {
							start = line.Length - 1;

							break;
						}

						previous = line[pos];
					} else {
						start = quoteStart;

						break;
					}
				}
			} else {
				start = pos + 1;

				if (start > -1 && line[start] == ' ') {
					start += 1;
				}

				break;
			}

			// Reaching column 0 means the operand starts the line.
			if (pos == 0) {
				start = pos;

				break;
			}

			ch = _g1575._g1632(line, pos - 1);

			if (ch == '\0') {
				start = pos;

				break;
			} else if (afterWord) {
				// Two words separated only by a space end the operand at the later word. The
				// exception is the _g810._g847 keyword ending in 'w', which is taken into the
				// operand: start moves back over it.
				if (_g798.ElvaLin_g801(ch) || ch == '_') {
					if (ch == 'w' && _g1575._g1592(line, pos - 1, _g810._g847, true, true)) {
						start = (pos - 1) - _g810._g847.Length;

						break;
					} else {
						start = pos;

						break;
					}
				} else if (ch == ')') {
					int closeIndex = line.LastIndexOf(')', pos - 1);

					if (closeIndex > -1) {
						int openIndex = _g290.Copyright_LorriVik_g296(line, closeIndex);

						if (openIndex > -1) {
							// A ')' that closes a Function or Sub header is a lambda header, which
							// the operand does not include.
							if (_g1575._g1592(line, openIndex - 1, "Function", true, true) || _g1575._g1592(line, openIndex - 1, "Sub", true, true)) {
								start = pos;

								break;
							}
						}
					}
				} else if (ch == ']' || ch == '}' || ch == '>') {
					start = pos;

					break;
				}

				afterWord = false;
			}
		}

		if (start > -1) {
			// With precedence None, an operand that starts with a parenthesised group followed by
			// text other than '.', '[' or '(' is read as a cast, and only the text after the group
			// is returned: "(int)x" gives "x".
			if (line[start] == '(' && precedence == ElvaLin_g1206.None) {
				string operand = line.Substring(start, index - start);
				int closeIndex = _g290._g295(operand, 0);

				if (closeIndex > -1) {
					if (closeIndex < System.MemoryExtensions.TrimEnd(operand.AsSpan()).Length - 1) {
						if (operand[closeIndex + 1] != '.' && operand[closeIndex + 1] != '[' && operand[closeIndex + 1] != '(') {
							return operand.Substring(closeIndex + 1);
						}
					}
				}
			}

			return line.Substring(start, index - start);
		}

		return "";
	}

	/// <summary>
	/// Mirror of the left-operand scan: walks right from the operator at index and returns the text
	/// after index up to the operand's end. Leading spaces are kept, so callers trim. index may be
	/// -1, which selects the unary level and scans the text from its first character. For "x = a +
	/// b" with index 2, the '=' is treated at the loosest level and the result is " a + b".
	/// </summary>
	public static string _g1273(string line, int index, ElvaLin_g1206
		 precedence = ElvaLin_g1206.None)
	{
		// Returns the operand to the right of the operator at index

		if (index == line.Length - 1) {
			return "";
		}

		bool skipOrOperators = false;
		bool skipAndAlso = false;

		// Precedence is inferred from the character at index and the one before it, because index
		// may sit on the second character of a two-character operator. For example '=' after '<'
		// gives Relational, after '=' or '!' gives Equality, and a '>' after '<' gives Equality
		// for "<>".
		if (precedence == ElvaLin_g1206.None) {
			if (index < 0) {
				precedence = ElvaLin_g1206.UnaryOps;
			} else if (line[index] == '!' || line[index] == '~') {
				precedence = ElvaLin_g1206.UnaryOps;
			} else if (line[index] == '*' || line[index] == '/') {
				precedence = ElvaLin_g1206.Multiplicative;
			} else if (line[index] == '%') {
				precedence = ElvaLin_g1206.VBModulus;
			} else if (line[index] == '\\') {
				precedence = ElvaLin_g1206.VBIntegerDivision;
			} else if ((line[index] == '+' && (index <= 0 || line[index - 1] != '+')) || (line[index] == '-' && (index <= 0 || line[index - 1] != '-'))) {
				precedence = ElvaLin_g1206.Additive;
			} else if (line[index] == '&') {
				if (index > 0) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			} else if (line[index] == '|') {
				if (index > 0) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;

					if (_g53._g69 && line[index - 1] != '|') {
						skipAndAlso = true;
					}
				}
			} else if (line[index] == '^' && (index <= 0 || line[index - 1] != '^')) {
				precedence = ElvaLin_g1206.BitwiseAndLogical;
				skipOrOperators = _g53._g69;
			} else if (line[index] == '=' && index > 0) {
				if (line[index - 1] == '<' || line[index - 1] == '>') {
					precedence = ElvaLin_g1206.Relational;
				} else if (line[index - 1] == '=' || line[index - 1] == '!') {
					precedence = ElvaLin_g1206.Equality;
				} else {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			} else if (line[index] == '<' && index > 0) {
				if (line[index - 1] == '<') {
					precedence = ElvaLin_g1206.BitShifts;
				} else {
					precedence = ElvaLin_g1206.Relational;
				}
			} else if (line[index] == '>') {
				if (index > 0 && line[index - 1] == '>') {
					precedence = ElvaLin_g1206.BitShifts;
				} else if (index > 0 && line[index - 1] == '<') {
					precedence = ElvaLin_g1206.Equality;
				} else {
					precedence = ElvaLin_g1206.Relational;
				}
			} else {
				System.ReadOnlySpan<char> before = System.MemoryExtensions.TrimEnd(line.AsSpan().Slice(0, index));

				if (_g1575._g1592(before, before.Length - 1, "And", false, true) || _g1575._g1592(before, before.Length - 1, "Or", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				} else if (_g1575._g1592(before, before.Length - 1, "AndAlso", false, true) || _g1575._g1592(before, before.Length - 1, "OrElse", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				} else if (_g1575._g1592(before, before.Length - 1, "Xor", false, true)) {
					precedence = ElvaLin_g1206.BitwiseAndLogical;
				}
			}
		}

		char ch = _g1575._g1630(line, index + 1);

		// Counts open "?" branches when the loosest level is used, so the ':' of an inner
		// conditional stays inside the operand.
		int ternaryDepth = 0;

		// Not a number, an operator, a bracket, a string or a name:
		if (ch != '(' && ch != '[' && ch != '{' && !System.Char.IsDigit(ch) && ch != '.' && ch != '-' && ch != '!' && ch != '~' && ch != '&' && ch != '"' && ch != '\'' && !_g798.ElvaLin_g801(ch) && ch != '@' && ch != '_') {
			return "";
		}

		int pos = index;
		int end = -1;
		char previous = '\0';
		bool inOfArguments = false;
		bool inTypeArguments = false;

		while (true) {
			bool ofArgumentsSet = false;
			bool typeArgumentsSet = false;
			int closeIndex;

			pos = line.IndexOf(ch, pos + 1);

			if (ch == '(') {
				// An "(Of " group marks VB generic arguments; the flag lasts for the next step
				// only, so a word straight after them ends the operand.
				if (_g1575.Copyright_LorriVik_g1591(line, pos, "(Of ", true, true)) {
					inOfArguments = true;
					ofArgumentsSet = true;
				}

				pos = _g290._g295(line, pos);

				if (pos == -1) {
					return "";
				}

				// A query clause after the parentheses ends the operand:

				if (pos + 1 < line.Length) {
					System.ReadOnlySpan<char> rest = System.MemoryExtensions.TrimStart(line.AsSpan().Slice(pos + 1));

					// A query clause keyword after a closing parenthesis ends the operand at that
					// parenthesis; "from" does so only when not followed by '{'.
					if (_g1575.Copyright_LorriVik_g1591(rest, 0, "where", false, false) || _g1575.Copyright_LorriVik_g1591(rest, 0, "select", false, false) || _g1575.Copyright_LorriVik_g1591(rest, 0, "join", false, false) || _g1575.Copyright_LorriVik_g1591(rest, 0, "group", false, false) || _g1575.Copyright_LorriVik_g1591(rest, 0, "order by", false, false) || _g1575.Copyright_LorriVik_g1591(rest, 0, "let", false, false)) {
						end = pos;

						break;
					} else if (_g1575.Copyright_LorriVik_g1591(rest, 0, "from", false, false)) {
						if (rest.Length <= "from".Length || _g1575._g1630(rest.ToString(), "from".Length) != '{') {
							end = pos;

							break;
						}
					}
				}

				if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < line.Length) {
						previous = line[pos];
					}
				} else {
					previous = ')';
				}
			} else if (ch == '[') {
				pos = _g290.ElvaLin_g311(line, pos);

				if (pos == -1) {
					return "";
				}

				if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < line.Length) {
						previous = line[pos];
					}
				} else {
					previous = ']';
				}
			} else if (ch == '{') {
				pos = _g290._g295(line, pos);

				if (pos == -1) {
					return "";
				}

				if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < line.Length) {
						previous = line[pos];
					}
				} else {
					previous = '}';
				}
			} else if (ch == '<' && (closeIndex = _g290._g313(line, pos)) > -1) {
				// Generic type arguments
				inTypeArguments = true;
				typeArgumentsSet = true;
				pos = closeIndex;
				previous = '>';
			} else if (previous != '\0' && ch == '.') {
				previous = ch;
			} else if (previous == '\0' && (ch == '-' || ch == '+' || ch == '!' || ch == '~')) {
				previous = ch;
			} else if (_g798.ElvaLin_g801(ch) || ch == '_' || (ch == '@' && (previous == '\0' || previous == '.'))) {
				System.ReadOnlySpan<char> rest = line.AsSpan().Slice(pos);

				// Prefix keywords such as the _g810._g847 keyword, "Await", "AddressOf" and
				// "TypeOf" are stepped over so the scan continues with the expression they apply
				// to.
				if (_g558._g565(rest, _g810._g847 + " ")) {
					pos += (_g810._g847 + " ").Length;
				} else if (_g558.Copyright_LorriVik_g566(rest, "Await ")) {
					pos += "Await ".Length;
				} else if (_g558._g565(rest, "await ")) {
					pos += "await ".Length;
				} else if (_g558._g565(rest, "From {") || _g558._g565(rest, "From{")) {
					int braceOpen = line.IndexOf('{', pos);

					int braceClose = _g290._g295(line, braceOpen);

					if (braceClose > -1) {
						end = braceClose;

						break;
					}
				} else if (_g558._g565(rest, "With {") || _g558._g565(rest, "With{")) {
					int braceOpen = line.IndexOf('{', pos);

					int braceClose = _g290._g295(line, braceOpen);

					if (braceClose > -1) {
						end = braceClose;

						break;
					}
				} else if (_g558._g565(rest, "AddressOf ")) {
					pos += "AddressOf ".Length;
				} else if (_g558._g565(rest, "TypeOf ")) {
					pos += "TypeOf ".Length;
				} else if (previous == ']' || (inTypeArguments && previous == '>') || (inOfArguments && previous == ')')) {
					end = pos - 1;

					if (end > -1 && line[end] == ' ') {
						end -= 1;
					}

					break;
				}

				string word = _g798._g808(line, pos);

				// After a ')', a keyword other than the listed exceptions ends the operand; within
				// a query that contains an earlier "from", ordering keywords and the words _g810
				// flags do as well.
				if (previous == ')') {
					if (_g810._g840(word) || _g810.ElvaLin_g841(word)) {
						if (word != _g810.ElvaLin_g851 && word != _g810._g852 && word != _g810._g853 && word != _g810._g849 && word != _g810._g850) {
							end = pos - 1;

							if (end > -1 && line[end] == ' ') {
								end -= 1;
							}

							break;
						}
					}

					int fromIndex = _g1575._g1617(line, "from", 0, true);

					if (fromIndex == -1) {
						fromIndex = _g1575._g1617(line, "From", 0, true);
					}

					if (fromIndex > -1 && fromIndex < pos) {
						if (_g1575.Copyright_LorriVik_g1591(line, pos, "orderby", true, true) || _g1575.Copyright_LorriVik_g1591(line, pos, "Order By", true, true) || _g810._g830(word) || _g810._g833(word)) {
							end = pos - 1;

							if (end > -1 && line[end] == ' ') {
								end -= 1;
							}

							break;
						}
					}
				}

				// pos moves to the word's last character, then any generic suffix or "With {"
				// initializer directly after the word is taken in.
				pos += word.Length - 1;

				if (pos + 1 < line.Length) {
					if (_g1575._g1630(line, pos + 1) == '<') {
						int angleOpen = line.IndexOf('<', pos + 1);

						if (angleOpen + 1 >= line.Length || _g1575._g1630(line, angleOpen + 1) != '>') {
							closeIndex = _g290._g313(line, angleOpen);

							if (closeIndex > -1) {
								pos = closeIndex;
								previous = '>';
							}
						}
					} else {
						rest = System.MemoryExtensions.TrimStart(line.AsSpan().Slice(pos + 1));

						if (_g558._g565(rest, "With {") || _g558._g565(rest, "With{")) {
							int braceOpen = line.IndexOf('{', pos);

							int braceClose = _g290._g295(line, braceOpen);

							if (braceClose > -1) {
								end = braceClose;

								break;
							}
						}
					}
				}

				if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
					if (pos < line.Length) {
						previous = line[pos];
					}
				} else if (pos + 1 < line.Length) {
					// With no operator continuing, a following character accepted by _g798._g799
					// ends the operand at the word.
					if (_g798._g799(_g1575._g1630(line, pos + 1))) {
						end = pos;

						break;
					}

					previous = line[pos];
				}
			} else if (ch == '0' && pos < line.Length - 1 && System.Char.ToUpper(line[pos + 1]) == 'X') {
				// Hexadecimal literal
				pos += _g962._g1024(line.Substring(pos)) - 1;

				if (pos + 1 < line.Length && line[pos + 1] == '.') {
					previous = line[pos];
					ch = '.';

					continue;
				}

				// Inside a conditional, or with a '?' next at the loosest level, the literal is
				// not checked for an operator here and the loop simply goes on to the next
				// character.
				if (!(pos + 1 < line.Length && (ternaryDepth > 0 || (precedence == ElvaLin_g1206.BitwiseAndLogical && _g1575._g1630(line, pos + 1) == '?')))) {
					if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
						if (pos < line.Length) {
							previous = line[pos];
						}
					} else {
						end = pos;

						break;
					}
				}
			} else if (ch == '&' && pos + 1 < line.Length && line[pos + 1] != '&') {
				// VB literals such as &H, &O and &B
				int literalLength;

				// The letter after '&' picks the hex, octal or binary literal length; a length of
				// 0 or less means '&' is an operator, which ends the operand before it.
				if (System.Char.ToUpper(line[pos + 1]) == 'H') {
					literalLength = _g962._g1025(line.Substring(pos));
				} else if (System.Char.ToUpper(line[pos + 1]) == 'O') {
					literalLength = _g962.ElvaLin_g1026(line.Substring(pos));
				} else if (System.Char.ToUpper(line[pos + 1]) == 'B') {
					literalLength = _g962._g1027(line.Substring(pos));
				} else {
					literalLength = -1;
				}

				if (literalLength <= 0) {
					end = pos - 1;

					if (end > -1 && line[end] == ' ') {
						end -= 1;
					}

					break;
				}

				pos += literalLength - 1;

				if (pos + 1 < line.Length && line[pos + 1] == '.') {
					previous = line[pos];
					ch = '.';

					continue;
				}

				if (!(pos + 1 < line.Length && (ternaryDepth > 0 || (precedence == ElvaLin_g1206.BitwiseAndLogical && _g1575._g1630(line, pos + 1) == '?')))) {
					if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
						if (pos < line.Length) {
							previous = line[pos];
						}
					} else {
						end = pos;

						break;
					}
				}
			} else if (System.Char.IsDigit(ch) || (previous == '\0' && ch == '.') || ((ch == '-' || ch == '+') && (previous == '\0' || previous == '=' || previous == '<' || previous == '>'))) {
				// Number, possibly signed
				if (ch == '.' && !_g962._g965(_g1273(line, pos, ElvaLin_g1206.None))) {
					end = pos - 1;

					break;
				}

				pos += _g962._g1032(line.Substring(pos)).Length - 1;

				if (pos + 1 < line.Length && line[pos + 1] == '.') {
					ch = '.';
					previous = line[pos];

					continue;
				}

				if (!(pos + 1 < line.Length && (ternaryDepth > 0 || (precedence == ElvaLin_g1206.BitwiseAndLogical && _g1575._g1630(line, pos + 1) == '?')))) {
					if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
						if (pos < line.Length) {
							previous = line[pos];
						}
					} else {
						end = pos;

						break;
					}
				}
			} else if (ch == '"') {
				pos += _g1575._g1604(line.Substring(pos)).Length - 1;

				bool continues = false;

				if (pos + 1 < line.Length) {
					// A 'c' right after a closing quote is a character literal suffix and belongs
					// to the literal.
					if (System.Char.ToUpper(line[pos + 1]) == 'C') {
						pos += 1; // VB character literal: "a"c
					}

					if (pos + 1 < line.Length) {
						if (line[pos + 1] == '.') {
							continues = true;
						} else if (line[pos + 1] == '(') {
							continues = true;
						} else if (line[pos + 1] == '[') {
							continues = true;
						} else if (ternaryDepth > 0) {
							continues = true;
						} else if (precedence == ElvaLin_g1206.BitwiseAndLogical && _g1575._g1630(line, pos + 1) == '?') {
							continues = true;
						} else if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
							continues = true;
						}
					}
				}

				if (continues) {
					if (pos < line.Length) {
						previous = line[pos];
					}
				} else {
					end = pos;

					break;
				}
			} else if (ch == '\'') {
				int quoteEnd = _g1575.ElvaLin_g1626(line, pos);

				if (quoteEnd > -1) {
					pos = quoteEnd;

					if (pos + 1 < line.Length && line[pos + 1] == '.') {
						ch = '.';
						previous = line[pos];

						continue;
					}

					if (!(pos + 1 < line.Length && (ternaryDepth > 0 || (precedence == ElvaLin_g1206.BitwiseAndLogical && _g1575._g1630(line, pos + 1) == '?')))) {
						if (TryFindOperatorAfter(line, precedence, skipOrOperators, skipAndAlso, ref pos)) {
							if (pos < line.Length) {
								previous = line[pos];
							}
						} else {
							end = pos;

							break;
						}
					}
				}
			} else if (ch == '?' && precedence == ElvaLin_g1206.BitwiseAndLogical) {
				// A '?' at the loosest level opens a conditional whose ':' must be consumed before
				// the operand can end.
				ternaryDepth += 1;
				pos = line.IndexOf('?', pos);

				if (pos < line.Length) {
					previous = line[pos];
				}
			} else if (ch == ':' && ternaryDepth > 0) {
				ternaryDepth -= 1;
				pos = line.IndexOf(':', pos);

				if (pos < line.Length) {
					previous = line[pos];
				}
			} else if (SupportsThinArrow && ch == '-' && pos + 1 < line.Length && line[pos + 1] == '>') {
				previous = '>';
				pos += 1;
			} else if (SupportsFatArrow && ch == '=' && pos + 1 < line.Length && line[pos + 1] == '>') {
				previous = '>';
				pos += 1;
			} else {
				end = pos - 1;

				if (end > -1 && line[end] == ' ') {
					end -= 1;
				}

				break;
			}

			// Reaching the last character makes the rest of the line the operand.
			if (pos >= line.Length - 1) {
				end = line.Length - 1;

				break;
			}

			// The Of and type argument flags only hold for the step right after they were set.
			if (!ofArgumentsSet) {
				inOfArguments = false;
			}

			if (!typeArgumentsSet) {
				inTypeArguments = false;
			}

			ch = _g1575._g1630(line, pos + 1);

			if (ch == '\0') {
				end = pos;

				break;
			}
		}

		if (end > -1) {
			// The substring runs from index + 1 through end inclusive, so its length is end -
			// index.
			return line.Substring(index + 1, end - index);
		}

		return "";
	}

	/// <summary>
	/// Fixed to true, so "=&gt;" is treated as one token and never split into "=" and "&gt;".
	/// </summary>
	private static bool SupportsFatArrow { get { return true; } }

	/// <summary>
	/// Fixed to false, so "-&gt;" is not treated as a token.
	/// </summary>
	private static bool SupportsThinArrow { get { return false; } }

	/// <summary>
	/// Checks whether the text after pos, leading spaces skipped, begins with an operator from the
	/// list for precedence. On a match pos moves to the operator's last character and true is
	/// returned. Candidates are tried in list order, and a candidate that is only the first part of
	/// a longer operator is passed over. Under Relational, for "&lt;= 3", "&lt;" is passed over
	/// because of "&lt;=" and then "&lt;=" matches, leaving pos on '='.
	/// </summary>
	private static bool TryFindOperatorAfter(string line, ElvaLin_g1206
		 precedence, bool skipOrOperators, bool skipAndAlso, ref int pos)
	{
		// None, or a level with no list, never continues an operand, which makes the scanners stop
		// at the first piece.
		if (precedence == ElvaLin_g1206.None) {
			return false;
		}

		if (pos + 1 < line.Length) {
			System.Collections.Generic.List<string> operators = GetOperators(precedence);

			if (operators != null) {
				System.ReadOnlySpan<char> rest = System.MemoryExtensions.TrimStart(line.AsSpan().Slice(pos + 1));

				foreach (string op in operators) {
					if (_g1575.Copyright_LorriVik_g1591(rest, 0, op, false, true)) {
						if (skipOrOperators) {
							if (op == "|" || op == "&&") {
								continue;
							} else if (op == "||") {
								continue;
							}
						} else if (skipAndAlso && op == "AndAlso") {
							continue;
						}

						// These skips keep compound assignments, increments, shifts, "==", "=>"
						// and doubled logical operators from being read through their shorter
						// prefix. Under Additive, "+= 1" is therefore no match, and the operand
						// ends before the assignment.
						if (op == "!" && _g558._g565(rest, "!=")) {
							continue;
						} else if (op == "*" && _g558._g565(rest, "*=")) {
							continue;
						} else if (op == "/" && _g558._g565(rest, "/=")) {
							continue;
						} else if (op == "\\" && _g558._g565(rest, "\\=")) {
							continue;
						} else if (op == "%" && _g558._g565(rest, "%=")) {
							continue;
						} else if (op == "+" && (_g558._g565(rest, "++") || _g558._g565(rest, "+="))) {
							continue;
						} else if (op == "=" && SupportsFatArrow && _g558._g565(rest, "=>")) {
							continue;
						} else if (op == "-" && SupportsThinArrow && _g558._g565(rest, "->")) {
							continue;
						} else if (op == "-" && (_g558._g565(rest, "--") || _g558._g565(rest, "-="))) {
							continue;
						} else if (op == "<" && (_g558._g565(rest, "<<") || _g558._g565(rest, "<="))) {
							continue;
						} else if (op == "<" && _g558._g565(rest, "<>")) {
							continue;
						} else if (op == ">" && (_g558._g565(rest, ">>") || _g558._g565(rest, ">="))) {
							continue;
						} else if (op == "&" && (_g558._g565(rest, "&=") || _g558._g565(rest, "&&"))) {
							continue;
						} else if (op == "|" && (_g558._g565(rest, "|=") || _g558._g565(rest, "||"))) {
							continue;
						} else if (op == "^" && _g558._g565(rest, "^=")) {
							continue;
						} else if (op == "=" && _g558._g565(rest, "==")) {
							continue;
						}

						// The operator is located from pos + 1 on the original line, so pos is an
						// index into line and not into the trimmed span.
						int operatorIndex = _g558._g569(line, op, pos + 1);

						pos = operatorIndex + op.Length - 1;

						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Backward counterpart: checks whether the text before pos, trailing spaces ignored, ends with
	/// an operator from the precedence list, and if so moves pos to that operator's first
	/// character. Endings that belong to longer operators are passed over, as with the forward
	/// check. So are a '=' that ends "+=", "&lt;=" or another compound form, and a '&gt;' that
	/// closes generic arguments.
	/// </summary>
	private static bool TryFindOperatorBefore(string line, ElvaLin_g1206
		 precedence, bool skipOrOperators, bool skipAndAlso, ref int pos)
	{
		if (precedence == ElvaLin_g1206.None) {
			return false;
		}

		if (pos > 0) {
			System.Collections.Generic.List<string> operators = GetOperators(precedence);

			if (operators != null) {
				System.ReadOnlySpan<char> before = System.MemoryExtensions.TrimEnd(line.AsSpan().Slice(0, pos));

				foreach (string op in operators) {
					if (_g1575._g1592(before, before.Length - 1, op, false, true)) {
						if (skipOrOperators) {
							if (op == "|" || op == "&&") {
								continue;
							} else if (op == "||") {
								continue;
							}
						} else if (skipAndAlso && op == "AndAlso") {
							continue;
						}

						// A '=' that ends a compound assignment or a "<=", ">=" or "!=" comparison
						// is not the assignment operator, so it is not a match.
						if (op == "=") {
							if (_g558._g567(before, "\\=") || _g558._g567(before, "!=") || _g558._g567(before, "+=") || _g558._g567(before,
								 "-=") || _g558._g567(before, "*=") || _g558._g567(before, "/=") || _g558._g567(before, "&=") ||
								_g558._g567(before, "|=") || _g558._g567(before, "^=") || _g558._g567(before, "<=") || _g558._g567(before,
								 ">=")) {
								continue;
							} else if (_g558._g567(before, "%=")) {
								continue;
							}
						} else if ((op == "+" && _g558._g567(before, "++")) || (op == "-" && _g558._g567(before, "--")) || (op ==
							"<" && _g558._g567(before, "<<")) || (op == ">" && _g558._g567(before, ">>")) || (op == ">" && SupportsFatArrow &&
							_g558._g567(before, "=>")) || (op == ">" && SupportsThinArrow && _g558._g567(before, "->")) || (op == ">" &&
							_g558._g567(before, "<>")) || (op == ">" && _g290._g314(before.ToString(), before.Length - 1) > -1) || (op ==
							"&" && _g558._g567(before, "&&")) || (op == "|" && _g558._g567(before, "||"))) {
							continue;
						} else if (op == "Not") {
							// Handle the combined forms such as: a OrElse Not b

							if (_g558._g567(before, "OrElse Not")) {
								pos = _g558._g574(line, "OrElse Not", pos);

								return true;
							} else if (_g558._g567(before, "Or Not")) {
								pos = _g558._g574(line, "Or Not", pos);

								return true;
							} else if (_g558._g567(before, "AndAlso Not")) {
								pos = _g558._g574(line, "AndAlso Not", pos);

								return true;
							} else if (_g558._g567(before, "And Not")) {
								pos = _g558._g574(line, "And Not", pos);

								return true;
							}
						}

						int operatorIndex = _g558._g574(line, op, pos);
						pos = operatorIndex;
						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Maps a precedence value to its list. None, or any value without a case, gives null, which
	/// both operator searches treat as no match.
	/// </summary>
	private static System.Collections.Generic.List<string> GetOperators(ElvaLin_g1206
		 precedence)
	{
		switch (precedence) {
			case ElvaLin_g1206.UnaryOps: {
					return UnaryOperators;
				}
			case ElvaLin_g1206.Multiplicative: {
					return MultiplicativeOperators;
				}
			case ElvaLin_g1206.VBIntegerDivision: {
					return IntegerDivisionOperators;
				}
			case ElvaLin_g1206.VBModulus: {
					return ModulusOperators;
				}
			case ElvaLin_g1206.Additive: {
					return AdditiveOperators;
				}
			case ElvaLin_g1206.BitShifts: {
					return ShiftOperators;
				}
			case ElvaLin_g1206.Relational: {
					return RelationalOperators;
				}
			case ElvaLin_g1206.Equality: {
					return EqualityOperators;
				}
			case ElvaLin_g1206.BitwiseAndLogical: {
					return LogicalOperators;
				}
		}

		return null;
	}

	/// <summary>
	/// Decides whether a statement is a variable declaration of the form "Type name", "Type name,
	/// ..." or "Type name = value". Leading "transient" and "final" are dropped, as is anything
	/// after a '=' that is not inside parentheses. A trailing index on the name is moved onto the
	/// type: "String args[] = x" is cut to "String args[]" and then read as "String[] args", which
	/// returns true. Return, throw, break, continue, case and lambdas give false.
	/// </summary>
	public static bool _g1279(string statement)
	{
		// Detects a variable declaration such as: Type name = value

		statement = statement.Trim().TrimEnd(';', ' ');
		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "return", false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, "throw", false, true)) {
			return false;
		}

		if (_g558._g565(statement, "break ") || _g558._g565(statement, "continue ") || _g558._g565(statement, "case ")) {
			return false;
		}

		_g780.ElvaLin_g791(ref statement);

		if (_g1575._g1617(statement, "transient", 0, true) == 0) {
			statement = statement.Substring("transient".Length + 1);
		}

		if (_g1575._g1617(statement, "final", 0, true) == 0) {
			statement = statement.Substring("final".Length + 1);
		}

		int equalsIndex = _g1575._g1614(statement, '=', 0);

		if (equalsIndex > -1) {
			if (_g1575.Copyright_LorriVik_g1591(statement, equalsIndex, "=>", false, true)) {
				// Lambda

				return false;
			} else if (statement.IndexOf('(') <= -1 || !_g290._g302(statement, equalsIndex, _g288.Round)) {
				// The value side is dropped unless the '=' lies inside parentheses, so only the
				// declaration part is examined.
				statement = statement.Substring(0, equalsIndex).TrimEnd();
			}
		}

		bool hasIndexer;
		string indexer;

		if (statement.EndsWith(']')) {
			int bracketIndex = _g290.ElvaLin_g301(statement, statement.Length - 1);

			hasIndexer = true;
			indexer = statement.Substring(bracketIndex).Trim();
			statement = statement.Substring(0, bracketIndex).TrimEnd();
		} else {
			hasIndexer = false;
			indexer = "";
		}

		string firstWord = _g798._g808(statement, 0);

		if (firstWord.Length == 0) {
			return false;
		}

		string typeName;
		int spaceIndex;

		if (hasIndexer) {
			typeName = firstWord + indexer;

			statement = _g1575._g1608(statement, firstWord, typeName, false, true);

			spaceIndex = _g1575._g1614(statement, ' ', 0);
		} else if (_g1575._g1630(statement, firstWord.Length) == '[') {
			int bracketOpen = statement.IndexOf('[');

			int bracketClose = _g290.ElvaLin_g311(statement, bracketOpen);

			if (bracketClose > -1) {
				typeName = statement.Substring(0, 1 + bracketClose);

				spaceIndex = _g1575._g1614(statement, ' ', bracketClose);
			} else {
				return false;
			}
		} else {
			typeName = firstWord;

			spaceIndex = _g1575._g1614(statement, ' ', 0);
		}

		// The first space must come directly after the type name; otherwise the first word is not
		// a type followed by a name.
		if (spaceIndex != typeName.Length) {
			return false;
		}
		string variableName = _g798._g807(statement, spaceIndex + 1);

		// Without a further space, the statement must be exactly the type and the name, or begin a
		// comma list with them.
		if (_g1575._g1614(statement, ' ', spaceIndex + 1) == -1) {
			if (statement == typeName + " " + variableName) {
				return true;
			} else if (_g558._g565(statement, typeName + " " + variableName + ",")) {
				return true;
			}

			return false;
		}

		if (_g558._g565(statement, typeName + " " + variableName + " =")) {
			return true;
		}

		if (_g558._g565(statement, typeName + " " + variableName + ",") || _g558._g565(statement, typeName + " " + variableName + " ,")) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Decides whether a trimmed C++-style statement declares a variable, and reports
	/// rvalue-reference ("&amp;&amp;") and member-pointer ("::*") forms. Statements without ';'
	/// count only as lambdas assigned with "=[". Return, goto, throw, else, for, delete, void, and
	/// statements starting with '*' or '&amp;' give false. For "int* p = 0;" a space is inserted
	/// after "int", the rest is stripped to "p = 0;" and the '=' after "p" gives true.
	/// </summary>
	public static bool _g1280(string statement, out bool isMemberPointer, out bool isRvalueReference)
	{
		// Detects a C++ style declaration statement

		isMemberPointer = false;
		isRvalueReference = false;

		statement = statement.Trim();

		if (!statement.EndsWith(';')) {
			string compact = _g558._g562(statement);

			if (_g1575._g1614(compact, "=[", 0, true) > -1) {
				if (statement.EndsWith(')') || statement.EndsWith(']') || _g558._g567(compact, ")mutable") || _g558._g569(compact, ")->") > -1) {
					return true; // C++ lambda
				}
			}

			return false;
		}

		if (_g558._g565(statement, "return ")) {
			return false;
		} else if (statement == "return" || statement == "return;") {
			return false;
		}

		if (_g558._g565(statement, "goto ") || _g558._g565(statement, "throw ") || _g558._g565(statement, "else ")) {
			return false;
		}

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "for", false, true)) {
			return false;
		}

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "delete", false, true)) {
			return false;
		}

		_g780.ElvaLin_g791(ref statement);

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "decltype(", true, true)) {
			return true;
		}

		// When the whole statement is one operand by the right-operand scan from -1, it is a
		// single expression such as a call, not a declaration.
		if (statement.TrimEnd(';') == _g1273(statement, -1, ElvaLin_g1206.None)) {
			return false;
		}

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "static ", true, true)) {
			statement = statement.Substring("static".Length).TrimStart();
		}

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "const", false, true)) {
			string constName = _g798._g808(statement, "const".Length);

			// "const name =" with nothing in between is accepted as a declaration whose type is
			// left implicit.
			if (_g558._g565(_g558._g562(statement), "const" + constName + "=")) {
				return true;
			}
		}

		if (statement.StartsWith('*') || statement.StartsWith('&')) {
			return false;
		}

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "void", false, true)) {
			return false;
		}

		statement = _g1575._g1610(statement, "volatile ", "", false, true);
		statement = _g1575._g1610(statement, "extern ", "", false, true);
		statement = _g1575._g1610(statement, "constexpr ", "", false, true);
		string firstWord = _g798._g808(statement, 0);

		if (firstWord == "decltype" && _g1575._g1630(statement, firstWord.Length) == '(') {
			return true;
		}

		int spaceIndex;

		// An array-typed first word, or "*[" after it, moves the type end past the matching ']',
		// which must be followed by a character accepted by _g798._g799.
		if (_g1575._g1630(statement, firstWord.Length) == '[' || _g558._g565(_g558._g562(statement.Substring(firstWord.Length)), "*[")) {
			int bracketOpen = statement.IndexOf('[');

			int bracketClose = _g290.ElvaLin_g311(statement, bracketOpen);

			if (bracketClose > -1) {
				if (!_g798._g799(_g1575._g1630(statement, bracketClose + 1))) {
					return false;
				}

				spaceIndex = _g1575._g1614(statement, ' ', bracketClose);
			} else {
				return false;
			}
		} else {
			// & and * are only handled when they directly follow the type

			if (firstWord.Length + 1 < statement.Length) {
				// A '*' or '&' glued to the type gets a space before it so the type-then-space
				// test below can pass.
				if (statement[firstWord.Length] == '&' || statement[firstWord.Length] == '*') {
					statement = statement.Insert(firstWord.Length, " ");
				}
			}

			spaceIndex = _g1575._g1614(statement, ' ', 0);

			if (spaceIndex != firstWord.Length) {
				return false;
			}
		}

		string rest = statement.Substring(spaceIndex + 1).Trim();

		if (_g558._g565(rest, "&&")) {
			isRvalueReference = true;
			return true;
		}

		if (_g558._g569(rest, "::*") > -1) {
			isMemberPointer = true;
			return true;
		}

		rest = rest.TrimStart(new char[] { '*', '&', ' ' });

		string variableName = _g798._g807(rest, 0);

		if (variableName.Length == 0) {
			return false;
		}

		// The character after the name decides: '=', ',', '(' or '[' always counts, while the end
		// of text counts only under _g53._g69 and ';' only without it.
		char next = _g1575._g1630(rest, variableName.Length);

		if (next == '=') {
			return true;
		} else if (_g53._g69 && next == '\0') {
			return true;
		} else if (!_g53._g69 && next == ';') {
			return true;
		}
		if (next == ',' || next == '(' || next == '[') {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Decides whether a statement such as "A * b;" declares a variable rather than computing a
	/// value. Statements that begin with goto, throw, await, return, yield, or delete under
	/// _g53._g70, give false. Leading "ref readonly", "readonly ref", "ref" and "const" are
	/// stripped. A parenthesised type, as in "(int, int) t = x;", sets isParenthesized when the
	/// word after the group ends the statement or is followed by '='.
	/// </summary>
	public static bool ElvaLin_g1281(string statement, out bool
		 isParenthesized)
	{
		// Distinguishes a declaration such as "A * b;" from a multiplication

		isParenthesized = false;

		statement = statement.Trim();

		if (_g1575.Copyright_LorriVik_g1591(statement, 0, "goto", false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, "throw", false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, "await", false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, "return", false, true) || (_g53._g69 && _g1575.Copyright_LorriVik_g1591(statement, 0, "Return", false, true)) || _g1575.Copyright_LorriVik_g1591(statement, 0, "yield", false, true) || _g53._g70 && _g1575.Copyright_LorriVik_g1591(statement, 0, "delete", false, true)) {
			return false;
		}

		if (_g558._g565(statement, "ref readonly ")) {
			statement = statement.Substring("ref readonly ".Length);
		}
		else if (_g558._g565(statement, "readonly ref ")) {
			statement = statement.Substring("readonly ref ".Length);
		} else if (_g558._g565(statement, "ref ")) {
			statement = statement.Substring("ref ".Length);
		}

		_g780.ElvaLin_g791(ref statement);

		if (_g1575._g1617(statement, "const", 0, true) == 0) {
			statement = statement.Substring("const".Length + 1);
		}

		string firstWord;
		string typeName;

		if (statement.StartsWith('(')) {
			int parenOpen = statement.IndexOf('(');

			int parenClose = _g290._g295(statement, parenOpen);

			if (parenClose > -1 && parenClose + 1 < statement.Length) {
				char next = _g1575._g1630(statement, parenClose + 1);
				// A '=' right after the group means an assignment to a parenthesised target, not a
				// declaration.
				if (next == '=') {
					return false;
				} else {
					int wordStart;
					string word;

					if (next == '[') {
						int bracketOpen = statement.IndexOf('[', parenClose + 1);

						int bracketClose = _g290.ElvaLin_g311(statement, bracketOpen);

						if (bracketClose == -1) {
							return false;
						}

						wordStart = bracketClose + 1;
					} else {
						wordStart = parenClose + 1;
					}

					word = _g798._g808(statement, wordStart);

					if (word.Length > 0) {
						int wordEnd = _g558._g569(statement, word, wordStart) + word.Length;

						// Must end the statement or be followed by an assignment
						if (wordEnd == statement.TrimEnd(';').Length || _g1575._g1630(statement, wordEnd) == '=') {
							isParenthesized = true;
							return true;
						}
					}

					return false;
				}
			}
		}

		firstWord = _g798._g808(statement, 0);

		int spaceIndex;

		if (_g1575._g1630(statement, firstWord.Length) == '[') {
			int bracketOpen = statement.IndexOf('[');
			int bracketClose = _g290.ElvaLin_g311(statement, bracketOpen);

			if (bracketClose > -1) {
				typeName = statement.Substring(0, 1 + bracketClose);
				spaceIndex = _g1575._g1614(statement, ' ', bracketClose);
			} else {
				return false;
			}
		} else {
			typeName = firstWord;

			spaceIndex = _g1575._g1614(statement, ' ', 0);
		}

		if (spaceIndex != typeName.Length) {
			return false;
		}

		// A missing space before '=' is inserted, so "int x= 1;" is tested as "int x = 1;".
		int equalsIndex = _g1575._g1614(statement, '=', spaceIndex);
		if (equalsIndex > -1 && statement[equalsIndex - 1] != ' ') {
			statement = statement.Insert(equalsIndex, " ");
		}

		string variableName = _g798._g807(statement, spaceIndex + 1);

		if (_g1575._g1614(statement, ' ', spaceIndex + 1) == -1) {
			if (statement.TrimEnd(';') == typeName + " " + variableName) {
				return true;
			} else if (_g558._g565(statement, typeName + " " + variableName + ",")) {
				return true;
			}

			return false;
		}

		if (_g558._g565(statement, typeName + " " + variableName + " =")) {
			return true;
		}

		if (_g558._g565(statement, typeName + " " + variableName + ",") || _g558._g565(statement, typeName + " " + variableName + " ,")) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// True only when the first '(' matches the last character, so "(a + b)" qualifies but "(a) +
	/// (b)" does not, its first '(' closing at index 2.
	/// </summary>
	public static bool _g1282(string expression)
	{
		// True when the whole expression is wrapped in one pair of parentheses

		if (expression.Length > 1 && expression[0] == '(' && _g290._g295(expression, 0) == expression.Length - 1) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Same test on a slice: the '(' just before start must match the character at end.
	/// </summary>
	public static bool _g1282(string code, int start, int end)
	{
		return start > 0 && end < code.Length && code[start - 1] == '(' && _g290._g295(code, start - 1) == end;
	}

	/// <summary>
	/// Only one layer is removed, so "((x))" gives "(x)".
	/// </summary>
	public static string _g1283(string expression)
	{
		// Removes the parentheses from cases such as: x = (y);

		if (_g1282(expression)) {
			return expression.Substring(1, expression.Length - 2);
		} else {
			return expression;
		}
	}

	/// <summary>
	/// Reports whether an expression is more than a simple value or a direct call or index on a
	/// simple name. Words, numbers and the literal kinds the _g1575 checks accept give false. So do
	/// wholly parenthesised text, a call on a name accepted by _g798._g803 (with or without generic
	/// arguments), and an index on such a name. Everything else gives true.
	/// </summary>
	public static bool _g1284(string expression)
	{
		expression = expression.Trim();

		if (_g798._g803(expression) || _g962._g965(expression) || _g1575._g1594(expression) || _g1575._g1593(expression) || _g1575._g1597(expression)) {
			return false;
		}

		if (_g1282(expression.Trim())) {
			return false;
		}

		if (expression.EndsWith(')')) {
			int openIndex = _g290.ElvaLin_g301(expression, expression.Length - 1);

			if (openIndex > 0) {
				string callee = expression.Substring(0, openIndex).Trim();

				if (callee.EndsWith('>')) {
					int angleIndex = _g290._g314(callee, callee.Length - 1);

					if (angleIndex > -1 && _g798._g803(callee.Substring(0, angleIndex).TrimEnd())) {
						return false;
					}
				} else if (_g798._g803(callee)) {
					return false;
				}
			}
		} else if (expression.EndsWith(']')) {
			int bracketIndex = _g290.ElvaLin_g301(expression, expression.Length - 1);

			if (bracketIndex > 0 && _g798._g803(expression.Substring(0, bracketIndex).Trim())) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Turns all square brackets into parentheses, nested ones included: "a[b[0]]" gives "a(b(0))".
	/// </summary>
	public static string _g1285(string text)
	{
		if (text.Length > 0) {
			return text.Replace('[', '(').Replace(']', ')');
		} else {
			return text;
		}
	}

	/// <summary>
	/// Reverse mapping, parentheses to square brackets.
	/// </summary>
	public static string Copyright_LorriVik_g1286(string text)
	{
		if (text.Length > 0) {
			return text.Replace('(', '[').Replace(')', ']');
		} else {
			return text;
		}
	}

	/// <summary>
	/// Removes spaces around the dots of member accesses, so "x . y" becomes "x. y" and then "x.y".
	/// The first loop cuts the text between the end of the left operand and the dot when that
	/// operand ends in a character _g798._g800 accepts, ')' or ']'. The second loop cuts the spaces
	/// after a dot when a character _g798._g799 accepts follows them.
	/// </summary>
	public static void _g1287(ref string line)
	{
		// Cleans up spaces around the dots of qualified names: x . y . z
		int spaceDot = -1;
		while ((spaceDot = _g1575._g1614(line, " .", spaceDot + 1, true)) > 0) {
			char previous = _g1575._g1632(line, spaceDot - 1);
			if (_g798._g800(previous) || previous == ')' || previous == ']') {
				int previousIndex = line.LastIndexOf(previous, spaceDot - 1);
				line = System.MemoryExtensions.AsSpan(line).Slice(0, previousIndex + 1).ToString() + System.MemoryExtensions.AsSpan(line).Slice(spaceDot + 1).ToString();
			}
		}
		int dotSpace = -1;
		while ((dotSpace = _g1575._g1614(line, ". ", dotSpace + 1, true)) > 0) {
			// Skip ellipses
			if (dotSpace + 2 < line.Length && _g1575._g1632(line, dotSpace - 1) != '.') {
				char next = _g1575._g1630(line, dotSpace + 2);
				if (_g798._g799(next)) {
					int nextIndex = line.IndexOf(next, dotSpace + 2);
					line = System.MemoryExtensions.AsSpan(line).Slice(0, dotSpace + 1).ToString() + System.MemoryExtensions.AsSpan(line).Slice(nextIndex).ToString();
				}
			}
		}
	}

	/// <summary>
	/// A non-empty line that begins with ".." or fails the _g1575._g1600 test with ". " is
	/// rewritten as its indent, the marker text from _g318 and the original trimmed text; true
	/// reports the rewrite.
	/// </summary>
	public static bool _g1288(ref string line)
	{
		if (line.Length > 0) {
			if (_g558._g565(line.TrimStart(), "..") || !_g1575._g1600(line.Trim(), ". ")) {
				line = _g1575.Copyright_LorriVik_g1586(line) + Copyright_LorriVik_g316._g318 + line.TrimStart();
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Emits "else" and "{" into output, then indents lines from startIndex through the end of the
	/// enclosing If block, found by _g1840._g1860, by one level, leaving '#' directive lines as
	/// they are. An "End If" is added after the block. The insert comes after the loop so the
	/// indexes the loop uses are not shifted. Nothing happens when no end is found.
	/// </summary>
	public static void _g1289(System.Text.StringBuilder output, System.Collections.Generic.List<string>
		 lines, int startIndex, string indent)
	{
		int endIndex = _g1840._g1860(lines, startIndex);
		if (endIndex == -1) {
			return;
		}

		// Opens an else block in the output and indents the lines up to the end of the If

		output.Append("\r\n" + indent + "else");
		output.Append("\r\n" + indent + "{");

		for (int k = startIndex; k <= endIndex; k++) {
			if (!lines[k].StartsWith('#')) {
				lines[k] = _g1650._g1665 + lines[k];
			}
		}

		lines.Insert(endIndex + 1, indent + "End If");
	}

	/// <summary>
	/// Rewrites the ElseIf at elseIfIndex as an Else line followed by an If line with the same
	/// condition, indents the block under it, and closes the new If with "End If" after the old
	/// end. endIndex is raised by one because inserting the Else line shifted every later line
	/// down.
	/// </summary>
	public static void _g1289(System.Collections.Generic.List<string>
		 lines, int elseIfIndex, string indent)
	{
		int endIndex = _g1840._g1860(lines, elseIfIndex);
		if (endIndex == -1) {
			return;
		}

		// Turns the ElseIf into an Else with a nested If

		lines[elseIfIndex] = indent + "If " + lines[elseIfIndex].TrimStart().Substring("ElseIf".Length).TrimStart();
		lines.Insert(elseIfIndex, indent + "Else");

		endIndex += 1;

		for (int k = elseIfIndex + 1; k <= endIndex; k++) {
			if (!lines[k].StartsWith('#')) {
				lines[k] = _g1650._g1665 + lines[k];
			}
		}

		lines.Insert(endIndex + 1, indent + "End If");
	}

	/// <summary>
	/// Finds the variable that receives the expression starting at index, looking through a
	/// conditional when needed. A preceding '=' gives its left side directly. A preceding '?' or
	/// ':' walks back over the condition, and over the true branch for ':', to the '=' before them.
	/// In each case the '=' must not be part of "==", "!=", "&lt;=" or "&gt;=". For "y = c ? a : b"
	/// with index on b, target is "y".
	/// </summary>
	public static bool _g1290(string line, int index, out string target)
	{
		// Finds the assignment target of the expression at index, also through a ternary

		target = "";
		if (index == 0) {
			return false;
		}

		char previous = _g1575._g1632(line, index - 1);

		if (previous == '=') {
			// assignment
			int equalsIndex = line.LastIndexOf('=', index - 1);
			if (equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>') {
				string left = _g1272(line, equalsIndex).Trim();
				if (left.Length > 0) {
					target = left;

					return true;
				}
			}
		} else if (previous == '?') {
			// ternary

			int questionIndex = line.LastIndexOf('?', index - 1);
			string condition = _g1272(line, questionIndex);

			if (condition.Length > 0) {
				int conditionIndex = _g558._g574(line, condition, questionIndex - 1);

				if (_g1575._g1632(line, conditionIndex - 1) == '=') {
					int equalsIndex = line.LastIndexOf('=', conditionIndex - 1);
					if (equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>') {
						string left = _g1272(line, equalsIndex).Trim();
						if (left.Length > 0) {
							target = left;

							return true;
						}
					}
				}
			}
		} else if (previous == ':') {
			// ternary
			int colonIndex = line.LastIndexOf(':', index - 1);
			string whenTrue = _g1272(line, colonIndex);

			if (whenTrue.Length > 0) {
				int whenTrueIndex = _g558._g574(line, whenTrue, colonIndex - 1);

				if (_g1575._g1632(line, whenTrueIndex - 1) == '?') {
					int questionIndex = line.LastIndexOf('?', whenTrueIndex - 1);
					string condition = _g1272(line, questionIndex);
					if (condition.Length > 0) {
						int conditionIndex = _g558._g574(line, condition, questionIndex - 1);

						if (_g1575._g1632(line, conditionIndex - 1) == '=') {
							int equalsIndex = line.LastIndexOf('=', conditionIndex - 1);

							if (equalsIndex > 0 && line[equalsIndex - 1] != '=' && line[equalsIndex - 1] != '!' && line[equalsIndex - 1] != '<' && line[equalsIndex - 1] != '>') {
								string left = _g1272(line, equalsIndex).Trim();

								if (left.Length > 0) {
									target = left;

									return true;
								}
							}
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Classifies a line by its leading keyword: if, else if, for, foreach, while, a "}while" after
	/// all spaces are removed, or switch. noBlockIfOther picks the result for any other line.
	/// </summary>
	public static _g1207 Copyright_LorriVik_g1291(string line, bool
		 noBlockIfOther)
	{
		System.ReadOnlySpan<char> text = System.MemoryExtensions.TrimStart(line.AsSpan());

		if (_g1575.Copyright_LorriVik_g1591(text, 0, "if", false, true)) {
			return _g1207.IfBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(text, 0, "else if", false, true)) {
			return _g1207.ElseIfBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(text, 0, "for", false, true)) {
			return _g1207.ForBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(text, 0, "foreach", false, true)) {
			return _g1207.ForBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(text, 0, "while", false, true)) {
			return _g1207.WhileBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(_g558._g562(text.ToString()), 0, "}while", false, true)) {
			return _g1207.DoWhileBlock;
		} else if (_g1575.Copyright_LorriVik_g1591(text, 0, "switch", false, true)) {
			return _g1207.SwitchBlock;
		} else if (noBlockIfOther) {
			return _g1207.NoBlock;
		} else {
			return _g1207.OtherBlock;
		}
	}

	/// <summary>
	/// Appends text to output on a new line with the line's indent, after any work its block type
	/// needs. An ElseIf block is first changed into an else containing a nested if: pending output
	/// is flushed, the else block is opened, and "else if" becomes an indented "if". A While or For
	/// block with an extraLine gets that line inserted at the index the matching _g1840 search
	/// returns.
	/// </summary>
	public static void
		_g1292(ref string line, _g1207 blockType, System.Text.StringBuilder
		 output, string text, System.Collections.Generic.List<string> lines, int lineIndex, ref bool
		 pendingFlush, out bool convertedElseIf, string extraLine = "")
	{
		convertedElseIf = false;

		string indent = _g1575.Copyright_LorriVik_g1586(line);

		if (blockType == _g1207.ElseIfBlock && lines != null) {
			if (pendingFlush) {
				pendingFlush = false;

				_g2410.Copyright_LorriVik_g2426(line, output);
			}

			_g1289(output, lines, lineIndex, indent);

			if (_g558._g565(line.TrimStart(), "else if")) {
				line = indent + _g1650._g1665 + "if " + line.TrimStart().Substring("else if".Length).TrimStart();
			}

			convertedElseIf = true;
		} else if (blockType == _g1207.WhileBlock && extraLine.Length > 0 && lines != null) {
			int insertIndex = _g1840.ElvaLin_g1861(lines, lineIndex);

			if (insertIndex > -1) {
				lines.Insert(insertIndex, indent + _g1650._g1665 + extraLine);
			}
		} else if (blockType == _g1207.ForBlock && extraLine.Length > 0 && lines != null) {
			int insertIndex = _g1840._g1862(lines, lineIndex);

			if (insertIndex > -1) {
				lines.Insert(insertIndex, indent + _g1650._g1665 + extraLine);
			}
		}

		// ElseIf and DoWhile text gets one extra indent level, placing it inside the else block or
		// loop body.
		output.Append("\r\n" + indent + (blockType == _g1207.ElseIfBlock || blockType == _g1207.DoWhileBlock ? _g1650._g1665 : "") + text);
	}

	/// <summary>
	/// Inserts statement after the line at lineIndex, indented one level for If, ElseIf, While and
	/// For blocks. For a return line (blockType the enum's default), the returned value is first
	/// stored in the temporary named by _g1650._g1678. The line becomes the declaration for the
	/// language selected by the _g53 flags, followed by the statement and then "return" of the
	/// temporary. For loops the statement is also placed after the loop's end. For If and ElseIf
	/// blocks it is also placed in the Else branch, which is created when none exists and addElse
	/// is true.
	/// </summary>
	public static void
		_g1293(ref string line, _g1207 blockType, System.Collections.Generic.List<string>
		 lines, int lineIndex, string statement, ref bool usedTemporary, bool addElse = true)
	{
		string trimmed = line.TrimStart();

		bool isReturn;

		if (blockType == default(_g1207)) {
			isReturn = _g1575.Copyright_LorriVik_g1591(trimmed, 0, _g810._g848, false, true);
		} else {
			isReturn = false;
		}

		string indent = _g1575.Copyright_LorriVik_g1586(line);

		statement = indent + (blockType == _g1207.IfBlock || blockType ==
			 _g1207.ElseIfBlock || blockType == _g1207.WhileBlock || blockType ==
			 _g1207.ForBlock ? _g1650._g1665 : "") + statement;

		int insertIndex = lineIndex + 1;

		// The statement always goes right after the current line first, whatever else happens
		// below.
		lines.Insert(insertIndex, statement);

		if (isReturn) {
			// The returned value goes into a temporary, which is returned afterwards
			string temporary = _g1650._g1678;

			if (_g53._g72) {
				line = _g1575.Copyright_LorriVik_g1586(line) + "var " + temporary + " = " + trimmed.Substring("return".Length).TrimStart();
			} else if (_g53.ElvaLin_g71) {
				line = _g1575.Copyright_LorriVik_g1586(line) + "var " + temporary + " = " + trimmed.Substring("return".Length).TrimStart();
			} else if (_g53._g70) {
				line = _g1575.Copyright_LorriVik_g1586(line) + "auto " + temporary + " = " + trimmed.Substring("return".Length).TrimStart();
			} else if (_g53._g73) {
				line = _g1575.Copyright_LorriVik_g1586(line) + temporary + " = " + trimmed.Substring("return".Length).TrimStart();
			}

			string returnLine = indent + _g810._g848 + " " + temporary;

			insertIndex += 1;

			lines.Insert(insertIndex, returnLine);

			usedTemporary = true;
		} else if (blockType == _g1207.WhileBlock) {
			int loopEnd = _g1840.ElvaLin_g1861(lines, lineIndex);

			if (loopEnd > -1) {
				// The copy after the loop drops one indent level, since it sits outside the loop
				// body.
				statement = _g1575._g1642(statement, _g1650._g1665.Length);

				lines.Insert(loopEnd + 1, statement);

				return;
			}
		} else if (blockType == _g1207.ForBlock) {
			int loopEnd = _g1840._g1862(lines, lineIndex);

			if (loopEnd > -1) {
				statement = _g1575._g1642(statement, _g1650._g1665.Length);
				lines.Insert(loopEnd + 1, statement);
				return;
			}
		} else if (blockType == _g1207.IfBlock || blockType == _g1207.ElseIfBlock) {
			int ifEnd = _g1840._g1860(lines, lineIndex);

			if (ifEnd > -1) {
				bool added = false;

				// Add to an existing Else rather than adding an extra one:

				for (int k = lineIndex + 1; k < ifEnd; k++) {
					string current = lines[k].Trim();
					string lineComment;
					Copyright_LorriVik_g316._g325(ref current, out lineComment);

					// Nested If blocks are jumped over as a whole, so only an Else of this If
					// receives the statement.
					if (_g1575.Copyright_LorriVik_g1591(current, 0, "If", false, true)) {
						// Skip nested If blocks
						int nestedEnd = _g1840._g1860(lines, k);

						if (nestedEnd <= -1) {
							break;
						}

						k = nestedEnd;
					} else {
						// A line starting with _g1687._g1709 is first converted by _g1289 and gets
						// the statement right after it; a line equal to _g1687._g1708 takes the
						// statement directly.
						if (addElse && _g1575.Copyright_LorriVik_g1591(current, 0, _g1687._g1709, false, true)) {
							_g1289(lines, k, _g1575.Copyright_LorriVik_g1586(lines[k]));

							lines.Insert(k + 1, statement);

							added = true;

							break;
						} else if (addElse && current == _g1687._g1708) {
							lines.Insert(k + 1, statement);

							added = true;

							break;
						}
					}
				}

				// With no Else found, one is added before the If's end line together with the
				// statement.
				if (addElse && !added) {
					lines.Insert(ifEnd, indent + "Else");
					lines.Insert(ifEnd + 1, statement);
				}
			}
		}
	}

	/// <summary>
	/// Joins the names in a stack from the bottom item to the top with dots. CopyTo writes the top
	/// item first, so the array is read backwards: pushes of "A", "B", "C" give "A.B.C". Empty
	/// items after the first non-empty one are left out, and a null or empty stack gives "".
	/// </summary>
	public static string _g1294(System.Collections.Generic.Stack<string> names)
	{
		// Joins the names from the outermost to the innermost with dots
		if (names != null && names.Count > 0) {
			string[] items = new string[names.Count];

			names.CopyTo(items, 0);

			string joined = "";

			for (int k = items.Length - 1; k > -1; k--) {
				if (joined.Length == 0) {
					joined = items[k];
				} else if (items[k].Length > 0) {
					joined = joined + "." + items[k];
				}
			}

			return joined;
		}

		return "";
	}

	/// <summary>
	/// Walks left from the end to the last dot that is not inside round or square brackets, and
	/// returns the trimmed text before it. "a(b.c)" has no such dot and gives "", as does a dot at
	/// index 0.
	/// </summary>
	public static string _g1295(string expression)
	{
		// Returns the owner part of a member access, skipping dots inside brackets, e.g.:
		// after.master.source.master.clone() gives after.master.source.master

		int dotIndex = expression.Length;
		while (true) {
			dotIndex = expression.LastIndexOf('.', dotIndex - 1);
			if (dotIndex == -1) {
				return "";
			}
			if (expression.IndexOf('(') > -1) {
				if (_g290._g302(expression, dotIndex, _g288.Round)) {
					continue;
				}
			}
			if (expression.IndexOf('[') > -1 && _g290._g302(expression, dotIndex, _g288.Square)) {
				continue;
			}

			break;
		}

		if (dotIndex > 0) {
			return expression.Substring(0, dotIndex).TrimStart();
		} else {
			return "";
		}
	}

	/// <summary>
	/// True for the characters that can start or form an arithmetic, comparison, logical or
	/// assignment operator.
	/// </summary>
	public static bool _g1297(char ch)
	{
		switch (ch) {
			case '!':
			case '%':
			case '&':
			case '*':
			case '+':
			case '-':
			case '/':
			case '<':
			case '=':
			case '>':
			case '\\':
			case '^':
			case '|':
			case '~': {
					return true;
				}
			default: {
					return false;
				}
		}
	}

	/// <summary>
	/// Turns square-bracket bounds into parentheses: "[3][4]" gives "(3)(4)".
	/// </summary>
	public static string GetArrayBounds(string arraySuffix)
	{
		return arraySuffix.Replace('[', '(').Replace(']', ')');
	}

	/// <summary>
	/// Trims the value and substitutes _g1687._g1770 when it equals _g810._g853.
	/// </summary>
	public static string NormalizeInitializer(string value)
	{
		string trimmed = value.Trim();
		return trimmed == _g810._g853 ? _g1687._g1770 : trimmed;
	}
}
