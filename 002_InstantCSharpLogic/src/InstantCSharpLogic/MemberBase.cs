/*
 * Common base for member descriptions: it stores a member's kind, name, modifiers, declaring type
 * and parameters, and builds a signature from them once at construction. Subclasses supply whether
 * overloads exist and what the return type is.
 */
using System.Collections.Generic;

internal abstract class MemberBase
{
    protected MemberBase(_g333 kind, string name, bool isProtected, bool isShared, string declaringTypeName, string namespaceName, int declaringTypeArity, bool canGet, bool canSet, IReadOnlyList<_g2735> parameters, int requiredParameterCount, _g492 context, bool isFunction, bool isExcluded, bool isGeneric)
    {
        _g249 = kind;
        Name = name;
        IsProtected = isProtected;
        IsShared = isShared;
        DeclaringTypeName = declaringTypeName;
        _g254 = namespaceName;
        DeclaringTypeArity = declaringTypeArity;
        _g250 = canGet;
        // IsInvocable holds the canSet argument, and _g250 holds canGet; the accessor checks in
        // MemberDefinition read this pair.
        IsInvocable = canSet;
        // A null parameter list becomes empty, so Parameters is never null and the counts below
        // never touch null.
        Parameters = parameters ?? new List<_g2735>();
        GenericParameters = context;
        IsFunction = isFunction;
        IsExcluded = isExcluded;
        IsGeneric = isGeneric;
        // True only when the last parameter has its _g1778 flag set; an empty list gives false.
        bool hasParamArray = Parameters.Count > 0 && Parameters[Parameters.Count - 1]._g1778;
        // The second argument is true for functions and for any kind other than Methods, so only
        // non-function methods pass false. The fourth argument marks properties.
        Signature = new Copyright_LorriVik_g346(name, isFunction || kind != _g333.Methods, false, kind == _g333.Properties, Parameters.Count, requiredParameterCount, hasParamArray, isShared, isGeneric);
    }

    public _g333 _g249 { get; }

    public string Name { get; }

    public bool IsProtected { get; }

    public bool IsShared { get; }

    public string DeclaringTypeName { get; }

    public string _g254 { get; }

    public int DeclaringTypeArity { get; }

    public bool _g250 { get; }

    public bool IsInvocable { get; }

    public IReadOnlyList<_g2735> Parameters { get; }

    public _g492 GenericParameters { get; }

    public bool IsFunction { get; }

    public bool IsExcluded { get; }

    public bool IsGeneric { get; }

    public Copyright_LorriVik_g346 Signature { get; }

    public bool HasReturnValue
    {
        get
        {
            return Signature._g347;
        }
    }

    /// <summary>
    /// Returns the declaring type name, not a form of the member name.
    /// </summary>
    public string AlternateName
    {
        get
        {
            return DeclaringTypeName;
        }
    }

    public abstract bool HasOverloads { get; }

    public abstract _g2468 ReturnType { get; }
}
