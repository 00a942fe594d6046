namespace InstantCSharp.Tests;

public class CastConversionTests
{
    [Theory]
    [InlineData("f = TryCast(sender, Form)", "f = sender as Form")]
    [InlineData("t = TryCast(o, Form).Text", "t = (o as Form).Text")]
    public void ConvertsTryCastToAs(string code, string expected)
    {
        string line = code;

        Copyright_LorriVik_g2111.ConvertTryCast(ref line);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void ConvertsDirectCastToACast()
    {
        string line = "c = DirectCast(o, Control)";

        Copyright_LorriVik_g2111.ConvertDirectCast(ref line);

        Assert.Equal("c = (Control)o", line);
    }

    [Fact]
    public void ConvertsCTypeToANumericTypeWithConvert()
    {
        string line = "n = CType(s, Integer)";

        Copyright_LorriVik_g2111.ConvertCType(ref line);

        Assert.Equal("n = System.Convert.ToInt32(s)", line);
    }
}
