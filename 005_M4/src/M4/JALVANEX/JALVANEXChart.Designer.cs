namespace M4.JALVANEX
{
    partial class JALVANEXChart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JALVANEXChart));
            this.animTimer = new System.Windows.Forms.Timer(this.components);
            this.commandBarRowElement2 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.commandBarRowElement3 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.JALVANEX = new CustomUi.JALVANEX.RelativeRotationGraph();
            this.SeekBar = new CustomUi.JALVANEX.DateSeekBar();
            this.radThemeManager1 = new Telerik.WinControls.RadThemeManager();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.btnAddNewChart = new Telerik.WinControls.UI.CommandBarButton();
            this.btnTimeFrame = new Telerik.WinControls.UI.CommandBarDropDownButton();
            this.mnu1Tick = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu1Second = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu1Minute = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu5Minute = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu10Minute = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu15Minute = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu30Minute = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuHourly = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu2Hours = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu4Hours = new Telerik.WinControls.UI.RadMenuItem();
            this.mnu8Hours = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuDaily = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuWeekly = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuMonthly = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.mnuCustomInterval = new Telerik.WinControls.UI.RadMenuItem();
            this.btnShowFilterDialog = new Telerik.WinControls.UI.CommandBarButton();
            this.btnEditBasket = new Telerik.WinControls.UI.CommandBarButton();
            this.btnEditJALVANEXName = new Telerik.WinControls.UI.CommandBarButton();
            this.btnContrast = new Telerik.WinControls.UI.CommandBarButton();
            this.numTrailLength = new RadCommandBarSpinEditor();
            this.btnPlotType = new Telerik.WinControls.UI.CommandBarButton();
            this.btnPlayPause = new Telerik.WinControls.UI.CommandBarButton();
            this.btnTags = new Telerik.WinControls.UI.CommandBarButton();
            this.btnTrail = new Telerik.WinControls.UI.CommandBarButton();
            this.btnScheduler = new Telerik.WinControls.UI.CommandBarButton();
            this.btnBarChartHistory = new Telerik.WinControls.UI.CommandBarButton();
            this.AnimationTrackBar = new Telerik.WinControls.UI.RadTrackBar();
            this.commandBar = new Telerik.WinControls.UI.RadCommandBar();
            ((System.ComponentModel.ISupportInitialize)(this.AnimationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandBar)).BeginInit();
            this.commandBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // animTimer
            // 
            this.animTimer.Tick += new System.EventHandler(this.animTimer_Tick);
            // 
            // commandBarRowElement2
            // 
            this.commandBarRowElement2.MinSize = new System.Drawing.Size(25, 25);
            // 
            // commandBarRowElement3
            // 
            this.commandBarRowElement3.MinSize = new System.Drawing.Size(25, 25);
            // 
            // JALVANEX
            // 
            this.JALVANEX.AxisHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(199)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.JALVANEX.AxisMargin = 5;
            this.JALVANEX.AxisTitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.JALVANEX.AxisTitleMargin = 10;
            this.JALVANEX.AxisTitlesColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.JALVANEX.AxisXTitle = "JdK RS-Ratio";
            this.JALVANEX.AxisYTitle = "JdK RS-Momentum";
            this.JALVANEX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.JALVANEX.BottomLeftQuadrantColor = System.Drawing.Color.OrangeRed;
            this.JALVANEX.BottomLeftQuadrantTitle = "Lagging";
            this.JALVANEX.BottomRightQuadrantColor = System.Drawing.Color.Gold;
            this.JALVANEX.BottomRightQuadrantTitle = "Weakening";
            this.JALVANEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JALVANEX.DrawDottedGrid = true;
            this.JALVANEX.DrawLabels = true;
            this.JALVANEX.DrawTrails = true;
            this.JALVANEX.EndDate = new System.DateTime(0L);
            this.JALVANEX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.JALVANEX.GraphHeight = 355;
            this.JALVANEX.GraphWidth = 1159;
            this.JALVANEX.GridAlpha = 100;
            this.JALVANEX.GridAlphaLight = 80;
            this.JALVANEX.LabelsFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.JALVANEX.Location = new System.Drawing.Point(0, 119);
            this.JALVANEX.Name = "JALVANEX";
            this.JALVANEX.QuadrantAreaAlpha = 10;
            this.JALVANEX.QuadrantNamesFont = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.JALVANEX.QuadrantTitleMargin = 5;
            this.JALVANEX.Size = new System.Drawing.Size(1207, 378);
            this.JALVANEX.StartDate = new System.DateTime(0L);
            this.JALVANEX.TabIndex = 20;
            this.JALVANEX.TitleColor = System.Drawing.Color.LightBlue;
            this.JALVANEX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.JALVANEX.TopLeftQuadrantColor = System.Drawing.Color.SlateBlue;
            this.JALVANEX.TopLeftQuadrantTitle = "Improving";
            this.JALVANEX.TopRightQuadrantColor = System.Drawing.Color.SeaGreen;
            this.JALVANEX.TopRightQuadrantTitle = "Leading";
            this.JALVANEX.XScale = 100F;
            this.JALVANEX.YScale = 100F;
            this.JALVANEX.ZoomToSelectionOnLoad = true;
            // 
            // SeekBar
            // 
            this.SeekBar.AxisMargin = 5;
            this.SeekBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.SeekBar.DarkenColor = System.Drawing.Color.Black;
            this.SeekBar.DarkenOpacity = 50;
            this.SeekBar.DateFont = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SeekBar.DateOpacity = 200;
            this.SeekBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.SeekBar.DragColor = System.Drawing.SystemColors.HotTrack;
            this.SeekBar.FillColor = System.Drawing.Color.Silver;
            this.SeekBar.GrabWidth = 5;
            this.SeekBar.HighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.SeekBar.HighlightCursor = System.Windows.Forms.Cursors.SizeWE;
            this.SeekBar.Location = new System.Drawing.Point(0, 30);
            this.SeekBar.MaxTrailLength = 20;
            this.SeekBar.Name = "SeekBar";
            this.SeekBar.ShowTitle = true;
            this.SeekBar.Size = new System.Drawing.Size(1207, 89);
            this.SeekBar.StretchCursoror = System.Windows.Forms.Cursors.VSplit;
            this.SeekBar.TabIndex = 19;
            this.SeekBar.Title = null;
            this.SeekBar.TitleColor = System.Drawing.Color.DimGray;
            this.SeekBar.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.SeekBar.TitleMargin = 10;
            this.SeekBar.TrailLength = 5;
            this.SeekBar.TrailLengthChanged += new System.Action<CustomUi.JALVANEX.DateSeekBar, int>(this.SeekBar_TrailLengthChanged);
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            this.commandBarRowElement1.Text = "";
            this.commandBarRowElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarRowElement1.UseCompatibleTextRendering = false;
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.btnAddNewChart,
            this.btnTimeFrame,
            this.btnShowFilterDialog,
            this.btnEditBasket,
            this.btnEditJALVANEXName,
            this.btnContrast,
            this.numTrailLength,
            this.btnPlotType,
            this.btnPlayPause,
            this.btnTags,
            this.btnTrail,
            this.btnScheduler,
            this.btnBarChartHistory});
            this.commandBarStripElement1.Name = "commandBarStripElement1";
            this.commandBarStripElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.commandBarStripElement1.UseCompatibleTextRendering = false;
            // 
            // btnAddNewChart
            // 
            this.btnAddNewChart.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAddNewChart.DisplayName = "+";
            this.btnAddNewChart.DrawFill = false;
            this.btnAddNewChart.DrawImage = true;
            this.btnAddNewChart.DrawText = false;
            this.btnAddNewChart.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold);
            this.btnAddNewChart.ForeColor = System.Drawing.Color.Empty;
            this.btnAddNewChart.Image = global::M4.Properties.Resources._1_CreateNewJALVANEX_26x26_White;
            this.btnAddNewChart.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddNewChart.Name = "btnAddNewChart";
            this.btnAddNewChart.Opacity = 1D;
            this.btnAddNewChart.ShowHorizontalLine = false;
            this.btnAddNewChart.StretchHorizontally = false;
            this.btnAddNewChart.Text = "";
            this.btnAddNewChart.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btnAddNewChart.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAddNewChart.UseCompatibleTextRendering = false;
            this.btnAddNewChart.Click += new System.EventHandler(this.btnAddNewChart_Click);
            // 
            // btnTimeFrame
            // 
            this.btnTimeFrame.DisplayName = "commandBarDropDownButton1";
            this.btnTimeFrame.DrawFill = false;
            this.btnTimeFrame.DrawImage = false;
            this.btnTimeFrame.DrawText = true;
            this.btnTimeFrame.Image = ((System.Drawing.Image)(resources.GetObject("btnTimeFrame.Image")));
            this.btnTimeFrame.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnu1Tick,
            this.mnu1Second,
            this.mnu1Minute,
            this.mnu5Minute,
            this.mnu10Minute,
            this.mnu15Minute,
            this.mnu30Minute,
            this.mnuHourly,
            this.mnu2Hours,
            this.mnu4Hours,
            this.mnu8Hours,
            this.mnuDaily,
            this.mnuWeekly,
            this.mnuMonthly,
            this.radMenuSeparatorItem,
            this.mnuCustomInterval});
            this.btnTimeFrame.Name = "btnTimeFrame";
            this.btnTimeFrame.Text = "1D";
            this.btnTimeFrame.TextChanged += new System.EventHandler(this.btnTimeFrame_TextChanged);
            // 
            // mnu1Tick
            // 
            this.mnu1Tick.Name = "mnu1Tick";
            this.mnu1Tick.Text = "1 Tick";
            this.mnu1Tick.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu1Second
            // 
            this.mnu1Second.Name = "mnu1Second";
            this.mnu1Second.Text = "1 Second";
            this.mnu1Second.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu1Minute
            // 
            this.mnu1Minute.Name = "mnu1Minute";
            this.mnu1Minute.Text = "1 Minute";
            this.mnu1Minute.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu5Minute
            // 
            this.mnu5Minute.Name = "mnu5Minute";
            this.mnu5Minute.Text = "5 Minute";
            this.mnu5Minute.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu10Minute
            // 
            this.mnu10Minute.Name = "mnu10Minute";
            this.mnu10Minute.Text = "10 Minute";
            this.mnu10Minute.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu15Minute
            // 
            this.mnu15Minute.Name = "mnu15Minute";
            this.mnu15Minute.Text = "15 Minute";
            this.mnu15Minute.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu30Minute
            // 
            this.mnu30Minute.Name = "mnu30Minute";
            this.mnu30Minute.Text = "30 Minute";
            this.mnu30Minute.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuHourly
            // 
            this.mnuHourly.Name = "mnuHourly";
            this.mnuHourly.Text = "Hourly";
            this.mnuHourly.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu2Hours
            // 
            this.mnu2Hours.Name = "mnu2Hours";
            this.mnu2Hours.Text = "2 Hours";
            this.mnu2Hours.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu4Hours
            // 
            this.mnu4Hours.Name = "mnu4Hours";
            this.mnu4Hours.Text = "4 Hours";
            this.mnu4Hours.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnu8Hours
            // 
            this.mnu8Hours.Name = "mnu8Hours";
            this.mnu8Hours.Text = "8 Hours";
            this.mnu8Hours.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mnuDaily
            // 
            this.mnuDaily.Name = "mnuDaily";
            this.mnuDaily.Text = "Daily";
            // 
            // mnuWeekly
            // 
            this.mnuWeekly.Name = "mnuWeekly";
            this.mnuWeekly.Text = "Weekly";
            // 
            // mnuMonthly
            // 
            this.mnuMonthly.Name = "mnuMonthly";
            this.mnuMonthly.Text = "Monthly";
            this.mnuMonthly.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // radMenuSeparatorItem
            // 
            this.radMenuSeparatorItem.Name = "radMenuSeparatorItem";
            this.radMenuSeparatorItem.Text = "";
            this.radMenuSeparatorItem.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnuCustomInterval
            // 
            this.mnuCustomInterval.Name = "mnuCustomInterval";
            this.mnuCustomInterval.Text = "Custom";
            this.mnuCustomInterval.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // btnShowFilterDialog
            // 
            this.btnShowFilterDialog.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnShowFilterDialog.DisplayName = "commandBarButton2";
            this.btnShowFilterDialog.Image = global::M4.Properties.Resources._2_JALVANEX_Filter_Dialog_26x26_White;
            this.btnShowFilterDialog.Name = "btnShowFilterDialog";
            this.btnShowFilterDialog.Text = "";
            this.btnShowFilterDialog.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnShowFilterDialog.UseCompatibleTextRendering = false;
            this.btnShowFilterDialog.Click += new System.EventHandler(this.btnShowFilterDialog_Click);
            // 
            // btnEditBasket
            // 
            this.btnEditBasket.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnEditBasket.DisplayName = "commandBarButton3";
            this.btnEditBasket.Image = global::M4.Properties.Resources._4_EditBasket_Dialog_White;
            this.btnEditBasket.Name = "btnEditBasket";
            this.btnEditBasket.Text = "";
            this.btnEditBasket.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnEditBasket.UseCompatibleTextRendering = false;
            this.btnEditBasket.Click += new System.EventHandler(this.btnEditBasket_Click);
            // 
            // btnEditJALVANEXName
            // 
            this.btnEditJALVANEXName.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnEditJALVANEXName.DisplayName = "commandBarButton3";
            this.btnEditJALVANEXName.Image = global::M4.Properties.Resources._5_Edit_JALVANEXName_Dialog_26x26_White;
            this.btnEditJALVANEXName.Name = "btnEditJALVANEXName";
            this.btnEditJALVANEXName.Text = "";
            this.btnEditJALVANEXName.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnEditJALVANEXName.UseCompatibleTextRendering = false;
            this.btnEditJALVANEXName.Click += new System.EventHandler(this.btnEditJALVANEXName_Click);
            // 
            // btnContrast
            // 
            this.btnContrast.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnContrast.DisplayName = "commandBarButton3";
            this.btnContrast.Image = global::M4.Properties.Resources._6_Contrast_26x26_White;
            this.btnContrast.Name = "btnContrast";
            this.btnContrast.Text = "";
            this.btnContrast.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnContrast.UseCompatibleTextRendering = false;
            this.btnContrast.Click += new System.EventHandler(this.btnContrast_Click);
            // 
            // numTrailLength
            // 
            this.numTrailLength.AutoSize = false;
            this.numTrailLength.Bounds = new System.Drawing.Rectangle(0, 0, 48, 28);
            this.numTrailLength.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numTrailLength.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTrailLength.Name = "numTrailLength";
            this.numTrailLength.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTrailLength.ValueChanged += new System.EventHandler(this.numTrailLength_ValueChanged);
            // 
            // btnPlotType
            // 
            this.btnPlotType.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPlotType.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPlotType.DisplayName = "commandBarButton3";
            this.btnPlotType.Image = global::M4.Properties.Resources._8_Plot_Type_26x26_White;
            this.btnPlotType.Name = "btnPlotType";
            this.btnPlotType.Text = "";
            this.btnPlotType.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPlotType.UseCompatibleTextRendering = false;
            this.btnPlotType.Click += new System.EventHandler(this.btnPlotType_Click);
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.BorderBoxStyle = Telerik.WinControls.BorderBoxStyle.SingleBorder;
            this.btnPlayPause.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPlayPause.Image = global::M4.Properties.Resources._9_Play_26x26_White;
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Text = "";
            this.btnPlayPause.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPlayPause.UseCompatibleTextRendering = false;
            this.btnPlayPause.Click += new System.EventHandler(this.btnPlayPause_Click);
            // 
            // btnTags
            // 
            this.btnTags.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTags.DisplayName = "commandBarButton3";
            this.btnTags.Image = global::M4.Properties.Resources._10_Tags_26x26_White;
            this.btnTags.Name = "btnTags";
            this.btnTags.Text = "";
            this.btnTags.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTags.UseCompatibleTextRendering = false;
            this.btnTags.Click += new System.EventHandler(this.btnTags_Click);
            // 
            // btnTrail
            // 
            this.btnTrail.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTrail.DisplayName = "commandBarButton3";
            this.btnTrail.Image = global::M4.Properties.Resources._11_Trail_26x26_White;
            this.btnTrail.Name = "btnTrail";
            this.btnTrail.Text = "";
            this.btnTrail.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTrail.UseCompatibleTextRendering = false;
            this.btnTrail.Click += new System.EventHandler(this.btnTrail_Click);
            // 
            // btnScheduler
            // 
            this.btnScheduler.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnScheduler.DisplayName = "commandBarButton3";
            this.btnScheduler.Image = global::M4.Properties.Resources._12_Scheduler_26x26_White;
            this.btnScheduler.Name = "btnScheduler";
            this.btnScheduler.Text = "";
            this.btnScheduler.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnScheduler.UseCompatibleTextRendering = false;
            this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
            // 
            // btnBarChartHistory
            // 
            this.btnBarChartHistory.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBarChartHistory.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnBarChartHistory.DisplayName = "commandBarButton3";
            this.btnBarChartHistory.Image = global::M4.Properties.Resources._13_BarChartHistory_26x26_White;
            this.btnBarChartHistory.Name = "btnBarChartHistory";
            this.btnBarChartHistory.Text = "";
            this.btnBarChartHistory.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnBarChartHistory.UseCompatibleTextRendering = false;
            this.btnBarChartHistory.Click += new System.EventHandler(this.btnBarChartHistory_Click);
            // 
            // AnimationTrackBar
            // 
            this.AnimationTrackBar.BackColor = System.Drawing.Color.Transparent;
            this.AnimationTrackBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.AnimationTrackBar.LargeChange = 10;
            this.AnimationTrackBar.Location = new System.Drawing.Point(1037, 0);
            this.AnimationTrackBar.Maximum = 100F;
            this.AnimationTrackBar.Minimum = 1F;
            this.AnimationTrackBar.Name = "AnimationTrackBar";
            this.AnimationTrackBar.Padding = new System.Windows.Forms.Padding(5);
            this.AnimationTrackBar.Size = new System.Drawing.Size(170, 24);
            this.AnimationTrackBar.SmallChange = 2;
            this.AnimationTrackBar.SmallTickFrequency = 2;
            this.AnimationTrackBar.TabIndex = 16;
            this.AnimationTrackBar.ThemeName = "VisualStudio2012Dark";
            this.AnimationTrackBar.TickStyle = Telerik.WinControls.Enumerations.TickStyles.None;
            this.AnimationTrackBar.Value = 75F;
            this.AnimationTrackBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.AnimationTrackBar_PositionChanged);
            // 
            // commandBar
            // 
            this.commandBar.Controls.Add(this.AnimationTrackBar);
            this.commandBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.commandBar.Location = new System.Drawing.Point(0, 0);
            this.commandBar.Name = "commandBar";
            this.commandBar.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.commandBar.Size = new System.Drawing.Size(1207, 30);
            this.commandBar.TabIndex = 7;
            this.commandBar.Text = "radCommandBar1";
            this.commandBar.ThemeName = "VisualStudio2012Dark";
            // 
            // JALVANEXChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            this.Controls.Add(this.JALVANEX);
            this.Controls.Add(this.SeekBar);
            this.Controls.Add(this.commandBar);
            this.DoubleBuffered = true;
            this.Name = "JALVANEXChart";
            this.Size = new System.Drawing.Size(1207, 497);
            ((System.ComponentModel.ISupportInitialize)(this.AnimationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commandBar)).EndInit();
            this.commandBar.ResumeLayout(false);
            this.commandBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public CustomUi.JALVANEX.DateSeekBar SeekBar;
        public CustomUi.JALVANEX.RelativeRotationGraph JALVANEX;
        private System.Windows.Forms.Timer animTimer;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement2;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement3;
        private Telerik.WinControls.RadThemeManager radThemeManager1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton btnAddNewChart;
        private Telerik.WinControls.UI.CommandBarButton btnShowFilterDialog;
        private Telerik.WinControls.UI.CommandBarButton btnEditBasket;
        private Telerik.WinControls.UI.CommandBarButton btnEditJALVANEXName;
        private Telerik.WinControls.UI.CommandBarButton btnContrast;
        private RadCommandBarSpinEditor numTrailLength;
        private Telerik.WinControls.UI.CommandBarButton btnPlotType;
        private Telerik.WinControls.UI.CommandBarButton btnPlayPause;
        private Telerik.WinControls.UI.CommandBarButton btnTags;
        private Telerik.WinControls.UI.CommandBarButton btnTrail;
        private Telerik.WinControls.UI.CommandBarButton btnScheduler;
        private Telerik.WinControls.UI.CommandBarButton btnBarChartHistory;
        private Telerik.WinControls.UI.RadCommandBar commandBar;
        private Telerik.WinControls.UI.RadTrackBar AnimationTrackBar;
        private Telerik.WinControls.UI.CommandBarDropDownButton btnTimeFrame;
        private Telerik.WinControls.UI.RadMenuItem mnu1Tick;
        private Telerik.WinControls.UI.RadMenuItem mnu1Second;
        private Telerik.WinControls.UI.RadMenuItem mnu1Minute;
        private Telerik.WinControls.UI.RadMenuItem mnu5Minute;
        private Telerik.WinControls.UI.RadMenuItem mnu10Minute;
        private Telerik.WinControls.UI.RadMenuItem mnu15Minute;
        private Telerik.WinControls.UI.RadMenuItem mnu30Minute;
        private Telerik.WinControls.UI.RadMenuItem mnuHourly;
        private Telerik.WinControls.UI.RadMenuItem mnu2Hours;
        private Telerik.WinControls.UI.RadMenuItem mnu4Hours;
        private Telerik.WinControls.UI.RadMenuItem mnu8Hours;
        private Telerik.WinControls.UI.RadMenuItem mnuDaily;
        private Telerik.WinControls.UI.RadMenuItem mnuWeekly;
        private Telerik.WinControls.UI.RadMenuItem mnuMonthly;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem;
        private Telerik.WinControls.UI.RadMenuItem mnuCustomInterval;
    }
}
