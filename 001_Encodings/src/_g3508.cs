using System.IO;
using System.Xml;
using System.Xml.Linq;

internal static class _g3508
{
    public static void _g3514()
    {
        SetOptions.Clear();
    }

    /// <summary>
    /// Returns false only for a missing file. Malformed XML is logged and the method still returns
    /// true. Only leaf elements are applied, keyed by local name. Earlier options are not cleared
    /// here; _g3514 does that.
    /// </summary>
    public static bool _g3517(string optionsFilePath)
    {
        if (!File.Exists(optionsFilePath))
            return false;

        try
        {
            foreach (XElement element in XDocument.Load(optionsFilePath).Descendants())
            {
                if (!element.HasElements)
                    SetOptions.Set(element.Name.LocalName, element.Value);
            }
        }
        catch (XmlException ex)
        {
            Copyright_LorriVik_g721._g733("Options file not imported: " + ex.Message);
        }
        return true;
    }
}
