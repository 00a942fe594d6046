/// <summary>
/// The four bracket kinds: round, square, curly and angle.
/// </summary>
internal enum _g288
{
    Round,
    Square,
    Curly,
    Angle
}
