/*
 * Holds one symbol for a download together with its close prices. JALVANEXManager fills Data,
 * aligns it and, for intraday timeframes, re-keys it onto synthetic days before the downloader
 * reads it.
 */
using System;
using System.Collections.Generic;
using CommonObjects;

namespace M4.JALVANEX.Base.Helpers
{
    /// <summary>
    /// A symbol taking part in an JALVANEX request, with its close prices keyed by bar time.
    /// </summary>
    public class JALVANEXSymbolDescription
    {
        public ManagerSymbol ManagerSymbol { get; set; }

        /// <summary>
        /// Serves as the key into the manager's per-call history cache, so descriptions with the
        /// same name share the closes already fetched.
        /// </summary>
        public string Symbol => ManagerSymbol.Name;
        
        public bool IsBenchmark { get; set; }

        public string TimeFrame { get; set; }

        /// <summary>
        /// The property cannot be reassigned, but the manager changes the dictionary in place.
        /// </summary>
        public Dictionary<DateTime, double> Data { get; }

        public JALVANEXSymbolDescription(ManagerSymbol symbol, bool isBenchmark, string timeFrame = "d", Dictionary<DateTime, double> data = null)
        {
            ManagerSymbol = symbol;
            IsBenchmark = isBenchmark;
            Data = data ?? new Dictionary<DateTime, double>();
            TimeFrame = timeFrame;
        }

        public override string ToString()
        {
            return $"{Symbol}|{IsBenchmark}|{TimeFrame}";
        }
    }
}
