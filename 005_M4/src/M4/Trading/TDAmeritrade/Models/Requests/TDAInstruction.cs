/*
 * Order-leg instructions as string-wrapped values, with conversions to and from the shared
 * OrderSide enum. The mapping to OrderSide folds the opening, closing, covering and short variants
 * onto Buy or Sell, so converting back yields plain BUY or SELL.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using M4.Trading.Base.Enums;
    using System;

    public class TDAInstruction: BaseTDAEnum
    {
        public static TDAInstruction BUY = "BUY";
        public static TDAInstruction SELL = "SELL";
        public static TDAInstruction BUY_TO_COVER = "BUY_TO_COVER";
        public static TDAInstruction SELL_SHORT = "SELL_SHORT";
        public static TDAInstruction BUY_TO_OPEN = "BUY_TO_OPEN";
        public static TDAInstruction BUY_TO_CLOSE = "BUY_TO_CLOSE";
        public static TDAInstruction SELL_TO_OPEN = "SELL_TO_OPEN";
        public static TDAInstruction SELL_TO_CLOSE = "SELL_TO_CLOSE";
        public static TDAInstruction EXCHANGE = "EXCHANGE";

        public TDAInstruction(string value) : base(value)
        {

        }

        public static implicit operator TDAInstruction(string value)
        {
            return new TDAInstruction(value);
        }
        
        /// <summary>
        /// Only Buy and Sell map; any other OrderSide value throws ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator TDAInstruction( OrderSide orderSide)
        {
            if (orderSide == OrderSide.Buy)
                return BUY;
            else if(orderSide==OrderSide.Sell)
                return SELL;
            else
                throw new ArgumentOutOfRangeException(nameof(orderSide));
        }

        /// <summary>
        /// EXCHANGE, unknown strings and null match no branch and throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator OrderSide(TDAInstruction orderSide)
        {
            // Casting to BaseTDAEnum makes each test use the base string comparison; e.g.
            // SELL_SHORT goes to Sell, which converts back to SELL.
            if ((BaseTDAEnum)orderSide == BUY || (BaseTDAEnum)orderSide == BUY_TO_CLOSE || (BaseTDAEnum)orderSide == BUY_TO_OPEN || (BaseTDAEnum)orderSide == BUY_TO_COVER)
                return OrderSide.Buy;
            else if((BaseTDAEnum)orderSide == SELL || (BaseTDAEnum)orderSide == SELL_TO_CLOSE || (BaseTDAEnum)orderSide == SELL_TO_OPEN || (BaseTDAEnum)orderSide == SELL_SHORT)
                return OrderSide.Sell;
            else
                throw new ArgumentOutOfRangeException(nameof(orderSide));
        }
    }

}
