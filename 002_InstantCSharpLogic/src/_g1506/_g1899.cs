using System;
using System.Collections.Generic;
using System.Text;

internal sealed class MethodHeaderConverter
{
    private string _tempReturnName = "";
    private string _access = "";
    private string _setAccessorAccess = "";
    private string _vbReturnType = "";
    private string _returnArraySuffix = "";
    private string _genericArguments = "";
    private string _parameterText = "";
    private int _getAccessorIndent;
    private int _setAccessorIndent;
    private bool _isNotOverridable;
    private bool _isOverrides;
    private bool _isInterfaceMember;
    private bool _isMustOverride;
    private bool _isOverridable;
    private bool _isDefaultProperty;
    private bool _isNullableReturn;
    private List<string> _implementedMembers = null;
    private int _indentLength;
    private int _parameterCount;
    private bool _hasNoBody;
    private bool _isIterator;
    private ReturnTypeInfo _returnTypeInfo = null;
    private List<string> _setAccessorLines = new List<string>();
    private List<string> _pendingLines = new List<string>();
    private List<string> _staticLocals = new List<string>();
    private bool _isAsync;

    public string CurrentMethodName { get; private set; } = "";
    public string Indentation { get; private set; } = "";
    public string TempReturnDeclaration { get; private set; } = "";
    public List<CatchVariable> CatchVariables { get; private set; } = new List<CatchVariable>();
    public List<ForEachVariable> ForEachVariables { get; private set; } = new List<ForEachVariable>();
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
    public bool IsSplitIntoMethods { get; private set; }
    public bool IsConstructor { get; private set; }
    public bool HasOptionalParameters { get; private set; }
    public string ReturnAttribute { get; private set; } = "";
    public bool IsInitializeComponent { get; private set; }
    public bool HasRefParameters { get; private set; }
    public bool InConstructorHeader { get; private set; }
    public bool InGetAccessor { get; private set; }
    public bool InSetAccessor { get; private set; }

    public MethodHeaderConverter Clone
    {
        get
        {
            var copy = (MethodHeaderConverter)this.MemberwiseClone();
            copy._implementedMembers = CollectionCloner.Clone(_implementedMembers, null);
            copy.CatchVariables = CollectionCloner.Clone(CatchVariables, c => c.Clone);
            copy.ForEachVariables = CollectionCloner.Clone(ForEachVariables, c => c.Clone);
            copy._staticLocals = CollectionCloner.Clone(_staticLocals, null);
            copy._setAccessorLines = CollectionCloner.Clone(_setAccessorLines, null);
            copy._pendingLines = CollectionCloner.Clone(_pendingLines, null);
            return copy;
        }
    }

    private void Initialize(string header, string access, bool inInterface, bool isConstructor, bool excludeStatic, bool inModule)
    {
        IsFunction = HeaderAnalysis.IsFunctionHeader(header);
        IsProperty = (!IsFunction && HeaderAnalysis.IsPropertyHeader(header));
        IsOperator = (!IsFunction && !IsProperty && HeaderAnalysis.IsOperatorHeader(header));
        _isDefaultProperty = (IsProperty && HeaderAnalysis.IsDefaultProperty(header));
        InConstructorHeader = isConstructor;
        IsConstructor = isConstructor;

        Indentation = TextSearch.GetIndentation(header);
        _indentLength = Indentation.Length;

        _access = access;
        _isInterfaceMember = inInterface;

        if (!InConstructorHeader)
            CurrentMethodName = HeaderAnalysis.GetMethodName(CurrentStatement.Text);

        if (!_isInterfaceMember && !InConstructorHeader)
        {
            var mustOverrideIndex = TextSearch.IndexOfWord(header, VbKeywords.MustOverride + " ", 0, true);
            _isMustOverride = (mustOverrideIndex > -1 && !Brackets.IsInside(header, mustOverrideIndex, BracketKind.Round));

            var overridesIndex = TextSearch.IndexOfWord(header, VbKeywords.Overrides + " ", 0, true);
            _isOverrides = (overridesIndex > -1 && !Brackets.IsInside(header, overridesIndex, BracketKind.Round));

            if (!_isMustOverride)
            {
                var notOverridableIndex = TextSearch.IndexOfWord(header, VbKeywords.NotOverridable + " ", 0, true);
                _isNotOverridable = (notOverridableIndex > -1 && !Brackets.IsInside(header, notOverridableIndex, BracketKind.Round));
            }
            if (!_isNotOverridable)
            {
                var overridableIndex = TextSearch.IndexOfWord(header, VbKeywords.Overridable + " ", 0, true);
                _isOverridable = (overridableIndex > -1 && !Brackets.IsInside(header, overridableIndex, BracketKind.Round));
            }
        }

        var sharedIndex = TextSearch.IndexOfWord(header, VbKeywords.Shared + " ", 0, true);
        IsShared = (sharedIndex > -1 && !Brackets.IsInside(header, sharedIndex, BracketKind.Round));
        if (!IsShared)
        {
            if (inModule && !inInterface && !excludeStatic)
            {
                IsShared = true;
            }
        }
    }

    private void CopyStateTo(MethodHeaderConverter target, string parameterText)
    {
        target.IsSplitIntoMethods = IsSplitIntoMethods;
        target._isDefaultProperty = _isDefaultProperty;
        target.CurrentMethodName = CurrentMethodName;
        target._parameterText = parameterText;
        target._parameterCount = (parameterText.Length == 0) ? 0 : TextSearch.SplitList(parameterText, ',', false).Count;
        target.IsReadable = IsReadable;
        target.IsWritable = IsWritable;
        target.IsFunction = IsFunction;
        target._isMustOverride = _isMustOverride;
        target._isOverrides = _isOverrides;
        target._implementedMembers = _implementedMembers;
    }

    public void BeginSetAccessor(int indent, string access, string valueName)
    {
        InSetAccessor = true;
        _setAccessorIndent = indent;
        _setAccessorAccess = access;
        SetValueName = valueName;
    }

    public void BeginGetAccessor(int indent)
    {
        InGetAccessor = true;
        _getAccessorIndent = indent;
    }

    public void EndFunction(StatementContext context, string line, StringBuilder output, out bool returnAdded)
    {
        AppendFinalReturn(context, TextSearch.GetIndentation(line), output, out returnAdded);
    }

    public void EndGetAccessor(StatementContext context, string line, StringBuilder output, out bool returnAdded)
    {
        AppendFinalReturn(context, TextSearch.GetIndentation(line), output, out returnAdded);  // must call before leaving the Get accessor

        InGetAccessor = false;
    }

    public void EndSetAccessor()
    {
        InSetAccessor = false;
    }

    private void AppendFinalReturn(StatementContext context, string indent, StringBuilder output, out bool returnAdded)
    {
        returnAdded = false;

        if (_tempReturnName.Length > 0)
        {
            if (!TextSearch.StartsWithAt(OriginalLine.Text, 0, "return", true, true))
            {
                output.Append("\r\n" + indent + CodeWriter.Indent + "return " + _tempReturnName + ";");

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
                ConversionNotes.AppendTo(output, NoteKind.InsertedReturnStatement);

                output.Append("\r\n" + indent + CodeWriter.Indent + "return " + DefaultReturnValue + ";");
                returnAdded = true;
                context.Block.NeedsReturn = false;  // the return statement has already been added
            }
        }
    }

