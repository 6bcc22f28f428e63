/*
 * Keeps a local price-bar history for each symbol up to date by pulling bars from a connected live
 * feed and storing them in two files. The first is a protobuf-serialized metadata record at the
 * symbol's FilePath, holding the provider, time frame, bars-file name and the covered
 * FromDate/ToDate range. The second is a bars file with one JSON bar per line, newest first.
 * DownloadDataForSymbol first fetches everything after the stored ToDate, then backfills history
 * before FromDate. SaveDataByTimeFrame splits intraday ranges into batches, and SaveDataRange
 * trims each batch against the stored range, writes it to the front or end of the bars file, then
 * rewrites the metadata. The static loaders read the metadata and newest bars back on a background
 * thread and log failures rather than throwing.
 */
using CommonObjects;
using Modulus.TradeScript;
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Telerik.WinControls;
using Utils = M4.Utils;

namespace M4
{    
    /// <summary>
    /// Holds no state of its own; all progress lives in the DowloadedData record passed between
    /// methods and saved after each written batch.
    /// </summary>
    public class FeedsDataDownloader
    {
        /// <summary>
        /// Extension of the bars file created, under a new GUID name, next to the metadata file
        /// when a symbol has no stored record.
        /// </summary>
        const string DOWNLOADED_BARS_DATA_EXTENSION = ".brs";
        /// <summary>
        /// Runs a refresh pass and then a backfill pass, continuing after a failed first pass.
        /// Errors from both are gathered and rethrown as one exception only after both have run.
        /// The progress bar goes only to the backfill pass.
        /// </summary>
        public async Task DownloadDataForSymbol(PortfolioSymbol symbol, IProgressBar progressBar = null, CancellationToken cancellationToken = default)
        {
            // Start-of-history marker: a fresh record's ToDate is set to it, equality with it
            // marks a first download, and it is the lower bound of backfill.
            var minimumDate = new DateTime(1962, 1, 1);
            DowloadedData downloadedData = null;
            if (File.Exists(symbol.FilePath))
            {
                // Null comes back when the file is missing or fails to deserialize. Either way a
                // fresh record with a new bars file is built below, so the old bars file is not
                // reused.
                downloadedData = await LoadDownloadedData(symbol.FilePath, cancellationToken);
            }

            DateTime to;
            if (downloadedData == null)
            {
                var dir = Path.GetDirectoryName(symbol.FilePath);
                Utils.CreateDirectoryIfNotExist(dir);
                downloadedData = new DowloadedData()
                {
                    ProviderName = symbol.ProviderName,
                    SymbolName = symbol.Name,
                    TimeFrame = symbol.TimePeriod,
                    ToDate = minimumDate,
                    BarsFile = Path.Combine(dir, Guid.NewGuid().ToString() + DOWNLOADED_BARS_DATA_EXTENSION)
                };
            }

            // On a first download the single pass from the marker to now already covers all
            // history, so the backfill pass is skipped.
            var isInitial = minimumDate == downloadedData.ToDate;
            
            to = DateTime.Now;

            var exceptionsCombined = string.Empty;
            try
            {
                // Runs from the stored ToDate to now. On a first download this means all history;
                // otherwise only bars newer than those stored.
                await SaveDataByTimeFrame(symbol, downloadedData, downloadedData.ToDate, to, cancellationToken);
            }
            catch(Exception ex)
            {
                // Recorded, not rethrown, so the backfill still runs after a failed refresh.
                exceptionsCombined += ex.Message + Environment.NewLine;
            }

            try
            {
                if (!cancellationToken.IsCancellationRequested && !isInitial)
                {
                    // Backfills only when stored history starts more than 730 days after the
                    // marker. A FromDate 1000 days past it triggers a request from the marker up
                    // to FromDate; one 500 days past does not.
                    if ((downloadedData.FromDate.Value - minimumDate).TotalDays > 365 * 2)
                    {                        
                        await SaveDataByTimeFrame(symbol, downloadedData, minimumDate, downloadedData.FromDate.Value, cancellationToken, progressBar);
                    }
                }
            }
            catch(Exception ex)
            {
                exceptionsCombined += ex.Message;
            }

            if(!string.IsNullOrEmpty(exceptionsCombined))
            {
                // Only the messages, joined by newlines, reach the caller; the original exception
                // types and stack traces are not carried over.
                throw new Exception(exceptionsCombined);
            }
        }

