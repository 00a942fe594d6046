/*
 * Tracks where a line-by-line scan stands among namespaces, nested type frames and the current
 * generic member. Frames on the protected Stack, innermost on top, are read, popped and numbered
 * here. Other members build dotted full names, report base types, and look up type parameters and
 * their constraints. Member-level state is replaced by _g1089 and cleared when a type is numbered
 * or popped, or when _g1053 runs. Reset empties everything for a new file. Clone returns a copy
 * whose stack, frames and collections change independently of the original.
 */
using System;
using System.Collections.Generic;

internal abstract class VariableScopeHandling_Base
{
    /// <summary>
    /// Keywords whose following word GetMemberName takes as the member name.
    /// </summary>
    private static readonly string[] memberKeywords = { "Sub", "Function", "Property", "Event", "Operator" };

    /// <summary>
    /// Namespace names in push order. Empty names are kept so each pop matches a push, but the name
    /// builders skip them.
    /// </summary>
    private List<string> namespaces = new List<string>();
    /// <summary>
    /// Type parameters of the current generic member, filled by _g1089.
    /// </summary>
    private List<string> memberTypeParameters = new List<string>();
    /// <summary>
    /// Constraint lists keyed by member type parameter name. _g1089 may replace this dictionary
    /// with the one it receives.
    /// </summary>
    private Dictionary<string, List<string>> memberConstraints = new Dictionary<string, List<string>>();
    /// <summary>
    /// Running count used to number type frames. Only Reset lowers it, so numbers stay unique
    /// within a file.
    /// </summary>
    private int typeCount;

    protected Stack<VarsHistoryClass> Stack { get; private set; } = new Stack<VarsHistoryClass>();

    public string _g523 { get; private set; } = "";

    public string CurrentMethodName { get; private set; } = "";

    /// <summary>
    /// Same value as _g532: true when the innermost frame is a module.
    /// </summary>
    public bool CollectPublicMembers => _g532;

    public VariableScopeHandling_Base Clone
    {
        get
        {
            // MemberwiseClone copies the scalar state, and the collections are replaced below. The
            // new constraint dictionary still shares its lists with the original.
            var copy = (VariableScopeHandling_Base)MemberwiseClone();
            var frames = new List<VarsHistoryClass>();
            foreach (VarsHistoryClass frame in Stack)
            {
                frames.Add(frame.Clone);
            }
            // Stack enumerates top first, so the frames are reversed before rebuilding. The new
            // stack then pushes outermost first and keeps the same top.
            frames.Reverse();
            copy.Stack = new Stack<VarsHistoryClass>(frames);
            copy.namespaces = new List<string>(namespaces);
            copy.memberTypeParameters = new List<string>(memberTypeParameters);
            copy.memberConstraints = new Dictionary<string, List<string>>(memberConstraints);
            return copy;
        }
    }

    /// <summary>
    /// Needs a frame on the stack, since Peek throws InvalidOperationException when it is empty.
    /// Example: three calls after Reset number the frames on top at those times 1, 2 and 3,
    /// whatever was popped in between.
    /// </summary>
    protected void UpdateVisibleVariables()
    {
        typeCount++;
        Stack.Peek().Index = typeCount;
        memberTypeParameters.Clear();
        memberConstraints.Clear();
    }

    /// <summary>
    /// Clears only the method name; member type parameters stay until the next clear.
    /// </summary>
    protected void UpdateVisibleMethods()
    {
        CurrentMethodName = "";
    }

    /// <summary>
    /// Leaves every collection empty and the count at 0, and a null file name is stored as "".
    /// </summary>
    public void Reset(bool isInformationPass, string fileName)
    {
        Stack.Clear();
        namespaces.Clear();
        memberTypeParameters.Clear();
        memberConstraints.Clear();
        CurrentMethodName = "";
        typeCount = 0;
        _g523 = fileName ?? "";
    }

    /// <summary>
    /// Null when no type is open, which lets the members below return defaults or do nothing.
    /// </summary>
    private VarsHistoryClass Current
    {
        get
        {
            return Stack.Count > 0 ? Stack.Peek() : null;
        }
    }

