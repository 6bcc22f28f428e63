/*
 * Hosts chart controls in docked tool windows or document tabs, opens pages in a shared browser
 * tab, handles several menu commands, and loads server-supplied defaults into local state. The
 * three AddChartToContainer overloads follow the same steps: use the supplied container, or create
 * a floating or docked tool window or a main document, then dispose any chart of the same type
 * already in it and fill it with the new one. LoadDefaultPortfolios uses CheckPortfoliosVersion
 * and UpdatePortfoliosVersion, which share a version text file in the documents folder, and writes
 * a symbol tree into the local SQLite store. FindSymbol reads that tree and fills in default
 * decimals, tick size and pip settings. ReloadDefaultIndicators runs LoadDefaultIndicators and
 * then LoadCustomIndicators on a background thread. The second merges DefaultFormulas with
 * _customIndicators on the UI thread and raises CustomIndicatorsReloaded.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Security.Authentication;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.Properties;
using M4.Data_Feed;
using M4.Data_Feed.Basics.Forms;
using M4.Data_Feed.InteractiveBroker;
using M4.JALVANEX.Baskets;
using M4.Trading.Base;
using Modulus.TradeScript;
using Newtonsoft.Json;
using NLog;
using Telerik.WinControls.UI.Docking;
using ToolWindow = Telerik.WinControls.UI.Docking.ToolWindow;

namespace M4
{
    public partial class frmMain
    {
        #region Local Settings Data Initialization

        /// <summary>
        /// Adds a chart to the specified container.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="header"></param>
        /// <param name="createParams"></param>
        private void AddChartToContainer(ctlChart chart, string header, ChartCreateParams createParams)
        {
            // When Container is null or not a Control, a new host is created: a tool window in
            // DockPanelWatch if one is given, otherwise a document in the form's main
            // DockingManager.
            Control newForm = createParams.Container as Control;
            if (newForm == null)
            {
                if (createParams.DockPanelWatch != null)
                {
                    newForm = AddNewWindow(header, createParams.DockPanelWatch, createParams.Float, createParams.FloatPoint, createParams.FloatSize, "ctlChart");
                }
                else
                {
                    newForm = AddNewDocument(header, "ctlChart");
                }
            }

            // Only the first child is checked, and it is removed only if it is a ctlChart; any
            // other control stays in the host and the new chart is added next to it.
            if (newForm.Controls.Count > 0)
            {
                var oldControl = newForm.Controls[0] as ctlChart;
                if (oldControl != null)
                {
                    // The old chart gets OnComponentLoaded, then Dispose, then removal from the
                    // host, in that order.
                    oldControl.OnComponentLoaded();
                    oldControl.Dispose();
                    newForm.Controls.Remove(oldControl);
                }
            }

            chart.Dock = DockStyle.Fill;
            // The header replaces the host's caption even when an existing container was passed
            // in.
            newForm.Text = header;
            newForm.Controls.Add(chart);
        }

        /// <summary>
        /// Adds a chart, using the Telerik trading chart, to the specified container.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="header">The header.</param>
        /// <param name="createParams">The create parameters.</param>
        private void AddChartToContainer(M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart chart, string header, ChartCreateParams createParams)
        {
            // Same steps as the ctlChart overload, but new hosts are tagged "ctlTradingChart" and
            // only a ctlTradingChart in the first slot is replaced.
            Control newForm = createParams.Container as Control;
            if (newForm == null)
            {
                if (createParams.DockPanelWatch != null)
                {
                    newForm = AddNewWindow(header, createParams.DockPanelWatch, createParams.Float, createParams.FloatPoint, createParams.FloatSize, "ctlTradingChart");
                }
                else
                {
                    newForm = AddNewDocument(header, "ctlTradingChart");
                }
            }

            if (newForm.Controls.Count > 0)
            {
                var oldControl = newForm.Controls[0] as M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart;
                if (oldControl != null)
                {
                    oldControl.OnComponentLoaded();
                    oldControl.Dispose();
                    newForm.Controls.Remove(oldControl);
                }
            }

            chart.Dock = DockStyle.Fill;
            newForm.Text = header;
            newForm.Controls.Add(chart);
        }

        /// <summary>
        /// Same steps as the other overloads, for the single-symbol lightning chart; new hosts are
        /// tagged "ctlLightningChartSingleSymbol1", and only a chart of that type in the first slot
        /// is replaced.
        /// </summary>
        private void AddChartToContainer(M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1 chart, string header, ChartCreateParams createParams)
        {
            Control newForm = createParams.Container as Control;
            if (newForm == null)
            {
                if (createParams.DockPanelWatch != null)
                {
                    newForm = AddNewWindow(header, createParams.DockPanelWatch, createParams.Float, createParams.FloatPoint, createParams.FloatSize, "ctlLightningChartSingleSymbol1");
                }
                else
                {
                    newForm = AddNewDocument(header, "ctlLightningChartSingleSymbol1");
                }
            }

            if (newForm.Controls.Count > 0)
            {
                var oldControl = newForm.Controls[0] as M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1;
                if (oldControl != null)
                {
                    oldControl.OnComponentLoaded();
                    oldControl.Dispose();
                    newForm.Controls.Remove(oldControl);
                }
            }

            chart.Dock = DockStyle.Fill;
            newForm.Text = header;
            newForm.Controls.Add(chart);
        }

        /// <summary>
        /// Adds the new window.
        /// </summary>
        /// <returns><see cref="ToolWindow" /></returns>
        private ToolWindow AddNewWindow(string header, RadDock dockPanel, bool isFloat, Point location, Size size, string Tag)
        {
            var document = new ToolWindow();
            document.AutoScaleMode = AutoScaleMode.None;
            document.Text = header;
            // The Tag string passed by the chart overloads records which kind of chart the window
            // was created for.
            document.Tag = Tag;
            document.AutoScroll = true;
            document.BackColor = Color.Gray;
            // With CloseAndDispose, closing the window also disposes it and the chart it holds.
            document.CloseAction = DockWindowCloseAction.CloseAndDispose;
            document.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu;
            document.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.SystemMenu;

            // The window floats only when isFloat is true and both location and size are
            // non-empty; for example, isFloat true with Size.Empty docks it at the top instead.
            if (isFloat && !location.IsEmpty && !size.IsEmpty)
            {
                dockPanel.FloatWindow(document, new Rectangle(location, size));
            }
            else
            {
                dockPanel.DockWindow(document, DockPosition.Top);
            }
            // The strip is adjusted only when the window ended up in a ToolTabStrip; for other
            // strip types the cast yields null and this step is skipped.
            var documentTabStrip = document.TabStrip as ToolTabStrip;
            if (documentTabStrip != null)
            {
                documentTabStrip.AutoHidePosition = AutoHidePosition.Bottom;
                documentTabStrip.TabStripElement.ItemFitMode = Telerik.WinControls.UI.StripViewItemFitMode.Fill | Telerik.WinControls.UI.StripViewItemFitMode.FillHeight;
            }


            return document;
        }

        /// <summary>
        /// Adds the new document.
        /// </summary>
        /// <returns><see cref="DocumentWindow" /></returns>
        private DocumentWindow AddNewDocument(string header, string Tag)
        {
            // Documents always go into the form's main DockingManager and become its active
            // window, whatever dock panel the caller holds.
            var document = new DocumentWindow(header);
            document.Tag = Tag;
            document.BackColor = Color.Gray;
            document.AutoScroll = true;

            document.CloseAction = DockWindowCloseAction.CloseAndDispose;
            document.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu;
            document.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.SystemMenu;

            DockingManager.AddDocument(document);
            DockingManager.ActiveWindow = document;

            return document;

        }

        /// <summary>
        /// Create a new web browser tab and open the desired URL.
        /// </summary>
        public void OpenURL(string url, string title)
        {
            var name = "Web Browser";
            // GetTabWindow supplies the browser tab, named "Web Browser" with id 8. Its first
            // control must be a RadDock for a page to open; otherwise the method only activates
            // the tab.
            var tabId = 8;
            var documentVirtualTab = GetTabWindow(name, tabId);
            documentVirtualTab.Image = Resources.webbrowser;

            DockingManager.ActiveWindow = documentVirtualTab;

            var dockPanel = documentVirtualTab.Controls.Count > 0 ? documentVirtualTab.Controls[0] as RadDock : null;
            if (dockPanel != null)
            {
                try
                {
                    //open a window to rename the web browser
                    var from = new frmInputText();
                    // The title passed in is offered as the default name, and the user may change
                    // it before the page opens.
                    var newTitle = from.GetText(title, "Web Browser", "Name", false, CharacterCasing.Normal);

                    // A null result means the dialog was cancelled, so no browser document is
                    // created.
                    if (newTitle == null) return; //user pressed cancel

                    title = newTitle;

                    var customBrowser = new CustomBrowser(url, this) { Dock = DockStyle.Fill };
                    var window = new DocumentWindow(title);
                    window.Tag = UIObject.WebBrowsersTab;
                    // This window uses CloseAction.Close, unlike the CloseAndDispose windows made
                    // by AddNewWindow and AddNewDocument.
                    window.CloseAction = DockWindowCloseAction.Close;
                    window.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu;
                    window.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.SystemMenu;
                    window.Controls.Add(customBrowser);

                    dockPanel.AddDocument(window);
                    dockPanel.ActiveWindow = window;
                }
                catch (Exception ex)
                {
                    // Errors from the dialog or from creating the browser are written to the
                    // output instead of propagating to the menu handler.
                    WriteOutput(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the mnuDataLogin control.
        /// </summary>
        private void mnuDataLogin_Click(object sender, EventArgs e)
        {
            // Shown modally, so the handler returns only after the login dialog closes.
            var login = new frmDataManagerLogin(DataManager, true);
            login.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the mnuIBSymbolSearch control.
        /// </summary>
        private void mnuIBSymbolSearch_Click(object sender, EventArgs e)
        {
            // The panel's SetSymbolsToAdd method is handed to the dialog as a callback, and the
            // panel is then placed inside that dialog.
            var ib = InteractiveBrokerDataFeed.Instance;
            var panel = new ctlSymbolsPanel(true, false, false, false, null);
            var dialog = new SymbolUtilityDialog(ib, panel.SetSymbolsToAdd);
            panel.AllowCheckFolders = false;
            panel.DataProviderName = string.Empty;
            panel.Dock = DockStyle.Left;
            panel.Location = new Point(0, 0);
            panel.MaxCheckedSymbols = null;
            panel.Name = "symbolsPanel";
            panel.Size = new Size(500, 398);
            panel.TabIndex = 11;
            dialog.Controls.Add(panel);
            // Default portfolios are hidden before LoadPortfolios runs, so the load uses that
            // setting.
            panel.SetShowDefaultPortfolios(false);
            panel.LoadPortfolios(false, false);
            // Show(this) opens the dialog without blocking, owned by the main form.
            dialog.Show(this);
        }

        /// <summary>
        /// Handles the Click event of the mnuPatternAnalysis control.
        /// </summary>
        private void mnuPatternAnalysis_Click(object sender, EventArgs e)
        {
            // The page opens through OpenURL, so the user is first asked to confirm or rename the
            // tab title.
            OpenURL("http://research.tradingdesk.example/?cookieCheck=true", "IxnoVik Pattern Analysis");
        }

        /// <summary>
        /// Handles the Click event of the mnuStgam control.
        /// </summary>
        private void mnuStgam_Click(object sender, EventArgs e)
        {
            OpenURL("https://www.tradingdesk.example/harborview/complementary-services/harborview-managed-accounts/", "Harborview Capital");
        }

        /// <summary>
        /// Handles the Click event of the mnuGlobalMarketOutlook control.
        /// </summary>
        private void mnuGlobalMarketOutlook_Click(object sender, EventArgs e)
        {
            OpenURL("https://www.tradingdesk.example/harborview/complementary-services/harborview-analysis/", "Harborview Market Outlook");
        }

        /// <summary>
        /// Handles the Click event of the mnuViewForex control.
        /// </summary>
        private void mnuViewForex_Click(object sender, EventArgs e)
        {
            //return if Forex already exist
            foreach (var window in DockingManager.DockWindows)
            {
                // Windows with no controls are skipped. A forex view is recognized only by its
                // first control being named "ctlForex", and if any window matches, no second view
                // is opened.
                if (window.Controls.Count == 0) continue;
                if (window.Controls[0].Name == "ctlForex")
                {
                    return;
                }
            }
            //Create a new forex
            var Currencies = new List<string> { "EUR/USD", "EUR/GBP", "USD/CHF", "JPY/USD", "EUR/CHF", "GBP/USD", "EUR/USD", "AUD/USD", "NZD/USD", "USD/CAD" };

            var forex = new ctlForex();
            forex.InitializePairs(Currencies);
            // The new forex document is added to the main DockingManager but is not made the
            // active window.
            var forexWindow = new DocumentWindow("Forex");
            forexWindow.Controls.Add(forex);
            forex.Dock = DockStyle.Fill;
            DockingManager.AddDocument(forexWindow);
        }

        /// <summary>
        /// Handles the Click event of the mnuAddNewWatch control.
        /// </summary>
        private void mnuAddNewWatch_Click(object sender, EventArgs e)
        {
            // Same as mnuIxreTia_Click except that false is passed to AddNewWatch.
            AddNewWatch(false);
        }

        /// <summary>
        /// Handles the Click event of the mnuIxreTia control.
        /// </summary>
        private void mnuIxreTia_Click(object sender, EventArgs e)
        {
            AddNewWatch(true);
        }

        /// <summary>
        /// Cache for LoadNewsLetterStore. It is set only after a successful load, so a failed load
        /// is tried again on the next call.
        /// </summary>
        private DirectoryData NewsLetterStoreStructure
        {
            get;
            set;
        }

        public DirectoryData LoadNewsLetterStore()
        {
            // Once a structure has been loaded, later calls return the same object without
            // contacting the service.
            if (NewsLetterStoreStructure != null) return NewsLetterStoreStructure;

            DirectoryData result = null;
            try
            {
                byte[] portfolios;
                using (var service = new FormulasService.Service())
                {
                    // The service returns XML bytes for a DirectoryData. A null array leaves
                    // result null, and nothing is cached.
                    portfolios = service.GetHelpContentsStructure();
                }
                if (portfolios != null)
                {
                    using (var stream = new System.IO.MemoryStream(portfolios))
                    {
                        stream.Position = 0;

                        var xmlSer = new XmlSerializer(typeof(DirectoryData));
                        result = (DirectoryData)xmlSer.Deserialize(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                // Service and XML errors are logged and the method returns null.
                WriteOutput(ex);
            }
            if (result != null)
            {
                NewsLetterStoreStructure = result;
            }
            return result;
        }

        /// <summary>
        /// Builds a "Portfolios" root from server categories and writes it into the local
        /// instrument store. The update runs if force is set, but when the server version is newer
        /// the user's Yes/No answer decides instead, even when force is true. For example, local
        /// file 1.0 and server 1.1 trigger the prompt.
        /// </summary>
        public void LoadDefaultPortfolios(bool force)
        {
            var result = new PortfoliosDirectory()
            {
                Name = "Portfolios",
                ChildDirectories = new List<PortfoliosDirectory>()
            };

            System.Version serverVersion = null;
            using (var service = new FormulasService.Service())
            {
                // The timeout is in milliseconds, so 3600000 allows a call up to one hour.
                service.Timeout = 3600000;
                var update = force;

                // The server's version string is parsed with System.Version, and a malformed
                // string throws here; nothing in this method catches it.
                serverVersion = new System.Version(service.GetCurrentPortfoliosVersion());
                if (CheckPortfoliosVersion(serverVersion))
                {
                    update = Telerik.WinControls.RadMessageBox.Show(this, "A new default symbols tree has been detected and we recommend you import it locally." + Environment.NewLine + "Do you wish to proceed with the update?", "Symbols Tree", MessageBoxButtons.YesNo) == DialogResult.Yes;
                }

                if (update)
                {
                    SplashScreenHelper.BootTimeInformer.SetStatus("Updating Symbols Tree...");

                    // Categories are requested from number 0 upward until the service returns
                    // null. Each blob is decompressed, deserialized as XML and added as one child
                    // directory of the root.
                    for (int categoryNr = 0; ; categoryNr++)
                    {
                        var portfolios = service.GetPortfolios(categoryNr);
                        if (portfolios == null) break;

                        portfolios = Utils.Decompress(portfolios);

                        using (var stream = new MemoryStream(portfolios))
                        {
                            stream.Position = 0;

                            var xmlSer = new XmlSerializer(typeof(PortfoliosDirectory));
                            var folder = (PortfoliosDirectory)xmlSer.Deserialize(stream);
                            result.ChildDirectories.Add(folder);
                        }
                    }
                }
            }

            // If nothing was fetched, because the update was declined or the server had no
            // categories, the local store and version file stay untouched.
            if (result.ChildDirectories.Count == 0)
                result = null;
            if (result != null)
            {
                // InstrumentPanelDBSQLite.Recreate runs before the default-lists entity is looked
                // up and before any rows are inserted.
                InstrumentPanelDBSQLite.Recreate();

                var localTree =
                    new List<InstrumentPanelEntity>();

                // A directory with child directories recurses into them only, and its Portfolios
                // are read only when it has no children. Each portfolio becomes a Portfolio entity
                // with Category entities under it and Symbol entities under those. Every entity is
                // flagged ServerSide and added after its parent, so the list runs from parents to
                // children.
                void LoadDirectories(PortfoliosDirectory dir, InstrumentPanelEntity parent)
                {
                    if ((dir.ChildDirectories != null) && (dir.ChildDirectories.Count > 0))
                    {
                        foreach (var cust in dir.ChildDirectories)
                        {
                            var entity = new InstrumentPanelEntity()
                            {
                                Name = cust.Name,
                                Type = InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.ServerSide,
                                Parent = parent
                            };
                            // A directory whose name IsDataFeed accepts also gets the DataProvider
                            // flag; FindSymbol stops its upward walk at such entities.
                            if (ctlSymbolsTreePanel.IsDataFeed(cust.Name)) entity.Type |= InstrumentPanelEntityType.DataProvider;

                            localTree.Add(entity);
                            LoadDirectories(cust, entity);
                        }
                    }
                    else if ((dir.Portfolios != null) && (dir.Portfolios.Count > 0))
                    {
                        foreach (var portfolio in dir.Portfolios)
                        {
                            var entity = new InstrumentPanelEntity()
                            {
                                Name = portfolio.Name,
                                Type = InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.ServerSide,
                                Parent = parent
                            };
                            localTree.Add(entity);

                            foreach (var cat in portfolio.Categories)
                            {
                                var categoryEntity = new InstrumentPanelEntity()
                                {
                                    Name = cat.Name,
                                    Type = InstrumentPanelEntityType.Category | InstrumentPanelEntityType.ServerSide,
                                    Parent = entity
                                };
                                localTree.Add(categoryEntity);

                                if (cat.Symbols != null && cat.Symbols.Count > 0)
                                    foreach (var symbol in cat.Symbols)
                                    {
                                        // Each symbol stores a JSON ManagerSymbol in Data;
                                        // FindSymbol deserializes this to rebuild the symbol.
                                        var managerSymbol = symbol.ToManagerSymbol();
                                        var symbolEntity = new InstrumentPanelEntity()
                                        {
                                            Name = symbol.Name,
                                            Type = InstrumentPanelEntityType.Symbol |
                                                   InstrumentPanelEntityType.ServerSide,
                                            Parent = categoryEntity,
                                            ToolTip = symbol.Description,
                                            Data = Newtonsoft.Json.JsonConvert.SerializeObject(managerSymbol)
                                        };
                                        localTree.Add(symbolEntity);
                                    }
                            }
                        }
                    }
                }

                InstrumentPanelEntity defaultsList;
                using (var dbPortfolio = new InstrumentPanelDBSQLite(false))
                {
                    // The top-level directories hang under the entity tagged
                    // LiveData_DefaultLists. If no entity has that tag, the parent is null and
                    // they become root entities.
                    defaultsList = dbPortfolio.Entities.FirstOrDefault(e => e.UniqueTag == InstrumentPanelEntityUniqueTag.LiveData_DefaultLists);
                }
                LoadDirectories(result, defaultsList);

                // The downloaded tree is cleared and released before the bulk insert, so only the
                // flat entity list stays referenced.
                result.Clear();
                result = null;
                GC.Collect();

                // The whole flat list goes to the store in one RawBulkInserts call.
                InstrumentPanelDBSQLite.RawBulkInserts(localTree);
                localTree.Clear();
                localTree = null;
                GC.Collect();


                // The version file is written only after the insert succeeds. If anything earlier
                // fails, the old version stays and the next check offers the update again.
                UpdatePortfoliosVersion(serverVersion);
            }
        }

        /// <summary>
        /// Returns true when no version file exists or when its version is lower than the server's.
        /// For example, "2.3" against 2.4 returns true, and equal versions return false.
        /// </summary>
        private bool CheckPortfoliosVersion(Version serverVersion)
        {
            bool bUpdate = true;

            var versionFile = new System.IO.FileInfo(System.IO.Path.Combine(PathConstants.MyDocuments, "portfolios_version.txt"));
            if (versionFile.Exists == true)
            {
                // Any attributes other than Normal, such as ReadOnly, are reset before the file is
                // read.
                if (versionFile.Attributes != System.IO.FileAttributes.Normal)
                    versionFile.Attributes = System.IO.FileAttributes.Normal;

                using (var reader = versionFile.OpenText())
                {
                    var data = reader.ReadToEnd();
                    // The whole file text is parsed as a Version; text that is not a valid version
                    // throws out of this method.
                    var currValue = new Version(data);

                    bUpdate = currValue < serverVersion;
                }
            }
            return bUpdate;
        }

        private void UpdatePortfoliosVersion(Version serverVersion)
        {
            var versionFile = new System.IO.FileInfo(System.IO.Path.Combine(PathConstants.MyDocuments, "portfolios_version.txt"));

            // CreateText creates the file or overwrites it, leaving only the new version string.
            using (var stream = versionFile.CreateText())
            {
                stream.Write(serverVersion.ToString());
            }
        }

        /// <summary>
        /// Returns null for a blank symbol or feed key. Otherwise it searches the local instrument
        /// store, and if nothing is found it builds a plain ManagerSymbol, so a non-blank request
        /// always gets a symbol with defaults filled in.
        /// </summary>
        public static ManagerSymbol FindSymbol(string symbol, string feedKey, bool includeStructure = false)
        {
            var vm = new
            {
                symbol = symbol
            };

            if ((string.IsNullOrWhiteSpace(vm.symbol)) ||
                (string.IsNullOrWhiteSpace(feedKey)))
            {
                return null;
            }

            ManagerSymbol result = null;
            using (var dbPortfolio = new InstrumentPanelDBSQLite(true))
            {
                InstrumentPanelEntity foundI = null;
                // Checks every Symbol entity with exactly this name. For each one it walks up the
                // parents until it reaches a DataProvider entity or a name ending with feedKey.
                // The first candidate whose stopping ancestor's name ends with feedKey wins;
                // stopping at a provider with a different name rejects that candidate.
                foreach (var i in dbPortfolio.Entities.Where(e =>
                e.Type.HasFlag(InstrumentPanelEntityType.Symbol) && e.Name == vm.symbol))
                {
                    var pE = i.Parent;
                    while ((pE != null) && !pE.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) && !pE.Name.EndsWith(feedKey))
                    {
                        pE = pE.Parent;
                    }
                    if ((pE != null) && (pE.Name.EndsWith(feedKey)))
                    {
                        foundI = i;
                        break;
                    }
                }
                // A match without stored Data is treated like no match and falls through to the
                // plain symbol.
                if ((foundI != null) && (!string.IsNullOrWhiteSpace(foundI.Data)))
                {
                    try
                    {
                        // If the JSON cannot be deserialized, result stays null and the
                        // plain-symbol fallback below applies.
                        var local = JsonConvert.DeserializeObject<ManagerSymbol>(foundI.Data);
                        if (includeStructure)
                        {
                            // The group label joins the grandparent and parent names (portfolio
                            // and category), followed by the full folder path and the tooltip.
                            result = new StructuredSymbol($"{foundI.Parent.Parent.Name}/{foundI.Parent.Name}", local, GetFullSymbolPath(foundI), foundI.ToolTip, null, null);
                        }
                        else
                        {
                            result = local;
                        }

                    }
                    catch
                    { }
                }
            }
            GC.Collect();
            // From here on result is never null, so a symbol that was not found still gets the
            // same defaults.
            if (result == null) result = new ManagerSymbol(vm.symbol);
            // A Decimals of 0 becomes 5, and a missing tick size is then 1/10^Decimals; for
            // example, 5 decimals give 0.00001. A missing PipSize becomes 2, and PipFraction comes
            // from NumberHelper for the decimals.
            if (result != null && result.Decimals == 0) result.Decimals = 5;
            if ((result != null) && (result.TickSize == null || result.TickSize == 0.0)) result.TickSize = 1.0 / Math.Pow(10.0, result.Decimals);
            if ((result != null) && (result.PipSize == null || result.PipSize == 0)) result.PipSize = 2;
            if ((result != null) && (result.PipFraction == null || result.PipFraction == 0)) result.PipFraction = NumberHelper.GetPipFraction(result.Decimals);

            return result;
        }

        /// <summary>
        /// Prepends each ancestor's name with a trailing backslash, walking up to the root. For
        /// example, ancestors Root, Dir and Cat give "Root\Dir\Cat\". The entity's own name is left
        /// out, and an entity with no parent gives an empty string.
        /// </summary>
        private static string GetFullSymbolPath(InstrumentPanelEntity instrument)
        {
            string result = string.Empty;
            var pE = instrument.Parent;
            while (pE != null)
            {
                result = pE.Name + "\\" + result;
                pE = pE.Parent;
            }
            return result;
        }

        /// <summary>
        /// Order-routing ids map to BrokerKeys constants and data-provider ids map to fixed display
        /// names. Some pairs of ids, such as the two IQFeed ids, share one name. Any unmatched id
        /// or provider type falls back to ProviderName.
        /// </summary>
        public static string GetLocalProviderName(MapProviderInfo providerInfo)
        {
            var providerId = providerInfo.ProviderId;
            if (providerInfo.ProviderType == ProviderType.OrderRouting)
            {
                if (providerId == (int)OrderRoutingProviderId.IB)
                    return BrokerKeys.IB;
                if (providerId == (int)OrderRoutingProviderId.GainCapital)
                    return BrokerKeys.GainCapital;
                if (providerId == (int)OrderRoutingProviderId.Rithmic)
                    return BrokerKeys.Rithmic;
                if (providerId == (int)OrderRoutingProviderId.Stage5Trading)
                    return BrokerKeys.Stage5;
                if (providerId == (int)OrderRoutingProviderId.HalifaxIB)
                    return BrokerKeys.HalifaxIB;
                if (providerId == (int)OrderRoutingProviderId.HalifaxGainCapital)
                    return BrokerKeys.HalifaxGainCapital;
            }
            if (providerInfo.ProviderType == ProviderType.DataProvider)
            {
                if ((providerId == (int)DataProviderId.IQFeedHistorical) || (providerId == (int)DataProviderId.IQFeedLive)) return "IQ Feed";
                if (providerId == (int)DataProviderId.Barchart) return "BarChart";
                if (providerId == (int)DataProviderId.Esignal) return "E-Signal";
                if (providerId == (int)DataProviderId.Rithmic) return "Rithmic";
                if (providerId == (int)DataProviderId.Interactive) return "IB";
                if (providerId == (int)DataProviderId.GainCapital) return "GainCapital";
                if (providerId == (int)DataProviderId.FXCM) return "FXCM";
                if (providerId == (int)DataProviderId.Stage5Trading) return "Stage 5 Trading";
                if (providerId == (int)DataProviderId.HalifaxIBLive) return "Halifax America IB";
                if (providerId == (int)DataProviderId.HalifaxGainLive) return "Halifax America OEC";
                if ((providerId == (int)DataProviderId.ReutersRT) || (providerId == (int)DataProviderId.ReutersQA)) return "Eikon";
            }
            return providerInfo.ProviderName;
        }



        /// <summary>
        /// Loads the server's formula groups into DefaultFormulas and assigns each formula to a
        /// group in GroupRelationManager.
        /// </summary>
        private void LoadDefaultIndicators()
        {
            MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream(new FormulasService.Service().GetFormulas());

                ms.Position = 0;

                // DefaultFormulas is cleared before deserialization, so a response that fails to
                // parse leaves it empty.
                DefaultFormulas.Clear();
                var xmlSer = new XmlSerializer(typeof(List<FormulaGroupItem>));
                var list = (List<FormulaGroupItem>)xmlSer.Deserialize(ms);

                if ((list == null) || (list.Count == 0))
                    return;

                var manager = frmCustomIndicators.GroupRelationManager;
                foreach (var item in list)
                {
                    // Newlines are stripped from group names, and a missing or blank name becomes
                    // "Default".
                    var group = item.GroupName?.Replace("\n", string.Empty);

                    if (string.IsNullOrWhiteSpace(group)) group = "Default";

                    foreach (var formula in item.Formulas)
                    {
                        try
                        {
                            // A formula name is added to DefaultFormulas only once. Move still
                            // runs for every occurrence, so a name listed under several groups
                            // ends up in the last one.
                            if (!DefaultFormulas.Exists(x => x.Name == formula.Name))
                            {
                                var wrapper = new ItemWrapper
                                {
                                    DeserializedData = formula,
                                    Name = formula.Name,
                                    Type = StoreItemType.CustomServerStudie
                                };

                                var data = formula.ProtoSerialize();
                                // The wrapper keeps both the deserialized formula and an encrypted
                                // copy of its ProtoSerialize bytes.
                                wrapper.SerializedData = StoreSecurity.EncryptStoreData(data, string.Empty);

                                DefaultFormulas.Add(wrapper);
                            }

                            manager.Move(formula.Name, group);
                        }
                        catch (Exception e)
                        {
                            // A failure on one formula is printed to the console and the loop
                            // moves on to the next.
                            Console.WriteLine(e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the response is re-read as text to add to the warning. If the service
                // call itself threw, ms is null, the text is empty and nothing is reported.
                string data = "";
                if (ms != null)
                {
                    ms.Position = 0;
                    using (var reader = new System.IO.StreamReader(ms))
                    {
                        data = reader.ReadToEnd();
                    }
                }

                if (string.IsNullOrWhiteSpace(data)) return;
                // Text longer than 250 characters that lacks "Exception" is dropped, so only the
                // exception itself is reported.
                if ((data.Length > 250) && (!data.Contains("Exception"))) data = string.Empty;

                WriteWarningOutput(ex + " " + Environment.NewLine + data, OutputIcon.Warning, OutputType.Alerts);
            }
            finally
            {
                if (ms != null) ms.Dispose();
            }
        }

        public void ReloadDefaultIndicators()
        {
            // Without CustomIndicatorAcess nothing reloads and the not-entitled message is shown
            // instead.
            if (CustomIndicatorAcess)
            {
                ThreadStart ts = () =>
                {
                    LoadDefaultIndicators();
                    LoadCustomIndicators();

                };
                // Both loads run in order on one background thread; LoadCustomIndicators then
                // moves its own work onto the UI thread.
                ThreadManager.Manager.StartNewBackgroundThread(ts);
            }
            else
                ExceptionsHelper.NotEntitled.Show();
        }
        public event Action<List<ItemWrapper>> CustomIndicatorsReloaded;

        public List<ItemWrapper> GetCustomIndicators()
        {
            // Returns the field itself, so callers see later Clear and AddRange changes made by
            // LoadCustomIndicators.
            return _customIndicators;
        }

        /// <summary>
        /// Loads the custom indicators.
        /// </summary>
        public void LoadCustomIndicators()
        {
            // When called off the UI thread, the method re-runs itself through a blocking Invoke,
            // and exceptions from Invoke are ignored.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(LoadCustomIndicators));
                }
                catch (Exception ex)
                { }
                return;
            }
            List<ItemWrapper> customStudies = null;

            try
            {
                var path = PathConstants.CustomIndicatorsFile;
                if (File.Exists(path))
                {
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The file holds a protobuf-serialized ItemWrapper list. A missing file or
                        // a read failure leaves customStudies null.
                        customStudies = ProtoBuf.Serializer.Deserialize<List<ItemWrapper>>(fs);
                    }


                }
            }
            catch (Exception ex)
            {
                WriteOutput(ex);
            }

            // The existing custom list is replaced only when something was read, so a failed read
            // keeps the previous entries.
            if (customStudies != null)
            {
                _customIndicators.Clear();
                _customIndicators.AddRange(customStudies);
            }

            // Defaults come first and custom indicators after them; nothing here removes names
            // that appear in both lists.
            var allFormulas = new List<ItemWrapper>(DefaultFormulas);
            allFormulas.AddRange(_customIndicators);


            var manager = frmCustomIndicators.GroupRelationManager;
            foreach (var item in allFormulas)
            {
                // Any formula not yet in a group is placed in "Default", and RemoveEmptyGroups
                // then receives every current formula name.
                var name = manager.GetGroupName(item.Name);
                if (string.IsNullOrEmpty(name))
                    manager.Add("Default", item.Name);
            }
            manager.RemoveEmptyGroups(allFormulas.Select(x => x.Name).ToArray());

            // AllFormulas and the event receive the same list instance.
            AllFormulas = allFormulas;
            CustomIndicatorsReloaded?.Invoke(allFormulas);
        }
    }
}
