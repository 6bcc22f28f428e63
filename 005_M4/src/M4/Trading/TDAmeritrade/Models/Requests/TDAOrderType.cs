/*
 * Order types as string-wrapped values, with conversions to and from the shared OrderType enum;
 * only market, stop, limit, stop-limit and market-on-close have a direct pair in both directions.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using M4.Trading.Base.Enums;
    using System;

    public class TDAOrderType : BaseTDAEnum
    {
        public TDAOrderType(string value) : base(value)
        {

        }
        public static TDAOrderType Market = "MARKET";
        public static TDAOrderType Limit = "LIMIT";
        public static TDAOrderType Stop = "STOP";
        public static TDAOrderType StopLimit = "STOP_LIMIT";
        public static TDAOrderType TrailingStop = "TRAILING_STOP";
        public static TDAOrderType MOC = "MARKET_ON_CLOSE";
        public static TDAOrderType Excercise = "EXERCISE";
        public static TDAOrderType TrailingStopLimit = "TRAILING_STOP_LIMIT";
        public static TDAOrderType Net_Debit = "NET_DEBIT";
        public static TDAOrderType Net_Credit = "NET_CREDIT";
        public static TDAOrderType Net_Zero = "NET_ZERO";

        public static implicit operator TDAOrderType(string value)
        {
            return new TDAOrderType(value);
        }

        /// <summary>
        /// WithProtection, WithProfitTarget and WithStopLoss fall into the default and throw
        /// ArgumentOutOfRangeException, as does any other unlisted value.
        /// </summary>
        public static implicit operator TDAOrderType(OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Market:
                    return Market;
                case OrderType.Stop:
                    return Stop;
                case OrderType.Limit:
                    return Limit;
                case OrderType.StopLimit:
                    return StopLimit;
                case OrderType.MOC:
                    return MOC;
                case OrderType.WithProtection:
                case OrderType.WithProfitTarget:
                case OrderType.WithStopLoss:
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderType));
            }
        }

        public static implicit operator OrderType(TDAOrderType orderType)
        {
            // Named values are checked first through the base string comparison, e.g.
            // "MARKET_ON_CLOSE" gives OrderType.MOC.
            if ((BaseTDAEnum)orderType == Market)
                return OrderType.Market;
            else if ((BaseTDAEnum)orderType == Stop)
                return OrderType.Stop;
            else if ((BaseTDAEnum)orderType == Limit)
                return OrderType.Limit;
            else if ((BaseTDAEnum)orderType == StopLimit)
                return OrderType.StopLimit;
            else if ((BaseTDAEnum)orderType == MOC)
                return OrderType.MOC;
            else
            {
                // Other strings, such as TRAILING_STOP or NET_CREDIT, go to Enum.TryParse on the
                // raw text, which succeeds only for an exact, case-sensitive OrderType member name
                // or a numeric string; otherwise the conversion throws. A null orderType reaches
                // ToString and throws NullReferenceException instead.
                if (Enum.TryParse(orderType.ToString(), out OrderType ordType))
                    return ordType;
                throw new ArgumentOutOfRangeException(nameof(orderType));
            }
        }
    }
}
