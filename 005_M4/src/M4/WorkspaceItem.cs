/*
 * Holds a whole workspace as one binary-serialized object graph: per-window contexts keyed by
 * Guid, single-tab contexts, window infos, the docking layout bytes, an account value, a version
 * string and a save time. Save writes this graph to a file with BinaryFormatter. Load reads it
 * back through a binder built from an explicit list of types, or returns an empty item when the
 * file is absent. ObjectInfo keeps a window's tag only when the tag's type is serializable.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System;
using System.IO;



using Telerik.WinControls.UI.Docking;



using M4.WorkspaceSaveLoad.Contexts;


using System.Windows.Forms;

namespace M4
{
    [System.Serializable]
    public class WorkspaceItem
    {


        /// <summary>
        /// Static, so BinaryFormatter does not write it with the instance fields.
        /// </summary>
        public static readonly string WorkSpaceExtension = "work";
        public double AccountValue;

        public string Version;

        /// <summary>
        /// Window infos keyed by the same kind of Guid as the context dictionaries below.
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();


        /// <summary>
        /// Docking layout bytes; as an instance field they are written and read with the rest of
        /// the graph.
        /// </summary>
        public MemoryStream DockStream = new MemoryStream();

        public DateTime SaveTime;



        public Dictionary<Guid, RelativeStrengthContext> RelativeStrengthContexts = new Dictionary<Guid, RelativeStrengthContext>();
        public Dictionary<Guid, ChartContext> ChartList = new Dictionary<Guid, ChartContext>();
        public Dictionary<Guid, PortfolioContext> OrderManagerList = new Dictionary<Guid, PortfolioContext>();


        public Dictionary<Guid, NewsReaderContext> NewsReadedContexts = new Dictionary<Guid, NewsReaderContext>();

        public Dictionary<Guid, NewsReaderContext> DataFeedNewsContexts = new Dictionary<Guid, NewsReaderContext>();

        public Dictionary<Guid, WebContext> WebContexts = new Dictionary<Guid, WebContext>();

        public Dictionary<Guid, ChatContext> ChatContexts = new Dictionary<Guid, ChatContext>();

        public Dictionary<Guid, BacktestContext> BacktestContexts = new Dictionary<Guid, BacktestContext>();

        public Dictionary<Guid, ScannerContext> ScannerContexts = new Dictionary<Guid, ScannerContext>();

        public Dictionary<Guid, ForexContext> ForexContexts = new Dictionary<Guid, ForexContext>();


        public Dictionary<Guid, GeneticProgrammingContext> GeneticProgrammingContexts = new Dictionary<Guid, GeneticProgrammingContext>();

        public Dictionary<Guid, WatchContext> WatchContexts = new Dictionary<Guid, WatchContext>();

        public Dictionary<Guid, ChartsContext> ChartsContexts = new Dictionary<Guid, ChartsContext>();

        public Dictionary<Guid, WatchManagerContext> WatchManagersContexts = new Dictionary<Guid, WatchManagerContext>();

        public Dictionary<Guid, NewsLetterStoreContext> NewsLetterStoreContexts = new Dictionary<Guid, NewsLetterStoreContext>();

       

        /// <summary>
        /// Each single-tab slot starts as Guid.Empty with a null context and keeps that pair until
        /// it is assigned.
        /// </summary>
        public Tuple<Guid, QuoteListsTabContext> QuoteListsContext = new Tuple<Guid, QuoteListsTabContext>(Guid.Empty, null);

        public Tuple<Guid, QuoteListsTabContext> SingleInstrumentTSContext = new Tuple<Guid, QuoteListsTabContext>(Guid.Empty, null);

        public Tuple<Guid, BackTestsTabContext> BackTestsTabContext = new Tuple<Guid, BackTestsTabContext>(Guid.Empty, null);

        public Tuple<Guid, MarkerScannersTabContext> MarkerScannersTabContext = new Tuple<Guid, MarkerScannersTabContext>(Guid.Empty, null);

        public Tuple<Guid, PortfolioTradingSystemsTabContext> PortfolioTradingSystemsTabContext = new Tuple<Guid, PortfolioTradingSystemsTabContext>(Guid.Empty, null);


        public Tuple<Guid, WebBrowserTabContext> WebBrowserTabContext = new Tuple<Guid, WebBrowserTabContext>(Guid.Empty, null);

        public Tuple<Guid, JALVANEXListsTabContext> JALVANEXListsTabContext = new Tuple<Guid, JALVANEXListsTabContext>(Guid.Empty, null);

       


        /// <summary>
        /// Instance method that returns a new item and leaves this one unchanged, so callers must
        /// use the returned value.
        /// </summary>
        public WorkspaceItem Load(string fileName)
        {
            // Besides the item's own graph, the file holds what its windows' infos tag them with (a
            // UIObject, or in the RRGs tab a list of infos tagged with watch contexts, charts and
            // chart settings) and the kinds of indicator info, symbol, source and time frame that
            // its charts keep.
            var binaryFormatter = new BinaryFormatter
            {
                Binder = new SavedGraphBinder(typeof(WorkspaceItem), typeof(UIObject), typeof(List<ObjectInfo>), typeof(JALVANEXWatchContext), typeof(M4.JALVANEX.JALVANEXChartSettings),
                    typeof(M4.Chart.BuiltInIndicatorInfo), typeof(M4.Chart.CustomIndicatorInfo), typeof(M4.Chart.IndependentIndicatorInfo), typeof(M4.Chart.SVAIndicatorsInfo),
                    typeof(CommonObjects.StructuredSymbol), typeof(PortfolioSymbol), typeof(LocalDataFile), typeof(CompositeLocalData), typeof(PortfolioAdvisorSymbol),
                    typeof(DownloadedTimeFrame))
            };

            // A missing file is not an error; the caller gets an empty workspace instead.
            if (File.Exists(fileName))
            {



                using (var fileStream = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                {
                    fileStream.Position = 0;
                    // A file that is not a WorkspaceItem graph throws from Deserialize or from the
                    // cast; nothing here catches it.
                    return (WorkspaceItem)binaryFormatter.Deserialize(fileStream);

                } 

            }
            else
            {

                // Every dictionary in the new item starts empty and every tab tuple holds
                // Guid.Empty and null.
                return new WorkspaceItem();
            }
        }

        /// <summary>
        /// Writes every instance field of this item, including all context dictionaries, to the
        /// file.
        /// </summary>
        public void Save(string fileName)
        {


            var binaryFormatter = new BinaryFormatter();

            // FileMode.Create truncates an existing file, so a Serialize that throws can leave it
            // partly written.
            using (var fileStream = new FileStream(fileName, System.IO.FileMode.Create, FileAccess.Write, FileShare.None))
            {
                fileStream.Position = 0;
                binaryFormatter.Serialize(fileStream, this);
            }
        }



    }


    /// <summary>
    /// One docked window's name, tag, dock state and text, stored in ObjectInfos.
    /// </summary>
    [Serializable]
    public class ObjectInfo
    {
        public string Name;
        /// <summary>
        /// Null when the constructor was given a null tag or one whose type is not serializable.
        /// </summary>
        public object Tag;
        public DockState DockState;
        public string Text;
        public ObjectInfo(string name, object tag, DockState dockState, string text)
        {
            Name = name;
            DockState = dockState;
            this.Text = text;

            // Skipping a tag whose type is not serializable keeps Save from failing on it, but
            // that tag is lost on reload.
            if (tag != null && tag.GetType().IsSerializable)
                this.Tag = tag;
        }
    }
}
