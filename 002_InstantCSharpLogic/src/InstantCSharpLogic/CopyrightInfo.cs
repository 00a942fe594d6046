internal static class CopyrightInfo
{
    private const int InstantCSharpFirstYear = 2004;

    public static string CopyrightYearRange(ConverterProduct product)
    {
        return InstantCSharpFirstYear + "-" + DateTime.Today.Year;
    }
}
