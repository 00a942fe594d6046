/*
 * Pairs a line of code with the condition symbol of the conditional-compilation block it came
 * from, so that a list of such lines can be rebuilt as one CRLF-joined text wrapped in #if and
 * #endif.
 */
using System.Collections.Generic;

internal sealed class ConditionalCodeLine
{
	private readonly string _code;
	private readonly string _conditionSymbol;
	public ConditionalCodeLine(string code, ConditionalCompilationTracker conditionalBlock)
	{
		_code = code;
		_conditionSymbol = conditionalBlock._g1107;
	}

	public static string JoinItems(List<ConditionalCodeLine> items)
	{
		// Example: the symbols "", "A", "A" give the first line, then #if A, then both A lines,
		// then a closing #endif.
		string lastSymbol = "";
		string preprocessingCode = "";
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i]._conditionSymbol != lastSymbol)
			{
				if (lastSymbol.Length > 0)
				{
					preprocessingCode += "\r\n#endif";
				}
				if (items[i]._conditionSymbol.Length > 0)
				{
					preprocessingCode += "\r\n#if " + items[i]._conditionSymbol;
				}
			}
			lastSymbol = items[i]._conditionSymbol;
			preprocessingCode += "\r\n" + items[i]._code;
		}
		if (lastSymbol.Length > 0)
		{
			preprocessingCode += "\r\n#endif";
		}
		return preprocessingCode;
	}
	public ConditionalCodeLine Clone
	{
		get
		{
			return (ConditionalCodeLine)MemberwiseClone();
		}
	}
}
