/*
 * Shows a dialog where the user edits a list of conversion rows for one locked main currency and
 * reads the result back from Reports. The spin editor sets how many ReportRow controls appear in
 * the table. Each row calls AllStored whenever its contents change, and AllStored inserts or
 * replaces that row's report by Index. Save is enabled only while the number of stored reports
 * equals the requested row count. Every row receives the same selected-currencies list, so a row
 * can refuse a currency that another row already holds. Reports passed to the constructor prefill
 * the rows by position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Watch.Helpers.Currency_Repoting
{
    /// <summary>
    /// Dialog that edits the currency conversion rows used for reporting a main currency
    /// </summary>
    public class CurrencyReporting : RadForm
    {
        #region Private properties
        /// <summary>
        /// Main currency of the dialog; each row gets it so the row leaves it out of its own
        /// currency list.
        /// </summary>
        private CurrencyType _deleteCurrency;
        #endregion

        #region Public Properties
        /// <summary>
        /// One list instance handed to every row, which the rows use to refuse a currency another
        /// row already holds.
        /// </summary>
        private List<string> _selectedCurrencies = new List<string>();
		/// <summary>
		/// Filled through AllStored with at most one entry per row Index; the caller reads it as
		/// the dialog's result.
		/// </summary>
		public List<Report> Reports { get; private set; } = new List<Report>();
		/// <summary>
		/// Existing reports that prefill rows by position; their count also sets the starting row
		/// count.
		/// </summary>
		private List<Report> _externalReports = new List<Report>();
        #endregion

		#region Constructors
		public CurrencyReporting(List<Report> reports, CurrencyType name)
        {
            _deleteCurrency = name;
            _externalReports = reports;
            InitializeComponent();
            this.Icon = IconHelper.ProgramIcon;
            if (_externalReports.Count > 0)
            {
                numReportsCount.Value = _externalReports.Count;
            }
            // AddCurrencyRow only adds or removes the difference from the rows already on the
            // panel, so calling it after the spin value was set does not duplicate rows.
            var defaultCount = (int)numReportsCount.Value;
            AddCurrencyRow(defaultCount);
            foreach (var item in Enum.GetValues(typeof(CurrencyType)).Cast<CurrencyType>().ToList())
            {
                cmbMethod.Items.Add(item.ToString());
            }

            cmbMethod.SelectedItem = cmbMethod.Items.FirstOrDefault(x =>
                x.ToString().Equals(name.ToString(),
                    StringComparison.InvariantCultureIgnoreCase));
			cmbMethod.ReadOnly = true;

            // A zero start count is raised to one; the ValueChanged handler wired in
            // InitializeComponent builds the row for it.
            if (numReportsCount.Value == 0)
            {
                numReportsCount.Value = 1;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Parses the locked combo's text back into CurrencyType, so it returns the currency given
        /// to the constructor when that matched an item.
        /// </summary>
        public CurrencyType SelectMainCurrency => cmbMethod.SelectedItem.ToString().ToCurrencyType<CurrencyType>();
		#endregion

		#region Foem method
		/// <summary>
		/// Adds and removes order lines based on the count of the lines specified
		/// </summary>
		/// <param name="ordersCount"></param>
		private void AddCurrencyRow(int ordersCount)
		{
			this.tlpOrders.SuspendLayout();
			var orderRows = GetOrdersRows();
			// Removes surplus rows from the end and disposes each one, so it returns its currency
			// to the shared list. Example: 5 rows and a count of 2 removes rows 5, 4 and 3.
			for (var i = orderRows.Count - 1; i >= ordersCount; i--)
			{
				var orderRow = orderRows[i];
				this.tlpOrders.Controls.Remove(orderRow);
				orderRow?.Dispose();
			}

			this.tlpOrders.RowCount = ordersCount + 2;

			// Row numbers are 1-based and continue after the existing rows: 2 rows and a count of
			// 4 adds rows 3 and 4. DoEvents every tenth row keeps the window responsive while many
			// rows are built.
			for (var i = orderRows.Count + 1; i <= ordersCount; i++)
			{
				AddOrderRow(i);

				if (i % 10 == 0)
				{
					Application.DoEvents();
				}
			}

			this.tlpOrders.ResumeLayout(false);
			this.tlpOrders.PerformLayout();

			this.tlpOrders.ColumnStyles[0].SizeType = SizeType.Absolute;
			this.tlpOrders.ColumnStyles[0].Width = 0;

			this.UpdateSize();
		}


		/// <summary>
		/// Adds a new order line to the list of lines being displayed
		/// </summary>
		protected ReportRow AddOrderRow(int index, string tag = "")
        {
			var currencyOrderRow = CreateNewReportRow(index);
			// The handler is attached before prefilling because the Currency and Equal setters
			// raise the row's change events, and the row calls AllStored without a subscriber
			// check.
			currencyOrderRow.AllStored += this.AllStored;

			// index is 1-based, so report index-1 fills this row when the list is long enough.
			// Setting Currency first sends a report with an empty symbol, which AllStored
			// discards; the later Equal assignment sends the complete report.
			if (_externalReports.Count >= index)
            {
                currencyOrderRow.Currency = _externalReports[index-1].Currency;
                currencyOrderRow.Operation = _externalReports[index - 1].Operation;
                currencyOrderRow.Equal = _externalReports[index - 1].Symbol;
            }

			this.tlpOrders.Controls.Add(currencyOrderRow);
			this.tlpOrders.RowCount = this.tlpOrders.RowCount + 1;
			this.tlpOrders.SetColumnSpan(currencyOrderRow, this.tlpOrders.ColumnCount);

			return currencyOrderRow;
		}
        /// <summary>
        /// Inserts or replaces the row's report by Index. Example: with a count of 3 and only rows
        /// 1 and 3 complete, 2 reports are stored and Save stays disabled.
        /// </summary>
        private void AllStored(Report report)
        {
            // A blank symbol disables Save and drops any stored report for this row.
            if(string.IsNullOrWhiteSpace(report.Symbol))
            {
                Reports.RemoveAll(x => x.Index == report.Index);
                this.btnSave.Enabled = false;
                return;
            }
            var stored = Reports.FirstOrDefault(x => x.Index == report.Index);
            if (stored != null)
            {
                stored.Currency = report.Currency;
                stored.Operation = report.Operation;
                stored.Symbol = report.Symbol;
            }
            else
            {
                Reports.Add(report);
            }

            if (Reports.Count == numReportsCount.Value )
            {
                this.btnSave.Enabled = true;
            }
            else
            {
                this.btnSave.Enabled = false;
            }
            
        }
        private ReportRow CreateNewReportRow(int index)
        {
            return new ReportRow(_selectedCurrencies, index, _deleteCurrency);
        }
		/// <summary>
		/// Sets the height of the layout panel to the bottom of the last order row
		/// </summary>
		private void UpdateSize()
		{
			// Uses the last ReportRow in control order; with no rows the height is left as it was.
			var lastRow = this.GetLastRow();

			if (lastRow != null)
			{
				this.tlpOrders.Height = lastRow.Bottom;
			}
		}

		/// <summary>
		/// Gets the last order row
		/// </summary>
		private ReportRow GetLastRow()
		{
			ReportRow currencyOrderRow = null;
			for (var i = this.tlpOrders.Controls.Count - 1; i >= 0; i--)
			{
				var control = this.tlpOrders.Controls[i];
				if (control is ReportRow)
				{
					currencyOrderRow = control as ReportRow;
					break;
				}
			}
			return currencyOrderRow;
		}

		/// <summary>
		/// Gets the list of order rows currently on the layout panel
		/// </summary>
		protected List<ReportRow> GetOrdersRows()
		{
			var orders = new List<ReportRow>();
			foreach (var control in this.tlpOrders.Controls)
			{
				if (control is ReportRow)
				{
					orders.Add(control as ReportRow);
				}
			}

			return orders;
		}
		#endregion

		#region Events
		private void numReportsCount_ValueChanged(object sender, EventArgs e)
        {
            var count = (int)numReportsCount.Value;
            AddCurrencyRow(count);
            // Drops the reports of rows that no longer exist, by their 1-based Index.
            Reports.RemoveAll(x => x.Index > count);
            // Trims the list from its end until it matches count, then enables Save only when no
            // row is still missing a report.
            if (count < Reports.Count)
            {
                while (count != Reports.Count)
                {
                Reports.Remove(Reports.Last());

                }
                this.btnSave.Enabled = true;
            }
            else if (count > Reports.Count)
            {
                this.btnSave.Enabled = false;
            }
            else
            {
                this.btnSave.Enabled = true;
            }
            // Trims the shared currency list from its end to at most count entries.
            if (count < _selectedCurrencies.Count)
            {
                while (count != _selectedCurrencies.Count)
                {
                    _selectedCurrencies.Remove(_selectedCurrencies.Last());

                }
            }
        }
        #endregion

        #region Internal Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Designer code")]
        private void InitializeComponent()
        {
            this.cmbMethod = new Telerik.WinControls.UI.RadDropDownList();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.numReportsCount = new Telerik.WinControls.UI.RadSpinEditor();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.tlpOrders = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOrders = new Telerik.WinControls.UI.RadScrollablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReportsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).BeginInit();
            this.pnlOrders.PanelContainer.SuspendLayout();
            this.pnlOrders.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbMethod
            // 
            this.cmbMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbMethod.AutoSize = false;
            this.cmbMethod.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbMethod.Location = new System.Drawing.Point(78, 25);
            this.cmbMethod.Name = "cmbMethod";
            this.cmbMethod.NullText = "All Currencies";
            this.cmbMethod.Size = new System.Drawing.Size(343, 24);
            this.cmbMethod.TabIndex = 9;
            this.cmbMethod.ThemeName = "VisualStudio2012Dark";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "Currency";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 93);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(34, 18);
            this.radLabel1.TabIndex = 11;
            this.radLabel1.Text = "From:";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // numReportsCount
            // 
            this.numReportsCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numReportsCount.Location = new System.Drawing.Point(347, 87);
            this.numReportsCount.Name = "numReportsCount";
            this.numReportsCount.Size = new System.Drawing.Size(65, 24);
            this.numReportsCount.TabIndex = 12;
            this.numReportsCount.TabStop = false;
            this.numReportsCount.ThemeName = "VisualStudio2012Dark";
            this.numReportsCount.ValueChanged += new System.EventHandler(this.numReportsCount_ValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnCancel.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Location = new System.Drawing.Point(155, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 24);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.DisplayStyle = Telerik.WinControls.DisplayStyle.Text;
            this.btnSave.Enabled = false;
            this.btnSave.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Location = new System.Drawing.Point(320, 315);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(101, 24);
            this.btnSave.TabIndex = 11;
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpOrders
            // 
            this.tlpOrders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrders.ColumnCount = 3;
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpOrders.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlpOrders.Location = new System.Drawing.Point(0, 0);
            this.tlpOrders.Name = "tlpOrders";
            this.tlpOrders.RowCount = 1;
            this.tlpOrders.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrders.Size = new System.Drawing.Size(400, 180);
            this.tlpOrders.TabIndex = 14;
            // 
            // pnlOrders
            // 
            this.pnlOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOrders.HorizontalScrollBarState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
            this.pnlOrders.Location = new System.Drawing.Point(12, 119);
            this.pnlOrders.Name = "pnlOrders";
            // 
            // pnlOrders.PanelContainer
            // 
            this.pnlOrders.PanelContainer.Controls.Add(this.tlpOrders);
            this.pnlOrders.PanelContainer.Size = new System.Drawing.Size(407, 188);
            this.pnlOrders.Size = new System.Drawing.Size(409, 190);
            this.pnlOrders.TabIndex = 16;
            this.pnlOrders.ThemeName = "VisualStudio2012Dark";
            // 
            // CurrencyReporting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 362);
            this.Controls.Add(this.pnlOrders);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.numReportsCount);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbMethod);
            this.Name = "CurrencyReporting";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Add Currency Reporting";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmbMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numReportsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            this.pnlOrders.PanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrders)).EndInit();
            this.pnlOrders.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private RadDropDownList cmbMethod;
        private RadLabel label1;
        private RadLabel radLabel1;
        private RadSpinEditor numReportsCount;
        private RadButton btnCancel;
        private RadButton btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpOrders;
        private RadScrollablePanel pnlOrders;
    }
}
