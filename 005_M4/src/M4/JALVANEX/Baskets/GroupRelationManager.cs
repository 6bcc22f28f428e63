/*
 * Maps group names to lists of item names. The map is loaded from a BinaryFormatter file on the
 * first GetAll call and written back whole by SaveGroupsRelations, which then raises
 * GroupRelationsUpdated. The map stays null until GetAll runs, so other members except Get
 * dereference null if called first. Group-level edits save at once, while the per-item Delete and
 * Move only change memory and leave saving to the caller. Loading goes through a binder that
 * admits only the string dictionary types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Telerik.WinControls;

namespace M4.JALVANEX.Baskets
{
    public class GroupRelationManager
    {
        public const string DEFAULT_GROUP_NAME = "Default";
        private Dictionary<string, List<string>> _groupsRelations;
        private readonly string _fileName;
        public event Action GroupRelationsUpdated;
        public GroupRelationManager(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// Returns the first group whose list contains the name, or null when none does, because a
        /// default KeyValuePair has a null key.
        /// </summary>
        public string GetGroupName(string itemName)
        {
            return _groupsRelations.FirstOrDefault(x => x.Value.Contains(itemName)).Key;
        }

        /// <summary>
        /// Returns the live list, so a caller editing it changes the map without saving.
        /// </summary>
        public List<string> Get(string groupName)
        {
            if (_groupsRelations == null || !_groupsRelations.ContainsKey(groupName))
                return null;
            return _groupsRelations[groupName];
        }

        /// <summary>
        /// Null from the input form means cancel. Group names compare ordinally and
        /// case-sensitively, so "a" and "A" are separate groups.
        /// </summary>
        public string AddNew()
        {
            var frm = new frmInputText();
            var newName = frm.GetText("Group", "Group Name", "Name");

            if (newName == null)
                return null;
            if (_groupsRelations.ContainsKey(newName))
            {
				RadMessageBox.Show("Such group already exists!");
                return null;
            }
            _groupsRelations.Add(newName, new List<string>());
            SaveGroupsRelations();
            return newName;
        }

        /// <summary>
        /// Creates the group if needed and skips names already in it, so repeated calls leave one
        /// entry. Pass saveChanges as false to batch edits and save later.
        /// </summary>
        public void Add(string groupName, string name,bool saveChanges = true)
        {
            if (!_groupsRelations.ContainsKey(groupName))
            {
                _groupsRelations.Add(groupName, new List<string>());
            }
            if (!_groupsRelations[groupName].Contains(name))
            {
                _groupsRelations[groupName].Add(name);
            }
            if (saveChanges)
                SaveGroupsRelations();
        }
        /// <summary>
        /// Returns the old name on cancel, no change or a taken new name. The member list moves
        /// over unchanged.
        /// </summary>
        public string Edit(string oldGroupName)
        {
            var frm = new frmInputText();
            var newName = frm.GetText(oldGroupName, "Group Name", "Name");
            if (newName == null || newName == oldGroupName)
            {
                return oldGroupName;
            }
            if (_groupsRelations.ContainsKey(newName))
            {
				RadMessageBox.Show("Such group already exists!");
                return oldGroupName;
            }
            var list = _groupsRelations[oldGroupName];
            _groupsRelations.Remove(oldGroupName);
            _groupsRelations.Add(newName, list);
            SaveGroupsRelations();
            return newName;
        }

        /// <summary>
        /// Appends every member to Default, then drops the group and saves. Does nothing if either
        /// group is missing.
        /// </summary>
        public void Delete(string groupName)
        {
            if (_groupsRelations.ContainsKey(groupName) && _groupsRelations.ContainsKey(DEFAULT_GROUP_NAME))
            {
                foreach (var name in _groupsRelations[groupName])
                {
                    _groupsRelations[DEFAULT_GROUP_NAME].Add(name);
                }
                _groupsRelations.Remove(groupName);
                SaveGroupsRelations();
            }
        }

        /// <summary>
        /// Does not save. With canRemoveOnEmpty, a group left empty is removed; otherwise empty
        /// groups stay. A missing group or name is ignored.
        /// </summary>
        public void Delete(string groupName, string name, bool canRemoveOnEmpty = false)
        {
            if (_groupsRelations.TryGetValue(groupName, out List<string> items))
            {
                items.Remove(name);
                if (items.Count == 0 && canRemoveOnEmpty)
                    _groupsRelations.Remove(groupName);
            }
        }

        /// <summary>
        /// Blank arguments, or a name already in the target, change nothing. The name joins the
        /// target first, then leaves its source, which is dropped if emptied; nothing is saved.
        /// Example: moving "x" out of a group holding only "x" into "G" creates "G" if needed and
        /// removes the old group.
        /// </summary>
        public void Move(string name, string targetGroup)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(targetGroup))
                return;
            var sourceGroup = GetGroupName(name);
            if (sourceGroup == targetGroup)
                return;
            Add(targetGroup, name, false);
            if (!string.IsNullOrWhiteSpace(sourceGroup))
                Delete(sourceGroup, name, true);
        }

        /// <summary>
        /// Removes each member absent from names and drops any group emptied by that, then saves.
        /// Groups already empty before the call stay. Iterating copies of the keys and lists lets
        /// Delete change the map during the loops.
        /// </summary>
        public void RemoveEmptyGroups(string[] names)
        {
            foreach (var groupsName in GetGroupsNames())
            {
                var groupData = Get(groupsName).ToArray();
                foreach (var key in groupData)
                {
                    if(!names.Contains(key))
                        Delete(groupsName, key, true);
                }
            }
            SaveGroupsRelations();
        }

        /// <summary>
        /// Rebuilds the map with the listed groups first, in the given order, and the others after.
        /// Unknown names are skipped, and a repeated name keeps its first position. The order rests
        /// on a fresh Dictionary enumerating in insertion order.
        /// </summary>
        public void Sort(IEnumerable<string> groups)
        {
            var orderedGroups = new Dictionary<string, List<string>>();
            foreach (var group in groups)
            {
                if (_groupsRelations.ContainsKey(group))
                    orderedGroups[group] = _groupsRelations[group];
            }
            foreach (var key in _groupsRelations.Keys.Where(key => !orderedGroups.ContainsKey(key)))
            {
                orderedGroups.Add(key, _groupsRelations[key]);
            }
            _groupsRelations = orderedGroups;
            SaveGroupsRelations();
        }

        /// <summary>
        /// Errors are logged as a warning, not thrown, and GroupRelationsUpdated fires even when
        /// the write failed.
        /// </summary>
        public void SaveGroupsRelations()
        {
            try
            {
                if (!_fileName.EnsureFileCreated())
                {
                    throw new Exception("Can't create file " + _fileName + ".");
                }
                using (var file = new FileStream(_fileName, FileMode.Create))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(file, _groupsRelations);
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput("Failed to save Groups Relations. Error: \r\n " + ex, OutputIcon.Warning, OutputType.Alerts);
            }
            GroupRelationsUpdated?.Invoke();
        }

        /// <summary>
        /// The first call loads the file and adds a Default group if absent. Later calls return the
        /// same live dictionary.
        /// </summary>
        public Dictionary<string, List<string>> GetAll()
        {

            if (_groupsRelations == null)
            {
                _groupsRelations = LoadGroupRelations();
                if (!_groupsRelations.ContainsKey(DEFAULT_GROUP_NAME))
                {
                    _groupsRelations.Add(DEFAULT_GROUP_NAME, new List<string>());
                }
            }
            return _groupsRelations;
        }

        public List<string> GetGroupsNames()
        {
            return GetAll().Keys.ToList();
        }

        private Dictionary<string, List<string>> LoadGroupRelations()
        {
            Dictionary<string, List<string>> groupsRelations = null;
            try
            {
                if (File.Exists(_fileName))
                {
                    using (var file = FileManager.CreateReadStream(_fileName))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Binder = new GroupRelationsBinder();
                        groupsRelations = formatter.Deserialize(file) as Dictionary<string, List<string>>;
                    }
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput("Failed to load Groups Relations, error: \r\n " + ex, OutputIcon.Warning, OutputType.Alerts);
            }
            // A missing, unreadable or wrongly typed file yields an empty map, and the failure is
            // only logged.
            return groupsRelations ?? new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Limits deserialization to the string dictionary, its entries, string lists, strings and
        /// the default string comparer. Any other type named in the stream throws
        /// SerializationException, which LoadGroupRelations catches and logs.
        /// </summary>
        private sealed class GroupRelationsBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes =
            {
                typeof(Dictionary<string, List<string>>),
                typeof(KeyValuePair<string, List<string>>),
                typeof(KeyValuePair<string, List<string>>[]),
                typeof(List<string>),
                typeof(string),
                typeof(string[]),
                EqualityComparer<string>.Default.GetType()
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type from its full name plus assembly name, then checks it against
                // AllowedTypes by exact type.
                var type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !AllowedTypes.Contains(type))
                    throw new SerializationException("Unexpected type in group relations file: " + typeName);
                return type;
            }
        }
    }
}
