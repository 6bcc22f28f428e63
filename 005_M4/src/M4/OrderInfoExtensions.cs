/*
 * Classifies orders by status. A null order is neither executed nor active, Filled counts as
 * executed, and four working states count as active.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using M4.Trading.Base.Helpers;

namespace M4
{
    public static class OrderInfoExtensions
    {
        public static bool IsExecuted(this OrderInfo self)
        {
            return self != null && self.Status == OrderStatus.Filled;
        }
        /// <summary>
        /// OrderInfo and ParentOrder use the same active-status test.
        /// </summary>
        public static bool IsActive(this OrderInfo self)
        {
            return self != null && IsStatusActive(self.Status);
        }
        public static bool IsActive(this ParentOrder self)
        {
            return self != null && IsStatusActive(self.Status);
        }
        /// <summary>
        /// Filled, and any status not listed here, count as inactive.
        /// </summary>
        public static bool IsStatusActive(this OrderStatus status)
        {
            return
                status == OrderStatus.PartialFill ||
                status == OrderStatus.Pending ||
                status == OrderStatus.Submitted ||
                status == OrderStatus.Working;
        }
    }
}
