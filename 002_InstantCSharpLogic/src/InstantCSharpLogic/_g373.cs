namespace Options
{
    internal static class _g373
    {
        private const string InitializeDeclarationsKey = "initialize_declarations_with_default_values";

        public static bool _g375
        {
            get
            {
                return SetOptions.Get(InitializeDeclarationsKey, true);
            }
            set
            {
                SetOptions.Set(InitializeDeclarationsKey, value);
            }
        }
    }
}
