using M4.JALVANEX.Base.Helpers;
using M4.JALVANEX.Baskets;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Shows a scheduled RRG run in one open RRG list (the RadDock of its window): the run's basket
    /// is plotted there on the run's periodicity and interval over all the data its cache holds.
    /// </summary>
    public class JALVANEXLoader : IGridLoadSupportive
    {
        private readonly RadDock _dock;

        public JALVANEXLoader(RadDock dock)
        {
            _dock = dock;
        }

        public string LoadDataToGrid(ISchedulerDataEvent task)
        {
            if (task.ComponentType != ComponentType.RelativeRotation || !(task.DataObject is BasketItem basket))
                return "There is no data to show, data error.";
            var manager = frmMain.GInstance?.JALVANEXChartManager;
            var wrapper = BasketManager.Manager.GetBasketByName(basket.BasketName);
            if (manager == null || wrapper == null)
                return "The basket " + basket.BasketName + " is not available.";
            var selection = new JALVANEXChartSelection
            {
                Interval = task.TimeFrame?.Interval ?? 1,
                Periodicity = task.TimeFrame?.Periodicity ?? ManagerPeriodicity.Daily,
                BarsCount = int.MaxValue,
                StartDate = DateTimeExt.UnixStart
            };
            return manager.Add(wrapper, _dock, selection) == null ? "There is no data to show." : null;
        }
    }
}
