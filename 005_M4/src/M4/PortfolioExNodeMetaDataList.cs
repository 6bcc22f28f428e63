/*
 * Keeps a parent's child metadata in order and sets each child's Parent and Index to match its
 * position. Add, AddRange, Insert, Remove and RemoveAt all reassign indexes, while Clear leaves
 * the removed items unchanged. The second constructor rebuilds a list from the current tree nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class PortfolioExNodeMetaDataList : IEnumerable<PortfolioExNodeMetaData>
    {
        private readonly PortfolioExNodeMetaData _parent;
        private readonly List<PortfolioExNodeMetaData> _nodes = new List<PortfolioExNodeMetaData>();

        public int Count
        {
            get
            {
                return _nodes.Count;
            }
        }

        public PortfolioExNodeMetaData this[int index]
        {
            get
            {
                return _nodes[index];
            }
            set
            {
                _nodes[index] = value;
                // Sets Index for the new item but leaves its Parent as it was.
                value.Index = index;
            }
        }

        public PortfolioExNodeMetaDataList(PortfolioExNodeMetaData parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Skips nodes that are not metadata-backed PortfolioExNode items. Each Index is the
        /// position in the tree collection, so [meta, plain node, meta] gives indexes 0 and 2. The
        /// parent is taken from the first metadata node and stays null for an empty collection.
        /// </summary>
        public PortfolioExNodeMetaDataList(RadTreeNodeCollection collection)
        {
            if (collection.Count > 0)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    PortfolioExNode node = collection[i] as PortfolioExNode;
                    if (node?.MetaData != null)
                    {
                        if (_parent == null)
                        {
                            _parent = node.MetaData.Parent;
                        }
                        node.MetaData.Index = i;
                        _nodes.Add(node.MetaData);
                    }
                }
            }
        }

        public void Add(PortfolioExNodeMetaData node)
        {
            node.Parent = _parent;
            // Taking Count before the add gives the new item's own position.
            node.Index = _nodes.Count;
            _nodes.Add(node);
        }

        public void AddRange(IEnumerable<PortfolioExNodeMetaData> collection)
        {
            // Renumbers and reparents every item, not only the ones just added.
            _nodes.AddRange(collection);

            for (int i = 0; i < _nodes.Count; i++)
            {
                PortfolioExNodeMetaData node = _nodes[i];
                node.Index = i;
                node.Parent = _parent;
            }
        }

        public void Insert(PortfolioExNodeMetaData node, int index)
        {
            node.Parent = _parent;
            _nodes.Insert(index, node);
            SetupIndexes();
        }

        public void Remove(PortfolioExNodeMetaData node)
        {
            _nodes.Remove(node);
            SetupIndexes();
        }

        public void RemoveAt(int index)
        {
            _nodes.RemoveAt(index);
            SetupIndexes();
        }

        public void Clear()
        {
            // Removed items keep their old Parent and Index.
            _nodes.Clear();
        }

        private void SetupIndexes()
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
                _nodes[i].Index = i;
            }
        }

        public IEnumerator<PortfolioExNodeMetaData> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
