/*
 * Tree node for a lazily filled tree: each ExxNode keeps its logical children in Childs, an
 * ExxNodeList that links them back through ExtendedParent, apart from the visible Nodes
 * collection. On construction a node gets one "..." placeholder tagged "dummy" so that it shows as
 * expandable. ShowNodes or TryShowNodes(true) later swap the placeholder for the real children and
 * set NodesFilled. GetFullExtendedPath walks the ExtendedParent links to build a backslash path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using CustomUi.Components;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;
using ContextMenu = Telerik.WinControls.UI.RadContextMenu;



namespace M4
{
    public class ExxNode : RadTreeNode
	{
        public ExxNodeList Childs;
        public ExxNode ExtendedParent;
        public bool NodesFilled;
        public InstrumentPanelEntityType InstrumentPanelNodeType;
        public TimePeriod TimeFrame;
        public string FormattedText;
        public string NotFormattedText;
        
        public object data, data1;

		public string TextHelp;

        public ExxNode()
        {
            InstrumentPanelNodeType = InstrumentPanelEntityType.Any;
            Childs = new ExxNodeList(this);
            TryShowNodes();
        }

        public ExxNode(string name, InstrumentPanelEntityType nodeType):base(name)
        {
            NotFormattedText = name;
            FormattedText = name;
            Childs = new ExxNodeList(this);
            InstrumentPanelNodeType = nodeType;
            TryShowNodes();
        }

        public ExxNode(string name, List<ExxNode> childs, InstrumentPanelEntityType nodeType):base(name)
        {
            NotFormattedText = name;
            FormattedText = name;
            Childs = new ExxNodeList(this);
            Childs.AddRange(childs);
            InstrumentPanelNodeType = nodeType;
            TryShowNodes();
        }

        /// <summary>
        /// Replaces whatever is visible with Childs. A "dummy"-tagged entry in Childs is dropped
        /// only when real children sit beside it; if it is the only child, it stays and is shown.
        /// </summary>
        public void ShowNodes()
        {
			// Clear all nodes to remove the dummy node if has been added
			Nodes.Clear( );

			// Check if the only node is a dummy node we remove it because it means we already loaded the nodes afterwards
	        ExxNode dummyNode = Childs.FirstOrDefault(x => x.Tag != null && x.Tag.ToString( ) == "dummy");
			if ( dummyNode != null && Childs.Count > 1 )
				Childs.Remove( dummyNode );

			// Now we add the nodes that we already have
            Nodes.AddRange(Childs.ToArray());

			// Now mark that all nodes loaded complete
            NodesFilled = true;
        }

        /// <summary>
        /// Starts true, because field initializers run before the constructor body. It is cleared
        /// once the placeholder is added, so a node gets at most one placeholder.
        /// </summary>
        private bool _initializedDummy = true;
        public void TryShowNodes(bool beforeExpand = false)
		{
			// During construction Tag is still null, so only the node type decides there; the Tag
			// check matters on later calls.
			if ( Tag is ManagerSymbol || InstrumentPanelNodeType.HasFlag( InstrumentPanelEntityType.Symbol ) )
			{
				return;
			}

			// Fills the node only when the single visible node is the placeholder, so a repeated
			// call before expanding does nothing here.
			if ( beforeExpand && Nodes.Count == 1 && Nodes [ 0 ].Tag != null && Nodes [ 0 ].Tag.ToString( ) == "dummy" )
			{
				Nodes.Clear();

                // Childless children lose their own placeholder and are marked filled, so they
                // show no expand arrow.
                foreach (var child in Childs.Where(child => child.Childs.Count == 0))
                {
	                child.Nodes.Clear( );

	                // Mark that all nodes loaded complete
	                child.NodesFilled = true;
                }

				Nodes.AddRange( Childs.ToArray() );
				NodesFilled = true;
			}

			if ( _initializedDummy && !beforeExpand )
			{
				Nodes.Add( new RadTreeNode("...") { Tag = "dummy" } );
		        _initializedDummy = false;
	        }
        }

        /// <summary>
        /// For C under B under A, includeCurrent true gives "A\B\C" and false gives "A\B\", with a
        /// trailing backslash.
        /// </summary>
        public string GetFullExtendedPath(bool includeCurrent)
        {
            string path = "";
            if (includeCurrent)
                path = Text;

            var parent = ExtendedParent;
            while(parent != null)
            {
                path = parent.Text + "\\" + path;

                parent = parent.ExtendedParent;
            }

            return path;
        }
	}

    /// <summary>
    /// Child list of an ExxNode. Add and AddRange set ExtendedParent to the owner, while Insert and
    /// the indexer setter leave it unchanged. Changes here never touch the visible Nodes.
    /// </summary>
    public class ExxNodeList : IEnumerable<ExxNode>
    {
        readonly List<ExxNode> _nodes = new List<ExxNode>();
        readonly ExxNode _parent;

        public ExxNodeList(ExxNode parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Every node in the collection must be an ExxNode, or the cast throws. The owner is taken
        /// from the first node's ExtendedParent and stays null for an empty collection.
        /// </summary>
        public ExxNodeList(RadTreeNodeCollection collection)
        {
            ExxNode node = collection.Count > 0 ? collection[0] as ExxNode : null;

            if (node != null)
                _parent = node.ExtendedParent;

            foreach (RadTreeNode child in collection)
            {
                _nodes.Add((ExxNode)child);
            }
        }

        public void Add(ExxNode node)
        {
            node.ExtendedParent = _parent;
            _nodes.Add(node);
        }

        /// <summary>
        /// Reassigns ExtendedParent on every node in the list, not only on the newly added ones.
        /// </summary>
        public void AddRange(IEnumerable<ExxNode> collection)
        {
            _nodes.AddRange(collection);
            foreach (ExxNode node in _nodes)
            {
                node.ExtendedParent = _parent;
            }
        }

        public void Insert(ExxNode node, int index)
        {
            _nodes.Insert(index, node);
        }

        public void Remove(ExxNode node)
        {
            _nodes.Remove(node);
        }

        public void RemoveAt(int index)
        {
            _nodes.RemoveAt(index);
        }

        public void Clear()
        {
            _nodes.Clear();
        }

        public int Count { get { return _nodes.Count; } }

        public IEnumerator<ExxNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ExxNode this[int index]
        {
            get { return _nodes[index]; }
            set { _nodes[index] = value; }
        }
    }

	/// <summary>
	/// Serializable directory record that nests to any depth through ChildDirectories and lists
	/// file names in Files.
	/// </summary>
	[Serializable]
	public class DirectoryData
	{
		public string Name;
		public string Custodian;
		public string ShowName;
		public List<DirectoryData> ChildDirectories;
		public List<string> Files;
	}
}
