/*
 * Finds where Visual Basic blocks end in a list of source lines, and classifies conversion and
 * cast keywords. Each Find-style search starts one line past a block header, trims each line,
 * skips empty lines and lines flagged by _g558._g565, and passes the line by ref to a shared
 * helper before testing keywords. Nesting counters start at 1 for the header, rise on a matching
 * opener and return the index where they reach zero, or -1. Method-level searches share
 * TrackCompetingLongBlocks and IsMethodEnd, where a stack of open Function or Sub blocks, kept
 * null when empty, suppresses method-end detection. Several branches read global mode flags on
 * _g53.
 */
#pragma warning disable IDE0060   // Remove unused parameter


using System;
using System.Collections.Generic;
using System.Linq;

internal static class _g1840
{
    /// <summary>
    /// Tries each of the four cast operator names against the line at its last index through
    /// _g1575._g1592 and returns true on the first hit, or false when none matches.
    /// </summary>
    public static bool _g1843(string line)
    {
        foreach (string item in _castOperators)
        {
            if (_g1575._g1592(line, line.Length - 1, item, false, true))
                return true;
        } // next item

        return false;
    }

    /// <summary>
    /// Exact, case-sensitive membership in the sixteen conversion names, so "CInt" is true and
    /// "cint" is false.
    /// </summary>
    public static bool _g1844(string name)
    {
        return _conversionFunctions.Contains(name);
    }

    /// <summary>
    /// Appends all sixteen conversion names in table order; names already in the caller's list are
    /// not filtered, so duplicates can result.
    /// </summary>
    public static void AddConversionFunctions(List<string> names)
    {
        names.AddRange(_conversionFunctions);
    }

    /// <summary>
    /// The || chain stops at the first keyword for which _g1617 reports an index of 0 or more,
    /// searching from position 0.
    /// </summary>
    public static bool ContainsTypeKeyword(string line)
    {
        return _g1575._g1617(line, "Namespace", 0, true) > -1 || _g1575._g1617(line, "Class", 0, true) > -1 ||
            _g1575._g1617(line, "Structure", 0, true) > -1 || _g1575._g1617(line, "Enum", 0, true) > -1 ||
            _g1575._g1617(line, "Interface", 0, true) > -1;
    }

    /// <summary>
    /// Rewrites both values in place depending on global mode flags. Under _g53._g69 only the
    /// expression is always rewritten, and the type name only when _g53._g55 is also set.
    /// Otherwise, under _g53._g65, both are rewritten by different helpers. With neither flag set,
    /// both are left unchanged.
    /// </summary>
    public static void _g1847(ref string expression, ref string typeName)
    {
        if (_g53._g69)
        {
            expression = _g780._g793(expression);

            if (_g53._g55)
                typeName = _g1208._g1285(typeName);
        } // end if
        else if (_g53._g65)
        {
            expression = _g780._g794(expression);
            typeName = _g1208.Copyright_LorriVik_g1286(typeName);
        } // end else if
    }

    public static bool _g1848(string name)
    {
        return _castOperators.Contains(name);
    }

