/*
 * Opens the analysis documents of the main form: Portfolio Trading System, Scripted Alert and
 * Market Scanner tabs, plus chart windows fed with relative strength data. Each menu flow looks up
 * a top-level tab through GetTabWindow and activates it. It continues only when that tab's first
 * control is a RadDock, where it builds a nested RadDock with its own tool windows and hosts the
 * module control there. It then wraps everything in a DocumentWindow added to that RadDock. The
 * relative strength and scanner flows record each control in a dictionary keyed by window name,
 * which is how names are kept unique. The CreateChart overloads move work onto the UI thread with
 * Invoke and then place the chart through AddChartToContainer, writing any failure to the output.
 */
namespace M4;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

public partial class frmMain : RadForm
{
	#region – Relative strength –

	/// <summary>
	/// Any exception in this flow is caught at the end and written as an alert warning naming the
	/// window being built. Nothing is rethrown.
	/// </summary>
	void mnuRelativeStrength_Click(object sender, EventArgs e)
	{
		const string ChartsTabTitle = "Portfolio Trading System ";
		const string ChartsTabText = "Portfolio Trading Systems";
		const Int32 ChartsTabIndex = 4;

		string name = ChartsTabTitle;
		try
		{
			var tabWindow = GetTabWindow (ChartsTabText, ChartsTabIndex);
			tabWindow.Image = Properties.Resources.Portfolio_TS;

			DockingManager.ActiveWindow = tabWindow;

			// If the tab is missing its RadDock child, the tab has still been activated but no
			// document is added.
			if (tabWindow.Controls.Count > 0 && tabWindow.Controls[0] is RadDock mainContainer)
			{
				Int32 tryN = 0;
				// The default name gets a numeric suffix until it is free. For example, if
				// "Portfolio Trading System " and "Portfolio Trading System 0" are both taken, the
				// loop tries "...0" and then stops at "Portfolio Trading System 1".
				while (RelativeStrengthWindows.ContainsKey(name))
				{
					name = ChartsTabTitle + tryN;
					tryN++;
				}

				// When _loaded is false, the generated name is used without asking. Otherwise the
				// user is asked for a name, and a name already in RelativeStrengthWindows shows a
				// message and asks again. A null result (cancel) leaves before anything is created
				// or registered.
				Boolean nameExist = _loaded; // to disabled on first show
				while(nameExist)
				{
					var customNameString = new frmInputText().GetText(name, "New Portfolio Trading System", "Name");

					if(customNameString == null)
						return;

					nameExist = RelativeStrengthWindows.ContainsKey(customNameString);

					if(nameExist)
						RadMessageBox.Show ("Such name already exist!");
					else
						name = customNameString;
				}

				#region – Docking panels & window definitions –

				// This nested dock holds the module's own panels and uses the same event handlers
				// as the other docks of the form. Its document area is hidden, so only tool
				// windows show.
				var localDock = new RadDock
				{
					Dock = DockStyle.Fill, DragDropMode = DragDropMode.Preview, BackColor = WindowDefaultBackColor
				};

				// Context menus are turned off for both document and tool windows inside this
				// dock.
				var service = localDock.GetService<ContextMenuService>();
				service.AllowDocumentContextMenu = false;
				service.AllowToolContextMenu		 = false;

				localDock.DockStateChanged += OnDockStateChangedAutoHide;
				localDock.ActiveWindowChanging += RadDock_ActiveWindowChanging;
				localDock.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
				localDock.MainDocumentContainerVisible = false;
				localDock.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
				localDock.DockWindowClosing += _DocMan_OnDockWindowClosing;


				localDock.TransactionCommitted += TransactionCommitted;
				localDock.FloatingWindowCreated += FloatingWindowCreated;
				var setupPanel = new ToolWindow
				{
					AutoScaleMode      = AutoScaleMode.None,
					Name               = "SetupPanel",
					Text               = "Setup Panel",
					BackColor          = Color.Gray,
					AutoScroll         = true,
					CloseAction        = DockWindowCloseAction.Hide,
					ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu
				};
				setupPanel.DocumentButtons = DocumentStripButtons.None;

				var dataTablePanel = new ToolWindow
				{
					AutoScaleMode      = AutoScaleMode.None,
					Name               = "DataGrid",
					Text               = "Portfolio Matrix",
					BackColor          = Color.Gray,
					AutoScroll         = false,
					CloseAction        = DockWindowCloseAction.Hide,
					ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu
				};
				dataTablePanel.DocumentButtons = DocumentStripButtons.None;
				localDock.DockWindow(dataTablePanel, DockPosition.Right);

				// setupToolWindow is a placeholder docked on the left at a fixed width of 515.
				// setupPanel is docked below it, and the placeholder is closed at the end of this
				// region.
				var setupToolWindow = new ToolWindow {Name = "DockPanel"};
				localDock.DockWindow(setupToolWindow, DockPosition.Left);
				setupToolWindow.TabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
				setupToolWindow.TabStrip.SizeInfo.AbsoluteSize = new Size(515, 0);

				setupPanel.DockTo(setupToolWindow, DockPosition.Bottom);

				// The TabStrip may be null here, so the auto-hide side is set only when a strip
				// exists.
				if(dataTablePanel.TabStrip is not null)
					dataTablePanel.TabStrip.AutoHidePosition = AutoHidePosition.Right;
				if(setupPanel.TabStrip is not null)
					setupPanel.TabStrip.AutoHidePosition= AutoHidePosition.Right;
				setupToolWindow.Close();
				#endregion

				// The control gets the nested dock and both panels. It is registered under its
				// name so later name checks see it. The name loop above guarantees the dictionary
				// Add does not meet a duplicate key.
				var control = new ctlRelativeStrength (DataManager, this, localDock, dataTablePanel, setupPanel) { Dock = DockStyle.Fill, UniqueName = name};
				RelativeStrengthWindows.Add (name, control);
				

				// The Tag marks the document as a relative strength tab. The close and window-list
				// buttons are shown on its strip.
				var activeWindow = new DocumentWindow(name)
				{
					Tag					 = UIObject.RelativeStrenghtsTab,
					ToolCaptionButtons  = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
					DocumentButtons		= DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
				};

				// The dock and the control are both added straight to the document and both fill
				// it. The dock goes in first.
				activeWindow.Controls.Add (localDock);
				activeWindow.Controls.Add (control);
				control.Dock = DockStyle.Fill;
				mainContainer.AddDocument(activeWindow);
				mainContainer.ActiveWindow = activeWindow;
			}
		}
		catch (Exception ex)
		{
			WriteWarningOutput(@$"Failed to load {name}: {Environment.NewLine}{ex}", OutputIcon.Warning, OutputType.Alerts);
		}
	}
	#endregion

