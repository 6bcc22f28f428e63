/*
 * Compares Telerik list items by their Text alone, so two items with the same text count as equal
 * whatever else differs.
 */
using CommonObjects;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
    public class ProductComparer : IEqualityComparer<Telerik.WinControls.UI.RadListDataItem>
    {
        public bool Equals(Telerik.WinControls.UI.RadListDataItem x, Telerik.WinControls.UI.RadListDataItem y)
        {
            // String == is ordinal and case-sensitive, so "Abc" and "abc" differ.
            return x.Text == y.Text;
        }

        public int GetHashCode(Telerik.WinControls.UI.RadListDataItem obj)
        {
            // Hashing Text keeps items that Equals matches in the same bucket.
            return obj.Text.GetHashCode();
        }
    }
}
