// Stand-in for EWrapper of the IB TWS API C# client: the callbacks through which the stand-in
// EClientSocket answers 005's IBEWrapper (connection, contracts, history, ticks, orders, executions,
// positions, account values, FA data). IBEWrapper implements more methods than these; only the ones
// the stand-in raises are part of the interface.
using System;
using System.Collections.Generic;

namespace IBApi
{
    public interface EWrapper
    {
        void connectAck();
        void connectionClosed();
        void error(Exception e);
        void error(int id, int errorCode, string errorMsg);
        void nextValidId(int orderId);
        void managedAccounts(string accountsList);

        void contractDetails(int reqId, ContractDetails contractDetails);
        void contractDetailsEnd(int reqId);
        void symbolSamples(int reqId, ContractDescription[] contractDescriptions);

        void historicalData(int reqId, Bar bar);
        void historicalDataEnd(int reqId, string start, string end);
        void tickPrice(int tickerId, int field, double price, TickAttrib attribs);
        void tickSize(int tickerId, int field, int size);

        void openOrder(int orderId, Contract contract, Order order, OrderState orderState);
        void openOrderEnd();
        void orderStatus(int orderId, string status, double filled, double remaining, double avgFillPrice, int permId, int parentId, double lastFillPrice, int clientId, string whyHeld, double mktCapPrice);
        void execDetails(int reqId, Contract contract, Execution execution);

        void position(string account, Contract contract, double pos, double avgCost);
        void positionEnd();
        void positionMulti(int requestId, string account, string modelCode, Contract contract, double pos, double avgCost);
        void positionMultiEnd(int requestId);

        void accountSummary(int reqId, string account, string tag, string value, string currency);
        void accountSummaryEnd(int reqId);
        void updateAccountValue(string key, string value, string currency, string accountName);
        void updatePortfolio(Contract contract, double position, double marketPrice, double marketValue, double averageCost, double unrealisedPNL, double realisedPNL, string accountName);
        void updateAccountTime(string timestamp);
        void accountDownloadEnd(string account);

        void receiveFA(int faDataType, string faXmlData);
        void familyCodes(FamilyCode[] familyCodes);
    }
}
