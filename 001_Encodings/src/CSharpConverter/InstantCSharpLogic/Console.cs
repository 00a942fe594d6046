using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

static class MainModule
{
	public static string StandardizePath(string formPath, string specifiedFilename, string relativeFilepath, bool createDirectory)
	{
		string filename = StringUtilities.Replace(specifiedFilename, OptionsCommon.SourceCodeExtension, OptionsCommon.TargetCodeExtension, true, false);
		if (ProjectSettings.Current.IsWpfProject)
		{
			if (OptionsCommon.ConvertToCSharp)
			{
				if (StringHelperModule.EqualsIgnoreCase(filename, "Application.xaml.cs"))
					filename = "App.xaml.cs";
			}
			else if (OptionsCommon.ConvertToVisualBasic && StringHelperModule.EqualsIgnoreCase(filename, "App.xaml.vb"))
			{
				filename = "Application.xaml.vb";
			}
		}
		if (string.IsNullOrEmpty(relativeFilepath))
		{
			return formPath + Path.DirectorySeparatorChar.ToString() + filename;
		}
		else
		{
			string newFilepath = formPath + Path.DirectorySeparatorChar.ToString() + relativeFilepath;
			if (createDirectory && !Directory.Exists(newFilepath))
			{
				Directory.CreateDirectory(newFilepath);
			}
			return newFilepath + Path.DirectorySeparatorChar.ToString() + filename;
		}
	}

