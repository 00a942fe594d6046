/// <summary>
/// Key and text are fixed at construction, plus a per-instance empty string list whose contents
/// stay mutable.
/// </summary>
public class TimelineGroup
{
    public string Key {get;}
    public string Text {get;}
    public System.Collections.Generic.List<string> Items {get;} = new System.Collections.Generic.List<string>();
    public TimelineGroup(string key, string text)
	{
		Key = key;
		Text = text;
	}
}
