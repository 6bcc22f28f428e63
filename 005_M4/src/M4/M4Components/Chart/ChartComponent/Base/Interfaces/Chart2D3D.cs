namespace M4.M4Components.Chart.ChartComponent.Base.Interfaces
{
    /// <summary>
    /// The kind of LightningChart chart. frmSelectChart's ChartControl values 2 to 5 pick
    /// Single2D, Single3D, Multi2D and Multi3D; anything higher is the spider chart.
    /// The indicator managers name the single 2D chart Undefined or SingleChart (where it keeps
    /// one list per axis, as the single 3D chart does).
    /// </summary>
    public enum Chart2D3D
    {
        Single2D,
        Undefined = Single2D,
        SingleChart = Single2D,
        Single3D,
        Multi2D,
        Multi3D,
        SpiderChart
    }
}
