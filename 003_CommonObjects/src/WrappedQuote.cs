/*
 * Carries one market quote: symbol, last trade, volume, time, optional bid/ask with sizes, named
 * decimal extras and a history flag. Every constructor and Update route through SetValues, so
 * assignment happens in one place. The string constructors wrap the text in a new ManagerSymbol
 * first. The eight-argument overload passes its own empty dictionary. Dictionaries and symbols are
 * stored by reference, never copied.
 */
using System;
using System.Collections.Generic;

namespace CommonObjects
{
    public class WrappedQuote
    {
        #region public properties
        public ManagerSymbol Symbol { get; set; }
        public double Last { get; set; }
        public int Volume { get; set; }
        public DateTime Timestamp { get; set; }
        public double? Ask { get; set; }
        public int? AskSize { get; set; }
        public double? Bid { get; set; }
        public int? BidSize { get; set; }
        public bool IsHistory { get; set; }

        #endregion 

        #region public fields
        /// <summary>
        /// Starts empty; SetValues replaces it only when given a non-null dictionary.
        /// </summary>
        public Dictionary<string, decimal> AdditionalFields = new Dictionary<string, decimal>();

        #endregion

        #region ctor
        public WrappedQuote() { }

        //Backward compatible. 
        public WrappedQuote(string symbol, double last, int volume, DateTime timeStamp, double? ask, int? askSize, double? bid, int? bidSize, Dictionary<string, decimal> additionalFields, bool isHistory = false)
        {
            // Only the string form of the symbol is available here, so a ManagerSymbol is built
            // from it before the shared assignment.
            var mSymbol = new ManagerSymbol(symbol);
            SetValues(mSymbol, last, volume, timeStamp, ask, askSize, bid, bidSize, additionalFields, isHistory);
        }

        /// <summary>
        /// Chains to the constructor above with a fresh dictionary and isHistory left false, so
        /// omitted bid/ask data stays null.
        /// </summary>
        public WrappedQuote(string symbol, double price, int quantity, DateTime timestamp, double? ask = null, int? askSize = null, double? bid = null, int? bidSize = null)
            : this(symbol, price, quantity, timestamp, ask, askSize, bid, bidSize, new Dictionary<string, decimal>())
        {
        }

        public WrappedQuote(ManagerSymbol symbol, double last, int volume, DateTime timeStamp, double? ask, int? askSize, double? bid, int? bidSize, Dictionary<string, decimal> additionalFields, bool isHistory = false)
        {
            SetValues(symbol, last, volume, timeStamp, ask, askSize, bid, bidSize, additionalFields, isHistory);
        }
        #endregion

        #region public methods
        /// <summary>
        /// After this call, this quote shares the other quote's Symbol and AdditionalFields
        /// instances, so later changes to either dictionary show in both.
        /// </summary>
        public void Update(WrappedQuote quote)
        {
            SetValues(quote.Symbol, quote.Last, quote.Volume, quote.Timestamp, quote.Ask, quote.AskSize, quote.Bid, quote.BidSize, quote.AdditionalFields, quote.IsHistory);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Overwrites every value field, nulls included, so a quote without bid/ask clears any
        /// previous Bid, Ask and sizes.
        /// </summary>
        private void SetValues(ManagerSymbol symbol, double last, int volume, DateTime timeStamp, double? ask, int? askSize, double? bid, int? bidSize, Dictionary<string, decimal> additionalFields, bool isHistory = false)
        {
            Symbol = symbol;
            Last = last;
            Volume = volume;
            Timestamp = timeStamp;
            Ask = ask;
            AskSize = askSize;
            Bid = bid;
            BidSize = bidSize;

            // A null dictionary keeps the current one instead of leaving AdditionalFields null; on
            // a new instance that is the initial empty dictionary.
            if (additionalFields != null)
                AdditionalFields = additionalFields;

            IsHistory = isHistory;
        }
        #endregion



    }
}
