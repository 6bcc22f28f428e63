using System.Windows.Forms;
using System.Reflection.Emit;
using Telerik.WinControls.UI;
using static System.Net.Mime.MediaTypeNames;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Xml.Serialization;
using Telerik.WinControls;
using CustomUi.JALVANEX;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Styles;

namespace CutomUI
{
    #region m4UI.cs Enumerations
    public enum ImageVerticalPosition
    {
        Top,
        /// <summary>
        /// These three values place the image relative to half of a value, at minus one, minus half
        /// the image, or plus one.
        /// </summary>
        HalfValueMinus1,
        HalfValueMinusHalfImage,
        HalfValuePlus1,
        /// <summary>
        /// The values the dialogs name beside these: Center, Middle, MIDDLE, ImageCentered and
        /// CenterRight centre the image on the item, Bottom puts it at the item's bottom, and
        /// TOP, Stretch and Height place it at the top like Top.
        /// </summary>
        Center,
        Middle,
        MIDDLE,
        ImageCentered,
        CenterRight,
        Bottom,
        TOP,
        Stretch,
        Height
    }

    public enum Line3DStyle
    {
        /// <summary>
        /// Flat is listed first, so it is the default value of a Line3DStyle field.
        /// </summary>
        Flat,
        Inset,
        Outset
    }

    public enum LineOrientation
    {
        Horizontal,
        Vertical,
        /// <summary>
        /// DiagonalUp and DiagonalDown name a diagonal's direction; the drawing code decides which
        /// corners each joins.
        /// </summary>
        DiagonalUp,
        DiagonalDown
    }

    #endregion
}
