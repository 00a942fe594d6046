internal enum BaseTypeState
{
    NotSet,
    Set
}
