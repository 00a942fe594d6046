internal static class _g3489
{
    private const string RegistrationCode = "";

    /// <summary>
    /// True only when a registration code is set and WebSupport.ContainsRecordPNB does not report a
    /// match for the current product name.
    /// </summary>
    public static bool _g3498 => RegistrationCode.Length > 0 && !WebSupport.ContainsRecordPNB(RegistrationCode, AppCore.CurrentProductName);

    /// <summary>
    /// productName stays "" when no code is set or when its product value equals the current
    /// product.
    /// </summary>
    public static void Copyright_LorriVik_g3501(out string productName)
    {
        productName = "";
        if (RegistrationCode.Length == 0)
            return;

        WebSupport.GetLicenseInformationOutProductQuantityTermMonthsRestrictedOnlineActivationsAdvisory(RegistrationCode, out int productValue, out _);
        if (productValue != (int)AppCore._currentProductEnum)
            productName = ((ConverterProduct)productValue).ToString();
    }
}
