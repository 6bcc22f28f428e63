using M4.User_Controls;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Context which holds building blocks for creating ctlNewsLetterStore entity like all dockwindows.
    /// </summary>
    [System.Serializable]
    public class NewsLetterStoreContext
    {
        /// <summary>
        /// List of all supported dockwindows in the context of ctlNewsLetterStore (BrowsePanel,Pdf)
        /// </summary>        
        public List<object> Items;

        /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of raddock inisde ctlNewsLetterStore
        /// </summary>
        /// <param name="store"></param>
        public NewsLetterStoreContext(ctlNewsLetterStore store)
        {
            // Assumes the store's first control is its RadDock; a null store throws, and any other
            // control leaves every field null.
            var managerPanel = store.Controls[0] as RadDock;
            if (managerPanel != null)
            {
                Items = new List<object>();
                MemoryStream ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                // Saved before the walk over windows, so the layout and Items describe the same
                // set of windows.
                managerPanel.SaveToXml(ms);
                Stream = ms;

                for (int i = 0; i < managerPanel.DockWindows.Count; i++)
                {
                    var window = managerPanel.DockWindows[i];
                    if (window != null)
                    {
                        // Windows are recognised by caption only; any other caption adds no item,
                        // so Items can be shorter than DockWindows.
                        if (window.Text == "Browse Panel")
                        {
                            Items.Add("BrowsePanel");
                        }
                        else if (window.Text == "Pdf")
                        {
                            Items.Add("Pdf");
                        }
                    }
                }
            }
        }
    }
}
