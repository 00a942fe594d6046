internal sealed class TypeNameReference
{
	public string _g364 { get; }
	public int Copyright_LorriVik_g276 { get; }

	public TypeNameReference(string name, int arity)
	{
		_g364 = name;
		Copyright_LorriVik_g276 = arity;
	}
}
