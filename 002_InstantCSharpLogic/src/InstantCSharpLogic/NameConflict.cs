/// <summary>
/// Naming conflicts: none, or a member named like its enclosing type.
/// </summary>
internal enum NameConflict
{
    None,
    MemberSameNameAsEnclosingType
}
