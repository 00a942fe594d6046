/// <summary>
/// Three cases, named for nothing special, System.String and System.Convert.
/// </summary>
internal enum _g147
{
    NothinSpecial,
    SystemString,
    SystemConvert
}
