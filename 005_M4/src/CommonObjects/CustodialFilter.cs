/*
 * Holds one filter entry as a serializable object: a property name, a filter value, a filter type,
 * three integer ids and a check-box flag. Each of the three strings and the flag raises
 * PropertyChanged when it changes. Every setter compares the new value with the current one first,
 * so assigning an equal value raises nothing.
 */
using System;
using System.ComponentModel;

namespace CommonObjects
{
    [Serializable]
    public class CustodialFilter : INotifyPropertyChanged
    {
  
        public CustodialFilter()
        {
        }

        /// <summary>
        /// The other two ids stay 0. The values go through the setters, but no handler can be
        /// attached yet, so no notice fires during construction.
        /// </summary>
        public CustodialFilter(string Property, string FilterValue, string FilterType, int CustodialFilterID)
        {
            this.Property = Property;
            this.FilterValue = FilterValue;
            this.FilterType = FilterType;
            this.CustodialFilterID = CustodialFilterID;

        }

        /// <summary>
        /// Sets everything except the check-box flag, which stays false.
        /// </summary>
        public CustodialFilter(string Property, string FilterValue, string FilterType, int CustodialFilterID, int PropertyID, int FilterTypeID)
        {
            this.Property = Property;
            this.FilterValue = FilterValue;
            this.FilterType = FilterType;
            this.CustodialFilterID = CustodialFilterID;
            this.PropertyID = PropertyID;
            this.FilterTypeID = FilterTypeID;

        }

        /// <summary>
        /// The three ids are plain auto-properties, so changing them raises no PropertyChanged.
        /// </summary>
        public int CustodialFilterID { get; set; }

        public int PropertyID { get; set; }

        public int FilterTypeID { get; set; }

        private string _property;
        public string Property {
            get
            {
                return _property;
            }
            set
            {
                if (object.Equals(this.Property, value)) return;
                _property = value;
                // The notice carries the name "Talnetor", so a listener matching on "Property" will
                // not see this change.
                this.OnPropertyChanged("Talnetor", true);
            }
        }

        private string _filterValue;
        public string FilterValue
        {
            get
            {
                return _filterValue;
            }
            set
            {
                if (object.Equals(this.FilterValue, value)) return;
                _filterValue = value;
                this.OnPropertyChanged("FilterValue", true);
            }
        }

        private string _filterType;
        public string FilterType
        {
            get
            {
                return _filterType;
            }
            set
            {
                if (object.Equals(this.FilterType, value)) return;
                _filterType = value;
                this.OnPropertyChanged("FilterType", true);
            }
        }

        private bool _checkBox;
        public bool CheckBox //<=============对应datagridviewcheckbox
        {
            get
            {
                return _checkBox;
            }
            set
            {
                if (object.Equals(this._checkBox, value)) return;
                _checkBox = value;
                this.OnPropertyChanged("_checkBox", true);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached. With no handlers the change
        /// is silent.
        /// </summary>
        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
