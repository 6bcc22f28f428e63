// Stand-in for the enumerations and listener interfaces of fxcore2 (FXCM ForexConnect) that 005's
// FXCMDataFeed implements and switches on.
namespace fxcore2
{
    public enum O2GSessionStatusCode
    {
        Unknown, Connecting, TradingSessionRequested, Connected, Reconnecting, PriceSessionReconnecting,
        Disconnecting, Disconnected, SessionLost
    }

    /// <summary>
    /// Only three table types exist here, whereas the fxcore2 O2GTableType also has trades, closed
    /// trades, messages and summary tables.
    /// </summary>
    public enum O2GTableType { Offers, Accounts, Orders }

    public enum O2GTableStatus { Initial, Refreshing, Refreshed, Failed }

    public enum O2GTableUpdateType { Insert, Update, Delete }

    public enum O2GResponseType { GetOffers, GetTrades, MarketDataSnapshot, TablesUpdates }

    public enum O2GRequestParamsEnum { Command, OrderType, AccountID, OfferID, BuySell, Amount, CustomID, Rate, RateStop, RateLimit, OrderID }

    public interface IO2GSessionStatus
    {
        void onSessionStatusChanged(O2GSessionStatusCode code);
        void onLoginFailed(string error);
    }

    public interface IO2GResponseListener
    {
        void onRequestCompleted(string requestId, O2GResponse response);
        void onRequestFailed(string requestId, string error);
        void onTablesUpdates(O2GResponse response);
    }

    public interface IO2GTableListener
    {
        void onAdded(string rowID, O2GRow rowData);
        void onChanged(string rowID, O2GRow rowData);
        void onDeleted(string rowID, O2GRow rowData);
    }
}
