using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    partial class PegSymbolsDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PegSymbolsDialog));
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnAddNew = new Telerik.WinControls.UI.RadButton();
            this.pnlPegSymbols = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpPegSymbols = new System.Windows.Forms.TableLayoutPanel();
            this.tlpNames = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPegSymbols)).BeginInit();
            this.pnlPegSymbols.PanelContainer.SuspendLayout();
            this.pnlPegSymbols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(118, 126);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "Office2010Black";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(199, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "Office2010Black";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddNew.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnAddNew.Image = global::M4.Properties.Resources.Add;
            this.btnAddNew.Location = new System.Drawing.Point(12, 126);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Padding = new System.Windows.Forms.Padding(3);
            this.btnAddNew.Size = new System.Drawing.Size(100, 25);
            this.btnAddNew.TabIndex = 15;
            this.btnAddNew.Text = "Add New";
            this.btnAddNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddNew.ThemeName = "Office2010Black";
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // pnlPegSymbols
            // 
            this.pnlPegSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlPegSymbols.Location = new System.Drawing.Point(12, 45);
            this.pnlPegSymbols.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.pnlPegSymbols.Name = "pnlPegSymbols";
            // 
            // pnlPegSymbols.PanelContainer
            // 
            this.pnlPegSymbols.PanelContainer.Controls.Add(this.tlpPegSymbols);
            this.pnlPegSymbols.PanelContainer.Size = new System.Drawing.Size(260, 73);
            this.pnlPegSymbols.Size = new System.Drawing.Size(262, 75);
            this.pnlPegSymbols.TabIndex = 17;
            this.pnlPegSymbols.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpPegSymbols
            // 
            this.tlpPegSymbols.ColumnCount = 1;
            this.tlpPegSymbols.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPegSymbols.Location = new System.Drawing.Point(0, 3);
            this.tlpPegSymbols.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tlpPegSymbols.Name = "tlpPegSymbols";
            this.tlpPegSymbols.RowCount = 2;
            this.tlpPegSymbols.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPegSymbols.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPegSymbols.Size = new System.Drawing.Size(238, 67);
            this.tlpPegSymbols.TabIndex = 17;
            // 
            // tlpNames
            // 
            this.tlpNames.ColumnCount = 1;
            this.tlpNames.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNames.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tlpNames.Location = new System.Drawing.Point(13, 12);
            this.tlpNames.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.tlpNames.Name = "tlpNames";
            this.tlpNames.RowCount = 1;
            this.tlpNames.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpNames.Size = new System.Drawing.Size(238, 31);
            this.tlpNames.TabIndex = 18;
            // 
            // PegSymbolsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(282, 152);
            this.Controls.Add(this.tlpNames);
            this.Controls.Add(this.pnlPegSymbols);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PegSymbolsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Peg Symbols Dialog";
            this.ThemeName = "Office2010Black";
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddNew)).EndInit();
            this.pnlPegSymbols.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPegSymbols)).EndInit();
            this.pnlPegSymbols.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private RadButton btnSave;
        private RadButton btnCancel;
        private RadButton btnAddNew;
        private RadScrollablePanel pnlPegSymbols;
        private System.Windows.Forms.TableLayoutPanel tlpPegSymbols;
        private System.Windows.Forms.TableLayoutPanel tlpNames;
    }
}
