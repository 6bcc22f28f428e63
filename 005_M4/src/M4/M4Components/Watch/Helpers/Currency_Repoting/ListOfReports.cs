/*
 * Holds the serializable data for currency reporting: ListOfReports groups the reports under a
 * main currency, and each Report stores one row's currency, operation, symbol and price. Each
 * Report setter raises PropertyChanged so that bound views can follow changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CommonObjects;
using System.Xml.Serialization;

namespace M4.M4Components.Watch.Helpers.Currency_Repoting
{
    [Serializable]
    public class ListOfReports
    {
        /// <summary>
        /// With XmlSerializer, each list item is written as its own element named Reports.
        /// </summary>
        [XmlElement(ElementName = "Reports")]
        public List<Report> Reports { get; set; }
        public CurrencyType Currency { get; set; }
    }

    [Serializable]
    public class Report : INotifyPropertyChanged
	{
		#region Public Properties
		/// <summary>
		/// 1-based position of the row that produced the report; the dialog matches, replaces and
		/// trims reports by this value.
		/// </summary>
		public int Index { get; set; }

        private CurrencyType _currency;
        public CurrencyType Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }

        private MathOperation _operation;
        public MathOperation Operation
        {
            get { return _operation; }
            set
            {
                _operation = value;
                OnPropertyChanged("Operation");
            }
        }

        private string _symbol;
        public string Symbol
        {
            get { return _symbol; }
            set
            {
                _symbol = value;
                OnPropertyChanged("Symbol");
            }
        }

        /// <summary>
        /// SoapIgnore only affects SOAP-encoded serialization, so plain XML serialization still
        /// writes Price.
        /// </summary>
        [SoapIgnore]
        private double _price;
        [SoapIgnore]
        public double Price
        {
            get { return _price; }
            set
            {
                _price = value;
                OnPropertyChanged("Price");
            }
        }
        #endregion

        #region Constructors
        public Report()
        {
            
        }
        /// <summary>
        /// equal becomes Symbol, and each assignment raises PropertyChanged.
        /// </summary>
        public Report(int index, CurrencyType currency, MathOperation operation, string equal)
		{
			this.Index = index;
            this.Currency = currency;
            this.Operation = operation;
            this.Symbol = equal;
        }
		#endregion

		#region Events
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raised on every set, even when the value is unchanged; with no subscriber nothing
		/// happens.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}

}
