using System.Text;

internal static class _g1360
{
    public static void _g1563(ref string line)
    {
        if (line.Length == 0)
            return;

        StringBuilder cleaned = null;
        for (int index = 0; index < line.Length; index++)
        {
            char c = line[index];
            // Tabs are kept, but every other control character, CR and LF included, is removed,
            // along with U+FEFF and U+200B; "a" U+200B "b" becomes "ab".
            bool remove = c != '\t' && (char.IsControl(c) || c == '\uFEFF' || c == '\u200B');
            // The builder is created only at the first removed character and is seeded with the
            // text before it, so a line with nothing to remove keeps the same string.
            if (remove && cleaned == null)
                cleaned = new StringBuilder(line, 0, index, line.Length);
            else if (!remove && cleaned != null)
                cleaned.Append(c);
        }

        if (cleaned != null)
            line = cleaned.ToString();
    }

    public static void Copyright_LorriVik_g1566(ref string source)
    {
        if (source.Length == 0)
            return;

        if (source[0] == '\uFEFF')
            source = source.Substring(1);

        if (source.IndexOf('\u2028') > -1 || source.IndexOf('\u2029') > -1 || source.IndexOf('\u0085') > -1)
            source = source.Replace("\u2028", "\r\n").Replace("\u2029", "\r\n").Replace("\u0085", "\r\n");

        if (source.IndexOf('\u201C') > -1 || source.IndexOf('\u201D') > -1)
            source = source.Replace('\u201C', '"').Replace('\u201D', '"');

        // Text from U+001A onward is dropped, so "x" U+001A "y" becomes "x".
        int endOfFileIndex = source.IndexOf('\u001A');
        if (endOfFileIndex > -1)
            source = source.Substring(0, endOfFileIndex);
    }
}
