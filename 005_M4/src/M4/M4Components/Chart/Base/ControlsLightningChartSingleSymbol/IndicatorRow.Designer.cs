namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
	partial class IndicatorRow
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
			Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
			Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorRow));
			this.tlpPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblValue = new Telerik.WinControls.UI.RadLabel();
			this.cmbTypeIndicator = new Telerik.WinControls.UI.RadDropDownList();
			this.btnIndicator = new Telerik.WinControls.UI.RadButton();
			this.lblIndicator = new Telerik.WinControls.UI.RadLabel();
			this.tlpPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTypeIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnIndicator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblIndicator)).BeginInit();
			this.SuspendLayout();
			// 
			// tlpPanel
			// 
			this.tlpPanel.ColumnCount = 4;
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlpPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
			this.tlpPanel.Controls.Add(this.lblValue, 0, 0);
			this.tlpPanel.Controls.Add(this.cmbTypeIndicator, 1, 0);
			this.tlpPanel.Controls.Add(this.btnIndicator, 2, 0);
			this.tlpPanel.Controls.Add(this.lblIndicator, 3, 0);
			this.tlpPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpPanel.Location = new System.Drawing.Point(0, 0);
			this.tlpPanel.Name = "tlpPanel";
			this.tlpPanel.RowCount = 1;
			this.tlpPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpPanel.Size = new System.Drawing.Size(275, 30);
			this.tlpPanel.TabIndex = 0;
			// 
			// lblValue
			// 
			this.lblValue.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lblValue.Location = new System.Drawing.Point(3, 6);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(34, 18);
			this.lblValue.TabIndex = 1;
			this.lblValue.Text = "Value";
			this.lblValue.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblValue.ThemeName = "VisualStudio2012Dark";
			// 
			// cmbTypeIndicator
			// 
			this.cmbTypeIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
			radListDataItem1.Text = "Custom Indicator ";
			radListDataItem2.Text = "Built-In Indicator";
			this.cmbTypeIndicator.Items.Add(radListDataItem1);
			this.cmbTypeIndicator.Items.Add(radListDataItem2);
			this.cmbTypeIndicator.Location = new System.Drawing.Point(43, 3);
			this.cmbTypeIndicator.Name = "cmbTypeIndicator";
			this.cmbTypeIndicator.Size = new System.Drawing.Size(70, 24);
			this.cmbTypeIndicator.TabIndex = 35;
			this.cmbTypeIndicator.ThemeName = "VisualStudio2012Dark";
			// 
			// btnIndicator
			// 
			this.btnIndicator.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
			this.btnIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnIndicator.Image = ((System.Drawing.Image)(resources.GetObject("btnIndicator.Image")));
			this.btnIndicator.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnIndicator.Location = new System.Drawing.Point(119, 3);
			this.btnIndicator.Name = "btnIndicator";
			this.btnIndicator.Size = new System.Drawing.Size(24, 24);
			this.btnIndicator.TabIndex = 42;
			this.btnIndicator.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnIndicator.ThemeName = "VisualStudio2012Dark";
			this.btnIndicator.Click += new System.EventHandler(this.btnIndicator_Click);
			// 
			// lblIndicator
			// 
			this.lblIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblIndicator.Location = new System.Drawing.Point(149, 3);
			this.lblIndicator.Name = "lblIndicator";
			this.lblIndicator.Size = new System.Drawing.Size(83, 18);
			this.lblIndicator.TabIndex = 47;
			this.lblIndicator.Text = "Indicator Name";
			this.lblIndicator.ThemeName = "VisualStudio2012Dark";
			// 
			// IndicatorRow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpPanel);
			this.Name = "IndicatorRow";
			this.Size = new System.Drawing.Size(275, 30);
			this.tlpPanel.ResumeLayout(false);
			this.tlpPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTypeIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnIndicator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblIndicator)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tlpPanel;
		private Telerik.WinControls.UI.RadLabel lblValue;
		private Telerik.WinControls.UI.RadDropDownList cmbTypeIndicator;
		private Telerik.WinControls.UI.RadButton btnIndicator;
		private Telerik.WinControls.UI.RadLabel lblIndicator;
	}
}
