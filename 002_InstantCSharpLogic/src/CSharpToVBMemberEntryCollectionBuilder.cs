/*
 * Keeps one shared, resettable registry of declared members, filed by type name: fields, locals,
 * methods, constructors, events, delegates, and implements, handles and inherits clauses. It then
 * uses that registry to rewrite single lines of code. Many Add methods file the new entry under
 * the type key read from _g2744._g2018._g1085 when they are called, so that key must be set before
 * a declaration is registered. The rewriting methods take a line by reference and pass each
 * matching name to the stored method, field, constructor or local object, which edits the line in
 * place. Six name-replacement lists are tagged with the current method name and applied later
 * through NameReplacer. Reset clears all of this state and then the base state, so the single
 * instance can be reused.
 */
#pragma warning disable

using System.Collections.Generic;
using System.Text;

/// <summary>
/// Only one instance exists: the constructor is private and the static initializer of _g2018
/// creates the instance that Current and Instance also return. The inherited collections
/// localVariables, methodsByType, fieldsByType, constructorsByType and typesByName are read and
/// written here next to this class's own dictionaries.
/// </summary>
internal sealed class _g2820 : MemberResolverBase
{
    public static _g2820 _g2018 { get; } = new();

    /// <summary>
    /// Is true only while AddPrivateField runs. During that time _g2874 files the field under the
    /// enclosing type name it is given instead of the current type key. A finally block always
    /// clears it again.
    /// </summary>
    private bool addingPrivateField;

    /// <summary>
    /// Fallback value, used by its property only when _g1135 is null. AddConstructorDeclaration
    /// sets it.
    /// </summary>
    private bool hasSharedConstructor;

    /// <summary>
    /// Fallback for ElvaLin_g2836, read only when no current type object exists.
    /// </summary>
    private bool hasParameterlessConstructor;

    /// <summary>
    /// Counts constructor declarations that were not matched as shared. It is read only when _g1135
    /// is null.
    /// </summary>
    private int constructorCount;

    /// <summary>
    /// Events keyed by the type key that was current when they were added. InheritEvents can copy a
    /// base type's entries into another key.
    /// </summary>
    private readonly Dictionary<string, List<EventData>> eventsByType = [];

    /// <summary>
    /// Keyed by the simple delegate name. Each entry stores the full name, which has the current
    /// type key as prefix, so delegates with the same name in different types share one list.
    /// </summary>
    private readonly Dictionary<string, List<DelegateData>> delegatesByName = [];

    /// <summary>
    /// Each clause dictionary creates its list on the first add for a type key. Its getter returns
    /// that live list, or a new empty list when the key is absent.
    /// </summary>
    private readonly Dictionary<string, List<ClauseEntry>> implementsClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> handlesClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> inheritsClauses = [];

    private readonly Dictionary<string, List<ClauseEntry>> explicitImplementsClauses = [];

    /// <summary>
    /// Each replacement list entry records the method name that was current when it was added. This
    /// lets NameReplacer limit replacements to the right method.
    /// </summary>
    private readonly List<NameReplacement> labelReplacements = [];

    private readonly List<NameReplacement> parameterReplacements = [];

    private readonly List<NameReplacement> localReplacements = [];

    private readonly List<NameReplacement> rangeReplacements = [];

    private readonly List<NameReplacement> memberReplacements = [];

    private readonly List<NameReplacement> staticLocalReplacements = [];

    private _g2820()
    {
    }

    /// <summary>
    /// Clears every dictionary, list, flag and counter owned by this class, then calls base.Reset
    /// last so the inherited registries are emptied too. addingPrivateField is not touched here,
    /// because AddPrivateField already restores it in a finally block.
    /// </summary>
    public override void Reset()
    {
        delegatesByName.Clear();
        hasSharedConstructor = false;
        implementsClauses.Clear();
        handlesClauses.Clear();
        inheritsClauses.Clear();
        explicitImplementsClauses.Clear();
        eventsByType.Clear();
        hasParameterlessConstructor = false;
        constructorCount = 0;
        labelReplacements.Clear();
        parameterReplacements.Clear();
        localReplacements.Clear();
        rangeReplacements.Clear();
        memberReplacements.Clear();
        staticLocalReplacements.Clear();
        base.Reset();
    }

