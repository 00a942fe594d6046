using System;
using System.Collections.Generic;

internal static partial class VisualBasicFunctionConverter
{
	#region Microsoft.VisualBasic.Conversion

	private static void ConvertInt(ref string code)
	{
		// Microsoft.VisualBasic.Conversion.Int()
		if (code.Length < "Microsoft.VisualBasic.Conversion.Int".Length)
			return;
		int index = -1;
		while ((index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Conversion.Int", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Conversion.Int".Length) == '(')
			{
				int openParen = code.IndexOf('(', index);
				int closeParen = Parentheses.FindClosing(code, openParen);
				if (closeParen > -1)
				{
					if (!StringSearch.IsPrecededBy(code, index - 1, "new", true, true))
					{
						string argument = Parentheses.GetContents(code, openParen, closeParen);
						if (argument.Length > 0)
						{
							if (StringSearch.SplitTopLevel(argument, ',', false).Count == 1)
							{
								string newCast = "";
								string endFunc = "";
								string typeName, secondaryInfo, tertiaryInfo;
								if (!TypeInference.TryInferType(argument, out typeName, out secondaryInfo, out tertiaryInfo, false, false))
								{
									// better safe than sorry
									endFunc = "System.Convert.ToDouble";
									newCast = "System.Convert.ToInt32";
								}
								else
								{
									DataType dataType = TypeInference.ParseDataType(typeName);

									if (dataType != DataType.Double && dataType != DataType.Decimal)
									{
										DataType innerType;
										DataType outerType;
										switch (dataType)
										{
											case DataType.Int: case DataType.Long: case DataType.Short:
												innerType = DataType.Double;
												outerType = dataType;
												break;
											case DataType.Float:
												innerType = DataType.None;
												outerType = dataType;
												break;
											case DataType.Byte: case DataType.SByte:
												innerType = DataType.Double;
												outerType = DataType.Short;
												break;
											case DataType.UnsignedShort:
												innerType = DataType.Double;
												outerType = DataType.Int;
												break;
											case DataType.UnsignedInt:
												innerType = DataType.Double;
												outerType = DataType.Long;
												break;
											case DataType.UnsignedLong:
												innerType = DataType.Double;
												outerType = DataType.Decimal;
												break;
											case DataType.String:
												innerType = DataType.Double;
												outerType = DataType.None;
												break;
											case DataType.Object:
												innerType = DataType.Double;
												outerType = DataType.Int;
												break;
											default:
												innerType = DataType.Double;
												outerType = DataType.None;
												break;
										}

										if (innerType != DataType.None)
										{
											if (innerType == DataType.Double && TypeInference.IsNumericType(dataType))
												endFunc = "(" + TypeInference.GetTypeKeyword(innerType) + ")";
											else
												endFunc = ConvertFunctions.GetConversionFunction(innerType);
										}

										if (outerType != DataType.None)
											newCast = ConvertFunctions.GetConversionFunction(outerType);
									}
								}

								if (newCast.Length > 0)
									code = code.Insert(closeParen, ")");

								if (endFunc.Length > 0)
								{
									if (endFunc.StartsWith("(", StringComparison.Ordinal))
									{
										if (ExpressionAnalysis.NeedsParentheses(argument))
											code = TextUtil.ReplaceAt(code, openParen + 1, closeParen - openParen - 1, endFunc + "(" + argument + ")");
										else
											code = TextUtil.ReplaceAt(code, openParen + 1, closeParen - openParen - 1, endFunc + argument);
									}
									else
									{
										code = TextUtil.ReplaceAt(code, openParen + 1, closeParen - openParen - 1, endFunc + "(" + argument + ")");
									}
								}

								if (newCast.Length > 0)
								{
									code = TextUtil.ReplaceAt(code, index, "Microsoft.VisualBasic.Conversion.Int".Length, newCast + "(System.Math.Floor");
								}
								else
								{
									code = TextUtil.ReplaceAt(code, index, "Microsoft.VisualBasic.Conversion.Int".Length, "System.Math.Floor");
								}
							}
						}
					}
				}
				else
				{
					break;
				}
			}
		}
	}

	private static void ConvertFix(ref string code)
	{
		// Microsoft.VisualBasic.Conversion.Fix()
		if (code.Length < "Microsoft.VisualBasic.Conversion.Fix".Length)
			return;
		int index = -1;
		while ((index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Conversion.Fix", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Conversion.Fix".Length) == '(')
			{
				int openParen = code.IndexOf('(', index);
				int closeParen = Parentheses.FindClosing(code, openParen);
				if (closeParen > -1)
				{
					string argument = Parentheses.GetContents(code, openParen, closeParen);
					if (argument.Length > 0)
					{
						if (StringSearch.SplitTopLevel(argument, ',', false).Count == 1)
						{
							code = TextUtil.ReplaceAt(code, index, "Microsoft.VisualBasic.Conversion.Fix".Length, "(int)");
						}
					}
				}
				else
				{
					break;
				}
			}
		}
	}
	#endregion

	#region Microsoft.VisualBasic.Interaction
	private static void ConvertInteraction(ref string code, InteractionMode mode)
	{
		PrepareInteractionCalls(ref code);
		ConvertInteractionFunctions(ref code);
		if (mode == InteractionMode.Full)
			ConvertMsgBox(ref code);

		ConvertIIf(ref code);
	}

	private static void ConvertIIf(ref string code)
	{
		// Microsoft.VisualBasic.Interaction.IIf()
		if (code.IndexOf('.') == -1)
			return;

		if (code.IndexOf('(') == -1)
			return;

		if (code.Length < "Microsoft.VisualBasic.Interaction.IIf".Length)
			return;
		int index = -1;

		while (code.Length > index + 1 && (index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Interaction.IIf", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Interaction.IIf".Length) == '(')
			{
				if (index == 0 || string.IsNullOrWhiteSpace(code.Substring(0, index)))
				{
					code = StringSearch.GetLeadingWhitespace(code) + "bool iifResult = " + code.TrimStart();
					index += "bool iifResult = ".Length;
				}

				int start = index + "Microsoft.VisualBasic.Interaction.IIf".Length;
				string arguments = Parentheses.GetContents(code, start);

				if (arguments.Length == 0)
					continue;

				List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);

				if (parameters.Count != 3)
					continue;

				code = TextUtil.ReplaceAt(code, index, "Microsoft.VisualBasic.Interaction.IIf".Length, ConverterConstants.IIfReplacement);
			}
		}
	}

	#endregion

	#region Microsoft.VisualBasic.Information
	private static void ConvertInformation(ref string code)
	{
		if (code.IndexOf('.') == -1)
			return;

		CheckErrUsage(code);

		if (code.IndexOf('(') == -1)
			return;

		ConvertIsNothing(ref code);
		ConvertMiscInformationFunctions(ref code);

		if (Options.Current.ConvertInformationTypeChecks)
			ConvertTypeCheckFunctions(ref code);

		if (Options.Current.ConvertInformationTypeNames)
			ConvertTypeNameFunctions(ref code);

		ConvertUBound(ref code);
		ConvertLBound(ref code);
	}

	private static void CheckErrUsage(string code)
	{
		// Information.Err() properties and methods
		if (StringSearch.FindText(code, "Information.Err", 0, false) > -1)
			UnsupportedFeatures.Report(UnsupportedFeature.CallToVBErrFunction);
	}


	private static void ConvertUBound(ref string code)
	{
		// Microsoft.VisualBasic.Information.UBound()
		if (code.Length < "Microsoft.VisualBasic.Information.UBound".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Information.UBound", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Information.UBound".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.UBound".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return;
				string arguments = Parentheses.GetContents(code, start, closeParen);
				if (arguments.Length > 0)
				{
					List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);
					string arrayName = parameters[0].Trim();
					string dimension;
					if (parameters.Count == 1)
					{
						dimension = "0";
					}
					else if (parameters.Count == 2)
					{
						dimension = parameters[1].Trim();
						dimension = NumericText.ToZeroBasedDimension(dimension);
						code = TextUtil.ReplaceAt(code, start + 1, closeParen - start - 1, parameters[0].Trim());
					}
					else
					{
						continue;
					}

					code = TextUtil.ReplaceAt(code, start + 1, arrayName.Length, arrayName + ".GetUpperBound(" + dimension);
					code = code.Remove(index, "Microsoft.VisualBasic.Information.UBound".Length + "(".Length);
					code = StringSearch.ReplaceInCode(code, " )", ")", true, true);
					code = StringSearch.ReplaceInCode(code, "( ", "(", true, true);
				}
			}
		}
	}


	private static void ConvertLBound(ref string code)
	{
		// Microsoft.VisualBasic.Information.LBound()
		if (code.Length < "Microsoft.VisualBasic.Information.LBound".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Information.LBound", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;

			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Information.LBound".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.LBound".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return;
				string arguments = Parentheses.GetContents(code, start, closeParen);
				if (arguments.Length > 0)
				{
					List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);
					string arrayName = parameters[0].Trim();
					string dimension;
					if (parameters.Count == 1)
					{
						dimension = "0";
					}
					else if (parameters.Count == 2)
					{
						dimension = parameters[1].Trim();
						dimension = NumericText.ToZeroBasedDimension(dimension);
						code = TextUtil.ReplaceAt(code, start + 1, closeParen - start - 1, parameters[0].Trim());
					}
					else
					{
						continue;
					}

					code = TextUtil.ReplaceAt(code, start + 1, arrayName.Length, arrayName + ".GetLowerBound(" + dimension);
					code = code.Remove(index, "Microsoft.VisualBasic.Information.LBound".Length + "(".Length);
					code = StringSearch.ReplaceInCode(code, " )", ")", true, true);
					code = StringSearch.ReplaceInCode(code, "( ", "(", true, true);
				}
			}
		}
	}


	private static void ConvertIsNothing(ref string code)
	{
		// Microsoft.VisualBasic.Information.IsNothing()
		if (code.Length < "Microsoft.VisualBasic.Information.IsNothing".Length)
			return;
		int index = -1;
		while (code.Length > index + 1 && (index = StringSearch.FindWord(code, "Microsoft.VisualBasic.Information.IsNothing", index + 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Information.IsNothing".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Information.IsNothing".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return;
				string argument = Parentheses.GetContents(code, start, closeParen);
				if (argument.Length > 0)
				{
					string comparison;
					if (closeParen + 1 < code.Length && StringSearch.IsFollowedBy(code, closeParen + 1, "== ", true, true))
					{
						int equalsIndex = TextUtil.IndexOfFrom(code, "==", closeParen + 1);
						if (StringSearch.IsFollowedBy(code, equalsIndex + "==".Length, "true", true, true))
						{
							code = code.Remove(equalsIndex, "== true".Length);
						}
						else if (StringSearch.IsFollowedBy(code, equalsIndex + "==".Length, "false", true, true))
						{
							code = code.Remove(equalsIndex, "== false".Length);
							code = code.Insert(index, "!");
							index++;
							start++;
							closeParen++;
						}
					}

					if (index > 0 && StringSearch.PreviousNonSpaceChar(code, index - 1) == '!')
					{
						comparison = argument + " != " + CSharpKeywords.Null;
						int notIndex = code.LastIndexOf('!', index - 1);
						code = TextUtil.ReplaceAt(code, notIndex, 1 + closeParen - notIndex, comparison);
					}
					else
					{
						comparison = argument + " == " + CSharpKeywords.Null;
						code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, comparison);
					}
				}
			}
		}
	}
	#endregion

	#region Microsoft.VisualBasic.Strings
	private static void ConvertFormatDateTime(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatDateTime()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatDateTime".Length)
			return;
		int index = code.Length;
		while (index > 0 && (index = StringSearch.FindWordBackward(code, "Microsoft.VisualBasic.Strings.FormatDateTime", index - 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Strings.FormatDateTime".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatDateTime".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return;
				string arguments = Parentheses.GetContents(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				string firstChar = "";

				List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);

				if (parameters.Count == 1)
				{
					firstChar = "G";
				}
				else if (parameters.Count == 2)
				{
					string format = parameters[1].Trim();

					if (TextUtil.EndsWithText(format, ".GeneralDate"))
						firstChar = "G";
					else if (TextUtil.EndsWithText(format, ".LongDate"))
						firstChar = "D";
					else if (TextUtil.EndsWithText(format, ".ShortDate"))
						firstChar = "d";
					else if (TextUtil.EndsWithText(format, ".LongTime"))
						firstChar = "T";
					else if (TextUtil.EndsWithText(format, ".ShortTime"))
						firstChar = "HH:mm";
				}
				else
				{
					continue;
				}

				code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, parameters[0].Trim() + ".ToString(\"" + firstChar + "\")");
			}
		}
	}


	private static bool ConvertFormatCurrency(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatCurrency()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatCurrency".Length)
			return false;
		bool converted = false;
		int index = code.Length;
		while (index > 0 && (index = StringSearch.FindWordBackward(code, "Microsoft.VisualBasic.Strings.FormatCurrency", index - 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return false;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Strings.FormatCurrency".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatCurrency".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return false;
				string arguments = Parentheses.GetContents(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);

				if (parameters.Count == 1)
				{
					string value = parameters[0].Trim();

					if (!TypeInference.IsStringExpression(value))
					{
						code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, "string.Format(\"{0:C}\", " + value + ")");
						converted = true;
					}
				}
			}
		}
		return converted;
	}


	private static bool ConvertFormatNumber(ref string code)
	{
		// Converts Microsoft.VisualBasic.Strings.FormatNumber()
		if (code.Length < "Microsoft.VisualBasic.Strings.FormatNumber".Length)
			return false;
		bool converted = false;

		int index = code.Length;
		while (index > 0 && (index = StringSearch.FindWordBackward(code, "Microsoft.VisualBasic.Strings.FormatNumber", index - 1, false)) > -1)
		{
			if (AppCore.CancelRequested)
				return false;
			if (StringSearch.NextNonSpaceChar(code, index + "Microsoft.VisualBasic.Strings.FormatNumber".Length) == '(')
			{
				int start = index + "Microsoft.VisualBasic.Strings.FormatNumber".Length;
				int closeParen = Parentheses.FindClosing(code, start);
				if (closeParen == -1)
					return false;
				string arguments = Parentheses.GetContents(code, start, closeParen);
				if (arguments.Length == 0)
					continue;

				List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);

				if (parameters.Count <= 2)
				{
					string value = parameters[0].Trim();

					if (!TypeInference.IsStringExpression(value))
					{
						string formatString;

						if (parameters.Count == 1)
						{
							formatString = "\"{0:N}\"";
						}
						else
						{
							string digits = parameters[1].Trim();
							if (!NumericText.IsIntegerLiteral(digits))
								continue;

							formatString = "\"{0:N" + digits + "}\"";
						}

						code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, "string.Format(" + formatString + ", " + value + ")");
						converted = true;
					}
				}
			}
		}
		return converted;
	}

	private static void ConvertMsgBox(ref string code)
	{
		if (code.IndexOf('.') == -1)
			return;

		if (!UseWindowsFormsMsgBox && !UseWpfMsgBox)
			return;

		if (code.Length < "Microsoft.VisualBasic".Length || TextUtil.IndexOfOrdinal(code, "Microsoft.VisualBasic") == -1)
			return;

		if (code.Length > "Microsoft.VisualBasic.MsgBoxResult.".Length && TextUtil.IndexOfOrdinal(code, "Microsoft.VisualBasic.MsgBoxResult") > -1)
		{
			if (UseWindowsFormsMsgBox)
			{
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.Forms.DialogResult.OK", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Ignore", "System.Windows.Forms.DialogResult.Ignore", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.Forms.DialogResult.Yes", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.Forms.DialogResult.No", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Retry", "System.Windows.Forms.DialogResult.Retry", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Abort", "System.Windows.Forms.DialogResult.Abort", false, false);
			}
			else if (UseWpfMsgBox)
			{
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.OK", "System.Windows.MessageBoxResult.OK", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Cancel", "System.Windows.MessageBoxResult.Cancel", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.Yes", "System.Windows.MessageBoxResult.Yes", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.MsgBoxResult.No", "System.Windows.MessageBoxResult.No", false, false);
			}
		}

		if (code.Length > "Microsoft.VisualBasic.Constants.".Length && TextUtil.IndexOfOrdinal(code, "Microsoft.VisualBasic.Constants") > -1)
		{
			if (UseWindowsFormsMsgBox)
			{
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.Forms.DialogResult.OK", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.Forms.DialogResult.Cancel", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbIgnore", "System.Windows.Forms.DialogResult.Ignore", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.Forms.DialogResult.Yes", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.Forms.DialogResult.No", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbRetry", "System.Windows.Forms.DialogResult.Retry", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbAbort", "System.Windows.Forms.DialogResult.Abort", false, false);
			}
			else if (UseWpfMsgBox)
			{
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbOK", "System.Windows.MessageBoxResult.OK", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbCancel", "System.Windows.MessageBoxResult.Cancel", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbYes", "System.Windows.MessageBoxResult.Yes", false, false);
				code = StringSearch.ReplaceInCode(code, "Microsoft.VisualBasic.Constants.vbNo", "System.Windows.MessageBoxResult.No", false, false);
			}
		}

		if (code.Length > "Microsoft.VisualBasic.Interaction.MsgBox(".Length)
		{
			int index = StringSearch.FindText(code, "Microsoft.VisualBasic.Interaction.MsgBox(", 0, false);
			if (index > -1)
			{
				int openParen = code.IndexOf('(', index);
				string arguments = Parentheses.GetContents(code, openParen);

				if (arguments.Length == 0)
					return;

				List<string> parameters = StringSearch.SplitTopLevel(arguments, ',', false);

				string newArguments = "";

				switch (parameters.Count)
				{
					case 1:
						newArguments = parameters[0];
						break;
					case 2:
					{
						string prompt = parameters[0].Trim();
						string buttons = parameters[1].Trim();
						string options;
						if (UseWindowsFormsMsgBox)
							options = GetWindowsFormsMsgBoxOptions(buttons);
						else if (UseWpfMsgBox)
							options = GetWpfMsgBoxOptions(buttons);
						else
							options = "";
						if (options.Length == 0)
							return;
						newArguments = prompt + ", " + "string.Empty" + ", " + options;
						break;
					}
					case 3:
					{
						string prompt = parameters[0].Trim();
						string buttons = parameters[1].Trim();
						string title = parameters[2].Trim();
						if (buttons.Length > 0)
						{
							string options;
							if (UseWindowsFormsMsgBox)
								options = GetWindowsFormsMsgBoxOptions(buttons);
							else if (UseWpfMsgBox)
								options = GetWpfMsgBoxOptions(buttons);
							else
								options = "";
							if (options.Length == 0)
								return;
							newArguments = prompt + ", " + title + ", " + options;
						}
						else // the buttons argument was left out
						{
							newArguments = prompt + ", " + title;
						}
						break;
					}
				}

				int closeParen = Parentheses.FindClosing(code, openParen);

				if (UseWindowsFormsMsgBox)
				{
					code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, "System.Windows.Forms.MessageBox.Show(" + newArguments + ")");
				}
				else if (UseWpfMsgBox)
				{
					code = TextUtil.ReplaceAt(code, index, 1 + closeParen - index, "System.Windows.MessageBox.Show(" + newArguments + ")");
				}
			}
		}
	}

	public static bool UseWindowsFormsMsgBox
	{
		get
		{
			if (ProjectContext.Current.HasProjectType)
			{
				if (Options.Current.UseProjectTypeForMsgBox && ProjectContext.Current.IsWindowsFormsProject)
					return true;
			}
			else if (Options.Current.MsgBoxMode == MsgBoxConversion.MsgBoxToWinForms)
				return true;

			return false;
		}
	}

	public static bool UseWpfMsgBox
	{
		get
		{
			if (ProjectContext.Current.HasProjectType)
			{
				if (Options.Current.UseProjectTypeForMsgBox && ProjectContext.Current.IsWpfProject)
					return true;
			}
			else if (Options.Current.MsgBoxMode == MsgBoxConversion.MsgBoxToWPF)
				return true;

			return false;
		}
	}

	private static string GetWindowsFormsMsgBoxOptions(string buttons)
	{
		string endFunc = "", endIcon = "", endSel = "", endMsgBoxOptions = "";
		buttons = StringSearch.ReplaceInCode(buttons, "|", "+", true, true);

		List<string> bitOperators = StringSearch.SplitTopLevel(buttons, '+', false);

		for (int i = 0; i <= bitOperators.Count - 1; i++)
		{
			string bitOperator;

			int dotIndex = bitOperators[i].LastIndexOf('.');
			if (dotIndex == -1)
			{
				bitOperator = bitOperators[i].Trim();
			}
			else
			{
				bitOperator = bitOperators[i].Substring(dotIndex + 1).Trim();
			}


			switch (bitOperator.ToUpper())
			{
				case "ABORTRETRYIGNORE": case "VBABORTRETRYIGNORE":
					endFunc += "MessageBoxButtons.AbortRetryIgnore + ";
					break;
				case "OKONLY": case "VBOKONLY":
					endFunc += "MessageBoxButtons.OK + ";
					break;
				case "OKCANCEL": case "VBOKCANCEL":
					endFunc += "MessageBoxButtons.OKCancel + ";
					break;
				case "YESNO": case "VBYESNO":
					endFunc += "MessageBoxButtons.YesNo + ";
					break;
				case "YESNOCANCEL": case "VBYESNOCANCEL":
					endFunc += "MessageBoxButtons.YesNoCancel + ";
					break;
				case "RETRYCANCEL": case "VBRETRYCANCEL":
					endFunc += "MessageBoxButtons.RetryCancel + ";
					break;
				case "CRITICAL": case "VBCRITICAL":
					endIcon += "MessageBoxIcon.Error + ";
					break;
				case "QUESTION": case "VBQUESTION":
					endIcon += "MessageBoxIcon.Question + ";
					break;
				case "EXCLAMATION": case "VBEXCLAMATION":
					endIcon += "MessageBoxIcon.Exclamation + ";
					break;
				case "INFORMATION": case "VBINFORMATION":
					endIcon += "MessageBoxIcon.Information + ";
					break;
				case "VBDEFAULTBUTTON1": case "DEFAULTBUTTON1":
					endSel += "MessageBoxDefaultButton.Button1 + ";
					break;
				case "VBDEFAULTBUTTON2": case "DEFAULTBUTTON2":
					endSel += "MessageBoxDefaultButton.Button2 + ";
					break;
				case "VBDEFAULTBUTTON3": case "DEFAULTBUTTON3":
					endSel += "MessageBoxDefaultButton.Button3 + ";
					break;
				case "MSGBOXRTLREADING": case "VBMSGBOXRTLREADING":
					endMsgBoxOptions += "MessageBoxOptions.RtlReading + ";
					break;
				case "MSGBOXRIGHT": case "VBMSGBOXRIGHT":
					endMsgBoxOptions += "MessageBoxOptions.RightAlign + ";
					break;

				default:
					return "";
			}
		}
		string endButtons = endFunc.TrimEnd(' ', '+');
		if (endButtons.Length == 0)
			endButtons = "MessageBoxButtons.OK";

		if (endIcon.Length > 0)
			endButtons += ", " + endIcon.TrimEnd(' ', '+');

		if (endSel.Length > 0)
		{
			if (endIcon.Length == 0)
				endButtons += ", MessageBoxIcon.None"; // the button default has to come after the icon

			endButtons += ", " + endSel.TrimEnd(' ', '+');
		}

		if (endMsgBoxOptions.Length > 0)
			endButtons += ", " + endMsgBoxOptions.TrimEnd(' ', '+');

		return endButtons;
	}

	private static string GetWpfMsgBoxOptions(string buttons)
	{
		string endFunc = "", endIcon = "", endSel = "", endMsgBoxOptions = "";
		buttons = StringSearch.ReplaceInCode(buttons, "|", "+", true, true);

		List<string> bitOperators = StringSearch.SplitTopLevel(buttons, '+', false);

		bool hasOk = false, hasYes = false, hasOkCancel = false, hasNo = false, hasThirdCancel = false;

		for (int i = 0; i <= bitOperators.Count - 1; i++)
		{
			string bitOperator;

			int dotIndex = bitOperators[i].LastIndexOf('.');
			if (dotIndex == -1)
			{
				bitOperator = bitOperators[i].Trim();
			}
			else
			{
				bitOperator = bitOperators[i].Substring(dotIndex + 1).Trim();
			}


			switch (bitOperator.ToUpper())
			{
				case "OKONLY": case "VBOKONLY":
					endFunc += "System.Windows.MessageBoxButton.OK + ";
					hasOk = true;
					break;
				case "OKCANCEL": case "VBOKCANCEL":
					endFunc += "System.Windows.MessageBoxButton.OKCancel + ";
					hasOk = true;
					hasOkCancel = true;
					break;
				case "YESNO": case "VBYESNO":
					endFunc += "System.Windows.MessageBoxButton.YesNo + ";
					hasYes = true;
					hasNo = true;
					break;
				case "YESNOCANCEL": case "VBYESNOCANCEL":
					endFunc += "System.Windows.MessageBoxButton.YesNoCancel + ";
					hasYes = true;
					hasNo = true;
					hasThirdCancel = true;
					break;
				case "CRITICAL": case "VBCRITICAL":
					endIcon += "System.Windows.MessageBoxImage.Error + ";
					break;
				case "QUESTION": case "VBQUESTION":
					endIcon += "System.Windows.MessageBoxImage.Question + ";
					break;
				case "EXCLAMATION": case "VBEXCLAMATION":
					endIcon += "System.Windows.MessageBoxImage.Exclamation + ";
					break;
				case "INFORMATION": case "VBINFORMATION":
					endIcon += "System.Windows.MessageBoxImage.Information + ";
					break;
				case "DEFAULTBUTTON1": case "VBDEFAULTBUTTON1":
					if (hasYes)
						endSel += "System.Windows.MessageBoxResult.Yes + ";
					else if (hasOk)
						endSel += "System.Windows.MessageBoxResult.OK + ";
					break;
				case "DEFAULTBUTTON2": case "VBDEFAULTBUTTON2":
					if (hasOkCancel)
						endSel += "System.Windows.MessageBoxResult.Cancel + ";
					else if (hasNo)
						endSel += "System.Windows.MessageBoxResult.No + ";
					break;
				case "DEFAULTBUTTON3": case "VBDEFAULTBUTTON3":
					if (hasThirdCancel)
						endSel += "System.Windows.MessageBoxResult.Cancel + ";
					break;
				case "MSGBOXRTLREADING": case "VBMSGBOXRTLREADING":
					endMsgBoxOptions += "System.Windows.MessageBoxOptions.RtlReading + ";
					break;
				case "MSGBOXRIGHT": case "VBMSGBOXRIGHT":
					endMsgBoxOptions += "System.Windows.MessageBoxOptions.RightAlign + ";
					break;

				default:
					return "";
			}
		}

		string endButtons = endFunc.TrimEnd(' ', '+');
		if (endButtons.Length == 0)
			endButtons = "System.Windows.MessageBoxButton.OK";

		if (endIcon.Length > 0)
			endButtons += ", " + endIcon.TrimEnd(' ', '+');

		if (endSel.Length > 0)
		{
			if (endIcon.Length == 0)
				endButtons += ", System.Windows.MessageBoxImage.None"; // the button default has to come after the icon

			endButtons += ", " + endSel.TrimEnd(' ', '+');
		}

		if (endMsgBoxOptions.Length > 0)
			endButtons += ", " + endMsgBoxOptions.TrimEnd(' ', '+');

		return endButtons;
	}
	#endregion
}
