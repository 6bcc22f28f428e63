/*
 * Edits one level line whose data lives in the base class's LineProperties. The constructor shows
 * the stored Value. Each edit that parses writes both the number and the typed text back.
 */
using System;
using System.Globalization;

namespace M4
{
    /// <summary>
    /// One level of a Fibonacci retracement or extension: the level as a ratio of the move, e.g.
    /// 0.618.
    /// </summary>
    public class ctlFibonacciRetracementsLineProps : ctlObjectLevelLineProps
    {
        private Telerik.WinControls.UI.RadTextBox txtLevel;

        public ctlFibonacciRetracementsLineProps(int lineNum, LevelLineSelection prevLineProperties = null) : base(lineNum, prevLineProperties)
        {
            this.InitializeComponent();
            // Uses the invariant culture so the shown text parses back with the same TryParse
            // below. For example, 0.618 shows as "0.618" whatever the locale.
            txtLevel.Text = base.LineProperties.Value.ToString(CultureInfo.InvariantCulture);
        }

        private void txtLevel_TextChanged(object sender, EventArgs e)
        {
            // A text that is not a number leaves the stored level as it was.
            if (double.TryParse(txtLevel.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var level))
            {
                base.LineProperties.Value = level;
                // Text keeps the text exactly as typed. For example, "0.6180" is stored as text
                // while Value becomes 0.618.
                base.LineProperties.Text = txtLevel.Text;
            }
        }

        private void InitializeComponent()
        {
            this.txtLevel = new Telerik.WinControls.UI.RadTextBox();
            pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.txtLevel);
            this.pnlMain.Controls.SetChildIndex(this.txtLevel, 0);
            this.txtLevel.Location = new System.Drawing.Point(74, 2);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(104, 20);
            this.txtLevel.TabIndex = 8;
            this.txtLevel.TextChanged += new System.EventHandler(this.txtLevel_TextChanged);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ctlFibonacciRetracementsLineProps";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
