/*
 * A serializable tree of named nodes, each with an optional value and its children keyed by
 * string, so a parent can hold only one child per key.
 */
using System;
using System.Collections.Generic;

namespace M4
{
    [Serializable]
    public class UniqueChildsNode
    {
        public string Name;
        public object Value;

        /// <summary>
        /// A node whose value was left unset or set to null reports no value.
        /// </summary>
        public bool HasValue => Value != null;

        public Dictionary<string, UniqueChildsNode> Childs = new Dictionary<string, UniqueChildsNode>();

        public UniqueChildsNode()
        {

        }

        public UniqueChildsNode(string name)
        {
            Name = name;
        }

        public UniqueChildsNode(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }
}
