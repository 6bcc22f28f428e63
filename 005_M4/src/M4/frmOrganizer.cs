/*
 * Lets the user move stored items (custom studies, expert advisers, IxreTia, portfolio systems,
 * chart templates, workspaces, scanners and baskets) between this installation and a single .org
 * file. On construction it gathers the local items into one StorePackage and shows them in nine
 * checkable list views, one per category; each list's Text is the key into PackageInfo. In export
 * mode, the checked items are copied into a new package, passed through
 * StoreSecurity.EncryptStorePackage with the password, and written to disk. In import mode, a
 * chosen file is decrypted and shown with clashing names suffixed, and Save hands each checked
 * item to its category's store. _defaultItems holds the local snapshot, _loadedPackage records
 * what the lists show, and Save picks its action from the radio buttons and that package's
 * IsDefault flag.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using M4.JALVANEX.Baskets;
using ProtoBuf;
using Telerik.WinControls;
using Telerik.WinControls.Tests;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmOrganizer : RadForm
    {
        #region Fields

        /// <summary>
        /// Running form height, kept by the expand and collapse handlers. Each expand adds 249 and
        /// each collapse subtracts 249, starting from the Height that InitializeComponent leaves.
        /// </summary>
        int lastHeight;
        /// <summary>
        /// Snapshot of the local items, built once by LoadDefault. Export lists it, LoadPackageData
        /// checks imported names against it, and Import takes its GroupsRelations dictionaries by
        /// reference, so imports add group entries into this snapshot in place.
        /// </summary>
        StorePackage _defaultItems;
        /// <summary>
        /// Package the lists currently show, set at the end of LoadPackageData. Export runs only
        /// while it is the default package, and Import runs only while it is one read from a file.
        /// </summary>
        StorePackage _loadedPackage;

        /// <summary>
        /// The nine category lists. Their Text values ("CustomStudies", "ExpertAdvisers" and so on,
        /// set in InitializeComponent) must match the PackageInfo keys used by LoadDefault and
        /// StorePackage.DataKeys, or the list is skipped everywhere.
        /// </summary>
        List<RadListView> listViews;

        #endregion Fields

        #region Constructor

        public frmOrganizer()
        {
            // Must run before Init, which reads and rewires the controls created here.
            InitializeComponent();

            Init();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Finishes the setup InitializeComponent cannot do: it fixes the title colour, icon,
        /// height baseline and size limit, clears the placeholder rows, and fills the lists with
        /// the local items.
        /// </summary>
        private void Init()
        {
            /* Не наследуется от базовой темы, всегда белый */
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;

            // Uses the program's shared icon instead of the default form icon.
            this.Icon = IconHelper.ProgramIcon;
            // Baseline for the expand and collapse handlers, which add or subtract a fixed amount
            // from this value rather than from the current Height.
            lastHeight = this.Height;

            /* Получаем размеры экрана и задаем максимальный размер формы равный размеру экрана */
            Rectangle resolution = Screen.FromControl(this).WorkingArea;
            // The working area of the screen that shows the form caps the Height that the expand
            // handler assigns, so several open panels cannot push the form past that screen.
            this.MaximumSize = new Size(resolution.Width, resolution.Height);

            // This order sets the order in which lists are filled, exported and imported. For
            // example, custom studies are stored before scanners within one Import call.
            listViews = new List<RadListView>
            {
                lstCustomStudies,
                lstExpertAdvisers,
                lstWorkspaces,
                lstChartTemplates,
                lstPortfolioTest,
                lstPortfolioSystems,
                lstIxreTia,
                lstScanners,
                lstJALVANEXBaskets,
            };

            // Each list arrives from InitializeComponent holding sample groups and "ListViewItem
            // n" rows, so both collections are emptied here. Editing starts off because export is
            // the checked mode at startup.
            foreach (RadListView list in listViews)
            {
                // Double-click opens the in-place editor, but only in lists where import mode has
                // set AllowEdit.
                list.ItemMouseDoubleClick += lst_ItemMouseDoubleClick;
                list.Groups.Clear();
                list.Items.Clear();
                list.AllowEdit = false;
            }

            // Must run before the next call, because LoadPackageData reads _defaultItems to decide
            // the renaming on later imports.
            LoadDefault();
            // Shows the local items and records them as _loadedPackage, which is the state Export
            // requires.
            LoadPackageData(_defaultItems);
        }

        /// <summary>
        /// Builds the package of local items, one PackageInfo entry per category, each with its
        /// items keyed by name and its group-to-names map. Every category sits in its own try
        /// block, so a failing source is logged through WriteOutput and the other categories still
        /// load. The key is added before the data is read, so a failure later in a block leaves
        /// that key with a fresh GroupsAndItemsHolder.
        /// </summary>
        private void LoadDefault()
        {
            // Built with the true argument, unlike the package Export creates; LoadPackageData and
            // Import read the difference through IsDefault.
            StorePackage package = new StorePackage(true);

            // Reused as the current category key by every block below.
            string name = "";

            try
            {
                name = "CustomStudies";

                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                // Only CustomStudie and CustomWizardStudie entries are kept from the indicator
                // list, so other types returned there do not appear in this category.
                List<ItemWrapper> studies =
                    frmMain.GInstance.GetCustomIndicators().Where(
                        f => f.Type == StoreItemType.CustomStudie || f.Type == StoreItemType.CustomWizardStudie)
                        .ToList();
                // A null group map becomes an empty one, so later lookups such as ContainsKey have
                // an object to work on. ToDictionary on the next line throws on two studies with
                // the same name, and that failure lands in the catch.
                Dictionary<string, List<string>> groups = frmCustomIndicators.GetGroupsRelations();
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
                package.PackageInfo[name].Items = studies.ToDictionary(studie => studie.Name);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                name = "ExpertAdvisers";

                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                // Expert advisers come from their own IO class rather than from the main form.
                ExpertAdvisorIO expertAdvisorIO = new ExpertAdvisorIO();
                List<ItemWrapper> studies = expertAdvisorIO.LoadExpertAdvisors();
                // A null result is treated as no advisers, so the category still gets an empty
                // item map.
                if (studies == null)
                {
                    studies = new List<ItemWrapper>();
                }
                Dictionary<string, List<string>> groups = frmExpertAdvisors.GetGroupsRelations();
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
                // Built with the indexer instead of ToDictionary, so when two advisers share a
                // name the later one replaces the earlier one instead of throwing.
                Dictionary<string, ItemWrapper> dictionary = new Dictionary<string, ItemWrapper>();
                foreach (ItemWrapper item in studies)
                {
                    dictionary[item.Name] = item;
                }

                package.PackageInfo[name].Items = dictionary;
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                name = "IxreTia";
                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                // A null result from the IxreTia panel becomes an empty list before the dictionary
                // is built.
                List<ItemWrapper> studies = ctlIxreTiaSetupPanel.GetIxreTia() ?? new List<ItemWrapper>();
                // Group relations are read from storage separately from the items; a null result
                // is replaced on the next line.
                Dictionary<string, List<string>> groups = ctlIxreTiaSetupPanel.LoadGroupsRelations();
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
                package.PackageInfo[name].Items = studies.ToDictionary(studie => studie.Name);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                name = "PortfolioSystems";
                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                // Reloads the manager's groups before GroupsRelations is read two lines below, so
                // the snapshot reflects what is stored.
                frmMain.GInstance.RsManager.LoadGroupsRelations();
                // Items are the current values of the manager's ComponentsByName map, keyed again
                // by Name on the way into the package.
                List<ItemWrapper> studies = frmMain.GInstance.RsManager.ComponentsByName.Values.ToList() ?? new List<ItemWrapper>();
                Dictionary<string, List<string>> groups = frmMain.GInstance.RsManager.GroupsRelations;
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
                package.PackageInfo[name].Items = studies.ToDictionary(studie => studie.Name);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            // Chart templates and workspaces have no stored grouping, so each category puts all
            // its items under this one group name.
            string groupName = "Default";
            try
            {
                // Builds the chart template category from template files on disk rather than from
                // a manager.
                name = "ChartTemplates";

                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
                groups.Add(groupName, new List<string>());
                // Each entry is a name and a file path. The file's raw bytes go through
                // StoreSecurity.EncryptStoreData, so the wrapper has the same SerializedData form
                // as the other categories. Items.Add throws on a repeated name, and that sends the
                // rest of the category to the catch.
                foreach (var template in PathConstants.GetChartTemplates(false))
                {
                    string itemName = template.Item1;
                    string path = template.Item2;
                    groups[groupName].Add(itemName);
                    ItemWrapper wrapper = new ItemWrapper
                    {
                        Name = itemName,
                        Type = StoreItemType.ChartTemplate,
                        SerializedData = StoreSecurity.EncryptStoreData(File.ReadAllBytes(path), ""),
                    };
                    package.PackageInfo[name].Items.Add(itemName, wrapper);
                }

                package.PackageInfo[name].GroupsRelations = groups;
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                name = "Workspaces";

                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                string workSpacesDir = PathConstants.WorkSpaces;
                // Creating the folder first keeps GetFiles from throwing on a machine that has no
                // workspaces folder yet.
                Directory.CreateDirectory(workSpacesDir);
                // Picks only files with the workspace extension, for example every "*.x" file when
                // WorkSpaceExtension is "x".
                string[] paths = Directory.GetFiles(workSpacesDir, "*." + WorkspaceItem.WorkSpaceExtension);
                Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
                groups.Add(groupName, new List<string>());
                foreach (var path in paths)
                {
                    // The item name is the bare file name. For example, a path ending in
                    // "Morning.x" gives "Morning".
                    string itemName = Path.GetFileNameWithoutExtension(Path.GetFileName(path));
                    groups[groupName].Add(itemName);
                    ItemWrapper wrapper = new ItemWrapper
                    {
                        Name = itemName,
                        Type = StoreItemType.WorkSpace,
                        SerializedData = StoreSecurity.EncryptStoreData(File.ReadAllBytes(path), ""),
                    };
                    package.PackageInfo[name].Items.Add(itemName, wrapper);
                }

                package.PackageInfo[name].GroupsRelations = groups;
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                // The scanner manager is a shared instance, so its ComponentsByName and group map
                // are the same objects Import later adds to.
                MktScannerManager mgr = MktScannerManager.Instance;
                name = "Scanners";
                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                List<ItemWrapper> studies = mgr.ComponentsByName.Values.ToList() ?? new List<ItemWrapper>();
                // The scanner group map comes from the manager's loader; a null result is replaced
                // by an empty map on the next line.
                Dictionary<string, List<string>> groups = mgr.LoadGroupsRelations();
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
                package.PackageInfo[name].Items = studies.ToDictionary(it => it.Name);
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            try
            {
                name = "JALVANEXBaskets";
                package.PackageInfo.Add(name, new GroupsAndItemsHolder());
                // Baskets come from the shared BasketManager.
                BasketManager manager = BasketManager.Manager;
                // The concurrent map is copied into a plain Dictionary keyed by the map's own
                // keys, not by each wrapper's Name.
                ConcurrentDictionary<string, ItemWrapper> baskets = manager.GetBaskets();
                package.PackageInfo[name].Items = baskets.ToDictionary(item => item.Key, item => item.Value);
                // Basket groups come from the manager's GroupRelationManager, and a null result
                // becomes an empty map.
                Dictionary<string, List<string>> groups = manager.GroupRelationManager.GetAll();
                package.PackageInfo[name].GroupsRelations = groups ?? new Dictionary<string, List<string>>();
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }

            // Stored even when some blocks failed, so the form still opens with whatever
            // categories loaded.
            _defaultItems = package;
        }

        /// <summary>
        /// In import mode it picks an existing .org file and loads it at once. In export mode it
        /// only picks the target folder, and the file name is typed by the user.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The filter applies only to the open dialog; the folder dialog below ignores it.
                dialog.Filter = @"Organizer files (*.org)|*.org";
                if (radImport.CheckState == CheckState.Checked)
                {
                    if (dialog.ShowDialog().IsOk())
                    {
                        FileInfo info = new FileInfo(dialog.FileName);
                        // The name is kept with its extension, and LoadImportData joins it to the
                        // folder unchanged. Export, by contrast, appends ".org" itself.
                        txtFileName.Text = info.Name;
                        txtFilePath.Text = info.DirectoryName;
                        // Reads, decrypts and displays the package straight away, so the lists
                        // switch from local items to the file's items before Save is pressed.
                        LoadImportData();
                    }
                }
                else
                {
                    // Export only needs a folder, and the file name comes from txtFileName.
                    FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                    if (folderDialog.ShowDialog().IsOk())
                    {
                        txtFilePath.Text = folderDialog.SelectedPath;
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // btnSave carries DialogResult.OK from InitializeComponent, which would close a modal
            // form on any click. Resetting it keeps the form open, and Import or Export set OK
            // again only on success.
            this.DialogResult = DialogResult.None;
            if (radImport.IsChecked)
            {
                Import();
            }
            else
            {
                Export();
            }
        }

        /// <summary>
        /// Packs the checked rows of each list into a new package and writes it as
        /// "&lt;name&gt;.org" in the chosen folder. Messages are shown and nothing is written when
        /// the lists do not show local items, the folder or name is blank, or no row is checked.
        /// </summary>
        private void Export()
        {
            // Export works only from the local snapshot. After a file has been loaded, switching
            // back to export mode reloads the default package through radExport_CheckStateChanged.
            if (_loadedPackage == null || _loadedPackage.IsDefault == false)
            {
                RadMessageBox.Show("Failed to export data!");
                return;
            }

            // IsNullOrWhiteSpace also rejects the single space that the text boxes start with.
            if (string.IsNullOrWhiteSpace(txtFilePath.Text))
            {
                RadMessageBox.Show("Please select folder!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFileName.Text))
            {
                RadMessageBox.Show("Please provide package name!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // No constructor argument, so this package is not read as default, and loading the
            // exported file later takes the import path.
            StorePackage package = new StorePackage();
            // One empty holder per category the package knows; the loop below keeps only lists
            // whose Text is among these keys.
            foreach (string dataKey in package.DataKeys)
            {
                package.PackageInfo.Add(dataKey, new GroupsAndItemsHolder());
            }

            // Becomes true at the first list with a checked row and is not recomputed afterward.
            // For example, with nothing checked in custom studies and two rows checked in
            // scanners, export proceeds.
            bool isExportAllowed = false;
            foreach (RadListView list in listViews)
            {
                if (package.PackageInfo.ContainsKey(list.Text))
                {
                    if (!isExportAllowed)
                    {
                        isExportAllowed = list.CheckedItems.Count > 0;
                    }

                    GroupsAndItemsHolder holder = package.PackageInfo[list.Text];
                    // Each holder is replaced by fresh maps, so only checked rows end up in the
                    // file.
                    holder.GroupsRelations = new Dictionary<string, List<string>>();
                    holder.Items = new Dictionary<string, ItemWrapper>();
                    foreach (ListViewDataItem item in list.CheckedItems)
                    {
                        // A second checked row with the same text is skipped, so the first one in
                        // CheckedItems order wins.
                        if (holder.Items.ContainsKey(item.Text) == false)
                        {
                            // Group names come from the row's group, which LoadPackageData sets
                            // for every row it adds.
                            if (!holder.GroupsRelations.ContainsKey(item.Group.Text))
                            {
                                holder.GroupsRelations.Add(item.Group.Text, new List<string>());
                            }

                            holder.GroupsRelations[item.Group.Text].Add(item.Text);
                            // Tag holds the same ItemWrapper object that LoadPackageData took from
                            // _defaultItems, so the exported data is the local item's data.
                            holder.Items.Add(item.Text, (ItemWrapper)item.Tag);
                        }
                    }
                }
            }

            if (isExportAllowed)
            {
                try
                {
                    // ".org" is appended to the typed name. For example, folder "D:\Out" and name
                    // "Backup" give "D:\Out\Backup.org".
                    string filePath = Path.Combine(txtFilePath.Text, txtFileName.Text + ".org");
                    if (File.Exists(filePath))
                    {
                        // Declining returns before DialogResult is set, so the form stays open.
                        if (RadMessageBox.Show("File with such name already exist, do you want to rewrite it?", "Warning", MessageBoxButtons.OKCancel, RadMessageIcon.Question) != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                    }

                    // FileMode.Create truncates an existing file, so the new package replaces it
                    // completely.
                    using (FileStream writer = new FileStream(filePath, FileMode.Create))
                    {
                        try
                        {
                            // The package and the password text go to
                            // StoreSecurity.EncryptStorePackage, and the bytes it returns are
                            // written unchanged.
                            byte[] data = StoreSecurity.EncryptStorePackage(package, txtPassword.Text);
                            using (BinaryWriter binaryWriter = new BinaryWriter(writer))
                            {
                                // BinaryWriter.Write on a byte array writes the bytes with no
                                // length prefix, so the file holds exactly the returned data.
                                binaryWriter.Write(data);
                            }

                            // On a modal form this closes the dialog once the handler returns; the
                            // success box below is shown first.
                            this.DialogResult = DialogResult.OK;

                            RadMessageBox.Show("Data export success!", "Success", MessageBoxButtons.OK, RadMessageIcon.Info);
                        }
                        catch (Exception ex)
                        {
                            // Catches errors from encrypting or writing; the outer catch covers a
                            // bad path or a file that cannot be opened.
                            RadMessageBox.Show(ex.Message, "Export data error", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                    }
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show(ex.Message, "Export data error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            else
            {
                // Reached when no list with a matching key had a checked row.
                RadMessageBox.Show("No items checked!", "Export data error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Takes the checked rows of a loaded package and stores each one with its category's own
        /// mechanism, merging groups with the local ones. Per list, the first loop renames and
        /// collects the wrappers. After that loop, a switch on the collected type saves them all,
        /// except chart templates and workspaces, which are written to files inside the first loop.
        /// </summary>
        private void Import()
        {
            // Refuses while the lists still show the local snapshot, meaning no file has been
            // loaded since import mode was chosen.
            if (_loadedPackage == null || _loadedPackage.IsDefault)
            {
                RadMessageBox.Show("Failed to import data! Please select file to import!");
                return;
            }

            // The group files written below go into this folder, so it must exist first.
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);

            foreach (RadListView list in listViews)
            {
                // All three start as null for each list and are filled on the first usable checked
                // row. A list with no such row therefore skips the saving switch below.
                List<ItemWrapper> items = null;
                List<ItemWrapper> actualItems = null;
                Dictionary<string, List<string>> groups = null;

                foreach (ListViewDataItem dataItem in list.CheckedItems)
                {
                    // Rows whose Tag is not an ItemWrapper are passed over.
                    ItemWrapper wrap = dataItem.Tag as ItemWrapper;
                    if (wrap != null)
                    {
                        // Unknown, server studies and portfolio tests are skipped. A type with no
                        // case throws ArgumentOutOfRangeException out of Import, and lists handled
                        // before it stay saved.
                        switch (wrap.Type)
                        {
                            case StoreItemType.Unknown:
                                break;
                            case StoreItemType.CustomServerStudie:
                                break;
                            case StoreItemType.PortfolioTest:
                                break;
                            case StoreItemType.CustomStudie:
                            case StoreItemType.CustomWizardStudie:
                                {
                                    // StoreSecurity.GetWrappedObject rebuilds the object from the
                                    // wrapper. A null result drops the row without any message.
                                    RelativeStrengthFormula formula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(wrap);
                                    if (formula != null)
                                    {
                                        formula.Name = dataItem.Text;
                                        // The row text differs from the wrapper name when
                                        // LoadPackageData added a suffix or the user edited the
                                        // name. The wrapper is then renamed, and the object is
                                        // serialized again and passed to EncryptStoreData together
                                        // with the old data. This changes the wrapper held by
                                        // _loadedPackage.
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = formula.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            // The list starts as a copy of every local item, and
                                            // imported ones are appended to it. The expert-adviser
                                            // branch below writes this full list back. The other
                                            // branches use only actualItems.
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            // This is the dictionary object inside _defaultItems,
                                            // not a copy, so the group additions below also change
                                            // the local snapshot.
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        if (!groups.ContainsKey(dataItem.Group.Text))
                                        {
                                            groups.Add(dataItem.Group.Text, new List<string>());
                                        }

                                        // Only this branch checks for a name already in the group.
                                        // The other branches append the name even when it is
                                        // already listed there.
                                        if (!groups[dataItem.Group.Text].Contains(dataItem.Text))
                                        {
                                            groups[dataItem.Group.Text].Add(dataItem.Text);
                                        }

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }

                                    break;
                                }
                            case StoreItemType.ExpertAdviser:
                                {
                                    // Same pattern as custom studies for expert advisers, using
                                    // the ExpertAdvisor type.
                                    ExpertAdvisor advisor = StoreSecurity.GetWrappedObject<ExpertAdvisor>(wrap);
                                    if (advisor != null)
                                    {
                                        advisor.Name = dataItem.Text;
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = advisor.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        if (!groups.ContainsKey(dataItem.Group.Text))
                                        {
                                            groups.Add(dataItem.Group.Text, new List<string>());
                                        }

                                        // Appended even if the group already lists this name.
                                        groups[dataItem.Group.Text].Add(dataItem.Text);

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }

                                    break;
                                }
                            case StoreItemType.LoopSystem:
                                {
                                    // Same pattern for IxreTia entries, which are rebuilt as
                                    // LoopSystem objects.
                                    LoopSystem system = StoreSecurity.GetWrappedObject<LoopSystem>(wrap);
                                    if (system != null)
                                    {
                                        system.Name = dataItem.Text;
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = system.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        if (!groups.ContainsKey(dataItem.Group.Text))
                                        {
                                            groups.Add(dataItem.Group.Text, new List<string>());
                                        }

                                        groups[dataItem.Group.Text].Add(dataItem.Text);

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }

                                    break;
                                }
                            case StoreItemType.PortfolioSystem:
                                {
                                    // Same pattern for portfolio systems, which are rebuilt as
                                    // RelativeStrengthSelection objects.
                                    RelativeStrengthSelection selection = StoreSecurity.GetWrappedObject<RelativeStrengthSelection>(wrap);
                                    if (selection != null)
                                    {
                                        selection.Name = dataItem.Text;
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = selection.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        if (!groups.ContainsKey(dataItem.Group.Text))
                                        {
                                            groups.Add(dataItem.Group.Text, new List<string>());
                                        }

                                        groups[dataItem.Group.Text].Add(dataItem.Text);

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }

                                    break;
                                }
                            case StoreItemType.ChartTemplate:
                            case StoreItemType.WorkSpace:
                                {
                                    // Templates and workspaces never touch items, so the saving
                                    // switch below does nothing for these two lists; each file is
                                    // written here.
                                    string dir = wrap.Type == StoreItemType.ChartTemplate
                                                     ? PathConstants.ChartTemplates
                                                     : PathConstants.WorkSpaces;
                                    // The extension is chosen by type, so the row text "Daily"
                                    // becomes "Daily.sct" or "Daily.work".
                                    string ext = wrap.Type == StoreItemType.ChartTemplate ? ".sct" : ".work";
                                    // A wrapper with null or empty data writes no file.
                                    if (wrap.SerializedData != null && wrap.SerializedData.Length != 0)
                                    {
                                        byte[] data = StoreSecurity.DecryptStoreItemData(wrap.SerializedData);
                                        // GetPathInFolder returns null for names that resolve
                                        // outside the target folder, and the row is then skipped.
                                        string targetPath = GetPathInFolder(dir, dataItem.Text + ext);
                                        if (data != null && targetPath != null)
                                        {
                                            // FileMode.Create replaces a local file of the same
                                            // name.
                                            using (FileStream stream = new FileStream(targetPath, FileMode.Create, FileAccess.ReadWrite))
                                            {
                                                using (BinaryWriter writer = new BinaryWriter(stream))
                                                {
                                                    writer.Write(data);
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }
                            case StoreItemType.Scanner:
                                {
                                    // Same pattern for scanners, rebuilt as MarketScanner objects.
                                    MarketScanner scanner = StoreSecurity.GetWrappedObject<MarketScanner>(wrap);
                                    if (scanner != null)
                                    {
                                        scanner.Name = dataItem.Text;
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = scanner.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        if (!groups.ContainsKey(dataItem.Group.Text))
                                        {
                                            groups.Add(dataItem.Group.Text, new List<string>());
                                        }

                                        groups[dataItem.Group.Text].Add(dataItem.Text);

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }
                                    break;
                                }
                            case StoreItemType.Basket:
                                {
                                    // Baskets are renamed through BasketName rather than Name.
                                    BasketItem scanner = StoreSecurity.GetWrappedObject<BasketItem>(wrap);
                                    if (scanner != null)
                                    {
                                        scanner.BasketName = dataItem.Text;
                                        if (dataItem.Text != wrap.Name)
                                        {
                                            wrap.Name = dataItem.Text;
                                            byte[] data = scanner.ProtoSerialize();
                                            wrap.SerializedData = StoreSecurity.EncryptStoreData(data, wrap.SerializedData);
                                        }

                                        if (items == null)
                                        {
                                            items = _defaultItems.PackageInfo[list.Text].Items.Values.ToList();
                                            groups = _defaultItems.PackageInfo[list.Text].GroupsRelations;
                                            actualItems = new List<ItemWrapper>();
                                        }

                                        // The group name is read once here and used for both the
                                        // lookup and the insert.
                                        string grpName = dataItem.Group.Text;
                                        if (!groups.ContainsKey(grpName))
                                        {
                                            groups.Add(grpName, new List<string>());
                                        }

                                        groups[grpName].Add(dataItem.Text);

                                        items.Add(wrap);
                                        actualItems.Add(wrap);
                                    }
                                    break;
                                }
                            default:
                                // Raised for any type with no case above, and it ends the import
                                // at this row.
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }

                // Once items is set it always holds at least the row just added, so this test
                // passes. The type is read from items[0], which is the first local item when the
                // category already had any, and otherwise the first imported one.
                if (items != null && items.Count > 0)
                {
                    StoreItemType type = items[0].Type;
                    switch (type)
                    {
                        case StoreItemType.Unknown:
                            break;
                        case StoreItemType.CustomServerStudie:
                            break;
                        case StoreItemType.PortfolioTest:
                            break;
                        case StoreItemType.ChartTemplate:
                            break;
                        case StoreItemType.WorkSpace:
                            break;
                        case StoreItemType.CustomStudie:
                        case StoreItemType.CustomWizardStudie:
                            {
                                // Appends the imported items to those already stored in the
                                // indicator file. The group file below is then replaced, and the
                                // indicators are reloaded from disk.
                                List<ItemWrapper> allItems = new List<ItemWrapper>();
                                if (File.Exists(PathConstants.CustomIndicatorsFile))
                                {
                                    using (FileStream reader = new FileStream(PathConstants.CustomIndicatorsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                                    {
                                        // The indicator file is read with protobuf-net. A null
                                        // result starts an empty list, and a missing file leaves
                                        // the list empty.
                                        allItems = Serializer.Deserialize<List<ItemWrapper>>(reader) ?? new List<ItemWrapper>();
                                    }
                                }

                                // Only the imported wrappers are appended, because the local ones
                                // are already in the file that was just read.
                                allItems.AddRange(actualItems);
                                // FileMode.Create rewrites the whole indicator file with the
                                // merged list.
                                using (FileStream writer = new FileStream(PathConstants.CustomIndicatorsFile, FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    Serializer.Serialize(writer, allItems);
                                }

                                // The merged group map, which is the local snapshot's map with the
                                // imported names added, replaces GroupsRelations.grf through
                                // BinaryFormatter.
                                BinaryFormatter formatter = new BinaryFormatter();
                                using (
                                    FileStream fileStream = new FileStream(
                                     Path.Combine(PathConstants.MyDocuments, "GroupsRelations.grf"),
                                     FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    formatter.Serialize(fileStream, groups);
                                    fileStream.Close();
                                }

                                // Reloads the indicators from the files just written, so the main
                                // form sees the imported studies.
                                frmMain.GInstance.LoadCustomIndicators();
                            }
                            break;
                        case StoreItemType.ExpertAdviser:
                            {
                                ExpertAdvisorIO expertIO = new ExpertAdvisorIO();
                                // Saves every wrapper in items, which holds the local advisers and
                                // the imported ones, not only the imported ones.
                                foreach (ItemWrapper item in items)
                                {
                                    expertIO.SaveExpertAdvisor(item);
                                }

                                BinaryFormatter formatter = new BinaryFormatter();
                                using (
                                    FileStream fileStream = new FileStream(
                                        Path.Combine(PathConstants.MyDocuments, "EAGroupsRelations.grf"),
                                        FileMode.Create, FileAccess.Write, FileShare.None))
                                {
                                    // The merged expert-adviser groups replace
                                    // EAGroupsRelations.grf.
                                    formatter.Serialize(fileStream, groups);
                                    fileStream.Close();
                                }

                                // Reloads the advisers from disk after they are saved.
                                frmMain.GInstance.LoadExpertAdvisors();
                            }
                            break;
                        case StoreItemType.LoopSystem:
                            // Ixretia get only the imported items and the merged groups.
                            ctlIxreTiaSetupPanel.Import(actualItems, groups);
                            break;
                        case StoreItemType.PortfolioSystem:
                            // Failures here are logged through WriteOutput instead of being shown,
                            // and later lists are still imported.
                            try
                            {
                                foreach (ItemWrapper wrap in actualItems)
                                {
                                    // TryAdd keeps an existing entry with the same name, but the
                                    // group relation below is still added if missing.
                                    frmMain.GInstance.RsManager.ComponentsByName.TryAdd(wrap.Name, wrap);
                                    // The group is the first one in the merged map whose list
                                    // holds this name. The first loop added every imported name to
                                    // a group, so a key is found.
                                    string grpName = groups.FirstOrDefault(g => g.Value.Contains(wrap.Name)).Key;
                                    if (!frmMain.GInstance.RsManager.GroupsRelations.ContainsKey(grpName))
                                    {
                                        frmMain.GInstance.RsManager.GroupsRelations.Add(grpName, new List<string>());
                                    }

                                    if (!frmMain.GInstance.RsManager.GroupsRelations[grpName].Contains(wrap.Name))
                                    {
                                        frmMain.GInstance.RsManager.GroupsRelations[grpName].Add(wrap.Name);
                                    }
                                }

                                // Both saves run once, after all portfolio systems are added.
                                frmMain.GInstance.RsManager.SavePortfolios();
                                frmMain.GInstance.RsManager.SaveGroupsRelations(null);
                            }
                            catch (Exception ex)
                            {
                                frmMain.GInstance.WriteOutput(ex);
                            }
                            break;
                        case StoreItemType.Scanner:
                            {
                                MktScannerManager mgr = MktScannerManager.Instance;
                                // Each scanner gets its own ".scn" file in a Scanners subfolder of
                                // MyDocuments.
                                string fileDir = Path.Combine(PathConstants.MyDocuments, "Scanners");
                                Utils.CreateDirectoryIfNotExist(fileDir);
                                foreach (ItemWrapper item in actualItems)
                                {
                                    string fileName = item.Name + ".scn";
                                    // A name that resolves outside the folder yields null, and
                                    // that scanner is skipped before its group or manager entry is
                                    // touched.
                                    fileName = GetPathInFolder(fileDir, fileName);
                                    if (fileName == null)
                                    {
                                        continue;
                                    }

                                    // Same group lookup as for portfolio systems: the first merged
                                    // group that lists this name.
                                    string grpName = groups.FirstOrDefault(g => g.Value.Contains(item.Name)).Key;
                                    if (!mgr.GroupsRelations.ContainsKey(grpName))
                                    {
                                        mgr.GroupsRelations.Add(grpName, new List<string>());
                                    }

                                    if (!mgr.GroupsRelations[grpName].Contains(item.Name))
                                    {
                                        mgr.GroupsRelations[grpName].Add(item.Name);
                                    }
                                    // TryAdd keeps an existing scanner with the same name in the
                                    // manager, but the file below is still written.
                                    mgr.ComponentsByName.TryAdd(item.Name, item);

                                    try
                                    {
                                        using (FileStream writer = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                        {
                                            // The wrapper itself, not the rebuilt MarketScanner,
                                            // is written with protobuf-net.
                                            Serializer.Serialize(writer, item);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        ExceptionsHelper.Serialization.Write(ex.Message);
                                        // A write failure leaves Import entirely. The remaining
                                        // scanners and lists are not processed, the groups are not
                                        // saved, and DialogResult is not set to OK.
                                        return;
                                    }
                                }

                                // The manager's groups are saved once, after every scanner file is
                                // written.
                                mgr.SaveGroupsRelations(null);
                            }

                            break;
                        case StoreItemType.Basket:
                            {
                                foreach (ItemWrapper item in actualItems)
                                {
                                    // Each basket goes to the shared BasketManager, and its group
                                    // link is added with the first merged group that lists its
                                    // name.
                                    var manager = BasketManager.Manager;
                                    manager.Add(item);

                                    var grpName = groups.FirstOrDefault(g => g.Value.Contains(item.Name)).Key;
                                    manager.GroupRelationManager.Add(grpName, item.Name, true);
                                }
                            }
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }

            // Reached only when every list was handled without leaving early; on a modal form this
            // closes the dialog.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns the full path of fileName inside folder, or null if the path would leave that
        /// folder. Example: folder "C:\Data" with "a.sct" gives "C:\Data\a.sct"; with "..\a.sct" it
        /// resolves to "C:\a.sct", which does not start with "C:\Data\", so the result is null. A
        /// null or empty folder means the current directory.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // The trailing separator stops a sibling such as "C:\DataX\a.sct" from passing as
                // inside "C:\Data".
                baseDir += Path.DirectorySeparatorChar;
            }

            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            // The comparison ignores case, matching paths on case-insensitive file systems.
            return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
        }

        /// <summary>
        /// Reads the chosen file, asks for a password when the file is marked as protected,
        /// decrypts it and shows its contents. Any failure is shown in a message box, and the lists
        /// keep what they showed before.
        /// </summary>
        private void LoadImportData()
        {
            if (string.IsNullOrWhiteSpace(txtFilePath.Text))
            {
                RadMessageBox.Show("Please select folder!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtFileName.Text))
            {
                RadMessageBox.Show("Please provide package name!", "Warning", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }


            string fileName = txtFileName.Text;
            string filePath = txtFilePath.Text;
            StorePackage package = null;
            try
            {
                // The name already includes its extension from the open dialog, so it is joined
                // unchanged.
                string downloadFile = Path.Combine(filePath, fileName);
                if (File.Exists(downloadFile))
                {
                    try
                    {
                        byte[] bytes = File.ReadAllBytes(downloadFile);
                        string password = "";
                        // HasStorePackagePassword inspects the file bytes, and the password dialog
                        // appears only when it reports true.
                        if (bytes.HasStorePackagePassword())
                        {
                            frmFormulaPassword frmPassword = new frmFormulaPassword();
                            frmPassword.Text = @"Password";
                            if (frmPassword.ShowDialog().IsOk())
                            {
                                password = frmPassword.Password;
                            }
                            else
                            {
                                // Cancelling the password prompt leaves the lists and
                                // _loadedPackage as they were.
                                return;
                            }
                        }

                        package = bytes.DecryptStorePackage(password);
                        // Replaces the list contents with the file's items and makes this package
                        // the loaded one, which enables Import.
                        LoadPackageData(package);
                    }
                    catch (Exception ex)
                    {
                        RadMessageBox.Show(ex.Message, "Data read Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }
                else
                {
                    RadMessageBox.Show("File does not exist!", "Load data error", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.Message, "Load data error", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds every list from a package: one list group per stored group, and one row per
        /// name that the package's item map also holds. Rows from a non-default package are renamed
        /// away from local names. A null package returns before anything is cleared.
        /// </summary>
        private void LoadPackageData(StorePackage data)
        {
            if (data == null)
            {
                return;
            }

            foreach (RadListView list in listViews)
            {
                list.Groups.Clear();
                list.Items.Clear();
                // Passes the list element as sender so the Select All box, if the panel has one,
                // is set back to unchecked for the now empty list.
                lstStudies_ItemCheckedChanged(list.RootElement.Children[0], null);
            }

            Dictionary<string, GroupsAndItemsHolder> package = data.PackageInfo;

            foreach (RadListView list in listViews)
            {
                // A category missing from the package leaves its list empty.
                if (package.ContainsKey(list.Text))
                {
                    GroupsAndItemsHolder studieTypeList = package[list.Text];
                    // Rows are created only through the group map, so a category with null
                    // GroupsRelations shows no rows even when it has items.
                    if (studieTypeList.GroupsRelations != null)
                    {
                        Dictionary<ListViewDataItemGroup, List<string>> groupsDict = new Dictionary<ListViewDataItemGroup, List<string>>();
                        foreach (KeyValuePair<string, List<string>> @group in studieTypeList.GroupsRelations)
                        {
                            ListViewDataItemGroup item = new ListViewDataItemGroup(@group.Key);
                            // Keyed by the new group object, so each row below can be attached to
                            // the group it was listed under.
                            groupsDict.Add(item, @group.Value);
                            list.Groups.Add(item);
                        }

                        foreach (KeyValuePair<ListViewDataItemGroup, List<string>> kvp in groupsDict)
                        {
                            if (kvp.Value != null)
                            {
                                foreach (string itemName in kvp.Value)
                                {
                                    // Names with no matching item are skipped. A name listed in
                                    // two groups produces a row in each.
                                    if (itemName != null && studieTypeList.Items.ContainsKey(itemName))
                                    {
                                        var itemToAdd = itemName;
                                        // The default package is shown as is; only file packages
                                        // need names that differ from the local ones.
                                        if (!data.IsDefault)
                                        {
                                            if (_defaultItems != null &&
                                                _defaultItems.PackageInfo.ContainsKey(list.Text))
                                            {
                                                // A clash with a local item adds a numeric suffix.
                                                // Example: local "RSI" and "RSI(1)" exist, so
                                                // "RSI(1)" is rejected and "RSI(2)" is used,
                                                // provided the package itself has no "RSI(2)".
                                                bool isUnique = !_defaultItems.PackageInfo[list.Text].Items.ContainsKey(itemToAdd);
                                                int i = 1;
                                                while (isUnique == false)
                                                {
                                                    itemToAdd = itemName + "(" + i + ")";
                                                    isUnique =
                                                        !_defaultItems.PackageInfo[list.Text].Items.ContainsKey(
                                                            itemToAdd) && !studieTypeList.Items.ContainsKey(itemToAdd);

                                                    ++i;
                                                }
                                            }
                                        }

                                        ListViewDataItem item = new ListViewDataItem(itemToAdd);
                                        item.Group = kvp.Key;
                                        // Tag keeps the wrapper stored under the original name.
                                        // Import compares the row text with wrap.Name to detect
                                        // the rename.
                                        item.Tag = studieTypeList.Items[itemName];
                                        // Protected items get the orange check and others the
                                        // green one; the switch below overrides this for server
                                        // and wizard studies.
                                        item.Image = studieTypeList.Items[itemName].HasPassword
                                                         ? Properties.Resources.CHECKORANGE_18X18
                                                         : Properties.Resources.CHECKGREEN_18X18;
                                        switch (studieTypeList.Items[itemName].Type)
                                        {
                                            case StoreItemType.CustomServerStudie:
                                                item.Image = Properties.Resources.WARNING18X18;
                                                break;
                                            case StoreItemType.CustomWizardStudie:
                                                item.Image = studieTypeList.Items[itemName].HasPassword
                                                                 ? Properties.Resources.CHECKPURPLE_18X18
                                                                 : Properties.Resources.CHECKBLUE_18X18;
                                                break;
                                            default:
                                                // A type not named in any case throws, which ends
                                                // the whole load, and the catch in LoadImportData
                                                // shows the message.
                                                throw new ArgumentOutOfRangeException();
                                            case StoreItemType.Unknown:
                                            case StoreItemType.CustomStudie:
                                            case StoreItemType.ExpertAdviser:
                                            case StoreItemType.LoopSystem:
                                            case StoreItemType.PortfolioSystem:
                                            case StoreItemType.PortfolioTest:
                                            case StoreItemType.ChartTemplate:
                                            case StoreItemType.WorkSpace:
                                            case StoreItemType.Scanner:
                                            case StoreItemType.Basket:
                                                break;
                                        }

                                        list.Items.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Set only after every list is filled, so a failed load leaves the previous package
            // recorded.
            _loadedPackage = data;
        }

        /// <summary>
        /// Grows the form by 249 whenever a category panel opens and adds a "Select All" box to
        /// that panel's header. The box is the header's fourth child, at index 3, which the
        /// collapse handler removes, so it is built again with the current check state on each
        /// expand.
        /// </summary>
        private void radCollapsExpanded(object sender, EventArgs e)
        {
            // Chained assignment: lastHeight is updated first and the form Height takes the new
            // value, which MaximumSize may limit.
            this.Height = lastHeight += 249;
            RadCollapsiblePanelElement element = sender as RadCollapsiblePanelElement;
            // Each panel holds exactly one control, its list, at index 0 of the container.
            RadListView list = ((element.ElementTree.Control as RadCollapsiblePanel).PanelContainer.Controls[0] as RadListView);
            // Fewer than four header children means no Select All box is present yet, so opening
            // twice does not add a second one.
            if (element.Children[1].Children.Count < 4 && element.IsExpanded)
            {
                RadCheckBoxElement checkBox = new RadCheckBoxElement()
                {
                    CheckAlignment = ContentAlignment.MiddleRight,
                    Alignment = ContentAlignment.MiddleRight,
                    Text = "Select All",
                    TextAlignment = ContentAlignment.MiddleRight,
                    AutoSize = true,
                    Margin = new Padding(0, 0, 22, 0),
                    IsChecked = list.Items.Count > 0 && list.Items.Count == list.CheckedItems.Count,
                };
                checkBox.CheckStateChanged += CheckBox_CheckStateChanged;
                element.Children[1].Children.Add(checkBox);
                // The list's Tag points to its box so lstStudies_ItemCheckedChanged can find and
                // update it.
                list.Tag = checkBox;
            }
        }

        /// <summary>
        /// Checks or unchecks every row of the panel's list when its Select All box changes.
        /// </summary>
        private void CheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            RadCheckBoxElement checkBoxElement = sender as RadCheckBoxElement;
            // The box sits in the header, whose parent is the panel element, and that element's
            // ElementTree gives the owning panel control.
            RadCollapsiblePanel panel = ((checkBoxElement.Parent.Parent as RadCollapsiblePanelElement).ElementTree.Control) as RadCollapsiblePanel;
            if (panel != null)
            {
                RadListView list = ((panel.PanelContainer.Controls[0]) as RadListView);
                // The item handler is detached during the bulk change so it does not recompute and
                // set the box once per row, which would feed back into this handler; it is
                // attached again afterward.
                list.ItemCheckedChanged -= lstStudies_ItemCheckedChanged;
                if (checkBoxElement.Checked)
                {
                    list.CheckAllItems();
                }
                else
                {
                    list.UncheckAllItems();
                }

                list.ItemCheckedChanged += lstStudies_ItemCheckedChanged;
            }
        }

        /// <summary>
        /// Shrinks the form by the 249 that the expand handler added, and removes the Select All
        /// box from the header of the panel that closed.
        /// </summary>
        private void radCollapsCollapsed(object sender, EventArgs e)
        {
            this.Height = lastHeight -= 249;
            RadCollapsiblePanelElement element = sender as RadCollapsiblePanelElement;
            // Index 3 is the box added on expand, and it is removed only when the panel is really
            // closed.
            if (element.Children[1].Children.Count >= 4 && element.IsExpanded == false)
            {
                element.Children[1].Children.RemoveAt(3);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only closes the form; the Cancel DialogResult set on this button is what a modal
            // caller receives.
            this.Close();
        }

        /// <summary>
        /// Switches to export mode: enables the file and password fields, shows the local items
        /// again, which makes the default package the loaded one, and turns off renaming.
        /// </summary>
        private void radExport_CheckStateChanged(object sender, EventArgs e)
        {
            txtFileName.Enabled = true;
            txtFilePath.Enabled = true;
            txtPassword.Enabled = true;
            // Reloading here is what lets Export pass its IsDefault check after a file was viewed
            // in import mode.
            LoadPackageData(_defaultItems);
            foreach (RadListView list in listViews)
            {
                list.AllowEdit = false;
            }

            btnSave.Text = @"Save";
        }

        /// <summary>
        /// Switches to import mode. The fields are cleared and disabled because the file is chosen
        /// only through Browse, and renaming is turned on so clashing names can be changed before
        /// importing. The lists keep the local items until a file is loaded, and Import refuses
        /// until then.
        /// </summary>
        private void radImport_CheckStateChanged(object sender, EventArgs e)
        {
            txtFileName.Enabled = false;
            txtFilePath.Enabled = false;
            txtPassword.Enabled = false;
            txtFileName.Text = "";
            txtFilePath.Text = "";
            foreach (RadListView list in listViews)
            {
                list.AllowEdit = true;
            }

            btnSave.Text = @"Import";
        }

        /// <summary>
        /// Refuses a new row name that already appears in the same list or among the local items of
        /// that category. A new value equal to the row's own current text matches the row itself
        /// and is refused too.
        /// </summary>
        private void list_ItemValidating(object sender, ListViewItemValidatingEventArgs e)
        {
            RadListView list = e.Item.ListView;
            if (list.Items.FirstOrDefault(i => i.Text == e.NewValue.ToString()) != null || (_defaultItems != null && _defaultItems.PackageInfo.ContainsKey(list.Text) && _defaultItems.PackageInfo[list.Text].Items.ContainsKey(e.NewValue.ToString())))
            {
                RadMessageBox.Show("This name already exsist.", "Change Name", MessageBoxButtons.OK, RadMessageIcon.Info);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens the editor only where AllowEdit is on, which only import mode sets.
        /// </summary>
        private void lst_ItemMouseDoubleClick(object sender, ListViewItemEventArgs e)
        {
            if (e.ListViewElement.AllowEdit)
            {
                e.ListViewElement.BeginEdit();
            }
        }

        /// <summary>
        /// Keeps the panel's Select All box in step with the rows. It is checked only when the list
        /// has rows and all of them are checked; for example, two of three checked gives unchecked,
        /// and checking the third gives checked. The sender must be the list's RadListViewElement,
        /// which is why LoadPackageData passes RootElement.Children[0].
        /// </summary>
        private void lstStudies_ItemCheckedChanged(object sender, ListViewItemEventArgs e)
        {
            RadListView list = ((sender as RadListViewElement).ElementTree.Control as RadListView);
            RadCheckBoxElement checkBoxElement = list.Tag as RadCheckBoxElement;
            if (checkBoxElement != null)
            {
                // The box's own handler is detached while its state is set here, so this sync does
                // not check or uncheck every row in turn.
                checkBoxElement.CheckStateChanged -= CheckBox_CheckStateChanged;
                checkBoxElement.Checked = list.Items.Count > 0 && list.CheckedItems.Count == list.Items.Count;
                checkBoxElement.CheckStateChanged += CheckBox_CheckStateChanged;
            }
        }
        #endregion Methods

    }
}
