namespace M4.Chart.ChartComponent.Indicators
{
    /// <summary>
    /// One calculated series of a custom indicator: its chart series name, one value per bar and
    /// the panel it goes to (-1 for a new one).
    /// </summary>
    public class SeriesData
    {
        public string SeriesName { get; set; }
        public double[] Data { get; set; }
        public int PanelIndex { get; set; }
    }
}
