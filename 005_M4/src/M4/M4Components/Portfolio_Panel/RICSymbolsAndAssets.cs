/*
 * Plain data holders that pair a list of assets with a list of symbol records and contain no
 * logic; both lists start empty rather than null, so callers can add items without checking.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System;

namespace M4.M4Components.Portfolio_Panel
{
    [System.Serializable]
    public class RICSymbolsAndAssets
    {
        public List<Asset> Assets { get; set; } = new List<Asset>();
        public List<RICSymbolWithInstrumentType> Symbols { get; set; } = new List<RICSymbolWithInstrumentType>();

    }

    [System.Serializable]
    public class Asset
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }
    }

    public class RICSymbolWithInstrumentType
    {
        public int RICId { get; set; }
        public string RIC { get; set; }
        public string Name { get; set; }
        public int AssetId { get; set; }
        public string Instrument { get; set; }
        /// <summary>
        /// Nothing here sorts by this value, so any ordering is left to the code that reads these
        /// records.
        /// </summary>
        public int DisplayOrderId { get; set; }
    }
}
