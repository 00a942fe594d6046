/*
 * Records where members are referenced, answers lookups about types and properties, and copies a
 * base type's fields and methods into a derived type. It also rewrites $"..." interpolated strings
 * as Format calls and turns them back. MemberResolverBase keeps groups of MemberReference objects
 * keyed by string, and ReferenceGroup marks references that share a position as ambiguous. Each
 * MemberReference can later re-register itself or rewrite a line through _g2410._g2419. _g475
 * converts interpolated strings and appends Marker, so RestoreInterpolatedStrings later touches
 * only the calls it produced. Several loops poll AppCore._g43 and stop early when it is set.
 */
#nullable disable
using System.Collections.Generic;

abstract class MemberResolverBase : _g1118 {
	/// <summary>
	/// Maps each key to its groups; groups under one key are told apart by the type name and int
	/// value given to the ReferenceGroup constructor. Reset empties it.
	/// </summary>
	private readonly Dictionary<string, List<ReferenceGroup>> _referenceGroups = new Dictionary<string, List<ReferenceGroup>>();

	public override void Reset() {
		// Own references are cleared before the base state is reset.
		_referenceGroups.Clear();
		base.Reset();
	}

	/// <summary>
	/// Returns false without a lookup when _g798._g803 rejects the name; otherwise the found type's
	/// _g274 must equal the struct kind.
	/// </summary>
	public bool IsStructType(string typeName) {
		if (!_g798._g803(typeName)) {
			return false;
		}
		_g2919 typeInfo;
		return _g1139(typeName, out typeInfo) && typeInfo._g274 == Copyright_LorriVik_g336.DotNetStructType;
	}

	public bool IsSpecialType(string typeName) {
		bool isAmbiguous;
		bool isHidden;
		_g2957 typeInfo = FindVariable(typeName, out isAmbiguous, out isHidden);
		// A lookup that is ambiguous or hidden counts as not special, even if a type came back.
		if (isAmbiguous || isHidden) {
			return false;
		}

		return typeInfo != null && typeInfo._g2959;
	}

	/// <summary>
	/// Only property definitions count; a found method or field still gives false. Unlike
	/// IsAccessibleMember, this does not reject ambiguous or hidden results.
	/// </summary>
	public bool IsMember(string name) {
		_g2900 member = _g1172(name);
		return member != null && member.Definition.IsProperty;
	}
	public bool IsMember(string name, out _g2900 foundMember) {
		_g2900 member = _g1172(name);
		if (member != null && member.Definition.IsProperty) {
			foundMember = member;
			return true;
		}
		// foundMember is null whenever the result is false.
		foundMember = null;
		return false;
	}

	/// <summary>
	/// Searches with searchAll set, and rejects the result if the lookup reports it ambiguous or
	/// hidden.
	/// </summary>
	public bool IsAccessibleMember(string name) {
		const bool searchAll = true;

		bool isAmbiguous;
		bool isHidden;
		_g2900 member = _g1203(name, searchAll, out isAmbiguous, out isHidden);
		if (isAmbiguous || isHidden) {
			return false;
		}

		return member != null && member.Definition.IsProperty;
	}
	public bool IsAccessibleMember(string name, out bool isWritable) {
		// Out values are set first, so every false return leaves isWritable false.
		isWritable = false;

		const bool searchAll = true;

		bool isAmbiguous;
		bool isHidden;
		_g2900 member = _g1203(name, searchAll, out isAmbiguous, out isHidden);
		if (isAmbiguous || isHidden) {
			return false;
		}

		if (member != null && member.Definition.IsProperty) {
			isWritable = member.IsWritable;//out value
			return true;
		}

		return false;
	}

