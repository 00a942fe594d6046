/// <summary>
/// Shared single-character tokens for member access and assignment.
/// </summary>
internal static class CodeTokens
{
    public const string MemberAccess = ".";
    public const string Assignment = "=";
}