	#region – Backtest & alerts –

	void mnuBackTest_Click(object sender, EventArgs e)
	{
		BacktestRun();
	}

	/// <summary>
	/// Builds a Scripted Alert document. Its name and data feed come from the frmModuleInfo dialog,
	/// and unlike the other two flows it is not recorded in a name dictionary.
	/// </summary>
	public void BacktestRun()
	{
		const string ChartsTabTitle = "Scripted Alert ";
		const string ChartsTabText = "Scripted Alerts";
		const Int32 ChartsTabIndex = 1;
		string name = ChartsTabTitle;

		try
		{
			var selectedWindow = GetTabWindow(ChartsTabText, ChartsTabIndex);
			selectedWindow.Image = Properties.Resources.backtest;

			DockingManager.ActiveWindow = selectedWindow;
			if (selectedWindow.Controls.Count > 0 && selectedWindow.Controls[0] is RadDock mainLocalRadDock)
			{
				// The dialog receives the existing dock windows of the tab.
				var moduleInfo = new Forms.frmModuleInfo(ChartsTabTitle, DataManager, mainLocalRadDock.DockWindows);

				// Workaround for double form call on load from templates
				if(_loaded && moduleInfo.ShowDialog() != DialogResult.OK)
				{
					// After a cancelled dialog, a tab that holds no dock windows is removed rather
					// than left empty. When _loaded is false, the dialog is not shown and its
					// ModuleName is used as is.
					if (mainLocalRadDock.DockWindows.Count == 0)
						DockingManager.RemoveWindow(selectedWindow);
					return;
				}

				name = moduleInfo.ModuleName;

				#region – Docking panels & window definitions –

				var localDock = new RadDock
				{
					Dock             = DockStyle.Fill, Name   = "dpBackTest", DragDropMode = DragDropMode.Preview,
					BackColor        = WindowDefaultBackColor, ForeColor = Color.Black,
					MainDocumentContainerVisible = false
				};
				localDock.DockStateChanged += OnDockStateChangedAutoHide;

				localDock.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
				localDock.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
				localDock.ActiveWindowChanging += RadDock_ActiveWindowChanging;
				localDock.DockWindowClosing += _DocMan_OnDockWindowClosing;
				// Floating windows of this dock use the no-title handler, unlike the relative
				// strength dock.
				localDock.FloatingWindowCreated += FloatingWindowCreatedNoTitle;

				localDock.TransactionCommitted += TransactionCommitted;

				var localRadServiceManager = localDock.GetService<ContextMenuService>();
				localRadServiceManager.AllowDocumentContextMenu = false;
				localRadServiceManager.AllowToolContextMenu		 = false;

				var chartContainerToolWindow = new ToolWindow
				{
					AutoScaleMode      = AutoScaleMode.None,
					Name               = "Scripted Alert",
					Text               = "Scripted Alert",
					CloseAction        = DockWindowCloseAction.Hide
				};
				chartContainerToolWindow.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
				chartContainerToolWindow.DocumentButtons = DocumentStripButtons.SystemMenu;

				// A single tool window, docked right with auto-hide allowed, hosts the backtest
				// control.
				localDock.DockWindow(chartContainerToolWindow, DockPosition.Right);
				chartContainerToolWindow.TabStrip.AutoHidePosition = AutoHidePosition.Right;
				#endregion

				// The feed key chosen in the dialog goes both to the control and to the document
				// icon below. The fifth argument is passed as null.
				var control = new ctlBacktest (moduleInfo.SelectedFeedKey, this, DataManager, localDock, null, chartContainerToolWindow)
							  {
									Dock = DockStyle.Fill
							  };
				chartContainerToolWindow.Controls.Add (control);

				var newChartWindow = new DocumentWindow (name)
									 {
											Image				= ImageManager.GetDataFeedLogo(moduleInfo.SelectedFeedKey, ImageSize.Icon),
											Tag					 = UIObject.BackTestsTab,
											ToolCaptionButtons  = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
											DocumentButtons		= DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
									 };
				newChartWindow.Controls.Add (localDock);
				// Fill is set again after the dock is added to the document.
				localDock.Dock=DockStyle.Fill;
				mainLocalRadDock.AddDocument(newChartWindow);
				mainLocalRadDock.ActiveWindow = newChartWindow;
			}
		}
		catch (Exception ex)
		{
			WriteWarningOutput(@$"Failed to load {name}: {Environment.NewLine}{ex}", OutputIcon.Warning, OutputType.Alerts);
		}
	}
	#endregion

