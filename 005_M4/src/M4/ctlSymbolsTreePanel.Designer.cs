using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Image = System.Drawing.Image;

namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        /// <summary>
        /// Builds the panel's layout; each Suspend/BeginInit is matched by Resume/EndInit so layout
        /// runs once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSymbolsTreePanel));
            imageList1 = new System.Windows.Forms.ImageList(components);
            tlpMain = new CutomUI.NoScrollOnFocusTableLayoutPanel();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            radLabel2 = new Telerik.WinControls.UI.RadLabel();
            txtInitialDate = new M4.Trading.Forms.SearchTextBox();
            radLabel1 = new Telerik.WinControls.UI.RadLabel();
            txtFinalDate = new M4.Trading.Forms.SearchTextBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            btnUploadmissingPricesDialog = new Telerik.WinControls.UI.RadButton();
            btnTalnetorDownload = new Telerik.WinControls.UI.RadButton();
            ctlProgressBar2 = new CutomUI.ctlProgressBar();
            btnDeleteDataOnTalnetor = new Telerik.WinControls.UI.RadButton();
            trvPortfolios = new CutomUI.CorrectTreeView();
            tlpSearch = new System.Windows.Forms.TableLayoutPanel();
            btnWatchSymbols = new Telerik.WinControls.UI.RadButton();
            tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            chbShowFullInstrName = new Telerik.WinControls.UI.RadCheckBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            txtSearch = new Telerik.WinControls.UI.RadTextBox();
            btnSearch = new Telerik.WinControls.UI.RadButton();
            cmbSearchMode = new Telerik.WinControls.UI.RadDropDownList();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            btnDownload = new Telerik.WinControls.UI.RadButton();
            ctlProgressBar1 = new CutomUI.ctlProgressBar();
            btnDeleteData = new Telerik.WinControls.UI.RadButton();
            btnScheduleDownload = new Telerik.WinControls.UI.RadButton();
            btnShowTableWithDates = new Telerik.WinControls.UI.RadButton();
            btnXMLSync = new Telerik.WinControls.UI.RadButton();
            tlpMain.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtInitialDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFinalDate)).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnUploadmissingPricesDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnTalnetorDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnDeleteDataOnTalnetor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trvPortfolios)).BeginInit();
            tlpSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnWatchSymbols)).BeginInit();
            tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chbShowFullInstrName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbSearchMode)).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnDeleteData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnScheduleDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnShowTableWithDates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnXMLSync)).BeginInit();
            SuspendLayout();
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Black;
            imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(tableLayoutPanel3, 0, 3);
            tlpMain.Controls.Add(tableLayoutPanel2, 0, 2);
            tlpMain.Controls.Add(trvPortfolios, 0, 4);
            tlpMain.Controls.Add(tlpSearch, 0, 0);
            tlpMain.Controls.Add(tableLayoutPanel1, 0, 1);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.MinimumSize = new System.Drawing.Size(380, 0);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 5;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.Size = new System.Drawing.Size(540, 338);
            tlpMain.TabIndex = 8;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 5;
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel3.Controls.Add(radLabel2, 2, 0);
            tableLayoutPanel3.Controls.Add(txtInitialDate, 1, 0);
            tableLayoutPanel3.Controls.Add(radLabel1, 0, 0);
            tableLayoutPanel3.Controls.Add(txtFinalDate, 3, 0);
            tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 203);
            tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(540, 27);
            tableLayoutPanel3.TabIndex = 39;
            // 
            // radLabel2
            // 
            radLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            radLabel2.Location = new System.Drawing.Point(233, 3);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new System.Drawing.Size(56, 18);
            radLabel2.TabIndex = 20;
            radLabel2.Text = "Final Date";
            radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // txtInitialDate
            // 
            txtInitialDate.Dock = System.Windows.Forms.DockStyle.Fill;
            txtInitialDate.Location = new System.Drawing.Point(73, 3);
            txtInitialDate.Name = "txtInitialDate";
            txtInitialDate.Size = new System.Drawing.Size(154, 21);
            txtInitialDate.TabIndex = 19;
            txtInitialDate.ThemeName = "VisualStudio2012Dark";
            txtInitialDate.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(txtInitialDate_Search);
            // 
            // radLabel1
            // 
            radLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            radLabel1.Location = new System.Drawing.Point(3, 3);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new System.Drawing.Size(60, 18);
            radLabel1.TabIndex = 18;
            radLabel1.Text = "Initial Date";
            radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFinalDate
            // 
            txtFinalDate.Dock = System.Windows.Forms.DockStyle.Fill;
            txtFinalDate.Location = new System.Drawing.Point(303, 3);
            txtFinalDate.Name = "txtFinalDate";
            txtFinalDate.Size = new System.Drawing.Size(154, 21);
            txtFinalDate.TabIndex = 21;
            txtFinalDate.ThemeName = "VisualStudio2012Dark";
            txtFinalDate.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(txtFinalDate_Search);
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel2.Controls.Add(btnUploadmissingPricesDialog, 3, 0);
            tableLayoutPanel2.Controls.Add(btnTalnetorDownload, 1, 0);
            tableLayoutPanel2.Controls.Add(ctlProgressBar2, 0, 0);
            tableLayoutPanel2.Controls.Add(btnDeleteDataOnTalnetor, 2, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 123);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new System.Drawing.Size(534, 74);
            tableLayoutPanel2.TabIndex = 38;
            // 
            // btnUploadmissingPricesDialog
            // 
            btnUploadmissingPricesDialog.BackColor = System.Drawing.Color.Transparent;
            btnUploadmissingPricesDialog.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnUploadmissingPricesDialog.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnUploadmissingPricesDialog.ForeColor = System.Drawing.Color.Black;
            btnUploadmissingPricesDialog.Image = Resources._8_DownloadedData_MissingAssetPrices;
            btnUploadmissingPricesDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnUploadmissingPricesDialog.Location = new System.Drawing.Point(469, 46);
            btnUploadmissingPricesDialog.Name = "btnUploadmissingPricesDialog";
            btnUploadmissingPricesDialog.Size = new System.Drawing.Size(28, 25);
            btnUploadmissingPricesDialog.TabIndex = 5;
            btnUploadmissingPricesDialog.Text = "Shedule";
            btnUploadmissingPricesDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnUploadmissingPricesDialog.ThemeName = "VisualStudio2012Dark";
            btnUploadmissingPricesDialog.Click += new System.EventHandler(btnUploadmissingPricesDialog_Click);
            // 
            // btnTalnetorDownload
            // 
            btnTalnetorDownload.BackColor = System.Drawing.Color.Transparent;
            btnTalnetorDownload.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnTalnetorDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnTalnetorDownload.ForeColor = System.Drawing.Color.Black;
            btnTalnetorDownload.Image = Resources.saveTemplate;
            btnTalnetorDownload.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnTalnetorDownload.Location = new System.Drawing.Point(401, 46);
            btnTalnetorDownload.Name = "btnTalnetorDownload";
            btnTalnetorDownload.Size = new System.Drawing.Size(28, 25);
            btnTalnetorDownload.TabIndex = 2;
            btnTalnetorDownload.Text = "Download Data";
            btnTalnetorDownload.Click += new System.EventHandler(btnTalnetorDownload_Click);
            // 
            // ctlProgressBar2
            // 
            ctlProgressBar2.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlProgressBar2.DoNotCenter = false;
            ctlProgressBar2.Location = new System.Drawing.Point(4, 5);
            ctlProgressBar2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            ctlProgressBar2.MinimumSize = new System.Drawing.Size(350, 75);
            ctlProgressBar2.Name = "ctlProgressBar2";
            ctlProgressBar2.ProgressValue = 0;
            ctlProgressBar2.Size = new System.Drawing.Size(390, 75);
            ctlProgressBar2.TabIndex = 0;
            ctlProgressBar2.Title = "";
            // 
            // btnDeleteDataOnTalnetor
            // 
            btnDeleteDataOnTalnetor.BackColor = System.Drawing.Color.Transparent;
            btnDeleteDataOnTalnetor.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnDeleteDataOnTalnetor.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnDeleteDataOnTalnetor.ForeColor = System.Drawing.Color.Black;
            btnDeleteDataOnTalnetor.Image = Resources.Delete;
            btnDeleteDataOnTalnetor.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnDeleteDataOnTalnetor.Location = new System.Drawing.Point(435, 46);
            btnDeleteDataOnTalnetor.Name = "btnDeleteDataOnTalnetor";
            btnDeleteDataOnTalnetor.Size = new System.Drawing.Size(28, 25);
            btnDeleteDataOnTalnetor.TabIndex = 1;
            btnDeleteDataOnTalnetor.Text = "Shedule";
            btnDeleteDataOnTalnetor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnDeleteDataOnTalnetor.ThemeName = "VisualStudio2012Dark";
            btnDeleteDataOnTalnetor.Click += new System.EventHandler(btnDeleteDataOnTalnetor_Click);
            // 
            // trvPortfolios
            // 
            trvPortfolios.AllowArbitraryItemHeight = true;
            trvPortfolios.CheckBoxes = true;
            trvPortfolios.Dock = System.Windows.Forms.DockStyle.Fill;
            trvPortfolios.EnableAnalytics = false;
            trvPortfolios.ItemHeight = 19;
            trvPortfolios.Location = new System.Drawing.Point(3, 240);
            trvPortfolios.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            trvPortfolios.Name = "trvPortfolios";
            // 
            // 
            // 
            trvPortfolios.RootElement.MinSize = new System.Drawing.Size(0, 0);
            trvPortfolios.ShowNodeToolTips = true;
            trvPortfolios.Size = new System.Drawing.Size(534, 98);
            trvPortfolios.SpacingBetweenNodes = -1;
            trvPortfolios.TabIndex = 0;
            trvPortfolios.NodeMouseDown += new Telerik.WinControls.UI.RadTreeView.TreeViewMouseEventHandler(trvPortfolios_NodeMouseClick);
            trvPortfolios.NodeCheckedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(trvPortfolios_NodeCheckedChanging);
            trvPortfolios.NodeCheckedChanged += new Telerik.WinControls.UI.TreeNodeCheckedEventHandler(trvPortfolios_CheckedChanged);
            trvPortfolios.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(trvPortfolios_ExpandingChanging);
            trvPortfolios.NodeExpandedChanged += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(trvPortfolios_ExpandingChanged);
            trvPortfolios.NodeFormatting += new Telerik.WinControls.UI.TreeNodeFormattingEventHandler(trvPortfolios_NodeFormatting);
            trvPortfolios.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(trvPortfolios_ToolTipTextNeeded);
            // 
            // tlpSearch
            // 
            tlpSearch.ColumnCount = 6;
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 233F));
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            tlpSearch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            tlpSearch.Controls.Add(btnXMLSync, 4, 0);
            tlpSearch.Controls.Add(tlpFont_Etc, 0, 0);
            tlpSearch.Controls.Add(txtSearch, 1, 0);
            tlpSearch.Controls.Add(btnSearch, 3, 0);
            tlpSearch.Controls.Add(cmbSearchMode, 2, 0);
            tlpSearch.Controls.Add(btnWatchSymbols, 5, 0);
            tlpSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpSearch.Location = new System.Drawing.Point(0, 3);
            tlpSearch.Margin = new System.Windows.Forms.Padding(0, 3, 0, 10);
            tlpSearch.Name = "tlpSearch";
            tlpSearch.RowCount = 1;
            tlpSearch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpSearch.Size = new System.Drawing.Size(540, 27);
            tlpSearch.TabIndex = 35;
            // 
            // btnWatchSymbols
            // 
            btnWatchSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            btnWatchSymbols.Image = (Image)resources.GetObject("btnWatchSymbols.Image");
            btnWatchSymbols.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnWatchSymbols.Location = new System.Drawing.Point(436, 0);
            btnWatchSymbols.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            btnWatchSymbols.Name = "btnWatchSymbols";
            btnWatchSymbols.Size = new System.Drawing.Size(49, 27);
            btnWatchSymbols.TabIndex = 9;
            btnWatchSymbols.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnWatchSymbols.ThemeName = "VisualStudio2012Dark";
            btnWatchSymbols.Click += new System.EventHandler(btnWatchSymbols_Click);
            ((RadButtonElement)btnWatchSymbols.GetChildAt(0)).Image = (Image)resources.GetObject("resource.Image1");
            ((RadButtonElement)btnWatchSymbols.GetChildAt(0)).ImageIndex = -1;
            ((RadButtonElement)btnWatchSymbols.GetChildAt(0)).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((RadButtonElement)btnWatchSymbols.GetChildAt(0)).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnWatchSymbols.GetChildAt(0).ToolTipText = "Add All Selected Instruments";
            // 
            // tlpFont_Etc
            // 
            tlpFont_Etc.ColumnCount = 4;
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpFont_Etc.Controls.Add(numFontSize, 1, 0);
            tlpFont_Etc.Controls.Add(chbShowFullInstrName, 3, 0);
            tlpFont_Etc.Controls.Add(pictureBox1, 0, 0);
            tlpFont_Etc.Controls.Add(pictureBox2, 2, 0);
            tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpFont_Etc.Location = new System.Drawing.Point(0, 0);
            tlpFont_Etc.Margin = new System.Windows.Forms.Padding(0);
            tlpFont_Etc.Name = "tlpFont_Etc";
            tlpFont_Etc.RowCount = 1;
            tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpFont_Etc.Size = new System.Drawing.Size(233, 27);
            tlpFont_Etc.TabIndex = 36;
            // 
            // numFontSize
            // 
            numFontSize.AutoSize = false;
            numFontSize.DecimalPlaces = 2;
            numFontSize.Dock = System.Windows.Forms.DockStyle.Fill;
            numFontSize.Location = new System.Drawing.Point(30, 1);
            numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            numFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            numFontSize.Name = "numFontSize";
            numFontSize.NullableValue = new decimal?(new decimal(new int[] { 4, 0, 0, 0 }));
            // 
            // 
            // 
            numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 0);
            numFontSize.Size = new System.Drawing.Size(58, 23);
            numFontSize.TabIndex = 1;
            numFontSize.TabStop = false;
            numFontSize.ThemeName = "VisualStudio2012Dark";
            numFontSize.Value = new decimal(new int[] { 4, 0, 0, 0 });
            numFontSize.ValueChanged += new System.EventHandler(numFontSize_ValueChanged);
            // 
            // chbShowFullInstrName
            // 
            chbShowFullInstrName.AutoSize = false;
            chbShowFullInstrName.Dock = System.Windows.Forms.DockStyle.Fill;
            chbShowFullInstrName.Location = new System.Drawing.Point(121, 3);
            chbShowFullInstrName.Name = "chbShowFullInstrName";
            chbShowFullInstrName.Size = new System.Drawing.Size(109, 21);
            chbShowFullInstrName.TabIndex = 8;
            chbShowFullInstrName.Text = "Show Full Names";
            chbShowFullInstrName.CheckStateChanged += new System.EventHandler(chbShowFullInstrName_CheckedChanged);
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox1.Image = Resources.FontSize;
            pictureBox1.Location = new System.Drawing.Point(3, 3);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(24, 21);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            pictureBox2.Image = Resources.ShowFullNames;
            pictureBox2.Location = new System.Drawing.Point(94, 3);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(21, 21);
            pictureBox2.TabIndex = 10;
            pictureBox2.TabStop = false;
            // 
            // txtSearch
            // 
            txtSearch.AutoSize = false;
            txtSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            txtSearch.Location = new System.Drawing.Point(236, 0);
            txtSearch.Margin = new System.Windows.Forms.Padding(3, 0, 5, 3);
            txtSearch.Name = "txtSearch";
            // 
            // 
            // 
            txtSearch.RootElement.MinSize = new System.Drawing.Size(0, 0);
            txtSearch.Size = new System.Drawing.Size(15, 24);
            txtSearch.TabIndex = 1;
            txtSearch.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSearch
            // 
            btnSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            btnSearch.Image = (Image)resources.GetObject("btnSearch.Image");
            btnSearch.Location = new System.Drawing.Point(376, 0);
            btnSearch.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(57, 27);
            btnSearch.TabIndex = 0;
            btnSearch.Text = "     Search";
            btnSearch.ThemeName = "VisualStudio2012Dark";
            btnSearch.Click += new System.EventHandler(btnSearch_Click);
            // 
            // cmbSearchMode
            // 
            cmbSearchMode.AutoSize = false;
            cmbSearchMode.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbSearchMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            cmbSearchMode.Location = new System.Drawing.Point(259, 0);
            cmbSearchMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            cmbSearchMode.Name = "cmbSearchMode";
            cmbSearchMode.Size = new System.Drawing.Size(114, 27);
            cmbSearchMode.TabIndex = 10;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            tableLayoutPanel1.Controls.Add(btnDownload, 1, 0);
            tableLayoutPanel1.Controls.Add(ctlProgressBar1, 0, 0);
            tableLayoutPanel1.Controls.Add(btnDeleteData, 2, 0);
            tableLayoutPanel1.Controls.Add(btnScheduleDownload, 3, 0);
            tableLayoutPanel1.Controls.Add(btnShowTableWithDates, 4, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 43);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(534, 74);
            tableLayoutPanel1.TabIndex = 37;
            // 
            // btnDownload
            // 
            btnDownload.BackColor = System.Drawing.Color.Transparent;
            btnDownload.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnDownload.ForeColor = System.Drawing.Color.Black;
            btnDownload.Image = (Image)resources.GetObject("btnDownload.Image");
            btnDownload.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnDownload.Location = new System.Drawing.Point(401, 43);
            btnDownload.Name = "btnDownload";
            btnDownload.Size = new System.Drawing.Size(28, 28);
            btnDownload.TabIndex = 2;
            btnDownload.Text = "Download Data";
            btnDownload.Click += new System.EventHandler(btnDownload_Click);
            // 
            // ctlProgressBar1
            // 
            ctlProgressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            ctlProgressBar1.DoNotCenter = false;
            ctlProgressBar1.Location = new System.Drawing.Point(4, 5);
            ctlProgressBar1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            ctlProgressBar1.MinimumSize = new System.Drawing.Size(350, 75);
            ctlProgressBar1.Name = "ctlProgressBar1";
            ctlProgressBar1.ProgressValue = 0;
            ctlProgressBar1.Size = new System.Drawing.Size(390, 75);
            ctlProgressBar1.TabIndex = 0;
            ctlProgressBar1.Title = "";
            // 
            // btnDeleteData
            // 
            btnDeleteData.BackColor = System.Drawing.Color.Transparent;
            btnDeleteData.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnDeleteData.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnDeleteData.ForeColor = System.Drawing.Color.Black;
            btnDeleteData.Image = Resources.Delete;
            btnDeleteData.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnDeleteData.Location = new System.Drawing.Point(435, 43);
            btnDeleteData.Name = "btnDeleteData";
            btnDeleteData.Size = new System.Drawing.Size(28, 28);
            btnDeleteData.TabIndex = 1;
            btnDeleteData.Text = "Shedule";
            btnDeleteData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnDeleteData.ThemeName = "VisualStudio2012Dark";
            btnDeleteData.Click += new System.EventHandler(btnDeleteData_Click);
            // 
            // btnScheduleDownload
            // 
            btnScheduleDownload.BackColor = System.Drawing.Color.Transparent;
            btnScheduleDownload.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnScheduleDownload.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnScheduleDownload.ForeColor = System.Drawing.Color.Black;
            btnScheduleDownload.Image = (Image)resources.GetObject("btnScheduleDownload.Image");
            btnScheduleDownload.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnScheduleDownload.Location = new System.Drawing.Point(469, 43);
            btnScheduleDownload.Name = "btnScheduleDownload";
            btnScheduleDownload.Size = new System.Drawing.Size(28, 28);
            btnScheduleDownload.TabIndex = 3;
            btnScheduleDownload.Text = "Shedule";
            btnScheduleDownload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnScheduleDownload.ThemeName = "VisualStudio2012Dark";
            btnScheduleDownload.Click += new System.EventHandler(btnScheduleDownload_Click);
            // 
            // btnShowTableWithDates
            // 
            btnShowTableWithDates.BackColor = System.Drawing.Color.Transparent;
            btnShowTableWithDates.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            btnShowTableWithDates.Dock = System.Windows.Forms.DockStyle.Bottom;
            btnShowTableWithDates.ForeColor = System.Drawing.Color.Black;
            btnShowTableWithDates.Image = Resources._8_DownloadedData_MissingAssetPrices;
            btnShowTableWithDates.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnShowTableWithDates.Location = new System.Drawing.Point(503, 43);
            btnShowTableWithDates.Name = "btnShowTableWithDates";
            btnShowTableWithDates.Size = new System.Drawing.Size(28, 28);
            btnShowTableWithDates.TabIndex = 4;
            btnShowTableWithDates.Text = "Shedule";
            btnShowTableWithDates.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnShowTableWithDates.ThemeName = "VisualStudio2012Dark";
            btnShowTableWithDates.Click += new System.EventHandler(btnShowTableWithDates_Click);
            // 
            // btnXMLSync
            // 
            btnXMLSync.Dock = System.Windows.Forms.DockStyle.Fill;
            btnXMLSync.Image = (Image)resources.GetObject("btnXMLSync.Image");
            btnXMLSync.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnXMLSync.Location = new System.Drawing.Point(487, 1);
            btnXMLSync.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            btnXMLSync.Name = "btnXMLSync";
            btnXMLSync.Size = new System.Drawing.Size(49, 27);
            btnXMLSync.TabIndex = 37;
            btnXMLSync.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            btnXMLSync.ThemeName = "VisualStudio2012Dark";
            btnXMLSync.Click += new System.EventHandler(btnXMLSync_Click);
            ((RadButtonElement)btnXMLSync.GetChildAt(0)).Image = (Image)resources.GetObject("resource.Image");
            ((RadButtonElement)btnXMLSync.GetChildAt(0)).ImageIndex = -1;
            ((RadButtonElement)btnXMLSync.GetChildAt(0)).TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            ((RadButtonElement)btnXMLSync.GetChildAt(0)).ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            btnXMLSync.GetChildAt(0).ToolTipText = "Add All Selected Instruments";
            // 
            // ctlSymbolsTreePanel
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(tlpMain);
            MinimumSize = new System.Drawing.Size(450, 150);
            Name = "ctlSymbolsTreePanel";
            Size = new System.Drawing.Size(540, 338);
            tlpMain.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtInitialDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFinalDate)).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnUploadmissingPricesDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnTalnetorDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnDeleteDataOnTalnetor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trvPortfolios)).EndInit();
            tlpSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnWatchSymbols)).EndInit();
            tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chbShowFullInstrName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbSearchMode)).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(btnDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnDeleteData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnScheduleDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnShowTableWithDates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnXMLSync)).EndInit();
            ResumeLayout(false);
        }
    }
}
