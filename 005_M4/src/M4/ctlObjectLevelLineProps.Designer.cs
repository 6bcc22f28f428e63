namespace M4
{
    partial class ctlObjectLevelLineProps {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btnModifyLine = new Telerik.WinControls.UI.RadButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.chbDisplay = new Telerik.WinControls.UI.RadCheckBox();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblLineNum = new Telerik.WinControls.UI.RadLabel();
            this.pnlMain.SuspendLayout();
            this.pnlLine.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnModifyLine
            // 
            this.btnModifyLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnModifyLine.Location = new System.Drawing.Point(185, 0);
            this.btnModifyLine.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnModifyLine.Name = "btnModifyLine";
            this.btnModifyLine.Size = new System.Drawing.Size(65, 25);
            this.btnModifyLine.TabIndex = 4;
            this.btnModifyLine.Text = "Modify Line";
            this.btnModifyLine.Click += new System.EventHandler(this.btnModifyLine_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.chbDisplay);
            this.pnlMain.Controls.Add(this.pnlLine);
            this.pnlMain.Controls.Add(this.btnModifyLine);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(250, 25);
            this.pnlMain.TabIndex = 5;
            // 
            // chbDisplay
            // 
            this.chbDisplay.AutoSize = true;
            this.chbDisplay.Location = new System.Drawing.Point(56, 4);
            this.chbDisplay.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.chbDisplay.Name = "chbDisplay";
            this.chbDisplay.Size = new System.Drawing.Size(15, 14);
            this.chbDisplay.TabIndex = 6;
            this.chbDisplay.CheckStateChanged += new System.EventHandler(this.chbDisplay_CheckedChanged);
            // 
            // pnlLine
            // 
            this.pnlLine.Controls.Add(this.lblLineNum);
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLine.Location = new System.Drawing.Point(0, 0);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(50, 25);
            this.pnlLine.TabIndex = 7;
            // 
            // lblLineNum
            // 
            this.lblLineNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLineNum.AutoSize = true;
            this.lblLineNum.Location = new System.Drawing.Point(3, 4);
            this.lblLineNum.Name = "lblLineNum";
            this.lblLineNum.Size = new System.Drawing.Size(33, 13);
            this.lblLineNum.TabIndex = 5;
            this.lblLineNum.Text = "Line :";
            // 
            // ctlObjectLevelLineProps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.MinimumSize = new System.Drawing.Size(250, 25);
            this.Name = "ctlObjectLevelLineProps";
            this.Size = new System.Drawing.Size(250, 25);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlLine.ResumeLayout(false);
            this.pnlLine.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.UI.RadButton btnModifyLine;
        protected System.Windows.Forms.Panel pnlMain;
        private Telerik.WinControls.UI.RadLabel lblLineNum;
        private Telerik.WinControls.UI.RadCheckBox chbDisplay;
        private System.Windows.Forms.Panel pnlLine;
    }
}
