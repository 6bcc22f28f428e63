using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Forex Context which holds all neccessary info to save and load a Forex Entity from Disk
    /// </summary>
    [System.Serializable]
    public class ForexContext
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ForexContext()
        {
        }
    }
}
