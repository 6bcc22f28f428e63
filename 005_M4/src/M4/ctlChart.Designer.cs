using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4
{
    partial class ctlChart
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
            this.tlpChart = new System.Windows.Forms.TableLayoutPanel();
            this.StockChartX1 = new AxSTOCKCHARTXLib.AxStockChartX();
            this.pnlConsensus = new System.Windows.Forms.Panel();
            this.rtbConsensus = new System.Windows.Forms.RichTextBox();
            this.guage1 = new AGaugeApp.AGauge();
            this.cmbConcensuEA = new Telerik.WinControls.UI.RadDropDownList();
            this.numConsensusPeriods = new Telerik.WinControls.UI.RadSpinEditor();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.btnConsensuGo = new Telerik.WinControls.UI.RadButton();
            this.cmdRefresh = new Telerik.WinControls.UI.RadButton();
            this.cmdHide = new Telerik.WinControls.UI.RadButton();
            this.ctmLines = new Telerik.WinControls.UI.RadContextMenu();
            this.mnuChartInterval = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuChartColorLink = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertIndicator = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuInsertCustomIndicator = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuShowHideVolume = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExpertAdvisors = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuConsensusReport = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPatternRecognition = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuTradingAndOrderRouting = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuViewScaleType = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuEditChartName = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPopoutChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartAsTemplate = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChart = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuSaveChartImage = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuExportToExcel = new Telerik.WinControls.UI.RadMenuItem();
            this.mnuPrintChart = new Telerik.WinControls.UI.RadMenuItem();
            this.tlpChart.SuspendLayout();
            this.pnlConsensus.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpChart
            // 
            this.tlpChart.ColumnCount = 3;
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChart.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChart.Controls.Add(this.StockChartX1, 0, 0);
            this.tlpChart.Controls.Add(this.pnlConsensus, 1, 0);
            this.tlpChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChart.Location = new System.Drawing.Point(0, 0);
            this.tlpChart.Margin = new System.Windows.Forms.Padding(0);
            this.tlpChart.Name = "tlpChart";
            this.tlpChart.RowCount = 1;
            this.tlpChart.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChart.Size = new System.Drawing.Size(800, 450);
            this.tlpChart.TabIndex = 0;
            // 
            // StockChartX1
            // 
            this.StockChartX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StockChartX1.Location = new System.Drawing.Point(0, 0);
            this.StockChartX1.Margin = new System.Windows.Forms.Padding(0);
            this.StockChartX1.Name = "StockChartX1";
            this.StockChartX1.Size = new System.Drawing.Size(800, 450);
            this.StockChartX1.TabIndex = 0;
            // 
            // pnlConsensus
            // 
            this.pnlConsensus.Controls.Add(this.rtbConsensus);
            this.pnlConsensus.Controls.Add(this.guage1);
            this.pnlConsensus.Controls.Add(this.cmbConcensuEA);
            this.pnlConsensus.Controls.Add(this.numConsensusPeriods);
            this.pnlConsensus.Controls.Add(this.label3);
            this.pnlConsensus.Controls.Add(this.btnConsensuGo);
            this.pnlConsensus.Controls.Add(this.cmdRefresh);
            this.pnlConsensus.Controls.Add(this.cmdHide);
            this.pnlConsensus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConsensus.Name = "pnlConsensus";
            this.pnlConsensus.Size = new System.Drawing.Size(280, 450);
            this.pnlConsensus.TabIndex = 1;
            this.pnlConsensus.Visible = false;
            // 
            // cmbConcensuEA
            // 
            this.cmbConcensuEA.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbConcensuEA.Location = new System.Drawing.Point(8, 8);
            this.cmbConcensuEA.Name = "cmbConcensuEA";
            this.cmbConcensuEA.Size = new System.Drawing.Size(264, 24);
            this.cmbConcensuEA.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 40);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 18);
            this.label3.TabIndex = 1;
            this.label3.Text = "Periods";
            // 
            // numConsensusPeriods
            // 
            this.numConsensusPeriods.Location = new System.Drawing.Point(110, 38);
            this.numConsensusPeriods.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numConsensusPeriods.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numConsensusPeriods.Name = "numConsensusPeriods";
            this.numConsensusPeriods.Size = new System.Drawing.Size(80, 24);
            this.numConsensusPeriods.TabIndex = 2;
            this.numConsensusPeriods.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // btnConsensuGo
            // 
            this.btnConsensuGo.Location = new System.Drawing.Point(200, 38);
            this.btnConsensuGo.Name = "btnConsensuGo";
            this.btnConsensuGo.Size = new System.Drawing.Size(72, 24);
            this.btnConsensuGo.TabIndex = 3;
            this.btnConsensuGo.Text = "Go";
            // 
            // guage1
            // 
            this.guage1.Location = new System.Drawing.Point(8, 70);
            this.guage1.MaxValue = 100F;
            this.guage1.MinValue = -100F;
            this.guage1.Name = "guage1";
            this.guage1.Size = new System.Drawing.Size(264, 150);
            this.guage1.TabIndex = 4;
            // 
            // rtbConsensus
            // 
            this.rtbConsensus.Location = new System.Drawing.Point(8, 228);
            this.rtbConsensus.Name = "rtbConsensus";
            this.rtbConsensus.Size = new System.Drawing.Size(264, 180);
            this.rtbConsensus.TabIndex = 5;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Location = new System.Drawing.Point(8, 416);
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(126, 24);
            this.cmdRefresh.TabIndex = 6;
            this.cmdRefresh.Text = "Refresh";
            // 
            // cmdHide
            // 
            this.cmdHide.Location = new System.Drawing.Point(146, 416);
            this.cmdHide.Name = "cmdHide";
            this.cmdHide.Size = new System.Drawing.Size(126, 24);
            this.cmdHide.TabIndex = 7;
            this.cmdHide.Text = "Hide";
            // 
            // ctmLines
            // 
            this.ctmLines.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.mnuChartInterval,
            this.mnuChartColorLink,
            this.mnuInsertIndicator,
            this.mnuInsertCustomIndicator,
            this.mnuShowHideVolume,
            this.mnuExpertAdvisors,
            this.mnuConsensusReport,
            this.mnuPatternRecognition,
            this.mnuTradingAndOrderRouting,
            this.mnuViewScaleType,
            this.mnuEditChartName,
            this.mnuPopoutChart,
            this.mnuSaveChartAsTemplate,
            this.mnuSaveChart,
            this.mnuSaveChartImage,
            this.mnuExportToExcel,
            this.mnuPrintChart});
            // 
            // mnuChartInterval
            // 
            this.mnuChartInterval.Name = "mnuChartInterval";
            this.mnuChartInterval.Text = "Chart Interval";
            // 
            // mnuChartColorLink
            // 
            this.mnuChartColorLink.Name = "mnuChartColorLink";
            this.mnuChartColorLink.Text = "Color Link";
            // 
            // mnuInsertIndicator
            // 
            this.mnuInsertIndicator.Name = "mnuInsertIndicator";
            this.mnuInsertIndicator.Text = "Insert Indicator";
            // 
            // mnuInsertCustomIndicator
            // 
            this.mnuInsertCustomIndicator.Name = "mnuInsertCustomIndicator";
            this.mnuInsertCustomIndicator.Text = "Insert Quant Script Studies";
            // 
            // mnuShowHideVolume
            // 
            this.mnuShowHideVolume.Name = "mnuShowHideVolume";
            this.mnuShowHideVolume.Text = "Show Volume";
            // 
            // mnuExpertAdvisors
            // 
            this.mnuExpertAdvisors.Name = "mnuExpertAdvisors";
            this.mnuExpertAdvisors.Text = "Expert Advisors";
            // 
            // mnuConsensusReport
            // 
            this.mnuConsensusReport.Name = "mnuConsensusReport";
            this.mnuConsensusReport.Text = "Consensus Report";
            // 
            // mnuPatternRecognition
            // 
            this.mnuPatternRecognition.Name = "mnuPatternRecognition";
            this.mnuPatternRecognition.Text = "Pattern Recognition";
            // 
            // mnuTradingAndOrderRouting
            // 
            this.mnuTradingAndOrderRouting.Name = "mnuTradingAndOrderRouting";
            this.mnuTradingAndOrderRouting.Text = "Trading And Order Routing";
            // 
            // mnuViewScaleType
            // 
            this.mnuViewScaleType.Name = "mnuViewScaleType";
            this.mnuViewScaleType.Text = "Semi-Log Scale";
            // 
            // mnuEditChartName
            // 
            this.mnuEditChartName.Name = "mnuEditChartName";
            this.mnuEditChartName.Text = "Edit Chart Name";
            // 
            // mnuPopoutChart
            // 
            this.mnuPopoutChart.Name = "mnuPopoutChart";
            this.mnuPopoutChart.Text = "Popout Chart";
            // 
            // mnuSaveChartAsTemplate
            // 
            this.mnuSaveChartAsTemplate.Name = "mnuSaveChartAsTemplate";
            this.mnuSaveChartAsTemplate.Text = "Save Chart As Template";
            // 
            // mnuSaveChart
            // 
            this.mnuSaveChart.Name = "mnuSaveChart";
            this.mnuSaveChart.Text = "Save Chart";
            // 
            // mnuSaveChartImage
            // 
            this.mnuSaveChartImage.Name = "mnuSaveChartImage";
            this.mnuSaveChartImage.Text = "Save Chart Image";
            // 
            // mnuExportToExcel
            // 
            this.mnuExportToExcel.Name = "mnuExportToExcel";
            this.mnuExportToExcel.Text = "Export To Excel";
            // 
            // mnuPrintChart
            // 
            this.mnuPrintChart.Name = "mnuPrintChart";
            this.mnuPrintChart.Text = "Print Chart";
            // 
            // ctlChart
            // 
            this.Controls.Add(this.tlpChart);
            this.Name = "ctlChart";
            this.Size = new System.Drawing.Size(800, 450);
            this.Tag = "ctlChart";
            this.tlpChart.ResumeLayout(false);
            this.pnlConsensus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tlpChart;
        public AxSTOCKCHARTXLib.AxStockChartX StockChartX1;
        internal Panel pnlConsensus;
        private RichTextBox rtbConsensus;
        private AGaugeApp.AGauge guage1;
        internal RadDropDownList cmbConcensuEA;
        internal RadSpinEditor numConsensusPeriods;
        private RadLabel label3;
        private RadButton btnConsensuGo;
        internal RadButton cmdRefresh;
        internal RadButton cmdHide;
        internal RadContextMenu ctmLines;
        private RadMenuItem mnuChartInterval;
        private RadMenuItem mnuChartColorLink;
        private RadMenuItem mnuInsertIndicator;
        private RadMenuItem mnuInsertCustomIndicator;
        public RadMenuItem mnuShowHideVolume;
        private RadMenuItem mnuExpertAdvisors;
        private RadMenuItem mnuConsensusReport;
        private RadMenuItem mnuPatternRecognition;
        private RadMenuItem mnuTradingAndOrderRouting;
        public RadMenuItem mnuViewScaleType;
        private RadMenuItem mnuEditChartName;
        private RadMenuItem mnuPopoutChart;
        private RadMenuItem mnuSaveChartAsTemplate;
        private RadMenuItem mnuSaveChart;
        private RadMenuItem mnuSaveChartImage;
        private RadMenuItem mnuExportToExcel;
        private RadMenuItem mnuPrintChart;
    }
}
