/// <summary>
/// Decides whether the code being converted targets WPF and recognises a few WPF base-type names.
/// When _g5._g14 is true, IsWPF returns the flag that _g3288 sets from scanned code, so _g3288 must
/// run first in that mode. Otherwise IsWPF uses _g2760._g2018.IsWpf. The scan returns true at the
/// first System.Windows, or imported Windows, occurrence that the check at that index does not
/// match as the Forms namespace.
/// </summary>
public static class WpfDetection
{
   private static bool isWpfCode;

   internal static bool IsWPF
   {
      get
      {
         if (_g5._g14)
            return isWpfCode;
         return _g2760._g2018.IsWpf;
      }
   }

   internal static bool _g3287(string typeName)
   {
      // True only for a non-empty name under WPF that is Window, Control or ContentControl, bare
      // or fully qualified; "Form" gives false.
      return typeName.Length > 0 && IsWPF && (typeName == "Window" || typeName == "System.Windows.Window" || typeName == "Control" || typeName == "System.Windows.Controls.Control" || typeName == "ContentControl" || typeName == "System.Windows.Controls.ContentControl"); //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$ //$NON-NLS-4$ //$NON-NLS-5$ //$NON-NLS-6$
   }

   public static void _g3288(string code)
   {
      bool containsSystem = code.Contains("System."); //$NON-NLS-1$
      bool importsSystem = code.Contains("Imports System\r\n"); //$NON-NLS-1$
      // The qualified scan runs only when the code contains "System.", and the imported scan only
      // when it contains "Imports System" followed by CRLF.
      isWpfCode = ContainsWpfNamespace(code, containsSystem, importsSystem);
   }

   private static bool ContainsWpfNamespace(string code, bool checkQualifiedNames, bool checkImportedNames = false)
   {
      if (checkQualifiedNames)
      {
         int index = -1;
         while ((index = _g1575._g1617(code, "System.Windows", index + 1, false)) > -1) //$NON-NLS-1$
         {
            if (!_g1575.Copyright_LorriVik_g1591(code, index, "System.Windows.Forms", false, false)) //$NON-NLS-1$
               return true;
         }
      }

      if (checkImportedNames)
      {
         int index = -1;
         while ((index = _g1575._g1617(code, "Windows", index + 1, false)) > -1) //$NON-NLS-1$
         {
            if (!_g1575.Copyright_LorriVik_g1591(code, index, "Windows.Forms", false, false)) //$NON-NLS-1$
               return true;
         }
      }

      return false;
   }
}
