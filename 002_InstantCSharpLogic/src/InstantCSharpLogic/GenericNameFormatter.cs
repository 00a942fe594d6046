/// <summary>
/// Thin wrapper that passes a generic part to _g780._g794.
/// </summary>
internal static class GenericNameFormatter
{
	public static string Format(string genericPart)
	{
		return _g780._g794(genericPart);
	}
}
