using System;
using System.Collections.Generic;
using System.Text;
using ArgumentInfo = _g2735;
using JavaScriptMethod = _g2983;
using MethodTranslator = _g2038;
using TypeTranslator = _g359;

internal sealed partial class _g2017 : _g99
{
    private readonly _g1644<JavaScriptMethod> Database = new _g1644<JavaScriptMethod>(StringComparer.OrdinalIgnoreCase);

    private _g2017()
    {
        foreach (string value in _g3068._g3073)
        {
            Database._g1648(value, new JavaScriptMethod(value, false, "", 0, false, false, false, false));
        }

        foreach (string method in _g3068._g3072)
        {
            JavaScriptMethod m;
            if (method == "ToString" || method == "ToList")
                m = new JavaScriptMethod(method, true, "", 0, false, true, false, true);
            else
                m = new JavaScriptMethod(method, true, "", 0, false, false, false, false);

            Database._g1648(method, m);
        }
    }

    internal void _g2020(ref string text, bool firstPass, string pascalCutLine)
    {
        int pos = text.Length;
        while ((pos = _g1575._g1619(text, '.', pos - 1)) > -1)
        {
            if (AppCore._g43)
                return;

            int index = pos + 1;
            string nameIdentifier = _g798._g807(text, index);
            if (nameIdentifier.Length == 0)
                continue;

            if (Database.TryGetValue(nameIdentifier, out List<JavaScriptMethod> possibilities))
            {
                bool exactMatch = false;
                foreach (JavaScriptMethod possibility in possibilities)
                {
                    if (possibility.Copyright_LorriVik_g2986(ref text, firstPass, pascalCutLine, nameIdentifier, index, _g332.ConvertCast))
                    {
                        exactMatch = true;
                        break;
                    }
                }

                if (exactMatch)
                    continue;
            }

            string rootIdentifier = _g1208._g1272(text, pos, ElvaLin_g1206.None);
            if (rootIdentifier.Length == 0)
                continue;

            TypeTranslator translator = NetTranslator.FindMatchingTranslator(rootIdentifier, out bool isType, false);
            if (translator == null)
                continue;

            bool matchFound = false;
            foreach (MethodTranslator t in MethodTranslators.TranslatorList)
            {
                if (t._g2020(ref text, translator, firstPass, pascalCutLine, nameIdentifier, index, isType))
                {
                    matchFound = true;
                    break;
                }
            }

            if (!matchFound)
            {
                foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
                {
                    if (t._g2020(ref text, translator, firstPass, pascalCutLine, nameIdentifier, index, isType))
                        break;
                }
            }
        }
    }

    internal bool Copyright_LorriVik_g2021(string text, out bool flag1, out bool flag2, out bool flag3, out bool flag4, out bool flag5)
    {
        flag1 = false;
        flag2 = false;
        flag3 = false;
        flag4 = false;
        flag5 = false;

        if (text.IndexOf('.') == -1)
            return false;

        MethodReferenceMatcher.SplitMemberAccess(ref text, out string memberName, out string rootIdentifier, out bool isMemberAccess, out bool hasArguments);
        if (!isMemberAccess || memberName.Length == 0)
            return false;

        TypeTranslator translator = NetTranslator.FindMatchingTranslator(rootIdentifier, out bool isType, false);
        if (translator == null)
            return false;

        foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
        {
            if (t.Copyright_LorriVik_g2021(text, rootIdentifier, translator, memberName, hasArguments, out flag1, out flag2, out flag3, out flag4, out flag5, isType))
                return true;
        }

        foreach (MethodTranslator t in MethodTranslators.TranslatorList)
        {
            if (t.Copyright_LorriVik_g2021(text, rootIdentifier, translator, memberName, hasArguments, out flag1, out flag2, out flag3, out flag4, out flag5, isType))
                return true;
        }

        return false;
    }

    internal void _g2022(ref string text, bool firstPass)
    {
        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            translator._g2022(ref text, firstPass);
        }

        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            translator._g2022(ref text, firstPass);
        }
    }

    internal void _g2023(ref string text, bool firstPass)
    {
        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            translator._g2023(ref text, firstPass);
        }

        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            translator._g2023(ref text, firstPass);
        }
    }

