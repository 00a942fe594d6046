internal sealed class EventData
{
	public string Name { get; }
	public string ContainingType { get; private set; }
	public string Access { get; }
	public string DelegateTypeName { get; }
	public string TypeArguments { get; }
	public bool IsPrivate { get; }
	public bool IsCustom { get; }
	public bool IsExplicitlyTyped { get; }
	public bool IsShared { get; }

	public EventData(string name, string containingType, string access, string delegateTypeName, string typeArguments, bool isPrivate, bool isCustom, bool isShared, bool isExplicitlyTyped, bool isImplementing)
	{
		Name = name;
		ContainingType = containingType;
		Access = access;
		DelegateTypeName = delegateTypeName;
		TypeArguments = typeArguments;
		IsPrivate = isPrivate;
		IsCustom = isCustom;
		IsExplicitlyTyped = isExplicitlyTyped;
		IsShared = isShared;
	}

	public static EventData FromDeclaration(EventDeclaration declaration, string containingType)
	{
		return new EventData(declaration.Name, containingType, declaration.Access, declaration.DelegateTypeName, declaration.TypeArguments, declaration.Access == _g1687._g1780, declaration.IsCustom, declaration.IsShared, declaration.DelegateTypeName.Length > 0, declaration.IsImplementing);
	}

	public static EventData CopyWithContainingType(EventData source, string containingType)
	{
		var copy = (EventData)source.MemberwiseClone();
		copy.ContainingType = containingType;
		return copy;
	}
}
