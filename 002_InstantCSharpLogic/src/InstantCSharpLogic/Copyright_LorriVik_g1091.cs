/*
 * Two per-line handlers report through handled whether a line is consumed. One matches VB_
 * attribute lines, the other #ExternalChecksum and #ExternalSource directives.
 */
using System.Collections.Generic;

internal static class Copyright_LorriVik_g1091
{
    public static void _g1093(string line, List<string> lines, int index, out bool handled)
    {
        string trimmed = line.Trim();
        // Matches lines starting with "Attribute VB_", or starting with "Attribute " and
        // containing ".VB_" anywhere.
        handled = _g1575.Copyright_LorriVik_g1591(trimmed, 0, "Attribute VB_", false, false) || (_g1575.Copyright_LorriVik_g1591(trimmed, 0, "Attribute ", false, false) && _g558._g570(trimmed, ".VB_") > -1);
    }

    public static void _g1094(string line, List<string> lines, int index, out bool handled)
    {
        string trimmed = line.Trim();
        if (_g1575.Copyright_LorriVik_g1591(trimmed, 0, "#ExternalChecksum", false, false))
        {
            handled = true;
            return;
        }

        if (!_g1575.Copyright_LorriVik_g1591(trimmed, 0, "#ExternalSource", false, false))
        {
            handled = false;
            return;
        }

        // For #ExternalSource, the first later "#End ExternalSource" line becomes "ignore" so it
        // is dropped as well. The directive counts as handled even when no end is found.
        for (int endIndex = index + 1; endIndex < lines.Count; endIndex++)
        {
            string next = lines[endIndex].Trim();
            if (_g1575.Copyright_LorriVik_g1591(next, 0, "#End ExternalSource", false, false))
            {
                lines[endIndex] = "ignore";
                break;
            }
        }
        handled = true;
    }
}
