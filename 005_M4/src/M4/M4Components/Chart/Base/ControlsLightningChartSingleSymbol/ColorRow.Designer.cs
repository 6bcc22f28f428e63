namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
	partial class ColorRow
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tlpPanel = new System.Windows.Forms.TableLayoutPanel();
			this.numProcent = new Telerik.WinControls.UI.RadSpinEditor();
			this.lblValue = new Telerik.WinControls.UI.RadLabel();
			this.numNominal = new Telerik.WinControls.UI.RadSpinEditor();
			this.pnlColorLine = new CutomUI.ctlColorSelector();
			this.txtFraction = new Telerik.WinControls.UI.RadTextBox();
			this.ctlColorPoint = new CutomUI.ctlColorSelector();
			this.tlpPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProcent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNominal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFraction)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpPanel
			// 
			this.tlpPanel.ColumnCount = 6;
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.05263F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.31579F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpPanel.Controls.Add(this.ctlColorPoint, 5, 0);
			this.tlpPanel.Controls.Add(this.numProcent, 2, 0);
			this.tlpPanel.Controls.Add(this.lblValue, 0, 0);
			this.tlpPanel.Controls.Add(this.numNominal, 3, 0);
			this.tlpPanel.Controls.Add(this.pnlColorLine, 4, 0);
			this.tlpPanel.Controls.Add(this.txtFraction, 1, 0);
			this.tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpPanel.Location = new System.Drawing.Point(0, 0);
			this.tlpPanel.Name = "tlpPanel";
			this.tlpPanel.RowCount = 1;
			this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPanel.Size = new System.Drawing.Size(275, 30);
			this.tlpPanel.TabIndex = 0;
			// 
			// numProcent
			// 
			this.numProcent.AutoSize = false;
			this.numProcent.DecimalPlaces = 5;
			this.numProcent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numProcent.Location = new System.Drawing.Point(95, 3);
			this.numProcent.Name = "numProcent";
			this.numProcent.Size = new System.Drawing.Size(45, 24);
			this.numProcent.TabIndex = 10;
			this.numProcent.TabStop = false;
			this.numProcent.ThemeName = "VisualStudio2012Dark";
			this.numProcent.ThousandsSeparator = true;
			// 
			// lblValue
			// 
			this.lblValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblValue.Location = new System.Drawing.Point(4, 6);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(34, 18);
			this.lblValue.TabIndex = 1;
			this.lblValue.Text = "Value";
			this.lblValue.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblValue.ThemeName = "VisualStudio2012Dark";
			// 
			// numNominal
			// 
			this.numNominal.AutoSize = false;
			this.numNominal.DecimalPlaces = 5;
			this.numNominal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.numNominal.Location = new System.Drawing.Point(146, 3);
			this.numNominal.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.numNominal.Name = "numNominal";
			this.numNominal.Size = new System.Drawing.Size(45, 24);
			this.numNominal.TabIndex = 9;
			this.numNominal.TabStop = false;
			this.numNominal.ThemeName = "VisualStudio2012Dark";
			this.numNominal.ThousandsSeparator = true;
			// 
			// pnlColorLine
			// 
			this.pnlColorLine.BackColor = System.Drawing.Color.White;
			this.pnlColorLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlColorLine.Location = new System.Drawing.Point(197, 3);
			this.pnlColorLine.Name = "pnlColorLine";
			this.pnlColorLine.ShowBasicColors = true;
			this.pnlColorLine.ShowCustomColors = true;
			this.pnlColorLine.ShowProfessionalColors = true;
			this.pnlColorLine.ShowSystemColors = true;
			this.pnlColorLine.ShowWebColors = true;
			this.pnlColorLine.Size = new System.Drawing.Size(34, 24);
			this.pnlColorLine.TabIndex = 11;
			this.pnlColorLine.Value = System.Drawing.Color.White;
			// 
			// txtFraction
			// 
			this.txtFraction.AutoSize = false;
			this.txtFraction.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFraction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtFraction.Location = new System.Drawing.Point(44, 3);
			this.txtFraction.Name = "txtFraction";
			this.txtFraction.Size = new System.Drawing.Size(45, 24);
			this.txtFraction.TabIndex = 5;
			this.txtFraction.ThemeName = "VisualStudio2012Dark";
			this.txtFraction.Validating += new System.ComponentModel.CancelEventHandler(this.txtFraction_Validating);
			// 
			// ctlColorPoint
			// 
			this.ctlColorPoint.BackColor = System.Drawing.Color.White;
			this.ctlColorPoint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlColorPoint.Location = new System.Drawing.Point(237, 3);
			this.ctlColorPoint.Name = "ctlColorPoint";
			this.ctlColorPoint.ShowBasicColors = true;
			this.ctlColorPoint.ShowCustomColors = true;
			this.ctlColorPoint.ShowProfessionalColors = true;
			this.ctlColorPoint.ShowSystemColors = true;
			this.ctlColorPoint.ShowWebColors = true;
			this.ctlColorPoint.Size = new System.Drawing.Size(35, 24);
			this.ctlColorPoint.TabIndex = 12;
			this.ctlColorPoint.Value = System.Drawing.Color.White;
			// 
			// ColorRow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpPanel);
			this.Name = "ColorRow";
			this.Size = new System.Drawing.Size(275, 30);
			this.tlpPanel.ResumeLayout(false);
			this.tlpPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProcent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNominal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFraction)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tlpPanel;
		private Telerik.WinControls.UI.RadLabel lblValue;
		private Telerik.WinControls.UI.RadSpinEditor numProcent;
		private Telerik.WinControls.UI.RadTextBox txtFraction;
		private Telerik.WinControls.UI.RadSpinEditor numNominal;
		private CutomUI.ctlColorSelector pnlColorLine;
		private CutomUI.ctlColorSelector ctlColorPoint;
	}
}
