/*
 * Turns plotted data into LightningChart visuals: lookups against threshold tables give a line
 * colour and a point colour, and a dot-size list is scaled into marker sizes or 3D size factors.
 * AddData2D trims the X, Y and size lists to one length, narrows them to the date window held in
 * _minDate and _maxDate through ChangeMinMaxI, and rebuilds a freeform series with one event
 * marker per point. ChangeMinMaxDate and ChangeTrueDate read the zoom bar's X axis and hand
 * control to the rebuild method for the current chart mode. The fields _minI, _maxI and
 * _numericDigit and the series references are shared between these methods, so ChangeMinMaxI must
 * run before any loop that reads _minI.
 */
using LightningChartLib.WinForms.Charting;
using LightningChartLib.WinForms.Charting.Axes;
using LightningChartLib.WinForms.Charting.EventMarkers;
using LightningChartLib.WinForms.Charting.SeriesXY;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LightningChartLib.WinForms.Charting.Series3D;

namespace M4.M4Components.Chart.ChartComponent.Base
{
    public partial class LightningChartHelper : ILightningChartUIHelper
    {
        #region Private Methods

        /// <summary>
        /// Finds the band a value falls in, assuming _numberColors is sorted by ascending Value1.
        /// The result is the entry with the largest Value1 not above the value, clamped to the
        /// first and last entries. Example with Value1 of 0, 10 and 20 and a value of 15: at i = 1,
        /// 15 is neither below nor equal to 10; at i = 2, 15 &lt; 20, so entry 1 is returned.
        /// </summary>
        private (System.Drawing.Color, System.Drawing.Color) GetColor(double number)
        {
            // Negative values get white for both colours before any table lookup.
            if (number < 0)
                return (System.Drawing.Color.White, System.Drawing.Color.White);
            // Zero maps to the first entry unless Scale is 2. With Scale 2, zero goes through the
            // normal comparisons, which still pick the first entry whenever its Value1 is 0 or
            // more.
            if (number == 0 && ColorScheme.Scale != 2)
                return (_numberColors[0].Color, _numberColors[0].ColorPoint);
            else if (number <= _numberColors[0].Value1)
                return (_numberColors[0].Color, _numberColors[0].ColorPoint);
            else if (number >= _numberColors[_numberColors.Count - 1].Value1)
                return (_numberColors[_numberColors.Count - 1].Color, _numberColors[_numberColors.Count - 1].ColorPoint);
            else
            {
                for (int i = 1; i < _numberColors.Count; i++)
                {
                    if (number < _numberColors[i].Value1)
                        return (_numberColors[i - 1].Color, _numberColors[i - 1].ColorPoint);
                    else if (number == _numberColors[i].Value1)
                        return (_numberColors[i].Color, _numberColors[i].ColorPoint);
                }
            }

            // Reached only when the loop returns nothing, which the clamps above rule out for a
            // table in ascending order.
            return (System.Drawing.Color.White, System.Drawing.Color.White);
        }

        /// <summary>
        /// Same band lookup as GetColor, but against _numberColorsDotSize, so a point's dot-size
        /// value can choose its own colours.
        /// </summary>
        private (Color, Color) GetColorDotSize(double number)
        {
            if (number < 0)
                return (System.Drawing.Color.White, System.Drawing.Color.White);
            if (number == 0 && ColorScheme.Scale != 2)
                return (_numberColorsDotSize[0].Color, _numberColorsDotSize[0].ColorPoint);
            else if (number <= _numberColorsDotSize[0].Value1)
                return (_numberColorsDotSize[0].Color, _numberColorsDotSize[0].ColorPoint);
            else if (number >= _numberColorsDotSize[_numberColorsDotSize.Count - 1].Value1)
                return (_numberColorsDotSize[_numberColorsDotSize.Count - 1].Color, _numberColorsDotSize[_numberColorsDotSize.Count - 1].ColorPoint);
            else
            {
                for (int i = 1; i < _numberColorsDotSize.Count; i++)
                {
                    if (number < _numberColorsDotSize[i].Value1)
                        return (_numberColorsDotSize[i - 1].Color, _numberColorsDotSize[i - 1].ColorPoint);
                    else if (number == _numberColorsDotSize[i].Value1)
                        return (_numberColorsDotSize[i].Color, _numberColorsDotSize[i].ColorPoint);
                }
            }

            return (System.Drawing.Color.White, System.Drawing.Color.White);
        }

