/// <summary>
/// Immutable record of a constant: its name, owning type, declared type and type suffix.
/// </summary>
internal sealed class ConstantInfo
{
	public string _name { get; }
	public string OwnerTypeName { get; }
	public string TypeName { get; }
	public string TypeSuffix { get; }

	public ConstantInfo(string name, string ownerTypeName, string typeName, string typeSuffix)
	{
		_name = name;
		OwnerTypeName = ownerTypeName;
		TypeName = typeName;
		TypeSuffix = typeSuffix;
	}
}
