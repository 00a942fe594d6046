using System;
using System.Collections.Generic;
using System.Text;

public static class FinalPass
{

	private static readonly IReadOnlyList<string> ComparisonOperators = new[] {"<=", ">=", "<", ">"}; // Longest must come before shortest when there are two similar.

	public static string Execute(string originalValue, out int commentLength, string relativeFilePathAndName, bool isNotEntireSolution = false)
	{
		int startTickCount = Environment.TickCount;

		StringBuilder newValue = new StringBuilder(originalValue.Length);

		bool startOfFileHeader = false;

		List<string> definesList = new List<string>();
		List<string> replacedDefinesList = new List<string>();
		int ifDefinedBlocksDepth = 0;

		commentLength = 0;

		List<string> inputLineList = Helpers.SplitLines(originalValue);

		int codeLineCount = 0;
		bool trackingEnabled = Trackers.IsEnabled;

		int lastIndex = -1;
		while (lastIndex < inputLineList.Count - 1)
		{
			if (AppCore.Cancelled)
				return "";

			lastIndex++;
			int index = lastIndex;
			string lineNonTrimmed = inputLineList[lastIndex];

			if (lineNonTrimmed == "ignore")
				continue;

			if (trackingEnabled)
				Trackers.TrackLine(lineNonTrimmed, "FinalPass.Execute", relativeFilePathAndName, false);

			FinalPassSupport.AddToPossibleLastParameterInfo();

			string comment = "";
			try
			{
				bool wasCommentLine = false;
				ReadOnlySpan<char> trimmedLine = lineNonTrimmed.AsSpan().Trim();
				if (trimmedLine.Length >= 2)
				{
					ConversionState.CurrentLine = lineNonTrimmed;

					if (lineNonTrimmed.IndexOf('/') > -1 && Helpers.LineStartsWith(lineNonTrimmed, 0, CommentTokens.LineCommentStart, true, true)) // A line that is a comment.
					{
						if (!startOfFileHeader && FinalPassSupport.IsConverterCommentHeader(lineNonTrimmed, inputLineList, lastIndex))
						{
							if (newValue.Length == 0)
								commentLength = 0;
							else
								commentLength = newValue.Length + "\r\n".Length;

							startOfFileHeader = true;
						}

						wasCommentLine = true;
					}
					else
					{
						if (!isNotEntireSolution && ConversionState.IsFreeEdition)
						{
							if (AppCore.ExceedsLineLimit(codeLineCount = codeLineCount + 1))
							{
								AppCore.AppendLineLimitNotice(newValue);
								break;
							}
						}

						ConversionState.CurrentCodeLine = lineNonTrimmed;

						if (lineNonTrimmed.IndexOf('#') > -1 && Helpers.LineStartsWith(lineNonTrimmed, 0, '#', true))
						{
							bool isDefine = Helpers.LineStartsWith(lineNonTrimmed, 0, "#define ", true, true);
							bool isUndef = !isDefine && Helpers.LineStartsWith(lineNonTrimmed, 0, "#undef ", true, true);

							if (isDefine || isUndef)
							{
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
										if (Helpers.IndexOfIdentifier(define, defineName, 0, true) > -1)
										{
											defineOccursBeforeTheDefine = true;
											break;
										}
									}

									if (defineOccursBeforeTheDefine)
									{
										FinalPassSupport.AddWarning(ErrorWarningMessage.TestForThisDefineOccursBeforeTheDefine);
									}
									else
									{
										if (!replacedDefinesList.Contains(lineNonTrimmed.TrimStart()))
											replacedDefinesList.Add(lineNonTrimmed.TrimStart());

										continue; // These are moved to the top of the file.
									}
								}
							}
							else if ((Helpers.LineStartsWith(lineNonTrimmed, 0, "#if ", true, true)) || (Helpers.LineStartsWith(lineNonTrimmed, 0, "#elif ", true, true)))
							{
								int indexOfSpace = lineNonTrimmed.TrimStart().IndexOf(' ');
								string defineName = lineNonTrimmed.TrimStart().Substring(indexOfSpace + 1).Trim();
								definesList.Add(defineName);

								if ((Helpers.LineStartsWith(lineNonTrimmed, 0, "#if ", true, true)))
									ifDefinedBlocksDepth++;
							}
							else if ((Helpers.LineStartsWith(lineNonTrimmed, 0, "#endif", true, true)) && ifDefinedBlocksDepth > 0)
								ifDefinedBlocksDepth--;
						}
						else
						{
							// Change the DorbevoTempNullPropagationOperator back to "?" if it occurs right after an "== null" test on the same variable:
							int operatorIndex = lineNonTrimmed.Length;
							while ((operatorIndex = Helpers.LastIndexOfIdentifier(lineNonTrimmed, "DorbevoTempNullPropagationOperator", operatorIndex - 1, true)) > -1)
							{
								if (Helpers.NextNonWhiteSpaceChar(lineNonTrimmed, operatorIndex + "DorbevoTempNullPropagationOperator".Length) == '(')
								{
									int openParenthesesIndex = lineNonTrimmed.IndexOf('(', operatorIndex);
									int closeParenthesesIndex = SpecialTokens.FindClosingBracket(lineNonTrimmed, openParenthesesIndex);
									if (closeParenthesesIndex > -1)
									{
										string parenthesesCleanText = SpecialTokens.TextBetween(lineNonTrimmed, openParenthesesIndex, closeParenthesesIndex);

										if (parenthesesCleanText.Length > 0)
										{
											List<string> parenthesesCleanParts = Helpers.SplitTopLevel(parenthesesCleanText, ',', false);

											if (parenthesesCleanParts.Count == 3)
											{
												string nullPart = parenthesesCleanParts[0].Trim();

												const string isNullTestString = "== null";

												if (StringUtilities.EndsWithOrdinal(nullPart, isNullTestString))
												{
													string nullVariable = nullPart.Substring(0, nullPart.Length - isNullTestString.Length).TrimEnd();

													string firstPartAfterSquareBracket = parenthesesCleanParts[2].Trim();

													if (StringUtilities.StartsWithOrdinal(firstPartAfterSquareBracket, nullVariable))
													{
														string restOfCode = firstPartAfterSquareBracket.Substring(nullVariable.Length);
														string fixedCode = nullVariable + '?' + restOfCode;
														lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, operatorIndex, 1 + closeParenthesesIndex - operatorIndex, fixedCode);
													}
													else
													{
														var nullVariableCast = "(" + nullVariable + ")";
														if (StringUtilities.StartsWithOrdinal(firstPartAfterSquareBracket, nullVariableCast))
														{
															string restOfCode = firstPartAfterSquareBracket.Substring(nullVariableCast.Length);
															string fixedCode = nullVariableCast + '?' + restOfCode;
															lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, operatorIndex, 1 + closeParenthesesIndex - operatorIndex, fixedCode);
														}
													}
												}
											}
										}
									}
								}
							}

							if (!startOfFileHeader)
							{
								if (newValue.Length == 0)
									commentLength = 0;
								else
									commentLength = newValue.Length + "\r\n".Length;

								startOfFileHeader = true;
							}

							CommentTokens.ExtractComment(ref lineNonTrimmed, out comment);

							if (comment.Length > 0)
							{
								InlineDeclarations.MoveAnyInlineDeclarations(lineNonTrimmed, newValue, ref comment);

								// Delete the Dim lines if they only are here to create variables that will later be declared inline:
								if (lineNonTrimmed.Trim() == "oninit_token;")
									continue;
							}

							if (Options.Settings.ReplaceVBCollection)
							{
								if (lineNonTrimmed.IndexOf('<') > -1 && Helpers.IndexOfIdentifier(lineNonTrimmed, HelperClasses.VBCollectionClassName + "<", 0, true) > -1)
									lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, HelperClasses.VBCollectionClassName + "<", "Collection<", true, true);

								if (Helpers.IndexOfIdentifier(lineNonTrimmed, HelperClasses.VBCollectionClassName, 0, true) > -1)
									Deprecated.AddUsage(DeprecatedApi.Collection);
							}
							else if (lineNonTrimmed.IndexOf('<') > -1)
							{
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "Microsoft.VisualBasic.Collection<", "Collection<", true, true);
							}

