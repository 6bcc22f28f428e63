using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// News Reader Context which holds all neccessary info to save and load a News Reader Entity from Disk
    /// </summary>
    [System.Serializable]
    public class NewsReaderContext
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public NewsReaderContext()
        {
        }
    }
}
