using System.IO;
using System.Runtime.CompilerServices;

namespace InstantCSharp.Tests;

public class ConsoleConversionTests
{
    private const string GreetingLine = "return \"Hello, \" + name;";

    /// <summary>
    /// CallerFilePath is filled in at compile time with this source file's path, so samples are
    /// found beside the test source whatever the working directory is.
    /// </summary>
    private static string Sample(string name, [CallerFilePath] string testFile = "")
    {
        return Path.Combine(Path.GetDirectoryName(testFile), "ConsoleSamples", name);
    }

    /// <summary>
    /// Each call gives a new unique folder under the temp path, so tests never share output. The
    /// folder is neither created nor deleted here.
    /// </summary>
    private static string NewTargetFolder()
    {
        return Path.Combine(Path.GetTempPath(), "InstantCSharpTests", Guid.NewGuid().ToString("N"));
    }

    /// <summary>
    /// Writes the lines as name.vb, converts it to name.cs in the same folder and returns the C#
    /// text.
    /// </summary>
    private static async Task<string> ConvertFileAsync(string name, params string[] vbLines)
    {
        string target = NewTargetFolder();
        Directory.CreateDirectory(target);
        string source = Path.Combine(target, name + ".vb");
        // Lines are joined with CRLF and there is no trailing newline.
        File.WriteAllText(source, string.Join("\r\n", vbLines));

        await MainModule.ConvertAsync(new[] { source, Path.Combine(target, name + ".cs") });

        return File.ReadAllText(Path.Combine(target, name + ".cs"));
    }

    /// <summary>
    /// Checks shared by every converted sample project: the project file, the module, the form and
    /// its constructor, the App.config language entry, the copied Application.myapp and the
    /// generated entry point.
    /// </summary>
    private static void AssertProjectConverted(string folder, string project, string projectLine)
    {
        Assert.Contains(projectLine, File.ReadAllText(Path.Combine(folder, project + ".csproj")));
        Assert.Contains(GreetingLine, File.ReadAllText(Path.Combine(folder, "Module1.cs")));
        Assert.Contains("class Form1", File.ReadAllText(Path.Combine(folder, "Form1.cs")));
        // InitializeComponent must be the constructor's first statement.
        Assert.Matches(@"public Form1\(\)\s+\{\s+InitializeComponent\(\);", File.ReadAllText(Path.Combine(folder, "Form1.cs")));
        // The constructor belongs in Form1.cs only. A copy in the designer file would declare it
        // twice.
        Assert.DoesNotContain("Form1()", File.ReadAllText(Path.Combine(folder, "Form1.Designer.cs")));
        Assert.Contains("language=\"c#;cs;csharp\" extension=\".cs\"", File.ReadAllText(Path.Combine(folder, "App.config")));
        Assert.True(File.Exists(Path.Combine(folder, "Properties", "Application.myapp")));
        Assert.Contains("Application.Run(new Form1());", File.ReadAllText(Path.Combine(folder, "MainMethodEntry.cs")));
    }

    [Fact]
    public async Task FileIsConvertedToACSharpFile()
    {
        string target = Path.Combine(NewTargetFolder(), "Greeting.cs");
        Directory.CreateDirectory(Path.GetDirectoryName(target));

        await MainModule.ConvertAsync(new[] { Sample("Code/Greeting.vb"), target });

        Assert.Contains(GreetingLine, File.ReadAllText(target));
    }

    [Fact]
    public async Task FolderCodeFilesAreEachConverted()
    {
        // The folder is not created here, so converting a folder must create the target folder
        // itself.
        string target = NewTargetFolder();

        await MainModule.ConvertAsync(new[] { Sample("Code"), target });

        Assert.Contains(GreetingLine, File.ReadAllText(Path.Combine(target, "Greeting.cs")));
        Assert.Contains("public void Increment()", File.ReadAllText(Path.Combine(target, "Counter.cs")));
    }

