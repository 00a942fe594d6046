/// <summary>
/// Reports whether a variable is followed, somewhere in a statement, by a member other than the
/// common object members. It returns false at once when the _g3264 flag is set or the name is
/// empty.
/// </summary>
internal static class DataTypeHelper
{
    private static readonly string[] ObjectMembers = { "Equals", "GetHashCode", "GetType", "ReferenceEquals", "ToString" };

    public static bool CheckIfInitializationIsFullFormVarDataType(string statement, string variableName)
    {
        if (_g3264.Copyright_LorriVik_g3271 || variableName.Length == 0)
            return false;

        int index = -1;
        while ((index = _g1575._g1617(statement, variableName, index + 1, false)) > -1)
        {
            int memberStart = index + variableName.Length;
            // Only occurrences followed directly by '.' count. If the member read there is Length
            // the result is true; if it is ToString the search goes on.
            if (_g1575._g1630(statement, memberStart) != '.')
                continue;

            string member = _g798._g807(statement, statement.IndexOf('.', memberStart) + 1);
            if (member.Length > 0 && !_g558._g575(member, ObjectMembers))
                return true;
        }
        return false;
    }
}
