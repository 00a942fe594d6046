    internal sealed partial class _g2760
    {
        public bool TryGetCodeBehindInfo(string qualifiedName, out string modifier, out string baseName)
        {
            foreach (FormInfo xamlClass in xamlClasses)
            {
                if (xamlClass.TryGetClassInfo(qualifiedName, out modifier, out baseName))
                    return true;
            }
            modifier = "";
            baseName = "";
            return false;
        }
    }
