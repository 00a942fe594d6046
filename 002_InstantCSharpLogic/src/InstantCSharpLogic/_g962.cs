/*
 * Recognizes, measures, evaluates and rewrites numeric literal text: Visual Basic forms with &H,
 * &O or &B prefixes and type suffixes, plus the C# 0x form. The scanners accept underscores before
 * digits. ParseDigits builds values in a ulong with overflow checks, and TryGetIntegralValue
 * widens through decimal so signed values fit. SuffixType maps suffix letters to _g335 kinds. The
 * two line rewriters skip string literals, then turn octal literals into decimal text or
 * decimal-typed suffixes into "M".
 */
using System.Globalization;

internal static class _g962
{
    /// <summary>
    /// Two-letter suffixes come first because SuffixLength returns the first match, so "UL" is
    /// taken before "U" or "L".
    /// </summary>
    private static readonly string[] IntegralSuffixes = new string[] { "US", "UI", "UL", "LU", "S", "I", "L", "U" };
    private static readonly string[] FloatingSuffixes = new string[] { "D", "F", "R", "M" };

    /// <summary>
    /// Accepts only digits with at most one '.' and at least one digit; no sign, suffix, exponent
    /// or underscore. "1." passes, while "." and "1.2.3" fail.
    /// </summary>
    public static bool _g964(string text)
    {
        if (text.Length == 0)
            return false;

        bool digitSeen = false;
        bool pointSeen = false;
        foreach (char ch in text)
        {
            if (char.IsDigit(ch))
                digitSeen = true;
            else if (ch == '.' && !pointSeen)
                pointSeen = true;
            else
                return false;
        }

        return digitSeen;
    }

    public static bool _g965(string text)
    {
        return _g965(text, out _, out _);
    }

    public static bool _g965(string text, out _g335 literalType)
    {
        return _g965(text, out literalType, out _);
    }

    /// <summary>
    /// A leading sign is stripped and reported. An unprefixed literal needs digits before or after
    /// the point, then an optional exponent and an optional integral or floating suffix; with no
    /// suffix, literalType stays None. Example: "-1.5e3F" sets negated and gives Float; ".5" is
    /// valid.
    /// </summary>
    public static bool _g965(string text, out _g335 literalType, out bool negated)
    {
        literalType = _g335.None;
        text = text.Trim();
        negated = text.StartsWith('-');
        if (negated || text.StartsWith('+'))
            text = text.Substring(1).TrimStart();

        if (text.Length == 0)
            return false;

        if (IsPrefixedLiteral(text))
        {
            // A prefixed literal must be consumed entirely by _g1032, so trailing characters
            // reject it.
            if (_g1032(text).Length != text.Length)
                return false;
            literalType = SuffixType(text.Substring(PrefixedLength(text)));
            return true;
        }

        int index = ScanDecimalDigits(text, 0, out bool digitsSeen);
        if (index < text.Length && text[index] == '.')
        {
            index = ScanDecimalDigits(text, index + 1, out bool fractionDigitsSeen);
            digitsSeen = digitsSeen || fractionDigitsSeen;
        }

        if (!digitsSeen)
            return false;

        index = ScanExponent(text, index);
        string suffix = text.Substring(index);
        if (suffix.Length == 0)
            return true;
        if (!IsSuffix(suffix, true))
            return false;

        literalType = SuffixType(suffix);
        return true;
    }

    /// <summary>
    /// Looks at the first 'E' or 'e' and needs a digit or '.' before it, so "1.5E3" passes.
    /// Prefixed literals are excluded first because their hex digits can contain E.
    /// </summary>
    public static bool ElvaLin_g966(string literal)
    {
        literal = literal.Trim();
        if (IsPrefixedLiteral(literal.TrimStart('-', '+')))
            return false;

        int exponentIndex = literal.IndexOfAny(new char[] { 'E', 'e' });
        return exponentIndex > 0 && (char.IsDigit(literal[exponentIndex - 1]) || literal[exponentIndex - 1] == '.');
    }

    public static bool _g967(string text)
    {
        return _g967(text, out _);
    }

