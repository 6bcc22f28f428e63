/*
 * Two small data holders: per-custodian buy and sell side strings, and an integer id paired with a
 * name.
 */
using System;
using System.Data.Entity;
using System.Xml.Serialization;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    [Serializable]
    public class TradeType
    {
        public int Custodian_ID { get; set; }
        public string BuySide { get; set; }
        public string SellSide { get; set; }
    }

    public class IdNumberWithName
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
