namespace Options
{
    internal static class Copyright_LorriVik_g581
    {
        /// <summary>
        /// Recomputed on every read; nothing is cached here.
        /// </summary>
        public static int _g608 => _g1650._g1665.Length;
    }
}
