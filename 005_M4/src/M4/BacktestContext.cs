using M4.WorkspaceSaveLoad.Contexts;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Backtest Context which holds all neccessary info to save and load a backtest from Disk
    /// </summary>
    [System.Serializable]
    public class BacktestContext
    {
        /// <summary>
        /// Stream of the serialized radDock (including all children) which are used for portfolio (ctlCharts, ctlWatch)
        /// </summary>
        public Stream Stream;
        /// <summary>
        /// List of all BackTest related Entities developed in order of their appearance on screen (ctlCharts, ctlWatch)
        /// </summary>        
        public List<object> Items;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="managerPanel"></param>
        /// <param name="tempFile"></param>
        public BacktestContext(RadDock managerPanel, string tempFile)
        {
            // Only the dock named "dpBackTest" is captured, and a blank temp file path is refused;
            // otherwise every field stays null, including Items and Stream.
            if (managerPanel != null && managerPanel.Name == "dpBackTest" && !string.IsNullOrWhiteSpace(tempFile))
            {
                Items = new List<object>();
                MemoryStream ms = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                // Location, Size and IsExpanded are forced into the XML so that floating and
                // collapsed windows come back where they were.
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true; // Location
                managerPanel.XmlSerializationInfo.SerializationMetadata[1].ShouldSerializeProperty = true; // Size
                managerPanel.XmlSerializationInfo.SerializationMetadata[2].ShouldSerializeProperty = true; // IsExpanded
                managerPanel.SaveToXml(ms);
                // Rewinds the stream so a reader can load the layout from the start without
                // seeking first.
                ms.Position = 0;
                Stream = ms;
                for (int i = 0; i < managerPanel.DockWindows.Count; i++)
                {
                    var window = managerPanel.DockWindows[i];
                    if (window != null)
                    {
                        ctlBacktest backtest;
                        // A window without controls cannot hold a backtest, so only its text
                        // and tag are checked.
                        if (window.Controls.Count > 0 && (backtest = window.Controls[0] as ctlBacktest) != null)
                        {
                            // If more than one backtest window exists, the feed key of the last
                            // one wins.
                            FeedKey = backtest.SelectedFeedKey;
                            // Items keeps the dock order, and each string is a marker telling the
                            // loader which panel to rebuild.
                            Items.Add("BackTest");
                        }
                        else if (window.Text == "Saved Charts Panel")
                        {
                            Items.Add("ChartsPanel");
                        }
                        else if (window.Text == "Instrument Panel")
                        {
                            Items.Add("Instrument");
                        }
                        else if (window.Tag != null && window.Tag.ToString() == nameof(ctlChart) && window.Controls.Count > 0)
                        {
                            ctlChart chart;
                            // A chart can be hosted directly or hang off the Tag of a wrapper
                            // control, so both are tried.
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

        /// <summary>
        /// Feed key of the backtest control, set only when a ctlBacktest window was found.
        /// </summary>
        public string FeedKey { get; set; }
    }
}
