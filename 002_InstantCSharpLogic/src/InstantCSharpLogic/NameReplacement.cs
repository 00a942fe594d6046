/// <summary>
/// A rename of OldName to NewName, optionally limited to one method. An empty method name applies
/// everywhere; otherwise it must equal the current method name in shared converter state. Apply
/// does nothing for an empty old name, an unchanged name or another method. With IsQualified it
/// also renames the this.-prefixed form, so count to total turns this.count into this.total.
/// </summary>
internal sealed class NameReplacement
{
	public string OldName { get; }
	public string NewName { get; }
	public string MethodName { get; }
	public bool IsQualified { get; }

	public NameReplacement(string oldName, string newName, string methodName)
	{
		OldName = oldName;
		NewName = newName;
		MethodName = methodName;
	}

	public NameReplacement(string oldName, string newName, string methodName, bool isQualified) : this(oldName, newName, methodName)
	{
		IsQualified = isQualified;
	}

	public NameReplacement(string oldName, string newName, string methodName, int start, int length, bool isField, bool isProperty, bool isMethod, bool isShared, bool isQualified) : this(oldName, newName, methodName, isQualified)
	{
	}

	public bool AppliesToCurrentMethod
	{
		get
		{
			return MethodName.Length == 0 || MethodName == _g2744._g2018.CurrentMethodName;
		}
	}

	public void Apply(ref string line)
	{
		if (OldName.Length == 0 || OldName == NewName || !AppliesToCurrentMethod)
		{
			return;
		}
		line = _g1575._g1610(line, OldName, NewName, true, false);
		if (IsQualified)
		{
			line = _g1575._g1610(line, "this." + OldName, "this." + NewName, true, false);
		}
	}
}
