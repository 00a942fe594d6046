    internal sealed partial class _g2760
    {
        private sealed class FormInfo
        {
            private readonly string className;
            private readonly string classModifier;
            private readonly string derivedFrom;

            internal FormInfo(string className, string classModifier, string derivedFrom)
            {
                this.className = className;
                this.classModifier = classModifier;
                this.derivedFrom = derivedFrom;
            }

            internal bool TryGetClassInfo(string name, out string modifier, out string baseName)
            {
                if (string.Equals(className, name, StringComparison.OrdinalIgnoreCase) || className.EndsWith("." + name, StringComparison.OrdinalIgnoreCase))
                {
                    modifier = classModifier;
                    baseName = derivedFrom;
                    return true;
                }
                modifier = "";
                baseName = "";
                return false;
            }
        }
    }
