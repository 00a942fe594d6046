/// <summary>
/// Classifies single lines of Visual Basic-style source text and picks them apart using string
/// scans. It decides what a line declares or does, extracts names, types, type parameters and
/// constraints, and tests how a given name is assigned or referenced. A few methods also check
/// C#-style words such as "return", "this" and "ref". Most methods work on one line and keep no
/// state. Several walk a list of lines forward from an index, using helpers that return the next
/// line's index or -1. Some results depend on symbol lookups through _g2820._g2018 and on options,
/// so the same line can be classified differently depending on what has been registered.
/// </summary>
internal static class _g3068
{
  public const string GetterPrefix = "get_";
  public const string SetterPrefix = "set_";
  public const string TempNullPropagationMarker = "ConverterTempNullPropagationOperator";
  /// <summary>
  /// A read-only view of a fixed list of member names. Because it is wrapped with Array.AsReadOnly,
  /// callers cannot change the shared array through the list.
  /// </summary>
  public static System.Collections.Generic.IReadOnlyList<string> _g3072 {
    get;
  } = System.Array.AsReadOnly(new[] { "GetEnumerator", "GetHashCode", "MemberwiseClone", "GetType", "GetTypeCode", "ToString", "ToList", "ToUpper", "ToLower" });
  /// <summary>
  /// A read-only view of a second, shorter list of member names, wrapped the same way as _g3072.
  /// </summary>
  public static System.Collections.Generic.IReadOnlyList<string> _g3073 {
    get;
  } = System.Array.AsReadOnly(new[] { "Clear", "Finalize" });
  /// <summary>
  /// Maps whole type-level closing lines to their _g3067 kind; _g3134 uses it only when the caller
  /// is outside a method. Lookups use the default case-sensitive ordinal comparer on the
  /// left-trimmed line, so trailing text or spaces prevent a match. The initializer calls Add for
  /// each pair, so a repeated key would make type initialization throw.
  /// </summary>
  static readonly System.Collections.Generic.Dictionary<string, _g3067> TypeLevelKinds = new System.Collections.Generic.Dictionary<string, _g3067>() { { _g1687._g1710, _g3067.Copyright_LorriVik_g2361 }, { _g1687._g1725, _g3067.EndStructure }, { _g1687.Copyright_LorriVik_g1711, _g3067.EndEnum }, { _g1687._g1717, _g3067._g2362 }, { _g1687._g1718, _g3067.EndModule }, { _g1687._g1719, _g3067.EndNamespace } };
  /// <summary>
  /// Maps whole method-level lines (block ends, Exit, Continue, Resume, On Error and similar) to
  /// their _g3067 kind for _g3134 inside methods. The composite keys are joined with exactly one
  /// space, so "key  part" with two spaces does not match. Keys must be distinct, because the
  /// initializer throws on a duplicate.
  /// </summary>
  static readonly System.Collections.Generic.Dictionary<string, _g3067> MethodLevelKinds = new System.Collections.Generic.Dictionary<string, _g3067>() { { _g1687.Copyright_LorriVik_g1716, _g3067.EndIf }, { _g1687._g1722, _g3067.EndSelect }, { _g1687._g1729, _g3067.EndWhile }, { _g1687._g1727, _g3067.EndTry }, { _g1687._g1728, _g3067.EndUsing }, { _g1687._g1724, _g3067.EndSub }, { _g1687._g1713, _g3067.EndFunction }, { _g1687._g1715, _g3067.EndGet }, { _g1687._g1723, _g3067.EndSet }, { _g1687.Copyright_LorriVik_g1721, _g3067.EndProperty }, { _g1687._g1720, _g3067.EndOperator }, { _g1687._g1714 + " " + _g1687._g1688, _g3067.EndAddHandler }, { _g1687._g1714 + " " + _g1687.Copyright_LorriVik_g1786, _g3067.EndRemoveHandler }, { _g1687._g1712, _g3067.EndCustomEvent }, { _g1687._g1730, _g3067.EndWith }, { _g1687.Copyright_LorriVik_g1726, _g3067.EndSyncLock }, { _g1687._g1714, _g3067.End }, { _g1687._g1708, _g3067.Else }, { "return", _g3067.Return }, { _g1687.Copyright_LorriVik_g1741, _g3067.ExitSub }, { _g1687._g1739, _g3067.ExitProperty }, { _g1687._g1737, _g3067.ExitFunction }, { _g1687._g1738, _g3067.ExitOperator }, { _g1687.ElvaLin_g1736, _g3067.ExitFor }, { _g1687._g1735, _g3067.ExitDo }, { _g1687._g1743, _g3067.ExitWhile }, { _g1687._g1742, _g3067.ExitTry }, { _g1687._g1740, _g3067.ExitSelect }, { _g1687._g1698, _g3067.ContinueFor }, { _g1687._g1697, _g3067.ContinueDo }, { _g1687._g1699, _g3067.ContinueWhile }, { _g1687._g1799, _g3067.Try }, { _g1687._g1744, _g3067.Finally }, { "Stop", _g3067.Stop }, { "Resume", _g3067.Resume }, { "Resume Next", _g3067.ResumeNext }, { "On Error Resume Next", _g3067.OnErrorResumeNext }, { "On Error GoTo -1", _g3067.OnErrorGotoMinusOne } };
  /// <summary>
  /// True when "ref " or "out " is found and either the line has no '(' or the first '(' comes
  /// after that word. For example, "ref x" gives true, while "Foo(ref x)" gives false because the
  /// '(' comes first. Only the index returned by a search starting at 0 is compared, once for each
  /// word.
  /// </summary>
  public static bool HasRefOrOutModifier(string line)
  {
    var refIndex = _g1575._g1617(line, "ref ", 0, true);
    if (refIndex > -1)
    {
      var openParen = line.IndexOf('(');
      if (openParen == -1 || openParen > refIndex)
        return true;
    }
    var outIndex = _g1575._g1617(line, "out ", 0, true);
    if (outIndex > -1)
    {
      var openParen = line.IndexOf('(');
      if (openParen == -1 || openParen > outIndex)
        return true;
    }
    return false;
  }
  /// <summary>
  /// Takes the bracket contents starting at bracketIndex, keeps only the first comma-separated
  /// item, trims it and lets _g1442._g144 split it into the three outputs. Empty contents yield
  /// three empty strings.
  /// </summary>
  public static void ParseFirstBracketArgument(string line, int bracketIndex, out string first, out string second, out string third)
  {
    var contents = _g290._g292(line, bracketIndex);
    if (contents.Length > 0)
      _g1442._g144(_g1575.Copyright_LorriVik_g1611(contents, ',', false)[0].Trim(), out first, out second, out third, false, false);
    else
    {
      first = "";
      second = "";
      third = "";
    }
  }
  /// <summary>
  /// Finds the argument list after the type name that follows "new" and reports its parenthesis
  /// positions. If the argument starts with AddressOf, it also reports the target.
  /// </summary>
  public static void ParseNewExpressionArgument(string line, int newIndex, out string argument, out bool isAddressOf, out int openParenIndex, out int closeParenIndex, out bool otherFlag)
  {
    // Defaults are set before any test, so every early return leaves "" for the argument, -1 for
    // both indexes and false for the flags.
    argument = "";
    isAddressOf = false;
    openParenIndex = -1;
    closeParenIndex = -1;
    otherFlag = false;
    // Moves just past the three letters of "new". For example, newIndex 4 gives afterNew 7.
    var afterNew = newIndex + "new".Length;
    var typeName = _g798._g808(line, afterNew);
    // index becomes the position just after the type name. The scan for what follows starts there.
    var index = _g558._g569(line, typeName, afterNew) + typeName.Length;
    // Nothing can follow the type name when it ends the line, so there is no argument list to
    // parse.
    if (index == -1 || index == line.Length - 1)
      return;
    // The character that _g1575._g1630 reports at index decides the case: '<' starts a generic
    // argument list that must be skipped first, and '(' starts the argument list directly.
    var c = _g1575._g1630(line, index);
    if (c == '<')
    {
      var openAngle = line.IndexOf('<', index);
      // The matching '>' comes from _g290._g313. If it is missing, or it ends the line, no
      // argument list can follow.
      var closeAngle = _g290._g313(line, openAngle);
      if (closeAngle == -1 || closeAngle == line.Length - 1)
        return;
      // Only a '(' right after the generic close is taken as the argument list. Otherwise
      // openParenIndex stays -1 and the method returns below.
      if (_g1575._g1630(line, closeAngle + 1) == '(')
        openParenIndex = line.IndexOf('(', closeAngle + 1);
    }
    else if (c == '(')
      openParenIndex = line.IndexOf('(', index);
    if (openParenIndex <= -1)
      return;
    // An unmatched '(' leaves closeParenIndex at -1, and the method returns with the argument
    // still empty.
    closeParenIndex = _g290._g295(line, openParenIndex);
    if (closeParenIndex == -1)
      return;
    var contents = _g290._g292(line, openParenIndex, closeParenIndex);
    if (contents.Length == 0)
      return;
    // When the contents start with AddressOf, the argument is the text after that word, trimmed at
    // its start. For example, "(AddressOf Handler)" yields "Handler" with isAddressOf true.
    if (_g1575.Copyright_LorriVik_g1591(contents, 0, "AddressOf", false, true))
    {
      argument = contents["AddressOf".Length..].TrimStart();
      isAddressOf = true;
    }
    else
    {
      argument = contents;
      isAddressOf = false;
    }
  }
  /// <summary>
  /// Passes each name in _g1305._g1394 to _g2448.AddPartialNamespaces.
  /// </summary>
  public static void RegisterKnownNames()
  {
    foreach (var name in _g1305._g1394)
      _g2448.AddPartialNamespaces(name);
  }
  /// <summary>
  /// Extracts the declared name from a declaration line. It cuts the line at whichever comes first
  /// of the _g1687._g1690 keyword or '=', then reads the word at the end of what is left.
  /// </summary>
  public static string _g3078(string line)
  {
    var asIndex = _g1575._g1617(line, _g1687._g1690, 0, true);
    var equalsIndex = _g1575._g1614(line, '=', 0);
    string declaration;
    // The keyword wins only when there is no '=' or when it comes before the '='. This keeps a
    // keyword inside an initializer from cutting the declaration.
    if (asIndex > -1 && (equalsIndex == -1 || asIndex < equalsIndex))
      declaration = line[..asIndex].TrimEnd();
    else if (equalsIndex > -1)
      declaration = line[..equalsIndex].TrimEnd();
    else
      declaration = line;
    // For a trailing bracket group such as "a(5)", the word is read just before the '(' that
    // matches the final ')'. An unmatched group returns "".
    if (declaration.EndsWith(')'))
    {
      var openParen = _g290.ElvaLin_g301(declaration, declaration.Length - 1);
      if (openParen > -1)
        return _g798._g804(declaration, openParen - 1);
      return "";
    }
    else
      return _g798._g804(declaration, -1);
  }
  /// <summary>
  /// True when the line starts with any of the same three keywords, tested in the same order, that
  /// _g3083 reports individually.
  /// </summary>
  public static bool _g3079(string line)
  {
    return _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1704, true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g350, true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.ElvaLin_g1696, true, true);
  }
  public static Copyright_LorriVik_g3066 _g3080(string line, string fieldType, bool isInMethod)
  {
    // A line with the _g1765 keyword skips the delegate, Declare and operator tests and falls
    // through to the property and method tests.
    var isMustOverride = IsMustOverride(line);
    if (!isMustOverride && IsDelegateDeclaration(line))
      return Copyright_LorriVik_g3066.DelegateDeclaration;
    // Read as: outside methods, not _g1765, and IsDeclareStatement holds. This must come before
    // IsMethodHeader, because a Declare line also contains the Function or Sub keyword that
    // IsMethodHeader looks for.
    if (!(isInMethod || isMustOverride || !IsDeclareStatement(line)))
      return Copyright_LorriVik_g3066.OlderStyleAPIDeclaration;
    // Operator headers are recognized only outside methods, under the same conditions as the
    // Declare test.
    if (!(isInMethod || isMustOverride || !IsOperatorHeader(line)))
      return Copyright_LorriVik_g3066.OperatorMethodHeader;
    if (IsPropertyHeader(line))
      return Copyright_LorriVik_g3066.PropertyMethodHeader;
    bool isConstructor;
    // IsMethodHeader also reports whether a Sub header names "new", which turns the result into a
    // constructor header.
    if (IsMethodHeader(line, out isConstructor))
    {
      if (isConstructor)
        return Copyright_LorriVik_g3066.ConstructorMethodHeader;
      return Copyright_LorriVik_g3066.StandardMethodHeader;
    }
    if (IsClassHeader(line))
      return Copyright_LorriVik_g3066.ClassHeader;
    if (IsModuleHeader(line))
      return Copyright_LorriVik_g3066.ModuleHeader;
    if (IsStructureHeader(line))
      return Copyright_LorriVik_g3066.StructureHeader;
    if (IsInterfaceHeader(line))
      return Copyright_LorriVik_g3066.InterfaceHeader;
    if (IsEnumHeader(line))
      return Copyright_LorriVik_g3066.EnumHeader;
    // Custom events are recognized only outside methods. Plain event declarations are tested next,
    // whatever the nesting.
    if (!isInMethod && IsCustomEvent(line))
      return Copyright_LorriVik_g3066.CustomEvent;
    if (IsEventDeclaration(line))
      return Copyright_LorriVik_g3066.EventDeclaration;
    // These three kinds only apply outside methods. Any line that is left over, at any level,
    // becomes MethodLogic.
    if (!isInMethod)
    {
      // A non-empty fieldType, worked out by the caller, is enough to classify the line as a
      // field, before the Imports and namespace tests.
      if (fieldType.Length > 0)
        return Copyright_LorriVik_g3066.FieldDeclaration;
      if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1752, true, true))
        return Copyright_LorriVik_g3066.ImportsStatement;
      if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g503, true, true))
        return Copyright_LorriVik_g3066.NamespaceStatement;
    }
    return Copyright_LorriVik_g3066.MethodLogic;
  }
  /// <summary>
  /// Scans forward from startIndex to the end of the method and looks at the first line that
  /// references name. It returns true when that reference reads the name. It returns false when no
  /// reference is found, or when the reference is an assignment on the method's last line.
  /// </summary>
  public static bool _g3081(System.Collections.Generic.List<string> lines, string name, int startIndex, bool isProperty)
  {
    var result = false; var inSetter = false;
    // blockStack stays null until TrackCompetingLongBlocks creates it. IsMethodEnd is told whether
    // any such block is being tracked, so a nested end is not taken for the method's end.
    System.Collections.Generic.Stack<string> blockStack = null;
    // skipQueries comes from _g810._g830(name). ReferencesName uses it to ignore lines containing
    // "from" or "aggregate".
    var skipQueries = _g810._g830(name);
    for (var i = startIndex; i < lines.Count; i++)
    {
      var line = lines[i].Trim();
      if (line.Length == 0 || _g558._g565(line, Copyright_LorriVik_g316._g319))
        continue;
      Copyright_LorriVik_g316._g325(ref line, out _);
      if (_g1840.IsMethodEnd(line, blockStack != null))
        break;
      _g1840.TrackCompetingLongBlocks(line, ref blockStack, out _);
      // For properties, lines from one that starts with _g1687._g1789 up to one that starts with
      // _g1687._g1748 are skipped. A line that starts with the key mapped to EndGet stops the
      // scan.
      if (isProperty)
        if (inSetter)
        {
          if (!_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1748, false, true))
            continue;
          inSetter = false;
          continue;
        }
        else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1789, false, true))
        {
          inSetter = true;
          continue;
        }
        else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1715, false, true))
          break;
      // Only the first referencing line decides the result. The one exception is an assignment
      // right before an exit, which continues the scan.
      if (ReferencesName(line, name, skipQueries))
      {
        // If no further line exists after the reference, the loop ends and the result stays false.
        var nextIndex = _g1208._g1264(lines, i + 1, true);
        if (nextIndex == -1)
          break;
        var nextLine = lines[nextIndex].Trim();
        // An assignment to name directly before the method's end, or before the EndGet key for
        // properties, counts as a write only. It yields false. For example, "x = 5" followed by
        // the end of the method.
        if (_g1840.IsMethodEnd(nextLine, blockStack != null) || isProperty && _g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1715, false, true))
          if (IsAssignmentTo(line, name))
          {
            result = false;
            break;
          }
        // If the next line starts with the key mapped to ExitFunction, ExitProperty or
        // ExitOperator, or matches "return " + name, an assignment is skipped and the scan goes
        // on. Any other reference counts as a read.
        if (_g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1737, false, true) || _g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1739, false, true) || _g1575.Copyright_LorriVik_g1591(nextLine, 0, _g1687._g1738, false, true) || _g558.Copyright_LorriVik_g561(nextLine, "return " + name))
        {
          if (IsAssignmentTo(line, name))
            continue;
          result = true;
          break;
        }
        // Any other reference, such as "y = x + 1", reads the name and ends the scan with true.
        result = true;
        break;
      }
    }
    return result;
  }
  /// <summary>
  /// Looks at the next line found by _g1208._g1264 after index. It returns false when that line
  /// contains _g1687._g1789, or when it contains _g1687._g1748 and either ends with that keyword or
  /// gives a non-empty result from _g1892._g1894. In every other case, including when there is no
  /// next line, it returns true.
  /// </summary>
  public static bool _g3082(string name, System.Collections.Generic.IReadOnlyList<string> lines, int index)
  {
    var nextIndex = _g1208._g1264(lines, index + 1, true);
    if (nextIndex > -1)
    {
      var nextLine = lines[nextIndex].Trim();
      Copyright_LorriVik_g316._g325(ref nextLine, out _);
      // The keyword may appear anywhere in the line, but a line that is only the keyword or ends
      // with it returns false straight away.
      if (_g1575._g1617(nextLine, _g1687._g1748, 0, true) > -1)
      {
        if (nextLine == _g1687._g1748 || _g1575._g1592(nextLine, nextLine.Length - 1, _g1687._g1748, false, true))
          return false;
        if (_g1892._g1894(nextLine).Length > 0)
          return false;
        return true;
      }
      if (_g1575._g1617(nextLine, _g1687._g1789, 0, true) > -1)
        return false;
      return true;
    }
    return true;
  }
  /// <summary>
  /// Reports which of three keywords starts the line, in a fixed order. At most one flag is true.
  /// When none matches, keyword is "" and all three flags are false.
  /// </summary>
  public static void _g3083(string line, out string keyword, out bool matchesFirst, out bool matchesSecond, out bool matchesThird)
  {
    matchesFirst = _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1704, true, true);
    matchesSecond = false;
    matchesThird = false;
    if (matchesFirst)
    {
      keyword = _g1687._g1704;
      return;
    }
    matchesSecond = _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g350, true, true);
    if (matchesSecond)
    {
      keyword = _g1687._g350;
      return;
    }
    matchesThird = _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.ElvaLin_g1696, true, true);
    if (matchesThird)
    {
      keyword = _g1687.ElvaLin_g1696;
      return;
    }
    keyword = "";
  }
  /// <summary>
  /// Both substrings must appear somewhere in the line; their order is not checked.
  /// </summary>
  public static bool IsPageInitHandler(string line)
  {
    return _g1575._g1614(line, ".Init", 0, false) > -1 && _g1575._g1614(line, "Page_Init", 0, false) > -1;
  }
  /// <summary>
  /// Each of the type-header tests below looks for its keyword followed by a space anywhere in the
  /// line, so modifiers such as access words may come before it.
  /// </summary>
  public static bool IsClassHeader(string line)
  {
    return _g1575._g1617(line, _g1687._g1695 + " ", 0, true) > -1;
  }
  static bool IsModuleHeader(string line)
  {
    return _g1575._g1617(line, _g1687._g1763 + " ", 0, true) > -1;
  }
  public static bool IsStructureHeader(string line)
  {
    return _g1575._g1617(line, _g1687._g1793 + " ", 0, true) > -1;
  }
  public static bool IsEnumHeader(string line)
  {
    return _g1575._g1617(line, _g1687.Copyright_LorriVik_g1731 + " ", 0, true) > -1;
  }
  static bool IsInterfaceHeader(string line)
  {
    return _g1575._g1617(line, _g1687._g1755 + " ", 0, true) > -1;
  }
  /// <summary>
  /// Each of the three-part header tests requires the keyword to appear, and to appear followed by
  /// a space. It also rejects lines where the keyword is directly followed by _g1687._g1690, so the
  /// keyword in that position is not taken as a header.
  /// </summary>
  public static bool _g3090(string line)
  {
    return _g558._g569(line, _g1687._g1702) > -1 && _g1575._g1617(line, _g1687._g1702 + " ", 0, true) > -1 && _g1575._g1617(line, _g1687._g1702 + " " + _g1687._g1690, 0, true) == -1;
  }
  public static bool IsPropertyHeader(string line)
  {
    return _g558._g569(line, _g1687._g349) > -1 && _g1575._g1617(line, _g1687._g349 + " ", 0, true) > -1 && _g1575._g1617(line, _g1687._g349 + " " + _g1687._g1690, 0, true) == -1;
  }
  public static bool _g3092(string line)
  {
    return _g558._g569(line, _g1687._g347) > -1 && _g1575._g1617(line, _g1687._g347 + " ", 0, true) > -1 && _g1575._g1617(line, _g1687._g347 + " " + _g1687._g1690, 0, true) == -1;
  }
  static bool IsSubHeader(string line)
  {
    return _g558._g569(line, _g1687._g1794) > -1 && _g1575._g1617(line, _g1687._g1794 + " ", 0, true) > -1 && _g1575._g1617(line, _g1687._g1794 + " " + _g1687._g1690, 0, true) == -1;
  }
  public static bool IsOperatorHeader(string line)
  {
    return _g558._g569(line, _g1687._g1773) > -1 && _g1575._g1617(line, _g1687._g1773 + " ", 0, true) > -1 && _g1575._g1617(line, _g1687._g1773 + " " + _g1687._g1690, 0, true) == -1;
  }
  /// <summary>
  /// The Sub test runs first. It counts as a constructor when the _g1794 keyword is followed by "
  /// new". Otherwise the result comes from the _g3092 test, with isConstructor false.
  /// </summary>
  public static bool IsMethodHeader(string line, out bool isConstructor)
  {
    if (IsSubHeader(line))
    {
      isConstructor = _g1575._g1617(line, _g1687._g1794 + " new", 0, true) > -1;
      return true;
    }
    isConstructor = false;
    return _g3092(line);
  }
  /// <summary>
  /// _g3080 uses this test to bypass its delegate, Declare and operator checks.
  /// </summary>
  public static bool IsMustOverride(string line)
  {
    return _g1575._g1617(line, _g1687._g1765 + " ", 0, true) > -1;
  }
  public static bool IsEventDeclaration(string line)
  {
    return _g1575._g1617(line, _g1687._g1733 + " ", 0, true) > -1;
  }
  public static bool IsCustomEvent(string line)
  {
    return _g1575._g1617(line, _g1687.Copyright_LorriVik_g1701 + " ", 0, true) > -1;
  }
  public static bool IsDelegateDeclaration(string line)
  {
    return _g1575._g1617(line, _g1687._g1703 + " ", 0, true) > -1;
  }
  /// <summary>
  /// nameStart skips the keyword and one separating character. For example, a keyword found at 7
  /// with length 9 gives 17. Callers should first confirm the keyword with IsStructureHeader,
  /// because a missing keyword gives an index of -1 and a wrong start.
  /// </summary>
  public static string _g3099(string line)
  {
    var nameStart = _g1575._g1617(line, _g1687._g1793, 0, true) + _g1687._g1793.Length + 1;
    return _g798._g807(line, nameStart);
  }
  /// <summary>
  /// Same arithmetic as _g3099, using the _g1755 keyword. The caller should first confirm it with
  /// IsInterfaceHeader.
  /// </summary>
  public static string _g3100(string line)
  {
    var nameStart = _g1575._g1617(line, _g1687._g1755, 0, true) + _g1687._g1755.Length + 1;
    return _g798._g807(line, nameStart);
  }
  /// <summary>
  /// Finds where a member's name ends and reads the word ending just before that point. It first
  /// drops a leading '&lt;...&gt;' group, then uses, in order: a generic '&gt;' before '(', the
  /// earlier of '(' and the _g1690 keyword, an '=' before '(', and finally handlesIndex,
  /// implementsIndex, '=' or the end of the line.
  /// </summary>
  public static string Copyright_LorriVik_g3101(string line)
  {
    int end;
    // A leading angle-bracket group is removed through its match from _g290._g312. If it has no
    // match, the line is left unchanged.
    if (_g1575.Copyright_LorriVik_g1591(line, 0, '<', true))
    {
      var openAngle = line.IndexOf('<');
      var closeAngle = _g290._g312(line, openAngle);
      if (closeAngle > -1)
        line = line[(closeAngle + 1)..];
    }
    var asIndex = _g1575._g1617(line, _g1687._g1690, 0, true);
    var openParen = line.IndexOf('(');
    if (openParen > -1)
      if (_g1575._g1632(line, openParen - 1) == '>')
      {
        var closeAngle = line.LastIndexOf('>', openParen);
        end = _g290._g314(line, closeAngle);
        if (end == -1)
          return "";
      }
      else if (asIndex > -1)
        end = ((openParen >= asIndex) ? asIndex : openParen);
      else
      {
        var equalsIndex = line.IndexOf('=');
        // An '=' before the first '(' means the parenthesis belongs to the value, not to the name.
        if (equalsIndex > -1 && equalsIndex < openParen)
          end = equalsIndex;
        else
          end = openParen;
      }
    else if (asIndex > -1)
      end = asIndex;
    else
    {
      var handlesIndex = _g1575._g1617(line, " " + _g1687._g1749, 0, true);
      if (handlesIndex > -1)
        end = handlesIndex;
      else
      {
        var implementsIndex = _g1575._g1617(line, " " + _g1687.Copyright_LorriVik_g1751, 0, true);
        if (implementsIndex > -1)
          end = implementsIndex;
        else
        {
          var equalsIndex = line.IndexOf('=');
          if (equalsIndex > -1)
            end = equalsIndex;
          else
            end = line.Length;
        }
      }
    }
    return _g798._g804(line, end - 1);
  }
  /// <summary>
  /// Returns the type text after the last " As" match that _g290._g302 does not report as inside
  /// round brackets, so parameter types inside the argument list are ignored. It then strips
  /// attributes, initializers, constructor arguments and trailing clauses, and returns "" when no
  /// such match exists.
  /// </summary>
  public static string _g3102(string line, out bool isParenthesized)
  {
    isParenthesized = false;
    var asIndex = line.Length;
    while ((asIndex = _g1575._g1619(line, " As", asIndex - 1, true)) > -1 && _g290._g302(line, asIndex, _g288.Round)) ;
    if (asIndex > -1)
    {
      // The offset of 2 plus the keyword length moves past the matched text and the space after
      // it.
      var typeName = line[(asIndex + 2 + _g1687._g1690.Length)..].Trim();
      // A leading '<...>' group before the type is dropped through its matching close.
      if (typeName.StartsWith('<'))
      {
        var closeAngle = _g290._g295(typeName, 0);
        if (closeAngle > -1)
          typeName = typeName[(closeAngle + 1)..].TrimStart();
      }
      // In lines with the _g349 keyword, everything from the first '=' onward is an initializer
      // and is cut off.
      if (_g1575._g1617(line, _g1687._g349, 0, true) > -1)
      {
        var equalsIndex = typeName.IndexOf('=');
        if (equalsIndex > -1)
          typeName = typeName[..equalsIndex].TrimEnd();
      }
      // For "new" types, the text from "From" or the _g1805 keyword onward is removed. Trailing
      // constructor arguments are also dropped unless they start a generic "(Of " list, so "new
      // Foo(1, 2)" becomes "Foo" while "new List(Of Integer)" stays whole.
      if (_g558._g565(typeName, "new "))
      {
        typeName = typeName["new ".Length..];
        var fromIndex = _g1575._g1617(typeName, "From", 0, false);
        if (fromIndex > -1)
          typeName = typeName[..fromIndex].TrimEnd();
        var withIndex = _g1575._g1617(typeName, _g1687._g1805, 0, true);
        if (withIndex > -1)
          typeName = typeName[..withIndex].TrimEnd();
        if (typeName.EndsWith(')'))
        {
          var openParen = _g290.Copyright_LorriVik_g296(typeName, typeName.Length - 1);
          if (openParen > -1 && !_g1575.Copyright_LorriVik_g1591(typeName, openParen, "(Of ", false, true))
            typeName = typeName[..openParen].TrimEnd();
        }
      }
      // When the first bracket group is directly followed by the _g1805 keyword, the type is cut
      // right after that group.
      var parenIndex = _g1575._g1614(typeName, '(', 0);
      if (parenIndex > -1)
      {
        var closeParen = _g290.ElvaLin_g311(typeName, parenIndex);
        if (closeParen > -1 && closeParen + 1 < typeName.Length && _g1575.Copyright_LorriVik_g1591(typeName, closeParen + 1, _g1687._g1805, true, true))
          typeName = typeName[..(closeParen + 1)];
      }
      var implementsIndex = _g1575._g1617(typeName, _g1687.Copyright_LorriVik_g1751, 0, true);
      if (implementsIndex > -1)
        typeName = typeName[..implementsIndex].TrimEnd();
      var handlesIndex = _g1575._g1617(typeName, _g1687._g1749, 0, true);
      if (handlesIndex > -1)
        typeName = typeName[..handlesIndex].TrimEnd();
      // isParenthesized is set only when the first '(' matches the final ')'. For example,
      // "(Integer, String)" qualifies, but "(A)(B)" does not, because the first group closes at 2.
      if (typeName.StartsWith('(') && typeName.EndsWith(')') && _g290._g295(typeName, 0) == typeName.Length - 1)
        isParenthesized = true;
      return typeName;
    }
    return "";
  }
  /// <summary>
  /// Uses the first '(' in the line. If there is none, it returns "".
  /// </summary>
  public static string GetWordBeforeParen(string line)
  {
    var openParen = line.IndexOf('(');
    if (openParen > -1)
      return _g798._g805(line, openParen - 1);
    return "";
  }
  /// <summary>
  /// Splits the trimmed text before the first '(' on spaces and returns the word after the first
  /// token that equals _g347 or _g1794 exactly. Without such a token, it returns the sixth word if
  /// there is one, and "" otherwise.
  /// </summary>
  public static string _g3104(string line)
  {
    var openParen = line.Trim().IndexOf('(');
    if (openParen > -1)
    {
      var words = _g1575.Copyright_LorriVik_g1611(line.Trim()[..openParen], ' ', false);
      // The loop stops one short of the end, so words[i + 1] always exists when a keyword matches.
      for (var i = 0; i < words.Count - 1; i++)
        if (words[i] == _g1687._g347 || words[i] == _g1687._g1794)
          return words[i + 1];
      return words.Count > 5 ? words[5] : "";
    }
    return "";
  }
  /// <summary>
  /// True when "Declare" is found and either _g347 or _g1794 occurs at or after its position.
  /// </summary>
  static bool IsDeclareStatement(string line)
  {
    var declareIndex = _g1575._g1617(line, "Declare", 0, true);
    if (declareIndex > -1)
    {
      if (_g1575._g1617(line, _g1687._g347, declareIndex, true) > -1)
        return true;
      if (_g1575._g1617(line, _g1687._g1794, declareIndex, true) > -1)
        return true;
    }
    return false;
  }
  /// <summary>
  /// Accepts a bare keyword, the keyword directly followed by "(" or " (", or one of five fixed
  /// modifier sequences before it. Modifiers in any other order, or any other combination, are
  /// rejected.
  /// </summary>
  public static bool IsSetAccessorHeader(string line)
  {
    if (_g558._g569(line, _g1687._g1789) > -1 && (line == _g1687._g1789 || _g558._g565(line, _g1687._g1789 + "(") || _g558._g565(line, _g1687._g1789 + " (") || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1780 + " " + _g1687._g1789, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1747 + " " + _g1687._g1789, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1789, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747 + " " + _g1687._g1789, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1789, false, true)))
      return true;
    return false;
  }
  /// <summary>
  /// The same pattern as IsSetAccessorHeader with the _g1748 keyword, except that no "(" forms are
  /// accepted.
  /// </summary>
  public static bool IsGetAccessorHeader(string line)
  {
    if (_g558._g569(line, _g1687._g1748) > -1 && (line == _g1687._g1748 || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1780 + " " + _g1687._g1748, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1747 + " " + _g1687._g1748, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1748, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747 + " " + _g1687._g1748, false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1748, false, true)))
      return true;
    return false;
  }
  /// <summary>
  /// Decides whether some occurrence of name in the line is a use of it. Occurrences followed by
  /// '(' or '[' are skipped unless the only text before them is _g1784 or _g1785. A preceding
  /// AddressOf rejects the whole line, not just that occurrence.
  /// </summary>
  public static bool ReferencesName(string line, string name, bool skipQueries)
  {
    // With skipQueries, any line containing "from" or "aggregate" is treated as having no
    // reference.
    if (skipQueries && (_g1575._g1617(line, "from", 0, false) > -1 || _g1575._g1617(line, "aggregate", 0, false) > -1))
      return false;
    var index = -1;
    // Each pass searches from one character after the previous match, so overlapping and repeated
    // occurrences are all examined.
    while ((index = _g1575._g1617(line, name, index + 1, false)) > -1)
    {
      if (index > 0 && _g1575._g1592(line, index - 1, "AddressOf", true, true))
        return false;
      var afterName = index + name.Length;
      if (line.Length > afterName)
      {
        var c = _g1575._g1630(line, index + name.Length);
        if (c == '(')
        {
          var before = line.AsSpan().Slice(0, index).Trim();
          if (before.SequenceEqual(_g1687._g1784.AsSpan()) || before.SequenceEqual(_g1687._g1785.AsSpan()))
            return true;
        }
        switch (c)
        {
          case '(':
          case '[':
            continue;
        }
        // An occurrence counts when it is not followed by '.', _g1840._g1872 rejects it, and it is
        // not inside "NameOf(". It must also not come right after new, return, Of, _g1690, _g1756
        // or _g1757, or it must start the line.
        if (c != '.' && !_g1840._g1872(line, name, index) && (index <= 0 || !_g1575._g1592(line, index - 1, "NameOf(", true, false)))
        {
          var previousWord = _g798._g804(line, index - 1);
          if (index <= 0 || !_g558._g575(previousWord, new[] { "new", "return", "Of", _g1687._g1690, _g1687.ElvaLin_g1756, _g1687._g1757 }))
            return true;
        }
      }
      else
      {
        // An occurrence that ends the line counts unless the trimmed text before it ends with "
        // As" or " As new". For example, "y = x" with name "x" gives true, while "Dim z As x"
        // gives false.
        var before = line.AsSpan().Slice(0, index).Trim();
        if (_g558._g567(before, " As") || _g558._g567(before, " As new"))
          return false;
        return true;
      }
    }
    return false;
  }
  /// <summary>
  /// True only when the line contains '=', starts with name, and its form from _g558._g562 starts
  /// with name followed by one of the listed operators. For example, if that form is "x+=1", the
  /// name + "+=" test matches. Operators not in the list, such as "^=", return false.
  /// </summary>
  public static bool IsAssignmentTo(string line, string name)
  {
    if (line.IndexOf('=') == -1)
      return false;
    if (!_g1575.Copyright_LorriVik_g1591(line, 0, name, true, false))
      return false;
    var compact = _g558._g562(line);
    return _g1575.Copyright_LorriVik_g1591(compact, 0, name + "=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "+=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "-=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "/=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "\\=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "*=", false, false) || _g1575.Copyright_LorriVik_g1591(compact, 0, name + "&=", false, false);
  }
  public static bool _g3110(string line)
  {
    return _g1575._g1617(line, _g1687.Copyright_LorriVik_g1791, 0, true) > -1;
  }
  /// <summary>
  /// Compared case-insensitively, so "collection" and "vb6.COLLECTION" are members too.
  /// </summary>
  static readonly System.Collections.Generic.HashSet<string> VbCollectionNames = new(System.StringComparer.OrdinalIgnoreCase) { "Collection", "VisualBasic.Collection", "VB6.Collection" };
  public static bool _g3112(string typeName)
  {
    return VbCollectionNames.Contains(typeName) && (typeName.IndexOf('.') != -1 || !_g558.Copyright_LorriVik_g561(typeName, "Collection") || !(_g1442._g1545("Collection", "System.Collections.ObjectModel.Collection") || _g2820._g2018._g1139("Collection")));
  }
  /// <summary>
  /// Finds the last '#' at or before index and the next '#' after it. It returns true when
  /// IsDateLiteralText accepts the text between them. index must be a valid position in line,
  /// because LastIndexOf throws otherwise.
  /// </summary>
  public static bool _g3113(string line, int index)
  {
    int start;
    if ((start = line.LastIndexOf('#', index)) > -1)
    {
      var end = line.IndexOf('#', start + 1);
      if (end > start && IsDateLiteralText(line[(start + 1)..end]))
        return true;
    }
    return false;
  }
  /// <summary>
  /// True when _g1575._g1600 reports false for the text against the set of digits, space, '-', '/',
  /// ':' and the letters a, p and m in either case.
  /// </summary>
  public static bool IsDateLiteralText(string text)
  {
    return !_g1575._g1600(text, "0123456789 -/:aApPmM");
  }
  /// <summary>
  /// Splits an event declaration into its parts. Without an _g1690 clause outside the parentheses,
  /// the event gets a generated delegate name. With the clause, the declared delegate type and any
  /// "(Of ...)" arguments are returned instead.
  /// </summary>
  public static void _g3115(string line, out string eventName, out string generatedDelegateName, out string delegateTypeName, out string genericArguments)
  {
    var openParen = line.IndexOf('(');
    var asIndex = _g1575._g1617(line, _g1687._g1690, 0, true);
    // An _g1690 keyword that appears after the '(' belongs to a parameter, so it is ignored.
    if (openParen > -1 && asIndex > openParen)
      asIndex = -1;
    if (asIndex == -1)
    {
      var nameStart = _g1575._g1617(line, _g1687._g1733, 0, true) + _g1687._g1733.Length + 1;
      if (openParen == -1)
        eventName = line[nameStart..].Trim();
      else
        eventName = line[nameStart..openParen].Trim();
      // For example, an event named "Changed" gets the delegate name "ChangedEventHandler".
      generatedDelegateName = eventName + "EventHandler";
      delegateTypeName = "";
      genericArguments = "";
    }
    else
    {
      generatedDelegateName = "";
      var typeStart = asIndex + _g1687._g1690.Length;
      delegateTypeName = _g798._g808(line, typeStart);
      eventName = _g798._g804(line, asIndex - 1).Trim();
      // afterType is the position just after the delegate type name. The generic arguments, if
      // any, must start exactly there.
      var afterType = _g558._g569(line, delegateTypeName, typeStart) + delegateTypeName.Length;
      if (afterType < line.Length && _g1575.Copyright_LorriVik_g1591(line, afterType, "(Of ", true, true))
      {
        var genericOpen = line.IndexOf('(', afterType);
        var genericClose = _g290._g295(line, genericOpen);
        // The range includes both the '(' and its matching ')', so the result looks like "(Of T)".
        genericArguments = line[genericOpen..(1 + genericClose)];
      }
      else
        genericArguments = "";
    }
  }
  /// <summary>
  /// LambdaMethodHeader also counts here, although _g3080 never returns it.
  /// </summary>
  public static bool IsMethodHeaderKind(Copyright_LorriVik_g3066 kind)
  {
    return kind is Copyright_LorriVik_g3066.StandardMethodHeader or Copyright_LorriVik_g3066.OperatorMethodHeader or Copyright_LorriVik_g3066.PropertyMethodHeader or Copyright_LorriVik_g3066.ConstructorMethodHeader or Copyright_LorriVik_g3066.LambdaMethodHeader;
  }
  /// <summary>
  /// Same arithmetic as _g3099, using the _g1695 keyword. The caller should first confirm it with
  /// IsClassHeader.
  /// </summary>
  public static string _g3117(string line)
  {
    var nameStart = _g1575._g1617(line, _g1687._g1695, 0, true) + _g1687._g1695.Length + 1;
    return _g798._g807(line, nameStart);
  }
  /// <summary>
  /// Same arithmetic as _g3099, using the _g1763 keyword. The caller should first confirm it with
  /// IsModuleHeader.
  /// </summary>
  public static string _g3118(string line)
  {
    var nameStart = _g1575._g1617(line, _g1687._g1763, 0, true) + _g1687._g1763.Length + 1;
    return _g798._g807(line, nameStart);
  }
  public static bool _g3119(string name, System.Collections.Generic.IReadOnlyList<string> lines, int index)
  {
    return _g1840.Copyright_LorriVik_g1866(lines, _g1687._g1694 + " " + name, _g334.Local, index + 1, false, true, out _, _g1687._g1694 + " " + name + " As");
  }
  public static bool _g3120(string name, System.Collections.Generic.IReadOnlyList<string> lines, int index)
  {
    return _g1840.Copyright_LorriVik_g1866(lines, _g1687.Copyright_LorriVik_g1746 + " " + name, _g334.Local, index + 1, false, false, out _, "");
  }
  public static string Copyright_LorriVik_g3121(string line)
  {
    var nameStart = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1731, 0, true) + _g1687.Copyright_LorriVik_g1731.Length + 1;
    return _g798._g807(line, nameStart);
  }
  /// <summary>
  /// Recognizes a statement that starts with name followed by a bracket group and an assignment
  /// operator. It returns the operator and the trimmed value after it. For example, "a(i) += 2"
  /// gives "+=" and "2".
  /// </summary>
  public static bool _g3122(string line, string name, int index, out string value, out string assignmentOperator)
  {
    value = "";
    assignmentOperator = "";
    if (line.IndexOf('=') == -1)
      return false;
    var expression = _g1208._g1272(line, index + name.Length, ElvaLin_g1206.None);
    // The expression found by _g1208._g1272 from just after name is measured back from index. The
    // text before it must be whitespace only, so the match has to begin the statement.
    if (line.AsSpan().Slice(0, index - (expression.Length - name.Length)).IsWhiteSpace())
    {
      var openParen = _g1208._g1249(line, index, name, out _);
      if (openParen == -1)
        return false;
      var closeParen = _g290._g295(line, openParen);
      if (closeParen > -1)
      {
        var rest = line.AsSpan()[(closeParen + 1)..].TrimStart();
        // '=' is tested first, so "a(1) = b" gives "=". Only the listed operators are recognized,
        // and "&=" or "^=" leave assignmentOperator empty, which returns false.
        if (rest.Length > 0)
          if (rest[0] == '=')
            assignmentOperator = "=";
          else if (_g558._g565(rest, "+="))
            assignmentOperator = "+=";
          else if (_g558._g565(rest, "-="))
            assignmentOperator = "-=";
          else if (_g558._g565(rest, "*="))
            assignmentOperator = "*=";
          else if (_g558._g565(rest, "/="))
            assignmentOperator = "/=";
          else if (_g558._g565(rest, "\\="))
            assignmentOperator = "\\=";
        if (assignmentOperator.Length > 0)
        {
          // The operator is searched for again from just past the ')', so the value begins right
          // after its real position in the line.
          var operatorIndex = _g558._g569(line, assignmentOperator, closeParen + 1);
          value = line[(operatorIndex + assignmentOperator.Length)..].Trim();
          return true;
        }
      }
    }
    return false;
  }
  /// <summary>
  /// Returns true when the '=' at equalsIndex is read as a comparison rather than as this
  /// statement's assignment. It returns false for "=&gt;", "==" and "=&lt;", and for '=' after an
  /// operator character or inside a quoted "'='". It also returns false for query Let, By, Select
  /// and Into bindings, for initializer members and for lambda bodies.
  /// </summary>
  public static bool _g3123(string line, int equalsIndex, int assignmentIndex)
  {
    // Lines starting with '#' always count as comparisons, as do lines starting with "if" or "else
    // if" that get past the earlier rejections.
    if (_g1575.Copyright_LorriVik_g1591(line, 0, '#', true))
      return true;
    if (equalsIndex + 1 < line.Length)
    {
      if (line[equalsIndex + 1] == '>')
        return false;
      if (line[equalsIndex + 1] == '=')
        return false;
      if (line[equalsIndex + 1] == '<')
        return false;
    }
    string precedingWord;
    if (equalsIndex - 1 > -1)
    {
      var c = line[equalsIndex - 1];
      switch (c)
      {
        case '!':
        case '<':
        case '>':
        case '+':
        case '-':
        case '*':
        case '/':
        case '\\':
        case '^':
        case '%':
        case ':':
          return false;
      }
      if (equalsIndex - 1 == _g558._g569(line, "'='", equalsIndex - 1))
        return false;
    }
    if (_g1575.Copyright_LorriVik_g1591(line, 0, "if", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "else if", true, true))
      return true;
    // In query lines, an '=' after a comma-separated name, after Let, By, Select or Into, or
    // before "Group" is a binding rather than a comparison.
    if (_g1575._g1617(line, "from", 0, false) > -1 || _g1575._g1617(line, "aggregate", 0, false) > -1)
    {
      if (_g798._g808(line, equalsIndex + 1) == "Group")
        return false;
      var word = _g798._g805(line, equalsIndex - 1);
      if (word.Length > 0)
      {
        var wordIndex = _g558._g574(line, word, equalsIndex);
        if (wordIndex > 0)
        {
          if (_g1575._g1592(line, wordIndex - 1, ',', true))
            return false;
          var keyword = _g798._g805(line, wordIndex - 1);
          if (_g558.Copyright_LorriVik_g561(keyword, "Let") || _g558.Copyright_LorriVik_g561(keyword, "By") || _g558.Copyright_LorriVik_g561(keyword, "Select") || _g558.Copyright_LorriVik_g561(keyword, "Into"))
            return false;
        }
      }
    }
    // Inside curly brackets, a ".Member =" that follows '{', ',' or "Key" is an initializer
    // assignment.
    if (_g290._g302(line, equalsIndex, _g288.Curly))
    {
      var member = _g798._g805(line, equalsIndex - 1);
      if (member.Length > 0 && member[0] == '.')
      {
        var memberIndex = _g558._g574(line, member, equalsIndex);
        if (memberIndex > 0)
        {
          var previous = _g1575._g1632(line, memberIndex - 1);
          if (previous == '{' || previous == ',')
            return false;
          if (_g1575._g1592(line, memberIndex - 1, "Key", true, false))
            return false;
        }
      }
    }
    precedingWord = _g798._g805(line, equalsIndex - 1);
    if (precedingWord.Length > 0)
    {
      var precedingIndex = _g558._g574(line, precedingWord, equalsIndex);
      if (precedingIndex > 0 && _g1575._g1592(line, precedingIndex - 1, "=>", true, true))
        return false;
    }
    // Inside round brackets, "for" and "using" lines are rechecked without their first bracket
    // pair. For example, in "using (a = b)" the '=' at 9 moves to 8 in "using a = b" and is no
    // longer inside brackets, so the result is false. Other bracketed '=' signs are comparisons.
    if (_g290._g302(line, equalsIndex, _g288.Round))
    {
      if (_g1575.Copyright_LorriVik_g1591(line, 0, "for", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "using", true, true))
      {
        var openParen = line.IndexOf('(');
        var closeParen = _g290._g295(line, openParen);
        var input = line.Remove(closeParen, 1).Remove(openParen, 1);
        // Both removals come from positions at or after the '=' except the '(' before it, so the
        // '=' moves left by exactly one.
        var shiftedIndex = equalsIndex - 1;
        if (!_g290._g302(input, shiftedIndex, _g288.Round))
          return false;
      }
      else
        return true;
    }
    if (_g1575.Copyright_LorriVik_g1591(line, 0, "return ", true, true))
      return true;
    // Outside all these cases, any '=' other than the one the caller marks as the assignment is a
    // comparison.
    if (equalsIndex != assignmentIndex)
      return true;
    return false;
  }
  /// <summary>
  /// Looks for a chained constructor call, checking _g810._g850 + ".New", then "this.New", then
  /// "MyClass.New". Only the first one found gets its index; the others stay -1. A line without '.'
  /// returns false at once.
  /// </summary>
  public static bool IsConstructorChainCall(string line, out int baseIndex, out int thisIndex, out int myClassIndex)
  {
    baseIndex = -1;
    thisIndex = -1;
    myClassIndex = -1;
    if (line.IndexOf('.') > -1)
    {
      baseIndex = _g1575._g1617(line, _g810._g850 + ".New", 0, false);
      if (baseIndex > -1)
        return true;
      thisIndex = _g1575._g1617(line, "this.New", 0, false);
      if (thisIndex > -1)
        return true;
      myClassIndex = _g1575._g1617(line, "MyClass.New", 0, false);
      if (myClassIndex > -1)
        return true;
    }
    return false;
  }
  public static bool IsConstructorChainCall(string line)
  {
    return IsConstructorChainCall(line, out _, out _, out _);
  }
  /// <summary>
  /// Works out how an argument passed by reference must be handled. Literals, constants,
  /// properties, function calls, indexed elements, this, base, new and AddHandler-style arguments
  /// cannot be passed directly. Outside DoWhileBlock and SwitchBlock they get a temporary; inside
  /// those blocks a message is recorded instead.
  /// </summary>
  public static void AnalyzeRefArgument(string line, string argument, out bool isPropertyArgument, out bool needsTemporary, out bool needsAssignBack, out bool isAddHandler, out _g1207 blockKind, bool flag)
  {
    isPropertyArgument = false;
    needsTemporary = false;
    needsAssignBack = false;
    isAddHandler = false;
    blockKind = _g1207.NoBlock;
    var isFunctionCall = false;
    var isPropertyValue = false;
    var isConstantSymbol = false;
    var isTypeQualified = false;
    var isIndexedElement = false;
    var isThis = false;
    var isBase = false;
    var isNewExpression = false;
    var isSpecialSymbol = false;
    blockKind = _g1208.Copyright_LorriVik_g1291(line, flag);
    var isLiteral = _g1208._g1238(argument) || _g1208._g1268(argument);
    if (!isLiteral)
    {
      if (_g798._g803(argument))
      {
        if (argument == "this")
          isThis = true;
        else if (argument == "base")
          isBase = true;
        else
        {
          var symbol = _g2820._g2018.FindVariable(argument);
          if (symbol != null)
          {
            if (symbol.IsConstant)
              isConstantSymbol = true;
            else if (symbol.OmitEmptyParentheses)
              isSpecialSymbol = true;
            else if (symbol.IsModuleMember && Options.Copyright_LorriVik_g2561._g2594(argument))
              isPropertyArgument = true;
          }
          else if (Copyright_LorriVik_g741._g752(argument, out isPropertyValue))
          {
            isPropertyArgument = true;
            var dotIndex = argument.LastIndexOf('.');
            if (dotIndex > -1 && _g1442._g144(argument[..dotIndex], out var qualifier, out var second, out var third, false, false) && second.Length == 0 && third.Length == 0 && Copyright_LorriVik_g741._g138(qualifier))
              isTypeQualified = true;
          }
          else if (_g2820._g2018._g1185(argument + "()"))
            isFunctionCall = true;
        }
      }
      else if (_g1575.Copyright_LorriVik_g1591(argument, 0, "new", false, true))
        isNewExpression = true;
      else if (_g1575.Copyright_LorriVik_g1591(argument, 0, _g1687._g1688, false, true))
        isAddHandler = true;
      else if (argument.Length > 0 && argument.EndsWith(')'))
      {
        var openParen = _g290.Copyright_LorriVik_g296(argument, argument.Length - 1);
        if (openParen > -1)
          if (openParen == 0)
            needsTemporary = true;
          else
          {
            var callee = argument[..openParen];
            // Calls ending in ".ToString" or containing "Convert.To" are function calls, while
            // ".Item" calls are indexed elements. Other calls go to _g1840._g1843, and then to the
            // _g2820._g2018 lookup. For dotted arguments that lookup fails, the _g2017._g2018
            // lookup is tried as well.
            if (_g558._g567(callee, ".ToString"))
              isFunctionCall = true;
            else if (_g558._g569(callee, "Convert.To") > -1)
              isFunctionCall = true;
            else if (_g558._g567(callee, ".Item"))
              isIndexedElement = true;
            else
            {
              if (_g1840._g1843(callee))
                isFunctionCall = true;
              bool unusedFlag;
              if (!isFunctionCall && !_g2820._g2018.Copyright_LorriVik_g2021(argument, out unusedFlag, out isFunctionCall, out isPropertyArgument, out isPropertyValue, out isIndexedElement) && argument.IndexOf('.') > -1)
                _g2017._g2018.Copyright_LorriVik_g2021(argument, out unusedFlag, out isFunctionCall, out isPropertyArgument, out isPropertyValue, out isIndexedElement);
            }
          }
      }
    }
    if (isLiteral | isPropertyArgument | isFunctionCall | isConstantSymbol | isSpecialSymbol | isIndexedElement | isThis | isBase | isAddHandler | isNewExpression)
      if (blockKind == _g1207.DoWhileBlock || blockKind == _g1207.SwitchBlock)
      {
        if (isPropertyValue)
          Copyright_LorriVik_g886._g908(_g367.FollowingLineChangedValueOfProperty, argument);
        else if (isIndexedElement)
          Copyright_LorriVik_g886._g908(_g367.FollowingLineChangedValueOfIndexedElement, argument);
        else
          Copyright_LorriVik_g886._g908(_g367.PassingConstantFunctionCallOrPropertyCallAsRefArg);
      }
      else
      {
        // needsAssignBack is true only for property values or indexed elements that are not this,
        // base or type-qualified. These targets can take the updated value back after the call.
        needsTemporary = true;
        if (!(isThis || isBase || isTypeQualified))
          needsAssignBack = isPropertyValue | isIndexedElement;
      }
  }
  /// <summary>
  /// Returns the index of the ')' that closes the group opened at openIndex, extended over groups
  /// that follow directly. For example, "f(1)(2)" with openIndex 1 gives 6. It returns -1 for an
  /// openIndex of -1, or whenever AppCore._g43 is set during the loop.
  /// </summary>
  public static int Copyright_LorriVik_g3126(string line, int openIndex)
  {
    if (openIndex == -1)
      return -1;
    var closeIndex = _g290._g295(line, openIndex);
    var more = true;
    while (more)
    {
      if (AppCore._g43)
        return -1;
      if (line.Length > closeIndex + 1)
      {
        if (line[closeIndex + 1] == '(')
          closeIndex = _g290._g295(line, closeIndex + 1);
        else
          more = false;
      }
      else
        more = false;
    }
    return closeIndex;
  }
  /// <summary>
  /// Splits text on spaces. The first part is the name and the third part is the type, skipping the
  /// word between them. For example, "x As Integer" gives "x" and "Integer". A single part gets the
  /// type "Object".
  /// </summary>
  public static void _g3127(string text, out string name, out string typeName)
  {
    var parts = _g1575.Copyright_LorriVik_g1611(text, ' ', false);
    name = parts[0].Trim();
    if (parts.Count == 1)
      typeName = "Object";
    else
      typeName = parts[2].Trim();
  }
  /// <summary>
  /// Drops the leading _g503 keyword and trims the rest. The trimmed line must start with that
  /// keyword, as it does for lines that _g3080 classifies as NamespaceStatement.
  /// </summary>
  public static string _g3128(string line)
  {
    return line.Trim()[_g1687._g503.Length..].Trim();
  }
  /// <summary>
  /// Looks just past the five letters of "Await". It returns true when a '(' there is followed by
  /// "new " or "From ", or when _g798._g799 accepts the character there.
  /// </summary>
  public static bool _g3129(string line, int awaitIndex)
  {
    var afterAwait = awaitIndex + "Await".Length;
    if (afterAwait < line.Length)
    {
      var c = _g1575._g1630(line, afterAwait);
      if (c == '(')
      {
        var openParen = line.IndexOf('(', afterAwait);
        if (openParen + 1 < line.Length && (_g1575.Copyright_LorriVik_g1591(line, openParen + 1, "new ", true, true) || _g1575.Copyright_LorriVik_g1591(line, openParen + 1, "From ", true, false)))
          return true;
      }
      else if (_g798._g799(c))
      {
        return true;
      }
    }
    return false;
  }
  public static bool IsFollowedByAssignment(System.Collections.Generic.List<string> lines, int index, string name)
  {
    int nextIndex;
    string value;
    bool isSameLine;
    return IsFollowedByAssignment(lines, index, name, out nextIndex, out value, out isSameLine);
  }
  /// <summary>
  /// Checks whether the line after index, found by _g1208._g1262, has the form name=value with no
  /// further use of name in the value. If so, it returns that line's index and the trimmed value.
  /// IsSameLine reports whether _g1208._g1263 finds an earlier line than that one.
  /// </summary>
  public static bool IsFollowedByAssignment(System.Collections.Generic.List<string> lines, int index, string name, out int nextIndexInvolve, out string value, out bool IsSameLine)
  {
    nextIndexInvolve = -1;
    value = "";
    IsSameLine = false;
    var nextIndex = _g1208._g1262(lines, index + 1);
    if (nextIndex > -1)
    {
      var nextLine = lines[nextIndex].Trim();
      if (nextLine.IndexOf('=') == -1)
        return false;
      if (_g558._g565(nextLine, name))
      {
        var length = name.Length;
        // The character that _g1575._g1630 reports right after name must be '=', so "x += 1" or
        // "xy = 1" do not match for name "x".
        if (_g1575._g1630(nextLine, length) == '=')
        {
          var equalsIndex = nextLine.IndexOf('=', length);
          var assigned = nextLine[(equalsIndex + 1)..];
          Copyright_LorriVik_g316._g325(ref assigned, out _);
          // A value that mentions name again, such as "x = x + 1", is rejected.
          if (_g1575._g1617(assigned, name, 0, false) == -1)
          {
            nextIndexInvolve = nextIndex;
            value = assigned.Trim();
            IsSameLine = _g1208._g1263(lines, index + 1) < nextIndex;
            return true;
          }
        }
      }
    }
    return false;
  }
  /// <summary>
  /// Returns "" when index is -1. Otherwise it returns the type that _g1442._g1150 reads from the
  /// text after index, or "Integer" when that type is empty.
  /// </summary>
  public static string ElvaLin_g3131(string line, int index)
  {
    if (index > -1)
    {
      var typeName = _g1442._g1150(line[(index + 1)..].Trim(), true);
      if (typeName.Length > 0)
        return typeName;
      return "Integer";
    }
    return "";
  }
  /// <summary>
  /// Looks up the left-trimmed line as a whole key. Inside methods it also tests the Get and Set
  /// accessor headers; outside them only type-level endings are recognized. Trailing spaces or
  /// comments give None.
  /// </summary>
  public static _g3067 _g3134(string line, bool isInMethod)
  {
    var trimmed = line.TrimStart();
    if (isInMethod)
    {
      if (MethodLevelKinds.TryGetValue(trimmed, out var value))
        return value;
      if (IsGetAccessorHeader(trimmed))
        return _g3067.Get;
      if (IsSetAccessorHeader(trimmed))
        return _g3067.Set;
    }
    else if (TypeLevelKinds.TryGetValue(trimmed, out var value2))
      return value2;
    return _g3067.None;
  }
  /// <summary>
  /// Removes the leading _g1754 keyword. If a "(Of " list is present, it splits the rest into a
  /// base name and the "(Of ...)" text. For example, "Foo(Of T)" gives "Foo" and "(Of T)".
  /// </summary>
  public static void _g3135(string line, out string baseName, out string typeArguments)
  {
    var text = _g1575._g1608(line.Trim(), _g1687._g1754 + " ", "", false, true).Trim();
    if (text.IndexOf('(') > -1)
    {
      var ofIndex = _g1575._g1614(text, "(Of ", 0, true);
      if (ofIndex > -1)
      {
        typeArguments = text[ofIndex..];
        baseName = text[..ofIndex].TrimEnd();
        return;
      }
    }
    typeArguments = "";
    baseName = text;
  }
  public static void ParseInheritsList(string line, out System.Collections.Generic.List<string> names, out System.Collections.Generic.List<string> typeArguments)
  {
    names = new System.Collections.Generic.List<string>();
    typeArguments = new System.Collections.Generic.List<string>();
    var text = _g1575._g1608(line.Trim(), _g1687._g1754 + " ", "", false, true);
    foreach (var item in _g1575.Copyright_LorriVik_g1611(text, ',', false))
    {
      _g1208.Copyright_LorriVik_g1251(item.Trim(), out var name, out var arguments, out _);
      names.Add(name);
      typeArguments.Add(arguments);
    }
  }
  public static bool _g3137(string line, string name)
  {
    if (line.IndexOf('.') > -1)
    {
      var index = -1;
      while ((index = _g1575._g1617(line, name, index + 1, false)) > -1)
        if (_g1575._g1630(line, index + name.Length) == '.' && !Copyright_LorriVik_g741._g755(_g798._g807(line, index + name.Length + 1)))
          return true;
    }
    return false;
  }
  /// <summary>
  /// Returns the type parameter names from the first parenthesis of a declaration, or null when
  /// that parenthesis is not an "(Of " list or is unmatched. Constraints after "As" and leading
  /// "Out " or "In " are removed. For example, "Box(Of In T, U As IComparable)" gives T and U.
  /// </summary>
  public static System.Collections.Generic.List<string> GetTypeParameters(string declaration)
  {
    if (declaration.IndexOf('(') == -1)
      return null;
    var ofIndex = _g1575._g1614(declaration, "(Of ", 0, true);
    if (ofIndex == -1)
      return null;
    // A "(Of " that appears after an earlier '(' belongs to a parameter or a value, not to the
    // declaration, so null is returned.
    if (ofIndex > declaration.IndexOf('('))
      return null;
    var closeParen = _g290._g295(declaration, ofIndex);
    if (closeParen == -1)
      return null;
    var parameters = new System.Collections.Generic.List<string>();
    var input = _g290.ElvaLin_g291(declaration, ofIndex, closeParen);
    input = _g1575._g1608(input, "Of ", "", false, true);
    System.Collections.Generic.List<string> list;
    // Text without a comma becomes a one-item list directly, without going through the split
    // helper.
    if (input.IndexOf(',') == -1)
      list = [input];
    else
      list = _g1575.Copyright_LorriVik_g1611(input, ',', false);
    for (var i = 0; i < list.Count; i++)
    {
      var parameter = list[i].Trim();
      var asIndex = _g1575._g1617(parameter, "As", 0, true);
      if (asIndex > -1)
        parameter = parameter[..asIndex].TrimEnd();
      if (_g1575.Copyright_LorriVik_g1591(parameter, 0, "Out ", false, true))
        parameter = _g1575._g1610(parameter, "Out ", "", false, true);
      else if (_g1575.Copyright_LorriVik_g1591(parameter, 0, "In ", false, true))
        parameter = _g1575._g1610(parameter, "In ", "", false, true);
      parameters.Add(parameter);
    }
    return parameters;
  }
  /// <summary>
  /// Collects type parameters and a constraint list for each one. The constraints "Class", "new"
  /// and "Structure", matched exactly, are left out. Both outputs are null when GetTypeParameters
  /// returns null.
  /// </summary>
  public static void _g3139(string declaration, out System.Collections.Generic.List<string> typeParameters, out System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> constraints)
  {
    typeParameters = GetTypeParameters(declaration);
    if (typeParameters == null)
    {
      constraints = null;
      return;
    }
    constraints = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>();
    foreach (var parameter in typeParameters)
    {
      // Only the first occurrence of the parameter followed by " As" in the whole declaration is
      // used. A parameter without one gets no entry.
      var asIndex = _g1575._g1617(declaration, parameter + " As", 0, true);
      if (asIndex <= -1)
        continue;
      string constraintText;
      // constraintStart is just past the parameter, one space and the two letters of "As", which
      // is where '{' or the single constraint begins.
      var constraintStart = asIndex + parameter.Length + 1 + "As".Length;
      // A braced list is read with _g290._g292. For example, "T As {Class, IDisposable}" leaves
      // "IDisposable" as T's only stored constraint.
      if (_g1575._g1630(declaration, constraintStart) == '{')
      {
        var index = declaration.IndexOf('{', constraintStart);
        constraintText = _g290._g292(declaration, index);
      }
      else
        constraintText = _g1208._g1273(declaration, constraintStart, ElvaLin_g1206.None).Trim();
      if (constraintText.Length <= 0)
        continue;
      System.Collections.Generic.List<string> list;
      if (constraintText.IndexOf(',') == -1)
        list = [constraintText];
      else
        list = _g1575.Copyright_LorriVik_g1611(constraintText, ',', false);
      for (var i = 0; i < list.Count; i++)
      {
        var constraint = list[i].Trim();
        if (constraint is "Class" or "new" or "Structure")
          continue;
        // TryAdd creates the list on the first kept constraint, so a parameter whose only
        // constraints are skipped ones gets no key at all.
        constraints.TryAdd(parameter, []);
        constraints[parameter].Add(constraint);
      }
    }
  }
}
