/*
 * Tracks, for one enclosing statement of a given _g3155 kind, whether generated code needs a
 * continue label and an exit label. The first time each label is requested, it takes its number
 * from a shared counter. _g3169 and _g3170 later append the custom text and ContinueLabelN: or
 * ExitLabelN: only when asked for this same kind. _g487 is a shallow copy.
 */
using System;
using System.Text;

partial class Copyright_LorriVik_g2281
{
	internal sealed class Copyright_LorriVik_g3156
	{
		private readonly string _customStatementIfStatementMatch = "";
		private bool ContinueLabelIsNeeded = false, ExitLabelIsNeeded = false;
		internal _g3155 _g3160 { get; }
		internal bool ElvaLin_g3161 { get; }
		internal int ExitLabelNumber { get; private set; } = 0;
		internal int ContinueLabelNumber { get; private set; } = 0;
		internal bool _g3164 { get; private set; } = false;
		internal bool _g3165 { get; private set; } = false;
		internal Copyright_LorriVik_g3156(_g3155 statementType) { _g3160 = statementType; }
		internal Copyright_LorriVik_g3156(_g3155 statementType, string customStatementIfStatementMatch) : this(statementType) { _customStatementIfStatementMatch = customStatementIfStatementMatch; }
		internal Copyright_LorriVik_g3156(_g3155 statementType, bool isIterator) : this(statementType) { ElvaLin_g3161 = isIterator; }
		internal void ElvaLin_g3166(bool defaultFlagValue)
		{
			_g3164 = true;
			_g3165 = defaultFlagValue;
		}
		internal Copyright_LorriVik_g3156 _g487
		{
			get { return (Copyright_LorriVik_g3156)MemberwiseClone(); }
		}
		/// <summary>
		/// The first request increments the shared counter and keeps the result; later requests
		/// reuse it. E.g. counter 3 gives ContinueLabel4 and leaves counter 4, so a later exit
		/// request gets ExitLabel5.
		/// </summary>
		internal void _g3167(ref int counter)
		{
			ContinueLabelIsNeeded = true;
			if (ContinueLabelNumber == 0)
			{
				++counter;
				ContinueLabelNumber = counter;
			}
		}
		internal void _g3168(ref int counter)
		{
			ExitLabelIsNeeded = true;
			if (ExitLabelNumber == 0)
			{
				++counter;
				ExitLabelNumber = counter;
			}
		}
		/// <summary>
		/// Custom text for which _g558._g565 with "\r\n" holds is appended as is; otherwise it gets
		/// a line break, the adjusted indent and a tab. The continue label always follows that
		/// text, so it lands at the end of the body.
		/// </summary>
		internal void _g3169(String indent, StringBuilder stringBuilder, _g3155 jumpToStatementTypeToAppendASuffix)
		{
			if (_g3160 == jumpToStatementTypeToAppendASuffix)
			{
				if (_customStatementIfStatementMatch != null && _customStatementIfStatementMatch.Length > 0)
				{
					if (_g558._g565(_customStatementIfStatementMatch, "\r\n"))
						stringBuilder.Append(_customStatementIfStatementMatch);
					else
						stringBuilder.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(indent) + "\t" + _customStatementIfStatementMatch);
				}

				if (ContinueLabelIsNeeded)
					stringBuilder.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(indent) + "\tContinueLabel" + ContinueLabelNumber.ToString() + ":");
			}
		}
		/// <summary>
		/// The exit label uses the indent without the extra tab, placing it outside the body.
		/// </summary>
		internal void _g3170(String indent, StringBuilder stringBuilder, _g3155 jumpToStatementTypeToAppendASuffix)
		{
			if (_g3160 == jumpToStatementTypeToAppendASuffix)
			{
				if (ExitLabelIsNeeded)
					stringBuilder.Append("\r\n" + _g1575.Copyright_LorriVik_g1586(indent) + "ExitLabel" + ExitLabelNumber.ToString() + ":");
			}
		}
	}
}
