/*
 * In-memory tree model behind ExNode: each instance holds display texts, type flags, a child list,
 * a parent link and optionally the ExNode currently showing it. Children live in an
 * ExNodeMetaDataList, which sets each child's Parent and Index; AddChild and Remove mirror changes
 * into the live node once that node has been filled. BuildExpandHierarchy climbs to the root, then
 * Expand fires ExpandThis from the root downwards, so ancestors expand before their descendants.
 */
using System.Collections.Generic;

namespace M4
{
    public class ExNodeMetaData
    {
        public ExNode Node { get; set; }

        private string _notFormattedText;
        public string FormattedText { get; private set; }

        /// <summary>
        /// Both setters rebuild FormattedText as name plus bracketed tooltip; name "ES" with
        /// tooltip "E-mini" gives "ES       (E-mini)", and an empty tooltip adds nothing.
        /// </summary>
        public string NotFormattedText
        {
            get
            {
                return _notFormattedText;
            }
            set
            {
                _notFormattedText = value;

                string notFormattedText = FormatToolTipToFullInstrumentName(ToolTipText);
                FormattedText = NotFormattedText + notFormattedText;
            }
        }

        private string _toolTipText;
        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;

                string toolTipText = FormatToolTipToFullInstrumentName(_toolTipText);
                FormattedText = NotFormattedText + toolTipText;
            }
        }

        public ExNodeMetaDataList Childs;
        public ExNodeMetaData Parent;

        public InstrumentPanelEntityType IPNType;

        public TimePeriod TimeFrame;

        public object Tag;

        private int _index;
        /// <summary>
        /// While a node is attached, its live tree position wins; otherwise the value stored by the
        /// owning list is returned.
        /// </summary>
        public int Index
        {
            get
            {
                if (Node != null)
                    return Node.Index;

                return _index;
            }
            set { _index = value; }
        }

        public bool Show = true;

        public event ExpandThisDelegate ExpandThis;

        public ExNodeMetaData(string name, InstrumentPanelEntityType nodeType)
        {
            this.NotFormattedText = name;
            this.FormattedText = name;
            this.Childs = new ExNodeMetaDataList(this);

            this.IPNType = nodeType;
        }

        public ExNodeMetaData(string name, List<ExNodeMetaData> childs, InstrumentPanelEntityType nodeType)
        {
            this.NotFormattedText = name;
            this.FormattedText = name;
            // The list is created with this as owner before AddRange, so every added child gets
            // Parent set to this.
            this.Childs = new ExNodeMetaDataList(this);
            this.Childs.AddRange(childs);

            this.IPNType = nodeType;
        }

        /// <summary>
        /// If the node has not been filled yet, the child appears later when the placeholder is
        /// replaced on expand.
        /// </summary>
        public void AddChild(ExNodeMetaData meta)
        {
            Childs.Add(meta);
            if (Node != null && Node.NodesFilled)
            {
                Node.Nodes.Add(new ExNode(meta, Node.TreePanel));
            }
        }

        /// <summary>
        /// Needs a non-null Parent; uses the stored _index for both Parent.Childs and
        /// Parent.Node.Nodes, so both must share the same order. The tree node is unchecked before
        /// removal.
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
            string res = "";

            if (includeCurrent)
            {
                res = NotFormattedText;
            }

            for (ExNodeMetaData p = Parent; p != null; p = p.Parent)
            {
                res = p.NotFormattedText + "\\" + res;
            }

            return res;
        }

        private string FormatToolTipToFullInstrumentName(string tooltip)
        {
            if (!string.IsNullOrWhiteSpace(tooltip))
            {
                return "       (" + tooltip + ")";
            }

            return "";
        }


        /// <summary>
        /// For C under B under root A, the list becomes [C, B, A]; A fires first and is removed,
        /// then B, then C.
        /// </summary>
        public void BuildExpandHierarchy(string Id, List<ExNodeMetaData> hierarchy = null)
        {
            if (hierarchy == null)
                hierarchy = new List<ExNodeMetaData>();

            hierarchy.Add(this);

            if (Parent != null)
                Parent.BuildExpandHierarchy(Id, hierarchy);
            else
                Expand(Id, hierarchy);
        }

        public void Expand(string Id, List<ExNodeMetaData> hierarchy = null)
        {
            // Fires before the list is trimmed, so each level raises its event before the next,
            // deeper level.
            ExpandThis?.Invoke(Id);

            if (hierarchy != null)
            {
                hierarchy.RemoveAt(hierarchy.Count - 1);

                if (hierarchy.Count > 0)
                    hierarchy[hierarchy.Count - 1].Expand(Id, hierarchy);
            }
        }

        public delegate void ExpandThisDelegate(string treeViewId);
    }
}
