/*
 * Rewrites one Visual Basic member header (method, function, property, operator, constructor,
 * delegate or event) into C# text, then holds that member's state while its body lines are
 * converted. The header pass (_g1974, which first calls Initialize) sets the flags,
 * CurrentMethodName, ReturnType, _parameterText and _returnTypeInfo that every later call reads,
 * so it must run before the body helpers. Body helpers then rewrite assignments to the member's
 * name, exit statements and final returns, route property accessor lines into the pending or
 * set-accessor lists, and track catch, for-each and static-local names. Finally _g1970 and the
 * overload writer emit extra C# members: split set_ methods, overloads for dropped optional
 * parameters, and explicit interface wrappers built on a fresh converter through CopyStateTo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BaseTypeRef = TypeNameReference;
using Parameter = _g2735;
using StatementText = Copyright_LorriVik_g316;
using TypeModel = _g2820;

/// <summary>
/// Holds per-member conversion state: one instance is filled by the header pass and then consulted
/// line by line until the member's end, with _g487 giving a copy whose list fields are reassigned
/// rather than left as the memberwise references.
/// </summary>
internal sealed class MethodHeaderConverter
{
    /// <summary>
    /// Name of the local that stands in for the member-name return variable; empty means none is in
    /// use. It is set by _g1953 and cleared by AppendFinalReturn so the trailing return is written
    /// once.
    /// </summary>
    private string _tempReturnName = "";
    private string _access = "";
    private string _setAccessorAccess = "";
    /// <summary>
    /// Return type in its source spelling, after generic arguments and the nullable suffix have
    /// been split off; it is reused in the temp declaration and in the set_ header, which are both
    /// inserted as source lines.
    /// </summary>
    private string _vbReturnType = "";
    /// <summary>
    /// Parenthesised array part of the return type, e.g. "Integer()" gives "()"; empty when there
    /// is none.
    /// </summary>
    private string _returnArraySuffix = "";
    /// <summary>
    /// The "(Of ...)" span of the return type including both parentheses, from GetGenericArguments.
    /// </summary>
    private string _genericArguments = "";
    /// <summary>
    /// Raw source parameter text between the header's parentheses, before conversion; reused to
    /// rebuild set_ headers and to find a default property's parameter name.
    /// </summary>
    private string _parameterText = "";
    /// <summary>
    /// Column where the get accessor starts; compared with _indentLength to strip one accessor
    /// level of indentation from body lines.
    /// </summary>
    private int _getAccessorIndent;
    private int _setAccessorIndent;
    private bool _isNotOverridable;
    private bool _isOverrides;
    private bool _isInterfaceMember;
    private bool _isMustOverride;
    private bool _isOverridable;
    private bool _isDefaultProperty;
    private bool _isNullableReturn;
    /// <summary>
    /// Null when the header has no implements clause; otherwise trimmed entries such as "IFoo.Bar",
    /// possibly requalified to a base declaring type.
    /// </summary>
    private List<string> _implementedMembers = null;
    private int _indentLength;
    private int _parameterCount;
    /// <summary>
    /// True for a property with no body (abstract, interface member, or judged bodiless by
    /// _g3068._g3082); such a property gets an auto accessor list instead of a block.
    /// </summary>
    private bool _hasNoBody;
    private bool _isIterator;
    /// <summary>
    /// Null until _g1974 converts a function, property or operator return type; DefaultReturnValue
    /// dereferences it unless the return is nullable.
    /// </summary>
    private _g2523 _returnTypeInfo = null;
    /// <summary>
    /// Lines of the set accessor collected by _g1968, already de-indented; replayed under the set_
    /// header by _g1970 and then cleared.
    /// </summary>
    private List<string> _setAccessorLines = new List<string>();
    /// <summary>
    /// Property lines that sit outside any accessor, held until InsertPendingLines writes them;
    /// leading empty lines are never queued.
    /// </summary>
    private List<string> _pendingLines = new List<string>();
    /// <summary>
    /// Names registered by ElvaLin_g1966; _g1967 prefixes every occurrence with the member name.
    /// </summary>
    private List<string> _staticLocals = new List<string>();
    private bool _isAsync;

    /// <summary>
    /// Empty for constructors until _g1957 supplies the type name, and stays empty for a
    /// constructor whose containing type has no name.
    /// </summary>
    public string CurrentMethodName { get; private set; } = "";
    public string Indentation { get; private set; } = "";
    /// <summary>
    /// The full temp declaration line; for properties it is kept here for the caller instead of
    /// being inserted by _g1953.
    /// </summary>
    public string TempReturnDeclaration { get; private set; } = "";
    public List<CatchVariable> CatchVariables { get; private set; } = new List<CatchVariable>();
    public List<ForEachVariable> ForEachVariables { get; private set; } = new List<ForEachVariable>();
    /// <summary>
    /// Name of the set accessor's value parameter; empty means the default name "value" is used.
    /// </summary>
    public string SetValueName { get; private set; } = "";
    public string ReturnType { get; private set; } = "";
    public string ReturnTypeArguments { get; private set; } = "";
    public string NullableSuffix { get; private set; } = "";
    public bool IsFunction { get; private set; }
    public bool IsProperty { get; private set; }
    public bool IsOperator { get; private set; }
    public bool IsShared { get; private set; }
    public bool IsReadable { get; private set; }
    public bool IsWritable { get; private set; }
    /// <summary>
    /// Set by _g1974 when a non-default property has parameters; such a property is emitted as
    /// separate get and set_ methods instead of a C# property.
    /// </summary>
    public bool Copyright_LorriVik_g1936 { get; private set; }
    /// <summary>
    /// Mirrors the constructor flag passed to Initialize but, unlike InConstructorHeader, is not
    /// cleared when the header ends.
    /// </summary>
    public bool _g1937 { get; private set; }
    /// <summary>
    /// Reported by DeclarationFormatter when the converted parameter list contains optional
    /// parameters.
    /// </summary>
    public bool _g1938 { get; private set; }
    /// <summary>
    /// Return-attribute text taken from after the parameter list; _g1977 turns it into a "[return:
    /// ..." line.
    /// </summary>
    public string _g1939 { get; private set; } = "";
    public bool IsInitializeComponent { get; private set; }
    /// <summary>
    /// Reported by DeclarationFormatter when any parameter is passed by reference.
    /// </summary>
    public bool Copyright_LorriVik_g1941 { get; private set; }
    /// <summary>
    /// True from Initialize for constructors until _g1982 or _g1984 closes the header; stays true
    /// when a conditional directive follows a chain call.
    /// </summary>
    public bool InConstructorHeader { get; private set; }
    public bool InGetAccessor { get; private set; }
    public bool InSetAccessor { get; private set; }

    /// <summary>
    /// Copy for saving and restoring state: MemberwiseClone copies every field, and the list fields
    /// are then reassigned through _g580._g487, with catch and for-each entries passed through
    /// their Clone.
    /// </summary>
    public MethodHeaderConverter _g487
    {
        get
        {
            var copy = (MethodHeaderConverter)this.MemberwiseClone();
            copy._implementedMembers = _g580._g487(_implementedMembers, null);
            copy.CatchVariables = _g580._g487(CatchVariables, c => c.Clone);
            copy.ForEachVariables = _g580._g487(ForEachVariables, c => c.Clone);
            copy._staticLocals = _g580._g487(_staticLocals, null);
            copy._setAccessorLines = _g580._g487(_setAccessorLines, null);
            copy._pendingLines = _g580._g487(_pendingLines, null);
            return copy;
        }
    }

    /// <summary>
    /// Classifies the header and reads its modifiers. The kind checks are exclusive in order:
    /// function first, property only if not a function, operator only if neither. Each modifier
    /// keyword counts only when found and _g290._g302 does not report its position for _g288.Round.
    /// </summary>
    private void Initialize(string header, string access, bool inInterface, bool isConstructor, bool excludeStatic, bool inModule)
    {
        IsFunction = _g3068._g3092(header);
        IsProperty = (!IsFunction && _g3068.IsPropertyHeader(header));
        IsOperator = (!IsFunction && !IsProperty && _g3068.IsOperatorHeader(header));
        _isDefaultProperty = (IsProperty && _g3068._g3090(header));
        InConstructorHeader = isConstructor;
        _g1937 = isConstructor;

        Indentation = _g1575.Copyright_LorriVik_g1586(header);
        _indentLength = Indentation.Length;

        _access = access;
        _isInterfaceMember = inInterface;

        // The name comes from the current statement text _g5._g7 rather than from the header
        // argument; constructors are named later by _g1957.
        if (!InConstructorHeader)
            CurrentMethodName = _g3068.Copyright_LorriVik_g3101(_g5._g7);

        // Overriding modifiers are only looked for outside interfaces and constructors; elsewhere
        // the flags keep their existing values.
        if (!_isInterfaceMember && !InConstructorHeader)
        {
            var mustOverrideIndex = _g1575._g1617(header, _g1687._g1765 + " ", 0, true);
            _isMustOverride = (mustOverrideIndex > -1 && !_g290._g302(header, mustOverrideIndex, _g288.Round));

            var overridesIndex = _g1575._g1617(header, _g1687._g1777 + " ", 0, true);
            _isOverrides = (overridesIndex > -1 && !_g290._g302(header, overridesIndex, _g288.Round));

            // Must-override suppresses the not-overridable check, and a found not-overridable
            // keyword suppresses the overridable check, so those pairs are never both set by this
            // pass.
            if (!_isMustOverride)
            {
                var notOverridableIndex = _g1575._g1617(header, _g1687._g1772 + " ", 0, true);
                _isNotOverridable = (notOverridableIndex > -1 && !_g290._g302(header, notOverridableIndex, _g288.Round));
            }
            if (!_isNotOverridable)
            {
                var overridableIndex = _g1575._g1617(header, _g1687._g1776 + " ", 0, true);
                _isOverridable = (overridableIndex > -1 && !_g290._g302(header, overridableIndex, _g288.Round));
            }
        }

        var sharedIndex = _g1575._g1617(header, _g1687.Copyright_LorriVik_g1791 + " ", 0, true);
        IsShared = (sharedIndex > -1 && !_g290._g302(header, sharedIndex, _g288.Round));
        // In a module, a member without the shared keyword still becomes shared unless it is in an
        // interface or the caller excluded static.
        if (!IsShared)
        {
            if (inModule && !inInterface && !excludeStatic)
            {
                IsShared = true;
            }
        }
    }

    /// <summary>
    /// Gives a fresh converter just the state that AppendImplementationWrappers reads, with the
    /// overload's shortened parameter list. The count is recomputed from that text, e.g. "a As
    /// Integer, b As String" gives 2, and _implementedMembers is shared by reference, not copied.
    /// </summary>
    private void CopyStateTo(MethodHeaderConverter target, string parameterText)
    {
        target.Copyright_LorriVik_g1936 = Copyright_LorriVik_g1936;
        target._isDefaultProperty = _isDefaultProperty;
        target.CurrentMethodName = CurrentMethodName;
        target._parameterText = parameterText;
        target._parameterCount = (parameterText.Length == 0) ? 0 : _g1575.Copyright_LorriVik_g1611(parameterText, ',', false).Count;
        target.IsReadable = IsReadable;
        target.IsWritable = IsWritable;
        target.IsFunction = IsFunction;
        target.IsProperty = IsProperty;
        target._isMustOverride = _isMustOverride;
        target._isOverrides = _isOverrides;
        target._implementedMembers = _implementedMembers;
    }

    /// <summary>
    /// Enters the set accessor: later lines go to _setAccessorLines via _g1968, de-indented
    /// relative to this indent, and the accessor's own access and value name override the defaults
    /// in _g1970.
    /// </summary>
    public void _g1947(int indent, string access, string valueName)
    {
        InSetAccessor = true;
        _setAccessorIndent = indent;
        _setAccessorAccess = access;
        SetValueName = valueName;
    }

    /// <summary>
    /// Enters the get accessor; lines are then only de-indented by _g1968, not collected.
    /// </summary>
    public void _g1948(int indent)
    {
        InGetAccessor = true;
        _getAccessorIndent = indent;
    }

    /// <summary>
    /// Writes any needed final return using the indentation of the closing line.
    /// </summary>
    public void _g1949(Copyright_LorriVik_g2281 context, string line, StringBuilder output, out bool returnAdded)
    {
        AppendFinalReturn(context, _g1575.Copyright_LorriVik_g1586(line), output, out returnAdded);
    }

    public void _g1950(Copyright_LorriVik_g2281 context, string line, StringBuilder output, out bool returnAdded)
    {
        AppendFinalReturn(context, _g1575.Copyright_LorriVik_g1586(line), output, out returnAdded);  // must call before leaving the Get accessor

        InGetAccessor = false;
    }

    /// <summary>
    /// Leaves the set accessor, so _g1968 stops collecting lines.
    /// </summary>
    public void ElvaLin_g1951()
    {
        InSetAccessor = false;
    }

    /// <summary>
    /// Writes the closing return of a member in two steps. First, if a temp return variable exists,
    /// "return temp..." is appended unless the current statement already starts with return, and
    /// the temp name is cleared either way. Then, if the block still needs a return, a
    /// default-value return is appended, except in an async member whose ReturnType is exactly
    /// "Task" or "System.Threading.Tasks.Task", where no value may be returned.
    /// </summary>
    private void AppendFinalReturn(Copyright_LorriVik_g2281 context, string indent, StringBuilder output, out bool returnAdded)
    {
        returnAdded = false;

        if (_tempReturnName.Length > 0)
        {
            // MainPass._g2278 is the statement being converted; when it already begins with
            // return, a second return would follow it.
            if (!_g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "return", true, true))
            {
                output.Append("\r\n" + indent + _g1650._g1665 + "return " + _tempReturnName + ";");

                if (context.HasBlock)
                {
                    context.Block.NeedsReturn = false;  // the return statement has already been added
                }
            }

            _tempReturnName = "";
        }

        if (context.HasBlock && context.Block.NeedsReturn)
        {
            if (!_isAsync || (ReturnType != "Task" && ReturnType != "System.Threading.Tasks.Task"))
            {
                // A note is written ahead of the inserted statement so the added return is marked
                // in the output.
                Copyright_LorriVik_g886._g909(output, _g367.InsertedReturnStatement);

                output.Append("\r\n" + indent + _g1650._g1665 + "return " + DefaultReturnValue + ";");
                returnAdded = true;
                context.Block.NeedsReturn = false;  // the return statement has already been added
            }
        }
    }

    public void _g1953(List<string> lines, int headerIndex, ref int insertIndex)
    {
        _tempReturnName = "";
        TempReturnDeclaration = "";

        if (_g3068._g3081(lines, CurrentMethodName, headerIndex + 1, IsProperty))
        {
            _tempReturnName = "temp" + CurrentMethodName.TrimStart('@');
            TempReturnDeclaration = BuildTempDeclaration(_tempReturnName);

            // For methods the declaration is inserted right after insertIndex and the caller's
            // index advances past it; properties leave it in TempReturnDeclaration because the
            // accessor bodies are handled separately.
            if (!IsProperty)
            {
                insertIndex += 1;
                lines.Insert(insertIndex, TempReturnDeclaration);
            }
        }
    }

    /// <summary>
    /// Builds the temp declaration in source syntax ("Dim name &lt;type keyword&gt; type") one
    /// indent level inside the header, because it goes back into the lines that are still to be
    /// converted. It adds " = value" only when DefaultReturnValue is non-empty.
    /// </summary>
    private string BuildTempDeclaration(string name)
    {
        string defaultValue = DefaultReturnValue;

        string withValue;

        if (defaultValue.Length > 0)
            withValue = " = " + defaultValue;
        else
            withValue = "";

        return Indentation + _g1650._g1665 + "Dim " + name + " " + _g1687._g1690 + " " + _vbReturnType + _genericArguments + _returnArraySuffix + withValue;
    }

    /// <summary>
    /// Default value used for synthesized returns. Nullable returns give "null"; otherwise
    /// _g1687._g1770 is run through _returnTypeInfo and kept only when it becomes
    /// "default(ReturnType)"; failing that, _g679._g684 builds the value from ReturnType and
    /// ReturnTypeArguments.
    /// </summary>
    private string DefaultReturnValue
    {
        get
        {
            if (_isNullableReturn)
                return "null";

            string defaultValue = _g1687._g1770;
            if (_returnTypeInfo.TryConvert(ref defaultValue, false) && defaultValue == "default(" + ReturnType + ")")
                return defaultValue;

            return _g679._g684(ReturnType, ReturnTypeArguments, true);
        }
    }

    /// <summary>
    /// Adds empty parentheses to a method header that has none, or whose first "(" comes after the
    /// type clause. Placement order: before the type clause, else before the _g1749 clause, else
    /// before the _g1751 clause, else at the end; e.g. "Function F As Integer" becomes "Function
    /// F() As Integer". Properties and default properties are left as they are.
    /// </summary>
    public void Copyright_LorriVik_g1956(ref string header, bool keepStatement)
    {
        if (_isDefaultProperty || IsProperty)
            return;

        var asIndex = _g1575._g1614(header, " " + _g1687._g1690 + " ", 0, true);

        if (header.IndexOf('(') == -1 || (asIndex > -1 && asIndex < header.IndexOf('(')))
        {
            if (asIndex > -1)
            {
                header = header.Insert(asIndex, "()");

                // The statement text is patched at the same offset, so it stays in step with the
                // header unless keepStatement asks to leave it alone.
                if (!keepStatement)
                    _g5._g7 = _g5._g7.Insert(asIndex, "()");
            }
            else
            {
                int handlesIndex = _g1575._g1617(header, " " + _g1687._g1749, 0, true);

                if (handlesIndex > -1)
                {
                    header = header.Insert(handlesIndex, "() ");
                }
                else
                {
                    int implementsIndex = _g1575._g1617(header, " " + _g1687.Copyright_LorriVik_g1751, 0, true);

                    if (implementsIndex > -1)
                    {
                        header = header.Insert(implementsIndex, "() ");
                    }
                    else
                    {
                        header = header + "()";
                    }
                }

                if (!keepStatement)
                    _g5._g7 = header;
            }
        }
    }

    /// <summary>
    /// Names a constructor after the containing type by replacing " void new". With no type name it
    /// uses _g1650._g1683, reports ConstructorButNoType, clears CurrentMethodName and sets
    /// isUnnamed.
    /// </summary>
    public void _g1957(ref string header, out bool isUnnamed)
    {
        var typeName = _g2744._g2018.Copyright_LorriVik_g1076();

        if (typeName.Length == 0)
        {
            header = _g1575._g1608(header, " void new", " " + _g1650._g1683, false, true);

            Copyright_LorriVik_g886._g908(_g367.ConstructorButNoType);

            CurrentMethodName = "";
            isUnnamed = true;
        }
        else
        {
            isUnnamed = false;
            CurrentMethodName = typeName;
            header = _g1575._g1608(header, " void new", " " + CurrentMethodName, false, true);
        }
    }

    /// <summary>
    /// Parses the implements clause into _implementedMembers and cuts it off the header. Each
    /// comma-separated entry has its "(Of ...)" arguments converted in place; entries that name a
    /// default interface member add _g1702 to the header, and others may be requalified with a base
    /// type that actually declares the member. An entry with no dot, or with an unclosed "(Of",
    /// makes the method return at once with the header still uncut.
    /// </summary>
    public void _g1958(ref string header, out bool hasImplements)
    {
        hasImplements = false;

        _implementedMembers = null;
        var implementsIndex = _g1575._g1617(header, _g1687.Copyright_LorriVik_g1751 + " ", 0, true);

        if (implementsIndex > -1)
        {
            hasImplements = true;

            var members = _g1575.Copyright_LorriVik_g1611(header.Substring(implementsIndex + _g1687.Copyright_LorriVik_g1751.Length), ',', false);

            _implementedMembers = new List<string>();

            for (int i = 0; i < members.Count; i++)
            {
                _implementedMembers.Add(members[i].Trim());

                int dotIndex = _implementedMembers[i].LastIndexOf('.');

                string interfaceName;
                int typeArgumentCount;

                if (dotIndex > -1)
                {
                    string qualifier = _implementedMembers[i].Substring(0, dotIndex);

                    int ofIndex = _g1575._g1614(_implementedMembers[i], "(Of ", 0, true);

                    if (ofIndex > -1)
                    {
                        int closeIndex = _g290._g295(_implementedMembers[i], ofIndex);

                        if (closeIndex > -1)
                        {
                            // For "IList(Of T).Item" the span is "(Of T)".
                            string typeArguments = _implementedMembers[i].Substring(ofIndex, 1 + closeIndex - ofIndex);  // includes both opening and closing parentheses

                            string convertedArguments = _g780._g794(typeArguments);

                            _implementedMembers[i] = _g558._g563(_implementedMembers[i], ofIndex, typeArguments.Length, convertedArguments);

                            dotIndex = _implementedMembers[i].LastIndexOf('.');  // because of the replace operation above, this variable must be updated

                            // The interface name and converted argument count are the lookup key
                            // used by InterfaceLookup and by TryFindBaseDeclaringType.
                            interfaceName = _implementedMembers[i].Substring(0, ofIndex).TrimEnd();
                            typeArgumentCount = _g780._g789(convertedArguments);
                        }
                        else
                            return;
                    }
                    else
                    {
                        interfaceName = qualifier;
                        typeArgumentCount = 0;
                    }
                }
                else
                {
                    return;
                }

                // This branch applies only while the header contains _g349 and does not yet
                // contain _g1702.
                if (_g1575._g1617(header, _g1687._g349, 0, true) > -1 && _g1575._g1617(header, _g1687._g1702, 0, true) == -1)
                {
                    var interfaceMembers = InterfaceLookup.GetMembers(interfaceName, typeArgumentCount);

                    if (interfaceMembers != null)
                    {
                        var memberName = _implementedMembers[i].Substring(dotIndex + 1);  // just the name (without the interface name)

                        foreach (var member in interfaceMembers)
                        {
                            if (member.IsDefault(memberName))
                            {
                                header = _g1575._g1610(header, _g1687._g349, _g1687._g1702 + " " + _g1687._g349, false, true);
                                // Inserting the keyword lengthens the header, so the clause
                                // position is recomputed for the cut at the end.
                                implementsIndex = _g1575._g1617(header, _g1687.Copyright_LorriVik_g1751 + " ", 0, true);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    var containingType = TypeModel.Current.ContainingType;

                    if (containingType != null)
                    {
                        var memberName = _implementedMembers[i].Substring(dotIndex + 1);  // just the name (without the interface name)

                        string declaringType;

                        // Requalifies only when the containing type does not itself declare the
                        // member; the first base that declares it, searched depth first, replaces
                        // the interface name.
                        if (!containingType.HasMember(memberName) && TryFindBaseDeclaringType(interfaceName, typeArgumentCount, memberName, out declaringType))
                            _implementedMembers[i] = declaringType + "." + memberName;
                    }
                }
            }

            // Everything from the implements keyword on is removed; the member names live on in
            // _implementedMembers for AppendImplementationWrappers.
            header = header.Substring(0, implementsIndex).TrimEnd(' ');
        }
    }

    /// <summary>
    /// Depth-first search through the base types of typeName for the first one that declares
    /// memberName. Bases with no known declaration are skipped, each known base is checked before
    /// its own bases, and AppCore._g43 stops the search with false.
    /// </summary>
    private bool TryFindBaseDeclaringType(string typeName, int typeArgumentCount, string memberName, out string declaringType)
    {
        declaringType = "";

        var baseTypes = TypeModel.Current.GetBaseTypes(typeName, typeArgumentCount);

        if (baseTypes != null && TypeModel.Current.ContainingType != null)
        {
            foreach (BaseTypeRef baseType in baseTypes)
            {
                if (AppCore._g43)
                {
                    return false;
                }

                var baseDeclaration = TypeModel.Current.GetType(baseType.Name, baseType.Arity);

                if (baseDeclaration != null)
                {
                    if (baseDeclaration.HasMember(memberName))
                    {
                        declaringType = baseType.Name;
                        return true;
                    }
                    else if (TryFindBaseDeclaringType(baseType.Name, baseType.Arity, memberName, out declaringType))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Rewrites a body line that uses the member name as its return variable; it applies to
    /// functions, operators and get accessors that have a name. An assignment followed directly by
    /// the member end or _g1715 becomes a return, and one followed by _g1737, _g1739 or "return
    /// name" becomes a return with that next line set to "ignore". Otherwise, when a temp exists,
    /// the name is swapped for it.
    /// </summary>
    public void _g1960(ref string line, List<string> lines, int index, int depth)
    {
        if (!IsFunction && !IsOperator && !InGetAccessor || CurrentMethodName.Length == 0)
            return;

        var name = CurrentMethodName;

        if (line.Length < name.Length)
            return;

        // When _g810._g830 accepts the name, lines containing "from" or "aggregate" are left alone
        // so query text is not rewritten.
        if (_g810._g830(name))
        {
            if (_g1575._g1617(line, "from", 0, false) > -1 || _g1575._g1617(line, "aggregate", 0, false) > -1)
                return;
        }

        var nameIndex = _g1575._g1617(line, name, 0, false);

        if (nameIndex > -1)
        {
            if (line.IndexOf('=') > -1)
            {
                int nextIndex = _g1208._g1264(lines, index + 1, true);

                // With no following statement the name is simply swapped for the temp name.
                if (nextIndex == -1)
                {
                    line = _g1575._g1610(line, name, _tempReturnName, true, false);
                    return;
                }

                // A name preceded by "new" is a constructed type, not the return variable, so the
                // line is left unchanged.
                if (nameIndex > 0 && _g798._g804(line, nameIndex - 1) == "new")
                    return;

                var nextStatement = lines[nextIndex].Trim();

                if (_g1840.IsMethodEnd(nextStatement, (depth > 0)) || _g1575.Copyright_LorriVik_g1591(nextStatement, 0, _g1687._g1715, false, true))
                {
                    TryConvertAssignmentToReturn(ref line, name);
                }
                else if (_g1575.Copyright_LorriVik_g1591(nextStatement, 0, _g1687._g1737, false, true) || _g1575.Copyright_LorriVik_g1591(nextStatement, 0, _g1687._g1739, false, true) || _g1575.Copyright_LorriVik_g1591(nextStatement, 0, "return " + name, false, true))
                {
                    if (TryConvertAssignmentToReturn(ref line, name))
                    {
                        lines[nextIndex] = "ignore";  // ignore the next exit statement
                    }
                }
            }

            // Example with temp "tempF": "F = F(n - 1) * n" first becomes "tempF = tempF(n - 1) *
            // n", then "tempF(" is turned back into "F(", giving "tempF = F(n - 1) * n", so
            // recursive calls still reach the member.
            if (_tempReturnName.Length > 0)
            {
                line = _g1575._g1610(line, name, _tempReturnName, true, false);

                if (line.IndexOf('(') > -1)
                {
                    var leadingText = line.Substring(0, nameIndex).Trim();

                    // The revert is skipped when the text before the name is _g1784 or _g1785.
                    if (leadingText != _g1687._g1784 && leadingText != _g1687._g1785)
                        line = _g1575._g1608(line, _tempReturnName + "(", name + "(", true, false);
                }
            }
        }
    }

    /// <summary>
    /// Turns "name = expr" into "return expr" after _g1208._g1257 has adjusted the line; returns
    /// false when the line has no "=" or does not start with "name = ", e.g. "F = x + 1" becomes
    /// "return x + 1".
    /// </summary>
    private bool TryConvertAssignmentToReturn(ref string line, string name)
    {
        if (line.IndexOf('=') > -1)
        {
            _g1208._g1257(ref line, name);

            if (_g1575.Copyright_LorriVik_g1591(line, 0, name + " = ", true, true))
            {
                line = line.Replace(name + " = ", "return ");

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Handles a catch variable that TypeModel reports as declared elsewhere: records its type, new
    /// name and declaration, replaces the line with the normalised statement ("::" turned into ".",
    /// trailing ";" removed) and reports ExceptionVariablesOnlyDeclaredInCatch.
    /// </summary>
    public void _g1962(ref string line, string name)
    {
        string typeName;
        string newName;
        string declaration;

        if (TypeModel.Current.TryGetCatchVariable(name, out typeName, out newName, out declaration))
        {
            var variable = new CatchVariable(name, typeName, newName, declaration);

            line = StatementText.Normalize(_g5._g7.TrimEnd(';').Replace("::", "."));

            Copyright_LorriVik_g886._g908(_g367.ExceptionVariablesOnlyDeclaredInCatch);

            CatchVariables.Add(variable);
            return;
        }
    }

    /// <summary>
    /// Records a for-each loop variable. When the name is used after the loop, the variable is
    /// marked as declared outside and the line is kept. Otherwise one earlier entry with the same
    /// name is dropped, the line is replaced by the normalised statement, the
    /// ForEachVariablesOnlyDeclaredInHeader note is reported and redeclared is set. Either way a
    /// new entry is added.
    /// </summary>
    public void _g1963(ref string line, string name, List<string> lines, int index, string indent, out bool redeclared)
    {
        redeclared = false;

        var firstWord = _g798._g807(line.Trim(), 0);
        var angleText = "";
        bool declaredOutside;

        // When the first word is directly followed by "<", the whole angle-bracket span is kept
        // with the variable.
        if (_g1575._g1630(line.TrimStart(), firstWord.Length) == '<')
        {
            var openIndex = line.IndexOf('<');
            var closeIndex = _g290._g313(line, openIndex);

            if (closeIndex > -1)
                angleText = line.Substring(openIndex, 1 + closeIndex - openIndex);
        }

        if (IsVariableReferencedLater(lines, name, index))
        {
            declaredOutside = true;
        }
        else
        {
            for (int i = 0; i < ForEachVariables.Count; i++)
            {
                if (ForEachVariables[i]._g3064(name))  // could be more than one variable with the same name in the same method
                {
                    ForEachVariables.RemoveAt(i);
                    break;
                }
            }

            declaredOutside = false;

            line = StatementText.Normalize(_g5._g7.TrimEnd(';').Replace("::", "."));

            Copyright_LorriVik_g886._g908(_g367.ForEachVariablesOnlyDeclaredInHeader);

            redeclared = true;
        }

        var variable = new ForEachVariable(name, firstWord, angleText, indent, declaredOutside);

        ForEachVariables.Add(variable);
    }

    /// <summary>
    /// Scans forward from index for a later use of name, stopping with false at the end of the
    /// member or type, or at a "Dim name " line. A _g1746 line whose variable is name turns
    /// checking off until the _g1769 line at that depth, so uses inside that loop are ignored. E.g.
    /// for "i", a use of i inside such a loop is skipped, and the first line containing i after its
    /// closing _g1769 returns true.
    /// </summary>
    private bool IsVariableReferencedLater(List<string> lines, string name, int index)
    {
        var checking = true;
        int loopDepth = 0;
        int shadowingDepth = 0;
        Stack<string> blocks = null;

        for (int i = index + 1; i < lines.Count; i++)
        {
            string statement = lines[i].Trim();

            // Blank lines and comment lines are skipped before the label is stripped.
            if (statement.Length == 0 || _g558._g565(statement, StatementText.VbComment))
                continue;

            string label;

            StatementText.StripLabel(ref statement, out label);
            StatementText._g325(ref statement, out _);

            if (_g1840.IsMethodEnd(statement, blocks != null))
                return false;

            bool isNext;
            // Block tracking must see every statement so that IsMethodEnd can tell nested blocks
            // from the member end.
            _g1840.TrackCompetingLongBlocks(statement, ref blocks, out isNext);

            if (_g1840.IsTypeEnd(statement))
                return false;

            if (_g1575.Copyright_LorriVik_g1591(statement, 0, _g1687.Copyright_LorriVik_g1746, false, true))
            {
                loopDepth += 1;
                shadowingDepth = loopDepth;

                if (_g558.Copyright_LorriVik_g561(_g2263._g2265(statement), name))
                    checking = false;
            }
            else if (_g1575.Copyright_LorriVik_g1591(statement, 0, _g1687._g1745, false, true))
            {
                // _g1745 loops raise the depth without shadowing, so their closing _g1769 lines
                // keep the depth balanced.
                loopDepth += 1;
            }
            else if (loopDepth > 0 && _g1575.Copyright_LorriVik_g1591(statement, 0, _g1687._g1769, false, true))
            {
                if (loopDepth == shadowingDepth)
                {
                    checking = true;
                    shadowingDepth = 0;
                }

                loopDepth -= 1;
            }
            else
            {
                if (_g1575.Copyright_LorriVik_g1591(statement, 0, "Dim " + name + " ", false, false))
                    return false;  // another variable shadowing it

                if (checking && _g1575._g1614(statement, name, 0, false) > -1)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Converts a return line outside lambdas. In a function or get accessor, "return &lt;member
    /// name&gt;" means the unset return variable, so the default value is written with its own
    /// semicolon. For other returns, the expression is passed through _returnTypeInfo and replaced
    /// only when TryConvert succeeds.
    /// </summary>
    public void _g1965(ref string line)
    {
        if (LambdaConverter.LambdaContexts.Count > 0)
            return;

        if (IsFunction || InGetAccessor)
        {
            if (_g558.Copyright_LorriVik_g561(line.Trim(), "return " + CurrentMethodName))
            {
                line = _g1575.Copyright_LorriVik_g1586(line) + "return " + DefaultReturnValue + ";";
                return;
            }
        }

        if (IsFunction || IsProperty || IsOperator)
        {
            var returnIndex = _g558._g569(line, "return");

            if (returnIndex > -1 && _returnTypeInfo != null)
            {
                string expression = line.Substring(returnIndex + "return".Length).Trim();

                if (_returnTypeInfo.TryConvert(ref expression, false))
                {
                    line = _g1575.Copyright_LorriVik_g1586(line) + "return " + expression;
                }
            }
        }
    }

    public void ElvaLin_g1966(string name)
    {
        _staticLocals.Add(name);
    }

    /// <summary>
    /// Prefixes each registered static local with the member name, e.g. "count" inside "Tally"
    /// becomes "Tally_count"; nothing happens for an unnamed member.
    /// </summary>
    public void _g1967(ref string line)
    {
        if (_staticLocals.Count > 0 && CurrentMethodName.Length > 0)
        {
            for (int i = 0; i < _staticLocals.Count; i++)
                line = _g1575._g1610(line, _staticLocals[i], CurrentMethodName + "_" + _staticLocals[i], true, true);
        }
    }

    /// <summary>
    /// Routes a property body line. Set-accessor lines are de-indented and collected (consumed).
    /// Get-accessor lines are only de-indented. Lines outside both accessors, other than accessor
    /// headers and _g1721, are queued as pending and consumed; empty lines are not queued until
    /// something else is. Set lines stop at _g1723 and get lines at _g1715.
    /// </summary>
    public void _g1968(ref string line, out bool consumed)
    {
        consumed = false;
        string statement = line.TrimStart();

        if (!_g1575.Copyright_LorriVik_g1591(statement, 0, StatementText.LineComment, true, true))
        {
            string label;
            StatementText.StripLabel(ref statement, out label);
        }

        if (InSetAccessor && statement != _g1687._g1723)
        {
            // De-indent example: header indent 4, accessor indent 8, line indent 12, so the extra
            // level is 4 and the line is rebuilt at column 8; lines with no more than the extra
            // indent are left unchanged.
            if (_setAccessorIndent > _indentLength)
            {
                int currentIndent = line.Length - statement.Length;
                int extraIndent = _setAccessorIndent - _indentLength;

                if (currentIndent > extraIndent)
                {
                    int newIndent = currentIndent - extraIndent;
                    line = new string(' ', newIndent) + statement;
                }
            }

            _setAccessorLines.Add(line);
            consumed = true;
        }
        else if (InGetAccessor && statement != _g1687._g1715)
        {
            if (_getAccessorIndent > _indentLength)
            {
                int currentIndent = line.Length - statement.Length;
                int extraIndent = _getAccessorIndent - _indentLength;

                if (currentIndent > extraIndent)
                {
                    int newIndent = currentIndent - extraIndent;
                    line = new string(' ', newIndent) + statement;
                }
            }
        }
        else if (!InSetAccessor && !_g3068.IsGetAccessorHeader(statement) && !InGetAccessor && !_g3068.IsSetAccessorHeader(statement) && statement != _g1687.Copyright_LorriVik_g1721)
        {
            if (line.Length > 0 || _pendingLines.Count > 0)
            {
                _pendingLines.Add(line);
            }

            consumed = true;
        }
    }

    /// <summary>
    /// Flushes pending lines after index, leaving index on the last inserted line; does nothing for
    /// non-properties.
    /// </summary>
    public void InsertPendingLines(List<string> lines, ref int index)
    {
        if (IsProperty)
        {
            foreach (string pending in _pendingLines)
            {
                index += 1;
                lines.Insert(index, pending);
            }

            _pendingLines.Clear();
        }
    }

    public void InsertPendingLines(StringBuilder output)
    {
        if (IsProperty)
        {
            foreach (string pending in _pendingLines)
                output.Append("\r\n" + pending);

            _pendingLines.Clear();
        }
    }

    /// <summary>
    /// For a parameterized non-default property, inserts a source-form set_ method after index,
    /// using the declared parameters plus a ByVal value parameter of the return type. Modifiers
    /// follow the set accessor's access, else the header's, then shared and the override keywords.
    /// The body (pending lines, collected set lines, closing _g1724) follows unless only a
    /// declaration is wanted or the property must be overridden.
    /// </summary>
    public void _g1970(string header, List<string> lines, ref int index, bool declarationOnly)
    {
        if (Copyright_LorriVik_g1936)
        {
            if (declarationOnly || _isMustOverride || IsWritable)
            {
                string valueName;

                if (SetValueName.Length > 0)
                    valueName = SetValueName;
                else
                    valueName = "value";

                string access;

                if (_setAccessorAccess.Length > 0)
                    access = _setAccessorAccess;
                else
                    access = _access;

                string modifiers;

                if (access.Length > 0)
                {
                    if (IsShared)
                        modifiers = access + " " + _g1687.Copyright_LorriVik_g1791 + " ";
                    else
                        modifiers = access + " ";
                }
                else if (IsShared)
                    modifiers = _g1687.Copyright_LorriVik_g1791 + " ";
                else
                    modifiers = "";

                if (_isOverridable)
                    modifiers += _g1687._g1776 + " ";

                if (_isNotOverridable)
                    modifiers += _g1687._g1772 + " ";

                if (_isOverrides)
                    modifiers += _g1687._g1777 + " ";

                if (_isMustOverride)
                    modifiers += _g1687._g1765 + " ";

                string parameters = _parameterText;

                // Setter parameters lose the _g1774 keyword and their default values; e.g. "a As
                // Integer = 5, b As String" becomes "a As Integer, b As String": the space before
                // "=" goes first, then the text up to the next comma or the end.
                parameters = _g1575._g1610(parameters, _g1687._g1774 + " ", "", true, true);

                int equalsIndex;
                string indent;
                string setHeader;

                while ((equalsIndex = parameters.IndexOf('=')) > -1)
                {
                    // Processing stops with nothing inserted once AppCore._g43 is set.
                    if (AppCore._g43)
                        return;

                    if (parameters[equalsIndex - 1] == ' ')
                    {
                        parameters = parameters.Remove(equalsIndex - 1, 1);
                        equalsIndex -= 1;
                    }

                    int endIndex;
                    int commaIndex = parameters.IndexOf(',', equalsIndex);

                    if (commaIndex > -1)
                        endIndex = commaIndex;
                    else
                        endIndex = parameters.Length;

                    if (endIndex <= -1)
                        break;

                    parameters = parameters.Remove(equalsIndex, endIndex - equalsIndex);
                }

                indent = _g1575.Copyright_LorriVik_g1586(header);

                setHeader = indent + modifiers + _g1687._g1794 + " set_" + CurrentMethodName.TrimStart('@') + "(" + parameters + ", ByVal " + valueName + " " + _g1687._g1690 + " " + _vbReturnType + _genericArguments + _returnArraySuffix + ")";

                index += 1;
                lines.Insert(index, setHeader);

                if (!declarationOnly && !_isMustOverride)
                {
                    InsertPendingLines(lines, ref index);

                    foreach (var setLine in _setAccessorLines)
                    {
                        index += 1;
                        lines.Insert(index, setLine);
                    }

                    _setAccessorLines.Clear();

                    index += 1;
                    lines.Insert(index, indent + _g1687._g1724);
                }
            }
        }
    }

    /// <summary>
    /// Writes one overload for each optional parameter that can be dropped; the count is the
    /// definition's _g352 minus _g353. Overload k keeps the first parameters.Count - k parameters
    /// and calls the full member with the defaults for the rest. E.g. three parameters, two
    /// optional: F(a, b) calls F(a, b, d3) and F(a) calls F(a, d2, d3).
    /// </summary>
    public void Copyright_LorriVik_g1971(string header, StringBuilder output, string indent, bool hasImplements, string separator)
    {
        var method = TypeModel.Current.ContainingMethod;

        if (method == null)
            return;

        Copyright_LorriVik_g886._g908(_g367.OverloadedMethodsCreated);

        int openIndex;

        if (method.IsDefaultProperty)
            openIndex = header.IndexOf('[');
        else
            openIndex = header.IndexOf('(');

        var parameters = _g1575.Copyright_LorriVik_g1611(_g290.ElvaLin_g291(header, openIndex), ',', false);
        var prefix = header.Substring(0, openIndex);
        // An "override" keyword is dropped unless the base type is known and its matching member
        // (same name and parameter count) has only _g1774 entries in _g260; an unknown base type
        // always loses it.
        var overrideIndex = _g1575._g1617(prefix, "override", 0, true);

        if (overrideIndex > -1)
        {
            var baseTypeName = _g2744._g2018._g535;

            if (baseTypeName.Length > 0)
            {
                if (TypeModel.Current.IsKnownType(baseTypeName, _g2448.ElvaLin_g2456))
                {
                    var baseMembers = TypeModel.Current.GetBaseMembers(baseTypeName);

                    if (baseMembers != null)
                    {
                        foreach (var baseMember in baseMembers)
                        {
                            if (baseMember._g260 != null && baseMember._g260.Count > 0 && baseMember.Definition._name == CurrentMethodName && baseMember.Definition._g352 == _parameterCount)
                            {
                                for (int k = baseMember._g260.Count - 1; k >= 0; k--)
                                {
                                    if (!baseMember._g260[k]._g1774)
                                    {
                                        prefix = prefix.Remove(overrideIndex, "override".Length + 1);
                                        break;
                                    }
                                }

                                break;
                            }
                        }
                    }
                }
                else
                {
                    prefix = prefix.Remove(overrideIndex, "override".Length + 1);
                }
            }
        }

        int optionalCount = method.Definition._g352 - method.Definition._g353;

        for (int omitted = 1; omitted <= optionalCount; omitted++)
        {
            if (AppCore._g43)
                return;

            if (separator.Length > 0)
                output.Append(separator);

            var parameterList = "";  // the parameters of the new overload
            var arguments = "";  // the arguments passed to the method being called
            // Dropped ByRef parameters cannot take a literal, so a local named _g1650._g1678 is
            // declared with the default value and passed with ref.
            var defaultDeclarations = "";  // the local variables that hold the default values of ByRef parameters

            var keptCount = parameters.Count - omitted;

            for (int i = 0; i < keptCount; i++)
            {
                if (i > 0)
                {
                    parameterList += ", ";
                    arguments += ", ";
                }

                parameterList += parameters[i].Trim();

                if (method.Parameters[i].IsByRef)
                    arguments = arguments + "ref " + method.Parameters[i].Name;
                else
                    arguments += method.Parameters[i].Name;
            }

            for (int i = keptCount; i < parameters.Count; i++)
            {
                method.Parameters[i].MarkOptionalUsed();

                if (i > 0)
                    arguments += ", ";

                if (method.Parameters[i].IsByRef)
                {
                    string tempName = _g1650._g1678;

                    if (!_isInterfaceMember && !_isMustOverride)
                    {
                        defaultDeclarations = defaultDeclarations + "\r\n" + indent + _g1650._g1665 + method.Parameters[i]._g339 + method.Parameters[i].Copyright_LorriVik_g2496 + method.Parameters[i]._g360 + " " + tempName + " = " + method.Parameters[i].DefaultValue + ";";
                        _g2820._g2018.ApplyLocalReplacements(ref defaultDeclarations, false);
                        _g2820._g2018.ApplyMemberReplacements(ref defaultDeclarations, false);
                    }

                    arguments = arguments + "ref " + tempName;
                }
                else
                {
                    arguments += method.Parameters[i].DefaultValue;
                }
            }

            // Parameterized properties that are not readable get no getter overload, only the
            // setter overload below.
            if (!Copyright_LorriVik_g1936 || IsReadable)
            {
                string overloadHeader;

                if (method.IsDefaultProperty)
                    overloadHeader = prefix + "[" + parameterList + "]";
                else
                    overloadHeader = prefix + "(" + parameterList + ")";

                _g2820._g2018.ApplyLocalReplacements(ref overloadHeader, false);

                // Wrappers are built by a fresh converter carrying the overload's parameter list,
                // so they forward only keptCount arguments.
                if (hasImplements)
                {
                    var wrapper = new MethodHeaderConverter();
                    CopyStateTo(wrapper, parameterList);
                    wrapper.AppendImplementationWrappers(ref overloadHeader, output, keptCount, method.Parameters);
                }

                _g2820._g2018.ApplyMemberReplacements(ref overloadHeader, false);

                // Interface and abstract overloads are declarations only; everything else gets a
                // body that forwards to the full member.
                if (_isInterfaceMember || _isMustOverride)
                    output.Append("\r\n" + overloadHeader + ";");
                else
                {
                    // A constructor overload chains with ": this(args)" and has an empty body.
                    if (InConstructorHeader)
                        overloadHeader = overloadHeader + ": this(" + arguments + ")";

                    output.Append("\r\n" + overloadHeader);
                    output.Append("\r\n" + indent + "{");
                }

                if (!_isInterfaceMember && !_isMustOverride)
                {
                    if (!InConstructorHeader)
                    {
                        if (defaultDeclarations.Length > 0)
                        {
                            _g2820._g2018.ApplyMemberReplacements(ref defaultDeclarations, false);
                            output.Append(defaultDeclarations);
                        }

                        if (method.IsDefaultProperty)
                        {
                            output.Append("\r\n" + indent + _g1650._g1665 + "get");
                            output.Append("\r\n" + indent + _g1650._g1665 + "{");
                        }

                        string call;

                        // A void header calls without return; a default property returns
                        // this[args] inside a get block; other members return the call's result.
                        if (_g558._g569(header, " void ", 0) > -1)
                            call = CurrentMethodName + "(" + arguments + ");";
                        else if (method.IsDefaultProperty)
                            call = "return this[" + arguments + "];";
                        else
                            call = "return " + CurrentMethodName + "(" + arguments + ");";

                        _g2820._g2018.ApplyLocalReplacements(ref call, false);

                        if (method.IsDefaultProperty)
                            output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + call);
                        else
                            output.Append("\r\n" + indent + _g1650._g1665 + call);

                        if (method.IsDefaultProperty)
                            output.Append("\r\n" + indent + _g1650._g1665 + "}");
                    }

                    output.Append("\r\n" + indent + "}\r\n");
                }
            }

            // The setter overload reuses the getter prefix with ReturnType replaced by void, the
            // name replaced by set_Name, and the value parameter appended to both the parameter
            // list and the forwarded arguments.
            if (Copyright_LorriVik_g1936 && IsWritable)  // writable property
            {
                string valueName;

                if (SetValueName.Length > 0)
                    valueName = SetValueName;
                else
                    valueName = "value";

                string setHeader = prefix + "(" + parameterList + (parameterList.Length == 0 ? "" : ", ") + ReturnType + " " + valueName + ")";
                setHeader = _g1575._g1610(setHeader, ReturnType, "void", false, false);
                setHeader = _g1575._g1610(setHeader, CurrentMethodName, "set_" + CurrentMethodName.TrimStart('@'), false, false);

                arguments = arguments + ", " + valueName;

                if (hasImplements)
                {
                    var wrapper = new MethodHeaderConverter();
                    CopyStateTo(wrapper, parameterList);
                    wrapper.AppendImplementationWrappers(ref setHeader, output, keptCount, method.Parameters);
                }

                _g2820._g2018.ApplyMemberReplacements(ref setHeader, false);

                if (_isInterfaceMember || _isMustOverride)
                    output.Append("\r\n" + setHeader + ";");
                else
                {
                    output.Append("\r\n" + setHeader);
                    output.Append("\r\n" + indent + "{");
                }

                if (!_isInterfaceMember && !_isMustOverride)
                {
                    if (defaultDeclarations.Length > 0)
                    {
                        _g2820._g2018.ApplyMemberReplacements(ref defaultDeclarations, false);
                        output.Append(defaultDeclarations);
                    }

                    var setCall = "set_" + CurrentMethodName.TrimStart('@') + "(" + arguments + ");";
                    output.Append("\r\n" + indent + _g1650._g1665 + setCall);

                    output.Append("\r\n" + indent + "}\r\n");
                }
            }
        }
    }

    /// <summary>
    /// Converts an exit statement into a C# return. Iterators get "yield break". With a temp return
    /// variable the line returns it, or is a bare return when the current statement already starts
    /// with return. Async members and non-functions get a bare return, and lambdas always do.
    /// Otherwise the default value is returned and the block no longer needs a closing return.
    /// </summary>
    public void _g1972(ref string line, Copyright_LorriVik_g2281 context)
    {
        if (IsFunction || IsOperator || InGetAccessor)
        {
            if (LambdaConverter.LambdaContexts.Count == 0)
            {
                if (_isIterator)
                {
                    line = _g1575.Copyright_LorriVik_g1586(line) + "yield break";
                    return;
                }

                if (_tempReturnName.Length > 0)
                {
                    if (!_g1575.Copyright_LorriVik_g1591(MainPass._g2278, 0, "return", true, true))
                    {
                        line = _g1575.Copyright_LorriVik_g1586(line) + "return " + _tempReturnName;
                        return;
                    }

                    line = _g1575.Copyright_LorriVik_g1586(line) + "return";
                    return;
                }

                if (_isAsync)
                {
                    line = _g1575.Copyright_LorriVik_g1586(line) + "return";
                    return;
                }

                line = _g1575.Copyright_LorriVik_g1586(line) + "return " + DefaultReturnValue;

                if (context.HasBlock)
                {
                    context.Block.NeedsReturn = false;  // the return statement has already been added
                    return;
                }
            }
            else
            {
                line = _g1575.Copyright_LorriVik_g1586(line) + "return";
                return;
            }
        }
        else
        {
            line = _g1575.Copyright_LorriVik_g1586(line) + "return";
        }
    }

    /// <summary>
    /// Converts an operator header whose parameters are already converted. Conversion operators
    /// (name _g1700) get explicit or implicit and "operator &lt;return type&gt;". Others get
    /// "&lt;return type&gt; operator". Operators with no C# overload (^, Like, \) are reported and
    /// left unconverted, and word and inequality operators are replaced by C# symbols.
    /// </summary>
    private void ConvertOperatorHeader(ref string header, StringBuilder output, Copyright_LorriVik_g481 attributes)
    {
        var operatorName = _g3068.Copyright_LorriVik_g3101(header);

        if (_g558.Copyright_LorriVik_g561(operatorName, _g1687._g1700))
        {
            header = _g1575._g1610(header, _g1687._g1767, "explicit", false, true);
            header = _g1575._g1610(header, _g1687._g1803, "implicit", false, true);
            header = _g1575._g1610(header, _g1687._g1773 + " " + _g1687._g1700, "operator " + ReturnType + ReturnTypeArguments + NullableSuffix, false, true);
            return;
        }

        header = _g1575._g1610(header, _g1687._g1773, ReturnType + ReturnTypeArguments + NullableSuffix + " operator", false, true);

        if (_g558._g569(header, "operator ^") > -1)
        {
            Copyright_LorriVik_g886._g908(_g367.NoEquivalentToOverloadingExponentiationOperator);

            return;
        }

        if (_g558.Copyright_LorriVik_g561(operatorName, "Like"))
        {
            Copyright_LorriVik_g886._g908(_g367.NoEquivalentToOverloadingLikeOperator);

            return;
        }

        if (_g558._g569(header, "operator \\") > -1)
        {
            Copyright_LorriVik_g886._g908(_g367.NoEquivalentToOverloadingIntegerDivision);

            return;
        }

        if (_g558.Copyright_LorriVik_g561(operatorName, "IsTrue"))
            header = _g1575._g1610(header, "operator IsTrue", "operator true", false, true);
        else if (_g558.Copyright_LorriVik_g561(operatorName, "IsFalse"))
            header = _g1575._g1610(header, "operator IsFalse", "operator false", false, true);

        header = _g1575._g1608(header, " <>", " !=", false, true);
        header = _g1575._g1608(header, "<>", " !=", false, true);
        header = _g1575._g1608(header, " ><", " !=", false, true);
        header = _g1575._g1608(header, "><", " !=", false, true);

        header = _g1575._g1608(header, "Not", "!", false, true);
        header = _g1575._g1608(header, "Or", "|", false, true);
        header = _g1575._g1608(header, "OrElse", "||", false, true);
        header = _g1575._g1608(header, "And", "&", false, true);
        header = _g1575._g1608(header, "AndAlso", "&&", false, true);
        header = _g1575._g1608(header, "Xor", "^", false, true);

        // A binary "+" also gets an op_Concatenate method marked SpecialName that returns the sum
        // of the two parameters, each named by the last word of its parameter text. Nothing is
        // written when either name is empty.
        if (_g558._g569(header, "operator +") > -1 && output != null)
        {
            var openIndex = header.IndexOf('(');

            if (openIndex > -1)
            {
                var parameterText = _g290._g292(header, openIndex);

                if (parameterText.Length > 0)
                {
                    var parameters = _g1575.Copyright_LorriVik_g1611(parameterText, ',', false);

                    if (parameters.Count == 2)
                    {
                        var left = _g798._g804(parameters[0].Trim(), -1);
                        var right = _g798._g804(parameters[1].Trim(), -1);

                        if (left.Length == 0 || right.Length == 0)
                        {
                            return;
                        }

                        var indent = _g1575.Copyright_LorriVik_g1586(header);
                        var concatenation = header;

                        concatenation = _g1575._g1610(concatenation, "operator +", "op_Concatenate", false, true);

                        Copyright_LorriVik_g886._g909(output, _g367.ConcatenationOperatorForVBAccess);

                        string attribute = "System.Runtime.CompilerServices.SpecialName";
                        attributes._g489(ref attribute);

                        output.Append("\r\n" + indent + "[" + attribute + "]");
                        output.Append("\r\n" + concatenation);
                        output.Append("\r\n" + indent + "{");
                        output.Append("\r\n" + indent + _g1650._g1665 + "return " + left + " + " + right + ";");
                        output.Append("\r\n" + indent + "}");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Main header conversion. The order matters: Initialize flags first, then iterator and async,
    /// constraints, override keywords, access and static, return attribute, parameters, property or
    /// operator specifics, renaming, the return type, and constraints appended last. The return
    /// type and _returnTypeInfo set here are needed later by DefaultReturnValue,
    /// BuildTempDeclaration and the overload writers.
    /// </summary>
    public void _g1974(string access, ref string header, bool inInterface, bool inModule, bool excludeStatic, bool isExtension, string delegateTarget, StringBuilder output, List<string> lines, int lineIndex, Copyright_LorriVik_g481 attributes, Copyright_LorriVik_g3066 kind)
    {
        Initialize(header, access, inInterface, kind == Copyright_LorriVik_g3066.ConstructorMethodHeader, excludeStatic, inModule);

        _isIterator = (_g1575._g1617(header, "Iterator ", 0, false) > -1);
        IsInitializeComponent = (kind == Copyright_LorriVik_g3066.StandardMethodHeader && _g558.Copyright_LorriVik_g561(CurrentMethodName, "InitializeComponent"));
        // A property counts as bodiless when it is abstract, in an interface, or judged so by
        // _g3068._g3082; this decides optional-parameter support and the auto accessor list.
        _hasNoBody = (kind == Copyright_LorriVik_g3066.PropertyMethodHeader && (_isMustOverride || inInterface || (lines != null && _g3068._g3082(header, lines, lineIndex))));

        if (_isIterator)
            RemoveIteratorKeyword(ref header);

        var asyncIndex = _g1575._g1617(header, "Async ", 0, true);

        // LastIndexOf searches backwards from the match, so -1 means no "(" precedes it and the
        // keyword is a modifier, not part of a parameter.
        if (asyncIndex > -1 && header.LastIndexOf('(', asyncIndex) == -1)
        {
            _isAsync = true;

            header = _g558._g563(header, asyncIndex, "Async ".Length, "async ");
        }

        string constraints;

        // Generic constraints are taken out here and appended at the very end, after the return
        // type and parameters have been rewritten.
        GenericTypeOfUtil._g2172(ref header, out constraints);

        if (_isMustOverride)
            header = _g1575._g1610(header, _g1687._g1765 + " ", "abstract ", false, true);

        if (_isOverrides)
        {
            header = _g1575._g1610(header, _g1687._g1777 + " ", "override ", false, true);
            constraints = "";  // an override cannot repeat its constraints
        }

        if (_isNotOverridable)
            header = _g1575._g1610(header, _g1687._g1772 + " ", "sealed ", false, true);

        if (_isOverridable)
            header = _g1575._g1610(header, _g1687._g1776 + " ", "virtual ", false, true);

        if (kind == Copyright_LorriVik_g3066.DelegateDeclaration || kind == Copyright_LorriVik_g3066.EventDeclaration)
            header = _g1575._g1610(header, _g1687._g1703 + " ", "delegate ", false, true);

        bool isSharedConstructor;

        // An explicit access keyword is mapped through _g1892._g1895. Without one, delegates and
        // events get _g1892's default (told whether a target exists), other members get "public "
        // after the indentation, and interface members and shared constructors get nothing.
        if (access.Length > 0)
        {
            isSharedConstructor = false;
            header = _g1575._g1608(header, access + " ", _g1892._g1895(access) + " ", false, true);
        }
        else
        {
            isSharedConstructor = (InConstructorHeader && (inModule || _g3068._g3110(header)));

            if (!inInterface && !isSharedConstructor)
            {
                if (kind == Copyright_LorriVik_g3066.DelegateDeclaration || kind == Copyright_LorriVik_g3066.EventDeclaration)
                {
                    var noTarget = delegateTarget.Length == 0;
                    _g1892.Copyright_LorriVik_g1896(ref header, noTarget);
                }
                else
                {
                    int indentLength = header.Length - header.TrimStart(' ').Length;
                    header = header.Insert(indentLength, "public ");
                }
            }
        }

        // A module member lacking the shared keyword gets static through AddStaticModifier;
        // otherwise an explicit shared keyword is turned into "static ".
        if (inModule && !inInterface && !excludeStatic && _g1575._g1617(header, _g1687.Copyright_LorriVik_g1791 + " ", 0, true) == -1)
        {
            AddStaticModifier(ref header, isSharedConstructor);
        }
        else if (IsShared)
        {
            header = _g1575._g1610(header, _g1687.Copyright_LorriVik_g1791 + " ", "static ", false, true);
        }

        _g1892._g1893(ref header);

        var openIndex = header.IndexOf('(');
        var closeIndex = _g290._g295(header, openIndex);
        var afterParameters = header.Substring(closeIndex + 1);

        // A "<" after the parameter list marks a return attribute; it is stored in _g1939 and
        // removed from the header.
        if (afterParameters.Trim().IndexOf('<') > -1)
        {
            string returnAttribute;
            _g2102._g2109(ref afterParameters, out returnAttribute);
            _g1939 = returnAttribute;

            header = header.Substring(0, closeIndex + 1) + afterParameters;
        }

        _parameterText = _g290._g292(header, openIndex, closeIndex);

        string convertedParameters;

        if (_parameterText.Length > 0)
        {
            bool allowOptional;
            // && binds tighter than ||, so the bodiless test limits only properties: standard,
            // constructor and operator headers always allow optional parameters outside
            // interfaces.
            if (!inInterface)
                allowOptional = kind == Copyright_LorriVik_g3066.StandardMethodHeader || kind == Copyright_LorriVik_g3066.ConstructorMethodHeader || kind == Copyright_LorriVik_g3066.OperatorMethodHeader || kind == Copyright_LorriVik_g3066.PropertyMethodHeader && !_hasNoBody;
            else
                allowOptional = false;

            bool hasRefParameters;
            bool hasOptionalParameters;

            convertedParameters = DeclarationFormatter._g3278(_parameterText, out hasRefParameters, out hasOptionalParameters, allowOptional, false, false, lines, lineIndex);

            Copyright_LorriVik_g1941 = hasRefParameters;
            _g1938 = hasOptionalParameters;

            if (isExtension)
                convertedParameters = "this " + convertedParameters;

            header = _g558._g563(header, openIndex + 1, closeIndex - openIndex - 1, convertedParameters);

            // The three spellings of the ParamArray attribute produced by parameter conversion
            // become the "params" keyword.
            if (header.IndexOf('[') > -1)
            {
                header = _g1575._g1610(header, "[@ParamArray]", "params", false, true);
                header = _g1575._g1610(header, "[System.ParamArrayAttribute]", "params", false, true);
                header = _g1575._g1610(header, "[ParamArrayAttribute]", "params", false, true);
            }

            _parameterCount = (_parameterText.Length == 0) ? 0 : _g1575.Copyright_LorriVik_g1611(_parameterText, ',', false).Count;
        }
        else
        {
            convertedParameters = "";
            _parameterCount = 0;
        }

        // A read-only keyword makes the property read-only and a write-only keyword makes it
        // write-only; otherwise it is both. Either keyword is removed from the header.
        if (IsProperty)
        {
            var readOnlyIndex = _g1575._g1617(header, _g1687._g1783 + " ", 0, true);

            if (readOnlyIndex > -1 && !_g290._g302(header, readOnlyIndex, _g288.Round))
            {
                IsReadable = true;
                IsWritable = false;

                header = _g1575._g1610(header, _g1687._g1783 + " ", "", false, true);
            }
            else
            {
                var writeOnlyIndex = _g1575._g1617(header, _g1687._g1806 + " ", 0, true);

                if (writeOnlyIndex > -1 && !_g290._g302(header, writeOnlyIndex, _g288.Round))
                {
                    IsWritable = true;
                    IsReadable = false;

                    header = _g1575._g1610(header, _g1687._g1806 + " ", "", false, true);
                }
                else
                {
                    IsReadable = true;
                    IsWritable = true;
                }
            }
        }
        else if (IsOperator)
        {
            header = _g1575._g1610(header, "Operator Mod", "Operator %", false, true);
            header = _g1575._g1610(header, "Operator =", "Operator ==", false, true);
        }
        else if (!IsFunction)
        {
            // For other non-functions, the _g1794 keyword becomes "void ".
            header = _g1575._g1610(header, _g1687._g1794 + " ", "void ", false, true);
        }

        string mappedName;
        NameConflict conflict;

        // When TypeModel maps the member to another name, any conflict is registered under the old
        // name before the header text is renamed.
        if (CurrentMethodName.Length > 0 && !InConstructorHeader && TypeModel.Current.TryGetMappedName(out mappedName, out conflict))
        {
            if (conflict != NameConflict.None)
            {
                TypeModel.Current.RegisterRename(CurrentMethodName, conflict);
            }

            header = _g1575._g1610(header, CurrentMethodName, mappedName, false, true);
        }

        if (IsFunction || IsProperty || IsOperator)
        {
            string vbType;
            bool isTuple;
            vbType = _g3068._g3102(header, out isTuple);

            bool isImplicit;
            // A member with no declared type returns Object.
            if (vbType.Length == 0)
            {
                vbType = "Object";
                isImplicit = true;
            }
            else
                isImplicit = false;

            if (isImplicit)
            {
                ReturnType = _g1989.Copyright_LorriVik_g2001(vbType);

                if (IsOperator)
                    ConvertOperatorHeader(ref header, output, attributes);
                else if (IsFunction)
                    header = _g1575._g1608(header, _g1687._g347, ReturnType, false, true);
                else
                    header = _g1575._g1608(header, _g1687._g349, ReturnType, false, true);
            }
            else
            {
                var originalType = vbType;

                var typeArguments = "";
                _returnArraySuffix = "";
                var nullableSuffix = "";

                // Tuple return types have their elements converted like a parameter list, e.g. "(a
                // As Integer, b As String)" becomes a parenthesised C# element list.
                if (isTuple)
                {
                    string elements = DeclarationFormatter._g3278(_g290.ElvaLin_g291(vbType, 0, vbType.Length - 1), out _, out _, false, false, true, lines, lineIndex);

                    ReturnType = "(" + elements + ")";
                }
                else
                {
                    _genericArguments = GetGenericArguments(vbType);

                    if (_genericArguments.Length > 0)
                    {
                        GenericTypeOfUtil.Copyright_LorriVik_g2171(ref vbType, out typeArguments, true, -1, -1);
                        ReturnTypeArguments = typeArguments;
                    }

                    int parenthesisIndex = vbType.IndexOf('(');

                    if (parenthesisIndex > -1)
                    {
                        int closingIndex = _g290.ElvaLin_g311(vbType, parenthesisIndex);

                        if (closingIndex > -1)
                            _returnArraySuffix = vbType.Substring(parenthesisIndex, 1 + closingIndex - parenthesisIndex);
                    }

                    // Array and nullable suffixes are split off before mapping, so ReturnType
                    // holds the bare element type and the suffixes are added back in the header.
                    ArrayFunctions.ElvaLin_g2011(ref vbType, out nullableSuffix, "");

                    if (nullableSuffix.Length > 0)
                    {
                        _isNullableReturn = true;
                        NullableSuffix = nullableSuffix;
                    }

                    ReturnType = _g1989.Copyright_LorriVik_g2001(vbType);
                }

                // The source type clause is removed, and the _g347 or _g349 keyword is replaced by
                // the C# return type.
                header = _g1575._g1608(header, _g1687._g1690 + " " + originalType, "", false, true);
                header = header.TrimEnd(' ');

                if (IsOperator)
                    ConvertOperatorHeader(ref header, output, attributes);
                else if (IsFunction)
                    header = _g1575._g1608(header, _g1687._g347, ReturnType + typeArguments + nullableSuffix, false, true);
                else
                    header = _g1575._g1608(header, _g1687._g349, ReturnType + typeArguments + nullableSuffix, false, true);
            }

            _vbReturnType = vbType;

            _returnTypeInfo = new _g2523(ReturnType, ReturnTypeArguments, NullableSuffix);

            // A default property with parameters becomes an indexer "this[...]" without its name
            // or the _g1702 keyword. A named property with parameters is flagged for splitting
            // into methods. A property without parameters loses its empty "()", and a bodiless one
            // gets {get; set;}, {get;} or {set;} according to its readability.
            if (IsProperty)
            {
                if (convertedParameters.Length > 0)
                {
                    if (_isDefaultProperty)
                    {
                        header = header.Replace("(" + convertedParameters + ")", " this[" + convertedParameters + "]");

                        int thisIndex = _g558._g569(header, " this[");
                        string propertyName = _g798._g804(header, thisIndex - 1);

                        header = _g1575._g1610(header, propertyName + " this", "this", false, false);
                        header = _g1575._g1610(header, _g1687._g1702 + " ", "", false, true);
                    }
                    else
                    {
                        Copyright_LorriVik_g1936 = true;
                    }
                }
                else
                {
                    header = header.Replace("()", "");
                }

                if (_hasNoBody && !Copyright_LorriVik_g1936)
                {
                    if (IsReadable && IsWritable)
                        header = header + " {get; set;}";
                    else if (IsReadable)
                        header = header + " {get;}";
                    else if (IsWritable)
                        header = header + " {set;}";
                }
            }
        }

        if (constraints.Length > 0)
        {
            header = header + constraints;
        }
    }

    /// <summary>
    /// Strips access and inheritance modifiers from wrapper headers, which are emitted as explicit
    /// interface implementations where such modifiers are not allowed.
    /// </summary>
    private void RemoveModifiers(ref string header)
    {
        header = _g1575._g1610(header, "public ", "", false, true);
        header = _g1575._g1610(header, "private ", "", false, true);
        header = _g1575._g1610(header, "protected internal ", "", false, true);
        header = _g1575._g1610(header, "internal ", "", false, true);
        header = _g1575._g1610(header, "protected ", "", false, true);
        header = _g1575._g1610(header, "virtual ", "", false, true);
        header = _g1575._g1610(header, "override ", "", false, true);
        header = _g1575._g1610(header, "new ", "", false, true);
    }

    /// <summary>
    /// For each implemented interface member, either keeps the header as the implementation (same
    /// name and wrappers not required) or writes a separate explicit implementation named by the
    /// qualified member that forwards to this member. Wrappers are required for non-public access
    /// or when the option says so; a default property implementing a differently named member
    /// forces them and turns the indexer into a named parameterized property.
    /// </summary>
    public void AppendImplementationWrappers(ref string header, StringBuilder output, int argumentCount, IReadOnlyList<Parameter> parameters)
    {
        if (Copyright_LorriVik_g1936 || _implementedMembers == null)
            return;

        bool propertyWasRemoved = false;

        bool useWrappers;

        if (_access.Length == 0 || _access == _g1687.Copyright_LorriVik_g1781)
            useWrappers = Options.Copyright_LorriVik_g2561.Copyright_LorriVik_g2621;
        else
            useWrappers = true;

        if (_isDefaultProperty && !useWrappers)
        {
            for (int i = 0; i < _implementedMembers.Count; i++)
            {
                string memberName;
                if (_implementedMembers[i].LastIndexOf('.') > -1)
                {
                    memberName = _g798._g804(_implementedMembers[i], -1);
                }
                else
                {
                    memberName = _implementedMembers[i];
                }

                if (memberName != CurrentMethodName)
                {
                    propertyWasRemoved = true;
                    useWrappers = true;
                    break;
                }
            }
        }

        bool modifiersWritten = false;

        for (int i = 0; i < _implementedMembers.Count; i++)
        {
            string memberName;
            if (_implementedMembers[i].LastIndexOf('.') > -1)
            {
                memberName = _g798._g804(_implementedMembers[i], -1);
            }
            else
            {
                memberName = _implementedMembers[i];
            }

            // The header itself serves as the implementation; _g1892._g1897 is applied once even
            // if several entries match.
            if (memberName == CurrentMethodName && !useWrappers)
            {
                if (!modifiersWritten)
                {
                    _g1892._g1897(ref header);
                    modifiersWritten = true;
                }
            }
            else
            {
                string methodString = header;

                string whiteSpace;
                string fullText;

                // Renaming the wrapper: an indexer becomes "IFace.this[...]", a method or property
                // has its name replaced by the full entry, e.g. "Save(...)" implementing
                // "IStore.Store" becomes "IStore.Store(...)".
                if (_isDefaultProperty)
                {
                    string interfaceName;
                    int dotIndex = _implementedMembers[i].LastIndexOf('.');
                    if (dotIndex > -1)
                    {
                        interfaceName = _implementedMembers[i].Substring(0, dotIndex);
                    }
                    else
                    {
                        interfaceName = "";
                    }
                    if (methodString.EndsWith(']'))
                    {
                        int openBracketIndex = _g290.Copyright_LorriVik_g296(methodString, methodString.Length - 1);
                        if (openBracketIndex > -1 && _g1575._g1592(methodString, openBracketIndex - 1, "this", true, true))
                        {
                            var thisIndex = _g1575._g1620(methodString, "this", openBracketIndex, true);
                            methodString = _g558._g563(methodString, thisIndex, "this".Length, interfaceName + ".this");
                        }
                    }
                }
                else if (methodString.EndsWith(')'))
                {
                    int openParenthesisIndex = _g290.Copyright_LorriVik_g296(methodString, methodString.Length - 1);
                    if (openParenthesisIndex > -1 && _g1575._g1592(methodString, openParenthesisIndex - 1, CurrentMethodName, true, true))
                    {
                        int methodNameIndex = _g1575._g1620(methodString, CurrentMethodName, openParenthesisIndex, true);
                        methodString = _g558._g563(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                    }
                }
                else if (IsProperty)
                {
                    if (methodString.EndsWith('}'))
                    {
                        int openBraceIndex = _g290.Copyright_LorriVik_g296(methodString, methodString.Length - 1);
                        if (openBraceIndex > -1 && _g1575._g1592(methodString, openBraceIndex - 1, CurrentMethodName, true, true))
                        {
                            int methodNameIndex = _g1575._g1620(methodString, CurrentMethodName, openBraceIndex, true);
                            methodString = _g558._g563(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                        }
                    }
                    else
                    {
                        int methodNameIndex = _g1575._g1620(methodString, CurrentMethodName, -1, true);
                        methodString = _g558._g563(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                    }
                }

                RemoveModifiers(ref methodString);

                if (_isMustOverride)
                {
                    methodString = _g1575._g1610(methodString, "abstract ", "", false, true);
                }

                // A bodiless wrapper loses its auto accessor list, since a forwarding body is
                // written below.
                if (_hasNoBody && _g1575._g1592(methodString, methodString.Length - 1, '}', true))  // remove any existing accessor list
                {
                    int openBraceIndex = methodString.LastIndexOf('{');

                    if (openBraceIndex > -1)
                        methodString = methodString.Substring(0, openBraceIndex).TrimEnd();
                }

                whiteSpace = _g1575.Copyright_LorriVik_g1586(header);
                fullText = "\r\n" + methodString + "\r\n" + whiteSpace + "{";

                if (IsProperty)
                {
                    string getValue;
                    string setValue;

                    // The forwarded index uses the word before _g1690 in _parameterText, or its
                    // last word, so only one index argument is passed.
                    if (_isDefaultProperty)
                    {
                        string parameterName;
                        var asIndex = _g1575._g1617(_parameterText, _g1687._g1690, 0, true);

                        if (asIndex > -1)
                            parameterName = _g798._g804(_parameterText, asIndex - 1);
                        else
                            parameterName = _g798._g804(_parameterText, -1);

                        if (propertyWasRemoved)
                        {
                            getValue = "this.get_" + CurrentMethodName + "(" + parameterName + ")";
                            setValue = "this.set_" + CurrentMethodName + "(" + parameterName + ", value)";
                        }
                        else
                        {
                            getValue = "this[" + parameterName + "]";
                            setValue = "this[" + parameterName + "] = value";
                        }
                    }
                    else
                    {
                        getValue = "this." + CurrentMethodName;
                        setValue = "this." + CurrentMethodName + " = value";
                    }

                    if (IsReadable)
                    {
                        fullText = fullText + "\r\n" + whiteSpace + _g1650._g1665 + "get\r\n" + whiteSpace + _g1650._g1665 + "{\r\n" + whiteSpace + _g1650._g1665 + _g1650._g1665 + "return " + getValue + ";\r\n" + whiteSpace + _g1650._g1665 + "}";
                    }

                    if (IsWritable)
                    {
                        fullText = fullText + "\r\n" + whiteSpace + _g1650._g1665 + "set\r\n" + whiteSpace + _g1650._g1665 + "{\r\n" + whiteSpace + _g1650._g1665 + _g1650._g1665 + setValue + ";\r\n" + whiteSpace + _g1650._g1665 + "}";
                    }
                }
                else
                {
                    if (IsFunction)
                        fullText = fullText + "\r\n" + whiteSpace + _g1650._g1665 + "return this." + CurrentMethodName + "(";
                    else
                        fullText = fullText + "\r\n" + whiteSpace + _g1650._g1665 + "this." + CurrentMethodName + "(";

                    // Only the first argumentCount parameters are forwarded, with ref or out kept,
                    // matching the overload the wrapper belongs to.
                    for (int h = 0; h < argumentCount; h++)
                    {
                        if (parameters[h].IsByRef)
                            fullText += "ref ";
                        else if (parameters[h].IsOut)
                            fullText += "out ";

                        fullText += parameters[h].Name;

                        if (h < argumentCount - 1)
                            fullText += ", ";
                    }

                    fullText += ");";
                }

                _g2820._g2018.ApplyMemberReplacements(ref fullText, false);

                fullText = fullText + "\r\n" + whiteSpace + "}";

                output.Append(fullText);
            }
        }

        // Once wrappers replace a default property, a readable header is turned from "this[...]"
        // into "Name(...)", and the split-into-methods flag is set, so _g1970 and the overload
        // writer treat it as a parameterized property.
        if (propertyWasRemoved)
        {
            if (IsReadable)
            {
                header = _g1575._g1610(header, "this", CurrentMethodName, false, true);

                int closeBracketIndex = header.LastIndexOf(']');
                int openBracketIndex = _g290.Copyright_LorriVik_g296(header, closeBracketIndex);

                header = _g558._g564(header, closeBracketIndex, ')');
                header = _g558._g564(header, openBracketIndex, '(');
            }

            _isDefaultProperty = false;
            Copyright_LorriVik_g1936 = true;
            _setAccessorLines.Clear();
        }
    }

    /// <summary>
    /// Return attribute line for functions and readable properties: "[return: " followed by the
    /// stored text without its first character; empty otherwise.
    /// </summary>
    public string _g1977
    {
        get
        {
            if (IsFunction || IsReadable)
            {
                if (_g1939.Length > 0)
                    return "[return: " + _g1939.Substring(1);
            }

            return "";
        }
    }

    /// <summary>
    /// Appends a marker comment after special headers so later passes can find them: a shared
    /// constructor, InitializeComponent in a form, Page_Init or OnInit in a web page, and an
    /// instance constructor. Each marker is built from a fixed prefix, a _g2139 flag and
    /// _g2744._g2018._g1085.
    /// </summary>
    public void _g1978(StringBuilder output)
    {
        if (IsShared)
        {
            if (CurrentMethodName.Length > 0 && CurrentMethodName == _g2744._g2018.Copyright_LorriVik_g1076())
            {
                string flag = "DorbevoTempFlag_" + _g2139.StaticConstructorFlag + _g2744._g2018._g1085;

                output.Append(" " + StatementText.LineComment + flag);
                return;
            }
        }
        else
        {
            if (TypeModel.Current.IsForm)
            {
                if (IsInitializeComponent)
                {
                    string flag = "DorbevoTempFlag_" + _g2139.InitializeComponentFlag + _g2744._g2018._g1085;

                    output.Append(" " + StatementText.LineComment + flag);
                }
            }
            else
            {
                var containingType = TypeModel.Current.ContainingType;

                if (containingType != null && containingType.IsWebPage)
                {
                    if (_g558.Copyright_LorriVik_g561(CurrentMethodName, "Page_Init") || _g558.Copyright_LorriVik_g561(CurrentMethodName, "OnInit"))
                    {
                        string flag = "DorbevoTempFlag_" + _g2139.PageInitFlag + _g2744._g2018._g1085;

                        output.Append(" " + StatementText.LineComment + flag);
                    }
                }
            }

            if (CurrentMethodName.Length > 0 && CurrentMethodName == _g2744._g2018.Copyright_LorriVik_g1076())
            {
                string flag = "DorbevoTempFlag_" + _g2139.InstanceConstructorFlag + _g2744._g2018._g1085;

                output.Append(" " + StatementText.LineComment + flag);
            }
        }
    }

    /// <summary>
    /// Ends a parameterized property: drops pending lines (and collected set lines when writable)
    /// and reports which rewrite was used: split into two methods, set only, or function only.
    /// </summary>
    public void _g1979()
    {
        _pendingLines.Clear();

        if (IsWritable)
        {
            _setAccessorLines.Clear();

            if (IsReadable)
            {
                Copyright_LorriVik_g886._g908(_g367.ParameterizedPropertyDivideIntoTwoMethods);
                return;
            }

            Copyright_LorriVik_g886._g908(_g367.ParameterizedPropertyRewrittenAsSet);
            return;
        }

        Copyright_LorriVik_g886._g908(_g367.ParameterizedPropertyRewrittenAsFunction);
    }

    /// <summary>
    /// Inserts "static". With no access keyword it goes right after the indentation; otherwise it
    /// goes after a leading public, private or internal. A header starting with any other word is
    /// left unchanged.
    /// </summary>
    private static void AddStaticModifier(ref string header, bool withoutAccess)
    {
        if (withoutAccess)
        {
            header = _g1575.Copyright_LorriVik_g1586(header) + "static " + header.TrimStart();
            return;
        }

        if (_g1575.Copyright_LorriVik_g1591(header, 0, "public", true, true))
        {
            header = _g1575._g1610(header, "public ", "public static ", false, true);
            return;
        }

        if (_g1575.Copyright_LorriVik_g1591(header, 0, "private", true, true))
        {
            header = _g1575._g1610(header, "private ", "private static ", false, true);
            return;
        }

        if (_g1575.Copyright_LorriVik_g1591(header, 0, "internal", true, true))
        {
            header = _g1575._g1610(header, "internal ", "internal static ", false, true);
        }
    }

    /// <summary>
    /// Removes the iterator modifier plus one following space when it is a modifier. It returns
    /// false without changing the header when the word is followed by something other than a space
    /// or by "(", lies after the first "(", or follows the type keyword.
    /// </summary>
    private static bool RemoveIteratorKeyword(ref string header)
    {
        int iteratorIndex = _g1575._g1617(header, "Iterator", 0, false);
        if (iteratorIndex > -1)
        {
            if (iteratorIndex + "Iterator".Length < header.Length && header[iteratorIndex + "Iterator".Length] != ' ')
                return false;

            int openParenthesesIndex = header.IndexOf('(');

            if (openParenthesesIndex > -1)
            {
                if (iteratorIndex > openParenthesesIndex)
                    return false;

                if (_g1575._g1630(header, iteratorIndex + "Iterator".Length) == '(')
                    return false;
            }

            if (iteratorIndex > 0 && _g1575._g1592(header, iteratorIndex - 1, _g1687._g1690, true, true))  // here it names a type, not the modifier
            {
                return false;
            }

            header = header.Remove(iteratorIndex, "Iterator".Length + " ".Length);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Finishes a constructor header. A leading base, this or MyClass constructor call is moved
    /// into a ": base(...)" or ": this(...)" initializer, joining continuation lines until the
    /// parentheses balance and marking them "ignore". Without one, a structure instance constructor
    /// chains to this(). Trailing and pending comments, the opening brace and InitializeComponent
    /// calls follow.
    /// </summary>
    public void _g1982(ref string line, Copyright_LorriVik_g2281 context, List<string> lines, int index, StringBuilder output, ref string pendingComment, out bool handled)
    {
        handled = false;
        InConstructorHeader = false;

        if (_g3068.IsConstructorChainCall(line, out int baseIndex, out int thisIndex, out int myClassIndex))
        {
            string callStatement;

            if (baseIndex > -1)
                callStatement = _g1575._g1608(line.Trim(), "base.New", "base", false, false);
            else if (thisIndex > -1)
                callStatement = _g1575._g1608(line.Trim(), "this.New", "this", false, false);
            else if (myClassIndex > -1)
                callStatement = _g1575._g1608(line.Trim(), "MyClass.New", "this", false, false);
            else
                callStatement = "";

            if (!callStatement.EndsWith(')'))
            {
                callStatement += "()";
            }

            bool spansLines = false;

            // Unbalanced parentheses mean the call continues on later lines; each joined line is
            // replaced with "ignore" so it is not converted again.
            int openIndex = callStatement.IndexOf('(');
            if (_g290._g295(callStatement, openIndex) == -1)
            {
                spansLines = true;
                for (int i = index + 1; i < lines.Count; i++)
                {
                    string trimmed = lines[i].TrimEnd();

                    callStatement = callStatement + "\r\n" + trimmed;
                    lines[i] = "ignore";

                    if (_g290._g295(callStatement, openIndex) > -1)
                    {
                        break;
                    }
                }
            }

            // Calls with arguments go through the main statement conversion, with the trailing
            // semicolon removed because the call becomes an initializer.
            if (!_g558._g567(callStatement, "()"))
            {
                if (spansLines)
                    callStatement = _g1575.Copyright_LorriVik_g1586(line) + callStatement;

                callStatement = MainPass._g2279(callStatement, context.Settings, context, spansLines);
                callStatement = callStatement.Trim().TrimEnd(';');
            }

            // A call converted into "this[...]" indexer form is turned back into call parentheses.
            if (callStatement.IndexOf('[') > -1 && _g1575.Copyright_LorriVik_g1591(callStatement, 0, "this[", true, true))  // indexer
            {
                int bracketIndex = callStatement.IndexOf('[');
                int closingBracketIndex = _g290._g295(callStatement, bracketIndex);

                callStatement = _g558._g564(callStatement, bracketIndex, '(');
                callStatement = _g558._g564(callStatement, closingBracketIndex, ')');
            }

            // When the previous line is a conditional-compilation directive, the initializer goes
            // on its own line so it stays inside that region.
            if (index > 0 && _g1575.Copyright_LorriVik_g1591(lines[index - 1], 0, '#', true))  // conditional compilation
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + " : " + callStatement);
            }
            else
            {
                output.Append(" : " + callStatement);
            }

            if (context.TrailingComment.Length > 0)
                output.Append(" //" + context.TrailingComment);

            if (pendingComment.Length > 0)
            {
                output.Append(" //" + pendingComment);
                pendingComment = "";
            }

            var nextIndex = _g1208._g1263(lines, index + 1);

            // A directive on the next statement leaves the header open (InConstructorHeader stays
            // true), so the brace is written later instead of here.
            if (nextIndex > -1 && _g1575.Copyright_LorriVik_g1591(lines[nextIndex], 0, '#', true))
            {
                InConstructorHeader = true;
            }
            else
            {
                output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "{");
            }

            output.Append(context.FollowingText);

            line = "ignore";  // the statement has been moved into the constructor header

            handled = true;
        }
        else
        {
            if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType && !IsShared)
                output.Append(" : this()");

            if (context.TrailingComment.Length > 0)
                output.Append(" //" + context.TrailingComment);

            if (pendingComment.Length > 0)
            {
                output.Append(" //" + pendingComment);
                pendingComment = "";
            }

            output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "{");
            output.Append(context.FollowingText);
        }

        if (!IsShared)
        {
            var containingType = TypeModel.Current.ContainingType;

            // Constructors that chain to this() skip the InitializeComponent call, since the
            // called constructor is responsible for it.
            if (thisIndex == -1 && containingType != null && containingType.HasInitializeComponent)
                AppendInitializeComponentCall(output, Indentation);
        }
    }

    /// <summary>
    /// Appends a call to _g1650._g1670 one indent level inside the given indentation.
    /// </summary>
    private void AppendInitializeComponentCall(StringBuilder output, string indent)
    {
        output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1670 + "();");
    }

    /// <summary>
    /// Closes a constructor header that has no chain call: trailing comment, opening brace,
    /// following text, then the InitializeComponent call for instance constructors of types that
    /// have one.
    /// </summary>
    public void _g1984(Copyright_LorriVik_g2281 context, StringBuilder output)
    {
        InConstructorHeader = false;

        if (context.TrailingComment.Length > 0)
            output.Append(" " + StatementText.LineComment + context.TrailingComment);

        output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "{");
        output.Append(context.FollowingText);

        if (!IsShared)
        {
            var containingType = TypeModel.Current.ContainingType;

            if (containingType != null && containingType.HasInitializeComponent)
                AppendInitializeComponentCall(output, Indentation);
        }
    }

    /// <summary>
    /// Returns the "(Of ...)" span of a type name including its parentheses, e.g. "List(Of String)"
    /// gives "(Of String)". It returns "" when the first "(" is at position 0 or missing, when
    /// there is no "(Of", or when the span is not closed.
    /// </summary>
    private static string GetGenericArguments(string typeName)
    {
        if (typeName.IndexOf('(') > 0)
        {
            var ofIndex = _g1575._g1614(typeName, "(Of", 0, true);

            if (ofIndex > -1)
            {
                var closeIndex = _g290._g295(typeName, ofIndex);

                if (closeIndex > -1)
                {
                    // includes the opening and closing parentheses
                    return typeName.Substring(ofIndex, 1 + closeIndex - ofIndex);
                }
            }
        }

        return "";
    }
}