    [Fact]
    public async Task FrameworkTypesNamedThroughImportsAreFound()
    {
        // Guid is only reachable through the implicit System import, and Interlocked only through
        // the explicit Imports. ByRef arguments to framework methods become out or ref, and an
        // uninitialized struct local gets new Guid().
        string csharp = await ConvertFileAsync("Tally",
            "Imports System.Threading",
            "Public Class Tally",
            "    Private counter As Integer",
            "    Public Sub Add(ByVal s As String)",
            "        Dim g As Guid",
            "        Dim v As Integer",
            "        Int32.TryParse(s, v)",
            "        Interlocked.Increment(counter)",
            "    End Sub",
            "End Class");

        Assert.Contains("Guid g = new Guid();", csharp);
        Assert.Contains("Int32.TryParse(s, out v);", csharp);
        Assert.Contains("Interlocked.Increment(ref counter);", csharp);
    }

    [Fact]
    public async Task NamespacesFoundThroughTheImplicitSystemImportAreQualified()
    {
        // IO.Path resolves only through the implicit System import. The output must be fully
        // qualified because C# does not resolve a partial namespace.
        string csharp = await ConvertFileAsync("Program",
            "Module Program",
            "    Sub Main()",
            "        Dim path As String = IO.Path.GetTempFileName()",
            "    End Sub",
            "End Module");

        Assert.Contains("string path = System.IO.Path.GetTempFileName();", csharp);
    }

    [Fact]
    public async Task TypeParameterDefaultsComeOutAsDefaultOfTheParameter()
    {
        // An uninitialized local of a class type parameter and a function with no Return both give
        // default of the parameter. U is a method-level type parameter.
        string csharp = await ConvertFileAsync("Box",
            "Public Class Box(Of T)",
            "    Public Function Last() As T",
            "        Dim x As T",
            "        Return x",
            "    End Function",
            "    Public Function Pick(Of U)() As U",
            "    End Function",
            "End Class");

        Assert.Contains("T x = default(T);", csharp);
        Assert.Contains("return default(U);", csharp);
    }

    [Fact]
    public async Task KeywordTypesAndFrameworkTypedVariablesKeepOut()
    {
        // Integer.TryParse goes through the keyword type and must come out as int. The second
        // TryGetValue call needs the framework generic field's member signature to place out.
        string csharp = await ConvertFileAsync("Store",
            "Imports System.Collections.Generic",
            "Public Class Store",
            "    Private ReadOnly _stock As New Dictionary(Of String, Integer)",
            "    Public Function Take(ByVal item As String) As Boolean",
            "        Dim n As Integer",
            "        Integer.TryParse(item, n)",
            "        Return _stock.TryGetValue(item, n)",
            "    End Function",
            "End Class");

        Assert.Contains("int.TryParse(item, out n);", csharp);
        Assert.Contains("return _stock.TryGetValue(item, out n);", csharp);
    }

    [Fact]
    public async Task FileWithoutImportsIndexesThroughTheUsualProjectImports()
    {
        // With no Imports, List is found through the usual project imports, so xs(0) is indexing
        // rather than a call.
        string csharp = await ConvertFileAsync("Util",
            "Public Module Util",
            "    Public Function Head(ByVal xs As List(Of String)) As String",
            "        Return xs(0)",
            "    End Function",
            "End Module");

        Assert.Contains("return xs[0];", csharp);
    }

    [Fact]
    public async Task LocalTypedByAMemberCallOfAVariableIsIndexed()
    {
        // top has no declared type. It is inferred from the user function's array return type,
        // which is what turns top(0) into top[0].
        string csharp = await ConvertFileAsync("Tally",
            "Public Class Tally",
            "    Public Function Top(ByVal n As Integer) As String()",
            "        Return New String(n - 1) {}",
            "    End Function",
            "End Class",
            "Module M",
            "    Sub Main()",
            "        Dim t As New Tally()",
            "        Dim top = t.Top(2)",
            "        Console.WriteLine(top(0))",
            "    End Sub",
            "End Module");

        Assert.Contains("Console.WriteLine(top[0]);", csharp);
    }

    [Fact]
    public async Task SelectCaseOnEnumMembersAndConstantsStaysASwitch()
    {
        // Enum members and a module constant are constant case values, so both Select Case blocks
        // stay switches. No text mentioning if-else may appear.
        string csharp = await ConvertFileAsync("Texts",
            "Public Enum Status",
            "    Open",
            "    Closed",
            "End Enum",
            "Public Module Texts",
            "    Public Const Limit As Integer = 3",
            "    Public Function Describe(ByVal s As Status, ByVal n As Integer) As String",
            "        Select Case s",
            "            Case Status.Open",
            "                Return \"open\"",
            "            Case Status.Closed",
            "                Return \"closed\"",
            "        End Select",
            "        Select Case n",
            "            Case Texts.Limit",
            "                Return \"limit\"",
            "        End Select",
            "        Return \"unknown\"",
            "    End Function",
            "End Module");

        Assert.Contains("case Status.Open:", csharp);
        Assert.Contains("case Status.Closed:", csharp);
        Assert.Contains("case Texts.Limit:", csharp);
        Assert.DoesNotContain("if-else", csharp);
    }

