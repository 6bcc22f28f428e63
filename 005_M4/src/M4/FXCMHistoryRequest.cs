/*
 * Holds one historical bar-data request against the fxcore2 trading API and the bars collected for
 * it. The constructor maps the caller's time frame and bar count to broker terms. Init, which must
 * run before Send, takes a session and builds the request object once; Send fills in the start/end
 * window and hands it to the session. A caller can narrow End between sends and check HasMore to
 * decide whether another round is needed.
 */
using CommonObjects;
using fxcore2;
using System;
using System.Collections.Generic;
using System.Threading;

namespace M4
{
    public class FXCMHistoryRequest
    {
        /// <summary>
        /// Bar counts above this threshold are scaled to broker bars; requests below it ask the
        /// broker for a fixed 3000 bars instead of MaxBars.
        /// </summary>
        private const int MINIMUM_BARS_COUNT = 10;

        public int LocalId { get; }

        /// <summary>
        /// Stays null until CreateRequest gets a non-null request from the factory; it is then
        /// copied from that request.
        /// </summary>
        public string RequestID { get; private set; }

        public ManagerPeriodicity Periodicity { get; }
        public int Interval { get; }

        public string Symbol { get; }

        public DateTime Start { get; }

        /// <summary>
        /// Settable, unlike Start, so the time window can be narrowed between calls to Send.
        /// </summary>
        public DateTime End { get; set; }

        public Action<HistoryRequestAnswer> Callback { get; }

        /// <summary>
        /// Starts empty; HasMore compares its count against MaxBars.
        /// </summary>
        public List<BarData> Data { get; }

        /// <summary>
        /// Counted in broker bars, not requested bars; see the constructor for the scaling.
        /// </summary>
        public int MaxBars { get; }

        public bool HasMore
        {
            get
            {
                // More data is expected only while the window is longer than five seconds and the
                // bar limit is not yet reached. Small limits and Secondly requests are treated as
                // unbounded. Example: MaxBars 300 with 300 bars collected gives false, unless the
                // periodicity is Secondly.
                return (Start.AddSeconds(5) < End)
                    && ((Data.Count < MaxBars)
                             || (MaxBars < MINIMUM_BARS_COUNT)
                             || (Periodicity == ManagerPeriodicity.Secondly));
            }
        }

        public CancellationToken CancellationToken = CancellationToken.None;

        public FXCMHistoryRequest(
            string symbol,
            DateTime start,
            DateTime end,
            TimeFrame timeFrame,
            Action<HistoryRequestAnswer> callback,
            int barsCount,
            int localId)
        {
            Symbol = symbol;
            Interval = timeFrame.Interval;
            Periodicity = timeFrame.Periodicity;
            Start = start;
            End = end;
            Data = new List<BarData>();
            LocalId = localId;
            Callback = callback;

            // Example: Minutely interval 45 maps to m15, so the factor is 3 and 100 requested bars
            // become MaxBars 300. A barsCount of exactly 10 is not scaled.
            if (barsCount > MINIMUM_BARS_COUNT)
            {
                barsCount *= GetAdjustedInterval();
            }
            MaxBars = barsCount;
        }

        private O2GRequest _request;
        private O2GSession _session;
        private O2GRequestFactory _requestFactory;
        private O2GTimeframe _timeFrame;

        public void Init(O2GSession session)
        {
            // Init must run before Send, which relies on the factory and request built here.
            _session = session;

            CreateRequest();
        }

        public void Send()
        {
            // Start and End are converted to UTC before the window is written into the request.
            _requestFactory.fillMarketDataSnapshotRequestTime(_request, Start.ToUniversalTime(), End.ToUniversalTime(), false);

            _session.sendRequest(_request);
        }

        private void CreateRequest()
        {
            // Each of the factory, the time frame and the request is created only on the first
            // call and kept for later calls.
            if (_requestFactory == null)
            {
                _requestFactory = _session.getRequestFactory();
            }

            if (_timeFrame == null)
            {
                var timeFrameString = GetTimeFrame();

                var timeframeCollection = _requestFactory.Timeframes;
                // The broker code from GetTimeFrame is looked up by name in the factory's time
                // frame collection.
                _timeFrame = timeframeCollection[timeFrameString];
            }


            if (_timeFrame == null)
            {
                // Thrown when the lookup yields null, so an unknown code stops the request before
                // any request object is built.
                throw new Exception("ResponseListener: time frame is incorrect");
            }

            if (_request == null)
            {
                // Below the threshold the broker is asked for a fixed 3000 bars rather than the
                // small MaxBars.
                if (MaxBars < MINIMUM_BARS_COUNT)
                {
                    _request = _requestFactory.createMarketDataSnapshotRequestInstrument(
                        Symbol,
                        _timeFrame,
                        3000);
                }
                else
                {
                    _request = _requestFactory.createMarketDataSnapshotRequestInstrument(
                                Symbol,
                                _timeFrame,
                                MaxBars);
                }

                if (_request != null)
                {
                    RequestID = _request.RequestID;
                }
            }
        }

