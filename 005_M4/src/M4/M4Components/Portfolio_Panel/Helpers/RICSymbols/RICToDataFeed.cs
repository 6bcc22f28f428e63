/*
 * Models one link between an instrument and a data feed: the feed's name and the symbol used on
 * that feed. DataFeed and Symbol raise PropertyChanged only when their text changes; the ids are
 * plain properties. The dialog binds a list of these to its grid and sends single instances to the
 * service as XML.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    public class RICToDataFeed : INotifyPropertyChanged
    {
        public int Id { get; set; }
        public int InstrumentId { get; set; }
        public int DataFeedId { get; set; }
        private string _dataFeed;

        public string DataFeed
        {
            get => _dataFeed;
            set
            {
                // The static object.Equals compares by string content and accepts null, so
                // identical text raises nothing.
                if (Equals(DataFeed, value)) return;

                _dataFeed = value;
                OnPropertyChanged(nameof(DataFeed), true);
            }
        }

        private string _symbol;

        public string Symbol
        {
            get => _symbol;
            set
            {
                if (Equals(Symbol, value)) return;

                _symbol = value;
                OnPropertyChanged(nameof(Symbol), true);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name, bool force = false)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