    [Fact]
    public async Task OptionStrictOffValuesAreConvertedToTheirTargetType()
    {
        // Under Option Strict Off a String assigned to Integer needs an explicit Convert, and
        // reading the Collection default property becomes an indexer.
        string csharp = await ConvertFileAsync("Program",
            "Module Program",
            "    Sub Main()",
            "        Dim s As String = \"42\"",
            "        Dim n As Integer = s",
            "        Dim c As New Collection()",
            "        Dim o = c(n)",
            "    End Sub",
            "End Module");

        Assert.Contains("int n = Convert.ToInt32(s);", csharp);
        Assert.Contains(" = c[n];", csharp);
    }

    [Fact]
    public async Task ErrorHandlersStayWithinTheirOwnAccessorOrMethod()
    {
        // The Get accessor and Sub A have no handler and must come out unwrapped. The setter and B
        // both define a label H, but only one case "H": line may appear in the whole file.
        string csharp = await ConvertFileAsync("Handlers",
            "Public Class C",
            "    Private _v As Integer",
            "    Public Property V As Integer",
            "        Get",
            "            Return _v",
            "        End Get",
            "        Set(value As Integer)",
            "            On Error GoTo H",
            "            _v = value",
            "            Exit Property",
            "H:",
            "            _v = 0",
            "        End Set",
            "    End Property",
            "    Public Sub A()",
            "        Dim x As Integer = 1",
            "    End Sub",
            "    Public Sub B()",
            "        Dim y As Integer = 2",
            "        On Error GoTo H",
            "        y = 4",
            "        On Error GoTo 0",
            "        On Error GoTo H",
            "        Exit Sub",
            "H:",
            "        y = 3",
            "    End Sub",
            "End Class");

        Assert.Matches(@"get\s+\{\s+return _v;", csharp);
        Assert.Matches(@"set\s+\{\s+try", csharp);
        Assert.Matches(@"public void A\(\)\s+\{\s+int x = 1;", csharp);
        Assert.Single(csharp.Split('\n'), line => line.Contains("case \"H\":"));
    }

    [Fact]
    public async Task ByRefPropertyArgumentOfAnElseIfGetsItsTemporaryBeforeTheIf()
    {
        // C# cannot pass a property as out, so a temporary is passed and then copied into Value.
        // Inside an ElseIf the temporary has to be declared in the else block before the nested
        // if.
        string csharp = await ConvertFileAsync("Parser",
            "Public Class C",
            "    Public Property Value As Integer",
            "    Public Function M(ByVal s As String) As String",
            "        If s Is Nothing Then",
            "            s = \"\"",
            "        ElseIf Integer.TryParse(s, Value) Then",
            "            s = \"x\"",
            "        End If",
            "        Return s",
            "    End Function",
            "End Class");

        // The back-reference \1 requires the same temporary name in the declaration, the out
        // argument and the copy-back.
        Assert.Matches(@"else\s+\{\s+int (tempVar\d*) = 0;\s+if \(int.TryParse\(s, out \1\)\)\s+\{\s+Value = \1;", csharp);
    }

    [Fact]
    public async Task NestedInterfaceAndDeclaredFunctionAreKnownToLaterLines()
    {
        // IInner is used in Implements before its declaration, and GetTickCount carries extra
        // modifiers plus Auto. Both must still be known to the lines that follow.
        string csharp = await ConvertFileAsync("Outer",
            "Public Class Outer",
            "    Implements IInner",
            "    Public Interface IInner",
            "        Function M() As Integer",
            "    End Interface",
            "    Protected Friend Shadows Declare Auto Function GetTickCount Lib \"kernel32\" () As Integer",
            "    Public Function M() As Integer Implements IInner.M",
            "        Dim t As Integer = GetTickCount",
            "        Return t",
            "    End Function",
            "End Class");

        // The nested interface is qualified with its outer class in the base list.
        Assert.Contains("public class Outer : Outer.IInner", csharp);
        // A declared function used without parentheses gains them.
        Assert.Contains("int t = GetTickCount();", csharp);
    }