	#region – Scanners –
	void mnuScanner_Click(object sender, EventArgs e)
	{
		RunScanner();
	}

	/// <summary>
	/// Builds a Market Scanner document with a table panel, a chart container panel and a setup
	/// panel in its own dock.
	/// </summary>
	public void RunScanner()
	{
		const string ChartsTabTitle = "Scanner ";
		const string ChartsTabText = "Market Scanners";
		const Int32 ChartsTabIndex = -1;
		string name = ChartsTabTitle;

		try
		{
			var selectedWindow = GetTabWindow(ChartsTabText, ChartsTabIndex);
			selectedWindow.Image = Properties.Resources.MarketScanner;

			DockingManager.ActiveWindow = selectedWindow;

			if (selectedWindow.Controls.Count > 0 && selectedWindow.Controls[0] is RadDock mainContainer)
			{
				// The first candidate is "Scanner ", but the suffixed names use a different
				// prefix. If "Scanner " is taken, the loop tries "Market Scanner 0", then "Market
				// Scanner 1", and so on.
				Int32 tryN = 0;
				while (MktScannerWindows.ContainsKey(name))
				{
					name = "Market Scanner " + tryN;
					tryN++;
				}

				// This works like the relative strength prompt, checking against
				// MktScannerWindows. Cancel returns before anything is created.
				Boolean nameExist = _loaded; // to disabled on first show
				while(nameExist)
				{
					var customNameString = new frmInputText().GetText(name, "New Market Scanner", "Name");

					if(customNameString == null)
						return;

					nameExist = MktScannerWindows.ContainsKey(customNameString);

					if(nameExist)
						RadMessageBox.Show ("Such name already exist!");
					else
						name = customNameString;
				}

				#region – Docking panels & window definitions –

				var localDock = new RadDock
								{
									Dock             = DockStyle.Fill, Name   = "dpMarketScanner", DragDropMode = DragDropMode.Preview,
									BackColor        = WindowDefaultBackColor, ForeColor = Color.Black,
									MainDocumentContainerVisible = false
								};
				localDock.DockStateChanged += OnDockStateChangedAutoHide;

				localDock.AutoHideWindowDisplayed += DataManagerRadDock_AutoHideWindowDisplayed;
				localDock.ActiveWindowChanged += _chartContainingRadDock_ActiveContentChanged;
				localDock.DockWindowClosing += _DocMan_OnDockWindowClosing;

				localDock.TransactionCommitted += TransactionCommitted;

				var localRadServiceManager = localDock.GetService<ContextMenuService>();
				localRadServiceManager.AllowDocumentContextMenu = false;
				localRadServiceManager.AllowToolContextMenu		 = false;
				// The scanner table and the chart container are both docked on the right. The
				// setup panel is docked on the left at a fixed width of 510.
				var mainToolWindow = new ToolWindow
									 {
										 AutoScaleMode      = AutoScaleMode.None,
										 Name               = "Scanner Table",
										 Text               = "Scanner Table",
										 CloseAction        = DockWindowCloseAction.Hide
									 };
				mainToolWindow.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu | ToolStripCaptionButtons.AutoHide;
				mainToolWindow.DocumentButtons = DocumentStripButtons.SystemMenu;
				localDock.DockWindow(mainToolWindow, DockPosition.Right);
				mainToolWindow.TabStrip.AutoHidePosition = AutoHidePosition.Right;

				var chartContainerToolWindow = new ToolWindow
								   {
									   AutoScaleMode      = AutoScaleMode.None,
									   Tag				  = nameof(ctlChart),
									   Text               = @"Chart Container",
									   AutoScroll         = true,
									   BackColor          = Color.Gray,
									   CloseAction        = DockWindowCloseAction.Hide,
									   Name               = "Main"
								   };
				chartContainerToolWindow.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu;
				chartContainerToolWindow.DocumentButtons = DocumentStripButtons.ActiveWindowList;
				localDock.DockWindow(chartContainerToolWindow, DockPosition.Right);
				chartContainerToolWindow.TabStrip.AutoHidePosition = AutoHidePosition.Right;

				var setupPanel = new ToolWindow
								 {
									 AutoScaleMode      = AutoScaleMode.None,
									 Name               = "SetupPanel",
									 Text               = "Setup Panel",
									 BackColor          = Color.Gray,
									 CloseAction        = DockWindowCloseAction.Hide
								 };
				setupPanel.ToolCaptionButtons = ToolStripCaptionButtons.SystemMenu;
				setupPanel.DocumentButtons = DocumentStripButtons.None;
				localDock.DockWindow(setupPanel, DockPosition.Left);
				setupPanel.TabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
				setupPanel.TabStrip.SizeInfo.AbsoluteSize = new Size(510, 0);				
				#endregion

				// The scanner control gets the chart container and setup panel to fill on its own,
				// while it is placed in the table panel.
				var control = new ctlScanner (this, DataManager, chartContainerToolWindow, setupPanel)
											  {
												  Dock = DockStyle.Fill, UniqueName = name
											  };

				MktScannerWindows.Add(name, control);
				mainToolWindow.Controls.Add (control);

				var newChartWindow = new DocumentWindow (name)
									 {
										 Tag					 = UIObject.MarketScanersTab,
										 ToolCaptionButtons  = ToolStripCaptionButtons.Close | ToolStripCaptionButtons.SystemMenu,
										 DocumentButtons	= DocumentStripButtons.Close | DocumentStripButtons.ActiveWindowList,
									 };
				newChartWindow.Controls.Add (localDock);
				localDock.Dock=DockStyle.Fill;
				mainContainer.AddDocument(newChartWindow);
				// Once the document is in the container, the table panel's width is set to the
				// control's minimum width and its height is kept.
				mainToolWindow.ClientSize = new Size(control.MinimumSize.Width, mainToolWindow.ClientSize.Height);
				mainContainer.ActiveWindow = newChartWindow;
			}
		}
		catch (Exception ex)
		{
			WriteWarningOutput(@$"Failed to load {name}: {Environment.NewLine}{ex}", OutputIcon.Warning, OutputType.Alerts);
		}
	}
	#endregion

