/*
 * Holds file contents, their text encoding and a file path; only derived classes may replace the
 * encoding.
 */
using System.Text;

internal class Copyright_LorriVik_g3521
{
    public string Contents { get; }
    public Encoding _g3523 { get; protected set; }
    public string _g3522 { get; }

    public Copyright_LorriVik_g3521(string contents, Encoding encoding, string filePath)
    {
        Contents = contents;
        _g3523 = encoding;
        _g3522 = filePath;
    }
}
