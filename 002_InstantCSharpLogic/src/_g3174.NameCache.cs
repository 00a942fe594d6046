/*
 * Answers, with caching, whether a name refers to a known Microsoft.VisualBasic constant or to a
 * type held in the VB enum tables, and maps such a type name onto its full namespace. The static
 * constructor fills the tables once, before any member is used. _g3196 and _g137 memoize their
 * answers in _g3193 and _g3194 until _g26 clears them, while _g134 and _g135 read the tables
 * afresh on every call. _g3195 raises two flags when a name passes the _g1575 test against the
 * ControlChars or FileIO.FileSystem strings, and _g578 lowers them again.
 */
using System;
using System.Collections.Generic;

internal static partial class _g3174
{
  /// <summary>
  /// Raised by _g3195 for the ControlChars string and lowered only by _g578, so once set it stays
  /// set across any number of names.
  /// </summary>
  private static bool _g3184;
  /// <summary>
  /// Raised by _g3195 for the FileIO.FileSystem string and, like the flag above, cleared only by
  /// _g578.
  /// </summary>
  private static bool _g3185;
  private static readonly List<_g3175> known_functions = new();
  private static readonly List<_g3175> known_microsoftvisualbasic_constants= new();
  private static readonly List<_g3175> known_value_functions= new();
  private static readonly List<string> known_microsoftvisualbasic_types= new();
  private static readonly List<string> known_microsoftvisualbasic_namespaces = new();

  /// <summary>
  /// Looked up ignoring case; only the keys are read below, and _g135 prefixes them with the root
  /// Microsoft.VisualBasic namespace.
  /// </summary>
  private static readonly Dictionary<string, string> known_microsoftvisualbasic_enums= new(StringComparer.OrdinalIgnoreCase);
  /// <summary>
  /// Keys here are prefixed with Microsoft.VisualBasic.FileIO by _g135.
  /// </summary>
  private static readonly Dictionary<string, string> known_fileio_enums= new(StringComparer.OrdinalIgnoreCase);
  /// <summary>
  /// Keys here are prefixed with Microsoft.VisualBasic.ApplicationServices by _g135.
  /// </summary>
  private static readonly Dictionary<string, string> _g3190= new(StringComparer.OrdinalIgnoreCase);
  /// <summary>
  /// Keys here are prefixed with Microsoft.VisualBasic.Logging by _g135.
  /// </summary>
  private static readonly Dictionary<string, string> _g3191= new(StringComparer.OrdinalIgnoreCase);
  /// <summary>
  /// Uses the default comparer, so membership is exact and case-sensitive, which is why _g3197 adds
  /// each constant in every spelling it should match.
  /// </summary>
  private static readonly HashSet<string> _g3192 = new();
  /// <summary>
  /// Memo for _g3196, keyed case-sensitively, so "vbTrue" and "VBTRUE" are cached as separate
  /// entries.
  /// </summary>
  private static readonly Dictionary<string, bool> _g3193= new();
  /// <summary>
  /// Memo for _g137; it only ever receives names that contain a dot.
  /// </summary>
  private static readonly Dictionary<string, bool> _g3194 = new();

  /// <summary>
  /// Runs _g3198 and then _g3197 once, so the tables are filled before any lookup can reach them.
  /// </summary>
  static _g3174()
  {
    _g3198();
    _g3197();
  }

  /// <summary>
  /// Drops both memo tables so later calls recompute; the flags and the constant tables are left as
  /// they are.
  /// </summary>
  public static void _g26()
  {
    _g3193.Clear();
    _g3194.Clear();
  }

  /// <summary>
  /// Lowers both flags; the memo tables are not touched.
  /// </summary>
  public static void _g578()
  {
    _g3184 = false;
    _g3185 = false;
  }

  public static void _g3195(string name)
  {
    // The ControlChars test is tried first; a name passing it never reaches the FileSystem test,
    // and a name passing neither changes no flag.
    if(_g1575._g1592(name, name.Length - 1, "Microsoft.VisualBasic.ControlChars", false, false))
    {
      _g3184 = true;
    }
    else if(_g1575._g1592(name, name.Length - 1, "Microsoft.VisualBasic.FileIO.FileSystem", false, false))
    {
      _g3185 = true;
    }
  }

  public static bool _g3196(string name)
  {
    bool cached;
    // A cached answer, true or false, is returned without scanning again.
    if(_g3193.TryGetValue(name, out cached))
    {
      return cached;
    }
    else
    {
      // Linear scan in list order; the first entry whose IsModifierMatch accepts the name decides
      // a true result.
      for(int index = 0; index < known_microsoftvisualbasic_constants.Count; index++)
      {
        if(known_microsoftvisualbasic_constants[index].IsModifierMatch(name))
        {
          _g3193.TryAdd(name, true);
          return true;
        }
      }
      // Misses are cached as well, so a repeated unknown name costs one dictionary lookup; TryAdd
      // leaves any existing entry in place instead of throwing.
      _g3193.TryAdd(name, false);
      return false;
    }
  }

