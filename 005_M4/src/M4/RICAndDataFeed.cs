/*
 * Pairs a RIC and a data feed symbol with an instrument id and raises property-change events when
 * the strings change. The comparer treats two items as equal when their InstrumentId values match,
 * whatever their RIC or symbol, so hashed collections keep one item per instrument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace M4
{
    public class RICandDataFeedComparer : IEqualityComparer<RICAndDataFeed>

    {
        public bool Equals(RICAndDataFeed b1, RICAndDataFeed b2)
        {
            if (b2 == null && b1 == null)
                return true;
            if (b1 == null || b2 == null)
                return false;
            if (b1.InstrumentId == b2.InstrumentId)
                return true;
            return false;
        }

        public int GetHashCode(RICAndDataFeed bx)
        {
            // Replaces a null DataFeedSymbol on the argument with an empty string, which raises
            // PropertyChanged; the hash itself depends only on InstrumentId, which keeps it
            // consistent with Equals.
            if (bx.DataFeedSymbol == null)
                bx.DataFeedSymbol = "";
            int hCode = bx.InstrumentId.GetHashCode();
            return hCode.GetHashCode();
        }
    }

    [Serializable]
    public class RICAndDataFeed : INotifyPropertyChanged
    {
        /// <summary>
        /// Changing InstrumentId raises no PropertyChanged event.
        /// </summary>
        public int InstrumentId { get; set; }
        private string _RIC;
        private string _dataFeedSymbol;

        public string RIC
        {
            get
            {
                return _RIC;
            }
            set
            {
                // Setting an equal value returns early, so PropertyChanged fires only on real
                // changes.
                if (Equals(RIC, value))
                    return;
                _RIC = value;
                OnPropertyChanged();
            }
        }
        public string DataFeedSymbol
        {
            get
            {
                return _dataFeedSymbol;
            }
            set
            {
                if (Equals(DataFeedSymbol, value))
                    return;
                _dataFeedSymbol = value;
                OnPropertyChanged();
            }
        }

        public RICAndDataFeed()
        {

        }

        public RICAndDataFeed(string RIC, string DataFeedsymbol,int instrumentID)
        {
            InstrumentId = instrumentID;
            // Writes the backing fields directly, so construction raises no PropertyChanged.
            _RIC = RIC;
            _dataFeedSymbol = DataFeedsymbol;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the property whose setter made the call.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
