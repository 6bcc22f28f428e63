/*
 * Keeps bar series for several symbols drawn on one trading chart, lined up so that every symbol
 * has a bar at the same index and date. Symbols are registered with AddSymbol, and the first one
 * becomes the chart's main symbol. InsertSymbolData fills an empty symbol at once, or holds older
 * history in each symbol's Cache until every symbol has some; it then pads gaps with filler bars
 * and hands copies to the UI helper. ProceedQuote either opens a new bar on every symbol or
 * updates the quoting symbol's last bar, then raises SymbolUpdated. The first dictionary entry
 * supplies the date axis for all series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonObjects;
using LightningChartLib.WinForms.Trader;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;

namespace M4.M4Components.Chart.ChartComponent.MultiSymbol
{
    public delegate void RecordsCountChangedDelegate(int recordsCount, int buy, int sell);
    public delegate void SymbolUpdatedDelegate(QuoteUpdate update);
    public delegate void SymbolChangedHandler(ManagerSymbol sender, ActionType action);

    public class TradingChartSymbolManager : IDisposable
    {
        /// <summary>
        /// Counts the OHLC records the chart itself holds, not the manager's lists, and gives 0
        /// when the chart has no OHLC array.
        /// </summary>
        private int _chartRecordCount
        {
            get
            {
				if (_tradingChart.GetOhlcData() != null)
				{
					return _tradingChart.GetOhlcData().Length;
                }
				else
                {
                    return 0;
                }               
            }
        }

		private TradingChart _tradingChart;
		private readonly ITradingChartUIHelper _chartUiHelper;

        public event RecordsCountChangedDelegate RecordsCountChanged;
        /// <summary>
        /// Raised by ProceedQuote after its lock is released, and only when that call produced a
        /// QuoteUpdate.
        /// </summary>
        public event SymbolUpdatedDelegate SymbolUpdated;
        /// <summary>
        /// Receives Replace after a first load, Insert after older history was prepended, and
        /// Update for each other symbol whose series got filler bars or was resent.
        /// </summary>
        public event SymbolChangedHandler SymbolChanged;

		#region Properties
		/// <summary>
		/// Quantity of symbols in manager
		/// </summary>
		public int Count
		{
			get { return SymbolsData.Count; }
		}

        /// <summary>
        /// Loading flag
        /// </summary>
		public bool LoadingBars
		{
			// True while InsertSymbolData is merging bars; any InsertSymbolData call that arrives
			// meanwhile is put in barsQueue instead of being merged.
			get;
			private set;
		}

		/// <summary>
		/// Flag indicating whether all symbol's data inited or not
		/// </summary>
		public bool AllSymbolsInited
        {
            // A symbol whose initial download failed counts as finished. With no symbols this is
            // true, since All over an empty sequence returns true.
            get { return SymbolsData.Values.All(s => s.Inited || s.InitDataDownloadFailed); }
        }

		public int RecordsCount
		{
			get
			{
			    // Read from the first symbol's Data only; the merge in InsertSymbolData pads the
			    // other symbols to the same dates, so this count is used for all of them.
			    return SymbolsData.Count == 0 ? 0 : SymbolsData.First().Value.Data.Count;
			}
		}
		#endregion
		#region Internal data
		/// <summary>
		/// Contains all symbols related data
		/// </summary>
		readonly Dictionary<ManagerSymbol, SymbolData> SymbolsData = new Dictionary<ManagerSymbol, SymbolData>();
		/// <summary>
		/// Bars waiting to be inserted while loading is in progress
		/// </summary>
		readonly Queue<Tuple<ManagerSymbol, List<BarData>>> barsQueue = new Queue<Tuple<ManagerSymbol, List<BarData>>>();
		#endregion

		#region Ctor
		public TradingChartSymbolManager(TradingChart tradingChart, ITradingChartUIHelper chartUiHelper)
		{
			_tradingChart = tradingChart;
		    _chartUiHelper = chartUiHelper;
		}
		#endregion

		#region Indexers
		/// <param name="symbol">Symbol to get data by</param>
		/// <returns>Corresponding <see cref="SymbolData"/>instance</returns>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public SymbolData this[ManagerSymbol symbol]
		{
			get
			{
				if (!SymbolsData.ContainsKey(symbol)) throw new ArgumentOutOfRangeException("symbol", "No such element in collection!");
				return SymbolsData[symbol];
			}
		}

		/// <param name="index">Index to get data by</param>
		/// <returns>Corresponding <see cref="SymbolData"/>instance</returns>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public SymbolData this[int index]
		{
			get
			{
				if (index >= SymbolsData.Count) throw new ArgumentOutOfRangeException("index", "Index out of range!");

				// ElementAt walks the values in the dictionary's enumeration order, so the cost
				// grows with the index.
				return SymbolsData.Values.ElementAt(index);
			}
		}

		public DatesCombo this[decimal index]
		{
			get
			{
                // The cast truncates, so 4.9m reads bar 4. ProceedQuote passes RecordsCount - 1m
                // to get the last bar of the first symbol.
                int i = (int) index;

                if (SymbolsData.Count == 0 || i >= RecordsCount)
					throw new ArgumentOutOfRangeException("index", "Index out of range!");

				BarData barData = SymbolsData.First().Value.Data[i];
				return new DatesCombo(barData.TradeDate, barData.JDate);
			}
		}
		#endregion

		#region Public methods
		public double[] JDates
		{
			get
			{
				// Built fresh on each call from the first symbol's bars; it is an empty array when
				// no symbol is registered.
				return SymbolsData.Count < 1 ? new double[0] : SymbolsData.Values.First().Data.Select(b => b.JDate).ToArray();
			}
		}

		public List<DateTime> Dates
		{
			get
			{
				return SymbolsData.Count < 1 ? new List<DateTime>() : SymbolsData.Values.First().Data.Select(b => b.TradeDate).ToList();
			}
		}

		public List<long> Tics
		{
			get
			{
				return SymbolsData.Count < 1 ? new List<long>() : SymbolsData.Values.First().Data.Select(b => b.TradeDate.Ticks).ToList();
			}
		}

        /// <summary>
        /// Adds symbol to manager
        /// </summary>
        /// <param name="symbol">Symbol to add</param>
        /// <returns>true if successfully added, otherwise false</returns>
        public bool AddSymbol(ManagerSymbol symbol)
        {
            // A null or already registered symbol returns false and leaves the manager unchanged.
            if (symbol == null || Contains(symbol))
            {
                return false;
            }

            SymbolsData.Add(symbol, new SymbolData(symbol));

            // Only the first symbol added becomes main. SetMainSymbol sets its InitDataDownloaded
            // flag, so its first InsertSymbolData batch is handled as an initial load, and it
            // switches the chart's Symbol.
            if (SymbolsData.Count == 1)
            {
                SetMainSymbol(symbol);
            }

            return true;
        }

        /// <param name="symbol">Symbol to look for</param>
        /// <returns>true if manager contains symbol, otherwise false</returns>
        public bool Contains(ManagerSymbol symbol)
        {
            return SymbolsData.ContainsKey(symbol);            
        }

		/// <summary>
		/// Sets symbol as main symbol for chart
		/// </summary>
		/// <param name="symbol">Symbol to set as main</param>
		private void SetMainSymbol(ManagerSymbol symbol)
		{
			SymbolsData[symbol].InitDataDownloaded = true;
			_tradingChart.Symbol = M4.Chart.StockChartXHelper.GetChartSymbol(symbol.Name);            
		}
		
		/// <summary>
		/// Proceeds quote
		/// </summary>
		/// <param name="e">Quote to process</param>
		public QuoteUpdate ProceedQuote(WrappedQuote e, ManagerPeriodicity Periodicity, int BarInterval)
		{
            QuoteUpdate quoteUpdate = null;
            // Quotes for symbols that were never added return null and raise no event.
            if (!SymbolsData.ContainsKey(e.Symbol)) return quoteUpdate;
            SymbolData value = SymbolsData[e.Symbol];
            string instrumentName = e.Symbol.Name;
            bool isMain = instrumentName == _tradingChart.Symbol;
            // The last bar of the first symbol is the reference for bar timing. While that symbol
            // has no bars the quote is not applied.
            if (RecordsCount == 0) return quoteUpdate;
            DatesCombo mainSymbolDatesCombo = this[RecordsCount - 1m];
            DateTime newBarTime = e.Timestamp;
            bool isNewBar;
            // Tick charts decide on the count of quotes this symbol has had since its last new
            // bar, raised here and reset to 0 below. Other periodicities compare the quote time
            // with the main symbol's last bar time and hand back the new bar's start time through
            // newBarTime.
            if (Periodicity == ManagerPeriodicity.Tick)
            {
                isNewBar = RealtimeHelper.IsNewBar(BarInterval, ++value.TicksAfterLastUpdate);
            }
            else
            {
                isNewBar = RealtimeHelper.IsNewBar(mainSymbolDatesCombo.DateTime, e.Timestamp, Periodicity, BarInterval, out newBarTime);
            }

            // The lock keeps two quotes from changing the bar lists at the same time.
            lock (_rtLocker)
            {
                if (isNewBar)
                {
                    value.TicksAfterLastUpdate = 0;
                    quoteUpdate = new QuoteUpdate { isNewBar = true, NewBarTime = newBarTime, isMain = isMain, Symbol = e.Symbol};
                    value.LastValue = e.Last;
                    // A new bar is opened on every symbol, not only the quoting one, so all series
                    // stay the same length. For example, with A quoting at 10.5 and B's last close
                    // at 20, A's bar closes at 10.5 and B's opens at 20, keeping close -987654321.
                    foreach (KeyValuePair<ManagerSymbol, SymbolData> kvp in SymbolsData)
                    {
                        string seriesName = kvp.Key.Name;
                        double priceClose = -987654321;
                        double volume = -987654321;
                        Dictionary<string, decimal> additionalFields = new Dictionary<string, decimal>();
                        bool isQuotingSymbol = seriesName == instrumentName;
                        if (isQuotingSymbol)
                        {
                            priceClose = e.Last;
                            volume = e.Volume;
                            additionalFields = e.AdditionalFields;
                        }
                        BarData newbar = BarFactory.Create(newBarTime, priceClose, volume, additionalFields);
                        BarData lastBar = kvp.Value.Data.LastOrDefault();
                        if (lastBar != null)
                        {
                            newbar.OpenPrice = lastBar.ClosePrice;
                        }
                        if (isQuotingSymbol)
                        {
                            quoteUpdate.Bar = newbar;
                        }
                        // The last argument is true only when the quoting symbol is also the
                        // chart's main symbol. The helper gets the bar before it is appended to
                        // Data.
                        this._chartUiHelper.AddBar(seriesName, newbar, isQuotingSymbol && isMain);
                        kvp.Value.Data.Add(newbar);
                    }
                }
                else if (value.Data.Count > 0)
                {
                    // An unchanged last price without volume returns null and raises no event.
                    // A trade at the same price still adds its volume.
                    if (Math.Abs(e.Last - value.LastValue) < double.Epsilon && e.Volume <= 0)
                    {
                        return null;
                    }
                    // Storing the price here means the next quote at the same price and with no
                    // volume is dropped by the check above.
                    value.LastValue = e.Last;
                    // BarJDate comes from the first symbol's last bar, which the alignment keeps
                    // on the same date as this symbol's last bar.
                    quoteUpdate = new QuoteUpdate { isMain = isMain, BarJDate = mainSymbolDatesCombo.JDate, Symbol = e.Symbol };
                    BarData currentBar = value.Data[value.Data.Count - 1];
                    // The last bar is changed in place, so any list copy holding the same bar
                    // object sees the new values.
                    RealtimeHelper.UpdateBar(currentBar, e.Last, (double)e.Volume, e.AdditionalFields);
                    quoteUpdate.Bar = currentBar;
                    this._chartUiHelper.EditValue(instrumentName, M4.Chart.OhlcType.Open, currentBar);
                }
            }

            // Exceptions thrown by subscribers are caught and discarded, so the update is still
            // returned to the caller.
            try
            {
                if (SymbolUpdated != null && quoteUpdate != null)
                {
                    SymbolUpdated(quoteUpdate);
                }
            }
            catch (Exception)
            {

            }
            return quoteUpdate;
        }

        public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, bool inNewPanel = false)
        {
            // inNewPanel true becomes overridePanel -1, and false becomes 0.
            InsertSymbolData(symbol, data, inNewPanel ? -1 : 0);
        }

        public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, int overridePanel)
        {
            // Symbols that were never added and empty batches are ignored.
            if (!Contains(symbol)) return;
            if (data.Count == 0)
                return;

            if (LoadingBars)
            {
                // The finally block below replays queued batches one at a time through this same
                // method, each with overridePanel 0.
                barsQueue.Enqueue(new Tuple<ManagerSymbol, List<BarData>>(symbol, data));
                return;
            }

            try
            {
                SymbolData symbolData = SymbolsData[symbol];
                var values = SymbolsData.Values.ToList();
                // A first load goes straight into Data. Any other batch is treated as older
                // history and staged in Cache.
                bool isInit = symbolData.Data.Count == 0 && symbolData.InitDataDownloaded;
                if (!isInit)
                {
                    // History has to end no later than the oldest bar already held. A batch ending
                    // at 10:05 when Data starts at 10:00 is dropped, while one ending exactly at
                    // 10:00 is accepted.
                    if ((symbolData.Data.Count > 0 && data.Last().TradeDate > symbolData.Data[0].TradeDate) ||
                        (symbolData.Cache.Count > 0 && data.Last().TradeDate > symbolData.Cache[0].TradeDate))
                    {
                        return;
                    }
                    symbolData.Cache.InsertRange(0, data);
                    // The merge waits until every symbol has cached history, unless some symbol's
                    // cache has grown past 15000 bars, in which case it goes ahead.
                    if (values.Any(v => v.Cache.Count == 0) && !values.Any(v => v.Cache.Count > 15000))
                    {
                        return;
                    }
                }
                else
                {
                    symbolData.Data.InsertRange(0, data);
                }

                LoadingBars = true;
                bool isNewPanel = true;
                var updatedSymbolIndices = new HashSet<int>();

                // At each index i, the earliest date among the lists is found. Each list whose bar
                // at i is later gets a filler inserted at i, and a non-empty list that has run out
                // gets one appended. With A at 09:00, 09:02 and B at 09:00, 09:01, A gains 09:01
                // and B gains 09:02, so both end with three bars.
                if (SymbolsData.Count > 1)
                {
                    int maxRecordsCount = isInit ? values.Max(d => d.Data.Count) : values.Max(d => d.Cache.Count);
                    for (int i = 0; i < maxRecordsCount; i++)
                    {
                        DateTime minTime = DateTime.MaxValue;
                        BarData enrichDataFrom = null;
                        for (int j = 0; j < SymbolsData.Count; j++)
                        {
                            var symbolDataList = isInit ? values[j].Data : values[j].Cache;
                            if (symbolDataList.Count <= i) continue;
                            if (symbolDataList[i].TradeDate >= minTime) continue;

                            minTime = symbolDataList[i].TradeDate;
                            enrichDataFrom = symbolDataList[i];
                        }

                        for (int j = 0; j < values.Count; j++)
                        {
                            SymbolData curSymData = values[j];
                            // At the first index the symbol being inserted is always marked, so
                            // its series is sent again.
                            if (i == 0 && curSymData.Symbol.Equals(symbol))
                            {
                                updatedSymbolIndices.Add(j);
                            }

                            // A filler bar has close -987654321 and volume 1, and takes its JDate
                            // from the bar that supplied minTime.
                            var missedBar = BarFactory.Create(minTime, -987654321, 1, null);
                            missedBar.JDate = enrichDataFrom.JDate;
                            var symbolDataList = isInit ? curSymData.Data : curSymData.Cache;
                            if (symbolDataList.Count > i)
                            {
                                if (minTime < symbolDataList[i].TradeDate)
                                {
                                    updatedSymbolIndices.Add(j);
                                    symbolDataList.Insert(i, missedBar);
                                    // The bound grows as lists get longer, so the loop also
                                    // reaches the new tail.
                                    maxRecordsCount = Math.Max(maxRecordsCount, symbolDataList.Count);
                                }
                            }
                            else if (symbolDataList.Count > 0)
                            {
                                updatedSymbolIndices.Add(j);
                                symbolDataList.Add(missedBar);
                                maxRecordsCount = Math.Max(maxRecordsCount, symbolDataList.Count);
                            }
                        }
                    }
                }
                else
                {
                    // With one symbol there is nothing to align, so only index 0 is marked for
                    // sending.
                    updatedSymbolIndices.Add(0);
                    isNewPanel = _chartRecordCount < 5;
                }

                // The first symbol's dates are the reference. On a history merge they come from
                // its Cache alone, before Cache is moved into Data.
                List<DateTime> dates = isInit ? Dates : SymbolsData.Values.First().Cache.Select(b => b.TradeDate).ToList();
                List<double> jDates = isInit ? JDates.ToList() : SymbolsData.Values.First().Cache.Select(b => b.JDate).ToList();
                for (int j = 0; j < values.Count; j++)
                {
                    // On a first load only the marked symbols are sent again; on a history merge
                    // every symbol is sent with its cached part.
                    if(updatedSymbolIndices.Contains(j) || !isInit)
                    {
                        SymbolData seriesData = values[j];
                        var symbolDataList = isInit ? seriesData.Data : seriesData.Cache;
                        string instrumentName = M4.Chart.StockChartXHelper.GetChartSymbol(seriesData.Symbol.Name);
                        if (isInit)
                        {
                            // ClearData empties the chart's data before this series is added
                            // again.
                            ClearOhlc(instrumentName);
                        }
                        // The helper keeps the list it is given and adds live bars to it, so it
                        // gets a copy, not this symbol's own list.
                        if (j == 0)
                        {
                            if (isInit)
                                _chartUiHelper.AddBars(instrumentName, symbolDataList.ToList());
                            else
                                _chartUiHelper.AddBars(instrumentName, symbolDataList.ToList());
                        }
                        else
                        {
                            // Symbols after the first take the first symbol's JDate at each
                            // position, so all series share the same x values.
                            for (int j2 = 0; j2 < symbolDataList.Count; j2++)
                            {
                                symbolDataList[j2].JDate = jDates[j2];
                            }
                            _chartUiHelper.AddBars(instrumentName, symbolDataList.ToList());
                        }
                    }
                }

                if (!isInit)
                {
                    foreach (SymbolData seriesData in values)
                    {
                        // Each symbol's cached history is moved in front of its Data and the cache
                        // is emptied, so the next history batch is compared against the new oldest
                        // bar.
                        seriesData.Data.InsertRange(0, seriesData.Cache);
                        seriesData.Cache.Clear();
                    }
                }
                // Inited is set only by a first load, and AllSymbolsInited reads it.
                if (isInit) symbolData.Inited = true;
                if (SymbolChanged != null)
                {
                    SymbolChanged(symbol, isInit ? ActionType.Replace : ActionType.Insert);
                }

                int index = values.IndexOf(symbolData);
                // The inserted symbol is taken out of the set, so it gets its Replace or Insert
                // event and not an Update as well.
                updatedSymbolIndices.Remove(index);
                if (updatedSymbolIndices.Count > 0)
                {
                    foreach (int upsymIndex in updatedSymbolIndices)
                    {
                        if (SymbolChanged != null)
                        {
                            SymbolChanged(values[upsymIndex].Symbol, ActionType.Update);
                        }
                    }
                }
            }
            finally
            {
                // The flag is reset even when the merge returns early or throws, so later batches
                // are not queued forever.
                LoadingBars = false;
                if (barsQueue.Count > 0)
                {
                    var queued = barsQueue.Dequeue();
                    InsertSymbolData(queued.Item1, queued.Item2);
                }
            }       
        }

        /// <summary>
        /// Lock object used only by ProceedQuote around its changes to the bar lists.
        /// </summary>
        object _rtLocker = new object();

        private void ClearOhlc(string symbol)
        {
            _tradingChart.ClearData(true, true);
        }

        /// <returns>List of all symbols contained in manager</returns>
        public List<ManagerSymbol> GetSymbols()
		{
			return SymbolsData.Keys.ToList();
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Clears SymbolsData and sets the chart reference to null
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected void Dispose(bool disposing)
		{
			// Runs once. Only the Dispose() path clears the symbols and drops the chart reference;
			// the finalizer path just sets the flag.
			if (!disposed)
			{
				if (disposing)
				{
					// Free any other managed objects here.
					SymbolsData.Clear();
					_tradingChart = null;					
				}

				disposed = true;
			}
		}

		private bool disposed = false;

		~TradingChartSymbolManager()
		{
			Dispose(false);
		}
		#endregion

	}
}
