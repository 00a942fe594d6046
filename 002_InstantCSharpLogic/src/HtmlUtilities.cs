/*
 * Turns recorded event handler subscriptions into C# "+=" statements, then writes them out where
 * marker flags sit in generated text. AddEventWireupsAsAppropriate splits a trigger list and files
 * each statement in one of the clause lists kept by _g2820._g2018 (inherits, handles or
 * implements), based on options and the outer type info. Later, ResolveAndRemoveDesignerCodeAreas
 * finds a marker in a text, appends the stored clauses or subscription methods to an output
 * builder, and cuts the marker and its tail from the text. The static _classesAlreadyWritten set
 * is shared across calls and is reset only by ClearFlags. _g2152 formats one "+=" or "-=" line.
 */
using System.Collections.Generic;
using System.Text;

internal static class _g2139
{
	/// <summary>
	/// Empties the record of class names already written, so the next _WriteEndStatementLines call
	/// for such a name writes its subscription methods again.
	/// </summary>
	public static void ClearFlags()
	{
		_classesAlreadyWritten.Clear();
	}

	/// <summary>
	/// Each non-blank trigger becomes "trigger += CurrentMethodName;". For example, triggers
	/// "btn.Click, this.Load" with method Foo give "btn.Click += Foo;" and "this.Load += Foo;", and
	/// each is routed separately.
	/// </summary>
	public static void AddEventWireupsAsAppropriate(string nonOptInLines, Copyright_LorriVik_g2281 sourceTypes, string triggers, ConditionalCompilationTracker functionVariables)
	{
		List<string> triggerParts = _g1575.Copyright_LorriVik_g1611(triggers, ',', false);
		for (int index = 0; index < triggerParts.Count; index++)
		{
			string trigger = triggerParts[index].Trim();
			if (trigger.Length > 0)
			{
				// When the current method name matches PAGE_LOAD and the trigger matches
				// BASE.LOAD, the subscription target is rewritten to this.Load.
				if (_g558.Copyright_LorriVik_g561(sourceTypes._g2312.CurrentMethodName, "PAGE_LOAD") && _g558.Copyright_LorriVik_g561(trigger, "BASE.LOAD"))
					trigger = "this.Load";

				string statement = trigger + " += " + sourceTypes._g2312.CurrentMethodName + ";";

				// Statements that _g3068 treats as page-init handlers go to the inherits list and
				// skip all other routing below.
				if (_g3068.IsPageInitHandler(statement))
					_g2820._g2018.AddInheritsClause(statement, functionVariables);
				else
				{
					// True only for a trigger with exactly one dot that starts with "this." or
					// "base.", such as "this.Load". That is an event on the object itself, so no
					// member field name is taken. "base.btn.Click" has two dots, so _g798._g807
					// takes its name from offset 5, just past "base.".
					bool isWindows = _g1575._g1628(trigger, '.') == 1 && (_g558._g565(trigger, "this.") || _g558._g565(trigger, "base."));
					string triggerName;
					if (isWindows)
						triggerName = "";
					else if (_g558._g565(trigger, "this."))
						triggerName = _g798._g807(trigger, "this".Length + 1);
					else if (_g558._g565(trigger, "base."))
						triggerName = _g798._g807(trigger, "base".Length + 1);
					else
						triggerName = _g798._g807(trigger, 0);

					bool shouldAttemptToConvertToDelegate;
					// Delegate conversion is only considered when the outer type info exists and
					// calls InitializeComponent. An option can turn it off. Otherwise it always
					// applies to the object's own events, and to other triggers only when the
					// current type declares the member named by triggerName.
					if (_g2820._g2018._g1135 != null && _g2820._g2018._g1135.CallsInitializeComponent)
					{
						if (Options.MigrationOptions.DoNotConvertHandlesClauseToDelegates)
							shouldAttemptToConvertToDelegate = false;
						else if (isWindows)
							shouldAttemptToConvertToDelegate = true;
						else
							shouldAttemptToConvertToDelegate = _g2820._g2018.CurrentTypeHasMember(triggerName);
					}
					else
						shouldAttemptToConvertToDelegate = false;

					if (shouldAttemptToConvertToDelegate)
					{
						string delegateText;
						bool preexisting;
						// An empty delegate text records nothing. If preexisting is set, the plain
						// statement is kept. Otherwise the method is wrapped, for example
						// "btn.Click += new EventHandler(Foo);" for trigger btn.Click, delegate
						// EventHandler and method Foo.
						delegateText = _g1989._g2000(true, nonOptInLines, sourceTypes._g2312.CurrentMethodName, trigger, out preexisting);
						if (delegateText.Length > 0)
						{
							if (preexisting)
								_g2820._g2018.AddHandlesClause(statement, functionVariables);
							else
							{
								string updatedStatementForMemberMethod = trigger + " += new " + delegateText + "(" + sourceTypes._g2312.CurrentMethodName + ");";
								_g2820._g2018.AddHandlesClause(updatedStatementForMemberMethod, functionVariables);
							}
						}
					}
					else
					{
						bool strict;
						// Strict handling is off for the object's own events. It is also off when
						// the option for externally declared fields is off and the type lacks the
						// member. In every other case it follows the ConvertHandlesStrictly
						// option.
						if (Options.Copyright_LorriVik_g2561.ConvertHandlesStrictly)
						{
							if (isWindows)
								strict = false;
							else if (!Options.MigrationOptions.IncludeHandlesClauseConversionWithMemberFieldDeclaredExternally && !_g2820._g2018.CurrentTypeHasMember(triggerName))
								strict = false;
							else
								strict = true;
						}
						else
							strict = false;

						if (strict)
						{
							// In strict mode a statement whose member the type declares records
							// nothing here. When the type lacks the member, a notice is added and
							// the statement is still recorded.
							if (!_g2820._g2018.CurrentTypeHasMember(triggerName))
							{
								Copyright_LorriVik_g886._g908(_g367.StrictHandlesConversionOnlyAppliesToFieldsDeclaredInSameClass);
								_g2820._g2018.AddImplementsClause(statement, sourceTypes._g2312.IsShared, functionVariables);
							}
						}
						else
							_g2820._g2018.AddImplementsClause(statement, sourceTypes._g2312.IsShared, functionVariables);
					}
				}
			}
		}
	}

