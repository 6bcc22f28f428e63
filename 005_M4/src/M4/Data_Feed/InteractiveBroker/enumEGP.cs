namespace M4.Data_Feed.InteractiveBroker
{
    /// <summary>
    /// The financial-advisor data asked of IB: account aliases, allocation profiles or groups.
    /// </summary>
    public enum enumEGP
    {
        Accounts,
        Profiles,
        Groups
    }
}
