/*
 * Shows duplicate accounts as checkboxes and turns the ticked ones into one decimal total. The
 * constructor fills a one-column table with a checkbox per account and records each one in
 * _fields. It then sizes the table to its last row so the scroll panel covers the list. Merge
 * parses the tail of each ticked label into Value before the dialog closes with OK. Skip closes
 * with Cancel and leaves Value at 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms.Helpers
{
    /// <summary>
    /// Dialog with one checkbox per duplicate account. Value holds the sum of the sizes ticked when
    /// Merge is pressed.
    /// </summary>
    public class SameAccounts : RadForm
    {
        #region Variables

        /// <summary>
        /// Every checkbox made by CreateNewReportRow, in account order; Merge reads only this list,
        /// not the table's controls.
        /// </summary>
        private List<RadCheckBox> _fields;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadScrollablePanel pnlOrders;
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private RadButton btnMerge;
        private RadButton btnSkip;
        private RadLabel radLabel2;
        #endregion

        public decimal Value { get; set; }

        public SameAccounts(List<SameAccount> accounts, string name)
        {
            InitializeComponent();

            Value = 0;
            // Merge closes the dialog with OK after its Click handler has added to Value, so
            // callers read Value once ShowDialog returns OK.
            this.btnMerge.DialogResult = DialogResult.OK;

            radLabel2.Text = $"Account {name} contains the following sizes:";
            radLabel2.TextWrap = true;

            _fields = new List<RadCheckBox>();

            tlpFields.SuspendLayout();
            // Clears the designer's children so the table holds only the checkboxes added below.
            tlpFields.Controls.Clear();
            tlpFields.RowCount = accounts.Count;

            for (var i = 0; i < accounts.Count; i++)
            {
                AddOrderRow($"{accounts[i].Profile} - {accounts[i].Account}");
                // Pumps messages on rows 0, 10, 20 and so on, so a long list doesn't freeze the
                // window.
                if (i % 10 == 0) Application.DoEvents();
            }

            tlpFields.ResumeLayout(false);
            tlpFields.PerformLayout();

            tlpFields.ColumnStyles[0].SizeType = SizeType.Absolute;
            tlpFields.ColumnStyles[0].Width = 0;

            // Must run after PerformLayout, because the last row's Bottom is only known once the
            // table is laid out.
            UpdateSize();
        }

        protected RadCheckBox AddOrderRow(string field)
        {
            var control = CreateNewReportRow(field);
            tlpFields.Controls.Add(control);
            tlpFields.RowCount++;

            // Spanning every column keeps each checkbox on its own full row; the designer sets
            // ColumnCount to 1.
            tlpFields.SetColumnSpan(control, tlpFields.ColumnCount);

            return control;
        }

        protected RadCheckBox CreateNewReportRow(string field)
        {
            var cb = new RadCheckBox();
            cb.Text = field;
            cb.Checked = false;

            _fields.Add(cb);

            return cb;
        }

        private void UpdateSize()
        {
            // With no accounts there is no row, and the table keeps its designer height.
            var lastRow = GetLastRow();
            if (lastRow != null)
            {
                // Making the table as tall as its last row lets the scroll panel reach every row.
                tlpFields.Height = lastRow.Bottom;
            }
        }

        /// <summary>
        /// Scans the table's controls from the end and returns the first checkbox found, which is
        /// the last one added, or null when there is none.
        /// </summary>
        private RadCheckBox GetLastRow()
        {
            RadCheckBox result = null;

            var controls = tlpFields.Controls;

            for (var i = controls.Count - 1; i >= 0; i--)
            {
                var control = controls[i];
                if (control is RadCheckBox)
                {
                    result = control as RadCheckBox;
                    break;
                }
            }

            return result;
        }
        private void btnMerge_Click(object sender, EventArgs e)
        {
            foreach (var control in _fields)
            {
                if (control.Checked)
                {
                    // Row text is "Profile - Account", and everything after the last " - " is
                    // parsed as the size, so "Main - 250" adds 250. Convert.ToDecimal uses the
                    // current culture and throws if that part isn't a number.
                    var separator = control.Text.LastIndexOf(" - ", StringComparison.Ordinal);
                    // With several separators only the last counts, so "A - B - 7" adds 7; without
                    // one, LastIndexOf gives -1 and parsing starts at index 2.
                    Value += Convert.ToDecimal(control.Text.Substring(separator + 3));
                }
            }
        }

        /// <summary>
        /// Skip closes through its designer DialogResult of Cancel, and Value stays 0 because
        /// nothing is added.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not on the finalizer path.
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
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.btnMerge = new Telerik.WinControls.UI.RadButton();
            this.btnSkip = new Telerik.WinControls.UI.RadButton();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOrders
            // 
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.pnlOrders.Location = new System.Drawing.Point(12, 65);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpFields);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(242, 274);
            this.pnlOrders.Size = new System.Drawing.Size(244, 276);
            this.pnlOrders.TabIndex = 26;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 1;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tlpFields.Location = new System.Drawing.Point(0, 3);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.RowCount = 1;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.Size = new System.Drawing.Size(239, 268);
            this.tlpFields.TabIndex = 1;
            // 
            // btnMerge
            // 
            this.btnMerge.Location = new System.Drawing.Point(13, 12);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(75, 23);
            this.btnMerge.TabIndex = 36;
            this.btnMerge.Text = "Merge";
            this.btnMerge.ThemeName = "VisualStudio2012Dark";
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSkip.Location = new System.Drawing.Point(94, 12);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 37;
            this.btnSkip.Text = "Skip";
            this.btnSkip.ThemeName = "VisualStudio2012Dark";
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // radLabel2
            // 
            this.radLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radLabel2.Location = new System.Drawing.Point(13, 45);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(243, 18);
            this.radLabel2.TabIndex = 39;
            this.radLabel2.Text = "Account U_________ contains the following sizes:";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // SameAccounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 342);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.pnlOrders);
            this.Name = "SameAccounts";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SameAccounts";
            this.ThemeName = "VisualStudio2012Dark";
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