	public bool IsAccessibleMember(string name, out bool isWritable, out string typeName) {
		isWritable = false;
		// On any false return typeName stays "" and isWritable stays false.
		typeName = "";

		const bool searchAll = true;

		bool isAmbiguous;
		bool isHidden;
		_g2900 member = _g1203(name, searchAll, out isAmbiguous, out isHidden);
		if (isAmbiguous || isHidden) {
			return false;
		}

		if (member != null && member.Definition.IsProperty) {
			isWritable = member.IsWritable;//out value
			typeName = member.Signature.TypeName;//out value
			return true;
		}

		return false;
	}

	/// <summary>
	/// Finds or creates the group for the current key, type name and int value held by
	/// _g2744._g2018, then adds a new unqualified reference. The result depends on that object's
	/// state when the call is made.
	/// </summary>
	public void AddReference(int lineIndex, int position, string name, string text, bool isShared, IReadOnlyList<_g2735> arguments) {
		string key = _g2744._g2018.Copyright_LorriVik_g1076();

		ReferenceGroup group = null;
		if (_referenceGroups.TryGetValue(key, out List<ReferenceGroup> groups)) {
			foreach (ReferenceGroup candidate in groups) {
				if (candidate.Copyright_LorriVik_g276 == _g2744._g2018._g1067 && candidate._g277 == _g2744._g2018._g1085) {
					group = candidate;
					break;
				}
			}
		} else {
			// Creates the list so the indexer below cannot miss the key; the first call for a key
			// always builds a new group.
			_referenceGroups.TryAdd(key, new List<ReferenceGroup>());
		}

		if (group == null) {
			group = new ReferenceGroup(_g2744._g2018._g1085, _g2744._g2018._g1067);
			_referenceGroups[key].Add(group);
		}

		// The argument index found in text is kept in the reference so Register can later choose
		// that argument.
		_g2744._g2018._g1064(text, "", out int argumentIndex, out int endIndex);
		group.Add(new MemberReference(name, lineIndex, position, text, argumentIndex, isShared, false, arguments));
	}

	public bool HasReferences(string line, string key, int position) {
		// When the static _g747 flag is set no references are reported.
		if (Copyright_LorriVik_g741._g747) {
			return false;
		}
		// True only if the key exists and _g1442 picks a group for this line and position.
		return _referenceGroups.TryGetValue(key, out List<ReferenceGroup> groups) && _g1442.Copyright_LorriVik_g1541(line, position, groups) != null;
	}
	public IReadOnlyList<MemberReference> GetReferences(string line, string key, int position) {
		if (Copyright_LorriVik_g741._g747) {
			return null;
		}
		if (_referenceGroups.TryGetValue(key, out List<ReferenceGroup> groups)) {
			ReferenceGroup group = _g1442.Copyright_LorriVik_g1541(line, position, groups);
			if (group != null) {
				return group.References;
			}
		}

		return null;
	}
	/// <summary>
	/// Same as GetReferences, but the key is computed from the line by _g798._g804 instead of being
	/// supplied.
	/// </summary>
	public IReadOnlyList<MemberReference> GetReferencesForLine(string line, int position) {
		if (Copyright_LorriVik_g741._g747) {
			return null;
		}
		string key = _g798._g804(line, -1);

		if (_referenceGroups.TryGetValue(key, out List<ReferenceGroup> groups)) {
			ReferenceGroup group = _g1442.Copyright_LorriVik_g1541(line, position, groups);
			if (group != null) {
				return group.References;
			}
		}

		return null;
	}

