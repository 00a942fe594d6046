/// <summary>
/// Pairs a key with text; both are set only in the constructor.
/// </summary>
public class TimelineEntry
{
    public string Key {get;}
    public string Text {get;}
    public TimelineEntry(string key, string text)
	{
		Key = key;
		Text = text;
	}
}
