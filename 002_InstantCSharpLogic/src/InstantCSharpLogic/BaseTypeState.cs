internal enum BaseTypeState
{
    NotSet
}
