/*
 * Extends a position with previous, bought, sold and net counts and the matching average prices,
 * each raising PropertyChanged on change like the base properties. Set first refreshes the base
 * fields, then copies the extra figures only when the source is also of this type. One instance
 * can therefore be refreshed from either kind of snapshot. The counts are int here while the base
 * Quantity is decimal.
 */
namespace M4.Trading.Base.Entries
{
    public class Stage5PositionInfo : PositionInfo
    {
        private int _previous;
        private int _bought;
        private int _sold;
        private int _net;
        private decimal _averageBuy;
        private decimal _averageSell;
        private decimal _netPositionPrice;

        public int Previous
        {
            get { return _previous; }
            set
            {
                if (_previous != value)
                {
                    _previous = value;
                    OnPropertyChanged("Previous");
                }
            }
        }

        public int Bought
        {
            get { return _bought; }
            set
            {
                if (_bought != value)
                {
                    _bought = value;
                    OnPropertyChanged("Bought");
                }
            }
        }

        public decimal AverageBuy
        {
            get { return _averageBuy; }
            set
            {
                if (_averageBuy != value)
                {
                    _averageBuy = value;
                    OnPropertyChanged("AverageBuy");
                }
            }
        }

        public int Sold
        {
            get { return _sold; }
            set
            {
                if (_sold != value)
                {
                    _sold = value;
                    OnPropertyChanged("Sold");
                }
            }
        }

        public decimal AverageSell
        {
            get { return _averageSell; }
            set
            {
                if (_averageSell != value)
                {
                    _averageSell = value;
                    OnPropertyChanged("AverageSell");
                }
            }
        }

        public int Net
        {
            get { return _net; }
            set
            {
                if (_net != value)
                {
                    _net = value;
                    OnPropertyChanged("Net");
                }
            }
        }

        public decimal NetPositionPrice
        {
            get { return _netPositionPrice; }
            set
            {
                if (_netPositionPrice != value)
                {
                    _netPositionPrice = value;
                    OnPropertyChanged("NetPositionPrice");
                }
            }
        }

        /// <summary>
        /// The base copy runs first, so base-field events fire before the extra ones. When pos is a
        /// plain PositionInfo, the as-cast gives null and Previous, Bought, Sold, Net and the
        /// averages keep their earlier values instead of being zeroed.
        /// </summary>
        public override void Set(PositionInfo pos)
        {
            base.Set(pos);

            var position = pos as Stage5PositionInfo;

            if (position != null)
            {
                Previous = position.Previous;
                Bought = position.Bought;
                Sold = position.Sold;
                Net = position.Net;
                AverageBuy = position.AverageBuy;
                AverageSell = position.AverageSell;
                NetPositionPrice = position.NetPositionPrice;
            }

        }
    }
}
