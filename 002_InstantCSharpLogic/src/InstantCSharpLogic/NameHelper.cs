/// <summary>
/// Gets the namespace part of a type name, ignoring generic arguments, so
/// System.Collections.Generic.List&lt;int&gt; gives System.Collections.Generic. Also swaps
/// parentheses for square brackets.
/// </summary>
internal static class NameHelper
{
	public static string GetNamespace(string typeName)
	{
		string name = typeName.Trim();
		int genericIndex = name.IndexOf('<');
		if (genericIndex > -1)
		{
			name = name.Substring(0, genericIndex);
		}
		int dotIndex = name.LastIndexOf('.');
		return dotIndex > -1 ? name.Substring(0, dotIndex) : "";
	}

	public static string FormatSuffix(string suffix)
	{
		return suffix.Replace('(', '[').Replace(')', ']');
	}
}
