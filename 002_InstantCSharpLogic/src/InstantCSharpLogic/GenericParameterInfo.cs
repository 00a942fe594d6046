/// <summary>
/// Immutable name and position of a generic type parameter.
/// </summary>
internal sealed class GenericParameterInfo
{
	public string _name { get; }
	public int Position { get; }

	public GenericParameterInfo(string name, int position)
	{
		_name = name;
		Position = position;
	}
}
