/*
 * Plain data holder for one history request: symbol, periodicity, interval, bar count and date
 * range.
 */
using System;

namespace M4.SymbolLookup
{
    public class HistoryParameters
    {
        public string Symbol;
        public ManagerPeriodicity Periodicity;
        public int Interval;
        public int BarsCount;
        public DateTime StartDate;
        public DateTime EndDate;
    }
}
