// Client proxy of the DataServer (a WCF duplex service): the contracts and message types that
// M4.DataServerDataFeed uses.
namespace M4.DataServer {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestMessage", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.LoginRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.LogoutRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.HeartBeatRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.DataFeedListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.SubscribeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.UnsubscribeRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.HistoryRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsFiltersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsHeadersRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsTextRequest))]
    public partial class RequestMessage {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class LoginRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LogoutRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class LogoutRequest : M4.DataServer.RequestMessage {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HeartBeatRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class HeartBeatRequest : M4.DataServer.RequestMessage {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFeedListRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class DataFeedListRequest : M4.DataServer.RequestMessage {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscribeRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class SubscribeRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.SymbolItem Symbol { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UnsubscribeRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class UnsubscribeRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.SymbolItem Symbol { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class HistoryRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.HistoryParameters Selection { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsFiltersRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsFiltersRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataFeed { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsHeadersRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsHeadersRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataFeed { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filter { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsTextRequest", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsTextRequest : M4.DataServer.RequestMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataFeed { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.NewsHeader Header { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseMessage", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.DataFeedListResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.HistoryResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewTickResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsFiltersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsHeadersResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsTextResponse))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(M4.DataServer.NewsErrorResponse))]
    public partial class ResponseMessage {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFeedListResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class DataFeedListResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.DataFeed[] DataFeeds { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class HistoryResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.Bar[] Bars { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewTickResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewTickResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.Tick[] Tick { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsFiltersResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsFiltersResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.NodeStructure[] Structure { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsHeadersResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsHeadersResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.NewsHeader[] Headers { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsTextResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsTextResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsErrorResponse", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsErrorResponse : M4.DataServer.ResponseMessage {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SymbolItem", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class SymbolItem {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Symbol { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataFeed { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exchange { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HistoryParameters", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class HistoryParameters {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.SymbolItem Symbol { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.Periodicity Periodicity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Interval { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BarsCount { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndTime { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Bar", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class Bar {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Open { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double High { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Low { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Close { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Volume { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Tick", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class Tick {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.SymbolItem Symbol { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Price { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Volume { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Ask { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AskSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Bid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BidSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, decimal> AdditionalFields { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFeed", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class DataFeed {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.DataFeedMarket[] Markets { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AdditionalFields { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasNews { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataFeedMarket", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class DataFeedMarket {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NodeStructure", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NodeStructure {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public M4.DataServer.NodeStructure[] Childs { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NewsHeader", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class NewsHeader {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ViewItem { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object[] FullItem { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public object Tag { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LoginFaultDetails", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public partial class LoginFaultDetails {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reason { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Periodicity", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
    public enum Periodicity : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tick = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Secondly = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Minutely = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hourly = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Daily = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Weekly = 5,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DataServer.IWCFConnection", CallbackContract=typeof(M4.DataServer.IWCFConnectionCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IWCFConnection {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWCFConnection/Login", ReplyAction="http://tempuri.org/IWCFConnection/LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(M4.DataServer.LoginFaultDetails), Action="http://tempuri.org/IWCFConnection/LoginLoginFaultDetailsFault", Name="LoginFaultDetails", Namespace="http://schemas.datacontract.org/2004/07/DataServer")]
        void Login(M4.DataServer.LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWCFConnection/MessageIn")]
        void MessageIn(M4.DataServer.RequestMessage message);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWCFConnectionCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWCFConnection/MessageOut")]
        void MessageOut(M4.DataServer.ResponseMessage message);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WCFConnectionClient : System.ServiceModel.DuplexClientBase<M4.DataServer.IWCFConnection>, M4.DataServer.IWCFConnection {
        
        public WCFConnectionClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public void Login(M4.DataServer.LoginRequest request) {
            base.Channel.Login(request);
        }
        
        public void MessageIn(M4.DataServer.RequestMessage message) {
            base.Channel.MessageIn(message);
        }
    }
}
