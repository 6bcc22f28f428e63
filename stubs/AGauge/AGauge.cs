// Stand-in for AGauge (the AGaugeApp.AGauge WinForms gauge control).
// Small working replacement, written from its caller in 005_M4 (the consensus gauge of the trading
// chart): a control that draws a dial (base arc, coloured ranges, scale lines and numbers, cap
// texts) and a needle at its Value. The Cap_Idx and Range_Idx properties pick which cap or range
// the single-item properties (CapText, RangeColor, ...) read and write.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AGaugeApp
{
    public class AGauge : Control
    {
        public enum NeedleColorEnum { Gray, Red, Green, Blue, Yellow, Violet, Magenta }

        private const int Items = 5;
        private float _value;

        public AGauge()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public float Value
        {
            get => _value;
            // Only Value calls Invalidate in this stub. Every other setter just stores its value,
            // so a change shows at the next repaint, whereas AGauge's own setters redraw the
            // control at once. This stub also raises none of AGauge's value-in-range events.
            set { _value = Math.Min(Math.Max(value, MinValue), MaxValue); Invalidate(); }
        }
        public float MinValue { get; set; } = -100;
        public float MaxValue { get; set; } = 400;
        public Point Center { get; set; } = new Point(100, 100);

        public Color BaseArcColor { get; set; } = Color.Gray;
        public int BaseArcRadius { get; set; } = 80;
        public int BaseArcStart { get; set; } = 135;
        public int BaseArcSweep { get; set; } = 270;
        public int BaseArcWidth { get; set; } = 2;

        public Color ScaleLinesInterColor { get; set; } = Color.Black;
        public int ScaleLinesInterInnerRadius { get; set; } = 73;
        public int ScaleLinesInterOuterRadius { get; set; } = 80;
        public int ScaleLinesInterWidth { get; set; } = 1;
        public Color ScaleLinesMajorColor { get; set; } = Color.Black;
        public int ScaleLinesMajorInnerRadius { get; set; } = 70;
        public int ScaleLinesMajorOuterRadius { get; set; } = 80;
        public float ScaleLinesMajorStepValue { get; set; } = 50;
        public int ScaleLinesMajorWidth { get; set; } = 2;
        public Color ScaleLinesMinorColor { get; set; } = Color.Gray;
        public int ScaleLinesMinorInnerRadius { get; set; } = 75;
        public int ScaleLinesMinorNumOf { get; set; } = 9;
        public int ScaleLinesMinorOuterRadius { get; set; } = 80;
        public int ScaleLinesMinorWidth { get; set; } = 1;
        public Color ScaleNumbersColor { get; set; } = Color.Black;
        public string ScaleNumbersFormat { get; set; }
        public int ScaleNumbersRadius { get; set; } = 95;
        public int ScaleNumbersRotation { get; set; }
        public int ScaleNumbersStartScaleLine { get; set; }
        public int ScaleNumbersStepScaleLines { get; set; } = 1;

        public NeedleColorEnum NeedleColor1 { get; set; } = NeedleColorEnum.Gray;
        public Color NeedleColor2 { get; set; } = Color.DimGray;
        public int NeedleRadius { get; set; } = 80;
        public int NeedleType { get; set; }
        public int NeedleWidth { get; set; } = 2;

        // Caps: texts drawn at given places; Cap_Idx picks the one CapText/CapPosition use.
        public byte Cap_Idx { get; set; }
        public Color[] CapColors { get; set; } = Filled(Items, Color.Black);
        public Point[] CapsPosition { get; set; } = Filled(Items, new Point(10, 10));
        public string[] CapsText { get; set; } = Filled(Items, "");
        /// <summary>
        /// Cap_Idx and Range_Idx accept any byte in this stub, so an index of 5 or more makes these
        /// single-item properties throw IndexOutOfRangeException. AGauge's own index setters ignore
        /// an index outside 0 to 4.
        /// </summary>
        public Point CapPosition { get => CapsPosition[Cap_Idx]; set => CapsPosition[Cap_Idx] = value; }
        public string CapText { get => CapsText[Cap_Idx]; set => CapsText[Cap_Idx] = value; }

        // Ranges: coloured bands of the dial; Range_Idx picks the one the Range* properties use.
        public byte Range_Idx { get; set; }
        public Color[] RangesColor { get; set; } = Filled(Items, SystemColors.Control);
        public bool[] RangesEnabled { get; set; } = Filled(Items, false);
        public float[] RangesStartValue { get; set; } = Filled(Items, 0f);
        public float[] RangesEndValue { get; set; } = Filled(Items, 0f);
        public int[] RangesInnerRadius { get; set; } = Filled(Items, 70);
        public int[] RangesOuterRadius { get; set; } = Filled(Items, 80);
        public Color RangeColor { get => RangesColor[Range_Idx]; set => RangesColor[Range_Idx] = value; }
        public bool RangeEnabled { get => RangesEnabled[Range_Idx]; set => RangesEnabled[Range_Idx] = value; }
        public float RangeStartValue { get => RangesStartValue[Range_Idx]; set => RangesStartValue[Range_Idx] = value; }
        public float RangeEndValue { get => RangesEndValue[Range_Idx]; set => RangesEndValue[Range_Idx] = value; }
        public int RangeInnerRadius { get => RangesInnerRadius[Range_Idx]; set => RangesInnerRadius[Range_Idx] = value; }
        public int RangeOuterRadius { get => RangesOuterRadius[Range_Idx]; set => RangesOuterRadius[Range_Idx] = value; }

        private static T[] Filled<T>(int count, T value)
        {
            var result = new T[count];
            for (int i = 0; i < count; i++) result[i] = value;
            return result;
        }

        /// <summary>The dial angle (degrees, clockwise from 3 o'clock) of a value.</summary>
        private float AngleOf(float value)
        {
            float span = MaxValue - MinValue;
            float share = span == 0 ? 0 : (value - MinValue) / span;
            return BaseArcStart + share * BaseArcSweep;
        }

        private PointF At(float angle, float radius)
        {
            double a = angle * Math.PI / 180.0;
            return new PointF((float)(Center.X + radius * Math.Cos(a)), (float)(Center.Y + radius * Math.Sin(a)));
        }

        private static RectangleF Circle(Point center, float radius) => new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            for (int i = 0; i < RangesEnabled.Length; i++)
            {
                if (!RangesEnabled[i] || RangesEndValue[i] <= RangesStartValue[i])
                    continue;
                float start = AngleOf(RangesStartValue[i]), sweep = AngleOf(RangesEndValue[i]) - start;
                float width = Math.Max(1, RangesOuterRadius[i] - RangesInnerRadius[i]);
                using (var pen = new Pen(RangesColor[i], width))
                    g.DrawArc(pen, Circle(Center, RangesInnerRadius[i] + width / 2), start, sweep);
            }

            if (BaseArcWidth > 0)
                using (var pen = new Pen(BaseArcColor, BaseArcWidth))
                    g.DrawArc(pen, Circle(Center, BaseArcRadius), BaseArcStart, BaseArcSweep);

            if (ScaleLinesMajorStepValue > 0)
            {
                int line = 0;
                for (float v = MinValue; v <= MaxValue + ScaleLinesMajorStepValue / 1000; v += ScaleLinesMajorStepValue, line++)
                {
                    float angle = AngleOf(v);
                    using (var pen = new Pen(ScaleLinesMajorColor, ScaleLinesMajorWidth))
                        g.DrawLine(pen, At(angle, ScaleLinesMajorInnerRadius), At(angle, ScaleLinesMajorOuterRadius));
                    if (v + ScaleLinesMajorStepValue <= MaxValue + ScaleLinesMajorStepValue / 1000 && ScaleLinesMinorNumOf > 0)
                        using (var pen = new Pen(ScaleLinesMinorColor, ScaleLinesMinorWidth))
                            for (int m = 1; m <= ScaleLinesMinorNumOf; m++)
                            {
                                float minor = AngleOf(v + m * ScaleLinesMajorStepValue / (ScaleLinesMinorNumOf + 1));
                                g.DrawLine(pen, At(minor, ScaleLinesMinorInnerRadius), At(minor, ScaleLinesMinorOuterRadius));
                            }
                    if (line >= ScaleNumbersStartScaleLine && ScaleNumbersStepScaleLines > 0 && (line - ScaleNumbersStartScaleLine) % ScaleNumbersStepScaleLines == 0)
                    {
                        string text = string.IsNullOrEmpty(ScaleNumbersFormat) ? v.ToString() : v.ToString(ScaleNumbersFormat);
                        var size = g.MeasureString(text, Font);
                        var p = At(angle, ScaleNumbersRadius);
                        using (var brush = new SolidBrush(ScaleNumbersColor))
                            g.DrawString(text, Font, brush, p.X - size.Width / 2, p.Y - size.Height / 2);
                    }
                }
            }

            for (int i = 0; i < CapsText.Length; i++)
                if (!string.IsNullOrEmpty(CapsText[i]))
                    using (var brush = new SolidBrush(CapColors[i]))
                        g.DrawString(CapsText[i], Font, brush, CapsPosition[i]);

            using (var pen = new Pen(Color.FromName(NeedleColor1.ToString()), Math.Max(1, NeedleWidth)) { EndCap = LineCap.Triangle })
                g.DrawLine(pen, Center, At(AngleOf(Value), NeedleRadius));
            using (var brush = new SolidBrush(NeedleColor2))
                g.FillEllipse(brush, Circle(Center, Math.Max(3, NeedleWidth * 1.5f)));
        }
    }
}
