/*
 * Saves the main form's docked window layout to a workspace file and rebuilds it from one.
 * SaveWorkspace walks the top-level dock windows and renames each one to a fresh GUID. Under that
 * GUID it records the window's original name, tag, dock state and caption in ObjectInfos, along
 * with a context for its kind of content, and then serializes the RadDock layout into the item's
 * DockStream. LoadWorkspace disposes the current content, replays that XML, and uses each window's
 * GUID name to find its ObjectInfo and context. Nested hosts are handed to LoadQuoteList,
 * LoadBackTest, LoadMarketScanner, LoadRelativeStrength and LoadChart. Those loaders give their
 * inner RadDocks the names the save pass tests for, so a loaded workspace can be saved again, and
 * they register scanners, relative-strength views and IxreTia watches in frmMain's collections by
 * UniqueName.
 */
using CommonObjects;
using M4.WorkspaceSaveLoad.Contexts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.XmlSerialization;
using M4.Properties;

namespace M4
{
    /// <summary>
    /// All members are static: the class holds no per-instance state, only the shared temporary
    /// path and the version stamp written on save.
    /// </summary>
    public class WorkSpaceSaveLoadHandler
    {
        /// <summary>
        /// Path under the user's roaming application-data folder; SaveWorkspace passes it to almost
        /// every context constructor, while WebBrowserTabContext and the simple marker contexts are
        /// built without it.
        /// </summary>
        public static readonly string ChartTemp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CHART.TEMP");

