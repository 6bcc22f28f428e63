/*
 * Defines the row models, lookup records and custom grid header cells that the suitability dialog
 * works with. Account carries each grid row's values as nullable numbers and per-column filter
 * flags, and AccountSearch mirrors it with strings for the same columns. Each header cell class
 * builds an editor or label in CreateChildElements and stores it in a static member, so the dialog
 * can reach it without walking the grid; creating another header cell replaces that reference.
 * Each editor's handlers come from a static event, and they are copied when the child is built, so
 * subscribers must be added before the grid creates its header cells. The two comparers define
 * equality by one dash-separated alias segment and by currency pair.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.Data;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using HorizontalAlignment = System.Drawing.StringAlignment;
using System.Windows;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.M4Components.Portfolio_Panel.Helpers;
using Humanizer;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Plain case-sensitive string equality between the account currency and the combo's
        /// display text, so "usd" does not match "USD". A currency must be selected first: with no
        /// selection, SelectedItem is null and the member access throws.
        /// </summary>
        private bool IsInSelectedCurrency(Account x)
        {
            return x.AccountCCY == cmbCurrency.SelectedItem.Text;
        }

        /// <summary>
        /// One grid row per account. The numeric columns are nullable so a cell can stay empty
        /// instead of showing zero, apart from PortfolioLast, which defaults to 0.
        /// </summary>
        [Serializable]
        public class Account
        {
            public string Position { get; set; }
            public string PortfolioCode { get; set; }
            public string PortfolioName { get; set; }
            public string PortfolioCCY { get; set; }
            public string AccountAlias { get; set; }
            public string AccountCCY { get; set; }
            public string CustodialAccount { get; set; }
            public string Custodian { get; set; }
            public double? AccountValue { get; set; }
            public double? AccountCash { get; set; }
            public double? PortfolioValue { get; set; }
            public double? PortfolioCash { get; set; }
            public string PortfolioSymbol { get; set; }
            public string MathOperator { get; set; }
            public double PortfolioLast { get; set; }
            public bool? OperatorSelect { get; set; }
            public string Operator { get; set; }
            public double? OperatorPrice { get; set; }
            public double? TranslatedValue { get; set; }
            public double? TranslatedCash { get; set; }
            public bool? CheckBox1 { get; set; }
            public double? Decimal1 { get; set; }
            public double? Amount1 { get; set; }
            public double? Units1 { get; set; }
            public bool? ExistingAllocSelect { get; set; }
            public double? ExistingAlloc { get; set; }
            public double? Needed { get; set; }
            public bool? SizeSelect { get; set; }
            public string Size { get; set; }
            public double? AdjSize { get; set; }
            public double? ActualAlloc { get; set; }
            public string AccountSettle { get; set; }
            /// <summary>
            /// A row passes the filter only when no flag in FilterDictionary is true. For example,
            /// {"CCY": false, "Custodian": true} gives false, while an empty dictionary gives true,
            /// so a row with no recorded filters is shown.
            /// </summary>
            public bool Filter => !FilterDictionary.Values.Any(x => x);
            /// <summary>
            /// Initialized here so Filter can read it without a null check on a freshly built row.
            /// </summary>
            public Dictionary<string, bool> FilterDictionary { get; set; } = new Dictionary<string, bool>();
            public Color OperatorColor { get; set; }
            public bool isUpdateRIC { get; set; }
            public bool isUpdateCash { get; set; }
            /// <summary>
            /// Starts white, so a row with no assigned highlight shows a plain cell.
            /// </summary>
            public Color TranslatedCurrencyCashColor { get; set; } = Color.White;
            public double? CoreProfile { get; set; }
            public double? CashNeeded { get; set; }
            public double? CashDeficiency { get; set; }
            public Color CashDeficiencyColor { get; set; }
            public double? FXToTrade { get; set; }
            public double? CurrencyCash { get; set; }
            public double? TranslatedCurrencyCash { get; set; }
            public double? ModifiedValue { get; set; }
            /// <summary>
            /// Neither list is set by the constructor, so both stay null until assigned.
            /// </summary>
            public List<CustodialAccountCash> Cashes { get; set; }
            public List<CustodialAccountRIC> RICs { get; set; }
            /// <summary>
            /// Rows start visible; the flag has to be cleared explicitly to hide one.
            /// </summary>
            public bool isShowRow { get; set; } = true;

            /// <summary>
            /// Every parameter is optional, with strings defaulting to "" and numbers and flags to
            /// null. Position, PortfolioSymbol, MathOperator, PortfolioLast, the color properties,
            /// the cash and FX fields and the two lists are not parameters, so they keep their type
            /// or initializer defaults.
            /// </summary>
            public Account(
                string PortfolioCode = "",
                string PortfolioName = "",
                string PortfolioCCY = "",
                string AccountAlias = "",
                string AccountCCY = "",
                string CustodialAccount = "",
                string Custodian = "",
                double? AccountValue = null,
                double? AccountCash = null,
                double? PortfolioValue = null,
                double? PortfolioCash = null,
                bool? OperatorSelect = null,
                string Operator = "",
                double? OperatorPrice = null,
                double? TranslatedValue = null,
                double? TranslatedCash = null,
                bool? CheckBox1 = null,
                double? Decimal1 = null,
                double? Amount1 = null,
                double? Units1 = null,
                bool? ExistingAllocSelect = null,
                double? ExistingAlloc = null,
                double? Needed = null,
                bool? SizeSelect = null,
                string Size = "",
                double? AdjSize = null,
                double? ActualAlloc = null,
                string AccountSettle = ""
 
                    )
            {
                this.PortfolioCode = PortfolioCode;
                this.PortfolioName = PortfolioName;
                this.PortfolioCCY = PortfolioCCY;
                this.AccountAlias = AccountAlias;
                this.AccountCCY = AccountCCY;
                this.CustodialAccount = CustodialAccount;
                this.Custodian = Custodian;
                this.AccountValue = AccountValue;
                this.AccountCash = AccountCash;
                this.PortfolioValue = PortfolioValue;
                this.PortfolioCash = PortfolioCash;
                this.OperatorSelect = OperatorSelect;
                this.Operator = Operator;
                this.OperatorPrice = OperatorPrice;
                this.TranslatedValue = TranslatedValue;
                this.TranslatedCash = TranslatedCash;
                this.CheckBox1 = CheckBox1;
                this.Decimal1 = Decimal1;
                this.Amount1 = Amount1;
                this.Units1 = Units1;
                this.ExistingAllocSelect = ExistingAllocSelect;
                this.ExistingAlloc = ExistingAlloc;
                this.Needed = Needed;
                this.SizeSelect = SizeSelect;
                this.Size = Size;
                this.AdjSize = AdjSize;
                this.ActualAlloc = ActualAlloc;
                this.AccountSettle = AccountSettle;
            }
        }
        /// <summary>
        /// Same columns as Account, but every numeric value is a string so free text can be held
        /// per column. Unlike Account, the constructor defaults strings to null rather than "".
        /// </summary>
        [Serializable]
        public class AccountSearch
        {
            public string Position { get; set; }
            public string PortfolioCode { get; set; }
            public string PortfolioName { get; set; }
            public string PortfolioCCY { get; set; }
            public string AccountAlias { get; set; }
            public string AccountCCY { get; set; }
            public string CustodialAccount { get; set; }
            public string Custodian { get; set; }
            public string AccountValue { get; set; }
            public string AccountCash { get; set; }
            public string PortfolioValue { get; set; }
            public string PortfolioCash { get; set; }
            public string PortfolioSymbol { get; set; }
            public string MathOperator { get; set; }
            public string PortfolioLast { get; set; }
            public bool? OperatorSelect { get; set; }
            public string Operator { get; set; }
            public string OperatorPrice { get; set; }
            public string TranslatedValue { get; set; }
            public string TranslatedCash { get; set; }
            public bool? CheckBox1 { get; set; }
            public string Decimal1 { get; set; }
            public string Amount1 { get; set; }
            public string Units1 { get; set; }
            public bool? ExistingAllocSelect { get; set; }
            public string ExistingAlloc { get; set; }
            public string Needed { get; set; }
            public bool? SizeSelect { get; set; }
            public string Size { get; set; }
            public string AdjSize { get; set; }
            public string ActualAlloc { get; set; }
            public string AccountSettle { get; set; }
            public AccountSearch(
                string PortfolioCode = null,
                string PortfolioName = null,
                string PortfolioCCY = null,
                string AccountAlias = null,
                string AccountCCY = null,
                string CustodialAccount = null,
                string Custodian = null,
                string AccountValue = null,
                string AccountCash = null,
                string PortfolioValue = null,
                string PortfolioCash = null,
                bool? OperatorSelect = null,
                string Operator = null,
                string OperatorPrice = null,
                string TranslatedValue = null,
                string TranslatedCash = null,
                bool? CheckBox1 = null,
                string Decimal1 = null,
                string Amount1 = null,
                string Units1 = null,
                bool? ExistingAllocSelect = null,
                string ExistingAlloc = null,
                string Needed = null,
                bool? SizeSelect = null,
                string Size = null,
                string AdjSize = null,
                string ActualAlloc = null,
                string AccountSettle = null

                    )
            {
                this.PortfolioCode = PortfolioCode;
                this.PortfolioName = PortfolioName;
                this.PortfolioCCY = PortfolioCCY;
                this.AccountAlias = AccountAlias;
                this.AccountCCY = AccountCCY;
                this.CustodialAccount = CustodialAccount;
                this.Custodian = Custodian;
                this.AccountValue = AccountValue;
                this.AccountCash = AccountCash;
                this.PortfolioValue = PortfolioValue;
                this.PortfolioCash = PortfolioCash;
                this.OperatorSelect = OperatorSelect;
                this.Operator = Operator;
                this.OperatorPrice = OperatorPrice;
                this.TranslatedValue = TranslatedValue;
                this.TranslatedCash = TranslatedCash;
                this.CheckBox1 = CheckBox1;
                this.Decimal1 = Decimal1;
                this.Amount1 = Amount1;
                this.Units1 = Units1;
                this.ExistingAllocSelect = ExistingAllocSelect;
                this.ExistingAlloc = ExistingAlloc;
                this.Needed = Needed;
                this.SizeSelect = SizeSelect;
                this.Size = Size;
                this.AdjSize = AdjSize;
                this.ActualAlloc = ActualAlloc;
                this.AccountSettle = AccountSettle;
            }
        }

        /// <summary>
        /// Treats two strings as equal when the dash-separated segment at index _i matches. With i
        /// = 1, "ABC-123-X" and "DEF-123-Y" are equal because both yield "123". A string with fewer
        /// than i + 1 segments makes Split's indexer throw IndexOutOfRangeException, and a null
        /// string throws as well.
        /// </summary>
        public class AliasComparer : IEqualityComparer<string>
        {
            private int _i;

            public AliasComparer(int i)
            {
                _i = i;
            }

            public bool Equals(string x, string y)
            {
                // Split is run on every comparison, so each call allocates the full segment array
                // for both strings.
                return x.Split('-')[_i] == y.Split('-')[_i];
            }

            public int GetHashCode(string obj)
            {
                // Hashes the same segment that Equals compares, so equal strings always hash
                // alike, as HashSet and Distinct require.
                return obj.Split('-')[_i].GetHashCode();
            }
        }
        /// <summary>
        /// One cash balance of a custodial account in a single currency, with the symbol and
        /// operator used to translate it into the account currency.
        /// </summary>
        [Serializable]
        public class CustodialAccountCash
        {
            public string Account { get; set; }
            public double Value { get; set; }
            public string Currency { get; set; }
            public string AccountCurrency { get; set; }
            public string TranslationSymbol { get; set; }
            public string MathOperator { get; set; }
            public double TranslationValue { get; set; }
            /// <summary>
            /// Starts at 1 rather than the numeric default of 0, so an entry whose price was never
            /// set holds 1.
            /// </summary>
            public double Last { get; set; } = 1;
        }
        /// <summary>
        /// One instrument holding of a custodial account: quantity, price and value in the
        /// instrument currency, plus the FX rate, multiplier and data-feed symbol used to express
        /// it in the account currency.
        /// </summary>
        [Serializable]
        public class CustodialAccountRIC
        {
            public string RIC { get; set; }
            public string Description { get; set; }
            public double Quantity { get; set; }
            public double Last { get; set; }
            public double Posy_Value { get; set; }
            public string CCY { get; set; } //Currency of Symbol's RIC
            public string Acct_CCY { get; set; }
            public double FX { get; set; }
            public double Acct_Value { get; set; }
            public string DataFeedSymbol { get; set; }
            public double Multiplier { get; set; }
            public string TranslationSymbol { get; set; }
            public string MathOperator { get; set; }
            public string Account { get; set; }
        }

        /// <summary>
        /// A quote for one symbol name, with a flag recording whether it has been updated.
        /// </summary>
        public class Symbol
        {
            public string Name { get; set; }
            public double Last { get; set; }
            public bool IsUpdate { get; set; }
        }

        /// <summary>
        /// Header cell that hosts a text box for the existing-allocation column instead of a plain
        /// caption.
        /// </summary>
        public class ExistingAllocHeaderElement : GridHeaderCellElement
        {
            public static event KeyEventHandler ExistingAllocValueChanged;
            public static RadTextBoxElement txtExistingAlloc;
            public ExistingAllocHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
            {
                this.TextAlignment = ContentAlignment.TopCenter;
            }
            protected override void CreateChildElements()
            {
                base.CreateChildElements();
                // Each header cell built replaces this static reference, so it always points at
                // the most recently created text box.
                txtExistingAlloc = new RadTextBoxElement();

                txtExistingAlloc.Name = "clmnExistingAlloc";
                // Inside the declaring class the event name reads the current delegate list, so
                // only handlers already subscribed at this moment are attached; handlers added
                // later never reach this text box.
                txtExistingAlloc.KeyUp += ExistingAllocValueChanged;

                // Seeded from the dialog's static _existingAlloc, so a header that the grid
                // rebuilds shows the last entered value instead of an empty box.
                txtExistingAlloc.Text = TalnetorSuitabilityDialog._existingAlloc;
                this.Children.Add(txtExistingAlloc);
            }

            /// <summary>
            /// Reporting the base header type lets the theme style this cell like an ordinary
            /// header cell instead of looking for styles of the derived type.
            /// </summary>
            protected override Type ThemeEffectiveType
            {
                get
                {
                    return typeof(GridHeaderCellElement);
                }
            }
        }
    }
    /// <summary>
    /// One dated price for a RIC, kept in public fields so the XML serializer, which the document
    /// imports, can read and write it.
    /// </summary>
    [Serializable]
    public class PortfolioHoldingsPrivateinvPrice
    {
        public DateTime Date;
        public string RIC;
        public double Price;

    }

    /// <summary>
    /// Shape of one account row read from or written to a CSV file. Size is a non-nullable double,
    /// so it is 0 when not set.
    /// </summary>
    public class AccountCSV
    {
        public string PortfolioName { get; set; }
        public string AccountAlias { get; set; }
        public string CustodialAccount { get; set; }
        public string CCY { get; set; }
        public double Size { get; set; }
        
    }
    /// <summary>
    /// Wrapper holding a single last price value.
    /// </summary>
    public class LastPriceClass
    {
        public double LastPrice { get; set; }
    }

    /// <summary>
    /// Describes how to convert FROM_CCY into TO_CCY: the quote Symbol together with the operation
    /// and math symbol to apply to it.
    /// </summary>
    [Serializable]
    public class TranslationSymbol
    {
        public string FROM_CCY { get; set; }
        public string TO_CCY { get; set; }
        public string Operation { get; set; }
        public string MathSymbol { get; set; }
        public string Symbol { get; set; }
    }
    /// <summary>
    /// Two translation entries are equal when both currencies match, whatever their Operation,
    /// MathSymbol or Symbol. Distinct therefore keeps only the first entry for each currency pair.
    /// </summary>
    class TranslationSymbolComparer : IEqualityComparer<TranslationSymbol>
    {
        public bool Equals(TranslationSymbol x, TranslationSymbol y)
        {
            // Same reference, including two nulls, counts as equal before any member is read.
            if (Object.ReferenceEquals(x, y)) return true;

            if (x is null || y is null)
                return false;

            return x.FROM_CCY == y.FROM_CCY && x.TO_CCY == y.TO_CCY;
        }

        /// <summary>
        /// XOR makes USD→EUR and EUR→USD hash alike; Equals still separates them because it
        /// compares direction. A null FROM_CCY or TO_CCY throws here.
        /// </summary>
        public int GetHashCode(TranslationSymbol obj) => obj.FROM_CCY.GetHashCode() ^ obj.TO_CCY.GetHashCode();
    }

    /// <summary>
    /// Maps a RIC to its data-feed symbol for one custodian link, with the multiplier kept both as
    /// text and as a decimal number.
    /// </summary>
    [Serializable]
    public class RICWithDataFeed
    {
        public int RICToCustodianId { get; set; }
        public string RIC { get; set; }
        public string DataFeedSymbol { get; set; }
        public string Multiplier { get; set; }
        public decimal MultiplierNumber { get; set; }
        
    }
    /// <summary>
    /// Two lists that start empty, so both can be added to right away after deserialization or
    /// construction.
    /// </summary>
    [Serializable]
    public class CustodialTemplate2Lists
    {
        public List<CustodialTemplate> CustodialPortfolios = new List<CustodialTemplate>();
        public List<CustodialTemplate> AllData = new List<CustodialTemplate>();
    }

    /// <summary>
    /// One row of a custodial holdings import: portfolio and account identity, the RIC with its
    /// size, currency, cost and date. Multiplier stays as text here.
    /// </summary>
    [Serializable]
    public class CustodialTemplate
    {
        public string Portfolio;
        public string Portfolio_Name;
        public string Portfolio_CCY;
        public string Account_Alias;
        public string Account_CCY;
        public string Custodial_Account;
        public string Custodian;
        public string RIC;
        public double Position_Size;
        public string Position_CCY;
        public string Instrument_Name;
        public string Multiplier;
        public DateTime Date;
        public double Position_Cost;


    }
    /// <summary>
    /// Adds the asset class, sub-asset and data-feed symbol to a template row.
    /// </summary>
    public class CustodialTemplateWithAsset : CustodialTemplate
    {
        public string Asset;
        public string SubAsset;
        public string DataFeedSymbol;
    }

    [Serializable]
    public class CustodialPortfolioFilter
    {
        public string Name { get; set; }
        public string Portfolio { get; set; }
       
    }
    /// <summary>
    /// Header cell that hosts a spin editor, letting a numeric value be entered in the column
    /// header.
    /// </summary>
    public class NumericUpDownElement : GridHeaderCellElement
    {
        public static event EventHandler NumericValueChanged;

        public NumericUpDownElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }

        public static RadSpinEditorElement numeric { get; set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // The static property is replaced each time a header cell is built, so it refers to
            // the newest spin editor only.
            numeric = new RadSpinEditorElement();
            numeric.AutoSize = true;
            numeric.Name = "Numeric Title";
            // As with the other header cells, only handlers already subscribed to
            // NumericValueChanged at this point are attached to this editor.
            numeric.ValueChanged += NumericValueChanged;
            // Two decimal places with a floor of 0, so negative values cannot be entered.
            numeric.DecimalPlaces = 2;
            numeric.MinValue = 0;
            this.Children.Add(numeric);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridHeaderCellElement);
            }
        }
    }
    /// <summary>
    /// Header cell that hosts a text box for the operator column. Unlike the existing-allocation
    /// header, it starts empty each time it is rebuilt.
    /// </summary>
    public class OperatorHeaderElement : GridHeaderCellElement
    {
        public static event KeyEventHandler OperatorValueChanged;
        public static RadTextBoxElement txtOperator;
        public OperatorHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            txtOperator = new RadTextBoxElement();

            txtOperator.Name = "clmnOperator";

            // KeyUp handlers are copied from the static event now, so subscribe before the header
            // is created.
            txtOperator.KeyUp += OperatorValueChanged;

            this.Children.Add(txtOperator);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridHeaderCellElement);
            }
        }
    }
    /// <summary>
    /// Header cell that hosts a drop-down of size-adjustment choices for the size column.
    /// </summary>
    public class ComboBoxHeaderElement : GridHeaderCellElement
    {
        public static event EventHandler RadDropDownListValueChanged;
        public ComboBoxHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }
        public static RadDropDownListElement comboBox { get; set; }
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            comboBox = new RadDropDownListElement();

            comboBox.Name = "clmnSize";

            // A new list is bound on each build, so the selection is not carried over when the
            // header is recreated; the first entry, "Unadjusted", is the one shown after binding.
            comboBox.DataSource = new BindingList<string>()
                {
                    "Unadjusted",
                    "Upper integer",
                    "Lower integer",
                    "Upper Board Lot",
                    "Lower Board Lot"
                };

            // Only handlers subscribed to RadDropDownListValueChanged before this call receive the
            // drop-down's value changes.
            comboBox.ValueChanged += RadDropDownListValueChanged;

            this.Children.Add(comboBox);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridHeaderCellElement);
            }
        }
    }
      
      
    /// <summary>
    /// Header cell that shows a label in the operator-price column, so the header displays text
    /// rather than taking input.
    /// </summary>
    public class OperatorPriceHeaderElement : GridHeaderCellElement
    {
        public static event KeyEventHandler OperatorPriceValueChanged;
        public static RadLabelElement txtOperatorPrice { get; set; }
        public OperatorPriceHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            this.TextAlignment = ContentAlignment.TopCenter;
        }
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // The static property keeps the newest label, so text set through it appears only in
            // the most recently created header cell.
            txtOperatorPrice = new Telerik.WinControls.UI.RadLabelElement();

            txtOperatorPrice.Name = "clmnOperatorSize";
            txtOperatorPrice.TextAlignment = ContentAlignment.MiddleLeft;

            this.Children.Add(txtOperatorPrice);
        }

        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(GridHeaderCellElement);
            }
        }
    }
}
