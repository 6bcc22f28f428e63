namespace M4.M4Components.Portfolio_Panel.Helpers.Billing {
    partial class AccountFeeCalculationDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountFeeCalculationDialog));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lblUnLocked = new Telerik.WinControls.UI.RadLabel();
            this.picUnLocked = new System.Windows.Forms.PictureBox();
            this.cmbPostedBy = new Telerik.WinControls.UI.RadDropDownList();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.pickerDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.numInvoice = new Telerik.WinControls.UI.RadSpinEditor();
            this.chkbxIBR = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxFCC = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxSYNEVEL = new Telerik.WinControls.UI.RadCheckBox();
            this.btnExportExcel = new Telerik.WinControls.UI.RadButton();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.cmbFeeCalculation = new Telerik.WinControls.UI.RadDropDownList();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
            this.btnInvoiceFeesheetTemplateDialog = new Telerik.WinControls.UI.RadButton();
            this.cmbFeeesheets = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.btnSaveTemplate = new Telerik.WinControls.UI.RadButton();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.cmbInvoices = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxOpenPortfolios = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxPositiveBalances = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxActive = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxDormant = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxFlagged = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxClosed = new Telerik.WinControls.UI.RadCheckBox();
            this.btnExportSCV = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPostedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxIBR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSYNEVEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeCalculation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInvoiceFeesheetTemplateDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeesheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxOpenPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPositiveBalances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDormant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFlagged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxClosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportSCV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUnLocked
            // 
            this.lblUnLocked.Location = new System.Drawing.Point(1358, 32);
            this.lblUnLocked.Name = "lblUnLocked";
            this.lblUnLocked.Size = new System.Drawing.Size(12, 18);
            this.lblUnLocked.TabIndex = 103;
            this.lblUnLocked.Text = "  ";
            this.lblUnLocked.ThemeName = "VisualStudio2012Dark";
            // 
            // picUnLocked
            // 
            this.picUnLocked.Image = global::M4.Properties.Resources._20_Unlocked;
            this.picUnLocked.Location = new System.Drawing.Point(1252, 25);
            this.picUnLocked.Name = "picUnLocked";
            this.picUnLocked.Size = new System.Drawing.Size(100, 25);
            this.picUnLocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picUnLocked.TabIndex = 102;
            this.picUnLocked.TabStop = false;
            this.picUnLocked.Click += new System.EventHandler(this.picUnLocked_Click);
            // 
            // cmbPostedBy
            // 
            this.cmbPostedBy.AutoSize = false;
            this.cmbPostedBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPostedBy.Location = new System.Drawing.Point(497, 36);
            this.cmbPostedBy.Name = "cmbPostedBy";
            this.cmbPostedBy.NullText = "All Currencies";
            this.cmbPostedBy.Size = new System.Drawing.Size(151, 24);
            this.cmbPostedBy.TabIndex = 101;
            this.cmbPostedBy.ThemeName = "VisualStudio2012Dark";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Location = new System.Drawing.Point(1516, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 24);
            this.btnCancel.TabIndex = 105;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(1428, 71);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 24);
            this.btnSave.TabIndex = 104;
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(153, 35);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(257, 20);
            this.txtName.TabIndex = 106;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // pickerDate
            // 
            this.pickerDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerDate.Location = new System.Drawing.Point(12, 35);
            this.pickerDate.Name = "pickerDate";
            this.pickerDate.Size = new System.Drawing.Size(135, 20);
            this.pickerDate.TabIndex = 146;
            this.pickerDate.TabStop = false;
            this.pickerDate.Text = "7/19/2022";
            this.pickerDate.ThemeName = "VisualStudio2012Dark";
            this.pickerDate.Value = new System.DateTime(2022, 7, 19, 13, 41, 54, 836);
            this.pickerDate.ValueChanged += new System.EventHandler(this.pickerDate_ValueChanged);
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(497, 12);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(55, 18);
            this.radLabel17.TabIndex = 145;
            this.radLabel17.Text = "Posted By";
            this.radLabel17.ThemeName = "VisualStudio2012Dark";
            // 
            // numInvoice
            // 
            this.numInvoice.Location = new System.Drawing.Point(416, 37);
            this.numInvoice.Name = "numInvoice";
            this.numInvoice.Size = new System.Drawing.Size(75, 20);
            this.numInvoice.TabIndex = 147;
            this.numInvoice.TabStop = false;
            this.numInvoice.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxIBR
            // 
            this.chkbxIBR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkbxIBR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxIBR.Location = new System.Drawing.Point(34, 71);
            this.chkbxIBR.Name = "chkbxIBR";
            this.chkbxIBR.Size = new System.Drawing.Size(15, 15);
            this.chkbxIBR.TabIndex = 148;
            this.chkbxIBR.ThemeName = "VisualStudio2012Dark";
            this.chkbxIBR.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxIBR.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxIBR_ToggleStateChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(10, 71);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(22, 18);
            this.radLabel1.TabIndex = 149;
            this.radLabel1.Text = "IBR";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(58, 71);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(26, 18);
            this.radLabel2.TabIndex = 151;
            this.radLabel2.Text = "FCC";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxFCC
            // 
            this.chkbxFCC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkbxFCC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxFCC.Location = new System.Drawing.Point(90, 71);
            this.chkbxFCC.Name = "chkbxFCC";
            this.chkbxFCC.Size = new System.Drawing.Size(15, 15);
            this.chkbxFCC.TabIndex = 150;
            this.chkbxFCC.ThemeName = "VisualStudio2012Dark";
            this.chkbxFCC.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxFCC.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxFCC_ToggleStateChanged);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(115, 71);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(30, 18);
            this.radLabel3.TabIndex = 153;
            this.radLabel3.Text = "SYNEVEL";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxSYNEVEL
            // 
            this.chkbxSYNEVEL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkbxSYNEVEL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxSYNEVEL.Location = new System.Drawing.Point(151, 71);
            this.chkbxSYNEVEL.Name = "chkbxSYNEVEL";
            this.chkbxSYNEVEL.Size = new System.Drawing.Size(15, 15);
            this.chkbxSYNEVEL.TabIndex = 152;
            this.chkbxSYNEVEL.ThemeName = "VisualStudio2012Dark";
            this.chkbxSYNEVEL.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxSYNEVEL.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxSYNEVEL_ToggleStateChanged);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.Location = new System.Drawing.Point(327, 65);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(101, 24);
            this.btnExportExcel.TabIndex = 154;
            this.btnExportExcel.Text = "Table Export";
            this.btnExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportExcel.ThemeName = "VisualStudio2012Dark";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 95);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(1592, 511);
            this.grdInstruments.TabIndex = 155;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ValueChanged += new System.EventHandler(this.grdInstruments_ValueChanged);
            this.grdInstruments.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.grdInstruments_CellValidating);
            this.grdInstruments.CellValidated += new Telerik.WinControls.UI.CellValidatedEventHandler(this.grdInstruments_CellValidated);
            // 
            // cmbFeeCalculation
            // 
            this.cmbFeeCalculation.AutoSize = false;
            this.cmbFeeCalculation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFeeCalculation.Location = new System.Drawing.Point(434, 65);
            this.cmbFeeCalculation.Name = "cmbFeeCalculation";
            this.cmbFeeCalculation.NullText = "All Currencies";
            this.cmbFeeCalculation.Size = new System.Drawing.Size(64, 24);
            this.cmbFeeCalculation.TabIndex = 156;
            this.cmbFeeCalculation.ThemeName = "VisualStudio2012Dark";
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
            this.radWaitingBar1.Location = new System.Drawing.Point(1179, 10);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
            this.radWaitingBar1.TabIndex = 157;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.Visible = false;
            this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
            this.radWaitingBar1.WaitingSpeed = 20;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing;
            // 
            // segmentedRingWaitingBarIndicatorElement2
            // 
            this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
            this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
            // 
            // btnInvoiceFeesheetTemplateDialog
            // 
            this.btnInvoiceFeesheetTemplateDialog.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnInvoiceFeesheetTemplateDialog.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnInvoiceFeesheetTemplateDialog.Location = new System.Drawing.Point(504, 68);
            this.btnInvoiceFeesheetTemplateDialog.Name = "btnInvoiceFeesheetTemplateDialog";
            this.btnInvoiceFeesheetTemplateDialog.Size = new System.Drawing.Size(71, 24);
            this.btnInvoiceFeesheetTemplateDialog.TabIndex = 158;
            this.btnInvoiceFeesheetTemplateDialog.Text = "Templates";
            this.btnInvoiceFeesheetTemplateDialog.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnInvoiceFeesheetTemplateDialog.ThemeName = "VisualStudio2012Dark";
            this.btnInvoiceFeesheetTemplateDialog.Click += new System.EventHandler(this.btnInvoiceFeesheetTemplateDialog_Click);
            // 
            // cmbFeeesheets
            // 
            this.cmbFeeesheets.AutoSize = false;
            this.cmbFeeesheets.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFeeesheets.Location = new System.Drawing.Point(665, 35);
            this.cmbFeeesheets.Name = "cmbFeeesheets";
            this.cmbFeeesheets.NullText = "All Currencies";
            this.cmbFeeesheets.Size = new System.Drawing.Size(115, 24);
            this.cmbFeeesheets.TabIndex = 159;
            this.cmbFeeesheets.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(665, 10);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(105, 18);
            this.radLabel4.TabIndex = 160;
            this.radLabel4.Text = "Feesheet Templates";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSaveTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveTemplate.Location = new System.Drawing.Point(909, 37);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(144, 24);
            this.btnSaveTemplate.TabIndex = 161;
            this.btnSaveTemplate.Text = "Save Feesheets or Invoices";
            this.btnSaveTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveTemplate.ThemeName = "VisualStudio2012Dark";
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(788, 10);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(96, 18);
            this.radLabel5.TabIndex = 163;
            this.radLabel5.Text = "Invoice Templates";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInvoices
            // 
            this.cmbInvoices.AutoSize = false;
            this.cmbInvoices.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbInvoices.Location = new System.Drawing.Point(788, 35);
            this.cmbInvoices.Name = "cmbInvoices";
            this.cmbInvoices.NullText = "All Currencies";
            this.cmbInvoices.Size = new System.Drawing.Size(115, 24);
            this.cmbInvoices.TabIndex = 162;
            this.cmbInvoices.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(719, 65);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(111, 18);
            this.radLabel6.TabIndex = 165;
            this.radLabel6.Text = "Open Portfolios Only";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxOpenPortfolios
            // 
            this.chkbxOpenPortfolios.Location = new System.Drawing.Point(836, 68);
            this.chkbxOpenPortfolios.Name = "chkbxOpenPortfolios";
            this.chkbxOpenPortfolios.Size = new System.Drawing.Size(15, 15);
            this.chkbxOpenPortfolios.TabIndex = 164;
            this.chkbxOpenPortfolios.ThemeName = "VisualStudio2012Dark";
            this.chkbxOpenPortfolios.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxOpenPortfolios_ToggleStateChanged);
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(581, 68);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(117, 18);
            this.radLabel7.TabIndex = 167;
            this.radLabel7.Text = "Positive Balances Only";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxPositiveBalances
            // 
            this.chkbxPositiveBalances.Location = new System.Drawing.Point(698, 68);
            this.chkbxPositiveBalances.Name = "chkbxPositiveBalances";
            this.chkbxPositiveBalances.Size = new System.Drawing.Size(15, 15);
            this.chkbxPositiveBalances.TabIndex = 166;
            this.chkbxPositiveBalances.ThemeName = "VisualStudio2012Dark";
            this.chkbxPositiveBalances.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxPositiveBalances_ToggleStateChanged);
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(857, 65);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(37, 18);
            this.radLabel8.TabIndex = 169;
            this.radLabel8.Text = "Active";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxActive
            // 
            this.chkbxActive.Location = new System.Drawing.Point(900, 68);
            this.chkbxActive.Name = "chkbxActive";
            this.chkbxActive.Size = new System.Drawing.Size(15, 15);
            this.chkbxActive.TabIndex = 168;
            this.chkbxActive.ThemeName = "VisualStudio2012Dark";
            this.chkbxActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxActive_ToggleStateChanged);
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(921, 65);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(50, 18);
            this.radLabel9.TabIndex = 171;
            this.radLabel9.Text = "Dormant";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxDormant
            // 
            this.chkbxDormant.Location = new System.Drawing.Point(977, 68);
            this.chkbxDormant.Name = "chkbxDormant";
            this.chkbxDormant.Size = new System.Drawing.Size(15, 15);
            this.chkbxDormant.TabIndex = 170;
            this.chkbxDormant.ThemeName = "VisualStudio2012Dark";
            this.chkbxDormant.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxDormant_ToggleStateChanged);
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(1003, 65);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(46, 18);
            this.radLabel10.TabIndex = 173;
            this.radLabel10.Text = "Flagged";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxFlagged
            // 
            this.chkbxFlagged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkbxFlagged.Location = new System.Drawing.Point(1055, 68);
            this.chkbxFlagged.Name = "chkbxFlagged";
            this.chkbxFlagged.Size = new System.Drawing.Size(15, 15);
            this.chkbxFlagged.TabIndex = 172;
            this.chkbxFlagged.ThemeName = "VisualStudio2012Dark";
            this.chkbxFlagged.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxFlagged_ToggleStateChanged);
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(1076, 65);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(40, 18);
            this.radLabel11.TabIndex = 175;
            this.radLabel11.Text = "Closed";
            this.radLabel11.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxClosed
            // 
            this.chkbxClosed.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.chkbxClosed.Location = new System.Drawing.Point(1128, 68);
            this.chkbxClosed.Name = "chkbxClosed";
            this.chkbxClosed.Size = new System.Drawing.Size(15, 15);
            this.chkbxClosed.TabIndex = 174;
            this.chkbxClosed.ThemeName = "VisualStudio2012Dark";
            this.chkbxClosed.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxClosed_ToggleStateChanged);
            // 
            // btnExportSCV
            // 
            this.btnExportSCV.Image = ((System.Drawing.Image)(resources.GetObject("btnExportSCV.Image")));
            this.btnExportSCV.Location = new System.Drawing.Point(172, 65);
            this.btnExportSCV.Name = "btnExportSCV";
            this.btnExportSCV.Size = new System.Drawing.Size(149, 24);
            this.btnExportSCV.TabIndex = 176;
            this.btnExportSCV.Text = "Custodian Upload Files";
            this.btnExportSCV.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportSCV.ThemeName = "VisualStudio2012Dark";
            this.btnExportSCV.Click += new System.EventHandler(this.btnExportSCV_Click);
            // 
            // AccountFeeCalculationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1616, 618);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.cmbFeeCalculation);
            this.Controls.Add(this.radLabel11);
            this.Controls.Add(this.btnExportSCV);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.chkbxActive);
            this.Controls.Add(this.cmbInvoices);
            this.Controls.Add(this.btnInvoiceFeesheetTemplateDialog);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.chkbxDormant);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.cmbFeeesheets);
            this.Controls.Add(this.chkbxClosed);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.chkbxPositiveBalances);
            this.Controls.Add(this.chkbxOpenPortfolios);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.chkbxFlagged);
            this.Controls.Add(this.chkbxSYNEVEL);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.chkbxFCC);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.chkbxIBR);
            this.Controls.Add(this.numInvoice);
            this.Controls.Add(this.pickerDate);
            this.Controls.Add(this.radLabel17);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblUnLocked);
            this.Controls.Add(this.picUnLocked);
            this.Controls.Add(this.cmbPostedBy);
            this.Name = "AccountFeeCalculationDialog";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "AccountFeeCalculationDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lblUnLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPostedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxIBR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSYNEVEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeCalculation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnInvoiceFeesheetTemplateDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeesheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxOpenPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxPositiveBalances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDormant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFlagged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxClosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportSCV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Telerik.WinControls.UI.RadDropDownList cmbPostedBy;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnSave;
        private Telerik.WinControls.UI.RadTextBox txtName;
        private Telerik.WinControls.UI.RadDateTimePicker pickerDate;
        internal Telerik.WinControls.UI.RadLabel radLabel17;
        private Telerik.WinControls.UI.RadSpinEditor numInvoice;
        private Telerik.WinControls.UI.RadCheckBox chkbxIBR;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        internal Telerik.WinControls.UI.RadLabel radLabel2;
        private Telerik.WinControls.UI.RadCheckBox chkbxFCC;
        internal Telerik.WinControls.UI.RadLabel radLabel3;
        private Telerik.WinControls.UI.RadCheckBox chkbxSYNEVEL;
        private Telerik.WinControls.UI.RadButton btnExportExcel;
        private Telerik.WinControls.UI.RadGridView grdInstruments;
        private Telerik.WinControls.UI.RadDropDownList cmbFeeCalculation;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;
        private Telerik.WinControls.UI.RadButton btnInvoiceFeesheetTemplateDialog;
        private Telerik.WinControls.UI.RadDropDownList cmbFeeesheets;
        internal Telerik.WinControls.UI.RadLabel radLabel4;
        private Telerik.WinControls.UI.RadButton btnSaveTemplate;
        internal Telerik.WinControls.UI.RadLabel radLabel5;
        private Telerik.WinControls.UI.RadDropDownList cmbInvoices;
        internal Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadCheckBox chkbxOpenPortfolios;
        internal Telerik.WinControls.UI.RadLabel radLabel7;
        private Telerik.WinControls.UI.RadCheckBox chkbxPositiveBalances;
        internal Telerik.WinControls.UI.RadLabel radLabel8;
        private Telerik.WinControls.UI.RadCheckBox chkbxActive;
        internal Telerik.WinControls.UI.RadLabel radLabel9;
        private Telerik.WinControls.UI.RadCheckBox chkbxDormant;
        internal Telerik.WinControls.UI.RadLabel radLabel10;
        private Telerik.WinControls.UI.RadCheckBox chkbxFlagged;
        internal Telerik.WinControls.UI.RadLabel radLabel11;
        private Telerik.WinControls.UI.RadCheckBox chkbxClosed;
        private Telerik.WinControls.UI.RadButton btnExportSCV;
        internal Telerik.WinControls.UI.RadLabel lblUnLocked;
        private System.Windows.Forms.PictureBox picUnLocked;
    }
}
