/*
 * Modal dialog that renames a chart. The constructor reads the current title from the chart's
 * parent, taking the tab strip text when the parent is a DockWindow and the parent's own Text
 * otherwise. On OK the new name is written back to that same place and to chart.ChartName. The
 * chart must already have a parent when the dialog is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using M4.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4.ChartTools.ChartNameForm
{
    public class frmEditChartName : RadForm
    {
        ctlChart chart;
        private frmMain mainForm;
        private System.ComponentModel.IContainer components = null;
        private RadLabel radLabel1;
        private RadTextBox txtChartName;
        private RadButton btnAccept;
        private RadButton btnCancel;

        public frmEditChartName(frmMain frmMain, ctlChart chart)
        {
            InitializeComponent();

            if (chart.Parent is DockWindow)
            {
                txtChartName.Text = ((DockWindow)chart.Parent).TabStripItem.Text;
            }
            else
            {
                txtChartName.Text = chart.Parent.Text;
            }

            this.chart = chart;
            this.mainForm = frmMain;
            this.Icon = IconHelper.ProgramIcon;
        }

        /// <summary>
        /// An empty name shows a message and sets DialogResult to None so the dialog stays open; a
        /// name of only spaces passes this check. The title is written back to the same place it
        /// was read from before ChartName is updated.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtChartName.Text))
            {
                RadMessageBox.Show(this, "Chart name can't be empty!", "S-Trader", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }

            if (chart.Parent is DockWindow)
            {
                ((DockWindow)chart.Parent).TabStripItem.Text = txtChartName.Text;
            }
            else
            {
                chart.Parent.Text = txtChartName.Text;
            }

            chart.ChartName = txtChartName.Text;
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

        /// <summary>
        /// Designer layout. AcceptButton lets Enter run btnAccept_Click, while CancelButton plus
        /// the Cancel button's DialogResult let Esc close the dialog as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.radLabel1 = new RadLabel();
            this.txtChartName = new RadTextBox();
            this.btnAccept = new RadButton();
            this.btnCancel = new RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChartName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 13);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(66, 18);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Chart Name";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // txtChartName
            // 
            this.txtChartName.Location = new System.Drawing.Point(90, 12);
            this.txtChartName.Name = "txtChartName";
            this.txtChartName.Size = new System.Drawing.Size(276, 24);
            this.txtChartName.TabIndex = 1;
            this.txtChartName.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(216, 42);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(72, 24);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "OK";
            this.btnAccept.ThemeName = "VisualStudio2012Dark";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(294, 42);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // frmEditChartName
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 75);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.txtChartName);
            this.Controls.Add(this.radLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditChartName";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "S-Trader";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChartName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