	/// <summary>
	/// The flag properties are marker strings. Prefixed with "DorbevoTempFlag_" inside a text, they
	/// are what ResolveAndRemoveDesignerCodeAreas searches for. The text after the marker is read
	/// as a class or member name.
	/// </summary>
	public static string InstanceConstructorFlag
	{
		get
		{
			return ":InstanceConstructor:";
		}
	}

	public static string StaticConstructorFlag
	{
		get
		{
			return ":StaticConstructor:";
		}
	}

	public static string InitializeComponentFlag
	{
		get
		{
			return ":InitializeComponent:";
		}
	}

	public static string PageInitFlag
	{
		get
		{
			return ":Page_Init:";
		}
	}

	public static string EndClassFlag
	{
		get
		{
			return ":EndClass:";
		}
	}

	/// <summary>
	/// The constructor branch below emits calls by this name and by
	/// SubscribeToPageInitEventMethodName, and _WriteEndStatementLines emits the method bodies, so
	/// those calls resolve only while both names stay in step.
	/// </summary>
	public static string SubscribeToEventsMethodName
	{
		get
		{
			return "SubscribeToEvents";
		}
	}

	internal static string SubscribeToPageInitEventMethodName
	{
		get
		{
			return "SubscribeToPageInitEvent";
		}
	}