    public void DeclareTempReturnVariable(List<string> lines, int headerIndex, ref int insertIndex)
    {
        _tempReturnName = "";
        TempReturnDeclaration = "";

        if (HeaderAnalysis.IsNameAssignedInBody(lines, CurrentMethodName, headerIndex + 1, IsProperty))
        {
            _tempReturnName = "temp" + CurrentMethodName.TrimStart('@');
            TempReturnDeclaration = BuildTempDeclaration(_tempReturnName);

            if (!IsProperty)
            {
                insertIndex += 1;
                lines.Insert(insertIndex, TempReturnDeclaration);
            }
        }
    }

    private string BuildTempDeclaration(string name)
    {
        string defaultValue = DefaultReturnValue;

        string withValue;

        if (defaultValue.Length > 0)
            withValue = " = " + defaultValue;
        else
            withValue = "";

        return Indentation + CodeWriter.Indent + "Dim " + name + " " + VbKeywords.As + " " + _vbReturnType + _genericArguments + _returnArraySuffix + withValue;
    }

    private string DefaultReturnValue
    {
        get
        {
            if (_isNullableReturn)
                return "null";

            if (_returnTypeInfo.Kind != DataKind.Unknown)
                return DefaultValues.Get(_returnTypeInfo.Kind);

            return DefaultValues.Get(ReturnType, ReturnTypeArguments, true);
        }
    }

