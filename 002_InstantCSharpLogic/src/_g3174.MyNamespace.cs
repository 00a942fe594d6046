internal static partial class _g3174
{
    /// <summary>
    /// Rewrites calls of the form Microsoft.VisualBasic.&lt;moduleName&gt;.&lt;memberName&gt;(arg)
    /// into a property access on the argument, such as "d.Year". It returns true once any call has
    /// been rewritten. If the closing parenthesis of a match can't be found, it stops the whole
    /// scan and returns what it has done so far.
    /// </summary>
    private static bool _g3199(ref string code, string memberName, string moduleName, string propertyName, _g335 expectedType, string conversionMethod, bool convertStringArgument = false)
    {
        // The calls this method rewrites always contain both '(' and '.', so text lacking either
        // is rejected before any string is built.
        if (code.IndexOf('(') == -1)
        {
            return false;
        }
        if (code.IndexOf('.') == -1)
        {
            return false;
        }
        string qualifiedName = "Microsoft.VisualBasic." + moduleName + "." + memberName;
        // Text shorter than the qualified name can't hold a match.
        if (code.Length < qualifiedName.Length)
        {
            return false;
        }
        bool replaced = false;
        // The scan starts at code.Length, and each search is handed the index just before the
        // previous hit. A rewrite at a hit only changes text from that hit onward, so indices
        // still to be visited stay valid.
        int position = code.Length;
        while (position > 0 && (position = _g1575._g1620(code, qualifiedName, position - 1, false)) > -1)
        {
            // When AppCore._g43 is set, the method returns at once. Rewrites already made stay in
            // code, but the result is false.
            if (AppCore._g43) { return false; }
            // Only a match immediately followed by '(' is treated as a call. The bare qualified
            // name is left for other passes.
            if (_g1575._g1630(code, position + qualifiedName.Length) == '(')
            {
                int argumentStart = position + qualifiedName.Length;
                string argument = _g290._g292(code, argumentStart);
                // An empty argument list, as in "Year()", has nothing to hang the property on and
                // is left as is.
                if ((argument.Length) != 0)
                {
                    _g335 argumentType;
                    bool isSimple;
                    // When _g1208._g1268 accepts the argument, it is handled as not simple, and
                    // its type is only worked out if a String is expected. With any other expected
                    // type it becomes None, so such an argument can never match the expected type.
                    if (_g1208._g1268(argument))
                    {
                        isSimple = false;
                        if (expectedType == _g335.String)
                        {
                            argumentType = _g1442._g1513(argument);
                        }
                        else
                        {
                            argumentType = _g335.None;
                        }
                    }
                    else
                    {
                        isSimple = true;
                        argumentType = _g1442._g1513(argument);
                    }
                    // The closing parenthesis is needed to know how much text to replace; the span
                    // passed on runs from the start of the qualified name through that
                    // parenthesis.
                    int closingParen = _g290._g295(code, argumentStart);
                    if (closingParen == -1)
                    {
                        return replaced;
                    }
                    // For example, with Year, a Date expected and System.Convert.ToDateTime: a
                    // simple Date argument d gives "d.Year". A non-simple argument of type Date
                    // gives "(expr).Year". Any other argument gives
                    // "System.Convert.ToDateTime(x).Year".
                    if (isSimple && argumentType == expectedType)
                    {
                        if (expectedType == _g335.String & convertStringArgument)
                        {
                            code = _g558._g563(code, position, 1 + closingParen - position, Options.Copyright_LorriVik_g2561._g2724(argument, true) + "." + propertyName);
                        }
                        else
                        {
                            code = _g558._g563(code, position, 1 + closingParen - position, argument + "." + propertyName);
                        }
                    }
                    else if (argumentType == expectedType)
                    {
                        code = _g558._g563(code, position, 1 + closingParen - position, "(" + argument + ")." + propertyName);
                    }
                    else if ((conversionMethod.Length) > 0)
                    {
                        code = _g558._g563(code, position, 1 + closingParen - position, conversionMethod + "(" + argument + ")." + propertyName);
                    }
                    else
                    {
                        // With no conversion method available, the argument is only wrapped in
                        // parentheses.
                        code = _g558._g563(code, position, 1 + closingParen - position, "(" + argument + ")." + propertyName);
                    }
                    replaced = true;
                }
            }
        }
        return replaced;
    }
    public static void _g3200(ref string code)
    {
        _g3202(ref code);
        Copyright_LorriVik_g3201(ref code);
    }
    /// <summary>
    /// For each name in known_microsoftvisualbasic_namespaces, finds "Name." in the code and
    /// replaces the name with "Microsoft.VisualBasic.Name". The dot stays in place. For example,
    /// "Strings.Left" becomes "Microsoft.VisualBasic.Strings.Left".
    /// </summary>
    private static void Copyright_LorriVik_g3201(ref string code)
    {
        if (code.IndexOf('.') == -1)
        {
            return;
        }
        for (int index = 0; index < known_microsoftvisualbasic_namespaces.Count; index++)
        {
            string moduleName = known_microsoftvisualbasic_namespaces[index];
            // The module equal to _g2760._g2018._g2768 is never prefixed by this pass.
            if (!(moduleName == _g2760._g2018._g2768))
            {
                int position = code.Length;
                while (position > 0 && (position = _g1575._g1619(code, moduleName + ".", position - 1, false)) > -1)
                {
                    // When AppCore._g43 is set, the pass stops, keeping the edits made so far.
                    if (AppCore._g43) { return; }
                    if (!_g798.Copyright_LorriVik_g806(code, position))
                    {
                        if (position + (moduleName.Length) < (code.Length))
                        {
                            switch (_g1575._g1630(code, position + (moduleName.Length)))
                            {
                                case '(':
                                    continue;
                                case '[':
                                    continue;
                            }
                        }
                        // A name accepted by any of the four _g2820._g2018 checks is left
                        // unqualified. Only the module name's own length is replaced, so the
                        // following text is kept.
                        if (!(_g2820._g2018._g135(moduleName) || _g2820._g2018._g1173(moduleName) || _g2820._g2018._g1155(moduleName) || _g2820._g2018.Copyright_LorriVik_g1161(moduleName)))
                        {
                            code = _g558._g563(code, position, (moduleName.Length), "Microsoft.VisualBasic." + moduleName);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Qualifies known VB type names first, then enum names from four tables, each with its own
    /// namespace prefix.
    /// </summary>
    public static void _g3202(ref string code)
    {
        _g3208(ref code);
        _g3207(ref code, known_microsoftvisualbasic_enums, "Microsoft.VisualBasic");
        _g3207(ref code, known_fileio_enums, "Microsoft.VisualBasic.FileIO");
        _g3207(ref code, _g3190, "Microsoft.VisualBasic.ApplicationServices");
        _g3207(ref code, _g3191, "Microsoft.VisualBasic.Logging");
    }
    /// <summary>
    /// Runs the three table-driven passes with an empty category, so every entry in each table is
    /// applied. The order is function calls, then value functions, then constants.
    /// </summary>
    private static void _g3203(ref string code, bool enabled)
    {
        _g3204(ref code, enabled, "");
        Copyright_LorriVik_g3206(ref code, enabled, "");
        _g3205(ref code, enabled, "");
    }
    /// <summary>
    /// An empty category applies every entry in known_functions. Otherwise only entries whose
    /// VBNetClass equals the category run. Each entry rewrites code in place.
    /// </summary>
    private static void _g3204(ref string code, bool enabled, string category = "")
    {
        for (int index = 0; index < known_functions.Count; index++)
        {
            if ((category.Length) == 0 || known_functions[index].VBNetClass == category)
            {
                known_functions[index].ConvertMethod(ref code, enabled);
            }
        }
    }
    public static void _g3205(ref string code, bool enabled, string category = "")
    {
        // The whole constants pass is skipped when _g558._g569 finds no "vb" in the code.
        if (_g558._g569(code, "vb") == -1)
        {
            return;
        }
        for (int index = 0; index < known_microsoftvisualbasic_constants.Count; index++)
        {
            if ((category.Length) == 0 || known_microsoftvisualbasic_constants[index].VBNetClass == category)
            {
                known_microsoftvisualbasic_constants[index].Convert(ref code, enabled);
            }
        }
    }
    /// <summary>
    /// Same category filter as the other table passes, applied to known_value_functions through
    /// ConvertProperty.
    /// </summary>
    public static void Copyright_LorriVik_g3206(ref string code, bool enabled, string category = "")
    {
        for (int index = 0; index < known_value_functions.Count; index++)
        {
            if ((category.Length) == 0 || known_value_functions[index].VBNetClass == category)
            {
                known_value_functions[index].ConvertProperty(ref code, enabled);
            }
        }
    }
    /// <summary>
    /// Prefixes each key of typeNames with namespaceName, scanning with the same index handling as
    /// the other qualifying passes.
    /// </summary>
    private static void _g3207(ref string code, System.Collections.Generic.IReadOnlyDictionary<string, string> typeNames, string namespaceName)
    {
        foreach (string typeName in typeNames.Keys)
        {
            int position = code.Length;
            // The search restarts just before the previous hit, so a prefix inserted at a hit
            // doesn't move positions still to be visited.
            while (position > 0 && (position = _g1575._g1619(code, typeName, position - 1, false)) > -1)
            {
                if (AppCore._g43) { return; }
                if (!_g798.Copyright_LorriVik_g806(code, position))
                {
                    // System.IO also declares a SearchOption enum. When _g2448._g2465("System.IO")
                    // holds, the name is left unqualified.
                    if (typeName == "SearchOption")
                    {
                        if (_g2448._g2465("System.IO"))
                        {
                            continue;
                        }
                    }
                    // A name directly followed by '(' or '[' is not taken as a type name here and
                    // is left alone.
                    if (position + (typeName.Length) < (code.Length))
                    {
                        switch (_g1575._g1630(code, position + (typeName.Length)))
                        {
                            case '(':
                                continue;
                            case '[':
                                continue;
                        }
                    }
                    // The same four _g2820._g2018 checks as the module pass decide whether the
                    // name may be qualified.
                    if (!(_g2820._g2018._g135(typeName) || _g2820._g2018._g1173(typeName) || _g2820._g2018._g1155(typeName) || _g2820._g2018.Copyright_LorriVik_g1161(typeName)))
                    {
                        code = _g558._g563(code, position, (typeName.Length), namespaceName + "." + typeName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Prefixes each name in known_microsoftvisualbasic_types with "Microsoft.VisualBasic.".
    /// Occurrences that look like an index or call are left alone.
    /// </summary>
    private static void _g3208(ref string code)
    {
        for (int index = 0; index < known_microsoftvisualbasic_types.Count; index++)
        {
            string memberName = known_microsoftvisualbasic_types[index];
            int position = code.Length;
            while (position > 0 && (position = _g1575._g1619(code, memberName, position - 1, false)) > -1)
            {
                if (AppCore._g43) { return; }
                if (!_g798.Copyright_LorriVik_g806(code, position))
                {
                    if (position + (memberName.Length) < (code.Length))
                    {
                        char nextChar = _g1575._g1630(code, position + (memberName.Length));
                        if (nextChar == '[' || nextChar == '(' && !_g1575.Copyright_LorriVik_g1591(code, 0, '[', true) && !_g1575._g1592(code, position - 1, "new", true, true))
                        {
                            continue;
                        }
                    }
                    // Only names rejected by all four _g2820._g2018 checks are rewritten.
                    if (!(_g2820._g2018._g135(memberName) || _g2820._g2018._g1173(memberName) || _g2820._g2018._g1155(memberName) || _g2820._g2018.Copyright_LorriVik_g1161(memberName)))
                    {
                        code = _g558._g563(code, position, (memberName.Length), "Microsoft.VisualBasic." + memberName);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Entry point for converting VB members. It runs the table passes first, then the file-system
    /// pass, then the DateAndTime and other passes.
    /// </summary>
    public static void _g3209(ref string code, Copyright_LorriVik_g3066 context, bool enabled)
    {
        _g3203(ref code, enabled);
        if (code.IndexOf('.') > -1)
        {
            // _g3210 turns My.Computer.FileSystem into Microsoft.VisualBasic.FileIO.FileSystem, so
            // it must run before the "Microsoft.VisualBasic" check below.
            _g3210(ref code);
            // The remaining passes only apply to fully qualified names, so they are skipped when
            // none are left.
            if (_g558._g570(code, "Microsoft.VisualBasic") > -1)
            {
                _g3243(ref code, context);
                _g3245(ref code);
                _g3213(ref code);
                Copyright_LorriVik_g3216(ref code);
                _g3237(ref code);
            }
        }
    }
    /// <summary>
    /// Maps My.Computer.FileSystem and Microsoft.VisualBasic file members to System.IO and
    /// Environment calls. Each group is guarded by a cheap substring test.
    /// </summary>
    private static void _g3210(ref string code)
    {
        // My.Computer.FileSystem
        if (_g558._g570(code, "My.Computer.FileSystem") > -1)
        {
            // SpecialDirectories must be rewritten before the general "My.Computer.FileSystem."
            // rule. Otherwise it would become ...FileIO.FileSystem.SpecialDirectories, which the
            // SpecialDirectories block below doesn't match.
            code = _g1575._g1608(code, "My.Computer.FileSystem.SpecialDirectories", "Microsoft.VisualBasic.FileIO.SpecialDirectories", true, false);
            code = _g1575._g1608(code, "My.Computer.FileSystem.", "Microsoft.VisualBasic.FileIO.FileSystem.", true, false);
        }
        if (_g558._g570(code, "Microsoft.VisualBasic") == -1)
        {
            return;
        }
        // Microsoft.VisualBasic.FileIO.SpecialDirectories
        if (_g558._g570(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories") > -1)
        {
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Temp", "System.IO.Path.GetTempPath()", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Desktop", "Environment.GetFolderPath(Environment.SpecialFolder.Desktop)", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyDocuments", "Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyMusic", "Environment.GetFolderPath(Environment.SpecialFolder.MyMusic)", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.MyPictures", "Environment.GetFolderPath(Environment.SpecialFolder.MyPictures)", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.ProgramFiles", "Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.SpecialDirectories.Programs", "Environment.GetFolderPath(Environment.SpecialFolder.Programs)", true, false);
        }
        // Microsoft.VisualBasic.FileIO.DeleteDirectoryOption
        if (_g558._g570(code, "Microsoft.VisualBasic.FileIO.DeleteDirectoryOption") > -1)
        {
            // Both options become booleans matching Directory.Delete's recursive flag. They are
            // then ready for the DeleteDirectory rewrite further down.
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.ThrowIfDirectoryNonEmpty", "false", true, false);
            code = _g1575._g1610(code, "Microsoft.VisualBasic.FileIO.DeleteDirectoryOption.DeleteAllContents", "true", true, false);
        }
        // Computed once from the text at this point and reused by every later block. It is not
        // updated after the edits below.
        bool hasParentheses = code.IndexOf('(') > -1;
        // Microsoft.VisualBasic.FileSystem
        if (_g558._g570(code, "Microsoft.VisualBasic.FileSystem") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.ChDir", "System.IO.Directory.SetCurrentDirectory", 1);
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.CurDir", "System.IO.Directory.GetCurrentDirectory", 0);
            if (hasParentheses)
            {
                // Only the first FileCopy call is converted, since the search starts at 0 and is
                // not repeated.
                int fileCopyStart = _g1575._g1617(code, "Microsoft.VisualBasic.FileSystem.FileCopy(", 0, false);
                if (fileCopyStart > -1)
                {
                    int fileCopyOpen = code.IndexOf('(', fileCopyStart);
                    int fileCopyClose = _g290._g295(code, fileCopyOpen);
                    if (fileCopyClose > -1)
                    {
                        // ", true" is inserted before the rename because fileCopyClose was found
                        // in the unrenamed text. For example, "...FileSystem.FileCopy(a, b)"
                        // becomes "System.IO.File.Copy(a, b, true)", where true is File.Copy's
                        // overwrite flag.
                        code = code.Insert(fileCopyClose, ", true");
                        code = _g558._g563(code, fileCopyStart, "Microsoft.VisualBasic.FileSystem.FileCopy".Length, "System.IO.File.Copy");
                    }
                }
            }
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.FileDateTime", "System.IO.File.GetLastWriteTime", 1);
            if (hasParentheses)
            {
                int fileLenStart = _g1575._g1617(code, "Microsoft.VisualBasic.FileSystem.FileLen(", 0, false);
                if (fileLenStart > -1)
                {
                    int fileLenOpen = code.IndexOf('(', fileLenStart);
                    int fileLenClose = _g290._g295(code, fileLenOpen);
                    if (fileLenClose > -1)
                    {
                        string fileLenArgument = _g290._g292(code, fileLenOpen, fileLenClose);
                        // The span from the name through the closing parenthesis is replaced. For
                        // example, "...FileLen(p)" becomes "(new System.IO.FileInfo(p)).Length".
                        // Only the first FileLen call is converted.
                        code = _g558._g563(code, fileLenStart, 1 + fileLenClose - fileLenStart, "(new System.IO.FileInfo(" + fileLenArgument + ")).Length");
                    }
                }
            }
            // Kill is converted only when the code holds no '*' or '?' anywhere, since File.Delete
            // takes no wildcard pattern.
            if (code.IndexOf('*') == -1 && code.IndexOf('?') == -1)
            {
                Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.Kill", "System.IO.File.Delete", 1);
            }
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.MkDir", "System.IO.Directory.CreateDirectory", 1);
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileSystem.RmDir", "System.IO.Directory.Delete", 1);
        }
        // Microsoft.VisualBasic.FileIO.FileSystem
        if (_g558._g570(code, "Microsoft.VisualBasic.FileIO.FileSystem") == -1)
        {
            return;
        }
        // CombinePath
        if (hasParentheses && _g558._g570(code, "CombinePath") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.CombinePath", "System.IO.Path.Combine", 2);
        }
        // CopyFile
        if (hasParentheses && _g558._g570(code, "CopyFile") > -1)
        {
            // CopyFile is given to _g952 twice, with 2 and with 3 as the last argument.
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.CopyFile", "System.IO.File.Copy", 2);
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.CopyFile", "System.IO.File.Copy", 3);
        }
        // CreateDirectory
        if (hasParentheses && _g558._g570(code, "CreateDirectory") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory", "System.IO.Directory.CreateDirectory", 1);
        }
        // CurrentDirectory
        if (_g558._g570(code, "CurrentDirectory") > -1)
        {
            // CurrentDirectory is a property, so both the setter and the getter replacement are
            // handed to _g947.
            Copyright_LorriVik_g941._g947(ref code, "", "Microsoft.VisualBasic.FileIO.FileSystem.CurrentDirectory", "System.IO.Directory.SetCurrentDirectory", "System.IO.Directory.GetCurrentDirectory", false);
        }
        // DeleteDirectory
        if (hasParentheses && _g558._g570(code, "DeleteDirectory") > -1)
        {
            // The second argument is the boolean produced earlier from DeleteDirectoryOption.
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory", "System.IO.Directory.Delete", 2);
        }
        // DeleteFile
        if (hasParentheses && _g558._g570(code, "DeleteFile") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile", "System.IO.File.Delete", 1);
        }
        // DirectoryExists
        if (hasParentheses && _g558._g570(code, "DirectoryExists") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists", "System.IO.Directory.Exists", 1);
        }
        // FileExists
        if (hasParentheses && _g558._g570(code, "FileExists") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.FileExists", "System.IO.File.Exists", 1);
        }
        // GetDirectoryInfo
        if (hasParentheses && _g558._g570(code, "GetDirectoryInfo") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetDirectoryInfo", "new System.IO.DirectoryInfo", 1);
        }
        // GetDriveInfo
        if (hasParentheses && _g558._g570(code, "GetDriveInfo") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetDriveInfo", "new System.IO.DriveInfo", 1);
        }
        // GetFileInfo
        if (hasParentheses && _g558._g570(code, "GetFileInfo") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetFileInfo", "new System.IO.FileInfo", 1);
        }
        // GetName
        if (hasParentheses && _g558._g570(code, "GetName") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetName", "System.IO.Path.GetFileName", 1);
        }
        // GetParentPath
        if (hasParentheses && _g558._g570(code, "GetParentPath") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetParentPath", "System.IO.Path.GetDirectoryName", 1);
        }
        // GetTempFileName
        if (_g558._g570(code, "GetTempFileName") > -1)
        {
            // Unlike its neighbours, this block doesn't depend on hasParentheses.
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.GetTempFileName", "System.IO.Path.GetTempFileName", 0);
        }
        // MoveDirectory
        if (hasParentheses && _g558._g570(code, "MoveDirectory") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory", "System.IO.Directory.Move", 2);
        }
        // MoveFile
        if (hasParentheses && _g558._g570(code, "MoveFile") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.MoveFile", "System.IO.File.Move", 2);
        }
        // ReadAllBytes
        if (hasParentheses && _g558._g570(code, "ReadAllBytes") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.ReadAllBytes", "System.IO.File.ReadAllBytes", 1);
        }
        // ReadAllText
        if (hasParentheses && _g558._g570(code, "ReadAllText") > -1)
        {
            Copyright_LorriVik_g941._g952(ref code, "Microsoft.VisualBasic.FileIO.FileSystem.ReadAllText", "System.IO.File.ReadAllText", 1);
        }
        // OpenTextFileReader and OpenTextFileWriter
        if (hasParentheses)
        {
            // readerStart begins at -1, so the first search starts at 0. Each next search starts
            // one past the last hit, which also moves past calls left unconverted.
            int readerStart = -1;
            int writerStart;
            while ((readerStart = _g1575._g1617(code, "Microsoft.VisualBasic.FileIO.FileSystem.OpenTextFileReader(", readerStart + 1, false)) > -1)
            {
                if (AppCore._g43) { return; }
                int readerOpen = code.IndexOf('(', readerStart);
                int readerClose = _g290._g295(code, readerOpen);
                if (readerClose > -1)
                {
                    string readerArguments = _g290._g292(code, readerOpen, readerClose);
                    if ((readerArguments.Length) > 0)
                    {
                        System.Collections.Generic.List<string> readerArgumentList = _g1575.Copyright_LorriVik_g1611(readerArguments, ',', false);
                        // One argument (the path) becomes StreamReader(path,
                        // System.Text.Encoding.UTF8, true). Two arguments (path and encoding) only
                        // gain the trailing true. Other counts are left as written.
                        if ((readerArgumentList.Count) == 1)
                        {
                            code = _g558._g563(code, readerStart, 1 + readerClose - readerStart, "new System.IO.StreamReader(" + readerArguments + ", System.Text.Encoding.UTF8, true)");
                        }
                        else if ((readerArgumentList.Count) == 2)
                        {
                            code = _g558._g563(code, readerStart, 1 + readerClose - readerStart, "new System.IO.StreamReader(" + readerArguments + ", true)");
                        }
                    }
                }
            }
            writerStart = -1;
            while ((writerStart = _g1575._g1617(code, "Microsoft.VisualBasic.FileIO.FileSystem.OpenTextFileWriter(", writerStart + 1, false)) > -1)
            {
                if (AppCore._g43) { return; }
                int writerOpen = code.IndexOf('(', writerStart);
                int writerClose = _g290._g295(code, writerOpen);
                if (writerClose > -1)
                {
                    string writerArguments = _g290._g292(code, writerOpen, writerClose);
                    if ((writerArguments.Length) > 0)
                    {
                        System.Collections.Generic.List<string> writerArgumentList = _g1575.Copyright_LorriVik_g1611(writerArguments, ',', false);
                        // Two arguments (path and append flag) gain System.Text.Encoding.UTF8, and
                        // three pass through unchanged to StreamWriter. A one-argument call is not
                        // converted.
                        if ((writerArgumentList.Count) == 2)
                        {
                            code = _g558._g563(code, writerStart, 1 + writerClose - writerStart, "new System.IO.StreamWriter(" + writerArguments + ", System.Text.Encoding.UTF8)");
                        }
                        else if ((writerArgumentList.Count) == 3)
                        {
                            code = _g558._g563(code, writerStart, 1 + writerClose - writerStart, "new System.IO.StreamWriter(" + writerArguments + ")");
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Replaces VB control-character members with C# literals. It then simplifies char casts and
    /// char-literal ToString calls into the same literals.
    /// </summary>
    public static void Copyright_LorriVik_g3211(ref string code)
    {
        // ControlChars - VB
        if (_g558._g570(code, "ControlChars") > -1)
        {
            // ControlChars members become char literals, except NewLine and CrLf, which become
            // strings because those two members are strings.
            _g3212(ref code, "NewLine", "ControlChars", "\"\\r\\n\"");
            _g3212(ref code, "Tab", "ControlChars", "'\\t'");
            _g3212(ref code, "VerticalTab", "ControlChars", "'\\v'");
            _g3212(ref code, "FormFeed", "ControlChars", "'\\f'");
            _g3212(ref code, "Back", "ControlChars", "'\\b'");
            _g3212(ref code, "NullChar", "ControlChars", "'\\0'");
            _g3212(ref code, "Cr", "ControlChars", "'\\r'");
            _g3212(ref code, "Lf", "ControlChars", "'\\n'");
            _g3212(ref code, "CrLf", "ControlChars", "\"\\r\\n\"");
        }
        // Constants - VB
        if (_g558._g570(code, "Constants") > -1)
        {
            // The vb* constants are strings, so each becomes a string literal, and vbNullString
            // becomes null.
            _g3212(ref code, "vbNewLine", "Constants", "\"\\r\\n\"");
            _g3212(ref code, "vbTab", "Constants", "\"\\t\"");
            _g3212(ref code, "vbVerticalTab", "Constants", "\"\\v\"");
            _g3212(ref code, "vbFormFeed", "Constants", "\"\\f\"");
            _g3212(ref code, "vbBack", "Constants", "\"\\b\"");
            _g3212(ref code, "vbNullChar", "Constants", "\"\\0\"");
            _g3212(ref code, "vbNullString", "Constants", "null");
            _g3212(ref code, "vbCr", "Constants", "\"\\r\"");
            _g3212(ref code, "vbLf", "Constants", "\"\\n\"");
            _g3212(ref code, "vbCrLf", "Constants", "\"\\r\\n\"");
        }
        if (code.IndexOf('(') > -1)
        {
            // (char) - .NET
            if (_g558._g569(code, "(char)") > -1)
            {
                // Both the parenthesized and bare forms of a numeric char cast are mapped to
                // escape literals, for example (char)13 and (char)(13) both becoming '\r'.
                code = _g1575._g1608(code, "(char)(9)", "'\\t'", true, true);
                code = _g1575._g1608(code, "(char)(11)", "'\\v'", true, true);
                code = _g1575._g1608(code, "(char)(12)", "'\\f'", true, true);
                code = _g1575._g1608(code, "(char)(8)", "'\\b'", true, true);
                code = _g1575._g1608(code, "(char)(0)", "'\\0'", true, true);
                code = _g1575._g1608(code, "(char)(13)", "'\\r'", true, true);
                code = _g1575._g1608(code, "(char)(10)", "'\\n'", true, true);
                code = _g1575._g1608(code, "(char)9", "'\\t'", true, true);
                code = _g1575._g1608(code, "(char)11", "'\\v'", true, true);
                code = _g1575._g1608(code, "(char)12", "'\\f'", true, true);
                code = _g1575._g1608(code, "(char)8", "'\\b'", true, true);
                code = _g1575._g1608(code, "(char)0", "'\\0'", true, true);
                code = _g1575._g1608(code, "(char)13", "'\\r'", true, true);
                code = _g1575._g1608(code, "(char)10", "'\\n'", true, true);
            }
            // .ToString() - .NET
            if (code.IndexOf('.') > -1 && _g558._g570(code, "ToString") > -1)
            {
                // Folds a char literal's ToString into a string literal. For example,
                // ControlChars.Tab.ToString() first becomes '\t'.ToString() above and then becomes
                // "\t".
                code = _g1575._g1608(code, "'\\t'.ToString()", "\"\\t\"", true, false);
                code = _g1575._g1608(code, "'\\v'.ToString()", "\"\\v\"", true, false);
                code = _g1575._g1608(code, "'\\f'.ToString()", "\"\\f\"", true, false);
                code = _g1575._g1608(code, "'\\b'.ToString()", "\"\\b\"", true, false);
                code = _g1575._g1608(code, "'\\r'.ToString()", "\"\\r\"", true, false);
                code = _g1575._g1608(code, "'\\n'.ToString()", "\"\\n\"", true, false);
                code = _g1575._g1608(code, "('\\t').ToString()", "\"\\t\"", true, false);
                code = _g1575._g1608(code, "('\\v').ToString()", "\"\\v\"", true, false);
                code = _g1575._g1608(code, "('\\f').ToString()", "\"\\f\"", true, false);
                code = _g1575._g1608(code, "('\\b').ToString()", "\"\\b\"", true, false);
                code = _g1575._g1608(code, "('\\r').ToString()", "\"\\r\"", true, false);
                code = _g1575._g1608(code, "('\\n').ToString()", "\"\\n\"", true, false);
            }
        }
    }
    /// <summary>
    /// Replaces every occurrence of Microsoft.VisualBasic.&lt;moduleName&gt;.&lt;memberName&gt;
    /// with a fixed replacement text.
    /// </summary>
    private static void _g3212(ref string code, string memberName, string moduleName, string replacement)
    {
        string qualifiedName = "Microsoft.VisualBasic." + moduleName + "." + memberName;
        if (code.Length < qualifiedName.Length)
        {
            return;
        }
        // Scanning runs forward. Each search starts one past the previous hit, and the loop ends
        // once that start reaches the end of the text.
        int position = -1;
        while ((code.Length) > position + 1 && (position = _g1575._g1617(code, qualifiedName, position + 1, false)) > -1)
        {
            if (AppCore._g43) { return; }
            // _g2410._g2423 is given the code, the name and the hit position before the span at
            // that position is replaced.
            _g2410._g2423(ref code, qualifiedName, position);
            code = _g558._g563(code, position, qualifiedName.Length, replacement);
        }
    }
    private static void _g3213(ref string code)
    {
        if (code.IndexOf('.') == -1)
        {
            return;
        }
        // Text too short for the module name, or lacking it, has nothing to convert.
        if (code.Length < "Microsoft.VisualBasic.DateAndTime".Length || _g558._g570(code, "Microsoft.VisualBasic.DateAndTime") == -1)
        {
            return;
        }
        // Microsoft.VisualBasic.DateAndTime.DateSerial
        code = _g1575._g1610(code, "Microsoft.VisualBasic.DateAndTime.DateSerial", "new DateTime", true, true);
        // Now - .NET
        if (Options.Copyright_LorriVik_g2561._g2715)
        {
            _g3212(ref code, "Now", "DateAndTime", "System.DateTime.Now");
        }
        // Today - .NET
        if (Options.Copyright_LorriVik_g2561._g2719)
        {
            _g3212(ref code, "Today", "DateAndTime", "System.DateTime.Today");
        }
        // DateString - .NET
        if (Options.Copyright_LorriVik_g2561._g2705)
        {
            _g2705(ref code);
        }
        // TimeOfDay - .NET
        if (Options.Copyright_LorriVik_g2561._g2699)
        {
            _g3215(ref code);
        }
        // TimeString - .NET
        if (Options.Copyright_LorriVik_g2561._g2703)
        {
            _g3214(ref code);
        }
        // Date parts - .NET
        if (Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2721)
        {
            // Year to Second go through _g3199 with Date expected. For example,
            // DateAndTime.Hour(s) with a non-Date s becomes System.Convert.ToDateTime(s).Hour.
            _g3199(ref code, "Year", "DateAndTime", "Year", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561._g2713)
        {
            _g3199(ref code, "Month", "DateAndTime", "Month", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561._g2707)
        {
            _g3199(ref code, "Day", "DateAndTime", "Day", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561._g2709)
        {
            _g3199(ref code, "Hour", "DateAndTime", "Hour", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2711)
        {
            _g3199(ref code, "Minute", "DateAndTime", "Minute", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561._g2717)
        {
            _g3199(ref code, "Second", "DateAndTime", "Second", _g335.Date, "System.Convert.ToDateTime", false);
        }
        if (Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2701)
        {
            Copyright_LorriVik_g2701(ref code);
        }
    }
}
