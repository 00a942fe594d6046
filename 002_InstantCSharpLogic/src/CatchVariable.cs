internal sealed class CatchVariable
{
    private readonly string _name;
    private readonly string _typeName;
    private readonly string _genericArguments;
    private readonly string _nullableSuffix;

    public CatchVariable(string name, string typeName, string genericArguments, string nullableSuffix)
    {
        _name = name;
        _typeName = typeName;
        _genericArguments = genericArguments;
        _nullableSuffix = nullableSuffix;
    }

    public CatchVariable Clone
    {
        get
        {
            return (CatchVariable)MemberwiseClone();
        }
    }

    public bool _g2992(string name, out string typeName, out string genericArguments, out string nullableSuffix)
    {
        if (_g558.Copyright_LorriVik_g561(name, _name))
        {
            typeName = _typeName;
            genericArguments = _genericArguments;
            nullableSuffix = _nullableSuffix;
            return true;
        }

        typeName = "";
        genericArguments = "";
        nullableSuffix = "";
        return false;
    }
}