#if false
    public bool NoChangeNotUnder(string text, int position)
    {
        string id = _g1208._g1258(text);

        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NoChangeNotUnder(text, id, position))
                return true;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NoChangeNotUnder(text, id, position))
                return true;
        }

        return false;
    }

    internal bool NotConvertedNoExceptionFallBack(string text)
    {
        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NotConvertedNoException(text))
                return true;
        }
        return false;
    }

    internal bool NotConvertedNoException(string text)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NotConvertedNoException(text))
                return true;
        }
        return false;
    }

    internal bool LeaveUnchanged(string text, int position)
    {
        string id = _g1208._g1258(text);

        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_LeaveUnchanged(text, id, position))
                return true;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_LeaveUnchanged(text, id, position))
                return true;
        }

        return false;
    }

    internal bool NotConvertedNoException_IgnoreOpenParenFallBack(string text)
    {
        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NotConvertedNoException_IgnoreOpenParen(text))
                return true;
        }
        return false;
    }

    internal bool NotConvertedNoException_IgnoreOpenParen(string text)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_NotConvertedNoException_IgnoreOpenParen(text))
                return true;
        }
        return false;
    }

    internal ConversionRule GetConversionRule(string text, int position)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            ConversionRule rule = translator.Methods_Functions_GetConversionRule(text, position);
            if (rule != null)
                return rule;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            ConversionRule rule = translator.Methods_Functions_GetConversionRule(text, position);
            if (rule != null)
                return rule;
        }

        return null;
    }

    internal string GetReplacement(string text, string name)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            string replacement = translator.Methods_Functions_GetReplacement(text, name);
            if (replacement.Length > 0)
                return replacement;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            string replacement = translator.Methods_Functions_GetReplacement(text, name);
            if (replacement.Length > 0)
                return replacement;
        }

        return "";
    }

    internal IReadOnlyList<ArgumentInfo> GetArguments(string text, int position)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            IReadOnlyList<ArgumentInfo> arguments = translator.Methods_Functions_GetArguments(text, position);
            if (arguments != null)
                return arguments;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            IReadOnlyList<ArgumentInfo> arguments = translator.Methods_Functions_GetArguments(text, position);
            if (arguments != null)
                return arguments;
        }

        return null;
    }

    internal bool HasMemberMatch(string text, string name, int position)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_HasMemberMatch(text, name, position))
                return true;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_HasMemberMatch(text, name, position))
                return true;
        }

        return false;
    }

    internal bool HasAlternateMemberMatch(string text, string name, int position)
    {
        foreach (MethodTranslator translator in MethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_HasAlternateMemberMatch(text, name, position))
                return true;
        }

        foreach (MethodTranslator translator in FallBackMethodTranslators.TranslatorList)
        {
            if (translator.Methods_Functions_HasAlternateMemberMatch(text, name, position))
                return true;
        }

        return false;
    }

    internal bool GenericMethodCallFallBack(string text, int position)
    {
        foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
        {
            if (t.Methods_Functions_GenericMethodCall(text, position))
                return true;
        }
        return false;
    }

    internal bool GenericMethodCall(string text, int position)
    {
        foreach (MethodTranslator t in MethodTranslators.TranslatorList)
        {
            if (t.Methods_Functions_GenericMethodCall(text, position))
                return true;
        }
        return false;
    }

    internal bool GenericMethodCall_IgnoringOpenParenthesesFallBack(string text, int position)
    {
        foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
        {
            if (t.Methods_Functions_GenericMethodCall_IgnoringOpenParentheses(text, position))
                return true;
        }
        return false;
    }

    internal bool GenericMethodCall_IgnoringOpenParentheses(string text, int position)
    {
        foreach (MethodTranslator t in MethodTranslators.TranslatorList)
        {
            if (t.Methods_Functions_GenericMethodCall_IgnoringOpenParentheses(text, position))
                return true;
        }
        return false;
    }