							if (WorkingHelpers.ConvertForStatement(lineNonTrimmed, inputLineList, ref index, comment)) // The line was part of a For statement that has been converted or is going to be deleted entirely.
								continue;

							ConstructorCalls.QualifyBaseClassParentCalls(ref lineNonTrimmed, inputLineList, lastIndex);

							if (StringUtilities.IndexOfOrdinal(lineNonTrimmed, "=>") > -1)
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "Async", "async", false, true);

							MiscSmallFixes.IsNullOrEmpty(ref lineNonTrimmed);

							ParenthesizeNegativeNumberToString(ref lineNonTrimmed);

							if (lineNonTrimmed.IndexOf('(') > -1)
								ValueTypeSettingOnNullComparison.CheckForNullableValueTypeSettingNulls(ref lineNonTrimmed);

							Events.SetEventCorrect(ref lineNonTrimmed);

							QualifyStrings(ref lineNonTrimmed);

							if (!BaseClassFinalize(ref lineNonTrimmed))
							{
								ChangeToCharArrayCall(ref lineNonTrimmed);

								AddressOfCleanUp(ref lineNonTrimmed);

								// See if this is the MsgBoxResult prepended by namespace:
								if (lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.Length > "Microsoft.VisualBasic.MsgBoxResult".Length)
								{
									if (MiscSmallFixes.UseDialogResult)
										lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "Microsoft.VisualBasic.MsgBoxResult", "DialogResult", true, false);
									else if (MiscSmallFixes.UseMessageBoxResult)
										lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "Microsoft.VisualBasic.MsgBoxResult", "System.Windows.MessageBoxResult", true, false);
								}

								EventAccessors.ChangeEventAccessorMethodNames(ref lineNonTrimmed);
								WorkingHelpers.ConvertLibraryCalls(ref lineNonTrimmed);

								// An empty case label right before a closing brace gets an empty statement:
								if (lineNonTrimmed.EndsWith(':'))
								{
									int endBraceIndex = WorkingHelpers.NextNonBlankLineIndex(inputLineList, lastIndex + 1);
									if (endBraceIndex > -1)
									{
										if (Helpers.LineStartsWith(inputLineList[endBraceIndex], 0, '}', true))
											lineNonTrimmed += " ;";
									}
								}

								DoubleCastCleanUp(ref lineNonTrimmed);

								NewCastIsAlsoDefaultConstructorCalls.FinalPass(ref lineNonTrimmed);

								Options.Usings.FixLine(ref lineNonTrimmed);

								Options.Output.RestoreVerbatimStringPrefix(ref lineNonTrimmed, inputLineList, lastIndex);

								if (Options.Settings.RestoreVerbatimStrings)
								{
									int searchIndex = -1;
									while ((searchIndex = Helpers.IndexOfCode(lineNonTrimmed, '"', searchIndex + 1)) > -1)
									{
										if (AppCore.Cancelled)
											return "";

										int endOfStringLiteralQuoteMarkIndex = Helpers.EndOfStringLiteralIndex(lineNonTrimmed, searchIndex);
										if (endOfStringLiteralQuoteMarkIndex <= -1)
											break;

										if (endOfStringLiteralQuoteMarkIndex >= lineNonTrimmed.Length - 1 || (lineNonTrimmed[endOfStringLiteralQuoteMarkIndex + 1] != 'c' && lineNonTrimmed[endOfStringLiteralQuoteMarkIndex + 1] != 'C')) // String Literals followed by 'c' or 'C' are character literals, not strings.
										{
											bool wasInsideMultilineString = MultilineStrings.IsInsideMultilineString(lineNonTrimmed, searchIndex);
											if (wasInsideMultilineString)
												break;

											bool hadDoubleBackslash = false;

											string betweenTheQuotesString = lineNonTrimmed.Substring(searchIndex + 1, endOfStringLiteralQuoteMarkIndex - searchIndex - 1);

											// Escaped backslashes and doubled quotes mean the string literal was originally a Verbatim String Literal:
											if (StringUtilities.IndexOfOrdinal(betweenTheQuotesString, @"\\") > -1)
											{
												hadDoubleBackslash = true;
												betweenTheQuotesString = betweenTheQuotesString.Replace(@"\\", @"\");
											}

											if (StringUtilities.IndexOfOrdinal(betweenTheQuotesString, "\"\"") > -1)
											{
												hadDoubleBackslash = true; // To force adding of '@'.
											}

											if (hadDoubleBackslash)
											{
												if (endOfStringLiteralQuoteMarkIndex == lineNonTrimmed.Length - 1)
												{
													lineNonTrimmed = lineNonTrimmed.Substring(0, searchIndex) + '@' + '"' + betweenTheQuotesString + '"';
													break;
												}

												// Like this so that the endOfStringLiteralQuoteMarkIndex is unchanged by the replace and can therefore use it below:
												string updatedFirstPart = lineNonTrimmed.Substring(0, searchIndex) + '@' + '"' + betweenTheQuotesString + '"';
												lineNonTrimmed = updatedFirstPart + lineNonTrimmed.Substring(endOfStringLiteralQuoteMarkIndex + 1);

												searchIndex = updatedFirstPart.Length - 1; // Will be incremented in the while.
											}
										}
									}
								}

								QuoteMarkCleanUp(ref lineNonTrimmed);
								DoublePossibleEmbeddedQuoteMarks(ref lineNonTrimmed);

								ReferenceEqualityComparisons.FinalPass(ref lineNonTrimmed);

								if (Options.Settings.UseNullableShorthand)
									NullableValueHandling(ref lineNonTrimmed);

								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Int32", "int", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Int64", "long", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Int16", "short", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Boolean", "bool", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Double", "double", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Single", "float", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.String", "string", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Byte", "byte", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.SByte", "sbyte", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Decimal", "decimal", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Char", "char", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.Object", "object", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.UInt32", "uint", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.UInt64", "ulong", true, true);
								lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "System.UInt16", "ushort", true, true);
							}
						}
					}
				}

				MultlineCodeHandling(ref lineNonTrimmed);

				if (lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.Length > "DorbevoGlobalScope".Length)
					lineNonTrimmed = Helpers.ReplaceWholeWord(lineNonTrimmed, "DorbevoGlobalScope.", "global::", true, true);

				if (wasCommentLine)
					lineNonTrimmed = Options.Usings.FormatComment(lineNonTrimmed);

				FinalPassSupport.UpdateOutput(newValue);

				if (!wasCommentLine)
					Options.Usings.CheckToSeeIfANeededUsingStaticWasRemovedBecauseOfAFoundSourceFile(ref lineNonTrimmed, inputLineList, lastIndex, false);

				if (wasCommentLine)
					XmlComments.ThreeSlashesStartOrEnd(ref lineNonTrimmed, ref comment);

				lineNonTrimmed = Helpers.FinalLineCleanUp(lineNonTrimmed);

				if (!wasCommentLine && Options.Usings.CheckListEnabled)
					Options.Usings.CheckList(lineNonTrimmed, inputLineList, lastIndex);

				if (!wasCommentLine && !Helpers.LineStartsWith(lineNonTrimmed, 0, '#', true))
				{
					NamespaceReferenceFixes.Apply(ref lineNonTrimmed);

					Options.Usings.UpdateStandardCSharpNamespaceReferences(ref lineNonTrimmed, inputLineList, ref lastIndex, out bool linesRemoved);
					if (linesRemoved)
						continue; // Some lines may have been deleted.
				}

				if (newValue.Length == 0)
				{
					newValue.Append(lineNonTrimmed);
				}
				else
				{
					newValue.Append("\r\n" + lineNonTrimmed);
				}

				if (comment.Length > 0)
				{
					newValue.Append(" " + Options.Usings.FormatComment(CommentTokens.LineCommentStart + comment));
				}
			}
			catch
			{
				FinalPassSupport.HandleLineError(newValue);
			}
		}

		newValue.Replace("DorbevoTempFlag_", "");

		string finalValue = "";
		if (replacedDefinesList.Count > 0)
		{
			foreach (string define in replacedDefinesList)
			{
				finalValue += define + "\r\n";
			}
			finalValue += "\r\n";
		}

		finalValue += newValue.ToString();
		if (!ConversionState.IsSnippet && !StringUtilities.EndsWithOrdinal(finalValue, "\r\n"))
			finalValue += "\r\n";

		PostProcessing.FinalCleanUp(ref finalValue);

		ConversionState.CurrentLine = "";

		if (trackingEnabled)
			Trackers.ShowResults(relativeFilePathAndName, Environment.TickCount - startTickCount, "FP");

		if (relativeFilePathAndName.Length > 0 && Options.Output.FileHeaderText.Length > 0)
			finalValue = Options.Output.FileHeaderText + finalValue;

		if (ConversionState.IsFreeEdition && !ConversionState.IsSnippet)
			return AppCore.FreeEditionNotice + finalValue;

		return finalValue;
	}

	#region -------------------------------------------------------------------------- Statics ------------------------------------------------------------------

	// A negative number literal before .ToString() is put in parentheses:
	private static void ParenthesizeNegativeNumberToString(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('-') > -1 && lineNonTrimmed.IndexOf('.') > -1 && lineNonTrimmed.IndexOf('(') > -1)
		{
			int index = -1;
			while ((index = Helpers.IndexOfCode(lineNonTrimmed, ".ToString()", index + 1, true)) > -1)
			{
				if (AppCore.Cancelled)
					return;

				bool digitSeen = false;
				for (int charIndex = index - 1; charIndex > 0; charIndex--)
				{
					if (digitSeen && lineNonTrimmed[charIndex] == '-')
					{
						lineNonTrimmed = lineNonTrimmed.Insert(index, ")");
						lineNonTrimmed = lineNonTrimmed.Insert(charIndex, "(");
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

	private static void ChangeToCharArrayCall(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('(') == - 1 || lineNonTrimmed.IndexOf('.') == - 1)
			return;

		int index = -1;
		while ((index = Helpers.IndexOfCode(lineNonTrimmed, ".ToCharArray(", index + 1, false)) > -1)
		{
			if (AppCore.Cancelled)
				return;

			int parentStart = lineNonTrimmed.IndexOf('(', index);
			int closingParenthesesIndex = SpecialTokens.FindClosingBracket(lineNonTrimmed, parentStart);

			if (closingParenthesesIndex != -1 && lineNonTrimmed.Length > closingParenthesesIndex + 1 && lineNonTrimmed[closingParenthesesIndex + 1] == '[')
			{
				int closingSquareBracketIndex = SpecialTokens.FindClosingBracket(lineNonTrimmed, closingParenthesesIndex + 1);
				if (lineNonTrimmed.Length > closingSquareBracketIndex + 1 && StringUtilities.StartsWithOrdinal(StringUtilities.RemoveWhiteSpace(lineNonTrimmed.Substring(closingSquareBracketIndex + 1)), "==\"")) // The indexed character is compared with a string literal.
				{
					int quoteMarkIndex = lineNonTrimmed.IndexOf('"', closingSquareBracketIndex);
					if (lineNonTrimmed[quoteMarkIndex + 2] == '"' && quoteMarkIndex + 3 < lineNonTrimmed.Length && lineNonTrimmed[quoteMarkIndex + 3] != 'c')
					{
						lineNonTrimmed = lineNonTrimmed.Insert(quoteMarkIndex + 3, "c");
					}
				}
			}
		}
	}

	private static void QualifyStrings(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		if (lineNonTrimmed.IndexOf('>') == -1 && lineNonTrimmed.IndexOf('<') == -1)
			return;

		foreach (string comparisonOperator in ComparisonOperators)
		{
			lineNonTrimmed = Helpers.ReplaceCode(lineNonTrimmed, comparisonOperator + '"', comparisonOperator + ' ' + '"', true, true); // Check these in case there is no space before the '"'

			int searchIndex = -1;
			while ((searchIndex = Helpers.IndexOfCode(lineNonTrimmed, comparisonOperator + ' ' + '"', searchIndex + 1, true)) > 0)
			{
				if (AppCore.Cancelled)
					return;

				char previousCharNonWhiteSpace = Helpers.PreviousNonWhiteSpaceChar(lineNonTrimmed, searchIndex - 1);
				if (previousCharNonWhiteSpace == '=' && comparisonOperator == ">") // This is "=>".
					continue;

				if (previousCharNonWhiteSpace == '"')
					continue;

				string textOnRightHand = WorkingHelpers.RightHandOperand(lineNonTrimmed, searchIndex + comparisonOperator.Length - 1, OperandSearchOptions.None);
				int rightHandEndIndex = StringUtilities.IndexOfOrdinal(lineNonTrimmed, textOnRightHand, searchIndex) + textOnRightHand.Length;

				string textOnLefttHand = WorkingHelpers.LeftHandOperand(lineNonTrimmed, searchIndex, OperandSearchOptions.None).Trim();
				int leftHandStartIndex = StringUtilities.LastIndexOfOrdinal(lineNonTrimmed, textOnLefttHand, searchIndex);

				lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, leftHandStartIndex, rightHandEndIndex - leftHandStartIndex, textOnLefttHand + ".CompareTo(" + textOnRightHand + ") " + comparisonOperator + " 0");

			} // while (searchIndex > 0)
		} // foreach
	}

	// Method names passed with AddressOf become delegates:
	private static void AddressOfCleanUp(ref string lineNonTrimmed)
	{
		if (Helpers.IndexOfCode(lineNonTrimmed, VBKeywords.AddressOf, 0, true) > -1)
		{
			if (lineNonTrimmed.IndexOf('(') > -1)
			{
				if (Helpers.IndexOfCode(lineNonTrimmed, "new MenuItem(", 0, false) > -1 || Helpers.IndexOfCode(lineNonTrimmed, "new System.Windows.Forms.MenuItem(", 0, false) > -1)
				{
					int index = -1;
					while (lineNonTrimmed.Length > index + 1 && (index = Helpers.IndexOfIdentifier(lineNonTrimmed, VBKeywords.AddressOf, index + 1, true)) > -1)
					{
						if (AppCore.Cancelled)
							return;

						string methodName = TextParsing.WordAt(lineNonTrimmed, index + VBKeywords.AddressOf.Length);
						lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, index, VBKeywords.AddressOf.Length + 1 + methodName.Length, "new System.EventHandler(" + methodName + ")");
					}
					return;
				}
			}

			lineNonTrimmed = Helpers.ReplaceCode(lineNonTrimmed, VBKeywords.AddressOf + " ", "", true, true);
		}
	}

	private static void DoubleCastCleanUp(ref string lineNonTrimmed)
	{
		int equalsIndex = Helpers.IndexOfCode(lineNonTrimmed, '=', 0);
		if (equalsIndex == -1)
			return;

		if (lineNonTrimmed.IndexOf('&') > -1 || lineNonTrimmed.IndexOf('|') > -1)
		{
			string firstHalf = lineNonTrimmed.Substring(0, equalsIndex).Trim();
			string secondHalfOriginal = lineNonTrimmed.Substring(equalsIndex + 1).Trim();

			if (StringUtilities.StartsWithOrdinal(secondHalfOriginal, firstHalf))
			{
				char potentialMathOperator = Helpers.NextNonWhiteSpaceChar(secondHalfOriginal, firstHalf.Length);
				if (potentialMathOperator == '&' || potentialMathOperator == '|')
				{
					int mathOperatorIndex = secondHalfOriginal.IndexOf(potentialMathOperator, firstHalf.Length);
					if (mathOperatorIndex + 1 < secondHalfOriginal.Length && Helpers.NextNonWhiteSpaceChar(secondHalfOriginal, mathOperatorIndex + 1) != potentialMathOperator) // Ignore ones that are the result of other fixes.
					{
						string secondPart = secondHalfOriginal.Substring(mathOperatorIndex + 1).TrimStart();

						lineNonTrimmed = Helpers.LeadingWhiteSpace(lineNonTrimmed) + firstHalf + ' ' + potentialMathOperator + '=' + ' ' + secondPart;
						return;
					}
				}
			}
		}

		if (Options.Settings.UseIncrementOperators && lineNonTrimmed.IndexOf('1') > -1)
		{
			if (lineNonTrimmed.IndexOf('+') > -1 || lineNonTrimmed.IndexOf('-') > -1)
			{
				lineNonTrimmed = Helpers.ReplaceCode(lineNonTrimmed, "1 ;", "1;", false, true);

				string firstHalf = lineNonTrimmed.Substring(0, equalsIndex).Trim();
				string secondHalfOriginal = lineNonTrimmed.Substring(equalsIndex + 1).Trim();

				if (StringUtilities.StartsWithOrdinal(secondHalfOriginal, firstHalf))
				{
					char mathOperator = Helpers.NextNonWhiteSpaceChar(secondHalfOriginal, firstHalf.Length);
					if (mathOperator == '+' || mathOperator == '-')
					{
						int secondOperatorLoc = Helpers.IndexOfCode(secondHalfOriginal, mathOperator, firstHalf.Length);
						if (secondOperatorLoc > -1)
						{
							if (secondHalfOriginal.Substring(secondOperatorLoc + 1).Trim() == "1;")
							{
								lineNonTrimmed = Helpers.LeadingWhiteSpace(lineNonTrimmed) + firstHalf + mathOperator + mathOperator + ';';
							}
							return;
						}
					}
				}

				if (StringUtilities.EndsWithOrdinal(lineNonTrimmed, "1;"))
				{
					if (Helpers.IsMatchEndingAt(StringUtilities.RemoveWhiteSpace(lineNonTrimmed), StringUtilities.RemoveWhiteSpace(lineNonTrimmed).Length - 1, "+=1;",  false, true))
					{
						int operatorIndex = Helpers.LastIndexOfCode(lineNonTrimmed, "+=", -1, true);

						lineNonTrimmed = lineNonTrimmed.Substring(0, operatorIndex).TrimEnd() + "++;";
					}
					else if (Helpers.IsMatchEndingAt(StringUtilities.RemoveWhiteSpace(lineNonTrimmed), StringUtilities.RemoveWhiteSpace(lineNonTrimmed).Length - 1, "-=1;",  false, true))
					{
						int operatorIndex = Helpers.LastIndexOfCode(lineNonTrimmed, "-=", -1, true);
						lineNonTrimmed = lineNonTrimmed.Substring(0, operatorIndex).TrimEnd() + "--;";
					}
				}
			}
		}
	}

	private static bool BaseClassFinalize(ref string lineNonTrimmed)
	{
		// Calls to Finalize are commented out:
		if (StringUtilities.IndexOfWord(lineNonTrimmed, "Finalize") > -1)
		{
			string lineNoSpaces = lineNonTrimmed.Trim();
			if (StringUtilities.EqualsIgnoringWhiteSpace(lineNoSpaces, "base.Finalize;") || StringUtilities.EqualsIgnoringWhiteSpace(lineNoSpaces, "Finalize;") || StringUtilities.EqualsIgnoringWhiteSpace(lineNoSpaces, "base.Finalize();") || StringUtilities.EqualsIgnoringWhiteSpace(lineNoSpaces, "Finalize();"))
			{
				FinalPassSupport.AddWarning(ErrorWarningMessage.BaseClassFinalize);
				lineNonTrimmed = Helpers.LeadingWhiteSpace(lineNonTrimmed) + CommentTokens.LineCommentStart + lineNoSpaces;
				return true;
			}
		}

		return false;
	}

	private static void NullableValueHandling(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('<') == - 1)
			return;

		int index = -1;
		while ((index = Helpers.IndexOfCode(lineNonTrimmed, "Nullable<", index + 1, false)) > -1)
		{
			if (AppCore.Cancelled)
				return;

			int typeOpenBracketIndex = lineNonTrimmed.IndexOf('<', index);
			int typeCloseBracketIndex = SpecialTokens.FindClosingAngleBracket(lineNonTrimmed, typeOpenBracketIndex);
			if (typeCloseBracketIndex > -1)
			{
				string parenthesesCleanText = SpecialTokens.TextBetween(lineNonTrimmed, typeOpenBracketIndex, typeCloseBracketIndex);

				if (parenthesesCleanText.Length > 0)
				{
					lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, index, 1 + typeCloseBracketIndex - index, parenthesesCleanText + '?');
				}
			}
		}
	}

	private static void DoublePossibleEmbeddedQuoteMarks(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		int searchIndex = lineNonTrimmed.Length - 1;
		while ((searchIndex = StringUtilities.LastIndexOfOrdinal(lineNonTrimmed, "\"\"", searchIndex)) > 0)
		{
			if (AppCore.Cancelled)
				return;

			if ((searchIndex + 2 < lineNonTrimmed.Length && lineNonTrimmed[searchIndex - 1] == '\'' && lineNonTrimmed[searchIndex + 2] == '\'') || (!Options.Settings.RestoreVerbatimStrings && Helpers.IsInsideStringLiteral(lineNonTrimmed, searchIndex)))
			{
				lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, searchIndex, 2, @"\" + '"');
			}
		}
	}

	private static void QuoteMarkCleanUp(ref string lineNonTrimmed)
	{
		int index = -1;
		while ((index = Helpers.IndexOfText(lineNonTrimmed.Replace('"', '\''), "'c", index + 1, false)) > -1)
		{
			if (AppCore.Cancelled)
				return;

			if (!Helpers.IsInsideStringLiteral(lineNonTrimmed, index + 1))
			{
				int firstQuoeMarkIndex = Helpers.StartOfLiteralIndex(lineNonTrimmed, index);
				if (firstQuoeMarkIndex > -1)
				{
					int fixedCharacterLiteralLength = 2 + index - firstQuoeMarkIndex;
					string fixedCharacterLiteral = lineNonTrimmed.Substring(firstQuoeMarkIndex + 1, fixedCharacterLiteralLength - 3);
					if (fixedCharacterLiteral == "'")
					{
						fixedCharacterLiteral = @"\'";
					}

					lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, firstQuoeMarkIndex, fixedCharacterLiteralLength, "'" + fixedCharacterLiteral + "'");
				}
			}
		}

		// Character literals concatenated with strings become string literals:
		int index_2 = -1;
		int characterLiteralIndex;
		while ((index_2 = Helpers.IndexOfCode(lineNonTrimmed, '\'', index_2 + 1)) > -1)
		{
			if (AppCore.Cancelled)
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
				if (StringUtilities.EndsWithOrdinal(StringUtilities.RemoveWhiteSpace(lineNonTrimmed.Substring(0, index_2)), "\"+") || StringUtilities.StartsWithOrdinal(StringUtilities.RemoveWhiteSpace(lineNonTrimmed.Substring(characterLiteralIndex + 1)), "+\""))
				{
					lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, index_2, 1, "\"");
					lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, characterLiteralIndex, 1, "\"");
				}

				index_2 = characterLiteralIndex;
			}
			else
			{
				return;
			}
		}
	}

	private static void MultlineCodeHandling(ref string lineNonTrimmed)
	{
		if (lineNonTrimmed.IndexOf('"') == -1)
			return;

		int startTagIndex = -1;
		while ((startTagIndex = StringUtilities.IndexOfOrdinal(lineNonTrimmed, "\"DorbevoTempMultilineOpenTag", startTagIndex + 1)) > -1)
		{
			if (AppCore.Cancelled)
				return;

			// Closing tag
			int endTagIndex = StringUtilities.IndexOfOrdinal(lineNonTrimmed, "DorbevoTempMultilineCloseTag", startTagIndex + "DorbevoTempMultilineOpenTag".Length);
			if (endTagIndex == -1)
				break;

			int closingQuote = lineNonTrimmed.IndexOf('"', endTagIndex);
			if (closingQuote == -1)
				break;

			int contentStart = (startTagIndex + "\"".Length + "DorbevoTempMultilineOpenTag".Length);
			string betweenTags = lineNonTrimmed.Substring(contentStart, endTagIndex - contentStart);

			betweenTags = betweenTags.Replace("DorbevoTempMultilineStringLiteralLineJoin", "\r\n");

			if (Options.Multiline.Style == MultilineStringStyle.RawStringLiteral)
			{
				betweenTags = betweenTags.Replace("DorbevoTempMultilineDoubleQuote", "\"");
				int runLength = QuoteRuns.LongestRun(betweenTags);
				string oddDelimiters;
				if (runLength > 2)
					oddDelimiters = Helpers.Repeat(runLength + 1, "\"");
				else
					oddDelimiters = "\"\"\"";

				lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, startTagIndex, 1 + closingQuote - startTagIndex, oddDelimiters + "\r\n" + betweenTags + "\r\n" + oddDelimiters);
			}
			else
			{
				betweenTags = betweenTags.Replace("DorbevoTempMultilineDoubleQuote", "\"\"");
				lineNonTrimmed = StringUtilities.ReplaceRange(lineNonTrimmed, startTagIndex, 1 + closingQuote - startTagIndex, "@\"" + betweenTags + "\"");
			}
		}
	}

	#endregion
}
