/// <summary>
/// Splits and trims assembly-name strings passed by reference. StripDependenciesForType cuts at the
/// first comma, so "A, Version=1" leaves "A" with details "Version=1"; with no comma, or a comma at
/// position 0, it returns false with empty details. StripProcessorArchitecture truncates at the
/// index _g558._g570 reports for "processorArchitecture=", drops trailing spaces and commas, and
/// returns false when nothing or only "*" remains.
/// </summary>
internal static class DependencyHelper
{
    public static bool StripDependenciesForType(ref string assemblyName, out string assemblyDetails)
    {
        int commaIndex = assemblyName.IndexOf(',');
        if (commaIndex < 1)
        {
            assemblyDetails = "";
            return false;
        }
        assemblyDetails = assemblyName.Substring(commaIndex + 1).Trim();
        assemblyName = assemblyName.Substring(0, commaIndex).Trim();
        return true;
    }

    public static bool StripProcessorArchitecture(ref string assemblyName)
    {
        int index = _g558._g570(assemblyName, "processorArchitecture=");
        if (index > -1)
        {
            assemblyName = assemblyName.Substring(0, index).TrimEnd(' ', ',');
        }
        return assemblyName.Length > 0 && assemblyName != "*";
    }
}
