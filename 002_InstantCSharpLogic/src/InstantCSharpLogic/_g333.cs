/// <summary>
/// Selects a member category, or None for no category.
/// </summary>
internal enum _g333
{
    None,
    Methods,
    Properties,
    Fields
}
