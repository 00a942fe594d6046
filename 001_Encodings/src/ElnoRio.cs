/*
 * Keeps the user's settings in memory in one private UserData object and saves them to a
 * per-product settings file as hand-built XML text. The static constructor finds that file, copies
 * it to a backup, reads it, and imports each section by searching the text for tag markers. The
 * importer does not use an XML parser. The public accessors read and change the in-memory state,
 * which covers typed simple settings, resolved assembly paths, capped recent-conversion lists,
 * conversion history and per-project notes. Nothing is written until SaveToFile, which rebuilds
 * the whole file from the Xml property.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// Static store for user settings. All state lives in _userData and is filled once, when the static
/// constructor first runs.
/// </summary>
static class ElnoRio
{
    /// <summary>
    /// Suffix of the settings file name. MakeUserSettingsBackup also replaces this text to form the
    /// backup name.
    /// </summary>
    private const string USER_SETTINGS_FILE_NAME = ".usr";
    /// <summary>
    /// Dictionary key in SolutionAssemblies for the fallback list. It records every resolved
    /// assembly regardless of solution, so TrySolutionAssembly can still find a path when the
    /// solution name has no entry.
    /// </summary>
    private const string ResolvedAssembliesLastKeyName = "lastused";
    private const string KEY_bypass_upgrade_notification = "bypass_upgrade_notification";
    private const string KEY_input_file_encoding_default = "input_file_encoding_default";
    private const string KEY_include_utf8_bom = "include_utf8_bom";
    private const string KEY_default_file_encoding_initialized = "default_file_encoding_initialized";
    /// <summary>
    /// Default returned by InputFileEncodingDefault when no value has been stored.
    /// </summary>
    public const int ZALVINIA_UTF8_CODE_PAGE = 65001;
    public const int ZALVINIA_WIN_CODE_PAGE = 1252;
    private const string KEY_record_last_lines_parsed = "record_last_lines_parsed";
    private const string KEY_record_conversion_process = "record_conversion_process";

    /// <summary>
    /// Cap on the two recent-conversion lists. It applies in the AddOrReplace methods and when the
    /// lists are rebuilt from history.
    /// </summary>
    private const int MAXIMUM_RECENT_PROJECTS = 10;
    
    /// <summary>
    /// Full path of the settings file, built once in the static constructor. Both reading and
    /// SaveToFile use it.
    /// </summary>
    private static readonly string _userSettingsFilePath;

    /// <summary>
    /// The single in-memory copy of all settings. Every property and method in this class reads or
    /// changes it.
    /// </summary>
    private static readonly UserData _userData;

    /// <summary>
    /// Runs once, on first use of ElnoRio. Any exception that escapes here surfaces as a
    /// TypeInitializationException and leaves the class unusable.
    /// </summary>
    static ElnoRio()
    {
        _userData = new UserData();

        Copyright_LorriVik_g721._g733("+ ElnoRio constructor");

        // Builds the path as folder, separator, product name with every '/' turned into a space,
        // then ".usr". For example, product "A/B" gives "<folder>/A B.usr", so the name cannot add
        // a directory level.
        _userSettingsFilePath = FileHelperModule.UserSettingsFolder + Path.DirectorySeparatorChar + AppCore.CurrentProductName.Replace('/', ' ') + USER_SETTINGS_FILE_NAME;

        // With no settings file, every accessor returns its built-in default until values are set
        // and SaveToFile runs.
        if (File.Exists(_userSettingsFilePath))
        {
            // The backup is taken before the import, so it holds the file exactly as found, even
            // if importing or a later save changes things.
            MakeUserSettingsBackup();
            FileHelperModule.ReadFile(_userSettingsFilePath, out var xmlText);
            ImportFromXml(xmlText);
        }

        // Called after the import so the two flags it receives are the stored values, not the
        // defaults.
        Copyright_LorriVik_g721.Initialize(RecordConversionProcess, RecordLastLinesParsed);

        Copyright_LorriVik_g721._g733("- ElnoRio constructor");
    }

    /// <summary>
    /// Writes the whole document every time; there is no partial update. Until this is called,
    /// changes exist only in memory.
    /// </summary>
    public static void SaveToFile()
    {
        FileHelperModule.WriteFile(_userSettingsFilePath, Xml, Encoding.UTF8);
    }

    /// <summary>
    /// Reads each section only when "&lt;user_settings&gt;" appears anywhere in the text. An
    /// exception from any step is only passed to _g733 and ends the import, so sections after the
    /// failing one keep their previous contents.
    /// </summary>
    private static void ImportFromXml(string xmlString)
    {
        Copyright_LorriVik_g721._g733("+ ElnoRio.ImportFromXml");

        try
        {
            if (xmlString.Contains("<user_settings>"))
            {
                // History must be imported before the two recent lists. When their own sections
                // are absent, those lists are rebuilt from SolutionHistoryItems.
                ImportSimpleSettings(xmlString);
                ImportConversionHistory(xmlString);
                ImportRecentFoldersConverted(xmlString);
                ImportRecentProjectsOrSolutionsConverted(xmlString);
                ImportProjectConversionNotes(xmlString);
                ImportResolvedAssemblies(xmlString);
            }
            Copyright_LorriVik_g721._g733("- ElnoRio.ImportFromXml");
        }
        catch (Exception ex)
        {
            Copyright_LorriVik_g721._g733("- ElnoRio.ImportFromXml - exception: " + ex.Message);
        }
    }

    /// <summary>
    /// Root element wrapping the six section properties, each a fresh string built from _userData.
    /// The order here is the order of sections in the saved file.
    /// </summary>
    private static string Xml => "<user_settings>" 
                               + XmlForSimpleSettings2 
                               + "\r\n" + XmlForRecentFoldersConverted2
                               + "\r\n" + XmlForRecentProjectsOrSolutionsConverted2 
                               + "\r\n" + XmlForConversionHistory
                               + "\r\n" + XmlForResolvedAssemblies
                               + "\r\n" + XmlForProjectConversionNotes
                               + "\r\n</user_settings>";

    /// <summary>
    /// Copies the settings file to "&lt;name&gt; - Bak.usr", replacing any earlier backup. For
    /// example, "X.usr" becomes "X - Bak.usr".
    /// </summary>
    private static void MakeUserSettingsBackup()
    {
        Copyright_LorriVik_g721._g733("+ MakeUserSettingsBackup");

        if (File.Exists(_userSettingsFilePath))
        {
            var backupFilePath = _userSettingsFilePath.Replace(USER_SETTINGS_FILE_NAME, " - Bak" + USER_SETTINGS_FILE_NAME);
            File.Copy(_userSettingsFilePath, backupFilePath, overwrite: true);
        }

        Copyright_LorriVik_g721._g733("- MakeUserSettingsBackup");
    }

    /// <summary>
    /// Each typed property below stores its value as text in SimpleSettings under a fixed key. The
    /// getter's default applies only while that key is missing.
    /// </summary>
    public static bool BypassUpgradeNotification
    {
        get => SimpleTryGetBool(KEY_bypass_upgrade_notification, defaultValue: false);
        set => SimpleSet(KEY_bypass_upgrade_notification, value);
    }

    public static bool DefaultFileEncodingInitialized
    {
        get => SimpleTryGetBool(KEY_default_file_encoding_initialized, defaultValue: false);
        set => SimpleSet(KEY_default_file_encoding_initialized, value);
    }

    public static int InputFileEncodingDefault
    {
        get => SimpleTryGetInt(KEY_input_file_encoding_default, defaultValue: ZALVINIA_UTF8_CODE_PAGE);
        set => SimpleSet(KEY_input_file_encoding_default, value);
    }

    /// <summary>
    /// Defaults to false when ConversionHelpers.BeSuperTolerantOfLegacyXmlFormats or
    /// IgnoreLegacyXmlFormats is set, and to true otherwise. An explicitly stored value wins in all
    /// three cases.
    /// </summary>
    public static bool IncludeUTF8_BOM_OnConversionOutput
    {
        get
        {
            if (ConversionHelpers.BeSuperTolerantOfLegacyXmlFormats)
            {
                return SimpleTryGetBool(KEY_include_utf8_bom, defaultValue: false);  // don't want mismatches here w/ the super-tolerant mode in effect
            }
            else if (ConversionHelpers.IgnoreLegacyXmlFormats)
            {
                return SimpleTryGetBool(KEY_include_utf8_bom, defaultValue: false);
            }
            else
            {
                return SimpleTryGetBool(KEY_include_utf8_bom, defaultValue: true);
            }
            
        }
        set => SimpleSet(KEY_include_utf8_bom, value);
    }

    public static bool RecordConversionProcess
    {
        get => SimpleTryGetBool(KEY_record_conversion_process, defaultValue: false);
        set => SimpleSet(KEY_record_conversion_process, value);
    }

    public static bool RecordLastLinesParsed
    {
        get => SimpleTryGetBool(KEY_record_last_lines_parsed, defaultValue: false);
        set => SimpleSet(KEY_record_last_lines_parsed, value);
    }

    #region --- simple settings ---

    /// <summary>
    /// Emits one element per simple setting, with keys sorted so the output order does not depend
    /// on dictionary order. Values are written as stored, with no escaping added here.
    /// </summary>
    private static string XmlForSimpleSettings2
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <simple_settings>");

            if (_userData.SimpleSettings.Count > 0)
            {
                var keys = _userData.SimpleSettings.Keys.ToList();
                keys.Sort();
                foreach (var key in keys)
                {
                    // The element name is XmlHelpers.FixElementName(key), and import takes the
                    // element name back as the key. A key therefore comes back under the same name
                    // after a save and reload only if that call leaves it unchanged.
                    var keyFixed = XmlHelpers.FixElementName(key);
                    sb.Append("\r\n    <" + keyFixed + ">" + _userData.SimpleSettings[key] + "</" + keyFixed + ">");
                }
            }

            sb.Append("\r\n  </simple_settings>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Replaces the dictionary outright. A file lacking the section, or lacking its closing tag,
    /// ends up with no simple settings, so every getter falls back to its default.
    /// </summary>
    private static void ImportSimpleSettings(string xmlString)
    {
        _userData.SimpleSettings = new();

        var parentStart = _g558._g570(xmlString, "<simple_settings>");
        if (parentStart > -1)
        {
            var parentEnd = _g558._g570(xmlString, "</simple_settings", parentStart);
            if (parentEnd > -1)
            {
                var keyStart = parentStart;
                // Treats each '<' between the section's opening and closing tags as the start of
                // an element. The loop stops once the next '<' is at or past "</simple_settings".
                while ((keyStart = xmlString.IndexOf('<', keyStart + 1)) > -1 && keyStart < parentEnd)
                {
                    var keyStartEnd = xmlString.IndexOf('>', keyStart);
                    // The element name is the trimmed text between '<' and the next '>'. For
                    // "<include_utf8_bom>" this gives "include_utf8_bom".
                    var key = xmlString.Substring(keyStart + 1, keyStartEnd - keyStart - 1).Trim();

                    // Looks for the matching closing tag only after the opening one. An element
                    // whose closing tag is missing, or lies past the section end, is skipped.
                    var keyEndStart = _g558._g570(xmlString, "</" + key + ">", keyStartEnd);
                    if (keyEndStart > -1 && keyEndStart < parentEnd)
                    {
                        string value;
                        // A closing tag directly after the '>' means an empty value, which is
                        // stored as "".
                        if (keyEndStart == keyStartEnd + 1)
                            value = "";
                        else
                            value = xmlString.Substring(keyStartEnd + 1, keyEndStart - keyStartEnd - 1);

                        // When a key repeats, the first occurrence wins and later ones are
                        // ignored.
                        if (!_userData.SimpleSettings.ContainsKey(key))
                            _userData.SimpleSettings.Add(key, value);

                        // Moves the search position into the closing tag, so the next '<' found is
                        // past "</key>" and that tag is not taken for a new element.
                        keyStart = keyEndStart + key.Length;
                    }
                }
            }
        }
    }

    #region --- ElnoRio class internal methods ---

    /// <summary>
    /// Returns the stored text, or defaultValue when the key is absent. It never adds the key.
    /// </summary>
    [DebuggerHidden]
    public static string SimpleTryGet(string key, string defaultValue)
    {
        if (_userData.SimpleSettings.TryGetValue(key, out var value))
            return value;
        else
            return defaultValue;
    }

    [DebuggerHidden]
    public static bool SimpleTryGetBool(string key, bool defaultValue)
    {
        // The default is turned into "true"/"false" and goes through the same parse as stored
        // text. Convert.ToBoolean accepts either case and throws FormatException for any other
        // text.
        return System.Convert.ToBoolean(SimpleTryGet(key, defaultValue ? "true" : "false"));
    }

    [DebuggerHidden]
    public static int SimpleTryGetInt(string key, int defaultValue)
    {
        // int.Parse throws when the stored text is not a whole number in range. The getters do not
        // catch this.
        return int.Parse(SimpleTryGet(key, defaultValue.ToString()));
    }

    [DebuggerHidden]
    public static long SimpleTryGetLongInt(string key, long defaultValue)
    {
        return long.Parse(SimpleTryGet(key, defaultValue.ToString()));
    }

    [DebuggerHidden]
    public static float SimpleTryGetFloat(string key, float defaultValue)
    {
        // Both the default text and stored text are formatted and parsed with the current culture.
        // A value written under one decimal separator may not parse under another.
        return System.Convert.ToSingle(SimpleTryGet(key, defaultValue.ToString()));
    }

    [DebuggerHidden]
    public static void SimpleSet(string key, string value)
    {
        if (_userData.SimpleSettings.ContainsKey(key))
            _userData.SimpleSettings[key] = value;
        else
            _userData.SimpleSettings.Add(key, value);
    }

    [DebuggerHidden]
    public static void SimpleSet(string key, bool value)
    {
        // Writes lowercase "true"/"false", which SimpleTryGetBool reads back.
        SimpleSet(key, value ? "true" : "false");
    }

    [DebuggerHidden]
    public static void SimpleSet(string key, int value)
    {
        SimpleSet(key, value.ToString());
    }

    [DebuggerHidden]
    public static void SimpleSet(string key, long value)
    {
        SimpleSet(key, value.ToString());
    }

    [DebuggerHidden]
    public static void SimpleSet(string key, float value)
    {
        SimpleSet(key, value.ToString());
    }

    [DebuggerHidden]
    public static void SimpleRemove(string key)
    {
        // Does nothing when the key is absent.
        if (_userData.SimpleSettings.ContainsKey(key))
            _userData.SimpleSettings.Remove(key);
    }
    #endregion

    #endregion

    #region --- resolved assemblies ---

    /// <summary>
    /// Writes one &lt;source&gt; block per key in SolutionAssemblies, including the "lastused" key.
    /// Keys whose list is empty are left out, so they vanish after a save and reload.
    /// </summary>
    private static string XmlForResolvedAssemblies
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <resolved_assemblies>");

            // Tracks whether a source was already written, so a blank line is added only between
            // blocks. The inner paths flag does the same for assembly entries.
            var sourceNames = false;
            foreach (var sourcePath in _userData.SolutionAssemblies.Keys)
            {
                if (_userData.SolutionAssemblies[sourcePath].Count > 0)
                {
                    if (sourceNames)
                    {
                        sb.Append("\r\n");
                    }
                    else
                    {
                        sourceNames = true;
                    }
                    sb.Append("\r\n    <source>");
                    sb.Append("\r\n      <source_name>" + sourcePath + "</source_name>");
                    sb.Append("\r\n      <assemblies>");

                    var paths = false;
                    foreach (var assemblyInfo in _userData.SolutionAssemblies[sourcePath])
                    {
                        if (paths)
                        {
                            sb.Append("\r\n");
                        }
                        else
                        {
                            paths = true;
                        }
                        sb.Append("\r\n        <assembly_info>");
                        sb.Append("\r\n          <assembly_name>" + assemblyInfo.Name + "</assembly_name>");
                        sb.Append("\r\n          <assembly_path>" + assemblyInfo.Path + "</assembly_path>");
                        sb.Append("\r\n        </assembly_info>");
                    }
                    sb.Append("\r\n      </assemblies>");

                    sb.Append("\r\n    </source>");
                }
            }

            sb.Append("\r\n  </resolved_assemblies>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Rebuilds SolutionAssemblies only when both the opening and closing section tags are present;
    /// otherwise the current contents stay. Searches are bounded by superParentEnd, so
    /// &lt;source&gt; elements in other sections are not picked up.
    /// </summary>
    private static void ImportResolvedAssemblies(string xmlString)
    {
        var superParentStart = _g558._g570(xmlString, "<resolved_assemblies>");
        if (superParentStart > -1)
        {
            var superParentEnd = _g558._g570(xmlString, "</resolved_assemblies", superParentStart);
            if (superParentEnd > -1)
            {
                _userData.SolutionAssemblies.Clear();

                var parentStart = superParentStart;
                while ((parentStart = _g558._g570(xmlString, "<source>", parentStart + 1)) > -1 && parentStart < superParentEnd)
                {
                    var parentEnd = _g558._g570(xmlString, "</source>", parentStart);
                    if (parentEnd == -1)
                        break;

                    // XmlHelpers.SubstringBetween is given the bounds of this <source> block, so
                    // the name is taken from inside it.
                    var sourcePath = XmlHelpers.SubstringBetween(xmlString, "source_name", parentStart, parentEnd);
                    // Dictionary.Add throws on a repeated source name. ImportFromXml then catches
                    // the exception and the import stops there.
                    _userData.SolutionAssemblies.Add(sourcePath, new List<AssemblyInfo>());

                    var childStart = parentStart;
                    // Collects every <assembly_info> inside this source. Each search restarts just
                    // after the previous entry's closing tag.
                    while ((childStart = _g558._g570(xmlString, "<assembly_info>", childStart + 1)) > -1 && childStart < parentEnd)
                    {
                        var childEnd = _g558._g570(xmlString, "</assembly_info>", childStart);
                        if (childEnd == -1)
                            break;

                        var assemblyName = XmlHelpers.SubstringBetween(xmlString, "assembly_name", childStart, childEnd);
                        var assemblyPath = XmlHelpers.SubstringBetween(xmlString, "assembly_path", childStart, childEnd);

                        _userData.SolutionAssemblies[sourcePath].Add(new AssemblyInfo(assemblyName, assemblyPath));

                        childStart = childEnd;
                    }

                    // Continues the outer search after this block's closing tag, so its nested
                    // entries are not rescanned.
                    parentStart = parentEnd;
                }
            }
        }
    }

    /// <summary>
    /// Records the path under the solution and again under "lastused". In both lists any entry with
    /// the same name, compared with ordinal ==, is removed and the new one is appended. Each list
    /// thus holds at most one entry per assembly name added through here.
    /// </summary>
    public static void AddOrReplaceSolutionAssembly(
        string solutionName,
        string assemblyName,
        string assemblyPath)
    {
        // TryAdd leaves an existing list in place and creates an empty one only for a new solution
        // name.
        _userData.SolutionAssemblies.TryAdd(solutionName, new());

        var info = new AssemblyInfo(assemblyName, assemblyPath);

        if (!_userData.SolutionAssemblies[solutionName].Contains(info))
        {
            AssemblyInfo? assemblyInfoToRemove = null;
            bool foundIt = false;
            foreach (var assemblyInfo in _userData.SolutionAssemblies[solutionName])
            {
                if (assemblyInfo.Name == assemblyName)
                {
                    assemblyInfoToRemove = assemblyInfo;
                    foundIt = true;
                    break;
                }
            }
            if (foundIt)
            {
                _userData.SolutionAssemblies[solutionName].Remove(assemblyInfoToRemove!);
            }

            _userData.SolutionAssemblies[solutionName].Add(info);
        }

        // keep a record in the "last-used" list in case there is no source solution...

        _userData.SolutionAssemblies.TryAdd(ResolvedAssembliesLastKeyName, new());

        if (!_userData.SolutionAssemblies[ResolvedAssembliesLastKeyName].Contains(info))
        {
            AssemblyInfo? assemblyInfoToRemove = null;
            bool foundIt = false;
            foreach (var assemblyInfo in _userData.SolutionAssemblies[ResolvedAssembliesLastKeyName])
            {
                if (assemblyInfo.Name == assemblyName)
                {
                    assemblyInfoToRemove = assemblyInfo;
                    foundIt = true;
                    break;
                }
            }
            if (foundIt)
            {
                _userData.SolutionAssemblies[ResolvedAssembliesLastKeyName].Remove(assemblyInfoToRemove!);
            }

            _userData.SolutionAssemblies[ResolvedAssembliesLastKeyName].Add(info);
        }
    }

    /// <summary>
    /// Looks in the solution's own list first, then in "lastused". Returns the first entry with an
    /// exactly equal name, or "" when neither list has one.
    /// </summary>
    public static string TrySolutionAssembly(
        string solutionName,
        string assemblyName)
    {
        if (_userData.SolutionAssemblies.ContainsKey(solutionName))
        {
            foreach (var assemblyInfo in _userData.SolutionAssemblies[solutionName])
            {
                if (assemblyInfo.Name == assemblyName)
                {
                    return assemblyInfo.Path;
                }
            }
        }
        if (_userData.SolutionAssemblies.ContainsKey(ResolvedAssembliesLastKeyName))
        {
            foreach (var assemblyInfo in _userData.SolutionAssemblies[ResolvedAssembliesLastKeyName])
            {
                if (assemblyInfo.Name == assemblyName)
                {
                    return assemblyInfo.Path;
                }
            }
        }
        return "";
    }

    #endregion

    #region --- recent projects or solutions ---

    /// <summary>
    /// Writes the recent projects/solutions in list order. The date is stored as DateTime ticks, so
    /// it reads back independently of culture.
    /// </summary>
    private static string XmlForRecentProjectsOrSolutionsConverted2
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <most_recent_projects_or_solutions_converted>");
            
            if (_userData.RecentProjectsOrSolutionsConverted.Count > 0)
            {
                var first = true;
                foreach (var value in _userData.RecentProjectsOrSolutionsConverted) 
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        sb.Append("\r\n");
                    }
                    sb.Append("\r\n    <item>");
                    sb.Append("\r\n      <source>" + value.Source + "</source>");
                    sb.Append("\r\n      <target>" + value.Target + "</target>");
                    sb.Append("\r\n      <conversion_date_ticks>" + value.ConversionDateTime.Ticks.ToString() + "</conversion_date_ticks>");
                    sb.Append("\r\n    </item>");
                }
            }

            sb.Append("\r\n  </most_recent_projects_or_solutions_converted>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Two paths. When the section is missing, the list is filled from the already imported
    /// history. When the section is present and closed, the list is cleared and read from its
    /// &lt;item&gt; elements.
    /// </summary>
    private static void ImportRecentProjectsOrSolutionsConverted(string xmlString)
    {
        var startOfParent = _g558._g570(xmlString, "<most_recent_projects_or_solutions_converted>");

        if (startOfParent == -1) // means it's a file from V2
        {
            var mostRecentCount = 0;
            // Uses only history keys that ContainsIgnoreCase finds .sln, .csproj or .vbproj in.
            // The recent-folders import takes the remaining keys, so each history key feeds at
            // most one of the two lists.
            foreach (var sourcePath in _userData.SolutionHistoryItems.Keys)
            {
                if (_g558.ContainsIgnoreCase(sourcePath, ".sln") || _g558.ContainsIgnoreCase(sourcePath, ".csproj") || _g558.ContainsIgnoreCase(sourcePath, ".vbproj"))
                {
                    foreach (var targetAndStats in _userData.SolutionHistoryItems[sourcePath])
                    {
                        // Takes the first target of this source whose stored date text parses,
                        // then moves on to the next source. Sources with no parseable date add
                        // nothing and do not count toward the cap.
                        if (DateTime.TryParse(targetAndStats.ConversionDate, out var dateTime))
                        {
                            mostRecentCount++;
                            _userData.RecentProjectsOrSolutionsConverted.Add(new RecentProjectOrSolutionConversion(sourcePath, targetAndStats.Target, dateTime));
                            break;
                        }
                    }
                    // Stops after MAXIMUM_RECENT_PROJECTS entries, counted in dictionary order,
                    // not date order.
                    if (mostRecentCount == MAXIMUM_RECENT_PROJECTS)
                        break;
                }
            }
        }

        if (startOfParent > -1)
        {
            var endOfParent = _g558._g570(xmlString, "</most_recent_projects_or_solutions_converted", startOfParent);
            if (endOfParent > -1)
            {
                _userData.RecentProjectsOrSolutionsConverted.Clear();

                var startChild = startOfParent;
                while ((startChild = _g558._g570(xmlString, "<item>", startChild + 1)) > -1 && startChild < endOfParent) 
                {
                    var endChild = _g558._g570(xmlString, "</item>", startChild);
                    if (endChild == -1)
                        break;
                    
                    // Items lacking a numeric tick value, a source or a target are skipped. The
                    // continue statements leave startChild at the item start, and the next search
                    // from startChild+1 still reaches the following item.
                    if (long.TryParse(XmlHelpers.SubstringBetween(xmlString, "conversion_date_ticks", startChild, endChild), out var dateTimeTicks))
                    {
                        var source = XmlHelpers.SubstringBetween(xmlString, "source", startChild, endChild);
                        if (source.Length == 0)
                            continue;
                        var target = XmlHelpers.SubstringBetween(xmlString, "target", startChild, endChild);
                        if (target.Length == 0)
                            continue;
                        _userData.RecentProjectsOrSolutionsConverted.Add(new RecentProjectOrSolutionConversion(source, target, new DateTime(dateTimeTicks)));
                    }

                    startChild = endChild;
                }
            }
        }
    }

    /// <summary>
    /// A matching source and target pair is moved to the end with a new timestamp. A new pair, when
    /// the list holds exactly MAXIMUM_RECENT_PROJECTS, first drops the entry at index 0. For
    /// example, with 10 entries a new pair removes index 0 and appends, leaving 10.
    /// </summary>
    public static void AddOrReplaceRecentProjectOrSolutionConverted(
        string path,
        string target)
    {
        RecentProjectOrSolutionConversion? matchingListItem = null;
        foreach (var item in _userData.RecentProjectsOrSolutionsConverted)
        {
            if (item.Source == path && item.Target == target)
            {
                matchingListItem = item;
                break;
            }
        }

        if (matchingListItem != null)
        {
            _userData.RecentProjectsOrSolutionsConverted.Remove(matchingListItem);
        }
        else if (_userData.RecentProjectsOrSolutionsConverted.Count == MAXIMUM_RECENT_PROJECTS)
        {
            _userData.RecentProjectsOrSolutionsConverted.RemoveAt(0);  // remove the first (oldest)
        }

        _userData.RecentProjectsOrSolutionsConverted.Add(new RecentProjectOrSolutionConversion(path, target, DateTime.Now));
    }

    /// <summary>
    /// Returns a new list sorted newest first on each access. Callers get a snapshot that does not
    /// change the stored list.
    /// </summary>
    public static IReadOnlyList<RecentProjectOrSolutionConversion> MostRecentProjectOrSolutionConversions => _userData.RecentProjectsOrSolutionsConverted.OrderByDescending(x => x.ConversionDateTime).ToList();

    #endregion

    #region --- recent folders ---

    /// <summary>
    /// Same layout as the projects/solutions section: one &lt;item&gt; per recent folder, with
    /// ticks for the date.
    /// </summary>
    private static string XmlForRecentFoldersConverted2
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <most_recent_folders_converted>");
            
            if (_userData.RecentFoldersConverted.Count > 0)
            {
                var first = true;
                foreach (var value in _userData.RecentFoldersConverted) 
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        sb.Append("\r\n");
                    }
                    sb.Append("\r\n    <item>");
                    sb.Append("\r\n      <source>" + value.Source + "</source>");
                    sb.Append("\r\n      <target>" + value.Target + "</target>");
                    sb.Append("\r\n      <conversion_date_ticks>" + value.ConversionDateTime.Ticks.ToString() + "</conversion_date_ticks>");
                    sb.Append("\r\n    </item>");
                }
            }

            sb.Append("\r\n  </most_recent_folders_converted>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Mirror of ImportRecentProjectsOrSolutionsConverted, with the opposite filter. With no
    /// section, the list is filled from history keys that do not look like .sln, .csproj or .vbproj
    /// paths.
    /// </summary>
    private static void ImportRecentFoldersConverted(string xmlString)
    {
        var startOfParent = _g558._g570(xmlString, "<most_recent_folders_converted>");

        if (startOfParent == -1) // means it's a file from V2
        {
            var mostRecentCount = 0;
            foreach (var sourcePath in _userData.SolutionHistoryItems.Keys) 
            {
                if (!(_g558.ContainsIgnoreCase(sourcePath, ".sln") || _g558.ContainsIgnoreCase(sourcePath, ".csproj") || _g558.ContainsIgnoreCase(sourcePath, ".vbproj")))
                {
                    foreach (var targetAndStats in _userData.SolutionHistoryItems[sourcePath])
                    {
                        if (DateTime.TryParse(targetAndStats.ConversionDate, out var dateTime))
                        {
                            mostRecentCount++;
                            _userData.RecentFoldersConverted.Add(new RecentFolderConversion(sourcePath, targetAndStats.Target, dateTime));
                            break;
                        }
                    }
                    if (mostRecentCount == MAXIMUM_RECENT_PROJECTS)
                        break;
                }
            }
        }

        if (startOfParent > -1)
        {
            var endOfParent = _g558._g570(xmlString, "</most_recent_folders_converted", startOfParent);
            if (endOfParent > -1)
            {
                _userData.RecentFoldersConverted.Clear();

                var startChild = startOfParent;
                while ((startChild = _g558._g570(xmlString, "<item>", startChild + 1)) > -1 && startChild < endOfParent) 
                {
                    var endChild = _g558._g570(xmlString, "</item>", startChild);
                    if (endChild == -1)
                        break;
                    
                    if (long.TryParse(XmlHelpers.SubstringBetween(xmlString, "conversion_date_ticks", startChild, endChild), out var dateTimeTicks))
                    {
                        var source = XmlHelpers.SubstringBetween(xmlString, "source", startChild, endChild);
                        if (source.Length == 0)
                            continue;
                        var target = XmlHelpers.SubstringBetween(xmlString, "target", startChild, endChild);
                        if (target.Length == 0)
                            continue;
                        _userData.RecentFoldersConverted.Add(new RecentFolderConversion(source, target, new DateTime(dateTimeTicks)));
                    }

                    startChild = endChild;
                }
            }
        }
    }

    /// <summary>
    /// Same move-to-end and cap rules as AddOrReplaceRecentProjectOrSolutionConverted, applied to
    /// folder conversions.
    /// </summary>
    public static void AddOrReplaceRecentFolderConverted(
        string folderPath, 
        string targetPath)
    {
        RecentFolderConversion? matchingListItem = null;
        foreach (var item in _userData.RecentFoldersConverted)
        {
            if (item.Source == folderPath && item.Target == targetPath)
            {
                matchingListItem = item;
                break;
            }
        }

        if (matchingListItem != null)
        {
            _userData.RecentFoldersConverted.Remove(matchingListItem);
        }
        else if (_userData.RecentFoldersConverted.Count == MAXIMUM_RECENT_PROJECTS)
        {
            _userData.RecentFoldersConverted.RemoveAt(0);  // remove the first (oldest)
        }

        _userData.RecentFoldersConverted.Add(new RecentFolderConversion(folderPath, targetPath, DateTime.Now));
    }

    /// <summary>
    /// Newest-first snapshot, rebuilt on each access.
    /// </summary>
    public static IReadOnlyList<RecentFolderConversion> MostRecentFolderConversions => _userData.RecentFoldersConverted.OrderByDescending(x => x.ConversionDateTime).ToList();

    #endregion

    #region --- solution history ---

    /// <summary>
    /// One &lt;item&gt; per source that has at least one target. Sources with an empty list are not
    /// saved.
    /// </summary>
    private static string XmlForConversionHistory
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <history_items>");
            
            if (_userData.SolutionHistoryItems.Count > 0)
            {
                var first = true;
                foreach (var sourcePath in _userData.SolutionHistoryItems.Keys) // not sorted
                {
                    if (_userData.SolutionHistoryItems[sourcePath].Count > 0)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            sb.Append("\r\n");
                        }
                        sb.Append("\r\n    <item>");
                        sb.Append("\r\n      <source_name>" + sourcePath + "</source_name>");
                        sb.Append("\r\n      <targets>");

                        var paths = false;
                        foreach (var targetAndStats in _userData.SolutionHistoryItems[sourcePath])
                        {
                            if (paths)
                            {
                                sb.Append("\r\n");
                            }
                            else
                            {
                                paths = true;
                            }
                            sb.Append("\r\n        <target_and_stats>");
                            sb.Append("\r\n          <target>" + targetAndStats.Target + "</target>");
                            sb.Append("\r\n          <note_count>" + targetAndStats.NoteCount.ToString() + "</note_count>");
                            sb.Append("\r\n          <warning_count>" + targetAndStats.WarningCount.ToString() + "</warning_count>");
                            sb.Append("\r\n          <task_count>" + targetAndStats.TaskCount.ToString() + "</task_count>");
                            // conversion_date is saved as stored text from ToShortDateString, so
                            // its format follows the culture in use when it was recorded.
                            sb.Append("\r\n          <conversion_date>" + targetAndStats.ConversionDate + "</conversion_date>");
                            sb.Append("\r\n        </target_and_stats>");
                        }
                        sb.Append("\r\n      </targets>");

                        sb.Append("\r\n    </item>");
                    }
                }
            }

            sb.Append("\r\n  </history_items>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Rebuilds SolutionHistoryItems only when both section tags are found. This has to happen
    /// before the recent-list imports, which may read it.
    /// </summary>
    private static void ImportConversionHistory(string xmlString)
    {
        var superParentStart = _g558._g570(xmlString, "<history_items>");
        if (superParentStart > -1)
        {
            var superParentEnd = _g558._g570(xmlString, "</history_items", superParentStart);
            if (superParentEnd > -1)
            {
                _userData.SolutionHistoryItems.Clear();

                var parentStart = superParentStart;
                while ((parentStart = _g558._g570(xmlString, "<item>", parentStart + 1)) > -1 && parentStart < superParentEnd)
                {
                    var parentEnd = _g558._g570(xmlString, "</item>", parentStart);
                    if (parentEnd == -1)
                        break;

                    var sourcePath = XmlHelpers.SubstringBetween(xmlString, "source_name", parentStart, parentEnd);
                    // A repeated source_name makes Add throw, which ends the whole import through
                    // ImportFromXml's catch.
                    _userData.SolutionHistoryItems.Add(sourcePath, new List<TargetAndStats>());

                    var childStart = parentStart;
                    while ((childStart = _g558._g570(xmlString, "<target_and_stats>", childStart + 1)) > -1 && childStart < parentEnd)
                    {
                        var childEnd = _g558._g570(xmlString, "</target_and_stats>", childStart);
                        if (childEnd == -1)
                            break;

                        var target = XmlHelpers.SubstringBetween(xmlString, "target", childStart, childEnd);
                        // remove legacy .sln extension
                        if (_g558.ContainsIgnoreCase(target, ".sln"))
                            target = target.Substring(0, target.Length - ".sln".Length);
                        else if (_g558.ContainsIgnoreCase(target, ConversionHelpers.SOLUTION_ALT_EXTENSION_FILTER))
                            target = target.Substring(0, target.Length - ConversionHelpers.SOLUTION_ALT_EXTENSION_FILTER.Length);

                        var noteCount            = XmlHelpers.SubstringBetween(xmlString, "note_count", childStart, childEnd).TryToInt();
                        var warningCount         = XmlHelpers.SubstringBetween(xmlString, "warning_count", childStart, childEnd).TryToInt();
                        var taskCount            = XmlHelpers.SubstringBetween(xmlString, "task_count", childStart, childEnd).TryToInt();
                        var conversionDateString = XmlHelpers.SubstringBetween(xmlString, "conversion_date", childStart, childEnd);
                        // TargetAndStats raises negative counts to 0, so stored negatives read
                        // back as 0.
                        _userData.SolutionHistoryItems[sourcePath].Add(new TargetAndStats(target, noteCount, warningCount, taskCount, conversionDateString));

                        childStart = childEnd;
                    }

                    parentStart = parentEnd;
                }
            }
        }
    }

    /// <summary>
    /// Keeps one entry per source and target. The first entry with an equal target is removed and a
    /// fresh one is appended with today's short date, so it moves to the end of that source's list.
    /// </summary>
    public static void AddOrReplaceConversionHistoryItem(
        string sourcePath,
        string targetPath,
        int noteCount,
        int warningCount,
        int taskCount)
    {
        if (!_userData.SolutionHistoryItems.ContainsKey(sourcePath))
        {
            _userData.SolutionHistoryItems.Add(sourcePath, new List<TargetAndStats>());
        }
        else
        {
            for (int i = 0; i < _userData.SolutionHistoryItems[sourcePath].Count; i++)
            {
                if (_userData.SolutionHistoryItems[sourcePath][i].Target == targetPath)
                {
                    _userData.SolutionHistoryItems[sourcePath].RemoveAt(i);
                    break;
                }
            }
        }
        _userData.SolutionHistoryItems[sourcePath].Add(new TargetAndStats(targetPath, noteCount, warningCount, taskCount, DateTime.Now.ToShortDateString()));
    }

    /// <summary>
    /// Removes the source with all its targets. An unknown path is ignored.
    /// </summary>
    public static void RemoveConversionHistoryItem(string sourcePath)
    {
        if (_userData.SolutionHistoryItems.ContainsKey(sourcePath))
        {
            _userData.SolutionHistoryItems.Remove(sourcePath);
        }
    }

    public static void ClearConversionHistoryItems()
    {
        _userData.SolutionHistoryItems.Clear();
    }

    /// <summary>
    /// Flattens the history into rows of source, target, date text and a results summary. Rows are
    /// grouped by source in dictionary order, and each list's order is kept within a group.
    /// </summary>
    public static IReadOnlyList<string[]> ConversionHistoryArrayItems
    {
        get 
        {
            var convertedArray = new List<string[]>();

            // Iterates over a copy of the keys, so the dictionary's key set is not enumerated
            // directly while the rows are built.
            foreach (var historySourcePath in _userData.SolutionHistoryItems.Keys.ToList())
            {
                foreach (var historyItem in _userData.SolutionHistoryItems[historySourcePath])
                {
                    var arrayItem = new string[4]
                    {
                        historySourcePath,
                        historyItem.Target,
                        historyItem.ConversionDate,
                        MakeResultsString(historyItem.NoteCount, historyItem.WarningCount, historyItem.TaskCount)
                    };
                    convertedArray.Add(arrayItem);
                }
            }

            return convertedArray;
        }
    }

    /// <summary>
    /// Joins the non-zero counts with singular or plural words. For example, (2,1,0) gives "2 notes
    /// &amp; 1 warning", (1,2,3) gives "1 note, 2 warnings, &amp; 3 tasks", (0,1,1) gives "1
    /// warning &amp; 1 task" and (0,0,0) gives "".
    /// </summary>
    private static string MakeResultsString(int noteCount, int warningCount, int taskCount)
    {
        var hasNotes = noteCount != 0;
        var hasWarnings = warningCount != 0;
        var hasTasks = taskCount != 0;

        var resultsString = "";

        if (hasNotes)
        {
            if (noteCount == 1)
                resultsString += "1 note";
            else
                resultsString += noteCount.ToString() + " notes";
        }

        if (hasWarnings)
        {
            // The separator before warnings depends on whether tasks follow. With notes and tasks
            // it is a comma, so " & " is saved for the last item; with notes only it is " & ".
            if (hasNotes && hasTasks)
                resultsString += ", ";
            else if (hasNotes && !hasTasks)
                resultsString += " & ";

            if (warningCount == 1)
                resultsString += "1 warning";
            else
                resultsString += warningCount.ToString() + " warnings";
        }

        if (hasTasks)
        {
            if (hasNotes && hasWarnings)
                resultsString += ", & ";
            else if (hasNotes || hasWarnings)
                resultsString += " & ";

            if (taskCount == 1)
                resultsString += "1 task";
            else
                resultsString += taskCount.ToString() + " tasks";
        }

        return resultsString;
    }

    #endregion

    #region --- project conversion notes ---

    /// <summary>
    /// Writes every project key, even one with no notes, each note as its enum ToString text.
    /// </summary>
    private static string XmlForProjectConversionNotes
    {
        get
        {
            var sb = new StringBuilder();

            sb.Append("\r\n  <project_conversion_notes>");

            var first = true;
            foreach (var projectPath in _userData.ProjectConversionNotes.Keys)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sb.Append("\r\n");
                }
                sb.Append("\r\n    <project>");
                sb.Append("\r\n      <project_path>" + projectPath + "</project_path>");

                sb.Append("\r\n      <notes>");
                foreach (var note in _userData.ProjectConversionNotes[projectPath])
                {
                    sb.Append("\r\n        <note>" + note.ToString() + "</note>");
                }
                sb.Append("\r\n      </notes>");
                
                sb.Append("\r\n    </project>");
            }

            sb.Append("\r\n  </project_conversion_notes>");

            return sb.ToString();
        }
    }

    /// <summary>
    /// Rebuilds ProjectConversionNotes when both section tags are found. A note whose text
    /// Enum.TryParse rejects is dropped, so a project may load with an empty list.
    /// </summary>
    private static void ImportProjectConversionNotes(string xmlString)
    {
        var superParentStart = _g558._g570(xmlString, "<project_conversion_notes>");
        if (superParentStart > -1)
        {
            var superParentEnd = _g558._g570(xmlString, "</project_conversion_notes", superParentStart);
            if (superParentEnd > -1)
            {
                _userData.ProjectConversionNotes.Clear();

                var parentStart = superParentStart;
                while ((parentStart = _g558._g570(xmlString, "<project>", parentStart + 1)) > -1 && parentStart < superParentEnd)
                {
                    var parentEnd = _g558._g570(xmlString, "</project>", parentStart);
                    if (parentEnd == -1)
                        break;
                    var projectPath = XmlHelpers.SubstringBetween(xmlString, "project_path", parentStart, parentEnd);
                    // Add throws on a repeated project_path, ending the import through
                    // ImportFromXml's catch.
                    _userData.ProjectConversionNotes.Add(projectPath, new List<ProjectFileTypes>());

                    var childStart = parentStart;
                    while ((childStart = _g558._g570(xmlString, "<note>", childStart + 1)) > -1 && childStart < parentEnd)
                    {
                        var childEnd = _g558._g570(xmlString, "</note>", childStart);
                        if (childEnd == -1)
                            break;
                        var note = XmlHelpers.SubstringBetween(xmlString, "note", childStart, childEnd);
                        if (System.Enum.TryParse<ProjectFileTypes>(note, out var noteValue))
                            _userData.ProjectConversionNotes[projectPath].Add(noteValue);

                        childStart = childEnd;
                    }

                    parentStart = parentEnd;
                }
            }
        }
    }

    /// <summary>
    /// Replaces any existing list for this project with the currently collected notes, or removes it when no notes were collected.
    /// </summary>
    public static void ReportProjectConversionNotes(string projectPath)
    {
        // The notes are read from _g2760._g2018.FoundProjectFileTypes at call time. They are
        // copied element by element below, so the stored list does not share that collection.
        var notes = _g2760._g2018.FoundProjectFileTypes;

        if (notes.Count == 0)
        {
            // Dictionary.Remove returns false without throwing when the path has no entry.
            _userData.ProjectConversionNotes.Remove(projectPath);
            return;
        }

        // Reuses an existing list by clearing it, so earlier notes for this project are not kept
        // alongside the new ones.
        if (_userData.ProjectConversionNotes.TryGetValue(projectPath, out var notesList))
            notesList.Clear();
        else
            _userData.ProjectConversionNotes.Add(projectPath, new List<ProjectFileTypes>());

        foreach (var note in notes)
            _userData.ProjectConversionNotes[projectPath].Add(note);
    }

    #endregion

    /// <summary>
    /// Holds all settings state. SimpleSettings is a plain field because ImportSimpleSettings
    /// replaces it. The other collections are cleared and refilled in place.
    /// </summary>
    class UserData
    {
        public Dictionary<string, string> SimpleSettings = new Dictionary<string, string>();

        public List<RecentProjectOrSolutionConversion> RecentProjectsOrSolutionsConverted { get; } = new();

        public List<RecentFolderConversion> RecentFoldersConverted { get; } = new();

        /// <summary>
        /// Maps a source path to the targets it was converted to, each with counts and a date
        /// string.
        /// </summary>
        public Dictionary<string /* source solution path */, List<TargetAndStats>> SolutionHistoryItems = new();

        /// <summary>
        /// Maps a solution name, or the "lastused" key, to the assembly names and paths resolved
        /// for it.
        /// </summary>
        public Dictionary<string, List<AssemblyInfo>> SolutionAssemblies = new();

        public Dictionary<string, List<ProjectFileTypes>> ProjectConversionNotes = new();
    }

    /// <summary>
    /// Immutable name/path pair for a resolved assembly. Entries are matched by Name in
    /// AddOrReplaceSolutionAssembly and TrySolutionAssembly.
    /// </summary>
    private class AssemblyInfo
    {
        public string Name { get; }
        public string Path { get; }

        public AssemblyInfo(
            string name,
            string path)
        {
            Name = name;
            Path = path;
        }
    }

    /// <summary>
    /// One conversion result for a source. Counts are clamped to zero or more, and the date is kept
    /// as text.
    /// </summary>
    class TargetAndStats
    {
        public string Target { get; }
        public int NoteCount { get; }
        public int WarningCount { get; }
        public int TaskCount { get; }
        public string ConversionDate { get; }

        public TargetAndStats(
            string target,
            int noteCount,
            int warningCount,
            int taskCount,
            string conversionDate)
        {
            Target = target;
            NoteCount = noteCount;
            WarningCount = warningCount;
            TaskCount = taskCount;
            ConversionDate = conversionDate;
            if (NoteCount < 0)
                NoteCount = 0;
            if (WarningCount < 0)
                WarningCount = 0;
            if (TaskCount < 0)
                TaskCount = 0;
        }
    }
}