	/// <summary>
	/// Does nothing unless _g1139 accepts the base name with this many type arguments. Inherited
	/// items are filed under the current type from _g2744._g2018, not under typeName.
	/// </summary>
	public void InheritMembers(string baseTypeName, IReadOnlyList<string> typeArguments, string typeName, int position, string outerTypeName, string namespaceName) {
		// A null typeArguments list counts as zero arguments.
		int argumentCount = typeArguments == null ? 0 : typeArguments.Count;
		if (!_g1139(baseTypeName, argumentCount)) {
			return;
		}

		string currentTypeName = _g2744._g2018._g1085;

		if (fieldsByType.TryGetValue(baseTypeName, out List<_g2957> baseTypes)) {
			foreach (_g2957 baseType in baseTypes) {
				// For namespace "N", outer type "O" and type "T" this gives "N.O.T"; with no
				// namespace it gives "O.T".
				string fullName = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
				_g2957 inheritedType = _g2957.Copyright_LorriVik_g2966(baseType, typeName, position, fullName, baseTypeName);
				// Overridable and non-static base fields are copied and passed through _g2918;
				// static, non-overridable ones are skipped.
				if (baseType.IsOverridable) {
					inheritedType._g2918();
					if (fieldsByType.TryGetValue(currentTypeName, out List<_g2957> currentTypes)) {
						// Contains keeps a copy from being added twice under the current type.
						if (!currentTypes.Contains(inheritedType)) {
							currentTypes.Add(inheritedType);
						}
					} else {
						fieldsByType.TryAdd(currentTypeName, new List<_g2957>());
						fieldsByType[currentTypeName].Add(inheritedType);
					}
				} else if (!baseType.IsStatic) {
					inheritedType._g2918();
					fieldsByType.TryAdd(currentTypeName, new List<_g2957>());
					if (!fieldsByType[currentTypeName].Contains(inheritedType)) {
						fieldsByType[currentTypeName].Add(inheritedType);
					}
				}
			}
		}

		// A snapshot is taken so members added in the loop below are not matched against each
		// other; null means no match check.
		List<_g2900> existingMembers;
		if (methodsByType.TryGetValue(currentTypeName, out List<_g2900> currentMembers)) {
			existingMembers = new List<_g2900>();
			existingMembers.AddRange(currentMembers);
		} else {
			existingMembers = null;
		}

		if (methodsByType.TryGetValue(baseTypeName, out List<_g2900> baseMembers)) {
			foreach (_g2900 baseMember in baseMembers) {
				// Constructors, global members and overrides are never inherited.
				if (!baseMember.Definition.IsConstructor && !baseMember.IsGlobal && !baseMember.IsOverride) {
					if (existingMembers != null) {
						bool found = false;
						foreach (_g2900 existingMember in existingMembers) {
							// A current member hides the base one when the shared flag and name
							// match and _g1147 accepts the two _g260 values.
							if (existingMember.Definition.IsShared == baseMember.Definition.IsShared && existingMember.Definition._name == baseMember.Definition._name && _g1147(existingMember._g260, baseMember._g260)) {
								found = true;
								// The base name is recorded once in RelatedFilePaths and the base
								// member is not copied.
								if (existingMember.RelatedFilePaths.Contains(baseTypeName)) {
									break;
								}
								existingMember.RelatedFilePaths.Add(baseTypeName);
								break;
							}
						}
						if (found) {
							continue;
						}
					}
					string fullName = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
					_g2900 inheritedMember = _g2900._g2910(baseMember, typeName, position, fullName, baseTypeName);
					if (baseMember.IsModuleMember) {
						// Copies whose _g2909 is set also go through _g2918; every copy goes
						// through _g2917 before it is added.
						if (inheritedMember._g2909) {
							inheritedMember._g2918();
						}
						inheritedMember._g2917();
						methodsByType.TryAdd(currentTypeName, new List<_g2900>());
						if (!methodsByType[currentTypeName].Contains(inheritedMember)) {
							methodsByType[currentTypeName].Add(inheritedMember);
						}
					} else if (!baseMember.IsGlobal) {
						if (inheritedMember._g2909) {
							inheritedMember._g2918();
						}
						inheritedMember._g2917();
						if (methodsByType.TryGetValue(currentTypeName, out List<_g2900> members)) {
							if (!members.Contains(inheritedMember)) {
								members.Add(inheritedMember);
							}
						} else {
							methodsByType.TryAdd(currentTypeName, new List<_g2900>());
							methodsByType[currentTypeName].Add(inheritedMember);
						}
					}
				}
			}
		}
	}
}
/// <summary>
/// One recorded use of a member: name, line index, position, text and argument list. IsAmbiguous is
/// set by ReferenceGroup.Add when two references share a position.
/// </summary>
sealed class MemberReference {
	private readonly string _name;
	private readonly bool _isShared;
	private readonly int _argumentIndex;
	private readonly bool _isQualified;
	public int Position {
		get;
	}
	private readonly int _lineIndex;
	public string Text {
		get;
	}
	public bool IsAmbiguous {
		get;
		private set;
	}
	public IReadOnlyList<_g2735> Arguments {
		get;
		private set;
	}

