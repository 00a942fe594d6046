/// <summary>
/// Adds empty parentheses to object creations that lack them. For each new followed by a space, it
/// reads the type name and steps past a balanced generic argument list, skipping the match if that
/// list has no close. It inserts () unless the next character is (, [, {, ?, . or one that
/// _g798._g799 accepts. Lines without "new " return at once, and the loop stops when AppCore._g43
/// is set.
/// </summary>
internal static class NewCastIsAlsoDefaultConstructorCalls
{
    public static void FinalPass(ref string line)
    {
        if (line.IndexOf("new ", System.StringComparison.Ordinal) == -1)
            return;

        int searchIndex = -1;
        while ((searchIndex = _g1575._g1617(line, "new", searchIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
                return;

            int typeStart = searchIndex + "new".Length;
            if (typeStart >= line.Length || line[typeStart] != ' ')
                continue;

            string typeName = _g798._g808(line, typeStart);
            if (typeName.Length == 0)
                continue;

            int typeEnd = _g558._g569(line, typeName, typeStart) + typeName.Length;
            if (_g1575._g1630(line, typeEnd) == '<')
            {
                int closeIndex = _g290._g313(line, line.IndexOf('<', typeEnd));
                if (closeIndex == -1)
                    continue;
                typeEnd = closeIndex + 1;
            }

            char next = _g1575._g1630(line, typeEnd);
            if (next == '(' || next == '[' || next == '{' || next == '?' || next == '.' || _g798._g799(next))
                continue;

            line = line.Insert(typeEnd, "()");
        }
    }
}
