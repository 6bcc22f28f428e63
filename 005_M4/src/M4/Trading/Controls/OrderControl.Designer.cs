namespace M4.Trading.Controls
{
    partial class OrderControl
    {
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
            this.picSide = new System.Windows.Forms.PictureBox();
            this.cmbFlags = new Telerik.WinControls.UI.RadDropDownList();
            this.dtExpirationDate = new Telerik.WinControls.UI.RadDateTimePicker();
            this.numStopLossDeviation = new Telerik.WinControls.UI.RadSpinEditor();
            this.numProfitTakingDeviation = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbSourceType = new Telerik.WinControls.UI.RadDropDownList();
            this.lblProfitTakingValue = new Telerik.WinControls.UI.RadLabel();
            this.lblStopLossValue = new Telerik.WinControls.UI.RadLabel();
            this.numActualPrice = new Telerik.WinControls.UI.RadSpinEditor();
            this.lblStopLoss = new Telerik.WinControls.UI.RadLabel();
            this.lblProfitTaking = new Telerik.WinControls.UI.RadLabel();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.btnSubmitOrders = new Telerik.WinControls.UI.RadButton();
            this.tlpOrderPrices = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtExpirationDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopLossDeviation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProfitTakingDeviation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSourceType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfitTakingValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopLossValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopLoss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfitTaking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmitOrders)).BeginInit();
            this.tlpOrderPrices.SuspendLayout();
            this.SuspendLayout();
            // 
            // picSide
            // 
            this.picSide.Image = global::M4.Properties.Resources.sell_side;
            this.picSide.Location = new System.Drawing.Point(3, 3);
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(25, 23);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSide.TabIndex = 7;
            this.picSide.TabStop = false;
            this.picSide.Click += new System.EventHandler(this.PicSide_Click);
            // 
            // cmbFlags
            // 
            this.cmbFlags.AutoSize = false;
            this.cmbFlags.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbFlags.Location = new System.Drawing.Point(34, 2);
            this.cmbFlags.Name = "cmbFlags";
            this.cmbFlags.Size = new System.Drawing.Size(57, 24);
            this.cmbFlags.TabIndex = 12;
            this.cmbFlags.ThemeName = "VisualStudio2012Dark";
            this.cmbFlags.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbFlags_SelectedIndexChanged);
            // 
            // dtExpirationDate
            // 
            this.dtExpirationDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dtExpirationDate.AutoSize = false;
            this.dtExpirationDate.Culture = new System.Globalization.CultureInfo("");
            this.dtExpirationDate.CustomFormat = "dd MMM yyyy";
            this.dtExpirationDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtExpirationDate.Location = new System.Drawing.Point(97, 2);
            this.dtExpirationDate.Name = "dtExpirationDate";
            this.dtExpirationDate.Size = new System.Drawing.Size(95, 24);
            this.dtExpirationDate.TabIndex = 13;
            this.dtExpirationDate.TabStop = false;
            this.dtExpirationDate.Text = "14 Aug 2017";
            this.dtExpirationDate.ThemeName = "VisualStudio2012Dark";
            this.dtExpirationDate.Value = new System.DateTime(2017, 8, 14, 1, 5, 14, 467);
            // 
            // numStopLossDeviation
            // 
            this.numStopLossDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numStopLossDeviation.AutoSize = false;
            this.numStopLossDeviation.DecimalPlaces = 5;
            this.numStopLossDeviation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numStopLossDeviation.Location = new System.Drawing.Point(93, 33);
            this.numStopLossDeviation.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numStopLossDeviation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numStopLossDeviation.Name = "numStopLossDeviation";
            this.numStopLossDeviation.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numStopLossDeviation.Size = new System.Drawing.Size(96, 24);
            this.numStopLossDeviation.TabIndex = 15;
            this.numStopLossDeviation.TabStop = false;
            this.numStopLossDeviation.ThemeName = "VisualStudio2012Dark";
            this.numStopLossDeviation.ThousandsSeparator = true;
            this.numStopLossDeviation.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numStopLossDeviation.ValueChanged += new System.EventHandler(this.OnPriceChanged);
            // 
            // numProfitTakingDeviation
            // 
            this.numProfitTakingDeviation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.numProfitTakingDeviation.AutoSize = false;
            this.numProfitTakingDeviation.DecimalPlaces = 5;
            this.numProfitTakingDeviation.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numProfitTakingDeviation.Location = new System.Drawing.Point(93, 3);
            this.numProfitTakingDeviation.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numProfitTakingDeviation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numProfitTakingDeviation.Name = "numProfitTakingDeviation";
            this.numProfitTakingDeviation.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numProfitTakingDeviation.Size = new System.Drawing.Size(96, 24);
            this.numProfitTakingDeviation.TabIndex = 14;
            this.numProfitTakingDeviation.TabStop = false;
            this.numProfitTakingDeviation.ThemeName = "VisualStudio2012Dark";
            this.numProfitTakingDeviation.ThousandsSeparator = true;
            this.numProfitTakingDeviation.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numProfitTakingDeviation.ValueChanged += new System.EventHandler(this.OnPriceChanged);
            // 
            // cmbSourceType
            // 
            this.cmbSourceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSourceType.AutoSize = false;
            this.cmbSourceType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbSourceType.Location = new System.Drawing.Point(3, 32);
            this.cmbSourceType.Name = "cmbSourceType";
            this.cmbSourceType.Size = new System.Drawing.Size(189, 24);
            this.cmbSourceType.TabIndex = 16;
            this.cmbSourceType.ThemeName = "VisualStudio2012Dark";
            this.cmbSourceType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbSourceType_SelectedIndexChanged);
            // 
            // lblProfitTakingValue
            // 
            this.lblProfitTakingValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProfitTakingValue.BackColor = System.Drawing.Color.Transparent;
            this.lblProfitTakingValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblProfitTakingValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(242)))), ((int)(((byte)(2)))));
            this.lblProfitTakingValue.Location = new System.Drawing.Point(195, 6);
            this.lblProfitTakingValue.Name = "lblProfitTakingValue";
            this.lblProfitTakingValue.Size = new System.Drawing.Size(76, 18);
            this.lblProfitTakingValue.TabIndex = 17;
            this.lblProfitTakingValue.Text = "Profit Taking";
            this.lblProfitTakingValue.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProfitTakingValue.ThemeName = "VisualStudio2012Dark";
            // 
            // lblStopLossValue
            // 
            this.lblStopLossValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStopLossValue.BackColor = System.Drawing.Color.Transparent;
            this.lblStopLossValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStopLossValue.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(8)))), ((int)(((byte)(2)))));
            this.lblStopLossValue.Location = new System.Drawing.Point(195, 36);
            this.lblStopLossValue.Name = "lblStopLossValue";
            this.lblStopLossValue.Size = new System.Drawing.Size(57, 18);
            this.lblStopLossValue.TabIndex = 18;
            this.lblStopLossValue.Text = "Stop Loss";
            this.lblStopLossValue.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStopLossValue.ThemeName = "VisualStudio2012Dark";
            // 
            // numActualPrice
            // 
            this.numActualPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numActualPrice.AutoSize = false;
            this.numActualPrice.DecimalPlaces = 5;
            this.numActualPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numActualPrice.Location = new System.Drawing.Point(198, 32);
            this.numActualPrice.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numActualPrice.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numActualPrice.Name = "numActualPrice";
            this.numActualPrice.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numActualPrice.Size = new System.Drawing.Size(95, 24);
            this.numActualPrice.TabIndex = 15;
            this.numActualPrice.TabStop = false;
            this.numActualPrice.ThemeName = "VisualStudio2012Dark";
            this.numActualPrice.ThousandsSeparator = true;
            this.numActualPrice.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numActualPrice.Visible = false;
            this.numActualPrice.ValueChanged += new System.EventHandler(this.OnPriceChanged);
            // 
            // lblStopLoss
            // 
            this.lblStopLoss.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStopLoss.BackColor = System.Drawing.Color.Transparent;
            this.lblStopLoss.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStopLoss.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(8)))), ((int)(((byte)(2)))));
            this.lblStopLoss.Location = new System.Drawing.Point(3, 36);
            this.lblStopLoss.Name = "lblStopLoss";
            this.lblStopLoss.Size = new System.Drawing.Size(57, 18);
            this.lblStopLoss.TabIndex = 20;
            this.lblStopLoss.Text = "Stop Loss";
            this.lblStopLoss.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblStopLoss.ThemeName = "VisualStudio2012Dark";
            // 
            // lblProfitTaking
            // 
            this.lblProfitTaking.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProfitTaking.BackColor = System.Drawing.Color.Transparent;
            this.lblProfitTaking.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblProfitTaking.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(242)))), ((int)(((byte)(2)))));
            this.lblProfitTaking.Location = new System.Drawing.Point(3, 6);
            this.lblProfitTaking.Name = "lblProfitTaking";
            this.lblProfitTaking.Size = new System.Drawing.Size(76, 18);
            this.lblProfitTaking.TabIndex = 19;
            this.lblProfitTaking.Text = "Profit Taking";
            this.lblProfitTaking.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProfitTaking.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSubmitOrders
            // 
            this.btnSubmitOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmitOrders.Location = new System.Drawing.Point(97, 129);
            this.btnSubmitOrders.Name = "btnSubmitOrders";
            this.btnSubmitOrders.Size = new System.Drawing.Size(196, 24);
            this.btnSubmitOrders.TabIndex = 21;
            this.btnSubmitOrders.Text = "Submit Orders";
            this.btnSubmitOrders.ThemeName = "VisualStudio2012Dark";
            this.btnSubmitOrders.Click += new System.EventHandler(this.btnSubmitOrders_Click);
            // 
            // tlpOrderPrices
            // 
            this.tlpOrderPrices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrderPrices.ColumnCount = 3;
            this.tlpOrderPrices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.03448F));
            this.tlpOrderPrices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35.17241F));
            this.tlpOrderPrices.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.7931F));
            this.tlpOrderPrices.Controls.Add(this.lblProfitTaking, 0, 0);
            this.tlpOrderPrices.Controls.Add(this.numProfitTakingDeviation, 1, 0);
            this.tlpOrderPrices.Controls.Add(this.lblStopLoss, 0, 1);
            this.tlpOrderPrices.Controls.Add(this.lblStopLossValue, 2, 1);
            this.tlpOrderPrices.Controls.Add(this.lblProfitTakingValue, 2, 0);
            this.tlpOrderPrices.Controls.Add(this.numStopLossDeviation, 1, 1);
            this.tlpOrderPrices.Location = new System.Drawing.Point(3, 62);
            this.tlpOrderPrices.Name = "tlpOrderPrices";
            this.tlpOrderPrices.RowCount = 2;
            this.tlpOrderPrices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrderPrices.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOrderPrices.Size = new System.Drawing.Size(290, 61);
            this.tlpOrderPrices.TabIndex = 22;
            // 
            // OrderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpOrderPrices);
            this.Controls.Add(this.btnSubmitOrders);
            this.Controls.Add(this.numActualPrice);
            this.Controls.Add(this.cmbSourceType);
            this.Controls.Add(this.cmbFlags);
            this.Controls.Add(this.dtExpirationDate);
            this.Controls.Add(this.picSide);
            this.Name = "OrderControl";
            this.Size = new System.Drawing.Size(306, 158);
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFlags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtExpirationDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStopLossDeviation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProfitTakingDeviation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfitTakingValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopLossValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActualPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblStopLoss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblProfitTaking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSubmitOrders)).EndInit();
            this.tlpOrderPrices.ResumeLayout(false);
            this.tlpOrderPrices.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picSide;
        private Telerik.WinControls.UI.RadDropDownList cmbFlags;
        private Telerik.WinControls.UI.RadDateTimePicker dtExpirationDate;
        private Telerik.WinControls.UI.RadSpinEditor numStopLossDeviation;
        private Telerik.WinControls.UI.RadSpinEditor numProfitTakingDeviation;
        private Telerik.WinControls.UI.RadDropDownList cmbSourceType;
        private Telerik.WinControls.UI.RadLabel lblProfitTakingValue;
        private Telerik.WinControls.UI.RadLabel lblStopLossValue;
        private Telerik.WinControls.UI.RadSpinEditor numActualPrice;
        private Telerik.WinControls.UI.RadLabel lblStopLoss;
        private Telerik.WinControls.UI.RadLabel lblProfitTaking;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private Telerik.WinControls.UI.RadButton btnSubmitOrders;
        private System.Windows.Forms.TableLayoutPanel tlpOrderPrices;
    }
}
