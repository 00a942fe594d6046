/*
 * Converts source text into C# output one line at a time, appending the result to a single
 * StringBuilder. The two wrappers set the static _parentPosition, call Execute as a fragment, and
 * clear it in a finally block; Execute reuses that position only for fragments and otherwise
 * builds a fresh one. A whole-file run resets shared static state first, then appends trailing
 * braces and constructors, and finally adds any missing using lines at the top. _g2278 keeps the
 * most recently accepted source line.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static class MainPass
{
  /// <summary>
  /// Only Execute reads this, and only when isFragment is true; every wrapper resets it to null
  /// afterwards so a later whole-file call starts clean.
  /// </summary>
  private static Copyright_LorriVik_g2281 _parentPosition = null;

  /// <summary>
  /// Cleared at the start of each whole-file run and then updated inside the loop with the previous
  /// line, unless that line fails the '#' or comment-marker checks or is the "ignore" placeholder.
  /// </summary>
  internal static string _g2278 { get; private set; } = "";

  /// <summary>
  /// Always runs as a fragment: a null gpos makes Execute create its own position, and otherwise
  /// gpos._g487 becomes the context.
  /// </summary>
  internal static string _g2279(string s, bool addLogic = true,
    Copyright_LorriVik_g2281 gpos = null, bool insert = false)
  {
    try
    {
      if (gpos == null)
      {
        _parentPosition = null;
      }
      else
      {
        _parentPosition = gpos._g487;
      }
      return Execute(s, true, insert, addLogic, "");
    }
    finally
    {
      _parentPosition = null;
    }
  }

  /// <summary>
  /// Internal for INSERT feature
  /// </summary>
  internal static string ConvertForInsert(string s, Copyright_LorriVik_g2281 gpos)
  {
    // With no position there is nothing to continue from, so the input comes back unchanged.
    if (gpos == null)
    {
      return s;
    }
    try
    {
      _parentPosition = gpos._g487;
      // The borrowed position is initialized again before reuse, with addLogic forced to true.
      _parentPosition.Initialize(true);
      return Execute(s, true, true, true, "");
    }
    finally
    {
      _parentPosition = null;
    }
  }

  public static string Execute(string t, bool isFragment, bool insert, bool addLogic, string gg = "")
  {
    // Start tick; the elapsed time is reported only when bMess is set.
    int st = Environment.TickCount;
    StringBuilder sb = new StringBuilder(t.Length);

    Copyright_LorriVik_g2281 gpos;
    if (isFragment && _parentPosition != null)
    {
      gpos = _parentPosition;
    }
    else
    {
      gpos = new Copyright_LorriVik_g2281();
      gpos.Initialize(addLogic);
    }
    Stack<Copyright_LorriVik_g2281> contextStMeta = new Stack<Copyright_LorriVik_g2281>();
    Stack<_g2744> tryOn = new Stack<_g2744>();

    List<string> lines = _g1575._g1590(t);
    ConditionalCompilationTracker td = new ConditionalCompilationTracker();
    bool bEndNamespaceInFile = false;

    // Shared state is reset only for whole files, so that fragments carry on in the caller's
    // context.
    if (!isFragment)
    {
      _g2278 = "";
      if (!_g5._g14)
      {
        bEndNamespaceInFile = _g1575._g1617(t, "End Namespace") > -1;
      }
      _g2744._g2018.Reset(false, gg);
      _g3264.resetOptionsForConvertedFile();
      _g577._g579();
      _g577._g114();
      _g577._g113();
      _g2448.Reset();
      if (_g5._g13)
      {
        _g3068.RegisterKnownNames();
      }

      if (_g5._g14)
      {
        _g2139.ClearFlags();
      }

      // Each project include is fed through the imports handler as a synthetic "Imports X" line,
      // and one import is recorded whenever that handler reports it adds a using.
      if (_g2760._g2018.IsMarked && _g2760._g2018.ProjectFileIncludes.Count > 0 &&
      Options.Copyright_LorriVik_g2561.FilesWithImportsOutput == ProjectLevelImportsConversion.ProjectFileUsingIncludes)
      {
        foreach (string otherLine in _g2760._g2018.ProjectFileIncludes)
        {
          string otherLine2 = "Imports " + otherLine;
          bool isImport; string alias;
          string converted; bool isAlias; bool addsUsing;
          _g2410._g2412(ref otherLine2, out isImport, out alias,
          gpos._g2307, out converted, out isAlias, out addsUsing);
          if (addsUsing)
          {
            gpos.AddImport();
          }
        }
      }
    }

    bool bMess = Copyright_LorriVik_g721._g732;
    string clast = "";
    // Starts at -1 because i is incremented first; handlers take i by ref and may advance it to
    // consume extra lines.
    int i = -1;
    while (i < lines.Count - 1)
    {
      // Aborting returns an empty string and drops any partial output.
      if (AppCore._g43)
      {
        return "";
      }
      i++;
      // Records the previous iteration's line before clast is overwritten, so _g2278 always lags
      // one line behind.
      if (clast.Length > 0)
      {
        if (clast.IndexOf('#') <= -1 || !_g1575.Copyright_LorriVik_g1591(clast, 0, '#', true))
        {
          if (clast.IndexOf('/') <= -1 || !_g1575.Copyright_LorriVik_g1591(clast, 0, Copyright_LorriVik_g316._g318, true, true))
          {
            if (clast != "ignore")
            {
              _g2278 = clast;
            }
          }
        }
      }
      clast = lines[i];
      if (clast == "ignore")
      {
        continue;
      }

      if (bMess)
      {
        Copyright_LorriVik_g721.Copyright_LorriVik_g736(clast, "MainPass.Execute", gg, isFragment);
      }

      string scomment = "";
      // The '/' test is a cheap prefilter before splitting the comment into scomment.
      if (clast.IndexOf('/') > -1)
      {
        Copyright_LorriVik_g316._g325(ref clast, out scomment);
      }

      bool bMacro;
      // The main handler runs when the line has no '#', the directive handler returns false, or it
      // reports bMacro as false.
      if (clast.IndexOf('#') <= -1 || !Copyright_LorriVik_g2281._g2363(
      ref clast, ref gpos, sb, lines, ref i, td, contextStMeta, tryOn, ref scomment, out bMacro) || !bMacro)
      {
        gpos._g2324(ref clast, scomment, lines, ref i, sb, isFragment, insert, td, gg, addLogic, bEndNamespaceInFile);
      }
    }
    if (!isFragment)
    {
      // Any exception in the trailer is swallowed, so the text appended so far is still returned.
      try
      {
        if (gpos._g2318)
        {
          sb.Append("\r\n}");
        }

        if (_g5._g14 && gpos._g2319 > -1)
        {
          gpos._g2379(sb);

          if (_g2820._g2018._g2863("").Count > 0)
          {
            // When the count is zero, a public parameterless constructor is generated that calls
            // the page-init subscription method.
            if (_g2820._g2018._g2834 == 0)
            {
              Copyright_LorriVik_g886._g909(sb, _g367.ConstructorButNoType);
              sb.Append("\r\n" + _g1650._g1665 + "public " + _g2744._g2018.Copyright_LorriVik_g1076() + "()");
              sb.Append("\r\n" + _g1650._g1665 + "{");
              sb.Append("\r\n" + _g1650._g1665 + _g1650._g1665 + _g2139.SubscribeToPageInitEventMethodName + "();");
              sb.Append("\r\n" + _g1650._g1665 + "}");
            }
            _g2139._WriteEndStatementLines("", sb, "");
          }
          if (_g2820._g2018._g2864("").Count > 0 && !_g2820._g2018.Copyright_LorriVik_g2886)
          {
            Copyright_LorriVik_g886._g909(sb, _g367.ConstructorButNoType);
            sb.Append("\r\n" + _g1650._g1665 + "static " + _g2744._g2018.Copyright_LorriVik_g1076() + "()");
            sb.Append("\r\n" + _g1650._g1665 + "{");
            _g2139._WriteEndStatementStaticsLines("", sb, _g1650._g1665 + _g1650._g1665);
            sb.Append("\r\n" + _g1650._g1665 + "}");
          }
        }
      }
      catch
      {
        //do nothing
      }
    }

    if (!isFragment)
    {
      _g5._g8 = "";
    }

    if (bMess)
    {
      Copyright_LorriVik_g721._g735(gg, Environment.TickCount - st, "MP");
    }

    string s2 = sb.ToString();
    // For example, if a collected namespace is System.Linq and "using System.Linq;" is absent,
    // that line is prepended.
    if (!isFragment && !insert)
    {
      string toInsertAtTop = "";
      foreach (string ns in gpos._g2317.Copyright_LorriVik_g491)
      {
        string sn = "using " + ns + ";";
        if (_g1575._g1617(s2, sn, 0, true) == -1)
        {
          toInsertAtTop += sn + "\r\n";
        }
      }
      if (toInsertAtTop.Length > 0)
      {
        // When output already begins with "using ", the new lines join that block directly;
        // otherwise a blank line separates them.
        if (_g1575.Copyright_LorriVik_g1591(s2, 0, "using ", true, true))
        {
          s2 = toInsertAtTop + s2.TrimStart('\r', '\n');
        }
        else
        {
          s2 = toInsertAtTop + "\r\n" + s2.TrimStart('\r', '\n');
        }
      }
    }
    return s2;
  }
}
