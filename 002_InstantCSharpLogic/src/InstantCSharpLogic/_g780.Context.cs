internal static partial class _g780
{
    public static bool _g784(string typeParameterName, _g492 context, string typeArguments, ref string typeName, ref string genericArguments, ref string arraySuffix, bool isMethodContext)
    {
        if (context == null || typeArguments.Length == 0)
        {
            return false;
        }

        if (typeParameterName.Length > 0 && !_g558.Copyright_LorriVik_g561(typeParameterName, typeName))
        {
            return false;
        }

        int index = isMethodContext || context._g493 == -1 ? context.Copyright_LorriVik_g456 : context._g493;
        IReadOnlyList<string> arguments = _g788(typeArguments);
        if (index < 0 || index >= arguments.Count)
        {
            return false;
        }

        string argument = _g794(arguments[index].Trim());
        string argumentArray = "";
        int arrayIndex = argument.LastIndexOf('[');
        if (arrayIndex > 0 && argument.EndsWith(']') && argument.IndexOf('>', arrayIndex) == -1)
        {
            argumentArray = argument.Substring(arrayIndex);
            argument = argument.Substring(0, arrayIndex);
        }

        string argumentGenerics = "";
        int genericIndex = argument.IndexOf('<');
        if (genericIndex > 0)
        {
            argumentGenerics = argument.Substring(genericIndex);
            argument = argument.Substring(0, genericIndex);
        }

        typeName = _g1989.Copyright_LorriVik_g2001(argument);
        genericArguments = argumentGenerics;
        arraySuffix = argumentArray + arraySuffix;
        return true;
    }

    public static bool TryResolveParameterType(string typeParameterName, _g492 context, string typeArguments, ref string typeName, ref string genericArguments, ref string arraySuffix, bool isMethodContext)
    {
        return _g784(typeParameterName, context, typeArguments, ref typeName, ref genericArguments, ref arraySuffix, isMethodContext);
    }
}
