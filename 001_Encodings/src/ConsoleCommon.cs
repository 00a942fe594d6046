/*
 * Sets up and runs the interactive console front end of the converter. InitializeConsoleApp does
 * startup in a fixed order: it fetches three sets of online data one after another, stops with
 * false if a product name is reported or a flag on _g5 is set, registers code-page encodings, and
 * checks a trailing options-file argument. ConsoleLoop then reads commands until input ends or
 * "exit" is typed. It handles help and version itself and passes any other line, split by
 * SplitArguments, to MainModule.ConvertAsync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

internal static class ConsoleCommon
{
	/// <summary>
	/// Becomes true whenever the last of two or more arguments ends in ".opt", even if that file
	/// then turns out to be missing.
	/// </summary>
	public static bool _importedOptions { get; private set; } = false;

	public static void SetPass(string msg)
	{
		Console.WriteLine(msg + "...");
	}

	public static async Task<bool> InitializeConsoleApp(string[] args)
	{
		Copyright_LorriVik_g721._g733("+ InitializeConsoleApp");


		AppCore._g25(Copyright_LorriVik_g16.Console);

		await WebSupport.RetrieveLatestBuildFields();

		await WebSupport.RetrieveOnlineCacheData();

		await WebSupport.RetrieveOnlineCacheResult();


		_g3489.Copyright_LorriVik_g3501(out var productName);

		// The null-conditional makes a null productName compare as false, so startup continues in
		// that case.
		if (productName?.Length > 0)
		{
			Console.WriteLine(_g919._g920() + " (" + productName + "). " + _g919._g932() + ".");
			return false;
		}


		if (_g5._g10)
		{
			Console.WriteLine(_g919._g933());
			return false;
		}

		// Makes code-page encodings available to later Encoding lookups, so it has to run before
		// any conversion work.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);


		_g3658._g3670();

		_g3508._g3514();


		((_g99)_g2017._g2018).Copyright_LorriVik_g116._g237((_g225._g235)_g3658._g235);


		// With zero or one argument no extension check happens at all; only the last argument is
		// examined, lower-cased first.
		if (args.Length > 1)
		{
			if (_g558._g567(args[args.Length - 1].ToLower(), ".dat"))
			{
				Console.WriteLine("Command line conversion now only accepts the options file ('.opt' extension). You can generate this from the UI version of the converter via the File menu.");
				return false;
			}
			else if (_g558._g567(args[args.Length - 1].ToLower(), ".opt"))
			{
				_importedOptions = true;

				// Trimming first keeps stray spaces out of the path; a relative path resolves
				// against the current directory.
				string optionsFilename = Path.GetFullPath(args[args.Length - 1].Trim());

				if (!_g3508._g3517(optionsFilename))
				{
					Console.WriteLine("The file " + optionsFilename + " was not found.");
					return false;
				}
			}
		}

		Copyright_LorriVik_g721._g733("- InitializeConsoleApp");
		return true;
	}

	public static async Task ConsoleLoop()
	{
		while (true)
		{
			Console.Write("> ");

			var userText = Console.ReadLine();

			// ReadLine returns null at end of input, for example when redirected input runs out,
			// and that ends the loop.
			if (userText == null)
				break;

			if (userText == "h" || userText == "help")
			{
				Console.WriteLine("Available commands:");
				Console.WriteLine("  version or v      Display version information");
				Console.WriteLine("  exit or Ctrl-C    Close the application");
				Console.WriteLine("  [args]            Perform a new conversion with the specified arguments - examples below");
				Console.WriteLine();

				// Pairs of newlines are collapsed before the split, so the examples print without
				// blank lines between them.
				var lines = _g1575.Copyright_LorriVik_g1611(_g1650._g1685.Replace("\n\n", "\n"), '\n', false);

				foreach (var line in lines)
					Console.WriteLine(line);

				continue;
			}
			else if (userText == "v" || userText == "version")
			{
				var latestVersion = WebSupport.InfoLatestChangeDate;
				var version = AppCore._g49;

				// The latest version is shown only when it is known, differs from the running
				// version and is not the placeholder text.
				if (latestVersion.Length > 0 && latestVersion != version && latestVersion != WebSupport.NotAvailableText)
					Console.WriteLine(version + " (latest version: " + latestVersion + ")");
				else
					Console.WriteLine(AppCore._g49);

				continue;
			}
			else if (userText.ToLower() == "exit")
				break;

			await MainModule.ConvertAsync(SplitArguments(userText));
		}
	}

	/// <summary>
	/// A double quote toggles grouping and is dropped, so `a "b c"d` gives ["a", "b cd"]; an
	/// unclosed quote keeps the rest of the line as one token, and `""` on its own adds no
	/// argument.
	/// </summary>
	private static string[] SplitArguments(string input)
	{
		var args = new List<string>();
		var current = new StringBuilder();
		bool inQuotes = false;

		foreach (char c in input)
		{
			if (c == '"')
			{
				inQuotes = !inQuotes;
				continue;
			}

			if (char.IsWhiteSpace(c) && !inQuotes)
			{
				if (current.Length > 0)
				{
					args.Add(current.ToString());
					current.Clear();
				}
				continue;
			}

			current.Append(c);
		}

		if (current.Length > 0)
			args.Add(current.ToString());

		return args.ToArray();
	}
}