    /// <summary>
    /// Integral literals only. A prefixed literal without a suffix takes the smallest type that
    /// holds its value, via HexType. An unprefixed literal without a suffix is Int if it fits int
    /// or is zero, else Long, else UnsignedLong; larger values fail. Example: "2147483648" is Long,
    /// "-2147483648" is Int.
    /// </summary>
    public static bool _g967(string text, out _g335 literalType)
    {
        literalType = _g335.None;
        text = text.Trim();
        string unsigned = text.TrimStart('-', '+').TrimStart();
        if (unsigned.Length == 0)
            return false;

        if (IsPrefixedLiteral(unsigned))
        {
            if (_g1032(unsigned).Length != unsigned.Length)
                return false;

            literalType = SuffixType(unsigned.Substring(PrefixedLength(unsigned)));
            if (literalType == _g335.None)
            {
                literalType = HexType(PrefixedValue(unsigned), out bool invalid);
                if (invalid)
                    return false;
            }
            return true;
        }

        int index = ScanDecimalDigits(unsigned, 0, out bool digitsSeen);
        if (!digitsSeen)
            return false;

        string suffix = unsigned.Substring(index);
        if (suffix.Length > 0)
        {
            if (!IsSuffix(suffix, false))
                return false;
            literalType = SuffixType(suffix);
            return true;
        }

        // Uses the signed text, so negative values are range-checked. IsZero is needed because
        // _g989 also returns 0 for a real zero.
        if (_g989(text) != 0 || IsZero(unsigned))
            literalType = _g335.Int;
        else if (ElvaLin_g991(text) != 0)
            literalType = _g335.Long;
        else if (_g992(text) != 0)
            literalType = _g335.UnsignedLong;
        else
            return false;
        return true;
    }

    /// <summary>
    /// Returns 0 both for an unparseable or out-of-range literal and for an actual zero.
    /// </summary>
    public static int _g989(string literal)
    {
        if (TryGetIntegralValue(literal, out decimal value) && value >= int.MinValue && value <= int.MaxValue)
            return (int)value;
        return 0;
    }

    public static long ElvaLin_g991(string literal)
    {
        if (TryGetIntegralValue(literal, out decimal value) && value >= long.MinValue && value <= long.MaxValue)
            return (long)value;
        return 0;
    }

    /// <summary>
    /// Negative literals fall outside the ulong range and give 0.
    /// </summary>
    public static ulong _g992(string literal)
    {
        if (TryGetIntegralValue(literal, out decimal value) && value >= ulong.MinValue && value <= ulong.MaxValue)
            return (ulong)value;
        return 0;
    }

    /// <summary>
    /// Prefixed literals are valued as longs through ElvaLin_g991. Other text has its trailing
    /// letters and underscores removed and is parsed with the invariant culture; failure gives 0.
    /// </summary>
    public static double _g993(string literal)
    {
        literal = literal.Trim();
        if (IsPrefixedLiteral(literal.TrimStart('-', '+')))
            return (double)ElvaLin_g991(literal);

        string number = StripSuffix(literal).Replace("_", "");
        if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            return value;
        return 0;
    }

    /// <summary>
    /// Produces text for one less than an index: "5" becomes "4", "n + 1" becomes "n", and "n" or
    /// "5L" gets " - 1" appended. The StripSuffix check keeps suffixed literals out of the
    /// arithmetic.
    /// </summary>
    public static string _g1000(string index)
    {
        index = index.Trim();
        if (_g967(index) && !IsPrefixedLiteral(index.TrimStart('-', '+')) && StripSuffix(index) == index)
            return (ElvaLin_g991(index) - 1).ToString(CultureInfo.InvariantCulture);

        if (index.EndsWith(" + 1"))
            return index.Substring(0, index.Length - " + 1".Length).TrimEnd();

        return index + " - 1";
    }

    /// <summary>
    /// Each of these three is true only when the whole text is a single &amp;H, &amp;O or &amp;B
    /// literal, with an optional integral suffix.
    /// </summary>
    public static bool _g1002(string text)
    {
        return text.Length > 2 && _g1025(text) == text.Length;
    }

