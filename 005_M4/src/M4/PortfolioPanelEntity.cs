/*
 * Stores one portfolio panel tree item for Entity Framework: a database-generated Id, a
 * self-reference through ParentId, Parent and Childs, a name, type, unique tag, data string and
 * tooltip. FormattedText is not mapped and is recomputed whenever Name or ToolTip changes. The
 * ExpandThis and CheckThis events let UI nodes expand or check themselves, and
 * BuildExpandHierarchy raises expansion from the root downward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace M4
{
    public class PortfolioPanelEntity
    {
        private string _name;
        private string _toolTip;

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                string toolTip = FormatToolTipToFullInstrumentName(ToolTip);
                // For name "X" and tooltip "Y" this gives "X" plus seven spaces and "(Y)"; a blank
                // tooltip gives just "X".
                FormattedText = _name + toolTip;
            }
        }
        public InstrumentPanelEntityType Type { get; set; }
        public InstrumentPanelEntityUniqueTag UniqueTag { get; set; }
        
        public string Data { get; set; }
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                string toolTip = FormatToolTipToFullInstrumentName(_toolTip);
                FormattedText = Name + toolTip;
            }
        }
        /// <summary>
        /// Links ParentId to the Parent navigation property; root items have a null ParentId.
        /// </summary>
        [ForeignKey("Parent")]
        public int? ParentId { get; set; }
        /// <summary>
        /// The navigation properties are virtual, which Entity Framework needs in order to
        /// lazy-load them.
        /// </summary>
        public virtual PortfolioPanelEntity Parent { get; set; }

        public virtual List<PortfolioPanelEntity> Childs { get; set; }

        [NotMapped]
        public string FormattedText { get; private set; }

        public event TreeIdDelegate ExpandThis;
        public event TreeIdDelegate CheckThis;

        /// <summary>
        /// Walks Parent links to the root and then expands downward, so each ancestor expands
        /// before its child.
        /// </summary>
        public void BuildExpandHierarchy(string Id, List<PortfolioPanelEntity> hierarchy = null)
        {
            if (hierarchy == null)
            {
                hierarchy = new List<PortfolioPanelEntity>();
            }
            hierarchy.Add(this);
            if (Parent != null)
            {
                Parent.BuildExpandHierarchy(Id, hierarchy);
                return;
            }
            Expand(Id, hierarchy);
        }
        public void Expand(string Id, List<PortfolioPanelEntity> hierarchy = null)
        {
            ExpandThis?.Invoke(Id);

            if (hierarchy != null)
            {
                hierarchy.RemoveAt(hierarchy.Count - 1);
                if (hierarchy.Count > 0)
                {
                    hierarchy[hierarchy.Count - 1].Expand(Id, hierarchy);
                }

            }
        }

        /// <summary>
        /// Raises CheckThis with a panel id; only subscribers whose panel matches that id react.
        /// </summary>
        public void Check(string Id)
        {
            CheckThis?.Invoke(Id);
        }

        private string FormatToolTipToFullInstrumentName(string tooltip)
        {
            return string.IsNullOrWhiteSpace(tooltip) ? "" : "       (" + tooltip + ")";
        }

        public delegate void TreeIdDelegate(string treePanelId);
    }
}
