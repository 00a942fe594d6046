/// <summary>
/// Product identifier enum with a single value.
/// </summary>
internal enum ConverterProduct
{
    InstantCSharp
}
