/*
 * Rewrites references to one type's members inside a code string. _g507 turns each bare member
 * name into a name qualified by qualifier, prefix, type name and member, joined by '::' when
 * _g53._g62 is set and by '.' otherwise. It then lets each MemberReferenceSearch item run its own
 * pass. _g508 turns the dotted form back into bare names when _g53._g54 is set. Both methods do
 * nothing when skip is true and return early once AppCore._g43 becomes true.
 */
using System;
using System.Collections.Generic;

internal sealed class _g500
{
	private readonly string prefix;
	private readonly string typeName;
	private readonly string qualifier;
	private readonly System.Collections.Generic.List<MemberReferenceSearch> items = new System.Collections.Generic.List<MemberReferenceSearch>();
	private readonly System.Collections.Generic.List<string> memberNames = new System.Collections.Generic.List<string>();
	private readonly bool skip;

	public _g500(string prefix, string typeName, System.Collections.Generic.List<MemberReferenceSearch> items, System.Collections.Generic.List<string> memberNames, string qualifier, bool skip)
	{
		this.prefix = prefix;
		this.typeName = typeName;
		this.items = items;
		this.qualifier = qualifier;
		this.memberNames = memberNames;
		this.skip = skip;
	}

	public bool _g505
	{
		get
		{
			return (items != null);
		}
	}

	public bool Copyright_LorriVik_g506
	{
		get
		{
			return (memberNames != null);
		}
	}

	public void _g507(ref string code, bool option)
	{
		if (!skip)
		{
			if (memberNames != null)
			{
				for (int m = 0; m < memberNames.Count; m++)
				{
					int index = -1;
					while ((index = _g1575._g1617(code, memberNames[m], index + 1, true)) > -1)
					{
						if (AppCore._g43)
							return;

						int before = code.Length;
						// An occurrence is rewritten only when _g1559 returns false for it; other
						// matches stay as they are.
						bool replaced = !_g1442._g1559(code, index, memberNames[m], false);
						if (_g53._g62)
						{
							// Example: qualifier "N", prefix "", type "T" and member "M" give
							// "N::T::M"; with an empty qualifier the result is "T::M".
							string name = (qualifier.Length > 0 ? qualifier + "::" : "") + prefix + typeName + "::" + memberNames[m];
							if (replaced)
								code = _g558._g563(code, index, memberNames[m].Length, name);
						}
						else
						{
							string name = (qualifier.Length > 0 ? qualifier + "." : "") + prefix + typeName + "." + memberNames[m];
							if (replaced)
							{
								int after = index + memberNames[m].Length;
								// If the qualified name ends in '?' and a '.' directly follows the
								// match, the '?' is dropped before insertion.
								if (name.EndsWith('?') && after < code.Length && code[after] == '.')
									code = _g558._g563(code, index, memberNames[m].Length, name.TrimEnd('?'));
								else
									code = _g558._g563(code, index, memberNames[m].Length, name);
							}
						}
						if (replaced)
							index += code.Length - before + memberNames[m].Length - 1;
					}
				}
			}

			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					items[i]._g1115(ref code, prefix, typeName, option);
				}
			}
		}
	}

	public void _g508(ref string code)
	{
		// Without any '.' the code cannot contain a dotted name, so both passes are skipped.
		if (code.IndexOf('.') == -1)
			return;

		if (!skip)
		{
			if (_g53._g54 && memberNames != null)
			{
				for (int m = 0; m < memberNames.Count; m++)
				{
					// Builds the same dotted form that _g507 builds when '::' is not in use, so
					// this pass can undo it.
					string oldName = (qualifier.Length > 0 ? qualifier + "." : "") + prefix + typeName + "." + memberNames[m];
					int index = -1;
					while ((index = _g1575._g1617(code, oldName, index + 1, true)) > -1)
					{
						if (AppCore._g43)
							return;

						if (!_g1442._g1559(code, index, oldName, false))
						{
							int after = index + oldName.Length;
							if (memberNames[m].EndsWith('?') && after < code.Length && code[after] == '.')
								code = _g558._g563(code, index, oldName.Length, memberNames[m].TrimEnd('?'));
							else
								code = _g558._g563(code, index, oldName.Length, memberNames[m]);
						}
					}
				}
			}

			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
					items[i].Copyright_LorriVik_g1116(ref code, prefix, typeName);
				}
			}
		}
	}
}