#endif

    internal void _g2034(ref string text, StringBuilder argsBuilder, List<string> argsList, int lastArgPosition, bool previousTranslatorWasConvertTool, string x, ref bool needAnotherPass, bool firstPass, Copyright_LorriVik_g2281 language)
    {
        int pos = -1;
        while ((pos = text.IndexOf('.', pos + 1)) > -1)
        {
            if (AppCore._g43)
                return;

            int index = pos + 1;
            string nameIdentifier = _g798._g807(text, index);
            if (nameIdentifier.Length == 0)
                continue;

            int indexAfterName = index + nameIdentifier.Length;
            if (indexAfterName == text.Length || text[indexAfterName] != '(')
                continue;

            int parenPos = text.IndexOf('(', indexAfterName);
            if (parenPos + 1 < text.Length && text[parenPos + 1] == ')')
                continue;

            string rootIdentifier = _g1208._g1272(text, pos, ElvaLin_g1206.None);
            if (rootIdentifier.Length == 0)
                continue;

            TypeTranslator translator = NetTranslator.FindMatchingTranslator(rootIdentifier, out bool isType, false);
            if (translator == null)
                continue;

            bool matchFound = false;
            foreach (MethodTranslator t in MethodTranslators.TranslatorList)
            {
                if (t._g2079(ref text, translator, argsBuilder, argsList, lastArgPosition, previousTranslatorWasConvertTool, x, nameIdentifier, index, ref needAnotherPass, firstPass, language, isType))
                {
                    pos++;
                    matchFound = true;
                    break;
                }
            }

            if (!matchFound)
            {
                foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
                {
                    if (t._g2079(ref text, translator, argsBuilder, argsList, lastArgPosition, previousTranslatorWasConvertTool, x, nameIdentifier, index, ref needAnotherPass, firstPass, language, isType))
                    {
                        pos++;
                        break;
                    }
                }
            }
        }
    }

    internal void _g2035(ref string text, StringBuilder argsBuilder, List<string> argsList, int lastArgPosition, ref bool needAnotherPass, bool firstPass, Copyright_LorriVik_g2281 language)
    {
        int pos = -1;
        while ((pos = text.IndexOf('(', pos + 1)) > -1)
        {
            if (AppCore._g43)
                return;

            string nameIdentifier = _g798._g804(text, pos - 1);
            if (nameIdentifier.Length == 0)
                continue;

            int index = _g558._g574(text, nameIdentifier, pos);
            if (index > 0 && _g1575._g1592(text, index - 1, "new", true, true))
            {
                if (_g1575.Copyright_LorriVik_g1591(text, pos, "(Of ", false, true))
                {
                    int close = _g290._g295(text, pos);
                    if (close == -1)
                        break;

                    if (close >= text.Length - 1 || text[close + 1] != '(')
                        continue;

                    pos = text.IndexOf('(', close + 1);
                }

                if (pos + 1 >= text.Length || text[pos + 1] != ')')
                {
                    string rootIdentifier = _g1208._g1258(nameIdentifier);
                    bool matchFound = false;

                    foreach (MethodTranslator t in MethodTranslators.TranslatorList)
                    {
                        if (t._g2078(ref text, argsBuilder, argsList, lastArgPosition, rootIdentifier, nameIdentifier, pos, ref needAnotherPass, firstPass, language))
                        {
                            matchFound = true;
                            break;
                        }
                    }

                    if (!matchFound)
                    {
                        foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
                        {
                            if (t._g2078(ref text, argsBuilder, argsList, lastArgPosition, rootIdentifier, nameIdentifier, pos, ref needAnotherPass, firstPass, language))
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    internal void Copyright_LorriVik_g2036(ref string text, bool firstPass)
    {
        if (!text.Contains("("))
            return;

        int pos = -1;
        while ((pos = text.IndexOf('.', pos + 1)) > -1)
        {
            if (AppCore._g43)
                return;

            int index = pos + 1;
            string nameIdentifier = _g798._g807(text, index);
            if (nameIdentifier.Length == 0)
                continue;

            int indexAfterName = index + nameIdentifier.Length;
            if (indexAfterName == text.Length || text[indexAfterName] != '(')
                continue;

            string rootIdentifier = _g1208._g1272(text, pos, ElvaLin_g1206.None);
            if (rootIdentifier.Length == 0)
                continue;

            TypeTranslator translator = NetTranslator.FindMatchingTranslator(rootIdentifier, out bool isType, false);
            if (translator == null)
                continue;

            bool matchFound = false;
            foreach (MethodTranslator t in MethodTranslators.TranslatorList)
            {
                if (t._g2077(ref text, translator, firstPass, nameIdentifier, index, isType))
                {
                    pos++;
                    matchFound = true;
                    break;
                }
            }

            if (!matchFound)
            {
                foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
                {
                    if (t._g2077(ref text, translator, firstPass, nameIdentifier, index, isType))
                    {
                        pos++;
                        break;
                    }
                }
            }
        }
    }

    internal void _g2037(ref string text, bool firstPass, string pascalCutLine)
    {
        int pos = text.Length;
        while ((pos = _g1575._g1619(text, '.', pos - 1)) > -1)
        {
            if (AppCore._g43)
                return;

            int index = pos + 1;
            string nameIdentifier = _g798._g807(text, index);
            if (nameIdentifier.Length == 0)
                continue;

            string rootIdentifier = _g1208._g1272(text, pos, ElvaLin_g1206.None);
            if (rootIdentifier.Length == 0)
                continue;

            TypeTranslator translator = NetTranslator.FindMatchingTranslator(rootIdentifier, out bool isType, false);
            if (translator == null)
                continue;

            bool matchFound = false;
            foreach (MethodTranslator t in MethodTranslators.TranslatorList)
            {
                if (t._g2069(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType)
                    || t._g2070(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType)
                    || t.Copyright_LorriVik_g2071(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType))
                {
                    pos = index > pos ? index - 1 : text.Length;
                    matchFound = true;
                    break;
                }
            }

            if (!matchFound)
            {
                foreach (MethodTranslator t in FallBackMethodTranslators.TranslatorList)
                {
                    if (t._g2069(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType)
                        || t._g2070(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType)
                        || t.Copyright_LorriVik_g2071(ref text, translator, firstPass, pascalCutLine, nameIdentifier, ref index, isType))
                    {
                        pos = index > pos ? index - 1 : text.Length;
                        break;
                    }
                }
            }
        }
    }

    public static _g2017 _g2018 { get; } = new _g2017();
}
