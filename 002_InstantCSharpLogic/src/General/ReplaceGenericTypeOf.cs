internal static class GenericTypeOfUtil
{

public static void _g2170(ref string inputString)
{
if (inputString.IndexOf('(') > -1)
{
int start = -1;
// The search resumes one character past the last match, so each pass moves forward even after a
// group has been rewritten in place.
while ((start = _g1575.Copyright_LorriVik_g1616(inputString, "(Of", start + 1, true)) > -1)
{
if (AppCore._g43)
return;
// An "(Of" for which _g290._g295 finds no end position is left as it is, and the scan moves on.
if (_g290._g295(inputString, start) > -1)
Copyright_LorriVik_g2171(ref inputString, out _, false, start, -1);
}
}
}

/// <summary>
/// Rewrites the first "(Of" at or after startIndex, where -1 means from 0, provided it does not lie
/// past endIndex, where -1 means no limit. When useParam is true, the group is removed and its
/// converted text is returned only through locOutVB_NET.
/// </summary>
public static bool Copyright_LorriVik_g2171(ref string inputString, out string locOutVB_NET, bool useParam, int startIndex, int endIndex)
{
locOutVB_NET = "";
if (inputString.IndexOf('(') == -1)
return false;
int start;
if (startIndex == -1)
start = _g1575.Copyright_LorriVik_g1616(inputString, "(Of", 0, true);
else
start = _g1575.Copyright_LorriVik_g1616(inputString, "(Of", startIndex, true);
if (start > -1)
{
if (startIndex == -1 || start >= startIndex)
{
if (endIndex == -1 || start <= endIndex)
{
int end = _g290._g295(inputString, start);
// The length counts both ends, so start 4 and end 12 give 9 characters.
int length = 1 + end - start;
// The first two characters are dropped as the "Of" keyword, and an empty remainder yields "<>".
string typeParams = _g290._g292(inputString, start, end).Substring("Of".Length).Trim();
if (typeParams.Length == 0)
locOutVB_NET = "<>";
else
{
string afterClosingGenericChar = "";
// A name directly after a following '.' is cut from the input and re-added after the '>'. This cut
// lies beyond end, so start and length stay valid for the removal below.
if (inputString.Length > end + 1 && inputString[end + 1] == '.')
{
afterClosingGenericChar = _g1208._g1273(inputString, end + 1, ElvaLin_g1206.UnaryOps);
if (afterClosingGenericChar.Length > 0)
inputString = inputString.Remove(end + 1, 1 + afterClosingGenericChar.Length);
}
if (AppCore._g43)
return false;
System.Collections.Generic.List<string> emParams = _g1575.Copyright_LorriVik_g1611(typeParams, ',', false);
string result = "";
for (int p = 0; p < emParams.Count; p++)
{
if (p > 0)
result += ", ";
string param = emParams[p].Trim();
// Nested groups inside a parameter are converted before the parameter is examined.
Copyright_LorriVik_g2171(ref param, out _, false, -1, -1);
if (param.StartsWith('(') && param.EndsWith(')'))
{
int end2 = _g290._g295(param, 0);
if (end2 > -1)
{
string boundString = _g290._g292(param, 0, end2);
if (boundString.Length > 0)
{
System.Collections.Generic.List<string> boundParams = _g1575.Copyright_LorriVik_g1611(boundString, ',', false);
param = "(";
for (int q = 0; q < boundParams.Count; q++)
{
if (q > 0)
param += ", ";
string boundParam = boundParams[q].Trim();
// Each entry of a parenthesized parameter that holds the separator token is swapped, so "a SEP b"
// becomes "b a".
int colon = _g1575._g1614(boundParam, _g1687._g1690, 0, true);
if (colon > -1)
{
string bounds = boundParam.Substring(colon + _g1687._g1690.Length).TrimStart();
string extensionParam = boundParam.Substring(0, colon).TrimEnd();
_g1575._g1618(ref bounds);
param = param + bounds + " " + extensionParam;
}
else
{
_g1575._g1618(ref boundParam);
param += boundParam;
}
}
param += ")";
}
}
}
else
_g1575._g1618(ref param);
result += param;
}
locOutVB_NET = "<" + result + ">";
if (afterClosingGenericChar.Length > 0)
locOutVB_NET += ("." + afterClosingGenericChar);
_g2410._g2415(ref locOutVB_NET);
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

public static void _g2172(ref string inputString, out string result)
{
result = "";
if (inputString.IndexOf('(') == -1)
return;
int genericTypeOfStart = _g1575.Copyright_LorriVik_g1616(inputString, "(Of", 0, true);
if (genericTypeOfStart == -1)
return;
// A "(Of" that is not inside the first parenthesis is left untouched.
if (genericTypeOfStart > inputString.IndexOf('('))
return;
int genericTypeOfEnd = _g290._g295(inputString, genericTypeOfStart);
if (genericTypeOfEnd == -1)
return;
string typeConstraints = _g1575._g1608(_g290.ElvaLin_g291(inputString, genericTypeOfStart, genericTypeOfEnd), "Of ", "", false, true);
string output = "";
System.Collections.Generic.List<string> typeConstraintParams = _g1575.Copyright_LorriVik_g1611(typeConstraints, ',', false);
for (int p = 0; p < typeConstraintParams.Count; p++)
{
string param = typeConstraintParams[p].Trim();
int i = _g1575._g1614(param, _g1687._g1690, 0, true);
if (i > -1)
{
string extendedType = param.Substring(i + 2).Trim();
// A constraint that has "new" but no "new()" gets the parentheses added.
if (_g1575._g1614(extendedType, "new", 0, true) > -1 && _g1575._g1614(extendedType, "new()", 0, true) == -1)
extendedType = _g1575._g1608(extendedType, "new", "new()", false, true);
bool extBrace;
// A brace-wrapped list has its first and last characters stripped and is then reordered as
// class/struct, base, interfaces, new(). For example, "{IComparable, Base, new()}" becomes "Base,
// IComparable, new()".
if (extendedType.StartsWith('{'))
{
extendedType = extendedType.Substring(1, extendedType.Length - 2);
extBrace = true;
}
else
extBrace = false;
param = param.Substring(0, i).Trim();
extendedType = _g1575._g1608(extendedType, _g1687._g1695, "class", false, true);
extendedType = _g1575._g1608(extendedType, _g1687._g1793, "struct", false, true);
if (extendedType.IndexOf('(') > -1 && _g1575.Copyright_LorriVik_g1616(extendedType, "(Of ", 0, true) > -1)
Copyright_LorriVik_g2171(ref extendedType, out _, false, -1, -1);
if (extBrace)
{
string cls = "";
string nw = "";
string iFaces = "";
string basecls = "";
System.Collections.Generic.List<string> constraints = _g1575.Copyright_LorriVik_g1611(extendedType, ',', false);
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
// For example, parameter T with constraint class appends " where T: class".
result = result + " where " + param + ": " + extendedType;
}

if (_g1575.Copyright_LorriVik_g1591(param, 0, "Out ", false, true))
param = _g1575._g1609(param, "Out ", "out ", false, true);
else if (_g1575.Copyright_LorriVik_g1591(param, 0, _g1687._g1753 + " ", false, true))
param = _g1575._g1609(param, _g1687._g1753 + " ", "in ", false, true);

if (output.Length == 0)
output = param;
else
output = output + ", " + param;
}
output = "<" + output + ">";
// The whole group is replaced, so "(Of T, U)" becomes "<T, U>".
inputString = _g558._g563(inputString, genericTypeOfStart, 1 + genericTypeOfEnd - genericTypeOfStart, output);
}
}
