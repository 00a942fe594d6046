/*
 * Converts one Visual Basic line to C# text and appends the results to the shared output, as one
 * step of a line-by-line pass over lines. The line is screened first: lines matching the '#' test,
 * blank and comment lines, and header buffering. It is then classified as a type or member header,
 * field or method statement and sent to the matching converter; method statements also go through
 * a keyword switch and a long fixed chain of rewrites. Instance fields carry state between calls,
 * notably the open-block list _g2297, the With stack _g2315, the Do stack _g2288, the method-body
 * flag _g2308 and the header object _g2312. Finishing steps then emit the line, comments and
 * braces in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;

internal sealed partial class Copyright_LorriVik_g2281
{
	/// <summary>
	/// Takes the line by reference and rewrites it in place; converted text, and extra lines
	/// produced on the way, are appended to output. Helpers that read following lines advance
	/// workingIndex, and only the _g2332 and _g2365 calls receive lineIndex itself by reference.
	/// When isInternalPass is true, the per-line recording, prefixing and indentation at the top
	/// are skipped. Many branches return early without appending anything, so a call can leave
	/// output unchanged.
	/// </summary>
	public void _g2324(ref String line, String trailingComment, List<String> lines, ref int lineIndex, StringBuilder output, bool isInternalPass, bool isFinalLine, ConditionalCompilationTracker context, String sourceName, bool optionFlag, bool currentFlag)
	{
		// workingIndex starts as a copy of lineIndex, so read-ahead helpers can advance it by
		// reference without moving the caller's index.
		int workingIndex = lineIndex; if (!isInternalPass)
		{
			// On a main pass, runs _g900 and records the unconverted line in both _g5._g7 and
			// _g5._g8. _g5._g7 is refreshed at later stages and is the text the Select fallback
			// re-reads.
			Copyright_LorriVik_g886._g900();
			_g5._g7 = line;
			_g5._g8 = line;
		}
		if (!isInternalPass)
		{
			// Stores _g1586 of the unconverted line. The same call prefixes every generated brace
			// and extra line below, so it is taken before any rewriting changes the start of the
			// line.
			_g1575._g1589 = _g1575.Copyright_LorriVik_g1586(line);
		}
		// Per-call flags that drive the finishing steps. needsSemicolon appends ';', and
		// opensBrace emits '{' plus braceFollowUp. closingBlock closes the innermost _g2297 entry,
		// and pendingLines and declarationLine are emitted around the line. The ends* flags divert
		// emission to the type, other or accessor end handling after the try block.
		_g2320 = currentFlag; String pendingLines = "", declarationLine = ""; bool endsAccessor = false, endsTypeWithComment = false, endsType = false, endsOther = false, opensBrace = false, flushContinuation = false, needsSemicolon = false, caseBlockAdjusted = false, blockAdjusted = false; _g3155 closingBlock = _g3155.None; bool isDeclaration = false; String braceFollowUp = ""; bool isCondition = false, hasAttribute = false; String fieldInfo = "";
		try
		{
			// Lines for which the '#' test at offset 0 succeeds skip every conversion below. They
			// reach the finishing steps with needsSemicolon still false, so they are emitted as
			// they stand. The IndexOf check spares the costlier call on lines with no '#'.
			if (line.IndexOf('#') <= -1 || !_g1575.Copyright_LorriVik_g1591(line, 0, '#', true)) {
				// When _g2318 is set on a main pass, each non-blank line gets the _g1650._g1665
				// prefix, except in the comment and Namespace Global cases below. The label branch
				// near the end strips this prefix again when it handles the label.
				if (_g2318 && !isInternalPass) {
					if (line.AsSpan().TrimStart().Length > 0) {
						// A line that contains '/' and matches the comment marker _g318 keeps its
						// text only when its trimmed form matches "//#" under _g565 or _g895
						// accepts it.
						if (line.IndexOf('/') > -1 && _g558._g565(line, Copyright_LorriVik_g316._g318)) {
							if (!_g558._g565(line.AsSpan().TrimStart(), "//#") && !Copyright_LorriVik_g886._g895(line)) {
								line = _g1650._g1665 + line;
							}
						}
						else if (line.Length >= "Namespace Global".Length && _g558._g570(line, "Namespace Global") > -1) {
							// The length test skips the search on short lines. A line containing
							// "Namespace Global" is prefixed only when neither the _g561 test on
							// its trimmed start nor the "Namespace Global." test at offset 0
							// matches.
							if (!_g558.Copyright_LorriVik_g561(line.AsSpan().TrimStart(), "Namespace Global") && !_g1575.Copyright_LorriVik_g1591(line, 0, "Namespace Global.", true, false)) {
								line = _g1650._g1665 + line;
							}
						}
						else {
							line = _g1650._g1665 + line;
						}
					}
				}
				if (!isInternalPass) {
					// Indentation adjustment runs on main passes only, after the prefix above has
					// been added.
					Copyright_LorriVik_g2301.IndentStatement(ref line);
				}
				// While a class, structure or interface header flag is set, or a constructor
				// header is open, comment and blank lines are not emitted. They are appended with
				// CRLF to _g2310, which the constructor-header path clears, and nothing reaches
				// output for this call.
				if (_g2302 || Copyright_LorriVik_g2306 || _g2305 || _g2312.InConstructorHeader) {
					if (line.IndexOf('/') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true)) {
						_g2310 = _g2310 + "\r\n" + line; return;
					}
					if (String.IsNullOrWhiteSpace(line)) {
						_g2310 += "\r\n"; return;
					}
				}
				if (_g2312.Copyright_LorriVik_g1936) {
					// _g1968 may take the whole line; in that case the call ends without appending
					// anything.
					bool lineConsumed; _g2312._g1968(ref line, out lineConsumed); if (lineConsumed) {
						return;
					}
				}
				// Comment lines are handled here and never reach the statement conversion. Their
				// text is adjusted by a width that scales with the number of With targets on
				// _g2315, and with no targets the call is skipped.
				if (line.IndexOf('/') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true)) {
					if (_g2315.Count > 0) {
						line = _g1575._g1642(line, Options.Copyright_LorriVik_g581._g608 * _g2315.Count);
					}
					// Unless _g2292 is set, _g2335 is called with false when _g898 accepts the
					// comment, and with true for lines matching "///". The "Formerly VB
					// project-level imports:" exclusion is checked on lines[lineIndex], not on the
					// rewritten line.
					if (!_g2292) {
						if (Copyright_LorriVik_g886._g898(line, lines, lineIndex)) {
							if (_g558._g569(lines[lineIndex], "Formerly VB project-level imports:") == -1) {
								_g2335(ref line, output, false);
							}
						}
						else if (_g558._g565(line, "///")) {
							_g2335(ref line, output, true);
						}
					}
				}
				else {
					if (!isInternalPass) {
						// Refreshes _g5._g7 with the line as it stands after prefixing and
						// indentation.
						_g5._g7 = line;
					}
					// Blank or whitespace-only lines skip every conversion and are emitted as they
					// are, since needsSemicolon stays false.
					if (!String.IsNullOrWhiteSpace(line)) {
						_g577._g114();
						// Once _g2284 is true, a throwaway flag is passed so _g3276 cannot clear
						// the field; otherwise the call may set _g2284 by reference. A true result
						// drops the line with nothing appended.
						if (_g2284) {
							bool unusedFlag = false; if (_g3264.Copyright_LorriVik_g3276(line, ref unusedFlag)) {
								return;
							}
						}
						else if (_g3264.Copyright_LorriVik_g3276(line, ref _g2284)) {
							return;
						}
						_g2378(ref line);
						// Every non-blank statement is assumed to need a ';' unless _g2304 is set,
						// which the enum-header branch turns on. Later branches clear the flag for
						// headers, block openers and closers.
						if (!_g2304) {
							needsSemicolon = true;
						}
						_g2820._g2018._g2023(ref line, _g2308);
						_g2017._g2018._g2023(ref line, _g2308);
						// Each pass below is guarded by a cheap IndexOf on a character its pattern
						// needs ('^', '(', '.'), so lines without it skip the call. The guards are
						// re-tested after earlier passes because those passes can change the text.
						if (line.IndexOf('^') > -1) {
							_g2325(ref line);
						}
						if (line.IndexOf('(') > -1) {
							CastConversions.ConvertConversionFunctions(ref line);
							if (line.IndexOf('.') > -1) {
								_g2368(ref line);
							}
						}
						if (line.IndexOf('.') > -1) {
							_g2448._g2467(ref line);
						}
						_g2410._g2427(ref line, _g2307);
						bool attributeLineDone = false;
						// For attribute lines, _g2103 decides and _g2339 can set hasAttribute,
						// extend pendingLines, change needsSemicolon and report the line finished.
						// A finished line skips the rest of the conversion but still goes through
						// the finishing steps. Otherwise pendingLines may be cleared and _g5._g7
						// updated to the text after the attribute.
						if (line.IndexOf('<') > -1 && _g2102._g2103(line)) {
							bool clearPending; _g2339(ref line, ref hasAttribute, ref pendingLines, ref needsSemicolon, out attributeLineDone, out clearPending); if (!attributeLineDone) {
								if (clearPending) {
									pendingLines = "";
								}
								if (!isInternalPass) {
									_g5._g7 = line;
								}
							}
						}
						if (!attributeLineDone) {
							if (!_g2304) {
								_g2820._g2018._g2847(ref line);
							}
							// The interface context (_g2305) and the class or structure context
							// get first refusal of the line. Either handler can complete it,
							// ending the call.
							if (_g2305) {
								bool interfaceLineDone; Copyright_LorriVik_g2331(ref line, output, lines, lineIndex, ref trailingComment, out interfaceLineDone); if (interfaceLineDone) {
									return;
								}
							}
							else if (_g2302 || Copyright_LorriVik_g2306) {
								bool typeLineDone; _g2332(ref line, output, lines, ref lineIndex, trailingComment, out typeLineDone); if (typeLineDone) {
									return;
								}
							}
							bool skipLineKind, stopLine;
							// _g2364 sets the end flags and may advance workingIndex and adjust
							// the block, brace and semicolon flags. stopLine ends the call, and
							// skipLineKind bypasses the classification below.
							_g2364(ref line, out skipLineKind, out stopLine, output, lines, lineIndex, ref workingIndex, out endsAccessor, out endsTypeWithComment, out endsType, out endsOther, ref needsSemicolon, ref opensBrace, ref flushContinuation, ref closingBlock, ref blockAdjusted); if (stopLine) {
								return;
							}
							// Inside With blocks the text is adjusted again by a width scaled by
							// the stack depth. Unless classification is skipped, _g2421 then
							// rewrites it against the innermost With target given by Peek.
							if (_g2315.Count > 0) {
								line = _g1575._g1642(line, Options.Copyright_LorriVik_g581._g608 * _g2315.Count);
								if (!skipLineKind) {
									_g2410.Copyright_LorriVik_g2421(ref line, _g2315.Peek());
								}
							}
							// Classification still runs for skipped lines while a constructor
							// header is open, so its continuation lines reach _g1982.
							if (!skipLineKind || _g2312.InConstructorHeader) {
								// Modifiers are not read inside a method body (_g2308) or an enum
								// (_g2304). Elsewhere _g1894 reads them, and if it finds none
								// outside an interface, _g1898 extracts them from the line by
								// reference.
								String modifiers; if (_g2308 || _g2304) {
									modifiers = "";
								}
								else {
									modifiers = _g1892._g1894(line); if (modifiers.Length == 0 && _g2744._g2018._g1069 != Copyright_LorriVik_g336.InterfaceType) {
										_g1892._g1898(ref line, out modifiers);
									}
								}
								if (_g2312.InConstructorHeader) {
									// _g1982 converts the line as part of the open header. _g2309
									// and _g2310 hold the trailing comment and the comment and
									// blank lines buffered while the header was pending; both are
									// cleared whether or not the line finishes.
									bool propertyLineDone; _g2312._g1982(ref line, this, lines, lineIndex, output, ref trailingComment, out propertyLineDone); _g2309 = ""; _g2310 = "";
									if (propertyLineDone) {
										return;
									}
								}
								// Non-blank lines inside an enum go only to _g2343 and skip all of
								// the statement passes.
								if (_g2304 && !String.IsNullOrWhiteSpace(line)) {
									_g2343(ref line, lines, lineIndex);
								}
								else {
									// Only inside an interface type is the line classified with
									// the interface flag. A method, operator or property header
									// found that way goes to _g2333, and any other result falls
									// through to normal classification.
									Copyright_LorriVik_g3066 interfaceMemberKind; if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
										interfaceMemberKind = _g3068._g3080(line, modifiers, true);
									}
									else {
										interfaceMemberKind = Copyright_LorriVik_g3066.None;
									}
									Copyright_LorriVik_g3066 lineKind;
									bool finishLine = false;
									if (interfaceMemberKind == Copyright_LorriVik_g3066.StandardMethodHeader || interfaceMemberKind == Copyright_LorriVik_g3066.OperatorMethodHeader || interfaceMemberKind == Copyright_LorriVik_g3066.PropertyMethodHeader) {
										lineKind = interfaceMemberKind; bool memberDone; _g2333(ref line, lineKind, output, lines, ref workingIndex, pendingLines, isInternalPass, ref needsSemicolon, out memberDone); if (memberDone) {
											return;
										}
									}
									else {
										// Lambda passes run only on lines with '(' and before
										// classification, so _g3080 sees their output.
										if (line.IndexOf('(') > -1) {
											LambdaConverter.RemoveLambdaReturnTypes(ref line);
											LambdaConverter.CollectMultiLineLambda(ref line, lines, lineIndex);
											LambdaConverter.ConvertLambdaHeaders(ref line, lines, lineIndex);
										}
										// Once _g2308 marks a method body, every line there is
										// MethodLogic. No type or member header is recognised
										// until the flag is cleared at a type or accessor end.
										if (_g2308) {
											lineKind = Copyright_LorriVik_g3066.MethodLogic;
										}
										else {
											lineKind = _g3068._g3080(line, modifiers, false);
										}
										switch (lineKind) {
										case Copyright_LorriVik_g3066.DelegateDeclaration:
											_g2353(ref line, modifiers, output, isInternalPass); break;
										case Copyright_LorriVik_g3066.OlderStyleAPIDeclaration:
											_g2380(modifiers, ref line, out declarationLine); break;
										case Copyright_LorriVik_g3066.ConstructorMethodHeader:
											// After the constructor header conversion, no ';' is
											// appended to the header line.
											_g2327(ref line, output, lines, lineIndex, ref workingIndex, isInternalPass, modifiers, pendingLines); needsSemicolon = false; break;
										case Copyright_LorriVik_g3066.OperatorMethodHeader:
											_g2328(ref line, output, lines, lineIndex, modifiers, ref pendingLines, ref needsSemicolon, ref opensBrace); break;
										case Copyright_LorriVik_g3066.StandardMethodHeader:
										case Copyright_LorriVik_g3066.PropertyMethodHeader:
											// Headers for which IsMustOverride is true go to
											// _g2334. All other method and property headers go to
											// the general converter, which also receives
											// hasAttribute and the conditional context. Either may
											// finish the line.
											bool headerDone; if (_g3068.IsMustOverride(line)) {
												_g2334(ref line, lineKind, output, lines, ref workingIndex, modifiers, pendingLines, isInternalPass, ref needsSemicolon, out headerDone);
											}
											else {
												Copyright_LorriVik_g2326(ref line, lineKind, output, lines, lineIndex, ref workingIndex, isInternalPass, modifiers, ref pendingLines, hasAttribute, ref needsSemicolon, ref opensBrace, context, out headerDone);
											}
											if (headerDone) {
												return;
											}
											break;
										case Copyright_LorriVik_g3066.ClassHeader:
										case Copyright_LorriVik_g3066.ModuleHeader:
											// For a class or module header inside an interface,
											// the ClassesWithinInterface note is recorded instead
											// of calling _g2335. _g2302 is set, so following lines
											// are routed to the type-context handler above.
											_g577._g113(); if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
												Copyright_LorriVik_g886._g908(_g367.ClassesWithinInterface);
											}
											else if (!_g2292) {
												_g2335(ref line, output, true);
											}
											_g2302 = true; String className; if (lineKind == Copyright_LorriVik_g3066.ClassHeader) {
												className = _g3068._g3117(line);
											}
											else {
												className = _g3068._g3118(line);
											}
											// previousState is read before the _g2749 call, so any
											// change that call makes is not what
											// ConvertClassHeader receives. A null type list from
											// _g3139 counts as 0 entries.
											bool previousState = _g2744._g2018._g1088; List<String> classTypes; Dictionary<String, List<String>> classTypeMap; _g3068._g3139(line, out classTypes, out classTypeMap); int classTypeCount; if (classTypes != null) {
												classTypeCount = classTypes.Count;
											}
											else {
												classTypeCount = 0;
											}
											// _g2749 receives the module flag and the prefix of
											// the header before rewriting. ConvertClassHeader then
											// turns the header into C# and writes _g2293.
											_g2744._g2018._g2749(className, classTypes, classTypeMap, Copyright_LorriVik_g336.ClassType, classTypeCount, lineKind == Copyright_LorriVik_g3066.ModuleHeader, _g1575.Copyright_LorriVik_g1586(line)); TypeHeaderConverter.ConvertClassHeader(lineKind, modifiers, ref line, previousState, out _g2293);
											// Outside the _g5._g14 state, when the type info
											// reports IsExtensionMethod and the second flag on
											// _g2820._g2018 is set, the class name is passed to
											// _g2792.
											if (!_g5._g14) {
												_g2919 typeInfo = _g2820._g2018._g1135; if (typeInfo != null && typeInfo.IsExtensionMethod && _g2820._g2018.Copyright_LorriVik_g2871) {
													_g2760._g2018._g2792(className);
												}
											}
											// Type headers end the conversion here: no ';' is
											// added, and finishLine skips all statement passes.
											needsSemicolon = false; finishLine = true; break;
										case Copyright_LorriVik_g3066.StructureHeader:
											_g577._g113(); if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
												Copyright_LorriVik_g886._g908(_g367.StructuresWithinInterface);
											}
											else if (!_g2292) {
												_g2335(ref line, output, true);
											}
											// The structure header mirrors the class branch, but
											// the header is converted before _g2749. That call is
											// given DotNetStructType, false for the module flag
											// and the prefix of the converted line.
											Copyright_LorriVik_g2306 = true; String structureName = _g3068._g3099(line); List<String> structureTypes; Dictionary<String, List<String>> structureTypeMap; _g3068._g3139(line, out structureTypes, out structureTypeMap); int structureTypeCount; if (structureTypes != null) {
												structureTypeCount = structureTypes.Count;
											}
											else {
												structureTypeCount = 0;
											}
											TypeHeaderConverter.ConvertStructureHeader(modifiers, ref line, out _g2293); needsSemicolon = false; _g2744._g2018._g2749(structureName, structureTypes, structureTypeMap, Copyright_LorriVik_g336.DotNetStructType, structureTypeCount, false, _g1575.Copyright_LorriVik_g1586(line)); finishLine = true; break;
										case Copyright_LorriVik_g3066.InterfaceHeader:
											if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
												Copyright_LorriVik_g886._g908(_g367.InterfaceWithinInterface);
											}
											else if (!_g2292) {
												_g2335(ref line, output, true);
											}
											// The interface header sets _g2305, so later member
											// lines go to the interface handler. _g2749 registers
											// it as InterfaceType, which the interface checks in
											// this method compare against.
											_g2305 = true; String interfaceName = _g3068._g3100(line); List<String> interfaceTypes; Dictionary<String, List<String>> interfaceTypeMap; _g3068._g3139(line, out interfaceTypes, out interfaceTypeMap); int interfaceTypeCount; if (interfaceTypes != null) {
												interfaceTypeCount = interfaceTypes.Count;
											}
											else {
												interfaceTypeCount = 0;
											}
											TypeHeaderConverter.ConvertInterfaceHeader(modifiers, ref line, out _g2293); _g2744._g2018._g2749(interfaceName, interfaceTypes, interfaceTypeMap, Copyright_LorriVik_g336.InterfaceType, interfaceTypeCount, false, _g1575.Copyright_LorriVik_g1586(line)); needsSemicolon = false; finishLine = true; break;
										case Copyright_LorriVik_g3066.EnumHeader:
											if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
												Copyright_LorriVik_g886._g908(_g367.EnumsWithinInterface);
											}
											else if (!_g2292) {
												_g2335(ref line, output, true);
											}
											// The enum header sets _g2304, which disables
											// modifiers and semicolons and routes members to
											// _g2343. It is not registered through _g2749, and
											// ConvertEnumHeader writes _g2289 rather than _g2293.
											_g2304 = true; TypeHeaderConverter.ConvertEnumHeader(modifiers, ref line, out _g2289); opensBrace = true; needsSemicolon = false; finishLine = true; break;
										case Copyright_LorriVik_g3066.CustomEvent:
											_g2352(ref line, output, modifiers, ref opensBrace, ref needsSemicolon); break;
										case Copyright_LorriVik_g3066.EventDeclaration:
											// _g2373 returns the event as a separate line. Inside
											// an interface it is collected, trimmed, in _g2294
											// rather than emitted; elsewhere it is appended now,
											// so it precedes the converted line in output.
											String eventLine, eventExtra; _g2373(modifiers, ref line, output, out eventLine, out eventExtra, false); if (eventLine.Length > 0) {
												if (_g2744._g2018._g1069 == Copyright_LorriVik_g336.InterfaceType) {
													_g2294.Add(eventLine.TrimStart());
												}
												else {
													output.Append("\r\n" + eventLine);
												}
											}
											break;
										case Copyright_LorriVik_g3066.FieldDeclaration:
											// Fields set isDeclaration, which later passes read,
											// and fill fieldInfo for the '{' pass further down.
											// _g2336 may consume following lines through
											// workingIndex and finish the line.
											isDeclaration = true; bool fieldDone; Copyright_LorriVik_g2336(ref line, lines, ref workingIndex, output, modifiers, context, out fieldDone, out fieldInfo); if (fieldDone) {
												return;
											}
											break;
										case Copyright_LorriVik_g3066.ImportsStatement:
											// An ignored import becomes the literal "ignore" and
											// the call ends with nothing appended. setsImportFlag
											// turns on _g2295, which the qualified-name pass later
											// receives.
											bool ignoreImport, isResourceImport, setsImportFlag; String importedName, importExtra; _g2410._g2412(ref line, out ignoreImport, out importedName, _g2307, out importExtra, out isResourceImport, out setsImportFlag); if (setsImportFlag) {
												_g2295 = true;
											}
											if (ignoreImport) {
												line = "ignore"; return;
											}
											// Only the full "My.Resources.Resources" form marks
											// the import as a resource import. Both forms are
											// rewritten in the imported name and in the line, e.g.
											// "My.Resources" becomes "Properties". When _g2768 is
											// non-empty, the form qualified by it is rewritten
											// too.
											if (_g558._g568(line, "My.Resources.Resources")) {
												isResourceImport = true; importedName = _g1575._g1610(importedName, "My.Resources.Resources", "Properties.Resources", false, false); line = _g1575._g1610(line, "My.Resources.Resources", "Properties.Resources", false, false); if (_g2760._g2018._g2768.Length > 0) {
													importedName = _g1575._g1610(importedName, _g2760._g2018._g2768 + ".My.Resources.Resources", _g2760._g2018._g2768 + ".Properties.Resources", false, false); line = _g1575._g1610(line, _g2760._g2018._g2768 + ".My.Resources.Resources", _g2760._g2018._g2768 + ".Properties.Resources", false, false);
												}
											}
											else if (_g558._g568(line, "My.Resources")) {
												importedName = _g1575._g1610(importedName, "My.Resources", "Properties", false, false); line = _g1575._g1610(line, "My.Resources", "Properties", false, false); if (_g2760._g2018._g2768.Length > 0) {
													importedName = _g1575._g1610(importedName, _g2760._g2018._g2768 + ".My.Resources", _g2760._g2018._g2768 + ".Properties", false, false); line = _g1575._g1610(line, _g2760._g2018._g2768 + ".My.Resources", _g2760._g2018._g2768 + ".Properties", false, false);
												}
											}
											// The import is registered with sourceName unless
											// _g5._g14 is set, and importExtra is appended ahead
											// of the line.
											if (importedName.Length > 0 && !_g5._g14) {
												_g2760._g2018._g2782(importedName, sourceName, isResourceImport);
											}
											if (importExtra.Length > 0) {
												output.Append("\r\n" + importExtra);
											}
											// An import line carrying the comment marker gets no
											// ';'.
											if (line.IndexOf('/') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true)) {
												needsSemicolon = false;
											}
											finishLine = true; break;
										case Copyright_LorriVik_g3066.NamespaceStatement:
											// _g2360 may finish a namespace statement; otherwise
											// it opens a brace and takes no ';'.
											bool namespaceDone; _g2360(ref line, output, out namespaceDone); if (namespaceDone) {
												return;
											}
											opensBrace = true; needsSemicolon = false; finishLine = true; break;
										default:
											break;
										}
										if (!finishLine) {
											bool isLocalDeclaration;
											if (lineKind == Copyright_LorriVik_g3066.MethodLogic) {
												// Call statements lose the keyword but keep their
												// prefix: "    Call Refresh()" becomes the prefix
												// plus "Refresh()".
												if (_g1575.Copyright_LorriVik_g1591(line, 0, "Call", true, true)) {
													line = _g1575.Copyright_LorriVik_g1586(line) + line.TrimStart().Substring("Call".Length).TrimStart();
												}
												// isLocalDeclaration is decided on the text after
												// the Call removal and is passed to both _g2022
												// passes.
												isLocalDeclaration = _g3068._g3079(line); _g2820._g2018._g2022(ref line, isLocalDeclaration); _g2017._g2018._g2022(ref line, isLocalDeclaration);
											}
											else {
												isLocalDeclaration = false;
											}
											if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
												if (line.IndexOf('.') > -1) {
													Copyright_LorriVik_g3281._g3282(ref line, _g2295);
												}
												if (line.IndexOf('(') > -1) {
													_g2387(ref line);
												}
											}
											if (lineKind == Copyright_LorriVik_g3066.MethodLogic) {
												// Reaching a MethodLogic line sets _g2308, so later
												// lines are classified as MethodLogic and modifiers
												// are no longer read.
												_g2308 = true;
												_g2312._g1967(ref line);
												if (isLocalDeclaration) {
													// Local declarations go to _g2337, which may read
													// following lines. stopDeclaration ends the call,
													// and declarationDone finishes the line without ';'.
													// Otherwise a line starting with "var " and
													// containing "=>", where the '(' test passes,
													// records CannotAssignLambdaToVar and is left as it
													// is.
													isDeclaration = true; bool declarationDone, stopDeclaration; _g2337(ref line, lines, lineIndex, ref workingIndex, context, ref needsSemicolon, out declarationDone, out stopDeclaration, optionFlag); if (stopDeclaration) {
														return;
													}
													if (declarationDone) {
														needsSemicolon = false; finishLine = true;
													}
													else if (line.IndexOf('>') > -1) {
														int lambdaIndex = _g558._g569(line, "=>");
														if (lambdaIndex > -1 && (line.IndexOf('(') <= -1 || !_g290._g302(line, lambdaIndex, _g288.Round)) && _g1575.Copyright_LorriVik_g1591(line, 0, "var ", true, true)) {
															Copyright_LorriVik_g886._g908(_g367.CannotAssignLambdaToVar);
														}
													}
												}
												if (!finishLine) {
													_g2312._g1960(ref line, lines, lineIndex, LambdaConverter.LambdaContexts.Count);
													if (!isLocalDeclaration) {
														// The first word is looked up in _g2323, and only
														// keywords found there go through the statement
														// switch. The else-if chain below handles the
														// handler keywords, Yield, On Error, labels and
														// everything else.
														String keyword = _g798._g808(line, 0);
														Copyright_LorriVik_g2281._g2282 statementKind;
														if (_g2323.TryGetValue(keyword, out statementKind)) {
															switch (statementKind) {
															// Each block opener pushes a tracking entry onto
															// _g2297 and calls _g3045. Closers such as Next and
															// Loop call _g3154 and set closingBlock, so the
															// entry is closed and removed after the line is
															// emitted. _g2314 is notified only while _g2313 is
															// set.
															case Copyright_LorriVik_g2281._g2282.If:
																_g2297.Add(new Copyright_LorriVik_g3156(_g3155.IfBlock));
																_g2390(ref line);
																Copyright_LorriVik_g2311._g3045();
																if (_g2313) {
																	_g2314._g3045(true);
																}
																isCondition = true; opensBrace = true; needsSemicolon = false; break;
															case Copyright_LorriVik_g2281._g2282.ElseIf:
																// ElseIf, like Catch, closes and reopens the scope
																// with _g3154 then _g3045, but pushes nothing onto
																// _g2297; the If entry stays open.
																Copyright_LorriVik_g2391(ref line);
																Copyright_LorriVik_g2311._g3154();
																Copyright_LorriVik_g2311._g3045();
																flushContinuation = true;
																if (_g2313) {
																	_g2314._g3044(false);
																}
																isCondition = true; opensBrace = true; needsSemicolon = false; break;
															case Copyright_LorriVik_g2281._g2282.For:
																// For lines starting with _g1746 take the iterator
																// path. When the loop declares or reassigns a named
																// iterator, the header uses a renamed variable and
																// the declared one is restored as the first line
																// inside the brace.
																if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1746, true, true)) {
																	_g2297.Add(new Copyright_LorriVik_g3156(_g3155.ForBlock));
																	Copyright_LorriVik_g2311._g3045();
																	String iteratorName, iteratorType; bool reassignsIterator, declaresIterator;
																	_g2263.Copyright_LorriVik_g2266(ref line, this, lines, lineIndex, output, out iteratorName, out iteratorType, out reassignsIterator, out declaresIterator);
																	opensBrace = true; needsSemicolon = false;
																	if ((declaresIterator | reassignsIterator) && iteratorName.Length > 0) {
																		// Example: iterator "item" of type "string" declared
																		// in the header gives a header using
																		// "itemRevisedIterator". After '{' comes the next
																		// line's prefix plus "string item =
																		// itemRevisedIterator;", and a reassigned iterator
																		// gets only "item = itemRevisedIterator;".
																		String revisedIterator = iteratorName + "RevisedIterator";
																		if (declaresIterator) {
																			braceFollowUp = _g1575._g1637(lines, lineIndex + 1) + iteratorType + " " + iteratorName + " = " + revisedIterator + ";";
																		}
																		else if (reassignsIterator) {
																			braceFollowUp = _g1575._g1637(lines, lineIndex + 1) + iteratorName + " = " + revisedIterator + ";";
																		}
																		line = _g1575._g1610(line, iteratorName, revisedIterator, true, true);
																	}
																}
																else {
																	// For other For loops, _g2274 converts the header
																	// and returns the loop variable and step. A
																	// non-empty step goes to _g2268, which may change
																	// the variable by reference.
																	_g2297.Add(new Copyright_LorriVik_g3156(_g3155.ForBlock));
																	Copyright_LorriVik_g2311._g3045();
																	String loopVariable, loopStep;
																	_g2263._g2274(ref line, Copyright_LorriVik_g2311._g3152, lines, lineIndex, output, out loopVariable, out loopStep);
																	if (loopStep.Length > 0) {
																		_g2263._g2268(ref line, loopStep, ref loopVariable, lines, lineIndex, output);
																	}
																	opensBrace = true; needsSemicolon = false;
																}
																break;
															case Copyright_LorriVik_g2281._g2282.Next:
																Copyright_LorriVik_g2311._g3154();
																// Next becomes a lone "}" with the line's prefix,
																// and the ForBlock entry is closed through
																// closingBlock.
																line = _g1575.Copyright_LorriVik_g1586(line) + "}";
																closingBlock = _g3155.ForBlock; needsSemicolon = false; finishLine = true; break;
															case Copyright_LorriVik_g2281._g2282.While:
																_g2297.Add(new Copyright_LorriVik_g3156(_g3155.WhileBlock));
																Copyright_LorriVik_g2311._g3045();
																_g2263._g2272(ref line, lines, lineIndex, output);
																isCondition = true; opensBrace = true; needsSemicolon = false; break;
															case Copyright_LorriVik_g2281._g2282.Do:
																// Do with a condition pushes false onto _g2288. A
																// bare Do, whose trimmed line equals _g1705, pushes
																// true and becomes "do". The matching Loop pops this
																// value to choose its closing text.
																if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1707, true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1706, true, true)) {
																	_g2297.Add(new Copyright_LorriVik_g3156(_g3155.DoBlock));
																	Copyright_LorriVik_g2311._g3045();
																	_g2288.Push(false);
																	_g2263._g2272(ref line, lines, lineIndex, output);
																	isCondition = true; opensBrace = true; needsSemicolon = false;
																}
																else if (line.TrimStart() == _g1687._g1705) {
																	_g2297.Add(new Copyright_LorriVik_g3156(_g3155.DoBlock));
																	Copyright_LorriVik_g2311._g3045();
																	_g2288.Push(true);
																	line = _g1575._g1608(line, _g1687._g1705, "do", false, true);
																	opensBrace = true; needsSemicolon = false; finishLine = true;
																}
																break;
															case Copyright_LorriVik_g2281._g2282.Loop:
																// Loop with a condition is converted by _g2270 or
																// _g2271 and pops _g2288. The Count check keeps an
																// unmatched Loop from popping an empty stack.
																if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1760, true, true)) {
																	_g2263._g2270(ref line);
																	if (_g2288.Count > 0) {
																		_g2288.Pop();
																	}
																	isCondition = true;
																	Copyright_LorriVik_g2311._g3154();
																	closingBlock = _g3155.DoBlock;
																}
																else if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1761, true, true)) {
																	_g2263.Copyright_LorriVik_g2271(ref line);
																	if (_g2288.Count > 0) {
																		_g2288.Pop();
																	}
																	isCondition = true;
																	Copyright_LorriVik_g2311._g3154();
																	closingBlock = _g3155.DoBlock;
																}
																else if (line.TrimStart() == _g1687._g1759) {
																	// A bare Loop after a bare Do pops true and gives "}
																	// while (true);"; otherwise it gives "}". So Do
																	// While x ... Loop ends with "}", while Do ... Loop
																	// yields "do", "{", the body, then "} while
																	// (true);".
																	if (_g2288.Count > 0 && _g2288.Pop()) {
																		line = _g1575._g1608(line, _g1687._g1759, "} while (true);", false, true);
																	}
																	else {
																		line = _g1575._g1608(line, _g1687._g1759, "}", false, true);
																	}
																	Copyright_LorriVik_g2311._g3154();
																	closingBlock = _g3155.DoBlock; needsSemicolon = false; finishLine = true;
																}
																break;
															case Copyright_LorriVik_g2281._g2282.Case:
																// _g2338 fully handles Case lines and decides
																// whether the remaining statement passes still run.
																bool caseDone; _g2338(ref line, ref needsSemicolon, ref opensBrace, ref flushContinuation, ref caseBlockAdjusted, out caseDone);
																finishLine = caseDone; break;
															case Copyright_LorriVik_g2281._g2282.Select:
																// Select pushes its block with the convertibility
																// result from _g2807. If it cannot be converted and
																// _g905 allows the SelectCase note, the note is
																// recorded and the text in _g5._g7 goes through
																// _g327. When the top entry's _g2445 is set, so do
																// lines lineIndex+1 through _g1859's index; if _g905
																// refuses, the call returns with nothing appended.
																Copyright_LorriVik_g2311._g3045();
																needsSemicolon = false;
																ElvaLin_g2291 = true;
																bool selectNotConvertible;
																_g2804._g2807(ref line, lines, lineIndex, this, ref opensBrace, out selectNotConvertible);
																_g2297.Add(new Copyright_LorriVik_g3156(_g3155.SelectBlock, selectNotConvertible));
																if (selectNotConvertible) {
																	if (Copyright_LorriVik_g886._g905(_g367.SelectCase)) {
																		Copyright_LorriVik_g886._g908(_g367.SelectCase);
																		line = Copyright_LorriVik_g316._g327(_g5._g7);
																		if (ElvaLin_g2316.Peek()._g2445) {
																			for (int lastIndex = _g1840._g1859(lines, lineIndex), index = lineIndex + 1; index <= lastIndex; index++) {
																				lines[index] = Copyright_LorriVik_g316._g327(lines[index]);
																			}
																		}
																		finishLine = true;
																	}
																	else {
																		return;
																	}
																}
																break;
															case Copyright_LorriVik_g2281._g2282.Catch:
																Copyright_LorriVik_g2311._g3154();
																Copyright_LorriVik_g2311._g3045();
																_g2374(ref line);
																flushContinuation = true; opensBrace = true; needsSemicolon = false;
																if (_g2313) {
																	_g2314._g3044(false);
																}
																// A bare "catch" needs no further passes; other
																// catch clauses continue through them.
																finishLine = line.TrimStart() == "catch"; break;
															case Copyright_LorriVik_g2281._g2282.Throw:
																// The keyword is replaced by "throw", and
																// _g2314._g3043 is cleared while _g2313 is set, as
																// for return lines below.
																line = _g1575._g1608(line, _g1687._g1797, "throw", false, true);
																if (_g2313) {
																	_g2314._g3043 = false;
																}
																finishLine = line.TrimStart() == "throw"; break;
															case Copyright_LorriVik_g2281._g2282.With:
																String withTarget, withVariable, withType;
																// When _g2400 produces a variable, a declaration
																// such as "var w = target" is emitted, with the type
																// defaulting to "var" and the assignment converted
																// by MainPass._g2279. The variable then replaces the
																// target, which is pushed onto _g2315 for the prefix
																// adjustments above, and the line itself is dropped
																// as "ignore".
																_g2400(ref line, lines, lineIndex, out withTarget, out withVariable, out withType);
																if (withVariable.Length > 0) {
																	String withAssignment = withVariable + " = " + withTarget;
																	withAssignment = MainPass._g2279(withAssignment, true, null, false).Trim();
																	if (String.IsNullOrEmpty(withType)) {
																		withType = "var";
																	}
																	output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + withType + " " + withAssignment);
																	withTarget = withVariable;
																}
																_g2315.Push(withTarget);
																line = "ignore"; return;
															case Copyright_LorriVik_g2281._g2282.RaiseEvent:
																// In the _g2303 state, _g2359 may swallow the
																// statement. Otherwise the keyword and its space are
																// removed and "()" is added when the line does not
																// end with ')', e.g. "RaiseEvent Changed" becomes
																// "Changed()", before _g2350.
																if (_g2303) {
																	if (_g2359(line, lines, lineIndex)) {
																		line = "ignore"; return;
																	}
																}
																else {
																	line = _g1575._g1608(line, _g1687._g1782 + " ", "", false, true);
																	if (!_g558._g567(line, ")")) {
																		line = line + "()";
																	}
																	_g2350(ref line, output);
																}
																break;
															case Copyright_LorriVik_g2281._g2282.Resume:
																// Resume becomes goto with no further passes.
																line = _g1575._g1608(line, "Resume ", "goto ", false, true);
																finishLine = true; break;
															case Copyright_LorriVik_g2281._g2282.SyncLock:
																_g2297.Add(new Copyright_LorriVik_g3156(_g3155.SyncLockBlock));
																// The text after the keyword becomes the lock
																// target, parenthesised if it is not already, e.g.
																// "SyncLock gate" becomes the prefix plus "lock
																// (gate)".
																int lockIndex = _g1575._g1617(line, _g1687._g1795, 0, true);
																String lockTarget = line.Substring(lockIndex + _g1687._g1795.Length).Trim();
																if (!lockTarget.StartsWith('(')) {
																	lockTarget = "(" + lockTarget + ")";
																}
																line = _g1575.Copyright_LorriVik_g1586(line) + "lock " + lockTarget;
																opensBrace = true; needsSemicolon = false; break;
															case Copyright_LorriVik_g2281._g2282.Using:
																_g2297.Add(new Copyright_LorriVik_g3156(_g3155.UsingBlock));
																Copyright_LorriVik_g2311._g3045();
																// _g2370 may read ahead through workingIndex;
																// optionFlag is passed through.
																_g2370(ref line, lines, ref workingIndex, optionFlag);
																opensBrace = true; needsSemicolon = false; break;
															default:
																break;
															}
														}
														else if (_g2303 && _g1575._g1617(line, _g1687._g1688, 0, true) > -1) {
															if (_g1575.Copyright_LorriVik_g1591(line.Replace(" (", "("), 0, _g1687._g1688 + "(", true, true)) {
																_g2287 = Copyright_LorriVik_g2366(line);
																line = _g1575.Copyright_LorriVik_g1586(line) + "add";
																needsSemicolon = false; opensBrace = true; finishLine = true;
															}
														}
														else if (_g2303 && _g1575._g1617(line, _g1687.Copyright_LorriVik_g1786, 0, true) > -1) {
															if (_g1575.Copyright_LorriVik_g1591(line.Replace(" (", "("), 0, _g1687.Copyright_LorriVik_g1786 + "(", true, true)) {
																_g2287 = Copyright_LorriVik_g2366(line);
																line = _g1575.Copyright_LorriVik_g1586(line) + "remove";
																needsSemicolon = false; opensBrace = true; finishLine = true;
															}
														}
														else if (_g558.Copyright_LorriVik_g561(keyword, "Yield") && !_g1575.Copyright_LorriVik_g1591(line, 0, "Yield =", true, true)) {
															line = _g1575._g1610(line, "Yield", "yield return", false, false);
														}
														else if (_g1575.Copyright_LorriVik_g1591(line, 0, "On Error GoTo", true, true)) {
															if (Copyright_LorriVik_g2301.HasErrorHandler) {
																Copyright_LorriVik_g2301.ConvertOnErrorStatement(ref line); if (line.Length == 0) {
																	return;
																}
															}
															else {
																Copyright_LorriVik_g886._g908(_g367.FollowingOnErrorGotoCannotBeConverted);
															}
															needsSemicolon = false; finishLine = true;
														}
														else if (line.EndsWith(':')) {
															// AppendCatchBlock may handle the label, and if it
															// does, the prefix added at the top is stripped. A
															// label accepted by _g964 records NumericLabels and
															// goes through _g327.
															String label = line.TrimStart().TrimEnd(':'); bool labelHandled; Copyright_LorriVik_g2301.AppendCatchBlock(output, label, out labelHandled); if (labelHandled && _g558._g565(line, _g1650._g1665)) {
																line = line.Substring(_g1650._g1665.Length);
															}
															if (_g962._g964(label)) {
																Copyright_LorriVik_g886._g908(_g367.NumericLabels); line = Copyright_LorriVik_g316._g327(line);
															}
															needsSemicolon = false; finishLine = true;
														}
														else if (line.IndexOf('(') == -1 && _g558.Copyright_LorriVik_g561(line.AsSpan().TrimStart(), "InitializeComponent")) {
															// A bare InitializeComponent line gets "()".
															line = line + "()"; finishLine = true;
														}
														else {
															// Every other unmatched statement goes to _g2409,
															// which may advance workingIndex.
															_g2409(ref line, lines, ref workingIndex);
														}
													}
													if (!finishLine) {
														int addHandlerIndex, removeHandlerIndex;
														// Each loop repeats while the keyword is still found
														// and _g2386 reports a change, so several handler
														// statements on one line are all converted. A false
														// result stops the loop.
														while ((addHandlerIndex = _g1575._g1617(line, _g1687._g1688, 0, true)) > -1 && Copyright_LorriVik_g2386(ref line, _g1687._g1688, addHandlerIndex)) {
														}
														while ((removeHandlerIndex = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1786, 0, true)) > -1 && Copyright_LorriVik_g2386(ref line, _g1687.Copyright_LorriVik_g1786, removeHandlerIndex)) {
														}
														// Within _g2303 accessors, the name in _g2287, or
														// "Value" when it is empty, is replaced by "value".
														// Set accessors do the same with SetValueName.
														if (_g2303) {
															if (_g2287.Length > 0) {
																line = _g1575._g1610(line, _g2287, "value", true, false);
															}
															else {
																line = _g1575._g1610(line, "Value", "value", true, true);
															}
														}
														if (_g2312.InSetAccessor) {
															if (_g2312.SetValueName.Length > 0) {
																line = _g1575._g1610(line, _g2312.SetValueName, "value", true, false);
															}
															else {
																line = _g1575._g1610(line, "Value", "value", true, true);
															}
														}
														_g2395(ref line);
													}
												}
											}
											// These passes apply to lines not yet finished, most
											// of them only to MethodLogic and FieldDeclaration
											// lines; each later pass sees the text the earlier
											// ones produced.
											if (!finishLine) {
												if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
													Copyright_LorriVik_g2381(ref line); if (line.IndexOf('{') > -1) {
														_g2385(ref line, isDeclaration);
													}
													if (line.IndexOf('0') > -1) {
														ArrayFunctions.RemoveZeroLowerBounds(ref line); _g2404(ref line);
													}
													_g2397(ref line); _g2344(ref line);
												}
												_g2448._g507(ref line, isDeclaration); _g3174._g3200(ref line);
												if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
													if (line.IndexOf('.') > -1 && _g558._g570(line, "ConfigurationManager") > -1) {
														// Every "ConfigurationManager.AppSettings"
														// occurrence is visited: the search starts at 0 and
														// resumes one past the last index, and _g2419 may
														// move that index by reference after rewriting. The
														// ConnectionStrings loop works the same way.
														int appSettingsIndex = -1; while ((appSettingsIndex = _g1575._g1617(line, "ConfigurationManager.AppSettings", appSettingsIndex + 1, false)) > -1) {
															int appSettingsEnd = appSettingsIndex + "ConfigurationManager.AppSettings".Length; _g2410._g2419(ref line, "ConfigurationManager.AppSettings", ref appSettingsIndex, ref appSettingsEnd, 1, 1, "AppSettings", false, false, false, null);
														}
														int connectionStringsIndex = -1; while ((connectionStringsIndex = _g1575._g1617(line, "ConfigurationManager.ConnectionStrings", connectionStringsIndex + 1, false)) > -1) {
															int connectionStringsEnd = connectionStringsIndex + "ConfigurationManager.ConnectionStrings".Length; _g2410._g2419(ref line, "ConfigurationManager.ConnectionStrings", ref connectionStringsIndex, ref connectionStringsEnd, 1, 1, "ConnectionStrings", false, false, false, null);
														}
													}
													_g3174._g3209(ref line, lineKind, isDeclaration); DefaultInstanceHandler.ConvertReferences(ref line, false);
													if (line.IndexOf('{') > -1) {
														_g2383(ref line);
													}
													if (lineKind == Copyright_LorriVik_g3066.MethodLogic) {
														_g2202._g2243(ref line, lines, lineIndex);
													}
													if (line.IndexOf('.') > -1) {
														Copyright_LorriVik_g2356(line);
													}
													if (Options.Copyright_LorriVik_g2561._g2623) {
														_g2355(line);
													}
													if (line.IndexOf('(') > -1) {
														Copyright_LorriVik_g2371(ref line);
														_g2348(ref line);
													}
													// The length test skips the search on lines too
													// short to contain
													// "Assembly.GetManifestResourceNames". A match only
													// records a note.
													if (line.IndexOf('.') > -1 && line.Length > "Assembly.GetManifestResourceNames".Length && _g1575._g1614(line, "Assembly.GetManifestResourceNames", 0, true) > -1) {
														Copyright_LorriVik_g886._g908(_g367.DifferentFormatsForEmbeddedResourceNames);
													}
													if (_g2744._g2018._g1068 > 0) {
														_g465(ref line);
													}
													// currentTypeName is computed once for the _g2820
													// passes, and inPropertyBlock is false when _g2312
													// is null.
													String currentTypeName = _g2744._g2018.Copyright_LorriVik_g1076(); bool inPropertyBlock = _g2312 != null && _g2312._g1937; _g2820._g2018._g2854(ref line, this, inPropertyBlock, output, currentTypeName, lines, lineIndex, isDeclaration, ref flushContinuation, needsSemicolon); _g2820._g2018._g2855(ref line, this, inPropertyBlock, output, currentTypeName, lines, lineIndex, isDeclaration, ref flushContinuation, needsSemicolon); _g2820._g2018.Copyright_LorriVik_g2856(ref line, this, output, lines, lineIndex, isDeclaration, ref flushContinuation, needsSemicolon); if (line.IndexOf('.') > -1) {
														_g2820._g2018._g2857(ref line, this, inPropertyBlock, output, currentTypeName, lines, lineIndex, isDeclaration, ref flushContinuation, needsSemicolon);
													}
													_g2202._g2238(ref line, this); if (line.IndexOf('(') > -1) {
														CastConversions.ConvertTryCast(ref line);
													}
													if (line.IndexOf('.') > -1) {
														_g2382(ref line);
														if (line.IndexOf('(') > -1) {
															_g2017._g2018.Copyright_LorriVik_g2036(ref line, isDeclaration);
														}
														_g2017._g2018._g2020(ref line, isDeclaration, currentTypeName);
													}
													_g2375(ref line);
													if (line.IndexOf('(') > -1) {
														_g2017._g2018._g2035(ref line, output, lines, lineIndex, ref flushContinuation, needsSemicolon, this);
														if (line.IndexOf('.') > -1) {
															_g2017._g2018._g2034(ref line, output, lines, lineIndex, isDeclaration, currentTypeName, ref flushContinuation, needsSemicolon, this);
														}
													}
													if (line.IndexOf('.') > -1) {
														_g2017._g2018._g2037(ref line, isDeclaration, currentTypeName);
													}
												}
											}
										}
									}
									if (!finishLine) {
										_g2410._g2415(ref line);
										// Return statements in methods clear _g2314._g3043 while
										// _g2313 is set, and are passed to _g1965 on the current
										// header.
										if (lineKind == Copyright_LorriVik_g3066.MethodLogic && _g1575.Copyright_LorriVik_g1591(line, 0, "return ", true, true)) {
											if (_g2313) {
												_g2314._g3043 = false;
											}
											if (_g2312 != null) {
												_g2312._g1965(ref line);
											}
										}
										if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
											ArrayFunctions.Copyright_LorriVik_g2006(ref line); if (line.IndexOf('=') > -1) {
												_g2347(ref line);
											}
											String typeName = _g2744._g2018.Copyright_LorriVik_g1076(); _g2820._g2018._g2879(ref line, this, typeName, output, lines, lineIndex, isDeclaration); _g2820._g2018._g2880(ref line, this, typeName, output, lines, lineIndex, isDeclaration); if (line.IndexOf('.') > -1) {
												_g2820._g2018._g2882(ref line, this, typeName, output, lines, lineIndex, isDeclaration);
											}
											if (lineKind == Copyright_LorriVik_g3066.MethodLogic) {
												_g2820._g2018.Copyright_LorriVik_g2881(ref line, this, typeName, output, lines, lineIndex, isDeclaration);
											}
											if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1784, true, true)) {
												// The array name is the word _g805 reads ending
												// before the position _g296 returns for the last
												// ')'. ReDimCouldNotBeResolved is recorded when
												// _g144 fails or gives an empty suffix, or when
												// ConvertReDim fails; ConvertReDim runs only after
												// the first two checks pass.
												String reDimName = _g798._g805(line, _g290.Copyright_LorriVik_g296(line, line.LastIndexOf(')')) - 1); String reDimType, reDimGenerics, reDimSuffix;
												if (!_g1442._g144(reDimName, out reDimType, out reDimGenerics, out reDimSuffix, false, false) || reDimSuffix.Length == 0 || !ArrayFunctions.ConvertReDim(ref line, reDimName, _g1575._g1617(line, reDimName, 0, true), reDimType, reDimGenerics)) {
													Copyright_LorriVik_g886._g908(_g367.ReDimCouldNotBeResolved);
												}
											}
											_g2820._g2018._g2887(ref line); if (line.IndexOf('(') > -1) {
												CastConversions.ConvertCastArguments(ref line); CastConversions.ConvertCType(ref line); CastConversions.ConvertDirectCast(ref line);
											}
											if (isCondition) {
												_g2372(ref line);
											}
											if (line.IndexOf(':') > -1) {
												Copyright_LorriVik_g2351(ref line);
											}
											if (line.IndexOf('_') > -1 && line.IndexOf('(') > -1) {
												Copyright_LorriVik_g2401(ref line);
											}
											if (_g1575._g1617(line, "Like", 0, true) > -1) {
												Copyright_LorriVik_g886._g908(_g367.LikeOperator);
											}
											// Plain replacements: GoTo becomes goto, and on lines
											// with '.', "Date." becomes "System.DateTime.".
											line = _g1575._g1610(line, "GoTo", "goto", false, true); if (line.IndexOf('.') > -1) {
												XmlLiteralConverter._g3297(ref line, _g2312.ReturnType);
											}
											_g2393(ref line); if (line.IndexOf('/') > -1) {
												_g2394(ref line, isDeclaration);
											}
											if (line.IndexOf('\\') > -1) {
												Copyright_LorriVik_g2396(ref line);
											}
											if (line.IndexOf('.') > -1) {
												line = _g1575._g1610(line, "Date.", "System.DateTime.", false, false);
											}
											if (_g3264._g3273) {
												_g2389(ref line);
											}
											if (line.IndexOf('{') > -1) {
												_g2384(ref line, lines, ref workingIndex, fieldInfo);
											}
											if (line.IndexOf('(') > -1) {
												_g2403(ref line);
											}
											if (line.IndexOf('.') > -1) {
												_g2340(ref line);
											}
										}
										// _g2831 runs for MethodLogic lines on main passes, except
										// when the line still holds the lambda token text.
										if (lineKind == Copyright_LorriVik_g3066.MethodLogic && !isInternalPass && !line.Contains("DorbevoLambdaToken")) {
											_g2820._g2018.Copyright_LorriVik_g2831();
										}
										_g2407(ref line); if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
											if (line.IndexOf('(') > -1) {
												_g2402(ref line);
												if (_g558._g569(line, "typeof") > -1) {
													// Both spellings of typeof for Void become
													// typeof(void).
													line = _g1575._g1610(line, "typeof(System.Void)", "typeof(void)", true, true); line = _g1575._g1610(line, "typeof(Void)", "typeof(void)", true, true);
												}
											}
										}
										// Target-typed new is applied only to declarations
										// containing '(' and only when the shared option is on.
										if (isDeclaration && line.IndexOf('(') > -1 && Options.SharedOptions.UseTargetTypedNew) {
											_g679.Copyright_LorriVik_g681(ref line);
										}
										if (line.IndexOf('.') > -1) {
											_g2448._g508(ref line); _g2317._g489(ref line); if (lineKind == Copyright_LorriVik_g3066.MethodLogic || lineKind == Copyright_LorriVik_g3066.FieldDeclaration) {
												Copyright_LorriVik_g3281._g3283(ref line);
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Finishing steps run for every line that reaches here, converted or not. A needed ';'
			// goes after the trimmed text, e.g. "x = 1  " becomes "x = 1;", and a line already
			// ending in ';' is left alone.
			if (needsSemicolon && !line.EndsWith(';')) {
				line = line.TrimEnd() + ";";
			}
			if (caseBlockAdjusted | blockAdjusted) {
				Copyright_LorriVik_g2406(output);
			}
			if (flushContinuation) {
				_g2410.Copyright_LorriVik_g2426(line, output);
			}
			// _g2319 captures the output length at the first line seen inside a method body. It is
			// reset to -1 at type ends and at some accessor ends.
			if (_g2308 && _g2319 == -1) {
				_g2319 = output.Length;
			}
			// Non-short-circuit '|': _g901 runs on every main pass and on the final line of an
			// internal pass.
			if (!isInternalPass | isFinalLine) {
				Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);
			}
			if (pendingLines.Length > 0) {
				// _g2369 splits pendingLines, and each piece is emitted with the current line's
				// prefix before the line itself; pieces containing '.' go through _g489 first.
				foreach (String pending in _g2369(pendingLines)) {
					String pendingLine = pending;
					if (pendingLine.IndexOf('.') > -1) {
						_g2317._g489(ref pendingLine);
					}
					output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + pendingLine);
				}
			}
			if (_g2297.Count > 0 && closingBlock != _g3155.None) {
				// Block closing is two-phase: _g3169 runs on the innermost entry before the line
				// is emitted, _g3170 after it, and then the entry is removed.
				_g2297[_g2297.Count - 1]._g3169(line, output, closingBlock);
			}
			// When a type or other end was detected, normal emission is skipped and the end
			// handling after the try block writes the output; trailingComment then survives for
			// it.
			if (!(endsTypeWithComment | endsType | endsOther)) {
				// declarationLine from the older-style API branch is emitted ahead of the
				// converted line.
				if (declarationLine.Length > 0) {
					if (declarationLine.IndexOf('.') > -1) {
						_g2317._g489(ref declarationLine);
					}
					output.Append("\r\n" + declarationLine);
				}
				// If ExpandLambdaTokens does not write the line, it is appended directly, without
				// the leading CRLF when output is empty.
				if (!LambdaConverter.ExpandLambdaTokens(ref line, output, this)) {
					if (output.Length == 0) {
						output.Append(line);
					}
					else {
						output.Append("\r\n" + line);
					}
				}
				if (trailingComment.Length > 0) {
					// The trailing comment is dropped at an accessor end in InitializeComponent.
					// In header states it is saved in _g2309 instead of being emitted; otherwise
					// it follows the line after the comment marker. It is then cleared so nothing
					// repeats it.
					if (!endsAccessor || !_g2312.IsInitializeComponent) {
						if (_g2302 || Copyright_LorriVik_g2306 || _g2305 || _g2312.InConstructorHeader) {
							_g2309 = trailingComment;
						}
						else {
							output.Append(" " + Copyright_LorriVik_g316._g318 + trailingComment);
						}
					}
				}
				trailingComment = "";
			}
			if (_g2297.Count > 0 && closingBlock != _g3155.None) {
				// After the closed entry is removed, if it had _g3164 and _g3165 set while _g2313
				// is clear, _g2313 becomes true unless an enclosing TryBlock entry also has _g3164
				// set.
				Copyright_LorriVik_g3156 closedBlock = _g2297[_g2297.Count - 1]; closedBlock._g3170(line, output, closingBlock); _g2297.RemoveAt(_g2297.Count - 1); if (closedBlock._g3164 && !_g2313 && closedBlock._g3165) {
					bool insideTry = false; foreach (Copyright_LorriVik_g3156 openBlock in _g2297) {
						if (openBlock._g3160 == _g3155.TryBlock && openBlock._g3164) {
							insideTry = true; break;
						}
					}
					if (!insideTry) {
						_g2313 = closedBlock._g3165;
					}
				}
			}
			if (opensBrace) {
				// The opening brace goes on its own line with the line's prefix, followed by
				// braceFollowUp such as the For iterator restore.
				output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "{");
				if (braceFollowUp.Length > 0) {
					output.Append("\r\n" + braceFollowUp);
				}
			}
		}
		catch (Exception ex)
		{
			// Exceptions from any step are passed to _g917 with output. The end handling below
			// still runs with whatever flags were set before the failure.
			Copyright_LorriVik_g886._g917(output, isInternalPass, ex);
		}
		if (endsTypeWithComment | endsType) {
			// At a type end, method-body state is cleared, and in a class or structure context
			// _g2365 may finish the type and end the call. Otherwise the closing '}' is emitted
			// with any trailing comment, _g2319 is reset, and _g1071 is called on the object whose
			// _g2749 registered type headers.
			_g2308 = false; _g577._g113(); if (_g2302 || Copyright_LorriVik_g2306) {
				bool typeEndDone; _g2365(output, lines, ref lineIndex, out typeEndDone); if (typeEndDone) {
					return;
				}
			}
			_g2379(output); if (endsTypeWithComment) {
				// _g2361 receives the trailing comment by reference before the brace is written.
				Copyright_LorriVik_g2361(line, output, ref trailingComment);
			}
			output.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(line) + "}");
			if (trailingComment.Length > 0) {
				output.Append(" " + Copyright_LorriVik_g316._g318 + trailingComment);
			} _g2319 = -1; _g2744._g2018.Copyright_LorriVik_g1071(); return;
		}
		else if (endsOther) {
			// _g2362 handles other ends entirely; its out result is discarded.
			_g2362(ref line, output, lines, lineIndex, ref trailingComment, out _); return;
		}
		else if (endsAccessor) {
			// At an accessor end, _g1978 writes the closing output. _g2319 is reset only for a
			// non-shared InitializeComponent inside a named type, and a new MethodHeaderConverter
			// replaces _g2312 so no header state carries into the next member.
			_g2308 = false; _g2312._g1978(output); if (!_g2312.IsShared && _g2744._g2018.Copyright_LorriVik_g1076().Length > 0 && _g2312.IsInitializeComponent) {
				_g2319 = -1;
			} _g2312 = new MethodHeaderConverter();
		}
	}
}
