/*
 * Dialog with a track bar up to 255 that exposes its position as an integer. It raises
 * ValueChanged on each scroll, so a caller can preview the shade before OK or Cancel closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.JALVANEX.Baskets.Forms
{
    public partial class BackgroundShadeSelector : RadForm
    {
        public int Value
        {
            // The track bar's float value is truncated to an int.
            get { return (int)trkBackgroundShade.Value; }
            set { trkBackgroundShade.Value = value; }
        }

        public event Action<int> ValueChanged;

        public BackgroundShadeSelector()
        {
            InitializeComponent();

            Icon = IconHelper.ProgramIcon;            
        }

        private void trkBackgroundShade_Scroll(object sender, ScrollEventArgs e)
        {
            ValueChanged?.Invoke(Value);
        }
    }
}
