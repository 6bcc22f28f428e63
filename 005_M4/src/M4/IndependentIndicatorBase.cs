/*
 * Manages a chart indicator that draws its own series from symbols other than the chart's.
 * SetSymbols subscribes symbols through the data manager and calls UpdateDates, which loads
 * history into SymbolsData and triggers a full Redraw. Live quotes arrive in OnNewQuote, which
 * folds them into each symbol's last bar and requests an UpdateLast redraw. Redraw asks the
 * subclass's Calculate for values and writes them to the chart series named Name, adding,
 * clearing, appending or editing points according to the update type. ChartManager must be set
 * before symbols, dates or quotes are processed, because feed name, dates and periodicity are read
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Chart;
using M4.ChartTools.CustomIndicatorMenu;
using Telerik.WinControls;

namespace M4
{
    [Serializable]
    public class IndependentIndicatorBase : IDisposable
    {
        /// <summary>
        /// Selects how much work Calculate and Redraw do: rewrite the last point, append one point,
        /// or rebuild the whole series.
        /// </summary>
        protected enum IndependentIndicatorUpdateType
        {
            UpdateLast,
            AddNew,
            FullUpdate
        }

        public string Name { get; protected set; }


        [NonSerialized]
        private IDataManager _dataManager;

        /// <summary>
        /// Replacing the manager moves the quote handler to the new one. If an old manager existed,
        /// each tracked symbol is removed from SymbolsData and unsubscribed from it, then
        /// subscribed on the new one; with no old manager the symbols are only subscribed.
        /// </summary>
        public IDataManager DataManager
        {
            get => _dataManager;
            set
            {
                IDataManager dataManager = null;

                if (_dataManager != null)
                {
                    this._dataManager.NewQuote -= OnNewQuote;
                    dataManager = _dataManager;
                }

                _dataManager = value;

                // Iterates a copy of the keys because entries may be removed inside the loop; both
                // branches read ChartManager.FeedName, so ChartManager must be set whenever
                // symbols are present.
                foreach (ManagerSymbol symbol in SymbolsData.Keys.ToList())
                {
                    if (dataManager != null)
                    {
                        SymbolsData.Remove(symbol);
                        dataManager.UnSubscribe(ChartManager.FeedName, symbol);
                    }

                    _dataManager?.Subscribe(ChartManager.FeedName, symbol);
                }

                if (_dataManager != null)
                    _dataManager.NewQuote += OnNewQuote;
            }
        }

        [NonSerialized]
        public ChartManager ChartManager;

        /// <summary>
        /// Per-symbol bars, filled by UpdateDates and extended by OnNewQuote; its keys are the
        /// symbols this indicator keeps subscribed.
        /// </summary>
        [NonSerialized]
        public Dictionary<ManagerSymbol, List<BarData>> SymbolsData = new Dictionary<ManagerSymbol, List<BarData>>();
        /// <summary>
        /// Per-symbol tick count passed by ref to RealtimeHelper.ProceedTick on each quote; reset
        /// to zero when a symbol is added or its history is reloaded under tick periodicity.
        /// </summary>
        [NonSerialized]
        private Dictionary<ManagerSymbol, int> _ticksAfterLastUpdate = new Dictionary<ManagerSymbol, int>();

        /// <summary>
        /// Read through ChartManager on every access, so these members throw if ChartManager is
        /// null.
        /// </summary>
        protected List<DateTime> _dates => ChartManager.SymbolsManager.Dates;


        protected ChartSelection _chartSelection => ChartManager.ChartSelection;

        protected IChartUiHelper _chartUiHelper => ChartManager.ChartHelper;


        public IndependentIndicatorBase()
        {
        }

        /// <summary>
        /// The field initializer has already created an empty SymbolsData, so the setter here
        /// subscribes nothing and only attaches the quote handler.
        /// </summary>
        public IndependentIndicatorBase(IDataManager dataManager)
        {
            DataManager = dataManager;
        }

        /// <summary>
        /// The base result is an empty list, which Redraw treats as a failed calculation.
        /// </summary>
        protected virtual List<double> Calculate(IndependentIndicatorUpdateType updateType)
        {
            return new List<double>();
        }

        public void Redraw()
        {
            Redraw(IndependentIndicatorUpdateType.FullUpdate);
        }

        /// <summary>
        /// Name is assigned on first draw: "Correlation" if no series uses it, otherwise
        /// "Correlation0", "Correlation1" and so on until an unused name is found.
        /// </summary>
        protected virtual void Redraw(IndependentIndicatorUpdateType updateType)
        {
            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = "Correlation";
                var i = 0;

                var series = _chartUiHelper.GetSeries();
                while (series.Contains(Name))
                {
                    Name = "Correlation" + i;
                    i++;
                }
            }

            var calculatedValues = Calculate(updateType);

            // Empty or all-zero results abort the draw with a message instead of plotting a flat
            // line.
            if (calculatedValues.Count == 0 || calculatedValues.All(x => x == 0))
            {
                RadMessageBox.Show("Can not insert Correlation indicator, calculation error.");

                return;
            }

            // seriesExist is true when Name is not yet plotted; the full update then adds the
            // series, otherwise it clears the plotted values before refilling them.
            bool seriesExist = !_chartUiHelper.IsSeriesPloted(Name);

            var dates = _dates;

            switch (updateType)
            {
                case IndependentIndicatorUpdateType.FullUpdate:
                    {
                        // Values are paired with dates by position, so a length mismatch stops the
                        // draw.
                        if (calculatedValues.Count != dates.Count)
                        {
                            RadMessageBox.Show("Calculation error, symbols have not equal bars count!", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                            return;
                        }

                        if (seriesExist)
                        {
                            _chartUiHelper.AddLineSeries(Name);
                        }
                        else
                        {
                            _chartUiHelper.ClearValues(Name);
                        }

                        _chartUiHelper.AddRange(Name, dates, calculatedValues.ToArray());

                        UpdateStyle();
    
                        break;
                    }
                case IndependentIndicatorUpdateType.UpdateLast:
                case IndependentIndicatorUpdateType.AddNew:
                    {
                        // Incremental updates only touch a series already on the chart, and always
                        // at the last chart date.
                        if (seriesExist || dates.Count == 0 || calculatedValues.Count == 0)
                            return;

                        var lastValue = calculatedValues.Last();


                        if (updateType == IndependentIndicatorUpdateType.AddNew)
                            _chartUiHelper.AddValue(Name, dates.Last(), lastValue);
                        else
                            _chartUiHelper.EditValue(Name, dates.Last(), lastValue);

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(updateType), updateType, null);
            }
        }

        public virtual void UpdateStyle()
        {

        }

        public virtual void UpdateParams()
        {

        }

        /// <summary>
        /// A single date skips history loading and only appends a point. For more dates, a symbol
        /// is reloaded only if its bars do not span from the earliest to the latest new date, and
        /// the fetched history is trimmed to that span. Callers cannot await this method, so the
        /// redraw may run after SetSymbols has returned.
        /// </summary>
        public virtual async void UpdateDates(List<DateTime> newDates)
        {
            if (newDates.Count == 0)
                return;

            if (newDates.Count > 1)
            {
                var minDate = newDates.Min();
                var maxDate = newDates.Max();

                foreach (var symbol in SymbolsData.Keys.ToList())
                {
                    if (SymbolsData[symbol].Count != 0 &&
                        SymbolsData[symbol].Max(x => x.TradeDate) >= maxDate &&
                        SymbolsData[symbol].Min(x => x.TradeDate) <= minDate)
                    {
                        continue;
                    }

                    var result = await DataManager.GetHistory(ChartManager.FeedName, symbol, _chartSelection.Periodicity, _chartSelection.BarInterval, ChartManager.SymbolsManager.RecordsCount);

                    SymbolsData[symbol] = result.Data.Where(x => x.TradeDate >= minDate && x.TradeDate <= maxDate).ToList();

                    if (_chartSelection.Periodicity == ManagerPeriodicity.Tick)
                        _ticksAfterLastUpdate[symbol] = 0;
                }
            }


            Redraw(newDates.Count > 1 ? IndependentIndicatorUpdateType.FullUpdate : IndependentIndicatorUpdateType.AddNew);
        }

        /// <summary>
        /// Makes SymbolsData match the given list: new symbols get an empty bar list and a
        /// subscription, unlisted symbols are removed and unsubscribed, then UpdateDates loads
        /// history and redraws. Nothing happens while DataManager is null.
        /// </summary>
        protected void SetSymbols(List<ManagerSymbol> symbols)
        {
            if (DataManager == null)
                return;

            foreach (ManagerSymbol symbol in symbols)
            {
                if (!SymbolsData.ContainsKey(symbol))
                {
                    SymbolsData.Add(symbol, new List<BarData>());

                    if (_chartSelection.Periodicity == ManagerPeriodicity.Tick)
                        _ticksAfterLastUpdate[symbol] = 0;

                    DataManager.Subscribe(ChartManager.FeedName, symbol);
                }
            }

            foreach (ManagerSymbol symbol in SymbolsData.Keys.ToList())
            {
                if (!symbols.Contains(symbol))
                {
                    SymbolsData.Remove(symbol);
                    DataManager.UnSubscribe(ChartManager.FeedName, symbol);
                }
            }

            UpdateDates(_dates);
        }

        /// <summary>
        /// Ignores quotes from other feeds, zero last prices, untracked symbols and symbols without
        /// loaded history. The quote is merged into the symbol's last bar, or appended as a new bar
        /// when RealtimeHelper reports one; the chart is redrawn with UpdateLast only if the quote
        /// time is not after the last chart date.
        /// </summary>
        protected void OnNewQuote(string feedKey, WrappedQuote e)
        {
            if (ChartManager == null ||
                feedKey != ChartManager.FeedName ||
                e.Last == 0 ||
                !SymbolsData.TryGetValue(e.Symbol, out var bars) ||
                bars.Count == 0)
            {
                return;
            }

            try
            {
                var index = bars.Count - 1;
                var bar = bars[index];

                QuoteUpdate update;

                if (_chartSelection.Periodicity == ManagerPeriodicity.Tick)
                {
                    _ticksAfterLastUpdate.TryGetValue(e.Symbol, out var ticks);

                    update = RealtimeHelper.ProceedTick(e, bar, _chartSelection.BarInterval, ref ticks);

                    _ticksAfterLastUpdate[e.Symbol] = ticks;
                }
                else
                {
                    update = RealtimeHelper.ProceedBar(e, bar, _chartSelection.Periodicity, _chartSelection.BarInterval);
                }

                if (update.isNewBar)
                {
                    bars.Add(update.Bar);
                }
                else
                {
                    bars[index] = update.Bar;
                }

                var dates = _dates.ToList();

                if (dates.Count > 0)
                {
                    var lastBarDate = dates[dates.Count - 1];

                    if (e.Timestamp <= lastBarDate)
                        Redraw(IndependentIndicatorUpdateType.UpdateLast);
                }
            }
            catch (Exception ex)
            {
                // Any failure while merging the quote or redrawing is written to the main form's
                // output instead of escaping the event handler.
                frmMain.GInstance.WriteOutput(ex);
            }
        }

        public virtual IndependentIndicatorBase Clone()
        {
            return new IndependentIndicatorBase();
        }




        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// Order matters: setting DataManager to null runs the setter, which removes and
        /// unsubscribes every symbol using ChartManager.FeedName, so ChartManager is cleared only
        /// afterwards. The finalizer path only marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (this.DataManager != null)
                {
                    this.DataManager.NewQuote -= OnNewQuote;
                }

                this.DataManager = null;
                this.ChartManager = null;
                this._ticksAfterLastUpdate.Clear();
            }

            disposed = true;
        }

        ~IndependentIndicatorBase()
        {
            this.Dispose(false);
        }
    }
}
