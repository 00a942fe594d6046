namespace InstantCSharp.Tests;

public class TypeModelTests
{
    private static readonly string Code = string.Join("\r\n",
        "Namespace Shapes",
        "    Public Class Box",
        "        Private count As Integer",
        "        Private cells(9) As Integer",
        "        Public Function Area() As Double",
        "            Return 0",
        "        End Function",
        "        Public Property Width As Integer",
        "        Default Public ReadOnly Property Cell(ByVal i As Integer) As Integer",
        "            Get",
        "                Return cells(i)",
        "            End Get",
        "        End Property",
        "    End Class",
        "    Public Class Pair(Of TFirst, TSecond)",
        "    End Class",
        "    Public Module Geometry",
        "        Public Function Scale(ByVal factor As Double) As Double",
        "            Return factor",
        "        End Function",
        "    End Module",
        "End Namespace");

    /// <summary>
    /// Runs the source passes in this order, Fifth before Fourth, then resets per-file state and
    /// enters namespace Shapes.
    /// </summary>
    private static void StartFile()
    {
        _g2820._g2018.Reset();
        foreach (_g0 pass in new[] { _g0.First, _g0.Second, _g0.Third, _g0.Fifth, _g0.Fourth })
        {
            SourceInfoAcquisition._g2(Code, pass, false, "Module1.vb");
        }
        _g2744._g2018.Reset(false, "Module1.vb");
        _g2744._g2018._g1073("Shapes");
    }

    private static void EnterType(string name, bool isModule)
    {
        _g2744._g2018._g2749(name, null, null, Copyright_LorriVik_g336.ClassType, 0, isModule, "");
    }

    /// <summary>
    /// Simple and namespace-qualified names both resolve, but arity must match: Box needs 0 type
    /// parameters and Pair needs 2.
    /// </summary>
    [Theory]
    [InlineData("Box", 0, true)]
    [InlineData("Shapes.Box", 0, true)]
    [InlineData("Box", 1, false)]
    [InlineData("Pair", 2, true)]
    [InlineData("Pair", 0, false)]
    public void TypeRegisteredIsFoundByNameAndArity(string name, int arity, bool found)
    {
        StartFile();

        Assert.Equal(found, _g2820._g2018._g1139(name, arity, out _g2919 type));
        if (found)
        {
            Assert.Equal(arity, type.Copyright_LorriVik_g276);
            Assert.EndsWith(name.Substring(name.LastIndexOf('.') + 1), type._g277);
        }
    }

    /// <summary>
    /// Member lookup ignores case, so "width" finds Width, and module members are shared. Once the
    /// type is left, the member is no longer found.
    /// </summary>
    [Theory]
    [InlineData("Box", false, "Area", true, false, false)]
    [InlineData("Box", false, "width", false, true, false)]
    [InlineData("Geometry", true, "Scale", true, false, true)]
    public void MemberDeclaredInATypeIsFoundWhileInsideIt(string typeName, bool isModule, string memberName, bool isFunction, bool isProperty, bool isShared)
    {
        StartFile();
        EnterType(typeName, isModule);

        _g2900 member = _g2820._g2018._g1172(memberName);
        Assert.NotNull(member);
        Assert.Equal(isFunction, member.Definition._g347);
        Assert.Equal(isProperty, member.Definition.IsProperty);
        Assert.Equal(isShared, member.Definition.IsShared);
        Assert.Null(_g2820._g2018._g1172("Height"));

        _g2744._g2018.Copyright_LorriVik_g1071();
        Assert.Null(_g2820._g2018._g1172(memberName));
    }

    /// <summary>
    /// Only the name in type position is recased; the variable box keeps its spelling.
    /// </summary>
    [Theory]
    [InlineData("        Dim box As new box()", "        Dim box As new Box()")]
    [InlineData("        Dim b As shapes.box = box", "        Dim b As shapes.Box = box")]
    public void ATypeNameIsRecasedButNotAVariableOfTheSameName(string code, string expected)
    {
        StartFile();
        EnterType("Box", false);
        _g2820._g2018._g2873("box", 0, "Box", "", "", false, false, false, false);
        string line = code;

        _g2820._g2018._g2847(ref line);

        Assert.Equal(expected, line);
    }

    [Fact]
    public void LocalVariableIsFoundOnlyInItsScope()
    {
        StartFile();
        EnterType("Box", false);
        // "Total" still finds "total", so lookup ignores case. RemoveLocalsFromScope(2) drops the
        // variable added with 2, while fields like count stay visible until the type is left.
        _g2820._g2018._g2873("total", 2, "int", "", "", false, false, false, false);
        _g2820._g2018._g2873("factor", 0, "double", "", "", false, false, false, true);
        _g2820._g2018._g2873("x", 3, "int", "", "", false, false, true, false);
        _g2820._g2018.Copyright_LorriVik_g2831();
        Assert.NotNull(_g2820._g2018.FindVariable("factor"));
        Assert.Null(_g2820._g2018.FindVariable("x"));
        // "this" has an indexer because Box declares a Default property.
        Assert.True(_g2820._g2018.FindVariable("this").NameMatch.HasIndexer);

        Assert.Equal("int", _g2820._g2018.FindVariable("Total").NameMatch.TypeName);
        Assert.True(_g2820._g2018._g1155("total"));
        Assert.True(_g2820._g2018.FindVariable("cells").NameMatch._g2499);

        _g2820._g2018.RemoveLocalsFromScope(2);
        Assert.Null(_g2820._g2018.FindVariable("total"));
        Assert.Equal("int", _g2820._g2018.FindVariable("count").NameMatch.TypeName);

        _g2744._g2018.Copyright_LorriVik_g1071();
        Assert.Null(_g2820._g2018.FindVariable("count"));
    }
}
