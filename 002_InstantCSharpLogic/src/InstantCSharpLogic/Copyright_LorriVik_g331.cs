/// <summary>
/// Enum of three collection shapes: list, dictionary and array.
/// </summary>
internal enum Copyright_LorriVik_g331
{
    ListType,
    DictionaryType,
    ArrayType
}
