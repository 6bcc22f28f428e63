using M4.Trading.Base.Enums;

namespace M4.IxreTia.AutoTrading
{
    /// <summary>
    /// How a loop system's automatic orders are placed: the order types of the position and of
    /// its stop loss, the unit size, and whether the user confirms each order.
    /// </summary>
    public class ExecutionProfile : ITemplate
    {
        public string Name { get; set; }
        public OrderType PositionOrderType { get; set; }
        public OrderType StopLossOrderType { get; set; }
        public bool RequireConfirmation { get; set; }
        public decimal Size { get; set; }
    }
}
