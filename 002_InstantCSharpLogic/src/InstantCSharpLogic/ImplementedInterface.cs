/// <summary>
/// Immutable description of an implemented interface: simple, written and resolved names plus its
/// generic arguments.
/// </summary>
internal sealed class ImplementedInterface
{
    public string SimpleName { get; }
    public string TypeName { get; }
    public string ResolvedName { get; }
    public string GenericArguments { get; }

    public ImplementedInterface(string simpleName, string typeName, string resolvedName, string genericArguments)
    {
        SimpleName = simpleName;
        TypeName = typeName;
        ResolvedName = resolvedName;
        GenericArguments = genericArguments;
    }

    public int Arity
    {
        get
        {
            // Zero without generic arguments; otherwise the count comes from _g780._g789.
            return GenericArguments.Length > 0 ? _g780._g789(GenericArguments) : 0;
        }
    }
}
