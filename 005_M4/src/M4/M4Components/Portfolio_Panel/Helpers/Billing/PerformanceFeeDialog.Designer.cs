using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Builds every control; BeginInit and SuspendLayout defer layout until all properties are
        /// set, so keep each EndInit last.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceFeeDialog));
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.pickerDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
            this.cmbInvoices = new Telerik.WinControls.UI.RadDropDownList();
            this.btnSaveTemplate = new Telerik.WinControls.UI.RadButton();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.cmbFeeesheets = new Telerik.WinControls.UI.RadDropDownList();
            this.numInvoice = new Telerik.WinControls.UI.RadSpinEditor();
            this.radLabel17 = new Telerik.WinControls.UI.RadLabel();
            this.cmbPostedBy = new Telerik.WinControls.UI.RadDropDownList();
            this.PickerPeriodFrom = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.PickerPeriofTo = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
            this.PickerStatementTo = new Telerik.WinControls.UI.RadDateTimePicker();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.PickerStatementFrom = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnExportExcel = new Telerik.WinControls.UI.RadButton();
            this.btnLookup = new Telerik.WinControls.UI.RadButton();
            this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxSYNEVEL = new Telerik.WinControls.UI.RadCheckBox();
            this.radCheckBox1 = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel8 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxFCC = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel9 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxIBR = new Telerik.WinControls.UI.RadCheckBox();
            this.btnCustodialDataSetup = new Telerik.WinControls.UI.RadButton();
            this.radLabel11 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel10 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxActive = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxDormant = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxClosed = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel13 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxOpenPortfolios = new Telerik.WinControls.UI.RadCheckBox();
            this.chkbxFlagged = new Telerik.WinControls.UI.RadCheckBox();
            this.radLabel14 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel15 = new Telerik.WinControls.UI.RadLabel();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            this.btnDollarValues = new Telerik.WinControls.UI.RadButton();
            this.btnPlusMinusFlows = new Telerik.WinControls.UI.RadButton();
            this.btnProcentReturns = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
            this.cmbTemplatesFCC = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbTemplatesSYNEVEL = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel12 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel16 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel18 = new Telerik.WinControls.UI.RadLabel();
            this.cmbTemplatesIBR = new Telerik.WinControls.UI.RadDropDownList();
            this.lblUnLocked = new Telerik.WinControls.UI.RadLabel();
            this.picUnLocked = new System.Windows.Forms.PictureBox();
            this.chkbxFilesData = new Telerik.WinControls.UI.RadCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeesheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPostedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerPeriodFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerPeriofTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerStatementTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerStatementFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSYNEVEL)).BeginInit();
            this.chkbxSYNEVEL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxIBR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustodialDataSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDormant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxClosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxOpenPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFlagged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDollarValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlusMinusFlows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcentReturns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesFCC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesSYNEVEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesIBR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFilesData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pickerDate
            // 
            this.pickerDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerDate.Location = new System.Drawing.Point(12, 34);
            this.pickerDate.Name = "pickerDate";
            this.pickerDate.Size = new System.Drawing.Size(135, 20);
            this.pickerDate.TabIndex = 148;
            this.pickerDate.TabStop = false;
            this.pickerDate.Text = "7/19/2022";
            this.pickerDate.ThemeName = "VisualStudio2012Dark";
            this.pickerDate.Value = new System.DateTime(2022, 7, 19, 13, 41, 54, 836);
            this.pickerDate.ValueChanged += new System.EventHandler(this.pickerDate_ValueChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(153, 34);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(257, 20);
            this.txtName.TabIndex = 147;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(416, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(32, 23);
            this.btnSave.TabIndex = 149;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // radLabel5
            // 
            this.radLabel5.Location = new System.Drawing.Point(824, 10);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new System.Drawing.Size(96, 18);
            this.radLabel5.TabIndex = 171;
            this.radLabel5.Text = "Invoice Templates";
            this.radLabel5.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbInvoices
            // 
            this.cmbInvoices.AutoSize = false;
            this.cmbInvoices.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbInvoices.Location = new System.Drawing.Point(824, 35);
            this.cmbInvoices.Name = "cmbInvoices";
            this.cmbInvoices.NullText = "All Currencies";
            this.cmbInvoices.Size = new System.Drawing.Size(115, 24);
            this.cmbInvoices.TabIndex = 170;
            this.cmbInvoices.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSaveTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveTemplate.Location = new System.Drawing.Point(945, 37);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(144, 24);
            this.btnSaveTemplate.TabIndex = 169;
            this.btnSaveTemplate.Text = "Save Feesheets or Invoices";
            this.btnSaveTemplate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveTemplate.ThemeName = "VisualStudio2012Dark";
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(701, 10);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(105, 18);
            this.radLabel4.TabIndex = 168;
            this.radLabel4.Text = "Feesheet Templates";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbFeeesheets
            // 
            this.cmbFeeesheets.AutoSize = false;
            this.cmbFeeesheets.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFeeesheets.Location = new System.Drawing.Point(701, 35);
            this.cmbFeeesheets.Name = "cmbFeeesheets";
            this.cmbFeeesheets.NullText = "All Currencies";
            this.cmbFeeesheets.Size = new System.Drawing.Size(115, 24);
            this.cmbFeeesheets.TabIndex = 167;
            this.cmbFeeesheets.ThemeName = "VisualStudio2012Dark";
            // 
            // numInvoice
            // 
            this.numInvoice.Location = new System.Drawing.Point(452, 37);
            this.numInvoice.Name = "numInvoice";
            this.numInvoice.Size = new System.Drawing.Size(75, 20);
            this.numInvoice.TabIndex = 166;
            this.numInvoice.TabStop = false;
            this.numInvoice.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel17
            // 
            this.radLabel17.Location = new System.Drawing.Point(533, 12);
            this.radLabel17.Name = "radLabel17";
            this.radLabel17.Size = new System.Drawing.Size(55, 18);
            this.radLabel17.TabIndex = 165;
            this.radLabel17.Text = "Posted By";
            this.radLabel17.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPostedBy
            // 
            this.cmbPostedBy.AutoSize = false;
            this.cmbPostedBy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPostedBy.Location = new System.Drawing.Point(533, 36);
            this.cmbPostedBy.Name = "cmbPostedBy";
            this.cmbPostedBy.NullText = "All Currencies";
            this.cmbPostedBy.Size = new System.Drawing.Size(151, 24);
            this.cmbPostedBy.TabIndex = 164;
            this.cmbPostedBy.ThemeName = "VisualStudio2012Dark";
            // 
            // PickerPeriodFrom
            // 
            this.PickerPeriodFrom.Culture = new System.Globalization.CultureInfo("en-US");
            this.PickerPeriodFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PickerPeriodFrom.Location = new System.Drawing.Point(12, 92);
            this.PickerPeriodFrom.Name = "PickerPeriodFrom";
            this.PickerPeriodFrom.Size = new System.Drawing.Size(135, 20);
            this.PickerPeriodFrom.TabIndex = 172;
            this.PickerPeriodFrom.TabStop = false;
            this.PickerPeriodFrom.Text = "1/1/2023";
            this.PickerPeriodFrom.ThemeName = "VisualStudio2012Dark";
            this.PickerPeriodFrom.Value = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 68);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(65, 18);
            this.radLabel1.TabIndex = 173;
            this.radLabel1.Text = "Perod From";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(153, 68);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(54, 18);
            this.radLabel2.TabIndex = 175;
            this.radLabel2.Text = "Period To";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // PickerPeriofTo
            // 
            this.PickerPeriofTo.Culture = new System.Globalization.CultureInfo("en-US");
            this.PickerPeriofTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PickerPeriofTo.Location = new System.Drawing.Point(153, 92);
            this.PickerPeriofTo.Name = "PickerPeriofTo";
            this.PickerPeriofTo.Size = new System.Drawing.Size(135, 20);
            this.PickerPeriofTo.TabIndex = 174;
            this.PickerPeriofTo.TabStop = false;
            this.PickerPeriofTo.Text = "12/31/2023";
            this.PickerPeriofTo.ThemeName = "VisualStudio2012Dark";
            this.PickerPeriofTo.Value = new System.DateTime(2023, 12, 31, 0, 0, 0, 0);
            // 
            // radLabel3
            // 
            this.radLabel3.Location = new System.Drawing.Point(435, 68);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new System.Drawing.Size(73, 18);
            this.radLabel3.TabIndex = 179;
            this.radLabel3.Text = "Statement To";
            this.radLabel3.ThemeName = "VisualStudio2012Dark";
            // 
            // PickerStatementTo
            // 
            this.PickerStatementTo.Culture = new System.Globalization.CultureInfo("en-US");
            this.PickerStatementTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PickerStatementTo.Location = new System.Drawing.Point(435, 92);
            this.PickerStatementTo.Name = "PickerStatementTo";
            this.PickerStatementTo.Size = new System.Drawing.Size(135, 20);
            this.PickerStatementTo.TabIndex = 178;
            this.PickerStatementTo.TabStop = false;
            this.PickerStatementTo.Text = "12/31/2023";
            this.PickerStatementTo.ThemeName = "VisualStudio2012Dark";
            this.PickerStatementTo.Value = new System.DateTime(2023, 12, 31, 0, 0, 0, 0);
            // 
            // radLabel6
            // 
            this.radLabel6.Location = new System.Drawing.Point(294, 68);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new System.Drawing.Size(86, 18);
            this.radLabel6.TabIndex = 177;
            this.radLabel6.Text = "Statement From";
            this.radLabel6.ThemeName = "VisualStudio2012Dark";
            // 
            // PickerStatementFrom
            // 
            this.PickerStatementFrom.Culture = new System.Globalization.CultureInfo("en-US");
            this.PickerStatementFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.PickerStatementFrom.Location = new System.Drawing.Point(294, 92);
            this.PickerStatementFrom.Name = "PickerStatementFrom";
            this.PickerStatementFrom.Size = new System.Drawing.Size(135, 20);
            this.PickerStatementFrom.TabIndex = 176;
            this.PickerStatementFrom.TabStop = false;
            this.PickerStatementFrom.Text = "1/1/2023";
            this.PickerStatementFrom.ThemeName = "VisualStudio2012Dark";
            this.PickerStatementFrom.Value = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExportExcel.Image")));
            this.btnExportExcel.Location = new System.Drawing.Point(787, 92);
            this.btnExportExcel.Name = "btnExportExcel";
            this.btnExportExcel.Size = new System.Drawing.Size(101, 24);
            this.btnExportExcel.TabIndex = 180;
            this.btnExportExcel.Text = "Export Excel";
            this.btnExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExportExcel.ThemeName = "VisualStudio2012Dark";
            // 
            // btnLookup
            // 
            this.btnLookup.Image = global::M4.Properties.Resources._9_Lookup;
            this.btnLookup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLookup.Location = new System.Drawing.Point(894, 92);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(27, 24);
            this.btnLookup.TabIndex = 181;
            this.btnLookup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLookup.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel7
            // 
            this.radLabel7.Location = new System.Drawing.Point(117, 142);
            this.radLabel7.Name = "radLabel7";
            this.radLabel7.Size = new System.Drawing.Size(30, 18);
            this.radLabel7.TabIndex = 187;
            this.radLabel7.Text = "SYNEVEL";
            this.radLabel7.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxSYNEVEL
            // 
            this.chkbxSYNEVEL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxSYNEVEL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxSYNEVEL.Controls.Add(this.radCheckBox1);
            this.chkbxSYNEVEL.Location = new System.Drawing.Point(153, 142);
            this.chkbxSYNEVEL.Name = "chkbxSYNEVEL";
            this.chkbxSYNEVEL.Size = new System.Drawing.Size(15, 15);
            this.chkbxSYNEVEL.TabIndex = 186;
            this.chkbxSYNEVEL.ThemeName = "VisualStudio2012Dark";
            this.chkbxSYNEVEL.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxSYNEVEL.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxSYNEVEL_ToggleStateChanged);
            // 
            // radCheckBox1
            // 
            this.radCheckBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radCheckBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.radCheckBox1.Name = "radCheckBox1";
            this.radCheckBox1.Size = new System.Drawing.Size(15, 15);
            this.radCheckBox1.TabIndex = 187;
            this.radCheckBox1.ThemeName = "VisualStudio2012Dark";
            this.radCheckBox1.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // radLabel8
            // 
            this.radLabel8.Location = new System.Drawing.Point(60, 142);
            this.radLabel8.Name = "radLabel8";
            this.radLabel8.Size = new System.Drawing.Size(26, 18);
            this.radLabel8.TabIndex = 185;
            this.radLabel8.Text = "FCC";
            this.radLabel8.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxFCC
            // 
            this.chkbxFCC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxFCC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxFCC.Location = new System.Drawing.Point(92, 142);
            this.chkbxFCC.Name = "chkbxFCC";
            this.chkbxFCC.Size = new System.Drawing.Size(15, 15);
            this.chkbxFCC.TabIndex = 184;
            this.chkbxFCC.ThemeName = "VisualStudio2012Dark";
            this.chkbxFCC.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxFCC.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxFCC_ToggleStateChanged);
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new System.Drawing.Point(12, 142);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Size = new System.Drawing.Size(22, 18);
            this.radLabel9.TabIndex = 183;
            this.radLabel9.Text = "IBR";
            this.radLabel9.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxIBR
            // 
            this.chkbxIBR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxIBR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkbxIBR.Location = new System.Drawing.Point(36, 142);
            this.chkbxIBR.Name = "chkbxIBR";
            this.chkbxIBR.Size = new System.Drawing.Size(15, 15);
            this.chkbxIBR.TabIndex = 182;
            this.chkbxIBR.ThemeName = "VisualStudio2012Dark";
            this.chkbxIBR.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkbxIBR.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxIBR_ToggleStateChanged);
            // 
            // btnCustodialDataSetup
            // 
            this.btnCustodialDataSetup.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnCustodialDataSetup.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCustodialDataSetup.Location = new System.Drawing.Point(803, 139);
            this.btnCustodialDataSetup.Name = "btnCustodialDataSetup";
            this.btnCustodialDataSetup.Size = new System.Drawing.Size(144, 24);
            this.btnCustodialDataSetup.TabIndex = 189;
            this.btnCustodialDataSetup.Text = "Custodial Data Setup";
            this.btnCustodialDataSetup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCustodialDataSetup.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel11
            // 
            this.radLabel11.Location = new System.Drawing.Point(1310, 145);
            this.radLabel11.Name = "radLabel11";
            this.radLabel11.Size = new System.Drawing.Size(40, 18);
            this.radLabel11.TabIndex = 201;
            this.radLabel11.Text = "Closed";
            this.radLabel11.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new System.Drawing.Point(1091, 145);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Size = new System.Drawing.Size(37, 18);
            this.radLabel10.TabIndex = 195;
            this.radLabel10.Text = "Active";
            this.radLabel10.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxActive
            // 
            this.chkbxActive.Location = new System.Drawing.Point(1134, 148);
            this.chkbxActive.Name = "chkbxActive";
            this.chkbxActive.Size = new System.Drawing.Size(15, 15);
            this.chkbxActive.TabIndex = 194;
            this.chkbxActive.ThemeName = "VisualStudio2012Dark";
            this.chkbxActive.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxActive_ToggleStateChanged);
            // 
            // chkbxDormant
            // 
            this.chkbxDormant.Location = new System.Drawing.Point(1211, 148);
            this.chkbxDormant.Name = "chkbxDormant";
            this.chkbxDormant.Size = new System.Drawing.Size(15, 15);
            this.chkbxDormant.TabIndex = 196;
            this.chkbxDormant.ThemeName = "VisualStudio2012Dark";
            this.chkbxDormant.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxDormant_ToggleStateChanged);
            // 
            // chkbxClosed
            // 
            this.chkbxClosed.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxClosed.Location = new System.Drawing.Point(1362, 148);
            this.chkbxClosed.Name = "chkbxClosed";
            this.chkbxClosed.Size = new System.Drawing.Size(15, 15);
            this.chkbxClosed.TabIndex = 200;
            this.chkbxClosed.ThemeName = "VisualStudio2012Dark";
            this.chkbxClosed.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxClosed_ToggleStateChanged);
            // 
            // radLabel13
            // 
            this.radLabel13.Location = new System.Drawing.Point(1155, 145);
            this.radLabel13.Name = "radLabel13";
            this.radLabel13.Size = new System.Drawing.Size(50, 18);
            this.radLabel13.TabIndex = 197;
            this.radLabel13.Text = "Dormant";
            this.radLabel13.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxOpenPortfolios
            // 
            this.chkbxOpenPortfolios.Location = new System.Drawing.Point(1070, 148);
            this.chkbxOpenPortfolios.Name = "chkbxOpenPortfolios";
            this.chkbxOpenPortfolios.Size = new System.Drawing.Size(15, 15);
            this.chkbxOpenPortfolios.TabIndex = 190;
            this.chkbxOpenPortfolios.ThemeName = "VisualStudio2012Dark";
            this.chkbxOpenPortfolios.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxOpenPortfolios_ToggleStateChanged);
            // 
            // chkbxFlagged
            // 
            this.chkbxFlagged.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxFlagged.Location = new System.Drawing.Point(1289, 148);
            this.chkbxFlagged.Name = "chkbxFlagged";
            this.chkbxFlagged.Size = new System.Drawing.Size(15, 15);
            this.chkbxFlagged.TabIndex = 198;
            this.chkbxFlagged.ThemeName = "VisualStudio2012Dark";
            this.chkbxFlagged.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxFlagged_ToggleStateChanged);
            // 
            // radLabel14
            // 
            this.radLabel14.Location = new System.Drawing.Point(953, 145);
            this.radLabel14.Name = "radLabel14";
            this.radLabel14.Size = new System.Drawing.Size(111, 18);
            this.radLabel14.TabIndex = 191;
            this.radLabel14.Text = "Open Portfolios Only";
            this.radLabel14.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel15
            // 
            this.radLabel15.Location = new System.Drawing.Point(1237, 145);
            this.radLabel15.Name = "radLabel15";
            this.radLabel15.Size = new System.Drawing.Size(46, 18);
            this.radLabel15.TabIndex = 199;
            this.radLabel15.Text = "Flagged";
            this.radLabel15.ThemeName = "VisualStudio2012Dark";
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(12, 186);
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
            this.grdInstruments.TabIndex = 202;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            this.grdInstruments.ValueChanged += new System.EventHandler(this.grdInstruments_ValueChanged);
            this.grdInstruments.CellValidating += new Telerik.WinControls.UI.CellValidatingEventHandler(this.grdInstruments_CellValidating);
            this.grdInstruments.CellValidated += new Telerik.WinControls.UI.CellValidatedEventHandler(this.grdInstruments_CellValidated);
            // 
            // btnDollarValues
            // 
            this.btnDollarValues.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnDollarValues.Image = global::M4.Properties.Resources._1_GetValues;
            this.btnDollarValues.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDollarValues.Location = new System.Drawing.Point(581, 92);
            this.btnDollarValues.Name = "btnDollarValues";
            this.btnDollarValues.Size = new System.Drawing.Size(38, 24);
            this.btnDollarValues.TabIndex = 203;
            this.btnDollarValues.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDollarValues.ThemeName = "VisualStudio2012Dark";
            this.btnDollarValues.Click += new System.EventHandler(this.btnDollarValues_Click);
            // 
            // btnPlusMinusFlows
            // 
            this.btnPlusMinusFlows.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnPlusMinusFlows.Image = global::M4.Properties.Resources._2_RefreshActivity;
            this.btnPlusMinusFlows.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPlusMinusFlows.Location = new System.Drawing.Point(625, 92);
            this.btnPlusMinusFlows.Name = "btnPlusMinusFlows";
            this.btnPlusMinusFlows.Size = new System.Drawing.Size(38, 24);
            this.btnPlusMinusFlows.TabIndex = 204;
            this.btnPlusMinusFlows.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPlusMinusFlows.ThemeName = "VisualStudio2012Dark";
            this.btnPlusMinusFlows.Click += new System.EventHandler(this.btnPlusMinusFlows_Click);
            // 
            // btnProcentReturns
            // 
            this.btnProcentReturns.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.btnProcentReturns.Image = global::M4.Properties.Resources._3_Calculate;
            this.btnProcentReturns.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnProcentReturns.Location = new System.Drawing.Point(743, 92);
            this.btnProcentReturns.Name = "btnProcentReturns";
            this.btnProcentReturns.Size = new System.Drawing.Size(38, 24);
            this.btnProcentReturns.TabIndex = 205;
            this.btnProcentReturns.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnProcentReturns.ThemeName = "VisualStudio2012Dark";
            this.btnProcentReturns.Click += new System.EventHandler(this.btnProcentReturns_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
            this.radWaitingBar1.Location = new System.Drawing.Point(1095, 36);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
            this.radWaitingBar1.TabIndex = 209;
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
            // cmbTemplatesFCC
            // 
            this.cmbTemplatesFCC.AutoSize = false;
            this.cmbTemplatesFCC.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplatesFCC.Location = new System.Drawing.Point(385, 139);
            this.cmbTemplatesFCC.Name = "cmbTemplatesFCC";
            this.cmbTemplatesFCC.NullText = "All Currencies";
            this.cmbTemplatesFCC.Size = new System.Drawing.Size(203, 24);
            this.cmbTemplatesFCC.TabIndex = 210;
            this.cmbTemplatesFCC.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTemplatesSYNEVEL
            // 
            this.cmbTemplatesSYNEVEL.AutoSize = false;
            this.cmbTemplatesSYNEVEL.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplatesSYNEVEL.Location = new System.Drawing.Point(594, 139);
            this.cmbTemplatesSYNEVEL.Name = "cmbTemplatesSYNEVEL";
            this.cmbTemplatesSYNEVEL.NullText = "All Currencies";
            this.cmbTemplatesSYNEVEL.Size = new System.Drawing.Size(203, 24);
            this.cmbTemplatesSYNEVEL.TabIndex = 211;
            this.cmbTemplatesSYNEVEL.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel12
            // 
            this.radLabel12.Location = new System.Drawing.Point(177, 118);
            this.radLabel12.Name = "radLabel12";
            this.radLabel12.Size = new System.Drawing.Size(77, 18);
            this.radLabel12.TabIndex = 212;
            this.radLabel12.Text = "IBR Templates";
            this.radLabel12.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel16
            // 
            this.radLabel16.Location = new System.Drawing.Point(385, 118);
            this.radLabel16.Name = "radLabel16";
            this.radLabel16.Size = new System.Drawing.Size(80, 18);
            this.radLabel16.TabIndex = 213;
            this.radLabel16.Text = "FCC Templates";
            this.radLabel16.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel18
            // 
            this.radLabel18.Location = new System.Drawing.Point(594, 118);
            this.radLabel18.Name = "radLabel18";
            this.radLabel18.Size = new System.Drawing.Size(85, 18);
            this.radLabel18.TabIndex = 214;
            this.radLabel18.Text = "SYNEVEL Templates";
            this.radLabel18.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbTemplatesIBR
            // 
            this.cmbTemplatesIBR.AutoSize = false;
            this.cmbTemplatesIBR.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplatesIBR.Location = new System.Drawing.Point(177, 139);
            this.cmbTemplatesIBR.Name = "cmbTemplatesIBR";
            this.cmbTemplatesIBR.NullText = "All Currencies";
            this.cmbTemplatesIBR.Size = new System.Drawing.Size(203, 24);
            this.cmbTemplatesIBR.TabIndex = 215;
            this.cmbTemplatesIBR.ThemeName = "VisualStudio2012Dark";
            // 
            // lblUnLocked
            // 
            this.lblUnLocked.Location = new System.Drawing.Point(1261, 44);
            this.lblUnLocked.Name = "lblUnLocked";
            this.lblUnLocked.Size = new System.Drawing.Size(12, 18);
            this.lblUnLocked.TabIndex = 217;
            this.lblUnLocked.Text = "  ";
            this.lblUnLocked.ThemeName = "VisualStudio2012Dark";
            // 
            // picUnLocked
            // 
            this.picUnLocked.Image = global::M4.Properties.Resources._20_Unlocked;
            this.picUnLocked.Location = new System.Drawing.Point(1155, 37);
            this.picUnLocked.Name = "picUnLocked";
            this.picUnLocked.Size = new System.Drawing.Size(100, 25);
            this.picUnLocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picUnLocked.TabIndex = 216;
            this.picUnLocked.TabStop = false;
            this.picUnLocked.Click += new System.EventHandler(this.picUnLocked_Click);
            // 
            // chkbxFilesData
            // 
            this.chkbxFilesData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkbxFilesData.Location = new System.Drawing.Point(669, 98);
            this.chkbxFilesData.Name = "chkbxFilesData";
            this.chkbxFilesData.Size = new System.Drawing.Size(68, 18);
            this.chkbxFilesData.TabIndex = 218;
            this.chkbxFilesData.Text = "Files Data";
            this.chkbxFilesData.ThemeName = "VisualStudio2012Dark";
            // 
            // PerformanceFeeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1616, 718);
            this.Controls.Add(this.chkbxFilesData);
            this.Controls.Add(this.lblUnLocked);
            this.Controls.Add(this.picUnLocked);
            this.Controls.Add(this.cmbTemplatesIBR);
            this.Controls.Add(this.radLabel18);
            this.Controls.Add(this.radLabel16);
            this.Controls.Add(this.radLabel12);
            this.Controls.Add(this.cmbTemplatesSYNEVEL);
            this.Controls.Add(this.cmbTemplatesFCC);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.btnProcentReturns);
            this.Controls.Add(this.btnPlusMinusFlows);
            this.Controls.Add(this.btnDollarValues);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.radLabel11);
            this.Controls.Add(this.radLabel10);
            this.Controls.Add(this.chkbxActive);
            this.Controls.Add(this.chkbxDormant);
            this.Controls.Add(this.chkbxClosed);
            this.Controls.Add(this.radLabel13);
            this.Controls.Add(this.chkbxOpenPortfolios);
            this.Controls.Add(this.chkbxFlagged);
            this.Controls.Add(this.radLabel14);
            this.Controls.Add(this.radLabel15);
            this.Controls.Add(this.btnCustodialDataSetup);
            this.Controls.Add(this.radLabel7);
            this.Controls.Add(this.chkbxSYNEVEL);
            this.Controls.Add(this.radLabel8);
            this.Controls.Add(this.chkbxFCC);
            this.Controls.Add(this.radLabel9);
            this.Controls.Add(this.chkbxIBR);
            this.Controls.Add(this.btnLookup);
            this.Controls.Add(this.btnExportExcel);
            this.Controls.Add(this.radLabel3);
            this.Controls.Add(this.PickerStatementTo);
            this.Controls.Add(this.radLabel6);
            this.Controls.Add(this.PickerStatementFrom);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.PickerPeriofTo);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.PickerPeriodFrom);
            this.Controls.Add(this.radLabel5);
            this.Controls.Add(this.cmbInvoices);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.cmbFeeesheets);
            this.Controls.Add(this.numInvoice);
            this.Controls.Add(this.radLabel17);
            this.Controls.Add(this.cmbPostedBy);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.pickerDate);
            this.Controls.Add(this.txtName);
            this.Name = "PerformanceFeeDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "PerformanceFeeDialog";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.PerformanceFeeDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pickerDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbInvoices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFeeesheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPostedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerPeriodFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerPeriofTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerStatementTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PickerStatementFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnExportExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxSYNEVEL)).EndInit();
            this.chkbxSYNEVEL.ResumeLayout(false);
            this.chkbxSYNEVEL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCheckBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxIBR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCustodialDataSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxDormant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxClosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxOpenPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFlagged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDollarValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPlusMinusFlows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnProcentReturns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesFCC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesSYNEVEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplatesIBR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUnLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUnLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxFilesData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
