using System;
using System.Collections.Generic;
using System.Text;

partial class ConvertVB6ToCS
{
	private sealed class ErrorStatementHandler
	{
		internal void Initialize(List<String> statements, int index, ref int counter, String indent, bool isGlobal)
		{
			_errorHandlers.Clear();
			_labelCalled = false;
			Indent = indent;
			HasErrorHandler = FindErrorHandlers(statements, index);
			_isGlobal = isGlobal;

			if (HasErrorHandler)
			{
				if (HasMultipleHandlers)
				{
					String errorVariableDeclarationStatement = indent + "Dim ActiveErrorHandler As String";
					++counter;
					statements.Insert(counter, errorVariableDeclarationStatement);
					++counter;
					statements.Insert(counter, "");
				}

				++counter;
				statements.Insert(counter, indent + Keywords.Try);

				if (counter + 1 < statements.Count && String.IsNullOrWhiteSpace(statements[counter + 1]))
					statements[counter + 1] = "ignore";
			}
		}

		internal void Reset()
		{
			HasErrorHandler = false;
			_labelCalled = false;
			_errorHandlers.Clear();
		}

		internal void ConvertOnErrorStatement(ref String statement)
		{
			if (HasErrorHandler)
			{
				String errorHandler = statement.TrimStart().Substring("On Error GoTo".Length).Trim();
				if (errorHandler == "0")
				{
					if (HasMultipleHandlers)
						statement = StringHelper.GetLeadingWhitespace(statement) + "ActiveErrorHandler = null;";
					else
						statement = ConverterBase.RemoveStatement(statement);
				}
				else if (errorHandler.Length > 0)
				{
					if (HasMultipleHandlers)
						statement = StringHelper.GetLeadingWhitespace(statement) + "ActiveErrorHandler = \"" + errorHandler + "\";";
					else
						statement = "";

					_errorHandlers.Add(errorHandler);
				}
			}
		}

		internal void AppendCatchBlock(StringBuilder stringBuilder, String label, out bool labelCalled)
		{
			if (HasErrorHandler && !_labelCalled && _errorHandlers.Contains(label))
			{
				_labelCalled = true;
				stringBuilder.Append("\r\n" + Indent + "}\r\n" + Indent + "catch\r\n" + Indent + "{");

				if (HasMultipleHandlers)
				{
					stringBuilder.Append("\r\n" + Indent + Formatting.Indent + "switch (ActiveErrorHandler)\r\n" + Indent + Formatting.Indent + "{");
					for (int i = 0; i < _errorHandlers.Count; i++)
					{
						stringBuilder.Append("\r\n" + Indent + Formatting.Indent + Formatting.Indent + "case \"" + _errorHandlers[i] + "\":");
						stringBuilder.Append("\r\n" + Indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "goto " + _errorHandlers[i] + ";");
					}
					stringBuilder.Append("\r\n" + Indent + Formatting.Indent + Formatting.Indent + "default:");
					stringBuilder.Append("\r\n" + Indent + Formatting.Indent + Formatting.Indent + Formatting.Indent + "throw;");
					stringBuilder.Append("\r\n" + Indent + Formatting.Indent + "}");
				}
				else
					stringBuilder.Append("\r\n" + Indent + Formatting.Indent + "goto " + label + ";");

				stringBuilder.Append("\r\n" + Indent + "}");

				HasErrorHandler = false;
			}

			labelCalled = _labelCalled;
		}

		internal void IndentStatement(ref String statement)
		{
			if (HasErrorHandler)
			{
				if (Indent.Length > 0)
				{
					String trimmedStatement = statement.Trim();
					if (trimmedStatement.Length > 0 && trimmedStatement != Keywords.Try && !StringHelper.StartsWith(trimmedStatement, 0, "Dim ActiveErrorHandler ", false, true) && !StringHelper.StartsWith(trimmedStatement, 0, Keywords.Property, false, true) && !StringHelper.StartsWith(trimmedStatement, 0, Keywords.Sub, false, true) && !BlockAnalyzer.IsMethodBoundary(trimmedStatement, false))
						statement = Formatting.Indent + statement;
				}
			}
		}

		private bool FindErrorHandlers(List<String> statements, int index)
		{
			HasMultipleHandlers = false;

			List<String> possibleErrorHandlerLabels = new List<string>();
			int blockLevel = 0;
			bool hasHandler = false;
			bool hasNoHandler = false;
			Stack<String> blockType = null;

			for (int i = index; i < statements.Count; i++)
			{
				String statement = statements[i].Trim();

				if (statement.Length == 0 || TextUtility.BeginsWith(statement, ConverterBase.CommentMarker))
					continue;

				String commentText;
				ConverterBase.RemoveComment(ref statement, out commentText);

				if (_isGlobal)
				{
					if (StringHelper.StartsWith(statement, 0, Keywords.Sub, false, true) || StringHelper.StartsWith(statement, 0, Keywords.Property, false, true))
						break;
					else if (StringHelper.StartsWith(statement, 0, Keywords.Function, false, true))
						break;
				}
				else if (BlockAnalyzer.IsMethodBoundary(statement, blockType != null))
					break;

				bool blockTypeChanged;
				BlockAnalyzer.UpdateBlockType(statement, ref blockType, out blockTypeChanged);

				if (BlockAnalyzer.IsBlockEnd(statement))
				{
					if (blockLevel > 0)
						--blockLevel;
				}
				else if (BlockAnalyzer.IsBlockStart(statement, false))
					++blockLevel;

				if (StringHelper.StartsWith(statement, 0, "On Error GoTo", false, true))
				{
					String errorHandlerLabel = statement.Substring("On Error GoTo".Length).Trim();
					if (errorHandlerLabel == "0")
						hasNoHandler = true;
					else if (errorHandlerLabel.Length > 0 && !possibleErrorHandlerLabels.Contains(errorHandlerLabel))
					{
						possibleErrorHandlerLabels.Add(errorHandlerLabel);
						hasHandler = true;
					}
				}
				else if (statement.IndexOf(':') > -1)
				{
					// A handler label inside a nested block cannot be reached from the catch block.
					foreach (String label in possibleErrorHandlerLabels)
					{
						if (StringHelper.StartsWith(statement, 0, label + ":", false, false) && blockLevel > 0)
							return false;
					}
				}
			}

			HasMultipleHandlers = possibleErrorHandlerLabels.Count > 1 || hasNoHandler && possibleErrorHandlerLabels.Count > 0;
			return hasHandler;
		}

		internal ErrorStatementHandler Clone
		{
			get
			{
				ErrorStatementHandler clone = (ErrorStatementHandler)MemberwiseClone();
				clone._errorHandlers = CollectionHelper.Clone<string>(_errorHandlers, null);
				return clone;
			}
		}

		private bool _labelCalled;
		private bool _isGlobal;
		private List<String> _errorHandlers = new List<string>();
		private bool HasMultipleHandlers { get; set; }
		internal String Indent { get; private set; } = "";
		internal bool HasErrorHandler { get; private set; }
	}
}
