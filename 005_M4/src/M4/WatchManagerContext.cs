/*
 * Snapshots a watch manager dock panel for saving. The panel's docking layout goes to an in-memory
 * XML stream, and each of its dock windows becomes one entry of Items. A watch becomes a
 * WatchContext, a chart becomes a ChartContext, and a known panel becomes a short marker string.
 * Items follows the DockWindows order, and a window that matches no case adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.XmlSerialization;
using Telerik.WinControls.UI.Docking;
using M4.WorkspaceSaveLoad.Contexts;

namespace M4
{
    /// <summary>
    /// The entire watch manager which will take advantage of bunch of classes with context word in their names
    /// </summary>
    [System.Serializable]
    public class WatchManagerContext
    {
        /// <summary>
        /// List of all DockWindows inside Watch Manager
        /// </summary>        
        public List<object> Items;

        /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public MemoryStream Stream;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock and GridView
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public WatchManagerContext(RadDock managerPanel, string tempFile)
        {
            // The panel must be named dpDataManager and tempFile must be non-blank; if either
            // check fails, Items and Stream both stay null.
            if (managerPanel != null && managerPanel.Name == "dpDataManager" && !string.IsNullOrWhiteSpace(tempFile))
            {
                Items = new List<object>();
                MemoryStream ms = new MemoryStream();
                // Properties still at their default values are written too, so the saved layout
                // carries them explicitly.
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true; // Location
                managerPanel.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true; // Size
                managerPanel.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true; // IsExpanded
                managerPanel.SaveToXml(ms);
                // Rewound after SaveToXml so a later reader starts at the beginning of the XML
                // rather than at its end.
                ms.Position = 0;
                Stream = ms;
                for (int i = 0; i < managerPanel.DockWindows.Count; i++)
                {
                    var window = managerPanel.DockWindows[i];
                    if (window != null)
                    {
                        ctlWatch managerWatch = null;
                        // For a window with no controls, the watch check is skipped instead of
                        // throwing on Controls[0]; the window can still match by its Text.
                        if(window.Controls.Count > 0)                        
                            managerWatch = window.Controls[0] as ctlWatch;

                        // The watch test runs before the title tests, so a window holding a
                        // ctlWatch is saved as a WatchContext whatever its Text.
                        if (managerWatch != null)
                        {
                            WatchContext context = new WatchContext(managerWatch);
                            Items.Add(context);
                        }
                        else if (window.Text == "Saved Charts Panel")
                        {
                            Items.Add("ChartsPanel");
                        }
                        else if (window.Text == "Control panel")
                        {
                            // The marker strings do not always equal the window titles: Control
                            // panel is stored as Instrument and, below, Setup Panel as Loops.
                            Items.Add("Instrument");
                        }
                        else if (window.Text == "Portfolio Panel")
                        {
                            Items.Add("Portfolio");
                        }
                        else if (window.Text == "Portfolio Watch")
                        {
                            Items.Add("PortfolioWatch");
                        }
                        else if (window.Text == "Setup Panel")
                        {
                            Items.Add("Loops");
                        }
                        else if(window.Text == "Trade Panel")
                        {
                            Items.Add("TradePanel");
                        }
                        else if (window.Tag != null && window.Tag.ToString() == nameof(ctlChart) && window.Controls.Count > 0)
                        {
                            ctlChart chart;
                            // The chart is either the window's first control itself or a ctlChart
                            // kept in that control's Tag; if it is neither, the window adds no
                            // item.
                            if ((chart = window.Controls[0] as ctlChart ?? window.Controls[0].Tag as ctlChart) != null)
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
