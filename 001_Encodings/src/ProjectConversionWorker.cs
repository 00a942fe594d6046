/*
 * Converts a batch of VB files into C# by taking every entry through ordered stages. The
 * constructor pairs each input name with a standardized C# output name. Convert runs a first
 * conversion, then the information passes in the order First, Second, Third, Fifth, Fourth, then
 * the main pass and finally the final pass, which fills CSFiles. Before each of its eight stages
 * it reports progress through the IProgress given to SetProgress. Each loop returns early when
 * AppCore._g43 is set, and the finally block resets the _g5 state and calls _g3539 on every entry
 * still in the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

// Wrapper to run the asynchronous conversion in the background
internal sealed class ProjectConversionWorker
{
	private readonly List<_g3529> VBConversions = new List<_g3529>();
	public List<Copyright_LorriVik_g3521> CSFiles { get; } = new List<Copyright_LorriVik_g3521>();
	public int TotalConvertedTypes { get; private set; }
	private IProgress<string> _prog;

	/// <summary>
	/// The two filename lists are indexed in parallel. When onlyConvertEnums is false,
	/// vbFilenamesFullPath needs at least as many entries as convertedFormFilenames; when it is
	/// true, that list is not read.
	/// </summary>
	public ProjectConversionWorker(IReadOnlyList<string> convertedFormFilenames, string uniqueSuffix, string header, IReadOnlyList<string> vbFilenamesFullPath, bool onlyConvertEnums)
	{
		for (int i = 0; i < convertedFormFilenames.Count; i++)
		{
			string csharpFilename;

			if (onlyConvertEnums)
			{
				csharpFilename = MainModule.StandardizePath(header, Path.GetFileName(convertedFormFilenames[i]), null, true);
			}
			else
			{
				csharpFilename = MainModule.StandardizePath(header, Path.GetFileName(convertedFormFilenames[i]), vbFilenamesFullPath[i], true);
			}

			VBConversions.Add(new _g3529(convertedFormFilenames[i], csharpFilename));
			_g2760._g2018._g2778(Path.GetFileName(csharpFilename), true);
		}
	}

	/// <summary>
	/// Call this before Convert, which uses _prog without a null check.
	/// </summary>
	public void SetProgress(IProgress<string> prog)
	{
		_prog = prog;
	}

	public async Task Convert()
	{
		_g5._g13 = true;
		Copyright_LorriVik_g316._g320();

		try
		{
			// Incremented before each report, so the stages are numbered 1 to 8.
			int progressStep = 0;

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			_g3529 designerFile = null;

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				int numConverted;
				bool resourcesCommonClass;
				string convertedVB = _g2993._g3013(fileInfo.Copyright_LorriVik_g3536, out numConverted, false, fileInfo._g3533, out resourcesCommonClass);

				// A flagged entry keeps neither its converted text nor its count. Only the last
				// flagged entry is held here and removed afterwards.
				if (resourcesCommonClass)
					designerFile = fileInfo;
				else
				{
					TotalConvertedTypes += numConverted;

					fileInfo._g3537(convertedVB);
				}
			}

			if (designerFile != null)
			{
				// Removal waits until after the loop because changing a List during foreach throws
				// InvalidOperationException.
				VBConversions.Remove(designerFile);
				_g2760._g2018._g2783();
			}

			Copyright_LorriVik_g316.Copyright_LorriVik_g321();

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				SourceInfoAcquisition._g2(fileInfo.Copyright_LorriVik_g3536, _g0.First, false, fileInfo._g3534);
			}

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				SourceInfoAcquisition._g2(fileInfo.Copyright_LorriVik_g3536, _g0.Second, false, fileInfo._g3534);
			}

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				SourceInfoAcquisition._g2(fileInfo.Copyright_LorriVik_g3536, _g0.Third, false, fileInfo._g3534);
			}

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				SourceInfoAcquisition._g2(fileInfo.Copyright_LorriVik_g3536, _g0.Fifth, false, fileInfo._g3534);
			}

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			_g3529 resourcesDesignerFile = null;

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				// Fourth runs last among the information passes, after Fifth. This loop also picks
				// out the Resources.Designer.vb entry.
				SourceInfoAcquisition._g2(fileInfo.Copyright_LorriVik_g3536, _g0.Fourth, false, fileInfo._g3534);

				// Both backslash and forward-slash separators are accepted, so the match works
				// whichever form the path has.
				if (_g558._g568(fileInfo._g3532, "\\Resources.Designer.vb") || _g558._g568(fileInfo._g3532, "/Resources.Designer.vb"))
					resourcesDesignerFile = fileInfo;
			}

			if (resourcesDesignerFile != null)
			{
				// The entry is released and dropped so it is never emitted as C#; the finally loop
				// then skips it.
				resourcesDesignerFile._g3539();
				VBConversions.Remove(resourcesDesignerFile);
			}

			HelperClassRegistry.Copyright_LorriVik_g26();

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				// This is the only await in Convert, so every stage before it runs synchronously
				// on the caller's thread.
				await Task.Delay(5);

				string vbCode = MainPass.Execute(fileInfo.Copyright_LorriVik_g3536, false, false, false, fileInfo._g3534);

				fileInfo._g3537(vbCode);
			}

			_prog.Report(_g1650.Copyright_LorriVik_g1681(++progressStep));

			foreach (_g3529 fileInfo in VBConversions)
			{
				if (AppCore._g43)
					return;

				_g5._g9 = fileInfo._g3535;

				int convertedCount;
				// Leading newlines are stripped so that the check below looks at the real first
				// line.
				string csharpCode = FinalPass._g2(fileInfo.Copyright_LorriVik_g3536, out convertedCount, fileInfo._g3534, false).TrimStart('\n', '\r');

				_g2760._g2018._g2797(Path.GetFileName(fileInfo._g3522), convertedCount, ref csharpCode);

				if (csharpCode.Contains("using System;") == false)
				{
					// If the code already starts with a using directive, the new line joins that
					// block; otherwise a blank line separates it. For example, "namespace X"
					// becomes "using System;\r\n\r\nnamespace X".
					if (_g1575.Copyright_LorriVik_g1591(csharpCode, 0, "using ", true, true))
						csharpCode = "using System;\r\n" + csharpCode;
					else
						csharpCode = "using System;\r\n\r\n" + csharpCode;
				}

				CSFiles.Add(new Copyright_LorriVik_g3521(csharpCode, fileInfo._g3523, fileInfo._g3522));
			}
		}
		finally
		{
			// This also runs after an abort return, so the shared flags never stay set.
			_g5._g13 = false;
			_g5._g9 = null;

			foreach (_g3529 fileInfo in VBConversions)
				fileInfo._g3539();
		}
	}
}
