namespace InstantCSharp.Tests;

public class CastConversionTests
{
    [Theory]
    [InlineData("f = TryCast(sender, Form)", "f = sender as Form")]
    [InlineData("t = TryCast(o, Form).Text", "t = (o as Form).Text")]
    public void ConvertsTryCastToAs(string code, string expected)
    {
        string line = code;

        CastConversions.ConvertTryCast(ref line);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void ConvertsDirectCastToACast()
    {
        string line = "c = DirectCast(o, Control)";

        CastConversions.ConvertDirectCast(ref line);

        Assert.Equal("c = (Control)o", line);
    }

    /// <summary>
    /// A numeric CType uses System.Convert rather than a plain cast, because a C# cast would not
    /// convert a string.
    /// </summary>
    [Fact]
    public void ConvertsCTypeToANumericTypeWithConvert()
    {
        string line = "n = CType(s, Integer)";

        CastConversions.ConvertCType(ref line);

        Assert.Equal("n = System.Convert.ToInt32(s)", line);
    }

    [Fact]
    public void CastsToASourceInterfaceOnlyWhenTheValueIsNotAlreadyOne()
    {
        string vbCode = string.Join("\r\n",
            "Namespace Geometry",
            "    Public Interface IShape",
            "    End Interface",
            "    Public Class Circle",
            "        Implements IShape",
            "    End Class",
            "    Public Class Canvas",
            "        Public Sub Draw(ByVal o As Object)",
            "            Dim shape As IShape = TryCast(New Circle(), IShape)",
            "            Dim other As IShape = o",
            "        End Sub",
            "    End Class",
            "End Namespace");

        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();
        string csharp = worker.CSharpCode;

        Assert.Contains("IShape shape = new Circle() as IShape;", csharp);
        // Circle already implements IShape, so the 'as' form is kept. An Object assigned to IShape
        // needs an explicit cast in C#.
        Assert.Contains("IShape other = (IShape)o;", csharp);
    }

    [Fact]
    public void CTypeToATypesOwnNarrowingOperatorBecomesACast()
    {
        string vbCode = string.Join("\r\n",
            "Public Structure Money",
            "    Public ReadOnly Cents As Long",
            "    Public Shared Narrowing Operator CType(ByVal m As Money) As Long",
            "        Return m.Cents",
            "    End Operator",
            "End Structure",
            "Module Program",
            "    Sub Main(ByVal m As Money, ByVal o As Object)",
            "        Dim c As Long = CType(m, Long)",
            "        Dim d As Long = CLng(o)",
            "    End Sub",
            "End Module");

        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();
        string csharp = worker.CSharpCode;

        // A CType the type defines itself as a Narrowing operator maps to a C# cast. CLng on
        // Object still goes through Convert.
        Assert.Contains("long c = (long)m;", csharp);
        Assert.Contains("long d = Convert.ToInt64(o);", csharp);
    }

    [Fact]
    public void ValuesTakeTheTypeTheyAreAssignedPassedOrReturnedTo()
    {
        string vbCode = string.Join("\r\n",
            "Public Enum Level",
            "    Low",
            "    High",
            "End Enum",
            "Public Class Ledger",
            "    Inherits List(Of Integer)",
            "    Private total As Decimal",
            "    Public Sub Deposit(ByVal amount As Decimal)",
            "        total += amount",
            "    End Sub",
            "    Public Function Rule(ByVal text As String) As Func(Of Integer, Boolean)",
            "        Dim lvl As Level = Level.High",
            "        Dim code As Integer = lvl",
            "        Dim power As Integer = 3",
            "        power ^= 2",
            "        Dim fee As Decimal = 1.5D",
            "        Deposit(10)",
            "        Dim valid As Object = IsNumeric(text)",
            "        Return Function(n)",
            "                   Return valid",
            "               End Function",
            "    End Function",
            "End Class");

        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();
        string csharp = worker.CSharpCode;

        Assert.Contains("public class Ledger : List<int>", csharp);
        // An enum does not convert implicitly to int in C#.
        Assert.Contains("int code = (int)lvl;", csharp);
        // Math.Pow returns double, so the result is cast back to int.
        Assert.Contains("power = (int)Math.Pow(power, 2);", csharp);
        Assert.Contains("decimal fee = 1.5M;", csharp);
        // The Integer literal takes the Decimal parameter type as an M suffix.
        Assert.Contains("Deposit(10M);", csharp);
        Assert.Contains("return valid;", csharp);
        // IsNumeric is turned into a generated NumericHelper class.
        Assert.Contains("public static class NumericHelper\r\n{\r\n", csharp);
    }
}
