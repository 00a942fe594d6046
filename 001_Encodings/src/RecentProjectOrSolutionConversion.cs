/// <summary>
/// Immutable record of a project or solution conversion's source, target and time.
/// </summary>
internal sealed record RecentProjectOrSolutionConversion(string Source, string Target, DateTime ConversionDateTime);
