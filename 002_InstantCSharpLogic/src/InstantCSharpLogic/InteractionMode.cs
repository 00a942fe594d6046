/// <summary>
/// Interaction mode setting whose only value is Full.
/// </summary>
internal enum InteractionMode
{
    Full
}
