using System.IO;
using System.Text;

namespace InstantCSharp.Tests;

public class StateTests
{
    [Theory]
    [InlineData(1, false)]
    [InlineData(100, false)]
    [InlineData(101, true)]
    public void FreeEditionStopsConvertingAfterTheLineLimit(int codeLineCount, bool exceeds)
    {
        Assert.True(_g5.IsFreeEdition);
        // The limit is 100 lines: exactly 100 is still allowed and 101 exceeds it.
        Assert.Equal(exceeds, AppCore.ExceedsLineLimit(codeLineCount));
    }

    [Fact]
    public void FreeEditionNoticesAreCommentsInTheConvertedCode()
    {
        var output = new StringBuilder("int i = 0;");
        // The notice goes on a new comment line after the output, so the converted code above it
        // is untouched.
        AppCore.AppendLineLimitNotice(output);
        string[] lines = output.ToString().Split("\r\n");

        Assert.Equal("int i = 0;", lines[0]);
        Assert.StartsWith("// The Free Edition of Instant C# converts at most 100 lines", lines[^1]);
        Assert.StartsWith("// Converted by the Free Edition of Instant C#", AppCore.FreeEditionNotice);
        Assert.EndsWith("\r\n", AppCore.FreeEditionNotice);
    }

    /// <summary>
    /// The flag chooses the comment syntax. In VB mode the apostrophe in "it's" is not a comment.
    /// After the pre-pass, // inside strings, a quote char literal, an escaped backslash and a
    /// verbatim string ending in a backslash are all skipped.
    /// </summary>
    [Theory]
    [InlineData(false, "x = \"it's\" ' note", "x = \"it's\"", " note")]
    [InlineData(false, "s = \"a // b\"", "s = \"a // b\"", "")]
    [InlineData(true, "s = \"a ' b\" // note", "s = \"a ' b\"", " note")]
    [InlineData(true, "c = '\"'; // quote", "c = '\"';", " quote")]
    [InlineData(true, "p = \"C:\\\\\"; // path", "p = \"C:\\\\\";", " path")]
    [InlineData(true, "p = @\"C:\\\"; // path", "p = @\"C:\\\";", " path")]
    public void TrailingCommentsAreSplitOffOutsideLiterals(bool afterPrePass, string line, string code, string comment)
    {
        Copyright_LorriVik_g316._g320();
        if (afterPrePass)
            Copyright_LorriVik_g316.Copyright_LorriVik_g321();

        Copyright_LorriVik_g316._g325(ref line, out string found);

        Assert.Equal(code, line);
        Assert.Equal(comment, found);
        // Commenting out keeps the indentation and puts // directly before the code.
        Assert.Equal("    //x = 1", Copyright_LorriVik_g316._g327("    x = 1"));
    }

    [Fact]
    public void ImportedOptionsFileSteersTheConversion()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".opt");
        File.WriteAllText(path, "<options>\r\n  <indent_with_tabs>True</indent_with_tabs>\r\n  <multiline_string_conversion>RawStringLiteral</multiline_string_conversion>\r\n</options>");
        try
        {
            // Defaults go back in first, so the file's effect is visible: spaces and verbatim
            // strings before, tabs and raw literals after. The finally block restores defaults for
            // later tests.
            _g3508._g3514();
            Assert.Equal("        x = 1;", _g1575._g1639("        x = 1;"));
            Assert.Equal(MultilineStringConversion.VerbatimString, Options.SharedOptions.MultilineStringConversionSetting);

            Assert.True(_g3508._g3517(path));
            Assert.Equal("\t\tx = 1;", _g1575._g1639("        x = 1;"));
            Assert.Equal(MultilineStringConversion.RawStringLiteral, Options.SharedOptions.MultilineStringConversionSetting);

            // A missing file reports false.
            Assert.False(_g3508._g3517(path + ".missing"));
        }
        finally
        {
            _g3508._g3514();
            File.Delete(path);
        }
    }
}
