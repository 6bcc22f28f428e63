/*
 * Stores and restores default line styles for indicator series through a TemplatesManager keyed by
 * name. Custom indicators share two fixed keys, RESULT and REVERSE_RESULT. Per-indicator series
 * use the indicator name, a space and the series name, trimmed; Update and Get build that key the
 * same way, so a saved list reads back under the same keys. Styles are wrapped in
 * DefaultSeriesSettings, which carries the key as Name and exposes its colors as OLE integers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartTools.TSIndicators.Base
{
    public class DefaultSeriesSettings : LineSeriesStyle, ITemplate, ICloneable
    {
        public string Name { get; set; }

        /// <summary>
        /// Hides the base Color behind an OLE integer: reading converts the stored Color through
        /// ToOle, and writing converts back through ColorTranslator.FromOle, so only the base Color
        /// is stored.
        /// </summary>
        public new int LineColor
        {
            get
            {
                return base.LineColor.ToOle();
            }
            set
            {
                base.LineColor = ColorTranslator.FromOle(value);
            }
        }

        public new int LabelColor
        {
            get
            {
                return base.LabelColor.ToOle();
            }
            set
            {
                base.LabelColor = ColorTranslator.FromOle(value);
            }
        }

        public DefaultSeriesSettings() { }

        /// <summary>
        /// Copies each style field from seriesStyle; the colors go straight into the base Color
        /// properties, skipping the integer conversion.
        /// </summary>
        public DefaultSeriesSettings(string name, LineSeriesStyle seriesStyle)
        {
            Name = name;
            base.LineColor = seriesStyle.LineColor;
            base.LabelColor = seriesStyle.LabelColor;
            Width = seriesStyle.Width;
            DashStyle = seriesStyle.DashStyle;
            PlotType = seriesStyle.PlotType;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields are duplicated, and any
        /// reference-typed field is shared with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class DefaultSettingsManager : TemplatesManager<DefaultSeriesSettings>
    {
        private const string RESULT = "RESULT";
        private const string REVERSE_RESULT = "REVERSE_RESULT";
        public DefaultSettingsManager(IFileManager fileManager)
            : base(fileManager)
        { }

        public void UpdateCustomIndicatorDefaultStyle(LineSeriesStyle resultSeriesStyle, LineSeriesStyle reverseResultSeriesStyle)
        {
            // Stores the two shared custom-indicator styles under the fixed keys that
            // GetCustomIndicatorDefaultStyle reads back.
            Update(RESULT, new DefaultSeriesSettings(RESULT, resultSeriesStyle));
            Update(REVERSE_RESULT, new DefaultSeriesSettings(REVERSE_RESULT, reverseResultSeriesStyle));
        }

        public void UpdateBuiltInIndicatorDefautStyle(LineSeriesStyle seriesStyle)
        {
            
            // now we do not allow to change default style for builtin indicators
        }

        public LineSeriesStyle GetBuiltInIndicatorDefaultStyle(string seriesName)
        {
            return Get(seriesName) ?? LineSeriesStyle.Default;
        }

        public Tuple<LineSeriesStyle, LineSeriesStyle> GetCustomIndicatorDefaultStyle()
        {
            var resultSeriesStyle = Get(RESULT) ?? LineSeriesStyle.Default;
            var reverseResultSeriesStyle = Get(REVERSE_RESULT) ?? LineSeriesStyle.Default;
            return new Tuple<LineSeriesStyle, LineSeriesStyle>(resultSeriesStyle, reverseResultSeriesStyle);
        }

        public void Update(string indicatorName, List<CustomIndicatorSeries> series)
        {
            foreach(var s in series)
            {
                var seriesStyle = new LineSeriesStyle()
                {
                    LineColor = s.Color,
                    LabelColor = s.FontColor,
                    Width = s.Thickness,
                    DashStyle = (System.Drawing.Drawing2D.DashStyle)s.Style,
                    PlotType = s.PlotType
                };
                // Key example: indicator "RSI" with series name "" gives "RSI ", which Trim makes
                // "RSI"; series "Signal" gives "RSI Signal".
                var name = (indicatorName + " " + s.Name).Trim();
                Update(name, new DefaultSeriesSettings(name, seriesStyle));
            }
        }

        /// <summary>
        /// Replaces in place each entry of series that has a stored style, building a new
        /// CustomIndicatorSeries from that style and keeping the series name; entries with nothing
        /// stored are left untouched.
        /// </summary>
        public void Get(string indicatorName, List<CustomIndicatorSeries> series)
        {
            for(var j = 0; j < series.Count; j++)
            {
                var name = (indicatorName + " " + series[j].Name).Trim();
                // Calls the base Get directly, since the local Get never returns null and would
                // replace every entry with the default style.
                LineSeriesStyle seriesStyle = base.Get(name);
                if (seriesStyle != null)
                    series[j] = GetSeries(series[j].Name, seriesStyle);
            }
        }

        /// <summary>
        /// Hides the base lookup so that a missing key yields LineSeriesStyle.Default rather than
        /// null.
        /// </summary>
        public new LineSeriesStyle Get(string name)
        {
            return base.Get(name) ?? LineSeriesStyle.Default;
        }

        /// <summary>
        /// Inverse of the mapping in Update: colors, width, dash style and plot type go back into
        /// CustomIndicatorSeries fields.
        /// </summary>
        private CustomIndicatorSeries GetSeries(string seriesName, LineSeriesStyle seriesStyle)
        {
            return new CustomIndicatorSeries()
            {
                Name = seriesName,
                Color = seriesStyle.LineColor,
                FontColor = seriesStyle.LabelColor,
                Thickness = seriesStyle.Width,
                Style = (IndicatorDashStyle)seriesStyle.DashStyle,
                PlotType = seriesStyle.PlotType
            };
        }
    }
}
