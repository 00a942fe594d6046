    internal sealed partial class _g2760
    {
        private readonly List<string> necessaryResources = new List<string>();

        public bool IsProjectConversion { get; private set; }

        public bool DynamicReferenceAdded
        {
            get
            {
                return microsoftCSharpReferenceRequired;
            }
        }

        public IReadOnlyList<string> NecessaryResources
        {
            get
            {
                return necessaryResources;
            }
        }

        /// <summary>
        /// Records each distinct file name, without extension, from Include attributes under the
        /// Resources folder; Include="Resources\logo.png" adds "logo".
        /// </summary>
        private void CollectNecessaryResources(string projectText)
        {
            foreach (string line in _g1575._g1590(projectText))
            {
                int includeIndex = _g558._g570(line, "Include=\"Resources\\");
                if (includeIndex == -1)
                {
                    continue;
                }
                int nameStart = includeIndex + "Include=\"Resources\\".Length;
                int nameEnd = line.IndexOf('"', nameStart);
                // nameEnd is -1 when the closing quote is missing and equals nameStart for an
                // empty name; both leave the line unrecorded.
                if (nameEnd > nameStart)
                {
                    string resourceName = System.IO.Path.GetFileNameWithoutExtension(line.Substring(nameStart, nameEnd - nameStart));
                    if (resourceName.Length > 0 && !necessaryResources.Contains(resourceName))
                    {
                        necessaryResources.Add(resourceName);
                    }
                }
            }
        }
    }
