/*
 * Keeps overload links and accessor flags for a member definition. Members of the same kind with
 * matching names are linked both ways into each other's overload lists. Members can later be
 * flagged removed, and Resolve prunes them, dropping the list when it empties. Matches filters by
 * kind and declaring type arity, and reports ambiguity when overloads differ in kind or return
 * type.
 */
using System;
using System.Collections.Generic;

internal sealed partial class MemberDefinition
{
    /// <summary>
    /// Null until the first overload is linked, and set back to null when Resolve empties it.
    /// </summary>
    private List<MemberDefinition> overloads;

    public string Copyright_LorriVik_g251
    {
        get
        {
            return Name;
        }
    }

    public bool _g252
    {
        get
        {
            return IsShared;
        }
    }

    public Copyright_LorriVik_g346 _g259
    {
        get
        {
            return Signature;
        }
    }

    public Type ClrType
    {
        get
        {
            return ReflectedType;
        }
    }

    public bool Copyright_LorriVik_g256
    {
        get
        {
            return ReflectedType != null && _g379.IsModule(ReflectedType, _g254);
        }
    }

    /// <summary>
    /// A property with the getter flag set and IsInvocable false; _g262 below is the reverse case.
    /// </summary>
    public bool IsReadOnly
    {
        get
        {
            return _g249 == _g333.Properties && _g250 && !IsInvocable;
        }
    }

    public bool _g262
    {
        get
        {
            return _g249 == _g333.Properties && IsInvocable && !_g250;
        }
    }

    public override bool HasOverloads
    {
        get
        {
            return overloads != null && overloads.Count > 0;
        }
    }

    public bool IsRemoved { get; set; }

    public bool NeedsResolve
    {
        get
        {
            return overloads != null && overloads.Exists(member => member.IsRemoved);
        }
    }

    /// <summary>
    /// Call only while overloads is non-null, as NeedsResolve returning true implies, because
    /// RemoveAll needs a list.
    /// </summary>
    public void Resolve()
    {
        overloads.RemoveAll(member => member.IsRemoved);
        if (overloads.Count == 0)
        {
            overloads = null;
        }
    }

    /// <summary>
    /// Links this member with each other listed member of the same kind and matching name, in both
    /// directions, skipping itself and existing links. For example, two Foo methods each end up
    /// listing the other.
    /// </summary>
    public void Copyright_LorriVik_g266(List<MemberDefinition> members)
    {
        foreach (MemberDefinition member in members)
        {
            if (member != this && member._g249 == _g249 && _g558.Copyright_LorriVik_g561(member.Name, Name))
            {
                overloads ??= new List<MemberDefinition>();
                if (!overloads.Contains(member))
                {
                    overloads.Add(member);
                }
                member.overloads ??= new List<MemberDefinition>();
                if (!member.overloads.Contains(this))
                {
                    member.overloads.Add(this);
                }
            }
        }
    }

    /// <summary>
    /// Return type parts are empty strings when there is no return type; isOperator is true for
    /// names with the ordinal op_ prefix, e.g. op_Addition.
    /// </summary>
    public void _g268(out string typeName, out string genericArguments, out string arraySuffix, out bool isOperator)
    {
        _g2468 returnType = ReturnType;
        typeName = returnType == null ? "" : returnType.TypeName;
        genericArguments = returnType == null ? "" : returnType.GenericArguments;
        arraySuffix = returnType == null ? "" : returnType.ArraySuffix;
        isOperator = Name.StartsWith("op_", StringComparison.Ordinal);
    }

    /// <summary>
    /// Kind None matches any member kind; otherwise the kinds must be equal.
    /// </summary>
    public bool Matches(string typeName, string memberName, string namespaceName, _g333 kind, bool allowNullable, _g359 typeReference, out bool isAmbiguous)
    {
        isAmbiguous = false;
        if (kind != _g333.None && kind != _g249)
        {
            return false;
        }
        // When the type reference carries generic argument text, the count _g780._g789 derives
        // from that text must equal the declaring type's arity.
        if (typeReference != null && typeReference._g340.Length > 0 && _g780._g789(typeReference._g340) != DeclaringTypeArity)
        {
            return false;
        }
        if (overloads != null)
        {
            foreach (MemberDefinition overload in overloads)
            {
                // Any overload that differs in kind, return type name or array suffix marks the
                // match ambiguous, yet the method still returns true.
                if (overload._g249 != _g249 || overload.ReturnType?.TypeName != ReturnType?.TypeName || overload.ReturnType?.ArraySuffix != ReturnType?.ArraySuffix)
                {
                    isAmbiguous = true;
                    break;
                }
            }
        }
        return true;
    }
}
