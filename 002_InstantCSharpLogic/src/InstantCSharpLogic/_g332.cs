/// <summary>
/// Three-way tag: user code, a cast, or a conversion cast.
/// </summary>
internal enum _g332
{
    UserCode,
    Cast,
    ConvertCast
}
