/*
 * Gathers what a line-by-line scan learns about one named declaration: event hookup lines that are
 * later written out as a single block, extra constructor arguments taken from a declaration,
 * referenced names, generic type argument names, modifiers, and extension-method data. The flags
 * set here are never cleared, and ParameterCount only grows, so what is recorded adds up across
 * calls. The two static Identify methods act on the instance held in _g2820._g2018._g1135, not on
 * this one, so they rely on that being set for the line being read. The event block is inserted
 * into the output lines at most once.
 */
using System.Collections.Generic;

internal sealed class _g2919 : Copyright_LorriVik_g551
{
	/// <summary>
	/// Kept in the order added, because InsertMethod opens a new #if or #endif only where
	/// neighbouring entries have different symbols.
	/// </summary>
	private readonly List<EventHookup> _eventHookups = new List<EventHookup>();
	/// <summary>
	/// Set by _g2940 after its first insert; later calls then do nothing, even if more hookups were
	/// added since.
	/// </summary>
	private bool _eventMethodWritten;
	public bool ParametersChanged { get; private set; }
	public int ParameterCount { get; private set; }
	public string ExtendedTypeName { get; private set; }
	public bool IsExtensionMethod { get; private set; }
	public bool CallsInitializeComponent { get; private set; }
	public bool HasPageInit { get; private set; }
	public bool HasKeywordParameter { get; private set; }
	private readonly List<_g2129> _additionalParameters = new List<_g2129>();
	private readonly HashSet<string> _referencedNames = new HashSet<string>();
	private readonly HashSet<string> _genericTypeArgumentNames = new HashSet<string>();
	private readonly HashSet<_g335> _modifiers = new HashSet<_g335>();

	public _g2919(string name, string fileName, Copyright_LorriVik_g336 memberKind, bool isExtensionMethod, string extendedTypeName, IReadOnlyList<string> attributes) : base(name, fileName, memberKind, attributes)
	{
		IsExtensionMethod = isExtensionMethod;
		ExtendedTypeName = extendedTypeName;
	}
	public bool HasInitializeComponent => _g2944;
	public string BaseTypeName => Copyright_LorriVik_g281 == null ? "object" : Copyright_LorriVik_g281.TypeName;
	public bool IsWebPage => _g1989._g1995(Copyright_LorriVik_g281 == null ? "" : Copyright_LorriVik_g281.TypeName);
	public void AddReferencedName(string name)
	{
		if (!_referencedNames.Contains(name))
		{
			_referencedNames.Add(name);
		}
	}
	public bool HasReferencedName(string name)
	{
		return _referencedNames.Contains(name);
	}
	/// <summary>
	/// Splits the text after " &lt;_g1687._g1749&gt; " on commas and resolves a type for each
	/// argument; arguments whose type does not resolve are dropped. For example, "x, base.y,
	/// this.z, Color.Red" skips base.y and this.z, adds x with an empty enum type name, and adds
	/// Color.Red with the enum type name read just before its last period.
	/// </summary>
	public void AddBaseConstructorArguments(string declaration, string scopeName)
	{
		var @base = "";
		int mid = _g1575._g1614(declaration, " " + _g1687._g1749 + " ", 0, true);
		// The test is > 0, so a match at index 0 gives no argument text.
		if (mid > 0)
		{
			@base = declaration.Substring(mid + (" " + _g1687._g1749 + " ").Length).Trim();
		}
		if (@base.Length > 0)
		{
			List<string> parameterList = _g1575.Copyright_LorriVik_g1611(@base, ',', false);
			for (int i = 0; i < parameterList.Count; i++)
			{
				var p = parameterList[i].Trim();
				if (p.Length > 0)
				{
					string type = _g1989._g2000(false, declaration, scopeName, p, out _);
					if (type.Length > 0) // success
					{
						bool isAdditionalParameter;
						if (_g558._g565(p, "base."))
						{
							isAdditionalParameter = false;
						}
						else if (_g558._g565(p, "this.") && _g1575._g1628(p, '.') == 1)
						{
							isAdditionalParameter = false;
						}
						else
						{
							isAdditionalParameter = true;
						}
						if (isAdditionalParameter)
						{
							string enumTypeName;
							var periodIndex = p.LastIndexOf('.');
							if (periodIndex == -1)
							{
								enumTypeName = "";
							}
							else
							{
								enumTypeName = _g798._g804(p, periodIndex - 1);
							}
							_additionalParameters.Add(new _g2129(scopeName, Copyright_LorriVik_g501, type, enumTypeName, p));
						}
					}
				}
			}
		}
		else
		{
			// With no argument text, a declaration that mentions "EventArgs" after index 0 adds
			// one entry whose expression is empty.
			if (_g1575.Copyright_LorriVik_g1616(declaration, "EventArgs", 0, false) > 0)
			{
				string type = _g1989._g2000(false, declaration, scopeName, "", out _);
				if (type.Length > 0) // success
				{
					_additionalParameters.Add(new _g2129(scopeName, Copyright_LorriVik_g501, type, "", ""));
				}
			}
		}
	}
	/// <summary>
	/// Returns null rather than an empty list when nothing was added, so callers must check for
	/// null.
	/// </summary>
	public IReadOnlyList<_g2129> AdditionalParameters
	{
		get
		{
			if (_additionalParameters.Count > 0)
			{
				return _additionalParameters;
			}
			return null;
		}
	}
	public void _g2940(List<string> lines, int index)
	{
		if (_eventMethodWritten)
		{
			return;
		}
		EventHookup.InsertMethod(_eventHookups, lines, index);
		_eventMethodWritten = true;
	}
	public bool ElvaLin_g2941
	{
		get
		{
			return _eventMethodWritten;
		}
	}
	/// <summary>
	/// The code is trimmed before it is stored; a null block is stored as an empty condition
	/// symbol.
	/// </summary>
	public void _g2942(string code, ConditionalCompilationTracker conditionalBlock)
	{
		_eventHookups.Add(new EventHookup(code.Trim(), conditionalBlock));
	}
	/// <summary>
	/// Matches on the text before the first '=' only: "a.Click += f" and "a.Click += g" both reduce
	/// to "a.Click +", so they count as the same target.
	/// </summary>
	public bool ContainsEventHookup(string code)
	{
		foreach (var eventMethod in _eventHookups)
		{
			if (eventMethod.HasSameTarget(code))
			{
				return true;
			}
		}
		return false;
	}
	public bool _g2944
	{
		get
		{
			return _eventHookups.Count > 0;
		}
	}
	/// <summary>
	/// Records the current file as a declaring file. The extension flag can only turn on, and the
	/// first non-empty extended type name is kept.
	/// </summary>
	public void UpdateDeclaration(bool isExtensionMethod, string extendedTypeName)
	{
		AddDeclaringFile(_g2744._g2018._g523);
		if (isExtensionMethod && !IsExtensionMethod)
		{
			IsExtensionMethod = true;
		}
		if (extendedTypeName.Length > 0 && ExtendedTypeName.Length == 0)
		{
			ExtendedTypeName = extendedTypeName;
		}
	}
	public void ElvaLin_g2946()
	{
		ParametersChanged = true;
		AddConstructor(false, true);
	}
	/// <summary>
	/// Text that parses to None is ignored; because this is a set, adding the same modifier twice
	/// leaves _g2949 unchanged.
	/// </summary>
	public void AddNarrowingConversion(string modifierText)
	{
		_g335 modifier = _g1442._g1505(modifierText);
		if (modifier != _g335.None)
		{
			_modifiers.Add(modifier);
		}
	}
	public bool _g2948(_g335 modifier)
	{
		return _modifiers.Contains(modifier);
	}

