namespace M4
{
    /// <summary>
    /// The section of the Status Panel a message goes to.
    /// </summary>
    public enum OutputType
    {
        ConnectionStatus,
        Messages,
        Alerts
    }
}
