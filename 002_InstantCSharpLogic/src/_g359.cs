internal sealed class _g359
{
    public _g359(string type, string genericArguments, string arraySize)
    {
        _g339 = type;
        _g340 = genericArguments;
        _g360 = arraySize;
    }

    public string _g339 { get; }
    public string _g340 { get; }
    public string _g360 { get; }
}
