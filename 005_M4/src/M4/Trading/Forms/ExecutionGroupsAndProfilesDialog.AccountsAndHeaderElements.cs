/*
 * Holds row models for an accounts grid and custom grid header cells that host editors. Account
 * keeps its value columns as nullable numbers, and AccountSearch keeps the same columns as
 * strings. In both, each notifying setter skips unchanged values and raises PropertyChanged so
 * bound cells refresh, and the Size setter also recomputes SizeColor. Account's OperatorPrice
 * setter also recomputes OperatorColor. Each header element builds one editor in
 * CreateChildElements, stores it in a static property or field, and attaches it to a static event,
 * so handlers must subscribe to that event before the header's children are created. AliasComparer
 * treats two strings as equal when their text before the first hyphen matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Row model with typed values. Most columns are backed by a private field whose setter
        /// raises PropertyChanged under the property's own name, which a bound grid needs in order
        /// to redraw just that cell.
        /// </summary>
        [Serializable]
        [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        public class Account : INotifyPropertyChanged
        {
            public string Position { get; set; }
            /// <summary>
            /// Computed on each read from FilterDictionary and never stored or notified. It is true
            /// when no entry is true, so an empty dictionary gives true. For example, {"A": false,
            /// "B": true} gives false.
            /// </summary>
            public bool Filter
            {
                get
                {
                    return !FilterDictionary.Values.Any(x => x);
                }
            }

            /// <summary>
            /// These auto-properties raise no PropertyChanged, unlike the backed properties below,
            /// so listeners are not told when they change.
            /// </summary>
            public bool IsSelected { get; set; }
            /// <summary>
            /// Written by the OperatorPrice setter whenever a non-null price replaces another
            /// non-null price, and otherwise left at its last value.
            /// </summary>
            public Color OperatorColor { get; set; }
            /// <summary>
            /// Written by the Size setter on every real change, so it always matches the latest
            /// Size text.
            /// </summary>
            public Color SizeColor { get; set; }
            /// <summary>
            /// Starts empty rather than null, so Filter can be read on a fresh row. Replacing it
            /// with null would make Filter throw on Values.
            /// </summary>
            public Dictionary<string, bool> FilterDictionary { get; set; } = new Dictionary<string, bool>();
            /// <summary>
            /// Default to 0 instead of null, so a fresh row reads as zero in these two members
            /// until they are assigned.
            /// </summary>
            public double? UnitsMath { get; set; } = 0;
            public double? Unit1sMath { get; set; } = 0;
            private bool DeferRefresh { get; set; } = true;
            /// <summary>
            /// Every argument except Position goes through its property setter, so the equality
            /// guards and color rules apply during construction. For example, the default Size ""
            /// differs from the initial null, so SizeColor becomes White. OperatorColor stays unset
            /// because the old price is still null. No PropertyChanged handler can be attached yet,
            /// so these notifications reach nobody. Test is not a parameter and starts null.
            /// </summary>
            public Account(bool? Select = false, string Alias = "", string Number = "", string Currency = "", double? Value = null, double? Cash = null, bool? OperatorSelect = null, string Operator = "", double? OperatorPrice = null, double? TranslatedValue = null, double? TranslatedCash = null, string Position = "", double? Procent = null, double? Ratio = null, double? Amount = null, double? Units = null, bool? CheckBox1 = null, double? Decimal1 = null, double? Amount1 = null, double? Units1 = null, string Size = "", bool? SizeSelect = null, string BoardLot = "", bool? BoardLotSelect = null)

            {
                this.Select = Select;
                this.Alias = Alias;
                this.Number = Number;
                this.Currency = Currency;
                this.Value = Value;
                this.OperatorSelect = OperatorSelect;
                this.Operator = Operator;
                this.OperatorPrice = OperatorPrice;
                this.TranslatedValue = TranslatedValue;
                this.TranslatedCash = TranslatedCash;
                this.Cash = Cash;
                this.Position =  Position;
                this.Procent = Procent;
                this.Ratio = Ratio;
                this.Amount = Amount;
                this.Units = Units;
                this.CheckBox1 = CheckBox1;
                this.Decimal1 = Decimal1;
                this.Amount1 = Amount1;
                this.Units1 = Units1;
                this.Size = Size;
                this.SizeSelect = SizeSelect;
                this.BoardLot = BoardLot;
                this.BoardLotSelect = BoardLotSelect;
            }

            #region Select

            private bool? _select;

            public bool? Select
            {
                get { return _select; }
                set
                {
                    // The static object.Equals compares the boxed values, so null against null or
                    // two equal values return early. Repeated assignments of the same value
                    // therefore raise no notification, and the same guard is used by the other
                    // guarded setters.
                    if (Equals(Select, value)) return;
                    _select = value;
                    OnPropertyChanged("Select");
                }
            }
            #endregion Select

            #region Alias

            private string _alias ;

            public string Alias
            {
                get { return _alias; }
                set
                {
                    if (Equals(Alias, value)) return;
                    _alias = value;
                    OnPropertyChanged("Alias");
                }
            }
            #endregion Alias

            #region Number

            private string _number ;

            public string Number
            {
                get { return _number; }
                set
                {
                    if (Equals(Number, value)) return;
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
            #endregion Number

            #region Currency

            private string _currency ;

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
            #endregion Currency

            #region Value

            private double? _value;

            public double? Value
            {
                get { return _value; }
                set
                {
                    if (Equals(Value, value)) return;
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
            #endregion Value

            #region Cash

            private double? _cash ;

            public double? Cash
            {
                get { return _cash; }
                set
                {
                    if (Equals(Cash, value)) return;
                    _cash = value;
                    OnPropertyChanged("Cash");
                }
            }
            #endregion Cash

            #region OperatorSelect
           
            private bool? _operatorSelect ;

        public bool? OperatorSelect
            {
                get { return _operatorSelect; }
                set
                {
                    if (Equals(OperatorSelect, value)) return;
                    _operatorSelect = value;
                    OnPropertyChanged("OperatorSelect");
                }
            }
            #endregion OperatorSelect

            #region Operator

            private string _operator ;

            public string Operator
            {
                get { return _operator; }
                set
                {
                    // This setter has no equality guard, so assigning the same text again still
                    // raises PropertyChanged.
                    _operator = value;
                    OnPropertyChanged("Operator");
                }
            }
            #endregion Operator

            #region OperatorPrice

            private double? _operatorPrice ;

            
            public double? OperatorPrice
            {
                get { return _operatorPrice; }
                set
                {
                    if (Equals(OperatorPrice, value)) return;
                    // The color compares the new price with the previous one, so it must run
                    // before the field is overwritten. If either the old or the new price is null,
                    // the previous color is kept. For example, going from 10 to 12 gives Lime, and
                    // then going to 11 gives Red.
                    if (_operatorPrice != null && value!=null)
                    {
                        // Equal prices already returned at the guard, so reaching the false branch
                        // means the price went strictly down.
                        OperatorColor = value > _operatorPrice ? Color.Lime : Color.Red;
                    }
                    _operatorPrice = value;
                    OnPropertyChanged("OperatorPrice");
                }
            }
            #endregion OperatorPrice

            #region TranslatedValue

            private double? _translatedValue ;

            public double? TranslatedValue
            {
                get { return _translatedValue; }
                set
                {
                    if (Equals(TranslatedValue, value)) return;
                    _translatedValue = value;
                    OnPropertyChanged("TranslatedValue");
                }
            }
            #endregion TranslatedValue

            #region TranslatedCash

            private double? _translatedCash ;

           
            public double? TranslatedCash
            {
                get { return _translatedCash; }
                set
                {
                    if (Equals(TranslatedCash, value)) return;
                    _translatedCash = value;
                    OnPropertyChanged("TranslatedCash");
                }
            }
            #endregion TranslatedCash

            #region SharesPercent

            private double? _procent ;

            public double? Procent
            {
                get { return _procent; }
                set
                {
                    if (Equals(Procent, value)) return;
                    _procent = value;
                    OnPropertyChanged("Procent");
                }
            }
            #endregion SharesPercent

            #region Ratio

            private double? _ratio;

            public double? Ratio
            {
                get { return _ratio; }
                set
                {
                    if (Equals(Ratio, value)) return;
                    _ratio = value;
                    OnPropertyChanged("Ratio");
                }
            }
            #endregion Ratio

            #region Shares

            private double? _amount ;
           
            public double? Amount
            {
                get { return _amount; }
                set
                {
                    if (Equals(Amount, value)) return;
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
            #endregion Shares

            #region  Units

            private double? _units ;

           
            public double? Units
            {
                get { return _units; }
                set
                {
                    if (Equals(Units, value)) return;
                    _units = value;
                    OnPropertyChanged("Units");
                }
            }
            #endregion Units

            #region CheckBox1

            private bool? _checkBox1 ;


            public bool? CheckBox1
            {
                get { return _checkBox1; }
                set
                {
                    if (Equals(CheckBox1, value)) return;
                    _checkBox1 = value;
                    OnPropertyChanged("CheckBox1");
                }
            }
            #endregion CheckBox1

            #region Decimal1

            private double? _decimal1 ;

           
            public double? Decimal1
            {
                get { return _decimal1; }
                set
                {
                    if (Equals(Decimal1, value)) return;
                    _decimal1 = value;
                    OnPropertyChanged("Decimal1");
                }
            }
            #endregion Decimal1

            #region Amount1

            private double? _amount1 ;

            
            public double? Amount1
            {
                get { return _amount1; }
                set
                {
                    if (Equals(Amount1, value)) return;
                    _amount1 = value;
                    OnPropertyChanged("Amount1");
                }
            }
            #endregion Amount1

            #region Units1

            private double? _untits1 ;

            public double? Units1
            {
                get { return _untits1; }
                set
                {
                    if (Equals(Units1, value)) return;
                    _untits1 = value;
                    OnPropertyChanged("Units1");
                }
            }
            #endregion Units1

            #region Size

            private string _size ;
           
            public string Size
            {
                get { return _size; }
                set
                {
                    if (Equals(Size, value)) return;
                    _size = value;
                    // These are exact, case-sensitive matches against two of the strings offered
                    // by ComboBoxHeaderElement. Every other value, including "Unadjusted", the
                    // board-lot choices and null, gives White. SizeColor is set before the
                    // notification so handlers see the new color.
                    if (value == "Upper integer")
                    {
                        SizeColor = Color.Lime;
                    }
                    else if (value == "Lower integer")
                    {
                        SizeColor = Color.Red;
                    }
                    else
                    {
                        SizeColor = Color.White;
                    }
                    OnPropertyChanged("Size");
                }
            }
            #endregion Size

            #region SizeSelect
            private bool? _sizeSelect ;

            
                public bool? SizeSelect
            {
                    get { return _sizeSelect; }
                    set
                    {
                        if (Equals(SizeSelect, value)) return;
                        _sizeSelect = value;
                        OnPropertyChanged("SizeSelect");
                    }
            }
            #endregion SizeSelect

            #region Test

            /// <summary>
            /// Not set by the constructor, so it stays null until assigned. It raises
            /// PropertyChanged like the other guarded properties.
            /// </summary>
            private string _test;

            public string Test
            {
                get { return _test; }
                set
                {
                    if (Equals(Test, value)) return;
                    _test = value;
                    OnPropertyChanged("Test");
                }
            }
            #endregion Test

            #region  BoardLot
            private string _boardLot ;

            public string BoardLot
            {
                get { return _boardLot; }
                set
                {
                    if (Equals(BoardLot, value)) return;
                    _boardLot = value;
                    OnPropertyChanged("BoardLot");
                }
            }
            #endregion BoardLot

            #region BoardLotSelectCheckbox
            private bool? _boardLotSelect ;

            public bool? BoardLotSelect
            {
                get { return _boardLotSelect; }
                set
                {
                    if (Equals(BoardLotSelect, value)) return;
                    _boardLotSelect = value;
                    OnPropertyChanged("BoardLotSelect");
                }
            }
            #endregion BoardLotSelectCheckbox

            #region INotifyPropertyChanged Members

            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The null-conditional invoke makes this a no-op when nobody is subscribed. The name
            /// passed must match the property name exactly for binding to update, so renaming a
            /// property also means changing its string literal.
            /// </summary>
            protected virtual void OnPropertyChanged(string name, bool force = false)
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
            #endregion

        }

        /// <summary>
        /// Mirrors Account's columns but holds every value column as a string, so values are kept
        /// as entered with no numeric parsing. It has no FilterDictionary, Filter, Test or
        /// UnitsMath members, and its OperatorPrice setter does not touch OperatorColor.
        /// </summary>
        [System.Reflection.Obfuscation(Feature = "renaming", ApplyToMembers = true)]
        private class AccountSearch : INotifyPropertyChanged
        {

            public string Position { get; set; }

            public bool IsSelected { get; set; }
            public Color OperatorColor { get; set; }
            public Color SizeColor { get; set; }
            private bool DeferRefresh { get; set; } = true;
            /// <summary>
            /// Every parameter defaults to null, unlike Account's empty strings, so an unset column
            /// stays null. The parameter Boardlot feeds BoardLot. For example, with Size left null
            /// the Size guard returns early, so SizeColor keeps the default Color.Empty rather than
            /// becoming White.
            /// </summary>
            public AccountSearch(bool? Select = null, string Alias = null, string Number = null, string Currency = null, string Value = null, string Cash = null, bool? OperatorSelect = null, string Operator = null, string OperatorPrice = null, string TranslatedValue = null, string TranslatedCash = null, string Position = null, string Procent = null, string Ratio = null, string Amount = null, string Units = null, bool? CheckBox1 = null, string Decimal1 = null, string Amount1 = null, string Units1 = null, string Size = null, bool? SizeSelect = null, string Boardlot = null, bool? BoardLotSelect = null)

            {
                this.Select = Select;
                this.Alias = Alias;
                this.Number = Number;
                this.Currency = Currency;
                this.Value = Value;
                this.OperatorSelect = OperatorSelect;
                this.Operator = Operator;
                this.OperatorPrice = OperatorPrice;
                this.TranslatedValue = TranslatedValue;
                this.TranslatedCash = TranslatedCash;
                this.Cash = Cash;
                this.Position = Position;
                this.Procent = Procent;
                this.Ratio = Ratio;
                this.Amount = Amount;
                this.Units = Units;
                this.CheckBox1 = CheckBox1;
                this.Decimal1 = Decimal1;
                this.Amount1 = Amount1;
                this.Units1 = Units1;
                this.Size = Size;
                this.SizeSelect = SizeSelect;
                this.BoardLot = Boardlot;
                this.BoardLotSelect = BoardLotSelect;
            }

            #region Select

            private bool? _select ;

            public bool? Select
            {
                get { return _select; }
                set
                {
                    if (Equals(Select, value)) return;
                    _select = value;
                    OnPropertyChanged("Select");
                }
            }
            #endregion Select

            #region Alias

            private string _alias ;

            public string Alias
            {
                get { return _alias; }
                set
                {
                    if (Equals(Alias, value)) return;
                    _alias = value;
                    OnPropertyChanged("Alias");
                }
            }
            #endregion Alias

            #region Number

            private string _number ;

            public string Number
            {
                get { return _number; }
                set
                {
                    if (Equals(Number, value)) return;
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
            #endregion Number

            #region Currency

            private string _currency;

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
            #endregion Currency

            #region Value

            private string _value ;

            public string Value
            {
                get { return _value; }
                set
                {
                    if (Equals(Value, value)) return;
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
            #endregion Value

            #region Cash

            private string _cash ;

            public string Cash
            {
                get { return _cash; }
                set
                {
                    if (Equals(Cash, value)) return;
                    _cash = value;
                    OnPropertyChanged("Cash");
                }
            }
            #endregion Cash

            #region OperatorSelect

            private bool? _operatorSelect ;

            public bool? OperatorSelect
            {
                get { return _operatorSelect; }
                set
                {
                    if (Equals(OperatorSelect, value)) return;
                    _operatorSelect = value;
                    OnPropertyChanged("OperatorSelect");
                }
            }
            #endregion OperatorSelect

            #region Operator

            private string _operator ;

            public string Operator
            {
                get { return _operator; }
                set
                {
                    // Like Account.Operator, this setter has no equality guard, so it notifies on
                    // every assignment.
                    _operator = value;
                    OnPropertyChanged("Operator");
                }
            }
            #endregion Operator

            #region OperatorPrice

            private string _operatorPrice ;

            public string OperatorPrice
            {
                get { return _operatorPrice; }
                set
                {
                    // Here the price is text, so Equals is an ordinal string comparison. For
                    // example, "1.0" and "1" count as different and both notify, and no color is
                    // derived.
                    if (Equals(OperatorPrice, value)) return;

                    _operatorPrice = value;
                    OnPropertyChanged("OperatorPrice");
                }
            }
            #endregion OperatorPrice

            #region TranslatedValue

            private string _translatedValue ;

            public string TranslatedValue
            {
                get { return _translatedValue; }
                set
                {
                    if (Equals(TranslatedValue, value)) return;
                    _translatedValue = value;
                    OnPropertyChanged("TranslatedValue");
                }
            }
            #endregion TranslatedValue

            #region TranslatedCash

            private string _translatedCash ;

            public string TranslatedCash
            {
                get { return _translatedCash; }
                set
                {
                    if (Equals(TranslatedCash, value)) return;
                    _translatedCash = value;
                    OnPropertyChanged("TranslatedCash");
                }
            }
            #endregion TranslatedCash

            #region SharesPercent

            private string _procent ;

            public string Procent
            {
                get { return _procent; }
                set
                {
                    if (Equals(Procent, value)) return;
                    _procent = value;
                    OnPropertyChanged("Procent");
                }
            }
            #endregion SharesPercent

            #region Ratio

            private string _ratio ;

            public string Ratio
            {
                get { return _ratio; }
                set
                {
                    if (Equals(Ratio, value)) return;
                    _ratio = value;
                    OnPropertyChanged("Ratio");
                }
            }
            #endregion Ratio

            #region Shares

            private string _amount ;

            public string Amount
            {
                get { return _amount; }
                set
                {
                    if (Equals(Amount, value)) return;
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
            #endregion Shares

            #region  Units

            private string _units ;

            public string Units
            {
                get { return _units; }
                set
                {
                    if (Equals(Units, value)) return;
                    _units = value;
                    OnPropertyChanged("Units");
                }
            }
            #endregion Units

            #region CheckBox1

            private bool? _checkBox1 ;

            public bool? CheckBox1
            {
                get { return _checkBox1; }
                set
                {
                    if (Equals(CheckBox1, value)) return;
                    _checkBox1 = value;
                    OnPropertyChanged("CheckBox1");
                }
            }
            #endregion CheckBox1

            #region Decimal1

            private string _decimal1 ;

            public string Decimal1
            {
                get { return _decimal1; }
                set
                {
                    if (Equals(Decimal1, value)) return;
                    _decimal1 = value;
                    OnPropertyChanged("Decimal1");
                }
            }
            #endregion Decimal1

            #region Amount1

            private string _amount1;

            public string Amount1
            {
                get { return _amount1; }
                set
                {
                    if (Equals(Amount1, value)) return;
                    _amount1 = value;
                    OnPropertyChanged("Amount1");
                }
            }
            #endregion Amount1

            #region Units1

            private string _untits1;

            public string Units1
            {
                get { return _untits1; }
                set
                {
                    if (Equals(Units1, value)) return;
                    _untits1 = value;
                    OnPropertyChanged("Units1");
                }
            }
            #endregion Units1

            #region Size

            private string _size ;

            public string Size
            {
                get { return _size; }
                set
                {
                    if (Equals(Size, value)) return;
                    _size = value;
                    // Same mapping as Account.Size: "Upper integer" gives Lime, "Lower integer"
                    // gives Red, and anything else non-null gives White.
                    if (value == "Upper integer")
                    {
                        SizeColor = Color.Lime;
                    }
                    else if (value == "Lower integer")
                    {
                        SizeColor = Color.Red;
                    }
                    else
                    {
                        SizeColor = Color.White;
                    }
                    OnPropertyChanged("Size");
                }
            }
            #endregion Size

            #region SizeSelect
            private bool? _sizeSelect ;

            public bool? SizeSelect
            {
                get { return _sizeSelect; }
                set
                {
                    if (Equals(SizeSelect, value)) return;
                    _sizeSelect = value;
                    OnPropertyChanged("SizeSelect");
                }
            }
            #endregion SizeSelect

            #region  BoardLot
            private string _boardLot ;

            public string BoardLot
            {
                get { return _boardLot; }
                set
                {
                    if (Equals(BoardLot, value)) return;
                    _boardLot = value;
                    OnPropertyChanged("BoardLot");
                }
            }
            #endregion BoardLot

            #region BoardLotSelectCheckbox
            private bool? _boardLotSelect ;

            public bool? BoardLotSelect
            {
                get { return _boardLotSelect; }
                set
                {
                    if (Equals(BoardLotSelect, value)) return;
                    _boardLotSelect = value;
                    OnPropertyChanged("BoardLotSelect");
                }
            }
            #endregion BoardLotSelectCheckbox
            #region INotifyPropertyChanged Members


            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Same contract as Account's version: the name must match the property so a bound grid
            /// refreshes the right cell.
            /// </summary>
            protected   virtual void OnPropertyChanged(string name, bool force = false)
            {
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
            #endregion
        }
        /// <summary>
        /// Plain holder of an account number and four numeric columns. It has no change
        /// notification, so edits to an instance are not seen by any binding.
        /// </summary>
        private class CsvFile
        {
           public string Number { get; set; }
          
            public double Procent { get; set; }
          
            public double Ratio { get; set; }
           
            public double Amount { get; set; }
            
            public double Unit { get; set; }
        }
    }

    /// <summary>
    /// Groups strings by the part before the first hyphen, so "ABC-1" and "ABC-2" are equal, and so
    /// are "ABC" and "ABC-1".
    /// </summary>
    public class AliasComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            // Split returns the whole string when there is no hyphen, and "" for an empty string.
            // Both arguments must be non-null because Split is called on each.
            return x.Split('-')[0] == y.Split('-')[0];
        }
        public int GetHashCode(string obj)
        {
            // Hashes the same prefix that Equals compares, so strings that are equal also share a
            // hash code, as dictionaries and Distinct require.
            return obj.Split('-')[0].GetHashCode();
        }
    }
    /// <summary>
    /// Wraps one boolean, set through the constructor or the property.
    /// </summary>
    public class SelectProfile
    {
        public bool Select { get; set; }

        public SelectProfile(bool select)
        {
            Select = select;
        }
       
    }
    /// <summary>
    /// Grid header cell whose child is a spin editor. Its value changes go out through the static
    /// NumericValueChanged event.
    /// </summary>
    public class NumericUpDownElement : GridHeaderCellElement
    {
        /// <summary>
        /// Static, so one invocation list is shared by every instance. It is copied into the editor
        /// when the children are created, which means handlers added after that are not attached to
        /// an existing editor.
        /// </summary>
        public static event EventHandler NumericValueChanged;
        public NumericUpDownElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            TextAlignment = ContentAlignment.TopCenter;
        }
        /// <summary>
        /// Static, so it points at the editor of the most recently built header. A later header
        /// instance replaces it, and the earlier editor can no longer be reached through this
        /// property.
        /// </summary>
        public static RadSpinEditorElement numeric { get; set; }
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            numeric = new RadSpinEditorElement();
            numeric.AutoSize = true;
            numeric.Name = "Numeric Title";
            // This attaches the event's current delegate, captured now. If the event has no
            // subscribers yet, it adds null and the editor reports nothing.
            numeric.ValueChanged += NumericValueChanged;
            // Values are shown with two decimals, and MinValue is set to zero.
            numeric.DecimalPlaces = 2;
            numeric.MinValue = decimal.Zero;
            Children.Add(numeric);

        }
        /// <summary>
        /// Returning the base header type lets the active theme style this cell like an ordinary
        /// header.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridHeaderCellElement); }
        }
    
    }
    /// <summary>
    /// Header cell with a drop-down list of sizing choices. Its selection changes go out through
    /// the static RadDropDownListValueChanged event, which must be subscribed before the children
    /// are created.
    /// </summary>
    public class ComboBoxHeaderElement : GridHeaderCellElement
    {
        public static event EventHandler RadDropDownListValueChanged;
        public ComboBoxHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            TextAlignment = ContentAlignment.TopCenter;

        }
        /// <summary>
        /// Static, so it points at the drop-down of the last header built, and each new instance
        /// replaces it.
        /// </summary>
        public static RadDropDownListElement comboBox { get; set; }
       
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            comboBox = new RadDropDownListElement();
            comboBox.Name = "clmnSize";
            // A new list is made for each header. "Upper integer" and "Lower integer" are the
            // exact strings that make the Size setters choose Lime and Red.
            comboBox.DataSource = new BindingList<string> { "Unadjusted", "Upper integer", "Lower integer", "Upper Board Lot", "Lower Board Lot" };
            // Attaches the event's delegate as it stands now. Handlers added to the event after
            // this line are not attached to this drop-down.
            comboBox.ValueChanged += RadDropDownListValueChanged;
            Children.Add(comboBox);
        }
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridHeaderCellElement); }
        }
        
    }
   /// <summary>
   /// Pairs a profile string with a decimal account value. It has no behavior of its own.
   /// </summary>
   public class SameAccount
    {
        public string Profile { get; set; }
        public decimal Account { get; set; }
    }
    /// <summary>
    /// Same pattern as ComboBoxHeaderElement, with its own static event and static drop-down.
    /// Because these are separate statics, subscribers of one class never receive changes from the
    /// other.
    /// </summary>
    public class BoardLotComboBoxHeaderElement : GridHeaderCellElement
    {
        public static event EventHandler RadDropDownListValueChanged;
        public BoardLotComboBoxHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            TextAlignment = ContentAlignment.TopCenter;

        }
        public static RadDropDownListElement comboBox { get; set; }

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            comboBox = new RadDropDownListElement();
            comboBox.Name = "clmnBoardLot";
            // Lists only the unadjusted and the two board-lot choices, which are a subset of the
            // sizing list above.
            comboBox.DataSource = new BindingList<string> { "Unadjusted", "Upper Board Lot", "Lower Board Lot" };
            comboBox.ValueChanged += RadDropDownListValueChanged;
            Children.Add(comboBox);
        }
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridHeaderCellElement); }
        }

    }
    /// <summary>
    /// Header cell hosting a text box. Keystrokes go out through the static OperatorValueChanged
    /// event.
    /// </summary>
    public class OperatorHeaderElement : GridHeaderCellElement
    {
        public OperatorHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            TextAlignment = ContentAlignment.TopCenter;

        }

        /// <summary>
        /// A public static field, not a property, so any code can replace it. Each header build
        /// also overwrites it with a new text box.
        /// </summary>
        public static RadTextBoxElement txtOperator;
        public static event KeyEventHandler OperatorValueChanged;
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            txtOperator = new RadTextBoxElement();
            txtOperator.Name = "clmnOperator";
            // KeyUp fires on every key release, so subscribers run while the user is still typing
            // and receive KeyEventArgs rather than the text. The delegate is captured here, so
            // subscriptions must exist before the children are created.
            txtOperator.KeyUp += OperatorValueChanged;
            Children.Add(txtOperator);
        }
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridHeaderCellElement); }
        }
    }
    /// <summary>
    /// Header cell holding a read-only label instead of an editor. The label is kept in a static
    /// property so other code can set its text.
    /// </summary>
    public class OperatorPriceHeaderElement : GridHeaderCellElement
    {
        public static event KeyEventHandler OperatorPriceValueChanged;
        public OperatorPriceHeaderElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
            TextAlignment = ContentAlignment.TopCenter;

        }
        /// <summary>
        /// Static, so it refers to the label of the last header built, and writing to it affects
        /// only that instance.
        /// </summary>
        public static RadLabelElement txtOperatorPrice { get; set; }
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            txtOperatorPrice = new RadLabelElement();
            txtOperatorPrice.Name = "clmnOperatorSize";
            // Aligns the label's text to the middle left inside the cell, while the header's own
            // text uses the top-center alignment set in the constructor.
            txtOperatorPrice.TextAlignment = ContentAlignment.MiddleLeft;
            Children.Add(txtOperatorPrice);
        }
        protected override Type ThemeEffectiveType
        {
            get { return typeof(GridHeaderCellElement); }
        }
    }

}
