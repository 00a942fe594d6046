namespace InstantCSharp.Tests;

public class ModuleMemberQualificationTests : IDisposable
{
    /// <summary>
    /// Registers a module method and field in shared state; Dispose resets it so later tests do not
    /// see them.
    /// </summary>
    public ModuleMemberQualificationTests()
    {
        _g2820._g2018.AddPublicMethod("Twice", "Calculations", 1, 1, false, true, false, false, false);
        _g2820._g2018.AddPublicField("Total", "Calculations", false);
    }

    public void Dispose()
    {
        _g2820._g2018.Reset();
    }

    /// <summary>
    /// Only an unqualified call gets the module name; a call through another object or one already
    /// qualified is left alone.
    /// </summary>
    [Theory]
    [InlineData("        y = Twice(3)", "        y = Calculations.Twice(3)")]
    [InlineData("        y = x.Twice(3)", "        y = x.Twice(3)")]
    [InlineData("        y = Calculations.Twice(3)", "        y = Calculations.Twice(3)")]
    public void QualifiesCallsOfAModuleMethod(string code, string expected)
    {
        string line = code;

        _g2820._g2018._g2022(ref line, false);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void QualifiesAModuleField()
    {
        string line = "        Total = y";

        _g2820._g2018._g2023(ref line, false);

        Assert.Equal("        Calculations.Total = y", line);
    }

    [Fact]
    public void LeavesAParameterThatHidesAModuleMember()
    {
        // The local "total" hides the field Total because VB names ignore case, so the line must
        // stay unqualified.
        _g2820._g2018._g2873("total", 1, "decimal", "", "", false, false, false, true);
        string line = "        total += y";

        _g2820._g2018._g2023(ref line, false);

        Assert.Equal("        total += y", line);
    }
}
