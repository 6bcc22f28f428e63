/*
 * Modal numeric-entry dialog. The constructor sets the spin editor's bounds, starting value,
 * decimal places and caption. GetNumber or GetDecimal then shows the form and returns the entered
 * value, or one below the minimum when the dialog is not confirmed.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using System.Windows.Forms;
using System.Drawing;

namespace M4 {
    public class frmSelectNumber : RadForm {

        private System.ComponentModel.IContainer components;
        internal RadButton cmdCancel;
        internal RadButton cmdOK;
        private RadSpinEditor numNumber;
        Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;

        public frmSelectNumber(string caption, decimal maximum, decimal minimum, decimal current = 0, int decimalPlaces = 0) {
            InitializeComponent();
            this.numNumber.Minimum = minimum;
            this.numNumber.Maximum = maximum;
            this.numNumber.Value = current;
            this.numNumber.DecimalPlaces = decimalPlaces;
            this.Text = caption;
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;
        }

        void cmdOK_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void cmdCancel_Click(object sender, EventArgs e) {
            // Close is not called here, because the button's DialogResult of Cancel already ends
            // the modal dialog.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// On OK the value is cast to int, which truncates toward zero, so 2.7 gives 2. Any other
        /// result gives Minimum - 1, so a range starting at 0 returns -1. The cast throws if the
        /// value is outside the int range.
        /// </summary>
        public int GetNumber() {
            return (int)(this.ShowDialog().IsOk() ? this.numNumber.Value : this.numNumber.Minimum - 1);
        }
        /// <summary>
        /// Keeps the fractional digits and uses the same Minimum - 1 result when the dialog is not
        /// confirmed.
        /// </summary>
        public decimal GetDecimal() {
            return this.ShowDialog().IsOk() ? this.numNumber.Value : this.numNumber.Minimum - 1;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.cmdCancel = new RadButton();
            this.cmdOK = new RadButton();
            this.numNumber = new RadSpinEditor();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(82, 40);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(63, 23);
            this.cmdCancel.TabIndex = 11;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOK.Location = new Point(12, 40);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(63, 23);
            this.cmdOK.TabIndex = 10;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // numNumber
            // 
            this.numNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.numNumber.Location = new Point(13, 10);
            this.numNumber.MinimumSize = new Size(0, 24);
            this.numNumber.Name = "numNumber";
            this.numNumber.RootElement.MinSize = new Size(0, 24);
            this.numNumber.Size = new Size(132, 24);
            this.numNumber.TabIndex = 12;
            this.numNumber.TabStop = false;
            this.numNumber.ThemeName = "VisualStudio2012Dark";
            // 
            // frmSelectNumber
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(157, 77);
            this.Controls.Add(this.numNumber);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(165, 107);
            this.Name = "frmSelectNumber";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
