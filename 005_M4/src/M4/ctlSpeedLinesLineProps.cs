/*
 * Edits a speed-line ratio through a top and a bottom text box and writes it into the base
 * LineProperties as "top/bottom" text plus their numeric quotient. A new line starts at 1/1, while
 * existing properties are split back into the two boxes. Both boxes share one TextChanged handler,
 * which recomputes text and value after any edit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace M4
{
    public class ctlSpeedLinesLineProps : ctlObjectLevelLineProps
    {
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadTextBox txtTopNum;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadTextBox txtBotNum;
        /// <summary>
        /// Only builds the controls and leaves LineProperties untouched.
        /// </summary>
        protected ctlSpeedLinesLineProps()
        {
            InitializeComponent();
        }

        public ctlSpeedLinesLineProps(int lineNum, LevelLineSelection prevLineProperties = null) : base(lineNum,prevLineProperties)
        {
            // Must run before the boxes are filled, because it creates them and wires the
            // TextChanged handler that those assignments fire.
            this.InitializeComponent();
            if (prevLineProperties == null)
            {
                txtTopNum.Text = "1";
                txtBotNum.Text = "1";
                // Set explicitly after both boxes hold "1", so the result does not depend on what
                // the handler did while the bottom box was still empty.
                base.LineProperties.Text = string.Format("{0}/{1}", txtTopNum.Text, txtBotNum.Text);
                base.LineProperties.Value = 1;
            }
            else
            {
                // The saved text is split before any box is filled, because each assignment fires
                // the handler that rewrites LineProperties.Text. It needs at least two parts, so
                // "3/4" gives "3" and "4".
                string[] s = base.LineProperties.Text.Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                txtTopNum.Text = s[0];
                txtBotNum.Text = s[1];
            }

        }

        private void txtNum_TextChanged(object sender, EventArgs e)
        {
            // Non-numeric input clears Text but keeps the last Value.
            if (Utils.IsNumeric(txtTopNum.Text) && Utils.IsNumeric(txtBotNum.Text))
            {
                double top = double.Parse(txtTopNum.Text);
                double bot = double.Parse(txtBotNum.Text);
                base.LineProperties.Text = string.Format("{0}/{1}", txtTopNum.Text, txtBotNum.Text);
                // A zero on either side gives 0 instead of dividing, so "3" over "0" yields 0,
                // while "3" over "4" yields 0.75.
                if (top != 0 && bot != 0)
                {
                    base.LineProperties.Value = top / bot;
                }
                else base.LineProperties.Value = 0;
            }
            else base.LineProperties.Text = null;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtTopNum = new Telerik.WinControls.UI.RadTextBox();
            this.txtBotNum = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.txtBotNum);
            this.pnlMain.Controls.Add(this.txtTopNum);
            this.pnlMain.Controls.SetChildIndex(this.txtTopNum, 0);
            this.pnlMain.Controls.SetChildIndex(this.txtBotNum, 0);
            this.pnlMain.Controls.SetChildIndex(this.label1, 0);
            // 
            // txtTopNum
            // 
            this.txtTopNum.Location = new System.Drawing.Point(74, 2);
            this.txtTopNum.Name = "txtTopNum";
            this.txtTopNum.Size = new System.Drawing.Size(40, 20);
            this.txtTopNum.TabIndex = 8;
            this.txtTopNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            // 
            // txtBotNum
            // 
            this.txtBotNum.Location = new System.Drawing.Point(138, 2);
            this.txtBotNum.Name = "txtBotNum";
            this.txtBotNum.Size = new System.Drawing.Size(40, 20);
            this.txtBotNum.TabIndex = 9;
            this.txtBotNum.TextChanged += new System.EventHandler(this.txtNum_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(117, -3);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 25);
            this.label1.TabIndex = 10;
            this.label1.Text = "/";
            // 
            // ctlSpeedLinesLineProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "ctlSpeedLinesLineProps";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
