using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmChartLeveledObjectProperties : RadForm
    {
        private readonly List<ctlObjectLevelLineProps> _lines = new List<ctlObjectLevelLineProps>();
        private readonly int _levelCount;
        private LevelsSelection _selection;
        private System.ComponentModel.IContainer components;

        public frmChartLeveledObjectProperties(int levelCount, LeveledObjectType type, LevelsSelection prevSelection = null)
        {
            this._levelCount = levelCount;
            InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            this.Icon = IconHelper.ProgramIcon;

            switch (type)
            {
                case LeveledObjectType.FibonacciRetracements:
                    this._selection = new FibonacciRetracementsSelection();
                    this.Text = "Fibonacci Retracements";
                    break;
                case LeveledObjectType.FibonacciExtensions:
                    this._selection = new FibonacciExtensionsSelection();
                    this.Text = "Fibonacci Extensions";
                    break;
                case LeveledObjectType.SpeedLines:
                    this._selection = new SpeedLinesSelection();
                    this.Text = "Speed Lines";
                    break;
                case LeveledObjectType.GanFans:
                    this._selection = new GanFansSelection();
                    this.Text = "Gan Fans";
                    break;
            }

            int height = 0;
            for (int i = 0; i < this._levelCount; i++)
            {
                LevelLineSelection selection = null;
                if (prevSelection != null && prevSelection.Lines.Count == this._levelCount)
                    switch (type)
                    {
                        case LeveledObjectType.FibonacciRetracements:
                        case LeveledObjectType.FibonacciExtensions:
                        case LeveledObjectType.GanFans:
                            selection = prevSelection.Lines[i];
                            break;
                        case LeveledObjectType.SpeedLines:
                            if (prevSelection is SpeedLinesSelection)
                                selection = prevSelection.Lines[i];
                            break;
                    }

                ctlObjectLevelLineProps line = null;
                switch (type)
                {
                    case LeveledObjectType.FibonacciRetracements:
                    case LeveledObjectType.FibonacciExtensions:
                        line = new ctlFibonacciRetracementsLineProps(i + 1, selection) {Dock = DockStyle.Bottom};
                        break;
                    case LeveledObjectType.SpeedLines:
                        line = new ctlSpeedLinesLineProps(i + 1, selection) { Dock = DockStyle.Bottom };
                        break;
                    case LeveledObjectType.GanFans:
                        line = new ctlGanFansLineProps(i + 1, selection) { Dock = DockStyle.Bottom };
                        break;
                }

                if (line != null)
                {
                    height += line.Height;
                    line.ObjectLevelLineClick += Line_ObjectLevelLineClick;
                    this.grpLines.Controls.Add(line);
                    this._lines.Add(line);
                }
            }

            this.grpLines.Height = height
                                   + this.grpLines.Margin.Top + this.grpLines.Margin.Bottom 
                                    + 10;

            this.Height = this.grpLines.Height + 30 + this.pnlOkCancel.Height + SystemInformation.CaptionHeight;

        }

        private void Line_ObjectLevelLineClick(ctlObjectLevelLineProps sender)
        {
            if (sender != null &&
                sender.LineProperties != null &&
                sender.LineProperties.LineSelection != null &&
                sender.LineProperties.LineSelection.UseForAllLines)
            {
                sender.LineProperties.LineSelection.UseForAllLines = false;
                foreach (var line in this._lines)
                {
                    line.LineProperties.LineSelection =
                        (LevelLinePropsSelection) sender.LineProperties.LineSelection.Clone();
                }
            }
        }

        private void frmChartFibonacciProperties_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this._selection = null;
            }
        }

        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            this._selection.Lines.Clear();
            foreach (var line in this._lines)
            {
                if (line.LineProperties.Text == null)
                {
                    return;
                }
                else
                {
                    this._selection.Lines.Add(line.LineProperties);
                }
            }

            this._selection.SaveDefault = chbSaveAsDefault.Checked;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public LevelsSelection GetSelection()
        {
            this.ShowDialog();
            return this._selection == null ? this._selection : (LevelsSelection)this._selection.Clone();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this._selection = null;

            this.DialogResult = DialogResult.Cancel;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartLeveledObjectProperties));
            this.pnlOkCancel = new System.Windows.Forms.Panel();
            this.chbSaveAsDefault = new Telerik.WinControls.UI.RadCheckBox();
            this.cmdOK = new Telerik.WinControls.UI.RadButton();
            this._Line1_1 = new CutomUI.Line();
            this.cmdCancel = new Telerik.WinControls.UI.RadButton();
            this.office2010BlackTheme1 = new Telerik.WinControls.Themes.Office2010BlackTheme();
            this.grpLines = new Telerik.WinControls.UI.RadGroupBox();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.Controls.Add(this.chbSaveAsDefault);
            this.pnlOkCancel.Controls.Add(this.cmdOK);
            this.pnlOkCancel.Controls.Add(this._Line1_1);
            this.pnlOkCancel.Controls.Add(this.cmdCancel);
            this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 451);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.Size = new System.Drawing.Size(274, 34);
            this.pnlOkCancel.TabIndex = 46;
            // 
            // chbSaveAsDefault
            // 
            this.chbSaveAsDefault.Location = new System.Drawing.Point(7, 9);
            this.chbSaveAsDefault.Name = "chbSaveAsDefault";
            this.chbSaveAsDefault.Size = new System.Drawing.Size(172, 21);
            this.chbSaveAsDefault.TabIndex = 44;
            this.chbSaveAsDefault.Text = "Use these settings by default";
            this.chbSaveAsDefault.ThemeName = "VisualStudio2012Dark";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(177, 7);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(42, 20);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&OK";
            this.cmdOK.ThemeName = "VisualStudio2012Dark";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
            this._Line1_1.Location = new System.Drawing.Point(-27, 0);
            this._Line1_1.Name = "_Line1_1";
            this._Line1_1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._Line1_1.Size = new System.Drawing.Size(450, 1);
            this._Line1_1.TabIndex = 35;
            this._Line1_1.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(225, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(42, 20);
            this.cmdCancel.TabIndex = 34;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.ThemeName = "VisualStudio2012Dark";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // grpLines
            // 
            this.grpLines.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpLines.AutoScrollMinSize = new System.Drawing.Size(260, 433);
            this.grpLines.AutoSize = true;
            this.grpLines.HeaderText = "Lines";
            this.grpLines.Location = new System.Drawing.Point(7, 11);
            this.grpLines.MinimumSize = new System.Drawing.Size(260, 433);
            this.grpLines.Name = "grpLines";
            this.grpLines.RootElement.MinSize = new System.Drawing.Size(260, 433);
            this.grpLines.Size = new System.Drawing.Size(260, 433);
            this.grpLines.TabIndex = 47;
            this.grpLines.TabStop = false;
            this.grpLines.Text = "Lines";
            this.grpLines.ThemeName = "VisualStudio2012Dark";
            // 
            // frmChartLeveledObjectProperties
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(274, 485);
            this.Controls.Add(this.grpLines);
            this.Controls.Add(this.pnlOkCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartLeveledObjectProperties";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fibonacci Properties";
            this.ThemeName = "VisualStudio2012Dark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChartFibonacciProperties_FormClosing);
            this.pnlOkCancel.ResumeLayout(false);
            this.pnlOkCancel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chbSaveAsDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal Telerik.WinControls.UI.RadButton cmdOK;
        private Telerik.WinControls.UI.RadCheckBox chbSaveAsDefault;
        private Telerik.WinControls.Themes.Office2010BlackTheme office2010BlackTheme1;
        private Panel pnlOkCancel;
        private RadGroupBox grpLines;
        public Line _Line1_1;
        internal RadButton cmdCancel;
    }

    [Serializable]
    public class LevelsSelection : ICloneable
    {
        public List<LevelLineSelection> Lines;

        public bool SaveDefault;

        public LevelsSelection() => Lines = new List<LevelLineSelection>();

        public object Clone()
        {
            LevelsSelection clone = (LevelsSelection)MemberwiseClone();
            clone.Lines = new List<LevelLineSelection>(Lines.Select(l => (LevelLineSelection)l.Clone()));
            return clone;
        }
    }

    [Serializable]
    public class FibonacciRetracementsSelection : LevelsSelection
    {
        public FibonacciRetracementsSelection()
        {
        }
    }

    [Serializable]
    public class FibonacciExtensionsSelection : LevelsSelection
    {
        public FibonacciExtensionsSelection()
        {
        }
    }

    [Serializable]
    public class SpeedLinesSelection : LevelsSelection
    {
        public SpeedLinesSelection()
        {
        }
    }

    [Serializable]
    public class GanFansSelection : LevelsSelection
    {
        public GanFansSelection()
        {
        }
    }

    [Serializable]
    public class LevelLineSelection : ICloneable
    {
        public LevelLinePropsSelection LineSelection;
        public double Value;
        public string Text;
        public bool Display;

        public object Clone()
        {
            var clone = (LevelLineSelection)MemberwiseClone();
            clone.LineSelection = (LevelLinePropsSelection)this.LineSelection.Clone();
            return clone;
        }
    }
}
