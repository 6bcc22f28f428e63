using System;
using System.Collections.Generic;

namespace M4
{
    /// <summary>
    /// A feed that serves news: filters, then headlines for a filter, then a story. Each request
    /// answers through its event.
    /// </summary>
    public interface INewsSupported
    {
        event Action<string> NewsTextResponse;
        event Action<string> NewsErrorResponse;
        event Action<List<NodeStructure>> NewsFiltersResponse;
        event Action<List<NewsHeader>> NewsHeadersResponse;

        void GetNewsFilters();

        void GetNewsHeaders(string filter);

        void GetNewsText(NewsHeader header);
    }
}
