/*
 * Runs the main form's startup and the UI plumbing around it. Load hides the form, applies the
 * theme and menu images, and wires the docking events. It then checks the license and shows the
 * login dialog. After that it builds the data manager and loads indicators, studies, styles, the
 * store, portfolios and schedulers, then opens either a default set of windows or a saved
 * workspace. The _loaded flag is set only when that sequence finishes, and it decides whether the
 * command-line chart opens and whether the form becomes visible. Symbol events recount per-feed
 * labels on the UI thread, and the output helpers marshal through Invoke before writing to the
 * output control.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using CommonObjects;


using CsvHelper;

using M4.Forms;
using M4.Properties;
using M4.Watch;

using Newtonsoft.Json;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

using MessageBox = Telerik.WinControls.RadMessageBox;
using Form = System.Windows.Forms.Form;
using Application = System.Windows.Forms.Application;

namespace M4
{
#pragma warning disable 1591
    public partial class frmMain : RadForm
    {
        /// <summary>
        /// Each count label is visible only while its feed flag is set; the first label follows two
        /// flags and shows when either is on. The label texts are filled in by
        /// _dataManager_SymbolsChanged.
        /// </summary>
        private void UpdateSymbolsCountVisibillity()
        {
            lblEikonFeedSymbCount.Visible = EikonStream || EikonMetastockStream;
            lblIQFeedSymbCount.Visible = IQFeedStream;
            lblBarChartSymbCount.Visible = BarChartStream;
            lblEsignalSymbCount.Visible = ESignalStream;
            lblStage5SymbolsCount.Visible = Stage5Stream;
            lblRithmicSymbolsCount.Visible = RithmicDataFeed;
            lblIBSymbolsCount.Visible = IBDataFeed;
            lblGainCapitalSymbolsCount.Visible = GainCapitalStream;
            lblFXCMSymbCount.Visible = FXCMStream;
            lblFXCMSymbCount1.Visible = FriedbergStream;
            lblHalifaxIBSymbolCount.Visible = HalifaxIBDataFeed;
            lblHalifaxGainSymbolCount.Visible = HalifaxGainCapitalStream;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            SplashScreenHelper.BootTimeInformer.SetStatus("Initializing...");
            // The form stays hidden through every startup step, so a failed or cancelled start
            // never flashes a half-built window.
            Visible = false;
            ThemeResolutionService.AllowAnimations = false; 
            ThemeResolutionService.ApplicationThemeName = "VisualStudio2012Dark";            
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            SetImageIndexes();
            bool keepRunning = false;

            try
            {
                // The docking handlers are attached before topMenuHideWindow is auto-hidden, so
                // its tab gets the same restyling as every other auto-hidden tab.
                DockingManager.DockStateChanged += OnDockStateChangedAutoHide;

                DockingManager.ActiveWindowChanging += RadDock_ActiveWindowChanging;
                // Cancelling the display for the top menu window keeps its auto-hide popup from
                // sliding out, so it remains only a tab.
                DockingManager.AutoHideWindowDisplaying += (o, args) =>
                {
                    if (args.NewWindow.Name == "topMenuHideWindow")
                        args.Cancel = true;
                };

                topMenuHideWindow.AllowedDockState = AllowedDockState.AutoHidden;
                topMenuHideWindow.AutoHide();

                // Menu click handlers here and below are called directly with null sender and
                // args, so they must not depend on their arguments.
                mnuOutputWindow_Click(null, null);

                 SplashScreenHelper.BootTimeInformer.SetStatus("Checking License...");
                // Environment.Exit ends the process without running the enclosing finally block,
                // so nothing after this is shown when the license fails.
                if (!CheckLicense())
                    Environment.Exit(0);
                // All chart-related menus are disabled until a chart exists, and then two file
                // items are switched back on individually.
                EnableControls(false);

                mnuFileLoadChartSnapshot.Enabled = true;
                mnuFileImportExcel.Enabled = true;
                // The setting is stored as text; only the exact value "1" turns tweeting on, and
                // an empty or any other value leaves it off.
                tweetTrades = Settings.Default.TweetTrades == "1";
                SplashScreenHelper.BootTimeInformer.SetStatus("Login...");
                // The data manager must exist before the login dialog, which receives it.
                // Subscribe and unsubscribe share one handler because that handler recounts from
                // scratch.
                DataManager = new DataManager(this);
                DataManager.SymbolSubscribed += _dataManager_SymbolsChanged;
                DataManager.SymbolUnsubscribed += _dataManager_SymbolsChanged;

                var frmFirst = new frmDataManagerLogin(DataManager, false);
                // Cancelling login ends the process and returns early; _loaded stays false, so the
                // finally block neither opens a chart nor shows the form.
                if (frmFirst.ShowDialog() == DialogResult.Cancel)
                {
                    Program.KillProcessAndChildren(-1);
                    return;
                }

                // Feed keys are refreshed only after a successful login and before trading work
                // starts.
                DataManager.RefreshFeedKeys();

                TradingManager.DoWork();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading indicators...");
                // Default indicators load only when CustomIndicatorAcess is true, while custom
                // studies below always load.
                if (CustomIndicatorAcess)
                    LoadDefaultIndicators();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading Studies...");
                LoadCustomIndicators();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading Styles...");
                WatchStyleHelper.LoadWatchStyles();

                LoadChartLinesDefaultSelections();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading Store...");
                LoadNewsLetterStore();

                // The local database is created if it is absent, before the portfolio loading that
                // follows.
                InstrumentPanelDBSQLite.CreateIfNotExists();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading Portfolios...");
                // The login dialog's RefreshSymbols choice is passed through to portfolio loading.
                LoadDefaultPortfolios(frmFirst.RefreshSymbols);

                RsManager = RelativeStrengthManager.Instance;

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading Static Items...");
                LoadScheduler();
                LoadRsSchedulerItems();

                LoadLsTradePanel();

                SplashScreenHelper.BootTimeInformer.SetStatus("Loading workspace...");
                MnuMyBlotter_Click(null, null);
                mnuShowScheduler_Click(null, null);

                string path = frmFirst.WorkSpacePath;

                // A blank or whitespace path means no workspace was chosen, so a default layout is
                // built: one watch, a backtest run, a second watch, then the trade panel, blotter,
                // relative strength and JALVANEX windows.
                if (string.IsNullOrWhiteSpace(path))
                {
                    AddNewWatch(false);
                    BacktestRun();
                    AddNewWatch(true);
                    mnuShowLsTradePanel_Click(null, null);
                    MnuMyBlotter_Click(null, null);
                    mnuRelativeStrength_Click(null, null);
                    OpenJALVANEX(null, null);

                    // Activating each dock window in turn makes each one current once and leaves
                    // the last one in DockWindows active.
                    foreach (var window in DockingManager.DockWindows)
                        DockingManager.ActiveWindow = window;
                }
                else
                    LoadWorkspace(path);

                // This flag is reached only when every step above completes without an exception.
                _loaded = true;
            }
            catch (WebException ex)
            {
                // The full exception text is shown before exiting; as with the license failure,
                // Environment.Exit skips the finally block.
                MessageBox.Show(string.Format("There is a problem with your internet connection. {0}.{1}Please check your internet connection or try later.",
                    ex, Environment.NewLine), "Initialization Failed", MessageBoxButtons.OK, RadMessageIcon.Error);
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                // A refused chat connection is recognised only by the "actively refused" text in
                // the message. Startup stops at the throwing step, but keepRunning still lets the
                // form be shown.
                if (ex.Message.Contains("actively refused"))
                {
                    keepRunning = true;
                    MessageBox.Show("There was a problem connecting to the chat server. Re-open chat from the toolbar to try again.",
                                    "Login", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                else
                {
                    // Any other failure shows the exception and calls Application.Exit; the
                    // finally block still runs, but the form stays hidden because _loaded is
                    // false.
                    MessageBox.Show(ex.ToString(), "Initialization Failed", MessageBoxButtons.OK, RadMessageIcon.Error);
                    Application.Exit();
                }
            }
            finally
            {
                try
                {
                    // OpenCommandLineChart checks _loaded itself, so it is safe to call here after
                    // a failure.
                    OpenCommandLineChart();
                    // The saved bounds are restored only when a position was stored, and the size
                    // is clamped; for example, a saved 640x480 becomes 800x550.
                    if (!Settings.Default.LastPos.IsEmpty)
                    {
                        Location = Settings.Default.LastPos;
                        Size = Settings.Default.LastSize;
                        if (Width < 800) Width = 800;
                        if (Height < 550) Height = 550;
                    }

                    // DoEvents runs before and after resizing to the primary screen and
                    // maximizing, so pending window messages are processed around the state
                    // change.
                    if (Settings.Default.WindowState == FormWindowState.Maximized)
                    {
                        Application.DoEvents();
                        Height = Screen.PrimaryScreen.Bounds.Height;
                        Width = Screen.PrimaryScreen.Bounds.Width;
                        WindowState = FormWindowState.Maximized; // RESET TO DRING MAXIMISED
                        Application.DoEvents();
                    }
                }
                catch (Exception ex)
                {
                }
                finally
                {

                    // The form was hidden at the start of Load; it is made visible only after a
                    // complete start or a chat-server refusal that keeps the application running,
                    // so a failed or cancelled login never shows the main window.
                    if (!IsDisposed && (_loaded || keepRunning))
                        try { Visible = true; }
                        catch (Exception ex) { }
                }

                
                // The splash closes last on every path that reaches this point, including a
                // cancelled login.
                SplashScreenHelper.Hide();
            }
        }

        /// <summary>
        /// Opens the chart file given on the command line (Load's last step).
        /// </summary>
        private void OpenCommandLineChart()
        {
            // All three conditions are required: a completed startup, a non-empty argument and an
            // existing file.
            if (_loaded && !String.IsNullOrEmpty(_cmdArg) && File.Exists(_cmdArg))
            {
                SplashScreenHelper.BootTimeInformer.SetStatus("Load chart from command line...");
                // The chart is created with the "No Feed (Local Data)" init parameters, so its
                // data comes from the file rather than a live feed.
                var ctl = new ctlChart(new ChartInitParams("No Feed (Local Data)", this), _cmdArg)
                    {
                        Dock = DockStyle.Fill
                    };
                DocumentWindow wnd = new DocumentWindow();
                wnd.AutoScaleMode = AutoScaleMode.None;
                wnd.ToolCaptionButtons = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.AutoHide;
                wnd.DocumentButtons = DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList;

                wnd.Controls.Add(ctl);
                ctl.Dock = DockStyle.Fill;
                // The document is added to the docking manager before the chart loads the file.
                DockingManager.AddDocument(wnd);
                ctl.StockChartX1.LoadFile(_cmdArg);

                ctl.StockChartX1.LoadFile(_cmdArg);
                // The tab caption is the chart's symbol with commas turned into dots; for example,
                // "A,B" becomes "A.B".
                wnd.Text = ctl.StockChartX1.Symbol.Replace(",", ".");
                ctl.EnableControls(true);
            }
        }

        /// <summary>
        /// Handles both the subscribed and unsubscribed events; the quote is only passed along when
        /// the call is re-posted.
        /// </summary>
        private void _dataManager_SymbolsChanged(string feedKey, ManagerSymbol quote)
        {
            // Events that arrive while DataManager is null are ignored.
            if (DataManager == null) return;

            // Feed events can arrive on other threads. BeginInvoke re-posts the call to the UI
            // thread without waiting, and this call then returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => _dataManager_SymbolsChanged(feedKey, quote)));
                return;
            }

            // The count is read fresh from the active symbol list rather than incremented, so
            // duplicate or reordered events still end with the current total.
            var count = DataManager.GetFeedActiveSymbols(feedKey).Count;

            // Feed keys are compared exactly and are case-sensitive. A direct key and its "Data
            // Server " form update the same label, and an unmatched key changes nothing.
            if (feedKey == "IQ Feed" || feedKey == "Data Server IQ Feed")
                lblIQFeedSymbCount.Text = count.ToString();
            else if (feedKey == "BarChart" || feedKey == "Data Server BarChart")
                lblBarChartSymbCount.Text = count.ToString();
            else if (feedKey == "E-Signal" || feedKey == "Data Server E-Signal")
                lblEsignalSymbCount.Text = count.ToString();
            else if (feedKey == "Stage 5 Trading")
                lblStage5SymbolsCount.Text = count.ToString();
            else if (feedKey == "Rithmic")
                lblRithmicSymbolsCount.Text = count.ToString();
            else if (feedKey == "IB" || feedKey == "Data Server IB")
                lblIBSymbolsCount.Text = count.ToString();
            else if (feedKey == "GainCapital" || feedKey == "Data Server GainCapital")
                lblGainCapitalSymbolsCount.Text = count.ToString();
            else if (feedKey == "FXCM" || feedKey == "Data Server FXCM")
                lblFXCMSymbCount.Text = count.ToString();
            else if (feedKey == "Friedberg Direct" || feedKey == "Data Server FXCM")
                lblFXCMSymbCount1.Text = count.ToString();
            else if (feedKey == "Eikon")
                lblEikonFeedSymbCount.Text = count.ToString();
            else if (feedKey == "Halifax America IB")
                lblHalifaxIBSymbolCount.Text = count.ToString();
            else if (feedKey == "Halifax America OEC")
                lblHalifaxGainSymbolCount.Text = count.ToString();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Assigns embedded resource images to the menu items; it is called once from Load, before
        /// the guarded startup steps.
        /// </summary>
        private void SetImageIndexes()
        {
            mnuFile.Image = Resources._1_File;
            mnuFileLoadWorkspace.Image = Resources._1_Load_Workspace;
            mnuFileSaveWorkspace.Image = Resources._2_Save_Workspace;
            mnuFileImportExcel.Image = Resources._3_Import_Excel;
            mnuFileExport.Image = Resources._4_Export_To_Excel;
            mnuCreateLiveDataChart.Image = Resources._5_Create_Live_Data_Chart1;
            mnuCreateLocalDataCharts.Image = Resources._6_Create_Local_Data_Chart;
            mnuFileLoadChartSnapshot.Image = Resources._7_Load_Chart_From_Disk;
            mnuFileSaveChart.Image = Resources._8_Save_Chart;
            mnuFileSaveImage.Image = Resources._9_Save_Chart_As_Image;
            mnuFilePrint.Image = Resources._10_Print_Chart;
            mnuFileExit.Image = Resources._11_Exit;
            mnuDataManagment.Image = Resources._2_Data_Management;
            mnuDataLogin.Image = Resources._1_Login_Settings;
            mnuCustomLists.Image = Resources._2_My_Custom_Lists;
            mnuLocalData.Image = Resources._3_My_Local_Data;
            mnuIBSymbolSearch.Image = Resources.IB_logo;
            mnuTradeScriptAndAI.Image = Resources._3_Quant_Lab_And_AI;
            mnuCustomStudies.Image = Resources._1_Insert_Quant_Script_Studies;
            mnuExpertAdvisors.Image = Resources._2_Expert_Advisors;
            mnuConsensusReport.Image = Resources._3_Show_Hide_Consensus_Report;
            mnuPatternRecognition.Image = Resources._4_Pattern_Recognition_Beta;
            mnuData.Image = Resources._4_Trading_Applications;
            mnuAddNewWatch.Image = Resources._1_Quote_List;
            mnuViewForex.Image = Resources.ViewForexScreen;
            mnuBackTest.Image = Resources._4_Scripted_Alert;
            mnuIxreTia.Image = Resources._5_Loop_System;
            mnuShowLsTradePanel.Image = Resources._6_Show_Trade_Panel;
            mnuStage5TradingAnalyzer.Image = Resources._7_Stage_5_Analyzer;
            mnuRelativeStrength.Image = Resources._8_Portfolio_Trading_Systems;
            mnuJALVANEX.Image = Resources._9_JALVANEX;
            mnuShowScheduler.Image = Resources._10_Show_Scheduler;
            mnuScanner.Image = Resources._11_Market_Scanner;
            mnuTradingAccountsManagment.Image = Resources._5_Trading_Accounts;
            mnuBrokerManager.Image = Resources._1_Broker_Manager;
            mnuMyBlotter.Image = Resources._2_My_Blotter;
            mnuResearch.Image = Resources._9_Research_And_Trade_Ideas;
            mnuNewsletterStore.Image = Resources.Newsletter_Store;
            mnuPatternAnalysis.Image = Resources.S_Trader_Pattern_Analysis;
            mnuMyEWI.Image = Resources.EWI;
            mnuSVA.Image = Resources.SVA;
            mnuManagedAccs.Image = Resources._10_Managed_Accounts;
            mnuStgam.Image = Resources.stgloballogo;
            mnuGlobalMarketOutlook.Image = Resources.stgloballogo;
            mnuUtilities.Image = Resources._6_Utilities;
            mnuNewsReader.Image = Resources.RSSFeeds;
            mnuDataFeedNews.Image = Resources.PremiumNews;
            mnuChat.Image = Resources.OpenChat;
            mnuOutputWindow.Image = Resources.StatusPanel;
            mnuPlatformTools.Image = Resources._7_Platform_Tools;
            mnuOrganizer.Image = Resources._1_Organizer;
            mnuSaveBackUp.Image = Resources._2_Save_Backup;
            mnuRestoreBackUp.Image = Resources._3_Restore_Backup;
            mnuHelp.Image = Resources._8_Help;
            mnuContents.Image = Resources._1_Help_Contents;
            mnuAbout.Image = Resources._2_About_STrader;
        }

        /// <summary>
        /// Sets ChartEnabled and the chart-dependent menu items from the argument, while mnuNN
        /// stays disabled whatever is passed.
        /// </summary>
        public void EnableControls(bool enable)
        {
            ChartEnabled = enable;
            mnuFileSaveChart.Enabled   = enable;
            mnuFileSaveImage.Enabled   = enable;
            mnuFileExport.Enabled      = enable;
            mnuFilePrint.Enabled       = enable;
            mnuNN.Enabled              = false;
            mnuPatternRecognition.Enabled = enable;
            mnuConsensusReport.Enabled = enable;
        }

        private static string OpenDialog()
        {
            return OpenDialog("", "");
        }

        /// <summary>
        /// A null or empty filter falls back to chart files. Only an empty-string directory falls
        /// back to the desktop, so null is passed on as given. If the dialog is cancelled, FileName
        /// is an empty string, so callers must test for it.
        /// </summary>
        public static string OpenDialog(string filter, string directory)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = (string.IsNullOrEmpty(filter)) ? @"Chart Files|*.chart" : filter,
                InitialDirectory = (directory == "") ? Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) : directory,
                Title = @"Open",
                CheckFileExists = true,
            };
            dialog.ShowDialog();
            return dialog.FileName;
        }

        /// <summary>
        /// Always opens on the desktop, and like OpenDialog it returns an empty string when
        /// cancelled.
        /// </summary>
        private static string SaveDialog(string filter)
        {
            var dialog = new SaveFileDialog
            {
                Filter = (string.IsNullOrEmpty(filter)) ? @"Chart Files|*.chart" : filter,
                Title = @"Save",
                CheckFileExists = false,
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
            };
            dialog.ShowDialog();
            return dialog.FileName;
        }

        /// <summary>
        /// By default this reports with a warning icon on the Alerts output. Off the UI thread it
        /// invokes WriteOutput directly, and any exception from Invoke is swallowed.
        /// </summary>
        public void WriteWarningOutput(string message, OutputIcon icon = OutputIcon.Warning, OutputType ot = OutputType.Alerts)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string, OutputIcon, OutputType>(WriteOutput), message, icon, ot);
                }
                catch (Exception ex)
                {
                }
                return;
            }
            WriteOutput(message, icon, ot);
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has written the message. Connection
        /// status, messages and alerts each go to their own display, and any other OutputType value
        /// throws.
        /// </summary>
        public void WriteOutput(string message, OutputIcon icon, OutputType ot)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string, OutputIcon, OutputType>(WriteOutput), message, icon, ot);
                }
                catch (Exception ex)
                {
                }
                return;
            }
            switch (ot)
            {
                case OutputType.ConnectionStatus:
                    _outputControl.DisplayConnectionStatus(message, icon);
                    break;
                case OutputType.Messages:
                    _outputControl.DisplayMessage(message, icon);
                    break;
                case OutputType.Alerts:
                    _outputControl.DisplayException(message, icon);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("ot");
            }
        }

        /// <summary>
        /// The exception's full ToString text is routed through WriteWarningOutput, which shows it
        /// as a warning on the Alerts output.
        /// </summary>
        public void WriteOutput(Exception exception)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<Exception>(WriteOutput), exception);
                }
                catch (Exception ex)
                {
                }
                return;
            }
            WriteWarningOutput(exception.ToString());
        }

        /// <summary>
        /// Blank text and text containing "Server time" are kept out of the output log but still go
        /// to the first status bar item.
        /// </summary>
        public void ShowStatus(string status)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string>(ShowStatus), status);
                }
                catch (Exception ex)
                {
                }
                return;
            }
            if (!string.IsNullOrWhiteSpace(status) && !status.Contains("Server time"))
                _outputControl.DisplayMessage(status);
            //VVV DO NOT CHANGE, This is STILL used.
            statusBar1.Items[0].Text = status;
        }

        /// <summary>
        /// The method is static and works only from the sender and arguments; the active window
        /// style is applied before the null check.
        /// </summary>
        public static void OnDockStateChangedAutoHide(object sender, DockWindowEventArgs args)
        {
            ApplyActiveWindowStyle(sender);
            if (args.DockWindow == null) return; // IMPORTANT! accessing things in a released window can crash!!!
            var window = args.DockWindow;

            // Restyling applies only to windows that are currently auto-hidden and have a tab.
            if (window.AutoHideTab != null && window.DockState == DockState.AutoHidden)
            {
                // The tab keeps its font family and is set to size 10.
                if (window.AutoHideTab.Font != null)
                    window.AutoHideTab.Font = new Font(window.AutoHideTab.Font.FontFamily, 10f);

                window.AutoHideTab.BackColor = Color.Black;
                window.AutoHideTab.ForeColor = Color.White;

                if (window.AutoHideTab.Text == "topMenuHideWindow")
                    window.AutoHideTab.Margin = new Padding(0, 1, 0, 0);

                // These tabs become icon-only: their text is cleared and they are sized to 25x25.
                // In "Chat && Media" the doubled ampersand is the escape for a literal ampersand.
                if (window.AutoHideTab.Text == StatusPanelName || 
                    window.AutoHideTab.Text == "Data Feed News" || 
                    window.AutoHideTab.Text == "News Reader" ||
                    window.AutoHideTab.Text == "Chat && Media" ||
                    window.AutoHideTab.Text == "topMenuHideWindow")
                {
                    window.AutoHideTab.Text = "";
                    window.AutoHideTab.Size = new System.Drawing.Size(25, 25);
                    window.AutoHideTab.ForeColor = Color.Black;
                }
            }
        }


        #region Docking Manager
        /// <summary>
        /// A null caption always returns a new window that is not added here. Otherwise the first
        /// dock window whose Text matches exactly is reused, or a new one is named, added and
        /// moved. Because of the as cast, a matching non-document window gives null.
        /// </summary>
        private DocumentWindow GetTabWindow(string tabText = null, int tabIndex = -1)
        {
            if (tabText == null)
            {
                return GetNewTabWindow();
            }
            else
            {               
                DockWindow tabWindow = DockingManager.DockWindows.FirstOrDefault(w => w.Text == tabText);
                if (tabWindow == null)
                {
                    tabWindow = GetNewTabWindow();
                    tabWindow.Name = tabText.Trim();
                    tabWindow.Text = tabText;
                    DockingManager.AddDocument(tabWindow);
                    MoveTabToIndex(tabWindow, tabIndex);
                }
                return tabWindow as DocumentWindow;
            }
        }

        /// <summary>
        /// The tab moves only when the index is non-negative and below both the DockWindows count
        /// and the strip's control count; for example, index 2 with three windows and three strip
        /// controls is moved.
        /// </summary>
        private void MoveTabToIndex(DockWindow tabWindow, int tabIndex)
        {
            if (tabWindow != null && tabIndex > -1 && DockingManager.DockWindows.Count > tabIndex)
            {
                var tabStrip = tabWindow.DockTabStrip;
                if (tabStrip != null && tabStrip.Controls.Count > tabIndex)
                {
                    try
                    {
                        // A failure to reorder is written to the output window instead of being
                        // thrown, so the tab simply stays where it was.
                        tabStrip.Controls.SetChildIndex(tabWindow, tabIndex);
                    }
                    catch (Exception ex)
                    {
                        WriteOutput(ex);
                    }
                }
            }
        }
        #endregion
    }
#pragma warning restore 1591
}
