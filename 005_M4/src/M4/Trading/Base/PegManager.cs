/*
 * Maps instrument symbols between data providers through parallel lists: position i in each
 * provider's list stands for the same instrument. User lists are read from and saved to a file.
 * Default lists are read-only and fetched from a formulas web service. Lookups try the user lists
 * first and fall back to the defaults. Edits go into the live user lists and raise PegChanged with
 * the provider name and its new list, or with null when a provider is removed.
 */
using M4.Trading.Base.Helpers;
using M4.Trading.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace M4.Trading.Base
{
    public class PegManager
    {
        private IFileManager _fileManager;
        /// <summary>
        /// User lists keyed by provider name; this dictionary is also the lock object for user-list
        /// access.
        /// </summary>
        private Dictionary<string, List<string>> _pegSymbols = new Dictionary<string, List<string>>();
        /// <summary>
        /// Service-supplied lists keyed by local provider name; rebuilt on each Load.
        /// </summary>
        private Dictionary<string, List<string>> _defaultPegSymbols = new Dictionary<string, List<string>>();
        private SerializationManager<List<PegSymbols>> _serializationManager;

        public event Action<string, List<string>> PegChanged;

        public PegManager(IFileManager fileManager)
        {
            _fileManager = fileManager;
            _serializationManager = new SerializationManager<List<PegSymbols>>();
        }

        /// <summary>
        /// Builds a fresh outer list on each get, but each entry shares the stored symbol list, so
        /// changes made to an entry's Symbols also change the live data.
        /// </summary>
        public List<PegSymbols> PegSymbols
        {
            get
            {
                var pegSymbols = new List<PegSymbols>();

                lock (_pegSymbols)
                {
                    foreach (var pegSymbol in _pegSymbols)
                    {
                        pegSymbols.Add(new PegSymbols(pegSymbol.Key, pegSymbol.Value));
                    }
                }

                return pegSymbols;
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, or a new empty list that is not stored when
        /// the name is unknown.
        /// </summary>
        public List<string> Get(string name)
        {
            List<string> symbols;

            lock (_pegSymbols)
            {
                _pegSymbols.TryGetValue(name, out symbols);
            }

            return symbols ?? new List<string>();
        }

        public List<string> GetDefault(string name)
        {
            List<string> symbols;

            lock (_defaultPegSymbols)
            {
                _defaultPegSymbols.TryGetValue(name, out symbols);
            }
            return symbols ?? new List<string>();
        }

        public string GetPegSymbol(string @new, string old, string oldSymbol)
        {
            if (string.IsNullOrWhiteSpace(@new) || 
                string.IsNullOrWhiteSpace(old) || 
                string.IsNullOrWhiteSpace(oldSymbol)) return null;

            var peg = GetPeg(oldSymbol, Get(old), Get(@new));

            // An empty result means the user list was shorter than needed or held a blank slot; in
            // both cases the defaults are tried.
            if (string.IsNullOrWhiteSpace(peg))
            {
                peg = GetPeg(oldSymbol, GetDefault(old), GetDefault(@new));
            }
            return peg ?? string.Empty;
        }

        /// <summary>
        /// Finds the first position of oldSymbol in oldSymbols and returns the entry at the same
        /// index in newSymbols. Example: old ["ES","NQ"], new ["ESM","NQM"], "NQ" gives "NQM".
        /// Returns string.Empty when newSymbols is too short, and null when either list is empty or
        /// the symbol isn't found.
        /// </summary>
        private static string GetPeg(string oldSymbol, List<string> oldSymbols, List<string> newSymbols)
        {
            if (oldSymbols.Count == 0 || newSymbols.Count == 0) return null;

            var count = oldSymbols.Count;
            for (var i = 0; i < count; i++)
            {
                var symbol = oldSymbols[i];
                if (symbol == oldSymbol)
                {
                    if (i >= newSymbols.Count) return string.Empty;
                    return newSymbols[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Appends symbol1 to name1's list and symbol2 to name2's list, and raises PegChanged once
        /// for each.
        /// </summary>
        public void Add(string name1, string name2, string symbol1, string symbol2)
        {
            Add(name1, symbol1);
            Add(name2, symbol2);
        }

        /// <summary>
        /// Stores the caller's list as given, replacing any previous list.
        /// </summary>
        public void Update(string name, List<string> symbols)
        {
            lock (_pegSymbols)
            {
                _pegSymbols[name] = symbols;
            }
            PegChanged?.Invoke(name, symbols);
        }

        public void Remove(string name)
        {
            bool removed = false;

            lock (_pegSymbols)
            {
                removed = _pegSymbols.Remove(name);
            }

            // Only an actual removal is announced, with a null list.
            if (removed) 
                PegChanged?.Invoke(name, null);
        }

        /// <summary>
        /// User lists load first, then the defaults; each step replaces its own dictionary's
        /// contents.
        /// </summary>
        public void Load()
        {
            LoadUserPegSymbols();
            LoadDefaultPegSymbols();
        }

        private void LoadUserPegSymbols()
        {
            var strXml = _fileManager.LoadXml();

            var pegSymbols = _serializationManager.FromXml(strXml);

            // A null result from FromXml keeps the current user lists unchanged.
            if (pegSymbols != null)
            {
                lock (_pegSymbols)
                {
                    _pegSymbols.Clear();
                    foreach (var pegSymbol in pegSymbols)
                    {
                        // For duplicate names the last entry wins; a null symbol list becomes
                        // empty.
                        _pegSymbols[pegSymbol.Name] = pegSymbol.Symbols ?? new List<string>();
                    }
                }
            }
        }

        private void LoadDefaultPegSymbols()
        {           
            lock (_defaultPegSymbols)
            {                
                _defaultPegSymbols.Clear();
            }

            // Stays null when the service call or the deserialization throws, and the defaults are
            // then left empty.
            List<SymbolInfo> pegSymbols = null;
            using (var svc = new FormulasService.Service())
            {
                try
                {
                    // The service returns raw bytes, which are read as an XML-serialized
                    // List<SymbolInfo>.
                    using (var stream = new System.IO.MemoryStream(svc.GetPegSymbols()))
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(List<SymbolInfo>));
                        pegSymbols = serializer.Deserialize(stream) as List<SymbolInfo>;
                    }
                }
                catch (Exception) { }
            }

            if (pegSymbols == null || pegSymbols.Count == 0)
            {
                return;
            }
            // Each entry appends one symbol to each provider it maps, so lists stay aligned by
            // position only where every entry names every provider.
            foreach (var pegSymbol in pegSymbols)
            {
                foreach (var mapSymbol in pegSymbol.MapSymbols)
                {
                    List<string> symbols;
                    lock (_defaultPegSymbols)
                    {
                        // The service's provider is converted to the local name, which is the key
                        // lookups use.
                        var providerName = frmMain.GetLocalProviderName(mapSymbol.Provider);
                        if (!_defaultPegSymbols.TryGetValue(providerName, out symbols))
                        {
                            symbols = new List<string>();
                            _defaultPegSymbols.Add(providerName, symbols);
                        }
                    }
                    symbols.Add(mapSymbol.Symbol);
                }
            }
        }

        /// <summary>
        /// Trims trailing blank slots from each list before saving: ["A","","B","",""] gives
        /// lastIndex 2 and removes 2 items, leaving ["A","","B"]. An all-blank list is emptied. The
        /// lists are shared, so this trimming also changes the live data.
        /// </summary>
        public void Save()
        {
            var list = PegSymbols;

            foreach (var pegSymbol in list)
            {
                if (pegSymbol.Symbols.All(s => string.IsNullOrWhiteSpace(s)))
                {
                    pegSymbol.Symbols.Clear();
                }
                else
                {
                    var lastIndex = pegSymbol.Symbols.FindLastIndex(s => !string.IsNullOrWhiteSpace(s));
                    if (lastIndex > 0 && lastIndex < pegSymbol.Symbols.Count)
                    {
                        var count = pegSymbol.Symbols.Count - lastIndex - 1;
                        pegSymbol.Symbols.RemoveRange(lastIndex + 1, count);
                    }
                }
            }

            // Serializes a snapshot taken without holding the lock.
            var strXml = _serializationManager.ToXml(list);

            _fileManager.SaveXml(strXml);
        }

        public void ChangePegSymbol(string @new, string old, string oldSymbol, string newSymbol)
        {
            if (string.IsNullOrWhiteSpace(@new) || 
                string.IsNullOrWhiteSpace(old) ||
                string.IsNullOrWhiteSpace(oldSymbol) ||
                string.IsNullOrWhiteSpace(newSymbol)) return;

            var oldPegs = Get(old);
            var newPegs = Get(@new);

            // When neither provider has a list, both start one with the pair at index 0.
            if (oldPegs.Count == 0 && newPegs.Count == 0)
            {
                Add(@new, old, newSymbol, oldSymbol);
                return;
            }

            // Get may return new unstored lists, so both are registered here before being mutated
            // below.
            lock (_pegSymbols)
            {
                _pegSymbols[old] = oldPegs;
                _pegSymbols[@new] = newPegs;
            }

            var index = oldPegs.IndexOf(oldSymbol);
            if (index < 0)
            {
                // An empty old list is padded to the new list's length so the appended symbol gets
                // a fresh index: new ["P","R"] makes old ["","","Y"] with index 2.
                if (oldPegs.Count == 0)
                {
                    while (oldPegs.Count < newPegs.Count)
                    {
                        oldPegs.Add(string.Empty);
                    }
                }
                oldPegs.Add(oldSymbol);
                index = oldPegs.Count - 1;
            }
            // Pads the new list with blanks until the index exists.
            while (index >= newPegs.Count)
            {
                newPegs.Add(string.Empty);
            }

            newPegs[index] = newSymbol;

            // Only the new provider's list is announced, though the old list may have grown too.
            PegChanged?.Invoke(@new, newPegs);
        }

        /// <summary>
        /// Creates the provider's list on first use and appends the symbol while holding the lock.
        /// </summary>
        private void Add(string name, string symbol)
        {
            List<string> symbols;

            lock (_pegSymbols)
            {
                if (!_pegSymbols.TryGetValue(name, out symbols))
                {
                    symbols = new List<string>();
                    _pegSymbols.Add(name, symbols);
                }
                symbols.Add(symbol);
            }

            PegChanged?.Invoke(name, symbols);
        }

    }

    /// <summary>
    /// Service data types deserialized by LoadDefaultPegSymbols: an instrument with the symbol each
    /// provider uses for it.
    /// </summary>
    public class SymbolInfo
    {
        public string Description { get; set; }
        public List<MapSymbolInfo> MapSymbols { get; set; }
    }

    public class MapSymbolInfo
    {
        public MapProviderInfo Provider { get; set; }
        public string Symbol { get; set; }
    }

    public class MapProviderInfo
    {
        public int ProviderId { get; set; }
        public string ProviderName { get; set; }
        public ProviderType ProviderType { get; set; }

        public MapProviderInfo() { }
        public MapProviderInfo(int providerId, string providerName, ProviderType providerType)
        {
            ProviderId = providerId;
            ProviderName = providerName;
            ProviderType = providerType;
        }
    }
}
