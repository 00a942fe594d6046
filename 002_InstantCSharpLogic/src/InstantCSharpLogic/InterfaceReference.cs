/// <summary>
/// Key for an interface by full name and arity, equal when both match; the hash treats a null name
/// as an empty string.
/// </summary>
internal sealed class InterfaceReference : _g1433
{
	public string _g277 { get; }
	public int Copyright_LorriVik_g276 { get; }

	public InterfaceReference(string fullName, int arity)
	{
		_g277 = fullName;
		Copyright_LorriVik_g276 = arity;
	}

	public override bool Equals(object obj)
	{
		return obj is InterfaceReference other && other._g277 == _g277 && other.Copyright_LorriVik_g276 == Copyright_LorriVik_g276;
	}

	public override int GetHashCode()
	{
		return (_g277 ?? "").GetHashCode() ^ Copyright_LorriVik_g276;
	}
}
