using M4.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using M4.Trading;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Ionic.Zip;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Gauge;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Enumerations;
using M4.Chart;
using M4.Trading.Controls;
using M4.Trading.Controls.OrderEntry;
using M4.Trading.FXCMTrading;
using System.Timers;
using WebSocket4Net;
using M4.Portfolio_Managers;
using M4.Portfolio_Managers.Interfaces;
using Ionic.Zlib;
using Ionic.Crc;
using ProtoBuf;
using M4.M4Components;
using M4.Data_Feed.Talnetor;
using NLog;
using M4.Data_Feed.InteractiveBroker;
using M4.M4Components.ImportDialog;
using M4.JALVANEX;
using M4.JALVANEX.Baskets;
using M4.JALVANEX.Baskets.Controls;
using M4.JALVANEX.Base;
using M4.JALVANEX.Base.Helpers;
using System.Diagnostics.CodeAnalysis;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;

namespace M4
{
    public partial class frmMain : RadForm
    {
        #region Load X Files

        /// <summary>
        /// Reads the saved order profiles, if any, and opens the profiles dialog with them.
        /// </summary>
        private void mnuAutoTradingExecutionProfiles_Click(object sender, EventArgs e)
        {
            // Stays empty when orders.xml is absent, so the dialog opens with no profiles.
            var profilesDictionary = new Dictionary<string, OrdersATEP>();
            if (File.Exists(Path.Combine(PathConstants.IxreTia, "orders.xml")))
            {
                // The file's root element is "items", holding an array of ListOfOrdersATEP. Each
                // entry becomes a dictionary pair from its Name to its Orders, so a repeated Name
                // makes ToDictionary throw, and nothing in this method catches it.
                var orderBooksReader = new XmlSerializer(typeof(ListOfOrdersATEP[]), new XmlRootAttribute { ElementName = "items" });
                using (var stream = new FileStream(Path.Combine(PathConstants.IxreTia, "orders.xml"), FileMode.Open))
                    profilesDictionary = ((ListOfOrdersATEP[])orderBooksReader.Deserialize(stream)).ToDictionary(i => i.Name, i => i.Orders);
            }
            // The dialog is shown modally and disposed once it closes.
            using (var dialog = new AutoTradeExecutionProfilesDialog(names: null, ordersOfInset: profilesDictionary))
                dialog.ShowDialog().IsOk();
        }
        private void mnuImportDialog_Click(object sender, EventArgs e)
        {
            IPortfolioManager aPortfolioApi;

            // The module dialog is shown only once the form has loaded. Before that, the code
            // reads SelectedFeedKey from a dialog that was never shown.
            var dialog = new frmModuleInfo("Import Dialog", DataManager, null, true);
            if (_loaded && dialog.ShowDialog() != DialogResult.OK) return;
            // Only IB and Talnetor supply a portfolio API; any other key returns without opening the
            // import dialog.
            if (dialog.SelectedFeedKey == "IB")
                aPortfolioApi = InteractiveBrokerDataFeed.Instance;
            else if (dialog.SelectedFeedKey == "Talnetor")
                aPortfolioApi = GInstance.TalnetorApi;
            else
                return;

            // The chosen feed's portfolio API is handed to the import dialog, which is shown
            // modally over this form.
            using (var importDialog = new ImportDialog(aPortfolioApi))
                importDialog.ShowDialog(this);
        }
        private void MnuMyBlotter_Click(object sender, EventArgs e)
        {
            // Finds the first document whose direct controls include a MyBlotter, so only one
            // blotter tab is ever open and a second click just brings it forward.
            var existingTab = DockingManager.DocumentManager.DocumentArray.FirstOrDefault(x => x.Controls.OfType<MyBlotter>().Count() > 0);
            if (existingTab != null)
            {
                DockingManager.ActiveWindow = existingTab;
                return;
            }

            var tabWindow = new DocumentWindow("My Blotter");
            // CloseAndDispose frees the blotter control when the tab closes, so the next click
            // builds a fresh one.
            tabWindow.CloseAction = DockWindowCloseAction.CloseAndDispose;
            tabWindow.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu;
            tabWindow.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
            // The resource image is scaled to 16x14 for the tab icon.
            tabWindow.Image = new Bitmap(Properties.Resources.My_Blotter, new Size(16, 14));
            var myBlotter = new MyBlotter(TradingManager) { Dock = DockStyle.Fill };
            tabWindow.Controls.Add(myBlotter);
            DockingManager.AddDocument(tabWindow);
        }

        #endregion
        #region JALVANEX

