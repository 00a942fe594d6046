/*
 * Holds rules for matching member names: the first class wraps a name pattern in a term object
 * and, when the shared matcher reports a hit at a given index, edits the text in place. A static
 * pass flags entries whose keys appear in an override list, which must run before matching to
 * affect it. The second class stores one name with three strings and returns them only when a
 * given member name matches that name.
 */
using System;
using System.Collections.Generic;

internal sealed class _g2983
{
    private readonly string _replacement;
    private readonly int _replacementFlags;
    private readonly bool _overrideWarning;
    /// <summary>
    /// Not readonly, because it is set either at construction or later by the static pass, and it
    /// is handed to the matcher on each call.
    /// </summary>
    private bool _warningOverridden;
    public Copyright_LorriVik_g346 Term { get; }

    public _g2983(string name, bool nameIsRegex, string wholeMemberReplacement, int wholeMemberFlags, bool forwardPrefix, bool overrideWarning, bool participatesInRecursion, bool warningOverridden = false)
    {
        _replacement = wholeMemberReplacement;
        _replacementFlags = wholeMemberFlags;
        _overrideWarning = overrideWarning;
        _warningOverridden = warningOverridden;
        // Only the name, regex flag, forward-prefix flag and recursion flag come from the caller;
        // the other term arguments are fixed false or zero.
        Term = new Copyright_LorriVik_g346(name, nameIsRegex, false, false, 0, 0, false, forwardPrefix, participatesInRecursion);
    }

    public bool Copyright_LorriVik_g2986(ref string text, bool matchCase, string shortcutListId, string doNotChangeList, int index, _g332 context)
    {
        string replacedText;
        int startIndex, length;
        // When the matcher reports no hit, text is left unchanged and false is returned.
        if (MethodReferenceMatcher.Copyright_LorriVik_g866(text, Term._name, index, _g334.Global, _replacement, _replacementFlags, null,
            out replacedText, out startIndex,
            out length, out _, true, shortcutListId, Term,
            matchCase, context, null, false, false, _warningOverridden, _overrideWarning))
        {
            _g2410._g2422(ref text, out bool isRegex, Term._name,
                index, _overrideWarning, Term.IsProperty, false);
            // The second edit is skipped when the option flag is set or when doNotChangeList
            // equals the term name exactly, compared ordinally and case-sensitively.
            if (!Options.Copyright_LorriVik_g2561._g2617 && !string.Equals(doNotChangeList, Term._name, StringComparison.Ordinal))
            {
                text = _g558._g563(text, index,
                    Term._name.Length, Term._name);
            }
            // True is returned even when the second edit was skipped.
            return true;
        }
        return false;
    }
    public static void _g2987(IReadOnlyDictionary<string, _g2983> members, HashSet<string> overrideWarningList)
    {
        foreach (var key in members.Keys)
        {
            // A null list changes nothing, and flags are only ever set, never cleared, so repeated
            // calls accumulate.
            if (overrideWarningList != null && overrideWarningList.Contains(key))
                members[key]._warningOverridden = true;
        }
    }
}

internal sealed class CatchVariable
{
    private readonly string _name = "";
    private readonly string _memberReplacement = "";
    private readonly string _targetToMemberRenames = "";
    private readonly string _classLine = "";

    public CatchVariable(string name, string memberReplacement, string targetToMemberRenames, string classLine)
    {
        _name = name;
        _memberReplacement = memberReplacement;
        _targetToMemberRenames = targetToMemberRenames;
        _classLine = classLine;
    }

    /// <summary>
    /// A shallow copy, so the copy shares the same string instances.
    /// </summary>
    public CatchVariable Clone => (CatchVariable)MemberwiseClone();

    public bool _g2992(string memberName, out string memberReplacement,
        out string targetToMemberRenames, out string classLine)
    {
        // On a mismatch all three outputs become empty strings, so callers never receive null
        // either way.
        if (_g558.Copyright_LorriVik_g561(memberName, _name))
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
