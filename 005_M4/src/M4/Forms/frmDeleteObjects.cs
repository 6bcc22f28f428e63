/*
 * Lays out the delete dialog. A checked list fills the form above a bottom-docked panel that holds
 * a "Delete All" box, a separator line and the OK and Cancel buttons. InitializeComponent hooks
 * their events to the handlers in the other part of the class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    public partial class frmDeleteObjects : RadForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlOkCancel;
        internal Telerik.WinControls.UI.RadButton cmdOK;
        public Line _Line1_1;
        internal Telerik.WinControls.UI.RadButton cmdCancel;
        private RadCheckedListBox lstbObjects;
        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private RadCheckBox chbDeleteAll;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CheckOnClickMode.FirstClick makes a single click toggle an item's check. AcceptButton
        /// and CancelButton map Enter and Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDeleteObjects));
            pnlOkCancel = new System.Windows.Forms.Panel();
            this.chbDeleteAll = new Telerik.WinControls.UI.RadCheckBox();
            cmdOK = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            cmdCancel = new Telerik.WinControls.UI.RadButton();
            lstbObjects = new Telerik.WinControls.UI.RadCheckedListBox();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbDeleteAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstbObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // pnlOkCancel
            // 
            pnlOkCancel.Controls.Add(this.chbDeleteAll);
            pnlOkCancel.Controls.Add(cmdOK);
            pnlOkCancel.Controls.Add(this._Line1_1);
            pnlOkCancel.Controls.Add(cmdCancel);
            pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlOkCancel.Location = new System.Drawing.Point(0, 235);
            pnlOkCancel.Name = "pnlOkCancel";
            pnlOkCancel.Size = new System.Drawing.Size(657, 33);
            pnlOkCancel.TabIndex = 46;
            // 
            // chbDeleteAll
            // 
            this.chbDeleteAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chbDeleteAll.Location = new System.Drawing.Point(12, 8);
            this.chbDeleteAll.Name = "chbDeleteAll";
            this.chbDeleteAll.Size = new System.Drawing.Size(71, 18);
            this.chbDeleteAll.TabIndex = 36;
            this.chbDeleteAll.Text = "Delete All";
            this.chbDeleteAll.ThemeName = "VisualStudio2012Dark";
            this.chbDeleteAll.CheckStateChanged += new System.EventHandler(this.chbDeleteAll_CheckStateChanged);
            // 
            // cmdOK
            // 
            cmdOK.Location = new System.Drawing.Point(490, 6);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(71, 23);
            cmdOK.TabIndex = 33;
            cmdOK.Text = "&OK";
            cmdOK.ThemeName = "VisualStudio2012Dark";
            cmdOK.Click += new System.EventHandler(cmdOK_Click);
            // 
            // _Line1_1
            // 
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(-27, 0);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.Size = new System.Drawing.Size(692, 1);
            this._Line1_1.TabIndex = 35;
            this._Line1_1.TabStop = false;
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(567, 6);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(71, 23);
            cmdCancel.TabIndex = 34;
            cmdCancel.Text = "&Cancel";
            cmdCancel.ThemeName = "VisualStudio2012Dark";
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            // 
            // lstbObjects
            // 
            lstbObjects.AutoScroll = true;
            lstbObjects.CheckOnClickMode = CheckOnClickMode.FirstClick;
            lstbObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            lstbObjects.ItemSize = new System.Drawing.Size(600, 20);
            lstbObjects.Location = new System.Drawing.Point(0, 0);
            lstbObjects.Name = "lstbObjects";
            lstbObjects.Size = new System.Drawing.Size(657, 235);
            lstbObjects.TabIndex = 47;
            lstbObjects.ThemeName = "VisualStudio2012Dark";
            lstbObjects.ItemMouseMove += new ListViewItemMouseEventHandler(lstbAnnotations_MouseMove);
            lstbObjects.ItemCheckedChanged += new ListViewItemEventHandler(lstbObjects_ItemCheckedChanged);
            // 
            // frmDeleteObjects
            // 
            AcceptButton = cmdOK;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(657, 268);
            Controls.Add(lstbObjects);
            Controls.Add(pnlOkCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmDeleteObjects";
            RootElement.ApplyShapeToControl = true;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Delete Annotations";
            ThemeName = "VisualStudio2012Dark";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmDeleteAnnotations_FormClosing);
            Load += new EventHandler(frmDeleteObjects_Load);
            pnlOkCancel.ResumeLayout(false);
            pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbDeleteAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstbObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }
    }
}
