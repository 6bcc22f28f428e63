/*
 * Manages ticker templates. The base manager handles the full template list. This class also keeps
 * a "last used" template in its own file and a default template read from
 * PathConstants.DefaultTickerTemplates. GetLastTemplate falls back from last to default to
 * TickerTemplate.Default. Any non-null change raises TickerTemplateChanged.
 */
using System;
using System.IO;

namespace M4.Trading.Base.Helpers
{
    public class TickerTemplatesManager : TemplatesManager<Controls.TickerTemplate>
    {
        private Controls.TickerTemplate _lastTemplate = null;
        private IFileManager _fileManager = null;
        private SerializationManager<Controls.TickerTemplate> _lastTemplateSerializer = null;

        private Controls.TickerTemplate _defaultTemplate = null;

        /// <summary>
        /// Raised only for non-null templates, by ChangeLastTemplate and by a successful
        /// LoadLastTemplate.
        /// </summary>
        public event Action<Controls.TickerTemplate> TickerTemplateChanged;

        public TickerTemplatesManager(IFileManager lastTemplateFM, IFileManager allTemplatesFM) : base(allTemplatesFM)
        {
            _fileManager = lastTemplateFM;
            _lastTemplateSerializer = new SerializationManager<Controls.TickerTemplate>();

            // Loaded once at construction; if loading fails, _defaultTemplate stays null and the
            // fallback chain skips it.
            LoadDefaultTemplate();
        }
        public Controls.TickerTemplate GetLastTemplate()
        {
            // Loads lazily on first use; if the file yields no template, each later call tries
            // loading again.
            if (_lastTemplate == null) LoadLastTemplate();
            return _lastTemplate ?? _defaultTemplate ?? Controls.TickerTemplate.Default;
        }
        public void ChangeLastTemplate(Controls.TickerTemplate template)
        {
            if (template != null)
            {
                _lastTemplate = template;
                TickerTemplateChanged?.Invoke(template);
            }
        }

        public void SaveLastTemplate()
        {
            // Serializes whatever _lastTemplate holds at the time of the call.
            var strXml = _lastTemplateSerializer.ToXml(_lastTemplate);
            _fileManager.SaveXml(strXml);
        }

        public void LoadLastTemplate()
        {
            var strXml = _fileManager.LoadXml();
            var template = _lastTemplateSerializer.FromXml(strXml);
            // A null result from FromXml is ignored by ChangeLastTemplate, so the current template
            // is kept and no event fires.
            ChangeLastTemplate(template);
        }

        public void LoadDefaultTemplate()
        {
            // Exceptions are swallowed, so a missing or unreadable default file just leaves no
            // default.
            try
            {
                var path = Path.Combine(PathConstants.DefaultTickerTemplates, $"DefaultTickerTemplate.xml");
                var strXml = new FileManager(path).LoadXml();
                _defaultTemplate = _lastTemplateSerializer.FromXml(strXml); ;
            }
            catch (Exception) { }
        }
    }
}
