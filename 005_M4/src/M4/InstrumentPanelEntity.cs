/*
 * EF-mapped row of the instrument panel tree: a self-referencing entity with Id, Name, a type flag
 * mask, a unique tag, JSON Data, a tooltip and ParentId/Parent/Childs navigation. FormattedText is
 * not stored; the Name and ToolTip setters rebuild it. The ExpandThis and CheckThis events let
 * ExNodes showing this entity react, with BuildExpandHierarchy and Expand walking the parent chain
 * from the root down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace M4
{
    public class InstrumentPanelEntity
    {
        #region GENERATED FIELDS

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        /// <summary>
        /// Both setters rebuild FormattedText, so it ends up correct whichever of Name and ToolTip
        /// EF assigns first.
        /// </summary>
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;

                string toolTipText = FormatToolTipToFullInstrumentName(ToolTip);
                FormattedText = _name + toolTipText;
            }
        }

        /// <summary>
        /// Combined flags; test members with HasBitFlag.
        /// </summary>
        public InstrumentPanelEntityType Type { get; set; } // mask

        public InstrumentPanelEntityUniqueTag UniqueTag { get; set; }

        /// <summary>
        /// JSON that ExNode parses into a CommonObjects.ManagerSymbol for its Tag.
        /// </summary>
        public string Data { get; set; }

        private string _toolTip;
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;

                string toolTipText = FormatToolTipToFullInstrumentName(_toolTip);
                FormattedText = Name + toolTipText;
            }
        }

        [ForeignKey("Parent")]
        public int? ParentId { get; set; }
        /// <summary>
        /// virtual lets EF supply lazy-loading proxies for Parent and Childs.
        /// </summary>
        public virtual InstrumentPanelEntity Parent { get; set; }
        public virtual List<InstrumentPanelEntity> Childs { get; set; }


        #endregion
        #region CALCULATED FIELDS

        [NotMapped]
        public string FormattedText { get; private set; }

        #endregion
        #region BELLOW ARE EXTENDED MODEL (NOT STORED FIELDS, CALCULATED DURING INIT)

        public event TreeIdDelegate ExpandThis;
        public event TreeIdDelegate CheckThis;

        #endregion

        /// <summary>
        /// Collects this entity up to the root, then Expand fires from the root down; for C under B
        /// under A the events fire A, B, C.
        /// </summary>
        public void BuildExpandHierarchy(string Id, List<InstrumentPanelEntity> hierarchy = null)
        {
            if (hierarchy == null)
                hierarchy = new List<InstrumentPanelEntity>();

            hierarchy.Add(this);

            if (Parent != null)
                Parent.BuildExpandHierarchy(Id, hierarchy);
            else
                Expand(Id, hierarchy);
        }

        public void Expand(string Id, List<InstrumentPanelEntity> hierarchy = null)
        {
            ExpandThis?.Invoke(Id);

            if (hierarchy != null)
            {
                hierarchy.RemoveAt(hierarchy.Count - 1);

                if (hierarchy.Count > 0)
                    hierarchy[hierarchy.Count - 1].Expand(Id, hierarchy);
            }
        }

        /// <summary>
        /// Raises CheckThis for this entity only; ancestors are not expanded here.
        /// </summary>
        public void Check(string Id)
        {
            CheckThis?.Invoke(Id);
        }

        private string FormatToolTipToFullInstrumentName(string tooltip)
        {
            if (!string.IsNullOrWhiteSpace(tooltip))
            {
                return "       (" + tooltip + ")";
            }

            return "";
        }

        public delegate void TreeIdDelegate(string treePanelId);
    }
}
