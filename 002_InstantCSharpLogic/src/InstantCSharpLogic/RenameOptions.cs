/// <summary>
/// An enum whose only value is None.
/// </summary>
internal enum RenameOptions
{
    None
}
