/*
 * Describes one named member and rewrites references to it inside code lines. The constructor
 * builds NameMatch from the source type, method name and file name. When NameMatch is a delegate,
 * it also looks up a delegate signature and builds a _g2900 helper that handles "Name.Invoke" and
 * bare-name calls. The Update methods search the code for each occurrence of the name according to
 * scope (class level, global or local) and pass every match to InsertNameMatch, which inserts the
 * name-match text and may swap the name's spelling or put in ReplacementName. Clone and the copy
 * factory let one definition be reused for other files and containers, each with its own namespace
 * list. Every loop stops early when AppCore._g43 is set.
 */
using System.Collections.Generic;
using System.Text;

internal sealed class _g2957
{
	public string _name { get; }
	public bool IsClassLevel { get; }
	public bool IsConstant { get; }
	public int ScopeDepth { get; }
	public bool IsTemporary { get; }
	public bool OmitEmptyParentheses { get; }
	public bool OmitEmptyParenthesesInProject { get; }
	public bool IsIterator { get; }
	public bool IsOverridable { get; }
	public bool IsExtension { get; }
	public bool IsStatic { get; }
	public bool IsModuleMember { get; }
	public _g2468 NameMatch { get; private set; }
	public string SourceFile { get; private set; }
	public string ContainerName { get; private set; }
	/// <summary>
	/// Taken from _g2744._g2018._g1067 when the object is built, so it reflects whatever container
	/// was current at that moment.
	/// </summary>
	public int ContainerIndex { get; private set; }
	/// <summary>
	/// Stays null unless NameMatch is a delegate and a signature was found; all delegate-specific
	/// rewriting depends on it.
	/// </summary>
	private _g2900 _delegateMethod;
	public NameConflict CallKind { get; private set; }
	public string ReplacementName { get; private set; }
	public List<string> ImportedNamespaces { get; private set; } = new List<string>();

