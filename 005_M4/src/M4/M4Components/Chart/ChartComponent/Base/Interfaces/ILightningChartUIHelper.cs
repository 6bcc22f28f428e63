/*
 * Declares the contract through which a chart manager drives one LightningChart view. Shared chart
 * state and data are read/write properties: the zoom bar, a timer, dates, the decimals format,
 * colors and display flags. Per-axis values come three ways: as single values, as lists, and as
 * dictionaries keyed by a string, with the spider data nested one key deeper. The methods feed
 * bars in, build or refresh the 2D, 3D, multi-symbol and spider views, and set the date range and
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonObjects;
using LightningChartLib.WinForms.Charting.CustomControls;
using M4.Chart;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;

namespace M4.M4Components.Chart.ChartComponent.Base.Interfaces
{
    /// <summary>
    /// What the LightningChart charts' managers do with their chart: bars, the 2D, 3D, multi-symbol
    /// and spider views and their values per axis, colors, cursor and zoom bar.
    /// LightningChartHelper does it.
    /// </summary>
    public interface ILightningChartUIHelper
    {
        LightningChartSymbolManager SymbolsManager { get; set; }
        ZoomBar Zoombar { get; set; }
        System.Timers.Timer Timer { get; set; }
        List<DateTime> Dates { get; set; }
        string Decimals { get; set; }
        ColorScheme ColorScheme { get; set; }
        bool ShowPoints2D { get; set; }
        bool ShowPoints3D { get; set; }
        bool ShowingOnlyLastData { get; set; }
        bool ShowingOnlyMainSymbol { get; set; }

        double ValueX { get; set; }
        double ValueY { get; set; }
        double ValueZ { get; set; }
        double ValueDotSize { get; set; }
        List<double> ListX { get; set; }
        List<double> ListY { get; set; }
        List<double> ListZ { get; set; }
        List<double> ListDotSize { get; set; }
        /// <summary>
        /// These dictionaries are keyed by a string, like the four value dictionaries below. Their
        /// values are lists rather than single numbers.
        /// </summary>
        Dictionary<string, List<DateTime>> DictionaryDateTime { get; set; }
        Dictionary<string, NameWithListDouble> DictionaryValueX { get; set; }
        Dictionary<string, NameWithListDouble> DictionaryValueY { get; set; }
        Dictionary<string, NameWithListDouble> DictionaryValueZ { get; set; }
        Dictionary<string, NameWithListDouble> DictionaryDotSize { get; set; }
        Dictionary<string, Dictionary<string, NameWithListDoubleAndDecimals>> DictionarySpiderChart { get; set; }

        void AddBar(string symbol, BarData bar, bool canAddVolume);
        void AddBars(string symbol, List<BarData> bars);
        void EditValue(string symbol, OhlcType seriesType, BarData bar);

        void AddData2D();
        void AddData3D();
        void AddMultiData2D();
        void AddMultiData3D();
        /// <summary>
        /// isUpdate defaults to false, so a call without an argument passes false.
        /// </summary>
        void AddSpiderChart(bool isUpdate = false);
        void UpdateData2D(bool isNew);
        void UpdateData3D(bool isNew);
        void UpdateMultiData2D();
        void UpdateMultiData3D();

        void ChangeCursor(bool Activate);
        bool ChangeMinMaxDate();
        void DefaultMinMaxDate();
        void DefaultMinMaxDateMulti(bool isCursor = false, string symbol = null);
        /// <summary>
        /// Has the (object, MouseEventArgs) shape of a MouseMove handler, so it can be subscribed
        /// directly to a control's MouseMove event.
        /// </summary>
        void _chart_MouseMove(object sender, MouseEventArgs e);
    }
}
