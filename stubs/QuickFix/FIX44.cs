// Stand-in for QuickFIX/n (namespace QuickFix.FIX44): the FIX 4.4 messages 002_SYNEVELapi sends
// (Logon, SecurityListRequest, MarketDataRequest) and reads (SecurityList,
// MarketDataSnapshotFullRefresh, ExecutionReport, OrderCancelReject). Other received types stay a
// plain QuickFix.Message.
using System.Collections.Generic;
using QuickFix.Fields;

namespace QuickFix.FIX44
{
    internal static class Messages
    {
        internal const string BeginString = "FIX.4.4";

        private static readonly int[] Instrument = { 55, 65, 48, 22, 454, 460, 461, 167, 200, 541, 207, 106, 107, 15, 58, 561, 562 };
        private static readonly Dictionary<int, GroupSpec> InstrumentGroups = new Dictionary<int, GroupSpec>
        {
            { Tags.NoSecurityAltID, new GroupSpec(Tags.SecurityAltID, new[] { 455, 456 }) },
        };

        /// <summary>The repeating groups read from each received message type.</summary>
        private static readonly Dictionary<string, Dictionary<int, GroupSpec>> Groups = new Dictionary<string, Dictionary<int, GroupSpec>>
        {
            { "y", new Dictionary<int, GroupSpec> { { Tags.NoRelatedSym, new GroupSpec(Tags.Symbol, Instrument, InstrumentGroups) } } },
            { "W", new Dictionary<int, GroupSpec> { { Tags.NoMDEntries, new GroupSpec(Tags.MDEntryType,
                new[] { 269, 270, 15, 271, 272, 273, 274, 275, 276, 277, 282, 283, 284, 286, 290, 291, 292, 58, 346 }) } } },
        };

        /// <summary>
        /// Group layouts are fixed here only for SecurityList and MarketDataSnapshotFullRefresh,
        /// while QuickFIX/n takes them from its data dictionary; in this stub the groups of any
        /// other message type are read as flat fields, a repeated tag overwriting the earlier
        /// value.
        /// </summary>
        internal static Dictionary<int, GroupSpec> GroupsOf(string msgType)
        {
            Dictionary<int, GroupSpec> specs;
            return msgType != null && Groups.TryGetValue(msgType, out specs) ? specs : null;
        }

        internal static Message Create(string beginString, string msgType)
        {
            switch (msgType)
            {
                case "A": return new Logon();
                case "y": return new SecurityList();
                case "W": return new MarketDataSnapshotFullRefresh();
                case "8": return new ExecutionReport();
                case "9": return new OrderCancelReject();
                default: return new Message(beginString, msgType);
            }
        }
    }

    public class Logon : Message
    {
        internal Logon() : base(Messages.BeginString, "A") { }
    }

    public class SecurityListRequest : Message
    {
        public SecurityListRequest(SecurityReqID securityReqID, SecurityListRequestType securityListRequestType)
            : base(Messages.BeginString, "x")
        {
            SetField(securityReqID);
            SetField(securityListRequestType);
        }
    }

    public class SecurityList : Message
    {
        internal SecurityList() : base(Messages.BeginString, "y") { }
    }

    public class MarketDataSnapshotFullRefresh : Message
    {
        internal MarketDataSnapshotFullRefresh() : base(Messages.BeginString, "W") { }
    }

    public class ExecutionReport : Message
    {
        internal ExecutionReport() : base(Messages.BeginString, "8") { }
    }

    public class OrderCancelReject : Message
    {
        internal OrderCancelReject() : base(Messages.BeginString, "9") { }
    }

    public class MarketDataRequest : Message
    {
        public MarketDataRequest() : base(Messages.BeginString, "V") { }

        /// <summary>
        /// Takes any field, unlike QuickFIX/n, whose MarketDataRequest has typed Set overloads for
        /// its own fields.
        /// </summary>
        public void Set(StringField field)
        {
            SetField(field);
        }

        public class NoMDEntryTypesGroup : Group
        {
            public NoMDEntryTypesGroup() : base(Tags.NoMDEntryTypes, Tags.MDEntryType) { }

            public void Set(MDEntryType field)
            {
                SetField(field);
            }
        }

        public class NoRelatedSymGroup : Group
        {
            public NoRelatedSymGroup() : base(Tags.NoRelatedSym, Tags.Symbol) { }

            /// <summary>
            /// Setter only here; QuickFIX/n's properties also have getters.
            /// </summary>
            public Symbol Symbol { set { SetField(value); } }

            public SecurityID SecurityID { set { SetField(value); } }

            public SecurityIDSource SecurityIDSource { set { SetField(value); } }
        }
    }
}
