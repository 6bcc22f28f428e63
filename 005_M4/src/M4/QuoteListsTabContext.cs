using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.XmlSerialization;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// The entire watch manager which will take advantage of bunch of classes with context word in their names
    /// </summary>
    [System.Serializable]
    public class QuoteListsTabContext
    {
                /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;
        /// <summary>
        /// Context of all watch managers in tabcontrol (WatchManagerContext).
        /// </summary>
        public Dictionary<Guid, WatchManagerContext> WatchManagersContexts = new Dictionary<Guid, WatchManagerContext>();
        
        /// <summary>
        /// Context of all docking info (RadDockWindow).
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public QuoteListsTabContext(RadDock managerPanel, string tempFile)
        {
            // One WatchManagerContext per tab, keyed by a Guid that replaces the window name.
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
                        var ctr = window.Controls[0];
                        var id = Guid.NewGuid();
                        // just put id!
                        window.Name = id.ToString();

                        try
                        {
                            RadDock watchManager;
                            // Tabs whose first control is not a RadDock are renamed but get no
                            // ObjectInfo and no context.
                            if ((watchManager = ctr as RadDock) != null)
                            {
                                // remember info
                                ObjectInfos.Add(id, new ObjectInfo(window.Name, window.Tag, window.DockState, window.Text));
                                WatchManagerContext watchManagerContext = new WatchManagerContext(watchManager, tempFile);
                                WatchManagersContexts.Add(id, watchManagerContext);
                            }                            
                        }
                        catch (Exception ex)
                        {
                            // On failure the half-written ObjectInfo is removed, so both
                            // dictionaries keep the same keys.
                            if (ObjectInfos.ContainsKey(id))
                                ObjectInfos.Remove(id);

                            frmMain.GInstance.WriteOutput(ex);
                            // Unlike the other tab contexts, a failure here is logged and shown to
                            // the user, and the save still goes on with the remaining tabs.
                            Telerik.WinControls.RadMessageBox.Show(ex.ToString(), "Can't load quote list context " + window.Text);
                        }
                    }
                }

                var ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                // Saved after every window has been renamed, so the layout refers to windows by
                // their ids.
                managerPanel.SaveToXml(ms);
                Stream = ms;
            }
        }
    }
}
