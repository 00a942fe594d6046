using System.Text;

namespace InstantCSharp.Tests;

/// <summary>
/// xUnit disposes each test class instance after its test, so the two shared stores are reset
/// between tests.
/// </summary>
public class ExpressionTests : IDisposable
{
    public void Dispose()
    {
        _g2744._g2018.Reset(false, "");
        _g2820._g2018.Reset();
    }

    /// <summary>
    /// Opens a class named Calculator so that member lines are read inside a class.
    /// </summary>
    private static void EnterClass()
    {
        _g2744._g2018._g2749("Calculator", null, null, Copyright_LorriVik_g336.ClassType, 0, false, "");
    }

    /// <summary>
    /// The returned operand keeps its trailing space. In "10 - 3 * 2" the scan stops at the
    /// lower-precedence "-" and returns "3 ". A parenthesized group is returned whole.
    /// </summary>
    [Theory]
    [InlineData("x = a.b(1) + c", "+", "None", "a.b(1) ")]
    [InlineData("y = new Foo().Value * 2", "*", "None", "new Foo().Value ")]
    [InlineData("y = 10 - 3 * 2", "*", "None", "3 ")]
    [InlineData("b = a > 0 AndAlso c < 2", "AndAlso", "None", "a > 0 ")]
    [InlineData("r = (a + b) \\ c", "\\", "Multiplicative", "(a + b) ")]
    [InlineData("r = a + b Mod c", " Mod ", "VBIntegerDivision", "b")]
    public void ReadsTheOperandBeforeAnOperatorBackToItsStart(string line, string operatorText, string precedence, string expected)
    {
        string operand = _g1208._g1272(line, line.IndexOf(operatorText), Enum.Parse<ElvaLin_g1206>(precedence));

        Assert.Equal(expected, operand);
    }

    [Theory]
    [InlineData("    Public Sub Swap(ByRef a As Integer, ByRef b As Integer)", "    public void Swap(ref int a, ref int b)", false)]
    [InlineData("    Public Function Add(ByVal x As Integer, Optional ByVal y As Integer = 1) As Integer", "    public int Add(int x, int y = 1)", false)]
    [InlineData("    Function Find(Optional ByVal name As String = \"\", Optional ByRef count As Integer = 0) As Boolean", "    public bool Find(string name, ref int count)", true)]
    [InlineData("    Public Function Sum(ByVal ParamArray values() As Integer) As Integer", "    public int Sum(params int[] values)", false)]
    [InlineData("    Public Function First(Of T)(ByVal items As List(Of T)) As T", "    public T First<T>(List<T> items)", false)]
    [InlineData("    Public Sub Dispose() Implements IDisposable.Dispose", "    public void Dispose()", false)]
    public void ConvertsAMethodHeaderWithItsParameters(string header, string expected, bool needsOverloads)
    {
        // Steps run in this order before the final conversion. Modifiers are split off the line
        // only when the first read finds none.
        EnterClass();
        string line = header;
        _g5._g7 = line;
        string modifiers = _g1892._g1894(line);
        if (modifiers.Length == 0)
        {
            _g1892._g1898(ref line, out modifiers);
        }
        var converter = new MethodHeaderConverter();
        converter.Copyright_LorriVik_g1956(ref line, false);
        converter._g1958(ref line, out _);
        _g2744._g2018._g1089(line);

        converter._g1974(modifiers, ref line, false, false, false, false, "Calculator", new StringBuilder(), new List<string> { header }, 0, null, Copyright_LorriVik_g3066.StandardMethodHeader);

        Assert.Equal(expected, line);
        // Only the Find header needs overloads: its optional parameters include a ByRef, and both
        // defaults are dropped from the output.
        Assert.Equal(needsOverloads, converter.Copyright_LorriVik_g1941 && converter._g1938);
    }

    [Fact]
    public void ConvertsASharedConstructorHeaderWithoutAccess()
    {
        EnterClass();
        string line = "    Shared Sub new()";
        _g5._g7 = line;
        string modifiers = _g1892._g1894(line);
        if (modifiers.Length == 0)
        {
            _g1892._g1898(ref line, out modifiers);
        }
        var converter = new MethodHeaderConverter();
        converter.Copyright_LorriVik_g1956(ref line, false);
        _g2744._g2018._g1089(line);

        converter._g1974(modifiers, ref line, false, false, false, false, "Calculator", new StringBuilder(), new List<string> { line }, 0, null, Copyright_LorriVik_g3066.ConstructorMethodHeader);
        converter._g1957(ref line, out _);

        Assert.Equal("    static Calculator()", line);
    }

