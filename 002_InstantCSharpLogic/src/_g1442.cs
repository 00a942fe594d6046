/*
 * Infers the type of an expression given as source text, using pattern tests on the text and
 * lookups in other parts of the program. The static constructor fills per-language tables of
 * intrinsic type spellings and lists of known member names according to flags on _g53; _g1505 maps
 * a spelling to a _g335 value, and GetTypeName spells a _g335 for a _g52 language. _g144 does the
 * main work: it trims and unwraps the text, then tries unary prefixes, casts, object creation,
 * initializers, conditionals, intrinsic text, arithmetic, queries and DataTable indexing, then
 * asks _g2820._g2018 and _g2017._g2018, calling itself on sub-expressions along the way. Results
 * go into one of four caches chosen by the lookup mode, plus a shared intrinsic cache, and _g114
 * clears only the four. Many public members are thin predicates or name matchers built on _g144
 * and _g1505.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class _g1442
{
	/// <summary>
	/// Set once in the static constructor from four _g53 flags. It gates the .NET member names in
	/// InitializeMemberLists, the Math and char-conversion patterns, and the Convert and Parse
	/// branches of TryGetCastType, among others.
	/// </summary>
	private static readonly bool _isDotNetLanguage;
	/// <summary>
	/// Per-language tables that map a type spelling to its _g335 value. The static constructor
	/// fills at most one table of each pair (C++ or Python, Java source or target, C# source or
	/// target, VB source or target), chosen by _g53 flags; the others stay empty.
	/// </summary>
	private static readonly Dictionary<string, _g335> _cppTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _pythonTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _csharpSourceTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _csharpTargetTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _javaSourceTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _javaTargetTypes = new Dictionary<string, _g335>();
	/// <summary>
	/// _g1505 searches this table first and then _csharpTargetTypes, so a spelling present in both
	/// resolves to the VB source mapping.
	/// </summary>
	private static readonly Dictionary<string, _g335> _vbSourceTypes = new Dictionary<string, _g335>();
	private static readonly Dictionary<string, _g335> _vbTargetTypes = new Dictionary<string, _g335>();
	/// <summary>
	/// Name lists filled by InitializeMemberLists according to the language flags.
	/// IsBooleanMemberAccess, _g1489 and TryGetMemberReturnType read them when matching the tail of
	/// a member access.
	/// </summary>
	private static readonly List<string> _intPropertyNames = new List<string>();
	/// <summary>
	/// TryGetMemberReturnType scans this list in insertion order and the first TryMatch hit wins,
	/// so the order of the Add calls in InitializeMemberLists sets priority when two entries could
	/// match the same text.
	/// </summary>
	private static readonly List<KnownMethodReturnType> _knownMethodReturnTypes = new List<KnownMethodReturnType>();
	private static readonly List<string> _stringPropertyNames = new List<string>();
	private static readonly List<string> _stringMethodNames = new List<string>();
	private static readonly List<string> _stringMethodsWithArguments = new List<string>();
	/// <summary>
	/// Bare VB constant names that IsStringExpression treats as String through an exact,
	/// case-sensitive list lookup; the qualified form, such as
	/// Microsoft.VisualBasic.Constants.vbTab, is handled by a separate test there.
	/// </summary>
	public static IReadOnlyList<string> _g1457 { get; } = new List<string>() {"vbTab", "vbVerticalTab", "vbFormFeed", "vbBack", "vbNullChar", "vbCr", "vbLf", "vbNewLine", "vbCrLf"};
	private static readonly List<string> _booleanPropertyNames = new List<string>();
	private static readonly List<string> _booleanMethodNames = new List<string>();
	/// <summary>
	/// For Math.X( calls in this set the result takes the type of the first argument, so
	/// Math.Max(total, 0) with total typed Long yields Long. Math methods outside the set are not
	/// typed by that branch.
	/// </summary>
	private static readonly HashSet<string> _mathMethodsReturningArgumentType = new HashSet<string>() {"Abs", "Ceiling", "DivRem", "Floor", "Max", "Min", "Round", "Truncate"};
	private static readonly HashSet<string> _pythonMathMethods = new HashSet<string>() {"abs", "max", "min", "round"};
	/// <summary>
	/// Methods recognised after a double or float qualifier: double.Sqrt(x) yields Double and
	/// Single.Sqrt(x) yields Float. A method name outside the set leaves the expression untyped at
	/// that step.
	/// </summary>
	private static readonly HashSet<string> _floatingPointMathMethods = new HashSet<string>() {"Abs", "Acos", "Asin", "Atan", "Atan2", "Cbrt", "Ceiling", "CopySign", "Cos", "Cosh", "Exp", "ExpM1", "Floor", "Log", "Log2", "Log10", "Pow", "ScaleB", "Sin", "Sinh", "Sqrt", "Tan", "Tanh"};
	/// <summary>
	/// Same role for decimal qualifiers, so decimal.Round(x) yields Decimal.
	/// </summary>
	private static readonly HashSet<string> _decimalMathMethods = new HashSet<string>() {"Abs", "CopySign", "Floor", "Max", "Min", "Round", "Truncate"};
	/// <summary>
	/// Methods accepted after the sbyte, short, int and long qualifiers, so int.Max(a, b) yields
	/// Int.
	/// </summary>
	private static readonly HashSet<string> _signedIntegerMathMethods = new HashSet<string>() {"Abs", "CopySign", "Log2", "Max", "Min"};
	/// <summary>
	/// Methods accepted after the byte, ushort, uint and ulong qualifiers. Abs is absent, so
	/// uint.Abs(x) is not typed by this rule.
	/// </summary>
	private static readonly HashSet<string> _unsignedIntegerMathMethods = new HashSet<string>() {"Log2", "Max", "Min"};
	/// <summary>
	/// Shared across languages and lookup modes. It maps the trimmed expression text to the _g335
	/// that GetLiteralOrIntrinsicType produced, None included. A None entry tells _g144 that the
	/// intrinsic checks already failed for that text. A non-None entry is spelled again for
	/// whichever language the caller asks. _g114 does not clear it.
	/// </summary>
	private static readonly Dictionary<string, _g335> _expressionTypeCache = new Dictionary<string, _g335>();
	/// <summary>
	/// Four result caches for _g144, one for each combination of restrictedLookup and
	/// forTargetLanguage, keyed by the trimmed original text. A null value records a failed lookup,
	/// so a repeat call returns false without recomputing. TryAdd keeps the first result stored for
	/// a key.
	/// </summary>
	private static readonly Dictionary<string, _g359> _sourceRestrictedCache = new Dictionary<string, _g359>();
	private static readonly Dictionary<string, _g359> _targetRestrictedCache = new Dictionary<string, _g359>();
	private static readonly Dictionary<string, _g359> _sourceCache = new Dictionary<string, _g359>();
	private static readonly Dictionary<string, _g359> _targetCache = new Dictionary<string, _g359>();
	/// <summary>
	/// Holds only fully qualified System names and is read by the lookup method just after _g1505.
	/// A short spelling such as Int32 is not a key here and yields None.
	/// </summary>
	private static readonly Dictionary<string, _g335> _systemTypeNames = new Dictionary<string, _g335>()
	{
		{ "System.Int32", _g335.Int },
		{ "System.Int64", _g335.Long },
		{ "System.Int16", _g335.Short },
		{ "System.Byte", _g335.Byte },
		{ "System.SByte", _g335.SByte },
		{ "System.Double", _g335.Double },
		{ "System.Single", _g335.Float },
		{ "System.Decimal", _g335.Decimal },
		{ "System.Char", _g335.Char },
		{ "System.String", _g335.String },
		{ "System.Boolean", _g335.Boolean },
		{ "System.DateTime", _g335.Date },
		{ "System.Object", _g335.Object },
		{ "System.UInt32", _g335.UnsignedInt },
		{ "System.UInt64", _g335.UnsignedLong },
		{ "System.UInt16", _g335.UnsignedShort },
		{ "System.IntPtr", _g335.IntPtr },
		{ "System.UIntPtr", _g335.UIntPtr }
	};
	/// <summary>
	/// Spellings that may prefix a static member in GetLiteralOrIntrinsicType. Each list holds the
	/// keyword, the qualified System name and the short name, so double.Sqrt(, System.Double.Sqrt(
	/// and Double.Sqrt( all match.
	/// </summary>
	private static readonly IReadOnlyList<string> _doubleTypeNames = new List<string>() {"double", "System.Double", "Double"};
	private static readonly IReadOnlyList<string> _floatTypeNames = new List<string>() {"float", "System.Single", "Single"};
	private static readonly IReadOnlyList<string> _decimalTypeNames = new List<string>() {"decimal", "System.Decimal", "Decimal"};
	private static readonly IReadOnlyList<string> _sbyteTypeNames = new List<string>() {"sbyte", "System.SByte", "SByte"};
	private static readonly IReadOnlyList<string> _shortTypeNames = new List<string>() {"short", "System.Int16", "Int16"};
	private static readonly IReadOnlyList<string> _intTypeNames = new List<string>() {"int", "System.Int32", "Int32"};
	private static readonly IReadOnlyList<string> _longTypeNames = new List<string>() {"long", "System.Int64", "Int64"};
	private static readonly IReadOnlyList<string> _byteTypeNames = new List<string>() {"byte", "System.Byte", "Byte"};
	private static readonly IReadOnlyList<string> _ushortTypeNames = new List<string>() {"ushort", "System.UInt16", "UInt16"};
	private static readonly IReadOnlyList<string> _uintTypeNames = new List<string>() {"uint", "System.UInt32", "UInt32"};
	private static readonly IReadOnlyList<string> _ulongTypeNames = new List<string>() {"ulong", "System.UInt64", "UInt64"};
	/// <summary>
	/// Signs that TryGetMathExpressionType deletes when they directly follow another arithmetic
	/// operator. With the deletion, a*-b is split on '*' rather than leaving an operand a* under
	/// the '-' split.
	/// </summary>
	private static readonly char[] _unaryOperatorChars = new char[] { '+', '-' };
	/// <summary>
	/// Runs once, before the first member access. The tables it builds depend on the _g53 flags
	/// read at that moment, and later changes to those flags do not rebuild them.
	/// </summary>
	static _g1442()
	{
		// Computed before InitializeMemberLists runs, because that method branches on it; with the
		// two lines swapped, that method would read the default false.
		_isDotNetLanguage = _g53._g68 || _g53._g65 || _g53._g72 || _g53._g69;
		InitializeMemberLists();
		// The Python and C++ tables are exclusive: when the first flag is set the C++ branch is
		// skipped. Add is used here and would throw on a repeated key; the literal key sets below
		// contain no repeats.
		if (_g53._g73)
		{
			_pythonTypes.Add("int", _g335.Int);
			_pythonTypes.Add("long", _g335.Long);
			_pythonTypes.Add("short", _g335.Short);
			_pythonTypes.Add("str", _g335.String);
			_pythonTypes.Add("String", _g335.String);
			_pythonTypes.Add("char", _g335.Char);
			_pythonTypes.Add("bool", _g335.Boolean);
			_pythonTypes.Add("double", _g335.Double);
			_pythonTypes.Add("float", _g335.Float);
			_pythonTypes.Add("byte", _g335.Byte);
			_pythonTypes.Add("sbyte", _g335.SByte);
			_pythonTypes.Add("uint", _g335.UnsignedInt);
			_pythonTypes.Add("ulong", _g335.UnsignedLong);
			_pythonTypes.Add("ushort", _g335.UnsignedShort);
			_pythonTypes.Add("object", _g335.Object);
		}
		else if (_g53._g70)
		{
			_cppTypes.Add("int", _g335.Int);
			_cppTypes.Add("long", _g335.Long);
			_cppTypes.Add("DorbevoCoreTempLong", _g335.Long);
			_cppTypes.Add("short", _g335.Short);
			_cppTypes.Add("char", _g335.Char);
			_cppTypes.Add("wchar_t", _g335.Char);
			_cppTypes.Add("string", _g335.String);
			_cppTypes.Add("std.string", _g335.String);
			_cppTypes.Add("std.wstring", _g335.String);
			_cppTypes.Add("bool", _g335.Boolean);
			_cppTypes.Add("std.any", _g335.Object);
			_cppTypes.Add("float", _g335.Float);
			_cppTypes.Add("double", _g335.Double);
			_cppTypes.Add("DorbevoCoreTempUnsignedChar", _g335.Byte);
			_cppTypes.Add("DorbevoCoreTempSignedChar", _g335.SByte);
			_cppTypes.Add("DorbevoCoreTempUnsignedInt", _g335.UnsignedInt);
			_cppTypes.Add("DorbevoCoreTempUnsignedLong", _g335.UnsignedLong);
			_cppTypes.Add("DorbevoCoreTempUnsignedShort", _g335.UnsignedShort);
		}

		// Spelling lists per language and type, shared by the source and target branches below.
		// The Java lists for sbyte and the unsigned types hold single lower-case spellings and are
		// loaded only into the Java target table. TryAdd keeps the first mapping if a spelling
		// appears twice, where Add would throw.
		var javaIntNames = new List<string>() {"int", "Integer", "java.lang.Integer"};
		var csIntNames = new List<string>() {"int", "Int32", "System.Int32"};
		var vbIntNames = new List<string>() {"Integer", "Int32", "int32", "System.Int32"};
		var javaLongNames = new List<string>() {"long", "Long", "java.lang.Long"};
		var csLongNames = new List<string>() {"long", "Int64", "System.Int64"};
		var vbLongNames = new List<string>() {"Long", "Int64", "int64", "System.Int64"};
		var javaShortNames = new List<string>() {"short", "Short", "java.lang.Short"};
		var csShortNames = new List<string>() {"short", "Int16", "System.Int16"};
		var vbShortNames = new List<string>() {"Short", "Int16", "int16", "System.Int16"};
		var javaCharNames = new List<string>() {"char", "Character", "java.lang.Character"};
		var csCharNames = new List<string>() {"char", "Char", "System.Char"};
		var vbCharNames = new List<string>() {"Char", "System.Char"};
		var javaDecimalNames = new List<string>() {"BigDecimal", "java.math.BigDecimal"};
		var csDecimalNames = new List<string>() {"decimal", "Decimal", "System.Decimal"};
		var vbDecimalNames = new List<string>() {"Decimal", "System.Decimal"};
		var javaStringNames = new List<string>() {"String", "java.lang.String"};
		var csStringNames = new List<string>() {"string", "String", "System.String"};
		var vbStringNames = new List<string>() {"String", "System.String"};
		var javaBooleanNames = new List<string>() {"boolean", "Boolean", "java.lang.Boolean"};
		var csBooleanNames = new List<string>() {"bool", "Boolean", "System.Boolean"};
		var vbBooleanNames = new List<string>() {"Boolean", "System.Boolean"};
		var javaObjectNames = new List<string>() {"Object", "java.lang.Object"};
		var csObjectNames = new List<string>() {"object", "Object", "System.Object"};
		var vbObjectNames = new List<string>() {"Object", "System.Object"};
		var javaFloatNames = new List<string>() {"float", "Float", "java.lang.Float"};
		var csFloatNames = new List<string>() {"float", "Single", "System.Single"};
		var vbFloatNames = new List<string>() {"Single", "System.Single"};
		var javaDoubleNames = new List<string>() {"double", "Double", "java.lang.Double"};
		var csDoubleNames = new List<string>() {"double", "Double", "System.Double"};
		var vbDoubleNames = new List<string>() {"Double", "System.Double"};
		var javaByteNames = new List<string>() {"byte", "Byte", "java.lang.Byte"};
		var csByteNames = new List<string>() {"byte", "Byte", "System.Byte"};
		var vbByteNames = new List<string>() {"Byte", "System.Byte"};
		var javaSByteNames = new List<string>() {"sbyte"};
		var csSByteNames = new List<string>() {"sbyte", "SByte", "System.SByte"};
		var vbSByteNames = new List<string>() {"SByte", "System.SByte"};
		var javaUIntNames = new List<string>() {"uint"};
		var csUIntNames = new List<string>() {"uint", "UInt32", "System.UInt32"};
		var vbUIntNames = new List<string>() {"UInteger", "UInt32", "uint32", "System.UInt32"};
		var javaULongNames = new List<string>() {"ulong"};
		var csULongNames = new List<string>() {"ulong", "UInt64", "System.UInt64"};
		var vbULongNames = new List<string>() {"ULong", "UInt64", "uint64", "System.UInt64"};
		var javaUShortNames = new List<string>() {"ushort"};
		var csUShortNames = new List<string>() {"ushort", "UInt16", "System.UInt16"};
		var vbUShortNames = new List<string>() {"UShort", "UInt16", "uint16", "System.UInt16"};
		// The Java Date and LocalDateTime spellings, both qualified and short, map to the single
		// _g335.Date value, so GetTypeName can return only one of them for Java.
		var javaDateNames = new List<string>() {"Date", "java.util.Date", "LocalDateTime", "java.time.LocalDateTime"};
		var csDateNames = new List<string>() {"DateTime", "System.DateTime"};
		var vbDateNames = new List<string>() {"Date", "DateTime", "datetime", "System.DateTime"};
		// The C# native-integer keywords nint and nuint map to IntPtr and UIntPtr alongside the
		// System names; the VB lists add lower-case forms instead.
		var csIntPtrNames = new List<string>() {"IntPtr", "System.IntPtr", "nint"};
		var vbIntPtrNames = new List<string>() {"IntPtr", "intptr", "System.IntPtr"};
		var csUIntPtrNames = new List<string>() {"UIntPtr", "System.UIntPtr", "nuint"};
		var vbUIntPtrNames = new List<string>() {"UIntPtr", "uintptr", "System.UIntPtr"};

		// Java tables: source and target are exclusive, and only the target branch adds the sbyte
		// and unsigned spellings.
		if (_g53._g67)
		{
			foreach (var str in javaIntNames)
				_javaSourceTypes.TryAdd(str, _g335.Int);
			foreach (var str in javaShortNames)
				_javaSourceTypes.TryAdd(str, _g335.Short);
			foreach (var str in javaLongNames)
				_javaSourceTypes.TryAdd(str, _g335.Long);
			foreach (var str in javaCharNames)
				_javaSourceTypes.TryAdd(str, _g335.Char);
			foreach (var str in javaDecimalNames)
				_javaSourceTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in javaStringNames)
				_javaSourceTypes.TryAdd(str, _g335.String);
			foreach (var str in javaBooleanNames)
				_javaSourceTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in javaObjectNames)
				_javaSourceTypes.TryAdd(str, _g335.Object);
			foreach (var str in javaFloatNames)
				_javaSourceTypes.TryAdd(str, _g335.Float);
			foreach (var str in javaDoubleNames)
				_javaSourceTypes.TryAdd(str, _g335.Double);
			foreach (var str in javaByteNames)
				_javaSourceTypes.TryAdd(str, _g335.Byte);
			foreach (var str in javaDateNames)
				_javaSourceTypes.TryAdd(str, _g335.Date);
		}
		else if (_g53.ElvaLin_g71)
		{
			foreach (var str in javaIntNames)
				_javaTargetTypes.TryAdd(str, _g335.Int);
			foreach (var str in javaShortNames)
				_javaTargetTypes.TryAdd(str, _g335.Short);
			foreach (var str in javaLongNames)
				_javaTargetTypes.TryAdd(str, _g335.Long);
			foreach (var str in javaCharNames)
				_javaTargetTypes.TryAdd(str, _g335.Char);
			foreach (var str in javaDecimalNames)
				_javaTargetTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in javaStringNames)
				_javaTargetTypes.TryAdd(str, _g335.String);
			foreach (var str in javaBooleanNames)
				_javaTargetTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in javaObjectNames)
				_javaTargetTypes.TryAdd(str, _g335.Object);
			foreach (var str in javaFloatNames)
				_javaTargetTypes.TryAdd(str, _g335.Float);
			foreach (var str in javaDoubleNames)
				_javaTargetTypes.TryAdd(str, _g335.Double);
			foreach (var str in javaByteNames)
				_javaTargetTypes.TryAdd(str, _g335.Byte);
			foreach (var str in javaSByteNames)
				_javaTargetTypes.TryAdd(str, _g335.SByte);
			foreach (var str in javaUIntNames)
				_javaTargetTypes.TryAdd(str, _g335.UnsignedInt);
			foreach (var str in javaULongNames)
				_javaTargetTypes.TryAdd(str, _g335.UnsignedLong);
			foreach (var str in javaUShortNames)
				_javaTargetTypes.TryAdd(str, _g335.UnsignedShort);
			foreach (var str in javaDateNames)
				_javaTargetTypes.TryAdd(str, _g335.Date);
		}
		// C# tables: the same eighteen type groups go to the source table when _g53._g68 is set,
		// otherwise to the target table when _g53._g72 is set.
		if (_g53._g68)
		{
			foreach (var str in csIntNames)
				_csharpSourceTypes.TryAdd(str, _g335.Int);
			foreach (var str in csLongNames)
				_csharpSourceTypes.TryAdd(str, _g335.Long);
			foreach (var str in csShortNames)
				_csharpSourceTypes.TryAdd(str, _g335.Short);
			foreach (var str in csCharNames)
				_csharpSourceTypes.TryAdd(str, _g335.Char);
			foreach (var str in csDecimalNames)
				_csharpSourceTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in csStringNames)
				_csharpSourceTypes.TryAdd(str, _g335.String);
			foreach (var str in csBooleanNames)
				_csharpSourceTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in csObjectNames)
				_csharpSourceTypes.TryAdd(str, _g335.Object);
			foreach (var str in csFloatNames)
				_csharpSourceTypes.TryAdd(str, _g335.Float);
			foreach (var str in csDoubleNames)
				_csharpSourceTypes.TryAdd(str, _g335.Double);
			foreach (var str in csByteNames)
				_csharpSourceTypes.TryAdd(str, _g335.Byte);
			foreach (var str in csSByteNames)
				_csharpSourceTypes.TryAdd(str, _g335.SByte);
			foreach (var str in csUIntNames)
				_csharpSourceTypes.TryAdd(str, _g335.UnsignedInt);
			foreach (var str in csULongNames)
				_csharpSourceTypes.TryAdd(str, _g335.UnsignedLong);
			foreach (var str in csUShortNames)
				_csharpSourceTypes.TryAdd(str, _g335.UnsignedShort);
			foreach (var str in csDateNames)
				_csharpSourceTypes.TryAdd(str, _g335.Date);
			foreach (var str in csIntPtrNames)
				_csharpSourceTypes.TryAdd(str, _g335.IntPtr);
			foreach (var str in csUIntPtrNames)
				_csharpSourceTypes.TryAdd(str, _g335.UIntPtr);
		}
		else if (_g53._g72)
		{
			foreach (var str in csIntNames)
				_csharpTargetTypes.TryAdd(str, _g335.Int);
			foreach (var str in csLongNames)
				_csharpTargetTypes.TryAdd(str, _g335.Long);
			foreach (var str in csShortNames)
				_csharpTargetTypes.TryAdd(str, _g335.Short);
			foreach (var str in csCharNames)
				_csharpTargetTypes.TryAdd(str, _g335.Char);
			foreach (var str in csDecimalNames)
				_csharpTargetTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in csStringNames)
				_csharpTargetTypes.TryAdd(str, _g335.String);
			foreach (var str in csBooleanNames)
				_csharpTargetTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in csObjectNames)
				_csharpTargetTypes.TryAdd(str, _g335.Object);
			foreach (var str in csFloatNames)
				_csharpTargetTypes.TryAdd(str, _g335.Float);
			foreach (var str in csDoubleNames)
				_csharpTargetTypes.TryAdd(str, _g335.Double);
			foreach (var str in csByteNames)
				_csharpTargetTypes.TryAdd(str, _g335.Byte);
			foreach (var str in csSByteNames)
				_csharpTargetTypes.TryAdd(str, _g335.SByte);
			foreach (var str in csUIntNames)
				_csharpTargetTypes.TryAdd(str, _g335.UnsignedInt);
			foreach (var str in csULongNames)
				_csharpTargetTypes.TryAdd(str, _g335.UnsignedLong);
			foreach (var str in csUShortNames)
				_csharpTargetTypes.TryAdd(str, _g335.UnsignedShort);
			foreach (var str in csDateNames)
				_csharpTargetTypes.TryAdd(str, _g335.Date);
			foreach (var str in csIntPtrNames)
				_csharpTargetTypes.TryAdd(str, _g335.IntPtr);
			foreach (var str in csUIntPtrNames)
				_csharpTargetTypes.TryAdd(str, _g335.UIntPtr);
		}

		// VB tables follow the same pattern with the VB spellings. _g1505 reads _vbSourceTypes, so
		// the source entries matter for type resolution whenever _g53._g65 is set.
		if (_g53._g65)
		{
			foreach (var str in vbIntNames)
				_vbSourceTypes.TryAdd(str, _g335.Int);
			foreach (var str in vbLongNames)
				_vbSourceTypes.TryAdd(str, _g335.Long);
			foreach (var str in vbShortNames)
				_vbSourceTypes.TryAdd(str, _g335.Short);
			foreach (var str in vbCharNames)
				_vbSourceTypes.TryAdd(str, _g335.Char);
			foreach (var str in vbDecimalNames)
				_vbSourceTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in vbStringNames)
				_vbSourceTypes.TryAdd(str, _g335.String);
			foreach (var str in vbBooleanNames)
				_vbSourceTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in vbObjectNames)
				_vbSourceTypes.TryAdd(str, _g335.Object);
			foreach (var str in vbFloatNames)
				_vbSourceTypes.TryAdd(str, _g335.Float);
			foreach (var str in vbDoubleNames)
				_vbSourceTypes.TryAdd(str, _g335.Double);
			foreach (var str in vbByteNames)
				_vbSourceTypes.TryAdd(str, _g335.Byte);
			foreach (var str in vbSByteNames)
				_vbSourceTypes.TryAdd(str, _g335.SByte);
			foreach (var str in vbUIntNames)
				_vbSourceTypes.TryAdd(str, _g335.UnsignedInt);
			foreach (var str in vbULongNames)
				_vbSourceTypes.TryAdd(str, _g335.UnsignedLong);
			foreach (var str in vbUShortNames)
				_vbSourceTypes.TryAdd(str, _g335.UnsignedShort);
			foreach (var str in vbDateNames)
				_vbSourceTypes.TryAdd(str, _g335.Date);
			foreach (var str in vbIntPtrNames)
				_vbSourceTypes.TryAdd(str, _g335.IntPtr);
			foreach (var str in vbUIntPtrNames)
				_vbSourceTypes.TryAdd(str, _g335.UIntPtr);
		}
		else if (_g53._g69)
		{
			foreach (var str in vbIntNames)
				_vbTargetTypes.TryAdd(str, _g335.Int);
			foreach (var str in vbLongNames)
				_vbTargetTypes.TryAdd(str, _g335.Long);
			foreach (var str in vbShortNames)
				_vbTargetTypes.TryAdd(str, _g335.Short);
			foreach (var str in vbCharNames)
				_vbTargetTypes.TryAdd(str, _g335.Char);
			foreach (var str in vbDecimalNames)
				_vbTargetTypes.TryAdd(str, _g335.Decimal);
			foreach (var str in vbStringNames)
				_vbTargetTypes.TryAdd(str, _g335.String);
			foreach (var str in vbBooleanNames)
				_vbTargetTypes.TryAdd(str, _g335.Boolean);
			foreach (var str in vbObjectNames)
				_vbTargetTypes.TryAdd(str, _g335.Object);
			foreach (var str in vbFloatNames)
				_vbTargetTypes.TryAdd(str, _g335.Float);
			foreach (var str in vbDoubleNames)
				_vbTargetTypes.TryAdd(str, _g335.Double);
			foreach (var str in vbByteNames)
				_vbTargetTypes.TryAdd(str, _g335.Byte);
			foreach (var str in vbSByteNames)
				_vbTargetTypes.TryAdd(str, _g335.SByte);
			foreach (var str in vbUIntNames)
				_vbTargetTypes.TryAdd(str, _g335.UnsignedInt);
			foreach (var str in vbULongNames)
				_vbTargetTypes.TryAdd(str, _g335.UnsignedLong);
			foreach (var str in vbUShortNames)
				_vbTargetTypes.TryAdd(str, _g335.UnsignedShort);
			foreach (var str in vbDateNames)
				_vbTargetTypes.TryAdd(str, _g335.Date);
			foreach (var str in vbIntPtrNames)
				_vbTargetTypes.TryAdd(str, _g335.IntPtr);
			foreach (var str in vbUIntPtrNames)
				_vbTargetTypes.TryAdd(str, _g335.UIntPtr);
		}
	}
	/// <summary>
	/// Fills the member-name lists and _knownMethodReturnTypes from the language flags, so one run
	/// holds only the names for the active languages. In KnownMethodReturnType the third argument
	/// marks names that must follow a dot: len, passed false, matches len(x), while find, passed
	/// true, needs s.find(x).
	/// </summary>
	private static void InitializeMemberLists()
	{
		if (_isDotNetLanguage)
		{
			_stringPropertyNames.Add("Name");
			_stringPropertyNames.Add("Text");

			_booleanPropertyNames.Add("Enabled");
			_booleanPropertyNames.Add("Visible");

			_intPropertyNames.Add("Capacity");
			_intPropertyNames.Add("Count");
			_intPropertyNames.Add("Length");
			_intPropertyNames.Add("Index");
			_intPropertyNames.Add("Width");
			_intPropertyNames.Add("Height");
		}

		// str is listed as a string method that takes arguments, so _g1489 types a dotted call
		// ending in .str( with a non-empty argument list as String.
		if (_g53._g73)
			_stringMethodsWithArguments.Add("str");
		if (_isDotNetLanguage)
		{
			_stringMethodsWithArguments.Add("Substring");
			_stringMethodsWithArguments.Add("Trim");
			_stringMethodsWithArguments.Add("TrimEnd");
			_stringMethodsWithArguments.Add("TrimStart");
			_stringMethodsWithArguments.Add("ToString");
		}

		// The Python built-ins int and len match without a receiver, while find and rfind require
		// one.
		if (_g53._g73)
		{
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("int", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("len", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("find", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("rfind", _g335.Int, true));
		}
		// Conversion and search methods typed by name alone: x.ToInt32(v) yields Int and
		// s.IndexOf(c) yields Int, whatever the receiver is.
		if (_isDotNetLanguage)
		{
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Count", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToInt16", _g335.Short, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToInt32", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToInt64", _g335.Long, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToUInt16", _g335.UnsignedShort, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToUInt32", _g335.UnsignedInt, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("ToUInt64", _g335.UnsignedLong, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("IndexOf", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("IndexOfAny", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("LastIndexOf", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("LastIndexOfAny", _g335.Int, true));
		}
		// VB runtime functions called without a qualifier, so Len(s) or UBound(a) yields Int.
		if (_g53._g65)
		{
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Asc", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("AscW", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Len", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("InStr", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("InStrRev", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("LBound", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("UBound", _g335.Int, false));
		}

		if (_g53._g73)
		{
			_stringMethodNames.Add("casefold");
			_stringMethodNames.Add("lstrip");
			_stringMethodNames.Add("rstrip");
			_stringMethodNames.Add("strip");
			_stringMethodNames.Add("upper");
		}
		if (_isDotNetLanguage)
		{
			_stringMethodNames.Add("Trim");
			_stringMethodNames.Add("TrimEnd");
			_stringMethodNames.Add("TrimStart");
			_stringMethodNames.Add("ToUpper");
			_stringMethodNames.Add("ToLower");
			_stringMethodNames.Add("ToString");
		}

		if (_g53._g73)
		{
			_booleanMethodNames.Add("endswith");
			_booleanMethodNames.Add("isalpha");
			_booleanMethodNames.Add("isalum");
			_booleanMethodNames.Add("isdigit");
			_booleanMethodNames.Add("islower");
			_booleanMethodNames.Add("isspace");
			_booleanMethodNames.Add("isupper");
			_booleanMethodNames.Add("startswith");
		}
		if (_isDotNetLanguage)
		{
			_booleanMethodNames.Add("Contains");
			_booleanMethodNames.Add("Equals");
			_booleanMethodNames.Add("Exists");
			_booleanMethodNames.Add("StartsWith");
			_booleanMethodNames.Add("EndsWith");
			_booleanMethodNames.Add("ToBoolean");
		}

		// C++ conversion functions are stored with their std. prefix and flagged as not needing a
		// qualifier, so std.stoi(x) matches the bare-name test in TryMatch.
		if (_g53._g70)
		{
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("std.stoi", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("std.stoll", _g335.Long, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("std.stoul", _g335.UnsignedInt, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("std.stoull", _g335.UnsignedLong, false));
		}

		if (_g53.ElvaLin_g56)
		{
			// A fully qualified helper name flagged as not needing a qualifier, so the text before
			// the parenthesis must end with the whole dotted name.
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("DateTimeHelperClass.CurrentUnixTimeMillis", _g335.Long, false));
		}

		// length and size are added here and again in the next block, so both entries can be
		// present. Both map to Int, so the repeats do not change the result.
		if (_g53._g62 || _g53._g59)
		{
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("length", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("size", _g335.Int, true));
		}
		// Java-style lower-case names. The unsigned parse methods are added only when the other
		// _g53 flag tested inside is also set. substring goes into both string lists, so it is
		// typed with or without an argument list.
		if (_g53.ElvaLin_g76)
		{
			_intPropertyNames.Add("length");

			_knownMethodReturnTypes.Add(new KnownMethodReturnType("length", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("size", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("getLength", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Integer.valueOf", _g335.Int, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Short.valueOf", _g335.Short, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("Long.valueOf", _g335.Long, false));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseInt", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseShort", _g335.Short, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseLong", _g335.Long, true));
			if (_g53.ElvaLin_g71)
			{
				_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseUInt", _g335.UnsignedInt, true));
				_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseUShort", _g335.UnsignedShort, true));
				_knownMethodReturnTypes.Add(new KnownMethodReturnType("parseULong", _g335.UnsignedLong, true));
			}
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("indexOf", _g335.Int, true));
			_knownMethodReturnTypes.Add(new KnownMethodReturnType("lastIndexOf", _g335.Int, true));

			_stringMethodNames.Add("trim");
			_stringMethodNames.Add("toLowerCase");
			_stringMethodNames.Add("toUpperCase");
			_stringMethodNames.Add("toString");
			_stringMethodNames.Add("substring");
			_stringMethodsWithArguments.Add("substring");

			_booleanMethodNames.Add("contains");
			_booleanMethodNames.Add("equals");
			_booleanMethodNames.Add("exists");
			_booleanMethodNames.Add("startsWith");
			_booleanMethodNames.Add("endsWith");
		}
	}
	/// <summary>
	/// Read-only views of the lists built by InitializeMemberLists; callers see the names for the
	/// active languages only.
	/// </summary>
	public static IReadOnlyList<string> _g1479
	{
		get
		{
			return _stringPropertyNames;
		}
	}
	public static IReadOnlyList<string> _g1480
	{
		get
		{
			return _stringMethodNames;
		}
	}
	public static IReadOnlyList<string> ElvaLin_g1481
	{
		get
		{
			return _stringMethodsWithArguments;
		}
	}
	/// <summary>
	/// True when _g144 resolves the expression to a spelling that _g1505 maps to Char, with no
	/// generic arguments and no array suffix. A variable declared as a char array fails because
	/// arraySize is non-empty.
	/// </summary>
	public static bool _g1482(string expression)
	{
		if (_g144(expression, out string type, out string genericArguments, out string arraySize, false, false) && _g1505(type) == _g335.Char && genericArguments.Length == 0 && arraySize.Length == 0)
			return true;
		return false;
	}
	/// <summary>
	/// Recognises Char-valued expressions from their text alone, without variable lookup: the two
	/// _g1575 literal tests, Chr and ChrW calls, indexing into a string expression, ControlChars
	/// members, the .Chars indexer, and Char.ToUpper or ToLower calls that span the whole
	/// expression. GetLiteralOrIntrinsicType calls it after the Boolean and String checks.
	/// </summary>
	private static bool IsCharExpression(string expression)
	{
		if (_g1575._g1593(expression))
			return true;
		if (_g1575._g1594(expression))
			return true;
		// The length guards ensure a dotted expression is longer than the qualified prefix before
		// the qualified Chr and ChrW forms are tested. The last argument of each test comes from
		// the _g53._g65 flag.
		if (_g1575.Copyright_LorriVik_g1591(expression, 0, "ChrW", false, !_g53._g65) || (expression.IndexOf('.') > -1 && expression.Length > "Microsoft.VisualBasic.Strings.ChrW".Length && _g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Strings.ChrW", false, !_g53._g65)) || (_g1575.Copyright_LorriVik_g1591(expression, 0, "Chr", false, !_g53._g65) || (expression.IndexOf('.') > -1 && expression.Length > "Microsoft.VisualBasic.Strings.Chr".Length && _g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Strings.Chr", false, !_g53._g65))))
			return true;

		// Treats a trailing index or call on a string expression as yielding one character. For
		// vbCrLf(0) the matching open parenthesis is at 6, the remainder vbCrLf is in _g1457, and
		// the result is Char. If the remainder ends in a known string method name, the parentheses
		// are a method call instead, and the method returns false.
		if (expression.EndsWith(']') || expression.EndsWith(')'))
		{
			int lastOpenParenOrBracket = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			// An opening bracket at position 0 leaves nothing before it to test, so only positions
			// above zero are considered.
			if (lastOpenParenOrBracket > 0)
			{
				string withParensOrBracketsRemoved = expression.Substring(0, lastOpenParenOrBracket).TrimEnd();
				if (IsStringExpression(withParensOrBracketsRemoved))
				{
					foreach (string availableMethod in _stringMethodNames)
					{
						if (_g1575._g1592(withParensOrBracketsRemoved, withParensOrBracketsRemoved.Length - 1, "." + availableMethod, false, false))
							return false;
					}

					return true;
				}
			}
		}

		// Dotted forms: ControlChars members, the .Chars indexer and char conversion calls.
		if (expression.IndexOf('.') > -1)
		{
			if (expression.Length > "Microsoft.VisualBasic.ControlChars.".Length)
			{
				// A trailing .ToString() makes the expression a String, which rules out Char
				// before the ControlChars test.
				if (_g558._g567(expression, ".ToString()"))
				{
					return false;
				}

				if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.ControlChars.", false, false))
				{
					// CrLf and NewLine are the two-character ControlChars members, and
					// IsStringExpression types them as String; the other ControlChars members
					// count as Char here.
					if (!(_g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.ControlChars.CrLf") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.ControlChars.NewLine")))
						return true;
				}
			}

			// For an expression ending in ] or ), the text just before the matching opener is
			// tested for .Chars, so s.Chars[i] and s.Chars(i) yield Char.
			if (expression.EndsWith(']'))
			{
				int lastOpenSquareBracket = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
				if (lastOpenSquareBracket > -1)
				{
					if (_g1575._g1592(expression, lastOpenSquareBracket - 1, ".Chars", true, true))
						return true;
				}
			}
			else if (expression.EndsWith(')'))
			{
				int lastOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
				if (lastOpenParen > -1)
				{
					if (_g1575._g1592(expression, lastOpenParen - 1, ".Chars", true, true))
						return true;
				}

				// A ToUpper or ToLower call on a char qualifier counts only when the first '(' in
				// the expression closes at the final character. char.ToUpper(c) is Char, but a
				// longer chain ending in another call is not decided here.
				if (_isDotNetLanguage && expression.IndexOf('(') > -1)
				{
					bool isCastMethodToCharDefined = false;
					if (_g558._g565(expression, "System.Char.ToUpper(") || _g558._g565(expression, "System.Char.ToLower("))
						isCastMethodToCharDefined = true;
					else if (_g558._g565(expression, "char.ToUpper(") || _g558._g565(expression, "char.ToLower("))
						isCastMethodToCharDefined = true;
					else if (_g558._g565(expression, "Char.ToUpper(") || _g558._g565(expression, "Char.ToLower(") || _g558._g565(expression, "Character.ToUpper(") || _g558._g565(expression, "Character.ToLower("))
						isCastMethodToCharDefined = true;

					if (isCastMethodToCharDefined)
					{
						int indexOfParen = expression.IndexOf('(');
						if (_g290._g295(expression, indexOfParen) == expression.Length - 1)
							return true;
					}
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Strips the first and last characters and trims, repeating for as long as _g1208._g1282
	/// accepts the current text, so nested wrappers come off one layer at a time. The result can be
	/// empty, and callers check for that.
	/// </summary>
	private static void RemoveEnclosingParentheses(ref string expression)
	{
		while (_g1208._g1282(expression))
		{
			expression = expression.Substring(1, expression.Length - 2).Trim();
		}
	}
	/// <summary>
	/// Reports Boolean from operators and markers in the text. It expects a non-empty string,
	/// because it reads the first character at once. Each operator loop below uses the same rule:
	/// an occurrence found at position 0 ends the loop, and an occurrence counts only when no '?'
	/// follows it or that '?' passes the _g302 test for round brackets, and the occurrence itself
	/// does not pass it. The _g302 test is skipped when the text has no '('.
	/// </summary>
	private static bool IsBooleanExpression(string expression, bool isQueryExpression)
	{
		// A leading '!' makes the expression Boolean, as in !done.
		if (expression[0] == '!')
			return true;

		if (_g1575.ElvaLin_g1596(expression))
			return true;

		// VB information functions that return Boolean, tested with _g558._g565, so IsNothing(x)
		// yields Boolean.
		if (_g558._g565(expression, "IsNothing(") || _g558._g565(expression, "IsDBNull(") || _g558._g565(expression, "IsNumeric(") || _g558._g565(expression, "IsError(") || _g558._g565(expression, "IsDate(") || _g558._g565(expression, "IsArray(") || _g558._g565(expression, "IsReference("))
			return true;

		// Query expressions skip all the operator scans below, since a from clause holding a
		// comparison such as where a = b is not itself a Boolean.
		if (!isQueryExpression)
		{
			if (_g558._g565(expression, "TypeOf "))
				return true;

			// is, is not, Is and IsNot are scanned with the same rule. In x is string no '?'
			// follows, so the result is Boolean; in x is int ? a : b the '?' means the type is
			// decided elsewhere.
			int isx = -1;
			while ((isx = _g1575._g1614(expression, "is", isx + 1, true)) > 0)
			{
				if (isx < expression.Length - 1)
				{
					int ternary = expression.IndexOf('?', isx + 1);
					if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
					{
						if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, isx, _g288.Round))
							return true;
					}
				}
			}
			int isnot = -1;
			while ((isnot = _g1575._g1614(expression, "is not", isnot + 1, true)) > 0)
			{
				if (isnot < expression.Length - 1)
				{
					int ternary = expression.IndexOf('?', isnot + 1);
					if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
					{
						if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, isnot, _g288.Round))
							return true;
					}
				}
			}
			int Isx = -1;
			while ((Isx = _g1575._g1614(expression, "Is", Isx + 1, true)) > 0)
			{
				if (Isx < expression.Length - 1)
				{
					int ternary = expression.IndexOf('?', Isx + 1);
					if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
					{
						if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, Isx, _g288.Round))
							return true;
					}
				}
			}
			int IsNot = -1;
			while ((IsNot = _g1575._g1614(expression, "IsNot", IsNot + 1, true)) > 0)
			{
				if (IsNot < expression.Length - 1)
				{
					int ternary = expression.IndexOf('?', IsNot + 1);
					if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
					{
						if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, IsNot, _g288.Round))
							return true;
					}
				}
			}
			// An '=' preceded by ':' or followed by '>' is skipped, so VB named arguments (:=) and
			// lambda arrows (=>) are not taken as comparisons. An '=' that passes the _g302 test
			// for curly brackets is also skipped.
			int equal = -1;
			while ((equal = _g1575._g1614(expression, '=', equal + 1)) > 0)
			{
				if (equal < expression.Length - 1 && expression[equal - 1] != ':' && expression[equal + 1] != '>')
				{
					int ternary = expression.IndexOf('?', equal + 1);
					if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
					{
						if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, equal, _g288.Round))
						{
							if (expression.IndexOf('{') <= -1 || !_g290._g302(expression, equal, _g288.Curly))
								return true;
						}
					}
				}
			}
			// A doubled '<' is stepped over as a shift, and a single '<' counts only when
			// _g290._g313 returns -1 for its position.
			int lt = -1;
			while ((lt = _g1575._g1614(expression, '<', lt + 1)) > 0)
			{
				if (lt < expression.Length - 1)
				{
					if (expression[lt + 1] == '<')
					{
						lt++;
					}
					else
					{
						int ternary = expression.IndexOf('?', lt + 1);
						if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
						{
							if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, lt, _g288.Round))
							{
								if (_g290._g313(expression, lt) == -1)
									return true;
							}
						}
					}
				}
			}
			// '>>' is stepped over, and '=>' and '->' are excluded by the character before;
			// otherwise the same tests apply, with _g290._g314 in place of _g313.
			int gt = -1;
			while ((gt = _g1575._g1614(expression, '>', gt + 1)) > 0)
			{
				if (gt < expression.Length - 1)
				{
					if (expression[gt + 1] == '>')
					{
						gt++;
					}
					else if (expression[gt - 1] != '=' && expression[gt - 1] != '-')
					{
						int ternary = expression.IndexOf('?', gt + 1);
						if (ternary <= -1 || (expression.IndexOf('(') > -1 && _g290._g302(expression, ternary, _g288.Round)))
						{
							if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, gt, _g288.Round))
							{
								if (_g290._g314(expression, gt) == -1)
									return true;
							}
						}
					}
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Detects Boolean member access: a call with a non-empty argument list whose name is in
	/// _booleanMethodNames, or a property named in _booleanPropertyNames. A dot is required, so a
	/// bare Contains(x) is not matched, and x.Equals() fails because its argument list is empty.
	/// </summary>
	private static bool IsBooleanMemberAccess(string expression)
	{
		if (expression.Length == 0)
			return false;

		if (expression.IndexOf('.') == -1)
			return false;

		if (expression.EndsWith(')'))
		{
			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen > -1)
			{
				if (_g290._g292(expression, indexOfMatchingOpenParen, expression.Length - 1).Length > 0)
				{
					ReadOnlySpan<char> beforeOpenParen = expression.AsSpan().Slice(0, indexOfMatchingOpenParen).TrimEnd();
					foreach (string availableMethod in _booleanMethodNames)
					{
						if (_g1575._g1592(beforeOpenParen, beforeOpenParen.Length - 1, "." + availableMethod, false, false))
							return true;
					}
				}
			}
		}
		else
		{
			// For a property such as ctl.Enabled, the text before the last dot is passed to _g135,
			// and a true result rejects the match.
			foreach (string availableProperty in _booleanPropertyNames)
			{
				if (_g1575._g1592(expression, expression.Length - 1, "." + availableProperty, false, false))
				{
					int lastDotIndex = expression.LastIndexOf('.');
					if (!Copyright_LorriVik_g741._g135(expression.Substring(0, lastDotIndex)))
						return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// String counterpart of _g1482: true only for a resolved String type with no generic arguments
	/// and no array suffix.
	/// </summary>
	public static bool _g1487(string expression)
	{
		if (_g144(expression, out string type, out string genericArguments, out string arraySize, false, false) && _g1505(type) == _g335.String && genericArguments.Length == 0 && arraySize.Length == 0)
			return true;
		return false;
	}
	/// <summary>
	/// Recognises String-valued expressions from text alone: string literals through _g1575._g1598,
	/// bare VB constant names, nameof(...) spanning the whole expression, certain My.MyApplication
	/// info properties, VB Strings functions, ControlChars CrLf and NewLine, and the qualified VB
	/// constants.
	/// </summary>
	private static bool IsStringExpression(string expression)
	{
		if (_g1575._g1598(expression))
			return true;
		if (_g1457.Contains(expression))
			return true;
		// nameof counts only when its parenthesis closes at the last character; nameof(x).Length
		// ends elsewhere and is left to other checks.
		if (_g558._g565(expression, "nameof("))
		{
			int openParen = expression.IndexOf('(');
			if (_g290._g295(expression, openParen) == expression.Length - 1)
				return true;
		}

		if (expression.IndexOf('.') > -1)
		{
			// Exact matches only; other My.MyApplication members fall through untyped.
			if (expression.Length > "My.MyApplication".Length && _g558._g565(expression, "My.MyApplication"))
			{
				switch (expression)
				{
					case "My.MyApplication.Application.Info.AssemblyName":
					case "My.MyApplication.Application.Info.CompanyName":
					case "My.MyApplication.Application.Info.Description":
					case "My.MyApplication.Application.Info.ProductName":
					case "My.MyApplication.Application.Info.Copyright":
					case "My.MyApplication.Application.Info.Trademark":
					case "My.MyApplication.Application.Info.DirectoryPath":
					case "My.MyApplication.Application.Info.StackTrace":
					case "My.MyApplication.Application.Info.Title":
						return true;
				}
			}
			if (expression.Length > "Microsoft.VisualBasic.".Length && _g558._g565(expression, "Microsoft.VisualBasic."))
			{
				if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Strings.", false, false))
				{
					// The identifier that _g798._g807 reads from the text after the Strings.
					// prefix is compared with VB string functions.
					// Microsoft.VisualBasic.Strings.Left(s, 2) yields String, while Len is not
					// listed and falls through.
					switch (_g798._g807(expression.Substring("Microsoft.VisualBasic.Strings.".Length), 0))
					{
						case "Left":
						case "Trim":
						case "Right":
						case "RTrim":
						case "LTrim":
						case "LCase":
						case "UCase":
						case "Mid":
							return true;
					}
				}
				else if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.ControlChars.", false, false))
				{
					if (_g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.ControlChars.CrLf") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.ControlChars.NewLine"))
						return true;
				}
				else if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Constants.", false, false))
				{
					// All the VB Constants members listed here yield String, including
					// single-character ones such as vbTab.
					if (_g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbCrLf") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbNewLine") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbLf") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbCr") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbFormFeed") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbBack") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbNullChar") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbTab") || _g558.Copyright_LorriVik_g561(expression, "Microsoft.VisualBasic.Constants.vbVerticalTab"))
						return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Types a dotted member access that returns String, using the name lists: a parameterless call
	/// ending in a string method, string.Format, a call with arguments to a method in
	/// _stringMethodsWithArguments, a string property, or a string method written without
	/// parentheses. A dot is required, so a bare name is not typed here.
	/// </summary>
	public static bool _g1489(string expression)
	{
		if (expression.Length == 0)
			return false;

		if (expression.IndexOf('.') == -1)
			return false;

		// System.Text and System.Drawing.Text are namespaces whose last segment matches the Text
		// property name, so they are excluded before the property test can type them as String.
		if (_g558._g565(expression, "System"))
		{
			if (expression == "System.Text" || expression == "System.Drawing.Text")
				return false;
		}

		if (expression.EndsWith(')'))
		{
			// For name.Trim() the suffix .Trim() matches directly; this test runs before the
			// matching parenthesis is located.
			if (_g558._g567(expression, "()"))
			{
				foreach (string availableMethod in _stringMethodNames)
				{
					if (_g1575._g1592(expression, expression.Length - 1, "." + availableMethod + "()", false, false))
						return true;
				}
			}

			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen > -1)
			{
				// Only non-empty argument lists reach the with-arguments list, so s.Substring(1)
				// is String, while an empty call must already have matched the earlier suffix
				// test.
				if (_g290._g292(expression, indexOfMatchingOpenParen, expression.Length - 1).Length > 0)
				{
					ReadOnlySpan<char> beforeOpenParen = expression.AsSpan().Slice(0, indexOfMatchingOpenParen).TrimEnd();
					if (beforeOpenParen.SequenceEqual("string.Format".AsSpan()))
						return true;
					if (beforeOpenParen.SequenceEqual("String.Format".AsSpan()))
						return true;

					foreach (string availableMethod in _stringMethodsWithArguments)
					{
						if (_g1575._g1592(beforeOpenParen, beforeOpenParen.Length - 1, "." + availableMethod, false, false))
							return true;
					}
				}
			}
		}
		else
		{
			// Property names and method names are both tested as trailing members without
			// parentheses, which covers VB calls such as s.ToUpper. A true _g135 result for the
			// text before the last dot rejects the match.
			foreach (string availableProperty in _stringPropertyNames)
			{
				if (_g1575._g1592(expression, expression.Length - 1, "." + availableProperty, false, false))
				{
					int lastDotIndex = expression.LastIndexOf('.');
					if (!Copyright_LorriVik_g741._g135(expression.Substring(0, lastDotIndex)))
						return true;
				}
			}
			foreach (string availableProperty in _stringMethodNames)
			{
				if (_g1575._g1592(expression, expression.Length - 1, "." + availableProperty, false, false))
				{
					int lastDotIndex = expression.LastIndexOf('.');
					if (!Copyright_LorriVik_g741._g135(expression.Substring(0, lastDotIndex)))
						return true;
				}
			}

			// Environment.NewLine, short or qualified, is String for the .NET languages.
			if (_isDotNetLanguage)
			{
				if (expression == "Environment.NewLine" || expression == "System.Environment.NewLine")
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Integer test on an expression. For the .NET languages a Nullable of an integer type also
	/// counts, through the nullable-aware integer overload, as long as there is no array suffix.
	/// Other languages need a plain integer spelling with no generic arguments and no array suffix.
	/// </summary>
	public static bool _g1490(string expression)
	{
		if (_g144(expression, out string type, out string genericArguments, out string arraySize, false, false))
		{
			if (_isDotNetLanguage)
			{
				if (ElvaLin_g1556(type, genericArguments) && arraySize.Length == 0)
					return true;
			}
			else
			{
				if (Copyright_LorriVik_g1496(type) && genericArguments.Length == 0 && arraySize.Length == 0)
					return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Looks for operators whose result is an integer, and otherwise asks _g962._g967. VB Or and
	/// And give Int when the text before them resolves to an integer type through _g1555, which
	/// calls _g144 again. firstType is set only while it is still None, so the caller's first
	/// finding is kept.
	/// </summary>
	private static bool TryGetNumericType(string expression, bool isQueryExpression, ref _g335 firstType, out _g335 type)
	{
		type = _g335.None;
		if (expression.Length == 0)
			return false;

		// Query expressions skip the operator scans and go straight to _g962._g967.
		if (!isQueryExpression)
		{
			int index = -1;
			while ((index = _g1575._g1617(expression, "Or", index + 1, true)) > -1)
			{
				if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
				{
					if (_g1555(expression.Substring(0, index).TrimEnd()))
					{
						type = _g335.Int;
						if (firstType == _g335.None)
							firstType = type;
						return true;
					}
				}
			}
			index = -1;
			while ((index = _g1575._g1617(expression, "And", index + 1, true)) > -1)
			{
				if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
				{
					if (_g1555(expression.Substring(0, index).TrimEnd()))
					{
						type = _g335.Int;
						if (firstType == _g335.None)
							firstType = type;
						return true;
					}
				}
			}

			index = -1;
			// A backslash that does not pass the _g302 round-bracket test yields Int without
			// checking the operands, so a \ b is Int here even when both operands are Long.
			while ((index = _g1575._g1614(expression, "\\", index + 1, true)) > -1)
			{
				if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
				{
					type = _g335.Int;
					if (firstType == _g335.None)
						firstType = type;
					return true;
				}
			}

			// The IndexOf guards skip the shift scans when the character is absent. A >> or <<
			// counts only when it passes neither the round nor the square bracket test and _g314
			// or _g313 returns -1 for it.
			if (expression.IndexOf('>') > -1)
			{
				index = -1;
				while ((index = _g1575._g1614(expression, ">>", index + 1, true)) > -1)
				{
					if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
					{
						if (expression.IndexOf('[') <= -1 || !_g290._g302(expression, index, _g288.Square))
						{
							if (_g290._g314(expression, index) == -1)
							{
								type = _g335.Int;
								if (firstType == _g335.None)
									firstType = type;
								return true;
							}
						}
					}
				}
			}
			if (expression.IndexOf('<') > -1)
			{
				index = -1;
				while ((index = _g1575._g1614(expression, "<<", index + 1, true)) > -1)
				{
					if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
					{
						if (expression.IndexOf('[') <= -1 || !_g290._g302(expression, index, _g288.Square))
						{
							if (_g290._g313(expression, index) == -1)
							{
								type = _g335.Int;
								if (firstType == _g335.None)
									firstType = type;
								return true;
							}
						}
					}
				}
			}
		}

		// Last step, also taken for query expressions: _g962._g967 supplies the type when it
		// succeeds.
		if (_g962._g967(expression, out type))
		{
			if (firstType == _g335.None)
				firstType = type;
			return true;
		}

		return false;
	}
	/// <summary>
	/// Keeps the widest integer type seen, ranked UnsignedLong, Long, UnsignedInt, Int,
	/// UnsignedShort, Short, Byte, SByte. With biggestType Short and type UnsignedInt the result is
	/// UnsignedInt; with biggestType Byte and type SByte it stays Byte. A None biggestType simply
	/// takes the new type.
	/// </summary>
	private static void UpdateBiggestIntegerType(_g335 type, ref _g335 biggestType)
	{
		if (biggestType == _g335.None)
		{
			biggestType = type;
			return;
		}
		if (biggestType == _g335.UnsignedLong)
			return;
		if (type == _g335.UnsignedLong)
		{
			biggestType = _g335.UnsignedLong;
			return;
		}
		if (biggestType == _g335.Long)
			return;
		if (type == _g335.Long)
		{
			biggestType = _g335.Long;
			return;
		}
		if (biggestType == _g335.UnsignedInt)
			return;
		if (type == _g335.UnsignedInt)
		{
			biggestType = _g335.UnsignedInt;
			return;
		}
		if (biggestType == _g335.Int)
			return;
		if (type == _g335.Int)
		{
			biggestType = _g335.Int;
			return;
		}
		if (biggestType == _g335.UnsignedShort)
			return;
		if (type == _g335.UnsignedShort)
		{
			biggestType = _g335.UnsignedShort;
			return;
		}
		if (biggestType == _g335.Short)
			return;
		if (type == _g335.Short)
		{
			biggestType = _g335.Short;
			return;
		}
		if (biggestType == _g335.Byte)
			return;
		if (type == _g335.Byte)
		{
			biggestType = _g335.Byte;
			return;
		}
		if (type == _g335.SByte)
		{
			biggestType = _g335.SByte;
		}
	}
	/// <summary>
	/// Returns the wider of two types by the same ranking as UpdateBiggestIntegerType: (Int, Long)
	/// gives Long and (Byte, SByte) gives Byte.
	/// </summary>
	public static _g335 _g1493(_g335 type1, _g335 type2)
	{
		if (type1 == _g335.UnsignedLong || type2 == _g335.UnsignedLong)
			return _g335.UnsignedLong;
		if (type1 == _g335.Long || type2 == _g335.Long)
			return _g335.Long;
		if (type1 == _g335.UnsignedInt || type2 == _g335.UnsignedInt)
			return _g335.UnsignedInt;
		if (type1 == _g335.Int || type2 == _g335.Int)
			return _g335.Int;
		if (type1 == _g335.UnsignedShort || type2 == _g335.UnsignedShort)
			return _g335.UnsignedShort;
		if (type1 == _g335.Short || type2 == _g335.Short)
			return _g335.Short;
		if (type1 == _g335.Byte || type2 == _g335.Byte)
			return _g335.Byte;
		if (type1 == _g335.SByte || type2 == _g335.SByte)
			return _g335.SByte;
		// When neither argument is an integer type, for example (Double, Double), the result is
		// Short.
		return _g335.Short;
	}
	/// <summary>
	/// Types a call or property from _knownMethodReturnTypes and _intPropertyNames. Text containing
	/// &lt;, &gt;, =, &amp;&amp;, ||, AndAlso or OrElse is left alone, so x = s.Length is not typed
	/// as Int by its trailing member.
	/// </summary>
	private static bool TryGetMemberReturnType(string expression, out _g335 type)
	{
		type = _g335.None;
		if (expression.Length == 0)
			return false;

		if (expression.EndsWith(')'))
		{
			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen == -1)
				return false;

			string beforeOpenParen = expression.Substring(0, indexOfMatchingOpenParen);
			// Only the text before the final call's parenthesis is matched, so for s.IndexOf(c)
			// the text s.IndexOf is tested against each entry in order.
			if (beforeOpenParen.IndexOf('<') == -1 && beforeOpenParen.IndexOf('>') == -1 && beforeOpenParen.IndexOf('=') == -1 && _g1575._g1614(beforeOpenParen, "&&", 0, true) == -1 && _g1575._g1614(beforeOpenParen, "||", 0, true) == -1 && _g1575._g1617(beforeOpenParen, "AndAlso", 0, true) == -1 && _g1575._g1617(beforeOpenParen, "OrElse", 0, true) == -1)
			{
				foreach (var method in _knownMethodReturnTypes)
				{
					if (method.TryMatch(beforeOpenParen, out type))
						return true;
				}
			}
		}
		else if (expression.IndexOf('<') == -1 && expression.IndexOf('>') == -1 && expression.IndexOf('=') == -1 && _g1575._g1614(expression, "&&", 0, true) == -1 && _g1575._g1614(expression, "||", 0, true) == -1 && _g1575._g1617(expression, "AndAlso", 0, true) == -1 && _g1575._g1617(expression, "OrElse", 0, true) == -1)
		{
			// For s.Length the suffix .Length is found and the prefix s is passed to _g135; a
			// false result makes the type Int.
			foreach (string property in _intPropertyNames)
			{
				if (_g558._g567(expression, "." + property) && !Copyright_LorriVik_g741._g135(expression.Substring(0, expression.Length - ("." + property).Length)))
				{
					type = _g335.Int;
					return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Same tests as TryGetMemberReturnType, plus any expression ending in .Value; the resolved
	/// type itself is discarded.
	/// </summary>
	public static bool _g1495(string expression)
	{
		if (TryGetMemberReturnType(expression, out _g335 type))
			return true;

		if (_g558._g567(expression, ".Value"))
			return true;

		return false;
	}
	/// <summary>
	/// Integer test on a type spelling. Spellings ending in &gt;, ] or ) are rejected first, so
	/// generic, array and call text is never looked up.
	/// </summary>
	public static bool Copyright_LorriVik_g1496(string typeName)
	{
		if (typeName.EndsWith('>') || typeName.EndsWith(']'))
			return false;
		if (typeName.EndsWith(')'))
			return false;
		return Copyright_LorriVik_g1496(_g1505(typeName));
	}
	/// <summary>
	/// Also returns the _g335, or None when it is not one of the eight integer values.
	/// </summary>
	public static bool Copyright_LorriVik_g1496(string typeName, out _g335 type)
	{
		_g335 vbType = _g1505(typeName);
		if (Copyright_LorriVik_g1496(vbType))
		{
			type = vbType;
			return true;
		}

		type = _g335.None;
		return false;
	}
	/// <summary>
	/// The eight integer types; Char, IntPtr and UIntPtr are not included.
	/// </summary>
	public static bool Copyright_LorriVik_g1496(_g335 type)
	{
		if (type == _g335.Byte)
			return true;
		if (type == _g335.SByte)
			return true;
		if (type == _g335.Short)
			return true;
		if (type == _g335.UnsignedShort)
			return true;
		if (type == _g335.Int)
			return true;
		if (type == _g335.UnsignedInt)
			return true;
		if (type == _g335.Long)
			return true;
		if (type == _g335.UnsignedLong)
			return true;
		return false;
	}
	/// <summary>
	/// The four types narrower than Int. _g144 uses this to report Int for a unary +, - or ~
	/// applied to such a value, so -b with b declared Byte is spelled as Int.
	/// </summary>
	private static bool IsSmallIntegerType(_g335 type)
	{
		if (type == _g335.Short)
			return true;
		if (type == _g335.Byte)
			return true;
		if (type == _g335.SByte)
			return true;
		if (type == _g335.UnsignedShort)
			return true;
		return false;
	}
	private static bool IsSmallIntegerType(string typeName)
	{
		return IsSmallIntegerType(_g1505(typeName));
	}
	/// <summary>
	/// Maps a language spelling to its System name through _g1505, for example Integer to
	/// System.Int32 when the VB source table holds it. Empty, generic, array, call and unknown
	/// spellings give an empty string.
	/// </summary>
	public static string _g1498(string typeName)
	{
		if (typeName.Length == 0)
			return "";
		if (typeName.EndsWith(')'))
			return "";
		if (typeName.EndsWith('>') || typeName.EndsWith(']'))
			return "";

		switch (_g1505(typeName))
		{
			case _g335.String:
				return "System.String";
			case _g335.Boolean:
				return "System.Boolean";
			case _g335.Byte:
				return "System.Byte";
			case _g335.Char:
				return "System.Char";
			case _g335.Date:
				return "System.DateTime";
			case _g335.Decimal:
				return "System.Decimal";
			case _g335.Double:
				return "System.Double";
			case _g335.Float:
				return "System.Single";
			case _g335.Int:
				return "System.Int32";
			case _g335.Long:
				return "System.Int64";
			case _g335.Object:
				return "System.Object";
			case _g335.SByte:
				return "System.SByte";
			case _g335.Short:
				return "System.Int16";
			case _g335.UnsignedInt:
				return "System.UInt32";
			case _g335.UnsignedLong:
				return "System.UInt64";
			case _g335.UnsignedShort:
				return "System.UInt16";
			case _g335.IntPtr:
				return "System.IntPtr";
			case _g335.UIntPtr:
				return "System.UIntPtr";
		}
		return "";
	}
	private static bool IsNativeIntegerSupported
	{
		get
		{
			return true;
		}
	}
	public static bool _g1500(string typeName)
	{
		return _g1500(_g1505(typeName));
	}
	/// <summary>
	/// Numeric types: the eight integers plus Double, Float and Decimal. Char, Boolean, IntPtr and
	/// UIntPtr are excluded.
	/// </summary>
	public static bool _g1500(_g335 type)
	{
		if (type == _g335.Byte)
			return true;
		if (type == _g335.SByte)
			return true;
		if (type == _g335.Short)
			return true;
		if (type == _g335.UnsignedShort)
			return true;
		if (type == _g335.Int)
			return true;
		if (type == _g335.UnsignedInt)
			return true;
		if (type == _g335.Long)
			return true;
		if (type == _g335.UnsignedLong)
			return true;
		if (type == _g335.Double)
			return true;
		if (type == _g335.Float)
			return true;
		if (type == _g335.Decimal)
			return true;
		return false;
	}
	/// <summary>
	/// The unsigned set as this file uses it: Byte, UnsignedShort, UnsignedInt and UnsignedLong.
	/// SByte is not included.
	/// </summary>
	public static bool Copyright_LorriVik_g1501(string typeName)
	{
		_g335 vbType = _g1505(typeName);
		if (vbType == _g335.Byte || vbType == _g335.UnsignedInt || vbType == _g335.UnsignedShort || vbType == _g335.UnsignedLong)
			return true;
		return false;
	}
	public static bool Copyright_LorriVik_g1501(_g335 type)
	{
		if (type == _g335.Byte || type == _g335.UnsignedInt || type == _g335.UnsignedShort || type == _g335.UnsignedLong)
			return true;
		return false;
	}
	/// <summary>
	/// Signed integer set: SByte, Short, Int and Long.
	/// </summary>
	public static bool _g1502(_g335 type)
	{
		if (type == _g335.Int)
			return true;
		if (type == _g335.Long)
			return true;
		if (type == _g335.Short)
			return true;
		if (type == _g335.SByte)
			return true;
		return false;
	}
	/// <summary>
	/// True for any spelling that _g1505 recognises, after rejecting generic, array and call forms.
	/// </summary>
	public static bool _g1503(string typeName)
	{
		if (typeName.EndsWith('>') || typeName.EndsWith(']'))
			return false;
		if (typeName.EndsWith(')'))
			return false;
		return _g1505(typeName) != _g335.None;
	}
	public static bool _g1504(string typeName)
	{
		return _g1504(_g1505(typeName));
	}
	/// <summary>
	/// Integers plus Double, Float, Decimal, Char, Boolean, IntPtr, UIntPtr and Date; String and
	/// Object are excluded.
	/// </summary>
	public static bool _g1504(_g335 type)
	{
		if (Copyright_LorriVik_g1496(type))
			return true;
		if (type == _g335.Double)
			return true;
		if (type == _g335.Float)
			return true;
		if (type == _g335.Decimal)
			return true;
		if (type == _g335.Char)
			return true;
		if (type == _g335.Boolean)
			return true;
		if (type == _g335.IntPtr)
			return true;
		if (type == _g335.UIntPtr)
			return true;
		if (type == _g335.Date)
			return true;
		return false;
	}
	/// <summary>
	/// Main lookup from spelling to _g335. Only _vbSourceTypes and _csharpTargetTypes are searched,
	/// in that order, with the dictionaries' case-sensitive default comparer. Empty, call, generic
	/// and array spellings give None without a lookup.
	/// </summary>
	public static _g335 _g1505(string typeName)
	{
		if (typeName.Length == 0)
			return _g335.None;
		if (typeName.EndsWith(')'))
			return _g335.None;
		if (typeName.EndsWith('>') || typeName.EndsWith(']'))
			return _g335.None;

		_g335 foundType;
		if (_vbSourceTypes.TryGetValue(typeName, out foundType))
		{
			return foundType;
		}
		else if (_csharpTargetTypes.TryGetValue(typeName, out foundType))
		{
			return foundType;
		}
		return _g335.None;
	}
	/// <summary>
	/// Looks up _systemTypeNames only, so System.Int32 gives Int and int gives None.
	/// </summary>
	public static _g335 ElvaLin_g1506(string typeName)
	{
		if (typeName.Length == 0)
			return _g335.None;

		_g335 foundType;
		if (_systemTypeNames.TryGetValue(typeName, out foundType))
		{
			return foundType;
		}
		return _g335.None;
	}
	/// <summary>
	/// A fixed list of C#-style spellings, independent of the language tables. The decimal, string,
	/// object and DateTime names are not in it and return false.
	/// </summary>
	public static bool _g1507(string typeName)
	{
		switch (typeName)
		{
			case "int":
			case "Int32":
			case "System.Int32":
				return true;
			case "Int64":
			case "System.Int64":
			case "long":
				return true;
			case "short":
			case "Int16":
			case "System.Int16":
				return true;
			case "byte":
			case "Byte":
			case "System.Byte":
				return true;
			case "sbyte":
			case "SByte":
			case "System.SByte":
				return true;
			case "double":
			case "Double":
			case "System.Double":
				return true;
			case "float":
			case "Single":
			case "System.Single":
				return true;
			case "char":
			case "Char":
			case "System.Char":
				return true;
			case "bool":
			case "Boolean":
			case "System.Boolean":
				return true;
			case "uint":
			case "UInt32":
			case "System.UInt32":
				return true;
			case "ulong":
			case "UInt64":
			case "System.UInt64":
				return true;
			case "UInt16":
			case "ushort":
			case "System.UInt16":
				return true;
		}

		return false;
	}
	/// <summary>
	/// Spells a _g335 for _g53._g79, the language _g144 uses when forTargetLanguage is true.
	/// </summary>
	public static string _g1508(_g335 type)
	{
		return GetTypeName(type, _g53._g79);
	}
	/// <summary>
	/// Spells a _g335 for _g53._g78, the language _g144 uses for source lookups. TryGetCastType and
	/// TryGetQueryExpressionType spell their results this way.
	/// </summary>
	public static string _g1509(_g335 type)
	{
		return GetTypeName(type, _g53._g78);
	}
	/// <summary>
	/// Spells a _g335 for a _g52 language; a language without its own case falls through to the
	/// C#-style spelling. Long is long long for CPlusCode, Decimal is java.math.BigDecimal for
	/// JavaCode, and IntPtr and UIntPtr keep their System names in every language. None and any
	/// unlisted value give an empty string.
	/// </summary>
	private static string GetTypeName(_g335 type, _g52 language)
	{
		switch (type)
		{
			case _g335.Int:
				if (language == _g52.VisualBasic)
					return "Integer";
				return "int";
			case _g335.Long:
				if (language == _g52.VisualBasic)
					return "Long";
				if (language == _g52.CPlusCode)
					return "long long";
				return "long";
			case _g335.Short:
				if (language == _g52.VisualBasic)
					return "Short";
				return "short";
			case _g335.Byte:
				if (language == _g52.VisualBasic)
					return "Byte";
				if (language == _g52.JavaCode)
					return "byte";
				if (language == _g52.CPlusCode)
					return "unsigned char";
				return "byte";
			case _g335.SByte:
				if (language == _g52.VisualBasic)
					return "SByte";
				if (language == _g52.JavaCode)
					return "sbyte";
				if (language == _g52.CPlusCode)
					return "signed char";
				return "sbyte";
			case _g335.Double:
				if (language == _g52.VisualBasic)
					return "Double";
				return "double";
			case _g335.Float:
				if (language == _g52.VisualBasic)
					return "Single";
				return "float";
			case _g335.Decimal:
				if (language == _g52.VisualBasic || language == _g52.CPlusCode)
					return "Decimal";
				if (language == _g52.JavaCode)
					return "java.math.BigDecimal";
				return "decimal";
			case _g335.Char:
				if (language == _g52.VisualBasic)
					return "Char";
				if (language == _g52.CPlusCode)
					return "wchar_t";
				return "char";
			case _g335.String:
				if (language == _g52.CSharpCode)
					return "string";
				if (language == _g52.CPlusCode)
					return "std::wstring";
				// The Python spelling depends on another _g53 flag: str when it is set, String
				// otherwise.
				if (language == _g52.PythonCode)
				{
					if (_g53.ElvaLin_g61)
						return "str";
					return "String";
				}
				if (language == _g52.FooCode)
					return "string";
				return "String";
			case _g335.Boolean:
				if (language == _g52.VisualBasic)
					return "Boolean";
				if (language == _g52.JavaCode)
					return "boolean";
				return "bool";
			case _g335.Date:
				if (language == _g52.JavaCode)
					return "java.time.LocalDateTime";
				if (language == _g52.CSharpCode)
					return "System.DateTime";
				if (language == _g52.VisualBasic)
					return "System.DateTime";
				return "DateTime";
			case _g335.Object:
				if (language == _g52.CSharpCode)
					return "object";
				if (language == _g52.PythonCode)
					return "object";
				return "Object";
			case _g335.UnsignedInt:
				if (language == _g52.VisualBasic)
					return "UInteger";
				if (language == _g52.JavaCode)
					return "uint";
				if (language == _g52.CPlusCode)
					return "unsigned int";
				return "uint";
			case _g335.UnsignedLong:
				if (language == _g52.VisualBasic)
					return "ULong";
				if (language == _g52.JavaCode)
					return "ulong";
				if (language == _g52.CPlusCode)
					return "unsigned long long";
				return "ulong";
			case _g335.UnsignedShort:
				if (language == _g52.VisualBasic)
					return "UShort";
				if (language == _g52.JavaCode)
					return "ushort";
				if (language == _g52.CPlusCode)
					return "unsigned short";
				return "ushort";
			case _g335.IntPtr:
				return "System.IntPtr";
			case _g335.UIntPtr:
				return "System.UIntPtr";
		}

		return "";
	}
	/// <summary>
	/// Fallback when _g962._g965 accepts a numeric literal without naming its type. A literal
	/// passing the first _g962 test, or containing '.', is Double. The remaining tests compare
	/// values from _g962 helpers in a fixed order, giving Double, then UnsignedLong, then Long, and
	/// Int when none applies.
	/// </summary>
	private static _g335 GetNumericLiteralType(string literal)
	{
		if (_g962.ElvaLin_g966(literal))
		{
			return _g335.Double;
		}

		if (literal.IndexOf('.') > -1)
		{
			return _g335.Double;
		}

		if (_g962._g993(literal) > _g962._g992(literal))
		{
			return _g335.Double;
		}
		else if (_g962._g992(literal) > 0 && _g962.ElvaLin_g991(literal) == 0)
		{
			return _g335.UnsignedLong;
		}
		else if (_g962.ElvaLin_g991(literal) > _g962._g989(literal))
		{
			return _g335.Long;
		}

		return _g335.Int;
	}
	/// <summary>
	/// Returns just the type spelling from _g144, or an empty string when it fails; the generic
	/// arguments and the array suffix are dropped.
	/// </summary>
	public static string _g1150(string expression, bool restrictedLookup = false)
	{
		if (_g144(expression, out string type, out _, out _, restrictedLookup, false))
			return type;
		return "";
	}
	/// <summary>
	/// Like _g1513 but rejects array results: an expression typed int with an array suffix gives
	/// None here.
	/// </summary>
	public static _g335 _g1512(string expression)
	{
		if (expression.Length == 0)
			return _g335.None;
		if (_g144(expression, out string type, out _, out string arraySize, false, false))
		{
			if (arraySize.Length == 0)
				return _g1505(type);
		}
		return _g335.None;
	}
	/// <summary>
	/// Keeps arrays: an int array still gives Int, since _g1150 returns the element spelling
	/// without the suffix.
	/// </summary>
	public static _g335 _g1513(string expression)
	{
		return _g1505(_g1150(expression, false));
	}
	/// <summary>
	/// Final checks in _g144 after every lookup has failed: Boolean member access, String member
	/// access, known method and property return types, and then a parameterless call accepted by
	/// _g753, which is typed Object.
	/// </summary>
	private static _g335 GetSelfEvaluatingType(string expression)
	{
		if (expression.Length == 0)
			return _g335.None;

		if (IsBooleanMemberAccess(expression))
		{
			return _g335.Boolean;
		}
		if (_g1489(expression))
		{
			return _g335.String;
		}
		if (TryGetMemberReturnType(expression, out _g335 type))
		{
			return type;
		}
		// The call must end in () and pass the _g753 test before Object is reported.
		if (expression.IndexOf('(') > -1 && _g558._g567(expression, "()") && Copyright_LorriVik_g741._g753(expression))
		{
			return _g335.Object;
		}

		return _g335.None;
	}
	/// <summary>
	/// Intrinsic typing from text, which _g144 tries before any variable lookup and caches in
	/// _expressionTypeCache. Boolean is tested first, so a = b is Boolean even when both sides are
	/// numbers. String, Char and the numeric forms follow, then qualified constants and math calls,
	/// then VB helper calls.
	/// </summary>
	private static _g335 GetLiteralOrIntrinsicType(string expression, bool isQueryExpression)
	{
		if (IsBooleanExpression(expression, isQueryExpression))
		{
			return _g335.Boolean;
		}
		if (IsStringExpression(expression))
		{
			return _g335.String;
		}
		if (IsCharExpression(expression))
		{
			return _g335.Char;
		}

		// TryGetNumericType writes the first type it finds into firstType, and that value is
		// returned rather than the out parameter.
		_g335 firstType = _g335.None;
		if (TryGetNumericType(expression, isQueryExpression, ref firstType, out _))
		{
			return firstType;
		}
		// A literal that _g962 accepts is typed by the kind _g962 reports, or by
		// GetNumericLiteralType when it reports None.
		if (_g962._g965(expression, out _g335 literalType))
		{
			if (literalType != _g335.None)
				return literalType;
			return GetNumericLiteralType(expression);
		}
		// IntPtr.Zero and UIntPtr.Zero, short or qualified, give the native integer types.
		if (IsNativeIntegerSupported && expression.IndexOf('.') > 0 && _g558._g567(expression, ".Zero"))
		{
			if (expression == "IntPtr.Zero" || expression == "System.IntPtr.Zero")
				return _g335.IntPtr;
			if (expression == "UIntPtr.Zero" || expression == "System.UIntPtr.Zero")
				return _g335.UIntPtr;
		}
		// Qualified static members. double.E and Double.Pi are Double; the comparison is exact, so
		// double.PI does not match here. A call to a method in the floating-point set gives Double
		// or Float according to the qualifier. The decimal constants One, Zero and MinusOne give
		// Decimal, and the integer qualifiers accept only their signed or unsigned method sets.
		if (expression.IndexOf('.') > -1)
		{
			foreach (var type in _doubleTypeNames)
			{
				if (_g558._g565(expression, type + "."))
				{
					if (expression == type + ".E" || expression == type + ".Pi")
						return _g335.Double;
					if (expression.IndexOf('(') > -1 && expression.EndsWith(')'))
					{
						foreach (var method in _floatingPointMathMethods)
						{
							if (_g558._g565(expression, type + "." + method + "("))
								return _g335.Double;
						}
					}
				}
			}
			foreach (var type in _floatTypeNames)
			{
				if (_g558._g565(expression, type + "."))
				{
					if (expression == type + ".E" || expression == type + ".Pi")
						return _g335.Float;
					if (expression.IndexOf('(') > -1 && expression.EndsWith(')'))
					{
						foreach (var method in _floatingPointMathMethods)
						{
							if (_g558._g565(expression, type + "." + method + "("))
								return _g335.Float;
						}
					}
				}
			}
			foreach (var type in _decimalTypeNames)
			{
				if (_g558._g565(expression, type + "."))
				{
					if (expression == type + ".One" || expression == type + ".Zero" || expression == type + ".MinusOne")
						return _g335.Decimal;
					if (expression.IndexOf('(') > -1 && expression.EndsWith(')'))
					{
						foreach (var method in _decimalMathMethods)
						{
							if (_g558._g565(expression, type + "." + method + "("))
								return _g335.Decimal;
						}
					}
				}
			}
			// The sbyte, short, int and long qualifiers use _signedIntegerMathMethods, and the
			// expression must end with ')' for the match to count.
			foreach (var type in _sbyteTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _signedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.SByte;
					}
				}
			}
			foreach (var type in _shortTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _signedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.Short;
					}
				}
			}
			foreach (var type in _intTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _signedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.Int;
					}
				}
			}
			foreach (var type in _longTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _signedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.Long;
					}
				}
			}
			// The byte, ushort, uint and ulong qualifiers use _unsignedIntegerMathMethods, so
			// byte.Max(a, b) gives Byte.
			foreach (var type in _byteTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _unsignedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.Byte;
					}
				}
			}
			foreach (var type in _ushortTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _unsignedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.UnsignedShort;
					}
				}
			}
			foreach (var type in _uintTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _unsignedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.UnsignedInt;
					}
				}
			}
			foreach (var type in _ulongTypeNames)
			{
				if (_g558._g565(expression, type + ".") && expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					foreach (var method in _unsignedIntegerMathMethods)
					{
						if (_g558._g565(expression, type + "." + method + "("))
							return _g335.UnsignedLong;
					}
				}
			}
		}
		// Math rules for the .NET languages only. E and PI are Double. A method in
		// _mathMethodsReturningArgumentType takes the type of its first argument through _g1513,
		// once the first '(' is shown to close at the last character. Math.Round(x) with x
		// declared Decimal gives Decimal.
		if (_isDotNetLanguage && expression.IndexOf('.') > -1 && (_g558._g565(expression, "Math.") || _g558._g565(expression, "System.Math.")))
		{
			if (expression == "Math.E" || expression == "System.Math.E" || expression == "Math.PI" || expression == "System.Math.PI")
				return _g335.Double;
			if (expression.IndexOf('(') > -1 && expression.EndsWith(')'))
			{
				foreach (var method in _mathMethodsReturningArgumentType)
				{
					if (_g558._g565(expression, "Math." + method + "(") || _g558._g565(expression, "System.Math." + method + "("))
					{
						int indexOfOpenParen = expression.IndexOf('(');
						int indexOfCloseParen = _g290._g295(expression, indexOfOpenParen);
						if (indexOfCloseParen == expression.Length - 1)
						{
							string parameters = _g290._g292(expression, indexOfOpenParen, indexOfCloseParen);
							if (parameters.Length > 0)
							{
								// Only the first comma-separated argument is typed; an argument
								// that _g1513 cannot type gives None.
								return _g1513(_g1575.Copyright_LorriVik_g1611(parameters, ',', false)[0]);
							}
						}
					}
				}
			}
		}

		// MathF is tested for every language. Its constants and most calls give Float, Sign and
		// ILogB give Int, and SinCos gives None because it returns a pair of values.
		if (expression.IndexOf('.') > -1)
		{
			if (_g558._g565(expression, "MathF.") || _g558._g565(expression, "System.MathF."))
			{
				if (expression == "MathF.E" || expression == "System.MathF.E" || expression == "MathF.PI" || expression == "System.MathF.PI")
					return _g335.Float;
				if (expression.IndexOf('(') > -1 && expression.EndsWith(')'))
				{
					if (_g558._g565(expression, "MathF.Sign(") || _g558._g565(expression, "System.MathF.Sign("))
						return _g335.Int;
					if (_g558._g565(expression, "MathF.ILogB(") || _g558._g565(expression, "System.MathF.ILogB("))
						return _g335.Int;
					if (_g558._g565(expression, "MathF.SinCos(") || _g558._g565(expression, "System.MathF.SinCos("))
						return _g335.None;

					return _g335.Float;
				}
			}
		}

		// Calls into VB runtime and helper classes; each must be a single call whose '(' closes at
		// the last character.
		if (expression.IndexOf('(') > -1 && expression.IndexOf('.') > -1 && expression.EndsWith(')'))
		{
			if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Interaction.GetObject(", false, false))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
					return _g335.Object;
			}
			else if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.DateAndTime.DateAdd(", false, false))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
					return _g335.Date;
			}
			else if (_g558._g565(expression, HelperClasses.NumericHelperClassName + ".Val("))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
				{
					// Val gives Int when its argument is typed Char, and Double otherwise.
					if (_g1513(_g290._g292(expression, indexOfOpenParen, expression.Length - 1)) == _g335.Char)
						return _g335.Int;
					return _g335.Double;
				}
			}
			else if (_g558._g565(expression, HelperClasses.DateHelperClassName + ".DateDiff("))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
					return _g335.Long;
			}
			else if (_g558._g565(expression, HelperClasses.VBStringsClassName))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
				{
					if (_g558._g565(expression, HelperClasses.VBStringsClassName + ".Right(") || _g558._g565(expression, HelperClasses.VBStringsClassName + ".Left(") || _g558._g565(expression, HelperClasses.VBStringsClassName + ".Mid(") || _g558._g565(expression, HelperClasses.VBStringsClassName + ".Replace("))
						return _g335.String;
				}
			}
			else if (Options.Copyright_LorriVik_g2561._g2623 && _g558._g565(expression, HelperClasses.VBCastingClassName))
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
				{
					// Calls to the casting helper class are typed only when the Options flag
					// tested above is set.
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CDbl("))
						return _g335.Double;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CSng("))
						return _g335.Float;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CShort("))
						return _g335.Short;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CInt("))
						return _g335.Int;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CLng("))
						return _g335.Long;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CUShort("))
						return _g335.UnsignedShort;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CUInt("))
						return _g335.UnsignedInt;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CULng("))
						return _g335.UnsignedLong;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CByte("))
						return _g335.Byte;
					if (_g558._g565(expression, HelperClasses.VBCastingClassName + ".CSByte("))
						return _g335.SByte;
				}
			}
		}

		return _g335.None;
	}
	/// <summary>
	/// Clears the four per-mode lookup caches of _g144. _expressionTypeCache keeps its entries, so
	/// intrinsic results from earlier calls stay in effect.
	/// </summary>
	public static void _g114()
	{
		_sourceRestrictedCache.Clear();
		_targetRestrictedCache.Clear();
		_sourceCache.Clear();
		_targetCache.Clear();
	}
	/// <summary>
	/// Central type inference. It returns true with a type spelling, generic argument text and an
	/// array suffix, or false with all three empty. The steps run in a fixed order and the first
	/// that succeeds decides: caches, unary prefixes, default(...), casts, new, array initializers,
	/// If and IIf, type objects, intrinsic text, ?? and ?:, arithmetic, queries, LINQ conversions,
	/// DataTable access, symbol-table lookups, and GetSelfEvaluatingType. Several steps call _g144
	/// again on sub-expressions.
	/// </summary>
	public static bool _g144(string expression, out string type, out string genericArguments, out string arraySize, bool restrictedLookup = false, bool forTargetLanguage = false)
	{
		// The outputs start empty, so every false return leaves empty strings, which callers test
		// by Length.
		type = "";
		genericArguments = "";
		arraySize = "";

		// Null, empty and whitespace-only input fails without touching the caches.
		if (expression == null)
			return false;
		expression = expression.Trim();
		if (expression.Length == 0)
			return false;

		// The trimmed text before unwrapping is the cache key, so (x) and x are cached under
		// separate keys.
		string original = expression;

		_g52 language;
		// When AppCore._g28 is false only the source language is served, and a target-language
		// request fails at once.
		if (AppCore._g28)
		{
			if (forTargetLanguage)
				language = _g53._g79;
			else
				language = _g53._g78;
		}
		else
		{
			language = _g53._g78;
			if (forTargetLanguage)
				return false;
		}

		bool knownWithoutIntrinsicType;
		// The intrinsic cache is bypassed when the _g747 flag is set. A stored non-None type is
		// spelled in the current language and returned at once. A stored None only marks the
		// intrinsic checks as already failed for this text.
		if (!Copyright_LorriVik_g741._g747 && _expressionTypeCache.TryGetValue(original, out _g335 cachedType))
		{
			if (cachedType != _g335.None)
			{
				type = GetTypeName(cachedType, language);
				return true;
			}
			knownWithoutIntrinsicType = true;
		}
		else
		{
			knownWithoutIntrinsicType = false;
		}

		// Picks one of the four result caches by restrictedLookup and forTargetLanguage, so the
		// same text may resolve differently in each mode.
		Dictionary<string, _g359> cache;
		if (forTargetLanguage)
		{
			if (restrictedLookup)
				cache = _targetRestrictedCache;
			else
				cache = _targetCache;
		}
		else if (restrictedLookup)
			cache = _sourceRestrictedCache;
		else
			cache = _sourceCache;

		// A cached null means an earlier full attempt failed, so false is returned without
		// recomputing.
		if (cache.TryGetValue(original, out _g359 variableInfo))
		{
			if (variableInfo == null)
				return false;
			type = variableInfo._g339;
			genericArguments = variableInfo._g340;
			arraySize = variableInfo._g360;
			return true;
		}

		RemoveEnclosingParentheses(ref expression);
		if (expression.Length == 0)
			return false;

		// Text equal to _g810._g853 is recorded as a failure.
		if (expression == _g810._g853)
		{
			cache.TryAdd(original, null);
			return false;
		}

		bool viaMinusOrPlus_orTwosComplementNotOperator = false;
		// Handles a whole expression of the form !(...) or ~(...). When the text before the final
		// matching '(' is the single character !, the type is Boolean; when it is ~, the type is
		// Int. These answers are not cached.
		if (expression.EndsWith(')'))
		{
			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen > 0)
			{
				ReadOnlySpan<char> beforeOpenParen = expression.AsSpan().Slice(0, indexOfMatchingOpenParen).TrimEnd();
				if (beforeOpenParen.Length == 1)
				{
					if (beforeOpenParen.SequenceEqual("!".AsSpan()))
					{
						type = GetTypeName(_g335.Boolean, language);
						return true;
					}
					if (beforeOpenParen.SequenceEqual("~".AsSpan()))
					{
						type = GetTypeName(_g335.Int, language);
						return true;
					}
				}
			}
		}

		// Strips one unary prefix. ++ and -- are dropped without setting the flag, so the operand
		// keeps its type. A single +, - or ~ sets viaMinusOrPlus_orTwosComplementNotOperator,
		// which later turns a small integer result into Int, and unwraps parentheses again. Not is
		// dropped and unwrapped without setting the flag, so a Short operand stays Short.
		if (expression[0] == '+')
		{
			if (_g558._g565(expression, "++"))
			{
				expression = expression.Substring(2).TrimStart();
			}
			else
			{
				expression = expression.Substring(1).TrimStart();
				if (expression.Length == 0)
					return false;
				viaMinusOrPlus_orTwosComplementNotOperator = true;
				RemoveEnclosingParentheses(ref expression);
			}
		}
		else if (expression[0] == '-')
		{
			if (_g558._g565(expression, "--"))
			{
				expression = expression.Substring(2).TrimStart();
			}
			else
			{
				expression = expression.Substring(1).TrimStart();
				if (expression.Length == 0)
					return false;
				viaMinusOrPlus_orTwosComplementNotOperator = true;
				RemoveEnclosingParentheses(ref expression);
			}
		}
		else if (expression[0] == '~')
		{
			expression = expression.Substring(1).TrimStart();
			if (expression.Length == 0)
				return false;
			viaMinusOrPlus_orTwosComplementNotOperator = true;
			RemoveEnclosingParentheses(ref expression);
		}
		else if (_g1575.Copyright_LorriVik_g1591(expression, 0, "Not", false, true))
		{
			expression = expression.Substring("Not".Length).TrimStart();
			RemoveEnclosingParentheses(ref expression);
			if (expression.Length == 0)
				return false;
		}

		// default(T) takes its type from the text inside the parentheses, parsed by _g1208; this
		// result is not cached.
		if (expression.IndexOf('(') > -1 && _g558._g565(expression, "default("))
		{
			int indexOfOpenParen = expression.IndexOf('(');
			string casted = _g290._g292(expression, indexOfOpenParen);
			if (casted.Length > 0)
			{
				_g1208.Copyright_LorriVik_g1251(casted, out type, out genericArguments, out arraySize);
				return true;
			}
		}

		// The structural forms come next, and each caches its result: a cast, a new expression
		// (but not an anonymous new {), an array initializer, an If or IIf call, and a type-object
		// expression. Of these, only the cast branch applies the small-integer widening.
		if (TryGetCastType(expression, out type, out genericArguments, out arraySize))
		{
			if (genericArguments.Length == 0 && arraySize.Length == 0)
			{
				if (viaMinusOrPlus_orTwosComplementNotOperator && IsSmallIntegerType(type))
					type = GetTypeName(_g335.Int, language);
			}
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}
		else if (_g558._g565(expression, "new ") && !_g558._g565(expression, "new {") && TryGetNewObjectType(expression, out type, out genericArguments, out arraySize))
		{
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}
		else if (TryGetArrayInitializerType(expression, language, out type, out genericArguments, out arraySize))
		{
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}
		else if (expression.IndexOf('(') > -1 && TryGetIifType(expression, language, out type, out genericArguments, out arraySize))
		{
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}

		else if (TryGetTypeObjectType(expression, out type))
		{
			cache.TryAdd(original, new _g359(type, "", ""));
			return true;
		}

		// isNullCondAssign is set when the text before the final call's '(', ignoring leading !
		// and spaces, equals what _g1208._g1272 returns for that position. When it is set, the ?
		// and arithmetic branches below are skipped.
		bool isNullCondAssign = false;
		if (expression.EndsWith(')'))
		{
			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen > 0)
			{
				string beforeOpenParen = expression.Substring(0, indexOfMatchingOpenParen).TrimEnd();
				if (beforeOpenParen.Length > 0 && beforeOpenParen.TrimStart(new char[] { '!', ' ' }) == _g1208._g1272(expression, indexOfMatchingOpenParen, ElvaLin_g1206.None))
				{
					isNullCondAssign = true;
				}
			}
		}
		// A query expression starts with from or aggregate. It changes how IsBooleanExpression and
		// TryGetNumericType scan operators, and it routes the text to TryGetQueryExpressionType.
		bool isQueryExpression = _g1575.Copyright_LorriVik_g1591(expression, 0, "from ", false, false) || _g1575.Copyright_LorriVik_g1591(expression, 0, "aggregate ", false, false);
		// Intrinsic typing runs once per text: its result, None included, goes into
		// _expressionTypeCache so later calls skip this step.
		if (!knownWithoutIntrinsicType)
		{
			_g335 vbType = GetLiteralOrIntrinsicType(expression, isQueryExpression);
			if (vbType != _g335.None)
			{
				if (viaMinusOrPlus_orTwosComplementNotOperator && IsSmallIntegerType(vbType))
					type = GetTypeName(_g335.Int, language);
				else
					type = GetTypeName(vbType, language);
				_expressionTypeCache.TryAdd(original, vbType);
				return true;
			}
			_expressionTypeCache.TryAdd(original, vbType);
		}

		// A '?' outside query and null-conditional forms is tried as ?? first, then as a ternary.
		// An unresolvable ternary is cached as a failure and ends the lookup, skipping the
		// symbol-table steps.
		if (!isQueryExpression && !isNullCondAssign && expression.IndexOf('?') > -1)
		{
			if (TryGetNullCoalescingType(expression, out type, out genericArguments, out arraySize))
			{
				cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
				return true;
			}
			else if (TryGetTernaryType(expression, out type, out genericArguments, out arraySize, out bool unresolvable))
			{
				cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
				return true;
			}
			else if (unresolvable)
			{
				cache.TryAdd(original, null);
				return false;
			}
		}

		// Starts true when _g1575._g1614 finds no '='; TryGetMathExpressionType sets it false once
		// it splits on an operator. It is read near the end of the chain below, after the
		// symbol-table lookups.
		bool noMathOperators = _g1575._g1614(expression, '=', 0) == -1;

		if (!isQueryExpression && !isNullCondAssign && TryGetMathExpressionType(expression, language, ref noMathOperators, out type, out genericArguments, out arraySize, restrictedLookup))
		{
			// Arithmetic results are stored with empty generic and array parts.
			cache.TryAdd(original, new _g359(type, "", ""));
			return true;
		}
		else if (isQueryExpression && TryGetQueryExpressionType(expression, out type, out genericArguments, out arraySize))
		{
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}

		else if (expression.IndexOf('.') > -1 && TryGetLinqConversionType(expression, language, out type, out genericArguments, out arraySize))
		{
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}

		else if (TryGetDataTableElementType(expression, language, out string value))
		{
			type = value;
			cache.TryAdd(original, new _g359(type, "", ""));
			return true;
		}

		else if (forTargetLanguage && _g2820._g2018._g1152(expression, out type, out genericArguments, out arraySize) || !forTargetLanguage && _g2820._g2018._g144(expression, out type, out genericArguments, out arraySize))
		{
			// Symbol-table lookup on _g2820._g2018, through _g1152 for the target language and
			// _g144 for the source. Its result also gets the small-integer widening.
			if (genericArguments.Length == 0 && arraySize.Length == 0)
			{
				if (viaMinusOrPlus_orTwosComplementNotOperator && IsSmallIntegerType(type))
					type = GetTypeName(_g335.Int, language);
			}
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}

		else if (!restrictedLookup && expression.IndexOf('.') > -1 && _g2017._g2018._g144(expression, out type, out genericArguments, out arraySize))
		{
			// _g2017._g2018 is asked only for dotted text, and only outside restricted lookups.
			if (genericArguments.Length == 0 && arraySize.Length == 0)
			{
				if (viaMinusOrPlus_orTwosComplementNotOperator && IsSmallIntegerType(type))
					type = GetTypeName(_g335.Int, language);
			}
			cache.TryAdd(original, new _g359(type, genericArguments, arraySize));
			return true;
		}

		else if (noMathOperators)
		{
			// A unary-prefixed operand with no '=' and no operator split, which no lookup
			// resolved, is reported as Int; -foo with foo unresolved gives Int.
			if (viaMinusOrPlus_orTwosComplementNotOperator)
			{
				type = GetTypeName(_g335.Int, language);
				cache.TryAdd(original, new _g359(type, "", ""));
				return true;
			}
		}

		// GetSelfEvaluatingType results are returned without caching, so they are recomputed on
		// each call for this text.
		_g335 selfEvaluating = GetSelfEvaluatingType(expression);
		if (selfEvaluating != _g335.None)
		{
			if (viaMinusOrPlus_orTwosComplementNotOperator && IsSmallIntegerType(selfEvaluating))
				type = GetTypeName(_g335.Int, language);
			else
				type = GetTypeName(selfEvaluating, language);
			return true;
		}

		// Reaching the end caches a null, so later calls with the same key in the same mode return
		// false at once until _g114 runs.
		cache.TryAdd(original, null);
		return false;
	}
	/// <summary>
	/// Types LINQ materialising calls by their trailing name: ToDictionary gives Dictionary with
	/// &lt;object, object&gt;, ToList gives List with &lt;object&gt;, and ToArray gives an Object
	/// array with the suffix []. The element types are not inferred.
	/// </summary>
	private static bool TryGetLinqConversionType(string expression, _g52 language, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";
		if (expression.IndexOf('.') > -1)
		{
			if (expression.EndsWith(')'))
			{
				int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
				if (indexOfMatchingOpenParen > -1)
				{
					string beforeOpenParen = expression.Substring(0, indexOfMatchingOpenParen).Trim();
					// The call form applies when the text before the final '(' passes _g798._g803
					// or equals what _g1208._g1272 returns there. Otherwise the suffix tests below
					// still catch the form written without parentheses.
					if (_g798._g803(beforeOpenParen) || _g1208._g1272(expression, indexOfMatchingOpenParen, ElvaLin_g1206.None).Trim() == beforeOpenParen)
					{
						if (_g558._g567(beforeOpenParen, ".ToDictionary"))
						{
							type = "Dictionary";
							genericArguments = "<object, object>";
							return true;
						}
						else if (_g558._g567(beforeOpenParen, ".ToList"))
						{
							type = "List";
							genericArguments = "<object>";
							return true;
						}
						else if (_g558._g567(beforeOpenParen, ".ToArray"))
						{
							type = GetTypeName(_g335.Object, language);
							arraySize = "[]";
							return true;
						}
					}
				}
			}
			if (_g558._g567(expression, ".ToDictionary"))
			{
				type = "Dictionary";
				genericArguments = "<object, object>";
				return true;
			}
			else if (_g558._g567(expression, ".ToList"))
			{
				type = "List";
				genericArguments = "<object>";
				return true;
			}
			else if (_g558._g567(expression, ".ToArray"))
			{
				type = GetTypeName(_g335.Object, language);
				arraySize = "[]";
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Recognises expressions of type System.Type: a trailing .GetType, a parameterless .GetType()
	/// or GetType(), a GetType(...) with one argument spanning the whole text, and typeof(...)
	/// spanning the whole text.
	/// </summary>
	private static bool TryGetTypeObjectType(string expression, out string type)
	{
		type = "";
		if (_g558._g567(expression, ".GetType"))
		{
			type = "System.Type";
			return true;
		}

		if (expression.EndsWith(')'))
		{
			int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexOfMatchingOpenParen > -1)
			{
				if (_g290._g292(expression, indexOfMatchingOpenParen, expression.Length - 1).Length == 0)
				{
					ReadOnlySpan<char> beforeOpenParen = expression.AsSpan().Slice(0, indexOfMatchingOpenParen).Trim();
					if (_g558._g567(beforeOpenParen, ".GetType") || beforeOpenParen.SequenceEqual("GetType".AsSpan()))
					{
						type = "System.Type";
						return true;
					}
				}
			}
		}

		if (expression.EndsWith(')') && _g558._g565(expression, "GetType("))
		{
			int openParen = expression.IndexOf('(');
			int closeParen = _g290._g295(expression, openParen);
			if (closeParen == expression.Length - 1)
			{
				string parameters = _g290._g292(expression, openParen, closeParen);
				if (parameters.Length > 0 && _g1575.Copyright_LorriVik_g1611(parameters, ',', false).Count == 1)
				{
					type = "System.Type";
					return true;
				}
			}
		}

		if (expression.EndsWith(')') && _g558._g565(expression, "typeof("))
		{
			int indexOfOpenParen = expression.IndexOf('(');
			if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
			{
				type = "System.Type";
				return true;
			}
		}

		return false;
	}
	/// <summary>
	/// Types a brace initializer from its first element. The leading '{' characters, ignoring
	/// whitespace between them, give the nesting depth. The text _g290._g292 returns for the
	/// innermost leading '{' is split on commas, and the first element is typed recursively; an
	/// untyped element gives Object. The suffix is '(' plus the _g1636 result for depth minus one
	/// plus ')', appended to the element's own suffix.
	/// </summary>
	private static bool TryGetArrayInitializerType(string expression, _g52 language, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";
		if (expression[0] == '{')
		{
			string formattedDeclaration = expression;
			bool confused = false;
			int indexOfOpenCurlyBrace = 0;
			int openCurlyBraceCount = 1;
			for (int i = 1; i < formattedDeclaration.Length; i++)
			{
				if (char.IsWhiteSpace(formattedDeclaration[i]))
					continue;
				if (formattedDeclaration[i] == '{')
				{
					indexOfOpenCurlyBrace = i;
					openCurlyBraceCount++;
					continue;
				}
				break;
			}

			string contents = _g290._g292(formattedDeclaration, indexOfOpenCurlyBrace);
			if (contents.Length > 0)
			{
				string firstElement = _g1575.Copyright_LorriVik_g1611(contents, ',', false)[0].Trim();
				// In VB, a first element starting with new With makes the method return false.
				if (!_g53._g65 || !_g558._g565(firstElement, "new With"))
				{
					// When AppCore._g43 is set, the method stops before typing the element and
					// returns false; the conditional and arithmetic helpers below test it in the
					// same way before their recursive calls.
					if (AppCore._g43)
						return false;

					if (_g144(firstElement, out string elementType, out string elementGenericArguments, out string elementArraySize, false, false))
					{
						type = elementType;
						genericArguments = elementGenericArguments;
						if (!confused)
							arraySize = elementArraySize;
					}
					else
					{
						type = GetTypeName(_g335.Object, language);
					}

					if (!confused)
						arraySize = arraySize + "(" + _g1575.Copyright_LorriVik_g1636(openCurlyBraceCount - 1, ",") + ")";

					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Types a conditional call: If(, or for VB also IIf( and the qualified Interaction.IIf(. The
	/// call must be the whole expression. With two arguments the result is the second argument's
	/// type; with three, the two branch types are combined.
	/// </summary>
	private static bool TryGetIifType(string expression, _g52 language, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";

		if (expression.IndexOf('(') > -1)
		{
			bool isIIf = false;
			// The last argument to this _g1575 test comes from the _g53._g69 flag.
			if (_g1575.Copyright_LorriVik_g1591(expression, 0, "If(", false, _g53._g69))
			{
				isIIf = true;
			}
			else if (_g53._g65)
			{
				if (_g1575.Copyright_LorriVik_g1591(expression, 0, "IIf(", false, false))
				{
					isIIf = true;
				}
				else if (expression.IndexOf('.') > -1 && expression.Length > "Microsoft.VisualBasic.Interaction.IIf(".Length && _g1575.Copyright_LorriVik_g1591(expression, 0, "Microsoft.VisualBasic.Interaction.IIf(", false, false))
				{
					isIIf = true;
				}
			}

			if (isIIf)
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (_g290._g295(expression, indexOfOpenParen) == expression.Length - 1)
				{
					List<string> parameters = _g1575.Copyright_LorriVik_g1611(_g290._g292(expression, indexOfOpenParen, expression.Length - 1), ',', false);
					// For If(a, b) the type of b is used; if b cannot be typed, the method returns
					// false.
					if (parameters.Count == 2)
					{
						if (_g144(parameters[1].Trim(), out string p1, out string p2, out string p3, false, false))
						{
							type = p1;
							genericArguments = p2;
							arraySize = p3;
							return true;
						}
					}
					else if (parameters.Count == 3)
					{
						// Three arguments: an Object branch wins at once. When both branches
						// resolve to intrinsic types with the same array suffix, an integer with
						// Double gives Double, an integer with Float gives Float, two integers
						// give the wider by _g1493, and different types otherwise give Object.
						// IIf(c, i, l) with i Integer and l Long gives Long; IIf(c, d, f) with
						// Double and Single gives Object.
						if (AppCore._g43)
							return false;

						string ifTrue = parameters[1].Trim();
						string ifFalse = parameters[2].Trim();

						bool m;
						string returnType1, extraInfo1, arrayInfo1;
						m = _g144(ifTrue, out returnType1, out extraInfo1, out arrayInfo1, false, false);

						_g335 vbType1 = _g1505(returnType1);
						if (vbType1 == _g335.Object)
						{
							type = GetTypeName(_g335.Object, language);
							arraySize = arrayInfo1;
							return true;
						}

						if (AppCore._g43)
							return false;

						bool isOk;
						string returnType2, extraInfo2, arrayInfo2;
						isOk = _g144(ifFalse, out returnType2, out extraInfo2, out arrayInfo2, false, false);

						_g335 vbType2 = _g1505(returnType2);
						if (vbType2 == _g335.Object)
						{
							type = GetTypeName(_g335.Object, language);
							arraySize = arrayInfo2;
							return true;
						}

						if (m && isOk && vbType1 != _g335.None && vbType2 != _g335.None && arrayInfo1 == arrayInfo2)
						{
							//VB implicit type casting
							bool vbAType1 = Copyright_LorriVik_g1496(vbType1);
							bool vbAType2 = Copyright_LorriVik_g1496(vbType2);
							if ((vbAType1 && vbType2 == _g335.Double) || (vbAType2 && vbType1 == _g335.Double))
							{
								type = GetTypeName(_g335.Double, language);
								arraySize = arrayInfo1;
								return true;
							}
							else if ((vbAType1 && vbType2 == _g335.Float) || (vbAType2 && vbType1 == _g335.Float))
							{
								type = GetTypeName(_g335.Float, language);
								arraySize = arrayInfo1;
								return true;
							}
							else if (vbAType1 && vbAType2)
							{
								_g335 ht = _g1493(vbType1, vbType2);
								type = GetTypeName(ht, language);
								arraySize = arrayInfo1;
								return true;
							}
							else if (vbType1 != vbType2)
							{
								type = GetTypeName(_g335.Object, language);
								arraySize = arrayInfo1;
								return true;
							}
						}
						// Otherwise the first branch's type is used if it resolved, then the
						// second's, and Object if neither did, so once both branches have been
						// tried the method returns true.
						if (m)
						{
							type = returnType1;
							genericArguments = extraInfo1;
							arraySize = arrayInfo1;
							return true;
						}
						else if (isOk)
						{
							type = returnType2;
							genericArguments = extraInfo2;
							arraySize = arrayInfo2;
							return true;
						}
						else
						{
							type = GetTypeName(_g335.Object, language);
							return true;
						}
					}
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Types cond ? a : b. The '?' is the first one _g1575._g1614 finds, and the colon is the
	/// matching one found by _g1208. The condition must start at position 0 and the false branch
	/// must end at the last character; otherwise the method returns false.
	/// </summary>
	private static bool TryGetTernaryType(string expression, out string type, out string genericArguments, out string arraySize, out bool unresolvable)
	{
		type = "";
		genericArguments = "";
		arraySize = "";
		unresolvable = false;
		int index = _g1575._g1614(expression, '?', 0);
		if (index > -1)
		{
			int indexOfColon = _g1208.ElvaLin_g1241(expression, index);
			if (indexOfColon > -1 && indexOfColon > index && indexOfColon + 1 < expression.Length)
			{
				int conditionStart;
				_g1208._g1240(expression, index, false, out conditionStart);

				if (conditionStart != 0)
					return false;

				int expressionEnd;
				_g1208._g1242(expression, indexOfColon, out expressionEnd);

				if (expressionEnd != expression.Length - 1)
					return false;

				// This is where we need to watch out for conditional null operator "?.".
				// Check both the opening parenthesis prior to the ? character, and the last character in the declaration statement.
				if (expression[0] == '(')
				{
					int indexOfMatchingOpenParen = _g290._g295(expression, 0);
					if (indexOfMatchingOpenParen > indexOfColon && indexOfMatchingOpenParen < expression.Length - 1)
						return false;
				}
				if (expression.EndsWith(')'))
				{
					int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
					if (indexOfMatchingOpenParen < indexOfColon && indexOfMatchingOpenParen > 0)
						return false;
				}

				if (AppCore._g43)
					return false;

				// The branches are typed recursively, and an Object true branch returns Object
				// before the false branch is examined.
				string withoutQuestionMark = expression.Substring(index + 1, indexOfColon - index - 1).Trim();
				var afterColon = expression.Substring(indexOfColon + 1).Trim();

				bool found1 = _g144(withoutQuestionMark, out string returnType1, out string extraInfo1, out string arrayInfo1, false, false);
				if (_g1505(returnType1) == _g335.Object)
				{
					type = GetTypeName(_g335.Object, _g53._g78);
					arraySize = arrayInfo1;
					return true;
				}

				if (AppCore._g43)
					return false;

				// Closing parentheses at the end of the false branch that have no matching '(' are
				// dropped one at a time, so b) becomes b.
				while (afterColon.EndsWith(')'))
				{
					if (_g290.Copyright_LorriVik_g296(afterColon, afterColon.Length - 1) != -1)
						break;
					afterColon = afterColon.Remove(afterColon.Length - 1, 1);
				}

				bool found2 = _g144(afterColon, out string returnType2, out string extraInfo2, out string arrayInfo2, false, false);

				if (_g1505(returnType2) == _g335.Object)
				{
					type = GetTypeName(_g335.Object, _g53._g78);
					arraySize = arrayInfo2;
					return true;
				}

				// The true branch's type wins when it resolved, otherwise the false branch's. If
				// neither resolved, unresolvable tells _g144 to cache a failure.
				if (found1)
				{
					type = returnType1;
					genericArguments = extraInfo1;
					arraySize = arrayInfo1;
					return true;
				}
				else if (found2)
				{
					type = returnType2;
					genericArguments = extraInfo2;
					arraySize = arrayInfo2;
					return true;
				}
				else
				{
					unresolvable = true;
					return false;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Types a ?? b by the right operand alone, found after the first ?? that _g1575._g1614
	/// reports; unmatched trailing ')' are dropped first. x ?? 0 gives the type _g144 finds for 0.
	/// </summary>
	private static bool TryGetNullCoalescingType(string expression, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";

		int index = _g1575._g1614(expression, "??", 0, true);
		if (index > -1)
		{
			if (index + "??".Length < expression.Length)
			{
				string available = expression.Substring(index + "??".Length).Trim();
				while (available.EndsWith(')'))
				{
					if (_g290.Copyright_LorriVik_g296(available, available.Length - 1) != -1)
						break;
					available = available.Remove(available.Length - 1, 1);
				}

				if (AppCore._g43)
					return false;

				if (_g144(available, out type, out genericArguments, out arraySize, false, false))
				{
					return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Types arithmetic and logical expressions by splitting on operators and typing each operand
	/// with _g144, passing restrictedLookup through. noMathOperators is cleared as soon as a split
	/// is used.
	/// </summary>
	private static bool TryGetMathExpressionType(string expression, _g52 language, ref bool noMathOperators, out string type, out string genericArguments, out string arraySize, bool restrictedLookup)
	{
		type = "";
		genericArguments = "";
		arraySize = "";

		// Removes a sign that directly follows *, +, -, / or \, as reported by _g1575._g1632, so
		// a*-b becomes a*b.
		foreach (char chr in _unaryOperatorChars)
		{
			int occurrence = -1;
			while ((occurrence = expression.IndexOf(chr, occurrence + 1)) > 0)
			{
				char previousChar = _g1575._g1632(expression, occurrence - 1);
				switch (previousChar)
				{
					case '*':
					case '+':
					case '-':
					case '/':
					case '\\':
						expression = expression.Remove(occurrence, 1);
						break;
				}
			}
		}

		{
			// An && or || that does not pass the round-bracket test makes the whole expression
			// Boolean.
			int andAndIndex = _g1575._g1614(expression, "&&", 0, true);
			if (andAndIndex > -1 && (expression.IndexOf('(') <= -1 || !_g290._g302(expression, andAndIndex, _g288.Round)))
			{
				type = GetTypeName(_g335.Boolean, language);
				return true;
			}
		}
		{
			int orOrIndex = _g1575._g1614(expression, "||", 0, true);
			if (orOrIndex > -1 && (expression.IndexOf('(') <= -1 || !_g290._g302(expression, orOrIndex, _g288.Round)))
			{
				type = GetTypeName(_g335.Boolean, language);
				return true;
			}
		}

		// The operators are tried in this order, and the first one that splits the text into more
		// than one part is used; a * b - c splits on '-' into a * b and c, and each part is typed
		// recursively. An operator whose first occurrence is at position 0 is not tried.
		foreach (char op in new char[] { '-', '+', '/', '\\', '*', '&', '|', '^', '%' })
		{
			if (expression.IndexOf(op) > 0)
			{
				List<string> mathSplit = _g1575.Copyright_LorriVik_g1611(expression, op, false);

				if (mathSplit.Count > 1)
				{
					// A '-' whose following part starts with '>' is an -> token, so that split is
					// abandoned and the next operator is tried.
					if (op == '-')
					{
						bool containsOperatorGreaterThan = false;
						for (int i = 1; i < mathSplit.Count; i++)
						{
							if (_g1575.Copyright_LorriVik_g1591(mathSplit[i], 0, '>', true))
							{
								containsOperatorGreaterThan = true;
								break;
							}
						}
						if (containsOperatorGreaterThan)
							continue;
					}

					noMathOperators = false;

					bool containsBlank = false;
					for (int i = 0; i < mathSplit.Count; i++)
					{
						if (string.IsNullOrWhiteSpace(mathSplit[i]))
						{
							containsBlank = true;
							break;
						}
					}

					bool possibleBoolean = false;
					switch (op)
					{
						case '&':
						case '^':
						case '|':
							possibleBoolean = true;
							break;
					}

					bool foundNull = false;

					bool containsDecimal = false;
					bool containsFloat = false;
					bool containsUnsignedLong = false;
					bool containsLong = false;
					bool containsUnsignedInt = false;
					bool containsInt = false;
					bool containsShort = false;
					bool containsSByte = false;
					bool containsDoubleLiteral = false;
					bool containsIntegerLiteral = false;
					_g335 biggestType = _g335.None;

					for (int i = 0; i < mathSplit.Count; i++)
					{
						if (AppCore._g43)
							return false;

						// Operands are typed in order. An operand with generic arguments or an
						// array suffix, or one that cannot be typed, stops the scan and sets
						// foundNull.
						if (_g144(mathSplit[i].Trim(), out type, out genericArguments, out arraySize, restrictedLookup, false))
						{
							if (genericArguments.Length != 0 || arraySize.Length != 0)
							{
								foundNull = true;
								break;
							}

							_g335 vbType = _g1505(type);

							// A String operand under + or & returns its own spelling at once;
							// under other operators it falls through to the tests below.
							if (vbType == _g335.String)
							{
								if (op == '+' || op == '&')
								{
									return true;
								}
							}
							// A Boolean operand returns its own spelling at once, whatever the
							// operator.
							if (vbType == _g335.Boolean)
							{
								return true;
							}
							else if (vbType == _g335.Double)
							{
								containsDoubleLiteral = true;
							}
							else if (vbType == _g335.Float)
							{
								containsFloat = true;
							}
							else if (vbType == _g335.Decimal)
							{
								containsDecimal = true;
							}
							else if (Copyright_LorriVik_g1496(vbType))
							{
								// After a Double or Float operand, later integers are ignored
								// because the result will be floating point; a Byte only updates
								// biggestType.
								if (containsDoubleLiteral || containsFloat)
									continue;

								UpdateBiggestIntegerType(vbType, ref biggestType);

								if (vbType == _g335.Byte)
									continue;

								if (vbType == _g335.Long)
									containsLong = true;
								else if (vbType == _g335.UnsignedInt)
									containsUnsignedInt = true;
								else if (vbType == _g335.Int)
								{
									containsInt = true;
									if (_g962._g965(mathSplit[i]))
										containsIntegerLiteral = true;
								}
								else if (vbType == _g335.Short)
									containsShort = true;
								else if (vbType == _g335.SByte)
									containsSByte = true;
								else if (vbType == _g335.UnsignedLong)
									containsUnsignedLong = true;
							}
							else if (vbType == _g335.Char)
							{
								// A Char operand makes the result String, so c & d with two Char
								// values gives String.
								type = GetTypeName(_g335.String, language);
								return true;
							}
							else if (!containsDoubleLiteral && !containsFloat && !containsDecimal && biggestType == _g335.None)
							{
								// A non-intrinsic operand typed before any numeric one returns its
								// own type, so t1 + t2 with t1 declared as a class type gives that
								// class.
								return true;
							}
							else
							{
								foundNull = true;
								break;
							}
						}
						else
						{
							foundNull = true;
							break;
						}
					}

					// After a failed operand, a Double seen earlier still gives Double, and &, |
					// or ^ give Int. Any other case stops trying further operators, and the method
					// returns false.
					if (foundNull)
					{
						if (containsDoubleLiteral)
						{
							type = GetTypeName(_g335.Double, language);
							return true;
						}
						else if (possibleBoolean)
						{
							type = GetTypeName(_g335.Int, language);
							return true;
						}
						else
						{
							break;
						}
					}
					else
					{
						// operators &, ^, | cannot be used with floating point or decimal
						if (op == '\\')
						{
							// Backslash division: Double or Float operands give Long; UnsignedLong
							// mixed with SByte, Short, Int or Long gives Long, as does UnsignedInt
							// mixed with SByte, Short or Int; Long stays Long; UnsignedLong or
							// UnsignedInt stay unsigned without signed partners; narrower types
							// give Int. a \ b with UnsignedInt and Int gives Long.
							if (containsDoubleLiteral || containsFloat)
							{
								type = GetTypeName(_g335.Long, language);
							}
							else if (biggestType != _g335.None)
							{
								if (biggestType == _g335.UnsignedLong)
								{
									if (containsSByte || containsShort || containsInt || containsLong)
									{
										type = GetTypeName(_g335.Long, language);
									}
									else
									{
										type = GetTypeName(_g335.UnsignedLong, language);
									}
								}
								else if (biggestType == _g335.Long)
								{
									type = GetTypeName(_g335.Long, language);
								}
								else if (biggestType == _g335.UnsignedInt)
								{
									if (containsSByte || containsShort || containsInt)
									{
										type = GetTypeName(_g335.Long, language);
									}
									else
									{
										type = GetTypeName(_g335.UnsignedInt, language);
									}
								}
								else
								{
									type = GetTypeName(_g335.Int, language);
								}
							}
							else
							{
								type = GetTypeName(_g335.Int, language);
							}
							return true;
						}

						// For the other operators, floating types take precedence in the order
						// Double, Float, Decimal. '/' between integers gives Double, so a / b with
						// both declared Int is Double.
						if (containsDoubleLiteral)
						{
							type = GetTypeName(_g335.Double, language);
							return true;
						}
						if (containsFloat)
						{
							type = GetTypeName(_g335.Float, language);
							return true;
						}
						if (containsDecimal)
						{
							type = GetTypeName(_g335.Decimal, language);
							return true;
						}

						if (op == '/' && biggestType != _g335.None)
						{
							type = GetTypeName(_g335.Double, language);
							return true;
						}

						// UnsignedLong with any signed integer gives Decimal, and UnsignedInt with
						// an Int literal gives Long. Otherwise the widest type is used, with
						// SByte, Byte, Short and UnsignedShort raised to Int, so adding two Short
						// operands gives Int.
						if (containsUnsignedLong && (containsSByte || containsShort || containsInt || containsLong))
						{
							type = GetTypeName(_g335.Decimal, language);
						}
						else if (containsUnsignedInt && containsIntegerLiteral)
						{
							type = GetTypeName(_g335.Long, language);
						}
						else
						{
							switch (biggestType)
							{
								// No integer operand was recorded, so the next operator in the
								// list is tried.
								case _g335.None:
									continue;
								case _g335.SByte:
								case _g335.Byte:
								case _g335.Short:
								case _g335.UnsignedShort:
									switch (op)
									{
										case '%':
										case '&':
										case '*':
										case '+':
										case '-':
										case '/':
										case '^':
										case '|':
											type = GetTypeName(_g335.Int, language);
											break;
										default:
											type = GetTypeName(biggestType, language);
											break;
									}
									break;
								default:
									type = GetTypeName(biggestType, language);
									break;
							}
						}

						return true;
					}
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Types a query expression. Text ending in '}' or holding a group clause gives IEnumerable of
	/// unknown, spelled according to the _g53._g69 or _g53._g72 flag, and fails for other
	/// languages. Otherwise the from source is typed and then wrapped according to a trailing
	/// method when the query sits in parentheses.
	/// </summary>
	private static bool TryGetQueryExpressionType(string expression, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";

		int index;
		if (_g53._g65)
			index = _g1575._g1617(expression, "group", 0, false);
		else
			index = _g1575._g1617(expression, "group", 0, true);

		// A group found by _g1617 that is followed by '.' is a member access rather than a clause,
		// and it does not count.
		if (expression.EndsWith('}') || (index > -1 && index + "group".Length < expression.Length && expression[index + "group".Length] != '.'))
		{
			if (_g53._g69)
			{
				type = "System.Collections.Generic.IEnumerable";
				genericArguments = "(Of unknown)";
				return true;
			}
			else if (_g53._g72)
			{
				type = "System.Collections.Generic.IEnumerable";
				genericArguments = "<unknown>";
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			bool fromFound = _g1575.Copyright_LorriVik_g1591(expression, 0, "from", false, !_g53._g65);
			bool fromInParens = !fromFound && _g1575.Copyright_LorriVik_g1591(expression, 0, "(from", false, !_g53._g65) && expression.EndsWith(')');

			bool isAsParallel = false;
			bool isAsQueryable = false;
			bool returnsElement = false;
			bool getArrayResult = false;
			bool getListResult = false;

			// For (from ...).Method() the method name decides. Count gives Int, LongCount gives
			// Long, and All, Any, Contains, Equals and SequenceEqual give Boolean. Element
			// methods, ToArray, ToList, AsParallel and AsQueryable set flags for the wrapping step
			// below; sequence-preserving methods change nothing; any other name makes the method
			// return false.
			if (fromInParens)
			{
				bool foundMethod = false;
				int indexOfMatchingOpenParen = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
				if (indexOfMatchingOpenParen > -1)
				{
					var methodName = _g798._g804(expression, indexOfMatchingOpenParen - 1);
					if (methodName.Length > 0)
					{
						switch (methodName)
						{
							case "Count":
								type = _g1509(_g335.Int);
								return true;
							case "LongCount":
								type = _g1509(_g335.Long);
								return true;
							case "All":
							case "Any":
							case "Contains":
							case "Equals":
							case "SequenceEqual":
								type = _g1509(_g335.Boolean);
								return true;
							case "AsParallel":
								isAsParallel = true;
								break;
							case "AsQueryable":
								isAsQueryable = true;
								break;
							case "Aggregate":
							case "ElementAt":
							case "Max":
							case "Min":
							case "Single":
							case "LastOrDefault":
							case "ElementAtOrDefault":
							case "FirstOrDefault":
							case "Last":
							case "SingleOrDefault":
								returnsElement = true;
								break;
							case "ToArray":
								getArrayResult = true;
								break;
							case "ToList":
								getListResult = true;
								break;
							case "Concat":
							case "DefaultIfEmpty":
							case "Distinct":
							case "Except":
							case "Intersect":
							case "Reverse":
							case "Skip":
							case "SkipWhile":
							case "Take":
							case "TakeWhile":
							case "Union":
							case "Where":
							case "AsEnumerable":
								break;
							default:
								return false;
						}
						// The query inside the first parentheses replaces the expression, so later
						// steps see only from .... If that text is empty, the parenthesized form
						// is abandoned.
						expression = _g290._g292(expression, 0);
						if (expression.Length > 0)
							foundMethod = true;
					}
				}
				if (!foundMethod)
					fromInParens = false;
			}

			if (fromFound || fromInParens)
			{
				// Indexing starts after the first four characters, the length of from. The range
				// variable name is read there, and the in keyword is searched for after it; In and
				// in have the same length, so one offset serves both.
				int indexPastFrom = "From".Length;
				string nextSymbol = _g798._g808(expression, indexPastFrom);

				if (nextSymbol.Length > 0)
				{
					int indexPastNextSymbol = _g558._g569(expression, nextSymbol, indexPastFrom) + nextSymbol.Length;

					int indexOfInKeyword;
					if (_g53._g65)
						indexOfInKeyword = _g1575._g1617(expression, "In", indexPastNextSymbol, true);
					else
						indexOfInKeyword = _g1575._g1617(expression, "in", indexPastNextSymbol, true);

					if (indexOfInKeyword > -1)
					{
						int indexPastInKeyword = indexOfInKeyword + "In".Length;

						// The source collection text after in, as returned by _g1208._g1273, is
						// typed recursively.
						bool found = _g144(_g1208._g1273(expression, indexPastInKeyword, ElvaLin_g1206.None), out string elementType, out string collection, out string collectionArraySize, false, false);

						if (found)
						{
							// An array source gives IEnumerable of its element type: from x in
							// arr, with arr an int array, gives IEnumerable with <int>, or (Of
							// int) under _g53._g69.
							if (collectionArraySize.Length > 0)
							{
								type = "System.Collections.Generic.IEnumerable";
								if (_g53._g69)
								{
									genericArguments = "(Of " + elementType + ")";
								}
								else
								{
									genericArguments = "<" + elementType + ">";
								}
								return true;
							}
							else if (collection.Length > 0)
							{
								// For a generic source such as List<string>, element methods
								// return _g780._g795 of <string>, ToArray adds an array suffix,
								// ToList gives List, AsParallel and AsQueryable give those types,
								// and otherwise IEnumerable keeps the same generic arguments.
								if (returnsElement)
								{
									type = _g780._g795(collection);
								}
								else if (getArrayResult)
								{
									type = _g780._g795(collection);
									if (_g53._g69)
										arraySize = "()";
									else
										arraySize = "[]";
								}
								else if (getListResult)
								{
									type = "System.Collections.Generic.List";
									genericArguments = collection;
								}
								else
								{
									if (isAsParallel)
									{
										type = "System.Linq.ParallelQuery";
										genericArguments = collection;
									}
									else if (isAsQueryable)
									{
										type = "System.Linq.IQueryable";
										genericArguments = collection;
									}
									else
									{
										type = "System.Collections.Generic.IEnumerable";
										genericArguments = collection;
									}
								}
								return true;
							}
						}
						else
						{
							// When the source cannot be typed, the C# and VB flags still give
							// IEnumerable of unknown.
							if (_g53._g72)
							{
								type = "System.Collections.Generic.IEnumerable";
								genericArguments = "<unknown>";
								return true;
							}
							else if (_g53._g69)
							{
								type = "System.Collections.Generic.IEnumerable";
								genericArguments = "(Of unknown)";
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Tells whether an integer value of sourceType fits targetType without narrowing. A signed
	/// source with an unsigned target is always refused; then each target lists the sources that
	/// are too wide. Int to Long is true, Long to Int is false and Int to UnsignedInt is false. Any
	/// pair not listed, including non-integer types, gives true.
	/// </summary>
	public static bool Copyright_LorriVik_g1536(_g335 sourceType, _g335 targetType)
	{
		if (_g1502(sourceType) && Copyright_LorriVik_g1501(targetType))
			return false;

		if (targetType == _g335.SByte)
		{
			if (sourceType == _g335.Byte || sourceType == _g335.Short || sourceType == _g335.Int || sourceType == _g335.Long || sourceType == _g335.UnsignedShort || sourceType == _g335.UnsignedInt || sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.Byte)
		{
			if (sourceType == _g335.UnsignedShort || sourceType == _g335.UnsignedInt || sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.Short)
		{
			if (sourceType == _g335.Int || sourceType == _g335.Long || sourceType == _g335.UnsignedShort || sourceType == _g335.UnsignedInt || sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.UnsignedShort)
		{
			if (sourceType == _g335.UnsignedInt || sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.Int)
		{
			if (sourceType == _g335.Long || sourceType == _g335.UnsignedInt || sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.UnsignedInt)
		{
			if (sourceType == _g335.UnsignedLong)
				return false;
		}
		else if (targetType == _g335.Long)
		{
			if (sourceType == _g335.UnsignedLong)
				return false;
		}
		return true;
	}
	/// <summary>
	/// Types indexing into a DataTable. Square brackets become parentheses first, so
	/// dt.Rows[0]["Name"] reads as dt.Rows(0)("Name"). A cell access through .Rows(i)(...),
	/// .Rows(i).Item(...) or .AsEnumerable().ElementAtOrDefault(i)(...) on a DataTable gives
	/// Object, and a single index on a DataTable gives System.Data.DataRow.
	/// </summary>
	private static bool TryGetDataTableElementType(string expression, _g52 language, out string type)
	{
		type = "";
		expression = expression.Replace('[', '(').Replace(']', ')');

		if (expression.EndsWith(')'))
		{
			int indexAfterTypeArguments = _g290.Copyright_LorriVik_g296(expression, expression.Length - 1);
			if (indexAfterTypeArguments == -1)
				return false;

			string beforeTypeArguments = expression.Substring(0, indexAfterTypeArguments);
			if (beforeTypeArguments.Length > 0)
			{
				// Trace for dt.Rows(0)("Name"): the last group opens at 10, and the text before it
				// is dt.Rows(0). That text's final group opens at 7, which leaves dt.Rows;
				// removing .Rows leaves dt, and a lookup of dt decides.
				if (beforeTypeArguments.EndsWith(')') || _g558._g567(beforeTypeArguments, ").Item"))
				{
					int index = beforeTypeArguments.LastIndexOf(')');
					int indexAfterOperatorMethodArguments = _g290.Copyright_LorriVik_g296(beforeTypeArguments, index);
					if (indexAfterOperatorMethodArguments == -1)
						return false;

					string beforeOperatorMethod = beforeTypeArguments.Substring(0, indexAfterOperatorMethodArguments);

					string MayContainTableInfo;
					if (_g558._g567(beforeOperatorMethod, ".Rows"))
						MayContainTableInfo = beforeOperatorMethod.Substring(0, beforeOperatorMethod.Length - ".Rows".Length);
					else if (_g558._g567(beforeOperatorMethod, ".AsEnumerable().ElementAtOrDefault"))
						MayContainTableInfo = beforeOperatorMethod.Substring(0, beforeOperatorMethod.Length - ".AsEnumerable().ElementAtOrDefault".Length);
					else
						MayContainTableInfo = beforeOperatorMethod;

					// The table part is looked up with restrictedLookup set, so _g2017._g2018 is
					// not consulted for it.
					string tableType = _g1150(MayContainTableInfo, true);

					if (tableType == "DataTable" || tableType == "System.Data.DataTable")
					{
						type = GetTypeName(_g335.Object, language);
						return true;
					}
				}

				else
				{
					// A single index: dt(0), with dt typed as a non-array DataTable, gives
					// DataRow.
					bool m = _g144(beforeTypeArguments, out string returnType1, out string extraInfo1, out string arraySize1, false, false);
					if (m)
					{
						if (returnType1 == "DataTable" || returnType1 == "System.Data.DataTable")
						{
							if (arraySize1.Length == 0)
							{
								type = "System.Data.DataRow";
								return true;
							}
						}
					}
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Types new T... by reading the type name after the first space with _g798._g808. Generic
	/// arguments in &lt;...&gt; or (Of ...) are captured, [...] bounds become the array suffix, and
	/// a (n) {...} whose body is empty or has no assignments is read as array bounds. The method
	/// returns true once a name is read, except for an unmatched generic list, an unmatched
	/// initializer brace, an index right after an initializer, or a member access after the
	/// constructor call.
	/// </summary>
	private static bool TryGetNewObjectType(string expression, out string type, out string genericArguments, out string arraySize)
	{
		genericArguments = "";
		arraySize = "";

		// For new List<int>() the generic arguments are <int> and the suffix stays empty when the
		// name read is List.
		int index = expression.IndexOf(' ');

		type = _g798._g808(expression, index + 1);
		if (type.Length == 0)
			return false;

		int endIndex = _g558._g569(expression, type, index) + type.Length;
		int generic = endIndex;

		if (endIndex < expression.Length)
		{
			char chr = _g1575._g1630(expression, endIndex);

			if (chr == '<')
			{
				int indexOfOpenAngleBracketInGeneric = expression.IndexOf('<', endIndex);
				int indexOfClosingAngleBracketInGeneric = _g290._g313(expression, indexOfOpenAngleBracketInGeneric);
				if (indexOfClosingAngleBracketInGeneric == -1)
				{
					return false;
				}
				genericArguments = expression.Substring(indexOfOpenAngleBracketInGeneric, 1 + indexOfClosingAngleBracketInGeneric - indexOfOpenAngleBracketInGeneric);

				if (indexOfClosingAngleBracketInGeneric + 1 == expression.Length)
				{
					return true;
				}
				generic = indexOfClosingAngleBracketInGeneric + 1;
				chr = _g1575._g1630(expression, generic);
			}
			else if (chr == '(' && _g1575.Copyright_LorriVik_g1591(expression, endIndex, "(Of ", true, true))
			{
				int indexOfOpenParenInGeneric = expression.IndexOf('(', endIndex);
				int indexOfClosingParenInGeneric = _g290._g295(expression, indexOfOpenParenInGeneric);
				if (indexOfClosingParenInGeneric == -1)
				{
					return false;
				}
				genericArguments = expression.Substring(indexOfOpenParenInGeneric, 1 + indexOfClosingParenInGeneric - indexOfOpenParenInGeneric);

				if (indexOfClosingParenInGeneric + 1 == expression.Length)
				{
					return true;
				}
				generic = indexOfClosingParenInGeneric + 1;
				chr = _g1575._g1630(expression, generic);
			}

			if (chr == '[')
			{
				int indexOfOpenSquareBracket = expression.IndexOf('[', generic);
				int indexOfClosingSquare = _g290.ElvaLin_g311(expression, indexOfOpenSquareBracket);
				if (indexOfClosingSquare > -1)
				{
					// In new int[2] {...}[0] the final index applies to the new array rather than
					// naming its type, so this form is rejected.
					if (indexOfClosingSquare + 1 < expression.Length && _g1575._g1630(expression, indexOfClosingSquare + 1) == '{')
					{
						int indexOfOpenCurlyBrace = expression.IndexOf('{', indexOfClosingSquare + 1);
						int indexOfClosingCurly = _g290._g295(expression, indexOfOpenCurlyBrace);
						if (indexOfClosingCurly == -1)
						{
							return false;
						}
						if (_g1575._g1630(expression, indexOfClosingCurly + 1) == '[')
						{
							return false;
						}
					}

					// The bracket text, such as [5] for new int[5], is reduced by the _g1575
					// helper with the characters [], to form arraySize.
					string afterNewKeyword = expression.Substring(indexOfOpenSquareBracket, 1 + indexOfClosingSquare - indexOfOpenSquareBracket);
					arraySize = _g1575.ElvaLin_g1601(afterNewKeyword, "[],");
				}
			}
			else if (chr == '(')
			{
				int indexOfOpenParen = expression.IndexOf('(', generic);
				int indexOfClosingParen = _g290.ElvaLin_g311(expression, indexOfOpenParen);
				if (indexOfClosingParen > -1)
				{
					if (indexOfClosingParen == expression.Length - 1)
					{
						return true;
					}
					// A member access after the constructor, as in new Foo().Bar, has the member's
					// type rather than the object's, so the method returns false.
					if (_g1575._g1630(expression, indexOfClosingParen + 1) == '.')
					{
						return false;
					}

					// A brace body after the parentheses that splits on '=' into a single part
					// holds no assignments; it is then an array initializer, and the parenthesized
					// text becomes the array suffix. With assignments it is an object initializer
					// and no suffix is set.
					if (expression.EndsWith('}') && indexOfClosingParen + 1 < expression.Length && _g1575._g1630(expression, indexOfClosingParen + 1) == '{')
					{
						int indexOfOpenCurlyBrace = expression.IndexOf('{', indexOfClosingParen + 1);
						int indexOfClosingCurly = expression.Length - 1;
						string afterNewKeyword = _g290.ElvaLin_g291(expression, indexOfOpenCurlyBrace, indexOfClosingCurly);
						if (afterNewKeyword.Length == 0 || _g1575.Copyright_LorriVik_g1611(afterNewKeyword, '=', false).Count == 1)
						{
							string parameters = expression.Substring(indexOfOpenParen, 1 + indexOfClosingParen - indexOfOpenParen);
							arraySize = _g1575.ElvaLin_g1601(parameters, "(),");
						}
					}
				}
			}
		}

		// Every other form keeps the name read so far, along with any generic arguments.
		return true;
	}
	/// <summary>
	/// Types conversion forms: x as T outside parentheses, Convert.ToX(...), X.Parse(...), a
	/// C-style (T)x, VB CType, DirectCast, TryCast and CTypeDynamic, and the VB conversion
	/// functions such as CInt. Named conversions must span the whole expression, and their results
	/// are spelled for _g53._g78 through _g1509.
	/// </summary>
	private static bool TryGetCastType(string expression, out string type, out string genericArguments, out string arraySize)
	{
		type = "";
		genericArguments = "";
		arraySize = "";

		int index;

		// An as that does not pass the round-bracket test takes everything after it as the type
		// text, parsed by _g1208.
		index = _g1575._g1617(expression, " as ", 0, true);
		if (index > -1)
		{
			if (expression.IndexOf('(') <= -1 || !_g290._g302(expression, index, _g288.Round))
			{
				string afterAs = expression.Substring(index + " as ".Length).Trim();
				_g1208.Copyright_LorriVik_g1251(afterAs, out type, out genericArguments, out arraySize);
				return true;
			}
		}

		// Every remaining form needs a parenthesis.
		if (expression.IndexOf('(') == -1)
			return false;

		// A leading System. is removed for the .NET languages, so System.Convert.ToInt32(x) is
		// matched as Convert.ToInt32(x).
		if (_isDotNetLanguage && expression.IndexOf('.') > -1 && _g558._g565(expression, "System."))
			expression = expression.Substring("System.".Length);

		if (expression.IndexOf('.') > -1 && _isDotNetLanguage)
		{
			if (_g558._g565(expression, "Convert.To") || _g558._g565(expression, "System.Convert.To"))
			{
				int indexAfterToKeyword = _g558._g569(expression, ".To");
				switch (_g798._g807(expression, indexAfterToKeyword + 1))
				{
					case "ToString":
						type = _g1509(_g335.String);
						break;
					case "ToBoolean":
						type = _g1509(_g335.Boolean);
						break;
					case "ToDouble":
						type = _g1509(_g335.Double);
						break;
					case "ToSingle":
						type = _g1509(_g335.Float);
						break;
					case "ToChar":
						type = _g1509(_g335.Char);
						break;
					case "ToDateTime":
						type = _g1509(_g335.Date);
						break;
					case "ToDecimal":
						type = _g1509(_g335.Decimal);
						break;
					case "ToInt32":
						type = _g1509(_g335.Int);
						break;
					case "ToInt16":
						type = _g1509(_g335.Short);
						break;
					case "ToInt64":
						type = _g1509(_g335.Long);
						break;
					case "ToByte":
						type = _g1509(_g335.Byte);
						break;
					case "ToSByte":
						type = _g1509(_g335.SByte);
						break;
					case "ToUInt32":
						type = _g1509(_g335.UnsignedInt);
						break;
					case "ToUInt16":
						type = _g1509(_g335.UnsignedShort);
						break;
					case "ToUInt64":
						type = _g1509(_g335.UnsignedLong);
						break;
				}
				// The conversion counts only when the first '(' closes at the last character, so
				// Convert.ToInt32(x).ToString() is rejected here.
				if (type.Length > 0)
				{
					int indexOfOpenParen = expression.IndexOf('(');
					if (indexOfOpenParen == -1)
						return false;
					if (_g290._g295(expression, indexOfOpenParen) != expression.Length - 1)
						return false;
					return true;
				}
			}
		}

		if (_isDotNetLanguage && expression.IndexOf('.') > -1 && _g558._g569(expression, ".Parse") > -1)
		{
			if (_g558._g565(expression, "bool.Parse(") || _g558._g565(expression, "Boolean.Parse("))
			{
				type = _g1509(_g335.Boolean);
			}
			else if (_g558._g565(expression, "double.Parse(") || _g558._g565(expression, "Double.Parse("))
			{
				type = _g1509(_g335.Double);
			}
			else if (_g558._g565(expression, "float.Parse(") || _g558._g565(expression, "Single.Parse("))
			{
				type = _g1509(_g335.Float);
			}
			else if (_g558._g565(expression, "char.Parse(") || _g558._g565(expression, "Char.Parse("))
			{
				type = _g1509(_g335.Char);
			}
			else if (_g558._g565(expression, "Date.Parse(") || _g558._g565(expression, "DateTime.Parse("))
			{
				type = _g1509(_g335.Date);
			}
			else if (_g558._g565(expression, "decimal.Parse(") || _g558._g565(expression, "Decimal.Parse("))
			{
				type = _g1509(_g335.Decimal);
			}
			else if (_g558._g565(expression, "int.Parse(") || _g558._g565(expression, "Integer.Parse(") || _g558._g565(expression, "Int32.Parse("))
			{
				type = _g1509(_g335.Int);
			}
			else if (_g558._g565(expression, "short.Parse(") || _g558._g565(expression, "Short.Parse(") || _g558._g565(expression, "Int16.Parse("))
			{
				type = _g1509(_g335.Short);
			}
			else if (_g558._g565(expression, "long.Parse(") || _g558._g565(expression, "Long.Parse(") || _g558._g565(expression, "Int64.Parse("))
			{
				type = _g1509(_g335.Long);
			}
			else if (_g558._g565(expression, "byte.Parse(") || _g558._g565(expression, "Byte.Parse("))
			{
				type = _g1509(_g335.Byte);
			}
			else if (_g558._g565(expression, "sbyte.Parse(") || _g558._g565(expression, "SByte.Parse("))
			{
				type = _g1509(_g335.SByte);
			}
			else if (_g558._g565(expression, "uint.Parse(") || _g558._g565(expression, "UInteger.Parse(") || _g558._g565(expression, "UInt32.Parse("))
			{
				type = _g1509(_g335.UnsignedInt);
			}
			else if (_g558._g565(expression, "ushort.Parse(") || _g558._g565(expression, "UShort.Parse(") || _g558._g565(expression, "UInt16.Parse("))
			{
				type = _g1509(_g335.UnsignedShort);
			}
			else if (_g558._g565(expression, "ulong.Parse(") || _g558._g565(expression, "ULong.Parse(") || _g558._g565(expression, "UInt64.Parse("))
			{
				type = _g1509(_g335.UnsignedLong);
			}

			if (type.Length > 0)
			{
				int indexOfOpenParen = expression.IndexOf('(');
				if (indexOfOpenParen == -1)
					return false;
				if (_g290._g295(expression, indexOfOpenParen) != expression.Length - 1)
					return false;
				return true;
			}
		}

		// C-style cast: the text inside the leading parentheses, with trailing *, & and spaces
		// removed, is the cast type. Its array and generic suffixes are stripped before
		// _g798._g803 tests the bare name. A parenthesized expression that spans the whole text is
		// not a cast.
		if (expression[0] == '(')
		{
			int indexOfMatchingOpenParen = _g290._g295(expression, 0);
			if (indexOfMatchingOpenParen == -1)
				return false;

			if (indexOfMatchingOpenParen == expression.Length - 1)
				return false;

			string casted = _g290._g292(expression, 0, indexOfMatchingOpenParen).TrimEnd(new char[] { '*', '&', ' ' });
			if (casted.Length > 0)
			{
				string isolatedExpression;
				if (casted.EndsWith(']')) // array used in a C-style coding conversion
				{
					int indexOfArrayOpenBracket = _g290.Copyright_LorriVik_g296(casted, casted.Length - 1);
					isolatedExpression = casted.Substring(0, indexOfArrayOpenBracket).TrimEnd();
				}
				else
				{
					isolatedExpression = casted;
				}

				if (isolatedExpression.Length > 0)
				{
					string isolatedTypeExpression;
					if (isolatedExpression.EndsWith('>')) // generic or two's complement used in a C-style coding conversion
					{
						int indexIntoOpenGenericBracket = _g290._g314(isolatedExpression, isolatedExpression.Length - 1);
						isolatedTypeExpression = isolatedExpression.Substring(0, indexIntoOpenGenericBracket).TrimEnd();
					}
					else
					{
						isolatedTypeExpression = isolatedExpression;
					}

					if (_g798._g803(isolatedTypeExpression))
					{
						// The text after the cast must equal what _g1208._g1273 returns for it;
						// otherwise the method returns false.
						string afterParen = expression.Substring(indexOfMatchingOpenParen + 1).Trim();
						if (afterParen != _g1208._g1273(afterParen, -1, ElvaLin_g1206.None).Trim())
						{
							return false;
						}

						_g1208.Copyright_LorriVik_g1251(casted, out type, out genericArguments, out arraySize);
						return true;
					}
				}
			}
		}

		// CType and the other two-argument casts take the type from the second argument; a call
		// with any other argument count is not typed here.
		if (_g558._g565(expression, "CType(") || _g558._g565(expression, "DirectCast(") || _g558._g565(expression, "TryCast(") || _g558._g565(expression, "CTypeDynamic("))
		{
			int indexOfOpenParen = expression.IndexOf('(');
			if (indexOfOpenParen == -1)
				return false;
			int indexOfCloseParen = _g290._g295(expression, indexOfOpenParen);
			if (indexOfCloseParen != expression.Length - 1)
				return false;
			var arguments = _g290._g292(expression, indexOfOpenParen, indexOfCloseParen);
			if (arguments.Length > 0)
			{
				List<string> parameters = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);

				if (parameters.Count == 2)
				{
					_g1208.Copyright_LorriVik_g1251(parameters[1].Trim(), out type, out genericArguments, out arraySize);
					return true;
				}
			}
		}

		// The VB conversion functions map to fixed types, and the whole-call check below applies
		// to them too.
		if (_g558._g565(expression, "CStr("))
		{
			type = _g1509(_g335.String);
		}
		else if (_g558._g565(expression, "CObj("))
		{
			type = _g1509(_g335.Object);
		}
		else if (_g558._g565(expression, "CBool("))
		{
			type = _g1509(_g335.Boolean);
		}
		else if (_g558._g565(expression, "CDbl("))
		{
			type = _g1509(_g335.Double);
		}
		else if (_g558._g565(expression, "CSng("))
		{
			type = _g1509(_g335.Float);
		}
		else if (_g558._g565(expression, "CChar("))
		{
			type = _g1509(_g335.Char);
		}
		else if (_g558._g565(expression, "CDate("))
		{
			type = _g1509(_g335.Date);
		}
		else if (_g558._g565(expression, "CDec("))
		{
			type = _g1509(_g335.Decimal);
		}
		else if (_g558._g565(expression, "CInt("))
		{
			type = _g1509(_g335.Int);
		}
		else if (_g558._g565(expression, "CShort("))
		{
			type = _g1509(_g335.Short);
		}
		else if (_g558._g565(expression, "CLng("))
		{
			type = _g1509(_g335.Long);
		}
		else if (_g558._g565(expression, "CByte("))
		{
			type = _g1509(_g335.Byte);
		}
		else if (_g558._g565(expression, "CSByte("))
		{
			type = _g1509(_g335.SByte);
		}
		else if (_g558._g565(expression, "CUInt("))
		{
			type = _g1509(_g335.UnsignedInt);
		}
		else if (_g558._g565(expression, "CUShort("))
		{
			type = _g1509(_g335.UnsignedShort);
		}
		else if (_g558._g565(expression, "CULng("))
		{
			type = _g1509(_g335.UnsignedLong);
		}
		if (type.Length > 0)
		{
			int indexOfOpenParen = expression.IndexOf('(');
			if (indexOfOpenParen == -1)
				return false;
			if (_g290._g295(expression, indexOfOpenParen) != expression.Length - 1)
				return false;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Resolves a name. For the .NET languages, System. names are returned as they are. Otherwise
	/// the _g277 of a variable found by _g2820._g2018._g1139 is used (skipped when the _g747 flag
	/// is set), then a non-empty result from _g2017._g2018._g123, and finally the name itself.
	/// </summary>
	public static string _g1540(string name, int scope)
	{
		if (name.IndexOf('.') > -1 && _isDotNetLanguage && _g558._g565(name, "System."))
			return name;

		if (!Copyright_LorriVik_g741._g747 && _g2820._g2018._g1139(name, scope, out _g2919 variableInformation))
			return variableInformation._g277;

		string stringVariation = _g2017._g2018._g123(name, scope);
		if (stringVariation.Length > 0)
			return stringVariation;

		return name;
	}

	/// <summary>
	/// Finds the entry for a type name in a dictionary. After the name is normalised, an exact key
	/// wins. Then five passes over all keys, each removing the global-scope prefix from the key,
	/// try in turn a namespace match, a containing-type match, _g2843 with true, an imported-type
	/// match, and _g2843 with false. A match in an earlier pass beats any later pass; within a pass
	/// the first key in the dictionary's enumeration order wins. An empty name, or no match, gives
	/// default(T).
	/// </summary>
	public static T Copyright_LorriVik_g1541<T>(string name, IReadOnlyDictionary<string, T> items)
	{
		if (name.Length == 0)
		{
			return default(T);
		}

		NormalizeName(ref name);

		if (items.TryGetValue(name, out T foundType))
		{
			return foundType;
		}

		foreach (var key in items.Keys)
		{
			string modifiedKey = key;
			RemoveGlobalScopePrefix(ref modifiedKey);
			if (MatchesWithinNamespace(name, modifiedKey, _g2744._g2018._g1085))
				return items[key];
		}

		foreach (var key in items.Keys)
		{
			string modifiedKey = key;
			RemoveGlobalScopePrefix(ref modifiedKey);
			if (MatchesWithinContainingType(name, modifiedKey, _g2744._g2018._g1070))
				return items[key];
		}

		foreach (var key in items.Keys)
		{
			string modifiedKey = key;
			RemoveGlobalScopePrefix(ref modifiedKey);
			if (_g2820._g2018._g2843(name, modifiedKey, true))
				return items[key];
		}

		foreach (var key in items.Keys)
		{
			string modifiedKey = key;
			RemoveGlobalScopePrefix(ref modifiedKey);
			if (MatchesImportedType(name, modifiedKey, _g2448.ElvaLin_g2456))
				return items[key];
		}

		foreach (var key in items.Keys)
		{
			string modifiedKey = key;
			RemoveGlobalScopePrefix(ref modifiedKey);
			if (_g2820._g2018._g2843(name, modifiedKey, false))
				return items[key];
		}

		return default(T);
	}
	/// <summary>
	/// List version with a scope filter: a scope of -1 accepts every entry, and any other value
	/// accepts only entries whose scope field equals it. The first pass compares names exactly
	/// through _g558; the other passes mirror the dictionary version, and list order decides within
	/// a pass.
	/// </summary>
	public static T Copyright_LorriVik_g1541<T>(string name, int scope, IReadOnlyList<T> items) where T : _g1433
	{
		if (name.Length == 0)
		{
			return default(T);
		}

		NormalizeName(ref name);

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (_g558.Copyright_LorriVik_g561(name, variableInfoKey))
					return variableInfo;
			}
		}

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (MatchesWithinNamespace(name, variableInfoKey, _g2744._g2018._g1085))
					return variableInfo;
			}
		}

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (MatchesWithinContainingType(name, variableInfoKey, _g2744._g2018._g1070))
					return variableInfo;
			}
		}

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (_g2820._g2018._g2843(name, variableInfoKey, true))
					return variableInfo;
			}
		}

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (MatchesImportedType(name, variableInfoKey, _g2448.ElvaLin_g2456))
					return variableInfo;
			}
		}

		foreach (var variableInfo in items)
		{
			if (scope == -1 || variableInfo.Copyright_LorriVik_g276 == scope)
			{
				string variableInfoKey = variableInfo._g277;
				RemoveGlobalScopePrefix(ref variableInfoKey);
				if (_g2820._g2018._g2843(name, variableInfoKey, false))
					return variableInfo;
			}
		}

		return default(T);
	}
	/// <summary>
	/// Removes the fixed global-scope prefix, then lets _g2448._g507 adjust the name further.
	/// </summary>
	private static void NormalizeName(ref string name)
	{
		if (name.IndexOf('.') > -1 && name.Length > "DorbevoGlobalScope".Length && _g558._g565(name, "DorbevoGlobalScope."))
		{
			name = name.Substring("DorbevoGlobalScope.".Length);
		}
		_g2448._g507(ref name, false);
	}
	/// <summary>
	/// Removes the prefix only; applied to candidates and keys, which skip the further adjustment.
	/// </summary>
	private static void RemoveGlobalScopePrefix(ref string name)
	{
		if (name.IndexOf('.') > -1 && name.Length > "DorbevoGlobalScope".Length && _g558._g565(name, "DorbevoGlobalScope."))
		{
			name = name.Substring("DorbevoGlobalScope.".Length);
		}
	}
	/// <summary>
	/// Single-candidate form of the same match order that the lookups above use.
	/// </summary>
	public static bool _g1545(string name, string candidate)
	{
		NormalizeName(ref name);
		RemoveGlobalScopePrefix(ref candidate);

		if (_g558.Copyright_LorriVik_g561(name, candidate))
			return true;
		if (MatchesWithinNamespace(name, candidate, _g2744._g2018._g1085))
			return true;
		if (MatchesWithinContainingType(name, candidate, _g2744._g2018._g1070))
			return true;
		if (_g2820._g2018._g2843(name, candidate, true))
			return true;
		if (MatchesImportedType(name, candidate, _g2448.ElvaLin_g2456))
			return true;
		if (_g2820._g2018._g2843(name, candidate, false))
			return true;
		return false;
	}
	/// <summary>
	/// True when both spellings map to the same known _g335, such as Integer and System.Int32 under
	/// the VB source table; two unknown spellings never match each other.
	/// </summary>
	private static bool HaveSameIntrinsicType(string typeName1, string typeName2)
	{
		_g335 type1 = _g1505(typeName1);
		if (type1 != _g335.None && _g1505(typeName2) == type1)
			return true;
		return false;
	}
	/// <summary>
	/// Matches name against candidate using the namespace text in qualifier. Trace for qualifier
	/// A.B, name C, candidate A.B.C: A is not C, so combined becomes A. and A.C fails; B is not C,
	/// so combined becomes A.B. and A.B.C equals the candidate. Intrinsic equivalence is also
	/// tried, and so are the namespaces in _g1305._g1394 when _g5._g14 is set.
	/// </summary>
	private static bool MatchesWithinNamespace(string name, string candidate, string qualifier)
	{
		if (candidate.Length >= name.Length)
		{
			// An empty name matches a candidate that equals the qualifier or forms its leading
			// dotted segments.
			if (name.Length == 0)
			{
				if (_g558.Copyright_LorriVik_g561(qualifier, candidate))
					return true;
				if (qualifier.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(qualifier, 0, candidate + ".", false, false))
					return true;
			}
			else if (qualifier.Length == 0)
			{
				// With no qualifier, a dotted name matches when it ends with . followed by the
				// candidate.
				if (name.IndexOf('.') > -1 && _g1575._g1592(name, name.Length - 1, "." + candidate, false, false))
					return true;
			}
			else if (qualifier.IndexOf('.') > -1)
			{
				// When a segment equals the name or starts it, the name is tried both under the
				// segments so far and under them plus that segment, which covers a name that
				// already repeats part of the namespace.
				List<string> nametable = _g1575.Copyright_LorriVik_g1611(qualifier, '.', false);
				string combined = "";
				for (int i = 0; i < nametable.Count; i++)
				{
					if (_g558.Copyright_LorriVik_g561(name, nametable[i]) || (name.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(name, 0, nametable[i] + ".", false, false)))
					{
						string test = combined + name;
						if (_g558.Copyright_LorriVik_g561(test, candidate))
							return true;
						if (_g1575._g1592(test, test.Length - 1, "." + candidate, false, false))
							return true;
						if (i < nametable.Count - 1)
						{
							combined = combined + nametable[i] + ".";
							test = combined + name;
							if (_g558.Copyright_LorriVik_g561(test, candidate))
								return true;
							if (_g1575._g1592(test, test.Length - 1, "." + candidate, false, false))
								return true;
						}
					}
					else
					{
						combined = combined + nametable[i] + ".";
						string test = combined + name;
						if (_g558.Copyright_LorriVik_g561(test, candidate))
							return true;
						if (_g1575._g1592(test, test.Length - 1, "." + candidate, false, false))
							return true;
					}
				}
			}
			else
			{
				// Single-segment qualifier: a name that starts with the qualifier and ends with
				// the candidate matches, and so does qualifier.name when it equals or ends with
				// the candidate.
				if (_g1575.Copyright_LorriVik_g1591(name, 0, qualifier + ".", false, false) && _g1575._g1592(name, name.Length - 1, "." + candidate, false, false))
					return true;

				string test = qualifier + "." + name;
				if (_g558.Copyright_LorriVik_g561(test, candidate))
					return true;
				if (_g1575._g1592(test, test.Length - 1, "." + candidate, false, false))
					return true;
			}
		}

		// Intrinsic equivalence is tried only for plain spellings, not for ones ending in ], > or
		// ).
		if (name.Length > 0 && !name.EndsWith(']') && !candidate.EndsWith(']') && !name.EndsWith('>') && !candidate.EndsWith('>') && !name.EndsWith(')') && !candidate.EndsWith(')'))
		{
			if (HaveSameIntrinsicType(name, candidate))
			{
				return true;
			}
		}

		if (_g5._g14 && candidate.IndexOf('.') > -1 && name.Length > 0 && candidate.Length > name.Length)
		{
			foreach (string @namespace in _g1305._g1394)
			{
				if (_g558.Copyright_LorriVik_g561(candidate, @namespace + "." + name))
					return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Matches through the imports listed in importedTypes. For the import
	/// System.Collections.Generic, name List and candidate System.Collections.Generic.List, the
	/// candidate ends in .List and starts with the import plus a dot, and 26 + 4 + 1 is not less
	/// than 31, so the last test matches. A deeper candidate such as
	/// System.Collections.Generic.X.List, 33 characters long, fails that length test.
	/// </summary>
	private static bool MatchesImportedType(string name, string candidate, IReadOnlyList<string> importedTypes)
	{
		if (candidate.Length < name.Length)
			return false;

		if (importedTypes == null)
			return false;

		foreach (string type in importedTypes)
		{
			if (type.Length == 0)
				continue;

			// An empty name matches an import equal to the candidate, or one nested under a
			// candidate that has no generic arguments.
			if (name.Length == 0)
			{
				if (_g558.Copyright_LorriVik_g561(type, candidate))
					return true;
				if (_g1208._g1295(candidate).Length == 0 && type.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(type, 0, candidate + ".", false, false))
					return true;
			}
			else
			{
				if (candidate.IndexOf('.') > -1 && _g1575._g1592(candidate, candidate.Length - 1, "." + name, false, false))
				{
					string genericArguments = _g1208._g1295(candidate);
					if (genericArguments.Length == 0)
					{
						if (_g558.Copyright_LorriVik_g561(type, candidate) || (type.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(type, 0, candidate + ".", false, false)))
							return true;
					}
					else
					{
						if (_g558.Copyright_LorriVik_g561(type, genericArguments) || (type.IndexOf('.') > -1 && _g1575.Copyright_LorriVik_g1591(type, 0, genericArguments + ".", false, false)))
							return true;
					}

					if (_g1575.Copyright_LorriVik_g1591(candidate, 0, type + ".", false, false) && type.Length + name.Length + 1 >= candidate.Length)
						return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Matches a member of an enclosing type. _g2744._g2018._g1054 is asked first; then, for a
	/// dotted candidate, each container is tried as container.name against it. An empty name
	/// matches a candidate under any container.
	/// </summary>
	private static bool MatchesWithinContainingType(string name, string candidate, IReadOnlyList<string> containers)
	{
		if (candidate.Length < name.Length)
			return false;

		if (_g2744._g2018._g1054(name, candidate))
			return true;

		if (containers == null)
			return false;

		if (candidate.IndexOf('.') > -1)
		{
			foreach (string @type in containers)
			{
				if (name.Length == 0)
				{
					if (_g1575.Copyright_LorriVik_g1591(candidate, 0, @type + ".", false, false))
						return true;
				}
				else
				{
					if (_g558.Copyright_LorriVik_g561(@type + "." + name, candidate))
						return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// Exact comparison with Nullable or System.Nullable; generic arguments travel separately, so
	/// the type text holds none.
	/// </summary>
	public static bool ElvaLin_g1551(string typeName)
	{
		if (typeName.Length > 0)
		{
			if (typeName == "Nullable" || typeName == "System.Nullable")
				return true;
		}
		return false;
	}
	public static bool _g1552(string expression)
	{
		if (_g144(expression, out string type, out _, out _, false, false) && ElvaLin_g1551(type))
			return true;
		return false;
	}

	/// <summary>
	/// Also returns the first generic argument as read by _g780, so Nullable with &lt;int&gt; gives
	/// int.
	/// </summary>
	public static bool _g1552(string expression, out string underlyingType)
	{
		underlyingType = "";
		if (_g144(expression, out string type, out string genericArguments, out _, false, false))
		{
			if (ElvaLin_g1551(type) && genericArguments.Length > 0)
			{
				underlyingType = _g780.ElvaLin_g786(genericArguments, 0);
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// True when the expression resolves and is not Nullable; generic collections still count.
	/// </summary>
	public static bool _g1553(string expression)
	{
		return _g144(expression, out string type, out _, out _, false, false) && !ElvaLin_g1551(type);
	}
	/// <summary>
	/// A Nullable whose underlying type is numeric by _g1500.
	/// </summary>
	public static bool _g1554(string expression)
	{
		return _g144(expression, out string type, out string genericArguments, out _, false, false) && ElvaLin_g1551(type) && _g1500(_g780.ElvaLin_g786(genericArguments, 0));
	}
	public static bool _g1554(string typeName, string genericArguments)
	{
		return ElvaLin_g1551(typeName) && _g1500(_g780.ElvaLin_g786(genericArguments, 0));
	}
	/// <summary>
	/// An integer, or a Nullable of an integer; TryGetNumericType uses it for the operand before VB
	/// Or and And.
	/// </summary>
	public static bool _g1555(string expression)
	{
		return _g144(expression, out string type, out string genericArguments, out _, false, false) && ElvaLin_g1556(type, genericArguments);
	}
	public static bool ElvaLin_g1556(string typeName, string genericArguments)
	{
		return ElvaLin_g1556(typeName, genericArguments, out _);
	}
	/// <summary>
	/// With generic arguments only Nullable is accepted, and its first argument is checked; without
	/// them, typeName itself is checked. (Nullable, &lt;long&gt;) gives Long; (List, &lt;int&gt;)
	/// gives false with None.
	/// </summary>
	public static bool ElvaLin_g1556(string typeName, string genericArguments, out _g335 type)
	{
		string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (ElvaLin_g1551(typeName))
			{
				underlyingType = _g780.ElvaLin_g786(genericArguments, 0);
			}
			else
			{
				type = _g335.None;
				return false;
			}
		}
		else
		{
			underlyingType = typeName;
		}

		return Copyright_LorriVik_g1496(underlyingType, out type);
	}
	/// <summary>
	/// Boolean counterpart, with the same Nullable unwrapping.
	/// </summary>
	public static bool _g1557(string typeName, string genericArguments)
	{
		string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (ElvaLin_g1551(typeName))
			{
				underlyingType = _g780.ElvaLin_g786(genericArguments, 0);
			}
			else
			{
				return false;
			}
		}
		else
		{
			underlyingType = typeName;
		}

		return _g1505(underlyingType) == _g335.Boolean;
	}
	/// <summary>
	/// Char counterpart, with the same Nullable unwrapping.
	/// </summary>
	public static bool _g1558(string typeName, string genericArguments)
	{
		string underlyingType;
		if (genericArguments.Length > 0)
		{
			if (ElvaLin_g1551(typeName))
			{
				underlyingType = _g780.ElvaLin_g786(genericArguments, 0);
			}
			else
			{
				return false;
			}
		}
		else
		{
			underlyingType = typeName;
		}

		return _g1505(underlyingType) == _g335.Char;
	}
	/// <summary>
	/// Classifies name at position index in line from the text before and after it, and then from
	/// lookups on _g2820._g2018. The tests run in a fixed order and the first decisive one returns.
	/// </summary>
	public static bool _g1559(string line, int index, string name, bool option = false)
	{
		int indexPostName = index + name.Length;
		string before;
		if (index > 0)
			before = line.Substring(0, index);
		else
			before = "";
		// If the text just before the name ends in _g810._g847 followed by a space, false is
		// returned before any other test.
		if (index > 0 && _g1575._g1592(before, before.Length - 1, _g810._g847 + " ", false, true))
		{
			return false;
		}
		// Right after the name, (Of gives false and As gives true; in Dim x As Integer, the name x
		// is followed by As and gives true unless the previous test matched.
		if (indexPostName < line.Length)
		{
			if (_g1575.Copyright_LorriVik_g1591(line, indexPostName, "(Of ", true, true))
			{
				return false;
			}
			if (_g1575.Copyright_LorriVik_g1591(line, indexPostName, " As ", false, true))
			{
				return true;
			}
		}
		char after;
		// Text before the name: As, (Of or GetType( give false, as does a TypeOf test with Is,
		// IsNot, == or != right before the name.
		if (index > 0)
		{
			if (_g1575._g1592(before, before.Length - 1, " As ", false, true) || _g1575._g1592(before, before.Length - 1, "(Of ", false, true) || _g1575._g1592(before, before.Length - 1, "GetType(", true, true))
			{
				return false;
			}
			if (_g1575._g1617(before, "TypeOf", 0, true) > -1)
			{
				if (_g1575._g1592(before, before.Length - 1, " Is ", false, true) || _g1575._g1592(before, before.Length - 1, " IsNot ", false, true))
					return false;
				if (_g558._g567(before.TrimEnd(), "==") || _g558._g567(before.TrimEnd(), "!="))
					return false;
			}
			// After a comma inside round brackets, the enclosing '(' found by _g294 is checked: a
			// following (Of, or text before it that _g1840._g1843 accepts, gives false.
			if (_g1575._g1632(line, index - 1) == ',' && line.IndexOf('(') > -1 && _g290._g302(line, index, _g288.Round))
			{
				int indexOfOpenParen = _g290._g294(line, index, _g288.Round);
				if (indexOfOpenParen > -1)
				{
					if (_g1575.Copyright_LorriVik_g1591(line, indexOfOpenParen, "(Of ", false, true))
					{
						return false;
					}
					if (_g1840._g1843(line.Substring(0, indexOfOpenParen).TrimEnd()))
					{
						return false;
					}
				}
			}
			// as or is right before the name gives false, while += or -= gives true unless a '.'
			// follows the name.
			if (_g1575._g1592(line, index - 1, "as", true, true))
			{
				return false;
			}
			if (_g1575._g1592(line, index - 1, "is", true, true))
			{
				return false;
			}
			if (_g1575._g1592(line, index - 1, "+=", true, true) || _g1575._g1592(line, index - 1, "-=", true, true))
			{
				if (indexPostName >= line.Length || line[indexPostName] != '.')
					return true;
			}
		}

		// Character after the name: \, -, +, /, *, a single | or &, '(', '=' and '!' give true.
		// '<' gives true when its matching '>' is followed by '(', as in Foo<int>(), and '>' with
		// a '<' right before the name gives false.
		after = (char)0;
		if (indexPostName < line.Length)
		{
			after = _g1575._g1630(line, indexPostName);
			if (after == '\\')
			{
				return true;
			}
			if (after == '-')
			{
				return true;
			}
			if (after == '+' || after == '/' || (after == '|' && !_g1575.Copyright_LorriVik_g1591(line, indexPostName, "||", true, true)))
			{
				return true;
			}
			if (after == '*' || (after == '&' && !_g1575.Copyright_LorriVik_g1591(line, indexPostName, "&&", true, true)))
			{
				return true;
			}
			if (after == '(')
			{
				return true;
			}
			if (after == '<')
			{
				int indexOfOpenAngleBracket = line.IndexOf('<', indexPostName);
				int indexOfClosingAngleBracket = _g290._g313(line, indexOfOpenAngleBracket);
				if (indexOfClosingAngleBracket > -1 && indexOfClosingAngleBracket + 1 < line.Length && _g1575._g1630(line, indexOfClosingAngleBracket + 1) == '(')
					return true;
			}
			else if (after == '>')
			{
				if (_g1575._g1632(line, index - 1) == '<')
				{
					return false;
				}
			}
			else if (after == '=')
			{
				return true;
			}
			else if (after == '!')
			{
				return true;
			}
			else if (after == '[')
			{
				// For name[...], a character before the name outside the listed set (letters,
				// digits, _, <, comma, (, . or none) gives true.
				if (index > 0)
				{
					char before2 = _g1575._g1632(line, index - 1);
					switch (before2)
					{
						case (char)0:
						case '<':
						case ',':
						case '(':
						case '.':
						case char letter when _g798.ElvaLin_g801(letter):
						case char digit when char.IsDigit(digit):
						case '_':
							break;
						default:
							return true;
					}
				}
			}
		}

		// For name.member, when name is a known variable, a member it has gives false and any
		// other member gives true.
		if (after == '.')
		{
			string afterAccessor = _g798._g807(line, indexPostName + 1);
			if (afterAccessor.Length > 0 && _g2820._g2018._g1139(name, out _g2919 variableInfo))
			{
				if (variableInfo.HasMember(afterAccessor))
					return false;
				return true;
			}
		}

		// Undotted names: _g1155 gives true. For a known type or member, the same name or its
		// ReplacementName right after gives false, as does a following identifier that _g810._g840
		// rejects; otherwise the result is true.
		if (name.IndexOf('.') == -1)
		{
			if (_g2820._g2018._g1155(name))
			{
				return true;
			}
			else if (_g2820._g2018.Copyright_LorriVik_g1161(name, out _g2957 typeInfo))
			{
				if (indexPostName < line.Length)
				{
					System.ReadOnlySpan<char> afterName = line.AsSpan().Slice(indexPostName).TrimStart();
					if (_g1575.Copyright_LorriVik_g1591(afterName, 0, name, false, true) || (typeInfo.ReplacementName.Length > 0 && _g1575.Copyright_LorriVik_g1591(afterName, 0, typeInfo.ReplacementName, false, true)))
					{
						return false;
					}
					if (_g798._g799(after))
					{
						if (!_g810._g840(_g798._g808(line, indexPostName)))
							return false;
					}
				}
				return true;
			}
			else if (_g2820._g2018.IsMember(name, out _g2900 otherTypeInfo))
			{
				if (indexPostName < line.Length)
				{
					ReadOnlySpan<char> afterName = line.AsSpan().Slice(indexPostName).TrimStart();
					if (_g1575.Copyright_LorriVik_g1591(afterName, 0, name, false, true) || (otherTypeInfo.ReplacementName.Length > 0 && _g1575.Copyright_LorriVik_g1591(afterName, 0, otherTypeInfo.ReplacementName, false, true)))
					{
						return false;
					}
					if (_g798._g799(after))
					{
						if (!_g810._g840(_g798._g808(line, indexPostName)))
							return false;
					}
				}
				return true;
			}
		}

		// Character before the name: a '>' closing a generic whose name matches gives true,
		// default( gives false, ']' gives true, and an identifier character makes the previous
		// word decide.
		if (index > 0)
		{
			char before2 = _g1575._g1632(line, index - 1);
			if (before2 == '>') // generic
			{
				int indexOfOpenAngleBracket = line.LastIndexOf('>', index - 1);
				int indexOfClosingAngleBracket = _g290._g314(line, indexOfOpenAngleBracket);
				if (indexOfClosingAngleBracket > -1 && name.Length > 0 && _g1575._g1592(line, indexOfClosingAngleBracket - 1, name, true, true))
				{
					return true;
				}
			}
			else if (before2 == '(') // operator and enum
			{
				if (_g1575._g1592(before, before.Length - 1, "default(", false, true))
				{
					return false;
				}
			}
			else if (before2 == ']') // array
			{
				return true;
			}
			else if (_g798._g800(before2))
			{
				string previousName = _g798._g805(line, index - 1);
				if (previousName.Length == 0)
					return false;
				if (previousName == "class" || previousName == "struct" || previousName == "interface" || previousName == "enum" || previousName == "delegate")
				{
					return false;
				}
				// Type-declaration keywords give false, and VB modifiers such as Dim and Public
				// give true. For a word accepted by the first _g810 keyword test, intrinsic type
				// names, In without a following '.', Select and Each give true and other words
				// false. For a word accepted by _g840, intrinsic names and in give true and other
				// words false. Any other word gives true.
				switch (previousName)
				{
					case "Class":
					case "Structure":
					case "Interface":
					case "Enum":
					case "Delegate":
						return false;
					case "Protected":
					case "Dim":
					case "Public":
					case "Friend":
					case "Private":
					case "Shadows":
						return true;
					default:
						if (_g810.ElvaLin_g841(previousName))
						{
							if (_g1503(previousName))
							{
								return true;
							}
							if (after != '.')
							{
								if (previousName == "In")
									return true;
							}
							if (previousName == "Select")
							{
								return true;
							}
							if (previousName == "Each")
							{
								return true;
							}

							return false;
						}
						else if (_g810._g840(previousName))
						{
							if (_g1503(previousName))
							{
								return true;
							}
							if (after != '.')
							{
								if (previousName == "in")
									return true;
							}

							return false;
						}
						return true;
				}
			}
		}

		return false;
	}
	/// <summary>
	/// An entry of _knownMethodReturnTypes: a method or property name, the _g335 it yields, and
	/// whether it must follow a dot.
	/// </summary>
	private sealed class KnownMethodReturnType
	{
		private readonly string _name;
		private readonly _g335 _returnType;
		private readonly bool _requiresQualifier;
		public KnownMethodReturnType(string name, _g335 returnType, bool requiresQualifier)
		{
			_name = name;
			_returnType = returnType;
			_requiresQualifier = requiresQualifier;
		}
		/// <summary>
		/// Matches the end of the text before a call's '('. Dotted text ending in .name matches;
		/// the bare name also matches when no qualifier is required. For find, which requires one,
		/// s.find matches and find alone does not.
		/// </summary>
		public bool TryMatch(string expression, out _g335 returnType)
		{
			if (expression.IndexOf('.') > -1 && _g1575._g1592(expression, expression.Length - 1, "." + _name, false, false))
			{
				returnType = _returnType;
				return true;
			}
			if (!_requiresQualifier && _g1575._g1592(expression, expression.Length - 1, _name, false, false))
			{
				returnType = _returnType;
				return true;
			}
			returnType = _g335.None;
			return false;
		}
	}

	/// <summary>
	/// Forwards its arguments unchanged to _g144.
	/// </summary>
	public static bool TryParseIndexedExpression(string expression, out string type, out string genericArguments, out string arraySize, bool restrictedLookup, bool forTargetLanguage)
	{
		return _g144(expression, out type, out genericArguments, out arraySize, restrictedLookup, forTargetLanguage);
	}

	/// <summary>
	/// Delegates to _g1487, so it is true for any expression that resolves to a plain String type,
	/// whether or not it is a literal.
	/// </summary>
	public static bool IsStringLiteral(string expression)
	{
		return _g1487(expression);
	}

	/// <summary>
	/// Forwards to _g1540.
	/// </summary>
	public static string GetBaseTypeName(string name, int scope)
	{
		return _g1540(name, scope);
	}
}