    public static bool _g1003(string text)
    {
        return text.Length > 2 && ElvaLin_g1026(text) == text.Length;
    }

    public static bool _g1004(string text)
    {
        return text.Length > 2 && _g1027(text) == text.Length;
    }

    /// <summary>
    /// Rewrites &amp;O octal literals in a line as decimal while keeping any suffix, so "x =
    /// &amp;O17L" becomes "x = 15L". The loop bound guarantees line[index + 1] exists. A '&amp;'
    /// preceded by a character that _g798._g800 accepts is skipped, and a literal whose value
    /// overflows is left unchanged.
    /// </summary>
    public static void _g1015(ref string line)
    {
        int index = 0;
        while (index < line.Length - 2)
        {
            char ch = line[index];
            // Steps over a string literal; a doubled quote is an escaped quote and is skipped two
            // characters at a time.
            if (ch == '"')
            {
                int closeQuote = index + 1;
                while (closeQuote < line.Length && (line[closeQuote] != '"' || (closeQuote + 1 < line.Length && line[closeQuote + 1] == '"')))
                {
                    closeQuote += line[closeQuote] == '"' ? 2 : 1;
                }
                index = closeQuote + 1;
                continue;
            }

            if (ch == '&' && char.ToUpperInvariant(line[index + 1]) == 'O' && (index == 0 || !_g798._g800(line[index - 1])))
            {
                int length = ElvaLin_g1026(line.Substring(index));
                if (length > 0)
                {
                    string literal = line.Substring(index, length);
                    int digitsEnd = ScanDigits(literal, 2, 8);
                    ulong value = ParseDigits(literal.Substring(2, digitsEnd - 2), 8, out bool overflow);
                    if (!overflow)
                    {
                        string replacement = value.ToString(CultureInfo.InvariantCulture) + literal.Substring(digitsEnd);
                        line = line.Substring(0, index) + replacement + line.Substring(index + length);
                        // Moves past the inserted digits so they are not scanned again.
                        index += replacement.Length;
                        continue;
                    }
                }
            }

            index++;
        }
    }

    /// <summary>
    /// True for 0x followed by at least one hex digit and either nothing or one integral suffix:
    /// "0x10UL" passes, while "0x" and "0x1.5" fail.
    /// </summary>
    public static bool _g1019(string text)
    {
        text = text.Trim();
        int length = _g1024(text);
        if (length <= 2)
            return false;

        string suffix = text.Substring(length);
        return suffix.Length == 0 || (IsSuffix(suffix, false) && !char.IsDigit(suffix[0]));
    }

    /// <summary>
    /// Reports invalid for missing digits, an unknown suffix or a value beyond ulong. UL forces
    /// ulong; L and U or UI widen to ulong when the value does not fit. Anything else takes the
    /// smallest fitting type: "0xFFFFFFFF" is 4294967295, above int.MaxValue, so it is UnsignedInt.
    /// </summary>
    public static _g335 _g1023(string literal, out bool invalid)
    {
        literal = literal.Trim();
        int length = _g1024(literal);
        if (length <= 2)
        {
            invalid = true;
            return _g335.None;
        }

        string suffix = literal.Substring(length);
        if (suffix.Length > 0 && !IsSuffix(suffix, false))
        {
            invalid = true;
            return _g335.None;
        }

        ulong value = ParseDigits(literal.Substring(2, length - 2), 16, out invalid);
        if (invalid)
            return _g335.None;

        _g335 suffixType = SuffixType(suffix);
        if (suffixType == _g335.UnsignedLong)
            return _g335.UnsignedLong;
        if (suffixType == _g335.Long)
            return value <= long.MaxValue ? _g335.Long : _g335.UnsignedLong;
        if (suffixType == _g335.UnsignedInt)
            return value <= uint.MaxValue ? _g335.UnsignedInt : _g335.UnsignedLong;
        return HexType(value, out _);
    }