	#region – TradingSymbolManagement & Charts –
	/// <summary>
	/// Nothing happens without a DataManager. Without a selection, a chart selector is shown, and
	/// cancelling it returns. A symbol with an empty name loads nothing. Expression symbols load as
	/// composite charts, and other symbols load asynchronously as real-time charts.
	/// </summary>
	public void CreateNewChart(ChartCreateParams param, ChartSelection selection = null)
	{
		if (DataManager == null)
			return;

		if (selection == null)
		{
			var selector = new frmSelectChart(param.FeedKey, param.CustomSymbol);
			selection = selector.GetChartSelection();
			if(selection == null)
				return;
		}

		if(!String.IsNullOrEmpty(selection.Symbol.Name))
		{
			if(selection.Symbol.IsExpression)
				DataManager.LoadCompositeChart(param, selection);
			else
				DataManager.LoadRealTimeChartAsync(param, selection);
		}
	}

	/// <summary>
	/// Off the UI thread, the call is re-posted through Invoke and any exception from it is
	/// discarded. ChartControl 0 builds a ctlChart and 1 builds a ctlTradingChart. Any other value
	/// does nothing.
	/// </summary>
	public void CreateNewChart(ChartCreateParams param, RelativeStrengthChartData data, Int32 ChartControl = 0)
	{
		if (InvokeRequired)
		{
			try
			{
				Invoke(new Action <ChartCreateParams, RelativeStrengthChartData, Int32>(CreateNewChart),
						 [param, data, ChartControl]);
			}
			catch (Exception)
			{
			}
			return;
		}

		if(ChartControl == 0)
		{
			var Chart = new ctlChart()
						{
							Dock = DockStyle.Fill
						};
			Chart.Init(new ChartInitParams(param.FeedKey, this, DataManager));

			Chart.PrepareAdditionalChartElements(true);

			if (param.Container is DockWindow container)
				Chart.InitComponent(container);

			// Without an expression, real-time updates are turned off and the symbol is built from
			// SymbolCombo.
			ManagerSymbol symbol = data.Expression;
			if (symbol == null)
			{
				Chart.RealTimeUpdates = false;

				symbol = new ManagerSymbol(data.SymbolCombo);
			}
			Chart.SymbolsManager.AddSymbol(symbol);


			// The optional hook sees the chart before the relative strength data is loaded. The
			// ctlTradingChart branch has no such hook.
			param.BeforeLoadData?.Invoke(Chart);
			Chart.LoadRSData(data);

			// The title uses SymbolCombo and falls back to the expression's name.
			var title = DataManager.GetChartTitle(data.SymbolCombo ?? data.Expression.Name, data.TimeFrame);
			CreateChart(Chart, title, param);
		}
		else if(ChartControl == 1)
		{
			var Chart = new M4.M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart()
					  {
						  Dock = DockStyle.Fill
					  };
			Chart.Init(new ChartInitParams(param.FeedKey, this, DataManager));

			if (param.Container is DockWindow container)
				Chart.InitComponent(container);

			ManagerSymbol symbol = data.Expression;
			if (symbol == null)
			{
				Chart.RealTimeUpdates = false;

				symbol = new ManagerSymbol(data.SymbolCombo);
			}

			Chart.SymbolsManager.AddSymbol(symbol);

			Chart.LoadRSData(data);

			var title = DataManager.GetChartTitle(data.SymbolCombo ?? data.Expression.Name, data.TimeFrame);
			CreateChart(Chart, title, param);
		}
	}

