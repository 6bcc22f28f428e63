/*
 * Ordered child list for ExNodeMetaData that keeps each element's Parent and Index in step with
 * its position. Add, AddRange, Insert, Remove, RemoveAt and the indexer renumber elements, while
 * Clear does not touch them. A second constructor snapshots the metadata of the ExNode items in a
 * Telerik node collection.
 */
using System.Collections;
using System.Collections.Generic;
using Telerik.WinControls.UI;

namespace M4
{
    public class ExNodeMetaDataList : IEnumerable<ExNodeMetaData>
    {
        private readonly ExNodeMetaData _parent;

        private readonly List<ExNodeMetaData> _nodes = new List<ExNodeMetaData>();

        public ExNodeMetaDataList(ExNodeMetaData parent)
        {
            this._parent = parent;
        }

        /// <summary>
        /// The owner is taken from the first ExNode's metadata parent, and Index is the position in
        /// the source collection, so non-ExNode items leave gaps (ExNodes at 0 and 2 keep indexes 0
        /// and 2 in a two-item list).
        /// </summary>
        public ExNodeMetaDataList(RadTreeNodeCollection collection)
        {
            if (collection.Count > 0)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    var exNode = collection[i] as ExNode;
                    if (exNode != null && exNode.MetaData != null)
                    {
                        if (_parent == null)
                            this._parent = exNode.MetaData.Parent;

                        exNode.MetaData.Index = i;
                        _nodes.Add(exNode.MetaData);
                    }
                }
            }
        }

        public void Add(ExNodeMetaData node)
        {
            node.Parent = _parent;
            // Count before adding equals the new item's position.
            node.Index = _nodes.Count;

            this._nodes.Add(node);
        }

        /// <summary>
        /// Renumbers the whole list, not only the added items.
        /// </summary>
        public void AddRange(IEnumerable<ExNodeMetaData> collection)
        {
            this._nodes.AddRange(collection);

            for (int i = 0; i < _nodes.Count; i++)
            {
                var node = _nodes[i];
                node.Index = i;
                node.Parent = _parent;
            }
        }

        public void Insert(ExNodeMetaData node, int index)
        {
            node.Parent = _parent;
            this._nodes.Insert(index, node);
            SetupIndexes();
        }

        /// <summary>
        /// The removed item keeps its Parent; only the remaining items are renumbered.
        /// </summary>
        public void Remove(ExNodeMetaData node)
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
            this._nodes.Clear();
        }

        private void SetupIndexes()
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
                _nodes[i].Index = i;
            }
        }

        public int Count => this._nodes.Count;

        public IEnumerator<ExNodeMetaData> GetEnumerator()
        {
            return this._nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ExNodeMetaData this[int index]
        {
            get { return _nodes[index]; }
            // Sets the index but, unlike Add and Insert, leaves the new item's Parent unchanged.
            set
            {
                _nodes[index] = value;
                value.Index = index;
            }
        }
    }
}
