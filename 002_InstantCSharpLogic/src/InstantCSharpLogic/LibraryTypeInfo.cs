/*
 * Snapshot of a library type taken from a type definition: its name, its category, an optional
 * base type and the member conversions passed in.
 */
using System.Collections.Generic;

internal sealed class LibraryTypeInfo
{
	public LibraryTypeInfo(TypeDefinition definition, IReadOnlyList<MemberConversion> memberConversions)
	{
		Name = definition._g277;
		Category = definition._g274;
		// BaseType stays null when the definition has no base reference; otherwise it keeps the
		// base's name and generic parameter count.
		if (definition.Copyright_LorriVik_g281 != null)
		{
			BaseType = new LibraryTypeReference(definition.Copyright_LorriVik_g281._g277, definition.Copyright_LorriVik_g281.Copyright_LorriVik_g276);
		}
		MemberConversions = memberConversions;
	}

	public string Name { get; }

	public LibraryTypeReference BaseType { get; }

	public Copyright_LorriVik_g336 Category { get; }

	public IReadOnlyList<MemberConversion> MemberConversions { get; }
}