        /// <summary>
        /// Mixes the two tables: Item1 is the line colour from the value's band, and Item2 is the
        /// point colour from the dot-size band.
        /// </summary>
        private (Color, Color) GetColor(double number, double dotSize)
        {
            return (GetColor(number).Item1, GetColorDotSize(dotSize).Item2);
        }

        /// <summary>
        /// Scales dot sizes with ((v - min) / range * 100 + 10) / _numericDigit, so the smallest
        /// value maps to 10 and the largest to 110 before the divisor. Example: sizes 2, 4 and 6
        /// give min 2 and range 4, and 4 becomes 2 / 4 * 100 + 10 = 60. With update false it
        /// returns a scaled copy; with update true it writes sizes and colours into the existing
        /// series and returns null.
        /// </summary>
        private List<double> GetListDotSizeMath(List<double> ListDotSize, bool update, bool IsSingle3D = false)
        {
            // Reset on each call so that a divisor from an earlier data set is not reused.
            _numericDigit = 1;

            var mind = ListDotSize.Min();
            List<double> result = null;
            if (!update)
                result = ObjectExtensions.DeepCopy(ListDotSize);

            var rangecolor = ListDotSize.Max() - mind;
            // When all values are equal the range is 0, so 1 is used instead and every size
            // becomes 10.
            if (rangecolor == 0)
                rangecolor = 1;
            // pluscolor is -min in both branches, so adding it shifts the smallest value to 0.
            double pluscolor = -mind;
            if (mind < 0)
                pluscolor = Math.Abs(mind);
            // A range below 1 is raised by 1, e.g. 0.5 becomes 1.5, so that (v - min) / range
            // stays below 1.
            if (rangecolor < 1) rangecolor++;

            // The second test is always true here, because _numericDigit was just set to 1.
            if (ListDotSize.Min() > 100 && _numericDigit != mind)
            {
                _minDotSize = ListDotSize.Min();

                string numMind = _minDotSize.ToString();
                // The pattern takes the leading digits plus the next character. Example: 250
                // matches "250" (3 characters), so countZeros is 0 and _numericDigit is 100; 250.5
                // matches "250." and gives a divisor of 1000.
                var selecterNumSameWithMindZeros = Regex.Match(numMind, "[0-9]+.").Value;

                int countZeros = selecterNumSameWithMindZeros.Length - 3;
                _numericDigit = Math.Pow(10, countZeros) * 100;
            }

            if (ColorScheme != null)
            {
                if (!update)
                {
                    if (!IsSingle3D)
                    {
                        for (int i = 0; i < ListDotSize.Count; i++)
                        {
                            result[i] = ((((result[i] + pluscolor) / rangecolor) * 100) + 10) / _numericDigit;
                            result[i] = result[i] >= 1000 ? result[i] /= 100 : result[i];
                        }
                    }
                    else
                        for (int i = 0; i < ListDotSize.Count; i++)
                        {
                            // The 3D size factors get an extra division by 100, which gives 0.1 to
                            // 1.1 when _numericDigit is 1.
                            result[i] = ((((result[i] + pluscolor) / rangecolor) * 100) + 10) / 100 / _numericDigit;
                        }
                }
                else
                {
                    // Resizes the existing 2D markers in place. Marker i belongs to data index i +
                    // _minI, because AddData2D creates markers only from _minI onward.
                    if (_lineSeries2D != null)
                    {
                        for (int i = 0; i < _lineSeries2D.SeriesEventMarkers.Count; i++)
                        {
                            var size = ((((ListDotSize[i + _minI] + pluscolor) / rangecolor) * 100) + 10) / _numericDigit;
                            size = size >= 1000 ? size / 100 : size;
                            _lineSeries2D.SeriesEventMarkers[i].Symbol.Width = size;
                            _lineSeries2D.SeriesEventMarkers[i].Symbol.Height = size;
                            // Item1 recolours the line point and Item2 recolours the marker
                            // symbol, the same split that AddData2D uses.
                            var color = GetTrueColor(i, false);
                            _lineSeries2D.Points[i].PointColor = color.Item1;
                            _lineSeries2D.SeriesEventMarkers[i].Symbol.Color1 = color.Item2;
                        }
                    }
                    else if (_lineSeries3DLine != null)
                    {
                        // Each point gets the same size factor on both the line series and the
                        // points series, so _lineSeries3DPoints must hold at least as many points
                        // as _lineSeries3DLine.
                        for (int i = 0; i < _lineSeries3DLine.PointCount; i++)
                        {
                            float sizeFactor = 0;
                            // If the conversion throws, sizeFactor stays 0 and that point is still
                            // assigned.
                            try
                            {
                                sizeFactor = Convert.ToSingle(((((ListDotSize[i + _minI] + pluscolor) / rangecolor) * 100) + 10) / 100 / _numericDigit);

                                if (sizeFactor == 0.1)
                                    sizeFactor *= 10;
                            }
                            catch (Exception) { }

                            var color = GetTrueColor(i, false);
                            _lineSeries3DLine.Points[i].SizeFactor = sizeFactor;
                            _lineSeries3DLine.Points[i].Color = color.Item1;

                            _lineSeries3DPoints.Points[i].SizeFactor = sizeFactor;
                            _lineSeries3DPoints.Points[i].Color = color.Item2;
                        }
                    }
                }
            }
            else
            {
                // Without a colour scheme only the sizes change. The update branch indexes both
                // the markers and ListDotSize with the same i, with no _minI offset.
                if (!update)
                {
                    for (int i = 0; i < ListDotSize.Count; i++)
                    {
                        result[i] = ((((result[i] + pluscolor) / rangecolor) * 100) + 10) / _numericDigit;
                    }
                }
                else
                {
                    for (int i = 0; i < ListDotSize.Count; i++)
                    {
                        _lineSeries2D.SeriesEventMarkers[i].Symbol.Width = ((((ListDotSize[i] + pluscolor) / rangecolor) * 100) + 10) / _numericDigit;
                        _lineSeries2D.SeriesEventMarkers[i].Symbol.Height = ((((ListDotSize[i] + pluscolor) / rangecolor) * 100) + 10) / _numericDigit;
                    }
                }
            }

            // Stays null when update is true.
            return result;
        }

