/*
 * Shows one entry of the portfolios tree, backed either by a PortfolioExNodeMetaData item or by an
 * InstrumentPanelEntity, and builds its children lazily. Every non-symbol node gets a single "..."
 * placeholder child when it is created, so the tree shows an expander. A later TryShowNodes(true)
 * call replaces that placeholder with real child nodes built from the metadata or entity children.
 * Each node listens to its panel's Search and DirectoryFontChanged events and to the expand and
 * check events of its backing object. It reacts to the expand and check events only when the panel
 * id passed with them matches its own panel.
 */
using CommonObjects;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.WinControls.UI;

namespace M4
{
    public class PortfolioExNode : RadTreeNode
    {
        /// <summary>
        /// Stays true until the placeholder has been added once, so later calls to TryShowNodes
        /// never add a second one.
        /// </summary>
        private bool _initializedDummy = true;

        public ctlPortfoliosTreePanel TreePanel;

        /// <summary>
        /// Set when real children have been created, and at once for symbol nodes;
        /// PortfolioExNodeMetaData.AddChild and Remove change Nodes only when this is true.
        /// </summary>
        public bool NodesFilled;

        public PortfolioExNodeMetaDataList MetaChilds
        {
            // Works only for metadata-backed nodes; nodes built from an entity have a null
            // MetaData, and reading this then throws.
            get { return MetaData.Childs; }
        }

        public PortfolioExNodeMetaData MetaData { get; private set; }

        public InstrumentPanelEntity Entity { get; private set; }

        public string FormattedText
        {
            // Takes the metadata text first, then the entity text, and falls back to the node's
            // own Name.
            get { return MetaData?.FormattedText ?? Entity?.FormattedText ?? Name; }
        }

        public string NotFormattedText
        {
            get { return MetaData?.NotFormattedText ?? Entity?.Name ?? Name; }
        }

        public InstrumentPanelEntityType IPNType
        {
            get { return MetaData?.IPNType ?? Entity?.Type ?? InstrumentPanelEntityType.Any; }
        }

        public PortfolioExNode(PortfolioExNodeMetaData metaData, ctlPortfoliosTreePanel treePanel)
        {
            MetaData = metaData;
            // The subscription lets BuildExpandHierarchy on the metadata expand this node, and the
            // back-reference set next lets the metadata's AddChild, Remove and Index reach the
            // tree.
            MetaData.ExpandThis += OnMetaData_ExpandThis;
            metaData.Node = this;
            if (metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))
            {
                CheckType = CheckType.None;
            }
            ImageIndex = metaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory) ? 0 : int.MaxValue;
            ToolTipText = metaData.ToolTipText;
            Tag = metaData.Tag;

