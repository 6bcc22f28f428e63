/*
 * Stores ticker info records through the base template manager under the "TickersMapping"
 * serialization name; Get builds the lookup key as feed, bar, symbol, e.g. "F1" and "ABC" give
 * "F1|ABC".
 */
using System.Collections.Generic;

namespace M4.Trading.Base.Helpers
{
    public class TickerInfoManager : TemplatesManager<TickerInfo>
    {
        public TickerInfoManager(IFileManager fileManager) : base(fileManager)
        {
            _serializationManager = new SerializationManager<List<TickerInfo>>("TickersMapping");
        }

        public TickerInfo Get(string symbol, string feedName)
        {
            var name = FormatName(symbol, feedName);
            return Get(name);
        }

        private string FormatName(string symbol, string feedName)
        {
            return feedName + "|" + symbol;
        }
    }
}