    /// <summary>
    /// Returns the index just past the hex digits of a "0x" literal, 0 without that prefix, and 2
    /// when no digit follows.
    /// </summary>
    public static int _g1024(string text)
    {
        if (text.Length < 2 || text[0] != '0' || char.ToUpperInvariant(text[1]) != 'X')
            return 0;

        return ScanDigits(text, 2, 16);
    }

    public static int _g1025(string text)
    {
        return PrefixedLiteralLength(text, 'H', 16);
    }

    public static int ElvaLin_g1026(string text)
    {
        return PrefixedLiteralLength(text, 'O', 8);
    }

    public static int _g1027(string text)
    {
        return PrefixedLiteralLength(text, 'B', 2);
    }

    /// <summary>
    /// Returns the leading numeric literal of text: an optional sign, then a prefixed body with an
    /// integral suffix, or decimal digits with fraction, exponent and any suffix. A '.' is taken
    /// only before a digit, so "3.Foo" yields "3".
    /// </summary>
    public static string _g1032(string text)
    {
        int index = 0;
        if (index < text.Length && (text[index] == '-' || text[index] == '+'))
            index++;

        string rest = text.Substring(index);
        if (IsPrefixedLiteral(rest))
        {
            int length = PrefixedLength(rest);
            return text.Substring(0, index + length + SuffixLength(rest, length, false));
        }

        index = ScanDecimalDigits(text, index, out _);
        if (index + 1 < text.Length && text[index] == '.' && char.IsDigit(text[index + 1]))
            index = ScanDecimalDigits(text, index + 1, out _);

        index = ScanExponent(text, index);
        return text.Substring(0, index + SuffixLength(text, index, true));
    }

    /// <summary>
    /// Walks back from the end over letters, digits, '_' and '.', and also over a sign that follows
    /// an exponent E and precedes a digit. Example: "x * 1.5E-3" yields "1.5E-3".
    /// </summary>
    public static string _g1034(string text)
    {
        int start = text.Length;
        while (start > 0)
        {
            char ch = text[start - 1];
            if (char.IsLetterOrDigit(ch) || ch == '_' || ch == '.')
            {
                start--;
            }
            else if ((ch == '+' || ch == '-') && start > 2 && (text[start - 2] == 'E' || text[start - 2] == 'e') && (char.IsDigit(text[start - 3]) || text[start - 3] == '.') && start < text.Length && char.IsDigit(text[start]))
            {
                start--;
            }
            else
            {
                break;
            }
        }

        return text.Substring(start);
    }

    /// <summary>
    /// Rewrites decimal-typed suffixes of unprefixed literals as "M": with _g53._g65 set, "1.5D"
    /// becomes "1.5M" and "2m" becomes "2M". A literal starts only where the previous character is
    /// neither '.' nor one that _g798._g800 accepts, so fraction digits and digits inside names are
    /// skipped. A -1 from the string skip ends the pass.
    /// </summary>
    public static void ConvertDecimalSuffixes(ref string line)
    {
        for (int index = 0; index < line.Length; index++)
        {
            char ch = line[index];
            if (ch == '"')
            {
                index = _g1575.Copyright_LorriVik_g1606(line, index);
                if (index == -1)
                    return;
            }
            else if (char.IsDigit(ch) && (index == 0 || (!_g798._g800(line[index - 1]) && line[index - 1] != '.')))
            {
                string literal = _g1032(line.Substring(index));
                if (!IsPrefixedLiteral(literal) && SuffixType(literal.Substring(StripSuffix(literal).Length)) == _g335.Decimal)
                    line = line.Substring(0, index) + StripSuffix(literal) + "M" + line.Substring(index + literal.Length);
                index += literal.Length - 1;
            }
        }
    }

    /// <summary>
    /// Needs at least three characters and matches "0x", "&amp;H", "&amp;O" or "&amp;B" in either
    /// case; it does not check that a digit follows.
    /// </summary>
    private static bool IsPrefixedLiteral(string text)
    {
        if (text.Length < 3)
            return false;
        char kind = char.ToUpperInvariant(text[1]);
        return (text[0] == '0' && kind == 'X') || (text[0] == '&' && (kind == 'H' || kind == 'O' || kind == 'B'));
    }

