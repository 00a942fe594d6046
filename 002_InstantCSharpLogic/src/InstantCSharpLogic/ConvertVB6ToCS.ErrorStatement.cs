/*
 * Converts VB6 "On Error GoTo" handling into a C# try/catch around a method body. Initialize scans
 * forward from the method start to find handler labels and inserts setup lines into the statement
 * list. ConvertOnErrorStatement then rewrites each On Error line, and IndentStatement indents body
 * lines while a handler is active. When the handler label is reached, AppendCatchBlock emits a
 * catch that jumps to it, or that switches on ActiveErrorHandler when there are several targets.
 * Clone gives each copy its own handler list.
 */
using System;
using System.Collections.Generic;
using System.Text;

partial class Copyright_LorriVik_g2281
{
	private sealed class ErrorStatementHandler
	{
		/// <summary>
		/// counter is the position after which lines are inserted, and it advances past each insert
		/// so the caller resumes after them; e.g. counter 5 with multiple handlers puts the
		/// declaration at 6, a blank line at 7 and _g1687._g1799 at 8, leaving counter at 8.
		/// </summary>
		internal void Initialize(List<String> statements, int index, ref int counter, String indent, bool isGlobal)
		{
			_errorHandlers.Clear();
			_labelCalled = false;
			Indent = indent;
			_isGlobal = isGlobal;
			HasErrorHandler = FindErrorHandlers(statements, index);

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
				statements.Insert(counter, indent + _g1687._g1799);

				// The bounds check keeps this from reading past the end when the inserted line is
				// the last one.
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
				// Expects a line that begins with On Error GoTo after leading whitespace; the
				// label is whatever follows, trimmed.
				String errorHandler = statement.TrimStart().Substring("On Error GoTo".Length).Trim();
				// GoTo 0 with several targets sets ActiveErrorHandler to null, so the catch switch
				// falls to default and rethrows.
				if (errorHandler == "0")
				{
					if (HasMultipleHandlers)
						statement = _g1575.Copyright_LorriVik_g1586(statement) + "ActiveErrorHandler = null;";
					else
						statement = Copyright_LorriVik_g316._g327(statement);
				}
				else if (errorHandler.Length > 0)
				{
					// With a single target the line is dropped because the catch jumps straight to
					// the label. Labels are recorded once, in first-seen order, which fixes the
					// case order later.
					if (HasMultipleHandlers)
						statement = _g1575.Copyright_LorriVik_g1586(statement) + "ActiveErrorHandler = \"" + errorHandler + "\";";
					else
						statement = "";

					if (!_errorHandlers.Contains(errorHandler))
						_errorHandlers.Add(errorHandler);
				}
			}
		}

