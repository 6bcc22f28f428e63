/*
 * Supports the performance fee dialog with nested types for activity records and their equality, a
 * calculation header, and a grid row model. The row model raises change notifications and is
 * exported to CSV through a CsvHelper class map. A column and cell pair draws a button inside grid
 * data cells. PerformanceFeeRow setters notify listeners only when the new value differs from the
 * current one. The map drops bookkeeping members and renames the calculated tax columns. The
 * column hands out ButtonGridDataCellElement for data rows, and that cell reads the static
 * grdInstruments when its button is clicked, so the field must be assigned before any click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Elements;
using NCalc;
using CommonObjects;
using Telerik.WinControls.Data;
using System.Net.Mail;
using CsvHelper;
using CsvHelper.Configuration;
using System.Linq;
using static M4.M4Components.Portfolio_Panel.Helpers.Billing.PerformanceFeeDialog;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class PerformanceFeeDialog : RadForm
    {
        /// <summary>
        /// Flat activity record whose date, amount and rate fields are nullable, so a missing value
        /// is kept distinct from zero in the object itself; ViewActivityComparer then collapses
        /// that distinction for equality.
        /// </summary>
        public class ViewActivity
        {
            public string InvestorAccount { get; set; }
            public string TransactionType { get; set; }
            public DateTime? TransactionDate { get; set; }
            public DateTime? SettlementDate { get; set; }
            public double? Amount { get; set; }
            public double? FXRate { get; set; }
        }

        /// <summary>
        /// Value-equality comparer for ViewActivity, suitable for Distinct, HashSet or dictionary
        /// keys so that two separately loaded records with the same field values count as one.
        /// </summary>
        public class ViewActivityComparer : IEqualityComparer<ViewActivity>
        {
            public bool Equals(ViewActivity x, ViewActivity y)
            {
                // Same reference, including both null, is equal; after this, a single null side is
                // unequal.
                if (object.ReferenceEquals(x, y)) return true;
                if (x is null || y is null) return false;

                // Strings use ordinal, case-sensitive == and two null strings match.
                // GetValueOrDefault turns null dates into DateTime.MinValue and null numbers into
                // 0, so Amount null and Amount 0.0 compare equal, as do TransactionDate null and
                // DateTime.MinValue.
                return x.InvestorAccount == y.InvestorAccount
                    && x.TransactionType == y.TransactionType
                    && x.TransactionDate.GetValueOrDefault() == y.TransactionDate.GetValueOrDefault()
                    && x.SettlementDate.GetValueOrDefault() == y.SettlementDate.GetValueOrDefault()
                    && x.Amount.GetValueOrDefault() == y.Amount.GetValueOrDefault()
                    && x.FXRate.GetValueOrDefault() == y.FXRate.GetValueOrDefault();
            }

            /// <summary>
            /// Builds the hash from the same six fields that Equals compares, so records that
            /// Equals accepts as equal land in the same bucket.
            /// </summary>
            public int GetHashCode(ViewActivity obj)
            {
                // A null record hashes to 0 instead of throwing, matching the null handling in
                // Equals.
                if (obj is null) return 0;

                // Each null field contributes 0 so it leaves the combined hash unchanged.
                int hashInvestor = obj.InvestorAccount == null ? 0 : obj.InvestorAccount.GetHashCode();
                int hashType = obj.TransactionType == null ? 0 : obj.TransactionType.GetHashCode();
                int hashTransDate = obj.TransactionDate == null ? 0 : obj.TransactionDate.GetHashCode();
                int hashSettlementDate = obj.SettlementDate == null ? 0 : obj.SettlementDate.GetHashCode();
                int hashAmount = obj.Amount == null ? 0 : obj.Amount.GetHashCode();
                int hashFxRate = obj.FXRate == null ? 0 : obj.FXRate.GetHashCode();

                // Terms are combined with XOR, which ignores the order of the fields; the result
                // only needs to agree for equal records, and unequal records may still share a
                // hash.
                return hashInvestor ^ hashType ^ hashTransDate ^ hashSettlementDate ^ hashAmount ^ hashFxRate;
            }
        }

        /// <summary>
        /// Header record for a saved calculation, held in public fields rather than properties, so
        /// it raises no change notifications and a binding sees only its values at bind time.
        /// </summary>
        public class PerformanceFeeCalculation
        {
            public int PerformanceFeeCalculationID;
            public DateTime Date;
            public string Name;
            public int Invoice;
            public int PostedBy;
            public DateTime PeriodFrom;
            public DateTime PeriodTo;
            public DateTime StatementFrom;
            public DateTime StatementTo;
            public bool LockedStatus;
            public DateTime LastLockedStatusDate;
            public string LastLockedStatusBy;
        }

        /// <summary>
        /// CsvHelper mapping used when writing PerformanceFeeRow objects to CSV; columns follow
        /// AutoMap's member discovery minus the ignored members.
        /// </summary>
        public class PerformanceFeeRowMap : ClassMap<PerformanceFeeRow>
        {
            public PerformanceFeeRowMap()
            {
                // AutoMap with the invariant culture creates a member map for each public member
                // of the row before the Ignore calls below remove some of them, so AutoMap must
                // run first.
                AutoMap(System.Globalization.CultureInfo.InvariantCulture);

                // Ignored members are ids, flags, selection checkboxes, collections and arrays,
                // none of which appear as CSV columns.
                Map(m => m.PerfFeeCalculationDefinitionID).Ignore();
                Map(m => m.PerformanceFeeCalculationID).Ignore();
                Map(m => m.PortfolioID).Ignore();
                Map(m => m.Index).Ignore();
                Map(m => m.Save).Ignore();
                Map(m => m.DisplayOrder).Ignore();
                Map(m => m.PortfolioFlag).Ignore();
                Map(m => m.ClosedStatus).Ignore();
                Map(m => m.GST).Ignore();
                Map(m => m.HST).Ignore();
                Map(m => m.QST).Ignore();
                Map(m => m.Activities).Ignore();
                Map(m => m.Deposit).Ignore();
                Map(m => m.Withdrawal).Ignore();
                Map(m => m.Dates).Ignore();
                Map(m => m.Cashflows).Ignore();

                // Grid selection toggles and invoice details are also left out of the export.
                Map(m => m.StatementDateFromSelect).Ignore();
                Map(m => m.StatementValueSelect).Ignore();
                Map(m => m.HWMValueSelect).Ignore();
                Map(m => m.StatementDateToSelect).Ignore();
                Map(m => m.FeeSheet).Ignore();
                Map(m => m.InvoiceNumber).Ignore();
                Map(m => m.InvoiceName).Ignore();
                Map(m => m.DisplayOrder).Ignore();
                Map(m => m.ClosedStatus).Ignore();
                Map(m => m.PortfolioFlag).Ignore();
                Map(m => m.Activity).Ignore();

                // The plain GST, HST and QST properties are ignored above, so the calculated tax
                // values take over the short header names; a CSV column "GST" therefore holds
                // GSTCalculated.
                Map(m => m.GSTCalculated).Name("GST");
                Map(m => m.HSTCalculated).Name("HST");
                Map(m => m.QSTCalculated).Name("QST");
            }
        }

        /// <summary>
        /// One grid row of the fee calculation. Every property with a backing field compares the
        /// incoming value to the current one with object.Equals, stores it and raises
        /// PropertyChanged. The auto-properties above Save, plus Index, raise nothing, so changing
        /// them does not refresh bound views.
        /// </summary>
        public class PerformanceFeeRow : INotifyPropertyChanged
        {
            private bool _save;
            private string _custodian;
            private string _portfolio;
            private string _portfolioAlias;
            private string _custodialAccount;
            private string _currency;
            private bool _statementDateFromSelect;
            private DateTime _statementDateFrom;
            private bool _statementValueSelect;
            private bool _highWaterMarkSelect;
            private decimal _startValue;
            private string _activity;
            private bool _statementDateToSelect;
            private DateTime _statementDateTo;
            private decimal _endValue;
            private decimal _MWR;
            private decimal _TWR;
            private string _basis;
            private decimal _total;
            private decimal _threshold;
            private decimal _eligible;
            private decimal _eligibleProportion;
            private decimal _totalReturn;
            private decimal _eligibleAmount;
            private decimal _percent;
            private decimal _feeAmount;
            private decimal _GST;
            private decimal _HST;
            private decimal _QST;
            private decimal _newHWM;

            public int PerfFeeCalculationDefinitionID { get; set; }
            public int PerformanceFeeCalculationID { get; set; }
            public int PortfolioID { get; set; }
            public int DisplayOrder { get; set; }
            public string PortfolioFlag { get; set; }
            public Boolean ClosedStatus { get; set; }
            public decimal GST { get; set; }
            public decimal HST { get; set; }
            public decimal QST { get; set; }
            public int InvoiceNumber { get; set; }
            public string InvoiceName { get; set; }
            public string FeeSheet { get; set; }
            /// <summary>
            /// Activities feeding this row, held in a BindingList so a bound list sees additions
            /// and removals.
            /// </summary>
            public BindingList<ViewActivity> Activities { get; set; }
            public decimal Deposit { get; set; }
            public decimal Withdrawal { get; set; }
            public DateTime[] Dates { get; set; } 
            public double[] Cashflows { get; set; }

            /// <summary>
            /// Checkbox flag for the row; setting it to its current value raises no event, so
            /// writing true twice notifies only once.
            /// </summary>
            public bool Save
            {
                get { return _save; }
                set
                {
                    // object.Equals boxes both bools and compares values; an unchanged value
                    // returns before the field write and the notification.
                    if (Equals(Save, value)) return;
                    _save = value;
                    OnPropertyChanged("Save");
                }
            }
            
            /// <summary>
            /// Plain auto-property without notification, unlike its neighbours.
            /// </summary>
            public int Index { get; set; }
            
            public string Custodian
            {
                get { return _custodian; }
                set
                {
                    if (Equals(Custodian, value)) return;
                    _custodian = value;
                    OnPropertyChanged("Custodian");
                }
            }
            public string Portfolio
            {
                get { return _portfolio; }
                set
                {
                    if (Equals(this.Portfolio, value)) return;
                    _portfolio = value;
                    OnPropertyChanged("Portfolio");
                }
            }
            public string Alias
            {
                get { return _portfolioAlias; }
                set
                {
                    if (Equals(Alias, value)) return;
                    _portfolioAlias = value;
                    OnPropertyChanged("Alias");
                }
            }
            public string CustodialAccount
            {
                get { return _custodialAccount; }
                set
                {
                    if (Equals(CustodialAccount, value)) return;
                    _custodialAccount = value;
                    OnPropertyChanged("CustodialAccount");
                }
            }
            public string Currency
            {
                get { return _currency; }
                set
                {
                    if (Equals(Currency, value)) return;
                    _currency = value;
                    OnPropertyChanged("Currency");
                }
            }
            public bool StatementDateFromSelect
            {
                get { return _statementDateFromSelect; }
                set
                {
                    if (Equals(StatementDateFromSelect, value)) return;
                    _statementDateFromSelect = value;
                    OnPropertyChanged("StatementDateFromSelect");
                }
            }
            /// <summary>
            /// DateTime equality compares ticks only, so assigning the same instant with a
            /// different Kind counts as unchanged and keeps the old value.
            /// </summary>
            public DateTime StatementFrom
            {
                get { return _statementDateFrom; }
                set
                {
                    if (Equals(StatementFrom, value)) return;
                    _statementDateFrom = value;
                    OnPropertyChanged("StatementFrom");
                }
            } 
            public bool StatementValueSelect
            {
                get { return _statementValueSelect; }
                set
                {
                    if (Equals(StatementValueSelect, value)) return;
                    _statementValueSelect = value;
                    OnPropertyChanged("StatementValueSelect");
                }
            } 
            public bool HWMValueSelect
            {
                get { return _highWaterMarkSelect; }
                set
                {
                    if (Equals(HWMValueSelect, value)) return;
                    _highWaterMarkSelect = value;
                    OnPropertyChanged("HWMValueSelect");
                }
            }             
            /// <summary>
            /// Decimal equality is numeric, so changing 1.0m to 1.00m is treated as no change: the
            /// stored scale stays and no event fires.
            /// </summary>
            public decimal StartValue
            {
                get { return _startValue; }
                set
                {
                    if (Equals(StartValue, value)) return;
                    _startValue = value;
                    OnPropertyChanged("StartValue");
                }
            }             
            /// <summary>
            /// Activity is text on the row and distinct from the Activities list; both are excluded
            /// from the CSV.
            /// </summary>
            public string Activity
            {
                get { return _activity; }
                set
                {
                    if (Equals(Activity, value)) return;
                    _activity = value;
                    OnPropertyChanged("Activity");
                }
            }
            public bool StatementDateToSelect
            {
                get { return _statementDateToSelect; }
                set
                {
                    if (Equals(StatementDateToSelect, value)) return;
                    _statementDateToSelect = value;
                    OnPropertyChanged("StatementDateToSelect");
                }
            }
            public DateTime StatementTo
            {
                get { return _statementDateTo; }
                set
                {
                    if (Equals(StatementTo, value)) return;
                    _statementDateTo = value;
                    OnPropertyChanged("StatementTo");
                }
            }             
            public decimal EndValue
            {
                get { return _endValue; }
                set
                {
                    if (Equals(EndValue, value)) return;
                    _endValue = value;
                    OnPropertyChanged("EndValue");
                }
            }
            /// <summary>
            /// MWR and TWR hold return figures computed elsewhere; here they are only stored and
            /// announced.
            /// </summary>
            public decimal MWR
            {
                get { return _MWR; }
                set
                {
                    if (Equals(MWR, value)) return;
                    _MWR = value;
                    OnPropertyChanged("MWR");
                }
            }
            public decimal TWR
            {
                get { return _TWR; }
                set
                {
                    if (Equals(TWR, value)) return;
                    _TWR = value;
                    OnPropertyChanged("TWR");
                }
            }
            public decimal Total
            {
                get { return _total; }
                set
                {
                    if (Equals(Total, value)) return;
                    _total = value;
                    OnPropertyChanged("Total");
                }
            }
            public string Basis
            {
                get { return _basis; }
                set
                {
                    if (Equals(Basis, value)) return;
                    _basis = value;
                    OnPropertyChanged("Basis");
                }
            }             
            /// <summary>
            /// Threshold through EligibleAmount carry the intermediate values of the fee
            /// calculation; each setter follows the same compare, store and notify pattern.
            /// </summary>
            public decimal Threshold
            {
                get { return _threshold; }
                set
                {
                    if (Equals(Threshold, value)) return;
                    _threshold = value;
                    OnPropertyChanged("Threshold");
                }
            }
            public decimal Eligible
            {
                get { return _eligible; }
                set
                {
                    if (Equals(Eligible, value)) return;
                    _eligible = value;
                    OnPropertyChanged("Eligible");
                }
            }
            public decimal EligibleProportion
            {
                get { return _eligibleProportion; }
                set
                {
                    if (Equals(EligibleProportion, value)) return;
                    _eligibleProportion = value;
                    OnPropertyChanged("EligibleProportion");
                }
            }
            public decimal TotalReturn
            {
                get { return _totalReturn; }
                set
                {
                    if (Equals(TotalReturn, value)) return;
                    _totalReturn = value;
                    OnPropertyChanged("TotalReturn");
                }
            }
            public decimal EligibleAmount
            {
                get { return _eligibleAmount; }
                set
                {
                    if (Equals(EligibleAmount, value)) return;
                    _eligibleAmount = value;
                    OnPropertyChanged("EligibleAmount");
                }
            }
            public decimal Percent
            {
                get { return _percent; }
                set
                {
                    if (Equals(Percent, value)) return;
                    _percent = value;
                    OnPropertyChanged("Percent");
                }
            }
            public decimal FeeAmount
            {
                get { return _feeAmount; }
                set
                {
                    if (Equals(FeeAmount, value)) return;
                    _feeAmount = value;
                    OnPropertyChanged("FeeAmount");
                }
            }
            /// <summary>
            /// Backed by _GST, not by the GST auto-property; GST holds a separate value and is not
            /// exported, while this one is exported under the header "GST".
            /// </summary>
            public decimal GSTCalculated
            {
                get { return _GST; }
                set
                {
                    if (Equals(GSTCalculated, value)) return;
                    _GST = value;
                    OnPropertyChanged("GSTCalculated");
                }
            }
            public decimal HSTCalculated
            {
                get { return _HST; }
                set
                {
                    if (Equals(HSTCalculated, value)) return;
                    _HST = value;
                    OnPropertyChanged("HSTCalculated");
                }
            }
            public decimal QSTCalculated
            {
                get { return _QST; }
                set
                {
                    if (Equals(QSTCalculated, value)) return;
                    _QST = value;
                    OnPropertyChanged("QSTCalculated");
                }
            }
            /// <summary>
            /// New high-water mark produced by the calculation, notified like the other results.
            /// </summary>
            public decimal NewHWM
            {
                get { return _newHWM; }
                set
                {
                    if (Equals(NewHWM, value)) return;
                    _newHWM = value;
                    OnPropertyChanged("NewHWM");
                }
            }

            /// <summary>
            /// Raised by the setters with the property name as a literal string, and the listening
            /// binding matches on that name.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Does nothing when no handler is attached. The name passed must match the property
            /// name exactly, or a bound view will not refresh that column. The force argument is
            /// accepted but does not change behaviour here.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }

        /// <summary>
        /// Text column whose data cells are drawn by ButtonGridDataCellElement instead of the
        /// standard text cell.
        /// </summary>
        public class CustomGridViewTextBoxColumn : GridViewTextBoxColumn
        {
            public CustomGridViewTextBoxColumn(string fieldName)
                : base(fieldName)
            {

            }
             
            /// <summary>
            /// Only data rows get the button cell; header, filter and other system rows fall back
            /// to the column's normal cell type.
            /// </summary>
            public override System.Type GetCellType(GridViewRowInfo row)
            {
                 if (row is GridViewDataRowInfo)
                {
                   return typeof(ButtonGridDataCellElement);
                }
                else
                {
                    return base.GetCellType(row);
                }
            }
        }

        /// <summary>
        /// Grid cell that hosts a RadButtonElement showing the cell's text as its caption instead
        /// of drawing that text directly.
        /// </summary>
        public class ButtonGridDataCellElement : GridDataCellElement
        {            
            /// <summary>
            /// Static, so one grid reference and one result list are shared by every instance of
            /// this cell; grdInstruments must be assigned before any button is clicked.
            /// </summary>
            public static RadGridView grdInstruments;
            public static BindingList<PerformanceFeeRow> _results;

            /// <summary>
            /// Checks the grid's current row rather than this cell's own row. While the current row
            /// is a data row the editor is never attached, which blocks in-cell editing in these
            /// columns.
            /// </summary>
            public override void AddEditor(IInputEditor editor)
            {
                if (this.GridControl.CurrentRow is GridViewDataRowInfo)
                {
                    return;
                }

                base.AddEditor(editor);
            }

            /// <summary>
            /// Initialized as a field because C# runs field initializers before the base
            /// constructor, so the button already exists if CreateChildElements is called during
            /// base construction.
            /// </summary>
            RadButtonElement btn = new RadButtonElement();
             
            public ButtonGridDataCellElement(GridViewColumn column, GridRowElement row)
            : base(column, row)
            {}
             
            /// <summary>
            /// Reports the standard data cell type so the theme styles this subclass like an
            /// ordinary grid data cell.
            /// </summary>
            protected override System.Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridDataCellElement);
                }
            }
             
            /// <summary>
            /// The grid recycles cell elements, so this limits reuse of this element to cells of
            /// the custom column in data rows.
            /// </summary>
            public override bool IsCompatible(GridViewColumn data, object context)
            {
                return data is CustomGridViewTextBoxColumn && context is GridDataRowElement;
            }
             
            /// <summary>
            /// Base children are created first and the button is added after them. The Click
            /// handler is attached once per element, so a recycled element keeps a single
            /// subscription.
            /// </summary>
            protected override void CreateChildElements()
            {
                base.CreateChildElements();
                this.Children.Add(btn);

                btn.Click += Btn_Click;
            }

            /// <summary>
            /// Reads the first cell of grdInstruments' current row, which is the grid's selection
            /// and not necessarily the row of the clicked button. Unboxing with (int) throws if
            /// that value is null or not a boxed int.
            /// </summary>
            private void Btn_Click(object sender, EventArgs e)
            {
                var FEEID = (int)grdInstruments.CurrentRow.Cells[0].Value;
            }

            /// <summary>
            /// Runs each time the cell's content is set, including on reuse for another row, so the
            /// button caption follows the current value. DrawText is turned off after the base call
            /// so the text is not painted under the button.
            /// </summary>
            protected override void SetContentCore(object value)
            {
                base.SetContentCore(value);
                this.DrawText = false; // Disable text rendering in cell 
                btn.Text = this.Text;
            }
             
            /// <summary>
            /// Exposes the hosted button so callers can style it or attach further handlers.
            /// </summary>
            public RadButtonElement Button
            {
                get
                {
                    return this.btn; 
                }
            }
        }
    }
}
