/*
 * Keeps the price bars of one or more symbols on a StockChartX chart, with every symbol's bar list
 * aligned to a shared timeline. The first symbol added is the main symbol: it sets the chart's
 * symbol and precision, and it alone has volume drawn. Historical chunks go through
 * InsertSymbolData. The first chunk of an initialising symbol goes straight into Data; later,
 * older chunks wait in Cache until every symbol has one. Then the lists are padded with empty bars
 * so rows line up, and the chart series are redrawn. Live quotes go through ProceedQuote, which
 * either appends a new bar to every symbol or edits the quoted symbol's last bar. The LoadingBars
 * flag together with barsQueue defers inserts that arrive while bars are being loaded or a symbol
 * is being removed.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using M4.Chart;
using CommonObjects;
using AxSTOCKCHARTXLib;

namespace M4
{
    public partial class ChartSymbolsManager : IDisposable
    {
        public event RecordsCountChangedDelegate RecordsCountChanged;
        public event SymbolUpdatedDelegate SymbolUpdated;
        public event SymbolChangedHandler SymbolChanged;

        /// <summary>
        /// Chart-side helper that all series creation, clearing and value edits go through; the
        /// manager only touches StockChartX1 directly for scale, scroll and refresh calls.
        /// </summary>
        private IChartUiHelper _chartUiHelper;

        public AxStockChartX StockChartX1 { get; private set; }
        /// <summary>
        /// Per-symbol bar storage. After every merge each Data list has the same row dates, so the
        /// first entry's Data serves as the row index for the whole chart.
        /// </summary>
        private readonly Dictionary<ManagerSymbol, SymbolData> SymbolsData = new Dictionary<ManagerSymbol, SymbolData>();
        /// <summary>
        /// Inserts that arrive while LoadingBars is true wait here. They are replayed one at a time
        /// from the finally blocks of InsertSymbolData and RemoveSymbol.
        /// </summary>
        private readonly Queue<Tuple<ManagerSymbol, List<BarData>>> barsQueue = new Queue<Tuple<ManagerSymbol, List<BarData>>>();
        /// <summary>
        /// Serialises the bar creation and bar edits inside ProceedQuote.
        /// </summary>
        private object _rtLocker = new object();
        private bool disposed;

        public ChartSymbolsManager(AxStockChartX stockChartX1, IChartUiHelper chartUiHelper)
        {
            StockChartX1 = stockChartX1;
            _chartUiHelper = chartUiHelper;
        }

        private int _chartRecordCount
        {
            get
            {
                return StockChartX1.RecordCount;
            }
        }

        public bool Contains(ManagerSymbol symbol)
        {
            return SymbolsData.ContainsKey(symbol);
        }

        public SymbolData this[ManagerSymbol symbol]
        {
            get
            {
                if (!SymbolsData.ContainsKey(symbol))
                    throw new ArgumentOutOfRangeException("symbol", "No such element in collection!");

                return SymbolsData[symbol];
            }
        }

        /// <summary>
        /// Reads the first symbol's Data length, which stands for every symbol because Data lists
        /// are kept aligned row by row.
        /// </summary>
        public int RecordsCount
        {
            get
            {
                if (SymbolsData.Count == 0)
                    return 0;

                return SymbolsData.First().Value.Data.Count;
            }
        }

        public int Count
        {
            get
            {
                return SymbolsData.Count;
            }
        }

        /// <summary>
        /// Returns the trade date and JDate of row index, taken from the first symbol. The decimal
        /// is truncated to int, so 4.9m reads row 4.
        /// </summary>
        public DatesCombo this[decimal index]
        {
            get
            {
                var i = (int) index;
                if (SymbolsData.Count == 0 || i >= RecordsCount)
                    throw new ArgumentOutOfRangeException("index", "Index out of range!");

                var lastData = SymbolsData.First().Value.Data[i];
                return new DatesCombo(lastData.TradeDate, lastData.JDate);
            }
        }

        /// <summary>
        /// Returns the index-th value in SymbolsData's enumeration. RemoveSymbol treats index 0 as
        /// the main symbol.
        /// </summary>
        public SymbolData this[int index]
        {
            get
            {
                if (index >= SymbolsData.Count)
                    throw new ArgumentOutOfRangeException("index", "Index out of range!");

                return SymbolsData.Values.ElementAt(index);
            }
        }

        public double[] JDates
        {
            get
            {
                if (SymbolsData.Count < 1)
                    return new double[] { };

                return SymbolsData.Values.First().Data.Select(b => b.JDate).ToArray();
            }
        }

        public List<DateTime> Dates
        {
            get
            {
                if (SymbolsData.Count < 1)
                    return new List<DateTime>();

                return SymbolsData.Values.First().Data.Select(b => b.TradeDate).ToList();
            }
        }

        public bool LoadingBars { get; private set; }
        /// <summary>
        /// True once every symbol has either finished its initial load or is marked as failed to
        /// download. An empty manager also yields true.
        /// </summary>
        public bool AllSymbolsInited
        {
            get
            {
                return SymbolsData.Values.All(s => s.Inited || s.InitDataDownloadFailed);
            }
        }

        /// <summary>
        /// Returns false for null or an already present symbol. The first symbol added becomes the
        /// main symbol.
        /// </summary>
        public bool AddSymbol(ManagerSymbol symbol)
        {
            if (symbol == null || Contains(symbol))
                return false;

            SymbolsData.Add(symbol, new SymbolData(symbol));
            if (SymbolsData.Count == 1)
                SetMainSymbol(symbol);

            return true;
        }

        private void SetMainSymbol(ManagerSymbol symbol)
        {
            // Marks the main symbol as ready for its initial load, so the next InsertSymbolData
            // for it takes the initing path.
            SymbolsData[symbol].InitDataDownloaded = true;
            StockChartX1.Symbol = symbol.Name.GetChartSymbol();
            StockChartX1.ScalePrecision = symbol.Decimals;
        }

        /// <summary>
        /// Inserts data for newSymbol into the panel that holds symbol's close series. Nothing is
        /// inserted when that series is not plotted, because GetPanelIndex then returns -1.
        /// </summary>
        public void InsertSymbolDataToSymbolPanel(ManagerSymbol newSymbol, List<BarData> data, ManagerSymbol symbol)
        {
            var panel = _chartUiHelper.GetPanelIndex(symbol.Name.GetSeriesName(OhlcType.Close));

            if (panel != -1)
            {
                InsertSymbolData(newSymbol, data, panel);
            }
        }

        public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, bool inNewPanel = false)
        {
            // Panel -1 asks for a new panel. It is used when requested, or when the chart has no
            // panels yet; otherwise panel 0 is used.
            int overridePanelIndex = ((inNewPanel || StockChartX1.PanelCount == 0) ? -1 : 0);
            InsertSymbolData(symbol, data, overridePanelIndex);
        }

        /// <summary>
        /// Merges a chunk of bars for a known symbol into storage and redraws the affected series.
        /// Unknown symbols and empty chunks are ignored, and calls made during a load are queued.
        /// </summary>
        public void InsertSymbolData(ManagerSymbol symbol, List<BarData> data, int overridePanel)
        {
            if (!Contains(symbol) || data.Count == 0)
                return;

            if (LoadingBars)
            {
                barsQueue.Enqueue(new Tuple<ManagerSymbol, List<BarData>>(symbol, data));
                return;
            }

            try
            {
                SymbolData symbolData = SymbolsData[symbol];
                var symbols = SymbolsData.Values.ToList();
                // Initing means this is the symbol's first chunk: its Data is empty and its
                // initial download is marked ready. Any other chunk is treated as older history to
                // be prepended.
                var initing = !symbolData.Data.Any() && symbolData.InitDataDownloaded;

                if (initing == false)
                {
                    // An older chunk is rejected if its last bar is newer than the earliest bar
                    // already stored or cached for that symbol.
                    if ((symbolData.Data.Count > 0 && data.Last().TradeDate > symbolData.Data.First().TradeDate) ||
                        (symbolData.Cache.Count > 0 && data.Last().TradeDate > symbolData.Cache.First().TradeDate))
                        return;
                    symbolData.Cache.InsertRange(0, data);
                    // Prepended history is only merged once every symbol has something cached, or
                    // once any single cache holds over 15000 bars. Until then the chunk just waits
                    // in Cache.
                    if (symbols.Any(v => v.Cache.Count == 0) && !symbols.Any(v => v.Cache.Count > 15000))
                        return;
                }
                else
                {
                    symbolData.Data.InsertRange(0, data);
                }

                LoadingBars = true;
                var needScrollRight = true;
                var changedSymbols = new HashSet<int>();
                // With several symbols, the lists are walked row by row, and every list missing
                // the earliest date of a row gets an empty bar there. Example: A has 10:00 and
                // 10:02, B has 10:01 and 10:02. At row 0 B gets an empty 10:00; at row 1 A gets an
                // empty 10:01; both end up with three rows.
                if (SymbolsData.Count > 1)
                {
                    // maxRecords grows while padding inserts bars, so the loop keeps going until
                    // the longest list has been aligned.
                    var maxRecords = (initing ? symbols.Max(d => d.Data.Count) : symbols.Max(d => d.Cache.Count));
                    for (int i = 0; i < maxRecords; i++)
                    {
                        DateTime earliestDateTime = DateTime.MaxValue;
                        BarData earliestBar = null;

                        for (int j = 0; j < SymbolsData.Count; j++)
                        {
                            List<BarData> symbolBars = (initing ? symbols[j].Data : symbols[j].Cache);
                            if (symbolBars.Count > i && symbolBars[i].TradeDate < earliestDateTime)
                            {
                                earliestDateTime = symbolBars[i].TradeDate;
                                earliestBar = symbolBars[i];
                            }
                        }

                        for (int j = 0;j < symbols.Count;j++)
                        {
                            SymbolData data1 = symbols[j];
                            // The symbol being inserted is always recorded as changed, so its
                            // series is redrawn even when it needed no padding.
                            if (i == 0 && data1.Symbol.Equals(symbol))
                                changedSymbols.Add(j);
                            // Padding bars carry StockChartXHelper.EmptyValue prices and take the
                            // JDate of the bar that set the row's date.
                            var bar = BarFactory.Create(earliestDateTime, StockChartXHelper.EmptyValue, 1);
                            bar.JDate = earliestBar.JDate;
                            var symbolBars = (initing ? data1.Data : data1.Cache);
                            if (symbolBars.Count > i)
                            {
                                if (earliestDateTime < symbolBars[i].TradeDate)
                                {
                                    changedSymbols.Add(j);
                                    symbolBars.Insert(i, bar);
                                    maxRecords = Math.Max(maxRecords, symbolBars.Count);
                                }
                            }
                            else if (symbolBars.Count > 0)
                            {
                                changedSymbols.Add(j);
                                symbolBars.Add(bar);
                                maxRecords = Math.Max(maxRecords, symbolBars.Count);
                            }
                        }
                    }
                }
                else
                {
                    changedSymbols.Add(0);
                    // With a single symbol, scale reset only happens while the chart still holds
                    // fewer than 5 records.
                    needScrollRight = _chartRecordCount < 5;
                }

                // Row dates and JDates come from the first symbol, from its Cache for history
                // merges and from its Data for an initial load.
                var dates = (!initing
                    ? symbols.First().Cache.Select(b => b.TradeDate)
                    : Dates);
                var jDates = initing ? JDates.ToList() : symbols.First().Cache.Select(b => b.JDate).ToList();
                StockChartX1.MaxDisplayRecords = Properties.Settings.Default.MaxVisiableBarFromChart;
                for (int index = 0; index < symbols.Count; index++)
                {
                    // During an initial load only symbols whose lists changed are redrawn. A
                    // history merge redraws every symbol.
                    if (!changedSymbols.Contains(index) && initing)
                        continue;

                    SymbolData s = symbols[index];
                    var barDatas = initing ? s.Data : s.Cache;
                    var chartSymbol = s.Symbol.Name.GetChartSymbol();
                    bool contains = _chartUiHelper.IsSeriesPloted(chartSymbol.GetSeriesName(OhlcType.Close));

                    // A symbol not yet plotted gets new OHLC series in overridePanel. During an
                    // initial load an existing series is cleared first, because its whole Data is
                    // written again.
                    if (!contains)
                        AddSeria(chartSymbol, overridePanel);
                    else if (initing)
                        ClearOhlc(chartSymbol);

                    // Index 0 is drawn through AddBars, which includes volume. Its volume series
                    // is cleared first when an existing series is being reloaded.
                    if (index == 0)
                    {
                        if (contains & initing)
                        {
                            _chartUiHelper.ClearValues(chartSymbol.GetSeriesName(OhlcType.Volume));
                            _chartUiHelper.AddBars(chartSymbol, barDatas);
                        }
                        else
                            _chartUiHelper.AddBars(chartSymbol, barDatas);
                        if (!contains)
                            StockChartX1.SetInitialVisibleRecordsCount();
                    }
                    else
                    {
                        // Other symbols take their JDates from the first symbol by row. This
                        // relies on the alignment above having made every list the same length as
                        // jDates.
                        for (int i = 0; i < barDatas.Count; i++)
                            barDatas[i].JDate = jDates[i];

                        AddOhlc(chartSymbol, dates, barDatas);
                    }
                }

                StockChartX1.SetInitialVisibleRecordsCount();
                StockChartX1.ScrollRight(1);
                // Once drawn, the cached history becomes the front of each symbol's Data, and the
                // caches are emptied for the next chunk.
                if (!initing)
                {
                    foreach (var sym in symbols)
                    {
                        sym.Data.InsertRange(0, sym.Cache);
                        sym.Cache.Clear();
                    }
                }
                StockChartX1.UpdateEx();

                if (needScrollRight)
                {
                    // Any exception from the scale update or the Y-scale reset is swallowed, so a
                    // scale problem does not stop the events below.
                    try
                    {
                        UpdateYScale();                        
                        StockChartX1.ResetYScale(overridePanel);
                    }
                    catch (Exception) { }
                }                

                if (initing)
                    symbolData.Inited = true;

                // Reports the inserted symbol's bar count along with how many records the chart
                // currently shows.
                if (RecordsCountChanged != null)
                    RecordsCountChanged(symbolData.Data.Count, StockChartX1.VisibleRecordCount);

                if (SymbolChanged != null)
                    SymbolChanged(symbol, initing ? ActionType.Init : ActionType.Insert);
                // The inserted symbol already got its Init or Insert notification. It is dropped
                // from the set, so only padded symbols receive Update.
                var ind = symbols.IndexOf(symbolData);
                changedSymbols.Remove(ind);

                if (changedSymbols.Count > 0)
                    foreach (var s in changedSymbols)
                        SymbolChanged?.Invoke(symbols[s].Symbol, ActionType.Update);
            }
            finally
            {
                LoadingBars = false;
                if (barsQueue.Count > 0)
                {
                    // Replays one queued chunk through the bool overload, so it lands in panel 0,
                    // or in a new panel when the chart has none. The replayed call's own finally
                    // dequeues the next chunk, so the queue drains in a chain.
                    Tuple<ManagerSymbol, List<BarData>> queueItem = barsQueue.Dequeue();
                    InsertSymbolData(queueItem.Item1, queueItem.Item2);
                }
            }
        }

        private void AddSeria(String strSymbol, int panel)
        {
            _chartUiHelper.AddOhlcSeries(strSymbol, panel);
        }

        /// <summary>
        /// Applies one live quote. It returns the resulting QuoteUpdate, or null when the symbol is
        /// unknown, no bars exist yet, the quote is ignored, or the quoted symbol has no bars.
        /// </summary>
        public QuoteUpdate ProceedQuote(WrappedQuote e, ManagerPeriodicity Periodicity, int BarInterval)
        {
            QuoteUpdate qu = null;
            if (!SymbolsData.ContainsKey(e.Symbol))
                return qu;

            var symbol = SymbolsData[e.Symbol];
            string strSymbol = e.Symbol.Name.GetChartSymbol();
            bool isMainSymbol = strSymbol == StockChartX1.Symbol;
            // Uses the decimal indexer, which returns the last bar of the first symbol. Quotes
            // arriving before that symbol has any bars are ignored.
            if (RecordsCount == 0)
                return qu;
            var lastStoredDateTime = this[RecordsCount - 1m];

            DateTime dt = e.Timestamp;
            bool newBar;
            // For Range and Tick periodicity a new bar depends on the tick count per symbol, not on time.
            if (Periodicity != ManagerPeriodicity.Range && Periodicity != ManagerPeriodicity.Tick)
            {
                // For time-based periodicities, IsNewBar also returns in dt the time to stamp on
                // the new bar.
                newBar = RealtimeHelper.IsNewBar(lastStoredDateTime.DateTime, e.Timestamp, Periodicity,
                    BarInterval,out dt);
            }
            else
            {
                // For tick and range periodicity the per-symbol counter is incremented before the
                // check and reset to 0 when a new bar starts.
                ++symbol.TicksAfterLastUpdate;
                newBar = RealtimeHelper.IsNewBar(BarInterval, symbol.TicksAfterLastUpdate);
            }

            lock (_rtLocker)
            {
                if (newBar)
                {
                    symbol.TicksAfterLastUpdate = 0;
                    qu = new QuoteUpdate { isNewBar = true, NewBarTime = dt, isMain = isMainSymbol,Symbol = e.Symbol };
                    symbol.LastValue = e.Last;

                    // A new bar is added to every symbol so rows stay aligned. Only the quoted
                    // symbol gets the quote's price, volume and extra fields; the others get empty
                    // values.
                    foreach (var s in SymbolsData)
                    {
                        string symName = s.Key.Name.GetChartSymbol();
                        double open = StockChartXHelper.EmptyValue;
                        double vol = StockChartXHelper.EmptyValue;
                        var addFields = new Dictionary<string, decimal>();
                        bool main = symName == strSymbol;
                        if (main)
                        {
                            open = e.Last;
                            vol = e.Volume;
                            addFields = e.AdditionalFields;
                        }

                        BarData bar = BarFactory.Create(dt, open, vol, addFields);

                        // Each new bar's open is then overwritten by the previous bar's close,
                        // including for the quoted symbol.
                        var barData = s.Value.Data.LastOrDefault();
                        if (barData != null)
                            bar.OpenPrice = barData.ClosePrice;

                        if (main)
                            qu.Bar = bar;
                        // Volume is drawn only when the quoted symbol is also the chart's main
                        // symbol.
                        _chartUiHelper.AddBar(symName, bar,main && isMainSymbol);

                        s.Value.Data.Add(bar);
                    }
                }
                else
                {
                    if (symbol.Data.Count > 0)
                    {
                        // A quote with an unchanged price and no volume is ignored, and
                        // SymbolUpdated is not raised. A trade at the same price still adds its volume.
                        if (Math.Abs(e.Last - symbol.LastValue) < double.Epsilon && e.Volume <= 0)
                            return null;

                        symbol.LastValue = e.Last;

                        // An in-bar update carries the JDate of the current last row so listeners
                        // can find the bar on the chart.
                        qu = new QuoteUpdate { isMain = isMainSymbol, BarJDate = lastStoredDateTime.JDate ,Symbol = e.Symbol};
                        BarData bar = symbol.Data.Last();
                        // UpdateBar changes the last bar in place and reports which fields
                        // changed; only those series are edited on the chart.
                        HashSet<OhlcType> modified = RealtimeHelper.UpdateBar(bar, e.Last, e.Volume,
                            e.AdditionalFields);
                        qu.Bar = bar;
                        if (modified.Contains(OhlcType.Open))
                            _chartUiHelper.EditValue(strSymbol, OhlcType.Open, bar);
                        if (modified.Contains(OhlcType.High))
                            _chartUiHelper.EditValue(strSymbol, OhlcType.High, bar);
                        if (modified.Contains(OhlcType.Low))
                            _chartUiHelper.EditValue(strSymbol, OhlcType.Low, bar);
                        if (modified.Contains(OhlcType.Close))
                            _chartUiHelper.EditValue(strSymbol, OhlcType.Close, bar);
                        if (isMainSymbol && modified.Contains(OhlcType.Volume))
                            _chartUiHelper.EditValue(strSymbol, OhlcType.Volume, bar);
                    }
                }
            }

            try
            {
                // A listener that throws is ignored, and the QuoteUpdate is still returned.
                if (SymbolUpdated != null && qu != null)
                    SymbolUpdated(qu);
            }
            catch (Exception) { }
            return qu;
        }

        /// <summary>
        /// Chooses the Y-scale tick from the main symbol's price range: a range below 1 (for
        /// example 101.4 high, 100.8 low) gives 0.05, and a wider range gives 0.25.
        /// </summary>
        private void UpdateYScale()
        {
            var high = StockChartX1.GetMaxValue(StockChartX1.Symbol + ".high");
            var low = StockChartX1.GetMinValue(StockChartX1.Symbol + ".low");
            StockChartX1.YScaleMinTick = (high - low) < 1 ? 0.05 : 0.25;
        }

        public List<ManagerSymbol> GetSymbols()
        {
            return SymbolsData.Keys.ToList();
        }

        /// <summary>
        /// Removes a non-main symbol. It refuses to run during a load and refuses the first symbol.
        /// Series removal, row pruning and events happen only when recalculateSeriesData is true.
        /// </summary>
        public void RemoveSymbol(ManagerSymbol symbol, bool recalculateSeriesData)
        {
            if (symbol == null || !Contains(symbol))
                return;

            if (LoadingBars)
                throw new ArgumentException("Loading bars, please try later.");

            if (symbol.Equals(this[0].Symbol))
                throw new ArgumentException("You cannot delete main symbol of the chart!");

            try
            {
                LoadingBars = true;

                SymbolsData.Remove(symbol);
                string strSymbol = symbol.Name;
                if (recalculateSeriesData)
                {
                    _chartUiHelper.RemoveSeries(strSymbol, OhlcType.Open);
                    _chartUiHelper.RemoveSeries(strSymbol, OhlcType.High);
                    _chartUiHelper.RemoveSeries(strSymbol, OhlcType.Low);
                    _chartUiHelper.RemoveSeries(strSymbol, OhlcType.Close);

                    var symbols = SymbolsData.Values.ToList();
                    int maxRecords = symbols[0].Data.Count;
                    bool removeRecords = false;
                    // Rows where every remaining symbol has an empty close are deleted from all
                    // lists. i is stepped back so the row that shifts into place is checked too. A
                    // row is kept if any list is too short to reach it.
                    for (int i = 0; i < maxRecords; i++)
                    {
                        int emptyRecordsCount = 0;
                        for (int j = 0; j < SymbolsData.Count; j++)
                        {
                            var symbolBars = symbols[j].Data;
                            if (symbolBars.Count > i && symbolBars[i].ClosePrice == StockChartXHelper.EmptyValue)
                                emptyRecordsCount++;
                        }

                        if (emptyRecordsCount == SymbolsData.Count)
                        {
                            for (int j = 0; j < SymbolsData.Count; j++)
                            {
                                symbols[j].Data.RemoveAt(i);
                            }

                            removeRecords = true;
                            i--;
                            maxRecords--;
                        }
                    }

                    var dates = Dates;
                    var visibleRecords = StockChartX1.VisibleRecordCount;

                    for (int index = 0; index < symbols.Count; index++)
                    {
                        // Series are cleared and redrawn only if at least one row was pruned.
                        if (!removeRecords)
                            break;

                        SymbolData s = symbols[index];
                        string chartSymbol = s.Symbol.Name.GetChartSymbol();

                        ClearOhlc(chartSymbol);
                        if (index == 0)
                        {
                            _chartUiHelper.ClearValues(chartSymbol, OhlcType.Volume);
                            _chartUiHelper.AddBars(chartSymbol, s.Data);
                        }
                        else
                        {
                            AddOhlc(chartSymbol, dates, s.Data);
                        }
                    }

                    UpdateYScale();
                    StockChartX1.UpdateEx();

                    // Reports the new record count against the visible count read before the
                    // redraw.
                    RecordsCountChanged?.Invoke(RecordsCount, visibleRecords);
                    SymbolChanged?.Invoke(symbol, ActionType.Delete);
                }
            }
            finally
            {
                LoadingBars = false;
                // As in InsertSymbolData, a chunk queued during the removal is replayed here.
                if (barsQueue.Count > 0)
                {
                    Tuple<ManagerSymbol, List<BarData>> queueItem = barsQueue.Dequeue();
                    InsertSymbolData(queueItem.Item1, queueItem.Item2);
                }
            }
        }

        private void ClearOhlc(string symbol)
        {
            _chartUiHelper.ClearValues(symbol, OhlcType.Open);
            _chartUiHelper.ClearValues(symbol, OhlcType.High);
            _chartUiHelper.ClearValues(symbol, OhlcType.Low);
            _chartUiHelper.ClearValues(symbol, OhlcType.Close);
        }

        /// <summary>
        /// Splits bars into four price arrays and writes them against the same dates. The caller
        /// must supply as many dates as bars.
        /// </summary>
        private void AddOhlc(string symbol, IEnumerable<DateTime> dates, IList<BarData> bars)
        {
            var c = bars.Count;
            double[] open = new double[c];
            double[] high = new double[c];
            double[] low = new double[c];
            double[] close = new double[c];
            for (int i = 0; i < c; i++)
            {
                open[i] = bars[i].OpenPrice;
                high[i] = bars[i].HighPrice;
                low[i] = bars[i].LowPrice;
                close[i] = bars[i].ClosePrice;
            }

            _chartUiHelper.AddRange(symbol.GetSeriesName(OhlcType.Open), dates, open);
            _chartUiHelper.AddRange(symbol.GetSeriesName(OhlcType.High), dates, high);
            _chartUiHelper.AddRange(symbol.GetSeriesName(OhlcType.Low), dates, low);
            _chartUiHelper.AddRange(symbol.GetSeriesName(OhlcType.Close), dates, close);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose call clears the symbol data and drops the chart reference. The
        /// finalizer path just sets the disposed flag.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                SymbolsData.Clear();
                StockChartX1 = null;
            }

            disposed = true;
        }

        ~ChartSymbolsManager()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Pairs a row's trade date with its JDate value, as returned by the decimal indexer.
    /// </summary>
    public class DatesCombo
    {
        public DateTime DateTime;
        public double JDate;

        public DatesCombo(DateTime dateTime, double jDate)
        {
            DateTime = dateTime;
            JDate = jDate;
        }
    }

    /// <summary>
    /// Holds one symbol's state. Data holds the bars already merged and drawn. Cache holds older
    /// history that is waiting to be merged at the front of Data.
    /// </summary>
    public class SymbolData
    {
        /// <summary>
        /// Set once the initial chunk has been merged and drawn. AllSymbolsInited checks it
        /// together with InitDataDownloadFailed.
        /// </summary>
        public bool Inited = false;
        public bool InitDataDownloaded = false;
        public bool InitDataDownloadFailed = false;
        public ManagerSymbol Symbol;
        /// <summary>
        /// Counts quotes since the last new bar, and is used only for tick and range periodicity.
        /// </summary>
        public int TicksAfterLastUpdate = 0;
        /// <summary>
        /// Last traded price seen, used by ProceedQuote to ignore repeated quotes at the same price
        /// that carry no volume.
        /// </summary>
        public double LastValue = 0;

        public string Name
        {
            get { return Symbol.Name; }
        }

        public SymbolData(ManagerSymbol symbol)
        {
            Symbol = symbol;
        }

        public List<BarData> Data = new List<BarData>();
        public List<BarData> Cache = new List<BarData>();
    }


    /// <summary>
    /// Result of one ProceedQuote call. NewBarTime is set only when a new bar starts, and BarJDate
    /// only when an existing bar is updated.
    /// </summary>
    public class QuoteUpdate
    {
        public bool isNewBar = false;
        public DateTime NewBarTime;
        public double BarJDate;
        public bool isMain = false;
        public BarData Bar = null;
        public ManagerSymbol Symbol;
    }
}
