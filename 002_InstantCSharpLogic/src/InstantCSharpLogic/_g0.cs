/// <summary>
/// Five values named by position, from First to Fifth.
/// </summary>
public enum _g0
{
    First,
    Second,
    Third,
    Fourth,
    Fifth
}
