/// <summary>
/// A type name paired with its generic arity, compared by value.
/// </summary>
internal sealed class TypeNameReference
{
	public string TypeName { get; }
	public int GenericParameterCount { get; }

	public string Name => TypeName;

	public int Arity => GenericParameterCount;

	public TypeNameReference(string name, int arity)
	{
		TypeName = name;
		GenericParameterCount = arity;
	}

	public override bool Equals(object obj)
	{
		// Names compare ordinally and case-sensitively, so ("List", 1) equals ("List", 1) but not
		// ("list", 1) or ("List", 2).
		return obj is TypeNameReference other && other.TypeName == TypeName && other.GenericParameterCount == GenericParameterCount;
	}

	public override int GetHashCode()
	{
		// A null name hashes as "", which agrees with Equals treating two null names as equal.
		return (TypeName ?? "").GetHashCode() ^ GenericParameterCount;
	}
}
