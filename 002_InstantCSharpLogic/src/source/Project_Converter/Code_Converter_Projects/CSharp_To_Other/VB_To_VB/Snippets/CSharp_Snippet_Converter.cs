using System;
using System.Linq;
using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.CSharp.VB
{
    /// <summary>
    /// Rewrites one VB preprocessor line into its C# form in place, and converts VB "_MyType"
    /// checks into C# symbols.
    /// </summary>
    static class _g2753
    {
        public static void _g2754(ref string line)
        {
            line = Type_Conversion_Handler.NormalizeDirective(line);

            if (_g1575.Copyright_LorriVik_g1591(line, 0, "#Disable", true, false) ||
                _g1575.Copyright_LorriVik_g1591(line, 0, "#Enable", true, false))
            {
                if (_g1575.Copyright_LorriVik_g1591(line, 0, "#Disable Warning", true, false) ||
                    _g1575.Copyright_LorriVik_g1591(line, 0, "#Enable Warning", true, false))
                {
                    // The warning list is rewritten before the directive is renamed, because its
                    // start is found just after the word "Warning".
                    int startPos = _g558._g569(line, "Warning") + "Warning".Length;
                    // Skips the list rewrite when nothing follows "Warning", so Substring never
                    // starts past the end of the line.
                    if (startPos < line.Length)
                    {
                        string middlePart = line.Substring(startPos).Trim();

                        List<string> warningList = _g1575.Copyright_LorriVik_g1611(middlePart, ',', false);

                        string modifiedList = "";
                        int position;

                        for (int i = 0; i < warningList.Count; i++)
                        {
                            // The separator is added even for empty entries, so the number of list
                            // entries stays the same.
                            if (i > 0) modifiedList = modifiedList + ", ";

                            string warnings = warningList[i].Trim();
                            if (warnings.Length > 0)
                            {
                                // Example: BC42024, "BC40000" becomes 42024, 40000.
                                if (warnings.StartsWith('"') && warnings.EndsWith('"'))
                                {
                                    warnings = warnings.Substring(1, warnings.Length - 2).Trim();
                                }

                                if (_g558._g565(warnings, "BC"))
                                {
                                    modifiedList = modifiedList + warnings.Substring("BC".Length);
                                }
                                else
                                {
                                    modifiedList = modifiedList + warnings;
                                }
                            }
                            else
                            {
                                modifiedList = modifiedList + warnings;
                            }
                        }

                        // The search starts at startPos so that identical text earlier in the line
                        // is not replaced.
                        position = _g558._g569(line, middlePart, startPos);
                        line = _g558._g563(line, position, middlePart.Length, modifiedList);
                    }
                }

                line = _g1575._g1608(line, "#Disable Warning", "#pragma warning disable", false, false);
                line = _g1575._g1608(line, "#Enable Warning", "#pragma warning restore", false, false);
            }
            else
            {
                // Must run before the "#Else" replacement below, which would otherwise turn "#Else
                // If" into "#else If".
                line = _g1575._g1608(line, "#Else If", "#ElseIf", false, false);

                if (_g1575.Copyright_LorriVik_g1591(line, 0, "#IF", true, false))
                {
                    line = _g1575._g1608(line, "#If", "#if", false, false);

                    int position = _g1575._g1620(line, " " + _g1687.Copyright_LorriVik_g1796, -1, true);
                    if (position > 0)
                    {
                        line = line.Remove(position, (" " + _g1687.Copyright_LorriVik_g1796).Length);
                    }

                    // True comparisons go first: "X <> False" becomes "X = True", and then the "=
                    // True" is removed, giving "#if X".
                    ConvertTrueComparisons(ref line);

                    ConvertFalseComparisons(ref line);

                    // Any "=" or "<>" left after both passes is a comparison a C# symbol cannot
                    // express. "_MyType" lines are left to _g2755.
                    if (line.Contains("_MyType") == false && (line.Contains("<>") || line.Contains('=')))
                    {
                        Copyright_LorriVik_g886._g908(_g367.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    }
                }
                else if (_g1575.Copyright_LorriVik_g1591(line, 0, "#ELSEIF", true, false))
                {
                    line = _g1575._g1608(line, "#ElseIf", "#elif", false, false);

                    int position = _g1575._g1620(line, " " + _g1687.Copyright_LorriVik_g1796, -1, true);
                    if (position > 0)
                    {
                        line = line.Remove(position, (" " + _g1687.Copyright_LorriVik_g1796).Length);
                    }

                    ConvertTrueComparisons(ref line);

                    ConvertFalseComparisons(ref line);

                    if (line.Contains("_MyType") == false && (line.Contains("<>") || line.Contains('=')))
                    {
                        Copyright_LorriVik_g886._g908(_g367.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                    }
                }
                else
                {
                    if (_g1575._g1617(line, "#Const", 0, false) > -1)
                    {
                        // A trimmed copy is used so trailing whitespace does not affect the checks
                        // on how the line ends.
                        string compilerConstants = line.TrimEnd();

                        if (_g1575._g1592(compilerConstants, compilerConstants.Length - 1, "= TRUE", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "=TRUE", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "= \"TRUE\"", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "=\"TRUE\"", false, false))
                        {
                            // The value is removed before the rename. Example: "#Const DEBUG =
                            // True" becomes "#Const DEBUG", then "#define DEBUG".
                            RemoveAssignedValue(ref line);

                            line = _g1575._g1608(line, "#Const", "#define", false, false);
                        }
                        else if (_g1575._g1592(compilerConstants, compilerConstants.Length - 1, "= FALSE", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "=FALSE", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "= \"FALSE\"", false, false) ||
                            _g1575._g1592(compilerConstants, compilerConstants.Length - 1, "=\"FALSE\"", false, false))
                        {
                            RemoveAssignedValue(ref line);

                            line = _g1575._g1608(line, "#Const", "#undef", false, false);
                        }
                        else if (_g1575._g1592(compilerConstants, compilerConstants.Length - 1, "= Nothing", false, true))
                        {
                            RemoveAssignedValue(ref line);

                            line = _g1575._g1608(line, "#Const", "#undef", false, false);
                        }
                        else
                        {
                            // Any other value still defines the symbol, because C# symbols carry
                            // no value, so a warning is recorded.
                            RemoveAssignedValue(ref line);

                            line = _g1575._g1608(line, "#Const", "#define", false, false);
                            Copyright_LorriVik_g886._g908(_g367.CSharpCompilerConstantsCannotBeSetToExplicitValues);
                        }
                    }
                    else
                    {
                        line = _g1575._g1608(line, "#Else", "#else", false, false);
                        // Both VB spellings, "#End If" and "#EndIf", map to "#endif".
                        line = _g1575._g1608(line, "#End If", "#endif", false, false);
                        line = _g1575._g1608(line, "#EndIf", "#endif", false, false);

                        if (_g1575._g1617(line, "#Region", 0, false) > -1)
                        {
                            line = _g1575._g1608(line, "#Region", "#region", false, false);
                            // Region names lose their quotes: #Region "Helpers" becomes #region
                            // Helpers.
                            line = _g1575._g1608(line, "\"", "", true, false);
                        }

                        line = _g1575._g1608(line, "#End Region", "#endregion", false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the line was rewritten. Only the lower-case "#if" form is
        /// matched.
        /// </summary>
        public static bool _g2755(ref string line)
        {
            if (line.IndexOf('\"') == -1)
            {
                return false;
            }

            bool ifMyTypeIsEqual = _g558._g565(line.TrimStart(), "#if _MyType = \"");
            // Equal and not-equal are mutually exclusive, so at most one rewrite applies.
            bool ifMyTypeNonEqual = ifMyTypeIsEqual == false && _g558._g565(line.TrimStart(), "#if _MyType <> \"");

            if (ifMyTypeIsEqual || ifMyTypeNonEqual)
            {
                int doubleQuotePosition = line.IndexOf('\"');

                int closingDoubleQuotePosition = _g1575.Copyright_LorriVik_g1606(
                        line, doubleQuotePosition);

                string projectType = line.Substring(doubleQuotePosition + 1, closingDoubleQuotePosition - doubleQuotePosition - 1);

                int position = _g558._g569(line, "_MyType");

                if (ifMyTypeIsEqual)
                {
                    // Example: #if _MyType = "Console" becomes #if CONSOLE, and the "<>" form
                    // becomes #if !CONSOLE.
                    line = line.Substring(0, position).TrimEnd() + " " + projectType.ToUpper();
                }
                else if (ifMyTypeNonEqual)
                {
                    line = line.Substring(0, position).TrimEnd() + " !" + projectType.ToUpper();
                }

                return true;
            }

            return false;
        }

        static void ConvertTrueComparisons(ref string line)
        {
            // Cheap character checks avoid the replacements on lines that cannot match.
            if (line.IndexOf('<') > -1 && _g558._g569(line, "False") > -1)
            {
                line = _g1575._g1608(line, "<>False", "= True", true, true);
                line = _g1575._g1608(line, "<> False", "= True", true, true);
                
                if (line.IndexOf('\"') > -1)
                {
                    line = _g1575._g1608(line, "<>\"False\"", "= True", true, true);
                    line = _g1575._g1608(line, "<> \"False\"", "= True", true, true);
                }
            }

            if (line.IndexOf('=') == -1)
            {
                return;
            }

            if (_g558._g569(line, "True") > -1)
            {
                // The spaced forms are removed first, so no stray space is left before the removed
                // text.
                line = _g1575._g1608(line, " = True", "", true, true);
                line = _g1575._g1608(line, "= True", "", true, true);
                line = _g1575._g1608(line, " =True", "", true, true);
                line = _g1575._g1608(line, "=True", "", true, true);

                if (line.IndexOf('\"') > -1)
                {
                    line = _g1575._g1608(line, " = \"True\"", "", true, true);
                    line = _g1575._g1608(line, "= \"True\"", "", true, true);
                    line = _g1575._g1608(line, " =\"True\"", "", true, true);
                    line = _g1575._g1608(line, "=\"True\"", "", true, true);
                }
            }
        }

        static void ConvertFalseComparisons(ref string line)
        {
            if (line.IndexOf('<') > -1 && _g558._g569(line, "True") > -1)
            {
                line = _g1575._g1608(line, "<>True", "= False", true, true);
                line = _g1575._g1608(line, "<> True", "= False", true, true);
                
                if (line.IndexOf('\"') > -1)
                {
                    line = _g1575._g1608(line, "<>\"True\"", "= False", true, true);
                    line = _g1575._g1608(line, "<> \"True\"", "= False", true, true);
                }
            }

            if (line.IndexOf('=') == -1)
            {
                return;
            }

            if (_g558._g569(line, "False") > -1)
            {
                // The forms are reduced to "= False" so that the loop below looks for a single
                // pattern.
                line = _g1575._g1608(line, "=False", "= False", true, true);
                if (line.IndexOf('\"') > -1)
                {
                    line = _g1575._g1608(line, "=\"False\"", "= False", true, true);
                    line = _g1575._g1608(line, "= \"False\"", "= False", true, true);
                }

                int position = -1;
                while ((position = _g1575._g1617(line, "= False", position + 1, true)) > -1)
                {
                    // An early return here leaves the line partly converted and not trimmed.
                    if (AppCore._g43)
                    {
                        return;
                    }

                    string name = _g798._g804(line, position - 1);

                    if (name.Length > 0)
                    {
                        int tempPos = _g558._g574(line, name, position);

                        // Removing "= False" leaves the space that came before it, and the TrimEnd
                        // at the end takes that space off.
                        line = line.Remove(position, "= False".Length);
                        line = line.Insert(tempPos, "! ");
                    }
                }
            }

            line = line.TrimEnd();
        }

        static void RemoveAssignedValue(ref string line)
        {
            // Only the first "=" counts. Everything from it to the end of the line is dropped.
            int position = line.IndexOf('=');
            if (position > -1)
            {
                line = line.Substring(0, position).TrimEnd();
            }
        }
    }
}
