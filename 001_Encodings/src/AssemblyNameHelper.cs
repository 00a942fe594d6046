/// <summary>
/// Trims whitespace around each comma-separated part of an assembly name and rejoins the parts with
/// ", ", so "A ,Version=1" becomes "A, Version=1".
/// </summary>
internal static class AssemblyNameHelper
{
    public static string Normalize(string assemblyName)
    {
        string[] parts = assemblyName.Split(',');
        for (int index = 0; index < parts.Length; index++)
        {
            parts[index] = parts[index].Trim();
        }
        return string.Join(", ", parts);
    }
}