	public MemberReference(string name, int lineIndex, int position, string text, int argumentIndex, bool isShared, bool isQualified, IReadOnlyList<_g2735> arguments) {
		_name = name;
		_lineIndex = lineIndex;
		Position = position;
		Text = text;
		_argumentIndex = argumentIndex;
		_isShared = isShared;
		_isQualified = isQualified;
		Arguments = arguments;
	}

	/// <summary>
	/// Uses the element at _argumentIndex of the list _g780._g797 builds from argumentText. For
	/// example, index 1 with a three-element list takes the second element, while a one-element
	/// list keeps Text. It then adds the reference again through _g2820._g2018.
	/// </summary>
	public void Register(string argumentText) {
		string text = Text;
		if (_argumentIndex > -1 && argumentText.Length > 0) {
			IReadOnlyList<string> argumentList = _g780._g797(argumentText);
			if (argumentList.Count > _argumentIndex) {
				text = argumentList[_argumentIndex];
			}
		}
		_g2820._g2018.AddReference(_lineIndex, Position, _name, text, _isShared, Arguments);
	}

	public void MarkAmbiguous() {
		IsAmbiguous = true;
	}

	public bool IsOnLine(int lineIndex) {
		return _lineIndex == lineIndex;
	}

	public bool HasName(string name) {
		return _name == name;
	}

	/// <summary>
	/// Ambiguous references pass null instead of their arguments.
	/// </summary>
	public void Apply(ref string line, string word, ref int start, ref int end) {
		_g2410._g2419(ref line, word, ref start, ref end, _lineIndex, Position, _name, false, _isShared, _isQualified, IsAmbiguous ? null : Arguments);
	}

	/// <summary>
	/// Unless _g2820._g2018._g1155 accepts the name and the line has no "Select name", it prefixes
	/// the name with "this.". The prefix is then removed again inside angle brackets and after
	/// "new". Each "this" and "base.Item" is then rewritten by _g2410._g2419.
	/// </summary>
	public void _g465(ref string line) {
		const string thisKeyword = "this";
		const string baseKeyword = "base";

		if (!_g2820._g2018._g1155(_name)) {
			string selectClause = "Select " + _name;
			if (_g1575._g1617(line, selectClause, 0, false) == -1) {
				line = _g1575._g1610(line, _name, thisKeyword + "." + _name, true, true);
				line = _g1575._g1608(line, "<" + thisKeyword + "." + _name + ">", "<" + _name + ">", true, true);
				line = _g1575._g1610(line, "new " + thisKeyword + "." + _name, "new " + _name, true, true);
			}
		}

		int start = -1;
		// start is passed by ref, so _g2419 can move it; the next search begins one past wherever
		// it was left.
		while ((start = _g1575._g1617(line, thisKeyword, start + 1, true)) > -1) {
			if (AppCore._g43) {
				return;
			}
			int end = start + thisKeyword.Length;
			_g2410._g2419(ref line, thisKeyword, ref start, ref end, _lineIndex, Position, _name, false, _isShared, false, IsAmbiguous ? null : Arguments);
		}

		// "base.Item" contains a dot, so lines without one are skipped.
		if (line.IndexOf('.') > -1) {
			int itemStart = -1;
			while ((itemStart = _g1575._g1617(line, baseKeyword + ".Item", itemStart + 1, true)) > -1) {
				if (AppCore._g43) {
					return;
				}
				// The span covers only "base", not ".Item".
				int itemEnd = itemStart + baseKeyword.Length;
				_g2410._g2419(ref line, baseKeyword, ref itemStart, ref itemEnd, _lineIndex, Position, _name, false, _isShared, false, IsAmbiguous ? null : Arguments);
			}
		}
	}
}
sealed class MemberSignature {
	public string Name {
		get;
	}
	public string Kind {
		get;
	}
	public string TypeName {
		get;
	}
	public string Value {
		get;
	}

