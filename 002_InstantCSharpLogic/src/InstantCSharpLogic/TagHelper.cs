internal static class TagHelper
{
    // the closing '>' of a type argument list such as <string, List<int>>, or -1 when the text at index is not one
    public static int FindGenericEnd(string text, int index)
    {
        if (index < 0 || index >= text.Length || text[index] != '<')
            return -1;
        int depth = 0;
        for (int i = index; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '<')
            {
                depth++;
                int next = i + 1;
                while (next < text.Length && text[next] == ' ')
                    next++;
                if (next == text.Length || !(char.IsLetter(text[next]) || text[next] == '_' || text[next] == ',' || text[next] == '>' || text[next] == '('))
                    return -1;
            }
            else if (ch == '>')
            {
                depth--;
                if (depth == 0)
                    return i;
            }
            else if (!(char.IsLetterOrDigit(ch) || ch == '_' || ch == '.' || ch == ',' || ch == ' ' || ch == '[' || ch == ']' || ch == '?' || ch == '(' || ch == ')'))
                return -1;
        }
        return -1;
    }

    // the closing '>' of an XML tag such as <name attr="value">, </name> or <name/>, or -1 when the text at index is not one
    public static int FindXmlTagEnd(string text, int index)
    {
        if (index < 0 || index + 1 >= text.Length || text[index] != '<')
            return -1;
        char first = text[index + 1];
        if (!(char.IsLetter(first) || first == '_' || first == '/' || first == '!' || first == '?'))
            return -1;
        for (int i = index + 1; i < text.Length; i++)
        {
            char ch = text[i];
            if (ch == '"' || ch == '\'')
            {
                int end = text.IndexOf(ch, i + 1);
                if (end == -1)
                    return -1;
                i = end;
            }
            else if (ch == '>')
                return i;
            else if (!(char.IsLetterOrDigit(ch) || char.IsWhiteSpace(ch) || ch == '_' || ch == '-' || ch == '.' || ch == ':' || ch == '/' || ch == '=' || ch == '!' || ch == '?'))
                return -1;
        }
        return -1;
    }
}
