using CommonObjects;

namespace M4
{
    /// <summary>
    /// Raised after a symbol is subscribed or unsubscribed; symbol is null for a mass request.
    /// </summary>
    public delegate void SymbolSubscriptionDelegate(string feedKey, ManagerSymbol symbol);
}
