/*
 * A process-wide map from using alias to target name, with aliases compared case-insensitively.
 */
using System;
using System.Collections.Concurrent;

internal sealed class UsingAliases
{
	private readonly ConcurrentDictionary<string, string> targets = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

	public static UsingAliases Instance { get; } = new UsingAliases();

	public void Add(string alias, string target)
	{
		// Empty aliases or targets are ignored, and a repeated alias overwrites its earlier
		// target.
		if (alias.Length > 0 && target.Length > 0)
		{
			targets[alias] = target;
		}
	}

	public string GetAliasTarget(string alias)
	{
		// An unknown alias gives "".
		return targets.TryGetValue(alias, out string target) ? target : "";
	}
}
