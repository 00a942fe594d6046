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

        LambdaConverter.ConvertLambdaHeaders(ref line, new List<string> { code }, 0);

        Assert.Equal(expected, line);
    }

    [Theory]
    [InlineData("Dim f = Function(x As Integer)", true, true, false)]
    [InlineData("Task.Run(Sub()", true, false, true)]
    [InlineData("Dim total = Sum(values)", false, false, false)]
    public void RecognizesTheStartOfAMultiLineLambda(string line, bool isStart, bool isFunction, bool isSub)
    {
        Assert.Equal(isStart, LambdaConverter.IsMultiLineLambdaStart(line, out bool function, out bool sub, out _));
        Assert.Equal(isFunction, function);
        Assert.Equal(isSub, sub);
    }
}
