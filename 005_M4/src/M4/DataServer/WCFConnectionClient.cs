namespace M4.DataServer {
    
    
    /// <remarks>
    /// The endpoint comes from the setting DataServerAddress (net.tcp, no security), not from an
    /// app.config.
    /// </remarks>
    public partial class WCFConnectionClient {
        
        public WCFConnectionClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance, new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None), new System.ServiceModel.EndpointAddress(global::M4.Properties.Settings.Default.DataServerAddress)) {
        }
    }
}
