namespace InstantCSharp.Tests;

/// <summary>
/// Keyword lookups, identifier reading and numeric literal parsing. The expected values below fix
/// the behaviour the conversion depends on.
/// </summary>
public class KeywordTests
{
    /// <summary>
    /// Case matters on the C# side: "int" is a keyword but "Int" is not. The VB side ignores case,
    /// so "dim" still counts, and "new" is reserved in both languages.
    /// </summary>
    [Theory]
    [InlineData("lock", true, false)]
    [InlineData("int", true, false)]
    [InlineData("Int", false, false)]
    [InlineData("new", true, true)]
    [InlineData("dim", false, true)]
    [InlineData("GetType", false, true)]
    [InlineData("value", false, false)]
    public void RecognizesCSharpAndVBKeywords(string word, bool csharpKeyword, bool vbKeyword)
    {
        Assert.Equal(csharpKeyword, _g810._g840(word));
        Assert.Equal(vbKeyword, _g810._g828(word));
    }

    [Fact]
    public void EscapesOnlyCSharpKeywordsThatVBDoesNotReserve()
    {
        // The escape set is the C# keywords minus the ones VB also reserves. "new" and "string"
        // can never reach the output as bare VB identifiers, so only words like "lock" and "int"
        // need an @ prefix.
        var escaped = _g810._g837.Where(keyword => !_g810.Copyright_LorriVik_g836.Contains(keyword)).ToList();

        Assert.Contains("lock", escaped);
        Assert.Contains("int", escaped);
        Assert.DoesNotContain("new", escaped);
        Assert.DoesNotContain("string", escaped);
    }

    [Fact]
    public void EscapesMemberNamesAfterADotOnlyWhenCSharpReservesThem()
    {
        string vbCode = string.Join("\r\n",
            "Public Class Clock",
            "    Public Sub Tick(ByVal o As Object, ByVal r As Random)",
            "        Dim d = DateTime.Now.Date",
            "        Dim n = r.Next(5)",
            "        Dim c = o.Class",
            "        Dim [lock] As Integer",
            "    End Sub",
            "End Class");

        _g577.Copyright_LorriVik_g26();
        var worker = new SnippetConversionWorker(vbCode, false, "");
        worker.Convert();
        string csharp = worker.CSharpCode;

        // Date and Next are not C# keywords, so they stay plain after a dot. Class becomes
        // o.@Class, and the bracketed VB [lock] turns into @lock.
        Assert.Contains(" d = DateTime.Now.Date;", csharp);
        Assert.Contains(" n = r.Next(5);", csharp);
        Assert.Contains(" c = o.@Class;", csharp);
        Assert.Contains("int @lock = 0;", csharp);
    }

    [Theory]
    [InlineData("Select", true, true, false)]
    [InlineData("select", false, true, true)]
    [InlineData("orderby", false, false, true)]
    [InlineData("Take", false, true, false)]
    [InlineData("Dim", true, false, false)]
    public void TellsVBKeywordCasingAndQueryKeywords(string word, bool vbKeywordAsWritten, bool vbQueryKeyword, bool csharpQueryKeyword)
    {
        // "Select" and "Dim" count only when written with VB capitalization. Lowercase "select" is
        // a C# query keyword instead, and "Take" is a VB query keyword with no C# keyword.
        Assert.Equal(vbKeywordAsWritten, _g810.ElvaLin_g841(word));
        Assert.Equal(vbQueryKeyword, _g810._g830(word));
        Assert.Equal(csharpQueryKeyword, _g810._g833(word));
    }

    /// <summary>
    /// The index points at the last character of the name: in "x = obj.Name", 11 is the final 'e'.
    /// The qualified form walks back across dots and keeps a leading @.
    /// </summary>
    [Theory]
    [InlineData("x = obj.Name", 11, "Name", "obj.Name")]
    [InlineData("Dim total As Integer", 8, "total", "total")]
    [InlineData("Call @Me.Run ", 12, "Run", "@Me.Run")]
    public void ReadsNamesEndingAtAnIndex(string line, int index, string name, string qualifiedName)
    {
        Assert.Equal(name, _g798._g804(line, index));
        Assert.Equal(qualifiedName, _g798._g805(line, index));
    }

