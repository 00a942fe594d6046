using System.Collections.Generic;

namespace ICSharpCode.CodeConverter.VB;

internal static class VBMemberAttributeConverter
{
    private static readonly Dictionary<string, string> _vbModifierToCsKeyword = new Dictionary<string, string>
    {
        {VBConstants.Public, "public"},
        {VBConstants.Private, "private"},
        {VBConstants.Friend, "internal"},
        {VBConstants.Protected, "protected"},
        {VBConstants.Protected + " " + VBConstants.Friend, "protected internal"},
        {VBConstants.Private + " " + VBConstants.Protected, "private protected"}
    };

    public static string GetVisibilityText(string memberStmt)
    {
        string trimmedStmt = memberStmt.TrimStart();
        if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Public, false, true))
        {
            return VBConstants.Public;
        }
        if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Private, false, true))
        {
            if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Private + " " + VBConstants.Protected, false, true))
            {
                return VBConstants.Private + " " + VBConstants.Protected;
            }
            return VBConstants.Private;
        }
        if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Friend, false, true))
        {
            return VBConstants.Friend;
        }
        if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Protected, false, true))
        {
            if (StringHelper.IsWordAt(trimmedStmt, 0, VBConstants.Protected + " " + VBConstants.Friend, false, true))
            {
                return VBConstants.Protected + " " + VBConstants.Friend;
            }
            return VBConstants.Protected;
        }
        return string.Empty;
    }

    public static string GetAccessibilityKeyword(string visibilityText)
    {
        if (visibilityText.Length == 0) return "public";
        if (_vbModifierToCsKeyword.TryGetValue(visibilityText, out string keyword)) return keyword;
        return "public";
    }

    public static void TransformModifierToDefaultVisibility(ref string memberStmt, bool isInternal)
    {
        char[] csCharsToTrim = { ' ' };
        var visibilityStart = memberStmt.Length - memberStmt.TrimStart(csCharsToTrim).Length;
        memberStmt = memberStmt.Insert(visibilityStart, isInternal ? "internal " : "public ");
    }

    public static void UpdateVisibility(ref string memberStmt)
    {
        if (StringHelper.IsWordAt(memberStmt, 0, "private protected", true, true))
        {
            memberStmt = StringHelper.ReplaceWord(memberStmt, "private protected", "public", false, true);
        }
        else if (StringHelper.IsWordAt(memberStmt, 0, "private", true, true))
        {
            memberStmt = StringHelper.ReplaceWord(memberStmt, "private", "public", false, true);
        }
        else if (StringHelper.IsWordAt(memberStmt, 0, "protected internal", true, true))
        {
            memberStmt = StringHelper.ReplaceWord(memberStmt, "protected internal", "public", false, true);
        }
        else if (StringHelper.IsWordAt(memberStmt, 0, "internal", true, true))
        {
            memberStmt = StringHelper.ReplaceWord(memberStmt, "internal", "public", false, true);
        }
        else if (StringHelper.IsWordAt(memberStmt, 0, "protected", true, true))
        {
            memberStmt = StringHelper.ReplaceWord(memberStmt, "protected", "public", false, true);
        }
    }

    public static void TransformModifier(ref string memberStmt, out string keyword)
    {
        keyword = string.Empty;

        var possibleKeywordArray = new List<string> { "Shared", "Const", "WithEvents", "ReadOnly", "Shadows", "Dim" };

        foreach (var possibleKeyword in possibleKeywordArray)
        {
            if (!StringHelper.IsWordAt(memberStmt, 0, possibleKeyword, true, true))
            {
                continue;
            }

            if (possibleKeyword == "Shared")
            {
                if (StatementIdentifier.IsEventStatement(memberStmt, out bool isCustomEvent) || StatementIdentifier.IsFieldStatement(memberStmt) || StatementIdentifier.IsMethodStatement(memberStmt) || StatementIdentifier.IsPropertyStatement(memberStmt))
                {
                    if (isCustomEvent)
                    {
                        return;
                    }
                    keyword = VBConstants.Public;
                }
                else
                {
                    keyword = VBConstants.Private;
                }
            }
            else if (ConversionState.CurrentType.Kind == TypeCategory.DotNetStructType || (possibleKeyword == "ReadOnly" && StatementIdentifier.IsFieldStatement(memberStmt)) || (possibleKeyword == "Shadows" && (StatementIdentifier.IsEventStatement(memberStmt, out _) || StatementIdentifier.IsFieldStatement(memberStmt) || StatementIdentifier.IsMethodStatement(memberStmt) || StatementIdentifier.IsPropertyStatement(memberStmt))))
            {
                keyword = VBConstants.Public;
            }
            else
            {
                keyword = VBConstants.Private;
            }

            if (possibleKeyword == "Dim")
            {
                memberStmt = StringHelper.ReplaceFirstWord(memberStmt, possibleKeyword, keyword, false, true);
            }
            else
            {
                memberStmt = StringHelper.ReplaceFirstWord(memberStmt, possibleKeyword, keyword + " " + possibleKeyword, false, true);
            }

            break;
        }
    }
}
