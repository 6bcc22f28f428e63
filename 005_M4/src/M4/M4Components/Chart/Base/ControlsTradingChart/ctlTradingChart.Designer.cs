using System;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4.M4Components.Chart.Base.ControlsTradingChart
{
    public partial class ctlTradingChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tradingChart1 = new LightningChartLib.WinForms.Trader.TradingChart();
            this.panelZoomBar = new System.Windows.Forms.Panel();
            this.ctmLines = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuChartType = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChartInterval = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChartColorLink = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem12 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuInsertSymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertMainSymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddToMainPanel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddInNewPanel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddInNewTab = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteSymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEmpty = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem16 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuInsertChartTools = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLines = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTrendline = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTrendchannel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuVerticalLine = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuHorizontalLine = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSpeedLines = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuGanFans = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTironelevels = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuQuadrantlines = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFreehandDrawing = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibonaccis = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibretracements = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibextensions = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibArcs = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibFan = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFibTimeZones = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEliotWaveLabels = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImpulse = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSimpleCorrective = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTriangle = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDoubleCorrective = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTripleCorrective = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChannels = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRaffRegression = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuErrorChannels = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuText = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDrawText = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDrawCallOut = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteText = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFigures = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEllipse = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRectangle = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSymbolsAndObjects = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuBuySymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSellSymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExitSymbol = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteAllDrawings = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem17 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuInsertStudies = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertIndicator = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertSVAStudies = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertCustomIndicator = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowHideVolume = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAllDeleteSeries = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem13 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuArtificialIntelligence = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExpertAdvisors = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuConsensusReport = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPatternRecognition = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowHideSystems = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem11 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuOrderDialog = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTradingAndOrderRouting = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem14 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuChartSettings = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChartColors = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditScaleFormat = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewScaleType = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuResetYScale = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuZoomInOutBarDensity = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInvertScale = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewShowXGrid = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewYGrid = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewSeparators = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem5 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuView3D = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDarvasBoxes = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChartTemplate = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuApplyChartTemplate = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartAsTemplate = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem15 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuManageChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditChartName = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChangeDecimals = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPopoutChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartTotal = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartImage = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartAsSnapshot = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLoadChartFromDisk = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLoadChartSnapshotFromDisk = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuXLData = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImportExcel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExportToExcel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEmpty2 = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPrintChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowHideCursor = new Telerik.WinControls.UI.RadMenuItem();
            this.tlpChart = new System.Windows.Forms.TableLayoutPanel();
            this.contextMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.RemoveZoombarFilterCommand = new Telerik.WinControls.UI.RadMenuItem();
            this.pnlConsensus = new System.Windows.Forms.Panel();
            this.cmbConcensuEA = new Telerik.WinControls.UI.RadDropDownList();
            this.numConsensusPeriods = new Telerik.WinControls.UI.RadSpinEditor();
            this.btnConsensuGo = new Telerik.WinControls.UI.RadButton();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.cmdRefresh = new Telerik.WinControls.UI.RadButton();
            this.cmdHide = new Telerik.WinControls.UI.RadButton();
            this.guage1 = new AGaugeApp.AGauge();
            this.rtbConsensus = new System.Windows.Forms.RichTextBox();
            this.tlpChart.SuspendLayout();
            this.pnlConsensus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConcensuEA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConsensusPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConsensuGo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdHide)).BeginInit();
            this.SuspendLayout();
            // 
            // tradingChart1
            // 
            this.tradingChart1.DataProvider = LightningChartLib.WinForms.Trader.DataProvider.ExternalSource;
            this.tradingChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tradingChart1.Location = new System.Drawing.Point(0, 0);
            this.tradingChart1.Margin = new System.Windows.Forms.Padding(0);
            this.tradingChart1.Name = "tradingChart1";
            this.tradingChart1.Size = new System.Drawing.Size(808, 550);
            this.tradingChart1.TabIndex = 0;
            this.tradingChart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tradingChart1_MouseClick);
            // 
            // panelZoomBar
            // 
            this.panelZoomBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelZoomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZoomBar.Location = new System.Drawing.Point(3, 553);
            this.panelZoomBar.Name = "panelZoomBar";
            this.panelZoomBar.Size = new System.Drawing.Size(802, 144);
            this.panelZoomBar.TabIndex = 1;
            // 
            // ctmLines
            // 
            this.ctmLines.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuChartType,
            this.mnuChartInterval,
            this.mnuChartColorLink,
            this.radMenuSeparatorItem12,
            this.mnuInsertSymbol,
            this.mnuDeleteSymbol,
            this.radMenuSeparatorItem16,
            this.mnuInsertChartTools,
            this.mnuDeleteAllDrawings,
            this.radMenuSeparatorItem17,
            this.mnuInsertStudies,
            this.mnuShowHideVolume,
            this.mnuAllDeleteSeries,
            this.radMenuSeparatorItem13,
            this.mnuArtificialIntelligence,
            this.mnuShowHideSystems,
            this.mnuOrderDialog,
            this.mnuTradingAndOrderRouting,
            this.radMenuSeparatorItem14,
            this.mnuChartSettings,
            this.mnuChartTemplate,
            this.radMenuSeparatorItem15,
            this.mnuManageChart,
            this.mnuShowHideCursor});
            // 
            // mnuChartType
            // 
            this.mnuChartType.Enabled = false;
            this.mnuChartType.Image = global::M4.Properties.ResContextMenu.Chart_Type;
            this.mnuChartType.Name = "mnuChartType";
            this.mnuChartType.Text = "Chart Type";
            this.mnuChartType.UseCompatibleTextRendering = false;
            // 
            // mnuChartInterval
            // 
            this.mnuChartInterval.Image = global::M4.Properties.ResContextMenu.Chart_Interval;
            this.mnuChartInterval.Name = "mnuChartInterval";
            this.mnuChartInterval.Text = "Chart Interval";
            this.mnuChartInterval.UseCompatibleTextRendering = false;
            // 
            // mnuChartColorLink
            // 
            this.mnuChartColorLink.Image = global::M4.Properties.ResContextMenu.Chart_Color_Link;
            this.mnuChartColorLink.Name = "mnuChartColorLink";
            this.mnuChartColorLink.Text = "Chart Color Link";
            this.mnuChartColorLink.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem12
            // 
            this.radMenuSeparatorItem12.Name = "radMenuSeparatorItem12";
            this.radMenuSeparatorItem12.Text = "radMenuSeparatorItem12";
            this.radMenuSeparatorItem12.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem12.UseCompatibleTextRendering = false;
            // 
            // mnuInsertSymbol
            // 
            this.mnuInsertSymbol.Enabled = false;
            this.mnuInsertSymbol.Image = global::M4.Properties.ResContextMenu.InsertSymbol;
            this.mnuInsertSymbol.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuInsertMainSymbol,
            this.mnuAddToMainPanel,
            this.mnuAddInNewPanel,
            this.mnuAddInNewTab});
            this.mnuInsertSymbol.Name = "mnuInsertSymbol";
            this.mnuInsertSymbol.Text = "Insert Symbol";
            this.mnuInsertSymbol.UseCompatibleTextRendering = false;
            // 
            // mnuInsertMainSymbol
            // 
            this.mnuInsertMainSymbol.Image = global::M4.Properties.ResContextMenu.Insert_main_symbol;
            this.mnuInsertMainSymbol.Name = "mnuInsertMainSymbol";
            this.mnuInsertMainSymbol.Text = "Insert Main Symbol";
            this.mnuInsertMainSymbol.UseCompatibleTextRendering = false;
            // 
            // mnuAddToMainPanel
            // 
            this.mnuAddToMainPanel.Image = global::M4.Properties.ResContextMenu.Add_To_Main_Panel;
            this.mnuAddToMainPanel.Name = "mnuAddToMainPanel";
            this.mnuAddToMainPanel.Text = "Add To Main Panel";
            this.mnuAddToMainPanel.UseCompatibleTextRendering = false;
            // 
            // mnuAddInNewPanel
            // 
            this.mnuAddInNewPanel.Image = global::M4.Properties.ResContextMenu.Add_To_New_Panel;
            this.mnuAddInNewPanel.Name = "mnuAddInNewPanel";
            this.mnuAddInNewPanel.Text = "Add In New Panel";
            this.mnuAddInNewPanel.UseCompatibleTextRendering = false;
            // 
            // mnuAddInNewTab
            // 
            this.mnuAddInNewTab.Image = global::M4.Properties.ResContextMenu.Add_In_New_Tab;
            this.mnuAddInNewTab.Name = "mnuAddInNewTab";
            this.mnuAddInNewTab.Text = "Add In New Tab";
            this.mnuAddInNewTab.UseCompatibleTextRendering = false;
            // 
            // mnuDeleteSymbol
            // 
            this.mnuDeleteSymbol.Enabled = false;
            this.mnuDeleteSymbol.Image = global::M4.Properties.ResContextMenu.DeleteSymbol;
            this.mnuDeleteSymbol.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEmpty});
            this.mnuDeleteSymbol.Name = "mnuDeleteSymbol";
            this.mnuDeleteSymbol.Text = "Delete Symbol";
            this.mnuDeleteSymbol.UseCompatibleTextRendering = false;
            // 
            // mnuEmpty
            // 
            this.mnuEmpty.Name = "mnuEmpty";
            this.mnuEmpty.Text = "";
            this.mnuEmpty.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem16
            // 
            this.radMenuSeparatorItem16.Name = "radMenuSeparatorItem16";
            this.radMenuSeparatorItem16.Text = "radMenuSeparatorItem16";
            this.radMenuSeparatorItem16.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem16.UseCompatibleTextRendering = false;
            // 
            // mnuInsertChartTools
            // 
            this.mnuInsertChartTools.Enabled = false;
            this.mnuInsertChartTools.Image = global::M4.Properties.ResContextMenu.InsertChartTools;
            this.mnuInsertChartTools.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuLines,
            this.mnuFibonaccis,
            this.mnuEliotWaveLabels,
            this.mnuChannels,
            this.mnuText,
            this.mnuFigures,
            this.mnuSymbolsAndObjects});
            this.mnuInsertChartTools.Name = "mnuInsertChartTools";
            this.mnuInsertChartTools.Text = "Insert Chart Tools";
            this.mnuInsertChartTools.UseCompatibleTextRendering = false;
            // 
            // mnuLines
            // 
            this.mnuLines.Image = global::M4.Properties.ResContextMenu.Lines;
            this.mnuLines.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuTrendline,
            this.mnuTrendchannel,
            this.mnuVerticalLine,
            this.mnuHorizontalLine,
            this.mnuSpeedLines,
            this.mnuGanFans,
            this.mnuTironelevels,
            this.mnuQuadrantlines,
            this.mnuFreehandDrawing});
            this.mnuLines.Name = "mnuLines";
            this.mnuLines.Text = "Lines";
            this.mnuLines.UseCompatibleTextRendering = false;
            // 
            // mnuTrendline
            // 
            this.mnuTrendline.Image = global::M4.Properties.ResContextMenu.Trendline;
            this.mnuTrendline.Name = "mnuTrendline";
            this.mnuTrendline.Text = "Trendline";
            this.mnuTrendline.UseCompatibleTextRendering = false;
            // 
            // mnuTrendchannel
            // 
            this.mnuTrendchannel.Image = global::M4.Properties.ResContextMenu.Trendchannel;
            this.mnuTrendchannel.Name = "mnuTrendchannel";
            this.mnuTrendchannel.Text = "Trendchannel";
            this.mnuTrendchannel.UseCompatibleTextRendering = false;
            // 
            // mnuVerticalLine
            // 
            this.mnuVerticalLine.Image = global::M4.Properties.ResContextMenu.Vertical_Line;
            this.mnuVerticalLine.Name = "mnuVerticalLine";
            this.mnuVerticalLine.Text = "Vertical Line";
            this.mnuVerticalLine.UseCompatibleTextRendering = false;
            // 
            // mnuHorizontalLine
            // 
            this.mnuHorizontalLine.Image = global::M4.Properties.ResContextMenu.Horizontal_Line;
            this.mnuHorizontalLine.Name = "mnuHorizontalLine";
            this.mnuHorizontalLine.Text = "Horizontal Line";
            this.mnuHorizontalLine.UseCompatibleTextRendering = false;
            // 
            // mnuSpeedLines
            // 
            this.mnuSpeedLines.Image = global::M4.Properties.ResContextMenu.Speed_Lines;
            this.mnuSpeedLines.Name = "mnuSpeedLines";
            this.mnuSpeedLines.Text = "Speed Lines";
            this.mnuSpeedLines.UseCompatibleTextRendering = false;
            // 
            // mnuGanFans
            // 
            this.mnuGanFans.Image = global::M4.Properties.ResContextMenu.Gann_Fan_Lines;
            this.mnuGanFans.Name = "mnuGanFans";
            this.mnuGanFans.Text = "Gann Fans";
            this.mnuGanFans.UseCompatibleTextRendering = false;
            // 
            // mnuTironelevels
            // 
            this.mnuTironelevels.Image = global::M4.Properties.ResContextMenu.Tirone_Levels;
            this.mnuTironelevels.Name = "mnuTironelevels";
            this.mnuTironelevels.Text = "Tirone Levels";
            this.mnuTironelevels.UseCompatibleTextRendering = false;
            // 
            // mnuQuadrantlines
            // 
            this.mnuQuadrantlines.Image = global::M4.Properties.ResContextMenu.Quadrant_Lines;
            this.mnuQuadrantlines.Name = "mnuQuadrantlines";
            this.mnuQuadrantlines.Text = "Quadrant Lines";
            this.mnuQuadrantlines.UseCompatibleTextRendering = false;
            // 
            // mnuFreehandDrawing
            // 
            this.mnuFreehandDrawing.Image = global::M4.Properties.ResContextMenu.Freehand_Drawing;
            this.mnuFreehandDrawing.Name = "mnuFreehandDrawing";
            this.mnuFreehandDrawing.Text = "Freehand Drawing";
            this.mnuFreehandDrawing.UseCompatibleTextRendering = false;
            // 
            // mnuFibonaccis
            // 
            this.mnuFibonaccis.Image = global::M4.Properties.ResContextMenu.Fibonaccis;
            this.mnuFibonaccis.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFibretracements,
            this.mnuFibextensions,
            this.mnuFibArcs,
            this.mnuFibFan,
            this.mnuFibTimeZones});
            this.mnuFibonaccis.Name = "mnuFibonaccis";
            this.mnuFibonaccis.Text = "Fibonaccis";
            this.mnuFibonaccis.UseCompatibleTextRendering = false;
            // 
            // mnuFibretracements
            // 
            this.mnuFibretracements.Image = global::M4.Properties.ResContextMenu.Fibonacci_Retracements;
            this.mnuFibretracements.Name = "mnuFibretracements";
            this.mnuFibretracements.Text = "Fibonacci Retracements";
            this.mnuFibretracements.UseCompatibleTextRendering = false;
            // 
            // mnuFibextensions
            // 
            this.mnuFibextensions.Image = global::M4.Properties.ResContextMenu.Fibonacci_Extensions;
            this.mnuFibextensions.Name = "mnuFibextensions";
            this.mnuFibextensions.Text = "Fibonacci Extensions";
            this.mnuFibextensions.UseCompatibleTextRendering = false;
            // 
            // mnuFibArcs
            // 
            this.mnuFibArcs.Image = global::M4.Properties.ResContextMenu.Fibonacci_Arcs;
            this.mnuFibArcs.Name = "mnuFibArcs";
            this.mnuFibArcs.Text = "Fibonacci Arcs";
            this.mnuFibArcs.UseCompatibleTextRendering = false;
            // 
            // mnuFibFan
            // 
            this.mnuFibFan.Image = global::M4.Properties.ResContextMenu.Fibonacci_Fan;
            this.mnuFibFan.Name = "mnuFibFan";
            this.mnuFibFan.Text = "Fibonacci Fan";
            this.mnuFibFan.UseCompatibleTextRendering = false;
            // 
            // mnuFibTimeZones
            // 
            this.mnuFibTimeZones.Image = global::M4.Properties.ResContextMenu.Fibonacci_Time_Zones;
            this.mnuFibTimeZones.Name = "mnuFibTimeZones";
            this.mnuFibTimeZones.Text = "Fibonacci Time Zones";
            this.mnuFibTimeZones.UseCompatibleTextRendering = false;
            // 
            // mnuEliotWaveLabels
            // 
            this.mnuEliotWaveLabels.Image = global::M4.Properties.ResContextMenu.ElliottWaveLabels;
            this.mnuEliotWaveLabels.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuImpulse,
            this.mnuSimpleCorrective,
            this.mnuTriangle,
            this.mnuDoubleCorrective,
            this.mnuTripleCorrective});
            this.mnuEliotWaveLabels.Name = "mnuEliotWaveLabels";
            this.mnuEliotWaveLabels.Text = "Eliot Wave Labels";
            this.mnuEliotWaveLabels.UseCompatibleTextRendering = false;
            // 
            // mnuImpulse
            // 
            this.mnuImpulse.Image = global::M4.Properties.ResContextMenu.Impulse;
            this.mnuImpulse.Name = "mnuImpulse";
            this.mnuImpulse.Text = "Impulse";
            this.mnuImpulse.UseCompatibleTextRendering = false;
            // 
            // mnuSimpleCorrective
            // 
            this.mnuSimpleCorrective.Image = global::M4.Properties.ResContextMenu.SimpleCorrective;
            this.mnuSimpleCorrective.Name = "mnuSimpleCorrective";
            this.mnuSimpleCorrective.Text = "Simple Corrective";
            this.mnuSimpleCorrective.UseCompatibleTextRendering = false;
            // 
            // mnuTriangle
            // 
            this.mnuTriangle.Image = global::M4.Properties.ResContextMenu.Triangle;
            this.mnuTriangle.Name = "mnuTriangle";
            this.mnuTriangle.Text = "Triangle";
            this.mnuTriangle.UseCompatibleTextRendering = false;
            // 
            // mnuDoubleCorrective
            // 
            this.mnuDoubleCorrective.Image = global::M4.Properties.ResContextMenu.DoubleCorrective;
            this.mnuDoubleCorrective.Name = "mnuDoubleCorrective";
            this.mnuDoubleCorrective.Text = "Double Corrective";
            this.mnuDoubleCorrective.UseCompatibleTextRendering = false;
            // 
            // mnuTripleCorrective
            // 
            this.mnuTripleCorrective.Image = global::M4.Properties.ResContextMenu.TrippleCorrective;
            this.mnuTripleCorrective.Name = "mnuTripleCorrective";
            this.mnuTripleCorrective.Text = "Triple Corrective";
            this.mnuTripleCorrective.UseCompatibleTextRendering = false;
            // 
            // mnuChannels
            // 
            this.mnuChannels.Image = global::M4.Properties.ResContextMenu.Channels;
            this.mnuChannels.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuRaffRegression,
            this.mnuErrorChannels});
            this.mnuChannels.Name = "mnuChannels";
            this.mnuChannels.Text = "Channels";
            this.mnuChannels.UseCompatibleTextRendering = false;
            // 
            // mnuRaffRegression
            // 
            this.mnuRaffRegression.Image = global::M4.Properties.ResContextMenu.Raff_Regression;
            this.mnuRaffRegression.Name = "mnuRaffRegression";
            this.mnuRaffRegression.Text = "Raff Regression";
            this.mnuRaffRegression.UseCompatibleTextRendering = false;
            // 
            // mnuErrorChannels
            // 
            this.mnuErrorChannels.Image = global::M4.Properties.ResContextMenu.Error_Channels;
            this.mnuErrorChannels.Name = "mnuErrorChannels";
            this.mnuErrorChannels.Text = "Error Channels";
            this.mnuErrorChannels.UseCompatibleTextRendering = false;
            // 
            // mnuText
            // 
            this.mnuText.Image = global::M4.Properties.ResContextMenu.Text;
            this.mnuText.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuDrawText,
            this.mnuDrawCallOut,
            this.mnuDeleteText});
            this.mnuText.Name = "mnuText";
            this.mnuText.Text = "Text";
            this.mnuText.UseCompatibleTextRendering = false;
            // 
            // mnuDrawText
            // 
            this.mnuDrawText.Image = global::M4.Properties.ResContextMenu.Draw_Text;
            this.mnuDrawText.Name = "mnuDrawText";
            this.mnuDrawText.Text = "Draw Text";
            this.mnuDrawText.UseCompatibleTextRendering = false;
            // 
            // mnuDrawCallOut
            // 
            this.mnuDrawCallOut.Image = global::M4.Properties.ResContextMenu.Draw_Callout;
            this.mnuDrawCallOut.Name = "mnuDrawCallOut";
            this.mnuDrawCallOut.Text = "Draw Call Out";
            this.mnuDrawCallOut.UseCompatibleTextRendering = false;
            // 
            // mnuDeleteText
            // 
            this.mnuDeleteText.Image = global::M4.Properties.ResContextMenu.DeleteTextObjects;
            this.mnuDeleteText.Name = "mnuDeleteText";
            this.mnuDeleteText.Text = "Delete Text Objects";
            this.mnuDeleteText.UseCompatibleTextRendering = false;
            // 
            // mnuFigures
            // 
            this.mnuFigures.Image = global::M4.Properties.ResContextMenu.Shapes;
            this.mnuFigures.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEllipse,
            this.mnuRectangle});
            this.mnuFigures.Name = "mnuFigures";
            this.mnuFigures.Text = "Shapes";
            this.mnuFigures.UseCompatibleTextRendering = false;
            // 
            // mnuEllipse
            // 
            this.mnuEllipse.Image = global::M4.Properties.ResContextMenu.Ellipse;
            this.mnuEllipse.Name = "mnuEllipse";
            this.mnuEllipse.Text = "Ellipse";
            this.mnuEllipse.UseCompatibleTextRendering = false;
            // 
            // mnuRectangle
            // 
            this.mnuRectangle.Image = global::M4.Properties.ResContextMenu.Rectangle;
            this.mnuRectangle.Name = "mnuRectangle";
            this.mnuRectangle.Text = "Rectangle";
            this.mnuRectangle.UseCompatibleTextRendering = false;
            // 
            // mnuSymbolsAndObjects
            // 
            this.mnuSymbolsAndObjects.Image = global::M4.Properties.ResContextMenu.Symbols;
            this.mnuSymbolsAndObjects.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuBuySymbol,
            this.mnuSellSymbol,
            this.mnuExitSymbol});
            this.mnuSymbolsAndObjects.Name = "mnuSymbolsAndObjects";
            this.mnuSymbolsAndObjects.Text = "Symbols And Objects";
            this.mnuSymbolsAndObjects.UseCompatibleTextRendering = false;
            // 
            // mnuBuySymbol
            // 
            this.mnuBuySymbol.Image = global::M4.Properties.ResContextMenu.Buy_Symbol;
            this.mnuBuySymbol.Name = "mnuBuySymbol";
            this.mnuBuySymbol.Text = "Buy Symbol";
            this.mnuBuySymbol.UseCompatibleTextRendering = false;
            // 
            // mnuSellSymbol
            // 
            this.mnuSellSymbol.Image = global::M4.Properties.ResContextMenu.Sell_Symbol;
            this.mnuSellSymbol.Name = "mnuSellSymbol";
            this.mnuSellSymbol.Text = "Sell Symbol";
            this.mnuSellSymbol.UseCompatibleTextRendering = false;
            // 
            // mnuExitSymbol
            // 
            this.mnuExitSymbol.Image = global::M4.Properties.ResContextMenu.Exit_Symbol;
            this.mnuExitSymbol.Name = "mnuExitSymbol";
            this.mnuExitSymbol.Text = "Exit Symbol";
            this.mnuExitSymbol.UseCompatibleTextRendering = false;
            // 
            // mnuDeleteAllDrawings
            // 
            this.mnuDeleteAllDrawings.Enabled = false;
            this.mnuDeleteAllDrawings.Image = global::M4.Properties.ResContextMenu.Delete_Chart_Tools;
            this.mnuDeleteAllDrawings.Name = "mnuDeleteAllDrawings";
            this.mnuDeleteAllDrawings.Text = "Delete Chart Tools";
            this.mnuDeleteAllDrawings.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem17
            // 
            this.radMenuSeparatorItem17.Name = "radMenuSeparatorItem17";
            this.radMenuSeparatorItem17.Text = "radMenuSeparatorItem17";
            this.radMenuSeparatorItem17.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem17.UseCompatibleTextRendering = false;
            // 
            // mnuInsertStudies
            // 
            this.mnuInsertStudies.Image = global::M4.Properties.ResContextMenu.Insert_Studies;
            this.mnuInsertStudies.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuInsertIndicator,
            this.mnuInsertSVAStudies,
            this.mnuInsertCustomIndicator});
            this.mnuInsertStudies.Name = "mnuInsertStudies";
            this.mnuInsertStudies.Text = "Insert Studies";
            this.mnuInsertStudies.UseCompatibleTextRendering = false;
            // 
            // mnuInsertIndicator
            // 
            this.mnuInsertIndicator.Image = global::M4.Properties.ResContextMenu.Insert_Built_In_Studies;
            this.mnuInsertIndicator.Name = "mnuInsertIndicator";
            this.mnuInsertIndicator.Text = "Insert Built-In Studies";
            this.mnuInsertIndicator.UseCompatibleTextRendering = false;
            // 
            // mnuInsertSVAStudies
            // 
            this.mnuInsertSVAStudies.Enabled = false;
            this.mnuInsertSVAStudies.Image = global::M4.Properties.ResContextMenu.Insert_SVA_Studies;
            this.mnuInsertSVAStudies.Name = "mnuInsertSVAStudies";
            this.mnuInsertSVAStudies.Text = "Insert SVA Studies";
            this.mnuInsertSVAStudies.UseCompatibleTextRendering = false;
            // 
            // mnuInsertCustomIndicator
            // 
            this.mnuInsertCustomIndicator.Image = global::M4.Properties.ResContextMenu.Insert_Quant_Script_Studies;
            this.mnuInsertCustomIndicator.Name = "mnuInsertCustomIndicator";
            this.mnuInsertCustomIndicator.Text = "Insert Quant Script Studies";
            this.mnuInsertCustomIndicator.UseCompatibleTextRendering = false;
            // 
            // mnuShowHideVolume
            // 
            this.mnuShowHideVolume.Enabled = false;
            this.mnuShowHideVolume.Image = global::M4.Properties.ResContextMenu.Show_Hide_Volume;
            this.mnuShowHideVolume.Name = "mnuShowHideVolume";
            this.mnuShowHideVolume.Text = "Show / Hide Volume";
            this.mnuShowHideVolume.UseCompatibleTextRendering = false;
            // 
            // mnuAllDeleteSeries
            // 
            this.mnuAllDeleteSeries.Enabled = false;
            this.mnuAllDeleteSeries.Image = global::M4.Properties.ResContextMenu.DeleteSymbol;
            this.mnuAllDeleteSeries.Name = "mnuAllDeleteSeries";
            this.mnuAllDeleteSeries.Text = "Delete Studies";
            this.mnuAllDeleteSeries.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem13
            // 
            this.radMenuSeparatorItem13.Name = "radMenuSeparatorItem13";
            this.radMenuSeparatorItem13.Text = "radMenuSeparatorItem13";
            this.radMenuSeparatorItem13.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem13.UseCompatibleTextRendering = false;
            // 
            // mnuArtificialIntelligence
            // 
            this.mnuArtificialIntelligence.Image = global::M4.Properties.ResContextMenu.Artificial_Intelligence;
            this.mnuArtificialIntelligence.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuExpertAdvisors,
            this.mnuConsensusReport,
            this.mnuPatternRecognition});
            this.mnuArtificialIntelligence.Name = "mnuArtificialIntelligence";
            this.mnuArtificialIntelligence.Text = "Artificial Intelligence";
            this.mnuArtificialIntelligence.UseCompatibleTextRendering = false;
            // 
            // mnuExpertAdvisors
            // 
            this.mnuExpertAdvisors.Image = global::M4.Properties.ResContextMenu.Expert_Advisors;
            this.mnuExpertAdvisors.Name = "mnuExpertAdvisors";
            this.mnuExpertAdvisors.Text = "Expert Advisors";
            this.mnuExpertAdvisors.UseCompatibleTextRendering = false;
            // 
            // mnuConsensusReport
            // 
            this.mnuConsensusReport.Image = global::M4.Properties.ResContextMenu.Show_Consensus_Report;
            this.mnuConsensusReport.Name = "mnuConsensusReport";
            this.mnuConsensusReport.Text = "Show/Hide Consensus Report";
            this.mnuConsensusReport.UseCompatibleTextRendering = false;
            // 
            // mnuPatternRecognition
            // 
            this.mnuPatternRecognition.Enabled = false;
            this.mnuPatternRecognition.Image = global::M4.Properties.ResContextMenu.Pattern_Recognition;
            this.mnuPatternRecognition.Name = "mnuPatternRecognition";
            this.mnuPatternRecognition.Text = "Pattern Recognition (Beta)";
            this.mnuPatternRecognition.UseCompatibleTextRendering = false;
            // 
            // mnuShowHideSystems
            // 
            this.mnuShowHideSystems.Image = global::M4.Properties.ResContextMenu.Show_Hide_System_Steps;
            this.mnuShowHideSystems.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1,
            this.radMenuSeparatorItem11});
            this.mnuShowHideSystems.Name = "mnuShowHideSystems";
            this.mnuShowHideSystems.Text = "Show / Hide System Steps";
            this.mnuShowHideSystems.UseCompatibleTextRendering = false;
            // 
            // radMenuItem1
            // 
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.Text = "All";
            this.radMenuItem1.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem11
            // 
            this.radMenuSeparatorItem11.Name = "radMenuSeparatorItem11";
            this.radMenuSeparatorItem11.Text = "radMenuSeparatorItem11";
            this.radMenuSeparatorItem11.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem11.UseCompatibleTextRendering = false;
            // 
            // mnuOrderDialog
            // 
            this.mnuOrderDialog.Image = global::M4.Properties.ResContextMenu.Order_Dialog;
            this.mnuOrderDialog.Name = "mnuOrderDialog";
            this.mnuOrderDialog.Text = "Order Dialog";
            this.mnuOrderDialog.UseCompatibleTextRendering = false;
            // 
            // mnuTradingAndOrderRouting
            // 
            this.mnuTradingAndOrderRouting.Image = global::M4.Properties.ResContextMenu.Trading_And_Order_Routing;
            this.mnuTradingAndOrderRouting.Name = "mnuTradingAndOrderRouting";
            this.mnuTradingAndOrderRouting.Text = "Trading && Order Routing";
            this.mnuTradingAndOrderRouting.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem14
            // 
            this.radMenuSeparatorItem14.Name = "radMenuSeparatorItem14";
            this.radMenuSeparatorItem14.Text = "radMenuSeparatorItem14";
            this.radMenuSeparatorItem14.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem14.UseCompatibleTextRendering = false;
            // 
            // mnuChartSettings
            // 
            this.mnuChartSettings.Image = global::M4.Properties.ResContextMenu.Chart_Settings;
            this.mnuChartSettings.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuChartColors,
            this.mnuEditScaleFormat,
            this.mnuViewScaleType,
            this.mnuResetYScale,
            this.mnuZoomInOutBarDensity,
            this.mnuInvertScale,
            this.mnuViewShowXGrid,
            this.mnuViewYGrid,
            this.mnuViewSeparators,
            this.radMenuSeparatorItem5,
            this.mnuView3D,
            this.mnuDarvasBoxes});
            this.mnuChartSettings.Name = "mnuChartSettings";
            this.mnuChartSettings.Text = "Chart Settings";
            this.mnuChartSettings.UseCompatibleTextRendering = false;
            // 
            // mnuChartColors
            // 
            this.mnuChartColors.Image = global::M4.Properties.ResContextMenu.Chart_Colors;
            this.mnuChartColors.Name = "mnuChartColors";
            this.mnuChartColors.Text = "Chart Colors";
            this.mnuChartColors.UseCompatibleTextRendering = false;
            // 
            // mnuEditScaleFormat
            // 
            this.mnuEditScaleFormat.Image = global::M4.Properties.ResContextMenu.EditScaleFormats;
            this.mnuEditScaleFormat.Name = "mnuEditScaleFormat";
            this.mnuEditScaleFormat.Text = "Edit Scale Formats";
            this.mnuEditScaleFormat.UseCompatibleTextRendering = false;
            // 
            // mnuViewScaleType
            // 
            this.mnuViewScaleType.Image = global::M4.Properties.ResContextMenu.Use_Semi_Log_Scale;
            this.mnuViewScaleType.Name = "mnuViewScaleType";
            this.mnuViewScaleType.Text = "Use Semi-Log Scale";
            this.mnuViewScaleType.UseCompatibleTextRendering = false;
            // 
            // mnuResetYScale
            // 
            this.mnuResetYScale.Image = global::M4.Properties.ResContextMenu.Reset_Y_Scale;
            this.mnuResetYScale.Name = "mnuResetYScale";
            this.mnuResetYScale.Text = "Reset Y Scale";
            this.mnuResetYScale.UseCompatibleTextRendering = false;
            // 
            // mnuZoomInOutBarDensity
            // 
            this.mnuZoomInOutBarDensity.Image = global::M4.Properties.ResContextMenu.Zoom_In_Out_Bar_Density;
            this.mnuZoomInOutBarDensity.Name = "mnuZoomInOutBarDensity";
            this.mnuZoomInOutBarDensity.Text = "Zoom In/Out Bar Density";
            this.mnuZoomInOutBarDensity.UseCompatibleTextRendering = false;
            // 
            // mnuInvertScale
            // 
            this.mnuInvertScale.Image = global::M4.Properties.ResContextMenu.Invert_Scale;
            this.mnuInvertScale.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuSeparatorItem11});
            this.mnuInvertScale.Name = "mnuInvertScale";
            this.mnuInvertScale.Text = "Invert Scale";
            this.mnuInvertScale.UseCompatibleTextRendering = false;
            // 
            // mnuViewShowXGrid
            // 
            this.mnuViewShowXGrid.Image = global::M4.Properties.ResContextMenu.Show_X_Grid;
            this.mnuViewShowXGrid.Name = "mnuViewShowXGrid";
            this.mnuViewShowXGrid.Text = "Show X Grid";
            this.mnuViewShowXGrid.UseCompatibleTextRendering = false;
            // 
            // mnuViewYGrid
            // 
            this.mnuViewYGrid.Image = global::M4.Properties.ResContextMenu.Show_Y_Grid;
            this.mnuViewYGrid.Name = "mnuViewYGrid";
            this.mnuViewYGrid.Text = "Show Y Grid";
            this.mnuViewYGrid.UseCompatibleTextRendering = false;
            // 
            // mnuViewSeparators
            // 
            this.mnuViewSeparators.Image = global::M4.Properties.ResContextMenu.Show_Panel_Separators;
            this.mnuViewSeparators.Name = "mnuViewSeparators";
            this.mnuViewSeparators.Text = "Show Panel Separators";
            this.mnuViewSeparators.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem5
            // 
            this.radMenuSeparatorItem5.Name = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.Text = "radMenuSeparatorItem5";
            this.radMenuSeparatorItem5.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem5.UseCompatibleTextRendering = false;
            // 
            // mnuView3D
            // 
            this.mnuView3D.Image = global::M4.Properties.ResContextMenu.Three_D_Style;
            this.mnuView3D.Name = "mnuView3D";
            this.mnuView3D.Text = "Three D Style";
            this.mnuView3D.UseCompatibleTextRendering = false;
            // 
            // mnuDarvasBoxes
            // 
            this.mnuDarvasBoxes.Image = global::M4.Properties.ResContextMenu.Darvas_Boxes;
            this.mnuDarvasBoxes.Name = "mnuDarvasBoxes";
            this.mnuDarvasBoxes.Text = "Darvas Boxes";
            this.mnuDarvasBoxes.UseCompatibleTextRendering = false;
            // 
            // mnuChartTemplate
            // 
            this.mnuChartTemplate.Image = global::M4.Properties.ResContextMenu.Chart_Template;
            this.mnuChartTemplate.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuApplyChartTemplate,
            this.mnuSaveChartAsTemplate});
            this.mnuChartTemplate.Name = "mnuChartTemplate";
            this.mnuChartTemplate.Text = "Chart Template";
            this.mnuChartTemplate.UseCompatibleTextRendering = false;
            // 
            // mnuApplyChartTemplate
            // 
            this.mnuApplyChartTemplate.Image = global::M4.Properties.ResContextMenu.Apply_Chart_Template;
            this.mnuApplyChartTemplate.Name = "mnuApplyChartTemplate";
            this.mnuApplyChartTemplate.PopupDirection = Telerik.WinControls.UI.RadDirection.Left;
            this.mnuApplyChartTemplate.Text = "Apply Chart Template";
            this.mnuApplyChartTemplate.UseCompatibleTextRendering = false;
            // 
            // mnuSaveChartAsTemplate
            // 
            this.mnuSaveChartAsTemplate.Image = global::M4.Properties.ResContextMenu.Save_Chart_As_Template;
            this.mnuSaveChartAsTemplate.Name = "mnuSaveChartAsTemplate";
            this.mnuSaveChartAsTemplate.Text = "Save Chart As Template";
            this.mnuSaveChartAsTemplate.UseCompatibleTextRendering = false;
            // 
            // radMenuSeparatorItem15
            // 
            this.radMenuSeparatorItem15.Name = "radMenuSeparatorItem15";
            this.radMenuSeparatorItem15.Text = "radMenuSeparatorItem15";
            this.radMenuSeparatorItem15.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radMenuSeparatorItem15.UseCompatibleTextRendering = false;
            // 
            // mnuManageChart
            // 
            this.mnuManageChart.Image = global::M4.Properties.ResContextMenu.Manage_Chart;
            this.mnuManageChart.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEditChartName,
            this.mnuChangeDecimals,
            this.mnuPopoutChart,
            this.mnuSaveChart,
            this.mnuLoadChartFromDisk,
            this.mnuLoadChartSnapshotFromDisk,
            this.mnuXLData,
            this.mnuPrintChart});
            this.mnuManageChart.Name = "mnuManageChart";
            this.mnuManageChart.Text = "Manage Chart";
            this.mnuManageChart.UseCompatibleTextRendering = false;
            // 
            // mnuEditChartName
            // 
            this.mnuEditChartName.Image = global::M4.Properties.ResContextMenu.Edit_Chart_Name;
            this.mnuEditChartName.Name = "mnuEditChartName";
            this.mnuEditChartName.Text = "Edit Chart Name";
            this.mnuEditChartName.UseCompatibleTextRendering = false;
            // 
            // mnuChangeDecimals
            // 
            this.mnuChangeDecimals.Image = global::M4.Properties.ResContextMenu.Decimal_Count;
            this.mnuChangeDecimals.Name = "mnuChangeDecimals";
            this.mnuChangeDecimals.Text = "Change Decimals Places Count";
            this.mnuChangeDecimals.UseCompatibleTextRendering = false;
            // 
            // mnuPopoutChart
            // 
            this.mnuPopoutChart.Image = global::M4.Properties.ResContextMenu.PopUp_Chart;
            this.mnuPopoutChart.Name = "mnuPopoutChart";
            this.mnuPopoutChart.Text = "Popout Chart";
            this.mnuPopoutChart.UseCompatibleTextRendering = false;
            // 
            // mnuSaveChart
            // 
            this.mnuSaveChart.Image = global::M4.Properties.ResContextMenu.Save_Chart;
            this.mnuSaveChart.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuSaveChartTotal,
            this.mnuSaveChartImage,
            this.mnuSaveChartAsSnapshot});
            this.mnuSaveChart.Name = "mnuSaveChart";
            this.mnuSaveChart.Text = "Save Chart";
            this.mnuSaveChart.UseCompatibleTextRendering = false;
            // 
            // mnuSaveChartTotal
            // 
            this.mnuSaveChartTotal.Image = global::M4.Properties.ResContextMenu.Save_Chart;
            this.mnuSaveChartTotal.Name = "mnuSaveChartTotal";
            this.mnuSaveChartTotal.Text = "Save Chart";
            this.mnuSaveChartTotal.UseCompatibleTextRendering = false;
            // 
            // mnuSaveChartImage
            // 
            this.mnuSaveChartImage.Image = global::M4.Properties.ResContextMenu.Save_Chart_As_Image;
            this.mnuSaveChartImage.Name = "mnuSaveChartImage";
            this.mnuSaveChartImage.Text = "Save Chart as Image";
            this.mnuSaveChartImage.UseCompatibleTextRendering = false;
            // 
            // mnuSaveChartAsSnapshot
            // 
            this.mnuSaveChartAsSnapshot.Image = global::M4.Properties.ResContextMenu.Save_Chart_As_Snapshot;
            this.mnuSaveChartAsSnapshot.Name = "mnuSaveChartAsSnapshot";
            this.mnuSaveChartAsSnapshot.Text = "Save Chart as Snapshot";
            this.mnuSaveChartAsSnapshot.UseCompatibleTextRendering = false;
            // 
            // mnuLoadChartFromDisk
            // 
            this.mnuLoadChartFromDisk.Image = global::M4.Properties.ResContextMenu.Load_Saved_Chart;
            this.mnuLoadChartFromDisk.Name = "mnuLoadChartFromDisk";
            this.mnuLoadChartFromDisk.Text = "Load Saved Chart";
            this.mnuLoadChartFromDisk.UseCompatibleTextRendering = false;
            // 
            // mnuLoadChartSnapshotFromDisk
            // 
            this.mnuLoadChartSnapshotFromDisk.Image = global::M4.Properties.ResContextMenu.Load_Chart_Snapshot;
            this.mnuLoadChartSnapshotFromDisk.Name = "mnuLoadChartSnapshotFromDisk";
            this.mnuLoadChartSnapshotFromDisk.Text = "Load Chart Snapshot";
            this.mnuLoadChartSnapshotFromDisk.UseCompatibleTextRendering = false;
            // 
            // mnuXLData
            // 
            this.mnuXLData.Image = global::M4.Properties.ResContextMenu.XL_Data;
            this.mnuXLData.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuImportExcel,
            this.mnuExportToExcel});
            this.mnuXLData.MaxSize = new System.Drawing.Size(0, 0);
            this.mnuXLData.Name = "mnuXLData";
            this.mnuXLData.Text = "XL Data";
            this.mnuXLData.UseCompatibleTextRendering = false;
            // 
            // mnuImportExcel
            // 
            this.mnuImportExcel.Image = global::M4.Properties.ResContextMenu.Import_Excel;
            this.mnuImportExcel.Name = "mnuImportExcel";
            this.mnuImportExcel.Text = "Import Excel Selection";
            this.mnuImportExcel.UseCompatibleTextRendering = false;
            // 
            // mnuExportToExcel
            // 
            this.mnuExportToExcel.Image = global::M4.Properties.ResContextMenu.Export_To_Excel;
            this.mnuExportToExcel.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuEmpty2});
            this.mnuExportToExcel.Name = "mnuExportToExcel";
            this.mnuExportToExcel.Text = "Export To Excel";
            this.mnuExportToExcel.UseCompatibleTextRendering = false;
            // 
            // mnuEmpty2
            // 
            this.mnuEmpty2.Name = "mnuEmpty2";
            this.mnuEmpty2.Text = "";
            this.mnuEmpty2.UseCompatibleTextRendering = false;
            // 
            // mnuPrintChart
            // 
            this.mnuPrintChart.Image = global::M4.Properties.ResContextMenu.Print_Chart;
            this.mnuPrintChart.Name = "mnuPrintChart";
            this.mnuPrintChart.Text = "Print Chart";
            this.mnuPrintChart.UseCompatibleTextRendering = false;
            // 
            // mnuShowHideCursor
            // 
            this.mnuShowHideCursor.Image = global::M4.Properties.ResContextMenu.Show_Hide_Cursor;
            this.mnuShowHideCursor.Name = "mnuShowHideCursor";
            this.mnuShowHideCursor.Text = "Show/Hide Cursor";
            this.mnuShowHideCursor.UseCompatibleTextRendering = false;
            // 
            // tlpChart
            // 
            this.tlpChart.ColumnCount = 3;
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChart.Controls.Add(this.pnlConsensus, 1, 0);
            this.tlpChart.Controls.Add(this.tradingChart1, 0, 0);
            this.tlpChart.Controls.Add(this.panelZoomBar, 0, 1);
            this.tlpChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChart.Location = new System.Drawing.Point(0, 0);
            this.tlpChart.Name = "tlpChart";
            this.tlpChart.RowCount = 2;
            this.tlpChart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpChart.Size = new System.Drawing.Size(1200, 700);
            this.tlpChart.TabIndex = 2;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.RemoveZoombarFilterCommand});
            // 
            // RemoveZoombarFilterCommand
            // 
            this.RemoveZoombarFilterCommand.Name = "RemoveZoombarFilterCommand";
            this.RemoveZoombarFilterCommand.Text = "Remove Zoombar Filter";
            this.RemoveZoombarFilterCommand.UseCompatibleTextRendering = false;
            // 
            // pnlConsensus
            // 
            this.pnlConsensus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlConsensus.Controls.Add(this.cmbConcensuEA);
            this.pnlConsensus.Controls.Add(this.numConsensusPeriods);
            this.pnlConsensus.Controls.Add(this.btnConsensuGo);
            this.pnlConsensus.Controls.Add(this.label3);
            this.pnlConsensus.Controls.Add(this.cmdRefresh);
            this.pnlConsensus.Controls.Add(this.cmdHide);
            this.pnlConsensus.Controls.Add(this.guage1);
            this.pnlConsensus.Controls.Add(this.rtbConsensus);
            this.pnlConsensus.Location = new System.Drawing.Point(811, 3);
            this.pnlConsensus.Name = "pnlConsensus";
            this.tlpChart.SetRowSpan(this.pnlConsensus, 2);
            this.pnlConsensus.Size = new System.Drawing.Size(386, 694);
            this.pnlConsensus.TabIndex = 73;
            this.pnlConsensus.Visible = false;
            // 
            // cmbConcensuEA
            // 
            this.cmbConcensuEA.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbConcensuEA.Location = new System.Drawing.Point(3, 299);
            this.cmbConcensuEA.Name = "cmbConcensuEA";
            this.cmbConcensuEA.Size = new System.Drawing.Size(177, 20);
            this.cmbConcensuEA.TabIndex = 26;
            this.cmbConcensuEA.ThemeName = "Office2010Black";
            // 
            // numConsensusPeriods
            // 
            this.numConsensusPeriods.Location = new System.Drawing.Point(186, 299);
            this.numConsensusPeriods.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numConsensusPeriods.Name = "numConsensusPeriods";
            this.numConsensusPeriods.NullableValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numConsensusPeriods.Size = new System.Drawing.Size(142, 20);
            this.numConsensusPeriods.TabIndex = 25;
            this.numConsensusPeriods.TabStop = false;
            this.numConsensusPeriods.ThemeName = "Office2010Black";
            this.numConsensusPeriods.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // btnConsensuGo
            // 
            this.btnConsensuGo.Location = new System.Drawing.Point(334, 298);
            this.btnConsensuGo.Name = "btnConsensuGo";
            this.btnConsensuGo.Size = new System.Drawing.Size(39, 21);
            this.btnConsensuGo.TabIndex = 24;
            this.btnConsensuGo.Text = "Go";
            this.btnConsensuGo.ThemeName = "Office2010Black";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(121, 205);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 18);
            this.label3.TabIndex = 23;
            this.label3.Text = "Expert Advisor Consensus";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(188, 270);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(66, 21);
            this.cmdRefresh.TabIndex = 2;
            this.cmdRefresh.Text = "Refresh";
            this.cmdRefresh.ThemeName = "Office2010Black";
            // 
            // cmdHide
            // 
            this.cmdHide.Location = new System.Drawing.Point(114, 270);
            this.cmdHide.Name = "cmdHide";
            this.cmdHide.Size = new System.Drawing.Size(66, 21);
            this.cmdHide.TabIndex = 0;
            this.cmdHide.Text = "Hide";
            this.cmdHide.ThemeName = "Office2010Black";
            // 
            // guage1
            // 
            this.guage1.BaseArcColor = System.Drawing.Color.Gray;
            this.guage1.BaseArcRadius = 130;
            this.guage1.BaseArcStart = 135;
            this.guage1.BaseArcSweep = 270;
            this.guage1.BaseArcWidth = 2;
            this.guage1.Cap_Idx = ((byte)(0));
            this.guage1.CapColors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black,
        System.Drawing.Color.Black};
            this.guage1.CapPosition = new System.Drawing.Point(115, 90);
            this.guage1.CapsPosition = new System.Drawing.Point[] {
        new System.Drawing.Point(115, 90),
        new System.Drawing.Point(100, 200),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10),
        new System.Drawing.Point(10, 10)};
            this.guage1.CapsText = new string[] {
        "",
        "",
        "",
        "",
        ""};
            this.guage1.CapText = "";
            this.guage1.Center = new System.Drawing.Point(170, 170);
            this.guage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guage1.Location = new System.Drawing.Point(15, -3);
            this.guage1.MaxValue = 100F;
            this.guage1.MinValue = -100F;
            this.guage1.Name = "guage1";
            this.guage1.NeedleColor1 = AGaugeApp.AGauge.NeedleColorEnum.Yellow;
            this.guage1.NeedleColor2 = System.Drawing.Color.Gold;
            this.guage1.NeedleRadius = 130;
            this.guage1.NeedleType = 0;
            this.guage1.NeedleWidth = 4;
            this.guage1.Range_Idx = ((byte)(1));
            this.guage1.RangeColor = System.Drawing.Color.LimeGreen;
            this.guage1.RangeEnabled = true;
            this.guage1.RangeEndValue = 100F;
            this.guage1.RangeInnerRadius = 100;
            this.guage1.RangeOuterRadius = 130;
            this.guage1.RangesColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(72)))), ((int)(((byte)(72))))),
        System.Drawing.Color.LimeGreen,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control,
        System.Drawing.SystemColors.Control};
            this.guage1.RangesEnabled = new bool[] {
        true,
        true,
        false,
        false,
        false};
            this.guage1.RangesEndValue = new float[] {
        0F,
        100F,
        0F,
        0F,
        0F};
            this.guage1.RangesInnerRadius = new int[] {
        100,
        100,
        70,
        70,
        70};
            this.guage1.RangesOuterRadius = new int[] {
        130,
        130,
        80,
        80,
        80};
            this.guage1.RangesStartValue = new float[] {
        -100F,
        0F,
        0F,
        0F,
        0F};
            this.guage1.RangeStartValue = 0F;
            this.guage1.ScaleLinesInterColor = System.Drawing.Color.White;
            this.guage1.ScaleLinesInterInnerRadius = 130;
            this.guage1.ScaleLinesInterOuterRadius = 140;
            this.guage1.ScaleLinesInterWidth = 2;
            this.guage1.ScaleLinesMajorColor = System.Drawing.Color.Silver;
            this.guage1.ScaleLinesMajorInnerRadius = 130;
            this.guage1.ScaleLinesMajorOuterRadius = 142;
            this.guage1.ScaleLinesMajorStepValue = 50F;
            this.guage1.ScaleLinesMajorWidth = 3;
            this.guage1.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.guage1.ScaleLinesMinorInnerRadius = 130;
            this.guage1.ScaleLinesMinorNumOf = 9;
            this.guage1.ScaleLinesMinorOuterRadius = 140;
            this.guage1.ScaleLinesMinorWidth = 1;
            this.guage1.ScaleNumbersColor = System.Drawing.Color.White;
            this.guage1.ScaleNumbersFormat = null;
            this.guage1.ScaleNumbersRadius = 160;
            this.guage1.ScaleNumbersRotation = 0;
            this.guage1.ScaleNumbersStartScaleLine = 0;
            this.guage1.ScaleNumbersStepScaleLines = 1;
            this.guage1.Size = new System.Drawing.Size(347, 295);
            this.guage1.TabIndex = 22;
            this.guage1.Text = "aGauge13";
            this.guage1.Value = 0F;
            // 
            // rtbConsensus
            // 
            this.rtbConsensus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.rtbConsensus.Location = new System.Drawing.Point(3, 325);
            this.rtbConsensus.Name = "rtbConsensus";
            this.rtbConsensus.Size = new System.Drawing.Size(370, 500);
            this.rtbConsensus.TabIndex = 2;
            this.rtbConsensus.Text = "";
            // 
            // ctlTradingChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpChart);
            this.Name = "ctlTradingChart";
            this.Size = new System.Drawing.Size(1200, 700);
            this.tlpChart.ResumeLayout(false);
            this.pnlConsensus.ResumeLayout(false);
            this.pnlConsensus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConcensuEA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConsensusPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConsensuGo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdHide)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        internal LightningChartLib.WinForms.Trader.TradingChart tradingChart1;
        private Panel panelZoomBar;
        internal Telerik.WinControls.UI.RadContextMenu ctmLines;
        private RadMenuItem mnuChartType;
        private RadMenuItem mnuChartInterval;
        private RadMenuItem mnuChartColorLink;
        private RadMenuSeparatorItem radMenuSeparatorItem12;
        private RadMenuItem mnuInsertSymbol;
        private RadMenuItem mnuInsertMainSymbol;
        private RadMenuItem mnuAddToMainPanel;
        private RadMenuItem mnuAddInNewPanel;
        private RadMenuItem mnuAddInNewTab;
        private RadMenuItem mnuDeleteSymbol;
        private RadMenuItem mnuEmpty;
        private RadMenuSeparatorItem radMenuSeparatorItem16;
        private RadMenuItem mnuInsertChartTools;
        private RadMenuItem mnuLines;
        private RadMenuItem mnuTrendline;
        private RadMenuItem mnuTrendchannel;
        private RadMenuItem mnuVerticalLine;
        private RadMenuItem mnuHorizontalLine;
        private RadMenuItem mnuSpeedLines;
        private RadMenuItem mnuGanFans;
        private RadMenuItem mnuTironelevels;
        private RadMenuItem mnuQuadrantlines;
        private RadMenuItem mnuFreehandDrawing;
        private RadMenuItem mnuFibonaccis;
        private RadMenuItem mnuFibretracements;
        private RadMenuItem mnuFibextensions;
        private RadMenuItem mnuFibArcs;
        private RadMenuItem mnuFibFan;
        private RadMenuItem mnuFibTimeZones;
        private RadMenuItem mnuEliotWaveLabels;
        private RadMenuItem mnuImpulse;
        private RadMenuItem mnuSimpleCorrective;
        private RadMenuItem mnuTriangle;
        private RadMenuItem mnuDoubleCorrective;
        private RadMenuItem mnuTripleCorrective;
        private RadMenuItem mnuChannels;
        private RadMenuItem mnuRaffRegression;
        private RadMenuItem mnuErrorChannels;
        private RadMenuItem mnuText;
        private RadMenuItem mnuDrawText;
        private RadMenuItem mnuDrawCallOut;
        private RadMenuItem mnuDeleteText;
        private RadMenuItem mnuFigures;
        private RadMenuItem mnuEllipse;
        private RadMenuItem mnuRectangle;
        private RadMenuItem mnuSymbolsAndObjects;
        private RadMenuItem mnuBuySymbol;
        private RadMenuItem mnuSellSymbol;
        private RadMenuItem mnuExitSymbol;
        private RadMenuItem mnuDeleteAllDrawings;
        private RadMenuSeparatorItem radMenuSeparatorItem17;
        private RadMenuItem mnuInsertStudies;
        private RadMenuItem mnuInsertIndicator;
        private RadMenuItem mnuInsertSVAStudies;
        private RadMenuItem mnuInsertCustomIndicator;
        public RadMenuItem mnuShowHideVolume;
        private RadMenuItem mnuAllDeleteSeries;
        private RadMenuSeparatorItem radMenuSeparatorItem13;
        private RadMenuItem mnuArtificialIntelligence;
        private RadMenuItem mnuExpertAdvisors;
        private RadMenuItem mnuConsensusReport;
        private RadMenuItem mnuPatternRecognition;
        private RadMenuItem mnuShowHideSystems;
        private RadMenuItem radMenuItem1;
        private RadMenuSeparatorItem radMenuSeparatorItem11;
        private RadMenuItem mnuOrderDialog;
        private RadMenuItem mnuTradingAndOrderRouting;
        private RadMenuSeparatorItem radMenuSeparatorItem14;
        private RadMenuItem mnuChartSettings;
        private RadMenuItem mnuChartColors;
        private RadMenuItem mnuEditScaleFormat;
        public RadMenuItem mnuViewScaleType;
        public RadMenuItem mnuResetYScale;
        public RadMenuItem mnuZoomInOutBarDensity;
        private RadMenuItem mnuInvertScale;
        public RadMenuItem mnuViewShowXGrid;
        public RadMenuItem mnuViewYGrid;
        public RadMenuItem mnuViewSeparators;
        private RadMenuSeparatorItem radMenuSeparatorItem5;
        public RadMenuItem mnuView3D;
        public RadMenuItem mnuDarvasBoxes;
        private RadMenuItem mnuChartTemplate;
        private RadMenuItem mnuApplyChartTemplate;
        private RadMenuItem mnuSaveChartAsTemplate;
        private RadMenuSeparatorItem radMenuSeparatorItem15;
        private RadMenuItem mnuManageChart;
        private RadMenuItem mnuEditChartName;
        private RadMenuItem mnuChangeDecimals;
        private RadMenuItem mnuPopoutChart;
        private RadMenuItem mnuSaveChart;
        private RadMenuItem mnuSaveChartTotal;
        private RadMenuItem mnuSaveChartImage;
        private RadMenuItem mnuSaveChartAsSnapshot;
        private RadMenuItem mnuLoadChartFromDisk;
        private RadMenuItem mnuLoadChartSnapshotFromDisk;
        private RadMenuItem mnuXLData;
        private RadMenuItem mnuImportExcel;
        private RadMenuItem mnuExportToExcel;
        private RadMenuItem mnuEmpty2;
        private RadMenuItem mnuPrintChart;
        private RadMenuItem mnuShowHideCursor;
        private TableLayoutPanel tlpChart;
        private RadContextMenu contextMenu;
        private RadMenuItem RemoveZoombarFilterCommand;
        internal Panel pnlConsensus;
        internal RadDropDownList cmbConcensuEA;
        internal RadSpinEditor numConsensusPeriods;
        private RadButton btnConsensuGo;
        private RadLabel label3;
        internal RadButton cmdRefresh;
        internal RadButton cmdHide;
        private AGaugeApp.AGauge guage1;
        private RichTextBox rtbConsensus;
        private bool _consensusReportRunning;
        private ConsensusReport cr;
        private System.Timers.Timer _skipper;
        private bool _skip;
    }
}
