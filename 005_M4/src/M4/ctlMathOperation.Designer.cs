namespace M4
{
    partial class ctlMathOperation
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.grpMathParam = new System.Windows.Forms.GroupBox();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.cmbSource2 = new Telerik.WinControls.UI.RadDropDownList();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbSource1 = new Telerik.WinControls.UI.RadDropDownList();
            this.npdNumber = new Telerik.WinControls.UI.RadSpinEditor();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.radSource = new Telerik.WinControls.UI.RadRadioButton();
            this.radNumber = new Telerik.WinControls.UI.RadRadioButton();
            this.grpMathParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSource2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.npdNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // grpMathParam
            // 
            this.grpMathParam.Controls.Add(this.label3);
            this.grpMathParam.Controls.Add(this.label2);
            this.grpMathParam.Controls.Add(this.cmbSource2);
            this.grpMathParam.Controls.Add(this.label1);
            this.grpMathParam.Controls.Add(this.npdNumber);
            this.grpMathParam.Controls.Add(this.cmbSource1);
            this.grpMathParam.Controls.Add(this.radNumber);
            this.grpMathParam.Controls.Add(this.radSource);
            this.grpMathParam.Location = new System.Drawing.Point(3, 3);
            this.grpMathParam.Name = "grpMathParam";
            this.grpMathParam.Size = new System.Drawing.Size(208, 139);
            this.grpMathParam.TabIndex = 0;
            this.grpMathParam.TabStop = false;
            // 
            // label2 
            // 
            this.label2.Location = new System.Drawing.Point(16, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 18);
            this.label2.TabIndex = 6;
            this.label2.Text = "Source 2";
            // 
            // cmbSource2
            // 
            this.cmbSource2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSource2.Location = new System.Drawing.Point(81, 78);
            this.cmbSource2.Name = "cmbSource2";
            this.cmbSource2.Size = new System.Drawing.Size(121, 20);
            this.cmbSource2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Source 1";            
            //
            // cmbSource1
            //
            this.cmbSource1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSource1.Location = new System.Drawing.Point(81, 51);
            this.cmbSource1.Name = "cmbSource1";
            this.cmbSource1.Size = new System.Drawing.Size(121, 20);
            this.cmbSource1.TabIndex = 2;
            // 
            // npdNumber
            // 
            this.npdNumber.DecimalPlaces = 10;
            this.npdNumber.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.npdNumber.Location = new System.Drawing.Point(81, 105);
            this.npdNumber.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.npdNumber.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.npdNumber.Name = "npdNumber";
            this.npdNumber.Size = new System.Drawing.Size(120, 20);
            this.npdNumber.TabIndex = 3;
            this.npdNumber.TabStop = false;
            this.npdNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(16, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "Number";
            // 
            // radSource
            // 
            this.radSource.Location = new System.Drawing.Point(19, 16);
            this.radSource.Name = "radSource";
            this.radSource.Size = new System.Drawing.Size(54, 18);
            this.radSource.TabIndex = 0;
            this.radSource.Text = "Source";
            this.radSource.CheckStateChanged += new System.EventHandler(this.radSource_CheckedChanged);
            // 
            // radNumber
            // 
            this.radNumber.Location = new System.Drawing.Point(109, 16);
            this.radNumber.Name = "radNumber";
            this.radNumber.Size = new System.Drawing.Size(61, 18);
            this.radNumber.TabIndex = 1;
            this.radNumber.Text = "Number";
            this.radNumber.CheckStateChanged += new System.EventHandler(this.radNumber_CheckedChanged);
            // 
            // ctlMathOperation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpMathParam);
            this.Name = "ctlMathOperation";
            this.Size = new System.Drawing.Size(214, 145);
            this.grpMathParam.ResumeLayout(false);
            this.grpMathParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSource2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.npdNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radNumber)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpMathParam;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadDropDownList cmbSource1;
        private Telerik.WinControls.UI.RadLabel label2;
        private Telerik.WinControls.UI.RadDropDownList cmbSource2;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadSpinEditor npdNumber;
        private Telerik.WinControls.UI.RadRadioButton radNumber;
        private Telerik.WinControls.UI.RadRadioButton radSource;
    }
}
