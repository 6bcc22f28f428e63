namespace M4.M4Components.Chart.ChartComponent.Base.Interfaces
{
    /// <summary>
    /// The kind of LightningChart chart. frmSelectChart's ChartControl values 2 to 5 pick
    /// Single2D, Single3D, Multi2D and Multi3D; anything higher is the spider chart.
    /// </summary>
    public enum Chart2D3D
    {
        Undefined,
        SingleChart,
        Single2D,
        Single3D,
        Multi2D,
        Multi3D,
        SpiderChart
    }
}
