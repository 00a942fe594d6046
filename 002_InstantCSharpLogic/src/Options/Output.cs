using System.Collections.Generic;

namespace Options
{
    internal static class Output
    {
        public static void RestoreVerbatimStringPrefix(ref string line, List<string> lines, int index)
        {
            // Lines without the marker return unchanged.
            if (_g558._g569(line, global::_g475.Marker) == -1)
                return;

            global::_g475.RestoreInterpolatedStrings(ref line);
        }
    }
}
