using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
internal sealed partial class Copyright_LorriVik_g2281
{
	private string _currentLine = "";
	private string _previousLine = "";
	private Stack<bool> _conditionStack = new Stack<bool>();
	private string _currentIndent = "";
	private List<string> _pendingLines = new List<string>();
	private List<Copyright_LorriVik_g3156> _localItems = new List<Copyright_LorriVik_g3156>();
	private List<_g2969> _pendingItems = new List<_g2969>();
	private _g3140 _scope = new _g3140();

	public Dictionary<string, string> NameMappings { get; private set; } = new Dictionary<string, string>();
	public string SourceText { get; private set; } = string.Empty;
	public string ResultText { get; private set; } = string.Empty;
	public Copyright_LorriVik_g3151 Context { get; private set; } = new Copyright_LorriVik_g3151();
	public _g1899 Declarations { get; private set; } = new _g1899();
	public _g3038 Members { get; private set; } = new _g3038();
	public Stack<string> BlockNames { get; private set; } = new Stack<string>();
	public Stack<_g2437> Blocks { get; private set; } = new Stack<_g2437>();
	public Copyright_LorriVik_g481 Tracker { get; private set; } = new Copyright_LorriVik_g481();
	public int CurrentLineIndex { get; private set; } = -1;

	public Copyright_LorriVik_g2281()
	{
	}

	private enum BlockKeyword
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

	private static readonly Dictionary<string, BlockKeyword> KeywordMap = new Dictionary<string, BlockKeyword>
	{
		[_g1687._g1750] = BlockKeyword.If,
		[_g1687._g1709] = BlockKeyword.ElseIf,
		[_g1687._g1745] = BlockKeyword.For,
		[_g1687._g1769] = BlockKeyword.Next,
		[_g1687._g1802] = BlockKeyword.While,
		[_g1687._g1705] = BlockKeyword.Do,
		[_g1687._g1759] = BlockKeyword.Loop,
		[_g1687._g1692] = BlockKeyword.Case,
		["Select"] = BlockKeyword.Select,
		[_g1687._g1694] = BlockKeyword.Catch,
		[_g1687._g1797] = BlockKeyword.Throw,
		[_g1687._g1805] = BlockKeyword.With,
		[_g1687._g1782] = BlockKeyword.RaiseEvent,
		["Resume"] = BlockKeyword.Resume,
		[_g1687._g1795] = BlockKeyword.SyncLock,
		[_g1687.Copyright_LorriVik_g1801] = BlockKeyword.Using
	};

	private void SplitCommaSeparatedStatement(ref string line, List<string> lines, ref int lineIndex)
	{
		if (line.IndexOf(',') == -1)
		{
			return;
		}

		if (_g558._g569(line, _g1687._g1784) > -1)
		{
			if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1785, true, true))
			{
				int index = _g2410._g2414(line);
				if (index > 0)
				{
					string varPart = line.Substring(index + 1).Trim();
					line = line.Substring(0, index).TrimEnd(' ');
					string leading = _g1575._g1589;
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

	private static readonly List<string> EmptyStringEqualityChecks = new List<string> { "== \"\"", "==\"\"", "== string.Empty", "==string.Empty", ".Equals(\"\")", ".Equals(string.Empty)" };
	private static readonly List<string> EmptyStringInequalityChecks = new List<string> { "!= \"\"", "!=\"\"", "!= string.Empty", "!=string.Empty" };
	private static readonly IReadOnlyList<string> NumericCastFunctions = new[] { $"{HelperClasses.VBCastingClassName}.CDbl", $"{HelperClasses.VBCastingClassName}.CSng", $"{HelperClasses.VBCastingClassName}.CShort", $"{HelperClasses.VBCastingClassName}.CInt", $"{HelperClasses.VBCastingClassName}.CLng", $"{HelperClasses.VBCastingClassName}.CUShort", $"{HelperClasses.VBCastingClassName}.CUInt", $"{HelperClasses.VBCastingClassName}.CULng", $"{HelperClasses.VBCastingClassName}.CByte", $"{HelperClasses.VBCastingClassName}.CSByte" };
	private static readonly IReadOnlyList<string> ConvertToStringCalls = new[] { "Convert.ToString", "System.Convert.ToString" };
	private static readonly char[] ConcatenationOperators = { '+', '&' };
	private static readonly IReadOnlyList<string> ComparisonOperators = new[] { "==", "!=", "<", "<=", ">", ">=" };
	private static readonly IReadOnlyList<string> EqualityOperators = new[] { "==", "<>" };
	private static readonly HashSet<string> ObjectMemberNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "GetType", "GetHashCode", "ToString", "ReferenceEquals", "Equals", "MemberwiseClone" };
}
