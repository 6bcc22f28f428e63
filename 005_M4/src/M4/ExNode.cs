/*
 * Telerik tree node for the symbols tree panel, backed either by an in-memory ExNodeMetaData or by
 * a stored InstrumentPanelEntity. Each constructor hooks the backing object's ExpandThis event
 * (and CheckThis for entities) back to the node, and Init subscribes to the panel's Search and
 * directory-font events. Children are built lazily: TryShowNodes first adds a single "dummy"
 * placeholder child so the node shows an expander, and a later call with beforeExpand=true
 * replaces it with real ExNode children built from the metadata or entity children. The text and
 * type properties fall back from metadata to entity to the node's own Name.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Telerik.WinControls.UI;

namespace M4
{
    /// <summary>
    /// ExNode - Tree Branch Structure as a Node 
    /// </summary>
    public class ExNode : RadTreeNode
    {
        /// <summary>
        /// Owning panel; its Id filters expand and check requests, and its IsSearch, Search and
        /// DirectoryFont drive this node's visibility and font.
        /// </summary>
        public ctlSymbolsTreePanel TreePanel;

        /// <summary>
        /// Set once real children exist, or at once for Symbol nodes; ExNodeMetaData.AddChild and
        /// Remove only change Nodes while this is true.
        /// </summary>
        public bool NodesFilled;

        /// <summary>
        /// Only meaningful for metadata-backed nodes, because the entity constructor leaves
        /// MetaData null.
        /// </summary>
        public ExNodeMetaDataList MetaChilds => MetaData.Childs;

        public ExNodeMetaData MetaData { get; private set; }

        public InstrumentPanelEntity Entity { get; private set; }

        /// <summary>
        /// For example, an entity named "EURUSD" with tooltip "Euro" yields "EURUSD       (Euro)".
        /// </summary>
        public string FormattedText => MetaData?.FormattedText ?? Entity?.FormattedText ?? Name;

        public string NotFormattedText => MetaData?.NotFormattedText ?? Entity?.Name ?? Name;

        public InstrumentPanelEntityType IPNType => MetaData?.IPNType ?? Entity?.Type ?? InstrumentPanelEntityType.Any;

        /// <summary>
        /// True until the placeholder child has been added, so it is added at most once.
        /// </summary>
        private bool _initializedDummy = true;

        /// <summary>
        /// Links both ways: metadata.Node points back here, which ExNodeMetaData.Index, AddChild
        /// and Remove rely on.
        /// </summary>
        public ExNode(ExNodeMetaData metaData, ctlSymbolsTreePanel treePanel)
        {
            MetaData = metaData;
            MetaData.ExpandThis += OnMetaData_ExpandThis;
            metaData.Node = this;

            // Directory nodes get no checkbox.
            if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
            {
                this.CheckType = CheckType.None;
            }

            this.ImageIndex = metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory) ? 0 : int.MaxValue;
            this.ToolTipText = metaData.ToolTipText;
            this.Tag = metaData.Tag;

            Init(treePanel);
        }

        /// <summary>
        /// Creates fresh parentless metadata of the given type, so the node behaves like a
        /// metadata-backed node with no children yet.
        /// </summary>
        public ExNode(string name, InstrumentPanelEntityType nodeType, ctlSymbolsTreePanel treePanel) : base(name)
        {
            MetaData = new ExNodeMetaData(name, nodeType);
            MetaData.ExpandThis += OnMetaData_ExpandThis;
            MetaData.Node = this;

            Init(treePanel); 
        }

        /// <summary>
        /// MetaData stays null here; when the entity's Data holds JSON, it is parsed into a
        /// ManagerSymbol stored in Tag.
        /// </summary>
        public ExNode(InstrumentPanelEntity entity, ctlSymbolsTreePanel treePanel) : base(entity.Name)
        {
            Entity = entity;

            if (entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory))
            {
                this.CheckType = CheckType.None;
            }

            this.ImageIndex = entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory) ? 0 : int.MaxValue;
            this.ToolTipText = entity.ToolTip;

            if (!string.IsNullOrWhiteSpace(entity.Data))
            {
                this.Tag = JsonConvert.DeserializeObject<CommonObjects.ManagerSymbol>(entity.Data);
            }

            Entity.ExpandThis += OnMetaData_ExpandThis;
            Entity.CheckThis += Entity_CheckThis;

            Init(treePanel);
        }

        /// <summary>
        /// Order matters: the panel must be stored before SetupFont reads its DirectoryFont, and
        /// TryShowNodes then adds the placeholder.
        /// </summary>
        private void Init(ctlSymbolsTreePanel treePanel)
        {
            this.TreePanel = treePanel;
            treePanel.Search += TreePanel_Search;

            SetupFont();
            TryShowNodes();
        }

        /// <summary>
        /// Only folder-container and directory nodes follow the panel font, including later changes
        /// through DirectoryFontChanged.
        /// </summary>
        private void SetupFont()
        {
            // calculate default font for directory types
            if (MetaData != null && (MetaData.IPNType.HasBitFlag(InstrumentPanelEntityType.FolderContainer) || MetaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory)) ||
                Entity != null && (Entity.Type.HasBitFlag(InstrumentPanelEntityType.FolderContainer) || Entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory)))
            {
                this.TreePanel.DirectoryFontChanged += TreePanel_DirectoryFontChanged;

                if (this.TreePanel.DirectoryFont != null)
                {
                    this.Font = this.TreePanel.DirectoryFont;
                }
            }
        }

        private void TreePanel_DirectoryFontChanged(Font obj)
        {
            if (obj != null)
            {
                this.Font = obj;
            }
        }

        /// <summary>
        /// The same backing object can feed nodes in several panels; only the node whose panel Id
        /// matches reacts, making itself visible and expanding.
        /// </summary>
        private void OnMetaData_ExpandThis(string treePanelId)
        {
            if (TreePanel != null && Equals(TreePanel.Id, treePanelId))
            {
                if (!Visible)
                    Visible = true;

                if (!Expanded)
                    Expand();
            }
        }

        /// <summary>
        /// Like expanding, but also ticks the checkbox; it does not expand ancestors, which
        /// BuildExpandHierarchy does separately.
        /// </summary>
        private void Entity_CheckThis(string treePanelId)
        {
            if (TreePanel != null && Equals(TreePanel.Id, treePanelId))
            {
                if (!Visible)
                    Visible = true;

                if (!Expanded)
                    Expand();

                if (!Checked)
                    Checked = true;
            }
        }

        /// <summary>
        /// Call with false at construction to add the placeholder, and with true before expanding
        /// to replace it with real children.
        /// </summary>
        public void TryShowNodes(bool beforeExpand=false)
        {
            // Symbols are leaves: no placeholder is added, so no expander appears.
            if (IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
            {
                NodesFilled = true;
                return;
            }
            const string dummyString = "dummy";
            // Rebuilds only while the sole child is the placeholder, so a second expansion keeps
            // the existing children.
            if (beforeExpand && Nodes.Count == 1 && Nodes[0].Tag != null && Nodes[0].Tag.ToString() == dummyString)
            {
                Nodes.Clear();
                if (MetaData != null)
                {
                    List<ExNode> nodes = new List<ExNode>();
                    foreach (var child in MetaChilds)
                    {
                        // Children whose Show is false are skipped; during a search new children
                        // start hidden.
                        if(child.Show)
                        {
                            ExNode n;
                            nodes.Add(n = new ExNode(child, TreePanel));
                            if(this.TreePanel.IsSearch)
                                n.Visible = false;
                        }
                    }
                    Nodes.AddRange(nodes);
                }
                else if(Entity != null && Entity.Childs != null)
                {
                    List<ExNode> nodes = new List<ExNode>();

                    // Entity children are ordered by Id; data-provider children are added only
                    // when IsLiveDataProvider accepts their name.
                    foreach (var child in Entity.Childs.OrderBy(x=>x.Id).ToList())
                    {
                        if(child.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider))
                        {
                            if(ctlSymbolsTreePanel.IsLiveDataProvider(child.Name))
                            {
                                ExNode n;
                                nodes.Add(n = new ExNode(child, TreePanel));
                                if (this.TreePanel.IsSearch)
                                    n.Visible = false;
                            }
                        }
                        else
                        {
                            ExNode n;
                            nodes.Add(n = new ExNode(child, TreePanel));
                            if (this.TreePanel.IsSearch)
                                n.Visible = false;
                        }
                    }
                    Nodes.AddRange(nodes);
                }

                NodesFilled = true;
            }

            // Runs only on the initial call; the placeholder's Tag "dummy" is what the check above
            // recognises.
            if (_initializedDummy && !beforeExpand)
            {
                this.Nodes.Add(new RadTreeNode("...") { Tag = dummyString });// provide dummy node for expanding signal
                _initializedDummy = false;
            }
        }

        /// <summary>
        /// Every subscribed node hides while a search is active and shows again when it ends.
        /// </summary>
        private void TreePanel_Search(bool search)
        {
            this.Visible = !search;
        }

        /// <summary>
        /// Example: node "EURUSD" under "Forex" under "Lists" gives "Lists\Forex\EURUSD"; with
        /// includeCurrent false it gives "Lists\Forex\" with a trailing backslash. The current node
        /// contributes Text, ancestors their NotFormattedText.
        /// </summary>
        public string GetFullExtendedPath(bool includeCurrent)
        {
            string res = "";

            if (includeCurrent)
            {
                res = this.Text;
            }

            for (ExNode p = this.Parent as ExNode; p != null; p = p.Parent as ExNode)
            {
                res = p.NotFormattedText + "\\" + res;
            }

            return res;
        }
    }
}