	public _g2957(string name, bool isMethod, string sourceFile, string containerName, bool isStatic, string sourceType, string sourceMethodName, string sourceFileName, bool omitEmptyParentheses, bool isClassLevel, bool isIterator, bool isOverridable, bool isModuleMember, bool isPartial, bool isGenerated, bool isExtension, bool allowNameMatch, string replacementName, NameConflict callKind, bool isAsync, int overloadCount)
	{
		_name = name;
		IsClassLevel = isClassLevel;
		IsConstant = isPartial;
		ScopeDepth = overloadCount;
		IsStatic = isStatic;
		IsModuleMember = isModuleMember;
		ContainerIndex = _g2744._g2018._g1067;
		SourceFile = sourceFile;
		ContainerName = containerName;
		OmitEmptyParentheses = omitEmptyParentheses;
		// True only when parentheses are omitted and the current file also passes _g1878._g1885.
		OmitEmptyParenthesesInProject = OmitEmptyParentheses && _g1878._g1885(_g2744._g2018._g523);
		IsIterator = isIterator;
		IsOverridable = isOverridable;
		IsExtension = isExtension;
		IsTemporary = isAsync;
		CallKind = callKind;
		ReplacementName = replacementName;

		NameMatch = new _g2468(sourceType, sourceMethodName, sourceFileName, isGenerated, new _g492(sourceType, sourceMethodName), allowNameMatch);
		if (NameMatch.IsDelegate)
		{
			// Falls back to signature index 0 when there is no source method name.
			int signatureIndex = (sourceMethodName.Length > 0 ? _g780._g789(sourceMethodName) : 0);
			// The _g2820 lookup is tried first and _g2017 second; if neither finds a signature,
			// _delegateMethod stays null.
			DelegateData generatedMethodSignature = _g2820._g2018.FindDelegate(sourceType, signatureIndex);
			if (generatedMethodSignature != null)
			{
				_delegateMethod = new _g2900(_name, sourceFile, containerName, sourceType, sourceMethodName, sourceFileName, isStatic, isModuleMember, false, generatedMethodSignature._g347, false, replacementName, NameConflict.None, false, false, false, false, false, false, generatedMethodSignature._g352, generatedMethodSignature._g353, generatedMethodSignature._g260, false, allowNameMatch, false, false, false, (generatedMethodSignature.Copyright_LorriVik_g276 > 0));
			}
			else
			{
				DelegateData methodSignature = _g2017._g2018.Copyright_LorriVik_g211(sourceType, signatureIndex);
				if (methodSignature != null)
				{
					_delegateMethod = new _g2900(_name, sourceFile, containerName, sourceType, sourceMethodName, sourceFileName, isStatic, isModuleMember, false, methodSignature._g347, false, replacementName, NameConflict.None, false, false, false, false, false, false, methodSignature._g352, methodSignature._g353, methodSignature._g260, false, allowNameMatch, false, false, false, (methodSignature.Copyright_LorriVik_g276 > 0));
				}
			}
		}
	}
	/// <summary>
	/// True when the member name equals NameMatch.TypeName under _g558's comparison.
	/// </summary>
	public bool _g2959
	{
		get
		{
			return NameMatch != null && _g558.Copyright_LorriVik_g561(_name, NameMatch.TypeName);
		}
	}
	/// <summary>
	/// MemberwiseClone copies references, so the delegate helper and the namespace list are
	/// reassigned from _delegateMethod.Clone and _g580._g487 instead of pointing at the original's
	/// fields.
	/// </summary>
	public _g2957 Clone
	{
		get
		{
			var copy = (_g2957)MemberwiseClone();
			if (_delegateMethod != null)
			{
				copy._delegateMethod = _delegateMethod.Clone;
			}
			copy.ImportedNamespaces = _g580._g487<string>(ImportedNamespaces, null);
			return copy;
		}
	}
	/// <summary>
	/// Gives the copy one more imported namespace and a new file, container name and container
	/// index, so one definition can be registered under another location.
	/// </summary>
	public static _g2957 Copyright_LorriVik_g2966(_g2957 original, string sourceFile, int containerIndex, string containerName, string importedNamespace)
	{
		_g2957 copy = original.Clone;
		copy.ImportedNamespaces.Add(importedNamespace);
		copy.SourceFile = sourceFile;
		copy.ContainerName = containerName;
		copy.ContainerIndex = containerIndex;
		return copy;
	}
	/// <summary>
	/// Operator members never allow name matching. The namespace initializer adds member._g254 to
	/// the list that the constructor already created.
	/// </summary>
	public static _g2957 CreateFromMember(MemberDefinition member, string sourceFile, bool allowNameMatch)
	{
		member._g268(out string sourceType, out string sourceMethodName, out string sourceFileName, out bool isOperator);
		if (isOperator)
		{
			allowNameMatch = false;
		}
		return new _g2957(member.Copyright_LorriVik_g251, true, sourceFile, _g2744._g2018._g1085, false, sourceType, sourceMethodName, sourceFileName, false, member._g252, false, false, member.Copyright_LorriVik_g256, false, false, false, allowNameMatch, "", NameConflict.None, false, 0)
		{ImportedNamespaces = {member._g254}};
	}
	/// <summary>
	/// Does nothing unless SourceFile is set. It first tries a direct global match at position.
	/// Failing that, and only when a delegate helper exists, it tries "Name.Invoke" when that text
	/// starts at position, and otherwise the bare name. It returns true only when some replacement
	/// was applied.
	/// </summary>
	public bool TryUpdateGlobalInvocation(ref string code, Copyright_LorriVik_g2281 context, string currentFile, ref int position, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration)
	{
		if (SourceFile.Length > 0)
		{
			if (MethodReferenceMatcher._g867(code, _name, position, _g334.Global, IsClassLevel, ContainerName, ContainerIndex, ImportedNamespaces, out string error, out int methodNameStart, out int fileNameStart, true, currentFile, isDeclaration, _g332.UserCode, NameMatch._g2499))
			{
				InsertNameMatch(ref code, context, error, ref methodNameStart, ref position, ref fileNameStart);
				return true;
			}
			else if (_delegateMethod != null)
			{
				if (_g1575.Copyright_LorriVik_g1591(code, position, _name + ".Invoke", false, true))
				{
					if (MethodReferenceMatcher.Copyright_LorriVik_g866(code, _name + ".Invoke", position, _g334.Global, ContainerName, ContainerIndex, ImportedNamespaces, out string invokeError, out int invokeStart, out int invokeEnd, out string invokeText, true, currentFile, _delegateMethod.Definition, isDeclaration, _g332.UserCode, null, false, false, false, false))
					{
						bool invokeHandled = false;
						if (_delegateMethod.ApplyReplacement(ref code, context, ref invokeStart, ref position, ref invokeEnd, _name + ".Invoke", invokeError, invokeText, output, lines, lineIndex, ref invokeHandled, true, false, false, currentFile))
						{
							return true;
						}
					}
				}
				else if (MethodReferenceMatcher.Copyright_LorriVik_g866(code, _name, position, _g334.Global, ContainerName, ContainerIndex, ImportedNamespaces, out string callError, out int callStart, out int callEnd, out string callText, true, currentFile, _delegateMethod.Definition, isDeclaration, _g332.UserCode, null, false, false, false, false))
				{
					bool callHandled = false;
					if (_delegateMethod.ApplyReplacement(ref code, context, ref callStart, ref position, ref callEnd, _name, callError, callText, output, lines, lineIndex, ref callHandled, true, false, false, currentFile))
					{
						return true;
					}
				}
			}
		}
		return false;
	}
	public void UpdateClassMethod(ref string code, Copyright_LorriVik_g2281 context, string currentFile, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration)
	{
		UpdateMethod(ref code, context, _g334.ClassLevel, output, lines, lineIndex, currentFile, isDeclaration);
	}
	public void UpdateClassOrGlobalMethod(ref string code, Copyright_LorriVik_g2281 context, string globalFile, string classFile, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration)
	{
		if (IsClassLevel)
		{
			UpdateMethod(ref code, context, _g334.ClassLevel, output, lines, lineIndex, classFile, isDeclaration);
		}
		else if (IsStatic || IsModuleMember)
		{
			UpdateMethod(ref code, context, _g334.Global, output, lines, lineIndex, globalFile, isDeclaration);
		}
	}
	public void UpdateLocalMethod(ref string code, Copyright_LorriVik_g2281 context, string currentFile, StringBuilder output, List<string> lines, int lineIndex, bool isDeclaration)
	{
		UpdateMethod(ref code, context, _g334.Local, output, lines, lineIndex, currentFile, isDeclaration);
	}
	/// <summary>
	/// Empty parentheses are stripped first, so the later searches see the code without them. The
	/// searches are then chosen by scope: class level uses _g1617 with _g868, and the other scopes
	/// use _g1614 with _g867.
	/// </summary>
	private void UpdateMethod(ref string code, Copyright_LorriVik_g2281 context, _g334 scope, StringBuilder output, List<string> lines, int lineIndex, string currentFile, bool isDeclaration)
	{
		// Example: "Foo() + x" becomes "Foo + x", but "new Foo()" is left alone because of the
		// check on the preceding word. Names that _g2820._g2018._g1173 accepts keep their
		// parentheses.
		if (OmitEmptyParentheses && code.IndexOf('(') > -1 && !_g2820._g2018._g1173(_name))
		{
			int startIndex = -1;
			while ((startIndex = _g1575._g1617(code, _name + "()", startIndex + 1, false)) > -1)
			{
				if (AppCore._g43)
				{
					return;
				}
				if (_g798._g804(code, startIndex - 1) != "new")
				{
					code = code.Remove(startIndex + _name.Length, 2);
				}
			}
		}
		int methodNameIndex = -1;
		bool usesQuestionAnnotation = _g2993._g3010(_name);
		switch (scope)
		{
			case _g334.ClassLevel:
			{
				while ((methodNameIndex = _g1575._g1617(code, _name, methodNameIndex + 1, usesQuestionAnnotation)) > -1)
				{
					if (AppCore._g43)
					{
						return;
					}
					int nameStart = methodNameIndex, nameEnd = methodNameIndex + _name.Length;
					if (MethodReferenceMatcher._g868(code, _name, methodNameIndex, isDeclaration, NameMatch._g2499))
					{
						// InsertNameMatch can move methodNameIndex by the length of the inserted
						// text, so the next search starts after the name and does not find it
						// again.
						InsertNameMatch(ref code, context, "", ref nameStart, ref methodNameIndex, ref nameEnd);
					}
				}
				break;
			}
			default:
			{
				while ((methodNameIndex = _g1575._g1614(code, _name, methodNameIndex + 1, usesQuestionAnnotation)) > -1)
				{
					if (AppCore._g43)
					{
						return;
					}
					if (MethodReferenceMatcher._g867(code, _name, methodNameIndex, scope, IsClassLevel, ContainerName, ContainerIndex, ImportedNamespaces, out string error, out int methodParameterStart, out int fileIDStart, false, currentFile, isDeclaration, _g332.UserCode, NameMatch._g2499))
					{
						InsertNameMatch(ref code, context, error, ref methodParameterStart, ref methodNameIndex, ref fileIDStart);
					}
				}
				break;
			}
		}
		// The .Invoke form is handled before the bare name, and both passes share one handled
		// flag.
		if (_delegateMethod != null)
		{
			bool handled = false;
			_delegateMethod.ReplaceAll(ref code, context, false, _name + ".Invoke", scope, currentFile, isDeclaration, output, lines, lineIndex, false, ref handled, true);
			_delegateMethod.ReplaceAll(ref code, context, false, _name, scope, currentFile, isDeclaration, output, lines, lineIndex, false, ref handled, true);
		}
	}
	/// <summary>
	/// When _g780._g784 adjusts the type, method and file parts using the error text, a fresh
	/// _g2468 is built from them. nameIndex is then moved by as much as insertStart moved during
	/// the insert; for example, 5 characters inserted before the name move it from 10 to 15.
	/// </summary>
	private void InsertNameMatch(ref string code, Copyright_LorriVik_g2281 context, string error, ref int insertStart, ref int nameIndex, ref int insertEnd)
	{
		_g2468 nameMatchData = NameMatch;
		string sourceType = nameMatchData.TypeName, sourceMethodName = nameMatchData.GenericArguments, sourceFileName = nameMatchData.ArraySuffix;
		if (_g780._g784("", nameMatchData.Context, error, ref sourceType, ref sourceMethodName, ref sourceFileName, false))
		{
			nameMatchData = new _g2468(sourceType, sourceMethodName, sourceFileName, false, new _g492(), false);
		}
		int beforeInsert = insertStart;
		_g2468._g2512(nameMatchData, ref code, ref insertStart, ref insertEnd, out bool shouldExit);
		if (shouldExit)
		{
			return;
		}
		nameIndex = nameIndex + (insertStart - beforeInsert);
		// Rewrites the name with _name's own text when it matches at nameIndex with the last flag
		// false but not with it true, unless that position is inside a curly-brace region.
		if (!Options.Copyright_LorriVik_g2561._g2617 && nameIndex < code.Length && !_g1575.Copyright_LorriVik_g1591(code, nameIndex, _name, false, true) && _g1575.Copyright_LorriVik_g1591(code, nameIndex, _name, false, false))
		{
			if (!_g290._g302(code, nameIndex, _g288.Curly))
			{
				code = _g558._g563(code, nameIndex, _name.Length, _name);
			}
		}
		if (ReplacementName.Length > 0)
		{
			if (nameIndex < code.Length && _g1575.Copyright_LorriVik_g1591(code, nameIndex, _name, false, false))
			{
				code = _g558._g563(code, nameIndex, _name.Length, ReplacementName);
			}
		}
	}
	/// <summary>
	/// When the context holds an index above -1, rebuilds NameMatch from the comment stored at that
	/// index, using the translated type and the adjusted method and file parts; an empty comment
	/// leaves NameMatch as it was.
	/// </summary>
	public void _g2918()
	{
		if (NameMatch.Context.Copyright_LorriVik_g456 > -1)
		{
			string comment = _g2744._g2018._g540(NameMatch.Context.Copyright_LorriVik_g456);
			if (comment.Length > 0)
			{
				_g1208.Copyright_LorriVik_g1251(comment, out string sourceType, out string sourceMethodName, out string sourceFileName);
				string translatedType = _g1989.Copyright_LorriVik_g2001(sourceType);
				_g1840._g1847(ref sourceMethodName, ref sourceFileName);
				NameMatch = new _g2468(translatedType, sourceMethodName, sourceFileName, false, new _g492(), false);
			}
		}
	}
}
