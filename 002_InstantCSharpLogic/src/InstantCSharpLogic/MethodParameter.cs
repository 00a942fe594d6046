/// <summary>
/// Adds a numeric literal suffix to a variable's initializer so that it fits the declared type.
/// float gets F and decimal gets M. long, ulong and uint get L, UL or U only when the value has no
/// decimal point. Arrays and generic types are left alone, and so are values that do not start with
/// a digit after an optional sign, or for which _g1575._g1600 returns true with the digit and
/// exponent characters. The sign is kept, so -5 declared long becomes -5L.
/// </summary>
internal static class MethodParameter
{
    public static void DetermineTypeCharacterForVariable(NonConstantVariable variable, string typeName, string genericArguments, ref string initialization)
    {
        if (variable.IsArray || genericArguments.Length > 0)
            return;

        string value = initialization.Trim();
        string sign = "";
        if (value.StartsWith('-') || value.StartsWith('+'))
        {
            sign = value.Substring(0, 1);
            value = value.Substring(1).TrimStart();
        }
        if (value.Length == 0 || !char.IsDigit(value[0]) || _g1575._g1600(value, "0123456789.eE+-"))
            return;

        string suffix;
        switch (typeName)
        {
            case "float":
                suffix = "F";
                break;
            case "decimal":
                suffix = "M";
                break;
            case "long":
                suffix = value.IndexOf('.') > -1 ? "" : "L";
                break;
            case "ulong":
                suffix = value.IndexOf('.') > -1 ? "" : "UL";
                break;
            case "uint":
                suffix = value.IndexOf('.') > -1 ? "" : "U";
                break;
            default:
                suffix = "";
                break;
        }
        if (suffix.Length > 0)
            initialization = sign + value + suffix;
    }
}
