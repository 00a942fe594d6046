/*
 * Converts single VB.NET block-ending, jump and error-handling statements into C# text, and writes
 * the opening of a class body. The statement method asks a classifier what kind of statement the
 * line holds. It returns with handled=false when the classifier reports None. Otherwise it
 * rewrites the line in place and reports to the caller, through out and ref flags, whether to skip
 * the line, add a semicolon or an open brace, join it to the previous block, or end a method,
 * class, structure or interface. Many cases also change instance state shared with other lines:
 * block trackers, the select and with stacks, the try list, and flags set at Get/Set or Try and
 * cleared at method ends. Smaller helpers turn a keyword statement into a using header, a Mid
 * assignment into a helper call, and a run of bracket groups into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

/// <summary>
/// This class is used to convert a VB.NET line of code into its C# equivalent.
/// </summary>
internal sealed partial class Copyright_LorriVik_g2281
{
	/// <summary>
	/// Converts one statement line. The caller must act on the flags after the call, because
	/// several cases only set a flag and leave the line text unchanged. The caller-owned flags are
	/// passed by ref and are changed only where a case needs them.
	/// </summary>
	private void _g2364(ref string line, out bool handled, out bool skipLine, System.Text.StringBuilder output, List<string> lines, int lineIndex, ref int currentLineIndex, out bool endedMethod, out bool endedClass, out bool endedStructure, out bool endedInterface, ref bool addSemicolon, ref bool addOpenBrace, ref bool continuesPreviousBlock, ref _g3155 closedBlockType, ref bool closedSwitch)
	{
		skipLine = false;
		endedMethod = false;
		endedClass = false;
		endedStructure = false;
		endedInterface = false;
		
		// The _g2308 flag is passed to the classifier, so the same text can be classified
		// differently inside a Get/Set or Try body, where the flag is set, than outside one.
		_g3067 listItemType = _g3068._g3134(line, _g2308);
		if (listItemType == _g3067.None)
		{
			handled = false;
			return;
		}
		else
		{
			handled = true;
		}
		
		switch (listItemType)
		{
			case _g3067.ExitFunction:
			case _g3067.ExitOperator:
			case _g3067.ExitProperty:
			case _g3067.ExitSub:
			case _g3067.Return:
				// When the innermost lambda context has _g1919 set, any exit or Return becomes
				// "yield break". Otherwise the method converter rewrites the line through the ref
				// parameter.
				if (LambdaConverter.LambdaContexts.Count > 0 && LambdaConverter.LambdaContexts.Peek()._g1919)
					line = _g1575.Copyright_LorriVik_g1586(line) + "yield break";
				else
					_g2312._g1972(ref line, this);
				break;
			case _g3067.EndIf:
				addSemicolon = false;
				
				// The whole statement is replaced by the computed prefix plus "}", so any other
				// text on the End If line is dropped.
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				closedBlockType = _g3155.IfBlock;
				// The tracker is closed before the optional _g2314 tracker, which is only updated
				// while _g2313 is set.
				Copyright_LorriVik_g2311._g3154();
				if (_g2313)
					_g2314.ElvaLin_g3046();

				break;
			case _g3067.Else:
				// continuesPreviousBlock lets the caller place "else" after the if branch's
				// closing brace. The close-then-open pair on the tracker also appears at Finally.
				line = _g1575.Copyright_LorriVik_g1586(line) + "else";
				addOpenBrace = true;
				continuesPreviousBlock = true;
				addSemicolon = false;
				
				Copyright_LorriVik_g2311._g3154();
				Copyright_LorriVik_g2311._g3045();
				if (_g2313)
					_g2314._g3044(true);

				break;
			case _g3067.Copyright_LorriVik_g2361:
				// No text is produced here. The caller closes the class because endedClass is set.
				endedClass = true;
				addSemicolon = false;
				break;
			case _g3067.EndStructure:
				endedStructure = true;
				addSemicolon = false;
				break;
			case _g3067._g2362:
				endedInterface = true;
				addSemicolon = false;
				break;
			case _g3067.EndEnum:
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				// Clears both enum fields when the enum closes, so their values do not carry into
				// the lines that follow.
				_g2304 = false;
				_g2289 = _g335.None;

				break;
			case _g3067.EndModule:
				endedClass = true;
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				break;
			case _g3067.EndNamespace:
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				// When _g1074() returns an empty string, the brace line is skipped entirely.
				if (_g2744._g2018._g1074().Length == 0)
					skipLine = true;
				
				// The flag is cleared only once _g1072 has reached zero, so it stays set until
				// that count reaches zero.
				if (Copyright_LorriVik_g2296 && _g2744._g2018._g1072 == 0)
					Copyright_LorriVik_g2296 = false;
				
				break;
			case _g3067.EndCustomEvent:
			case _g3067.EndFunction:
			case _g3067.EndOperator:
			case _g3067.EndProperty:
			case _g3067.EndSub:
				endedMethod = true;
				addSemicolon = false;
				
				// Pending property lines go into the output before the caller appends the closing
				// brace in line.
				if (_g2312.IsProperty)
				{
					_g2312.InsertPendingLines(output);
				}
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				// Several counters and scopes are reset at each method end, so the next method
				// starts from zero.
				Copyright_LorriVik_g2301.Reset();
				
				_g577._g579();
				_g2290 = 0;
				_g2285 = 0;
				
				_g2744._g2018._g1053();
				
				// When either flag is set, the method end is replaced by a skipped "ignore" line
				// and the rest of this case does not run. Only _g2298 and _g2308 are cleared here.
				if (_g2298 || _g2299)
				{
					line = "ignore";
					_g2298 = false;
					_g2308 = false;
					skipLine = true;
					return;
				}
				
				if (_g2312.InConstructorHeader)
				{
					_g2312._g1984(this, output);
					_g2309 = "";
					_g2310 = "";
				}
				
				// InitializeComponent is added only if that text appears nowhere in the output so
				// far. Any earlier occurrence, even in another member, suppresses it. The indent
				// is the line's prefix plus one tab.
				if (WpfDetection.IsWPF && _g2744._g2018._g1068 > 0 && _g2312._g1937 && WpfDetection._g3287(_g2744._g2018.Copyright_LorriVik_g536) && (_g558._g569(output.ToString(), "InitializeComponent") == -1))
				{
					string indent = _g1575._g1639(_g1575.Copyright_LorriVik_g1586(line) + "\t");
					output.Append("\r\n" + indent + "InitializeComponent();");
				}
				if (listItemType == _g3067.EndCustomEvent)
					_g2303 = false;
				
				// If the converter is not readable after _g1970, it is replaced by a fresh
				// MethodHeaderConverter and the end line is skipped.
				if (_g2312.Copyright_LorriVik_g1936)
				{
					_g2312._g1970(line, lines, ref currentLineIndex, false);
					_g2308 = false;
					if (_g2312.IsReadable == false)
					{
						_g2312 = new MethodHeaderConverter();
						line = "ignore";
						skipLine = true;
						return;
					}
				}
				
				// Finalisation runs only when the end keyword matches the member kind: End
				// Function for a function, End Operator for an operator. A reported loop end
				// clears _g2313.
				if ((_g2312.IsFunction && (listItemType == _g3067.EndFunction)) || (_g2312.IsOperator && (listItemType == _g3067.EndOperator)))
				{
					bool loopEnded;
					_g2312._g1949(this, line, output, out loopEnded);
					
					if (loopEnded)
						_g2313 = false;
				}
				
				break;
			case _g3067.Get:
			case _g3067.Set:
				// Setting _g2308 changes how the classifier treats the following lines of the
				// accessor body.
				_g2308 = true;
				Copyright_LorriVik_g2311._g3153();
				
				if (_g2312.Copyright_LorriVik_g1936)
				{
					_g2312.InsertPendingLines(lines, ref currentLineIndex);
				}
				else
				{
					Copyright_LorriVik_g2301.Initialize(lines, lineIndex, ref currentLineIndex, _g1575._g1637(lines, lineIndex + 1), _g2312.IsProperty);
				}
				
				if (listItemType == _g3067.Get)
				{
					// A bare keyword becomes "get". A line that starts with a visibility and the
					// keyword gets both parts replaced: the visibility with its _g1895 mapping,
					// the keyword with "get".
					if (line.Trim() == _g1687._g1748)
					{
						line = _g1575.Copyright_LorriVik_g1586(line) + "get";
					}
					else
					{
						string visibility = _g1892._g1894(line);
						if ((visibility.Length > 0) && (_g1575.Copyright_LorriVik_g1591(line, 0, visibility + " " + _g1687._g1748, true, true)))
						{
							line = _g1575._g1608(line, visibility, _g1892._g1895(visibility), false, false);
							line = _g1575._g1608(line, _g1687._g1748, "get", false, true);
						}
					}
					
					addOpenBrace = true;
					addSemicolon = false;
					_g2312._g1948(_g1575.Copyright_LorriVik_g1586(line).Length);
					
					// currentLineIndex is increased before the insert, so the declaration lands
					// right after the current line and is processed next.
					if (_g2312.TempReturnDeclaration.Length > 0)
					{
						currentLineIndex++;
						lines.Insert(currentLineIndex, _g1650._g1665 + _g2312.TempReturnDeclaration);
					}
					
					int endOfGetSetOrNextDeclaration;
					
					// If the search for _g1687._g1807 from this line fails, a new _g3038 tracker
					// starts and _g2313 is set. End Get and the block ends update this tracker.
					if (!_g1840.Copyright_LorriVik_g1866(lines, _g1687._g1807, _g334.Local, lineIndex, false, true, out endOfGetSetOrNextDeclaration, ""))
					{
						_g2313 = true;
						_g2314 = new _g3038();
					}
				}
				else if (listItemType == _g3067.Set)
				{
					if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1781 + " " + _g1687._g1789, true, true))
					{
						line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g1781, "public", false, true);
					}
					else
					{
						string visibility = _g1892._g1894(line);
						if ((visibility.Length > 0) && (_g1575.Copyright_LorriVik_g1591(line, 0, visibility + " " + _g1687._g1789, true, true)))
						{
							line = _g1575._g1608(line, visibility, _g1892._g1895(visibility), false, false);
						}
					}
					
					string paramType = Copyright_LorriVik_g2366(line);
					
					int indexOfSet = _g1575._g1614(line, _g1687._g1789, 0, true);
					// Example: if the keyword starts at index 4 and is 3 characters long, the line
					// is cut to its first 7 characters.
					line = line.Substring(0, indexOfSet + _g1687._g1789.Length);
					
					line = _g1575._g1608(line, _g1687._g1789, "set", false, true);
					
					addOpenBrace = true;
					addSemicolon = false;
					
					_g2312._g1947(_g1575.Copyright_LorriVik_g1586(line).Length, _g1892._g1894(_g5._g7), paramType);
					// Registers "value" as a local whose type is the property's return type, so
					// later lines in the setter can resolve it.
					_g2820._g2018._g2873("value", Copyright_LorriVik_g2311._g3152, _g2312.ReturnType, _g2312.ReturnTypeArguments, _g2312.NullableSuffix, false, false, false, false);
				}
				
				// When _g1936 holds, the accessor line is suppressed and no brace is opened. The
				// same rule is applied at End Get/End Set.
				if (_g2312.Copyright_LorriVik_g1936)
				{
					addOpenBrace = false;
					line = "ignore";
					skipLine = true;
				}
				
				break;
			case _g3067.EndGet:
			case _g3067.EndSet:
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				Copyright_LorriVik_g2301.Reset();
				
				if (listItemType == _g3067.EndGet)
				{
					bool loopEnded;
					// Finishing the getter may end the _g2313 tracking. A setter end only calls
					// the converter's own setter hook.
					_g2312._g1950(this, line, output, out loopEnded);
					
					if (loopEnded)
						_g2313 = false;
				}
				else if (listItemType == _g3067.EndSet)
				{
					_g2312.ElvaLin_g1951();
				}
				
				if (_g2312.Copyright_LorriVik_g1936)
				{
					addOpenBrace = false;
					line = "ignore";
					skipLine = true;
				}
				
				break;
			case _g3067.EndAddHandler:
			case _g3067.EndRemoveHandler:
				addSemicolon = false;
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				break;
			case _g3067.End:
				// addSemicolon is not cleared, so the caller terminates the Exit call.
				line = _g1575.Copyright_LorriVik_g1586(line) + "System.Environment.Exit(1)";
				
				break;
			case _g3067.EndTry:
				addSemicolon = false;
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				Copyright_LorriVik_g2311._g3154();
				// Without active tracking, the innermost try entry decides. The tracker is
				// notified only if both of that entry's flags are set.
				if (_g2313)
					_g2314.ElvaLin_g3046();
				else if (_g2297.Count > 0)
				{
					Copyright_LorriVik_g3156 tryCatchInfo = _g2297[_g2297.Count - 1];
					
					if (tryCatchInfo._g3164 && tryCatchInfo._g3165)
						_g2314.ElvaLin_g3046();
				}
				
				closedBlockType = _g3155.TryBlock;
				
				break;
			case _g3067.EndWhile:
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				Copyright_LorriVik_g2311._g3154();
				
				closedBlockType = _g3155.WhileBlock;
				
				break;
			case _g3067.ExitFor:
				// A true result from the helper means it has already rewritten the line. Otherwise
				// a plain break replaces the statement. The same rule is applied to each Exit and
				// Continue case below.
				if (!ElvaLin_g2341(ref line, _g3155.ForBlock, _g1687.ElvaLin_g1736))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "break";
				}
				
				break;
			case _g3067.ExitDo:
				if (!ElvaLin_g2341(ref line, _g3155.DoBlock, _g1687._g1735))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "break";
				}
				
				break;
			case _g3067.ExitWhile:
				if (!ElvaLin_g2341(ref line, _g3155.WhileBlock, _g1687._g1743))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "break";
				}
				
				break;
			case _g3067.ExitTry:
				if (!ElvaLin_g2341(ref line, _g3155.TryBlock, _g1687._g1742))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "break";
				}
				
				break;
			case _g3067.ExitSelect:
				// When the innermost select entry has _g2443 set, the exit is not turned into a
				// break. It is dropped if the next line found by _g1208._g1264 starts with one of
				// the three keywords. Otherwise a manual-conversion notice is reported and the
				// line is left unchanged.
				if ((ElvaLin_g2316.Count > 0) && ElvaLin_g2316.Peek()._g2443)
				{
					int startingIndex = _g1208._g1264(lines, lineIndex + 1, true);
					
					if (startingIndex > -1)
					{
						if (_g1575.Copyright_LorriVik_g1591(lines[startingIndex], 0, _g1687._g1692, true, true) || _g1575.Copyright_LorriVik_g1591(lines[startingIndex], 0, _g1687._g1693, true, true) || _g1575.Copyright_LorriVik_g1591(lines[startingIndex], 0, _g1687._g1722, true, true))
						{
							skipLine = true;
							return;
						}
					}
					
					Copyright_LorriVik_g886._g908(_g367.ExitSelectMustBeManuallyConverted);
				}
				else
				{
					if (!ElvaLin_g2341(ref line, _g3155.SelectBlock, _g1687._g1740))
					{
						// Only the exit keyword is replaced by "break", so the rest of the line is
						// kept.
						line = _g1575._g1608(line, _g1687._g1740, "break", false, true);
					}
				}
				
				break;
			case _g3067.ContinueFor:
				if (!_g2342(ref line, _g3155.ForBlock, _g1687._g1698))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "continue";
				}
				break;
			case _g3067.ContinueDo:
				if (!_g2342(ref line, _g3155.DoBlock, _g1687._g1697))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "continue";
				}
				
				break;
			case _g3067.ContinueWhile:
				if (!_g2342(ref line, _g3155.WhileBlock, _g1687._g1699))
				{
					line = _g1575.Copyright_LorriVik_g1586(line) + "continue";
				}
				
				break;
			case _g3067.Stop:
				line = _g1575.Copyright_LorriVik_g1586(line) + "System.Diagnostics.Debugger.Break()";
				
				break;
			case _g3067.Resume:
				// Resume-style statements are reported and left unconverted. addSemicolon is
				// cleared so the caller does not terminate the original text.
				Copyright_LorriVik_g886._g908(_g367.ResumeStatementNotConverted);
				addSemicolon = false;
				break;
			case _g3067.ResumeNext:
				Copyright_LorriVik_g886._g908(_g367.ResumeNextStatementNotConverted);
				addSemicolon = false;
				break;
			case _g3067.OnErrorResumeNext:
				Copyright_LorriVik_g886._g908(_g367.OnErrorResumeNextStatementNotConverted);
				addSemicolon = false;
				break;
			case _g3067.OnErrorGotoMinusOne:
				Copyright_LorriVik_g886._g908(_g367.OnErrorGotoNegativeOneNotConverted);
				addSemicolon = false;
				break;
			case _g3067.EndSelect:
				addSemicolon = false;
				
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				// closedBlockType is set even if the select stack is empty. In that case only the
				// brace is emitted.
				closedBlockType = _g3155.SelectBlock;
				
				if (ElvaLin_g2316.Count > 0)
				{
					if (!ElvaLin_g2316.Peek()._g2445)
					{
						Copyright_LorriVik_g2311._g3154();
						if (_g2313)
						{
							_g2314.ElvaLin_g3046();
						}
					}
					
					// closedSwitch is set only when neither _g2443 nor _g2445 is set on the entry.
					// The entry is popped last, after all of its flags have been read.
					if (!ElvaLin_g2316.Peek()._g2443)
					{
						if (!ElvaLin_g2316.Peek()._g2445)
							closedSwitch = true;
						
						if (ElvaLin_g2316.Peek()._g2444)
							continuesPreviousBlock = true;
					}
					
					ElvaLin_g2316.Pop();
				}
				
				break;
			case _g3067.EndUsing:
				addSemicolon = false;
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				Copyright_LorriVik_g2311._g3154();
				
				closedBlockType = _g3155.UsingBlock;
				
				break;
			case _g3067.EndWith:
				// The with stack is popped only when it is not empty. The End With line itself
				// never produces output.
				if (_g2315.Count > 0)
				{
					_g2315.Pop();
				}
				
				line = "ignore";
				skipLine = true;
				
				break;
			case _g3067.EndSyncLock:
				line = _g1575.Copyright_LorriVik_g1586(line) + "}";
				
				addSemicolon = false;
				
				closedBlockType = _g3155.SyncLockBlock;
				
				break;
			case _g3067.Try:
				line = _g1575.Copyright_LorriVik_g1586(line) + "try";
				
				addOpenBrace = true;
				addSemicolon = false;
				_g2308 = true;
				
				Copyright_LorriVik_g2311._g3045();
				if (_g2313)
					_g2314._g3045(false);

				// Each Try appends an entry to the try list. End Try and Finally read the last
				// entry as the innermost try.
				_g2297.Add(new Copyright_LorriVik_g3156(_g3155.TryBlock));
				
				break;
			case _g3067.Finally:
				line = _g1575.Copyright_LorriVik_g1586(line) + "finally";
				
				continuesPreviousBlock = true;
				addOpenBrace = true;
				addSemicolon = false;
				
				if (_g2297.Count > 0)
					_g2297[_g2297.Count - 1].ElvaLin_g3166(_g2313);
				
				_g2313 = false;
				
				Copyright_LorriVik_g2311._g3154();
				
				Copyright_LorriVik_g2311._g3045();
				
				break;
		}
	}
	
	/// <summary>
	/// This method is used to initialize the member variables for a new class block.
	/// </summary>
	private void _g2365(System.Text.StringBuilder output, List<string> lines, ref int lineIndex, out bool lineRemoved)
	{
		// Resets per-class flags, then writes the class brace and any generated constructor into
		// output. The caller must already have written the class declaration.
		_g2302 = false;
		Copyright_LorriVik_g2306 = false;
		_g2744._g2018.Copyright_LorriVik_g2751 = false;
		
		lineRemoved = false;
		
		string indent = _g1575.Copyright_LorriVik_g1586(MainPass._g2278);
		
		// Buffered text is appended before the inheritance clause and the brace, and each buffer
		// is emptied after use, so it is written only once.
		if (_g2293.Length > 0)
		{
			output.Append(_g2293);
			_g2293 = "";
		}
		
		if (_g2309.Length > 0)
		{
			output.Append(" " + Copyright_LorriVik_g316._g318 + _g2309); //inheritance is always inserted after the class declaration
			_g2309 = "";
		}
		
		output.Append("\r\n" + indent + "{");
		output.Append(_g2310);
		_g2310 = "";
		
		_g2919 defaultInstanceHandlerInfo = _g2820._g2018._g1135;
		
		// This value is computed before either branch runs, so it reflects the handler state
		// before ElvaLin_g2946 is called.
		bool addedDefaultInstanceClosingBrace = ((defaultInstanceHandlerInfo != null) && defaultInstanceHandlerInfo._g2944 && !defaultInstanceHandlerInfo.ElvaLin_g2941 && !_g2330());
		
		if (!_g2330())
		{
			int declarationEnd;
			
			// A public parameterless constructor that calls InitializeComponent is generated only
			// if no "InitializeComponent()" is found at class level from this line onward. _g2329
			// adds the handler text when _g2944 is set.
			if (!_g2820._g2018.ElvaLin_g2836 && _g2820._g2018.Copyright_LorriVik_g2871 && !_g1840.Copyright_LorriVik_g1866(lines, "InitializeComponent()", _g334.ClassLevel, lineIndex, false, true, out declarationEnd, ""))
			{
				string classDefaultPublicConstructor = (indent + _g1650._g1665 + "public " + _g2744._g2018.Copyright_LorriVik_g1076() + "()\r\n" + indent + _g1650._g1665 + "{");
				
				if ((defaultInstanceHandlerInfo != null) && defaultInstanceHandlerInfo._g2944)
				{
					_g2329(ref classDefaultPublicConstructor, indent);
					classDefaultPublicConstructor += "\r\n";
				}
				
				classDefaultPublicConstructor = classDefaultPublicConstructor + "\r\n" + indent + _g1650._g1665 + _g1650._g1665 + "InitializeComponent();" + "\r\n" + indent + _g1650._g1665 + "} //DorbevoTempFlag_" + _g2139.InstanceConstructorFlag + _g2744._g2018._g1085 + "\r\n";
				
				output.Append("\r\n" + classDefaultPublicConstructor);
				
				if (defaultInstanceHandlerInfo != null)
					defaultInstanceHandlerInfo.ElvaLin_g2946();
			}
			else if ((defaultInstanceHandlerInfo != null) && defaultInstanceHandlerInfo._g2944 && _g2820._g2018._g2834 == 0)
			{
				string classDefaultPublicConstructor = (indent + _g1650._g1665 + "public " + _g2744._g2018.Copyright_LorriVik_g1076() + "()\r\n" + indent + _g1650._g1665 + "{");
				
				_g2329(ref classDefaultPublicConstructor, indent);
				
				classDefaultPublicConstructor = classDefaultPublicConstructor + "\r\n" + indent + _g1650._g1665 + "} //DorbevoTempFlag_" + _g2139.InstanceConstructorFlag + _g2744._g2018._g1085 + "\r\n";
				
				output.Append("\r\n" + classDefaultPublicConstructor);
				
				defaultInstanceHandlerInfo.ElvaLin_g2946();
			}
		}
		
		if (addedDefaultInstanceClosingBrace && defaultInstanceHandlerInfo != null)
		{
			// After _g2940 edits the source list, lineIndex is decremented and lineRemoved is set,
			// so the caller can adjust its position.
			defaultInstanceHandlerInfo._g2940(lines, lineIndex);
			
			lineIndex--;
		
			lineRemoved = true;
		}
	}
	
	/// <summary>
	/// Returns the type the classifier reads from the text that starts at the first '('. A line
	/// without '(' gives "".
	/// </summary>
	private string Copyright_LorriVik_g2366(string line)
	{
		int openParen = line.IndexOf('(');
		if (openParen > -1)
		{
			return _g3068._g3078(_g290.ElvaLin_g291(line, openParen));
		}
		
		return "";
	}

	/// <summary>
	/// For each name in _g2367, each call of that name whose arguments parse to a Char return type
	/// with non-empty converted arguments has the name replaced by "new string". The search
	/// restarts one past each match, and a set AppCore._g43 stops the whole scan.
	/// </summary>
	private void _g2368(ref string line)
	{
		foreach (string nameItem in _g2367)
		{
			int indexOfName = -1;
			while ((indexOfName = _g1575._g1617(line, nameItem, indexOfName + 1, true)) > -1)
			{
				if (AppCore._g43)
					return;
				
				if (_g1575._g1630(line, indexOfName + nameItem.Length) == '(')
				{
					int firstParen = line.IndexOf('(', indexOfName);
					int lastParen = _g290._g295(line, firstParen);
					
					if (lastParen > -1)
					{
						string returnType;
						string visibility;
						string convertedArguments;
						
						if (_g1442._g144(_g290._g292(line, firstParen, lastParen), out returnType, out visibility, out convertedArguments, false, false) && _g1442._g1505(returnType) == _g335.Char && convertedArguments.Length > 0)
						{
							line = _g558._g563(line, indexOfName, nameItem.Length, "new string");
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Collects adjacent bracket groups starting at the first '['. For example, "a[1][2]=b" gives
	/// "[1]" and "[2]". The scan stops at the first group not followed directly by '['. It returns
	/// null when a group has no match or AppCore._g43 is set, and an empty list when there is no
	/// '['.
	/// </summary>
	private List<string> _g2369(string text)
	{
		List<string> arrayRepresentationsOrDimsList = new List<string>();

		int indexOfOpenParen = -1;
		int closeParen = -1;
		while ((indexOfOpenParen = text.IndexOf('[', indexOfOpenParen + 1)) > -1)
		{
			if (AppCore._g43)
				return null;
			
			closeParen = _g290._g295(text, indexOfOpenParen);
			
			if (closeParen == -1)
				return null;

			arrayRepresentationsOrDimsList.Add(text.Substring(indexOfOpenParen, 1 + closeParen - indexOfOpenParen));

			if (((closeParen) + 1) == text.Length || _g1575._g1630(text, closeParen + 1) != '[')
				break;

			indexOfOpenParen = closeParen;
		}
		
		return arrayRepresentationsOrDimsList;
	}
	
	/// <summary>
	/// Rewrites the keyword statement as a "using (...)" header. The expression after the keyword
	/// is removed from line and split on commas. Expressions that create objects become
	/// declarations, and the items are joined back with ", ".
	/// </summary>
	private void _g2370(ref string line, List<string> lines, ref int lineIndex, bool convertFlag)
	{
		int startOfLock = _g1575._g1617(line, _g1687.ElvaLin_g1801, 0, true);
		string lockExpression = line.Substring(startOfLock + _g1687.ElvaLin_g1801.Length).Trim();
		
		line = _g1575._g1608(line, lockExpression, "", false, true);
		List<string> expressions = _g1575.Copyright_LorriVik_g1611(lockExpression, ',', false);
		
		string usingExpressions = "";
		
		string commonVariableDeclaration = "";
		
		bool addedLocalVarialbeDeclarations = false;
		int variablesAdded = 0;
		
		string indent = _g1575.Copyright_LorriVik_g1586(line);
		
		// When _g2318 is set, one _g1650._g1665 unit is removed from the indent before it is used.
		if (_g2318)
			indent = _g1575._g1608(indent, _g1650._g1665, "", false, true);
		
		int insertIndex = -1;
		
		for (int i = 0; i < expressions.Count; i++)
		{
			string declarationExpression;
			bool isNewObject = false;
			bool isNewObjectWithNonLiteralArrayDim = false;
			
			if (_g1575._g1617(expressions[i], _g1687._g1690, 0, true) > -1)
			{
				isNewObject = true;
			}
			else
			{
				int indexOfAssignment = _g1575._g1614(expressions[i], '=', 0);
				
				if (indexOfAssignment > -1)
				{
					string token = _g1208._g1272(expressions[i], indexOfAssignment, ElvaLin_g1206.None);
					
					if ((token.Length > 0) && (_g2820._g2018.Copyright_LorriVik_g1196(token).Length == 0))
					{
						isNewObjectWithNonLiteralArrayDim = true;
					}
				}
			}
			
			if (isNewObject || isNewObjectWithNonLiteralArrayDim)
			{
				expressions[i] = _g1687._g1704 + " " + expressions[i].Trim();
				declarationExpression = expressions[i].Trim();
				
				string returnType;
				string convertedArguments;
				_g2978._g2979(ref declarationExpression, this, out returnType, out convertedArguments, lines, lineIndex, false, convertFlag);
				
				string variableType = _g798._g808(declarationExpression, 0);
				
				// The first declaration's type is the common type. Later declarations of the same
				// type drop their type name, which C# requires within one using list.
				if (commonVariableDeclaration.Length == 0)
				{
					commonVariableDeclaration = variableType;
				}
				else if ((variableType == commonVariableDeclaration) && !isNewObjectWithNonLiteralArrayDim)
				{
					declarationExpression = declarationExpression.Substring(variableType.Length).TrimStart();
				}
				else
				{
					// A declaration of a different type cannot share the header. The statement is
					// split: lines are inserted at the insert index, lineIndex and the insert
					// index move past them, and the lines between are indented one more level. The
					// expression is then left out of this header.
					if (addedLocalVarialbeDeclarations == false)
					{
						addedLocalVarialbeDeclarations = true;
						insertIndex = _g1840._g1858(lines, lineIndex);
					}
					
					if (insertIndex > -1)
					{
						variablesAdded++;
						lines.Insert(insertIndex, indent + _g1687._g1728);
						lineIndex = lineIndex + 1;
						string newIndent = indent + _g1575._g1638(variablesAdded);
						lines.Insert(lineIndex, newIndent + _g1687.ElvaLin_g1801 + " " + declarationExpression);
						insertIndex = insertIndex + 2; // the vb_removed comment and the preceding new declaration line
						
						for (int j = lineIndex + 1; j < insertIndex; j++)
						{
							lines[j] = _g1650._g1665 + lines[j];
						}
						
						continue;
					}
				}
			}
			else
				declarationExpression = expressions[i].Trim();
			
			if (i == 0)
				usingExpressions = declarationExpression;
			else
				usingExpressions = usingExpressions + ", " + declarationExpression;
		}
		
		line = _g1575._g1610(line, _g1687.ElvaLin_g1801 + " ", "using (" + usingExpressions + ")", false, true);
	}
	
	private void Copyright_LorriVik_g2371(ref string line)
	{
		// Only lines that start with "Mid" are considered.
		if (!_g1575.Copyright_LorriVik_g1591(line, 0, "Mid", true, false))
			return;
		
		int midStart = _g1575._g1614(line, "Mid" + "(", 0, false);
		int firstParen = line.IndexOf('(', midStart + "Mid".Length);
		
		int lastParen = _g290._g295(line, firstParen);
		
		if (lastParen == -1)
			return;
		
		int equalsSign = line.IndexOf('=', lastParen + 1);
		
		// At least one character must separate ')' and '=', so the call is an assignment target.
		// For example, "Mid(s, 2, 3) = t" becomes the helper's MidStatement(ref s, 2, t, 3);, with
		// the replacement third and the length last.
		if (equalsSign > (lastParen + 1))
		{
			string arguments = _g290._g292(line, firstParen, lastParen);
			
			if (arguments.Length == 0)
				return;
			
			List<string> argumentsList = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
			
			if (argumentsList.Count == 2 || argumentsList.Count == 3)
			{
				string replaceString = line.Substring(equalsSign + 1).Trim();
				
				string arg1 = argumentsList[0].Trim();
				string arg2 = argumentsList[1].Trim();
				
				string newArguments = "ref " + arg1 + ", " + arg2 + ", " + replaceString;
				
				if (argumentsList.Count == 3)
				{
					string arg3 = argumentsList[2].Trim();
					newArguments = newArguments + ", " + arg3;
				}
				
				line = _g1575.Copyright_LorriVik_g1586(line) + HelperClasses.ConversionHelperClassName + ".MidStatement(" + newArguments + ");";
				
				// Registers the conversion helper class, because the line now calls it.
				HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.ConversionHelper);
			}
		}
	}
	
	private void _g2372(ref string line)
	{
		int indexOfNot = line.IndexOf('(');
		if (indexOfNot > -1)
		{
			int closeParen = _g290._g295(line, indexOfNot);
			if (closeParen > -1)
			{
				// The text between the first '(' and its matching ')' is converted as a Boolean
				// expression. It is spliced back only if conversion succeeds; otherwise the line
				// is left unchanged.
				string convertedArguments = _g290._g292(line, indexOfNot, closeParen);
				
				_g2523 expressionEvaluator = new _g2523(_g1442._g1509(_g335.Boolean), "", "");
				if (expressionEvaluator.TryConvert(ref convertedArguments, false))
				{
					line = _g558._g563(line, indexOfNot + 1, closeParen - indexOfNot - 1, convertedArguments);
				}
			}
		}
	}
}
