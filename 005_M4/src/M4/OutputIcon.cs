namespace M4
{
    /// <summary>
    /// The icon shown beside a Status Panel message.
    /// </summary>
    public enum OutputIcon
    {
        Info,
        Warning,
        Established,
        NotEstablished,
        LicenseKeyExpired
    }
}
