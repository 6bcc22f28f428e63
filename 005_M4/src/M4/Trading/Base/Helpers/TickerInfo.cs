/*
 * Describes an instrument's feed, symbol and price-precision settings, stored as XML attributes,
 * with a composite key and a member-wise copy.
 */
using System;
using System.Xml.Serialization;

namespace M4.Trading.Base.Helpers
{
    public class TickerInfo : ITemplate, ICloneable
    {

        /// <summary>
        /// Built as FeedName|Symbol: feed A with symbol B gives A|B, and a null feed gives |B.
        /// XmlIgnore keeps this derived value out of the attributes.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get
            {
                return FeedName + "|" + Symbol; 
            }
        }

        [XmlAttribute]
        public string Symbol { get; set; }

        [XmlAttribute]
        public string FeedName { get; set; }

        [XmlAttribute]
        public int Decimals { get; set; }

        [XmlAttribute]
        public int PipFraction { get; set; }

        [XmlAttribute]
        public int Pip { get; set; }

        [XmlAttribute]
        public int BigFigure { get; set; }

        /// <summary>
        /// Every member is a string or an int, so this member-wise copy shares nothing mutable with
        /// the original.
        /// </summary>
        public object Clone()
        {
            return new TickerInfo
            {
                Symbol = Symbol,
                FeedName = FeedName,
                Decimals = Decimals,
                PipFraction = PipFraction,
                Pip = Pip,
                BigFigure = BigFigure
            };
        }
    }
}
