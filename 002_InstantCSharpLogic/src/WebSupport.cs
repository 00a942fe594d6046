using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;

public static class WebSupport
{
    public const string SlashSupportHTML = "support.html";
    public const string WindowsProduct = "<!-- windows product:";
    private static string InfoBuf = "";
    private static DateTime InfoBufDate = DateTime.MinValue;
    public const string TicksComment = "<!-- ticks:";
    public const string DateComment = "<!-- date:";
    public const string VersionComment = "<!-- version:";
    public const int FormerMinimumRequiredVersion = 13647;
    public const int OldestSupportedVersion = 7;

    private static long LBVHelperBuildTicks = 0L;
    private static bool InformationRetrievalError = false;

    private static readonly HttpClient HttpClientInstance = new HttpClient();
    private static string OnlinePathData, OnlinePathResult;
    public static async Task RetrieveLatestBuildFields()
    {
#if DEBUG
        Debug.WriteLine("+ RetrieveLatestBuildFields");
#endif
        try
        {
            string buf = await HttpClientInstance.GetStringAsync(OnlinePathSupportHTML);
            if (buf.Length > 0)
            {
                int index = buf.IndexOf(WindowsProduct + AppCore.CurrentProductName);
                if (index == -1)
                {
                    InformationRetrievalError = true;
                    return;
                }
                else
                {
                    int indexTicksStart = buf.IndexOf(TicksComment, index);
                    if (indexTicksStart > -1)
                    {
                        int indexTicksEnd = buf.IndexOf("-->", indexTicksStart);
                        if (indexTicksEnd > -1)
                        {
                            int indexTicksNumericStart = indexTicksStart + TicksComment.Length;
                            string ticksNumeric = buf.Substring(indexTicksNumericStart, indexTicksEnd - indexTicksNumericStart).Trim();
                            if (long.TryParse(ticksNumeric, out long ticks))
                                LBVHelperBuildTicks = ticks;
                        }
                    }
                    int indexDateStart = buf.IndexOf(DateComment, index);
                    if (indexDateStart > -1)
                    {
                        int indexDateEnd = buf.IndexOf("-->", indexDateStart);
                        if (indexDateEnd > -1)
                        {
                            int indexDateFieldStart = indexDateStart + DateComment.Length;
                            string dateField = buf.Substring(indexDateFieldStart, indexDateEnd - indexDateFieldStart).Trim();

                            if (DateTime.TryParse(dateField, out InfoBufDate))
                                InfoBuf = InfoBufDate.ToLongDateString();
                            else
                                InfoBuf = dateField;
                        }
                    }
                }
            }
#if DEBUG
            Debug.WriteLine("- RetrieveLatestBuildFields");
#endif
        }
        catch
        {

        }
    }
    public static bool IsInformationRetrievalError { get { return InformationRetrievalError; } }
    public static async Task RetrieveOnlineCacheData()
    {
        OnlinePathData = await HttpClientInstance.GetStringAsync(OnlinePathRoot + "/" + FileUtilities.LicenseCacheFileName());
    }
    public static async Task RetrieveOnlineCacheResult()
    {
        OnlinePathResult = await HttpClientInstance.GetStringAsync(OnlinePathRoot + "/" + FileUtilities.ResultFileName());
    }
    public static bool IsBuildTooOld(string buildAsString)
    {
        if (StringTools.UtilConvertToIntegerOn1stCall(buildAsString) < FormerMinimumRequiredVersion)
            return false;
        return OnlinePathResult.IndexOf(buildAsString)==-1;
    }
    [DebuggerHidden]
    public static bool IsFormOutdated(string currentBuild, out int newestRequiredVersion)
    {
        if (StringTools.UtilConvertToIntegerOn1stCall(currentBuild) < FormerMinimumRequiredVersion)
        {
            newestRequiredVersion = 12;
            return true;
        }

        bool foundProductInformation = false;
        int index = -1;
        while ((index = OnlinePathResult.IndexOf(currentBuild, index + 1)) > -1)
        {
            foundProductInformation = true;
            int indexRef = OnlinePathResult.IndexOf("ref-", index);
            if (indexRef > -1)
            {
                int indexRefDataStart = indexRef + "ref-".Length;
                int indexRefTerminator = OnlinePathResult.IndexOf(';', indexRefDataStart);
                if (indexRefTerminator > -1)
                {
                    string asString = OnlinePathResult.Substring(indexRefDataStart, indexRefTerminator - indexRefDataStart).Trim();
                    if (asString == "True")
                    {
                        newestRequiredVersion = -1;
                        return false;
                    }
                }
            }
            int indexProduct = OnlinePathResult.IndexOf("product-", index);
            if (indexProduct > -1)
            {
                int indexProductDataStart = indexProduct + "product-".Length;
                int indexProductTerminator = OnlinePathResult.IndexOf(';', indexProductDataStart);
                if (indexProductTerminator == -1)
                {
                    newestRequiredVersion = 12;
                    return true;
                }
                string productField = OnlinePathResult.Substring(indexProductDataStart, indexProductTerminator - indexProductDataStart).Trim();
                if (AppCore.IsProductCommercial(productField))
                {
                    int indexTerm = OnlinePathResult.IndexOf("term-", index);
                    if (indexTerm == -1)
                    {
                        newestRequiredVersion = 12;
                        return true;
                    }
                    int indexTermDataStart = indexTerm + "term-".Length;
                    int indexTermTerminator = OnlinePathResult.IndexOf(';', indexTermDataStart);
                    if (indexTermTerminator == -1)
                    {
                        newestRequiredVersion = 12;
                        return true;
                    }
                    string termField = OnlinePathResult.Substring(indexTermDataStart, indexTermTerminator - indexTermDataStart).Trim();
                    newestRequiredVersion = StringTools.UtilConvertToIntegerOn1stCall(termField);
                    return true;
                }
            }
            // else keep checking
        }
        newestRequiredVersion = foundProductInformation ? -1 : 12;
        return newestRequiredVersion >= 0;
    }

