/*
 * Builds and reads the metadata behind the instruments tree. LoadLocalNode walks a hierarchy of
 * local data entries and turns each data file into a category of symbol nodes, recursing into
 * sub-folders. DirectoryToNodes and AddPortfolioNodes do the same for portfolio directories,
 * giving directory, portfolio, category and symbol nodes whose type flags include the caller's
 * extra bits. GetLocalNodePath rebuilds a folder path from a local node's ancestors for folder
 * add, edit and delete requests. The Get methods read the checked tree nodes tagged with a
 * ManagerSymbol, or walk metadata lists, and return the selected symbols in several shapes.
 */
using CommonObjects;
using EWP.Metastock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
	public partial class ctlSymbolsTreePanel : UserControl
	{
		/// <summary>
		/// Merges one level of the local hierarchy. With a parent, the child whose unformatted text
		/// equals node.Name is reused, or a new child is created with the parent's type bits plus
		/// Directory and the parent's time frame. Without a parent, the name must match an existing
		/// root tree node by formatted or plain text, or nothing is loaded.
		/// </summary>
		private async void LoadLocalNode(ExNodeMetaData parent, UniqueChildsNode node)
		{
			ExNodeMetaData resultNode = null;
			if (parent != null)
			{
				resultNode = parent.Childs.FirstOrDefault(n => n.NotFormattedText == node.Name);
				if (resultNode == null)
				{
                    resultNode = new ExNodeMetaData(node.Name, parent.IPNType | InstrumentPanelEntityType.Directory) { TimeFrame = parent.TimeFrame };
					parent.Childs.Add(resultNode);
				}
			}
			else
			{
				var ex = trvPortfolios.Nodes.FirstOrDefault(n => (n as ExNode).FormattedText == node.Name || n.Text == node.Name) as ExNode;
				if (ex != null)
					resultNode = ex.MetaData;
			}
			if (resultNode == null) return;

			// Exceptions from building the children are written to the main form's output and not
			// rethrown.
			try
			{
				foreach (var kvp in node.Childs)
				{
					if (kvp.Value.Value is LocalDataFile)
					{
						LocalDataFile file = kvp.Value.Value as LocalDataFile;

						// A null or empty _allowedTimeFrames list means no filter; otherwise a
						// file with another time period gets no node at all.
						if (_allowedTimeFrames.IsNullOrEmpty() || _allowedTimeFrames.Contains(file.TimePeriod))
						{
							var symbols = new ExNodeMetaData(file.SeriesName,
							                                 InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Primary)
							              	{
							              		ToolTipText = file.FolderPath,
							              		Tag = file,
							              		TimeFrame = file.TimePeriod
							              	};
							// A missing folder still produces its category node, but with no
							// symbols and a marked tooltip.
							if (Directory.Exists(file.FolderPath))
							{
								// Only files directly in the folder with the extension registered
								// for this data type are listed; the MetaStock branch below does
								// not use them.
								var subfiles =
									Utils.GetFilesFromDirectory(file.FolderPath,
									                            frmLocalData.DataTypesExtensions[file.DataType],
									                            SearchOption.TopDirectoryOnly);

								// For MetaStock folders the symbols come from the reader's main
								// directory listing rather than from file names, and each tooltip
								// is the stock name in that listing.
								if (file.DataType == LocalDataType.MetaStock)
								{

									var rdr = new MetaStockReader();
									rdr.Path(file.FolderPath);

									foreach (var tics in rdr.MainDir)
									{
										var symbolNode = new ExNodeMetaData(tics.symbol,
										                              InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Primary)
										                 	{
										                 		Tag = new ManagerSymbol(tics.symbol, file),
										                 		TimeFrame = file.TimePeriod,
                                                                ToolTipText = tics.stockname
										                 	};

										symbols.Childs.Add(symbolNode);
									}
								}
								else
								{
									// One symbol node per file, named after the file name without
									// extension. Exceptions are swallowed per file, so a bad file
									// only drops its own node.
									foreach (string subfile in subfiles)
									{
										try
										{
											string fileName = Path.GetFileNameWithoutExtension(subfile);
											var fileNode = new ExNodeMetaData(fileName,
													                              InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Primary)
													{
														Tag = new ManagerSymbol(fileName, file),
														TimeFrame = file.TimePeriod
													};

											// Tooltip order: a SymbolsDescriptions entry first,
											// then the name column read from the file itself, then
											// the placeholder text.
											if (fileName != null && SymbolsDescriptions.ContainsKey(fileName))
											{
												fileNode.ToolTipText = SymbolsDescriptions[fileName];
											}
											else
											{
												var nameElement =
													file.Template.DataStructure.FirstOrDefault(f => f.FieldType == DataFieldType.Name);

												if (nameElement != null && nameElement.Checked)
												{
													try
													{
														List<List<string>> data = null;
														try
														{
                                                            // A read failure is logged as a warning and leaves
                                                            // data null, which leads to the placeholder tooltip.
                                                            data = await Utils.ReadSeparatedFile(subfile, ',', 2);
														}
														catch (Exception e)
														{
															frmMain.GInstance.WriteWarningOutput(e.Message, OutputIcon.Warning,
															                        OutputType.Alerts);
														}
														// The Name column's position counts only checked
														// fields before it. Example: Date (checked), Volume
														// (unchecked), Close (checked), Name (checked) gives
														// index 2.
														int index = 0;
														foreach (DataFieldInfo t in file.Template.DataStructure)
														{
															if (t.Checked)
															{
																if (t.FieldType == DataFieldType.Name)
																	break;
																index++;
															}
														}
														// The name is taken from the last row read; a row
														// with too few columns falls back to the
														// placeholder.
														if (data != null && data.Count > 0 && data.Last().Count > index)
														{
															fileNode.ToolTipText = data.Last()[index];
														}
														else
														{
															fileNode.ToolTipText = "“Instrument Name Not Available”";
														}
														data = null;
													}
													catch
													{
														fileNode.ToolTipText = "“Instrument Name Not Available”";
													}
												}
												else
												{
													fileNode.ToolTipText = "“Instrument Name Not Available”";
												}
											}

											symbols.Childs.Add(fileNode);
										}
										catch
										{ }
									}
								}
							}
							else
							{
								symbols.ToolTipText += " - does not exist";
							}

							resultNode.Childs.Add(symbols);
						}
					}
					else
					{
						// A non-file entry is either a composite, which becomes a single composite
						// symbol leaf, or a sub-folder.
						var compositeData = kvp.Value.Value as CompositeLocalData;
						if (compositeData != null)
						{
							ExNodeMetaData composite = new ExNodeMetaData(compositeData.Name,
							                                               InstrumentPanelEntityType.Local | InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Composite)
							                           	{
							                           		Tag = new ManagerSymbol(compositeData.Name, compositeData),
							                           		TimeFrame = compositeData.TimePeriod
							                           	};
							resultNode.Childs.Add(composite);
							continue;
						}
						
						// The sub-folder is loaded with resultNode as its parent, so it is matched
						// or created among resultNode's children.
						LoadLocalNode(resultNode, kvp.Value);
					}
				}
			}
			catch (Exception x)
			{
				frmMain.GInstance.WriteOutput(x);
			}
		}

		/// <summary>
		/// Prepends the unformatted text of each ancestor while it carries the Local flag, then
		/// adds section prefixes. Example: node "Daily" under Local folder "Stocks", whose own
		/// parent is not Local, with only _showLocal set gives "Primary Instruments\Stocks\Daily".
		/// </summary>
		private string GetLocalNodePath(ExNodeMetaData exNode)
		{
			string path = exNode.NotFormattedText;
			ExNodeMetaData temp = exNode.Parent;
			while(temp != null && temp.IPNType.HasBitFlag(InstrumentPanelEntityType.Local))
			{
				path = temp.NotFormattedText + "\\" + path;
				temp = temp.Parent;
			}
			
			if (_showLocal)
				path = "Primary Instruments" + "\\" + path;

			// Prefixes are prepended in turn, so when several flags are set the downloaded-data
			// directory ends up outermost.
			if(_showLocalComposites)
				path = "Composite Instruments" + "\\" + path;

			if (_showDownloaded)
				path = DOWNLOADED_DATA_DIRECTORY + "\\" + path;

			return path;
		}

		/// <summary>
		/// For Add and Edit, the user is asked for a folder name, prefilled with the current name
		/// only for Edit; a blank or whitespace result stops the operation. Delete needs OK in a
		/// confirmation box. The node's path, the operation and the new or current name are then
		/// passed to frmLocalData.AddEditDeleteFolder.
		/// </summary>
		private void AddDeleteEditLocalFolder(object sender, Operations operation)
		{
			RadMenuItem item = sender as RadMenuItem;
			if (item != null)
			{
				ExNodeMetaData md = (item.Tag as ExNode).MetaData;
				if (md != null && md.IPNType.HasBitFlag(InstrumentPanelEntityType.Local | InstrumentPanelEntityType.FolderContainer))
				{
					string value = md.NotFormattedText;
					if (operation == Operations.Add || operation == Operations.Edit)
					{
						string oldValue = "";
						if (operation == Operations.Edit)
							oldValue = value;
						string res = new frmInputText().GetText(oldValue, "Folder", "Name:", false, CharacterCasing.Normal);
						if (!string.IsNullOrWhiteSpace(res))
						{
							value = res;
						}
						else
						{
							return;
						}
					}
					else if (RadMessageBox.Show("Delete this folder?", "", MessageBoxButtons.OKCancel) != DialogResult.OK)
					{
						return;
					}

					frmLocalData.AddEditDeleteFolder(GetLocalNodePath(md), operation, value);
				}
			}
		}

		#region Load/Save Connections and Libraries

		/// <summary>
		/// Converts a portfolio directory tree recursively. A directory with child directories
		/// yields only directory nodes; its own portfolios are added only when it has no child
		/// directories. With nodes null, each directory node is added directly to trvPortfolios as
		/// an ExNode, and portfolios at that level are not added.
		/// </summary>
		private void DirectoryToNodes(PortfoliosDirectory directory, ExNodeMetaDataList nodes, InstrumentPanelEntityType tagAddition)
		{
			if (directory == null) return;

			if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
			{
				foreach (var childDirectory in directory.ChildDirectories)
				{
					ExNodeMetaData node = new ExNodeMetaData(childDirectory.Name, InstrumentPanelEntityType.Directory | tagAddition);
					// The children are filled in before the node is attached.
					DirectoryToNodes(childDirectory, node.Childs, tagAddition);
					if (nodes != null)
						nodes.Add(node);
					else
						trvPortfolios.Nodes.Add(new ExNode(node, this));
				}
			}
			else if(nodes != null && directory.Portfolios != null && directory.Portfolios.Count > 0)
			{
				AddPortfolioNodes(nodes, directory.Portfolios, tagAddition);
			}
		}

		/// <summary>
		/// Each portfolio becomes a Portfolio node over Category nodes over Symbol nodes, all
		/// carrying typeAddition. The category's symbols are copied into a new list, and null
		/// Symbols become an empty list, so an empty category still appears.
		/// </summary>
		private void AddPortfolioNodes(ExNodeMetaDataList nodes, List<Portfolio> portfolios, InstrumentPanelEntityType typeAddition)
		{
			foreach (var portfolio in portfolios)
			{
				List<ExNodeMetaData> categories = new List<ExNodeMetaData>();
				foreach (var category in portfolio.Categories)
				{
					PortfolioCategory cat = new PortfolioCategory()
											{
												Name = category.Name,
												Symbols = category.Symbols != null ? new List<PortfolioSymbol>(category.Symbols) : new List<PortfolioSymbol>()
											};
					List<ExNodeMetaData> symbols = new List<ExNodeMetaData>();
					if (cat.Symbols != null)
					{
						foreach (PortfolioSymbol symbol in cat.Symbols)
						{
							ManagerSymbol mSymbol = symbol.ToManagerSymbol();
							// Only downloaded symbols keep their source PortfolioSymbol, which
							// GetCheckedSymbolsTalnetor reads back.
							if (typeAddition.HasBitFlag(InstrumentPanelEntityType.Downloaded))
							    mSymbol.Source = symbol;
							symbols.Add(new ExNodeMetaData(symbol.Name, InstrumentPanelEntityType.Symbol | typeAddition)
											{
												ToolTipText = symbol.Description,
												Tag = mSymbol
											});
						}
					}
					categories.Add(new ExNodeMetaData(cat.Name, symbols, InstrumentPanelEntityType.Category | typeAddition));
				}
				ExNodeMetaData res = new ExNodeMetaData(portfolio.Name, categories, InstrumentPanelEntityType.Portfolio | typeAddition);
				nodes.Add(res);
			}
		}


		#endregion

		#region Symbols Update support methods

		/// <summary>
		/// Returns the ManagerSymbol tags of the checked nodes in CheckedNodes order; the result is
		/// empty when nothing is checked.
		/// </summary>
		public List<ManagerSymbol> GetCheckedSymbols()
		{
            var list = trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).Select(n => n.Tag as ManagerSymbol).ToList();
            var result = new List<ManagerSymbol>();
            if (list != null)
            {
                result = list;
            }
            return result;
        }

        /// <summary>
        /// For each checked symbol node, subpath is the parent's text or "grandparent/parent".
        /// Example: a symbol under category "Tech" in portfolio "US" gives "US/Tech". The node's
        /// full extended path and tooltip are passed as well.
        /// </summary>
        public List<StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
        {
            var list = trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).Select(n => n as ExNode).ToArray();
            var result = new List<StructuredSymbol>();
            if (list != null)
            {
				foreach (var exNode in list)
				{
					string subpath = string.Empty;
					var parent = exNode?.Parent as ExNode;
                    if (parent != null)
					{
						subpath = parent.NotFormattedText;
                        var gp = parent?.Parent as ExNode;
                        if (gp != null)
                        {
                            subpath = gp.NotFormattedText + "/" + subpath;
                        }
                    }
					result.Add(new StructuredSymbol(subpath, exNode.Tag as ManagerSymbol, exNode.GetFullExtendedPath(false), exNode.ToolTipText, null, null));
				}
			}
            return result;
        }

        /// <summary>
        /// A symbol whose Source is not a PortfolioSymbol yields a null entry, so the list has one
        /// entry per checked symbol node.
        /// </summary>
        public List<PortfolioSymbol> GetCheckedSymbolsTalnetor()
		{
			var list = trvPortfolios.CheckedNodes.Where(n => n.Tag is ManagerSymbol).ToArray();
			var result = new List<PortfolioSymbol>();
            if(list != null)
            {
                foreach (var node in list)
                {
                    result.Add((node.Tag as ManagerSymbol).Source as PortfolioSymbol);
                }
            }
            return result;
		}

		/// <summary>
		/// Wraps the tree collection as metadata and collects every symbol node without filters.
		/// </summary>
		private List<ExNodeMetaData> GetSymbolsNodes(RadTreeNodeCollection nodes)
		{
			ExNodeMetaDataList result = new ExNodeMetaDataList(nodes);
			return GetSymbolsNodes(result);
		}

		private List<ExNodeMetaData> GetSymbolsNodes(ExNodeMetaDataList nodes)
		{
			return GetSymbolsNodes(nodes, false, false);
		}

		/// <summary>
		/// Depth-first collection in which a node comes before its descendants. A node qualifies if
		/// it has a Tag and the Symbol flag; the visibility and checked filters also require a
		/// bound tree node in that state.
		/// </summary>
		private List<ExNodeMetaData> GetSymbolsNodes(ExNodeMetaDataList nodes, bool onlyVisble, bool onlyChecked)
		{
			List<ExNodeMetaData> result = new List<ExNodeMetaData>();
			if (nodes != null)
			{
				foreach (ExNodeMetaData node in nodes)
				{
					if (node.Tag != null && node.IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
					{
						bool add = true;
						if (onlyVisble)
						{
							if (node.Node == null || !node.Node.Visible)
								add = false;
						}
						if (onlyChecked)
						{
							if (node.Node == null || !node.Node.Checked)
								add = false;
						}
						if (add)
							result.Add(node);
					}
					// Children are always searched, even when their parent is excluded.
					result.AddRange(GetSymbolsNodes(node.Childs, onlyVisble, onlyChecked));
				}
			}
			return result;
		}
        #endregion
    }
}
