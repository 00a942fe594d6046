#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;

#endregion

#pragma warning disable
internal static class ExtensionMethodCache
{
    /// <summary>
    /// Each cache maps owner to key to methods. The outer concurrent map allows owners to be added
    /// in parallel. The inner plain Dictionary is written only under the owner's lock from
    /// _keyLocks.
    /// </summary>
    static readonly ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>> _fallbackModePrimaryMethods =
        new ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>>();
    static readonly ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>> _fallbackModeSecondaryMethods =
        new ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>>();

    static readonly ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>> _preferredModePrimaryMethods =
        new ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>>();
    static readonly ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>> _preferredModeSecondaryMethods =
        new ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>>();

    /// <summary>
    /// Holds one lock object per owner Name, so owners that share a name also share a lock.
    /// </summary>
    static readonly ConcurrentDictionary<string, object> _keyLocks =
    new ConcurrentDictionary<string, object>();

    /// <summary>
    /// Leaves the primary caches intact.
    /// </summary>
    public static void ClearSecondaryMethods()
    {
        _fallbackModeSecondaryMethods.Clear();

        _preferredModeSecondaryMethods.Clear();
    }

    /// <summary>
    /// For example, name "List" with arity 1 gives "List-1".
    /// </summary>
    static string BuildKey(string name, int arity) =>
        $"{name}-{arity}";

    /// <summary>
    /// Splits at the first hyphen, so "List-1" gives "List" and 1. A key with no hyphen gives arity
    /// 0. int.Parse throws if the text after the first hyphen is not an integer.
    /// </summary>
    static void ParseKey(string key, out string name, out int arity)
    {
        int c = key.IndexOf('-');

        if (c > -1)
        {
            name = key.Substring(0, c);

            arity = int.Parse(key.Substring(c + 1));
        }
        else
        {
            name = key;

            arity = 0;
        }
    }

    static bool IsCandidateType(Type type)
    {
        return _g379.Copyright_LorriVik_g381(type) && !type.IsGenericType && !type.IsNested;
    }

