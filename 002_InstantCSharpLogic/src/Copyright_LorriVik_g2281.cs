/*
 * Holds the per-conversion state for rewriting statements line by line: stacks, lists and result
 * properties that start empty or at -1. It also keeps a keyword-to-statement-kind lookup and fixed
 * pattern tables for comparisons, casts and operators. One method splits a comma-separated
 * declaration line in place, inserting the remainder into the same line list just after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
internal sealed partial class Copyright_LorriVik_g2281
{
	private string Copyright_LorriVik_g2286 = "";
	private string _g2287 = "";
	private Stack<bool> _g2288 = new Stack<bool>();
	private string _g2293 = "";
	private List<string> _g2294 = new List<string>();
	private List<Copyright_LorriVik_g3156> _g2297 = new List<Copyright_LorriVik_g3156>();
	private List<ConditionalCodeLine> _g2300 = new List<ConditionalCodeLine>();
	private ErrorStatementHandler Copyright_LorriVik_g2301 = new ErrorStatementHandler();

	public Dictionary<string, string> _g2307 { get; private set; } = new Dictionary<string, string>();
	public string _g2309 { get; private set; } = string.Empty;
	public string _g2310 { get; private set; } = string.Empty;
	public DoEventsTracker Copyright_LorriVik_g2311 { get; private set; } = new DoEventsTracker();
	public MethodHeaderConverter _g2312 { get; private set; } = new MethodHeaderConverter();
	public _g3038 _g2314 { get; private set; } = new _g3038();
	public Stack<string> _g2315 { get; private set; } = new Stack<string>();
	public Stack<_g2437> ElvaLin_g2316 { get; private set; } = new Stack<_g2437>();
	public Copyright_LorriVik_g481 _g2317 { get; private set; } = new Copyright_LorriVik_g481();
	public int _g2319 { get; private set; } = -1;

	public Copyright_LorriVik_g2281()
	{
	}

	/// <summary>
	/// Statement kinds, reached from keyword text through _g2323.
	/// </summary>
	private enum _g2282
	{
		If,
		ElseIf,
		For,
		Next,
		While,
		Do,
		Loop,
		Case,
		Select,
		Catch,
		Throw,
		With,
		RaiseEvent,
		Resume,
		SyncLock,
		Using
	}

	/// <summary>
	/// The indexer-style initializer overwrites a repeated key instead of throwing, and the default
	/// comparer makes lookups case-sensitive.
	/// </summary>
	private static readonly Dictionary<string, _g2282> _g2323 = new Dictionary<string, _g2282>
	{
		[_g1687._g1750] = _g2282.If,
		[_g1687._g1709] = _g2282.ElseIf,
		[_g1687._g1745] = _g2282.For,
		[_g1687._g1769] = _g2282.Next,
		[_g1687._g1802] = _g2282.While,
		[_g1687._g1705] = _g2282.Do,
		[_g1687._g1759] = _g2282.Loop,
		[_g1687._g1692] = _g2282.Case,
		["Select"] = _g2282.Select,
		[_g1687._g1694] = _g2282.Catch,
		[_g1687._g1797] = _g2282.Throw,
		[_g1687._g1805] = _g2282.With,
		[_g1687._g1782] = _g2282.RaiseEvent,
		["Resume"] = _g2282.Resume,
		[_g1687._g1795] = _g2282.SyncLock,
		[_g1687.ElvaLin_g1801] = _g2282.Using
	};

	/// <summary>
	/// Splits one line at the position given by _g2410._g2414. The head stays in line (via ref),
	/// and the tail becomes a new line after it: the leading text from _g1575._g1589, the matched
	/// keyword, a space, then the trimmed remainder.
	/// </summary>
	private void _g2409(ref string line, List<string> lines, ref int lineIndex)
	{
		// A line with no comma cannot hold more than one item, so it is left unchanged.
		if (line.IndexOf(',') == -1)
		{
			return;
		}

		if (_g558._g569(line, _g1687._g1784) > -1)
		{
			// The _g1785 form is tried before the bare _g1784 form, so a line matching both is
			// rebuilt with _g1785.
			if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1785, true, true))
			{
				int index = _g2410._g2414(line);
				// Zero or a negative index means there is no usable split point, and the line is
				// left intact.
				if (index > 0)
				{
					// The character at index is dropped, so the tail begins after it.
					string varPart = line.Substring(index + 1).Trim();
					line = line.Substring(0, index).TrimEnd(' ');
					string leading = _g1575._g1589;
					// Advancing first puts the new line directly after the current one and leaves
					// lineIndex pointing at it.
					lineIndex += 1;
					lines.Insert(lineIndex, leading + _g1687._g1785 + " " + varPart);
				}
			}
			else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1784, true, true))
			{
				int index = _g2410._g2414(line);
				if (index > 0)
				{
					string varPart = line.Substring(index + 1).Trim();
					line = line.Substring(0, index).TrimEnd(' ');
					string leading = _g1575._g1589;
					lineIndex += 1;
					lines.Insert(lineIndex, leading + _g1687._g1784 + " " + varPart);
				}
			}
		}
	}

	/// <summary>
	/// Comparisons against an empty string, in spaced and unspaced forms and as .Equals calls.
	/// </summary>
	private static readonly List<string> _g2345 = new List<string> { "== \"\"", "==\"\"", "== string.Empty", "==string.Empty", ".Equals(\"\")", ".Equals(string.Empty)" };
	/// <summary>
	/// The negated forms, which have no .Equals variant.
	/// </summary>
	private static readonly List<string> ElvaLin_g2346 = new List<string> { "!= \"\"", "!=\"\"", "!= string.Empty", "!=string.Empty" };
	/// <summary>
	/// Numeric cast calls, each qualified with the helper class name.
	/// </summary>
	private static readonly IReadOnlyList<string> _g2354 = new[] { $"{HelperClasses.VBCastingClassName}.CDbl", $"{HelperClasses.VBCastingClassName}.CSng", $"{HelperClasses.VBCastingClassName}.CShort", $"{HelperClasses.VBCastingClassName}.CInt", $"{HelperClasses.VBCastingClassName}.CLng", $"{HelperClasses.VBCastingClassName}.CUShort", $"{HelperClasses.VBCastingClassName}.CUInt", $"{HelperClasses.VBCastingClassName}.CULng", $"{HelperClasses.VBCastingClassName}.CByte", $"{HelperClasses.VBCastingClassName}.CSByte" };
	private static readonly IReadOnlyList<string> _g2367 = new[] { "Convert.ToString", "System.Convert.ToString" };
	private static readonly char[] _g2377 = { '+', '&' };
	private static readonly IReadOnlyList<string> _g2388 = new[] { "==", "!=", "<", "<=", ">", ">=" };
	/// <summary>
	/// Equality with "==" and VB-style inequality with "&lt;&gt;".
	/// </summary>
	private static readonly IReadOnlyList<string> _g2398 = new[] { "==", "<>" };
	/// <summary>
	/// Names of members every object has, matched regardless of case.
	/// </summary>
	private static readonly HashSet<string> _g745 = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "GetType", "GetHashCode", "ToString", "ReferenceEquals", "Equals", "MemberwiseClone" };
}
