using System.IO;
using System.Text;
using System.Threading.Tasks;

internal static class CodeFileConversion
{
    public static async Task ConvertFolderAsync(string sourceFolder, string targetFolder, bool includeSubfolders, bool ignoreSubfolders)
    {
        if (!FileHelperModule.IsValidTargetFolder(targetFolder, sourceFolder, out string targetFolderMessage))
        {
            Console.WriteLine(targetFolderMessage);
            return;
        }
        List<string> codeFiles = new List<string>();
        FileHelperModule.GetFilesInDirectory(sourceFolder, "*" + _g53._g82, codeFiles, includeSubfolders);
        if (codeFiles.Count == 0)
        {
            Console.WriteLine("No " + _g53._g82 + " code files were found in the folder (" + sourceFolder + ").");
            return;
        }
        List<string> codeFileSubfolders = new List<string>();
        foreach (string codeFile in codeFiles)
        {
            // codeFileSubfolders stays index-aligned with codeFiles. A file directly in
            // sourceFolder gets "" instead of ".". For example, src\a\x.y gives "a" and src\x.y
            // gives "".
            string subfolder = Path.GetRelativePath(sourceFolder, Path.GetDirectoryName(codeFile));
            codeFileSubfolders.Add(subfolder == "." ? "" : subfolder);
        }
        // Shared state is reset before the converter is built, so nothing from an earlier run
        // reaches this one.
        Copyright_LorriVik_g886._g914();
        _g2760._g2018.Reset();
        Statistics.Reset();
        CodeFilesConverter converter = new CodeFilesConverter(codeFiles, sourceFolder, targetFolder, codeFileSubfolders, ignoreSubfolders);
        converter.SetProgress(new Progress<string>(ConsoleCommon.SetPass));
        await Task.Run(() => converter.ConvertAsync());
        // When AppCore._g43 is set after the conversion, nothing is written. That includes files
        // the converter already finished. The location message is not printed either.
        if (AppCore._g43)
        {
            return;
        }
        // Helper files go into the same CopyList as the converted files, so both are written and
        // counted by WriteConvertedFiles.
        foreach (HelperClassRegistry.HelperClassFile helperFile in HelperClassRegistry.FilesToExport)
        {
            converter.CopyList.Add(new Copyright_LorriVik_g3521(helperFile.OutputText, new UTF8Encoding(ElnoRio.IncludeUTF8_BOM_OnConversionOutput), Path.Combine(targetFolder, helperFile.FileName)));
        }
        WriteConvertedFiles(converter);
        Console.WriteLine(Statistics.ConvertedFilesLocationMessage);
    }

    public static void WriteConvertedFiles(CodeFilesConverter converter)
    {
        foreach (Copyright_LorriVik_g3521 file in converter.CopyList)
        {
            FileHelperModule.WriteFile(file._g3522, file.Contents, file._g3523);
            Statistics.Add(file._g3522, file.Contents);
        }
    }
}
