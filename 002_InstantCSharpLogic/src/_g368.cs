internal sealed class _g368
{
    private readonly bool _appliesToBlock;

    public _g368(string text, _g885 kind, bool appliesToBlock)
    {
        Text = text;
        Kind = kind;
        _appliesToBlock = appliesToBlock;
    }

    public string Text { get; }
    public _g885 Kind { get; }

    public string PrefixedText
    {
        get
        {
            switch (Kind)
            {
                case _g885.Task:
                    return "TODO TASK: " + Text;
                case _g885.Warning:
                    return "WARNING: " + Text;
                default:
                    return "NOTE: " + Text;
            }
        }
    }
}
