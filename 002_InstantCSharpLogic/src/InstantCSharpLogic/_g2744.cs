using System;
using System.Collections.Generic;

internal sealed class _g2744
{
	private static readonly string[] memberKeywords = { "Sub", "Function", "Property", "Event", "Operator" };

	private List<TypeFrame> types = new List<TypeFrame>();
	private List<string> namespaces = new List<string>();
	private List<string> memberTypeParameters = new List<string>();
	private Dictionary<string, List<string>> memberConstraints = new Dictionary<string, List<string>>();
	private int typeCount;

	public static _g2744 _g2018 { get; set; } = new _g2744();

	public string _g523 { get; private set; } = "";

	public string CurrentMethodName { get; private set; } = "";

	public _g2744 _g487
	{
		get
		{
			var copy = (_g2744)MemberwiseClone();
			copy.types = new List<TypeFrame>();
			foreach (TypeFrame frame in types)
			{
				copy.types.Add(frame.Clone());
			}
			copy.namespaces = new List<string>(namespaces);
			copy.memberTypeParameters = new List<string>(memberTypeParameters);
			copy.memberConstraints = new Dictionary<string, List<string>>(memberConstraints);
			return copy;
		}
	}

	public void Reset(bool keepNamespaces, string fileName)
	{
		types.Clear();
		if (!keepNamespaces)
		{
			namespaces.Clear();
		}
		memberTypeParameters.Clear();
		memberConstraints.Clear();
		CurrentMethodName = "";
		typeCount = 0;
		_g523 = fileName ?? "";
	}

	private TypeFrame Current
	{
		get
		{
			return types.Count > 0 ? types[types.Count - 1] : null;
		}
	}

	public bool _g532
	{
		get
		{
			return Current != null && Current.IsModule;
		}
	}

	public void _g534(string baseName, string typeArguments)
	{
		if (Current != null)
		{
			Current.BaseName = baseName;
			Current.BaseTypeArguments = typeArguments;
		}
	}

	public string _g535
	{
		get
		{
			return Current == null ? "" : Current.BaseName;
		}
	}

	public string Copyright_LorriVik_g536
	{
		get
		{
			for (int i = types.Count - 1; i >= 0; i--)
			{
				if (types[i].BaseName.Length > 0)
				{
					return types[i].BaseName;
				}
			}
			return "";
		}
	}

	public string _g540(int index)
	{
		TypeFrame frame = Current;
		if (index < 0)
		{
			return "";
		}
		if (index < memberTypeParameters.Count)
		{
			return GetConstraintText(memberConstraints, memberTypeParameters[index]);
		}
		if (frame != null && index < frame.TypeParameters.Count)
		{
			return GetConstraintText(frame.Constraints, frame.TypeParameters[index]);
		}
		return "";
	}

	private static string GetConstraintText(Dictionary<string, List<string>> constraints, string typeParameter)
	{
		if (constraints != null && constraints.TryGetValue(typeParameter, out List<string> list) && list.Count > 0)
		{
			return string.Join(", ", list);
		}
		return "";
	}

	public void Copyright_LorriVik_g541(List<string> interfaceNames)
	{
		if (Current != null)
		{
			Current.Interfaces.AddRange(interfaceNames);
		}
	}

	public void _g543(string baseName, int argumentCount)
	{
		if (Current != null)
		{
			Current.BaseName = baseName;
			Current.BaseArity = argumentCount;
		}
	}

	public void _g1053()
	{
		memberTypeParameters.Clear();
		memberConstraints.Clear();
		CurrentMethodName = "";
	}

	public bool _g1054(string name, string candidate)
	{
		if (Current == null)
		{
			return false;
		}
		if (name.Length == 0)
		{
			return _g1575.Copyright_LorriVik_g1591(candidate, 0, _g1085 + ".", false, false) || _g1575.Copyright_LorriVik_g1591(candidate, 0, Current.Name + ".", false, false);
		}
		return _g558.Copyright_LorriVik_g561(_g1085 + "." + name, candidate) || _g558.Copyright_LorriVik_g561(Current.Name + "." + name, candidate);
	}

	public bool _g1060
	{
		get
		{
			return memberTypeParameters.Count > 0;
		}
	}

	public bool _g1062(string code, string name, out int start, out int end)
	{
		start = -1;
		end = -1;
		TypeFrame frame = Current;
		if (frame == null || frame.TypeParameters.Count == 0)
		{
			return false;
		}
		return FindTypeParameter(frame.TypeParameters, code, out start, out end);
	}

	public bool _g1064(string code, string name, out int start, out int end)
	{
		start = -1;
		end = -1;
		if (memberTypeParameters.Count == 0)
		{
			return false;
		}
		if (name.Length > 0 && CurrentMethodName.Length > 0 && !_g558.Copyright_LorriVik_g561(name, CurrentMethodName))
		{
			return false;
		}
		return FindTypeParameter(memberTypeParameters, code, out start, out end);
	}

	private static bool FindTypeParameter(List<string> typeParameters, string code, out int start, out int end)
	{
		start = -1;
		end = -1;
		string typeName = code.Trim();
		int arrayIndex = typeName.IndexOfAny(new[] { '(', '[', '?' });
		if (arrayIndex > -1)
		{
			typeName = typeName.Substring(0, arrayIndex).TrimEnd();
		}
		for (int i = 0; i < typeParameters.Count; i++)
		{
			if (_g558.Copyright_LorriVik_g561(typeParameters[i], typeName))
			{
				start = i;
				end = typeParameters.Count - 1;
				return true;
			}
		}
		return false;
	}

	public int _g1067
	{
		get
		{
			return Current == null ? 0 : Current.Index;
		}
	}

