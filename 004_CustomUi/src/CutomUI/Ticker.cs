using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace CutomUI
{
    /// <summary>
    /// Shows one side of a quote as a dealing ticket does: the volume on the first line and the
    /// price on the second, split into big figure, pips and pip fraction, each drawn with its part
    /// of Format. UpdateTickerInfo tells how many decimals the price has and how many of the last
    /// digits are pips and pip fraction.
    /// </summary>
    public class Ticker : RichTextBox
    {
        private decimal _price;
        private int _volumeValue;
        private bool _volumeAsUnits = true;
        private int _decimals = 2;
        private int _pip = 2;
        private int _pipFraction;
        private TickerFormat _format = new TickerFormat();

        public Ticker()
        {
            Multiline = true;
            ScrollBars = RichTextBoxScrollBars.None;
        }

        /// <summary>
        /// When set, a new Price or VolumeValue is shown at once; otherwise on the next UpdateUI.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoUpdate { get; set; }

        /// <summary>
        /// When cleared, the text can't be selected and no caret shows.
        /// </summary>
        [DefaultValue(true)]
        public bool Selectable { get; set; } = true;

        public decimal Price
        {
            get { return _price; }
            set
            {
                _price = value;
                if (AutoUpdate) UpdateUI(false);
            }
        }

        public int VolumeValue
        {
            get { return _volumeValue; }
            set
            {
                _volumeValue = value;
                if (AutoUpdate) UpdateUI(false);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TickerFormat Format
        {
            get { return _format; }
            set { _format = value ?? new TickerFormat(); }
        }

        /// <summary>
        /// True shows the volume as units, false as amounts (units times price).
        /// </summary>
        public void SetVolumeType(bool units)
        {
            _volumeAsUnits = units;
            if (AutoUpdate) UpdateUI(false);
        }

        public void UpdateTickerInfo(int decimals, int pip, int pipFraction)
        {
            _decimals = Math.Max(decimals, 0);
            _pip = Math.Max(pip, 0);
            _pipFraction = Math.Max(pipFraction, 0);
        }

        /// <summary>
        /// Clears the quote, for a new symbol.
        /// </summary>
        public void Reset()
        {
            _price = 0;
            _volumeValue = 0;
            UpdateUI(true);
        }

        /// <summary>
        /// Redraws the text; with applyFormat, the format's colours and fonts are applied again.
        /// </summary>
        public void UpdateUI(bool applyFormat)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateUI(applyFormat)));
                return;
            }

            string volume = (_volumeAsUnits ? _volumeValue : _volumeValue * _price).ToString("#,0", CultureInfo.InvariantCulture);
            string price = _price.ToString("F" + _decimals, CultureInfo.InvariantCulture);
            int fractionLength = Math.Min(_pipFraction, price.Length);
            int pipLength = Math.Min(_pip, price.Length - fractionLength);
            string pipFraction = price.Substring(price.Length - fractionLength);
            string pips = price.Substring(price.Length - fractionLength - pipLength, pipLength);
            string bigFigure = price.Substring(0, price.Length - fractionLength - pipLength);

            if (applyFormat)
                BackColor = _format.BackColor;
            Text = string.Empty;
            AppendPart(volume + Environment.NewLine, _format.VolumeFormat);
            AppendPart(bigFigure, _format.BigFigureFormat);
            AppendPart(pips, _format.PipSizeFormat);
            AppendPart(pipFraction, _format.PipFractionFormat);
            if (!Selectable)
                SelectionLength = 0;
        }

        /// <summary>
        /// The size the text needs, for a panel that fits its row to the tickers.
        /// </summary>
        public Size GetActualSize()
        {
            Size volume = TextRenderer.MeasureText(_volumeValue.ToString("#,0", CultureInfo.InvariantCulture), _format.VolumeFormat.Font);
            string price = _price.ToString("F" + _decimals, CultureInfo.InvariantCulture);
            Size priceSize = TextRenderer.MeasureText(price, _format.PipSizeFormat.Font);
            return new Size(Math.Max(volume.Width, priceSize.Width) + Margin.Horizontal + 8, volume.Height + priceSize.Height + Margin.Vertical + 8);
        }

        private void AppendPart(string text, TickerPartFormat format)
        {
            int start = TextLength;
            AppendText(text);
            Select(start, text.Length);
            SelectionFont = format.Font;
            SelectionColor = format.ForeColor;
            SelectionAlignment = format.HorizontalAlignment;
            Select(TextLength, 0);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!Selectable && Parent != null)
                Parent.Focus();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!Selectable && SelectionLength > 0)
                SelectionLength = 0;
            base.OnSelectionChanged(e);
        }
    }
}
