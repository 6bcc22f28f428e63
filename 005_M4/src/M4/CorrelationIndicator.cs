/*
 * Computes a correlation line between two symbols and keeps it current on the chart. UpdateParams
 * registers both symbols with the base class, which loads their bars into SymbolsData, and the
 * base Redraw then calls Calculate here. Calculate aligns each symbol's chosen price field to the
 * chart dates. It then either builds a new TASDK CorrelationNew instance from scratch, or patches
 * the last input value and recalculates only the tail. The _indicator instance is the state shared
 * between full and incremental updates, so a FullUpdate must run before UpdateLast or AddNew can
 * produce anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CommonObjects;
using M4.Chart;
using M4.ChartTools.CustomIndicatorMenu;
using Telerik.WinControls;
using TASDK;


namespace M4
{
    [Serializable]
    public class CorrelationIndicator : IndependentIndicatorBase
    {
        /// <summary>
        /// Holds the input series between calls; only a FullUpdate creates it, and it is not
        /// serialized, so a deserialized instance needs a full update again.
        /// </summary>
        [NonSerialized]
        private CorrelationNew _indicator;
        /// <summary>
        /// Recreated only when the symbol name changes, so the same ManagerSymbol instance stays
        /// the key in SymbolsData across repeated parameter updates.
        /// </summary>
        [NonSerialized]
        private ManagerSymbol _mSymbol1;
        [NonSerialized]
        private ManagerSymbol _mSymbol2;

        public string Symbol1 { get; set; }
        public string Source1 { get; set; }
        public int MaType1 { get; set; }

        public string Symbol2 { get; set; }
        public string Source2 { get; set; }
        public int MaType2 { get; set; }

        public int Periods { get; set; }
        public int Series2Offset { get; set; }

        #region style and params
        public PlotType PlotStyle { get; set; }
        public IndicatorDashStyle DashStyle { get; set; }
        public int Thickness { get; set; }
        public Color Color { get; set; }
        public Color LabelColor { get; set; }

        /// <summary>
        /// Built fresh on each read from the style properties; the DashStyle value is cast directly
        /// to the GDI+ dash style enum by number.
        /// </summary>
        public LineSeriesStyle LineStyle => new LineSeriesStyle
        {
            LineColor = this.Color,
            LabelColor = this.LabelColor,
            DashStyle = (System.Drawing.Drawing2D.DashStyle)this.DashStyle,
            PlotType = this.PlotStyle,
            Width = this.Thickness
        };
        #endregion
        public CorrelationIndicator()
        {
        }

        public CorrelationIndicator(IDataManager dataManager)
            : base(dataManager)
        {
        }


        /// <summary>
        /// Symbol1 and Symbol2 must be set first; SetSymbols subscribes both, drops any other
        /// tracked symbol, and triggers a history load and redraw through UpdateDates.
        /// </summary>
        public override void UpdateParams()
        {

            if (_mSymbol1 == null || _mSymbol1.Name != Symbol1)
                _mSymbol1 = new ManagerSymbol(Symbol1);

            if (_mSymbol2 == null || _mSymbol2.Name != Symbol2)
                _mSymbol2 = new ManagerSymbol(Symbol2);

            SetSymbols(new List<ManagerSymbol> { _mSymbol1, _mSymbol2 });

            UpdateStyle();
        }

        protected override List<double> Calculate(IndependentIndicatorUpdateType updateType)
        {
            // Without a prior full calculation there is nothing to patch, so incremental updates
            // return the base empty list, which Redraw reports as a calculation error.
            if (_indicator == null && (updateType != IndependentIndicatorUpdateType.FullUpdate))
                return base.Calculate(updateType);

            if (_mSymbol1 == null || _mSymbol2 == null)
                return base.Calculate(updateType);

            var series1 = GetSymbolSource(SymbolsData[_mSymbol1], Source1);
            var series2 = GetSymbolSource(SymbolsData[_mSymbol2], Source2);

            // A symbol with no aligned values or only zero prices yields no result rather than a
            // meaningless correlation.
            if (series1.Count == 0 || series2.Count == 0 || series1.All(x => x == 0) || series2.All(x => x == 0))
                return base.Calculate(updateType);

            switch (updateType)
            {
                case IndependentIndicatorUpdateType.UpdateLast:
                    {
                        // With 100 chart dates, prevBarIndex is 99 and the recalculation covers 98
                        // to 100, so the last two outputs are refreshed after the last input is
                        // overwritten.
                        var newBarsCount = _dates.Count;
                        var prevBarIndex = newBarsCount - 1;

                        // Only the final input slot is replaced; the input lists keep the length
                        // they had after the last full or AddNew update.
                        var lastIndex = _indicator.Source1.Field.Count - 1;

                        _indicator.Source1.Field[lastIndex] = series1[series1.Count - 1];
                        _indicator.Source2.Field[lastIndex] = series2[series2.Count - 1];

                        _indicator.Calculate(prevBarIndex - 1, newBarsCount);
                        break;
                    }
                case IndependentIndicatorUpdateType.AddNew:
                    {
                        var newBarsCount = _dates.Count;

                        // Appends one value per series to match the one bar added to the chart
                        // dates; Calculate then covers the last two positions, e.g. 98 to 100 with
                        // 100 dates.
                        _indicator.Source1.Field.AddRange(new[] { series1[series1.Count - 1] });
                        _indicator.Source2.Field.AddRange(new[] { series2[series2.Count - 1] });

                        _indicator.Calculate(newBarsCount - 2, newBarsCount);

                        break;
                    }
                case IndependentIndicatorUpdateType.FullUpdate:
                    {
                        // A full update replaces the old instance so that changed periods, MA
                        // types and offset take effect; InitIndicator runs after the parameters
                        // are set and before Calculate.
                        _indicator = new CorrelationNew();

                        _indicator.Source1 = new TASDK.Variable();
                        _indicator.Source2 = new TASDK.Variable();

                        _indicator.Source1.Field.AddRange(series1);
                        _indicator.Source2.Field.AddRange(series2);

                        _indicator.MaType2 = MaType2;
                        _indicator.MaType1 = MaType1;
                        _indicator.OffsetSource2 = Series2Offset;
                        _indicator.Period = Periods;

                        _indicator.InitIndicator();

                        _indicator.Calculate(0, _dates.Count);

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(updateType), updateType, null);
            }

            return _indicator.Field.Field;
        }

        /// <summary>
        /// Aligns bars to chart dates: for each date the scan picks the last bar whose TradeDate is
        /// not after it, or the first bar if all are later, assuming bars in ascending date order.
        /// With bars on days 1, 3 and 5, date 4 maps to the day-3 bar and date 0 maps to the day-1
        /// bar. The result has one value per chart date, or is empty when bars is empty.
        /// </summary>
        private List<double> GetSymbolSource(List<BarData> bars, string source)
        {
            var result = new List<double>();

            if (bars.Count > 0)
            {
                var dates = _dates;

                for (var i = 0; i < dates.Count; i++)
                {
                    var j = 0;

                    while (j < bars.Count - 1 && bars[j + 1].TradeDate <= dates[i])
                    {
                        j++;
                    }

                    result.Add(GetValue(source, bars[j]));
                }
            }

            return result;
        }

        /// <summary>
        /// Source names are matched exactly and case-sensitively; any other string returns a fixed
        /// constant instead of a price.
        /// </summary>
        private double GetValue(string source, BarData bar)
        {
            switch (source)
            {
                case "open":
                    return bar.OpenPrice;
                case "high":
                    return bar.HighPrice;
                case "low":
                    return bar.LowPrice;
                case "close":
                    return bar.ClosePrice;
                default:
                    return -9.87654321E08;
            }
        }

        /// <summary>
        /// Does nothing until Redraw has assigned Name, because the chart series is looked up by
        /// that name.
        /// </summary>
        public override void UpdateStyle()
        {
            if (!string.IsNullOrWhiteSpace(Name))
                this.ChartManager.ChartHelper.ChangeLineSeriesStyle(Name, LineStyle);
        }

        /// <summary>
        /// Copies settings into a new unattached instance; managers, subscribed symbols and the
        /// computed indicator are not carried over, so the copy needs DataManager, ChartManager and
        /// UpdateParams before it can draw.
        /// </summary>
        public override IndependentIndicatorBase Clone()
        {
            return new CorrelationIndicator()
            {
                Symbol1 = Symbol1,
                Symbol2 = Symbol2,
                Source1 = Source1,
                Source2 = Source2,
                MaType1 = MaType1,
                MaType2 = MaType2,
                Periods = Periods,
                Series2Offset = Series2Offset,
                PlotStyle = PlotStyle,
                DashStyle = DashStyle,
                Thickness = Thickness,
                Color = Color
            };
        }
    }
}
