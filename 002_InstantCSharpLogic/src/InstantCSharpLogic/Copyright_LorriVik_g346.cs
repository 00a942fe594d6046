internal sealed class Copyright_LorriVik_g346
{
    public string _name { get; }
    public bool _g347 { get; }
    public bool _g348 { get; }
    public bool _g349 { get; }
    public bool _g350 { get; }
    public bool _g351 { get; }
    public int _g352 { get; }
    public int _g353 { get; }
    public bool _g354 { get; }

    public Copyright_LorriVik_g346(string name, bool isProperty, bool isDeclaration, bool isFunction, int parameterCount, int requiredParameterCount, bool isOptionalAccessor, bool isStatic, bool hasParamArray)
    {
        _name = name;
        _g349 = isProperty;
        _g348 = isDeclaration;
        _g347 = isFunction;
        _g352 = parameterCount;
        _g353 = requiredParameterCount;
        _g351 = isOptionalAccessor;
        _g350 = isStatic;
        _g354 = hasParamArray;
    }
}
