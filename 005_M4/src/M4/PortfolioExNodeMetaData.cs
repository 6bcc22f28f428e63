/*
 * Models a portfolio tree item apart from the UI, with its name, type, tooltip, parent link,
 * ordered children and an optional PortfolioExNode that displays it. AddChild and Remove update
 * the model, and they also update the visible tree when that node's children have already been
 * built. BuildExpandHierarchy climbs to the root and then raises ExpandThis from the root
 * downward, so each ancestor expands before its child.
 */
using System;
using System.Collections.Generic;

namespace M4
{
    public class PortfolioExNodeMetaData
    {
        private string _notFormattedText;
        private string _toolTipText;

        public event ExpandThisDelegate ExpandThis;

        public PortfolioExNodeMetaDataList Childs;
        public PortfolioExNodeMetaData Parent;

        public PortfolioExNode Node { get; set; }

        public string FormattedText { get; private set; }

        public InstrumentPanelEntityType IPNType;
        public TimePeriod TimeFrame;

        public string NotFormattedText
        {
            get { return _notFormattedText; }
            // Changing the name or tooltip recomputes FormattedText; for name "X" and tooltip "Y"
            // it becomes "X" plus seven spaces and "(Y)", and a blank tooltip leaves just "X".
            set
            {
                _notFormattedText = value;
                string toolTip = FormatToolTipToFullInstrumentName(ToolTipText);
                FormattedText = NotFormattedText + toolTip;
            }
        }

        public object Tag;

        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                string toolTip = FormatToolTipToFullInstrumentName(_toolTipText);
                FormattedText = NotFormattedText + toolTip;
            }
        }

        private int _index;
        public int Index
        {
            // Returns the live tree position while a node is attached; otherwise it returns the
            // value stored by the children list.
            get { return Node != null ? Node.Index : _index; }
            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// When false, PortfolioExNode.TryShowNodes creates no tree node for this item.
        /// </summary>
        public bool Show = true;

        public PortfolioExNodeMetaData(string name, InstrumentPanelEntityType nodeType)
        {
            NotFormattedText = name;
            FormattedText = name;
            Childs = new PortfolioExNodeMetaDataList(this);
            IPNType = nodeType;
        }
        public PortfolioExNodeMetaData(string name, List<PortfolioExNodeMetaData> childs, InstrumentPanelEntityType nodeType)
        {
            NotFormattedText = name;
            FormattedText = name;
            Childs = new PortfolioExNodeMetaDataList(this);
            Childs.AddRange(childs);
            IPNType = nodeType;
        }

        /// <summary>
        /// Childs.Add sets Parent and Index. A tree node is added only if the parent's children are
        /// already built; otherwise the lazy fill creates it later.
        /// </summary>
        public void AddChild(PortfolioExNodeMetaData meta)
        {
            Childs.Add(meta);
            if (Node != null && Node.NodesFilled)
            {
                Node.Nodes.Add(new PortfolioExNode(meta, Node.TreePanel));
            }
        }
        /// <summary>
        /// Requires Parent to be set and uses the stored _index as the position in both
        /// Parent.Childs and Parent.Node.Nodes. The tree node is unchecked before it is removed.
        /// </summary>
        public void Remove()
        {
            Parent.Childs.RemoveAt(_index);
            if (Parent.Node != null && Parent.Node.NodesFilled)
            {
                Parent.Node.Nodes[_index].Checked = false;
                Parent.Node.Nodes.RemoveAt(_index);
            }
        }

        public string GetFullExtendedPath(bool includeCurrent)
        {
            string path = "";
            if (includeCurrent)
                path = NotFormattedText;
            PortfolioExNodeMetaData parent = Parent;
            while (parent != null)
            {
                path = parent.NotFormattedText + "\\" + path;
                parent = parent.Parent;
            }

            return path;
        }

        private string FormatToolTipToFullInstrumentName(string tooltip)
        {
            return string.IsNullOrWhiteSpace(tooltip) ? "" : "       (" + tooltip + ")";
        }
        /// <summary>
        /// For root R, child A and grandchild B, B's call collects [B, A, R]. R then raises its
        /// event, drops itself from the list and calls A.Expand, which in turn calls B.Expand.
        /// </summary>
        public void BuildExpandHierarchy(string Id, List<PortfolioExNodeMetaData> hierarchy = null)
        {
            if(hierarchy == null)
            {
                hierarchy = new List<PortfolioExNodeMetaData>();
            }
            hierarchy.Add(this);
            if(Parent != null)
            {
                Parent.BuildExpandHierarchy(Id, hierarchy);
                return;
            }
            Expand(Id, hierarchy);
        }
        public void Expand(string Id, List<PortfolioExNodeMetaData> hierarchy = null)
        {
            ExpandThis?.Invoke(Id);

            if(hierarchy != null)
            {
                // Removes the item that has just expanded (the last entry), so the next-to-last
                // entry becomes the next one to expand.
                hierarchy.RemoveAt(hierarchy.Count - 1);
                if(hierarchy.Count > 0)
                {
                    hierarchy[hierarchy.Count - 1].Expand(Id, hierarchy);
                }

            }
        }

        public delegate void ExpandThisDelegate(string treeViewId);
    }
}
