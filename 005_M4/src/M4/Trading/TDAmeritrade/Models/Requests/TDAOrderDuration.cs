/*
 * Order durations as string-wrapped values, mapped both ways to the shared Expiration enum: DAY,
 * FILL_OR_KILL and GOOD_TILL_CANCEL pair with Day, FOK and GTC.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using M4.Trading.Base.Enums;
    using System;

    public class TDAOrderDuration : BaseTDAEnum
    {
        public TDAOrderDuration(string value) : base(value)
        {

        }

        public static TDAOrderDuration Day = "DAY";
        public static TDAOrderDuration FOK = "FILL_OR_KILL";
        public static TDAOrderDuration GTC = "GOOD_TILL_CANCEL";

        public static implicit operator TDAOrderDuration(string value)
        {
            return new TDAOrderDuration(value);
        }

        public static implicit operator TDAOrderDuration(Expiration expiration)
        {
            switch (expiration)
            {
                case Expiration.Day:
                    return Day;
                case Expiration.FOK:
                    return FOK;
                case Expiration.GTC:
                    return GTC;
                default:
                    // Any other Expiration value has no duration here.
                    throw new ArgumentOutOfRangeException(nameof(expiration));
            }
        }

        public static implicit operator Expiration(TDAOrderDuration orderDuration)
        {
            // The three named values are checked first through the null-aware base comparison.
            if ((BaseTDAEnum)orderDuration == Day)
                return Expiration.Day;
            else if ((BaseTDAEnum)orderDuration == FOK)
                return Expiration.FOK;
            else if ((BaseTDAEnum)orderDuration == GTC)
                return Expiration.GTC;
            else
            {
                // Fallback for other strings: Enum.TryParse, case-sensitive, succeeds when the
                // text is exactly an Expiration member name or a number, e.g. "GTC" gives
                // Expiration.GTC. A null orderDuration gets past the checks above and throws
                // NullReferenceException here at ToString.
                if (Enum.TryParse(orderDuration.ToString(), out Expiration exp))
                    return exp;
                throw new ArgumentOutOfRangeException(nameof(orderDuration));
            }
        }
    }
}