    /// <summary>
    /// Removes every local marked IsTemporary. After a RemoveAt the index steps back by one, so the
    /// element that slid into the freed slot is checked too. For example, with temporaries at
    /// positions 0 and 1: position 0 is removed, the index goes to -1, the loop raises it to 0, and
    /// the former second element is removed as well.
    /// </summary>
    public void Copyright_LorriVik_g2831()
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (localVariables[index].IsTemporary)
            {
                localVariables.RemoveAt(index);
                index--;
            }
        }
    }

    /// <summary>
    /// Walks backwards so that removing an element never shifts an element that has not been
    /// checked yet. All locals at the given depth or deeper are dropped. For example, scopeDepth 2
    /// removes locals at depths 2 and 3 and keeps those at 0 and 1.
    /// </summary>
    public void RemoveLocalsFromScope(int scopeDepth)
    {
        for (int i = localVariables.Count - 1; i >= 0; i--)
        {
            if (localVariables[i].ScopeDepth >= scopeDepth)
            {
                localVariables.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Removes only the first local whose name matches under the _g558 comparison, then stops.
    /// Later duplicates stay in the list.
    /// </summary>
    public void RemoveLocal(string name)
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (_g558.Copyright_LorriVik_g561(localVariables[index]._name, name))
            {
                localVariables.RemoveAt(index);
                return;
            }
        }
    }

    /// <summary>
    /// Prefers the count kept on the current type object. The local counter is used only when
    /// _g1135 is null.
    /// </summary>
    public int _g2834
    {
        get
        {
            _g2919 currentType = _g1135;
            if (currentType != null)
            {
                return currentType.ConstructorCount;
            }

            return constructorCount;
        }
    }

    /// <summary>
    /// A line that contains the first _g1687 marker only sets hasSharedConstructor and is not
    /// counted. Any other line raises constructorCount. If that line also contains the second
    /// marker followed by " new()", it sets hasParameterlessConstructor as well.
    /// </summary>
    public void AddConstructorDeclaration(string line)
    {
        if (_g1575._g1614(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1)
        {
            hasSharedConstructor = true;
            return;
        }
        constructorCount++;
        if (_g1575._g1614(line, _g1687._g1794 + " new()", 0, true) > -1)
        {
            hasParameterlessConstructor = true;
        }
    }

    /// <summary>
    /// Same pattern as the constructor count: the current type object answers when present,
    /// otherwise the local flag does.
    /// </summary>
    public bool ElvaLin_g2836
    {
        get
        {
            _g2919 currentType = _g1135;
            if (currentType != null)
            {
                return currentType.HasParameterlessConstructor;
            }

            return hasParameterlessConstructor;
        }
    }

    /// <summary>
    /// These Add methods only record the old and new name together with the method name current at
    /// that moment. Nothing is rewritten until ApplyLocalReplacements or ApplyMemberReplacements
    /// runs on a line.
    /// </summary>
    public void AddLocalReplacement(string oldName, string newName)
    {
        localReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName));
    }

    public void AddParameterReplacement(string oldName, string newName)
    {
        parameterReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName));
    }

    public void AddStaticLocalReplacement(string oldName, string newName)
    {
        staticLocalReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName));
    }

    public void AddLabelReplacement(string oldName, string newName)
    {
        labelReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName));
    }

    /// <summary>
    /// Member replacements also carry whether the old name was qualified, so the replacer can tell
    /// bare uses from qualified ones.
    /// </summary>
    public void AddMemberReplacement(string oldName, string newName, bool isQualified)
    {
        memberReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName, isQualified));
    }

    /// <summary>
    /// A range replacement also keeps a start position and length, plus flags for field, property,
    /// method, shared and qualified. The replacer can use these to tell which occurrence is meant.
    /// </summary>
    public void AddRangeReplacement(string oldName, string newName, int start, int length, bool isField, bool isProperty, bool isMethod, bool isShared, bool isQualified)
    {
        rangeReplacements.Add(new NameReplacement(oldName, newName, _g2744._g2018.CurrentMethodName, start, length, isField, isProperty, isMethod, isShared, isQualified));
    }

    /// <summary>
    /// The replacer is called only when at least one of the two member lists has an entry, so lines
    /// are left untouched when there is nothing to apply.
    /// </summary>
    public void ApplyMemberReplacements(ref string line, bool inAttribute)
    {
        if (rangeReplacements.Count > 0 || memberReplacements.Count > 0)
        {
            NameReplacer.ApplyMemberReplacements(rangeReplacements, memberReplacements, ref line, inAttribute);
        }
    }

    /// <summary>
    /// All four local-level lists are passed on together, and only when at least one is non-empty.
    /// </summary>
    public void ApplyLocalReplacements(ref string line, bool inAttribute)
    {
        if (localReplacements.Count > 0 || parameterReplacements.Count > 0 || labelReplacements.Count > 0 || staticLocalReplacements.Count > 0)
        {
            NameReplacer.ApplyLocalReplacements(localReplacements, parameterReplacements, labelReplacements, staticLocalReplacements, ref line, inAttribute);
        }
    }

    /// <summary>
    /// Only the local replacement list is checked. Parameter, label and member replacements are not
    /// considered.
    /// </summary>
    public bool _g2843(string oldName, string newName, bool ignoreCase)
    {
        return NameReplacer.HasReplacement(localReplacements, oldName, newName, ignoreCase);
    }

    /// <summary>
    /// Every out value is set to zero, null or false first, so each early return below gives a
    /// signature with no parameters. The method returns at once when AppCore._g43 is set or the
    /// signature has no '('.
    /// </summary>
    public void ParseParameters(string signature, bool isProperty, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<_g2735> parameters, out bool hasParamArray)
    {
        isParameterizedProperty = false;
        parameterCount = 0;
        requiredParameterCount = 0;
        parameters = null;
        hasParamArray = false;
        if (AppCore._g43)
        {
            return;
        }
        int openIndex = signature.IndexOf('(');
        if (openIndex == -1)
        {
            return;
        }
        string parameterList;
        // If the first '(' starts an "(Of " type-parameter list, the real parameter list must
        // start right after its matching close. The character after the close must be '(' (as
        // _g1575._g1630 reports it); otherwise there are no parameters. For example, "F(Of T)"
        // with nothing after the close returns early with zero parameters.
        if (_g1575.Copyright_LorriVik_g1591(signature, openIndex, "(Of ", false, true))
        {
            int closeIndex = _g290._g295(signature, openIndex);
            if (closeIndex == -1 || closeIndex == signature.Length - 1)
            {
                return;
            }
            if (_g1575._g1630(signature, closeIndex + 1) == '(')
            {
                openIndex = signature.IndexOf('(', closeIndex + 1);
            }
            else
            {
                return;
            }
        }
        // Parameters are parsed only when the extracted list is non-empty and passes the
        // _g1575._g1600 test with ",". The list is then split on commas, so parameterCount is the
        // number of pieces.
        parameterList = _g290._g292(signature, openIndex);
        if (parameterList.Length > 0 && _g1575._g1600(parameterList, ","))
        {
            List<string> parts = _g1575.Copyright_LorriVik_g1611(parameterList, ',', false);
            parameterCount = parts.Count;
            // A property counts as parameterized only when it has parameters and _g3068._g3090
            // rejects the signature.
            if (isProperty && !_g3068._g3090(signature))
            {
                isParameterizedProperty = true;
            }
            parameters = CreateParameters(parts, out requiredParameterCount, out hasParamArray);
        }
    }

    /// <summary>
    /// Turns each comma-separated piece into a parameter object. requiredParameterCount counts only
    /// pieces that are neither optional nor a param array. For example, pieces "a", an optional "b
    /// = 1" and a param array "c" give a required count of 1 and set hasParamArray.
    /// </summary>
    private List<_g2735> CreateParameters(List<string> parts, out int requiredParameterCount, out bool hasParamArray)
    {
        requiredParameterCount = 0;
        hasParamArray = false;
        List<_g2735> result = new List<_g2735>();
        for (int index = 0; index < parts.Count; index++)
        {
            string attributes = "";
            // A piece that starts with '<' has its attributes split off by _g2102._g2109. The
            // stripped text is written back into parts so that the later default-value lookup
            // reads the text without attributes.
            if (_g1575.Copyright_LorriVik_g1591(parts[index], 0, '<', true))
            {
                string part = parts[index];
                _g2102._g2109(ref part, out attributes);
                parts[index] = part;
            }
            ParseParameter(parts[index], false, out string modifier, out string name, out string typeName, out string genericArguments, out bool isOptional, out bool isParamArray, out string arrayBounds, attributes, out string vbTypeName);
            _g492 typeReference = new _g492(typeName, arrayBounds);
            if (isParamArray)
            {
                hasParamArray = true;
            }
            bool isByRef = false;
            bool isOut = false;
            // Only the exact modifier strings "ref" and "out" set the passing mode. ParseParameter
            // produces these, and any other value leaves both flags false.
            if (modifier == "ref")
            {
                isByRef = true;
            }
            else if (modifier == "out")
            {
                isOut = true;
            }
            string defaultValue = "";
            if (isOptional)
            {
                // The default value is the trimmed text after the first '=' in the piece. If an
                // optional piece has no '=', IndexOf gives -1 and Substring(0) keeps the whole
                // piece.
                int equalsIndex = parts[index].IndexOf('=');
                defaultValue = parts[index].Substring(equalsIndex + 1).Trim();
            }
            _g2735 parameter = new _g2735(name, isByRef, isOut, defaultValue, typeName, genericArguments, arrayBounds, typeReference, isParamArray);
            if (!isOptional && !isParamArray)
            {
                requiredParameterCount = requiredParameterCount + 1;
            }
            result.Add(parameter);
        }
        return result;
    }

    /// <summary>
    /// Parses one parameter piece into modifier, name and type. The name and type are then taken by
    /// word position, and a word count that fits none of the known shapes falls back to type
    /// object/Object.
    /// </summary>
    public void ParseParameter(string text, bool withoutPassingModifier, out string modifier, out string name, out string typeName, out string genericArguments, out bool isOptional, out bool isParamArray, out string arrayBounds, string attributes, out string vbTypeName)
    {
        arrayBounds = "";
        genericArguments = "";
        text = text.Trim();
        // A piece counts as a tuple when it has '(' and contains the _g1690 keyword followed by "
        // (". Tuples skip both the array-bound and the generic-argument extraction, so their
        // parentheses stay in the type text.
        bool isTuple = text.IndexOf('(') > -1 && _g1575._g1614(text, _g1687._g1690 + " (", 0, true) > -1;
        if (!isTuple)
        {
            GenericTypeOfUtil.Copyright_LorriVik_g2171(ref text, out arrayBounds, true, -1, -1);
        }
        List<string> words;
        // The optional keyword is removed, and everything from the first '=' on is cut off. This
        // leaves the default value out of the word split below, while CreateParameters reads it
        // from the untouched piece.
        if (_g1575._g1617(text, _g1687._g1774 + " ", 0, true) > -1)
        {
            isOptional = true;
            text = _g1575._g1608(text, _g1687._g1774 + " ", "", false, true);
            int equalsIndex = text.IndexOf('=');
            if (equalsIndex > 0)
            {
                text = text.Substring(0, equalsIndex).Trim();
            }
        }
        else
        {
            isOptional = false;
        }
        if (_g1575._g1617(text, _g1687._g1778, 0, true) > -1)
        {
            isParamArray = true;
            text = _g1575._g1608(text, _g1687._g1778 + " ", "", false, true);
        }
        else
        {
            isParamArray = false;
        }
        // Unless withoutPassingModifier is set, a passing-modifier word is put in front of text
        // that lacks one. The word list then always starts with a modifier, so a full declaration
        // has four words: name at index 1 and type at index 3.
        if (!withoutPassingModifier && !_g1575.Copyright_LorriVik_g1591(text, 0, _g1687.Copyright_LorriVik_g421, false, true) && !_g1575.Copyright_LorriVik_g1591(text, 0, _g1687.Copyright_LorriVik_g1691, false, true))
        {
            text = _g1687.Copyright_LorriVik_g1691 + " " + text;
        }
        if (!isTuple)
        {
            ArrayFunctions.ElvaLin_g2011(ref text, out genericArguments, "");
        }
        words = _g1575.Copyright_LorriVik_g1611(text, ' ', false);
        // An out attribute takes priority over the first word. Otherwise a first word equal to the
        // _g421 constant gives "ref", and anything else gives no modifier.
        if (attributes.Length > 0 && _g2102.HasOutAttribute(attributes))
        {
            modifier = "out";
        }
        else if (words[0].Trim() == _g1687.Copyright_LorriVik_g421)
        {
            modifier = "ref";
        }
        else
        {
            modifier = "";
        }
        if (words.Count == 4)
        {
            name = words[1].Trim();
            vbTypeName = words[3].Trim();
            typeName = _g1989.Copyright_LorriVik_g2001(vbTypeName);
            return;
        }
        // Without the added modifier, a declaration is three words (name, keyword, type) or a
        // single type word with an empty name. Both shapes are accepted only when
        // withoutPassingModifier is set.
        if (words.Count == 3 && withoutPassingModifier)
        {
            name = words[0].Trim();
            vbTypeName = words[2].Trim();
            typeName = _g1989.Copyright_LorriVik_g2001(vbTypeName);
            return;
        }
        if (words.Count == 1 && withoutPassingModifier)
        {
            name = "";
            vbTypeName = words[0].Trim();
            typeName = _g1989.Copyright_LorriVik_g2001(vbTypeName);
            return;
        }
        // Fallback for any other word count, for example a modifier and a name without a type
        // clause. It needs at least two words, because it reads words[1].
        name = words[1].Trim();
        typeName = "object";
        vbTypeName = "Object";
    }

    /// <summary>
    /// For each registered type name, finds occurrences in the line whose text is not identical to
    /// the key and overwrites them with the key's own spelling. The replacement has the same length
    /// as the span it covers, so searching again from index + 1 stays aligned.
    /// </summary>
    public void _g2847(ref string line)
    {
        foreach (string typeName in typesByName.Keys)
        {
            if (typeName.Length != 0)
            {
                int index = -1;
                while ((index = _g1575._g1614(line, typeName, index + 1, false)) > -1)
                {
                    if (AppCore._g43)
                    {
                        return;
                    }
                    string found = line.Substring(index, typeName.Length);
                    if (typeName != found)
                    {
                        string qualifiedName;
                        int start;
                        // When the match follows a '.', the qualifier before it is included, and
                        // start moves back to the start of that qualifier. The full dotted name is
                        // then compared with each registered type's name.
                        if ((index > 0 && line[index - 1] == '.'))
                        {
                            string qualifier = MethodReferenceMatcher._g864(line, index);
                            qualifiedName = qualifier + "." + typeName;
                            start = index - qualifier.Length - 1;
                        }
                        else
                        {
                            qualifiedName = typeName;
                            start = index;
                        }
                        foreach (_g2919 type in typesByName[typeName])
                        {
                            // A span is rewritten only if the qualified name matches the type
                            // through _g1442._g1545 and the _g1442._g1559 check on the span is
                            // false.
                            if (_g1442._g1545(qualifiedName, type._g277) && !_g1442._g1559(line, start, typeName, false))
                            {
                                line = _g558._g563(line, index, typeName.Length, typeName);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear scan using the _g558 name comparison. It returns true on the first match and false
    /// when there are no locals.
    /// </summary>
    public bool IsLocalVariableVisible(string name)
    {
        for (int index = 0; index < localVariables.Count; index++)
        {
            if (_g558.Copyright_LorriVik_g561(name, localVariables[index]._name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// These three methods pass the current type key to the matching inherited lookup, so their
    /// results follow whatever type is current at call time.
    /// </summary>
    public IReadOnlyList<string> GetCurrentFieldNames()
    {
        return GetFieldNames(_g2744._g2018._g1085);
    }

    public IReadOnlyList<string> GetCurrentMethodNames()
    {
        return GetMethodNames(_g2744._g2018._g1085);
    }

    public IReadOnlyList<_g2900> GetCurrentMethods()
    {
        return GetMethods(_g2744._g2018._g1085);
    }

    /// <summary>
    /// Copies each non-private event of the base type into the current type key's list, with its
    /// containing type rebuilt from the name parts. Empty parts are skipped: namespace "N", no
    /// outer type and type "C" give "N.C". List.Contains, which relies on EventData equality, keeps
    /// the same inherited event from being added twice.
    /// </summary>
    public void InheritEvents(string baseTypeName, string namespaceName, string outerTypeName, string typeName)
    {
        if (eventsByType.TryGetValue(baseTypeName, out List<EventData> baseEvents))
        {
            string currentType = _g2744._g2018._g1085;
            foreach (EventData baseEvent in baseEvents)
            {
                if (!baseEvent.IsPrivate)
                {
                    string containingType = (namespaceName.Length > 0 ? namespaceName + "." : "") + (outerTypeName.Length > 0 ? outerTypeName + "." : "") + typeName;
                    EventData inherited = EventData.CopyWithContainingType(baseEvent, containingType);
                    eventsByType.TryAdd(currentType, new List<EventData>());
                    if (!eventsByType[currentType].Contains(inherited))
                    {
                        eventsByType[currentType].Add(inherited);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parses the parameters with isProperty set to true, then finds the return type. It is
    /// "Object" when the close paren ends the signature or no _g1690 keyword follows it. Otherwise
    /// it is the text after that keyword, cut before the _g1751 keyword if one is present.
    /// </summary>
    public void AddDelegateSignature(string signature, string name)
    {
        int openIndex = signature.IndexOf('(');
        int closeIndex = _g290._g295(signature, openIndex);
        ParseParameters(signature, true, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<_g2735> parameters, out bool hasParamArray);
        string returnType;
        if (closeIndex == signature.Length - 1)
        {
            returnType = "Object";
        }
        else
        {
            int asIndex = _g1575._g1617(signature, _g1687._g1690, closeIndex + 1, true);
            if (asIndex > -1)
            {
                string rest = signature.Substring(asIndex + _g1687._g1690.Length).Trim();
                int implementsIndex = _g1575._g1617(rest, _g1687.Copyright_LorriVik_g1751, 0, true);
                if (implementsIndex > -1)
                {
                    returnType = rest.Substring(0, implementsIndex).Trim();
                }
                else
                {
                    returnType = rest;
                }
            }
            else
            {
                returnType = "Object";
            }
        }
        AddDelegateType(parameterCount, requiredParameterCount, name, returnType, hasParamArray, parameters);
    }

    /// <summary>
    /// Only methods of the current type whose name is found in the line are passed to
    /// ReplaceClassLevelReferences. Each one edits the same line in turn, so later methods see the
    /// edits of earlier ones.
    /// </summary>
    public void _g2854(ref string line, Copyright_LorriVik_g2281 context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (methodsByType.Count == 0)
        {
            return;
        }
        if (methodsByType.TryGetValue(_g2744._g2018._g1085, out List<_g2900> methods))
        {
            foreach (_g2900 method in methods)
            {
                if (_g1575._g1614(line, method.Definition._name, 0, false) != -1)
                {
                    method.ReplaceClassLevelReferences(ref line, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute);
                }
            }
        }
    }

    /// <summary>
    /// Runs only when both the current type key and CurrentNestedTypeName contain a dot. The outer
    /// key is everything before the last dot, so "N.Outer.Inner" gives "N.Outer". Every method of
    /// that outer type is offered the line, with no name pre-check.
    /// </summary>
    public void _g2855(ref string line, Copyright_LorriVik_g2281 context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (methodsByType.Count == 0)
        {
            return;
        }
        string currentType = _g2744._g2018._g1085;
        if (currentType.IndexOf('.') > -1 && _g2744._g2018.CurrentNestedTypeName.IndexOf('.') > -1)
        {
            int lastDot = currentType.LastIndexOf('.');
            string outerTypeName = currentType.Substring(0, lastDot);
            if (methodsByType.TryGetValue(outerTypeName, out List<_g2900> methods))
            {
                foreach (_g2900 method in methods)
                {
                    method.ReplaceReferences(ref line, outerTypeName, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute);
                }
            }
        }
    }

    /// <summary>
    /// Three phases run in order. A "this(" call is matched against the current type's
    /// constructors, and the first success ends the whole method. A "base(" call is matched against
    /// the constructors of the _g535 key, and a success ends only that phase. Then every "new"
    /// occurrence is checked against all registered constructor owners.
    /// </summary>
    public void Copyright_LorriVik_g2856(ref string line, Copyright_LorriVik_g2281 context, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        if (constructorsByType.Count == 0)
        {
            return;
        }
        if (line.IndexOf('(') > -1 && constructorsByType.TryGetValue(_g2744._g2018._g1085, out List<ConstructorData> ownConstructors))
        {
            int thisIndex = _g1575._g1617(line, "this(", 0, true);
            if (thisIndex > -1)
            {
                foreach (ConstructorData constructor in ownConstructors)
                {
                    if (constructor.ConvertThisCall(ref line, thisIndex, context, output, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                    {
                        return;
                    }
                }
            }
        }
        if (line.IndexOf('(') > -1 && constructorsByType.TryGetValue(_g2744._g2018._g535, out List<ConstructorData> baseConstructors))
        {
            int baseIndex = _g1575._g1617(line, "base(", 0, true);
            if (baseIndex > -1)
            {
                foreach (ConstructorData constructor in baseConstructors)
                {
                    if (constructor.ConvertBaseCall(ref line, baseIndex, context, output, _g2744._g2018._g535, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                    {
                        break;
                    }
                }
            }
        }
        // After each "new" the created type name is read. Its simple name is worked out only once
        // per occurrence, and only when a candidate constructor needs it.
        int newIndex = -1;
        while ((newIndex = _g1575._g1617(line, "new", newIndex + 1, true)) > -1)
        {
            if (AppCore._g43)
            {
                return;
            }
            int afterNew = newIndex + "new".Length;
            string createdType = _g798._g808(line, afterNew);
            if (createdType.Length > 0)
            {
                string simpleName = null;
                foreach (string typeKey in constructorsByType.Keys)
                {
                    if (_g1442._g1545(createdType, typeKey))
                    {
                        bool? typeMatches = null;
                        bool converted = false;
                        foreach (ConstructorData constructor in constructorsByType[typeKey])
                        {
                            // A constructor is skipped when its _g1780 flag is set, unless it
                            // belongs to the current type, where such constructors may still be
                            // called.
                            if (!constructor._g1780 || typeKey == _g2744._g2018._g1085)
                            {
                                if (simpleName == null)
                                {
                                    simpleName = _g1208._g1258(createdType);
                                }
                                if (_g558.Copyright_LorriVik_g561(simpleName, constructor._g259._name))
                                {
                                    if (!typeMatches.HasValue)
                                    {
                                        typeMatches = _g1442._g1545(createdType, typeKey);
                                    }
                                    if (!typeMatches.Value)
                                    {
                                        break;
                                    }
                                    if (constructor.ConvertNewCall(ref line, context, simpleName, afterNew, output, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                                    {
                                        converted = true;
                                        break;
                                    }
                                }
                            }
                        }
                        // After one conversion, the other type keys are skipped for this
                        // occurrence. The while loop then searches the edited line again from the
                        // next position.
                        if (converted)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each '.' the member name after it and the qualifier before it are read. The qualifier's
    /// type is worked out, and only types other than the current one that have registered methods
    /// go on.
    /// </summary>
    public void _g2857(ref string line, Copyright_LorriVik_g2281 context, bool isStatement, StringBuilder output, string indent, List<string> extraLines, int lineNumber, bool inQuery, ref bool changed, bool inAttribute)
    {
        int dotIndex = -1;
        while ((dotIndex = _g1575._g1614(line, '.', dotIndex + 1)) > -1)
        {
            if (AppCore._g43)
            {
                return;
            }
            int memberIndex = dotIndex + 1;
            string memberName = _g798._g807(line, memberIndex);
            if (memberName.Length != 0)
            {
                string qualifier = _g1208._g1272(line, dotIndex, ElvaLin_g1206.None);
                if (qualifier.Length != 0)
                {
                    ExpressionType qualifierType = ExpressionAnalyzer.GetExpressionType(qualifier, out bool isTypeReference, true);
                    if (qualifierType != null && qualifierType.TypeName != _g2744._g2018._g1085 && methodsByType.TryGetValue(qualifierType.TypeName, out List<_g2900> methods))
                    {
                        foreach (_g2900 method in methods)
                        {
                            // If the qualifier names a type rather than a value, only shared
                            // methods can match.
                            if (!isTypeReference || method.Definition.IsShared)
                            {
                                if (_g558.Copyright_LorriVik_g561(method.Definition._name, memberName) && method._g2913(ref line, ref memberIndex, context, isStatement, output, indent, extraLines, lineNumber, inQuery, ref changed, inAttribute))
                                {
                                    // On a successful conversion, memberIndex comes back moved
                                    // past the rewritten call. The next dot search starts there,
                                    // so the new text is not scanned again.
                                    dotIndex = memberIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Explicit implementations go into their own dictionary, so the plain implements list for the
    /// same type never contains them.
    /// </summary>
    public void AddImplementsClause(string name, bool isExplicit, ConditionalCompilationTracker location)
    {
        string currentType = _g2744._g2018._g1085;
        if (isExplicit)
        {
            explicitImplementsClauses.TryAdd(currentType, new List<ClauseEntry>());
            explicitImplementsClauses[currentType].Add(new ClauseEntry(name, location));
            return;
        }
        implementsClauses.TryAdd(currentType, new List<ClauseEntry>());
        implementsClauses[currentType].Add(new ClauseEntry(name, location));
    }

    public void AddHandlesClause(string name, ConditionalCompilationTracker location)
    {
        string currentType = _g2744._g2018._g1085;
        handlesClauses.TryAdd(currentType, new List<ClauseEntry>());
        handlesClauses[currentType].Add(new ClauseEntry(name, location));
    }

    public void AddInheritsClause(string name, ConditionalCompilationTracker location)
    {
        string currentType = _g2744._g2018._g1085;
        inheritsClauses.TryAdd(currentType, new List<ClauseEntry>());
        inheritsClauses[currentType].Add(new ClauseEntry(name, location));
    }

    /// <summary>
    /// Returns the stored list itself when the type has clauses, so changes made by the caller
    /// change the registry. When it has none, the new empty list is not stored.
    /// </summary>
    public List<ClauseEntry> Copyright_LorriVik_g2861(string typeName)
    {
        if (implementsClauses.ContainsKey(typeName))
        {
            return implementsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public List<ClauseEntry> GetHandlesClauses(string typeName)
    {
        if (handlesClauses.ContainsKey(typeName))
        {
            return handlesClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public IReadOnlyList<ClauseEntry> _g2863(string typeName)
    {
        if (inheritsClauses.ContainsKey(typeName))
        {
            return inheritsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    public List<ClauseEntry> _g2864(string typeName)
    {
        if (explicitImplementsClauses.ContainsKey(typeName))
        {
            return explicitImplementsClauses[typeName];
        }
        return new List<ClauseEntry>();
    }

    /// <summary>
    /// When the current type already has methods, _g2900.MarkPartialMatches compares the new method
    /// with them before it is added. The first method of a type skips that step. Imported
    /// declarations are also recorded on the current type object, if one exists.
    /// </summary>
    public void AddMethodFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        _g2900 method = _g2900.CreateForMember(declaration, typeName, isShared);
        string currentType = _g2744._g2018._g1085;
        if (!methodsByType.ContainsKey(currentType))
        {
            methodsByType.TryAdd(currentType, new List<_g2900>());
        }
        else
        {
            _g2900.MarkPartialMatches(methodsByType[currentType], method);
        }
        methodsByType[currentType].Add(method);
        if (declaration.IsImported)
        {
            _g2919 type = _g1135;
            if (type != null)
            {
                // IsProperty is passed in two argument positions. The array flag is true only for
                // a property whose type has an array suffix.
                type.AddMethodMember(declaration.Name, declaration.Definition.IsProperty, declaration.Definition.IsProperty, declaration.IsWritable, declaration.Definition.IsProperty && declaration.TypeRef.ArraySuffix.Length > 0, _g332.Cast, false, declaration.Definition._g354);
            }
        }
    }

    /// <summary>
    /// Unlike AddMethodFromDeclaration, this adds the accessor without any partial-match marking.
    /// </summary>
    public void AddAccessorFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        _g2900 accessor = _g2900.CreateForModuleMember(declaration, typeName, isShared);
        string currentType = _g2744._g2018._g1085;
        if (methodsByType.TryGetValue(currentType, out List<_g2900> methods))
        {
            methods.Add(accessor);
        }
        else
        {
            methodsByType.TryAdd(currentType, [accessor]);
        }
        if (declaration.IsImported)
        {
            _g2919 type = _g1135;
            if (type != null)
            {
                type.AddAccessorMember(declaration.Name, declaration.TypeRef.ArraySuffix.Length > 0, _g332.Cast, false);
            }
        }
    }

    public void AddFieldFromDeclaration(MemberDeclaration declaration, string typeName, bool isShared)
    {
        // The field is class-level, owned by the current type key, and read-only exactly when the
        // declaration is not writable. Every other flag is false.
        _g2957 field = new _g2957(declaration.Name, true, typeName, _g2744._g2018._g1085, false, declaration.TypeRef.TypeName, declaration.TypeRef.ArraySuffix, declaration.TypeRef.GenericArguments, !declaration.IsWritable, isShared, false, false, false, false, false, false, false, "", NameConflict.None, false, 0);
        string currentType = _g2744._g2018._g1085;
        if (fieldsByType.TryGetValue(currentType, out List<_g2957> fields))
        {
            fields.Add(field);
        }
        else
        {
            fieldsByType.TryAdd(currentType, [field]);
        }
        if (declaration.IsImported)
        {
            _g2919 type = _g1135;
            if (type != null)
            {
                type.AddField(declaration.Name, declaration.TypeRef.ArraySuffix.Length > 0, _g332.Cast, false);
            }
        }
    }

    public void AddEventFromDeclaration(ConstantInfo declaration, string typeName)
    {
        EventData eventData = EventData.FromDeclaration(declaration, typeName);
        string currentType = _g2744._g2018._g1085;
        if (eventsByType.TryGetValue(currentType, out List<EventData> events))
        {
            events.Add(eventData);
            return;
        }
        eventsByType.TryAdd(currentType, [eventData]);
    }

    public bool IsConstant(string name)
    {
        _g2957 variable = FindVariable(name);
        return variable != null && variable.IsConstant;
    }

    /// <summary>
    /// True only when the inherited field lookup finds the name and that field has
    /// OmitEmptyParentheses set.
    /// </summary>
    public bool IsUnassignedReadOnlyField(string name)
    {
        return Copyright_LorriVik_g1161(name, out _g2957 field) && field.OmitEmptyParentheses;
    }

    public bool IsCurrentTypeModule
    {
        get
        {
            _g2919 currentType = _g1135;
            return currentType != null && currentType.IsModule;
        }
    }

    public bool Copyright_LorriVik_g2871
    {
        get
        {
            _g2919 currentType = _g1135;
            return currentType != null && currentType.CallsInitializeComponent;
        }
    }

    public bool CurrentTypeHasMember(string name)
    {
        _g2919 currentType = _g1135;
        return currentType != null && currentType.HasMember(name);
    }

    /// <summary>
    /// Counts the other partial parts of the current type. PartialPartCount 3 gives 2, and 0 or 1
    /// gives 0, as does having no current type.
    /// </summary>
    public int PartialClassCount
    {
        get
        {
            _g2919 currentType = _g1135;
            return currentType == null ? 0 : System.Math.Max(0, currentType.PartialPartCount - 1);
        }
    }

    /// <summary>
    /// With no current type this is true, so code that only runs for the primary part still runs.
    /// </summary>
    public bool IsPrimaryPart
    {
        get
        {
            _g2919 currentType = _g1135;
            return currentType == null || currentType.IsDeclaredFirstIn(_g2744._g2018._g523);
        }
    }

    public bool IsModule(string typeName)
    {
        _g2919 type = _g1137(typeName, -1);
        return type != null && type.IsModule;
    }

    /// <summary>
    /// The flag makes _g2874 file the field under enclosingTypeName. The finally block clears it
    /// even if registration throws, so later fields go back to the current type key.
    /// </summary>
    public void AddPrivateField(string name, string enclosingTypeName, string typeName)
    {
        addingPrivateField = true;
        try
        {
            _g2874(name, enclosingTypeName, "private", typeName, "", "", false, false, false, false, false, false);
        }
        finally
        {
            addingPrivateField = false;
        }
    }

    /// <summary>
    /// Returns null for an empty name. Any visible local with the same name is removed first, so a
    /// redeclared name is replaced by the new entry instead of being listed twice. The new local is
    /// appended with the given scope depth, which RemoveLocalsFromScope later uses.
    /// </summary>
    public _g2957 _g2873(string name, int scopeDepth, string typeName, string arrayBounds, string genericArguments, bool isStatic, bool isConstant, bool isTemporary, bool isParameter)
    {
        if (name.Length == 0)
        {
            return null;
        }
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        _g2957 local = new _g2957(name, false, "", "", false, typeName, arrayBounds, genericArguments, false, false, isStatic, false, false, isConstant, false, isParameter, false, alternateName, conflict, isTemporary, scopeDepth);
        if (_g1155(name))
        {
            RemoveLocal(name);
        }
        localVariables.Add(local);
        return local;
    }

    /// <summary>
    /// A name exactly equal to the enclosing type name is flagged MemberSameNameAsEnclosingType and
    /// gets an alternate name from Options.NameGenerator. For example, a field Item inside type
    /// Item gets an alternate name.
    /// </summary>
    public _g2957 _g2874(string name, string enclosingTypeName, string accessModifier, string typeName, string arrayBounds, string genericArguments, bool isReadOnly, bool isShared, bool isWithEvents, bool isConstant, bool hasInitializer, bool isShadowing)
    {
        if (name.Length == 0)
        {
            return null;
        }
        bool isPrivate = accessModifier == "private";
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        if (name == enclosingTypeName)
        {
            conflict = NameConflict.MemberSameNameAsEnclosingType;
        }
        if (conflict != NameConflict.None)
        {
            alternateName = Options.NameGenerator.CreateAlternateName(name, RenameOptions.None);
        }
        _g2957 field = new _g2957(name, true, enclosingTypeName, _g2744._g2018._g1085, isPrivate, typeName, arrayBounds, genericArguments, isReadOnly, isShared, false, isShadowing, isWithEvents, isConstant, hasInitializer, false, false, alternateName, conflict, false, 0);
        string typeKey;
        if (addingPrivateField)
        {
            typeKey = enclosingTypeName;
        }
        else
        {
            typeKey = _g2744._g2018._g1085;
        }
        if (fieldsByType.TryGetValue(typeKey, out List<_g2957> fields))
        {
            fields.Add(field);
        }
        else
        {
            fieldsByType.TryAdd(typeKey, [field]);
        }
        return field;
    }

    /// <summary>
    /// Each enum member is registered on the enum's type object, when _g1137 finds it, and also as
    /// a field under the enum's full name. Compared with the argument order used in _g2874, the
    /// member is marked shared and constant, and its type is the enum itself.
    /// </summary>
    public void AddEnumMember(string name, string enumName, string enumFullName)
    {
        if (name.Length == 0)
        {
            return;
        }
        _g2919 enumType = _g1137(enumFullName, 0);
        if (enumType != null)
        {
            enumType.AddField(name, false, _g332.UserCode, false);
        }
        _g2957 member = new _g2957(name, true, enumName, enumFullName, false, enumFullName, "", "", false, true, false, false, false, true, false, false, false, "", NameConflict.None, false, 0);
        if (fieldsByType.TryGetValue(enumFullName, out List<_g2957> members))
        {
            members.Add(member);
            return;
        }
        fieldsByType.TryAdd(enumFullName, [member]);
    }

    public void AddMethod(string accessModifier, string name, string typeName, string signature, bool isShared, bool isOverloads, bool hasPropertyInitializer, bool isExtension, bool registerUnderTypeName, ConditionalCompilationTracker location, bool isAsync)
    {
        if (name.Length == 0)
        {
            return;
        }
        // An initializer is handled only for non-shared members. A signature without '=' but with
        // "As new" is first rewritten into "As T = new T(...)". For example, "P As new List(Of
        // Integer)(5)" becomes "P As List(Of Integer) = new List(Of Integer)(5)".
        if (hasPropertyInitializer && !isShared && name.Length > 0)
        {
            int equalsIndex = _g1575._g1614(signature, '=', 0);
            if (equalsIndex == -1)
            {
                int asNewIndex = _g1575._g1617(signature, "As new", 0, true);
                if (asNewIndex > -1)
                {
                    string newType = signature.Substring(asNewIndex + "As new".Length).Trim();
                    string declaredType = newType;
                    int argsIndex = declaredType.IndexOf('(');
                    // A leading "(Of ...)" belongs to the type, not the constructor call. The
                    // argument list is taken as the next '(' after its matching close, and it is
                    // cut off to get the declared type.
                    if (argsIndex > -1 && _g1575.Copyright_LorriVik_g1591(declaredType, argsIndex, "(Of ", false, true))
                    {
                        int typeArgsClose = _g290._g295(declaredType, argsIndex);
                        argsIndex = typeArgsClose == -1 ? -1 : declaredType.IndexOf('(', typeArgsClose + 1);
                    }
                    if (argsIndex > -1)
                    {
                        declaredType = declaredType.Substring(0, argsIndex).TrimEnd();
                    }
                    signature = signature.Substring(0, asNewIndex).TrimEnd() + " As " + declaredType + " = new " + newType;
                    equalsIndex = _g1575._g1614(signature, '=', 0);
                }
            }
            // When the _g2410 helper extracts an initializer from the signature, it is stored on
            // the current type as "name = initializer" together with its compilation location.
            if (equalsIndex > -1 && _g2410.Copyright_LorriVik_g2416(ref signature, true, false, null, -1, out string initializer))
            {
                _g2919 currentType = _g1135;
                if (currentType != null)
                {
                    currentType.AddInitializer(name + " = " + initializer, location);
                }
            }
        }
        bool isPrivate = accessModifier == _g1687._g1780;
        bool isProtected = !isPrivate && accessModifier == _g1687.Copyright_LorriVik_g256;
        bool isProperty = _g3068.IsPropertyHeader(signature);
        bool isDefaultProperty = isProperty && _g3068._g3090(signature);
        bool isFunction = !isProperty && _g3068._g3092(signature);
        // The three flags exclude each other in the order they are tested: overridable, then
        // override, then abstract. Private and shared members never get any of them.
        bool isOverridable = !isPrivate && !isShared && _g1575._g1617(signature, _g1687._g1776, 0, true) > -1;
        bool isOverride = !isPrivate && !isShared && !isOverridable && _g1575._g1617(signature, _g1687._g1777, 0, true) > -1;
        bool isAbstract = !isPrivate && !isShared && !isOverridable && !isOverride && _g1575._g1617(signature, _g1687._g1765, 0, true) > -1;
        string alternateName = "";
        NameConflict conflict = NameConflict.None;
        if (name == typeName)
        {
            conflict = NameConflict.MemberSameNameAsEnclosingType;
        }
        if (conflict != NameConflict.None)
        {
            alternateName = Options.NameGenerator.CreateAlternateName(name, RenameOptions.None);
        }
        bool hasGetter;
        bool hasSetter;
        // For a property, a getter is assumed unless the _g1806 keyword appears, and a setter
        // unless the _g1783 keyword appears.
        if (isProperty)
        {
            hasGetter = _g1575._g1617(signature, _g1687._g1806, 0, true) == -1;
            hasSetter = _g1575._g1617(signature, _g1687._g1783, 0, true) == -1;
        }
        else
        {
            hasGetter = false;
            hasSetter = false;
        }
        string returnType;
        string arrayBounds = "";
        string genericArguments = "";
        if (isFunction || isProperty)
        {
            // A return type judged invalid stops registration completely. An empty one becomes
            // "object". Otherwise array bounds are split off, generic arguments too when the text
            // ends in ')', and the rest is converted through _g1989.
            string vbReturnType = _g3068._g3102(signature, out bool isInvalid);
            if (isInvalid)
            {
                return;
            }
            if (vbReturnType.Length == 0)
            {
                returnType = "object";
            }
            else
            {
                GenericTypeOfUtil.Copyright_LorriVik_g2171(ref vbReturnType, out arrayBounds, true, -1, -1);
                if (!isInvalid && vbReturnType.EndsWith(')'))
                {
                    ArrayFunctions.ElvaLin_g2011(ref vbReturnType, out genericArguments, "");
                }
                returnType = _g1989.Copyright_LorriVik_g2001(vbReturnType);
            }
        }
        else
        {
            returnType = "";
        }
        bool isParameterizedProperty = false;
        int parameterCount = 0;
        int requiredParameterCount = 0;
        List<_g2735> parameters = null;
        List<_g2735> allParameters = null;
        string extendedTypeName = "";
        string extendedArrayBounds = "";
        string extendedGenericArguments = "";
        bool hasParamArray = false;
        if (signature.Length > 0)
        {
            ParseParameters(signature, isProperty, out isParameterizedProperty, out parameterCount, out requiredParameterCount, out parameters, out hasParamArray);
            // An extension method with no parameters is not registered. Otherwise its first
            // parameter becomes the extended type and is removed, so the instance form sees one
            // fewer parameter and one fewer required parameter. allParameters still holds the full
            // list for the static form.
            if (isExtension)
            {
                if (parameters == null)
                {
                    allParameters = null;
                    return;
                }
                else
                {
                    allParameters = new List<_g2735>(parameters);
                }
                typeName = parameters[0]._g339;
                extendedTypeName = parameters[0]._g339;
                extendedArrayBounds = parameters[0]._g360;
                extendedGenericArguments = parameters[0].Copyright_LorriVik_g2496;
                parameters.RemoveAt(0);
                parameterCount--;
                requiredParameterCount--;
            }
        }
        // Only members with an initializer can have a default-valued one. HasDefaultInitializer
        // decides whether the initializer text equals the type's default.
        bool hasDefaultInitializer = hasPropertyInitializer && HasDefaultInitializer(signature, returnType, arrayBounds);
        string ownerTypeName;
        // Extensions and registerUnderTypeName use typeName as the owner. Otherwise a non-empty
        // typeName means the current type key, and an empty typeName gives no owner.
        if (isExtension || registerUnderTypeName)
        {
            ownerTypeName = typeName;
        }
        else if (typeName.Length > 0)
        {
            ownerTypeName = _g2744._g2018._g1085;
        }
        else
        {
            ownerTypeName = "";
        }
        _g2900 method = new _g2900(name, typeName, ownerTypeName, returnType, arrayBounds, genericArguments, isPrivate, isProtected, isProperty, isFunction, isShared, alternateName, conflict, isOverloads, hasGetter, hasSetter, isParameterizedProperty, isDefaultProperty, hasDefaultInitializer, parameterCount, requiredParameterCount, parameters, hasParamArray, false, isOverride, isAbstract, false, isAsync);
        string typeKey;
        if (registerUnderTypeName)
        {
            typeKey = typeName;
        }
        else
        {
            typeKey = _g2744._g2018._g1085;
        }
        // An extension is registered twice. The static form, with the full parameter list and the
        // counts raised by one, goes under typeKey. The instance form goes under the extended
        // type's key. Each is passed to OverloadRegistry before it is added.
        if (isExtension)
        {
            method.SetExtendedType(extendedTypeName, extendedArrayBounds, extendedGenericArguments);
            _g2900 staticMethod = new _g2900(name, _g2744._g2018.Copyright_LorriVik_g1076(), typeKey, returnType, arrayBounds, genericArguments, isPrivate, isProtected, isProperty, isFunction, isShared, alternateName, conflict, isOverloads, hasGetter, hasSetter, isParameterizedProperty, isDefaultProperty, hasDefaultInitializer, parameterCount + 1, requiredParameterCount + 1, allParameters, hasParamArray, false, isOverride, isAbstract, false, isAsync);
            OverloadRegistry.Register(staticMethod, methodsByType, "");
            methodsByType.TryAdd(typeKey, new List<_g2900>());
            methodsByType[typeKey].Add(staticMethod);
            OverloadRegistry.Register(method, methodsByType, extendedTypeName);
            methodsByType.TryAdd(extendedTypeName, new List<_g2900>());
            methodsByType[extendedTypeName].Add(method);
            return;
        }
        // Non-extension methods are passed to OverloadRegistry and then compared with any existing
        // methods of the same key before they are appended.
        OverloadRegistry.Register(method, methodsByType, "");
        if (methodsByType.TryGetValue(typeKey, out List<_g2900> methods))
        {
            _g2900.MarkPartialMatches(methodsByType[typeKey], method);
            methods.Add(method);
            return;
        }
        methodsByType.TryAdd(typeKey, [method]);
    }

    /// <summary>
    /// The constructor is filed under the current type key, after OverloadRegistry has seen it.
    /// When the type already has constructors, ConstructorData.MarkOverloads runs against them
    /// before the new one is added.
    /// </summary>
    public void AddConstructor(string accessModifier, string name, string signature)
    {
        if (name.Length == 0)
        {
            return;
        }
        bool isPrivate = accessModifier == _g1687._g1780;
        ParseParameters(signature, false, out bool isParameterizedProperty, out int parameterCount, out int requiredParameterCount, out List<_g2735> parameters, out bool hasParamArray);
        string currentType = _g2744._g2018._g1085;
        ConstructorData constructor = new ConstructorData(name, currentType, isPrivate, parameterCount, requiredParameterCount, parameters, hasParamArray);
        OverloadRegistry.RegisterConstructor(constructor, constructorsByType);
        if (constructorsByType.TryGetValue(currentType, out List<ConstructorData> constructors))
        {
            ConstructorData.MarkOverloads(constructorsByType[currentType], constructor);
            constructors.Add(constructor);
            return;
        }
        constructorsByType.TryAdd(currentType, [constructor]);
    }

    /// <summary>
    /// True when there is no '=' at all, when the initializer is "null", or when it equals
    /// DefaultValues' default for the type. For example, if the default for the type is "0", then
    /// "= 0" gives true and "= 5" gives false.
    /// </summary>
    private bool HasDefaultInitializer(string signature, string typeName, string arrayBounds)
    {
        int equalsIndex = signature.IndexOf('=');
        if (equalsIndex > -1)
        {
            string initializer = signature.Substring(equalsIndex + 1).Trim();
            if (initializer == "null")
            {
                return true;
            }
            if (DefaultValues.GetDefaultValue(typeName, arrayBounds, false) == initializer)
            {
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only fields of the current type whose name is found in the line get to update it, one after
    /// another on the same line.
    /// </summary>
    public void _g2879(ref string line, Copyright_LorriVik_g2281 context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (fieldsByType.Count == 0)
        {
            return;
        }
        if (fieldsByType.TryGetValue(_g2744._g2018._g1085, out List<_g2957> fields))
        {
            foreach (_g2957 field in fields)
            {
                if (_g1575._g1617(line, field._name, 0, false) != -1)
                {
                    field.UpdateClassMethod(ref line, context, indent, output, extraLines, lineNumber, inQuery);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors _g2855 for fields. Fields of the outer type, taken as the part before the last dot
    /// of the current key, are offered every line with no name pre-check.
    /// </summary>
    public void _g2880(ref string line, Copyright_LorriVik_g2281 context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (fieldsByType.Count == 0)
        {
            return;
        }
        string currentType = _g2744._g2018._g1085;
        if (currentType.IndexOf('.') > -1 && _g2744._g2018.CurrentNestedTypeName.IndexOf('.') > -1)
        {
            int lastDot = currentType.LastIndexOf('.');
            string outerTypeName = currentType.Substring(0, lastDot);
            if (fieldsByType.TryGetValue(outerTypeName, out List<_g2957> fields))
            {
                foreach (_g2957 field in fields)
                {
                    field.UpdateClassOrGlobalMethod(ref line, context, indent, outerTypeName, output, extraLines, lineNumber, inQuery);
                }
            }
        }
    }

    /// <summary>
    /// Each visible local whose name is found in the line gets to rewrite it, in declaration order.
    /// </summary>
    public void Copyright_LorriVik_g2881(ref string line, Copyright_LorriVik_g2281 context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        if (localVariables.Count == 0)
        {
            return;
        }
        foreach (_g2957 local in localVariables)
        {
            if (_g1575._g1617(line, local._name, 0, false) != -1 || _g1575._g1617(line, local._name, 0, false) != -1)
            {
                local.UpdateLocalMethod(ref line, context, indent, output, extraLines, lineNumber, inQuery);
            }
        }
    }

    /// <summary>
    /// Same dot-by-dot walk as _g2857, but for fields of the qualifier's type. A type qualifier
    /// only matches class-level fields, and a successful update moves the scan past the edited
    /// member.
    /// </summary>
    public void _g2882(ref string line, Copyright_LorriVik_g2281 context, string indent, StringBuilder output, List<string> extraLines, int lineNumber, bool inQuery)
    {
        int dotIndex = -1;
        while ((dotIndex = _g1575._g1614(line, '.', dotIndex + 1)) > -1)
        {
            if (AppCore._g43)
            {
                return;
            }
            int memberIndex = dotIndex + 1;
            string memberName = _g798._g807(line, memberIndex);
            if (memberName.Length != 0)
            {
                string qualifier = _g1208._g1272(line, dotIndex, ElvaLin_g1206.None);
                if (qualifier.Length != 0)
                {
                    ExpressionType qualifierType = ExpressionAnalyzer.GetExpressionType(qualifier, out bool isTypeReference, true);
                    if (qualifierType != null && qualifierType.TypeName != _g2744._g2018._g1085 && fieldsByType.TryGetValue(qualifierType.TypeName, out List<_g2957> fields))
                    {
                        foreach (_g2957 field in fields)
                        {
                            if (!isTypeReference || field.IsClassLevel)
                            {
                                if (_g558.Copyright_LorriVik_g561(field._name, memberName) && field.TryUpdateGlobalInvocation(ref line, context, indent, ref memberIndex, output, extraLines, lineNumber, inQuery))
                                {
                                    dotIndex = memberIndex;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches names ordinally and only within the current type's methods, so a method with the
    /// same name in another type does not count.
    /// </summary>
    public bool _g2883(string name)
    {
        if (methodsByType.Count > 0)
        {
            string currentType = _g2744._g2018._g1085;
            if (methodsByType.TryGetValue(currentType, out List<_g2900> methods))
            {
                for (int i = 0; i < methods.Count; i++)
                {
                    if (methods[i].ConvertToStatic && methods[i].Definition._name == name)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the names of non-shared methods only. The result is null, not an empty list, both
    /// when the type is unknown and when all its methods are shared.
    /// </summary>
    public IReadOnlyList<string> GetMethodNames(string typeName)
    {
        if (methodsByType.Count > 0 && methodsByType.TryGetValue(typeName, out List<_g2900> methods))
        {
            List<string> names = null;
            for (int i = 0; i < methods.Count; i++)
            {
                if (!methods[i].Definition.IsShared)
                {
                    if (names == null)
                    {
                        names = new List<string>();
                    }
                    names.Add(methods[i].Definition._name);
                }
            }
            return names;
        }
        return null;
    }

    /// <summary>
    /// Variables are checked before methods. An exact match uses the tuple data stored on the
    /// declaration. A partial match on a tuple-typed declaration is resolved by TupleHelper using
    /// notIndexed. A method is considered only if its _g347 flag is set. On failure all three
    /// outputs are empty strings.
    /// </summary>
    public bool _g2885(string name, out string tupleType, out string elementNames, out string elementTypes)
    {
        _g2957 variable = FindVariable(name, out bool exactMatch, out bool notIndexed);
        if (variable != null)
        {
            if (exactMatch && variable.NameMatch.TryGetTupleInfo(out tupleType, out elementNames, out elementTypes))
            {
                return true;
            }
            if (variable.NameMatch.IsTuple && TupleHelper.TryGetTupleInfo(variable.NameMatch, name, notIndexed, out tupleType, out elementNames, out elementTypes, false))
            {
                return true;
            }
        }
        _g2900 method = _g1203(name, true, out exactMatch, out notIndexed);
        if (method != null && method.Definition._g347)
        {
            if (exactMatch && method.Signature.TryGetTupleInfo(out tupleType, out elementNames, out elementTypes))
            {
                return true;
            }
            if (method.Signature.IsTuple && TupleHelper.TryGetTupleInfo(method.Signature, name, notIndexed, out tupleType, out elementNames, out elementTypes, false))
            {
                return true;
            }
        }
        tupleType = "";
        elementNames = "";
        elementTypes = "";
        return false;
    }

    public bool Copyright_LorriVik_g2886
    {
        get
        {
            _g2919 currentType = _g1135;
            if (currentType != null)
            {
                return currentType.HasSharedConstructor;
            }
            return hasSharedConstructor;
        }
    }

    /// <summary>
    /// Events of the current type that are not custom have field-style references, made of the
    /// event name plus the _g1733 suffix, replaced by the plain event name. This is skipped when
    /// another event in the same list is actually named that way. For events of other types, only
    /// dotted references whose qualifier passes IsSameTypeQualifier are rewritten.
    /// </summary>
    public void _g2887(ref string line)
    {
        foreach (string typeKey in eventsByType.Keys)
        {
            foreach (EventData eventData in eventsByType[typeKey])
            {
                if (eventData.ContainingType == _g2744._g2018._g1085)
                {
                    if (!eventData.IsCustom)
                    {
                        string fieldName = eventData.Name + _g1687._g1733;
                        if (_g1575._g1614(line, fieldName, 0, true) != -1 && !ContainsEvent(fieldName, eventsByType[typeKey]))
                        {
                            line = _g1575._g1610(line, fieldName, eventData.Name, true, false);
                            line = _g1575._g1610(line, "this." + fieldName, "this." + eventData.Name, true, false);
                        }
                    }
                }
                else if (!eventData.IsCustom)
                {
                    string fieldName = eventData.Name + _g1687._g1733;
                    if (_g1575._g1614(line, fieldName, 0, true) != -1)
                    {
                        eventsByType.TryGetValue(_g2744._g2018._g1085, out List<EventData> currentEvents);
                        if (!ContainsEvent(fieldName, eventsByType[typeKey]))
                        {
                            if (currentEvents == null || !ContainsEvent(fieldName, currentEvents))
                            {
                                int index = -1;
                                while ((index = _g1575._g1614(line, fieldName, index + 1, true)) > -1)
                                {
                                    if (AppCore._g43)
                                    {
                                        return;
                                    }
                                    if ((index > 0 && line[index - 1] == '.'))
                                    {
                                        string qualifier = _g798._g804(line, index - 2);
                                        if (qualifier.Length > 0 && MethodReferenceMatcher.IsSameTypeQualifier(_g334.Global, eventData.ContainingType, 0, null, eventData.IsShared, qualifier, _g2744._g2018.Copyright_LorriVik_g1076(), _g332.UserCode, null))
                                        {
                                            line = _g558._g563(line, index, fieldName.Length, eventData.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the delegate type name plus type arguments for an event. With a qualifier,
    /// explicitly typed events are searched first. If one has that name but the qualifier does not
    /// match its type key, the implicit search for that key is skipped. A delegate that IsDelegate
    /// resolves gets the qualifier as prefix. Without a qualifier only the current type is
    /// searched, and no prefix is added.
    /// </summary>
    public string _g210(string qualifier, int position, string eventName)
    {
        if (eventName.Length == 0 || eventsByType.Count == 0)
        {
            return "";
        }
        if (qualifier.Length > 0)
        {
            foreach (string typeKey in eventsByType.Keys)
            {
                bool searchOthers = true;
                foreach (EventData eventData in eventsByType[typeKey])
                {
                    if (eventData.IsExplicitlyTyped && eventData.Name == eventName)
                    {
                        if (_g1442._g1545(qualifier, typeKey))
                        {
                            if (IsDelegate(eventData.DelegateTypeName, position))
                            {
                                return qualifier + "." + eventData.DelegateTypeName + eventData.TypeArguments;
                            }
                            return eventData.DelegateTypeName + eventData.TypeArguments;
                        }
                        searchOthers = false;
                        break;
                    }
                }
                if (searchOthers)
                {
                    foreach (EventData eventData in eventsByType[typeKey])
                    {
                        if (!eventData.IsExplicitlyTyped && eventData.Name == eventName)
                        {
                            if (_g1442._g1545(qualifier, typeKey))
                            {
                                if (IsDelegate(eventData.DelegateTypeName, position))
                                {
                                    return qualifier + "." + eventData.DelegateTypeName + eventData.TypeArguments;
                                }
                                return eventData.DelegateTypeName + eventData.TypeArguments;
                            }
                            break;
                        }
                    }
                }
            }
        }
        else
        {
            string currentType = _g2744._g2018._g1085;
            if (eventsByType.TryGetValue(currentType, out List<EventData> events))
            {
                foreach (EventData eventData in events)
                {
                    if (eventData.Name == eventName)
                    {
                        return eventData.DelegateTypeName + eventData.TypeArguments;
                    }
                }
            }
        }
        return "";
    }

    /// <summary>
    /// The stored full name has the current type key as prefix when there is one: key "N.C" and
    /// name "D" give "N.C.D". The dictionary key is still the bare name.
    /// </summary>
    public void AddDelegate(string name, int typeParameterCount, bool hasParamArray, int parameterCount, int requiredParameterCount, IReadOnlyList<_g2735> parameters)
    {
        string currentType = _g2744._g2018._g1085;
        string fullName;
        if (currentType.Length > 0)
        {
            fullName = currentType + "." + name;
        }
        else
        {
            fullName = name;
        }
        DelegateData delegateData = new DelegateData(fullName, typeParameterCount, parameters, hasParamArray, parameterCount, requiredParameterCount);
        if (delegatesByName.TryGetValue(name, out List<DelegateData> delegates))
        {
            delegates.Add(delegateData);
            return;
        }
        delegatesByName.TryAdd(name, new List<DelegateData>());
        delegatesByName[name].Add(delegateData);
    }

    /// <summary>
    /// Event delegates are stored only when an event name is given, always with zero type
    /// parameters and no param array.
    /// </summary>
    public void AddEventDelegate(string eventName, string name, int parameterCount, int requiredParameterCount, IReadOnlyList<_g2735> parameters)
    {
        string currentType = _g2744._g2018._g1085;
        string fullName;
        if (currentType.Length > 0)
        {
            fullName = currentType + "." + name;
        }
        else
        {
            fullName = name;
        }
        DelegateData delegateData = new DelegateData(fullName, 0, parameters, false, parameterCount, requiredParameterCount);
        if (eventName.Length > 0)
        {
            if (delegatesByName.TryGetValue(name, out List<DelegateData> delegates))
            {
                delegates.Add(delegateData);
                return;
            }
            delegatesByName.TryAdd(name, new List<DelegateData>());
            delegatesByName[name].Add(delegateData);
        }
    }

    /// <summary>
    /// Returns the full name of the first delegate registered under exactly this key whose full
    /// name matches under _g1442._g1545. In every other case it returns the name it was given.
    /// </summary>
    public string GetDelegateFullName(string name)
    {
        foreach (string key in delegatesByName.Keys)
        {
            if (key == name)
            {
                foreach (DelegateData delegateData in delegatesByName[key])
                {
                    if (_g1442._g1545(name, delegateData.FullName))
                    {
                        return delegateData.FullName;
                    }
                }
                break;
            }
        }
        return name;
    }

    /// <summary>
    /// Looks up the list by the simple name that _g1208._g1258 derives. The choice within that list
    /// is left to _g1442, using the full name and position. Null means no match.
    /// </summary>
    public DelegateData FindDelegate(string name, int position)
    {
        string simpleName = _g1208._g1258(name);
        if (delegatesByName.TryGetValue(simpleName, out List<DelegateData> delegates))
        {
            DelegateData match = _g1442.Copyright_LorriVik_g1541(name, position, delegates);
            if (match != null)
            {
                return match;
            }
        }
        return null;
    }

    /// <summary>
    /// True if the name is a registered type for the given arity, or a delegate.
    /// </summary>
    public bool _g130(string name, int arity)
    {
        return _g1139(name, arity) || IsDelegate(name, arity);
    }

    public bool _g135(string name)
    {
        return _g1139(name, out _g2919 type) && type._g274 == Copyright_LorriVik_g336.EnumType;
    }

    public bool IsDelegate(string name, int position)
    {
        return IsDelegate(name, position, out string fullName);
    }

    public bool IsDelegate(string name, int position, out string fullName)
    {
        DelegateData delegateData = FindDelegate(name, position);
        if (delegateData != null)
        {
            fullName = delegateData.FullName;
            return true;
        }
        fullName = "";
        return false;
    }

    public DelegateData GetDelegate(string name, int position)
    {
        return FindDelegate(name, position);
    }

    public IReadOnlyList<_g2735> _g1998(string name, int position)
    {
        DelegateData delegateData = FindDelegate(name, position);
        if (delegateData != null)
        {
            return delegateData._g260;
        }
        return null;
    }

    /// <summary>
    /// Only the same-name-as-enclosing-type conflict is reported, by passing
    /// _g367.MembersCannotBeNamedSameAsEnclosingType on. Every other conflict kind is ignored.
    /// </summary>
    public void _g2894(string name, NameConflict conflict)
    {
        if (conflict == NameConflict.MemberSameNameAsEnclosingType)
        {
            Copyright_LorriVik_g886._g908(_g367.MembersCannotBeNamedSameAsEnclosingType);
        }
    }

    /// <summary>
    /// A variable match wins over a method match. isScalar means the reference was not indexed and
    /// the declared type has no array suffix.
    /// </summary>
    public bool Copyright_LorriVik_g2021(string name, out bool isVariable, out bool isProperty, out bool isFunction, out bool isExtension, out bool isScalar)
    {
        isVariable = false;
        isProperty = false;
        isFunction = false;
        isExtension = false;
        isScalar = false;
        _g2957 variable = FindVariable(name, out bool exactMatch, out bool notIndexed);
        if (variable != null)
        {
            isVariable = true;
            isScalar = notIndexed && variable.NameMatch.ArraySuffix.Length == 0;
            return true;
        }
        _g2900 method = _g1203(name, true, out exactMatch, out notIndexed);
        if (method != null)
        {
            isProperty = method.Definition.IsProperty;
            isFunction = method.Definition._g347;
            isExtension = method.IsExtension;
            isScalar = notIndexed && method.Signature.ArraySuffix.Length == 0;
            return true;
        }
        return false;
    }

    public void AddEvent(string name, string containingType, string access, string delegateTypeName, string typeArguments, bool isPrivate, bool isCustom, bool isShared, bool isImplementing)
    {
        EventData eventData = new EventData(name, containingType, access, delegateTypeName, typeArguments, isPrivate, isCustom, isShared, true, isImplementing);
        string currentType = _g2744._g2018._g1085;
        if (eventsByType.TryGetValue(currentType, out List<EventData> events))
        {
            events.Add(eventData);
            return;
        }
        eventsByType.TryAdd(currentType, [eventData]);
    }

    /// <summary>
    /// Splits at the last dot. A bare name or a "this." qualifier checks only the current type's
    /// events. Any other qualifier checks each type key for the event and a matching qualifier. It
    /// returns the first hit's IsCustom, and false when nothing is found.
    /// </summary>
    public bool Copyright_LorriVik_g2896(string name)
    {
        if (eventsByType.Count == 0)
        {
            return false;
        }
        string qualifier;
        string eventName;
        int lastDot = name.LastIndexOf('.');
        if (lastDot > -1)
        {
            qualifier = name.Substring(0, lastDot);
            eventName = name.Substring(lastDot + 1);
        }
        else
        {
            qualifier = "";
            eventName = name;
        }
        bool isUnqualified = qualifier.Length == 0 || qualifier == "this";
        foreach (string typeKey in eventsByType.Keys)
        {
            if (isUnqualified)
            {
                if (typeKey != _g2744._g2018._g1085 || !ContainsEvent(eventName, eventsByType[typeKey], out EventData ownEvent))
                {
                    continue;
                }
                return ownEvent.IsCustom;
            }
            if (ContainsEvent(eventName, eventsByType[typeKey], out EventData eventData) && _g1442._g1545(qualifier, typeKey))
            {
                return eventData.IsCustom;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks at the current type's events only.
    /// </summary>
    public bool _g2897(string name)
    {
        if (eventsByType.Count > 0)
        {
            string currentType = _g2744._g2018._g1085;
            if (eventsByType.TryGetValue(currentType, out List<EventData> events) && ContainsEvent(name, events))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when any type name listed in _g2744._g2018._g1070 has a registered event with this
    /// exact name.
    /// </summary>
    public bool _g2898(string name)
    {
        if (eventsByType.Count > 0)
        {
            foreach (string typeName in _g2744._g2018._g1070)
            {
                if (eventsByType.TryGetValue(typeName, out List<EventData> events) && ContainsEvent(name, events))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Exact, case-sensitive name comparison. The first match is returned.
    /// </summary>
    private bool ContainsEvent(string name, List<EventData> events)
    {
        foreach (EventData eventData in events)
        {
            if (eventData.Name == name)
            {
                return true;
            }
        }
        return false;
    }

    private bool ContainsEvent(string name, List<EventData> events, out EventData found)
    {
        foreach (EventData eventData in events)
        {
            if (eventData.Name == name)
            {
                found = eventData;
                return true;
            }
        }
        found = null;
        return false;
    }

    public static _g2820 Current => _g2018;

    public static _g2820 Instance => _g2018;

    public bool IsKnownVariable(string name)
    {
        return _g1155(name);
    }

    /// <summary>
    /// FindVariable is called only after _g1155 confirms the name, so the out value is null exactly
    /// when the name is unknown.
    /// </summary>
    public bool IsKnownVariable(string name, out _g2957 variable)
    {
        variable = _g1155(name) ? FindVariable(name) : null;
        return variable != null;
    }

    public bool IsKnownField(string name)
    {
        return Copyright_LorriVik_g1161(name);
    }

    public bool IsKnownType(string name)
    {
        return _g1139(name);
    }

    /// <summary>
    /// Splits at the last dot. A path with no dot, or a dot in first position, gives false. The
    /// qualifier is resolved as a variable's type when possible, otherwise used as a type key. For
    /// example, "p.X" with local p of type Point looks for X among Point's fields.
    /// </summary>
    public bool IsKnownMemberPath(string path)
    {
        int dotIndex = path.LastIndexOf('.');
        if (dotIndex < 1)
        {
            return false;
        }
        string qualifier = path.Substring(0, dotIndex).Trim();
        string memberName = path.Substring(dotIndex + 1).Trim();
        // These two qualifiers skip type resolution and test the member name with the inherited
        // field lookup for the current scope.
        if (qualifier == _g1687._g1762 || qualifier == _g1687._g1766)
        {
            return Copyright_LorriVik_g1161(memberName);
        }
        _g2957 variable = FindVariable(qualifier);
        string typeName = variable != null && variable.NameMatch != null ? variable.NameMatch.TypeName : qualifier;
        return fieldsByType.TryGetValue(typeName, out List<_g2957> fields) && fields.Exists(field => _g558.Copyright_LorriVik_g561(field._name, memberName));
    }

    public bool IsMemberOfType(string name, int arity, string typeName, int typeArity)
    {
        return _g1145(name, arity, typeName, typeArity);
    }

    /// <summary>
    /// Walks up the base chain starting from the type's base, not the type itself, and returns true
    /// at the first base that has the member. The visited set ends the walk if the chain loops back
    /// on itself.
    /// </summary>
    public bool IsInheritedMember(string name, int arity, string typeName)
    {
        _g2919 type = _g1137(typeName, -1);
        var visited = new HashSet<_g2919>();
        while (type != null && type.Copyright_LorriVik_g281 != null && visited.Add(type))
        {
            type = _g1137(type.Copyright_LorriVik_g281.TypeName, type.Copyright_LorriVik_g281.GenericParameterCount);
            if (type != null && type.HasMember(name))
            {
                return true;
            }
        }
        return false;
    }

    public bool TryGetDelegate(string name, int arity, out DelegateData delegateData)
    {
        delegateData = FindDelegate(name, arity);
        return delegateData != null;
    }

    public _g2919 ContainingType => _g1135;

    public _g2900 ContainingMethod => _g1167;

    /// <summary>
    /// Checks whether the current type, with its type-parameter count, is a member of
    /// System.Windows.Forms.Form according to _g1145.
    /// </summary>
    public bool IsForm => _g1145(_g2744._g2018._g1085, _g2744._g2018.CurrentTypeParameterCount, "System.Windows.Forms.Form", 0);

    public _g2919 GetType(string name, int arity)
    {
        return _g1137(name, arity);
    }

    /// <summary>
    /// Returns null for an unknown type. Otherwise it returns a new list with the _g552 entries
    /// first and the base reference, if any, appended last.
    /// </summary>
    public IReadOnlyList<TypeNameReference> GetBaseTypes(string name, int arity)
    {
        _g2919 type = _g1137(name, arity);
        if (type == null)
        {
            return null;
        }
        List<TypeNameReference> baseTypes = new List<TypeNameReference>(type._g552);
        if (type.Copyright_LorriVik_g281 != null)
        {
            baseTypes.Add(type.Copyright_LorriVik_g281);
        }
        return baseTypes;
    }

    public IReadOnlyList<_g2900> GetBaseMembers(string typeName)
    {
        return GetMethods(typeName);
    }

    /// <summary>
    /// Tries the name as given, then with each imported namespace as prefix, so "List" with
    /// "System.Collections.Generic" imported also tries "System.Collections.Generic.List".
    /// </summary>
    public bool IsKnownType(string name, IReadOnlyList<string> importedNamespaces)
    {
        if (_g1139(name))
        {
            return true;
        }
        foreach (string importedNamespace in importedNamespaces)
        {
            if (_g1139(importedNamespace + "." + name))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads type and generic arguments from the variable's NameMatch. nullableSuffix is always
    /// returned empty.
    /// </summary>
    public bool TryGetCatchVariable(string name, out string typeName, out string genericArguments, out string nullableSuffix)
    {
        _g2957 variable = FindVariable(name);
        if (variable != null && variable.NameMatch != null)
        {
            typeName = variable.NameMatch.TypeName;
            genericArguments = variable.NameMatch.GenericArguments;
            nullableSuffix = "";
            return true;
        }
        typeName = "";
        genericArguments = "";
        nullableSuffix = "";
        return false;
    }

    /// <summary>
    /// Only a containing method with a non-empty ReplacementName gives a mapping. Its Kind is
    /// returned as the conflict.
    /// </summary>
    public bool TryGetMappedName(out string mappedName, out NameConflict conflict)
    {
        _g2900 method = _g1167;
        if (method != null && method.ReplacementName.Length > 0)
        {
            mappedName = method.ReplacementName;
            conflict = method.Kind;
            return true;
        }
        mappedName = "";
        conflict = NameConflict.None;
        return false;
    }

    public void RegisterRename(string name, NameConflict conflict)
    {
        _g2894(name, conflict);
    }

    /// <summary>
    /// Accepts a trimmed call text that ends in ')'. It finds the matching '(' and needs a name
    /// before it (index 1 or more), removes a leading "this.", and checks the name with
    /// _g798._g803. For example, "this.Refresh()" is looked up as "Refresh".
    /// </summary>
    public InvokedMethod FindInvokedMethod(string body)
    {
        string call = body.Trim();
        if (!call.EndsWith(')'))
        {
            return null;
        }
        int openIndex = _g290.Copyright_LorriVik_g296(call, call.Length - 1);
        if (openIndex < 1)
        {
            return null;
        }
        string name = call.Substring(0, openIndex).TrimEnd();
        if (_g1575.Copyright_LorriVik_g1591(name, 0, "this.", false, false))
        {
            name = name.Substring("this.".Length);
        }
        if (!_g798._g803(name))
        {
            return null;
        }
        _g2900 method = _g1172(name);
        return method == null ? null : new InvokedMethod(method);
    }
}
