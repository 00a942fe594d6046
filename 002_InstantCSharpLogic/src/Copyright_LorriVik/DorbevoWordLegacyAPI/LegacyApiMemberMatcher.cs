using System;
using System.Collections.Generic;

internal sealed class LegacyApiMemberReplacement
{
    private readonly string _replacement;
    private readonly int _replacementFlags;
    private readonly bool _overrideWarning;
    private bool _warningOverridden;
    public SearchTerm Term { get; }

    public LegacyApiMemberReplacement(string name, bool nameIsRegex, string wholeMemberReplacement, int wholeMemberFlags, bool forwardPrefix, bool overrideWarning, bool participatesInRecursion, bool warningOverridden = false)
    {
        _replacement = wholeMemberReplacement;
        _replacementFlags = wholeMemberFlags;
        _overrideWarning = overrideWarning;
        _warningOverridden = warningOverridden;
        Term = new SearchTerm(name, nameIsRegex, false, false, 0, 0, false, forwardPrefix, participatesInRecursion);
    }

    public bool TryReplace(ref string text, bool matchCase, string shortcutListId, string doNotChangeList, int index, ReplaceContext context)
    {
        string replacedText;
        int startIndex, length;
        if (GlobalReplacer.TryReplace(text, Term._name, index, ReplaceScope.Global, _replacement, _replacementFlags, null,
            out replacedText, out startIndex,
            out length, out _, true, shortcutListId, Term,
            matchCase, context, null, false, false, _warningOverridden, _overrideWarning))
        {
            TextReplacementHelper.ApplyReplacement(ref text, out bool isRegex, Term._name,
                index, _overrideWarning, Term.IsRegex, false);
            if (!Options.Current.PreserveOriginalCasing && !string.Equals(doNotChangeList, Term._name, StringComparison.Ordinal))
            {
                text = StringUtilities.ReplaceSubstring(text, index,
                    Term._name.Length, Term._name);
            }
            return true;
        }
        return false;
    }
    public static void ApplyOverrideWarnings(IReadOnlyDictionary<string, LegacyApiMemberReplacement> members, HashSet<string> overrideWarningList)
    {
        foreach (var key in members.Keys)
        {
            if (overrideWarningList != null && overrideWarningList.Contains(key))
                members[key]._warningOverridden = true;
        }
    }
}

internal sealed class LegacyApiMemberMatcher
{
    private readonly string _name = "";
    private readonly string _memberReplacement = "";
    private readonly string _targetToMemberRenames = "";
    private readonly string _classLine = "";

    public LegacyApiMemberMatcher(string name, string memberReplacement, string targetToMemberRenames, string classLine)
    {
        _name = name;
        _memberReplacement = memberReplacement;
        _targetToMemberRenames = targetToMemberRenames;
        _classLine = classLine;
    }

    public LegacyApiMemberMatcher Clone => (LegacyApiMemberMatcher)MemberwiseClone();

    public bool TryMatch(string memberName, out string memberReplacement,
        out string targetToMemberRenames, out string classLine)
    {
        if (StringUtilities.Matches(memberName, _name))
        {
            memberReplacement = _memberReplacement;
            targetToMemberRenames = _targetToMemberRenames;
            classLine = _classLine;
            return true;
        }
        else
        {
            memberReplacement = "";
            targetToMemberRenames = "";
            classLine = "";
            return false;
        }
    }
}
