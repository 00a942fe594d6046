internal static class _g3658
{
    public static _g225._g235 _g235 { get; private set; }

    public static string _g3659 { get; private set; } = "";

    public static void _g3670()
    {
        _g235 = _g225._g235.Reflection;
        // Substring throws ArgumentOutOfRangeException if FreeEditionNotice is shorter than _g318.
        _g3659 = _g5.IsFreeEdition ? AppCore.FreeEditionNotice.Substring(Copyright_LorriVik_g316._g318.Length).Trim() : "";
    }
}
