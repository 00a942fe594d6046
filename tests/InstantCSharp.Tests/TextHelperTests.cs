namespace InstantCSharp.Tests;

public class TextHelperTests
{
    /// <summary>
    /// \r\n, \n and \r each end a line. Trailing breaks give empty lines, and empty text gives one
    /// empty line.
    /// </summary>
    [Theory]
    [InlineData("Dim a\r\nDim b\nDim c\rEnd Sub", new[] { "Dim a", "Dim b", "Dim c", "End Sub" })]
    [InlineData("Dim a\r\n\r\n", new[] { "Dim a", "", "" })]
    [InlineData("", new[] { "" })]
    public void SplitLinesHandlesEveryNewLineKind(string text, string[] lines)
    {
        Assert.Equal(lines, _g1575._g1590(text));
    }

    [Fact]
    public void SearchesSkipQuotedText()
    {
        // The quoted "Then" and "(" are skipped. With the last argument true, "then x" is not
        // found, so that search is case-sensitive.
        const string line = "If s = \"Then\" Then x = f(\"(\") & Me.Value + Value";
        Assert.Equal(line.IndexOf(" Then x") + 1, _g1575._g1614(line, "Then", 0, true));
        Assert.Equal(line.IndexOf("f(") + 1, _g1575._g1614(line, '(', 0));
        Assert.Equal(line.LastIndexOf("Value"), _g1575._g1617(line, "value", 0, false));
        Assert.Equal(-1, _g1575._g1614(line, "then x", 0, true));
        // True for a position inside quotes, false for the same word outside them.
        Assert.True(_g1575._g1622(line, line.IndexOf("Then")));
        Assert.False(_g1575._g1622(line, line.IndexOf(" Then x")));
    }

    [Fact]
    public void ReplaceAndSplitLeaveQuotedTextAlone()
    {
        const string line = "MsgBox(\"Dim, dim\") : dim y, z As New List(Of Integer)({1, 2})";
        // Replacement skips quoted text. With the last flag true, lowercase "dim" is not replaced
        // either.
        Assert.Equal("MsgBox(\"Dim, dim\") : var y, z As New List(Of Integer)({1, 2})", _g1575._g1608(line, "Dim", "var", true, false));
        Assert.Equal(line, _g1575._g1608(line, "Dim", "var", true, true));

        // Only commas outside quotes and brackets split, so the line breaks once, after "dim y".
        List<string> parts = _g1575.Copyright_LorriVik_g1611(line, ',', false);
        Assert.Equal(new[] { "MsgBox(\"Dim, dim\") : dim y", " z As New List(Of Integer)({1, 2})" }, parts);
    }

    /// <summary>
    /// Skipping whitespace lets "   end if" match from 0. A trailing letter breaks the match, so
    /// "End Ifx" fails.
    /// </summary>
    [Theory]
    [InlineData("   end if", 0, "End If", true, false, true)]
    [InlineData("   end if", 0, "End If", true, true, false)]
    [InlineData("End Ifx", 0, "End If", false, false, false)]
    [InlineData("x = End If", 4, "End If", false, true, true)]
    public void MatchAtIndexIgnoresCaseAndWhitespaceWhenAsked(string line, int index, string value, bool skipWhitespace, bool caseSensitive, bool matches)
    {
        Assert.Equal(matches, _g1575.Copyright_LorriVik_g1591(line, index, value, skipWhitespace, caseSensitive));
    }

    /// <summary>
    /// Nested brackets, quoted brackets and doubled quotes are skipped, and an unclosed bracket
    /// gives -1. The reverse lookup must lead back to the same opening index.
    /// </summary>
    [Theory]
    [InlineData("Foo(a, (b + c), d) + e", 3, 17)]
    [InlineData("Foo(\")\", x) ", 3, 10)]
    [InlineData("Foo(\"a\"\")\"\"\", x)", 3, 15)]
    [InlineData("x = {1, {2, 3}}", 4, 14)]
    [InlineData("Foo(a, b", 3, -1)]
    public void ClosingBracketMatchesAcrossNestingAndQuotes(string code, int open, int close)
    {
        Assert.Equal(close, _g290._g295(code, open));
        if (close > -1)
            Assert.Equal(open, _g290.Copyright_LorriVik_g296(code, close));
    }

