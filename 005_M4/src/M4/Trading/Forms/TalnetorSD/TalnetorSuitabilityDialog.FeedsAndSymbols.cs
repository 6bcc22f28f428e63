/*
 * Reacts to a data-feed choice in the suitability dialog by first seeding last prices from the
 * private price list for the run date, then asking a web service for feed symbols and
 * currency-translation symbols and attaching them to every portfolio, cash and account row. Rows
 * left without a feed symbol or translation are shown to the user and written to error files. In
 * live mode each needed symbol is subscribed once through _dataManager; with price sync checked,
 * daily history is downloaded instead and the close on the run date becomes the symbol's Last.
 * _SymbolsSubscribed is the shared record of names already subscribed or priced, read and written
 * by the feed, RIC and history paths alike. Grid header handlers copy header values into the
 * checked rows.
 */
using CommonObjects;
using M4.Data_Feed.InteractiveBroker;
using M4.FormulasService;
using M4.Trading.FXCMTrading;
using NCalc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : RadForm
    {
        private async void CmbFeeds_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // A negative position means the combo has no selection, so the handler returns before
            // reading SelectedItem, which would be null.
            if (e.Position < 0) return;
            var SelectedItem = cmbFeeds.SelectedItem.Value as IDataFeed;

            // The logo changes only when the item really is an IDataFeed, but SelectedItem is
            // still passed to the service helpers below even when the cast gave null.
            if (SelectedItem != null)
                picLogoSymbol.Image = SelectedItem.MiniLogo;

            DateTime date;
            var isParse = DateTime.TryParse(txtCalendarRunOn.Text, out date);
            // The run date is needed for every price step that follows, so unparsable text stops
            // the whole refresh with only the logo changed.
            if (!isParse)
            {
                RadMessageBox.Show("You didn't select Date", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            var listOfRICsCopy = new List<string>();
            foreach(var item in _privatePriceList)
            {
                listOfRICsCopy.Add(item.RIC);
            }
            // One entry per RIC, so each symbol gets a single pass over its private prices below.
            listOfRICsCopy = listOfRICsCopy.Distinct().ToList();
            foreach (var symbol in listOfRICsCopy)
            {
                var prices = _privatePriceList.Where(x => x.RIC == symbol);
                double last = 0;
                foreach (var price in prices)
                {
                    // The value kept comes from the last entry in list order whose date is on or
                    // before the run date. For example, prices of 10, 12 and 15 dated the 1st, 5th
                    // and 9th, with a run date of the 6th, give 12. If no price qualifies, Last is
                    // 0.
                    if (date.Date >= price.Date.Date) { last = price.Price; }
                }
                // Names are compared after trimming trailing spaces on both sides, and new entries
                // are stored trimmed, so padded RICs map to one entry.
                var symbolSubscribed = _SymbolsSubscribed.FirstOrDefault(x => x.Name.TrimEnd() == symbol.TrimEnd());
                if (symbolSubscribed != null)
                {
                    symbolSubscribed.Last = last;
                }
                else
                {
                    _SymbolsSubscribed.Add(new Symbol
                    {
                        Name = symbol.TrimEnd(),
                        Last = last
                    });
                }
            }

            // These three calls must run before the mapping below. They fill
            // _allDataFeedsSymbolsByRICs and _translationSymbols and repopulate ddlRICName for the
            // chosen feed.
            getDataFeedSymbols(SelectedItem);
            getTranslationSymbols(SelectedItem);
            getRICSymbolsByDataFeed(SelectedItem);

            // The RIC and cash rows of all accounts are flattened so each can be mapped
            // independently.
            var portfolios = _resultsOriginal.SelectMany(x => x.RICs).ToList();
            var cashes = _resultsOriginal.SelectMany(x => x.Cashes).ToList();
            List<CustodialAccountRIC> notDataFeedMas = new List<CustodialAccountRIC>();
            List<CustodialAccountRIC> notTranslationMas = new List<CustodialAccountRIC>();
            List<CustodialAccountCash> notTranslationCashes = new List<CustodialAccountCash>();
            // Each iteration writes only to its own row. The shared failure lists are the only
            // state several threads touch, which is why every Add to them takes a lock.
            Parallel.ForEach(portfolios, row =>
            {
                var symbol = _allDataFeedsSymbolsByRICs.FirstOrDefault(x => x.RIC == row.RIC);
                var translation = _translationSymbols.FirstOrDefault(x => x.FROM_CCY == row.Acct_CCY && x.TO_CCY == row.CCY);
                var privatePriceExist = _privatePriceList.Any(x => x.RIC == row.RIC);
                // Precedence: a feed mapping wins and brings its own multiplier; otherwise a
                // private price lets the RIC itself act as the feed symbol with multiplier 1;
                // otherwise the row is reported as unmapped.
                if (symbol != null)
                {
                    row.DataFeedSymbol = symbol.DataFeedSymbol.Trim();
                    row.Multiplier = Convert.ToDouble(symbol.Multiplier);
                }
                else if (privatePriceExist)
                {
                    row.DataFeedSymbol = row.RIC.DeepCopy();
                    row.Multiplier = 1;
                }
                else
                {
                    lock (notDataFeedMas) notDataFeedMas.Add(row);
                }

                // A translation is looked up by the pair (account currency, instrument currency).
                // A row whose two currencies match needs none, so its absence is only an error
                // when they differ.
                if (translation != null)
                {
                    row.TranslationSymbol = translation.Symbol?.Trim();
                    row.MathOperator = translation.MathSymbol;
                }
                else if (row.Acct_CCY != row.CCY)
                {
                    lock (notTranslationMas) notTranslationMas.Add(row);
                }
                
            });
            // Cash rows follow the same rule as RIC rows, matching on AccountCurrency to Currency.
            Parallel.ForEach(cashes, row =>
            {
                var translationCash = _translationSymbols.FirstOrDefault(x => x.FROM_CCY == row.AccountCurrency && x.TO_CCY == row.Currency);
                if (translationCash != null)
                {
                    row.TranslationSymbol = translationCash.Symbol.Trim();
                    row.MathOperator = translationCash.MathSymbol;
                }
                else if (row.Currency != row.AccountCurrency)
                {
                    lock (notTranslationCashes) notTranslationCashes.Add(row);
                }

            });

            string txt = null, errorT = null;

            #region  Exception Classify The Errors

            // Missing feed symbols are shown once in a single message box and also saved to
            // RICError(<feed text>).txt under _RICErrors, overwriting any earlier file for that
            // feed.
            if (notDataFeedMas.Count > 0)
            {
                txt = "This RICs don't have DataFeed symbols of " + cmbFeeds.SelectedItem.Text + " dataFeed \n";
                foreach (var item in notDataFeedMas)
                {
                    txt += item.RIC + "\n";
                }
                RadMessageBox.Show(txt, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                File.WriteAllText($"{Path.Combine(_RICErrors, "RICError(" + cmbFeeds.SelectedItem.Text + ").txt")}", txt);
            }
            // RIC and cash translation gaps are merged into one report, saved as
            // TranslationError(<feed text>).txt before it is displayed.
            if (notTranslationMas.Count > 0 || notTranslationCashes.Count > 0)
            {
                errorT = "Strader couldn't find symbol to translate from one currency to another.\n";
                foreach (var item in notTranslationMas)
                {
                    errorT += item.Acct_CCY + " - " + item.CCY;
                }
                foreach (var item in notTranslationCashes)
                {
                    errorT += item.AccountCurrency + " - " + item.Currency;
                }
                File.WriteAllText($"{Path.Combine(_RICErrors, "TranslationError(" + cmbFeeds.SelectedItem.Text + ").txt")}", errorT);
                RadMessageBox.Show(errorT, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

            // Accounts get a translation from their own currency to the portfolio currency.
            // Accounts without one keep their previous PortfolioSymbol and MathOperator.
            Parallel.ForEach(_resultsOriginal, row =>
            {
                var translationAccount = _translationSymbols.FirstOrDefault(x => x.FROM_CCY == row.AccountCCY && x.TO_CCY == row.PortfolioCCY);
                if (translationAccount != null)
                {
                    row.PortfolioSymbol = translationAccount.Symbol.Trim();
                    row.MathOperator = translationAccount.MathSymbol;
                }
            });

            #endregion 

            // With price sync on, symbols are only collected for history download. Otherwise each
            // symbol not yet in _SymbolsSubscribed is subscribed live, recorded so later passes
            // skip it, and followed by a 200 ms pause before the next subscription.
            List<string> allSymbols = new List<string>();
            foreach (var item in _allDataFeedsSymbolsByRICs)
            {
                if (chkbxPriceSync.Checked)
                    allSymbols.Add(item.DataFeedSymbol.TrimEnd());
                else if(!_SymbolsSubscribed.Any(x => x.Name == item.DataFeedSymbol.Trim()))
                {
                    _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[]
                    {
                        new ManagerSymbol(item.DataFeedSymbol.Trim())
                    });
                    _SymbolsSubscribed.Add(new Symbol
                    {
                        Name = item.DataFeedSymbol.Trim()
                    });
                    await Task.Delay(200);
                }
            }

            // Translation symbols go through the same subscribe-or-collect choice as the feed
            // symbols above.
            foreach (var item in _translationSymbols)
            {
                if (chkbxPriceSync.Checked)
                    allSymbols.Add(item.Symbol.TrimEnd());
                else if (!_SymbolsSubscribed.Any(x => x.Name == item.Symbol.Trim()))
                {
                    _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[]
                    {
                        new ManagerSymbol(item.Symbol.Trim())
                    });
                    _SymbolsSubscribed.Add(new Symbol
                    {
                        Name = item.Symbol.Trim()
                    });
                    await Task.Delay(200);
                }
            }

            // Blank names are dropped and duplicates removed, so each symbol is downloaded once
            // even when it is both a feed symbol and a translation symbol.
            allSymbols.RemoveAll(x => String.IsNullOrWhiteSpace(x));
            allSymbols = allSymbols.Distinct().ToList();

            if (allSymbols.Count > 0)
            {
                var tasks = new List<Task>();
                foreach (var item in allSymbols)
                {
                    // Each call starts its own download, history read and price update for one
                    // symbol on the run date.
                    tasks.Add(InternalMethod(item, SelectedItem, date));
                }
            }
            // Restarting the timer resets its countdown. The interval is in milliseconds, so a
            // value of 5 in numSeconds gives 5000.
            _snapsotTimer.Stop();
            _snapsotTimer.Interval = (double)numSeconds.Value * 1000;
            _snapsotTimer.Start();
        }

        /// <summary>
        /// Builds a daily PortfolioSymbol stored under a fresh GUID file name, downloads its data,
        /// reads the history back through _dataManager, and stores the close of the bar dated on
        /// the run date as the symbol's Last. When no bar matches that date, nothing changes.
        /// </summary>
        private async Task InternalMethod(string RIC, IDataFeed feed, DateTime date)
        {
            var symbol = new PortfolioSymbol();
            symbol.FilePath = Path.Combine(PathCombineWithDocumetsPath(feed.FeedKey), Guid.NewGuid().ToString() + DOWNLOADED_DATA_EXTENSION);
            symbol.TimePeriod = TimePeriod.Daily;
            symbol.ProviderName = feed.FeedKey;
            symbol.Decimals = "5";
            symbol.Name = RIC.TrimEnd();
            symbol.PipFraction = "1";
            symbol.TickSize = 0.0001.ToString();
            symbol.PipSize = "2";
            await feedsDataDownloader.DownloadDataForSymbol(symbol);
            var managerSymbol = symbol.ToManagerSymbol();
            managerSymbol.Source = symbol;
            var bars = await _dataManager.GetHistory(managerSymbol);
            // Dates are compared through their short-date strings, so only the calendar day
            // matters and the time of day of the bar is ignored.
            var barOnDate = bars.FirstOrDefault(x => x.TradeDate.ToShortDateString() == date.ToShortDateString());
            if(barOnDate != null)
            {
                // Adds go under a lock on _SymbolsSubscribed because several of these calls can be
                // running at once. An existing entry just has its Last overwritten.
                if (!_SymbolsSubscribed.Any(x => x.Name == RIC))
                    lock (_SymbolsSubscribed) _SymbolsSubscribed.Add(new Symbol
                    {
                        Name = RIC,
                        Last = barOnDate.ClosePrice
                    });
                else
                {
                    var symbolSubscribed = _SymbolsSubscribed.FirstOrDefault(x => x.Name == RIC);
                    if (symbolSubscribed != null)
                        symbolSubscribed.Last = barOnDate.ClosePrice;
                }
            }
        }

        /// <summary>
        /// Returns &lt;MyDocuments&gt;/&lt;DOWNLOADED_DATA_DIRECTORY&gt;/&lt;feedKey&gt;/Daily,
        /// creating the folder first so the download can write into it.
        /// </summary>
        private string PathCombineWithDocumetsPath(string feedKey)
        {
            string fullPath = Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY, feedKey, "Daily");
            Utils.CreateDirectoryIfNotExist(fullPath);
            return fullPath;
        }

        /// <summary>
        /// Applies a new refresh period at once rather than waiting for the current interval to
        /// end.
        /// </summary>
        private void numSeconds_ValueChanged(object sender, EventArgs e)
        {
            _snapsotTimer.Stop();
            _snapsotTimer.Interval = (double)numSeconds.Value * 1000;
            _snapsotTimer.Start();

        }

        /// <summary>
        /// Sends _allRICs to the service as an XML-serialized List&lt;string&gt; and stores the
        /// returned RIC-to-feed mappings in _allDataFeedsSymbolsByRICs.
        /// </summary>
        private void getDataFeedSymbols(IDataFeed SelectedItem)
        {
            MemoryStream compressedStreamW = new MemoryStream();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<string>));
                serializer.Serialize(compressedStreamW, _allRICs);
            }
            catch (Exception)
            {
            }
            // The stream is rewound before its whole content is copied into the byte payload for
            // the service.
            compressedStreamW.Position = 0;
            byte[] buffer = new byte[compressedStreamW.Length];
            compressedStreamW.Read(buffer, 0, (int)compressedStreamW.Length);

            // Three feed types are sent under fixed display names; any other feed is identified by
            // its FeedKey.
            var feedName = SelectedItem is InteractiveBrokerDataFeed ? "Interactive Brokers" : SelectedItem is IQDataFeed ? "IQ Feed" : SelectedItem is FriedbergDirect ? "Freedberg Direct" : SelectedItem.FeedKey;
            Service service = new Service();
            var response = service.GetDataFeedSymbolsByRICSymbols(frmMain.GInstance.UserDataBaseName, feedName, buffer);

            // The raw response is decoded up front so it can be shown as the error text if it does
            // not deserialize.
            var responseText = Encoding.ASCII.GetString(response);

            compressedStreamW = null;
            compressedStreamW = new MemoryStream(response);
            compressedStreamW.Position = 0;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<RICWithDataFeed>));
                _allDataFeedsSymbolsByRICs = serializer.Deserialize(compressedStreamW) as List<RICWithDataFeed>;
            }
            catch (Exception)
            {
                // On a bad response the user sees the raw text and _allDataFeedsSymbolsByRICs
                // keeps its earlier value.
                RadMessageBox.Show(responseText, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
            }


        }

        /// <summary>
        /// Fetches the translation symbols that match the currency pairs in the original
        /// translation list, then splits each entry's Operation into an operator and a symbol.
        /// </summary>
        void getTranslationSymbols(IDataFeed SelectedItem)
        {
            // Starts from a copy of the original list, so earlier server answers never feed into
            // the next request.
            _translationSymbols = _translationSymbolsOriginal.DeepCopy();
            MemoryStream compressedStreamW = new MemoryStream();
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<TranslationSymbol>));
                // The list sent is a fresh copy of _translationSymbolsOriginal, reset before
                // serialization.
                serializer.Serialize(compressedStreamW, _translationSymbols);
            }
            catch (Exception)
            {
            }
            compressedStreamW.Position = 0;
            byte[] buffer = new byte[compressedStreamW.Length];
            compressedStreamW.Read(buffer, 0, (int)compressedStreamW.Length);

            var feedName = SelectedItem is InteractiveBrokerDataFeed ? "Interactive Brokers" : SelectedItem is IQDataFeed ? "IQ Feed" : SelectedItem is FriedbergDirect ? "Freedberg Direct" : SelectedItem.FeedKey;
            Service service = new Service();
            var response = service.GetTransaltionSymbolsByCurrencies(frmMain.GInstance.UserDataBaseName, feedName, buffer);

            var responseText = Encoding.ASCII.GetString(response);

            compressedStreamW = null;
            compressedStreamW = new MemoryStream(response);
            compressedStreamW.Position = 0;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<TranslationSymbol>));
                _translationSymbols = serializer.Deserialize(compressedStreamW) as List<TranslationSymbol>;
            }
            catch (Exception)
            {
                RadMessageBox.Show(responseText, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                // After a failed response the list is emptied, so every row with differing
                // currencies is reported as missing a translation.
                _translationSymbols = new List<TranslationSymbol>();
                return;
            }
            // Entries without an Operation are removed before parsing so the Substring calls below
            // are not applied to null.
            _translationSymbols.RemoveAll(x => x.Operation == null);
            foreach (var value in _translationSymbols)
            {
                // Operation is read positionally: the character at index 1 is the operator and the
                // text from index 2, minus any "]", is the symbol. For example, "[/ABC]" yields
                // "/" and "ABC".
                value.MathSymbol = value.Operation.Substring(1, 1);
                value.Symbol = value.Operation.Replace("]", "").Substring(2);
            }
        }

        /// <summary>
        /// Calls the same service with no payload and fills _allDataFeedsSymbols and the RIC
        /// drop-down with the returned entries for the chosen feed.
        /// </summary>
        void getRICSymbolsByDataFeed(IDataFeed SelectedItem)
        {
            var feedName = SelectedItem is InteractiveBrokerDataFeed ? "Interactive Brokers" : SelectedItem is IQDataFeed ? "IQ Feed" : SelectedItem is FriedbergDirect ? "Freedberg Direct" : SelectedItem.FeedKey;
            Service service = new Service();
            var response = service.GetDataFeedSymbolsByRICSymbols(frmMain.GInstance.UserDataBaseName, feedName, null);
            var responseText = Encoding.ASCII.GetString(response);
            MemoryStream compressedStreamW = new MemoryStream(response);
            compressedStreamW.Position = 0;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<RICWithDataFeed>));
                _allDataFeedsSymbols = serializer.Deserialize(compressedStreamW) as List<RICWithDataFeed>;
            }
            catch (Exception)
            {
                RadMessageBox.Show(responseText, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }


            // The list is created already filled with Count nulls so parallel workers can assign
            // by index. Each index is written by exactly one worker, so no lock is needed.
            var items = new List<Telerik.WinControls.UI.RadListDataItem>(new Telerik.WinControls.UI.RadListDataItem[_allDataFeedsSymbols.Count]);
            Parallel.For(0, _allDataFeedsSymbols.Count, i =>
            {
                items[i] = new Telerik.WinControls.UI.RadListDataItem(_allDataFeedsSymbols[i].RIC, _allDataFeedsSymbols[i]);
            });
            var index = 0;
            if (isChkbxPriceSyncChanged)
            {
                index = ddlRICName.SelectedIndex;
            }

            // The handler is detached while the items are replaced so clearing and refilling does
            // not fire it for every change.
            ddlRICName.SelectedIndexChanged -= DdlRICName_SelectedIndexChanged;
            ddlRICName.Items.Clear();
            ddlRICName.Items.AddRange(items);
            ddlRICName.SelectedIndexChanged += DdlRICName_SelectedIndexChanged;
            // Only after a price-sync toggle is the previous selection restored. Since the handler
            // is attached again by then, restoring the index runs it once for that RIC.
            if(isChkbxPriceSyncChanged)
            {
                isChkbxPriceSyncChanged = false;
                ddlRICName.SelectedIndex = index;
            }
        }


        /// <summary>
        /// Makes the chosen RIC current and gets a price for its feed symbol: in live mode by
        /// subscribing once, with price sync by downloading history for the run date.
        /// </summary>
        private async void DdlRICName_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (ddlRICName.SelectedItem != null)
            {


                _RICName = ddlRICName.SelectedItem.Value as RICWithDataFeed;

                // Multiplier is also kept as a decimal in MultiplierNumber.
                _RICName.MultiplierNumber = Convert.ToDecimal(_RICName.Multiplier);
                if (!chkbxPriceSync.Checked)
                {
                    if (!_SymbolsSubscribed.Any(x => x.Name == _RICName.DataFeedSymbol))
                    {
                        _dataManager.Subscribe(cmbFeeds.SelectedItem.Text, new ManagerSymbol[]
                        {
                        new ManagerSymbol(_RICName.DataFeedSymbol.Trim())
                        });

                        _SymbolsSubscribed.Add(new Symbol
                        {
                            Name = _RICName.DataFeedSymbol.Trim()
                        });
                    }
                }
                else
                {
                    DateTime date;
                    var isParse = DateTime.TryParse(txtCalendarRunOn.Text, out date);
                    if (!isParse)
                    {
                        RadMessageBox.Show("You didn't select Date", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                    await InternalMethod(_RICName.DataFeedSymbol.TrimEnd(), (IDataFeed)cmbFeeds.SelectedItem.Value, date);
                }
            }
        }

        /// <summary>
        /// Calls from other threads are re-posted to the UI thread. The selected header value is
        /// then copied as text into Size on every row flagged with SizeSelect, and any exception
        /// while doing so is ignored.
        /// </summary>
        private void ComboBoxHeaderElement_RadDropDownListValueChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ComboBoxHeaderElement_RadDropDownListValueChanged(sender, e)));
                return;
            }

            if (grdInstruments == null)
                return;

            try
            {
                foreach (var row in _results.Where(row => row.SizeSelect == true))
                {
                    row.Size = ComboBoxHeaderElement.comboBox.SelectedValue.ToString();
                }
            }
            catch (Exception)
            {
            }
        }

        private void ExistingAllocHeaderElement_ExistingAllocValueChanged(object sender, KeyEventArgs e)
        {
            // Only the text is stored here; nothing in this handler updates the grid.
            _existingAlloc = ExistingAllocHeaderElement.txtExistingAlloc.Text;
        }

        /// <summary>
        /// Same thread handling as the Size header. The numeric value is written into Decimal1 on
        /// rows with CheckBox1 set, then the grid is told to redraw the changed values.
        /// </summary>
        private void NumericUpDownElement_NumericValueChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => NumericUpDownElement_NumericValueChanged(sender, e)));
                return;
            }

            if (grdInstruments == null)
                return;

            try
            {
                foreach (var row in _results.Where(row => row.CheckBox1 == true))
                {
                    row.Decimal1 = Convert.ToDouble(NumericUpDownElement.numeric.Value);
                }

                grdInstruments.TableElement.Update(GridUINotifyAction.ValueChanged);
            }
            catch (Exception)
            {
            }
        }

        private void OperatorPriceHeaderElement_OperatorPriceValueChanged(object sender, KeyEventArgs e)
        {
        }
    }
}
