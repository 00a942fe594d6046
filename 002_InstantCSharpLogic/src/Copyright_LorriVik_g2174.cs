using System.Collections.Generic;

public static class HelperClassRegistry
{
    private static readonly Dictionary<HelperClassKind, HelperClassFile> helperClasses;

    static HelperClassRegistry()
    {
        helperClasses = new Dictionary<HelperClassKind, HelperClassFile>();

        Initialize();
    }

    private static void Initialize()
    {
        helperClasses.Clear();

        helperClasses.TryAdd(HelperClassKind.Collection, new HelperClassFile(HelperClasses.VBCollectionClassName, "Zentrix" + HelperClasses.VBCollectionClassName + FileExtensions.CSharp, HelperClasses.VBCollectionClassText));

        helperClasses.TryAdd(HelperClassKind.ConversionHelper, new HelperClassFile(HelperClasses.ConversionHelperClassName, "Zentrix" + HelperClasses.ConversionHelperClassName + FileExtensions.CSharp, HelperClasses.ConversionHelperClassText));

        helperClasses.TryAdd(HelperClassKind.DateHelper, new HelperClassFile(HelperClasses.DateHelperClassName, "Zentrix" + HelperClasses.DateHelperClassName + FileExtensions.CSharp, HelperClasses.DateHelperClassText));

        helperClasses.TryAdd(HelperClassKind.MyComputer, new HelperClassFile(HelperClasses.MyComputerClassName, "ZentrixMyComputer" + FileExtensions.CSharp, HelperClasses.MyComputerClassText));

        helperClasses.TryAdd(HelperClassKind.NumericHelper, new HelperClassFile(HelperClasses.NumericHelperClassName, "Zentrix" + HelperClasses.NumericHelperClassName + FileExtensions.CSharp, HelperClasses.NumericHelperClassText));

        helperClasses.TryAdd(HelperClassKind.ThreadSafeObjectProvider, new HelperClassFile(HelperClasses.ThreadSafeObjectProviderClassName, "Zentrix" + HelperClasses.ThreadSafeObjectProviderClassName + FileExtensions.CSharp, HelperClasses.ThreadSafeObjectProviderClassText));

        helperClasses.TryAdd(HelperClassKind.VBCasting, new HelperClassFile(HelperClasses.VBCastingClassName, "Zentrix" + HelperClasses.VBCastingClassName + FileExtensions.CSharp, HelperClasses.VBCastingClassText));

        helperClasses.TryAdd(HelperClassKind.VBStrings, new HelperClassFile(HelperClasses.VBStringsClassName, "Zentrix" + HelperClasses.VBStringsClassName + FileExtensions.CSharp, HelperClasses.VBStringsClassText));
    }

    internal static void MarkUsed(HelperClassKind kind)
    {
        if (helperClasses.ContainsKey(kind))
        {
            if (kind == HelperClassKind.MyComputer && !Options.General.GenerateMyNamespaceHelpers)
                return;

            helperClasses[kind].MarkUsed();
        }
    }

    internal static bool IsUsed(HelperClassKind kind)
    {
        return helperClasses.ContainsKey(kind) && helperClasses[kind].IsUsed;
    }

    public static void Reset()
    {
        foreach (HelperClassKind helperClass in helperClasses.Keys)
            helperClasses[helperClass].IsUsed = false;
    }

    public sealed class HelperClassFile
    {
        private readonly string className;

        public string FileName { get; }

        public string ClassText { get; }

        public string ProjectItem { get; }

        public string OutputText = "";

        public bool IsUsed;

        public HelperClassFile(string className, string fileName, string classText)
        {
            this.className = className;
            FileName = fileName;
            ClassText = classText;
            ProjectItem = "<Compile Include=\"" + FileName + "\" />";
        }

        public void MarkUsed()
        {
            IsUsed = true;
        }
    }

    public static string ProjectItems
    {
        get
        {
            string attributes = "";

            foreach (HelperClassKind helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                    attributes += helperClasses[helperClass].ProjectItem + "\r\n" + ProjectFileText.Indent;
            }

            return attributes;
        }
    }

    public static void AppendUsedClasses(ref string text)
    {
        foreach (HelperClassKind helperClass in helperClasses.Keys)
        {
            if (helperClasses[helperClass].IsUsed)
            {
                helperClasses[helperClass].OutputText = "\r\n\r\n" + CommentHelper.CSharpCommentMarker + " Helper class added by " + AppCore.CurrentProductName + ":";

                helperClasses[helperClass].OutputText += "\r\n\r\n" + helperClasses[helperClass].ClassText;

                text += helperClasses[helperClass].OutputText;

                helperClasses[helperClass].IsUsed = false;
            }
        }
    }

    public static List<HelperClassFile> FilesToExport
    {
        get
        {
            List<HelperClassFile> filesToExport = new List<HelperClassFile>();

            foreach (HelperClassKind helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                {
                    helperClasses[helperClass].OutputText = helperClasses[helperClass].ClassText;

                    if (ProjectSettings.Current.RootNamespace.Length > 0 && helperClass == HelperClassKind.MyComputer)
                        helperClasses[helperClass].OutputText = helperClasses[helperClass].OutputText.Replace("namespace My", "namespace " + ProjectSettings.Current.RootNamespace + ".My");

                    if (!helperClasses[helperClass].OutputText.EndsWith("\r\n", global::System.StringComparison.Ordinal))
                        helperClasses[helperClass].OutputText += "\r\n";

                    filesToExport.Add(helperClasses[helperClass]);
                }
            }

            return filesToExport;
        }
    }

    public static bool AnyUsed
    {
        get
        {
            foreach (HelperClassKind helperClass in helperClasses.Keys)
            {
                if (helperClasses[helperClass].IsUsed)
                    return true;
            }

            return false;
        }
    }
}
