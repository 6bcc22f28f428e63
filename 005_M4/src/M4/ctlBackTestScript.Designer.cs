using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4
{
    partial class ctlBackTestScript : UserControl
    {
        private IContainer components = null;
        private TableLayoutPanel tlpScript;
        private TableLayoutPanel tlpFont_Etc;
        private RadSpinEditor numFontSize;
        private PictureBox pictureBox1;
        internal RadTextBoxControl txtScript;
        private TableLayoutPanel tableLayoutPanel1;
        private RadDropDownList cmbIndicator;
        private RadButton btnAddScript;
        private RadDropDownList cmbIndicatorGroups;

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
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlBackTestScript));
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            this.tlpScript = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            this.cmbIndicatorGroups = new Telerik.WinControls.UI.RadDropDownList();
            this.numFontSize = new Telerik.WinControls.UI.RadSpinEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtScript = new Telerik.WinControls.UI.RadTextBoxControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbIndicator = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAddScript = new Telerik.WinControls.UI.RadButton();
            this.tlpScript.SuspendLayout();
            this.tlpFont_Etc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicatorGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScript)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddScript)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpScript
            // 
            this.tlpScript.ColumnCount = 1;
            this.tlpScript.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpScript.Controls.Add(this.tlpFont_Etc, 0, 0);
            this.tlpScript.Controls.Add(this.txtScript, 0, 2);
            this.tlpScript.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tlpScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpScript.Location = new System.Drawing.Point(0, 0);
            this.tlpScript.Name = "tlpScript";
            this.tlpScript.RowCount = 3;
            this.tlpScript.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpScript.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tlpScript.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpScript.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpScript.Size = new System.Drawing.Size(468, 296);
            this.tlpScript.TabIndex = 152;
            // 
            // tlpFont_Etc
            // 
            this.tlpFont_Etc.ColumnCount = 3;
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFont_Etc.Controls.Add(this.cmbIndicatorGroups, 0, 0);
            this.tlpFont_Etc.Controls.Add(this.numFontSize, 2, 0);
            this.tlpFont_Etc.Controls.Add(this.pictureBox1, 1, 0);
            this.tlpFont_Etc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFont_Etc.Location = new System.Drawing.Point(0, 0);
            this.tlpFont_Etc.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFont_Etc.Name = "tlpFont_Etc";
            this.tlpFont_Etc.RowCount = 1;
            this.tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFont_Etc.Size = new System.Drawing.Size(468, 28);
            this.tlpFont_Etc.TabIndex = 113;
            // 
            // cmbIndicatorGroups
            // 
            this.cmbIndicatorGroups.AutoSize = false;
            this.cmbIndicatorGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbIndicatorGroups.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Custom study/indicator";
            this.cmbIndicatorGroups.Items.Add(radListDataItem1);
            this.cmbIndicatorGroups.Location = new System.Drawing.Point(3, 2);
            this.cmbIndicatorGroups.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.cmbIndicatorGroups.Name = "cmbIndicatorGroups";
            this.cmbIndicatorGroups.Size = new System.Drawing.Size(325, 23);
            this.cmbIndicatorGroups.TabIndex = 152;
            this.cmbIndicatorGroups.ThemeName = "VisualStudio2012Dark";
            this.cmbIndicatorGroups.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbIndicatorGroups_SelectedIndexChanged);
            // 
            // numFontSize
            // 
            this.numFontSize.AutoSize = false;
            this.numFontSize.DecimalPlaces = 2;
            this.numFontSize.Location = new System.Drawing.Point(365, 2);
            this.numFontSize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.numFontSize.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numFontSize.MinimumSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Name = "numFontSize";
            this.numFontSize.NullableValue = new decimal(new int[] {
            825,
            0,
            0,
            131072});
            // 
            // 
            // 
            this.numFontSize.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.numFontSize.Size = new System.Drawing.Size(100, 24);
            this.numFontSize.TabIndex = 1;
            this.numFontSize.TabStop = false;
            this.numFontSize.ThemeName = "VisualStudio2012Dark";
            this.numFontSize.Value = new decimal(new int[] {
            825,
            0,
            0,
            131072});
            this.numFontSize.ValueChanged += new System.EventHandler(this.numFontSize_ValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(334, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(28, 28);
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // txtScript
            // 
            this.txtScript.AcceptsReturn = true;
            this.txtScript.AcceptsTab = true;
            this.txtScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtScript.Location = new System.Drawing.Point(3, 59);
            this.txtScript.Multiline = true;
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(462, 234);
            this.txtScript.TabIndex = 8;
            this.txtScript.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 313F));
            this.tableLayoutPanel1.Controls.Add(this.cmbIndicator, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnAddScript, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 28);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(468, 28);
            this.tableLayoutPanel1.TabIndex = 151;
            // 
            // cmbIndicator
            // 
            this.cmbIndicator.AutoSize = false;
            this.cmbIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbIndicator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem2.Text = "Custom study/indicator";
            this.cmbIndicator.Items.Add(radListDataItem2);
            this.cmbIndicator.Location = new System.Drawing.Point(3, 2);
            this.cmbIndicator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.cmbIndicator.Name = "cmbIndicator";
            this.cmbIndicator.Size = new System.Drawing.Size(294, 23);
            this.cmbIndicator.TabIndex = 151;
            this.cmbIndicator.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAddScript
            // 
            this.btnAddScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddScript.Location = new System.Drawing.Point(303, 3);
            this.btnAddScript.MaximumSize = new System.Drawing.Size(50, 0);
            this.btnAddScript.Name = "btnAddScript";
            // 
            // 
            // 
            this.btnAddScript.RootElement.MaxSize = new System.Drawing.Size(50, 0);
            this.btnAddScript.Size = new System.Drawing.Size(50, 22);
            this.btnAddScript.TabIndex = 152;
            this.btnAddScript.Text = "Add";
            this.btnAddScript.Click += new System.EventHandler(this.btnAddScript_Click);
            // 
            // ctlBackTestScript
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpScript);
            this.Name = "ctlBackTestScript";
            this.Size = new System.Drawing.Size(468, 296);
            this.tlpScript.ResumeLayout(false);
            this.tlpFont_Etc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicatorGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScript)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddScript)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
