using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace CutomUI
{
    /// <summary>
    /// The trading size box of the trading panel: a spin editor whose sizes are read as units or,
    /// when UnitsOrAmounts is cleared, as amounts, shown with their thousands grouped.
    /// </summary>
    public class SizesNumericUpDown : RadSpinEditor
    {
        protected override void CreateChildItems(RadElement parent)
        {
            parent.Children.Add(new SizesSpinElement());
        }

        public SizesSpinElement SizesElement => (SizesSpinElement)GetChildAt(0);

        /// <summary>
        /// True for units, false for amounts.
        /// </summary>
        public bool UnitsOrAmounts
        {
            get { return SizesElement.UnitsOrAmounts; }
            set
            {
                SizesElement.UnitsOrAmounts = value;
                HostedControl.ThousandsSeparator = !value;
            }
        }
    }

    /// <summary>
    /// The spin element of a SizesNumericUpDown, which keeps whether its sizes are units.
    /// </summary>
    public class SizesSpinElement : RadSpinEditorElement
    {
        public bool UnitsOrAmounts { get; set; } = true;
    }
}
