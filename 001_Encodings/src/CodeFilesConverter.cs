/*
 * Wraps a project conversion worker built from the constructor's file lists and folders.
 * ConvertAsync first awaits the shared snippet preparation, then the worker's conversion, and only
 * after both copies the worker's output files into CopyList and records their count. SetProgress
 * forwards to the worker.
 */
using System.Threading.Tasks;

internal sealed class CodeFilesConverter
{
    private readonly ProjectConversionWorker _worker;

    public List<Copyright_LorriVik_g3521> CopyList { get; } = new List<Copyright_LorriVik_g3521>();
    public int NumberOfFilesConverted { get; private set; }

    public CodeFilesConverter(List<string> codeFiles, string sourceFolder, string targetFolder, List<string> codeFileSubfolders, bool ignoreSubfolders)
    {
        _worker = new ProjectConversionWorker(codeFiles, sourceFolder, targetFolder, codeFileSubfolders, ignoreSubfolders);
    }

    public void SetProgress(IProgress<string> progress)
    {
        _worker.SetProgress(progress);
    }

    public async Task ConvertAsync()
    {
        await SnippetConverter.PrepareConversion();
        await _worker.Convert();
        // CopyList is appended to rather than replaced, so a second ConvertAsync call accumulates
        // entries while NumberOfFilesConverted reflects only the latest run.
        CopyList.AddRange(_worker.CSFiles);
        NumberOfFilesConverted = _worker.CSFiles.Count;
    }
}
