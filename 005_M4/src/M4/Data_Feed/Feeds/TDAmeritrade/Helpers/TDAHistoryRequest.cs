/*
 * Turns a chart request (symbol, periodicity, interval and time range) into the text values that
 * the price-history URL needs. All of them are computed once in the constructor. Validate has to
 * run before the values are used, because unsupported periodicities leave PeriodType or
 * FrequencyType null, and Validate turns that into an exception.
 */
using CommonObjects;
using M4.Trading.Base.Enums;
using System;

namespace M4.Data_Feed.Feeds.TDAmeritrade.Helpers
{
    public class TDAHistoryRequest
    {
        public string Symbol { get; }
        public string PeriodType { get; }
        public string Frequency { get; }
        public string FrequencyType { get; }
        /// <summary>
        /// From and To are formatted date strings, not Unix times. Their precision follows the
        /// periodicity, as set in GetTimestamp.
        /// </summary>
        public string From { get; }
        public string To { get; }

        public TDAHistoryRequest(string symbol, ManagerPeriodicity periodicity, int interval, DateTime from, DateTime to)
        {
            PeriodType = GetPeriodType(periodicity);
            FrequencyType = GetFrequencyType(periodicity, interval);
            Symbol = symbol;
            // Kept as text because it is substituted straight into the URL template. For example,
            // Minute with interval 5 gives "5", and Hour with interval 2 gives "30".
            Frequency = GetFrequency(periodicity, interval).ToString();
            From = GetTimestamp(periodicity, from);
            To = GetTimestamp(periodicity, to);
        }

        /// <summary>
        /// Throws for periodicities that the mapping methods return null for. GetHistoryAsync calls
        /// it inside its try, so the exception comes back as an error answer rather than escaping.
        /// </summary>
        public void Validate()
        {
            if (PeriodType == null)
                throw new InvalidOperationException("Unknown or not supported PeriodType.");

            if (FrequencyType == null)
                throw new InvalidOperationException("Unknown or not supported FrequencyType.");
        }

        /// <summary>
        /// Precision narrows with bar size: Second keeps seconds, Minute drops them, and every
        /// other periodicity (Hour included) sends only the date.
        /// </summary>
        private static string GetTimestamp(ManagerPeriodicity periodicity, DateTime dateTime)
        {
            string dateFormat;
            switch (periodicity)
            {
                case ManagerPeriodicity.Second:
                    dateFormat = "yyyy-MM-dd HH:mm:ss";
                    break;
                case ManagerPeriodicity.Minute:
                    dateFormat = "yyyy-MM-dd HH:mm";
                    break;
                default:
                    dateFormat = "yyyy-MM-dd";
                    break;
            }
            return dateTime.ToString(dateFormat);
        }

        /// <summary>
        /// Second, Minute and Hour map to the day period type, and Daily, Weekly and Monthly map to
        /// the year period type. Any other value, such as Yearly, returns null, which Validate
        /// rejects.
        /// </summary>
        private static string GetPeriodType(ManagerPeriodicity periodicity)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Second:
                    return TDAPeriodType.Day;

                case ManagerPeriodicity.Minute:
                    return TDAPeriodType.Day;

                case ManagerPeriodicity.Hour:
                    return TDAPeriodType.Day;

                case ManagerPeriodicity.Daily:
                    return TDAPeriodType.Year;

                case ManagerPeriodicity.Weekly:
                    return TDAPeriodType.Year;

                case ManagerPeriodicity.Monthly:
                    return TDAPeriodType.Year;
            }
            return null;
        }

        /// <summary>
        /// All intraday periodicities ask for minute candles, and the larger ones map one to one.
        /// Unhandled values return null for Validate to reject.
        /// </summary>
        private static string GetFrequencyType(ManagerPeriodicity periodicity, int interval)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Second:
                case ManagerPeriodicity.Minute:
                case ManagerPeriodicity.Hour:
                    return TDAFrequencyType.Minute;

                case ManagerPeriodicity.Daily:
                    return TDAFrequencyType.Daily;

                case ManagerPeriodicity.Weekly:
                    return TDAFrequencyType.Weekly;

                case ManagerPeriodicity.Monthly:
                    return TDAFrequencyType.Monthly;
            }
            return null;
        }

        /// <summary>
        /// Only Hour overrides the interval, and it always sends 30 whatever was requested (Hour
        /// with interval 4 still sends 30). Every other periodicity passes its interval through
        /// unchanged.
        /// </summary>
        private static int GetFrequency(ManagerPeriodicity periodicity, int interval)
        {
            if (periodicity == ManagerPeriodicity.Hour)
                return 30;

            return interval;
        }
    }
}
