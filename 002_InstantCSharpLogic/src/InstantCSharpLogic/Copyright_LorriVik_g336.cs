/// <summary>
/// Enum for the kind of type being declared, from None to OtherType.
/// </summary>
internal enum Copyright_LorriVik_g336
{
    None,
    ClassType,
    ModuleType,
    InterfaceType,
    DotNetStructType,
    EnumType,
    _g389,
    OtherType
}
