/*
 * Order statuses as string-wrapped values, with conversions to and from the shared OrderStatus
 * enum. The two directions are not inverses: several broker statuses collapse into one
 * OrderStatus, and each OrderStatus maps back to a single representative, so a round trip can
 * change the value.
 */
namespace M4.Trading.TDAmeritrade.Models.Requests
{
    using M4.Trading.Base.Enums;
    using System;

    public class TDAOrderStatus : BaseTDAEnum
    {
        public TDAOrderStatus(string value) : base(value)
        {

        }
        /// <summary>
        /// Fifteen statuses; each is a separate instance built via the string conversion and
        /// compared by its text.
        /// </summary>
        public static TDAOrderStatus AWAITING_PARENT_ORDER = "AWAITING_PARENT_ORDER";
        public static TDAOrderStatus AWAITING_CONDITION = "AWAITING_CONDITION";
        public static TDAOrderStatus AWAITING_MANUAL_REVIEW = "AWAITING_MANUAL_REVIEW";
        public static TDAOrderStatus ACCEPTED = "ACCEPTED";
        public static TDAOrderStatus AWAITING_UR_OUT = "AWAITING_UR_OUT";
        public static TDAOrderStatus PENDING_ACTIVATION = "PENDING_ACTIVATION";
        public static TDAOrderStatus QUEUED = "QUEUED";
        public static TDAOrderStatus WORKING = "WORKING";
        public static TDAOrderStatus REJECTED = "REJECTED";
        public static TDAOrderStatus PENDING_CANCEL = "PENDING_CANCEL";
        public static TDAOrderStatus CANCELED = "CANCELED";
        public static TDAOrderStatus PENDING_REPLACE = "PENDING_REPLACE";
        public static TDAOrderStatus REPLACED = "REPLACED";
        public static TDAOrderStatus FILLED = "FILLED";
        public static TDAOrderStatus EXPIRED = "EXPIRED";

        public static implicit operator TDAOrderStatus(string value)
        {
            return new TDAOrderStatus(value);
        }

        /// <summary>
        /// Pending maps to PENDING_ACTIVATION and Submitted to QUEUED as representatives; any
        /// OrderStatus without a case, such as Stopped, throws ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator TDAOrderStatus(OrderStatus orderStatus)
        {
            switch (orderStatus)
            {
                case OrderStatus.Pending:
                    return PENDING_ACTIVATION;
                case OrderStatus.Submitted:
                    return QUEUED;
                case OrderStatus.Cancelled:
                    return CANCELED;
                case OrderStatus.Filled:
                    return FILLED;
                case OrderStatus.Expired:
                    return EXPIRED;
                case OrderStatus.Working:
                    return WORKING;
                case OrderStatus.Rejected:
                    return REJECTED;
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderStatus));
            }
        }

        /// <summary>
        /// There is no Enum.TryParse fallback here: any string not listed, and a null value, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator OrderStatus(TDAOrderStatus orderStatus)
        {
            // All AWAITING_* statuses and PENDING_ACTIVATION count as Pending, ACCEPTED joins
            // QUEUED as Submitted, and PENDING_CANCEL already counts as Cancelled; REPLACED and
            // PENDING_REPLACE become Stopped, which the other direction cannot map. Trace:
            // AWAITING_CONDITION becomes Pending, which converts back to PENDING_ACTIVATION.
            if ((BaseTDAEnum)orderStatus == PENDING_ACTIVATION || (BaseTDAEnum)orderStatus == AWAITING_CONDITION ||
                (BaseTDAEnum)orderStatus == AWAITING_MANUAL_REVIEW || (BaseTDAEnum)orderStatus == AWAITING_UR_OUT ||
                (BaseTDAEnum)orderStatus == AWAITING_PARENT_ORDER)
                return OrderStatus.Pending;
            else if ((BaseTDAEnum)orderStatus == QUEUED || (BaseTDAEnum)orderStatus == ACCEPTED)
                return OrderStatus.Submitted;
            else if ((BaseTDAEnum)orderStatus == CANCELED || (BaseTDAEnum)orderStatus == PENDING_CANCEL)
                return OrderStatus.Cancelled;
            else if ((BaseTDAEnum)orderStatus == FILLED)
                return OrderStatus.Filled;
            else if ((BaseTDAEnum)orderStatus == EXPIRED)
                return OrderStatus.Expired;
            else if ((BaseTDAEnum)orderStatus == WORKING)
                return OrderStatus.Working;
            else if ((BaseTDAEnum)orderStatus == REJECTED)
                return OrderStatus.Rejected;
            else if ((BaseTDAEnum)orderStatus == REPLACED || (BaseTDAEnum)orderStatus == PENDING_REPLACE)
                return OrderStatus.Stopped;
            else
                throw new ArgumentOutOfRangeException(nameof(orderStatus));
        }
    }
}
