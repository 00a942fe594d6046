using System.Collections.Generic;

namespace InstantCSharp.Tests;

public class TypeModelTests
{
    private static void EnterType(string name, int typeParameterCount)
    {
        var typeParameters = new List<string>();
        for (int i = 0; i < typeParameterCount; i++)
        {
            typeParameters.Add("T" + i);
        }
        _g2744._g2018._g2749(name, typeParameters, new Dictionary<string, List<string>>(), Copyright_LorriVik_g336.ClassType, typeParameterCount, false, "");
        string fullName = _g2744._g2018._g1085;
        _g2820._g2018.AddType(name, new _g2919(name, fullName, Copyright_LorriVik_g336.ClassType, false, "", typeParameters));
    }

    private static void StartFile()
    {
        _g2820._g2018.Reset();
        _g2744._g2018.Reset(false, "Module1.vb");
        _g2744._g2018._g1073("Shapes");
    }

    [Theory]
    [InlineData("Box", 0, true)]
    [InlineData("Shapes.Box", 0, true)]
    [InlineData("Box", 1, false)]
    [InlineData("Pair", 2, true)]
    [InlineData("Pair", 0, false)]
    public void TypeRegisteredIsFoundByNameAndArity(string name, int arity, bool found)
    {
        StartFile();
        EnterType("Box", 0);
        _g2744._g2018.Copyright_LorriVik_g1071();
        EnterType("Pair", 2);
        _g2744._g2018.Copyright_LorriVik_g1071();

        Assert.Equal(found, _g2820._g2018._g1139(name, arity, out _g2919 type));
        if (found)
        {
            Assert.Equal(arity, type.Copyright_LorriVik_g276);
            Assert.EndsWith(name.Substring(name.LastIndexOf('.') + 1), type._g277);
        }
    }

    [Fact]
    public void MemberDeclaredInATypeIsFoundWhileInsideIt()
    {
        StartFile();
        EnterType("Box", 0);
        _g2820._g2018.AddMethod("public", "Area", "Box", "Function Area() As Double", false, false, false, false, false, new _g1097(), false);
        _g2820._g2018.AddMethod("public", "Width", "Box", "Property Width As Integer", false, false, false, false, false, new _g1097(), false);

        Assert.NotNull(_g2820._g2018._g1172("area"));
        Assert.Null(_g2820._g2018._g1172("Height"));
        Assert.True(_g2820._g2018.Copyright_LorriVik_g2021("Width", out bool isVariable, out bool _, out bool _, out bool _, out bool _));
        Assert.False(isVariable);

        _g2744._g2018.Copyright_LorriVik_g1071();
        Assert.Null(_g2820._g2018._g1172("Area"));
    }

    [Fact]
    public void LocalVariableIsFoundOnlyInItsScope()
    {
        StartFile();
        EnterType("Box", 0);
        _g2820._g2018._g2873("total", 2, "int", "", "", false, false, false, false);
        _g2820._g2018._g2874("count", "Box", "private", "int", "", "", false, false, false, false, false, false);

        Assert.Equal("int", _g2820._g2018.FindVariable("Total").NameMatch.TypeName);
        Assert.True(_g2820._g2018._g1155("total"));

        _g2820._g2018.RemoveLocalsFromScope(2);
        Assert.Null(_g2820._g2018.FindVariable("total"));
        Assert.NotNull(_g2820._g2018.FindVariable("count"));
    }
}
