/*
 * Shows one numbered level line as a row with a display check box and a button that opens a
 * line-properties dialog. The public constructor gives the row its own LineProperties, cloned from
 * a previous selection or built from defaults. Ticking the box writes Display straight into
 * LineProperties, while a style returned by the dialog replaces LineSelection and raises
 * ObjectLevelLineClick for the owner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Properties;

namespace M4 {
    public partial class ctlObjectLevelLineProps : UserControl {
        public LevelLineSelection LineProperties { get; protected set; }

        public delegate void ObjectLevelLineClickDelegate(ctlObjectLevelLineProps sender);

        public event ObjectLevelLineClickDelegate ObjectLevelLineClick;

        /// <summary>
        /// Leaves LineProperties unset, so a derived class must assign it before the check box or
        /// button is used.
        /// </summary>
        protected ctlObjectLevelLineProps() {
            InitializeComponent();
        }

        public ctlObjectLevelLineProps(int lineNum, LevelLineSelection prevLineProperties = null) {
            InitializeComponent();
            lblLineNum.Text = $@"Line {lineNum}:";
            if (prevLineProperties != null) {
                LineProperties = (LevelLineSelection) prevLineProperties.Clone();
            } else {
                LineProperties = new LevelLineSelection(){Display = false, Value = 0, Text = @"0", LineSelection = new LevelLinePropsSelection(){Bold = false, Color = Color.AliceBlue, Font = "Calibri", FontSize = 12, Italic = false,
                    LineStyle = System.Drawing.Drawing2D.DashStyle.Solid, LineWeight = 1, Underline = false, DisplayOnYAxis = true, LabelForegroundColor = Color.AliceBlue}};
            }
            // Comes after LineProperties is assigned because the CheckStateChanged handler writes
            // into it.
            chbDisplay.Checked = LineProperties.Display;
        }

        private void btnModifyLine_Click(object sender, EventArgs e) {
            LevelLinePropsSelection selectedProperties = new LevelLinePropertiesDialog(LineProperties.LineSelection).GetLinePropsSelection();
            // A null dialog result leaves the line unchanged and raises no event.
            if (selectedProperties != null) {
                LevelLinePropsSelection newProperties = selectedProperties.Clone() as LevelLinePropsSelection;
                if (newProperties != null) {
                    LineProperties.LineSelection = newProperties;
                    ObjectLevelLineClick?.Invoke(this);
                }
            }
        }

        /// <summary>
        /// Wired to CheckStateChanged, so it runs whenever the check state changes, including when
        /// the constructor sets it.
        /// </summary>
        private void chbDisplay_CheckedChanged(object sender, EventArgs e) {
            LineProperties.Display = chbDisplay.IsChecked;
        }
    }
}
