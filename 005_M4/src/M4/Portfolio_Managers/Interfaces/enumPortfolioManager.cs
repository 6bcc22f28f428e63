namespace M4.Portfolio_Managers.Interfaces
{
    /// <summary>
    /// Names of the portfolio managers accounts can be imported from (IPortfolioManager.Name).
    /// </summary>
    public enum enumPortfolioManager
    {
        IB,
        Talnetor
    }
}
