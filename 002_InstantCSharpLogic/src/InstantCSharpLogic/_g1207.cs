/// <summary>
/// Names the kind of code block: none, if, else-if, for, while, do-while, switch or other.
/// </summary>
internal enum _g1207
{
    NoBlock,
    IfBlock,
    ElseIfBlock,
    ForBlock,
    WhileBlock,
    DoWhileBlock,
    SwitchBlock,
    OtherBlock
}
