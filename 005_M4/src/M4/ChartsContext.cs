using M4.WorkspaceSaveLoad.Contexts;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    /// <summary>
    /// Charts Context which holds all neccessary info to save and load a charts from Disk
    /// </summary>
    [System.Serializable]
    public class ChartsContext
    {
        /// <summary>
        /// List of all ChartContext entities developed (chart contexts).
        /// </summary>
        public List<ChartContext> Charts;

        /// <summary>
        /// Stream of the serialized radDock (including all children)
        /// </summary>
        public Stream Stream;

        /// <summary>
        /// Constructor which initializes, all neccessary properties with the help of controls like RadDock
        /// </summary>
        /// <param name="chartsPanel"></param>
        /// <param name="tempFile"></param>
        public ChartsContext(RadDock chartsPanel, string tempFile)
        {
            // Only a dock named "ctlCharts" is accepted; for any other dock Charts and Stream stay
            // null.
            if (chartsPanel != null && chartsPanel.Name == "ctlCharts" && !string.IsNullOrWhiteSpace(tempFile))
            {
                Charts = new List<ChartContext>();
                MemoryStream ms = new MemoryStream();
                chartsPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                chartsPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                chartsPanel.SaveToXml(ms);
                // The position is left at the end of the stream; the reader must rewind it.
                Stream = ms;

                for (int i = 0; i < chartsPanel.DockWindows.Count; i++)
                {
                    var window = chartsPanel.DockWindows[i];
                    if (window != null)
                    {
                        ctlChart chart;
                        // Reads Controls[0] with no count check, so an empty window throws.
                        // Windows that do not hold a chart are skipped, which means Charts can be
                        // shorter than DockWindows.
                        if ((chart = window.Controls[0] as ctlChart) != null)
                        {
                            ChartContext context = new ChartContext(chart, tempFile);
                            Charts.Add(context);
                        }
                    }
                }
            }
        }
    }
}
