// Stand-in for the DataServer (the WCF duplex service behind M4.DataServerDataFeed): a net.tcp
// service on this machine (the program's setting DataServerAddress) with the program's contracts
// (DataServerContracts.cs). It lists one data feed, under a name the program keeps after login
// (DataManager drops the DataServer feed keys the server does not list), answers history requests
// and subscriptions from the local bar files (LocalBarFiles), and has no news. Any login is
// accepted: Mono's WCF cannot carry the login fault back over a duplex channel.
using System;
using System.Linq;
using System.ServiceModel;
using LocalBarFiles;
using WebServices.DataServerContracts;
using Bar = WebServices.DataServerContracts.Bar;

namespace WebServices
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class DataServer : IWCFConnection
    {
        public const string FeedName = "IQ Feed";

        public static ServiceHost Start(string address)
        {
            var host = new ServiceHost(typeof(DataServer));
            host.AddServiceEndpoint(typeof(IWCFConnection), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            return host;
        }

        public void Login(LoginRequest request)
        {
        }

        public void MessageIn(RequestMessage message)
        {
            var client = OperationContext.Current.GetCallbackChannel<IWCFConnectionCallback>();
            if (message is DataFeedListRequest)
                client.MessageOut(new DataFeedListResponse
                {
                    DataFeeds = new[] { new DataFeed { Name = FeedName, Markets = new DataFeedMarket[0], AdditionalFields = new string[0], HasNews = false } }
                });
            else if (message is HistoryRequest history)
                client.MessageOut(new HistoryResponse { ID = history.Selection.Id, Bars = History(history.Selection) });
            else if (message is SubscribeRequest subscribe)
            {
                var last = BarStore.Last(subscribe.Symbol.Symbol);
                if (last != null)
                    client.MessageOut(new NewTickResponse
                    {
                        Tick = new[] { new Tick { Symbol = subscribe.Symbol, Date = DateTime.UtcNow, Price = last.Close, Volume = last.Volume, Ask = last.Close, Bid = last.Close } }
                    });
            }
            else if (message is NewsFiltersRequest || message is NewsHeadersRequest || message is NewsTextRequest)
                client.MessageOut(new NewsErrorResponse { Text = "No news on this data feed." });
        }

        /// <summary>
        /// The daily bars of the symbol between the start and end times, the last BarsCount of
        /// them when a count is given; none for an unknown symbol.
        /// </summary>
        private static Bar[] History(HistoryParameters selection)
        {
            var bars = (BarStore.Read(selection.Symbol.Symbol) ?? new System.Collections.Generic.List<LocalBarFiles.Bar>())
                .Where(b => (selection.StartTime == null || b.Date >= selection.StartTime) && (selection.EndTime == null || b.Date <= selection.EndTime))
                .Select(b => new Bar { Date = DateTime.SpecifyKind(b.Date, DateTimeKind.Utc), Open = b.Open, High = b.High, Low = b.Low, Close = b.Close, Volume = b.Volume })
                .ToList();
            return (selection.BarsCount > 0 ? bars.Skip(Math.Max(0, bars.Count - selection.BarsCount)) : bars).ToArray();
        }
    }
}
