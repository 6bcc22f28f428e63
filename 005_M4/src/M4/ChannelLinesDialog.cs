/*
 * Shows a fixed-size modal dialog that puts two embedded trend-line property forms in the upper
 * and lower group boxes. Each embedded form is seeded from the matching line of an optional
 * earlier selection. GetTrendChannelPropsSelection shows the dialog and returns what the OK
 * handler built. That result is a new TrendChannelSelection holding both lines and the
 * save-as-default flag, or null when the dialog closes any other way. TrendChannelSelection clones
 * deeply, so a copy never shares its line objects with the source.
 */
using System;
using System.Drawing;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmChannelLinesProperties : RadForm
    {
        #region design classes

        /// <summary>
        /// Stays null until an OK click with both embedded forms succeeding builds it; the Cancel
        /// handler and FormClosing clear it again.
        /// </summary>
        private TrendChannelSelection _selection;

        private readonly TrendLinePropertiesDialog _topLine;
        private readonly TrendLinePropertiesDialog _botLine;

        private System.ComponentModel.IContainer components;
        internal RadButton cmdCancel;
        public CutomUI.Line _Line1_1;
        internal RadButton cmdOK;
        private RadCheckBox chbSaveAsDefault;
        private System.Windows.Forms.Panel pnlOkCancel;
        private RadGroupBox grpLowerLine;
        private RadGroupBox grpUpperLine;
        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Constructor, filling in initial values
        /// </summary>
        public frmChannelLinesProperties(TrendChannelSelection prevSelection = null)
        {
            InitializeComponent();

            Icon = IconHelper.ProgramIcon;

            TrendLinePropsSelection topLine = null;
            TrendLinePropsSelection botLine = null;
            // With no earlier selection, both embedded forms get null for their line.
            if (prevSelection != null)
            {
                topLine = prevSelection.TopLine;
                botLine = prevSelection.BotLine;
            }

            _topLine = new TrendLinePropertiesDialog(topLine, isEmbeddedForm: true);
            _botLine = new TrendLinePropertiesDialog(botLine, isEmbeddedForm: true);

            // A Form must stop being top-level before it can be added to another control's
            // Controls collection, or WinForms throws.
            _topLine.TopLevel = false;
            _botLine.TopLevel = false;
            grpUpperLine.Controls.Add(_topLine);
            grpLowerLine.Controls.Add(_botLine);

            // Fill docking sizes each embedded form to its group box.
            _topLine.Dock = System.Windows.Forms.DockStyle.Fill;
            _botLine.Dock = System.Windows.Forms.DockStyle.Fill;

            _topLine.Show();
            _botLine.Show();

            
            base.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            cmdCancel = new RadButton();
            _Line1_1 = new CutomUI.Line();
            cmdOK = new RadButton();
            chbSaveAsDefault = new RadCheckBox();
            pnlOkCancel = new System.Windows.Forms.Panel();
            grpLowerLine = new RadGroupBox();
            grpUpperLine = new RadGroupBox();
            ((System.ComponentModel.ISupportInitialize)cmdCancel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmdOK).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chbSaveAsDefault).BeginInit();
            pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpLowerLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpUpperLine).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new Point(512, 5);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(71, 23);
            cmdCancel.TabIndex = 34;
            cmdCancel.Text = "&Cancel";
            cmdCancel.ThemeName = "VisualStudio2012Dark";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // _Line1_1
            // 
            _Line1_1.BackColor = SystemColors.Window;
            _Line1_1.BorderColor = SystemColors.ControlText;
            _Line1_1.Dark3dColor = SystemColors.ControlDark;
            _Line1_1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            _Line1_1.Light3dColor = SystemColors.ControlLightLight;
            _Line1_1.Location = new Point(-27, -1);
            _Line1_1.Name = "_Line1_1";
            _Line1_1.Size = new Size(2000, 2);
            _Line1_1.TabIndex = 35;
            _Line1_1.TabStop = false;
            // 
            // cmdOK
            // 
            cmdOK.Location = new Point(435, 5);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(71, 23);
            cmdOK.TabIndex = 33;
            cmdOK.Text = "&OK";
            cmdOK.ThemeName = "VisualStudio2012Dark";
            cmdOK.Click += cmdOK_Click;
            // 
            // chbSaveAsDefault
            // 
            chbSaveAsDefault.Location = new Point(12, 9);
            chbSaveAsDefault.Name = "chbSaveAsDefault";
            chbSaveAsDefault.Size = new Size(164, 18);
            chbSaveAsDefault.TabIndex = 44;
            chbSaveAsDefault.Text = "Use these settings by default";
            chbSaveAsDefault.ThemeName = "VisualStudio2012Dark";
            // 
            // pnlOkCancel
            // 
            pnlOkCancel.Controls.Add(chbSaveAsDefault);
            pnlOkCancel.Controls.Add(cmdOK);
            pnlOkCancel.Controls.Add(_Line1_1);
            pnlOkCancel.Controls.Add(cmdCancel);
            pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            pnlOkCancel.Location = new Point(0, 644);
            pnlOkCancel.Name = "pnlOkCancel";
            pnlOkCancel.Size = new Size(598, 34);
            pnlOkCancel.TabIndex = 45;
            // 
            // grpLowerLine
            // 
            grpLowerLine.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            grpLowerLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            grpLowerLine.HeaderText = "Lower Line";
            grpLowerLine.Location = new Point(0, 326);
            grpLowerLine.Name = "grpLowerLine";
            grpLowerLine.Size = new Size(598, 318);
            grpLowerLine.TabIndex = 48;
            grpLowerLine.Text = "Lower Line";
            grpLowerLine.ThemeName = "VisualStudio2012Dark";
            // 
            // grpUpperLine
            // 
            grpUpperLine.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            grpUpperLine.Dock = System.Windows.Forms.DockStyle.Top;
            grpUpperLine.HeaderText = "Upper Line";
            grpUpperLine.Location = new Point(0, 0);
            grpUpperLine.Name = "grpUpperLine";
            grpUpperLine.Size = new Size(598, 313);
            grpUpperLine.TabIndex = 49;
            grpUpperLine.Text = "Upper Line";
            grpUpperLine.ThemeName = "VisualStudio2012Dark";
            // 
            // frmChannelLinesProperties
            // 
            AcceptButton = cmdOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = cmdCancel;
            ClientSize = new Size(598, 678);
            Controls.Add(grpUpperLine);
            Controls.Add(grpLowerLine);
            Controls.Add(pnlOkCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmChannelLinesProperties";
            RootElement.ApplyShapeToControl = true;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Channel Properties";
            ThemeName = "VisualStudio2012Dark";
            FormClosing += frmTrendlineProps_FormClosing;
            ((System.ComponentModel.ISupportInitialize)cmdCancel).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmdOK).EndInit();
            ((System.ComponentModel.ISupportInitialize)chbSaveAsDefault).EndInit();
            pnlOkCancel.ResumeLayout(false);
            pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grpLowerLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpUpperLine).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Events
        /// <summary>
        /// Setting values and the closing window by clicking that button
        /// </summary>
        private void cmdOK_Click(System.Object sender, EventArgs e)
        {
            // Both selections are read first, and only then are the two DialogResult values
            // checked. If either embedded form is not OK, nothing is stored and this dialog stays
            // open.
            var topLine = _topLine.GetLinePropsSelection();
            var botLine = _botLine.GetLinePropsSelection();
            if (_topLine.DialogResult.IsOk() && _botLine.DialogResult.IsOk())
            {
                _selection = new TrendChannelSelection();
                _selection.TopLine = topLine;
                _selection.BotLine = botLine;
                // The checkbox state travels with the result, so the caller decides what to do
                // with it.
                _selection.SaveDefault = chbSaveAsDefault.Checked;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        public TrendChannelSelection GetTrendChannelPropsSelection()
        {
            // Blocks until the window closes, so the returned value is whatever the OK, Cancel or
            // FormClosing handler left behind.
            ShowDialog();
            return _selection;
        }

        /// <summary>
        /// Click Cancel-button event
        /// </summary>
        private void cmdCancel_Click(System.Object sender, EventArgs e)
        {
            _selection = null;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Also covers closing without the buttons, such as the title-bar close box. Any result
        /// other than OK drops the selection, so the caller gets null.
        /// </summary>
        private void frmTrendlineProps_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                _selection = null;
            }
        }
        #endregion      
    }

    [Serializable]
    public class TrendChannelSelection : ICloneable
    {
        public TrendLinePropsSelection TopLine;
        public TrendLinePropsSelection BotLine;
        public bool SaveDefault;

        public TrendChannelSelection()
        {
        }

        public object Clone()
        {
            // MemberwiseClone copies SaveDefault and the two line references. The lines below are
            // then replaced by their own clones; null lines stay null.
            var copy = (TrendChannelSelection)MemberwiseClone();
            if (TopLine != null)
            {
                copy.TopLine = (TrendLinePropsSelection)TopLine.Clone();
            }

            if (BotLine != null)
            {
                copy.BotLine = (TrendLinePropsSelection)BotLine.Clone();
            }

            return copy;
        }
    }
}
