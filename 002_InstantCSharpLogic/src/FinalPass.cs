/*
 * Rewrites a block of C# source text one line at a time and returns the rebuilt text. _g2 walks
 * the input lines and sends comment lines through comment formatting. It pulls top-level #define
 * and #undef lines out so they can be written at the top, and passes every other code line through
 * a set chain of text rewrites, mostly the private helpers below, which each edit the line by ref.
 * Lines are joined with CRLF into one builder, and any split-off trailing comment is added back
 * after its line. After the loop, collected directives, an optional file header and, in the free
 * edition, a notice are put in front.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static class FinalPass
{

	/// <summary>
	/// Read only by QualifyStrings, which rewrites comparisons for each operator in this list in
	/// turn.
	/// </summary>
	private static readonly IReadOnlyList<string> ComparisonOperators = new[] {"<=", ">=", "<", ">"}; // Longest must come before shortest when there are two similar.

	/// <summary>
	/// Returns the rebuilt text, or an empty string if AppCore._g43 becomes true during the work.
	/// isNotEntireSolution, when true, turns off the free-edition line limit.
	/// </summary>
	public static string _g2(string originalValue, out int commentLength, string relativeFilePathAndName, bool isNotEntireSolution = false)
	{
		int startTickCount = Environment.TickCount;

		StringBuilder newValue = new StringBuilder(originalValue.Length);

		// Becomes true at the first header-starting comment line or at the first code line; after
		// that commentLength is never changed again.
		bool startOfFileHeader = false;

		// Conditions taken from each #if and #elif line, in order, checked whenever a later
		// #define or #undef is seen.
		List<string> definesList = new List<string>();
		// Top-level #define and #undef lines, trimmed at the start and kept once each, to be
		// written before the body.
		List<string> replacedDefinesList = new List<string>();
		// Count of open #if blocks; #endif lowers it but never below zero, and directives are only
		// moved while it is zero.
		int ifDefinedBlocksDepth = 0;

		// Assigned before any early return; it stays 0 when no header point is found or when that
		// point is the first output line.
		commentLength = 0;

		// Each entry of this list is handled as one line; some helpers also get the list and the
		// current index so they can look at nearby lines.
		List<string> inputLineList = _g1575._g1590(originalValue);

		int codeLineCount = 0;
		bool trackingEnabled = Copyright_LorriVik_g721._g732;

		// Starts at -1 and is raised at the top of each pass, so a continue anywhere still moves
		// on to the next line.
		int lastIndex = -1;
		while (lastIndex < inputLineList.Count - 1)
		{
			// Checked before each line; once set, all work so far is dropped and an empty string
			// is returned.
			if (AppCore._g43)
				return "";

			lastIndex++;
			int index = lastIndex;
			string lineNonTrimmed = inputLineList[lastIndex];

			// A line whose whole text is exactly "ignore" is left out of the output.
			if (lineNonTrimmed == "ignore")
				continue;

			if (trackingEnabled)
				Copyright_LorriVik_g721.Copyright_LorriVik_g736(lineNonTrimmed, "FinalPass.Execute", relativeFilePathAndName, false);

			Copyright_LorriVik_g886._g900();

			// Receives the trailing comment split off a code line; it is appended again after that
			// line at the end of this pass.
			string comment = "";
			try
			{
				bool wasCommentLine = false;
				ReadOnlySpan<char> trimmedLine = lineNonTrimmed.AsSpan().Trim();
				// Lines shorter than two characters after trimming skip comment handling and all
				// code rewrites, but still pass through the common tail below and are written out.
				if (trimmedLine.Length >= 2)
				{
					_g5._g7 = lineNonTrimmed;

					// The '/' test is a cheap filter before the fuller check against the _g318
					// marker, the same marker later put in front of re-appended comments.
					if (lineNonTrimmed.IndexOf('/') > -1 && _g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, Copyright_LorriVik_g316._g318, true, true)) // A line that is a comment.
					{
						if (!startOfFileHeader && Copyright_LorriVik_g886._g898(lineNonTrimmed, inputLineList, lastIndex))
						{
							// When nothing has been written yet the header starts at offset 0;
							// otherwise two is added for the CRLF that will precede this line.
							if (newValue.Length == 0)
								commentLength = 0;
							else
								commentLength = newValue.Length + "\r\n".Length;

							startOfFileHeader = true;
						}

						// Comment lines skip the code rewrites and are formatted in the common
						// tail instead.
						wasCommentLine = true;
					}
					else
					{
						if (!isNotEntireSolution && _g5.IsFreeEdition)
						{
							// Only code lines are counted, and only in the free edition when the
							// whole solution is converted; at the limit a notice is appended and
							// the loop ends, but the collected output is still assembled and
							// returned.
							if (AppCore.ExceedsLineLimit(codeLineCount = codeLineCount + 1))
							{
								AppCore.AppendLineLimitNotice(newValue);
								break;
							}
						}

						_g5._g8 = lineNonTrimmed;

						// Preprocessor lines get none of the code rewrites that follow.
						if (lineNonTrimmed.IndexOf('#') > -1 && _g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, '#', true))
						{
							bool isDefine = _g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#define ", true, true);
							bool isUndef = !isDefine && _g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#undef ", true, true);

							if (isDefine || isUndef)
							{
								// Example: "#define TRACE" at depth 0 with no earlier #if or #elif
								// condition matching TRACE is dropped here and written at the top
								// of the output; the same line inside an #if block stays where it
								// is.
								if (ifDefinedBlocksDepth == 0) // C# defines or undefines in an If Defined code block are left in place.
								{
									bool defineOccursBeforeTheDefine = false;

									string defineName;
									if (isDefine)
										defineName = TextParsing.SafeSubstring(lineNonTrimmed.TrimStart(), "#define ".Length);
									else
										defineName = TextParsing.SafeSubstring(lineNonTrimmed.TrimStart(), "#undef ".Length);

									foreach (string define in definesList)
									{
										if (_g1575._g1617(define, defineName, 0, true) > -1)
										{
											defineOccursBeforeTheDefine = true;
											break;
										}
									}

									// A name already used by an earlier condition keeps the
									// directive in place, and _g908 is called with the matching
									// _g367 value.
									if (defineOccursBeforeTheDefine)
									{
										Copyright_LorriVik_g886._g908(_g367.TestForThisDefineOccursBeforeTheDefine);
									}
									else
									{
										// Duplicates are compared on the start-trimmed text, so
										// the same directive is written only once.
										if (!replacedDefinesList.Contains(lineNonTrimmed.TrimStart()))
											replacedDefinesList.Add(lineNonTrimmed.TrimStart());

										continue; // These are moved to the top of the file.
									}
								}
							}
							else if ((_g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#if ", true, true)) || (_g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#elif ", true, true)))
							{
								// Example: "#if DEBUG" stores "DEBUG", while "#elif A && B" stores
								// the whole "A && B"; only #if raises the depth, since #elif stays
								// in the same block.
								int indexOfSpace = lineNonTrimmed.TrimStart().IndexOf(' ');
								string defineName = lineNonTrimmed.TrimStart().Substring(indexOfSpace + 1).Trim();
								definesList.Add(defineName);

								if ((_g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#if ", true, true)))
									ifDefinedBlocksDepth++;
							}
							else if ((_g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, "#endif", true, true)) && ifDefinedBlocksDepth > 0)
								ifDefinedBlocksDepth--;
						}
						else
						{
							// Change the DorbevoTempNullPropagationOperator back to "?" if it occurs right after an "== null" test on the same variable:
							int operatorIndex = lineNonTrimmed.Length;
							// Searches backward from the end of the line, so rewriting a later
							// occurrence does not shift earlier ones. Example: the marker followed
							// by "(x == null, a, x.Length)" is replaced, from the marker through
							// the closing parenthesis, by "x?.Length".
							while ((operatorIndex = _g1575._g1620(lineNonTrimmed, "DorbevoTempNullPropagationOperator", operatorIndex - 1, true)) > -1)
							{
								if (_g1575._g1630(lineNonTrimmed, operatorIndex + "DorbevoTempNullPropagationOperator".Length) == '(')
								{
									int openParenthesesIndex = lineNonTrimmed.IndexOf('(', operatorIndex);
									int closeParenthesesIndex = _g290._g295(lineNonTrimmed, openParenthesesIndex);
									if (closeParenthesesIndex > -1)
									{
										string parenthesesCleanText = _g290._g292(lineNonTrimmed, openParenthesesIndex, closeParenthesesIndex);

										if (parenthesesCleanText.Length > 0)
										{
											List<string> parenthesesCleanParts = _g1575.Copyright_LorriVik_g1611(parenthesesCleanText, ',', false);

											// Only the three-part form is handled: the first part
											// must end with "== null" and the third must begin
											// with the tested name.
											if (parenthesesCleanParts.Count == 3)
											{
												string nullPart = parenthesesCleanParts[0].Trim();

												const string isNullTestString = "== null";

												if (_g558._g567(nullPart, isNullTestString))
												{
													string nullVariable = nullPart.Substring(0, nullPart.Length - isNullTestString.Length).TrimEnd();

													string firstPartAfterSquareBracket = parenthesesCleanParts[2].Trim();

													if (_g558._g565(firstPartAfterSquareBracket, nullVariable))
													{
														string restOfCode = firstPartAfterSquareBracket.Substring(nullVariable.Length);
														string fixedCode = nullVariable + '?' + restOfCode;
														lineNonTrimmed = _g558._g563(lineNonTrimmed, operatorIndex, 1 + closeParenthesesIndex - operatorIndex, fixedCode);
													}
													else
													{
														// When the third part begins with the name in
														// parentheses, as "(x).Length", the result is
														// "(x)?.Length".
														var nullVariableCast = "(" + nullVariable + ")";
														if (_g558._g565(firstPartAfterSquareBracket, nullVariableCast))
														{
															string restOfCode = firstPartAfterSquareBracket.Substring(nullVariableCast.Length);
															string fixedCode = nullVariableCast + '?' + restOfCode;
															lineNonTrimmed = _g558._g563(lineNonTrimmed, operatorIndex, 1 + closeParenthesesIndex - operatorIndex, fixedCode);
														}
													}
												}
											}
										}
									}
								}
							}

							// A code line reached before any header comment also fixes the header
							// point.
							if (!startOfFileHeader)
							{
								if (newValue.Length == 0)
									commentLength = 0;
								else
									commentLength = newValue.Length + "\r\n".Length;

								startOfFileHeader = true;
							}

							// After this call, comment holds any trailing comment taken off the
							// line, or is empty.
							Copyright_LorriVik_g316._g325(ref lineNonTrimmed, out comment);

							if (comment.Length > 0)
							{
								// Only lines that carried a trailing comment go through this step
								// and the check below.
								_g2139.ResolveAndRemoveDesignerCodeAreas(lineNonTrimmed, newValue, ref comment);

								// Delete the Dim lines if they only are here to create variables that will later be declared inline:
								if (lineNonTrimmed.Trim() == "oninit_token;")
									continue;
							}

							// With _g2585 set, the collection helper class name followed by '<'
							// becomes Collection<, and any remaining use registers the Collection
							// helper; otherwise only the fully qualified
							// Microsoft.VisualBasic.Collection< form is shortened.
							if (Options.Copyright_LorriVik_g2561._g2585)
							{
								if (lineNonTrimmed.IndexOf('<') > -1 && _g1575._g1617(lineNonTrimmed, HelperClasses.VBCollectionClassName + "<", 0, true) > -1)
									lineNonTrimmed = _g1575._g1610(lineNonTrimmed, HelperClasses.VBCollectionClassName + "<", "Collection<", true, true);

								if (_g1575._g1617(lineNonTrimmed, HelperClasses.VBCollectionClassName, 0, true) > -1)
									HelperClassRegistry.Copyright_LorriVik_g2186(_g2173.Collection);
							}
							else if (lineNonTrimmed.IndexOf('<') > -1)
							{
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "Microsoft.VisualBasic.Collection<", "Collection<", true, true);
							}

							// When this returns true, the current line is not written here.
							if (WorkingHelpers.ConvertForStatement(lineNonTrimmed, inputLineList, ref index, comment)) // The line was part of a For statement that has been converted or is going to be deleted entirely.
								continue;

							ConstructorCalls.QualifyBaseClassParentCalls(ref lineNonTrimmed, inputLineList, lastIndex);

							// Only lines containing "=>" get "Async" replaced by "async".
							if (_g558._g569(lineNonTrimmed, "=>") > -1)
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "Async", "async", false, true);

							MiscSmallFixes.IsNullOrEmpty(ref lineNonTrimmed);

							ParenthesizeNegativeNumberToString(ref lineNonTrimmed);

							if (lineNonTrimmed.IndexOf('(') > -1)
								ValueTypeSettingOnNullComparison.CheckForNullableValueTypeSettingNulls(ref lineNonTrimmed);

							Events.SetEventCorrect(ref lineNonTrimmed);

							QualifyStrings(ref lineNonTrimmed);

							// A line turned into a commented-out Finalize call skips the rest of
							// this chain.
							if (!BaseClassFinalize(ref lineNonTrimmed))
							{
								ChangeToCharArrayCall(ref lineNonTrimmed);

								AddressOfCleanUp(ref lineNonTrimmed);

								// See if this is the MsgBoxResult prepended by namespace:
								if (lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.Length > "Microsoft.VisualBasic.MsgBoxResult".Length)
								{
									if (_g3174.UseWindowsFormsMsgBox)
										lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "Microsoft.VisualBasic.MsgBoxResult", "DialogResult", true, false);
									else if (_g3174.UseWpfMsgBox)
										lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "Microsoft.VisualBasic.MsgBoxResult", "System.Windows.MessageBoxResult", true, false);
								}

								EventAccessors.ChangeEventAccessorMethodNames(ref lineNonTrimmed);
								WorkingHelpers.ConvertLibraryCalls(ref lineNonTrimmed);

								// An empty case label right before a closing brace gets an empty statement:
								if (lineNonTrimmed.EndsWith(':'))
								{
									// Looks for an index in the list starting at the next line; a
									// '}' there means the label would be empty, and " ;" supplies
									// a statement.
									int endBraceIndex = _g1208._g1262(inputLineList, lastIndex + 1);
									if (endBraceIndex > -1)
									{
										if (_g1575.Copyright_LorriVik_g1591(inputLineList[endBraceIndex], 0, '}', true))
											lineNonTrimmed += " ;";
									}
								}

								DoubleCastCleanUp(ref lineNonTrimmed);

								NewCastIsAlsoDefaultConstructorCalls.FinalPass(ref lineNonTrimmed);

								Options.Usings.FixLine(ref lineNonTrimmed);

								Options.Output.RestoreVerbatimStringPrefix(ref lineNonTrimmed, inputLineList, lastIndex);

								// Each string literal not followed by c or C that holds an escaped
								// backslash or a doubled quote gets an @ prefix, with each double
								// backslash made single. Example: "C:\\temp" becomes @"C:\temp".
								if (Options.Copyright_LorriVik_g2561.UseVerbatimStringsInsteadOfEscapedCharacters)
								{
									int searchIndex = -1;
									while ((searchIndex = _g1575._g1614(lineNonTrimmed, '"', searchIndex + 1)) > -1)
									{
										if (AppCore._g43)
											return "";

										int endOfStringLiteralQuoteMarkIndex = _g1575.Copyright_LorriVik_g1606(lineNonTrimmed, searchIndex);
										// Without a closing quote the rest of the line is left
										// alone.
										if (endOfStringLiteralQuoteMarkIndex <= -1)
											break;

										if (endOfStringLiteralQuoteMarkIndex >= lineNonTrimmed.Length - 1 || (lineNonTrimmed[endOfStringLiteralQuoteMarkIndex + 1] != 'c' && lineNonTrimmed[endOfStringLiteralQuoteMarkIndex + 1] != 'C')) // String Literals followed by 'c' or 'C' are character literals, not strings.
										{
											bool wasInsideMultilineString = MultilineStrings.IsInsideMultilineString(lineNonTrimmed, searchIndex);
											// Scanning stops at the first literal that opens
											// inside a multiline string.
											if (wasInsideMultilineString)
												break;

											bool hadDoubleBackslash = false;

											string betweenTheQuotesString = lineNonTrimmed.Substring(searchIndex + 1, endOfStringLiteralQuoteMarkIndex - searchIndex - 1);

											// Escaped backslashes and doubled quotes mean the string literal was originally a Verbatim String Literal:
											if (_g558._g569(betweenTheQuotesString, @"\\") > -1)
											{
												hadDoubleBackslash = true;
												betweenTheQuotesString = betweenTheQuotesString.Replace(@"\\", @"\");
											}

											if (_g558._g569(betweenTheQuotesString, "\"\"") > -1)
											{
												hadDoubleBackslash = true; // To force adding of '@'.
											}

											if (hadDoubleBackslash)
											{
												// When the literal ends the line, the rewritten text
												// is complete and scanning stops.
												if (endOfStringLiteralQuoteMarkIndex == lineNonTrimmed.Length - 1)
												{
													lineNonTrimmed = lineNonTrimmed.Substring(0, searchIndex) + '@' + '"' + betweenTheQuotesString + '"';
													break;
												}

												// Like this so that the endOfStringLiteralQuoteMarkIndex is unchanged by the replace and can therefore use it below:
												string updatedFirstPart = lineNonTrimmed.Substring(0, searchIndex) + '@' + '"' + betweenTheQuotesString + '"';
												lineNonTrimmed = updatedFirstPart + lineNonTrimmed.Substring(endOfStringLiteralQuoteMarkIndex + 1);

												// Points at the new closing quote, so the next
												// search starts just after this literal.
												searchIndex = updatedFirstPart.Length - 1; // Will be incremented in the while.
											}
										}
									}
								}

								_g962.ConvertDecimalSuffixes(ref lineNonTrimmed);
								QuoteMarkCleanUp(ref lineNonTrimmed);
								DoublePossibleEmbeddedQuoteMarks(ref lineNonTrimmed);

								ReferenceEqualityComparisons.FinalPass(ref lineNonTrimmed);

								if (Options.Copyright_LorriVik_g2561._g2734)
									NullableValueHandling(ref lineNonTrimmed);

								// Fully qualified System type names become C# keywords, each
								// called with the same flags.
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Int32", "int", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Int64", "long", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Int16", "short", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Boolean", "bool", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Double", "double", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Single", "float", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.String", "string", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Byte", "byte", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.SByte", "sbyte", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Decimal", "decimal", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Char", "char", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.Object", "object", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.UInt32", "uint", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.UInt64", "ulong", true, true);
								lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "System.UInt16", "ushort", true, true);
							}
						}
					}
				}

				// Applied to every line that gets this far, including comment lines and short
				// lines.
				MultlineCodeHandling(ref lineNonTrimmed);

				// The global-scope marker prefix becomes global::; the length test skips lines too
				// short to hold it.
				if (lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.Length > "DorbevoGlobalScope".Length)
					lineNonTrimmed = _g1575._g1610(lineNonTrimmed, "DorbevoGlobalScope.", "global::", true, true);

				if (wasCommentLine)
					lineNonTrimmed = Options.Usings.FormatComment(lineNonTrimmed);

				// Gets the output built so far, before the current line is added.
				Copyright_LorriVik_g886.Copyright_LorriVik_g901(newValue);

				if (!wasCommentLine)
					Options.Usings.CheckToSeeIfANeededUsingStaticWasRemovedBecauseOfAFoundSourceFile(ref lineNonTrimmed, inputLineList, lastIndex, false);

				if (wasCommentLine)
					XmlComments.ThreeSlashesStartOrEnd(ref lineNonTrimmed, ref comment);

				lineNonTrimmed = _g1575._g1639(lineNonTrimmed);

				if (!wasCommentLine && Options.Usings.CheckListEnabled)
					Options.Usings.CheckList(lineNonTrimmed, inputLineList, lastIndex);

				// Code lines not starting with '#' get namespace updates; if lines were removed
				// from the list the current line is not written, and lastIndex may have been moved
				// by the call.
				if (!wasCommentLine && !_g1575.Copyright_LorriVik_g1591(lineNonTrimmed, 0, '#', true))
				{
					NamespaceReferenceFixes.Apply(ref lineNonTrimmed);

					Options.Usings.UpdateStandardCSharpNamespaceReferences(ref lineNonTrimmed, inputLineList, ref lastIndex, out bool linesRemoved);
					if (linesRemoved)
						continue; // Some lines may have been deleted.
				}

				// Lines are joined with CRLF and no separator comes before the first, which
				// matches the header offset arithmetic above.
				if (newValue.Length == 0)
				{
					newValue.Append(lineNonTrimmed);
				}
				else
				{
					newValue.Append("\r\n" + lineNonTrimmed);
				}

				// The split-off comment goes back after one space, prefixed with the _g318 marker
				// and formatted.
				if (comment.Length > 0)
				{
					newValue.Append(" " + Options.Usings.FormatComment(Copyright_LorriVik_g316._g318 + comment));
				}
			}
			catch
			{
				Copyright_LorriVik_g886._g917(newValue, false, null);
			}
		}

		// Removes the temporary flag prefix text everywhere in the output at once.
		newValue.Replace("DorbevoTempFlag_", "");

		string finalValue = "";
		// Example: collected "#define A" and "#undef B" become "#define A\r\n#undef B\r\n\r\n"
		// ahead of the body, with a blank line between.
		if (replacedDefinesList.Count > 0)
		{
			foreach (string define in replacedDefinesList)
			{
				finalValue += define + "\r\n";
			}
			finalValue += "\r\n";
		}

		finalValue += newValue.ToString();
		// A final CRLF is added unless _g5._g14 is set or the text already ends with one.
		if (!_g5._g14 && !_g558._g567(finalValue, "\r\n"))
			finalValue += "\r\n";

		XmlLiteralConverter.ReturnContentsOfCDATASections(ref finalValue);

		// Clears the line text that is set at the start of each line's processing.
		_g5._g7 = "";

		if (trackingEnabled)
			Copyright_LorriVik_g721._g735(relativeFilePathAndName, Environment.TickCount - startTickCount, "FP");

		// Header text is only added when a file path is given; in the free edition the notice then
		// lands in front of it.
		if (relativeFilePathAndName.Length > 0 && Options.SharedOptions.FileHeaderText.Length > 0)
			finalValue = Options.SharedOptions.FileHeaderText + finalValue;

		if (_g5.IsFreeEdition && !_g5._g14)
			return AppCore.FreeEditionNotice + finalValue;

		return finalValue;
	}

	#region -------------------------------------------------------------------------- Statics ------------------------------------------------------------------

	// A negative number literal before .ToString() is put in parentheses:
	private static void ParenthesizeNegativeNumberToString(ref string lineNonTrimmed)
	{
		// The three character tests skip the search on lines that cannot hold the pattern.
		if (lineNonTrimmed.IndexOf('-') > -1 && lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.IndexOf('(') > -1)
		{
			int index = -1;
			while ((index = _g1575._g1614(lineNonTrimmed, ".ToString()", index + 1, true)) > -1)
			{
				if (AppCore._g43)
					return;

				bool digitSeen = false;
				// Walks back over digits from just before ".ToString()"; a '-' reached after at
				// least one digit gets wrapped. Example: "s = -12.ToString();" becomes "s =
				// (-12).ToString();". The walk stops at position 1, so a leading '-' at position 0
				// is not wrapped, and a number with a decimal point is not matched.
				for (int charIndex = index - 1; charIndex > 0; charIndex--)
				{
					if (digitSeen && lineNonTrimmed[charIndex] == '-')
					{
						lineNonTrimmed = lineNonTrimmed.Insert(index, ")");
						lineNonTrimmed = lineNonTrimmed.Insert(charIndex, "(");
						// Two characters were inserted at or before index, so this puts it back on
						// ".ToString()" and the next search starts after it.
						index += 2;
						break;
					}

					if (!char.IsDigit(lineNonTrimmed[charIndex]))
						break;

					digitSeen = true;
				}
			}
		}
	}

	/// <summary>
	/// When a ToCharArray() result is indexed and compared with a one-character string literal, the
	/// literal gets a c suffix. Example: s.ToCharArray()[0] == "a" becomes s.ToCharArray()[0] ==
	/// "a"c, a form QuoteMarkCleanUp looks for later in the chain.
	/// </summary>
	private static void ChangeToCharArrayCall(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('(') == - 1 || lineNonTrimmed.IndexOf('.') == - 1)
			return;

		int index = -1;
		while ((index = _g1575._g1614(lineNonTrimmed, ".ToCharArray(", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;

			int parentStart = lineNonTrimmed.IndexOf('(', index);
			int closingParenthesesIndex = _g290._g295(lineNonTrimmed, parentStart);

			if (closingParenthesesIndex != -1 && lineNonTrimmed.Length > closingParenthesesIndex + 1 && lineNonTrimmed[closingParenthesesIndex + 1] == '[')
			{
				int closingSquareBracketIndex = _g290._g295(lineNonTrimmed, closingParenthesesIndex + 1);
				if (lineNonTrimmed.Length > closingSquareBracketIndex + 1 && _g558._g565(_g558._g562(lineNonTrimmed.Substring(closingSquareBracketIndex + 1)), "==\"")) // The indexed character is compared with a string literal.
				{
					int quoteMarkIndex = lineNonTrimmed.IndexOf('"', closingSquareBracketIndex);
					// A quote at two past the opening one means exactly one character lies between
					// them; an existing c is not added twice.
					if (lineNonTrimmed[quoteMarkIndex + 2] == '"' && quoteMarkIndex + 3 < lineNonTrimmed.Length && lineNonTrimmed[quoteMarkIndex + 3] != 'c')
					{
						lineNonTrimmed = lineNonTrimmed.Insert(quoteMarkIndex + 3, "c");
					}
				}
			}
		}
	}

	/// <summary>
	/// Turns a comparison with a string literal, such as a &gt; "m", into a.CompareTo("m") &gt; 0,
	/// with the operands taken from _g1272 and _g1273.
	/// </summary>
	private static void QualifyStrings(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		// Only lines holding a quote mark and an angle bracket can contain such a comparison.
		if (lineNonTrimmed.IndexOf('>') == -1 && lineNonTrimmed.IndexOf('<') == -1)
			return;

		foreach (string comparisonOperator in ComparisonOperators)
		{
			// Adding the space first lets every case be found with one pattern: operator, space,
			// quote.
			lineNonTrimmed = _g1575._g1608(lineNonTrimmed, comparisonOperator + '"', comparisonOperator + ' ' + '"', true, true); // Check these in case there is no space before the '"'

			int searchIndex = -1;
			// The test is > 0, so a match at position 0 is not rewritten.
			while ((searchIndex = _g1575._g1614(lineNonTrimmed, comparisonOperator + ' ' + '"', searchIndex + 1, true)) > 0)
			{
				if (AppCore._g43)
					return;

				char previousCharNonWhiteSpace = _g1575._g1632(lineNonTrimmed, searchIndex - 1);
				// Skips the '>' of "=>" and operators that directly follow a string literal.
				if (previousCharNonWhiteSpace == '=' && comparisonOperator == ">") // This is "=>".
					continue;

				if (previousCharNonWhiteSpace == '"')
					continue;

				string textOnRightHand = _g1208._g1273(lineNonTrimmed, searchIndex + comparisonOperator.Length - 1, ElvaLin_g1206.None);
				int rightHandEndIndex = _g558._g569(lineNonTrimmed, textOnRightHand, searchIndex) + textOnRightHand.Length;

				string textOnLefttHand = _g1208._g1272(lineNonTrimmed, searchIndex, ElvaLin_g1206.None).Trim();
				int leftHandStartIndex = _g558._g574(lineNonTrimmed, textOnLefttHand, searchIndex);

				lineNonTrimmed = _g558._g563(lineNonTrimmed, leftHandStartIndex, rightHandEndIndex - leftHandStartIndex, textOnLefttHand + ".CompareTo(" + textOnRightHand + ") " + comparisonOperator + " 0");

			} // while (searchIndex > 0)
		} // foreach
	}

	// Method names passed with AddressOf become delegates:
	private static void AddressOfCleanUp(ref string lineNonTrimmed)
	{
		if (_g1575._g1614(lineNonTrimmed, _g1687._g1689, 0, true) > -1)
		{
			if (lineNonTrimmed.IndexOf('(') > -1)
			{
				// Only in MenuItem constructions is each marker and the name after it wrapped as
				// new System.EventHandler(name); the replaced length counts the marker, one
				// separating character and the name. Other lines just lose the marker and the
				// space after it.
				if (_g1575._g1614(lineNonTrimmed, "new MenuItem(", 0, false) > -1 || _g1575._g1614(lineNonTrimmed, "new System.Windows.Forms.MenuItem(", 0, false) > -1)
				{
					int index = -1;
					while (lineNonTrimmed.Length > index + 1 && (index = _g1575._g1617(lineNonTrimmed, _g1687._g1689, index + 1, true)) > -1)
					{
						if (AppCore._g43)
							return;

						string methodName = _g798._g807(lineNonTrimmed, index + _g1687._g1689.Length);
						lineNonTrimmed = _g558._g563(lineNonTrimmed, index, _g1687._g1689.Length + 1 + methodName.Length, "new System.EventHandler(" + methodName + ")");
					}
					return;
				}
			}

			lineNonTrimmed = _g1575._g1608(lineNonTrimmed, _g1687._g1689 + " ", "", true, true);
		}
	}

	/// <summary>
	/// Collapses self-assignments: "x = x &amp; y;" becomes "x &amp;= y;" (the same for |), and
	/// with SelfAssignmentPostfix set, "i = i + 1;" and "i += 1;" become "i++;" (the same for -).
	/// The text before the '=' found by _g1614 is the target, which the right side must begin with.
	/// </summary>
	private static void DoubleCastCleanUp(ref string lineNonTrimmed)
	{
		int equalsIndex = _g1575._g1614(lineNonTrimmed, '=', 0);
		if (equalsIndex == -1)
			return;

		if (lineNonTrimmed.IndexOf('&') > -1 || lineNonTrimmed.IndexOf('|') > -1)
		{
			string firstHalf = lineNonTrimmed.Substring(0, equalsIndex).Trim();
			string secondHalfOriginal = lineNonTrimmed.Substring(equalsIndex + 1).Trim();

			if (_g558._g565(secondHalfOriginal, firstHalf))
			{
				char potentialMathOperator = _g1575._g1630(secondHalfOriginal, firstHalf.Length);
				if (potentialMathOperator == '&' || potentialMathOperator == '|')
				{
					int mathOperatorIndex = secondHalfOriginal.IndexOf(potentialMathOperator, firstHalf.Length);
					// A doubled operator such as && or || is left unchanged, as is an operator at
					// the very end.
					if (mathOperatorIndex + 1 < secondHalfOriginal.Length && _g1575._g1630(secondHalfOriginal, mathOperatorIndex + 1) != potentialMathOperator) // Ignore ones that are the result of other fixes.
					{
						string secondPart = secondHalfOriginal.Substring(mathOperatorIndex + 1).TrimStart();

						lineNonTrimmed = _g1575.Copyright_LorriVik_g1586(lineNonTrimmed) + firstHalf + ' ' + potentialMathOperator + '=' + ' ' + secondPart;
						return;
					}
				}
			}
		}

		if (Options.Copyright_LorriVik_g2561.SelfAssignmentPostfix && lineNonTrimmed.IndexOf('1') > -1)
		{
			if (lineNonTrimmed.IndexOf('+') > -1 || lineNonTrimmed.IndexOf('-') > -1)
			{
				// Closes the gap in "1 ;" so the "1;" tests below can match.
				lineNonTrimmed = _g1575._g1608(lineNonTrimmed, "1 ;", "1;", false, true);

				string firstHalf = lineNonTrimmed.Substring(0, equalsIndex).Trim();
				string secondHalfOriginal = lineNonTrimmed.Substring(equalsIndex + 1).Trim();

				if (_g558._g565(secondHalfOriginal, firstHalf))
				{
					char mathOperator = _g1575._g1630(secondHalfOriginal, firstHalf.Length);
					if (mathOperator == '+' || mathOperator == '-')
					{
						int secondOperatorLoc = _g1575._g1614(secondHalfOriginal, mathOperator, firstHalf.Length);
						if (secondOperatorLoc > -1)
						{
							if (secondHalfOriginal.Substring(secondOperatorLoc + 1).Trim() == "1;")
							{
								lineNonTrimmed = _g1575.Copyright_LorriVik_g1586(lineNonTrimmed) + firstHalf + mathOperator + mathOperator + ';';
							}
							// Once a second operator is found on a self-assigned line, the += 1
							// forms below are not tried, whether or not the line changed.
							return;
						}
					}
				}

				// The line's end, after _g558._g562, is checked against "+=1;" and "-=1;"; the
				// text before the operator is kept and "++;" or "--;" is added.
				if (_g558._g567(lineNonTrimmed, "1;"))
				{
					if (_g1575._g1592(_g558._g562(lineNonTrimmed), _g558._g562(lineNonTrimmed).Length - 1, "+=1;",  false, true))
					{
						int operatorIndex = _g1575._g1619(lineNonTrimmed, "+=", -1, true);

						lineNonTrimmed = lineNonTrimmed.Substring(0, operatorIndex).TrimEnd() + "++;";
					}
					else if (_g1575._g1592(_g558._g562(lineNonTrimmed), _g558._g562(lineNonTrimmed).Length - 1, "-=1;",  false, true))
					{
						int operatorIndex = _g1575._g1619(lineNonTrimmed, "-=", -1, true);
						lineNonTrimmed = lineNonTrimmed.Substring(0, operatorIndex).TrimEnd() + "--;";
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns true when the whole line is a Finalize call in one of four forms, with or without
	/// base. and (); that line then gets the _g318 comment marker after its leading text, and _g908
	/// is called with the BaseClassFinalize value.
	/// </summary>
	private static bool BaseClassFinalize(ref string lineNonTrimmed)
	{
		// Calls to Finalize are commented out:
		if (_g558._g570(lineNonTrimmed, "Finalize") > -1)
		{
			string lineNoSpaces = lineNonTrimmed.Trim();
			if (_g558.EqualsIgnoringWhiteSpace(lineNoSpaces, "base.Finalize;") || _g558.EqualsIgnoringWhiteSpace(lineNoSpaces, "Finalize;") || _g558.EqualsIgnoringWhiteSpace(lineNoSpaces, "base.Finalize();") || _g558.EqualsIgnoringWhiteSpace(lineNoSpaces, "Finalize();"))
			{
				Copyright_LorriVik_g886._g908(_g367.BaseClassFinalize);
				lineNonTrimmed = _g1575.Copyright_LorriVik_g1586(lineNonTrimmed) + Copyright_LorriVik_g316._g318 + lineNoSpaces;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Each Nullable&lt;T&gt; becomes T?; for example, "Nullable&lt;int&gt; x;" becomes "int? x;",
	/// with the type taken as the text _g292 returns for the span between the angle brackets.
	/// </summary>
	private static void NullableValueHandling(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('<') == - 1)
			return;

		int index = -1;
		while ((index = _g1575._g1614(lineNonTrimmed, "Nullable<", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;

			int typeOpenBracketIndex = lineNonTrimmed.IndexOf('<', index);
			int typeCloseBracketIndex = _g290._g313(lineNonTrimmed, typeOpenBracketIndex);
			if (typeCloseBracketIndex > -1)
			{
				string parenthesesCleanText = _g290._g292(lineNonTrimmed, typeOpenBracketIndex, typeCloseBracketIndex);

				if (parenthesesCleanText.Length > 0)
				{
					lineNonTrimmed = _g558._g563(lineNonTrimmed, index, 1 + typeCloseBracketIndex - index, parenthesesCleanText + '?');
				}
			}
		}
	}

	/// <summary>
	/// Scans backward for pairs of quote marks, so a replacement never shifts text that is still to
	/// be scanned. A pair between single quotes, as '""', becomes '\"'; when verbatim strings are
	/// off, pairs for which _g1622 is true also become \". Only positions above 0 are handled.
	/// </summary>
	private static void DoublePossibleEmbeddedQuoteMarks(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		int searchIndex = lineNonTrimmed.Length - 1;
		while ((searchIndex = _g558._g574(lineNonTrimmed, "\"\"", searchIndex)) > 0)
		{
			if (AppCore._g43)
				return;

			if ((searchIndex + 2 < lineNonTrimmed.Length && lineNonTrimmed[searchIndex - 1] == '\'' && lineNonTrimmed[searchIndex + 2] == '\'') || (!Options.Copyright_LorriVik_g2561.UseVerbatimStringsInsteadOfEscapedCharacters && _g1575._g1622(lineNonTrimmed, searchIndex)))
			{
				lineNonTrimmed = _g558._g563(lineNonTrimmed, searchIndex, 2, @"\" + '"');
			}
		}
	}

	/// <summary>
	/// Each literal quoted with " or ' and followed by c becomes a character literal, matched in a
	/// copy where " reads as '. Example: with the opening quote at 10 and the closing at 12 in
	/// "a"c, the length is 2 + 12 - 10 = 4, the content is the character at 11, and all four become
	/// 'a'. A lone ' as content becomes \'.
	/// </summary>
	private static void QuoteMarkCleanUp(ref string lineNonTrimmed)
	{
		int index = -1;
		while ((index = _g1575.Copyright_LorriVik_g1616(lineNonTrimmed.Replace('"', '\''), "'c", index + 1, false)) > -1)
		{
			if (AppCore._g43)
				return;

			if (!_g1575._g1622(lineNonTrimmed, index + 1))
			{
				int firstQuoeMarkIndex = _g1575._g1607(lineNonTrimmed, index);
				if (firstQuoeMarkIndex > -1)
				{
					int fixedCharacterLiteralLength = 2 + index - firstQuoeMarkIndex;
					string fixedCharacterLiteral = lineNonTrimmed.Substring(firstQuoeMarkIndex + 1, fixedCharacterLiteralLength - 3);
					if (fixedCharacterLiteral == "'")
					{
						fixedCharacterLiteral = @"\'";
					}

					lineNonTrimmed = _g558._g563(lineNonTrimmed, firstQuoeMarkIndex, fixedCharacterLiteralLength, "'" + fixedCharacterLiteral + "'");
				}
			}
		}

		// Character literals concatenated with strings become string literals:
		int index_2 = -1;
		// A character literal next to string concatenation, as "ab" + 'c', has both single quotes
		// replaced so it reads "ab" + "c". Escaped literals such as '\n' are one character longer;
		// the method returns at the first single quote that opens a literal of neither length.
		int characterLiteralIndex;
		while ((index_2 = _g1575._g1614(lineNonTrimmed, '\'', index_2 + 1)) > -1)
		{
			if (AppCore._g43)
				return;

			if (index_2 + 2 < lineNonTrimmed.Length && lineNonTrimmed[index_2 + 2] == '\'')
			{
				characterLiteralIndex = index_2 + 2;
			}
			else if (index_2 + 3 < lineNonTrimmed.Length && lineNonTrimmed[index_2 + 3] == '\'' && lineNonTrimmed[index_2 + 1] == '\\')
			{
				characterLiteralIndex = index_2 + 3;
			}
			else
			{
				characterLiteralIndex = -1;
			}

			if (characterLiteralIndex > -1)
			{
				if (_g558._g567(_g558._g562(lineNonTrimmed.Substring(0, index_2)), "\"+") || _g558._g565(_g558._g562(lineNonTrimmed.Substring(characterLiteralIndex + 1)), "+\""))
				{
					lineNonTrimmed = _g558._g563(lineNonTrimmed, index_2, 1, "\"");
					lineNonTrimmed = _g558._g563(lineNonTrimmed, characterLiteralIndex, 1, "\"");
				}

				// Jumps to the closing quote so the next search starts after this literal.
				index_2 = characterLiteralIndex;
			}
			else
			{
				return;
			}
		}
	}

	/// <summary>
	/// Replaces each span from a quote plus the open marker to the quote after the close marker
	/// with one string literal, turning line-join markers into CRLF. With the raw-string setting,
	/// quote markers become plain quotes and the delimiter is three quotes, or is built from one
	/// more than the longest quote run when that run is three or more. Otherwise the result is an @
	/// literal with doubled quotes. Processing stops at the first span lacking a close marker or
	/// closing quote.
	/// </summary>
	private static void MultlineCodeHandling(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		int startTagIndex = -1;
		while ((startTagIndex = _g558._g569(lineNonTrimmed, "\"DorbevoTempMultilineOpenTag", startTagIndex + 1)) > -1)
		{
			if (AppCore._g43)
				return;

			// Closing tag
			int endTagIndex = _g558._g569(lineNonTrimmed, "DorbevoTempMultilineCloseTag", startTagIndex + "DorbevoTempMultilineOpenTag".Length);
			if (endTagIndex == -1)
				break;

			int closingQuote = lineNonTrimmed.IndexOf('"', endTagIndex);
			if (closingQuote == -1)
				break;

			// The content starts after the opening quote and the open marker.
			int contentStart = (startTagIndex + "\"".Length + "DorbevoTempMultilineOpenTag".Length);
			string betweenTags = lineNonTrimmed.Substring(contentStart, endTagIndex - contentStart);

			betweenTags = betweenTags.Replace("DorbevoTempMultilineStringLiteralLineJoin", "\r\n");

			if (Options.SharedOptions.MultilineStringConversionSetting == MultilineStringConversion.RawStringLiteral)
			{
				betweenTags = betweenTags.Replace("DorbevoTempMultilineDoubleQuote", "\"");
				int runLength = QuoteRuns.LongestRun(betweenTags);
				string oddDelimiters;
				if (runLength > 2)
					oddDelimiters = _g1575.Copyright_LorriVik_g1636(runLength + 1, "\"");
				else
					oddDelimiters = "\"\"\"";

				lineNonTrimmed = _g558._g563(lineNonTrimmed, startTagIndex, 1 + closingQuote - startTagIndex, oddDelimiters + "\r\n" + betweenTags + "\r\n" + oddDelimiters);
			}
			else
			{
				betweenTags = betweenTags.Replace("DorbevoTempMultilineDoubleQuote", "\"\"");
				lineNonTrimmed = _g558._g563(lineNonTrimmed, startTagIndex, 1 + closingQuote - startTagIndex, "@\"" + betweenTags + "\"");
			}
		}
	}

	#endregion
}
