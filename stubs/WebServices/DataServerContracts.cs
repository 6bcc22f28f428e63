// Stand-in for the DataServer's side of its WCF contracts: the service contract, callback and the
// messages of the program's proxy (005_M4/src/M4/DataServer/Reference.cs), with the same contract
// names, namespaces and actions, and only the members this stand-in reads or sends. A member one
// side lacks is skipped by the serializer.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace WebServices.DataServerContracts
{
    public static class Names
    {
        public const string Data = "http://schemas.datacontract.org/2004/07/DataServer";
    }

    [DataContract(Namespace = Names.Data)]
    [KnownType(typeof(LoginRequest)), KnownType(typeof(LogoutRequest)), KnownType(typeof(HeartBeatRequest)), KnownType(typeof(DataFeedListRequest))]
    [KnownType(typeof(SubscribeRequest)), KnownType(typeof(UnsubscribeRequest)), KnownType(typeof(HistoryRequest))]
    [KnownType(typeof(NewsFiltersRequest)), KnownType(typeof(NewsHeadersRequest)), KnownType(typeof(NewsTextRequest))]
    public class RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class LoginRequest : RequestMessage { [DataMember] public string Login { get; set; } }
    [DataContract(Namespace = Names.Data)] public class LogoutRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class HeartBeatRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class DataFeedListRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class SubscribeRequest : RequestMessage { [DataMember] public SymbolItem Symbol { get; set; } }
    [DataContract(Namespace = Names.Data)] public class UnsubscribeRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class HistoryRequest : RequestMessage { [DataMember] public HistoryParameters Selection { get; set; } }
    [DataContract(Namespace = Names.Data)] public class NewsFiltersRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class NewsHeadersRequest : RequestMessage { }
    [DataContract(Namespace = Names.Data)] public class NewsTextRequest : RequestMessage { }

    [DataContract(Namespace = Names.Data)]
    [KnownType(typeof(DataFeedListResponse)), KnownType(typeof(HistoryResponse)), KnownType(typeof(NewTickResponse)), KnownType(typeof(NewsErrorResponse))]
    public class ResponseMessage { }
    [DataContract(Namespace = Names.Data)] public class DataFeedListResponse : ResponseMessage { [DataMember] public DataFeed[] DataFeeds { get; set; } }
    [DataContract(Namespace = Names.Data)] public class HistoryResponse : ResponseMessage { [DataMember] public string ID { get; set; } [DataMember] public Bar[] Bars { get; set; } }
    [DataContract(Namespace = Names.Data)] public class NewTickResponse : ResponseMessage { [DataMember] public Tick[] Tick { get; set; } }
    [DataContract(Namespace = Names.Data)] public class NewsErrorResponse : ResponseMessage { [DataMember] public string Text { get; set; } }

    [DataContract(Namespace = Names.Data)]
    public class SymbolItem { [DataMember] public string Symbol { get; set; } [DataMember] public string DataFeed { get; set; } [DataMember] public string Exchange { get; set; } }

    [DataContract(Namespace = Names.Data)]
    public class HistoryParameters
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public SymbolItem Symbol { get; set; }
        [DataMember] public int BarsCount { get; set; }
        [DataMember] public DateTime? StartTime { get; set; }
        [DataMember] public DateTime? EndTime { get; set; }
    }

    [DataContract(Namespace = Names.Data)]
    public class Bar
    {
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public double Open { get; set; }
        [DataMember] public double High { get; set; }
        [DataMember] public double Low { get; set; }
        [DataMember] public double Close { get; set; }
        [DataMember] public double Volume { get; set; }
    }

    [DataContract(Namespace = Names.Data)]
    public class Tick
    {
        [DataMember] public SymbolItem Symbol { get; set; }
        [DataMember] public DateTime Date { get; set; }
        [DataMember] public double Price { get; set; }
        [DataMember] public double Volume { get; set; }
        [DataMember] public double Ask { get; set; }
        [DataMember] public double Bid { get; set; }
    }

    [DataContract(Namespace = Names.Data)]
    public class DataFeed
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public DataFeedMarket[] Markets { get; set; }
        [DataMember] public string[] AdditionalFields { get; set; }
        [DataMember] public bool HasNews { get; set; }
    }

    [DataContract(Namespace = Names.Data)] public class DataFeedMarket { [DataMember] public string Name { get; set; } }

    [ServiceContract(Name = "IWCFConnection", CallbackContract = typeof(IWCFConnectionCallback), SessionMode = SessionMode.Required)]
    public interface IWCFConnection
    {
        [OperationContract(Action = "http://tempuri.org/IWCFConnection/Login", ReplyAction = "http://tempuri.org/IWCFConnection/LoginResponse")]
        void Login(LoginRequest request);

        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IWCFConnection/MessageIn")]
        void MessageIn(RequestMessage message);
    }

    public interface IWCFConnectionCallback
    {
        [OperationContract(IsOneWay = true, Action = "http://tempuri.org/IWCFConnection/MessageOut")]
        void MessageOut(ResponseMessage message);
    }
}