    [Fact]
    public async Task CDataAndOctAreConvertedToEquivalentCSharp()
    {
        // CDATA text becomes a verbatim string: quotes are doubled and backslashes stay as
        // written, also when the literal spans lines. Oct(n) becomes a base-8 Convert.ToString.
        string csharp = await ConvertFileAsync("Texts",
            "Public Class C",
            "    Public Function M(ByVal n As Integer) As String",
            "        Dim s As String = <![CDATA[He said \"hi\" at C:\\temp]]>.Value",
            "        Dim t As String = <![CDATA[line \"one\"",
            "end]]>.Value",
            "        Return s & t & Oct(n)",
            "    End Function",
            "End Class");

        Assert.Contains("string s = @\"He said \"\"hi\"\" at C:\\temp\";", csharp);
        Assert.Contains("string t = @\"line \"\"one\"\"", csharp);
        Assert.Contains("Convert.ToString(n, 8)", csharp);
    }

    [Fact]
    public async Task TrailingCommentOnALambdaHeaderKeepsTheLoopVariableDeclared()
    {
        // s is read after the loop, so the loop must not declare its own s. The comment after the
        // lambda header must not disturb that tracking.
        string csharp = await ConvertFileAsync("Lambda",
            "Module M",
            "    Sub Test(arr As String())",
            "        Dim s As String",
            "        For Each s In arr",
            "            Console.WriteLine(s)",
            "        Next",
            "        Dim f = Function(x As Integer) ' comment",
            "                    Return x + 1",
            "                End Function",
            "        Console.WriteLine(s)",
            "    End Sub",
            "End Module");

        Assert.Contains("string s = null;", csharp);
        Assert.DoesNotContain("foreach (string s in arr)", csharp);
    }

    [Fact]
    public async Task NestedConditionalEventWireUpKeepsTheOuterConditionTogether()
    {
        // C# && binds tighter than ||. Without the parentheses "A || B && C" would mean A || (B &&
        // C).
        string csharp = await ConvertFileAsync("Form1",
            "Public Class Form1",
            "#If A Or B Then",
            "#If C Then",
            "    Private WithEvents btn As System.Windows.Forms.Button",
            "    Private Sub btn_Click(sender As Object, e As EventArgs) Handles btn.Click",
            "    End Sub",
            "#End If",
            "#End If",
            "End Class");

        // The nested conditions must be combined into this one directive.
        Assert.Contains("#if (A || B) && C", csharp);
    }

    /// <summary>
    /// Each projectLine is a line only that project style produces.
    /// </summary>
    [Theory]
    [InlineData("OldStyle", "<Compile Include=\"MainMethodEntry.cs\" />")]
    [InlineData("SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>")]
    public async Task ProjectIsConvertedWithItsFilesAndMainEntry(string project, string projectLine)
    {
        string target = NewTargetFolder();

        // The target folder is not created beforehand.
        await MainModule.ConvertAsync(new[] { Sample(project + "/" + project + ".vbproj"), Path.Combine(target, project + ".csproj") });

        AssertProjectConverted(target, project, projectLine);
    }

    [Theory]
    [InlineData("OldStyle", "using System.Windows.Forms;")]
    [InlineData("SdkStyle", "using System.Collections.Generic;")]
    public async Task ProjectLevelImportsBecomeUsingsInEachFile(string project, string usingLine)
    {
        string target = NewTargetFolder();

        await MainModule.ConvertAsync(new[] { Sample(project + "/" + project + ".vbproj"), Path.Combine(target, project + ".csproj") });

        // Each project's project-level imports must appear as usings in the converted file.
        Assert.Contains(usingLine, File.ReadAllText(Path.Combine(target, "Form1.cs")));
    }