    public static string OnlinePathRoot => Environment.GetEnvironmentVariable("INSTANTCSHARP_SITE") ?? "https://www.converterhome.example";
    public static string OnlinePathSupportHTML => OnlinePathRoot + "/" + SlashSupportHTML;
    public static string OnlinePathMail => "mailto:info@converterhome.example";
    public static string NotAvailableText => "<not available>";
    public static string InfoLatestChangeDate => InfoBuf.Length > 0 ? InfoBuf : NotAvailableText;
    public static DateTime InfoLatestChangeDateAsDateTime => InfoBufDate;
    public static long InfoBuildTicks => LBVHelperBuildTicks;

    [DebuggerHidden]
    public static long GetFileModifiedTicksAndAssignOut(string path, out bool failed, out bool notFound, out bool zeroTicks)
    {
        failed = false;
        notFound = false;
        zeroTicks = false;

        if (OnlinePathData is { Length: 0 })
        {
            failed = true;
            return 0;
        }
        int indexStart = OnlinePathData.IndexOf(path.Substring(0, 7) + "-");
        if (indexStart == -1)
        {
            notFound = true;
            return 0;
        }
        int indexDataStart = OnlinePathData.IndexOf('-', indexStart);
        if (indexDataStart > -1)
        {
            int indexLineEnd = OnlinePathData.IndexOf("\r\n", indexDataStart);
            if (indexLineEnd == -1)
            {
                indexLineEnd = OnlinePathData.IndexOf('\n', indexDataStart);
            }
            if (indexLineEnd > -1)
            {
                string dataToEval = OnlinePathData.Substring(indexDataStart + 1, indexLineEnd - indexDataStart).Trim();

                if (dataToEval.StartsWith("0-"))
                {
                    zeroTicks = true;
                    return 0;
                }

                int delimiterIndex = dataToEval.IndexOf('-');
                try
                {
                    return delimiterIndex > -1 ? Convert.ToInt64(dataToEval.Substring(0, delimiterIndex)) : Convert.ToInt64(dataToEval);
                }
                catch
                {
                    return 0;
                }
            }
        }
        return 0;
    }
    [DebuggerHidden]
    public static void GetLicenseInformationOutProductQuantityTermMonthsRestrictedOnlineActivationsAdvisory(string path, out int productValue, out int restrictOnlineActivationValue)
    {
        productValue = 0; restrictOnlineActivationValue = 0;
        if (OnlinePathData is { Length: > 0 })
        {
            int indxPathStart = OnlinePathData.IndexOf(path.Substring(0, 7) + "-");
            if (indxPathStart > -1)
            {
                int indxLineEnd = OnlinePathData.IndexOf('-', indxPathStart);
                if (indxLineEnd > -1)
                {
                    int indxCRReturnLinefeed = OnlinePathData.IndexOf("\r\n", indxLineEnd);
                    if (indxCRReturnLinefeed == -1)
                    {
                        indxCRReturnLinefeed = OnlinePathData.IndexOf('\n', indxLineEnd);
                    }
                    if (indxCRReturnLinefeed > -1)
                    {
                        string line = OnlinePathData.Substring(indxLineEnd + 1, indxCRReturnLinefeed - indxLineEnd).Trim();

                        int indxDash1 = line.IndexOf('-');
                        if (indxDash1 > -1)
                        {
                            int indxDash2 = line.IndexOf('-', indxDash1 + 1);
                            if (indxDash2 > -1)
                            {
                                int.TryParse(line.Substring(indxDash1 + 1, indxDash2 - indxDash1 - 1), out productValue);

                                int indxAsterisk = line.IndexOf('*', indxDash2 + 1);
                                if (indxAsterisk > -1)
                                {
                                    int.TryParse(line.Substring(indxDash2 + 1, indxAsterisk - indxDash2 - 1), out restrictOnlineActivationValue);
                                    return;
                                }

                                int.TryParse(line.Substring(indxDash2 + 1), out restrictOnlineActivationValue);
                            }
                        }
                    }
                }
            }
        }
    }
    [DebuggerHidden]
    public static bool ContainsRecordPNB(string path, string product)
    {
        if (product.Length > 0 && path.Length > 7 &&
            OnlinePathData is { Length: > 0 })
        {
            int indxPathStart = OnlinePathData.IndexOf(path.Substring(0, 7) + "-");
            if (indxPathStart > -1)
            {
                int indxCRReturnLinefeed = OnlinePathData.IndexOf("\r\n", indxPathStart);
                if (indxCRReturnLinefeed == -1)
                {
                    indxCRReturnLinefeed = OnlinePathData.IndexOf('\n', indxPathStart);
                }
                if (indxCRReturnLinefeed > -1)
                {
                    if (OnlinePathData.Substring(indxPathStart, 1 + indxCRReturnLinefeed - indxPathStart).Trim().Contains("*" + product))
                        return true;
                }
            }
        }
        return false;
    }
}
