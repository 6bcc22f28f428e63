/*
 * Holds a ticker's display and confirmation settings: separate bid and ask price formats plus four
 * confirmation settings. In a property grid only the two formats are shown. Default builds a
 * starter template, Clone makes an independent copy, and CopyTo overwrites an existing template in
 * place.
 */
using CutomUI;
using M4.Trading.Base;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace M4.Trading.Controls
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid expand this object and edit its bid and ask
    /// formats inline.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TickerTemplate : ITemplate, ICloneable
    {
        public static TickerTemplate Default
        {
            // Builds new objects on every get, so callers can change the result without affecting
            // later defaults.
            get
            {
                var askFormat = new TickerFormat(TickerFormat.DefaultVolumeFormat, TickerFormat.DefaultBigFigureFormat, TickerFormat.DefaultPipSizeFormat, TickerFormat.DefaultPipFractionFormat, Color.FromArgb(128, 0, 21));
                // Only the ask side right-aligns its volume; the bid side keeps the default
                // alignment.
                askFormat.VolumeFormat.HorizontalAlignment = HorizontalAlignment.Right;
                var bidFormat = new TickerFormat(TickerFormat.DefaultVolumeFormat, TickerFormat.DefaultBigFigureFormat, TickerFormat.DefaultPipSizeFormat, TickerFormat.DefaultPipFractionFormat, Color.Teal);
                return new TickerTemplate(string.Empty, askFormat, bidFormat);
            }
        }

        [Browsable(false)]
        public string Name { get; set; }

        [DisplayName("Bid Prices")]
        public TickerFormat BidFormat { get; set; }

        [DisplayName("Ask Prices")]
        public TickerFormat AskFormat { get; set; }

        [Browsable(false)]
        public ConfirmationInfo OrderPlacingConfirmation { get; set; }

        [Browsable(false)]
        public ConfirmationInfo OrderCancellationConfirmation { get; set; }

        [Browsable(false)]
        public ConfirmationInfo OrderRejectionConfirmation { get; set; }

        [Browsable(false)]
        public ConfirmationInfo TradeConfirmation { get; set; }

        /// <summary>
        /// Leaves both formats and all confirmations null, so Clone and CopyTo need the formats
        /// assigned before they are called.
        /// </summary>
        public TickerTemplate() { }
        /// <summary>
        /// Each confirmation gets its own new instance, so templates built here never share them.
        /// </summary>
        public TickerTemplate(string name, TickerFormat askFormat, TickerFormat bidFormat)
        {
            Name = name;
            AskFormat = askFormat;
            BidFormat = bidFormat;
            OrderPlacingConfirmation = new ConfirmationInfo();
            OrderCancellationConfirmation = new ConfirmationInfo();
            OrderRejectionConfirmation = new ConfirmationInfo();
            TradeConfirmation = new ConfirmationInfo();
        }

        /// <summary>
        /// Confirmations are cloned only when present and stay null otherwise; the formats are
        /// cloned without a null check.
        /// </summary>
        public object Clone() => new TickerTemplate()
        {
            Name = Name,
            AskFormat = AskFormat.Clone(),
            BidFormat = BidFormat.Clone(),
            OrderPlacingConfirmation = OrderPlacingConfirmation?.Clone(),
            OrderCancellationConfirmation = OrderCancellationConfirmation?.Clone(),
            OrderRejectionConfirmation = OrderRejectionConfirmation?.Clone(),
            TradeConfirmation = TradeConfirmation?.Clone(),
        };

        public void CopyTo(TickerTemplate destination)
        {
            destination.Name = Name;
            // Writes into the destination's existing format objects, keeping their identity, so
            // the destination's formats must not be null.
            AskFormat.CopyTo(destination.AskFormat);
            BidFormat.CopyTo(destination.BidFormat);
            destination.OrderPlacingConfirmation = OrderPlacingConfirmation?.Clone();
            destination.OrderCancellationConfirmation = OrderCancellationConfirmation?.Clone();
            destination.OrderRejectionConfirmation = OrderRejectionConfirmation?.Clone();
            destination.TradeConfirmation = TradeConfirmation?.Clone();
        }
    }
}
