/// <summary>
/// Holds one rename; _g465 rewrites a line from oldName to newName through _g1575._g1610, unless
/// oldName is empty or unchanged.
/// </summary>
internal sealed class _g455
{
	private readonly string oldName;
	private readonly string newName;

	public _g455(string oldName, string newName)
	{
		this.oldName = oldName;
		this.newName = newName;
	}

	public void _g465(ref string line)
	{
		if (oldName.Length > 0 && oldName != newName)
		{
			line = _g1575._g1610(line, oldName, newName, true, false);
		}
	}
}
