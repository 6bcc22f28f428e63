/*
 * Keeps one shared store of relative-strength portfolio items, keyed by name, plus two in-memory
 * lists of portfolio names that are held by the scheduler or locked by another module. The
 * portfolio items are read from a ProtoBuf file in the documents folder when the singleton is
 * first built, and SavePortfolios writes them back. Group relations are a separate map from group
 * name to a list of strings, stored with DataContractSerializer. It stays null until
 * LoadGroupsRelations runs, so that call must come before any code reads GroupsRelations. Events
 * tell listeners about changes to selections and to group relations.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace M4
{
    public class RelativeStrengthManager : IComponentManager
    {
        /// <summary>
        /// File name searched for and written inside PathConstants.MyDocuments; it holds a ProtoBuf
        /// list of ItemWrapper.
        /// </summary>
        private const string RS_PORTFOLIOS_FILE = "RS_PortfoliosItems.rsp";
        /// <summary>
        /// Joins two symbols in FormatSymbolPair, e.g. "AAA" and "BBB" become "AAA|BBB".
        /// </summary>
        public const string SymbolPairSeparator = "|";
        /// <summary>
        /// Null until LoadGroupsRelations runs; after that it always has a "Default" key, which may
        /// map to an empty list.
        /// </summary>
        public Dictionary<string, List<string>> GroupsRelations;
        private const string GroupsRelationsFile = "PortfoliosGroupsRelations.grf";
        
        private static RelativeStrengthManager _instance;
        /// <summary>
        /// Keyed by each wrapper's Name; LoadRsSelections replaces the whole dictionary rather than
        /// merging into it.
        /// </summary>
        public ConcurrentDictionary<string, ItemWrapper> ComponentsByName { get;private set; }

        /// <summary>
        /// Set while SavePortfolios is writing, so that a call made during a save skips the write.
        /// </summary>
        public bool IsSaving{ get; private set; }
        public ComponentType ComponentType { get; private set; }
        /// <summary>
        /// Changed only through AddRemoveSchedulerComponent, which holds a lock on this list while
        /// it changes it.
        /// </summary>
        private readonly List<string> SchedulerPorfolios = new List<string>();
        private readonly List<string> BusyInRsPorfolios = new List<string>();
        
        public event SelectionsUpdatedDelegate SelectionsUpdated;

        /// <summary>
        /// The first access runs the private constructor, which reads portfolios from disk, so the
        /// first caller pays for that file read.
        /// </summary>
        public static RelativeStrengthManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RelativeStrengthManager();
                }
                return _instance;
            }
        }

        public event Action<ctlRelativeStrength> GroupsRelationsUpdated;

        /// <summary>
        /// The empty dictionary made here stays in use if the file is missing or cannot be read.
        /// </summary>
        private RelativeStrengthManager()
        {
            ComponentType = ComponentType.RelativeStrength;
            ComponentsByName = new ConcurrentDictionary<string, ItemWrapper>();
            LoadRsSelections();
        }

        /// <summary>
        /// Checks only the list locked by another module; a name that is only in the scheduler is
        /// not busy here, though GetPorfolioBusyString still reports it.
        /// </summary>
        public bool IsComponentBusy(string name)
        {
            return BusyInRsPorfolios.Contains(name);
        }

        /// <summary>
        /// The scheduler is checked first, so a name in both lists gets the scheduler message; an
        /// empty string means the portfolio is free.
        /// </summary>
        public string GetPorfolioBusyString(string name)
        {
            if (SchedulerPorfolios.Contains(name))
            {
                return "Portfolio is inside the scheduler, please remove it from there first to continue.";
            }
            if (BusyInRsPorfolios.Contains(name))
            {
                return "Portfolio is locked by other Portfolio Trading System module.";
            }
            return "";
        }

        /// <summary>
        /// Directory.GetFiles with the exact file name serves as an existence check. Wrappers with
        /// a null Name are skipped, and for duplicate names TryAdd keeps the first one. Any
        /// exception is swallowed, and deserialization runs before the reassignment, so a bad file
        /// leaves the earlier dictionary in place.
        /// </summary>
        private void LoadRsSelections()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
            string filePath =
                Directory.GetFiles(PathConstants.MyDocuments, RS_PORTFOLIOS_FILE).FirstOrDefault();
            if (filePath != null)
            {
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read,
                        FileShare.Read))
                    {
                        List<ItemWrapper> wrappers = ProtoBuf.Serializer.Deserialize<List<ItemWrapper>>(fs);
                        if (wrappers != null)
                        {
                            ComponentsByName = new ConcurrentDictionary<string, ItemWrapper>();
                            foreach (ItemWrapper wrapper in wrappers)
                            {
                                if (wrapper.Name != null)
                                {
                                    ComponentsByName.TryAdd(wrapper.Name, wrapper);
                                }
                            }
                            
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates the file first, so if ComponentsByName were null the file
        /// would end up empty. There is no catch, so write errors reach the caller, and the finally
        /// block clears IsSaving in every case.
        /// </summary>
        public void SavePortfolios()
        {
            try
            {
                if (!IsSaving)
                {
                    IsSaving = true;
                    Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                    using (FileStream fs = new FileStream(Path.Combine(PathConstants.MyDocuments, RS_PORTFOLIOS_FILE), FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        if (ComponentsByName != null)
                        {
                            // Only the values are written; the keys are rebuilt from each
                            // wrapper's Name on load.
                            List<ItemWrapper> wrappers = ComponentsByName.Values.ToList();
                            ProtoBuf.Serializer.Serialize(fs, wrappers);
                        }
                        
                    }
                }
            }
            finally
            {
                IsSaving = false;
            }

        }

        /// <summary>
        /// When prevName is omitted it becomes name, so handlers never receive a null previous
        /// name.
        /// </summary>
        public void CallSelectionsUpdated(string name, Operations operation, string prevName = null)
        {
            prevName = prevName ?? name;
            SelectionsUpdated?.Invoke(name, operation, prevName);
        }

        /// <summary>
        /// Concatenates the chosen lists without removing duplicates: a name in both lists appears
        /// twice, and passing both flags false returns an empty list.
        /// </summary>
        public List<string> GetPortfolios(bool inScheduler, bool inRs)
        {
            List<string> portfolios = new List<string>();
            if (inScheduler)
            {
                portfolios.AddRange(SchedulerPorfolios);
            }
            if (inRs)
            {
                portfolios.AddRange(BusyInRsPorfolios);
            }
            return portfolios;
        }

        /// <summary>
        /// Returns true only when the list actually changed: adding a name already present, or
        /// removing one that is absent, returns false.
        /// </summary>
        public bool AddRemoveSchedulerComponent(string name, bool remove)
        {
            bool isChanged = false;
            lock (SchedulerPorfolios)
            {
                bool exists = SchedulerPorfolios.Contains(name);
                if (!remove && !exists)
                {
                    SchedulerPorfolios.Add(name);
                    isChanged = true;
                }
                if (remove && exists)
                {
                    SchedulerPorfolios.Remove(name);
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Unlike the scheduler list, there is no existence check: adding appends another entry and
        /// removing drops only the first occurrence, and every call returns true.
        /// </summary>
        public bool AddRemoveRsPortfolio(string name, bool remove)
        {
            bool isChanged = false;
            lock (BusyInRsPorfolios)
            {
                if (!remove)
                {
                    BusyInRsPorfolios.Add(name);
                    isChanged = true;
                }

                if (remove)
                {
                    BusyInRsPorfolios.Remove(name);
                    isChanged = true;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Overwrites the file with the current GroupsRelations. A failure is reported as a warning
        /// in the main form's output. GroupsRelationsUpdated is raised with sender whether or not
        /// the write worked.
        /// </summary>
        public void SaveGroupsRelations(ctlRelativeStrength sender)
        {
            try
            {
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                var serializer = new DataContractSerializer(typeof(Dictionary<string, List<string>>));

                using (
                    FileStream output = new FileStream(Path.Combine(PathConstants.MyDocuments, GroupsRelationsFile),
                        FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.WriteObject(output, GroupsRelations);
                }
            }
            catch (Exception e)
            {
                frmMain.GInstance.WriteWarningOutput(
                    "Failed to save Portfolios Groups Relations, error: \r\n " + e, OutputIcon.Warning,
                    OutputType.Alerts);
            }
            GroupsRelationsUpdated?.Invoke(sender);
        }

        /// <summary>
        /// Does nothing once GroupsRelations is set, so the file is read at most once. A missing
        /// file or a read error produces an empty map, and a "Default" key is then added if it is
        /// missing.
        /// </summary>
        public void LoadGroupsRelations()
        {
            if (GroupsRelations == null)
            {
                Dictionary<string, List<string>> groupsRelations = null;
                try
                {
                    var formatter = new DataContractSerializer(typeof(Dictionary<string, List<string>>));
                    string fullName = Path.Combine(PathConstants.MyDocuments,
                        GroupsRelationsFile);

                    if (File.Exists(fullName))
                    {
                        using (FileStream input = new FileStream(fullName, FileMode.Open,
                            FileAccess.Read, FileShare.Read))
                        {
                            groupsRelations =
                                (Dictionary<string, List<string>>)
                                formatter.ReadObject(input);
                            input.Close();
                        }
                    }
                   
                }
                catch (Exception e)
                {
                    frmMain.GInstance.WriteWarningOutput(
                        "Failed to load Portfolios Groups Relations, error: \r\n " + e, OutputIcon.Warning,
                        OutputType.Alerts);
                }
                GroupsRelations = groupsRelations ?? new Dictionary<string, List<string>>();
                if (!GroupsRelations.ContainsKey("Default"))
                {
                    GroupsRelations.Add("Default", new List<string>());
                }
            }
        }

        public delegate void SelectionsUpdatedDelegate(string name, Operations operation, string prevName);

        /// <summary>
        /// The string overload concatenates, so a null symbol becomes empty: null and "B" give
        /// "|B".
        /// </summary>
        public static string FormatSymbolPair(string symbol1, string symbol2)
        {
            return symbol1 + SymbolPairSeparator + symbol2;
        }

        /// <summary>
        /// ToString is called on each object; a null object passes null on, which likewise becomes
        /// empty.
        /// </summary>
        public static string FormatSymbolPair(object symbol1, object symbol2)
        {
            return FormatSymbolPair(symbol1?.ToString(), symbol2?.ToString());
        }
    }


}