        private void mnuJALVANEX_Click(object sender, EventArgs e)
        {
            OpenJALVANEX();
        }
        public void OpenJALVANEX(DockWindow tabWindow = null, JALVANEXListsTabContext jalvanexTabContext = null)
        {
            // When the JALVANEX flag is off, the call returns without opening or logging anything.
            if (!JALVANEX) return;

            try
            {
                var tabText = JALVANEX_TAB_TEXT;
                if (tabWindow == null)
                {
                    // With no window passed, the tab for JALVANEX_TAB_TEXT is fetched and made active.
                    tabWindow = GetTabWindow(tabText);
                    DockingManager.ActiveWindow = tabWindow;
                }
                tabWindow.Image = Properties.Resources.JALVANEX;
                if (tabWindow.Text != tabText) tabWindow.Text = tabText;

                // Created once and shared by every JALVANEX tab. It must exist before AddSetupPanel or
                // RestoreJALVANEXState run, because both pass or call it.
                if (JALVANEXChartManager == null)
                    JALVANEXChartManager = new JALVANEXChartManager(JALVANEXManager, BasketManager.Manager);
                // An existing RadDock in the first slot is reused, so calling this again on the
                // same tab does not nest a second dock.
                var tabDockPanel = tabWindow.Controls.Count > 0 ? tabWindow.Controls[0] as RadDock : null;
                if (tabDockPanel == null)
                {
                    tabDockPanel = CreateRadDock();
                    tabWindow.Controls.Add(tabDockPanel);
                    tabDockPanel.Dock = DockStyle.Fill;
                }

                // A saved context rebuilds lists from a stored layout, while no context prompts
                // for one new list.
                if (jalvanexTabContext != null)
                {
                    RestoreJALVANEXState(jalvanexTabContext, tabDockPanel);
                }
                else
                {
                    CreateNewJALVANEXTab(tabDockPanel, tabWindow);
                }
            }
            catch (Exception ex)
            {
                WriteWarningOutput($"Failed to load {tabWindow?.Text}: " + Environment.NewLine + ex, OutputIcon.Warning, OutputType.Alerts);
            }
        }

