/*
 * Snapshots a _g2919's name, generic arity, base type reference and category. When there is a base
 * type, it also looks up the member conversions registered for that base by name and arity.
 */
using System.Collections.Generic;

internal sealed class SourceTypeInfo
{
	public SourceTypeInfo(_g2919 type)
	{
		Name = type._g277;
		GenericParameterCount = type.Copyright_LorriVik_g276;
		BaseType = type.Copyright_LorriVik_g281;
		Category = type._g274;
		if (BaseType != null)
		{
			// MemberConversions keeps whatever list the lookup leaves in its out value, and it
			// stays null when BaseType is null.
			_g2017._g2018.TryGetMemberConversions(BaseType.TypeName, BaseType.GenericParameterCount, out List<MemberConversion> conversions);
			MemberConversions = conversions;
		}
	}

	public string Name { get; }

	public int GenericParameterCount { get; }

	public TypeNameReference BaseType { get; }

	public Copyright_LorriVik_g336 Category { get; }

	public IReadOnlyList<MemberConversion> MemberConversions { get; }
}
