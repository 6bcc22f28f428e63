/*
 * Captures a basket preview watch's link color, selected feed key and grid style when constructed,
 * so they can be serialized with the workspace.
 */
using M4.JALVANEX.Baskets.Controls;
using System.Drawing;
using Telerik.WinControls.UI;

namespace M4
{
    [System.Serializable]
    public class JALVANEXWatchContext
    {
        public Color Color;
        public string FeedKey;
        public GridStyle GridStyle;

        public JALVANEXWatchContext(BasketPreviewWatch watch)
        {
            Color = watch.LinkColor;
            FeedKey = watch.SelectedFeedKey;
            GridStyle = watch.GetGridStyle();
        }
    }
}