        private void CreateNewJALVANEXTab(RadDock tabDockPanel, DockWindow tabWindow)
        {
            if (!JALVANEX) return;

            // The dialog gets the current list windows. When the form has not loaded yet, the
            // dialog is not shown and a list is added without a prompt.
            var basketListForm = new Forms.frmModuleInfo("JALVANEX List ", DataManager, tabDockPanel.DockWindows);
            // On cancel the outer JALVANEX tab is removed only if it holds no lists, so no blank tab is
            // left behind.
            if (_loaded && basketListForm.ShowDialog() != DialogResult.OK)
            {
                if (tabDockPanel.DockWindows.Count == 0)
                {
                    DockingManager.RemoveWindow(tabWindow);
                }
                return;
            }

            // The watch is created before the setup panel so that it can be linked as the panel's
            // preview. ReloadPreview runs after linking so the preview uses that watch.
            var jalvanexDock = CreateRadDock();
            var watch = AddWatch(jalvanexDock, string.Empty, Color.Empty);
            var setupPanel = AddSetupPanel(jalvanexDock);
            setupPanel.WatchPreview = watch;
            setupPanel.ReloadPreview();

            // The list's caption is the name chosen in the dialog. The caption is also the key
            // GetOpenedRRGs uses.
            var docWindow = new DocumentWindow(basketListForm.ModuleName);
            // The Tag marks this window as an JALVANEX list tab.
            docWindow.Tag = UIObject.JALVANEXListsTab;
            docWindow.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu;
            // No document buttons and only the system menu are shown, so a list tab offers no
            // close button of its own.
            docWindow.DocumentButtons = DocumentStripButtons.None;
            docWindow.Controls.Add(jalvanexDock);

            // Adding the list as a document of the outer dock makes it one tab among the JALVANEX
            // lists.
            tabDockPanel.AddDocument(docWindow);
        }
        /// <summary>
        /// Restores the layout first, then fills each restored window whose Name matches an
        /// ObjectInfo key. Keys with no matching window are skipped.
        /// </summary>
        private void RestoreJALVANEXState(JALVANEXListsTabContext jalvanexTabContext, RadDock tabDockPanel)
        {
            // LoadFromXml must run first, because the matching below looks for the windows it
            // recreates by their saved names.
            if (jalvanexTabContext.Stream != null)
                tabDockPanel.LoadFromXml(jalvanexTabContext.Stream);
            foreach (var objInfo in jalvanexTabContext.ObjectInfos)
            {
                for (int i = 0; i < tabDockPanel.DockWindows.Count; i++)
                {
                    var dockWindow = tabDockPanel.DockWindows[i];
                    if (objInfo.Key.ToString() == dockWindow.Name)
                    {
                        dockWindow.DockState = objInfo.Value.DockState;
                        // The window is renamed and recaptioned from the saved info after
                        // matching, so the key is used only for lookup.
                        dockWindow.Name = objInfo.Value.Name;
                        dockWindow.Text = objInfo.Value.Text;
                        BasketPreviewWatch watch = null;
                        BasketSetupPanel setupPanel = null;
                        // Each matched window gets a new nested dock that is filled from the saved
                        // child entries.
                        var jalvanexDock = CreateRadDock();
                        // Child entries with no Tag rebuild a default panel by caption: "Watch"
                        // gives a watch, and any other text gives a setup panel. Tagged entries
                        // restore a watch, a saved chart or an JALVANEX chart; any other tag type is
                        // ignored.
                        List<ObjectInfo> tag = objInfo.Value.Tag as List<ObjectInfo>;
                        if (tag != null && tag.Count > 0)
                        {
                            // When several entries produce a watch or a setup panel, the last one
                            // created is the one linked below.
                            foreach (var item in tag)
                            {
                                if (item.Tag == null)
                                {
                                    if (item.Text == "Watch")
                                        watch = AddWatch(jalvanexDock, string.Empty, Color.Empty);
                                    else
                                        setupPanel = AddSetupPanel(jalvanexDock);
                                }
                                else
                                {
                                    switch (item.Tag)
                                    {
                                        case JALVANEXWatchContext jalvanexWatchContext:
                                            watch = AddWatch(jalvanexDock, jalvanexWatchContext.FeedKey, jalvanexWatchContext.Color, jalvanexWatchContext.GridStyle);
                                            break;
                                        case ChartContext chartContext:
                                            WorkSpaceSaveLoadHandler.LoadChart(DataManager, chartContext, jalvanexDock, null);
                                            break;
                                        case JALVANEXChartSettings jalvanexChartSettings:
                                            // If Add returns null, the chart's title, plot type
                                            // and popout state are not applied.
                                            var chart = JALVANEXChartManager.Add(jalvanexChartSettings.Basket, jalvanexDock, jalvanexChartSettings.ChartSelection);
                                            if (chart != null)
                                            {
                                                chart.Title = jalvanexChartSettings.Title;
                                                chart.SetPlotType(jalvanexChartSettings.PlotType, jalvanexChartSettings.PlottedBenchmarks);
                                                if (jalvanexChartSettings.IsPopout)
                                                    chart.Popout(jalvanexChartSettings.PopoutLocation, jalvanexChartSettings.PopoutSize);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }

                        dockWindow.Tag = UIObject.JALVANEXListsTab;
                        dockWindow.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu;
                        dockWindow.DocumentButtons = DocumentStripButtons.None;
                        dockWindow.Controls.Add(jalvanexDock);
                        jalvanexDock.Dock = DockStyle.Fill;
                        // The setup panel is linked to the watch, or to null if no watch entry was
                        // restored, and then its preview is reloaded.
                        if (setupPanel != null)
                        {
                            setupPanel.WatchPreview = watch;
                            setupPanel.ReloadPreview();
                        }
                        // The break stops the scan after the first window whose name matches, so
                        // each ObjectInfo fills at most one window.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds a fill-docked RadDock wired to the form's shared handlers for docking, active
        /// window, closing, transactions and floating windows. Every JALVANEX dock therefore
        /// reports to the same form logic.
        /// </summary>
        private RadDock CreateRadDock()
        {
            var radDock = new RadDock();
            radDock.Dock = DockStyle.Fill;
            radDock.BackColor = WindowDefaultBackColor;
            radDock.ForeColor = Color.Black;
            radDock.DragDropMode = DragDropMode.Auto;
            radDock.ToolWindowInsertOrder = DockWindowInsertOrder.ToBack;
            radDock.DockStateChanged += OnDockStateChangedAutoHide;
            radDock.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
            // Hiding the main document container leaves only the tool windows docked around it.
            radDock.MainDocumentContainerVisible = false;
            radDock.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
            radDock.ActiveWindowChanging += RadDock_ActiveWindowChanging;
            radDock.DockWindowClosing += _DocMan_OnDockWindowClosing;
            radDock.TransactionCommitted += TransactionCommitted;
            radDock.FloatingWindowCreated += FloatingWindowCreatedNoTitle;
            // Both document and tool context menus are turned off for this dock.
            ContextMenuService cms = radDock.GetService<ContextMenuService>();
            cms.AllowDocumentContextMenu = false;
            cms.AllowToolContextMenu = false;
            return radDock;
        }

        /// <summary>
        /// Docks a "JALVANEX Setup" tool window on the left of the parent dock and fills it with a
        /// BasketSetupPanel. That panel uses the shared JALVANEXChartManager, which must already
        /// exist.
        /// </summary>
        private BasketSetupPanel AddSetupPanel(RadDock parent)
        {
            var setupDock = new ToolWindow() { Text = "JALVANEX Setup", AutoScroll = false, AutoScaleMode = AutoScaleMode.None, CloseAction = DockWindowCloseAction.CloseAndDispose, ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide, DocumentButtons = DocumentStripButtons.SystemMenu };
            parent.DockWindow(setupDock, DockPosition.Left);
            setupDock.TabStrip.AutoHidePosition = AutoHidePosition.Left;
            var setupControl = new BasketSetupPanel(JALVANEXChartManager, BasketManager.Manager) { Dock = DockStyle.Fill };
            setupDock.Controls.Add(setupControl);
            // The saved charts panel is docked under this setup window, because the window is
            // passed as its container.
            AddChartsPanel(parent, setupDock);
            return setupControl;
        }

        /// <summary>
        /// Docks a "Watch" tool window on the right and fills it with a BasketPreviewWatch for the
        /// feed key. The watch also gets the parent dock.
        /// </summary>
        private BasketPreviewWatch AddWatch(RadDock parent, string feedKey, Color linkColor, GridStyle gridStyle = null)
        {
            var watchDock = new ToolWindow() { Text = "Watch", AutoScroll = false, AutoScaleMode = AutoScaleMode.None, CloseAction = DockWindowCloseAction.CloseAndDispose, ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide, DocumentButtons = DocumentStripButtons.SystemMenu };
            parent.DockWindow(watchDock, DockPosition.Right);
            watchDock.TabStrip.AutoHidePosition = AutoHidePosition.Left;
            var watchControl = new BasketPreviewWatch(feedKey, DataManager, parent) { Dock = DockStyle.Fill };
            // Color.Empty means no saved color, so the control keeps its own default link color.
            if (linkColor != Color.Empty)
                watchControl.LinkColor = linkColor;
            // The grid style is passed even when it is null; new watches rely on SetGridStyle
            // handling null.
            watchControl.SetGridStyle(gridStyle);
            watchDock.Controls.Add(watchControl);
            return watchControl;
        }

        /// <summary>
        /// Returns the JALVANEX lists of the opened JALVANEX tab by name, or an empty dictionary if the tab is not opened
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, IGridLoadSupportive> GetOpenedRRGs()
        {
            DocumentWindow tabWindow = GetTabWindow(JALVANEX_TAB_TEXT);
            // The empty dictionaries from these three guards mean the tab is missing, empty, or
            // does not hold a RadDock.
            if (tabWindow == null) return new Dictionary<string, IGridLoadSupportive>();
            if (tabWindow.Controls.Count == 0) return new Dictionary<string, IGridLoadSupportive>();
            var tabDockPanel = tabWindow.Controls[0] as RadDock;
            if (tabDockPanel == null) return new Dictionary<string, IGridLoadSupportive>();
            // Keyed by each list window's caption, so ToDictionary throws if two open lists share
            // a caption; each nested RadDock is then wrapped in an JALVANEXLoader.
            return tabDockPanel.DockWindows.Where(w => w.Controls.Count > 0 && w.Controls[0] is RadDock).ToDictionary(w => w.Text, w => w.Controls[0] as RadDock).ToDictionary(x => x.Key, x => (IGridLoadSupportive)new JALVANEXLoader(x.Value));
        }

        #endregion
        private void mnuLoadChart_Click(object sender, EventArgs e)
        {
            // The chosen path from the open dialog goes straight to LoadChart with no target dock.
            ChartManager.LoadChart(OpenDialog("All|*.*", Path.Combine(PathConstants.MyDocuments, "SavedCharts")), null);
        }

        /// <summary>
        /// Finds or creates the tool window named "ChartsPanel" in the given dock and puts a
        /// SavedChartsPanel into it. Previewed charts load into that same dock.
        /// </summary>
        public void AddChartsPanel(RadDock radDock, DockWindow dockContainer = null, ctlPanel panel = null)
        {
            // The control tree is searched recursively first, then the dock's own window list.
            // Either way, an existing panel is reused instead of adding a second one.
            var savedChartsPanel = radDock.Controls.Find("ChartsPanel", true)
                .Find<ToolWindow>(null) ?? radDock.DockWindows.FirstOrDefault(x => x.Name == "ChartsPanel") as
                    ToolWindow;
            if (savedChartsPanel == null)
            {
                savedChartsPanel = new ToolWindow()
                {
                    AutoScaleMode = AutoScaleMode.None,
                    CloseAction = DockWindowCloseAction.CloseAndDispose
                };
                // With a container, the new panel docks at the bottom of it, as under the setup
                // window; without one, it docks on the left of the dock.
                if (dockContainer != null)
                {
                    savedChartsPanel.DockTo(dockContainer, DockPosition.Bottom);
                }
                else
                {
                    radDock.DockWindow(savedChartsPanel, DockPosition.Left);
                }
            }

            // Name, caption, colors and buttons are reset on every call, whether the window was
            // found or newly created.
            savedChartsPanel.Name = "ChartsPanel";
            savedChartsPanel.Text = "Saved Charts Panel";
            savedChartsPanel.BackColor = WindowDefaultBackColor;
            savedChartsPanel.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
            savedChartsPanel.DocumentButtons = DocumentStripButtons.SystemMenu;
            var _savedChartsPanel = new SavedChartsPanel()
            {
                Dock = DockStyle.Fill
            };
            _savedChartsPanel.OnPreviewChart += (s, e) =>
            {
                // Each checked file loads into this dock. DoEvents lets the UI process pending
                // messages between loads when several files are previewed.
                for (int i = 0; i < e.FileNames.Count; i++)
                {
                    ChartManager.LoadChart(e.FileNames[i], radDock);
                    Application.DoEvents();
                }
                var previewPanel = s as SavedChartsPanel;
                // The checked nodes are cleared after loading, so the next preview starts from an
                // empty selection.
                previewPanel?.ClearCheckedNodes();
            };
            savedChartsPanel.Controls.Add(_savedChartsPanel);
            if (savedChartsPanel.TabStrip != null)
            {
                savedChartsPanel.TabStrip.AutoHidePosition = AutoHidePosition.Left;
            }
            // With a ctlPanel given, the saved charts control is added to the panel's
            // DefaultCharts tab, and the tool window is closed.
            if (panel != null)
            {
                panel.AddDataToTab(_savedChartsPanel, (int)UIObject.DefaultCharts);
                savedChartsPanel.Close();
            }
        }

        #region XFile
        /// <summary>
        /// Looks up the feed by key and shows its trade marks. If no feed matches, or it does not
        /// implement ITradeMarksRequired, a null is passed and every picture box is cleared.
        /// </summary>
        public static bool SetFeedCopyright(string feedKey, Control copyrightControl)
        {
            var feed = GInstance.DataManager.GetFeeds().Find(f => f.FeedKey == feedKey);
            return SetCopyright(copyrightControl, feed as ITradeMarksRequired);
        }

        /// <summary>
        /// Fills the control's picture boxes in order with the trade mark images and returns true
        /// only when at least one mark exists.
        /// </summary>
        public static bool SetCopyright(Control copyrightControl, ITradeMarksRequired marksRequired)
        {
            Image[] marks = new Image[] { };
            if (marksRequired != null)
                if (marksRequired.TradeMarks != null && marksRequired.TradeMarks.Length != 0)
                    marks = marksRequired.TradeMarks;
            var pictures = copyrightControl.Controls.OfType<PictureBox>().ToArray();
            for (int i = 0; i < pictures.Length; i++)
            {
                // ElementAtOrDefault gives null past the end of the marks. For example, with 2
                // marks and 3 picture boxes, the third box is cleared.
                pictures[i].Image = marks.ElementAtOrDefault(i);
            }
            return marks.Length != 0;
        }
        #endregion
        #region X BackTesting
        /// <summary>
        /// Three feed types get fixed display names, and any other feed falls back to its FeedKey.
        /// A null feed gives null.
        /// </summary>
        public static string GetDataFeedName(IDataFeed dataFeed)
        {
            string result = null;
            if (dataFeed is InteractiveBrokerDataFeed)
                result = "Interactive Brokers";
            else if (dataFeed is IQDataFeed)
                result = "IQ Feed";
            else if (dataFeed is FriedbergDirect)
                result = "Freedberg Direct";
            else
                result = dataFeed?.FeedKey;
            return result;
        }
        #endregion


        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