        /// <summary>
        /// Gives each line vertex the colour stored on its data point, so the line shades point by
        /// point. It acts only when the event supplies point indices, and sender must be a
        /// FreeformPointLineSeries for the cast to succeed.
        /// </summary>
        private void lineSeriesGradient_CustomLinePointColoringAndShaping(object sender, CustomLinePointColoringAndShapingEventArgs e)
        {
            if (e.HasDataPointIndices)
            {
                var series = (FreeformPointLineSeries)sender;
                var allPoints = series.Points;

                for (var i = 0; i < e.DataPointIndices.Length; ++i)
                    e.Colors[i] = allPoints[e.DataPointIndices[i]].PointColor.ToArgb();
            }
        }

        /// <summary>
        /// Takes the zoom bar's X-axis maximum as _trueDate, then redraws with the multi-symbol 2D
        /// builder if a 2D series exists, and with the 3D builder otherwise.
        /// </summary>
        public void ChangeTrueDate()
        {
            _trueDate = _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime;
            if (_lineSeries2D != null)
                AddMultiData2D();
            else
                AddData3D();
        }

        /// <summary>
        /// Rebuilds only when the zoom bar's range differs from the stored window, and returns
        /// whether it changed. The window is stored first because the Add methods read it through
        /// ChangeMinMaxI. For modes outside the switch, such as SpiderChart, the window is stored
        /// and true is returned without a rebuild.
        /// </summary>
        public bool ChangeMinMaxDate()
        {
            if (_minDate != _lightningChartZoomBar.ViewXY.XAxes[0].MinimumDateTime || _maxDate != _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime)
            {
                _minDate = _lightningChartZoomBar.ViewXY.XAxes[0].MinimumDateTime;
                _maxDate = _lightningChartZoomBar.ViewXY.XAxes[0].MaximumDateTime;

                switch (_chart2D3D)
                {
                    case Chart2D3D.Single2D:
                        AddData2D();
                        break;
                    case Chart2D3D.Single3D:
                        AddData3D();
                        break;
                    case Chart2D3D.Multi2D:
                        AddMultiData2D();
                        break;
                    case Chart2D3D.Multi3D:
                        AddMultiData3D();
                        break;
                }
                return true;
            }
            return false;
        }

