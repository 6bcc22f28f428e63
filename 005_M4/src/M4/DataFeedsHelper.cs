/*
 * Decides from a data feed key whether ticker symbols keep their typed case or are uppercased. The
 * two methods share one key list and must agree: a key that keeps case in ConvertSymbolToFeedCase
 * should answer true in IsFeedSupportsAnyCase.
 */
using System;

namespace M4
{
    public class DataFeedsHelper
    {
        public static string ConvertSymbolToFeedCase(string dataFeedKey, string symbol)
        {
            // A null or empty key returns the symbol unchanged, and a null symbol comes back as
            // null. Callers can pass raw input without checking it first.
            if (string.IsNullOrEmpty(dataFeedKey) || string.IsNullOrEmpty(symbol)) return symbol;

            switch (dataFeedKey)
            {
                // The named keys and the default branch both uppercase, so "es h4" becomes "ES
                // H4". Only the single case-keeping key below returns the symbol as given.
                case "BarChart":
                case "Data Server BarChart":
                case "Data Server E-Signal":
                case "Data Server FXCM":
                case "Data Server GainCapital":
                case "Data Server IB":
                case "Data Server IQ Feed":
                case "E-Signal":
                case "FXCM":
                case "GainCapital":
                case "IB":
                case "IQ Feed":
                case "No Feed (Local Data)":
                case "Rithmic":
                case "Stage 5 Trading":
                case "TD Ameritrade":
                case "Halifax America OEC":
                case "Halifax America IB":
                    return symbol.ToUpper();

                case "Eikon":
                    return symbol;

                default: return symbol.ToUpper();
            }
        }

        public static bool IsFeedSupportsAnyCase(string dataFeedKey)
        {
            // A missing key counts as not supporting any case, which matches the uppercasing
            // default above.
            if (string.IsNullOrEmpty(dataFeedKey)) return false;

            switch (dataFeedKey)
            {
                case "BarChart":
                case "Data Server BarChart":
                case "Data Server E-Signal":
                case "Data Server FXCM":
                case "Data Server GainCapital":
                case "Data Server IB":
                case "Data Server IQ Feed":
                case "E-Signal":
                case "FXCM":
                case "GainCapital":
                case "IB":
                case "IQ Feed":
                case "No Feed (Local Data)":
                case "Rithmic":
                case "Stage 5 Trading":
                case "TD Ameritrade":
                case "Halifax America OEC":
                case "Halifax America IB":
                    return false;

                case "Eikon":
                    return true;

                default: return false;
            }
        }
    }
}
