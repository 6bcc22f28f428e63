/*
 * Key for the SVA study cache; two keys are equal when both symbol and data feed match exactly,
 * case-sensitively.
 */
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using System.Collections.Generic;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartTools.SVAIndicators
{
    public class SVARequest
    {
        public string Symbol { get; set; }
        public string DataFeed { get; set; }


        public override bool Equals(object other)
        {
            bool isEqual = false;
            if (other is SVARequest)
            {
                SVARequest r = (other as SVARequest);
                isEqual = (Symbol == r.Symbol && DataFeed == r.DataFeed);
            }
            return isEqual;
        }

        /// <summary>
        /// Combines the same two strings that Equals compares, with null strings hashing to zero,
        /// so equal requests share a hash. Changing either property after the object is used as a
        /// key would break lookups.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1967359966;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DataFeed);
            return hashCode;
        }
    }
}
