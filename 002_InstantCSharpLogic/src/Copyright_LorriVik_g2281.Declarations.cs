using System;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.CodeConverter.CSharp.VB;

internal sealed partial class Copyright_LorriVik_g2281
{
    /// <summary>
    /// When _g2129._g2133 reports handlers for fieldName, the declaration becomes a backing field
    /// named "_" + fieldName plus a property with the original name. The property's setter runs
    /// handler code against the old value, stores the new value, then runs handler code against it.
    /// For example, field btn yields backing field _btn and property btn, whose getter returns
    /// _btn. handled tells the caller whether anything was written.
    /// </summary>
    private void _g2349(ref string declarationLine, string fieldName, StringBuilder output, string access, out bool handled)
    {
        handled = false;
        List<_g2152> eventHandlers;
        // A null or empty handler list leaves handled false, writes nothing to output and leaves
        // declarationLine unchanged.
        _g2129._g2133(fieldName, out eventHandlers);
        if (eventHandlers != null && eventHandlers.Count > 0)
        {
            // The unmodified text is kept because the property header is cut from it, keeping the
            // original access and name, while declarationLine is rewritten into the private field.
            string originalLine = declarationLine;
            string indent = _g1575.Copyright_LorriVik_g1586(declarationLine);
            string attribute = "System.Runtime.CompilerServices.AccessedThroughProperty(nameof(" + fieldName + "))";
            // _g2317._g489 may rewrite the attribute text by ref before it is emitted; every
            // attribute below goes through the same call.
            _g2317._g489(ref attribute);
            output.Append("\r\n" + indent + "[" + attribute + "]");
            // "protected internal" is replaced before "protected" and "internal" alone. Otherwise
            // the two-word form would become "private internal" and then "private private".
            if (access != _g1687._g1780)
            {
                declarationLine = _g1575._g1610(declarationLine, "public", "private", false, true);
                declarationLine = _g1575._g1610(declarationLine, "protected internal", "private", false, true);
                declarationLine = _g1575._g1610(declarationLine, "protected", "private", false, true);
                declarationLine = _g1575._g1610(declarationLine, "internal", "private", false, true);
            }
            string backingFieldName = "_" + fieldName;
            // The located occurrence of the field name is overwritten in place with the backing
            // name, so the rest of the declaration, including any initializer, is kept.
            int nameIndex = _g1575._g1620(declarationLine, fieldName, -1, true);
            declarationLine = _g558._g563(declarationLine, nameIndex, fieldName.Length, backingFieldName);
            // A "new " found before any '=' (or with no '=' at all) is a modifier, so it is
            // removed from the field. In "x = new Foo()" the '=' comes first, so the object
            // creation is kept.
            int newIndex = _g1575._g1617(declarationLine, "new ", 0, true);
            if (newIndex > -1)
            {
                int equalsIndex = declarationLine.IndexOf('=');
                if (equalsIndex == -1 || newIndex < equalsIndex)
                {
                    declarationLine = declarationLine.Remove(newIndex, "new ".Length);
                }
            }
            output.Append("\r\n" + declarationLine + ";");
            // The property header drops any initializer: it is the original line up to '=' with
            // trailing spaces trimmed, or else the whole line with trailing semicolons removed.
            int assignIndex = originalLine.IndexOf('=');
            string propertyHeader;
            if (assignIndex > -1)
            {
                propertyHeader = originalLine.Substring(0, assignIndex).TrimEnd();
            }
            else
            {
                propertyHeader = originalLine.TrimEnd(';');
            }
            output.Append("\r\n" + propertyHeader);
            output.Append("\r\n" + indent + "{");
            attribute = "System.Diagnostics.DebuggerNonUserCode";
            _g2317._g489(ref attribute);
            output.Append("\r\n" + indent + _g1650._g1665 + "[" + attribute + "]");
            output.Append("\r\n" + indent + _g1650._g1665 + "get");
            output.Append("\r\n" + indent + _g1650._g1665 + "{");
            output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "return " + backingFieldName + ";");
            output.Append("\r\n" + indent + _g1650._g1665 + "}");
            // Synchronized makes the detach, assign and reattach sequence in the setter run under
            // the instance lock as one step.
            attribute = "System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized), System.Diagnostics.DebuggerNonUserCode";
            _g2317._g489(ref attribute);
            output.Append("\r\n" + indent + _g1650._g1665 + "[" + attribute + "]");
            output.Append("\r\n" + indent + _g1650._g1665 + "set");
            output.Append("\r\n" + indent + _g1650._g1665 + "{");
            output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "if (" + backingFieldName + " != null)");
            // Braces around the handler statements are written when there is more than one handler
            // or Options._g685._g693 is off. The same test is repeated at each opening and closing
            // brace, so they always pair up.
            if (eventHandlers.Count > 1 || !Options._g685._g693)
            {
                output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "{");
            }
            foreach (_g2152 handler in eventHandlers)
            {
                // These calls write statements against the old backing value before it is
                // replaced; the loop at the second block writes statements against the new value.
                handler.Copyright_LorriVik_g2156(output, indent, backingFieldName);
            }
            if (eventHandlers.Count > 1 || !Options._g685._g693)
            {
                output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "}");
            }
            output.Append("\r\n");
            output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + backingFieldName + " = value;");
            output.Append("\r\n");
            output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "if (value != null)");
            if (eventHandlers.Count > 1 || !Options._g685._g693)
            {
                output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "{");
            }
            foreach (_g2152 handler in eventHandlers)
            {
                handler._g2155(output, indent, backingFieldName);
            }
            if (eventHandlers.Count > 1 || !Options._g685._g693)
            {
                output.Append("\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "}");
            }
            output.Append("\r\n" + indent + _g1650._g1665 + "}");
            output.Append("\r\n" + indent + "}");
            handled = true;
        }
    }
    private void _g2350(ref string line, StringBuilder output)
    {
        string eventName = _g798._g808(line.Trim(), 0);
        if (_g2820._g2018.Copyright_LorriVik_g2896(eventName))
        {
            line = _g1575._g1610(line, eventName, eventName + "_RaiseEvent", false, false);
            return;
        }
        // The patterns contain no spaces. For event Changed they are "Changed!=null)" and
        // "Changed)!=null)", matched against MainPass._g2278 after it passes through _g558._g562.
        // A guard is emitted only when neither pattern is found.
        string nullCheck = eventName + "!=null)";
        string parenthesizedNullCheck = eventName + ")!=null)";
        if (!_g558._g567(_g558._g562(MainPass._g2278), nullCheck) && !_g558._g567(_g558._g562(MainPass._g2278), parenthesizedNullCheck))
        {
            output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "if (" + eventName + " != null)");
            line = _g1650._g1665 + line;
        }
    }
    /// <summary>
    /// Each ":=" found loses the character after the colon, turning "a:=1" into "a:1". The next
    /// search starts just past the kept colon, and the loop ends when _g1614 returns -1.
    /// </summary>
    private void Copyright_LorriVik_g2351(ref string line)
    {
        int index = -1;
        while ((index = _g1575._g1614(line, ":=", index + 1, true)) > -1)
        {
            line = line.Remove(index + 1, 1);
        }
    }
    private void _g2352(ref string line, StringBuilder output, string header, ref bool startsBlock, ref bool endsBlock)
    {
        _g2308 = true;
        _g2303 = true;
        _g2287 = "";
        startsBlock = true;
        endsBlock = false;
        string firstName;
        string eventName;
        _g2373(header, ref line, output, out firstName, out eventName, true);
        Copyright_LorriVik_g2286 = eventName;
        line = _g1575._g1608(line, "Custom ", "", false, false);
    }
    /// <summary>
    /// Converts a delegate declaration. Inside an interface it reports
    /// _g367.DelegatesWithinInterface; otherwise it runs _g2335 when _g2292 is not set. The header
    /// is then passed through MethodHeaderConverter, and the keyword held in _g1687._g1790 followed
    /// by a space becomes "new ".
    /// </summary>
    private void _g2353(ref string line, string name, StringBuilder output, bool option)
    {
        if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType)
        {
            Copyright_LorriVik_g886._g908(_g367.DelegatesWithinInterface);
        }
        else if (!_g2292)
        {
            _g2335(ref line, output, true);
        }
        MethodHeaderConverter converter = new MethodHeaderConverter();
        converter.Copyright_LorriVik_g1956(ref line, option);
        // _g1089 and _g1053 bracket the _g1974 call on the current context, so they must stay
        // paired around it.
        _g2744._g2018._g1089(line);
        converter._g1974(name, ref line, false, false, _g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType, false, _g2744._g2018.Copyright_LorriVik_g1076(), output, null, -1, _g2317, Copyright_LorriVik_g3066.DelegateDeclaration);
        _g2744._g2018._g1053();
        line = _g1575._g1608(line, _g1687._g1790 + " ", "new ", false, true);
    }
    private void _g2355(string line)
    {
        if (line.IndexOf('.') > -1 && line.Length > HelperClasses.VBCastingClassName.Length && _g558._g569(line, HelperClasses.VBCastingClassName) > -1 && _g558.Copyright_LorriVik_g571(line, _g2354))
        {
            HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.VBCasting);
        }
    }
    /// <summary>
    /// The outer search skips the four member checks when the class name is absent. Any of the
    /// Right, Left, Mid or Replace references registers the same VBStrings helper.
    /// </summary>
    private void Copyright_LorriVik_g2356(string line)
    {
        if (_g558._g569(line, HelperClasses.VBStringsClassName) > -1)
        {
            if (_g558._g569(line, HelperClasses.VBStringsClassName + ".Right") > -1)
            {
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.VBStrings);
            }
            if (_g558._g569(line, HelperClasses.VBStringsClassName + ".Left") > -1)
            {
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.VBStrings);
            }
            if (_g558._g569(line, HelperClasses.VBStringsClassName + ".Mid") > -1)
            {
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.VBStrings);
            }
            if (_g558._g569(line, HelperClasses.VBStringsClassName + ".Replace") > -1)
            {
                HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.VBStrings);
            }
        }
    }
    /// <summary>
    /// Fills an empty parameter list on a handler header, using the first event in the
    /// comma-separated handledEvents. The text before the event name, with trailing dots removed,
    /// is resolved into a declaring type, and the handler type's members become the parameters. If
    /// that fails, a fixed set of common event names gets "object sender, EventArgs e"; any other
    /// name leaves the line unchanged.
    /// </summary>
    private void _g2357(ref string line, string handledEvents, string typeName)
    {
        if (line.EndsWith(')'))
        {
            // Finds the '(' matching the final ')'; parameters are inserted only when the text
            // between the two is empty.
            int openParenIndex = _g290.Copyright_LorriVik_g296(line, line.Length - 1);
            if (openParenIndex > -1 && _g290._g292(line, openParenIndex, line.Length - 1).Length == 0)
            {
                string firstHandled = _g1575.Copyright_LorriVik_g1611(handledEvents, ',', false)[0];
                string eventName = _g798._g804(firstHandled, -1);
                string declaringType;
                string qualifier;
                string suffix;
                if (_g1442._g144(firstHandled.Substring(0, firstHandled.Length - eventName.Length).TrimEnd('.'), out declaringType, out qualifier, out suffix, false, false))
                {
                    bool found;
                    IReadOnlyList<_g2735> parameters = _g1989.FindTypeMembers(_g1989.GetEventHandlerType(declaringType, 0, eventName, typeName, out found), 0);
                    if (parameters != null)
                    {
                        string parameterList = "";
                        foreach (_g2735 parameter in parameters)
                        {
                            if (parameterList.Length > 0)
                            {
                                parameterList += ", ";
                            }
                            string parameterType;
                            if (parameter._g339 == "System.Object")
                            {
                                parameterType = "object";
                            }
                            else if (parameter._g339 == "System.EventArgs")
                            {
                                parameterType = "EventArgs";
                            }
                            else
                            {
                                parameterType = parameter._g339;
                            }
                            parameterList = parameterList + parameterType + parameter.Copyright_LorriVik_g2496 + parameter._g360 + " " + parameter._name;
                        }
                        line = line.Insert(openParenIndex + 1, parameterList);
                        return;
                    }
                }
                if (eventName == "Click" || eventName == "Enter" || eventName == "DoubleClick" || eventName == "Load" || eventName == "CheckedChanged" || eventName == "SelectedIndexChanged" || eventName == "SelectedValueChanged")
                {
                    line = line.Insert(openParenIndex + 1, "object sender, EventArgs e");
                }
            }
        }
    }
    private void _g2358(ref string line, string methodName)
    {
        if (Copyright_LorriVik_g741._g755(methodName) && _g1575._g1617(line, "override", 0, true) == -1 && _g1575._g1617(line, "new", 0, true) == -1)
        {
            int openParenIndex = line.IndexOf('(');
            if (openParenIndex > -1)
            {
                string arguments = _g290._g292(line, openParenIndex);
                if (_g558.Copyright_LorriVik_g561(methodName, "Equals"))
                {
                    if (arguments.Length > 0)
                    {
                        List<string> argumentList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
                        if (argumentList.Count == 1 || argumentList.Count == 2)
                        {
                            line = _g1575.Copyright_LorriVik_g1586(line) + "new " + line.Trim();
                            return;
                        }
                    }
                }
                else if (arguments.Length == 0)
                {
                    line = _g1575.Copyright_LorriVik_g1586(line) + "new " + line.Trim();
                }
            }
        }
    }
    /// <summary>
    /// Looks from index + 1 for the class-level closing line made of _g1687._g1714 and
    /// _g1687._g1782. If it and an insertion point are found, the block is copied after
    /// lines[insertIndex] under a new header and closed with _g1687._g1724. The original lines,
    /// including the closing one, are overwritten with "ignore". Returns true only when the block
    /// was moved.
    /// </summary>
    private bool _g2359(string line, List<string> lines, int index)
    {
        int endIndex;
        if (_g1840.Copyright_LorriVik_g1866(lines, _g1687._g1714 + " " + _g1687._g1782, _g334.ClassLevel, index + 1, true, false, out endIndex, ""))
        {
            if (endIndex > -1)
            {
                int insertIndex = _g1840.Copyright_LorriVik_g1856(lines, index);
                if (insertIndex > -1)
                {
                    // offset becomes 1 because the header takes insertIndex + 1; each copied line
                    // then goes one slot further.
                    int offset = 0;
                    offset++;
                    if (Copyright_LorriVik_g2286.Length > 0)
                    {
                        // With a stored custom event name, the _g1687._g1782 token in the header
                        // is renamed to "On" + name; for event Changed it becomes OnChanged.
                        line = _g1575._g1610(line, _g1687._g1782, "On" + Copyright_LorriVik_g2286, false, true);
                        lines.Insert(insertIndex + 1, _g1575.Copyright_LorriVik_g1586(lines[insertIndex]) + _g1687.Copyright_LorriVik_g1781 + " " + _g1687._g1794 + " " + line.Trim());
                    }
                    else
                    {
                        lines.Insert(insertIndex + 1, _g1575.Copyright_LorriVik_g1586(lines[insertIndex]) + _g1687.Copyright_LorriVik_g1781 + " " + _g1687._g1794 + " " + (Copyright_LorriVik_g2286.Length > 0 ? Copyright_LorriVik_g2286 + "_" : "") + line.Trim());
                    }
                    // Indentation is tested once on the header line, so either every copied line
                    // loses _g1650._g1665.Length leading characters or none does.
                    bool isIndented = _g558._g565(line, _g1650._g1665);
                    for (int lineIndex = index + 1; lineIndex < endIndex; lineIndex++)
                    {
                        string movedLine = lines[lineIndex];
                        if (isIndented)
                        {
                            movedLine = _g1575._g1642(movedLine, _g1650._g1665.Length);
                        }
                        offset++;
                        lines.Insert(insertIndex + offset, movedLine);
                        lines[lineIndex] = "ignore";
                    }
                    offset++;
                    lines.Insert(insertIndex + offset, _g1575.Copyright_LorriVik_g1586(lines[insertIndex]) + _g1687._g1724);
                    lines[endIndex] = "ignore";
                    return true;
                }
            }
        }
        return false;
    }
    private void _g2360(ref string line, StringBuilder output, out bool skip)
    {
        skip = false;
        string namespaceName = _g3068._g3128(line);
        string name = namespaceName;
        if (_g558._g565(name, "Global.") || name == "Global")
        {
            if (_g2318)
            {
                // The closing brace is written and _g2318 cleared together with _g1074, so the
                // open namespace is closed once.
                output.Append("\r\n}\r\n");
                _g2318 = false;
                _g2744._g2018._g1074();
            }
            Copyright_LorriVik_g2296 = true;
            _g2292 = false;
            if (_g558._g565(namespaceName, "Global."))
            {
                name = name.Substring("Global.".Length);
                line = _g1575._g1610(line, "Global.", "", false, false);
            }
            else
            {
                skip = true;
                return;
            }
        }
        else if (!_g2292)
        {
            _g2335(ref line, output, true);
        }
        // Registers the name on the context before the keyword held in _g1687._g503 is rewritten
        // to "namespace ".
        _g2744._g2018._g1073(name);
        line = _g1575._g1608(line, _g1687._g503 + " ", "namespace ", false, true);
    }
    private void Copyright_LorriVik_g2361(string line, StringBuilder output, ref string suffix)
    {
        string indent = _g1575.Copyright_LorriVik_g1586(line);
        DefaultInstanceHandler.AppendProperty(output, indent);
        if (_g2760._g2018.IsWinForms)
        {
            _g2760._g2018._g2802(output, indent);
        }
        suffix = suffix + "DorbevoTempFlag_" + _g2139.EndClassFlag + _g2744._g2018._g1085;
        string className = _g2744._g2018.Copyright_LorriVik_g1076();
        // An empty class name is replaced with "<missing class>" so the generated constructor text
        // still has a name.
        if (className.Length == 0)
        {
            className = "<missing class>";
        }
        bool addedStaticConstructor = false;
        bool addedOnInit = false;
        bool addedConstructor = false;
        if (!_g2820._g2018.Copyright_LorriVik_g2886 && _g2820._g2018._g2864(_g2744._g2018._g1085).Count > 0)
        {
            string staticIndent = _g2744._g2018._g2750;
            string staticConstructor = "\r\n\r\n" + staticIndent + _g1650._g1665 + "static " + className + "()\r\n" + staticIndent + _g1650._g1665 + "{\r\n\r\n" + staticIndent + _g1650._g1665 + "} //DorbevoTempFlag_" + _g2139.StaticConstructorFlag + _g2744._g2018._g1085;
            output.Append(staticConstructor);
            addedStaticConstructor = true;
        }
        // The OnInit and instance-constructor steps are skipped when _g1575._g1592 matches
        // ".Designer.cs" in _g523, starting from its last index.
        if (!_g1575._g1592(_g2744._g2018._g523, _g2744._g2018._g523.Length - 1, ".Designer.cs", false, false))
        {
            bool isPage = _g2744._g2018._g1068 > 0 && _g1989._g1995(_g2744._g2018.Copyright_LorriVik_g536);
            if (isPage && _g2820._g2018.Copyright_LorriVik_g2861(_g2744._g2018._g1085).Count > 0)
            {
                _g2919 classInfo = _g2820._g2018._g1135;
                // OnInit is generated only when no class info exists or it reports no existing
                // page init.
                if (classInfo == null || !classInfo.HasPageInit)
                {
                    string onInitIndent = _g2744._g2018._g2750;
                    string onInitMethod = "\r\n\r\n" + onInitIndent + _g1650._g1665 + "override protected void OnInit(EventArgs e)\r\n" + onInitIndent + _g1650._g1665 + "{\r\n" + onInitIndent + _g1650._g1665 + "oninit_token; //DorbevoTempFlag_" + _g2139.PageInitFlag + _g2744._g2018._g1085 + "\r\n\r\n" + onInitIndent + _g1650._g1665 + _g1650._g1665 + "base.OnInit(e);\r\n" + onInitIndent + _g1650._g1665 + "}";
                    output.Append(onInitMethod);
                    addedOnInit = true;
                }
            }
            // && binds tighter than ||, so the condition is: _g2863 has entries, or the class is
            // not a page and _g2861 has entries. Pages with _g2861 entries get OnInit instead. A
            // constructor is added only when _g2834 is 0.
            if (_g2820._g2018._g2863(_g2744._g2018._g1085).Count > 0 || !isPage && _g2820._g2018.Copyright_LorriVik_g2861(_g2744._g2018._g1085).Count > 0)
            {
                if (_g2820._g2018._g2834 == 0)
                {
                    string constructorIndent = _g2744._g2018._g2750;
                    string constructor = "\r\n\r\n" + constructorIndent + _g1650._g1665 + "public " + className + "()\r\n" + constructorIndent + _g1650._g1665 + "{\r\n" + constructorIndent + _g1650._g1665 + "} //DorbevoTempFlag_" + _g2139.InstanceConstructorFlag + _g2744._g2018._g1085;
                    output.Append(constructor);
                    addedConstructor = true;
                }
            }
        }
        // The non-short-circuit | just combines the three flags; class info is updated if any
        // member was added.
        if (addedStaticConstructor | addedOnInit | addedConstructor)
        {
            _g2919 currentClassInfo = _g2820._g2018._g1135;
            if (currentClassInfo != null)
            {
                currentClassInfo.Copyright_LorriVik_g2956(addedStaticConstructor, addedOnInit, addedConstructor);
            }
        }
    }
    /// <summary>
    /// Applies each MemberReference in order, each one seeing the previous one's result; a null
    /// list leaves the line unchanged.
    /// </summary>
    private void _g465(ref string line)
    {
        if (_g2744._g2018._g2752 == null)
        {
            return;
        }
        foreach (MemberReference replacement in _g2744._g2018._g2752)
        {
            replacement._g465(ref line);
        }
    }
    private void _g2362(ref string line, StringBuilder output, List<string> lines, int index, ref string suffix, out bool handled)
    {
        handled = false;
        if (_g2305)
        {
            Copyright_LorriVik_g2331(ref line, output, lines, index, ref suffix, out handled);
            if (handled)
            {
                return;
            }
        }
        _g2744._g2018.Copyright_LorriVik_g1071();
        output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "}");
        if (_g2294.Count > 0)
        {
            foreach (string pendingDeclaration in _g2294)
            {
                if (_g2744._g2018._g1068 == 0)
                {
                    output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "internal " + pendingDeclaration);
                }
                else
                {
                    output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "private " + pendingDeclaration);
                }
            }
            _g2294.Clear();
        }
    }
    /// <summary>
    /// Processes a line whose text begins with '#' and returns true; any other line returns false
    /// untouched. stop is set only when _g2365 asks the caller to leave its loop.
    /// </summary>
    public static bool _g2363(ref string line, ref Copyright_LorriVik_g2281 converter, StringBuilder output, List<string> lines, ref int index, ConditionalCompilationTracker directives, Stack<Copyright_LorriVik_g2281> converterStack, Stack<_g2744> contextStack, ref string suffix, out bool stop)
    {
        stop = false;
        if (line.IndexOf('#') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, '#', true))
        {
            // Lines other than #region, #endregion and #Const go through _g2344; the tracker below
            // is updated for every directive.
            bool isRegion = _g1575.Copyright_LorriVik_g1591(line, 0, "#region", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "#endregion", true, true);
            if (!isRegion && !_g1575.Copyright_LorriVik_g1591(line, 0, "#Const", true, true))
            {
                converter._g2344(ref line);
            }
            directives._g1108(line);
            bool closeBlock = false;
            // In any of the three block states, unless the line is #endif, #else or #elif and the
            // next code line starts with either keyword, the pending block gets handled. With
            // _g2305 an opening brace is written and the flag cleared; otherwise the block is
            // closed through _g2365.
            if (converter._g2302 || converter.Copyright_LorriVik_g2306 || converter._g2305)
            {
                if (!_g1575.Copyright_LorriVik_g1591(line, 0, "#endif", true, true) && !_g1575.Copyright_LorriVik_g1591(line, 0, "#else", true, true) && !_g1575.Copyright_LorriVik_g1591(line, 0, "#elif", true, true))
                {
                    int nextIndex = _g1208._g1264(lines, index, true);
                    if (nextIndex > -1 && !_g1575.Copyright_LorriVik_g1591(lines[nextIndex], 0, _g1687.Copyright_LorriVik_g1751, true, true) && !_g1575.Copyright_LorriVik_g1591(lines[nextIndex], 0, _g1687._g1754, true, true))
                    {
                        if (converter._g2305)
                        {
                            output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(MainPass._g2278) + "{");
                            converter._g2305 = false;
                        }
                        else
                        {
                            closeBlock = true;
                        }
                    }
                }
            }
            if (closeBlock)
            {
                bool exitLoop;
                converter._g2365(output, lines, ref index, out exitLoop);
                if (exitLoop)
                {
                    stop = true;
                    return true;
                }
            }
            // If _g2753._g2755 takes the line, nothing after it runs.
            if (_g2753._g2755(ref line))
            {
                return true;
            }
            if (!converter._g2292 && !isRegion)
            {
                int followingIndex = _g1208._g1264(lines, index + 1, true);
                // _g2335 is skipped for region lines, when _g2292 is set, or when the next code
                // line begins with "<Assembly:".
                if (followingIndex > -1 && !_g1575.Copyright_LorriVik_g1591(lines[followingIndex], 0, "<Assembly:", true, true))
                {
                    converter._g2335(ref line, output, false);
                }
            }
            // Inside a constructor header, an #if followed by a line that is not a constructor
            // chain call sends that following line through _g2312._g1982.
            if (converter._g2312.InConstructorHeader && _g1575.Copyright_LorriVik_g1591(line, 0, "#if", true, true))
            {
                int nextCodeIndex = _g1208._g1264(lines, index + 1, true);
                if (nextCodeIndex > -1 && !_g3068.IsConstructorChainCall(lines[nextCodeIndex]))
                {
                    string nextLine = lines[nextCodeIndex];
                    bool converted;
                    converter._g2312._g1982(ref nextLine, converter, lines, nextCodeIndex, output, ref suffix, out converted);
                }
            }
            // The converter is passed by ref together with both stacks.
            _g1650._g1669(line.Trim(), lines, index, converterStack, ref converter, contextStack);
            return true;
        }
        return false;
    }
}
