/// <summary>
/// Pairs original text with the placeholder that replaced it; Restore swaps every occurrence of the
/// placeholder back.
/// </summary>
internal class StringPlaceholder
{
    private readonly string _originalText;
    private readonly string _placeholder;

    public StringPlaceholder(string originalText, string placeholder)
    {
        _originalText = originalText;
        _placeholder = placeholder;
    }

    public void Restore(ref string text)
    {
        // An empty placeholder makes string.Replace throw ArgumentException.
        text = text.Replace(_placeholder, _originalText);
    }
}
