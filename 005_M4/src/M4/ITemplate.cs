namespace M4
{
    /// <summary>
    /// A named item kept by a TemplatesManager.
    /// </summary>
    public interface ITemplate
    {
        string Name { get; }
    }
}
