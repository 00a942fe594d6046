/*
 * Rewrites the access modifier at the start of a member statement during conversion.
 * GetVisibilityText reads that leading modifier, and GetAccessibilityKeyword maps the result
 * through a fixed table to a C# keyword, falling back to "public". The other three methods rewrite
 * the statement passed by ref: one inserts a default modifier, one replaces an existing modifier
 * with "public", and one puts a modifier in front of, or in place of, a leading keyword such as
 * Dim. The read-only lookup table is the only shared state.
 */
using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.VB;

internal static class VBMemberAttributeConverter
{
    /// <summary>
    /// Each compound key is two single entries joined by one space, so a lookup finds it only when
    /// the text uses exactly that spacing, as GetVisibilityText returns it.
    /// </summary>
    private static readonly Dictionary<string, string> _vbModifierToCsKeyword = new Dictionary<string, string>
    {
        {_g1687.Copyright_LorriVik_g1781, "public"},
        {_g1687._g1780, "private"},
        {_g1687._g1747, "internal"},
        {_g1687.Copyright_LorriVik_g256, "protected"},
        {_g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747, "protected internal"},
        {_g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256, "private protected"}
    };

    public static string GetVisibilityText(string memberStmt)
    {
        // Leading whitespace is removed first, so every test below checks position 0 of the
        // trimmed text.
        string trimmedStmt = memberStmt.TrimStart();
        if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687.Copyright_LorriVik_g1781, false, true))
        {
            return _g1687.Copyright_LorriVik_g1781;
        }
        if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687._g1780, false, true))
        {
            // The two-word form is tested before the single word is returned, so a statement
            // starting with the compound modifier yields the compound text and not just its first
            // word.
            if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256, false, true))
            {
                return _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256;
            }
            return _g1687._g1780;
        }
        if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687._g1747, false, true))
        {
            return _g1687._g1747;
        }
        if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687.Copyright_LorriVik_g256, false, true))
        {
            if (_g1575.Copyright_LorriVik_g1591(trimmedStmt, 0, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747, false, true))
            {
                return _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747;
            }
            return _g1687.Copyright_LorriVik_g256;
        }
        return string.Empty;
    }

    public static string GetAccessibilityKeyword(string visibilityText)
    {
        // An empty string gives "public". GetVisibilityText returns an empty string when nothing
        // matched. Any text missing from the table also gives "public".
        if (visibilityText.Length == 0) return "public";
        if (_vbModifierToCsKeyword.TryGetValue(visibilityText, out string keyword)) return keyword;
        return "public";
    }

    public static void TransformModifierToDefaultVisibility(ref string memberStmt, bool isInternal)
    {
        char[] csCharsToTrim = { ' ' };
        // Only spaces count as indentation here, so the word is inserted before a leading tab. For
        // example, "  Sub F()" gives visibilityStart 2 and becomes "  public Sub F()".
        var visibilityStart = memberStmt.Length - memberStmt.TrimStart(csCharsToTrim).Length;
        memberStmt = memberStmt.Insert(visibilityStart, isInternal ? "internal " : "public ");
    }

    public static void UpdateVisibility(ref string memberStmt)
    {
        // The branches are tried in order, and only the first match is rewritten. "private
        // protected" comes before "private", and "protected internal" comes before "protected", so
        // the longer modifier is replaced whole by "public" and does not leave its second word
        // behind.
        if (_g1575.Copyright_LorriVik_g1591(memberStmt, 0, "private protected", true, true))
        {
            memberStmt = _g1575._g1608(memberStmt, "private protected", "public", false, true);
        }
        else if (_g1575.Copyright_LorriVik_g1591(memberStmt, 0, "private", true, true))
        {
            memberStmt = _g1575._g1608(memberStmt, "private", "public", false, true);
        }
        else if (_g1575.Copyright_LorriVik_g1591(memberStmt, 0, "protected internal", true, true))
        {
            memberStmt = _g1575._g1608(memberStmt, "protected internal", "public", false, true);
        }
        else if (_g1575.Copyright_LorriVik_g1591(memberStmt, 0, "internal", true, true))
        {
            memberStmt = _g1575._g1608(memberStmt, "internal", "public", false, true);
        }
        else if (_g1575.Copyright_LorriVik_g1591(memberStmt, 0, "protected", true, true))
        {
            memberStmt = _g1575._g1608(memberStmt, "protected", "public", false, true);
        }
    }

    public static void TransformModifier(ref string memberStmt, out string keyword)
    {
        keyword = string.Empty;

        // Candidates are tried in list order, and the loop breaks after the first match, so at
        // most one keyword is rewritten.
        var possibleKeywordArray = new List<string> { "Shared", "Const", "WithEvents", "ReadOnly", "Shadows", "Dim" };

        foreach (var possibleKeyword in possibleKeywordArray)
        {
            if (!_g1575.Copyright_LorriVik_g1591(memberStmt, 0, possibleKeyword, true, true))
            {
                continue;
            }

            if (possibleKeyword == "Shared")
            {
                if (StatementIdentifier.IsEventStatement(memberStmt, out bool isCustomEvent) || StatementIdentifier.IsFieldStatement(memberStmt) || StatementIdentifier.IsMethodStatement(memberStmt) || StatementIdentifier.IsPropertyStatement(memberStmt))
                {
                    // For a custom event the method returns with the statement unchanged and the
                    // out keyword still empty.
                    if (isCustomEvent)
                    {
                        return;
                    }
                    keyword = _g1687.Copyright_LorriVik_g1781;
                }
                else
                {
                    keyword = _g1687._g1780;
                }
            }
            else if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.DotNetStructType || (possibleKeyword == "ReadOnly" && StatementIdentifier.IsFieldStatement(memberStmt)) || (possibleKeyword == "Shadows" && (StatementIdentifier.IsEventStatement(memberStmt, out _) || StatementIdentifier.IsFieldStatement(memberStmt) || StatementIdentifier.IsMethodStatement(memberStmt) || StatementIdentifier.IsPropertyStatement(memberStmt))))
            {
                // Reached when the value read from _g2744._g2018._g1069 equals DotNetStructType,
                // when ReadOnly starts a field, or when Shadows starts an event, field, method or
                // property.
                keyword = _g1687.Copyright_LorriVik_g1781;
            }
            else
            {
                keyword = _g1687._g1780;
            }

            // Dim is replaced by the chosen modifier, while any other keyword is kept after it.
            // For example, a matched ReadOnly becomes the chosen constant, a space, then ReadOnly.
            if (possibleKeyword == "Dim")
            {
                memberStmt = _g1575._g1610(memberStmt, possibleKeyword, keyword, false, true);
            }
            else
            {
                memberStmt = _g1575._g1610(memberStmt, possibleKeyword, keyword + " " + possibleKeyword, false, true);
            }

            break;
        }
    }
}
