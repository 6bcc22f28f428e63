using M4.WorkspaceSaveLoad.Contexts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Scanner Context which holds all neccessary info to save and load a market scanner from Disk
    /// </summary>
    [System.Serializable]
    public class ScannerContext
    {
        /// <summary>
        /// List of all DockWindows inside the Scanner
        /// </summary>        
        public List<object> Items;

        /// <summary>
        /// Unique name of the last ctlScanner found in the dock; stays null if there is none.
        /// </summary>
        public string UniqueName;

        /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public ScannerContext(RadDock managerPanel, string tempFile)
        {
            // Only the dock named "dpMarketScanner" is accepted; for any other dock every field
            // stays null.
            if (managerPanel != null && managerPanel.Name == "dpMarketScanner" && !string.IsNullOrWhiteSpace(tempFile))
            {
                Items = new List<object>();
                MemoryStream ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                // Only Location is forced, so the saved layout does not keep Size or IsExpanded.
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true; // Location
                managerPanel.SaveToXml(ms);
                // Not rewound; the reader must reset Position first.
                Stream = ms;
                for (int i = 0; i < managerPanel.DockWindows.Count; i++)
                {
                    var window = managerPanel.DockWindows[i];
                    if (window != null)
                    {
                        ctlScanner backtest;
                        // Reads Controls[0] with no count check, so a window without controls
                        // throws and the whole scanner context is lost.
                        if ((backtest = window.Controls[0] as ctlScanner) != null)
                        {
                            UniqueName = backtest.UniqueName;
                            Items.Add("Scanner");
                        }
                        else if (window.Text == "Setup Panel")
                        {
                            Items.Add("Setup");
                        }
                        else if (window.Tag != null && window.Tag.ToString() == nameof(ctlChart))
                        {
                            ctlChart chart;
                            // Only charts hosted directly are captured; a chart reached through a
                            // wrapper's Tag is skipped here.
                            if ((chart = window.Controls[0] as ctlChart) != null)
                            {
                                ChartContext context = new ChartContext(chart, tempFile);
                                Items.Add(context);
                            }
                        }
                    }
                }
            }
        }
    }

}