  public static bool _g137(string name)
  {
    //Only qualified names are checked.
    if(name.IndexOf('.') == -1 )
    {
      // Unqualified names are answered at once and are never stored in the cache.
      return false;
    }
    else
    {
      bool cached;
      if( _g3194.TryGetValue(name, out cached) )
      {
        //return cached value
        return cached;
      }
      else
      {
        //not cached
        if(_g798._g803(name))
        {
          //VB types that are accessed through the Microsoft.VisualBasic namespace or one of its child namespaces that require conversion
          foreach(var typeName in known_microsoftvisualbasic_enums.Keys)
          {
            // The search text is the key followed by a dot, searched from position 0, so for a key
            // "X" the text sought is "X."; a result above -1 counts as a hit and is cached as
            // true.
            if(_g1575._g1614(name, typeName + ".", 0, false) > -1)
            {
              _g3194.TryAdd(name, true);
              return true;
            }
          }
          //VB types that are accessed only through the Microsoft.VisualBasic.FileIO namespace that require conversion
          foreach(var typeName in known_fileio_enums.Keys)
          {
            // The tables are tried in a fixed order (root, FileIO, ApplicationServices, Logging),
            // and the first hit ends the search.
            if(_g1575._g1614(name, typeName + ".", 0, false) > -1)
            {
              _g3194.TryAdd(name, true);
              return true;
            }
          }
          //VB types that are accessed only through the Microsoft.VisualBasic.ApplicationServices namespace that require conversion
          foreach(var typeName in _g3190.Keys)
          {
            if(_g1575._g1614(name, typeName + ".", 0, false) > -1)
            {
              _g3194.TryAdd(name, true);
              return true;
            }
          }
          //VB types that are accessed only through the Microsoft.VisualBasic.Logging namespace that require conversion
          foreach(var typeName in _g3191.Keys)
          {
            if(_g1575._g1614(name, typeName + ".", 0, false) > -1)
            {
              _g3194.TryAdd(name, true);
              return true;
            }
          }
        }

        //Not a VB type that requires conversion.
        _g3194.TryAdd(name, false);
        // Reached both when _g798._g803 rejects the name and when no key matched; either way false
        // is cached.
        return false;
      }
    }
  }

  private static void _g3197()
  {
    // Every constant is stored bare, with "Constants." and with the full namespace, because _g134
    // only does exact, case-sensitive lookups: "Constants.vbTrue" matches, "constants.vbtrue" does
    // not.
    _g3192.Add("vbArray");
    _g3192.Add("Constants.vbArray");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbArray");
    _g3192.Add("vbBoolean");
    _g3192.Add("Constants.vbBoolean");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbBoolean");
    _g3192.Add("vbByte");
    _g3192.Add("Constants.vbByte");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbByte");
    _g3192.Add("vbCurrency");
    _g3192.Add("Constants.vbCurrency");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbCurrency");
    _g3192.Add("vbDate");
    _g3192.Add("Constants.vbDate");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbDate");
    _g3192.Add("vbDecimal");
    _g3192.Add("Constants.vbDecimal");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbDecimal");
    _g3192.Add("vbDouble");
    _g3192.Add("Constants.vbDouble");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbDouble");
    _g3192.Add("vbEmpty");
    _g3192.Add("Constants.vbEmpty");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbEmpty");
    _g3192.Add("vbInteger");
    _g3192.Add("Constants.vbInteger");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbInteger");
    _g3192.Add("vbLong");
    _g3192.Add("Constants.vbLong");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbLong");
    _g3192.Add("vbNull");
    _g3192.Add("Constants.vbNull");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbNull");
    _g3192.Add("vbObject");
    _g3192.Add("Constants.vbObject");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbObject");
    _g3192.Add("vbSingle");
    _g3192.Add("Constants.vbSingle");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbSingle");
    _g3192.Add("vbString");
    _g3192.Add("Constants.vbString");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbString");
    _g3192.Add("vbUserDefinedType");
    _g3192.Add("Constants.vbUserDefinedType");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbUserDefinedType");
    _g3192.Add("vbVariant");
    _g3192.Add("Constants.vbVariant");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbVariant");
    _g3192.Add("vbHiragana");
    _g3192.Add("Constants.vbHiragana");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbHiragana");
    _g3192.Add("vbKatakana");
    _g3192.Add("Constants.vbKatakana");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbKatakana");
    _g3192.Add("vbLinguisticCasing");
    _g3192.Add("Constants.vbLinguisticCasing");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbLinguisticCasing");
    _g3192.Add("vbLowerCase");
    _g3192.Add("Constants.vbLowerCase");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbLowerCase");
    _g3192.Add("vbNarrow");
    _g3192.Add("Constants.vbNarrow");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbNarrow");
    _g3192.Add("vbProperCase");
    _g3192.Add("Constants.vbProperCase");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbProperCase");
    _g3192.Add("vbSimplifiedChinese");
    _g3192.Add("Constants.vbSimplifiedChinese");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbSimplifiedChinese");
    _g3192.Add("vbTraditionalChinese");
    _g3192.Add("Constants.vbTraditionalChinese");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbTraditionalChinese");
    _g3192.Add("vbUpperCase");
    _g3192.Add("Constants.vbUpperCase");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbUpperCase");
    _g3192.Add("vbWide");
    _g3192.Add("Constants.vbWide");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbWide");
    _g3192.Add("vbArchive");
    _g3192.Add("Constants.vbArchive");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbArchive");
    _g3192.Add("vbDirectory");
    _g3192.Add("Constants.vbDirectory");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbDirectory");
    _g3192.Add("vbHidden");
    _g3192.Add("Constants.vbHidden");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbHidden");
    _g3192.Add("vbNormal");
    _g3192.Add("Constants.vbNormal");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbNormal");
    _g3192.Add("vbReadOnly");
    _g3192.Add("Constants.vbReadOnly");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbReadOnly");
    _g3192.Add("vbSystem");
    _g3192.Add("Constants.vbSystem");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbSystem");
    _g3192.Add("vbVolume");
    _g3192.Add("Constants.vbVolume");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbVolume");
    _g3192.Add("vbBinaryCompare");
    _g3192.Add("Constants.vbBinaryCompare");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbBinaryCompare");
    _g3192.Add("vbTextCompare");
    _g3192.Add("Constants.vbTextCompare");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbTextCompare");
    _g3192.Add("vbFalse");
    _g3192.Add("Constants.vbFalse");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbFalse");
    _g3192.Add("vbTrue");
    _g3192.Add("Constants.vbTrue");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbTrue");
    _g3192.Add("vbUseDefault");
    _g3192.Add("Constants.vbUseDefault");
    _g3192.Add("Microsoft.VisualBasic.Constants.vbUseDefault");
  }

