/*
 * Plain data holders. NodeStructure forms a named tree where each node owns its child list and an
 * untyped tag. NewsHeader pairs display strings with full item objects.
 */
using System.Collections.Generic;

namespace M4
{
    [System.Serializable]
    public class NodeStructure
    {
        public string Name;
        public List<NodeStructure> Childs;
        public object Tag;

        public NodeStructure(string name = "")
        {
            Name = name;
            // Childs starts empty, not null, so children can be added at once.
            Childs = new List<NodeStructure>();
        }
    }
    
    public class NewsHeader
    {
        public List<string> ViewItem;
        public List<object> FullItem;
        public object Tag;
        
        public NewsHeader()
        {
            ViewItem = new List<string>();
            FullItem = new List<object>();
        }
    }
}
