/*
 * Shows one ticker as an editable row: a symbol box, a feed drop-down and spin editors for
 * decimals, pip fraction and pip, laid out in five columns. The constructor builds the controls,
 * loads the caller's feed names and then shows the given TickerInfo through SetTickerInfo, which
 * can be called again to refill the row. ToTickerInfo reads the current values back into a new
 * object, and IsValid checks the feed and symbol first.
 */
using M4.Trading.Base.Helpers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace M4.Trading.Controls
{
    public class TickerInfoRow : UserControl
    {
        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpOrder;
        private Telerik.WinControls.UI.RadDropDownList cmbDataFeeds;
        private Telerik.WinControls.UI.RadTextBox txtSymbol;
        private Telerik.WinControls.UI.RadSpinEditor numPipFraction;
        private Telerik.WinControls.UI.RadSpinEditor numPip;
        private Telerik.WinControls.UI.RadSpinEditor numDecimals;

        /// <summary>
        /// Only a selected feed and a non-blank symbol are checked; the spin editors are not.
        /// </summary>
        public bool IsValid => cmbDataFeeds.SelectedItem != null && !string.IsNullOrWhiteSpace(txtSymbol.Text);

        public TickerInfoRow(TickerInfo info, List<string> dataFeeds)
        {
            InitializeComponent();

            // The feed list must be filled before SetTickerInfo, which looks up the feed name
            // among these items.
            cmbDataFeeds.Items.Clear();
            cmbDataFeeds.Items.AddRange(dataFeeds);

            SetTickerInfo(info);
        }

        public void SetTickerInfo(TickerInfo info)
        {
            if (info != null)
            {
                txtSymbol.Text = info.Symbol;
                // Exact, case-sensitive match on the feed name.
                cmbDataFeeds.SelectedItem = cmbDataFeeds.FindItemExact(info.FeedName, true);
                numDecimals.Value = info.Decimals;
                numPipFraction.Value = info.PipFraction;
                numPip.Value = info.Pip;
            }
            else
            {
                // No info resets the row to a blank symbol, no feed and 2 in every spinner, so
                // IsValid stays false until the user fills it in.
                txtSymbol.Text = string.Empty;
                cmbDataFeeds.SelectedItem = null;
                numDecimals.Value = 2;
                numPipFraction.Value = 2;
                numPip.Value = 2;
            }
        }

        /// <summary>
        /// FeedName is null when no feed is selected.
        /// </summary>
        public TickerInfo ToTickerInfo() => new TickerInfo()
        {
            Symbol = txtSymbol.Text,
            FeedName = cmbDataFeeds.SelectedItem?.Text,
            Decimals = (int)numDecimals.Value,
            PipFraction = (int)numPipFraction.Value,
            Pip = (int)numPip.Value,
        };
        /// <summary>
        /// Disposes the designer container when it is present, then lets the base control release
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Caps each spin editor at 10 and upper-cases the symbol box. The five columns split the
        /// width 25/25/16.7/16.7/16.7 percent, so at the default 492-pixel width the symbol and
        /// feed columns get about 123 pixels each.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpOrder = new System.Windows.Forms.TableLayoutPanel();
            this.numDecimals = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbDataFeeds = new Telerik.WinControls.UI.RadDropDownList();
            this.txtSymbol = new Telerik.WinControls.UI.RadTextBox();
            this.numPipFraction = new Telerik.WinControls.UI.RadSpinEditor();
            this.numPip = new Telerik.WinControls.UI.RadSpinEditor();
            this.tlpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipFraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPip)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpOrder
            // 
            this.tlpOrder.ColumnCount = 5;
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tlpOrder.Controls.Add(this.numDecimals, 2, 0);
            this.tlpOrder.Controls.Add(this.cmbDataFeeds, 1, 0);
            this.tlpOrder.Controls.Add(this.txtSymbol, 0, 0);
            this.tlpOrder.Controls.Add(this.numPipFraction, 3, 0);
            this.tlpOrder.Controls.Add(this.numPip, 4, 0);
            this.tlpOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrder.Location = new System.Drawing.Point(0, 0);
            this.tlpOrder.Name = "tlpOrder";
            this.tlpOrder.RowCount = 1;
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrder.Size = new System.Drawing.Size(492, 30);
            this.tlpOrder.TabIndex = 1;
            // 
            // numDecimals
            // 
            this.numDecimals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numDecimals.AutoSize = false;
            this.numDecimals.Location = new System.Drawing.Point(247, 3);
            this.numDecimals.Maximum = new decimal(new int[] {
        10,
        0,
        0,
        0});
            this.numDecimals.Name = "numDecimals";
            this.numDecimals.Size = new System.Drawing.Size(76, 24);
            this.numDecimals.TabIndex = 12;
            this.numDecimals.TabStop = false;
            this.numDecimals.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbDataFeeds
            // 
            this.cmbDataFeeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbDataFeeds.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbDataFeeds.AutoSize = false;
            this.cmbDataFeeds.Location = new System.Drawing.Point(125, 3);
            this.cmbDataFeeds.Name = "cmbDataFeeds";
            this.cmbDataFeeds.Size = new System.Drawing.Size(116, 24);
            this.cmbDataFeeds.TabIndex = 2;
            this.cmbDataFeeds.ThemeName = "VisualStudio2012Dark";
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbol.AutoSize = false;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Location = new System.Drawing.Point(3, 3);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(116, 24);
            this.txtSymbol.TabIndex = 4;
            this.txtSymbol.ThemeName = "VisualStudio2012Dark";
            // 
            // numPipFraction
            // 
            this.numPipFraction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numPipFraction.AutoSize = false;
            this.numPipFraction.Location = new System.Drawing.Point(329, 3);
            this.numPipFraction.Maximum = new decimal(new int[] {
        10,
        0,
        0,
        0});
            this.numPipFraction.Name = "numPipFraction";
            this.numPipFraction.NullableValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
            this.numPipFraction.Size = new System.Drawing.Size(76, 24);
            this.numPipFraction.TabIndex = 7;
            this.numPipFraction.TabStop = false;
            this.numPipFraction.ThemeName = "VisualStudio2012Dark";
            this.numPipFraction.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            // 
            // numPip
            // 
            this.numPip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numPip.AutoSize = false;
            this.numPip.Location = new System.Drawing.Point(411, 3);
            this.numPip.Maximum = new decimal(new int[] {
        10,
        0,
        0,
        0});
            this.numPip.Name = "numPip";
            this.numPip.Size = new System.Drawing.Size(78, 24);
            this.numPip.TabIndex = 8;
            this.numPip.TabStop = false;
            this.numPip.ThemeName = "VisualStudio2012Dark";
            // 
            // TickerInfoRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tlpOrder);
            this.Name = "TickerInfoRow";
            this.Size = new System.Drawing.Size(492, 30);
            this.tlpOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataFeeds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPipFraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPip)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
