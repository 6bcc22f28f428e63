/*
 * Order strategy kinds as string-wrapped values, with a one-way conversion to the shared
 * AutomatedOrderType.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using M4.Trading.Base.Entries;

    public class TDAOrderStrategyType : BaseTDAEnum
    {
        public TDAOrderStrategyType(string value) : base(value)
        {

        }
        public static TDAOrderStrategyType NONE = "NONE";
        public static TDAOrderStrategyType SINGLE = "SINGLE";
        public static TDAOrderStrategyType OCO = "OCO";
        public static TDAOrderStrategyType TRIGGER = "TRIGGER";

        public static implicit operator TDAOrderStrategyType(string value)
        {
            return new TDAOrderStrategyType(value);
        }

        /// <summary>
        /// Never throws: OCO maps to OCO, TRIGGER to OSO, and NONE, SINGLE, any other string or
        /// null fall through to Standard, since the null-aware base comparison just returns false.
        /// </summary>
        public static implicit operator AutomatedOrderType(TDAOrderStrategyType strategyType)
        {
            if ((BaseTDAEnum)strategyType == OCO)
                return AutomatedOrderType.OCO;
            else if((BaseTDAEnum)strategyType == TRIGGER)
                return AutomatedOrderType.OSO;
            return AutomatedOrderType.Standard;
        }
    }
}
