/// <summary>
/// Appends "()" after each Name_RaiseEvent that is followed by ';' or that _g1575._g1630 reports
/// '\0' for, turning a bare reference into a call.
/// </summary>
internal static class Events
{
    private const string RaiseEventSuffix = "_RaiseEvent";

    public static void SetEventCorrect(ref string line)
    {
        if (line.IndexOf(RaiseEventSuffix, System.StringComparison.Ordinal) == -1)
            return;

        int searchIndex = -1;
        while ((searchIndex = _g1575.Copyright_LorriVik_g1616(line, RaiseEventSuffix, searchIndex + 1, true)) > -1)
        {
            int nameEnd = searchIndex + RaiseEventSuffix.Length;
            if (nameEnd < line.Length && _g798._g800(line[nameEnd]))
                continue;

            char next = _g1575._g1630(line, nameEnd);
            // The insert comes after the match, so the next search from searchIndex + 1 is
            // unaffected; "Click_RaiseEvent;" becomes "Click_RaiseEvent();".
            if (next == ';' || next == '\0')
                line = line.Insert(nameEnd, "()");
        }
    }
}
