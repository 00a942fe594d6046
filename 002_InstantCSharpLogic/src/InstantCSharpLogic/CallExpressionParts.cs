/// <summary>
/// Immutable holder for the three pieces of a split call expression: name, type arguments and
/// remainder.
/// </summary>
internal sealed class CallExpressionParts
{
    public CallExpressionParts(string name, string typeArguments, string remainder)
    {
        Name = name;
        TypeArguments = typeArguments;
        Remainder = remainder;
    }

    public string Name { get; }

    public string TypeArguments { get; }

    public string Remainder { get; }
}
