internal static class My_Static_Collection
{
   public static void TranslateMyClass(ref string output, bool isMyNamespaceImported)
   {
      if (isMyNamespaceImported)
      {
         output = StringHelper.ReplaceWholeWord(output, "Resources.", "My.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "Computer.", "My.Computer.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "User.", "My.User.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "Request.", "My.Request.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "Response.", "My.Response.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "Forms.", "My.Forms.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "WebServices.", "My.WebServices.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }
      if (StringHelper.IndexOf(output, "My.", 0, false) == -1) //$NON-NLS-1$
         return;

      if (StringFunctions.IndexOfCaseInsensitive(output, "My.Resources.") > -1) //$NON-NLS-1$
      {
         foreach (string theString in ProgramConverter.Instance.NecessaryResources)
         {
            output = StringHelper.ReplaceWholeWord(output, "My.Resources." + theString, theString, true, false); //$NON-NLS-1$
         }
         output = StringHelper.ReplaceWholeWord(output, "My.Resources.", "Properties.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         if (ProgramConverter.Instance.RootNamespace.Length > 0)
         {
            foreach (string theString in ProgramConverter.Instance.NecessaryResources)
            {
               output = StringHelper.ReplaceWholeWord(output, ProgramConverter.Instance.RootNamespace + ".My.Resources." + theString, ProgramConverter.Instance.RootNamespace + "." + theString, true, false); //$NON-NLS-1$ //$NON-NLS-2$
            }
            output = StringHelper.ReplaceWholeWord(output, ProgramConverter.Instance.RootNamespace + ".My.Resources.", ProgramConverter.Instance.RootNamespace + ".Properties.Resources.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
      }

      if (StringFunctions.IndexOfCaseInsensitive(output, "My.Application.") > -1) //$NON-NLS-1$
      {
         if (StringHelper.IndexOfWord(output, "My.Application.CommandLineArgs", 0, false) > -1) //$NON-NLS-1$
         {
            HelperClassTracker.Use(HelperClassKind.ConversionHelper);

            string find = HelperClasses.ConversionHelperClassName + ".CommandLineArgs"; //$NON-NLS-1$

            output = StringHelper.Replace(output, "My.Application.CommandLineArgs", find, true, false); //$NON-NLS-1$

            int otherEnd = -1;
            while ((otherEnd = StringHelper.IndexOfWord(output, find, otherEnd + 1, true)) > -1)
            {
               if (AppCore.exitAndClearCodeWindow)
                  return;
               int argListEndIndex = otherEnd + find.Length;

               SyntaxReview.FixOutputForMethod(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
            }
         }

         output = StringHelper.Replace(output, "My.Application.ChangeCulture", "System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.ChangeUICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.Culture", "System.Threading.Thread.CurrentThread.CurrentCulture", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.Deployment", "System.Deployment.Application.ApplicationDeployment.CurrentDeployment", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.DoEvents", "System.Windows.Forms.Application.DoEvents", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.Info.StackTrace", "System.Environment.StackTrace", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.Info.WorkingSet", "System.Environment.WorkingSet", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.IsNetworkDeployed", "System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.OpenForms", "System.Windows.Forms.Application.OpenForms", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Application.UICulture", "System.Threading.Thread.CurrentThread.CurrentUICulture", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         if (ProgramConverter.Instance.IsWindowsFormsProject || ProjectHelper.HasReference("System.Windows.Forms") || SharedHelper.CheckIfUsesLibrary("System.Windows.Forms")) //$NON-NLS-1$ //$NON-NLS-2$
         {
            output = StringHelper.Replace(output, "My.Application.Info.Version.ToString()", "Application.ProductVersion", true, false); //$NON-NLS-1$ //$NON-NLS-2$
            output = StringHelper.Replace(output, "My.Application.Info.Version.ToString", "Application.ProductVersion", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }

         output = StringHelper.Replace(output, "My.Application.", "My.MyApplication.Application.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }

      if (StringFunctions.IndexOfCaseInsensitive(output, "My.Computer.") > -1) //$NON-NLS-1$
      {
         if (WpfDetection.IsWPF)
         {
            output = StringHelper.Replace(output, "My.Computer.Clipboard.", "System.Windows.Clipboard.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
         else
         {
            output = StringHelper.Replace(output, "My.Computer.Clipboard.", "System.Windows.Forms.Clipboard.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         }
         output = StringHelper.Replace(output, "My.Computer.Clock.LocalTime", "System.DateTime.Now", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Clock.GmtTime", "System.DateTime.UtcNow", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Clock.TickCount", "System.Environment.TickCount", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Info.OSPlatform", "System.Environment.OSVersion.Platform.ToString()", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Info.OSVersion", "System.Environment.OSVersion.Version.ToString()", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Name", "System.Environment.MachineName", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Ports.OpenSerialPort", "new System.IO.Ports.SerialPort", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         // very rare:  changes My.Computer.Registry.xxx.yyy  to  Microsoft.Win32.Registry.xxx.yyy
         output = StringHelper.Replace(output, "My.Computer.Registry.", "Microsoft.Win32.Registry.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Computer.Screen", "System.Windows.Forms.Screen.PrimaryScreen", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         if (StringHelper.StartsAt(output, 0, "My.Computer.Audio.PlaySystemSound(", true, true)) //$NON-NLS-1$
         {
            int firstOpen = output.IndexOf('(');

            int lastClose = ParsingHelper.FindMatchingBracket(output, firstOpen);

            if (lastClose > -1)
            {
               string inside = ParsingHelper.SubstringBetween(output, firstOpen, lastClose);

               if (inside.Length > 0 && StringHelper.Split(inside, ',', false).Count == 1)
               {
                  string after;
                  if (lastClose == output.Length - 1)
                     after = ""; //$NON-NLS-1$
                  else
                     after = output.Substring(lastClose + 1);


                  string substring = IdentifierHelper.LastIdentifier(inside, -1);


                  output = StringHelper.GetLeadingWhitespace(output) + "System.Media.SystemSounds." + substring + ".Play()" //$NON-NLS-1$ //$NON-NLS-2$
                  + after;
               }
            }
         }

         if (StringHelper.IndexOf(output, "My.Computer.", 0, false) > -1 //$NON-NLS-1$
         && StringHelper.IndexOf(output, "My.Computer.FileSystem", 0, false) == -1) //$NON-NLS-1$
         {
            HelperClassTracker.Use(HelperClassKind.MyComputer);
         }
      }

      if (StringFunctions.IndexOfCaseInsensitive(output, "My.User.") > -1) //$NON-NLS-1$
      {
         output = StringHelper.Replace(output, "My.User.CurrentPrincipal", "System.Threading.Thread.CurrentPrincipal", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.User.IsAuthenticated", "System.Threading.Thread.CurrentPrincipal.Identity.IsAuthenticated", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.User.IsInRole", "System.Threading.Thread.CurrentPrincipal.IsInRole", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.User.Name", "System.Threading.Thread.CurrentPrincipal.Identity.Name", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      }

      output = StringHelper.Replace(output, "My.Request", "System.Web.HttpContext.Current.Request", true, false); //$NON-NLS-1$ //$NON-NLS-2$
      output = StringHelper.Replace(output, "My.Response", "System.Web.HttpContext.Current.Response", true, false); //$NON-NLS-1$ //$NON-NLS-2$

      if (StringHelper.IndexOfWord(output, "My.Forms", 0, false) > -1) //$NON-NLS-1$
      {
         ReferenceHelpers.AddExtraReference(ReferenceType.ReferenceToVBMyForms);

         if (ProgramConverter.Instance.IsProjectConversion)
            ProgramConverter.Instance.AddHelperFile(HelperFile.MyForms);
      }

      if (StringHelper.IndexOfWord(output, "My.WebServices", 0, false) > -1) //$NON-NLS-1$
      {
         ReferenceHelpers.AddExtraReference(ReferenceType.ReferenceToVBMyWebServices);

         if (ProgramConverter.Instance.IsProjectConversion)
            ProgramConverter.Instance.AddHelperFile(HelperFile.MyWebServices);
      }
   }

   public static void TranslateMySettingsDotNet(ref string output)
   {
      if (output.IndexOf('.') == -1)
         return;

      if (StringFunctions.IndexOfCaseInsensitive(output, "Settings") == -1) //$NON-NLS-1$
         return;

      if (TypeTracker.Instance.CurrentTypeName() == "Settings") //$NON-NLS-1$
      {
         output = StringHelper.Replace(output, "My.MySettingsProperty.Settings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Settings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.MySettings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "MySettings.", "defaultInstance.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.ReplaceWholeWord(output, "MySettings", "Settings", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         return;
      }
      else
      {
         output = StringHelper.Replace(output, "My.MySettingsProperty.Settings.", "Properties.Settings.@Default.", true, false); //$NON-NLS-1$ //$NON-NLS-2$
         output = StringHelper.Replace(output, "My.Settings", "Properties.Settings.@Default", true, false); //$NON-NLS-1$ //$NON-NLS-2$


         bool isCSharpClassWithSameName = Declarations.Instance.ContainsType("MySettings");   //$NON-NLS-1$

         output = StringHelper.Replace(output, "My.MySettings", "Properties.Settings", true, false); //$NON-NLS-1$ //$NON-NLS-2$

         int startIndex = -1;
         while ((startIndex = StringHelper.IndexOf(output, "MySettings.", startIndex + 1, false)) > -1) //$NON-NLS-1$
         {
            if (!isCSharpClassWithSameName || IdentifierHelper.IsIdentifierStart(output, startIndex))
            {
               output = StringFunctions.ReplaceText(output, startIndex, "MySettings.".Length, "Properties.Settings."); //$NON-NLS-1$ //$NON-NLS-2$

               startIndex += "Properties.Settings.".Length; //$NON-NLS-1$
            }
         }

         bool isClassAssignedSameName = Declarations.Instance.ContainsType("Settings"); //$NON-NLS-1$

         startIndex = -1;
         while ((startIndex = StringHelper.IndexOf(output, "Settings.@Default", startIndex + 1, false)) > -1) //$NON-NLS-1$
         {
            // check that "Settings" is not part of a longer name
            if (IdentifierHelper.IsIdentifierStart(output, startIndex))
            {
               if (!StringHelper.EndsAt(output, startIndex - 1, "Properties.", false, true)) //$NON-NLS-1$
               {
                  output = StringFunctions.ReplaceText(output, startIndex, "Settings.@Default".Length, "Properties.Settings.@Default"); //$NON-NLS-1$ //$NON-NLS-2$
                  // move index over the two inserted words
                  startIndex += "Properties.Settings.@Default".Length; //$NON-NLS-1$
               }
            }
            else if (!isClassAssignedSameName)
            {
               output = StringFunctions.ReplaceText(output, startIndex, "Settings.@Default".Length, "Properties.Settings.@Default"); //$NON-NLS-1$ //$NON-NLS-2$
               startIndex += "Properties.Settings.@Default".Length; //$NON-NLS-1$
            }
         }

         string find = "Properties.Settings.@Default.PropertyValues"; //$NON-NLS-1$

         int otherEnd = -1;
         while ((otherEnd = StringHelper.IndexOfWord(output, find, otherEnd + 1, false)) > -1)
         {
            if (AppCore.exitAndClearCodeWindow)
               return;

            int argListEndIndex = otherEnd + find.Length;

            SyntaxReview.FixOutputForMethod(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
         }

         string searchForRootNamespaceString = ProgramConverter.Instance.RootNamespace;

         if (searchForRootNamespaceString.Length > 0)
         {
            find = searchForRootNamespaceString + ".Properties.Settings.@Default.PropertyValues"; //$NON-NLS-1$

            otherEnd = -1;
            while ((otherEnd = StringHelper.IndexOfWord(output, find, otherEnd + 1, false)) > -1)
            {
               if (AppCore.exitAndClearCodeWindow)
                  return;

               int argListEndIndex = otherEnd + find.Length;

               SyntaxReview.FixOutputForMethod(ref output, find, ref otherEnd, ref argListEndIndex, 1, 1, "Item", false, false, false, null); //$NON-NLS-1$
            }
         }
      }
   }
}
