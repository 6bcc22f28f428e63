using M4.WorkspaceSaveLoad.Contexts;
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
    /// BackTestsTab Context which holds all neccessary info to save and load a BackTestsTab from Disk
    /// </summary>
    [System.Serializable]
    public class BackTestsTabContext
    {
        /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Context of all Backtests in tabcontrol (BackTestContext).
        /// </summary>
        public Dictionary<Guid, BacktestContext> BacktestContexts = new Dictionary<Guid, BacktestContext>();

        /// <summary>
        /// Context of all docking info (RadDockWindow).
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public BackTestsTabContext(RadDock managerPanel, string tempFile)
        {
            // Collects one BacktestContext per tab, keyed by a fresh Guid that also replaces the
            // window name.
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
                        // remember info
                        ObjectInfos.Add(id, new ObjectInfo(window.Name, window.Tag, window.DockState, window.Text));
                        // just put id!
                        window.Name = id.ToString();

                        try
                        {
                            RadDock backTestsTab;
                            if ((backTestsTab = ctr as RadDock) != null)
                            {
                                BacktestContext rsc = new BacktestContext(backTestsTab, tempFile);
                                BacktestContexts.Add(id, rsc);
                            }                            
                        }
                        catch (Exception ex) { }
                    }
                }

                var ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                // Only Location is forced here, unlike the inner backtest dock, which also forces
                // Size and IsExpanded.
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                managerPanel.SaveToXml(ms);
                // Left unrewound; the reader has to reset Position before loading.
                Stream = ms;
            }
        }
    }
}