	public MemberSignature(string name, string kind, string typeName, string value) {
		Name = name;
		Kind = kind;
		TypeName = typeName;
		Value = value;
	}
}
/// <summary>
/// Holds the references for one type name and int value, in the order they were added.
/// </summary>
sealed class ReferenceGroup : _g1433 {
	public string _g277 {
		get;
	}
	public int Copyright_LorriVik_g276 {
		get;
	}
	public List<MemberReference> References {
		get;
	} = new List<MemberReference>();

	public ReferenceGroup(string typeName, int lineNumber) {
		_g277 = typeName;
		Copyright_LorriVik_g276 = lineNumber;
	}

	/// <summary>
	/// A new reference at a position already used marks both as ambiguous; with three at one
	/// position, all three end up marked. The reference is still added.
	/// </summary>
	public void Add(MemberReference reference) {
		foreach (MemberReference existing in References) {
			if (existing.Position == reference.Position) {
				existing.MarkAmbiguous();
				reference.MarkAmbiguous();
			}
		}
		References.Add(reference);
	}
}
sealed class TypeLocation {
	public string TypeName {
		get;
	}
	public int LineNumber {
		get;
	}

	public TypeLocation(string typeName, int lineNumber) {
		TypeName = typeName;
		LineNumber = lineNumber;
	}
}
/// <summary>
/// Turns interpolated strings into Format calls, and turns calls tagged with Marker back.
/// </summary>
static class _g475 {
	/// <summary>
	/// Appended as the last argument when _g54 or _g55 is set, so RestoreInterpolatedStrings can
	/// tell generated calls from written ones.
	/// </summary>
	public const string Marker = "DorbevoStringInterpolationMarker";

