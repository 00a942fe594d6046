namespace InstantCSharp.Tests;

public class TypeHeaderConversionTests
{
    [Theory]
    [InlineData("Public", "Public MustInherit Class Shape", "public abstract class Shape")]
    [InlineData("Friend", "Friend NotInheritable Class Util", "internal sealed class Util")]
    public void ConvertsClassHeaders(string access, string header, string expected)
    {
        string line = header;

        // MustInherit becomes abstract, NotInheritable becomes sealed and Friend becomes internal.
        // Without an Of clause the constraints are empty.
        TypeHeaderConverter.ConvertClassHeader(Copyright_LorriVik_g3066.ClassHeader, access, ref line, false, out string constraints);

        Assert.Equal(expected, line);
        Assert.Equal("", constraints);
    }

    [Fact]
    public void ConvertsAnEnumHeaderWithItsUnderlyingType()
    {
        string line = "Public Enum Color As Byte";

        // "As Byte" becomes ": byte", and the underlying type is also returned.
        TypeHeaderConverter.ConvertEnumHeader("Public", ref line, out _g335 underlyingType);

        Assert.Equal("public enum Color: byte", line);
        Assert.Equal(_g335.Byte, underlyingType);
    }

    [Fact]
    public void ConvertsStructureAndInterfaceHeaders()
    {
        string structure = "Public Structure Point";
        string contract = "Public Interface IShape";

        TypeHeaderConverter.ConvertStructureHeader("Public", ref structure, out _);
        TypeHeaderConverter.ConvertInterfaceHeader("Public", ref contract, out _);

        Assert.Equal("public struct Point", structure);
        Assert.Equal("public interface IShape", contract);
    }
}
