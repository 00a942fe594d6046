internal enum ReferenceKind
{
    Qualified,
    Unqualified
}
