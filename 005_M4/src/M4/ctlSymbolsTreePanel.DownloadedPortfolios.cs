/*
 * Handles the context-menu actions for downloaded and custom symbol lists in the portfolio tree,
 * and keeps the tree model in step with the files on disk. Each handler climbs from the clicked
 * ExNode's metadata towards the root. On the way it collects Directory names into a file-system
 * path under the lists root, and the index and type of every level into splittedPath. The handler
 * then reports the change through frmMain.GInstance with splittedPath, and afterwards writes,
 * renames or deletes the matching XML list file or folder. OnDownloadedPortfoliosChanged applies
 * such a change to trvPortfolios by walking an index path of the same shape, and
 * DeleteDownloadedData removes the per-symbol data files found under a node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using System.Xml.Serialization;
using Talnetor.Api;
using Telerik.WinControls.UI;
using CutomUI;
using Modulus.Evo2;
using Telerik.WinControls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        #region Handlers

        /// <summary>
        /// Creates an empty list in the clicked downloaded folder. The walk stops at the first
        /// ancestor whose type fails the Downloaded|Directory flag test, so parents holds folder
        /// names from the clicked node upward, and after reversal it runs root-first. For example,
        /// a click on folder B inside A yields the path root, A, B, and the new list is written
        /// there as its own XML file named after the list.
        /// </summary>
        private async void AddDownloadedPortfolio(object sender)
        {
            if (sender is RadMenuItem tsi && tsi.Tag is ExNode node)
            {
                var s = new frmInputText().GetText("", "List", "List");

                // Blank or whitespace-only input ends the handler before anything is added to the
                // tree or written to disk.
                if (string.IsNullOrWhiteSpace(s))
                {
                    return;
                }

                var path = DownloadedListsDirectoryPath;

                var parents = new List<string>();
                var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                for (var m = node.MetaData; m != null &&
                     m.IPNType.HasBitFlag(InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Directory); m = m.Parent)
                {
                    parents.Add(m.NotFormattedText);
                    splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                }

                parents.Reverse();
                splittedPath.Reverse();

                // Aggregate folds each folder name onto the root with Path.Combine. For example,
                // the root with "Provider" and "Daily" gives the nested path root, Provider,
                // Daily.
                path = parents.Aggregate(path, Path.Combine);

                var portfolio = new Portfolio
                {
                    Name = s,
                    Categories = new List<PortfolioCategory>()
                };

                // The tree is told first and the file is written second. splittedPath ends at the
                // clicked folder, so the new list is added as a child of that folder.
                frmMain.GInstance.OnDownloadedPortfoliosChanged(portfolio, Operations.Add, splittedPath,
                    InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded);
                await SaveDownloadedPortfolio(path, portfolio);
            }
        }

        /// <summary>
        /// Handles list-level menu actions. Add creates a category in the list, Delete removes the
        /// list file and its symbols' data files, and Edit renames the list and its file. The list
        /// object comes from the tree model through splittedPath, not from disk.
        /// </summary>
        private async void AddDownloadedCategoryDeleteEditPortfolio(object sender, Operations operation)
        {
            var title = string.Empty;

            if (sender is RadMenuItem tsi)
            {
                if (tsi.Tag is ExNode node)
                {
                    var path = DownloadedListsDirectoryPath;

                    var parents = new List<string>();
                    var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                    // Only Directory levels become path segments, so the file path stops at the
                    // folder holding the list. splittedPath keeps every level, including the list and
                    // category, so the tree model can be walked back down by index.
                    for (var m = node.MetaData; m != null && m.IPNType.HasBitFlag(InstrumentPanelEntityType.Downloaded); m = m.Parent)
                    {
                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            parents.Add(m.NotFormattedText);
                        }

                        splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                    }

                    parents.Reverse();
                    splittedPath.Reverse();

                    path = parents.Aggregate(path, Path.Combine);

                    // GetPortfolioByPath resolves the list from the index path. For Add, the list
                    // is saved after the category notification, so the file holds the list as it
                    // stands after that call.
                    var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Downloaded);

                    var name = node.Text;
                    var newName = string.Empty;

                    switch (operation)
                    {
                        case Operations.Add:
                            title = "Category";
                            // The prompt opens prefilled with the list's own name as the suggested
                            // category name. Blank input breaks out with no change.
                            newName = new frmInputText().GetText(name, title, "Name:");

                            if (string.IsNullOrWhiteSpace(newName))
                            {
                                break;
                            }

                            var category = new PortfolioCategory
                            {
                                Name = newName,
                                Symbols = new List<PortfolioSymbol>()
                            };
                            frmMain.GInstance.OnDownloadedPortfoliosChanged(category, Operations.Add, splittedPath,
                                InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Category);
                            await SaveDownloadedPortfolio(path, portfolio);
                            break;

                        // This guarded case catches a cancelled confirmation, so the unguarded
                        // Delete case below runs only after OK.
                        case Operations.Delete when !DialogExtensions.IsOk(RadMessageBox.Show("Delete this list?", "", MessageBoxButtons.OKCancel)):
                            break;
                        case Operations.Delete:
                            // Order matters here. The tree entry is removed first, then the XML
                            // file named after the list is deleted from its folder, and then the
                            // data files of the symbols under the node are removed.
                            frmMain.GInstance.OnDownloadedPortfoliosChanged(null, Operations.Delete, splittedPath,
                                InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Portfolio);
                            await DelRenameDownloadedPortfolio(path, name);
                            DeleteDownloadedData(node);
                            break;
                        case Operations.Edit:
                            title = "List";
                            newName = new frmInputText().GetText(name, title, "Name:");

                            // An unchanged or blank name returns early and leaves both the tree
                            // and the file untouched. Otherwise the rename moves name.xml to
                            // newName.xml in the same folder.
                            if (string.IsNullOrWhiteSpace(newName) || name == newName)
                            {
                                return;
                            }

                            frmMain.GInstance.OnDownloadedPortfoliosChanged(newName, Operations.Edit, splittedPath,
                                InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Portfolio);
                            await DelRenameDownloadedPortfolio(path, name, newName);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles category-level menu actions. Add loops a symbol dialog until it gets a unique
        /// name or a cancel, Edit renames the category, and Delete removes it together with its
        /// symbols' data files. Every change is persisted by rewriting the whole list file.
        /// </summary>
        private async void AddDownloadedSymbolDeleteEditCategory(object sender, Operations operation)
        {
            if (sender is RadMenuItem tsi)
            {
                if (tsi.Tag is ExNode node)
                {
                    var path = DownloadedListsDirectoryPath;

                    var parents = new List<string>();
                    var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                    for (var m = node.MetaData; m != null && m.IPNType.HasBitFlag(InstrumentPanelEntityType.Downloaded); m = m.Parent)
                    {
                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            parents.Add(m.NotFormattedText);
                        }

                        splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                    }

                    parents.Reverse();
                    splittedPath.Reverse();

                    path = parents.Aggregate(path, Path.Combine);

                    var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Downloaded);

                    if (operation == Operations.Add)
                    {
                        var proceed = false;

                        // The loop reopens the dialog after a duplicate name so the user can
                        // correct it. It ends on a null result or on a name not yet used by one of
                        // the category's children.
                        while (!proceed)
                        {
                            PortfolioSymbol symbol;

                            // _isTalnetor chooses the custom symbol dialog, which takes extra
                            // arguments, over the standard one.
                            if (_isTalnetor)
                            {
                                symbol = new frmCreateOrEditSymbolCustom().GetSymbol(null, true, null, null);
                            }
                            else
                            {
                                symbol = new frmCreateOrEditSymbol().GetSymbol(null, true);
                            }

                            if (symbol == null)
                            {
                                proceed = true; // When clicked on close button
                            }
                            else if (node.MetaChilds.FirstOrDefault(n => n.NotFormattedText == symbol.Name) == null)
                            {
                                proceed = true;
                                // The data location reads parents[0] as the provider folder and
                                // parents[1] as the time-frame folder, so the category must sit at
                                // least two directory levels below the lists root. Each new symbol
                                // gets a fresh GUID file name under that provider and time frame,
                                // so no two symbols share a data file.
                                var s = Path.Combine(DownloadedDataDirectoryPath, parents[0], parents[1]);
                                symbol.FilePath = Path.Combine(s, Guid.NewGuid() + DOWNLOADED_DATA_EXTENSION);
                                // The time period is the position of the time-frame folder name
                                // within frmLocalData.TimeFrames, cast to TimePeriod. For example,
                                // a folder matching the third entry gives index 2.
                                symbol.TimePeriod = (TimePeriod)frmLocalData.TimeFrames.IndexOf(parents[1]);
                                symbol.ProviderName = parents[0];

                                var nodeType = InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded;
                                frmMain.GInstance.OnDownloadedPortfoliosChanged(symbol, Operations.Add, splittedPath, nodeType);
                                await SaveDownloadedPortfolio(path, portfolio);
                            }
                            else
                            {
                                RadMessageBox.Show("Such symbol already exist!");
                            }
                        }
                    }
                    else if (operation == Operations.Edit) // Edit Category
                    {
                        // Renaming prefills the category's current text. Blank input or the same
                        // name leaves everything as is; otherwise the tree is updated and then the
                        // list file is rewritten.
                        var s = new frmInputText().GetText(node.Text, "Category", "Name:");
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            if (s != node.Text)
                            {
                                frmMain.GInstance.OnDownloadedPortfoliosChanged(s, Operations.Edit, splittedPath,
                                    InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Category);
                                await SaveDownloadedPortfolio(path, portfolio);
                            }
                        }
                    }
                    else if (operation == Operations.Delete) // Delete Category
                    {
                        // After OK, the category leaves the tree, the list file is rewritten, and
                        // the data files of the category's symbols are deleted.
                        if (DialogExtensions.IsOk(RadMessageBox.Show("Delete this Category?", "", MessageBoxButtons.OKCancel)))
                        {
                            var type = InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Category;
                            frmMain.GInstance.OnDownloadedPortfoliosChanged(null, Operations.Delete, splittedPath, type);
                            await SaveDownloadedPortfolio(path, portfolio);
                            DeleteDownloadedData(node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles symbol-level Edit and Delete. While climbing, the loop records the index of the
        /// Category level in cc and of the Symbol level in si, and these two pick the
        /// PortfolioSymbol directly from the list's Categories and Symbols. If either level was not
        /// found, the handler returns with nothing done.
        /// </summary>
        private async void DeleteEditDownloadedSymbol(object sender, Operations operation)
        {
            if (sender is RadMenuItem tsi)
            {
                if (tsi.Tag is ExNode node)
                {
                    var path = DownloadedListsDirectoryPath;

                    var parents = new List<string>();
                    var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                    var m = node.MetaData;
                    var cc = -1;
                    var si = -1;

                    for (; m != null && m.IPNType.HasBitFlag(InstrumentPanelEntityType.Downloaded); m = m.Parent)
                    {
                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            parents.Add(m.NotFormattedText);
                        }

                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Category))
                        {
                            cc = m.Index;
                        }

                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                        {
                            si = m.Index;
                        }

                        splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                    }

                    parents.Reverse();
                    splittedPath.Reverse();

                    path = parents.Aggregate(path, Path.Combine);

                    var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Downloaded);
                    PortfolioSymbol symbol = null;

                    if (cc > -1 && si > -1)
                    {
                        symbol = portfolio.Categories[cc].Symbols[si];
                    }

                    if (symbol == null)
                    {
                        return;
                    }

                    if (operation == Operations.Edit)
                    {
                        if (node.Tag is ManagerSymbol mg)
                        {
                            var edited = false;

                            PortfolioSymbol newSymbol;

                            // With _isTalnetor set, the stored history is fetched first so the
                            // dialog can show the first and last trade dates. When there is no
                            // history, the dialog gets null for both.
                            if (_isTalnetor)
                            {
                                var data = await _dataManager.GetHistory(mg);

                                if (data.Count > 0)
                                {
                                    newSymbol = new frmCreateOrEditSymbolCustom().GetSymbol(symbol, true,
                                        data.First().TradeDate.ToString(), data.Last().TradeDate.ToString());
                                }
                                else
                                {
                                    newSymbol = new frmCreateOrEditSymbolCustom().GetSymbol(symbol, true, null, null);
                                }
                            }
                            else
                            {
                                newSymbol = new frmCreateOrEditSymbol().GetSymbol(symbol, true);
                            }

                            if (newSymbol != null)
                            {
                                // Only these fields count as a change. If the dialog returns null,
                                // edited stays false and nothing is saved.
                                edited = symbol.Description != newSymbol.Description ||
                                         symbol.Name != newSymbol.Name ||
                                         symbol.Decimals != newSymbol.Decimals ||
                                         symbol.PipSize != newSymbol.PipSize ||
                                         symbol.PipFraction != newSymbol.PipFraction ||
                                         symbol.TickSize != newSymbol.TickSize ||
                                         symbol.STraderName != newSymbol.STraderName;

                                // Renaming to a name already used by another symbol in the same
                                // category shows a message and abandons the edit.
                                if (symbol.Name != newSymbol.Name && portfolio.Categories[cc].Symbols
                                        .FirstOrDefault(s => s.Name == newSymbol.Name) != null)
                                {
                                    if (newSymbol.Name != symbol.Name)
                                    {
                                        RadMessageBox.Show("Such symbol already exist!");
                                        return;
                                    }
                                }
                            }

                            if (edited)
                            {
                                // The symbol returned by the dialog, not the original, is passed
                                // as the change object, and only then is the list file rewritten.
                                frmMain.GInstance.OnDownloadedPortfoliosChanged(
                                    newSymbol, Operations.Edit, splittedPath,
                                    InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Symbol);
                                await SaveDownloadedPortfolio(path, portfolio);
                            }
                        }
                    }
                    else if (operation == Operations.Delete) // Delete Symbol
                    {
                        // After OK, the tree entry is removed and the list file is rewritten; this
                        // branch leaves the symbol's data file on disk.
                        if (DialogExtensions.IsOk(RadMessageBox.Show("Delete this Symbol?", "", MessageBoxButtons.OKCancel)))
                        {
                            frmMain.GInstance.OnDownloadedPortfoliosChanged(null, Operations.Delete,
                                splittedPath, InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded);
                            await SaveDownloadedPortfolio(path, portfolio);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a change to the downloaded section of trvPortfolios, but only when
        /// _showDownloaded is set. Each cast of portfolioObject yields null unless the object is of
        /// that type, and delete calls pass null.
        /// </summary>
        private void OnDownloadedPortfoliosChanged(object portfolioObject, Operations operation,
            List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {
            if (_showDownloaded)
            {
                var portfolio = portfolioObject as Portfolio;
                var category = portfolioObject as PortfolioCategory;
                var portfolioSymbol = portfolioObject as PortfolioSymbol;
                var text = portfolioObject as string;

                // path[0] indexes the root node collection, and each later entry's index selects a
                // child of the previous metadata. After the loop, meta is the metadata of the item
                // the request came from. For example, the path (2, 0, 3) means root node 2, then
                // its child 0, then that child's child 3.
                var mainNode = trvPortfolios.Nodes[path[0].Item1] as ExNode;

                if (mainNode == null)
                {
                    return;
                }

                var meta = mainNode.MetaData;

                for (var i = 1; i < path.Count; i++)
                {
                    var t = path[i];
                    meta = meta.Childs?[t.Item1];
                }

                // BeginUpdate and EndUpdate bracket the edits so the tree repaints once after the
                // change.
                trvPortfolios.BeginUpdate();

                // The switch matches exact flag combinations, so a type that carries any other bit
                // matches no case and changes nothing.
                switch (type)
                {
                    // Folder changes take the text argument as the name. Add creates the child
                    // under meta, Delete removes meta itself, and Edit renames it.
                    case InstrumentPanelEntityType.Directory:
                    case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded:
                        if (text != null)
                        {
                            switch (operation)
                            {
                                case Operations.Add:
                                    var folder = new ExNodeMetaData(text, InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Downloaded);
                                    meta.AddChild(folder);
                                    break;
                                case Operations.Delete:
                                    meta.Remove();
                                    break;
                                case Operations.Edit:
                                    meta.NotFormattedText = text;
                                    break;
                            }
                        }

                        break;
                    // Add places the new list under meta, which is the folder the request came
                    // from.
                    case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded:
                        {
                            switch (operation)
                            {
                                case Operations.Add:
                                    if (portfolio != null)
                                    {
                                        var folder = new ExNodeMetaData(portfolio.Name, InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Downloaded);
                                        meta.AddChild(folder);
                                    }

                                    break;
                                case Operations.Delete:
                                    meta.Remove();
                                    break;
                                case Operations.Edit:
                                    meta.NotFormattedText = text;
                                    break;
                            }

                            break;
                        }
                    case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded:
                        {
                            switch (operation)
                            {
                                case Operations.Add:
                                    if (category != null)
                                    {
                                        var catg = new ExNodeMetaData(category.Name, InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Downloaded);
                                        meta.AddChild(catg);
                                    }

                                    break;
                                case Operations.Delete:
                                    meta.Remove();
                                    break;
                                case Operations.Edit:
                                    meta.NotFormattedText = text;
                                    break;
                            }

                            break;
                        }
                    case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded:
                        switch (operation)
                        {
                            case Operations.Add:
                                if (portfolioSymbol != null)
                                {
                                    // The node keeps a ManagerSymbol built from the
                                    // PortfolioSymbol, with Source pointing back to it.
                                    // DeleteDownloadedData later reads that Source to find the
                                    // symbol's data file.
                                    var symbol = portfolioSymbol.ToManagerSymbol();
                                    symbol.Source = portfolioSymbol;

                                    var m = new ExNodeMetaData(portfolioSymbol.Name, InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Downloaded)
                                    {
                                        ToolTipText = portfolioSymbol.Description,
                                        Tag = symbol
                                    };

                                    meta.AddChild(m);
                                }
                                break;
                            case Operations.Delete:
                                {
                                    meta.Remove();
                                    break;
                                }
                            case Operations.Edit:
                                {
                                    // Edit replaces the node data only when the node already holds
                                    // a ManagerSymbol. The name, tooltip and Tag are then all
                                    // refreshed from the new symbol.
                                    if (portfolioSymbol != null && meta.Tag is ManagerSymbol)
                                    {
                                        var symbol = portfolioSymbol.ToManagerSymbol();
                                        symbol.Source = portfolioSymbol;
                                        meta.NotFormattedText = portfolioSymbol.Name;
                                        meta.ToolTipText = portfolioSymbol.Description;
                                        meta.Tag = symbol;
                                    }

                                    break;
                                }
                        }
                        break;
                }

                trvPortfolios.EndUpdate();
            }
        }



        /// <summary>
        /// Writes the whole list as XML to path/Name.xml, creating the folder first if needed and
        /// overwriting any existing file. The short delay makes the method yield before the file
        /// work starts. Only IOException is caught, and it is shown to the user. The list name is
        /// used as the file name exactly as given.
        /// </summary>
        private async Task SaveDownloadedPortfolio(string path, Portfolio portfolio)
        {

            var serializer = new XmlSerializer(typeof(Portfolio));

            try
            {
                await Task.Delay(100);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                using (var w = new StreamWriter(Path.Combine(path, portfolio.Name + ".xml")))
                {
                    serializer.Serialize(w, portfolio);
                }
            }
            catch (IOException exc)
            {
                RadMessageBox.Show("Failed to save downloaded list  " + portfolio.Name + ": \r\n " + exc.Message);
            }
        }

        /// <summary>
        /// Moves path/portfolio.xml to newName.xml when newName is given; otherwise it deletes the
        /// file. File.Move throws an IOException when the target already exists or the source is
        /// missing, and that error ends up in the message box.
        /// </summary>
        private async Task DelRenameDownloadedPortfolio(string path, string portfolio, string newName = null)
        {
            try
            {
                await Task.Delay(100);

                var file = Path.Combine(path, portfolio + ".xml");
                if (newName != null)
                {
                    var newPath = Path.Combine(path, newName + ".xml");
                    File.Move(file, newPath);
                }
                else
                {
                    File.Delete(file);
                }
            }
            catch (IOException exc)
            {
                RadMessageBox.Show("Failed to save downloaded lists: \r\n " + exc.Message);
            }
        }

        /// <summary>
        /// Handles folder Add, Edit and Delete. The walk collects the clicked folder and its
        /// directory ancestors, so parents combined onto the root gives the clicked folder's own
        /// path. Add appends the new name to it, Edit renames it to a sibling under the same
        /// parent, and Delete removes it recursively.
        /// </summary>
        private void AddDeleteEditDownloadedFolder(object sender, Operations operation)
        {
            if (sender is RadMenuItem tsi)
            {
                if (tsi.Tag is ExNode node)
                {
                    var folderName = node.Text;
                    var path = DownloadedListsDirectoryPath;

                    var parents = new List<string>();
                    var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                    for (var m = node.MetaData; m != null && m.IPNType.HasBitFlag(InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Directory); m = m.Parent)
                    {
                        parents.Add(m.NotFormattedText);
                        splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                    }

                    parents.Reverse();
                    splittedPath.Reverse();

                    if (operation == Operations.Add || operation == Operations.Edit)
                    {
                        var name = "";

                        if (operation == Operations.Edit)
                        {
                            name = folderName;
                        }

                        var s = new frmInputText().GetText(name, "Folder", "Name:");

                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            if (operation == Operations.Add)
                            {
                                // For example, the clicked folder root/A with input C gives
                                // root/A/C. Directory.CreateDirectory does not fail if the folder
                                // already exists.
                                parents.Add(s);
                                var folderPath = path;
                                folderPath = parents.Aggregate(folderPath, Path.Combine);
                                Directory.CreateDirectory(folderPath);
                            }
                            else // Edit
                            {
                                var sourceDirectoryName = path;
                                sourceDirectoryName = parents.Aggregate(sourceDirectoryName, Path.Combine);
                                // Path.GetDirectoryName gives the parent of the clicked folder, so
                                // the new name stays at the same level. For example, root/A/B
                                // renamed to D becomes root/A/D.
                                var folderPath = Path.Combine(Path.GetDirectoryName(sourceDirectoryName) ?? string.Empty, s);
                                try
                                {
                                    // A failed move returns before the tree is notified, so the
                                    // tree keeps the old name.
                                    Directory.Move(sourceDirectoryName, folderPath);
                                }
                                catch (IOException exc)
                                {
                                    RadMessageBox.Show("Failed to rename folder: \r\n " + exc.Message);
                                    return;
                                }
                            }

                            folderName = s;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!DialogExtensions.IsOk(RadMessageBox.Show("Delete this folder?", "", MessageBoxButtons.OKCancel)))
                        {
                            return;
                        }

                        var folderPath = path;
                        folderPath = parents.Aggregate(folderPath, Path.Combine);
                        // The recursive delete removes the list files in the folder. Symbol data
                        // files created by this code live under DownloadedDataDirectoryPath
                        // instead, so DeleteDownloadedData removes them through the node's
                        // metadata.
                        Directory.Delete(folderPath, true);
                        DeleteDownloadedData(node);
                    }

                    // folderName carries the new name for Add and Edit, and the original text for Delete.
                    frmMain.GInstance.OnDownloadedPortfoliosChanged(folderName, operation, splittedPath,
                        InstrumentPanelEntityType.Downloaded | InstrumentPanelEntityType.Directory);
                }
            }
        }

        /// <summary>
        /// Deletes the data file of each symbol node that GetSymbolsNodes returns for the node's
        /// children. The file comes from the FilePath of the PortfolioSymbol kept as the
        /// ManagerSymbol's Source. Nodes without that link, and files that no longer exist, are
        /// skipped. A failing delete is written to the console, and the remaining nodes are still
        /// processed.
        /// </summary>
        private void DeleteDownloadedData(ExNode node)
        {
            foreach (var child in GetSymbolsNodes(node.MetaChilds))
            {
                if (child.Tag is ManagerSymbol ms)
                {
                    var sym = ms.Source as PortfolioSymbol;

                    try
                    {
                        if (sym != null && File.Exists(sym.FilePath))
                        {
                            File.Delete(sym.FilePath);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the pending symbols with the given list; a null or empty list leaves it
        /// cleared. The clear and the add take the lock separately, so another reader can see the
        /// empty list between them.
        /// </summary>
        public void SetSymbolsToAdd(List<PortfolioSymbol> symbols)
        {
            lock (_pendingSymbols)
            {
                _pendingSymbols.Clear();
            }

            if (symbols != null && symbols.Count > 0)
            {
                lock (_pendingSymbols)
                {
                    _pendingSymbols.AddRange(symbols);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes sure every live provider has a folder under the custom lists root. When there are
        /// more folders than providers, it deletes, with its contents, each folder whose name is
        /// not a provider. This cleanup runs on every call, even when the cached result is returned
        /// afterwards.
        /// </summary>
        public PortfoliosDirectory LoadCustomPortfolios(bool refresh)
        {
            var directory = CustomPortfoliosDirectoryPath;

            foreach (var provider in LiveProviders)
            {
                Utils.CreateDirectoryIfNotExist(Path.Combine(directory, provider));
            }

            var dirs = Directory.GetDirectories(directory);

            // For example, providers A and B with folders A, B and X give three folders against
            // two providers, so X is deleted recursively.
            if (dirs.Length > LiveProviders.Count)
            {
                foreach (var dir in dirs)
                {
                    var di = new DirectoryInfo(dir);

                    if (!LiveProviders.Contains(di.Name))
                    {
                        Directory.Delete(dir, true);
                    }
                }
            }

            // Without refresh, the cached frmMain.GInstance.CustomPortfolios is returned when it
            // is set; otherwise the folder tree is read again and cached. A read error is written
            // to the output and null is returned, leaving the cache as it was.
            if (!refresh && frmMain.GInstance.CustomPortfolios != null)
            {
                return frmMain.GInstance.CustomPortfolios;
            }

            PortfoliosDirectory result = null;

            try
            {
                result = GetPortfoliosDirectory(directory);
                frmMain.GInstance.CustomPortfolios = result;
            }
            catch (Exception e)
            {
                frmMain.GInstance.WriteOutput(e);
            }

            return result;
        }

        /// <summary>
        /// Creates an empty custom list in the clicked folder, in the same way as the downloaded
        /// variant but under the custom root and with Custom in the node types.
        /// </summary>
        private async void AddCustomPortfolio(object sender)
        {
            if (sender is RadMenuItem tsi && tsi.Tag is ExNode node)
            {
                var s = new frmInputText().GetText("", "List", "List");

                if (string.IsNullOrWhiteSpace(s))
                {
                    return;
                }

                var path = CustomPortfoliosDirectoryPath;

                var parents = new List<string>();
                var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                for (var m = node.MetaData; m != null && m.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Custom); m = m.Parent)
                {
                    parents.Add(m.NotFormattedText);
                    splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                }

                parents.Reverse();
                splittedPath.Reverse();

                path = parents.Aggregate(path, Path.Combine);

                var portfolio = new Portfolio
                {
                    Name = s,
                    Categories = new List<PortfolioCategory>()
                };

                frmMain.GInstance.OnCustomPortfoliosChanged(portfolio, Operations.Add, splittedPath,
                    InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio);
                await SaveCustomPortfolio(path, portfolio);
            }
        }

        /// <summary>
        /// Custom counterpart of the list-level handler. Add prompts for a category name prefilled
        /// with the list's name and saves the list. Edit renames the list in the tree and then
        /// moves its XML file. Delete removes the tree entry and then the file. No symbol data
        /// files are touched here.
        /// </summary>
        private async void AddCustomCategoryDeleteEditPortfolio(object sender, Operations operation)
        {
            if (sender is RadMenuItem tsi)
            {
                if (tsi.Tag is ExNode node)
                {
                    var path = CustomPortfoliosDirectoryPath;

                    var parents = new List<string>();
                    var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

                    for (var m = node.MetaData; m != null &&
                         m.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom); m = m.Parent)
                    {
                        if (m.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                        {
                            parents.Add(m.NotFormattedText);
                        }

                        splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(m.Index, m.IPNType));
                    }

                    parents.Reverse();
                    splittedPath.Reverse();

                    path = parents.Aggregate(path, Path.Combine);

                    var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Custom);

                    if (operation == Operations.Add || operation == Operations.Edit)
                    {
                        var s = "Category";
                        var oldName = node.Text;

                        if (operation == Operations.Edit)
                        {
                            s = "List";
                        }

                        var name = new frmInputText().GetText(oldName, s, "Name:");

                        if (!string.IsNullOrWhiteSpace(name))
                        {
                            if (operation == Operations.Add)
                            {
                                var category = new PortfolioCategory
                                {
                                    Name = name,
                                    Symbols = new List<PortfolioSymbol>()
                                };
                                frmMain.GInstance.OnCustomPortfoliosChanged(category, Operations.Add, splittedPath,
                                    InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category);
                                await SaveCustomPortfolio(path, portfolio);
                            }
                            else
                            {
                                // An unchanged name returns before any tree or file change, so the
                                // file rename below runs only with a different name.
                                if (oldName == name)
                                {
                                    return;
                                }

                                frmMain.GInstance.OnCustomPortfoliosChanged(name, Operations.Edit, splittedPath,
                                    InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio);
                            }

                            if (oldName != name && operation == Operations.Edit)
                            {
                                await DelRenameCustomPortfolio(path, oldName, name);
                            }
                        }
                    }
                    else
                    {
                        if (DialogExtensions.IsOk(RadMessageBox.Show("Delete this list?", "", MessageBoxButtons.OKCancel)))
                        {
                            frmMain.GInstance.OnCustomPortfoliosChanged(null, Operations.Delete, splittedPath,
                                InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio);
                            // The file deleted is the node's unformatted text plus .xml, inside
                            // the folder built from the directory levels.
                            await DelRenameCustomPortfolio(path, node.MetaData.NotFormattedText, null);
                        }
                    }
                }
            }
        }




        #endregion
    }
}
