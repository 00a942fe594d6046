/// <summary>
/// Immutable name-and-arity pair that satisfies _g1433 through its two properties.
/// </summary>
internal sealed class Copyright_LorriVik_g471 : _g1433
{
	public Copyright_LorriVik_g471(string name, int arity)
	{
		_g277 = name;
		Copyright_LorriVik_g276 = arity;
	}

	public string _g277 { get; }

	public int Copyright_LorriVik_g276 { get; }
}
