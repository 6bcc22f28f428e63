/*
 * Wraps one StockChartX chart control, holding it for every call, and turns symbol and price-type
 * requests into calls on named chart series. Each symbol maps to up to five series named
 * "symbol.open", "symbol.high", "symbol.low", "symbol.close" and "symbol.volume", with any dot
 * inside the symbol turned into a comma. Bars, ticks, single values and ranges are converted to
 * the control's Julian date numbers by its own ToJulianDateEx before being appended, inserted or
 * edited. Styles are copied between style objects and per-series control properties. Panels are
 * created on demand, and skipped panel indexes are filled with placeholder series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CommonObjects;
using STOCKCHARTXLib;
using ColorTranslator = System.Drawing.ColorTranslator;

namespace M4.Chart
{
    public partial class StockChartXHelper : IChartUiHelper
    {
        /// <summary>
        /// Read only by AppendTick: when true, each tick also appends an empty-marker point to the
        /// symbol's volume series.
        /// </summary>
        public bool IsVolumeVisible { get; set; }

        /// <summary>
        /// Marker value for a missing point or date: GetDate maps it back to DateTime.MinValue, the
        /// DateTime overload of AddValue sends it for DateTime.MinValue, and AppendTick uses it as
        /// the volume.
        /// </summary>
        private const double xNull = -987654321.0;

        /// <summary>
        /// Public alias of xNull, for callers that need to recognise or send the same empty marker.
        /// </summary>
        public const double EmptyValue = xNull;

        /// <summary>
        /// The chart control that every instance method reads from or writes to; the helper keeps
        /// no series data of its own.
        /// </summary>
        private readonly AxSTOCKCHARTXLib.AxStockChartX _stockChartX;

        /// <summary>
        /// Red and green converted once with the ToUint extension, the same conversion used for the
        /// up/down and label colors passed to the control.
        /// </summary>
        public static readonly uint RedColor = Color.Red.ToUint();

        public static readonly uint GreenColor = Color.Green.ToUint();

        /// <summary>
        /// The suffix constants match what GetSeriesName builds from the lower-cased OhlcType name,
        /// and are used to recognise and strip a series type.
        /// </summary>
        public const string open = ".open";

        public const string high = ".high";

        public const string low = ".low";

        public const string close = ".close";

        public const string volume = ".volume";

        public StockChartXHelper(AxSTOCKCHARTXLib.AxStockChartX stockChartX)
        {
            this._stockChartX = stockChartX;
        }

        /// <summary>
        /// Appends a tick to the series. Note that draws a cndlestick using the same value as OHLC
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="jDate"></param>
        /// <param name="value"></param>
        public void AppendTick(string symbol, double jDate, double value)
        {
            // Four appends with the same date and value give a flat bar: for example, value 10.5
            // at one date yields open = high = low = close = 10.5.
            this.AddValue(symbol, OhlcType.Open, jDate, value);
            this.AddValue(symbol, OhlcType.High, jDate, value);
            this.AddValue(symbol, OhlcType.Low, jDate, value);
            this.AddValue(symbol, OhlcType.Close, jDate, value);

            if(this.IsVolumeVisible)
            {
                // The volume series gets the empty marker rather than a number, so a tick adds no
                // volume.
                this.AddValue(symbol, OhlcType.Volume, jDate, xNull);
            }
        }

        /// <summary>
        /// Picks the bar field that matches seriesType, then appends it at the bar's stored JDate;
        /// the caller must have set JDate, as AddBar does.
        /// </summary>
        public void AddValue(string symbol, OhlcType seriesType, BarData bar)
        {
            var value = this.GetValue(seriesType, bar);
            var jDate = bar.JDate;
            var seriesName = GetSeriesName(symbol, seriesType);
            this.AddValue(seriesName, jDate, value);
        }

        public void EditValue(string symbol, OhlcType seriesType, double jDate, double newValue)
        {
            var seriesName = GetSeriesName(symbol, seriesType);
            this.EditValue(seriesName, jDate, newValue);
        }

        public double GetValue(string symbol, OhlcType seriesType, int record)
        {
            var seriesName = GetSeriesName(symbol, seriesType);
            return GetValue(seriesName, record);
        }

        /// <summary>
        /// Rebuilds one bar from five series at the same record index; the date is read from the
        /// close series only, and the last argument to BarFactory.Create is null.
        /// </summary>
        public BarData GetBar(string symbol, int record)
        {
            var seriesCloseName = GetSeriesName(symbol, OhlcType.Close);
            return BarFactory.Create(
                this.GetDate(seriesCloseName, record),
                GetValue(symbol, OhlcType.Open, record),
                GetValue(symbol, OhlcType.High, record),
                GetValue(symbol, OhlcType.Low, record),
                GetValue(symbol, OhlcType.Close, record),
                GetValue(symbol, OhlcType.Volume, record), null);
        }

        public void AddValue(string seriesName, double jDate, double value)
        {
            this._stockChartX.AppendValue(seriesName, jDate, value);
        }

        /// <summary>
        /// The arrays are boxed into object variables because the control's InsertSeriesValues
        /// takes them by reference as objects.
        /// </summary>
        public void AddRange(string seriesName, double[] jDates, double[] values)
        {
            object objDates = jDates;
            object objValues = values;
            this._stockChartX.InsertSeriesValues(seriesName, ref objDates, ref objValues);
        }

        public void EditValue(string seriesName, double jDate, double newValue)
        {
            this._stockChartX.EditValue(seriesName, jDate, newValue);
        }

        public double GetValue(string seriesName, int record)
        {
            return this._stockChartX.GetValue(seriesName, record);
        }

        /// <summary>
        /// Returns DateTime.MinValue when the control reports the empty marker for that record,
        /// otherwise converts the Julian number with FromJDate.
        /// </summary>
        public DateTime GetDate(string seriesName, int record)
        {
            var jDate = this._stockChartX.GetJDate(seriesName, record);
            if (jDate != xNull)
            {
                return jDate.FromJDate();
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// An index below 0 or above PanelCount gets a fresh panel here, so the four price series
        /// below all share that one panel. No volume series is added.
        /// </summary>
        public void AddOhlcSeries(string symbol, int panel = -1)
        {
            if (panel < 0 || panel > this._stockChartX.PanelCount)
            {
                panel = this._stockChartX.AddChartPanel();
            }

            this.AddCandleSeries(symbol, OhlcType.Open, panel);
            this.AddCandleSeries(symbol, OhlcType.High, panel);
            this.AddCandleSeries(symbol, OhlcType.Low, panel);
            this.AddCandleSeries(symbol, OhlcType.Close, panel);

            Color lineColor = Color.Black;
            Color labelColor = Color.White;
            // When this symbol is not the chart's main Symbol, the line and label colors are
            // copied from the main symbol's close series; otherwise black lines with white labels
            // are used.
            if (this._stockChartX.Symbol != symbol)
            {
                var closeSeries = GetSeriesName(this._stockChartX.Symbol, OhlcType.Close);
                lineColor = ColorTranslator.FromOle(this._stockChartX.get_SeriesColor(closeSeries));
                labelColor = this._stockChartX.get_SeriesPriceColor(closeSeries);
            }

            // The up, down, shadow and outline colors always come from the chart-wide candle
            // settings.
            var cStyle = new OhlcSeriesStyle
            {
                UpColor = this._stockChartX.UpColor,
                DownColor = this._stockChartX.DownColor,
                LineColor = lineColor,
                LabelColor = labelColor,
                LowerShadowColor = this._stockChartX.CandlesLowerShadow,
                UpperShadowColor = this._stockChartX.CandlesUpperShadow,
                OutlineUpColor = this._stockChartX.CandleUpOutlineColor,
                OutlineDownColor = this._stockChartX.CandleDownOutlineColor
            };
            // The style is applied to the close series only; see ChangeOhlcSeriesStyle.
            this.ChangeOhlcSeriesStyle(symbol, cStyle);
        }

        public void AddCandleSeries(string symbol, OhlcType seriesType, int panel)
        {
            var seriesName = GetSeriesName(symbol, seriesType);
            // Volume is plotted as a volume chart, and every other price type as part of a candle
            // chart.
            if (seriesType == OhlcType.Volume)
            {
                this.AddSeries(seriesName, SeriesType.stVolumeChart, panel);
            }
            else
            {
                this.AddSeries(seriesName, SeriesType.stCandleChart, panel);
            }
        }

        public void RemoveSeries(string symbol, OhlcType seriesType)
        {
            var seriesName = GetSeriesName(symbol, seriesType);
            this.RemoveSeries(seriesName);
        }

        /// <summary>
        /// Removes all five series of the symbol, including volume, which AddOhlcSeries does not
        /// create.
        /// </summary>
        public void RemoveOhlcSeries(string symbol)
        {
            this.RemoveSeries(symbol, OhlcType.Open);
            this.RemoveSeries(symbol, OhlcType.High);
            this.RemoveSeries(symbol, OhlcType.Low);
            this.RemoveSeries(symbol, OhlcType.Close);
            this.RemoveSeries(symbol, OhlcType.Volume);
        }

        public void ClearValues(string symbol, OhlcType seriesType)
        {
            var seriesName = GetSeriesName(symbol, seriesType);
            this.ClearValues(seriesName);
        }

        /// <summary>
        /// Only the close series receives the style, so the candle look is set through that one
        /// series name.
        /// </summary>
        public void ChangeOhlcSeriesStyle(string symbol, OhlcSeriesStyle candleStyle)
        {
            var seriesName = GetSeriesName(symbol, OhlcType.Close);
            this.ChangeSeriesStyle(seriesName, candleStyle);
        }

        public void ChangeLineSeriesStyle(string seriesName, LineSeriesStyle lineStyle)
        {
            // A null style leaves the series unchanged instead of reaching ChangeSeriesStyle.
            if (lineStyle == null)
            {
                return;
            }

            this.ChangeSeriesStyle(seriesName, lineStyle);
        }

        public void AddLineSeries(string seriesName, int panel = -1)
        {
            this.AddSeries(seriesName, SeriesType.stLineChart, panel);
        }

        /// <summary>
        /// Takes a full series name, while the overload above builds it from a symbol and a price
        /// type.
        /// </summary>
        public void RemoveSeries(string seriesName)
        {
            this._stockChartX.RemoveSeries(seriesName);
        }

        /// <summary>
        /// True when the control reports a panel index of 0 or more for the name; a null or empty
        /// name gives false through GetPanelIndex.
        /// </summary>
        public bool IsSeriesPloted(string seriesName)
        {
            return this.GetPanelIndex(seriesName) >= 0;
        }

        /// <summary>
        /// Returns panel index by series name. 
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>-1 if series name can't be found; otherwise returns panel index</returns>
        public int GetPanelIndex(string seriesName)
        {
            // A null or empty name returns -1 without querying the control.
            if (!string.IsNullOrEmpty(seriesName))
            {
                return this._stockChartX.GetPanelBySeriesName(seriesName);
            }

            return -1;
        }

        public void ClearValues(string seriesName)
        {
            this._stockChartX.ClearValues(seriesName);
        }

        public void ChangeSeriesStyle(string seriesName, SeriesStyle style)
        {
            // The line color is sent with ToOle and the label color with ToUint; every style type
            // gets these two.
            this._stockChartX.set_SeriesColor(seriesName, style.LineColor.ToOle());
            this._stockChartX.set_SeriesPriceColor(seriesName, style.LabelColor.ToUint());
            // The OhlcSeriesStyle branch is tested first; a plain SeriesStyle matches neither
            // branch and gets only the two colors above.
            if (style is OhlcSeriesStyle)
            {
                OhlcSeriesStyle cStyle = (style as OhlcSeriesStyle);
                this._stockChartX.SetSeriesUpDownColors(seriesName, cStyle.UpColor.ToUint(), cStyle.DownColor.ToUint());
                this._stockChartX.set_SerieCandlesDownOutlineColor(seriesName, cStyle.OutlineDownColor.ToOle());
                this._stockChartX.set_SerieCandlesUpOutlineColor(seriesName, cStyle.OutlineUpColor.ToOle());
                this._stockChartX.set_SerieCandlesUpperColor(seriesName, cStyle.UpperShadowColor.ToOle());
                this._stockChartX.set_SerieCandlesLowerColor(seriesName, cStyle.LowerShadowColor.ToOle());
            }
            else if (style is LineSeriesStyle)
            {
                LineSeriesStyle lineStyle = (style as LineSeriesStyle);
                this._stockChartX.set_SeriesPlotType(seriesName, (int)lineStyle.PlotType);
                this._stockChartX.set_SeriesStyle(seriesName, (int)lineStyle.DashStyle);
                this._stockChartX.set_SeriesWeight(seriesName, lineStyle.Width);
                // A line series uses its line color for both up and down colors, so rising and
                // falling parts look the same.
                this._stockChartX.SetSeriesUpDownColors(seriesName, style.LineColor.ToUint(), style.LineColor.ToUint());
            }
        }

        /// <summary>
        /// Builds a style object matching the control's series type: line charts give a
        /// LineSeriesStyle, candle charts an OhlcSeriesStyle, and any other type a plain
        /// SeriesStyle.
        /// </summary>
        public SeriesStyle GetSeriesStyle(string seriesName)
        {
            SeriesStyle style = null;
            var seriesType = this._stockChartX.get_SeriesType(seriesName);
            if (seriesType == SeriesType.stLineChart)
            {
                int weight = this._stockChartX.get_SeriesWeight(seriesName);

                style = new LineSeriesStyle()
                {
                    Width = weight,
                    DashStyle = this._stockChartX.DashStyle(seriesName),
                    PlotType = this._stockChartX.PlotType(seriesName)
                };
            }
            else if (seriesType == SeriesType.stCandleChart)
            {
                style = new OhlcSeriesStyle()
                {
                    UpColor = this._stockChartX.UpColor(seriesName),
                    DownColor = this._stockChartX.DownColor(seriesName),
                    OutlineUpColor = this._stockChartX.OutlineUpColor(seriesName),
                    OutlineDownColor = this._stockChartX.OutlineDownColor(seriesName),
                    UpperShadowColor = this._stockChartX.UpperShadowColor(seriesName),
                    LowerShadowColor = this._stockChartX.LowerShadowColor(seriesName)
                };
            }
            else
            {
                // init empty default style
                style = new SeriesStyle();
            }
            // Line and label colors are read for every branch, after the type-specific object is
            // built.
            style.LineColor = ColorTranslator.FromOle((int)this._stockChartX.get_SeriesColor(seriesName));
            style.LabelColor = this._stockChartX.get_SeriesPriceColor(seriesName);

            return style;
        }

        /// <summary>
        /// Returns names in the control's own series order, index 0 to SeriesCount - 1.
        /// </summary>
        public string[] GetSeries()
        {
            int seriesCount = this._stockChartX.SeriesCount;
            string[] seriesArray = new string[seriesCount];
            for (int i = 0; i < seriesCount; i++)
            {
                string seriesName = this._stockChartX.get_SeriesName(i);
                seriesArray[i] = seriesName;
            }

            return seriesArray;
        }

        public void RemoveEmptySeries()
        {
            // The names are copied to an array before removing, so each removal does not disturb
            // the enumeration.
            var series = this.GetSeries();
            foreach (var name in series)
            {
                // Only placeholder series created by AddSeries for skipped panels carry this name.
                if (name == "EMPTY_SERIES")
                {
                    this.RemoveSeries(name);
                }
            }
        }

        /// <summary>
        /// Every bar's JDate is overwritten from its TradeDate, so the caller's bar objects are
        /// changed, and all six columns go to the control in one insert.
        /// </summary>
        public void AddBars(string symbol, IList<BarData> bars)
        {
            int count = bars.Count;
            var dates = new double[count];
            var opens = new double[count];
            var highs = new double[count];
            var lows = new double[count];
            var closes = new double[count];
            var volumes = new double[count];
            for (int i = 0; i < count; i++)
            {
                var bar = bars[i];
                bar.JDate = this.GetJDate(bar.TradeDate);
                dates[i] = bar.JDate;
                opens[i] = this.GetValue(OhlcType.Open, bar);
                highs[i] = this.GetValue(OhlcType.High, bar);
                lows[i] = this.GetValue(OhlcType.Low, bar);
                closes[i] = this.GetValue(OhlcType.Close, bar);
                volumes[i] = this.GetValue(OhlcType.Volume, bar);
            }

            object objDates = dates;
            object objOpens = opens;
            object objHighs = highs;
            object objLows = lows;
            object objCloses = closes;
            object objVolumes = volumes;
            // The control takes the arrays in the order dates, highs, lows, opens, closes,
            // volumes, which differs from the order they were filled.
            this._stockChartX.InsertOHLCValues(symbol, ref objDates, ref objHighs, ref objLows, ref objOpens, ref objCloses, ref objVolumes);
        }

        /// <summary>
        /// Inserts one price column for a symbol; unlike AddBars, a bar's JDate is recomputed only
        /// when it is 0.0, so a date already set is kept.
        /// </summary>
        public void AddRange(string symbol, OhlcType seriesType, IList<BarData> bars)
        {
            int count = bars.Count;
            var dates = new double[count];
            var values = new double[count];
            for (int i = 0; i < count; i++)
            {
                BarData bar = bars[i];
                if (bar.JDate == 0.0)
                {
                    bar.JDate = this.GetJDate(bar.TradeDate);
                }

                dates[i] = bar.JDate;
                values[i] = this.GetValue(seriesType, bar);
            }

            var seriesName = GetSeriesName(symbol, seriesType);
            this.AddRange(seriesName, dates, values);
        }

        public void AddRange(string seriesName, IEnumerable<DateTime> dates, double[] values)
        {
            // Converts each DateTime through the control's Julian conversion before the array
            // insert; the values array is passed unchanged.
            this.AddRange(seriesName, dates.Select(d => this.GetJDate(d)).ToArray(), values);
        }

        public void AddValue(string seriesName, DateTime timeStamp, double value)
        {
            // DateTime.MinValue is sent as the empty marker, the reverse of what GetDate does.
            var jDate = timeStamp == DateTime.MinValue ? xNull : this.GetJDate(timeStamp);
            this.AddValue(seriesName, jDate, value);
        }

        /// <summary>
        /// Sets the bar's JDate first, because the AddValue overload for bars appends at bar.JDate.
        /// </summary>
        public void AddBar(string symbol, BarData bar, bool canAddVolume)
        {
            bar.JDate = this.GetJDate(bar.TradeDate);
            this.AddValue(symbol, OhlcType.Open, bar);
            this.AddValue(symbol, OhlcType.High, bar);
            this.AddValue(symbol, OhlcType.Low, bar);
            this.AddValue(symbol, OhlcType.Close, bar);
            if (canAddVolume)
            {
                this.AddValue(symbol, OhlcType.Volume, bar);
            }
        }

        public void AppendTick(string symbol, DateTime timeStamp, double value)
        {
            this.AppendTick(symbol, this.GetJDate(timeStamp), value);
        }

        public void EditValue(string seriesName, DateTime timeStamp, double newValue)
        {
            this.EditValue(seriesName, this.GetJDate(timeStamp), newValue);
        }

        /// <summary>
        /// Edits by TradeDate, so each call converts the date again rather than using the bar's
        /// stored JDate.
        /// </summary>
        public void EditBar(string symbol, BarData bar, bool canAddVolume)
        {
            this.EditValue(symbol, OhlcType.Open, bar.TradeDate, bar.OpenPrice);
            this.EditValue(symbol, OhlcType.High, bar.TradeDate, bar.HighPrice);
            this.EditValue(symbol, OhlcType.Low, bar.TradeDate, bar.LowPrice);
            this.EditValue(symbol, OhlcType.Close, bar.TradeDate, bar.ClosePrice);
            if (canAddVolume)
            {
                this.EditValue(symbol, OhlcType.Volume, bar.TradeDate, bar.Volume);
            }
        }

        public void EditValue(string symbol, OhlcType seriesType, DateTime timeStamp, double newValue)
        {
            this.EditValue(symbol, seriesType, this.GetJDate(timeStamp), newValue);
        }

        /// <summary>
        /// Uses the bar's stored JDate, so it must already hold the date of the existing point.
        /// </summary>
        public void EditValue(string symbol, OhlcType seriesType, BarData bar)
        {
            this.EditValue(symbol, seriesType, bar.JDate, GetValue(seriesType, bar));
        }

        public int AddChartPanel()
        {
            return this._stockChartX.AddChartPanel();
        }

        /// <summary>
        /// Turns dots into commas, so the only dot in a series name built by GetSeriesName is the
        /// one before the type suffix.
        /// </summary>
        public static string GetChartSymbol(string symbol)
        {
            return symbol.Replace(".", ",");
        }

        public static string GetSymbolFromChartSymbol(string symbol)
        {
            return symbol.Replace(',', '.');
        }

        /// <summary>
        /// Example: symbol "ABC.X" with Close gives "ABC,X" plus ".close", which is "ABC,X.close".
        /// </summary>
        public static string GetSeriesName(string symbol, OhlcType seriesType = OhlcType.Close)
        {
            var chartSymbol = GetChartSymbol(symbol);
            var type = seriesType.ToString().ToLower();
            return chartSymbol + "." + type;
        }

        /// <summary>
        /// Removes each type suffix and turns commas back into dots, so "ABC,X.close" gives
        /// "ABC.X". Replace removes a suffix text wherever it occurs in the name.
        /// </summary>
        public static string GetSymbolFromSeriesName(string seriesName)
        {
            return GetSymbolFromChartSymbol(
                seriesName.Replace(open, string.Empty)
                          .Replace(high, string.Empty)
                          .Replace(low, string.Empty)
                          .Replace(close, string.Empty)
                          .Replace(volume, string.Empty));
        }

        /// <summary>
        /// Shows if series is Open part of OHLC.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>
        /// Returns <c>true</c> if series is Open type series for MetaStock OHLC series;
        /// otherwise returns <c>false</c>.
        /// </returns>
        public static bool IsOpenSeries(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return false;
            }

            return seriesName.EndsWith(open);
        }

        /// <summary>
        /// Shows if series is High part of OHLC.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>
        /// Returns <c>true</c> if series is High type series for MetaStock OHLC series;
        /// otherwise returns <c>false</c>.
        /// </returns>
        public static bool IsHighSeries(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return false;
            }

            return seriesName.EndsWith(high);
        }

        /// <summary>
        /// Shows if series is Low part of OHLC.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>
        /// Returns <c>true</c> if series is Low type series for MetaStock OHLC series;
        /// otherwise returns <c>false</c>.
        /// </returns>
        public static bool IsLowSeries(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return false;
            }

            return seriesName.EndsWith(low);
        }

        /// <summary>
        /// Shows if series is Close part of OHLC.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>
        /// Returns <c>true</c> if series is Close type series for MetaStock OHLC series;
        /// otherwise returns <c>false</c>.
        /// </returns>
        public static bool IsCloseSeries(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return false;
            }

            return seriesName.EndsWith(close);
        }

        /// <summary>
        /// Shows if series is volume part of OHLC.
        /// </summary>
        /// <param name="seriesName"></param>
        /// <returns>
        /// Returns <c>true</c> if series is Volume type series for MetaStock OHLC series;
        /// otherwise returns <c>false</c>.
        /// </returns>
        public static bool IsVolumeSeries(string seriesName)
        {
            if (string.IsNullOrEmpty(seriesName))
            {
                return false;
            }

            return seriesName.EndsWith(volume);
        }

        /// <summary>
        /// True when the name ends with any of the five type suffixes, whatever the symbol part is.
        /// </summary>
        public static bool IsOHLCSeries(string seriesName)
        {
            return IsOpenSeries(seriesName) || IsHighSeries(seriesName) || IsLowSeries(seriesName) || IsCloseSeries(seriesName) || IsVolumeSeries(seriesName);
        }

        /// <summary>
        /// Rebuilds the expected name from the symbol and the detected type and compares exactly,
        /// so "ABC,X.close" matches symbol "ABC.X" but not "ABC".
        /// </summary>
        public static bool IsOHLCSeriesOfSymbol(string symbol, string seriesName)
        {
            if (!IsOHLCSeries(seriesName))
            {
                return false;
            }

            OhlcType seriesType = GetOhlcSeriesType(seriesName);
            var ohlcSeriesName = GetSeriesName(symbol, seriesType);
            return string.Equals(seriesName, ohlcSeriesName);
        }

        /// <summary>
        /// A name without a type suffix is returned unchanged; otherwise only the symbol part is
        /// swapped and the type is kept.
        /// </summary>
        public static string ReplaceOhlcSeriesSymbol(string seriesName, string newSymbol)
        {
            if (!IsOHLCSeries(seriesName))
            {
                return seriesName;
            }

            OhlcType seriesType = GetOhlcSeriesType(seriesName);
            return GetSeriesName(newSymbol, seriesType);
        }
        /// <summary>
        /// Suffixes are tested in the order open, high, low, close, volume, and the first match
        /// wins.
        /// </summary>
        public static OhlcType GetOhlcSeriesType(string seriesName)
        {
            if (IsOpenSeries(seriesName))
            {
                return OhlcType.Open;
            }

            if (IsHighSeries(seriesName))
            {
                return OhlcType.High;
            }

            if (IsLowSeries(seriesName))
            {
                return OhlcType.Low;
            }

            if (IsCloseSeries(seriesName))
            {
                return OhlcType.Close;
            }

            if (IsVolumeSeries(seriesName))
            {
                return OhlcType.Volume;
            }

            // Reached only when no suffix matches, including for a null or empty name.
            throw new ArgumentOutOfRangeException("seriesName", "Unknown series type.");
        }

        /// <summary>
        /// Maps a price type to the matching bar field; any OhlcType value not listed returns 0.0.
        /// </summary>
        private double GetValue(OhlcType seriesType, BarData bar)
        {
            double value = 0.0;
            switch (seriesType)
            {
                case OhlcType.Open:
                    value = bar.OpenPrice;
                    break;
                case OhlcType.High:
                    value = bar.HighPrice;
                    break;
                case OhlcType.Low:
                    value = bar.LowPrice;
                    break;
                case OhlcType.Close:
                    value = bar.ClosePrice;
                    break;
                case OhlcType.Volume:
                    value = bar.Volume;
                    break;
            }

            return value;
        }

        private void AddValue(string symbol, OhlcType seriesType, double jDate, double value)
        {
            string seriesName = GetSeriesName(symbol, seriesType);
            this.AddValue(seriesName, jDate, value);
        }

        /// <summary>
        /// When the requested index is not an existing panel, panels are added. A positive index
        /// then fills every new panel below it with an EMPTY_SERIES placeholder, and the loop stops
        /// once a returned index is 0 or less, or reaches the request. For example, asking for 4
        /// while new panels come back as 2, 3 and 4 puts placeholders on 2 and 3.
        /// </summary>
        private void AddSeries(string seriesName, SeriesType seriesType, int panelIndex)
        {
            if (panelIndex < 0 || panelIndex >= this._stockChartX.PanelCount)
            {
                int newPanel;
                do
                {
                    newPanel = this._stockChartX.AddChartPanel();
                    if (newPanel > 0 && newPanel < panelIndex)
                    {
                        this._stockChartX.AddSeries("EMPTY_SERIES", SeriesType.stLineChart, newPanel);
                    }
                }
                while (newPanel > 0 && newPanel < panelIndex);

                // For a negative request the loop runs once, because no new index can be below a
                // negative one, and the series goes to that new panel.
                if (panelIndex < 0)
                {
                    panelIndex = newPanel;
                }
            }

            // A negative index places the series on the panel just added. Any other index is used
            // as requested.
            this._stockChartX.AddSeries(seriesName, seriesType, panelIndex);
        }

        /// <summary>
        /// Every DateTime-to-Julian conversion in this helper goes through the control, down to the
        /// millisecond, so stored dates match the control's own numbering.
        /// </summary>
        private double GetJDate(DateTime dateTime)
        {
            return this._stockChartX.ToJulianDateEx(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond);
        }
    }
}
