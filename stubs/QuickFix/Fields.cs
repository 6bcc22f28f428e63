// Stand-in for QuickFIX/n (namespace QuickFix.Fields): the FIX 4.4 fields and tag numbers that
// 002_SYNEVELapi reads and writes. Every field keeps its value as the text sent on the wire.
using System.Globalization;

namespace QuickFix.Fields
{
    /// <summary>
    /// Only the tags used here; QuickFIX/n's Tags lists every FIX tag.
    /// </summary>
    public static class Tags
    {
        public const int Account = 1;
        public const int BeginString = 8;
        public const int BodyLength = 9;
        public const int CheckSum = 10;
        public const int MsgSeqNum = 34;
        public const int MsgType = 35;
        public const int SecurityIDSource = 22;
        public const int SecurityID = 48;
        public const int SenderCompID = 49;
        public const int SendingTime = 52;
        public const int Symbol = 55;
        public const int TargetCompID = 56;
        public const int EncryptMethod = 98;
        public const int HeartBtInt = 108;
        public const int TestReqID = 112;
        public const int NoRelatedSym = 146;
        public const int MDReqID = 262;
        public const int SubscriptionRequestType = 263;
        public const int MarketDepth = 264;
        public const int MDUpdateType = 265;
        public const int NoMDEntryTypes = 267;
        public const int NoMDEntries = 268;
        public const int MDEntryType = 269;
        public const int MDEntryPx = 270;
        public const int MDEntrySize = 271;
        public const int SecurityReqID = 320;
        public const int NoSecurityAltID = 454;
        public const int SecurityAltID = 455;
        public const int Username = 553;
        public const int Password = 554;
        public const int SecurityListRequestType = 559;
    }

    /// <summary>
    /// Every field in this stub is a StringField holding its wire text, with internal Tag and
    /// Value; in QuickFIX/n, MDEntryType and SubscriptionRequestType are CharField, MarketDepth,
    /// MDUpdateType and SecurityListRequestType are IntField, and their values are typed and
    /// public.
    /// </summary>
    public class StringField
    {
        internal int Tag { get; }
        internal string Value { get; }

        public StringField(int tag, string value)
        {
            Tag = tag;
            Value = value;
        }

        internal static string Text(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class Username : StringField
    {
        public Username(string value) : base(Tags.Username, value) { }
    }

    public class Password : StringField
    {
        public Password(string value) : base(Tags.Password, value) { }
    }

    public class Symbol : StringField
    {
        public Symbol(string value) : base(Tags.Symbol, value) { }
    }

    public class SecurityID : StringField
    {
        public SecurityID(string value) : base(Tags.SecurityID, value) { }
    }

    public class SecurityIDSource : StringField
    {
        public SecurityIDSource(string value) : base(Tags.SecurityIDSource, value) { }
    }

    public class MDReqID : StringField
    {
        public MDReqID(string value) : base(Tags.MDReqID, value) { }
    }

    public class SecurityReqID : StringField
    {
        public SecurityReqID(string value) : base(Tags.SecurityReqID, value) { }
    }

    public class SubscriptionRequestType : StringField
    {
        public const char SNAPSHOT_PLUS_UPDATES = '1';
        public const char DISABLE_PREVIOUS_SNAPSHOT_PLUS_UPDATE_REQUEST = '2';

        public SubscriptionRequestType(char value) : base(Tags.SubscriptionRequestType, value.ToString()) { }
    }

    public class MDEntryType : StringField
    {
        public const char BID = '0';
        public const char OFFER = '1';

        public MDEntryType(char value) : base(Tags.MDEntryType, value.ToString()) { }
    }

    public class MarketDepth : StringField
    {
        public MarketDepth(int value) : base(Tags.MarketDepth, Text(value)) { }
    }

    public class MDUpdateType : StringField
    {
        public MDUpdateType(int value) : base(Tags.MDUpdateType, Text(value)) { }
    }

    public class SecurityListRequestType : StringField
    {
        public const int ALL_SECURITIES = 4;

        public SecurityListRequestType(int value) : base(Tags.SecurityListRequestType, Text(value)) { }
    }
}
