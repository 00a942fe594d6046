internal sealed class Copyright_LorriVik_g346
{
    public string _name { get; private set; }
    public bool _g347 { get; }
    public bool IsConstructor { get; }
    public bool IsProperty { get; }
    public bool IsShared { get; }
    public int _g352 { get; }
    public int _g353 { get; }
    public bool _g354 { get; }

    public Copyright_LorriVik_g346(string name, bool isFunction, bool isConstructor, bool isProperty, int parameterCount, int requiredParameterCount, bool hasParamArray, bool isStatic, bool isGeneric)
    {
        _name = name;
        IsProperty = isProperty;
        IsConstructor = isConstructor;
        _g347 = isFunction;
        _g352 = parameterCount;
        _g353 = requiredParameterCount;
        IsGeneric = isGeneric;
        IsShared = isStatic;
        _g354 = hasParamArray;
    }

    public bool HasReturnValue => _g347;

    public int ParameterCount => _g352;

    public int RequiredParameterCount => _g353;

    public bool HasParamArray => _g354;

    public bool IsMethod
    {
        get
        {
            return !IsProperty && !IsConstructor;
        }
    }

    public bool IsInstanceMember
    {
        get
        {
            return !IsShared && !IsConstructor;
        }
    }

    public bool IsGeneric { get; }

    public bool IsIgnored
    {
        get
        {
            return _name.Length == 0;
        }
    }

    public bool MatchesReturnKind
    {
        get
        {
            return IsMethod;
        }
    }

    public int ParamArrayIndex
    {
        get
        {
            return _g354 ? _g352 - 1 : _g352;
        }
    }

    public void Rename(string name, string className)
    {
        _name = name;
    }
}
