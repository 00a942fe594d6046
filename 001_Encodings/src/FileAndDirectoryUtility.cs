/*
 * Reports whether a path names an existing file or an existing directory.
 */
using System.IO;

internal static class FileAndDirectoryUtility
{
    public static bool FileOrDirectoryExists(string path)
    {
        return File.Exists(path) || Directory.Exists(path);
    }
}
