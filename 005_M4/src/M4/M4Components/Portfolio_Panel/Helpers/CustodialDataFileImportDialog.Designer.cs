namespace M4.M4Components.Portfolio_Panel.Helpers
{
    partial class CustodialDataFileImportDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustodialDataFileImportDialog));
            this.custodialDataWatchVirtualGrid1 = new M4.M4Components.Portfolio_Panel.Helpers.CustodialDataWatchVirtualGrid();
            this.cmbTemplates = new Telerik.WinControls.UI.RadDropDownList();
            this.btnColumns = new Telerik.WinControls.UI.RadButton();
            this.chbxProperties = new Telerik.WinControls.UI.RadCheckBox();
            this.txtInitialDate = new M4.Trading.Forms.SearchTextBox();
            this.lblAccountId = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtFinalDate = new M4.Trading.Forms.SearchTextBox();
            this.btnImport = new Telerik.WinControls.UI.RadButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.chbxTranslation = new Telerik.WinControls.UI.RadCheckBox();
            this.lblSaveTransactions = new Telerik.WinControls.UI.RadLabel();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxAllCheck = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxSymbolTranslation = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxFiltering = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxDuplicate = new Telerik.WinControls.UI.RadCheckBox();
            this.btnExportExcel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccountId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxTranslation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaveTransactions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAllCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSymbolTranslation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDuplicate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // custodialDataWatchVirtualGrid1
            // 
            this.custodialDataWatchVirtualGrid1.AllDatas = ((System.Collections.Generic.List<M4.M4Components.Portfolio_Panel.Helpers.TemplateDefinitionResult>)(resources.GetObject("custodialDataWatchVirtualGrid1.AllData")));
            this.custodialDataWatchVirtualGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.custodialDataWatchVirtualGrid1.Constants = null;
            this.custodialDataWatchVirtualGrid1.Definitions = null;
            this.custodialDataWatchVirtualGrid1.Formulas = null;
            this.custodialDataWatchVirtualGrid1.isSymbolTranslate = false;
            this.custodialDataWatchVirtualGrid1.isTranslate = false;
            this.custodialDataWatchVirtualGrid1.Location = new System.Drawing.Point(12, 83);
            this.custodialDataWatchVirtualGrid1.Name = "custodialDataWatchVirtualGrid1";
            this.custodialDataWatchVirtualGrid1.Size = new System.Drawing.Size(1399, 355);
            this.custodialDataWatchVirtualGrid1.TabIndex = 0;
            this.custodialDataWatchVirtualGrid1.Translations = null;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplates.AutoSize = false;
            this.cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(1006, 53);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.NullText = "All Currencies";
            this.cmbTemplates.Size = new System.Drawing.Size(219, 24);
            this.cmbTemplates.TabIndex = 9;
            this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
            // 
            // btnColumns
            // 
            this.btnColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnColumns.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnColumns.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnColumns.Location = new System.Drawing.Point(880, 53);
            this.btnColumns.Name = "btnColumns";
            this.btnColumns.Size = new System.Drawing.Size(120, 24);
            this.btnColumns.TabIndex = 11;
            this.btnColumns.Text = "Show/Hide Columns";
            this.btnColumns.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnColumns.ThemeName = "VisualStudio2012Dark";
            this.btnColumns.Click += new System.EventHandler(this.btnColumns_Click);
            // 
            // chbxProperties
            // 
            this.chbxProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbxProperties.Enabled = false;
            this.chbxProperties.Location = new System.Drawing.Point(856, 59);
            this.chbxProperties.Name = "chbxProperties";
            this.chbxProperties.Size = new System.Drawing.Size(18, 18);
            this.chbxProperties.TabIndex = 14;
            this.chbxProperties.ThemeName = "VisualStudio2012Dark";
            this.chbxProperties.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbxProperties_ToggleStateChanged);
            // 
            // txtInitialDate
            // 
            this.txtInitialDate.Location = new System.Drawing.Point(12, 45);
            this.txtInitialDate.Name = "txtInitialDate";
            this.txtInitialDate.Size = new System.Drawing.Size(146, 24);
            this.txtInitialDate.TabIndex = 15;
            this.txtInitialDate.ThemeName = "VisualStudio2012Dark";
            this.txtInitialDate.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(this.txtInitialDate_Search);
            // 
            // lblAccountId
            // 
            this.lblAccountId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAccountId.Location = new System.Drawing.Point(724, 59);
            this.lblAccountId.Name = "lblAccountId";
            this.lblAccountId.Size = new System.Drawing.Size(126, 18);
            this.lblAccountId.TabIndex = 16;
            this.lblAccountId.Text = "Template Columns Only";
            this.lblAccountId.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 21);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(60, 18);
            this.radLabel1.TabIndex = 17;
            this.radLabel1.Text = "Initial Date";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(164, 21);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(56, 18);
            this.radLabel2.TabIndex = 19;
            this.radLabel2.Text = "Final Date";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // txtFinalDate
            // 
            this.txtFinalDate.Location = new System.Drawing.Point(164, 45);
            this.txtFinalDate.Name = "txtFinalDate";
            this.txtFinalDate.Size = new System.Drawing.Size(146, 24);
            this.txtFinalDate.TabIndex = 18;
            this.txtFinalDate.ThemeName = "VisualStudio2012Dark";
            this.txtFinalDate.Search += new System.EventHandler<M4.Trading.Forms.SearchTextBox.SearchBoxEventArgs>(this.txtFinalDate_Search);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnImport.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImport.Location = new System.Drawing.Point(1340, 53);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(71, 24);
            this.btnImport.TabIndex = 20;
            this.btnImport.Text = "Import";
            this.btnImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImport.ThemeName = "VisualStudio2012Dark";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Enabled = false;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(1259, 21);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 26);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // numFontSize
            // 
            this.numFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Location = new System.Drawing.Point(1290, 23);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // 
            // 
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Size = new System.Drawing.Size(121, 24);
            this.numFontSize.TabIndex = 21;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
            this.radWaitingBar1.Location = new System.Drawing.Point(402, -2);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
            this.radWaitingBar1.TabIndex = 23;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.Visible = false;
            this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
            this.radWaitingBar1.WaitingSpeed = 20;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.RingCircle;
            // 
            // segmentedRingWaitingBarIndicatorElement2
            // 
            this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
            this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
            // 
            // radLabel3
            // 
            this.radLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel3.Location = new System.Drawing.Point(632, 59);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(61, 18);
            this.radLabel3.TabIndex = 27;
            this.radLabel3.Text = "Translation";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // chbxTranslation
            // 
            this.chbxTranslation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chbxTranslation.Location = new System.Drawing.Point(705, 59);
            this.chbxTranslation.Name = "chbxTranslation";
            this.chbxTranslation.Size = new System.Drawing.Size(18, 18);
            this.chbxTranslation.TabIndex = 26;
            this.chbxTranslation.ThemeName = "VisualStudio2012Dark";
            this.chbxTranslation.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chbxTranslation_ToggleStateChanged);
            // 
            // lblSaveTransactions
            // 
            this.lblSaveTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSaveTransactions.Location = new System.Drawing.Point(561, 12);
            this.lblSaveTransactions.Name = "lblSaveTransactions";
            this.lblSaveTransactions.Size = new System.Drawing.Size(98, 18);
            this.lblSaveTransactions.TabIndex = 29;
            this.lblSaveTransactions.Text = "0 transactions of 0";
            this.lblSaveTransactions.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel5
            // 
            this.radLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel5.Location = new System.Drawing.Point(316, 59);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(112, 18);
            this.radLabel5.TabIndex = 31;
            this.radLabel5.Text = "check all Checkboxes";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxAllCheck
            // 
            this.chkbxAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxAllCheck.Location = new System.Drawing.Point(434, 59);
            this.chkbxAllCheck.Name = "chkbxAllCheck";
            this.chkbxAllCheck.Size = new System.Drawing.Size(18, 18);
            this.chkbxAllCheck.TabIndex = 30;
            this.chkbxAllCheck.ThemeName = "VisualStudio2012Dark";
            this.chkbxAllCheck.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxAllCheck_ToggleStateChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel4.Location = new System.Drawing.Point(458, 59);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(138, 18);
            this.radLabel4.TabIndex = 33;
            this.radLabel4.Text = "Use ONLY transation table";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxSymbolTranslation
            // 
            this.chkbxSymbolTranslation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxSymbolTranslation.Location = new System.Drawing.Point(608, 59);
            this.chkbxSymbolTranslation.Name = "chkbxSymbolTranslation";
            this.chkbxSymbolTranslation.Size = new System.Drawing.Size(18, 18);
            this.chkbxSymbolTranslation.TabIndex = 32;
            this.chkbxSymbolTranslation.ThemeName = "VisualStudio2012Dark";
            this.chkbxSymbolTranslation.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxSymbolTranslation_ToggleStateChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel6.Location = new System.Drawing.Point(755, 12);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(47, 18);
            this.radLabel6.TabIndex = 35;
            this.radLabel6.Text = "Filtering";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxFiltering
            // 
            this.chkbxFiltering.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxFiltering.Location = new System.Drawing.Point(814, 12);
            this.chkbxFiltering.Name = "chkbxFiltering";
            this.chkbxFiltering.Size = new System.Drawing.Size(18, 18);
            this.chkbxFiltering.TabIndex = 34;
            this.chkbxFiltering.ThemeName = "VisualStudio2012Dark";
            this.chkbxFiltering.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxFiltering_ToggleStateChanged);
            // 
            // radLabel7
            // 
            this.radLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel7.Location = new System.Drawing.Point(833, 9);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(96, 18);
            this.radLabel7.TabIndex = 37;
            this.radLabel7.Text = "Without duplicate";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxDuplicate
            // 
            this.chkbxDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxDuplicate.Location = new System.Drawing.Point(938, 9);
            this.chkbxDuplicate.Name = "chkbxDuplicate";
            this.chkbxDuplicate.Size = new System.Drawing.Size(18, 18);
            this.chkbxDuplicate.TabIndex = 36;
            this.chkbxDuplicate.ThemeName = "VisualStudio2012Dark";
            this.chkbxDuplicate.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxDuplicate_ToggleStateChanged);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.Location = new System.Drawing.Point(1233, 53);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(101, 24);
            this.btnExportExcel.TabIndex = 39;
            this.btnExportExcel.Text = "Export Excel";
            this.btnExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportExcel.ThemeName = "VisualStudio2012Dark";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // CustodialDataFileImportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1423, 450);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.chkbxDuplicate);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.chkbxFiltering);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.chkbxSymbolTranslation);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.chkbxAllCheck);
            this.Controls.Add(this.lblSaveTransactions);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.chbxTranslation);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.numFontSize);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtFinalDate);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.lblAccountId);
            this.Controls.Add(this.txtInitialDate);
            this.Controls.Add(this.chbxProperties);
            this.Controls.Add(this.btnColumns);
            this.Controls.Add(this.cmbTemplates);
            this.Controls.Add(this.custodialDataWatchVirtualGrid1);
            this.Name = "CustodialDataFileImportDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CustodialDataFileImportDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblAccountId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbxTranslation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSaveTransactions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxAllCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSymbolTranslation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDuplicate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CustodialDataWatchVirtualGrid custodialDataWatchVirtualGrid1;
        private Telerik.WinControls.UI.RadDropDownList cmbTemplates;
        private Telerik.WinControls.UI.RadButton btnColumns;
        private Telerik.WinControls.UI.RadCheckBox chbxProperties;
        internal Trading.Forms.SearchTextBox txtInitialDate;
        internal Telerik.WinControls.UI.RadLabel lblAccountId;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        internal Trading.Forms.SearchTextBox txtFinalDate;
        private Telerik.WinControls.UI.RadButton btnImport;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadSpinEditor numFontSize;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;
        internal Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadCheckBox chbxTranslation;
        internal Telerik.WinControls.UI.RadLabel lblSaveTransactions;
        internal Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadCheckBox chkbxAllCheck;
        internal Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadCheckBox chkbxSymbolTranslation;
        internal Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadCheckBox chkbxFiltering;
        internal Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadCheckBox chkbxDuplicate;
        private Telerik.WinControls.UI.RadButton btnExportExcel;
    }
}
