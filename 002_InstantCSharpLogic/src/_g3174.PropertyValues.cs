

internal static partial class _g3174
{
    /// <summary>
    /// Fills the lookup tables for Microsoft.VisualBasic members, constants, namespaces, types and
    /// enums. It only adds and clears nothing, so a second run would put every entry in again
    /// (list-like tables would then hold each name twice).
    /// </summary>
    private static void _g3198()
    {
        #region known_functions

        // Each row gives a name, the module it is qualified with, two counts and three flags. In
        // every row the first count is at least the second (Mid has 3 and 2, GetObject has 2 and
        // 0), so new rows should keep that ordering.
        known_functions.Add(new("Asc", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("AscW", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Chr", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("ChrW", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Filter", "Strings", 5, 2, true, false, false));
        known_functions.Add(new("Format", "Strings", 2, 1, true, false, false));
        known_functions.Add(new("FormatCurrency", "Strings", 5, 1, true, false, false));
        known_functions.Add(new("FormatDateTime", "Strings", 2, 1, true, false, false));
        known_functions.Add(new("FormatNumber", "Strings", 5, 1, true, false, false));
        known_functions.Add(new("FormatPercent", "Strings", 5, 1, true, false, false));
        known_functions.Add(new("GetChar", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("InStr", "Strings", 4, 2, true, false, false));
        known_functions.Add(new("InStrRev", "Strings", 4, 2, true, false, false));
        known_functions.Add(new("Join", "Strings", 2, 1, true, false, false));
        known_functions.Add(new("LCase", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Left", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("Len", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("LSet", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("LTrim", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Mid", "Strings", 3, 2, true, false, false));
        known_functions.Add(new("Replace", "Strings", 6, 3, true, false, false));
        known_functions.Add(new("Right", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("RSet", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("RTrim", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Space", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Split", "Strings", 4, 1, true, false, false));
        known_functions.Add(new("StrComp", "Strings", 3, 2, true, false, false));
        known_functions.Add(new("StrConv", "Strings", 3, 2, true, false, false));
        known_functions.Add(new("StrDup", "Strings", 2, 2, true, false, false));
        known_functions.Add(new("StrReverse", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("Trim", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("UCase", "Strings", 1, 1, true, false, false));
        known_functions.Add(new("AppActivate", "Interaction", 1, 1, false, false, false));
        known_functions.Add(new("Beep", "Interaction", 0, 0, false, false, false));
        known_functions.Add(new("DeleteSetting", "Interaction", 3, 1, false, false, false));
        known_functions.Add(new("SaveSetting", "Interaction", 4, 4, false, false, false));
        known_functions.Add(new("CallByName", "Interaction", 4, 3, true, false, false));
        // Choose shares the first count 10 with FileClose, Print, PrintLine, Write and WriteLine.
        known_functions.Add(new("Choose", "Interaction", 10, 2, true, false, false));
        known_functions.Add(new("Command", "Interaction", 0, 0, true, false, false));
        known_functions.Add(new("CreateObject", "Interaction", 2, 1, true, false, false));
        known_functions.Add(new("Environ", "Interaction", 1, 1, true, false, false));
        known_functions.Add(new("GetAllSettings", "Interaction", 2, 2, true, false, false));
        known_functions.Add(new("GetObject", "Interaction", 2, 0, true, false, false));
        known_functions.Add(new("GetSetting", "Interaction", 4, 3, true, false, false));
        known_functions.Add(new("IIf", "Interaction", 3, 3, true, false, false));
        known_functions.Add(new("InputBox", "Interaction", 5, 1, true, false, false));
        known_functions.Add(new("MsgBox", "Interaction", 3, 1, true, false, false));
        known_functions.Add(new("Partition", "Interaction", 4, 4, true, false, false));
        known_functions.Add(new("Shell", "Interaction", 4, 1, true, false, false));
        known_functions.Add(new("Err", "Information", 0, 0, true, false, false));
        known_functions.Add(new("IsArray", "Information", 1, 1, true, false, false));
        known_functions.Add(new("IsDate", "Information", 1, 1, true, false, false));
        known_functions.Add(new("IsError", "Information", 1, 1, true, false, false));
        known_functions.Add(new("IsNumeric", "Information", 1, 1, true, false, false));
        known_functions.Add(new("IsReference", "Information", 1, 1, true, false, false));
        known_functions.Add(new("QBColor", "Information", 1, 1, true, false, false));
        known_functions.Add(new("RGB", "Information", 3, 3, true, false, false));
        known_functions.Add(new("SystemTypeName", "Information", 1, 1, true, false, false));
        known_functions.Add(new("TypeName", "Information", 1, 1, true, false, false));
        known_functions.Add(new("VarType", "Information", 1, 1, true, false, false));
        known_functions.Add(new("VbTypeName", "Information", 1, 1, true, false, false));
        known_functions.Add(new("UBound", "Information", 2, 1, true, false, false));
        known_functions.Add(new("LBound", "Information", 2, 1, true, false, false));
        known_functions.Add(new("IsNothing", "Information", 1, 1, true, false, false));
        known_functions.Add(new("IsDBNull", "Information", 1, 1, true, false, false));
        known_functions.Add(new("DDB", "Financial", 5, 4, true, false, false));
        known_functions.Add(new("FV", "Financial", 5, 3, true, false, false));
        known_functions.Add(new("IPmt", "Financial", 6, 4, true, false, false));
        known_functions.Add(new("IRR", "Financial", 2, 1, true, false, false));
        known_functions.Add(new("MIRR", "Financial", 3, 3, true, false, false));
        known_functions.Add(new("NPer", "Financial", 5, 3, true, false, false));
        known_functions.Add(new("NPV", "Financial", 2, 2, true, false, false));
        known_functions.Add(new("Pmt", "Financial", 5, 3, true, false, false));
        known_functions.Add(new("PPmt", "Financial", 6, 4, true, false, false));
        known_functions.Add(new("PV", "Financial", 5, 3, true, false, false));
        known_functions.Add(new("Rate", "Financial", 6, 3, true, false, false));
        known_functions.Add(new("SLN", "Financial", 3, 3, true, false, false));
        known_functions.Add(new("SYD", "Financial", 4, 4, true, false, false));
        // These rows carry the two-part module "FileIO.FileSystem", apart from the single-part
        // "FileSystem" rows further down. No name appears in both groups.
        known_functions.Add(new("CreateDirectory", "FileIO.FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("DirectoryExists", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("FileExists", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("CopyFile", "FileIO.FileSystem", 4, 2, false, false, false));
        known_functions.Add(new("DeleteDirectory", "FileIO.FileSystem", 4, 2, false, false, false));
        known_functions.Add(new("DeleteFile", "FileIO.FileSystem", 4, 1, false, false, false));
        known_functions.Add(new("GetDirectoryInfo", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("GetDriveInfo", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("GetFileInfo", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("GetName", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("GetParentPath", "FileIO.FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("MoveDirectory", "FileIO.FileSystem", 4, 2, false, false, false));
        known_functions.Add(new("MoveFile", "FileIO.FileSystem", 4, 2, false, false, false));

        // for properties that should be values instead of props
        known_value_functions.Add(new("CurrentDirectory", "FileIO.FileSystem", 0, 0, false, true, false));

        // CurDir here sits in known_functions with counts 1 and 0, while CurrentDirectory under
        // FileIO.FileSystem is a value row, so the two directory lookups go through different
        // tables.
        known_functions.Add(new("ChDir", "FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("ChDrive", "FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("CurDir", "FileSystem", 1, 0, true, false, false));
        known_functions.Add(new("Dir", "FileSystem", 2, 0, true, false, false));
        known_functions.Add(new("EOF", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("FileAttr", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("FileClose", "FileSystem", 10, 0, false, false, false));
        known_functions.Add(new("FileCopy", "FileSystem", 2, 2, false, false, false));
        known_functions.Add(new("FileDateTime", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("FileGet", "FileSystem", 3, 2, false, false, false));
        known_functions.Add(new("FileGetObject", "FileSystem", 3, 2, false, false, false));
        known_functions.Add(new("FileLen", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("FileOpen", "FileSystem", 6, 3, false, false, false));
        known_functions.Add(new("FilePut", "FileSystem", 3, 2, false, false, false));
        known_functions.Add(new("FilePutObject", "FileSystem", 3, 2, false, false, false));
        known_functions.Add(new("FileWidth", "FileSystem", 2, 2, false, false, false));
        known_functions.Add(new("FreeFile", "FileSystem", 0, 0, true, false, false));
        known_functions.Add(new("GetAttr", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("InputString", "FileSystem", 2, 2, true, false, false));
        known_functions.Add(new("LineInput", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("Loc", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("LOF", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("Input", "FileSystem", 2, 2, false, false, false));
        known_functions.Add(new("Kill", "FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("MkDir", "FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("Print", "FileSystem", 10, 1, false, false, false));
        known_functions.Add(new("PrintLine", "FileSystem", 10, 1, false, false, false));
        known_functions.Add(new("Rename", "FileSystem", 2, 2, false, false, false));
        known_functions.Add(new("Reset", "FileSystem", 0, 0, false, false, false));
        known_functions.Add(new("RmDir", "FileSystem", 1, 1, false, false, false));
        known_functions.Add(new("Seek", "FileSystem", 1, 1, true, false, false));
        known_functions.Add(new("SetAttr", "FileSystem", 2, 2, false, false, false));
        known_functions.Add(new("SPC", "FileSystem", 1, 1, true, false, false));
        // TAB here and Tab under ControlChars differ only by case and live in different tables. A
        // case-insensitive lookup that consulted both tables would find both.
        known_functions.Add(new("TAB", "FileSystem", 1, 0, true, false, false));
        known_functions.Add(new("Unlock", "FileSystem", 3, 1, false, false, false));
        known_functions.Add(new("Write", "FileSystem", 10, 1, false, false, false));
        known_functions.Add(new("WriteLine", "FileSystem", 10, 1, false, false, false));
        known_functions.Add(new("DateAdd", "DateAndTime", 3, 3, true, false, false));
        known_functions.Add(new("DateDiff", "DateAndTime", 5, 3, true, false, false));
        known_functions.Add(new("DatePart", "DateAndTime", 4, 2, true, false, false));
        known_functions.Add(new("DateSerial", "DateAndTime", 3, 3, true, false, false));
        known_functions.Add(new("DateValue", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("Day", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("Hour", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("Minute", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("Month", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("MonthName", "DateAndTime", 2, 1, true, false, false));
        known_functions.Add(new("Second", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("TimeSerial", "DateAndTime", 3, 3, true, false, false));
        known_functions.Add(new("TimeValue", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("Weekday", "DateAndTime", 2, 1, true, false, false));
        known_functions.Add(new("WeekdayName", "DateAndTime", 3, 1, true, false, false));
        known_functions.Add(new("Year", "DateAndTime", 1, 1, true, false, false));
        known_functions.Add(new("ErrorToString", "Conversion", 1, 0, true, false, false));
        known_functions.Add(new("Val", "Conversion", 1, 1, true, false, false));
        known_functions.Add(new("Hex", "Conversion", 1, 1, true, false, false));
        known_functions.Add(new("Oct", "Conversion", 1, 1, true, false, false));
        known_functions.Add(new("Str", "Conversion", 1, 1, true, false, false));
        // Int is the only row whose last flag is true; every other row, in both known_functions
        // and known_value_functions, leaves it false.
        known_functions.Add(new("Int", "Conversion", 1, 1, true, false, true));
        known_functions.Add(new("Fix", "Conversion", 1, 1, true, false, false));
        known_functions.Add(new("CTypeDynamic", "Conversion", 2, 1, true, false, false));
        known_functions.Add(new("Randomize", "VBMath", 1, 0, false, false, false));
        known_functions.Add(new("Rnd", "VBMath", 1, 0, true, false, false));

        // Value rows always use counts 0 and 0 with flags false, true, false. That sets them apart
        // from zero-count rows in known_functions such as Beep, Command, Err and Reset, which have
        // a false middle flag.
        known_value_functions.Add(new("Tab", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("VerticalTab", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("FormFeed", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("Back", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("NullChar", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("Cr", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("Lf", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("Quote", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("NewLine", "ControlChars", 0, 0, false, true, false));
        known_value_functions.Add(new("CrLf", "ControlChars", 0, 0, false, true, false));
        // DateString, Now, TimeOfDay, TimeString and Today share the DateAndTime module with rows
        // such as Day and Year in known_functions. The module alone therefore does not decide
        // which table a name lives in.
        known_value_functions.Add(new("DateString", "DateAndTime", 0, 0, false, true, false));
        known_value_functions.Add(new("Now", "DateAndTime", 0, 0, false, true, false));
        known_value_functions.Add(new("TimeOfDay", "DateAndTime", 0, 0, false, true, false));
        known_value_functions.Add(new("TimeString", "DateAndTime", 0, 0, false, true, false));
        known_value_functions.Add(new("Today", "DateAndTime", 0, 0, false, true, false));
        #endregion //known_functions

        #region known_microsoftvisualbasic_constants

        // Constant rows carry only a name and the module "Constants", with no counts or flags.
        known_microsoftvisualbasic_constants.Add(new("vbAbort", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbAbortRetryIgnore", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbApplicationModal", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbArchive", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbArray", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbBinaryCompare", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbBoolean", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbByte", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbCancel", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbCritical", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbCurrency", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDate", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDecimal", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDefaultButton1", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDefaultButton2", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDefaultButton3", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDirectory", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbDouble", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbEmpty", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbExclamation", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFalse", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFirstFourDays", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFirstFullWeek", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFirstJan1", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFriday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbGeneralDate", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbGet", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbHidden", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbHide", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbHiragana", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbIgnore", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbInformation", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbInteger", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbKatakana", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLet", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLinguisticCasing", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLong", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLongDate", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLongTime", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLowerCase", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMaximizedFocus", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMethod", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMinimizedFocus", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMinimizedNoFocus", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMonday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMsgBoxHelp", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMsgBoxRight", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMsgBoxRtlReading", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbMsgBoxSetForeground", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNarrow", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNo", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNormal", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNormalFocus", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNormalNoFocus", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNull", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNullString", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbObject", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbObjectError", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbOK", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbOKCancel", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbOKOnly", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbProperCase", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbQuestion", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbReadOnly", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbRetry", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbRetryCancel", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSaturday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSet", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbShortDate", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbShortTime", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSimplifiedChinese", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSingle", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbString", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSunday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSystem", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbSystemModal", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbTextCompare", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbThursday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbTraditionalChinese", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbTrue", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbTuesday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbUpperCase", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbUseDefault", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbUserDefinedType", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbUseSystem", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbUseSystemDayOfWeek", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbVariant", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbVolume", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbWednesday", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbWide", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbYes", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbYesNo", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbYesNoCancel", "Constants"));
        // These nine repeat ControlChars value rows under a vb prefix and come after the
        // alphabetical run instead of inside it. Quote has no vb-prefixed row, so the two sets are
        // not one-to-one.
        known_microsoftvisualbasic_constants.Add(new("vbTab", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbVerticalTab", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbFormFeed", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbBack", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNullChar", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbCr", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbLf", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbNewLine", "Constants"));
        known_microsoftvisualbasic_constants.Add(new("vbCrLf", "Constants"));

        #endregion //known_microsoftvisualbasic_constants

        #region KnownOptionTypes

        // Namespaces are added to this table from two regions, so the full set is Devices,
        // ApplicationServices, FileIO and Logging.
        known_microsoftvisualbasic_namespaces.Add("Devices");
        known_microsoftvisualbasic_namespaces.Add("ApplicationServices");

        // Attribute types are listed both with and without the Attribute suffix because C# and VB
        // let attribute usage drop that suffix. A name matched against only one form would miss
        // the other. ErrObject has no such pair.
        known_microsoftvisualbasic_types.Add("ComClass");
        known_microsoftvisualbasic_types.Add("ComClassAttribute");
        known_microsoftvisualbasic_types.Add("ErrObject");

        #region Microsoft.VisualBasic KnownOptionTypes

        // Adds to the same namespace table as the region above rather than to a separate one.
        known_microsoftvisualbasic_namespaces.Add("FileIO");
        known_microsoftvisualbasic_namespaces.Add("Logging");

        // The same paired listing, with and without the Attribute suffix, applies to every type in
        // this region.
        known_microsoftvisualbasic_types.Add("HideModuleName");
        known_microsoftvisualbasic_types.Add("HideModuleNameAttribute");

        known_microsoftvisualbasic_types.Add("MyGroupCollection");
        known_microsoftvisualbasic_types.Add("MyGroupCollectionAttribute");

        known_microsoftvisualbasic_types.Add("VBFixedArray");
        known_microsoftvisualbasic_types.Add("VBFixedArrayAttribute");
        known_microsoftvisualbasic_types.Add("VBFixedString");
        known_microsoftvisualbasic_types.Add("VBFixedStringAttribute");

        // Every key here maps to an identical value. If this table is a dictionary, adding a key
        // that is already present throws, so each enum name must appear only once.
        known_microsoftvisualbasic_enums.Add("AppWinStyle", "AppWinStyle");
        known_microsoftvisualbasic_enums.Add("AudioPlayMode", "AudioPlayMode");
        known_microsoftvisualbasic_enums.Add("CallType", "CallType");
        known_microsoftvisualbasic_enums.Add("CompareMethod", "CompareMethod");
        known_microsoftvisualbasic_enums.Add("DateFormat", "DateFormat");
        known_microsoftvisualbasic_enums.Add("DateInterval", "DateInterval");
        known_microsoftvisualbasic_enums.Add("DueDate", "DueDate");
        known_microsoftvisualbasic_enums.Add("FileAttribute", "FileAttribute");
        known_microsoftvisualbasic_enums.Add("FirstDayOfWeek", "FirstDayOfWeek");
        known_microsoftvisualbasic_enums.Add("FirstWeekOfYear", "FirstWeekOfYear");
        known_microsoftvisualbasic_enums.Add("MsgBoxResult", "MsgBoxResult");
        known_microsoftvisualbasic_enums.Add("MsgBoxStyle", "MsgBoxStyle");
        known_microsoftvisualbasic_enums.Add("OpenAccess", "OpenAccess");
        known_microsoftvisualbasic_enums.Add("OpenMode", "OpenMode");
        known_microsoftvisualbasic_enums.Add("OpenShare", "OpenShare");
        known_microsoftvisualbasic_enums.Add("TriState", "TriState");
        known_microsoftvisualbasic_enums.Add("VariantType", "VariantType");
        known_microsoftvisualbasic_enums.Add("VbStrConv", "VbStrConv");

        // FileIO enums are kept in their own table, apart from the Microsoft.VisualBasic enums
        // above. A lookup for a name such as SearchOption finds it only here.
        known_fileio_enums.Add("UICancelOption", "UICancelOption");
        known_fileio_enums.Add("RecycleOption", "RecycleOption");
        known_fileio_enums.Add("UIOption", "UIOption");
        known_fileio_enums.Add("SearchOption", "SearchOption");
        known_fileio_enums.Add("FieldType", "FieldType");
        known_fileio_enums.Add("DeleteDirectoryOption", "DeleteDirectoryOption");

        #endregion //Microsoft.VisualBasic KnownOptionTypes

        #region WindowsApplicationBase KnownOptionTypes

        // Uses the same pattern of mapping a name to itself. Which table an entry goes into
        // follows the region it sits under.
        _g3190.Add("AuthenticationMode", "AuthenticationMode");
        _g3190.Add("BuiltInRole", "BuiltInRole");
        _g3190.Add("ShutdownMode", "ShutdownMode");

        #endregion //WindowsApplicationBase KnownOptionTypes

        #region FileLogTraceListener KnownOptionTypes

        // Same name-to-itself pattern as the table above, kept in a separate table.
        _g3191.Add("DiskSpaceExhaustedOption", "DiskSpaceExhaustedOption");
        _g3191.Add("LogFileCreationScheduleOption", "LogFileCreationScheduleOption");
        _g3191.Add("LogFileLocation", "LogFileLocation");

        #endregion //FileLogTraceListener KnownOptionTypes

        #endregion //KnownOptionTypes
    }
}
