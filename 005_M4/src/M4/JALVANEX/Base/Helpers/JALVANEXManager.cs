/*
 * Builds relative-rotation data for a basket, first trying a protobuf cache file and returning a
 * trimmed copy of it when it is recent enough. Otherwise GetJALVANEX downloads once per benchmark.
 * RequestHistory fetches close prices, reusing _cacheHistory across benchmarks; ArrangeHistory
 * aligns the symbols' dates; CheckIntradayData maps intraday times onto consecutive synthetic
 * days; and JALVANEXDataDownloader computes the series. The results are merged, RestoreHistory
 * maps the synthetic days back to real times through the datesCombo map shared by all benchmarks,
 * full-range results are written to the cache, and _cacheHistory is cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommonObjects;
using M4.JALVANEX.Baskets;

namespace M4.JALVANEX.Base.Helpers
{
    /// <summary>
    /// Coordinates relative-rotation data for one basket. Each benchmark gets its own download, the
    /// results are merged into one JALVANEXDataSelection, and full-range results are persisted per
    /// basket, periodicity and interval.
    /// </summary>
    public class JALVANEXManager
    {
        /// <summary>
        /// Raised inline with the request and a status text at each stage, so a slow handler delays
        /// the download.
        /// </summary>
        public event Action<JALVANEXRequest, string> ProgressChanged;

        public IDataManager DataManager { get; }

        /// <summary>
        /// Close prices per symbol name, shared by all benchmark downloads within one GetJALVANEX call,
        /// so constituents common to several benchmarks are fetched once. It is cleared at the end
        /// of the call, so nothing carries over between calls.
        /// </summary>
        Dictionary<string, Dictionary<DateTime, double>> _cacheHistory = new Dictionary<string, Dictionary<DateTime, double>>();

        public JALVANEXManager(IDataManager dataManager)
        {
            DataManager = dataManager;
        }

        public async Task<JALVANEXDataSelection> GetJALVANEX(BasketItem basket, JALVANEXRequest request, CancellationToken token = default)
        {
            ProgressChanged?.Invoke(request, "Getting JALVANEX data from cache...");

            // The cache file is found by basket name, periodicity and interval only, so requests
            // with a different start date or bar count share one file and are trimmed below.
            JALVANEXDataSelection cacheJalvanexResult = GetCacheJALVANEXData(basket.BasketName, request.Selection.Periodicity, request.Selection.Interval);
            // A missing or unreadable file gives null, and a file with null lists is ignored; in
            // both cases the code falls through to a fresh download.
            if (cacheJalvanexResult != null && cacheJalvanexResult.Prices != null && cacheJalvanexResult.Data != null)
            {
                // The copy carries the trimmed lists. Its LastDate stays at the default, because
                // only the cache's own LastDate is used to judge freshness.
                var dateClone = new JALVANEXDataSelection
                {
                    BasketName = cacheJalvanexResult.BasketName,
                    Interval = cacheJalvanexResult.Interval,
                    Periodicity = cacheJalvanexResult.Periodicity,
                    Prices = new Dictionary<string, List<JALVANEXPriceDataItem>>(),
                    Data = new Dictionary<SymbolSecurity, List<JALVANEXDataItem>>()
                };

                foreach (var kvp in cacheJalvanexResult.Prices)
                {
                    var bars = kvp.Value;
                    // Unless the whole history is requested, each series is sorted by time and cut
                    // by TakeFromEnd using BarsCount and StartDate; a null list becomes an empty
                    // one.
                    if (!request.Selection.TakeAllData && bars != null)
                    {
                        bars = bars
                            .OrderBy(x => x.Date)
                            .TakeFromEnd(request.Selection.BarsCount, x => x.Date >= request.Selection.StartDate)
                            .ToList();
                    }
                    dateClone.Prices[kvp.Key] = bars ?? new List<JALVANEXPriceDataItem>();
                }

                foreach (var kvp in cacheJalvanexResult.Data)
                {
                    var bars = kvp.Value;
                    if (!request.Selection.TakeAllData && bars != null)
                    {
                        bars = bars
                            .OrderBy(x => x.DateTime)
                            .TakeFromEnd(request.Selection.BarsCount, x => x.DateTime >= request.Selection.StartDate)
                            .ToList();
                    }

                    dateClone.Data[kvp.Key] = bars ?? new List<JALVANEXDataItem>();
                }

                // Every Prices list must be non-empty, while Data needs only one non-empty list.
                // If Prices has no entries at all, pricesNotEmpty is still true, because Any over
                // nothing is false.
                var pricesNotEmpty = !dateClone.Prices.Values.Any(x => x.Count == 0);
                var dataNotEmpty = dateClone.Data.Values.Any(x => x.Count != 0);

                if (pricesNotEmpty && dataNotEmpty)
                {
                    var lastCandleTime = cacheJalvanexResult.LastDate;
                    // Fresh means the cache was written no longer ago than one bar of the
                    // requested timeframe. For example, if GetPeriod gives one hour and the cache
                    // was written 40 minutes ago, the copy is returned; at 61 minutes the data is
                    // downloaded again.
                    var diff = HistoricalHelper.GetPeriod(request.Selection.Periodicity, request.Selection.Interval);
                    TimeSpan timeSpan = DateTime.Now - lastCandleTime;
                    if (timeSpan <= diff)
                    {
                        return dateClone;
                    }
                }
            }

            ProgressChanged?.Invoke(request, "Starting JALVANEX data download per benchmark...");

            JALVANEXDataSelection result = null;
            // With no benchmarks the method returns null, even when a stale cache was found.
            if (basket != null && basket.Benchmarks != null && basket.Benchmarks.Count > 0)
            {
                // Shared by all benchmark downloads in this call, so every benchmark maps the same
                // intraday bar time to the same synthetic day, and RestoreHistory can undo them
                // all with one map.
                Dictionary<DateTime, DateTime> datesCombo = new Dictionary<DateTime, DateTime>();

                // One slot per benchmark. A failed download leaves its slot null, and GetData and
                // GetPrices skip null slots.
                JALVANEXResult[] jalvanexDatas = new JALVANEXResult[basket.Benchmarks.Count];

                for (int i = 0; i < basket.Benchmarks.Count; i++)
                {
                    StructuredSymbol benchmark = basket.Benchmarks[i];
                    // The benchmark comes first, flagged true, followed by every constituent
                    // flagged false, so each download compares the whole constituent list against
                    // one benchmark.
                    var symbolDescriptions = new List<JALVANEXSymbolDescription>
                    {
                        new JALVANEXSymbolDescription(benchmark, true)
                    };

                    if (basket.Constituents != null && basket.Constituents.Count > 0)
                    {
                        foreach (var constituent in basket.Constituents)
                        {
                            symbolDescriptions.Add(new JALVANEXSymbolDescription(constituent, false));
                        }
                    }
                    
                    ProgressChanged?.Invoke(request, $"Downloading JALVANEX data {basket.BasketName} ({benchmark.Name})...");
                    JALVANEXResult jalvanexData = await DownloadJALVANEX(new JALVANEXRequest(basket.FeedName, symbolDescriptions, request.Selection, basket.DataStructure), datesCombo, token);
                    if (jalvanexData == null || jalvanexData.Message.Prices == null)
                    {
                        ProgressChanged?.Invoke(request, $"Failed to download JALVANEX data {basket.BasketName} ({benchmark.Name}).");
                        continue;
                    }

                    jalvanexDatas[i] = jalvanexData;
                    ProgressChanged?.Invoke(request, $"Downloaded JALVANEX data {basket.BasketName} ({benchmark.Name}).");
                }

                ProgressChanged?.Invoke(request, $"Finished JALVANEX data download...");

                // BasketName is set here because GetJALVANEXDataSelection fills only periodicity,
                // interval and the two dictionaries.
                result = GetJALVANEXDataSelection(request, jalvanexDatas);
                result.BasketName = basket.BasketName;

                // Must run after merging, since it rewrites dates in the merged result, and before
                // UpdateCache, so the cache stores real bar times.
                RestoreHistory(request, result, datesCombo);

                ProgressChanged?.Invoke(request, $"Updating JALVANEX cache...");
                // Only a full-range result is written, so a trimmed selection never replaces the
                // complete history that later requests are trimmed from.
                if (request.Selection.TakeAllData)
                {
                    UpdateCache(result);
                }
                
                // Empties the per-call history cache so the next call fetches fresh closes.
                ClearCache();
            }
            return result;
        }

        public JALVANEXDataSelection GetCacheJALVANEXData(string basketName, ManagerPeriodicity periodicity, int interval)
        {
            JALVANEXDataSelection jalvanexDatas = null;

            var path = JALVANEXFileHelper.BasketCacheFileName(basketName, periodicity, interval);
            if (File.Exists(path))
            {
                using (var stream = FileManager.CreateReadStream(path))
                {
                    // Any exception during deserialization is swallowed and null is returned, so a
                    // corrupt file or one in an older format simply forces a download.
                    try
                    {
                        var cache = ProtoBuf.Serializer.Deserialize<JALVANEXDataSelection>(stream);
                        if (cache != null)
                        {
                            jalvanexDatas = cache;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return jalvanexDatas;
        }
        
        public void UpdateCache(JALVANEXDataSelection dataSelection)
        {
            if (Utils.EnsureDirectoryCreated(JALVANEXFileHelper.JALVANEXDataCache))
            {
                // With no prices, LastDate is MinValue. The freshness test in GetJALVANEX then always
                // fails, so the next call downloads again.
                dataSelection.LastDate = (dataSelection.Prices.Count == 0) ? 
                    DateTime.MinValue :
                    DateTime.Now;
                // FileMode.Create truncates an existing file, so each write fully replaces the
                // basket's cache for this periodicity and interval; FileShare.None makes other
                // attempts to open the file fail while it is being written.
                using (var stream = new FileStream(JALVANEXFileHelper.BasketCacheFileName(dataSelection.BasketName, dataSelection.Periodicity, dataSelection.Interval), FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    var data = dataSelection.ProtoSerialize();
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        async Task<JALVANEXResult> DownloadJALVANEX(JALVANEXRequest request, Dictionary<DateTime, DateTime> datesCombo, CancellationToken token)
        {
            ProgressChanged?.Invoke(request, $"Downloading history data - Feed:{request.FeedName}, " + 
                                             $"Symbols Count:{request.Symbols.Count}," +
                                             $"TimeFrame:{request.Selection.Interval} {request.Selection.Periodicity}...");

            JALVANEXResult result = null;

            // получаем все данные символов...
            await RequestHistory(request, token);

            ProgressChanged?.Invoke(request, "History data downloaded...");

            // This is treated as an error only when every symbol came back empty; if just some
            // symbols are empty, processing continues and the alignment step deals with them.
            if (!request.Symbols.Any(s => s.Data.Count > 0))
            {
                ProgressChanged?.Invoke(request, $"JALVANEX data request error. Data feed returned no bars.");
                frmMain.GInstance.WriteOutput($"JALVANEX data request error. Data feed returned no bars.", 
                                  OutputIcon.Info, OutputType.Messages);
                result = null;
            }
            else
            {
                ProgressChanged?.Invoke(request, "Arranging History...");
                // Alignment runs before the intraday mapping, so the mapping sees the final date
                // set. With SeekCommonDates, one empty symbol removes every date from all symbols;
                // with FillGaps, an empty symbol gets 0 for every date.
                ArrangeHistory(request);
                CheckIntradayData(request, datesCombo);

                JALVANEXDataDownloader downloader = new JALVANEXDataDownloader();
                // The downloader receives Data keyed by real dates for daily and longer
                // timeframes, and by synthetic days for shorter ones.
                result = await downloader.RequestJALVANEXData(request);
            }
            
            return result;
        }

        /// <summary>
        /// Merges all benchmark results; GetData and GetPrices decide what happens when keys
        /// repeat.
        /// </summary>
        JALVANEXDataSelection GetJALVANEXDataSelection(JALVANEXRequest request, params JALVANEXResult[] jalvanexResults)
        {
            return new JALVANEXDataSelection
            {
                Periodicity = request.Selection.Periodicity,
                Interval = request.Selection.Interval,
                Data = GetData(jalvanexResults),
                Prices = GetPrices(jalvanexResults)
            };
        }

        void ClearCache()
        {
            _cacheHistory.Clear();
        }

        void ArrangeHistory(JALVANEXRequest request)
        {
            // None and FillGaps take the same path, and any other DataStructure value throws.
            switch (request.DataStructure)
            {
                case DataStructure.SeekCommonDates:
                    SeekCommonDates(request.Symbols);
                    break;
                case DataStructure.None:
                case DataStructure.FillGaps:
                    FillGaps(request.Symbols);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(DataStructure));
            }
        }

        void RestoreHistory(JALVANEXRequest request, JALVANEXDataSelection result, Dictionary<DateTime, DateTime> datesCombo)
        {
            // Only timeframes below Daily went through CheckIntradayData, so only they carry
            // synthetic dates to undo.
            if (request.Selection.Periodicity < ManagerPeriodicity.Daily)
            {
                if (datesCombo.Count > 0)
                {
                    // CheckIntradayData keeps the values of datesCombo unique, so inverting it
                    // with Add never meets a duplicate key.
                    var inversed = new Dictionary<DateTime, DateTime>();
                    foreach (var kvp in datesCombo)
                    {
                        inversed.Add(kvp.Value, kvp.Key);
                    }

                    // The snapshot is needed because assigning result.Data[key] while enumerating
                    // the same dictionary would invalidate the enumerator. Items are updated in
                    // place, and a date absent from the map is kept as it is.
                    foreach (var kvp in result.Data.ToList()) // clone
                    {
                        var updatedList = new List<JALVANEXDataItem>();
                        if (kvp.Value != null)
                        {
                            foreach (var item in kvp.Value)
                            {
                                if (inversed.ContainsKey(item.DateTime))
                                {
                                    item.DateTime = inversed[item.DateTime];
                                }

                                updatedList.Add(item);
                            }
                        }

                        result.Data[kvp.Key] = updatedList;
                    }

                    foreach (var kvp in result.Prices.ToList()) // clone
                    {
                        var updatedList = new List<JALVANEXPriceDataItem>();
                        if (kvp.Value != null)
                        {
                            foreach (var item in kvp.Value)
                            {
                                if (inversed.ContainsKey(item.Date))
                                {
                                    item.Date = inversed[item.Date];
                                }

                                updatedList.Add(item);
                            }
                        }

                        result.Prices[kvp.Key] = updatedList;
                    }
                }
            }
        }

        /// <summary>
        /// Re-keys intraday series onto consecutive days, one for each distinct bar time. For
        /// example, with an empty map the first unmapped time goes to DateTime.MinValue plus one
        /// day and the next to plus two days. A later benchmark continues after the largest day
        /// already used, and times that are already mapped keep their day.
        /// </summary>
        void CheckIntradayData(JALVANEXRequest request, Dictionary<DateTime, DateTime> datesCombo)
        {
            if (request.Selection.Periodicity >= ManagerPeriodicity.Daily)
            {
                return;
            }

            var date = datesCombo.Count == 0 ? DateTime.MinValue : datesCombo.Values.Max();
            foreach (var allDate in GetAllDates(request.Symbols))
            {
                if (!datesCombo.ContainsKey(allDate))
                {
                    date = date.AddDays(1);
                    // Keeps the mapped days unique, which RestoreHistory relies on when it inverts
                    // the map.
                    if (datesCombo.ContainsValue(date))
                    {
                        date = datesCombo.Values.Max().AddDays(1);
                    }
                    datesCombo.Add(allDate, date);
                }
            }

            foreach (var symbol in request.Symbols)
            {
                var data = symbol.Data.ToList(); // clone
                symbol.Data.Clear();
                foreach (var kvp in data) // clone
                {
                    // Every key is present, because GetAllDates above covered the keys of all
                    // symbols.
                    DateTime mappedDate = datesCombo[kvp.Key];
                    symbol.Data.Add(mappedDate, kvp.Value);
                }
            }
        }

        /// <summary>
        /// For each date seen on any symbol but missing on this one, copies the value of the first
        /// later key in the dictionary's enumeration order. With no later key it uses the last
        /// entry's value, or 0 when the symbol has no data. For example, with 10:00 and 12:00
        /// present, a missing 11:00 takes the 12:00 close.
        /// </summary>
        void FillGaps(List<JALVANEXSymbolDescription> symbols)
        {
            var allDates = GetAllDates(symbols);
            foreach (var symbol in symbols)
            {
                foreach (var date in allDates)
                {
                    if (!symbol.Data.ContainsKey(date))
                    {
                        bool found = false;
                        foreach (var sdDate in symbol.Data.Keys)
                        {
                            if (date < sdDate)
                            {
                                symbol.Data[date] = symbol.Data[sdDate];
                                found = true;
                                // Leaving the loop right after the write is required, because
                                // adding a key invalidates the Keys enumerator.
                                break;
                            }
                        }
                        if (!found)
                        {
                            symbol.Data[date] = symbol.Data.Count == 0 ? 0 : symbol.Data.Last().Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the union of every symbol's bar times, with no duplicates.
        /// </summary>
        HashSet<DateTime> GetAllDates(List<JALVANEXSymbolDescription> symbols)
        {
            var allDates = new HashSet<DateTime>();
            foreach (var symbol in symbols)
            {
                allDates.UnionWith(symbol.Data.Keys);
            }
            var toSort = allDates.ToList();
            toSort.Sort();
            allDates = new HashSet<DateTime>(toSort);
            return allDates;
        }

        /// <summary>
        /// Keeps only the dates present in every symbol. For example, if A has t1 and t2 and B has
        /// t2 and t3, only t2 remains in both.
        /// </summary>
        void SeekCommonDates(List<JALVANEXSymbolDescription> symbols)
        {
            HashSet<DateTime> allDates = new HashSet<DateTime>();
            foreach (var symbol in symbols)
            {
                foreach (var date in symbol.Data.Keys)
                {
                    bool present = !symbols.Any(x => !x.Data.ContainsKey(date));
                    if (!present)
                    {
                        continue;
                    }

                    if (!allDates.Contains(date))
                    {
                        allDates.Add(date);
                    }
                }
            }

            foreach (var symbol in symbols)
            {
                // ToList snapshots the keys so that removing entries does not break the
                // enumeration.
                foreach (var date in symbol.Data.Keys.ToList())
                {
                    if (!allDates.Contains(date))
                    {
                        symbol.Data.Remove(date);
                    }
                }
            }
        }

        /// <summary>
        /// Fills each symbol's Data with close prices keyed by trade date. When an earlier
        /// benchmark in the same call already fetched the symbol, the closes come from
        /// _cacheHistory; a cached entry that is empty is fetched again.
        /// </summary>
        async Task RequestHistory(JALVANEXRequest request, CancellationToken token)
        {
            foreach (var symbolData in request.Symbols)
            {
                if (_cacheHistory.ContainsKey(symbolData.Symbol) && _cacheHistory[symbolData.Symbol].Count > 0)
                {
                    foreach (var kvp in _cacheHistory[symbolData.Symbol])
                    {
                        symbolData.Data[kvp.Key] = kvp.Value;
                    }

                    continue;
                }

                var requestTime = DateTime.Now;
                HistoryRequestAnswer historyRequestAnswer = null;
                // A finite BarsCount asks for that many bars. Otherwise, a StartDate other than
                // UnixStart asks for the range from that date to now, and failing both, the range
                // starts at UnixStart; both range requests pass a timeout of 40.
                if (request.Selection.BarsCount != int.MaxValue)
                {
                    historyRequestAnswer = await DataManager.GetHistory(request.FeedName, symbolData.ManagerSymbol, request.Selection.Periodicity, request.Selection.Interval, request.Selection.BarsCount);
                }
                else if (request.Selection.StartDate != DateTimeExt.UnixStart)
                {
                    historyRequestAnswer = await DataManager.GetHistory(request.FeedName, symbolData.ManagerSymbol, request.Selection.Periodicity, request.Selection.Interval, request.Selection.StartDate, requestTime, timeout:40);   
                }
                else
                {
                    historyRequestAnswer = await DataManager.GetHistory(request.FeedName, symbolData.ManagerSymbol, request.Selection.Periodicity, request.Selection.Interval, DateTimeExt.UnixStart, requestTime, timeout:40);
                }

                // cache
                _cacheHistory[symbolData.Symbol] = new Dictionary<DateTime, double>();
                // The cache entry is replaced on each fetch, and a later bar with the same trade
                // date overwrites an earlier one in both dictionaries.
                foreach (var barData in historyRequestAnswer.Data)
                {
                    symbolData.Data[barData.TradeDate] = barData.ClosePrice;
                    _cacheHistory[symbolData.Symbol][barData.TradeDate] = barData.ClosePrice;
                }
            }
        }
        
        /// <summary>
        /// Each result carries one benchmark price series, which is sorted by date and stored under
        /// P.K.Symbol; a later result with the same symbol replaces an earlier one.
        /// </summary>
        Dictionary<string, List<JALVANEXPriceDataItem>> GetPrices(JALVANEXResult[] results)
        {
            Dictionary<string, List<JALVANEXPriceDataItem>> dictionary = new Dictionary<string, List<JALVANEXPriceDataItem>>();

            foreach (var result in results)
            {
                if (result != null)
                {
                    var ppP = result.Message.Prices.P;
                    dictionary[ppP.K.Symbol] = ppP.V.OrderBy(x => x.Date).ToList();
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Each result's per-security lists are sorted by time and stored by security. A
        /// constituent found in several benchmark results keeps the list from the last non-null
        /// result.
        /// </summary>
        Dictionary<SymbolSecurity, List<JALVANEXDataItem>> GetData(JALVANEXResult[] results)
        {
            var dictionary = new Dictionary<SymbolSecurity, List<JALVANEXDataItem>>();

            foreach (var result in results)
            {
                if (result != null)
                {
                    var jalvanexDictionaries = result.Message.JALVANEXValues.Values;
                    if (jalvanexDictionaries != null)
                    {
                        foreach (JALVANEXDictionary pair in jalvanexDictionaries)
                        {
                            dictionary[pair.Key] = pair.Values.OrderBy(x => x.DateTime).ToList();
                        }
                    }
                }
            }
            return dictionary;
        }
    }
}
