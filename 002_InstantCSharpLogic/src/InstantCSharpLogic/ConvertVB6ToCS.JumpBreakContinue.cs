using System;
using System.Text;

partial class ConvertVB6ToCS
{
	private sealed class JumpTarget
	{
		private readonly string _customStatementIfStatementMatch = "";
		private bool ContinueLabelIsNeeded = false, ExitLabelIsNeeded = false;
		internal JumpStatementType StatementType { get; }
		internal bool IsIterator { get; }
		internal int ExitLabelNumber { get; private set; } = 0;
		internal int ContinueLabelNumber { get; private set; } = 0;
		internal bool CustomFlagIsNeeded { get; private set; } = false;
		internal bool DefaultFlagValue { get; private set; } = false;
		internal JumpTarget(JumpStatementType statementType) { StatementType = statementType; }
		internal JumpTarget(JumpStatementType statementType, string customStatementIfStatementMatch) : this(statementType) { _customStatementIfStatementMatch = customStatementIfStatementMatch; }
		internal JumpTarget(JumpStatementType statementType, bool isIterator) : this(statementType) { IsIterator = isIterator; }
		internal void SetCustomFlag(bool defaultFlagValue)
		{
			CustomFlagIsNeeded = true;
			DefaultFlagValue = defaultFlagValue;
		}
		internal JumpTarget Clone
		{
			get { return (JumpTarget)MemberwiseClone(); }
		}
		internal void RequireContinueLabel(ref int counter)
		{
			ContinueLabelIsNeeded = true;
			if (ContinueLabelNumber == 0)
			{
				++counter;
				ContinueLabelNumber = counter;
			}
		}
		internal void RequireExitLabel(ref int counter)
		{
			ExitLabelIsNeeded = true;
			if (ExitLabelNumber == 0)
			{
				++counter;
				ExitLabelNumber = counter;
			}
		}
		internal void AppendContinueSuffix(String indent, StringBuilder stringBuilder, JumpStatementType jumpToStatementTypeToAppendASuffix)
		{
			if (StatementType == jumpToStatementTypeToAppendASuffix)
			{
				if (_customStatementIfStatementMatch != null && _customStatementIfStatementMatch.Length > 0)
				{
					if (TextUtility.BeginsWith(_customStatementIfStatementMatch, "\r\n"))
						stringBuilder.Append(_customStatementIfStatementMatch);
					else
						stringBuilder.Append("\r\n" + StringHelper.GetLeadingWhitespace(indent) + "\t" + _customStatementIfStatementMatch);
				}

				if (ContinueLabelIsNeeded)
					stringBuilder.Append("\r\n" + StringHelper.GetLeadingWhitespace(indent) + "\tContinueLabel" + ContinueLabelNumber.ToString() + ":");
			}
		}
		internal void AppendExitSuffix(String indent, StringBuilder stringBuilder, JumpStatementType jumpToStatementTypeToAppendASuffix)
		{
			if (StatementType == jumpToStatementTypeToAppendASuffix)
			{
				if (ExitLabelIsNeeded)
					stringBuilder.Append("\r\n" + StringHelper.GetLeadingWhitespace(indent) + "ExitLabel" + ExitLabelNumber.ToString() + ":");
			}
		}
	}
}