        /// <summary>
        /// Copied into WorkspaceItem.Version on every save; LoadWorkspace does not read it back or
        /// compare it.
        /// </summary>
        static string _version = "5/29/2017";
        /// <summary>
        /// Builds a WorkspaceItem from the current layout, writes it to fileName and returns it.
        /// Each processed window keeps its GUID name afterwards, because this method never restores
        /// dw.Name. A failure in item.Save is shown in a message box and the item is still
        /// returned, so a non-null result does not prove the file was written.
        /// </summary>
        public static WorkspaceItem SaveWorkspace(string fileName, Telerik.WinControls.UI.Docking.RadDock dockManager)
        {
            // Only the empty string is rejected here, and it returns null before any window is
            // renamed; a null fileName goes on and reaches item.Save.
            if (fileName == string.Empty)
            {
                return null;
            }

            // A new item per call, so nothing from an earlier save leaks into this one.
            WorkspaceItem item;
            item = new WorkspaceItem();
            item.Version = _version;
            item.SaveTime = DateTime.Now;

            // Iterates over a snapshot of the window collection rather than the live one, so each
            // window is visited once in its original order while it is renamed below.
            DockWindow[] dws = new DockWindow[dockManager.DockWindows.Count];
            dockManager.DockWindows.CopyTo(dws, 0);

            //save non null windows
            for (int i = 0; i < dws.Length; i++)
            {
                DockWindow dw = dws[i];
                // A window with no child control gets no GUID and no ObjectInfo and keeps its own
                // name, so on load Guid.TryParse fails for it and it is left as the layout XML
                // restored it.
                if (dw.Controls.Count == 0)
                {
                    continue;
                }

                if (dw.Controls[0] == null)
                {
                    continue;
                }

                // Only the first child control decides what kind of content the window holds; any
                // further children are not inspected.
                Control ctl = dw.Controls[0];

                //using guid becz Tele-Raddock window title has bug while loadfromXml need them to be unique
                Guid guid = Guid.NewGuid();
                // ObjectInfo keeps the real name, tag, dock state and caption, and LoadWorkspace
                // copies them back onto the restored window. Every window that reaches this point
                // gets an entry, even if no later branch stores a context for it.
                item.ObjectInfos.Add(guid, new ObjectInfo(dw.Name, dw.Tag, dw.DockState, dw.Text));
                // The layout XML written at the end carries this GUID as the window name, and
                // LoadWorkspace parses it back to find the ObjectInfo and the context saved under
                // the same key.
                dw.Name = guid.ToString();

                // The branches below are tried in order and each ends with continue, so a window
                // is stored under at most one kind of context and the first match decides it.
                ctlChart dchart = ctl as ctlChart;
                //save chart
                if (dchart != null)
                {
                    try
                    {
                        // ChartContext captures the chart's state and receives the temporary path.
                        // If it throws, the message is shown and the window keeps its ObjectInfo
                        // but gets no ChartList entry, so on load it falls through to the later
                        // checks.
                        ChartContext chartContext = new ChartContext(dchart, ChartTemp);
                        item.ChartList.Add(guid, chartContext);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.Message);
                    }

                    continue;
                }

                //save RelativeStrength inside chart container
                if (ctl.Name == "ctlCharts")
                {
                    try
                    {
                        // "ctlCharts" is the name LoadWorkspace gives the RadDock it builds for a
                        // ChartsContext, so a restored chart container is recognized here again. A
                        // control with that name that is not a RadDock stores nothing, and
                        // exceptions from the constructor are swallowed, leaving only the
                        // ObjectInfo.
                        RadDock ctrl = ctl as RadDock;
                        if (ctrl != null)
                        {
                            ChartsContext context = new ChartsContext(ctrl, ChartTemp);
                            item.ChartsContexts.Add(guid, context);
                        }

                    }
                    catch (Exception exc)
                    {
                    }

                    continue;
                }

                //save quote list
                if (ctl.Name == "dpDataManager")
                {
                    try
                    {
                        // "dpDataManager" is the name LoadQuoteList gives its watch host, so a
                        // quote list loaded from a workspace is saved back through this branch.
                        // Failures here are written to the output as alerts rather than shown in a
                        // message box.
                        RadDock ctrl = ctl as RadDock;
                        if (ctrl != null)
                        {
                            WatchManagerContext context = new WatchManagerContext(ctrl, ChartTemp);
                            item.WatchManagersContexts.Add(guid, context);
                        }
                    }
                    catch (Exception exc)
                    {
                        frmMain.GInstance.WriteWarningOutput("Failed to save data manager: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                    }

                    continue;
                }

                //save Help Contents
                M4.User_Controls.ctlNewsLetterStore newsletterstore = ctl as M4.User_Controls.ctlNewsLetterStore;
                // The help-contents control is tested by type. On load it is rebuilt only when
                // frmMain.CustomIndicatorAcess is set.
                if (newsletterstore != null)
                {
                    try
                    {
                        item.NewsLetterStoreContexts.Add(guid, new NewsLetterStoreContext(newsletterstore));
                    }
                    catch (Exception exc)
                    {
                        frmMain.GInstance.WriteOutput(exc);
                    }

                    continue;
                }


                // This branch and the type tests after it are not wrapped in try, so an exception
                // from one of these constructors leaves SaveWorkspace before the layout is
                // serialized or the file is written.
                ctlWatch watch = ctl as ctlWatch;
                if (watch != null)
                {
                    // The standalone watch's context is built from the control itself; on load its
                    // feed key, colour, columns, data column selections, symbols and grid style
                    // are read back from it.
                    item.WatchContexts.Add(guid, new WatchContext(watch));
                    continue;
                }
                ctlPortfolio orm = ctl as ctlPortfolio;
                if (orm != null)
                {
                    // Only the selected feed key carries information here: the first argument is
                    // passed as 0, and LoadWorkspace reads back only FeedKey.
                    item.OrderManagerList.Add(guid, new PortfolioContext(0d, orm.selectedFeedKey));
                    continue;
                }
                CustomBrowser customBrowser = ctl as CustomBrowser;
                if (customBrowser != null)
                {
                    // Only the browser's URL is kept, and LoadWorkspace creates a new
                    // CustomBrowser for it.
                    item.WebContexts.Add(guid, new WebContext(customBrowser.URL));
                    continue;
                }
                ctlChat chat = ctl as ctlChat;
                if (chat != null)
                {
                    // Chat, forex, genetic programming and both news readers store argument-less
                    // contexts. On load, the presence of the GUID in the matching dictionary is
                    // all that is used, and a fresh control is created.
                    item.ChatContexts.Add(guid, new ChatContext());
                    continue;
                }

                //save Backtests
                if (ctl.Name == "dpBackTest")
                {
                    try
                    {
                        // "dpBackTest" is the host name LoadBackTest assigns, so a loaded backtest
                        // window saves back here. Exceptions are swallowed and only the ObjectInfo
                        // remains.
                        RadDock ctrl = ctl as RadDock;
                        if (ctrl != null)
                        {
                            BacktestContext context = new BacktestContext(ctrl, ChartTemp);
                            item.BacktestContexts.Add(guid, context);
                        }
                    }
                    catch (Exception exc)
                    {
                    }

                    continue;
                }

                //save Scanner
                if (ctl.Name == "dpMarketScanner")
                {
                    try
                    {
                        // "dpMarketScanner" is the host name LoadMarketScanner assigns. On load, a
                        // top-level window found in ScannerContexts gets no new content; scanners
                        // nested in the Market Scanners tab are rebuilt from that tab's own
                        // context.
                        RadDock ctrl = ctl as RadDock;
                        if (ctrl != null)
                        {
                            ScannerContext context = new ScannerContext(ctrl, ChartTemp);
                            item.ScannerContexts.Add(guid, context);
                        }
                    }
                    catch (Exception exc)
                    {
                    }

                    continue;
                }
                ctlForex ctlForex = ctl as ctlForex;
                if (ctlForex != null)
                {
                    item.ForexContexts.Add(guid, new ForexContext());
                    continue;
                }
                ctlGeneticProgramming gp = ctl as ctlGeneticProgramming;
                if (gp != null)
                {
                    item.GeneticProgrammingContexts.Add(guid, new GeneticProgrammingContext());
                    continue;
                }
                NewsReader newsReader = ctl as NewsReader;
                if (newsReader != null)
                {
                    item.NewsReadedContexts.Add(guid, new NewsReaderContext());
                    continue;
                }
                // The data-feed news control also stores a NewsReaderContext, but in
                // DataFeedNewsContexts, so the two news kinds stay apart on load.
                M4.User_Controls.ctlDataFeedNews ctlDataFeedNews = ctl as M4.User_Controls.ctlDataFeedNews;
                if (ctlDataFeedNews != null)
                {
                    item.DataFeedNewsContexts.Add(guid, new NewsReaderContext());
                    continue;
                }

                // Tab groups are recognized by caption rather than by control type, and each kind
                // has a single Tuple slot. If two windows share one of these captions, the later
                // one in window order replaces the earlier one. A window whose control is not a
                // RadDock stores nothing here.
                if (dw.Text == "Quote Lists")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        QuoteListsTabContext tabContext = new QuoteListsTabContext(radDock, ChartTemp);
                        item.QuoteListsContext = new Tuple<Guid, QuoteListsTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "Loop Trading Systems")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // The single-instrument tab uses the same context type as quote lists;
                        // LoadWorkspace tells them apart by which of the two tuples holds the
                        // GUID.
                        QuoteListsTabContext tabContext = new QuoteListsTabContext(radDock, ChartTemp);
                        item.SingleInstrumentTSContext = new Tuple<Guid, QuoteListsTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "Scripted Alerts")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // The caption "Scripted Alerts" maps to the backtests tab context, which
                        // LoadWorkspace rebuilds through LoadBackTest for each inner window.
                        BackTestsTabContext tabContext = new BackTestsTabContext(radDock, ChartTemp);
                        item.BackTestsTabContext = new Tuple<Guid, BackTestsTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "Market Scanners")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // Each inner scanner window of this tab is later rebuilt by
                        // LoadMarketScanner from this context.
                        var tabContext = new MarkerScannersTabContext(radDock, ChartTemp);
                        item.MarkerScannersTabContext = new Tuple<Guid, MarkerScannersTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "Portfolio Trading Systems")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // The inner windows of this tab are relative-strength views, which
                        // LoadWorkspace rebuilds with LoadRelativeStrength.
                        PortfolioTradingSystemsTabContext tabContext = new PortfolioTradingSystemsTabContext(radDock, ChartTemp);
                        item.PortfolioTradingSystemsTabContext = new Tuple<Guid, PortfolioTradingSystemsTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "Web Browser")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // WebBrowserTabContext is the only tab context built without the temporary
                        // path.
                        WebBrowserTabContext tabContext = new WebBrowserTabContext(radDock);
                        item.WebBrowserTabContext = new Tuple<Guid, WebBrowserTabContext>(guid, tabContext);
                    }
                }
                else if (dw.Text == "RRGs")
                {
                    RadDock radDock = ctl as RadDock;
                    if (radDock != null)
                    {
                        // On load this context is handed to frmMain.OpenJALVANEX together with the
                        // window.
                        JALVANEXListsTabContext tabContext = new JALVANEXListsTabContext(radDock, ChartTemp);
                        item.JALVANEXListsTabContext = new Tuple<Guid, JALVANEXListsTabContext>(guid, tabContext);
                    }
                }
            }

            // saving xml and stuff: in generic
            dockManager.XmlSerializationInfo.SerializeDefaultValues = true;
            // Entries 0 to 2 of SerializationMetadata are switched on along with
            // SerializeDefaultValues, and LoadQuoteList and LoadRelativeStrength set the same
            // switches before reading their nested layouts. The indexers require at least three
            // metadata entries.
            dockManager.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
            dockManager.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true;
            dockManager.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true;

            // The layout is written after the loop so that the XML holds the GUID names assigned
            // above; written before it, the saved names would not match any ObjectInfo key on
            // load.
            dockManager.SaveToXml(item.DockStream);

            try
            {
                // The returned item also holds DockStream, so a caller can use the in-memory
                // result even when this write fails.
                item.Save(fileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

            return item;
        }

        /// <summary>
        /// Replaces the current layout with the one in fileName and rebuilds each window's content,
        /// returning true on success. The handler arguments are attached to the nested RadDocks the
        /// loaders create, so events from those hosts reach the main form's handlers. Any exception
        /// not caught inside a branch ends the whole load: the remaining windows keep the state the
        /// XML gave them, and false is returned.
        /// </summary>
        public static bool LoadWorkspace(frmMain frmMain, string fileName, Telerik.WinControls.UI.Docking.RadDock dockManager, IDataManager dataManager,  // base objects
                                           Telerik.WinControls.UI.Docking.DockWindowCancelEventHandler onDocumentClosing,
                                           Telerik.WinControls.UI.Docking.DockWindowEventHandler chartContainingDockPanelActiveContentChanged,
                                           Telerik.WinControls.UI.Docking.RadDockTransactionCancelEventHandler transactionCommitting,
                                           Telerik.WinControls.UI.Docking.DockWindowEventHandler activeWindowChanged,
                                           Telerik.WinControls.UI.Docking.RadDockTransactionEventHandler transactionCommitted,
                                           Telerik.WinControls.UI.Docking.DockWindowEventHandler autoHideWindowDisplayed,
                                           Telerik.WinControls.UI.Docking.FloatingWindowEventHandler floatingWindowCreated
            )

        {
            try
            {
                WorkspaceItem item = new WorkspaceItem();
                // Load returns the item read from the file; the empty instance only supplies the
                // method, and the result replaces it.
                item = item.Load(fileName);

                // The scanner, relative-strength and IxreTia collections are refilled by
                // UniqueName in LoadMarketScanner, LoadRelativeStrength and LoadQuoteList, so
                // clearing them first keeps names from the previous workspace out of the new one.
                frmMain.MktScannerWindows.Clear();
                frmMain.RelativeStrengthWindows.Clear();
                frmMain.IxreTiaWindows.Clear();
                // The output and scheduler windows are detached here. They are handed back only
                // when a restored window is captioned "Scheduler" or starts with "Status Panel".
                frmMain.SetOutputWindow(null);
                frmMain.SetRsSchedulerWindow(null);
                // Pumps pending window messages before the old controls are disposed.
                Application.DoEvents();

                DockWindow[] dws = new DockWindow[dockManager.DockWindows.Count];
                dockManager.DockWindows.CopyTo(dws, 0);
                for (int i = 0; i < dws.Length; i++)
                {
                    DockWindow dw = dws[i];
                    try
                    {
                        // The first control of each window is disposed, except scheduler and
                        // output controls, which are left undisposed. Errors are ignored so one
                        // failing control does not stop the teardown of the others.
                        if (dw.Controls.Count > 0 && !(dw.Controls[0] is ctlScheduler) && !(dw.Controls[0] is OutputWindow))
                        {
                            dw.Controls[0].Dispose();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    // Errors while closing are ignored, and LoadFromXml below runs either way.
                    dockManager.CloseAllWindows();
                }
                catch (Exception)
                {
                }

                // Rewinds DockStream so LoadFromXml reads the layout from its start.
                item.DockStream.Position = 0;

                dockManager.LoadFromXml(item.DockStream);
                Application.DoEvents();

                // Takes a new snapshot, because the windows now in the dock are the ones
                // LoadFromXml created from the saved XML.
                dws = new DockWindow[dockManager.DockWindows.Count];
                dockManager.DockWindows.CopyTo(dws, 0);
                for (int i = 0; i < dws.Length; i++)
                {
                    DockWindow dw = dws[i];
                    // Every restored window defaults to the Close action; the trade panel and
                    // scheduler branches below switch it to Hide.
                    dw.CloseAction = Telerik.WinControls.UI.Docking.DockWindowCloseAction.Close;

                    ObjectInfo info;
                    Guid guid;
                    // Only windows whose name parses as a GUID with an ObjectInfo entry are
                    // rebuilt. Others, such as windows that had no control when saved, keep the
                    // state the XML gave them.
                    if (!Guid.TryParse(dw.Name, out guid)) continue;
                    if (!item.ObjectInfos.TryGetValue(guid, out info)) continue;

                    // This try has only a finally. An exception from any branch without its own
                    // catch leaves the loop and reaches the outer catch, which returns false.
                    // Because continue inside a try still runs the finally, DoEvents runs once for
                    // every window that gets this far.
                    try
                    {
                        // The saved caption is applied first, so the caption checks further down
                        // ("Scheduler", "Status Panel", "My Blotter") test the caption the window
                        // had when saved.
                        dw.Text = info.Text;

                        // Errors while restoring the name or dock state are ignored, so the
                        // content below is still loaded.
                        try
                        {
                            if (dw.Name != info.Name)
                                dw.Name = info.Name;
                            // For an auto-hidden window the state is first set to TabbedDocument,
                            // so the AutoHide assignment is a change from a docked state rather
                            // than a repeat of the state the XML produced.
                            if (info.DockState == DockState.AutoHide)
                            {
                                dw.DockState = DockState.TabbedDocument;
                                dw.DockState = DockState.AutoHide;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // The tag is restored before the checks, so the trade-panel test below
                        // sees the saved tag.
                        dw.Tag = info.Tag;

                        // Save stored each window under at most one context kind, so at most one
                        // of these dictionary lookups can match a given GUID.
                        if (item.ChartList.ContainsKey(guid))
                        {
                            ChartContext context = item.ChartList[guid];
                            // A top-level chart gets no parent RadDock and the autoscroll flag
                            // off.
                            LoadChart(dataManager, context, null, dw, false);
                            continue;
                        }

                        if (item.RelativeStrengthContexts.ContainsKey(guid))
                        {
                            // RelativeStrengthContexts is checked at the top level here and also
                            // inside the Portfolio Trading Systems tab, which uses the same
                            // loader.
                            LoadRelativeStrength(dw, item.RelativeStrengthContexts[guid], frmMain, dataManager,
                                onDocumentClosing,
                                chartContainingDockPanelActiveContentChanged,
                                transactionCommitting,
                                transactionCommitted,
                                autoHideWindowDisplayed);
                            continue;
                        }

                        if (item.NewsLetterStoreContexts.ContainsKey(guid))
                        {
                            // Without CustomIndicatorAcess the window gets a red not-entitled
                            // label instead of the help control; the icon is set in both cases.
                            if (frmMain.CustomIndicatorAcess)
                            {
                                try
                                {
                                    NewsLetterStoreContext context = item.NewsLetterStoreContexts[guid];

                                    RadDock radDock = new RadDock()
                                    {
                                        Dock = DockStyle.Fill,
                                        BackColor = frmMain.WindowDefaultBackColor,
                                        DragDropMode = DragDropMode.Preview
                                    };
                                    RadDock releaseNotesHost = radDock;
                                    // A null stream leaves the inner RadDock empty, so the loop
                                    // below finds no windows and both hosts stay null.
                                    if (context.Stream != null)
                                    {
                                        context.Stream.Position = 0;
                                        releaseNotesHost.LoadFromXml(context.Stream);
                                    }

                                    DockWindow pdfHost = null;
                                    DockWindow webHost = null;
                                    // Items is aligned with the restored windows by position:
                                    // Items[i] describes DockWindows[i], and a string entry marks
                                    // which window hosts the browser and which hosts the PDF view.
                                    // For Items ["BrowsePanel", "Pdf"], the first window becomes
                                    // webHost and the second becomes pdfHost. Windows past the end
                                    // of Items are ignored.
                                    for (int index = 0; index < releaseNotesHost.DockWindows.Count; index++)
                                    {
                                        if (index < context.Items.Count)
                                        {
                                            DockWindow dockWindow = releaseNotesHost.DockWindows[index];

                                            if (context.Items[index] is string)
                                            {
                                                switch ((string)context.Items[index])
                                                {
                                                    case "BrowsePanel":
                                                        webHost = dockWindow;
                                                        webHost.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                                        webHost.DocumentButtons = DocumentStripButtons.None;
                                                        break;
                                                    case "Pdf":
                                                        pdfHost = dockWindow;
                                                        pdfHost.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                                        pdfHost.DocumentButtons = DocumentStripButtons.None;
                                                        break;
                                                }
                                            }
                                        }
                                    }

                                    // Either host can still be null here if its marker was missing
                                    // from Items; the control receives whatever was found.
                                    M4.User_Controls.ctlNewsLetterStore releaseNotes = new M4.User_Controls.ctlNewsLetterStore(releaseNotesHost, webHost, pdfHost);
                                    releaseNotes.InitComponent(dw);
                                    // The caption is forced to "Help Contents", overriding the
                                    // text just restored from ObjectInfo.
                                    dw.Text = "Help Contents";
                                    dw.Controls.Add(releaseNotes);
                                    releaseNotes.Dock = DockStyle.Fill;
                                }
                                catch (Exception ex)
                                {
                                    frmMain.WriteWarningOutput("Failed to load Help Contents: " + ex?.ToString(), OutputIcon.Warning, OutputType.Alerts);
                                }
                            }
                            else
                            {
                                dw.Controls.Add(new Label() { Text = ExceptionsHelper.NotEntitled.Text, ForeColor = Color.Red, Dock = DockStyle.Fill, AutoSize = true });
                            }

                            dw.Image = Resources.newsletterstore;
                            continue;
                        }

                        if (item.ChartsContexts.ContainsKey(guid))
                        {
                            try
                            {
                                // The caption is forced to "Charts" after the ObjectInfo text has
                                // been applied.
                                dw.Text = "Charts";
                                ChartsContext context = item.ChartsContexts[guid]; ;

                                // The container is named "ctlCharts" so SaveWorkspace recognizes
                                // it and saves it as a ChartsContext again.
                                RadDock ctrl = new RadDock()
                                {
                                    Dock = DockStyle.Fill,
                                    Name = "ctlCharts",
                                    BackColor = frmMain.WindowDefaultBackColor,
                                    ForeColor = Color.Black,
                                    AutoScroll = true,
                                };
                                RadDock dock = ctrl;

                                dw.Controls.Add(dock);

                                // The inner dock is already parented to the window when its saved
                                // layout is read from the rewound stream.
                                context.Stream.Position = 0;
                                dock.LoadFromXml(context.Stream);

                                ((DragDropService)dock.GetService<DragDropService>()).Enabled = false;
                                // With drag-and-drop disabled, charts stay in this container, and
                                // the main form's handlers receive its transaction, activation and
                                // closing events. Tab context menus are turned off just below.
                                dock.TransactionCommitting += transactionCommitting;
                                dock.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                                dock.DockWindowClosing += onDocumentClosing;

                                ContextMenuService cms = dock.GetService<ContextMenuService>();
                                cms.AllowDocumentContextMenu = false;
                                cms.AllowToolContextMenu = false;

                                // Charts[j] belongs to DockWindows[j] by position, and windows
                                // beyond Charts.Count keep only their tag. Every window is tagged
                                // "ctlChart", and the first one shows no caption or document
                                // buttons.
                                for (int j = 0; j < dock.DockWindows.Count; j++)
                                {
                                    DockWindow chartWindow = dock.DockWindows[j];
                                    chartWindow.Tag = "ctlChart";
                                    if (j == 0)
                                    {
                                        chartWindow.ToolCaptionButtons = ToolStripCaptionButtons.None;
                                        chartWindow.DocumentButtons = DocumentStripButtons.None;
                                    }

                                    if (j < context.Charts.Count)
                                        LoadChart(dataManager, context.Charts[j], dock, chartWindow, true);
                                }
                            }
                            catch (Exception exc)
                            {
                                // One failing chart stops the remaining charts of this container,
                                // but the workspace load goes on with the next window.
                                frmMain.WriteWarningOutput("Failed to load chart: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                            }

                            continue;
                        }

                        //load quote lists
                        if (item.WatchManagersContexts.ContainsKey(guid))
                        {
                            // LoadQuoteList catches its own errors, so a broken quote list is
                            // reported and the loop continues.
                            LoadQuoteList(dw, item.WatchManagersContexts[guid], frmMain, dataManager,
                                onDocumentClosing,
                                chartContainingDockPanelActiveContentChanged,
                                transactionCommitting,
                                transactionCommitted,
                                autoHideWindowDisplayed,
                                floatingWindowCreated);

                            continue;
                        }
                        if (item.WatchContexts.ContainsKey(guid))
                        {
                            // A standalone watch is rebuilt from its feed key and is never an
                            // IxreTia. InitComponent receives the window, and no Controls.Add is
                            // done here. This branch has no catch, so an exception here ends the
                            // whole load.
                            ctlWatch watch = new ctlWatch(new M4.Watch.CreateWatchParams() { FeedKey = item.WatchContexts[guid].FeedKey, DataManager = dataManager, IsIxreTia = false });
                            watch.Dock = DockStyle.Fill;
                            watch.InitComponent(dw);

                            watch.LinkColor = item.WatchContexts[guid].Color;
                            watch.LoadColumns(item.WatchContexts[guid].Columns, item.WatchContexts[guid].DataColumnSelections);
                            watch.LoadRecordsSymbols(item.WatchContexts[guid].Symbols, item.WatchContexts[guid].GridStyle);
                            continue;
                        }

                        if (item.OrderManagerList.ContainsKey(guid))
                        {
                            // Only FeedKey from the saved PortfolioContext is used; the feed's
                            // logo becomes the window icon.
                            ctlPortfolio orm = new ctlPortfolio(item.OrderManagerList[guid].FeedKey, frmMain.GInstance, dataManager);
                            dw.Controls.Add(orm);
                            dw.Image = ImageManager.GetDataFeedLogo(item.OrderManagerList[guid].FeedKey, ImageSize.Icon);
                            continue;
                        }
                        if (item.BacktestContexts.ContainsKey(guid))
                        {
                            // LoadBackTest catches its own errors, so a failing backtest is logged
                            // and does not stop the load.
                            LoadBackTest(dw, item.BacktestContexts[guid], frmMain, dataManager,
                                onDocumentClosing,
                                chartContainingDockPanelActiveContentChanged,
                                transactionCommitting,
                                transactionCommitted,
                                autoHideWindowDisplayed,
                                floatingWindowCreated);
                            continue;
                        }

                        if (item.ChatContexts.ContainsKey(guid))
                        {
                            // Chat, forex and genetic-programming windows get a fresh control
                            // filling the window; nothing else was saved for them.
                            dw.Controls.Add(new ctlChat(dataManager) { Dock = DockStyle.Fill });
                            continue;
                        }
                        if (item.ForexContexts.ContainsKey(guid))
                        {
                            dw.Controls.Add(new ctlForex { Dock = DockStyle.Fill });
                            continue;
                        }
                        if (item.GeneticProgrammingContexts.ContainsKey(guid))
                        {
                            dw.Controls.Add(new ctlGeneticProgramming(frmMain.GInstance, dataManager) { Dock = DockStyle.Fill });
                            continue;
                        }

                        // Top-level windows saved with a ScannerContext get no content and keep
                        // the state the layout XML gave them; scanners inside the Market Scanners
                        // tab are rebuilt further down.
                        if (item.ScannerContexts.ContainsKey(guid))
                        {
                            continue;
                        }
                        if (item.WebContexts.ContainsKey(guid))
                        {
                            // A new browser is created for the saved URL, and Refresh is called
                            // before it is added to the window.
                            CustomBrowser webBrowser = new CustomBrowser(item.WebContexts[guid].URL, frmMain, null)
                            {
                                Dock = DockStyle.Fill
                            };
                            webBrowser.Refresh();
                            dw.Controls.Add(webBrowser);
                            continue;
                        }
                        if (item.JALVANEXListsTabContext?.Item1 == guid)
                        {
                            // The JALVANEX tab content is built by frmMain.OpenJALVANEX from the
                            // context stored in the tuple.
                            frmMain.OpenJALVANEX(dw, item.JALVANEXListsTabContext.Item2);
                            continue;
                        }
                        // The trade panel and scheduler windows are matched by the tag and caption
                        // just restored and handed back to frmMain. Their close action is set to
                        // Hide, so closing them hides the window instead of closing it.
                        if (dw.Tag is string && dw.Tag.ToString() == "_tradePanel")
                        {
                            dw.CloseAction = DockWindowCloseAction.Hide;
                            frmMain.AddTradePanel(dw);
                            continue;
                        }
                        if (dw.Text == "Scheduler")
                        {
                            dw.CloseAction = DockWindowCloseAction.Hide;
                            frmMain.SetRsSchedulerWindow(dw);
                            continue;
                        }
                        // StartsWith lets the caption carry text after "Status Panel". Unlike the
                        // two branches above, this window keeps the Close action.
                        if (dw.Text.StartsWith("Status Panel"))
                        {
                            dw.CloseAction = DockWindowCloseAction.Close;
                            frmMain.SetOutputWindow(dw);
                            continue;
                        }
                        if (dw.Text == "My Blotter")
                        {
                            // My Blotter is matched by caption only and rebuilt with a fresh
                            // control bound to frmMain.TradingManager.
                            dw.Controls.Add(new M4.Trading.Controls.OrderEntry.MyBlotter(frmMain.TradingManager) { Dock = DockStyle.Fill });
                            continue;
                        }

                        if (item.NewsReadedContexts.ContainsKey(guid))
                        {
                            dw.Controls.Add(new NewsReader() { Dock = DockStyle.Fill });
                            continue;
                        }
                        if (item.DataFeedNewsContexts.ContainsKey(guid))
                        {
                            // If the data manager has no news feed, the window is left empty.
                            INewsSupported nsProvider = dataManager.GetNewsDataFeed();
                            if (nsProvider != null)
                            {
                                dw.Controls.Add(new M4.User_Controls.ctlDataFeedNews(nsProvider) { Dock = DockStyle.Fill });
                            }
                            continue;
                        }


                        // The tab-group tuples are read with ?., so a missing tuple does not
                        // match and the window goes on to the next check.
                        if (item.QuoteListsContext?.Item1 == guid || item.SingleInstrumentTSContext?.Item1 == guid)
                        {
                            // isOe is true for the Loop Trading Systems tab. It selects the saved
                            // context and the tab icon; everything else is shared with Quote
                            // Lists.
                            bool isOe = item.SingleInstrumentTSContext?.Item1 == guid;
                            QuoteListsTabContext quoteListsContext = isOe ? item.SingleInstrumentTSContext.Item2 : item.QuoteListsContext.Item2;
                            RadDock quoteListsHost = new RadDock()
                            {
                                Dock = DockStyle.Fill,
                                BackColor = frmMain.WindowDefaultBackColor,
                                ForeColor = Color.Black,
                                DragDropMode = DragDropMode.Preview,
                                ToolWindowInsertOrder = DockWindowInsertOrder.ToBack,
                            };

                            RadDock ownerWindow = quoteListsHost;
                            // The host is parented to the window and its events are wired before
                            // LoadFromXml reads the inner layout.
                            dw.Controls.Add(ownerWindow);
                            ownerWindow.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.ToBack;
                            ownerWindow.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                            ownerWindow.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                            ownerWindow.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                            ownerWindow.DockWindowClosing += onDocumentClosing;
                            ownerWindow.ActiveWindowChanging += new DockWindowCancelEventHandler(frmMain.RadDock_ActiveWindowChanging);
                            ownerWindow.TransactionCommitted += transactionCommitted;

                            ContextMenuService cms = ownerWindow.GetService<ContextMenuService>();
                            cms.AllowDocumentContextMenu = false;
                            cms.AllowToolContextMenu = false;


                            quoteListsContext.Stream.Position = 0;
                            ownerWindow.LoadFromXml(quoteListsContext.Stream);
                            // BeginTransactionBlock and EndTransactionBlock bracket the filling of
                            // the inner windows, so this dock's layout changes during that work
                            // are grouped into one transaction.
                            ownerWindow.BeginTransactionBlock();

                            // "Tab" marks the window as a tab group, and it gets Close and
                            // AutoHide caption buttons plus the active-window list.
                            dw.Tag = "Tab";
                            dw.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                            dw.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
                            quoteListsHost.Dock = DockStyle.Fill;
                            dw.Image = isOe ? Resources.Single_Instrument_TS : Resources.Quote_List;

                            DockWindow[] windows = new DockWindow[ownerWindow.DockWindows.Count];
                            ownerWindow.DockWindows.CopyTo(windows, 0);

                            // Inner windows use the same GUID scheme as the top level. A window is
                            // filled only if its GUID is in both ObjectInfos and
                            // WatchManagersContexts of this tab's context; other inner windows
                            // keep their XML state.
                            for (int j = 0; j < windows.Length; j++)
                            {
                                DockWindow window = windows[j];
                                if (window == null)
                                    continue;

                                window.CloseAction = DockWindowCloseAction.Close;
                                Guid wguid;
                                if (!Guid.TryParse(window.Name, out wguid)) continue;
                                if (!quoteListsContext.ObjectInfos.ContainsKey(wguid)) continue;
                                if (!quoteListsContext.WatchManagersContexts.ContainsKey(wguid)) continue;
                                if (window.Name != quoteListsContext.ObjectInfos[wguid].Name)
                                    window.Name = quoteListsContext.ObjectInfos[wguid].Name;
                                // Same TabbedDocument-then-AutoHide step as for top-level windows;
                                // here the caption is restored after the dock state.
                                if (quoteListsContext.ObjectInfos[wguid].DockState == DockState.AutoHide)
                                {
                                    window.DockState = DockState.TabbedDocument;
                                    window.DockState = DockState.AutoHide;
                                }
                                window.Text = quoteListsContext.ObjectInfos[wguid].Text;
                                LoadQuoteList(window, quoteListsContext.WatchManagersContexts[wguid], frmMain, dataManager,
                                    onDocumentClosing,
                                    chartContainingDockPanelActiveContentChanged,
                                    transactionCommitting,
                                    transactionCommitted,
                                    autoHideWindowDisplayed,
                                    floatingWindowCreated);
                            }

                            ownerWindow.EndTransactionBlock();
                            continue;
                        }

                        // The backtests tab repeats the Quote Lists host setup without a
                        // transaction block, and its host is added to the window just before
                        // LoadFromXml.
                        if (item.BackTestsTabContext?.Item1 == guid)
                        {
                            BackTestsTabContext backTestsContext = item.BackTestsTabContext.Item2;
                            RadDock backTestsHost = new RadDock()
                            {
                                Dock = DockStyle.Fill,
                                BackColor = frmMain.WindowDefaultBackColor,
                                ForeColor = Color.Black,
                                DragDropMode = DragDropMode.Preview,
                                ToolWindowInsertOrder = DockWindowInsertOrder.ToBack,
                            };

                            RadDock ownerWindow = backTestsHost;
                            ownerWindow.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.ToBack;
                            ownerWindow.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                            ownerWindow.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                            ownerWindow.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                            ownerWindow.ActiveWindowChanging += new DockWindowCancelEventHandler(frmMain.RadDock_ActiveWindowChanging);
                            ownerWindow.DockWindowClosing += onDocumentClosing;
                            ownerWindow.TransactionCommitted += transactionCommitted;

                            ContextMenuService cms = ownerWindow.GetService<ContextMenuService>();
                            cms.AllowDocumentContextMenu = false;
                            cms.AllowToolContextMenu = false;


                            backTestsContext.Stream.Position = 0;
                            dw.Controls.Add(ownerWindow);
                            ownerWindow.LoadFromXml(backTestsContext.Stream);
                            dw.Tag = "Tab";
                            dw.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                            dw.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
                            ownerWindow.Dock = DockStyle.Fill;
                            dw.Image = Resources.backtest;

                            DockWindow[] windows = new DockWindow[ownerWindow.DockWindows.Count];
                            ownerWindow.DockWindows.CopyTo(windows, 0);

                            // Only ObjectInfos is checked before BacktestContexts is indexed, so
                            // the saved tab context must hold a backtest entry for every GUID in
                            // its ObjectInfos. A missing key throws and ends the workspace load
                            // through the outer catch.
                            for (int j = 0; j < windows.Length; j++)
                            {
                                DockWindow window = windows[j];
                                window.CloseAction = DockWindowCloseAction.Close;
                                Guid wguid;
                                if (!Guid.TryParse(window.Name, out wguid)) continue;
                                if (!backTestsContext.ObjectInfos.ContainsKey(wguid)) continue;
                                if (window.Name != backTestsContext.ObjectInfos[wguid].Name)
                                    window.Name = backTestsContext.ObjectInfos[wguid].Name;
                                window.Text = backTestsContext.ObjectInfos[wguid].Text;
                                if (backTestsContext.ObjectInfos[wguid].DockState == DockState.AutoHide)
                                {
                                    window.DockState = DockState.TabbedDocument;
                                    window.DockState = DockState.AutoHide;
                                }
                                LoadBackTest(window, backTestsContext.BacktestContexts[wguid], frmMain, dataManager,
                                         onDocumentClosing,
                                         chartContainingDockPanelActiveContentChanged,
                                         transactionCommitting,
                                         transactionCommitted,
                                         autoHideWindowDisplayed,
                                         floatingWindowCreated);
                            }
                            continue;
                        }

                        //load market scanners
                        if (item.MarkerScannersTabContext?.Item1 == guid)
                        {
                            // The market scanners tab mirrors the backtests tab. Each inner window
                            // is rebuilt by LoadMarketScanner from ScannersContexts under its
                            // GUID, which must exist for every GUID in the tab's ObjectInfos.
                            MarkerScannersTabContext context = item.MarkerScannersTabContext.Item2;

                            RadDock mainHost = new RadDock()
                            {
                                Dock = DockStyle.Fill,
                                BackColor = frmMain.WindowDefaultBackColor,
                                ForeColor = Color.Black,
                                DragDropMode = DragDropMode.Preview,
                                ToolWindowInsertOrder = DockWindowInsertOrder.ToBack,
                            };

                            RadDock scannersHost = mainHost;
                            scannersHost.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.ToBack;
                            scannersHost.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                            scannersHost.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                            scannersHost.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                            scannersHost.ActiveWindowChanging += new DockWindowCancelEventHandler(frmMain.RadDock_ActiveWindowChanging);
                            scannersHost.DockWindowClosing += onDocumentClosing;
                            scannersHost.TransactionCommitted += transactionCommitted;

                            ContextMenuService cms = scannersHost.GetService<ContextMenuService>();
                            cms.AllowDocumentContextMenu = false;
                            cms.AllowToolContextMenu = false;

                            context.Stream.Position = 0;
                            dw.Controls.Add(scannersHost);

                            scannersHost.LoadFromXml(context.Stream);
                            dw.Tag = "Tab";
                            dw.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                            dw.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
                            scannersHost.Dock = DockStyle.Fill;
                            dw.Image = Resources.MarketScanner;

                            DockWindow[] windows = new DockWindow[scannersHost.DockWindows.Count];
                            scannersHost.DockWindows.CopyTo(windows, 0);

                            for (int j = 0; j < windows.Length; j++)
                            {
                                DockWindow window = windows[j];
                                window.CloseAction = DockWindowCloseAction.Close;
                                Guid wguid;
                                if (!Guid.TryParse(window.Name, out wguid)) continue;
                                if (!context.ObjectInfos.ContainsKey(wguid)) continue;
                                if (window.Name != context.ObjectInfos[wguid].Name)
                                    window.Name = context.ObjectInfos[wguid].Name;
                                window.Text = context.ObjectInfos[wguid].Text;
                                if (context.ObjectInfos[wguid].DockState == DockState.AutoHide)
                                {
                                    window.DockState = DockState.TabbedDocument;
                                    window.DockState = DockState.AutoHide;
                                }
                                // LoadMarketScanner catches its own errors, so one failing scanner
                                // does not stop the others in this tab.
                                LoadMarketScanner(window, context.ScannersContexts[wguid], frmMain, dataManager,
                                    onDocumentClosing,
                                    chartContainingDockPanelActiveContentChanged,
                                    transactionCommitting,
                                    transactionCommitted,
                                    autoHideWindowDisplayed);
                            }

                            continue;
                        }


                        // Portfolio trading systems tab: the inner windows are rebuilt by
                        // LoadRelativeStrength from the tab context's RelativeStrengthContexts,
                        // keyed by the same GUIDs as ObjectInfos.
                        if (item.PortfolioTradingSystemsTabContext?.Item1 == guid)
                        {
                            PortfolioTradingSystemsTabContext tabContext = item.PortfolioTradingSystemsTabContext.Item2;
                            RadDock portfolioTradingSystemsHost = new RadDock()
                            {
                                Dock = DockStyle.Fill,
                                BackColor = frmMain.WindowDefaultBackColor,
                                ForeColor = Color.Black,
                                DragDropMode = DragDropMode.Preview,
                                ToolWindowInsertOrder = DockWindowInsertOrder.ToBack,
                            };

                            RadDock radDock = portfolioTradingSystemsHost;
                            dw.Controls.Add(radDock);
                            radDock.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.ToBack;
                            radDock.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                            radDock.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                            radDock.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                            radDock.ActiveWindowChanging += new DockWindowCancelEventHandler(frmMain.RadDock_ActiveWindowChanging);
                            radDock.DockWindowClosing += onDocumentClosing;
                            radDock.TransactionCommitted += transactionCommitted;

                            ContextMenuService cms = radDock.GetService<ContextMenuService>();
                            cms.AllowDocumentContextMenu = false;
                            cms.AllowToolContextMenu = false;


                            tabContext.Stream.Position = 0;
                            radDock.LoadFromXml(tabContext.Stream);
                            dw.Tag = "Tab";
                            dw.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                            dw.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;

                            radDock.Dock = DockStyle.Fill;
                            dw.Image = Resources.Portfolio_TS;
                            DockWindow[] windows = new DockWindow[radDock.DockWindows.Count];
                            radDock.DockWindows.CopyTo(windows, 0);

                            for (int j = 0; j < windows.Length; j++)
                            {
                                DockWindow window = windows[j];
                                window.CloseAction = DockWindowCloseAction.Close;
                                Guid wguid;
                                if (!Guid.TryParse(window.Name, out wguid)) continue;
                                if (!tabContext.ObjectInfos.ContainsKey(wguid)) continue;
                                if (window.Name != tabContext.ObjectInfos[wguid].Name)
                                    window.Name = tabContext.ObjectInfos[wguid].Name;
                                window.Text = tabContext.ObjectInfos[wguid].Text;
                                if (tabContext.ObjectInfos[wguid].DockState == DockState.AutoHide)
                                {
                                    window.DockState = DockState.TabbedDocument;
                                    window.DockState = DockState.AutoHide;
                                }
                                LoadRelativeStrength(window, tabContext.RelativeStrengthContexts[wguid], frmMain, dataManager,
                                    onDocumentClosing,
                                    chartContainingDockPanelActiveContentChanged,
                                    transactionCommitting,
                                    transactionCommitted,
                                    autoHideWindowDisplayed);
                            }
                            continue;
                        }

                        // Web browser tab: each inner window with a saved GUID is tagged
                        // WebBrowsersTab and given a new CustomBrowser for its saved URL. The
                        // window itself is passed to the browser, and no Controls.Add is done
                        // here.
                        if (item.WebBrowserTabContext?.Item1 == guid)
                        {
                            WebBrowserTabContext tabContext = item.WebBrowserTabContext.Item2;
                            RadDock tradingHost = new RadDock()
                            {
                                Dock = DockStyle.Fill,
                                BackColor = frmMain.WindowDefaultBackColor,
                                ForeColor = Color.Black,
                                DragDropMode = DragDropMode.Preview,
                                ToolWindowInsertOrder = DockWindowInsertOrder.ToBack
                            };

                            RadDock tradingPanel = tradingHost;
                            tradingPanel.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.ToBack;
                            tradingPanel.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                            tradingPanel.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                            tradingPanel.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                            tradingPanel.ActiveWindowChanging += new DockWindowCancelEventHandler(frmMain.RadDock_ActiveWindowChanging);
                            tradingPanel.DockWindowClosing += onDocumentClosing;
                            tradingPanel.TransactionCommitted += transactionCommitted;

                            ContextMenuService cms = tradingPanel.GetService<ContextMenuService>();
                            cms.AllowDocumentContextMenu = false;
                            cms.AllowToolContextMenu = false;


                            tabContext.Stream.Position = 0;
                            dw.Controls.Add(tradingPanel);
                            tradingPanel.LoadFromXml(tabContext.Stream);

                            dw.Tag = "Tab";
                            dw.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                            dw.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
                            tradingPanel.Dock = DockStyle.Fill;
                            dw.Image = Resources.webbrowser;

                            DockWindow[] windows = new DockWindow[tradingPanel.DockWindows.Count];
                            tradingPanel.DockWindows.CopyTo(windows, 0);

                            for (int j = 0; j < windows.Length; j++)
                            {
                                DockWindow w = windows[j];
                                w.CloseAction = DockWindowCloseAction.Close;
                                Guid wguid;
                                if (!Guid.TryParse(w.Name, out wguid)) continue;
                                if (!tabContext.ObjectInfos.ContainsKey(wguid)) continue;
                                if (w.Name != tabContext.ObjectInfos[wguid].Name)
                                    w.Name = tabContext.ObjectInfos[wguid].Name;
                                w.Text = tabContext.ObjectInfos[wguid].Text;
                                if (tabContext.ObjectInfos[wguid].DockState == DockState.AutoHide)
                                {
                                    w.DockState = DockState.TabbedDocument;
                                    w.DockState = DockState.AutoHide;
                                }
                                w.Tag = UIObject.WebBrowsersTab;
                                CustomBrowser webBrowser = new CustomBrowser(tabContext.WebContexts[wguid].URL, frmMain, w)
                                {
                                    Dock = DockStyle.Fill
                                };
                            }
                        }
                    }
                    finally
                    {
                        // Runs after every processed window, including those that left through
                        // continue or an exception.
                        Application.DoEvents();
                    }
                }

                // Controls are enabled according to whether an active chart exists once all
                // windows are loaded.
                frmMain.GInstance.EnableControls(frmMain.GInstance.ActiveChart != null);

                return true;
            }
            catch (Exception e)
            {
                // The report is queued to a thread-pool thread, so false is returned at once
                // without waiting for the message box to be closed. The same exception text also
                // goes to the output window as an alert.
                ThreadPool.QueueUserWorkItem(new WaitCallback(w =>
                {
                    MessageBox.Show("Failed to load workspace: " + e.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    frmMain.WriteWarningOutput("Failed to load workspace: " + e?.ToString(), OutputIcon.Warning, OutputType.Alerts);
                }));
                return false;
            }
        }

        /// <summary>
        /// Rebuilds one quote-list window. A nested RadDock named "dpDataManager" is added to host,
        /// its layout is read from context.Stream, and the inner windows are paired with
        /// context.Items to find the watch, instrument, loop and portfolio panes and any charts.
        /// The ctlWatch built for the WatchContext item receives those panes. Any exception is
        /// written as a warning, the rest of this list is skipped, and the caller goes on.
        /// </summary>
        private static void LoadQuoteList(DockWindow host, WatchManagerContext context, frmMain frmMain, IDataManager dataManager,
                                          DockWindowCancelEventHandler onDocumentClosing,
                                          DockWindowEventHandler chartContainingDockPanelActiveContentChanged,
                                          RadDockTransactionCancelEventHandler transactionCommitting,
                                          RadDockTransactionEventHandler transactionCommitted,
                                          DockWindowEventHandler autoHideWindowDisplayed,
                                          FloatingWindowEventHandler floatingWindowCreated)
        {
            try
            {
                // The name "dpDataManager" is what SaveWorkspace tests for, so this host is saved
                // as a WatchManagerContext again.
                RadDock watchHost = new RadDock()
                {
                    Dock = DockStyle.Fill,
                    Name = "dpDataManager",
                    BackColor = frmMain.WindowDefaultBackColor,
                    ForeColor = Color.Black,
                    DragDropMode = DragDropMode.Preview,
                };

                host.Controls.Add(watchHost);
                watchHost.DockStateChanged += new DockWindowEventHandler(frmMain.OnDockStateChangedAutoHide);
                watchHost.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                // The main document area is hidden, so the panes appear only as tool windows.
                watchHost.MainDocumentContainerVisible = false;
                watchHost.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                watchHost.DockWindowClosing += onDocumentClosing;
                watchHost.TransactionCommitted += transactionCommitted;
                watchHost.FloatingWindowCreated += floatingWindowCreated;

                ContextMenuService cms = watchHost.GetService<ContextMenuService>();
                cms.AllowDocumentContextMenu = false;
                cms.AllowToolContextMenu = false;

                context.Stream.Position = 0;

                // The same serialization switches as in SaveWorkspace are set before this nested
                // layout is read.
                watchHost.XmlSerializationInfo.SerializeDefaultValues = true;
                watchHost.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                watchHost.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true;
                watchHost.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true;

                watchHost.LoadFromXml(context.Stream);
                // The transaction block opened here is closed after the loop, so the pane changes
                // made while pairing are grouped together.
                watchHost.BeginTransactionBlock();

                DockWindow watch = null;
                DockWindow symbols = null;
                DockWindow loops = null;
                DockWindow portfolio = null;
                DockWindow portfolioWatch = null;

                // i walks the restored windows and j walks context.Items. Both advance together,
                // except when a chart item does not match, and the loop stops at whichever list
                // ends first.
                for (int i = 0, j = 0; i < watchHost.DockWindows.Count && j < context.Items.Count; i++, j++)
                {
                    DockWindow wind = watchHost.DockWindows[i];
                    if (context.Items[j] is ChartContext)
                    {
                        try
                        {
                            ChartContext chartContext = context.Items[j] as ChartContext;
                            if (wind.Text == chartContext.ChartSelection.ChartName)
                            {
                                LoadChart(dataManager, chartContext, null, wind, false);
                                wind.Tag = "ctlChart";
                            }
                            else
                            {
                                // A chart item whose ChartName differs from the window caption is
                                // dropped: i is stepped back so the same window is tried against
                                // the next item. For windows ["Watch", ...] and items [chart
                                // "Daily", WatchContext], the pair i=0,j=0 mismatches, then
                                // i=0,j=1 makes the first window the watch pane.
                                i--;
                            }
                        }
                        catch (System.Exception exc)
                        {
                            // An exception in the chart step is logged and does not step i back,
                            // so that window counts as used.
                            frmMain.WriteWarningOutput("Failed to load quotes list chart: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                        }
                    }
                    else if (context.Items[j] is WatchContext || context.Items[j] is string)
                    {
                        if (context.Items[j] is WatchContext)
                        {
                            watch = wind;
                        }
                        else if (context.Items[j] is string && (string)context.Items[j] == "Instrument")
                        {
                            // The string markers name panes by role; each matched pane keeps only
                            // its AutoHide caption button and shows no document buttons.
                            symbols = wind;
                            symbols.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                            symbols.DocumentButtons = DocumentStripButtons.None;
                        }
                        else if (context.Items[j] is string && (string)context.Items[j] == "Loops")
                        {
                            loops = wind;
                            loops.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                            loops.DocumentButtons = DocumentStripButtons.None;
                        }
                        else if (context.Items[j] is string && (string)context.Items[j] == "Portfolio")
                        {
                            portfolio = wind;
                            portfolio.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                            portfolio.DocumentButtons = DocumentStripButtons.None;
                        }
                        else if (context.Items[j] is string && (string)context.Items[j] == "PortfolioWatch")
                        {
                            portfolioWatch = wind;
                            portfolioWatch.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                            portfolioWatch.DocumentButtons = DocumentStripButtons.None;
                        }

                        // This block runs only for the WatchContext item itself, so later string
                        // items do not run it again.
                        if (watch != null && context.Items[j] is WatchContext)
                        {
                            WatchContext watchContext = context.Items[j] as WatchContext;
                            host.Image = ImageManager.GetDataFeedLogo(watchContext.FeedKey, ImageSize.Icon);

                            // Only panes whose items come before the WatchContext in Items are
                            // known at this point; a pane listed after it is still null when
                            // passed to ctlWatch.
                            ctlWatch ctlWatch = new ctlWatch(new M4.Watch.CreateWatchParams()
                            {
                                FeedKey = watchContext.FeedKey,
                                DataManager = dataManager,
                                DataManagerRadDock = watchHost,
                                IsIxreTia = watchContext.IsIxreTia,
                                WatchWindow = host,
                                SymbolsWindow = symbols,
                                PortfolioWindow = portfolio,
                                LoopsWindow = loops,
                                PortfolioWatchWindow = portfolioWatch,
                            });
                            ctlWatch.InitComponent(watch);
                            ctlWatch.Dock = DockStyle.Fill;
                            // UniqueName comes from the saved context and becomes the host caption
                            // and, for an IxreTia watch, its registry key.
                            ctlWatch.UniqueName = watchContext.UniqueName;

                            if (watchContext.IsIxreTia)
                            {
                                // Dictionary.Add throws if two saved ixretia have the same
                                // UniqueName; this is caught below and the rest of this quote list
                                // is not loaded.
                                frmMain.IxreTiaWindows.Add(ctlWatch.UniqueName, ctlWatch);
                            }

                            ctlWatch.LinkColor = watchContext.Color;
                            ctlWatch.LoadColumns(watchContext.Columns, watchContext.DataColumnSelections);
                            ctlWatch.LoadRecordsSymbols(watchContext.Symbols, watchContext.GridStyle);

                            host.Text = ctlWatch.UniqueName;
                            // The host tag separates IxreTia watches from ordinary watches; the
                            // inner pane is always captioned "Watch".
                            host.Tag = watchContext.IsIxreTia ? UIObject.IxreTiaTab : UIObject.WatchesTab;
                            watch.Text = "Watch";
                            watch.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide | ToolStripCaptionButtons.SystemMenu;
                            watch.DocumentButtons = DocumentStripButtons.SystemMenu;

                            ((ToolTabStrip)watch.TabStrip).AutoHidePosition = AutoHidePosition.Left;
                        }
                    }
                    // Messages are pumped after every item, so a long list does not block the UI
                    // thread until the end.
                    System.Windows.Forms.Application.DoEvents();
                }

                // Closes the transaction block opened right after LoadFromXml.
                watchHost.EndTransactionBlock();
            }
            catch (Exception exc)
            {
                frmMain.WriteWarningOutput("Failed to load quotes list: " + exc?.ToString(), OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Rebuilds one backtest window. A nested RadDock named "dpBackTest" is read from
        /// context.Stream, inner windows are paired with context.Items by position, charts are
        /// reloaded, and a ctlBacktest is placed in the window marked "BackTest". A null Stream or
        /// Items only writes a warning. Errors are written to the output and never rethrown.
        /// </summary>
        private static void LoadBackTest(DockWindow host, BacktestContext context, frmMain frmMain, IDataManager dataManager,
                                          DockWindowCancelEventHandler onDocumentClosing,
                                          DockWindowEventHandler chartContainingDockPanelActiveContentChanged,
                                          RadDockTransactionCancelEventHandler transactionCommitting,
                                          RadDockTransactionEventHandler transactionCommitted,
                                          DockWindowEventHandler autoHideWindowDisplayed,
                                          FloatingWindowEventHandler floatingWindowCreated)
        {
            try
            {
                if (context.Stream != null && context.Items != null)
                {
                    // The tag is set before anything can fail, so the window is marked as a
                    // backtest tab even if loading stops later.
                    host.Tag = UIObject.BackTestsTab;

                    RadDock backTestHost = new RadDock()
                    {
                        Dock = DockStyle.Fill,
                        Name = "dpBackTest",
                        ForeColor = Color.Black,
                        BackColor = frmMain.WindowDefaultBackColor,
                        DragDropMode = DragDropMode.Preview,
                    };

                    RadDock backTestOwner = backTestHost;

                    // Auto-hidden panes of this host get a black tab with white text; events with
                    // a null DockWindow are ignored.
                    backTestOwner.DockStateChanged += new DockWindowEventHandler((object sender, DockWindowEventArgs args) =>
                    {
                        if (args.DockWindow != null && args.DockWindow.DockState == DockState.AutoHide)
                        {
                            args.DockWindow.AutoHideTab.BackColor = System.Drawing.Color.Black;
                            args.DockWindow.AutoHideTab.ForeColor = System.Drawing.Color.White;
                        }
                    });
                    backTestOwner.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                    backTestOwner.MainDocumentContainerVisible = false;
                    backTestOwner.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                    backTestOwner.DockWindowClosing += onDocumentClosing;
                    backTestOwner.TransactionCommitted += transactionCommitted;
                    backTestOwner.FloatingWindowCreated += floatingWindowCreated;

                    ContextMenuService cms = backTestOwner.GetService<ContextMenuService>();
                    cms.AllowDocumentContextMenu = false;
                    cms.AllowToolContextMenu = false;

                    context.Stream.Position = 0;
                    host.Controls.Add(backTestOwner);
                    backTestOwner.LoadFromXml(context.Stream);

                    // The window icon is the logo of the backtest's data feed.
                    host.Image = ImageManager.GetDataFeedLogo(context.FeedKey, ImageSize.Icon);
                    DockWindow backTestContainer = null;
                    DockWindow detailsContainer = null;
                    // Items[i] pairs with DockWindows[i]; windows past the end of Items are left
                    // as loaded.
                    for (int i = 0; i < backTestOwner.DockWindows.Count; i++)
                    {
                        if (i < context.Items.Count)
                        {
                            DockWindow wind = backTestOwner.DockWindows[i];
                            if (context.Items[i] is ChartContext)
                            {
                                try
                                {
                                    ChartContext chartContext = context.Items[i] as ChartContext;
                                    LoadChart(dataManager, chartContext, null, wind, false);
                                }
                                catch (System.Exception exc)
                                {
                                    frmMain.WriteWarningOutput("Failed to load quotes list chart: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                                }
                            }
                            else if (context.Items[i] is string && (string)context.Items[i] == "Instrument")
                            {
                                detailsContainer = wind;
                                detailsContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                detailsContainer.DocumentButtons = DocumentStripButtons.None;
                            }
                            else if (context.Items[i] is string && (string)context.Items[i] == "BackTest")
                            {
                                backTestContainer = wind;
                                backTestContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                backTestContainer.DocumentButtons = DocumentStripButtons.None;
                            }

                            // This runs only for the "BackTest" item itself, so one ctlBacktest is
                            // added to the container. detailsContainer is only set if "Instrument"
                            // came earlier in the saved order.
                            if (backTestContainer != null && wind == backTestContainer)
                            {
                                // The backtest control gets this host and the instrument pane; the
                                // last constructor argument is passed as null.
                                M4.ctlBacktest backTest = new M4.ctlBacktest(context.FeedKey, frmMain.GInstance, dataManager, backTestOwner, detailsContainer, null)
                                {
                                    Dock = DockStyle.Fill
                                };
                                // The container is renamed and recaptioned "Scripted Alert" once
                                // the control is created.
                                backTestContainer.Name = "Scripted Alert";
                                backTestContainer.Text = "Scripted Alert";
                                backTestContainer.Controls.Add(backTest);
                                backTestContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide | ToolStripCaptionButtons.SystemMenu;
                                backTestContainer.DocumentButtons = DocumentStripButtons.SystemMenu;
                            }
                        }
                    }
                }
                else
                {
                    frmMain.WriteWarningOutput("Failed to load Backtest", OutputIcon.Warning, OutputType.Alerts);
                }
            }
            catch (Exception exc)
            {
                frmMain.WriteWarningOutput("Failed to load Backtest: " + exc?.ToString(), OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Rebuilds one scanner window the same way as LoadBackTest, from a nested RadDock named
        /// "dpMarketScanner". It waits until the chart pane named "Main", the "Setup" pane and the
        /// "Scanner" pane have all been found before creating one ctlScanner. A null Stream or
        /// Items only writes a warning, and errors are written to the output and never rethrown.
        /// </summary>
        private static void LoadMarketScanner(DockWindow host, ScannerContext context, frmMain frmMain, IDataManager dataManager,
                                          DockWindowCancelEventHandler onDocumentClosing,
                                          DockWindowEventHandler chartContainingDockPanelActiveContentChanged,
                                          RadDockTransactionCancelEventHandler transactionCommitting,
                                          RadDockTransactionEventHandler transactionCommitted,
                                          DockWindowEventHandler autoHideWindowDisplayed)
        {
            try
            {
                if (context.Stream != null && context.Items != null)
                {
                    // The host takes the scanner's UniqueName as caption and the scanners tab tag.
                    host.Text = context.UniqueName;
                    host.Tag = UIObject.MarketScanersTab;

                    RadDock scannerHost = new RadDock()
                    {
                        Dock = DockStyle.Fill,
                        Name = "dpMarketScanner",
                        ForeColor = Color.Black,
                        BackColor = frmMain.WindowDefaultBackColor,
                        DragDropMode = DragDropMode.Preview,
                    };
                    RadDock scannerOwner = scannerHost;

                    scannerOwner.DockStateChanged += new DockWindowEventHandler((object sender, DockWindowEventArgs args) =>
                    {
                        if (args.DockWindow != null && args.DockWindow.DockState == DockState.AutoHide)
                        {
                            args.DockWindow.AutoHideTab.BackColor = System.Drawing.Color.Black;
                            args.DockWindow.AutoHideTab.ForeColor = System.Drawing.Color.White;
                        }
                    });
                    scannerOwner.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                    scannerOwner.MainDocumentContainerVisible = false;
                    scannerOwner.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                    scannerOwner.DockWindowClosing += onDocumentClosing;
                    scannerOwner.TransactionCommitted += transactionCommitted;

                    ContextMenuService cms = scannerOwner.GetService<ContextMenuService>();
                    cms.AllowDocumentContextMenu = false;
                    cms.AllowToolContextMenu = false;



                    context.Stream.Position = 0;
                    host.Controls.Add(scannerOwner);


                    scannerOwner.LoadFromXml(context.Stream);

                    DockWindow scannerContainer = null;
                    DockWindow scannerSetupContainer = null;
                    DockWindow scanner = null;
                    bool scannerCreated = false;
                    for (int i = 0; i < scannerOwner.DockWindows.Count; i++)
                    {
                        if (i < context.Items.Count)
                        {
                            DockWindow wind = scannerOwner.DockWindows[i];
                            if (context.Items[i] is ChartContext)
                            {
                                try
                                {
                                    // The chart window named "Main" becomes the scanner's chart
                                    // pane. It is recorded before LoadChart runs, so a chart load
                                    // failure still leaves the pane available.
                                    if (wind.Name == "Main")
                                    {
                                        scanner = wind;
                                    }
                                    ChartContext chartContext = context.Items[i] as ChartContext;
                                    LoadChart(dataManager, chartContext, null, wind, false);
                                }
                                catch (System.Exception exc)
                                {
                                    frmMain.WriteWarningOutput("Failed to load quotes list chart: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                                }
                            }
                            else if (context.Items[i] is string)
                            {
                                switch ((string)context.Items[i])
                                {
                                    case "Setup":
                                        scannerSetupContainer = wind;
                                        break;
                                    case "Scanner":
                                        scannerContainer = wind;
                                        break;
                                }
                                // Every string-marked window, including unrecognized markers,
                                // keeps only its AutoHide caption button and shows no document
                                // buttons.
                                wind.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                wind.DocumentButtons = DocumentStripButtons.None;
                            }

                            // After all three windows are found, this block runs once; later items
                            // do not run it again.
                            if (!scannerCreated && scannerContainer != null && scanner != null && scannerSetupContainer != null)
                            {
                                scannerCreated = true;
                                M4.ctlScanner marketScannerWindow = new M4.ctlScanner(M4.frmMain.GInstance, dataManager, scanner, scannerSetupContainer) { Dock = DockStyle.Fill, UniqueName = context.UniqueName };
                                // The scanner is registered in frmMain.MktScannerWindows under
                                // UniqueName. If any of the three panes is never found, no
                                // ctlScanner is created or registered.
                                frmMain.MktScannerWindows.Add(context.UniqueName, marketScannerWindow);
                                scannerContainer.Text = "Scripted Alert";
                                scannerContainer.Name = "Scripted Alert";
                                scannerContainer.Controls.Add(marketScannerWindow);
                                scannerContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide | ToolStripCaptionButtons.SystemMenu;
                                scannerContainer.DocumentButtons = DocumentStripButtons.SystemMenu;
                            }
                        }
                    }
                }
                else
                {
                    frmMain.WriteWarningOutput("Failed to load Scanner", OutputIcon.Warning, OutputType.Alerts);
                }
            }
            catch (Exception exc)
            {
                frmMain.WriteWarningOutput("Failed to load Scanner: " + exc?.ToString(), OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Rebuilds one relative-strength window. A nested RadDock is added to host and read from
        /// context.Stream, each paired pane is announced to transactionCommitted, and charts and
        /// the "Setup" and "Grid" panes are found by position in context.Items. A
        /// ctlRelativeStrength built from them is registered under UniqueName and added to host.
        /// Errors are written as warnings and never rethrown.
        /// </summary>
        private static void LoadRelativeStrength(DockWindow host, RelativeStrengthContext context, frmMain frmMain, IDataManager dataManager,
                                        DockWindowCancelEventHandler onDocumentClosing,
                                        DockWindowEventHandler chartContainingDockPanelActiveContentChanged,
                                        RadDockTransactionCancelEventHandler transactionCommitting,
                                        RadDockTransactionEventHandler transactionCommitted,
                                        DockWindowEventHandler autoHideWindowDisplayed)
        {
            try
            {
                RadDock rsHost = new RadDock()
                {
                    Dock = DockStyle.Fill,
                    BackColor = frmMain.WindowDefaultBackColor,
                    DragDropMode = DragDropMode.Preview,
                };

                RadDock rsOwner = rsHost;
                // The inner dock is attached first, so host keeps it even if a later step fails.
                host.Controls.Add(rsOwner);

                rsOwner.DockStateChanged += new DockWindowEventHandler((object sender, DockWindowEventArgs args) =>
                {
                    if (args.DockWindow != null && args.DockWindow.DockState == DockState.AutoHide)
                    {
                        args.DockWindow.AutoHideTab.BackColor = System.Drawing.Color.Black;
                        args.DockWindow.AutoHideTab.ForeColor = System.Drawing.Color.White;
                    }
                });
                rsOwner.AutoHideWindowDisplayed += autoHideWindowDisplayed;
                rsOwner.MainDocumentContainerVisible = false;
                rsOwner.ActiveWindowChanged += chartContainingDockPanelActiveContentChanged;
                rsOwner.DockWindowClosing += onDocumentClosing;
                rsOwner.TransactionCommitted += transactionCommitted;
                // Floating windows from this host are replaced by a CustomFloatingWindow that
                // carries the program icon.
                rsOwner.FloatingWindowCreated += new FloatingWindowEventHandler((object s, FloatingWindowEventArgs e) =>
                {
                    CustomFloatingWindow floatWin = new CustomFloatingWindow(s as RadDock);
                    e.Window = floatWin;
                    e.Window.Icon = IconHelper.ProgramIcon;
                });

                ContextMenuService cms = rsOwner.GetService<ContextMenuService>();
                cms.AllowDocumentContextMenu = false;
                cms.AllowToolContextMenu = false;

                context.Stream.Position = 0;

                //This code: ensures the same dock order structure(so empty windows are serialized correctly)
                //Older version used (default) : shoudlserialize == false ,  this provided a bug in loaded empty windows patterns matching up correctly (CompareDockWindow)
                rsOwner.XmlSerializationInfo.SerializeDefaultValues = true;
                rsOwner.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                rsOwner.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true;
                rsOwner.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true;

                rsOwner.LoadFromXml(context.Stream);

                DockWindow rsContainer = null;
                DockWindow rsSetupContainer = null;
                ctlRelativeStrength newRelativeStrengthWindow;
                // Items[i] pairs with DockWindows[i]; windows past the end of Items are skipped
                // entirely.
                for (int i = 0; i < rsOwner.DockWindows.Count; i++)
                {
                    if (i < context.Items.Count)
                    {
                        DockWindow wind = rsOwner.DockWindows[i];
                        // The caller's transactionCommitted handler is invoked directly for each
                        // paired window, with a drag-drop transaction that keeps the window's
                        // current dock state at Fill position. The handler must be non-null; a
                        // null one throws, and the load is logged as failed.
                        transactionCommitted(null, new RadDockTransactionEventArgs(new DragDropTransaction(wind.DockState, wind, null, null, DockPosition.Fill)));

                        if (context.Items[i] is ChartContext)
                        {
                            try
                            {
                                ChartContext chartContext = context.Items[i] as ChartContext;
                                LoadChart(dataManager, chartContext, null, wind, false);
                            }
                            catch (System.Exception exc)
                            {
                                frmMain.WriteWarningOutput("Failed to load quotes list chart: " + exc.ToString(), OutputIcon.Warning, OutputType.Alerts);
                            }
                        }
                        else if (context.Items[i] is string)
                        {
                            switch ((string)context.Items[i])
                            {
                                case "Setup":
                                    rsSetupContainer = wind;
                                    rsSetupContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                    rsSetupContainer.DocumentButtons = DocumentStripButtons.None;
                                    break;
                                case "Grid":
                                    rsContainer = wind;
                                    rsContainer.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide;
                                    rsContainer.DocumentButtons = DocumentStripButtons.None;
                                    break;
                                // The instrument panel marker is recognized, but its window is
                                // left unchanged.
                                case "Instrument Panel":
                                    break;
                            }
                        }
                    }
                }

                // The control is created after the loop even when the Setup or Grid pane was not
                // found; in that case null is passed for the missing pane.
                newRelativeStrengthWindow = new ctlRelativeStrength(dataManager, frmMain.GInstance, rsOwner, rsContainer, rsSetupContainer) { Dock = DockStyle.Fill, UniqueName = context.UniqueName };

                host.Text = context.UniqueName;
                host.Tag = UIObject.RelativeStrenghtsTab;
                // Registered under UniqueName before it is added to host; if registration throws,
                // the view is logged as failed and never added.
                frmMain.RelativeStrengthWindows.Add(context.UniqueName, newRelativeStrengthWindow);

                // host then holds the inner dock and this control, in that order.
                host.Controls.Add(newRelativeStrengthWindow);
            }
            catch (Exception exc)
            {
                frmMain.WriteWarningOutput("Failed to load quotes list: " + exc?.ToString(), OutputIcon.Warning, OutputType.Alerts);
            }
        }

        /// <summary>
        /// Creates a chart for a saved ChartContext inside container through frmMain.GInstance. The
        /// data source is chosen in this order: RSData, an Excel file path, a chart file path, then
        /// ChartSelection. Restoring the saved template, link colour and popout happens in
        /// onChartComplete, which the create call receives with the parameters.
        /// </summary>
        public static void LoadChart(IDataManager dataManager, ChartContext context, RadDock panel, object container, bool setAutoscrol = false)
        {
            bool shouldLoadObjects = true;
            // Every call in this file passes either a null panel or setAutoscrol as true, so the
            // builder passed on is null for all of them; a non-null panel reaches
            // ChartCreateParams only with setAutoscrol false.
            var dragOrDropBuilder = setAutoscrol ? null : panel;

            // Runs once the chart exists, in this order: link colour, the saved template
            // (awaited), log scale on, an optional popout at the saved location and size, then the
            // data-loaded and component-loaded notifications. A null chart skips all of it.
            Action<ctlChart>  onChartComplete = new Action<ctlChart>(async chart => 
            {
                if (chart != null)
                {
                    chart.LinkColor = context.LinkColor;
                    // shouldLoadObjects is always true here, so the template is loaded with its
                    // objects, matching LoadTemplateObjects on the create parameters.
                    context.ChartTemplate.LoadObjects = shouldLoadObjects;
                    await chart.LoadTemplate(context.ChartTemplate);

                    chart.TogleLogScale(true);

                    if (context.IsPopout)
                        chart.PopoutChart(context.PopoutLocation, context.PopoutSize);

                    chart.OnDataLoaded();

                    chart.OnComponentLoaded();
                }
            });

            // The same parameters, carrying the feed key, container and callback, go to whichever
            // create path is taken below.
            var p = new ChartCreateParams(context.FeedKey, dragOrDropBuilder) { Container = container, OnChartComplete = onChartComplete, LoadTemplateObjects = shouldLoadObjects};
            // RSData wins over every file path and over the selection; the extra 0 is passed as
            // is.
            if (context.RSData != null)
            {
                frmMain.GInstance.CreateNewChart(p, context.RSData, 0);
                return;
            }

            // An Excel path is preferred over a chart file; blank or whitespace-only paths count
            // as absent.
            if (!string.IsNullOrWhiteSpace(context.XlFilePath))
            {
                frmMain.GInstance.ImportChartFromExcel(context.XlFilePath, p);
                return;
            }

            if (!string.IsNullOrWhiteSpace(context.ChartFilePath))
            {
                frmMain.GInstance.LoadChartFileFromDisk(p, context.ChartFilePath);
                return;
            }
            // A saved symbol without a Source is looked up again by name on the context's feed key
            // before the chart is created, and the result replaces the symbol stored in the
            // context. A null ChartSelection is passed on unchanged.
            if (context.ChartSelection != null && context.ChartSelection.Symbol != null && context.ChartSelection.Symbol.Source == null)
                context.ChartSelection.Symbol = frmMain.FindSymbol(context.ChartSelection.Symbol.Name, p.FeedKey, false);
            frmMain.GInstance.CreateNewChart(p, context.ChartSelection);
        }
    }
}
