/*
 * Holds the one shared registry of scanners; the constructor loads every wrapper from the Scanners
 * folder into ComponentsByName, keyed by name. Two name lists track use: BusyScanners, marked and
 * cleared around calculations, and SchedulerScanners. GetPorfolioBusyString turns membership in
 * either list into a message. Group relations are a name-to-list map stored with BinaryFormatter
 * in the documents folder and cached after the first load. SelectionsUpdated and
 * GroupsRelationsUpdated let views react to edits and to group saves.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ProtoBuf;

namespace M4
{
    public class MktScannerManager : IComponentManager
    {
        public Dictionary<string, List<string>> GroupsRelations;
        private const string GroupsRelationsFile = "ScannersGroupsRelations.grf";
        public const string FileExtension = ".scn";
        public const string FolderName = "Scanners";

        private static MktScannerManager _instance;
        /// <summary>
        /// Created on first access, and the constructor then reads all scanner files.
        /// </summary>
        public static MktScannerManager Instance => _instance ?? (_instance = new MktScannerManager());

        private readonly List<string> SchedulerScanners = new List<string>();
        /// <summary>
        /// A name may appear here more than once, since AddRemoveRsPortfolio adds without checking.
        /// </summary>
        private readonly List<string> BusyScanners = new List<string>();
        public ConcurrentDictionary<string, ItemWrapper> ComponentsByName { get; private set; }
        public bool IsSaving { get; private set; }
        public ComponentType ComponentType { get; private set; }

        public delegate void SelectionsUpdatedDelegate(string name, Operations operation, string prevName);
        public event SelectionsUpdatedDelegate SelectionsUpdated;

        public event Action<ctlScannerSetupPanel> GroupsRelationsUpdated;

        private MktScannerManager()
        {
            ComponentType = ComponentType.RelativeStrength;

            ComponentsByName = new ConcurrentDictionary<string, ItemWrapper>();

            LoadSelections();
        }

        public bool IsComponentBusy(string name)
        {
            return BusyScanners.Contains(name);
        }

        /// <summary>
        /// Returns the blocking reason, checking the scheduler first, or an empty string when the
        /// scanner is free.
        /// </summary>
        public string GetPorfolioBusyString(string name)
        {
            if (SchedulerScanners.Contains(name))
                return "Portfolio is inside the scheduler, please remove it from there first to continue.";

            if (BusyScanners.Contains(name))
                return "Portfolio is locked by other Portfolio Trading System module.";

            return "";
        }

        /// <summary>
        /// Reads each *.scn file as a protobuf ItemWrapper; unreadable files are skipped, and a
        /// folder error leaves the registry empty. When two files carry the same Name, TryAdd keeps
        /// the first one read.
        /// </summary>
        private void LoadSelections()
        {
            ComponentsByName = new ConcurrentDictionary<string, ItemWrapper>();
            var folder = Path.Combine(PathConstants.MyDocuments, FolderName);
            try
            {
                Utils.CreateDirectoryIfNotExist(folder);
                var filePaths = Directory.GetFiles(folder, "*" + FileExtension);
                foreach (var filePath in filePaths)
                {
                    try
                    {
                        using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            ItemWrapper item = Serializer.Deserialize<ItemWrapper>(file);
                            if (item != null)
                            {
                                ComponentsByName.TryAdd(item.Name, item);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }
            }
            catch
            {
                //ignored
            }
        }

        /// <summary>
        /// prevName defaults to name, so listeners get the same value for both unless a rename
        /// passes the old name.
        /// </summary>
        public void CallSelectionsUpdated(string name, Operations operation, string prevName = null)
        {
            if (prevName == null)
            {
                prevName = name;
            }
            SelectionsUpdated?.Invoke(name, operation, prevName);
        }

        /// <summary>
        /// Concatenates the requested lists; a name present in both appears twice.
        /// </summary>
        public List<string> GetPortfolios(bool inScheduler, bool inRs)
        {
            List<string> result = new List<string>();
            if (inScheduler)
            {
                result.AddRange(SchedulerScanners);
            }

            if (inRs)
            {
                result.AddRange(BusyScanners);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the list changed; adding a present name or removing an absent one
        /// returns false.
        /// </summary>
        public bool AddRemoveSchedulerComponent(string name, bool remove)
        {
            bool result = false;
            lock (SchedulerScanners)
            {
                bool contains = SchedulerScanners.Contains(name);
                if (!remove && !contains)
                {
                    SchedulerScanners.Add(name);
                    result = true;
                }

                if (remove && contains)
                {
                    SchedulerScanners.Remove(name);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Always returns true. Adds skip any duplicate check and Remove drops one occurrence, so a
        /// name marked twice needs two removals before IsComponentBusy returns false.
        /// </summary>
        public bool AddRemoveRsPortfolio(string name, bool remove)
        {
            bool result = false;
            lock (BusyScanners)
            {
                if (!remove)
                {
                    BusyScanners.Add(name);
                    result = true;
                }

                if (remove)
                {
                    BusyScanners.Remove(name);
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes GroupsRelations after making sure the documents folder exists. A failure is
        /// reported as a warning output, and GroupsRelationsUpdated is raised with the sender
        /// either way.
        /// </summary>
        public void SaveGroupsRelations(ctlScannerSetupPanel sender)
        {
            try
            {
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                IFormatter formatter = new BinaryFormatter();
                using (Stream stream = new FileStream(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile),
                    FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    formatter.Serialize(stream, GroupsRelations);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput(
                    "Failed to save Scanners Groups Relations, error: \r\n " + ex,
                    OutputIcon.Warning, OutputType.Alerts);
            }

            GroupsRelationsUpdated?.Invoke(sender);
        }

        /// <summary>
        /// Reads the file only while GroupsRelations is null, and later calls return the cached
        /// map. A missing or unreadable file gives an empty map after a warning. A "Default" group
        /// is added when absent.
        /// </summary>
        public Dictionary<string, List<string>> LoadGroupsRelations()
        {
            if (GroupsRelations == null)
            {
                Dictionary<string, List<string>> relations = null;
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    using (Stream stream = new FileStream(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile),
               FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        relations = (Dictionary<string, List<string>>)formatter.Deserialize(stream);
                    }
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteWarningOutput(
                        "Failed to load Scanners Groups Relations, error: \r\n " + ex,
                        OutputIcon.Warning, OutputType.Alerts);
                }

                GroupsRelations = relations ?? new Dictionary<string, List<string>>();

                if (!GroupsRelations.ContainsKey("Default"))
                {
                    GroupsRelations.Add("Default", new List<string>());
                }
            }

            return GroupsRelations;
        }
    }
}
