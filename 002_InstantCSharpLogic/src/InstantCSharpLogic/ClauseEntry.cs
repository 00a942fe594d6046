internal sealed class ClauseEntry
{
	public string _name { get; }
	public _g492 Location { get; }

	public ClauseEntry(string name, _g492 location)
	{
		_name = name;
		Location = location;
	}
}
