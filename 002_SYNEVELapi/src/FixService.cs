/*
 * Connects a QuickFIX/n initiator to quote consumers. The first session created carries market
 * data, and later ones are kept as the trading session. On the first logon it requests the full
 * security list, and the replies fill a symbol table that pairs each symbol with a Bloomberg
 * identifier. Subscribe and Unsubscribe record a Tick per symbol and send bid/offer market data
 * requests. Incoming full-refresh snapshots update that Tick and raise NewTick. Two locks guard
 * the tick map and the symbol table, because FIX callbacks run on session threads.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using QuickFix;
using QuickFix.Fields;
using QuickFix.FIX44;
using Field = QuickFix.Fields.Tags;
using Message = QuickFix.Message;
using SYNEVEL.api.Helpers;

namespace SYNEVEL.api
{
    public class FixService : MessageCracker, QuickFix.IApplication
    {
        /// <summary>
        /// Each read atomically increments _id and returns the new value, so the first id is 11.
        /// Ids serve as the security list request id and as each Tick's MDReqID.
        /// </summary>
        private int Id => Interlocked.Increment(ref this._id);
        internal string Username { get; set; }
        internal string Password { get; set; }
        internal string AccountId { get; set; }
        /// <summary>
        /// Must be true before sessions are created, so that OnCreate treats the first session as
        /// market data and every later one as trading.
        /// </summary>
        internal bool FirstSession { get; set; }
        /// <summary>
        /// Must be true before logon for OnLogon to request the security list. It is cleared after
        /// the first logon, so later logons do not repeat the request.
        /// </summary>
        internal bool FirstLogon { get; set; }

        public event Action<bool> OnLogined;
        internal event Action<Tick> NewTick;

        int _id = 10;

        /// <summary>
        /// Keyed by the caller's symbol string. FromApp updates a tick only when a snapshot's
        /// Symbol field equals that key.
        /// </summary>
        private readonly Dictionary<string, Tick> _subscribesTicks = new Dictionary<string, Tick>();
        private object _subscribesTicksLocker = new object();

        private object _symbolsLocker = new object();
        private List<Instrument> _symbols = new List<Instrument>();

        private bool _firstLogon = true;
        private Session _sessionMD, _sessionTRD;
        private SecurityList _instruments;
        /// <summary>
        /// Fixes the decimal separator to a dot, so prices parse the same under any current
        /// culture.
        /// </summary>
        private NumberFormatInfo _nfi;

        internal FixService()
        {
            this._nfi = new NumberFormatInfo();
            this._nfi.NumberDecimalSeparator = ".";
            Username = "";
            Password = "";
        }

        public void FromAdmin(Message message, SessionID sessionID)
        {
        }

        public void FromApp(Message message, SessionID sessionID)
        {
            if (message.GetType() == typeof(MarketDataSnapshotFullRefresh))
            {
                Tick tick;
                lock (this._subscribesTicksLocker)
                {
                    this._subscribesTicks.TryGetValue(((MarketDataSnapshotFullRefresh)message).GetField(Field.Symbol), out tick);
                }

                if (tick != null)
                {
                    // Entry 1 is read as the bid and entry 2 as the offer, matching the order in
                    // which SubscribeMessage adds the entry types. QuickFIX group indexes start at
                    // 1.
                    tick.Bid = Double.Parse(((MarketDataSnapshotFullRefresh)message).GetGroup(1, Field.NoMDEntries).GetField(Field.MDEntryPx), this._nfi);
                    tick.Ask = Double.Parse(((MarketDataSnapshotFullRefresh)message).GetGroup(2, Field.NoMDEntries).GetField(Field.MDEntryPx), this._nfi);
                    // Last is the midpoint and Volume the integer mean of both sizes. For example,
                    // bid 1.1000 and ask 1.1002 with sizes 3 and 4 give Last 1.1001 and Volume 3.
                    tick.Last = (double)(tick.Bid + tick.Ask) / 2;
                    tick.Volume = (int.Parse(((MarketDataSnapshotFullRefresh)message).GetGroup(1, Field.NoMDEntries).GetField(Field.MDEntrySize), this._nfi)
                    + int.Parse(((MarketDataSnapshotFullRefresh)message).GetGroup(2, Field.NoMDEntries).GetField(Field.MDEntrySize), this._nfi)) / 2;
                    // SendingTime parses with an unspecified kind, which ToLocalTime treats as
                    // UTC. The same Tick instance is updated and passed to handlers on every
                    // snapshot.
                    tick.Date = DateTime.ParseExact(message.Header.GetField(Field.SendingTime), "yyyyMMdd-HH:mm:ss.fff", CultureInfo.InvariantCulture).ToLocalTime();
                    NewTick?.Invoke(tick);
                }
            }
            else if (message.GetType() == typeof(SecurityList))
            {
                // Entries are appended, and the list is cleared only on first logon, so a repeated
                // security list adds its entries again.
                int NoRelatedSym = Convert.ToInt32(((SecurityList)message).GetField(Tags.NoRelatedSym));
                lock (this._symbolsLocker)
                {
                    for (int i = 1; i < NoRelatedSym + 1; i++)
                    {
                        Instrument instrument = new Instrument();
                        Group gZero = ((SecurityList)message).GetGroup(i, Tags.NoRelatedSym);
                        instrument.Name = gZero.GetField(Field.Symbol);
                        // In FIX, SecurityIDSource A marks SecurityID as a Bloomberg symbol.
                        // Otherwise the first alternate id is stored as the Bloomberg value.
                        if (gZero.GetField(Field.SecurityIDSource) == "A")
                        {
                            // case BBG equal to symbol
                            instrument.Bloomberg = gZero.GetField(Field.SecurityID);
                        }
                        else
                        {
                            Group gOne = gZero.GetGroup(1, Tags.NoSecurityAltID);
                            instrument.Bloomberg = gOne.GetField(Field.SecurityAltID);
                        }
                        this._symbols.Add(instrument);
                    }
                }
            }

            try
            {
                // Crack dispatches to the OnMessage overloads below. Any exception it throws, such
                // as for a type with no overload, is discarded.
                this.Crack(message, sessionID);
            }
            catch (Exception)
            {
            }
        }

        public void OnCreate(SessionID sessionID)
        {
            if (FirstSession)
            {
                this._sessionMD = Session.LookupSession(sessionID);
                FirstSession = false;
            }
            else
            {
                this._sessionTRD = Session.LookupSession(sessionID);
            }
        }

        public void OnLogon(SessionID sessionID)
        {
            if (FirstLogon)
            {
                // Handlers run before the symbol table is cleared and the request is sent, so a
                // Subscribe from a handler may find no instrument yet.
                OnLogined?.Invoke(true);
                lock (this._symbolsLocker)
                {
                    this._symbols.Clear();
                }

                FirstLogon = false;
                SecurityListRequest securityListRequest = new SecurityListRequest(new SecurityReqID(Id.ToString()), new SecurityListRequestType(SecurityListRequestType.ALL_SECURITIES));
                _sessionMD.Send(securityListRequest);
            }
        }

        public void OnLogout(SessionID sessionID)
        {
            // Raised for a logout of either session.
            OnLogined?.Invoke(false);
        }

        public void SessionLogout()
        {
            _sessionMD?.Logout();
            _sessionTRD?.Logout();
        }


        public void ToAdmin(Message message, SessionID sessionID)
        {
            lock (message)
            {
                // Outgoing Logon messages get the credentials, tag 21001 set to 2 and a 60 second
                // heartbeat. Other admin messages pass through unchanged.
                if (message.GetType() == typeof(Logon))
                {
                    message.SetField(new Username(Username));
                    message.SetField(new Password(Password));
                    message.SetField(new StringField(21001, "2"));
                    message.SetField(new StringField(Field.HeartBtInt, "60")); // HeartBeat 60sec
                }
            }
        }

        public void ToApp(Message message, SessionID sessionID)
        {
            
        }


        public void OnMessage(ExecutionReport m, SessionID s)
        {
        }

        public void OnMessage(OrderCancelReject m, SessionID s)
        {
        }


        internal void Subscribe(string symbol)
        {
            Tick tick;
            lock (this._subscribesTicksLocker)
            {
                this._subscribesTicks.TryGetValue(symbol, out tick);
            }

            // Only a symbol with no tick gets a new Tick and a request. The instrument is null
            // when no security list entry matches by Name or Bloomberg.
            if (tick == null)
            {
                tick = new Tick(Id, symbol);

                Instrument instrument;
                lock (this._symbolsLocker)
                {
                    instrument = this._symbols.FirstOrDefault(x => x.Name == symbol || x.Bloomberg == symbol);
                }

                this.SubscribeMessage(symbol, tick, instrument, true);
            }
        }

        internal void Unsubscribe(string symbol)
        {        
            this._subscribesTicks.TryGetValue(symbol, out var tick);
            // The existing tick is reused, so the disable request carries the same MDReqID as the
            // original subscription.
            if (tick != null)
            {
                Instrument instrument;
                lock (this._symbolsLocker)
                {
                    instrument = this._symbols.FirstOrDefault(x => x.Name == symbol || x.Bloomberg == symbol);
                }

                this.SubscribeMessage(symbol, tick, instrument, false);
            }
        }


        private void SubscribeMessage(string symbol, Tick tick, Instrument inst, bool subscribe)
        {
            // The map changes before the request is sent, so snapshots arriving right after a
            // subscribe are matched. Add throws if the symbol is already present.
            lock (this._subscribesTicksLocker)
            {
                if (subscribe)
                {
                    this._subscribesTicks.Add(symbol, tick);
                }
                else
                {
                    this._subscribesTicks.Remove(symbol);
                }
            }

            MarketDataRequest _marketDataRequest = new MarketDataRequest();

            _marketDataRequest.Set(new MDReqID(tick.Id.ToString()));
            if (subscribe)
            {
                _marketDataRequest.Set(new SubscriptionRequestType(QuickFix.Fields.SubscriptionRequestType.SNAPSHOT_PLUS_UPDATES));
            }
            else
            {
                _marketDataRequest.Set(new SubscriptionRequestType(QuickFix.Fields.SubscriptionRequestType.DISABLE_PREVIOUS_SNAPSHOT_PLUS_UPDATE_REQUEST));
            }


            // Depth 1 asks for top of book only, and MDUpdateType 0 asks for full refreshes, which
            // is the kind FromApp handles.
            _marketDataRequest.Set(new MarketDepth(1));
            _marketDataRequest.Set(new MDUpdateType(0));

            // Add all the types of messages that we wish to receive
            MarketDataRequest.NoMDEntryTypesGroup marketDataBidEntryGroup = new MarketDataRequest.NoMDEntryTypesGroup();
            marketDataBidEntryGroup.Set(new MDEntryType(MDEntryType.BID));
            _marketDataRequest.AddGroup(marketDataBidEntryGroup);
            MarketDataRequest.NoMDEntryTypesGroup marketDataRecoveryEntryGroup = new MarketDataRequest.NoMDEntryTypesGroup();
            marketDataRecoveryEntryGroup.Set(new MDEntryType(MDEntryType.OFFER));
            _marketDataRequest.AddGroup(marketDataRecoveryEntryGroup);

            MarketDataRequest.NoRelatedSymGroup marketDataRequestGroup = new MarketDataRequest.NoRelatedSymGroup();

            marketDataRequestGroup.Symbol = new Symbol(symbol);

            // When the symbol is the instrument's Bloomberg id, it is also sent as SecurityID with
            // source A.
            if (inst != null && inst.Bloomberg == symbol)
            {
                marketDataRequestGroup.SecurityID = new SecurityID(symbol);
                marketDataRequestGroup.SecurityIDSource = new SecurityIDSource("A");
            }


            _marketDataRequest.AddGroup(marketDataRequestGroup);
            _marketDataRequest.SetField(new StringField(Field.Account, AccountId));

            // Requires OnCreate to have set the market data session.
            _sessionMD.Send(_marketDataRequest);
        }
    }
}