    [Fact]
    public async Task ProjectOptionInferOnGivesInferredLocals()
    {
        string source = NewTargetFolder();
        string target = NewTargetFolder();
        Directory.CreateDirectory(source);
        // Option Infer is set only in the project file. The line below the assertion checks that
        // the property is dropped from the C# project.
        File.WriteAllText(Path.Combine(source, "Infer.vbproj"), "<Project ToolsVersion=\"15.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\n  <PropertyGroup>\n    <OptionInfer>On</OptionInfer>\n  </PropertyGroup>\n  <ItemGroup>\n    <Compile Include=\"Totals.vb\" />\n  </ItemGroup>\n</Project>\n");
        File.WriteAllText(Path.Combine(source, "Totals.vb"), "Public Class Totals\r\n    Public Function Caption() As String\r\n        Dim title = \"Totals \" & Date.Today.Year\r\n        Return title\r\n    End Function\r\nEnd Class\r\n");

        await MainModule.ConvertAsync(new[] { Path.Combine(source, "Infer.vbproj"), Path.Combine(target, "Infer.csproj") });

        // Date becomes DateTime and & becomes +, while the inferred local stays var.
        Assert.Contains("var title = \"Totals \" + DateTime.Today.Year;", File.ReadAllText(Path.Combine(target, "Totals.cs")));
        Assert.DoesNotContain("OptionInfer", File.ReadAllText(Path.Combine(target, "Infer.csproj")));
    }

    [Fact]
    public async Task SolutionProjectsAreConvertedAndTheSolutionRewritten()
    {
        string target = NewTargetFolder();

        // Projects go into their own subfolders of the target, and the solution's project paths
        // are rewritten to .csproj.
        await MainModule.ConvertAsync(new[] { Sample("Samples.sln"), target });

        Assert.Contains("\"OldStyle\\OldStyle.csproj\"", File.ReadAllText(Path.Combine(target, "Samples.sln")));
        AssertProjectConverted(Path.Combine(target, "OldStyle"), "OldStyle", "<Compile Include=\"Module1.cs\" />");
        AssertProjectConverted(Path.Combine(target, "SdkStyle"), "SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>");
    }

    [Fact]
    public async Task SolutionProjectTypeGuidsBecomeCSharpOnes()
    {
        string source = NewTargetFolder();
        string target = NewTargetFolder();
        Directory.CreateDirectory(source);
        // The two projects carry different project type identifiers, and each must map to its own
        // replacement.
        File.WriteAllText(Path.Combine(source, "Guids.sln"), "Project(\"{778DAE3C-4631-46EA-AA77-85C1314464D9}\") = \"Core\", \"Core\\Core.vbproj\", \"{0B4C2E9D-81A7-4F36-B5D2-7E6A9C3F1B02}\"\r\nEndProject\r\nProject(\"{F184B08F-C81C-45F6-A57F-5ABD9991F28F}\") = \"Old\", \"Old\\Old.vbproj\", \"{6D1E7B0A-3C55-4F1B-9E3A-2B8F5C1D7A01}\"\r\nEndProject\r\n");

        await MainModule.ConvertAsync(new[] { Path.Combine(source, "Guids.sln"), target });

        string solution = File.ReadAllText(Path.Combine(target, "Guids.sln"));
        Assert.Contains("Project(\"{9A19103F-16F7-4668-BE54-9A1E7A4F7556}\") = \"Core\", \"Core\\Core.csproj\"", solution);
        Assert.Contains("Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Old\", \"Old\\Old.csproj\"", solution);
    }

