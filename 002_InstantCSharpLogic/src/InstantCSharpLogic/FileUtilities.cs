/// <summary>
/// Builds per-product file names from the lowercased AppCore._currentProductEnum: a value Abc gives
/// "abc_result.txt".
/// </summary>
internal static class FileUtilities
{
    public static string LicenseCacheFileName()
    {
        return AppCore._currentProductEnum.ToString().ToLowerInvariant() + "_licensecache.txt";
    }

    public static string ResultFileName()
    {
        return AppCore._currentProductEnum.ToString().ToLowerInvariant() + "_result.txt";
    }
}
