/*
 * Edits one Gann fan line as two numbers, top and bottom, placed on either side of an "x" label.
 * The constructor splits the stored Text back into the two boxes. A change in either box goes
 * through the same handler, which rebuilds both Text and Value.
 */
using System;

namespace M4
{
    /// <summary>
    /// One line of a Gann fan: its time to price ratio, e.g. 1x2, kept as the value 0.5.
    /// </summary>
    public class ctlGanFansLineProps : ctlObjectLevelLineProps
    {
        private Telerik.WinControls.UI.RadTextBox txtTopNum;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadTextBox txtBotNum;

        public ctlGanFansLineProps(int lineNum, LevelLineSelection prevLineProperties = null) : base(lineNum, prevLineProperties)
        {
            this.InitializeComponent();
            // Stored text is "top x bottom"; anything else starts as 1x1.
            string[] s = (base.LineProperties.Text ?? string.Empty).Split("x".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            txtTopNum.Text = s.Length == 2 ? s[0] : "1";
            txtBotNum.Text = s.Length == 2 ? s[1] : "1";
        }

        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            // A zero on either side stores 0 instead of dividing; a side that is not a number
            // leaves the stored line as it was.
            if (double.TryParse(txtTopNum.Text, out var top) && double.TryParse(txtBotNum.Text, out var bot))
            {
                base.LineProperties.Text = string.Format("{0}x{1}", txtTopNum.Text, txtBotNum.Text);
                // For example, top 1 and bottom 2 give Text "1x2" and Value 0.5, while top 2 and
                // bottom 1 give Value 2.
                base.LineProperties.Value = top != 0 && bot != 0 ? top / bot : 0;
            }
        }

        private void InitializeComponent()
        {
            this.txtTopNum = new Telerik.WinControls.UI.RadTextBox();
            this.txtBotNum = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            pnlMain.SuspendLayout();
            this.SuspendLayout();
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.txtBotNum);
            this.pnlMain.Controls.Add(this.txtTopNum);
            this.pnlMain.Controls.SetChildIndex(this.txtTopNum, 0);
            this.pnlMain.Controls.SetChildIndex(this.txtBotNum, 0);
            this.pnlMain.Controls.SetChildIndex(this.label1, 0);
            this.txtTopNum.Location = new System.Drawing.Point(74, 2);
            this.txtTopNum.Name = "txtTopNum";
            this.txtTopNum.Size = new System.Drawing.Size(40, 20);
            this.txtTopNum.TabIndex = 8;
            this.txtTopNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            this.txtBotNum.Location = new System.Drawing.Point(138, 2);
            this.txtBotNum.Name = "txtBotNum";
            this.txtBotNum.Size = new System.Drawing.Size(40, 20);
            this.txtBotNum.TabIndex = 9;
            this.txtBotNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(119, 3);
            this.label1.Name = "label1";
            this.label1.TabIndex = 10;
            this.label1.Text = "x";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ctlGanFansLineProps";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
