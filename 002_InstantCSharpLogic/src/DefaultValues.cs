/// <summary>
/// Produces default-value literal text for a type. The _g335 overload gives "false" for Boolean, a
/// null-character literal for Char, MinValue or Zero fields for Date and the pointer kinds, "0" for
/// every numeric kind, and _g1687._g1770 otherwise. The string overload maps the name through
/// _g1442._g1505. With generic arguments it uses the first argument's kind only when
/// nullableIsNothing is false and the type-name check passes; otherwise it returns _g1687._g1770.
/// GetDefaultValue returns "null" whenever array bounds are given and passes everything else to
/// _g679._g684.
/// </summary>
internal static class DefaultValues
{
    public static string Get(_g335 kind)
    {
        switch (kind)
        {
            case _g335.Boolean:
                return "false";
            case _g335.Char:
                return "\"\\0\"c";
            case _g335.Date:
                return "System.DateTime.MinValue";
            case _g335.IntPtr:
                return "System.IntPtr.Zero";
            case _g335.UIntPtr:
                return "System.UIntPtr.Zero";
            case _g335.Decimal:
            case _g335.Double:
            case _g335.Float:
            case _g335.Int:
            case _g335.Short:
            case _g335.Long:
            case _g335.Byte:
            case _g335.SByte:
            case _g335.UnsignedShort:
            case _g335.UnsignedInt:
            case _g335.UnsignedLong:
            case _g335.UInt:
                return "0";
            default:
                return _g1687._g1770;
        }
    }

    public static string Get(string typeName, string genericArguments, bool nullableIsNothing)
    {
        if (genericArguments.Length > 0)
        {
            if (!nullableIsNothing && _g1442.ElvaLin_g1551(typeName))
                return Get(_g1442._g1505(_g780.ElvaLin_g786(genericArguments, 0)));
            return _g1687._g1770;
        }

        return Get(_g1442._g1505(typeName));
    }

    public static string GetDefaultValue(string typeName, string arrayBounds, bool useDefaultKeyword)
    {
        return arrayBounds.Length > 0 ? "null" : _g679._g684(typeName, "", useDefaultKeyword);
    }
}
