/// <summary>
/// Holds a type's text, generic-argument text and array-size text. A non-empty array size makes
/// both IsNullable and IsValueType false. IsValueType accepts nullable forms and listed C#
/// keywords. Otherwise it asks reflection, appending the generic arity, so
/// "System.Collections.Generic.KeyValuePair" with two arguments is looked up as
/// "...KeyValuePair`2". Names reflection cannot resolve count as reference types.
/// </summary>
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

    public bool IsNullable
    {
        get
        {
            return _g360.Length == 0 && (_g339.EndsWith('?') || _g339 == "Nullable" || _g339 == "System.Nullable");
        }
    }

    public bool IsValueType
    {
        get
        {
            if (_g360.Length > 0)
                return false;
            if (IsNullable || ValueTypeKeywords.Contains(_g339))
                return true;
            int arity = _g340.Length > 0 ? _g780._g789(_g340) : 0;
            Type type = Type.GetType(arity > 0 ? _g339 + "`" + arity : _g339, false);
            return type != null && type.IsValueType;
        }
    }

    private static readonly HashSet<string> ValueTypeKeywords = new HashSet<string>
    {
        "bool", "byte", "sbyte", "char", "decimal", "double", "float", "int", "uint", "long", "ulong", "short", "ushort", "nint", "nuint"
    };
}
