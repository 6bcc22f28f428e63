using System;
using System.Drawing;
using ProtoBuf;

namespace M4
{
    /// <summary>
    /// How one side (buy or sell) of an expert advisor's signals is shown: its display type, its
    /// color, and for a symbol the character and the font it is drawn in. Kept with the expert
    /// advisor in ExpertAdvisors.grf.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class EADisplayProperties
    {
        [ProtoMember(1)]
        public EADisplayType Type { get; set; }

        [ProtoIgnore]
        public Color Color { get; set; }

        /// <summary>
        /// The color as ARGB, the form it is stored in.
        /// </summary>
        [ProtoMember(2)]
        public int ColorArgb
        {
            get { return Color.ToArgb(); }
            set { Color = Color.FromArgb(value); }
        }

        [ProtoMember(3)]
        public string FontType { get; set; } = "Wingdings";

        [ProtoMember(4)]
        public string Symbol { get; set; }
    }
}
