/*
 * Provides string-level XML helpers that extract an element's inner text within a range, turn
 * arbitrary text into a usable element name, and parse integers leniently.
 */
using System.Text;

internal static class XmlHelpers
{
    public static string SubstringBetween(string xml, string elementName, int startIndex, int endIndex)
    {
        string startTag = "<" + elementName + ">";
        int valueStart = _g558._g570(xml, startTag, startIndex);
        // The start and end tags must both begin at or before endIndex; otherwise empty is
        // returned, just as when either tag is absent.
        if (valueStart == -1 || valueStart > endIndex)
        {
            return "";
        }
        valueStart += startTag.Length;
        int valueEnd = _g558._g570(xml, "</" + elementName + ">", valueStart);
        if (valueEnd == -1 || valueEnd > endIndex)
        {
            return "";
        }
        return xml.Substring(valueStart, valueEnd - valueStart);
    }

    public static string FixElementName(string name)
    {
        StringBuilder fixedName = new StringBuilder();
        foreach (char character in name)
        {
            fixedName.Append(char.IsLetterOrDigit(character) || character == '_' || character == '-' || character == '.' ? character : '_');
        }
        // Disallowed characters become underscores, and an underscore is prefixed when the name is
        // empty or starts with a non-letter, so "1 a" becomes "_1_a".
        if (fixedName.Length == 0 || !(char.IsLetter(fixedName[0]) || fixedName[0] == '_'))
        {
            fixedName.Insert(0, '_');
        }
        return fixedName.ToString();
    }

    public static int TryToInt(this string text)
    {
        // Unparsable or null text yields 0, which cannot be told apart from a real zero.
        return int.TryParse(text, out int value) ? value : 0;
    }
}