    /// <summary>
    /// Returns the index after the digits; the default branch handles &amp;B as binary.
    /// </summary>
    private static int PrefixedLength(string text)
    {
        switch (char.ToUpperInvariant(text[1]))
        {
            case 'X':
                return _g1024(text);
            case 'H':
                return ScanDigits(text, 2, 16);
            case 'O':
                return ScanDigits(text, 2, 8);
            default:
                return ScanDigits(text, 2, 2);
        }
    }

    /// <summary>
    /// Overflow is ignored here, so an oversized value comes back as 0.
    /// </summary>
    private static ulong PrefixedValue(string text)
    {
        int length = PrefixedLength(text);
        int numberBase = char.ToUpperInvariant(text[1]) switch { 'O' => 8, 'B' => 2, _ => 16 };
        return ParseDigits(text.Substring(2, length - 2), numberBase, out _);
    }

    /// <summary>
    /// Gives 0 when no digit follows the prefix; otherwise digits plus an integral suffix, so
    /// "&amp;HFFL" measures 5.
    /// </summary>
    private static int PrefixedLiteralLength(string text, char kind, int numberBase)
    {
        if (text.Length < 3 || text[0] != '&' || char.ToUpperInvariant(text[1]) != kind)
            return 0;

        int length = ScanDigits(text, 2, numberBase);
        if (length == 2)
            return 0;
        return length + SuffixLength(text, length, false);
    }

    /// <summary>
    /// An underscore is accepted whenever a valid digit follows it, even at the start, so "1_2" and
    /// "_1" scan fully but "1__2" stops after "1".
    /// </summary>
    private static int ScanDigits(string text, int index, int numberBase)
    {
        while (index < text.Length && (IsDigit(text[index], numberBase) || (text[index] == '_' && index + 1 < text.Length && IsDigit(text[index + 1], numberBase))))
        {
            index++;
        }
        return index;
    }

    private static int ScanDecimalDigits(string text, int index, out bool digitsSeen)
    {
        int start = index;
        index = ScanDigits(text, index, 10);
        digitsSeen = index > start;
        return index;
    }

    /// <summary>
    /// Consumes E or e, an optional sign and digits; with no digit after them the index is returned
    /// unchanged. Example: "2e+5" from index 1 gives 4.
    /// </summary>
    private static int ScanExponent(string text, int index)
    {
        if (index < text.Length && (text[index] == 'E' || text[index] == 'e'))
        {
            int exponentStart = index + 1;
            if (exponentStart < text.Length && (text[exponentStart] == '+' || text[exponentStart] == '-'))
                exponentStart++;
            if (exponentStart < text.Length && char.IsDigit(text[exponentStart]))
                return ScanDigits(text, exponentStart, 10);
        }
        return index;
    }

    private static bool IsDigit(char ch, int numberBase)
    {
        switch (numberBase)
        {
            case 16:
                return char.IsAsciiHexDigit(ch);
            case 8:
                return ch >= '0' && ch <= '7';
            case 2:
                return ch == '0' || ch == '1';
            default:
                return char.IsDigit(ch);
        }
    }

    /// <summary>
    /// The first listed suffix that matches case-insensitively and is not followed by a character
    /// _g798._g800 accepts wins; no match gives 0.
    /// </summary>
    private static int SuffixLength(string text, int index, bool allowFloating)
    {
        string rest = text.Substring(index);
        foreach (string suffix in IntegralSuffixes.Concat(allowFloating ? FloatingSuffixes : Array.Empty<string>()))
        {
            if (rest.StartsWith(suffix, StringComparison.OrdinalIgnoreCase) && (rest.Length == suffix.Length || !_g798._g800(rest[suffix.Length])))
                return suffix.Length;
        }
        return 0;
    }

    /// <summary>
    /// The whole string must be exactly one suffix, and an empty string is rejected.
    /// </summary>
    private static bool IsSuffix(string suffix, bool allowFloating)
    {
        return SuffixLength(suffix, 0, allowFloating) == suffix.Length && suffix.Length > 0;
    }

