/// <summary>
/// Removes the root namespace prefix from qualified names in a line, so with root App,
/// App.Forms.Main becomes Forms.Main. It does nothing without a root namespace, when the option is
/// set, when the line has no dot, or for namespace and using lines. A prefix that follows a dot, or
/// a character _g798._g800 accepts, is kept.
/// </summary>
internal static class NamespaceReferenceFixes
{
    public static void Apply(ref string line)
    {
        string rootNamespace = _g2760._g2018._g2768;
        if (rootNamespace.Length == 0 || Options.Copyright_LorriVik_g2561._g2579 || line.IndexOf('.') == -1)
            return;

        if (_g1575.Copyright_LorriVik_g1591(line, 0, "namespace ", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "using ", true, true))
            return;

        string prefix = rootNamespace + ".";
        int searchIndex = -1;
        while ((searchIndex = _g1575._g1614(line, prefix, searchIndex + 1, true)) > -1)
        {
            if (searchIndex > 0 && (line[searchIndex - 1] == '.' || _g798._g800(line[searchIndex - 1])))
                continue;

            line = line.Remove(searchIndex, prefix.Length);
            searchIndex--;
        }
    }
}
