internal sealed class Copyright_LorriVik_g2446
{
	public string _name { get; }
	public string SurroundingClassName { get; }
	public string Namespace { get; }
	public Copyright_LorriVik_g346 Signature { get; }
	public bool Origin { get; }

	public Copyright_LorriVik_g2446(string name, string surroundingClassName, string namespaceName, int parameterCount, int requiredParameterCount, bool hasParamArray, bool isFunction, bool isProperty, bool isGeneric, bool requiresAssignment)
	{
		_name = name;
		SurroundingClassName = surroundingClassName;
		Namespace = namespaceName;
		Signature = new Copyright_LorriVik_g346(name, isFunction, false, isProperty, parameterCount, requiredParameterCount, hasParamArray, true, isGeneric);
		Origin = requiresAssignment;
	}

	public Copyright_LorriVik_g2446(string name, string surroundingClassName, string namespaceName, bool requiresAssignment)
	{
		_name = name;
		SurroundingClassName = surroundingClassName;
		Namespace = namespaceName;
		Origin = requiresAssignment;
	}

	public Copyright_LorriVik_g2446(string name, string surroundingClassName, string namespaceName)
	{
		_name = name;
		SurroundingClassName = surroundingClassName;
		Namespace = namespaceName;
	}
}
