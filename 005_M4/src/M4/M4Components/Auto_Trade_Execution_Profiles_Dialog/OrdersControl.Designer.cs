using Telerik.WinControls.UI;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog
{
    partial class OrdersControl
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
            this.lblName = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.chkbxConfirmation = new Telerik.WinControls.UI.RadCheckBox();
            this.numOrdersCount = new Telerik.WinControls.UI.RadSpinEditor();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpOrders = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxConfirmation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(28, 11);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 18);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "label1";
            this.lblName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(290, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(139, 18);
            this.radLabel1.TabIndex = 1;
            this.radLabel1.Text = "Require User Confirmation";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // chkbxConfirmation
            // 
            this.chkbxConfirmation.Location = new System.Drawing.Point(435, 14);
            this.chkbxConfirmation.Name = "chkbxConfirmation";
            this.chkbxConfirmation.Size = new System.Drawing.Size(15, 15);
            this.chkbxConfirmation.TabIndex = 14;
            this.chkbxConfirmation.ThemeName = "VisualStudio2012Dark";
            this.chkbxConfirmation.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkbxConfirmation_ToggleStateChanged);
            // 
            // numOrdersCount
            // 
            this.numOrdersCount.Location = new System.Drawing.Point(459, 8);
            this.numOrdersCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.Name = "numOrdersCount";
            // 
            // 
            // 
            this.numOrdersCount.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.Size = new System.Drawing.Size(50, 20);
            this.numOrdersCount.TabIndex = 15;
            this.numOrdersCount.TabStop = false;
            this.numOrdersCount.ThemeName = "VisualStudio2012Dark";
            this.numOrdersCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numOrdersCount.ValueChanged += new System.EventHandler(this.numReportsCount_ValueChanged);
            // 
            // pnlOrders
            // 
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.pnlOrders.Location = new System.Drawing.Point(3, 43);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpOrders);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(515, 105);
            this.pnlOrders.Size = new System.Drawing.Size(517, 107);
            this.pnlOrders.TabIndex = 17;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpOrders
            // 
            this.tlpOrders.ColumnCount = 6;
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOrders.Location = new System.Drawing.Point(0, 0);
            this.tlpOrders.Name = "tlpOrders";
            this.tlpOrders.RowCount = 1;
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrders.Size = new System.Drawing.Size(512, 102);
            this.tlpOrders.TabIndex = 0;
            // 
            // OrdersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOrders);
            this.Controls.Add(this.numOrdersCount);
            this.Controls.Add(this.chkbxConfirmation);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.lblName);
            this.Name = "OrdersControl";
            this.Size = new System.Drawing.Size(532, 153);
            this.Load += new System.EventHandler(this.OrdersControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lblName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxConfirmation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrdersCount)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private RadLabel lblName;
        private RadLabel radLabel1;
        private RadCheckBox chkbxConfirmation;
        /// <summary>
        /// ValueChanged on this editor drives all row rebuilding. Its Minimum of 1 is lowered to 0
        /// only briefly, by setOrders and setOrdersByDefault.
        /// </summary>
        private RadSpinEditor numOrdersCount;
        private RadScrollablePanel pnlOrders;
        /// <summary>
        /// Holds the OrderRowATEP rows; getOrders reads them in Controls order.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpOrders;
    }
}
