/*
 * Records, for one tracked variable name, the namespaces collected for it and the file it belongs
 * to; HasFileName shows whether SetFileName has run, since FileName stays null until then.
 */
using System.Collections.Generic;

    internal sealed partial class _g2760
    {
        private sealed class VariableInfo
        {
            #region Public Properties
            internal string FileName { get; private set; }
            internal List<string> Namespaces { get; private set; } = new List<string>();
            internal bool HasFileName { get; private set; }
            #endregion

            #region Public Methods
            internal void SetFileName(string fileName)
            {
                FileName = fileName;
                HasFileName = true;
            }
            #endregion
        }
    }
