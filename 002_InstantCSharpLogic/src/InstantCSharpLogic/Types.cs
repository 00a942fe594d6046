/// <summary>
/// Tells whether the last dotted segment of a name is one of the six names in SequenceMethodNames,
/// ignoring case.
/// </summary>
internal static class Types
{
    private static readonly HashSet<string> SequenceMethodNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Descendants", "Elements", "Attributes", "Nodes", "Ancestors", "DescendantNodes" };

    public static bool GetGenericName(string name)
    {
        int dotIndex = name.LastIndexOf('.');
        // Example: "doc.Elements" and "nodes" return true, while "x.Element" returns false.
        return SequenceMethodNames.Contains(dotIndex > -1 ? name.Substring(dotIndex + 1) : name);
    }
}
