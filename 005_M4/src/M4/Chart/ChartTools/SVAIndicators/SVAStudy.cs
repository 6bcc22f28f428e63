/*
 * Holds one SVA line: its symbol, name, tag, target panel, date-keyed values and display settings.
 * Clone gives an independent copy of the values dictionary, and of the settings when present.
 */
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using System;
using System.Collections.Generic;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartTools.SVAIndicators
{
    public class SVAStudy
    {
        private string _symbol;
        private string _tag;

        public string Symbol
        {
            get { return _symbol; }
            // Null is ignored, so a symbol once set cannot be cleared.
            set
            {
                if (_symbol != value && value != null)
                {
                    _symbol = value;
                }
            }
        }

        public string Name { get; set; }

        public string Tag
        {
            // An empty tag falls back to Name, and that value is kept in the field; setting an
            // empty tag is ignored.
            get
            {
                if (string.IsNullOrEmpty(_tag))
                {
                    _tag = Name;
                }
                return _tag;
            }
            set
            {
                if (!string.IsNullOrEmpty(value) && _tag != value)
                {
                    _tag = value;
                }
            }
        }

        public int PanelIndex { get; set; }

        /// <summary>
        /// Values is copied into a new dictionary, so edits to the clone's values leave this study
        /// unchanged.
        /// </summary>
        public SVAStudy Clone()
        {
            SVAStudy study = new SVAStudy
            {
                Properties = this.Properties?.Clone(),
                Values = new Dictionary<DateTime, decimal>(Values),
                Name = Name,
                Symbol = Symbol,
                Tag = Tag,
                PanelIndex = PanelIndex
            };
            return study;
        }

        public Dictionary<DateTime, decimal> Values { get; set; } = new Dictionary<DateTime, decimal>();

        public SVAProperties Properties { get; set; } = new SVAProperties();
    }
}
