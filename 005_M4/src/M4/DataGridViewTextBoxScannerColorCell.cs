using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// A cell of a scanner's indicator column that lights up when its value changes: green for a
    /// rise, red for a fall, for Interval milliseconds (Highlighting is true meanwhile). With
    /// HighlightOnly the cell keeps its look otherwise and only flashes.
    /// </summary>
    public class DataGridViewTextBoxScannerColorCell : GridDataCellElement
    {
        private readonly Timer _timer = new Timer();
        private object _lastValue;

        public DataGridViewTextBoxScannerColorCell(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
            _timer.Tick += (s, e) => StopHighlight();
        }

        public bool HighlightOnly { get; set; }

        /// <summary>
        /// How long a change stays lit, in milliseconds.
        /// </summary>
        public int Interval { get; set; } = 1000;

        public bool Highlighting { get; private set; }

        protected override void SetContentCore(object value)
        {
            var previous = _lastValue;
            base.SetContentCore(value);
            _lastValue = value;
            if (previous == null || value == null || Equals(previous, value))
                return;
            if (!double.TryParse(Convert.ToString(previous), out var before) || !double.TryParse(Convert.ToString(value), out var after))
                return;
            Highlighting = true;
            DrawFill = true;
            GradientStyle = GradientStyles.Solid;
            BackColor = after >= before ? Color.Green : Color.Red;
            _timer.Stop();
            _timer.Interval = Math.Max(1, Interval);
            _timer.Start();
        }

        private void StopHighlight()
        {
            _timer.Stop();
            Highlighting = false;
            if (HighlightOnly)
                DrawFill = false;
            BackColor = Color.Black;
        }

        protected override Type ThemeEffectiveType => typeof(GridDataCellElement);
    }
}
