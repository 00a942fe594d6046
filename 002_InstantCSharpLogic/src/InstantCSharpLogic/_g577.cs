internal static class _g577
{
    public static void _g113()
    {
        MethodReferenceMatcher.ClearCaches();
    }

    public static void _g114()
    {
        _g1442._g114();
    }

    public static void _g579()
    {
        _g3174._g26();
        _g2820._g2018.RemoveLocalsFromScope(0);
    }

    public static void Copyright_LorriVik_g26()
    {
        _g113();
        _g114();
        _g579();
        _g3174._g578();
        _g1989.Reset();
        _g2448.Reset();
        _g2820._g2018.Reset();
        LambdaConverter.Reset();
    }
}
