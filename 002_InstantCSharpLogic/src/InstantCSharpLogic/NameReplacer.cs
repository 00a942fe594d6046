/*
 * Applies lists of NameReplacement entries to one line in a fixed order, and checks whether a
 * rename pair is already listed.
 */
using System.Collections.Generic;

internal static class NameReplacer
{
	/// <summary>
	/// Range replacements run before member replacements, so member renames act on text that range
	/// renames have already changed.
	/// </summary>
	public static void ApplyMemberReplacements(List<NameReplacement> rangeReplacements, List<NameReplacement> memberReplacements, ref string line, bool inAttribute)
	{
		foreach (NameReplacement replacement in rangeReplacements)
		{
			replacement.Apply(ref line);
		}
		foreach (NameReplacement replacement in memberReplacements)
		{
			replacement.Apply(ref line);
		}
	}

	/// <summary>
	/// The order is parameters, locals, static locals, then labels, and label renames are skipped
	/// inside attributes. Each later list works on text that earlier lists already changed, so a
	/// new name from an earlier rename can be renamed again.
	/// </summary>
	public static void ApplyLocalReplacements(List<NameReplacement> localReplacements, List<NameReplacement> parameterReplacements, List<NameReplacement> labelReplacements, List<NameReplacement> staticLocalReplacements, ref string line, bool inAttribute)
	{
		foreach (NameReplacement replacement in parameterReplacements)
		{
			replacement.Apply(ref line);
		}
		foreach (NameReplacement replacement in localReplacements)
		{
			replacement.Apply(ref line);
		}
		foreach (NameReplacement replacement in staticLocalReplacements)
		{
			replacement.Apply(ref line);
		}
		if (!inAttribute)
		{
			foreach (NameReplacement replacement in labelReplacements)
			{
				replacement.Apply(ref line);
			}
		}
	}

	/// <summary>
	/// Both the old and the new name must match. ignoreCase switches from ordinal equality to the
	/// _g558 name comparison.
	/// </summary>
	public static bool HasReplacement(List<NameReplacement> replacements, string oldName, string newName, bool ignoreCase)
	{
		foreach (NameReplacement replacement in replacements)
		{
			if (ignoreCase ? _g558.Copyright_LorriVik_g561(replacement.OldName, oldName) && _g558.Copyright_LorriVik_g561(replacement.NewName, newName) : replacement.OldName == oldName && replacement.NewName == newName)
			{
				return true;
			}
		}
		return false;
	}
}
