using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M4
{
    /// <summary>
    /// Named templates kept in memory by name and saved as one XML list in the manager's file.
    /// Get, Templates and the change event hand out the stored instances themselves.
    /// </summary>
    public class TemplatesManager<T> where T : class, ITemplate
    {
        private readonly IFileManager _fileManager;
        protected SerializationManager<List<T>> _serializationManager;
        private readonly Dictionary<string, T> _templates = new Dictionary<string, T>();

        public event Action<string, T> TemplateChanged;

        public TemplatesManager(IFileManager fileManager)
        {
            _fileManager = fileManager;
            _serializationManager = new SerializationManager<List<T>>();
        }

        public List<T> Templates
        {
            get { lock (_templates) return _templates.Values.ToList(); }
        }

        public List<string> TemplatesKeys
        {
            get { lock (_templates) return _templates.Keys.ToList(); }
        }

        /// <summary>
        /// Null when no template has this name.
        /// </summary>
        public T Get(string name)
        {
            T template = null;
            if (name != null)
                lock (_templates) _templates.TryGetValue(name, out template);
            return template;
        }

        public void Add(string name, T template)
        {
            Update(name, template);
        }

        public void Update(string name, T template)
        {
            lock (_templates) _templates[name] = template;
            TemplateChanged?.Invoke(name, template);
        }

        public void Remove(string name)
        {
            bool removed;
            lock (_templates) removed = _templates.Remove(name);
            if (removed)
                TemplateChanged?.Invoke(name, null);
        }

        /// <summary>
        /// A missing or unreadable file keeps the templates already held.
        /// </summary>
        public void Load()
        {
            var templates = _serializationManager.FromXml(_fileManager.LoadXml());
            if (templates == null)
                return;
            lock (_templates)
            {
                _templates.Clear();
                foreach (var template in templates.Where(t => t?.Name != null))
                    _templates[template.Name] = template;
            }
        }

        public void Save()
        {
            _fileManager.SaveXml(_serializationManager.ToXml(Templates));
        }
    }
}
