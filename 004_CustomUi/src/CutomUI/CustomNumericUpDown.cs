using Telerik.WinControls.UI;

namespace CustomUI
{
    /// <summary>
    /// The numeric field of the symbol dialogs (tick size): a RadSpinEditor, used with its
    /// decimal places, increment, range and nullable value.
    /// </summary>
    public class CustomNumericUpDown : RadSpinEditor
    {
    }
}
