/// <summary>
/// Key for a library type by name and generic parameter count, so the same name with 1 or 2
/// parameters gives two distinct keys. Name must be non-null for hashing.
/// </summary>
internal sealed class LibraryTypeReference
{
	public LibraryTypeReference(string name, int genericParameterCount)
	{
		Name = name;
		GenericParameterCount = genericParameterCount;
	}

	public string Name { get; }

	public int GenericParameterCount { get; }

	public override bool Equals(object obj)
	{
		return obj is LibraryTypeReference other && other.Name == Name && other.GenericParameterCount == GenericParameterCount;
	}

	public override int GetHashCode()
	{
		return Name.GetHashCode() ^ GenericParameterCount;
	}
}
