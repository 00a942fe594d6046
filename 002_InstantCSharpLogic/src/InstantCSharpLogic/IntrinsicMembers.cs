/// <summary>
/// True when the name matches any public method name of object, ignoring case.
/// </summary>
internal static class IntrinsicMembers
{
    public static bool IsIntrinsic(string name)
    {
        return Array.Exists(typeof(object).GetMethods(), method => string.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase));
    }
}
