using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InstantCSharp.Tests;

public sealed class SiteStandIn : IDisposable
{
    private readonly Process server;

    public SiteStandIn()
    {
        // When the variable is already set no process is started and server stays null, which
        // Dispose allows for.
        if (Environment.GetEnvironmentVariable("INSTANTCSHARP_SITE") != null)
            return;
        string script = Path.Combine(TestsFolder(), "..", "..", "stubs", "serve.py");
        server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0") { RedirectStandardOutput = true });
        string line = server.StandardOutput.ReadLine();
        // The variable is set for the whole process and stays set after Dispose.
        Environment.SetEnvironmentVariable("INSTANTCSHARP_SITE", line.Substring(line.IndexOf("http://")));
    }

    public void Dispose()
    {
        // Kill(true) also ends the process's child processes.
        server?.Kill(true);
    }

    public static string TestsFolder([CallerFilePath] string testFile = "")
    {
        return Path.GetDirectoryName(testFile);
    }
}

public class ConsoleStartTests : IClassFixture<SiteStandIn>
{
    /// <summary>
    /// Replaces console input and output, restoring both even if the action throws. Output comes
    /// back with CRLF turned into LF.
    /// </summary>
    private static async Task<string> RunConsole(Func<Task> action, string input = "")
    {
        TextWriter stdout = Console.Out;
        TextReader stdin = Console.In;
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        try
        {
            await action();
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetIn(stdin);
        }
        return output.ToString().Replace("\r\n", "\n");
    }

    [Fact]
    public async Task LoopAnswersHelpVersionAnEmptyLineAndAConversionUntilExit()
    {
        string source = Path.Combine(SiteStandIn.TestsFolder(), "ConsoleSamples", "Code", "Greeting.vb");
        string target = Path.Combine(Path.GetTempPath(), "InstantCSharpTests", Guid.NewGuid().ToString("N"), "Greeting.cs");
        Directory.CreateDirectory(Path.GetDirectoryName(target));

        Assert.True(await ConsoleCommon.InitializeConsoleApp([]));
        // Commands after exit must not run, so the version line must appear exactly once.
        string output = await RunConsole(ConsoleCommon.ConsoleLoop, "help\nversion\n\n\"" + source + "\" \"" + target + "\"\nexit\nversion\n");

        Assert.Contains("Available commands:", output);
        Assert.Contains(_g1650._g1685.Replace("\n\n", "\n").TrimEnd(), output);
        Assert.Single(output.Split('\n'), line => line.Contains(AppCore._g49 + " (latest version: " + new DateTime(2026, 8, 1).ToLongDateString() + ")"));
        Assert.Contains("return \"Hello, \" + name;", File.ReadAllText(target));

        // Input that ends without exit must still end the loop. The 30-second wait fails the test
        // instead of hanging it.
        string endOfInput = await Task.Run(() => RunConsole(ConsoleCommon.ConsoleLoop, "help\n")).WaitAsync(TimeSpan.FromSeconds(30));
        Assert.Contains("Available commands:", endOfInput);
    }

    [Theory]
    [InlineData("Options.opt", true, "")]
    [InlineData("Options.dat", false, "Command line conversion now only accepts the options file ('.opt' extension).")]
    public async Task LastArgumentImportsAnOptionsFileOrIsRefused(string optionsFile, bool starts, string message)
    {
        // Imported options are shared static state, so the finally block resets both the flag and
        // the options for later tests.
        try
        {
            bool started = false;
            string output = await RunConsole(async () => started = await ConsoleCommon.InitializeConsoleApp(["Greeting.vb", "Greeting.cs", Path.Combine(SiteStandIn.TestsFolder(), "ConsoleSamples", optionsFile)]));

            Assert.Equal(starts, started);
            // Only an accepted .opt file changes the indentation, here to tabs. A refused file
            // leaves the spaces as they are.
            Assert.Equal(starts ? "\t\tx = 1;" : "        x = 1;", _g1575._g1639("        x = 1;"));
            Assert.Contains(message, output);
        }
        finally
        {
            typeof(ConsoleCommon).GetProperty(nameof(ConsoleCommon._importedOptions)).SetValue(null, false);
            _g3508._g3514();
        }
    }

    [Fact]
    public async Task OptionsFileValuesAreUsedAsWritten()
    {
        string folder = Path.Combine(Path.GetTempPath(), "InstantCSharpTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        string[] args = [Path.Combine(folder, "Notes.vb"), Path.Combine(folder, "Notes.cs"), Path.Combine(folder, "Notes.opt")];
        File.WriteAllText(args[0], "Public Class Notes\r\n    Private items As New List(Of String)()\r\n    Public Sub Count()\r\n        Static calls As Integer\r\n    End Sub\r\nEnd Class\r\n");
        // Each value must be used exactly as written, including the prefix's trailing space and
        // the header's newline.
        File.WriteAllText(args[2], "<options><note_prefix>NB: </note_prefix><file_header_text>// Header line\n</file_header_text><use_target_typed_new>True</use_target_typed_new></options>");
        try
        {
            await RunConsole(async () =>
            {
                Assert.True(await ConsoleCommon.InitializeConsoleApp(args));
                await MainModule.ConvertAsync(args);
            });

            string csharp = File.ReadAllText(args[1]);
            Assert.StartsWith("// Header line\n", csharp);
            Assert.Contains("//NB: These were formerly VB static local variables:", csharp);
            Assert.Contains("private List<string> items = new();", csharp);
        }
        finally
        {
            typeof(ConsoleCommon).GetProperty(nameof(ConsoleCommon._importedOptions)).SetValue(null, false);
            _g3508._g3514();
        }
    }
}
