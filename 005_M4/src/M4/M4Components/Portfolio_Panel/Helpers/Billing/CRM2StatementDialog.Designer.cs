namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    partial class CRM2StatementDialog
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
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.pickerEntryDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.txtNote = new Telerik.WinControls.UI.RadTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerEntryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(12, 67);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(291, 20);
            this.txtName.TabIndex = 148;
            this.txtName.ThemeName = "VisualStudio2012Dark";
            // 
            // pickerEntryDate
            // 
            this.pickerEntryDate.Culture = new System.Globalization.CultureInfo("en-US");
            this.pickerEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pickerEntryDate.Location = new System.Drawing.Point(12, 12);
            this.pickerEntryDate.Name = "pickerEntryDate";
            this.pickerEntryDate.Size = new System.Drawing.Size(135, 20);
            this.pickerEntryDate.TabIndex = 147;
            this.pickerEntryDate.TabStop = false;
            this.pickerEntryDate.Text = "3/13/2023";
            this.pickerEntryDate.ThemeName = "VisualStudio2012Dark";
            this.pickerEntryDate.Value = new System.DateTime(2023, 3, 13, 13, 6, 52, 0);
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(249, 13);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(63, 23);
            this.btnSave.TabIndex = 149;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // radLabel4
            // 
            this.radLabel4.Location = new System.Drawing.Point(12, 43);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new System.Drawing.Size(36, 18);
            this.radLabel4.TabIndex = 162;
            this.radLabel4.Text = "Name";
            this.radLabel4.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 97);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(31, 18);
            this.radLabel1.TabIndex = 164;
            this.radLabel1.Text = "Note";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtNote
            // 
            this.txtNote.AutoSize = false;
            this.txtNote.Location = new System.Drawing.Point(12, 121);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.Size = new System.Drawing.Size(291, 294);
            this.txtNote.TabIndex = 163;
            this.txtNote.ThemeName = "VisualStudio2012Dark";
            // 
            // CRM2StatementDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 427);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.pickerEntryDate);
            this.Name = "CRM2StatementDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "CRM2StatementDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pickerEntryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Telerik.WinControls.UI.RadTextBox txtName;
        private Telerik.WinControls.UI.RadDateTimePicker pickerEntryDate; 
        internal Telerik.WinControls.UI.RadButton btnSave;
        internal Telerik.WinControls.UI.RadLabel radLabel4;
        internal Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadTextBox txtNote;
    }
}
