/*
 * Edits the display settings of one study as a single table row: a show-on-chart box, the study
 * name, plot style, line dash style, thickness, and line and label colors. The constructor fills
 * both style lists and then loads the given settings through SetProperties. ToSVAProperties reads
 * the current control state back into a new settings object. Both directions select list items by
 * position, so they depend on the items being added in enum order, as the constructor does.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using M4.ChartTools.CustomIndicatorMenu;

namespace M4.Chart.ChartTools.SVAIndicators.Controls
{
    public partial class SVAStudyPropertiesRow : UserControl
    {
        public string StudyName
        {
            get { return lblStudyName.Text; }
        }

        /// <summary>
        /// Sets the name column width to the label font's point size times the value; for example,
        /// a 9-point font and 20 give 180. Zero or negative values leave the width unchanged.
        /// </summary>
        public int StudyNameColumnSize
        {
            set
            {
                if (value > 0)
                {
                    tlpProperties.ColumnStyles[1].Width = lblStudyName.Font.SizeInPoints * value;
                }
            }
        }

        public SVAStudyPropertiesRow(string studyName, ChartTools.SVAIndicators.Helpers.SVAProperties props)
        {
            InitializeComponent();

            #region Util

            foreach (M4.ChartTools.CustomIndicatorMenu.PlotType type in Enum.GetValues(typeof(M4.ChartTools.CustomIndicatorMenu.PlotType)).Cast<M4.ChartTools.CustomIndicatorMenu.PlotType>())
            {
                cmbPlotStyle.Items.Add(new Telerik.WinControls.UI.RadListDataItem(type.ToString(), (int)type));
            }

            // Custom is skipped, and since it is the last DashStyle member, each remaining style's
            // list position equals its enum value.
            foreach (DashStyle style in Enum.GetValues(typeof(DashStyle)))
            {
                if (style != DashStyle.Custom)
                {
                    var item = new CutomUI.DropDownItem
                    {
                        Value = style.ToString(),
                        Tag = style,
                        Image = ImageManager.GetDashStyleImage(style),
                        ImageVerticalPosition = CutomUI.ImageVerticalPosition.Middle
                    };
                    cmbLStyle.Items.Add(item);
                }
            }
            #endregion

            lblStudyName.Text = studyName;
            SetProperties(props);
        }

        public void SetProperties(ChartTools.SVAIndicators.Helpers.SVAProperties props)
        {
            if (props == null)
            {
                props = new ChartTools.SVAIndicators.Helpers.SVAProperties();
            }
            cmbLStyle.SelectedIndex = (int)props.DashStyle;
            cmbPlotStyle.SelectedIndex = (int)props.PlotStyle;
            chkShowStudy.Checked = props.ShowOnChart;
            // Clamps the thickness into the spinner's range, so a stored 0 shows as the designer
            // minimum of 1.
            numThickness.Value = Math.Min(Math.Max(props.Thickness, numThickness.Minimum), numThickness.Maximum);
            // An empty color leaves the selector's current color in place.
            if (props.LineColor != Color.Empty)
            {
                pnlLineColor.Value = props.LineColor;
            }
            if (props.LabelColor != Color.Empty)
            {
                pnlLabelColor.Value = props.LabelColor;
            }
        }

        public ChartTools.SVAIndicators.Helpers.SVAProperties ToSVAProperties()
        {
            ChartTools.SVAIndicators.Helpers.SVAProperties props = new ChartTools.SVAIndicators.Helpers.SVAProperties
            {
                DashStyle = (DashStyle)cmbLStyle.SelectedIndex,
                PlotStyle = (PlotType)cmbPlotStyle.SelectedIndex,
                Thickness = (int)numThickness.Value,
                LineColor = pnlLineColor.Value,
                LabelColor = pnlLabelColor.Value,
                ShowOnChart = chkShowStudy.Checked
            };
            return props;
        }
    }
}
