/*
 * Builds and manages the main window's docked tool windows: a tab document holding its own nested
 * dock, a trade panel grid bound to the shared trade panel list, a scheduler and an output window,
 * each control created once and then hosted in whichever dock window is handed to it. It also
 * answers queries from the IxreTia windows about their systems, symbols and managers, and moves
 * posted trade data onto the UI thread before it reaches the list the grids display. Scheduler
 * items are saved as a binary list in the user's documents folder and read back through a binder
 * given the expected types. Changes to downloaded portfolios arrive as an index path, which is
 * walked down to the target node, applied, then raised again as DownloadedPortfoliosChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CefSharp;
using CutomUI;
using EWP.Metastock;
using M4.Forms;
using M4.FormulasService;
using M4.Properties;
using Newtonsoft.Json;
using Talnetor.Api;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Docking.DockEditor;
using CommonObjects;

namespace M4
{
    #region frmMain

    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public partial class frmMain : RadForm
    {
        #region WindowMangers
        #endregion

        #region WindowFunctions

        /// <summary>
        /// Creates a tab document that holds its own RadDock filling it, so windows can be docked
        /// inside a single tab; the inner dock's state, auto-hide, activation, closing and
        /// transaction events go to this form's handlers.
        /// </summary>
        private DocumentWindow GetNewTabWindow()
        {
            var advancedChartContainingRadDock = new RadDock
            {
                Dock = DockStyle.Fill,
                BackColor = WindowDefaultBackColor,
                ForeColor = Color.Black,
                DragDropMode = DragDropMode.Preview,
                ToolWindowInsertOrder = DockWindowInsertOrder.InFront
            };

            // New documents and tool windows in the inner dock are inserted in front of the
            // existing ones.
            advancedChartContainingRadDock.DocumentManager.DocumentInsertOrder = DockWindowInsertOrder.InFront;
            advancedChartContainingRadDock.DockStateChanged += OnDockStateChangedAutoHide;
            advancedChartContainingRadDock.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
            advancedChartContainingRadDock.ActiveWindowChanging += RadDock_ActiveWindowChanging;
            advancedChartContainingRadDock.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
            advancedChartContainingRadDock.DockWindowClosing += _DocMan_OnDockWindowClosing;
            advancedChartContainingRadDock.TransactionCommitted += TransactionCommitted;

            // Turning off both flags removes the right-click menus from the inner dock's document
            // and tool window strips.
            var menu = advancedChartContainingRadDock.GetService<ContextMenuService>();
            menu.AllowDocumentContextMenu = false;
            menu.AllowToolContextMenu = false;

            var tabWindow = new DocumentWindow
            {
                AutoScaleMode = AutoScaleMode.None
            };
            tabWindow.Font = new Font(tabWindow.Font, FontStyle.Bold);
            // The Tag string tells this window apart from the trade panel ("_tradePanel") and
            // scheduler ("sheduler") windows built below.
            tabWindow.Tag = "Tab";
            tabWindow.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
            tabWindow.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;

            tabWindow.Controls.Add(advancedChartContainingRadDock);
            advancedChartContainingRadDock.Dock = DockStyle.Fill;
            return tabWindow;
        }

        #region IxreTia Trade Panel

        /// <summary>
        /// Builds a read-only grid whose columns are generated from TradePanelData and bound to
        /// _tradePanelData; since that is a BindingList, items added to or removed from it appear
        /// in the grid. Rows cannot be added or edited and clipboard copy is off, but rows can be
        /// deleted, through the Delete key handler.
        /// </summary>
        private RadGridView LoadLsTradePanel()
        {
            var tpView = new RadGridView
            {
                Name = "_loopsTradePanel",
                EnableFiltering = true,
                MasterTemplate =
                {
                    MultiSelect = true,
                    ShowHeaderCellButtons = true,
                    ShowFilteringRow = false,
                    AllowAddNewRow = false,
                    AllowCellContextMenu = true,
                    AllowColumnHeaderContextMenu = true,
                    AllowColumnReorder = true,
                    AllowDeleteRow = true,
                    AllowEditRow = false,
                    AllowRowReorder = true,
                    AllowRowResize = true,
                    AutoGenerateColumns = true,
                    AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill,
                    ClipboardCopyMode = GridViewClipboardCopyMode.Disable,
                },
                ShowItemToolTips = true,
                ReadOnly = true,
                ShowGroupPanel = true,
                DataSource = _tradePanelData
            };
            tpView.ViewCellFormatting += _loopsTradePanel_ViewCellFormatting;
            tpView.PreviewKeyDown += _loopsTradePanel_PreviewKeyDown;
            tpView.Dock = DockStyle.Fill;
            
            return tpView;
        }

        private void _loopsTradePanel_ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            if (e.CellElement is GridHeaderCellElement && !(e.Column.Tag is string))
            {
                // Zero-width split points: before an upper-case letter that starts a word after
                // other capitals, before any capital that follows a non-capital, and between a
                // letter and a non-letter. Traced: "EntryPrice2" becomes "Entry Price 2", and
                // "SMAValue" becomes "SMA Value".
                var r = new Regex(@"
                (?<=[A-Z])(?=[A-Z][a-z]) |
                 (?<=[^A-Z])(?=[A-Z]) |
                 (?<=[A-Za-z])(?=[^A-Za-z])"
                    , RegexOptions.IgnorePatternWhitespace);
                var res = r.Replace(e.CellElement.Text, " ");

                // When the text needs no change the tag stays unset, so the column is checked
                // again on its next formatting pass.
                if (e.Column.HeaderText != res)
                {
                    e.Column.HeaderText = res;
                    e.Column.Tag = "Fixed";
                }
            }
        }

        /// <summary>
        /// Delete removes the selected rows by removing their bound items from _tradePanelData,
        /// under the same lock that PostTradePanelData and GetTradePanelData take.
        /// </summary>
        private void _loopsTradePanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete)
            {
                var grid = sender as RadGridView;
                if (grid != null)
                {
                    // The count is read once and index 0 is taken on each pass, because every
                    // removal from the bound list drops that row from the grid and its selection,
                    // moving the next selected row to the front.
                    var selectedRows = grid.SelectedRows.Count;
                    lock (_tradePanelData)
                    {
                        for (var i = 0; i < selectedRows; i++)
                        {
                            var row = grid.SelectedRows[0];
                            _tradePanelData.Remove((TradePanelData)row.DataBoundItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Once the form has loaded, the user names the panel in the dialog and a cancel stops
        /// here; before loading the dialog is not shown and the window takes whatever ModuleName
        /// the form holds without it.
        /// </summary>
        private void mnuShowLsTradePanel_Click(object sender, EventArgs e)
        {
            var fm = new frmModuleInfo("Trade Panel", null, DockingManager.DockWindows, false);
            if (_loaded && fm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var doc = new DocumentWindow(fm.ModuleName);
            AddTradePanel(doc);
            DockingManager.AddDocument(doc);
        }

        /// <summary>
        /// Fills a given dock window with a new trade panel grid; every call builds its own grid
        /// over the same _tradePanelData, so all trade panel windows show the same rows.
        /// </summary>
        public void AddTradePanel(DockWindow doc)
        {
            RadGridView tpGrid = LoadLsTradePanel();

            doc.Tag = "_tradePanel";
            doc.CloseAction = DockWindowCloseAction.Close;
            doc.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
            doc.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;

            doc.Controls.Add(tpGrid);
            tpGrid.Dock = DockStyle.Fill;
            doc.Image = Resources.Trade_Panel;
        }

        /// <summary>
        /// Gathers the symbols of every IxreTia window whose system name equals loopSystemName, in
        /// the order the windows are enumerated; symbols are not de-duplicated across windows, and
        /// a blank name gives an empty list.
        /// </summary>
        public List<ManagerSymbol> GetIxreTiaSymbols(string loopSystemName)
        {
            var result = new List<ManagerSymbol>();
            if (!string.IsNullOrWhiteSpace(loopSystemName))
            {
                lock (IxreTiaWindows)
                {
                    foreach (var ls in IxreTiaWindows.Values)
                    {
                        var(name, systemSymbols) = ls.GetSystemInfo();
                        // The static Equals compares the two names by value and does not throw
                        // when one of them is null.
                        if (!string.IsNullOrWhiteSpace(name) && Equals(name, loopSystemName) && systemSymbols != null)
                        {
                            result.AddRange(systemSymbols);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the manager from the first IxreTia window whose selected feed key equals
        /// feedName and whose loop system for the symbol has the requested name; null when any
        /// argument is blank or nothing matches. With several matches, enumeration order of the
        /// window collection decides which one wins.
        /// </summary>
        public LoopSystemManager GetLoopSystemManager(string loopSystemName, ManagerSymbol symbol, string feedName)
        {
            LoopSystemManager result = null;
            if (!string.IsNullOrWhiteSpace(loopSystemName) && symbol != null && !string.IsNullOrWhiteSpace(symbol.Name) && !string.IsNullOrWhiteSpace(feedName))
            {
                lock (IxreTiaWindows)
                {
                    foreach (var ls in IxreTiaWindows.Values)
                    {
                        if(string.Equals(ls.SelectedFeedKey, feedName))
                        {
                            var (name, manager) = ls.GetLoopSystemInfo(symbol);
                            if (string.Equals(name, loopSystemName) && manager != null)
                            {
                                result = manager;
                                break;
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Lists distinct system names of IxreTia windows whose symbol list contains the symbol,
        /// using ManagerSymbol's equality; a system present in two windows appears once.
        /// </summary>
        public List<string> GetTradePanelSystemsBySymbol(ManagerSymbol symbol)
        {
            var result = new List<string>();
            if (symbol != null && !string.IsNullOrWhiteSpace(symbol.Name))
            {
                lock (IxreTiaWindows)
                {
                    foreach (var ls in IxreTiaWindows.Values)
                    {
                        var t = ls.GetSystemInfo();
                        if (!string.IsNullOrWhiteSpace(t.Item1) && t.Item2.Contains(symbol) && !result.Contains(t.Item1))
                        {
                            result.Add(t.Item1);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a snapshot: ToList copies the matching items under the lock, so later posts or
        /// deletions do not change the caller's list.
        /// </summary>
        public List<TradePanelData> GetTradePanelData(ManagerSymbol symbol, string system)
        {
            var result = new List<TradePanelData>();
            if (symbol != null && !string.IsNullOrWhiteSpace(symbol.Name) && !string.IsNullOrWhiteSpace(system))
            {
                lock (_tradePanelData)
                {
                    result = _tradePanelData.Where(d => d.SystemName == system && Equals(d.GetSymbolObject(),symbol)).ToList();
                }
            }
            return result;
        }

        /// <summary>
        /// Raised on the UI thread for each accepted post, before the item is added to
        /// _tradePanelData.
        /// </summary>
        public event Action<TradePanelData> TradePanelDataPost;

        /// <summary>
        /// Can be called from any thread; Invoke runs the same method on the UI thread and waits
        /// for it, which keeps changes to the grid-bound list on that thread. Invoke failures, for
        /// example once the form is gone, are written to the output window.
        /// </summary>
        public void PostTradePanelData(TradePanelData data)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<TradePanelData>(PostTradePanelData), data);
                }
                catch (Exception ex)
                {
                    WriteOutput(ex);
                }

                return;
            }

            // Items without a SystemSource are dropped without raising the event. Because the
            // event fires first, a handler that calls GetTradePanelData will not yet see the item
            // being posted.
            if (data != null && !string.IsNullOrWhiteSpace(data.SystemSource))
            {
                TradePanelDataPost?.Invoke(data);
                lock (_tradePanelData)
                {
                    _tradePanelData.Add(data);
                }
            }
        }

        #endregion

        #region IxreTia Scheduler

        /// <summary>
        /// Writes the scheduler's save data to a file in the user's documents folder, only when
        /// RsManager exists. Any error is swallowed, so saving never throws; when there is no data
        /// nothing is written and an older file stays.
        /// </summary>
        private void SaveRsSchedulerItems()
        {
            try
            {
                if (RsManager!= null)
                {                    
                    var data = _scheduler.GetSaveData();
                    Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                    var serializer = new BinaryFormatter();
                    if (data != null)
                    {
                        // FileMode.Create replaces any existing file, so the file always holds
                        // only the latest save.
                        using (var stream = new FileStream(Path.Combine(PathConstants.MyDocuments, RS_SCHEDULER_ITEMS), FileMode.Create,
                                FileAccess.Write, FileShare.None))
                        {
                            serializer.Serialize(stream, data);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the saved scheduler list back and adds each event to _scheduler; this expects the
        /// scheduler control to exist already, since, unlike AddTaskToScheduler, it does not call
        /// LoadScheduler.
        /// </summary>
        private void LoadRsSchedulerItems()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            // The file name constant is used as the search pattern and the first match taken; with
            // no match nothing is loaded.
            var file = Directory.GetFiles(PathConstants.MyDocuments, RS_SCHEDULER_ITEMS).FirstOrDefault();
            // An item's data is a symbol list or a basket, its symbols' sources and its time frame
            // any of their kinds.
            var serializer = new BinaryFormatter
            {
                Binder = new SavedGraphBinder(typeof(List<SchedulerEventInfo>), typeof(List<StructuredSymbol>), typeof(JALVANEX.Baskets.BasketItem),
                    typeof(PortfolioSymbol), typeof(LocalDataFile), typeof(CompositeLocalData), typeof(PortfolioAdvisorSymbol), typeof(DownloadedTimeFrame))
            };
            if (file != null)
            {
                using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    try
                    {
                        // A file whose content is not a List<SchedulerEventInfo> is ignored
                        // without a message; other errors go to the output window. An AddEvent
                        // failure partway through leaves the events added before it in place.
                        var data = (List<SchedulerEventInfo>)serializer.Deserialize(stream);
                        if (data != null)
                        {
                            foreach (var element in data)
                            {
                                _scheduler.AddEvent(element);
                            }
                        }
                    }
                    catch (InvalidCastException)
                    {
                        return;
                    }
                    catch (Exception ex)
                    {
                        WriteOutput(ex);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the single scheduler control on first use; later calls reuse it, and it is moved
        /// between windows instead of being rebuilt.
        /// </summary>
        private void LoadScheduler()
        {
            if (_scheduler == null)
            {
                _scheduler = new ctlScheduler(this, DataManager) { Dock = DockStyle.Fill };
            }
        }

        /// <summary>
        /// Builds the scheduler document only when none exists and puts it at tab position 5; it is
        /// made the active window only once the form has loaded.
        /// </summary>
        private void mnuShowScheduler_Click(object sender, EventArgs e)
        {
            if (_schedulerWindow == null)
            {
                var window = new DocumentWindow("Scheduler")
                {
                    CloseAction = DockWindowCloseAction.Close,
                    ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide,
                    DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList
                };
                SetRsSchedulerWindow(window);
                DockingManager.AddDocument(window);
                MoveTabToIndex(window, 5);
            }

            if (_loaded)
            {
                DockingManager.ActiveWindow = _schedulerWindow;
            }
        }

        /// <summary>
        /// Moves the one scheduler control into the given window. The current window first has its
        /// first control removed and is closed, so the control is detached before being re-hosted;
        /// passing null only tears down the current window.
        /// </summary>
        public void SetRsSchedulerWindow(DockWindow window)
        {
            LoadScheduler();
            if (_schedulerWindow != null)
            {
                _schedulerWindow.Controls.RemoveAt(0);
                _schedulerWindow.Close();
                _schedulerWindow = null;
            }

            if (window != null)
            {
                window.Tag = "sheduler";
                window.Image = Resources.Portfolio_Scheduler;
                window.Controls.Add(_scheduler);
                _scheduler.Dock = DockStyle.Fill;
                _schedulerWindow = window;
            }
        }
        #endregion

        #region OutputWindow

        /// <summary>
        /// Creates the single output control on first use; it is reused by every output window.
        /// </summary>
        private void LoadOutputWindow()
        {
            if (_outputControl == null)
            {
                _outputControl = new OutputWindow { Dock = DockStyle.Fill };
            }
        }

        /// <summary>
        /// Same hand-over as SetRsSchedulerWindow, but the old window is also closed and removed
        /// through DockingManager before the control moves into the new one.
        /// </summary>
        public void SetOutputWindow(DockWindow window)
        {
            LoadOutputWindow();
            if (_outputWindow != null)
            {
                _outputWindow.Controls.RemoveAt(0);
                DockingManager.CloseWindow(_outputWindow);
                DockingManager.RemoveWindow(_outputWindow);
                _outputWindow.Close();
                _outputWindow = null;
            }

            if (window != null)
            {
                window.Controls.Add(_outputControl);
                _outputControl.Dock = DockStyle.Fill;
                _outputWindow = window;
                window.Image = Resources.StatusPanel;
            }
        }

        /// <summary>
        /// Creates the output document only when none exists; its close action disposes the window.
        /// </summary>
        private void mnuOutputWindow_Click(object sender, EventArgs e)
        {
            if (_outputWindow == null)
            {
                var outputWindow = new DocumentWindow(StatusPanelName)
                {
                    CloseAction = DockWindowCloseAction.CloseAndDispose,
                    ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide,
                    DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
                };
                SetOutputWindow(outputWindow);
                DockingManager.AddDocument(outputWindow);
            }
        }
        #endregion
        #endregion

        #region Functionality

        /// <summary>
        /// Activates the first open document whose Text matches name exactly; calls from other
        /// threads are marshalled and Invoke failures ignored, and an unknown name does nothing.
        /// </summary>
        public void SetActiveWindow(string name)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string>(SetActiveWindow), name);
                }
                catch (Exception)
                {
                }
                return;
            }


            var w = DockingManager.DocumentManager.DocumentArray.FirstOrDefault(d => d.Text == name);
            if (w != null)
            {
                DockingManager.ActiveWindow = w;
            }
        }

        /// <summary>
        /// Makes sure the scheduler exists, adds the task, then opens or activates the scheduler
        /// window through the menu handler.
        /// </summary>
        public void AddTaskToScheduler(SchedulerEventInfo task)
        {
            LoadScheduler();
            _scheduler.AddEvent(task);
            mnuShowScheduler_Click(null, null);
        }

        /// <summary>
        /// Applies an add, delete or edit to the downloaded-portfolios tree. The changed object
        /// arrives as portfolioObject, which may be a Portfolio, category, symbol or plain name
        /// string; only the cast matching the case is used. path lists (index, kind) pairs from the
        /// DownloadedPortfolios root down to the affected node.
        /// </summary>
        public void OnDownloadedPortfoliosChanged(object portfolioObject, Operations operation, List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {
            var portfolio = portfolioObject as Portfolio;
            var category = portfolioObject as PortfolioCategory;
            var symbol = portfolioObject as PortfolioSymbol;
            var name = portfolioObject as string;
            var currentDirectory = DownloadedPortfolios;

            var parentDirectory = DownloadedPortfolios;
            var currentPortfolio = default(Portfolio);
            var currentCategory = default(PortfolioCategory);
            var currentSymbol = default(PortfolioSymbol);
            // Walks the path: directory entries descend and remember the parent, while portfolio,
            // category and symbol entries pick a child of the level above and are skipped when
            // that level was not found. Traced: [(2, Directory), (0, Portfolio|Downloaded), (3,
            // Category|Downloaded)] selects root.ChildDirectories[2], its Portfolios[0], then that
            // portfolio's Categories[3].
            for (var i = 0; i < path.Count; i++)
            {
                var pathItem = path[i];
                switch (pathItem.Item2)
                {
                    case InstrumentPanelEntityType.Directory:
                    case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded:
                        parentDirectory = currentDirectory;
                        // An index past the end of ChildDirectories throws
                        // ArgumentOutOfRangeException here, before any change is made.
                        currentDirectory = currentDirectory.ChildDirectories[pathItem.Item1];
                        break;

                    case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded:
                        currentPortfolio = currentDirectory.Portfolios[pathItem.Item1];
                        break;

                    case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded:
                        if (currentPortfolio == null) break;
                        currentCategory = currentPortfolio.Categories[pathItem.Item1];
                        break;

                    case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded:
                        if (currentCategory == null) break;
                        currentSymbol = currentCategory.Symbols[pathItem.Item1];
                        break;
                }
            }
            switch (type)
            {
                case InstrumentPanelEntityType.Directory:
                case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded:
                    // Directory operations need the new name as a string; Add creates an empty
                    // child under the last directory in the path, and Delete removes that last
                    // directory from its parent. With an empty path parent and current are both
                    // the root, so Remove finds nothing and leaves the tree unchanged.
                    if (name == null) break;
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.ChildDirectories == null)
                            {
                                currentDirectory.ChildDirectories = new List<PortfoliosDirectory>();
                            }
                            currentDirectory.ChildDirectories.Add(new PortfoliosDirectory
                            {
                                Name = name,
                                ChildDirectories = new List<PortfoliosDirectory>(),
                                Portfolios = new List<Portfolio>()
                            });
                            break;

                        case Operations.Delete:
                            parentDirectory.ChildDirectories.Remove(currentDirectory);
                            break;

                        case Operations.Edit:
                            currentDirectory.Name = name;
                            break;
                    }

                    break;

                case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.Portfolios == null)
                            {
                                currentDirectory.Portfolios = new List<Portfolio>();
                            }
                            currentDirectory.Portfolios.Add(portfolio);
                            break;

                        case Operations.Delete:
                            // Delete uses the index of the final path entry, so the path must end
                            // with the portfolio being removed.
                            currentDirectory.Portfolios.RemoveAt(path.Last().Item1);
                            break;

                        case Operations.Edit:
                            if (currentPortfolio != null && name != null)
                            {
                                currentPortfolio.Name = name;
                            }

                            break;
                    }

                    break;

                case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentPortfolio != null && category != null)
                            {
                                currentPortfolio.Categories.Add(category);
                            }

                            break;

                        case Operations.Delete:
                            if (currentPortfolio != null)
                            {
                                currentPortfolio.Categories.RemoveAt(path.Last().Item1);
                            }

                            break;

                        case Operations.Edit:
                            if (currentCategory != null && name != null)
                            {
                                currentCategory.Name = name;
                            }

                            break;
                    }

                    break;

                case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentCategory == null || symbol == null) break;
                            currentCategory.Symbols.Add(symbol);
                            break;

                        case Operations.Delete:
                            if (currentCategory == null) break;
                            // The symbol's data file is deleted first; if that fails the error
                            // only goes to the console and the symbol is still removed from its
                            // category.
                            var foundSymbol = currentCategory.Symbols[path.Last().Item1];
                            try
                            {
                                if (File.Exists(foundSymbol.FilePath))
                                {
                                    File.Delete(foundSymbol.FilePath);
                                }
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e);
                            }

                            currentCategory.Symbols.Remove(foundSymbol);
                            break;
                            
                        case Operations.Edit:
                            // When an edit changes the symbol's name, the old data file is deleted
                            // with errors ignored; CopyParams then updates the existing object in
                            // place, so other references to it see the new values.
                            if (symbol != null && currentSymbol != null)
                            {
                                if (currentSymbol.Name != symbol.Name)
                                {
                                    try
                                    {
                                        if (File.Exists(currentSymbol.FilePath))
                                        {
                                            File.Delete(currentSymbol.FilePath);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                currentSymbol.CopyParams(symbol);
                            }

                            break;
                    }

                    break;
            }

            // Raised for every call with the original arguments, even when a guard above skipped
            // the change.
            DownloadedPortfoliosChanged?.Invoke(portfolioObject, operation, path, type);
        }

        /// <summary>
        /// Serializes CustomSymbolPortfolios to XML and uploads it for the current user database
        /// and user id; the service object is disposed when the call returns.
        /// </summary>
        public async Task SaveCustomPortfoliosDirectory()
        {
            using(var portfosService = new Service())
            {
                var xml = CustomSymbolPortfolios.ToXML();
                var res = portfosService.SaveXmlFileCustomList(UserDataBaseName, xml, UserId);
                // A reply that CommonUtils.IsDigitsOnly rejects is shown to the user as the error
                // text.
                if (!CommonUtils.IsDigitsOnly(res))
                {
                    RadMessageBox.Show(res, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
        }

        #endregion
    }
    #endregion
}
