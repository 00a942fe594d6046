internal enum _g2819
{
    None
}
