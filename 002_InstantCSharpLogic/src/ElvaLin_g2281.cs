internal sealed partial class Copyright_LorriVik_g2281
{
    public const string OnInitToken = "oninit_token";

    private bool _g2284;
    private int _g2285;
    private _g335 _g2289;
    private int _g2290;
    private bool ElvaLin_g2291;
    private bool _g2292;
    private bool _g2295;
    private bool Copyright_LorriVik_g2296;
    private bool _g2298;
    private bool _g2299;
    private bool _g2302;
    private bool _g2303;
    private bool _g2304;
    private bool _g2305;
    private bool Copyright_LorriVik_g2306;

    public bool _g2308 { get; private set; }

    public bool _g2313 { get; private set; }

    public bool _g2318 { get; private set; }

    public bool _g2320 { get; private set; }

    public bool Settings => _g2308;

    public string TrailingComment => _g2309;

    public string FollowingText => _g2310;

    public bool HasBlock => _g2313;

    public _g3038 Block => _g2314;

    /// <summary>
    /// Stores the flag that both _g2308 and Settings report; calling again overwrites the earlier
    /// value.
    /// </summary>
    public void Initialize(bool value)
    {
        _g2308 = value;
    }

    /// <summary>
    /// Only sets _g2295 to true; nothing here clears it, so repeated calls change nothing further.
    /// </summary>
    public void AddImport()
    {
        _g2295 = true;
    }

    /// <summary>
    /// Builds a copy of this instance. MemberwiseClone copies every field, so the bool and int
    /// fields carry over by value. The steps below then give the copy its own versions of the
    /// reference-typed members.
    /// </summary>
    public Copyright_LorriVik_g2281 _g487
    {
        get
        {
            Copyright_LorriVik_g2281 copy = (Copyright_LorriVik_g2281)MemberwiseClone();
            copy._g2312 = _g2312._g487;
            copy._g2307 = _g580._g487<string, string>(_g2307);
            copy._g2288 = _g580._g487<bool>(_g2288, (System.Func<bool, bool>)null);
            copy._g2294 = _g580._g487<string>(_g2294, (System.Func<string, string>)null);
            copy.Copyright_LorriVik_g2311 = Copyright_LorriVik_g2311.Clone;
            // Each element is copied through its own _g487 member, so the copy does not share
            // element objects with the original.
            copy._g2297 = _g580._g487<Copyright_LorriVik_g3156>(_g2297, item => item._g487);
            copy.ElvaLin_g2316 = _g580._g487<_g2437>(ElvaLin_g2316, item => item._g487);
            // These elements are copied through their Clone member instead of _g487.
            copy._g2300 = _g580._g487<ConditionalCodeLine>(_g2300, item => item.Clone);
            copy._g2317 = _g2317._g487;
            copy._g2314 = _g2314._g487;
            copy.Copyright_LorriVik_g2301 = Copyright_LorriVik_g2301.Clone;
            copy._g2315 = _g580._g487<string>(_g2315, (System.Func<string, string>)null);
            return copy;
        }
    }
}