	public static async Task<ProjectConverter.Result> ConvertProjectAsync(string sourceFolder, string sourceProjectFilepath, string targetFolder, string targetProjectFilepath, bool fromSolution, bool backupFolderAlreadyCreated, List<string> solutionProjectFilenames = null, List<string> relativeProjectPaths = null)
	{
		ProjectConverter.Result result = new ProjectConverter.Result();
		ConversionMessages.Clear();
		ProjectSettings.Current.Initialize();
		FileInfo fileInfoForProj = new FileInfo(sourceProjectFilepath);
		string projectName = "";
		if (StringHelperModule.EndsWithIgnoreCase(fileInfoForProj.Name, OptionsCommon.SourceProjectExtension))
		{
			projectName = fileInfoForProj.Name.Substring(0, fileInfoForProj.Name.Length - OptionsCommon.SourceProjectExtension.Length);
		}
		List<string> codeFiles = new List<string>();
		List<string> codeFileSubfolders = new List<string>();
		List<string> otherFiles = new List<string>();
		List<string> otherFileSubfolders = new List<string>();
		List<string> filesToCopy = new List<string>();
		List<string> filesToCopySubfolders = new List<string>();
		FileHelperModule.ReadFile(sourceProjectFilepath, out string projContents, out Encoding projEncoding);
		ProjectConverter.ParseProjectFile(sourceFolder, projContents, out string projectInfo, codeFiles, codeFileSubfolders, otherFiles, otherFileSubfolders, filesToCopy, filesToCopySubfolders, out result.Canceled);
		if (result.Canceled)
		{
			return result;
		}
		bool hasWebConfig = ProcessWebConfigFiles(sourceFolder, out List<string> dependenciesList);
		if (hasWebConfig)
		{
			foreach (string dependency in dependenciesList)
			{
				Console.WriteLine(dependency);
			}
		}
		if (hasWebConfig || FileHelperModule.FilesExist(sourceFolder, "*.aspx"))
		{
			ProjectSettings.Current.SetWebProject();
		}
		string userFilepath = sourceProjectFilepath + ".user";
		if (!await ProjectConverter.BackupSourceAsync(sourceFolder, projectInfo, userFilepath, backupFolderAlreadyCreated, sourceProjectFilepath))
		{
			return result;
		}
		if (!await ProjectConverter.PrepareTargetFolderAsync(targetFolder, codeFiles, sourceFolder, codeFileSubfolders))
		{
			return result;
		}
		try
		{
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
			ProjectSettings.Current.ProcessProjectInfo(projectInfo);
			ProjectSettings.Current.ConvertProjectFile(projectName, ref projContents, fromSolution, solutionProjectFilenames, relativeProjectPaths);
			if (codeFiles.Count > 0)
			{
				for (int index = 0; index < otherFiles.Count; index++)
				{
					if (StringHelperModule.EndsWithIgnoreCase(Path.GetFileName(otherFiles[index]), ".xaml"))
					{
						FileHelperModule.ReadFile(otherFiles[index], out string xamlContents);
						ProjectSettings.Current.ProcessXaml(xamlContents);
					}
				}
				CodeFilesConverter converter = new CodeFilesConverter(codeFiles, sourceFolder, targetFolder, codeFileSubfolders, false);
				converter.SetProgress(new Progress<string>(ConsoleCommon.SetPass));
				await Task.Run(() => converter.ConvertAsync());
				if (AppCore.StopConversion)
				{
					return result;
				}
				result.NumberOfFilesConverted = converter.NumberOfFilesConverted;
				foreach (AdditionalFiles.FileData additionalFile in AdditionalFiles.Files)
				{
					converter.CopyList.Add(new CopyData(additionalFile.Contents, new UTF8Encoding(GeneralHelpers.EmitUtf8ByteOrderMark), Path.Combine(targetFolder, additionalFile.RelativePath)));
				}
				if (!ProjectSettings.Current.IsSdkStyleProject)
				{
					if (AdditionalFiles.HasPackageReferences)
					{
						int ind = StringHelperModule.IndexOf(projContents, "<Compile Include");
						if (ind > -1)
						{
							string str = AdditionalFiles.PackageReferencesSource;
							if (str.Length > 0)
							{
								projContents = projContents.Insert(ind, str);
							}
						}
					}
					ProjectSettings.Current.FinalizeProjectFile(ref projContents);
					if (ProjectSettings.Current.RemoveApplicationEvents && StringHelperModule.IndexOf(projContents, "ApplicationEvents.cs") > -1)
					{
						projContents = StringUtilities.Replace(projContents, "<Compile Include=\"Properties\\ApplicationEvents.cs\" />", "", false, true);
						projContents = StringUtilities.Replace(projContents, "<Compile Include=\"Properties\\ApplicationEvents.cs\"/>", "", false, true);
						projContents = StringUtilities.Replace(projContents, "<Compile Include=\"ApplicationEvents.cs\" />", "", false, true);
						projContents = StringUtilities.Replace(projContents, "<Compile Include=\"ApplicationEvents.cs\"/>", "", false, true);
					}
				}
				CodeFileConversion.WriteConvertedFiles(converter);
				if (ProjectSettings.Current.NeedsMainMethodEntry)
				{
					ProccessMyAppMainMethodEntry(sourceFolder, targetFolder, ref projContents);
				}
			}
			else
			{
				Console.WriteLine("No " + OptionsCommon.SourceCodeExtension + " code files were found for the project (" + Path.GetFileName(sourceProjectFilepath) + ").");
			}
			FileHelperModule.WriteFile(targetProjectFilepath, projContents, projEncoding);
			CopyOtherProjectFiles(otherFiles, targetFolder, sourceFolder, otherFileSubfolders, out result.WebUrl);
			if (filesToCopy.Count > 0)
			{
				CopyFilesToTargetFolder(filesToCopy, targetFolder, filesToCopySubfolders);
				if (filesToCopy.Count > 0)
				{
					for (int index = 0; index < filesToCopy.Count; index++)
					{
						ProjectSettings.Current.AddConvertedFile(Path.GetFileName(targetProjectFilepath), false);
					}
				}
			}
			CopyOtherFilesFromSourceFolderToTargetFolder(sourceFolder, targetFolder, codeFiles, otherFiles, filesToCopy);
		}
		finally
		{
			ProjectSettings.Current.Clear();
		}
		return result;
	}

