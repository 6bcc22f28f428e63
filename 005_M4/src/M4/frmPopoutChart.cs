/*
 * Floating window that hosts a chart taken out of its place in the main docking layout and puts it
 * back on close. Assigning TrueParent links the window to the original container: the window
 * closes when that container is disposed, gets a title-bar label, and mirrors its own Text back to
 * it. The chart control must already be in Controls when TrueParent is set, because the label's
 * name is read from Controls[0].
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using M4.JALVANEX;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

namespace M4
{
    public class frmPopoutChart : RadForm
    {
        private Control _trueParent;
        private IContainer components = null;

        public Control TrueParent
        {
            get => _trueParent;
            set
            {
                if (value == null)
                    return;
                _trueParent = value;
                _trueParent.Disposed += (s, e) => Close();
                
                // The active document's image supplies the label icon. When that document wraps a
                // nested RadDock, the nested dock's active document title supplies the label text.
                var doc = frmMain.GInstance.DockingManager.DocumentManager.ActiveDocument as DocumentWindow;
                DocumentWindow innerDoc = null;
                if (doc != null && doc.Controls.Count > 0)
                {
                    if (doc.Controls[0] is RadDock d)
                        innerDoc = d.DocumentManager.ActiveDocument as DocumentWindow;
                }

                // The name is the chart's selected feed key, the basket name of a JALVANEX chart,
                // or empty for any other first control.
                var name = Controls.Count == 0 ? string.Empty :
                           Controls[0] is ctlChart ? (Controls[0] as ctlChart).SelectedFeedKey :
                           Controls[0] is JALVANEXChart ? (Controls[0] as JALVANEXChart)?.GetBasket().Name :
                           string.Empty;

                var lbl = new RadLabelElement
                {
                    Text = $"  {name} | {innerDoc?.Text} ",
                    Image = doc?.Image == null ? null : new Bitmap(doc.Image),
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    ImageAlignment = ContentAlignment.MiddleLeft,
                    Font = new Font(Font.FontFamily, 8),
                    BorderThickness = new Padding(2)
                };

                // The label is inserted first under a fixed child path of the title bar.
                FormElement.TitleBar.Children[2].Children[0].Children.Insert(0, lbl);

                // Update the text based on custom changes in the inner floating chart.
                if (innerDoc != null)
                {
                    innerDoc.TextChanged += (s, e) =>
                    {
                        lbl.Text = $"{name} | {innerDoc.Text}";
                    };
                }
            }
        }

        public frmPopoutChart()
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;

            Icon = IconHelper.ProgramIcon;

            // Synchronize the text property with the parent.
            TextChanged += (s, e) =>
            {
                if(TrueParent != null)
                    TrueParent.Text = Text;
            };
        }

        /// <summary>
        /// Moves the hosted chart back to TrueParent before the form closes; setting Parent also
        /// takes it out of this form. For a TableLayoutPanel, the parent's control at index 4 is
        /// removed after the chart is re-added. Otherwise the parent's first control is removed
        /// before the chart goes back.
        /// </summary>
        private void frmPopoutChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TrueParent is TableLayoutPanel)
            {
                Controls[0].Parent = TrueParent;
                TrueParent.Controls.RemoveAt(4);
            }
            else if (TrueParent != null && Controls[0] != null)
            {
                if (TrueParent.Controls.Count > 0)
                    TrueParent.Controls.RemoveAt(0);
                Controls[0].Parent = TrueParent;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmPopoutChart));
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // frmPopoutChart
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(605, 363);
            this.Name = "frmPopoutChart";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Chart";
            this.ThemeName = "Office2010Black";
            this.FormClosing += new FormClosingEventHandler(this.frmPopoutChart_FormClosing);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
