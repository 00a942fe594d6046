namespace Options
{
    /// <summary>
    /// Both switches persist through SetOptions under fixed string keys. Changing a key string
    /// leaves any value saved under the old key unread.
    /// </summary>
    internal static class MigrationOptions
    {
        private const string HandlesToDelegatesKey = "do_not_convert_handles_clause_to_delegates";
        public static bool DoNotConvertHandlesClauseToDelegates
        {
            get
            {
                // Defaults to false whenever no value is stored for this key.
                return SetOptions.Get(HandlesToDelegatesKey, false);
            }
            set
            {
                SetOptions.Set(HandlesToDelegatesKey, value);
            }
        }

        private const string HandlesForExternalFieldsKey = "include_handles_clause_conversion_with_member_field_declared_externally";
        public static bool IncludeHandlesClauseConversionWithMemberFieldDeclaredExternally
        {
            get
            {
                return SetOptions.Get(HandlesForExternalFieldsKey, false);
            }
            set
            {
                SetOptions.Set(HandlesForExternalFieldsKey, value);
            }
        }
    }
}
