internal sealed class ForEachVariable
{
    private readonly string _name;
    private readonly string _typeName;
    private readonly string _genericArguments;
    private readonly string _arrayRank;
    private readonly bool _declaredOutside;

    public ForEachVariable(string name, string typeName, string genericArguments, string arrayRank, bool declaredOutside)
    {
        _name = name;
        _typeName = typeName;
        _genericArguments = genericArguments;
        _arrayRank = arrayRank;
        _declaredOutside = declaredOutside;
    }

    public ForEachVariable Clone
    {
        get
        {
            return (ForEachVariable)MemberwiseClone();
        }
    }

    public bool _g3064(string name)
    {
        return _g558.Copyright_LorriVik_g561(name, _name);
    }

    public void _g3065(out string typeName, out bool declaredOutside, out string genericArguments, out string arrayRank)
    {
        typeName = _typeName;
        declaredOutside = _declaredOutside;
        genericArguments = _genericArguments;
        arrayRank = _arrayRank;
    }
}
