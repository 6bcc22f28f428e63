/*
 * A message dialog with OK and Cancel buttons that widens itself on load when the message label
 * outgrows the form. Both buttons carry a DialogResult, and Cancel also closes the form
 * explicitly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmCustomMessageBox : RadForm
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        private RadButton radBtnOK;
        private RadButton radBtnCancel;
        private RadLabel radLblTextMessage;

        #endregion
        #region Constructor

        public frmCustomMessageBox(string message)
        {
            InitializeComponent();

            this.radLblTextMessage.Text = message;

            // Sets the title text colour to white.
            base.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;

            this.Icon = IconHelper.ProgramIcon;
        }
        #endregion

        #region Form Events

        private void radBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Example: with a form width of 353 and a label width of 400, 400 &gt; 333, so MaximumSize
        /// becomes 430×131 and Width becomes 430. MaximumSize is raised first because the designer
        /// caps the form at 353 wide, which would otherwise clamp the new width.
        /// </summary>
        private void frmCustomMessageBox_Load(object sender, EventArgs e)
        {
            if (this.radLblTextMessage.Width > this.Width - 20)
            {
                this.MaximumSize = new Size(radLblTextMessage.Width + 30, 131);
                this.Width = radLblTextMessage.Width + 30;
            }
        }
        #endregion

        #region Designer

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomMessageBox));
            this.radBtnOK = new Telerik.WinControls.UI.RadButton();
            this.radBtnCancel = new Telerik.WinControls.UI.RadButton();
            this.radLblTextMessage = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblTextMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radBtnOK
            // 
            this.radBtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.radBtnOK.Location = new System.Drawing.Point(98, 38);
            this.radBtnOK.Name = "radBtnOK";
            this.radBtnOK.Size = new System.Drawing.Size(70, 24);
            this.radBtnOK.TabIndex = 0;
            this.radBtnOK.Text = "OK";
            // 
            // radBtnCancel
            // 
            this.radBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.radBtnCancel.Location = new System.Drawing.Point(172, 38);
            this.radBtnCancel.Name = "radBtnCancel";
            this.radBtnCancel.Size = new System.Drawing.Size(70, 24);
            this.radBtnCancel.TabIndex = 1;
            this.radBtnCancel.Text = "Cancel";
            this.radBtnCancel.Click += new System.EventHandler(this.radBtnCancel_Click);
            // 
            // radLblTextMessage
            // 
            this.radLblTextMessage.Location = new System.Drawing.Point(12, 12);
            this.radLblTextMessage.Name = "radLblTextMessage";
            this.radLblTextMessage.Size = new System.Drawing.Size(50, 18);
            this.radLblTextMessage.TabIndex = 2;
            this.radLblTextMessage.Text = "message";
            // 
            // frmCustomMessageBox
            // 
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(345, 74);
            this.Controls.Add(this.radLblTextMessage);
            this.Controls.Add(this.radBtnCancel);
            this.Controls.Add(this.radBtnOK);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(353, 104);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(353, 104);
            this.Name = "frmCustomMessageBox";
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.MaxSize = new System.Drawing.Size(353, 104);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " Clone";
            this.Load += new System.EventHandler(this.frmCustomMessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radBtnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLblTextMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
