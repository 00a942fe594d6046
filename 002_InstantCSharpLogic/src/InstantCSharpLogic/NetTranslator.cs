/// <summary>
/// Resolves a root identifier. A library type found by imported name, or by the full name from
/// _g1442._g1498, returns its name with isType true. Otherwise the identifier is split into type,
/// generic arguments and array size. The type name takes a matching library name, and the result is
/// null when no type is split out.
/// </summary>
internal static class NetTranslator
{
    public static _g359 FindMatchingTranslator(string rootIdentifier, out bool isType, bool restrictedLookup)
    {
        LibraryTypeInfo typeInfo = _g2017._g2018.FindByImportedName(rootIdentifier, 0) ?? _g2017._g2018.FindByFullName(_g1442._g1498(rootIdentifier), 0);
        if (typeInfo != null)
        {
            isType = true;
            return new _g359(typeInfo.Name, "", "");
        }
        isType = false;
        if (_g1442._g144(rootIdentifier, out string type, out string genericArguments, out string arraySize, restrictedLookup, false) && type.Length > 0)
        {
            typeInfo = _g2017._g2018.FindByImportedName(type, genericArguments.Length > 0 ? _g780._g789(genericArguments) : 0);
            return new _g359(typeInfo != null ? typeInfo.Name : type, genericArguments, arraySize);
        }
        return null;
    }
}