	/// <summary>
	/// Markers are checked in a fixed order: EndClass, InitializeComponent, Page_Init,
	/// InstanceConstructor, StaticConstructor. The EndClass, Page_Init and InstanceConstructor
	/// branches return once handled. After the InitializeComponent branch, the shortened text is
	/// searched again for the later markers.
	/// </summary>
	public static void ResolveAndRemoveDesignerCodeAreas(string nonOptInLines, StringBuilder fullTrueEndText, ref string truePageLoadAsIsText)
	{
		int startIndex = _g558._g569(truePageLoadAsIsText, "DorbevoTempFlag_" + EndClassFlag);
		if (startIndex > -1)
		{
			// The whole tail after the marker is the class name, and the indentation comes from
			// nonOptInLines.
			_WriteEndStatementLines(truePageLoadAsIsText.Substring(startIndex + "DorbevoTempFlag_".Length + EndClassFlag.Length),
				fullTrueEndText, _g1575.Copyright_LorriVik_g1586(nonOptInLines));

			// A marker at index 0 leaves nothing before it, so the text becomes empty. Otherwise
			// the text before the marker is kept, trimmed, and stripped of a trailing _g318 token.
			// It is emptied if nothing else remains.
			if (startIndex > 0)
			{
				truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, startIndex).TrimEnd();
				if (_g558._g567(truePageLoadAsIsText, Copyright_LorriVik_g316._g318))
					truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, truePageLoadAsIsText.Length - Copyright_LorriVik_g316._g318.Length).TrimEnd();
				if (string.IsNullOrWhiteSpace(truePageLoadAsIsText) || truePageLoadAsIsText.Trim() == Copyright_LorriVik_g316._g318)
				{
					truePageLoadAsIsText = "";
					return;
				}
			}
			else
				truePageLoadAsIsText = "";
			return;
		}

		int designFirstStartIndex = _g558._g569(truePageLoadAsIsText, "DorbevoTempFlag_" + InitializeComponentFlag);
		if (designFirstStartIndex > -1)
		{
			string nonOptOutResourceName = truePageLoadAsIsText.Substring(designFirstStartIndex + "DorbevoTempFlag_".Length + InitializeComponentFlag.Length);
			List<ClauseEntry> partsDesignerCode;
			partsDesignerCode = _g2820._g2018.GetHandlesClauses(nonOptOutResourceName);
			if (partsDesignerCode.Count > 0)
			{
				Copyright_LorriVik_g886._g909(fullTrueEndText, _g367.ConvertedDesignTimeEventHandlerWireups);

				// Clause lines are indented one tab deeper than the indentation derived from
				// nonOptInLines.
				string tabs = _g1575._g1639(_g1575.Copyright_LorriVik_g1586(nonOptInLines) + "\t");
				string currentResult = "";
				string currentElseDirective = "";
				// The paired decrement and increment leave index at zero. Each pass writes the
				// first entry and then removes it, so the loop ends when the list is empty.
				for (int index = 0; index < partsDesignerCode.Count; --index, ++index)
				{
					partsDesignerCode[index]._WriteDelegateLines(ref currentResult, ref currentElseDirective, tabs);
					partsDesignerCode.RemoveAt(index);
				}
				// Closes an #if block that the last written clause left open.
				if (currentElseDirective.Length > 0)
				{
					currentResult += "\r\n#endif";
				}
				fullTrueEndText.Append("\r\n" + currentResult);
			}

			// No return follows this branch, so the text left before this marker is still checked
			// for the Page_Init and later markers.
			if (designFirstStartIndex > 0)
			{
				truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, designFirstStartIndex).TrimEnd();
				if (_g558._g567(truePageLoadAsIsText, Copyright_LorriVik_g316._g318))
					truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, truePageLoadAsIsText.Length - Copyright_LorriVik_g316._g318.Length).TrimEnd();
				if (string.IsNullOrWhiteSpace(truePageLoadAsIsText) || truePageLoadAsIsText.Trim() == Copyright_LorriVik_g316._g318)
					truePageLoadAsIsText = "";
			}
			else
				truePageLoadAsIsText = "";
		}

		int designSecondStartIndex = _g558._g569(truePageLoadAsIsText, "DorbevoTempFlag_" + PageInitFlag);
		if (designSecondStartIndex > -1)
		{
			string nonOptOutResourceName = truePageLoadAsIsText.Substring(designSecondStartIndex + "DorbevoTempFlag_".Length + PageInitFlag.Length);
			// Page_Init clauses are written only when the outer type info is missing or does not
			// call InitializeComponent. The marker is cut from the text either way.
			if (_g2820._g2018._g1135 == null || !_g2820._g2018._g1135.CallsInitializeComponent)
			{
				List<ClauseEntry> partsDesignerCode;
				partsDesignerCode = _g2820._g2018.Copyright_LorriVik_g2861(nonOptOutResourceName);
				if (partsDesignerCode.Count > 0)
				{
					Copyright_LorriVik_g886._g909(fullTrueEndText, _g367.ConvertedEventHandlerWireups);

					string tabs = _g1575._g1639(_g1575.Copyright_LorriVik_g1586(nonOptInLines) + "\t");
					string currentResult = "";
					string currentElseDirective = "";
					for (int index = 0; index < partsDesignerCode.Count; --index, ++index)
					{
						partsDesignerCode[index]._WriteDelegateLines(ref currentResult, ref currentElseDirective, tabs);
						partsDesignerCode.RemoveAt(index);
					}
					if (currentElseDirective.Length > 0)
					{
						currentResult += "\r\n#endif";
					}
					fullTrueEndText.Append("\r\n" + currentResult);
				}
			}

			if (designSecondStartIndex > 0)
			{
				truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, designSecondStartIndex).TrimEnd();
				if (_g558._g567(truePageLoadAsIsText, Copyright_LorriVik_g316._g318))
					truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, truePageLoadAsIsText.Length - Copyright_LorriVik_g316._g318.Length).TrimEnd();
				if (string.IsNullOrWhiteSpace(truePageLoadAsIsText) || truePageLoadAsIsText.Trim() == Copyright_LorriVik_g316._g318)
				{
					truePageLoadAsIsText = "";
					return;
				}
			}
			else
				truePageLoadAsIsText = "";
			return;
		}

		int instanceConstructorStartIndex = _g558._g569(truePageLoadAsIsText, "DorbevoTempFlag_" + InstanceConstructorFlag);
		if (instanceConstructorStartIndex > -1)
		{
			// Only calls are written here. SubscribeToPageInitEvent() is called when the name has
			// page-init clauses. SubscribeToEvents() is called when the class has no Page_Init and
			// has event clauses. These are the same checks _WriteEndStatementLines uses to write
			// the bodies.
			string className = truePageLoadAsIsText.Substring(instanceConstructorStartIndex + "DorbevoTempFlag_".Length + InstanceConstructorFlag.Length);
			_g2919 classInformation;
			if (_g2820._g2018._g2863(className).Count > 0)
			{
				string tabs = _g1575._g1639(_g1575.Copyright_LorriVik_g1586(nonOptInLines) + "\t");
				fullTrueEndText.Append("\r\n" + tabs + SubscribeToPageInitEventMethodName + "();");
			}
			classInformation = _g2820._g2018._g1137(className, -1);
			if (classInformation == null || !classInformation.HasPageInit)
			{
				if (_g2820._g2018.Copyright_LorriVik_g2861(className).Count > 0)
				{
					string tabs = _g1575._g1639(_g1575.Copyright_LorriVik_g1586(nonOptInLines) + "\t");
					fullTrueEndText.Append("\r\n" + tabs + SubscribeToEventsMethodName + "();");
				}
			}

			if (instanceConstructorStartIndex > 0)
			{
				truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, instanceConstructorStartIndex).TrimEnd();
				if (_g558._g567(truePageLoadAsIsText, Copyright_LorriVik_g316._g318))
					truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, truePageLoadAsIsText.Length - Copyright_LorriVik_g316._g318.Length).TrimEnd();
				if (string.IsNullOrWhiteSpace(truePageLoadAsIsText) || truePageLoadAsIsText.Trim() == Copyright_LorriVik_g316._g318)
				{
					truePageLoadAsIsText = "";
					return;
				}
			}
			else
				truePageLoadAsIsText = "";
			return;
		}

		int staticCodeareaStartIndex = _g558._g569(truePageLoadAsIsText, "DorbevoTempFlag_" + StaticConstructorFlag);
		if (staticCodeareaStartIndex > -1)
		{
			// Static clauses are written inline with one extra tab, and no wrapper method is
			// generated.
			_WriteEndStatementStaticsLines(truePageLoadAsIsText.Substring(staticCodeareaStartIndex + "DorbevoTempFlag_".Length + StaticConstructorFlag.Length), fullTrueEndText,
				_g1575._g1639(_g1575.Copyright_LorriVik_g1586(nonOptInLines) + "\t"));

			if (staticCodeareaStartIndex > 0)
			{
				truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, staticCodeareaStartIndex).TrimEnd();
				if (_g558._g567(truePageLoadAsIsText, Copyright_LorriVik_g316._g318))
					truePageLoadAsIsText = truePageLoadAsIsText.Substring(0, truePageLoadAsIsText.Length - Copyright_LorriVik_g316._g318.Length).TrimEnd();
				if (string.IsNullOrWhiteSpace(truePageLoadAsIsText) || truePageLoadAsIsText.Trim() == Copyright_LorriVik_g316._g318)
				{
					truePageLoadAsIsText = "";
					return;
				}
			}
			else
				truePageLoadAsIsText = "";
		}
	}

	/// <summary>
	/// Returns at once when _g1137 finds no info for the name. Each name is written at most once
	/// until ClearFlags. Each generated method checks a private bool field and sets it on first
	/// entry, so calling it again subscribes nothing new.
	/// </summary>
	public static void _WriteEndStatementLines(string memberName, StringBuilder text, string indentation)
	{
		_g2919 classInformation = _g2820._g2018._g1137(memberName, -1);
		if (classInformation is null)
			return;

		if (!_classesAlreadyWritten.ContainsKey(memberName))
		{
			_classesAlreadyWritten.TryAdd(memberName, true);

			string tabs = _g1575._g1639(indentation + "\t");
			// Clause lines sit two tabs deeper than the given indentation, inside the generated
			// method body.
			string tabsDeeper = _g1575._g1639(indentation + "\t\t");

			IReadOnlyList<ClauseEntry> pageInitInformation = _g2820._g2018._g2863(memberName);
			if (pageInitInformation.Count > 0)
			{
				string currentResult = "";
				string currentElseDirective = "";
				// Unlike the other loops, this one walks a read-only list and removes nothing.
				for (int index = 0; index < pageInitInformation.Count; index++)
				{
					pageInitInformation[index]._WriteDelegateLines(ref currentResult, ref currentElseDirective, tabsDeeper);
				}
				if (currentElseDirective.Length > 0)
				{
					currentResult += "\r\n#endif";
				}

				text.Append("\r\n");
				string resultMethod = "\r\n" +
					tabs + "private bool pageInitEventSubscribed = false;\r\n" +
					tabs + "private void " + SubscribeToPageInitEventMethodName + "()\r\n" +
					tabs + "{\r\n" +
					tabsDeeper + "if (pageInitEventSubscribed)\r\n" +
					tabsDeeper + "\treturn;\r\n" +
					tabsDeeper + "else\r\n" +
					tabsDeeper + "\tpageInitEventSubscribed = true;\r\n\r\n" +
					currentResult + "\r\n" +
					tabs + "}";
				text.Append(resultMethod + "\r\n");
			}

			// The general event subscription method is only generated for a class without
			// Page_Init. This matches the call condition in the instance constructor branch.
			if (classInformation == null || !classInformation.HasPageInit)
			{
				List<ClauseEntry> eventInformation;
				eventInformation = _g2820._g2018.Copyright_LorriVik_g2861(memberName);
				if (eventInformation.Count > 0)
				{
					string currentResult = "";
					string currentElseDirective = "";
					for (int index = 0; index < eventInformation.Count; index++)
					{
						eventInformation[index]._WriteDelegateLines(ref currentResult, ref currentElseDirective, tabsDeeper);
					}
					if (currentElseDirective.Length > 0)
					{
						currentResult += "\r\n#endif";
					}

					text.Append("\r\n");
					Copyright_LorriVik_g886._g909(text, _g367.ConvertedEventHandlerWireups);
					string resultMethod = "\r\n" +
						tabs + "private bool EventsSubscribed = false;\r\n" +
						tabs + "private void " + SubscribeToEventsMethodName + "()\r\n" +
						tabs + "{\r\n" +
						tabsDeeper + "if (EventsSubscribed)\r\n" +
						tabsDeeper + "\treturn;\r\n" +
						tabsDeeper + "else\r\n" +
						tabsDeeper + "\tEventsSubscribed = true;\r\n\r\n" +
						currentResult + "\r\n" +
						tabs + "}";
					text.Append(resultMethod + "\r\n");
				}
			}
		}
	}

	/// <summary>
	/// Writes the static clauses for the member name straight into the text with the given tabs,
	/// with no wrapper method. The loop removes each entry as it writes it, draining the list.
	/// </summary>
	public static void _WriteEndStatementStaticsLines(string memberName, StringBuilder text, string tabs)
	{
		List<ClauseEntry> partsStaticDesignerCode;
		partsStaticDesignerCode = _g2820._g2018._g2864(memberName);
		if (partsStaticDesignerCode.Count > 0)
		{
			Copyright_LorriVik_g886._g909(text, _g367.ConvertedStaticEventHandlerWireups);

			string currentResultStatic = "";
			string currentElseDirective = "";
			for (int index = 0; index < partsStaticDesignerCode.Count; --index, ++index)
			{
				partsStaticDesignerCode[index]._WriteDelegateLines(ref currentResultStatic, ref currentElseDirective, tabs);
				partsStaticDesignerCode.RemoveAt(index);
			}
			if (currentElseDirective.Length > 0)
			{
				currentResultStatic += "\r\n#endif";
			}
			text.Append("\r\n" + currentResultStatic);
		}
	}

	/// <summary>
	/// Keys are the class names whose subscription methods have been written.
	/// </summary>
	private static readonly Dictionary<string, bool> _classesAlreadyWritten = new Dictionary<string, bool>();
}

/// <summary>
/// Holds an event member name and handler text. For subscriber "btn", member "Click" and handler
/// "Foo", _g2155 appends a new line with tabDepth, three copies of _g1650._g1665 and "btn.Click +=
/// Foo;". The other method writes "-=" instead.
/// </summary>
internal sealed class _g2152
{
	private readonly string _delegateName;
	private readonly string prowlerPath;
	public _g2152(string delegateName, string prowlerPath)
	{
		_delegateName = delegateName;
		this.prowlerPath = prowlerPath;
	}

	public void _g2155(StringBuilder builder, string tabDepth, string subscriberName)
	{
		builder.Append("\r\n" + tabDepth + _g1650._g1665 + _g1650._g1665 + _g1650._g1665 + subscriberName + "." + _delegateName + " += " + prowlerPath + ";");
	}

	public void Copyright_LorriVik_g2156(StringBuilder builder, string tabDepth, string subscriberName)
	{
		builder.Append("\r\n" + tabDepth + _g1650._g1665 + _g1650._g1665 + _g1650._g1665 + subscriberName + "." + _delegateName + " -= " + prowlerPath + ";");
	}
}
