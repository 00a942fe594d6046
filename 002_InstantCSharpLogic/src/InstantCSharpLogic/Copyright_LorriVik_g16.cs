internal enum Copyright_LorriVik_g16
{
    Console
}
