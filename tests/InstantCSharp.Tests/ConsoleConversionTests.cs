using System.IO;
using System.Runtime.CompilerServices;

namespace InstantCSharp.Tests;

public class ConsoleConversionTests
{
    private const string GreetingLine = "return \"Hello, \" + name;";

    private static string Sample(string name, [CallerFilePath] string testFile = "")
    {
        return Path.Combine(Path.GetDirectoryName(testFile), "ConsoleSamples", name);
    }

    private static string NewTargetFolder()
    {
        return Path.Combine(Path.GetTempPath(), "InstantCSharpTests", Guid.NewGuid().ToString("N"));
    }

    private static void AssertProjectConverted(string folder, string project, string projectLine)
    {
        Assert.Contains(projectLine, File.ReadAllText(Path.Combine(folder, project + ".csproj")));
        Assert.Contains(GreetingLine, File.ReadAllText(Path.Combine(folder, "Module1.cs")));
        Assert.Contains("class Form1", File.ReadAllText(Path.Combine(folder, "Form1.cs")));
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
        string target = NewTargetFolder();

        await MainModule.ConvertAsync(new[] { Sample("Code"), target });

        Assert.Contains(GreetingLine, File.ReadAllText(Path.Combine(target, "Greeting.cs")));
        Assert.Contains("public void Increment()", File.ReadAllText(Path.Combine(target, "Counter.cs")));
    }

    [Fact]
    public async Task FrameworkTypesNamedThroughImportsAreFound()
    {
        string target = NewTargetFolder();
        Directory.CreateDirectory(target);
        string source = Path.Combine(target, "Tally.vb");
        File.WriteAllText(source, string.Join("\r\n",
            "Imports System.Threading",
            "Public Class Tally",
            "    Private counter As Integer",
            "    Public Sub Add(ByVal s As String)",
            "        Dim g As Guid",
            "        Dim v As Integer",
            "        Int32.TryParse(s, v)",
            "        Interlocked.Increment(counter)",
            "    End Sub",
            "End Class"));

        await MainModule.ConvertAsync(new[] { source, Path.Combine(target, "Tally.cs") });

        string csharp = File.ReadAllText(Path.Combine(target, "Tally.cs"));
        Assert.Contains("Guid g = new();", csharp);
        Assert.Contains("Int32.TryParse(s, out v);", csharp);
        Assert.Contains("Interlocked.Increment(ref counter);", csharp);
    }

    [Theory]
    [InlineData("OldStyle", "<Compile Include=\"MainMethodEntry.cs\" />")]
    [InlineData("SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>")]
    public async Task ProjectIsConvertedWithItsFilesAndMainEntry(string project, string projectLine)
    {
        string target = NewTargetFolder();

        await MainModule.ConvertAsync(new[] { Sample(project + "/" + project + ".vbproj"), Path.Combine(target, project + ".csproj") });

        AssertProjectConverted(target, project, projectLine);
    }

    [Fact]
    public async Task SolutionProjectsAreConvertedAndTheSolutionRewritten()
    {
        string target = NewTargetFolder();

        await MainModule.ConvertAsync(new[] { Sample("Samples.sln"), target });

        Assert.Contains("\"OldStyle\\OldStyle.csproj\"", File.ReadAllText(Path.Combine(target, "Samples.sln")));
        AssertProjectConverted(Path.Combine(target, "OldStyle"), "OldStyle", "<Compile Include=\"Module1.cs\" />");
        AssertProjectConverted(Path.Combine(target, "SdkStyle"), "SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>");
    }

    [Fact]
    public async Task ProjectGroupFileConvertsEachListedProject()
    {
        string target = NewTargetFolder();
        Directory.CreateDirectory(target);
        string group = Path.Combine(target, "Samples.group");
        File.WriteAllText(group, "\"" + Sample("OldStyle/OldStyle.vbproj") + "\" \"First/OldStyle.csproj\"\n\"" + Sample("SdkStyle/SdkStyle.vbproj") + "\" \"Second/SdkStyle.csproj\"\n");

        await MainModule.ConvertAsync(new[] { group });

        AssertProjectConverted(Path.Combine(target, "First"), "OldStyle", "<Compile Include=\"Form1.cs\">");
        AssertProjectConverted(Path.Combine(target, "Second"), "SdkStyle", "<RootNamespace>SdkStyle</RootNamespace>");
    }
}
