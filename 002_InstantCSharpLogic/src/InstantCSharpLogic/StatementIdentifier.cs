/// <summary>
/// Classifies a statement as an event, a method (operators included), a property or a field by
/// delegating to _g3068 checks.
/// </summary>
internal static class StatementIdentifier
{
    public static bool IsEventStatement(string statement, out bool isCustomEvent)
    {
        isCustomEvent = _g3068.IsCustomEvent(statement);
        // isCustomEvent is always set. A custom event skips the plain event-declaration check.
        return isCustomEvent || _g3068.IsEventDeclaration(statement);
    }

    public static bool IsMethodStatement(string statement)
    {
        return _g3068.IsMethodHeader(statement, out _) || _g3068.IsOperatorHeader(statement);
    }

    public static bool IsPropertyStatement(string statement)
    {
        return _g3068.IsPropertyHeader(statement);
    }

    public static bool IsFieldStatement(string statement)
    {
        // A field is found by elimination: any statement that none of the event, method, property,
        // delegate, class, structure or enum checks accept counts as one.
        return !IsEventStatement(statement, out _) && !IsMethodStatement(statement) && !IsPropertyStatement(statement) && !_g3068.IsDelegateDeclaration(statement) && !_g3068.IsClassHeader(statement) && !_g3068.IsStructureHeader(statement) && !_g3068.IsEnumHeader(statement);
    }
}
