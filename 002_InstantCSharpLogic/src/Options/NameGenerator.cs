namespace Options
{
    internal static class NameGenerator
    {
        /// <summary>
        /// The result depends only on name, so "count" becomes "count_Renamed" and a second call
        /// gives "count_Renamed_Renamed".
        /// </summary>
        public static string CreateAlternateName(string name, RenameOptions options)
        {
            return name + "_Renamed";
        }
    }
}