    public static void RegisterExtensionMethods(_g2038 owner, Type type, bool isPrimary)
    {
        if (!IsCandidateType(type))
        {
            return;
        }

        if (_g379._g385(type))
        {
            foreach (var method in type.GetMethods(_g379.Copyright_LorriVik_g431))
            {
                if (method.IsPublic || method.IsFamily || method.IsFamilyOrAssembly)
                {
                    if (_g379.Copyright_LorriVik_g386(method))
                    {
                        var parameters = method.GetParameters();

                        // This is break, not continue, so a qualifying method with no parameters
                        // ends the scan of the whole type and later methods are not registered.
                        if (parameters == null || parameters.Length == 0)
                        {
                            break;
                        }

                        // Splits the first parameter's type into a name and a generic part; the
                        // third output is discarded.
                        _g379._g392(parameters[0].ParameterType, out var targetName, out var genericPart, out _);

                        // A non-generic first parameter gives arity 0. Otherwise the arity is
                        // derived from the generic part by _g780._g789.
                        int arity = genericPart.Length > 0 ? _g780._g789(genericPart) : 0;

                        string key = BuildKey(targetName, arity);

                        var keyLock = _keyLocks.GetOrAdd(owner.Name, _ => new object());

                        // When neither flag is set, the method is not stored anywhere.
                        if (Copyright_LorriVik_g741._g749)
                        {
                            if (isPrimary)
                            {
                                // Runs outside the lock; the concurrent TryAdd keeps only the
                                // first dictionary added for an owner.
                                _preferredModePrimaryMethods.TryAdd(owner, new Dictionary<string, List<MethodInfo>>());

                                lock (keyLock)
                                {
                                    // Dictionary.TryAdd keeps an existing list, and List.Add does
                                    // not remove duplicates, so registering the same type twice
                                    // stores its methods twice.
                                    _preferredModePrimaryMethods[owner].TryAdd(key, new List<MethodInfo>());
                                    _preferredModePrimaryMethods[owner][key].Add(method);
                                }
                            }
                            else
                            {
                                _preferredModeSecondaryMethods.TryAdd(owner, new Dictionary<string, List<MethodInfo>>());

                                lock (keyLock)
                                {
                                    _preferredModeSecondaryMethods[owner].TryAdd(key, new List<MethodInfo>());
                                    _preferredModeSecondaryMethods[owner][key].Add(method);
                                }
                            }
                        }
                        else if (Copyright_LorriVik_g741._g748)
                        {
                            if (isPrimary)
                            {
                                _fallbackModePrimaryMethods.TryAdd(owner, new Dictionary<string, List<MethodInfo>>());

                                lock (keyLock)
                                {
                                    _fallbackModePrimaryMethods[owner].TryAdd(key, new List<MethodInfo>());
                                    _fallbackModePrimaryMethods[owner][key].Add(method);
                                }
                            }
                            else
                            {
                                _fallbackModeSecondaryMethods.TryAdd(owner, new Dictionary<string, List<MethodInfo>>());

                                lock (keyLock)
                                {
                                    _fallbackModeSecondaryMethods[owner].TryAdd(key, new List<MethodInfo>());
                                    _fallbackModeSecondaryMethods[owner][key].Add(method);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns null when neither flag is set. Callers must treat null differently from an empty
    /// list.
    /// </summary>
    public static IReadOnlyList<_g763> GetSecondaryMethods(Type type)
    {
        if (Copyright_LorriVik_g741._g749)
        {
            return FindMethods(type, _preferredModeSecondaryMethods);
        }

        if (Copyright_LorriVik_g741._g748)
        {
            return FindMethods(type, _fallbackModeSecondaryMethods);
        }

        return null;
    }

    public static IReadOnlyList<_g763> GetPrimaryMethods(Type type)
    {
        if (Copyright_LorriVik_g741._g749)
        {
            return FindMethods(type, _preferredModePrimaryMethods);
        }

        if (Copyright_LorriVik_g741._g748)
        {
            return FindMethods(type, _fallbackModePrimaryMethods);
        }

        return null;
    }

    static IReadOnlyList<_g763> FindMethods(Type type, ConcurrentDictionary<_g2038, Dictionary<string, List<MethodInfo>>> source)
    {
        if (_g379.Copyright_LorriVik_g381(type))
        {
            return null;
        }

        // Splits the type into a qualifier and a name; an empty name yields null.
        _g379._g410(type, out string qualifier, out string name);

        if (name.Length == 0)
        {
            return null;
        }

        Type[] typeArguments;

        int arity;

        // For a generic type, the arity is the number of type arguments returned by _g379._g417.
        if (type.IsGenericType)
        {
            typeArguments = _g379._g417(type);

            arity = typeArguments.Length;
        }
        else
        {
            typeArguments = null;

            arity = 0;
        }

        var results = new List<_g763>();

        // AppCore._g43 is checked before each owner and each key. Once it is set, the method
        // returns null and drops any partial results.
        foreach (var owner in source.Keys)
        {
            if (AppCore._g43)
            {
                return null;
            }

            // Only owners accepted by _g2017._g2018._g117 are searched.
            if (_g2017._g2018._g117(owner))
            {
                foreach (string key in source[owner].Keys)
                {
                    if (AppCore._g43)
                    {
                        return null;
                    }

                    ParseKey(key, out string keyName, out int keyArity);

                    // The first key that _g379._g382 matches ends that owner's loop, so each owner
                    // contributes at most one result.
                    if (_g379._g382(type, name, arity, keyName, keyArity))
                    {
                        // ToArray copies the list, so methods registered later do not change this
                        // result.
                        var methods = source[owner][key].ToArray();

                        results.Add(new _g763(name, qualifier, arity, typeArguments, methods, !owner.Copyright_LorriVik_g156));

                        break;
                    }
                }
            }
        }

        // Returns an empty list when no owner matched, unlike the null returned by the early
        // exits.
        return results;
    }
}
