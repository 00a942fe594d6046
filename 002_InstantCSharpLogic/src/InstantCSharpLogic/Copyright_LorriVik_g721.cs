/*
 * Optional diagnostic log. Initialize sets two switches, and each write method appends a
 * timestamped line to a log file in the temp folder only when its switch is on.
 */
using System.IO;

internal static class Copyright_LorriVik_g721
{
    private static bool _recordConversionProcess;

    public static bool _g732 { get; private set; }

    private static string LogFilePath => Path.Combine(Path.GetTempPath(), AppCore.CurrentProductName + " - Log.txt");

    public static void Initialize(bool recordConversionProcess, bool recordLastLinesParsed)
    {
        _recordConversionProcess = recordConversionProcess;
        _g732 = recordLastLinesParsed;
    }

    public static void _g733(string message)
    {
        if (_recordConversionProcess)
            Write(message);
    }

    public static void _g735(string fileName, int elapsedTicks, string passName)
    {
        // Timing entries depend on _g732, not on the conversion-process switch.
        if (_g732)
            Write(passName + ": " + fileName + " (" + elapsedTicks + " ms)");
    }

    public static void Copyright_LorriVik_g736(string line, string passName, string fileName, bool isFragment)
    {
        if (_g732)
            Write(passName + (isFragment ? " (fragment)" : "") + ": " + fileName + ": " + line);
    }

    private static void Write(string text)
    {
        try
        {
            // Each entry starts with the time of day to the millisecond; an IOException is
            // swallowed so a file error of that kind does not reach the caller.
            File.AppendAllText(LogFilePath, DateTime.Now.ToString("HH:mm:ss.fff") + " " + text + Environment.NewLine);
        }
        catch (IOException)
        {
        }
    }
}
