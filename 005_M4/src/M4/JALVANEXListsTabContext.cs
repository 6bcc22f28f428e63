using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.XmlSerialization;
using Telerik.WinControls.UI.Docking;
using M4.JALVANEX;
using M4.JALVANEX.Baskets.Controls;

namespace M4
{
    /// <summary>
    /// JALVANEX basket tab context. Each basket window's ObjectInfo carries a list with one ObjectInfo
    /// per inner tool window.
    /// </summary>
    [System.Serializable]
    public class JALVANEXListsTabContext
    {
                /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Context of all docking info (RadDockWindow).
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public JALVANEXListsTabContext(RadDock managerPanel, string tempFile)
        {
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

                        // Each entry's Tag slot holds the payload the loader needs: a watch
                        // context, a chart context, chart settings, or null for the setup panel.
                        List<ObjectInfo> list = new List<ObjectInfo>();

                        try
                        {
                            // If the first control is not a RadDock, basket is null and the
                            // foreach throws; the catch then drops the whole window, with no
                            // ObjectInfo and no rename.
                            RadDock basket = ctr as RadDock;
                            // Assumes every dock window is a ToolWindow; any other DockWindow type
                            // throws an invalid cast and loses the whole basket.
                            foreach (ToolWindow toolWindow in basket.DockWindows)
                            {
                                if(toolWindow.Controls.Count > 0)
                                {
                                    var innerWindow = toolWindow.Controls[0];
                                    BasketPreviewWatch watch;
                                    if ((watch = innerWindow as BasketPreviewWatch) != null)
                                    {

                                        // Inner tool windows keep their own names, because only
                                        // the outer window is renamed.
                                        list.Add(new ObjectInfo(toolWindow.Name, new JALVANEXWatchContext(watch),
                                            toolWindow.DockState, toolWindow.Text));

                                    }
                                    else if (innerWindow is ctlChart || innerWindow.Tag is ctlChart)
                                    {
                                        // dock window contains already a saved local chart
                                        ctlChart chart;
                                        // A chart can be hosted directly or through a wrapper's
                                        // Tag, so both are tried.
                                        if ((chart = innerWindow as ctlChart ?? innerWindow.Tag as ctlChart) != null)
                                        {
                                            ChartContext context = new ChartContext(chart, tempFile);
                                            list.Add(new ObjectInfo(toolWindow.Name, context,
                                                toolWindow.DockState, toolWindow.Text));
                                        }
                                    }
                                    else if (innerWindow is JALVANEXChart || innerWindow.Tag is JALVANEXChart)
                                    {
                                        // dock window contains already a chart with its parameters
                                        // save chart's setup

                                        JALVANEXChartSettings settings = new JALVANEXChartSettings(innerWindow as JALVANEXChart ?? innerWindow.Tag as JALVANEXChart);
                                        // The JALVANEX chart keeps only its settings, not a full
                                        // ChartContext.
                                        list.Add(new ObjectInfo(toolWindow.Name, settings,
                                                toolWindow.DockState, toolWindow.Text));

                                    }
                                    else if(innerWindow is BasketSetupPanel)
                                    {
                                        // The setup panel needs no state; a null payload marks it
                                        // for the loader.
                                        list.Add(new ObjectInfo(toolWindow.Name, null,
                                                toolWindow.DockState, toolWindow.Text));

                                    }
                                }

                            }

                            // Added only after every inner window has been captured, so a failure
                            // part-way leaves no entry and keeps the original name.
                            ObjectInfos.Add(id, new ObjectInfo(window.Name, list, window.DockState, window.Text));
                            // just put id!
                            window.Name = id.ToString();
                        }
                        catch (Exception ex) { }
                    }
                }

                // Saved after all renames, so the layout refers to basket windows by their ids.
                var ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                managerPanel.SaveToXml(ms);
                // Rewound so the loader reads the layout from its start.
                ms.Position = 0;
                Stream = ms;
            }
        }
    }
}