		/// <summary>
		/// Only the first matching label emits a catch: _labelCalled blocks later ones, and
		/// clearing HasErrorHandler stops further indenting and rewriting. labelCalled reports
		/// whether a catch has been emitted by this or any earlier call.
		/// </summary>
		internal void AppendCatchBlock(StringBuilder stringBuilder, String label, out bool labelCalled)
		{
			if (HasErrorHandler && !_labelCalled && _errorHandlers.Contains(label))
			{
				_labelCalled = true;
				stringBuilder.Append("\r\n" + Indent + "}\r\n" + Indent + "catch\r\n" + Indent + "{");

				if (HasMultipleHandlers)
				{
					// E.g. labels ErrA and ErrB give case "ErrA": goto ErrA; case "ErrB": goto
					// ErrB; default: throw;.
					stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + "switch (ActiveErrorHandler)\r\n" + Indent + _g1650._g1665 + "{");
					for (int i = 0; i < _errorHandlers.Count; i++)
					{
						stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + _g1650._g1665 + "case \"" + _errorHandlers[i] + "\":");
						stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + _g1650._g1665 + _g1650._g1665 + "goto " + _errorHandlers[i] + ";");
					}
					stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + _g1650._g1665 + "default:");
					stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + _g1650._g1665 + _g1650._g1665 + "throw;");
					stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + "}");
				}
				else
					stringBuilder.Append("\r\n" + Indent + _g1650._g1665 + "goto " + label + ";");

				stringBuilder.Append("\r\n" + Indent + "}");

				HasErrorHandler = false;
			}

			labelCalled = _labelCalled;
		}

		/// <summary>
		/// Adds one _g1650._g1665 level to non-blank body lines. It skips the inserted
		/// _g1687._g1799 line, the ActiveErrorHandler declaration, lines starting with _g1687._g349
		/// or _g1687._g1794, and method ends, and does nothing when Indent is empty.
		/// </summary>
		internal void IndentStatement(ref String statement)
		{
			if (HasErrorHandler)
			{
				if (Indent.Length > 0)
				{
					String trimmedStatement = statement.Trim();
					if (trimmedStatement.Length > 0 && trimmedStatement != _g1687._g1799 && !_g1575.Copyright_LorriVik_g1591(trimmedStatement, 0, "Dim ActiveErrorHandler ", false, true) && !_g1575.Copyright_LorriVik_g1591(trimmedStatement, 0, _g1687._g349, false, true) && !_g1575.Copyright_LorriVik_g1591(trimmedStatement, 0, _g1687._g1794, false, true) && !_g1840.IsMethodEnd(trimmedStatement, false))
						statement = _g1650._g1665 + statement;
				}
			}
		}

		/// <summary>
		/// Scans until the method end, or for global code until a line starting with _g1687._g1794,
		/// _g349, _g347, End Get or End Set. It returns true if any non-zero label was named. It
		/// returns false early when a line beginning with an already-seen label and a colon sits at
		/// nesting depth above zero.
		/// </summary>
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

				if (statement.Length == 0 || _g558._g565(statement, Copyright_LorriVik_g316._g319))
					continue;

				String commentText;
				Copyright_LorriVik_g316._g325(ref statement, out commentText);

				if (_isGlobal)
				{
					if (_g1575.Copyright_LorriVik_g1591(statement, 0, _g1687._g1794, false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, _g1687._g349, false, true))
						break;
					else if (_g1575.Copyright_LorriVik_g1591(statement, 0, _g1687._g347, false, true))
						break;
					else if (_g1575.Copyright_LorriVik_g1591(statement, 0, "End Get", false, true) || _g1575.Copyright_LorriVik_g1591(statement, 0, "End Set", false, true))
						break;
				}
				else if (_g1840.IsMethodEnd(statement, blockType != null))
					break;

				bool blockTypeChanged;
				_g1840.TrackCompetingLongBlocks(statement, ref blockType, out blockTypeChanged);

				if (_g1840.IsLongBlockEnd(statement))
				{
					// The depth floors at zero, so an unmatched end cannot make it negative.
					if (blockLevel > 0)
						--blockLevel;
				}
				else if (_g1840.IsLongBlockStart(statement, false))
					++blockLevel;

				if (_g1575.Copyright_LorriVik_g1591(statement, 0, "On Error GoTo", false, true))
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
						if (_g1575.Copyright_LorriVik_g1591(statement, 0, label + ":", false, false) && blockLevel > 0)
							return false;
					}
				}
			}

			// && binds tighter than ||: two or more distinct labels, or one label plus a GoTo 0,
			// need the ActiveErrorHandler variable so that 0 can be stored as null.
			HasMultipleHandlers = possibleErrorHandlerLabels.Count > 1 || hasNoHandler && possibleErrorHandlerLabels.Count > 0;
			return hasHandler;
		}

		internal ErrorStatementHandler Clone
		{
			get
			{
				// Replaces the list reference shared by MemberwiseClone with the result of
				// _g580._g487 over _errorHandlers.
				ErrorStatementHandler clone = (ErrorStatementHandler)MemberwiseClone();
				clone._errorHandlers = _g580._g487<string>(_errorHandlers, null);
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
