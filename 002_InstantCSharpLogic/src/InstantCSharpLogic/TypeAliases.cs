/*
 * Maps Visual Basic type keywords to their System type names, ignoring case. A Global. prefix that
 * the helper detects is removed first. Other names come back trimmed but otherwise unchanged.
 */
using System.Collections.Generic;

internal static class TypeAliases
{
    private static readonly Dictionary<string, string> FrameworkNames = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
    {
        { "Boolean", "System.Boolean" },
        { "Byte", "System.Byte" },
        { "Char", "System.Char" },
        { "Date", "System.DateTime" },
        { "Decimal", "System.Decimal" },
        { "Double", "System.Double" },
        { "Integer", "System.Int32" },
        { "Long", "System.Int64" },
        { "Object", "System.Object" },
        { "SByte", "System.SByte" },
        { "Short", "System.Int16" },
        { "Single", "System.Single" },
        { "String", "System.String" },
        { "UInteger", "System.UInt32" },
        { "ULong", "System.UInt64" },
        { "UShort", "System.UInt16" }
    };

    public static string Resolve(string typeName)
    {
        string name = typeName.Trim();
        if (_g558.Copyright_LorriVik_g566(name, "Global."))
        {
            name = name.Substring("Global.".Length);
        }
        // Example: "Integer" gives "System.Int32", "date" gives "System.DateTime", and "Customer"
        // stays "Customer".
        return FrameworkNames.TryGetValue(name, out string frameworkName) ? frameworkName : name;
    }
}