        public void DefaultMinMaxDate()
        {
            // DateTime.MinValue marks "no window", which ChangeMinMaxI treats as "keep the full
            // index range".
            _minDate = _maxDate = DateTime.MinValue;
        }

        /// <summary>
        /// With isCursor set in a multi-symbol or spider mode, it shows only the latest data and
        /// clears the window. In a single-symbol mode it pins both ends to the symbol's last date,
        /// so the window holds that date alone.
        /// </summary>
        public void DefaultMinMaxDateMulti(bool isCursor = false, string symbol = null)
        {
            if (isCursor)
            {
                if (_chart2D3D == Chart2D3D.Multi2D || _chart2D3D == Chart2D3D.Multi3D || _chart2D3D == Chart2D3D.SpiderChart)
                {
                    ShowingOnlyLastData = true;
                    _minDate = _maxDate = DateTime.MinValue;
                }
                else
                    _minDate = _maxDate = DictionaryDateTime[symbol].Last();
            }
            else
                _minDate = _maxDate = DateTime.MinValue;
        }

        /// <summary>
        /// Converts the date window into a half-open index range [_minI, _maxI) over Dates.
        /// Example: for dates d0 to d3 and a window from d1 to d2, _minI is 1 and _maxI is 3. If no
        /// date falls at or after _minDate, IndexOf of DateTime.MinValue usually gives -1; if none
        /// falls at or before _maxDate, _maxI is 0. Duplicate dates resolve to their first
        /// occurrence.
        /// </summary>
        private void ChangeMinMaxI()
        {
            if (_minDate != DateTime.MinValue)
            {
                _minI = Dates.IndexOf(Dates.FirstOrDefault(x => x >= _minDate));
                _maxI = Dates.IndexOf(Dates.LastOrDefault(x => x <= _maxDate)) + 1;
            }
        }

        /// <summary>
        /// Same as the overload above, but over the given list. When no window is set, the caller's
        /// _minI and _maxI are left untouched.
        /// </summary>
        private void ChangeMinMaxI(List<DateTime> dates)
        {
            if (_minDate != DateTime.MinValue)
            {
                _minI = dates.IndexOf(dates.FirstOrDefault(x => x >= _minDate));
                _maxI = dates.IndexOf(dates.LastOrDefault(x => x <= _maxDate)) + 1;
            }
        }

