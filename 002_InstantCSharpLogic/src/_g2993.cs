/*
 * Runs a line-by-line cleanup pass over VB source text and moves it toward C# forms, such as 0x
 * hex literals, '@'-escaped identifiers, null, this, Nullable types and DateTime constructors.
 * _g3013 splits the normalized source into a list of lines and walks it by index, sending each
 * line through a long, fixed sequence of text rewrites before appending it to a StringBuilder with
 * CRLF separators. Helpers take the current line by ref. Several of them also insert new lines
 * right after the current one, which the same loop processes later, or overwrite lines they have
 * consumed with the literal "ignore" so the loop skips them. Interpolation holes cut out of a line
 * are kept in static fields that FindInterpolatedStringEnd fills and JoinMultilineStrings empties.
 * A failure on any one line is caught, and the pass writes an error marker and the line text, then
 * goes on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.CodeConverter.CSharp.VB;

public static class _g2993
{
	/// <summary>
	/// TempColon and TempDash stand in for ':' and '-' while the lines of an XML literal are joined
	/// and scanned for its end. _g3023 applies them and _g3024 turns them back in the finally of
	/// that join.
	/// </summary>
	private const string TempColon = "Dorbevo_temp_colon";

	private const string TempDash = "Dorbevo_temp_dash";

	private const string MultilineTag = "DorbevoTempMultiline";

	/// <summary>
	/// JoinMultilineStrings inserts this marker right after the opening quote of a string literal
	/// that runs past its line. _g372 tests for it so that DoubleBackslashesInStrings leaves the
	/// backslashes in such strings unchanged.
	/// </summary>
	internal const string _g2997 = "DorbevoTempMultilineOpenTag";

	/// <summary>
	/// Inserted just before the closing quote of a joined string literal, so that together with
	/// _g2997 it brackets the literal's text.
	/// </summary>
	internal const string _g2998 = "DorbevoTempMultilineCloseTag";

	/// <summary>
	/// Removed together with the other markers when a joined string literal never finds its closing
	/// quote.
	/// </summary>
	internal const string _g2999 = "DorbevoTempMultilineSlashRSlashN";

	/// <summary>
	/// Replaces each doubled quote "" found between a joined string's opening quote and its closing
	/// quote.
	/// </summary>
	internal const string _g3000 = "DorbevoTempMultilineDoubleQuote";

	/// <summary>
	/// Placed between a string's line and each following line appended to it. If the string never
	/// closes, every occurrence becomes CRLF, so the original line breaks come back in the text
	/// written out.
	/// </summary>
	internal const string Copyright_LorriVik_g3001 = "DorbevoTempMultilineStringLiteralLineJoin";

	/// <summary>
	/// Type suffix characters. ConvertDateLiteralsAndTypeSuffixes turns all of them except '$' into
	/// letter suffixes on numeric literals. RemoveTypeCharacters deletes them from names and, where
	/// it finds a declaring context, adds the type given by TypeCharacterTypeName.
	/// </summary>
	private static readonly char[] TypeCharacters = { '%', '&', '#', '!', '@', '$' };

	/// <summary>
	/// IsVb6Code treats a line as VB6 code when it starts with one of these words followed by a
	/// space and then a character that _g798._g799 accepts.
	/// </summary>
	private static readonly IReadOnlyList<string> Vb6Keywords = new List<string> { "Set", "Let", "Kill", "Close", "Open" };

	/// <summary>
	/// Holds the same words as the next set, compared with exact case. Testing a word against both
	/// sets lets _g3010 find words that match a keyword only when case is ignored.
	/// EscapeReservedWords puts '@' in front of every occurrence of these words.
	/// </summary>
	private static readonly HashSet<string> EscapedKeywords = new HashSet<string>();

	private static readonly HashSet<string> EscapedKeywordsIgnoreCase = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	private const string TempPlaceholder = "dorbevo_temp";

	/// <summary>
	/// Numbers each interpolation hole taken out of a line so that every token is distinct. It is
	/// reset to zero in the finally of JoinMultilineStrings.
	/// </summary>
	private static int placeholderCount;

	/// <summary>
	/// Maps each token to the interpolation hole text it replaced. FindInterpolatedStringEnd adds
	/// entries, and JoinMultilineStrings writes the text back and clears the map. Being static, the
	/// map is shared by every call.
	/// </summary>
	private static Dictionary<string, string> Placeholders {
		get;
	} = new Dictionary<string, string>();

	static _g2993()
	{
		foreach (string keyword in _g810._g837)
		{
			if (!_g810.Copyright_LorriVik_g836.Contains(keyword))
			{
				EscapedKeywords.Add(keyword);
				EscapedKeywordsIgnoreCase.Add(keyword);
			}
		}

		EscapedKeywords.Add("system");
		EscapedKeywordsIgnoreCase.Add("system");
	}

	/// <summary>
	/// Has an empty body. Calling it makes the runtime run the static constructor first if it has
	/// not yet run, which fills both keyword sets.
	/// </summary>
	internal static void Copyright_LorriVik_g26()
	{
	}

	/// <summary>
	/// Returns true only for a word that is in the ignore-case set but not in the exact-case set,
	/// that is, a keyword written with different casing. For example, "System" is true because only
	/// "system" is stored, unless _g837 supplies that exact spelling.
	/// </summary>
	internal static bool _g3010(string word)
	{
		if (EscapedKeywordsIgnoreCase.Contains(word) && !EscapedKeywords.Contains(word))
			return true;
		return false;
	}

	private static void EscapeReservedWords(ref string line)
	{
		int openIndex = -1;
		// Each search starts one past the last '[' found. Every edit made for a bracket happens at
		// or after openIndex, so no earlier '[' is visited twice.
		while ((openIndex = _g1575._g1614(line, '[', openIndex + 1)) > -1) {
			if (AppCore._g43) return;
			// When _g290._g295 finds no partner (-1), the '[' stays as it is and the search moves
			// on. The word between the brackets must also pass _g798._g803 before anything is
			// changed.
			int closeIndex = _g290._g295(line, openIndex); if (closeIndex > -1) {
				string word = line.Substring(openIndex + 1, closeIndex - openIndex - 1); if (_g798._g803(word)) {
					if (openIndex > 0 && (word == _g1687._g1703 || word == _g1687.Copyright_LorriVik_g1731)) {
						// before is the text up to the bracket with trailing blanks trimmed, so
						// "As  [X]" and "As [X]" both test the same word just before the bracket.
						ReadOnlySpan<char> span = line.AsSpan(); ReadOnlySpan<char> before = span.Slice(0, openIndex).TrimEnd(); if (_g1575._g1592(before, before.Length - 1, "As", false, true) || _g1575._g1592(before, before.Length - 1, "Is", false, true) || _g1575._g1592(before, before.Length - 1, "New", false, true) || _g1575._g1592(before, before.Length - 1, "Of", false, true)) {
							if (word == _g1687._g1703) {
								// The replaced length 1 + closeIndex - openIndex covers both
								// brackets. For "As [X]", '[' is at 3 and ']' at 5, so 3
								// characters are replaced and the result is "As System.Delegate".
								line = _g558._g563(line, openIndex, 1 + closeIndex - openIndex, "System.Delegate"); continue;
							} else if (word != _g1687.Copyright_LorriVik_g1731)
								continue;
							line = _g558._g563(line, openIndex, 1 + closeIndex - openIndex, "System.Enum"); continue;
						}
					}

					// The closing bracket is removed first so that openIndex still points at '['.
					// After both removals the word starts at openIndex, and the character that
					// followed ']' now sits at closeIndex - 1.
					line = line.Remove(closeIndex, 1);
					line = line.Remove(openIndex, 1);
					if (_g810._g840(word)) {
						line = line.Substring(0, openIndex) + "@" + line.Substring(openIndex).TrimStart();
					} else if (_g810._g828(word)) {
						// Adds '@' to a _g810._g828 word unless both of these hold: it passes
						// _g1442._g1503 or is the _g1731 name, and it is either capitalised and
						// followed by '.' or comes after " As " or " New ". For
						// "[Integer].MaxValue", '[' is at 0 and ']' at 8, so after the removals
						// index 7 holds '.', which gives the dot-follows case.
						if ((!_g1442._g1503(word) && word != _g1687.Copyright_LorriVik_g1731) || ((closeIndex - 1 >= line.Length || line[closeIndex - 1] != '.' || !char.IsUpper(word[0])) && !_g1575._g1592(line, openIndex - 1, " As ", false, false) && !_g1575._g1592(line, openIndex - 1, " New ", false, false)))
							line = line.Substring(0, openIndex) + "@" + line.Substring(openIndex).TrimStart();
					}
				}
			}
		}

		// After '@' is inserted, keywordIndex++ moves the index to the word's new start. The next
		// search from keywordIndex + 1 therefore cannot find the same occurrence again.
		foreach (string keyword in EscapedKeywords) {
			int keywordIndex = -1; while ((keywordIndex = _g1575._g1614(line, keyword, keywordIndex + 1, true)) > -1) {
				line = line.Insert(keywordIndex, "@");
				keywordIndex++;
			}
		}

		if (line.IndexOf('.') > -1) {
			foreach (string keyword in _g810.Copyright_LorriVik_g836) {
				// The search pattern is '.' plus the word, so keywordIndex points at the dot and
				// the member name starts at keywordIndex + 1.
				int keywordIndex = -1; while ((keywordIndex = _g1575._g1614(line, '.' + keyword, keywordIndex + 1, false)) > -1) {
					if (AppCore._g43) return;
					// The continue branches leave keywordIndex at the match, so the next search
					// still starts past it and the loop moves forward.
					if (keyword == "gettype")
						continue;
					ReadOnlySpan<char> before = line.AsSpan().Slice(0, keywordIndex);
					// A member after "System" or "System.Reflection" gets no '@'. "new" after Me,
					// MyBase or MyClass is also left as written.
					if (_g1575._g1592(before, before.Length - 1, "System", false, false) || _g1575._g1592(before, before.Length - 1, "System.Reflection", false, false))
						continue;
					if (keyword == "new" && (_g1575._g1592(before, before.Length - 1, "Me", false, false) || _g1575._g1592(before, before.Length - 1, "MyBase", false, false) || _g1575._g1592(before, before.Length - 1, "MyClass", false, false)))
						continue;
					// The member text is copied from the line, so the spelling found in the source
					// follows the '@'. keywordIndex++ then steps over the inserted character.
					string member = line.Substring(keywordIndex + 1, keyword.Length); line = _g558._g563(line, keywordIndex + 1, keyword.Length, "@" + member); keywordIndex++;
				}
			}
		}
	}

	/// <summary>
	/// Tells a REM comment apart from a name that starts with the same letters, judging by what
	/// follows "REM" in the trimmed text. The end of the text or whitespace means a comment. A
	/// character accepted by _g798.ElvaLin_g801, a digit or '_' means a name, so "Remove(x)"
	/// returns false when 'o' is accepted. Any other character, such as ':', means a comment.
	/// </summary>
	private static bool IsRemComment(string line)
	{
		if (_g1575.Copyright_LorriVik_g1591(line, 0, "REM", true, false)) {
			string trimmed = line.Trim(); if (trimmed.Length == 3)
				return true;
			if (char.IsWhiteSpace(trimmed[3]))
				return true;
			if (_g798.ElvaLin_g801(trimmed[3]) || char.IsDigit(trimmed[3]) || trimmed[3] == '_')
				return false; return true;
		}

		return false;
	}

	/// <summary>
	/// Main pass. Returns the converted text, or "" once AppCore._g43 is set. codeLineCount is the
	/// final size of the list minus the blank and comment lines counted on the way. skipFile is set
	/// when the application-events check finds an empty class in an ApplicationEvents.vb file.
	/// </summary>
	public static string _g3013(string source, out int codeLineCount, bool isFragment, string fileName, out bool skipFile)
	{
		skipFile = false;
		// Start time. The elapsed ticks are reported only when profiling is on.
		int startTicks = Environment.TickCount;
		codeLineCount = 0;

		// The source is normalized by _g1360 before it is split, and the builder starts with
		// capacity equal to the source length.
		_g1360.Copyright_LorriVik_g1566(ref source);
		List<string> lines = _g1575._g1590(source);

		StringBuilder output = new StringBuilder(source.Length);

		// Logical-line joining state. When a line continues, its text waits in continuationPrefix,
		// and the next iteration puts it in front of the new line and clears inContinuation.
		bool inContinuation = false;
		string continuationPrefix = "";

		int blankLineCount = 0;
		int commentLineCount = 0;
		bool inEnum = false;
		// IsLineContinued sets these two flags by ref while it decides whether a line continues.
		// They keep their values across iterations.
		bool queryContinuation = false;
		bool attributeContinuation = false;
		// Set the first time the header block below runs, so the _g2760._g2018 header calls are
		// tried at most once per call of this method.
		bool isOption = false;

		bool profiling = Copyright_LorriVik_g721._g732;

		string line = "";

		int index = -1;

		// index starts at -1 and is incremented at the top of the try, so every continue moves on
		// to the next line. lines.Count is read again on each pass because lines are inserted
		// while the loop runs.
		while (index < lines.Count - 1) {
            if (AppCore._g43) return "";
            Copyright_LorriVik_g886._g900();
			string trailingComment = "";
			// Per-line try. An exception in any step writes an error marker and the text held in
			// _g5._g7, and processing goes on with the next line.
			try {
				index++;
				// Helpers increment insertIndex before each Insert, so the lines they add land
				// directly after the current one and keep their order.
				int insertIndex = index;

				// Removes trailing zero-width spaces (U+200B).
				line = lines[index].TrimEnd('\u200B');

				// Lines consumed by an earlier join were overwritten with "ignore" and produce no
				// output. The continue skips the append at KeepIterating.
				if (line == "ignore")
					continue;

				// _g5._g7 is the text the catch block writes. It is set again once continuation
				// joining is done, so a failure after that point shows the joined line.
				_g5._g7 = line;
				_g5._g8 = line;

				if (profiling) {
					Copyright_LorriVik_g721.Copyright_LorriVik_g736(line, "CleanupPass", fileName, false);
				}

				// Header insertion when the comment option equals _g2575.NoComments. It fires at
				// the first line that meets all of these: not inside a continuation, not a
				// fragment, not empty, not starting with '#', either a "'''" line or not a _g317
				// comment, and not starting with "Option ". If a header was written, a CRLF
				// follows it unless the next line exists and is blank.
				if (inContinuation == false && isFragment == false && isOption == false && Options.Copyright_LorriVik_g2561._g2597 == _g2575.NoComments && line.Length > 0 && !_g1575.Copyright_LorriVik_g1591(line, 0, '#', true)) {
					if (_g558._g565(line, "'''") || !_g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g317, true, true)) {
						if (!_g1575.Copyright_LorriVik_g1591(line, 0, "Option ", true, false)) {
							isOption = true;

							bool previousLineNotBlank = index > 0 && !string.IsNullOrWhiteSpace(lines[index - 1]);
							bool headerAdded = false;

							_g2760._g2018.Copyright_LorriVik_g2791(source, output, previousLineNotBlank, ref headerAdded);
							_g2760._g2018.Copyright_LorriVik_g2786(source, output, previousLineNotBlank, ref headerAdded);

							if (headerAdded) {
								if (index + 1 >= lines.Count || !string.IsNullOrWhiteSpace(lines[index + 1]))
									output.Append("\r\n");
							}
						}
					}
				}

				if (!inContinuation) {
					if (line.Length > 0) {
						if (line.IndexOf('<') > -1) {
							if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1752 + " <", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1752 + "<", true, true)) {
								Copyright_LorriVik_g886._g908(_g367.TargetLanguageDoesNotAllowImportingXMLNamespaces);
								line = Copyright_LorriVik_g316._g327(line);
								goto KeepIterating;
							}
						}

						// A line starting with the _g1752 text and holding several comma-separated
						// parts is replaced by one line per part, each with the original indent,
						// inserted right after it. The original line is dropped by the continue,
						// so "X A, B" (X being the _g1752 text) becomes "X A" and "X B". A single
						// part goes on through normal processing.
						if (line.IndexOf(',') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1752 + " ", true, false)) {
							int importsIndex = _g1575._g1614(line, _g1687._g1752 + " ", 0, false);
							List<string> importParts = _g1575.Copyright_LorriVik_g1611(line.Substring(importsIndex + (_g1687._g1752 + " ").Length).Trim(), ',', false);
							if (importParts.Count > 1) {
								string indent = _g1575.Copyright_LorriVik_g1586(line);
								for (int partIndex = 0; partIndex <= importParts.Count - 1; partIndex++) {
									insertIndex++;
									lines.Insert(insertIndex, indent + _g1687._g1752 + " " + importParts[partIndex].Trim());
								}

								continue;
							}
						}
					}
				}

				bool joinedLine;
				// Joins the waiting prefix with this line. After a prefix ending in '.' or '(', no
				// space is kept, so "a." and "  b" give "a.b". A line starting with '.' also joins
				// without a space, unless the prefix ends in ',' or '{' or its last word passes
				// _g810._g828. In all other cases the trimmed line follows the prefix, which still
				// ends in the space kept when it was stored.
				if (inContinuation) {
					joinedLine = true;
					_g1575._g1618(ref line);

					// Every tab in the joined line becomes _g1650._g1665.
					line = _g1575._g1608(line, "\t", _g1650._g1665, true, true);

					if (_g1575._g1592(continuationPrefix, continuationPrefix.Length - 1, '.', true) || _g1575._g1592(continuationPrefix, continuationPrefix.Length - 1, '(', true))
						line = continuationPrefix.TrimEnd() + line.Trim();
					else if (_g1575.Copyright_LorriVik_g1591(line, 0, '.', true) && !_g1575._g1592(continuationPrefix, continuationPrefix.Length - 1, ',', true) && !_g1575._g1592(continuationPrefix, continuationPrefix.Length - 1, '{', true)) {
						string lastWord = _g798._g805(continuationPrefix.TrimEnd(), -1);

						if (lastWord.Length > 0 && _g810._g828(lastWord))
							line = continuationPrefix + line.Trim();
						else
							line = continuationPrefix.TrimEnd() + line.Trim();
					} else
						line = continuationPrefix + line.Trim();

					inContinuation = false;
				} else {
					joinedLine = false;
				}

				// Tab expansion for a line that was not joined. In a _g317 comment only the
				// leading tabs are expanded, so tabs inside the comment text stay. In every other
				// line all tabs are replaced.
				if (!joinedLine && line.Length > 0) {
					if (line.IndexOf('\'') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g317, true, true)) {
						if (_g558._g569(line, "\t") > -1) {
							int indentLength = line.Length - line.AsSpan().TrimStart().Length;
							line = line.Substring(0, indentLength).Replace("\t", _g1650._g1665) + line.Substring(indentLength);
						}
					} else {
						line = _g1575._g1608(line, "\t", _g1650._g1665, true, true);
					}
				}

				trailingComment = "";

				// Comment lines are finished here and skip every later step. A "'''" line that is
				// not "''''" goes to ConvertXmlDocComment. Other comments are cleaned by
				// _g1360._g1563, dropped if nothing is left, counted, and have the _g317 marker
				// swapped for _g318.
				if (!joinedLine && line.IndexOf('\'') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g317, true, true)) {
					if (_g558._g565(line.TrimStart(), "'''") && !_g558._g565(line.TrimStart(), "''''")) {
						ConvertXmlDocComment(ref line);
					} else {
						_g1360._g1563(ref line);

						if (string.IsNullOrWhiteSpace(line))
							continue;

						commentLineCount++;

						line = _g1575._g1608(line, Copyright_LorriVik_g316._g317, Copyright_LorriVik_g316._g318, false, true);
					}
					goto KeepIterating;
				} else if (!joinedLine && IsRemComment(line)) {
					int remIndex = _g1575._g1617(line, "rem", 0, false);
					if (remIndex > -1) {
						line = _g558._g563(line, remIndex, 3, Copyright_LorriVik_g316._g318);
						commentLineCount++;
						goto KeepIterating;
					}
				}

				if (!joinedLine) {
					_g1575._g1618(ref line);
				}

				if (line.Length > 0) {
					Copyright_LorriVik_g1091._g1093(line, lines, index, out bool handled);
					if (handled) continue;
					Copyright_LorriVik_g1091._g1094(line, lines, index, out handled);
					if (handled) continue;

					// A line containing "$\"" is treated as interpolated. For such lines the
					// trailing comment is split off only after _g475._g477 has run. Other lines
					// have it split off before string joining.
					bool hasInterpolation = line.IndexOf('$') > -1 && _g1575._g1614(line, "$\"", 0, true) > -1;

					if (!hasInterpolation)
						Copyright_LorriVik_g316._g325(ref line, out trailingComment);

					_g1650._g1680(ref line);

					// A string left open at the end of the line is joined with the following
					// lines. If no closing quote is ever found, the markers are removed, join
					// markers become CRLF, the text gets the _g318 prefix also used for comments,
					// and StringLiteralCloseNotFound is reported.
					if (line.IndexOf('"') > -1) {
						JoinMultilineStrings(ref line, lines, index, out bool joined, out bool unterminated);
						if (unterminated) {
							Copyright_LorriVik_g886._g908(_g367.StringLiteralCloseNotFound);

							line = line.Replace(_g2997, "").Replace(_g2998, "").Replace(_g2999, "").Replace(_g3000, "").Replace(Copyright_LorriVik_g3001, "\r\n");
							line = Copyright_LorriVik_g316._g318 + line;
							goto KeepIterating;
						}
					}

					if (hasInterpolation) {
						_g475._g477(ref line, lines, index);
						Copyright_LorriVik_g316._g325(ref line, out trailingComment);
					}
				}

				bool isXmlLiteral = false;
				// Explicit continuation with a trailing underscore. A line that is only "_"
				// becomes blank. A line ending in " _" starts a continuation, unless the next line
				// is a _g317 or REM comment; then the underscore is stripped and the line stands
				// alone. An underscore with no space before it belongs to a name and does not
				// continue the line.
				if (line.Length > 0 && line.IndexOf('_') > -1 && _g1575._g1592(line, line.Length - 1, '_', true)) {
					if (line.Trim() == "_") {
						line = "";
						goto NotLineContinuation;
					} else if (_g558._g567(line.TrimEnd(), " _")) {
						if (index + 1 < lines.Count) {
							if (_g1575.Copyright_LorriVik_g1591(lines[index + 1], 0, Copyright_LorriVik_g316._g317, true, true) || IsRemComment(lines[index + 1])) {
								line = line.TrimEnd(' ', '_');
								goto NotLineContinuation;
							}
						}

						inContinuation = true;
						// TrimEnd(' ') followed by TrimEnd('_') keeps the space before the
						// underscore. "x = a _" is stored as "x = a ", which later joins with "b"
						// as "x = a b".
						continuationPrefix = line.TrimEnd(' ').TrimEnd('_');
						continue;
					} else {
						goto NotLineContinuation;
					}
				}

				// For a line not starting with '<', a '<' is taken as the start of an XML literal
				// in three cases. The character before it, as read by _g1575._g1632, is '='. It
				// follows "select" or "return". Or it opens an argument after '(' or ',' inside
				// round brackets on a line with none of the words function, sub, property,
				// operator, delegate or event.
				if (!_g1575.Copyright_LorriVik_g1591(line, 0, '<', true)) {
					XmlLiteralConverter._g3294(ref line, lines, index);

					int angleIndex = _g1575._g1614(line, '<', 0);
					if (angleIndex > 0) {
						char charBefore = _g1575._g1632(line, angleIndex - 1);
						bool insideParens = _g290._g302(line, angleIndex, _g288.Round);
						bool isArgument = charBefore != '=' && insideParens && (charBefore == '(' || charBefore == ',') && _g1575._g1617(line, "function", 0, false) == -1 && _g1575._g1617(line, "sub", 0, false) == -1 && _g1575._g1617(line, "property", 0, false) == -1 && _g1575._g1617(line, "operator", 0, false) == -1 && _g1575._g1617(line, "delegate", 0, false) == -1 && _g1575._g1617(line, "event", 0, false) == -1;

						if (charBefore == '=' || isArgument || _g1575._g1592(line, angleIndex - 1, "select", true, false) || _g1575._g1592(line, angleIndex - 1, "return", true, false)) {
							isXmlLiteral = true;

							// Colons and dashes are masked before joining so the literal text is
							// carried along unchanged. The finally below restores them.
							_g3023(ref line);

							XmlState state = XmlState.NoState;
							bool done = false;
							int searchStart = 0;

							bool isEmbedded = false;
							string elementName = "";

							try {
								// Appends the following lines to this one until the literal's
								// outer element is closed. Each appended line is set to "ignore"
								// so the main loop skips it.
								for (int lineNumber = index; lineNumber <= lines.Count - 1; lineNumber++) {
									if (lineNumber > index) {
										// A trailing underscore is dropped. A space is added when
										// the next part does not start with '<', or when the
										// current text had an underscore or continues, so words
										// from separate lines do not run together.
										bool endsWithUnderscore = _g1575._g1592(line, line.Length - 1, '_', true);

										if (endsWithUnderscore) {
											line = line.TrimEnd('_', ' ');
										}

										string nextText = lines[lineNumber].Trim();

										bool spaceAdded = false;

										if (!_g1575.Copyright_LorriVik_g1591(nextText, 0, '<', false)) {
											line += " ";
											spaceAdded = true;
										}

										bool unusedQuery = false;
										bool unusedAttribute = false;

										bool continues;
										if (endsWithUnderscore)
											continues = false;
										else if (line.EndsWith('>'))
											continues = false;
										else
											continues = IsLineContinued(line, lines, lineNumber, ref unusedQuery, ref unusedAttribute);

										if (!spaceAdded && (endsWithUnderscore || continues)) {
											line += " ";
										}

										XmlLiteralConverter._g3294(ref nextText, lines, lineNumber);

										line += nextText;

										_g3023(ref line);

										lines[lineNumber] = "ignore";
									}

									if (searchStart < line.Length) {
										if (angleIndex == -1 || searchStart > 0)
											angleIndex = _g1575._g1614(line, '<', searchStart);
									}

									// The character after '<' selects the state. '?' means a
									// declaration, ended by "?>". "!--" means a comment, ended by
									// "-->". Anything else means an element. A '<' in the last
									// position leaves NoState.
									if (state == XmlState.NoState) {
										if (angleIndex < line.Length - 1) {
											if (line[angleIndex + 1] == '?')
												state = XmlState.VersionState;
											else if (_g558._g565(line.AsSpan().Slice(angleIndex + 1).TrimStart(), "!--"))
												state = XmlState.CommentState;
											else
												state = XmlState.HierarchyState;
										} else {
											state = XmlState.NoState;
										}

										// For an element, an opening of embedded code ("<%=" or
										// "<%:") sets isEmbedded. Otherwise the element name is
										// read, and a name followed directly by "/>" ends the
										// literal at once.
										if (state == XmlState.HierarchyState) {
											ReadOnlySpan<char> span = line.AsSpan();
											if (_g558._g565(span.Slice(angleIndex + 1).TrimStart(), "<%=") || _g558._g565(line.AsSpan().Slice(angleIndex + 1).TrimStart(), "<%:"))
												isEmbedded = true;
											else {
												elementName = _g798._g808(line, angleIndex + 1);
												int nameEnd = _g558._g569(line, elementName, angleIndex + 1) + elementName.Length;
												if (_g558._g565(line.AsSpan().Slice(nameEnd), "/>"))
													done = true;
											}
										}
									}

									// Once the terminator is found, the state goes back to
									// NoState. The literal ends unless the text right after the
									// terminator, or else the next non-blank line found by
									// _g1208._g1262, starts with '<'; in that case the scan
									// continues from that '<'.
									if (state == XmlState.VersionState || state == XmlState.CommentState) {
										string terminator;
										if (state == XmlState.VersionState)
											terminator = "?>";
										else
											terminator = "-->";

										int terminatorIndex = _g1575._g1614(line, terminator, angleIndex, true);
										if (terminatorIndex > -1) {
											searchStart = terminatorIndex;
											state = XmlState.NoState;

											if (terminatorIndex + terminator.Length < line.Length) {
												if (_g1575._g1630(line, terminatorIndex + terminator.Length) == '<')
													angleIndex = _g1575._g1614(line, '<', terminatorIndex);
												else
													done = true;
											} else {
												int nextLineIndex = _g1208._g1262(lines, lineNumber + 1);
												if (nextLineIndex > -1) {
													if (!_g1575.Copyright_LorriVik_g1591(lines[nextLineIndex], 0, '<', true))
														done = true;
												} else
													done = true;
											}
										}
									}

									// For embedded content, the literal ends at a trailing "/>"
									// unless the next non-blank line starts with '<'.
									if (state == XmlState.HierarchyState) {
										if (isEmbedded) {
											if (_g558._g567(line, "/>")) {
												int nextLineIndex = _g1208._g1262(lines, lineNumber + 1);
												if (nextLineIndex > -1) {
													if (!_g1575.Copyright_LorriVik_g1591(lines[nextLineIndex], 0, '<', true))
														done = true;
												} else
													done = true;
											}
										} else {
											// Counts the opening and closing tags of the element,
											// leaving out those preceded by '.', which are axis
											// properties. The literal is done in three cases. One
											// tag with attributes closes itself with a "/>" whose
											// matching '<' is at angleIndex. One tag with
											// attributes and one closing tag appear with no bare
											// opening tag. Or the closing tags equal all the
											// openings. For "<a><b/></a>", closeCount is 1,
											// openCount 1 and openWithAttributesCount 0, so it is
											// done.
											int closeCount = _g1575._g1627(line, "</" + elementName + ">");
											int openCount = 0;

											if (closeCount > 0) {
												openCount = _g1575._g1627(line, "<" + elementName + ">");
												openCount -= _g1575._g1627(line, ".<" + elementName + ">");
											}

											int openWithAttributesCount = _g1575._g1627(line, "<" + elementName + " ");
											openWithAttributesCount -= _g1575._g1627(line, ".<" + elementName + " ");

											int selfCloseIndex = _g1575._g1614(line, "/>", angleIndex + 1, true);

											if (openWithAttributesCount == 1 && closeCount == 0 && selfCloseIndex > -1 && angleIndex == _g290.Copyright_LorriVik_g296(line, selfCloseIndex + 1)) {
												done = true;
											} else if (openWithAttributesCount == 1 && closeCount == 1 && openCount == 0) {
												done = true;
											} else if (closeCount > 0 && openCount + openWithAttributesCount == closeCount) {
												done = true;
											}
										}
									}

									if (done) {
										break;
									}
								}
							} finally {
								// The finally restores colons and dashes even when the scan
								// throws.
								_g3024(ref line);
							}
						}
					}
				}

			// Also reached directly when underscore handling decides that a line stands alone. A
			// non-joined line that is blank, or holds only whitespace and NUL characters, is
			// written empty and counted as blank.
			NotLineContinuation:
				if (!joinedLine) {
					if (string.IsNullOrWhiteSpace(line)) {
						blankLineCount++;
						goto KeepIterating;
					}

					if (line.Trim().Trim('\u0000').Length == 0) {
						line = "";
						blankLineCount++;
						goto KeepIterating;
					}
				}

				// ConvertXmlAxisProperties runs on every line that gets this far. FixXML runs only
				// on lines not starting with '<'.
				ConvertXmlAxisProperties(ref line);

				if (!_g1575.Copyright_LorriVik_g1591(line, 0, '<', true))
					XmlLiteralConverter.FixXML(ref line, false);

				// Implicit continuation. The line plus one space waits as the prefix, joins the
				// next line on the next iteration, and nothing is written now.
				if (IsLineContinued(line, lines, index, ref queryContinuation, ref attributeContinuation)) {
					inContinuation = true;
					continuationPrefix = line + " ";
					continue;
				}

				// From here on _g5._g7 holds the joined line, so a failure below writes this text
				// in the error output.
				_g5._g7 = line;
				_g1360._g1563(ref line);
				if (string.IsNullOrWhiteSpace(line))
                    continue;

                FixKeywordCasing(ref line);

				// For a fragment line containing '.', _g1208._g1288 may take the line over. When
				// it returns true, every normalizing step in this block is skipped.
				if (!isFragment || line.IndexOf('.') <= -1 || !_g1208._g1288(ref line)) {
					if (line.IndexOf(':') > -1) {
						line = _g1575._g1610(line, "Assembly :", "Assembly:", false, false);
					}

					// Puts spaces around '=' before True, False and Nothing. The ": = " rule
					// undoes the change for named arguments: "x:=True" first becomes "x: = True"
					// and is then put back as "x:=True".
					if (line.IndexOf('=') > -1) {
						if (_g558._g569(line, "True") > -1) {
							line = _g1575._g1608(line, "=True", " = True", true, true);
							line = _g1575._g1608(line, ": = True", ":=True", true, true);
							line = _g1575._g1608(line, "  = True", " = True", true, true);
							line = _g1575._g1608(line, " =True", " = True", true, true);
						}

						if (_g558._g569(line, "False") > -1) {
							line = _g1575._g1608(line, "=False", " = False", true, true);
							line = _g1575._g1608(line, ": = False", ":=False", true, true);
							line = _g1575._g1608(line, "  = False", " = False", true, true);
							line = _g1575._g1608(line, " =False", " = False", true, true);
						}

						if (_g558._g569(line, "Nothing") > -1) {
							line = _g1575._g1608(line, "=Nothing", " = Nothing", true, true);
							line = _g1575._g1608(line, ": = Nothing", ":=Nothing", true, true);
							line = _g1575._g1608(line, "  = Nothing", " = Nothing", true, true);
							line = _g1575._g1608(line, " =Nothing", " = Nothing", true, true);
						}

						// Normalizes the spacing of Count and Length compared with 0. This runs
						// only when the line holds both a '0' and the name.
						if (line.IndexOf('0') > -1) {
							if (_g558._g570(line, "Count") > -1) {
								line = _g1575._g1608(line, "Count=0", "Count = 0", true, false);
								line = _g1575._g1608(line, "Count =0", "Count = 0", true, false);
								line = _g1575._g1608(line, "Count= 0", "Count = 0", true, false);
							}

							if (_g558._g570(line, "Length") > -1) {
								line = _g1575._g1608(line, "Length=0", "Length = 0", true, false);
								line = _g1575._g1608(line, "Length =0", "Length = 0", true, false);
								line = _g1575._g1608(line, "Length= 0", "Length = 0", true, false);
							}
						}
					}

					// The same spacing for "<>", and for "Count>0" and "Length>0". "<>True"
					// becomes " <> True", and a doubled space before it is folded to one.
					if (line.IndexOf('>') > -1) {
						if (_g558._g569(line, "True") > -1) {
							line = _g1575._g1608(line, "<>True", " <> True", true, true);
							line = _g1575._g1608(line, "  <> True", " <> True", true, true);
							line = _g1575._g1608(line, " <>True", " <> True", true, true);
						}

						if (_g558._g569(line, "False") > -1) {
							line = _g1575._g1608(line, "<>False", " <> False", true, true);
							line = _g1575._g1608(line, "  <> False", " <> False", true, true);
							line = _g1575._g1608(line, " <>False", " <> False", true, true);
						}

						if (_g558._g569(line, "Nothing") > -1) {
							line = _g1575._g1608(line, "<>Nothing", " <> Nothing", true, true);
							line = _g1575._g1608(line, "  <> Nothing", " <> Nothing", true, true);
							line = _g1575._g1608(line, " <>Nothing", " <> Nothing", true, true);
						}

						if (line.IndexOf('0') > -1) {
							if (_g558._g570(line, "Count") > -1) {
								line = _g1575._g1608(line, "Count<>0", "Count <> 0", true, false);
								line = _g1575._g1608(line, "Count <>0", "Count <> 0", true, false);
								line = _g1575._g1608(line, "Count<> 0", "Count <> 0", true, false);
								line = _g1575._g1608(line, "Count>0", "Count > 0", true, false);
								line = _g1575._g1608(line, "Count >0", "Count > 0", true, false);
								line = _g1575._g1608(line, "Count> 0", "Count > 0", true, false);
							}

							if (_g558._g570(line, "Length") > -1) {
								line = _g1575._g1608(line, "Length<>0", "Length <> 0", true, false);
								line = _g1575._g1608(line, "Length <>0", "Length <> 0", true, false);
								line = _g1575._g1608(line, "Length<> 0", "Length <> 0", true, false);
								line = _g1575._g1608(line, "Length>0", "Length > 0", true, false);
								line = _g1575._g1608(line, "Length >0", "Length > 0", true, false);
								line = _g1575._g1608(line, "Length> 0", "Length > 0", true, false);
							}
						}
					}

					if (line.IndexOf('(') > -1) {
						_g1208._g1252(ref line);

						_g1208._g1233(ref line);
					}

					// Removes the _g1687._g1704 word wherever it stands directly before or after
					// one of the seven listed _g1687 words, keeping the other word. Each pair is
					// tried in both orders.
					if (_g558._g569(line, _g1687._g1704) > -1) {
						line = _g1575._g1610(line, _g1687._g1780 + " " + _g1687._g1704, _g1687._g1780, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687._g1780, _g1687._g1780, false, true);
						line = _g1575._g1610(line, _g1687.Copyright_LorriVik_g1781 + " " + _g1687._g1704, _g1687.Copyright_LorriVik_g1781, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687.Copyright_LorriVik_g1781, _g1687.Copyright_LorriVik_g1781, false, true);
						line = _g1575._g1610(line, _g1687._g1747 + " " + _g1687._g1704, _g1687._g1747, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687._g1747, _g1687._g1747, false, true);
						line = _g1575._g1610(line, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1704, _g1687.Copyright_LorriVik_g256, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687.Copyright_LorriVik_g256, _g1687.Copyright_LorriVik_g256, false, true);
						line = _g1575._g1610(line, _g1687.Copyright_LorriVik_g1791 + " " + _g1687._g1704, _g1687.Copyright_LorriVik_g1791, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687.Copyright_LorriVik_g1791, _g1687.Copyright_LorriVik_g1791, false, true);
						line = _g1575._g1610(line, _g1687._g1804 + " " + _g1687._g1704, _g1687._g1804, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687._g1804, _g1687._g1804, false, true);
						line = _g1575._g1610(line, _g1687._g1783 + " " + _g1687._g1704, _g1687._g1783, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687._g1783, _g1687._g1783, false, true);
						line = _g1575._g1610(line, _g1687._g1790 + " " + _g1687._g1704, _g1687._g1790, false, true);
						line = _g1575._g1610(line, _g1687._g1704 + " " + _g1687._g1790, _g1687._g1790, false, true);
					}

					// Tracks being inside a block opened by an _g3068.IsEnumHeader line whose text
					// before the _g1731 word is empty or one of the listed modifier combinations.
					// A line whose trimmed text equals _g1711 closes the block. Lines inside take
					// the short branch further down.
					if (inEnum == false && _g3068.IsEnumHeader(line)) {
						int enumIndex = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1731, 0, true);
						string modifiers = line.Substring(0, enumIndex).Trim();

						if (modifiers.Length == 0 || _g558._g575(modifiers, new string[] {
                            _g1687.Copyright_LorriVik_g1781,
                            _g1687._g1780,
                            _g1687._g1747,
                            _g1687.Copyright_LorriVik_g256,
                            _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256,
                            _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747
                        })) {
							inEnum = true;
						}
					}
					else if (inEnum && line.Trim() == _g1687.Copyright_LorriVik_g1711) {
						inEnum = false;
					}

					if (line.IndexOf('(') > -1) {
						line = _g1575._g1608(line, "( Of", "(Of", true, true);
					}

					if (_g1575.Copyright_LorriVik_g1591(line, 0, '#', true)) {
						_g2753._g2754(ref line);
						if (line.Length == 0)
							continue;
						if (_g1575.Copyright_LorriVik_g1591(line, 0, Copyright_LorriVik_g316._g318, true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "#pragma warning", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "#region", true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "#endregion", true, true))
							goto KeepIterating;
					}

					if (!isXmlLiteral) {
						SplitSingleLineIf(ref line, ref insertIndex, lines);
					}

					// Colon handling for lines outside XML literals, skipping colons inside angle
					// brackets. A colon at the end of the line is kept only for a label-like word
					// (passes _g798._g803 and is not a _g810._g828 word) or where _g962._g967 is
					// true. Any other colon splits the line, except "Assembly:", ":=" and places
					// _g3068._g3113 accepts: the text after it becomes a new line with the same
					// indent, inserted after this one.
					int colonIndex = _g1575._g1614(line, ':', 0);
					if (colonIndex > 0 && !isXmlLiteral) {
						if (line.IndexOf('<') <= -1 || !_g290._g302(line, colonIndex, _g288.Angle)) {
							if (colonIndex == line.Length - 1) {
								string label = line.Substring(0, colonIndex).Trim();
								if ((!_g798._g803(label) || _g810._g828(label)) && !_g962._g967(label)) {
									line = line.TrimEnd(':').TrimEnd();
								}
							} else if (_g1575._g1614(line, "Assembly:", 0, false) == -1 && _g1575._g1630(line, colonIndex + 1) != '=' && !_g3068._g3113(line, colonIndex)) {
								bool handledWith = false;

								string statement = line.Substring(colonIndex + 1).Trim();
								string beforeColon = line.Substring(0, colonIndex).TrimEnd();

								// A _g1704 line whose second statement assigns the variable it
								// just declared is merged. For "W v: v = 5", with W the _g1704
								// text, the second v and the colon are removed, giving "W v  = 5"
								// for _g1575._g1618 to tidy. Only if another splittable colon
								// remains is the text after it split off.
								if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1704, true, true) && !beforeColon.Contains("=")) {
									int dimIndex = _g1575._g1617(line, _g1687._g1704, 0, true);
									string variable = _g798._g807(line, dimIndex + _g1687._g1704.Length);
									if (_g558._g565(_g558._g562(statement), variable + "=")) {
										int variableIndex = _g558._g569(line, variable, colonIndex);
										line = line.Remove(variableIndex, variable.Length);
										line = line.Remove(colonIndex, 1);
										_g1575._g1618(ref line);
										colonIndex = _g1575._g1614(line, ':', 0);
										if (colonIndex > -1 && _g1575._g1630(line, colonIndex + 1) != '=' && !_g3068._g3113(line, colonIndex)) {
											statement = line.Substring(colonIndex + 1).Trim();
										} else {
											handledWith = true;
										}
									}
								}

								if (handledWith == false) {
									// The part kept on this line ends with the colon only when it
									// is a single label-like name that is not a _g810._g828 word.
									// Otherwise the colon is dropped.
									if (_g798._g803(beforeColon.Trim()) || _g962._g967(beforeColon.Trim())) {
										if (!_g810._g828(beforeColon.Trim())) {
											line = line.Substring(0, colonIndex + 1);
										} else {
											line = line.Substring(0, colonIndex).TrimEnd(' ');
										}
									} else {
										line = line.Substring(0, colonIndex).TrimEnd(' ');
									}

									string newLine = _g1575.Copyright_LorriVik_g1586(line) + statement;

									// When the split-off statement is exactly the _g1716 text, one
									// indent unit _g1650._g1665 is removed from its start.
									if (statement == _g1687.Copyright_LorriVik_g1716) {
										if (_g558._g565(newLine, _g1650._g1665)) {
											newLine = newLine.Substring(_g1650._g1665.Length);
										}
									}

									insertIndex++;
									lines.Insert(insertIndex, newLine);
								}
							}
						}
					}

					// Modifiers are reordered before reserved words are escaped, so the escaping
					// sees the final word order.
					MoveModifiersToFront(ref line);

					EscapeReservedWords(ref line);

					// "&H" becomes "0x", and an 'I' or 'S' suffix right after the hex digits is
					// dropped. For "0xFFS", if _g962._g1024 gives 4, index 4 holds 'S' and the
					// result is "0xFF".
					if (line.IndexOf('&') > -1) {
						if (_g558._g570(line, "&H") > -1) {
							line = _g1575._g1609(line, "&H", "0x", true, false);

							int hexIndex = -1; while ((hexIndex = _g1575.Copyright_LorriVik_g1616(line, "0x", hexIndex + 1, true)) > -1) {
								if (AppCore._g43) return "";
								int hexLength = _g962._g1024(line.Substring(hexIndex));
								if (line.Length > hexIndex + hexLength) {
									int suffixIndex = hexIndex + hexLength;
									string suffix = line[suffixIndex].ToString().ToUpper();
									if (suffix == "I" || suffix == "S") {
										line = line.Remove(suffixIndex, 1);
									}
								}
							}
						}

						_g962._g1015(ref line);

						// Only "&B" followed by 0 or 1 becomes "0b".
						if (_g558._g570(line, "&B") > -1) {
							line = _g1575._g1609(line, "&B0", "0b0", true, false);
							line = _g1575._g1609(line, "&B1", "0b1", true, false);
						}

						// Puts a space after '&' when a name character or a digit follows, but not
						// before 'O' or 'o'. So "a&b" becomes "a& b", while "&O" text stays as it
						// is.
						int ampIndex = -1; while ((ampIndex = _g1575._g1614(line, '&', ampIndex + 1)) > -1) {
							if (AppCore._g43) return "";
							if (ampIndex < line.Length - 1) {
								if (_g798._g799(line[ampIndex + 1]) || char.IsDigit(line[ampIndex + 1])) {
									if (line[ampIndex + 1] != 'O' && line[ampIndex + 1] != 'o') {
										line = line.Insert(ampIndex + 1, " ");
									}
								}
							}
						}
					}

					// A Global. prefix is dropped before My.Resources, System and Microsoft, and
					// any other Global. prefix becomes a different scope prefix. "Namespace
					// Global." is renamed to "Namespace xGlobal." and back around that general
					// rewrite, so namespace declarations keep "Global.".
					if (line.IndexOf('.') > -1 && _g558._g570(line, "Global") > -1) {
						line = _g1575._g1610(line, "Global .", "Global.", true, false);
						line = _g1575._g1610(line, "Global.My.Resources", "My.Resources", true, true);
						line = _g1575._g1610(line, "Global." + _g2760._g2018._g2768 + ".My.Resources", _g2760._g2018._g2768 + ".My.Resources", true, false);
						line = _g1575._g1610(line, "Global.System", "System", true, true);
						line = _g1575._g1610(line, "Global.Microsoft", "Microsoft", true, true);
						line = _g1575._g1610(line, "Namespace Global.", "Namespace xGlobal.", false, false);
						line = _g1575._g1610(line, "Global.", "DorbevoGlobalScope.", true, true);
						line = _g1575._g1610(line, "Namespace xGlobal.", "Namespace Global.", false, false);
					}

					// Date literals and numeric type suffixes are rewritten before the branches
					// below, so enum members get this step as well.
					ConvertDateLiteralsAndTypeSuffixes(ref line);

					// Inside an enum block only CType conversion runs, plus keyword replacement on
					// lines starting with '<'. Every step in the else branch applies only outside
					// enums.
					if (inEnum == true) {
						if (line.IndexOf('(') > -1) {
							ConvertCTypeToConversionFunctions(ref line);
						}

						if (_g1575.Copyright_LorriVik_g1591(line, 0, '<', true)) {
							ReplaceKeywords(ref line);
						}
					} else {
						if (line.IndexOf('.') > -1 && !_g1575.Copyright_LorriVik_g1591(line, 0, "Imports ", true, true)) {
							line = _g1575._g1610(line, "My.Resources.Resources", "My.Resources", true, false);
							if (_g2760._g2018._g2768.Length > 0) {
								line = _g1575._g1610(line, _g2760._g2018._g2768 + ".My.Resources.Resources", _g2760._g2018._g2768 + ".My.Resources", true, false);
							}
						}

						// Conversions of a literal True or False are folded to constants. For
						// True, signed and floating types give -1 and unsigned types give their
						// MaxValue. For False, every listed function gives 0.
						if (line.IndexOf('(') > -1 && _g558._g569(line, "True") > -1) {
							line = _g1575._g1610(line, "CShort(True)", "-1", true, true);
							line = _g1575._g1610(line, "CInt(True)", "-1", true, true);
							line = _g1575._g1610(line, "CLng(True)", "-1", true, true);
							line = _g1575._g1610(line, "CSByte(True)", "-1", true, true);
							line = _g1575._g1610(line, "CDec(True)", "-1", true, true);
							line = _g1575._g1610(line, "CDbl(True)", "-1", true, true);
							line = _g1575._g1610(line, "CSng(True)", "-1", true, true);
							line = _g1575._g1610(line, "CUShort(True)", "UShort.MaxValue", true, true);
							line = _g1575._g1610(line, "CUInt(True)", "UInteger.MaxValue", true, true);
							line = _g1575._g1610(line, "CULng(True)", "ULong.MaxValue", true, true);
							line = _g1575._g1610(line, "CByte(True)", "Byte.MaxValue", true, true);
						}

						if (line.IndexOf('(') > -1 && _g558._g569(line, "False") > -1) {
							line = _g1575._g1610(line, "CShort(False)", "0", true, true);
							line = _g1575._g1610(line, "CUShort(False)", "0", true, true);
							line = _g1575._g1610(line, "CInt(False)", "0", true, true);
							line = _g1575._g1610(line, "CUInt(False)", "0", true, true);
							line = _g1575._g1610(line, "CLng(False)", "0", true, true);
							line = _g1575._g1610(line, "CULng(False)", "0", true, true);
							line = _g1575._g1610(line, "CSByte(False)", "0", true, true);
							line = _g1575._g1610(line, "CByte(False)", "0", true, true);
							line = _g1575._g1610(line, "CDec(False)", "0", true, true);
							line = _g1575._g1610(line, "CDbl(False)", "0", true, true);
							line = _g1575._g1610(line, "CSng(False)", "0", true, true);
						}

						if (line.IndexOf('(') > -1 && _g558._g569(line, _g1687._g1700) > -1) {
							int ctypeIndex = -1; while ((ctypeIndex = _g1575._g1617(line, _g1687._g1700 + "(", ctypeIndex + 1, true)) > -1) {
								int parenStart = line.IndexOf('(', ctypeIndex);
								int parenEnd = _g290._g295(line, parenStart);

								if (parenEnd > -1) {
									List<string> arguments = _g1575.Copyright_LorriVik_g1611(_g290._g292(line, parenStart, parenEnd), ',', false);
									if (arguments.Count == 2) {
										string value = arguments[0].Trim();
										string typeName = arguments[1].Trim();

										if (_g558.Copyright_LorriVik_g561(value, "True")) {
											_g335 typeCode = _g1442._g1505(typeName);
											if (_g1442.Copyright_LorriVik_g1501(typeCode)) {
												line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, typeName + ".MaxValue");
											} else if (_g1442.Copyright_LorriVik_g1496(typeCode)) {
												line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "-1");
											}
										} else if (_g558.Copyright_LorriVik_g561(value, "False") && _g1442.Copyright_LorriVik_g1496(typeName)) {
											line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "0");
										}
									}
								}
							}
						}

						// Only reports AppConvertsFromVBDotNetNotVB6; the line is still converted
						// by the steps that follow.
						if (IsVb6Code(line)) {
							Copyright_LorriVik_g886._g908(_g367.AppConvertsFromVBDotNetNotVB6);
						}

						ConvertModOperator(ref line);

						if (line.IndexOf('(') > -1) {
							// In a call to a Font constructor, the '!' suffix before ',' or ')'
							// becomes 'F', so "10!," becomes "10F,".
							if (_g558._g569(line, "System.Drawing.Font(") > -1 || _g1575._g1614(line, "new Font(", 0, false) > -1) {
								line = line.Replace("!,", "F,");
								line = line.Replace("!)", "F)");
							}

							line = _g1575._g1610(line, "Nullable(Of ", "System.Nullable(Of ", true, false);
						}

						// A line using "MyClass." is reported with MyClassKeyword and then goes on
						// through the usual steps.
						if (line.IndexOf('.') > -1 && _g1575._g1617(line, "MyClass.", 0, true) > -1) {
							Copyright_LorriVik_g886._g908(_g367.MyClassKeyword);
						}

						if (line.IndexOf('\\') > -1) {
							ParenthesizeIntegerDivisionOperands(ref line);
						}

						// Removes every occurrence of the _g1775 text followed by a space.
						line = _g1575._g1610(line, _g1687._g1775 + " ", "", false, true);

						ReplaceKeywords(ref line);

						if (line.IndexOf('(') > -1) {
							Copyright_LorriVik_g941._g959(ref line, "CObj", "object", true);
						}

						// Runs after ReplaceKeywords has turned "New" into "new", so both " =new "
						// and "=new " are normalized to " = new ".
						if (line.IndexOf('=') > -1) {
							line = _g1575._g1608(line, " =new ", " = new ", true, true);
							line = _g1575._g1608(line, "=new ", " = new ", true, true);
						}

						// Only lines with '!' are searched for dictionary member access.
						if (line.IndexOf('!') > -1) {
							ConvertDictionaryMemberAccess(ref line);
						}

						// ConvertNullableTypes runs first and leaves "?.", "?[" and most "?("
						// forms for ConvertNullConditional.
						if (line.IndexOf('?') > -1) {
							ConvertNullableTypes(ref line);
							ConvertNullConditional(ref line, out bool skipLine);
							if (skipLine)
								continue;
						}

						if (line.IndexOf('\\') > -1) {
							DoubleBackslashesInStrings(ref line);
						}

						// Application-events handling, active when _g2760._g2018.IsMarked is set
						// and the line ends with "Class MyApplication". If the end found by
						// _g1840._g1850 is the next non-blank line, the class is empty: an
						// ApplicationEvents.vb file sets skipFile and stops the loop, and any
						// other file has both lines commented out. A non-empty class in
						// ApplicationEvents.vb is reported, registered as
						// ProjectFileTypes.ApplicationEvents, and has every line up to its end
						// commented out with the _g317 prefix.
						if (_g2760._g2018.IsMarked && _g1575._g1592(line, line.Length - 1, "Class MyApplication", true, true)) {
							int endClassIndex = _g1840._g1850(lines, index);
							if (endClassIndex != -1) {
								bool isApplicationEventsFile = _g558.Copyright_LorriVik_g561(fileName, "ApplicationEvents.vb");

								if (endClassIndex == _g1208._g1262(lines, index + 1)) {
									if (isApplicationEventsFile) {
										skipFile = true;
										break;
									} else {
										line = Copyright_LorriVik_g316._g327(line);
										lines[endClassIndex] = Copyright_LorriVik_g316._g317 + _g1575._g1639(lines[endClassIndex]);
									}
								} else if (isApplicationEventsFile) {
									_g2760._g2018.AddProjectFileType(ProjectFileTypes.ApplicationEvents);
									Copyright_LorriVik_g886._g908(_g367.ApplicationEvents);
									line = Copyright_LorriVik_g316._g327(line);
									for (int commentIndex = index + 1; commentIndex <= endClassIndex; commentIndex++)
										lines[commentIndex] = Copyright_LorriVik_g316._g317 + _g1575._g1639(lines[commentIndex]);
									goto KeepIterating;
								}
							}
						}

						// Spacing and order fixes for operators. "=<" becomes "<=" and "=>"
						// becomes ">=". "<=%" is then turned back into "=<%", so an embedded
						// opening written as "=<%" keeps its order after the first rule.
						line = _g1575._g1608(line, "{ }", "{}", true, true);
						line = _g1575._g1608(line, "< >", "<>", true, true);

						if (line.IndexOf('=') > -1) {
							line = _g1575._g1608(line, "=<", "<=", true, true);
							line = _g1575._g1608(line, "<=%", "=<%", true, true);
							line = _g1575._g1608(line, "=>", ">=", true, true);
							line = _g1575._g1608(line, "< =", "<=", true, true);
							line = _g1575._g1608(line, "> =", ">=", true, true);
							line = _g1575._g1608(line, ": =", ":=", true, true);
						}

						// Removes spaces inside round brackets and before commas, and puts a space
						// between ")" and "As".
						line = _g1575._g1608(line, ") (", ")(", true, true);
						line = _g1575._g1608(line, "( ", "(", true, true);
						line = _g1575._g1608(line, " )", ")", true, true);
						line = _g1575._g1608(line, " ,", ",", true, true);
						line = _g1575._g1608(line, ")As", ") As", true, true);

						if (line.IndexOf('.') > -1) {
							line = _g1575._g1610(line, "System.EventArgs", "System.EventArgs", false, false);
							line = _g1575._g1610(line, "String.Empty", "String.Empty", true, false);
							line = _g1575._g1610(line, "Boolean.FalseString", "Boolean.FalseString", true, false);
							line = _g1575._g1610(line, "Boolean.TrueString", "Boolean.TrueString", true, false);

							if (line.IndexOf('(') > -1 && _g558._g570(line, "Convert") > -1) {
								line = _g1575._g1608(line, "Convert.ToInt16", "Convert.ToInt16", true, false);
								line = _g1575._g1608(line, "Convert.ToInt32", "Convert.ToInt32", true, false);
								line = _g1575._g1608(line, "Convert.ToInt64", "Convert.ToInt64", true, false);
								line = _g1575._g1608(line, "Convert.ToUInt16", "Convert.ToUInt16", true, false);
								line = _g1575._g1608(line, "Convert.ToUInt32", "Convert.ToUInt32", true, false);
								line = _g1575._g1608(line, "Convert.ToUInt64", "Convert.ToUInt64", true, false);
								line = _g1575._g1608(line, "Convert.ToString", "Convert.ToString", true, false);
								line = _g1575._g1608(line, "Convert.ToDecimal", "Convert.ToDecimal", true, false);
								line = _g1575._g1608(line, "Convert.ToBoolean", "Convert.ToBoolean", true, false);
								line = _g1575._g1608(line, "Convert.ToDouble", "Convert.ToDouble", true, false);
								line = _g1575._g1608(line, "Convert.ToSingle", "Convert.ToSingle", true, false);
								line = _g1575._g1608(line, "Convert.ToByte", "Convert.ToByte", true, false);
								line = _g1575._g1608(line, "Convert.ToSByte", "Convert.ToSByte", true, false);
								line = _g1575._g1608(line, "Convert.ToChar", "Convert.ToChar", true, false);
								line = _g1575._g1608(line, "Convert.ToDateTime", "Convert.ToDateTime", true, false);
							}

							line = _g1575._g1608(line, "console.", "Console.", true, false);
							line = _g1575._g1608(line, ".writeline(", ".WriteLine(", true, false);
							line = _g1575._g1608(line, ".readline()", ".ReadLine()", true, false);

							if (_g558._g570(line, "System") > -1) {
								line = _g1575._g1608(line, "System.", "System.", true, false);
								line = _g1575._g1608(line, "System.CodeDom", "System.CodeDom", true, false);
								line = _g1575._g1608(line, "System.Collections", "System.Collections", true, false);
								line = _g1575._g1608(line, "System.Collections.Generic", "System.Collections.Generic", true, false);
								line = _g1575._g1608(line, "System.ComponentModel", "System.ComponentModel", true, false);
								line = _g1575._g1608(line, "System.Configuration", "System.Configuration", true, false);
								line = _g1575._g1608(line, "System.Data", "System.Data", true, false);
								line = _g1575._g1608(line, "System.Design", "System.Design", true, false);
								line = _g1575._g1608(line, "System.Diagnostics", "System.Diagnostics", true, false);
								line = _g1575._g1608(line, "System.DirectoryServices", "System.DirectoryServices", true, false);
								line = _g1575._g1608(line, "System.Drawing", "System.Drawing", true, false);
								line = _g1575._g1608(line, "System.EnterpriseServices", "System.EnterpriseServices", true, false);
								line = _g1575._g1608(line, "System.Globalization", "System.Globalization", true, false);
								line = _g1575._g1608(line, "System.IO", "System.IO", true, false);
								line = _g1575._g1608(line, "System.Linq", "System.Linq", true, false);
								line = _g1575._g1608(line, "System.Management", "System.Management", true, false);
								line = _g1575._g1608(line, "System.Messaging", "System.Messaging", true, false);
								line = _g1575._g1608(line, "System.Net", "System.Net", true, false);
								line = _g1575._g1608(line, "System.Reflection", "System.Reflection", true, false);
								line = _g1575._g1608(line, "System.Resources", "System.Resources", true, false);
								line = _g1575._g1608(line, "System.Runtime", "System.Runtime", true, false);
								line = _g1575._g1608(line, "System.Runtime.InteropServices", "System.Runtime.InteropServices", true, false);
								line = _g1575._g1608(line, "System.Runtime.Remoting", "System.Runtime.Remoting", true, false);
								line = _g1575._g1608(line, "System.Runtime.Serialization", "System.Runtime.Serialization", true, false);
								line = _g1575._g1608(line, "System.Security", "System.Security", true, false);
								line = _g1575._g1608(line, "System.ServiceProcess", "System.ServiceProcess", true, false);
								line = _g1575._g1608(line, "System.Text", "System.Text", true, false);
								line = _g1575._g1608(line, "System.Threading", "System.Threading", true, false);
								line = _g1575._g1608(line, "System.Threading.Tasks", "System.Threading.Tasks", true, false);
								line = _g1575._g1608(line, "System.Timers", "System.Timers", true, false);
								line = _g1575._g1608(line, "System.Web", "System.Web", true, false);
								line = _g1575._g1608(line, "System.Web.Services", "System.Web.Services", true, false);
								line = _g1575._g1608(line, "System.Web.UI", "System.Web.UI", true, false);
								line = _g1575._g1608(line, "System.Windows", "System.Windows", true, false);
								line = _g1575._g1608(line, "System.Windows.Forms", "System.Windows.Forms", true, false);
								line = _g1575._g1608(line, "System.Xml", "System.Xml", true, false);
							}
						}

						// When the line contains the _g1773 text, a space is put between
						// "Operator" and the symbol that follows it, so "Operator+" becomes
						// "Operator +".
						if (_g558._g569(line, _g1687._g1773) > -1) {
							line = _g1575._g1610(line, "Operator&", "Operator & ", false, true);
							line = _g1575._g1610(line, "Operator^", "Operator ^", false, true);
							line = _g1575._g1610(line, "Operator+", "Operator +", false, true);
							line = _g1575._g1610(line, "Operator-", "Operator -", false, true);
							line = _g1575._g1610(line, "Operator*", "Operator *", false, true);
							line = _g1575._g1610(line, "Operator/", "Operator /", false, true);
							line = _g1575._g1610(line, "Operator\\", "Operator \\", false, true);
							line = _g1575._g1610(line, "Operator=", "Operator =", false, true);
							line = _g1575._g1610(line, "Operator<", "Operator <", false, true);
							line = _g1575._g1610(line, "Operator>", "Operator >", false, true);
						}

						// Conversions of an empty string to Char, through CChar, Convert.ToChar or
						// CType to Char, become vbNullChar. CType calls still left are then turned
						// into conversion functions.
						if (line.IndexOf('(') > -1) {
							if (line.IndexOf('\"') > -1) {
								line = _g1575._g1610(line, "CChar(\"\")", "vbNullChar", true, false);
								line = _g1575._g1610(line, "System.Convert.ToChar(\"\")", "vbNullChar", true, false);
								line = _g1575._g1610(line, "Convert.ToChar(\"\")", "vbNullChar", true, false);

								if (_g558._g569(line, _g1687._g1700) > -1) {
									line = _g1575._g1610(line, "CType(\"\", Char)", "vbNullChar", true, false);
									line = _g1575._g1610(line, "CType(\"\",Char)", "vbNullChar", true, false);
									line = _g1575._g1610(line, "CType(\"\", System.Char)", "vbNullChar", true, false);
									line = _g1575._g1610(line, "CType(\"\",System.Char)", "vbNullChar", true, false);
								}
							}

							ConvertCTypeToConversionFunctions(ref line);
						}

						// A line starting with _g1769 and followed by comma-separated items gets
						// one extra line holding only _g1769, at the same indent, for each comma
						// that _g1575._g1628 counts. The line itself is not changed here.
						if (line.IndexOf(',') > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1769, true, true) && line.Trim() != _g1687._g1769) {
							int argumentsStart = _g1575._g1617(line, _g1687._g1769, 0, true) + _g1687._g1769.Length;

							int commaCount = _g1575._g1628(line.Substring(argumentsStart).Trim(), ',');
							if (commaCount > 0) {
								for (int commaIndex = 1; commaIndex <= commaCount; commaIndex++) {
									insertIndex++;
									lines.Insert(insertIndex, _g1575.Copyright_LorriVik_g1586(line) + _g1687._g1769);
								}
							}
						}

						// Empty collection initializers "From {}" and "From{}" are removed.
						if (line.IndexOf('{') > -1) {
							line = _g1575._g1608(line, "From {}", "", true, true);
							line = _g1575._g1608(line, "From{}", "", true, true);
						}

						line = _g1575._g1608(line, _g1687._g350 + " " + _g1687._g1704, _g1687._g350, false, true);
						line = _g1575._g1608(line, _g1687._g1704 + " " + _g1687._g350, _g1687._g350, false, true);

						// Type characters are handled last, after keywords and operators have been
						// rewritten.
						RemoveTypeCharacters(ref line);
					}
				}

			// Every line written goes through here. The builder gets CRLF before every line but
			// the first, and then any trailing comment that survives _g1360._g1563, after a space
			// and the _g318 marker.
			KeepIterating:
				Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);

				if (output.Length == 0) {
					output.Append(line);
				} else {
					output.Append("\r\n" + line);
				}

				if (trailingComment.Length > 0) {
					_g1360._g1563(ref trailingComment);
					if (trailingComment.Length > 0) {
						output.Append(" " + Copyright_LorriVik_g316._g318 + trailingComment);
						trailingComment = "";
					}
				}
			} catch {
				// On failure, an error marker and the last _g5._g7 text are written in place of
				// the line.
				Copyright_LorriVik_g886._g909(output, _g367.LineCouldNotBeConverted);
				output.Append("\r\n" + _g5._g7);
			}
		}

		// A continuation still open when the input ends is written as the prefix followed by the
		// last line.
		if (inContinuation) {
			Copyright_LorriVik_g886.Copyright_LorriVik_g901(output);
			output.Append("\r\n" + continuationPrefix + line.Trim());
		}

		// lines.Count includes inserted lines and lines set to "ignore", so lines joined into
		// others and lines added by the pass are counted as code lines.
		codeLineCount = lines.Count - (blankLineCount + commentLineCount);
		_g5._g8 = "";

		if (profiling) {
			Copyright_LorriVik_g721._g735(fileName, Environment.TickCount - startTicks, "CP");
		}

		return output.ToString();
	}

	/// <summary>
	/// Rewrites "#...#" date literals as new System.DateTime(...) calls, or as
	/// System.Convert.ToDateTime of the text when the date does not have three parts. It then turns
	/// numeric literal suffixes into letters.
	/// </summary>
	private static void ConvertDateLiteralsAndTypeSuffixes(ref string line)
	{
		int hashIndex = -1;
		while ((hashIndex = _g1575.Copyright_LorriVik_g1616(line, "#", hashIndex + 1, true)) > -1) {
			if (AppCore._g43) return;
			// The closing '#' is searched for from hashIndex + 1, and the text between the pair
			// must pass _g3068.IsDateLiteralText. A replacement contains no '#', so the search
			// carries on past it.
			int closingHash = _g1575.Copyright_LorriVik_g1616(line, "#", hashIndex + 1, true);
			if (closingHash > hashIndex) {
				string dateText = line.Substring(hashIndex + 1, closingHash - hashIndex - 1);

				if (_g3068.IsDateLiteralText(dateText)) {
					// The parts are split on '-' if the text has one, otherwise on '/'. A first
					// part of four characters means year-first order, and those parts are copied
					// without trimming leading zeros.
					string[] parts = dateText.IndexOf('-') > -1 ? dateText.Split('-') : dateText.Split('/');

					bool yearFirst = parts[0].Length == 4;

					if (parts.Length == 3) {
						if (yearFirst) {
							string year = parts[0].Trim();
							string month = parts[1].Trim();
							string day = parts[2].Trim();

							line = _g558._g563(line, hashIndex, 1 + closingHash - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ")");
						} else {
							// Month-first order: leading zeros are trimmed from month and day.
							// When the third part is longer than four characters, its first four
							// are the year and the text from index 5 on is the time.
							string month = parts[0].Trim().TrimStart('0');
							string day = parts[1].Trim().TrimStart('0');
							string yearAndTime = parts[2].Trim();

							if (yearAndTime.Length > 4) {
								string year = yearAndTime.Substring(0, 4);
								string timeText = yearAndTime.Substring(5).Trim();

								bool isAm = _g558._g568(timeText, "am");
								bool isPm = isAm == false && _g558._g568(timeText, "pm");

								// An "am" or "pm" ending is removed. An AM hour of 12 becomes 0,
								// and a PM hour below 12 gets 12 added, so "5:07 pm" gives hour
								// 17, minute 7, second 0. A time whose colon split does not give
								// two or three parts leaves the literal unchanged.
								if (isAm) {
									timeText = timeText.Substring(0, timeText.Length - "am".Length);
								} else if (isPm) {
									timeText = timeText.Substring(0, timeText.Length - "pm".Length);
								}

								List<string> timeParts = _g1575.Copyright_LorriVik_g1611(timeText, ':', false);
								if (timeParts.Count == 2 || timeParts.Count == 3) {
									string hour = timeParts[0].Trim();
									int hourValue = _g962._g989(hour);

									if (isAm) {
										if (hourValue == 12) {
											hour = "0";
										}
									} else if (isPm && hourValue < 12) {
										hour = (hourValue + 12).ToString();
									}

									// "00" and "0" become "0", and other values lose their leading
									// zeros, so "07" becomes "7".
									if (hour == "00") {
										hour = "0";
									} else if (hour != "0") {
										hour = hour.TrimStart('0');
									}

									string minute = timeParts[1].Trim();

									if (minute == "00") {
										minute = "0";
									} else if (minute != "0") {
										minute = minute.TrimStart('0');
									}

									string second;
									if (timeParts.Count == 3) {
										second = timeParts[2].Trim();

										if (second == "00") {
											second = "0";
										} else if (second != "0") {
											second = second.TrimStart('0');
										}
									} else {
										second = "0";
									}

									line = _g558._g563(line, hashIndex, 1 + closingHash - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ", " + hour + ", " + minute + ", " + second + ")");
								}
							} else {
								string year = yearAndTime;

								line = _g558._g563(line, hashIndex, 1 + closingHash - hashIndex, "new System.DateTime(" + year + ", " + month + ", " + day + ")");
							}
						}
					} else {
						// Dates that do not split into three parts are passed to
						// System.Convert.ToDateTime as quoted text.
						line = _g558._g563(line, hashIndex, 1 + closingHash - hashIndex, "System.Convert.ToDateTime(\"" + dateText + "\")");
					}
				}
			}
		}

		if (line.IndexOfAny(TypeCharacters) > -1) {
			for (int typeIndex = 0; typeIndex <= TypeCharacters.Length - 1; typeIndex++) {
				if (TypeCharacters[typeIndex] != '$') {
					int charIndex = -1;
					while ((charIndex = _g1575._g1614(line, TypeCharacters[typeIndex], charIndex + 1)) > 0) {
						if (AppCore._g43) return;
						if (line[charIndex - 1] != ' ' && line[charIndex - 1] != '.' && line[charIndex - 1] != '"' && line[charIndex - 1] != ')' && _g962._g964(_g1208._g1272(line, charIndex, ElvaLin_g1206.None))) {
							if (TypeCharacters[typeIndex] == '&') {
								line = _g558._g564(line, charIndex, 'L');
							} else if (TypeCharacters[typeIndex] == '#') {
								line = _g558._g564(line, charIndex, 'R');
							} else if (TypeCharacters[typeIndex] == '!') {
								line = _g558._g564(line, charIndex, 'F');
							} else if (TypeCharacters[typeIndex] == '@') {
								line = _g558._g564(line, charIndex, 'D');
							} else if (TypeCharacters[typeIndex] == '%') {
								line = _g558._g564(line, charIndex, 'I');
							} else {
								line = line.Remove(charIndex, 1);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// For each suffix that follows a name character (_g798._g800), reads the name and looks at the
	/// text before it. After a declaring word, or for a parameter after '(' or ',', it inserts a
	/// space, the _g1690 word and the type from TypeCharacterTypeName, then deletes the suffix.
	/// Insertions go after charIndex, so the deletion at charIndex still hits the suffix.
	/// </summary>
	private static void RemoveTypeCharacters(ref string line)
	{
		if (line.IndexOfAny(TypeCharacters) > -1) {
			for (int typeIndex = 0; typeIndex <= TypeCharacters.Length - 1; typeIndex++) {
				int charIndex = -1;
				while ((charIndex = _g1575._g1614(line, TypeCharacters[typeIndex], charIndex + 1)) > 0) {
					if (AppCore._g43) return;
					if (_g798._g800(line[charIndex - 1])) {
						string identifier = _g798._g804(line, charIndex - 1);
						if (identifier.Length > 0) {
							int identifierStart = _g558._g574(line, identifier, charIndex);
							if (identifierStart > 0) {
								ReadOnlySpan<char> before = line.AsSpan().Slice(0, identifierStart).Trim();
								// For a name after _g1794, _g347, _g349 or _g1773: when '('
								// follows the suffix, the type goes after the matching ')', so
								// "F$(x)" gets it after "(x)". Otherwise it goes right after the
								// suffix.
								if (_g1575._g1592(before, before.Length - 1, _g1687._g1794, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g347, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g349, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g1773, false, true)) {
									if (_g1575._g1630(line, charIndex + 1) == '(') {
										int parenStart = line.IndexOf('(', charIndex + 1);
										int parenEnd = _g290._g295(line, parenStart);
										if (parenEnd > -1) {
											string typeName = TypeCharacterTypeName(TypeCharacters[typeIndex]);
											if (typeName.Length > 0) {
												line = line.Insert(parenEnd + 1, " " + _g1687._g1690 + " " + typeName);
											}
										}
									} else {
										string typeName = TypeCharacterTypeName(TypeCharacters[typeIndex]);
										if (typeName.Length > 0) {
											line = line.Insert(charIndex + 1, " " + _g1687._g1690 + " " + typeName);
										}
									}
								} else if (_g1575._g1592(before, before.Length - 1, _g1687._g1704, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.ElvaLin_g1696, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g350, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.Copyright_LorriVik_g1791, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g1783, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g1780, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.Copyright_LorriVik_g1781, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.Copyright_LorriVik_g256, false, true) || _g1575._g1592(before, before.Length - 1, _g1687._g1747, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.Copyright_LorriVik_g1691, false, true) || _g1575._g1592(before, before.Length - 1, _g1687.Copyright_LorriVik_g421, false, true)) {
									// After one of these declaring words, the type goes directly
									// after the suffix character.
									string typeName = TypeCharacterTypeName(TypeCharacters[typeIndex]);
									if (typeName.Length > 0) {
										line = line.Insert(charIndex + 1, " " + _g1687._g1690 + " " + typeName);
									}
								} else {
									// After '(' or ',', the type is added if the line contains any
									// of the four words tested first. Otherwise it is added only
									// for a ',' outside round brackets on a line that starts with
									// one of the declaring words, such as a second name in one
									// declaration.
									if (before.Length > 0 && (before[before.Length - 1] == '(' || before[before.Length - 1] == ',')) {
										if (_g1575._g1617(line, _g1687._g1794, 0, true) > -1 || _g1575._g1617(line, _g1687._g347, 0, true) > -1 || _g1575._g1617(line, _g1687._g349, 0, true) > -1 || _g1575._g1617(line, _g1687._g1773, 0, true) > -1) {
											string typeName = TypeCharacterTypeName(TypeCharacters[typeIndex]);
											if (typeName.Length > 0) {
												line = line.Insert(charIndex + 1, " " + _g1687._g1690 + " " + typeName);
											}
										} else {
											if (before[before.Length - 1] == ',' && !_g290._g302(line, charIndex, _g288.Round) && (_g1575.Copyright_LorriVik_g1591(before, 0, _g1687._g1704, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687.ElvaLin_g1696, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687._g350, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687.Copyright_LorriVik_g1791, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687._g1783, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687._g1780, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687.Copyright_LorriVik_g1781, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687.Copyright_LorriVik_g256, false, true) || _g1575.Copyright_LorriVik_g1591(before, 0, _g1687._g1747, false, true))) {
												string typeName = TypeCharacterTypeName(TypeCharacters[typeIndex]);
												if (typeName.Length > 0) {
													line = line.Insert(charIndex + 1, " " + _g1687._g1690 + " " + typeName);
												}
											}
										}
									} else if (TypeCharacters[typeIndex] == '&') {
										char nextChar = _g1575._g1630(line, charIndex + 1);
										if (_g798._g799(nextChar) || char.IsDigit(nextChar)) {
											continue;
										} else if (nextChar == '(') {
											int parenStart = line.IndexOf('(', charIndex + 1);
											if (_g1575._g1630(line, parenStart + 1) != ')') {
												continue;
											}
										}
									}
								}
								// Deletes the suffix character in every case that did not continue
								// above.
								line = line.Remove(charIndex, 1);
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Maps a type character to the type name inserted after the _g1690 word. Any other character
	/// gives "", and the callers then insert nothing.
	/// </summary>
	private static string TypeCharacterTypeName(char typeCharacter)
	{
		switch (typeCharacter) {
			case '$':
				return "String";

			case '%':
				return "Integer";

			case '&':
				return "Long";

			case '#':
				return "Double";

			case '!':
				return "Single";

			case '@':
				return "Decimal";

			default:
				return "";
		}
	}

	/// <summary>
	/// Doubles each backslash inside a string literal, except in strings opened with the _g2997
	/// marker. The search starts at -2 and steps by 2, so a doubled backslash is passed over: one
	/// at 5 becomes "\\" at 5–6, and the next search starts at 7. A backslash at index 0 ends the
	/// loop.
	/// </summary>
	private static void DoubleBackslashesInStrings(ref string line)
	{
		int backslashIndex = -2;
		while ((backslashIndex = line.IndexOf('\\', backslashIndex + 2)) > 0) {
			if (AppCore._g43) return;
			if (line.IndexOf('"') > -1 && _g1575._g1622(line, backslashIndex)) {
				int quoteIndex = _g1575._g1607(line, backslashIndex);
				if (!_g372(line, quoteIndex)) {
					line = _g558._g564(line, backslashIndex, "\\\\");
				}
			}
		}
	}

	/// <summary>
	/// True when the text right after quoteIndex begins with _g2997. A quoteIndex of -1 gives
	/// false.
	/// </summary>
	internal static bool _g372(string line, int quoteIndex)
	{
		if (quoteIndex > -1) {
			return _g558._g565(line.AsSpan().Slice(quoteIndex + 1), _g2997);
		} else
			return false;
	}

	/// <summary>
	/// Rewrites "CType(x, T)" with exactly two arguments into the matching conversion function,
	/// when the trimmed, lower-cased T is one of the listed names, with or without "System.".
	/// "CType(a, Integer)" becomes "CInt(a)". The keyword must be followed directly by '(', and
	/// other types or argument counts are left alone.
	/// </summary>
	private static void ConvertCTypeToConversionFunctions(ref string line)
	{
		if (line.IndexOf('(') > -1) {
			int ctypeIndex = -1;
			while ((ctypeIndex = _g1575._g1617(line, _g1687._g1700, ctypeIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				if (_g1575._g1630(line, ctypeIndex + _g1687._g1700.Length) == '(') {
					int parenStart = line.IndexOf('(', ctypeIndex);
					int parenEnd = _g290._g295(line, parenStart);
					if (parenEnd > -1) {
						string arguments = _g290._g292(line, parenStart, parenEnd);
						if (arguments.Length > 0) {
							List<string> parts = _g1575.Copyright_LorriVik_g1611(arguments, ',', false);
							if (parts.Count == 2) {
								switch (parts[1].Trim().ToLower()) {
									case "integer":
									case "int32":
                                    case "system.int32":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CInt(" + parts[0].Trim() + ")");
								        break;

									case "int64":
                                    case "system.int64":
                                    case "long":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CLng(" + parts[0].Trim() + ")");
								        break;

									case "short":
									case "int16":
                                    case "system.int16":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CShort(" + parts[0].Trim() + ")");
								        break;

									case "uinteger":
									case "uint32":
                                    case "system.uint32":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CUInt(" + parts[0].Trim() + ")");
								        break;

									case "ulong":
									case "uint64":
                                    case "system.uint64":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CULng(" + parts[0].Trim() + ")");
								        break;

									case "ushort":
									case "uint16":
                                    case "system.uint16":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CUShort(" + parts[0].Trim() + ")");
								        break;

									case "double":
                                    case "system.double":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CDbl(" + parts[0].Trim() + ")");
								        break;

									case "single":
                                    case "system.single":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CSng(" + parts[0].Trim() + ")");
								        break;

									case "byte":
                                    case "system.byte":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CByte(" + parts[0].Trim() + ")");
								        break;

									case "sbyte":
                                    case "system.sbyte":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CSByte(" + parts[0].Trim() + ")");
								        break;

									case "string":
                                    case "system.string":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CStr(" + parts[0].Trim() + ")");
								        break;

									case "boolean":
                                    case "system.boolean":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CBool(" + parts[0].Trim() + ")");
								        break;

									case "char":
                                    case "system.char":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CChar(" + parts[0].Trim() + ")");
								        break;

									case "date":
									case "datetime":
                                    case "system.datetime":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CDate(" + parts[0].Trim() + ")");
								        break;

									case "decimal":
                                    case "system.decimal":
                                        line = _g558._g563(line, ctypeIndex, 1 + parenEnd - ctypeIndex, "CDec(" + parts[0].Trim() + ")");
								        break;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// True for a line that starts with a Vb6Keywords word, a space and a name character; for a
	/// line whose trimmed text is exactly "BEGIN" or "Unload Me"; or for one starting with "VERSION
	/// " followed by a digit.
	/// </summary>
	private static bool IsVb6Code(string line)
	{
		foreach (string keyword in Vb6Keywords) {
			if (_g1575.Copyright_LorriVik_g1591(line, 0, keyword + " ", true, true)) {
				int keywordIndex = _g558._g569(line, keyword);
				if (_g798._g799(_g1575._g1630(line, keywordIndex + keyword.Length)))
					return true;
			}
		}

		if (line.Trim() == "BEGIN")
			return true;
		if (line.Trim() == "Unload Me")
			return true;
		if (_g558._g565(line, "VERSION ")) {
			int versionIndex = _g558._g569(line, "VERSION ");
			if (char.IsDigit(_g1575._g1630(line, versionIndex + "VERSION ".Length)))
				return true;
		}

		return false;
	}

	/// <summary>
	/// First writes two modifier pairs in a fixed order. Then it sets aside a leading attribute,
	/// found by _g2102._g2103 and ending where _g290._g312 says. The first listed modifier found
	/// after another word, with a space on each side, is taken out and placed after the indent and
	/// the attribute. A line holding only an attribute is left unchanged.
	/// </summary>
	private static void MoveModifiersToFront(ref string line)
	{
		line = _g1575._g1608(line, _g1687._g1747 + " " + _g1687.Copyright_LorriVik_g256, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747, false, true);
		line = _g1575._g1608(line, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1780, _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256, false, true);

		string declaration = line.Trim();
		string attribute;
		bool hasAttribute = line.IndexOf('<') > -1 && _g2102._g2103(line);

		if (hasAttribute) {
			int attributeStart = line.IndexOf('<');
			int attributeEnd = _g290._g312(line, attributeStart);
			attribute = line.Substring(attributeStart, 1 + attributeEnd - attributeStart);
			declaration = line.Substring(attributeEnd + 1).Trim();
			if (declaration.Length == 0)
				return;
		} else {
			attribute = "";
		}

		string modifier;
		if (_g1575._g1614(declaration, " " + _g1687.Copyright_LorriVik_g1781 + " ", 0, true) > -1) {
			modifier = _g1687.Copyright_LorriVik_g1781 + " ";
		} else if (_g1575._g1614(declaration, " " + _g1687._g1780 + " ", 0, true) > -1) {
			modifier = _g1687._g1780 + " ";
		} else if (_g1575._g1614(declaration, " " + _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747 + " ", 0, true) > -1) {
			modifier = _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747 + " ";
		} else if (_g1575._g1614(declaration, " " + _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256 + " ", 0, true) > -1) {
			modifier = _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256 + " ";
		} else if (_g1575._g1614(declaration, " " + _g1687._g1747 + " ", 0, true) > -1) {
			if (_g1575._g1614(declaration, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747, 0, true) == -1) {
				modifier = _g1687._g1747 + " ";
			} else {
				modifier = "";
			}
		} else if (_g1575._g1614(declaration, " " + _g1687.Copyright_LorriVik_g256 + " ", 0, true) > -1) {
			if (_g1575._g1614(declaration, _g1687.Copyright_LorriVik_g256 + " " + _g1687._g1747, 0, true) == -1 && _g1575._g1614(declaration, _g1687._g1780 + " " + _g1687.Copyright_LorriVik_g256, 0, true) == -1) {
				modifier = _g1687.Copyright_LorriVik_g256 + " ";
			} else {
				modifier = "";
			}
		} else {
			modifier = "";
		}

		if (modifier.Length > 0) {
			if (hasAttribute) {
				declaration = _g1575._g1608(declaration, modifier, "", false, true);

				line = _g1575.Copyright_LorriVik_g1586(line) + attribute + " " + modifier + declaration;
			} else {
				line = _g1575._g1608(line, modifier, "", false, true);

				line = _g1575.Copyright_LorriVik_g1586(line) + modifier + line.Trim();
			}
		}
	}

	/// <summary>
	/// Turns single-line conditionals into block form by inserting lines after the current one.
	/// "ElseIf" is written as "Else If" for the checks and restored at the end of every path.
	/// </summary>
	private static void SplitSingleLineIf(ref string line, ref int insertIndex, List<string> lines)
	{
		line = _g1575._g1610(line, "ElseIf", "Else If", true, true);

		int thenIndex = _g1575._g1617(line, _g1687.Copyright_LorriVik_g1796, 0, true);

		string blockKeyword = "";
		int blockStart = -1;

		// When _g347 or _g1794 stands directly before '(' and the text after the matching ')'
		// starts with _g1750, that body moves to an indented new line, followed by "End " plus the
		// keyword. Trailing ')' characters with no partner in the body are counted and placed on a
		// last line. Without the then word, the line is left as it is.
		if (line.IndexOf('(') > -1) {
			blockStart = _g1575._g1617(line, _g1687._g347 + "(", 0, true);

			if (blockStart > -1) {
				blockKeyword = _g1687._g347;
			} else {
				blockStart = _g1575._g1617(line, _g1687._g1794 + "(", 0, true);

				if (blockStart > -1) {
					blockKeyword = _g1687._g1794;
				}
			}
		}

		if (blockStart > -1) {
			if (thenIndex == -1) {
				line = _g1575._g1610(line, "Else If", "ElseIf", true, true);

				return;
			}

			int parenStart = line.IndexOf('(', blockStart);
			int parenEnd = _g290._g295(line, parenStart);

			if (parenEnd > -1 && parenEnd + 1 < line.Length) {
				string remainder = line.Substring(parenEnd + 1).TrimStart();
				if (_g1575.Copyright_LorriVik_g1591(remainder, 0, _g1687._g1750, false, true)) {
					line = line.Substring(0, parenEnd + 1);

					int closingParens = 0;
					// Strips ')' characters from the end while each has no opening partner inside
					// the remainder. A remainder "x)" whose ')' closes a call opened before the
					// block gives closingParens = 1.
					while (remainder.EndsWith(')')) {
						if (AppCore._g43) return;
						if (_g290.Copyright_LorriVik_g296(remainder, remainder.Length - 1) != -1)
							break;
						remainder = remainder.Substring(0, remainder.Length - 1).TrimEnd();
						closingParens++;
					}

					string indent = _g1575.Copyright_LorriVik_g1586(line);

					insertIndex++;
					lines.Insert(insertIndex, indent + _g1650._g1665 + remainder);

					insertIndex++;
					lines.Insert(insertIndex, indent + "End " + blockKeyword);

					if (closingParens > 0) {
						insertIndex++;
						lines.Insert(insertIndex, indent + _g1575.Copyright_LorriVik_g1636(closingParens, ")"));
					}
				}
			}
		}

		// A line starting with _g1750 or "Else If" but lacking the then word gets it appended.
		// When the then word is there but not at the end, the statement after it moves to an
		// indented new line. A statement starting with ':' is moved without adding an end line.
		if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1750, true, true) || _g1575.Copyright_LorriVik_g1591(line, 0, "Else If", true, true)) {
			if (thenIndex == -1) {
				line = line + " " + _g1687.Copyright_LorriVik_g1796;
			} else if (_g1575._g1592(line, line.Length - 1, _g1687.Copyright_LorriVik_g1796, true, true) == false) {
				string statement = line.Substring(thenIndex + _g1687.Copyright_LorriVik_g1796.Length).Trim();
				line = line.Substring(0, thenIndex + _g1687.Copyright_LorriVik_g1796.Length).TrimEnd();

				bool addEndIf;
				if (statement.StartsWith(':')) {
					statement = statement.Substring(1).TrimStart();
					addEndIf = false;
				} else {
					addEndIf = true;
				}

				string statementLine = _g1575.Copyright_LorriVik_g1586(line) + _g1650._g1665 + statement;

				string elseLine = "";
				if (addEndIf) {
					// When the moved statement holds more _g1708 words than then words, the last
					// _g1708 and the text after it go to a separate line at the header's indent. A
					// later iteration then splits that line again.
					int thenCount = _g1575._g1627(statementLine, _g1687.Copyright_LorriVik_g1796);

					if (_g1575._g1627(statementLine, _g1687._g1708) > thenCount) {
						int elseIndex = _g1575._g1620(statementLine, _g1687._g1708, -1, true);
						elseLine = _g1575.Copyright_LorriVik_g1586(line) + statementLine.Substring(elseIndex);
						statementLine = statementLine.Substring(0, elseIndex).TrimEnd();
					}
				}

				insertIndex++;
				lines.Insert(insertIndex, statementLine);

				if (elseLine.Length > 0) {
					insertIndex++;
					lines.Insert(insertIndex, elseLine);
				}

				// The end line _g1716 is added only under a _g1750 header, not under "Else If",
				// and only when the moved statement does not already end with it.
				if (addEndIf) {
					if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1750, true, true)) {
						if (_g1575._g1592(statementLine, statementLine.Length - 1, _g1687.Copyright_LorriVik_g1716, true, true) == false) {
							insertIndex++;
							lines.Insert(insertIndex, _g1575.Copyright_LorriVik_g1586(line) + _g1687.Copyright_LorriVik_g1716);
						}
					}
				}
			}
		}

		// Else splitting, for lines not starting with _g1693 whose _g1708 word is not inside
		// square brackets. A line starting with _g1708 followed by a statement gets that statement
		// on an indented new line. Otherwise a later _g1708 with no colon before it starts a new
		// line, shifted one indent unit to the left.
		int elsePosition = _g1575._g1617(line, _g1687._g1708, 0, true);

		if (elsePosition > -1 && !_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1693, true, true) && !_g290._g302(line, elsePosition, _g288.Square)) {
			if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687._g1708, true, true) && line.Trim() != _g1687._g1708 && !_g1575.Copyright_LorriVik_g1591(line, 0, "Else If", true, true)) {
				string elseStatement = line.Substring(elsePosition + _g1687._g1708.Length).Trim();
				line = line.Substring(0, elsePosition + _g1687._g1708.Length).TrimEnd();
				if (elseStatement.StartsWith(':'))
					elseStatement = elseStatement.Substring(1);

				string elseStatementLine = _g1575.Copyright_LorriVik_g1586(line) + _g1650._g1665 + elseStatement;

				insertIndex++;
				lines.Insert(insertIndex, elseStatementLine);
			} else {
				int leadingSpaces = line.Length - line.AsSpan().TrimStart().Length;

				elsePosition = _g1575._g1617(line, _g1687._g1708, leadingSpaces + 1, true);
				int colonIndex = _g1575._g1614(line, ':', 0);

				if (elsePosition > -1) {
					if (colonIndex == -1 || colonIndex > elsePosition) {
						string elsePart = line.Substring(elsePosition).Trim();
						line = line.Substring(0, elsePosition).TrimEnd();
						string elsePartLine = _g1575.Copyright_LorriVik_g1586(line) + elsePart;

						if (_g558._g565(elsePartLine, _g1650._g1665)) {
							elsePartLine = elsePartLine.Substring(_g1650._g1665.Length);
						}

						insertIndex++;
						lines.Insert(insertIndex, elsePartLine);
					}
				}
			}
		}

		line = _g1575._g1610(line, "Else If", "ElseIf", true, true);
	}

	/// <summary>
	/// Turns XML axis syntax into method calls. ".@name" and ".@&lt;name&gt;" become an
	/// Attribute("name") read wrapped in DirectCast(..., String), or SetAttributeValue("name",
	/// value) when MethodReferenceMatcher._g862 finds an assignment. "...&lt;name&gt;" becomes
	/// .Descendants("name") and ".&lt;name&gt;" becomes .Elements("name"). An index after either
	/// call becomes ".ElementAtOrDefault(...)".
	/// </summary>
	private static void ConvertXmlAxisProperties(ref string line)
	{
		if (line.IndexOf('.') > -1) {
			int attributeIndex = -1;
			while ((attributeIndex = _g1575.Copyright_LorriVik_g1616(line, ".@", attributeIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				string attributeName;

				if (_g1575._g1630(line, attributeIndex + ".@".Length) == '<') {
					int nameStart = line.IndexOf('<', attributeIndex);
					int nameEnd = _g290._g295(line, nameStart);
					attributeName = _g290._g292(line, nameStart, nameEnd);

					if (attributeName.Length == 0 || _g558._g565(line.AsSpan().Slice(attributeIndex).TrimStart(), ".@<" + attributeName + ">") == false) {
						continue;
					}
					// The axis text is overwritten with the token "Foo", so _g862 can test for an
					// assignment to it and the later steps can find it by name.
					line = _g558._g563(line, attributeIndex + 1, nameEnd - attributeIndex, "Foo");
				} else {
					attributeName = _g798._g807(line, attributeIndex + 2);
					if (attributeName.Length == 0 || _g1575.Copyright_LorriVik_g1591(line, attributeIndex, ".@" + attributeName, true, true) == false) {
						continue;
					}
					line = _g558._g563(line, attributeIndex + 1, 1 + attributeName.Length, "Foo");
				}

				string assignedValue;
				// For an assignment, everything after the dot is replaced. If _g862 returns v as
				// the value, "x.@id = v" becomes x.SetAttributeValue("id", v).
				if (MethodReferenceMatcher._g862(line, "Foo", attributeIndex + 1, out assignedValue, out _)) {
					line = line.Substring(0, attributeIndex + 1) + "SetAttributeValue(\"" + attributeName + "\", " + assignedValue + ")";
				} else {
					// For a read, "DirectCast(" goes before the target and ", String)" after the
					// token. attributeIndex is moved by the length inserted so it still points at
					// the dot, so "x.@id" becomes DirectCast(x.Attribute("id"), String).
					string target = _g1208._g1272(line, attributeIndex, ElvaLin_g1206.None);
					if (target.Length > 0) {
						int targetStart = _g558._g574(line, target, attributeIndex);
						line = line.Insert(attributeIndex + 1 + "Foo".Length, ", String)");
						line = line.Insert(targetStart, "DirectCast(");
						attributeIndex += "DirectCast(".Length;
					}

					line = _g558._g563(line, attributeIndex + 1, "Foo".Length, "Attribute(\"" + attributeName + "\")");
				}
			}
		}

		// Descendant axes are converted before child axes because "...<" also contains ".<". The
		// replacement starts at the second dot, so "x...<item>" becomes x.Descendants("item").
		if (line.IndexOf('.') > -1) {
			int descendantsIndex = -1;
			while ((descendantsIndex = _g1575.Copyright_LorriVik_g1616(line, "...<", descendantsIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				int nameStart = descendantsIndex + 3;
				int nameEnd = _g290._g295(line, nameStart);

				if (nameEnd > -1) {
					string elementName = _g290._g292(line, nameStart, nameEnd);
					if (elementName.Length > 0) {
						line = _g558._g563(line, descendantsIndex + 1, nameEnd - descendantsIndex, "Descendants(\"" + elementName + "\")");
					}
				}
			}
		}

		// An index directly after the call is rewritten, so x.Descendants("a")(0) becomes
		// x.Descendants("a").ElementAtOrDefault(0).
		if (line.IndexOf('(') > -1) {
			int callIndex = -1;
			while ((callIndex = _g1575._g1614(line, "Descendants(", callIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				int parenStart = line.IndexOf('(', callIndex);
				int parenEnd = _g290._g295(line, parenStart);
				if (parenEnd > -1 && parenEnd + 1 < line.Length && _g1575._g1630(line, parenEnd + 1) == '(') {
					line = line.Insert(parenEnd + 1, ".ElementAtOrDefault");
				}
			}
		}

		// The child-axis replacement keeps the dot, so "x.<item>" becomes x.Elements("item").
		if (line.IndexOf('.') > -1) {
			int elementsIndex = -1;
			while ((elementsIndex = _g1575.Copyright_LorriVik_g1616(line, ".<", elementsIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				int nameStart = elementsIndex + 1;
				int nameEnd = _g290._g295(line, nameStart);

				if (nameEnd > -1) {
					string elementName = _g290._g292(line, nameStart, nameEnd);
					if (elementName.Length > 0) {
						line = _g558._g563(line, elementsIndex + 1, nameEnd - elementsIndex, "Elements(\"" + elementName + "\")");
					}
				}
			}
		}

		if (line.IndexOf('(') > -1) {
			int callIndex = -1;
			while ((callIndex = _g1575._g1614(line, "Elements(", callIndex + 1, true)) > -1) {
				if (AppCore._g43) return;
				int parenStart = line.IndexOf('(', callIndex);
				int parenEnd = _g290._g295(line, parenStart);
				if (parenEnd > -1 && parenEnd + 1 < line.Length && _g1575._g1630(line, parenEnd + 1) == '(') {
					line = line.Insert(parenEnd + 1, ".ElementAtOrDefault");
				}
			}
		}
	}

	/// <summary>
	/// Masks every ':' and '-', then puts the characters back inside "%:", "!--" and "--&gt;", so
	/// the delimiters of embedded code and comments stay as written.
	/// </summary>
	internal static void _g3023(ref string line)
	{
		line = _g1575._g1609(line, ":", TempColon, true, true);
		line = _g1575._g1609(line, "-", TempDash, true, true);
		line = _g1575._g1609(line, "%Dorbevo_temp_colon", "%:", true, true);
		line = _g1575._g1609(line, "!Dorbevo_temp_dashDorbevo_temp_dash", "!--", true, true);
		line = _g1575._g1609(line, "Dorbevo_temp_dashDorbevo_temp_dash>", "-->", true, true);
	}

	/// <summary>
	/// Undoes every mask that _g3023 left in the line.
	/// </summary>
	internal static void _g3024(ref string line)
	{
		line = line.Replace(TempColon, ":");
		line = line.Replace(TempDash, "-");
	}

	/// <summary>
	/// Turns "d!Key" into d["Key"] and drops one space after the '!'. Lines starting with '#' are
	/// skipped, and a '!' at the end of the line stops the scan. Unless '?' precedes the '!', the
	/// text before it must be non-empty and rejected by _g962._g965.
	/// </summary>
	private static void ConvertDictionaryMemberAccess(ref string line)
	{
		if (_g1575.Copyright_LorriVik_g1591(line, 0, '#', true))
			return;

		int bangIndex = -1;

		while ((bangIndex = _g1575._g1614(line, '!', bangIndex + 1)) > -1) {
			if (AppCore._g43) return;
			if (bangIndex + 1 == line.Length) {
				break;
			}

			if (!(bangIndex > 0 && _g1575._g1632(line, bangIndex - 1) == '?')) {
				string target = _g1208._g1272(line, bangIndex, ElvaLin_g1206.None).Trim();

				if (target.Length > 0 && _g962._g965(target) || target.Length == 0) {
					continue;
				}
			}

			string key = _g798._g807(line, bangIndex + 1);

			if (key.Length > 0) {
				if (line[bangIndex + 1] == ' ')
					line = line.Remove(bangIndex + 1, 1);

				line = _g558._g563(line, bangIndex, 1 + key.Length, "[\"" + key + "\"]");
			}
		}
	}

	/// <summary>
	/// Rewrites nullable '?' type marks into System.Nullable(Of ...) forms, one '?' at a time. Some
	/// forms are left for ConvertNullConditional, and one form just loses the '?' and ends the
	/// method.
	/// </summary>
	private static void ConvertNullableTypes(ref string line)
	{
		int questionIndex = -1;
		while ((questionIndex = _g1575._g1614(line, '?', questionIndex + 1)) > -1) {
			if (AppCore._g43) return;

			if (questionIndex + 1 < line.Length) {
				// "?." and "?[" are left alone. A "?(" is taken as a nullable type only when the
				// _g1690 word follows its matching ')', or when the word two back is "new" or
				// _g1690. After one of the listed declaring words, the '?' is simply removed and
				// the method returns.
				switch (_g1575._g1630(line, questionIndex + 1)) {
					case '.':
						continue;

					case '[':
						continue;

					case '(':
						bool isNullableCall = false;

						int parenStart = line.IndexOf('(', questionIndex + 1);
						int parenEnd = _g290.ElvaLin_g311(line, parenStart);
						if (parenEnd > -1) {
							if (parenEnd + 1 < line.Length && _g1575.Copyright_LorriVik_g1591(line, parenEnd + 1, _g1687._g1690, true, true)) {
								isNullableCall = true;
							} else {
								string previousWord = _g798._g805(line, questionIndex - 1);
								if (previousWord.Length > 0) {
									int wordStart = _g558._g574(line, previousWord, questionIndex);
									string wordBefore = _g798._g805(line, wordStart - 1);
									if (wordBefore.Length > 0) {
										if (_g558.Copyright_LorriVik_g561(wordBefore, "new") || wordBefore == _g1687._g1690) {
											isNullableCall = true;
										} else if (_g558._g575(wordBefore, new string[] {
                                            _g1687._g1704,
                                            _g1687._g350,
                                            _g1687.Copyright_LorriVik_g1781,
                                            _g1687._g1780,
                                            _g1687.Copyright_LorriVik_g256,
                                            _g1687._g1747,
                                            _g1687.Copyright_LorriVik_g1791,
                                            _g1687._g1783
                                        })) {
											line = line.Remove(questionIndex, 1);
											return;
										}
									}
								}
							}
						}

						if (isNullableCall == false) {
							continue;
						}
						break;
				}
			}

			// Only a '?' outside angle brackets is rewritten in the steps below.
			if (_g290._g302(line, questionIndex, _g288.Angle) == false) {
				bool handled = false;

				if (questionIndex + 1 < line.Length) {
					int afterIndex = questionIndex + 1;
					char nextChar = _g1575._g1630(line, questionIndex + 1);
					if (nextChar == '(') {
						int parenStart = line.IndexOf('(', questionIndex);
						int parenEnd = _g290._g295(line, parenStart);

						if (parenEnd > -1 && parenEnd + 1 < line.Length) {
							afterIndex = parenEnd + 1;
						}
					} else if (nextChar == '=') {
						string variable = _g798._g805(line, questionIndex - 1);

						if (variable.Length > 0) {
							int variableStart = _g558._g574(line, variable, questionIndex);

							ReadOnlySpan<char> declaration = line.AsSpan().Slice(0, variableStart).Trim();
							if (declaration.SequenceEqual(_g1687._g1704.AsSpan()) || declaration.SequenceEqual(_g1687._g350.AsSpan())) {
								int equalsIndex = line.IndexOf('=', questionIndex + 1);

								string typeName;
								string unusedFirst;
								string unusedSecond;

								if (_g1442._g144(line.Substring(equalsIndex + 1).Trim(), out typeName, out unusedFirst, out unusedSecond, false, false) == false) {
									continue;
								}

								line = line.Insert(questionIndex + 1, " As System.Nullable(Of " + typeName + ")");
								line = line.Remove(questionIndex, 1);

								continue;
							}
						}
					}

					// When the _g1690 word follows the '?', or follows its parentheses, the type
					// after that word is wrapped in System.Nullable(Of ...) and the '?' is
					// removed.
					if (_g1575.Copyright_LorriVik_g1591(line, afterIndex, _g1687._g1690, true, true)) {
						int asIndex = _g1575._g1614(line, _g1687._g1690, afterIndex, true);

						string typeText = _g1208._g1273(line, asIndex + _g1687._g1690.Length, ElvaLin_g1206.None);

						int typeStart = _g558._g569(line, typeText, asIndex + _g1687._g1690.Length);

						line = _g558._g563(line, typeStart, typeText.Length, "System.Nullable(Of " + typeText + ")");
						line = line.Remove(questionIndex, 1);

						continue;
					}
				}

				// Otherwise the word before '?' is wrapped, so "Integer?" becomes
				// System.Nullable(Of Integer). When ')' precedes, the wrap starts at the word
				// before the matching '(', so "List(Of T)?" becomes System.Nullable(Of List(Of
				// T)). The ')' goes where the '?' was before the prefix is inserted earlier in the
				// line.
				if (handled == false) {
					if (_g1575._g1632(line, questionIndex - 1) == ')') {
						int closeParen = line.LastIndexOf(')', questionIndex - 1);
						int openParen = _g290.Copyright_LorriVik_g296(line, closeParen);
						if (openParen > -1) {
							string typeWord = _g798._g805(line, openParen - 1);
							if (typeWord.Length > 0) {
								int typeStart = _g558._g574(line, typeWord, openParen);
								line = line.Remove(questionIndex, 1);
								line = line.Insert(questionIndex, ")");
								line = line.Insert(typeStart, "System.Nullable(Of ");
							}
						}
					} else {
						string typeWord = _g798._g805(line, questionIndex - 1);
						if (typeWord.Length > 0) {
							int typeStart = _g558._g574(line, typeWord, questionIndex);
							line = line.Remove(questionIndex, 1);
							line = line.Insert(questionIndex, ")");
							line = line.Insert(typeStart, "System.Nullable(Of ");
						}
					}
				}
			}
		}
	}

	private static void JoinMultilineStrings(ref string line, List<string> lines, int lineIndex, out bool joined, out bool unterminated)
	{
		joined = false;
		unterminated = false;

		try {
			int nextLine = lineIndex + 1;
			int closeQuote = -1;
			int openQuote;
			while ((openQuote = _g1575._g1614(line, "\"", closeQuote + 1, true)) > -1) {
				if (AppCore._g43) return;

				bool isInterpolated = openQuote > 0 && line[openQuote - 1] == '$';

				if (isInterpolated) {
					closeQuote = FindInterpolatedStringEnd(ref line, openQuote);
				} else {
					closeQuote = _g1575.Copyright_LorriVik_g1606(line, openQuote);
				}

				// No closing quote on this line: the open marker goes after the quote, and the
				// following lines are appended, each after a join marker, and set to "ignore"
				// until a closing quote is found. An empty appended line does not trigger a
				// search. nextLine moves past the lines used, so a second open string on the line
				// continues from there.
				if (closeQuote <= openQuote) {
					line = line.Insert(openQuote + 1, _g2997);

					int lineNumber;
					for (lineNumber = nextLine; lineNumber <= lines.Count - 1; lineNumber++) {
						string nextText = lines[lineNumber];
						line = line + Copyright_LorriVik_g3001 + nextText;
						joined = true;
						lines[lineNumber] = "ignore";

						if (nextText.Length > 0) {
							if (isInterpolated) {
								closeQuote = FindInterpolatedStringEnd(ref line, openQuote);
							} else {
								closeQuote = _g1575.Copyright_LorriVik_g1606(line, openQuote);
							}

							if (closeQuote > -1) {
								nextLine = lineNumber + 1;
								break;
							}
						}
					}

					if (closeQuote == -1) {
						unterminated = true;
						return;
					}

					// The close marker goes before the closing quote, and closeQuote moves past it
					// so later searches start after the literal.
					line = line.Insert(closeQuote, _g2998);
					closeQuote += _g2998.Length;

					// Removes empty-string joins "+ \"\" +" and "& \"\" &" from the line, reducing
					// closeQuote by 5 for each one removed.
					int plusIndex = -1; while ((plusIndex = _g1575._g1614(line, "+ \"\" +", plusIndex + 1, true)) > -1) {
						if (AppCore._g43) return;
						line = _g558._g563(line, plusIndex, "+ \"\" +".Length, "+");
						closeQuote -= "+ \"\" +".Length - "+".Length;
					}

					int ampersandIndex = -1; while ((ampersandIndex = _g1575._g1614(line, "& \"\" &", ampersandIndex + 1, true)) > -1) {
						if (AppCore._g43) return;
						line = _g558._g563(line, ampersandIndex, "& \"\" &".Length, "&");
						closeQuote -= "& \"\" &".Length - "&".Length;
					}

					// Each doubled quote between the opening and closing quotes becomes _g3000.
					// The scan stops at the first pair that reaches closeQuote, and closeQuote
					// grows by _g3000.Length - 2 for each replacement.
					int doubleQuoteIndex = openQuote;

					while (doubleQuoteIndex + 2 < line.Length && (doubleQuoteIndex = _g558._g569(line, "\"\"", doubleQuoteIndex + 2)) > -1) {
						if (AppCore._g43) return;
						if (doubleQuoteIndex + 1 >= closeQuote)
							break;

						line = _g558._g563(line, doubleQuoteIndex, 2, _g3000);
						closeQuote += _g3000.Length - 2;
					}
				}
			}
		} finally {
			// Runs on every return, early ones included. It puts back the interpolation hole text
			// taken out by FindInterpolatedStringEnd, then resets the counter and the map for the
			// next line.
			foreach (string key in Placeholders.Keys) {
				line = line.Replace(key, Placeholders[key]);
			}

			placeholderCount = 0;
            Placeholders.Clear();
		}
	}

	/// <summary>
	/// Returns the index of the quote that ends the interpolated string opened at openQuote, or -1.
	/// Doubled quotes are skipped. A quote inside a {...} hole, found when the last '{' before it
	/// lies after openQuote and its matching '}' lies after the quote, is hidden by replacing the
	/// whole hole with a numbered token. For $"a{f("x")}b", the hole holding "x" is replaced, and
	/// the next quote found is the closing one.
	/// </summary>
	private static int FindInterpolatedStringEnd(ref string line, int openQuote)
    {
		int quoteIndex = openQuote;

		while ((quoteIndex = line.IndexOf('"', quoteIndex + 1)) > -1) {
			if (quoteIndex < line.Length - 1 && line[quoteIndex + 1] == '"') {
				quoteIndex++;
				continue;
			}

			int braceIndex = line.LastIndexOf('{', quoteIndex);
			if (braceIndex > openQuote) {
				// A '{' with another '{' just before it is an escaped brace, not a hole, so the
				// quote counts as the end of the string.
				if (line[braceIndex - 1] == '{') {
					return quoteIndex;
				}

				int braceEnd = _g290._g295(line, braceIndex);

				if (braceEnd > -1 && braceEnd > quoteIndex) {
					placeholderCount++;

					string placeholder = TempPlaceholder + placeholderCount.ToString() + TempPlaceholder;

					int length = 1 + braceEnd - braceIndex;

					Placeholders.Add(placeholder, line.Substring(braceIndex, length));
					line = _g558._g563(line, braceIndex, length, placeholder);

					quoteIndex = braceIndex + placeholder.Length - 1;
				} else {
					return quoteIndex;
				}
			} else {
				return quoteIndex;
			}
		}

		return -1;
	}

	/// <summary>
	/// Rewrites each "?.", "?(" or "?[" whose chain end FindNullConditionalEnd finds. The '?' is
	/// removed, and the text from the start of the target to the chain end is wrapped as a call
	/// whose arguments are "target _g1687.ElvaLin_g1756 null", null, and that text. For "b?.C.D"
	/// the target is b and the text is b.C.D. An empty target stops the scan.
	/// </summary>
	private static void ConvertNullConditional(ref string line, out bool skipLine)
	{
		skipLine = false;

		int questionIndex = -1;

		while ((questionIndex = _g1575._g1614(line, '?', questionIndex + 1)) > -1) {
			if (AppCore._g43) return;
			if (questionIndex + 1 > line.Length - 1) {
				break;
			}
			if (line[questionIndex + 1] == '.' || line[questionIndex + 1] == '(' || line[questionIndex + 1] == '[') {
				int expressionEnd = FindNullConditionalEnd(line, questionIndex);
				if (expressionEnd > -1) {
					string target = _g1208._g1272(line, questionIndex, ElvaLin_g1206.None);
					if (target.Length == 0) {
						break;
					}

					int targetStart = _g558._g574(line, target, questionIndex);

					line = line.Remove(questionIndex, 1);

					// Removing the '?' shifts the chain end back by one, and length counts from
					// the target start through that end, inclusive.
					expressionEnd -= 1;

					int length = 1 + expressionEnd - targetStart;
					string expression = line.Substring(targetStart, length);

					line = _g558._g563(line, targetStart, length, "DorbevoTempNullPropagationOperator(" + target + " " + _g1687.ElvaLin_g1756 + " null, null, " + expression + ")");
				}
			}
		}
	}

	/// <summary>
	/// Walks the chain after '?', made of ".Name" parts, "(Of ...)" type arguments, "(...)" calls
	/// and further '?' links, and returns the index of the last character consumed. A missing name
	/// or an unmatched bracket falls back to the end of the last complete part. For
	/// "x?.Name.Length" with '?' at 1, the end is 6 after ".Name", then 13, the last index, which
	/// is returned.
	/// </summary>
	private static int FindNullConditionalEnd(string line, int questionIndex)
	{
		int endIndex = questionIndex;
		int lastEnd = questionIndex;

		char next = _g1575._g1630(line, questionIndex + 1);

		while (true) {
			if (AppCore._g43) return endIndex;
			if (next == '.') {
				int dotIndex = line.IndexOf(next, endIndex + 1);
				string member = _g798._g808(line, dotIndex + 1);

				if (member.Length == 0) {
					endIndex = lastEnd;
					break;
				}

				endIndex = dotIndex + member.Length;

				if (endIndex == line.Length - 1) {
					return endIndex;
				}

				lastEnd = endIndex;
				next = _g1575._g1630(line, endIndex + 1);

				if (next == '(' && _g1575.Copyright_LorriVik_g1591(line, endIndex + 1, "(Of ", true, true)) {
					int parenStart = line.IndexOf(next, endIndex + 1);
					int parenEnd = _g290._g295(line, parenStart);

					if (parenEnd == -1) {
						endIndex = lastEnd;
						break;
					}

					endIndex = parenEnd;
					if (endIndex == line.Length - 1) {
						return endIndex;
					}

					lastEnd = parenEnd;
					next = _g1575._g1630(line, parenEnd + 1);
				}

				if (next == '(') {
					int parenStart = line.IndexOf(next, endIndex + 1);
					int parenEnd = _g290._g295(line, parenStart);

					if (parenEnd == -1) {
						endIndex = lastEnd;
						break;
					}

					endIndex = parenEnd;
					if (endIndex == line.Length - 1) {
						return endIndex;
					}

					lastEnd = parenEnd;
					next = _g1575._g1630(line, parenEnd + 1);
				}
			} else if (next == '(') {
				int parenStart = line.IndexOf(next, endIndex + 1);
				int parenEnd = _g290._g295(line, parenStart);

				if (parenEnd == -1) {
					endIndex = lastEnd;
					break;
				}

				endIndex = parenEnd;

				if (endIndex == line.Length - 1) {
					return endIndex;
				}

				lastEnd = parenEnd;
				next = _g1575._g1630(line, parenEnd + 1);
			} else if (next == '?') {
				endIndex = line.IndexOf(next, endIndex + 1);

				if (endIndex == line.Length - 1) {
					return endIndex;
				}

				lastEnd = endIndex;
				next = _g1575._g1630(line, endIndex + 1);
			} else {
				break;
			}
		}

		endIndex = lastEnd;

		return endIndex;
	}

	/// <summary>
	/// Turns "'''" into "///", and in the first cref="..." on the line turns each "(Of T)" into
	/// "{T}", so "List(Of T)" becomes "List{T}". The ')' is replaced before "(Of ", so ofIndex
	/// still points at the '('.
	/// </summary>
	private static void ConvertXmlDocComment(ref string line)
	{
		line = _g1575._g1608(line, "'''", "///", false, true);

		int crefIndex = _g558._g569(line, "cref=\"");

		if (crefIndex > -1) {
			int quoteStart = line.IndexOf('"', crefIndex);

			int quoteEnd = _g1575.Copyright_LorriVik_g1606(line, quoteStart);

			if (quoteEnd > -1) {
				bool changed = false;
				string original = line.Substring(quoteStart + 1, quoteEnd - quoteStart - 1);
				string converted = original;

				int ofIndex = -1; while ((ofIndex = _g558._g569(converted, "(Of ", ofIndex + 1)) > -1) {
					if (AppCore._g43) return;
					int closeParen = _g290._g295(converted, ofIndex);

					if (closeParen > -1) {
						converted = _g558._g564(converted, closeParen, '}');

						converted = _g558._g563(converted, ofIndex, "(Of ".Length, '{');

						changed = true;
					}
				}

				if (changed == true) {
					line = _g558._g563(line, quoteStart + 1, original.Length, converted);
				}
			}
		}
	}

	/// <summary>
	/// Decides whether the next line belongs to this one, from the last character, from trailing
	/// operator words, and from the first word of the next non-blank line. It may set
	/// queryContinuation or attributeContinuation. When the next line decides it, the blank lines
	/// in between become "ignore".
	/// </summary>
	private static bool IsLineContinued(string line, List<string> lines, int lineIndex, ref bool queryContinuation, ref bool attributeContinuation)
	{
		if (line.Length == 0) {
			return false;
		}

		char lastChar = line[line.Length - 1];

		switch (lastChar) {
			// An underscore with a space before it returns false. An underscore attached to a word
			// goes on to the operator-word checks.
			case '_':
				int underscoreIndex = line.LastIndexOf('_');
				if (underscoreIndex > 0 && line[underscoreIndex - 1] == ' ') {
					return false;
				} else {
					break;
				}

			// A trailing '.' or ',' gives whatever _g1575._g1600 returns for the trimmed line.
			case '.':
			case ',':
				if (_g1575._g1600(line.Trim(), ".")) {
					return true;
				} else {
					return false;
				}

			case '{':
			case '(':
				return true;

			case '+':
				return true;

			case '&':
				// A trailing '&' continues when it is the only character or follows whitespace or
				// a quote. An '&' attached to a word goes on to the later checks.
				if (line.Length < 2 || char.IsWhiteSpace(line[line.Length - 2]) || line[line.Length - 2] == '"')
					return true;

				break;

			case '*':
            case '-':
            case '/':
			case '\\':
            case '^':
			case '<':
				return true;

			case '=':
				return true;

			case '%':
				if (line.Length < 2 || char.IsWhiteSpace(line[line.Length - 2])) {
					return true;
				} else {
					break;
				}

			case '>':
				// A line starting with '<' and ending with '>' is an attribute line. It continues
				// unless it contains "Assembly:" or "Module:", and attributeContinuation is set.
				if (_g1575.Copyright_LorriVik_g1591(line, 0, '<', true)) {
					if (_g1575._g1614(line, "Assembly:", 0, false) == -1 && _g1575._g1614(line, "Module:", 0, false) == -1) {
						attributeContinuation = true;
						return true;
					} else {
						break;
					}
				} else {
					// For other lines ending in '>', but not in "/>" or "%>": a '>' with no
					// matching '<', or with '<' right before it as in "<>", is an operator still
					// waiting for its right side. If its '<' is followed by '/' or '%', or
					// preceded by '.' or '=', the '>' closes XML and the word checks decide. In
					// any other case the line continues.
					if (line.Length - 2 > -1) {
						char previousChar = _g1575._g1632(line, line.Length - 2);
						if (previousChar != '/' && previousChar != '%') {
							int openIndex = _g290.Copyright_LorriVik_g296(line, line.Length - 1);

							if (openIndex == -1) {
								return true;
							} else if (openIndex == line.Length - 2) {
								return true;
							} else {
								char afterOpen = _g1575._g1630(line, openIndex + 1);

								switch (afterOpen) {
									case '/':
									case '%':
										goto Continue;
								}

								switch (_g1575._g1632(line, openIndex - 1)) {
									case '.':
									case '=':
										goto Continue;
								}

								return true;
							}
						}
					}

					break;
				}
		}

	// A line ending in Or, OrElse, And, AndAlso, Xor, Of, Mod, Like, or the _g1756, _g1757 or
	// _g1753 word continues, unless that word follows a dot as a member name, such as ".Or".
	Continue:
		if (_g1575._g1592(line, line.Length - 1, "Or", false, true) && _g1575._g1592(line, line.Length - 1, ".or", false, false) == false || _g1575._g1592(line, line.Length - 1, "OrElse", false, true) && _g1575._g1592(line, line.Length - 1, ".orelse", false, false) == false || _g1575._g1592(line, line.Length - 1, "And", false, true) && _g1575._g1592(line, line.Length - 1, ".and", false, false) == false || _g1575._g1592(line, line.Length - 1, "AndAlso", false, true) && _g1575._g1592(line, line.Length - 1, ".andalso", false, false) == false || _g1575._g1592(line, line.Length - 1, "Xor", false, true) && _g1575._g1592(line, line.Length - 1, ".xor", false, false) == false || _g1575._g1592(line, line.Length - 1, _g1687.ElvaLin_g1756, false, true) && _g1575._g1592(line, line.Length - 1, ".is", false, false) == false || _g1575._g1592(line, line.Length - 1, _g1687._g1757, false, true) && _g1575._g1592(line, line.Length - 1, ".isnot", false, false) == false || _g1575._g1592(line, line.Length - 1, _g1687._g1753, false, true) && _g1575._g1592(line, line.Length - 1, ".in", false, false) == false || _g1575._g1592(line, line.Length - 1, "Of", false, true) && _g1575._g1592(line, line.Length - 1, ".of", false, false) == false || _g1575._g1592(line, line.Length - 1, "Mod", false, true) && _g1575._g1592(line, line.Length - 1, ".mod", false, false) == false || _g1575._g1592(line, line.Length - 1, "Like", false, true) && _g1575._g1592(line, line.Length - 1, ".like", false, false) == false) {
			return true;
		}

		// The following checks look at the next non-blank line found by _g1208._g1262.
		if (lineIndex + 1 < lines.Count) {
			int nextIndex = _g1208._g1262(lines, lineIndex + 1);

			if (nextIndex > -1) {
				bool continued = false;

				if (_g1575.Copyright_LorriVik_g1591(line, 0, _g1687.Copyright_LorriVik_g1746, true, true)) {
					if (lines[nextIndex].Trim() == _g1687._g1753 || _g1575.Copyright_LorriVik_g1591(lines[nextIndex], 0, _g1687._g1753 + " ", true, false)) {
						continued = true;
						goto SkipEndCheck;
					}
				}

				// If the next non-blank line starts with ')', '>', '}' or '{', this line
				// continues.
				char firstChar = lines[nextIndex].TrimStart()[0];

				switch (firstChar) {
					case ')':
					case '>':
					case '}':
					case '{':
						continued = true;
						goto SkipEndCheck;
				}

				// Query continuation applies when "from" or "aggregate" appears but not at the
				// start of the line. A line ending in the then word does not continue. Otherwise
				// it continues when the last word is a _g810._g830 query word not in the excluded
				// list ("Group" only when the next word is also one). It also continues when the
				// next line starts with a query word that is not "Select Case", and not _g1802
				// unless the last word is Take or Skip.
				if (_g1575._g1617(line, "from", 0, false) > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, "from", true, false) == false || _g1575._g1617(line, "aggregate", 0, false) > -1 && _g1575.Copyright_LorriVik_g1591(line, 0, "aggregate", true, false) == false) {
					if (_g1575._g1592(line, line.Length - 1, _g1687.Copyright_LorriVik_g1796, false, true)) {
						return false;
					}

					string lastWord = _g798._g805(line, -1);
					bool isQueryKeyword = lastWord.Length > 0 && _g810._g830(lastWord);
					string nextWord = _g798._g808(lines[nextIndex], 0);
					if (isQueryKeyword && lastWord != "Distinct" && lastWord != "Ascending" && lastWord != "Descending" && lastWord != "Count" && lastWord != "Order" && lastWord != "Sum" && lastWord != "Average" && lastWord != "Max" && lastWord != "Min") {
						if (lastWord != "Group" || (nextWord.Length > 0 && _g810._g830(nextWord))) {
							continued = true;
							queryContinuation = true;
							goto SkipEndCheck;
						}
					}

					if (nextWord.Length > 0 && _g810._g830(nextWord)) {
						if (nextWord != "Select" || !_g1575.Copyright_LorriVik_g1591(lines[nextIndex], 0, "Select Case", true, false)) {
							if (nextWord != _g1687._g1802 || lastWord == "Take" || lastWord == "Skip") {
								continued = true;
								queryContinuation = true;
							}
						}
					}
				}

			SkipEndCheck:
				if (continued == true) {
					// Lines between this one and the next non-blank line are set to "ignore", so
					// the blanks in between are not written once the lines are joined.
					if (nextIndex > lineIndex + 1) {
						for (int skippedIndex = lineIndex + 1; skippedIndex <= nextIndex - 1; skippedIndex++) {
							lines[skippedIndex] = "ignore";
						}
					}

					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Fixes casing. Six two-word phrases are rewritten first. Then each match of a _g810._g842
	/// word found by _g1575._g1617 is overwritten with that word's own spelling from the list.
	/// </summary>
	private static void FixKeywordCasing(ref string line)
	{
		line = _g1575._g1610(line, "redim preserve", "ReDim Preserve", true, false);
		line = _g1575._g1610(line, "custom event", "Custom Event", true, false);
		line = _g1575._g1610(line, "do until", "Do Until", true, false);
		line = _g1575._g1610(line, "loop until", "Loop Until", true, false);
		line = _g1575._g1610(line, "iterator function", "Iterator Function", true, false);
		line = _g1575._g1610(line, "iterator property", "Iterator Property", true, false);

		bool hasBrackets = line.IndexOf('[') > -1;

		bool hasBang = line.IndexOf('!') > -1;

		foreach (string keyword in _g810._g842) {
			int keywordIndex = -1;

			while ((keywordIndex = _g1575._g1617(line, keyword, keywordIndex + 1, false)) > -1) {
				// Matches beside '[' or ']', or right after '!', are skipped, so escaped names and
				// dictionary keys keep their spelling.
				if (hasBrackets && (keywordIndex > 0 && line[keywordIndex - 1] == '[' || keywordIndex + keyword.Length < line.Length && line[keywordIndex + keyword.Length] == ']')) {
					continue;
				} else if (hasBang && keywordIndex > 0 && line[keywordIndex - 1] == '!') {
					continue;
				} else {
					line = _g558._g563(line, keywordIndex, keyword.Length, keyword);
				}
			}
		}
	}

	/// <summary>
	/// Rewrites " Mod " as " % ", wrapping operands that _g1208._g1284 accepts in parentheses. The
	/// right operand is wrapped first, so modIndex stays valid. After the left operand is wrapped,
	/// two characters lie before the operator, so " Mod " is searched for again from the end of the
	/// wrapped operand.
	/// </summary>
	private static void ConvertModOperator(ref string line)
	{
		int modIndex = -1;
		while ((modIndex = _g1575._g1617(line, " Mod ", modIndex + 1, true)) > -1) {
			if (AppCore._g43) return;
			string rightOperand = _g1208._g1273(line, modIndex + " Mod ".Length - 1, ElvaLin_g1206.VBIntegerDivision);

			if (rightOperand.Length > 0 && _g1208._g1284(rightOperand)) {
				int rightStart = _g558._g569(line, rightOperand, modIndex);

				line = _g558._g563(line, rightStart, rightOperand.Length, "(" + rightOperand + ")");
			}

			string leftOperand = _g1208._g1272(line, modIndex, ElvaLin_g1206.VBIntegerDivision);

			if (leftOperand.Length > 0 && _g1208._g1284(leftOperand)) {
				int leftStart = _g558._g574(line, leftOperand, modIndex);
				line = _g558._g563(line, leftStart, leftOperand.Length, "(" + leftOperand + ")");

				modIndex = _g1575._g1617(line, " Mod ", leftStart + leftOperand.Length, true);
			}

			line = _g558._g563(line, modIndex, " Mod ".Length, " % ");

			_g1575._g1618(ref line);
		}
	}

	/// <summary>
	/// Wraps operands of '\' in parentheses when _g1208._g1284 accepts them, reading them with
	/// ElvaLin_g1206.Multiplicative. A backslash inside a string is skipped, and a backslash after
	/// the _g1773 word ends the scan. After the left operand is wrapped, the backslash is searched
	/// for again.
	/// </summary>
	private static void ParenthesizeIntegerDivisionOperands(ref string line)
	{
		int backslashIndex = -1;
		while ((backslashIndex = line.IndexOf('\\', backslashIndex + 1)) > 0) {
			if (AppCore._g43) return;

			if (_g798._g804(line, backslashIndex - 1) == _g1687._g1773) {
				break;
			}

			if (line.IndexOf('"') > -1 && _g1575._g1622(line, backslashIndex)) {
				continue;
			}

			string rightOperand = _g1208._g1273(line, backslashIndex, ElvaLin_g1206.Multiplicative);
			if (rightOperand.Length > 0 && _g1208._g1284(rightOperand)) {
				int rightStart = _g558._g569(line, rightOperand, backslashIndex);

				line = _g558._g563(line, rightStart, rightOperand.Length, "(" + rightOperand + ")");
			}

			string leftOperand = _g1208._g1272(line, backslashIndex, ElvaLin_g1206.Multiplicative);
			if (leftOperand.Length > 0 && _g1208._g1284(leftOperand)) {
				int leftStart = _g558._g574(line, leftOperand, backslashIndex);
				line = _g558._g563(line, leftStart, leftOperand.Length, "(" + leftOperand + ")");
				backslashIndex = line.IndexOf('\\', leftStart + leftOperand.Length);
			}
		}
	}

	/// <summary>
	/// Replaces each key of KeywordReplacements with its value across the line, through
	/// _g1575._g1610 with the same flags for every pair.
	/// </summary>
	private static void ReplaceKeywords(ref string line)
	{
		foreach (string keyword in KeywordReplacements.Keys) {
			line = _g1575._g1610(line, keyword, KeywordReplacements[keyword], true, true);
		}
	}

	/// <summary>
	/// The words this pass turns into lower-case equivalents: "Nothing" becomes "null", "Me"
	/// becomes "this", "MyBase" becomes "base", and New, True, False and Return are lower-cased.
	/// </summary>
	private static readonly IReadOnlyDictionary<string, string> KeywordReplacements = new Dictionary<string, string> { { "Nothing", "null" }, { "Me", "this" }, { "MyBase", "base" }, { "New", "new" }, { "True", "true" }, { "False", "false" }, { "Return", "return" } };

	/// <summary>
	/// The reverse of ReplaceKeywords: each value is turned back into its key, so "null" becomes
	/// "Nothing" and "this" becomes "Me".
	/// </summary>
	internal static void Copyright_LorriVik_g846(ref string line)
	{
		foreach (KeyValuePair<string, string> replacement in KeywordReplacements) {
			line = _g1575._g1610(line, replacement.Value, replacement.Key, true, true);
		}
	}

	/// <summary>
	/// State of the XML literal scan: a "&lt;?" declaration, a "&lt;!--" comment, an element, or
	/// NoState, which means between parts and waiting for the next '&lt;'.
	/// </summary>
	private enum XmlState
	{
		VersionState,
		CommentState,
		HierarchyState,
		NoState
	}
}
