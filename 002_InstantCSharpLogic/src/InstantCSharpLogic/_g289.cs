/// <summary>
/// Results of comparing the bracket nesting of two positions: same level, second deeper, or second
/// outside the first's group.
/// </summary>
internal enum _g289
{
    FirstEqualsSecond,
    SecondIsInsideOfFirst,
    SecondIsOutsideOfFirst
}
