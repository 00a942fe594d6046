/*
 * Accumulates conversion totals in static state. Reset clears them, each Add counts one file, and
 * GetTotals and ConvertedFilesLocationMessage read the results. Across Add calls, _targetFolder is
 * narrowed to the deepest folder shared by all the files added so far.
 */
using System.IO;

internal static class Statistics
{
    private static int _filesConverted;
    private static int _noteCount;
    private static int _warningCount;
    private static int _taskCount;
    private static string _targetFolder = "";

    public static string ConvertedFilesLocationMessage => _filesConverted == 0 ? "No files were converted." : _filesConverted + " converted files were written to " + _targetFolder + ".";

    public static void Reset()
    {
        _filesConverted = 0;
        _noteCount = 0;
        _warningCount = 0;
        _taskCount = 0;
        _targetFolder = "";
    }

    public static void Add(string filePath, string code)
    {
        _filesConverted++;
        string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
        if (_targetFolder.Length == 0)
        {
            _targetFolder = folder;
        }
        // Moves _targetFolder up one level at a time until it equals or contains the new file's
        // folder, so C:\Out\A followed by C:\Out\B gives C:\Out. When the two share no root,
        // GetDirectoryName eventually yields null and the field falls back to empty.
        while (_targetFolder != null && folder != _targetFolder && !folder.StartsWith(_targetFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal))
        {
            _targetFolder = Path.GetDirectoryName(_targetFolder);
        }
        _targetFolder ??= "";
        // Only lines that begin with the leading marker constant are counted; after it, the note,
        // warning and task prefixes are tested in that order, so each line adds to at most one
        // counter.
        foreach (string line in _g1575._g1590(code))
        {
            string trimmed = line.TrimStart();
            if (!trimmed.StartsWith(Copyright_LorriVik_g316._g318, StringComparison.Ordinal))
            {
                continue;
            }
            trimmed = trimmed.Substring(Copyright_LorriVik_g316._g318.Length).TrimStart();
            if (trimmed.StartsWith(Options.SharedOptions.NotePrefix, StringComparison.Ordinal))
            {
                _noteCount++;
            }
            else if (trimmed.StartsWith(Options.SharedOptions.WarningPrefix, StringComparison.Ordinal))
            {
                _warningCount++;
            }
            else if (trimmed.StartsWith(Options.SharedOptions.TaskPrefix, StringComparison.Ordinal))
            {
                _taskCount++;
            }
        }
    }

    public static void GetTotals(ref int noteCount, ref int warningCount, ref int taskCount)
    {
        noteCount = _noteCount;
        warningCount = _warningCount;
        taskCount = _taskCount;
    }
}
