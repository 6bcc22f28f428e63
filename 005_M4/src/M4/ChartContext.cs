using CommonObjects;
using CsvHelper.Configuration;
using M4.WorkspaceSaveLoad.Contexts;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// Chart Context which holds all neccessary info to save and load a chart from Disk
    /// </summary>
    [Serializable]
    public class ChartContext
    {
        /// <summary>
        /// ChartSelection enum which identifies if we need to load charts directly from DataManager or from local chart file
        /// </summary>
        public ChartSelection ChartSelection;

        /// <summary>
        /// Context which contains all neccesary chart properties like ticker, trading system, studies etc...
        /// </summary>
        public ChartTemplate ChartTemplate;

        /// <summary>
        /// theme color of the chart
        /// </summary>
        public Color LinkColor;

        /// <summary>
        /// RelativeStrengthData which provides extra info if chart is part of relative strength module tree
        /// </summary>
        public RelativeStrengthChartData RSData;

        /// <summary>
        /// file path to the data manager file like csv or TradeScript file like TSL,TXT and DLL . Will be used if ChartSelection is set to local chart file
        /// </summary>
        public string XlFilePath;

        /// <summary>
        /// file path to file which keeps info about the chart itself. It is serialized from Chart Properties window
        /// </summary>
        public string ChartFilePath;

        /// <summary>
        /// Saved FeedKey of a chart if chart is part of a portfolio module. This information is neccessary to set again feedkey to a portfolio. 
        /// Remember we have currently 4 types of data feeds
        /// </summary>
        public string FeedKey;

        /// <summary>
        /// is this chart a popup?
        /// </summary>
        public bool IsPopout;

        /// <summary>
        /// We need also to remember its location and size on screen
        /// </summary>
        public Point PopoutLocation;
        public Size PopoutSize;

        /// <summary>
        /// Constructor with initialization of all properties
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="tempFile"></param>
        public ChartContext(ctlChart chart, string tempFile)
        {
            // With a null chart every field keeps its default, so the loader gets an empty
            // context.
            if (chart != null)
            {
                RSData = chart.RelativeStrengthRSData;
                XlFilePath = chart.XLFilePath;
                ChartFilePath = chart.ChartFilePath;
                ChartSelection = chart.ChartSelection;
                LinkColor = chart.LinkColor;
                FeedKey = chart.SelectedFeedKey;
                // ChartTemplate is held by reference, not copied, so later edits to the live chart
                // show up here until this object is serialized.
                ChartTemplate = chart.ChartTemplate;
                IsPopout = chart.IsPopout;

                // Location and size are read only for popped-out charts; docked charts keep
                // Point.Empty and Size.Empty.
                if (IsPopout)
                {
                    // The cast assumes a popout's direct parent is frmPopoutChart; any other
                    // parent leaves frm null and throws.
                    var frm = chart.Parent as frmPopoutChart;
                    PopoutLocation = frm.Location;
                    PopoutSize = frm.Size;
                }
            }
        }
    }
}
