/*
 * Lists the asset prices the Talnetor service reports as missing, fills in candidate prices from
 * each connected data feed, and uploads the ones the user picks. AddDataToTable fetches the
 * missing list into _results and maps its symbols to RIC records through the formulas web service.
 * It then starts one download per feed and RIC, which sets each row's price and whether the
 * service already holds it. The grid runs in virtual mode: row i of the grid is _results[i], and
 * the feed columns are named "<prefix> <FeedKey>" so the cell handlers can find the matching entry
 * in each row's dataFeeds dictionary. The upload button sends the checked prices in batches and
 * marks each stored one with the check image.
 */
using CommonObjects;
using M4.Data_Feed;
using M4.Data_Feed.InteractiveBroker;
using M4.Data_Feed.Talnetor;
using M4.M4Components.Symbols_Panel.Helpers;
using M4.Properties;
using M4.Trading.FXCMTrading;
using Talnetor.Api.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace M4.M4Components.Symbols_Panel.Helpers
{
    public partial class UploadMissingPricesDialog : RadForm
    {
        /// <summary>
        /// One grid row: a missing price for one symbol and day.
        /// </summary>
        private class MissingPriceInformation
        {
            public String AssetType { get; set; }
            public String Symbol { get; set; }
            public DateTime Date { get; set; }
            public String Name { get; set; }

            /// <summary>
            /// Keyed by FeedKey, with one entry per connected feed, added in AddDataToTable.
            /// </summary>
            public Dictionary<string, DataFeedInformation> dataFeeds;

            /// <summary>
            /// Name stays null until the RIC lookup finds a record for Symbol.
            /// </summary>
            public MissingPriceInformation(String AssetType, String Symbol, DateTime Date)
            {
                this.AssetType = AssetType;
                this.Symbol = Symbol;
                this.Date = Date;
                dataFeeds = new Dictionary<string, DataFeedInformation>();
            }
        }

        /// <summary>
        /// A feed's candidate for one row. A Price of 0 means the feed had no bar for that day, and
        /// such a price is never uploaded.
        /// </summary>
        private class DataFeedInformation
        {
            public double Price { get; set; }
            public bool Import { get; set; }
            public Image Image { get; set; }
        }

        /// <summary>
        /// Each downloaded file gets this extension after a GUID name.
        /// </summary>
        private const string DOWNLOADED_DATA_EXTENSION = ".dl";
        /// <summary>
        /// Folder under MyDocuments for all downloads of this dialog. It is deleted each time
        /// AddDataToTable runs.
        /// </summary>
        private string DOWNLOADED_DATA_DIRECTORY = "Downloaded Data Missing Price";
        private readonly FeedsDataDownloader feedsDataDownloader = new FeedsDataDownloader();
        /// <summary>
        /// Taken from the main form's instance when the dialog is built.
        /// </summary>
        private IDataManager _dataManager = frmMain.GInstance.DataManager;
        private TalnetorApi _talnetor = frmMain.GInstance.TalnetorApi;
        /// <summary>
        /// Index order is the grid's row order. It is null until GetMissingPricesAsync returns.
        /// </summary>
        private List<MissingPriceInformation> _results;
        private GridViewDateTimeColumn _clmnDate;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnName;
        private GridViewTextBoxColumn _clmnAssetType;
        /// <summary>
        /// Snapshot made once in the constructor, so a feed that connects later gets no columns.
        /// </summary>
        private List<IDataFeed> _feedsConnected;
        /// <summary>
        /// Service prices per RIC, cached so that several feeds downloading the same RIC fetch the
        /// service history only once.
        /// </summary>
        private Dictionary<string, List<AssetPrice>> _dictionaryPrices = new Dictionary<string, List<AssetPrice>>();
        /// <summary>
        /// The image of every price not yet on the service, one Bitmap (Resources makes a new one at each read).
        /// </summary>
        private readonly Image _nonCheck = Resources.NONCHECK;

        /// <summary>
        /// Record returned by GetRICsByDataFeedSymbols and read with XmlSerializer, so its members
        /// are public fields.
        /// </summary>
        [Serializable]
        public class RICWithDataFeedName
        {
            public string RIC;
            public string Name;
            public string DataFeedSymbol;
            public string DataFeedName;
            public int OffsetHours;
        }

        /// <summary>
        /// Filled in AddDataToTable from the service reply.
        /// </summary>
        List<RICWithDataFeedName> RICs;
        int number;

        public UploadMissingPricesDialog()
        {
            // The connected feeds must be known before AddColumns runs, because it adds three
            // columns per feed.
            _feedsConnected = _dataManager.GetFeeds().Where(feed => feed.Status == FeedStatus.Connected).ToList();

            InitializeComponent();

            btnUploadMissingAssetPrices.BackColor = Color.Green;
            AddColumns();

            // Async void: the constructor goes on as soon as the method reaches its first await,
            // and rows appear only when it later sets RowCount.
            AddDataToTable();

            // In virtual mode the grid holds no values; it asks CellValueNeeded for each cell and
            // reports edits through CellValuePushed, so _results is the only store of row data.
            grdInstruments.VirtualMode = true;
                        grdInstruments.CellValueNeeded += GrdInstruments_CellValueNeeded;
            grdInstruments.CellValuePushed += GrdInstruments_CellValuePushed;

            grdInstruments.ColumnCount = (grdInstruments.ColumnCount) + 1;
            grdInstruments.ColumnCount = (grdInstruments.ColumnCount) - 1;
        }

        /// <summary>
        /// Only the per-feed checkbox columns are not ReadOnly, so pushed values are the checkbox
        /// states.
        /// </summary>
        private void GrdInstruments_CellValuePushed(object sender, GridViewCellValueEventArgs e)
        {
            number++;

            // IndexOf gives -1 for a row the grid does not hold.
            Int32 rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (rowIndex < 0 || rowIndex > _results.Count)
            {
                return;
            }
            if (e.ColumnIndex < 0)
            {
                return;
            }
            MissingPriceInformation row = _results[rowIndex];

            // A name such as "clmncheckbox X" splits into the prefix and the feed key "X".
            string[] str = e.Column.Name.Split(' ');
            var name = str[1];
            var header = str[0];
            if (row.dataFeeds.ContainsKey(name))
            {
                DataFeedInformation dataFeed = row.dataFeeds[name];
                if (dataFeed != null)
                {
                    // Checking one feed first clears every feed in the row, so at most one feed
                    // per row is marked Import. The upload uses the first marked feed and relies
                    // on this.
                    if ((bool)e.Value)
                    {
                        foreach (var other in row.dataFeeds.Values)
                        {
                            other.Import = false;
                        }
                    }

                    dataFeed.Import = (bool)e.Value;
                }
            }
        }

        /// <summary>
        /// Serves each cell from _results: the first four column indexes from the row's own fields,
        /// the rest from the feed entry named by the column.
        /// </summary>
        private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            Int32 rowIndex = grdInstruments.Rows.IndexOf(e.RowInfo);
            if (rowIndex < 0 || rowIndex > _results.Count)
            {
                return;
            }
            int columnIndex = e.ColumnIndex;
            if (columnIndex < 0)
            {
                return;
            }
            MissingPriceInformation row = _results[rowIndex];
            // The four fixed columns are added first in AddColumns, so they hold indexes 0 to 3.
            if (columnIndex <= 3)
            {
                if (columnIndex == _clmnDate.Index)
                {
                    e.Value = row.Date;
                    return;
                }
                if (columnIndex == _clmnSymbol.Index)
                {
                    e.Value = row.Symbol;
                    return;
                }
                if (columnIndex == _clmnName.Index)
                {
                    e.Value = row.Name;
                    return;
                }
                if (columnIndex == _clmnAssetType.Index)
                {
                    e.Value = row.AssetType;
                    return;
                }
            }
            else
            {
                // The column name's prefix chooses which field of the feed entry the cell shows.
                string[] str = e.Column.Name.Split(' ');
                var name = str[1];
                var header = str[0];
                if (row.dataFeeds.ContainsKey(name))
                {
                    DataFeedInformation dataFeed = row.dataFeeds[name];
                    if (dataFeed != null)
                    {
                        if (header.StartsWith("clmncheckbox"))
                        {
                            e.Value = dataFeed.Import;
                            return;
                        }
                        if (header.StartsWith("clmnDecimal"))
                        {
                            // The decimal column needs a decimal value, so the double price is
                            // converted.
                            e.Value = (decimal)dataFeed.Price;
                            return;
                        }
                        if (header.StartsWith("clmnImage"))
                        {
                            e.Value = dataFeed.Image;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once from the constructor. The grid stays empty until the last lines set RowCount.
        /// </summary>
        private async void AddDataToTable()
        {
            var data = await _talnetor.GetMissingPricesAsync();
            lblCountOfMissingPrice.Text = (data.Count).ToString();

            // Removes files from earlier downloads before new ones are written.
            Utils.DeletDirectoryIfExist(Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY), true);
            _results = data.ConvertAll(MissingPriceToMissingPriceInformation);

            // Gives each row one entry per connected feed, with price 0 and the not-stored image.
            // Running in parallel is sound because each iteration writes only its own row's
            // dictionary.
            Parallel.ForEach(_results, row =>
            {
                foreach (var value in _feedsConnected)
                {
                    DataFeedInformation dictionary = new DataFeedInformation();
                    dictionary.Price = 0;
                    dictionary.Image = _nonCheck;
                    row.dataFeeds.Add(value.FeedKey, dictionary);
                }
            });

            List<string> symbolNames = data.Select(x => x.Symbol).Distinct().ToList();
            // With no symbols the method returns before RowCount is set, so the grid shows no
            // rows. The label still shows the count of 0.
            if (symbolNames.Count == 0)
            {
                return;
            }

            // The distinct symbols are sent as XML bytes. If serializing throws, the stream stays
            // empty and an empty buffer is sent.
            var ms = new MemoryStream();
            try
            {
                XmlSerializer xmls = new XmlSerializer(typeof(List<string>));
                xmls.Serialize(ms, symbolNames);
            }
            catch (Exception ex)
            {
            }
            ms.Position = 0;
            byte[] buffer = new byte[(int)ms.Length];
            ms.Read(buffer, 0, (int)ms.Length);
            byte[] serialized;
            using (M4.FormulasService.Service service = new M4.FormulasService.Service())
            {
                serialized = service.GetRICsByDataFeedSymbols(frmMain.GInstance.UserDataBaseName, buffer, null);
            }

            // Without a reply the names and feed prices stay unset, but the rows are still shown.
            if (serialized != null)
            {
                using (MemoryStream rdr = new MemoryStream(serialized))
                {
                    rdr.Position = 0;
                    XmlSerializer serializer = new XmlSerializer(typeof(List<RICWithDataFeedName>));
                    RICs = (List<RICWithDataFeedName>)serializer.Deserialize(rdr);
                }

                if (RICs != null && RICs.Count > 0)
                {
                    Parallel.ForEach(_results, (result) =>
                    {
                        // The first record whose RIC equals the row's symbol supplies the name.
                        // Rows with no match keep a null Name.
                        var name = RICs.FirstOrDefault(x => x.RIC == result.Symbol);
                        if (name != null)
                        {
                            result.Name = name.Name;
                        }
                    });

                    List<Task> tasks = new List<Task>();

                    foreach (var feed in _feedsConnected)
                    {
                        // AddRange enumerates the lazy iterator, and that is what starts each
                        // InternalMethod. The tasks are not awaited: the rows are shown at once,
                        // and each download repaints the grid when it ends.
                        tasks.AddRange(externalMethod(RICs, feed));
                    }
                }
            }

            // Resetting to 0 before the real count makes the grid rebuild every row and ask for
            // all values again.
            grdInstruments.RowCount = (0);
            grdInstruments.RowCount = (_results.Count);
        }

        /// <summary>
        /// Yields one download task per RIC record whose DataFeedName contains the feed key as a
        /// substring.
        /// </summary>
        private IEnumerable<Task> externalMethod(List<RICWithDataFeedName> RICs, IDataFeed feed)
        {
            var datafeedList = RICs.FindAll(x => !string.IsNullOrWhiteSpace(x.DataFeedName) && x.DataFeedName.Contains(feed.FeedKey));

            foreach (var item in datafeedList)
            {
                yield return InternalMethod(feed, item);
            }
        }

        /// <summary>
        /// Downloads daily bars for one RIC from one feed, then sets the feed's price and
        /// stored/not-stored image on every row for that RIC.
        /// </summary>
        private async Task InternalMethod(IDataFeed feed, RICWithDataFeedName RIC)
        {
            PortfolioSymbol symbol = new PortfolioSymbol();
            // A new GUID file name keeps parallel downloads into the same feed folder from sharing
            // a file.
            symbol.FilePath = Path.Combine(PathCombineWithDocumetsPath(feed.FeedKey), Guid.NewGuid().ToString() + DOWNLOADED_DATA_EXTENSION);
            symbol.TimePeriod = TimePeriod.Daily;
            symbol.ProviderName = feed.FeedKey;
            symbol.Decimals = "5";
            symbol.Name = RIC.DataFeedSymbol.TrimEnd();
            symbol.PipFraction = "1";
            symbol.TickSize = 0.0001.ToString();
            symbol.PipSize = "2";

            await feedsDataDownloader.DownloadDataForSymbol(symbol, null, new CancellationToken());
            ManagerSymbol mSymbol = symbol.ToManagerSymbol();
            mSymbol.Source = symbol;

            // The bars are read back through the data manager after the download has written them.
            var datas = await _dataManager.GetHistory(mSymbol);
            // One RIC can have several missing days, and each of those rows is updated.
            var mas = _results.Where(x => x.Symbol == RIC.RIC).ToList();

            List<AssetPrice> list = null;

            if (_dictionaryPrices.ContainsKey(RIC.RIC))
            {
                list = _dictionaryPrices[RIC.RIC];
            }
            else
            {
                // The service's whole price history for the RIC, up to now, is fetched once and
                // reused by other feeds.
                list = await _talnetor.GetAssetPrices(new DateTime(1900, 1, 1), DateTime.Now, RIC.RIC);
                _dictionaryPrices[RIC.RIC] = list;
            }

            foreach (var result in mas)
            {
                // Bars are matched by calendar day. With no bar the price is set to 0, which keeps
                // the row out of the upload and the header toggle.
                var ppp = datas.FirstOrDefault(x => x.TradeDate.Date == result.Date.Date);
                var dataFeedInformation = result.dataFeeds[feed.FeedKey];
                dataFeedInformation.Price = ppp != null ? ppp.ClosePrice : 0;
                // The check image means the service already has a price for that day, so the
                // upload skips the row.
                dataFeedInformation.Image = list.Any(x => x.Date == result.Date.Date) ? Resources.CHECK : _nonCheck;
            }

            try
            {
                // Every row is repainted because each download can touch several rows anywhere in
                // the grid.
                if (grdInstruments != null)
                {
                    foreach (GridViewRowInfo info in grdInstruments.Rows)
                    {
                        info.InvalidateRow();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Adds the four fixed columns and then three columns per connected feed, all named
        /// "&lt;prefix&gt; &lt;FeedKey&gt;", and sizes the grid to fit them.
        /// </summary>
        private void AddColumns()
        {
            #region Standard columns

            // adding fixed columns [Date, ...]
            _clmnDate = new GridViewDateTimeColumn("Date");
            _clmnDate.HeaderText = "Date";
            _clmnDate.Name = "clmnDate";
            _clmnDate.Width = 100;
            _clmnDate.FormatString = "{0:d}";
            _clmnDate.ReadOnly = true;

            _clmnSymbol = new GridViewTextBoxColumn("clmnSymbol");
            _clmnSymbol.HeaderText = "Symbol";
            _clmnSymbol.Name = "clmnSymbol";
            _clmnSymbol.Width = 100;
            _clmnSymbol.ReadOnly = true;

            _clmnName = new GridViewTextBoxColumn("clmnName");
            _clmnName.HeaderText = "Name";
            _clmnName.Name = "clmnName";
            _clmnName.Width = 200;
            _clmnName.ReadOnly = true;

            _clmnAssetType = new GridViewTextBoxColumn("clmnAssetType");
            _clmnAssetType.HeaderText = "Asset Type";
            _clmnAssetType.Name = "clmnAssetType";
            _clmnAssetType.Width = 100;
            _clmnAssetType.ReadOnly = true;

            // This order gives the fixed columns indexes 0 to 3, which CellValueNeeded depends on.
            grdInstruments.Columns.AddRange(_clmnDate, _clmnSymbol, _clmnName, _clmnAssetType);


            #endregion

            #region Dynamic columns

            // With two connected feeds the grid has 4 + 2 × 3 = 10 columns; the feed columns take
            // indexes 4 to 9.
            foreach (var feed in _feedsConnected)
            {
                //adding active feeds checkboxes column
                GridViewCheckBoxColumn clmncheckbox = new GridViewCheckBoxColumn("clmncheckbox " + feed.FeedKey);
                clmncheckbox.HeaderText = null;
                clmncheckbox.Name = "clmncheckbox " + feed.FeedKey;
                clmncheckbox.Width = 28;
                clmncheckbox.ReadOnly = false;
                // The header checkbox selects a whole feed; its handling is in
                // GrdInstruments_HeaderCellToggleStateChanged.
                clmncheckbox.EnableHeaderCheckBox = true;
                clmncheckbox.TextAlignment = ContentAlignment.MiddleCenter;
                clmncheckbox.HeaderTextAlignment = ContentAlignment.TopCenter;


                //adding active feeds column
                GridViewDecimalColumn clmnDecimal = new GridViewDecimalColumn("clmnDecimal " + feed.FeedKey);
                // The price column's header is the only one that shows the feed's name.
                clmnDecimal.HeaderText = DataFeedName(feed);
                clmnDecimal.Name = "clmnDecimal " + feed.FeedKey;
                clmnDecimal.Width = 100;
                clmnDecimal.ReadOnly = true;
                clmnDecimal.DecimalPlaces = 3;
                clmnDecimal.ThousandsSeparator = true;



                GridViewImageColumn clmnImage = new GridViewImageColumn("clmnImage " + feed.FeedKey);
                clmnImage.HeaderText = null;
                clmnImage.Name = "clmnImage " + feed.FeedKey;
                clmnImage.Width = 30;
                clmnImage.ReadOnly = true;
                clmnImage.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;

                grdInstruments.Columns.AddRange(clmncheckbox, clmnDecimal, clmnImage);
            }
            #endregion

            // Fixed widths total 100+100+200+100 = 500, and each feed adds 28+100+30 = 158, so two
            // feeds give a width of 816.
            int totalGridWith = 0;
            foreach (GridViewDataColumn column in grdInstruments.Columns)
            {
                totalGridWith += column.Width;
            }
            grdInstruments.Width = totalGridWith;
        }

        /// <summary>
        /// Gives a readable header for three known feed types; any other feed shows its FeedKey.
        /// </summary>
        private string DataFeedName(IDataFeed datafeed)
        {
            string tmpFeedKey = "";
            if (datafeed is InteractiveBrokerDataFeed)
            {
                tmpFeedKey = "Interactive Brokers";
            }
            else if (datafeed is IQDataFeed)
            {
                tmpFeedKey = "IQ Feed";
            }
            else if (datafeed is FriedbergDirect)
            {
                tmpFeedKey = "Freedberg Direct";
            }
            else
            {
                tmpFeedKey = datafeed.FeedKey;
            }
            return tmpFeedKey;
        }

        /// <summary>
        /// Sets or clears Import for one feed on all rows when its header checkbox changes.
        /// </summary>
        private void GrdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
        {
            // Detached while rows change so that the changes do not raise this handler again. It
            // is reattached on both exit paths.
            grdInstruments.HeaderCellToggleStateChanged -= GrdInstruments_HeaderCellToggleStateChanged;

            bool ToggleState = ToggleStateToBool(e.State);
            string[] str = e.Column.Name.Split(' ');
            var feed = str[1];
            var header = str[0];

            // Unchecking only goes ahead when every row already has this feed marked; otherwise
            // nothing changes.
            if (!ToggleState)
            {
                var ppp = _results.Any(x => !x.dataFeeds[feed].Import);
                if (ppp)
                {
                    grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;
                    return;
                }
            }

            var firstRow = grdInstruments.Rows[0];
            // Parallel is sound here because each iteration writes only its own row's entries.
            Parallel.ForEach(_results, row =>
            {
                if (row.dataFeeds.ContainsKey(feed))
                {
                    DataFeedInformation dataFeed = row.dataFeeds[feed];
                    // Rows where the feed found no price are left as they are.
                    if (dataFeed != null && dataFeed.Price > 0)
                    {
                        if (ToggleState)
                        {
                            foreach (var other in row.dataFeeds.Values)
                            {
                                other.Import = false;
                            }
                        }
                        dataFeed.Import = ToggleState;
                    }
                }
            });
            grdInstruments.HeaderCellToggleStateChanged += GrdInstruments_HeaderCellToggleStateChanged;
        }

        /// <summary>
        /// Uploads every row whose chosen feed price is not yet on the service, in batches of 350,
        /// then marks the stored rows.
        /// </summary>
        private async void btnUploadMissingAssetPrices_Click(object sender, EventArgs e)
        {
            StartLoading(true);

            TalnetorApi talnetor = frmMain.GInstance.TalnetorApi;
            // Nothing is uploaded before the missing-price list has arrived.
            if (talnetor == null || !talnetor.IsConnected || _results == null)
            {
                StartLoading(false);
                return;
            }

            // The Image comparison is by reference, so only rows still holding the shared
            // _nonCheck image count as not stored. A row whose first marked feed has price 0
            // becomes null and is dropped on the next line.
            var missedDatas = _results.Where(x => x.dataFeeds.Values.Any(y => y.Import && y.Image == _nonCheck)).ToList().ConvertAll(MissingPriceInformationToAssetPrice);
            missedDatas.RemoveAll(x => x == null);


            // For example, 800 prices give Math.Ceiling(800 / 350.0) = 3 batches of 350, 350 and
            // 100.
            int numberOfBatches = (Int32)Math.Ceiling((missedDatas.Count) / (350 * 1.0));

            try
            {
                for (var i = 0; i < numberOfBatches; i++)

                {
                    // Each batch finishes before the next starts, so at most 350 create calls run
                    // at once.
                    await Task.WhenAll(missedDatas.Skip(i * 350)
                        .Take(350).Select((data) =>
                        {

                            return Test(data, talnetor);
                        }));
                }
            }
            finally
            {
                // The button and spinner are restored even when a create call throws.
                StartLoading(false);
            }
        }

        /// <summary>
        /// Creates one asset price on the service and, when that succeeds, marks its row as stored.
        /// </summary>
        private async Task Test(AssetPrice data, TalnetorApi talnetor)
        {
            AssetPrice createdAssetPrice = await talnetor.CreateAssetPriceAsync(data);

            if (createdAssetPrice != null)
            {
                // Date and Symbol identify the row the price came from.
                var result = _results.FirstOrDefault(x => x.Date == data.Date && x.Symbol == data.Symbol);
                if (result != null)
                {
                    var item = result.dataFeeds.Values.FirstOrDefault(x => x.Import);
                    if (item != null)
                    {
                        // Any image other than _nonCheck keeps the row out of a later upload.
                        item.Image = Resources.CHECK;
                    }
                    var index = _results.IndexOf(result);
                    // The _results index equals the grid row index because the grid is virtual
                    // over _results.
                    grdInstruments.Rows[index].InvalidateRow();
                }
            }
        }

        /// <summary>
        /// When true, disables the upload button and shows the spinner; when false, the reverse.
        /// Calls from other threads are passed to the UI thread.
        /// </summary>
        private void StartLoading(bool startEnd)
        {
            if (InvokeRequired)
            {
                try
                {
                    // Any exception from Invoke is discarded, so the call then has no effect.
                    Invoke(new Action<bool>(StartLoading), startEnd);
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                if (startEnd)
                {
                    btnUploadMissingAssetPrices.Enabled = false;
                    radWaitingBar1.StartWaiting();
                    radWaitingBar1.Visible = true;
                    radWaitingBar1.BringToFront();
                }
                else
                {
                    btnUploadMissingAssetPrices.Enabled = true;
                    radWaitingBar1.StopWaiting();
                    radWaitingBar1.Visible = false;
                }
            }
        }

        #region Helpers  
        /// <summary>
        /// Both Off and Indeterminate map to false.
        /// </summary>
        bool ToggleStateToBool(Telerik.WinControls.Enumerations.ToggleState state)
        {
            if (state == Telerik.WinControls.Enumerations.ToggleState.On)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates MyDocuments/&lt;download folder&gt;/&lt;feedKey&gt;/Daily when it is missing and
        /// returns its path.
        /// </summary>
        private string PathCombineWithDocumetsPath(string feedKey)
        {
            string feedDataDirectory = Path.Combine(PathConstants.MyDocuments, DOWNLOADED_DATA_DIRECTORY, feedKey, "Daily");
            Utils.CreateDirectoryIfNotExist(feedDataDirectory);
            return feedDataDirectory;
        }

        /// <summary>
        /// The new row has no Name and an empty dataFeeds until AddDataToTable fills them.
        /// </summary>
        private MissingPriceInformation MissingPriceToMissingPriceInformation(MissingPrice price)
        {
            MissingPriceInformation missingPriceInformation = new MissingPriceInformation(price.AssetType, price.Symbol, price.Date);
            return missingPriceInformation;
        }

        /// <summary>
        /// Returns null when no feed is marked, or when the marked feed's price is 0 or less. The
        /// first marked feed is used, and with CellValuePushed's rule it is the only one.
        /// </summary>
        private AssetPrice MissingPriceInformationToAssetPrice(MissingPriceInformation price)
        {
            var feed = price.dataFeeds.Values.FirstOrDefault(x => x.Import);
            if (feed != null && feed.Price > 0)
            {
                AssetPrice assetPrice = new AssetPrice()
                {
                    Date = price.Date,
                    Price = feed.Price,
                    Symbol = price.Symbol
                };
                return assetPrice;
            }

            return null;
        }
        #endregion

        private void btnUpdate_Click(object sender, EventArgs e)
        {

        }
    }
}
