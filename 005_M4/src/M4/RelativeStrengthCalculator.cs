/*
 * Builds relative-strength series for pairs of symbols in a stored portfolio selection, caches
 * them as protobuf `.dat` files and writes the updated selection back through the shared
 * `RelativeStrengthManager`. `AddUpdateCache` sets the selection's end date to now, calls
 * `CalculateRelativeStrength` in a save mode, maps each pair to a file id and saves.
 * `CalculateRelativeStrength` picks one of two strategies. `ApplyStudyOnRatio` combines the two
 * symbols' prices first and then runs the TradeScript formula on each pair. `BuildRatioOfStudies`
 * runs the formula on each symbol and then combines the per-symbol results into pairs. Both
 * strategies load cached data, fetch history over a widening time range for up to nine passes,
 * align dates, and report through the shared progress bar and `HistoryError`.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using CommonObjects;
using CutomUI;
using M4.Chart.ChartTools.TSIndicators.Custom;
using Modulus.TradeScript;
using Telerik.WinControls;

namespace M4
{
    /// <summary>
    /// Holds one `ScriptManager` and the caller's progress bar and data manager, so a calculation
    /// run on one instance drives that single progress bar from start to end.
    /// </summary>
    public class RelativeStrengthCalculator
    {
        /// <summary>
        /// Text of the last history or date-alignment failure, set inside the retry loops and read
        /// by `AddUpdateCache` for its timeout message; nothing here resets it, so it keeps its
        /// value across calls.
        /// </summary>
        public string HistoryError { get; private set; }

        /// <summary>
        /// Shared registry of portfolio wrappers keyed by name; `AddUpdateCache` reads a selection
        /// from it and writes the re-encrypted selection back into it.
        /// </summary>
        private readonly RelativeStrengthManager _rsManager = RelativeStrengthManager.Instance;
        /// <summary>
        /// Progress reporting: each calculation sets a step count first and then advances with
        /// `GoToNextStep` as symbols, attempts and pairs complete.
        /// </summary>
        private readonly ctlProgressBar _progressBar;
        private readonly IDataManager _dataManager;
        /// <summary>
        /// Evaluates the formula text over a list of bars and returns its close, result, reverse
        /// and date series.
        /// </summary>
        private ScriptManager _scriptManager;

        public RelativeStrengthCalculator(ctlProgressBar progressBar, IDataManager dataManager)
        {
            _scriptManager = new ScriptManager();
            _progressBar = progressBar;
            _dataManager = dataManager;
        }

        /// <summary>
        /// Returns a tuple of (error text, data): the error is empty and the data non-null only
        /// after a successful recalculation and save, and an unknown name returns ("", null).
        /// Passing `UpdateGrid` switches to `SaveAndGrid` mode and brackets the work with
        /// `AddRemoveRsPortfolio(name, false)` and, in the finally block, `(name, true)`, so the
        /// second call still runs when an exception escapes.
        /// </summary>
        public async Task<Tuple<string, List<RelativeStrengthChartData>>> AddUpdateCache(string name, TimeFrame tf, Action<string, RelativeStrengthChartData> UpdateGrid = null)
        {
            List<RelativeStrengthChartData> resultData = null;
            string error = "";
            var mode = RelativeStrengthMode.Save;
            try
            {
                if (UpdateGrid != null)
                {
                    mode = RelativeStrengthMode.SaveAndGrid;
                    _rsManager.AddRemoveRsPortfolio(name, false);
                }
                // Only names already present in `ComponentsByName` are recalculated; any other
                // name falls through to the empty-error, null-data result.
                if (_rsManager.ComponentsByName.ContainsKey(name))
                {
                    var portfolioItem = _rsManager.ComponentsByName[name];
                    if (portfolioItem != null)
                    {
                        var selection = StoreSecurity.GetWrappedObject<RelativeStrengthSelection>(portfolioItem);
                        List<RelativeStrengthChartData> result = null;
                        if (selection != null)
                        {
                            // Setting `EndDate` to now makes `needHistory` true whenever
                            // `LastCalculatedDate` is earlier. With `maxBars` 0 and `start` at the
                            // Unix start, history is requested by date range and not by bar count.
                            selection.EndDate = DateTime.Now;
                            result = await CalculateRelativeStrength(selection, tf, 0, null, null, DateTimeExt.UnixStart, mode, false, UpdateGrid);
                            // The calculators return an empty list when history could not be
                            // fetched on the final attempt, so an empty result is reported as a
                            // timeout with the stored history message appended.
                            if (result.Count == 0)
                                error = "Getting history error: " + HistoryError + " - timed out.";

                            // A pair with no values means the formula produced nothing for it.
                            // This check cannot overwrite the timeout message, because `Any` is
                            // false on an empty list.
                            if (result.Any(d => d.Values.Count == 0))
                                error = "Wrong formula or not enough data for calculation.";
                        }
                        else
                            error = "Get Portfolio item error.";

                        // Nothing is saved or registered when either error was set; the tuple then
                        // carries the error and null data.
                        if (String.IsNullOrWhiteSpace(error)
                            && result != null)
                        {
                            resultData = result;
                            var dirPath = PathConstants.RS_PortfolioSelectionsPath;
                            // The save block runs only when `CreateDirectoryIfNotExist` returns
                            // false.
                            if (!Utils.CreateDirectoryIfNotExist(dirPath))
                            {
                                // `GetFiles` returns paths prefixed with `dirPath`, so they
                                // compare directly with the `Path.Combine(dirPath, …)` candidates
                                // built below.
                                var fileNames = Directory.GetFiles(dirPath, "*.dat").ToList();
                                foreach (var chartData in result)
                                {
                                    // Every returned series needs a file id under its time frame
                                    // and symbol combo before saving. Combos already mapped keep
                                    // their id, so their file is overwritten in place.
                                    if (!selection.DataFilesByTimeFrame.ContainsKey(chartData.TimeFrame))
                                        selection.DataFilesByTimeFrame.Add(chartData.TimeFrame, new Dictionary<string, string>());
                                    if (!selection.DataFilesByTimeFrame[chartData.TimeFrame].ContainsKey(chartData.SymbolCombo))
                                    {
                                        // The first GUID is always replaced inside the loop. The
                                        // loop keeps drawing GUIDs until the candidate file name
                                        // is not among the existing `.dat` files, or until the
                                        // registry is empty.
                                        string id_key = Guid.NewGuid().ToString();

                                        var isUnique = true;
                                        while (isUnique)
                                        {
                                            id_key = Guid.NewGuid().ToString();
                                            var uniqueDataFileName = id_key + ".dat";
                                            var uniqueFilePath = Path.Combine(dirPath, uniqueDataFileName);

                                            if (_rsManager.ComponentsByName.Count == 0 || !fileNames.Contains(uniqueFilePath))
                                                isUnique = false;
                                        }

                                        // The id is stored without the `.dat` extension; the save
                                        // and load methods append it.
                                        selection.DataFilesByTimeFrame[chartData.TimeFrame].Add(chartData.SymbolCombo, id_key);
                                    }
                                }

                                // Must run after the mapping loop, because `SaveRS_PortfoliosData`
                                // indexes `DataFilesByTimeFrame` directly and an unmapped combo
                                // would throw `KeyNotFoundException`.
                                SaveRS_PortfoliosData(selection, result);

                                // Recording the end date as last calculated makes the next call
                                // with the same `EndDate` see `needHistory` false and serve the
                                // cache.
                                selection.LastCalculatedDate = selection.EndDate;

                                // Rewraps the updated selection, protobuf-serializes it and
                                // encrypts it with the previous wrapper's serialized data as the
                                // second argument. It then replaces the registry entry, persists
                                // all portfolios and raises an Edit notification for this name.
                                var wrap = new ItemWrapper();
                                wrap.DeserializedData = selection;
                                wrap.Name = selection.Name;
                                wrap.Type = StoreItemType.PortfolioSystem;
                                var rs_bytes = selection.ProtoSerialize();
                                wrap.SerializedData = StoreSecurity.EncryptStoreData(rs_bytes, portfolioItem.SerializedData);

                                _rsManager.ComponentsByName.AddOrUpdate(selection.Name, wrap, (key, oldValue) => wrap);
                                _rsManager.SavePortfolios();
                                _rsManager.CallSelectionsUpdated(name, Operations.Edit, null);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (UpdateGrid != null)
                {
                    _rsManager.AddRemoveRsPortfolio(name, true);
                }
            }
            return new Tuple<string, List<RelativeStrengthChartData>>(error, resultData);
        }

        /// <summary>
        /// Writes one file per series, named by the id mapped for its time frame and symbol combo.
        /// `FileMode.Create` truncates an existing file and `FileShare.None` blocks other readers
        /// during the write.
        /// </summary>
        private void SaveRS_PortfoliosData(RelativeStrengthSelection selection, List<RelativeStrengthChartData> data)
        {
            var dirPath = PathConstants.RS_PortfolioSelectionsPath;
            Utils.CreateDirectoryIfNotExist(dirPath);
            foreach (var chartData in data)
            {
                var filePath = Path.Combine(dirPath, selection.DataFilesByTimeFrame[chartData.TimeFrame][chartData.SymbolCombo] + ".dat");

                using (var file = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    ProtoBuf.Serializer.Serialize(file, chartData);
                }
            }
        }


        /// <summary>
        /// Calculate portfolio relative strngth.
        /// </summary>
        /// <param name="selection">selection</param>
        /// <param name="maxBars">max total bars in all timeframe for load additional</param>
        /// <param name="slaveSymbols">slave symbols list</param>
        public Task<List<RelativeStrengthChartData>> CalculateRelativeStrength(RelativeStrengthSelection selection,
            TimeFrame tf, int maxBars = 0, ManagerSymbol masterSymbol = null, List<ManagerSymbol> slaveSymbols = null,
            DateTime? start = null, RelativeStrengthMode mode = RelativeStrengthMode.Chart, bool calculateAll = false, Action<string, RelativeStrengthChartData> UpdateGrid = null)
        {
            // The selection flag chooses the order of operations: combine prices and then run the
            // study, or run the study per symbol and then combine the study outputs.
            if (selection.ApplyStudyOnRatio)
                return ApplyStudyOnRatio(selection, tf, maxBars, masterSymbol, slaveSymbols, start, mode, calculateAll, UpdateGrid);

            return BuildRatioOfStudies(selection, tf, maxBars, masterSymbol, slaveSymbols, start, mode, calculateAll, UpdateGrid);
        }

        /// <summary>
        /// Pair-first strategy. A positive `maxBars` requests history by bar count and doubles on
        /// each retry, while 0 requests by date range. A master symbol narrows the symbol set, and
        /// `calculateAll` yields every ordered pair except self-pairs. Mode decides whether cached
        /// data is returned directly, merged or sent to the grid.
        /// </summary>
        private async Task<List<RelativeStrengthChartData>> ApplyStudyOnRatio(RelativeStrengthSelection selection,
            TimeFrame tf, int maxBars = 0, ManagerSymbol masterSymbol = null, List<ManagerSymbol> slaveSymbols = null,
            DateTime? start = null, RelativeStrengthMode mode = RelativeStrengthMode.Chart, bool calculateAll = false, Action<string, RelativeStrengthChartData> UpdateGrid = null)
        {
            var result = new List<RelativeStrengthChartData>();
            // A null selection shows an error box and returns an empty list.
            if (selection == null)
            {
                RadMessageBox.Show("Selection validation unknown error", "Error:", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return result;
            }

            //prepare formula
            var formulaItem = selection.Formula;
            // The formula is unwrapped from its store item; when that yields null the user is told
            // and an empty list is returned.
            var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
            if (formula == null)
            {
                RadMessageBox.Show(string.Format("Failed to load {0}", selection.Formula), "Error:", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return result;
            }
            var formulaText = await formula.GetFormula();
            // `scriptMaxBars` is used below as the number of bars each symbol must have, as the
            // warm-up length by which the start date is moved back, and as the count of bars
            // always passed to the script.
            var scriptMaxBars = Script.GetMaxBars(formulaText);
            // A positive bar limit is raised to at least the script's need; for example, 100 with
            // a script needing 200 becomes 200. A limit of 0 stays 0 and selects date-range
            // requests.
            if (maxBars > 0)
                maxBars = Math.Max(maxBars, scriptMaxBars);

            var startTime = selection.EndDate;
            if (start != null)
                startTime = start.Value;

            var sources = new List<RelativeStrengthSource>();
            // Without a master the selection's symbols are used. With one, the list becomes the
            // master followed by each distinct slave in order; for example, master A with slaves
            // B, A, C gives A, B, C.
            var symbols = new List<ManagerSymbol>(selection.Symbols);
            if (masterSymbol != null)
            {
                symbols.Clear();
                symbols.Add(masterSymbol);
                if (slaveSymbols != null)
                {
                    foreach (var slaveSymbol in slaveSymbols)
                    {
                        if (!symbols.Contains(slaveSymbol))
                            symbols.Add(slaveSymbol);
                    }
                }
            }
            // One price source per symbol, keyed by symbol name; the history loop fills their
            // values.
            sources.AddRange(symbols.Select(symbol => new RelativeStrengthSource { Key = symbol.Name }));

            //check portfolio file exists
            var needHistory = selection.EndDate > selection.LastCalculatedDate;
            // The cache is looked up with pairs from the selection's full symbol list, not the
            // narrowed list. The load returns null when nothing is stored and otherwise includes
            // reversed copies of each stored pair.
            var relativeSymbols = GetSymbolsPairs(selection.Symbols);
            var existingSelectionData = LoadRS_PortfoliosData(selection, relativeSymbols, tf);

            // `steps` is the triangular number n(n+1)/2, which equals the number of unordered
            // pairs including self-pairs that the pair loop produces when all sources are top
            // sources. For 4 symbols that is 10, and the total becomes 4×10+10 = 50 steps.
            var steps = 0;
            for (int i = symbols.Count; i > 0; i--)
                steps += i;
            try
            {
                if (needHistory)
                {
                    _progressBar.SetStepsCount((symbols.Count * 10) + steps);
                }
                else
                {
                    // With nothing new to fetch, only two steps are reported. In `Grid` mode with
                    // a callback and a cache, the cached series are trimmed in place to `EndDate`,
                    // each is sent to the grid and the cache is returned without running the
                    // formula.
                    _progressBar.SetStepsCount(2);
                    if (mode == RelativeStrengthMode.Grid && UpdateGrid != null && existingSelectionData != null)
                    {
                        foreach (var chartData in existingSelectionData)
                        {
                            chartData.Values.RemoveAll(v => v.Date > selection.EndDate);
                            UpdateGrid(chartData.SymbolCombo, chartData);
                        }
                        return existingSelectionData;
                    }
                }
                Application.DoEvents(); //this command fix problem with all controls display as white square in release

                // In `Save` mode, unchanged cached data is returned as is; `AddUpdateCache` then
                // re-saves it.
                if (mode == RelativeStrengthMode.Save && existingSelectionData != null && !needHistory)
                    return existingSelectionData;

                if (needHistory)
                {
                    // With a cache, only bars after the last calculation are needed, so the start
                    // moves to `LastCalculatedDate` and any `start` argument is ignored. Without a
                    // cache, the `start` argument is reapplied.
                    if (existingSelectionData != null)
                        startTime =
                            selection.LastCalculatedDate; //use existing chart data, move start date to last saved data

                    if (start != null && existingSelectionData == null)
                        startTime = start.Value; //set start date from parameters

                    var endDate = selection.EndDate;
                    // The loop runs for i = 1 to 9, so there are at most nine passes; the messages
                    // print i+1, which reads as 2/10 through 10/10.
                    var attempts = 10;
                    // Moves the start back by the script's warm-up length so the formula has
                    // enough earlier bars at the first new date.
                    AdjustStartTimeToScript(tf, ref startTime, scriptMaxBars);

                    for (int i = 1; i < attempts; i++)
                    {
                        var symbolsBars = new Dictionary<ManagerSymbol, List<BarData>>();

                        // Each symbol is fetched either by bar count or by date range, with the
                        // end clamped to now. Bars are sorted ascending by `TradeDate`, which the
                        // date alignment and `FillGaps` rely on.
                        foreach (var symbol in symbols)
                        {
                            _progressBar.SetText("Getting history for symbol: " + symbol);
                            HistoryRequestAnswer answer;
                            if (maxBars > 0)
                                answer = await _dataManager.GetHistory(selection.FeedKey, symbol,
                                    tf.Periodicity, tf.Interval,
                                    maxBars);
                            else
                            {
                                if (endDate > DateTime.Now)
                                    endDate = DateTime.Now;
                                answer = await _dataManager.GetHistory(selection.FeedKey, symbol,
                                    tf.Periodicity, tf.Interval,
                                    startTime, endDate, 40);
                            }

                            symbolsBars.Add(symbol, answer.Data.OrderBy(b => b.TradeDate).ToList());
                            if (_progressBar != null)
                                _progressBar.GoToNextStep();

                            // A symbol with too few bars ends this pass early, except on the final
                            // pass when `FillGaps` is set, where short data is accepted. On the
                            // final pass without `FillGaps`, the method returns the empty result;
                            // on earlier passes it breaks out to widen the range.
                            if (symbolsBars.Last().Value.Count < scriptMaxBars)
                            {
                                if (i >= attempts - 1 && selection.FillGaps)
                                    continue;

                                if (_progressBar == null)
                                    break;

                                HistoryError = string.Format("Failed to get history for symbol: {0} - attempt {1}/10",
                                    symbol,
                                    i + 1);
                                _progressBar.SetText(HistoryError);
                                // Advances the progress bar by the number of symbols not fetched
                                // in this pass, so the per-pass step budget is consumed.
                                for (int j = 0; j < symbols.Count - symbolsBars.Count; j++)
                                    _progressBar.GoToNextStep();
                                if (i >= attempts - 1)
                                    return result;

                                break;
                            }
                        }

                        // Alignment runs only when every symbol reached the bar count, or on the
                        // final pass when `FillGaps` allows short data. Otherwise the range is
                        // widened and the next pass refetches all symbols.
                        if (symbolsBars.Values.All(b => b.Count >= scriptMaxBars)
                            || (selection.FillGaps && i >= (attempts - 1)))
                        {
                            // When neither FillGaps nor SeekCommonDates is set, this flag is set
                            // from the count of all dates.
                            var haveEnouth = false;

                            // Three date strategies. The default keeps the union of all dates.
                            // `FillGaps` keeps the union and first inserts copied bars inside each
                            // pair's overlap. `SeekCommonDates` keeps only the set returned by
                            // `GetCommonDates`. When both flags are set, the `FillGaps` branch
                            // wins.
                            var commonDates = new HashSet<DateTime>();
                            if (!selection.FillGaps && !selection.SeekCommonDates)
                            {
                                _progressBar.SetText("Get all dates.");
                                commonDates.UnionWith(symbolsBars.Values.SelectMany(x => x).Select(b => b.TradeDate));
                                haveEnouth = commonDates.Count >= scriptMaxBars;
                            }
                            else if (selection.FillGaps)
                            {
                                _progressBar.SetText("Filling gaps.");
                                commonDates.UnionWith(
                                    symbolsBars.Values.SelectMany(x => x.Select(b => b.TradeDate)).ToList());
                                haveEnouth = FillGaps(symbols, symbolsBars, scriptMaxBars);
                            }
                            else if (selection.SeekCommonDates)
                            {
                                _progressBar.SetText("Seeking Common Dates.");
                                commonDates = GetCommonDates(symbolsBars);
                                haveEnouth = commonDates.Count >= scriptMaxBars;
                            }

                            // For each symbol, every bar whose date is in the kept set becomes a
                            // price from `PriceField.Calculate`. Under `FillGaps` alone, kept
                            // dates this symbol still lacks get null prices, so each source covers
                            // the same dates; for example, a date only one symbol has outside the
                            // overlap window.
                            if (haveEnouth)
                            {
                                _progressBar.SetText("Preparing Values.");
                                //remove all bars with are not in common dates
                                foreach (var barData in symbolsBars)
                                {
                                    var source = sources.FirstOrDefault(s => s.Key.Equals(barData.Key.Name));
                                    if (source != null)
                                    {
                                        var notInCommonDates = new HashSet<DateTime>();
                                        if (selection.FillGaps)
                                            notInCommonDates = new HashSet<DateTime>(commonDates);
                                        foreach (var bar in barData.Value)
                                        {
                                            if (commonDates.Contains(bar.TradeDate))
                                            {
                                                if (selection.FillGaps)
                                                    notInCommonDates.Remove(bar.TradeDate);

                                                source.Values.Add(new RelativeStrengthPrice
                                                {
                                                    Date = bar.TradeDate,
                                                    Value = selection.PriceField.Calculate(bar)
                                                });
                                            }
                                        }

                                        if (!selection.SeekCommonDates && selection.FillGaps)
                                        {
                                            foreach (var dt in notInCommonDates)
                                            {
                                                source.Values.Add(new RelativeStrengthPrice
                                                {
                                                    Date = dt,
                                                    Value = null
                                                });
                                            }
                                        }
                                        // Sorting matters because the pair loop matches two
                                        // sources by list position and not by date.
                                        source.Values = source.Values.OrderBy(v => v.Date).ToList();
                                    }
                                }
                                // Drops the date set and forces a collection before the pair
                                // phase; the per-symbol bar lists can be large.
                                commonDates = null;
                                GC.Collect();

                                // Consumes the step budget of the unused passes: (10 − i) × symbol
                                // count. For example, success on pass 1 with 3 symbols advances 27
                                // steps.
                                if (_progressBar != null)
                                {
                                    for (int h = i; h < 10; h++)
                                        for (int j = 0; j < symbols.Count; j++)
                                            _progressBar.GoToNextStep();
                                }
                                // Success leaves the retry loop with the sources filled.
                                break;
                            }
                            else
                            {
                                // Too few dates after alignment: the message is shown, the loop
                                // waits three seconds and then retries with a wider range. If
                                // every pass ends here, the sources stay empty and the pair phase
                                // produces empty series.
                                HistoryError = "Not enough common dates for symbols.";
                                _progressBar.SetText(HistoryError);
                                await Task.Delay(3000);
                            }
                        }

                        // Widens the range by an amount that grows with the attempt number; a
                        // positive bar limit doubles instead, for example 200, 400, 800.
                        AdjustTimeRange(tf, ref startTime, ref endDate, i);
                        if (maxBars > 0)
                            maxBars *= 2;
                    }
                }

                var relativeStrengthData = new List<RelativeStrengthSource>();

                // All sources pair with each other unless a master is given without
                // `calculateAll`; then only the master is on the left. When slaves are given, the
                // master is also removed from the right-hand side, so no master-with-itself pair
                // is made.
                var topSources = new List<RelativeStrengthSource>(sources);
                if (!calculateAll && masterSymbol != null)
                {
                    topSources.Clear();
                    var masterSource = sources.FirstOrDefault(s => s.Key == masterSymbol.Name);
                    if (masterSource != null)
                        topSources.Add(masterSource);

                    if (slaveSymbols != null)
                    {
                        sources.RemoveAt(sources.FindIndex(s => s.Key == masterSymbol.Name));
                    }
                }

                _progressBar.SetText("Calculating values for symbols pairs.");
                // Without `calculateAll`, one series is made per unordered pair, self-pairs
                // included. For A, B, C that is AA, AB, AC, BB, BC, CC. With `calculateAll`, every
                // ordered pair except self-pairs is made: AB, AC, BA, BC, CA, CB.
                foreach (var kvp1 in topSources)
                    foreach (var kvp2 in sources)
                    {
                        var key = RelativeStrengthManager.FormatSymbolPair(kvp1.Key, kvp2.Key);
                        var reverseKey = RelativeStrengthManager.FormatSymbolPair(kvp2.Key, kvp1.Key);

                        bool same = kvp1.Key == kvp2.Key;

                        var newPair = !relativeStrengthData.Any(rs => rs.Key == key);
                        var existingReversePair = relativeStrengthData.Any(rs => rs.Key == reverseKey);

                        if ((!calculateAll && newPair && !existingReversePair) ||
                            (calculateAll && newPair && !same))
                        {
                            var rkvp = new RelativeStrengthSource { Key = key };
                            relativeStrengthData.Add(rkvp);
                            // Walks the right-hand source by position and takes the left value at
                            // the same index, or null if the left is shorter. `CalculateValue`
                            // turns any null into null, and a self-pair keeps the raw price.
                            for (int i = 0; i < kvp2.Values.Count; i++)
                            {
                                var rightVal = kvp2.Values[i].Value;

                                if (!same)
                                    rightVal = CalculateValue(kvp1.Values.ElementAtOrDefault(i)?.Value, rightVal,
                                                selection.LeftFactor, selection.RightFactor, selection.MathOperator);
                                var price = new RelativeStrengthPrice
                                {
                                    Date = kvp2.Values[i].Date,
                                    Value = rightVal
                                };
                                rkvp.Values.Add(price);
                            }
                        }
                    }
                GC.Collect();

                // No pairs means the method returns the empty result list created at the start.
                if (relativeStrengthData.Count > 0)
                {
                    result = new List<RelativeStrengthChartData>();
                    foreach (var rs in relativeStrengthData)
                    {
                        _progressBar.SetText("Calculating formula for: " + rs.Key);
                        var resultRS = new RelativeStrengthChartData
                        {
                            SymbolCombo = rs.Key,
                            Formula = selection.Formula,
                            TimeFrame = tf,
                            Values = new List<RelativeStrengthChartItem>(),
                            PriceField = selection.PriceField
                        };

                        // The formula runs only when new history was fetched; otherwise the series
                        // stays empty and is filled from the cache below.
                        if (needHistory)
                        {
                            RelativeStrengthChartData existingSeriesData = null;
                            if (existingSelectionData != null)
                                existingSeriesData = existingSelectionData.FirstOrDefault(sd => sd.SymbolCombo.Equals(rs.Key));
                            var data = new List<RelativeStrengthChartItem>();
                            if (existingSeriesData != null)
                                data = existingSeriesData.Values;

                            // Null prices are skipped. The first `scriptMaxBars` bars are always
                            // passed for warm-up, and later bars are passed only when their date
                            // is not cached. For example, with a warm-up of 20 and 100 prices
                            // whose first 70 dates are cached, 20 + 30 = 50 bars are passed.
                            var bars = new List<BarData>();
                            var existingDates = data.Select(v => v.Date).ToList();
                            foreach (var price in rs.Values)
                            {
                                if (price.Value != null)
                                {
                                    if (bars.Count < scriptMaxBars || !existingDates.Contains(price.Date))
                                        bars.Add(BarFactory.Create(price.Date, price.Value.Value, price.Value.Value));
                                }
                            }

                            var error = string.Empty;
                            List<double> closeSeries = null;
                            List<double> resultSeries = null;
                            List<double> reversedSeries = null;
                            List<double> dateSeries = null;

                            try
                            {
                                // Script errors are caught and kept as text, so one failing pair
                                // does not stop the others. Inputs over 15000 values get a
                                // one-second pause and a message pump so the UI can repaint.
                                var series = _scriptManager.GetSeries(formulaText, rs.Key, selection.FeedKey, bars);
                                if (rs.Values.Count > 15000)
                                {
                                    await Task.Delay(1000);
                                    Application.DoEvents();
                                }
                                closeSeries = series.GetCloseSeries();
                                resultSeries = series.GetResultSeries();
                                reversedSeries = series.GetReverseResultSeries();
                                dateSeries = series.GetDateSeries();
                            }
                            catch (Exception e1)
                            {
                                error = e1.Message; 
                            }

                            if (resultSeries != null && reversedSeries != null && dateSeries != null)
                            {
                                // The date series holds tick counts as doubles, which are cast
                                // back to `DateTime`. A missing close series gives 0 as the series
                                // value.
                                for (int i = 0; i < resultSeries.Count; i++)
                                {
                                    var item = new RelativeStrengthChartItem
                                    {
                                        Date = new DateTime((long)dateSeries[i]),
                                        SeriesValue = closeSeries != null ? closeSeries[i] : 0,
                                        FormulaValue = resultSeries[i],
                                        ReverseValue = reversedSeries[i],
                                    };
                                    resultRS.Values.Add(item);
                                }
                            }
                            else
                            {
                                _progressBar.SetText("Failed Calculating formula for: " + rs.Key + " " + error);
                            }
                            closeSeries = null;
                            resultSeries = null;
                            reversedSeries = null;
                            dateSeries = null;
                        }

                        //check existing data
                        if (existingSelectionData != null)
                        {
                            var existingData = existingSelectionData.FirstOrDefault(r => r.SymbolCombo.Equals(resultRS.SymbolCombo));
                            if (existingData != null)
                            {
                                // An empty new result falls back to the cached values up to
                                // EndDate. In RS, Save and SaveAndGrid modes cached values replace
                                // new ones on the same date and fill dates that are missing.
                                if (resultRS.Values.Count == 0)
                                    resultRS.Values = existingData.Values.Where(v => v.Date <= selection.EndDate).ToList();
                                else if (mode == RelativeStrengthMode.RS || mode == RelativeStrengthMode.Save || mode == RelativeStrengthMode.SaveAndGrid)
                                    foreach (var value in existingData.Values)
                                    {
                                        // Matching is by exact date. `Save` and `SaveAndGrid` also
                                        // append cached values after `EndDate`, while `RS` appends
                                        // only values up to it. `Chart` and `Grid` modes keep a
                                        // non-empty new result unmerged.
                                        var index = resultRS.Values.FindIndex(d => d.Date == value.Date);
                                        if (index >= 0)
                                            resultRS.Values[index] = value;
                                        else if (mode == RelativeStrengthMode.RS)
                                        {
                                            if (value.Date <= selection.EndDate)
                                                resultRS.Values.Add(value);
                                        }
                                        else if (mode == RelativeStrengthMode.Save || mode == RelativeStrengthMode.SaveAndGrid)
                                            resultRS.Values.Add(value);
                                    }
                            }
                            // Appended cached values land at the end, so a re-sort by date
                            // restores order.
                            resultRS.Values = resultRS.Values.OrderBy(d => d.Date).ToList();
                        }

                        // The grid gets a separate object trimmed to `EndDate`, while the full
                        // series stays in the result.
                        if (UpdateGrid != null && resultRS.Values.Count > 0)
                        {
                            var gridData = new RelativeStrengthChartData
                            {
                                SymbolCombo = rs.Key,
                                Formula = selection.Formula,
                                TimeFrame = tf,
                                Values = new List<RelativeStrengthChartItem>(),
                                PriceField = selection.PriceField
                            };
                            gridData.Values = resultRS.Values.Where(v => v.Date <= selection.EndDate).ToList();
                            UpdateGrid(rs.Key, gridData);
                        }
                        result.Add(resultRS);

                        // Only display modes without `calculateAll` also get the reversed pair;
                        // save modes store one direction, because the loader rebuilds reversed
                        // copies on read.
                        if (mode != RelativeStrengthMode.RS
                            && mode != RelativeStrengthMode.Save
                            && mode != RelativeStrengthMode.SaveAndGrid
                            && !calculateAll)
                        {
                            var reverseData = GetReverseData(resultRS);
                            if (reverseData != null)
                                result.Add(reverseData);
                        }

                        _progressBar.GoToNextStep();
                    }

                    //apply rest of existing data
                    if (existingSelectionData != null)
                        if (mode == RelativeStrengthMode.Save || mode == RelativeStrengthMode.SaveAndGrid)
                        {
                            foreach (var existing in existingSelectionData)
                            {
                                if (result.FirstOrDefault(r => r.SymbolCombo.Equals(existing.SymbolCombo)) == null)
                                    result.Add(existing);
                            }
                        }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so the bar always takes its
                // final step.
                if (_progressBar != null)
                    _progressBar.GoToNextStep();
            }

            return result;
        }

        /// <summary>
        /// Study-first strategy. History fetching, retries and date alignment follow the same steps
        /// as `ApplyStudyOnRatio`. The formula then runs once per symbol, and the per-symbol
        /// results are combined pair by pair with the selection's factors and operator.
        /// </summary>
        private async Task<List<RelativeStrengthChartData>> BuildRatioOfStudies(RelativeStrengthSelection selection,
            TimeFrame tf, int maxBars = 0, ManagerSymbol masterSymbol = null, List<ManagerSymbol> slaveSymbols = null,
            DateTime? start = null, RelativeStrengthMode mode = RelativeStrengthMode.Chart, bool calculateAll = false, Action<string, RelativeStrengthChartData> UpdateGrid = null)
        {
            var result = new List<RelativeStrengthChartData>();
            // A null selection shows an error box and returns an empty list.
            if (selection == null)
            {
                MessageBox.Show("Selection validation unknown error", "Error:", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return result;
            }

            //prepare formula
            var formulaItem = selection.Formula;
            var formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
            var formulaText = await formula.GetFormula();
            // Same use as in the other strategy: the required bar count, the warm-up length and
            // the number of bars always passed to the script.
            var scriptMaxBars = Script.GetMaxBars(formulaText);
            if (maxBars > 0)
                maxBars = Math.Max(maxBars, scriptMaxBars);

            var startTime = selection.EndDate;
            if (start != null)
                startTime = start.Value;

            var symbols = new List<ManagerSymbol>(selection.Symbols);
            if (masterSymbol != null)
            {
                symbols.Clear();
                symbols.Add(masterSymbol);
                if (slaveSymbols != null)
                {
                    foreach (var slaveSymbol in slaveSymbols)
                    {
                        if (!symbols.Contains(slaveSymbol))
                            symbols.Add(slaveSymbol);
                    }
                }
            }
            var sources = new List<RelativeStrengthSource>();
            sources.AddRange(symbols.Select(symbol => new RelativeStrengthSource { Key = symbol.Name }));

            //check portfolio file exists
            var needHistory = selection.EndDate > selection.LastCalculatedDate;
            var relativeSymbols = GetSymbolsPairs(selection.Symbols);
            var existingSelectionData = LoadRS_PortfoliosData(selection, relativeSymbols, tf);

            // Same triangular count as the other strategy, matching the number of unordered pairs
            // including self-pairs.
            var steps = 0;
            for (int i = symbols.Count; i > 0; i--)
                steps += i;
            try
            {
                if (needHistory)
                {
                    _progressBar.SetStepsCount((symbols.Count * 10) + steps);
                }
                else
                {
                    // Same short path as the other strategy: in `Grid` mode with a callback and a
                    // cache, the trimmed cache is returned without running the formula.
                    _progressBar.SetStepsCount(2);
                    if (mode == RelativeStrengthMode.Grid && UpdateGrid != null && existingSelectionData != null)
                    {
                        foreach (var chartData in existingSelectionData)
                        {
                            chartData.Values.RemoveAll(v => v.Date > selection.EndDate);
                            UpdateGrid(chartData.SymbolCombo, chartData);
                        }
                        return existingSelectionData;
                    }
                }
                Application.DoEvents(); //this command fix problem with all controls display as white square in release

                if (mode == RelativeStrengthMode.Save && existingSelectionData != null && !needHistory)
                    return existingSelectionData;

                if (needHistory)
                {
                    if (existingSelectionData != null)
                        startTime =
                            selection.LastCalculatedDate; //use existing chart data, move start date to last saved data

                    if (start != null && existingSelectionData == null)
                        startTime = start.Value; //set start date from parameters

                    var endDate = selection.EndDate;
                    var attempts = 10;
                    // Moves the start back by the warm-up length before the first request.
                    AdjustStartTimeToScript(tf, ref startTime, scriptMaxBars);

                    // At most nine passes, each refetching every symbol over a range widened at
                    // the end of the previous pass.
                    for (int i = 1; i < attempts; i++)
                    {
                        var symbolsBars = new Dictionary<ManagerSymbol, List<BarData>>();
                        foreach (var symbol in symbols)
                        {
                            _progressBar.SetText("Getting history for symbol: " + symbol);
                            HistoryRequestAnswer answer;
                            if (maxBars > 0)
                                answer = await _dataManager.GetHistory(selection.FeedKey, symbol,
                                    tf.Periodicity, tf.Interval, maxBars);
                            else
                            {
                                if (endDate > DateTime.Now)
                                    endDate = DateTime.Now;
                                answer = await _dataManager.GetHistory(selection.FeedKey, symbol,
                                    tf.Periodicity, tf.Interval,
                                    startTime, endDate, 40);
                            }
                            symbolsBars.Add(symbol, answer.Data.OrderBy(b => b.TradeDate).ToList());
                            if (_progressBar != null)
                                _progressBar.GoToNextStep();

                            // Same short-data rule: accepted only on the final pass with
                            // `FillGaps`, fatal on the final pass otherwise, and a retry trigger
                            // before that.
                            if (symbolsBars.Last().Value.Count < scriptMaxBars)
                            {
                                if (i >= attempts - 1 && selection.FillGaps)
                                    continue;

                                if (_progressBar == null)
                                    break;

                                HistoryError = string.Format("Failed to get history for symbol: {0} - attempt {1}/10",
                                    symbol,
                                    i + 1);
                                _progressBar.SetText(HistoryError);
                                for (int j = 0; j < symbols.Count - symbolsBars.Count; j++)
                                    _progressBar.GoToNextStep();
                                if (i >= attempts - 1)
                                    return result;

                                break;
                            }
                        }

                        // Alignment starts only when all symbols have enough bars, or on the last
                        // pass with `FillGaps`.
                        if (symbolsBars.Values.All(b => b.Count >= scriptMaxBars) || (selection.FillGaps && i >= (attempts - 1)))
                        {
                            var haveEnouth = false;

                            var commonDates = new HashSet<DateTime>();
                            if (!selection.FillGaps && !selection.SeekCommonDates)
                            {
                                _progressBar.SetText("Get all dates.");
                                commonDates.UnionWith(symbolsBars.Values.SelectMany(x => x).Select(b => b.TradeDate));
                                haveEnouth = commonDates.Count >= scriptMaxBars;
                            }
                            else if (selection.FillGaps)
                            {
                                _progressBar.SetText("Filling gaps.");
                                commonDates.UnionWith(symbolsBars.Values.SelectMany(x => x.Select(b => b.TradeDate)).ToList());
                                haveEnouth = FillGaps(symbols, symbolsBars, scriptMaxBars);
                            }
                            else if (selection.SeekCommonDates)
                            {
                                _progressBar.SetText("Seeking Common Dates.");
                                commonDates = GetCommonDates(symbolsBars);
                                haveEnouth = commonDates.Count >= scriptMaxBars;
                            }

                            // Builds the per-symbol price lists exactly as the other strategy
                            // does, including null placeholders under `FillGaps` alone.
                            if (haveEnouth)
                            {
                                _progressBar.SetText("Preparing Values.");
                                //remove all bars with are not in common dates
                                foreach (var barData in symbolsBars)
                                {
                                    var source = sources.FirstOrDefault(s => s.Key.Equals(barData.Key.Name));
                                    if (source != null)
                                    {
                                        var notInCommonDates = new HashSet<DateTime>();
                                        if (selection.FillGaps)
                                            notInCommonDates = new HashSet<DateTime>(commonDates);
                                        foreach (var bar in barData.Value)
                                        {
                                            if (commonDates.Contains(bar.TradeDate))
                                            {
                                                if (selection.FillGaps)
                                                    notInCommonDates.Remove(bar.TradeDate);

                                                source.Values.Add(new RelativeStrengthPrice
                                                {
                                                    Date = bar.TradeDate,
                                                    Value = selection.PriceField.Calculate(bar)
                                                });
                                            }
                                        }

                                        if (!selection.SeekCommonDates && selection.FillGaps)
                                        {
                                            foreach (var dt in notInCommonDates)
                                            {
                                                source.Values.Add(new RelativeStrengthPrice { Date = dt, Value = null });
                                            }
                                        }
                                        source.Values = source.Values.OrderBy(v => v.Date).ToList();
                                    }
                                }
                                commonDates = null;
                                GC.Collect();

                                if (_progressBar != null)
                                {
                                    for (int h = i; h < 10; h++)
                                        for (int j = 0; j < symbols.Count; j++)
                                            _progressBar.GoToNextStep();
                                }
                                break;
                            }
                            else
                            {
                                HistoryError = "Not enough common dates for symbols.";
                                _progressBar.SetText(HistoryError);
                                await Task.Delay(3000);
                            }
                        }

                        // Each failed pass widens the date window, or doubles the bar limit when
                        // requesting by count.
                        AdjustTimeRange(tf, ref startTime, ref endDate, i);
                        if (maxBars > 0)
                            maxBars *= 2;
                    }
                }

                // The master-only left side and the removal of the master from `sources` work as
                // in the other strategy.
                var topSources = new List<RelativeStrengthSource>(sources);
                if (!calculateAll && masterSymbol != null)
                {
                    topSources.Clear();
                    var masterSource = sources.FirstOrDefault(s => s.Key == masterSymbol.Name);
                    if (masterSource != null)
                        topSources.Add(masterSource);

                    if (slaveSymbols != null)
                    {
                        sources.RemoveAt(sources.FindIndex(s => s.Key == masterSymbol.Name));
                    }
                }

                _progressBar.SetText("Calculating values for symbols pairs.");

                result = new List<RelativeStrengthChartData>();
                // `Union` brings back a master removed from `sources`, so it also gets its own
                // formula series. Duplicates are dropped because the same source objects appear in
                // both lists.
                var relativeStrengthData = new List<RelativeStrengthSource>(sources.Union(topSources));
                // Each series here belongs to one symbol, with its `SymbolCombo` set to the symbol
                // name; the pair series are built from these after the loop.
                foreach (var rs in relativeStrengthData)
                {
                    _progressBar.SetText("Calculating formula for: " + rs.Key);
                    var resultRS = new RelativeStrengthChartData
                    {
                        SymbolCombo = rs.Key,
                        Formula = selection.Formula,
                        TimeFrame = tf,
                        Values = new List<RelativeStrengthChartItem>(),
                        PriceField = selection.PriceField
                    };

                    if (needHistory)
                    {
                        RelativeStrengthChartData existingSeriesData = null;
                        if (existingSelectionData != null)
                            existingSeriesData = existingSelectionData.FirstOrDefault(sd => sd.SymbolCombo.Equals(rs.Key));
                        var data = new List<RelativeStrengthChartItem>();
                        if (existingSeriesData != null)
                            data = existingSeriesData.Values;

                        var bars = new List<BarData>();
                        var existingDates = data.Select(v => v.Date).ToList();
                        foreach (var price in rs.Values)
                        {
                            if (price.Value != null)
                            {
                                // Same warm-up rule: the first `scriptMaxBars` non-null prices are
                                // always passed, and later ones only for dates not already cached.
                                if (bars.Count < scriptMaxBars || !existingDates.Contains(price.Date))
                                    bars.Add(BarFactory.Create(price.Date, price.Value.Value, price.Value.Value));
                            }
                        }

                        var error = string.Empty;
                        List<double> closeSeries = null;
                        List<double> resultSeries = null;
                        List<double> dateSeries = null;
                        try
                        {
                            var series = _scriptManager.GetSeries(formulaText, rs.Key, selection.FeedKey, bars);
                            if (rs.Values.Count > 15000)
                            {
                                await Task.Delay(1000);
                                Application.DoEvents();
                            }
                            closeSeries = series.GetCloseSeries();
                            resultSeries = series.GetResultSeries();
                            series.GetReverseResultSeries();
                            dateSeries = series.GetDateSeries();
                        }
                        catch (Exception e1)
                        {
                            error = e1.Message;
                        }

                        // Per-symbol items carry no reverse value; reverse values are computed
                        // only when the symbols are combined below.
                        if (resultSeries != null && dateSeries != null)
                        {
                            for (int i = 0; i < resultSeries.Count; i++)
                            {
                                var item = new RelativeStrengthChartItem
                                {
                                    Date = new DateTime((long)dateSeries[i]),
                                    SeriesValue = closeSeries != null ? closeSeries[i] : 0,
                                    FormulaValue = resultSeries[i],
                                };
                                resultRS.Values.Add(item);
                            }
                        }
                        else
                        {
                            _progressBar.SetText("Failed Calculating formula for: " + rs.Key + " " + error);
                        }
                        closeSeries = null;
                        resultSeries = null;
                        dateSeries = null;
                    }

                    //check existing data
                    if (existingSelectionData != null)
                    {
                        var existingData = existingSelectionData.FirstOrDefault(r => r.SymbolCombo.Equals(resultRS.SymbolCombo));
                        if (existingData != null)
                        {
                            // An empty result takes the cached values up to `EndDate`. Here only
                            // `RS` and `Save` merge into a non-empty result; `SaveAndGrid` keeps
                            // the new values alone at this stage.
                            if (resultRS.Values.Count == 0)
                                resultRS.Values = existingData.Values.Where(v => v.Date <= selection.EndDate).ToList();
                            else if (mode == RelativeStrengthMode.RS || mode == RelativeStrengthMode.Save)
                                foreach (var value in existingData.Values)
                                {
                                    var index = resultRS.Values.FindIndex(d => d.Date == value.Date);
                                    if (index >= 0)
                                        resultRS.Values[index] = value;
                                    else if (mode == RelativeStrengthMode.RS)
                                    {
                                        if (value.Date <= selection.EndDate)
                                            resultRS.Values.Add(value);
                                    }
                                    else if (mode == RelativeStrengthMode.Save)
                                        resultRS.Values.Add(value);
                                }
                        }
                        resultRS.Values = resultRS.Values.OrderBy(d => d.Date).ToList();
                    }

                    result.Add(resultRS);

                    _progressBar.GoToNextStep();
                }

                //apply rest of existing data
                if (existingSelectionData != null)
                    if (mode == RelativeStrengthMode.Save || mode == RelativeStrengthMode.SaveAndGrid)
                    {
                        foreach (var existing in existingSelectionData)
                        {
                            if (result.FirstOrDefault(r => r.SymbolCombo.Equals(existing.SymbolCombo)) == null)
                                result.Add(existing);
                        }
                    }

                //build new data from loaded dto
                var buildingSource = result.ToList();
                result.Clear();
                foreach (var kvp1 in topSources)
                    foreach (var kvp2 in sources)
                    {
                        var key = RelativeStrengthManager.FormatSymbolPair(kvp1.Key, kvp2.Key);
                        var reverseKey = RelativeStrengthManager.FormatSymbolPair(kvp2.Key, kvp1.Key);

                        var same = kvp1.Key == kvp2.Key;

                        // One series per unordered pair, self-pairs included. The master and slave
                        // series are found by symbol name in the snapshot.
                        if (!result.Any(x => x.SymbolCombo == key || x.SymbolCombo == reverseKey))
                        {
                            var master = buildingSource.Find(rs => rs.SymbolCombo == kvp1.Key);
                            var slave = buildingSource.Find(rs => rs.SymbolCombo == kvp2.Key);

                            var sourceData = new RelativeStrengthChartData
                            {
                                SymbolCombo = key,
                                Formula = selection.Formula,
                                TimeFrame = tf,
                                Values = new List<RelativeStrengthChartItem>(),
                                PriceField = selection.PriceField
                            };
                            // Pairs values by position along the master's list; the slave value is
                            // null when the slave is shorter. Combined values that are null skip
                            // the date, and a self-pair takes the slave's formula value unchanged.
                            for (int i = 0; i < master.Values.Count; i++)
                            {
                                var rightVal = slave.Values.ElementAtOrDefault(i)?.FormulaValue;
                                if (!same)
                                {
                                    rightVal = CalculateValue(master.Values[i].FormulaValue, rightVal,
                                        selection.LeftFactor, selection.RightFactor, selection.MathOperator);
                                }
                                if (rightVal != null)
                                {
                                    // The price series is combined the same way, falling back to
                                    // the master's own value when either side is missing.
                                    var seriesValue = CalculateValue(master.Values[i].SeriesValue,
                                        slave.Values.ElementAtOrDefault(i)?.SeriesValue,
                                        selection.LeftFactor, selection.RightFactor, selection.MathOperator);
                                    var item = new RelativeStrengthChartItem
                                    {
                                        Date = master.Values[i].Date,
                                        FormulaValue = rightVal.Value,
                                        SeriesValue = seriesValue ?? master.Values[i].SeriesValue
                                    };
                                    sourceData.Values.Add(item);

                                    // The reverse value mirrors the operator: negation for `Minus`
                                    // and reciprocal for `Devide`, with 0 kept as 0. For example,
                                    // 4 gives −4 or 0.25. Other operators copy the formula value.
                                    if (selection.MathOperator == MathOperator.Minus)
                                        item.ReverseValue = item.FormulaValue == 0 ? 0 : -1 * item.FormulaValue;
                                    else if (selection.MathOperator == MathOperator.Devide)
                                        item.ReverseValue = item.FormulaValue == 0 ? 0 : 1 / item.FormulaValue;
                                    else
                                        item.ReverseValue = item.FormulaValue;
                                }
                            }
                            // Cached pair data is merged as in the other strategy. When the new
                            // series is not empty, `RS`, `Save` and `SaveAndGrid` take a cached
                            // value on matching dates. An unmatched cached value is appended,
                            // except in `RS` mode when its date is after `EndDate`.
                            var existingPair = existingSelectionData?.FirstOrDefault(r => r.SymbolCombo.Equals(key));
                            if (existingPair != null)
                            {
                                if (sourceData.Values.Count == 0)
                                    sourceData.Values = existingPair.Values.Where(v => v.Date <= selection.EndDate).ToList();
                                else if (mode == RelativeStrengthMode.RS || mode == RelativeStrengthMode.Save || mode == RelativeStrengthMode.SaveAndGrid)
                                    foreach (var value in existingPair.Values)
                                    {
                                        var index = sourceData.Values.FindIndex(d => d.Date == value.Date);
                                        if (index >= 0)
                                            sourceData.Values[index] = value;
                                        else if (mode != RelativeStrengthMode.RS || value.Date <= selection.EndDate)
                                            sourceData.Values.Add(value);
                                    }
                                sourceData.Values = sourceData.Values.OrderBy(d => d.Date).ToList();
                            }
                            result.Add(sourceData);
                            // Every pair goes to the grid, even one with no values.
                            if (UpdateGrid != null)
                                UpdateGrid(sourceData.SymbolCombo, sourceData);
                        }
                    }

                GC.Collect();
            }
            finally
            {
                if (_progressBar != null)
                    _progressBar.GoToNextStep();
            }

            return result;
        }

        /// <summary>
        /// Returns null when either side is null. Otherwise each side is scaled by its factor
        /// before the operator is applied; for example, 10 and 4 with factors 1 and 2 under `Minus`
        /// give 10 − 8 = 2. Division by zero follows double arithmetic and yields an infinity or
        /// NaN. An operator outside the four cases throws `ArgumentOutOfRangeException`.
        /// </summary>
        private static double? CalculateValue(double? value1, double? value2, int leftFactor, int rightFactor, MathOperator mathOperator)
        {
            double? result;

            if (value1 == null || value2 == null)
                return null;

            var leftVal = value1 * leftFactor;
            var rightVal = value2 * rightFactor;

            switch (mathOperator)
            {
                case MathOperator.Plus:
                    result = leftVal + rightVal;
                    break;

                case MathOperator.Minus:
                    result = leftVal - rightVal;
                    break;

                case MathOperator.Multiple:
                    result = leftVal * rightVal;
                    break;

                case MathOperator.Devide:
                    result = leftVal / rightVal;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return result;
        }

        /// <summary>
        /// Called once per failed attempt with the attempt number, so the widening adds up. For
        /// daily data, attempts 1 and 2 move the start back 1 and then 2 more months, 3 months in
        /// total. The end moves forward by the same amounts but is clamped to now before each
        /// date-range request. Periodicities not listed leave the range unchanged.
        /// </summary>
        private static void AdjustTimeRange(TimeFrame tf, ref DateTime startTime, ref DateTime endDate, int attempt)
        {
            switch (tf.Periodicity)
            {
                case ManagerPeriodicity.Tick:
                    startTime = startTime.AddMinutes(-5 * attempt);
                    endDate = endDate.AddMinutes(5 * attempt);
                    break;
                case ManagerPeriodicity.Secondly:
                    startTime = startTime.AddHours(-1 * attempt);
                    endDate = endDate.AddHours(1 * attempt);
                    break;
                case ManagerPeriodicity.Minutely:
                    startTime = startTime.AddDays(-1 * attempt);
                    endDate = endDate.AddDays(1 * attempt);
                    break;
                case ManagerPeriodicity.Hourly:
                    startTime = startTime.AddDays(-7 * attempt);
                    endDate = endDate.AddDays(7 * attempt);
                    break;
                case ManagerPeriodicity.Daily:
                    startTime = startTime.AddMonths(-1 * attempt);
                    endDate = endDate.AddMonths(1 * attempt);
                    break;
                case ManagerPeriodicity.Weekly:
                    startTime = startTime.AddMonths(-6 * attempt);
                    endDate = endDate.AddMonths(6 * attempt);
                    break;
                case ManagerPeriodicity.Monthly:
                    startTime = startTime.AddYears(-1 * attempt);
                    endDate = endDate.AddYears(1 * attempt);
                    break;
                case ManagerPeriodicity.Yearly:
                    startTime = startTime.AddYears(-12 * attempt);
                    endDate = endDate.AddYears(12 * attempt);
                    break;
            }
            // A start that falls on a weekend steps back to the preceding Friday.
            while (startTime.DayOfWeek == DayOfWeek.Saturday || startTime.DayOfWeek == DayOfWeek.Sunday)
                startTime = startTime.AddDays(-1);
        }

        /// <summary>
        /// Moves the start back by `Interval` × bars periods of the time frame's unit. Tick data
        /// uses seconds like `Secondly`, and weekly data uses 7-day steps. For example, daily data
        /// with interval 1 and a 50-bar script moves back 50 days, then off any weekend. A
        /// periodicity not listed leaves the start unchanged.
        /// </summary>
        private static void AdjustStartTimeToScript(TimeFrame tf, ref DateTime startTime, int scriptMaxBars)
        {
            switch (tf.Periodicity)
            {
                case ManagerPeriodicity.Tick:
                    startTime = startTime.AddSeconds(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Secondly:
                    startTime = startTime.AddSeconds(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Minutely:
                    startTime = startTime.AddMinutes(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Hourly:
                    startTime = startTime.AddHours(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Daily:
                    startTime = startTime.AddDays(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Weekly:
                    startTime = startTime.AddDays(-7 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Monthly:
                    startTime = startTime.AddMonths(-1 * tf.Interval * scriptMaxBars);
                    break;
                case ManagerPeriodicity.Yearly:
                    startTime = startTime.AddYears(-1 * tf.Interval * scriptMaxBars);
                    break;
            }

            while (startTime.DayOfWeek == DayOfWeek.Saturday || startTime.DayOfWeek == DayOfWeek.Sunday)
                startTime = startTime.AddDays(-1);
        }

        /// <summary>
        /// The returned set is compared with the bar count and used as the only dates kept for
        /// every symbol.
        /// </summary>
        private static HashSet<DateTime> GetCommonDates(Dictionary<ManagerSymbol, List<BarData>> symbolsBars)
        {
            return HistoricalHelper.GetCommonDates(symbolsBars.Values);
        }

        /// <summary>
        /// For each pair of symbols (i &lt; j), finds the overlap window from the later first date
        /// to the earlier last date and takes the union of both symbols' dates inside it. If that
        /// union has fewer than `minBars` dates, it returns false at once. Otherwise each symbol
        /// gets a copied bar for every window date it lacks. With fewer than two symbols no pair is
        /// checked and the result is false.
        /// </summary>
        private static bool FillGaps(List<ManagerSymbol> symbols, Dictionary<ManagerSymbol, List<BarData>> symbolsBars, int minBars)
        {
            var result = false;
            //for each symbol
            for (int i = 0; i < symbols.Count; i++)
            {
                var symbol = symbols[i];
                var bars = symbolsBars[symbol];

                var fullDates = new HashSet<DateTime>(bars.Select(b => b.TradeDate));

                //find max min
                for (int j = i + 1; j < symbols.Count; j++)
                {
                    var symbol2 = symbols[j];
                    var bars2 = symbolsBars[symbol2];
                    // A symbol without bars is skipped for this pair, and the result keeps the
                    // value from the previous pair.
                    if (bars2.Count == 0 || bars.Count == 0)
                        continue;

                    //minDate
                    var minDate = bars.First().TradeDate;
                    if (bars2.First().TradeDate > minDate)
                        minDate = bars2.First().TradeDate;

                    // Starts each running index at the last bar on or before the window start.
                    // That bar is the one copied for a missing date until the symbol's own bars
                    // pass it.
                    var barIndex = bars.IndexOf(bars.Last(d => d.TradeDate <= minDate));
                    var barIndex2 = bars2.IndexOf(bars2.Last(d => d.TradeDate <= minDate));

                    //maxDate
                    var maxDate = bars.Last().TradeDate;
                    if (bars2.Last().TradeDate < maxDate)
                        maxDate = bars2.Last().TradeDate;

                    //collect dates from 2 symbols
                    var fullDates2 = new HashSet<DateTime>(bars2.Select(b => b.TradeDate));
                    var filteredDates = new HashSet<DateTime>(fullDates.Where(b => b >= minDate && b <= maxDate));
                    filteredDates.UnionWith(fullDates2.Where(b => b >= minDate && b <= maxDate));

                    result = filteredDates.Count >= minBars;
                    if (!result)
                        break;
                    // Walks the window dates in order and copies the bar at the running index for
                    // each missing date, carrying the last value forward. For A with dates 1, 2, 4
                    // and B with 2, 3, 4, the window is 2–4 and A gets a bar for 3 copied from its
                    // date-2 bar. New bars are appended at the end, so the original indexes stay
                    // valid.
                    foreach (var dt in filteredDates.OrderBy(d => d).ToList())
                    {
                        if (!fullDates.Contains(dt))
                            bars.Add(BarFactory.Create(dt, bars[barIndex]));
                        else if (barIndex < fullDates.Count && bars[barIndex].TradeDate < dt)
                            barIndex++;

                        if (!fullDates2.Contains(dt))
                            bars2.Add(BarFactory.Create(dt, bars2[barIndex2]));
                        else if (barIndex2 < fullDates2.Count && bars2[barIndex2].TradeDate < dt)
                            barIndex2++;

                    }
                    // Re-sorts both lists and stores them back in the dictionary, then refreshes
                    // A's date set so later pairs see the inserted bars.
                    bars = symbolsBars[symbol] = bars.OrderBy(b => b.TradeDate).ToList();
                    bars2 = symbolsBars[symbol2] = bars2.OrderBy(b => b.TradeDate).ToList();
                    fullDates = new HashSet<DateTime>(bars.Select(b => b.TradeDate));
                }

                if (!result)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Splits the combo on '|' and expects at least two parts. It returns null when the swapped
        /// key equals the original, as for a self-pair. Otherwise it returns a copy with formula
        /// and reverse values swapped and the series value unchanged.
        /// </summary>
        public static RelativeStrengthChartData GetReverseData(RelativeStrengthChartData sourceData)
        {
            var symbols = sourceData.SymbolCombo.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            var key = RelativeStrengthManager.FormatSymbolPair(symbols[1], symbols[0]);
            if (key == sourceData.SymbolCombo)
                return null;

            var resultRS = new RelativeStrengthChartData
            {
                SymbolCombo = key,
                Formula = sourceData.Formula,
                TimeFrame = sourceData.TimeFrame,
                Values = new List<RelativeStrengthChartItem>(),
                PriceField = sourceData.PriceField
            };
            foreach (var data in sourceData.Values)
            {
                resultRS.Values.Add(new RelativeStrengthChartItem
                {
                    Date = data.Date,
                    SeriesValue = data.SeriesValue,
                    FormulaValue = data.ReverseValue,
                    ReverseValue = data.FormulaValue,
                });
            }
            return resultRS;
        }


        /// <summary>
        /// Returns null when the time frame has no file map or no mapped file exists. Otherwise it
        /// returns the stored series followed by a reversed copy of each one for which
        /// `GetReverseData` is not null. Files are matched by an exact name (id plus `.dat`) in the
        /// selection directory.
        /// </summary>
        public static List<RelativeStrengthChartData> LoadRS_PortfoliosData(RelativeStrengthSelection selection, List<string> relativeSymbols, TimeFrame tf)
        {
            List<RelativeStrengthChartData> data = null;
            var dirPath = PathConstants.RS_PortfolioSelectionsPath;
            Utils.CreateDirectoryIfNotExist(dirPath);
            if (selection.DataFilesByTimeFrame.ContainsKey(tf))
            {
                foreach (var symbolCombo in relativeSymbols)
                    if (selection.DataFilesByTimeFrame[tf].ContainsKey(symbolCombo))
                    {
                        var filePath =
                            Directory
                                .GetFiles(dirPath, selection.DataFilesByTimeFrame[tf][symbolCombo] + ".dat")
                                .FirstOrDefault();

                        if (filePath != null)
                        {
                            using (var file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                var chartData = ProtoBuf.Serializer.Deserialize<RelativeStrengthChartData>(file);
                                if (data == null)
                                    data = new List<RelativeStrengthChartData>();
                                data.Add(chartData);
                            }
                        }
                    }
            }

            if (data != null)
            {
                // Enumerates a copy, because `AddRange` on the same list would modify it while it
                // is being read.
                var source = new List<RelativeStrengthChartData>(data);
                data.AddRange(source.Select(GetReverseData).Where(reverse => reverse != null));
            }

            return data;
        }

        /// <summary>
        /// Produces one key per unordered pair, self-pairs included, in first-seen order. For
        /// symbols A and B the pairs are (A,A), (A,B) and (B,B), giving n(n+1)/2 keys for n
        /// distinct names.
        /// </summary>
        public static List<string> GetSymbolsPairs(List<StructuredSymbol> symbols)
        {
            var result = new List<string>();
            foreach (var kvp1 in symbols)
                foreach (var kvp2 in symbols)
                {
                    var key = RelativeStrengthManager.FormatSymbolPair(kvp1.Name, kvp2.Name);
                    var reverseKey = RelativeStrengthManager.FormatSymbolPair(kvp2.Name, kvp1.Name);

                    if (!result.Contains(key) && !result.Contains(reverseKey))
                        result.Add(key);
                }
            return result;
        }
    }
}
