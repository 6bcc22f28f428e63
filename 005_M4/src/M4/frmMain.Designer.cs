using System.ComponentModel;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using System.Windows.Forms;
using System.Drawing;

namespace M4
{
	public partial class frmMain : RadForm
	{
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.m_ImgList = new System.Windows.Forms.ImageList(this.components);
            this.m_ImgList2 = new System.Windows.Forms.ImageList(this.components);
            this.m_ImgList3 = new System.Windows.Forms.ImageList(this.components);
            this.m_ImgList4 = new System.Windows.Forms.ImageList(this.components);
            this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.mnuFile = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileLoadWorkspace = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileSaveWorkspace = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuFileImportExcel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileExport = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCreateLiveDataChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCreateLocalDataCharts = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileLoadChartSnapshot = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLoadChart = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuFileSaveChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileSaveImage = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFilePrint = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuFileExit = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuData = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAddNewWatch = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewForex = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDepthOfMarket = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem28 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuBackTest = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuIxreTia = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowLsTradePanel = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem29 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuRelativeStrength = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuJALVANEX = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowScheduler = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem30 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuScanner = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuStage5TradingAnalyzer = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuContents = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.imglst_32x32 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.lblHalifaxGainSymbolCount = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.lblHalifaxIBSymbolCount = new Telerik.WinControls.UI.RadLabel();
            this.lblEikonFeedSymbCount = new Telerik.WinControls.UI.RadLabel();
            this.lblIQFeedSymbCount = new Telerik.WinControls.UI.RadLabel();
            this.lblBarChartSymbCount = new Telerik.WinControls.UI.RadLabel();
            this.lblEsignalSymbCount = new Telerik.WinControls.UI.RadLabel();
            this.lblStage5SymbolsCount = new Telerik.WinControls.UI.RadLabel();
            this.lblRithmicSymbolsCount = new Telerik.WinControls.UI.RadLabel();
            this.lblIBSymbolsCount = new Telerik.WinControls.UI.RadLabel();
            this.lblGainCapitalSymbolsCount = new Telerik.WinControls.UI.RadLabel();
            this.lblFXCMSymbCount = new Telerik.WinControls.UI.RadLabel();
            this.lblFXCMSymbCount1 = new Telerik.WinControls.UI.RadLabel();
            this.statusBarPanel1 = new Telerik.WinControls.UI.RadLabelElement();
            this.statusBarPanel2 = new Telerik.WinControls.UI.RadLabelElement();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.imgLstTabsIcons = new System.Windows.Forms.ImageList(this.components);
            this.cntMModulesCUD = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuAddModule = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditModule = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDeleteModule = new Telerik.WinControls.UI.RadMenuItem();
            this.chamferedRectShape1 = new Telerik.WinControls.ChamferedRectShape();
            this.ellipseShape1 = new Telerik.WinControls.EllipseShape();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.cntMainMenu = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.mnuDataManagment = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDataLogin = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCustomLists = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuLocalData = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuIBSymbolSearch = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTradeScriptAndAI = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuCustomStudies = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExpertAdvisors = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem20 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuConsensusReport = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPatternRecognition = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNN = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuGeneticAlgorithm = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTradingAccountsManagment = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuBrokerManager = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMyBlotter = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuAutoTradingExecutionProfiles = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPortfolioManager = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExecutionGroupsAndProfiles = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTalnetorSuitabilityDialog = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuImportDialog = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuResearch = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNewsletterStore = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTechnicalAnalysis = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPatternAnalysis = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuGlobalMarketOutlook = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMyEWI = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSVA = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuManagedAccs = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuStgam = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuUtilities = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuNewsReader = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDataFeedNews = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChat = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuOutputWindow = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPlatformTools = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuOrganizer = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveBackUp = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuRestoreBackUp = new Telerik.WinControls.UI.RadMenuItem();
            this.documentContainer1 = new Telerik.WinControls.UI.Docking.DocumentContainer();
            this.topMenuHideWindow = new Telerik.WinControls.UI.Docking.ToolWindow();
            this.DockingManager = new Telerik.WinControls.UI.Docking.RadDock();
            this.toolTabStrip1 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
            this.object_cb7ed10b_4b14_42ec_88de_e5da11c55004 = new Telerik.WinControls.RootRadElement();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).BeginInit();
            this.statusBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblHalifaxGainSymbolCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            this.radLabel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblHalifaxIBSymbolCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEikonFeedSymbCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIQFeedSymbCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBarChartSymbCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEsignalSymbCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStage5SymbolsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRithmicSymbolsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIBSymbolsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGainCapitalSymbolsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFXCMSymbCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFXCMSymbCount1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockingManager)).BeginInit();
            this.DockingManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).BeginInit();
            this.toolTabStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ImgList
            // 
            this.m_ImgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList.ImageStream")));
            this.m_ImgList.TransparentColor = System.Drawing.Color.White;
            this.m_ImgList.Images.SetKeyName(0, "Icon_Create_Layout.png");
            this.m_ImgList.Images.SetKeyName(1, "Icon_Open_Layout.png");
            this.m_ImgList.Images.SetKeyName(2, "Icon_Save.png");
            this.m_ImgList.Images.SetKeyName(3, "Print.bmp");
            // 
            // m_ImgList2
            // 
            this.m_ImgList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList2.ImageStream")));
            this.m_ImgList2.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ImgList2.Images.SetKeyName(0, "Print.bmp");
            this.m_ImgList2.Images.SetKeyName(1, "Save.bmp");
            this.m_ImgList2.Images.SetKeyName(2, "Open.bmp");
            this.m_ImgList2.Images.SetKeyName(3, "OpenWeb.bmp");
            this.m_ImgList2.Images.SetKeyName(4, "Excel.PNG");
            this.m_ImgList2.Images.SetKeyName(5, "ImportExcel.bmp");
            this.m_ImgList2.Images.SetKeyName(6, "Globe.bmp");
            this.m_ImgList2.Images.SetKeyName(7, "Help.bmp");
            this.m_ImgList2.Images.SetKeyName(8, "Bars.bmp");
            this.m_ImgList2.Images.SetKeyName(9, "Alert.bmp");
            // 
            // m_ImgList3
            // 
            this.m_ImgList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList3.ImageStream")));
            this.m_ImgList3.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ImgList3.Images.SetKeyName(0, "Bars.bmp");
            this.m_ImgList3.Images.SetKeyName(1, "PointAndFigure.bmp");
            this.m_ImgList3.Images.SetKeyName(2, "Renko.bmp");
            this.m_ImgList3.Images.SetKeyName(3, "ThreeLineBreak.bmp");
            this.m_ImgList3.Images.SetKeyName(4, "Candles.bmp");
            this.m_ImgList3.Images.SetKeyName(5, "CandleVolume.bmp");
            this.m_ImgList3.Images.SetKeyName(6, "EquiVolume.bmp");
            this.m_ImgList3.Images.SetKeyName(7, "EquiVolumeShadow.bmp");
            this.m_ImgList3.Images.SetKeyName(8, "Kagi.bmp");
            this.m_ImgList3.Images.SetKeyName(9, "Indicator.bmp");
            this.m_ImgList3.Images.SetKeyName(10, "Bands.bmp");
            // 
            // m_ImgList4
            // 
            this.m_ImgList4.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList4.ImageStream")));
            this.m_ImgList4.TransparentColor = System.Drawing.Color.Fuchsia;
            this.m_ImgList4.Images.SetKeyName(0, "Zoom.bmp");
            this.m_ImgList4.Images.SetKeyName(1, "ZoomOut.bmp");
            this.m_ImgList4.Images.SetKeyName(2, "Left.bmp");
            this.m_ImgList4.Images.SetKeyName(3, "Right.bmp");
            this.m_ImgList4.Images.SetKeyName(4, "Template.bmp");
            this.m_ImgList4.Images.SetKeyName(5, "Properties.bmp");
            this.m_ImgList4.Images.SetKeyName(6, "Help.bmp");
            this.m_ImgList4.Images.SetKeyName(7, "Delete.bmp");
            this.m_ImgList4.Images.SetKeyName(8, "Bars.bmp");
            this.m_ImgList4.Images.SetKeyName(9, "patternrecognition.jpg");
            this.m_ImgList4.Images.SetKeyName(10, "Twitter.bmp");
            // 
            // BackgroundWorker1
            // 
            this.BackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
            // 
            // mnuFile
            // 
            this.mnuFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFile.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFileLoadWorkspace,
            this.mnuFileSaveWorkspace,
            this.radMenuSeparatorItem1,
            this.mnuFileImportExcel,
            this.mnuFileExport,
            this.radMenuSeparatorItem2,
            this.mnuCreateLiveDataChart,
            this.mnuCreateLocalDataCharts,
            this.mnuFileLoadChartSnapshot,
            this.mnuLoadChart,
            this.radMenuSeparatorItem3,
            this.mnuFileSaveChart,
            this.mnuFileSaveImage,
            this.mnuFilePrint,
            this.mnuFileExit});
            this.mnuFile.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuFile.MinSize = new System.Drawing.Size(0, 32);
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.ShowArrow = true;
            this.mnuFile.Text = "File";
            this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
            // 
            // mnuFileLoadWorkspace
            // 
            this.mnuFileLoadWorkspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileLoadWorkspace.Image = null;
            this.mnuFileLoadWorkspace.ImageIndex = -1;
            this.mnuFileLoadWorkspace.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileLoadWorkspace.Name = "mnuFileLoadWorkspace";
            this.mnuFileLoadWorkspace.Shape = null;
            this.mnuFileLoadWorkspace.Text = "Load Workspace";
            this.mnuFileLoadWorkspace.Click += new System.EventHandler(this.mnuFileLoadWorkspace_Click);
            // 
            // mnuFileSaveWorkspace
            // 
            this.mnuFileSaveWorkspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileSaveWorkspace.ImageIndex = -1;
            this.mnuFileSaveWorkspace.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileSaveWorkspace.Name = "mnuFileSaveWorkspace";
            this.mnuFileSaveWorkspace.Text = "Save &Workspace";
            this.mnuFileSaveWorkspace.Click += new System.EventHandler(this.mnuFileSaveWorkspace_Click);
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem1.MinSize = new System.Drawing.Size(0, 30);
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuFileImportExcel
            // 
            this.mnuFileImportExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileImportExcel.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileImportExcel.Name = "mnuFileImportExcel";
            this.mnuFileImportExcel.Text = "Import Excel";
            this.mnuFileImportExcel.Click += new System.EventHandler(this.mnuFileImportExcel_Click);
            // 
            // mnuFileExport
            // 
            this.mnuFileExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileExport.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileExport.Name = "mnuFileExport";
            this.mnuFileExport.Text = "Export to Excel";
            this.mnuFileExport.Click += new System.EventHandler(this.mnuFileExport_Click);
            // 
            // radMenuSeparatorItem2
            // 
            this.radMenuSeparatorItem2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem2.MinSize = new System.Drawing.Size(0, 0);
            this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.Text = "radMenuSeparatorItem2";
            this.radMenuSeparatorItem2.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuCreateLiveDataChart
            // 
            this.mnuCreateLiveDataChart.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCreateLiveDataChart.MinSize = new System.Drawing.Size(0, 30);
            this.mnuCreateLiveDataChart.Name = "mnuCreateLiveDataChart";
            this.mnuCreateLiveDataChart.Text = "Create Live Data Chart";
            // 
            // mnuCreateLocalDataCharts
            // 
            this.mnuCreateLocalDataCharts.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCreateLocalDataCharts.MinSize = new System.Drawing.Size(0, 30);
            this.mnuCreateLocalDataCharts.Name = "mnuCreateLocalDataCharts";
            this.mnuCreateLocalDataCharts.Text = "Create Local Data Charts";
            this.mnuCreateLocalDataCharts.Click += new System.EventHandler(this.mnuCreateLocalDataCharts_Click);
            // 
            // mnuFileLoadChartSnapshot
            // 
            this.mnuFileLoadChartSnapshot.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileLoadChartSnapshot.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileLoadChartSnapshot.Name = "mnuFileLoadChartSnapshot";
            this.mnuFileLoadChartSnapshot.Text = "Load Chart Snapshot from &Disk";
            this.mnuFileLoadChartSnapshot.Click += new System.EventHandler(this.mnuFileLoadChart_Click);
            // 
            // mnuLoadChart
            // 
            this.mnuLoadChart.Name = "mnuLoadChart";
            this.mnuLoadChart.Text = "Load Chart";
            this.mnuLoadChart.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuLoadChart.Click += new System.EventHandler(this.mnuLoadChart_Click);
            // 
            // radMenuSeparatorItem3
            // 
            this.radMenuSeparatorItem3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem3.MinSize = new System.Drawing.Size(0, 0);
            this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.Text = "radMenuSeparatorItem3";
            this.radMenuSeparatorItem3.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuFileSaveChart
            // 
            this.mnuFileSaveChart.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileSaveChart.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileSaveChart.Name = "mnuFileSaveChart";
            this.mnuFileSaveChart.Text = "Save Chart";
            this.mnuFileSaveChart.Click += new System.EventHandler(this.mnuFileSaveChart_Click);
            // 
            // mnuFileSaveImage
            // 
            this.mnuFileSaveImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileSaveImage.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileSaveImage.Name = "mnuFileSaveImage";
            this.mnuFileSaveImage.Text = "Save Chart as Image";
            this.mnuFileSaveImage.Click += new System.EventHandler(this.mnuFileSaveImage_Click);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFilePrint.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFilePrint.Name = "mnuFilePrint";
            this.mnuFilePrint.Text = "&Print Chart";
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuFileExit.MinSize = new System.Drawing.Size(0, 30);
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Text = "E&xit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuData
            // 
            this.mnuData.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuData.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddNewWatch,
            this.mnuViewForex,
            this.mnuDepthOfMarket,
            this.radMenuSeparatorItem28,
            this.mnuBackTest,
            this.mnuIxreTia,
            this.mnuShowLsTradePanel,
            this.radMenuSeparatorItem29,
            this.mnuRelativeStrength,
            this.mnuJALVANEX,
            this.mnuShowScheduler,
            this.radMenuSeparatorItem30,
            this.mnuScanner});
            this.mnuData.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuData.MinSize = new System.Drawing.Size(0, 32);
            this.mnuData.Name = "mnuData";
            this.mnuData.ShowArrow = true;
            this.mnuData.Text = "Trading Applications";
            this.mnuData.Click += new System.EventHandler(this.mnuData_Click);
            // 
            // mnuAddNewWatch
            // 
            this.mnuAddNewWatch.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuAddNewWatch.MinSize = new System.Drawing.Size(0, 30);
            this.mnuAddNewWatch.Name = "mnuAddNewWatch";
            this.mnuAddNewWatch.Text = "  Quote List";
            this.mnuAddNewWatch.Click += new System.EventHandler(this.mnuAddNewWatch_Click);
            // 
            // mnuViewForex
            // 
            this.mnuViewForex.Enabled = false;
            this.mnuViewForex.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuViewForex.Image = null;
            this.mnuViewForex.MinSize = new System.Drawing.Size(0, 30);
            this.mnuViewForex.Name = "mnuViewForex";
            this.mnuViewForex.Text = "  Quote Panel";
            this.mnuViewForex.Click += new System.EventHandler(this.mnuViewForex_Click);
            // 
            // mnuDepthOfMarket
            // 
            this.mnuDepthOfMarket.Enabled = false;
            this.mnuDepthOfMarket.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuDepthOfMarket.MinSize = new System.Drawing.Size(0, 30);
            this.mnuDepthOfMarket.Name = "mnuDepthOfMarket";
            this.mnuDepthOfMarket.Text = "  Depth of Market";
            // 
            // radMenuSeparatorItem28
            // 
            this.radMenuSeparatorItem28.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem28.Name = "radMenuSeparatorItem28";
            this.radMenuSeparatorItem28.Text = "radMenuSeparatorItem28";
            this.radMenuSeparatorItem28.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuBackTest
            // 
            this.mnuBackTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuBackTest.Image = null;
            this.mnuBackTest.MinSize = new System.Drawing.Size(0, 30);
            this.mnuBackTest.Name = "mnuBackTest";
            this.mnuBackTest.Text = "  Scripted Alert";
            this.mnuBackTest.Click += new System.EventHandler(this.mnuBackTest_Click);
            // 
            // mnuIxreTia
            // 
            this.mnuIxreTia.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuIxreTia.MinSize = new System.Drawing.Size(0, 30);
            this.mnuIxreTia.Name = "mnuIxreTia";
            this.mnuIxreTia.Text = "  Loop Trading System";
            this.mnuIxreTia.Click += new System.EventHandler(this.mnuIxreTia_Click);
            // 
            // mnuShowLsTradePanel
            // 
            this.mnuShowLsTradePanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuShowLsTradePanel.MinSize = new System.Drawing.Size(0, 30);
            this.mnuShowLsTradePanel.Name = "mnuShowLsTradePanel";
            this.mnuShowLsTradePanel.Text = "  Show Trade Panel";
            this.mnuShowLsTradePanel.Click += new System.EventHandler(this.mnuShowLsTradePanel_Click);
            // 
            // radMenuSeparatorItem29
            // 
            this.radMenuSeparatorItem29.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem29.Name = "radMenuSeparatorItem29";
            this.radMenuSeparatorItem29.Text = "radMenuSeparatorItem29";
            this.radMenuSeparatorItem29.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuRelativeStrength
            // 
            this.mnuRelativeStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuRelativeStrength.MinSize = new System.Drawing.Size(0, 30);
            this.mnuRelativeStrength.Name = "mnuRelativeStrength";
            this.mnuRelativeStrength.Text = "  Portfolio Trading System";
            this.mnuRelativeStrength.Click += new System.EventHandler(this.mnuRelativeStrength_Click);
            // 
            // mnuJALVANEX
            // 
            this.mnuJALVANEX.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.mnuJALVANEX.Name = "mnuJALVANEX";
            this.mnuJALVANEX.Text = "  Relative Rotation Graphs (RRGs)";
            this.mnuJALVANEX.Click += new System.EventHandler(this.mnuJALVANEX_Click);
            // 
            // mnuShowScheduler
            // 
            this.mnuShowScheduler.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuShowScheduler.MinSize = new System.Drawing.Size(0, 30);
            this.mnuShowScheduler.Name = "mnuShowScheduler";
            this.mnuShowScheduler.Text = "  Show Scheduler";
            this.mnuShowScheduler.Click += new System.EventHandler(this.mnuShowScheduler_Click);
            // 
            // radMenuSeparatorItem30
            // 
            this.radMenuSeparatorItem30.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.radMenuSeparatorItem30.Name = "radMenuSeparatorItem30";
            this.radMenuSeparatorItem30.Text = "radMenuSeparatorItem30";
            this.radMenuSeparatorItem30.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuScanner
            // 
            this.mnuScanner.Enabled = false;
            this.mnuScanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuScanner.Image = null;
            this.mnuScanner.MinSize = new System.Drawing.Size(0, 30);
            this.mnuScanner.Name = "mnuScanner";
            this.mnuScanner.Text = "  Market Scanner";
            this.mnuScanner.Click += new System.EventHandler(this.mnuScanner_Click);
            // 
            // mnuStage5TradingAnalyzer
            // 
            this.mnuStage5TradingAnalyzer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuStage5TradingAnalyzer.MinSize = new System.Drawing.Size(0, 30);
            this.mnuStage5TradingAnalyzer.Name = "mnuStage5TradingAnalyzer";
            this.mnuStage5TradingAnalyzer.Text = "  Stage 5 Trading Analyzer";
            this.mnuStage5TradingAnalyzer.Click += new System.EventHandler(this.mnuStage5TradingAnalyzer_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuHelp.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuContents,
            this.mnuAbout});
            this.mnuHelp.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuHelp.MinSize = new System.Drawing.Size(0, 32);
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.ShowArrow = true;
            this.mnuHelp.Text = "&Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // mnuContents
            // 
            this.mnuContents.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuContents.MinSize = new System.Drawing.Size(0, 30);
            this.mnuContents.Name = "mnuContents";
            this.mnuContents.Text = "Help Contents";
            this.mnuContents.Click += new System.EventHandler(this.mnuContents_Click);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.mnuAbout.MinSize = new System.Drawing.Size(0, 30);
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Text = "About S-Trader";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // imglst_32x32
            // 
            this.imglst_32x32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglst_32x32.ImageStream")));
            this.imglst_32x32.TransparentColor = System.Drawing.Color.Transparent;
            this.imglst_32x32.Images.SetKeyName(0, "3d.png");
            this.imglst_32x32.Images.SetKeyName(1, "alert.png");
            this.imglst_32x32.Images.SetKeyName(2, "chart_candlestick.png");
            this.imglst_32x32.Images.SetKeyName(3, "chat.png");
            this.imglst_32x32.Images.SetKeyName(4, "colors.png");
            this.imglst_32x32.Images.SetKeyName(5, "delete.png");
            this.imglst_32x32.Images.SetKeyName(6, "excel_export.png");
            this.imglst_32x32.Images.SetKeyName(7, "excel_import.png");
            this.imglst_32x32.Images.SetKeyName(8, "forex.png");
            this.imglst_32x32.Images.SetKeyName(9, "help_earth.png");
            this.imglst_32x32.Images.SetKeyName(10, "nav_left.png");
            this.imglst_32x32.Images.SetKeyName(11, "nav_right.png");
            this.imglst_32x32.Images.SetKeyName(12, "news.png");
            this.imglst_32x32.Images.SetKeyName(13, "open.png");
            this.imglst_32x32.Images.SetKeyName(14, "print.png");
            this.imglst_32x32.Images.SetKeyName(15, "save.png");
            this.imglst_32x32.Images.SetKeyName(16, "script.png");
            this.imglst_32x32.Images.SetKeyName(17, "template.png");
            this.imglst_32x32.Images.SetKeyName(18, "web.png");
            this.imglst_32x32.Images.SetKeyName(19, "zoom_in.png");
            this.imglst_32x32.Images.SetKeyName(20, "zoom_out.png");
            this.imglst_32x32.Images.SetKeyName(21, "MyTopMenu.png");
            // 
            // statusBar1
            // 
            this.statusBar1.AutoSize = false;
            this.statusBar1.Controls.Add(this.lblHalifaxGainSymbolCount);
            this.statusBar1.Controls.Add(this.radLabel1);
            this.statusBar1.Controls.Add(this.lblEikonFeedSymbCount);
            this.statusBar1.Controls.Add(this.lblIQFeedSymbCount);
            this.statusBar1.Controls.Add(this.lblBarChartSymbCount);
            this.statusBar1.Controls.Add(this.lblEsignalSymbCount);
            this.statusBar1.Controls.Add(this.lblStage5SymbolsCount);
            this.statusBar1.Controls.Add(this.lblRithmicSymbolsCount);
            this.statusBar1.Controls.Add(this.lblIBSymbolsCount);
            this.statusBar1.Controls.Add(this.lblGainCapitalSymbolsCount);
            this.statusBar1.Controls.Add(this.lblFXCMSymbCount);
            this.statusBar1.Controls.Add(this.lblFXCMSymbCount1);
            this.statusBar1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
            this.statusBar1.Location = new System.Drawing.Point(0, 591);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(923, 18);
            this.statusBar1.TabIndex = 3;
            this.statusBar1.ThemeName = "VisualStudio2012Dark";
            // 
            // lblHalifaxGainSymbolCount
            // 
            this.lblHalifaxGainSymbolCount.AutoSize = false;
            this.lblHalifaxGainSymbolCount.BackColor = System.Drawing.Color.Transparent;
            this.lblHalifaxGainSymbolCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblHalifaxGainSymbolCount.BackgroundImage")));
            this.lblHalifaxGainSymbolCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblHalifaxGainSymbolCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHalifaxGainSymbolCount.Location = new System.Drawing.Point(318, 0);
            this.lblHalifaxGainSymbolCount.Name = "lblHalifaxGainSymbolCount";
            this.lblHalifaxGainSymbolCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblHalifaxGainSymbolCount.Size = new System.Drawing.Size(55, 18);
            this.lblHalifaxGainSymbolCount.TabIndex = 21;
            this.lblHalifaxGainSymbolCount.Text = "0";
            this.lblHalifaxGainSymbolCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHalifaxGainSymbolCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblHalifaxGainSymbolCount, "Halifax OEC");
            this.lblHalifaxGainSymbolCount.Visible = false;
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.BackColor = System.Drawing.Color.Transparent;
            this.radLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radLabel1.BackgroundImage")));
            this.radLabel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.radLabel1.Controls.Add(this.lblHalifaxIBSymbolCount);
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.radLabel1.Location = new System.Drawing.Point(373, 0);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.radLabel1.Size = new System.Drawing.Size(55, 18);
            this.radLabel1.TabIndex = 20;
            this.radLabel1.Text = "0";
            this.radLabel1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.radLabel1, "Eikon");
            this.radLabel1.Visible = false;
            // 
            // lblHalifaxIBSymbolCount
            // 
            this.lblHalifaxIBSymbolCount.AutoSize = false;
            this.lblHalifaxIBSymbolCount.BackColor = System.Drawing.Color.Transparent;
            this.lblHalifaxIBSymbolCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblHalifaxIBSymbolCount.BackgroundImage")));
            this.lblHalifaxIBSymbolCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblHalifaxIBSymbolCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblHalifaxIBSymbolCount.Location = new System.Drawing.Point(0, 0);
            this.lblHalifaxIBSymbolCount.Name = "lblHalifaxIBSymbolCount";
            this.lblHalifaxIBSymbolCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblHalifaxIBSymbolCount.Size = new System.Drawing.Size(55, 18);
            this.lblHalifaxIBSymbolCount.TabIndex = 20;
            this.lblHalifaxIBSymbolCount.Text = "0";
            this.lblHalifaxIBSymbolCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHalifaxIBSymbolCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblHalifaxIBSymbolCount, "Halifax IB");
            this.lblHalifaxIBSymbolCount.Visible = false;
            // 
            // lblEikonFeedSymbCount
            // 
            this.lblEikonFeedSymbCount.AutoSize = false;
            this.lblEikonFeedSymbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblEikonFeedSymbCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblEikonFeedSymbCount.BackgroundImage")));
            this.lblEikonFeedSymbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblEikonFeedSymbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblEikonFeedSymbCount.Location = new System.Drawing.Point(428, 0);
            this.lblEikonFeedSymbCount.Name = "lblEikonFeedSymbCount";
            this.lblEikonFeedSymbCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblEikonFeedSymbCount.Size = new System.Drawing.Size(55, 18);
            this.lblEikonFeedSymbCount.TabIndex = 19;
            this.lblEikonFeedSymbCount.Text = "0";
            this.lblEikonFeedSymbCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEikonFeedSymbCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblEikonFeedSymbCount, "Eikon");
            this.lblEikonFeedSymbCount.Visible = false;
            // 
            // lblIQFeedSymbCount
            // 
            this.lblIQFeedSymbCount.AutoSize = false;
            this.lblIQFeedSymbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblIQFeedSymbCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblIQFeedSymbCount.BackgroundImage")));
            this.lblIQFeedSymbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblIQFeedSymbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblIQFeedSymbCount.Location = new System.Drawing.Point(483, 0);
            this.lblIQFeedSymbCount.Name = "lblIQFeedSymbCount";
            this.lblIQFeedSymbCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblIQFeedSymbCount.Size = new System.Drawing.Size(55, 18);
            this.lblIQFeedSymbCount.TabIndex = 18;
            this.lblIQFeedSymbCount.Text = "0";
            this.lblIQFeedSymbCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIQFeedSymbCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblIQFeedSymbCount, "IQ Feed");
            this.lblIQFeedSymbCount.Visible = false;
            // 
            // lblBarChartSymbCount
            // 
            this.lblBarChartSymbCount.AutoSize = false;
            this.lblBarChartSymbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblBarChartSymbCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblBarChartSymbCount.BackgroundImage")));
            this.lblBarChartSymbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblBarChartSymbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBarChartSymbCount.Location = new System.Drawing.Point(538, 0);
            this.lblBarChartSymbCount.Name = "lblBarChartSymbCount";
            this.lblBarChartSymbCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblBarChartSymbCount.Size = new System.Drawing.Size(55, 18);
            this.lblBarChartSymbCount.TabIndex = 17;
            this.lblBarChartSymbCount.Text = "0";
            this.lblBarChartSymbCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBarChartSymbCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblBarChartSymbCount, "BarChart");
            this.lblBarChartSymbCount.Visible = false;
            // 
            // lblEsignalSymbCount
            // 
            this.lblEsignalSymbCount.AutoSize = false;
            this.lblEsignalSymbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblEsignalSymbCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblEsignalSymbCount.BackgroundImage")));
            this.lblEsignalSymbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblEsignalSymbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblEsignalSymbCount.Location = new System.Drawing.Point(593, 0);
            this.lblEsignalSymbCount.Name = "lblEsignalSymbCount";
            this.lblEsignalSymbCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblEsignalSymbCount.Size = new System.Drawing.Size(55, 18);
            this.lblEsignalSymbCount.TabIndex = 16;
            this.lblEsignalSymbCount.Text = "0";
            this.lblEsignalSymbCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEsignalSymbCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblEsignalSymbCount, "E-Signal");
            this.lblEsignalSymbCount.Visible = false;
            // 
            // lblStage5SymbolsCount
            // 
            this.lblStage5SymbolsCount.AutoSize = false;
            this.lblStage5SymbolsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblStage5SymbolsCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblStage5SymbolsCount.BackgroundImage")));
            this.lblStage5SymbolsCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblStage5SymbolsCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblStage5SymbolsCount.Location = new System.Drawing.Point(648, 0);
            this.lblStage5SymbolsCount.Name = "lblStage5SymbolsCount";
            this.lblStage5SymbolsCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblStage5SymbolsCount.Size = new System.Drawing.Size(55, 18);
            this.lblStage5SymbolsCount.TabIndex = 15;
            this.lblStage5SymbolsCount.Text = "0";
            this.lblStage5SymbolsCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStage5SymbolsCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblStage5SymbolsCount, "Stage 5");
            this.lblStage5SymbolsCount.Visible = false;
            // 
            // lblRithmicSymbolsCount
            // 
            this.lblRithmicSymbolsCount.AutoSize = false;
            this.lblRithmicSymbolsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblRithmicSymbolsCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblRithmicSymbolsCount.BackgroundImage")));
            this.lblRithmicSymbolsCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblRithmicSymbolsCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRithmicSymbolsCount.Location = new System.Drawing.Point(703, 0);
            this.lblRithmicSymbolsCount.Name = "lblRithmicSymbolsCount";
            this.lblRithmicSymbolsCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblRithmicSymbolsCount.Size = new System.Drawing.Size(55, 18);
            this.lblRithmicSymbolsCount.TabIndex = 14;
            this.lblRithmicSymbolsCount.Text = "0";
            this.lblRithmicSymbolsCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRithmicSymbolsCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblRithmicSymbolsCount, "Rithmic");
            this.lblRithmicSymbolsCount.Visible = false;
            // 
            // lblIBSymbolsCount
            // 
            this.lblIBSymbolsCount.AutoSize = false;
            this.lblIBSymbolsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblIBSymbolsCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblIBSymbolsCount.BackgroundImage")));
            this.lblIBSymbolsCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblIBSymbolsCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblIBSymbolsCount.Location = new System.Drawing.Point(758, 0);
            this.lblIBSymbolsCount.Name = "lblIBSymbolsCount";
            this.lblIBSymbolsCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblIBSymbolsCount.Size = new System.Drawing.Size(55, 18);
            this.lblIBSymbolsCount.TabIndex = 13;
            this.lblIBSymbolsCount.Text = "0";
            this.lblIBSymbolsCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblIBSymbolsCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblIBSymbolsCount, "Interactive Brokers");
            this.lblIBSymbolsCount.Visible = false;
            // 
            // lblGainCapitalSymbolsCount
            // 
            this.lblGainCapitalSymbolsCount.AutoSize = false;
            this.lblGainCapitalSymbolsCount.BackColor = System.Drawing.Color.Transparent;
            this.lblGainCapitalSymbolsCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblGainCapitalSymbolsCount.BackgroundImage")));
            this.lblGainCapitalSymbolsCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblGainCapitalSymbolsCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblGainCapitalSymbolsCount.Location = new System.Drawing.Point(813, 0);
            this.lblGainCapitalSymbolsCount.Name = "lblGainCapitalSymbolsCount";
            this.lblGainCapitalSymbolsCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblGainCapitalSymbolsCount.Size = new System.Drawing.Size(55, 18);
            this.lblGainCapitalSymbolsCount.TabIndex = 12;
            this.lblGainCapitalSymbolsCount.Text = "0";
            this.lblGainCapitalSymbolsCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGainCapitalSymbolsCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblGainCapitalSymbolsCount, "Gain Capital");
            this.lblGainCapitalSymbolsCount.Visible = false;
            // 
            // lblFXCMSymbCount
            // 
            this.lblFXCMSymbCount.AutoSize = false;
            this.lblFXCMSymbCount.BackColor = System.Drawing.Color.Transparent;
            this.lblFXCMSymbCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblFXCMSymbCount.BackgroundImage")));
            this.lblFXCMSymbCount.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lblFXCMSymbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFXCMSymbCount.Location = new System.Drawing.Point(868, 0);
            this.lblFXCMSymbCount.Name = "lblFXCMSymbCount";
            this.lblFXCMSymbCount.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.lblFXCMSymbCount.Size = new System.Drawing.Size(55, 18);
            this.lblFXCMSymbCount.TabIndex = 11;
            this.lblFXCMSymbCount.Text = "0";
            this.lblFXCMSymbCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFXCMSymbCount.ThemeName = "VisualStudio2012Dark";
            this.toolTip.SetToolTip(this.lblFXCMSymbCount, "FXCM");
            this.lblFXCMSymbCount.Visible = false;
            // 
            // lblFXCMSymbCount1
            // 
            this.lblFXCMSymbCount1.Location = new System.Drawing.Point(0, 0);
            this.lblFXCMSymbCount1.Name = "lblFXCMSymbCount1";
            this.lblFXCMSymbCount1.Size = new System.Drawing.Size(100, 18);
            this.lblFXCMSymbCount1.TabIndex = 22;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBar1.SetSpring(this.statusBarPanel1, false);
            this.statusBarPanel1.TextWrap = true;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Alignment = System.Drawing.ContentAlignment.MiddleRight;
            this.statusBarPanel2.AutoSize = true;
            this.statusBarPanel2.BorderVisible = false;
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBar1.SetSpring(this.statusBarPanel2, false);
            this.statusBarPanel2.TextWrap = true;
            // 
            // imgLstTabsIcons
            // 
            this.imgLstTabsIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstTabsIcons.ImageStream")));
            this.imgLstTabsIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstTabsIcons.Images.SetKeyName(0, "Chat.png");
            this.imgLstTabsIcons.Images.SetKeyName(1, "News.png");
            this.imgLstTabsIcons.Images.SetKeyName(2, "RSSFeeds.png");
            this.imgLstTabsIcons.Images.SetKeyName(3, "StatusPanel.png");
            this.imgLstTabsIcons.Images.SetKeyName(4, "TopMenu.png");
            // 
            // cntMModulesCUD
            // 
            this.cntMModulesCUD.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuAddModule,
            this.mnuEditModule,
            this.mnuDeleteModule});
            // 
            // mnuAddModule
            // 
            this.mnuAddModule.Image = global::M4.Properties.Resources.Add_Instance;
            this.mnuAddModule.Name = "mnuAddModule";
            this.mnuAddModule.Text = "Add New Module";
            this.mnuAddModule.Click += new System.EventHandler(this.mnuAddModule_Click);
            // 
            // mnuEditModule
            // 
            this.mnuEditModule.Image = global::M4.Properties.Resources.Edit_Instance_Name;
            this.mnuEditModule.Name = "mnuEditModule";
            this.mnuEditModule.Text = "Edit Module";
            this.mnuEditModule.Click += new System.EventHandler(this.mnuEditModule_Click);
            // 
            // mnuDeleteModule
            // 
            this.mnuDeleteModule.Image = global::M4.Properties.Resources.Delete_Instance;
            this.mnuDeleteModule.Name = "mnuDeleteModule";
            this.mnuDeleteModule.Text = "Delete Module";
            this.mnuDeleteModule.Click += new System.EventHandler(this.mnuDeleteModule_Click);
            // 
            // cntMainMenu
            // 
            this.cntMainMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuFile,
            this.mnuDataManagment,
            this.mnuTradeScriptAndAI,
            this.mnuData,
            this.mnuTradingAccountsManagment,
            this.mnuResearch,
            this.mnuManagedAccs,
            this.mnuUtilities,
            this.mnuPlatformTools,
            this.mnuHelp});
            this.cntMainMenu.ThemeName = "VisualStudio2012Dark";
            // 
            // mnuDataManagment
            // 
            this.mnuDataManagment.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuDataManagment.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuDataLogin,
            this.mnuCustomLists,
            this.mnuLocalData,
            this.mnuIBSymbolSearch});
            this.mnuDataManagment.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuDataManagment.MinSize = new System.Drawing.Size(0, 32);
            this.mnuDataManagment.Name = "mnuDataManagment";
            this.mnuDataManagment.Text = "Data Managment";
            // 
            // mnuDataLogin
            // 
            this.mnuDataLogin.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuDataLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuDataLogin.MinSize = new System.Drawing.Size(0, 30);
            this.mnuDataLogin.Name = "mnuDataLogin";
            this.mnuDataLogin.Text = "Login Settings";
            this.mnuDataLogin.Click += new System.EventHandler(this.mnuDataLogin_Click);
            // 
            // mnuCustomLists
            // 
            this.mnuCustomLists.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCustomLists.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCustomLists.MinSize = new System.Drawing.Size(0, 30);
            this.mnuCustomLists.Name = "mnuCustomLists";
            this.mnuCustomLists.Text = "My Custom Lists";
            this.mnuCustomLists.Click += new System.EventHandler(this.mnuCustomLists_Click);
            // 
            // mnuLocalData
            // 
            this.mnuLocalData.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLocalData.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuLocalData.MinSize = new System.Drawing.Size(0, 30);
            this.mnuLocalData.Name = "mnuLocalData";
            this.mnuLocalData.Text = "My local Data";
            this.mnuLocalData.Click += new System.EventHandler(this.mnuLocalData_Click);
            // 
            // mnuIBSymbolSearch
            // 
            this.mnuIBSymbolSearch.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuIBSymbolSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuIBSymbolSearch.Image = global::M4.Properties.Resources.IB_logo;
            this.mnuIBSymbolSearch.Name = "mnuIBSymbolSearch";
            this.mnuIBSymbolSearch.Text = "IB Symbol Search";
            this.mnuIBSymbolSearch.Click += new System.EventHandler(this.mnuIBSymbolSearch_Click);
            // 
            // mnuTradeScriptAndAI
            // 
            this.mnuTradeScriptAndAI.DescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTradeScriptAndAI.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTradeScriptAndAI.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuCustomStudies,
            this.mnuExpertAdvisors,
            this.radMenuSeparatorItem20,
            this.mnuConsensusReport,
            this.mnuPatternRecognition,
            this.mnuNN,
            this.mnuGeneticAlgorithm});
            this.mnuTradeScriptAndAI.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuTradeScriptAndAI.MinSize = new System.Drawing.Size(0, 32);
            this.mnuTradeScriptAndAI.Name = "mnuTradeScriptAndAI";
            this.mnuTradeScriptAndAI.Text = "Quant Lab && AI";
            // 
            // mnuCustomStudies
            // 
            this.mnuCustomStudies.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuCustomStudies.MinSize = new System.Drawing.Size(0, 30);
            this.mnuCustomStudies.Name = "mnuCustomStudies";
            this.mnuCustomStudies.Text = "Quant Script Studies";
            this.mnuCustomStudies.Click += new System.EventHandler(this.mnuCustomStudies_Click);
            // 
            // mnuExpertAdvisors
            // 
            this.mnuExpertAdvisors.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuExpertAdvisors.MinSize = new System.Drawing.Size(0, 30);
            this.mnuExpertAdvisors.Name = "mnuExpertAdvisors";
            this.mnuExpertAdvisors.Text = "Expert Advisors";
            this.mnuExpertAdvisors.Click += new System.EventHandler(this.mnuExpertAdvisors_Click);
            // 
            // radMenuSeparatorItem20
            // 
            this.radMenuSeparatorItem20.Name = "radMenuSeparatorItem20";
            this.radMenuSeparatorItem20.Text = "radMenuSeparatorItem20";
            this.radMenuSeparatorItem20.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuConsensusReport
            // 
            this.mnuConsensusReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuConsensusReport.MinSize = new System.Drawing.Size(0, 30);
            this.mnuConsensusReport.Name = "mnuConsensusReport";
            this.mnuConsensusReport.Text = "Show Consensus Report";
            this.mnuConsensusReport.Click += new System.EventHandler(this.mnuConsensusReport_Click);
            // 
            // mnuPatternRecognition
            // 
            this.mnuPatternRecognition.Enabled = false;
            this.mnuPatternRecognition.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPatternRecognition.MaxSize = new System.Drawing.Size(0, 30);
            this.mnuPatternRecognition.Name = "mnuPatternRecognition";
            this.mnuPatternRecognition.Text = "Pattern Recognition (Beta)";
            this.mnuPatternRecognition.Click += new System.EventHandler(this.mnuPatternRecognition_Click);
            // 
            // mnuNN
            // 
            this.mnuNN.Enabled = false;
            this.mnuNN.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuNN.MinSize = new System.Drawing.Size(0, 30);
            this.mnuNN.Name = "mnuNN";
            this.mnuNN.Text = "Run Neural Network";
            this.mnuNN.Click += new System.EventHandler(this.mnuNN_Click);
            // 
            // mnuGeneticAlgorithm
            // 
            this.mnuGeneticAlgorithm.Enabled = false;
            this.mnuGeneticAlgorithm.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuGeneticAlgorithm.MinSize = new System.Drawing.Size(0, 30);
            this.mnuGeneticAlgorithm.Name = "mnuGeneticAlgorithm";
            this.mnuGeneticAlgorithm.Text = "Genetic Algoritm";
            this.mnuGeneticAlgorithm.Click += new System.EventHandler(this.mnuGeneticAlgorithm_Click);
            // 
            // mnuTradingAccountsManagment
            // 
            this.mnuTradingAccountsManagment.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTradingAccountsManagment.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuBrokerManager,
            this.mnuMyBlotter,
            this.mnuAutoTradingExecutionProfiles,
            this.mnuPortfolioManager,
            this.mnuExecutionGroupsAndProfiles,
            this.mnuTalnetorSuitabilityDialog,
            this.mnuImportDialog});
            this.mnuTradingAccountsManagment.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuTradingAccountsManagment.MinSize = new System.Drawing.Size(0, 32);
            this.mnuTradingAccountsManagment.Name = "mnuTradingAccountsManagment";
            this.mnuTradingAccountsManagment.Text = "Trading Accounts Managment";
            // 
            // mnuBrokerManager
            // 
            this.mnuBrokerManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuBrokerManager.MinSize = new System.Drawing.Size(0, 30);
            this.mnuBrokerManager.Name = "mnuBrokerManager";
            this.mnuBrokerManager.Text = "Broker Manager";
            this.mnuBrokerManager.Click += new System.EventHandler(this.mnuBrokerManagerConnector_Click);
            // 
            // mnuMyBlotter
            // 
            this.mnuMyBlotter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuMyBlotter.MinSize = new System.Drawing.Size(0, 30);
            this.mnuMyBlotter.Name = "mnuMyBlotter";
            this.mnuMyBlotter.Text = "My Blotter";
            this.mnuMyBlotter.Click += new System.EventHandler(this.MnuMyBlotter_Click);
            // 
            // mnuAutoTradingExecutionProfiles
            // 
            this.mnuAutoTradingExecutionProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAutoTradingExecutionProfiles.Image = global::M4.Properties.Resources._1_Show_Trades_On_Chart_Grey;
            this.mnuAutoTradingExecutionProfiles.MinSize = new System.Drawing.Size(0, 30);
            this.mnuAutoTradingExecutionProfiles.Name = "mnuAutoTradingExecutionProfiles";
            this.mnuAutoTradingExecutionProfiles.Text = "AutoTrading Execution Profiles";
            this.mnuAutoTradingExecutionProfiles.Click += new System.EventHandler(this.mnuAutoTradingExecutionProfiles_Click);
            // 
            // mnuPortfolioManager
            // 
            this.mnuPortfolioManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPortfolioManager.Image = global::M4.Properties.Resources._3_Portfolio_Link;
            this.mnuPortfolioManager.MinSize = new System.Drawing.Size(0, 30);
            this.mnuPortfolioManager.Name = "mnuPortfolioManager";
            this.mnuPortfolioManager.Text = "Portfolio Master Account Link";
            this.mnuPortfolioManager.Click += new System.EventHandler(this.mnuPortfolioManagerConnector_Click);
            // 
            // mnuExecutionGroupsAndProfiles
            // 
            this.mnuExecutionGroupsAndProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuExecutionGroupsAndProfiles.Image = global::M4.Properties.Resources._4_Execution_Profiles;
            this.mnuExecutionGroupsAndProfiles.MinSize = new System.Drawing.Size(0, 30);
            this.mnuExecutionGroupsAndProfiles.Name = "mnuExecutionGroupsAndProfiles";
            this.mnuExecutionGroupsAndProfiles.Text = "Execution Groups and Profiles";
            this.mnuExecutionGroupsAndProfiles.Click += new System.EventHandler(this.mnuExecutionGroupsAndProfiles_Click);
            // 
            // mnuTalnetorSuitabilityDialog
            // 
            this.mnuTalnetorSuitabilityDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTalnetorSuitabilityDialog.Image = global::M4.Properties.Resources._4_Execution_Profiles;
            this.mnuTalnetorSuitabilityDialog.MinSize = new System.Drawing.Size(0, 30);
            this.mnuTalnetorSuitabilityDialog.Name = "mnuTalnetorSuitabilityDialog";
            this.mnuTalnetorSuitabilityDialog.Text = "Suitability and Trade Sizes Dialog";
            this.mnuTalnetorSuitabilityDialog.Click += new System.EventHandler(this.mnuTalnetorSuitabilityDialog_Click);
            // 
            // mnuImportDialog
            // 
            this.mnuImportDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuImportDialog.Image = global::M4.Properties.Resources._5_Import_Dialog;
            this.mnuImportDialog.MinSize = new System.Drawing.Size(0, 30);
            this.mnuImportDialog.Name = "mnuImportDialog";
            this.mnuImportDialog.Text = "Account Import Utility";
            this.mnuImportDialog.Click += new System.EventHandler(this.mnuImportDialog_Click);
            // 
            // mnuResearch
            // 
            this.mnuResearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuResearch.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuNewsletterStore,
            this.mnuTechnicalAnalysis,
            this.mnuPatternAnalysis,
            this.mnuGlobalMarketOutlook,
            this.mnuMyEWI,
            this.mnuSVA});
            this.mnuResearch.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuResearch.MinSize = new System.Drawing.Size(0, 32);
            this.mnuResearch.Name = "mnuResearch";
            this.mnuResearch.Text = "Research && Trade Ideas";
            // 
            // mnuNewsletterStore
            // 
            this.mnuNewsletterStore.Enabled = false;
            this.mnuNewsletterStore.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuNewsletterStore.MinSize = new System.Drawing.Size(0, 30);
            this.mnuNewsletterStore.Name = "mnuNewsletterStore";
            this.mnuNewsletterStore.Text = " Newsletter Store";
            this.mnuNewsletterStore.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuNewsletterStore.Click += new System.EventHandler(this.mnuNewsletterStore_Click);
            // 
            // mnuTechnicalAnalysis
            // 
            this.mnuTechnicalAnalysis.Enabled = false;
            this.mnuTechnicalAnalysis.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuTechnicalAnalysis.MinSize = new System.Drawing.Size(0, 30);
            this.mnuTechnicalAnalysis.Name = "mnuTechnicalAnalysis";
            this.mnuTechnicalAnalysis.Text = " Technical Analysis";
            this.mnuTechnicalAnalysis.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuPatternAnalysis
            // 
            this.mnuPatternAnalysis.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPatternAnalysis.MinSize = new System.Drawing.Size(0, 30);
            this.mnuPatternAnalysis.Name = "mnuPatternAnalysis";
            this.mnuPatternAnalysis.Text = "S-Trader Pattern Analysis";
            this.mnuPatternAnalysis.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuPatternAnalysis.Click += new System.EventHandler(this.mnuPatternAnalysis_Click);
            // 
            // mnuGlobalMarketOutlook
            // 
            this.mnuGlobalMarketOutlook.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuGlobalMarketOutlook.MinSize = new System.Drawing.Size(0, 30);
            this.mnuGlobalMarketOutlook.Name = "mnuGlobalMarketOutlook";
            this.mnuGlobalMarketOutlook.Text = "ST Global Market Outlook";
            this.mnuGlobalMarketOutlook.Click += new System.EventHandler(this.mnuGlobalMarketOutlook_Click);
            // 
            // mnuMyEWI
            // 
            this.mnuMyEWI.Enabled = false;
            this.mnuMyEWI.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuMyEWI.MinSize = new System.Drawing.Size(0, 30);
            this.mnuMyEWI.Name = "mnuMyEWI";
            this.mnuMyEWI.Text = " My EWI";
            this.mnuMyEWI.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuMyEWI.Click += new System.EventHandler(this.mnuMyEWI_Click);
            // 
            // mnuSVA
            // 
            this.mnuSVA.Enabled = false;
            this.mnuSVA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuSVA.Name = "mnuSVA";
            this.mnuSVA.Text = " Equity Research - SVA";
            this.mnuSVA.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuSVA.Click += new System.EventHandler(this.mnuSVA_Click);
            // 
            // mnuManagedAccs
            // 
            this.mnuManagedAccs.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuManagedAccs.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuStgam});
            this.mnuManagedAccs.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuManagedAccs.MinSize = new System.Drawing.Size(0, 32);
            this.mnuManagedAccs.Name = "mnuManagedAccs";
            this.mnuManagedAccs.Text = "Managed Accounts";
            // 
            // mnuStgam
            // 
            this.mnuStgam.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuStgam.MinSize = new System.Drawing.Size(0, 30);
            this.mnuStgam.Name = "mnuStgam";
            this.mnuStgam.Text = "ST Global Asset Management";
            this.mnuStgam.Click += new System.EventHandler(this.mnuStgam_Click);
            // 
            // mnuUtilities
            // 
            this.mnuUtilities.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuUtilities.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuNewsReader,
            this.mnuDataFeedNews,
            this.mnuChat,
            this.mnuOutputWindow});
            this.mnuUtilities.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuUtilities.MinSize = new System.Drawing.Size(0, 32);
            this.mnuUtilities.Name = "mnuUtilities";
            this.mnuUtilities.Text = "Utilities";
            // 
            // mnuNewsReader
            // 
            this.mnuNewsReader.Enabled = false;
            this.mnuNewsReader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuNewsReader.MinSize = new System.Drawing.Size(0, 30);
            this.mnuNewsReader.Name = "mnuNewsReader";
            this.mnuNewsReader.Text = "RSS Feeds";
            this.mnuNewsReader.Click += new System.EventHandler(this.mnuNewsReader_Click);
            // 
            // mnuDataFeedNews
            // 
            this.mnuDataFeedNews.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuDataFeedNews.MinSize = new System.Drawing.Size(0, 30);
            this.mnuDataFeedNews.Name = "mnuDataFeedNews";
            this.mnuDataFeedNews.Text = "Premium News";
            this.mnuDataFeedNews.Click += new System.EventHandler(this.mnuDataFeedNews_Click);
            // 
            // mnuChat
            // 
            this.mnuChat.Enabled = false;
            this.mnuChat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuChat.MinSize = new System.Drawing.Size(0, 30);
            this.mnuChat.Name = "mnuChat";
            this.mnuChat.Text = "Open Chat";
            this.mnuChat.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.mnuChat.Click += new System.EventHandler(this.mnuChat_Click);
            // 
            // mnuOutputWindow
            // 
            this.mnuOutputWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuOutputWindow.MinSize = new System.Drawing.Size(0, 30);
            this.mnuOutputWindow.Name = "mnuOutputWindow";
            this.mnuOutputWindow.Text = StatusPanelName;
            this.mnuOutputWindow.Click += new System.EventHandler(this.mnuOutputWindow_Click);
            // 
            // mnuPlatformTools
            // 
            this.mnuPlatformTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPlatformTools.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuOrganizer,
            this.mnuSaveBackUp,
            this.mnuRestoreBackUp});
            this.mnuPlatformTools.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnuPlatformTools.MinSize = new System.Drawing.Size(0, 32);
            this.mnuPlatformTools.Name = "mnuPlatformTools";
            this.mnuPlatformTools.Text = "Platform Tools";
            // 
            // mnuOrganizer
            // 
            this.mnuOrganizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuOrganizer.MinSize = new System.Drawing.Size(0, 30);
            this.mnuOrganizer.Name = "mnuOrganizer";
            this.mnuOrganizer.Text = "Run Organizer";
            this.mnuOrganizer.Click += new System.EventHandler(this.mnuOrganizer_Click);
            // 
            // mnuSaveBackUp
            // 
            this.mnuSaveBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuSaveBackUp.MinSize = new System.Drawing.Size(0, 30);
            this.mnuSaveBackUp.Name = "mnuSaveBackUp";
            this.mnuSaveBackUp.Text = "Save BackUp";
            this.mnuSaveBackUp.Click += new System.EventHandler(this.mnuSaveBackUp_Click);
            // 
            // mnuRestoreBackUp
            // 
            this.mnuRestoreBackUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuRestoreBackUp.MinSize = new System.Drawing.Size(0, 30);
            this.mnuRestoreBackUp.Name = "mnuRestoreBackUp";
            this.mnuRestoreBackUp.Text = "Restore from Backup";
            this.mnuRestoreBackUp.Click += new System.EventHandler(this.mnuRestoreBackUp_Click);
            // 
            // documentContainer1
            // 
            this.documentContainer1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.documentContainer1.Name = "documentContainer1";
            this.documentContainer1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.documentContainer1.SizeInfo.AbsoluteSize = new System.Drawing.Size(675, 200);
            this.documentContainer1.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
            this.documentContainer1.SizeInfo.SplitterCorrection = new System.Drawing.Size(-46, 0);
            this.documentContainer1.SplitterWidth = 2;
            this.documentContainer1.TabIndex = 2;
            this.documentContainer1.ThemeName = "VisualStudio2012Dark";
            // 
            // topMenuHideWindow
            // 
            this.topMenuHideWindow.Caption = null;
            this.topMenuHideWindow.CloseAction = Telerik.WinControls.UI.Docking.DockWindowCloseAction.Hide;
            this.topMenuHideWindow.DocumentButtons = Telerik.WinControls.UI.Docking.DocumentStripButtons.None;
            this.topMenuHideWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.topMenuHideWindow.Image = ((System.Drawing.Image)(resources.GetObject("topMenuHideWindow.Image")));
            this.topMenuHideWindow.Location = new System.Drawing.Point(4, 4);
            this.topMenuHideWindow.Name = "topMenuHideWindow";
            this.topMenuHideWindow.PreviousDockState = Telerik.WinControls.UI.Docking.DockState.Docked;
            this.topMenuHideWindow.Size = new System.Drawing.Size(238, 580);
            this.topMenuHideWindow.Text = "topMenuHideWindow";
            this.topMenuHideWindow.ToolCaptionButtons = Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.None;
            // 
            // DockingManager
            // 
            this.DockingManager.Controls.Add(this.documentContainer1);
            this.DockingManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DockingManager.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.InFront;
            this.DockingManager.IsCleanUpTarget = true;
            this.DockingManager.Location = new System.Drawing.Point(0, 0);
            this.DockingManager.MainDocumentContainer = this.documentContainer1;
            this.DockingManager.Name = "DockingManager";
            this.DockingManager.Padding = new System.Windows.Forms.Padding(0);
            this.DockingManager.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.DockingManager.Size = new System.Drawing.Size(923, 591);
            this.DockingManager.SplitterWidth = 2;
            this.DockingManager.TabIndex = 4;
            this.DockingManager.TabStop = false;
            this.DockingManager.Text = "radDock1";
            this.DockingManager.ThemeName = "VisualStudio2012Dark";
            this.DockingManager.UseSplitterButtons = true;
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.UI.Docking.AutoHideTabStripElement)(this.DockingManager.GetChildAt(0).GetChildAt(2).GetChildAt(3))))).Padding = new System.Windows.Forms.Padding(0, 25, 0, 0);
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.UI.Docking.AutoHideTabStripElement)(this.DockingManager.GetChildAt(0).GetChildAt(2).GetChildAt(3))))).Margin = new System.Windows.Forms.Padding(0, 50, 0, 0);
            ((Telerik.WinControls.RadElement)(((Telerik.WinControls.UI.Docking.AutoHideTabStripElement)(this.DockingManager.GetChildAt(0).GetChildAt(2).GetChildAt(3))))).Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // toolTabStrip1
            // 
            this.toolTabStrip1.CanUpdateChildIndex = true;
            this.toolTabStrip1.Controls.Add(this.topMenuHideWindow);
            this.toolTabStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolTabStrip1.Name = "toolTabStrip1";
            this.toolTabStrip1.RootElement.MinSize = new System.Drawing.Size(0, 0);
            this.toolTabStrip1.SelectedIndex = 0;
            this.toolTabStrip1.Size = new System.Drawing.Size(246, 588);
            this.toolTabStrip1.SizeInfo.AbsoluteSize = new System.Drawing.Size(246, 200);
            this.toolTabStrip1.SizeInfo.SplitterCorrection = new System.Drawing.Size(46, 0);
            this.toolTabStrip1.TabIndex = 1;
            this.toolTabStrip1.TabStop = false;
            this.toolTabStrip1.ThemeName = "VisualStudio2012Dark";
            // 
            // object_cb7ed10b_4b14_42ec_88de_e5da11c55004
            // 
            this.object_cb7ed10b_4b14_42ec_88de_e5da11c55004.Name = "object_cb7ed10b_4b14_42ec_88de_e5da11c55004";
            this.object_cb7ed10b_4b14_42ec_88de_e5da11c55004.StretchHorizontally = true;
            this.object_cb7ed10b_4b14_42ec_88de_e5da11c55004.StretchVertically = true;
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(923, 609);
            this.Controls.Add(this.DockingManager);
            this.Controls.Add(this.statusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.MinimumSize = new System.Drawing.Size(600, 450);
            this.Name = "frmMain";
            this.RootElement.ApplyShapeToControl = true;
            this.SmallImageScalingSize = new System.Drawing.Size(32, 32);
            this.Text = "S-Trader";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
            this.statusBar1.ResumeLayout(false);
            this.statusBar1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblHalifaxGainSymbolCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            this.radLabel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblHalifaxIBSymbolCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEikonFeedSymbCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIQFeedSymbCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBarChartSymbCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblEsignalSymbCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStage5SymbolsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRithmicSymbolsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIBSymbolsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblGainCapitalSymbolsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFXCMSymbCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFXCMSymbCount1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentContainer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockingManager)).EndInit();
            this.DockingManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).EndInit();
            this.toolTabStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