    [Theory]
    [InlineData("        Swap(x, y)", "        Swap(ref x, ref y)")]
    [InlineData("        total = Twice(v) + 1", "        total = Twice(ref v) + 1")]
    [InlineData("        Console.WriteLine(Twice(v))", "        Console.WriteLine(Twice(ref v))")]
    [InlineData("        other.Swap(x, y)", "        other.Swap(x, y)")]
    [InlineData("        this.Swap(x, y)", "        this.Swap(ref x, ref y)")]
    [InlineData("        Draw(, 3)", "        Draw(null, 3)")]
    [InlineData("        Tag(\"x\") = 5", "        set_Tag(\"x\", 5)")]
    [InlineData("        o = Tag(\"y\")", "        o = get_Tag(\"y\")")]
    public void ReferencesMatchedToTheirDeclarationAreConverted(string code, string expected)
    {
        EnterClass();
        // Calls are matched to these declarations. Only unqualified or this. calls gain ref. An
        // omitted argument becomes null, and the parameterized property becomes get_ and set_
        // calls.
        _g2820._g2018.AddMethod("Public", "Swap", "Calculator", "    Public Sub Swap(ByRef a As Integer, ByRef b As Integer)", false, false, false, false, false, null, false);
        _g2820._g2018.AddMethod("Public", "Twice", "Calculator", "    Public Function Twice(ByRef n As Integer) As Integer", false, false, false, false, false, null, false);
        _g2820._g2018.AddMethod("Public", "Draw", "Calculator", "    Public Sub Draw(Optional ByVal color As String = null, Optional ByVal width As Integer = 1)", false, false, false, false, false, null, false);
        _g2820._g2018.AddMethod("Public", "Tag", "Calculator", "    Public Property Tag(ByVal key As String) As Object", false, false, false, false, false, null, false);
        string line = code;
        bool changed = false;

        _g2820._g2018._g2854(ref line, new Copyright_LorriVik_g2281(), false, new StringBuilder(), "Calculator", new List<string> { code }, 0, false, ref changed, false);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void AFunctionOfAVariablesTypeIsCalledWithParentheses()
    {
        // Meter and its function Fee are registered, then the class scope is reset to Calculator.
        // Fee can then only be found through the type of the local meter.
        _g2744._g2018._g2749("Meter", null, null, Copyright_LorriVik_g336.ClassType, 0, false, "");
        var meter = new _g2919("Meter", "Meter", Copyright_LorriVik_g336.ClassType, false, "Public", null);
        _g2820._g2018.AddType("Meter", meter);
        meter._g548("Fee", true, 0, 0, true, _g332.UserCode, false, false);
        _g2820._g2018.AddMethod("Public", "Fee", "Meter", "    Public Function Fee() As Integer", false, false, false, false, false, null, false);
        _g2744._g2018.Reset(false, "");
        EnterClass();
        _g2820._g2018._g2873("meter", 0, "Meter", "", "", false, false, false, false);
        string line = "        t = meter.Fee + 1";
        bool changed = false;

        _g2820._g2018._g2857(ref line, new Copyright_LorriVik_g2281(), false, new StringBuilder(), "Calculator", new List<string> { line }, 0, false, ref changed, false);

        Assert.Equal("        t = meter.Fee() + 1", line);
    }

    [Theory]
    [InlineData(false, "Imports System.Text", "ImportsStatement")]
    [InlineData(false, "Namespace Demo", "NamespaceStatement")]
    [InlineData(false, "Module Program", "ModuleHeader")]
    [InlineData(true, "    Shared Sub new()", "ConstructorMethodHeader")]
    [InlineData(true, "    Function Area() As Double", "StandardMethodHeader")]
    [InlineData(true, "    ReadOnly Property Name As String", "PropertyMethodHeader")]
    [InlineData(true, "    Public Shared Operator +(ByVal a As Foo, ByVal b As Foo) As Foo", "OperatorMethodHeader")]
    [InlineData(true, "    Declare Function GetTickCount Lib \"kernel32\" () As Integer", "OlderStyleAPIDeclaration")]
    [InlineData(true, "    Delegate Sub Notify(ByVal message As String)", "DelegateDeclaration")]
    [InlineData(true, "    Custom Event Changed As EventHandler", "CustomEvent")]
    [InlineData(true, "    Event Done As EventHandler", "EventDeclaration")]
    [InlineData(true, "    Dim count As Integer", "FieldDeclaration")]
    [InlineData(true, "    Shared ReadOnly names As New List(Of String)", "FieldDeclaration")]
    public void ClassifiesALineWithTheModifiersItIsGiven(bool inClass, string code, string expected)
    {
        // Lines that are not class members are classified at file level without entering a class.
        if (inClass)
        {
            EnterClass();
        }
        string line = code;
        string modifiers = _g1892._g1894(line);
        if (modifiers.Length == 0)
        {
            _g1892._g1898(ref line, out modifiers);
        }

        Copyright_LorriVik_g3066 kind = _g3068._g3080(line, modifiers, false);

        Assert.Equal(expected, kind.ToString());
    }
}