    [Fact]
    public void BracketContentsAndEnclosingBrackets()
    {
        const string line = "Call Foo( a, Bar(\"(\", b) , c )";
        int open = line.IndexOf('(');
        // One form trims the contents and the other keeps the surrounding spaces.
        Assert.Equal("a, Bar(\"(\", b) , c", _g290._g292(line, open));
        Assert.Equal(" a, Bar(\"(\", b) , c ", _g290.ElvaLin_g291(line, open));

        int inner = line.IndexOf(", b");
        // The round bracket enclosing ", b" is the one after Bar. No curly bracket encloses it,
        // and Foo is outside every bracket.
        Assert.Equal(line.IndexOf("Bar(") + 3, _g290._g294(line, inner, _g288.Round));
        Assert.True(_g290._g302(line, inner, _g288.Round));
        Assert.False(_g290._g302(line, inner, _g288.Curly));
        Assert.False(_g290._g302(line, line.IndexOf("Foo"), _g288.Round));
    }

    [Fact]
    public void ConsecutiveBracketGroupsAreTakenTogether()
    {
        const string creation = "New List(Of Integer)() From {1}";
        int open = creation.IndexOf('(');
        // Adjacent groups are taken together: from the first '(' the end is the ')' before From,
        // covering "(Of Integer)()".
        Assert.Equal(creation.IndexOf(") From"), _g290.ElvaLin_g311(creation, open));

        const string access = "Item(0)[1][2]";
        // Walking back over "[2][1](0)" reaches 4, the '(' of "(0)". The single match of the last
        // ']' is 10.
        Assert.Equal(4, _g290.ElvaLin_g301(access, access.Length - 1));
        Assert.Equal(10, _g290.Copyright_LorriVik_g296(access, access.Length - 1));
    }

    [Theory]
    [InlineData("From x In (From y In z Select y) Select x", "From y", "Select y", "FirstEqualsSecond")]
    [InlineData("From x In (From y In z Select y) Select x", "From y", "Select x", "SecondIsOutsideOfFirst")]
    [InlineData("From x In (From y In z Select y) Select x", "From x", "Select y", "SecondIsInsideOfFirst")]
    [InlineData("From x In z Where x = \"(\" Select x", "From x", "Select x", "FirstEqualsSecond")]
    public void PositionsAreComparedByNesting(string code, string first, string second, string expected)
    {
        // Each label states where the second position lies relative to the nesting of the first.
        // The quoted "(" does not count.
        Assert.Equal(expected, _g290._g307(code, code.IndexOf(first), code.IndexOf(second)).ToString());
    }

    [Fact]
    public void NestingDepthSkipsQuotedBrackets()
    {
        const string code = "a(b(\"((\", c), d)";
        // Depth is 2 inside b(...) and 1 after it closes; the quoted "((" is not counted.
        Assert.Equal(2, _g290.ElvaLin_g306(code, code.IndexOf(", c")));
        Assert.Equal(1, _g290.ElvaLin_g306(code, code.IndexOf(", d")));
    }

    [Theory]
    [InlineData("End If", "end if", true)]
    [InlineData("END SUB", "End Sub", true)]
    [InlineData("End If", "End Sub", false)]
    public void CompareIgnoresCase(string text, string value, bool equal)
    {
        Assert.Equal(equal, _g558.Copyright_LorriVik_g561(text, value));
    }

    [Fact]
    public void CaseInsensitiveSearchAndReplaceAt()
    {
        const string path = @"C:\Proj\My Project\Resources.Designer.VB";
        Assert.True(_g558._g568(path, @"\resources.designer.vb"));
        Assert.False(_g558._g567(path, @"\resources.designer.vb"));
        Assert.True(_g558.Copyright_LorriVik_g566("microsoft.visualbasic.Strings", "Microsoft.VisualBasic."));

        const string code = "x = CStr(y) & cstr(z)";
        // The search starts at 6, past CStr, and finds "cstr" at 14 regardless of case. The plain
        // search for "CSTR" matches case and returns -1.
        int second = _g558._g570(code, "CSTR", 6);
        Assert.Equal(14, second);
        Assert.Equal(-1, _g558._g569(code, "CSTR"));
        // Replaces the 4 characters at 14; the next check swaps the single character at the '&'.
        Assert.Equal("x = CStr(y) & System.Convert.ToString(z)", _g558._g563(code, second, "cstr".Length, "System.Convert.ToString"));
        Assert.Equal("x = CStr(y) + cstr(z)", _g558._g564(code, code.IndexOf('&'), '+'));
    }
}
