using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using M4.Properties;
using STOCKCHARTXLib;

namespace M4
{
    /// <summary>
    /// The pictures of the drop-down lists and tabs: a feed's logo by its key, and small samples of
    /// a line style, line weight or trend line end drawn for the chart line dialogs.
    /// </summary>
    public static class ImageManager
    {
        private const int SampleWidth = 60;
        private const int SampleHeight = 16;

        /// <summary>
        /// The logo of a feed (or of local data), scaled to the size; null for a key with no logo.
        /// </summary>
        public static Image GetDataFeedLogo(string feedKey, ImageSize size)
        {
            Image logo = null;
            var key = (feedKey ?? string.Empty).Replace("Data Server ", "");
            if (key.StartsWith("No Feed")) logo = Resources.LocalData;
            else if (key == "IQ Feed") logo = Resources.iqfeed;
            else if (key == "BarChart") logo = Resources.barchart;
            else if (key == "E-Signal") logo = Resources.Logo_ESignal;
            else if (key.StartsWith("Eikon")) logo = Resources.eikon_refinitivConnector;
            else if (key == "IB") logo = Resources.ib;
            else if (key == "GainCapital") logo = Resources.gaincapital;
            else if (key == "FXCM") logo = Resources.fxcm;
            else if (key.StartsWith("Friedberg")) logo = Resources.friedbergdirect;
            else if (key.StartsWith("Stage 5")) logo = Resources.stage5;
            else if (key == "Rithmic") logo = Resources.rithmic;
            else if (key.StartsWith("TD")) logo = Resources.TDAmeritrade;
            else if (key == "QuoteMedia") logo = Resources.QuoteMedia;
            else if (key == "SYNEVEL") logo = Resources.SYNEVEL;
            else if (key == "Halifax America IB") logo = Resources.Halifax_America_IB_SmalLogo;
            else if (key == "Halifax America OEC") logo = Resources.Halifax_America_OEC_SmalLogo;
            else if (feedKey != null && feedKey.StartsWith("Data Server")) logo = Resources.DataServer;
            if (logo == null)
                return null;
            var side = size == ImageSize.Icon ? 16 : 24;
            return new Bitmap(logo, new Size(side, side));
        }

        /// <summary>
        /// A line drawn in the dash style.
        /// </summary>
        public static Image GetDashStyleImage(DashStyle dashStyle)
        {
            return DrawLine(pen => pen.DashStyle = dashStyle, 1);
        }

        /// <summary>
        /// A line of the weight in pixels.
        /// </summary>
        public static Image GetDLineWeightImage(int weight)
        {
            return DrawLine(pen => { }, Math.Max(1, weight));
        }

        /// <summary>
        /// A line ending in the trend line end marker.
        /// </summary>
        public static Image GetArrowImage(TrendLineArrowType arrowType)
        {
            var bitmap = new Bitmap(SampleWidth, SampleHeight);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black, 1))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                int y = SampleHeight / 2, end = SampleWidth - 4;
                g.DrawLine(pen, 2, y, end, y);
                var head = new[] { new Point(end, y), new Point(end - 8, y - 5), new Point(end - 8, y + 5) };
                switch (arrowType)
                {
                    case TrendLineArrowType.taLineArrow:
                        g.DrawLines(pen, new[] { head[1], head[0], head[2] });
                        break;
                    case TrendLineArrowType.taLineAndFillArrow:
                        g.FillPolygon(Brushes.Black, head);
                        g.DrawPolygon(pen, head);
                        break;
                    case TrendLineArrowType.taFillArrow:
                        g.FillPolygon(Brushes.Black, head);
                        break;
                    case TrendLineArrowType.taRectangle:
                        g.FillRectangle(Brushes.Black, end - 8, y - 4, 8, 8);
                        break;
                    case TrendLineArrowType.taDot:
                        g.FillEllipse(Brushes.Black, end - 8, y - 4, 8, 8);
                        break;
                    case TrendLineArrowType.taDiamond:
                        g.FillPolygon(Brushes.Black, new[] { new Point(end, y), new Point(end - 5, y - 5), new Point(end - 10, y), new Point(end - 5, y + 5) });
                        break;
                }
            }
            return bitmap;
        }

        private static Image DrawLine(Action<Pen> style, int weight)
        {
            var bitmap = new Bitmap(SampleWidth, Math.Max(SampleHeight, weight + 4));
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(Color.Black, weight))
            {
                style(pen);
                g.DrawLine(pen, 2, bitmap.Height / 2, SampleWidth - 2, bitmap.Height / 2);
            }
            return bitmap;
        }
    }
}
