/// <summary>
/// Renames Name_RaiseEvent references in a line to OnName, one occurrence per pass. It stops at the
/// first occurrence it cannot rename.
/// </summary>
internal static class EventAccessors
{
    private const string RaiseEventSuffix = "_RaiseEvent";

    public static void ChangeEventAccessorMethodNames(ref string line)
    {
        if (line.IndexOf(RaiseEventSuffix, System.StringComparison.Ordinal) == -1)
            return;

        int searchIndex;
        // The search restarts at 0 each pass because every rename removes the suffix it found.
        while ((searchIndex = _g1575.Copyright_LorriVik_g1616(line, RaiseEventSuffix, 0, true)) > -1)
        {
            int nameEnd = searchIndex + RaiseEventSuffix.Length;
            // When _g798._g800 accepts the character after the suffix, it is a longer name and all
            // processing stops.
            if (nameEnd < line.Length && _g798._g800(line[nameEnd]))
                return;

            string eventName = searchIndex > 0 ? _g798._g804(line, searchIndex - 1) : "";
            if (eventName.Length == 0 || !_g558._g567(line.Substring(0, searchIndex), eventName))
                return;

            int nameStart = searchIndex - eventName.Length;
            // For example, "Click_RaiseEvent" becomes "OnClick".
            line = _g558._g563(line, nameStart, nameEnd - nameStart, "On" + eventName);
        }
    }
}