        public void AddData2D()
        {
            // If any list is missing or empty, nothing is rebuilt and the current series stays.
            if (ListX == null || ListX.Count == 0 ||
                ListY == null || ListY.Count == 0 ||
                ListDotSize == null || ListDotSize.Count == 0)
                return;

            _numericDigit = 1;
            CheckAllZros();

            var dates = DictionaryDateTime[SymbolsManager.MainSymbol];

            //Resize of Data
            var max = Math.Min(ListX.Count, Math.Min(ListY.Count, ListDotSize.Count));
            // Trims the lists in place to the shortest length, e.g. counts 10, 12 and 11 all
            // become 10, so every index used below exists in all three lists.
            if (ListX.Count - max > 0)
                ListX.RemoveRange(max, ListX.Count - max);
            if (ListY.Count - max > 0)
                ListY.RemoveRange(max, ListY.Count - max);
            if (ListDotSize.Count - max > 0)
                ListDotSize.RemoveRange(max, ListDotSize.Count - max);

            // Sizes are scaled over the whole trimmed list, so the date window does not change the
            // scale.
            var newListDotSize = GetListDotSizeMath(ListDotSize, false);
            _lightningChart.BeginUpdate();

            _points = new List<SeriesPoint>();
            _markers = new SeriesEventMarkerList();

            AxisX axisX = _lightningChart.ViewXY.XAxes[0];
            axisX.ValueType = AxisValueType.Number;

            // Removes the old freeform series, so repeated calls do not stack series.
            _lightningChart.ViewXY.FreeformPointLineSeries.Clear();
            _lineSeries2D = new FreeformPointLineSeries(_lightningChart.ViewXY, axisX, _lightningChart.ViewXY.YAxes[0]);
            _lightningChart.ViewXY.FreeformPointLineSeries.Add(_lineSeries2D);

            if (ColorScheme != null)
            {
                UpdateNumberColors();

                //Start Update Line color by logick-----------------------------------------------------------------
                _lineSeries2D.CustomLinePointColoringAndShaping += lineSeriesGradient_CustomLinePointColoringAndShaping;
            }

            // The series' own points are hidden, because the event markers draw the dots.
            _lineSeries2D.PointsVisible = false;
            _lineSeries2D.PointStyle.GradientFill = GradientFillPoint.Solid;

            // Without a window the full range 0 to max is drawn; ChangeMinMaxI overwrites both
            // bounds when a window is set.
            _minI = 0;
            _maxI = max;
            ChangeMinMaxI(dates);
            // A _minI of -1 means no date falls in the window, so no point is added.
            if (_minI == -1)
                _minI = _maxI;

            // Only the points inside the window reach _points and _markers, while the lists and
            // newListDotSize keep their original indices.
            for (int i = _minI; i < _maxI; i++)
            {
                var marker = new SeriesEventMarker(_lineSeries2D);
                marker.AllowDragging = false;

                if (ColorScheme != null)
                {
                    var colorPoint = GetTrueColor(i, true);
                    _points.Add(new SeriesPoint(ListX[i], ListY[i], colorPoint));
                    // The line point gets Item1 so the colouring handler can read it back from
                    // PointColor.
                    _lineSeries2D.AddPoints(new[] { new SeriesPoint(ListX[i], ListY[i], colorPoint.Item1) }, true);
                    marker.Symbol.Color1 = colorPoint.Item2;
                }
                else
                {
                    _points.Add(new SeriesPoint(ListX[i], ListY[i]));
                    _lineSeries2D.AddPoints(new[] { new SeriesPoint(ListX[i], ListY[i]) }, true);
                }

                marker.Visible = ShowPoints2D;
                marker.HorizontalPosition = SeriesEventMarkerHorizontalPosition.AtXValue;
                marker.VerticalPosition = SeriesEventMarkerVerticalPosition.AtYValue;
                marker.XValue = ListX[i];
                marker.YValue = ListY[i];
                marker.Symbol.Shape = SeriesMarkerPointShape.Circle;
                marker.Symbol.Width = newListDotSize[i];
                marker.Symbol.Height = newListDotSize[i];
                // The label shows the raw size, not the scaled one, with at most five decimals,
                // and it starts hidden.
                marker.Label.Text = "X = " + ListX[i].ToString("0.#####") + " ; Y = " + ListY[i].ToString("0.#####") + " ; Size = " + ListDotSize[i].ToString("0.#####");
                marker.Label.HorizontalAlign = AlignmentHorizontal.Right;
                marker.Label.Font = new System.Drawing.Font("Segoe UI", 11F, FontStyle.Bold);
                marker.Label.Shadow.Style = TextShadowStyle.HighContrast;
                marker.Label.Shadow.ContrastColor = Color.Black;
                marker.Label.VerticalAlign = AlignmentVertical.Top;
                marker.Label.Visible = false;

                marker.MouseOverOn += marker_MouseOverOn;
                marker.MouseOverOff += marker_MouseOverOff;

                _markers.Add(marker);
                _lineSeries2D.SeriesEventMarkers.Add(marker);
            }
            // The axis ranges cover all values, not only the windowed ones, with 0.1 of padding on
            // each side.
            axisX.SetRange(ListX.Min() - 0.1, ListX.Max() + 0.1);
            _lightningChart.ViewXY.YAxes[0].SetRange(ListY.Min() - 0.1, ListY.Max() + 0.1);

           
            _lightningChart.EndUpdate();
            _lineSeries2D.InvalidateData();
        }
        #endregion
    }
}
