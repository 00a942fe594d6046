/*
 * Holds a path, a reference flag and a settable processed flag, and derives Name by cutting the
 * path after a returned index, then dropping the last dot-suffix.
 */
namespace InstantCSharpConsole;

public sealed class TypeMetadata
{
	public string Path { get; }
	public string Name { get; }
	public bool IsReference { get; }
	public bool IsProcessed { get; set; }

	public TypeMetadata(string path, bool isReference)
	{
		Path = path;
		IsReference = isReference;
		int separatorIndex = _g558._g560(path, -1);
		string fileName = separatorIndex > -1 ? path[(separatorIndex + 1)..] : path;
		int dotIndex = fileName.LastIndexOf('.');
		// Only the last dot is removed, so "Foo.Bar.cs" becomes "Foo.Bar"; with no dot the whole
		// name stays.
		Name = dotIndex > -1 ? fileName[..dotIndex] : fileName;
	}
}
