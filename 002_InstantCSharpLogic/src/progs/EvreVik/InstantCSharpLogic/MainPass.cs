using System;
using System.Collections.Generic;
using System.Text;

public static class MainPass
{
  private static ContextPosition _parentPosition = null;

  internal static string LastCodeLine { get; private set; } = "";

  internal static string ConvertFragment(string s, bool addLogic = true,
    ContextPosition gpos = null, bool insert = false)
  {
    try
    {
      if (gpos == null)
      {
        _parentPosition = null;
      }
      else
      {
        _parentPosition = gpos.Parent;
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
  internal static string ConvertForInsert(string s, ContextPosition gpos)
  {
    if (gpos == null)
    {
      return s;
    }
    try
    {
      _parentPosition = gpos.Parent;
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
    int st = Environment.TickCount;
    StringBuilder sb = new StringBuilder(t.Length);

    ContextPosition gpos;
    if (isFragment && _parentPosition != null)
    {
      gpos = _parentPosition;
    }
    else
    {
      gpos = new ContextPosition();
      gpos.Initialize(addLogic);
    }
    Stack<ContextPosition> contextStMeta = new Stack<ContextPosition>();
    Stack<ErrorHandlerState> tryOn = new Stack<ErrorHandlerState>();

    List<string> lines = StringHelper.SplitLines(t);
    TokenData td = new TokenData();
    bool bEndNamespaceInFile = false;

    if (!isFragment)
    {
      LastCodeLine = "";
      if (!ConversionState.IsClassFile)
      {
        bEndNamespaceInFile = TextSearch.FindKeyword(t, "End Namespace") > -1;
      }
      ErrorHandlerState.Instance.Reset(false, gg);
      ConversionCaches.ClearImports();
      ConversionCaches.ClearTypes();
      ConversionCaches.ClearMembers();

      if (ConversionState.IsClassFile)
      {
        ClassWrapper.Prepare();
      }

      if (ProjectInfo.Instance.IsProject && ProjectInfo.Instance.HasProjectImports &&
      Options.ProjectOptions.ImportsHandling == ProjectImportsMode.ProjectFileUsingIncludes)
      {
        foreach (string otherLine in ProjectInfo.Instance.ProjectImports)
        {
          string otherLine2 = "Imports " + otherLine;
          bool isImport; string alias;
          string converted; bool isAlias; bool addsUsing;
          ImportsConverter.Convert(ref otherLine2, out isImport, out alias,
          gpos.ImportAliases, out converted, out isAlias, out addsUsing);
          if (addsUsing)
          {
            gpos.AddImport();
          }
        }
      }
    }

    bool bMess = DebugLog.Enabled;
    string clast = "";
    int i = -1;
    while (i < lines.Count - 1)
    {
      if (AppCore.CancelRequested)
      {
        return "";
      }
      i++;
      if (clast.Length > 0)
      {
        if (clast.IndexOf('#') <= -1 || !StringHelper.LineStartsWith(clast, 0, '#', true))
        {
          if (clast.IndexOf('/') <= -1 || !StringHelper.LineStartsWith(clast, 0, CommentHandler.CommentStart, true, true))
          {
            if (clast != "ignore")
            {
              LastCodeLine = clast;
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
        DebugLog.LogLine(clast, "MainPass.Execute", gg, isFragment);
      }

      string scomment = "";
      if (clast.IndexOf('/') > -1)
      {
        CommentHandler.ExtractComment(ref clast, out scomment);
      }

      bool bMacro;
      if (clast.IndexOf('#') <= -1 || !ContextPosition.ProcessPreprocessor(
      ref clast, ref gpos, sb, lines, ref i, td, contextStMeta, tryOn, ref scomment, out bMacro) || !bMacro)
      {
        gpos.ConvertLine(ref clast, scomment, lines, ref i, sb, isFragment, insert, td, gg, addLogic, bEndNamespaceInFile);
      }
    }
    if (!isFragment)
    {
      try
      {
        if (gpos.NeedsClosingBrace)
        {
          sb.Append("\r\n}");
        }

        if (ConversionState.IsClassFile && gpos.ModuleStart > -1)
        {
          gpos.CloseClass(sb);

          if (MemberRegistry.Instance.GetInstanceInitializers("").Count > 0)
          {
            if (MemberRegistry.Instance.ConstructorCount == 0)
            {
              Spacing.AppendSeparator(sb, Flag.ConstructorButNoType);
              sb.Append("\r\n" + Tab.Indent + "public " + Tab.TypeName + "()");
              sb.Append("\r\n" + Tab.Indent + "{");
              sb.Append("\r\n" + Tab.Indent + Tab.Indent + InitializerHelper.InitializerMethodName + "();");
              sb.Append("\r\n" + Tab.Indent + "}");
            }
            InitializerHelper.AppendInitializerMethod("", sb, "");
          }
          if (MemberRegistry.Instance.GetStaticInitializers("").Count > 0 && !MemberRegistry.Instance.HasStaticConstructor)
          {
            Spacing.AppendSeparator(sb, Flag.ConstructorButNoType);
            sb.Append("\r\n" + Tab.Indent + "static " + Tab.TypeName + "()");
            sb.Append("\r\n" + Tab.Indent + "{");
            InitializerHelper.AppendStaticInitializers("", sb, Tab.Indent + Tab.Indent);
            sb.Append("\r\n" + Tab.Indent + "}");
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
      ConversionState.PendingText = "";
    }

    if (bMess)
    {
      DebugLog.LogTiming(gg, Environment.TickCount - st, "MP");
    }

    string s2 = sb.ToString();
    if (!isFragment && !insert)
    {
      string toInsertAtTop = "";
      foreach (string ns in gpos.RequiredNamespaces.Items)
      {
        string sn = "using " + ns + ";";
        if (StringHelper.IndexOfWord(s2, sn, 0, true) == -1)
        {
          toInsertAtTop += sn + "\r\n";
        }
      }
      if (toInsertAtTop.Length > 0)
      {
        if (StringHelper.LineStartsWith(s2, 0, "using ", true, true))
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
