/*
 * Immutable record of a declared member: its name, source file, definition, declared type,
 * parameters and flags telling where and how it was declared. GetCode splits the declared type
 * into its name, generic argument and array suffix parts.
 */
using System.Collections.Generic;

internal sealed class MemberDeclaration
{
	public MemberDeclaration(string name, string filePath, Copyright_LorriVik_g346 definition, _g2468 typeRef, IReadOnlyList<_g2735> parameters, bool isModuleMember, bool isOverloaded, bool hasCustomAccessors, bool isWritable, bool isImported, bool inRegion)
	{
		Name = name;
		FilePath = filePath;
		Definition = definition;
		TypeRef = typeRef;
		Parameters = parameters;
		IsModuleMember = isModuleMember;
		IsOverloaded = isOverloaded;
		HasCustomAccessors = hasCustomAccessors;
		IsWritable = isWritable;
		IsImported = isImported;
		InRegion = inRegion;
	}

	public string Name { get; }

	public string FilePath { get; }

	public Copyright_LorriVik_g346 Definition { get; }

	public _g2468 TypeRef { get; }

	public IReadOnlyList<_g2735> Parameters { get; }

	public bool IsModuleMember { get; }

	public bool IsOverloaded { get; }

	public bool HasCustomAccessors { get; }

	public bool IsWritable { get; }

	public bool IsImported { get; }

	public bool InRegion { get; }

	/// <summary>
	/// Each type part is an empty string when TypeRef is null, so callers never receive null for a
	/// missing type. inRegion is passed through unchanged.
	/// </summary>
	public void GetCode(out string typeName, out string genericArguments, out string arraySuffix, out bool inRegion)
	{
		typeName = TypeRef == null ? "" : TypeRef.TypeName;
		genericArguments = TypeRef == null ? "" : TypeRef.GenericArguments;
		arraySuffix = TypeRef == null ? "" : TypeRef.ArraySuffix;
		inRegion = InRegion;
	}
}
