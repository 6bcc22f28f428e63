/*
 * Defines the data rows and grid cell types that the relationship tree dialog binds to. RelFee,
 * RelationShipTreeDialogRow and GrRelRow store values in backing fields. Their setters raise
 * PropertyChanged only when the new value differs from the stored one, so a bound grid refreshes
 * just the cells that really changed. CustomGridViewTextBoxColumn makes the grid build a
 * ButtonGridDataCellElement for its data-row cells, and that cell hosts a button whose caption is
 * the cell text. Clicking the button opens SecondaryAccountDialog, using the static _results list
 * that is shared by every cell. _results must therefore be filled before any button can be
 * clicked.
 */
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using System;
using System.ComponentModel;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Summary description for RelationShipTreeDialog.
    /// </summary>
    public partial class RelationShipTreeDialog : RadForm
    {
        /// <summary>
        /// Fee settings for one relationship code, kept separately for registered and
        /// non-registered accounts: account fee, performance fee, threshold, threshold type and
        /// performance frequency. Review and closure data sit alongside them. Setters skip work
        /// when the value is unchanged, so assigning the same value twice raises no event.
        /// </summary>
        [Serializable]
        public class RelFee : INotifyPropertyChanged
        {
            private int _displayOrder;
            private string _rel_Code;
            private decimal _registeredAccFee;
            private decimal _nonRegisteredAccFee;
            private decimal _regPerformanceFee;
            private decimal _regThreshold;
            private string _regThresholdType;
            private string _regPerfFrequency;
            private decimal _nonRegPerformanceFee;
            private decimal _nonRegThreshold;
            private string _nonRegThresholdType;
            private string _nonRegPerfFrequency;
            private DateTime? _latestReviewDate;
            private bool _closed;
            private DateTime? _closedDate;

            /// <summary>
            /// These three are auto-properties with no notification, so setting RelFeeID, Changed
            /// or Deleted never refreshes a bound control. Code that relies on them must read them
            /// directly.
            /// </summary>
            public int RelFeeID { get; set; }
            public bool Changed { get; set; }
            public bool Deleted { get; set; }
            public int DisplayOrder
            {
                get { return _displayOrder; }
                set
                {
                    // The static Equals boxes both ints and compares them by value. If
                    // DisplayOrder is 3, assigning 3 returns here with no event. Assigning 4
                    // stores 4 and raises "DisplayOrder".
                    if (Equals(DisplayOrder, value)) return;
                    _displayOrder = value;
                    OnPropertyChanged("DisplayOrder");
                }
            }
            public string Rel_Code
            {
                get { return _rel_Code; }
                set
                {
                    // Strings compare by value, and two nulls count as equal. On a new instance,
                    // assigning null therefore raises nothing, while assigning "" raises the
                    // event, because null and "" differ.
                    if (Equals(Rel_Code, value)) return;
                    _rel_Code = value;
                    OnPropertyChanged("Rel_Code");
                }
            }
            public decimal RegisteredAccFee
            {
                get { return _registeredAccFee; }
                set
                {
                    // Decimal equality ignores scale, so 1.0m and 1.00m are equal. Assigning 1.00m
                    // over a stored 1.0m returns early, keeps the old scale and raises no event.
                    if (Equals(RegisteredAccFee, value)) return;
                    _registeredAccFee = value;
                    OnPropertyChanged("RegisteredAccFee");
                }
            }
            public decimal NonRegisteredAccFee
            {
                get { return _nonRegisteredAccFee; }
                set
                {
                    if (Equals(_nonRegisteredAccFee, value)) return;
                    _nonRegisteredAccFee = value;
                    OnPropertyChanged("NonRegisteredAccFee");
                }
            }
            public decimal RegPerformanceFee
            {
                get { return _regPerformanceFee; }
                set
                {
                    if (Equals(RegPerformanceFee, value)) return;
                    _regPerformanceFee = value;
                    OnPropertyChanged("RegPerformanceFee");
                }
            }
            public decimal RegThreshold
            {
                get { return _regThreshold; }
                set
                {
                    if (Equals(RegThreshold, value)) return;
                    _regThreshold = value;
                    OnPropertyChanged("RegThreshold");
                }
            }
            public string RegThresholdType
            {
                get { return _regThresholdType; }
                set
                {
                    if (Equals(RegThresholdType, value)) return;
                    _regThresholdType = value;
                    OnPropertyChanged("RegThresholdType");
                }
            }
            public string RegPerfFrequency
            {
                get { return _regPerfFrequency; }
                set
                {
                    if (Equals(RegPerfFrequency, value)) return;
                    _regPerfFrequency = value;
                    OnPropertyChanged("RegPerfFrequency");
                }
            }
            public decimal NonRegPerformanceFee
            {
                get { return _nonRegPerformanceFee; }
                set
                {
                    if (Equals(NonRegPerformanceFee, value)) return;
                    _nonRegPerformanceFee = value;
                    OnPropertyChanged("NonRegPerformanceFee");
                }
            }
            public decimal NonRegThreshold
            {
                get { return _nonRegThreshold; }
                set
                {
                    if (Equals(NonRegThreshold, value)) return;
                    _nonRegThreshold = value;
                    OnPropertyChanged("NonRegThreshold");
                }
            }
            public string NonRegThresholdType
            {
                get { return _nonRegThresholdType; }
                set
                {
                    if (Equals(NonRegThresholdType, value)) return;
                    _nonRegThresholdType = value;
                    OnPropertyChanged("NonRegThresholdType");
                }
            }
            public string NonRegPerfFrequency
            {
                get { return _nonRegPerfFrequency; }
                set
                {
                    if (Equals(NonRegPerfFrequency, value)) return;
                    _nonRegPerfFrequency = value;
                    OnPropertyChanged("NonRegPerfFrequency");
                }
            }
            public DateTime? LatestReviewDate
            {
                get { return _latestReviewDate; }
                set
                {
                    // A null DateTime? boxes to null, so null against null is equal and null
                    // against any date is not. DateTime equality compares ticks only, so the same
                    // instant with a different Kind raises no event and keeps the old Kind.
                    if (Equals(LatestReviewDate, value)) return;
                    _latestReviewDate = value;
                    OnPropertyChanged("LatestReviewDate");
                }
            }
            public bool Closed
            {
                get { return _closed; }
                set
                {
                    // Closed and ClosedDate are independent: setting one never sets or clears the
                    // other, so callers must keep them consistent themselves.
                    if (Equals(Closed, value)) return;
                    _closed = value;
                    OnPropertyChanged("Closed");
                }
            }
            public DateTime? ClosedDate
            {
                get { return _closedDate; }
                set
                {
                    if (Equals(ClosedDate, value)) return;
                    _closedDate = value;
                    OnPropertyChanged("ClosedDate");
                }
            }

            /// <summary>
            /// Each event carries the property name as a string literal, and bindings match on that
            /// exact text. The literals here spell their property names exactly, so a renamed
            /// property needs its string renamed with it.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The delegate is copied to a local before the null check, so a handler removed
            /// between the check and the call cannot cause a null dereference. Handlers run
            /// synchronously on the thread that ran the setter.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// A plain holder for an account type's id, alias code and name. It has no change
        /// notification, so edits made after binding do not show in bound controls.
        /// </summary>
        public class AccType
        {
            public string Id { get; set; }
            public string AliasCode { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// One portfolio row of the dialog grid. It holds identity, currency, management and
        /// custody fee percentages, performance fee terms, sales tax values, balance and management
        /// fee limits for both the manager and custody sides, flags, and review data. Nullable
        /// decimals let a cell be empty rather than zero.
        /// </summary>
        [Serializable]
        public class RelationShipTreeDialogRow : INotifyPropertyChanged
        {
            private int _displayOrder;
            private string _portfolio;
            private string _portfolioAlias;
            private string _custodialAccount;
            private int _currency;
            private bool _checkbox;
            private bool _closed;
            private DateTime? _date;
            private decimal? _percentFee;
            private decimal? _custodyPercentFee;
            private string _perfFeeFrequency;
            private decimal? _perfFee;
            private decimal? _perfFeeThreshold;
            private string _perfFeeType;
            private int? _salesTaxPerfFee;
            private int? _salesTaxCustFee;
            private int? _salesTaxPerFee;
            private decimal? _minimumBalance;
            private decimal? _maximumBalance;
            private decimal? _targetBalance;
            private decimal? _minimumMgmtFee;
            private decimal? _maximumMgmtFee;
            private decimal? _targetMgmtFeeCust;
            private decimal? _minimumBalanceCust;
            private decimal? _maximumBalanceCust;
            private decimal? _targetBalanceCust;
            private decimal? _minimumMgmtFeeCust;
            private decimal? _maximumMgmtFeeCust;
            private decimal? _targetMgmtFee;
            private int _portfolioFlag;
            private string _portfolioFlagExplanations;
            private long? _daysToRelationshipReview;
            private bool _reviewOverRide;
            private string _portfolioStatus;

            /// <summary>
            /// These six flags, and Portfolio_ID below, are auto-properties that raise no
            /// PropertyChanged.
            /// </summary>
            public bool RelReg { get; set; }
            public bool RelUnreg { get; set; }

            public bool CustReg { get; set; }
            public bool CustUnreg { get; set; }

            public bool FeeReg { get; set; }
            public bool FeeUnreg { get; set; }

            /// <summary>
            /// Btn_Click uses this value as the Id of every entry in the list passed to
            /// SecondaryAccountDialog.
            /// </summary>
            public int Portfolio_ID { get; set; }
            /// <summary>
            /// Btn_Click finds a row by comparing this value with the first cell of the clicked
            /// row. If two rows share a DisplayOrder, FirstOrDefault picks the one that comes first
            /// in _results.
            /// </summary>
            public int DisplayOrder
            {
                get { return _displayOrder; }
                set
                {
                    if (Equals(DisplayOrder, value)) return;
                    _displayOrder = value;
                    OnPropertyChanged("DisplayOrder");
                }
            }
            /// <summary>
            /// This is the name Btn_Click passes to SecondaryAccountDialog, both for the clicked
            /// row and as the Name of every list entry.
            /// </summary>
            public string Portfolio
            {
                get { return _portfolio; }
                set
                {
                    if (Equals(Portfolio, value)) return;
                    _portfolio = value;
                    OnPropertyChanged("Portfolio");
                }
            }
            public string PortfolioAlias
            {
                get { return _portfolioAlias; }
                set
                {
                    if (Equals(PortfolioAlias, value)) return;
                    _portfolioAlias = value;
                    OnPropertyChanged("PortfolioAlias");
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
            public int Currency
            {
                get { return _currency; }
                set
                {
                    if (Equals(Currency, value)) return;
                    _currency = value;
                    OnPropertyChanged("Currency");
                }
            }
            public bool CheckBox
            {
                get { return _checkbox; }
                set
                {
                    if (Equals(CheckBox, value)) return;
                    _checkbox = value;
                    OnPropertyChanged("CheckBox");
                }
            }
            public bool Closed
            {
                get { return _closed; }
                set
                {
                    if (Equals(Closed, value)) return;
                    _closed = value;
                    OnPropertyChanged("Closed");
                }
            }
            public DateTime? Date
            {
                get { return _date; }
                set
                {
                    if (Equals(Date, value)) return;
                    _date = value;
                    OnPropertyChanged("Date");
                }
            }
            public decimal? PercentFee
            {
                get { return _percentFee; }
                set
                {
                    // Nullable decimals compare null as different from 0m, so clearing a zero cell
                    // raises the event. 2.5m and 2.50m are equal and raise nothing.
                    if (Equals(PercentFee, value)) return;
                    _percentFee = value;
                    OnPropertyChanged("PercentFee");
                }
            }
            /// <summary>
            /// The backing field is named _custodyPercentFee, but the event carries the property
            /// name, which is what bindings need.
            /// </summary>
            public decimal? PercentCustodyFee
            {
                get { return _custodyPercentFee; }
                set
                {
                    if (Equals(PercentCustodyFee, value)) return;
                    _custodyPercentFee = value;
                    OnPropertyChanged("PercentCustodyFee");
                }
            }
            public string PerfFeeFrequency
            {
                get { return _perfFeeFrequency; }
                set
                {
                    if (Equals(PerfFeeFrequency, value)) return;
                    _perfFeeFrequency = value;
                    OnPropertyChanged("PerfFeeFrequency");
                }
            }
            public decimal? PerfFee
            {
                get { return _perfFee; }
                set
                {
                    if (Equals(PerfFee, value)) return;
                    _perfFee = value;
                    OnPropertyChanged("PerfFee");
                }
            }
            public decimal? PerfFeeThreshold
            {
                get { return _perfFeeThreshold; }
                set
                {
                    if (Equals(PerfFeeThreshold, value)) return;
                    _perfFeeThreshold = value;
                    OnPropertyChanged("PerfFeeThreshold");
                }
            }
            public string PerfFeeType
            {
                get { return _perfFeeType; }
                set
                {
                    if (Equals(PerfFeeType, value)) return;
                    _perfFeeType = value;
                    OnPropertyChanged("PerfFeeType");
                }
            }
            /// <summary>
            /// The sales tax values are nullable ints, unlike the decimal fee fields, so a binding
            /// must supply whole numbers or null.
            /// </summary>
            public int? SalesTaxPerfFee
            {
                get { return _salesTaxPerfFee; }
                set
                {
                    if (Equals(SalesTaxPerfFee, value)) return;
                    _salesTaxPerfFee = value;
                    OnPropertyChanged("SalesTaxPerfFee");
                }
            }
            public int? SalesTaxCustFee
            {
                get { return _salesTaxCustFee; }
                set
                {
                    if (Equals(SalesTaxCustFee, value)) return;
                    _salesTaxCustFee = value;
                    OnPropertyChanged("SalesTaxCustFee");
                }
            }
            /// <summary>
            /// SalesTaxPerFee and SalesTaxPerfFee are separate properties with separate fields and
            /// event names, so a binding must use the exact one it means.
            /// </summary>
            public int? SalesTaxPerFee
            {
                get { return _salesTaxPerFee; }
                set
                {
                    if (Equals(SalesTaxPerFee, value)) return;
                    _salesTaxPerFee = value;
                    OnPropertyChanged("SalesTaxPerFee");
                }
            }
            public decimal? MinimumBalance
            {
                get { return _minimumBalance; }
                set
                {
                    if (Equals(MinimumBalance, value)) return;
                    _minimumBalance = value;
                    OnPropertyChanged("MinimumBalance");
                }
            }
            public decimal? MaximumBalance
            {
                get { return _maximumBalance; }
                set
                {
                    if (Equals(MaximumBalance, value)) return;
                    _maximumBalance = value;
                    OnPropertyChanged("MaximumBalance");
                }
            }
            public decimal? TargetBalance
            {
                get { return _targetBalance; }
                set
                {
                    if (Equals(TargetBalance, value)) return;
                    _targetBalance = value;
                    OnPropertyChanged("TargetBalance");
                }
            }
            public decimal? MinimumMgmtFee
            {
                get { return _minimumMgmtFee; }
                set
                {
                    if (Equals(MinimumMgmtFee, value)) return;
                    _minimumMgmtFee = value;
                    OnPropertyChanged("MinimumMgmtFee");
                }
            }
            public decimal? MaximumMgmtFee
            {
                get { return _maximumMgmtFee; }
                set
                {
                    if (Equals(MaximumMgmtFee, value)) return;
                    _maximumMgmtFee = value;
                    OnPropertyChanged("MaximumMgmtFee");
                }
            }
            public decimal? TargetMgmtFee
            {
                get { return _targetMgmtFee; }
                set
                {
                    if (Equals(TargetMgmtFee, value)) return;
                    _targetMgmtFee = value;
                    OnPropertyChanged("TargetMgmtFee");
                }
            }

            /// <summary>
            /// The Cust variants mirror the limits above, each with its own field, so changing a
            /// manager-side limit never changes the custody-side one.
            /// </summary>
            public decimal? MinimumBalanceCust
            {
                get { return _minimumBalanceCust; }
                set
                {
                    if (Equals(MinimumBalanceCust, value)) return;
                    _minimumBalanceCust = value;
                    OnPropertyChanged("MinimumBalanceCust");
                }
            }
            public decimal? MaximumBalanceCust
            {
                get { return _maximumBalanceCust; }
                set
                {
                    if (Equals(MaximumBalanceCust, value)) return;
                    _maximumBalanceCust = value;
                    OnPropertyChanged("MaximumBalanceCust");
                }
            }
            public decimal? TargetBalanceCust
            {
                get { return _targetBalanceCust; }
                set
                {
                    if (Equals(TargetBalanceCust, value)) return;
                    _targetBalanceCust = value;
                    OnPropertyChanged("TargetBalanceCust");
                }
            }
            public decimal? MinimumMgmtFeeCust
            {
                get { return _minimumMgmtFeeCust; }
                set
                {
                    if (Equals(MinimumMgmtFeeCust, value)) return;
                    _minimumMgmtFeeCust = value;
                    OnPropertyChanged("MinimumMgmtFeeCust");
                }
            }
            public decimal? MaximumMgmtFeeCust
            {
                get { return _maximumMgmtFeeCust; }
                set
                {
                    if (Equals(MaximumMgmtFeeCust, value)) return;
                    _maximumMgmtFeeCust = value;
                    OnPropertyChanged("MaximumMgmtFeeCust");
                }
            }
            /// <summary>
            /// The backing fields are declared in a different order from these properties, but each
            /// property reads and writes only its own same-named field.
            /// </summary>
            public decimal? TargetMgmtFeeCust
            {
                get { return _targetMgmtFeeCust; }
                set
                {
                    if (Equals(TargetMgmtFeeCust, value)) return;
                    _targetMgmtFeeCust = value;
                    OnPropertyChanged("TargetMgmtFeeCust");
                }
            }

            /// <summary>
            /// The flag is a plain int, with a separate string for its explanations. The two are
            /// not tied together, so updating the flag leaves the text unchanged.
            /// </summary>
            public int PortfolioFlag
            {
                get { return _portfolioFlag; }
                set
                {
                    if (Equals(PortfolioFlag, value)) return;
                    _portfolioFlag = value;
                    OnPropertyChanged("PortfolioFlag");
                }
            }

            public string PortfolioFlagExplanations
            {
                get { return _portfolioFlagExplanations; }
                set
                {
                    if (Equals(PortfolioFlagExplanations, value)) return;
                    _portfolioFlagExplanations = value;
                    OnPropertyChanged("PortfolioFlagExplanations");
                }
            }

            /// <summary>
            /// A long? lets the day count be empty, and the equality check treats null and 0 as
            /// different values.
            /// </summary>
            public long? DaysToRelationshipReview
            {
                get { return _daysToRelationshipReview; }
                set
                {
                    if (Equals(DaysToRelationshipReview, value)) return;
                    _daysToRelationshipReview = value;
                    OnPropertyChanged("DaysToRelationshipReview");
                }
            }

            public bool ReviewOverRide
            {
                get { return _reviewOverRide; }
                set
                {
                    if (Equals(ReviewOverRide, value)) return;
                    _reviewOverRide = value;
                    OnPropertyChanged("ReviewOverRide");
                }
            }

            public string PortfolioStatus
            {
                get { return _portfolioStatus; }
                set
                {
                    if (Equals(PortfolioStatus, value)) return;
                    _portfolioStatus = value;
                    OnPropertyChanged("PortfolioStatus");
                }
            }

            /// <summary>
            /// The event works the same way as in RelFee: it is raised only from OnPropertyChanged
            /// below, after a setter has stored a new value.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// The handler is copied to a local before it is checked and called, so an unsubscribe
            /// between those two steps is harmless. Event names come from each setter's literal.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// A group-relationship row holding a name plus minimum, maximum and latest values for
        /// relationship ids, client ids and account numbers. Unlike the other two row types it
        /// lacks the Serializable attribute.
        /// </summary>
        public class GrRelRow : INotifyPropertyChanged
        {
            private string _grRelName;
            private int _minimumRelID;
            private int _minimumAccountNumber;
            private int _maximumRelID;
            private int _latestRelID;
            private int _minimumClientID;
            private int _maximumClientID;
            private int _latestClientID;
            private int _maximumAccountNumber;
            private int _latestAccountNumber;
            private string _name;

            /// <summary>
            /// GrRelID, CheckBox, Changed and Deleted are auto-properties, so toggling CheckBox
            /// here raises no event. RelationShipTreeDialogRow.CheckBox, by contrast, does notify.
            /// </summary>
            public Int32 GrRelID { get; set; }
            public bool CheckBox { get; set; }
            public bool Changed { get; set; }
            public bool Deleted { get; set; }

            public string GrRelName
            {
                get { return _grRelName; }
                set
                {
                    if (Equals(GrRelName, value)) return;
                    _grRelName = value;
                    OnPropertyChanged("GrRelName");
                }
            }

            public int MinimumRelID
            {
                get { return _minimumRelID; }
                set
                {
                    if (Equals(MinimumRelID, value)) return;
                    _minimumRelID = value;
                    OnPropertyChanged("MinimumRelID");
                }
            }

            public int MaximumRelID
            {
                get { return _maximumRelID; }
                set
                {
                    if (Equals(MaximumRelID, value)) return;
                    _maximumRelID = value;
                    OnPropertyChanged("MaximumRelID");
                }
            }

            public int LatestRelID
            {
                get { return _latestRelID; }
                set
                {
                    if (Equals(LatestRelID, value)) return;
                    _latestRelID = value;
                    OnPropertyChanged("LatestRelID");
                }
            }

            public int MinimumClientID
            {
                get { return _minimumClientID; }
                set
                {
                    if (Equals(MinimumClientID, value)) return;
                    _minimumClientID = value;
                    OnPropertyChanged("MinimumClientID");
                }
            }

            public int MaximumClientID
            {
                get { return _maximumClientID; }
                set
                {
                    if (Equals(MaximumClientID, value)) return;
                    _maximumClientID = value;
                    OnPropertyChanged("MaximumClientID");
                }
            }

            public int LatestClientID
            {
                get { return _latestClientID; }
                set
                {
                    if (Equals(LatestClientID, value)) return;
                    _latestClientID = value;
                    OnPropertyChanged("LatestClientID");
                }
            }

            public int MinimumAccountNumber
            {
                get { return _minimumAccountNumber; }
                set
                {
                    if (Equals(MinimumAccountNumber, value)) return;
                    _minimumAccountNumber = value;
                    OnPropertyChanged("MinimumAccountNumber");
                }
            }

            public int MaximumAccountNumber
            {
                get { return _maximumAccountNumber; }
                set
                {
                    if (Equals(MaximumAccountNumber, value)) return;
                    _maximumAccountNumber = value;
                    OnPropertyChanged("MaximumAccountNumber");
                }
            }

            public int LatestAccountNumber
            {
                get { return _latestAccountNumber; }
                set
                {
                    if (Equals(LatestAccountNumber, value)) return;
                    _latestAccountNumber = value;
                    OnPropertyChanged("LatestAccountNumber");
                }
            }

            public string Name
            {
                get { return _name; }
                set
                {
                    if (Equals(Name, value)) return;
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                var handler = PropertyChanged;
                if (handler != null) handler(this, new PropertyChangedEventArgs(name));
            }
        }

        //http://www.telerik.com/help/winforms/gridview-diverse-row-template.html
        public class CustomGridViewTextBoxColumn : GridViewTextBoxColumn
        {
            /// <summary>
            /// The base constructor binds the column to fieldName, and each cell's value and button
            /// caption come from that field.
            /// </summary>
            public CustomGridViewTextBoxColumn(string fieldName) : base(fieldName)
            {

            }

            /// <summary>
            /// Data rows get the button cell. Any row that is not a GridViewDataRowInfo, such as a
            /// header or other system row, falls back to the base cell type and shows no button.
            /// </summary>
            public override Type GetCellType(GridViewRowInfo row)
            {
                if (row is GridViewDataRowInfo)
                    return typeof(ButtonGridDataCellElement);

                return base.GetCellType(row);
            }
        }

        /// <summary>
        /// A grid data cell that draws a button in place of its text. It is reached through the
        /// type returned by CustomGridViewTextBoxColumn.GetCellType.
        /// </summary>
        public class ButtonGridDataCellElement : GridDataCellElement
        {
            #region Static References

            /// <summary>
            /// These statics are shared by every cell of every grid using this column. Btn_Click
            /// reads _results, so it must be set and hold the bound rows before a click. If it is
            /// null, the click throws NullReferenceException.
            /// </summary>
            public static RadGridView grdInstruments;
            public static BindingList<RelationShipTreeDialogRow> _results;

            #endregion

            /// <summary>
            /// The check looks at the grid's current row, not at this cell's row. While any data
            /// row is current, no editor is added, so these cells cannot be edited in place; for
            /// other current rows the base adds the editor.
            /// </summary>
            public override void AddEditor(IInputEditor editor)
            {
                if (GridControl.CurrentRow is GridViewDataRowInfo)
                    return;

                base.AddEditor(editor);
            }

            /// <summary>
            /// C# runs field initializers before the base constructor, so btn already exists if the
            /// base constructor calls CreateChildElements. Each cell instance gets its own button.
            /// </summary>
            private RadButtonElement btn = new RadButtonElement();

            public ButtonGridDataCellElement(GridViewColumn column, GridRowElement row)
                : base(column, row)
            {

            }

            /// <summary>
            /// Returning the base cell type makes the theme style this cell like an ordinary data
            /// cell instead of looking for styles registered for the derived type.
            /// </summary>
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridDataCellElement);
                }
            }

            /// <summary>
            /// The grid reuses cell elements while scrolling. This check limits reuse of this
            /// element to cells of CustomGridViewTextBoxColumn inside data row elements, so other
            /// columns never receive a button cell.
            /// </summary>
            public override bool IsCompatible(GridViewColumn data, object context)
            {
                return (data is CustomGridViewTextBoxColumn && context is GridDataRowElement);
            }

            /// <summary>
            /// The base children are created first and the button is added after them, so it sits
            /// on top of the cell's default content. Click is hooked once, each time the element
            /// creates its children.
            /// </summary>
            protected override void CreateChildElements()
            {
                base.CreateChildElements();
                Children.Add(btn);
                btn.Click += Btn_Click;
            }

            private void Btn_Click(object sender, EventArgs e)
            {
                // Reads the display order from the first cell of this cell's own row, so the
                // grid's first column must hold DisplayOrder as an int. The cast throws if that
                // cell is null or holds another type.
                int displayOrder = (int)this.RowInfo.Cells[0].Value;
                // Every row in _results becomes an IdWithNameNumber of Portfolio_ID and Portfolio.
                // For example, rows (1, "A", id 10) and (2, "B", id 20) with a click in the row
                // whose first cell is 2 pass "B" and the list [10 "A", 20 "B"]. If no row matches,
                // FirstOrDefault yields null and reading Portfolio throws.
                using (SecondaryAccountDialog d = new SecondaryAccountDialog(_results.FirstOrDefault(x => x.DisplayOrder == displayOrder).Portfolio, _results.Select(x => new IdWithNameNumber { Id = x.Portfolio_ID, Name = x.Portfolio }).ToList()))
                {
                    // ShowDialog blocks until the dialog closes, and its result is ignored. The
                    // using block disposes the dialog afterwards.
                    d.ShowDialog();
                }
            }

            /// <summary>
            /// The base call updates the cell's Text from the new value. Drawing of the cell's own
            /// text is then turned off so it does not show beneath the button, and the caption is
            /// copied from Text on every content update, so it follows the bound value.
            /// </summary>
            protected override void SetContentCore(object value)
            {
                base.SetContentCore(value);
                DrawText = false;
                btn.Text = Text;
            }

            /// <summary>
            /// Exposes the hosted button element so outside code can style it or attach handlers
            /// besides Btn_Click.
            /// </summary>
            public RadButtonElement Button
            {
                get { return this.btn; }
            }
        }
    }
}
