using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace M4.Forms.Styling
{
    /// <summary>
    /// The named cell style templates of the quote lists and scanner columns, kept in one file
    /// (binary): added, updated, removed and read by name; TemplateChanged tells of each change.
    /// </summary>
    public class GridCellTemplatesManager
    {
        private readonly FileManager _fileManager;
        private Dictionary<string, GridElementStyle> _templates = new Dictionary<string, GridElementStyle>();

        public event Action<string, GridElementStyle> TemplateChanged;

        public GridCellTemplatesManager(FileManager fileManager)
        {
            _fileManager = fileManager;
        }

        public string[] TemplatesKeys
        {
            get { return _templates.Keys.ToArray(); }
        }

        /// <summary>
        /// The template of that name, or null (also for a null name).
        /// </summary>
        public GridElementStyle Get(string name)
        {
            if (name == null)
                return null;
            _templates.TryGetValue(name, out var style);
            return style;
        }

        public void Add(string name, GridElementStyle style)
        {
            _templates[name] = style;
            TemplateChanged?.Invoke(name, style);
        }

        public void Update(string name, GridElementStyle style)
        {
            _templates[name] = style;
            TemplateChanged?.Invoke(name, style);
        }

        public void Remove(string name)
        {
            if (name != null && _templates.Remove(name))
                TemplateChanged?.Invoke(name, null);
        }

        public void Load()
        {
            var bytes = _fileManager.LoadBytes();
            if (bytes.Length == 0)
                return;
            using (var stream = new MemoryStream(bytes))
            {
                if (new BinaryFormatter().Deserialize(stream) is Dictionary<string, GridElementStyle> templates)
                    _templates = templates;
            }
        }

        public void Save()
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, _templates);
                _fileManager.SaveBytes(stream.ToArray());
            }
        }
    }
}
