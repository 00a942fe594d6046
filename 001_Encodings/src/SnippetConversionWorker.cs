/*
 * Converts one VB snippet to C# synchronously, using the same pass order as project conversion: a
 * first conversion, the information passes First, Second, Third, Fifth and Fourth, the main pass
 * and the final pass, and then a registry step on the result. CSharpCode is assigned only when
 * every stage finishes, so it stays empty after an abort or when nothing was converted. _g5._g13
 * is set for the whole run and cleared in finally.
 */
using System;
using System.Runtime;

internal sealed class SnippetConversionWorker
{
	private readonly bool _isClientSideCode;
	public string VBCode { get; } = "";
	public string CSharpCode { get; private set; } = "";
	private readonly string _projectType;

	public SnippetConversionWorker(string content, bool isClientSideCode, string projectType)
	{
		VBCode = content;
		_isClientSideCode = isClientSideCode;
		_projectType = projectType;
	}

	public void Convert()
	{
		_g5._g13 = true;

		try
		{
			Copyright_LorriVik_g316._g320();

			string vbCode = _g2993._g3013(VBCode, out _, true, _projectType, out _);

			if (AppCore._g43 || vbCode.Length == 0) // Check for aborted conversion or nothing converted
				return;

			Copyright_LorriVik_g316.Copyright_LorriVik_g321();

			HelperClassRegistry.Copyright_LorriVik_g26();

			// Computed once from the first converted text and passed unchanged to every later
			// pass.
			bool usingConversion = SourceInfoAcquisition._g4(vbCode);

			SourceInfoAcquisition._g2(vbCode, _g0.First, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			SourceInfoAcquisition._g2(vbCode, _g0.Second, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			SourceInfoAcquisition._g2(vbCode, _g0.Third, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			SourceInfoAcquisition._g2(vbCode, _g0.Fifth, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			SourceInfoAcquisition._g2(vbCode, _g0.Fourth, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			vbCode = MainPass.Execute(vbCode, false, false, usingConversion, _projectType);

			if (AppCore._g43) // Check for aborted conversion
				return;

			// Unlike the project worker, trailing whitespace is trimmed as well.
			string csharpCode = FinalPass._g2(vbCode, out _, _projectType, _isClientSideCode).TrimStart('\n', '\r').TrimEnd();

			if (AppCore._g43) // Check for aborted conversion
				return;

			// Applied by reference to the finished C# before the result is published.
			HelperClassRegistry._g2188(ref csharpCode);

			CSharpCode = csharpCode;
		}
		finally
		{
			_g5._g13 = false;
		}
	}
}
