using System;
using System.Collections.Generic;
using System.Linq;

namespace M4
{
    /// <summary>
    /// The groups of a quote list, found by position, name or id. Names and ids are unique.
    /// </summary>
    [Serializable]
    public class WatchGroupsList : List<WatchGroupInfo>
    {
        // By position: without it an int index would pick the id indexer below.
        public new WatchGroupInfo this[int index]
        {
            get { return base[index]; }
            set { base[index] = value; }
        }

        public WatchGroupInfo this[string name]
        {
            get { return this.FirstOrDefault(g => g.Name == name); }
        }

        public WatchGroupInfo this[decimal id]
        {
            get { return this.FirstOrDefault(g => g.Id == id); }
        }

        public List<string> Names
        {
            get { return this.Select(g => g.Name).ToList(); }
        }

        public List<decimal> Ids
        {
            get { return this.Select(g => g.Id).ToList(); }
        }

        public bool ContainsName(string name)
        {
            return this.Any(g => g.Name == name);
        }

        public bool ContainsId(decimal id)
        {
            return this.Any(g => g.Id == id);
        }

        public bool Remove(string name)
        {
            return RemoveAll(g => g.Name == name) > 0;
        }

        public bool Remove(decimal id)
        {
            return RemoveAll(g => g.Id == id) > 0;
        }

        /// <summary>
        /// Moves the group sourceId to the place of the group targetId: it gets an id between the
        /// target's and the next higher one, so it is listed just before the target (the list shows
        /// higher ids first). Returns the group's new id.
        /// </summary>
        public decimal Move(decimal sourceId, decimal targetId)
        {
            var source = this[sourceId];
            if (source == null || sourceId == targetId)
                return sourceId;
            var higher = this.Where(g => g.Id > targetId && g.Id != sourceId).Select(g => g.Id).DefaultIfEmpty(targetId + 2).Min();
            source.Id = (targetId + higher) / 2;
            return source.Id;
        }
    }
}
