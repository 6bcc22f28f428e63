/*
 * Recomputes and caches indicator signal dates for a market scanner. AddUpdateCache marks the
 * scanner busy, validates its indicator-column scripts and runs CalculateData. It then writes the
 * signal records to a binary data file and re-saves the scanner's store wrapper. CalculateData
 * pulls bar history per symbol from the data manager, starting after the last stored calculation,
 * and feeds every bar into one Alert per indicator column; OnAlert stores the current bar's date
 * in the current column's record. TestScripts must run before GetScriptFromText because it fills
 * the formula list used for substitution, and IsCalculating allows one run at a time per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading.Tasks;
using CommonObjects;
using CutomUI;
using M4.Chart.ChartTools.TSIndicators.Custom;
using Modulus.TradeScript;
using ProtoBuf;

namespace M4
{
    public class MktScannerCalculator
    {
        /// <summary>
        /// Sub-folder of the documents folder that holds the per-time-frame signal files
        /// (*.mktdat); IsInDataFolder only accepts paths under it.
        /// </summary>
        private const string MKT_DATAFOLDER = "MarketScanners_SignalsData";
        private readonly ctlProgressBar _progressBar;
        private readonly IDataManager _dataManager;
        private readonly MktScannerManager _manager = MktScannerManager.Instance;
        private ScriptManager _scriptManager;
        /// <summary>
        /// Alerts built for each symbol in the current run; a symbol already present is skipped, so
        /// a symbol listed twice is calculated once.
        /// </summary>
        private readonly Dictionary<ManagerSymbol, List<Alert>> SymbolsAlerts = new Dictionary<ManagerSymbol, List<Alert>>();
        /// <summary>
        /// Signal records produced by the last CalculateData run; this is the list SaveData writes.
        /// </summary>
        private List<MarketScannerSignals> SymbolsSignalsData;
        /// <summary>
        /// Date of the bar being appended right now; OnAlert reads it, so it must be set before
        /// each AppendBar.
        /// </summary>
        private DateTime _signalDate;
        /// <summary>
        /// Record for the symbol and column being processed; OnAlert adds dates to it.
        /// </summary>
        private MarketScannerSignals _currentSignalsData;
        private MarketScanner _currentScanner;
        /// <summary>
        /// Taken when a calculation starts; used as the history end date and stored as
        /// LastCalculatedDate on every record and on the time-frame key.
        /// </summary>
        public DateTime? LastCalculation { get; private set; }
        public bool IsCalculating { get; private set; }
        /// <summary>
        /// Default formulas plus custom indicators, filled by TestScripts and read by
        /// GetScriptFromText.
        /// </summary>
        private List<ItemWrapper> _formulas;

        public MktScannerCalculator(ctlProgressBar progressBar, IDataManager dataManager)
        {
            if (dataManager == null)
                throw new Exception("Data Manager cannot be null!");

            _scriptManager = new ScriptManager();
            _progressBar = progressBar;
            _dataManager = dataManager;
        }

        #region External Calls

        /// <summary>
        /// Returns an empty string on success, otherwise a message saying why the cache was not
        /// updated; exceptions are caught and returned as their message rather than thrown.
        /// </summary>
        public async Task<string> AddUpdateCache(string name, TimeFrame tf)
        {
            if (IsCalculating)
            {
                return "Calculator is busy!";
            }
            IsCalculating = true;
            string error = "";
            try
            {
                // Marks the scanner busy in the manager for the whole run; the finally block
                // removes the mark on every exit path after this point.
                _manager.AddRemoveRsPortfolio(name, false);
                if (_manager.ComponentsByName.ContainsKey(name))
                {
                    var portfolioItem = _manager.ComponentsByName[name];
                    if (portfolioItem != null)
                    {
                        var selection = StoreSecurity.GetWrappedObject<MarketScanner>(portfolioItem);
                        if (selection != null)
                        {
                            // Only a scanner whose non-empty column scripts all validate is
                            // calculated; the time frame is set before CalculateData because the
                            // history request and the data-file key both read it.
                            if (_dataManager == null || !await TestScripts(selection))
                            {
                                error = "Scripts validation failed.";
                            }
                            else
                            {
                                selection.TimeFrame = tf;
                                _currentScanner = selection;
                                await CalculateData();
                            }
                        }
                        else
                        {
                            error = "Get Portfolio item error.";
                        }

                        // Nothing is written when an error was recorded or no calculation produced
                        // data.
                        if (string.IsNullOrWhiteSpace(error) && SymbolsSignalsData != null)
                        {
                            var folder = Path.Combine(PathConstants.MyDocuments, MKT_DATAFOLDER);
                            // The caching steps below run only when this call returns false.
                            if (!Utils.CreateDirectoryIfNotExist(folder))
                            {
                                var existingDataFiles = Directory.GetFiles(folder, "*.mktdat").ToList();
                                string dataCacheName = null;
                                var dtf = new DownloadedTimeFrame(tf);
                                // A time frame with no data file yet gets a new GUID-named path;
                                // the loop draws GUIDs until the name is not among existing files,
                                // or takes the first one when the manager holds no components.
                                if (!selection.DataFilesByTimeFrame.ContainsKey(dtf))
                                {
                                    var uniqueFile = true;
                                    while (uniqueFile)
                                    {
                                        Guid newGuid = Guid.NewGuid();
                                        dataCacheName = Path.Combine(folder, newGuid + ".mktdat");
                                        if (!existingDataFiles.Contains(dataCacheName) ||
                                            _manager.ComponentsByName.Count == 0)
                                        {
                                            uniqueFile = false;
                                        }
                                    }

                                    dtf.LastCalculatedDate = LastCalculation;
                                    selection.DataFilesByTimeFrame.Add(dtf, dataCacheName);
                                }
                                else
                                {
                                    // Finds the stored key equal to dtf so that the date change
                                    // lands on the dictionary's own key object, not on the new
                                    // local instance.
                                    selection.DataFilesByTimeFrame.Keys.FirstOrDefault(k => k.Equals(dtf)).LastCalculatedDate = LastCalculation;
                                }

                                // SaveData reads the path just registered for this time frame, so
                                // it must come after the dictionary update.
                                SaveData();

                                var wrap = new ItemWrapper();
                                wrap.DeserializedData = selection;
                                wrap.Name = selection.Name;
                                wrap.Type = StoreItemType.Scanner;
                                // The scanner, now carrying the updated file map, is
                                // protobuf-serialized, then encrypted with the previous
                                // SerializedData passed as the second argument; the wrapper then
                                // replaces the stored one under the scanner's name.
                                var newData = selection.ProtoSerialize();
                                wrap.SerializedData = StoreSecurity.EncryptStoreData(newData, portfolioItem.SerializedData);

                                _manager.ComponentsByName.AddOrUpdate(selection.Name, wrap,
                                    (key, oldValue) => wrap);

                                SaveItem(wrap);

                                // Listeners are told the scanner was edited, with the previous
                                // name equal to the current one.
                                _manager.CallSelectionsUpdated(name, Operations.Edit);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                IsCalculating = false;
                _manager.AddRemoveRsPortfolio(name, true);
            }
            return error;
        }

        /// <summary>
        /// Writes the wrapper with protobuf to &lt;Scanners&gt;/&lt;Name&gt;.scn; FileExtension is
        /// ".scn", so filePath and fileName name the same file. An existing file is first moved to
        /// a uniquely named .bak file, and if that move fails a file-locked message is shown and
        /// nothing is written. If serialization fails, the backup is moved back over any partial
        /// file; on success the backup is deleted.
        /// </summary>
        private void SaveItem(ItemWrapper item)
        {
            var folder = Path.Combine(PathConstants.MyDocuments, MktScannerManager.FolderName);
            var filePath = item.Name + MktScannerManager.FileExtension;
            filePath = Path.Combine(folder, filePath);
            // ReSharper disable once UnusedVariable
            var portfolio = StoreSecurity.GetWrappedObject<MarketScanner>(item);
            string fileName = Path.Combine(folder, item.Name + ".scn");
            string backupFile = null;
            if (File.Exists(fileName))
            {
                try
                {
                    backupFile = fileName + "." + Guid.NewGuid().ToString("N") + ".bak";
                    File.Move(fileName, backupFile);
                }
                catch (Exception)
                {
                    ExceptionsHelper.FileLocked.Show(new[] { filePath });
                    return;
                }

                // Replaces the cached wrapper under this name so the manager holds the instance
                // being written.
                ItemWrapper removed;
                _manager.ComponentsByName.TryRemove(item.Name, out removed);
                _manager.ComponentsByName.TryAdd(item.Name, item);
            }

            Utils.CreateDirectoryIfNotExist(folder);
            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    Serializer.Serialize(stream, item);
                }
            }
            catch (Exception ex)
            {
                if (backupFile != null)
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    File.Move(backupFile, fileName);
                    backupFile = null;
                }

                ExceptionsHelper.Serialization.Show(new[] { ex.Message });
            }

            if (backupFile != null)
            {
                File.Delete(backupFile);
            }
        }

        /// <summary>
        /// Writes SymbolsSignalsData with BinaryFormatter to the file registered for the current
        /// scanner's time frame; the key must already exist, which AddUpdateCache ensures. A path
        /// outside the data folder is swapped for a new GUID-named path inside it and stored back
        /// in the map. FileMode.Create overwrites any earlier contents.
        /// </summary>
        private void SaveData()
        {
            var tf = new DownloadedTimeFrame(_currentScanner.TimeFrame);
            var cash = _currentScanner.DataFilesByTimeFrame[tf];
            if (!IsInDataFolder(cash))
            {
                cash = Path.Combine(PathConstants.MyDocuments, MKT_DATAFOLDER, Guid.NewGuid() + ".mktdat");
                _currentScanner.DataFilesByTimeFrame[tf] = cash;
            }
            IFormatter formatter = new BinaryFormatter();
            using (Stream stream = new FileStream(cash, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, SymbolsSignalsData);
            }
        }

        /// <summary>
        /// Returns the stored records for the scanner's time frame. Returns null when no file is
        /// registered, the path lies outside the data folder, or the file is missing. The data
        /// folder is created as a side effect.
        /// </summary>
        public static List<MarketScannerSignals> LoadExistingSignalsData(MarketScanner selection, TimeFrame tf)
        {
            List<MarketScannerSignals> tfData = null;
            var dataFolder = Path.Combine(PathConstants.MyDocuments, MKT_DATAFOLDER);
            Utils.CreateDirectoryIfNotExist(dataFolder);
            IFormatter formatter = new BinaryFormatter();
            var dtf = new DownloadedTimeFrame(tf);
            if (selection.DataFilesByTimeFrame.ContainsKey(dtf))
            {
                var path = selection.DataFilesByTimeFrame[dtf];
                if (path != null && IsInDataFolder(path) && File.Exists(path))
                {
                    using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        tfData = (List<MarketScannerSignals>)formatter.Deserialize(stream);
                    }
                }
            }
            return tfData;
        }

        /// <summary>
        /// Compares full paths case-insensitively against the data folder with exactly one trailing
        /// separator, so a sibling such as MarketScanners_SignalsData2 fails the prefix test. Null
        /// or empty paths, and paths that make GetFullPath throw, give false.
        /// </summary>
        private static bool IsInDataFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            try
            {
                var root = Path.GetFullPath(Path.Combine(PathConstants.MyDocuments, MKT_DATAFOLDER))
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds SymbolsAlerts and SymbolsSignalsData from scratch for _currentScanner. Symbols
        /// whose history request returns null or an error add no records to SymbolsSignalsData and
        /// do not advance the progress bar.
        /// </summary>
        private async Task CalculateData()
        {
            SymbolsAlerts.Clear();
            SymbolsSignalsData = new List<MarketScannerSignals>();
            // A single symbol gets no step count; only runs with several symbols show stepped
            // progress.
            if (_currentScanner.Symbols.Count > 1)
            {
                _progressBar.SetStepsCount(_currentScanner.Symbols.Count);
            }

            _progressBar.SetText("Priming scanner, please wait...");

            var existingData = LoadExistingSignalsData(_currentScanner, _currentScanner.TimeFrame);
            // Taken once so every symbol shares the same end date and stored calculation time.
            LastCalculation = DateTime.Now;

            int counter = 0;
            while (counter < _currentScanner.Symbols.Count)
            {
                var symbol = _currentScanner.Symbols[counter];
                if (SymbolsAlerts.ContainsKey(symbol))
                {
                    counter++;
                    continue;
                }

                _progressBar.SetText(symbol.Name);
                // Pumps the Windows message queue so the progress text repaints while the loop
                // runs.
                System.Windows.Forms.Application.DoEvents();

                // History starts at the Unix epoch unless the first stored record for this symbol
                // has a LastCalculatedDate; only bars from that date on are then requested.
                var startDate = DateTimeExt.UnixStart;
                var existingSymbolData = existingData?.Where(d => d.Symbol.Equals(symbol))?.ToList();
                if (existingSymbolData != null)
                {
                    var lastNew = existingSymbolData.FirstOrDefault();
                    if (lastNew != null && lastNew.LastCalculatedDate.HasValue)
                    {
                        startDate = lastNew.LastCalculatedDate.Value;
                    }
                }

                var answer = await _dataManager.GetHistory(_currentScanner.SelectedFeed, symbol,
                    _currentScanner.TimeFrame.Periodicity, _currentScanner.TimeFrame.Interval, startDate,
                    LastCalculation.Value);

                if (answer != null && !answer.HasError)
                {
                    SymbolsAlerts.Add(symbol, new List<Alert>());
                    foreach (var column in _currentScanner.IndicatorColumns)
                    {
                        _currentSignalsData = null;
                        if (existingSymbolData != null)
                        {
                            // An existing record for this column is reused, so new signal dates
                            // join those already stored; otherwise a fresh record with an empty
                            // date list is created.
                            _currentSignalsData = existingSymbolData.FirstOrDefault(s => s.IndicatorColumn == column.Key);
                        }

                        if (_currentSignalsData == null)
                        {
                            _currentSignalsData = new MarketScannerSignals()
                            {
                                Symbol = symbol,
                                LastCalculatedDate = LastCalculation,
                                TimeFrame = _currentScanner.TimeFrame,
                                IndicatorColumn = column.Key,
                                SignalDates = new List<DateTime>()
                            };
                        }
                        _currentSignalsData.LastCalculatedDate = LastCalculation;
                        SymbolsSignalsData.Add(_currentSignalsData);

                        // One Alert per column; its Symbol is the symbol's index in the scanner
                        // list, and its script is the column text with formula placeholders
                        // expanded.
                        Alert oAlert = new Alert()
                        {
                            License = "TRADESCRIPT-LICENSE-KEY",
                            AlertName = column.Key,
                            Symbol = counter.ToString(),
                            AlertScript = await GetScriptFromText(column.Value)
                        };
                        oAlert.OnScriptError += oScript_ScriptError;
                        oAlert.OnAlert += OnAlert;

                        // _signalDate is set before each AppendBar so that an alert raised for
                        // this bar is recorded against its trade date.
                        foreach (var bar in answer.Data)
                        {
                            _signalDate = bar.TradeDate;
                            oAlert.AppendBar(bar);
                        }
                        SymbolsAlerts[symbol].Add(oAlert);
                    }
                    _progressBar.GoToNextStep();
                }
                counter ++;
            }
        }

        /// <summary>
        /// Adds the current bar date to the current record once; a date that is already present is
        /// not added again.
        /// </summary>
        private void OnAlert(object sender, AlertEventArgs alertEventArgs)
        {
            if (!_currentSignalsData.SignalDates.Contains(_signalDate))
                _currentSignalsData.SignalDates.Add(_signalDate);
        }

        private void oScript_ScriptError(object sender, ScriptErrorEventArgs scriptErrorEventArgs)
        {
        }

        /// <summary>
        /// Refills _formulas, then validates each column script after placeholder expansion, and
        /// any non-empty validator result fails the whole scanner at once. Empty column scripts are
        /// not validated and do not cause a failure. A null scanner returns false.
        /// </summary>
        private async Task<bool> TestScripts(MarketScanner scanner)
        {
            _formulas = new List<ItemWrapper>();
            _formulas.AddRange(frmMain.GInstance.DefaultFormulas);
            _formulas.AddRange(frmMain.GInstance.GetCustomIndicators());

            var script = new Validator { License = "TRADESCRIPT-LICENSE-KEY" };
            if (scanner != null)
            {
                foreach (var column in scanner.IndicatorColumns)
                {
                    string result = "";
                    if (!string.IsNullOrEmpty(column.Value))
                    {
                        result = script.Validate(await GetScriptFromText(column.Value));
                    }

                    if (!string.IsNullOrEmpty(result))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// For each formula whose name occurs anywhere in the text, every "{Name}" is replaced by
        /// that formula's normalized script. For example, "{Foo} &gt; 0" with a formula named Foo
        /// becomes Foo's script followed by " &gt; 0". Entries that do not unwrap to a
        /// RelativeStrengthFormula leave the text unchanged.
        /// </summary>
        private async Task<string> GetScriptFromText(string textScript)
        {
            string result = textScript;
            foreach (var item in _formulas)
            {
                if (item != null)
                {
                    if (result.Contains(item.Name))
                    {
                        var f = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(item);
                        if (f != null)
                        {
                            string fScript = ScriptHelper.Normalize(await f.GetFormula());
                            result = result.Replace("{" + item.Name + "}", fScript);
                        }
                    }
                }
            }
            return result;
        }
    }
}
