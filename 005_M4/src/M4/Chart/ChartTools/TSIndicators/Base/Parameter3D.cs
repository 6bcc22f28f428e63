namespace M4.Chart.ChartTools.TSIndicators.Base
{
    /// <summary>
    /// The axis of a 3D or spider chart an indicator feeds. NotIsntall means the indicator is
    /// plotted as a plain series.
    /// </summary>
    public enum Parameter3D
    {
        NotIsntall,
        X,
        Y,
        Z,
        DotSize
    }
}
