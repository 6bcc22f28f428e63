/*
 * Models one watch-list row: live quote fields (Last, Bid, Ask, sizes, Volume, Time), position
 * fields copied from a ManagerSymbol (Quantity, Entry, Multiplier, Currency), and the derived
 * Cost, PL and MarketValue. Change notices pass through OnPropertyChanged, which drops unforced
 * notices while DeferRefresh is true (the default). Update applies a WrappedQuote through
 * UpdateCore, collects the changed names, then OnValuesChanged raises them as forced notices.
 * DisplayName is recomputed whenever Symbol, Description or ShowDescription changes.
 */
namespace M4.Watch
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using CommonObjects;
	using M4;
	using M4.M4Components.Watch;
	using d = M4.M4Components.Watch.Helpers.Currency_Repoting;
	/// <summary>
	/// Use <see cref="ObfuscationAttribute"/> to disable property name obfuscation, for compatibility with WPF DataBinding
	/// </summary>
	[Obfuscation(Feature = "renaming", ApplyToMembers = true)]
	public class DataGridRecord : INotifyPropertyChanged
	{
        public WrappedQuote LastQuote { get; set; }

        public string PriceFormatInt { get; set; }

        /// <summary>
        /// The Last setter is the only place this is assigned. It is Lime when the new price is
        /// above the previous one and Red when it is below or equal.
        /// </summary>
        public Color PriceColor { get; set; }
        /// <summary>
        /// Set as a side effect of reading PL. A PL of 0 or more gives Lime; a negative or null PL
        /// gives Red.
        /// </summary>
        public Color PLColor { get; set; }
        public Color PLColorCustom { get; set; }
        /// <summary>
        /// LoopSystemData is assigned before ManagerSymbol so that the ManagerSymbol setter can
        /// pass the symbol on to it.
        /// </summary>
        public DataGridRecord(ManagerSymbol symbol, string group, LoopSystemManager manager = null)
		{
            this.LoopSystemData = manager;
			this.ManagerSymbol = symbol;
			this.Group = group;
            this._ATEPProfile="";
            this._IBName="";

            // Only a named symbol gets zeroed quotes. Otherwise Last, Bid and the rest stay null.
            // After this block Last is non-null, so a later zero quote is ignored by its setter.
            if (!string.IsNullOrEmpty(symbol?.Name))
			{
				double? initialQuote = 0;
				this.Last = this.Bid = this.Ask = initialQuote;

				long? initialVolume = 0;
				this.Volume = this.BidSize = this.AskSize = initialVolume;
			}
		}

        /// <summary>
        /// While true, ordinary setters stay silent and Update reports the changes in one batch.
        /// Set it to false to get a notice on every assignment.
        /// </summary>
        public bool DeferRefresh { get; set; } = true;
        
		public RowInfoStyle RowStyle { get; } = new RowInfoStyle();
        
        public bool FormatOf32 
        {
            get
            {
                return this._formatOf32;
            }
            set
            {
                if (!object.Equals(this._formatOf32, value))
                {
                    this._formatOf32 = value;
                    this.OnPriceStyleChanged();
                }
            }
        }

        /// <summary>
        /// Also rewrites PriceFormat, for example 2 gives "F2", and copies the value back to the
        /// ManagerSymbol, which must therefore be non-null here.
        /// </summary>
        public int Decimals
		{
			get
			{
				return this._decimals;
			}
			set
			{
				if (object.Equals(this._decimals, value)) return;

				this._decimals = value;

				this.PriceFormat = "F"+value.ToString();
				
                this._managerSymbol.Decimals = value;

				this.OnPriceStyleChanged();
			}
		}

        private double? _last;
		public double? Last
		{
			get
			{
				return this._last;

			}
			set
			{
                // A null is always ignored. A 0 is ignored once a price exists, so only the first
                // value can be 0. For example, with _last at 1.5, assigning 0 leaves 1.5.
                if (value == null || (_last != null && value == 0))
                    return;
                
                if(_last != null && value !=null)
                    this.PriceColor = value > _last ? Color.Lime : Color.Red;
               
                this._last = value;
                // PL is computed from _last, so its notice goes out together with Last's.
                this.OnPropertyChanged("Last");
                this.OnPropertyChanged("Cost");
				this.OnPropertyChanged("PL");
			}
		}

		/// <summary>
		/// A standard numeric format string, five decimals by default. Decimals replaces it, and
		/// FormatValue and UpdateCore use it.
		/// </summary>
		public string PriceFormat { get; private set; }		= "F5";
		private DateTime           _tradeDateTime;
		public  DateTime Time
		{
			get
			{
				return this._tradeDateTime;
			}
			set
			{
				if (!object.Equals(this._tradeDateTime, value))
				{
					this._tradeDateTime = value;

					this.OnPropertyChanged("Time");
				}
			}
		}

		/// <summary>
		/// Created once and exposed without a setter, so callers add and remove reports in this
		/// same list.
		/// </summary>
		List<d.Report> _reports = new List<d.Report>();
		public List<d.Report> Reports
		{
			get
			{
				return this._reports;
			}
		}

		public const string GroupFieldName = "Group";

		private ManagerSymbol _managerSymbol;

		private string _symbol;
        
        public string Symbol
		{
			get
			{
				return this._symbol;
			}
			// Only the ManagerSymbol setter assigns it. Each change also recomputes DisplayName.
			private set
			{
				if (object.Equals(this._symbol, value)) return;

				this._symbol = value;

				this.OnPropertyChanged("Symbol");
				this.OnDisplayNameChanged();
                
			}
		}
        private string _executionSymbol;

        public string ExecutionSymbol
        {
            get
            {
                return  _executionSymbol;
            }
            set
            {
                if (object.Equals(this._executionSymbol, value)) return;
                _executionSymbol = value;
                this.OnPropertyChanged("ExecutionSymbol");
            }
        }

        private string _brokerName;

        public string BrokerName
        {
            get
            {
                return _brokerName;
            }
            set
            {
                if (object.Equals(this._brokerName, value)) return;
                _brokerName = value;
                this.OnPropertyChanged("BrokerName");
            }
        }

        private string _executionProfile;

        public string ExecutionProfile
        {
            get
            {
                return  _executionProfile;
            }
            set
            {
                if (object.Equals(this._executionProfile, value)) return;
                _executionProfile = value;

                   this.OnPropertyChanged("ExecutionProfile");
            }
        }

        private string _ATEPProfile;

        public string ATEPProfile
        {
            get
            {
                return _ATEPProfile;
            }
            set
            {
                if (object.Equals(this._ATEPProfile, value)) return;
                this._ATEPProfile = value;
                this.OnPropertyChanged("ATEPProfile");
            }
        }

        private string _IBName;

        public string IBName
        {
            get
            {
                return _IBName;
            }
            set
            {
                if (object.Equals(this._IBName, value)) return;
                this._IBName = value;
                this.OnPropertyChanged("IBName");
            }
        }



        private string _description;

        public string Description
        {
            get
            {
                return _description;
            }
            // Has no equality check, so every assignment recomputes DisplayName and then forces a
            // "Symbol" notice. The symbol cell refreshes even under DeferRefresh and reads the new
            // name.
            set
            {
                this._description = value;
                this.OnDisplayNameChanged();
                this.OnPropertyChanged(nameof(this.Symbol), true);
            }
        }

        private bool _showDescription;

        public bool ShowDescription
        {
            get
            {
                return _showDescription;
            }
            set
            {
                this._showDescription = value;
                this.OnDisplayNameChanged();

                this.OnPropertyChanged(nameof(this.Symbol), true);
            }
        }

        public ManagerSymbol ManagerSymbol
		{
			get
			{
				return this._managerSymbol;
			}
			// _managerSymbol is stored first because the Symbol setter calls OnDisplayNameChanged,
			// which reads it. A null leaves the copied fields unchanged but is still passed to
			// LoopSystemData.
			set
			{
				this._managerSymbol = value;

				if (this._managerSymbol != null)
				{
					this.Symbol = this._managerSymbol.Name;

                    // Decimals is copied only for a named symbol, since its setter writes back to
                    // the ManagerSymbol.
                    if (!string.IsNullOrEmpty(this._managerSymbol.Name))
                    {
                        this.Decimals = this._managerSymbol.Decimals;
                    }
					this.Quantity		= this._managerSymbol.Quantity;
					this.Entry			= this._managerSymbol.Entry;
					this.Multiplier		= this._managerSymbol.Multiplier;
					this.Currency		= this._managerSymbol.Currency;
                    this.Account = this._managerSymbol.Account;
                    this.Category = this._managerSymbol.Category;
                }

                if (this.LoopSystemData != null)
                    this.LoopSystemData.Symbol = value;
				
			}
		}

        public string DisplayName { get; private set; }

        private long? _volume;
		public long? Volume
		{
			get
			{
				return this._volume;
			}
			set
			{
				if (!object.Equals(this._volume, value))
				{
					this._volume = value;

					this.OnPropertyChanged("Volume");
				}
			}
		}

        private double? _bid;
        public double? Bid
		{
			get
			{
				return this._bid;
			}
			set
			{
				if (!object.Equals(this._bid, value))
				{
					this._bid = value;


					this.OnPropertyChanged("Bid");
				}
			}
		}

        private long? _bidSize;
        public long? BidSize
		{
			get
			{
				return this._bidSize;
			}
			set
			{
				if (!object.Equals(this._bidSize, value))
				{
					this._bidSize = value;

					this.OnPropertyChanged("BidSize");
				}
			}
		}

        private double? _ask;
        public double? Ask
		{
			get
			{
				return this._ask;
			}
			set
			{
				if (!object.Equals(this._ask, value))
				{
					this._ask = value;

					this.OnPropertyChanged("Ask");
				}
			}
		}

        private long? _askSize;
        public long? AskSize
		{
			get
			{
				return this._askSize;
			}
			set
			{
				if (!object.Equals(this._askSize, value))
				{
					this._askSize = value;

					this.OnPropertyChanged("AskSize");
				}
			}
		}

        private double _quantity;
		public double Quantity
		{
			get
			{
				return this._quantity;
			}
			set
			{
				if (!object.Equals(this._quantity, value))
				{
					this._quantity = value;

					this.OnPropertyChanged("Quantity");
					this.OnPropertyChanged("Cost");
					this.OnPropertyChanged("PL");
				}
			}
		}

		/// <summary>
		/// Entry times Quantity, without Multiplier. For example, Entry 100 and Quantity 3 give
		/// 300.
		/// </summary>
		public double? Cost
		{
			get
			{
				return this._entry*Quantity;
			}
		}

		/// <summary>
		/// Quantity × (Last − Entry) × Multiplier. It is null while _last is null. For example, 2 ×
		/// (105 − 100) × 10 = 100, which also sets PLColor to Lime.
		/// </summary>
		public double? PL
		{
			get
			{
				var pl = (Quantity*(this._last-this._entry))*this._multiplier;
                
                    this.PLColor = pl >= 0 ? Color.Lime : Color.Red;

                return pl;
			}
		}

        /// <summary>
        /// Quantity × Last × Multiplier, and null while _last is null. No setter raises a notice
        /// under this name.
        /// </summary>
        public double? MarketValue
        {
            get
            {
               return (Quantity * (this._last)) * this._multiplier;                
            }
        }

        private double _entry;
		public double Entry
		{
			get
			{
				return this._entry;
			}
			set
			{
				if (!object.Equals(this._entry, value))
				{
					this._entry = value;

					this.OnPropertyChanged("Entry");
					this.OnPropertyChanged("Cost");
					this.OnPropertyChanged("PL");
				}
			}
		}

		private double _multiplier;
		public double Multiplier
		{
			get
			{
				return this._multiplier;
			}
			set
			{
				if (!object.Equals(this._multiplier, value))
				{
					this._multiplier = value;

					this.OnPropertyChanged("Multiplier");
					this.OnPropertyChanged("Quantity");
					this.OnPropertyChanged("Cost");
					this.OnPropertyChanged("PL");
				}
			}
		}

		private CurrencyType _currency;
		public CurrencyType Currency
		{
			get
			{
				return this._currency;
			}
			set
			{
				if (!object.Equals(this._currency, value))
				{
					this._currency = value;

					this.OnPropertyChanged("Currency");
				}
			}
		}

		private double _total;
		public double Total
		{
			get
			{
				return this._total;
			}
			set
			{
				if (!object.Equals(this._total, value))
				{
					this._total = value;

					this.OnPropertyChanged("Total");
				}
			}
		}


		
		
		public Dictionary<CurrencyType, Pair<string, string, string>> CurrencyPrices {get;set;} = new Dictionary<CurrencyType, Pair<string, string, string>>();

		/// <summary>
		/// Forces notices for Last, Cost and PL whatever DeferRefresh is, without changing any
		/// value. Bound cells re-read them.
		/// </summary>
		public void UpdatePrices()
		{
			this.OnPropertyChanged(nameof(Last), true);
			this.OnPropertyChanged("Cost", true);
			this.OnPropertyChanged("PL", true);
		}

		private string _group;
		public string Group
		{
			get
			{
				return this._group;
			}
			set
			{
				if (!object.Equals(this._group, value))
				{
					this._group = value;

					this.OnPropertyChanged(GroupFieldName);
				}
			}
		}

        public string Account { get; set; }
        
        public string Category { get; set; }

        public String DataFeedKey { get; set; }
		public M4.LoopSystemManager LoopSystemData { get; private set; }
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Maps a column name to its formatted text. Filled by UpdateExtraField and emptied by
		/// Reset.
		/// </summary>
		public Dictionary<string, string> ExtraFields = new Dictionary<string, string>();
		public Dictionary<DataColumnSelection, FormulaRecordData> FormulasData { get; } = new Dictionary<DataColumnSelection, FormulaRecordData>();

        /// <summary>
        /// Starts at -1, so the first Decimals assignment of any real count counts as a change.
        /// </summary>
        private int _decimals = -1;
        private bool _formatOf32;

        public void Update(WrappedQuote pu)
		{
			var updatedProperties = this.UpdateCore(pu);

			// When DeferRefresh is false, the setters already raised each notice during
			// UpdateCore, so the batch is skipped to avoid raising them twice.
			if (this.DeferRefresh)
			{
				this.OnValuesChanged(updatedProperties);
			}
		}

		/// <summary>
		/// Compares each quote field with the stored one, assigns only the ones that differ, and
		/// returns their names in the order checked.
		/// </summary>
		protected virtual List<string> UpdateCore(WrappedQuote pu)
		{
			var updateProperties = new List<string>();

			if (!object.Equals(this.Time, pu.Timestamp))
			{
				this.Time = pu.Timestamp;
				updateProperties.Add("Time");
			}

			if (this.Last==null || Math.Abs(this.Last.Value-pu.Last) > 0)
			{
				this.Last = pu.Last;
				updateProperties.Add("Last");
			}

			// A null Bid in the quote means no new bid, so the stored one is kept. Ask and both
			// sizes follow the same rule.
			if (pu.Bid != null && (this.Bid == null || Math.Abs(this.Bid.Value-pu.Bid.Value) > 0))
			{
				this.Bid = pu.Bid;
				updateProperties.Add("Bid");
			}

			if (pu.BidSize != null && this.BidSize != pu.BidSize)
			{
				this.BidSize = pu.BidSize;
				updateProperties.Add("BidSize");
			}

			if (pu.Ask != null && (this.Ask == null || Math.Abs(this.Ask.Value-pu.Ask.Value) > 0))
			{
				this.Ask = pu.Ask;
				updateProperties.Add("Ask");
			}

			if (pu.AskSize != null && this.AskSize != pu.AskSize)
			{
				this.AskSize = pu.AskSize;
				updateProperties.Add("AskSize");
			}

			// Volume has no null guard, so it takes whatever the quote carries.
			if (this.Volume != pu.Volume)
			{
				this.Volume = pu.Volume;
				updateProperties.Add("Volume");
			}

			var additionalFields = pu.AdditionalFields;

			if (additionalFields != null && additionalFields.Count > 0)
			{
				foreach (var key in additionalFields.Keys)
				{
					// Each extra value is formatted with the current PriceFormat and stored
					// without a notice. The batch reports it by its key.
					var valueStr = additionalFields[key].ToString(PriceFormat);
					this.UpdateExtraField(key, valueStr, false);
					updateProperties.Add(key);
				}
			}

			return updateProperties;
		}

		/// <summary>
		/// Writes only when the key is new or its text differs. shouldNotify is passed as the force
		/// flag, so false still notifies when DeferRefresh is off.
		/// </summary>
		public void UpdateExtraField(string columnName, string value, bool shouldNotify = true)
		{
			if (!this.ExtraFields.ContainsKey(columnName) || this.ExtraFields[columnName] != value)
			{
				this.ExtraFields[columnName] = value;
				this.OnPropertyChanged(columnName, shouldNotify);
			}
		}

		/// <summary>
		/// _last is cleared first because the Last setter ignores a 0 while a price exists. This
		/// way Last really becomes 0. Time, position fields and Reports are left as they are.
		/// </summary>
		public void Reset()
		{
			this.Ask = 0;
			this.AskSize = 0;
			this.Bid = 0;
			this.BidSize = 0;
			this._last = null;
			this.Last = 0;
			this.Volume = 0;
			this.ExtraFields.Clear();
		}

		/// <summary>
		/// Returns an empty string for null. In 32nds mode, 101.5 gives whole part 101 and 0.5 × 32
		/// = 16, so the result is "101^16", and a whole number has no "^" part. Otherwise it uses
		/// PriceFormat, so 1.234 with "F2" gives "1.23". On an exception it returns the plain
		/// ToString text.
		/// </summary>
		public string FormatValue(double? value)
		{
			if (value == null) return string.Empty;

			var strValue = value.ToString();
			try
			{
				if (this.FormatOf32)
				{
					var intPart = (int)value.Value;
					string decSTR = "";
					if (value - intPart != 0)
					{
						var decPart = (value - intPart) * 32;

						decSTR = "^" + decPart.ToString();
					}



					strValue = String.Format("{0}{1}", intPart, decSTR);
				}
				else
				{
					strValue = value.Value.ToString(this.PriceFormat);
				}
			}
			catch (Exception ex)
			{ Console.WriteLine(ex); }

			return strValue;
		}

		/// <summary>
		/// Forced notices make every price cell reformat after Decimals or the 32nds mode changes.
		/// </summary>
		public void OnPriceStyleChanged()
		{
			this.OnPropertyChanged(nameof(Last), true);
			this.OnPropertyChanged("Bid", true);
			this.OnPropertyChanged("Ask", true);
			this.OnPropertyChanged("Cost", true);
			this.OnPropertyChanged("PL", true);
		}

		/// <summary>
		/// For the "IB" feed, the part of the symbol before the first '_' is kept, so "ABC_X"
		/// becomes "ABC". For an expression, each parameter is shortened the same way inside the
		/// expression text. ManagerSymbol must be set in the "IB" case. DataFeedKey must be set
		/// before Symbol changes, because setting it alone does not recompute the name.
		/// </summary>
		private void OnDisplayNameChanged()
		{
            var display = this.Symbol;
            var hasSymbol = !string.IsNullOrWhiteSpace(this.Symbol);
            var isIb = hasSymbol && this.DataFeedKey == "IB";
            if (isIb)
            {

                if (!this.ManagerSymbol.IsExpression)
                {
                    display = display.Split('_')[0];
                }
                else
                {
                    foreach (var item in this.ManagerSymbol.ExpressionParams)
                    {
                        var t = item.Split('_')[0];
                        display = display.Replace(item, t);
                    }
                }
            }
            var fullDisplay = display;
            // The description is appended only when there is a symbol, giving "ABC - text".
            if (this.ShowDescription &&
                hasSymbol)
            {
                fullDisplay = display + " - " + this.Description;
            }
			this.DisplayName = fullDisplay;
			
		}

		/// <summary>
		/// The notice goes out when DeferRefresh is off, or when the caller forces it.
		/// </summary>
		protected virtual void OnPropertyChanged(string name, bool force = false)
		{
			if (!this.DeferRefresh||
				force)
			{
				this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			}
		}

		protected virtual void OnValuesChanged(IList<string> updateFields)
		{
			// More than three names, for example four, collapse into one notice with a null name,
			// which binding treats as all properties changed. Three or fewer names are raised one
			// by one.
			if (updateFields.Count > 3)
			{
				this.OnPropertyChanged(null, true);
			}
			else
			{
				foreach (var field in updateFields)
				{
					this.OnPropertyChanged(field, true);
				}
			}
		}
	}
    /// <summary>
    /// Per-row data for one formula column, held in FormulasData under its column selection: a tick
    /// count, bar data and the indicator that produces the values.
    /// </summary>
    public class FormulaRecordData
    {
        public FormulaRecordData()
        {
        }

        public int TickCount;
        public List<CommonObjects.BarData> Data { get; set; }

        public M4.Chart.ChartComponent.Indicators.CustomIndicator CustomIndicator { get; set; }
    }
}