	/// <summary>
	/// For each $" the following lines are joined until the closing quote is found, and each joined
	/// line is replaced with "ignore". Each placeholder is then replaced with its index plus any
	/// alignment or format. For example, "{a} and {b:N2}" gets "{0} and {1:N2}" with ", a, b" after
	/// the quote.
	/// </summary>
	public static void _g477(ref string line, List<string> lines, int lineIndex) {
		if (line.IndexOf('$') == -1) {
			return;
		}
		if (line.IndexOf('"') == -1) {
			return;
		}

		int dollarPos = -1;
		// Searching resumes one past the last $", which is still valid because the rewrite keeps
		// text before it in place.
		while ((dollarPos = _g1575._g1614(line, "$\"", dollarPos + 1, true)) > -1) {
			if (AppCore._g43) {
				return;
			}
			int quotePos = dollarPos + 1;
			int nextLineIndex = lineIndex;

			while (FindClosingQuote(line, quotePos) == -1) {
				if (AppCore._g43) {
					return;
				}
				++nextLineIndex;
				line += lines[nextLineIndex].TrimStart();
				lines[nextLineIndex] = "ignore";
			}

			int index = -1;
			List<string> arguments = new List<string>();
			// The closing quote is searched for again on each pass because the line changes as
			// placeholders are replaced.
			for (int a = line.IndexOf('{', dollarPos + 1); a > -1 && a < FindClosingQuote(line, quotePos); a = line.IndexOf('{', a + 1)) {
				if (AppCore._g43) {
					return;
				}
				// A "{{" pair is stepped over as literal text.
				if (line[a + 1] == '{') {
					++a;//escaped brace in the format string
				} else {
					int b = FindClosingBrace(line, a);
					if (b == -1) {
						return;
					}

					++index;
					string placeholder = _g290._g292(line, a, b);
					string expression, formatItem;
					List<string> formatParts = _g1575.Copyright_LorriVik_g1611(placeholder, ':');
					if (formatParts.Count == 1) {
						List<string> alignmentParts = _g1575.Copyright_LorriVik_g1611(placeholder, ',');
						if (alignmentParts.Count == 1) {
							expression = placeholder;
							// A plain placeholder becomes just its index, for example "{x}" as the
							// third hole becomes "{2}".
							formatItem = index.ToString();
						} else {
							expression = alignmentParts[0].Trim();
							formatItem = index.ToString() + placeholder.Substring(expression.Length).TrimStart();
						}
					} else {
						expression = formatParts[0].Trim();
						// "{x:N2}" gives expression "x" and format item "0:N2" when it is the
						// first hole.
						formatItem = index.ToString() + placeholder.Substring(expression.Length).TrimStart();
					}

					line = _g558._g563(line, a + 1, b - a - 1, formatItem);

					//in case the argument expression contained a nested expression with format marker(s), recalculate the position of the brace
					b = FindClosingBrace(line, a);
					a = b;

					arguments.Add(expression);
				}
			}

			string argumentList = "";
			foreach (string argument in arguments) {
				argumentList += ", " + argument;
			}
			if (_g53._g54 || _g53._g55) {
				argumentList += ", " + Marker;
			}
			int closingQuote = FindClosingQuote(line, quotePos);
			// Arguments go in after the closing quote first, so the later insert and removal
			// before it do not move that position.
			line = line.Insert(closingQuote + 1, argumentList + ")");

			if (_g53._g68) {
				line = line.Insert(quotePos, "string.Format(");
			} else {
				line = line.Insert(quotePos, "String.Format(");
			}
			// "Format(" goes in before the quote, so dollarPos still points at '$' and removing it
			// drops only that character.
			line = line.Remove(dollarPos, 1);
		}
	}

	/// <returns>the position of the '"' character, or -1 if it's not found</returns>
	private static int FindClosingQuote(string line, int startIndex) {
		int position = startIndex;
		while ((position = line.IndexOfAny(new char[] { '"', '{' }, position + 1)) > -1) {
			if (AppCore._g43) {
				return -1;
			}
			if (line[position] == '{') {
				if (position + 1 >= line.Length || line[position + 1] != '{') {
					while ((position = line.IndexOf('}', position + 1)) > -1) {
						if (position + 1 >= line.Length || line[position + 1] != '}') {
							break;
						}
					}
					if (position == -1) {
						return -1;
					}
				} else {
					++position;//escaped brace in the format string
				}
			} else if (line[position] == '"') {
				if (_g53._g65) {
					if (position < line.Length - 1 && line[position + 1] == '"') {
						++position;
					} else {
						return position;
					}
				} else if (_g53._g68) {
					if (!_g1575._g1603(line, position)) {
						return position;
					}
				}
			}
		}

		return -1;
	}

	/// <returns>the position of the '}' character, or -1 if it's not found</returns>
	public static int FindClosingBrace(string line, int startIndex) {
		int position = startIndex;
		while ((position = line.IndexOfAny(new char[] { '{', '}' }, position + 1)) > -1) {
			if (AppCore._g43) {
				return -1;
			}
			if (line[position] == '{') {
				if (position + 1 >= line.Length || line[position + 1] != '{') {//if not escaped brace
					while ((position = line.IndexOf('}', position + 1)) > -1) {
						if (position + 1 >= line.Length || line[position + 1] != '}') {
							break;
						}
					}
				} else {//escaped brace in the format string
					++position;
				}
			} else if (line[position] == '}') {
				return position;
			}
		}

		return -1;
	}

