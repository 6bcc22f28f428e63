namespace M4.Data_Feed.Feeds.Rithmic
{
    /// <summary>
    /// One Rithmic system the user can log in to: the addresses ("host:port", several joined by
    /// '~') and the connection point names of its services.
    /// </summary>
    public class RithmicConnectPointInfo
    {
        /// <summary>
        /// Also the point's index in RithmicConnectionPointsManager's list.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string AdmCnnctPt { get; set; }
        public string DmnSrvrAddr { get; set; }
        public string LicSrvrAddr { get; set; }
        public string LocBrokAddr { get; set; }
        /// <summary>
        /// Market data, trading, PnL and history connection points.
        /// </summary>
        public string sMdCnnctPt { get; set; }
        public string sTsCnnctPt { get; set; }
        public string sPnLCnnctPt { get; set; }
        public string sIhCnnctPt { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