  public static bool _g134(string name)
  {
    // No caching is needed here since the set lookup is already a single hash probe.
    return _g3192.Contains(name);
  }

  public static bool _g135(string name, out string qualifiedName)
  {
    // The qualified path is taken only when the name contains a dot and passes the _g558 test
    // against the root namespace prefix.
    if( name.IndexOf('.') > -1 && _g558.Copyright_LorriVik_g566(name, "Microsoft.VisualBasic.")  )
    {
      // Root-namespace types are tried first, before any sub-namespace test, so a root key that
      // passes the _g558 match wins over sub-namespace tables.
      foreach (string typeName in known_microsoftvisualbasic_enums.Keys)
      {
        if(_g558.Copyright_LorriVik_g561("Microsoft.VisualBasic." + typeName, name) )
        {
          // The output is the namespace plus the key as stored in the table, not the whole input
          // name.
          qualifiedName = "Microsoft.VisualBasic." + typeName;
          return true;
        }
      }

      // Only one sub-namespace table is searched, chosen by the first prefix test that passes, in
      // the order FileIO, ApplicationServices, Logging.
      if(_g558.Copyright_LorriVik_g566(name, "Microsoft.VisualBasic.FileIO.") )
      {
          foreach (string typeName in known_fileio_enums.Keys)
          {
            if(_g558.Copyright_LorriVik_g561("Microsoft.VisualBasic.FileIO." + typeName, name) )
            {
              qualifiedName = "Microsoft.VisualBasic.FileIO." + typeName;
              return true;
            }
          }
      }
      else if(_g558.Copyright_LorriVik_g566(name, "Microsoft.VisualBasic.ApplicationServices.") )
      {
          foreach (string typeName in _g3190.Keys)
          {
            if(_g558.Copyright_LorriVik_g561("Microsoft.VisualBasic.ApplicationServices." + typeName, name) )
            {
              qualifiedName = "Microsoft.VisualBasic.ApplicationServices." + typeName;
              return true;
            }
          }
      }
      else if(_g558.Copyright_LorriVik_g566(name, "Microsoft.VisualBasic.Logging.") )
      {
          foreach (string typeName in _g3191.Keys)
          {
            if(_g558.Copyright_LorriVik_g561("Microsoft.VisualBasic.Logging." + typeName, name) )
            {
              qualifiedName = "Microsoft.VisualBasic.Logging." + typeName;
              return true;
            }
          }
      }
    }
    else
    {
      // Unqualified names are looked up ignoring case, in the order root, FileIO,
      // ApplicationServices, Logging; the first table holding the key decides the namespace, and
      // the stored value is ignored.
      if(known_microsoftvisualbasic_enums.TryGetValue(name, out string value))
      {
        // Built from the name as passed, so its casing is kept: a key "Abc" found for input "abc"
        // yields "Microsoft.VisualBasic.abc".
        qualifiedName = "Microsoft.VisualBasic." + name;
        return true;
      }

      if(known_fileio_enums.TryGetValue(name, out value))
      {
        qualifiedName = "Microsoft.VisualBasic.FileIO." + name;
        return true;
      }

      if(_g3190.TryGetValue(name, out value))
      {
        qualifiedName = "Microsoft.VisualBasic.ApplicationServices." + name;
        return true;
      }

      if(_g3191.TryGetValue(name, out value))
      {
        qualifiedName = "Microsoft.VisualBasic.Logging." + name;
        return true;
      }
    }

    // Reached when no table matched; the out parameter still has to be assigned before returning
    // false.
    qualifiedName = "";
    return false;
  }
}
