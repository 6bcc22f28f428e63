/*
 * Bundles what one download needs: the feed name, the symbols with their price data, the chart
 * selection and how dates are aligned. GetJALVANEX builds one per benchmark, passing the basket's
 * feed name and DataStructure and the caller's selection.
 */
using CommonObjects;
using System.Collections.Generic;
using M4.JALVANEX.Baskets;

namespace M4.JALVANEX.Base.Helpers
{
    /// <summary>
    /// Parameters for one history-plus-JALVANEX download. Symbols is null unless supplied.
    /// </summary>
    public class JALVANEXRequest
    {
        public string FeedName { get; set; }
        public int MaxTrailLength { get; set; }
        /// <summary>
        /// ArrangeHistory handles None the same way as FillGaps.
        /// </summary>
        public DataStructure DataStructure { get; set; }
        public List<JALVANEXSymbolDescription> Symbols { get; set; }
        public JALVANEXChartSelection Selection { get; set; }

        public JALVANEXRequest(string feedName, 
                          List<JALVANEXSymbolDescription> symbols = null, 
                          JALVANEXChartSelection selection = null, 
                          DataStructure dataStructure = DataStructure.None,
                          int maxTrailLength = 500)
        {
            FeedName = feedName;
            Symbols = symbols;
            Selection = selection;
            MaxTrailLength = maxTrailLength;
            DataStructure = dataStructure;
        }
    }
}
