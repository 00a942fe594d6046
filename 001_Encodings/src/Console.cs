/*
 * Runs a command-line conversion of a single file, a folder, a project or a solution between
 * Visual Basic and C#, and rewrites the files around the code to match. ConvertAsync picks the
 * route from the arguments. For a solution, ConvertSolutionAsync rewrites the .sln through
 * ProcessSolutionContents and then calls ConvertProjectAsync once for each listed project.
 * ConvertProjectAsync parses the project file, converts its code files, patches and writes the
 * project XML, then rewrites the other project files and copies whatever is left. Project-level
 * facts build up on the shared _g2760._g2018 object, which is reset when each project starts and
 * again when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

static class MainModule
{
	/// <summary>
	/// Builds the target path for a converted file. The file name is passed through _g1575._g1608
	/// together with the source and target code extensions. For example, formPath "C:\out",
	/// relativeFilepath "Forms" and a resulting name "Main.cs" give "C:\out\Forms\Main.cs".
	/// relativeFilepath is joined as given, with no separator conversion.
	/// </summary>
	public static string StandardizePath(string formPath, string specifiedFilename, string relativeFilepath, bool createDirectory)
	{
		string filename = _g1575._g1608(specifiedFilename, _g53._g82, _g53.TargetCodeExtension, true, false);
		// WPF application files use different default names in each language. The name is swapped
		// here so that the generated file lines up with the name the target language expects.
		if (_g2760._g2018.IsWpf)
		{
			if (_g53._g54)
			{
				if (_g558.Copyright_LorriVik_g561(filename, "Application.xaml.cs"))
					filename = "App.xaml.cs";
			}
			else if (_g53._g55 && _g558.Copyright_LorriVik_g561(filename, "App.xaml.vb"))
			{
				filename = "Application.xaml.vb";
			}
		}
		// With no relative path the file goes straight into formPath, and no directory is created
		// even when createDirectory is true.
		if (string.IsNullOrEmpty(relativeFilepath))
		{
			return formPath + Path.DirectorySeparatorChar.ToString() + filename;
		}
		else
		{
			string newFilepath = formPath + Path.DirectorySeparatorChar.ToString() + relativeFilepath;
			// The subfolder is created only when the caller asks for it and it does not exist yet.
			if (createDirectory && !Directory.Exists(newFilepath))
			{
				Directory.CreateDirectory(newFilepath);
			}
			return newFilepath + Path.DirectorySeparatorChar.ToString() + filename;
		}
	}

	/// <summary>
	/// Converts one project and returns a result that reports cancellation, the converted file
	/// count and any web URL. If parsing is cancelled, the backup fails or target preparation
	/// fails, it returns before the try block starts. In those cases NumberOfFilesConverted keeps
	/// its default value.
	/// </summary>
	public static async Task<ProjectConverter.Result> ConvertProjectAsync(string sourceFolder, string sourceProjectFilepath, string targetFolder, string targetProjectFilepath, bool fromSolution, bool backupFolderAlreadyCreated, List<string> solutionProjectFilenames = null, List<string> relativeProjectPaths = null)
	{
		ProjectConverter.Result result = new ProjectConverter.Result();
		// Shared conversion state is cleared before the project file is read, so facts from a
		// previous project cannot leak into this one.
		Copyright_LorriVik_g886._g914();
		_g2760._g2018.Reset();
		FileInfo fileInfoForProj = new FileInfo(sourceProjectFilepath);
		string projectName = "";
		// projectName stays empty unless the name passes this check. When it does, the trailing
		// extension is cut off: an 11-character name with a 7-character extension gives
		// Substring(0, 4).
		if (_g558._g568(fileInfoForProj.Name, _g53.SourceProjectExtension))
		{
			projectName = fileInfoForProj.Name.Substring(0, fileInfoForProj.Name.Length - _g53.SourceProjectExtension.Length);
		}
		// Each file list is paired with a subfolder list, and the pairs must stay the same length
		// with matching indexes. The copy methods read subfolder[i] for file[i], so every Add to a
		// file list below is matched by an Add to its partner list.
		List<string> codeFiles = new List<string>();
		List<string> codeFileSubfolders = new List<string>();
		List<string> otherFiles = new List<string>();
		List<string> otherFileSubfolders = new List<string>();
		List<string> filesToCopy = new List<string>();
		List<string> filesToCopySubfolders = new List<string>();
		FileHelperModule.ReadFile(sourceProjectFilepath, out string projContents, out Encoding projEncoding);
		// Fills the six lists and projectInfo from the project XML. The cancel flag is written
		// straight into the result.
		ProjectConverter.ParseProjectFile(sourceFolder, projContents, out string projectInfo, codeFiles, codeFileSubfolders, otherFiles, otherFileSubfolders, filesToCopy, filesToCopySubfolders, out result.Canceled);
		if (result.Canceled)
		{
			return result;
		}
		// Scans web.config files before backup and conversion so that their namespace imports and
		// referenced assemblies are already in the shared state when the code is converted.
		bool hasWebConfig = ProcessWebConfigFiles(sourceFolder, out List<string> dependenciesList);
		if (hasWebConfig)
		{
			foreach (string dependency in dependenciesList)
			{
				Console.WriteLine(dependency);
			}
		}
		// Default namespace imports are added when at least one web.config exists or the source
		// folder contains any .aspx file.
		if (hasWebConfig || FileHelperModule.FilesExist(sourceFolder, "*.aspx"))
		{
			_g2760._g2018.AddDefaultNamespaceImports();
		}
		string userFilepath = sourceProjectFilepath + ".user";
		// A false result from either step ends the conversion with Canceled still false.
		if (!await ProjectConverter.BackupSourceAsync(sourceFolder, projectInfo, userFilepath, backupFolderAlreadyCreated, sourceProjectFilepath))
		{
			return result;
		}
		if (!await ProjectConverter.PrepareTargetFolderAsync(targetFolder, codeFiles, sourceFolder, codeFileSubfolders))
		{
			return result;
		}
		// The finally block resets the shared state even when the method returns early inside the
		// try or an exception escapes. ConvertSolutionAsync depends on this, because it converts
		// several projects in a row.
		try
		{
			// The .user and .webinfo files next to the project file are treated as other files at
			// the target root. Each gets an empty subfolder entry so the parallel lists stay
			// aligned.
			if (File.Exists(userFilepath))
			{
				otherFiles.Add(userFilepath);
				otherFileSubfolders.Add("");
			}
			string webInfoFilepath = sourceProjectFilepath + ".webinfo";
			if (File.Exists(webInfoFilepath))
			{
				otherFiles.Add(webInfoFilepath);
				otherFileSubfolders.Add("");
			}
			// Directory.GetFiles without a SearchOption looks only in the top folder. The Contains
			// test compares exact path strings and skips config files the project file already
			// listed, so they are not copied twice.
			string[] configFiles = Directory.GetFiles(sourceFolder, "*.config");
			if (configFiles != null)
			{
				for (int index = 0; index < configFiles.Length; index++)
				{
					if (!otherFiles.Contains(configFiles[index]))
					{
						otherFiles.Add(configFiles[index]);
						otherFileSubfolders.Add("");
					}
				}
			}
			// ReadMyType runs before ConvertProjectFile. ConvertProjectFile changes projContents
			// in place, and that text is patched further below before it is written.
			_g2760._g2018.ReadMyType(projectInfo);
			_g2760._g2018.ConvertProjectFile(projectName, ref projContents, fromSolution, solutionProjectFilenames, relativeProjectPaths);
			if (codeFiles.Count > 0)
			{
				// XAML files are handed to the shared state before the code converter starts, so
				// the XAML classes are already registered when the code files are processed.
				for (int index = 0; index < otherFiles.Count; index++)
				{
					if (_g558._g568(Path.GetFileName(otherFiles[index]), ".xaml"))
					{
						FileHelperModule.ReadFile(otherFiles[index], out string xamlContents);
						_g2760._g2018.AddXamlClass(xamlContents);
					}
				}
				// The conversion runs on a thread-pool thread through Task.Run. Progress text is
				// reported through Progress<string> to ConsoleCommon.SetPass.
				CodeFilesConverter converter = new CodeFilesConverter(codeFiles, sourceFolder, targetFolder, codeFileSubfolders, false);
				converter.SetProgress(new Progress<string>(ConsoleCommon.SetPass));
				await Task.Run(() => converter.ConvertAsync());
				// When AppCore._g43 is set after the run, nothing is written and the result
				// carries no file count. The finally block still resets the state.
				if (AppCore._g43)
				{
					return result;
				}
				result.NumberOfFilesConverted = converter.NumberOfFilesConverted;
				// Helper classes used during conversion are queued as extra output files in the
				// target root, UTF-8 encoded. Whether a BOM is written depends on the BOM option.
				foreach (HelperClassRegistry.HelperClassFile additionalFile in HelperClassRegistry.FilesToExport)
				{
					converter.CopyList.Add(new Copyright_LorriVik_g3521(additionalFile.OutputText, new UTF8Encoding(ElnoRio.IncludeUTF8_BOM_OnConversionOutput), Path.Combine(targetFolder, additionalFile.FileName)));
				}
				// Projects that are not SDK-style list each compile item explicitly. Helper items
				// are therefore inserted just before the first "<Compile Include" match, and
				// nothing is inserted when there is no match.
				if (!_g2760._g2018.IsSdkStyle)
				{
					if (HelperClassRegistry.AnyUsed)
					{
						int ind = _g558._g569(projContents, "<Compile Include");
						if (ind > -1)
						{
							string str = HelperClassRegistry.ProjectItems;
							if (str.Length > 0)
							{
								projContents = projContents.Insert(ind, str);
							}
						}
					}
					_g2760._g2018.AddMicrosoftCSharpReference(ref projContents);
					// Removes the ApplicationEvents compile item in four written forms: with or
					// without the Properties folder, and with or without a space before "/>".
					if (_g2760._g2018.IsFlagged && _g558._g569(projContents, "ApplicationEvents.cs") > -1)
					{
						projContents = _g1575._g1608(projContents, "<Compile Include=\"Properties\\ApplicationEvents.cs\" />", "", false, true);
						projContents = _g1575._g1608(projContents, "<Compile Include=\"Properties\\ApplicationEvents.cs\"/>", "", false, true);
						projContents = _g1575._g1608(projContents, "<Compile Include=\"ApplicationEvents.cs\" />", "", false, true);
						projContents = _g1575._g1608(projContents, "<Compile Include=\"ApplicationEvents.cs\"/>", "", false, true);
					}
				}
				// Converted files are written first. A generated entry point then edits
				// projContents, which is why that step must come before the project file is
				// written below.
				CodeFileConversion.WriteConvertedFiles(converter);
				if (!_g2760._g2018.MainMethodHandled)
				{
					ProccessMyAppMainMethodEntry(sourceFolder, targetFolder, ref projContents);
				}
			}
			else
			{
				Console.WriteLine("No " + _g53._g82 + " code files were found for the project (" + Path.GetFileName(sourceProjectFilepath) + ").");
			}
			// The project file is written with the encoding detected when it was read.
			FileHelperModule.WriteFile(targetProjectFilepath, projContents, projEncoding);
			// This call receives the web URL found in a .webinfo file and stores it in the result.
			CopyOtherProjectFiles(otherFiles, targetFolder, sourceFolder, otherFileSubfolders, out result.WebUrl);
			if (filesToCopy.Count > 0)
			{
				CopyFilesToTargetFolder(filesToCopy, targetFolder, filesToCopySubfolders);
				if (filesToCopy.Count > 0)
				{
					for (int index = 0; index < filesToCopy.Count; index++)
					{
						_g2760._g2018._g2778(Path.GetFileName(targetProjectFilepath), false);
					}
				}
			}
			// This runs last and skips code files, other files and files already copied, so the
			// raw copy does not overwrite files written above.
			CopyOtherFilesFromSourceFolderToTargetFolder(sourceFolder, targetFolder, codeFiles, otherFiles, filesToCopy);
		}
		finally
		{
			_g2760._g2018.Reset();
		}
		return result;
	}

	/// <summary>
	/// Creates MainMethodEntry.cs with a Main method that runs the startup form. This applies only
	/// to WinForms projects or projects that use application startup, and only when startup is not
	/// Sub Main. The form name is taken from the first source that has one: the "Me.MainForm"
	/// assignment in Application.Designer.vb, then the &lt;MainForm&gt; element in
	/// Application.myapp, then StartupObjectName. When none of them supplies a name, nothing is
	/// generated.
	/// </summary>
	private static void ProccessMyAppMainMethodEntry(string sourceFolder, string targetFolder, ref string projContents)
	{
		if (_g2760._g2018.IsWinForms || _g2760._g2018.UsesMyApplicationStartup)
		{
			if (!_g2760._g2018.StartupIsSubMain)
			{
				string mainFormMyAppFullFilepath = sourceFolder + Path.DirectorySeparatorChar.ToString() + "My Project" + Path.DirectorySeparatorChar.ToString() + "Application.Designer.vb";
				string mainS = string.Empty;
				if (File.Exists(mainFormMyAppFullFilepath))
				{
					FileHelperModule.ReadFile(mainFormMyAppFullFilepath, out string appDesignerVBContents);
					// Both spellings of the assignment are searched, with and without a space
					// before "=". The name is whatever GetRemainderOfLine returns after the
					// marker.
					int idx = _g558._g569(appDesignerVBContents, "Me.MainForm =");
					if (idx > -1)
					{
						mainS = TextHelper.GetRemainderOfLine(appDesignerVBContents, idx + "Me.MainForm =".Length);
					}
					else
					{
						idx = _g558._g569(appDesignerVBContents, "Me.MainForm=");
						if (idx > -1)
						{
							mainS = TextHelper.GetRemainderOfLine(appDesignerVBContents, idx + "Me.MainForm=".Length);
						}
					}
				}
				string mainFormMyAppFullFilepath2 = sourceFolder + Path.DirectorySeparatorChar.ToString() + "My Project" + Path.DirectorySeparatorChar.ToString() + "Application.myapp";
				bool myAppEnableVisualStyles = false;
				string mainS2 = string.Empty;
				if (File.Exists(mainFormMyAppFullFilepath2))
				{
					FileHelperModule.ReadFile(mainFormMyAppFullFilepath2, out string appMyApplicationXmlSettingsContents);
					// Leading whitespace is trimmed before the searches are made.
					appMyApplicationXmlSettingsContents = _g558.TrimLeadingWhitespace(appMyApplicationXmlSettingsContents);
					int mainIndex = _g558._g569(appMyApplicationXmlSettingsContents, "<MainForm>");
					if (mainIndex > -1)
					{
						mainS2 = _g2760._g2018.GetElementValue(appMyApplicationXmlSettingsContents, "<MainForm>", mainIndex);
					}
					// Visual styles are enabled only when the text "true" comes immediately after
					// the opening tag. Whitespace between them prevents a match.
					myAppEnableVisualStyles = _g558._g569(appMyApplicationXmlSettingsContents, "<EnableVisualStyles>true") > -1;
				}
				string mainS3;
				if (mainS.Length > 0)
				{
					mainS3 = mainS;
				}
				else if (mainS2.Length > 0)
				{
					mainS3 = mainS2;
				}
				else if (_g2760._g2018.StartupObjectName.Length > 0)
				{
					mainS3 = _g2760._g2018.StartupObjectName;
				}
				else
				{
					mainS3 = "";
				}
				if (mainS3.Length > 0)
				{
					// Removes a leading "Global.<ns>." or "<ns>." from the form name, where <ns>
					// is the value also written as the generated namespace. For example,
					// "Global.App.Form1" with <ns> "App" becomes "Form1".
					if (_g2760._g2018._g2768.Length > 0)
					{
						if (_g558.Copyright_LorriVik_g566(mainS3, "Global." + _g2760._g2018._g2768 + "."))
						{
							mainS3 = mainS3.Substring(("Global." + _g2760._g2018._g2768 + ".").Length);
						}
						else if (_g558.Copyright_LorriVik_g566(mainS3, _g2760._g2018._g2768 + "."))
						{
							mainS3 = mainS3.Substring((_g2760._g2018._g2768 + ".").Length);
						}
					}
					string generatedCode = "using System;";
					generatedCode += "\r\nusing System.Windows.Forms;";
					generatedCode += "\r\n";
					generatedCode = generatedCode + "\r\n// " + Options.SharedOptions.WarningPrefix + "Some settings from the original VB Application.myapp file may not be directly convertible to C#.";
					generatedCode += "\r\n";
					string indent;
					// indent adds one extra nesting level only when a namespace block wraps the
					// class. The closing brace for that block is added further below under the
					// same condition.
					if (_g2760._g2018._g2768.Length > 0)
					{
						indent = _g1650._g1665;
						generatedCode = generatedCode + "\r\nnamespace " + _g2760._g2018._g2768;
						generatedCode += "\r\n{";
					}
					else
					{
						indent = "";
					}
					generatedCode = generatedCode + "\r\n" + indent + "static class MainMethodEntry";
					generatedCode = generatedCode + "\r\n" + indent + "{";
					generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + "[STAThread]";
					generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + "static void Main(string[] args)";
					generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + "{";
					if (myAppEnableVisualStyles)
					{
						generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "Application.EnableVisualStyles();";
					}
					generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "Application.Run(new " + mainS3 + "());";
					generatedCode = generatedCode + "\r\n" + indent + _g1650._g1665 + "}";
					generatedCode = generatedCode + "\r\n" + indent + "}";
					if (_g2760._g2018._g2768.Length > 0)
					{
						generatedCode += "\r\n}";
					}
					// The entry file always goes to the root of the target folder.
					FileHelperModule.WriteFile(targetFolder + Path.DirectorySeparatorChar.ToString() + "MainMethodEntry.cs", generatedCode, Encoding.UTF8);
					// SDK-style projects include .cs files by default. Only older project formats
					// need the explicit compile item.
					if (!_g2760._g2018.IsSdkStyle)
					{
						// add the MainMethodEntry file to the project's list of files
						int idx = _g558._g569(projContents, "<Compile Include");
						if (idx > -1)
						{
							projContents = projContents.Insert(idx, "<Compile Include=\"MainMethodEntry.cs\" />\r\n" + _g1650._g1665);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Chooses the conversion route from the command-line arguments. With two arguments, the first
	/// is tested in this order: project extension, ".sln", existing folder, existing file. If none
	/// of these matches, nothing happens. With one argument, the path is converted as a project
	/// group. Any other count does nothing.
	/// </summary>
	public static async Task ConvertAsync(string[] args)
	{
		_g2820._g2018.Reset();
		int numOfArgs;
		// When options were imported, the last argument is left out of the count, so "a b
		// importOptions" counts as two arguments.
		if (ConsoleCommon._importedOptions)
		{
			// the last argument is importOptions; we ignore it because it was already processed
			numOfArgs = args.Length - 1;
		}
		else
		{
			numOfArgs = args.Length;
		}
		if (numOfArgs == 2)
		{
			if (_g1575._g1592(args[0], args[0].Length - 1, _g53.SourceProjectExtension, true, false))
			{
				string sourceProjectFilepath = Path.GetFullPath(args[0].Trim());
				string targetFilepath = Path.GetFullPath(args[1].Trim());
				await ProjectConverter.ConvertProjectFileAsync(sourceProjectFilepath, targetFilepath, true);
			}
			else if (_g1575._g1592(args[0], args[0].Length - 1, ".sln", true, false))
			{
				string sourceSolutionFilepath = Path.GetFullPath(args[0].Trim());
				string targetFilepath = Path.GetFullPath(args[1].Trim());
				await ConvertSolutionAsync(sourceSolutionFilepath, targetFilepath, true);
			}
			else if (Directory.Exists(args[0].Trim()))
			{
				string sourceFolder = Path.GetFullPath(args[0].Trim());
				string targetFolder = Path.GetFullPath(args[1].Trim());
				await CodeFileConversion.ConvertFolderAsync(sourceFolder, targetFolder, true, false);
			}
			else if (File.Exists(args[0].Trim()))
			{
				string sourceFilepath = Path.GetFullPath(args[0].Trim());
				string targetFile = Path.GetFullPath(args[1].Trim());
				// Before a single-file conversion, _g3348._g3350 is set to the folder that holds
				// the source file.
				_g3348._g3350 = Path.GetDirectoryName(sourceFilepath);
				FileHelperModule.ReadFile(sourceFilepath, out string inputFileContents);
				SnippetConverter.ConversionResult result = await SnippetConverter.ConvertSnippet(inputFileContents, Path.GetFileName(sourceFilepath), false);
				// No output file is written when the conversion returns empty code.
				if (result.ConvertedCode.Length > 0)
				{
					SnippetConverter.WriteOutputFile(targetFile, result.ConvertedCode);
				}
			}
		}
		else if (numOfArgs == 1)
		{
			// The path is handed on as long as it exists, whether it is a file or a folder.
			string sourceSolutionFilepath = args[0].Trim();
			if (FileAndDirectoryUtility.FileOrDirectoryExists(sourceSolutionFilepath))
			{
				await ProjectConverter.ConvertProjectGroupAsync(sourceSolutionFilepath);
			}
			else
			{
				Console.WriteLine("The project group specified does not exist.");
			}
		}
	}

	/// <summary>
	/// Converts every project listed in a solution into targetFolder. It returns false on bad
	/// input, on a target folder that fails validation, on cancellation, or when AppCore._g43 is
	/// set. It returns true after all projects have been attempted and the totals have been
	/// recorded in the conversion history.
	/// </summary>
	public static async Task<bool> ConvertSolutionAsync(string sourceSolutionFilepath, string targetFolder, bool backupFolderAlreadyCreated)
	{
		if (sourceSolutionFilepath.Length == 0)
		{
			Console.WriteLine("A solution file was not specified.");
			return false;
		}
		if (!File.Exists(sourceSolutionFilepath))
		{
			Console.WriteLine("The solution specified does not exist.");
			return false;
		}
		FileInfo fileInfoForSln = new FileInfo(sourceSolutionFilepath);
		string projectsPath = fileInfoForSln.DirectoryName;
		string mainSolutionPath = targetFolder + Path.DirectorySeparatorChar.ToString() + fileInfoForSln.Name;
		if (!FileHelperModule.IsValidTargetFolder(targetFolder, projectsPath, out string targetFolderMessage))
		{
			Console.WriteLine(targetFolderMessage);
			return false;
		}
		FileHelperModule.ReadFile(sourceSolutionFilepath, out string slnContents, out Encoding slnEncoding);
		List<string> projectFilenames = new List<string>();
		List<string> projectSubfolders = new List<string>();
		List<string> relativeProjectPaths = new List<string>();
		// Rewrites the solution text and fills three lists. projectFilenames and projectSubfolders
		// get one entry per collected project, at the same index. relativeProjectPaths gets
		// entries only for projects outside the solution folder.
		ProcessSolutionContents(ref slnContents, projectFilenames, projectSubfolders, relativeProjectPaths);
		List<string> outputFilenames = new List<string>();
		// Builds the list of project names passed to every project conversion: each entry is the
		// text after the position returned by _g558._g560, or the whole string when that returns
		// -1.
		foreach (string projectFilename in projectFilenames)
		{
			string outputFilename;
			int idx = _g558._g560(projectFilename, -1);
			if (idx > -1)
			{
				outputFilename = projectFilename.Substring(idx + 1);
			}
			else
			{
				outputFilename = projectFilename;
			}
			outputFilenames.Add(outputFilename);
		}
		// The rewritten solution file is written before any project is converted, so it still
		// exists if a later project stops the run.
		FileHelperModule.WriteFile(mainSolutionPath, slnContents, slnEncoding);
		Statistics.Reset();
		int projIndex = 0;
		while (projIndex < projectFilenames.Count)
		{
			// Solution files store paths with backslashes, so they are converted to the platform
			// separator first. For example, "Lib\Lib.vbproj" becomes "Lib/Lib.vbproj" on Unix.
			string sourceProjFilename = Path.Combine(projectsPath, projectFilenames[projIndex].Replace('\\', Path.DirectorySeparatorChar));
			if (File.Exists(sourceProjFilename))
			{
				string targetProjectSubfolder;
				if (projectSubfolders[projIndex].Length > 0)
				{
					targetProjectSubfolder = Path.Combine(targetFolder, projectSubfolders[projIndex].Replace('\\', Path.DirectorySeparatorChar));
				}
				else
				{
					targetProjectSubfolder = targetFolder;
				}
				FileInfo fileInfoForProj = new FileInfo(sourceProjFilename);
				// Replaces the source project extension with the target one in the file name, then
				// swaps the ".vbdproj"/".csdproj" forms in the direction set by _g53._g55.
				string targetProjFilename = Path.Combine(targetProjectSubfolder, _g1575._g1608(fileInfoForProj.Name, _g53.SourceProjectExtension, _g53.TargetProjectExtension, false, false));
				if (_g53._g55)
				{
					targetProjFilename = _g1575._g1608(targetProjFilename, ".csdproj", ".vbdproj", false, false);
				}
				else
				{
					targetProjFilename = _g1575._g1608(targetProjFilename, ".vbdproj", ".csdproj", false, false);
				}
				// The project's target subfolder must exist before ConvertProjectAsync writes into
				// it.
				if (!Directory.Exists(targetProjectSubfolder))
				{
					Directory.CreateDirectory(targetProjectSubfolder);
				}
				ProjectConverter.Result result = await ConvertProjectAsync(fileInfoForProj.DirectoryName, sourceProjFilename, targetProjectSubfolder, targetProjFilename, true, backupFolderAlreadyCreated, outputFilenames, relativeProjectPaths);
				// A cancelled project or the AppCore._g43 flag stops the loop. Projects after it
				// are not converted and no totals are recorded.
				if (result.Canceled)
				{
					Console.WriteLine(ProjectConverter.ConversionCanceledMessage);
					return false;
				}
				if (AppCore._g43)
				{
					return false;
				}
			}
			else
			{
				// A missing project file is reported and then skipped. The loop moves on to the
				// next project.
				Console.WriteLine("The project file " + sourceProjFilename + " was not found.");
			}
			projIndex += 1;
		}
		Console.WriteLine(Statistics.ConvertedFilesLocationMessage);
		int totalWarnings = 0, totalNotes = 0, totalLines = 0;
		Statistics.GetTotals(ref totalWarnings, ref totalNotes, ref totalLines);
		ElnoRio.AddOrReplaceConversionHistoryItem(sourceSolutionFilepath, targetFolder, totalWarnings, totalNotes, totalLines);
		return true;
	}

	/// <summary>
	/// Copies each listed file into the target folder, or into its subfolder there. The subfolder
	/// entry at index i belongs to file i, an empty entry means the target root, and a missing
	/// subfolder is created before the copy.
	/// </summary>
	private static void CopyFilesToTargetFolder(List<string> projectFilesList, string targetSubFolder, List<string> targetProjectSubfoldersList)
	{
		if (projectFilesList.Count > 0)
		{
			for (var currentIndex = 0; currentIndex < projectFilesList.Count; currentIndex++)
			{
				string sourceFile = projectFilesList[currentIndex];
				FileInfo fileInfo = new FileInfo(sourceFile);
				string destFilePath;
				if (string.IsNullOrEmpty(targetProjectSubfoldersList[currentIndex]))
				{
					destFilePath = targetSubFolder + Path.DirectorySeparatorChar.ToString() + fileInfo.Name;
				}
				else
				{
					string targetSubfolderPath = targetSubFolder + Path.DirectorySeparatorChar.ToString() + targetProjectSubfoldersList[currentIndex];
					destFilePath = targetSubfolderPath + Path.DirectorySeparatorChar.ToString() + fileInfo.Name;
					if (!Directory.Exists(targetSubfolderPath))
						Directory.CreateDirectory(targetSubfolderPath);
				}

				FileHelperModule.CopyFile(sourceFile, destFilePath);
			}
		}
	}

	/// <summary>
	/// Copies every file in the source folder that is not in any of the three lists and is not
	/// hidden or a system file. The destination is made by putting targetFolder in place of the
	/// sourceFolder text where it is found in the path. A file whose path does not contain
	/// sourceFolder is not copied.
	/// </summary>
	private static void CopyOtherFilesFromSourceFolderToTargetFolder(string sourceFolder, string targetFolder, List<string> projectFilesList, List<string> otherProjectFilesList, List<string> filesToExcludeFromCopyList)
	{
		List<string> sourceFolderFilesList = new List<string>();
		FileHelperModule.GetFilesInDirectory(sourceFolder, "*.*", sourceFolderFilesList, false);
		for (var currentIndex = 0; currentIndex < sourceFolderFilesList.Count; currentIndex++)
		{
			string file = sourceFolderFilesList[currentIndex];
			if (!_g1650.ContainsPath(projectFilesList, file) && !_g1650.ContainsPath(otherProjectFilesList, file) && !_g1650.ContainsPath(filesToExcludeFromCopyList, file))
			{
				if (!FileHelperModule.IsFileHiddenOrSystem(file))
				{
					int foundIndex = _g558._g570(file, sourceFolder);
					if (foundIndex > -1)
					{
						string destFile = _g558._g563(file, foundIndex, sourceFolder.Length, targetFolder);
						if (!_g558.Copyright_LorriVik_g561(destFile, sourceFolderFilesList[currentIndex]))
						{
							FileInfo fileInfo = new FileInfo(destFile);
							// DirectoryInfo.Create also builds any missing parent folders and does
							// nothing when the folder already exists.
							fileInfo.Directory.Create();
							FileHelperModule.CopyFile(file, destFile);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads each web.config under sourceFolder. It records "add namespace" values as namespace
	/// imports and "add assembly" values as referenced names in the shared state. It returns true
	/// whenever at least one web.config was listed, even if none could be read. The dependencies
	/// list is returned empty.
	/// </summary>
	private static bool ProcessWebConfigFiles(string sourceFolder, out List<string> dependenciesList)
	{
		dependenciesList = new List<string>();
		List<string> webConfigFilesList = new List<string>();
		FileHelperModule.GetFilesInDirectory(sourceFolder, "web.config", webConfigFilesList, false);
		if (webConfigFilesList.Count > 0)
		{
			foreach (string webConfigFile in webConfigFilesList)
			{
				if (File.Exists(webConfigFile))
				{
					FileHelperModule.ReadFile(webConfigFile, out string webConfigContents);
					// search for namespaces using the "add namespace" syntax
					int nextIndex = -1;
					// Each search starts one character after the previous match, so the loop moves
					// forward and ends when a search returns -1.
					while ((nextIndex = _g1575._g1614(webConfigContents, "add namespace=\"", nextIndex + 1, false)) > -1)
					{
						// "add namespace=" is 14 characters long, so a match at 10 gives
						// startIndex 24, which is the opening quote. Removing the first and last
						// characters of the token then strips the quotes. A token shorter than two
						// characters throws, and no catch block surrounds this loop.
						int startIndex = nextIndex + "add namespace=".Length;
						string namespaceLine = _g1575._g1604(webConfigContents.Substring(startIndex));
						namespaceLine = namespaceLine.Substring(1, namespaceLine.Length - 2);
						_g2760._g2018.AddNamespaceImport(namespaceLine);
					}
					// search for dependencies using the "add assembly" syntax
					try
					{
						int nextAssemblyIndex = -1;
						while ((nextAssemblyIndex = _g1575._g1614(webConfigContents, "add assembly=\"", nextAssemblyIndex + 1, false)) > -1)
						{
							int startIndex = nextAssemblyIndex + "add assembly=".Length;
							string assemblyLine = _g1575._g1604(webConfigContents.Substring(startIndex));
							assemblyLine = assemblyLine.Substring(1, assemblyLine.Length - 2);
							string dependencyLine = AssemblyNameHelper.Normalize(assemblyLine);
							// StripProcessorArchitecture runs only when StripDependenciesForType
							// returns false. The name is added only when one of the two returns
							// true, and only if it is not already in the list.
							if (DependencyHelper.StripDependenciesForType(ref dependencyLine, out string _) || DependencyHelper.StripProcessorArchitecture(ref dependencyLine))
							{
								if (!_g2760._g2018.ReferencedNames.Contains(dependencyLine))
									_g2760._g2018.ReferencedNames.Add(dependencyLine);
							}
						}
					}
					catch
					{
					}
				}
			}

			return true;
		}
		else
			return false;
	}

	/// <summary>
	/// Writes each other project file to the target, with content rewritten according to the file
	/// type. The subfolder list is indexed in step with the file list. A file that cannot be read
	/// is skipped after its name has been registered and its folder created. Write failures are
	/// ignored, so one bad file does not stop the rest.
	/// </summary>
	private static void CopyOtherProjectFiles(List<string> otherFilesList, string targetFolder, string sourceFolder, List<string> subfoldersList, out string webUrl)
	{
		webUrl = "";
		string filename = "";
		string destFilePath = "";
		for (int currentIndex = 0; currentIndex < otherFilesList.Count; currentIndex++)
		{
			filename = Path.GetFileName(otherFilesList[currentIndex]);
			string subfolder = subfoldersList[currentIndex];
			string fileContents;
			Encoding fileEncoding;
			if (string.IsNullOrEmpty(subfolder))
			{
				destFilePath = targetFolder + Path.DirectorySeparatorChar.ToString() + filename;
			}
			else
			{
				string targetSubfolderPath = targetFolder + Path.DirectorySeparatorChar.ToString() + subfolder;
				destFilePath = targetSubfolderPath + Path.DirectorySeparatorChar.ToString() + filename;
				if (!Directory.Exists(targetSubfolderPath))
				{
					Directory.CreateDirectory(targetSubfolderPath);
				}
			}
			_g2760._g2018._g2778(Path.GetFileName(destFilePath), false);
			try
			{
				FileHelperModule.ReadFile(otherFilesList[currentIndex], out fileContents, out fileEncoding);
			}
			catch
			{
				continue;
			}
			// The WEB.CONFIG branch comes before the general .CONFIG branch. ConvertWebConfig
			// itself runs ConvertConfigFileLanguage, so web.config files get both passes.
			if (_g558._g568(filename, "WEB.CONFIG"))
			{
				ConvertWebConfig(ref fileContents);
			}
			else if (_g558._g568(filename, ".CONFIG"))
			{
				ConvertConfigFileLanguage(ref fileContents);
			}
			else if (_g558._g568(filename, ".WEBINFO"))
			{
				ConvertWebInfo(ref fileContents, out webUrl, ref destFilePath, sourceFolder, targetFolder);
			}
			else if (_g558._g568(filename, ".XAML"))
			{
				if (_g2760._g2018.IsWpf)
				{
					_g2760._g2018.ConvertXaml(ref fileContents, ref filename, ref destFilePath);
				}
			}
			else if (_g558._g568(filename, ".USER"))
			{
				// The language tag names are swapped in the direction set by _g53. The destination
				// name then takes the target project extension. For example, with extensions
				// ".vbproj" and ".csproj", "App.vbproj.user" becomes "App.csproj.user".
				if (_g53._g54)
				{
					fileContents = fileContents.Replace("<VisualBasic", "<CSHARP");
					fileContents = fileContents.Replace("<EVisualBasic", "<ECSHARP");
					fileContents = fileContents.Replace("</VisualBasic", "</CSHARP");
					fileContents = fileContents.Replace("</EVisualBasic", "</ECSHARP");
				}
				else if (_g53._g55)
				{
					fileContents = fileContents.Replace("<CSHARP", "<VisualBasic");
					fileContents = fileContents.Replace("<ECSHARP", "<EVisualBasic");
					fileContents = fileContents.Replace("</CSHARP", "</VisualBasic");
					fileContents = fileContents.Replace("</ECSHARP", "</EVisualBasic");
				}
				destFilePath = _g1575._g1608(destFilePath, _g53.SourceProjectExtension, _g53.TargetProjectExtension, false, false);
				if (_g53._g54)
				{
					destFilePath = _g1575._g1608(destFilePath, ".vbdproj.", ".csdproj.", false, false);
				}
				else
				{
					destFilePath = _g1575._g1608(destFilePath, ".csdproj.", ".vbdproj.", false, false);
				}
			}
			else if (_g558._g568(filename, ".RESX"))
			{
				fileContents = fileContents.Replace(_g53._g82, _g53.TargetCodeExtension);
				fileContents = fileContents.Replace(_g53._g82.ToUpper(), _g53.TargetCodeExtension.ToUpper());
			}
			else if (_g558._g567(filename, ".shproj"))
			{
				ConvertSharedProject(ref fileContents);
			}
			else if (_g558._g567(filename, ".projitems"))
			{
				ConvertProjItems(ref fileContents);
			}
			// Absolute source-folder paths inside the content are changed to the target folder,
			// first in backslash form and then in forward-slash form.
			fileContents = _g1575._g1608(fileContents, sourceFolder, targetFolder, true, false);
			fileContents = _g1575._g1608(fileContents, sourceFolder.Replace("\\", "/"), targetFolder.Replace("\\", "/"), true, false);
			try
			{
				// Setting the attributes to Normal clears a read-only flag, so an existing target
				// file can be overwritten.
				if (File.Exists(destFilePath))
				{
					File.SetAttributes(destFilePath, FileAttributes.Normal);
				}
				FileHelperModule.WriteFile(destFilePath, fileContents, fileEncoding);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// Rewrites a solution file line by line for the target language and collects the projects it
	/// references. Lines are joined with "\r\n", with no leading break before the first line and no
	/// trailing break. If a line throws, its original text is kept, without even the language-name
	/// swap.
	/// </summary>
	public static void ProcessSolutionContents(ref string slnContents, List<string> projectFilenames, List<string> projectSubfolders, List<string> relativeProjectPaths)
	{
		StringBuilder sbSln = new StringBuilder();
		List<string> slnLines = _g1575._g1590(slnContents);
		for (int index = 0; index < slnLines.Count; index++)
		{
			string lineContents = slnLines[index].TrimEnd();
			string originalLineContents = lineContents;
			try
			{
				if (_g53._g54)
				{
					lineContents = lineContents.Replace("Visual Basic", "Visual C#");
				}
				else
				{
					lineContents = lineContents.Replace("Visual C#", "Visual Basic");
				}
				if (_g558._g565(_g558.TrimLeadingWhitespace(lineContents), "Project(\"{"))
				{
					// Looks for the source project extension followed by a quote. If it is
					// missing, the ".vbdproj" or ".csdproj" form is tried instead, according to
					// the direction.
					string extForReplacement = _g53.SourceProjectExtension;
					int idx = _g558._g569(lineContents, extForReplacement + "\"");
					if (idx == -1)
					{
						if (_g53._g54)
						{
							extForReplacement = ".vbdproj";
						}
						else
						{
							extForReplacement = ".csdproj";
						}
						idx = _g558._g569(lineContents, extForReplacement + "\"");
					}
					if (idx > -1)
					{
						// The text up to and including the closing quote after the extension is
						// passed to _g1575._g1605. The first and last characters of the result are
						// then dropped to get the project path.
						string nameStr = _g1575._g1605(lineContents.Substring(0, idx + extForReplacement.Length + 1));
						string origProjectName = nameStr.Substring(1, nameStr.Length - 2);
						string projectName;
						int lastIndexOfParent = _g558._g574(origProjectName, "..\\");
						if (lastIndexOfParent == -1)
						{
							lastIndexOfParent = _g558._g574(origProjectName, "../");
						}
						// For a project outside the solution folder, the line is kept unchanged
						// and the project is skipped unless the option allows such projects. When
						// it is allowed, both "..\" and "../" are three characters long, so
						// "..\Shared\Shared.vbproj" keeps "Shared\Shared.vbproj".
						if (lastIndexOfParent > -1)
						{
							if (!Options.Copyright_LorriVik_g2561.AddProjectsOutsideOfSolutionFolder)
							{
								sbSln.Append("\r\n" + lineContents);
								continue;
							}
							projectName = origProjectName.Substring(lastIndexOfParent + "..\\".Length);
							relativeProjectPaths.Add(projectName);
						}
						else
						{
							projectName = origProjectName;
						}
						// Only the extension is swapped, by replacing "vb" with "cs" (or the
						// reverse) inside it. For example, ".vbproj" becomes ".csproj" and
						// ".vbdproj" becomes ".csdproj".
						if (_g53._g54)
						{
							projectName = projectName.Substring(0, projectName.Length - extForReplacement.Length) + extForReplacement.Replace("vb", "cs");
						}
						else
						{
							projectName = projectName.Substring(0, projectName.Length - extForReplacement.Length) + extForReplacement.Replace("cs", "vb");
						}
						lineContents = lineContents.Replace(origProjectName, projectName);
						string subfolder;
						// The subfolder is taken from the rewritten name, so a project from
						// outside the folder is placed inside the target folder.
						int fsPos = _g558._g560(projectName, -1);
						if (fsPos == -1)
						{
							subfolder = "";
						}
						else
						{
							subfolder = projectName.Substring(0, fsPos);
						}
						// The original relative path is recorded so ConvertSolutionAsync can still
						// find the source project file. The subfolder is added at the same index.
						projectFilenames.Add(origProjectName);
						projectSubfolders.Add(subfolder);
						_g1878.ConvertProjectTypeGuids(ref lineContents);
					}
				}
				if (index == 0)
				{
					sbSln.Append(lineContents);
				}
				else
				{
					sbSln.Append("\r\n" + lineContents);
				}
			}
			catch
			{
				sbSln.Append("\r\n" + originalLineContents);
			}
		}
		slnContents = sbSln.ToString();
	}

	/// <summary>
	/// After the language pass, "Set strict=" and "Set explicit=" forms, with or without a space
	/// before "=", become "Set strict " and "Set explicit ". Every strict and explicit attribute is
	/// then removed, whether true or false and whether spaced or not.
	/// </summary>
	private static void ConvertWebConfig(ref string contents)
	{
		ConvertConfigFileLanguage(ref contents);
		contents = _g1575._g1608(contents, "Set strict=", "Set strict ", false, false);
		contents = _g1575._g1608(contents, "Set strict =", "Set strict ", false, false);
		contents = _g1575._g1608(contents, "Set explicit=", "Set explicit ", false, false);
		contents = _g1575._g1608(contents, "Set explicit =", "Set explicit ", false, false);
		contents = _g1575._g1608(contents, "strict=\"false\"", "", true, false);
		contents = _g1575._g1608(contents, "strict=\"true\"", "", true, false);
		contents = _g1575._g1608(contents, "explicit=\"false\"", "", true, false);
		contents = _g1575._g1608(contents, "explicit=\"true\"", "", true, false);
		contents = _g1575._g1608(contents, "strict = \"false\"", "", true, false);
		contents = _g1575._g1608(contents, "strict = \"true\"", "", true, false);
		contents = _g1575._g1608(contents, "explicit = \"false\"", "", true, false);
		contents = _g1575._g1608(contents, "explicit = \"true\"", "", true, false);
	}

	/// <summary>
	/// Swaps the shared-project targets import to match the direction of conversion.
	/// </summary>
	private static void ConvertSharedProject(ref string contents)
	{
		if (_g53._g54)
		{
			contents = contents.Replace("Microsoft.CodeSharing.VisualBasic.targets", "Microsoft.CodeSharing.CSharp.targets");
			return;
		}
		contents = contents.Replace("Microsoft.CodeSharing.CSharp.targets", "Microsoft.CodeSharing.VisualBasic.targets");
	}

	/// <summary>
	/// Only values that end in the source code extension directly before a closing quote are
	/// changed, in lower and upper case. Other occurrences of the extension text are left alone.
	/// </summary>
	private static void ConvertProjItems(ref string contents)
	{
		contents = contents.Replace(_g53._g82 + "\"", _g53.TargetCodeExtension + "\"");
		contents = contents.Replace(_g53._g82.ToUpper() + "\"", _g53.TargetCodeExtension.ToUpper() + "\"");
	}

	/// <summary>
	/// Rewrites language settings in a config file. The spacing is normalized first, so
	/// "defaultLanguage = \"vb\"" becomes "defaultLanguage= \"vb\"", then "defaultLanguage=\"vb\"",
	/// then "defaultLanguage=\"c#\"".
	/// </summary>
	private static void ConvertConfigFileLanguage(ref string contents)
	{
		string sourceLanguage, targetLanguage;
		if (_g53._g54)
		{
			sourceLanguage = "vb";
			targetLanguage = "c#";
		}
		else
		{
			sourceLanguage = "c#";
			targetLanguage = "vb";
		}
		contents = contents.Replace("defaultLanguage =", "defaultLanguage=");
		contents = contents.Replace("defaultLanguage= ", "defaultLanguage=");
		contents = contents.Replace("defaultLanguage=\"" + sourceLanguage + "\"", "defaultLanguage=\"" + targetLanguage + "\"");
		contents = contents.Replace("defaultLanguage=" + sourceLanguage, "defaultLanguage=" + targetLanguage);
		// If the target code provider name is already present, the method returns at this point.
		// Code providers, the language lists and the extension values are then left as they are.
		if (_g53._g54)
		{
			if (_g558._g570(contents, "CSharpCodeProvider") > -1)
			{
				return;
			}
			contents = contents.Replace("VisualBasic.VBCodeProvider", "CSharp.CSharpCodeProvider");
			contents = contents.Replace("VBCodeProvider", "CSharpCodeProvider");
		}
		else
		{
			if (_g558._g570(contents, "VBCodeProvider") > -1)
			{
				return;
			}
			contents = contents.Replace("CSharp.CSharpCodeProvider", "VisualBasic.VBCodeProvider");
			contents = contents.Replace("CSharpCodeProvider", "VBCodeProvider");
		}
		// The same spacing normalization is applied to "language" and "extension" before their
		// values are swapped.
		contents = contents.Replace("language =", "language=");
		contents = contents.Replace("language= ", "language=");
		contents = contents.Replace("language=\"" + sourceLanguage + "\"", "language=\"" + targetLanguage + "\"");
		contents = contents.Replace("language=" + sourceLanguage, "language=" + targetLanguage);
		if (_g53._g55)
		{
			contents = contents.Replace("language=\"c#;cs;csharp\"", "language=\"vb;vbs;visualbasic;vbscript\"");
			contents = contents.Replace("language=c#;cs;csharp", "language=vb;vbs;visualbasic;vbscript");
		}
		else
		{
			contents = contents.Replace("language=\"vb;vbs;visualbasic;vbscript\"", "language=\"c#;cs;csharp\"");
			contents = contents.Replace("language=vb;vbs;visualbasic;vbscript", "language=c#;cs;csharp");
		}
		contents = contents.Replace("extension =", "extension=");
		contents = contents.Replace("extension= ", "extension=");
		contents = contents.Replace("extension=\"" + _g53._g82 + "\"", "extension=\"" + _g53.TargetCodeExtension + "\"");
		contents = contents.Replace("extension=" + _g53._g82, "extension=" + _g53.TargetCodeExtension);
	}

	/// <summary>
	/// Rewrites a .webinfo file: it swaps the project extensions in the content and in the
	/// destination name, and maps the localhost folder to the target folder's name. For example,
	/// source "C:\src\Site" and target "C:\out\SiteCs" turn "localhost/Site/" into
	/// "localhost/SiteCs/". webUrl starts empty and is set only when a quoted value follows
	/// "URLPath = ".
	/// </summary>
	private static void ConvertWebInfo(ref string contents, out string webUrl, ref string destFilePath, string sourceFolder, string targetFolder)
	{
		webUrl = "";
		contents = contents.Replace(_g53.SourceProjectExtension, _g53.TargetProjectExtension);
		contents = contents.Replace(_g53.SourceProjectExtension.ToUpper(), _g53.TargetProjectExtension);
		if (_g53._g54)
		{
			contents = contents.Replace(".vbdproj", ".csdproj");
		}
		else
		{
			contents = contents.Replace(".csdproj", ".vbdproj");
		}
		destFilePath = _g1575._g1608(destFilePath, _g53.SourceProjectExtension, _g53.TargetProjectExtension, false, false);
		if (_g53._g54)
		{
			destFilePath = _g1575._g1608(destFilePath, ".vbdproj.", ".csdproj.", false, false);
		}
		else
		{
			destFilePath = _g1575._g1608(destFilePath, ".csdproj.", ".vbdproj.", false, false);
		}
		int urlPathIndex = _g1575._g1614(contents, "URLPath = ", 0, false);
		// A match at position 0 is not taken, because the test is greater than 0.
		if (urlPathIndex > 0)
		{
			int openingQuoteIndex = contents.IndexOf('"', urlPathIndex);
			if (openingQuoteIndex > -1)
			{
				int closingQuoteIndex = contents.IndexOf('"', openingQuoteIndex + 1);
				if (closingQuoteIndex > -1)
				{
					DirectoryInfo sourceDirectory = new DirectoryInfo(sourceFolder);
					DirectoryInfo targetDirectory = new DirectoryInfo(targetFolder);
					// DirectoryInfo.Name returns only the last folder segment. The URL is then
					// taken from the text between the two quotes.
					contents = contents.Replace("localhost/" + sourceDirectory.Name + "/", "localhost/" + targetDirectory.Name + "/");
					webUrl = contents.Substring(openingQuoteIndex + 1, closingQuoteIndex - openingQuoteIndex - 1);
				}
			}
		}
	}
}
