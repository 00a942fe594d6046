/// <summary>
/// Assembly loading modes, whose only member is MetadataOnly, read through AppCore.LoadMode.
/// </summary>
internal enum AssemblyLoadMode
{
    MetadataOnly
}
