/// <summary>
/// RequiresConstructor returns false for any name that _g1442._g1505 places in a category other
/// than None. Otherwise it trusts the library table's struct category, or falls back to
/// _g359.IsValueType. IsIndexable accepts the string category or asks _g2468 for an indexer.
/// </summary>
internal static class type_checks
{
    public static bool RequiresConstructor(string typeName)
    {
        if (_g1442._g1505(typeName) != _g335.None)
        {
            return false;
        }
        _g2919 type = _g2820._g2018._g1137(typeName, -1);
        if (type != null)
        {
            return type._g274 == Copyright_LorriVik_g336.DotNetStructType;
        }
        return new _g359(typeName, "", "").IsValueType;
    }

    public static bool IsIndexable(string typeName, _g335 elementCategory)
    {
        if (_g1442._g1505(typeName) == _g335.String)
        {
            return true;
        }
        return new _g2468(typeName, "", "", false, new _g492(), false).HasIndexer;
    }
}
