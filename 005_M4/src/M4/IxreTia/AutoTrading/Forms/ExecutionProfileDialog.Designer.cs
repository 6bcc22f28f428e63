using M4.Properties;

namespace M4.IxreTia.AutoTrading.Forms
{
    partial class ExecutionProfileDialog
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M4.IxreTia.AutoTrading.Forms.ExecutionProfileDialog));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblProfileName = new Telerik.WinControls.UI.RadLabel();
            this.lblSizeConversion = new Telerik.WinControls.UI.RadLabel();
            this.tlpDialogResult = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.tlpTemplates = new System.Windows.Forms.TableLayoutPanel();
            this.btnDeleteTemplate = new Telerik.WinControls.UI.RadButton();
            this.cmbProfiles = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.lblSLOrderType = new Telerik.WinControls.UI.RadLabel();
            this.lblSelectProfile = new Telerik.WinControls.UI.RadLabel();
            this.lblRequireUserConfirmation = new Telerik.WinControls.UI.RadLabel();
            this.cmbPositionOrderType = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbSLOrderType = new Telerik.WinControls.UI.RadDropDownList();
            this.chkRequireUserConfirmation = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numUnitValue = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblOneUnit = new Telerik.WinControls.UI.RadLabel();
            this.tlpProfileName = new System.Windows.Forms.TableLayoutPanel();
            this.btnSaveTemplate = new Telerik.WinControls.UI.RadButton();
            this.txtProfileName = new Telerik.WinControls.UI.RadTextBox();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSizeConversion)).BeginInit();
            this.tlpDialogResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            this.tlpTemplates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSLOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectProfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRequireUserConfirmation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPositionOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSLOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequireUserConfirmation)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOneUnit)).BeginInit();
            this.tlpProfileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProfileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.84F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.16F));
            this.tlpMain.Controls.Add(this.lblProfileName, 0, 1);
            this.tlpMain.Controls.Add(this.lblSizeConversion, 0, 6);
            this.tlpMain.Controls.Add(this.tlpDialogResult, 1, 8);
            this.tlpMain.Controls.Add(this.tlpTemplates, 1, 0);
            this.tlpMain.Controls.Add(this.radLabel1, 0, 3);
            this.tlpMain.Controls.Add(this.lblSLOrderType, 0, 4);
            this.tlpMain.Controls.Add(this.lblSelectProfile, 0, 0);
            this.tlpMain.Controls.Add(this.lblRequireUserConfirmation, 0, 5);
            this.tlpMain.Controls.Add(this.cmbPositionOrderType, 1, 3);
            this.tlpMain.Controls.Add(this.cmbSLOrderType, 1, 4);
            this.tlpMain.Controls.Add(this.chkRequireUserConfirmation, 1, 5);
            this.tlpMain.Controls.Add(this.tableLayoutPanel1, 1, 6);
            this.tlpMain.Controls.Add(this.tlpProfileName, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 9;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 13.16397F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.66842F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.08123F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.81342F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.8405F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.01001F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15.42244F));
            this.tlpMain.Size = new System.Drawing.Size(338, 262);
            this.tlpMain.TabIndex = 0;
            // 
            // lblProfileName
            // 
            this.lblProfileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProfileName.Location = new System.Drawing.Point(3, 36);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(71, 18);
            this.lblProfileName.TabIndex = 9;
            this.lblProfileName.Text = "Profile Name";
            this.lblProfileName.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSizeConversion
            // 
            this.lblSizeConversion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSizeConversion.Location = new System.Drawing.Point(3, 182);
            this.lblSizeConversion.Name = "lblSizeConversion";
            this.lblSizeConversion.Size = new System.Drawing.Size(85, 18);
            this.lblSizeConversion.TabIndex = 11;
            this.lblSizeConversion.Text = "Size Conversion";
            this.lblSizeConversion.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpDialogResult
            // 
            this.tlpDialogResult.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tlpDialogResult.ColumnCount = 3;
            this.tlpDialogResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 48.40425F));
            this.tlpDialogResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 51.59575F));
            this.tlpDialogResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.tlpDialogResult.Controls.Add(this.btnCancel, 1, 0);
            this.tlpDialogResult.Controls.Add(this.btnOk, 0, 0);
            this.tlpDialogResult.Location = new System.Drawing.Point(137, 228);
            this.tlpDialogResult.Name = "tlpDialogResult";
            this.tlpDialogResult.RowCount = 1;
            this.tlpDialogResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDialogResult.Size = new System.Drawing.Size(198, 31);
            this.tlpDialogResult.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(93, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 24);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tlpTemplates
            // 
            this.tlpTemplates.ColumnCount = 2;
            this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplates.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTemplates.Controls.Add(this.btnDeleteTemplate, 1, 0);
            this.tlpTemplates.Controls.Add(this.cmbProfiles, 0, 0);
            this.tlpTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTemplates.Location = new System.Drawing.Point(134, 0);
            this.tlpTemplates.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTemplates.Name = "tlpTemplates";
            this.tlpTemplates.RowCount = 1;
            this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTemplates.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tlpTemplates.Size = new System.Drawing.Size(204, 29);
            this.tlpTemplates.TabIndex = 2;
            // 
            // btnDeleteTemplate
            // 
            this.btnDeleteTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTemplate.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteTemplate.Image = global::M4.Properties.Resources.Delete;
            this.btnDeleteTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDeleteTemplate.Location = new System.Drawing.Point(177, 3);
            this.btnDeleteTemplate.Name = "btnDeleteTemplate";
            this.btnDeleteTemplate.Size = new System.Drawing.Size(24, 23);
            this.btnDeleteTemplate.TabIndex = 5;
            this.btnDeleteTemplate.ThemeName = "VisualStudio2012Dark";
            this.btnDeleteTemplate.Click += new System.EventHandler(this.btnDeleteTemplate_Click);
            // 
            // cmbProfiles
            // 
            this.cmbProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProfiles.AutoSize = false;
            this.cmbProfiles.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbProfiles.Location = new System.Drawing.Point(3, 3);
            this.cmbProfiles.Name = "cmbProfiles";
            this.cmbProfiles.Size = new System.Drawing.Size(168, 23);
            this.cmbProfiles.TabIndex = 8;
            this.cmbProfiles.Text = " ";
            this.cmbProfiles.ThemeName = "VisualStudio2012Dark";
            this.cmbProfiles.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbProfiles_SelectedIndexChanged);
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel1.Location = new System.Drawing.Point(3, 84);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(106, 18);
            this.radLabel1.TabIndex = 11;
            this.radLabel1.Text = "Position Order Type";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSLOrderType
            // 
            this.lblSLOrderType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSLOrderType.Location = new System.Drawing.Point(3, 112);
            this.lblSLOrderType.Name = "lblSLOrderType";
            this.lblSLOrderType.Size = new System.Drawing.Size(81, 18);
            this.lblSLOrderType.TabIndex = 10;
            this.lblSLOrderType.Text = "S\\L Order Type";
            this.lblSLOrderType.ThemeName = "VisualStudio2012Dark";
            // 
            // lblSelectProfile
            // 
            this.lblSelectProfile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSelectProfile.Location = new System.Drawing.Point(3, 5);
            this.lblSelectProfile.Name = "lblSelectProfile";
            this.lblSelectProfile.Size = new System.Drawing.Size(71, 18);
            this.lblSelectProfile.TabIndex = 7;
            this.lblSelectProfile.Text = "Select Profile";
            this.lblSelectProfile.ThemeName = "VisualStudio2012Dark";
            // 
            // lblRequireUserConfirmation
            // 
            this.lblRequireUserConfirmation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRequireUserConfirmation.AutoSize = false;
            this.lblRequireUserConfirmation.Location = new System.Drawing.Point(3, 139);
            this.lblRequireUserConfirmation.Name = "lblRequireUserConfirmation";
            this.lblRequireUserConfirmation.Size = new System.Drawing.Size(101, 32);
            this.lblRequireUserConfirmation.TabIndex = 12;
            this.lblRequireUserConfirmation.Text = "Require User Confirmation";
            this.lblRequireUserConfirmation.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbPositionOrderType
            // 
            this.cmbPositionOrderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPositionOrderType.AutoSize = false;
            this.cmbPositionOrderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbPositionOrderType.Location = new System.Drawing.Point(137, 83);
            this.cmbPositionOrderType.Name = "cmbPositionOrderType";
            this.cmbPositionOrderType.Size = new System.Drawing.Size(198, 21);
            this.cmbPositionOrderType.TabIndex = 13;
            this.cmbPositionOrderType.Text = " ";
            this.cmbPositionOrderType.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbSLOrderType
            // 
            this.cmbSLOrderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSLOrderType.AutoSize = false;
            this.cmbSLOrderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSLOrderType.Location = new System.Drawing.Point(137, 110);
            this.cmbSLOrderType.Name = "cmbSLOrderType";
            this.cmbSLOrderType.Size = new System.Drawing.Size(198, 23);
            this.cmbSLOrderType.TabIndex = 14;
            this.cmbSLOrderType.ThemeName = "VisualStudio2012Dark";
            // 
            // chkRequireUserConfirmation
            // 
            this.chkRequireUserConfirmation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkRequireUserConfirmation.Location = new System.Drawing.Point(137, 146);
            this.chkRequireUserConfirmation.Name = "chkRequireUserConfirmation";
            this.chkRequireUserConfirmation.Size = new System.Drawing.Size(18, 18);
            this.chkRequireUserConfirmation.TabIndex = 15;
            this.chkRequireUserConfirmation.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.25203F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.74797F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.numUnitValue, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOneUnit, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(134, 174);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(204, 34);
            this.tableLayoutPanel1.TabIndex = 16;
            // 
            // numUnitValue
            // 
            this.numUnitValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numUnitValue.Location = new System.Drawing.Point(111, 5);
            this.numUnitValue.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numUnitValue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numUnitValue.Name = "numUnitValue";
            this.numUnitValue.NullableValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numUnitValue.Size = new System.Drawing.Size(90, 24);
            this.numUnitValue.TabIndex = 14;
            this.numUnitValue.TabStop = false;
            this.numUnitValue.ThemeName = "VisualStudio2012Dark";
            this.numUnitValue.ThousandsSeparator = true;
            this.numUnitValue.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblOneUnit
            // 
            this.lblOneUnit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOneUnit.Location = new System.Drawing.Point(3, 8);
            this.lblOneUnit.Name = "lblOneUnit";
            this.lblOneUnit.Size = new System.Drawing.Size(98, 18);
            this.lblOneUnit.TabIndex = 12;
            this.lblOneUnit.Text = "1 Standard Unit = ";
            this.lblOneUnit.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpProfileName
            // 
            this.tlpProfileName.ColumnCount = 2;
            this.tlpProfileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpProfileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProfileName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpProfileName.Controls.Add(this.btnSaveTemplate, 1, 0);
            this.tlpProfileName.Controls.Add(this.txtProfileName, 0, 0);
            this.tlpProfileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpProfileName.Location = new System.Drawing.Point(134, 29);
            this.tlpProfileName.Margin = new System.Windows.Forms.Padding(0);
            this.tlpProfileName.Name = "tlpProfileName";
            this.tlpProfileName.RowCount = 1;
            this.tlpProfileName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProfileName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProfileName.Size = new System.Drawing.Size(204, 33);
            this.tlpProfileName.TabIndex = 17;
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveTemplate.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveTemplate.Image = global::M4.Properties.Resources.saveTemplate;
            this.btnSaveTemplate.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSaveTemplate.Location = new System.Drawing.Point(177, 4);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(24, 24);
            this.btnSaveTemplate.TabIndex = 6;
            this.btnSaveTemplate.ThemeName = "VisualStudio2012Dark";
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // txtProfileName
            // 
            this.txtProfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProfileName.AutoSize = false;
            this.txtProfileName.Location = new System.Drawing.Point(3, 4);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.NullText = "Enter Name";
            this.txtProfileName.Size = new System.Drawing.Size(168, 24);
            this.txtProfileName.TabIndex = 11;
            this.txtProfileName.ThemeName = "VisualStudio2012Dark";
            // 
            // ExecutionProfileDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(338, 262);
            this.Controls.Add(this.tlpMain);
            this.Name = "ExecutionProfileDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Execution Profile";
            this.ThemeName = "VisualStudio2012Dark";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSizeConversion)).EndInit();
            this.tlpDialogResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            this.tlpTemplates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSLOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectProfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblRequireUserConfirmation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPositionOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSLOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequireUserConfirmation)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUnitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOneUnit)).EndInit();
            this.tlpProfileName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProfileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpDialogResult;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private Telerik.WinControls.UI.RadButton btnOk;
        private System.Windows.Forms.TableLayoutPanel tlpTemplates;
        private Telerik.WinControls.UI.RadButton btnDeleteTemplate;
        private Telerik.WinControls.UI.RadButton btnSaveTemplate;
        private Telerik.WinControls.UI.RadLabel lblSelectProfile;
        private Telerik.WinControls.UI.RadDropDownList cmbProfiles;
        private Telerik.WinControls.UI.RadLabel lblProfileName;
        private Telerik.WinControls.UI.RadLabel lblSLOrderType;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel lblRequireUserConfirmation;
        private Telerik.WinControls.UI.RadDropDownList cmbPositionOrderType;
        private Telerik.WinControls.UI.RadDropDownList cmbSLOrderType;
        private Telerik.WinControls.UI.RadCheckBox chkRequireUserConfirmation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadLabel lblOneUnit;
        private Telerik.WinControls.UI.RadLabel lblSizeConversion;
        private System.Windows.Forms.TableLayoutPanel tlpProfileName;
        private Telerik.WinControls.UI.RadTextBox txtProfileName;
        private Telerik.WinControls.UI.RadSpinEditor numUnitValue;
    }
}
