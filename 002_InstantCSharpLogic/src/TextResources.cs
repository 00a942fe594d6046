/*
 * Looks up _g2129 entries held in the AdditionalParameters of the outer type info, either by
 * resource name to build _g2152 subscriptions or by auxiliary text to return a referenced path.
 * ClauseEntry stores one statement together with the conditional-compilation symbol current when
 * it was recorded. It writes that statement into a running block, opening and closing #if sections
 * as the symbol changes.
 */
using System.Collections.Generic;

internal sealed class _g2129
{
	private readonly string auxiliaryText;
	private readonly string _index;
	private readonly string referencedPath;
	private readonly string resourceName;
	private readonly string resourceValueText;
	private bool removed;
	public _g2129(string auxiliaryText, string index, string referencedPath, string resourceName, string resourceValueText)
	{
		this.auxiliaryText = auxiliaryText;
		_index = index;
		this.referencedPath = referencedPath;
		this.resourceName = resourceName;
		this.resourceValueText = resourceValueText;
		removed = false;
	}

	/// <summary>
	/// Output stays null when there is no outer info or no entry list. Each matching entry not yet
	/// removed yields its value text after the last dot, so "Me.Button1.Click" gives "Click". The
	/// entry is then marked removed so later calls skip it.
	/// </summary>
	public static void _g2133(string designerCodeText,
		out List<_g2152> delegatesInformation)
	{
		delegatesInformation = null;

		_g2919 staticOuterInfo = _g2820._g2018._g1135;
		if (staticOuterInfo != null)
		{
			IReadOnlyList<_g2129> resources = staticOuterInfo.AdditionalParameters;
			if (resources != null)
			{
				delegatesInformation = new List<_g2152>();

				for (int index = 0; index < resources.Count; index++)
				{
					if (!resources[index].removed && _g558.Copyright_LorriVik_g561(resources[index].resourceName, designerCodeText))
					{
						string memberName;
						int lastDotIndex = resources[index].resourceValueText.LastIndexOf('.');
						if (lastDotIndex > -1)
							memberName = resources[index].resourceValueText.Substring(lastDotIndex + 1);
						else
							memberName = resources[index].resourceValueText;

						delegatesInformation.Add(new _g2152(memberName, resources[index].auxiliaryText));
						resources[index].removed = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// An empty value returns "" without any lookup. The value is passed through _g798._g805 before
	/// comparing, and the first entry whose auxiliary text matches wins.
	/// </summary>
	public static string _g2134(string resourceValue)
	{
		if (resourceValue.Length > 0)
		{
			_g2919 staticOuterInfo = _g2820._g2018._g1135;
			if (staticOuterInfo != null)
			{
				IReadOnlyList<_g2129> resources = staticOuterInfo.AdditionalParameters;
				if (resources != null)
				{
					resourceValue = _g798._g805(resourceValue, -1);

					for (int index = 0; index < resources.Count; index++)
					{
						if (_g558.Copyright_LorriVik_g561(resources[index].auxiliaryText, resourceValue))
							return resources[index].referencedPath;
					}
				}
			}
		}
		return "";
	}
}

internal sealed class ClauseEntry
{
	private readonly string _statement;
	private readonly string _condition;
	public ClauseEntry(string statement, ConditionalCompilationTracker functionVariables)
	{
		_statement = statement;
		_condition = functionVariables._g1107;
	}

	/// <summary>
	/// For conditions "", "DEBUG", "DEBUG" with statements a, b, c, the result is "a", "#if DEBUG",
	/// "b", "c" on separate lines. The caller appends the closing #endif.
	/// </summary>
	public void _WriteDelegateLines(ref string currentResult, ref string currentElseDirective, string tabs)
	{
		if (_condition != currentElseDirective)
		{
			if (currentElseDirective.Length > 0)
			{
				currentResult = currentResult + "\r\n#endif";
			}
			if (_condition.Length > 0)
			{
				currentResult = currentResult + "\r\n#if " + _condition;
			}
		}
		currentElseDirective = _condition;

		if (currentResult.Length > 0)
		{
			currentResult = currentResult + "\r\n";
		}
		currentResult = currentResult + tabs + _statement;
	}
}
