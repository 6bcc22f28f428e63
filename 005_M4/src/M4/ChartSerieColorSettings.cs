/*
 * Captures and restores the colors of a StockChartX ActiveX chart and of one symbol's price series
 * on it. FromChartSymbolSerie reads the chart-wide colors and the series' candle, outline, close
 * and wick colors into a serializable snapshot. ApplyToChartSymbolSerie writes the same values
 * back. Both methods find the series through StockChartXHelper.GetSeriesName(symbol), so a
 * snapshot taken for a symbol is applied to the series found for that same symbol. Several control
 * properties exchange OLE color integers, so those values go through ColorTranslator in both
 * directions.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using AxSTOCKCHARTXLib;
using M4.Chart;

namespace M4
{
    [Serializable]
    public class ChartSerieColorSettings
    {
        /// <summary>
        /// These five colors belong to the whole chart control rather than to the symbol's series,
        /// so applying a snapshot changes them for every series on the chart.
        /// </summary>
        public Color ChartForeColor;
        public Color ChartBackColor;
        public Color Gridcolor;
        public Color BackGradientTop;
        public Color BackGradientBottom;

        /// <summary>
        /// The colors from here on are read from and written to the single series named after the
        /// symbol.
        /// </summary>
        public Color UpTickColor;
        public Color DownTickColor;
        public Color DownTickOutlineColor;
        public Color UpTickOutlineColor;
        public Color CloseColor;
        public Color CloseTextColor;

        public Color WickUp;
        public Color WickDown;

        /// <summary>
        /// Chart-wide colors come straight from control properties. The outline, close-line and
        /// wick colors come back as OLE integers and are converted with ColorTranslator.FromOle.
        /// </summary>
        public static ChartSerieColorSettings FromChartSymbolSerie(AxStockChartX stockChartX, String symbol)
        {
            var chartSerie = StockChartXHelper.GetSeriesName(symbol);

            return new ChartSerieColorSettings()
            {
                ChartForeColor = stockChartX.ChartForeColor,
                ChartBackColor = stockChartX.ChartBackColor,
                Gridcolor = stockChartX.Gridcolor,
                BackGradientTop = stockChartX.BackGradientTop,
                BackGradientBottom = stockChartX.BackGradientBottom,
                UpTickColor = stockChartX.GetSerieCandlesUpColor(chartSerie),
                DownTickColor = stockChartX.GetSerieCandlesDownColor(chartSerie),
                DownTickOutlineColor = ColorTranslator.FromOle(stockChartX.get_SerieCandlesDownOutlineColor(chartSerie)),
                UpTickOutlineColor = ColorTranslator.FromOle(stockChartX.get_SerieCandlesUpOutlineColor(chartSerie)),
                CloseColor = ColorTranslator.FromOle(stockChartX.get_SeriesColor(chartSerie)),
                CloseTextColor = stockChartX.get_SeriesPriceColor(chartSerie),
                WickUp = ColorTranslator.FromOle(stockChartX.get_SerieCandlesUpperColor(chartSerie)),
                WickDown = ColorTranslator.FromOle(stockChartX.get_SerieCandlesLowerColor(chartSerie))
            };
        }

        /// <summary>
        /// The chart-wide colors are written before the series name is resolved. When update is
        /// false, Update is not called here, so the control is not asked to redraw by this method.
        /// </summary>
        public void ApplyToChartSymbolSerie(AxStockChartX stockChartX, String symbol, bool update = true)
        {
            stockChartX.ChartForeColor = ChartForeColor;
            stockChartX.ChartBackColor = ChartBackColor;
            stockChartX.Gridcolor = Gridcolor;
            stockChartX.BackGradientTop = BackGradientTop;
            stockChartX.BackGradientBottom = BackGradientBottom;

            var chartSerie = StockChartXHelper.GetSeriesName(symbol);

            // The up and down candle colors are set together in one call, each passed as an OLE
            // value cast to unsigned.
            stockChartX.SetSeriesUpDownColors(chartSerie, (uint) ColorTranslator.ToOle(UpTickColor), (uint) ColorTranslator.ToOle(DownTickColor));
            stockChartX.set_SerieCandlesDownOutlineColor(chartSerie, ColorTranslator.ToOle(DownTickOutlineColor));
            stockChartX.set_SerieCandlesUpOutlineColor(chartSerie, ColorTranslator.ToOle(UpTickOutlineColor));
            stockChartX.set_SeriesColor(chartSerie, CloseColor.ToOle());
            stockChartX.set_SeriesPriceColor(chartSerie, CloseTextColor.ToUint());
            stockChartX.set_SerieCandlesUpperColor(chartSerie, ColorTranslator.ToOle(WickUp));
            stockChartX.set_SerieCandlesLowerColor(chartSerie, ColorTranslator.ToOle(WickDown));

            if (update)
            {
                stockChartX.Update();
            }
        }
    }
}
