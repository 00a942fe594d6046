namespace InstantCSharp.Tests;

public class LambdaConversionTests
{
    [Theory]
    [InlineData("f = Function(x) x * 2", "f = (x) => x * 2")]
    [InlineData("ok = items.Any(Function(i) i.Name = name)", "ok = items.Any((i) => i.Name == name)")]
    [InlineData("AddHandler b.Click, Sub(s, e) Run()", "AddHandler b.Click, (s, e) => Run()")]
    public void ConvertsSingleLineLambdaHeaders(string code, string expected)
    {
        string line = code;

        // The VB header becomes a parameter list with =>. The = inside the body becomes == because
        // in that position it is a comparison.
        LambdaConverter.ConvertLambdaHeaders(ref line, new List<string> { code }, 0);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void ConvertsAMultiLineSubLambdaPassedAsAnArgument()
    {
        string vbCode = string.Join("\r\n",
            "Public Class Worker",
            "    Public Sub Run(ByVal items As List(Of Integer))",
            "        items.ForEach(Sub(i)",
            "                          Console.WriteLine(i)",
            "                      End Sub)",
            "    End Sub",
            "End Class");

        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();

        // A multi-line Sub lambda becomes a braced block with its statements terminated, and "End
        // Sub)" closes as "});".
        Assert.Matches(@"items\.ForEach\(\(i\) =>\r\n\s*\{\r\n\s*Console\.WriteLine\(i\);\r\n\s*\}\);", worker.CSharpCode);
    }
}
