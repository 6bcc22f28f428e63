using Telerik.WinControls.UI;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog
{
    partial class OrderRowATEP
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
            this.tlpOrder = new System.Windows.Forms.TableLayoutPanel();
            this.numLimit = new Telerik.WinControls.UI.RadSpinEditor();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.numQuantity = new Telerik.WinControls.UI.RadSpinEditor();
            this.numPrice = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbOrderType = new Telerik.WinControls.UI.RadDropDownList();
            this.picSide = new System.Windows.Forms.PictureBox();
            this.tlpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpOrder
            // 
            this.tlpOrder.ColumnCount = 6;
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.Controls.Add(this.numLimit, 5, 0);
            this.tlpOrder.Controls.Add(this.txtSymbol, 1, 0);
            this.tlpOrder.Controls.Add(this.numQuantity, 2, 0);
            this.tlpOrder.Controls.Add(this.numPrice, 4, 0);
            this.tlpOrder.Controls.Add(this.cmbOrderType, 3, 0);
            this.tlpOrder.Controls.Add(this.picSide, 0, 0);
            this.tlpOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrder.Location = new System.Drawing.Point(0, 0);
            this.tlpOrder.Name = "tlpOrder";
            this.tlpOrder.RowCount = 1;
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrder.Size = new System.Drawing.Size(674, 30);
            this.tlpOrder.TabIndex = 2;
            // 
            // numLimit
            // 
            this.numLimit.AutoSize = false;
            this.numLimit.DecimalPlaces = 5;
            this.numLimit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numLimit.Location = new System.Drawing.Point(545, 3);
            this.numLimit.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numLimit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numLimit.Name = "numLimit";
            // 
            // 
            // 
            this.numLimit.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numLimit.Size = new System.Drawing.Size(126, 24);
            this.numLimit.TabIndex = 9;
            this.numLimit.TabStop = false;
            this.numLimit.ThemeName = "VisualStudio2012Dark";
            this.numLimit.ThousandsSeparator = true;
            this.numLimit.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            // 
            // txtSymbol
            // 
            this.txtSymbol.AutoSize = false;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSymbol.Location = new System.Drawing.Point(33, 3);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(122, 24);
            this.txtSymbol.TabIndex = 4;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // numQuantity
            // 
            this.numQuantity.AutoSize = false;
            this.numQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numQuantity.Location = new System.Drawing.Point(161, 3);
            this.numQuantity.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numQuantity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantity.Name = "numQuantity";
            // 
            // 
            // 
            this.numQuantity.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numQuantity.Size = new System.Drawing.Size(122, 24);
            this.numQuantity.TabIndex = 7;
            this.numQuantity.TabStop = false;
            this.numQuantity.ThemeName = "VisualStudio2012Dark";
            this.numQuantity.ThousandsSeparator = true;
            this.numQuantity.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numPrice
            // 
            this.numPrice.AutoSize = false;
            this.numPrice.DecimalPlaces = 5;
            this.numPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numPrice.Increment = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numPrice.Location = new System.Drawing.Point(417, 3);
            this.numPrice.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numPrice.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numPrice.Name = "numPrice";
            // 
            // 
            // 
            this.numPrice.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.numPrice.Size = new System.Drawing.Size(122, 24);
            this.numPrice.TabIndex = 8;
            this.numPrice.TabStop = false;
            this.numPrice.ThemeName = "VisualStudio2012Dark";
            this.numPrice.ThousandsSeparator = true;
            this.numPrice.Value = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            // 
            // cmbOrderType
            // 
            this.cmbOrderType.AutoSize = false;
            this.cmbOrderType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOrderType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbOrderType.Location = new System.Drawing.Point(289, 3);
            this.cmbOrderType.Name = "cmbOrderType";
            this.cmbOrderType.Size = new System.Drawing.Size(122, 24);
            this.cmbOrderType.TabIndex = 2;
            this.cmbOrderType.ThemeName = "VisualStudio2012Dark";
            this.cmbOrderType.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbOrderType_SelectedIndexChanged);
            // 
            // picSide
            // 
            this.picSide.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picSide.Image = global::M4.Properties.Resources.sell_side;
            this.picSide.Location = new System.Drawing.Point(3, 3);
            this.picSide.Name = "picSide";
            this.picSide.Size = new System.Drawing.Size(24, 23);
            this.picSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSide.TabIndex = 6;
            this.picSide.TabStop = false;
            this.picSide.Click += new System.EventHandler(this.picSide_Click);
            // 
            // OrderRowATEP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpOrder);
            this.Name = "OrderRowATEP";
            this.Size = new System.Drawing.Size(674, 30);
            this.tlpOrder.ResumeLayout(false);
            this.tlpOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSide)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpOrder;
        private RadSpinEditor numLimit;
        private RadTextBox txtSymbol;
        private RadSpinEditor numQuantity;
        private RadSpinEditor numPrice;
        private RadDropDownList cmbOrderType;
        private System.Windows.Forms.PictureBox picSide;
    }
}
