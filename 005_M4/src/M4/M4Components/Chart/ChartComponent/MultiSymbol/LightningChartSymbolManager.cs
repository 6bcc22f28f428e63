/*
 * Keeps one bar series per symbol in a dictionary and feeds the main symbol's bars to the chart
 * through the UI helper. The first entry the dictionary enumerates supplies the shared record
 * count, dates and JDates that the other members read. ProceedQuote turns each live quote into
 * either a new bar or an in-place update of the last bar, then raises SymbolUpdated.
 * InsertSymbolData prepends history: loaded straight into Data on a symbol's first load, otherwise
 * staged in Cache and merged once every symbol has cached bars. While a load is running, further
 * batches wait in a queue and are replayed one by one afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LightningChartLib.WinForms.Charting;
using CommonObjects;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.Chart;

namespace M4.M4Components.Chart.ChartComponent.MultiSymbol
{
    public class LightningChartSymbolManager : IDisposable
    {
        private LightningChart _chart;
        private readonly ILightningChartUIHelper _chartUiHelper;
        /// <summary>
        /// Set by the first Dispose call, so later calls do nothing.
        /// </summary>
        private bool disposed;
        private int _chartRecordCount => 0;
        public event RecordsCountChangedDelegate RecordsCountChanged;
        public event SymbolUpdatedDelegate SymbolUpdated;
        public event SymbolChangedHandler SymbolChanged;
        public string MainSymbol { get; set; }
        public int Count => SymbolsData.Count;
        /// <summary>
        /// True only while InsertSymbolData is merging and drawing; batches that arrive meanwhile
        /// go to barsQueue.
        /// </summary>
        public bool LoadingBars { get; private set; }
        /// <summary>
        /// Also true when no symbols are held, because All over an empty sequence returns true.
        /// </summary>
        public bool AllSymbolsInited => SymbolsData.Values.All(s => s.Inited || s.InitDataDownloadFailed);
        /// <summary>
        /// Each series is kept oldest first: history is inserted at index 0 and live bars are
        /// appended at the end.
        /// </summary>
        public readonly Dictionary<ManagerSymbol, SymbolData> SymbolsData = new Dictionary<ManagerSymbol, SymbolData>();
        private readonly Queue<Tuple<ManagerSymbol, List<BarData>>> barsQueue = new Queue<Tuple<ManagerSymbol, List<BarData>>>();
        /// <summary>
        /// Counts only the bars of the first entry, not the total over all symbols.
        /// </summary>
        public int RecordsCount
        {
            get
            {
                if (SymbolsData.Count != 0)
                {
                    return SymbolsData.First().Value.Data.Count;
                }
                return 0;
            }
        }

        public LightningChartSymbolManager(LightningChart Chart, ILightningChartUIHelper chartUiHelper)
        {
            _chart = Chart;
            _chartUiHelper = chartUiHelper;
        }

        /// <summary>
        /// A missing key raises ArgumentOutOfRangeException rather than the dictionary's
        /// KeyNotFoundException.
        /// </summary>
        public SymbolData this[ManagerSymbol symbol]
        {
            get
            {
                if (!SymbolsData.ContainsKey(symbol))
                {
                    throw new ArgumentOutOfRangeException("symbol", "No such element in collection!");
                }
                return SymbolsData[symbol];
            }
        }
        /// <summary>
        /// A negative index passes this check; ElementAt then throws its own
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SymbolData this[int index]
        {
            get
            {
                if (index >= SymbolsData.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "Index out of range!");
                }
                return SymbolsData.Values.ElementAt(index);
            }
        }
        /// <summary>
        /// The decimal is truncated toward zero, so 2.7m reads bar 2 of the first entry.
        /// ProceedQuote passes RecordsCount - 1m here to read the last saved bar.
        /// </summary>
        public DatesCombo this[decimal index]
        {
            get
            {
                int inIndex = (int)index;
                if (SymbolsData.Count == 0 || inIndex >= RecordsCount)
                {
                    throw new ArgumentOutOfRangeException("index", "Index out of range!");
                }
                BarData item = SymbolsData.First().Value.Data[inIndex];
                return new DatesCombo(item.TradeDate, item.JDate);
            }
        }
        /// <summary>
        /// Builds a new array from the first entry on every read.
        /// </summary>
        public double[] JDates
        {
            get
            {
                if (SymbolsData.Count < 1)
                {
                    return new double[0];
                }
                return SymbolsData.Values.First().Data.Select(b => b.JDate).ToArray();
            }
        }
        public List<DateTime> Dates
        {
            get
            {
                if (SymbolsData.Count < 1)
                {
                    return new List<DateTime>();
                }
                return SymbolsData.Values.First().Data.Select(b => b.TradeDate).ToList();
            }
        }
        public List<long> Tics
        {
            get
            {
                if (SymbolsData.Count < 1)
                {
                    return new List<long>();
                }
                return SymbolsData.Values.First().Data.Select(b => b.TradeDate.Ticks).ToList();
            }
        }
        /// <summary>
        /// If no key has this name, FirstOrDefault yields null and the dictionary lookup throws,
        /// because dictionary keys cannot be null.
        /// </summary>
        public int RecordCount(string name)
        {
            return SymbolsData[SymbolsData.Keys.FirstOrDefault(x => x.Name == name)].Data.Count;
        }
        /// <summary>
        /// Returns an empty list only when no symbols are held; an unknown name with symbols
        /// present throws as in RecordCount.
        /// </summary>
        public List<DateTime> GetDate(string symbol)
        {
            if (SymbolsData.Count < 1)
            {
                return new List<DateTime>();
            }
            return SymbolsData[SymbolsData.Keys.FirstOrDefault(x => x.Name == symbol)].Data.Select(b => b.TradeDate).ToList();
        }
        public ManagerSymbol FirstOrDefault(Func<ManagerSymbol, bool> predicate)
        {
            return SymbolsData.Keys.FirstOrDefault(predicate);
        }
        public bool Any(Func<ManagerSymbol, bool> predicate)
        {
            return SymbolsData.Keys.Any(predicate);
        }
        /// <summary>
        /// The first symbol added becomes main, which also marks it InitDataDownloaded so its first
        /// history batch goes straight into Data.
        /// </summary>
        public bool AddSymbol(ManagerSymbol symbol)
        {
            if (symbol == null || Contains(symbol))
            {
                return false;
            }
            SymbolsData.Add(symbol, new SymbolData(symbol));
            if (SymbolsData.Count == 1)
            {
                SetMainSymbol(symbol);
            }
            return true;
        }
        /// <summary>
        /// MainSymbol is left unchanged even when it names the removed symbol.
        /// </summary>
        public bool RemoveSymbol(ManagerSymbol symbol)
        {
            if (symbol == null || !Contains(symbol))
            {
                return false;
            }
            SymbolsData.Remove(symbol);
            return true;
        }
        public void RemoveAllSymbols()
        {
            SymbolsData.Clear();
        }
        public bool Contains(ManagerSymbol symbol)
        {
            return SymbolsData.ContainsKey(symbol);
        }
        /// <summary>
        /// Throws if the symbol was never added. From here on the main symbol is matched by Name,
        /// so two keys with one name both count as main.
        /// </summary>
        public void SetMainSymbol(ManagerSymbol symbol)
        {
            SymbolsData[symbol].InitDataDownloaded = true;
            MainSymbol = symbol.Name;
        }
        /// <summary>
        /// Guards the append or update of a bar; the new-bar decision and the tick counter
        /// increment happen before the lock is taken.
        /// </summary>
        private readonly object _rtLocker = new object();
        /// <summary>
        /// Returns null when the symbol is unknown, when the first entry holds no bars, or when the
        /// price is unchanged and the quote carries no volume. Otherwise it returns a QuoteUpdate
        /// that describes either the new bar or the updated last bar.
        /// </summary>
        public QuoteUpdate ProceedQuote(WrappedQuote e, ManagerPeriodicity Periodicity, int BarInterval)
        {
            QuoteUpdate res = null;

            if (!SymbolsData.ContainsKey(e.Symbol))
            {
                return res;
            }

            SymbolData symbolData = SymbolsData[e.Symbol];
            string symbol = e.Symbol.Name;
            bool isSymbolMain = symbol == MainSymbol;
            // Reads the last bar of the first entry in SymbolsData, not of the quoted symbol. While
            // that entry holds no bars the quote is not applied.
            if (RecordsCount == 0)
            {
                return res;
            }
            // The first entry's last bar gives the time that new-bar detection compares against,
            // and the JDate reported for in-place updates.
            DatesCombo lastSavedTime = this[RecordsCount - 1m];

            DateTime barTime = e.Timestamp;
            bool isNewBar;
            // In tick mode a per-symbol counter decides the break and is reset to 0 when a bar
            // starts; barTime then stays the quote timestamp. In time mode the helper also outputs
            // the new bar's time.
            if (Periodicity == ManagerPeriodicity.ByTicks)
            {
                isNewBar = RealtimeHelper.IsNewBar(BarInterval, ++symbolData.TicksAfterLastUpdate);
            }
            else
            {
                isNewBar = RealtimeHelper.IsNewBar(lastSavedTime.DateTime, e.Timestamp, Periodicity, BarInterval, out barTime);
            }

            lock (_rtLocker)
            {
                if (isNewBar)
                {
                    symbolData.TicksAfterLastUpdate = 0;
                    res = new QuoteUpdate
                    {
                        isNewBar = true,
                        NewBarTime = barTime,
                        isMain = isSymbolMain,
                        Symbol = e.Symbol,
                    };

                    // Stored so the next quote can be checked for an unchanged price.
                    symbolData.LastValue = e.Last;
                    var newBar = BarFactory.Create(barTime, e.Last, e.Volume, e.AdditionalFields);
                    var prevBar = symbolData.Data.LastOrDefault();

                    // Opening at the previous close keeps consecutive bars joined, whatever price
                    // the quote itself carries.
                    if (prevBar != null)
                        newBar.OpenPrice = prevBar.ClosePrice;

                    res.Bar = newBar;

                    // Only the main symbol is drawn; bars of the other symbols are only stored.
                    if (isSymbolMain)
                    {
                        _chartUiHelper.AddBar(symbol, newBar, true);
                    }

                    symbolData.Data.Add(newBar);
                    // Requires a date list for this name, which InsertSymbolData creates;
                    // otherwise the lookup throws.
                    _chartUiHelper.DictionaryDateTime[symbol].Add(barTime);
                }
                else if (symbolData.Data.Count > 0)
                {
                    // An unchanged price without volume ends here with null and raises no
                    // SymbolUpdated. A trade at the same price still adds its volume.
                    if (Math.Abs(e.Last - symbolData.LastValue) < double.Epsilon && e.Volume <= 0)
                    {
                        return null;
                    }

                    // The quote is folded into the last bar of this symbol in place, so res.Bar
                    // refers to the same object that stays in Data.
                    symbolData.LastValue = e.Last;
                    res = new QuoteUpdate
                    {
                        isMain = isSymbolMain,
                        BarJDate = lastSavedTime.JDate,
                        Symbol = e.Symbol,
                    };

                    var currentBar = symbolData.Data[symbolData.Data.Count - 1];

                    RealtimeHelper.UpdateBar(currentBar, e.Last, e.Volume, e.AdditionalFields);
                    res.Bar = currentBar;
                    if (isSymbolMain)
                    {
                        _chartUiHelper.EditValue(symbol, OhlcType.Open, currentBar);
                    }
                }

            }

            // Handler exceptions are swallowed, so a failing subscriber cannot stop the update
            // from being returned. The event is raised outside the lock.
            try
            {
                if (SymbolUpdated != null && res != null)
                    SymbolUpdated(res);
            }
            catch (Exception)
            { }
            return res;

        }
         /// <summary>
         /// inNewPanel maps to an overridePanel of -1, and false maps to 0.
         /// </summary>
         public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, bool inNewPanel = false)
        {
            InsertSymbolData(symbol, data, inNewPanel ? -1 : 0);
        }
        /// <summary>
        /// Batches must be older than the symbol's earliest bar. Every return inside the try still
        /// runs the finally block, which clears LoadingBars and replays one queued batch.
        /// </summary>
        public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, int overridePanel)
        {
            if (!Contains(symbol) || data.Count == 0)
            {
                return;
            }
            // Handlers raised during a load, such as SymbolChanged, may call back in; their
            // batches are queued here instead of being interleaved.
            if (LoadingBars)
            {
                barsQueue.Enqueue(new Tuple<ManagerSymbol, List<BarData>>(symbol, data));
                return;
            }
            try
            {
                SymbolData sData = SymbolsData[symbol];
                List<SymbolData> symbolsData = SymbolsData.Values.ToList();
                // The first-load path applies when the symbol has no bars yet and has been marked
                // InitDataDownloaded, as SetMainSymbol does.
                bool isInitDataDownload = sData.Data.Count == 0 && sData.InitDataDownloaded;
                if (!isInitDataDownload)
                {
                    // The batch is dropped if its last bar is later than the earliest bar held,
                    // for example a batch ending 10:05 against data starting 10:00. An equal time
                    // is accepted.
                    if ((sData.Data.Count > 0 && data.Last().TradeDate > sData.Data.First().TradeDate) || (sData.Cache.Count > 0 && data.Last().TradeDate > sData.Cache.First().TradeDate))
                        return;
                    sData.Cache.InsertRange(0, data);
                    // Staging waits until every symbol has cached bars. For example, with A cached
                    // and B empty it returns here, and the merge runs when B's batch arrives. Any
                    // cache above 15000 bars forces the merge without waiting.
                    if ((symbolsData.Any(v => v.Cache.Count == 0)) && (!symbolsData.Any(v => v.Cache.Count > 15000)))
                        return;
                }
                else
                {
                    sData.Data.InsertRange(0, data);
                }
                LoadingBars = true;

                var destroyPanes = new HashSet<int>();
                // The symbol's date list is replaced with the dates of its whole series, cached
                // history included.
                _chartUiHelper.DictionaryDateTime.Remove(symbol.Name);
                _chartUiHelper.DictionaryDateTime.Add(symbol.Name, (isInitDataDownload ? sData.Data : sData.Cache.Concat(sData.Data)).Select(x => x.TradeDate).ToList());

                // On the cache path these are the JDates of the first entry's cached bars only,
                // before they are merged into Data.
                List<double> reverseJDates = isInitDataDownload ? JDates.ToList() : SymbolsData.Values.First().Cache.Select(b => b.JDate).ToList();
                if (symbol.Name == MainSymbol)
                {
                    // The loop covers only index 0, the first entry. Its bars reach the chart only
                    // when that entry is also the main symbol.
                    for (int i = 0; i < 1; i++)
                    {
                        SymbolData sd = symbolsData[i];
                        List<BarData> barData = isInitDataDownload ? sd.Data : sd.Cache;
                        for (int j = 0; j < barData.Count; j++)
                        {
                            barData[j].JDate = reverseJDates[j];
                        }

                        string currentName = sd.Symbol.Name;
                        if (isInitDataDownload)
                            ClearOhlc(currentName);

                        if (i == 0)
                        {
                            if (isInitDataDownload)
                            {
                                if (currentName == MainSymbol)
                                    _chartUiHelper.AddBars(currentName, barData);
                            }
                            else
                            {
                                if (currentName == MainSymbol)
                                    _chartUiHelper.AddBars(currentName, barData);
                            }

                        }
                        else
                        {
                            for (int j = 0; j < barData.Count; j++)
                            { barData[j].JDate = reverseJDates[j]; }
                            if (currentName == MainSymbol)
                                _chartUiHelper.AddBars(currentName, barData);
                        }

                    }
                }

                // Each cache is prepended to its Data and emptied, so every series stays oldest
                // first after the merge.
                if (!isInitDataDownload)
                {
                    foreach (SymbolData sd in symbolsData)
                    {
                        sd.Data.InsertRange(0, sd.Cache);
                        sd.Cache.Clear();
                    }
                }

                // Inited is set only on the first-load path, which is what AllSymbolsInited
                // checks.
                if (isInitDataDownload)
                {
                    sData.Inited = true;
                }

                // Add marks a first load and Insert marks prepended history. Handlers run while
                // LoadingBars is still true.
                if (SymbolChanged != null)
                {
                    SymbolChanged(symbol, isInitDataDownload ? ActionType.Add : ActionType.Insert);
                }

                int index = symbolsData.IndexOf(sData);
                destroyPanes.Remove(index);
                if (destroyPanes.Count <= 0)
                {
                    return;
                }
                foreach (int pane in destroyPanes)
                {
                    if (SymbolChanged != null)
                    {
                        SymbolChanged(symbolsData[pane].Symbol, ActionType.Update);
                    }
                }
            }
            finally
            {
                // Each replayed call runs this finally block again and dequeues the next batch, so
                // the queue drains through nested calls. Replayed batches use overridePanel 0.
                LoadingBars = false;
                if (barsQueue.Count > 0)
                {
                    var dataTuple = barsQueue.Dequeue();
                    InsertSymbolData(dataTuple.Item1, dataTuple.Item2, false);
                }
            }
        }

        private void ClearOhlc(string symbol)
        {
        }
        /// <summary>
        /// Returns a new list, so changing it does not change the held symbols.
        /// </summary>
        public List<ManagerSymbol> GetSymbols()
        {
            return SymbolsData.Keys.ToList();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed state is released only on an explicit Dispose; the finalizer path just sets the
        /// flag.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    SymbolsData.Clear();
                    _chart = null;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~LightningChartSymbolManager()
        {
            Dispose(false);
        }
    }
}
