internal static class GenericTypeOfUtil
{

public static void ReplaceGenericTypeOf(ref string inputString)
{
if (inputString.IndexOf('(') > -1)
{
int start = -1;
while ((start = ConvertStringUtil.IndexOfIgnoringQuotes(inputString, "(Of", start + 1, true)) > -1)
{
if (AppCore.AbortProcess)
return;
if (ParenUtil.IndexOfMatchingParen(inputString, start) > -1)
ReplaceGenericTypeOf(ref inputString, out _, false, -1, -1);
}
}
}

public static bool ReplaceGenericTypeOf(ref string inputString, out string locOutVB_NET, bool useParam, int startIndex, int endIndex)
{
locOutVB_NET = "";
if (inputString.IndexOf('(') == -1)
return false;
int start;
if (startIndex == -1)
start = ConvertStringUtil.IndexOfIgnoringQuotes(inputString, "(Of", 0, true);
else
start = ConvertStringUtil.IndexOfIgnoringQuotes(inputString, "(Of", startIndex, true);
if (start > -1)
{
if (startIndex == -1 || start >= startIndex)
{
if (endIndex == -1 || start <= endIndex)
{
int end = ParenUtil.IndexOfMatchingParen(inputString, start);
int length = 1 + end - start;
string typeParams = ParenUtil.CsSubstring(inputString, start, end).Substring("Of".Length).Trim();
if (typeParams.Length == 0)
locOutVB_NET = "<>";
else
{
string afterClosingGenericChar = "";
if (inputString.Length > end + 1 && inputString[end + 1] == '.')
{
afterClosingGenericChar = MethodCallUtil.GetMethodCallWithoutArgs(inputString, end + 1, OperationsUtil.UnaryOps);
if (afterClosingGenericChar.Length > 0)
inputString = inputString.Remove(end + 1, 1 + afterClosingGenericChar.Length);
}
if (AppCore.AbortProcess)
return false;
System.Collections.Generic.List<string> emParams = ConvertStringUtil.SplitIgnoringQuotes(typeParams, ',', false);
string result = "";
for (int p = 0; p < emParams.Count; p++)
{
if (p > 0)
result += ", ";
string param = emParams[p].Trim();
ReplaceGenericTypeOf(ref param, out _, false, -1, -1);
if (param.StartsWith('(') && param.EndsWith(')'))
{
int end2 = ParenUtil.IndexOfMatchingParen(param, 0);
if (end2 > -1)
{
string boundString = ParenUtil.CsSubstring(param, 0, end2);
if (boundString.Length > 0)
{
System.Collections.Generic.List<string> boundParams = ConvertStringUtil.SplitIgnoringQuotes(boundString, ',', false);
param = "(";
for (int q = 0; q < boundParams.Count; q++)
{
if (q > 0)
param += ", ";
string boundParam = boundParams[q].Trim();
int colon = ConvertStringUtil.IndexOfWordIgnoringQuotes(boundParam, WordUtil.as_, 0, true);
if (colon > -1)
{
string bounds = boundParam.Substring(colon + WordUtil.as_.Length).TrimStart();
string extensionParam = boundParam.Substring(0, colon).TrimEnd();
CommonUtil.SpacesCommaSpaces(ref bounds);
param = param + bounds + " " + extensionParam;
}
else
{
CommonUtil.SpacesCommaSpaces(ref boundParam);
param += boundParam;
}
}
param += ")";
}
}
}
else
CommonUtil.SpacesCommaSpaces(ref param);
result += param;
}
locOutVB_NET = "<" + result + ">";
if (afterClosingGenericChar.Length > 0)
locOutVB_NET += ("." + afterClosingGenericChar);
LoopUtil.FormatGenericType(ref locOutVB_NET);
}
inputString = inputString.Remove(start, length);
if (!useParam)
inputString = inputString.Insert(start, locOutVB_NET);
return true;
}
}
}
return false;
}

public static void ReplaceGenericTypeOfAssignment(ref string inputString, out string result)
{
result = "";
if (inputString.IndexOf('(') == -1)
return;
int genericTypeOfStart = ConvertStringUtil.IndexOfIgnoringQuotes(inputString, "(Of", 0, true);
if (genericTypeOfStart == -1)
return;
if (genericTypeOfStart > inputString.IndexOf('('))
return;
int genericTypeOfEnd = ParenUtil.IndexOfMatchingParen(inputString, genericTypeOfStart);
if (genericTypeOfEnd == -1)
return;
string typeConstraints = ConvertStringUtil.ReplaceIgnoringQuotes(ParenUtil.CsInnerSubstring(inputString, genericTypeOfStart, genericTypeOfEnd), "Of ", "", false, true);
string output = "";
System.Collections.Generic.List<string> typeConstraintParams = ConvertStringUtil.SplitIgnoringQuotes(typeConstraints, ',', false);
for (int p = 0; p < typeConstraintParams.Count; p++)
{
string param = typeConstraintParams[p].Trim();
int i = ConvertStringUtil.IndexOfWordIgnoringQuotes(param, WordUtil.as_, 0, true);
if (i > -1)
{
string extendedType = param.Substring(i + 2).Trim();
if (ConvertStringUtil.IndexOfWordIgnoringQuotes(extendedType, "new", 0, true) > -1 && ConvertStringUtil.IndexOfWordIgnoringQuotes(extendedType, "new()", 0, true) == -1)
extendedType = ConvertStringUtil.ReplaceIgnoringQuotes(extendedType, "new", "new()", false, true);
bool extBrace;
if (extendedType.StartsWith('{'))
{
extendedType = extendedType.Substring(1, extendedType.Length - 2);
extBrace = true;
}
else
extBrace = false;
param = param.Substring(0, i).Trim();
extendedType = ConvertStringUtil.ReplaceIgnoringQuotes(extendedType, WordUtil.Inherits, "class", false, true);
extendedType = ConvertStringUtil.ReplaceIgnoringQuotes(extendedType, WordUtil.Structure, "struct", false, true);
if (extendedType.IndexOf('(') > -1 && ConvertStringUtil.IndexOfIgnoringQuotes(extendedType, "(Of ", 0, true) > -1)
ReplaceGenericTypeOf(ref extendedType, out _, false, -1, -1);
if (extBrace)
{
string cls = "";
string nw = "";
string iFaces = "";
string basecls = "";
System.Collections.Generic.List<string> constraints = ConvertStringUtil.SplitIgnoringQuotes(extendedType, ',', false);
for (int c = 0; c < constraints.Count; c++)
{
string constraint = constraints[c].Trim();
if (constraint == "class" || constraint == "struct")
cls = constraint;
else if (constraint == "new()")
nw = constraint;
else if (constraint.StartsWith('I') || basecls.Length > 0)
{
if (iFaces.Length > 0)
iFaces += ", ";
iFaces += constraint;
}
else
basecls = constraint;
}
extendedType = "";
if (cls.Length > 0)
extendedType = cls;
if (basecls.Length > 0)
{
if (extendedType.Length > 0)
extendedType += ", ";
extendedType += basecls;
}
if (iFaces.Length > 0)
{
if (extendedType.Length > 0)
extendedType += ", ";
extendedType += iFaces;
}
if (nw.Length > 0)
{
if (extendedType.Length > 0)
extendedType += ", ";
extendedType += nw;
}
}
result = result + " where " + param + ": " + extendedType;
}

if (ConvertStringUtil.IsAtIndexIgnoringQuotes(param, 0, "Out ", false, true))
param = ConvertStringUtil.ReplaceFirstIgnoringQuotes(param, "Out ", "out ", false, true);
else if (ConvertStringUtil.IsAtIndexIgnoringQuotes(param, 0, WordUtil.In + " ", false, true))
param = ConvertStringUtil.ReplaceFirstIgnoringQuotes(param, WordUtil.In + " ", "in ", false, true);

if (output.Length == 0)
output = param;
else
output = output + ", " + param;
}
output = "<" + output + ">";
inputString = StrUtil.RemoveInserting(inputString, genericTypeOfStart, 1 + genericTypeOfEnd - genericTypeOfStart, output);
}
}
