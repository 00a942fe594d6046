/// <summary>
/// Yields the catalogs of _g2017._g2018 whose boolean flag is false.
/// </summary>
internal static class MethodTranslators
{
    public static IEnumerable<_g2038> TranslatorList
    {
        get
        {
            return _g2017._g2018.Catalogs.Where(catalog => !catalog.Copyright_LorriVik_g156);
        }
    }
}
