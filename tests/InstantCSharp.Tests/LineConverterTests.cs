namespace InstantCSharp.Tests;

public class LineConverterTests
{
    /// <summary>
    /// Bodies use '|' for line breaks. Exit For inside Select Case turns into a goto to a label
    /// after the loop, because a C# break there would only leave the switch.
    /// </summary>
    [Theory]
    [InlineData("Dim a, b As Integer, c As String",
        "int a = 0;|int b = 0;|string c = null;")]
    [InlineData("Dim a As Integer|If n > 1 Then|a = 1|ElseIf n = 0 Then|a = 2|Else|a = 3|End If",
        "if (n > 1)|{|a = 1;|}|else if (n == 0)|{|a = 2;|}|else|{|a = 3;|}")]
    [InlineData("Dim b As Integer|Select Case n|Case 1|b = 1|Case 2, 3|b = 2|Case Else|b = 3|End Select",
        "switch (n)|{|case 1:|b = 1;|break;|case 2:|case 3:|b = 2;|break;|default:|b = 3;|break;|}")]
    [InlineData("On Error GoTo ErrorHandler|Console.WriteLine(10 \\ n)|Exit Sub|ErrorHandler:|Console.WriteLine(\"failed\")",
        "try|{|Console.WriteLine(10 / n);|return;|}|catch|{|goto ErrorHandler;|}|ErrorHandler:|Console.WriteLine(\"failed\");")]
    [InlineData("Dim a As Integer|For i As Integer = 0 To 9|If i = n Then|Continue For|End If|Select Case n|Case 5|Exit For|End Select|a = i|Next",
        "continue;|}|switch (n)|{|case 5:|goto ExitLabel1;|}|a = i;|}|ExitLabel1: ;")]
    [InlineData("Do While n > 0|n -= 1|Exit Do|Loop",
        "while (n > 0)|{|n -= 1;|break;|}")]
    [InlineData("My.Computer.Audio.PlaySystemSound(Media.SystemSounds.Beep)",
        "System.Media.SystemSounds.Beep.Play();")]
    [InlineData("Dim ok As Boolean = n > 0|If Not ok Then n = Not n|Dim s As String = CStr(ok)",
        "bool ok = n > 0;|if (! ok)|{|n = ~ n;|}|string s = Convert.ToString(ok);")]
    public void StatementsOfAMethodAreConverted(string vbBody, string expectedLines)
    {
        string vbCode = string.Join("\r\n",
            "Module Test",
            "    Public Sub Run(ByVal n As Integer)",
            "        " + vbBody.Replace("|", "\r\n        "),
            "    End Sub",
            "End Module");

        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();

        // Lines are trimmed and whole-line comments dropped, so only code order is compared and
        // indentation does not matter.
        List<string> lines = worker.CSharpCode.Split("\r\n").Select(line => line.Trim()).Where(line => !line.StartsWith("//")).ToList();
        string[] expected = expectedLines.Split('|');
        // Matching starts at the first expected line; the failure message prints the whole output.
        int start = lines.IndexOf(expected[0]);
        Assert.True(start > -1, worker.CSharpCode);
        Assert.Equal(expected, lines.Skip(start).Take(expected.Length));
    }
}
