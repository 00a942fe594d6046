/// <summary>
/// Holds a single case, NoComments.
/// </summary>
internal enum _g2575
{
    NoComments
}
