namespace M4.User_Controls
{
    partial class ctlDataSourseColumn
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
            Telerik.WinControls.UI.RadListDataItem radListDataItem37 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem38 = new Telerik.WinControls.UI.RadListDataItem();
            this.cmbindicator = new Telerik.WinControls.UI.RadDropDownList();
            this.radBtnAdd = new Telerik.WinControls.UI.RadButton();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.radGroupBox = new Telerik.WinControls.UI.RadGroupBox();
            this.btnCellTemplate = new Telerik.WinControls.UI.RadButton();
            this.DropDownTemplate = new Telerik.WinControls.UI.RadDropDownList();
            this.label1 = new System.Windows.Forms.Label();
            this.txtScript = new Telerik.WinControls.UI.RadTextBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.cmbindicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox)).BeginInit();
            this.radGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCellTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DropDownTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScript)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbindicator
            // 
            this.cmbindicator.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbindicator.ForeColor = System.Drawing.Color.White;
            radListDataItem37.Text = "Custom study/indicator";
            this.cmbindicator.Items.Add(radListDataItem37);
            this.cmbindicator.Location = new System.Drawing.Point(5, 43);
            this.cmbindicator.Name = "cmbindicator";
            this.cmbindicator.Size = new System.Drawing.Size(482, 24);
            this.cmbindicator.TabIndex = 1;
            this.cmbindicator.ThemeName = "VisualStudio2012Dark";
            // 
            // radBtnAdd
            // 
            this.radBtnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radBtnAdd.Location = new System.Drawing.Point(493, 43);
            this.radBtnAdd.Name = "radBtnAdd";
            this.radBtnAdd.Size = new System.Drawing.Size(42, 25);
            this.radBtnAdd.TabIndex = 2;
            this.radBtnAdd.Text = "Add";
            this.radBtnAdd.ThemeName = "VisualStudio2012Dark";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.ForeColor = System.Drawing.Color.White;
            this.txtName.Location = new System.Drawing.Point(5, 13);
            this.txtName.Name = "txtName";
            this.txtName.NullText = "Column Name";
            this.txtName.Size = new System.Drawing.Size(530, 24);
            this.txtName.TabIndex = 3;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // radGroupBox
            // 
            this.radGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.radGroupBox.Controls.Add(this.btnCellTemplate);
            this.radGroupBox.Controls.Add(this.DropDownTemplate);
            this.radGroupBox.Controls.Add(this.label1);
            this.radGroupBox.Controls.Add(this.txtScript);
            this.radGroupBox.Controls.Add(this.cmbindicator);
            this.radGroupBox.Controls.Add(this.radBtnAdd);
            this.radGroupBox.Controls.Add(this.txtName);
            this.radGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.radGroupBox.HeaderText = "";
            this.radGroupBox.Location = new System.Drawing.Point(0, 0);
            this.radGroupBox.Name = "radGroupBox";
            this.radGroupBox.Size = new System.Drawing.Size(538, 190);
            this.radGroupBox.TabIndex = 4;
            this.radGroupBox.ThemeName = "VisualStudio2012Dark";
            // 
            // btnCellTemplate
            // 
            this.btnCellTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCellTemplate.Location = new System.Drawing.Point(319, 73);
            this.btnCellTemplate.Name = "btnCellTemplate";
            this.btnCellTemplate.Size = new System.Drawing.Size(26, 24);
            this.btnCellTemplate.TabIndex = 12;
            this.btnCellTemplate.Text = "+";
            this.btnCellTemplate.ThemeName = "VisualStudio2012Dark";
            this.btnCellTemplate.Click += new System.EventHandler(this.btnCellTemplate_Click);
            // 
            // DropDownTemplate
            // 
            this.DropDownTemplate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.DropDownTemplate.ForeColor = System.Drawing.Color.White;
            radListDataItem38.Text = "Custom study/indicator";
            this.DropDownTemplate.Items.Add(radListDataItem38);
            this.DropDownTemplate.Location = new System.Drawing.Point(187, 73);
            this.DropDownTemplate.Name = "DropDownTemplate";
            this.DropDownTemplate.Size = new System.Drawing.Size(126, 24);
            this.DropDownTemplate.TabIndex = 11;
            this.DropDownTemplate.ThemeName = "VisualStudio2012Dark";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(5, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Conditional Formatting Template";
            // 
            // txtScript
            // 
            this.txtScript.AcceptsReturn = true;
            this.txtScript.AcceptsTab = true;
            this.txtScript.Location = new System.Drawing.Point(5, 103);
            this.txtScript.Multiline = true;
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(530, 82);
            this.txtScript.TabIndex = 9;
            this.txtScript.Text = " ";
            this.txtScript.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlDataSourseColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radGroupBox);
            this.Name = "ctlDataSourseColumn";
            this.Size = new System.Drawing.Size(538, 193);
            ((System.ComponentModel.ISupportInitialize)(this.cmbindicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radGroupBox)).EndInit();
            this.radGroupBox.ResumeLayout(false);
            this.radGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCellTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DropDownTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScript)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public Telerik.WinControls.UI.RadDropDownList cmbindicator;
        public Telerik.WinControls.UI.RadButton radBtnAdd;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox;
        public Telerik.WinControls.UI.RadTextBoxControl txtScript;
        public Telerik.WinControls.UI.RadTextBox txtName;
        internal System.Windows.Forms.Label label1;
        public Telerik.WinControls.UI.RadButton btnCellTemplate;
        public Telerik.WinControls.UI.RadDropDownList DropDownTemplate;
    }
}