    /// <summary>
    /// Outermost frame first, the reverse of Stack.ToArray.
    /// </summary>
    private VarsHistoryClass[] Frames
    {
        get
        {
            VarsHistoryClass[] frames = Stack.ToArray();
            Array.Reverse(frames);
            return frames;
        }
    }

    public bool _g532
    {
        get
        {
            return Current != null && Current.IsModule;
        }
    }

    /// <summary>
    /// Sets the innermost frame's base name and type-argument text, and does nothing outside a
    /// type.
    /// </summary>
    public void _g534(string baseName, string typeArguments)
    {
        if (Current != null)
        {
            Current.BaseName = baseName;
            Current.BaseTypeArguments = typeArguments;
        }
    }

    public string _g535
    {
        get
        {
            return Current == null ? "" : Current.BaseName;
        }
    }

    /// <summary>
    /// Walks from the innermost frame outward and returns the first non-empty BaseName, or "" if
    /// there is none.
    /// </summary>
    public string Copyright_LorriVik_g536
    {
        get
        {
            foreach (VarsHistoryClass frame in Stack)
            {
                if (frame.BaseName.Length > 0)
                {
                    return frame.BaseName;
                }
            }
            return "";
        }
    }

    /// <summary>
    /// An index within the member's type parameters is read there first; only a larger index falls
    /// through to the innermost frame's list, which also counts from 0. Example: with member
    /// parameters [T] and frame parameters [A, B], index 0 gives T's constraints and index 1 gives
    /// B's.
    /// </summary>
    public string _g540(int index)
    {
        VarsHistoryClass frame = Current;
        if (index < 0)
        {
            return "";
        }
        if (index < memberTypeParameters.Count)
        {
            return GetConstraintText(memberConstraints, memberTypeParameters[index]);
        }
        if (frame != null && index < frame.TypeParameters.Count)
        {
            return GetConstraintText(frame.Constraints, frame.TypeParameters[index]);
        }
        return "";
    }

    /// <summary>
    /// Joins the constraints with ", ", so ["class", "IComparable"] gives "class, IComparable". A
    /// null dictionary, missing key or empty list gives "".
    /// </summary>
    private static string GetConstraintText(IReadOnlyDictionary<string, List<string>> constraints, string typeParameter)
    {
        if (constraints != null && constraints.TryGetValue(typeParameter, out List<string> list) && list.Count > 0)
        {
            return string.Join(", ", list);
        }
        return "";
    }

    /// <summary>
    /// Appends to the innermost frame's interface list, and a null list makes AddRange throw
    /// ArgumentNullException.
    /// </summary>
    public void Copyright_LorriVik_g541(List<string> interfaceNames)
    {
        if (Current != null)
        {
            Current.Interfaces.AddRange(interfaceNames);
        }
    }

    /// <summary>
    /// Like _g534, but stores the base's argument count instead of its argument text.
    /// </summary>
    public void _g543(string baseName, int argumentCount)
    {
        if (Current != null)
        {
            Current.BaseName = baseName;
            Current.BaseArity = argumentCount;
        }
    }

    public void _g1053()
    {
        memberTypeParameters.Clear();
        memberConstraints.Clear();
        CurrentMethodName = "";
    }

    /// <summary>
    /// With no name, candidate must begin with the full type name or the innermost scope name
    /// followed by a dot. With a name, a helper checks candidate against either of those plus "."
    /// and the name. Example: namespace App, frame Form1 and name "Load" test "App.Form1.Load" and
    /// "Form1.Load".
    /// </summary>
    public bool _g1054(string name, string candidate)
    {
        if (Current == null)
        {
            return false;
        }
        if (name.Length == 0)
        {
            return _g1575.Copyright_LorriVik_g1591(candidate, 0, _g1085 + ".", false, false) || _g1575.Copyright_LorriVik_g1591(candidate, 0, Current.ScopeName + ".", false, false);
        }
        return _g558.Copyright_LorriVik_g561(_g1085 + "." + name, candidate) || _g558.Copyright_LorriVik_g561(Current.ScopeName + "." + name, candidate);
    }

    public bool _g1060
    {
        get
        {
            return memberTypeParameters.Count > 0;
        }
    }

