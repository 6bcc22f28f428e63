/*
 * Keeps the symbols panel's custom-portfolio and local-data trees in step with the XML files and
 * folders that back them. The context-menu handlers walk a clicked node's metadata up through its
 * parents, collecting two things: directory names, which form the file-system path, and index/type
 * pairs, which locate the node and its Portfolio model. Each handler reports the change to the
 * main form's OnCustomPortfoliosChanged. The symbol and category handlers then write the whole
 * portfolio back to disk, while the folder handler changes the disk first and reports afterwards.
 * OnCustomPortfoliosChanged in this class takes the same arguments and applies one change to the
 * tree metadata. GetPortfoliosDirectory and GetPortfoliosFromDirectory read the folder hierarchy
 * back from disk. The local-data half rebuilds the timeframe root nodes and applies single
 * composite or folder changes located by a backslash-separated path.
 */
using M4.Properties;

namespace M4
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using CommonObjects;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    public partial class ctlSymbolsTreePanel
    {
        /// <summary>
        /// Handles Add, Edit and Delete from a category node's menu: Add puts the pending symbols
        /// into the category, Edit renames the category, Delete removes it. The sender must be a
        /// RadMenuItem whose Tag is an ExNode; otherwise the method returns without doing anything.
        /// Each change is reported to the main form first, and then the containing portfolio is
        /// saved to its XML file.
        /// </summary>
        private async void AddCustomSymbolDeleteEditCategory(object sender, Operations operation)
        {
            var menuItem = sender as RadMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as ExNode;
            if (node == null)
            {
                return;
            }

            // Starts at the custom root folder; the directory names gathered below are appended to
            // it.
            var path = CustomPortfoliosDirectoryPath;

            var directoriesPath = new List<string>();
            var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();

            ExNodeMetaData metaData = node.MetaData;
            // Climbs from the clicked node through its parents for as long as they carry the
            // Custom flag. Directory nodes add their raw text to the folder path, and every node
            // adds its index and type, so GetPortfolioByPath can find the model. Both lists come
            // out leaf-first.
            while (metaData != null && metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom))
            {
                if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                {
                    directoriesPath.Add(metaData.NotFormattedText);
                }
                splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(metaData.Index, metaData.IPNType));

                metaData = metaData.Parent;
            }

            // Reversing puts both lists in root-first order. For example, folders FX and then
            // Majors above the portfolio give directoriesPath ["FX","Majors"] and a path of
            // root\FX\Majors, which is where the portfolio's XML file lives.
            directoriesPath.Reverse();
            splittedPath.Reverse();
            path = directoriesPath.Aggregate(path, Path.Combine);

            // The portfolio is resolved before the change is reported, and this same reference is
            // saved afterwards, so the file holds whatever state the object has at save time.
            var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Custom);

            if (operation == Operations.Add)
            {
                // A symbol is asked for only when none are pending. If the dialog returns null,
                // nothing is added, but the portfolio is still saved and the pending list is still
                // cleared.
                if (_pendingSymbols.Count == 0)
                {
                    var symbol = new frmCreateOrEditSymbol().GetSymbol(null, true);
                    if (symbol != null)
                    {
                        lock (_pendingSymbols)
                        {
                            _pendingSymbols.Add(symbol);
                        }
                    }
                }

                // Each pending symbol is reported on its own, with the same category path, so all
                // of them land in the clicked category.
                for (int i = 0; i < _pendingSymbols.Count; i++)
                {
                    var symbol = _pendingSymbols[i];
                    frmMain.GInstance.OnCustomPortfoliosChanged(symbol, Operations.Add, splittedPath,
                        InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol);

                }

                // The portfolio is saved once after all the symbols are reported. The pending list
                // is then emptied, so the next Add starts fresh.
                await SaveCustomPortfolio(path, portfolio);
                lock (_pendingSymbols)
                {
                    _pendingSymbols.Clear();
                }
            }
            else if (operation == Operations.Edit)
            {
                // The prompt is filled with the current name. A blank, whitespace-only or
                // unchanged name leaves both the tree and the file alone.
                var name = new frmInputText().GetText(node.Text, "Category", "Name:", false, CharacterCasing.Normal);
                if (!string.IsNullOrWhiteSpace(name) && name != node.Text)
                {
                    frmMain.GInstance.OnCustomPortfoliosChanged(name, Operations.Edit, splittedPath,
                        InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category);
                    await SaveCustomPortfolio(path, portfolio);
                }
            }
            else if (operation == Operations.Delete)
            {
                // Cancel in the confirmation box skips both the notification and the save.
                if (RadMessageBox.Show("Delete this Category?", "", MessageBoxButtons.OKCancel).IsOk())
                {
                    frmMain.GInstance.OnCustomPortfoliosChanged(null, Operations.Delete, splittedPath,
                        InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category);
                    await SaveCustomPortfolio(path, portfolio);
                }
            }
        }

        /// <summary>
        /// Handles Edit and Delete for a single custom symbol node. The upward walk is the same as
        /// in the category handler, but it also records the category index and the symbol index so
        /// the PortfolioSymbol can be read from the model.
        /// </summary>
        private async void DeleteEditCustomSymbol(object sender, Operations operation)
        {
            var menuItem = sender as RadMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as ExNode;
            if (node == null)
            {
                return;
            }

            var path = CustomPortfoliosDirectoryPath;

            var directoriesPath = new List<string>();
            var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();
            ExNodeMetaData metaData = node.MetaData;
            // -1 means the walk found no node of that kind; both indexes are needed to resolve a
            // symbol.
            int categoryIndex = -1;
            int symbolIndex = -1;

            while (metaData != null && metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom))
            {
                if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
                {
                    directoriesPath.Add(metaData.NotFormattedText);
                }
                // The walk goes upward, so if more than one node on the path has a flag, the index
                // kept is from the node nearest the root.
                if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Category))
                {
                    categoryIndex = metaData.Index;
                }
                if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
                {
                    symbolIndex = metaData.Index;
                }
                splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(metaData.Index, metaData.IPNType));

                metaData = metaData.Parent;
            }

            directoriesPath.Reverse();
            splittedPath.Reverse();
            path = directoriesPath.Aggregate(path, Path.Combine);

            var portfolio = GetPortfolioByPath(splittedPath, InstrumentPanelEntityType.Custom);

            PortfolioSymbol symbol = null;
            if (categoryIndex > -1 && symbolIndex > -1)
            {
                // Tree indexes are used directly as list indexes into the portfolio's Categories
                // and Symbols.
                symbol = portfolio.Categories[categoryIndex].Symbols[symbolIndex];
            }

            // A node that does not resolve to a symbol returns silently, without prompting.
            if (symbol == null)
            {
                return;
            }

            if (operation == Operations.Edit)
            {
                // Edit applies only when the node's Tag holds a ManagerSymbol; any other tag makes
                // the Edit do nothing.
                if (node.Tag is ManagerSymbol)
                {
                    bool changed = false;
                    var newSymbol = new frmCreateOrEditSymbol().GetSymbol(symbol, true);
                    if (newSymbol != null)
                    {
                        // Six fields are compared. If only Decimals changes, say from 4 to 5,
                        // changed is true. A cancelled dialog returns null and leaves changed
                        // false, so nothing is reported or saved.
                        changed = symbol.Description != newSymbol.Description || symbol.Name != newSymbol.Name
                            || symbol.Decimals != newSymbol.Decimals || symbol.PipSize != newSymbol.PipSize
                            || symbol.PipFraction != newSymbol.PipFraction || symbol.TickSize != newSymbol.TickSize;
                    }

                    if (changed)
                    {
                        // Reports the object returned by the dialog, not the original symbol,
                        // together with the path to the symbol node.
                        frmMain.GInstance.OnCustomPortfoliosChanged(newSymbol, Operations.Edit, splittedPath,
                            InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol);
                        await SaveCustomPortfolio(path, portfolio);
                    }
                }
            }
            else if (operation == Operations.Delete)
            {
                if (RadMessageBox.Show("Delete this Symbol?", "", MessageBoxButtons.OKCancel).IsOk())
                {
                    frmMain.GInstance.OnCustomPortfoliosChanged(null, Operations.Delete, splittedPath,
                        InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol);
                    await SaveCustomPortfolio(path, portfolio);
                }
            }
        }

        /// <summary>
        /// Applies one custom-portfolio change to the tree metadata, and only when _showLive is
        /// set. The payload is cast to Portfolio, PortfolioCategory, PortfolioSymbol and string,
        /// and each branch uses the cast it needs. The type is matched by exact value, so a
        /// combination not listed below changes nothing.
        /// </summary>
        private void OnCustomPortfoliosChanged(object portfolioObject, Operations operation, List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {
            if (!_showLive)
            {
                return;
            }

            var portfolio = portfolioObject as Portfolio;
            var category = portfolioObject as PortfolioCategory;
            var symbol = portfolioObject as PortfolioSymbol;
            var str = portfolioObject as string;

            // Follows child indexes from the custom root, so the path must be root-first and must
            // not include the root itself. For example, [(2,…),(0,…)] reaches
            // root.Childs[2].Childs[0]. For Add this is the container that receives the new child;
            // for Edit and Delete it is the node being changed.
            ExNodeMetaData metadata = path.Aggregate(_customPortfoliosNode.MetaData, (current, tuple) => current.Childs[tuple.Item1]);

            // BeginUpdate and EndUpdate bracket the metadata changes, so the tree redraws once for
            // the whole change.
            trvPortfolios.BeginUpdate();
            switch (type)
            {
                // Folder changes need the folder name as a string; a payload of any other type is
                // ignored. Both the bare Directory value and Custom|Directory are accepted.
                case InstrumentPanelEntityType.Directory:
                case InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory:
                    if (str != null)
                    {
                        switch (operation)
                        {
                            case Operations.Add:
                                var dirMetadata = new ExNodeMetaData(str, InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory);
                                metadata.AddChild(dirMetadata);
                                break;
                            case Operations.Delete:
                                metadata.Remove();
                                break;
                            case Operations.Edit:
                                metadata.NotFormattedText = str;
                                break;
                        }
                    }
                    break;
                case InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio:
                    switch (operation)
                    {
                        // A new portfolio node takes its text from portfolio.Name; Edit instead
                        // expects the new name as a string.
                        case Operations.Add:
                            if (portfolio != null)
                            {
                                var portfolioMetadata = new ExNodeMetaData(portfolio.Name, InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Portfolio);
                                metadata.AddChild(portfolioMetadata);
                            }
                            break;
                        case Operations.Delete:
                            metadata.Remove();
                            break;
                        case Operations.Edit:
                            metadata.NotFormattedText = str;
                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (category != null)
                            {
                                var dirMetadata = new ExNodeMetaData(category.Name, InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Category);
                                metadata.AddChild(dirMetadata);
                            }
                            break;
                        case Operations.Delete:
                            metadata.Remove();
                            break;
                        case Operations.Edit:
                            metadata.NotFormattedText = str;
                            break;
                    }
                    break;
                // A new symbol node stores a ManagerSymbol built from the PortfolioSymbol in its
                // Tag, and shows the symbol's description as its tooltip.
                case InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (symbol != null)
                            {
                                var managerSymbol = symbol.ToManagerSymbol();
                                var symMetadata = new ExNodeMetaData(symbol.Name, InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Symbol)
                                {
                                    ToolTipText = symbol.Description,
                                    Tag = managerSymbol
                                };
                                metadata.AddChild(symMetadata);
                            }
                            break;
                        case Operations.Delete:
                            metadata.Remove();
                            break;
                        case Operations.Edit:
                            // Edit changes only nodes that already hold a ManagerSymbol, replacing
                            // the name, the tooltip and the tag together.
                            if (symbol != null && metadata.Tag is ManagerSymbol)
                            {
                                var symM = symbol.ToManagerSymbol();
                                metadata.NotFormattedText = symbol.Name;
                                metadata.ToolTipText = symbol.Description;
                                metadata.NotFormattedText = symbol.Name;
                                metadata.Tag = symM;
                            }
                            break;
                    }
                    break;
            }

            trvPortfolios.EndUpdate();
        }

        /// <summary>
        /// Serializes the entire portfolio to &lt;path&gt;\&lt;Name&gt;.xml, replacing any existing
        /// file of that name. An IOException is shown to the user in a message box; any other
        /// exception reaches the awaiting caller.
        /// </summary>
        private async Task SaveCustomPortfolio(string path, Portfolio portfolio)
        {
            var serializer = new XmlSerializer(typeof(Portfolio));
            try
            {
                await Task.Delay(100);
                using (var writer = new StreamWriter(Path.Combine(path, portfolio.Name + ".xml")))
                {
                    serializer.Serialize(writer, portfolio);
                }
            }
            catch (IOException ex)
            {
                RadMessageBox.Show("Failed to save custom list " + portfolio.Name + ": \r\n  " + ex.Message + " ");
            }
        }

        /// <summary>
        /// Renames &lt;path&gt;\&lt;portfolio&gt;.xml to newName.xml when newName is given, and
        /// deletes the file otherwise. An IOException is reported in a message box instead of being
        /// thrown.
        /// </summary>
        private async Task DelRenameCustomPortfolio(string path, string portfolio, string newName = null)
        {
            try
            {
                await Task.Delay(100);
                var fileName = Path.Combine(path, portfolio + ".xml");

                if (newName != null)
                {
                    var newPath = Path.Combine(path, newName + ".xml");
                    // File.Move throws an IOException when the target name already exists, so the
                    // old file stays in place and the message is shown.
                    File.Move(fileName, newPath);
                }
                else
                {
                    File.Delete(fileName);
                }
            }
            catch (IOException ex)
            {
                RadMessageBox.Show("Failed to save custom lists: \r\n " + ex.Message);
            }
        }

        /// <summary>
        /// Adds, renames or deletes a custom folder. The folder on disk is changed first; the main
        /// form is told only if that succeeds, because each IOException path shows a message and
        /// returns.
        /// </summary>
        private void AddDeleteEditCustomFolder(object sender, Operations operation)
        {
            var menuItem = sender as RadMenuItem;
            if (menuItem == null)
            {
                return;
            }

            var node = menuItem.Tag as ExNode;
            if (node == null)
            {
                return;
            }

            string directoryName = node.Text;
            var path = CustomPortfoliosDirectoryPath;

            var directoriesPath = new List<string>();
            var splittedPath = new List<Tuple<int, InstrumentPanelEntityType>>();
            ExNodeMetaData metaData = node.MetaData;

            // Only folder nodes are collected here, so both lists describe the chain of folders
            // down to the clicked one.
            while (metaData != null && metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory))
            {
                directoriesPath.Add(metaData.NotFormattedText);
                splittedPath.Add(new Tuple<int, InstrumentPanelEntityType>(metaData.Index, metaData.IPNType));

                metaData = metaData.Parent;
            }

            directoriesPath.Reverse();
            splittedPath.Reverse();
            if (operation == Operations.Add || operation == Operations.Edit)
            {
                // Add opens an empty prompt, while Edit fills it with the current folder name. A
                // blank answer returns with no change.
                var text = operation == Operations.Edit ? directoryName : "";
                var name = new frmInputText().GetText(text, "Folder", "Name:", false, CharacterCasing.Normal);

                if (!string.IsNullOrWhiteSpace(name))
                {
                    // add/rename path of directory (add to FileSystem)
                    if (operation == Operations.Add)
                    {
                        // The new name becomes one more path segment. For example, FX\Majors plus
                        // "Minors" gives root\FX\Majors\Minors. CreateDirectory also creates any
                        // missing parents and does not fail when the folder already exists.
                        directoriesPath.Add(name);
                        var createPath = path;
                        createPath = directoriesPath.Aggregate(createPath, Path.Combine);
                        try
                        {
                            Directory.CreateDirectory(createPath);
                        }
                        catch (IOException ex)
                        {
                            RadMessageBox.Show("Failed to save custom lists: \r\n " + ex.Message);
                            return;
                        }
                    }
                    else
                    {
                        var oldPath = path;
                        oldPath = directoriesPath.Aggregate(oldPath, Path.Combine);
                        // Renaming keeps the parent folder: root\FX\Majors renamed to "G10"
                        // becomes root\FX\G10.
                        var newPath = Path.Combine(Path.GetDirectoryName(oldPath), name);

                        try
                        {
                            Directory.Move(oldPath, newPath);
                        }
                        catch (IOException ex)
                        {
                            RadMessageBox.Show("Failed to save custom lists: \r\n " + ex.Message);
                            return;
                        }
                    }

                    // For Add this is the new child's name and for Edit the new name. For Delete
                    // it stays as the old node text.
                    directoryName = name;
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (!RadMessageBox.Show("Delete this folder?", "", MessageBoxButtons.OKCancel).IsOk())
                {
                    return;
                }
                var delPath = path;
                delPath = directoriesPath.Aggregate(delPath, Path.Combine);
                try
                {
                    // The delete is recursive, so portfolio files and subfolders inside the folder
                    // are removed with it.
                    Directory.Delete(delPath, true);
                }
                catch (IOException ex)
                {
                    RadMessageBox.Show("Failed to save custom lists: \r\n " + ex.Message);
                    return;
                }
            }
            // splittedPath points at the clicked folder: for Add that folder is the parent of the
            // new one, and for Edit and Delete it is the folder itself.
            frmMain.GInstance.OnCustomPortfoliosChanged(directoryName, operation, splittedPath,
                    InstrumentPanelEntityType.Custom | InstrumentPanelEntityType.Directory);
        }

        /// <summary>
        /// Starts at the custom or downloaded root. Directory steps descend by index into
        /// ChildDirectories, and a portfolio step picks Portfolios by index; category and symbol
        /// steps are skipped. For example, [(1,Dir),(0,Portfolio),(3,Category)] gives
        /// root.ChildDirectories[1].Portfolios[0]. The result is null for any other root type, for
        /// a path with no portfolio step, or when a directory level has no ChildDirectories.
        /// </summary>
        private Portfolio GetPortfolioByPath(List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType customOrDownloaded)
        {
            Portfolio portfolio = null;
            if (customOrDownloaded == InstrumentPanelEntityType.Custom || customOrDownloaded == InstrumentPanelEntityType.Downloaded)
            {
                var portfoliosDir = customOrDownloaded == InstrumentPanelEntityType.Custom ? frmMain.GInstance.CustomPortfolios : frmMain.GInstance.DownloadedPortfolios;

                foreach (var tuple in path)
                {
                    if (tuple.Item2.HasBitFlag(customOrDownloaded | InstrumentPanelEntityType.Directory))
                    {
                        portfoliosDir = portfoliosDir.ChildDirectories != null ? portfoliosDir.ChildDirectories[tuple.Item1] : null;
                    }
                    else if (tuple.Item2.HasBitFlag(customOrDownloaded | InstrumentPanelEntityType.Portfolio))
                    {
                        portfolio = portfoliosDir != null ? portfoliosDir.Portfolios[tuple.Item1] : null;
                    }
                }
            }

            return portfolio;
        }

        /// <summary>
        /// Builds the folder model recursively from disk. A folder that has subfolders gets only
        /// ChildDirectories, and its own XML files are not read; only leaf folders get Portfolios.
        /// If any exception occurs, the object filled so far is returned, with its Name set from
        /// the last path segment.
        /// </summary>
        private PortfoliosDirectory GetPortfoliosDirectory(string path)
        {
            PortfoliosDirectory portfoliosDir = new PortfoliosDirectory();

            try
            {
                DirectoryInfo info = new DirectoryInfo(path);
                portfoliosDir.Name = info.Name;

                var subDirs = Directory.GetDirectories(path);
                if (subDirs.Length > 0)
                {
                    portfoliosDir.ChildDirectories = new List<PortfoliosDirectory>();
                    foreach (var dir in subDirs)
                    {
                        portfoliosDir.ChildDirectories.Add(GetPortfoliosDirectory(dir));
                    }
                }
                else
                {
                    portfoliosDir.Portfolios = GetPortfoliosFromDirectory(path);
                }
            }
            catch { }

            return portfoliosDir;
        }

        /// <summary>
        /// Reads every *.xml file in the folder as a Portfolio. A file that fails to read is
        /// logged and skipped, and the other files are still read.
        /// </summary>
        private List<Portfolio> GetPortfoliosFromDirectory(string path)
        {
            // The reader is set back to null after each file, so the outer finally never closes
            // the same reader a second time.
            TextReader reader = null;
            var portfolios = new List<Portfolio>();
            XmlSerializer serializer = new XmlSerializer(typeof(Portfolio));

            try
            {
                string portfoliosPath = path;

                if (Directory.Exists(portfoliosPath))
                {
                    // A missing folder or a folder with no matching files gives an empty list, not
                    // null.
                    string[] files = Directory.GetFiles(portfoliosPath, "*.xml");

                    if (files.Length > 0)
                    {
                        foreach (var file in files)
                        {
                            try
                            {
                                reader = new StreamReader(file);
                                portfolios.Add((Portfolio)serializer.Deserialize(reader));
                            }
                            catch (Exception ex)
                            {
                                frmMain.GInstance.WriteOutput(ex);
                            }
                            finally
                            {
                                if (reader != null)
                                    reader.Close();
                                reader = null;
                            }
                        }
                    }
                }
            }
            catch { }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return portfolios;
        }

        /// <summary>
        /// Applies one composite-symbol change to the local-data tree, located by a
        /// backslash-separated path. The first segment names the data category, which must be
        /// enabled in this panel. Add and Edit also need a composite, while Delete ignores it.
        /// </summary>
        private void OnLocalDataCompositeChanged(string path, Operations operation, CompositeLocalData composite)
        {
            if (string.IsNullOrWhiteSpace(path))
                return;

            // For example, "Composite Instruments\Daily\Indices" splits into three segments:
            // "Composite Instruments" picks the category and "Daily" names the top-level node
            // where the walk starts.
            var pathList = path.Split(new string[] { "\\" }, StringSplitOptions.None).ToList();

            // Continues only when the first segment is Primary Instruments, Composite Instruments
            // or the downloaded directory, and the matching show flag is on.
            if ((!_showLocal || pathList[0] != "Primary Instruments") && (!_showLocalComposites || pathList[0] != "Composite Instruments") && (!_showDownloaded || pathList[0] != DOWNLOADED_DATA_DIRECTORY))
            {
                return;
            }

            if ((operation == Operations.Add || operation == Operations.Edit) && composite == null)
                return;

            // The walk starts at the first top-level node whose text equals the second segment. It
            // is null when no node matches, and the loop then stops at once.
            var meta = (trvPortfolios.Nodes.FirstOrDefault(n => n.Text == pathList[1]) as ExNode)?.MetaData;
            // For each segment before the last, the walk steps into the child with that name,
            // unless the current node already has that name, as the starting node does for the
            // second segment. A missing child makes meta null and ends the walk.
            for (int i = 1; i < pathList.Count; i++)
            {
                var pathNode = pathList[i];

                if (meta == null) break;

                if (pathNode == pathList.Last())
                {
                    switch (operation)
                    {
                        // For Add, the last segment names the folder that receives the composite.
                        // The new node is flagged Local|Symbol|Composite, takes the composite's
                        // time period, and has a ManagerSymbol in its Tag.
                        case Operations.Add:
                            if (meta.NotFormattedText != pathNode)
                            {
                                meta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                            }
                            if (meta != null)
                            {
                                var newMeta = new ExNodeMetaData(composite.Name, InstrumentPanelEntityType.Local |
                                    InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Composite)
                                {
                                    Tag = new ManagerSymbol(composite.Name, composite),
                                    TimeFrame = composite.TimePeriod
                                };
                                meta.AddChild(newMeta);
                            }
                            break;
                        // For Delete, meta stays on the parent and the child named by the last
                        // segment is removed. If no child matches, nothing happens; exceptions are
                        // written to the output.
                        case Operations.Delete:
                            try
                            {
                                var child = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                                child?.Remove();
                            }
                            catch (Exception ex)
                            {
                                frmMain.GInstance.WriteOutput(ex);
                            }
                            break;
                        case Operations.Edit:
                            // For Edit, the node named by the last segment is renamed to
                            // composite.Name and gets a new ManagerSymbol tag.
                            if (meta.NotFormattedText != pathNode)
                            {
                                meta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                            }
                            if (meta != null)
                            {
                                meta.NotFormattedText = composite.Name;
                                meta.Tag = new ManagerSymbol(composite.Name, composite);
                            }
                            break;
                    }
                    continue;
                }

                if (meta.NotFormattedText != pathNode)
                {
                    meta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                }
            }
        }

        /// <summary>
        /// Applies one folder change to the local-data tree, using the same path walk and the same
        /// category check as the composite handler. Add and Edit need a non-blank folder name.
        /// </summary>
        private void OnLocalDataFolderChanged(string path, Operations operation, string folder)
        {
            if (string.IsNullOrWhiteSpace(path))
                return;

            var pathList = path.Split(new string[] { "\\" }, StringSplitOptions.None).ToList();

            if ((!_showLocal || pathList[0] != "Primary Instruments") && (!_showLocalComposites || pathList[0] != "Composite Instruments") &&
                (!_showDownloaded || pathList[0] != DOWNLOADED_DATA_DIRECTORY))
            {
                return;
            }

            if ((operation == Operations.Add || operation == Operations.Edit) && string.IsNullOrWhiteSpace(folder))
                return;

            var meta = (trvPortfolios.Nodes.FirstOrDefault(n => n.Text == pathList[1]) as ExNode)?.MetaData;
            for (int i = 1; i < pathList.Count; i++)
            {
                var pathNode = pathList[i];

                if (meta == null) break;

                if (pathNode == pathList.Last())
                {
                    switch (operation)
                    {
                        case Operations.Add:
                            if (meta.NotFormattedText != pathNode)
                            {
                                meta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                            }
                            if (meta != null)
                            {
                                // A new folder keeps its parent's type flags with Directory added,
                                // and inherits the parent's timeframe, so it stays in the same
                                // category and period.
                                var newMeta = new ExNodeMetaData(folder, meta.IPNType | InstrumentPanelEntityType.Directory)
                                {
                                    TimeFrame = meta.TimeFrame
                                };
                                meta.AddChild(newMeta);
                            }
                            break;
                        case Operations.Delete:
                            try
                            {
                                var child = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                                child?.Remove();
                            }
                            catch (Exception ex)
                            {
                                frmMain.GInstance.WriteOutput(ex);
                            }
                            break;
                        case Operations.Edit:
                            // Unlike Edit for composites, meta is not moved here: the child of the
                            // current node named by the last segment, which is the old folder
                            // name, is renamed to folder.
                            var dirMeta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                            if (dirMeta != null)
                            {
                                dirMeta.NotFormattedText = folder;
                            }
                            break;
                    }
                    continue;
                }

                if (meta.NotFormattedText != pathNode)
                {
                    meta = meta.Childs.FirstOrDefault(n => n.NotFormattedText == pathNode);
                }
            }
        }

        /// <summary>
        /// Rebuilds the local-data tree from the given data while keeping the user's checks, and
        /// only when _showLocal is set. The checked symbols are read before the rebuild, because
        /// LoadLocalData clears every node.
        /// </summary>
        public async void OnLocalDataChanged(UniqueChildsNode localData)
        {
            if (!_showLocal)
            {
                return;
            }

            trvPortfolios.BeginUpdate();

            var checkedSymbols = GetCheckedStructuredSymbolsSymbols();
            var hasLocalDataSymbols = checkedSymbols.FirstOrDefault(s => s.Source is LocalDataFile) != null;

            await LoadLocalData(localData);

            // Checks are reapplied only when at least one checked symbol came from a LocalDataFile
            // source.
            if (hasLocalDataSymbols)
            {
                LoadSymbols(checkedSymbols);
            }

            trvPortfolios.EndUpdate();
        }

        /// <summary>
        /// Clears the tree and rebuilds the roots. Three primary roots are added when _showLocal is
        /// on, and each gets a container per timeframe; one composite root per timeframe is added
        /// when composites are shown. The local data is then filled in, either from the argument or
        /// from frmLocalData.LoadLocalData when the argument is null.
        /// </summary>
        private async Task LoadLocalData(UniqueChildsNode loadLocalData = null)
        {
            trvPortfolios.Nodes.Clear();

            //Some times due to initializations priorities, invocation happens before initializtion
            if (SymbolsDescriptions == null)
                await LoadSymbolsDescriptions();

            UniqueChildsNode localData = null;

            if (_showLocal)
            {
                //Add TreeView root nodes
                trvPortfolios.Nodes.Add(new ExNode("ASCII Data", InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary, this)
                {
                    CheckType = CheckType.CheckBox,
                    Image = Resources.LocalData_ASCII,
                    ItemHeight = 34,
                    Font = DirectoryFont
                });
                trvPortfolios.Nodes.Add(new ExNode("CSV Data", InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary, this)
                {
                    CheckType = CheckType.CheckBox,
                    Image = Resources.LocalData_CSV,
                    ItemHeight = 34,
                    Font = DirectoryFont
                });
                trvPortfolios.Nodes.Add(new ExNode("MetaStock Data", InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary, this)
                {
                    CheckType = CheckType.CheckBox,
                    Image = Resources.LocalData_Metastock,
                    ItemHeight = 35,
                    Font = DirectoryFont
                });

                var meta = (from ExNode node in trvPortfolios.Nodes select node.MetaData).ToList();
            }

            // This is 3 when _showLocal is on and 0 otherwise. It separates the primary roots from
            // the composite roots added after them.
            var primaryRootsCount = trvPortfolios.Nodes.Count;

            //Add nodes for every timeframe (which at this time is the same as called root directories)
            for (int i = 0; i < frmLocalData.TimeFrames.Count; i++)
            {
                var tfName = frmLocalData.TimeFrames[i];
                // Index i is cast to TimePeriod, so TimeFrames must be in TimePeriod order; for
                // example, i = 2 checks (TimePeriod)2. An empty or null filter allows every
                // timeframe.
                var timeFrameAllow = _allowedTimeFrames.IsNullOrEmpty() || _allowedTimeFrames.Contains((TimePeriod)i);

                if (_showLocal)
                {
                    for (int j = 0; j < primaryRootsCount; j++)
                    {
                        // Each primary root gets its own metadata object for each timeframe. A
                        // disallowed timeframe is added but hidden through Show, not left out.
                        var metaData = new ExNodeMetaData(tfName, InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Primary | InstrumentPanelEntityType.FolderContainer)
                        {
                            Show = timeFrameAllow,
                            TimeFrame = (TimePeriod)i
                        };

                        var node = trvPortfolios.Nodes[j] as ExNode;
                        if (node != null)
                        {
                            node.MetaChilds.Add(metaData);
                        }
                    }
                }

                // This limits composite containers by the number of composite roots so far. After
                // one pass per timeframe they reach TimeFrames.Count and no more are added.
                if (_showLocalComposites && trvPortfolios.Nodes.Count - primaryRootsCount < frmLocalData.TimeFrames.Count)
                {
                    var metaData = new ExNodeMetaData(tfName, InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Composite | InstrumentPanelEntityType.FolderContainer)
                    {
                        Show = timeFrameAllow,
                        TimeFrame = (TimePeriod)i
                    };
                    // A composite container is a top-level node; its visibility follows the
                    // timeframe filter.
                    ExNode dir = new ExNode(metaData, this);
                    dir.Visible = timeFrameAllow;
                    ExNode item = dir;

                    trvPortfolios.Nodes.Add(item);
                }
            }

            // A read failure is logged and leaves localData null, so the tree keeps only the empty
            // roots built above.
            if (loadLocalData == null)
            {
                try
                {
                    localData = frmLocalData.LoadLocalData(); //map[x][x][x][x]..[x]
                }
                catch (Exception ex)
                {
                    frmMain.GInstance.WriteOutput(ex);
                }
            }
            else
            {
                localData = loadLocalData;
            }

            if (localData != null)
            {
                // Only the Primary Instruments and Composite Instruments branches are loaded, each
                // only when its category is enabled. Every asset or composite is passed to
                // LoadLocalNode with a null parent.
                if (_showLocal && localData.Childs.ContainsKey("Primary Instruments"))
                {
                    foreach (KeyValuePair<string, UniqueChildsNode> asset in localData.Childs["Primary Instruments"].Childs)
                    {
                        LoadLocalNode(null, asset.Value);
                    }
                }
                if (_showLocalComposites && localData.Childs.ContainsKey("Composite Instruments"))
                {
                    foreach (KeyValuePair<string, UniqueChildsNode> composite in localData.Childs["Composite Instruments"].Childs)
                    {
                        LoadLocalNode(null, composite.Value);
                    }
                }
            }
        }
    }
}
