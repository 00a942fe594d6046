/// <summary>
/// Carries one flag, set from the constructor argument and read-only afterwards.
/// </summary>
internal sealed class LambdaContext
{
    public LambdaContext(bool isIterator)
    {
        _g1919 = isIterator;
    }

    public bool _g1919 { get; }
}