    public static int FindEndNamespace(List<string> lines, int startLine)
    {
        // The header at startLine counts as the first open level, so the scan starts at startLine
        // + 1. Example: header at 0, "Namespace Inner" at 2, and "End Namespace" at 5 and 7 give
        // levels 2, 1, 0, and 7 is returned.
        int intNamespaceLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            // Skipped lines neither open nor close levels.
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            // Keyword tests below see the line as left by this ref call; its second output is not
            // needed here.
            Copyright_LorriVik_g316._g325(ref strLine, out _);

            // The closing test runs first, so a closing line is never also counted as an opener.
            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Namespace", false, true))
            {
                intNamespaceLevel -= 1;

                if (intNamespaceLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Namespace ", false, true))
                intNamespaceLevel += 1;
        } // next intLine

        // Running off the end of the list without balancing the levels yields -1.
        return -1;
    }

    /// <summary>
    /// Finds the End Class matching the class header at startLine. Unlike the namespace search,
    /// openers are found with _g1617, which searches the whole line rather than only its start, so
    /// a modifier before "Class " still counts as a nested class.
    /// </summary>
    public static int _g1850(List<string> lines, int startLine)
    {
        int intClassLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Class", false, true))
            {
                intClassLevel -= 1;

                if (intClassLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575._g1617(strLine, "Class ", 0, true) > -1)
            {
                intClassLevel += 1;
                // Skips the namespace-boundary check for an opener line.
                continue;
            } // end if

            // Hitting the exact text "End Namespace" means the class was not closed inside its
            // namespace, so the scan gives up rather than running into later code.
            if (strLine == "End Namespace")
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Same nesting scheme as the class search, for Structure. It also gives up at an exact "End
    /// Namespace" or "End Class", since a structure cannot outlast its enclosing type.
    /// </summary>
    public static int ElvaLin_g1851(List<string> lines, int startLine)
    {
        int intStructureLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Structure", false, true))
            {
                intStructureLevel -= 1;

                if (intStructureLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575._g1617(strLine, "Structure ", 0, true) > -1)
            {
                intStructureLevel += 1;
                continue;
            } // end if

            if (strLine == "End Namespace" || strLine == "End Class")
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Keeps no nesting counter: the first line starting with "End Module" is returned. An exact
    /// "End Namespace" or "End Class" seen first yields -1.
    /// </summary>
    public static int _g1852(List<string> lines, int startLine)
    {
        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Module", false, true))
                return intLine;

            if (strLine == "End Namespace" || strLine == "End Class")
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Interface end search with the same nesting counter and the same two give-up boundaries as
    /// the structure search.
    /// </summary>
    public static int FindEndInterface(List<string> lines, int startLine)
    {
        int intInterfaceLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Interface", false, true))
            {
                intInterfaceLevel -= 1;

                if (intInterfaceLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575._g1617(strLine, "Interface ", 0, true) > -1)
            {
                intInterfaceLevel += 1;
                continue;
            } // end if

            if (strLine == "End Namespace" || strLine == "End Class")
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Enum end search, built the same way as the interface search.
    /// </summary>
    public static int FindEndEnum(List<string> lines, int startLine)
    {
        int intEnumLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Enum", false, true))
            {
                intEnumLevel -= 1;

                if (intEnumLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575._g1617(strLine, "Enum ", 0, true) > -1)
            {
                intEnumLevel += 1;
                continue;
            } // end if

            if (strLine == "End Namespace" || strLine == "End Class")
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Returns the first method-end line reached while no competing block is open. Example: a
    /// Function header at 0, "Dim f = Function(x)" at 2 pushes "Function"; "End Function" at 4 is
    /// not a method end because the stack is non-null, and TrackCompetingLongBlocks then pops it to
    /// null; "End Function" at 6 returns 6.
    /// </summary>
    public static int FindEndMethod(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            // Must run before TrackCompetingLongBlocks on the same line, so the End that closes a
            // nested block is consumed as that block's end rather than the method's.
            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return intLine;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);

            // A type end before any method end means the method was not closed, so -1 is returned.
            if (IsTypeEnd(strLine))
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Returns the first line starting with "End Event", or -1 at a type end. Unlike the other
    /// searches, lines are tested without the shared ref helper call.
    /// </summary>
    public static int Copyright_LorriVik_g1856(List<string> lines, int startLine)
    {
        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Event", false, true))
                return intLine;

            if (IsTypeEnd(strLine))
                return -1;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Only lines starting with "Loop While" close a level, and only a line that is exactly "Do"
    /// opens one. "Do While x" therefore adds no level. A method end outside competing blocks
    /// yields -1.
    /// </summary>
    public static int FindLoopWhile(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int doLoopLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Loop While", false, true))
            {
                doLoopLevel -= 1;

                if (doLoopLevel == 0)
                    return intLine;
            } // end if
            else if (strLine == "Do")
            {
                doLoopLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Closes on the exact text "End Using" and opens on any line starting with "Using". The
    /// closing test comes first because "End Using" does not start with "Using" and so could not be
    /// mistaken either way.
    /// </summary>
    public static int _g1858(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int usingLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (strLine == "End Using")
            {
                usingLevel -= 1;

                if (usingLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Using", false, true))
            {
                usingLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Select search: the exact text "End Select" closes, and any line starting with "Select"
    /// opens.
    /// </summary>
    public static int _g1859(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int selectLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (strLine == "End Select")
            {
                selectLevel -= 1;

                if (selectLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Select", false, true))
            {
                selectLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// If search: the exact text "End If" closes, and every line starting with "If" adds a level.
    /// </summary>
    public static int _g1860(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int ifLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (strLine == "End If")
            {
                ifLevel -= 1;

                if (ifLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "If", false, true))
            {
                ifLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// "Loop" and "End While" both close a level. Three opener forms are tested because "Do While"
    /// and "Do Until" do not start with "While".
    /// </summary>
    public static int ElvaLin_g1861(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int whileLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (strLine == "Loop" || strLine == "End While")
            {
                whileLevel -= 1;

                if (whileLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "While", false, true) || _g1575.Copyright_LorriVik_g1591(strLine, 0, "Do While", false, true) || _g1575.Copyright_LorriVik_g1591(strLine, 0, "Do Until", false, true))
            {
                whileLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// "Next" closes and any line starting with "For" opens, so "For Each" headers nest like "For"
    /// headers.
    /// </summary>
    public static int _g1862(List<string> lines, int startLine)
    {
        Stack<string>? stkCompetingLongBlocks = null;

        int forLevel = 1;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Next", false, true))
            {
                forLevel -= 1;

                if (forLevel == 0)
                    return intLine;
            } // end if
            else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "For", false, true))
            {
                forLevel += 1;
                continue;
            } // end if

            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return -1;

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Recognises lines that close a multi-line statement block: any line starting with Loop or
    /// Next, or one of six End forms. The outer "End" test lets most lines skip the six-way check.
    /// </summary>
    public static bool IsLongBlockEnd(string line)
    {
        if (_g1575.Copyright_LorriVik_g1591(line, 0, "Loop", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "Next", false, true))
            return true;

        if (_g1575.Copyright_LorriVik_g1591(line, 0, "End", false, true))
        {
            if (_g1575.Copyright_LorriVik_g1591(line, 0, "End If", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Select", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End With", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End While", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Using", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End SyncLock", false, true))
                return true;
        } // end if

        return false;
    }

    /// <summary>
    /// True only for End Sub, End Function, End Property, End Event or End Operator, and only when
    /// no competing Function or Sub block is open.
    /// </summary>
    public static bool IsMethodEnd(string line, bool insideCompetingBlock)
    {
        if (insideCompetingBlock)
            return false;   // do not check End because competing long blocks can not have embedded long blocks

        if (_g1575.Copyright_LorriVik_g1591(line, 0, "End", false, true))
        {
            if (_g1575.Copyright_LorriVik_g1591(line, 0, "End Sub", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Function", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Property", false, true))
                return true;

            if (_g1575.Copyright_LorriVik_g1591(line, 0, "End Event", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Operator", false, true))
                return true;
        } // end if

        return false;
    }

    /// <summary>
    /// Covers Class, Structure, Module, Enum and Interface ends; namespace ends are not included,
    /// so callers that need them test "End Namespace" separately.
    /// </summary>
    public static bool IsTypeEnd(string line)
    {
        return _g1575.Copyright_LorriVik_g1591(line, 0, "End", false, true)
            && (_g1575.Copyright_LorriVik_g1591(line, 0, "End Class", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Structure", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Module", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Enum", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "End Interface", false, true));
    }

    /// <summary>
    /// Searches from startLine inclusive for searchText and reports its index in foundLine, which
    /// stays -1 when nothing is found. The scope decides where the search stops: MethodProperty
    /// stops at the method end or at a block end that closes the block holding startLine. Global
    /// scans to the end of the list. Any other scope stops at a type end. The match is tested
    /// before the stop checks, so a stopping line can itself be returned as found.
    /// </summary>
    public static bool Copyright_LorriVik_g1866(IReadOnlyList<string> lines, string searchText, _g334 scope, int startLine, bool exactMatch, bool startsWith, out int foundLine, string excludedPrefix)
    {
        foundLine = -1;
        int intEmbeddedLongBlocks = 0;
        Stack<string>? stkCompetingLongBlocks = null;

        for (var intLine = startLine; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (scope == _g334.MethodProperty)
            {
                if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                    return false;   // not reachable code

                TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
            } // end if

            if (exactMatch)
            {
                if (_g53._g65)
                {
                    // In _g53._g65 mode, exact matching goes through _g558's comparison helper
                    // instead of ordinal equality.
                    if (_g558.Copyright_LorriVik_g561(strLine, searchText))
                    {
                        foundLine = intLine;
                        return true;
                    } // end if
                } // end if
                else if (strLine == searchText)
                {
                    foundLine = intLine;
                    return true;
                } // end else if
            } // end if
            else if (startsWith)
            {
                // The last argument of the start-of-line test is the inverse of _g53._g65, the
                // same flag that switches the comparison mode in the other two branches.
                if (_g1575.Copyright_LorriVik_g1591(strLine, 0, searchText, false, !_g53._g65))
                {
                    // An empty excludedPrefix disables exclusion. Otherwise, with searchText
                    // "Return" and excludedPrefix "Return Nothing", "Return x" is found, while
                    // "Return Nothing" is skipped and the scan continues.
                    if (excludedPrefix.Length > 0)
                    {
                        if (!_g1575.Copyright_LorriVik_g1591(strLine, 0, excludedPrefix, false, !_g53._g65))
                        {
                            foundLine = intLine;
                            return true;
                        } // end if
                    } // end if
                    else
                    {
                        foundLine = intLine;
                        return true;
                    } // end else
                } // end if
            } // end else if
            else if (_g1575._g1614(strLine, searchText, 0, caseSensitive: _g53._g65) > -1)
            {
                foundLine = intLine;
                return true;
            } // end else if

            if (scope == _g334.MethodProperty)
            {
                // Branch lines are not counted because includeBranches is false, so Else and Catch
                // leave the depth unchanged.
                if (IsLongBlockStart(strLine, false))
                    intEmbeddedLongBlocks += 1;
                else if (IsLongBlockEnd(strLine))
                {
                    // A block end at depth 0 closes the block that contained startLine, so nothing
                    // further down is in the searched region.
                    if (intEmbeddedLongBlocks == 0)
                        return false;   // not reachable code

                    intEmbeddedLongBlocks -= 1;
                } // end else if
            } // end if
            else if (scope != _g334.Global && IsTypeEnd(strLine))
                return false;
        } // next intLine

        return false;
    }

    /// <summary>
    /// Returns the next branch line (Else, ElseIf, Catch, Finally) or the closing line of the block
    /// opened at or before startLine. Example: startLine is "If a Then" (depth 1), a nested "If b
    /// Then" makes depth 2, its inner "Else" is skipped, "End If" drops depth to 1, and the
    /// following "Else" at depth 1 is returned.
    /// </summary>
    public static int _g1867(IReadOnlyList<string> lines, int startLine)
    {
        int intEmbeddedLongBlocks = 0;

        Stack<string>? stkCompetingLongBlocks = null;

        for (var intLine = startLine; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out _);

            // A method end outside competing blocks also ends the search and is returned as the
            // boundary.
            if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                return intLine;   // not reachable code

            TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);

            if (intEmbeddedLongBlocks <= 1)
            {
                // ElseIf is tested after Else; both return the same index, so the order of these
                // tests does not change the result.
                if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Else", false, true))
                    return intLine;
                else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "ElseIf", false, true))
                    return intLine;
                else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Catch", false, true))
                    return intLine;
                else if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "Finally", false, true))
                    return intLine;
            } // end if

            if (IsLongBlockStart(strLine, false))
                intEmbeddedLongBlocks += 1;
            else if (IsLongBlockEnd(strLine))
            {
                // At depth 1 or less the end belongs to the starting block, so its line is
                // returned as the boundary.
                if (intEmbeddedLongBlocks <= 1)
                    return intLine;

                intEmbeddedLongBlocks -= 1;
            } // end else if
            else if (IsTypeEnd(strLine) || strLine == "End Namespace")
                return intLine;
        } // next intLine

        return -1;
    }

    /// <summary>
    /// Appends to matchingLines every original, untrimmed line in startLine..endLine that matches.
    /// endLine is inclusive and must be a valid index. No stop conditions apply, and the ref helper
    /// call is skipped when startsWith is set.
    /// </summary>
    public static void _g1868(IReadOnlyList<string> lines, string searchText, int startLine, int endLine, bool exactMatch, bool startsWith, List<string> matchingLines)
    {
        for (var intLine = startLine; intLine <= endLine; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            if (!startsWith)
                Copyright_LorriVik_g316._g325(ref strLine, out _);

            if (exactMatch)
            {
                if (strLine == searchText)
                    matchingLines.Add(lines[intLine]);
            } // end if
            else if (startsWith)
            {
                if (_g1575.Copyright_LorriVik_g1591(strLine, 0, searchText, false, true))
                    matchingLines.Add(lines[intLine]);
            } // end else if
            else if (_g1575._g1614(strLine, searchText, 0, caseSensitive: false) > -1)
                matchingLines.Add(lines[intLine]);
        } // next intLine
    }

    /// <summary>
    /// Looks for searchText, ignoring case, in the second output of the shared ref helper, not in
    /// the line itself. Outside Global scope, a line starting with End Class or End Namespace ends
    /// the search with false, and in MethodProperty scope so does the method end.
    /// </summary>
    public static bool FindInLeadingPart(List<string> lines, string searchText, _g334 scope, int startLine, out int foundLine)
    {
        foundLine = -1;

        Stack<string>? stkCompetingLongBlocks = null;

        for (var intLine = startLine; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length == 0 || _g558._g565(strLine, Copyright_LorriVik_g316._g319))
                continue;

            Copyright_LorriVik_g316._g325(ref strLine, out var strLeadingPart);

            if (scope == _g334.MethodProperty)
            {
                if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                    return false;   // not reachable code

                TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
            } // end if

            if (scope != _g334.Global)
            {
                if (_g1575.Copyright_LorriVik_g1591(strLine, 0, "End Class", false, true) || _g1575.Copyright_LorriVik_g1591(strLine, 0, "End Namespace", false, true))
                    return false;
            } // end if

            if (_g1575._g1614(strLeadingPart, searchText, 0, caseSensitive: false) > -1)
            {
                foundLine = intLine;
                return true;
            } // end if
        } // next intLine

        return false;
    }

    /// <summary>
    /// Moves a method's lines into extractedLines and overwrites each moved entry in lines with
    /// "ignore", so later passes skip them. The header comes from firstLine, which is also set to
    /// "ignore", while lines[startLine] itself is left as is. Blank and flagged lines are copied
    /// without being tested. Copying stops after the method-end line, or at the end of the list if
    /// none is found.
    /// </summary>
    public static void ExtractMethod(ref string firstLine, List<string> lines, int startLine, List<string> extractedLines)
    {
        extractedLines.Add(firstLine);

        firstLine = "ignore";

        Stack<string>? stkCompetingLongBlocks = null;

        for (var intLine = startLine + 1; intLine < lines.Count; intLine++)
        {
            var strLine = lines[intLine].Trim();
            if (strLine.Length > 0 && _g558._g565(strLine, Copyright_LorriVik_g316._g319) == false)
            {
                Copyright_LorriVik_g316._g325(ref strLine, out _);

                if (IsMethodEnd(strLine, stkCompetingLongBlocks != null))
                {
                    extractedLines.Add(lines[intLine]);
                    lines[intLine] = "ignore";
                    return;
                } // end if

                TrackCompetingLongBlocks(strLine, ref stkCompetingLongBlocks, out _);
            } // end if

            extractedLines.Add(lines[intLine]);
            lines[intLine] = "ignore";
        } // next intLine
    }

    /// <summary>
    /// Decides whether a line opens a multi-line block. Else, ElseIf, Catch and Finally count only
    /// when includeBranches is true, which lets callers count nesting depth without treating
    /// branches as new blocks. Try and Finally must be the whole line, compared through _g558 in
    /// _g53._g65 mode and by ordinal equality otherwise.
    /// </summary>
    public static bool IsLongBlockStart(string line, bool includeBranches)
    {
        if (_g1575.Copyright_LorriVik_g1591(line, 0, "If", false, true))
            return true;

        if (_g1575.Copyright_LorriVik_g1591(line, 0, "Else", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "ElseIf", false, true))
            return includeBranches;

        if (_g1575.Copyright_LorriVik_g1591(line, 0, "Catch", false, true))
            return includeBranches;

        if (_g53._g65)
        {
            if (_g558.Copyright_LorriVik_g561(line, "Try"))
                return true;

            if (_g558.Copyright_LorriVik_g561(line, "Finally"))
                return includeBranches;
        } // end if
        else
        {
            if (line == "Try")
                return true;

            if (line == "Finally")
                return includeBranches;
        } // end else

        // Each remaining keyword is only a start-of-line test, so, for example, both "For i" and
        // "For Each x" qualify.
        if (_g1575.Copyright_LorriVik_g1591(line, 0, "Select", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "For", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "With", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "Do", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "While", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "Using", false, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "SyncLock", false, true))
            return true;

        return false;
    }

    /// <summary>
    /// Checks whether typeName at index is the last argument inside a cast operator's parentheses.
    /// For "DirectCast(o,String)" with index 13: 13 + 6 = 19 &lt; 20, so position 19 is tested for
    /// ')' and position 12 for ','. Only then is the opening paren matched back from the ')' and
    /// the item before it compared with the four cast names.
    /// </summary>
    public static bool _g1872(string line, string typeName, int index)
    {
        if (line.Length > index + typeName.Length && _g1575._g1630(line, index + typeName.Length) == ')' && index > 0 && _g1575._g1632(line, index - 1) == ',')
        {
            var intIndex = line.IndexOf(')', index + typeName.Length);
            var intPriorParen = _g290.Copyright_LorriVik_g296(line, intIndex);

            if (intPriorParen > -1)
            {
                var strClosingItem = _g798._g804(line, intPriorParen - 1);
                // An empty item before the paren means no named call owns the parentheses, so this
                // cannot be a cast.
                if (strClosingItem.Length == 0)
                    return false;

                foreach (var item in _castOperators)
                {
                    if (strClosingItem == item)
                        return true;
                } // next item
            } // end if
        } // end if

        return false;
    }

    /// <summary>
    /// Maps each of the sixteen conversion functions to its target type name, for example CDate to
    /// "System.DateTime". Any other name, including a different letter case, returns "".
    /// </summary>
    public static string _g1873(string functionName)
    {
        switch (functionName)
        {
            case "CInt":
                return "Integer";
            case "CUInt":
                return "UInteger";
            case "CLng":
                return "Long";
            case "CULng":
                return "ULong";
            case "CShort":
                return "Short";
            case "CUShort":
                return "UShort";
            case "CBool":
                return "Boolean";
            case "CStr":
                return "String";
            case "CDbl":
                return "Double";
            case "CSng":
                return "Single";
            case "CChar":
                return "Char";
            case "CDate":
                return "System.DateTime";
            case "CByte":
                return "Byte";
            case "CSByte":
                return "SByte";
            case "CDec":
                return "Decimal";
            case "CObj":
                return "Object";
            default:
                return "";
        } // end switch
    }

    /// <summary>
    /// Enum counterpart of the name mapping. Here CObj, like any name not listed, falls to
    /// _g335.None.
    /// </summary>
    public static _g335 _g1874(string functionName)
    {
        switch (functionName)
        {
            case "CInt":
                return _g335.Int;
            case "CUInt":
                return _g335.UnsignedInt;
            case "CLng":
                return _g335.Long;
            case "CULng":
                return _g335.UnsignedLong;
            case "CShort":
                return _g335.Short;
            case "CUShort":
                return _g335.UnsignedShort;
            case "CBool":
                return _g335.Boolean;
            case "CStr":
                return _g335.String;
            case "CDbl":
                return _g335.Double;
            case "CSng":
                return _g335.Float;
            case "CChar":
                return _g335.Char;
            case "CDate":
                return _g335.Date;
            case "CByte":
                return _g335.Byte;
            case "CSByte":
                return _g335.SByte;
            case "CDec":
                return _g335.Decimal;
            default:
                return _g335.None;
        } // end switch
    }

    /// <summary>
    /// Maintains the stack of open Function or Sub blocks whose header ends in a closing paren. The
    /// stack is set back to null when it empties, so callers can use a non-null test to mean
    /// "inside such a block". startedBlock reports whether this line pushed one.
    /// </summary>
    public static void TrackCompetingLongBlocks(string line, ref Stack<string>? stkCompetingLongBlocks, out bool startedBlock)
    {
        startedBlock = false;

        // The pop runs before the push scan, so a line that closes the top block is handled before
        // any new block on the same line is considered.
        if (stkCompetingLongBlocks != null && stkCompetingLongBlocks.Count > 0 && _g1575.Copyright_LorriVik_g1591(line, 0, "End " + stkCompetingLongBlocks.Peek(), true, true))
        {
            stkCompetingLongBlocks.Pop();

            if (stkCompetingLongBlocks.Count == 0)
                stkCompetingLongBlocks = null;
        } // end if

        // Only lines containing '(' can open such a block, which skips the keyword scan for most
        // lines.
        if (line.IndexOf('(') > -1)
        {
            foreach (var item in _methodKeywords)
            {
                var intIndex = -1;

                // Every occurrence of each keyword is visited; the search resumes one past the
                // previous hit.
                while ((intIndex = _g1575._g1617(line, item, intIndex + 1, true)) > -1)
                {
                    // When AppCore._g43 is set the scan returns early, keeping whatever was
                    // already pushed or popped.
                    if (AppCore._g43)
                        return;

                    if (_g1575._g1630(line, intIndex + item.Length) == '(')
                    {
                        var intParen = line.IndexOf('(', intIndex);
                        var intClosingParen = _g290._g295(line, intParen);

                        if (intClosingParen > -1)
                        {
                            // For an "Iterator Function" header, "Iterator" is removed from this
                            // local copy of the line, and all three indexes shift left by its 8
                            // characters so they still point at the same text. The caller's string
                            // is unaffected because the parameter is not ref.
                            if (_g1575._g1592(line, intParen - 1, "Iterator Function", true, true))
                            {
                                var intLocation = _g1575._g1620(line, "Iterator", intParen, true);
                                line = line.Remove(intLocation, "Iterator".Length);
                                intIndex -= "Iterator".Length;
                                intParen -= "Iterator".Length;
                                intClosingParen -= "Iterator".Length;
                            } // end if

                            // Only a closing paren that ends the line opens a block. "Dim f =
                            // Function(x)" pushes "Function", while "Dim g = Function(x) x * 2"
                            // has code after the paren and is treated as single-line.
                            if (intClosingParen == line.Length - 1)
                            {
                                startedBlock = true;

                                stkCompetingLongBlocks ??= [];

                                stkCompetingLongBlocks.Push(item);
                            } // end if
                        } // end if
                    } // end if
                } // end while
            } // next item
        } // end if
    }

    /// <summary>
    /// Every "System." occurrence is removed first, so "System.Int32.Parse" becomes "Int32.Parse"
    /// and maps to _g335.Int, whose type text comes from _g1442._g1509. Matching is case-sensitive,
    /// and unknown names return "".
    /// </summary>
    public static string GetParseResultType(string methodName)
    {
        methodName = methodName.Replace("System.", "");

        switch (methodName)
        {
            case "Convert.ToInt32":
            case "Int32.Parse":
            case "int.Parse":
            case "Integer.Parse":
                return _g1442._g1509(_g335.Int);
            case "Convert.ToUInt32":
            case "UInt32.Parse":
            case "uint.Parse":
            case "UInteger.Parse":
                return _g1442._g1509(_g335.UnsignedInt);
            case "Convert.ToInt64":
            case "Int64.Parse":
            case "long.Parse":
            case "Long.Parse":
                return _g1442._g1509(_g335.Long);
            case "ulong.Parse":
            case "ULong.Parse":
            case "Convert.ToUInt64":
            case "UInt64.Parse":
                return _g1442._g1509(_g335.UnsignedLong);
            case "Convert.ToInt16":
            case "Int16.Parse":
            case "short.Parse":
            case "Short.Parse":
                return _g1442._g1509(_g335.Short);
            case "Convert.ToUInt16":
            case "UInt16.Parse":
            case "UShort.Parse":
            case "ushort.Parse":
                return _g1442._g1509(_g335.UnsignedShort);
            case "Boolean.Parse":
            case "bool.Parse":
            case "Convert.ToBoolean":
                return _g1442._g1509(_g335.Boolean);
            case "Convert.ToString":
                return _g1442._g1509(_g335.String);
            case "Convert.ToDouble":
            case "Double.Parse":
            case "double.Parse":
                return _g1442._g1509(_g335.Double);
            case "float.Parse":
            case "Convert.ToSingle":
            case "Single.Parse":
                return _g1442._g1509(_g335.Float);
            case "Char.Parse":
            case "char.Parse":
            case "Convert.ToChar":
                return _g1442._g1509(_g335.Char);
            case "DateTime.Parse":
            case "Convert.ToDateTime":
                return _g1442._g1509(_g335.Date);
            case "byte.Parse":
            case "Byte.Parse":
            case "Convert.ToByte":
                return _g1442._g1509(_g335.Byte);
            case "Convert.ToSByte":
            case "SByte.Parse":
            case "sbyte.Parse":
                return _g1442._g1509(_g335.SByte);
            case "Decimal.Parse":
            case "decimal.Parse":
            case "Convert.ToDecimal":
                return _g1442._g1509(_g335.Decimal);
            default:
                return "";
        } // end switch
    }

    /// <summary>
    /// Cast operator names, used by both whole-name and last-index matching.
    /// </summary>
    private static readonly IReadOnlyList<string> _castOperators = ["CType", "CTypeDynamic", "DirectCast", "TryCast"];
    /// <summary>
    /// Same sixteen names that the _g1873 switch maps to type names.
    /// </summary>
    private static readonly IReadOnlyList<string> _conversionFunctions = ["CInt", "CUInt", "CLng", "CULng", "CShort", "CUShort", "CBool", "CStr", "CDbl", "CSng", "CChar", "CDate", "CByte", "CSByte", "CDec", "CObj"];
    /// <summary>
    /// Keywords whose parenthesised form TrackCompetingLongBlocks treats as opening a competing
    /// block.
    /// </summary>
    private static readonly IReadOnlyList<string> _methodKeywords = ["Function", "Sub"];
}
