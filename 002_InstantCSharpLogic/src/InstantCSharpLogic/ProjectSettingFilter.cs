/// <summary>
/// Decides whether a project-file line holds a setting to drop. _g3264.DetermineOption is asked
/// first, and only when it reports nothing is the left-trimmed line checked against each entry of
/// removedSettings.
/// </summary>
internal static class ProjectSettingFilter
{
    private static readonly string[] removedSettings = { "MyType", "VBRuntime" };

    public static void FindRemovedSetting(string line, out bool found)
    {
        _g3264.DetermineOption(line, out found);
        if (found)
        {
            return;
        }
        string trimmed = line.TrimStart();
        foreach (string setting in removedSettings)
        {
            // Each setting is tried in three forms: an opening tag, an opening tag followed by a
            // space, and a closing tag. The first hit ends the search.
            if (_g558._g565(trimmed, "<" + setting + ">") || _g558._g565(trimmed, "<" + setting + " ") || _g558._g565(trimmed, "</" + setting + ">"))
            {
                found = true;
                return;
            }
        }
    }
}
