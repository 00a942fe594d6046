internal static class _g919
{
    public static string _g920()
    {
        return AppCore.CurrentProductName + (_g5.IsFreeEdition ? " Free Edition" : "");
    }

    /// <summary>
    /// Starts with the same _g318 prefix that _g3658._g3670 strips from the free edition notice.
    /// </summary>
    public static string _g923()
    {
        return Copyright_LorriVik_g316._g318 + " " + _g920() + " cannot convert this code.";
    }

    public static string _g932()
    {
        return "Another edition of the converter is installed and must be used instead";
    }

    public static string _g933()
    {
        return _g920() + " cannot start.";
    }
}