	public int _g2949
	{
		get
		{
			return _modifiers.Count;
		}
	}
	public void AddGenericTypeArgumentName(string name)
	{
		if (!_genericTypeArgumentNames.Contains(name))
		{
			_genericTypeArgumentNames.Add(name);
		}
	}
	public void InheritGenericTypeArguments(_g2919 other)
	{
		foreach (var name in other._genericTypeArgumentNames)
		{
			if (!_genericTypeArgumentNames.Contains(name))
			{
				_genericTypeArgumentNames.Add(name);
			}
		}
	}
	public bool IsGenericTypeArgument(string name)
	{
		return _genericTypeArgumentNames.Contains(name);
	}
	/// <summary>
	/// A parameter that contains _g1687's keyword text only sets HasKeywordParameter and is not
	/// counted. Any other parameter is counted, and it also marks ParametersChanged if it contains
	/// "&lt;_g1694&gt; new()".
	/// </summary>
	public void AddParameter(string parameter)
	{
		if (_g1575._g1614(parameter, _g1687.Copyright_LorriVik_g1791, 0, true) > -1)
		{
			HasKeywordParameter = true;
		}
		else
		{
			ParameterCount++;
			if (_g1575._g1614(parameter, _g1687._g1794 + " new()", 0, true) > -1)
			{
				ParametersChanged = true;
			}
		}
	}
	/// <summary>
	/// When the line contains _g1687._g1794, an InitializeComponent method that calls
	/// "InitializeComponent()" sets the ref flag and marks the current instance; a Page_Init or
	/// OnInit method marks HasPageInit only when the current base type passes _g1989._g1995.
	/// Separately, a line that contains _g1687's keyword text and has no override modifier has its
	/// parameters parsed and recorded through _g548.
	/// </summary>
	public static void IdentifyInitializeComponent(string line, string methodName, string declarationModifier, ref bool initializeComponentFound)
	{
		if (_g1575._g1617(line, _g1687._g1794, 0, true) > -1)
		{
			if (_g558.Copyright_LorriVik_g561(methodName, "InitializeComponent") && _g1575._g1614(line, _g1687._g1794 + " InitializeComponent()", 0, false) > -1)
			{
				initializeComponentFound = true;
				_g2919 method = _g2820._g2018._g1135;
				if (method != null)
				{
					method.CallsInitializeComponent = true;
				}
			}
			else if (_g558.Copyright_LorriVik_g561(methodName, "Page_Init") || _g558.Copyright_LorriVik_g561(methodName, "OnInit"))
			{
				if (_g1989._g1995(_g2744._g2018._g535))
				{
					_g2919 method = _g2820._g2018._g1135;
					if (method != null)
					{
						method.HasPageInit = true;
					}
				}
			}
		}
		if (_g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1)
		{
			string modifier = _g3068._g3102(line, out bool overrideModifierEncountered);
			if (!overrideModifierEncountered)
			{
				_g2919 method = _g2820._g2018._g1135;
				if (method != null)
				{
					bool hasCurlyBraces = modifier.EndsWith(')');
					_g2820._g2018.ParseParameters(line, false, out bool _, out int i2, out int i3, out List<_g2735> parameterCSharpTypes, out bool _);
					method._g548(methodName, _g3068._g3092(line), i2, i3, hasCurlyBraces, _g332.UserCode, declarationModifier == _g1687._g1780, _g2744._g2018._g1060);
				}
			}
		}
	}
	/// <summary>
	/// Uses the same keyword and override tests as the method above, but records through _g549
	/// without parsing parameters. hasCurlyBraces is true when the modifier text ends in ')'.
	/// </summary>
	public static void IdentifyAbstractMethod(string line, string methodName, string declarationModifier)
	{
		if (_g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1)
		{
			string modifier = _g3068._g3102(line, out bool overrideModifierEncountered);
			if (!overrideModifierEncountered)
			{
				_g2919 method = _g2820._g2018._g1135;
				if (method != null)
				{
					bool hasCurlyBraces = modifier.EndsWith(')');
					method._g549(methodName, hasCurlyBraces, _g332.UserCode, declarationModifier == _g1687._g1780);
				}
			}
		}
	}
	/// <summary>
	/// Merges flags that were found elsewhere; a false argument never clears a flag.
	/// parametersChanged takes the same path as the parameters-changed method, which also adds a
	/// constructor.
	/// </summary>
	public void Copyright_LorriVik_g2956(bool hasKeywordParameter, bool hasPageInit, bool parametersChanged)
	{
		if (hasKeywordParameter)
		{
			HasKeywordParameter = true;
		}
		if (hasPageInit)
		{
			HasPageInit = true;
		}
		if (parametersChanged)
		{
			ElvaLin_g2946();
		}
	}
	private sealed class EventHookup
	{
		private readonly string _code;
		private readonly string _conditionSymbol;
		public EventHookup(string code, ConditionalCompilationTracker conditionalBlock)
		{
			_code = code;
			_conditionSymbol = conditionalBlock == null ? "" : conditionalBlock._g1107;
		}
		public bool HasSameTarget(string other)
		{
			int p0Equals = _code.IndexOf('=');
			int eventEquals = other.IndexOf('=');
			return p0Equals > -1 && eventEquals > -1 && _code[..p0Equals].TrimEnd() == other[..eventEquals].TrimEnd();
		}
		public static void InsertMethod(List<EventHookup> hookups, List<string> lines, int index)
		{
			string commentSlashes = _g2744._g2018._g2750 + _g1650._g1665;
			int currentIndex = index;
			lines.Insert(currentIndex, commentSlashes + _g1687._g1780 + " " + _g1687._g1794 + " " + _g1650._g1670 + "()");
			string lastSymbol = "";
			foreach (var code in hookups)
			{
				if (code._conditionSymbol != lastSymbol)
				{
					if (lastSymbol.Length > 0)
					{
						currentIndex++;
						lines.Insert(currentIndex, "#endif");
					}
					if (code._conditionSymbol.Length > 0)
					{
						currentIndex++;
						lines.Insert(currentIndex, "#if " + code._conditionSymbol);
					}
				}
				lastSymbol = code._conditionSymbol;
				currentIndex++;
				lines.Insert(currentIndex, commentSlashes + _g1650._g1665 + code._code);
			}
			if (lastSymbol.Length > 0)
			{
				currentIndex++;
				lines.Insert(currentIndex, "#endif");
			}
			currentIndex++;
			lines.Insert(currentIndex, commentSlashes + _g1687._g1724);
			currentIndex++;
			lines.Insert(currentIndex, "");
		}
	}
}