    public void AddEmptyParentheses(ref string header, bool keepStatement)
    {
        if (_isDefaultProperty || IsProperty)
            return;

        var asIndex = TextSearch.IndexOfText(header, " " + VbKeywords.As + " ", 0, true);

        if (header.IndexOf('(') == -1 || (asIndex > -1 && asIndex < header.IndexOf('(')))
        {
            if (asIndex > -1)
            {
                header = header.Insert(asIndex, "()");

                if (!keepStatement)
                    CurrentStatement.Text = CurrentStatement.Text.Insert(asIndex, "()");
            }
            else
            {
                int handlesIndex = TextSearch.IndexOfWord(header, " " + VbKeywords.Handles, 0, true);

                if (handlesIndex > -1)
                {
                    header = header.Insert(handlesIndex, "() ");
                }
                else
                {
                    int implementsIndex = TextSearch.IndexOfWord(header, " " + VbKeywords.Implements, 0, true);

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
                    CurrentStatement.Text = header;
            }
        }
    }

    public void ResolveConstructorName(ref string header, out bool isUnnamed)
    {
        var typeName = TypeContext.Current.GetTypeName();

        if (typeName.Length == 0)
        {
            header = TextSearch.ReplaceText(header, " void new", " " + CodeWriter.UnknownTypeName, false, true);

            ConversionNotes.Add(NoteKind.ConstructorButNoType);

            CurrentMethodName = "";
            isUnnamed = true;
        }
        else
        {
            isUnnamed = false;
            CurrentMethodName = typeName;
            header = TextSearch.ReplaceText(header, " void new", " " + CurrentMethodName, false, true);
        }
    }

    public void ExtractImplements(ref string header, out bool hasImplements)
    {
        hasImplements = false;

        _implementedMembers = null;
        var implementsIndex = TextSearch.IndexOfWord(header, VbKeywords.Implements + " ", 0, true);

        if (implementsIndex > -1)
        {
            hasImplements = true;

            var members = TextSearch.SplitList(header.Substring(implementsIndex + VbKeywords.Implements.Length), ',', false);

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

                    int ofIndex = TextSearch.IndexOfText(_implementedMembers[i], "(Of ", 0, true);

                    if (ofIndex > -1)
                    {
                        int closeIndex = Brackets.FindClosing(_implementedMembers[i], ofIndex);

                        if (closeIndex > -1)
                        {
                            string typeArguments = _implementedMembers[i].Substring(ofIndex, 1 + closeIndex - ofIndex);  // includes both opening and closing parentheses

                            string convertedArguments = GenericTypes.ConvertTypeArguments(typeArguments);

                            _implementedMembers[i] = StringOps.ReplaceAt(_implementedMembers[i], ofIndex, typeArguments.Length, convertedArguments);

                            dotIndex = _implementedMembers[i].LastIndexOf('.');  // because of the replace operation above, this variable must be updated

                            interfaceName = _implementedMembers[i].Substring(0, ofIndex).TrimEnd();
                            typeArgumentCount = GenericTypes.CountTypeArguments(convertedArguments);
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

                if (TextSearch.IndexOfWord(header, VbKeywords.Property, 0, true) > -1 && TextSearch.IndexOfWord(header, VbKeywords.Default, 0, true) == -1)
                {
                    var interfaceMembers = InterfaceLookup.GetMembers(interfaceName, typeArgumentCount);

                    if (interfaceMembers != null)
                    {
                        var memberName = _implementedMembers[i].Substring(dotIndex + 1);  // just the name (without the interface name)

                        foreach (var member in interfaceMembers)
                        {
                            if (member.IsDefault(memberName))
                            {
                                header = TextSearch.ReplaceWord(header, VbKeywords.Property, VbKeywords.Default + " " + VbKeywords.Property, false, true);
                                implementsIndex = TextSearch.IndexOfWord(header, VbKeywords.Implements + " ", 0, true);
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

                        if (!containingType.HasMember(memberName) && TryFindBaseDeclaringType(interfaceName, typeArgumentCount, memberName, out declaringType))
                            _implementedMembers[i] = declaringType + "." + memberName;
                    }
                }
            }

            header = header.Substring(0, implementsIndex).TrimEnd(' ');
        }
    }

    private bool TryFindBaseDeclaringType(string typeName, int typeArgumentCount, string memberName, out string declaringType)
    {
        declaringType = "";

        var baseTypes = TypeModel.Current.GetBaseTypes(typeName, typeArgumentCount);

        if (baseTypes != null && TypeModel.Current.ContainingType != null)
        {
            foreach (BaseTypeRef baseType in baseTypes)
            {
                if (AppCore.CancelRequested)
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

    public void ReplaceMethodNameAssignment(ref string line, List<string> lines, int index, int depth)
    {
        if (!IsFunction && !IsOperator && !InGetAccessor || CurrentMethodName.Length == 0)
            return;

        var name = CurrentMethodName;

        if (line.Length < name.Length)
            return;

        if (Keywords.IsReserved(name))
        {
            if (TextSearch.IndexOfWord(line, "from", 0, false) > -1 || TextSearch.IndexOfWord(line, "aggregate", 0, false) > -1)
                return;
        }

        var nameIndex = TextSearch.IndexOfWord(line, name, 0, false);

        if (nameIndex > -1)
        {
            if (line.IndexOf('=') > -1)
            {
                int nextIndex = StatementNavigator.NextStatementIndex(lines, index + 1, true);

                if (nextIndex == -1)
                {
                    line = TextSearch.ReplaceWord(line, name, _tempReturnName, true, false);
                    return;
                }

                if (nameIndex > 0 && WordReader.GetWordBefore(line, nameIndex - 1) == "new")
                    return;

                var nextStatement = lines[nextIndex].Trim();

                if (BlockTracker.IsBlockEnd(nextStatement, (depth > 0)) || TextSearch.StartsWithAt(nextStatement, 0, VbKeywords.EndGet, false, true))
                {
                    TryConvertAssignmentToReturn(ref line, name);
                }
                else if (TextSearch.StartsWithAt(nextStatement, 0, VbKeywords.ExitFunction, false, true) || TextSearch.StartsWithAt(nextStatement, 0, VbKeywords.ExitProperty, false, true) || TextSearch.StartsWithAt(nextStatement, 0, "return " + name, false, true))
                {
                    if (TryConvertAssignmentToReturn(ref line, name))
                    {
                        lines[nextIndex] = "ignore";  // ignore the next exit statement
                    }
                }
            }

            if (_tempReturnName.Length > 0)
            {
                line = TextSearch.ReplaceWord(line, name, _tempReturnName, true, false);

                if (line.IndexOf('(') > -1)
                {
                    var leadingText = line.Substring(0, nameIndex).Trim();

                    if (leadingText != VbKeywords.ReDim && leadingText != VbKeywords.ReDimPreserve)
                        line = TextSearch.ReplaceText(line, _tempReturnName + "(", name + "(", true, false);
                }
            }
        }
    }

    private bool TryConvertAssignmentToReturn(ref string line, string name)
    {
        if (line.IndexOf('=') > -1)
        {
            StatementNavigator.TrimToStatement(ref line, name);

            if (TextSearch.StartsWithAt(line, 0, name + " = ", true, true))
            {
                line = line.Replace(name + " = ", "return ");

                return true;
            }
        }

        return false;
    }

    public void DeclareCatchVariable(ref string line, string name)
    {
        string typeName;
        string newName;
        string declaration;

        if (TypeModel.Current.TryGetCatchVariable(name, out typeName, out newName, out declaration))
        {
            var variable = new CatchVariable(name, typeName, newName, declaration);

            line = StatementText.Normalize(CurrentStatement.Text.TrimEnd(';').Replace("::", "."));

            ConversionNotes.Add(NoteKind.ExceptionVariablesOnlyDeclaredInCatch);

            CatchVariables.Add(variable);
            return;
        }
    }

    public void DeclareForEachVariable(ref string line, string name, List<string> lines, int index, string indent, out bool redeclared)
    {
        redeclared = false;

        var firstWord = WordReader.GetWordAt(line.Trim(), 0);
        var angleText = "";
        bool declaredOutside;

        if (TextSearch.NextNonBlankChar(line.TrimStart(), firstWord.Length) == '<')
        {
            var openIndex = line.IndexOf('<');
            var closeIndex = Brackets.FindClosingAngle(line, openIndex);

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
                if (ForEachVariables[i].Matches(name))  // could be more than one variable with the same name in the same method
                {
                    ForEachVariables.RemoveAt(i);
                    break;
                }
            }

            declaredOutside = false;

            line = StatementText.Normalize(CurrentStatement.Text.TrimEnd(';').Replace("::", "."));

            ConversionNotes.Add(NoteKind.ForEachVariablesOnlyDeclaredInHeader);

            redeclared = true;
        }

        var variable = new ForEachVariable(name, firstWord, angleText, indent, declaredOutside);

        ForEachVariables.Add(variable);
    }

    private bool IsVariableReferencedLater(List<string> lines, string name, int index)
    {
        var checking = true;
        int loopDepth = 0;
        int shadowingDepth = 0;
        Stack<string> blocks = null;

        for (int i = index + 1; i < lines.Count; i++)
        {
            string statement = lines[i].Trim();

            if (statement.Length == 0 || StringOps.StartsWith(statement, StatementText.VbComment))
                continue;

            string label;

            StatementText.StripLabel(ref statement, out label);

            if (BlockTracker.IsBlockEnd(statement, blocks != null))
                return false;

            bool isNext;
            BlockTracker.TrackNesting(statement, ref blocks, out isNext);

            if (BlockTracker.IsMethodEnd(statement))
                return false;

            if (TextSearch.StartsWithAt(statement, 0, VbKeywords.ForEach, false, true))
            {
                loopDepth += 1;
                shadowingDepth = loopDepth;

                if (StringOps.EqualsIgnoreCase(LoopParser.GetLoopVariable(statement), name))
                    checking = false;
            }
            else if (TextSearch.StartsWithAt(statement, 0, VbKeywords.For, false, true))
            {
                loopDepth += 1;
            }
            else if (loopDepth > 0 && TextSearch.StartsWithAt(statement, 0, VbKeywords.Next, false, true))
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
                if (TextSearch.StartsWithAt(statement, 0, "Dim " + name + " ", false, false))
                    return false;  // another variable shadowing it

                if (checking && TextSearch.IndexOfText(statement, name, 0, false) > -1)
                    return true;
            }
        }

        return false;
    }

    public void ConvertReturnStatement(ref string line)
    {
        if (IsFunction || InGetAccessor)
        {
            if (StringOps.EqualsIgnoreCase(line.Trim(), "return " + CurrentMethodName))
            {
                line = TextSearch.GetIndentation(line) + "return " + DefaultReturnValue + ";";
                return;
            }
        }

        if (IsFunction || IsProperty || IsOperator)
        {
            var returnIndex = StringOps.FindWord(line, "return");

            if (returnIndex > -1 && _returnTypeInfo != null)
            {
                string expression = line.Substring(returnIndex + "return".Length).Trim();

                if (_returnTypeInfo.TryRewriteDefault(ref expression, false))
                {
                    line = TextSearch.GetIndentation(line) + "return " + expression;
                }
            }
        }
    }

    public void AddStaticLocal(string name)
    {
        _staticLocals.Add(name);
    }

    public void RenameStaticLocals(ref string line)
    {
        if (_staticLocals.Count > 0 && CurrentMethodName.Length > 0)
        {
            for (int i = 0; i < _staticLocals.Count; i++)
                line = TextSearch.ReplaceWord(line, _staticLocals[i], CurrentMethodName + "_" + _staticLocals[i], true, true);
        }
    }

    public void CollectAccessorLine(ref string line, out bool consumed)
    {
        consumed = false;
        string statement = line.TrimStart();

        if (!TextSearch.StartsWithAt(statement, 0, StatementText.LineComment, true, true))
        {
            string label;
            StatementText.StripLabel(ref statement, out label);
        }

        if (InSetAccessor && statement != VbKeywords.EndSet)
        {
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
        else if (InGetAccessor && statement != VbKeywords.EndGet)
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
        else if (!InSetAccessor && !HeaderAnalysis.IsGetAccessorHeader(statement) && !InGetAccessor && !HeaderAnalysis.IsSetAccessorHeader(statement) && statement != VbKeywords.EndProperty)
        {
            if (line.Length > 0 || _pendingLines.Count > 0)
            {
                _pendingLines.Add(line);
            }

            consumed = true;
        }
    }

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

    public void InsertSetMethod(string header, List<string> lines, ref int index, bool declarationOnly)
    {
        if (IsSplitIntoMethods)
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
                        modifiers = access + " " + VbKeywords.Shared + " ";
                    else
                        modifiers = access + " ";
                }
                else if (IsShared)
                    modifiers = VbKeywords.Shared + " ";
                else
                    modifiers = "";

                if (_isOverridable)
                    modifiers += VbKeywords.Overridable + " ";

                if (_isNotOverridable)
                    modifiers += VbKeywords.NotOverridable + " ";

                if (_isOverrides)
                    modifiers += VbKeywords.Overrides + " ";

                if (_isMustOverride)
                    modifiers += VbKeywords.MustOverride + " ";

                string parameters = _parameterText;

                parameters = TextSearch.ReplaceWord(parameters, VbKeywords.Optional + " ", "", true, true);

                int equalsIndex;
                string indent;
                string setHeader;

                while ((equalsIndex = parameters.IndexOf('=')) > -1)
                {
                    if (AppCore.CancelRequested)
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

                indent = TextSearch.GetIndentation(header);

                setHeader = indent + modifiers + VbKeywords.Sub + " set_" + CurrentMethodName.TrimStart('@') + "(" + parameters + ", ByVal " + valueName + " " + VbKeywords.As + " " + _vbReturnType + _genericArguments + _returnArraySuffix + ")";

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
                    lines.Insert(index, indent + VbKeywords.EndSub);
                }
            }
        }
    }

    public void AppendOptionalParameterOverloads(string header, StringBuilder output, string indent, bool hasImplements, string separator)
    {
        var method = TypeModel.Current.ContainingMethod;

        if (method == null)
            return;

        ConversionNotes.Add(NoteKind.OverloadedMethodsCreated);

        int openIndex;

        if (method.IsDefaultProperty)
            openIndex = header.IndexOf('[');
        else
            openIndex = header.IndexOf('(');

        var parameters = TextSearch.SplitList(Brackets.GetContents(header, openIndex), ',', false);
        var prefix = header.Substring(0, openIndex);
        var overrideIndex = TextSearch.IndexOfWord(prefix, "override", 0, true);

        if (overrideIndex > -1)
        {
            var baseTypeName = TypeContext.Current.BaseTypeName;

            if (baseTypeName.Length > 0)
            {
                if (TypeModel.Current.IsKnownType(baseTypeName, TypeContext.Current.Imports))
                {
                    var baseMembers = TypeModel.Current.GetBaseMembers(baseTypeName);

                    if (baseMembers != null)
                    {
                        foreach (var baseMember in baseMembers)
                        {
                            if (baseMember.ParameterSymbols.Count > 0 && baseMember.Signature.Name == CurrentMethodName && baseMember.Signature.ParameterCount == _parameterCount)
                            {
                                for (int k = baseMember.ParameterSymbols.Count - 1; k >= 0; k--)
                                {
                                    if (!TypeModel.Current.IsOptionalParameter(baseMember.ParameterSymbols[k]))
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

        int optionalCount = method.Signature.ParameterCount - method.Signature.RequiredParameterCount;

        for (int omitted = 1; omitted <= optionalCount; omitted++)
        {
            CodeWriter.TickProgress();

            if (separator.Length > 0)
                output.Append(separator);

            var parameterList = "";  // the parameters of the new overload
            var arguments = "";  // the arguments passed to the method being called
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
                    string tempName = CodeWriter.NewTempName;

                    if (!_isInterfaceMember && !_isMustOverride)
                    {
                        defaultDeclarations = defaultDeclarations + "\r\n" + indent + CodeWriter.Indent + method.Parameters[i].TypeName + method.Parameters[i].TypeSuffix + method.Parameters[i].Dimensions + " " + tempName + " = " + method.Parameters[i].DefaultValue + ";";
                        TempNames.Resolve(ref defaultDeclarations);
                        NameMapping.Apply(ref defaultDeclarations);
                    }

                    arguments = arguments + "ref " + tempName;
                }
                else
                {
                    arguments += method.Parameters[i].DefaultValue;
                }
            }

            if (!IsSplitIntoMethods || IsReadable)
            {
                string overloadHeader;

                if (method.IsDefaultProperty)
                    overloadHeader = prefix + "[" + parameterList + "]";
                else
                    overloadHeader = prefix + "(" + parameterList + ")";

                TempNames.Resolve(ref overloadHeader);

                if (hasImplements)
                {
                    var wrapper = new MethodHeaderConverter();
                    CopyStateTo(wrapper, parameterList);
                    wrapper.AppendImplementationWrappers(ref overloadHeader, output, keptCount, method.Parameters);
                }

                NameMapping.Apply(ref overloadHeader);

                if (_isInterfaceMember || _isMustOverride)
                    output.Append("\r\n" + overloadHeader + ";");
                else
                {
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
                            NameMapping.Apply(ref defaultDeclarations);
                            output.Append(defaultDeclarations);
                        }

                        if (method.IsDefaultProperty)
                        {
                            output.Append("\r\n" + indent + CodeWriter.Indent + "get");
                            output.Append("\r\n" + indent + CodeWriter.Indent + "{");
                        }

                        string call;

                        if (StringOps.FindWord(header, " void ", 0) > -1)
                            call = CurrentMethodName + "(" + arguments + ");";
                        else if (method.IsDefaultProperty)
                            call = "return this[" + arguments + "];";
                        else
                            call = "return " + CurrentMethodName + "(" + arguments + ");";

                        TempNames.Resolve(ref call);

                        if (method.IsDefaultProperty)
                            output.Append("\r\n" + indent + CodeWriter.Indent + CodeWriter.Indent + call);
                        else
                            output.Append("\r\n" + indent + CodeWriter.Indent + call);

                        if (method.IsDefaultProperty)
                            output.Append("\r\n" + indent + CodeWriter.Indent + "}");
                    }

                    output.Append("\r\n" + indent + "}\r\n");
                }
            }

            if (IsSplitIntoMethods && IsWritable)  // writable property
            {
                string valueName;

                if (SetValueName.Length > 0)
                    valueName = SetValueName;
                else
                    valueName = "value";

                string setHeader = prefix + "(" + parameterList + (parameterList.Length == 0 ? "" : ", ") + ReturnType + " " + valueName + ")";
                setHeader = TextSearch.ReplaceWord(setHeader, ReturnType, "void", false, false);
                setHeader = TextSearch.ReplaceWord(setHeader, CurrentMethodName, "set_" + CurrentMethodName.TrimStart('@'), false, false);

                arguments = arguments + ", " + valueName;

                if (hasImplements)
                {
                    var wrapper = new MethodHeaderConverter();
                    CopyStateTo(wrapper, parameterList);
                    wrapper.AppendImplementationWrappers(ref setHeader, output, keptCount, method.Parameters);
                }

                NameMapping.Apply(ref setHeader);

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
                        NameMapping.Apply(ref defaultDeclarations);
                        output.Append(defaultDeclarations);
                    }

                    var setCall = "set_" + CurrentMethodName.TrimStart('@') + "(" + arguments + ");";
                    output.Append("\r\n" + indent + CodeWriter.Indent + setCall);

                    output.Append("\r\n" + indent + "}\r\n");
                }
            }
        }
    }

    public void ConvertExitStatement(ref string line, StatementContext context)
    {
        if (IsFunction || IsOperator || InGetAccessor)
        {
            if (LambdaContext.Active.Count == 0)
            {
                if (_isIterator)
                {
                    line = TextSearch.GetIndentation(line) + "yield break";
                    return;
                }

                if (_tempReturnName.Length > 0)
                {
                    if (!TextSearch.StartsWithAt(OriginalLine.Text, 0, "return", true, true))
                    {
                        line = TextSearch.GetIndentation(line) + "return " + _tempReturnName;
                        return;
                    }

                    line = TextSearch.GetIndentation(line) + "return";
                    return;
                }

                if (_isAsync)
                {
                    line = TextSearch.GetIndentation(line) + "return";
                    return;
                }

                line = TextSearch.GetIndentation(line) + "return " + DefaultReturnValue;

                if (context.HasBlock)
                {
                    context.Block.NeedsReturn = false;  // the return statement has already been added
                    return;
                }
            }
            else
            {
                line = TextSearch.GetIndentation(line) + "return";
                return;
            }
        }
        else
        {
            line = TextSearch.GetIndentation(line) + "return";
        }
    }

    private void ConvertOperatorHeader(ref string header, StringBuilder output, AttributeNamer attributes)
    {
        var operatorName = HeaderAnalysis.GetMethodName(header);

        if (StringOps.EqualsIgnoreCase(operatorName, VbKeywords.CType))
        {
            header = TextSearch.ReplaceWord(header, VbKeywords.Narrowing, "explicit", false, true);
            header = TextSearch.ReplaceWord(header, VbKeywords.Widening, "implicit", false, true);
            header = TextSearch.ReplaceWord(header, VbKeywords.Operator + " " + VbKeywords.CType, "operator " + ReturnType + ReturnTypeArguments + NullableSuffix, false, true);
            return;
        }

        header = TextSearch.ReplaceWord(header, VbKeywords.Operator, ReturnType + ReturnTypeArguments + NullableSuffix + " operator", false, true);

        if (StringOps.FindWord(header, "operator ^") > -1)
        {
            ConversionNotes.Add(NoteKind.NoEquivalentToOverloadingExponentiationOperator);

            return;
        }

        if (StringOps.EqualsIgnoreCase(operatorName, "Like"))
        {
            ConversionNotes.Add(NoteKind.NoEquivalentToOverloadingLikeOperator);

            return;
        }

        if (StringOps.FindWord(header, "operator \\") > -1)
        {
            ConversionNotes.Add(NoteKind.NoEquivalentToOverloadingIntegerDivision);

            return;
        }

        if (StringOps.EqualsIgnoreCase(operatorName, "IsTrue"))
            header = TextSearch.ReplaceWord(header, "operator IsTrue", "operator true", false, true);
        else if (StringOps.EqualsIgnoreCase(operatorName, "IsFalse"))
            header = TextSearch.ReplaceWord(header, "operator IsFalse", "operator false", false, true);

        header = TextSearch.ReplaceText(header, " <>", " !=", false, true);
        header = TextSearch.ReplaceText(header, "<>", " !=", false, true);
        header = TextSearch.ReplaceText(header, " ><", " !=", false, true);
        header = TextSearch.ReplaceText(header, "><", " !=", false, true);

        header = TextSearch.ReplaceText(header, "Not", "!", false, true);
        header = TextSearch.ReplaceText(header, "Or", "|", false, true);
        header = TextSearch.ReplaceText(header, "OrElse", "||", false, true);
        header = TextSearch.ReplaceText(header, "And", "&", false, true);
        header = TextSearch.ReplaceText(header, "AndAlso", "&&", false, true);
        header = TextSearch.ReplaceText(header, "Xor", "^", false, true);

        if (StringOps.FindWord(header, "operator +") > -1 && output != null)
        {
            var openIndex = header.IndexOf('(');

            if (openIndex > -1)
            {
                var parameterText = Brackets.GetArgumentText(header, openIndex);

                if (parameterText.Length > 0)
                {
                    var parameters = TextSearch.SplitList(parameterText, ',', false);

                    if (parameters.Count == 2)
                    {
                        var left = WordReader.GetWordBefore(parameters[0].Trim(), -1);
                        var right = WordReader.GetWordBefore(parameters[1].Trim(), -1);

                        if (left.Length == 0 || right.Length == 0)
                        {
                            return;
                        }

                        var indent = TextSearch.GetIndentation(header);
                        var concatenation = header;

                        concatenation = TextSearch.ReplaceWord(concatenation, "operator +", "op_Concatenate", false, true);

                        ConversionNotes.AppendTo(output, NoteKind.ConcatenationOperatorForVBAccess);

                        string attribute = "System.Runtime.CompilerServices.SpecialName";
                        attributes.Qualify(ref attribute);

                        output.Append("\r\n" + indent + "[" + attribute + "]");
                        output.Append("\r\n" + concatenation);
                        output.Append("\r\n" + indent + "{");
                        output.Append("\r\n" + indent + CodeWriter.Indent + "return " + left + " + " + right + ";");
                        output.Append("\r\n" + indent + "}");
                    }
                }
            }
        }
    }

    public void ConvertHeader(string access, ref string header, bool inInterface, bool inModule, bool excludeStatic, bool isExtension, string delegateTarget, StringBuilder output, List<string> lines, int lineIndex, AttributeNamer attributes, HeaderKind kind)
    {
        Initialize(header, access, inInterface, kind == HeaderKind.ConstructorMethodHeader, excludeStatic, inModule);

        _isIterator = (TextSearch.IndexOfWord(header, "Iterator ", 0, false) > -1);
        IsInitializeComponent = (kind == HeaderKind.StandardMethodHeader && StringOps.EqualsIgnoreCase(CurrentMethodName, "InitializeComponent"));
        _hasNoBody = (kind == HeaderKind.PropertyMethodHeader && (_isMustOverride || inInterface || (lines != null && HeaderAnalysis.IsAutoImplemented(header, lines, lineIndex))));

        if (_isIterator)
            RemoveIteratorKeyword(ref header);

        var asyncIndex = TextSearch.IndexOfWord(header, "Async ", 0, true);

        if (asyncIndex > -1 && header.LastIndexOf('(', asyncIndex) == -1)
        {
            _isAsync = true;

            header = StringOps.ReplaceAt(header, asyncIndex, "Async ".Length, "async ");
        }

        string constraints;

        GenericConversion.ExtractConstraints(ref header, out constraints);

        if (_isMustOverride)
            header = TextSearch.ReplaceWord(header, VbKeywords.MustOverride + " ", "abstract ", false, true);

        if (_isOverrides)
        {
            header = TextSearch.ReplaceWord(header, VbKeywords.Overrides + " ", "override ", false, true);
            constraints = "";  // an override cannot repeat its constraints
        }

        if (_isNotOverridable)
            header = TextSearch.ReplaceWord(header, VbKeywords.NotOverridable + " ", "sealed ", false, true);

        if (_isOverridable)
            header = TextSearch.ReplaceWord(header, VbKeywords.Overridable + " ", "virtual ", false, true);

        if (kind == HeaderKind.DelegateDeclaration || kind == HeaderKind.EventDeclaration)
            header = TextSearch.ReplaceWord(header, VbKeywords.Delegate + " ", "delegate ", false, true);

        bool isSharedConstructor;

        if (access.Length > 0)
        {
            isSharedConstructor = false;
            header = TextSearch.ReplaceText(header, access + " ", AccessModifiers.Convert(access) + " ", false, true);
        }
        else
        {
            isSharedConstructor = (InConstructorHeader && (inModule || HeaderAnalysis.IsSharedConstructor(header)));

            if (!inInterface && !isSharedConstructor)
            {
                if (kind == HeaderKind.DelegateDeclaration || kind == HeaderKind.EventDeclaration)
                {
                    var noTarget = delegateTarget.Length == 0;
                    AccessModifiers.AddDefaultAccess(ref header, noTarget);
                }
                else
                {
                    int indentLength = header.Length - header.TrimStart(' ').Length;
                    header = header.Insert(indentLength, "public ");
                }
            }
        }

        if (inModule && !inInterface && !excludeStatic && TextSearch.IndexOfWord(header, VbKeywords.Shared + " ", 0, true) == -1)
        {
            AddStaticModifier(ref header, isSharedConstructor);
        }
        else if (IsShared)
        {
            header = TextSearch.ReplaceWord(header, VbKeywords.Shared + " ", "static ", false, true);
        }

        ModifierConversion.Convert(ref header);

        var openIndex = header.IndexOf('(');
        var closeIndex = Brackets.FindClosing(header, openIndex);
        var afterParameters = header.Substring(closeIndex + 1);

        if (afterParameters.Trim().IndexOf('<') > -1)
        {
            string returnAttribute;
            ReturnAttributes.Extract(ref afterParameters, out returnAttribute);
            ReturnAttribute = returnAttribute;

            header = header.Substring(0, closeIndex + 1) + afterParameters;
        }

        _parameterText = Brackets.GetArgumentText(header, openIndex, closeIndex);

        string convertedParameters;

        if (_parameterText.Length > 0)
        {
            bool allowOptional;
            if (!inInterface)
                allowOptional = kind == HeaderKind.StandardMethodHeader || kind == HeaderKind.ConstructorMethodHeader || kind == HeaderKind.OperatorMethodHeader || kind == HeaderKind.PropertyMethodHeader && !_hasNoBody;
            else
                allowOptional = false;

            bool hasRefParameters;
            bool hasOptionalParameters;

            convertedParameters = ParameterConversion.Convert(_parameterText, out hasRefParameters, out hasOptionalParameters, allowOptional, false, false, lines, lineIndex);

            HasRefParameters = hasRefParameters;
            HasOptionalParameters = hasOptionalParameters;

            if (isExtension)
                convertedParameters = "this " + convertedParameters;

            header = StringOps.ReplaceAt(header, openIndex + 1, closeIndex - openIndex - 1, convertedParameters);

            if (header.IndexOf('[') > -1)
            {
                header = TextSearch.ReplaceWord(header, "[@ParamArray]", "params", false, true);
                header = TextSearch.ReplaceWord(header, "[System.ParamArrayAttribute]", "params", false, true);
                header = TextSearch.ReplaceWord(header, "[ParamArrayAttribute]", "params", false, true);
            }

            _parameterCount = (_parameterText.Length == 0) ? 0 : TextSearch.SplitList(_parameterText, ',', false).Count;
        }
        else
        {
            convertedParameters = "";
            _parameterCount = 0;
        }

        if (IsProperty)
        {
            var readOnlyIndex = TextSearch.IndexOfWord(header, VbKeywords.ReadOnly + " ", 0, true);

            if (readOnlyIndex > -1 && !Brackets.IsInside(header, readOnlyIndex, BracketKind.Round))
            {
                IsReadable = true;
                IsWritable = false;

                header = TextSearch.ReplaceWord(header, VbKeywords.ReadOnly + " ", "", false, true);
            }
            else
            {
                var writeOnlyIndex = TextSearch.IndexOfWord(header, VbKeywords.WriteOnly + " ", 0, true);

                if (writeOnlyIndex > -1 && !Brackets.IsInside(header, writeOnlyIndex, BracketKind.Round))
                {
                    IsWritable = true;
                    IsReadable = false;

                    header = TextSearch.ReplaceWord(header, VbKeywords.WriteOnly + " ", "", false, true);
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
            header = TextSearch.ReplaceWord(header, "Operator Mod", "Operator %", false, true);
            header = TextSearch.ReplaceWord(header, "Operator =", "Operator ==", false, true);
        }
        else if (!IsFunction)
        {
            header = TextSearch.ReplaceWord(header, VbKeywords.Sub + " ", "void ", false, true);
        }

        string mappedName;
        NameConflict conflict;

        if (CurrentMethodName.Length > 0 && !InConstructorHeader && TypeModel.Current.TryGetMappedName(out mappedName, out conflict))
        {
            if (conflict != NameConflict.None)
            {
                TypeModel.Current.RegisterRename(CurrentMethodName, conflict);
            }

            header = TextSearch.ReplaceWord(header, CurrentMethodName, mappedName, false, true);
        }

        if (IsFunction || IsProperty || IsOperator)
        {
            string vbType;
            bool isTuple;
            vbType = HeaderAnalysis.GetReturnType(header, out isTuple);

            bool isImplicit;
            if (vbType.Length == 0)
            {
                vbType = "Object";
                isImplicit = true;
            }
            else
                isImplicit = false;

            if (isImplicit)
            {
                ReturnType = TypeNames.ToCSharp(vbType);

                if (IsOperator)
                    ConvertOperatorHeader(ref header, output, attributes);
                else if (IsFunction)
                    header = TextSearch.ReplaceText(header, VbKeywords.Function, ReturnType, false, true);
                else
                    header = TextSearch.ReplaceText(header, VbKeywords.Property, ReturnType, false, true);
            }
            else
            {
                var originalType = vbType;

                var typeArguments = "";
                _returnArraySuffix = "";
                var nullableSuffix = "";

                if (isTuple)
                {
                    string elements = ParameterConversion.Convert(Brackets.GetContents(vbType, 0, vbType.Length - 1), out _, out _, false, false, true, lines, lineIndex);

                    ReturnType = "(" + elements + ")";
                }
                else
                {
                    _genericArguments = GetGenericArguments(vbType);

                    if (_genericArguments.Length > 0)
                    {
                        GenericConversion.ConvertTypeArguments(ref vbType, out typeArguments, true, -1, -1);
                        ReturnTypeArguments = typeArguments;
                    }

                    int parenthesisIndex = vbType.IndexOf('(');

                    if (parenthesisIndex > -1)
                    {
                        int closingIndex = Brackets.FindClosingParenthesis(vbType, parenthesisIndex);

                        if (closingIndex > -1)
                            _returnArraySuffix = vbType.Substring(parenthesisIndex, 1 + closingIndex - parenthesisIndex);
                    }

                    ModifierConversion.ExtractNullable(ref vbType, out nullableSuffix, "");

                    if (nullableSuffix.Length > 0)
                    {
                        _isNullableReturn = true;
                        NullableSuffix = nullableSuffix;
                    }

                    ReturnType = TypeNames.ToCSharp(vbType);
                }

                header = TextSearch.ReplaceText(header, VbKeywords.As + " " + originalType, "", false, true);
                header = header.TrimEnd(' ');

                if (IsOperator)
                    ConvertOperatorHeader(ref header, output, attributes);
                else if (IsFunction)
                    header = TextSearch.ReplaceText(header, VbKeywords.Function, ReturnType + typeArguments + nullableSuffix, false, true);
                else
                    header = TextSearch.ReplaceText(header, VbKeywords.Property, ReturnType + typeArguments + nullableSuffix, false, true);
            }

            _vbReturnType = vbType;

            _returnTypeInfo = new ReturnTypeInfo(ReturnType, ReturnTypeArguments, NullableSuffix);

            if (IsProperty)
            {
                if (convertedParameters.Length > 0)
                {
                    if (_isDefaultProperty)
                    {
                        header = header.Replace("(" + convertedParameters + ")", " this[" + convertedParameters + "]");

                        int thisIndex = StringOps.FindWord(header, " this[");
                        string propertyName = WordReader.GetWordBefore(header, thisIndex - 1);

                        header = TextSearch.ReplaceWord(header, propertyName + " this", "this", false, false);
                        header = TextSearch.ReplaceWord(header, VbKeywords.Default + " ", "", false, true);
                    }
                    else
                    {
                        IsSplitIntoMethods = true;
                    }
                }
                else
                {
                    header = header.Replace("()", "");
                }

                if (_hasNoBody && !IsSplitIntoMethods)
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

    private void RemoveModifiers(ref string header)
    {
        header = TextSearch.ReplaceWord(header, "public ", "", false, true);
        header = TextSearch.ReplaceWord(header, "private ", "", false, true);
        header = TextSearch.ReplaceWord(header, "protected internal ", "", false, true);
        header = TextSearch.ReplaceWord(header, "internal ", "", false, true);
        header = TextSearch.ReplaceWord(header, "protected ", "", false, true);
        header = TextSearch.ReplaceWord(header, "virtual ", "", false, true);
        header = TextSearch.ReplaceWord(header, "override ", "", false, true);
        header = TextSearch.ReplaceWord(header, "new ", "", false, true);
    }

    public void AppendImplementationWrappers(ref string header, StringBuilder output, int argumentCount, IReadOnlyList<Parameter> parameters)
    {
        if (IsSplitIntoMethods || _implementedMembers == null)
            return;

        bool propertyWasRemoved = false;

        bool useWrappers;

        if (_access.Length == 0 || _access == VbKeywords.Public)
            useWrappers = Options.Conversion.ImplicitInterfaceImplementation;
        else
            useWrappers = true;

        if (_isDefaultProperty && !useWrappers)
        {
            for (int i = 0; i < _implementedMembers.Count; i++)
            {
                string memberName;
                if (_implementedMembers[i].LastIndexOf('.') > -1)
                {
                    memberName = WordReader.GetWordBefore(_implementedMembers[i], -1);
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
                memberName = WordReader.GetWordBefore(_implementedMembers[i], -1);
            }
            else
            {
                memberName = _implementedMembers[i];
            }

            if (memberName == CurrentMethodName && !useWrappers)
            {
                if (!modifiersWritten)
                {
                    AccessModifiers.EnsurePublic(ref header);
                    modifiersWritten = true;
                }
            }
            else
            {
                string methodString = header;

                string whiteSpace;
                string fullText;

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
                        int openBracketIndex = Brackets.FindOpening(methodString, methodString.Length - 1);
                        if (openBracketIndex > -1 && TextSearch.EndsWithAt(methodString, openBracketIndex - 1, "this", true, true))
                        {
                            var thisIndex = TextSearch.LastIndexOfWord(methodString, "this", openBracketIndex, true);
                            methodString = StringOps.ReplaceAt(methodString, thisIndex, "this".Length, interfaceName + ".this");
                        }
                    }
                }
                else if (methodString.EndsWith(')'))
                {
                    int openParenthesisIndex = Brackets.FindOpening(methodString, methodString.Length - 1);
                    if (openParenthesisIndex > -1 && TextSearch.EndsWithAt(methodString, openParenthesisIndex - 1, CurrentMethodName, true, true))
                    {
                        int methodNameIndex = TextSearch.LastIndexOfWord(methodString, CurrentMethodName, openParenthesisIndex, true);
                        methodString = StringOps.ReplaceAt(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                    }
                }
                else if (IsProperty)
                {
                    if (methodString.EndsWith('}'))
                    {
                        int openBraceIndex = Brackets.FindOpening(methodString, methodString.Length - 1);
                        if (openBraceIndex > -1 && TextSearch.EndsWithAt(methodString, openBraceIndex - 1, CurrentMethodName, true, true))
                        {
                            int methodNameIndex = TextSearch.LastIndexOfWord(methodString, CurrentMethodName, openBraceIndex, true);
                            methodString = StringOps.ReplaceAt(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                        }
                    }
                    else
                    {
                        int methodNameIndex = TextSearch.LastIndexOfWord(methodString, CurrentMethodName, -1, true);
                        methodString = StringOps.ReplaceAt(methodString, methodNameIndex, CurrentMethodName.Length, _implementedMembers[i]);
                    }
                }

                RemoveModifiers(ref methodString);

                if (_isMustOverride)
                {
                    methodString = TextSearch.ReplaceWord(methodString, "abstract ", "", false, true);
                }

                if (_hasNoBody && TextSearch.EndsWithAt(methodString, methodString.Length - 1, '}', true))  // remove any existing accessor list
                {
                    int openBraceIndex = methodString.LastIndexOf('{');

                    if (openBraceIndex > -1)
                        methodString = methodString.Substring(0, openBraceIndex).TrimEnd();
                }

                whiteSpace = TextSearch.GetIndentation(header);
                fullText = "\r\n" + methodString + "\r\n" + whiteSpace + "{";

                if (IsProperty)
                {
                    string getValue;
                    string setValue;

                    if (_isDefaultProperty)
                    {
                        string parameterName;
                        var asIndex = TextSearch.IndexOfWord(_parameterText, VbKeywords.As, 0, true);

                        if (asIndex > -1)
                            parameterName = WordReader.GetWordBefore(_parameterText, asIndex - 1);
                        else
                            parameterName = WordReader.GetWordBefore(_parameterText, -1);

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
                        fullText = fullText + "\r\n" + whiteSpace + CodeWriter.Indent + "get\r\n" + whiteSpace + CodeWriter.Indent + "{\r\n" + whiteSpace + CodeWriter.Indent + CodeWriter.Indent + "return " + getValue + ";\r\n" + whiteSpace + CodeWriter.Indent + "}";
                    }

                    if (IsWritable)
                    {
                        fullText = fullText + "\r\n" + whiteSpace + CodeWriter.Indent + "set\r\n" + whiteSpace + CodeWriter.Indent + "{\r\n" + whiteSpace + CodeWriter.Indent + CodeWriter.Indent + setValue + ";\r\n" + whiteSpace + CodeWriter.Indent + "}";
                    }
                }
                else
                {
                    if (IsFunction)
                        fullText = fullText + "\r\n" + whiteSpace + CodeWriter.Indent + "return this." + CurrentMethodName + "(";
                    else
                        fullText = fullText + "\r\n" + whiteSpace + CodeWriter.Indent + "this." + CurrentMethodName + "(";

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

                NameMapping.Apply(ref fullText);

                fullText = fullText + "\r\n" + whiteSpace + "}";

                output.Append(fullText);
            }
        }

        if (propertyWasRemoved)
        {
            if (IsReadable)
            {
                header = TextSearch.ReplaceWord(header, "this", CurrentMethodName, false, true);

                int closeBracketIndex = header.LastIndexOf(']');
                int openBracketIndex = Brackets.FindOpening(header, closeBracketIndex);

                header = StringOps.SetChar(header, closeBracketIndex, ')');
                header = StringOps.SetChar(header, openBracketIndex, '(');
            }

            _isDefaultProperty = false;
            IsSplitIntoMethods = true;
            _setAccessorLines.Clear();
        }
    }

    public string CSharpReturnTypeAttribute
    {
        get
        {
            if (IsFunction || IsReadable)
            {
                if (ReturnAttribute.Length > 0)
                    return "[return: " + ReturnAttribute.Substring(1);
            }

            return "";
        }
    }

    public void AppendTempFlags(StringBuilder output)
    {
        if (IsShared)
        {
            if (CurrentMethodName.Length > 0 && CurrentMethodName == TypeContext.Current.GetTypeName())
            {
                string flag = "DorbevoTempFlag_" + TempFlagNames.SharedConstructor + TypeContext.Current.UniqueSuffix;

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
                    string flag = "DorbevoTempFlag_" + TempFlagNames.InitializeComponent + TypeContext.Current.UniqueSuffix;

                    output.Append(" " + StatementText.LineComment + flag);
                }
            }
            else
            {
                var containingType = TypeModel.Current.ContainingType;

                if (containingType != null && containingType.IsWebPage)
                {
                    if (StringOps.EqualsIgnoreCase(CurrentMethodName, "Page_Init") || StringOps.EqualsIgnoreCase(CurrentMethodName, "OnInit"))
                    {
                        string flag = "DorbevoTempFlag_" + TempFlagNames.PageInit + TypeContext.Current.UniqueSuffix;

                        output.Append(" " + StatementText.LineComment + flag);
                    }
                }
            }

            if (CurrentMethodName.Length > 0 && CurrentMethodName == TypeContext.Current.GetTypeName())
            {
                string flag = "DorbevoTempFlag_" + TempFlagNames.Constructor + TypeContext.Current.UniqueSuffix;

                output.Append(" " + StatementText.LineComment + flag);
            }
        }
    }

    public void AddParameterizedPropertyNote()
    {
        _pendingLines.Clear();

        if (IsWritable)
        {
            _setAccessorLines.Clear();

            if (IsReadable)
            {
                ConversionNotes.Add(NoteKind.ParameterizedPropertyDivideIntoTwoMethods);
                return;
            }

            ConversionNotes.Add(NoteKind.ParameterizedPropertyRewrittenAsSet);
            return;
        }

        ConversionNotes.Add(NoteKind.ParameterizedPropertyRewrittenAsFunction);
    }

    private static void AddStaticModifier(ref string header, bool withoutAccess)
    {
        if (withoutAccess)
        {
            header = TextSearch.GetIndentation(header) + "static " + header.TrimStart();
            return;
        }

        if (TextSearch.StartsWithAt(header, 0, "public", true, true))
        {
            header = TextSearch.ReplaceWord(header, "public ", "public static ", false, true);
            return;
        }

        if (TextSearch.StartsWithAt(header, 0, "private", true, true))
        {
            header = TextSearch.ReplaceWord(header, "private ", "private static ", false, true);
            return;
        }

        if (TextSearch.StartsWithAt(header, 0, "internal", true, true))
        {
            header = TextSearch.ReplaceWord(header, "internal ", "internal static ", false, true);
        }
    }

    private static bool RemoveIteratorKeyword(ref string header)
    {
        int iteratorIndex = TextSearch.IndexOfWord(header, "Iterator", 0, false);
        if (iteratorIndex > -1)
        {
            if (iteratorIndex + "Iterator".Length < header.Length && header[iteratorIndex + "Iterator".Length] != ' ')
                return false;

            int openParenthesesIndex = header.IndexOf('(');

            if (openParenthesesIndex > -1)
            {
                if (iteratorIndex > openParenthesesIndex)
                    return false;

                if (TextSearch.NextNonBlankChar(header, iteratorIndex + "Iterator".Length) == '(')
                    return false;
            }

            if (iteratorIndex > 0 && TextSearch.EndsWithAt(header, iteratorIndex - 1, VbKeywords.As, true, true))  // here it names a type, not the modifier
            {
                return false;
            }

            header = header.Remove(iteratorIndex, "Iterator".Length + " ".Length);

            return true;
        }

        return false;
    }

    public void ConvertConstructorBody(ref string line, StatementContext context, List<string> lines, int index, StringBuilder output, ref string pendingComment, out bool handled)
    {
        handled = false;
        InConstructorHeader = false;

        if (HeaderAnalysis.IsConstructorCall(line, out int baseIndex, out int thisIndex, out int myClassIndex))
        {
            string callStatement;

            if (baseIndex > -1)
                callStatement = TextSearch.ReplaceText(line.Trim(), "base.New", "base", false, false);
            else if (thisIndex > -1)
                callStatement = TextSearch.ReplaceText(line.Trim(), "this.New", "this", false, false);
            else if (myClassIndex > -1)
                callStatement = TextSearch.ReplaceText(line.Trim(), "MyClass.New", "this", false, false);
            else
                callStatement = "";

            if (!callStatement.EndsWith(')'))
            {
                callStatement += "()";
            }

            bool spansLines = false;

            int openIndex = callStatement.IndexOf('(');
            if (Brackets.FindClosing(callStatement, openIndex) == -1)
            {
                spansLines = true;
                for (int i = index + 1; i < lines.Count; i++)
                {
                    string trimmed = lines[i].TrimEnd();

                    callStatement = callStatement + "\r\n" + trimmed;
                    lines[i] = "ignore";

                    if (Brackets.FindClosing(callStatement, openIndex) > -1)
                    {
                        break;
                    }
                }
            }

            if (!StringOps.EndsWith(callStatement, "()"))
            {
                if (spansLines)
                    callStatement = TextSearch.GetIndentation(line) + callStatement;

                callStatement = OriginalLine.ConvertStatement(callStatement, context.Settings, context, spansLines);
                callStatement = callStatement.Trim().TrimEnd(';');
            }

            if (callStatement.IndexOf('[') > -1 && TextSearch.StartsWithAt(callStatement, 0, "this[", true, true))  // indexer
            {
                int bracketIndex = callStatement.IndexOf('[');
                int closingBracketIndex = Brackets.FindClosing(callStatement, bracketIndex);

                callStatement = StringOps.SetChar(callStatement, bracketIndex, '(');
                callStatement = StringOps.SetChar(callStatement, closingBracketIndex, ')');
            }

            if (index > 0 && TextSearch.StartsWithAt(lines[index - 1], 0, '#', true))  // conditional compilation
            {
                output.Append("\r\n" + TextSearch.GetIndentation(line) + " : " + callStatement);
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

            var nextIndex = StatementNavigator.NextNonBlankIndex(lines, index + 1);

            if (nextIndex > -1 && TextSearch.StartsWithAt(lines[nextIndex], 0, '#', true))
            {
                InConstructorHeader = true;
            }
            else
            {
                output.Append("\r\n" + TextSearch.GetIndentation(OriginalLine.Text) + "{");
            }

            output.Append(context.FollowingText);

            line = "ignore";  // the statement has been moved into the constructor header

            handled = true;
        }
        else
        {
            if (TypeContext.Current.Kind == TypeKind.DotNetStructType && !IsShared)
                output.Append(" : this()");

            if (context.TrailingComment.Length > 0)
                output.Append(" //" + context.TrailingComment);

            if (pendingComment.Length > 0)
            {
                output.Append(" //" + pendingComment);
                pendingComment = "";
            }

            output.Append("\r\n" + TextSearch.GetIndentation(OriginalLine.Text) + "{");
            output.Append(context.FollowingText);
        }

        if (!IsShared)
        {
            var containingType = TypeModel.Current.ContainingType;

            if (thisIndex == -1 && containingType != null && containingType.HasInitializeComponent)
                AppendInitializeComponentCall(output, Indentation);
        }
    }

    private void AppendInitializeComponentCall(StringBuilder output, string indent)
    {
        output.Append("\r\n" + indent + CodeWriter.Indent + CodeWriter.InitializeComponentName + "();");
    }

    public void OpenConstructorBody(StatementContext context, StringBuilder output)
    {
        InConstructorHeader = false;

        if (context.TrailingComment.Length > 0)
            output.Append(" " + StatementText.LineComment + context.TrailingComment);

        output.Append("\r\n" + TextSearch.GetIndentation(OriginalLine.Text) + "{");
        output.Append(context.FollowingText);

        if (!IsShared)
        {
            var containingType = TypeModel.Current.ContainingType;

            if (containingType != null && containingType.HasInitializeComponent)
                AppendInitializeComponentCall(output, Indentation);
        }
    }

    private static string GetGenericArguments(string typeName)
    {
        if (typeName.IndexOf('(') > 0)
        {
            var ofIndex = TextSearch.IndexOfText(typeName, "(Of", 0, true);

            if (ofIndex > -1)
            {
                var closeIndex = Brackets.FindClosing(typeName, ofIndex);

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
