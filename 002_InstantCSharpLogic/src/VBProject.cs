/*
 * Holds one shared set of state for converting a VB project file and its code files to C#.
 * ConvertProjectFile first runs whole-text passes over property groups, then rewrites the project
 * XML line by line, dropping, rewriting or passing each line through. Along the way it collects
 * the root namespace, startup object, project-level imports and project file types. Later per-file
 * calls read that state: the import writers, ConvertXaml and AddXamlClass (which use the root
 * namespace), the Main generation pair, and _g2797 (which merges namespaces between registered
 * variables). Reset clears all of it between conversions, and ReadMyType needs to run before
 * ConvertProjectFile for MyType to reach DefineConstants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

    internal sealed partial class _g2760 : ProjectAnalyzerBase
    {
        #region Private Instance Variables

        /// <summary>
        /// Kept free of duplicates by AddNamespaceImport; the namespace import writer emits only
        /// the entries that are not also in projectImports.
        /// </summary>
        private List<string> namespaceImports = new List<string>();
        /// <summary>
        /// Filled by ReadMyType. When it is non-empty, GetDefineConstants appends it to each
        /// DefineConstants value it builds, and ConvertDefineConstants rewrites a conditional group
        /// even when that group has no DEBUG or TRACE setting.
        /// </summary>
        private string myType = "";
        /// <summary>
        /// Set by _g2779 and consumed by AddMicrosoftCSharpReference, which clears it once the
        /// reference line has been inserted.
        /// </summary>
        private bool microsoftCSharpReferenceRequired = false;

        /// <summary>
        /// Holds values from the project's Import Include items and, for SDK-style or .NET Core
        /// projects, the defaults added at the end of ConvertProjectFile; entries are added without
        /// a duplicate check.
        /// </summary>
        private List<string> projectImports = new List<string>();

        /// <summary>
        /// Gets one entry per XAML text given to AddXamlClass that has a class attribute and a root
        /// tag; TryGetCodeBehindInfo searches the entries in insertion order.
        /// </summary>
        private List<FormInfo> xamlClasses = new List<FormInfo>();
        #endregion

        #region Public Properties

        /// <summary>
        /// The constructor is private, so this is the only instance and all conversion state lives
        /// on it until Reset clears it.
        /// </summary>
        public static _g2760 _g2018 { get; } = new _g2760();

        public HashSet<ProjectFileTypes> FoundProjectFileTypes {get; private set;} = new HashSet<ProjectFileTypes>();

        /// <summary>
        /// Raw Import Include values, alias form included, whose lines were rewritten as Using
        /// Include items during ConvertProjectFile.
        /// </summary>
        public List<string> ProjectFileIncludes {get; private set;} = new List<string>();

        /// <summary>
        /// Set only by _g2783 and cleared by Reset.
        /// </summary>
        public bool IsFlagged { get; private set; }
        /// <summary>
        /// These three flags come from the project's StartupObject value or from Main handling.
        /// UsesMyApplicationStartup is set for My.Application or My.MyApplication, and
        /// StartupIsSubMain for Sub Main. MainMethodHandled becomes true once a Main is known to
        /// exist or has been generated, which stops _g2802 from adding one.
        /// </summary>
        public bool UsesMyApplicationStartup {get; private set;}
        public bool StartupIsSubMain { get; private set; }
        public bool MainMethodHandled { get; private set; }

        /// <summary>
        /// Set from a non-empty RootNamespace element, or to defaultRootNamespace for SDK-style or
        /// .NET Core projects that have none. AddXamlClass and ConvertXaml prefix XAML class names
        /// with it whenever it is non-empty.
        /// </summary>
        public string _g2768 { get; private set; } = "";

        /// <summary>
        /// The startup form's class name, used to generate a Main method if the original VB did not provide one.
        /// </summary>
        public string StartupObjectName { get; private set; } = "";

        /// <summary>
        /// Entries exist only for names registered through _g2778 with track set; _g2782, _g2792
        /// and _g2797 ignore any name that is not registered.
        /// </summary>
        private Dictionary<string, VariableInfo> variables = new Dictionary<string, VariableInfo>();

        #endregion

        #region Private Constructor

        private _g2760()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// TryAdd keeps the first entry when a name is registered twice, so the namespaces and file
        /// name already recorded for it survive.
        /// </summary>
        public void _g2778(string variableName, bool track)
        {
            if (track)
            {
                variables.TryAdd(variableName, new VariableInfo());
            }
        }

        /// <summary>
        /// AddMicrosoftCSharpReference acts on this flag later, and only for projects that are
        /// neither SDK-style nor .NET Core.
        /// </summary>
        public void _g2779()
        {
            microsoftCSharpReferenceRequired = true;
        }

        /// <summary>
        /// Converts the StartupObject value, joining the closing tag from the following lines if needed.
        /// </summary>
        /// <param name="line"></param>
        /// <param name="lines"></param>
        /// <param name="index"></param>
        private void ConvertStartupObject(ref string line, List<string> lines, int index)
        {
            // Only the current line is searched for the opening tag. The closing tag may lie up to
            // two lines further down; those lines are then appended here and blanked in lines, so
            // the main loop emits them as empty lines instead of repeating them.
            int startTagCharIndex = _g558._g570(line, "<StartupObject>", 0);
            if (startTagCharIndex > -1)
            {
                int endTagCharIndex = _g558._g570(line, "</StartupObject>", startTagCharIndex);
                if (endTagCharIndex == -1)
                {//The end tag isn't on the same line.
                    // Example: '<StartupObject>', 'WindowsApp.Form1' and '</StartupObject>' on
                    // three lines take the second branch, which leaves
                    // '<StartupObject>WindowsApp.Form1</StartupObject>' on this line and two blank
                    // lines after it.
                    if (index + 1 < lines.Count && _g558._g570(lines[index + 1], "</StartupObject>") > -1)
                    {
                        line += lines[index + 1].Trim();
                        lines[index + 1] = "";
                        endTagCharIndex = _g558._g570(line, "</StartupObject>", startTagCharIndex);
                    }
                    else if (index + 2 < lines.Count && _g558._g570(lines[index + 2], "</StartupObject>") > -1)
                    {
                        line += lines[index + 1].Trim();
                        line += lines[index + 2].Trim();
                        lines[index + 1] = "";
                        lines[index + 2] = "";
                        endTagCharIndex = _g558._g570(line, "</StartupObject>", startTagCharIndex);
                    }
                }
                if (endTagCharIndex > -1)
                {
                    // The value is the trimmed text between the tags; an empty value leaves the
                    // line and all startup state unchanged.
                    int valueCharIndex = startTagCharIndex + "<StartupObject>".Length;
                    string val = line.Substring(valueCharIndex, endTagCharIndex - valueCharIndex).Trim();
                    if (val.Length > 0)
                    {
                        // (None), in plain or URL-encoded form, is cut from the line, which leaves
                        // an empty element and sets no startup state.
                        if (_g558._g568(val, "(None)") || _g558._g568(val, "%28None%29"))
                        {
                            line = line.Remove(valueCharIndex, val.Length);
                        }
                        else if (val.IndexOf('.') > -1)
                        {
                            // A dotted value is either the VB application framework class, which
                            // is flagged and cut from the line, or a qualified form name. For a
                            // form name, the last segment becomes StartupObjectName while the line
                            // keeps the full value; 'WindowsApp.Form1' gives 'Form1'.
                            if (_g558.ContainsIgnoreCase(val, "My.MyApplication") || _g558.ContainsIgnoreCase(val, "My.Application"))
                            {
                                UsesMyApplicationStartup = true;
                                line = line.Remove(valueCharIndex, val.Length);
                            }
                            else
                            {
                                int lastDotIndex = val.LastIndexOf('.');
                                StartupObjectName = val.Substring(lastDotIndex + 1);
                            }
                        }
                        else if (_g558.Copyright_LorriVik_g561(val, "Sub Main"))
                        {
                            // Sub Main is cut from the line and recorded, so the later Main check
                            // marks Main as handled instead of leaving a Main to be generated.
                            StartupIsSubMain = true;
                            line = line.Remove(valueCharIndex, val.Length);
                        }
                        else
                        {
                            // An undotted value is taken as the form's class name as written and
                            // stays in the line.
                            StartupObjectName = val;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds myType as the last semicolon-separated entry. For example, 'DEBUG;TRACE' with
        /// myType 'Windows' becomes 'DEBUG;TRACE;Windows', and an empty value becomes just
        /// 'Windows'. An empty myType leaves value as it is.
        /// </summary>
        private void AppendMyType(ref string value)
        {
            if (myType.Length > 0)
            {
                if (value.Length == 0)
                {
                    value = myType;
                }
                else
                {
                    value += ";";
                    value += myType;
                }
            }
        }

        /// <summary>
        /// Static imports are stored with a 'static ' prefix, so _g2797 later writes them as 'using
        /// static X;'. Empty or unregistered names are ignored, and repeated namespaces are added
        /// again.
        /// </summary>
        public void _g2782(string namespaceName, string variableName, bool isStatic)
        {
            if (variableName.Length > 0 && variables.ContainsKey(variableName))
            {
                if (isStatic)
                {
                    variables[variableName].Namespaces.Add("static " + namespaceName);
                }
                else
                {
                    variables[variableName].Namespaces.Add(namespaceName);
                }
            }
        }

        /// <summary>
        /// Clears every field listed above plus the base class's state through base.Reset. Without
        /// this, imports, variables, XAML classes and startup flags from one conversion would carry
        /// into the next on the shared instance.
        /// </summary>
        public override void Reset()
        {
            namespaceImports.Clear();
            myType = "";
            IsFlagged = false;
            FoundProjectFileTypes.Clear();
            StartupObjectName = "";
            UsesMyApplicationStartup = false;
            StartupIsSubMain = false;
            MainMethodHandled = false;
            microsoftCSharpReferenceRequired = false;
            IsProjectConversion = false;
            necessaryResources.Clear();
            variables.Clear();
            xamlClasses.Clear();
            projectImports.Clear();
            ProjectFileIncludes.Clear();
            _g2768 = "";
            _g3264.resetOptions();
            base.Reset();
        }

        public void _g2783()
        {
            IsFlagged = true;
        }

        public void AddProjectFileType(ProjectFileTypes fileType)
        {
            FoundProjectFileTypes.Add(fileType);
        }

        /// <summary>
        /// Returns the field itself, not a copy, so readers see imports added later.
        /// </summary>
        public IReadOnlyList<string> ProjectImports {get {return projectImports;}}

        /// <summary>
        /// Writes each project-level import as a VB Imports line when code does not already contain
        /// that line. The blank line before the first written import appears once across calls that
        /// share importsAdded. The former-project-imports comment is written once per call, ahead
        /// of the first written import that fails the _g558._g565 test against
        /// Microsoft.VisualBasic.
        /// </summary>
        public void Copyright_LorriVik_g2786(string code, StringBuilder importsBuilder, bool addLineBreak, ref bool importsAdded)
        {
            if (projectImports.Count > 0)
            {
                bool commentAdded = false;
                foreach (string importedNamespace in projectImports)
                {
                    string importCode = "Imports " + importedNamespace;
                    // Appending '\r' makes the search match a whole line, so 'Imports System' does
                    // not count as present merely because 'Imports System.Linq' is.
                    if (_g558._g569(code, importCode + "\r") == -1)
                    {
                        if (importsAdded == false)
                        {
                            if (addLineBreak)
                            {
                                importsBuilder.Append("\r\n");
                            }
                        }
                        if (commentAdded == false && !_g558._g565(importedNamespace, "Microsoft.VisualBasic"))
                        {
                            Copyright_LorriVik_g886._g909(importsBuilder, _g367.FormerlyVBProjectLevelImports);
                            commentAdded = true;
                        }
                        importsBuilder.Append("\r\n" + importCode);
                        importsAdded = true;
                    }
                }
            }
        }

        public void AddNamespaceImport(string namespaceName)
        {
            // A linear Contains keeps the list unique and in first-seen order.
            if (namespaceImports.Contains(namespaceName) == false)
            {
                namespaceImports.Add(namespaceName);
            }
        }

        public void AddDefaultNamespaceImports()
        {
            // Defaults that are already present are skipped by AddNamespaceImport, so this can
            // follow other additions.
            foreach (string namespaceImport in ProjectConversions.DefaultNamespaces)
            {
                AddNamespaceImport(namespaceImport);
            }
        }

        public void ReadMyType(string projectText)
        {
            // Takes the trimmed text of the first MyType element; for example,
            // '<MyType>WindowsForms</MyType>' gives 'WindowsForms'. If there is no element or no
            // closing tag after it, myType keeps its previous value.
            int startTagCharIndex = _g558._g569(projectText, "<MyType>");
            if (startTagCharIndex > -1)
            {
                int valueCharIndex = startTagCharIndex + 8/*<MyType>.Length*/;
                int endTagCharIndex = _g558._g569(projectText, "</MyType>", valueCharIndex);
                if (endTagCharIndex > -1)
                {
                    myType = projectText.Substring(valueCharIndex, endTagCharIndex - valueCharIndex).Trim();
                }
            }
        }

        /// <summary>
        /// Whole-text passes run first because they search across property groups. Each line is
        /// then trimmed at the end and either dropped with continue, rewritten, or passed through,
        /// and the kept lines are rejoined with CRLF. Afterwards, SDK-style or .NET Core projects
        /// get a default root namespace if none was found, plus the default imports for their
        /// project kind.
        /// </summary>
        public void ConvertProjectFile(string defaultRootNamespace, ref string projectText, bool convertReferences, List<string> references, List<string> convertedReferences)
        {
            bool rootNamespaceFound = false;
            bool addAssemblyForMicrosoftVisualBasic = false;
            bool firstReferenceInclude = true;
            bool addDefaultAppDesignerFolderIfNoneFound = false;
            IsProjectConversion = true;
            // CollectNecessaryResources sees the text before any rewrite. The three passes that
            // follow each search the current text, so each one sees what the earlier ones inserted
            // into property groups.
            CollectNecessaryResources(projectText);
            ConvertDefineConstants(ref projectText);
            ConvertIntegerChecks(ref projectText);
            AddWarningLevel(ref projectText);
            StringBuilder returnString = new StringBuilder();
            // The RootNamespace and StartupObject joins modify lines in place, blanking the lines
            // they consume, so later iterations see those lines as empty.
            List<string> lines = _g1575._g1590(projectText);
            for (int i = 0; i < lines.Count; i++)
            {
                string newLine = lines[i].TrimEnd();
                // The catch block writes back this copy, so a line whose conversion throws is kept
                // as read, apart from the trailing whitespace already trimmed.
                string originalNewLine = newLine;
                try
                {
                    // My Project designer items for resources, settings and application are
                    // dropped from the compile items, and both path separators are matched.
                    // Resources and settings designers are recorded in FoundProjectFileTypes,
                    // while Application.Designer.vb is dropped without being recorded.
                    if (_g558._g565(newLine.TrimStart(), "<Compile Include"))
                    {
                        if (_g558._g570(newLine, "My Project\\Resources.Designer.vb") > -1 || _g558._g570(newLine, "My Project/Resources.Designer.vb") > -1)
                        {
                            // If the item does not close with '/>' on this line, i jumps to the
                            // line holding </Compile>, so the loop resumes after the item's child
                            // lines. If no such line follows, i stays put and only this line is
                            // dropped.
                            if (_g558._g568(newLine, "/>") == false)
                            {
                                for (int j = i + 1; j < lines.Count; j++)
                                {//Skip the next lines until the closing tag.
                                    if (_g558._g565(lines[j].Trim(), "</Compile>"))
                                    {
                                        i = j;
                                        break;
                                    }
                                }
                            }
                            AddProjectFileType(ProjectFileTypes.ResourcesDesigner);
                            continue;
                        }
                        else if (_g558._g570(newLine, "My Project\\Settings.Designer.vb") > -1 || _g558._g570(newLine, "My Project/Settings.Designer.vb") > -1)
                        {
                            if (_g558._g568(newLine, "/>") == false)
                            {
                                for (int j = i + 1; j < lines.Count; j++)
                                {//Skip the next lines until the closing tag.
                                    if (_g558._g565(lines[j].Trim(), "</Compile>"))
                                    {
                                        i = j;
                                        break;
                                    }
                                }
                            }
                            AddProjectFileType(ProjectFileTypes.SettingsDesigner);
                            continue;
                        }
                        else if (_g558._g570(newLine, "My Project\\Application.Designer.vb") > -1 || _g558._g570(newLine, "My Project/Application.Designer.vb") > -1)
                        {
                            if (_g558._g568(newLine, "/>") == false)
                            {
                                for (int j = i + 1; j < lines.Count; j++)
                                {//Skip the next lines until the closing tag.
                                    if (_g558._g565(lines[j].Trim(), "</Compile>"))
                                    {
                                        i = j;
                                        break;
                                    }
                                }
                            }
                            continue;
                        }
                    }
                    else if (_g558._g565(newLine.TrimStart(), "<None Include"))
                    {
                        // The Application.myapp item is dropped the same way, through its </None>
                        // line.
                        if (_g558._g570(newLine, "My Project\\Application.myapp") > -1 || _g558._g570(newLine, "My Project/Application.myapp") > -1)
                        {
                            if (_g558._g568(newLine, "/>") == false)
                            {
                                for (int j = i + 1; j < lines.Count; j++)
                                {//Skip the next lines until the closing tag.
                                    if (_g558._g565(lines[j].Trim(), "</None>"))
                                    {
                                        i = j;
                                        break;
                                    }
                                }
                            }
                            continue;
                        }
                    }

                    // This pairs with the joining done for RootNamespace and StartupObject below,
                    // which pulls a closing tag up to two lines down onto the opening line.
                    if (_g558._g565(newLine.TrimStart(), "</RootNamespace>"))
                    {//Remove the separate closing RootNamespace tag.
                        continue;
                    }

                    if (_g558._g565(newLine.TrimStart(), "</StartupObject>"))
                    {//Remove the separate closing StartupObject tag.
                        continue;
                    }
                    
                    newLine = newLine.Replace("VbMyResourcesResXFileCodeGenerator", "ResXFileCodeGenerator");
                    // The CustomToolNamespace checks use this trimmed, _g562-processed copy, while
                    // later steps keep working on newLine. Items that point resources at the My or
                    // My.Resources namespace are dropped, in both the element form and the
                    // attribute-like form.
                    string trimmed = _g558._g562(newLine).Trim();
                    //Remove the My.Resources custom namespace.
                    if (_g558.Copyright_LorriVik_g561(trimmed, "<CustomToolNamespace>My.Resources</CustomToolNamespace>") || _g558.Copyright_LorriVik_g561(trimmed, "<CustomToolNamespace=My.Resources/>") || _g558.Copyright_LorriVik_g561(trimmed, "<CustomToolNamespace>My</CustomToolNamespace>") || _g558.Copyright_LorriVik_g561(trimmed, "<CustomToolNamespace=My/>"))
                    {
                        continue;
                    }
                    // Lines that ProjectSettingFilter reports as removed settings are dropped
                    // before any other rewrite.
                    ProjectSettingFilter.FindRemovedSetting(newLine, out bool foundRemovedSetting);
                    if (foundRemovedSetting)
                    {
                        continue;
                    }


                    //Change LanguageTarget to Latest.
                    if (_g558._g565(newLine.TrimStart(), "<LangVersion>") && _g1575._g1592(newLine, newLine.Length - 1, "</LangVersion>", true, true))
                    {
                        // Only a line that is a complete LangVersion element is replaced. The
                        // helper's result from the start of the line is kept, and the value
                        // becomes latest.
                        newLine = _g1575.Copyright_LorriVik_g1586(newLine) + "<LangVersion>latest</LangVersion>";
                    }


                    // ConvertDefineConstants has already folded DefineDebug and DefineTrace into
                    // DefineConstants, so any line starting with these tags, opening or closing,
                    // is dropped.
                    if (_g558._g565(newLine.TrimStart(), "<DefineDebug>") || _g558._g565(newLine.TrimStart(), "</DefineDebug>") || _g558._g565(newLine.TrimStart(), "<DefineTrace>") || _g558._g565(newLine.TrimStart(), "</DefineTrace>"))
                    {
                        continue;
                    }

                    // Only lines that start with one of these tags are dropped; a closing tag
                    // standing on its own line is matched too.
                    if (_g558._g565(newLine.TrimStart(), "<NoWarn>") || _g558._g565(newLine.TrimStart(), "</NoWarn>") || _g558._g565(newLine.TrimStart(), "<WarningsAsErrors>") || _g558._g565(newLine.TrimStart(), "</WarningsAsErrors>"))
                    {
                        continue;
                    }

                    // RootNamespace gets the same join of up to two lines as StartupObject. A
                    // non-empty value becomes _g2768, and an empty one still counts as found, so
                    // the default root namespace is not applied after the loop.
                    int rootNamespaceCharIndex = _g558._g570(newLine, "<RootNamespace>", 0);
                    if (rootNamespaceCharIndex > -1)
                    {
                        int rootNamespaceEndTagCharIndex = _g558._g570(newLine, "</RootNamespace>", rootNamespaceCharIndex);
                        if (rootNamespaceEndTagCharIndex == -1)
                        {//The closing tag isn't on the same line.
                            if (i + 1 < lines.Count && _g558._g570(lines[i + 1], "</RootNamespace>") > -1)
                            {
                                newLine += lines[i + 1].Trim();
                                lines[i + 1] = "";
                                rootNamespaceEndTagCharIndex = _g558._g570(newLine, "</RootNamespace>", rootNamespaceCharIndex);
                            }
                            else if (i + 2 < lines.Count && _g558._g570(lines[i + 2], "</RootNamespace>") > -1)
                            {
                                newLine += lines[i + 1].Trim();
                                newLine += lines[i + 2].Trim();
                                lines[i + 1] = "";
                                lines[i + 2] = "";
                                rootNamespaceEndTagCharIndex = _g558._g570(newLine, "</RootNamespace>", rootNamespaceCharIndex);
                            }
                        }
                        if (rootNamespaceEndTagCharIndex > -1)
                        {
                            rootNamespaceFound = true;
                            int valueCharIndex = rootNamespaceCharIndex + 15/*<RootNamespace>.Length*/;
                            string rootNamespaceValue = newLine.Substring(valueCharIndex, rootNamespaceEndTagCharIndex - valueCharIndex).Trim();
                            if (rootNamespaceValue.Length > 0)
                            {
                                _g2768 = rootNamespaceValue;
                            }
                            // Consumed on this same iteration further down, so any
                            // AppDesignerFolder line is written just before this RootNamespace
                            // line.
                            addDefaultAppDesignerFolderIfNoneFound = true;
                        }
                    }

                    if (_g558._g565(newLine.TrimStart(), "<ProjectTypeGuids>"))
                    {
                        _g1878.ConvertProjectTypeGuids(ref newLine);
                    }

                    // The startup value is read only for Windows Forms projects; for other kinds
                    // the element goes through the general replacements only.
                    if (IsWinForms)
                    {
                        ConvertStartupObject(ref newLine, lines, i);
                    }

                    //Collect the project-level imports.
                    int importCharIndex = _g558._g570(newLine, "<Import Include", 0);
                    if (importCharIndex > -1)
                    {
                        // The value is recorded even when the line is later dropped, which keeps
                        // it available to the project import writer. The test above accepts Import
                        // Include anywhere in the line, but the handling below applies only to
                        // lines that start with it.
                        string importValue = GetAttributeValue(newLine, "<Import Include", importCharIndex);
                        if (importValue.Length > 0)
                        {
                            projectImports.Add(importValue);
                        }
                        // An import element that ends on this line is either dropped or, for
                        // SDK-style projects with the project-file include option, rewritten as a
                        // Using item. An element that continues onto later lines passes through.
                        if (_g558._g565(newLine.TrimStart(), "<Import Include"))
                        {
                            bool doNotShow;
                            int endTagCharIndex = _g558._g569(newLine, "/>");
                            // The first check means the line ends right after '/>'. For example,
                            // '<Import Include="System" />' is 27 characters long with '/>' at 25,
                            // and 25 + 1 equals 27 - 1.
                            if (endTagCharIndex > -1 && endTagCharIndex + 1 == newLine.Length - 1)
                            {
                                doNotShow = true;
                            }
                            else if (_g558._g568(newLine, "</Import>"))
                            {
                                doNotShow = true;
                            }
                            else
                            {
                                doNotShow = false;
                            }
                            if (doNotShow)
                            {
                                if (IsSdkStyle && Options.Copyright_LorriVik_g2561.FilesWithImportsOutput == ProjectLevelImportsConversion.ProjectFileUsingIncludes)
                                {
                                    string alias;
                                    string value;
                                    // A value of the form 'Alias = Namespace' splits at the first
                                    // '=': 'WF = System.Windows.Forms' gives alias 'WF' and value
                                    // 'System.Windows.Forms', and the alias becomes an Alias
                                    // attribute.
                                    int equalsIndex = importValue.IndexOf('=');
                                    if (equalsIndex > -1)
                                    {
                                        alias = importValue.Substring(0, equalsIndex).Trim();
                                        value = importValue.Substring(equalsIndex + 1).Trim();
                                    }
                                    else
                                    {
                                        alias = "";
                                        value = importValue;
                                    }
                                    // My.Resources in the value becomes Properties.Resources, in
                                    // line with the My Project to Properties path rewriting below.
                                    if (_g558.ContainsIgnoreCase(value, "My.Resources"))
                                    {
                                        value = _g1575._g1608(value, "My.Resources", "Properties.Resources", true, true);
                                    }
                                    newLine = _g1575.Copyright_LorriVik_g1586(newLine) + "<Using Include=\"" + value + "\"" + (alias.Length > 0 ? " Alias=\"" + alias + "\"" : "") + " />";
                                    // The raw value, alias included, is stored here, not the
                                    // rewritten one.
                                    ProjectFileIncludes.Add(importValue);
                                }
                                else
                                {
                                    // The element line is dropped, but its value is still in
                                    // projectImports.
                                    continue;
                                }
                            }
                        }
                    }
                    else if (firstReferenceInclude && _g558._g570(newLine, "<Reference Include", 0) > -1)
                    {
                        // Only the first Reference line is considered, and only when no Import
                        // Include appears on that line. The Microsoft.VisualBasic reference is
                        // wanted there when IncludeVBProjectReference is on and the project is not
                        // .NET Core.
                        firstReferenceInclude = false;
                        addAssemblyForMicrosoftVisualBasic = Options.Copyright_LorriVik_g2561.IncludeVBProjectReference && IsDotNetCore == false;
                    }

                    // .VisualBasic. and VisualBasic.Targets become CSharp in two casings, then
                    // Compatibility and PowerPacks are switched back. For example,
                    // Microsoft.VisualBasic.Compatibility first becomes
                    // Microsoft.CSharp.Compatibility and is then restored.
                    newLine = newLine.Replace(".VisualBasic.", ".CSharp.");
                    newLine = newLine.Replace(".VISUALBASIC.", ".CSharp.");
                    newLine = newLine.Replace("VisualBasic.Targets", "CSharp.Targets");
                    newLine = newLine.Replace("VISUALBASIC.Targets", "CSharp.Targets");
                    newLine = newLine.Replace("Microsoft.CSharp.Compatibility", "Microsoft.VisualBasic.Compatibility");
                    newLine = newLine.Replace("Microsoft.CSharp.PowerPacks", "Microsoft.VisualBasic.PowerPacks");
                    // My Project paths in element text (after '>') or in attribute values (after a
                    // quote) become Properties paths, with either separator.
                    newLine = newLine.Replace(">My Project\\", ">Properties\\");
                    newLine = newLine.Replace(">My Project/", ">Properties/");
                    newLine = newLine.Replace("\"My Project\\", "\"Properties\\");
                    newLine = newLine.Replace("\"My Project/", "\"Properties/");

                    // This matches the Application.xaml to App.xaml rename that ConvertXaml
                    // applies to the file itself.
                    if (IsWpf)
                    {
                        //WPF: Application.xaml becomes App.xaml.
                        newLine = newLine.Replace("\"Application.xaml", "\"App.xaml");
                        newLine = newLine.Replace("\"Application.xaml.vb", "\"App.xaml.cs");
                        newLine = newLine.Replace("\"Application.xaml.VB", "\"App.xaml.cs");
                        newLine = newLine.Replace(">Application.xaml", ">App.xaml");
                        newLine = newLine.Replace("> Application.xaml", ">App.xaml");
                    }

                    if (convertReferences)
                    {
                        ProjectConversions.ConvertReferences(defaultRootNamespace, ref newLine, references, Options.Copyright_LorriVik_g2561.ReferenceConversion, convertedReferences);
                    }

                    // Each occurrence of LanguageNames.VB becomes LanguageNames.CSharp when it
                    // ends the line, or when the next character is not '-', '.', a digit or a
                    // character accepted by _g798._g799. The search restarts one past the match,
                    // on the updated line.
                    int vbCharIndex = -1;
                    while ((vbCharIndex = _g558._g570(newLine, LanguageNames.VB, vbCharIndex + 1)) > -1)
                    {
                        int VBNameLength = LanguageNames.VB.Length;
                        if (newLine.Length <= vbCharIndex + VBNameLength || (newLine[vbCharIndex + VBNameLength] != '-' && newLine[vbCharIndex + VBNameLength] != '.' && !_g798._g799(newLine[vbCharIndex + VBNameLength]) && !char.IsDigit(newLine[vbCharIndex + VBNameLength])))
                        {
                            newLine = _g558._g563(newLine, vbCharIndex, VBNameLength, LanguageNames.CSharp);
                        }
                    }

                    // Inserted once, just before the first Reference line, unless projectText
                    // already has the reference in any of four spacing and closing variants.
                    if (addAssemblyForMicrosoftVisualBasic)
                    {
                        addAssemblyForMicrosoftVisualBasic = false;
                        if (_g558._g570(projectText, "<Reference Include=\"Microsoft.VisualBasic\" />", 0) == -1 && _g558._g570(projectText, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace("<Reference Include=", "<Reference Include = "), 0) == -1 && _g558._g570(projectText, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace(" />", ">"), 0) == -1 && _g558._g570(projectText, "<Reference Include=\"Microsoft.VisualBasic\" />".Replace(" />", "/>"), 0) == -1)
                        {//The required reference was not already there.
                            returnString.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(newLine) + "<Reference Include=\"Microsoft.VisualBasic\" />");
                        }
                    }

                    // Set on this same iteration by the RootNamespace step. The line is skipped
                    // when projectText already holds AppDesignerFolder Properties in element or
                    // attribute-like form.
                    if (addDefaultAppDesignerFolderIfNoneFound)
                    {//Add "<AppDesignerFolder>Properties</AppDesignerFolder>" in case it's needed for Resources purposes.
                        addDefaultAppDesignerFolderIfNoneFound = false;
                        if (_g558._g570(projectText, "<AppDesignerFolder>Properties</AppDesignerFolder>", 0) == -1 && _g558._g570(projectText, "<AppDesignerFolder=Properties/>", 0) == -1)
                        {//The AppDesignerFolder was not already there.
                            returnString.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(newLine) + "<AppDesignerFolder>Properties</AppDesignerFolder>");
                        }
                    }

                    // The line at index 0 gets no leading CRLF, so the output starts where the
                    // input did; later lines, including inserted ones, are preceded by CRLF.
                    if (i == 0)
                    {
                        returnString.Append(newLine);
                    }
                    else
                    {
                        returnString.Append("\r\n" + newLine);
                    }
                }
                catch (Exception)
                {
                    // A failed step falls back to the line as read. Lines already blanked in lines
                    // and any line appended before the throw stay as they are.
                    returnString.Append("\r\n" + originalNewLine);
                }
            }
            projectText = returnString.ToString();

            // Only SDK-style or .NET Core projects get these defaults: a root namespace when none
            // was found, the common imports without Microsoft.VisualBasic, and then the WinForms,
            // WPF or console set, checked in that order.
            if (IsSdkStyle || IsDotNetCore)
            {
                if (rootNamespaceFound == false)
                {//No RootNamespace was found in the VB.
                    _g2768 = defaultRootNamespace;
                }

                foreach (string importedNamespace in ProjectConversions.CommonImports)
                {
                    if (importedNamespace != "Microsoft.VisualBasic")
                    {
                        projectImports.Add(importedNamespace);
                    }
                }
                if (IsWinForms)
                {
                    foreach (string importedNamespace in ProjectConversions.WinFormsImports)
                    {
                        projectImports.Add(importedNamespace);
                    }
                }
                else if (IsWpf)
                {
                    foreach (string importedNamespace in ProjectConversions.WpfImports)
                    {
                        projectImports.Add(importedNamespace);
                    }
                }
                else if (IsConsole)
                {
                    foreach (string importedNamespace in ProjectConversions.ConsoleImports)
                    {
                        projectImports.Add(importedNamespace);
                    }
                }
            }
        }

        /// <summary>
        /// Writes namespaceImports as Imports lines, skipping names that are also in projectImports
        /// and lines already present in code. It shares importsAdded with the project import
        /// writer, so the leading blank line appears only once across both.
        /// </summary>
        public void Copyright_LorriVik_g2791(string code, StringBuilder importsBuilder, bool addLineBreak, ref bool importsAdded)
        {
            foreach (string importedNamespace in namespaceImports)
            {
                if (projectImports.Contains(importedNamespace) == false)
                {
                    string importCode = "Imports " + importedNamespace;
                    if (_g558._g569(code, importCode + "\r") == -1)
                    {
                        if (importsAdded == false)
                        {
                            if (addLineBreak)
                            {
                                importsBuilder.Append("\r\n");
                            }
                        }
                        importsBuilder.Append("\r\n" + importCode);
                        importsAdded = true;
                    }
                }
            }
        }

        public void _g2792(string fileName)
        {
            // The variable name is taken from _g2744._g2018._g523 and not passed in. _g2797 later
            // uses the stored file names to pair variables from the same file.
            string variableName = _g2744._g2018._g523;
            if (variableName.Length > 0 && variables.ContainsKey(variableName))
            {
                variables[variableName].SetFileName(fileName);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Outer double or single quotes are stripped and the list splits on commas. For example,
        /// '_MyType="Windows",MyFlag=True' with debug and trace on gives 'Windows' and 'MyFlag',
        /// then 'TRACE;DEBUG;Windows;MyFlag', with myType appended last.
        /// </summary>
        private string GetDefineConstants(string constants, bool debugEnabled, bool traceEnabled)
        {
            string value = "";
            if (constants.Length > 0)
            {
                if (constants.StartsWith('\"'))
                {//Remove quotes.
                    constants = constants.Substring(1);
                    if (constants.EndsWith('\"'))
                    {
                        constants = constants.Substring(0, constants.Length - 1);
                    }
                }
                if (constants.StartsWith('\''))
                {//Remove quotes.
                    constants = constants.Substring(1);
                    if (constants.EndsWith('\''))
                    {
                        constants = constants.Substring(0, constants.Length - 1);
                    }
                }
                List<string> items = _g1575.Copyright_LorriVik_g1611(constants, ',');
                for (int i = 0; i < items.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(items[i]))
                    {
                        continue;
                    }

                    if (i > 0)
                    {
                        value += ";";
                    }

                    string trimmed = _g558._g562(items[i]);
                    // After the =True and ="True" removals, a plain flag has no '='. Of the items
                    // that still contain '=', only those passing the _MyType=" check add anything.
                    trimmed = _g1575._g1608(trimmed, "=True", "", true, true);
                    trimmed = _g1575._g1608(trimmed, "=\"True\"", "", true, true);
                    if (trimmed.IndexOf('=') > -1)
                    {
                        if (_g558.Copyright_LorriVik_g566(trimmed, "_MyType=\""))//_MyType="Windows"
                        {
                            // The text between the first double quote and the closing quote found
                            // by the _g1575 helper is copied, so _MyType="Windows" contributes
                            // Windows.
                            int _MyTypeEquals = trimmed.IndexOf('\"');
                            int endQuote = _g1575.Copyright_LorriVik_g1606(trimmed, _MyTypeEquals);
                            string insertValue = trimmed.Substring(_MyTypeEquals + 1, endQuote - _MyTypeEquals - 1);
                            value += insertValue;
                        }
                    }
                    else
                    {
                        value += trimmed;
                    }
                }
            }

            // TRACE is prefixed after DEBUG, so with both enabled the value starts with
            // 'TRACE;DEBUG;'.
            if (debugEnabled)
            {//Debugging enabled.
                if (value.Length == 0)
                {
                    value = "DEBUG";
                }
                else
                {
                    value = "DEBUG;" + value;
                }
            }
            if (traceEnabled)
            {//Tracing enabled.
                if (value.Length == 0)
                {
                    value = "TRACE";
                }
                else
                {
                    value = "TRACE;" + value;
                }
            }

            AppendMyType(ref value);
            return value;
        }

        private void ConvertDefineConstants(ref string projectText)
        {
            // Normalising the space after the opening tag lets the '<DefineDebug>true' and
            // '<DefineTrace>true' searches below match both spellings.
            projectText = projectText.Replace("<DefineDebug> true", "<DefineDebug>true");
            projectText = projectText.Replace("<DefineTrace> true", "<DefineTrace>true");

            int propertyGroupCharIndex = -1;
            //Loop through each conditional property group looking for debug or trace settings.
            while ((propertyGroupCharIndex = _g558._g570(projectText, "<PropertyGroup Condition", propertyGroupCharIndex + 1)) > -1)
            {
                // Each search starts at the group's start. Hits past its closing tag belong to
                // later groups and are discarded, so each group sees only its own settings. A
                // group without a closing tag ends the whole pass.
                int endTagCharIndex = _g558._g570(projectText, "</PropertyGroup>", propertyGroupCharIndex);
                if (endTagCharIndex == -1)
                {
                    return;
                }

                int debugCharIndex = _g558._g570(projectText, "<DefineDebug>true", propertyGroupCharIndex);
                if (debugCharIndex > endTagCharIndex)
                {//<DefineDebug> was found in another property group, not this one.
                    debugCharIndex = -1;
                }
                int traceCharIndex = _g558._g570(projectText, "<DefineTrace>true", propertyGroupCharIndex);
                if (traceCharIndex > endTagCharIndex)
                {//<DefineTrace> was found in another property group, not this one.
                    traceCharIndex = -1;
                }

                // This index is not bounded here; the check against endTagCharIndex below decides
                // whether the group has its own DefineConstants element.
                int defineConstantsCharIndex = _g558._g570(projectText, "<DefineConstants>", propertyGroupCharIndex);

                if (debugCharIndex > -1 || traceCharIndex > -1 || myType.Length > 0)
                {
                    if (defineConstantsCharIndex > -1 && defineConstantsCharIndex < endTagCharIndex)
                    {//<DefineConstants> was found in the property group - modify it.
                        // The index points at the last value character, hence the '1 +' in the
                        // count. For '<DefineConstants>A</DefineConstants>' starting at 0, the
                        // value index is 17, this index is 17 and the count is 1.
                        int defineConstantsEndTagCharIndex = _g558._g570(projectText, "</DefineConstants>", defineConstantsCharIndex) - 1;
                        if (defineConstantsEndTagCharIndex > -1)
                        {//Found the </DefineConstants> tag.
                            int valueCharIndex = defineConstantsCharIndex + 17/*<DefineConstants>.Length*/;
                            int charRemoveCount = 1 + defineConstantsEndTagCharIndex - valueCharIndex;
                            string value = projectText.Substring(valueCharIndex, charRemoveCount).Trim();
                            string appendValue = GetDefineConstants(value, (debugCharIndex > -1), (traceCharIndex > -1));
                            projectText = _g558._g563(projectText, valueCharIndex, charRemoveCount, appendValue);
                        }
                    }
                    else
                    {//<DefineConstants> was not found in the property group - insert it.
                        // The new element goes directly before DefineDebug, or before DefineTrace
                        // when there is no DefineDebug. A group selected only because myType is
                        // set gets no insertion.
                        string valueTags = "<DefineConstants>" + GetDefineConstants("", (debugCharIndex > -1), (traceCharIndex > -1)) + "</DefineConstants>";
                        if (debugCharIndex > -1)
                        {//The tag <DefineDebug>true</DefineDebug> is located before any </PropertyGroup>.
                            projectText = projectText.Insert(debugCharIndex, valueTags + "\r\n");
                        }
                        else if (traceCharIndex > -1)
                        {//The tag <DefineTrace>true</DefineTrace> is located before any </PropertyGroup>.
                            projectText = projectText.Insert(traceCharIndex, valueTags + "\r\n");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces VB RemoveIntegerChecks with CheckForOverflowUnderflow in conditional groups and
        /// in the first group without attributes. RemoveIntegerChecks true gives false; otherwise
        /// ReproduceProjectIntegerOverflowSetting chooses true or false. Conditional groups without
        /// the element get one inserted before their closing tag.
        /// </summary>
        private void ConvertIntegerChecks(ref string projectText)
        {
            bool conditionalPropertyGroupFound = false;
            bool plainPropertyGroupFound = false;
            int propertyGroupCharIndex = -1;
            //Loop through each property group converting its integer checks setting.
            while ((propertyGroupCharIndex = _g558._g570(projectText, "<PropertyGroup", propertyGroupCharIndex + 1)) > -1)
            {
                // Skipping the 14 characters of '<PropertyGroup' lands on the character that tells
                // a bare group from one with attributes. Groups whose attributes include no
                // Condition are passed over.
                int attributesCharIndex = propertyGroupCharIndex + 14/*<PropertyGroup.Length*/;
                bool noAttributes = projectText[attributesCharIndex] == '>';
                bool hasCondition = !noAttributes && _g1575.Copyright_LorriVik_g1591(projectText, attributesCharIndex, " Condition", false);

                if (hasCondition)
                {
                    conditionalPropertyGroupFound = true;
                }
                else if (noAttributes)
                {
                    if (plainPropertyGroupFound)
                    {//Only modify the first <PropertyGroup> without attributes.
                        continue;
                    }
                    plainPropertyGroupFound = true;
                }

                if (noAttributes || hasCondition)
                {
                    int endTagCharIndex = _g558._g570(projectText, "</PropertyGroup>", propertyGroupCharIndex);
                    if (endTagCharIndex == -1)
                    {
                        return;
                    }

                    bool vbRemoveIntegerChecksIsTrue = false;
                    int removeIntegerChecksCharIndex = _g558._g570(projectText, "<RemoveIntegerChecks>", propertyGroupCharIndex);
                    int removeIntegerChecksEndCharIndex = -1;
                    if (removeIntegerChecksCharIndex > -1)
                    {
                        // A RemoveIntegerChecks found after this group's end belongs to another
                        // group and is ignored. One whose closing tag is absent or lies past the
                        // group's end stops the whole pass.
                        if (removeIntegerChecksCharIndex > endTagCharIndex)
                        {//<RemoveIntegerChecks> was found in another property group, not this one.
                            removeIntegerChecksCharIndex = -1;
                        }
                        else
                        {
                            removeIntegerChecksEndCharIndex = _g558._g570(projectText, "</RemoveIntegerChecks>", removeIntegerChecksCharIndex);
                            if (removeIntegerChecksEndCharIndex > -1 && removeIntegerChecksEndCharIndex < endTagCharIndex)
                            {
                                int removeIntegerChecksValueCharIndex = removeIntegerChecksCharIndex + 21/*<RemoveIntegerChecks>.Length*/;
                                // Only the exact trimmed text 'true' counts, so 'True' or 'false'
                                // lead to the option-driven value.
                                if (projectText.Substring(removeIntegerChecksValueCharIndex, removeIntegerChecksEndCharIndex - removeIntegerChecksValueCharIndex).Trim() == "true")
                                {
                                    vbRemoveIntegerChecksIsTrue = true;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    string newCheckedSetting;
                    if (vbRemoveIntegerChecksIsTrue || Options.Copyright_LorriVik_g2561.ReproduceProjectIntegerOverflowSetting == false)
                    {
                        newCheckedSetting = "<CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>";
                    }
                    else
                    {
                        newCheckedSetting = "<CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>";
                    }

                    if (removeIntegerChecksCharIndex > -1)
                    {
                        // The replaced span runs from the opening tag through the '>' of the
                        // closing tag, so the whole element is swapped in one step.
                        int cutOffIndex = projectText.IndexOf('>', removeIntegerChecksEndCharIndex);
                        projectText = _g558._g563(projectText, removeIntegerChecksCharIndex, 1 + cutOffIndex - removeIntegerChecksCharIndex, newCheckedSetting);
                    }
                    else if (hasCondition)
                    {//No <RemoveIntegerChecks> was found, so insert the appropriate setting for <CheckForOverflowUnderflow>.
                        // Inserting shifts the text after the group's closing tag, but the next
                        // search starts one past this group's start, which comes before the
                        // insertion point.
                        projectText = projectText.Insert(endTagCharIndex, "  " + newCheckedSetting + "\r\n  ");
                    }
                }
            }
            if (conditionalPropertyGroupFound == false)
            {
                // Reached only when no conditional group exists. The first bare group gets the
                // option's value unless CheckForOverflowUnderflow already appears before its
                // closing tag, as it does when the loop replaced a RemoveIntegerChecks element
                // there.
                int onlyPropertyGroupCharIndex = _g558._g570(projectText, "<PropertyGroup>", 0);
                if (onlyPropertyGroupCharIndex > -1)
                {
                    int endTagCharIndex = _g558._g570(projectText, "</PropertyGroup>", onlyPropertyGroupCharIndex);
                    if (endTagCharIndex == -1)
                    {
                        return;
                    }

                    int checkForSetting = _g558._g570(projectText, "CheckForOverflowUnderflow", onlyPropertyGroupCharIndex);
                    if (checkForSetting == -1 || checkForSetting > endTagCharIndex)
                    {
                        if (Options.Copyright_LorriVik_g2561.ReproduceProjectIntegerOverflowSetting)
                        {
                            projectText = projectText.Insert(endTagCharIndex, "  <CheckForOverflowUnderflow>true</CheckForOverflowUnderflow>\r\n  ");
                        }
                        else
                        {
                            projectText = projectText.Insert(endTagCharIndex, "  <CheckForOverflowUnderflow>false</CheckForOverflowUnderflow>\r\n  ");
                        }
                    }
                }
            }
        }

        private void AddWarningLevel(ref string projectText)
        {
            // WarningLevel from the options goes before the closing tag of the first bare
            // PropertyGroup; a project without a bare group gets none.
            int onlyPropertyGroupCharIndex = _g558._g570(projectText, "<PropertyGroup>", 0);
            if (onlyPropertyGroupCharIndex > -1)
            {
                int endTagCharIndex = _g558._g570(projectText, "</PropertyGroup>", onlyPropertyGroupCharIndex);
                if (endTagCharIndex == -1)
                {
                    return;
                }

                projectText = projectText.Insert(endTagCharIndex, "  <WarningLevel>" + Options.Copyright_LorriVik_g2561.WarningLevel.ToString() + "</WarningLevel>\r\n  ");
            }
        }

        public void _g2797(string variableName, int insertIndex, ref string code)
        {
            // Looks for the first other registered variable, in dictionary enumeration order, with
            // the same file name, and stops there. For example, if this variable has System and
            // its partner has System and System.Drawing, only 'using System.Drawing;' is inserted.
            // Nothing is inserted when there is no partner, no new namespace or no code.
            if (variables.ContainsKey(variableName) && variables[variableName].HasFileName)
            {
                string namespaceString = "";
                string topLevelFilename = variables[variableName].FileName;
                foreach (string key in variables.Keys)
                {
                    if (key != variableName)
                    {
                        if (variables[key].HasFileName)
                        {
                            if (variables[key].FileName == topLevelFilename)
                            {//Within the same Form or UserControl, use the namespaces from the counterpart too.
                                foreach (string namespaceName in variables[key].Namespaces)
                                {
                                    if (variables[variableName].Namespaces.Contains(namespaceName) == false)
                                    {
                                        namespaceString += "using " + namespaceName + ";\r\n";
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
                if (namespaceString.Length > 0 && code.Length > 0)
                {
                    // At index 0 only a trailing blank line follows the using lines; elsewhere a
                    // leading CRLF separates them from the preceding code.
                    if (insertIndex == 0)
                    {
                        code = code.Insert(insertIndex, namespaceString + "\r\n");
                    }
                    else
                    {
                        code = code.Insert(insertIndex, "\r\n" + namespaceString + "\r\n");
                    }
                }
            }
        }

        public void AddXamlClass(string xamlText)
        {
            // Files without a class attribute or its closing quote are not recorded. A class name
            // that fails the check against _g2768 gets it as a prefix; for example, MainWindow
            // with root namespace MyApp becomes MyApp.MainWindow.
            int xClassCharIndex = _g558._g569(xamlText, ":Class=\"");
            if (xClassCharIndex > -1)
            {
                int xClassAttributeStartQuoteCharIndex = xamlText.IndexOf('\"', xClassCharIndex);
                int xClassAttributeEndQuoteCharIndex = xamlText.IndexOf('\"', xClassAttributeStartQuoteCharIndex + 1);
                if (xClassAttributeEndQuoteCharIndex > -1)
                {
                    string className = xamlText.Substring(xClassAttributeStartQuoteCharIndex + 1, xClassAttributeEndQuoteCharIndex - xClassAttributeStartQuoteCharIndex - 1);
                    if (_g2768.Length > 0 && _g558.Copyright_LorriVik_g566(className, _g2768) == false)
                    {
                        className = _g2768 + "." + className;
                    }
                    string classModifier = "";
                    int xClassModifierCharIndex = _g558._g569(xamlText, ":ClassModifier=\"");
                    // A ClassModifier attribute without its closing quote leaves the modifier
                    // empty, whereas a file with no ClassModifier attribute gets Public.
                    if (xClassModifierCharIndex > -1)
                    {
                        int xClassModifierAttributeStartQuoteCharIndex = xamlText.IndexOf('\"', xClassModifierCharIndex);
                        int xClassModifierAttributeEndQuoteCharIndex = xamlText.IndexOf('\"', xClassModifierAttributeStartQuoteCharIndex + 1);
                        if (xClassModifierAttributeEndQuoteCharIndex > -1)
                        {
                            classModifier = xamlText.Substring(xClassModifierAttributeStartQuoteCharIndex + 1, xClassModifierAttributeEndQuoteCharIndex - xClassModifierAttributeStartQuoteCharIndex - 1);
                        }
                    }
                    else
                    {
                        classModifier = "Public";
                    }
                    //Find the root XML tag.
                    int xmlRootTagCharIndex = -1;
                    // The root tag is the first '<' whose next character passes _g798._g799. If
                    // none is found the loop breaks and the class is not recorded.
                    int xmlTagCharIndex = -1;
                    while (xmlRootTagCharIndex == -1)
                    {
                        xmlTagCharIndex = xamlText.IndexOf('<', xmlTagCharIndex + 1);
                        if (xmlTagCharIndex == -1)
                        {
                            break;
                        }
                        if (xmlTagCharIndex + 1 < xamlText.Length && _g798._g799(xamlText[xmlTagCharIndex + 1]))
                        {
                            xmlRootTagCharIndex = xmlTagCharIndex;
                        }
                    }
                    if (xmlRootTagCharIndex > -1)
                    {
                        string derivedFrom;
                        // The tag name that _g798._g808 returns from just after '<' selects the
                        // base type. For WPF, Application and Window map directly to
                        // System.Windows types; other tags go through _g2017._g2018._g123. An
                        // empty name leaves the base type empty.
                        string xmlRootTag = _g798._g808(xamlText, xmlRootTagCharIndex + 1);
                        if (xmlRootTag.Length > 0)
                        {
                            if (IsWpf)
                            {//WPF
                                if (xmlRootTag == "Application")
                                {
                                    derivedFrom = "System.Windows.Application";
                                }
                                else if (xmlRootTag == "Window")
                                {
                                    derivedFrom = "System.Windows.Window";
                                }
                                else
                                {
                                    derivedFrom = _g2017._g2018._g123(xmlRootTag, 0);
                                }
                            }
                            else
                            {
                                derivedFrom = _g2017._g2018._g123(xmlRootTag, 0);
                            }
                        }
                        else
                        {
                            derivedFrom = "";
                        }
                        xamlClasses.Add(new FormInfo(className, classModifier, derivedFrom));
                    }
                }
            }
        }

        internal bool TryGetCodeBehindInfo(string name, out string classModifier, out string derivedFrom)
        {
            // Returns the first recorded class that FormInfo.TryGetClassInfo accepts for name;
            // with no match, both out values are empty strings.
            foreach (FormInfo info in xamlClasses)
            {
                if (info.TryGetClassInfo(name, out classModifier, out derivedFrom))
                {
                    return true;
                }
            }
            classModifier = "";
            derivedFrom = "";
            return false;
        }

        /// <summary>
        /// Modify the xaml and the XmlFilename since the preexisting Application.xaml must exist as App.xaml.
        /// </summary>
        /// <param name="xmlFileText"></param>
        /// <param name="xmlFilename"></param>
        /// <param name="projectText"></param>
        public void ConvertXaml(ref string xmlFileText, ref string xmlFilename, ref string projectText)
        {
            // When the file name passes the Application.xaml check it becomes App.xaml, and every
            // occurrence of the old name in projectText is replaced so the project points at the
            // new file.
            if (_g558.Copyright_LorriVik_g561(xmlFilename, "Application.xaml"))
            {
                string oldFilename = xmlFilename;
                xmlFilename = "App.xaml";
                projectText = projectText.Replace(oldFilename, xmlFilename);
            }

            StringBuilder returnString = new StringBuilder();

            List<string> lines = _g1575._g1590(xmlFileText);
            for (int i = 0; i < lines.Count; i++)
            {
                string newLine = lines[i];

                //Update x:Class with the root namespace.
                if (_g2768.Length > 0)
                {
                    // The check runs per line, so a line whose x:Class already starts with the
                    // root namespace is left alone; otherwise x:Class="MainWindow" with root
                    // namespace MyApp becomes x:Class="MyApp.MainWindow".
                    string xClassValueCheck = ":Class=\"" + _g2768 + ".";
                    if (_g558._g569(newLine, xClassValueCheck) == -1)
                    {
                        newLine = newLine.Replace(":Class=\"", xClassValueCheck);
                    }
                }

                //Get access modifiers correct.
                if (_g558._g569(newLine, "Modifier=") > -1)
                {
                    // Each replacement includes the closing quote, so Modifier="Protected" does
                    // not touch "Protected Friend", which has its own rules for both word orders.
                    newLine = newLine.Replace("Modifier=\"Public\"", "Modifier=\"public\"");
                    newLine = newLine.Replace("Modifier=\"Private\"", "Modifier=\"private\"");
                    newLine = newLine.Replace("Modifier=\"Friend\"", "Modifier=\"internal\"");
                    newLine = newLine.Replace("Modifier=\"Protected\"", "Modifier=\"protected\"");
                    newLine = newLine.Replace("Modifier=\"Protected Friend\"", "Modifier=\"protected internal\"");
                    newLine = newLine.Replace("Modifier=\"Friend Protected\"", "Modifier=\"protected internal\"");
                }

                if (returnString.Length == 0)
                {
                    returnString.Append(newLine);
                }
                else
                {
                    returnString.Append("\r\n" + newLine);
                }
            }

            xmlFileText = returnString.ToString();
        }

        /// <summary>
        /// Determines whether a Main method still needs to be generated for the startup form.
        /// </summary>
        public void Copyright_LorriVik_g2801()
        {
            // The check applies only to Windows Forms projects, and only until MainMethodHandled
            // is set. When StartupObjectName equals the name that _g2744._g2018 reports, _g1068 is
            // positive and _g1069 is not DotNetStructType, MainMethodHandled is set, and _g2802
            // then adds no Main.
            if (IsWinForms && MainMethodHandled == false)
            {
                if (StartupIsSubMain)
                {//A custom Main exists, and a newly generated Main method is unnecessary.
                    MainMethodHandled = true;
                    return;
                }

                if (StartupObjectName.Length > 0 && _g2744._g2018._g1068 > 0 && StartupObjectName == _g2744._g2018.Copyright_LorriVik_g1076() && _g2744._g2018._g1069 != Copyright_LorriVik_g336.DotNetStructType)
                {
                    MainMethodHandled = true;
                }
            }
        }

        /// <summary>
        /// Appends a Main method that starts the startup form if the original project did not provide one.
        /// </summary>
        public void _g2802(System.Text.StringBuilder builder, string indent)
        {
            // Appends Main under the same name match, provided no Main has been handled and _g523
            // neither contains '.Designer.' nor passes the ApplicationEvents.cs check. The body is
            // indented one _g1650._g1665 deeper than indent, and its statement one step more.
            // StartupObjectName 'Form1' gives 'Application.Run(new Form1());'.
            if (StartupObjectName.Length > 0
                && _g2744._g2018._g1068 > 0
                && StartupObjectName == _g2744._g2018.Copyright_LorriVik_g1076()
                && MainMethodHandled == false && _g558._g570(_g2744._g2018._g523, ".Designer.") == -1
                && !_g558.Copyright_LorriVik_g561(_g2744._g2018._g523, "ApplicationEvents.cs"))
            {
                indent += _g1650._g1665;
                string code = "\r\n\r\n"
                    + indent + "[STAThread]\r\n"
                    + indent + "static void Main()\r\n"
                    + indent + "{\r\n"
                    + indent + _g1650._g1665 + "Application.Run(new " + StartupObjectName + "());\r\n"
                    + indent + "}\r\n";
                builder.Append(code);
                // Clearing the name and setting the flag make this a one-time addition; a later
                // call fails the conditions above.
                StartupObjectName = "";
                MainMethodHandled = true;
            }
        }

        public void AddMicrosoftCSharpReference(ref string projectText)
        {//Check if a reference type was changed which requires new references added so it can compile right.
            // Runs only when _g2779 has set the flag and the project is neither SDK-style nor .NET
            // Core. The reference goes directly before the first line containing Reference
            // Include, using the helper's result from that line as its prefix.
            if (microsoftCSharpReferenceRequired && IsSdkStyle == false && IsDotNetCore == false)
            {
                bool addedReference = false;
                StringBuilder builder = new StringBuilder();

                List<string> lines = _g1575._g1590(projectText);
                for (int i = 0; i < lines.Count; i++)
                {
                    string newLine = lines[i].TrimEnd();

                    //Add the reference before the first Reference.
                    if (addedReference == false && _g558._g570(newLine, "<Reference Include", 0) > -1)
                    {
                        microsoftCSharpReferenceRequired = false;
                        builder.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(newLine) + "<Reference Include=\"Microsoft.CSharp\" />");
                        addedReference = true;
                    }

                    if (i == 0)
                    {
                        builder.Append(newLine);
                    }
                    else
                    {
                        builder.Append("\r\n" + newLine);
                    }
                }

                // The rebuilt text, with trailing whitespace trimmed from every line, replaces
                // projectText only when a reference was inserted; otherwise projectText stays as
                // it was and the flag stays set.
                if (addedReference)
                {
                    projectText = builder.ToString();
                }
            }
        }
        #endregion
    }