    private static _g335 SuffixType(string suffix)
    {
        switch (suffix.ToUpperInvariant())
        {
            case "S":
                return _g335.Short;
            case "US":
                return _g335.UnsignedShort;
            case "I":
                return _g335.Int;
            case "U":
            case "UI":
                return _g335.UnsignedInt;
            case "L":
                return _g335.Long;
            case "UL":
            case "LU":
                return _g335.UnsignedLong;
            case "F":
                return _g335.Float;
            case "R":
                return _g335.Double;
            case "M":
                return _g335.Decimal;
            case "D":
                // _g53._g65 is fixed at true, so "D" yields Decimal.
                return _g53._g65 ? _g335.Decimal : _g335.Double;
            default:
                return _g335.None;
        }
    }

    /// <summary>
    /// Picks the smallest of int, uint, long and ulong that holds the value; invalid is always
    /// false.
    /// </summary>
    private static _g335 HexType(ulong value, out bool invalid)
    {
        invalid = false;
        if (value <= int.MaxValue)
            return _g335.Int;
        if (value <= uint.MaxValue)
            return _g335.UnsignedInt;
        if (value <= long.MaxValue)
            return _g335.Long;
        return _g335.UnsignedLong;
    }

    /// <summary>
    /// Removes every trailing letter, so "10UL" gives "10". Callers use it only after ruling out
    /// prefixed literals, whose hex digits can be letters.
    /// </summary>
    private static string StripSuffix(string literal)
    {
        int index = literal.Length;
        while (index > 0 && char.IsLetter(literal[index - 1]))
        {
            index--;
        }
        return literal.Substring(0, index);
    }

    /// <summary>
    /// Works in decimal so both ulong.MaxValue and negated values fit; the sign is applied last, so
    /// "-&amp;H10" gives -16. Unprefixed text must be plain digits after removing suffix letters
    /// and underscores, so "1.5" fails.
    /// </summary>
    private static bool TryGetIntegralValue(string literal, out decimal value)
    {
        value = 0;
        literal = literal.Trim();
        bool negated = literal.StartsWith('-');
        string unsigned = literal.TrimStart('-', '+').TrimStart();
        if (unsigned.Length == 0)
            return false;

        if (IsPrefixedLiteral(unsigned))
        {
            int length = PrefixedLength(unsigned);
            if (length <= 2)
                return false;
            value = PrefixedValue(unsigned);
        }
        else
        {
            string digits = StripSuffix(unsigned).Replace("_", "");
            if (digits.Length == 0 || !digits.All(char.IsDigit) || !decimal.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out value))
                return false;
        }

        if (negated)
            value = -value;
        return true;
    }

    /// <summary>
    /// Each character is read as a hex digit whatever the base, so callers pass only scanned
    /// digits. The check value &gt; (ulong.MaxValue - digit) / base catches overflow before
    /// multiplying. Text with no digits also reports overflow. Example: "17" in base 8 gives 1 * 8
    /// + 7 = 15.
    /// </summary>
    private static ulong ParseDigits(string digits, int numberBase, out bool overflow)
    {
        overflow = false;
        ulong value = 0;
        bool digitSeen = false;
        foreach (char ch in digits)
        {
            if (ch == '_')
                continue;
            digitSeen = true;
            ulong digit = (ulong)Convert.ToInt32(ch.ToString(), 16);
            if (value > (ulong.MaxValue - digit) / (ulong)numberBase)
            {
                overflow = true;
                return 0;
            }
            value = value * (ulong)numberBase + digit;
        }

        overflow = overflow || !digitSeen;
        return value;
    }

    /// <summary>
    /// True for "0", "00", "0_0" or "0L" once suffix letters and underscores are removed.
    /// </summary>
    private static bool IsZero(string text)
    {
        string digits = StripSuffix(text).Replace("_", "");
        return digits.Length > 0 && digits.All(ch => ch == '0');
    }
}