	public int _g1068
	{
		get
		{
			return types.Count;
		}
	}

	public Copyright_LorriVik_g336 _g1069
	{
		get
		{
			return Current == null ? Copyright_LorriVik_g336.None : Current.Kind;
		}
	}

	public IReadOnlyList<string> _g1070
	{
		get
		{
			if (types.Count == 0)
			{
				return null;
			}
			var containers = new List<string>();
			for (int i = types.Count - 1; i >= 0; i--)
			{
				containers.Add(GetFullName(i));
			}
			return containers;
		}
	}

	public void Copyright_LorriVik_g1071()
	{
		if (types.Count > 0)
		{
			types.RemoveAt(types.Count - 1);
		}
		memberTypeParameters.Clear();
		memberConstraints.Clear();
		CurrentMethodName = "";
	}

	public int _g1072
	{
		get
		{
			return namespaces.Count;
		}
	}

	public void _g1073(string name)
	{
		namespaces.Add(name ?? "");
	}

	public string _g1074()
	{
		if (namespaces.Count == 0)
		{
			return "";
		}
		string name = namespaces[namespaces.Count - 1];
		namespaces.RemoveAt(namespaces.Count - 1);
		return name;
	}

	public string Copyright_LorriVik_g1076()
	{
		return Current == null ? "" : Current.Name;
	}

	public string CurrentNestedTypeName
	{
		get
		{
			var names = new List<string>();
			foreach (TypeFrame frame in types)
			{
				names.Add(frame.Name);
			}
			return string.Join(".", names);
		}
	}

	public string CurrentNamespace
	{
		get
		{
			return string.Join(".", namespaces.Where(name => name.Length > 0));
		}
	}

	public int CurrentTypeParameterCount
	{
		get
		{
			return Current == null ? 0 : Current.TypeParameterCount;
		}
	}

	public int CurrentMemberTypeParameterCount
	{
		get
		{
			return memberTypeParameters.Count;
		}
	}

	public bool CollectPublicMembers { get; set; }

	public static void RestoreSnapshot(Stack<_g2744> snapshots)
	{
		_g2018 = snapshots.Peek()._g487;
	}

	public string _g1085
	{
		get
		{
			return types.Count == 0 ? "" : GetFullName(types.Count - 1);
		}
	}

	private string GetFullName(int typeIndex)
	{
		var parts = new List<string>();
		foreach (string namespaceName in namespaces)
		{
			if (namespaceName.Length > 0)
			{
				parts.Add(namespaceName);
			}
		}
		for (int i = 0; i <= typeIndex; i++)
		{
			parts.Add(types[i].Name);
		}
		return string.Join(".", parts);
	}

	public bool _g1088
	{
		get
		{
			return types.Count > 0;
		}
	}

	public void _g1089(string line)
	{
		memberTypeParameters.Clear();
		memberConstraints.Clear();
		CurrentMethodName = GetMemberName(line);
		_g3068._g3139(line, out List<string> typeParameters, out Dictionary<string, List<string>> constraints);
		if (typeParameters != null)
		{
			memberTypeParameters.AddRange(typeParameters);
			if (constraints != null)
			{
				memberConstraints = constraints;
			}
		}
	}

	private static string GetMemberName(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length - 1; i++)
		{
			foreach (string keyword in memberKeywords)
			{
				if (_g558.Copyright_LorriVik_g561(words[i], keyword))
				{
					string name = words[i + 1];
					int parenIndex = name.IndexOf('(');
					if (parenIndex > -1)
					{
						name = name.Substring(0, parenIndex);
					}
					return name.Trim('[', ']');
				}
			}
		}
		return "";
	}

	public void _g2749(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, Copyright_LorriVik_g336 kind, int typeParameterCount, bool isModule, string indent)
	{
		typeCount++;
		types.Add(new TypeFrame(name, typeParameters, constraints, kind, typeParameterCount, isModule, indent, typeCount));
		memberTypeParameters.Clear();
		memberConstraints.Clear();
		CurrentMethodName = "";
	}

	public string _g2750
	{
		get
		{
			return Current == null ? "" : Current.Indent;
		}
	}

	public bool Copyright_LorriVik_g2751
	{
		get
		{
			return Current != null && Current.BaseListStarted;
		}
		set
		{
			if (Current != null)
			{
				Current.BaseListStarted = value;
			}
		}
	}

	public List<_g455> _g2752
	{
		get
		{
			return Current?.Replacements;
		}
	}

	private sealed class TypeFrame
	{
		public string Name;
		public List<string> TypeParameters;
		public Dictionary<string, List<string>> Constraints;
		public Copyright_LorriVik_g336 Kind;
		public int TypeParameterCount;
		public bool IsModule;
		public string Indent;
		public int Index;
		public string BaseName = "";
		public string BaseTypeArguments = "";
		public int BaseArity;
		public bool BaseListStarted;
		public List<string> Interfaces = new List<string>();
		public List<_g455> Replacements;

		public TypeFrame(string name, List<string> typeParameters, Dictionary<string, List<string>> constraints, Copyright_LorriVik_g336 kind, int typeParameterCount, bool isModule, string indent, int index)
		{
			Name = name;
			TypeParameters = typeParameters ?? new List<string>();
			Constraints = constraints;
			Kind = kind;
			TypeParameterCount = typeParameterCount;
			IsModule = isModule;
			Indent = indent ?? "";
			Index = index;
		}

		public TypeFrame Clone()
		{
			var copy = (TypeFrame)MemberwiseClone();
			copy.Interfaces = new List<string>(Interfaces);
			if (Replacements != null)
			{
				copy.Replacements = new List<_g455>(Replacements);
			}
			return copy;
		}
	}
}
