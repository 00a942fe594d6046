/*
 * Extends the base file record for a source/target pair. The base receives empty contents and the
 * target path, and _g3535 derives its file name from that path. The constructor reads the source
 * once to fill the mutable code text and the detected encoding; _g3537 replaces that text and
 * _g3539 clears it.
 */
using System.IO;
using System.Text;

internal sealed class _g3529 : Copyright_LorriVik_g3521
{
    public string _g3532 { get; }
    public string _g3533 => Path.GetFileName(_g3532);
    public string _g3534 => Path.GetFullPath(_g3532);
    public string _g3535 => Path.GetFileName(_g3522);
    public string Copyright_LorriVik_g3536 { get; private set; }

    public _g3529(string sourceFilePath, string targetFilePath) : base("", null, targetFilePath)
    {
        _g3532 = sourceFilePath;
        FileHelperModule.ReadFile(sourceFilePath, out string code, out Encoding encoding);
        Copyright_LorriVik_g3536 = code;
        // The base constructor was given null, so the encoding detected while reading replaces it
        // here.
        _g3523 = encoding;
    }

    public void _g3537(string code)
    {
        Copyright_LorriVik_g3536 = code;
    }

    public void _g3539()
    {
        Copyright_LorriVik_g3536 = "";
    }
}
