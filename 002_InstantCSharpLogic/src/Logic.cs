/*
 * Three helpers for a code conversion. _g3038 tracks whether the current point in nested blocks is
 * active, using a depth counter, a skip depth and a stack of pending flags; each _g3045 entry call
 * must be paired with an ElvaLin_g3046 exit call. DefaultInstanceHandler keeps a static registry
 * of form classes keyed by full name, filled by RegisterForm and AddClassMember. Its
 * ConvertReferences rewrites bare class references on a line to go through a DefaultInstance
 * member, and marks forms as referenced when addProperty is true. AppendProperty then emits the
 * backing property only for forms marked that way, and Reset empties the registry. ForEachVariable
 * is a read-only record of a name with its replacement, import, comment and method flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;

internal sealed class _g3038
{
	/// <summary>
	/// Nesting level, raised by _g3045 and lowered by ElvaLin_g3046, never below zero.
	/// </summary>
	private int _depth = 0;
	/// <summary>
	/// One flag per level entered while not skipping; levels entered while skipping push nothing,
	/// so exits at those levels pop nothing.
	/// </summary>
	private System.Collections.Generic.Stack<bool> _pendingStack = new System.Collections.Generic.Stack<bool>();
	private bool _isActive;
	/// <summary>
	/// Depth at which skipping began, or -1 when not skipping; while it is set, the active flag and
	/// the stack are frozen.
	/// </summary>
	private int _skipDepth;
	public _g3038()
	{
		_isActive = true;
		_skipDepth = -1;
	}
	public _g3038 _g487
	{
		get
		{
			// MemberwiseClone would leave both instances on one stack, so the copy's stack is
			// replaced with the result of _g580._g487.
			_g3038 copy = (_g3038)MemberwiseClone();
			copy._pendingStack = _g580._g487<bool>(_pendingStack, (System.Func<bool, bool>)null);
			return copy;
		}
	}
	public bool _g3043
	{
		get
		{
			return _isActive;
		}
		set
		{
			// Writes are ignored while skipping, so nested code cannot change the active state of
			// the level that started the skip.
			if (_skipDepth == -1)
			{
				_isActive = value;
			}
		}
	}
	public bool NeedsReturn
	{
		get
		{
			return _g3043;
		}
		set
		{
			_g3043 = value;
		}
	}
	/// <summary>
	/// If active, begins skipping at the current depth; otherwise reactivates. When closesPending
	/// is true and the top flag is true, that flag becomes false, so the matching exit no longer
	/// forces the state back to active.
	/// </summary>
	public void _g3044(bool closesPending)
	{
		if (_skipDepth == -1)
		{
			if (_isActive)
			{
				_skipDepth = _depth;
			}
			else
			{
				_isActive = true;
			}
			if (closesPending && _pendingStack.Count > 0 && _pendingStack.Peek())
			{
				_pendingStack.Pop();
				_pendingStack.Push(false);
			}
		}
	}
	public void _g3045(bool pending)
	{
		_depth += 1;
		if (_skipDepth == -1)
		{
			_isActive = true;
			_pendingStack.Push(pending);
		}
	}
	public void ElvaLin_g3046()
	{
		// Trace: _g3045(true) at depth 0 pushes true and sets depth 1; _g3044(false) sets skip
		// depth 1; a nested enter and exit leave the stack alone; the final exit clears the skip,
		// pops true and reactivates.
		if (_skipDepth == _depth)
		{
			_skipDepth = -1;
		}
		if (_skipDepth == -1 && _pendingStack.Count > 0 && _pendingStack.Pop())
		{
			_isActive = true;
		}
		if (_depth > 0)
		{
			_depth -= 1;
		}
	}
}
internal static class DefaultInstanceHandler
{
	/// <summary>
	/// Member names that are left alone when written after a form's class name.
	/// </summary>
	private static readonly System.Collections.Generic.HashSet<string> ExcludedMembers = new System.Collections.Generic.HashSet<string>();
	/// <summary>
	/// Keyed by full class name, so a form split across several files has one entry.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, FormInfo> Forms = new System.Collections.Generic.Dictionary<string, FormInfo>();
	static DefaultInstanceHandler()
	{
		ExcludedMembers.Add("ActiveForm");
		ExcludedMembers.Add("CheckForIllegalCrossThreadCalls");
		ExcludedMembers.Add("ControlAccessibleObject");
		ExcludedMembers.Add("ControlCollection");
		ExcludedMembers.Add("DefaultBackColor");
		ExcludedMembers.Add("DefaultFont");
		ExcludedMembers.Add("DefaultForeColor");
		ExcludedMembers.Add("DockPaddingEdges");
		ExcludedMembers.Add("DockPaddingEdgesConverter");
		ExcludedMembers.Add("Equals");
		ExcludedMembers.Add("FromChildHandle");
		ExcludedMembers.Add("FromHandle");
		ExcludedMembers.Add("IsKeyLocked");
		ExcludedMembers.Add("IsMnemonic");
		ExcludedMembers.Add("ModifierKeys");
		ExcludedMembers.Add("MouseButtons");
		ExcludedMembers.Add("MousePosition");
		ExcludedMembers.Add("ReferenceEquals");
	}
	public static void Reset()
	{
		Forms.Clear();
	}
	public static string DefaultInstanceName
	{
		get
		{
			return "DefaultInstance";
		}
	}
	public static void RegisterForm(string className, string fullName, string fileName)
	{
		if (Forms.ContainsKey(fullName))
		{
			// A later file for an already known form only matters if it is not a designer file; it
			// sets the flag that AppendProperty uses to keep the property out of the designer
			// part.
			if (_g558._g570(fileName, ".designer.") == -1)
			{
				Forms[fullName].HasNonDesignerFile = true;
			}
		}
		else
		{
			Forms.Add(fullName, new FormInfo(className, fullName, fileName));
		}
	}
	public static void AddClassMember(string memberName)
	{
		// Members go to the form whose key is _g2744._g2018._g1085; names for classes not
		// registered as forms are dropped.
		string classKey = _g2744._g2018._g1085;
		if (Forms.ContainsKey(classKey))
		{
			Forms[classKey].AddMember(memberName);
		}
	}
	public static void ConvertReferences(ref string line, bool addProperty)
	{
		foreach (string key in Forms.Keys)
		{
			Forms[key].ConvertReferences(ref line, addProperty);
		}
	}
	public static void AppendProperty(System.Text.StringBuilder builder, string indent)
	{
		foreach (string key in Forms.Keys)
		{
			Forms[key].AppendProperty(builder, indent);
		}
	}
	private sealed class FormInfo
	{
		private readonly string _className;
		private readonly string _fullName;
		private bool _isReferenced;
		public bool PropertyWritten;
		public bool HasNonDesignerFile;
		private readonly System.Collections.Generic.HashSet<string> _memberNames = new System.Collections.Generic.HashSet<string>();
		public FormInfo(string className, string fullName, string fileName)
		{
			_className = className;
			_fullName = fullName;
			if (_g558._g570(fileName, ".designer.") == -1)
			{
				HasNonDesignerFile = true;
			}
		}
		public void AddMember(string memberName)
		{
			// Stored in lower case, and ConvertReferences lowers the name before looking it up, so
			// matching ignores case.
			if (!_memberNames.Contains(memberName.ToLower()))
			{
				_memberNames.Add(memberName.ToLower());
			}
		}
		public void AppendProperty(System.Text.StringBuilder builder, string indent)
		{
			// Emits the property only after a reference was converted with addProperty true, and
			// only once until Reset discards this entry.
			if (_isReferenced && !PropertyWritten)
			{
				// When the form also has a non-designer file, the property is written there rather
				// than into the designer file.
				if (_g558._g570(_g2744._g2018._g523, ".designer.") > -1 && HasNonDesignerFile)
				{
					return;
				}
				if (_className == _g2744._g2018.Copyright_LorriVik_g1076() && _g1442._g1545(_g2744._g2018.Copyright_LorriVik_g1076(), _fullName))
				{
					// For a partial class, only the primary part receives the property.
					if (_g2820._g2018.PartialClassCount > 0 && !_g2820._g2018.IsPrimaryPart)
					{
						return;
					}
					string memberIndent = indent + _g1650._g1665;
					string fieldName = "_" + DefaultInstanceHandler.DefaultInstanceName;
					builder.Append("\r\n");
					builder.Append("\r\n" + memberIndent + "private static " + _className + " " + fieldName + ";");
					builder.Append("\r\n" + memberIndent + "public static " + _className + " " + DefaultInstanceHandler.DefaultInstanceName);
					builder.Append("\r\n" + memberIndent + "{");
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + "get");
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + "{");
					// The generated getter creates a new instance when the field is null or the
					// form is disposed, so a closed form is replaced on next access.
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + _g1650._g1665 + "if (" + fieldName + " == null || " + fieldName + ".IsDisposed)");
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + _g1650._g1665 + _g1650._g1665 + fieldName + " = new " + _className + "();");
					builder.Append("\r\n");
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + _g1650._g1665 + "return " + fieldName + ";");
					builder.Append("\r\n" + memberIndent + _g1650._g1665 + "}");
					builder.Append("\r\n" + memberIndent + "}");
					PropertyWritten = true;
					return;
				}
			}
		}
		public void ConvertReferences(ref string line, bool addProperty)
		{
			bool propertyNeeded = false;
			// Modules are skipped, and so are classes for which _g1194 holds unless a property is
			// being added.
			if (_g2820._g2018.IsModule(_className))
			{
				return;
			}
			if (!addProperty && _g2820._g2018._g1194(_className))
			{
				return;
			}
			int equalsIndex = line.IndexOf('=');
			// An assignment whose line ends with the class name, not written as "= new", gets
			// ".DefaultInstance" appended; without addProperty the line is finished here.
			if (equalsIndex > -1 && !_g1575.Copyright_LorriVik_g1591(line, equalsIndex, "= new", false, true) && _g1575._g1592(line, line.Length - 1, _className, false, false) && _g1442._g1545(_g798._g805(line, -1), _fullName))
			{
				line = line + "." + DefaultInstanceHandler.DefaultInstanceName;
				if (addProperty)
				{
					if (!_isReferenced)
					{
						_isReferenced = true;
						propertyNeeded = true;
					}
				}
				else
				{
					return;
				}
			}
			int index = -1;
			while ((index = _g1575._g1617(line, _className, index + 1, true)) > -1)
			{
				// AppCore._g43 stops the scan part-way, leaving the line as rewritten so far.
				if (AppCore._g43)
				{
					return;
				}
				int nameEnd = index + _className.Length;
				bool isReference = false;
				if (nameEnd < line.Length && _g1575._g1630(line, nameEnd) == '.')
				{
					int memberStart = nameEnd + 1;
					string memberName = _g798._g808(line, memberStart);
					// "Form1.Show" counts as an instance reference unless Show is in
					// ExcludedMembers or is one of the form's recorded members.
					if (memberName.Length > 0 && !DefaultInstanceHandler.ExcludedMembers.Contains(memberName) && (_memberNames.Count == 0 || !_memberNames.Contains(memberName.ToLower())))
					{
						isReference = true;
					}
				}
				else if (index > 0)
				{
					string before = line.Substring(0, index).TrimEnd();
					// Names after _g1687.Of or "new" are type uses, not instance references.
					if (_g1575._g1592(before, before.Length - 1, _g1687.Of, false, true) || _g1575._g1592(before, before.Length - 1, "new", false, true))
					{
						continue;
					}
					char previousChar = _g1575._g1632(line, index - 1);
					if (previousChar == '=' && nameEnd == line.Length)
					{
						int equalsPosition = line.LastIndexOf('=', index - 1);
						// Checks the character before the nearest '=' so "x == Form1" is not
						// treated as an assignment.
						if (line[equalsPosition - 1] != '=')
						{
							isReference = true;
						}
					}
					else if (previousChar == ',')
					{
						// A name after a comma counts only inside round brackets that follow an
						// identifier character, as in a call's argument list, and not when
						// _g810._g829 holds for the text before the bracket.
						if (_g290._g302(line, index, _g288.Round))
						{
							int openIndex = _g290._g294(line, index, _g288.Round);
							char charBefore = _g1575._g1632(line, openIndex - 1);
							if (_g798.ElvaLin_g801(charBefore) || char.IsDigit(charBefore) || charBefore == '_')
							{
								isReference = true;
								if (_g810._g829(_g798._g804(line.Substring(0, openIndex).TrimEnd())))
								{
									isReference = false;
								}
							}
						}
					}
					else if (previousChar == '(')
					{
						int openIndex = line.LastIndexOf('(', index - 1);
						char charBefore = _g1575._g1632(line, openIndex - 1);
						if (_g798.ElvaLin_g801(charBefore) || char.IsDigit(charBefore) || charBefore == '_')
						{
							string callText = line.Substring(0, openIndex).TrimEnd();
							// Arguments to GetType, using and foreach are left as type names.
							if (!_g1575._g1592(callText, callText.Length - 1, "GetType", false, true) && !_g1575._g1592(callText, callText.Length - 1, "using", false, false) && !_g1575._g1592(callText, callText.Length - 1, "foreach", false, true))
							{
								isReference = true;
							}
						}
					}
				}
				if (isReference)
				{
					string qualifiedName = _g798._g805(line, nameEnd - 1);
					if (_g1442._g1545(qualifiedName, _fullName) && _g2820._g2018.Copyright_LorriVik_g1196(qualifiedName).Length == 0)
					{
						line = line.Insert(nameEnd, "." + DefaultInstanceHandler.DefaultInstanceName);
						if (addProperty && !_isReferenced)
						{
							_isReferenced = true;
							propertyNeeded = true;
						}
					}
				}
			}
			// Only the first converted reference per form registers the DefaultInstance method
			// declaration.
			if (propertyNeeded & addProperty)
			{
				string declaration = _g1687.Copyright_LorriVik_g1781 + " " + _g1687.Copyright_LorriVik_g1791 + " " + _g1687._g1783 + " " + _g1687._g349 + " " + DefaultInstanceHandler.DefaultInstanceName + "() " + _g1687._g1690 + " " + _className;
				_g2820._g2018.AddMethod(_g1687.Copyright_LorriVik_g1781, DefaultInstanceHandler.DefaultInstanceName, _className, declaration, true, false, false, false, true, null, false);
			}
		}
	}
}
internal sealed class ForEachVariable
{
	private readonly bool _isMethod;
	/// <summary>
	/// All fields are readonly strings and a bool, so MemberwiseClone in Clone gives a fully
	/// separate copy.
	/// </summary>
	private readonly string _name = "";
	private readonly string _replacement = "";
	private readonly string _import = "";
	private readonly string _comment = "";
	public ForEachVariable(string name, string replacement, string import, string comment, bool isMethod)
	{
		_name = name;
		_replacement = replacement;
		_import = import;
		_comment = comment;
		_isMethod = isMethod;
	}
	public ForEachVariable Clone
	{
		get
		{
			return (ForEachVariable)MemberwiseClone();
		}
	}
	public bool _g3064(string name)
	{
		return _g558.Copyright_LorriVik_g561(name, _name);
	}
	public void _g3065(out string replacement, out bool isMethod, out string import, out string comment)
	{
		replacement = _replacement;
		isMethod = _isMethod;
		import = _import;
		comment = _comment;
	}
}
