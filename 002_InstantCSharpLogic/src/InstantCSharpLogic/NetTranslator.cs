internal static class NetTranslator
{
    public static _g359 FindMatchingTranslator(string rootIdentifier, out bool isType, bool restrictedLookup)
    {
        LibraryTypeInfo typeInfo = _g2017._g2018.FindByImportedName(rootIdentifier, 0);
        if (typeInfo != null)
        {
            isType = true;
            return new _g359(typeInfo.Name, "", "");
        }
        isType = false;
        if (_g1442._g144(rootIdentifier, out string type, out string genericArguments, out string arraySize, restrictedLookup, true) && type.Length > 0)
        {
            return new _g359(type, genericArguments, arraySize);
        }
        return null;
    }
}
