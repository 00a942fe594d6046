internal enum _g2173
{
    VBStrings,
    VBCasting,
    ConversionHelper,
    NumericHelper,
    DateHelper,
    ThreadSafeObjectProvider,
    MyComputer,
    Collection
}
