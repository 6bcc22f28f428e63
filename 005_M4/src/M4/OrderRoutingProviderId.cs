namespace M4
{
    /// <summary>
    /// The brokers of the symbol mappings (MapProviderInfo.ProviderId when ProviderType is
    /// OrderRouting).
    /// </summary>
    public enum OrderRoutingProviderId
    {
        IB,
        GainCapital,
        Rithmic,
        Stage5Trading,
        HalifaxIB,
        HalifaxGainCapital
    }
}
