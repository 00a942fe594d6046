internal static class NetTranslator
{
    public static _g359 FindMatchingTranslator(string rootIdentifier, out bool isType, bool restrictedLookup)
    {
        foreach (_g2038 catalog in _g2017._g2018.Catalogs)
        {
            TypeDefinition definition = catalog.GetTypeExact(rootIdentifier, 0) ?? catalog._g197(rootIdentifier, 0);
            if (definition != null)
            {
                isType = true;
                return new _g359(definition._g277, "", "");
            }
        }
        isType = false;
        if (_g1442._g144(rootIdentifier, out string type, out string genericArguments, out string arraySize, restrictedLookup, true) && type.Length > 0)
        {
            return new _g359(type, genericArguments, arraySize);
        }
        return null;
    }
}
