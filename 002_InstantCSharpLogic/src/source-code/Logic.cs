using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;

internal sealed class ConditionalBlockState
{
	private int _depth = 0;
	private System.Collections.Generic.Stack<bool> _pendingStack = new System.Collections.Generic.Stack<bool>();
	private bool _isActive;
	private int _skipDepth;
	public ConditionalBlockState()
	{
		_isActive = true;
		_skipDepth = -1;
	}
	public ConditionalBlockState Clone
	{
		get
		{
			ConditionalBlockState copy = (ConditionalBlockState)MemberwiseClone();
			copy._pendingStack = CollectionHelper.Clone<bool>(_pendingStack, (System.Func<bool, bool>)null);
			return copy;
		}
	}
	public bool IsActive
	{
		get
		{
			return _isActive;
		}
		set
		{
			if (_skipDepth == -1)
			{
				_isActive = value;
			}
		}
	}
	public void EnterElse(bool closesPending)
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
	public void EnterBlock(bool pending)
	{
		_depth += 1;
		if (_skipDepth == -1)
		{
			_isActive = true;
			_pendingStack.Push(pending);
		}
	}
	public void ExitBlock()
	{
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
	private static readonly System.Collections.Generic.HashSet<string> ExcludedMembers = new System.Collections.Generic.HashSet<string>();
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
			if (StringHelper.IndexOfIgnoreCase(fileName, ".designer.") == -1)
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
		string classKey = ParseContext.Current.CurrentClassKey;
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
			if (StringHelper.IndexOfIgnoreCase(fileName, ".designer.") == -1)
			{
				HasNonDesignerFile = true;
			}
		}
		public void AddMember(string memberName)
		{
			if (!_memberNames.Contains(memberName.ToLower()))
			{
				_memberNames.Add(memberName.ToLower());
			}
		}
		public void AppendProperty(System.Text.StringBuilder builder, string indent)
		{
			if (_isReferenced && !PropertyWritten)
			{
				if (StringHelper.IndexOfIgnoreCase(ParseContext.Current.CurrentFileName, ".designer.") > -1 && HasNonDesignerFile)
				{
					return;
				}
				if (_className == ParseContext.Current.GetCurrentClassName() && NameComparer.IsSameName(ParseContext.Current.GetCurrentClassName(), _fullName))
				{
					if (ClassMembers.Current.PartialClassCount > 0 && !ClassMembers.Current.IsPrimaryPart)
					{
						return;
					}
					string memberIndent = indent + Indentation.Unit;
					string fieldName = "_" + DefaultInstanceHandler.DefaultInstanceName;
					builder.Append("\r\n");
					builder.Append("\r\n" + memberIndent + "private static " + _className + " " + fieldName + ";");
					builder.Append("\r\n" + memberIndent + "public static " + _className + " " + DefaultInstanceHandler.DefaultInstanceName);
					builder.Append("\r\n" + memberIndent + "{");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + "get");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + "{");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + Indentation.Unit + "if (" + fieldName + " == null || " + fieldName + ".IsDisposed)");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + Indentation.Unit + Indentation.Unit + fieldName + " = new " + _className + "();");
					builder.Append("\r\n");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + Indentation.Unit + "return " + fieldName + ";");
					builder.Append("\r\n" + memberIndent + Indentation.Unit + "}");
					builder.Append("\r\n" + memberIndent + "}");
					PropertyWritten = true;
					return;
				}
			}
		}
		public void ConvertReferences(ref string line, bool addProperty)
		{
			bool propertyNeeded = false;
			if (ClassMembers.Current.IsModule(_className))
			{
				return;
			}
			if (!addProperty && ClassMembers.Current.IsDeclared(_className))
			{
				return;
			}
			int equalsIndex = line.IndexOf('=');
			if (equalsIndex > -1 && !TextScanner.IsTextAt(line, equalsIndex, "= new", false, true) && TextScanner.IsWordEndingAt(line, line.Length - 1, _className, false, false) && NameComparer.IsSameName(IdentifierHelper.GetQualifiedNameEndingAt(line, -1), _fullName))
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
			while ((index = TextScanner.IndexOfWord(line, _className, index + 1, true)) > -1)
			{
				if (AppCore.IsCancelled)
				{
					return;
				}
				int nameEnd = index + _className.Length;
				bool isReference = false;
				if (nameEnd < line.Length && TextScanner.NextNonSpaceChar(line, nameEnd) == '.')
				{
					int memberStart = nameEnd + 1;
					string memberName = IdentifierHelper.GetIdentifierAt(line, memberStart);
					if (memberName.Length > 0 && !DefaultInstanceHandler.ExcludedMembers.Contains(memberName) && (_memberNames.Count == 0 || !_memberNames.Contains(memberName.ToLower())))
					{
						isReference = true;
					}
				}
				else if (index > 0)
				{
					string before = line.Substring(0, index).TrimEnd();
					if (TextScanner.IsWordEndingAt(before, before.Length - 1, VbKeywords.Of, false, true) || TextScanner.IsWordEndingAt(before, before.Length - 1, "new", false, true))
					{
						continue;
					}
					char previousChar = TextScanner.PreviousNonSpaceChar(line, index - 1);
					if (previousChar == '=' && nameEnd == line.Length)
					{
						int equalsPosition = line.LastIndexOf('=', index - 1);
						if (line[equalsPosition - 1] != '=')
						{
							isReference = true;
						}
					}
					else if (previousChar == ',')
					{
						if (BracketHelper.IsInsideBrackets(line, index, BracketType.Round))
						{
							int openIndex = BracketHelper.FindOpeningBracket(line, index, BracketType.Round);
							char charBefore = TextScanner.PreviousNonSpaceChar(line, openIndex - 1);
							if (IdentifierHelper.IsLetter(charBefore) || char.IsDigit(charBefore) || charBefore == '_')
							{
								isReference = true;
								if (KeywordHelper.EndsWithKeyword(line.Substring(0, openIndex).TrimEnd()))
								{
									isReference = false;
								}
							}
						}
					}
					else if (previousChar == '(')
					{
						int openIndex = line.LastIndexOf('(', index - 1);
						char charBefore = TextScanner.PreviousNonSpaceChar(line, openIndex - 1);
						if (IdentifierHelper.IsLetter(charBefore) || char.IsDigit(charBefore) || charBefore == '_')
						{
							string callText = line.Substring(0, openIndex).TrimEnd();
							if (!TextScanner.IsWordEndingAt(callText, callText.Length - 1, "GetType", false, true) && !TextScanner.IsWordEndingAt(callText, callText.Length - 1, "using", false, false) && !TextScanner.IsWordEndingAt(callText, callText.Length - 1, "foreach", false, true))
							{
								isReference = true;
							}
						}
					}
				}
				if (isReference)
				{
					string qualifiedName = IdentifierHelper.GetQualifiedNameEndingAt(line, nameEnd - 1);
					if (NameComparer.IsSameName(qualifiedName, _fullName) && ClassMembers.Current.GetLocalVariableType(qualifiedName).Length == 0)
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
			if (propertyNeeded & addProperty)
			{
				string declaration = VbKeywords.Public + " " + VbKeywords.Shared + " " + VbKeywords.ReadOnly + " " + VbKeywords.Property + " " + DefaultInstanceHandler.DefaultInstanceName + "() " + VbKeywords.As + " " + _className;
				ClassMembers.Current.AddMember(VbKeywords.Public, DefaultInstanceHandler.DefaultInstanceName, _className, declaration, true, false, false, false, true, null, false);
			}
		}
	}
}
internal sealed class ReplacementEntry
{
	private readonly bool _isMethod;
	private readonly string _name = "";
	private readonly string _replacement = "";
	private readonly string _import = "";
	private readonly string _comment = "";
	public ReplacementEntry(string name, string replacement, string import, string comment, bool isMethod)
	{
		_name = name;
		_replacement = replacement;
		_import = import;
		_comment = comment;
		_isMethod = isMethod;
	}
	public ReplacementEntry Clone
	{
		get
		{
			return (ReplacementEntry)MemberwiseClone();
		}
	}
	public bool Matches(string name)
	{
		return StringHelper.EqualsIgnoreCase(name, _name);
	}
	public void GetValues(out string replacement, out bool isMethod, out string import, out string comment)
	{
		replacement = _replacement;
		isMethod = _isMethod;
		import = _import;
		comment = _comment;
	}
}
