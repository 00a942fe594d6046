using System.Collections.Generic;

internal static class _g2102
{
    public static bool _g2103(string line)
    {
        int openIndex = line.Length - line.TrimStart().Length;
        if (_g1575._g1630(line, openIndex) != '<' || openIndex + 1 >= line.Length || !char.IsLetter(line[openIndex + 1]))
            return false;
        return _g290._g312(line, openIndex) > -1;
    }

    public static bool _g2107(string attribute)
    {
        string name = attribute.Trim();
        int parenIndex = name.IndexOf('(');
        if (parenIndex > -1)
        {
            if (_g290._g292(name, parenIndex).Length > 0)
                return false;
            name = name.Substring(0, parenIndex).TrimEnd();
        }
        foreach (string prefix in new[] { "System.Runtime.CompilerServices.", "Runtime.CompilerServices.", "CompilerServices." })
        {
            if (_g1575.Copyright_LorriVik_g1591(name, 0, prefix, false, false))
            {
                name = name.Substring(prefix.Length);
                break;
            }
        }
        return _g558.Copyright_LorriVik_g561(name, "Extension") || _g558.Copyright_LorriVik_g561(name, "ExtensionAttribute");
    }

    public static void _g2109(ref string line, out string attributes)
    {
        attributes = "";
        int openIndex = _g1575._g1614(line, '<', 0);
        if (openIndex == -1)
            return;

        var blocks = new List<string>();
        while (openIndex > -1 && openIndex < line.Length && line[openIndex] == '<')
        {
            int closeIndex = _g290._g312(line, openIndex);
            if (closeIndex == -1)
                break;
            blocks.Add(_g290._g292(line, openIndex, closeIndex));
            int nextIndex = closeIndex + 1;
            while (nextIndex < line.Length && line[nextIndex] == ' ')
                nextIndex++;
            line = line.Remove(openIndex, nextIndex - openIndex);
        }

        if (blocks.Count > 0)
            attributes = "[" + string.Join(", ", blocks) + "]";
    }

    public static bool HasOutAttribute(string attributes)
    {
        string text = attributes.Trim();
        if (text.Length >= 2 && ((text[0] == '[' && text[text.Length - 1] == ']') || (text[0] == '<' && text[text.Length - 1] == '>')))
            text = text.Substring(1, text.Length - 2);

        foreach (string attribute in _g1575.Copyright_LorriVik_g1611(text, ',', false))
        {
            string name = attribute.Trim();
            int parenIndex = name.IndexOf('(');
            if (parenIndex > -1)
                name = name.Substring(0, parenIndex).TrimEnd();
            foreach (string prefix in new[] { "System.Runtime.InteropServices.", "Runtime.InteropServices.", "InteropServices." })
            {
                if (_g1575.Copyright_LorriVik_g1591(name, 0, prefix, false, false))
                {
                    name = name.Substring(prefix.Length);
                    break;
                }
            }
            if (_g558.Copyright_LorriVik_g561(name, "Out") || _g558.Copyright_LorriVik_g561(name, "OutAttribute"))
                return true;
        }
        return false;
    }
}
