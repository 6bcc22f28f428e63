/*
 * A closing prompt that asks whether to save the workspace and reports the choice as a
 * SaveDialogResult through its own ShowDialog. Each button records its choice, sets _buttonClicked
 * and closes the form. Any close that did not come through a button handler, such as the title
 * bar's close box, is recorded as Cancel by the FormClosing handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmMainCloseDialog : RadForm
    {
        /// <summary>
        /// This field hides the inherited Form.DialogResult, so the form's own DialogResult is not
        /// what callers read here.
        /// </summary>
        public SaveDialogResult DialogResult = SaveDialogResult.No;

        private bool _buttonClicked = false;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadButton btnSaveAs;
        private RadButton btnNo;
        private RadButton btnCancel;
        private RadLabel radLabel1;

        public frmMainCloseDialog()
        {
            InitializeComponent();
            this.Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// Shows the form modally with no owner, then returns the recorded choice once the form
        /// closes.
        /// </summary>
        public SaveDialogResult ShowDialog()
        {
            ShowDialog(null);
            return DialogResult;
        }

        /// <summary>
        /// _buttonClicked is false only when the close did not come from a button handler, so that
        /// case becomes Cancel.
        /// </summary>
        private void frmMainCloseDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_buttonClicked)
            {
                this.DialogResult = SaveDialogResult.Cancel;
            }
        }
        /// <summary>
        /// The flag is set before Close because Close raises FormClosing, which reads it.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            this.DialogResult = SaveDialogResult.Save;
            _buttonClicked = true;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = SaveDialogResult.No;
            _buttonClicked = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = SaveDialogResult.Cancel;
            _buttonClicked = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainCloseDialog));
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.btnSaveAs = new Telerik.WinControls.UI.RadButton();
            this.btnNo = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveAs.Location = new System.Drawing.Point(12, 48);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(70, 24);
            this.btnSaveAs.TabIndex = 0;
            this.btnSaveAs.Text = "Save As";
            this.btnSaveAs.ThemeName = "VisualStudio2012Dark";
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.Location = new System.Drawing.Point(88, 48);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(70, 24);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.ThemeName = "VisualStudio2012Dark";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(164, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(178, 23);
            this.radLabel1.TabIndex = 3;
            this.radLabel1.Text = "Save Current WorkSpace?";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // frmMainCloseDialog
            // 
            this.AcceptButton = this.btnSaveAs;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(246, 79);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnSaveAs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMainCloseDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Closing";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainCloseDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveAs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