        /// <summary>
        /// Only Tick, Minute and Hourly ranges longer than one batch are split; every other time
        /// frame goes out as a single SaveDataRange call for the whole range.
        /// </summary>
        private async Task SaveDataByTimeFrame(PortfolioSymbol symbol, DowloadedData item, DateTime from, DateTime to, CancellationToken cancellationToken, IProgressBar progressBar = null)
        {
            switch (item.TimeFrame)
            {
                case TimePeriod.Tick:
                case TimePeriod.Minute:
                case TimePeriod.Hourly:
                    // Batch width in days: 3 for Tick and Minute, 200 for Hourly.
                    var daysToLoad = 3;
                    if (item.TimeFrame == TimePeriod.Hourly)
                    {
                        daysToLoad = 200;
                    }
                    if ((to - from).TotalDays > daysToLoad)
                    {
                        // Example: a 10-day minute range with 3-day batches gives 10 / 3 = 3
                        // steps. Batches are then walked backwards from to, as to-3, to-6 and so
                        // on, or forwards from from when refreshing past the stored end, so each
                        // newer batch lands in front of the previous one in the bars file.
                        int originalSteps = (int)(to - from).TotalDays / daysToLoad;
                        int totalSteps = originalSteps;
                        // Registers the computed step count before the loop. The loop bounds below
                        // can run one batch more than this count.
                        progressBar?.AddStepsCount(originalSteps);
                        var originalFrom = from;
                        var originalTo = to;
                        // Forward mode applies only when extending past stored data, that is when
                        // history exists and from is at or after ToDate. Initial loads and
                        // backfill walk backwards, newest batch first, which matches SaveDataRange
                        // appending older bars to the end of the file.
                        var forward = item.FromDate.HasValue && from >= item.ToDate;
                        from = forward ? originalFrom : to.AddDays(-daysToLoad);
                        to = forward ? from.AddDays(daysToLoad) : to;
                        // Forward stops once a batch end reaches originalTo plus a width; backward
                        // stops once a batch start is a full width before originalFrom. With from
                        // at day 0, to at day 10 and width 3, backward batches start at 7, 4, 1
                        // and -2, and the loop ends at -5.
                        while (forward ? (to - originalTo).TotalDays < daysToLoad : (from - originalFrom).TotalDays > -daysToLoad)
                        {
                            // Cancellation is checked only between batches; each SaveDataRange
                            // call gets the default token.
                            if (cancellationToken.IsCancellationRequested)
                            {
                                break;
                            }

                            bool saved = false;
                            try
                            {
                                saved = await SaveDataRange(symbol, item, from, to, default);
                            }
                            catch (Exception)
                            {
                                // A failure on the first batch propagates to the caller. After a
                                // step has been counted, failures are swallowed and the batch
                                // counts as unsaved, so forward mode goes on and backward mode
                                // stops below.
                                if (originalSteps == totalSteps)
                                {
                                    throw;
                                }
                            }

                            // Both ends shift by one width, so neighbouring batches share a
                            // boundary instant; SaveDataRange trims the duplicate bar.
                            var step = forward ? daysToLoad : -daysToLoad;
                            from = from.AddDays(step);
                            to = to.AddDays(step);
                            // The extra boundary batch finds originalSteps at zero and leaves the
                            // progress bar alone.
                            if (originalSteps > 0)
                            {
                                progressBar?.GoToNextStep();
                                originalSteps--;
                            }
                            // When walking backwards, an empty or failed batch is taken as the end
                            // of available history. The steps not yet taken are credited to the
                            // progress bar so it still completes.
                            if (!saved && !forward)
                            {
                                if (originalSteps > 0)
                                {
                                    progressBar?.IncrementStepsProgress(originalSteps);
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Range fits in one batch; its saved flag is not used.
                        await SaveDataRange(symbol, item, from, to, default);
                    }
                    return;
                case TimePeriod.Daily:
                case TimePeriod.Weekly:
                case TimePeriod.Monthly:
                case TimePeriod.Quartely:
                case TimePeriod.Yearly:
                // These time frames, and any unlisted value, use one request whatever the range
                // length; maxCount in LoadDataFromLiveProvider bounds the bars returned.
                default:
                    await SaveDataRange(symbol, item, from, to, default);
                    break;
            }
        }

        /// <summary>
        /// Returns true only when at least one bar outside the stored range was written.
        /// </summary>
        private async Task<bool> SaveDataRange(PortfolioSymbol symbol, DowloadedData item, DateTime from, DateTime to, CancellationToken cancellationToken = default)
        {
            List<BarData> data = await LoadDataFromLiveProvider(item.ProviderName, item.SymbolName, item.TimeFrame, from, to, cancellationToken);
            if (data == null || data.Count == 0)
            {
                return false;
            }
            // Newest first, the order kept in the bars file, so data[0] is the newest bar and the
            // last element the oldest.
            data = data.OrderByDescending(d => d.TradeDate).ToList();
            
            // A range ending at or before FromDate is older history and is appended to the file;
            // any other range counts as newer and is prepended. With no stored range yet, the
            // batch is appended.
            var shouldAppendToDownloadedData = !item.FromDate.HasValue || to <= item.FromDate.Value;
            if (shouldAppendToDownloadedData)
            {
                if (item.FromDate.HasValue)
                {
                    // Drops overlapping bars from the newest end; i stays 0 because each RemoveAt
                    // shifts the next bar into place. With FromDate 10:00 and fetched bars 10:02,
                    // 10:00 and 9:58, only 9:58 is kept.
                    var i = 0;
                    while (data.Count > 0 && data[i].TradeDate >= item.FromDate.Value)
                    {
                        data.RemoveAt(i);
                    }
                }
            }
            else
            {                
                // Drops already stored bars from the oldest end, moving i back as the list
                // shrinks. With ToDate 10:00 and bars 10:04, 10:02 and 10:00, the first two are
                // kept.
                var i = data.Count - 1;
                while(data.Count > 0 && data[i].TradeDate <= item.ToDate)
                {
                    data.RemoveAt(i);
                    i--;
                }                
            }

            // If writing throws, the exception propagates and the metadata below stays unchanged.
            await SaveDownloadedDataBars(item, data, shouldAppendToDownloadedData);

            // When every fetched bar overlapped stored data, nothing new was written. FromDate and
            // ToDate are not updated, and the caller sees false.
            if (data.Count == 0)
            {
                return false;
            }
            try
            {
                // Each end moves to a bar date, not to the request bound, and only when the
                // request extended that side. A refresh to now whose newest bar is earlier sets
                // ToDate to that bar, and the next refresh starts from it.
                if (!item.FromDate.HasValue || from < item.FromDate)
                {
                    item.FromDate = data.Last().TradeDate;
                }
                if (to > item.ToDate)
                {
                    item.ToDate = data.First().TradeDate;
                }
                // The whole record is rewritten after every saved batch, so the stored range is
                // current after each one.
                using (var fs = new FileStream(symbol.FilePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Serializer.Serialize(fs, item);
                }
            }
            catch (Exception ex)
            {
                // Logged only; the bars are already written, so true is still returned.
                frmMain.GInstance.WriteOutput(ex);                
            }
            return true;
        }

        /// <summary>
        /// Each bar is JSON on a single line, with any newlines in the text replaced by spaces,
        /// because LoadDownloadedDataBars reads one bar per line.
        /// </summary>
        private async Task SaveDownloadedDataBars(DowloadedData data, List<BarData> bars, bool append)
        {
            if (!append)
            {
                // New bars are written to a temporary file, followed by every existing line. The
                // result is then copied over the bars file, so the newest bars come first.
                string tempfile = Path.GetTempFileName();

                using (StreamWriter writer = new StreamWriter(tempfile))
                {                    
                    using (StreamReader reader = new StreamReader(data.BarsFile))
                    {
                        foreach (var bar in bars)
                        {
                            await writer.WriteLineAsync(JsonConvert.SerializeObject(bar).Replace(Environment.NewLine, " "));
                        }
                        while (!reader.EndOfStream)
                        {
                            await writer.WriteLineAsync(reader.ReadLine());
                        }
                    }
                }
                File.Copy(tempfile, data.BarsFile, true);
            }
            else
            {
                try
                {
                    // AppendAllLines creates the file when it is missing, which is how the first
                    // batch creates the bars file.
                    File.AppendAllLines(data.BarsFile, bars.Select(b => JsonConvert.SerializeObject(b).Replace(Environment.NewLine, " ")));
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A count of 0 means all lines. Reading starts at the top of the file, so count picks the
        /// newest bars, and the list is reversed to come back oldest first. A file holding D5 to D1
        /// with count 2 yields D4, D5.
        /// </summary>
        public static Task<List<BarData>> LoadDownloadedDataBars(DowloadedData data, long count, CancellationToken cancellationToken = default)
        {
            var res = new TaskCompletionSource<List<BarData>>();
            if (count == 0)
            {
                count = long.MaxValue;
            }
            // Runs on a ThreadManager background thread, and the task is completed with a list
            // rather than faulted. On cancellation the caller gets the bars read so far, reversed.
            // On a read error the exception is logged and the partial list stays in file order.
            ThreadManager.Manager.StartNewBackgroundThread(async () =>
            {
                var result = new List<BarData>();
                try
                {
                    if (File.Exists(data.BarsFile))
                    {                        
                        using (StreamReader reader = new StreamReader(data.BarsFile))
                        {
                            while (!reader.EndOfStream && count > 0)
                            {
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    break;
                                }                                
                                var line = await reader.ReadLineAsync();
                                // A line that is not one whole bar throws and ends the read
                                // through the catch below.
                                var barData = JsonConvert.DeserializeObject<BarData>(line);                                
                                result.Add(barData);
                                count--;
                            }
                            result.Reverse();
                        }
                    }
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);                    
                }
                res.TrySetResult(result);
            });
            return res.Task;
        }

        /// <summary>
        /// Yields null instead of throwing when the file is missing or cannot be deserialized, and
        /// logs the error; DownloadDataForSymbol treats null as no stored history.
        /// </summary>
        public static Task<DowloadedData> LoadDownloadedData(string path, CancellationToken cancellationToken = default)
        {
            var res = new TaskCompletionSource<DowloadedData>();
            ThreadManager.Manager.StartNewBackgroundThread(() =>
            {
                DowloadedData result = null;
                try
                {
                    if (File.Exists(path))
                    {
                        using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            result = Serializer.Deserialize<DowloadedData>(fs);
                        }
                    }
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);                    
                }
                res.TrySetResult(result);
            });
            return res.Task;
        }        

        /// <summary>
        /// Returns null when no running matching feed exists or the request throws, and otherwise
        /// whatever Data the answer holds, even with an error. Nothing is thrown, so SaveDataRange
        /// sees these cases as an empty batch.
        /// </summary>
        private async Task<List<CommonObjects.BarData>> LoadDataFromLiveProvider(string providerName, string symbol, TimePeriod timeFrame, DateTime beginTime, DateTime endTime, CancellationToken cancellationToken = default)
        {            
            var feeds = frmMain.GInstance.DataManager.GetFeedsKeys();

            var provider = FeedName(providerName);

            // Picks the first feed whose normalized key contains the normalized provider name and
            // is not Stopped. Matching is by containment, so "feed" matches a key "My Feed 2"
            // normalized to "myfeed2".
            var feed = feeds
                .FirstOrDefault(f => FeedName(f.Item1).Contains(provider) && f.Item2 != FeedStatus.Stopped);

            List<CommonObjects.BarData> result = null;
            try
            {                
                // Per-request bar cap: 43200 (30*24*60) for Tick, 21600 for Minute, 2000 Hourly,
                // 600 Daily, 300 Weekly and Monthly, and this default 40 for Quartely and Yearly.
                int maxCount = 40;

                var periodicity = timeFrame.ToManagerPeriodicity();
                int compression = 1;

                switch (timeFrame)
                {
                    case TimePeriod.Tick:
                        maxCount = 30 * 24 * 60;
                        break;
                    case TimePeriod.Minute:
                        maxCount = 15 * 24 * 60;
                        break;
                    case TimePeriod.Hourly:
                        maxCount = 2000;
                        break;
                    case TimePeriod.Daily:
                        maxCount = 2 * 300;
                        break;

                    case TimePeriod.Weekly:
                    case TimePeriod.Monthly:
                        maxCount = 300;
                        break;
                    case TimePeriod.Quartely:
                        // Quartely asks with compression 3; every other time frame uses 1.
                        compression = 3;
                        break;
                    case TimePeriod.Yearly:
                        break;
                }

                if (feed != null)
                {
                    string description = $"{symbol} {periodicity} beginning at {beginTime.ToString()} from {providerName}";
                    frmMain.GInstance.WriteOutput(
                        "Starting downloading, symbol - " + description,
                            OutputIcon.Info, OutputType.Messages);

                    var historyRequestAnswer = await frmMain.GInstance.DataManager.GetHistory(
                        feed.Item1,
                        new CommonObjects.ManagerSymbol(symbol),
                        periodicity,
                        compression,
                        beginTime,
                        endTime,
                        maxCount,
                        cancellationToken);

                    result = historyRequestAnswer.Data;

                    var downloadResultDescription = "Downloading of symbol - " + description + " ended with";
                    // An error answer is only logged, as an info message, and result keeps the
                    // Data it carried.
                    if (historyRequestAnswer.HasError)
                    {
                        frmMain.GInstance.WriteOutput(downloadResultDescription + " error: " + historyRequestAnswer.ErrorMessage + ".",
                            OutputIcon.Info, OutputType.Messages);
                    }
                    else
                    {
                        frmMain.GInstance.WriteOutput($"{downloadResultDescription} {result.Count} bars.",
                            OutputIcon.Info, OutputType.Messages);
                    }
                }
                else
                {
                    frmMain.GInstance.WriteWarningOutput("Feed '" + providerName + "' not found or not connected!", OutputIcon.Warning, OutputType.Alerts);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            return result;
        }

        [Obsolete()]
        private async Task<List<CommonObjects.BarData>> LoadDataFromYahoo(string symbol, TimePeriod timeFrame, DateTime beginTime, DateTime endTime)
        {
            List<CommonObjects.BarData> Data = null;
            try
            {
                using (WebClient web = new WebClient())
                {
                    List<CommonObjects.BarData> tmpData = new List<CommonObjects.BarData>(10000);
                    string interval = "d";
                    switch (timeFrame)
                    {
                        case TimePeriod.Weekly:
                            interval = "w";
                            break;
                        case TimePeriod.Monthly:
                        case TimePeriod.Quartely:
                        case TimePeriod.Yearly:
                            interval = "m";
                            break;
                    }
                    string URL = string.Format("http://ichart.finance.yahoo.com/table.csv?s={0}&a={1}&b={2}&c={3}&g={4}",
                                                symbol, beginTime.Month - 1, beginTime.Day - 1, beginTime.Year, interval);
                    string[] quotes = (await web.DownloadStringTaskAsync(URL)).Replace("r", "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

                    double prevCoeff = double.NaN;
                    string strAdjClose = "Adj Close";
                    for (int i = quotes.Length - 1; i > 0; i--)
                    {
                        if (quotes[i].Replace("n", "").Trim() == "")
                            continue;

                        string[] data = quotes[i].Split(',');
                        CommonObjects.BarData BD = CommonObjects.BarFactory.Create(
                            Convert.ToDateTime(data[0]),
                            ToDouble(data[1]),
                            ToDouble(data[2]),
                            ToDouble(data[3]),
                            ToDouble(data[4]),
                            ToDouble(data[5]));
                        BD.AdditionalFields.Add(strAdjClose, (decimal)ToDouble(data[6]));

                        double coeff = BD.ClosePrice / (double)BD.AdditionalFields[strAdjClose];

                        // Correction for stock splits
                        if (!double.IsNaN(prevCoeff))
                        {
                            double kSplit = prevCoeff / coeff;
                            if (kSplit < 0.9 || kSplit > 1.1)
                            {
                                decimal kSplitDecimal = (decimal)kSplit;
                                for (int j = 0; j < tmpData.Count; j++)
                                {
                                    BarData earlierBar = tmpData[j];
                                    earlierBar.OpenPrice = earlierBar.OpenPrice / kSplit; ;
                                    earlierBar.HighPrice = earlierBar.HighPrice / kSplit;
                                    earlierBar.LowPrice = earlierBar.LowPrice / kSplit;
                                    earlierBar.ClosePrice = earlierBar.ClosePrice / kSplit;
                                    earlierBar.AdditionalFields[strAdjClose] = earlierBar.AdditionalFields[strAdjClose] / kSplitDecimal;
                                    earlierBar.Volume = earlierBar.Volume * kSplit;
                                }
                            }
                        }
                        prevCoeff = coeff;
                        tmpData.Add(BD);
                    }
                    Data = tmpData;
                }
            }
            catch (WebException wex)
            {
                if (wex.Message.Contains("404"))
                {
                    frmMain.GInstance.WriteWarningOutput("Symbol " + symbol + " does not exist!", OutputIcon.Warning, OutputType.Alerts);
                }
                else if (wex.Message.Contains("504"))
                {
                    RadMessageBox.Show("Yahoo service is not available right now!", "Warning", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                }
                else
                {
                    frmMain.GInstance.WriteOutput(wex);
                    throw;
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
                throw;
            }
            return Data;
        }

        /// <summary>
        /// Normalizes a name for matching by trimming, lowercasing and removing spaces, so " My
        /// Feed " becomes "myfeed".
        /// </summary>
        static internal string FeedName(string feedName)
        {
            return feedName.Trim().ToLower().Replace(" ", "");
        }
        /// <summary>
        /// Parses with the current culture's number format; null gives 0 and text that is not a
        /// number throws FormatException.
        /// </summary>
        static internal double ToDouble(string value)
        {
            return Convert.ToDouble(value);
        }
    }
}
