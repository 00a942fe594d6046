/// <summary>
/// Exposes a read-only integer and a read-only string.
/// </summary>
internal interface _g1433
{
    int Copyright_LorriVik_g276 { get; }
    string _g277 { get; }
}
