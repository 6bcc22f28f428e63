using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.XmlSerialization;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// TrsdingSystems Tab Context which holds all neccessary info to save and load a module HTree,Portfolio (rs&loops) from Disk
    /// </summary>
    [System.Serializable]
    public class PortfolioTradingSystemsTabContext
    {
                /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;
        /// <summary>
        /// Context of all relative strength portfolios in tabcontrol (RelativeStrengthContext).
        /// </summary>
        public Dictionary<Guid, RelativeStrengthContext> RelativeStrengthContexts = new Dictionary<Guid, RelativeStrengthContext>();

        /// <summary>
        /// Context of all docking info (RadDockWindow).
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public PortfolioTradingSystemsTabContext(RadDock managerPanel, string tempFile)
        {
            // Tab context for relative-strength portfolios, keyed by a per-window Guid that
            // replaces the window name.
            if (managerPanel != null && !string.IsNullOrWhiteSpace(tempFile))
            {
                DockWindow[] dockWindows = new DockWindow[managerPanel.DockWindows.Count];
                // Contexts are needed to serialize
                managerPanel.DockWindows.CopyTo(dockWindows, 0);
                for (int i = 0; i < dockWindows.Length; i++)
                {
                    var window = dockWindows[i];
                    if (window.Controls.Count != 0 && window.Controls[0] != null)
                    {
                        // The window is renamed to this id before the layout is saved, so
                        // ObjectInfos is the only record of its original name.
                        var id = Guid.NewGuid();
                        // remember info
                        ObjectInfos.Add(id, new ObjectInfo(window.Name, window.Tag, window.DockState, window.Text));
                        // just put id!
                        window.Name = id.ToString();

                        try
                        {
                            ctlRelativeStrength rs;
                            RadDock rsTree;
                            // Expects the RS control at index 1 and its dock at index 0. A window
                            // with one control throws, and the empty catch just skips it.
                            if ((rs = window.Controls[1] as ctlRelativeStrength) != null)
                            {
                                rsTree = window.Controls[0] as RadDock;
                                RelativeStrengthContext rsc = new RelativeStrengthContext(rs, rsTree, tempFile);
                                // Add cannot collide, because each window gets a fresh Guid.
                                RelativeStrengthContexts.Add(id, rsc);
                            }
                        }
                        catch (Exception ex) { }

                        // The layout is saved again after every window, and each pass replaces
                        // Stream; the final Stream holds all the renames only because the last
                        // pass runs after the last window is renamed.
                        var ms = new MemoryStream();
                        managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                        managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                        // Size and IsExpanded are forced as well as Location, to match the inner
                        // RS dock.
                        managerPanel.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true;
                        managerPanel.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true;
                        managerPanel.SaveToXml(ms);
                        Stream = ms;
                    }
                }
            }
        }
    }
}
