/// <summary>
/// Copies a method's Definition into Signature and its Signature into ReturnType.
/// </summary>
internal sealed class InvokedMethod
{
    public InvokedMethod(_g2900 method)
    {
        Signature = method.Definition;
        ReturnType = method.Signature;
    }

    public Copyright_LorriVik_g346 Signature { get; }

    public _g2468 ReturnType { get; }
}
