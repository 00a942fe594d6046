internal sealed class EventDeclaration
{
	public EventDeclaration(string name, string access, string delegateTypeName, string typeArguments, bool isCustom, bool isShared, bool isImplementing)
	{
		Name = name;
		Access = access;
		DelegateTypeName = delegateTypeName;
		TypeArguments = typeArguments;
		IsCustom = isCustom;
		IsShared = isShared;
		IsImplementing = isImplementing;
	}

	public string Name { get; }

	public string Access { get; }

	public string DelegateTypeName { get; }

	public string TypeArguments { get; }

	public bool IsCustom { get; }

	public bool IsShared { get; }

	public bool IsImplementing { get; }
}
