/// <summary>
/// Rewrites VB My namespace references in a converted line into C# or .NET equivalents. When the My
/// namespace is imported, _g3282 first prefixes bare Resources., Computer. and similar names with
/// My. It then maps the Resources, Application, Computer, User, Request, Response, Forms and
/// WebServices members, registering helper classes, references or project file types for some of
/// them. _g3283 separately maps My.Settings and MySettings forms to defaultInstance or
/// Properties.Settings.@Default. Both work on one output string by ref through ordered
/// replacements, with specific patterns before general ones.
/// </summary>
internal static class Copyright_LorriVik_g3281
{
   public static void _g3282(ref string output, bool isMyNamespaceImported)
   {
      if (isMyNamespaceImported)
      {
         // Runs before the My. check, so these bare names, once prefixed, go through the mappings
         // below.
         output = _g1575._g1610(output, "Resources.", "My.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "Computer.", "My.Computer.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "User.", "My.User.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "Request.", "My.Request.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "Response.", "My.Response.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "Forms.", "My.Forms.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "WebServices.", "My.WebServices.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }
      if (_g1575._g1614(output, "My.", 0, false) == -1) //$NON-NLS-1$
         return;

      if (_g558._g570(output, "My.Resources.") > -1) //$NON-NLS-1$
      {
         // Each name in NecessaryResources loses its My.Resources. prefix before the general
         // rewrite, which would otherwise turn it into Properties.Resources plus that name. With
         // "Logo" listed, My.Resources.Logo becomes Logo, while My.Resources.Icon becomes
         // Properties.Resources.Icon.
         foreach (string theString in _g2760._g2018.NecessaryResources)
         {
            output = _g1575._g1610(output, "My.Resources." + theString, theString, true, false); //$NON-NLS-1$
         }
         output = _g1575._g1610(output, "My.Resources.", "Properties.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         // The same two steps repeat with the root namespace from _g2760._g2018._g2768 in front,
         // when that value is non-empty.
         if (_g2760._g2018._g2768.Length > 0)
         {
            foreach (string theString in _g2760._g2018.NecessaryResources)
            {
               output = _g1575._g1610(output, _g2760._g2018._g2768 + ".My.Resources." + theString, _g2760._g2018._g2768 + "." + theString, true, false); //$NON-NLS-1$ //$NON-NLS-2$
            }
            output = _g1575._g1610(output, _g2760._g2018._g2768 + ".My.Resources.", _g2760._g2018._g2768 + ".Properties.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
      }

      if (_g558._g570(output, "My.Application.") > -1) //$NON-NLS-1$
      {
         // CommandLineArgs is redirected to the conversion helper class, which is registered
         // first. Each occurrence is then passed to _g2410._g2419 with "Item", and the search
         // restarts one past the updated position.
         if (_g1575._g1617(output, "My.Application.CommandLineArgs", 0, false) > -1) //$NON-NLS-1$
         {
            HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ConversionHelper);

            string find = HelperClasses.ConversionHelperClassName + ".CommandLineArgs"; //$NON-NLS-1$

            output = _g1575._g1608(output, "My.Application.CommandLineArgs", find, true, false); //$NON-NLS-1$

            int otherEnd = -1;
            while ((otherEnd = _g1575._g1617(output, find, otherEnd + 1, true)) > -1)
            {
               if (AppCore._g43)
                  return;
               int argListEndIndex = otherEnd + find.Length;

               _g2410._g2419(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
            }
         }

         // ChangeCulture becomes an assignment prefix, so My.Application.ChangeCulture("fr") reads
         // System.Threading.Thread.CurrentThread.CurrentCulture = new
         // System.Globalization.CultureInfo("fr").
         output = _g1575._g1608(output, "My.Application.ChangeCulture", "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.ChangeUICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.Culture", "System.Threading.Thread.CurrentThread.CurrentCulture", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.Deployment", "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.DoEvents", "System.Windows.Forms.Application.DoEvents", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.Info.StackTrace", "System.Environment.StackTrace", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.Info.WorkingSet", "System.Environment.WorkingSet", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.IsNetworkDeployed", "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Application.UICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         // Applies to WinForms projects, to projects importing System.Windows.Forms, or when
         // _g2448._g2465 reports that namespace.
         if (_g2760._g2018.IsWinForms || _g2760._g2018.ProjectImports.Contains("System.Windows.Forms") || _g2448._g2465("System.Windows.Forms")) //$NON-NLS-1$ //$NON-NLS-2$
         {
            // The form with parentheses goes first; replacing the bare form first would leave "()"
            // after Application.ProductVersion.
            output = _g1575._g1608(output, "My.Application.Info.Version.ToString()", "Application.ProductVersion", true, false); //$NON-NLS-1$ //$NON-NLS-2$
            output = _g1575._g1608(output, "My.Application.Info.Version.ToString", "Application.ProductVersion", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }

         // Catch-all for members not mapped above; it must stay last in this block because it also
         // matches every specific pattern.
         output = _g1575._g1608(output, "My.Application.", "My.MyApplication.Application.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }

      if (_g558._g570(output, "My.Computer.") > -1) //$NON-NLS-1$
      {
         // Clipboard maps to the WPF or the Windows Forms class according to WpfDetection.IsWPF.
         if (WpfDetection.IsWPF)
         {
            output = _g1575._g1608(output, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
         else
         {
            output = _g1575._g1608(output, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
         output = _g1575._g1608(output, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Name", "System.Environment.MachineName", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         // OpenSerialPort becomes a constructor call, and the original argument list stays in
         // place.
         output = _g1575._g1608(output, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         // very rare:  changes My.Computer.Registry.xxx.yyy  to  Microsoft.Win32.Registry.xxx.yyy
         output = _g1575._g1608(output, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         // A PlaySystemSound call matched at position 0 with exactly one non-empty argument is
         // rewritten to System.Media.SystemSounds, using the text from _g798._g804 as the member,
         // followed by .Play(). Any text after the closing parenthesis is kept.
         if (_g1575.Copyright_LorriVik_g1591(output, 0, "My.Computer.Audio.PlaySystemSound(", true, true)) //$NON-NLS-1$
         {
            int firstOpen = output.IndexOf('(');

            int lastClose = _g290._g295(output, firstOpen);

            if (lastClose > -1)
            {
               string inside = _g290._g292(output, firstOpen, lastClose);

               if (inside.Length > 0 && _g1575.Copyright_LorriVik_g1611(inside, ',', false).Count == 1)
               {
                  string after;
                  if (lastClose == output.Length - 1)
                     after = ""; //$NON-NLS-1$
                  else
                     after = output.Substring(lastClose + 1);


                  string substring = _g798._g804(inside, -1);


                  output = _g1575.Copyright_LorriVik_g1586(output) + "System.Media.SystemSounds." + substring + ".Play()" //$NON-NLS-1$ //$NON-NLS-2$
                  + after;
               }
            }
         }

         // After the direct mappings, any My.Computer. member still present registers the
         // MyComputer helper class, unless the line also contains My.Computer.FileSystem.
         if (_g1575._g1614(output, "My.Computer.", 0, false) > -1 //$NON-NLS-1$
         && _g1575._g1614(output, "My.Computer.FileSystem", 0, false) == -1) //$NON-NLS-1$
         {
            HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.MyComputer);
         }
      }

      if (_g558._g570(output, "My.User.") > -1) //$NON-NLS-1$
      {
         output = _g1575._g1608(output, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }

      // Request and Response have no guard of their own, so they apply to any line that passed the
      // My. check.
      output = _g1575._g1608(output, "My.Request", "System.Web.HttpContext.Current.Request", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      output = _g1575._g1608(output, "My.Response", "System.Web.HttpContext.Current.Response", true, false); //$NON-NLS-1$ //$NON-NLS-2$

      // My.Forms and My.WebServices stay in the text; they only add a reference and, in project
      // conversions, the matching project file type.
      if (_g1575._g1617(output, "My.Forms", 0, false) > -1) //$NON-NLS-1$
      {
         Copyright_LorriVik_g886._g908(_g367.ReferenceToVBMyForms);

         if (_g2760._g2018.IsProjectConversion)
            _g2760._g2018.AddProjectFileType(ProjectFileTypes.MyForms);
      }

      if (_g1575._g1617(output, "My.WebServices", 0, false) > -1) //$NON-NLS-1$
      {
         Copyright_LorriVik_g886._g908(_g367.ReferenceToVBMyWebServices);

         if (_g2760._g2018.IsProjectConversion)
            _g2760._g2018.AddProjectFileType(ProjectFileTypes.MyWebServices);
      }
   }

   /// <summary>
   /// Maps settings access to defaultInstance when the call on _g2744._g2018 returns "Settings",
   /// and otherwise to Properties.Settings.@Default. In the second case each PropertyValues access
   /// is then passed to _g2410._g2419 with "Item".
   /// </summary>
   public static void _g3283(ref string output)
   {
      // Without a '.' or the text "Settings" there is nothing to map.
      if (output.IndexOf('.') == -1)
         return;

      if (_g558._g570(output, "Settings") == -1) //$NON-NLS-1$
         return;

      if (_g2744._g2018.Copyright_LorriVik_g1076() == "Settings") //$NON-NLS-1$
      {
         // The My.-qualified forms go first: My.MySettings. contains MySettings., so running the
         // bare rule first would leave "My.defaultInstance.".
         output = _g1575._g1608(output, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Settings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.MySettings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "MySettings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1610(output, "MySettings", "Settings", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         return;
      }
      else
      {
         output = _g1575._g1608(output, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = _g1575._g1608(output, "My.Settings", "Properties.Settings.@Default", true, false); //$NON-NLS-1$ //$NON-NLS-2$


         // When this result is false, every bare MySettings. is rewritten; when true, only
         // positions accepted by _g798.IsIdentifierStart are.
         bool isCSharpClassWithSameName = _g2820._g2018._g1165("MySettings");   //$NON-NLS-1$

         // Must run before the MySettings. loop, which would otherwise match inside My.MySettings.
         output = _g1575._g1608(output, "My.MySettings", "Properties.Settings", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         int startIndex = -1;
         while ((startIndex = _g1575._g1614(output, "MySettings.", startIndex + 1, false)) > -1) //$NON-NLS-1$
         {
            if (!isCSharpClassWithSameName || _g798.IsIdentifierStart(output, startIndex))
            {
               output = _g558._g563(output, startIndex, "MySettings.".Length, "Properties.Settings."); //$NON-NLS-1$ //$NON-NLS-2$

               startIndex += "Properties.Settings.".Length; //$NON-NLS-1$
            }
         }

         bool isClassAssignedSameName = _g2820._g2018._g1165("Settings"); //$NON-NLS-1$

         startIndex = -1;
         while ((startIndex = _g1575._g1614(output, "Settings.@Default", startIndex + 1, false)) > -1) //$NON-NLS-1$
         {
            // check that "Settings" is not part of a longer name
            if (_g798.IsIdentifierStart(output, startIndex))
            {
               // An occurrence the check at startIndex - 1 does not match with "Properties." gets
               // that prefix, and the index then skips the inserted text.
               if (!_g1575._g1592(output, startIndex - 1, "Properties.", false, true)) //$NON-NLS-1$
               {
                  output = _g558._g563(output, startIndex, "Settings.@Default".Length, "Properties.Settings.@Default"); //$NON-NLS-1$ //$NON-NLS-2$
                  // move index over the two inserted words
                  startIndex += "Properties.Settings.@Default".Length; //$NON-NLS-1$
               }
            }
            else if (!isClassAssignedSameName)
            {
               output = _g558._g563(output, startIndex, "Settings.@Default".Length, "Properties.Settings.@Default"); //$NON-NLS-1$ //$NON-NLS-2$
               startIndex += "Properties.Settings.@Default".Length; //$NON-NLS-1$
            }
         }

         // PropertyValues accesses are handled unqualified first, then under the root namespace
         // when it is non-empty; both loops stop early when AppCore._g43 is true.
         string find = "Properties.Settings.@Default.PropertyValues"; //$NON-NLS-1$

         int otherEnd = -1;
         while ((otherEnd = _g1575._g1617(output, find, otherEnd + 1, false)) > -1)
         {
            if (AppCore._g43)
               return;

            int argListEndIndex = otherEnd + find.Length;

            _g2410._g2419(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
         }

         string searchForRootNamespaceString = _g2760._g2018._g2768;

         if (searchForRootNamespaceString.Length > 0)
         {
            find = searchForRootNamespaceString + ".Properties.Settings.@Default.PropertyValues"; //$NON-NLS-1$

            otherEnd = -1;
            while ((otherEnd = _g1575._g1617(output, find, otherEnd + 1, false)) > -1)
            {
               if (AppCore._g43)
                  return;

               int argListEndIndex = otherEnd + find.Length;

               _g2410._g2419(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
            }
         }
      }
   }
}
