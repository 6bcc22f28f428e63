using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Relative Strength Context which holds all neccessary info to save and load RS Portfolio Entity from Disk
    /// </summary>
    [System.Serializable]
    public class RelativeStrengthContext
    {
        /// <summary>
        /// Unique Name of a RS utility in app
        /// </summary>
        public string UniqueName;
        /// <summary>
        /// List of all dockwindows in context of RelativeStrengthContext (grid, chartspanel, Instrument, Setup, charts)
        /// </summary>
        public List<object> Items;

        /// <summary>
        /// Stream of the serialized radDock (including all children) which are used for portfolio (ctlCharts, ctlWatch)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of rs rctl and radDock containing it
        /// </summary>
        /// <param name="rs"></param>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public RelativeStrengthContext(ctlRelativeStrength rs, RadDock managerPanel, string tempFile)
        {
            // Read before the null check, so a null rs throws even when managerPanel is null.
            UniqueName = rs.UniqueName;
            // Without a dock or a temp path, only UniqueName is filled; Items and Stream stay
            // null.
            if (managerPanel != null && !string.IsNullOrWhiteSpace(tempFile))
            {
                Items = new List<object>();
                MemoryStream ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                // Size and IsExpanded are forced too, so collapsed or resized panes are restored
                // as they were.
                managerPanel.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true;
                managerPanel.SaveToXml(ms);
                // Rewound so the loader can read the stream from the start.
                ms.Position = 0;
                Stream = ms;
                for (int i = 0; i < managerPanel.DockWindows.Count; i++)
                {
                    var window = managerPanel.DockWindows[i];
                    if (window != null)
                    {
                        // Fixed panels are recognised by caption and stored as marker strings, in
                        // dock order.
                        if (window.Text == "Portfolio Matrix")
                        {
                            Items.Add("Grid");
                        }
                        else if (window.Text == "Saved Charts Panel")
                        {
                            Items.Add("ChartsPanel");
                        }
                        else if (window.Text == "Instrument Panel")
                        {
                            Items.Add("Instrument");
                        }
                        else if (window.Text == "Setup Panel")
                        {
                            Items.Add("Setup");
                        }
                        else if (window.Controls.Count > 0)
                        {
                            RadDock chartsPanel;
                            // here we have entire raddock because we could have for charts coming from .save file and directly from data manager
                            if ((chartsPanel = window.Controls[0] as RadDock) != null)
                            {
                                // The nested dock is captured whole, because it can hold both
                                // charts loaded from a .save file and charts loaded straight from
                                // the data manager.
                                ChartsContext context = new ChartsContext(chartsPanel, tempFile);
                                Items.Add(context);
                            }
                        }
                    }
                }
            }
        }
    }
}
