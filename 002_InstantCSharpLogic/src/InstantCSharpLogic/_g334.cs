/// <summary>
/// Scope level, from local through method or property and class up to global.
/// </summary>
internal enum _g334
{
    Local,
    MethodProperty,
    ClassLevel,
    Global
}
