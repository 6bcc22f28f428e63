// Stand-in for Connection of the ddfplus (Barchart) client library and its status types
// (ddfplus.Net): the connection settings 005's BarChartDataFeed sets (server, user, password, mode,
// properties) and the StatusChange event it handles. Nothing is contacted: the connection becomes
// ACTIVE when a Client asks for symbols while the server names this machine (127.0.0.1 or localhost,
// from 005's settings) and a user is set; otherwise DISCONNECTED.
using System;
using System.Collections.Generic;
using System.Net;

namespace ddfplus.Net
{
    public enum Status { UNKNOWN, CONNECTING, ACTIVE, INACTIVE, DISCONNECTED, OVERQUOTA }

    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(Status newStatus)
        {
            NewStatus = newStatus;
        }

        public Status NewStatus { get; }
    }
}

namespace ddfplus
{
    public enum ConnectionMode { TCP }

    public static class Connection
    {
        public static event EventHandler<Net.StatusChangeEventArgs> StatusChange;

        public static Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
        public static ConnectionMode Mode { get; set; }
        public static string Server { get; set; } = "";
        public static string Username { get; set; } = "";
        public static string Password { get; set; } = "";
        internal static Net.Status Status { get; private set; } = Net.Status.UNKNOWN;

        /// <summary>Connects (on the caller's event thread) if not active; true when active.</summary>
        internal static bool Open()
        {
            if (Status == Net.Status.ACTIVE) return true;
            SetStatus(Net.Status.CONNECTING);
            SetStatus(IsThisMachine(Server) && !string.IsNullOrEmpty(Username) ? Net.Status.ACTIVE : Net.Status.DISCONNECTED);
            return Status == Net.Status.ACTIVE;
        }

        private static void SetStatus(Net.Status status)
        {
            Status = status;
            StatusChange?.Invoke(null, new Net.StatusChangeEventArgs(status));
        }

        private static bool IsThisMachine(string server)
        {
            var host = (server ?? "").Trim();
            var colon = host.LastIndexOf(':');
            if (colon > 0 && host.IndexOf(':') == colon) host = host.Substring(0, colon);
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            return IPAddress.TryParse(host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip);
        }
    }
}
