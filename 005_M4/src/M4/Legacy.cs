/*
 * Holds the data passed around for history bar requests, along with string keys that name the data
 * feeds. A HistorySubscribeItem describes one request: symbol, bar periodicity, bar size, bar
 * count, request time, and an optional callback that receives a HistoryRequestAnswer. A
 * HistoryRequestAnswer carries a bar list and an error message, and works out its error state
 * lazily when HasError is read. FeedKeys defines the feed names and the subset offered for
 * selection.
 */
namespace M4
{
    using M4.DataServer;

    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using CommonObjects;

    /// <summary>
    /// Neither constructor sets Id, so it stays null until a caller assigns it.
    /// </summary>
    public class HistorySubscribeItem
        {
            #region Public fields

            /// <summary>
            /// Callback that receives the answer; it is null when the item is built with the
            /// constructor that takes no callback.
            /// </summary>
            public Action<HistoryRequestAnswer> Action;
            public string Id;
            public string Symbol;
            public Periodicity BarType;
            public int BarSize;
            public int BarCount;
            public DateTime RequestTime;

            #endregion

            #region Contructor

            public HistorySubscribeItem(Action<HistoryRequestAnswer> aAction, string aSymbol, Periodicity aBarType, int aBarSize, int aBarCount, DateTime aRequestTime)
            {
                Action = aAction;
                Symbol = aSymbol;
                BarType = aBarType;
                BarSize = aBarSize;
                BarCount = aBarCount;
                RequestTime = aRequestTime;
            }

            /// <summary>
            /// Leaves Action null, so any code that delivers an answer for this item must check
            /// Action before invoking it.
            /// </summary>
            public HistorySubscribeItem(string aSymbol, Periodicity aBarType, int aBarSize, int aBarCount, DateTime aRequestTime)
            {
                Action = null;
                Symbol = aSymbol;
                BarType = aBarType;
                BarSize = aBarSize;
                BarCount = aBarCount;
                RequestTime = aRequestTime;
            }

            #endregion
        }
        public class HistoryRequestAnswer
        {
            /// <summary>
            /// Cached result of CheckError. Once it becomes true it stays true, and while it is
            /// false every read of HasError runs CheckError again.
            /// </summary>
            private bool _hasError;

            public List<BarData> Data;
            public string ErrorMessage;

            /// <summary>
            /// Reading this can change ErrorMessage. If the message is blank and there are no bars,
            /// the first read writes a default message and returns true. Example: new
            /// HistoryRequestAnswer() has an empty list and "" as its message, so HasError returns
            /// true and ErrorMessage becomes "Data feed returned no bars".
            /// </summary>
            public bool HasError
            {
                get
                {
                    if (!_hasError)
                        CheckError();

                    return _hasError;
                }
            }

            #region Contructor

            public HistoryRequestAnswer() : this(new List<BarData>(), "")
            { }

            public HistoryRequestAnswer(List<BarData> bars, string message = "")
            {
                // A null bar list is replaced with an empty one, so Data is non-null right after
                // construction, although the public field can be reassigned later.
                Data = bars ?? new List<BarData>();
                ErrorMessage = message;
            }

            #endregion

            /// <summary>
            /// A null data argument becomes an empty list. If errorMessage is blank, the error
            /// state falls back to whether any bars are present.
            /// </summary>
            public static HistoryRequestAnswer GetErrorItem(string errorMessage, List<BarData> data = null)
            {
                return new HistoryRequestAnswer(data, errorMessage);
            }

            private void CheckError()
            {
                if (string.IsNullOrWhiteSpace(ErrorMessage))
                {
                    // Only a missing or empty list counts as a failure; any returned bars are accepted.
                    if (Data == null || Data.Count == 0)
                        ErrorMessage = "Data feed returned no bars";
                }

                // The error state depends only on the message. An answer that has bars but also a
                // non-blank message still counts as an error.
                _hasError = !(string.IsNullOrWhiteSpace(ErrorMessage));
            }
        }

    /// <summary>
    /// Contains a list of available feeds.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    public static class FeedKeys
    {
        /// <summary>
        /// Callers compare against these display strings, so changing a value changes the key
        /// itself, not just its label.
        /// </summary>
        public const string LocalData = "No Feed (Local Data)";

        public const string BarChart = "BarChart";
        public const string ESignal = "E-Signal";
        public const string FXCM = "FXCM";
        public const string FriedbergDirect = "Friedberg Direct";
        public const string IQFeed = "IQ Feed";
        public const string GainCapital = "GainCapital";
        public const string Stage5 = "Stage 5 Trading";
        public const string IB = "IB";
        public const string Rithmic = "Rithmic";
        public const string TDAmeritrade = "TD Ameritrade";
        public const string Eikon = "Eikon";
        public const string Talnetor = "Talnetor";
        public const string CMC = "SYNEVEL Markets";
        public const string QuoteMedia = "Quote Media";

        public const string HalifaxGainCapital = "Halifax America OEC";
        public const string HalifaxIB = "Halifax America IB";

        public const string DataServerBarChart = "Data Server BarChart";
        public const string DataServerESignal = "Data Server E-Signal";
        public const string DataServerFXCM = "Data Server FXCM";
        public const string DataServerIQFeed = "Data Server IQ Feed";
        public const string DataServerGainCapital = "Data Server GainCapital";
        public const string DataServerIB = "Data Server IB";

        /// <summary>
        /// Only these feeds are listed for selection; LocalData, FriedbergDirect, Talnetor and the
        /// Data Server keys are defined but left out of this list.
        /// </summary>
        public static string[] AvailableFeeds = new String[]
        {
            BarChart,
            ESignal,
            FXCM,
            GainCapital,
            IB,
            IQFeed,
            Rithmic,
            Stage5,
            TDAmeritrade,
            Eikon,
            HalifaxGainCapital,
            HalifaxIB,
            CMC,
            QuoteMedia
        };
    }
}
