/// <summary>
/// Operator groups, listed from unary through bitwise and logical.
/// </summary>
internal enum ElvaLin_g1206
{
    None,
    UnaryOps,
    Multiplicative,
    VBIntegerDivision,
    VBModulus,
    Additive,
    BitShifts,
    Relational,
    Equality,
    BitwiseAndLogical
}
