namespace M4
{
    /// <summary>
    /// The size of a feed logo: Icon for window tabs (16 pixels), Small for lists (24 pixels).
    /// </summary>
    public enum ImageSize
    {
        Icon,
        Small
    }
}
