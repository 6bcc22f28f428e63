namespace M4
{
    /// <summary>
    /// A drawn chart object that shows a text.
    /// </summary>
    public interface ITextContainer
    {
        string Text { get; set; }
    }
}
