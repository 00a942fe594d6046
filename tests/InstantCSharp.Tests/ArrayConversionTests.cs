namespace InstantCSharp.Tests;

public class ArrayConversionTests
{
    /// <summary>
    /// VB gives upper bounds and C# gives lengths. values(5) becomes [6], and n - 1 becomes n
    /// because the +1 cancels the -1.
    /// </summary>
    [Theory]
    [InlineData("ReDim values(5)", "values", "int", "values = new int[6]")]
    [InlineData("ReDim grid(2, n - 1)", "grid", "string", "grid = new string[3, n]")]
    [InlineData("ReDim Preserve values(count)", "values", "int", "System.Array.Resize(ref values, count + 1)")]
    public void ConvertsReDimStatements(string statement, string name, string typeName, string expected)
    {
        // ConvertReDim rewrites the line in place through ref, so it works on a copy.
        string line = statement;

        Assert.True(ArrayFunctions.ConvertReDim(ref line, name, statement.IndexOf(name), typeName, ""));
        Assert.Equal(expected, line);
    }

    [Theory]
    [InlineData("    Private values() As Integer\r\n    Public Sub Grow()\r\n        ReDim values(4)\r\n    End Sub", "values = new int[5];")]
    [InlineData("    Public Sub Grow(ByRef values() As Integer)\r\n        ReDim Preserve values(4)\r\n    End Sub", "Array.Resize(ref values, 5);")]
    public void ConvertsTheReDimOfADeclaredArrayInAConversion(string members, string expected)
    {
        // In a whole conversion the Preserve form comes out as Array.Resize without the System.
        // prefix.
        var worker = new SnippetConversionWorker("Public Class Holder\r\n" + members + "\r\nEnd Class", false, "");

        worker.Convert();

        Assert.Contains(expected, worker.CSharpCode);
        Assert.DoesNotContain("ReDim", worker.CSharpCode);
    }

    [Fact]
    public void IndexesJaggedAndTwoDimensionalArraysWithBrackets()
    {
        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker("Public Module Indexes\r\n    Public Sub Read()\r\n        Dim jagged As Integer()() = New Integer(1)() {}\r\n        Dim grid(2, 3) As Integer\r\n        jagged(0)(1) = grid(1, 2)\r\n    End Sub\r\nEnd Module", false, "");

        worker.Convert();

        Assert.Contains("jagged[0][1] = grid[1, 2];", worker.CSharpCode);
    }

    [Fact]
    public void CopiesTheOldElementsWhenReDimPreserveResizesATwoDimensionalArray()
    {
        // Array.Resize handles only one-dimensional arrays. A 2-D Preserve instead builds a temp
        // array and copies up to Math.Min of each old and new length.
        string line = "ReDim Preserve grid(3, 4)";

        Assert.True(ArrayFunctions.ConvertReDim(ref line, "grid", line.IndexOf("grid"), "int", ""));
        Assert.StartsWith("int[,] tempVar", line);
        Assert.Contains("System.Math.Min(grid.GetLength(1), tempVar", line);
        Assert.Matches(@"grid = tempVar\d*$", line);
    }

    /// <summary>
    /// The bounds move into arraySuffix, and only the name stays on the line.
    /// </summary>
    [Theory]
    [InlineData("numbers(9)", "numbers", "[10]")]
    [InlineData("cells(rows, 2)", "cells", "[rows + 1, 3]")]
    public void TurnsDeclaredUpperBoundsIntoSizes(string declaration, string remaining, string sizes)
    {
        string line = declaration;

        ArrayFunctions.ElvaLin_g2011(ref line, out string arraySuffix, "");

        Assert.Equal(remaining, line);
        Assert.Equal(sizes, arraySuffix);
    }

    [Theory]
    [InlineData("Erase buffer", "buffer = null")]
    [InlineData("    Erase first, second", "    first = null;\r\n    second = null;")]
    public void ConvertsErase(string statement, string expected)
    {
        string line = statement;

        ArrayFunctions.Copyright_LorriVik_g2006(ref line);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void TypesAnArrayLiteral()
    {
        string line = "values = {{1, 2}, {3, 4}}";

        ArrayFunctions._g2007(ref line, line.IndexOf('=') + 1);

        // A nested brace literal needs new[,] so C# can infer a 2-D array.
        Assert.Equal("values = new[,] {{1, 2}, {3, 4}}", line);
    }
}
