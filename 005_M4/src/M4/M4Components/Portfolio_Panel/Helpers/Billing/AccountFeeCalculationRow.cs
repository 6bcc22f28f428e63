/*
 * Holds one row of account fee data for grid binding: identifiers, statement values and dates, the
 * billing period, management and custody fee inputs with their calculated tax and total figures,
 * and optional balance and fee bounds. Most properties use a private backing field and a setter.
 * The setter compares the incoming value with the current one and returns early when they are
 * equal. Otherwise it stores the value and raises PropertyChanged with the property's name through
 * OnPropertyChanged. The plain auto-properties near the top raise no event, so a bound view sees
 * their changes only when it reads the row again. Nothing here validates input or derives one
 * property from another; every calculated figure is whatever a caller assigns.
 */
using System;
using System.ComponentModel;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// Marks every instance field for runtime serialization, including the compiler-generated
    /// delegate field behind PropertyChanged, so handlers subscribed at that moment become part of
    /// the serialized object graph.
    /// </summary>
    [Serializable]
    public class AccountFeeCalculationRow: INotifyPropertyChanged
    {
        #region Events handling
        // This is needed to implement PropertyChanged event and allow the grid to bind record fields with controls
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called by each notifying setter after its backing field already holds the new value, so
        /// a handler that reads the property back sees the updated value. It is protected and
        /// virtual, so a subclass can intercept every notification in one place.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false) 
        {
            // The null-conditional call turns raising into a no-op when nothing is subscribed, for
            // example before the row has been bound to a grid.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        } // void OnPropertyChanged
        #endregion


        /// <summary>
        /// These identifiers, and the flags and rates that follow, are auto-properties: assigning
        /// them raises no PropertyChanged, so a bound grid is not told that they changed.
        /// </summary>
        public int FeeCalculationDefinitionID { get; set; }
        public int FeeCalculationID { get; set; }
        public int PortfolioID { get; set; }

        public int DisplayOrder { get; set; }

        /// <summary>
        /// Changed and Deleted are plain flags that only callers set and read; editing any other
        /// property of this class leaves them untouched.
        /// </summary>
        public bool Changed { get; set; }
        public bool Deleted { get; set; }

        /// <summary>
        /// These stored tax figures are separate members from MgmtFeeGSTCalculated and the other
        /// ...Calculated properties below, which have their own backing fields. Writing one set
        /// never updates the other.
        /// </summary>
        public decimal MgmtFeeGST { get; set; }
        public decimal MgmtFeeHST { get; set; }
        public decimal MgmtFeeQST { get; set; }
        public decimal CustFeeGST { get; set; }
        public decimal CustFeeHST { get; set; }
        public decimal CustFeeQST { get; set; }

        public string PortfolioFlag { get; set; }

        public bool ClosedStatus { get; set; }

        public int Index { get; set; }

        private bool _save = false;
        public bool Save
        {
            get => _save;
            set
            {
                // Every notifying setter follows this pattern. The equality check skips both the
                // store and the event when the value is unchanged, so writing back the same value,
                // as a binding may do after an edit, raises no redundant PropertyChanged.
                if (Equals(Save, value)) return;
                _save = value;
                OnPropertyChanged(nameof(Save));
            }
        }


        private string _custodian=null;
        public string Custodian
        {
            get => _custodian;
            set
            {
                // String equality here is ordinal and case-sensitive. Assigning null over null is
                // skipped, while null and an empty string count as different, so the value is
                // stored and the event fires.
                if (Equals(Custodian, value)) return;
                _custodian = value;
                OnPropertyChanged(nameof(Custodian));
            }
        }

        private string _portfolio = null;
        public string Portfolio
        {
            get => _portfolio;
            set
            {
                if (Equals(Portfolio, value)) return;
                _portfolio = value;
                OnPropertyChanged(nameof(Portfolio));
            }
        }

        private string _portfolioAlias= null;
        public string Alias
        {
            get => _portfolioAlias;
            set
            {
                if (Equals(Alias, value)) return;
                _portfolioAlias = value;
                OnPropertyChanged(nameof(Alias));
            }
        }

        private string _custodialAccount=null;
        public string CustodialAccount
        {
            get => _custodialAccount;
            set
            {
                if (Equals(CustodialAccount, value)) return;
                _custodialAccount = value;
                OnPropertyChanged(nameof(CustodialAccount));
            }
        }

        /// <summary>
        /// Each ...Select boolean sits next to a value it pairs with by name, such as
        /// StatementDate, PeriodFrom, PeriodTo or a calc method. The flag and the value are
        /// independent: setting one never changes the other.
        /// </summary>
        private bool _statementDateSelect = false;
        public bool StatementDateSelect
        {
            get => _statementDateSelect;
            set
            {
                if (Equals(StatementDateSelect, value)) return;
                _statementDateSelect = value;
                OnPropertyChanged(nameof(StatementDateSelect));
            }
        }

        /// <summary>
        /// Until a caller assigns it, this holds default(DateTime), which is midnight on 1 January
        /// of year 1; PeriodFrom and PeriodTo start the same way.
        /// </summary>
        private DateTime _statementDate;
        public DateTime StatementDate
        {
            get => _statementDate;
            set
            {
                // DateTime equality compares ticks only. Assigning the same instant with a
                // different Kind is therefore treated as unchanged: the stored Kind stays as it
                // was and no event fires.
                if (Equals(StatementDate, value)) return;
                _statementDate = value;
                OnPropertyChanged(nameof(StatementDate));
            }
        }

        private decimal _statementValue;
        public decimal StatementValue
        {
            get => _statementValue;
            set
            {
                // Decimal equality ignores scale. With 100.0m stored, assigning 100.00m counts as
                // equal, so the stored value keeps its single decimal place and no event is
                // raised; every decimal setter in this class behaves this way.
                if (Equals(StatementValue, value)) return;
                _statementValue = value;
                OnPropertyChanged(nameof(StatementValue));
            }
        }

        /// <summary>
        /// Stored exactly like StatementValue, and the same holds for the Cust variant below; no
        /// code in this class derives either one from StatementValue.
        /// </summary>
        private decimal _statementValueCalculated;
        public decimal StatementValueCalculated
        {
            get => _statementValueCalculated;
            set
            {
                if (Equals(StatementValueCalculated, value)) return;
                _statementValueCalculated = value;
                OnPropertyChanged(nameof(StatementValueCalculated));
            }
        }

        private decimal _statementValueCalculatedCust;
        public decimal StatementValueCalculatedCust
        {
            get => _statementValueCalculatedCust;
            set
            {
                if (Equals(StatementValueCalculatedCust, value)) return;
                _statementValueCalculatedCust = value;
                OnPropertyChanged(nameof(StatementValueCalculatedCust));
            }
        }

        /// <summary>
        /// Like StatementDateSelect, this flag is independent of PeriodFrom; the same goes for
        /// PeriodToSelect and PeriodTo.
        /// </summary>
        private bool _periodFromSelect = false;
        public bool PeriodFromSelect
        {
            get => _periodFromSelect;
            set
            {
                if (Equals(PeriodFromSelect, value)) return;
                _periodFromSelect = value;
                OnPropertyChanged(nameof(PeriodFromSelect));
            }
        }
        private DateTime _periodFrom;
        public DateTime PeriodFrom
        {
            get => _periodFrom;
            set
            {
                if (Equals(PeriodFrom, value)) return;
                _periodFrom = value;
                OnPropertyChanged(nameof(PeriodFrom));
            }
        }

        private bool _periodToSelect = false;
        public bool PeriodToSelect
        {
            get => _periodToSelect;
            set
            {
                if (Equals(PeriodToSelect, value)) return;
                _periodToSelect = value;
                OnPropertyChanged(nameof(PeriodToSelect));
            }
        }
        private DateTime _periodTo;
        public DateTime PeriodTo
        {
            get => _periodTo;
            set
            {
                if (Equals(PeriodTo, value)) return;
                _periodTo = value;
                OnPropertyChanged(nameof(PeriodTo));
            }
        }


        /// <summary>
        /// Starts at 0 and holds whatever a caller assigns. It is not computed from PeriodFrom and
        /// PeriodTo, so changing the period leaves it as it was.
        /// </summary>
        private int _days = 0;
        public int Days
        {
            get => _days;
            set
            {
                if (Equals(Days, value)) return;
                _days = value;
                OnPropertyChanged(nameof(Days));
            }
        }


        private decimal _managementFee;
        /// <summary>
        /// The entered management fee is kept apart from ManagementFeeValue and
        /// ManagementFeeValueCalculated; assigning one of the three leaves the other two unchanged.
        /// </summary>
        public decimal ManagementFee
        {
            get => _managementFee;
            set
            {
                if (Equals(ManagementFee, value)) return;
                _managementFee = value;
                OnPropertyChanged(nameof(ManagementFee));
            }
        }

        private bool _mgmtFeeCalcMethodSelect = false;
        public bool MgmtFeeCalcMethodSelect
        {
            get => _mgmtFeeCalcMethodSelect;
            set
            {
                if (Equals(MgmtFeeCalcMethodSelect, value)) return;
                _mgmtFeeCalcMethodSelect = value;
                OnPropertyChanged(nameof(MgmtFeeCalcMethodSelect));
            }
        }
        /// <summary>
        /// Starts at 365 rather than the int default of 0, so a new row reports 365 until a caller
        /// assigns another value; CustFeeCalcMethod has the same starting value.
        /// </summary>
        private int _mgmtFeeCalcMethod = 365;
        public int MgmtFeeCalcMethod
        {
            get => _mgmtFeeCalcMethod;
            set
            {
                if (Equals(MgmtFeeCalcMethod,value)) return;
                _mgmtFeeCalcMethod = value;
                OnPropertyChanged(nameof(MgmtFeeCalcMethod));
            }
        }


        private decimal _managementFeeValue;
        public decimal ManagementFeeValue
        {
            get => _managementFeeValue;
            set
            {
                if (Equals(ManagementFeeValue, value)) return;
                _managementFeeValue = value;
                OnPropertyChanged(nameof(ManagementFeeValue));
            }
        }

        private decimal _managementFeeValueCalculated;
        public decimal ManagementFeeValueCalculated
        {
            get => _managementFeeValueCalculated;
            set
            {
                if (Equals(ManagementFeeValueCalculated, value)) return;
                _managementFeeValueCalculated = value;
                OnPropertyChanged(nameof(ManagementFeeValueCalculated));
            }
        }

        /// <summary>
        /// This field backs MgmtFeeGSTCalculated and is a different member from the auto-property
        /// MgmtFeeGST above. The HST and QST fields, and their custody counterparts, are split the
        /// same way.
        /// </summary>
        private decimal _mgmtFeeGST;
        public decimal MgmtFeeGSTCalculated
        {
            get => _mgmtFeeGST;
            set
            {
                if (Equals(MgmtFeeGSTCalculated, value)) return;
                _mgmtFeeGST = value;
                OnPropertyChanged(nameof(MgmtFeeGSTCalculated));
            }
        }

        private decimal _mgmtFeeHST;
        public decimal MgmtFeeHSTCalculated
        {
            get => _mgmtFeeHST;
            set
            {
                if (Equals(MgmtFeeHSTCalculated, value)) return;
                _mgmtFeeHST = value;
                OnPropertyChanged(nameof(MgmtFeeHSTCalculated));
            }
        }

        private decimal _mgmtFeeQST;
        public decimal MgmtFeeQSTCalculated
        {
            get => _mgmtFeeQST;
            set
            {
                if (Equals(MgmtFeeQSTCalculated, value)) return;
                _mgmtFeeQST = value;
                OnPropertyChanged(nameof(MgmtFeeQSTCalculated));
            }
        }

        private decimal _mgmtFeeTotal;
        /// <summary>
        /// Holds whatever total a caller assigns; setting ManagementFeeValueCalculated or any of
        /// the tax figures does not recompute it, and CustFeeTotal below behaves the same way.
        /// </summary>
        public decimal MgmtFeeTotal
        {
            get => _mgmtFeeTotal;
            set
            {
                if (Equals(MgmtFeeTotal, value)) return;
                _mgmtFeeTotal = value;
                OnPropertyChanged(nameof(MgmtFeeTotal));
            }
        }

        private decimal _custFee;
        /// <summary>
        /// The custody-fee group from here down mirrors the management-fee group above, with its
        /// own backing fields; values in one group never feed the other.
        /// </summary>
        public decimal CustFee
        {
            get => _custFee;
            set
            {
                if (Equals(CustFee,value)) return;
                _custFee = value;
                OnPropertyChanged(nameof(CustFee));
            }
        }
        private bool _custFeeCalcMethodSelect = false;
        public bool CustFeeCalcMethodSelect
        {
            get => _custFeeCalcMethodSelect;
            set
            {
                if (Equals(CustFeeCalcMethodSelect, value)) return;
                _custFeeCalcMethodSelect = value;
                OnPropertyChanged(nameof(CustFeeCalcMethodSelect));
            }
        }
        private int _custFeeCalcMethod = 365;
        public int CustFeeCalcMethod
        {
            get => _custFeeCalcMethod;
            set
            {
                if (Equals(CustFeeCalcMethod, value)) return;
                _custFeeCalcMethod = value;
                OnPropertyChanged(nameof(CustFeeCalcMethod));
            }
        }


        private decimal _custodyFeeValue;
        public decimal CustodyFeeValue
        {
            get => _custodyFeeValue;
            set
            {
                if (Equals(CustodyFeeValue, value)) return;
                _custodyFeeValue = value;
                OnPropertyChanged(nameof(CustodyFeeValue));
            }
        }

        private decimal _custodyFeeValueCalculated;
        public decimal CustodyFeeValueCalculated
        {
            get => _custodyFeeValueCalculated;
            set
            {
                // This check compares the backing field rather than the property. That is
                // equivalent, because the getter returns the same field.
                if (Equals(_custodyFeeValueCalculated, value)) return;
                _custodyFeeValueCalculated = value;
                OnPropertyChanged(nameof(CustodyFeeValueCalculated));
            }
        }

        private decimal _custFeeGST;
        public decimal CustFeeGSTCalculated
        {
            get => _custFeeGST;
            set
            {
                if (Equals(CustFeeGSTCalculated, value)) return;
                _custFeeGST = value;
                OnPropertyChanged(nameof(CustFeeGSTCalculated));
            }
        }

        private decimal _custFeeHST;
        public decimal CustFeeHSTCalculated
        {
            get => _custFeeHST;
            set
            {
                if (Equals(CustFeeHSTCalculated, value)) return;
                _custFeeHST = value;
                OnPropertyChanged(nameof(CustFeeHSTCalculated));
            }
        }

        private decimal _custFeeQST;
        public decimal CustFeeQSTCalculated
        {
            get => _custFeeQST;
            set
            {
                if (Equals(CustFeeQSTCalculated, value)) return;
                _custFeeQST = value;
                OnPropertyChanged(nameof(CustFeeQSTCalculated));
            }
        }

        private decimal _custFeeTotal;
        public decimal CustFeeTotal
        {
            get => _custFeeTotal;
            set
            {
                if (Equals(CustFeeTotal, value)) return;
                _custFeeTotal = value;
                OnPropertyChanged(nameof(CustFeeTotal));
            }
        }

        /// <summary>
        /// FeeSheet, InvoiceNumber and InvoiceName are stored as assigned. InvoiceNumber starts at
        /// 0, and 0 is compared and stored like any other number.
        /// </summary>
        private string _feeSheet;
        public string FeeSheet
        {
            get => _feeSheet;
            set
            {
                if (Equals(FeeSheet, value)) return;
                _feeSheet = value;
                OnPropertyChanged(nameof(FeeSheet));
            }
        }

        private int _invoiceNumber;
        public int InvoiceNumber
        {
            get => _invoiceNumber;
            set
            {
                if (Equals(InvoiceNumber, value)) return;
                _invoiceNumber = value;
                OnPropertyChanged(nameof(InvoiceNumber));
            }
        }

        private string _invoiceName;
        public string InvoiceName
        {
            get => _invoiceName;
            set
            {
                if (Equals(InvoiceName, value)) return;
                _invoiceName = value;
                OnPropertyChanged(nameof(InvoiceName));
            }
        }

        private decimal? _minimumBalance;
        public decimal? MinimumBalance
        {
            get => _minimumBalance;
            set
            {
                // The balance and fee bounds are nullable, so null can mean that no value was
                // given, as distinct from zero. Assigning 0 over null counts as a change and
                // raises the event; assigning null over null is skipped.
                if (Equals(MinimumBalance, value)) return;
                _minimumBalance = value;
                OnPropertyChanged(nameof(MinimumBalance));
            }
        }

        private decimal? _maximumBalance;
        public decimal? MaximumBalance
        {
            get => _maximumBalance;
            set
            {
                if (Equals(MaximumBalance, value)) return;
                _maximumBalance = value;
                OnPropertyChanged(nameof(MaximumBalance));
            }
        }
        /// <summary>
        /// Minimum, maximum and target are stored without any ordering check, so a minimum greater
        /// than the maximum is accepted as given.
        /// </summary>
        private decimal? _targetBalance;
        public decimal? TargetBalance
        {
            get => _targetBalance;
            set
            {
                if (Equals(TargetBalance, value)) return;
                _targetBalance = value;
                OnPropertyChanged(nameof(TargetBalance));
            }
        }

        private decimal? _minimumMgmtFee;
        public decimal? MinimumMgmtFee
        {
            get => _minimumMgmtFee;
            set
            {
                if (Equals(MinimumMgmtFee, value)) return;
                _minimumMgmtFee = value;
                OnPropertyChanged(nameof(MinimumMgmtFee));
            }
        }

        private decimal? _maximumMgmtFee;
        public decimal? MaximumMgmtFee
        {
            get => _maximumMgmtFee;
            set
            {
                if (Equals(MaximumMgmtFee, value)) return;
                _maximumMgmtFee = value;
                OnPropertyChanged(nameof(MaximumMgmtFee));
            }
        }
        private decimal? _targetMgmtFee;
        public decimal? TargetMgmtFee
        {
            get => _targetMgmtFee;
            set
            {
                if (Equals(TargetMgmtFee, value)) return;
                _targetMgmtFee = value;
                OnPropertyChanged(nameof(TargetMgmtFee));
            }
        }

        /// <summary>
        /// The ...Cust bounds below repeat the management bounds above, each with its own field;
        /// the two sets of bounds are independent of each other.
        /// </summary>
        private decimal? _minimumBalanceCust;
        public decimal? MinimumBalanceCust
        {
            get => _minimumBalanceCust;
            set
            {
                if (Equals(MinimumBalanceCust, value)) return;
                _minimumBalanceCust = value;
                OnPropertyChanged(nameof(MinimumBalanceCust));
            }
        }

        private decimal? _maximumBalanceCust;
        public decimal? MaximumBalanceCust
        {
            get => _maximumBalanceCust;
            set
            {
                if (Equals(MaximumBalanceCust, value)) return;
                _maximumBalanceCust = value;
                OnPropertyChanged(nameof(MaximumBalanceCust));
            }
        }
        private decimal? _targetBalanceCust;
        public decimal? TargetBalanceCust
        {
            get => _targetBalanceCust;
            set
            {
                if (Equals(TargetBalanceCust, value)) return;
                _targetBalanceCust = value;
                OnPropertyChanged(nameof(TargetBalanceCust));
            }
        }

        private decimal? _minimumMgmtFeeCust;
        public decimal? MinimumMgmtFeeCust
        {
            get => _minimumMgmtFeeCust;
            set
            {
                if (Equals(MinimumMgmtFeeCust, value)) return;
                _minimumMgmtFeeCust = value;
                OnPropertyChanged(nameof(MinimumMgmtFeeCust));
            }
        }

        private decimal? _maximumMgmtFeeCust;
        public decimal? MaximumMgmtFeeCust
        {
            get => _maximumMgmtFeeCust;
            set
            {
                if (Equals(MaximumMgmtFeeCust, value)) return;
                _maximumMgmtFeeCust = value;
                OnPropertyChanged(nameof(MaximumMgmtFeeCust));
            }
        }
        /// <summary>
        /// Last of the custody bounds; like every other nullable bound, it starts as null until a
        /// caller assigns it.
        /// </summary>
        private decimal? _targetMgmtFeeCust;
        public decimal? TargetMgmtFeeCust
        {
            get => _targetMgmtFeeCust;
            set
            {
                if (Equals(TargetMgmtFeeCust, value)) return;
                _targetMgmtFeeCust = value;
                OnPropertyChanged(nameof(TargetMgmtFeeCust));
            }
        }



    }
}
