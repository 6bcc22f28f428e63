/*
 * Shows one editable conversion row: a currency dropdown with a blank first entry and every
 * CurrencyType except the main one, a Divide or Multiply operation, and an upper-case symbol box.
 * While a currency is chosen, each change sends a new Report with this row's index through
 * AllStored. Rows share one list of claimed currency texts: a row adds its pick, refuses a
 * currency already in the list and removes its own claim when it changes or is disposed.
 */
using CommonObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Watch.Helpers.Currency_Repoting
{
    public class ReportRow : UserControl
    {
        #region Private properties

        /// <summary>
        /// Same list instance the dialog gives to every row; it holds the currency text each row
        /// currently claims.
        /// </summary>
        private List<string> _selectedCurencies;
        private int _index;
        /// <summary>
        /// Currency text this row last added to the shared list, removed when the row picks
        /// another, is refused or is disposed.
        /// </summary>
        private string _lastSelecteditem;

        #endregion

        #region Properties
        /// <summary>
        /// Raised without a null check, so the owner must subscribe before any change is made to a
        /// selected currency, operation or symbol.
        /// </summary>
        public event Action<Report> AllStored;
        /// <summary>
        /// Write-only setters used for prefilling; values are matched to items by case-insensitive
        /// text, and an unmatched value leaves no selection.
        /// </summary>
        public CurrencyType Currency { set { cmbCurrency.SelectedItem = cmbCurrency.Items.FirstOrDefault(x => x.ToString().Equals(value.ToString(), StringComparison.InvariantCultureIgnoreCase)); } }
        public MathOperation Operation { set { cmbOperation.SelectedItem = cmbOperation.Items.FirstOrDefault(x => x.ToString().Equals(value.ToString(), StringComparison.InvariantCultureIgnoreCase)); } }
        public string Equal { set { this.txtEqual.Text = value; } }
        
        #endregion
        #region Forem methods

        public ReportRow(List<string> list, int index, CurrencyType deleteCurrency)
        {
            InitializeComponent();
            // Item 0 is a blank entry meaning no currency; the handlers treat index 0 as unset.
            cmbCurrency.Items.Add("");
            var currencies = Enum.GetValues(typeof(CurrencyType)).Cast<CurrencyType>().ToList();
            currencies.Remove(deleteCurrency);
            foreach (var item in currencies)
            {
                cmbCurrency.Items.Add(item.ToString());
            }
            
            _selectedCurencies = list;
            _index = index;
            // Neither initial selection calls AllStored, because the currency index is not above 0
            // yet.
            cmbOperation.SelectedIndex = 0;
            cmbCurrency.SelectedIndex = 0;

        }
        #endregion
        #region Events
        private void cmbCurrency_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // A non-blank currency not yet in the shared list replaces this row's previous claim.
            // Example: a row holding EUR that picks GBP leaves GBP in the list instead of EUR.
            if (cmbCurrency.SelectedIndex > 0 && _selectedCurencies.FirstOrDefault(x => x == cmbCurrency.SelectedItem.ToString()) == null)
            {
                _selectedCurencies.Remove(_lastSelecteditem);
                _selectedCurencies.Add(cmbCurrency.SelectedItem.ToString());
                _lastSelecteditem = cmbCurrency.SelectedItem.ToString();
                AllStored(new Report(_index, cmbCurrency.SelectedItem.ToString().ToCurrencyType<CurrencyType>(),
                     cmbOperation.SelectedItem.ToString().ToCurrencyType<MathOperation>(),
                     this.txtEqual.Text));
            }
            else if (cmbCurrency.SelectedIndex > 0)
            {
                // A currency already in the list is refused: the row resets to blank, which
                // re-enters this handler through the else branch, and then releases its previous
                // claim.
                Telerik.WinControls.RadMessageBox.Show("You can't convert the same currency");
                cmbCurrency.SelectedIndex = 0;
                _selectedCurencies.Remove(_lastSelecteditem);
            }
            else
            {
                cmbCurrency.SelectedIndex = 0;
            }

        }
        /// <summary>
        /// Symbol edits send the whole row again so the stored report stays current; clearing the
        /// text sends a blank symbol, which the dialog treats as removal.
        /// </summary>
        private void txtEqual_TextChanged(object sender, EventArgs e)
        {
            if (cmbCurrency.SelectedIndex > 0)
            {
                AllStored(new Report(_index, cmbCurrency.SelectedItem.ToString().ToCurrencyType<CurrencyType>(),
                     cmbOperation.SelectedItem.ToString().ToCurrencyType<MathOperation>(),
                     this.txtEqual.Text));
            }
        }
        private void cmbOperation_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Like symbol edits; with no currency chosen the change stays only in the control.
            if (cmbCurrency.SelectedIndex > 0)
            {
                AllStored(new Report(_index, cmbCurrency.SelectedItem.ToString().ToCurrencyType<CurrencyType>(),
                     cmbOperation.SelectedItem.ToString().ToCurrencyType<MathOperation>(),
                     this.txtEqual.Text));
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

            // A removed row gives its currency back, so the rows that stay keep theirs.
            if (disposing)
                _selectedCurencies?.Remove(_lastSelecteditem);

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            this.tlpOrder = new System.Windows.Forms.TableLayoutPanel();
            this.txtEqual = new Telerik.WinControls.UI.RadTextBox();
            this.cmbOperation = new Telerik.WinControls.UI.RadDropDownList();
            this.cmbCurrency = new Telerik.WinControls.UI.RadDropDownList();
            this.tlpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEqual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpOrder
            // 
            this.tlpOrder.ColumnCount = 3;
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33112F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33443F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33445F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.Controls.Add(this.txtEqual, 0, 0);
            this.tlpOrder.Controls.Add(this.cmbOperation, 0, 0);
            this.tlpOrder.Controls.Add(this.cmbCurrency, 0, 0);
            this.tlpOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrder.Location = new System.Drawing.Point(0, 0);
            this.tlpOrder.Name = "tlpOrder";
            this.tlpOrder.RowCount = 1;
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrder.Size = new System.Drawing.Size(400, 30);
            this.tlpOrder.TabIndex = 0;
            // 
            // txtEqual
            // 
            this.txtEqual.AutoSize = false;
            this.txtEqual.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEqual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEqual.Location = new System.Drawing.Point(269, 3);
            this.txtEqual.Name = "txtEqual";
            this.txtEqual.Size = new System.Drawing.Size(128, 24);
            this.txtEqual.TabIndex = 16;
            this.txtEqual.ThemeName = "VisualStudio2012Dark";
            this.txtEqual.TextChanged += new System.EventHandler(this.txtEqual_TextChanged);
            // 
            // cmbOperation
            // 
            this.cmbOperation.AutoSize = false;
            this.cmbOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOperation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Divide";
            radListDataItem2.Text = "Multiply";
            this.cmbOperation.Items.Add(radListDataItem1);
            this.cmbOperation.Items.Add(radListDataItem2);
            this.cmbOperation.Location = new System.Drawing.Point(136, 3);
            this.cmbOperation.Name = "cmbOperation";
            this.cmbOperation.Size = new System.Drawing.Size(127, 24);
            this.cmbOperation.TabIndex = 15;
            this.cmbOperation.ThemeName = "VisualStudio2012Dark";
            this.cmbOperation.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbOperation_SelectedIndexChanged);
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.AutoSize = false;
            this.cmbCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbCurrency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new System.Drawing.Point(3, 3);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(127, 24);
            this.cmbCurrency.TabIndex = 14;
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            this.cmbCurrency.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbCurrency_SelectedIndexChanged);
            // 
            // ReportRow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpOrder);
            this.Name = "ReportRow";
            this.Size = new System.Drawing.Size(400, 30);
            this.tlpOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEqual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tlpOrder;
        private RadDropDownList cmbCurrency;
        private RadDropDownList cmbOperation;
        private RadTextBox txtEqual;
    }
}
