namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    partial class ctlLightningChartSingleSymbol
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpPanel;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private CutomUI.ctlColorSelector pnlZoomBarLinkColor;
        private CutomUI.ctlColorSelector pnlColorSchemeLinkColor;
        private CutomUI.ctlColorSelector pnlScatterPloteLinkColor;
        private CutomUI.ctlColorSelector pnlTemplateLinkColor;
        private CutomUI.ctlColorSelector pnlSymbolLinkColor;
        private Telerik.WinControls.UI.RadTextBox txtSymbol;
        private CutomUI.ctlColorSelector pnlIntervalLinkColor;
        private Telerik.WinControls.UI.RadDropDownList cmbColorScheme;
        private Telerik.WinControls.UI.RadDropDownList cmbTemplate;
        private Telerik.WinControls.UI.RadDropDownList cmbInterval;
        private Telerik.WinControls.UI.RadDropDownList cmbScatterPlot;
        private Telerik.WinControls.UI.RadLabel lblViewTemplates;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private System.Windows.Forms.TableLayoutPanel tlpColorScheme;
        private Telerik.WinControls.UI.RadLabel lblSymbolName;
        private System.Windows.Forms.Panel panelZoomBar;
        private LightningChartLib.WinForms.Charting.LightningChart lightningChart1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlLightningChartSingleSymbol));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panelZoomBar = new System.Windows.Forms.Panel();
            this.pnlZoomBarLinkColor = new CutomUI.ctlColorSelector();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.cmbColorScheme = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbTemplate = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbInterval = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbScatterPlot = new Telerik.WinControls.UI.RadDropDownList();
            this.pnlColorSchemeLinkColor = new CutomUI.ctlColorSelector();
            this.pnlScatterPloteLinkColor = new CutomUI.ctlColorSelector();
            this.pnlTemplateLinkColor = new CutomUI.ctlColorSelector();
            this.pnlIntervalLinkColor = new CutomUI.ctlColorSelector();
            this.pnlSymbolLinkColor = new CutomUI.ctlColorSelector();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.tlpColorScheme = new System.Windows.Forms.TableLayoutPanel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.lblViewTemplates = new Telerik.WinControls.UI.RadLabel();
            this.lblSymbolName = new Telerik.WinControls.UI.RadLabel();
            this.lightningChart1 = new LightningChartLib.WinForms.Charting.LightningChart();
            this.tlpPanel.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorScheme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScatterPlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            this.tlpColorScheme.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblViewTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbolName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpPanel
            // 
            this.tlpPanel.ColumnCount = 1;
            this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel.Controls.Add(this.panelZoomBar, 0, 3);
            this.tlpPanel.Controls.Add(this.pnlZoomBarLinkColor, 0, 2);
            this.tlpPanel.Controls.Add(this.tlpButtons, 0, 0);
            this.tlpPanel.Controls.Add(this.lightningChart1, 0, 1);
            this.tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpPanel.Name = "tlpPanel";
            this.tlpPanel.RowCount = 4;
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpPanel.Size = new System.Drawing.Size(800, 450);
            this.tlpPanel.TabIndex = 0;
            // 
            // panelZoomBar
            // 
            this.panelZoomBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelZoomBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelZoomBar.Location = new System.Drawing.Point(3, 373);
            this.panelZoomBar.Name = "panelZoomBar";
            this.panelZoomBar.Size = new System.Drawing.Size(794, 74);
            this.panelZoomBar.TabIndex = 2;
            this.panelZoomBar.Paint += new System.Windows.Forms.PaintEventHandler(this.panelZoomBar_Paint);
            // 
            // pnlZoomBarLinkColor
            // 
            this.pnlZoomBarLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlZoomBarLinkColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlZoomBarLinkColor.Location = new System.Drawing.Point(3, 363);
            this.pnlZoomBarLinkColor.Name = "pnlZoomBarLinkColor";
            this.pnlZoomBarLinkColor.ShowBasicColors = true;
            this.pnlZoomBarLinkColor.ShowCustomColors = true;
            this.pnlZoomBarLinkColor.ShowProfessionalColors = true;
            this.pnlZoomBarLinkColor.ShowSystemColors = true;
            this.pnlZoomBarLinkColor.ShowWebColors = true;
            this.pnlZoomBarLinkColor.Size = new System.Drawing.Size(794, 4);
            this.pnlZoomBarLinkColor.TabIndex = 26;
            this.pnlZoomBarLinkColor.Value = System.Drawing.Color.White;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 5;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.Controls.Add(this.cmbColorScheme, 0, 1);
            this.tlpButtons.Controls.Add(this.cmbTemplate, 0, 1);
            this.tlpButtons.Controls.Add(this.cmbInterval, 0, 1);
            this.tlpButtons.Controls.Add(this.cmbScatterPlot, 0, 1);
            this.tlpButtons.Controls.Add(this.pnlColorSchemeLinkColor, 1, 0);
            this.tlpButtons.Controls.Add(this.pnlScatterPloteLinkColor, 4, 0);
            this.tlpButtons.Controls.Add(this.pnlTemplateLinkColor, 3, 0);
            this.tlpButtons.Controls.Add(this.pnlIntervalLinkColor, 1, 0);
            this.tlpButtons.Controls.Add(this.pnlSymbolLinkColor, 0, 0);
            this.tlpButtons.Controls.Add(this.txtSymbol, 0, 1);
            this.tlpButtons.Controls.Add(this.tlpColorScheme, 3, 2);
            this.tlpButtons.Controls.Add(this.lblViewTemplates, 2, 2);
            this.tlpButtons.Controls.Add(this.lblSymbolName, 0, 2);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(3, 3);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 3;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpButtons.Size = new System.Drawing.Size(794, 69);
            this.tlpButtons.TabIndex = 0;
            // 
            // cmbColorScheme
            // 
            this.cmbColorScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbColorScheme.Location = new System.Drawing.Point(161, 13);
            this.cmbColorScheme.Name = "cmbColorScheme";
            this.cmbColorScheme.Size = new System.Drawing.Size(152, 28);
            this.cmbColorScheme.TabIndex = 31;
            this.cmbColorScheme.ThemeName = "VisualStudio2012Dark";
            this.cmbColorScheme.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbColorScheme_SelectedIndexChanged);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTemplate.Location = new System.Drawing.Point(319, 13);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(152, 28);
            this.cmbTemplate.TabIndex = 30;
            this.cmbTemplate.ThemeName = "VisualStudio2012Dark";
            this.cmbTemplate.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // cmbInterval
            // 
            this.cmbInterval.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbInterval.Location = new System.Drawing.Point(477, 13);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(152, 28);
            this.cmbInterval.TabIndex = 29;
            this.cmbInterval.ThemeName = "VisualStudio2012Dark";
            this.cmbInterval.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbInterval_SelectedIndexChanged);
            // 
            // cmbScatterPlot
            // 
            this.cmbScatterPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbScatterPlot.Location = new System.Drawing.Point(635, 13);
            this.cmbScatterPlot.Name = "cmbScatterPlot";
            this.cmbScatterPlot.Size = new System.Drawing.Size(156, 28);
            this.cmbScatterPlot.TabIndex = 28;
            this.cmbScatterPlot.ThemeName = "VisualStudio2012Dark";
            this.cmbScatterPlot.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbScatterPlot_SelectedIndexChanged);
            // 
            // pnlColorSchemeLinkColor
            // 
            this.pnlColorSchemeLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlColorSchemeLinkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColorSchemeLinkColor.Location = new System.Drawing.Point(319, 3);
            this.pnlColorSchemeLinkColor.Name = "pnlColorSchemeLinkColor";
            this.pnlColorSchemeLinkColor.ShowBasicColors = true;
            this.pnlColorSchemeLinkColor.ShowCustomColors = true;
            this.pnlColorSchemeLinkColor.ShowProfessionalColors = true;
            this.pnlColorSchemeLinkColor.ShowSystemColors = true;
            this.pnlColorSchemeLinkColor.ShowWebColors = true;
            this.pnlColorSchemeLinkColor.Size = new System.Drawing.Size(152, 4);
            this.pnlColorSchemeLinkColor.TabIndex = 26;
            this.pnlColorSchemeLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlScatterPloteLinkColor
            // 
            this.pnlScatterPloteLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlScatterPloteLinkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScatterPloteLinkColor.Location = new System.Drawing.Point(635, 3);
            this.pnlScatterPloteLinkColor.Name = "pnlScatterPloteLinkColor";
            this.pnlScatterPloteLinkColor.ShowBasicColors = true;
            this.pnlScatterPloteLinkColor.ShowCustomColors = true;
            this.pnlScatterPloteLinkColor.ShowProfessionalColors = true;
            this.pnlScatterPloteLinkColor.ShowSystemColors = true;
            this.pnlScatterPloteLinkColor.ShowWebColors = true;
            this.pnlScatterPloteLinkColor.Size = new System.Drawing.Size(156, 4);
            this.pnlScatterPloteLinkColor.TabIndex = 25;
            this.pnlScatterPloteLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlTemplateLinkColor
            // 
            this.pnlTemplateLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlTemplateLinkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTemplateLinkColor.Location = new System.Drawing.Point(477, 3);
            this.pnlTemplateLinkColor.Name = "pnlTemplateLinkColor";
            this.pnlTemplateLinkColor.ShowBasicColors = true;
            this.pnlTemplateLinkColor.ShowCustomColors = true;
            this.pnlTemplateLinkColor.ShowProfessionalColors = true;
            this.pnlTemplateLinkColor.ShowSystemColors = true;
            this.pnlTemplateLinkColor.ShowWebColors = true;
            this.pnlTemplateLinkColor.Size = new System.Drawing.Size(152, 4);
            this.pnlTemplateLinkColor.TabIndex = 24;
            this.pnlTemplateLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlIntervalLinkColor
            // 
            this.pnlIntervalLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlIntervalLinkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntervalLinkColor.Location = new System.Drawing.Point(161, 3);
            this.pnlIntervalLinkColor.Name = "pnlIntervalLinkColor";
            this.pnlIntervalLinkColor.ShowBasicColors = true;
            this.pnlIntervalLinkColor.ShowCustomColors = true;
            this.pnlIntervalLinkColor.ShowProfessionalColors = true;
            this.pnlIntervalLinkColor.ShowSystemColors = true;
            this.pnlIntervalLinkColor.ShowWebColors = true;
            this.pnlIntervalLinkColor.Size = new System.Drawing.Size(152, 4);
            this.pnlIntervalLinkColor.TabIndex = 22;
            this.pnlIntervalLinkColor.Value = System.Drawing.Color.White;
            // 
            // pnlSymbolLinkColor
            // 
            this.pnlSymbolLinkColor.BackColor = System.Drawing.Color.White;
            this.pnlSymbolLinkColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSymbolLinkColor.Location = new System.Drawing.Point(3, 3);
            this.pnlSymbolLinkColor.Name = "pnlSymbolLinkColor";
            this.pnlSymbolLinkColor.ShowBasicColors = true;
            this.pnlSymbolLinkColor.ShowCustomColors = true;
            this.pnlSymbolLinkColor.ShowProfessionalColors = true;
            this.pnlSymbolLinkColor.ShowSystemColors = true;
            this.pnlSymbolLinkColor.ShowWebColors = true;
            this.pnlSymbolLinkColor.Size = new System.Drawing.Size(152, 4);
            this.pnlSymbolLinkColor.TabIndex = 23;
            this.pnlSymbolLinkColor.Value = System.Drawing.Color.White;
            // 
            // txtSymbol
            // 
            this.txtSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSymbol.Location = new System.Drawing.Point(3, 13);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.NullText = "Symbol";
            this.txtSymbol.Size = new System.Drawing.Size(152, 28);
            this.txtSymbol.TabIndex = 27;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpColorScheme
            // 
            this.tlpColorScheme.ColumnCount = 2;
            this.tlpColorScheme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpColorScheme.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpColorScheme.Controls.Add(this.radLabel1, 0, 0);
            this.tlpColorScheme.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpColorScheme.Location = new System.Drawing.Point(477, 47);
            this.tlpColorScheme.Name = "tlpColorScheme";
            this.tlpColorScheme.RowCount = 1;
            this.tlpColorScheme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpColorScheme.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpColorScheme.Size = new System.Drawing.Size(152, 19);
            this.tlpColorScheme.TabIndex = 33;
            // 
            // radLabel1
            // 
            this.radLabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radLabel1.Location = new System.Drawing.Point(3, 3);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(70, 13);
            this.radLabel1.TabIndex = 33;
            this.radLabel1.Text = "<html><u>View Scheme</u></html>";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // lblViewTemplates
            // 
            this.lblViewTemplates.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewTemplates.Location = new System.Drawing.Point(319, 47);
            this.lblViewTemplates.Name = "lblViewTemplates";
            this.lblViewTemplates.Size = new System.Drawing.Size(81, 17);
            this.lblViewTemplates.TabIndex = 32;
            this.lblViewTemplates.Text = "<html><u>View Templates</u></html>";
            this.lblViewTemplates.ThemeName = "VisualStudio2012Dark";
            this.lblViewTemplates.Click += new System.EventHandler(this.lblViewTemplates_Click);
            // 
            // lblSymbolName
            // 
            this.lblSymbolName.Location = new System.Drawing.Point(3, 47);
            this.lblSymbolName.Name = "lblSymbolName";
            this.lblSymbolName.Size = new System.Drawing.Size(27, 18);
            this.lblSymbolName.TabIndex = 34;
            this.lblSymbolName.Text = "Line";
            this.lblSymbolName.ThemeName = "VisualStudio2012Dark";
            // 
            // lightningChart1
            // 
            this.lightningChart1.ActiveView = LightningChartLib.WinForms.Charting.ActiveView.ViewXY;
            this.lightningChart1.Background = ((LightningChartLib.WinForms.Charting.Fill)(resources.GetObject("lightningChart1.Background")));
            this.lightningChart1.ChartManager = null;
            this.lightningChart1.ColorTheme = LightningChartLib.WinForms.Charting.ColorTheme.Dark;
            this.lightningChart1.CustomDynamicTheme = ((LightningChartLib.WinForms.Charting.ThemeBasics)(resources.GetObject("lightningChart1.CustomDynamicTheme")));
            this.lightningChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightningChart1.Location = new System.Drawing.Point(3, 78);
            this.lightningChart1.MinimumSize = new System.Drawing.Size(110, 90);
            this.lightningChart1.Name = "lightningChart1";
            this.lightningChart1.Options = ((LightningChartLib.WinForms.Charting.ChartOptions)(resources.GetObject("lightningChart1.Options")));
            this.lightningChart1.OutputStream = null;
            this.lightningChart1.RenderOptions = ((LightningChartLib.WinForms.Charting.Views.RenderOptionsCommon)(resources.GetObject("lightningChart1.RenderOptions")));
            this.lightningChart1.Size = new System.Drawing.Size(794, 279);
            this.lightningChart1.TabIndex = 27;
            this.lightningChart1.Title = ((LightningChartLib.WinForms.Charting.Titles.ChartTitle)(resources.GetObject("lightningChart1.Title")));
            this.lightningChart1.View3D = ((LightningChartLib.WinForms.Charting.Views.View3D.View3D)(resources.GetObject("lightningChart1.View3D")));
            this.lightningChart1.ViewPie3D = ((LightningChartLib.WinForms.Charting.Views.ViewPie3D.ViewPie3D)(resources.GetObject("lightningChart1.ViewPie3D")));
            this.lightningChart1.ViewPolar = ((LightningChartLib.WinForms.Charting.Views.ViewPolar.ViewPolar)(resources.GetObject("lightningChart1.ViewPolar")));
            this.lightningChart1.ViewSmith = ((LightningChartLib.WinForms.Charting.Views.ViewSmith.ViewSmith)(resources.GetObject("lightningChart1.ViewSmith")));
            this.lightningChart1.ViewXY = ((LightningChartLib.WinForms.Charting.Views.ViewXY.ViewXY)(resources.GetObject("lightningChart1.ViewXY")));
            // 
            // ctlLightningChartSingleSymbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.tlpPanel);
            this.Name = "ctlLightningChartSingleSymbol";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "ctlLightningChartSingleSymbol";
            this.ThemeName = "VisualStudio2012Dark";
            this.tlpPanel.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbColorScheme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbScatterPlot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            this.tlpColorScheme.ResumeLayout(false);
            this.tlpColorScheme.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblViewTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSymbolName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
