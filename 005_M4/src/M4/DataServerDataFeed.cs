/*
 * Connects the application to a DataServer through a WCF duplex client and exposes its feeds as
 * sources of quotes, history and news. Login stores the credentials and creates the client. On the
 * first successful login it requests the feed list and starts a loop that sends a heartbeat every
 * 7 seconds and logs in again whenever a send has failed. The feed list reply fills Feeds under
 * keys of the form "Data Server <feed name>", which Subscribe, history requests and quote routing
 * all depend on. Requests go out through SendMessage, while server replies arrive through
 * MessageOut, are queued and are handled in arrival order by one thread-pool worker at a time.
 * History is either delivered to a callback (tracked in _activeHistory and failed after 60
 * seconds) or awaited (tracked in _syncHistoryResponses and polled once per second).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using CommonObjects;
using M4.Properties;
using Telerik.WinControls;

namespace M4
{
	/// <summary>
	/// DataFeed using stock DataServer
	/// </summary>
	public class DataServerDataFeed : DataServer.IWCFConnectionCallback, IDataFeed, IHistoryProvider
	{
		/// <summary>
		/// Kept after Login so that LoginCall can log in again from the Reconnect loop without
		/// asking the user.
		/// </summary>
		string _userName;
		string _password;
		/// <summary>
		/// Set by StopData and cleared by Login; while it is true, OnNewQuote drops every incoming
		/// tick.
		/// </summary>
		private bool _disposed;
		/// <summary>
		/// Set it to never ending loop
		/// </summary>
		private bool _checkConnectionState;
		/// <summary>
		/// Cleared by Disconnect and whenever SendMessage has no client or its call throws; the
		/// Reconnect loop calls LoginCall on each pass that finds it false.
		/// </summary>
		private bool _enableServer;
		private readonly System.Globalization.CultureInfo _usCulture = new System.Globalization.CultureInfo("en-US");
		private readonly TimeZoneInfo _timeZone = TimeZoneInfo.FindSystemTimeZoneById("Eastern Standard Time");
		/// <summary>
		/// Used only to report realtime update exceptions in OnNewQuote.
		/// </summary>
		private readonly frmMain _frmMain;

		public string SignUpUrl { get; set; } = "";

		/// <summary>
		/// Maps request ids of awaited history calls to their bars; a null value means the request
		/// is registered but no reply has arrived yet.
		/// </summary>
		private readonly Dictionary<string, List<BarData>> _syncHistoryResponses = new Dictionary<string, List<BarData>>();
		/// <summary>
		/// Called with the error text when LoginCall fails, or with an empty string once the feed
		/// list has arrived.
		/// </summary>
		private Action<string> _onLoginedAction;
		/// <summary>
		/// Reference counts per symbol and feed key. Although the dictionary is concurrent, every
		/// use locks it, so that check-then-update sequences such as the counting in Subscribe stay
		/// atomic.
		/// </summary>
		private readonly ConcurrentDictionary<FeedSymbolInfo, SubscriptionInfo> _subscribes = new ConcurrentDictionary<FeedSymbolInfo, SubscriptionInfo>();
		/// <summary>
		/// Replaced on every LoginCall by CreateServerInstance and set to null by Disconnect.
		/// </summary>
		private DataServer.WCFConnectionClient _server;
		/// <summary>
		/// Active incoming messages list wait for resolve
		/// </summary>
		private readonly Queue<DataServer.ResponseMessage> m_MessageIn = new Queue<DataServer.ResponseMessage>();
		/// <summary>
		/// Active feeds from DataServer
		/// </summary>
		public readonly Dictionary<string, DataServer.DataFeed> Feeds = new Dictionary<string, DataServer.DataFeed>();
		/// <summary>
		/// Active history requests
		/// </summary>
		private readonly Dictionary<string, HistorySubscribeItem> _activeHistory = new Dictionary<string, HistorySubscribeItem>();

		public DataServerDataFeed(frmMain frmMain)
		{
			_frmMain = frmMain;
			LoginControl = new ctlDataServerLoginInfo(DataServerSettings.Default);
			// The history timeout checker is started once per instance and loops for as long as
			// the process runs.
			ThreadManager.Manager.StartNewBackgroundThread(CheckHistoryRequest);
		}

		public string FeedKey
		{
			get { return "Data Server"; }
		}

		public int Order
		{
			get { return 5; }
		}

		public bool CanBeSelected { get; set; }

		public System.Drawing.Image MiniLogo
		{
			get { return Properties.Resources.DataServer; }
		}

		/// <summary>
		/// Raised with FeedKey and whether the feed is now connected.
		/// </summary>
		public event Action<string, bool> OnConnectionChanged;

		public System.Windows.Forms.UserControl LoginControl { get; }

		/// <inheritdoc/>
		public System.Threading.Tasks.Task Login(Action<string> onLoginedAction)
		{
			var loginctl = LoginControl as ctlDataServerLoginInfo;

			// Any other control type cannot supply credentials, so listeners are told the feed is
			// disconnected before the exception is thrown.
			if (loginctl == null)
			{
				if (OnConnectionChanged != null)
					OnConnectionChanged(FeedKey, false);
				throw new ArgumentException("Wrong loginControl for this DataManager");
			}

			// Tears down any previous session before the fields are reused; _disposed is then
			// reset so that ticks are delivered again.
			StopData();
			_disposed = false;

			_onLoginedAction = onLoginedAction;
			var data = loginctl.GetLoginData();
			_userName = data.Item1;
			_password = data.Item2;
			Status = FeedStatus.Connecting;

			// The task ends when LoginCall returns. On success, the feed list arrives later
			// through MessageOut, and that is when _onLoginedAction receives an empty string.
			return Task.Run(LoginInternal);
		}

		private void LoginInternal()
		{
			var errorText = LoginCall();

			// On success, _onLoginedAction is not called here; OnDataFeedListResponse calls it
			// once the feed list arrives.
			if (string.IsNullOrEmpty(errorText))
			{
				// Only a login made while no Reconnect loop is flagged requests the feed list and
				// starts the loop. Logins made by the loop itself reuse the Feeds already
				// received.
				if (!_checkConnectionState)
				{
					SendMessage(new DataServer.DataFeedListRequest());
					_checkConnectionState = true;
					_enableServer = true;
					ThreadManager.Manager.StartNewBackgroundThread(Reconnect);
				}
			}
			else
			{
				_onLoginedAction(errorText);
			}
		}

		private string LoginCall()
		{
			Status = FeedStatus.Connecting;
			string errorText = string.Empty;
			// A new client is created for every attempt, so a faulted channel from an earlier
			// session is never reused.
			CreateServerInstance();

			try
			{
				// A failed login surfaces as an exception. A FaultException<LoginFaultDetails>
				// carries the server's reason; any other exception yields the generic text.
				_server.Login(new DataServer.LoginRequest { Login = _userName, Password = _password });

				DataServerSettings.Default.UserName = _userName;
				// The password is saved only in the form returned by SettingsPassword.Protect.
				DataServerSettings.Default.Password = SettingsPassword.Protect(_password);
				DataServerSettings.Default.Save();

				_enableServer = true;
				// Restores the server-side subscriptions that a new session would otherwise lack
				// after a reconnect.
				Resubscribe();
				Status = FeedStatus.Connected;
			}
			catch (Exception ex)
			{
				Status = FeedStatus.NotConnected;
				errorText = ex is FaultException<DataServer.LoginFaultDetails>
					? (ex as FaultException<DataServer.LoginFaultDetails>).Detail.Reason
					: "Failed to connect to the server";

				// A failed login also clears the saved credentials.
				DataServerSettings.Default.UserName = "";
				DataServerSettings.Default.Password = "";
				DataServerSettings.Default.Save();
			}

			if (OnConnectionChanged != null)
				OnConnectionChanged(FeedKey, Status == FeedStatus.Connected);

			return errorText;
		}

		public void StopData()
		{
			try
			{
				// Repeated calls after the feed is already NotConnected do nothing.
				if (Status == FeedStatus.NotConnected)
					return;

				Status = FeedStatus.NotConnected;
				// Clearing this ends the Reconnect loop at its next pass.
				_checkConnectionState = false;
				_disposed = true;
				Disconnect();
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
			}
		}

		/// <summary>
		/// Resubscribe to List of Subscribes
		/// </summary>
		public void Resubscribe()
		{
			// Sends one SubscribeRequest per subscribed key and leaves the subscriber counts
			// unchanged.
			lock (_subscribes)
			{
				foreach (var si in _subscribes.Keys)
				{
					// The symbol is addressed on the feed's first market, or with an empty
					// exchange when the feed lists no markets.
					var exchange = Feeds[si.FeedKey].Markets.FirstOrDefault();

					var message = new DataServer.SubscribeRequest
					{
						Symbol = new DataServer.SymbolItem
						{
							DataFeed = Feeds[si.FeedKey].Name,
							Exchange = exchange == null ? "" : exchange.Name,
							Symbol = si.Symbol
						}
					};

					SendMessage(message);
				}
			}
		}

		/// <summary>
		/// Runs until StopData clears _checkConnectionState. If the heartbeat send throws, it
		/// clears _enableServer, so LoginCall runs in the same pass; the next pass comes 7 seconds
		/// later.
		/// </summary>
		private async void Reconnect()
		{
			while (_checkConnectionState)
			{
				SendMessage(new DataServer.HeartBeatRequest());

				if (!_enableServer)
				{
					LoginCall();
				}

				await Task.Delay(7000);
			}
		}

		public void GetHistoryCallBack(string feedKey, string symbol, ManagerPeriodicity periodicity,
			int interval, int barsCount, Action<HistoryRequestAnswer> onCompleted, DateTime? startTime = null,
			DateTime? endTime = null, CancellationToken cancellationToken = default)
		{
			var request = new DataServer.HistoryRequest();
			request.Selection = new DataServer.HistoryParameters();
			request.Selection.Id = Guid.NewGuid().ToString();
			var exchange = Feeds[feedKey].Markets.FirstOrDefault();
			request.Selection.Symbol = new DataServer.SymbolItem { Symbol = symbol, DataFeed = Feeds[feedKey].Name, Exchange = exchange == null ? "" : exchange.Name };
			request.Selection.Interval = interval;
			request.Selection.BarsCount = barsCount;
			request.Selection.EndTime = endTime;
			request.Selection.StartTime = startTime;
			request.Selection.Periodicity = ToDataServerPeriodicity(periodicity);

			// The server receives Monthly and Yearly as Weekly (see ToDataServerPeriodicity), so
			// the interval is converted to weeks. For example, 3 months become Weekly with
			// interval 12, and 1 year becomes Weekly with interval 52.
			switch (periodicity)
			{
				case ManagerPeriodicity.Monthly:
					request.Selection.Interval = interval * 4;
					break;
				case ManagerPeriodicity.Yearly:
					request.Selection.Interval = interval * 52;
					break;
			}

			lock (_activeHistory)
			{
				// The request time lets CheckHistoryRequest answer with an error after 60 seconds.
				// The id is a fresh Guid, so Add does not meet a duplicate key.
				_activeHistory.Add(request.Selection.Id, new HistorySubscribeItem(onCompleted, symbol, request.Selection.Periodicity, request.Selection.Interval, barsCount, DateTime.Now));
			}
			SendMessage(request);
		}

		public async Task<HistoryRequestAnswer> GetHistory(
			string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime endTime,
			int barsCount, CancellationToken cancellationToken = default)
		{
			// An end time with a bar count and no start time.
			return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount, null, endTime);
		}

		public async Task<HistoryRequestAnswer> GetHistory(
			string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount,
			CancellationToken cancellationToken = default)
		{
			// A bar count only, with no time bounds.
			return await GetHistoryAsync(feedKey, symbol, periodicity, interval, barsCount);
		}

		public async Task<HistoryRequestAnswer> GetHistory(
			string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, DateTime startTime,
			DateTime endTime, int timeout = 40, CancellationToken cancellationToken = default)
		{
			// A time range with a bar count of 0, passing the caller's timeout through.
			return await GetHistoryAsync(feedKey, symbol, periodicity, interval, 0, startTime, endTime,
				timeout: timeout);
		}

		/// <summary>
		/// Request hostory from DataServer
		/// </summary>
		public async Task<HistoryRequestAnswer> GetHistoryAsync(
			string feedKey, string symbol, ManagerPeriodicity periodicity, int interval, int barsCount,
			DateTime? startTime = null, DateTime? endTime = null, int timeout = 40,
			CancellationToken cancellationToken = default)
		{
			var result = new HistoryRequestAnswer();

			// With no feed list yet, the user is told and an answer with null Data is returned.
			if (Feeds == null || Feeds.Count == 0)
			{
				RadMessageBox.Show("Data Feed is empty.");
				return result;
			}

			var request = new DataServer.HistoryRequest();
			request.Selection = new DataServer.HistoryParameters();
			request.Selection.Id = Guid.NewGuid().ToString();
			var exchange = Feeds[feedKey].Markets.FirstOrDefault();
			request.Selection.Symbol = new DataServer.SymbolItem { Symbol = symbol, DataFeed = Feeds[feedKey].Name, Exchange = exchange == null ? "" : exchange.Name };
			request.Selection.Interval = interval;
			request.Selection.BarsCount = barsCount;
			request.Selection.StartTime = startTime;
			request.Selection.EndTime = endTime;
			request.Selection.Periodicity = ToDataServerPeriodicity(periodicity);

			switch (periodicity)
			{
				case ManagerPeriodicity.Monthly:
					request.Selection.Interval = interval * 4;
					break;
				case ManagerPeriodicity.Yearly:
					request.Selection.Interval = interval * 52;
					break;
			}

			// Register request for wait response
			lock (_syncHistoryResponses)
			{
				// The id is registered before sending, because OnHistoryResponse stores bars only
				// for ids already present here; a fast reply therefore cannot be lost.
				_syncHistoryResponses.Add(request.Selection.Id, null);
			}

			// And send it to server
			SendMessage(request);

			// Await special collection for Response appear or time is up
			for (var syncResponseWaitTime = timeout; syncResponseWaitTime > 0; syncResponseWaitTime--)
			{
				await Task.Delay(1000);

				lock (_syncHistoryResponses)
				{
					if (_syncHistoryResponses[request.Selection.Id] != null)
					{
						result.Data = _syncHistoryResponses[request.Selection.Id];
						break;
					}
				}
			}

			// Clear response container
			lock (_syncHistoryResponses)
			{
				// Once the id is removed, a reply that arrives after the timeout finds no entry
				// and is dropped.
				_syncHistoryResponses.Remove(request.Selection.Id);
			}

			// Bars stored by OnHistoryResponse for awaited requests are unsorted, so they are
			// ordered by trade date here.
			if (result.Data != null)
				result.Data = result.Data
					.OrderBy(b => b.TradeDate)
					.ToList();

			return result;
		}

		private DataServer.Periodicity ToDataServerPeriodicity(ManagerPeriodicity periodicity)
		{
			// Values not listed below fall back to Minutely. Monthly and Yearly map to Weekly and
			// rely on the interval scaling in the history requests.
			var result = DataServer.Periodicity.Minutely;

			switch (periodicity)
			{
				case ManagerPeriodicity.Tick:
					result = DataServer.Periodicity.Tick;
					break;
				case ManagerPeriodicity.Secondly:
					result = DataServer.Periodicity.Secondly;
					break;
				case ManagerPeriodicity.Minutely:
					result = DataServer.Periodicity.Minutely;
					break;
				case ManagerPeriodicity.Hourly:
					result = DataServer.Periodicity.Hourly;
					break;
				case ManagerPeriodicity.Daily:
					result = DataServer.Periodicity.Daily;
					break;
				case ManagerPeriodicity.Weekly:
					result = DataServer.Periodicity.Weekly;
					break;
				case ManagerPeriodicity.Monthly:
					result = DataServer.Periodicity.Weekly;
					break;
				case ManagerPeriodicity.Yearly:
					result = DataServer.Periodicity.Weekly;
					break;
			}

			return result;
		}

		public event NewQuoteDelegate NewQuote;

		public List<string> AdditionalFields
		{
			// Concatenates the extra field names of all feeds into a new list on each call;
			// duplicates are kept.
			get { return new List<string>(Feeds.SelectMany(x => x.Value.AdditionalFields)); }
		}

		public ICollection<SubscriptionInfo> GetActiveSymbols()
		{
			// Returns a snapshot copy, so callers can enumerate it while subscriptions change.
			var result = new List<SubscriptionInfo>();
			lock (_subscribes)
			{
				foreach (var key in _subscribes.Keys)
				{
					result.Add(_subscribes[key]);
				}
			}
			return result;
		}

		/// <summary>
		/// Subscribe to receiving quotes on specified symbol
		/// </summary>
		public void Subscribe(string symbol, string feedKey)
		{
			var si = new FeedSymbolInfo { Symbol = symbol, FeedKey = feedKey };
			lock (_subscribes)
			{
				// Only the first subscriber of a symbol on a feed sends a SubscribeRequest. For
				// example, two charts on the same symbol give a count of 2 and one request.
				if (_subscribes.ContainsKey(si))
				{
					_subscribes[si].NumberOfSubscribers++;
				}
				else
				{
					_subscribes.TryAdd(si, new SubscriptionInfo(symbol, 1));
					// feedKey must be a key of Feeds, that is "Data Server " followed by a feed
					// name from the feed list.
					var exchange = Feeds[feedKey].Markets.FirstOrDefault();

					var message = new DataServer.SubscribeRequest
					{
						Symbol = new DataServer.SymbolItem
						{
							DataFeed = Feeds[feedKey].Name,
							Exchange = exchange == null ? "" : exchange.Name,
							Symbol = symbol
						}
					};

					SendMessage(message);
				}
			}
		}

		/// <summary>
		/// Unsubscribe from quotes
		/// </summary>
		public void UnSubscribe(string symbol, string feedKey)
		{
			var si = new FeedSymbolInfo { Symbol = symbol, FeedKey = feedKey };
			lock (_subscribes)
			{
				// Symbols that are not subscribed are ignored.
				if (_subscribes.ContainsKey(si))
				{
					_subscribes[si].NumberOfSubscribers--;

					// The server is told to stop only when the last subscriber has left.
					if (_subscribes[si].NumberOfSubscribers <= 0)
					{
						_subscribes.TryRemove(si, out _);
						var exchange = Feeds[feedKey].Markets.FirstOrDefault();
						var message = new DataServer.UnsubscribeRequest
						{
							Symbol = new DataServer.SymbolItem
							{
								DataFeed = Feeds[feedKey].Name,
								Exchange = exchange == null ? "" : exchange.Name,
								Symbol = symbol
							}
						};

						SendMessage(message);
					}
				}
			}
		}

		/// <summary>
		/// Quotes of one of the server's feeds, under the data manager's key of that feed
		/// </summary>
		public ILevel1Provider Level1(string feedKey)
		{
			// A new adapter per call, bound to this connection and one feed key.
			return new FeedLevel1 { Server = this, FeedKey = feedKey };
		}

		/// <summary>
		/// Forwards subscriptions with its fixed feed key. Its NewQuote attaches to the
		/// connection's shared event, so handlers receive quotes of every feed, with the feed key
		/// as the first argument.
		/// </summary>
		private class FeedLevel1 : ILevel1Provider
		{
			public DataServerDataFeed Server;
			public string FeedKey;

			public event NewQuoteDelegate NewQuote
			{
				add { Server.NewQuote += value; }
				remove { Server.NewQuote -= value; }
			}

			public List<string> AdditionalFields => Server.AdditionalFields;

			public ICollection<SubscriptionInfo> GetActiveSymbols() => Server.GetActiveSymbols();

			public void Subscribe(string symbol) => Server.Subscribe(symbol, FeedKey);

			public void UnSubscribe(string symbol) => Server.UnSubscribe(symbol, FeedKey);
		}

		#region Connection

		private void CreateServerInstance()
		{
			if (_server == null)
			{
				// The InstanceContext wraps this object, so server callbacks such as MessageOut
				// are delivered here.
				_server = new DataServer.WCFConnectionClient(new InstanceContext(this));
			}
			else
			{
				lock (_server)
				{
					_server = new DataServer.WCFConnectionClient(new InstanceContext(this));
				}
			}
		}

		private void Disconnect()
		{
			_enableServer = false;

			if (_server != null)
			{
				// Logout is sent before the channel is closed; SendMessage itself swallows any
				// failure of that send.
				SendMessage(new DataServer.LogoutRequest());

				try
				{
					_server.Close();
				}
				catch
				{
					// Errors while closing the connection are ignored
				}

				_server = null;
			}

			// Replies still queued from the old session are discarded.
			lock (m_MessageIn)
			{
				m_MessageIn.Clear();
			}

			if (OnConnectionChanged != null)
				OnConnectionChanged(FeedKey, false);
		}
		#endregion

		private void SendMessage(DataServer.RequestMessage message)
		{
			// Until the feed list has arrived, data and news requests are dropped with a message
			// box. Heartbeat, login-related and feed list requests still go through.
			if (Feeds == null || Feeds.Count == 0)
			{
				if (message is DataServer.SubscribeRequest || message is DataServer.UnsubscribeRequest ||
				    message is DataServer.HistoryRequest || message is DataServer.NewsHeadersRequest ||
				    message is DataServer.NewsFiltersRequest || message is DataServer.NewsTextRequest)
				{
					System.Windows.Forms.MessageBox.Show("Data Feed is empty.");
					return;
				}
			}

			try
			{
				// A missing client or a failed call clears _enableServer, which the Reconnect loop
				// takes as the signal to log in again.
				if (_server != null)
				{
					_server.MessageIn(message);
				}
				else
				{
					_enableServer = false;
				}
			}
			catch (Exception)
			{
				_enableServer = false;
			}
		}

		#region Message queue and worker

		/// <summary>
		/// Add message to queue from DataServer
		/// </summary>
		/// <param name="message"></param>
		public void MessageOut(DataServer.ResponseMessage message)
		{
			// Called by the server through the callback contract. Only a call that finds the queue
			// empty starts a worker. The worker keeps the message it is handling at the head of
			// the queue, so while it runs the queue is never empty and no second worker starts.
			var queueIsEmpty = false;
			lock (m_MessageIn)
			{
				queueIsEmpty = (m_MessageIn.Count == 0);
				m_MessageIn.Enqueue(message);
			}

			if (queueIsEmpty)
				ThreadPool.QueueUserWorkItem(o => MessageInWorker());
		}

		/// <summary>
		/// Handles messages in arrival order: peek, process, then dequeue. For example, if three
		/// replies arrive while one is being handled, the same worker processes all four.
		/// </summary>
		private void MessageInWorker()
		{
			while (true)
			{
				DataServer.ResponseMessage message = null;
				lock (m_MessageIn)
				{
					if (m_MessageIn.Count > 0)
						message = m_MessageIn.Peek();
				}

				if (message == null)
					break;

				// A failure while handling one message is logged, and the queue keeps draining.
				try
				{
				// Message types not matched below are dequeued without any handling.
				if (message is DataServer.DataFeedListResponse)
				{
					OnDataFeedListResponse((DataServer.DataFeedListResponse)message);
				}
				else if (message is DataServer.HistoryResponse)
				{
					var response = (DataServer.HistoryResponse)message;
					OnHistoryResponse(response.ID, response.Bars);
				}
				else if (message is DataServer.NewTickResponse)
				{
					var response = (DataServer.NewTickResponse)message;
					foreach (var quote in response.Tick)
					{
						OnNewQuote(quote);
					}
				}
				else if (message is DataServer.NewsFiltersResponse)
				{
					var realMessage = message as DataServer.NewsFiltersResponse;
					NewsFiltersResponse?.Invoke(realMessage.Structure.Select(n => Utils.ToM4NodeStructure(n)).ToList());
				}
				else if (message is DataServer.NewsHeadersResponse)
				{
					var realMessage = message as DataServer.NewsHeadersResponse;
					NewsHeadersResponse?.Invoke(realMessage.Headers.Select(h => Utils.ToM4NewsHeader(h)).ToList());
				}
				else if (message is DataServer.NewsTextResponse)
				{
					var realMessage = message as DataServer.NewsTextResponse;
					NewsTextResponse?.Invoke(realMessage.Text);
				}
				else if (message is DataServer.NewsErrorResponse)
				{
					var realMessage = message as DataServer.NewsErrorResponse;
					NewsErrorResponse?.Invoke(realMessage.Text);
				}
				}
				catch (Exception e)
				{
					Console.WriteLine(e);
				}

				// Dequeuing and the empty check share the lock used by MessageOut. A message
				// enqueued after this exit therefore finds an empty queue and starts a new worker.
				// The Count guard covers a queue already cleared by Disconnect.
				lock (m_MessageIn)
				{
					if (m_MessageIn.Count > 0)
						m_MessageIn.Dequeue();
					if (m_MessageIn.Count == 0)
						break;
				}
			}
		}

		private async void CheckHistoryRequest()
		{
			while (true)
			{
				// Keys are copied first, and each entry is then re-checked under the lock, because
				// replies may remove entries in the meantime.
				var keys = new List<string>();
				lock (_activeHistory)
				{
					keys = _activeHistory.Keys.ToList();
				}

				foreach (var key in keys)
				{
					lock (_activeHistory)
					{
						if (_activeHistory.TryGetValue(key, out var item))
						{
							var time = DateTime.Now - item.RequestTime;
							// A request older than 60 seconds is removed before its callback gets
							// the error, so a late reply finds no entry and is ignored.
							if (time.TotalSeconds > 60)
							{
								_activeHistory.Remove(key);
								item.Action(HistoryRequestAnswer.GetErrorItem("Can't load chart", null));
							}
						}
					}
				}
				await Task.Delay(1000);
			}
		}

		private void OnNewQuote(DataServer.Tick tick)
		{
			// Ticks arriving after StopData are dropped.
			if (_disposed)
				return;

			try
			{
				double? deltaVolume = 0;
				// The key is rebuilt the same way Feeds keys are built, so it matches keys created
				// by Subscribe.
				var searchSymbol = new FeedSymbolInfo { Symbol = tick.Symbol.Symbol, FeedKey = FeedKey + " " + tick.Symbol.DataFeed };

				lock (_subscribes)
				{
					// Ticks for symbols with no subscribers are dropped.
					if (!_subscribes.ContainsKey(searchSymbol))
						return;

					// Tick volume is treated as cumulative. The quote carries the change since the
					// last stored value: for example, a stored 1500 and a tick of 1520 give 20,
					// and 1520 is stored. The first such tick gives 0, and ticks with volume of 1
					// or less leave both values unchanged.
					if (tick.Volume > 1)
					{
						if (_subscribes[searchSymbol].LastQuoteVolume != null)
							deltaVolume = tick.Volume - _subscribes[searchSymbol].LastQuoteVolume;

						_subscribes[searchSymbol].LastQuoteVolume = (uint)tick.Volume;
					}
				}

				var price = tick.Price;
				// Ticks without a positive price are not published, but their volume has already
				// been recorded above.
				if (price > 0)
				{
					// The volume delta is truncated to int, and the tick time is converted to
					// local time.
					var wrappedQuote = new WrappedQuote(tick.Symbol.Symbol, price, (int)deltaVolume.Value, GetCorrectDate(tick.Date), tick.Ask, (int)tick.AskSize, tick.Bid, (int)tick.BidSize, tick.AdditionalFields);

					if (NewQuote != null)
						NewQuote(FeedKey + " " + tick.Symbol.DataFeed, wrappedQuote);
				}
			}
			catch (Exception ex)
			{
				// Errors are shown as an alert in the main form instead of reaching the worker.
				_frmMain.WriteWarningOutput(FeedKey + " " + tick.Symbol?.DataFeed + " Realtime update exception. " + ex.Message, OutputIcon.Warning, OutputType.Alerts);
			}
		}

		private void OnHistoryResponse(string id, DataServer.Bar[] responseBars)
		{
			HistorySubscribeItem item = null;
			lock (_activeHistory)
			{
				// Removing the entry also stops CheckHistoryRequest from reporting a timeout for
				// it.
				if (_activeHistory.TryGetValue(id, out item))
				{
					_activeHistory.Remove(id);
				}
			}
			var bars = new List<BarData>();
			if (item != null)
			{
				// Callback requests receive the bars converted to local time and sorted by trade
				// date, with an empty error message.
				bars.AddRange(responseBars.Select(bar => BarFactory.Create(GetCorrectDate(bar.Date), bar.Open, bar.High, bar.Low, bar.Close, bar.Volume, null)));
				var result = new HistoryRequestAnswer();
				result.Data = bars.OrderBy(b => b.TradeDate).ToList();
				result.ErrorMessage = string.Empty;
				item.Action.Invoke(result);
			}
			else
			{
				lock (_syncHistoryResponses)
				{
					// Otherwise the bars go to an awaiting GetHistoryAsync, and only if it is
					// still waiting; unknown or expired ids are dropped.
					if (_syncHistoryResponses.ContainsKey(id))
					{
						bars.AddRange(responseBars.Select(bar => BarFactory.Create(GetCorrectDate(bar.Date), bar.Open, bar.High, bar.Low, bar.Close, bar.Volume, null)));
						_syncHistoryResponses[id] = bars;
					}
				}
			}
		}

		#endregion
		#region Data Processing

		private void OnDataFeedListResponse(DataServer.DataFeedListResponse dataFeeds)
		{
			if (dataFeeds.DataFeeds != null)
			{
				foreach (var feed in dataFeeds.DataFeeds.ToList())
				{
					// Feeds are stored as "Data Server " plus the feed name, overwriting any
					// earlier entry with the same name.
					Feeds[FeedKey + " " + feed.Name] = feed;
				}
			}
			Status = FeedStatus.Connected;
			if (OnConnectionChanged != null)
				OnConnectionChanged(FeedKey, true);

			// The empty string tells the login caller that login succeeded.
			_onLoginedAction?.Invoke("");
		}

		/// <summary>
		/// Try to convert incoming date to local date
		/// </summary>
		private DateTime GetCorrectDate(DateTime date)
		{
			// Unspecified as well as UTC times are treated as UTC and converted to the machine's
			// local time; Local values are returned unchanged.
			if (date.Kind != DateTimeKind.Local)
				return TimeZoneInfo.ConvertTimeFromUtc(date, TimeZoneInfo.Local);

			return date;
		}
		#endregion

		/// <summary>
		/// Also true while connecting, since only NotConnected counts as logged out.
		/// </summary>
		public bool LoggedIn => Status != FeedStatus.NotConnected;

		public FeedStatus Status { get; private set; }

		public FeedModuleStatus ModuleStatus => FeedModuleStatus.Stable;

		public bool Disposed => _disposed;

		public bool HasNews => Feeds.Values.Any(f => f.HasNews);

		public void GetNewsFilters()
		{
			// News requests go to the first feed that offers news; without such a feed nothing is
			// sent.
			var feed = Feeds.Values.FirstOrDefault(f => f.HasNews);
			var request = new DataServer.NewsFiltersRequest();
			if (feed != null)
			{
				request.DataFeed = feed.Name;
				SendMessage(request);
			}
		}

		/// <summary>
		/// Raised from the message worker on a thread-pool thread, as are the other news events
		/// below.
		/// </summary>
		public event Action<List<NodeStructure>> NewsFiltersResponse;

		public void GetNewsHeaders(string filter)
		{
			var feed = Feeds.Values.FirstOrDefault(f => f.HasNews);
			if (feed != null)
			{
				var request = new DataServer.NewsHeadersRequest();
				request.DataFeed = feed.Name;
				request.Filter = filter;
				SendMessage(request);
			}
		}

		public event Action<List<NewsHeader>> NewsHeadersResponse;

		public void GetNewsText(NewsHeader header)
		{
			var feed = Feeds.Values.FirstOrDefault(f => f.HasNews);

			if (feed != null)
			{
				var request = new DataServer.NewsTextRequest();
				request.DataFeed = feed.Name;
				// The header's item collections are copied into arrays for the request message.
				request.Header = new DataServer.NewsHeader { FullItem = header.FullItem.ToArray(), Tag = header.Tag, ViewItem = header.ViewItem.ToArray() };
				SendMessage(request);
			}
		}

		public event Action<string> NewsTextResponse;

		public event Action<string> NewsErrorResponse;

		#region Subscribe

		/// <summary>
		/// Value key for _subscribes: two instances are equal when Symbol and FeedKey match. The
		/// hash is the sum of both hashes, and a null field adds 0. The fields must not change
		/// while an instance is stored as a key.
		/// </summary>
		private class FeedSymbolInfo
		{
			public string Symbol;
			public string FeedKey;

			public override int GetHashCode()
			{
				var result = 0;
				if (Symbol != null)
					result += Symbol.GetHashCode();
				if (FeedKey != null)
					result += FeedKey.GetHashCode();
				return result;
			}

			public override bool Equals(object obj)
			{
				if (!(obj is FeedSymbolInfo))
					return false;

				var fsi = (FeedSymbolInfo)obj;

				return object.Equals(Symbol, fsi.Symbol) && object.Equals(FeedKey, fsi.FeedKey);
			}
		}
		#endregion
	}
}
