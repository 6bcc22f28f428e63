namespace M4
{
    /// <summary>
    /// The kind of a stored or exchanged item (organizer packages, custom studies, systems,
    /// workspaces). Unknown is the default of an unset item.
    /// </summary>
    public enum StoreItemType
    {
        Unknown,
        CustomStudie,
        CustomWizardStudie,
        CustomServerStudie,
        ExpertAdviser,
        ChartTemplate,
        WorkSpace,
        LoopSystem,
        PortfolioSystem,
        PortfolioTest,
        Scanner,
        Basket
    }
}
