namespace Options
{
    internal static class _g685
    {
        private const string OmitBracesKey = "omit_braces_for_single_statements";

        public static bool _g693
        {
            get
            {
                // Returns false when this option has never been stored.
                return SetOptions.Get(OmitBracesKey, false);
            }
            set
            {
                SetOptions.Set(OmitBracesKey, value);
            }
        }
    }
}
