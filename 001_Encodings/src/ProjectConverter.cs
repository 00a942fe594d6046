/*
 * Converts a single project, every project under a folder, or the pairs listed in a project-group
 * file. It also supplies the steps for parsing a project file into code files, other convertible
 * files and files to copy, each with an index-aligned subfolder list, for backing up the source
 * folder and for preparing the target folder. Statistics are reset per project. The shared flag
 * AppCore._g43 ends the group loop early when set, and it also suppresses the location message.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

internal static class ProjectConverter
{
    /// <summary>
    /// Outcome of a project conversion: a canceled flag, the number of converted files and a URL
    /// string that defaults to empty.
    /// </summary>
    internal sealed class Result
    {
        public bool Canceled;
        public int NumberOfFilesConverted;
        public string WebUrl = "";
    }

    /// <summary>
    /// Source-relative folder name that ParseProjectFile maps to "Properties" in the target layout.
    /// </summary>
    private const string MyProjectFolder = "My Project";

    /// <summary>
    /// Project item element names whose Include attributes list the files of non-SDK-style project
    /// files.
    /// </summary>
    private static readonly string[] ItemElements = { "Compile", "EmbeddedResource", "None", "Content", "Page", "ApplicationDefinition", "Resource" };

    /// <summary>
    /// Extensions of non-code files that go to the other-files list instead of being copied as they
    /// are.
    /// </summary>
    private static readonly string[] ConvertedFileExtensions = { ".config", ".xaml", ".resx" };

    public static string ConversionCanceledMessage => "The conversion was canceled.";

    public static async Task ConvertProjectFileAsync(string sourceProjectFilepath, string targetProjectFilepath, bool backupFolderAlreadyCreated)
    {
        if (!File.Exists(sourceProjectFilepath))
        {
            Console.WriteLine("The project specified does not exist.");
            return;
        }
        // Counters are reset so the message printed below covers only this project.
        Statistics.Reset();
        // Source and target folders are taken from the directories of the two project paths.
        Result result = await MainModule.ConvertProjectAsync(Path.GetDirectoryName(sourceProjectFilepath), sourceProjectFilepath, Path.GetDirectoryName(targetProjectFilepath), targetProjectFilepath, false, backupFolderAlreadyCreated);
        if (result.Canceled)
        {
            Console.WriteLine(ConversionCanceledMessage);
        }
        else if (!AppCore._g43)
        {
            Console.WriteLine(Statistics.ConvertedFilesLocationMessage);
        }
    }

    public static async Task ConvertProjectGroupAsync(string projectGroupPath)
    {
        string groupPath = Path.GetFullPath(projectGroupPath);
        List<string> sourcePaths = new List<string>();
        List<string> targetPaths = new List<string>();
        if (Directory.Exists(groupPath))
        {
            // A folder argument converts every project found below it, recursively, into a sibling
            // folder named with "_Converted" appended. Each relative path is kept and the
            // extension is switched, so Group\A\x.src goes to Group_Converted\A\x with the target
            // extension.
            string targetRoot = groupPath.TrimEnd(Path.DirectorySeparatorChar) + "_Converted";
            FileHelperModule.GetFilesInDirectory(groupPath, "*" + _g53.SourceProjectExtension, sourcePaths, true);
            foreach (string sourcePath in sourcePaths)
            {
                targetPaths.Add(Path.ChangeExtension(Path.Combine(targetRoot, Path.GetRelativePath(groupPath, sourcePath)), _g53.TargetProjectExtension));
            }
        }
        else
        {
            // Otherwise the path is a list file, and its relative paths are resolved against the
            // list's own folder.
            string groupFolder = Path.GetDirectoryName(groupPath);
            FileHelperModule.ReadFile(groupPath, out string groupContents);
            foreach (string line in _g1575._g1590(groupContents))
            {
                // Tokens are either quoted strings or runs without whitespace; only lines with
                // exactly two tokens are used, as source then target, so "a b.proj" c gives source
                // "a b.proj" and target c, and other lines are skipped.
                MatchCollection paths = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)");
                if (paths.Count == 2)
                {
                    sourcePaths.Add(Path.GetFullPath(Path.Combine(groupFolder, paths[0].Value.Trim('"'))));
                    targetPaths.Add(Path.GetFullPath(Path.Combine(groupFolder, paths[1].Value.Trim('"'))));
                }
            }
        }
        if (sourcePaths.Count == 0)
        {
            Console.WriteLine("The project group contains no projects.");
            return;
        }
        // AppCore._g43 is checked before each entry. Entries that _g558._g568 matches to .sln go
        // to solution conversion and the rest go to single-project conversion, in both cases with
        // true as the third argument, which for projects is the backup-already-created flag.
        for (int index = 0; index < sourcePaths.Count && !AppCore._g43; index++)
        {
            Console.WriteLine("Converting " + sourcePaths[index]);
            if (_g558._g568(sourcePaths[index], ".sln"))
            {
                await MainModule.ConvertSolutionAsync(sourcePaths[index], targetPaths[index], true);
            }
            else
            {
                await ConvertProjectFileAsync(sourcePaths[index], targetPaths[index], true);
            }
        }
    }

    public static void ParseProjectFile(string sourceFolder, string projContents, out string projectInfo, List<string> codeFiles, List<string> codeFileSubfolders, List<string> otherFiles, List<string> otherFileSubfolders, List<string> filesToCopy, List<string> filesToCopySubfolders, out bool canceled)
    {
        // projectInfo is simply the unchanged project text.
        projectInfo = projContents;
        // When analysis sets canceled, a message is printed and all the lists stay untouched.
        _g2760._g2018.AnalyzeProjectFile(projContents, out canceled);
        if (canceled)
        {
            Console.WriteLine("Projects of Visual Studio 2002 and 2003 cannot be converted: open the project in a later version of Visual Studio first.");
            return;
        }
        _g2760._g2018.Mark();
        List<string> includes = new List<string>();
        // SDK-style projects include folder files implicitly, so every file under the folder is
        // taken except paths caught by the bin, obj and project-extension checks and hidden or
        // system files.
        if (_g2760._g2018.IsSdkStyle)
        {
            List<string> folderFiles = new List<string>();
            FileHelperModule.GetFilesInDirectory(sourceFolder, "*.*", folderFiles, true);
            foreach (string folderFile in folderFiles)
            {
                string include = Path.GetRelativePath(sourceFolder, folderFile);
                if (!_g558._g565(include, "bin" + Path.DirectorySeparatorChar) && !_g558._g565(include, "obj" + Path.DirectorySeparatorChar) && !_g558._g568(include, _g53.SourceProjectExtension) && !FileHelperModule.IsFileHiddenOrSystem(folderFile))
                {
                    includes.Add(include);
                }
            }
        }
        else
        {
            foreach (string element in ItemElements)
            {
                // The search resumes one character past each hit, so every occurrence of the tag
                // is visited; empty Include values are skipped, and backslashes become the
                // platform separator.
                string tag = "<" + element + " Include";
                int index = -1;
                while ((index = _g558._g569(projContents, tag, index + 1)) > -1)
                {
                    string include = _g2760._g2018.GetAttributeValue(projContents, tag, index);
                    if (include.Length > 0)
                    {
                        includes.Add(include.Replace('\\', Path.DirectorySeparatorChar));
                    }
                }
            }
        }
        foreach (string include in includes)
        {
            string filePath = Path.Combine(sourceFolder, include);
            // Included paths with no file on disk, such as wildcard patterns, are ignored.
            if (!File.Exists(filePath))
            {
                continue;
            }
            string subfolder = Path.GetDirectoryName(include);
            // A "My Project" subfolder is renamed to Properties while keeping any deeper part, so
            // "My Project\Sub" becomes "Properties\Sub".
            if (subfolder == MyProjectFolder || _g558._g565(subfolder, MyProjectFolder + Path.DirectorySeparatorChar))
            {
                subfolder = "Properties" + subfolder.Substring(MyProjectFolder.Length);
            }
            // Each file lands in exactly one of the three lists, and its subfolder goes to the
            // same position of the matching subfolder list, which keeps each pair index-aligned.
            if (_g558._g568(filePath, _g53._g82))
            {
                codeFiles.Add(filePath);
                codeFileSubfolders.Add(subfolder);
            }
            else if (ConvertedFileExtensions.Any(extension => _g558._g568(filePath, extension)))
            {
                otherFiles.Add(filePath);
                otherFileSubfolders.Add(subfolder);
            }
            else
            {
                filesToCopy.Add(filePath);
                filesToCopySubfolders.Add(subfolder);
            }
        }
    }

    public static async Task<bool> BackupSourceAsync(string sourceFolder, string projectInfo, string userFilepath, bool backupFolderAlreadyCreated, string sourceProjectFilepath)
    {
        // When the backup already exists, nothing is copied again.
        if (backupFolderAlreadyCreated)
        {
            return true;
        }
        // The backup is a sibling folder with "_Backup" appended that mirrors every file of the
        // source tree; the copying runs on a thread-pool task, and true is returned on both shown
        // paths.
        string backupFolder = sourceFolder.TrimEnd(Path.DirectorySeparatorChar) + "_Backup";
        List<string> sourceFiles = new List<string>();
        FileHelperModule.GetFilesInDirectory(sourceFolder, "*.*", sourceFiles, true);
        await Task.Run(() =>
        {
            foreach (string sourceFile in sourceFiles)
            {
                FileHelperModule.CopyFile(sourceFile, Path.Combine(backupFolder, Path.GetRelativePath(sourceFolder, sourceFile)));
            }
        });
        Console.WriteLine("The source of " + Path.GetFileName(sourceProjectFilepath) + " was backed up to " + backupFolder + ".");
        return true;
    }

    public static async Task<bool> PrepareTargetFolderAsync(string targetFolder, List<string> codeFiles, string sourceFolder, List<string> codeFileSubfolders)
    {
        // A target identical to the source is refused with a printed reason and false, before
        // anything is created.
        if (!FileHelperModule.IsValidTargetFolder(targetFolder, sourceFolder, out string targetFolderMessage))
        {
            Console.WriteLine(targetFolderMessage);
            return false;
        }
        await Task.Run(() =>
        {
            Directory.CreateDirectory(targetFolder);
            // One subfolder is created per code file, indexed in step with codeFileSubfolders, so
            // that list must be at least as long as codeFiles.
            for (int index = 0; index < codeFiles.Count; index++)
            {
                Directory.CreateDirectory(Path.Combine(targetFolder, codeFileSubfolders[index]));
            }
        });
        return true;
    }
}
