/// <summary>
/// Three ways to carry project-level imports: code-file using statements, project-file using
/// includes, or ignoring them.
/// </summary>
public enum ProjectLevelImportsConversion
{
    CodeFileUsingStatements,
    ProjectFileUsingIncludes,
    Ignore
}
