/// <summary>
/// Immutable record of a folder conversion's source, target and time.
/// </summary>
internal sealed record RecentFolderConversion(string Source, string Target, DateTime ConversionDateTime);