    [Fact]
    public async Task SolutionProjectsInSubfoldersAreWrittenIntoThoseSubfolders()
    {
        string source = NewTargetFolder();
        string target = NewTargetFolder();
        // Projects sit at different depths, so both the solution paths and the relative
        // ProjectReference must be rewritten while keeping their folders.
        Directory.CreateDirectory(Path.Combine(source, "src", "CoreLib"));
        Directory.CreateDirectory(Path.Combine(source, "App"));
        File.WriteAllText(Path.Combine(source, "src", "CoreLib", "CoreLib.vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\">\n</Project>\n");
        File.WriteAllText(Path.Combine(source, "App", "App.vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\">\n  <ItemGroup>\n    <ProjectReference Include=\"..\\src\\CoreLib\\CoreLib.vbproj\" />\n  </ItemGroup>\n</Project>\n");
        File.WriteAllText(Path.Combine(source, "Nested.sln"), "Project(\"{778DAE3C-4631-46EA-AA77-85C1314464D9}\") = \"CoreLib\", \"src\\CoreLib\\CoreLib.vbproj\", \"{0B4C2E9D-81A7-4F36-B5D2-7E6A9C3F1B02}\"\r\nEndProject\r\nProject(\"{778DAE3C-4631-46EA-AA77-85C1314464D9}\") = \"App\", \"App\\App.vbproj\", \"{6D1E7B0A-3C55-4F1B-9E3A-2B8F5C1D7A01}\"\r\nEndProject\r\n");

        await MainModule.ConvertAsync(new[] { Path.Combine(source, "Nested.sln"), target });

        string solution = File.ReadAllText(Path.Combine(target, "Nested.sln"));
        Assert.Contains("\"src\\CoreLib\\CoreLib.csproj\"", solution);
        Assert.Contains("\"App\\App.csproj\"", solution);
        Assert.True(File.Exists(Path.Combine(target, "src", "CoreLib", "CoreLib.csproj")));
        Assert.Contains("<ProjectReference Include=\"..\\src\\CoreLib\\CoreLib.csproj\" />", File.ReadAllText(Path.Combine(target, "App", "App.csproj")));
    }

    [Fact]
    public async Task SolutionProjectKnowsTheMembersOfTheProjectItReferences()
    {
        string source = NewTargetFolder();
        string target = NewTargetFolder();
        Directory.CreateDirectory(Path.Combine(source, "ShopCore"));
        Directory.CreateDirectory(Path.Combine(source, "ShopApp"));
        File.WriteAllText(Path.Combine(source, "ShopCore", "ShopCore.vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\">\n</Project>\n");
        File.WriteAllText(Path.Combine(source, "ShopCore", "Catalog.vb"), "Public Module Catalog\r\n    Public Function Names() As String()\r\n        Return New String() {\"tea\"}\r\n    End Function\r\nEnd Module\r\n");
        File.WriteAllText(Path.Combine(source, "ShopApp", "ShopApp.vbproj"), "<Project Sdk=\"Microsoft.NET.Sdk\">\n  <ItemGroup>\n    <ProjectReference Include=\"..\\ShopCore\\ShopCore.vbproj\" />\n  </ItemGroup>\n</Project>\n");
        // names has no declared type. Indexing it as names[0] needs the referenced project's
        // member Names to be known while converting ShopApp.
        File.WriteAllText(Path.Combine(source, "ShopApp", "Program.vb"), "Imports ShopCore\r\nModule Program\r\n    Sub Main()\r\n        Dim names = Catalog.Names()\r\n        Console.WriteLine(names(0))\r\n    End Sub\r\nEnd Module\r\n");
        File.WriteAllText(Path.Combine(source, "Shop.sln"), "Project(\"{778DAE3C-4631-46EA-AA77-85C1314464D9}\") = \"ShopCore\", \"ShopCore\\ShopCore.vbproj\", \"{0B4C2E9D-81A7-4F36-B5D2-7E6A9C3F1B02}\"\r\nEndProject\r\nProject(\"{778DAE3C-4631-46EA-AA77-85C1314464D9}\") = \"ShopApp\", \"ShopApp\\ShopApp.vbproj\", \"{6D1E7B0A-3C55-4F1B-9E3A-2B8F5C1D7A01}\"\r\nEndProject\r\n");

        await MainModule.ConvertAsync(new[] { Path.Combine(source, "Shop.sln"), target });

        Assert.Contains("Console.WriteLine(names[0]);", File.ReadAllText(Path.Combine(target, "ShopApp", "Program.cs")));
    }

    [Fact]
    public async Task ProjectGroupFileConvertsEachListedProject()
    {
        string target = NewTargetFolder();
        Directory.CreateDirectory(target);
        string group = Path.Combine(target, "Samples.group");
        // Each line of the group file holds a quoted source and a quoted target. The relative
        // targets must end up under the group file's own folder.
        File.WriteAllText(group, "\"" + Sample("OldStyle/OldStyle.vbproj") + "\" \"First/OldStyle.csproj\"\n\"" + Sample("SdkStyle/SdkStyle.vbproj") + "\" \"Second/SdkStyle.csproj\"\n");

        // The group file is the only argument.
        await MainModule.ConvertAsync(new[] { group });

        AssertProjectConverted(Path.Combine(target, "First"), "OldStyle", "<Compile Include=\"Form1.cs\">");
        AssertProjectConverted(Path.Combine(target, "Second"), "SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>");
    }
}