    /// <summary>
    /// Looks only at the innermost frame's type parameters, not at those of outer types.
    /// </summary>
    public bool _g1062(string code, string name, out int start, out int end)
    {
        start = -1;
        end = -1;
        VarsHistoryClass frame = Current;
        if (frame == null || frame.TypeParameters.Count == 0)
        {
            return false;
        }
        return FindTypeParameter(frame.TypeParameters, code, out start, out end);
    }

    public bool _g1064(string code, string name, out int start, out int end)
    {
        start = -1;
        end = -1;
        if (memberTypeParameters.Count == 0)
        {
            return false;
        }
        // When both a name and a current method are known, a helper must match them; otherwise no
        // member type parameter is reported.
        if (name.Length > 0 && CurrentMethodName.Length > 0 && !_g558.Copyright_LorriVik_g561(name, CurrentMethodName))
        {
            return false;
        }
        return FindTypeParameter(memberTypeParameters, code, out start, out end);
    }

    /// <summary>
    /// start receives the matching parameter's position and end the last position in the list.
    /// Example: with parameters [K, V], " V() " trims and cuts to "V", giving start 1 and end 1,
    /// while "K?" gives start 0 and end 1.
    /// </summary>
    private static bool FindTypeParameter(IReadOnlyList<string> typeParameters, string code, out int start, out int end)
    {
        start = -1;
        end = -1;
        string typeName = code.Trim();
        // Everything from the first '(', '[' or '?' is cut, so array and nullable forms match
        // their parameter.
        int arrayIndex = typeName.IndexOfAny(new[] { '(', '[', '?' });
        if (arrayIndex > -1)
        {
            typeName = typeName.Substring(0, arrayIndex).TrimEnd();
        }
        for (int i = 0; i < typeParameters.Count; i++)
        {
            if (_g558.Copyright_LorriVik_g561(typeParameters[i], typeName))
            {
                start = i;
                end = typeParameters.Count - 1;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The innermost frame's number from UpdateVisibleVariables, or 0 outside any type.
    /// </summary>
    public int _g1067
    {
        get
        {
            return Current == null ? 0 : Current.Index;
        }
    }

    public int _g1068
    {
        get
        {
            return Stack.Count;
        }
    }

    public Copyright_LorriVik_g336 _g1069
    {
        get
        {
            return Current == null ? Copyright_LorriVik_g336.None : Current.Kind;
        }
    }

    /// <summary>
    /// Full names from the innermost type outward, or null rather than an empty list when no type
    /// is open. Example: namespace App with Outer holding Inner gives ["App.Outer.Inner",
    /// "App.Outer"].
    /// </summary>
    public IReadOnlyList<string> _g1070
    {
        get
        {
            if (Stack.Count == 0)
            {
                return null;
            }
            var containers = new List<string>();
            for (int i = Stack.Count - 1; i >= 0; i--)
            {
                containers.Add(GetFullName(i));
            }
            return containers;
        }
    }

    /// <summary>
    /// Member state is cleared even when there was no frame to pop.
    /// </summary>
    public void Copyright_LorriVik_g1071()
    {
        if (Stack.Count > 0)
        {
            Stack.Pop();
        }
        memberTypeParameters.Clear();
        memberConstraints.Clear();
        CurrentMethodName = "";
    }

    /// <summary>
    /// Empty names are counted too.
    /// </summary>
    public int _g1072
    {
        get
        {
            return namespaces.Count;
        }
    }

    public void _g1073(string name)
    {
        namespaces.Add(name ?? "");
    }

    /// <summary>
    /// Returns "" instead of throwing when no namespace is open.
    /// </summary>
    public string _g1074()
    {
        if (namespaces.Count == 0)
        {
            return "";
        }
        string name = namespaces[namespaces.Count - 1];
        namespaces.RemoveAt(namespaces.Count - 1);
        return name;
    }

    public string Copyright_LorriVik_g1076()
    {
        return Current == null ? "" : Current.ScopeName;
    }

    /// <summary>
    /// Scope names outermost first, without namespaces, as in "Outer.Inner"; "" when no type is
    /// open.
    /// </summary>
    public string CurrentNestedTypeName
    {
        get
        {
            var names = new List<string>();
            foreach (VarsHistoryClass frame in Frames)
            {
                names.Add(frame.ScopeName);
            }
            return string.Join(".", names);
        }
    }

    public string CurrentNamespace
    {
        get
        {
            return string.Join(".", namespaces.Where(name => name.Length > 0));
        }
    }

    public int CurrentTypeParameterCount
    {
        get
        {
            return Current == null ? 0 : Current.TypeParameters.Count;
        }
    }

    public int CurrentMemberTypeParameterCount
    {
        get
        {
            return memberTypeParameters.Count;
        }
    }

    /// <summary>
    /// With no frame open, GetFullName(-1) returns only the joined namespaces.
    /// </summary>
    public string _g1085
    {
        get
        {
            return GetFullName(Stack.Count - 1);
        }
    }

    /// <summary>
    /// Joins the non-empty namespaces, then frames 0 to typeIndex, outermost first. Example:
    /// namespaces [App, ""] and frames Outer, Inner with typeIndex 1 give "App.Outer.Inner".
    /// </summary>
    private string GetFullName(int typeIndex)
    {
        var parts = new List<string>();
        foreach (string namespaceName in namespaces)
        {
            if (namespaceName.Length > 0)
            {
                parts.Add(namespaceName);
            }
        }
        VarsHistoryClass[] frames = Frames;
        for (int i = 0; i <= typeIndex; i++)
        {
            parts.Add(frames[i].ScopeName);
        }
        return string.Join(".", parts);
    }

    public bool _g1088
    {
        get
        {
            return Stack.Count == 0;
        }
    }

    public void _g1089(string line)
    {
        memberTypeParameters.Clear();
        memberConstraints.Clear();
        // Member state is cleared before the new header is read, so a non-generic member leaves no
        // parameters behind.
        CurrentMethodName = GetMemberName(line);
        _g3068._g3139(line, out List<string> typeParameters, out Dictionary<string, List<string>> constraints);
        if (typeParameters != null)
        {
            memberTypeParameters.AddRange(typeParameters);
            if (constraints != null)
            {
                // The received dictionary is kept as is, not copied, and only when type parameters
                // were found.
                memberConstraints = constraints;
            }
        }
    }

    /// <summary>
    /// Returns the word after the first keyword found, cut at '(' and stripped of brackets, or ""
    /// when no keyword is found. The last word is never tested as a keyword. Example: "Public
    /// Function [Get](x As T) As T" gives "Get" when the helper matches Function.
    /// </summary>
    private static string GetMemberName(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length - 1; i++)
        {
            foreach (string keyword in memberKeywords)
            {
                if (_g558.Copyright_LorriVik_g561(words[i], keyword))
                {
                    string name = words[i + 1];
                    int parenIndex = name.IndexOf('(');
                    if (parenIndex > -1)
                    {
                        name = name.Substring(0, parenIndex);
                    }
                    return name.Trim('[', ']');
                }
            }
        }
        return "";
    }

    /// <summary>
    /// One open type: its scope name, type parameters with constraints, kind, module flag, base
    /// details, interfaces and the number given by UpdateVisibleVariables.
    /// </summary>
    internal class VarsHistoryClass
    {
        public string BaseName = "";
        public string BaseTypeArguments = "";
        public int BaseArity;
        public int Index;
        public List<string> Interfaces = new List<string>();

        public VarsHistoryClass(string scopeName, IReadOnlyList<string> typeParameters, Copyright_LorriVik_g336 kind, bool isModule, IReadOnlyDictionary<string, List<string>> constraints)
        {
            ScopeName = scopeName;
            // A null parameter list becomes an empty one so Count checks never see null.
            // Constraints may stay null, which GetConstraintText accepts.
            TypeParameters = typeParameters ?? new List<string>();
            Kind = kind;
            IsModule = isModule;
            Constraints = constraints;
        }

        public string ScopeName { get; }

        public IReadOnlyList<string> TypeParameters { get; }

        public IReadOnlyDictionary<string, List<string>> Constraints { get; }

        public Copyright_LorriVik_g336 Kind { get; }

        public bool IsModule { get; }

        public VarsHistoryClass Clone
        {
            get
            {
                // Only Interfaces is copied; TypeParameters and Constraints stay shared with the
                // original.
                var copy = (VarsHistoryClass)MemberwiseClone();
                copy.Interfaces = new List<string>(Interfaces);
                return copy;
            }
        }
    }
}