        private string GetTimeFrame()
        {
            // A periodicity with no case below leaves this empty string as the result.
            string timeFrame = string.Empty;

            switch (Periodicity)
            {
                case ManagerPeriodicity.Tick:
                    {
                        timeFrame = "t1";
                        break;
                    }
                // Secondly shares the single-tick code with Tick.
                case ManagerPeriodicity.Secondly:
                    {
                        timeFrame = "t1";
                        break;
                    }
                case ManagerPeriodicity.Minutely:
                    {
                        // Divisors are tested from largest to smallest, so the coarsest broker bar
                        // that divides the interval wins. Example: 120 minutes gives H1, 45 gives
                        // m15 and 7 falls through to m1.
                        if (Interval % 60 == 0)
                        {
                            timeFrame = "H1";
                        }
                        else if (Interval % 30 == 0)
                        {
                            timeFrame = "m30";
                        }
                        else if (Interval % 15 == 0)
                        {
                            timeFrame = "m15";
                        }
                        else if (Interval % 5 == 0)
                        {
                            timeFrame = "m5";
                        }
                        else
                        {
                            timeFrame = "m1";
                        }
                        break;
                    }
                case ManagerPeriodicity.Hourly:
                    {
                        // Example: 12 hours fails 24 and 8 but passes 6, giving H6; 5 hours gives
                        // H1.
                        if (Interval % 24 == 0)
                        {
                            timeFrame = "D1";
                        }
                        else if (Interval % 8 == 0)
                        {
                            timeFrame = "H8";
                        }
                        else if (Interval % 6 == 0)
                        {
                            timeFrame = "H6";
                        }
                        else if (Interval % 4 == 0)
                        {
                            timeFrame = "H4";
                        }
                        else if (Interval % 3 == 0)
                        {
                            timeFrame = "H3";
                        }
                        else if (Interval % 2 == 0)
                        {
                            timeFrame = "H2";
                        }
                        else
                        {
                            timeFrame = "H1";
                        }
                        break;
                    }
                case ManagerPeriodicity.Daily:
                    {
                        // Example: 10 days is divisible by 5, so weekly broker bars are used.
                        if (Interval % 5 == 0)
                        {
                            timeFrame = "W1";
                        }
                        else
                        {
                            timeFrame = "D1";
                        }
                        break;
                    }
                case ManagerPeriodicity.Weekly:
                    {
                        // Example: 8 weeks is divisible by 4, so the M1 code is used.
                        if (Interval % 4 == 0)
                        {
                            timeFrame = "M1";
                        }
                        else
                        {
                            timeFrame = "W1";
                        }
                        break;
                    }
                case ManagerPeriodicity.Monthly:
                    {
                        // Monthly requests are served from daily broker bars.
                        timeFrame = "D1";
                        break;
                    }
            }

            return timeFrame;
        }

        /// <summary>
        /// This returns how many broker bars make up one requested bar. Each branch must test the
        /// same divisors, in the same order, as GetTimeFrame. Intervals that match no divisor are
        /// built from one-unit broker bars (t1, m1, H1, D1, W1), so the factor is the interval itself.
        /// </summary>
        private int GetAdjustedInterval()
        {
            // Starting from Interval covers the case where no divisor matches.
            int result = Interval;

            switch (Periodicity)
            {
                case ManagerPeriodicity.Secondly:
                case ManagerPeriodicity.Minutely:
                    {
                        //60-120 = 60 * i
                        if (Interval % 60 == 0)
                        {
                            // Example: 120 minutes gives 120 / 60 = 2 broker bars per requested
                            // bar.
                            result = Interval / 60;
                        }
                        else if (Interval % 30 == 0)
                        {
                            result = Interval / 30;
                        }
                        else if (Interval % 15 == 0)
                        {
                            result = Interval / 15;
                        }
                        else if (Interval % 5 == 0)
                        {
                            result = Interval / 5;
                        }
                        break;
                    }
                case ManagerPeriodicity.Hourly:
                    {
                        if (Interval % 24 == 0)
                        {
                            // Example: 12 hours fails 24 and 8, then 12 / 6 = 2.
                            result = Interval / 24;
                        }
                        else if (Interval % 8 == 0)
                        {
                            result = Interval / 8;
                        }
                        else if (Interval % 6 == 0)
                        {
                            result = Interval / 6;
                        }
                        else if (Interval % 4 == 0)
                        {
                            result = Interval / 4;
                        }
                        else if (Interval % 3 == 0)
                        {
                            result = Interval / 3;
                        }
                        else if (Interval % 2 == 0)
                        {
                            result = Interval / 2;
                        }
                        break;
                    }
                case ManagerPeriodicity.Daily:
                    {
                        if (Interval % 5 == 0)
                        {
                            // Example: 10 days gives 10 / 5 = 2.
                            result = Interval / 5;
                        }
                        break;
                    }
                case ManagerPeriodicity.Weekly:
                    {
                        if (Interval % 4 == 0)
                        {
                            // Example: 8 weeks gives 8 / 4 = 2.
                            result = Interval / 4;
                        }
                        break;
                    }
                case ManagerPeriodicity.Monthly:
                    {
                        // Monthly returns a fixed 30 whatever Interval is.
                        result = 30;
                        break;
                    }
            }

            return result;
        }
    }
}