            Init(treePanel);
        }

        public PortfolioExNode(string name, InstrumentPanelEntityType nodeType, ctlPortfoliosTreePanel treePanel)
            : base(name)
        {
            // Creates fresh metadata from the name and type, so this node can later take metadata
            // children through AddChild.
            MetaData = new PortfolioExNodeMetaData(name, nodeType);
            MetaData.ExpandThis += OnMetaData_ExpandThis;
            MetaData.Node = this;
            Init(treePanel);
        }

        /// <summary>
        /// Leaves MetaData null, so the node's children come from Entity.Childs and its text from
        /// the entity.
        /// </summary>
        public PortfolioExNode(InstrumentPanelEntity entity, ctlPortfoliosTreePanel treePanel)
            : base(entity.Name)
        {
            Entity = entity;
            if (entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory))
            {
                CheckType = CheckType.None;
            }
            ImageIndex = entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory) ? 0 : int.MaxValue;
            ToolTipText = entity.ToolTip;
            // Only non-blank Data is parsed as JSON into a ManagerSymbol for Tag; otherwise Tag is
            // left unset.
            if(!string.IsNullOrWhiteSpace(entity.Data))
            {
                Tag = JsonConvert.DeserializeObject<ManagerSymbol>(entity.Data);
            }
            Entity.ExpandThis += OnMetaData_ExpandThis;
            Entity.CheckThis += Entity_CheckThis;
            Init(treePanel);
        }

        private void Init(ctlPortfoliosTreePanel treePanel)
        {
            // TreePanel must be assigned first, because SetupFont and TryShowNodes both read it.
            TreePanel = treePanel;
            TreePanel.Search += TreePanel_Search;
            SetupFont();
            TryShowNodes();
        }

        private void SetupFont()
        {
            // Only folder-container or directory nodes follow the panel's directory font; other
            // nodes keep their default font.
            if ((MetaData != null && (MetaData.IPNType.HasBitFlag(InstrumentPanelEntityType.FolderContainer) || MetaData.IPNType.HasBitFlag(InstrumentPanelEntityType.Directory))) ||
                (Entity != null && (Entity.Type.HasBitFlag(InstrumentPanelEntityType.FolderContainer) || 
                Entity.Type.HasBitFlag(InstrumentPanelEntityType.Directory))))
            {
                TreePanel.DirectoryFontChanged += TreePanel_DirectoryFontChanged;
                // When the panel has no directory font yet, the current font stays until
                // DirectoryFontChanged supplies one.
                if (TreePanel.DirectoryFont != null)
                {
                    Font = TreePanel.DirectoryFont;
                }
            }

        }
        private void TreePanel_DirectoryFontChanged(Font font)
        {
            if (font != null)
            {
                Font = font;
            }
        }
        private void OnMetaData_ExpandThis(string treePanelId)
        {
            // The id check means that, among all nodes subscribed to the same object, only the one
            // in the matching panel reacts; it is also made visible again because a search may
            // have hidden it.
            if (TreePanel != null && Equals(TreePanel.Id, treePanelId))
            {
                if (!Visible)
                {
                    Visible = true;
                }
                if (!Expanded)
                {
                    Expand();
                }
            }
        }
        private void Entity_CheckThis(string treePanelId)
        {
            if (TreePanel != null && Equals(TreePanel.Id, treePanelId))
            {
                if (!Visible)
                {
                    Visible = true;
                }
                if (!Expanded)
                {
                    Expand();
                }
                // The node is expanded before it is checked, and each step runs only if the node
                // is not already in that state.
                if (!Checked)
                {
                    Checked = true;
                }
            }
        }
        public void TryShowNodes(bool beforeExpand = false)
        {
            // Symbol nodes are leaves: they count as filled and never get a placeholder.
            if (IPNType.HasBitFlag(InstrumentPanelEntityType.Symbol))
            {
                NodesFilled = true;
                return;
            }
            if (beforeExpand)
            {
                // This runs only while the lone placeholder is present, so children are built
                // once; a directory with no children ends up with zero nodes and is never
                // refilled.
                if (Nodes.Count == 1 && Nodes[0].Tag != null && Nodes[0].Tag.ToString() == "dummy")
                {
                    Nodes.Clear();

                    if (MetaData != null)
                    {
                        List<PortfolioExNode> nodesToAdd = new List<PortfolioExNode>();
                        foreach (var metadata in MetaChilds)
                        {
                            // Metadata whose Show is false gets no tree node.
                            if (metadata.Show)
                            {
                                PortfolioExNode node = new PortfolioExNode(metadata, TreePanel);
                                // New children are hidden during an active search to match
                                // siblings already hidden by the Search event.
                                if (TreePanel.IsSearch)
                                {
                                    node.Visible = false;
                                }
                                nodesToAdd.Add(node);
                            }
                        }
                        Nodes.AddRange(nodesToAdd);
                    }
                    else if (Entity != null && Entity.Childs != null)
                    {
                        List<PortfolioExNode> nodesToAdd = new List<PortfolioExNode>();
                        // Entity children are shown ordered by Id; data-provider children are
                        // skipped unless ctlSymbolsTreePanel reports them as live.
                        foreach (InstrumentPanelEntity meta in Entity.Childs.OrderBy(x => x.Id).ToList())
                        {
                            if (meta.Type.HasBitFlag(InstrumentPanelEntityType.DataProvider) &&
                                !ctlSymbolsTreePanel.IsLiveDataProvider(meta.Name)) 
                            {
                                continue;
                            }

                            PortfolioExNode node = new PortfolioExNode(meta, TreePanel);
                            if (TreePanel.IsSearch)
                            {
                                node.Visible = false;
                            }
                            nodesToAdd.Add(node);
                        }

                        Nodes.AddRange(nodesToAdd);
                    }
                    NodesFilled = true;
                }
            }
            // Runs only on the first call without beforeExpand, which is the one made from Init.
            if (_initializedDummy && !beforeExpand)
            {
                Nodes.Add(new RadTreeNode("...") { Tag = "dummy" });
                _initializedDummy = false;
            }
        }
        private void TreePanel_Search(bool search)
        {
            // Starting a search hides every subscribed node, and ending it shows them again.
            Visible = !search;
        }

        /// <summary>
        /// Joins ancestor names with backslashes; for root "A", parent "B" and current text "C",
        /// true gives "A\B\C" and false gives "A\B\". The walk stops at the first parent that is
        /// not a PortfolioExNode.
        /// </summary>
        public string GetFullExtendedPath(bool includeCurrent)
        {
            string path = "";
            if (includeCurrent)
                path = Text;
            PortfolioExNode parent = Parent as PortfolioExNode;
            while (parent != null)
            {
                path = parent.NotFormattedText + "\\" + path;
                parent = parent.Parent as PortfolioExNode;
            }

            return path;
        }
    }
}