	/// <summary>
	/// After Invoke marshalling, a null chart is ignored. On failure, the exception is logged and
	/// the form's controls are disabled. The finally block always runs OnChartComplete and then
	/// OnComponentLoaded, even after a failure.
	/// </summary>
	public void CreateChart(ctlChart chart, String header, ChartCreateParams param)
	{
		if (InvokeRequired)
		{
			try
			{
				Invoke(new Action <ctlChart, String, ChartCreateParams>(CreateChart),
						 [chart, header, param]);
			}
			catch (Exception ex)
			{
				WriteOutput(ex);
			}
			return;
		}

		if (chart == null)
			return;

		try
		{
			// The BeforeTemplate hook runs before the chart is placed in its container.
			param.BeforeTemplate?.Invoke(chart);

			AddChartToContainer(chart, header, param);
			// ChartName is copied from Title only after AddChartToContainer has run. The chart
			// then becomes the active chart and its menus and controls are refreshed.
			chart.ChartName = chart.Title;

			ActiveChart = chart;
			chart.UpdateMenus();
			chart.EnableControls(true);
		}
		catch (Exception ex)
		{
			WriteOutput(ex);

			EnableControls(false);
		}
		finally
		{
			param.OnChartComplete?.Invoke(chart);
			chart.OnComponentLoaded();
		}
	}

