/*
 * Provides file-system helpers for reading text while detecting its encoding, and for writing or
 * copying files after creating any missing parent folder. It also lists or probes files under a
 * folder and checks whether a target folder coincides with the source. A missing folder makes the
 * listing methods add nothing or report false instead of throwing.
 */
using System.IO;
using System.Text;

internal static class FileHelperModule
{
    /// <summary>
    /// Per-user settings folder under the application-data folder, named after AppCore.CompanyName.
    /// </summary>
    public static string UserSettingsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppCore.CompanyName);

    public static void ReadFile(string filePath, out string contents)
    {
        ReadFile(filePath, out contents, out _);
    }

    public static void ReadFile(string filePath, out string contents, out Encoding encoding)
    {
        // Defaults to UTF-8 without a byte-order mark but lets the reader detect one;
        // CurrentEncoding is read only after ReadToEnd because detection happens on the first
        // read.
        using (StreamReader reader = new StreamReader(filePath, new UTF8Encoding(false), true))
        {
            contents = reader.ReadToEnd();
            encoding = reader.CurrentEncoding;
        }
    }

    public static void WriteFile(string filePath, string contents, Encoding encoding)
    {
        string folder = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.WriteAllText(filePath, contents, encoding);
    }

    public static void CopyFile(string sourceFilePath, string targetFilePath)
    {
        string folder = Path.GetDirectoryName(targetFilePath);
        if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
        {
            Directory.CreateDirectory(folder);
        }
        File.Copy(sourceFilePath, targetFilePath, true);
        // Clears attributes such as read-only carried over from the source, so later writes to the
        // target succeed.
        File.SetAttributes(targetFilePath, FileAttributes.Normal);
    }

    public static void GetFilesInDirectory(string folder, string searchPattern, List<string> files, bool includeSubfolders)
    {
        if (Directory.Exists(folder))
        {
            files.AddRange(Directory.GetFiles(folder, searchPattern, includeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
        }
    }

    public static bool FilesExist(string folder, string searchPattern)
    {
        return Directory.Exists(folder) && Directory.EnumerateFiles(folder, searchPattern, SearchOption.AllDirectories).Any();
    }

    public static bool IsFileHiddenOrSystem(string filePath)
    {
        FileAttributes attributes = File.GetAttributes(filePath);
        // Names starting with a dot, such as ".git", count as hidden too.
        return (attributes & (FileAttributes.Hidden | FileAttributes.System)) != 0 || Path.GetFileName(filePath).StartsWith('.');
    }

    public static bool IsValidTargetFolder(string targetFolder, string sourceFolder, out string message)
    {
        // Trailing separators are trimmed so "C:\A\" and "C:\A" compare equal, and case is
        // ignored; only exact equality is rejected, not a target nested inside the source.
        string target = Path.GetFullPath(targetFolder).TrimEnd(Path.DirectorySeparatorChar);
        string source = Path.GetFullPath(sourceFolder).TrimEnd(Path.DirectorySeparatorChar);
        if (string.Equals(target, source, StringComparison.OrdinalIgnoreCase))
        {
            message = "The target folder cannot be the same as the source folder.";
            return false;
        }
        message = "";
        return true;
    }
}
