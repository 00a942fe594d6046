/// <summary>
/// Identifies the kind of enclosing block; None means no block.
/// </summary>
internal enum _g3155
{
    None,
    IfBlock,
    ForBlock,
    WhileBlock,
    DoBlock,
    SelectBlock,
    TryBlock,
    SyncLockBlock,
    UsingBlock
}