	/// <summary>
	/// The trading chart variant only places the chart. It runs no hooks and does not change
	/// ActiveChart, but it still calls OnComponentLoaded in every case.
	/// </summary>
	public void CreateChart(M4.M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart chart, String header, ChartCreateParams param)
	{
		if (InvokeRequired)
		{
			try
			{
				Invoke(new Action <M4.M4Components.Chart.Base.ControlsTradingChart.ctlTradingChart, String, ChartCreateParams>(CreateChart),
					 [chart, header, param]);
			}
			catch (Exception ex)
			{
				WriteOutput(ex);
			}
			return;
		}

		if (chart == null)
			return;

		try
		{
			AddChartToContainer(chart, header, param);
		}
		catch (Exception ex)
		{
			WriteOutput(ex);

			EnableControls(false);
		}
		finally
		{
			chart.OnComponentLoaded();
		}
	}

	/// <summary>
	/// The single-symbol chart variant follows the same steps as the trading chart variant:
	/// marshal, place, log on failure and always call OnComponentLoaded.
	/// </summary>
	public void CreateChart(M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1 chart, String header, ChartCreateParams param)
	{
		if (InvokeRequired)
		{
			try
			{
				Invoke(new Action <M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol.ctlLightningChartSingleSymbol1, String, ChartCreateParams>(CreateChart),
				 [chart, header, param]);
			}
			catch (Exception ex)
			{
				WriteOutput(ex);
			}
			return;
		}

		if (chart == null)
			return;

		try
		{
			AddChartToContainer(chart, header, param);
		}
		catch (Exception ex)
		{
			WriteOutput(ex);

			EnableControls(false);
		}
		finally
		{
			chart.OnComponentLoaded();
		}
	}
	#endregion
}
