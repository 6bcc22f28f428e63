/*
 * Extension methods over the StockChartX ActiveX control that guard redraws, set the initial
 * visible record range and read series styling back as .NET types. The candle outline and shadow
 * colors come back from the control as OLE integers and are turned into System.Drawing colors,
 * while the up and down colors are returned as they come; dash style and plot type are plain
 * integer casts to enums. Symbol and series-name helpers forward to StockChartXHelper, and a
 * converter turns the chart's Julian dates into DateTime. SeriesStyle is a small serializable
 * holder for a line and label color.
 */
using CommonObjects;
using M4.ChartTools;
using M4.ChartTools.CustomIndicatorMenu;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.Chart.ChartTools.TSIndicators.Base;
using System;
using Telerik.WinControls.UI;

namespace M4.Chart
{
    static class StockChartXExtensions
    {
        #region StockChartX

        /// <summary>
        /// Does nothing on a disposed control and swallows any exception thrown by Update, so a
        /// failed redraw never reaches the caller.
        /// </summary>
        internal static void UpdateEx(this AxSTOCKCHARTXLib.AxStockChartX stockChartX)
        {
            try
            {
                if (stockChartX.IsDisposed == false)
                {
                    stockChartX.Update();
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Shows the last records, capped at MaxDisplayRecords; a max of zero or less means no cap.
        /// Records are numbered from 1: with 500 records and a max of 200, first = 301 and last =
        /// 500; with 150 records, first = 1 and last = 150; with 0 records, first = 1 and last = 0.
        /// </summary>
        internal static void SetInitialVisibleRecordsCount(this AxSTOCKCHARTXLib.AxStockChartX stockChartX)
        {
            int records = stockChartX.RecordCount;
            int maxVisibleRecords = stockChartX.MaxDisplayRecords;
            int visibleRecords = records;
            if(visibleRecords > maxVisibleRecords && maxVisibleRecords > 0)
            {
                visibleRecords = maxVisibleRecords;
            }

            stockChartX.FirstVisibleRecord = records - visibleRecords + 1;
            stockChartX.LastVisibleRecord = records;
        }

        internal static System.Drawing.Color UpColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return stockChartX.GetSerieCandlesUpColor(seriesName);
        }

        internal static System.Drawing.Color DownColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return stockChartX.GetSerieCandlesDownColor(seriesName);
        }

        /// <summary>
        /// The control returns this color as an OLE integer, hence the FromOle conversion.
        /// </summary>
        internal static System.Drawing.Color OutlineUpColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return FromOle(stockChartX.get_SerieCandlesUpOutlineColor(seriesName));
        }

        internal static System.Drawing.Color OutlineDownColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return FromOle(stockChartX.get_SerieCandlesDownOutlineColor(seriesName));
        }

        internal static System.Drawing.Color UpperShadowColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return FromOle(stockChartX.get_SerieCandlesUpperColor(seriesName));
        }

        internal static System.Drawing.Color LowerShadowColor(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return FromOle(stockChartX.get_SerieCandlesLowerColor(seriesName));
        }

        /// <summary>
        /// A raw cast, so a value the enum does not define passes through without an error.
        /// </summary>
        internal static System.Drawing.Drawing2D.DashStyle DashStyle(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return (System.Drawing.Drawing2D.DashStyle)stockChartX.get_SeriesStyle(seriesName);
        }

        internal static PlotType PlotType(this AxSTOCKCHARTXLib.AxStockChartX stockChartX, string seriesName)
        {
            return (PlotType)stockChartX.get_SeriesPlotType(seriesName);
        }

        /// <summary>
        /// Thin forwarders that let symbol strings be converted with extension syntax.
        /// </summary>
        internal static string GetChartSymbol(this string symbol)
        {
            return StockChartXHelper.GetChartSymbol(symbol);
        }

        internal static string GetSeriesName(this string symbol, OhlcType seriesType)
        {
            return StockChartXHelper.GetSeriesName(symbol, seriesType);
        }

        /// <summary>
        /// The chart's Julian dates count days from noon of 1 January 4713 BC; an OLE date counts
        /// from 30 December 1899, 2415018.5 days later.
        /// </summary>
        internal static DateTime FromJDate(this double jDate)
        {
            // Example: 2415020.5 becomes OLE date 2.0, which is 1 January 1900 at midnight.
            return DateTime.FromOADate(jDate - 2415018.5);
        }

        private static System.Drawing.Color FromOle(int oleColor)
        {
            return System.Drawing.ColorTranslator.FromOle(oleColor);
        }

        #endregion
    }



    /// <summary>
    /// Default builds a new instance on every read, so a caller can change it without affecting
    /// others.
    /// </summary>
    [Serializable]
    public class SeriesStyle
    {
        public static SeriesStyle Default => new SeriesStyle()
        {
            LineColor = System.Drawing.Color.Blue,
            LabelColor = System.Drawing.Color.Black,
        };

        /// <summary>
        /// Both colors are left out of XML serialization, so an XML round trip brings them back as
        /// default Color values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color LineColor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color LabelColor { get; set; }

    }
}
