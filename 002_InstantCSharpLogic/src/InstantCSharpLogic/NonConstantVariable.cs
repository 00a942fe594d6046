/// <summary>
/// Type name, array bounds and generic argument text of a variable; it counts as an array whenever
/// the bounds text is non-empty.
/// </summary>
internal sealed class NonConstantVariable
{
    public string TypeName { get; }
    public string ArrayBounds { get; }
    public string GenericArguments { get; }

    public NonConstantVariable(string typeName, string arrayBounds, string genericArguments)
    {
        TypeName = typeName;
        ArrayBounds = arrayBounds;
        GenericArguments = genericArguments;
    }

    public bool IsArray
    {
        get
        {
            return ArrayBounds.Length > 0;
        }
    }
}
