using System;
using System.Collections.Generic;

internal sealed class Copyright_LorriVik_g481
{
	private static bool linqRequired;
	private readonly System.Collections.Generic.List<NamespaceEntry> namespaces;

	public Copyright_LorriVik_g481()
	{
		linqRequired = false;
		namespaces = new System.Collections.Generic.List<NamespaceEntry>();
		namespaces.Add(new NamespaceEntry("System", new string[] {"Activator", "Array", "Convert", "DateTime", "IntPtr", "Math", "MathF", "Nullable", "StringComparison", "Type", "UIntPtr"}));
		namespaces.Add(new NamespaceEntry("System.Diagnostics", new string[] {"DebuggerNonUserCode"}));
		namespaces.Add(new NamespaceEntry("System.Runtime.CompilerServices", new string[] {"AccessedThroughProperty", "MethodImpl", "MethodImplOptions", "SpecialName"}));
		namespaces.Add(new NamespaceEntry("System.Runtime.InteropServices", new string[] {"CharSet", "DllImport"}));
		namespaces.Add(new NamespaceEntry("System.Threading", new string[] {"Thread"}));
		namespaces.Add(new NamespaceEntry("System.Windows.Forms", new string[] {"DialogResult", "MessageBox"}));
		namespaces.Add(new NamespaceEntry("System.Xml.Linq", new string[] {"XElement"}));
	}

	public Copyright_LorriVik_g481 _g487
	{
		get
		{
			// MemberwiseClone is shallow, so the clone shares the namespaces list and its entries,
			// including their _active flags.
			return (Copyright_LorriVik_g481)this.MemberwiseClone();
		}
	}

	public static void _g488()
	{
		linqRequired = true;
	}

	public void _g489(ref string code)
	{
		// When _g53._g69 is set, nothing is removed from code for which _g558._g565 finds "Imports
		// ".
		if (_g53._g69 && _g558._g565(code, "Imports "))
			return;

		foreach (NamespaceEntry child in namespaces)
		{
			if (RemoveQualifier(ref code, child))
			{
				// The System namespace is marked active only when _g5._g14 is set. Other
				// namespaces are marked whenever a qualifier was removed.
				if (!child.IsSystem || _g5._g14)
					child._active = true;
			}
		}
	}

	/// <summary>
	/// Returns true when at least one qualifier counted as removed. For example,
	/// "System.Math.Max(a, b)" becomes "Math.Max(a, b)" if _g807 reads "Math" after the dot.
	/// </summary>
	private bool RemoveQualifier(ref string code, NamespaceEntry entry)
	{
		if (code.IndexOf('.') == -1)
			return false;

		bool removed = false;
		int index = -1;
		while ((index = _g1575._g1617(code, entry._name, index + 1, true)) > -1)
		{
			if (AppCore._g43)
				return false;

			if (_g1575._g1630(code, index + entry._name.Length) == '.')
			{
				bool nullableDisable = false;
				bool moreThanOneLeftToRight = false;
				bool found = false;
				int start = index + (entry._name + ".").Length; // Name + '.'
				if (entry.Members.Count > 0)
				{
					// An entry without members accepts any "Name." qualifier. Otherwise the word
					// right after the dot must exactly match a listed member.
					string member = _g798._g807(code, start);
					if (member.Length > 0)
					{
						foreach (var item in entry.Members)
						{
							if (member == item)
							{
								// A match is left alone when _g1592 finds ".DialogResult =" at the
								// position before it.
								if (index <= 0 || !_g1575._g1592(code, index - 1, ".DialogResult =", true, true))
								{
									// A member is kept qualified if any of these _g2820 registry
									// checks claims its name.
									if (!_g2820._g2018._g1155(item) && !_g2820._g2018._g1173(item) && !_g2820._g2018.Copyright_LorriVik_g1161(item) && !_g2820._g2018._g1177(item) && !_g2820._g2018._g1165(item) && !_g2820._g2018._g2897(item) && !_g2820._g2018._g2898(item))
									{
										if (item == "Nullable")
											nullableDisable = true;
										else
											moreThanOneLeftToRight = true;

										found = true;
										break;
									}
								}
							}
						}
					}
				}
				else
					found = true;

				if (found)
				{
					code = code.Remove(index, entry._name.Length + 1);

					if (!(Options.Copyright_LorriVik_g2561._g2734 & nullableDisable) || moreThanOneLeftToRight)
						removed = true;
				}
			}
		}
		return removed;
	}

	public System.Collections.Generic.IReadOnlyList<string> Copyright_LorriVik_g491
	{
		get
		{
			var list = new System.Collections.Generic.List<string>();
			foreach (NamespaceEntry child in namespaces)
			{
				if (child._active)
					list.Add(child._name);
			}
			// System.Linq is added after the active entries, so it is always last.
			if (linqRequired)
				list.Add("System.Linq");
			return list;
		}
	}

	private sealed class NamespaceEntry
	{
		public string _name {get; }
		public bool _active;
		public bool IsSystem {get; }
		public System.Collections.Generic.List<string> Members {get; } = new System.Collections.Generic.List<string>();

		public NamespaceEntry(string name, System.Collections.Generic.IReadOnlyList<string> members)
		{
			_name = name;
			IsSystem = name == "System";
			foreach (var item in members)
			{
				// Names reported by _g1139 or _g127 at arity 0 are dropped. The entries are built
				// in the constructor, so the filter reflects those registries as they are at
				// construction time.
				if (!_g2820._g2018._g1139(item, 0) && !_g2017._g2018._g127(item, 0))
					Members.Add(item);
			}
		}
	}
}