	private static void ProccessMyAppMainMethodEntry(string sourceFolder, string targetFolder, ref string projContents)
	{
		if (ProjectSettings.Current.IsWindowsFormsApplication || ProjectSettings.Current.UsesApplicationFramework)
		{
			if (!ProjectSettings.Current.HasMainMethod)
			{
				string mainFormMyAppFullFilepath = sourceFolder + Path.DirectorySeparatorChar.ToString() + "My Project" + Path.DirectorySeparatorChar.ToString() + "Application.Designer.vb";
				string mainS = string.Empty;
				if (File.Exists(mainFormMyAppFullFilepath))
				{
					FileHelperModule.ReadFile(mainFormMyAppFullFilepath, out string appDesignerVBContents);
					int idx = StringHelperModule.IndexOf(appDesignerVBContents, "Me.MainForm =");
					if (idx > -1)
					{
						mainS = TextHelper.GetRemainderOfLine(appDesignerVBContents, idx + "Me.MainForm =".Length);
					}
					else
					{
						idx = StringHelperModule.IndexOf(appDesignerVBContents, "Me.MainForm=");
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
					appMyApplicationXmlSettingsContents = StringHelperModule.TrimLeadingWhitespace(appMyApplicationXmlSettingsContents);
					int mainIndex = StringHelperModule.IndexOf(appMyApplicationXmlSettingsContents, "<MainForm>");
					if (mainIndex > -1)
					{
						mainS2 = ProjectSettings.Current.GetXmlElementValue(appMyApplicationXmlSettingsContents, "<MainForm>", mainIndex);
					}
					myAppEnableVisualStyles = StringHelperModule.IndexOf(appMyApplicationXmlSettingsContents, "<EnableVisualStyles>true") > -1;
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
				else if (ProjectSettings.Current.StartupObject.Length > 0)
				{
					mainS3 = ProjectSettings.Current.StartupObject;
				}
				else
				{
					mainS3 = "";
				}
				if (mainS3.Length > 0)
				{
					if (ProjectSettings.Current.RootNamespace.Length > 0)
					{
						if (StringHelperModule.StartsWithIgnoreCase(mainS3, "Global." + ProjectSettings.Current.RootNamespace + "."))
						{
							mainS3 = mainS3.Substring(("Global." + ProjectSettings.Current.RootNamespace + ".").Length);
						}
						else if (StringHelperModule.StartsWithIgnoreCase(mainS3, ProjectSettings.Current.RootNamespace + "."))
						{
							mainS3 = mainS3.Substring((ProjectSettings.Current.RootNamespace + ".").Length);
						}
					}
					string generatedCode = "using System;";
					generatedCode += "\r\nusing System.Windows.Forms;";
					generatedCode += "\r\n";
					generatedCode = generatedCode + "\r\n// " + Options.Comments.GeneratedCodeWarning + "Some settings from the original VB Application.myapp file may not be directly convertible to C#.";
					generatedCode += "\r\n";
					string indent;
					if (ProjectSettings.Current.RootNamespace.Length > 0)
					{
						indent = CommonHelpers.Indent;
						generatedCode = generatedCode + "\r\nnamespace " + ProjectSettings.Current.RootNamespace;
						generatedCode += "\r\n{";
					}
					else
					{
						indent = "";
					}
					generatedCode = generatedCode + "\r\n" + indent + "static class MainMethodEntry";
					generatedCode = generatedCode + "\r\n" + indent + "{";
					generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + "[STAThread]";
					generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + "static void Main(string[] args)";
					generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + "{";
					if (myAppEnableVisualStyles)
					{
						generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + CommonHelpers.Indent + "Application.EnableVisualStyles();";
					}
					generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + CommonHelpers.Indent + "Application.Run(new " + mainS3 + "());";
					generatedCode = generatedCode + "\r\n" + indent + CommonHelpers.Indent + "}";
					generatedCode = generatedCode + "\r\n" + indent + "}";
					if (ProjectSettings.Current.RootNamespace.Length > 0)
					{
						generatedCode += "\r\n}";
					}
					FileHelperModule.WriteFile(targetFolder + Path.DirectorySeparatorChar.ToString() + "MainMethodEntry.cs", generatedCode, Encoding.UTF8);
					if (!ProjectSettings.Current.IsSdkStyleProject)
					{
						// add the MainMethodEntry file to the project's list of files
						int idx = StringHelperModule.IndexOf(projContents, "<Compile Include");
						if (idx > -1)
						{
							projContents = projContents.Insert(idx, "<Compile Include=\"MainMethodEntry.cs\" />\r\n" + CommonHelpers.Indent);
						}
					}
				}
			}
		}
	}

	public static async Task ConvertAsync(string[] args)
	{
		int numOfArgs;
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
			if (StringUtilities.EndsWith(args[0], args[0].Length - 1, OptionsCommon.SourceProjectExtension, true, false))
			{
				string sourceProjectFilepath = Path.GetFullPath(args[0].Trim());
				string targetFilepath = Path.GetFullPath(args[1].Trim());
				await ProjectConverter.ConvertProjectFileAsync(sourceProjectFilepath, targetFilepath, true);
			}
			else if (StringUtilities.EndsWith(args[0], args[0].Length - 1, ".sln", true, false))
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
				LibraryData.CurrentDirectory = Path.GetDirectoryName(sourceFilepath);
				FileHelperModule.ReadFile(sourceFilepath, out string inputFileContents);
				ConsoleHelperModule.ProcessFileResult result = await ConsoleHelperModule.VBFileContentsToCSharp(inputFileContents, Path.GetFileName(sourceFilepath), false);
				if (result.vFileContents.Length > 0)
				{
					ConsoleHelperModule.WriteConvertedCSToFile(targetFile, result.vFileContents);
				}
			}
		}
		else if (numOfArgs == 1)
		{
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
		ProcessSolutionContents(ref slnContents, projectFilenames, projectSubfolders, relativeProjectPaths);
		List<string> outputFilenames = new List<string>();
		foreach (string projectFilename in projectFilenames)
		{
			string outputFilename;
			int idx = StringHelperModule.LastIndexOfPathSeparator(projectFilename, -1);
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
		FileHelperModule.WriteFile(mainSolutionPath, slnContents, slnEncoding);
		Statistics.Reset();
		int projIndex = 0;
		while (projIndex < projectFilenames.Count)
		{
			string sourceProjFilename = Path.Combine(projectsPath, projectFilenames[projIndex]);
			if (File.Exists(sourceProjFilename))
			{
				string targetProjectSubfolder;
				if (projectSubfolders[projIndex].Length > 0)
				{
					targetProjectSubfolder = Path.Combine(targetFolder, projectSubfolders[projIndex]);
				}
				else
				{
					targetProjectSubfolder = targetFolder;
				}
				FileInfo fileInfoForProj = new FileInfo(sourceProjFilename);
				string targetProjFilename = Path.Combine(targetProjectSubfolder, StringUtilities.Replace(fileInfoForProj.Name, OptionsCommon.SourceProjectExtension, OptionsCommon.TargetProjectExtension, false, false));
				if (OptionsCommon.ConvertToVisualBasic)
				{
					targetProjFilename = StringUtilities.Replace(targetProjFilename, ".csdproj", ".vbdproj", false, false);
				}
				else
				{
					targetProjFilename = StringUtilities.Replace(targetProjFilename, ".vbdproj", ".csdproj", false, false);
				}
				if (!Directory.Exists(targetProjectSubfolder))
				{
					Directory.CreateDirectory(targetProjectSubfolder);
				}
				ProjectConverter.Result result = await ConvertProjectAsync(fileInfoForProj.DirectoryName, sourceProjFilename, targetProjectSubfolder, targetProjFilename, true, backupFolderAlreadyCreated, outputFilenames, relativeProjectPaths);
				if (result.Canceled)
				{
					Console.WriteLine(ProjectConverter.ConversionCanceledMessage);
					return false;
				}
				if (AppCore.StopConversion)
				{
					return false;
				}
			}
			else
			{
				Console.WriteLine("The project file " + sourceProjFilename + " was not found.");
			}
			projIndex += 1;
		}
		Console.WriteLine(Statistics.ConvertedFilesLocationMessage);
		int totalWarnings = 0, totalNotes = 0, totalLines = 0;
		Statistics.GetTotals(ref totalWarnings, ref totalNotes, ref totalLines);
		GeneralHelpers.DisplaySummary(sourceSolutionFilepath, targetFolder, totalWarnings, totalNotes, totalLines);
		return true;
	}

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

	private static void CopyOtherFilesFromSourceFolderToTargetFolder(string sourceFolder, string targetFolder, List<string> projectFilesList, List<string> otherProjectFilesList, List<string> filesToExcludeFromCopyList)
	{
		List<string> sourceFolderFilesList = new List<string>();
		FileHelperModule.GetFilesInDirectory(sourceFolder, "*.*", sourceFolderFilesList, false);
		for (var currentIndex = 0; currentIndex < sourceFolderFilesList.Count; currentIndex++)
		{
			string file = sourceFolderFilesList[currentIndex];
			if (!CommonHelpers.ContainsPath(projectFilesList, file) && !CommonHelpers.ContainsPath(otherProjectFilesList, file) && !CommonHelpers.ContainsPath(filesToExcludeFromCopyList, file))
			{
				if (!FileHelperModule.IsFileHiddenOrSystem(file))
				{
					int foundIndex = StringHelperModule.IndexOfIgnoreCase(file, sourceFolder);
					if (foundIndex > -1)
					{
						string destFile = StringHelperModule.ReplaceAt(file, foundIndex, sourceFolder.Length, targetFolder);
						if (!StringHelperModule.EqualsIgnoreCase(destFile, sourceFolderFilesList[currentIndex]))
						{
							FileInfo fileInfo = new FileInfo(destFile);
							fileInfo.Directory.Create();
							FileHelperModule.CopyFile(file, destFile);
						}
					}
				}
			}
		}
	}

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
					while ((nextIndex = StringUtilities.IndexOf(webConfigContents, "add namespace=\"", nextIndex + 1, false)) > -1)
					{
						int startIndex = nextIndex + "add namespace=".Length;
						string namespaceLine = StringUtilities.GetFirstQuotedString(webConfigContents.Substring(startIndex));
						namespaceLine = namespaceLine.Substring(1, namespaceLine.Length - 2);
						ProjectSettings.Current.AddImportedNamespace(namespaceLine);
					}
					// search for dependencies using the "add assembly" syntax
					try
					{
						int nextAssemblyIndex = -1;
						while ((nextAssemblyIndex = StringUtilities.IndexOf(webConfigContents, "add assembly=\"", nextAssemblyIndex + 1, false)) > -1)
						{
							int startIndex = nextAssemblyIndex + "add assembly=".Length;
							string assemblyLine = StringUtilities.GetFirstQuotedString(webConfigContents.Substring(startIndex));
							assemblyLine = assemblyLine.Substring(1, assemblyLine.Length - 2);
							string dependencyLine = AssemblyNameHelper.Normalize(assemblyLine);
							if (DependencyHelper.StripDependenciesForType(ref dependencyLine, out string _) || DependencyHelper.StripProcessorArchitecture(ref dependencyLine))
							{
								if (!ProjectSettings.Current.Dependencies.Contains(dependencyLine))
									ProjectSettings.Current.Dependencies.Add(dependencyLine);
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
			ProjectSettings.Current.AddConvertedFile(Path.GetFileName(destFilePath), false);
			try
			{
				FileHelperModule.ReadFile(otherFilesList[currentIndex], out fileContents, out fileEncoding);
			}
			catch
			{
				continue;
			}
			if (StringHelperModule.EndsWithIgnoreCase(filename, "WEB.CONFIG"))
			{
				ConvertWebConfig(ref fileContents);
			}
			else if (StringHelperModule.EndsWithIgnoreCase(filename, ".CONFIG"))
			{
				ConvertConfigFileLanguage(ref fileContents);
			}
			else if (StringHelperModule.EndsWithIgnoreCase(filename, ".WEBINFO"))
			{
				ConvertWebInfo(ref fileContents, out webUrl, ref destFilePath, sourceFolder, targetFolder);
			}
			else if (StringHelperModule.EndsWithIgnoreCase(filename, ".XAML"))
			{
				if (ProjectSettings.Current.IsWpfProject)
				{
					ProjectSettings.Current.ConvertXamlFile(ref fileContents, ref filename, ref destFilePath);
				}
			}
			else if (StringHelperModule.EndsWithIgnoreCase(filename, ".USER"))
			{
				if (OptionsCommon.ConvertToCSharp)
				{
					fileContents = fileContents.Replace("<VisualBasic", "<CSHARP");
					fileContents = fileContents.Replace("<EVisualBasic", "<ECSHARP");
					fileContents = fileContents.Replace("</VisualBasic", "</CSHARP");
					fileContents = fileContents.Replace("</EVisualBasic", "</ECSHARP");
				}
				else if (OptionsCommon.ConvertToVisualBasic)
				{
					fileContents = fileContents.Replace("<CSHARP", "<VisualBasic");
					fileContents = fileContents.Replace("<ECSHARP", "<EVisualBasic");
					fileContents = fileContents.Replace("</CSHARP", "</VisualBasic");
					fileContents = fileContents.Replace("</ECSHARP", "</EVisualBasic");
				}
				destFilePath = StringUtilities.Replace(destFilePath, OptionsCommon.SourceProjectExtension, OptionsCommon.TargetProjectExtension, false, false);
				if (OptionsCommon.ConvertToCSharp)
				{
					destFilePath = StringUtilities.Replace(destFilePath, ".vbdproj.", ".csdproj.", false, false);
				}
				else
				{
					destFilePath = StringUtilities.Replace(destFilePath, ".csdproj.", ".vbdproj.", false, false);
				}
			}
			else if (StringHelperModule.EndsWithIgnoreCase(filename, ".RESX"))
			{
				fileContents = fileContents.Replace(OptionsCommon.SourceCodeExtension, OptionsCommon.TargetCodeExtension);
				fileContents = fileContents.Replace(OptionsCommon.SourceCodeExtension.ToUpper(), OptionsCommon.TargetCodeExtension.ToUpper());
			}
			else if (StringHelperModule.EndsWith(filename, ".shproj"))
			{
				ConvertSharedProject(ref fileContents);
			}
			else if (StringHelperModule.EndsWith(filename, ".projitems"))
			{
				ConvertProjItems(ref fileContents);
			}
			fileContents = StringUtilities.Replace(fileContents, sourceFolder, targetFolder, true, false);
			fileContents = StringUtilities.Replace(fileContents, sourceFolder.Replace("\\", "/"), targetFolder.Replace("\\", "/"), true, false);
			try
			{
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

	public static void ProcessSolutionContents(ref string slnContents, List<string> projectFilenames, List<string> projectSubfolders, List<string> relativeProjectPaths)
	{
		StringBuilder sbSln = new StringBuilder();
		List<string> slnLines = StringUtilities.SplitLines(slnContents);
		for (int index = 0; index < slnLines.Count; index++)
		{
			string lineContents = slnLines[index].TrimEnd();
			string originalLineContents = lineContents;
			try
			{
				if (OptionsCommon.ConvertToCSharp)
				{
					lineContents = lineContents.Replace("Visual Basic", "Visual C#");
				}
				else
				{
					lineContents = lineContents.Replace("Visual C#", "Visual Basic");
				}
				if (StringHelperModule.StartsWith(StringHelperModule.TrimLeadingWhitespace(lineContents), "Project(\"{"))
				{
					string extForReplacement = OptionsCommon.SourceProjectExtension;
					int idx = StringHelperModule.IndexOf(lineContents, extForReplacement + "\"");
					if (idx == -1)
					{
						if (OptionsCommon.ConvertToCSharp)
						{
							extForReplacement = ".vbdproj";
						}
						else
						{
							extForReplacement = ".csdproj";
						}
						idx = StringHelperModule.IndexOf(lineContents, extForReplacement + "\"");
					}
					if (idx > -1)
					{
						string nameStr = StringUtilities.GetLastQuotedString(lineContents.Substring(0, idx + extForReplacement.Length + 1));
						string origProjectName = nameStr.Substring(1, nameStr.Length - 2);
						string projectName;
						int lastIndexOfParent = StringHelperModule.LastIndexOf(origProjectName, "..\\");
						if (lastIndexOfParent == -1)
						{
							lastIndexOfParent = StringHelperModule.LastIndexOf(origProjectName, "../");
						}
						if (lastIndexOfParent > -1)
						{
							if (!Options.ProjectGroups.ProcessRelativePaths)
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
						if (OptionsCommon.ConvertToCSharp)
						{
							projectName = projectName.Substring(0, projectName.Length - extForReplacement.Length) + extForReplacement.Replace("vb", "cs");
						}
						else
						{
							projectName = projectName.Substring(0, projectName.Length - extForReplacement.Length) + extForReplacement.Replace("cs", "vb");
						}
						lineContents = lineContents.Replace(origProjectName, projectName);
						string subfolder;
						int fsPos = StringHelperModule.LastIndexOfPathSeparator(projectName, -1);
						if (fsPos == -1)
						{
							subfolder = "";
						}
						else
						{
							subfolder = projectName.Substring(0, fsPos);
						}
						projectFilenames.Add(origProjectName);
						projectSubfolders.Add(subfolder);
						ProjectTypeGuidHelper.ConvertProjectTypeGuid(ref lineContents);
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

	private static void ConvertWebConfig(ref string contents)
	{
		ConvertConfigFileLanguage(ref contents);
		contents = StringUtilities.Replace(contents, "Set strict=", "Set strict ", false, false);
		contents = StringUtilities.Replace(contents, "Set strict =", "Set strict ", false, false);
		contents = StringUtilities.Replace(contents, "Set explicit=", "Set explicit ", false, false);
		contents = StringUtilities.Replace(contents, "Set explicit =", "Set explicit ", false, false);
		contents = StringUtilities.Replace(contents, "strict=\"false\"", "", true, false);
		contents = StringUtilities.Replace(contents, "strict=\"true\"", "", true, false);
		contents = StringUtilities.Replace(contents, "explicit=\"false\"", "", true, false);
		contents = StringUtilities.Replace(contents, "explicit=\"true\"", "", true, false);
		contents = StringUtilities.Replace(contents, "strict = \"false\"", "", true, false);
		contents = StringUtilities.Replace(contents, "strict = \"true\"", "", true, false);
		contents = StringUtilities.Replace(contents, "explicit = \"false\"", "", true, false);
		contents = StringUtilities.Replace(contents, "explicit = \"true\"", "", true, false);
	}

	private static void ConvertSharedProject(ref string contents)
	{
		if (OptionsCommon.ConvertToCSharp)
		{
			contents = contents.Replace("Microsoft.CodeSharing.VisualBasic.targets", "Microsoft.CodeSharing.CSharp.targets");
			return;
		}
		contents = contents.Replace("Microsoft.CodeSharing.CSharp.targets", "Microsoft.CodeSharing.VisualBasic.targets");
	}

	private static void ConvertProjItems(ref string contents)
	{
		contents = contents.Replace(OptionsCommon.SourceCodeExtension + "\"", OptionsCommon.TargetCodeExtension + "\"");
		contents = contents.Replace(OptionsCommon.SourceCodeExtension.ToUpper() + "\"", OptionsCommon.TargetCodeExtension.ToUpper() + "\"");
	}

	private static void ConvertConfigFileLanguage(ref string contents)
	{
		string sourceLanguage, targetLanguage;
		if (OptionsCommon.ConvertToCSharp)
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
		if (OptionsCommon.ConvertToCSharp)
		{
			if (StringHelperModule.IndexOfIgnoreCase(contents, "CSharpCodeProvider") > -1)
			{
				return;
			}
			contents = contents.Replace("VisualBasic.VBCodeProvider", "CSharp.CSharpCodeProvider");
			contents = contents.Replace("VBCodeProvider", "CSharpCodeProvider");
		}
		else
		{
			if (StringHelperModule.IndexOfIgnoreCase(contents, "VBCodeProvider") > -1)
			{
				return;
			}
			contents = contents.Replace("CSharp.CSharpCodeProvider", "VisualBasic.VBCodeProvider");
			contents = contents.Replace("CSharpCodeProvider", "VBCodeProvider");
		}
		contents = contents.Replace("language =", "language=");
		contents = contents.Replace("language= ", "language=");
		contents = contents.Replace("language=\"" + sourceLanguage + "\"", "language=\"" + targetLanguage + "\"");
		contents = contents.Replace("language=" + sourceLanguage, "language=" + targetLanguage);
		if (OptionsCommon.ConvertToVisualBasic)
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
		contents = contents.Replace("extension=\"" + OptionsCommon.SourceCodeExtension + "\"", "extension=\"" + OptionsCommon.TargetCodeExtension + "\"");
		contents = contents.Replace("extension=" + OptionsCommon.SourceCodeExtension, "extension=" + OptionsCommon.TargetCodeExtension);
	}

	private static void ConvertWebInfo(ref string contents, out string webUrl, ref string destFilePath, string sourceFolder, string targetFolder)
	{
		webUrl = "";
		contents = contents.Replace(OptionsCommon.SourceProjectExtension, OptionsCommon.TargetProjectExtension);
		contents = contents.Replace(OptionsCommon.SourceProjectExtension.ToUpper(), OptionsCommon.TargetProjectExtension);
		if (OptionsCommon.ConvertToCSharp)
		{
			contents = contents.Replace(".vbdproj", ".csdproj");
		}
		else
		{
			contents = contents.Replace(".csdproj", ".vbdproj");
		}
		destFilePath = StringUtilities.Replace(destFilePath, OptionsCommon.SourceProjectExtension, OptionsCommon.TargetProjectExtension, false, false);
		if (OptionsCommon.ConvertToCSharp)
		{
			destFilePath = StringUtilities.Replace(destFilePath, ".vbdproj.", ".csdproj.", false, false);
		}
		else
		{
			destFilePath = StringUtilities.Replace(destFilePath, ".csdproj.", ".vbdproj.", false, false);
		}
		int urlPathIndex = StringUtilities.IndexOf(contents, "URLPath = ", 0, false);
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
					contents = contents.Replace("localhost/" + sourceDirectory.Name + "/", "localhost/" + targetDirectory.Name + "/");
					webUrl = contents.Substring(openingQuoteIndex + 1, closingQuoteIndex - openingQuoteIndex - 1);
				}
			}
		}
	}
}