	/// <summary>
	/// Only runs when _g54 or _g55 picks a call name.
	/// </summary>
	public static void RestoreInterpolatedStrings(ref string line) {
		string formatCall;
		if ((formatCall = _g53._g54 ? "string.Format" : _g53._g55 ? "String.Format" : "") == "") {
			return;
		}

		int callPos = -1;
		while ((callPos = _g558._g569(line, formatCall, callPos + 1)) > -1) {
			if (AppCore._g43) {
				return;
			}
			if (_g1575._g1630(line, callPos + formatCall.Length) != '(') {
				continue;
			}
			// A call preceded by '.' is a qualified name and is left alone.
			if (callPos > 0 && line[callPos - 1] == '.') {
				continue;
			}

			int openParen = line.IndexOf('(', callPos);
			int closeParen = _g290._g295(line, openParen);
			if (closeParen == -1) {
				break;
			}

			string argumentText = _g290._g292(line, openParen, closeParen);
			if (string.IsNullOrWhiteSpace(argumentText)) {
				continue;
			}

			List<string> callArguments = _g1575.Copyright_LorriVik_g1611(argumentText, ',');
			// Only calls whose last argument is Marker are restored, so hand-written Format calls
			// are kept.
			if (callArguments.Count <= 1 || callArguments[callArguments.Count - 1].Trim() != Marker) {
				continue;
			}

			string format = callArguments[0].Trim();
			// With _g55, a format that _g1597 rejects keeps the call and only loses Marker.
			if (_g53._g55 && !_g1575._g1597(format)) {
				string joinedArguments = "";
				for (int index = 0; index < callArguments.Count - 1; ++index) {
					if (index > 0) {
						joinedArguments += ",";
					}
					joinedArguments += callArguments[index].Trim();
				}

				line = _g558._g563(line, openParen + 1, closeParen - openParen - 1, joinedArguments);
				continue;
			}

			int braceOpen = -1;
			// Each hole's index is swapped for the matching argument text. For example, ("{0:N2}",
			// x, Marker) becomes $"{x:N2}".
			while ((braceOpen = format.IndexOf('{', braceOpen + 1)) > -1) {
				if (AppCore._g43) {
					return;
				}
				if (format[braceOpen + 1] == '{') {
					++braceOpen;//escaped brace in the format string
					continue;
				}

				int braceClose = format.IndexOf('}', braceOpen + 1);
				if (braceClose == -1) {
					break;
				}

				string expression;
				int suffixPos;
				string placeholder = _g290._g292(format, braceOpen, braceClose);
				List<string> formatParts = _g1575.Copyright_LorriVik_g1611(placeholder, ':');
				if (formatParts.Count == 1) {
					List<string> alignmentParts = _g1575.Copyright_LorriVik_g1611(placeholder, ',');
					expression = alignmentParts[0].Trim();
					if (alignmentParts.Count > 1) {
						suffixPos = placeholder.IndexOf(',');
					} else {
						suffixPos = -1;
					}
				} else {
					expression = formatParts[0].Trim();
					suffixPos = placeholder.IndexOf(':');
				}

				try {
					int argumentIndex = _g962._g989(expression);
					if (callArguments.Count > argumentIndex + 1) {
						string argument = callArguments[argumentIndex + 1].Trim();
						string replacement;
						if (suffixPos > -1) {
							replacement = argument + placeholder.Substring(suffixPos);
						} else {
							replacement = argument;
						}

						format = _g558._g563(format, braceOpen + 1, braceClose - braceOpen - 1, replacement);
						// The search resumes past the inserted argument so its own braces are not
						// read as holes.
						braceOpen += replacement.Length;
					}
				} catch {
					break;
				}
			}

			line = _g558._g563(line, callPos, 1 + closeParen - callPos, "$" + format);
		}
	}
}
