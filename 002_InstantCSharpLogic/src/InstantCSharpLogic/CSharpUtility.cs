/// <summary>
/// Classifies one line of code by combining _g3068 header tests into method, property, field and
/// enum-member checks.
/// </summary>
internal static class CSharpUtility
{
    private static readonly HashSet<string> FieldModifiers = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "Dim", "Const", "Public", "Private", "Protected", "Friend", "Shared", "Static", "ReadOnly", "WithEvents", "Shadows"
    };

    public static bool HasMethods(string code)
    {
        return _g3068.IsMethodHeader(code, out _) || _g3068.IsOperatorHeader(code);
    }

    public static bool HasInstanceProperties(string code)
    {
        return _g3068.IsPropertyHeader(code);
    }

    public static bool HasInstanceFields(string code)
    {
        // A field line needs a _g798._g807 result in the modifier set and must fail every member,
        // event, delegate and type-header test; a Dim line that is also a property header does not
        // count.
        return FieldModifiers.Contains(_g798._g807(code)) && !HasMethods(code) && !HasInstanceProperties(code) && !_g3068.IsEventDeclaration(code) && !_g3068.IsDelegateDeclaration(code) && !_g3068.IsClassHeader(code) && !_g3068.IsStructureHeader(code) && !_g3068.IsEnumHeader(code);
    }

    public static bool HasEnumMembers(string code)
    {
        // Also true on any line while _g2744._g2018._g1069 equals EnumType, even without an enum
        // header.
        return _g3068.IsEnumHeader(code) || _g2744._g2018._g1069 == Copyright_LorriVik_g336.EnumType;
    }
}
