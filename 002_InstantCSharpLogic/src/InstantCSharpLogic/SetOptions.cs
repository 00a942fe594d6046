/*
 * Keeps process-wide named options as strings in one static dictionary with case-insensitive keys.
 * The Set overloads store the value's ToString() text, and the Get overloads parse it back. Get
 * falls back to the supplied default when the key is missing or the text does not parse, and Clear
 * drops every entry.
 */
using System.Collections.Generic;

internal static class SetOptions
{
    /// <summary>
    /// Example: Set("Tabs", 4) stores "4", and Get("tabs", 0) then returns 4. Get("Tabs", false)
    /// fails bool.TryParse and returns false.
    /// </summary>
    private static readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public static bool Get(string key, bool defaultValue)
    {
        if (_values.TryGetValue(key, out string value) && bool.TryParse(value, out bool result))
            return result;
        return defaultValue;
    }

    public static int Get(string key, int defaultValue)
    {
        if (_values.TryGetValue(key, out string value) && int.TryParse(value, out int result))
            return result;
        return defaultValue;
    }

    public static string Get(string key, string defaultValue)
    {
        if (_values.TryGetValue(key, out string value))
            return value;
        return defaultValue;
    }

    public static TEnum Get<TEnum>(string key, string defaultName, IReadOnlyDictionary<string, TEnum> values)
    {
        // The stored text is looked up in the caller's map using that map's own comparer.
        // values[defaultName] throws KeyNotFoundException when the default name is not a key.
        if (_values.TryGetValue(key, out string value) && values.TryGetValue(value, out TEnum result))
            return result;
        return values[defaultName];
    }

    public static void Set(string key, bool value)
    {
        _values[key] = value.ToString();
    }

    public static void Set(string key, int value)
    {
        _values[key] = value.ToString();
    }

    public static void Set(string key, string value)
    {
        _values[key] = value;
    }

    public static void Set<TEnum>(string key, TEnum value)
    {
        // Enum values are stored by ToString(), so the map passed to the enum Get must be keyed by
        // those names for the value to come back.
        _values[key] = value.ToString();
    }

    public static void Clear()
    {
        _values.Clear();
    }
}
