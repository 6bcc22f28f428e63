
/*
 * Stores one row of fee-split figures on top of the FeeSplitsRow base and computes nothing itself:
 * callers assign every amount, string and flag. The auto-properties at the top change silently.
 * They hold ten STK code texts, ten STK settle strings, ten ST names, fee values, a day count and
 * method codes. Every property in the region instead calls OnPropertyChanged with its own name
 * after a real change. The region holds percentage inputs with selection flags, an operator
 * string, a charged fee, a 10 by 6 decimal grid, and ten numbered groups of Fee, GST, HST, QST and
 * Total, each with Settler-prefixed copies. No property reads another, so callers keep related
 * figures in step.
 */
namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// OnPropertyChanged(string) is not declared here, so it comes from FeeSplitsRow. A new
    /// instance starts with null strings except Operator, zero for every number, false for every
    /// flag, and a Procents grid whose cells are all 0.
    /// </summary>
    public class FeeSplitsCalculatedRow : FeeSplitsRow
    {
        /// <summary>
        /// Ten parallel code strings addressed by number in the name rather than by index. Code
        /// that walks slots 1 to 10 must name each property or build names such as STK3CodeText at
        /// runtime. They start null and raise no change call when assigned.
        /// </summary>
        public string STK1CodeText { get; set; }
        public string STK2CodeText { get; set; }
        public string STK3CodeText { get; set; }
        public string STK4CodeText { get; set; }
        public string STK5CodeText { get; set; }
        public string STK6CodeText { get; set; }
        public string STK7CodeText { get; set; }
        public string STK8CodeText { get; set; }
        public string STK9CodeText { get; set; }
        public string STK10CodeText { get; set; }
        /// <summary>
        /// Settle strings for the same ten numbered slots. Like the code texts, they are
        /// auto-properties that start null and change without any OnPropertyChanged call.
        /// </summary>
        public string STK1Settle { get; set; }
        public string STK2Settle { get; set; }
        public string STK3Settle { get; set; }
        public string STK4Settle { get; set; }
        public string STK5Settle { get; set; }
        public string STK6Settle { get; set; }
        public string STK7Settle { get; set; }
        public string STK8Settle { get; set; }
        public string STK9Settle { get; set; }
        public string STK10Settle { get; set; }
        /// <summary>
        /// Ten ST names, numbered 1 to 10 and silent on change. Nothing in this class ties STn to
        /// STKn, so any pairing is set by the code that fills them.
        /// </summary>
        public string ST1Name {  get; set; }
        public string ST2Name { get; set; }
        public string ST3Name { get; set; }
        public string ST4Name { get; set; } 
        public string ST5Name { get; set; } 
        public string ST6Name { get; set; } 
        public string ST7Name { get; set; } 
        public string ST8Name { get; set; }
        public string ST9Name { get; set; } 
        public string ST10Name { get; set; } 
        /// <summary>
        /// Fee inputs and results kept as plain decimals. None of them triggers OnPropertyChanged
        /// and none is derived here. ManagementFeeValueCalculated keeps its last assigned value
        /// after ManagementFeeValue changes, until a caller writes it again.
        /// </summary>
        public decimal ManagementFeeValue {  get; set; }
        public decimal ManagementFeeValueCalculated { get; set; }
        /// <summary>
        /// ManagementFeeTrue is a third, separate management figure. Assigning it changes neither
        /// ManagementFeeValue nor ManagementFeeValueCalculated, and they do not change it.
        /// </summary>
        public decimal ManagementFeeTrue { get; set; }
        public decimal CustodyFeeValueCalculated { get; set; }
        /// <summary>
        /// Two statement values, both stored exactly as given. Setting StatementValueCalculated
        /// leaves StatementValueCalculatedCust untouched, and both start at 0.
        /// </summary>
        public decimal StatementValueCalculated { get; set; }
        public decimal StatementValueCalculatedCust { get; set; }
        /// <summary>
        /// Day count with a default of 0. The class neither limits nor uses it, so zero or negative
        /// values are kept as assigned.
        /// </summary>
        public int Days {  get; set; }
        /// <summary>
        /// Method codes stored as raw ints that are not checked or interpreted here. Both start at
        /// 0 on a new row, so 0 is what a reader sees until a caller assigns another code.
        /// </summary>
        public int MgmtFeeCalcMethod {   get; set; }
        public int CustFeeCalcMethod {  get; set; }
        /// <summary>
        /// These custody amounts are independent of CustodyFeeProcent and
        /// CustodyFeeValueCalculated. Updating any one of them changes none of the others, and none
        /// of them raises a change call.
        /// </summary>
        public decimal CustFee { get; set; }
        public decimal CustodyFeeValue { get; set; }
        #region Properties
        /// <summary>
        /// The backing field starts false, so a fresh row reports the management fee percentage as
        /// not selected before anything is assigned.
        /// </summary>
        private bool _managementFeeProcentSelect;
        public bool ManagementFeeProcentSelect
        {
            get { return _managementFeeProcentSelect; }
            set
            {
                // The two-argument Equals boxes both bools and returns early when they match, so
                // OnPropertyChanged fires only on an actual change. Assigning false on a new row
                // raises nothing; assigning true raises one call.
                if (Equals(ManagementFeeProcentSelect, value))
                    return;
                // The field is written before OnPropertyChanged runs, so any handler reached
                // through that call reads the new value from the getter rather than the old one.
                _managementFeeProcentSelect = value;
                OnPropertyChanged("ManagementFeeProcentSelect");
            }

        }
        /// <summary>
        /// Starts at 0. No range is enforced, so negative values or values of any size are stored
        /// and notified like any other change.
        /// </summary>
        private decimal _managementFeeProcent;
        public decimal ManagementFeeProcent
        {
            get { return _managementFeeProcent; }
            set
            {
                // Decimal equality compares value, not scale. With 1.0 stored, assigning 1.00
                // returns here, keeps 1.0 and fires no call, so the stored scale, and therefore
                // its ToString text, follows the first of equal values assigned.
                if (Equals(ManagementFeeProcent, value))
                    return;
                _managementFeeProcent = value;
                OnPropertyChanged("ManagementFeeProcent");
            }

        }

        /// <summary>
        /// The flag starts false and uses the same change-guarded setter. It has no link to
        /// Operator, which keeps its value whatever this flag holds.
        /// </summary>
        private bool _operatorSelect;
        public bool OperatorSelect
        {
            get { return _operatorSelect; }
            set
            {
                if (Equals(OperatorSelect, value))
                    return;
                _operatorSelect = value;
                OnPropertyChanged("OperatorSelect");
            }

        }
        /// <summary>
        /// Operator is the only region property with a non-default start value. A new row reports
        /// "+" before any assignment, and assigning "+" then fires no call because the strings
        /// compare equal.
        /// </summary>
        private string _operator = "+";
        public string Operator
        {
            get { return _operator; }
            set
            {
                // String equality compares content, and two nulls count as equal. Setting null
                // twice therefore notifies only the first time, and any string, not only a sign,
                // is accepted.
                if (Equals(Operator, value))
                    return;
                _operator = value;
                OnPropertyChanged("Operator");
            }

        }
        /// <summary>
        /// Custody counterpart of ManagementFeeProcentSelect, false by default. The two flags are
        /// independent, so selecting one never clears the other.
        /// </summary>
        private bool _custodyFeeProcentSelect;
        public bool CustodyFeeProcentSelect
        {
            get { return _custodyFeeProcentSelect; }
            set
            {
                if (Equals(CustodyFeeProcentSelect, value))
                    return;
                _custodyFeeProcentSelect = value;
                OnPropertyChanged("CustodyFeeProcentSelect");
            }

        }
        private decimal _custodyFeeProcent;
        public decimal CustodyFeeProcent
        {
            get { return _custodyFeeProcent; }
            set
            {
                // Same value guard as ManagementFeeProcent: 2.5 and 2.50 compare equal here, so
                // the second assignment is dropped without a call.
                if (Equals(CustodyFeeProcent, value))
                    return;
                _custodyFeeProcent = value;
                OnPropertyChanged("CustodyFeeProcent");
            }

        }
        /// <summary>
        /// A 10 by 6 grid created fresh for each row with every cell 0. Writing a cell through the
        /// indexer raises no OnPropertyChanged because only the array reference is a property. The
        /// setter accepts an array of any shape or null, and later indexing follows whatever array
        /// was assigned.
        /// </summary>
        public decimal[,] Procents { get; set; } = new decimal[10, 6];
        private decimal _chargedFee;
        /// <summary>
        /// Stored independently of every Fee and Total below and never summed from them. A caller
        /// that changes a slot must update ChargedFee itself if the two should agree.
        /// </summary>
        public decimal ChargedFee
        {
            get
            {
                return _chargedFee;
            }
            set
            {
                if (Equals(ChargedFee, value))
                    return;
                _chargedFee = value;
                OnPropertyChanged("ChargedFee");
            }
        }

        /// <summary>
        /// First of ten numbered groups with the same shape: Fee, GST, HST, QST, Total, then
        /// SettlerFee, SettlerGST, SettlerHST, SettlerQST and SettlerTotal, all decimals starting
        /// at 0. Adding a slot means copying all ten properties with new names and new notification
        /// strings.
        /// </summary>
        private decimal _fee1;
        public decimal Fee1
        {
            get
            {
                return _fee1;
            }
            set
            {
                // A same-value assignment returns before notification. For example, setting Fee1
                // from 0 to 0 fires nothing, while setting it from 0 to 12.50 fires one call with
                // "Fee1".
                if (Equals(Fee1, value))
                    return;
                _fee1 = value;
                // The name passed is literal text that the compiler does not check, so it must
                // stay identical to the property name for a listener matching on "Fee1" to see
                // this change.
                OnPropertyChanged("Fee1");
            }
        }
        private decimal _GST1;

        /// <summary>
        /// Held separately from Fee1, and no rate is applied here, so a new Fee1 leaves GST1 at its
        /// previous value.
        /// </summary>
        public decimal GST1
        {
            get
            {
                return _GST1;
            }
            set
            {
                if (Equals(GST1, value))
                    return;
                _GST1 = value;
                OnPropertyChanged("GST1");
            }
        }
        private decimal _HST1;
        /// <summary>
        /// Uses the same change-guarded pattern as GST1. HST1 and GST1 are separate amounts and can
        /// both be non-zero at once.
        /// </summary>
        public decimal HST1
        {
            get
            {
                return _HST1;
            }
            set
            {
                if (Equals(HST1, value))
                    return;
                _HST1 = value;
                OnPropertyChanged("HST1");
            }
        }
        private decimal _QST1;
        /// <summary>
        /// A third tax amount for slot 1, stored as given and never added into Total1 by this
        /// class.
        /// </summary>
        public decimal QST1
        {
            get
            {
                return _QST1;
            }
            set
            {
                if (Equals(QST1, value))
                    return;
                _QST1 = value;
                OnPropertyChanged("QST1");
            }
        }
        private decimal _total1;
        /// <summary>
        /// Not computed from Fee1 and the three taxes. With Fee1 at 100, GST1 at 5 and nothing else
        /// set, Total1 still reads 0 until a caller assigns 105 itself.
        /// </summary>
        public decimal Total1
        {
            get
            {
                return _total1;
            }
            set
            {
                if (Equals(Total1, value))
                    return;
                _total1 = value;
                OnPropertyChanged("Total1");
            }
        }
        private string _STK1Settle;

        private decimal _settlerFee1;
        /// <summary>
        /// Settler-prefixed amounts form a second set for slot 1 that shares no storage with Fee1
        /// through Total1. Changing one set leaves the other as it was.
        /// </summary>
        public decimal SettlerFee1
        {
            get
            {
                return _settlerFee1;
            }
            set
            {
                if (Equals(SettlerFee1, value))
                    return;
                _settlerFee1 = value;
                OnPropertyChanged("SettlerFee1");
            }
        }

        private decimal _settlerGST1;

        /// <summary>
        /// Its own backing field and guard; setting SettlerGST1 raises only "SettlerGST1", never
        /// "GST1".
        /// </summary>
        public decimal SettlerGST1
        {
            get
            {
                return _settlerGST1;
            }
            set
            {
                if (Equals(SettlerGST1, value))
                    return;
                _settlerGST1 = value;
                OnPropertyChanged("SettlerGST1");
            }
        }
        private decimal _settlerHST1;
        public decimal SettlerHST1
        {
            get
            {
                return _settlerHST1;
            }
            set
            {
                if (Equals(SettlerHST1, value))
                    return;
                _settlerHST1 = value;
                OnPropertyChanged("SettlerHST1");
            }
        }
        private decimal _settlerQST1;
        public decimal SettlerQST1
        {
            get
            {
                return _settlerQST1;
            }
            set
            {
                if (Equals(SettlerQST1, value))
                    return;
                _settlerQST1 = value;
                OnPropertyChanged("SettlerQST1");
            }
        }
        private decimal _settlerTotal1;
        /// <summary>
        /// Like Total1, this holds only what a caller last stored. It does not follow SettlerFee1
        /// or the three settler taxes.
        /// </summary>
        public decimal SettlerTotal1
        {
            get
            {
                return _settlerTotal1;
            }
            set
            {
                if (Equals(SettlerTotal1, value))
                    return;
                _settlerTotal1 = value;
                OnPropertyChanged("SettlerTotal1");
            }
        }

        private decimal _fee2;
        /// <summary>
        /// Slot 2 repeats the same ten-property shape. Its values are fully separate from slot 1
        /// and notify under names ending in 2.
        /// </summary>
        public decimal Fee2
        {
            get
            {
                return _fee2;
            }
            set
            {
                if (Equals(Fee2, value))
                    return;
                _fee2 = value;
                OnPropertyChanged("Fee2");
            }
        }
        private decimal _GST2;

        public decimal GST2
        {
            get
            {
                return _GST2;
            }
            set
            {
                if (Equals(GST2, value))
                    return;
                _GST2 = value;
                OnPropertyChanged("GST2");
            }
        }
        private decimal _HST2;
        /// <summary>
        /// Each tax property has its own backing field, with none shared between GST, HST and QST.
        /// Setting HST2 fires only "HST2" and leaves GST2 and QST2 unchanged.
        /// </summary>
        public decimal HST2
        {
            get
            {
                return _HST2;
            }
            set
            {
                if (Equals(HST2, value))
                    return;
                _HST2 = value;
                OnPropertyChanged("HST2");
            }
        }
        private decimal _QST2;
        public decimal QST2
        {
            get
            {
                return _QST2;
            }
            set
            {
                if (Equals(QST2, value))
                    return;
                _QST2 = value;
                OnPropertyChanged("QST2");
            }
        }
        private decimal _total2;
        /// <summary>
        /// Total2 is read as stored. Code that fills slot 2 sets Fee2, the taxes and Total2 as
        /// separate steps, and each changed value raises its own call.
        /// </summary>
        public decimal Total2
        {
            get
            {
                return _total2;
            }
            set
            {
                if (Equals(Total2, value))
                    return;
                _total2 = value;
                OnPropertyChanged("Total2");
            }
        }
        private string _STK2Settle;

        private decimal _settlerFee2;
        /// <summary>
        /// SettlerFee2 starts at 0 like every decimal here, so an unfilled settler slot cannot be
        /// told apart from one whose settler fee really is zero.
        /// </summary>
        public decimal SettlerFee2
        {
            get
            {
                return _settlerFee2;
            }
            set
            {
                if (Equals(SettlerFee2, value))
                    return;
                _settlerFee2 = value;
                OnPropertyChanged("SettlerFee2");
            }
        }

        private decimal _settlerGST2;

        public decimal SettlerGST2
        {
            get
            {
                return _settlerGST2;
            }
            set
            {
                if (Equals(SettlerGST2, value))
                    return;
                _settlerGST2 = value;
                OnPropertyChanged("SettlerGST2");
            }
        }
        private decimal _settlerHST2;
        public decimal SettlerHST2
        {
            get
            {
                return _settlerHST2;
            }
            set
            {
                if (Equals(SettlerHST2, value))
                    return;
                _settlerHST2 = value;
                OnPropertyChanged("SettlerHST2");
            }
        }
        private decimal _settlerQST2;
        public decimal SettlerQST2
        {
            get
            {
                return _settlerQST2;
            }
            set
            {
                if (Equals(SettlerQST2, value))
                    return;
                _settlerQST2 = value;
                OnPropertyChanged("SettlerQST2");
            }
        }
        private decimal _settlerTotal2;
        /// <summary>
        /// Closes slot 2. A listener that wants every change in the slot must handle ten distinct
        /// property names, five plain and five Settler-prefixed.
        /// </summary>
        public decimal SettlerTotal2
        {
            get
            {
                return _settlerTotal2;
            }
            set
            {
                if (Equals(SettlerTotal2, value))
                    return;
                _settlerTotal2 = value;
                OnPropertyChanged("SettlerTotal2");
            }
        }

        private decimal _fee3;
        /// <summary>
        /// Each numbered property can be reached only by its own name. Code that walks the slots
        /// must switch on the number or build names such as "Fee3" at runtime.
        /// </summary>
        public decimal Fee3
        {
            get
            {
                return _fee3;
            }
            set
            {
                if (Equals(Fee3, value))
                    return;
                _fee3 = value;
                OnPropertyChanged("Fee3");
            }
        }
        private decimal _GST3;

        public decimal GST3
        {
            get
            {
                return _GST3;
            }
            set
            {
                if (Equals(GST3, value))
                    return;
                _GST3 = value;
                OnPropertyChanged("GST3");
            }
        }
        private decimal _HST3;
        public decimal HST3
        {
            get
            {
                return _HST3;
            }
            set
            {
                if (Equals(HST3, value))
                    return;
                _HST3 = value;
                OnPropertyChanged("HST3");
            }
        }
        private decimal _QST3;
        public decimal QST3
        {
            get
            {
                return _QST3;
            }
            set
            {
                if (Equals(QST3, value))
                    return;
                _QST3 = value;
                OnPropertyChanged("QST3");
            }
        }
        private decimal _total3;
        /// <summary>
        /// Any decimal is accepted, including negatives, and nothing checks Total3 against Fee3 or
        /// its taxes.
        /// </summary>
        public decimal Total3
        {
            get
            {
                return _total3;
            }
            set
            {
                if (Equals(Total3, value))
                    return;
                _total3 = value;
                OnPropertyChanged("Total3");
            }
        }
        private string _STK3Settle;

        private decimal _settlerFee3;
        /// <summary>
        /// The Settler set for slot 3 follows the same independent storage. SettlerFee3 may differ
        /// from Fee3 without either being adjusted.
        /// </summary>
        public decimal SettlerFee3
        {
            get
            {
                return _settlerFee3;
            }
            set
            {
                if (Equals(SettlerFee3, value))
                    return;
                _settlerFee3 = value;
                OnPropertyChanged("SettlerFee3");
            }
        }

        private decimal _settlerGST3;

        public decimal SettlerGST3
        {
            get
            {
                return _settlerGST3;
            }
            set
            {
                if (Equals(SettlerGST3, value))
                    return;
                _settlerGST3 = value;
                OnPropertyChanged("SettlerGST3");
            }
        }
        private decimal _settlerHST3;
        public decimal SettlerHST3
        {
            get
            {
                return _settlerHST3;
            }
            set
            {
                if (Equals(SettlerHST3, value))
                    return;
                _settlerHST3 = value;
                OnPropertyChanged("SettlerHST3");
            }
        }
        private decimal _settlerQST3;
        public decimal SettlerQST3
        {
            get
            {
                return _settlerQST3;
            }
            set
            {
                if (Equals(SettlerQST3, value))
                    return;
                _settlerQST3 = value;
                OnPropertyChanged("SettlerQST3");
            }
        }
        private decimal _settlerTotal3;
        /// <summary>
        /// Holds only its last assigned value, like the other totals. Reading it right after a
        /// settler tax changes still returns the earlier total.
        /// </summary>
        public decimal SettlerTotal3
        {
            get
            {
                return _settlerTotal3;
            }
            set
            {
                if (Equals(SettlerTotal3, value))
                    return;
                _settlerTotal3 = value;
                OnPropertyChanged("SettlerTotal3");
            }
        }

        private decimal _fee4;
        /// <summary>
        /// Setting Fee4, GST4, HST4, QST4 and Total4 to new values one after another raises five
        /// separate OnPropertyChanged calls, because nothing batches them.
        /// </summary>
        public decimal Fee4
        {
            get
            {
                return _fee4;
            }
            set
            {
                if (Equals(Fee4, value))
                    return;
                _fee4 = value;
                OnPropertyChanged("Fee4");
            }
        }
        private decimal _GST4;

        public decimal GST4
        {
            get
            {
                return _GST4;
            }
            set
            {
                if (Equals(GST4, value))
                    return;
                _GST4 = value;
                OnPropertyChanged("GST4");
            }
        }
        private decimal _HST4;
        public decimal HST4
        {
            get
            {
                return _HST4;
            }
            set
            {
                if (Equals(HST4, value))
                    return;
                _HST4 = value;
                OnPropertyChanged("HST4");
            }
        }
        private decimal _QST4;
        public decimal QST4
        {
            get
            {
                return _QST4;
            }
            set
            {
                if (Equals(QST4, value))
                    return;
                _QST4 = value;
                OnPropertyChanged("QST4");
            }
        }
        private decimal _total4;
        /// <summary>
        /// A caller may set Total4 before or after the parts, since no property reads another. Each
        /// assignment still notifies on its own.
        /// </summary>
        public decimal Total4
        {
            get
            {
                return _total4;
            }
            set
            {
                if (Equals(Total4, value))
                    return;
                _total4 = value;
                OnPropertyChanged("Total4");
            }
        }
        private string _STK4Settle;

        private decimal _settlerFee4;
        /// <summary>
        /// The notification names for the settler set are prefixed "Settler", so a listener
        /// matching "Fee4" exactly does not react to SettlerFee4.
        /// </summary>
        public decimal SettlerFee4
        {
            get
            {
                return _settlerFee4;
            }
            set
            {
                if (Equals(SettlerFee4, value))
                    return;
                _settlerFee4 = value;
                OnPropertyChanged("SettlerFee4");
            }
        }

        private decimal _settlerGST4;

        public decimal SettlerGST4
        {
            get
            {
                return _settlerGST4;
            }
            set
            {
                if (Equals(SettlerGST4, value))
                    return;
                _settlerGST4 = value;
                OnPropertyChanged("SettlerGST4");
            }
        }
        private decimal _settlerHST4;
        public decimal SettlerHST4
        {
            get
            {
                return _settlerHST4;
            }
            set
            {
                if (Equals(SettlerHST4, value))
                    return;
                _settlerHST4 = value;
                OnPropertyChanged("SettlerHST4");
            }
        }
        private decimal _settlerQST4;
        public decimal SettlerQST4
        {
            get
            {
                return _settlerQST4;
            }
            set
            {
                if (Equals(SettlerQST4, value))
                    return;
                _settlerQST4 = value;
                OnPropertyChanged("SettlerQST4");
            }
        }
        private decimal _settlerTotal4;
        /// <summary>
        /// Assigning the value it already holds, such as 0 on a new row, raises no call, as with
        /// every guarded setter in this region.
        /// </summary>
        public decimal SettlerTotal4
        {
            get
            {
                return _settlerTotal4;
            }
            set
            {
                if (Equals(SettlerTotal4, value))
                    return;
                _settlerTotal4 = value;
                OnPropertyChanged("SettlerTotal4");
            }
        }

        private decimal _fee5;
        /// <summary>
        /// Decimal arithmetic keeps base-ten digits exactly. When a caller sums Fee5 and its taxes,
        /// 0.1 plus 0.2 gives 0.3, and the guard compares that result by value.
        /// </summary>
        public decimal Fee5
        {
            get
            {
                return _fee5;
            }
            set
            {
                if (Equals(Fee5, value))
                    return;
                _fee5 = value;
                OnPropertyChanged("Fee5");
            }
        }
        private decimal _GST5;

        public decimal GST5
        {
            get
            {
                return _GST5;
            }
            set
            {
                if (Equals(GST5, value))
                    return;
                _GST5 = value;
                OnPropertyChanged("GST5");
            }
        }
        private decimal _HST5;
        public decimal HST5
        {
            get
            {
                return _HST5;
            }
            set
            {
                if (Equals(HST5, value))
                    return;
                _HST5 = value;
                OnPropertyChanged("HST5");
            }
        }
        private decimal _QST5;
        public decimal QST5
        {
            get
            {
                return _QST5;
            }
            set
            {
                if (Equals(QST5, value))
                    return;
                _QST5 = value;
                OnPropertyChanged("QST5");
            }
        }
        private decimal _total5;
        /// <summary>
        /// Total5 starts at 0 and stays there if a caller fills only Fee5 and the taxes.
        /// </summary>
        public decimal Total5
        {
            get
            {
                return _total5;
            }
            set
            {
                if (Equals(Total5, value))
                    return;
                _total5 = value;
                OnPropertyChanged("Total5");
            }
        }
        private string _STK5Settle;

        private decimal _settlerFee5;
        /// <summary>
        /// SettlerFee5 and Fee5 notify under different names, so code reacting to one does not see
        /// the other.
        /// </summary>
        public decimal SettlerFee5
        {
            get
            {
                return _settlerFee5;
            }
            set
            {
                if (Equals(SettlerFee5, value))
                    return;
                _settlerFee5 = value;
                OnPropertyChanged("SettlerFee5");
            }
        }

        private decimal _settlerGST5;

        public decimal SettlerGST5
        {
            get
            {
                return _settlerGST5;
            }
            set
            {
                if (Equals(SettlerGST5, value))
                    return;
                _settlerGST5 = value;
                OnPropertyChanged("SettlerGST5");
            }
        }
        private decimal _settlerHST5;
        public decimal SettlerHST5
        {
            get
            {
                return _settlerHST5;
            }
            set
            {
                if (Equals(SettlerHST5, value))
                    return;
                _settlerHST5 = value;
                OnPropertyChanged("SettlerHST5");
            }
        }
        private decimal _settlerQST5;
        public decimal SettlerQST5
        {
            get
            {
                return _settlerQST5;
            }
            set
            {
                if (Equals(SettlerQST5, value))
                    return;
                _settlerQST5 = value;
                OnPropertyChanged("SettlerQST5");
            }
        }
        private decimal _settlerTotal5;
        /// <summary>
        /// No link exists between SettlerTotal5 and Total5. Each one keeps its own value and its
        /// own change call.
        /// </summary>
        public decimal SettlerTotal5
        {
            get
            {
                return _settlerTotal5;
            }
            set
            {
                if (Equals(SettlerTotal5, value))
                    return;
                _settlerTotal5 = value;
                OnPropertyChanged("SettlerTotal5");
            }
        }

        private decimal _fee6;
        /// <summary>
        /// A decimal property cannot hold null, so a slot-6 fee that was never set reads 0 just
        /// like a fee set to 0. The setter also fires nothing in the second case when the row is
        /// new.
        /// </summary>
        public decimal Fee6
        {
            get
            {
                return _fee6;
            }
            set
            {
                if (Equals(Fee6, value))
                    return;
                _fee6 = value;
                OnPropertyChanged("Fee6");
            }
        }
        private decimal _GST6;

        public decimal GST6
        {
            get
            {
                return _GST6;
            }
            set
            {
                if (Equals(GST6, value))
                    return;
                _GST6 = value;
                OnPropertyChanged("GST6");
            }
        }
        private decimal _HST6;
        public decimal HST6
        {
            get
            {
                return _HST6;
            }
            set
            {
                if (Equals(HST6, value))
                    return;
                _HST6 = value;
                OnPropertyChanged("HST6");
            }
        }
        private decimal _QST6;
        public decimal QST6
        {
            get
            {
                return _QST6;
            }
            set
            {
                if (Equals(QST6, value))
                    return;
                _QST6 = value;
                OnPropertyChanged("QST6");
            }
        }
        private decimal _total6;
        /// <summary>
        /// Not derived. For example, with Fee6 at 40 and QST6 at 6, Total6 remains whatever was
        /// last assigned, 0 by default.
        /// </summary>
        public decimal Total6
        {
            get
            {
                return _total6;
            }
            set
            {
                if (Equals(Total6, value))
                    return;
                _total6 = value;
                OnPropertyChanged("Total6");
            }
        }
        private string _STK6Settle;

        private decimal _settlerFee6;
        /// <summary>
        /// Settler amounts for slot 6 use their own backing fields, separate from the plain slot-6
        /// fields above.
        /// </summary>
        public decimal SettlerFee6
        {
            get
            {
                return _settlerFee6;
            }
            set
            {
                if (Equals(SettlerFee6, value))
                    return;
                _settlerFee6 = value;
                OnPropertyChanged("SettlerFee6");
            }
        }

        private decimal _settlerGST6;

        public decimal SettlerGST6
        {
            get
            {
                return _settlerGST6;
            }
            set
            {
                if (Equals(SettlerGST6, value))
                    return;
                _settlerGST6 = value;
                OnPropertyChanged("SettlerGST6");
            }
        }
        private decimal _settlerHST6;
        public decimal SettlerHST6
        {
            get
            {
                return _settlerHST6;
            }
            set
            {
                if (Equals(SettlerHST6, value))
                    return;
                _settlerHST6 = value;
                OnPropertyChanged("SettlerHST6");
            }
        }
        private decimal _settlerQST6;
        public decimal SettlerQST6
        {
            get
            {
                return _settlerQST6;
            }
            set
            {
                if (Equals(SettlerQST6, value))
                    return;
                _settlerQST6 = value;
                OnPropertyChanged("SettlerQST6");
            }
        }
        private decimal _settlerTotal6;
        /// <summary>
        /// Last property of slot 6. The groups after it repeat the same shape with names ending in
        /// 7 to 10.
        /// </summary>
        public decimal SettlerTotal6
        {
            get
            {
                return _settlerTotal6;
            }
            set
            {
                if (Equals(SettlerTotal6, value))
                    return;
                _settlerTotal6 = value;
                OnPropertyChanged("SettlerTotal6");
            }
        }

        private decimal _fee7;
        /// <summary>
        /// Same guard and notification order as every numbered fee. The field changes first, then
        /// "Fee7" is raised, and only when the value differs.
        /// </summary>
        public decimal Fee7
        {
            get
            {
                return _fee7;
            }
            set
            {
                if (Equals(Fee7, value))
                    return;
                _fee7 = value;
                OnPropertyChanged("Fee7");
            }
        }
        private decimal _GST7;

        public decimal GST7
        {
            get
            {
                return _GST7;
            }
            set
            {
                if (Equals(GST7, value))
                    return;
                _GST7 = value;
                OnPropertyChanged("GST7");
            }
        }
        private decimal _HST7;
        public decimal HST7
        {
            get
            {
                return _HST7;
            }
            set
            {
                if (Equals(HST7, value))
                    return;
                _HST7 = value;
                OnPropertyChanged("HST7");
            }
        }
        private decimal _QST7;
        public decimal QST7
        {
            get
            {
                return _QST7;
            }
            set
            {
                if (Equals(QST7, value))
                    return;
                _QST7 = value;
                OnPropertyChanged("QST7");
            }
        }
        private decimal _total7;
        /// <summary>
        /// Total7 is stored as given. Rounding or scale choices made by the caller stay visible,
        /// because an equal value with a different scale does not replace it.
        /// </summary>
        public decimal Total7
        {
            get
            {
                return _total7;
            }
            set
            {
                if (Equals(Total7, value))
                    return;
                _total7 = value;
                OnPropertyChanged("Total7");
            }
        }
        private string _STK7Settle;

        private decimal _settlerFee7;
        /// <summary>
        /// Listeners filtering on names that start with "Settler" see only this second set, which
        /// starts here for slot 7.
        /// </summary>
        public decimal SettlerFee7
        {
            get
            {
                return _settlerFee7;
            }
            set
            {
                if (Equals(SettlerFee7, value))
                    return;
                _settlerFee7 = value;
                OnPropertyChanged("SettlerFee7");
            }
        }

        private decimal _settlerGST7;

        public decimal SettlerGST7
        {
            get
            {
                return _settlerGST7;
            }
            set
            {
                if (Equals(SettlerGST7, value))
                    return;
                _settlerGST7 = value;
                OnPropertyChanged("SettlerGST7");
            }
        }
        private decimal _settlerHST7;
        public decimal SettlerHST7
        {
            get
            {
                return _settlerHST7;
            }
            set
            {
                if (Equals(SettlerHST7, value))
                    return;
                _settlerHST7 = value;
                OnPropertyChanged("SettlerHST7");
            }
        }
        private decimal _settlerQST7;
        public decimal SettlerQST7
        {
            get
            {
                return _settlerQST7;
            }
            set
            {
                if (Equals(SettlerQST7, value))
                    return;
                _settlerQST7 = value;
                OnPropertyChanged("SettlerQST7");
            }
        }
        private decimal _settlerTotal7;
        /// <summary>
        /// SettlerTotal7 does not follow SettlerFee7 or the settler taxes; a caller must assign it
        /// itself.
        /// </summary>
        public decimal SettlerTotal7
        {
            get
            {
                return _settlerTotal7;
            }
            set
            {
                if (Equals(SettlerTotal7, value))
                    return;
                _settlerTotal7 = value;
                OnPropertyChanged("SettlerTotal7");
            }
        }

        private decimal _fee8;
        /// <summary>
        /// Slot 8 starts the same ten-property pattern. Its values are unrelated to the Procents
        /// grid, which is indexed separately and raises no calls.
        /// </summary>
        public decimal Fee8
        {
            get
            {
                return _fee8;
            }
            set
            {
                if (Equals(Fee8, value))
                    return;
                _fee8 = value;
                OnPropertyChanged("Fee8");
            }
        }
        private decimal _GST8;

        public decimal GST8
        {
            get
            {
                return _GST8;
            }
            set
            {
                if (Equals(GST8, value))
                    return;
                _GST8 = value;
                OnPropertyChanged("GST8");
            }
        }
        private decimal _HST8;
        public decimal HST8
        {
            get
            {
                return _HST8;
            }
            set
            {
                if (Equals(HST8, value))
                    return;
                _HST8 = value;
                OnPropertyChanged("HST8");
            }
        }
        private decimal _QST8;
        public decimal QST8
        {
            get
            {
                return _QST8;
            }
            set
            {
                if (Equals(QST8, value))
                    return;
                _QST8 = value;
                OnPropertyChanged("QST8");
            }
        }
        private decimal _total8;
        /// <summary>
        /// Total8 accepts any decimal. A caller summing parts that overflow the decimal range fails
        /// with OverflowException before anything reaches this setter.
        /// </summary>
        public decimal Total8
        {
            get
            {
                return _total8;
            }
            set
            {
                if (Equals(Total8, value))
                    return;
                _total8 = value;
                OnPropertyChanged("Total8");
            }
        }
        private string _STK8Settle;

        private decimal _settlerFee8;
        /// <summary>
        /// SettlerFee8 defaults to 0 and fires its first call only when set to a non-zero value.
        /// </summary>
        public decimal SettlerFee8
        {
            get
            {
                return _settlerFee8;
            }
            set
            {
                if (Equals(SettlerFee8, value))
                    return;
                _settlerFee8 = value;
                OnPropertyChanged("SettlerFee8");
            }
        }

        private decimal _settlerGST8;

        public decimal SettlerGST8
        {
            get
            {
                return _settlerGST8;
            }
            set
            {
                if (Equals(SettlerGST8, value))
                    return;
                _settlerGST8 = value;
                OnPropertyChanged("SettlerGST8");
            }
        }
        private decimal _settlerHST8;
        public decimal SettlerHST8
        {
            get
            {
                return _settlerHST8;
            }
            set
            {
                if (Equals(SettlerHST8, value))
                    return;
                _settlerHST8 = value;
                OnPropertyChanged("SettlerHST8");
            }
        }
        private decimal _settlerQST8;
        public decimal SettlerQST8
        {
            get
            {
                return _settlerQST8;
            }
            set
            {
                if (Equals(SettlerQST8, value))
                    return;
                _settlerQST8 = value;
                OnPropertyChanged("SettlerQST8");
            }
        }
        private decimal _settlerTotal8;
        /// <summary>
        /// Closes slot 8. Like the other settler totals, it is never recalculated by this class.
        /// </summary>
        public decimal SettlerTotal8
        {
            get
            {
                return _settlerTotal8;
            }
            set
            {
                if (Equals(SettlerTotal8, value))
                    return;
                _settlerTotal8 = value;
                OnPropertyChanged("SettlerTotal8");
            }
        }

        private decimal _fee9;
        /// <summary>
        /// Slot 9 follows the same shape. Assignments here notify with names ending in 9, distinct
        /// from slot 10's names ending in 10 even though both share the leading digit "1" in text.
        /// </summary>
        public decimal Fee9
        {
            get
            {
                return _fee9;
            }
            set
            {
                if (Equals(Fee9, value))
                    return;
                _fee9 = value;
                OnPropertyChanged("Fee9");
            }
        }
        private decimal _GST9;

        public decimal GST9
        {
            get
            {
                return _GST9;
            }
            set
            {
                if (Equals(GST9, value))
                    return;
                _GST9 = value;
                OnPropertyChanged("GST9");
            }
        }
        private decimal _HST9;
        public decimal HST9
        {
            get
            {
                return _HST9;
            }
            set
            {
                if (Equals(HST9, value))
                    return;
                _HST9 = value;
                OnPropertyChanged("HST9");
            }
        }
        private decimal _QST9;
        public decimal QST9
        {
            get
            {
                return _QST9;
            }
            set
            {
                if (Equals(QST9, value))
                    return;
                _QST9 = value;
                OnPropertyChanged("QST9");
            }
        }
        private decimal _total9;
        /// <summary>
        /// Total9 holds only its assigned value; GST9, HST9 and QST9 do not feed into it.
        /// </summary>
        public decimal Total9
        {
            get
            {
                return _total9;
            }
            set
            {
                if (Equals(Total9, value))
                    return;
                _total9 = value;
                OnPropertyChanged("Total9");
            }
        }
        private string _STK9Settle;

        private decimal _settlerFee9;
        /// <summary>
        /// Settler amounts for slot 9 are stored separately from Fee9 through Total9.
        /// </summary>
        public decimal SettlerFee9
        {
            get
            {
                return _settlerFee9;
            }
            set
            {
                if (Equals(SettlerFee9, value))
                    return;
                _settlerFee9 = value;
                OnPropertyChanged("SettlerFee9");
            }
        }

        private decimal _settlerGST9;

        public decimal SettlerGST9
        {
            get
            {
                return _settlerGST9;
            }
            set
            {
                if (Equals(SettlerGST9, value))
                    return;
                _settlerGST9 = value;
                OnPropertyChanged("SettlerGST9");
            }
        }
        private decimal _settlerHST9;
        public decimal SettlerHST9
        {
            get
            {
                return _settlerHST9;
            }
            set
            {
                if (Equals(SettlerHST9, value))
                    return;
                _settlerHST9 = value;
                OnPropertyChanged("SettlerHST9");
            }
        }
        private decimal _settlerQST9;
        public decimal SettlerQST9
        {
            get
            {
                return _settlerQST9;
            }
            set
            {
                if (Equals(SettlerQST9, value))
                    return;
                _settlerQST9 = value;
                OnPropertyChanged("SettlerQST9");
            }
        }
        private decimal _settlerTotal9;
        /// <summary>
        /// SettlerTotal9 raises "SettlerTotal9" only when the new value differs by value from the
        /// stored one.
        /// </summary>
        public decimal SettlerTotal9
        {
            get
            {
                return _settlerTotal9;
            }
            set
            {
                if (Equals(SettlerTotal9, value))
                    return;
                _settlerTotal9 = value;
                OnPropertyChanged("SettlerTotal9");
            }
        }

        private decimal _fee10;
        /// <summary>
        /// Slot 10 is the last numbered group. Procents has 10 rows, so row index 9 is its highest
        /// row, one below this slot's number, although nothing here links a grid row to a slot.
        /// </summary>
        public decimal Fee10
        {
            get
            {
                return _fee10;
            }
            set
            {
                if (Equals(Fee10, value))
                    return;
                _fee10 = value;
                OnPropertyChanged("Fee10");
            }
        }
        private decimal _GST10;

        public decimal GST10
        {
            get
            {
                return _GST10;
            }
            set
            {
                if (Equals(GST10, value))
                    return;
                _GST10 = value;
                OnPropertyChanged("GST10");
            }
        }
        private decimal _HST10;
        public decimal HST10
        {
            get
            {
                return _HST10;
            }
            set
            {
                if (Equals(HST10, value))
                    return;
                _HST10 = value;
                OnPropertyChanged("HST10");
            }
        }
        private decimal _QST10;
        public decimal QST10
        {
            get
            {
                return _QST10;
            }
            set
            {
                if (Equals(QST10, value))
                    return;
                _QST10 = value;
                OnPropertyChanged("QST10");
            }
        }
        private decimal _total10;
        /// <summary>
        /// Total10 is stored as given and is not updated when Fee10 or the slot-10 taxes change.
        /// </summary>
        public decimal Total10
        {
            get
            {
                return _total10;
            }
            set
            {
                if (Equals(Total10, value))
                    return;
                _total10 = value;
                OnPropertyChanged("Total10");
            }
        }
        private string _STK10Settle;

        private decimal _settlerFee10;
        /// <summary>
        /// The last Settler set begins here. It shares no storage with Fee10 through Total10.
        /// </summary>
        public decimal SettlerFee10
        {
            get
            {
                return _settlerFee10;
            }
            set
            {
                if (Equals(SettlerFee10, value))
                    return;
                _settlerFee10 = value;
                OnPropertyChanged("SettlerFee10");
            }
        }

        private decimal _settlerGST10;

        public decimal SettlerGST10
        {
            get
            {
                return _settlerGST10;
            }
            set
            {
                if (Equals(SettlerGST10, value))
                    return;
                _settlerGST10 = value;
                OnPropertyChanged("SettlerGST10");
            }
        }
        private decimal _settlerHST10;
        public decimal SettlerHST10
        {
            get
            {
                return _settlerHST10;
            }
            set
            {
                if (Equals(SettlerHST10, value))
                    return;
                _settlerHST10 = value;
                OnPropertyChanged("SettlerHST10");
            }
        }
        private decimal _settlerQST10;
        public decimal SettlerQST10
        {
            get
            {
                return _settlerQST10;
            }
            set
            {
                if (Equals(SettlerQST10, value))
                    return;
                _settlerQST10 = value;
                OnPropertyChanged("SettlerQST10");
            }
        }
        private decimal _settlerTotal10;
        /// <summary>
        /// The final property in the region; like every total, it reads 0 until a caller assigns
        /// it, and it then notifies with "SettlerTotal10".
        /// </summary>
        public decimal SettlerTotal10
        {
            get
            {
                return _settlerTotal10;
            }
            set
            {
                if (Equals(SettlerTotal10, value))
                    return;
                _settlerTotal10 = value;
                OnPropertyChanged("SettlerTotal10");
            }
        }
        #endregion
    }
}