    /// <summary>
    /// Reading forward skips leading blanks, so "  Dim x = 1" from 0 gives "Dim". The qualified
    /// form follows dots past an @-escaped part.
    /// </summary>
    [Theory]
    [InlineData("  Dim x = 1", 0, "Dim", "Dim")]
    [InlineData("Foo.Bar(1)", 0, "Foo", "Foo.Bar")]
    [InlineData("x = System.@String.Empty", 3, "System", "System.@String.Empty")]
    public void ReadsNamesStartingAtAnIndex(string line, int index, string word, string qualifiedName)
    {
        Assert.Equal(word, _g798._g807(line, index));
        Assert.Equal(qualifiedName, _g798._g808(line, index));
    }

    [Theory]
    [InlineData("_count1", true)]
    [InlineData("1count", false)]
    [InlineData("a b", false)]
    [InlineData("List(Of T)", false)]
    public void ChecksPlainIdentifiers(string text, bool isIdentifier)
    {
        Assert.Equal(isIdentifier, _g798._g803(text));
    }

    /// <summary>
    /// Suffix and sign are reported separately: "-2.5E+3" is a literal with no suffix but is
    /// negated. A second decimal point or a leading letter means it is not a literal.
    /// </summary>
    [Theory]
    [InlineData("123", true, "None", false)]
    [InlineData("1.5F", true, "Float", false)]
    [InlineData("10UL", true, "UnsignedLong", false)]
    [InlineData("-2.5E+3", true, "None", true)]
    [InlineData("&HFFS", true, "Short", false)]
    [InlineData("1.2.3", false, "None", false)]
    [InlineData("x1", false, "None", false)]
    public void ReadsNumericLiterals(string text, bool isLiteral, string suffixType, bool negated)
    {
        Assert.Equal(isLiteral, _g962._g965(text, out _g335 literalType, out bool isNegated));
        Assert.Equal(suffixType, literalType.ToString());
        Assert.Equal(negated, isNegated);
    }

    /// <summary>
    /// With no suffix the type follows the value: 3000000000 is above int range, so it is Long, and
    /// 0xFFFFFFFF fits UnsignedInt. A decimal point makes the text non-integer.
    /// </summary>
    [Theory]
    [InlineData("42", true, "Int")]
    [InlineData("3000000000", true, "Long")]
    [InlineData("0xFFFFFFFF", true, "UnsignedInt")]
    [InlineData("7L", true, "Long")]
    [InlineData("1.5", false, "None")]
    public void ReadsIntegerLiterals(string text, bool isInteger, string type)
    {
        Assert.Equal(isInteger, _g962._g967(text, out _g335 literalType));
        Assert.Equal(type, literalType.ToString());
    }

    /// <summary>
    /// Only the literal is taken. In "12.ToString()" a dot followed by a letter ends the number
    /// instead of starting a fraction.
    /// </summary>
    [Theory]
    [InlineData("1.5E+10F + x", "1.5E+10F")]
    [InlineData("0x1FUL)", "0x1FUL")]
    [InlineData("12.ToString()", "12")]
    [InlineData("-7 * y", "-7")]
    public void ReadsTheLiteralAtTheStartOfAnOperand(string text, string literal)
    {
        Assert.Equal(literal, _g962._g1032(text));
    }

    [Fact]
    public void ReadsLiteralLengthsAndValues()
    {
        Assert.Equal("1.5E+10", _g962._g1034("x = 1.5E+10"));
        // Lengths include prefix and suffix: "0x7FFFFFFFL" is 10 characters and "&HFFL" is 5.
        // "&B2" gives 0 because 2 is not a binary digit.
        Assert.Equal(10, _g962._g1024("0x7FFFFFFFL"));
        Assert.Equal(5, _g962._g1025("&HFFL + 1"));
        Assert.Equal(4, _g962.ElvaLin_g1026("&O17)"));
        Assert.Equal(0, _g962._g1027("&B2"));

        Assert.Equal(_g335.UnsignedInt, _g962._g1023("0xFFFFFFFF", out bool invalid));
        Assert.False(invalid);
        _g962._g1023("0x", out invalid);
        Assert.True(invalid);

        // 3000000000 does not fit an int and yields 0, while the long read returns the exact
        // value.
        Assert.Equal(0, _g962._g989("3000000000"));
        Assert.Equal(3000000000L, _g962.ElvaLin_g991("3000000000"));
        Assert.Equal(2.5, _g962._g993("2.5R"));
    }

    [Fact]
    public void TurnsVBOctalLiteralsIntoDecimal()
    {
        // &O17 becomes 15 and &O10L becomes 8L, keeping the suffix; the same text inside quotes is
        // left as it is.
        string line = "x = &O17 + &O10L & \"&O17\"";
        _g962._g1015(ref line);
        Assert.Equal("x = 15 + 8L & \"&O17\"", line);
    }
}
