using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmChangeChartPeriodicity : RadForm
    {
        private TimeFrame _timeFrame;
        private System.ComponentModel.IContainer components;

        public frmChangeChartPeriodicity()
        {
            InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.numInterval.GotFocus += (sender, e) =>
            {
                this.numInterval.Select();
            };
            this.Icon = IconHelper.ProgramIcon;
            this.Text = "Custom Interval";
        }


        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            ManagerPeriodicity periodicity =
                cboPeriodicity.Text.GetPeriodicityFromComboboxValue();

            _timeFrame = new TimeFrame((int)numInterval.Value, periodicity);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public TimeFrame GetChartPeriodicity()
        {
            numInterval.Value = Properties.Settings.Default.Interval;
            cboPeriodicity.SelectedIndex = 0;

            this.ShowDialog();
            return _timeFrame;
        }

        private void frmSelectChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.DialogResult.IsOk())
            {
                _timeFrame = null;
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            _timeFrame = null;

            this.DialogResult = DialogResult.Cancel;
        }

        private void frmChangeChartPeriodicity_Load(object sender, System.EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangeChartPeriodicity));
            this.Label4 = new Telerik.WinControls.UI.RadLabel();
            this.Label3 = new Telerik.WinControls.UI.RadLabel();
            this.cboPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this.numInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)this.Label4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.Label3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cboPeriodicity).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdOK).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numInterval).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(15, 38);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(50, 21);
            this.Label4.TabIndex = 35;
            this.Label4.Text = "Interval";
            this.Label4.ThemeName = "VisualStudio2012Dark";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(15, 9);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(67, 21);
            this.Label3.TabIndex = 34;
            this.Label3.Text = "Periodicity";
            this.Label3.ThemeName = "VisualStudio2012Dark";
            // 
            // cboPeriodicity
            // 
            this.cboPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            var radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            var radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            var radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            var radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            var radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            var radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            radListDataItem1.Text = "Tick";
            radListDataItem2.Text = "Second";
            radListDataItem3.Text = "Minute";
            radListDataItem4.Text = "Hour";
            radListDataItem5.Text = "Day";
            radListDataItem6.Text = "Week";
            this.cboPeriodicity.Items.Add(radListDataItem1);
            this.cboPeriodicity.Items.Add(radListDataItem2);
            this.cboPeriodicity.Items.Add(radListDataItem3);
            this.cboPeriodicity.Items.Add(radListDataItem4);
            this.cboPeriodicity.Items.Add(radListDataItem5);
            this.cboPeriodicity.Items.Add(radListDataItem6);
            this.cboPeriodicity.Location = new System.Drawing.Point(95, 6);
            this.cboPeriodicity.Name = "cboPeriodicity";
            this.cboPeriodicity.NullText = "Period";
            this.cboPeriodicity.Size = new System.Drawing.Size(100, 23);
            this.cboPeriodicity.TabIndex = 32;
            this.cboPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(117, 75);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(78, 23);
            this.cmdCancel.TabIndex = 37;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // _Line1_1
            // 
            this._Line1_1.BackColor = System.Drawing.SystemColors.Window;
            this._Line1_1.BorderColor = System.Drawing.SystemColors.ButtonHighlight;
            this._Line1_1.Cursor = System.Windows.Forms.Cursors.Default;
            this._Line1_1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this._Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this._Line1_1.ForeColor = System.Drawing.SystemColors.WindowText;
            this._Line1_1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this._Line1_1.Location = new System.Drawing.Point(-75, 64);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Line1_1.Size = new System.Drawing.Size(321, 1);
            this._Line1_1.TabIndex = 38;
            this._Line1_1.TabStop = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(30, 75);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(78, 23);
            this.cmdOK.TabIndex = 36;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // numInterval
            // 
            this.numInterval.Location = new System.Drawing.Point(95, 36);
            this.numInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInterval.Name = "numInterval";
            this.numInterval.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInterval.Size = new System.Drawing.Size(100, 23);
            this.numInterval.TabIndex = 39;
            this.numInterval.TabStop = false;
            this.numInterval.ThemeName = "VisualStudio2012Dark";
            this.numInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // frmChangeChartPeriodicity
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(232, 109);
            this.Controls.Add(this.numInterval);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this._Line1_1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.cboPeriodicity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangeChartPeriodicity";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectChart_FormClosing);
            this.Load += new System.EventHandler(this.frmChangeChartPeriodicity_Load);
            ((System.ComponentModel.ISupportInitialize)this.Label4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.Label3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cboPeriodicity).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdOK).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numInterval).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        internal Telerik.WinControls.UI.RadLabel Label4;
        internal Telerik.WinControls.UI.RadLabel Label3;

        private Telerik.WinControls.UI.RadSpinEditor numInterval;

        internal Telerik.WinControls.UI.RadDropDownList cboPeriodicity;
        internal Telerik.WinControls.UI.RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal Telerik.WinControls.UI.RadButton cmdOK;

    }
}
