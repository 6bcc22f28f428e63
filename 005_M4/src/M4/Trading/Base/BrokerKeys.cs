/*
 * Holds broker display names as static strings. Each name except Stage5 is built by appending the
 * shared " Trading" suffix to a base name, so changing TradingSuffix changes all of those keys
 * together.
 */
namespace M4.Trading.Base
{
    public class BrokerKeys
    {
        private static readonly string TradingSuffix = " Trading";
        public static readonly string IB = "IB" + TradingSuffix;
        public static readonly string GainCapital = "GainCapital" + TradingSuffix;
        public static readonly string Rithmic = "Rithmic" + TradingSuffix;
        public static readonly string TDAmeritrade = "TD Ameritrade" + TradingSuffix;
        /// <summary>
        /// Stage5 is written out in full and does not use TradingSuffix.
        /// </summary>
        public static readonly string Stage5 = "Stage 5 Trading (Brokerage)";
        public static readonly string FXCM = "FXCM" + TradingSuffix;
        public static readonly string FXCM1 = "Friedberg Direct" + TradingSuffix;
        public static readonly string HalifaxGainCapital = "Halifax America OEC" + TradingSuffix;
        public static readonly string HalifaxIB = "Halifax America IB" + TradingSuffix;

    }
}
