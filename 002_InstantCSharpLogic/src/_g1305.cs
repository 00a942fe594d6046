/*
 * Exposes a fixed, read-only list of nine namespace names, from Microsoft.VisualBasic to
 * System.Threading.Tasks.
 */
using System.Collections.Generic;

internal static class _g1305
{
    public static IReadOnlyList<string> _g1394 { get; } = new[] { "Microsoft.VisualBasic", "System", "System.Collections", "System.Collections.Generic", "System.Data", "System.Diagnostics", "System.Linq", "System.Xml.Linq", "System.Threading.Tasks" };
}
