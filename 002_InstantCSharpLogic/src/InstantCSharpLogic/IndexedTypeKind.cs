/// <summary>
/// Kinds of indexed type: none, arrays, generic elements or indexer types.
/// </summary>
internal enum IndexedTypeKind
{
    None,
    ArrayObjectType,
    GenericElementType,
    NonGenericTypeWithIndexer
}
