namespace InstantCSharp.Tests;

public class SnippetConversionTests
{
    private static string ConvertSnippet(string vbCode)
    {
        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();
        return worker.CSharpCode;
    }

    [Fact]
    public void ModuleIsConvertedThroughAllPasses()
    {
        string vbCode = string.Join("\r\n",
            "Module Greeter",
            "    Private _name As String = \"World\"",
            "",
            "    Public Property Name() As String",
            "        Get",
            "            Return _name",
            "        End Get",
            "        Set(ByVal value As String)",
            "            _name = value",
            "        End Set",
            "    End Property",
            "",
            "    Public Sub Greet()",
            "        Dim message As String = \"Hello, \" & _name & \"!\"",
            "        If message.Length > 0 Then",
            "            Console.WriteLine(message)",
            "        End If",
            "    End Sub",
            "",
            "    Public Function Sum(ByVal count As Integer) As Integer",
            "        Dim total As Integer = 0",
            "        For i As Integer = 1 To count",
            "            total += i",
            "        Next",
            "        Return total",
            "    End Function",
            "End Module");

        string csharp = ConvertSnippet(vbCode);

        // A VB Module becomes an internal static class, and each of its members becomes static.
        Assert.Contains("internal static class Greeter", csharp);
        Assert.Contains("private static string _name = \"World\";", csharp);
        Assert.Contains("public static string Name", csharp);
        Assert.Contains("set\r\n        {\r\n            _name = value;", csharp);
        Assert.Contains("public static void Greet()", csharp);
        Assert.Contains("string message = \"Hello, \" + _name + \"!\";", csharp);
        Assert.Contains("if (message.Length > 0)", csharp);
        Assert.Contains("public static int Sum(int count)", csharp);
        // VB For ... To includes the upper bound, hence <=.
        Assert.Contains("for (int i = 1; i <= count; i++)", csharp);
        Assert.Contains("return total;", csharp);
        Assert.DoesNotContain("could not be converted", csharp);
        // Checks that no failure note and no leftover VB End line remain after all passes.
        Assert.DoesNotContain("End ", csharp);
    }

    [Fact]
    public void WholeLineCommentsKeepTheirIndentation()
    {
        string vbCode = string.Join("\r\n",
            "Public Module Notes",
            "    ' a comment before the function",
            "    Public Function Twice(ByVal n As Integer) As Integer",
            "        ' doubles the value",
            "        Return n * 2",
            "    End Function",
            "End Module");

        string csharp = ConvertSnippet(vbCode);

        // Whole-line comments keep their column: four spaces at type level and eight inside the
        // method body.
        Assert.Contains("{\r\n    // a comment before the function\r\n    public static int Twice", csharp);
        Assert.Contains("{\r\n        // doubles the value\r\n        return n * 2;", csharp);
    }

    [Fact]
    public void DefaultValuesComeOutInCSharp()
    {
        string vbCode = string.Join("\r\n",
            "Public Class C13",
            "    Private f3 As Char = Nothing",
            "    Public Function Pick(ByVal flag As Boolean) As String",
            "        Dim c As Char",
            "        If flag Then",
            "            Return \"yes\"",
            "        End If",
            "    End Function",
            "End Class");

        string csharp = ConvertSnippet(vbCode);

        // Nothing for Char becomes '\0', and an uninitialized local gets the same default. A
        // function that can reach its end returns null, the VB implicit value for String.
        Assert.Contains("private char f3 = '\\0';", csharp);
        Assert.Contains("char c = '\\0';", csharp);
        Assert.Contains("\r\n        return null;\r\n    }", csharp);
    }

    [Fact]
    public void InStrAfterAPlusOrMinusKeepsItsParentheses()
    {
        string vbCode = string.Join("\r\n",
            "Public Module TextTools",
            "    Public Function Middle(ByVal s As String) As String",
            "        Return Mid(s, 2, 3) & InStr(s, \"c\") & Trim(\"  x \")",
            "    End Function",
            "    Public Function Before(ByVal x As Integer, ByVal s As String) As Integer",
            "        Return x - InStr(s, \"c\")",
            "    End Function",
            "End Module");

        string csharp = ConvertSnippet(vbCode);

        // InStr is 1-based and IndexOf is 0-based, hence + 1. The parentheses stop the + 1 from
        // merging into string concatenation or into the subtraction. Mid(s, 2, 3) becomes
        // Substring(1, 3).
        Assert.Contains("return s.Substring(1, 3) + (s.IndexOf(\"c\") + 1) + \"  x \".Trim(' ');", csharp);
        Assert.Contains("return x - (s.IndexOf(\"c\") + 1);", csharp);
    }

    [Fact]
    public void EveryPartOfAPartialClassKeepsPartialAndTheAccessOfAnotherPart()
    {
        string vbCode = string.Join("\r\n",
            "Public Class Doc",
            "    Public Title As String",
            "End Class",
            "Partial Class Doc",
            "    Public Sub Foo()",
            "    End Sub",
            "End Class");

        string csharp = ConvertSnippet(vbCode);

        // The Public access of one part also applies to the bare Partial part, so both come out
        // public partial and no internal appears.
        Assert.Equal(2, csharp.Split("public partial class Doc").Length - 1);
        Assert.DoesNotContain("internal", csharp);
    }
}
