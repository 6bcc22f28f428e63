using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Chat Context which holds all neccessary info to save and load a Chat Entity from Disk
    /// </summary>
    [System.Serializable]
    public class ChatContext
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ChatContext()
        {
        }
    }
}
