internal sealed partial class ElvaLin_g2281
{
    public const string OnInitToken = "oninit_token";

    private bool _flagA;
    private int _counterA;
    private _g335 _context;
    private int _counterB;
    private bool _flagB;
    private bool _flagC;
    private bool _marked;
    private bool _flagD;
    private bool _flagE;
    private bool _flagF;
    private bool _flagG;
    private bool _flagH;
    private bool _flagI;
    private bool _flagJ;
    private bool _flagK;

    public bool Flag1 { get; private set; }

    public bool Flag2 { get; private set; }

    public bool Flag3 { get; private set; }

    public bool Flag4 { get; private set; }

    public void SetFlag1(bool value)
    {
        Flag1 = value;
    }

    public void Mark()
    {
        _marked = true;
    }

    public ElvaLin_g2281 Clone
    {
        get
        {
            ElvaLin_g2281 copy = (ElvaLin_g2281)MemberwiseClone();
            copy._g2312 = _g2312._g487;
            copy._g2307 = _g580._g487<string, string>(_g2307);
            copy._g2288 = _g580._g487<bool>(_g2288, (System.Func<bool, bool>)null);
            copy._g2294 = _g580._g487<string>(_g2294, (System.Func<string, string>)null);
            copy.ElvaLin_g2311 = ElvaLin_g2311._g487;
            copy._g2297 = _g580._g487<ElvaLin_g3156>(_g2297, item => item._g487);
            copy.ElvaLin_g2316 = _g580._g487<_g2437>(ElvaLin_g2316, item => item._g487);
            copy._g2300 = _g580._g487<_g2969>(_g2300, item => item._g487);
            copy._g2317 = _g2317._g487;
            copy._g2314 = _g2314._g487;
            copy.ElvaLin_g2301 = ElvaLin_g2301._g487;
            copy._g2315 = _g580._g487<string>(_g2315, (System.Func<string, string>)null);
            return copy;
        }
    }
}
