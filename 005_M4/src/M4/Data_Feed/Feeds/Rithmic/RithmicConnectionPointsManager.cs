/*
 * Builds the list of Rithmic systems anew on every call, forming each server address from the
 * configured host plus a fixed port, and looks a point up by id in that same list.
 */
using System.Collections.Generic;
using System.Linq;
using M4.Properties;

namespace M4.Data_Feed.Feeds.Rithmic
{
    /// <summary>
    /// The Rithmic systems offered on the login control. The servers' host comes from
    /// RithmicSettings.Host.
    /// </summary>
    public static class RithmicConnectionPointsManager
    {
        public static List<RithmicConnectPointInfo> GetPointsList()
        {
            // Read on each call, so a host changed in RithmicSettings while the program runs is
            // picked up by the next list.
            var host = RithmicSettings.Default.Host;
            return new List<RithmicConnectPointInfo>
            {
                new RithmicConnectPointInfo
                {
                    // The list holds one point, so 0 is the only id that GetPointById finds; any
                    // other id gives null.
                    Id = 0,
                    Name = "Rithmic Test",
                    AdmCnnctPt = "dd_admin_sslc",
                    DmnSrvrAddr = host + ":65000",
                    LicSrvrAddr = host + ":56000",
                    LocBrokAddr = host + ":64100",
                    sMdCnnctPt = "login_agent_tpc",
                    sTsCnnctPt = "login_agent_opc",
                    sPnLCnnctPt = "login_agent_pnlc",
                    sIhCnnctPt = "login_agent_historyc"
                }
            };
        }

        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        public static RithmicConnectPointInfo GetPointById(int id)
        {
            return GetPointsList().FirstOrDefault(p => p.Id == id);
        }
    }
}
