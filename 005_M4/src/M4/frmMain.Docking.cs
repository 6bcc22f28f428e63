/*
 * Builds and manages the main form's docked windows. It opens the newsletter store, creates watch
 * modules (quote lists or loop trading systems) each inside its own nested RadDock, and drives the
 * right-click menu that adds, renames or deletes modules. A right-click on a module tab stores
 * that tab's panel in cntMModulesCUD.DropDown.Tag. TryGetInstanceAndType later reads that panel
 * and its UIObject tag to decide what the add, edit and delete items act on. Tab colors are kept
 * in step by the active-window and transaction handlers, which paint the active tab with
 * _activeTabColor and the rest with _defaultTabColor. The same handlers track _activeDocumentName
 * and ActiveChart so chart menus are enabled only for chart windows, while TransactionCommitting
 * limits floating and double-click redocking.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using CefSharp;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Docking;
using M4.Chart;
using M4.User_Controls;
using System.Linq.Expressions;
using System.Web;
using M4.Forms;
using Humanizer;
using M4.Properties;
using M4.Trading;
using M4.Watch;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmMain : RadForm
    {
        /// <summary>
        /// Opens the store only when CustomIndicatorAcess is set; otherwise only the not-entitled
        /// message appears and no window is created.
        /// </summary>
        private void mnuNewsletterStore_Click(object sender, EventArgs e)
        {
            if (CustomIndicatorAcess)
            {
                var ns = new RadDock()
                {
                    Dock = DockStyle.Fill,
                    Name = "newsLetterStore",
                    BackColor = WindowDefaultBackColor,
                    ForeColor = Color.Black,
                    DragDropMode = DragDropMode.Preview
                };

                // The RadDock built above is handed to the control's constructor; only the control
                // itself is placed in the document window below.
                var nsControl = new ctlNewsLetterStore(ns);
                var documentControl = new DocumentWindow("Newsletter Store")
                {
                    Image = Resources.Newsletter_Store,
                    ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide,
                    DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList
                };
                documentControl.Controls.Add(nsControl);
                nsControl.Dock = DockStyle.Fill;

                DockingManager.AddDocument(documentControl);
                // The tab is moved after AddDocument because it has to be in the dock before its
                // position can be changed.
                MoveTabToIndex(documentControl, 6);
                
                // Activation happens only once _loaded is set; before that the document is added
                // without taking focus.
                if (_loaded) DockingManager.ActiveWindow = documentControl;
            }
            else 
            {
                ExceptionsHelper.NotEntitled.Show();
            }
        }

        /// <summary>
        /// Adds one watch module to the shared tab of its kind. GetTabWindow supplies the tab,
        /// whose first control is the parent RadDock. A nested RadDock holding a right-docked Watch
        /// tool window is built, and frmModuleInfo supplies the name and feed. A ctlWatch is
        /// created, and the nested dock is wrapped in a DocumentWindow added to the parent. Any
        /// exception inside is reported as a warning instead of propagating.
        /// </summary>
        private void AddNewWatch(bool isIxreTia)
        {
            // The trailing space is part of the default name given to frmModuleInfo and of the
            // failure text, e.g. "Failed to load Quote List : ..." when nothing was chosen yet.
            string moduleName = isIxreTia ? "Loop Trading System " : "Quote List ";
            try
            {
                var tabText = isIxreTia ? "Loop Trading Systems" : "Quote Lists";
                // Tab type 0 is for quote lists and 2 is for ixretia, as passed to
                // GetTabWindow.
                var tabType = isIxreTia ? 2 : 0;

                DocumentWindow tabWindow = GetTabWindow(tabText, tabType);
                tabWindow.Image = isIxreTia ? Resources.Single_Instrument_TS : Resources.Quote_List;
                DockingManager.ActiveWindow = tabWindow;

                // If the tab has no controls or its first control is not a RadDock, the method
                // ends having only activated the tab.
                RadDock parentMdiContainer = tabWindow.Controls.Count > 0 ? tabWindow.Controls[0] as RadDock : null;
                if (parentMdiContainer != null)
                {
                    var watchDock = new RadDock()
                    {
                        Dock = DockStyle.Fill,
                        Name = "dpDataManager",
                        BackColor = WindowDefaultBackColor,
                        ForeColor = Color.Black,
                        DragDropMode = DragDropMode.Preview
                    };

                    RadDock dpDataManager = watchDock;
                    // These handlers give the nested dock the same auto-hide, tab coloring,
                    // active-chart tracking, closing, transaction and floating behaviour as the
                    // other docks.
                    dpDataManager.DockStateChanged += OnDockStateChangedAutoHide;
                    dpDataManager.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
                    // With the document container hidden, the nested dock shows only its tool
                    // windows.
                    dpDataManager.MainDocumentContainerVisible = false;
                    dpDataManager.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
                    dpDataManager.ActiveWindowChanging += RadDock_ActiveWindowChanging;
                    dpDataManager.DockWindowClosing += _DocMan_OnDockWindowClosing;
                    dpDataManager.TransactionCommitted += TransactionCommitted;
                    dpDataManager.FloatingWindowCreated += FloatingWindowCreatedNoTitle;
                    // Right-click context menus are turned off for both document and tool tabs
                    // inside this nested dock.
                    var contextMenuService = dpDataManager.GetService<ContextMenuService>();
                    contextMenuService.AllowDocumentContextMenu = false;
                    contextMenuService.AllowToolContextMenu = false;

                    // The Tag marks the module kind; CloseAndDispose makes closing this tool
                    // window also dispose it.
                    var watchWindow = new ToolWindow
                    {
                        AutoScaleMode = AutoScaleMode.None,
                        Name = "Watch",
                        Text = "Watch",
                        AutoScroll = false,
                        CloseAction = DockWindowCloseAction.CloseAndDispose,
                        Tag = isIxreTia ? UIObject.IxreTiaTab : UIObject.QuoteListsTab
                    };

                    ToolWindow toolWindow = watchWindow;
                    toolWindow.ToolCaptionButtons = ToolStripCaptionButtons.AutoHide | ToolStripCaptionButtons.SystemMenu;
                    toolWindow.DocumentButtons = DocumentStripButtons.SystemMenu;
                    // The tab strip is read after DockWindow, once the tool window has been placed
                    // in a strip, so its auto-hide position can be set to Top.
                    dpDataManager.DockWindow(toolWindow, DockPosition.Right);
                    ((ToolTabStrip)toolWindow.TabStrip).AutoHidePosition = AutoHidePosition.Top;

                    //Create module
                    var newModuleForm = new frmModuleInfo(moduleName, DataManager, parentMdiContainer.DockWindows, false);
                    // The dialog runs only when _loaded is set; otherwise the form's defaults are
                    // used as they are. On cancel, the tab is removed when the parent dock holds
                    // no modules, so no empty tab is left behind.
                    if (_loaded)
                        if (newModuleForm.ShowDialog() != DialogResult.OK)
                        {
                            if (parentMdiContainer.DockWindows.Count == 0)
                                DockingManager.RemoveWindow(tabWindow);
                            return;
                        }
                    // From here on the module is known by the name the form returned, which the
                    // dictionary key, UniqueName and document title all use.
                    moduleName = newModuleForm.ModuleName;

                    var ctl = new ctlWatch(new CreateWatchParams()
                    {
                        FeedKey = newModuleForm.SelectedFeedKey,
                        DataManager = DataManager,
                        DataManagerRadDock = dpDataManager,
                        IsIxreTia = isIxreTia,
                        WatchWindow = toolWindow,
                    });

                    // Only ixretia are registered by name; a duplicate name makes Add throw,
                    // and the catch below reports it as a load failure.
                    if (isIxreTia)
                        lock (IxreTiaWindows)
                            IxreTiaWindows.Add(moduleName, ctl);

                    // The control fills the Watch window, and UniqueName carries the module name
                    // that the rename menu later updates.
                    ctl.Dock = DockStyle.Fill;
                    ctl.UniqueName = moduleName;
                    toolWindow.Controls.Add(ctl);
                    // For quote lists the first tool window in the strip is made the active one;
                    // ixretia modules keep the strip's own choice.
                    if (!isIxreTia)
                        toolWindow.DockTabStrip.ActiveWindow = toolWindow.DockTabStrip.Controls[0] as ToolWindow;

                    //Add Document
                    var winDataManager = new DocumentWindow(moduleName);
                    // The document tab shows the logo of the selected feed as its icon.
                    winDataManager.Image = ImageManager.GetDataFeedLogo(newModuleForm.SelectedFeedKey, ImageSize.Icon);
                    winDataManager.Tag = isIxreTia ? UIObject.IxreTiaTab : UIObject.QuoteListsTab;
                    winDataManager.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                    winDataManager.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;
                    // The resulting nesting is parent RadDock, DocumentWindow, dpDataManager,
                    // Watch ToolWindow, ctlWatch.
                    winDataManager.Controls.Add(dpDataManager);
                    dpDataManager.Dock = DockStyle.Fill;

                    parentMdiContainer.AddDocument(winDataManager);
                }
                
            }
            catch (Exception err)
            {
                WriteWarningOutput("Failed to load " + moduleName + ": " + Environment.NewLine +  err, OutputIcon.Warning);
            }
        }

        /// <summary>
        /// Swaps the dock's default floating form for a CustomFloatingWindow bound to the sending
        /// RadDock, using the main form's icon.
        /// </summary>
        private void FloatingWindowCreated(object sender, FloatingWindowEventArgs e)
        {
            var w = new CustomFloatingWindow(sender as RadDock);
            e.Window = w;
            e.Window.Icon = Icon;
        }

        /// <summary>
        /// Same as FloatingWindowCreated, but it also watches the title so a blank title collapses
        /// the title bar.
        /// </summary>
        private void FloatingWindowCreatedNoTitle(object sender, FloatingWindowEventArgs e)
        {
            var w = new CustomFloatingWindow(sender as RadDock);
            e.Window = w;
            e.Window.Icon = Icon;
            e.Window.TextChanged += Window_TextChanged;
        }

        /// <summary>
        /// A blank or whitespace title caps the title bar at 1 pixel high, which hides it. A
        /// non-blank title sets the cap back to (0, 0), which places no limit on its size.
        /// </summary>
        private void Window_TextChanged(object sender, EventArgs e)
        {
            if (sender is FloatingWindow window)
            {
                if (string.IsNullOrWhiteSpace(window.Text))
                    window.FormElement.TitleBar.MaxSize = new Size(0, 1);
                else
                    window.FormElement.TitleBar.MaxSize = new Size(0, 0);
            }
        }

        /// <summary>
        /// Adds another module of the same kind as the tab last right-clicked. It does nothing if
        /// no tab with a UIObject tag was stored, and it throws for a UIObject value not listed.
        /// </summary>
        private void mnuAddModule_Click(object sender, EventArgs e)
        {
            var instance = TryGetInstanceAndType(out var window, out var objectType);
            if (!instance)
                return;

            switch (objectType)
            {
                case UIObject.QuoteListsTab:
                    AddNewWatch(false);
                    break;
                case UIObject.IxreTiaTab:
                    AddNewWatch(true);
                    break;
                case UIObject.RelativeStrenghtsTab:
                    mnuRelativeStrength_Click(null,null);
                    break;
                case UIObject.BackTestsTab:
                    BacktestRun();
                    break;
                case UIObject.WebBrowsersTab:
                    OpenURL("","");
                    break;
                case UIObject.MarketScanersTab:
                    RunScanner();
                    break;
                case UIObject.JALVANEXListsTab:
                    OpenJALVANEX(null, null);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Closes the window whose tab was right-clicked; nothing happens when none was stored or
        /// its Tag is not a UIObject.
        /// </summary>
        private void mnuDeleteModule_Click(object sender, EventArgs e)
        {
            var instance = TryGetInstanceAndType(out var window, out var objectType);
            if (!instance)
                return;

            window.Close();
        }

        /// <summary>
        /// Renames the right-clicked module. New names are checked against the titles of every
        /// window in the same dock manager, re-keyed in any registry of that module kind, and
        /// finally set as the window title.
        /// </summary>
        private void mnuEditModule_Click(object sender, EventArgs e)
        {
            var instance = TryGetInstanceAndType(out var window, out var objectType);
            if (!instance)
                return;

            var module = window.Text;
            var otherModules = new List<string>();
            // The list includes the module's own current title. Entering the unchanged name, e.g.
            // "Quote List 1" for "Quote List 1", counts as a clash and prompts again.
            for (var i = 0; i < window.DockManager.DockWindows.Count; i++)
                otherModules.Add(window.DockManager.DockWindows[i].Text);

            // The title is fixed by module kind; an unlisted UIObject throws before any prompt
            // appears.
            var dialogTitle = "Module";
            switch (objectType)
            {
                case UIObject.QuoteListsTab:
                    dialogTitle = "Edit Quote List";
                    break;
                case UIObject.IxreTiaTab:
                    dialogTitle = "Edit Loop Trading System";
                    break;
                case UIObject.RelativeStrenghtsTab:
                    dialogTitle = "Edit Portfolio Trading System";
                    break;
                case UIObject.BackTestsTab:
                    dialogTitle = "Edit Scripted Alert";
                    break;
                case UIObject.WebBrowsersTab:
                    dialogTitle = "Edit Web Browser";
                    break;
                case UIObject.MarketScanersTab:
                    dialogTitle = "Edit Market Scanner";
                    break;
                case UIObject.JALVANEXListsTab:
                    dialogTitle = "Edit JALVANEX List";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            var existMod = true;
            var newModuleName = module;
            // The prompt repeats until the name is unused. A null result means the dialog was
            // cancelled, and the method leaves without changing anything.
            while (existMod)
            {
                newModuleName = new frmInputText().GetText(module, dialogTitle, "Name");
                existMod = otherModules.Contains(newModuleName);
                if (newModuleName == null) return;// cancel
                if (existMod) RadMessageBox.Show("Such name already exist!");
            }

            // Quote lists only update the control's UniqueName. Ixretia, relative strength and
            // scanner modules also move their dictionary entry from the old key to the new one.
            // Backtests, browsers and JALVANEX lists change only the window title.
            switch (objectType)
            {
                case UIObject.QuoteListsTab:
                    // The control is searched by the control name "ctlWatch" through all
                    // descendants; if none matches, the rename still changes the title.
                    var ctl = window.Controls.Find("ctlWatch", true).FirstOrDefault() as ctlWatch;
                    if (ctl != null)
                        ctl.UniqueName = newModuleName;
                    break;
                case UIObject.IxreTiaTab:
                    // The dictionary is locked as it is in AddNewWatch, so the remove and add
                    // under the new key happen as one step for other users of the lock.
                    lock (IxreTiaWindows)
                    {
                        if (IxreTiaWindows.ContainsKey(module))
                        {
                            ctlWatch ctlLT = IxreTiaWindows[module];
                            IxreTiaWindows.Remove(module);
                            IxreTiaWindows.Add(newModuleName, ctlLT);
                            ctlLT.UniqueName = newModuleName;
                        }
                    }
                    break;
                case UIObject.RelativeStrenghtsTab:
                    lock (RelativeStrengthWindows)
                    {
                        if (RelativeStrengthWindows.ContainsKey(module))
                        {
                            ctlRelativeStrength ctlLT = RelativeStrengthWindows[module];
                            RelativeStrengthWindows.Remove(module);
                            RelativeStrengthWindows.Add(newModuleName, ctlLT);
                            ctlLT.UniqueName = newModuleName;
                        }
                    }
                    break;
                case UIObject.MarketScanersTab:
                    lock (MktScannerWindows)
                    {
                        if (MktScannerWindows.ContainsKey(module))
                        {
                            ctlScanner ctlLT = MktScannerWindows[module];
                            MktScannerWindows.Remove(module);
                            MktScannerWindows.Add(newModuleName, ctlLT);
                            ctlLT.UniqueName = newModuleName;
                        }
                    }
                    break;
            }

            // The title changes last, after any registry has been re-keyed to the new name.
            window.Text = newModuleName;
        }

        /// <summary>
        /// Reads the panel that TabStripItem_Click stored in the drop-down Tag. It succeeds only
        /// when that panel is a DockWindow whose Tag is a UIObject. On failure, window is null and
        /// every caller returns before reading objectType.
        /// </summary>
        private bool TryGetInstanceAndType(out DockWindow window, out UIObject objectType)
        {
            if (cntMModulesCUD.DropDown.Tag is DockWindow instance)
            {
                // The Tag is an object, so any tag that is not a UIObject becomes null here and
                // fails the check below.
                UIObject? uiObject = instance.Tag is UIObject ? (UIObject)instance.Tag : null;
                if (uiObject.HasValue)
                {
                    window = instance;
                    objectType = uiObject.Value;
                    return true;
                }
            }

            window = null;
            objectType = (UIObject)(-1);
            return false;
        }

        /// <summary>
        /// Shows the active item count in the output window title, e.g. a count of 3 gives
        /// StatusPanelName followed by " (3)".
        /// </summary>
        private void OutputWindow_ActiveItemsChanged(long activeItemsCount)
        {
            if (_outputWindow != null)
                _outputWindow.Text = string.Format("{0} ({1})", StatusPanelName, activeItemsCount);
        }

        /// <summary>
        /// Styles each tab as it is created. A tab made for the current active window starts in the
        /// active color, and every tab gets the font rule, padding and margin. Tabs with a panel
        /// also auto-size with a 50 by 10 minimum and open the module menu on right-click.
        /// </summary>
        private void RadDockEvents_TabStripItemCreating(
            object sender, TabStripItemCreatingEventArgs a)
        {
            if (a.Window == DockingManager.ActiveWindow)
            {
                a.TabItem.BackColor = _activeTabColor;
            }

            a.TabItem.FontChanged += TabItem_FontChanged;
            a.TabItem.Padding = new Padding(2, 2, 0, 0);
            a.TabItem.Margin = new Padding(2, 0, 2, 4);

            if (a.TabItem.TabPanel != null)
            {
                a.Window.AutoScaleMode = AutoScaleMode.None;
                a.TabItem.AutoSize = true;
                a.TabItem.MinSize = new Size(50, 10);
                a.TabItem.Click += TabStripItem_Click;
            }
        }

        /// <summary>
        /// Keeps module tabs (panel tagged with a UIObject) in regular weight and all other tabs
        /// bold, except "Instrument Panel" and "Watch", which are left as they are.
        /// </summary>
        private void TabItem_FontChanged(object sender, EventArgs e)
        {
            if (sender is TabStripItem item)
            {
                if (item.Text.Equals("Instrument Panel") || item.Text.Equals("Watch"))
                    return;

                bool shouldBeBold = item.TabPanel == null || !(item.TabPanel.Tag is UIObject);
                // The font is replaced only when the weight differs, because setting Font raises
                // FontChanged again; without this check the handler would keep firing itself.
                if(item.Font.Bold != shouldBeBold)
                    item.Font = new Font(item.Font, shouldBeBold ? FontStyle.Bold : FontStyle.Regular);
            }
        }
        
        /// <summary>
        /// Only right-clicks on module tabs act. The menu labels are set for the module kind, the
        /// clicked panel is stored for TryGetInstanceAndType, and the menu opens at the screen
        /// position of the mouse.
        /// </summary>
        private void TabStripItem_Click(object sender, EventArgs e)
        {
            if (e is MouseEventArgs me && me.Button == MouseButtons.Right)
            {
                if(sender is TabStripItem item)
                    if(item.TabPanel != null && item.TabPanel.Tag is UIObject uiObject)
                    {
                        string moduleName;
                        switch (uiObject)
                        {
                            case UIObject.QuoteListsTab:
                                moduleName = "Quote List";
                                break;
                            case UIObject.IxreTiaTab:
                                moduleName = "Loop Trading System";
                                break;
                            case UIObject.RelativeStrenghtsTab:
                                moduleName = "Portfolio Trading System";
                                break;
                            case UIObject.BackTestsTab:
                                moduleName = "Scripted Alert";
                                break;
                            case UIObject.WebBrowsersTab:
                                moduleName = "Browser";
                                break;
                            case UIObject.MarketScanersTab:
                                moduleName = "Scanner";
                                break;
                            case UIObject.JALVANEXListsTab:
                                moduleName = "JALVANEX List";
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        mnuAddModule.Text = "Add New " + moduleName;
                        mnuEditModule.Text = "Edit " + moduleName;
                        mnuDeleteModule.Text = "Delete " + moduleName;
            
                        cntMModulesCUD.DropDown.Tag = item.TabPanel;
                        cntMModulesCUD.Show(MousePosition);
                    }
            }
        }

        /// <summary>
        /// Static so any RadDock can use it. The old tab is reset before the new one is painted, so
        /// when old and new are the same window it still ends in the active color. In that case
        /// every tab in the sending dock is reset first.
        /// </summary>
        public static void RadDock_ActiveWindowChanging(object sender, DockWindowCancelEventArgs e)
        {
            // Disposed or disposing windows and windows without a tab item are skipped, since
            // their TabStripItem cannot be recolored.
            bool windowIsValid(DockWindow window) => window != null && !window.IsDisposed && !window.Disposing && window.TabStripItem != null;
            //If old window is not null, assign the default color to its TabStripItem
            if(windowIsValid(e.OldWindow))
                e.OldWindow.TabStripItem.BackColor = _defaultTabColor;

            //If old and new window are the same, reset the colors of all windows
            if (e.OldWindow == e.NewWindow)
            {
                if (sender is RadDock radDock)
                {
                    for (var i = 0; i < radDock.DockWindows.Count; i++)
                        if(radDock.DockWindows[i].TabStripItem != null)
                            radDock.DockWindows[i].TabStripItem.BackColor = _defaultTabColor;
                }
            }
            //If new window is not null, assign "active window color" to its TabStripItem
            if(windowIsValid(e.NewWindow))
                e.NewWindow.TabStripItem.BackColor = _activeTabColor;
        }

        /// <summary>
        /// Focuses the first control when an auto-hidden window slides out, and redraws it through
        /// UpdateEx when that control is a chart.
        /// </summary>
        private void DataManagerRadDock_AutoHideWindowDisplayed(object sender, DockWindowEventArgs e)
        {
            if (e.DockWindow.Controls.Count == 0) return;
            e.DockWindow.Controls[0].Select();
            
            if (e.DockWindow.Controls[0] is ctlChart ctlChart)
                ctlChart.StockChartX1.UpdateEx();
        }

        /// <summary>
        /// Resets every tab in the dock to the default color, then paints only the active window's
        /// tab; a sender that is not a RadDock is ignored.
        /// </summary>
        public static void ApplyActiveWindowStyle(object senderRadDock)
        {
            if (senderRadDock is RadDock radDock)
            {
                for (var i = 0; i < radDock.DockWindows.Count; i++)
                    if(radDock.DockWindows[i].TabStripItem != null)
                        radDock.DockWindows[i].TabStripItem.BackColor = _defaultTabColor;

                if(radDock.ActiveWindow != null && radDock.ActiveWindow.TabStripItem != null)
                    radDock.ActiveWindow.TabStripItem.BackColor = _activeTabColor;
            }
        }

        /// <summary>
        /// After any dock transaction the tab colors are redone. The floating frame is then
        /// adjusted only when the first window involved now has a floating parent.
        /// </summary>
        private void TransactionCommitted(object sender, RadDockTransactionEventArgs e)
        {
            ApplyActiveWindowStyle(sender);

            if (0 == e.Transaction.AssociatedWindows.Count || null == e.Transaction.AssociatedWindows[0].FloatingParent)
                return;

            // A Tag such as "ctlChart" lowers to "ctlchart", which contains "chart" and keeps the
            // normal frame. A null, UIObject or other string tag gets a tool-window border with no
            // control box.
            var dockWin = e.Transaction.AssociatedWindows[0];

            //If windows doesn't contain the word "chart" always open properties window without maximized/min buttons
            if (!(dockWin.Tag is string) || !dockWin.Tag.ToString().ToLower().Contains("chart"))
            {
                dockWin.FloatingParent.ControlBox = false;
                dockWin.FloatingParent.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            }
        }

        /// <summary>
        /// Refreshes chart state for a dock that may hold charts. The event argument is never read,
        /// which is why other handlers call this with null. A window tagged "ctlChart" becomes
        /// ActiveChart with menus updated; any other window clears ActiveChart. A switch to a
        /// different non-chart window also disables the main controls.
        /// </summary>
        private void _chartContainingRadDock_ActiveContentChanged(object sender, DockWindowEventArgs e)
        {
            try
            {
                if (sender is RadDock mainDock)
                {
                    DockWindow activeWindow = mainDock.ActiveWindow;
                    if(activeWindow == null)
                        return;

                    ApplyActiveWindowStyle(sender);

                    // _activeDocumentName is compared by window name here, while
                    // _DocMan_OnActiveWindowChanged writes control names to the same field.
                    if (_activeDocumentName != activeWindow.Name)
                    {
                        if (activeWindow.Tag == null || activeWindow.Tag.ToString() != "ctlChart")
                            EnableControls(false);
                    }

                    if (activeWindow.Tag != null && activeWindow.Tag.ToString() == "ctlChart" && activeWindow.Controls.Count > 0)
                    {
                        ctlChart c = activeWindow.Controls[0] as ctlChart;
                        if (c != null)
                        {
                            c.UpdateMenus();
                            c.EnableControls(true);
                        }
                        // ActiveChart is set even when the first control is not a ctlChart, in
                        // which case it becomes null.
                        ActiveChart = c;
                    }
                    else
                    {
                        ActiveChart = null;
                    }

                    ShowStatus("");
                    _activeDocumentName = activeWindow.Name;
                }
                
            }
            catch (Exception err)
            {
                // Errors are written to the output instead of escaping the dock event.
                WriteOutput(err);
            }
        }
        
        /// <summary>
        /// Float transactions are cancelled unless the first window's Tag is the string
        /// "_tradePanel" or "sheduler"; a window without a string Tag cannot be floated this way.
        /// Redocking by double-clicking a tool caption or a tab is cancelled, and any other redock
        /// goes ahead.
        /// </summary>
        private void TransactionCommitting(object sender, RadDockTransactionCancelEventArgs e)
        {
            if(e.Transaction is FloatTransaction floatingTransaction)
            {
                if (0 < floatingTransaction.AssociatedWindows.Count && floatingTransaction.AssociatedWindows[0].Tag is string tag)
                    switch (tag)
                    {
                        case "_tradePanel":
                        case "sheduler":
                        {
                            return;
                        }
                    }

                e.Cancel = true;
                return;
            }
            else if(e.Transaction is RedockTransaction)
            {
                RedockTransaction redockTransaction = (RedockTransaction) e.Transaction;
                if (redockTransaction.Reason == RedockTransactionReason.ToolTabStripCaptionDoubleClick ||
                    redockTransaction.Reason == RedockTransactionReason.TabItemDoubleClick)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Handles activation in the top-level dock. ActiveChart is cleared first, so a window
        /// without controls leaves no chart active.
        /// </summary>
        private void _DocMan_OnActiveWindowChanged(object sender, DockWindowEventArgs e)
        {
            ActiveChart = null;

            if (e.DockWindow == null || e.DockWindow.Controls.Count == 0 || e.DockWindow.Controls[0] == null)
            {
                // The new active window doesn't have any controls -- so just return.
                return;
            }

            Control winControl = e.DockWindow.Controls[0];

            // Leaving for a control with a different name disables the main controls before a
            // chart, if any, re-enables its own.
            if (_activeDocumentName != winControl.Name)
            {
                EnableControls(false);
            }

            if (e.DockWindow.Tag != null && e.DockWindow.Tag.ToString() == "ctlChart")
            {
                ActiveChart = winControl as ctlChart;
                if (ActiveChart != null)
                {
                    ActiveChart.UpdateMenus();
                    ActiveChart.EnableControls(true);
                }
            }
            

            ShowStatus("");
            _activeDocumentName = winControl.Name;

            // Module docks ("dpDataManager", "ctlCharts") and windows tagged "Tab" pass on to
            // _chartContainingRadDock_ActiveContentChanged, which acts only when given a RadDock.
            if (winControl.Name == "dpDataManager" || winControl.Name == "ctlCharts" ||
                e.DockWindow.Tag != null && e.DockWindow.Tag.ToString() == "Tab")
            {
                // A "Tab" window holds a RadDock whose active window holds another RadDock. That
                // inner dock is the one checked for its active chart.
                if (e.DockWindow.Tag != null && e.DockWindow.Tag.ToString() == "Tab")
                {
                    RadDock rd = winControl as RadDock;
                    if (rd != null && rd.ActiveWindow != null && rd.ActiveWindow.Controls.Count>0)
                    {
                        var subRd = rd.ActiveWindow.Controls[0] as RadDock;
                        if (subRd != null)
                        {
                            _chartContainingRadDock_ActiveContentChanged(subRd, null);
                        }
                    }
                }
                else
                {
                    _chartContainingRadDock_ActiveContentChanged(winControl, null);
                }
                
            }
        }
    }
}
