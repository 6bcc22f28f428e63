namespace M4
{
    /// <summary>
    /// The data providers of the symbol mappings (MapProviderInfo.ProviderId when ProviderType is
    /// DataProvider).
    /// </summary>
    public enum DataProviderId
    {
        IQFeedHistorical,
        IQFeedLive,
        Barchart,
        Esignal,
        Rithmic,
        Interactive,
        GainCapital,
        FXCM,
        Stage5Trading,
        HalifaxIBLive,
        HalifaxGainLive,
        ReutersRT,
        ReutersQA
    }
}
