/*
 * Runs a snippet conversion for the console. ConvertSnippet turns away ASP.NET script, runs a
 * SnippetConversionWorker on a thread-pool thread and returns a ConversionResult. ReportResult,
 * called from the outer finally, prints that result on every exit path. WriteOutputFile saves code
 * with CRLF line endings, adding a byte order mark according to a setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime;
using System.Text;
using System.Threading.Tasks;

internal static class SnippetConverter
{
	internal class ConversionResult
	{
		public string ConvertedCode = "";
		public string Message = "";
	}

	/// <summary>
	/// The output directory is stored in a shared field first. Code that contains any "\r\n" is
	/// written as is, apart from trimming; otherwise each '\n' becomes "\r\n", so "a\nb" is written
	/// as "a\r\nb".
	/// </summary>
	public static void WriteOutputFile(string filename, string code)
	{
		_g3348._g3350 = Path.GetDirectoryName(filename);

		if (code.Contains("\r\n"))
			FileHelperModule.WriteFile(filename, code.Trim(), new UTF8Encoding(ElnoRio.IncludeUTF8_BOM_OnConversionOutput));
		else
			FileHelperModule.WriteFile(filename, code.Trim().Replace('\n'.ToString(), "\r\n"), new UTF8Encoding(ElnoRio.IncludeUTF8_BOM_OnConversionOutput));
	}

	public static async Task PrepareConversion()
	{
		((_g99)_g2017._g2018).Copyright_LorriVik_g116._g247();

		// The extra async step and its message run only when this condition holds after the setup
		// call.
		if (((_g99)_g2017._g2018).Copyright_LorriVik_g116._g223)
		{
			await ((_g99)_g2017._g2018).Copyright_LorriVik_g116._g224();

			if (_g3658._g3659.Length > 0)
				Console.WriteLine(_g3658._g3659);
		}
	}

	/// <summary>
	/// Contains no await, so it completes synchronously. Empty or whitespace-only code, as after an
	/// ASP.NET rejection or an abort, prints the no-results message.
	/// </summary>
	private static async Task ReportResult(ConversionResult conversionResult)
	{
		if (conversionResult.Message.Length > 0)
			Console.WriteLine(conversionResult.Message);

		if (string.IsNullOrWhiteSpace(conversionResult.ConvertedCode))
			Console.WriteLine("There are no conversion results to save at this time.");
		else
			Console.WriteLine(Copyright_LorriVik_g886.Copyright_LorriVik_g916);
	}

	public static async Task<ConversionResult> ConvertSnippet(string VBCode, string projectType, bool isForClassic = false)
	{
		var conversionResult = new ConversionResult();

		try
		{
			if (!isForClassic)
			{
				// Make a quick check for ASP.NET script, which is not a VB/C# Web Form or User Control
				if (_g558._g569(VBCode, "page language") > -1 || _g558._g569(VBCode, "script language") > -1)
				{
					Copyright_LorriVik_g316._g320();

					List<string> lines = _g1575._g1590(VBCode);
					string removedText = null;

					// The whole-text match only triggers this closer check. Lines that are blank
					// or start with the marker are skipped, and each remaining line is stripped
					// before it is tested.
					for (int i = 0; i < lines.Count; i++)
					{
						string lineTrimmed = lines[i].Trim();

						if (lineTrimmed.Length == 0 || _g558._g565(lineTrimmed, Copyright_LorriVik_g316._g317))
							continue;

						Copyright_LorriVik_g316._g325(ref lineTrimmed, out removedText);

						if (_g1575._g1617(lineTrimmed, "page language", 0, false) > -1 || _g1575._g1617(lineTrimmed, "script language", 0, false) > -1)
						{
							conversionResult.Message = "ASP.NET script is not converted by " + AppCore.CurrentProductName + ".";
							return conversionResult; // the conversion (and pre-conversion) finally block will still get called, even after returning
						}
					}
				}
			}

			// Set only around the actual conversion; the inner finally clears it before the outer
			// finally reports the result.
			_g5._g14 = true;

			try
			{
				_g577.Copyright_LorriVik_g26();

				if (_g3489._g3498)
				{
					conversionResult.ConvertedCode = _g919._g923();
					return conversionResult; // the conversion (and pre-conversion) finally block will still get called, even after returning
				}

				var worker = new SnippetConversionWorker(VBCode, false, projectType);

				WpfDetection._g3288(VBCode);

				await SnippetConverter.PrepareConversion();

				// Runs the synchronous Convert off the calling thread; any exception it throws
				// comes back through this await.
				await Task.Run(worker.Convert);

				// On an abort, ConvertedCode stays empty, so the report prints the no-results
				// message.
				if (AppCore._g43)
					return conversionResult; // conversion aborted

				conversionResult.ConvertedCode = worker.CSharpCode;
			}
			finally
			{
				_g5._g14 = false;
			}

			return conversionResult;
		}
		finally
		{
			// Runs on every exit, including early returns and exceptions; an exception still
			// propagates after the report has been printed.
			await SnippetConverter.ReportResult(conversionResult);
		}
	}
}
