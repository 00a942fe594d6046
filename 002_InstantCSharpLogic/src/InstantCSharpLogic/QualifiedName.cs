/// <summary>
/// Returns the text before the last dot at or before position, or "" when there is no such dot.
/// </summary>
internal static class QualifiedName
{
	public static string GetQualifier(string name, int position)
	{
		// A position outside the string falls back to the last character, and an empty name gives
		// -1 and so "". Example: ("System.IO.File", 8) finds the dot at 6 and returns "System",
		// while position -1 returns "System.IO".
		int startIndex = position < 0 || position >= name.Length ? name.Length - 1 : position;
		int dotIndex = startIndex < 0 ? -1 : name.LastIndexOf('.', startIndex);
		return dotIndex > -1 ? name.Substring(0, dotIndex) : "";
	}
}
