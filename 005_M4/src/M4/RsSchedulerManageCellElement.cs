/*
 * Grid cell that shows five image buttons (view, delete, abort, run, edit) in place of a data
 * value. Each button stores its ManageButtonType in Tag, and one shared click handler raises
 * ManageButtonClick with that type and the cell itself. CreateChildElements builds the buttons and
 * hooks up their handlers. ArrangeOverride places them at fixed x offsets by child index, and
 * DisposeManagedResources removes the handlers. IsCompatible limits reuse of the cell to
 * RsSchedulerManageColumn in data rows.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;

namespace M4
{
    public class RsSchedulerManageCellElement : GridDataCellElement
    {
        /// <summary>
        /// All five button fields stay null until CreateChildElements runs.
        /// </summary>
        private RadButtonElement _viewButtonElement;
        private RadButtonElement _deleteButtonElement;
        private RadButtonElement _abortButtonElement;
        private RadButtonElement _runButtonElement;
        private RadButtonElement _editButtonElement;

        public RsSchedulerManageCellElement(GridViewColumn column, GridRowElement row) : base(column, row)
        {
        }

        /// <summary>
        /// Reads false before the buttons exist. Setting the value before then, or setting it to
        /// the current value, does nothing. Hiding uses Collapsed, and the fixed layout in
        /// ArrangeOverride does not move the other buttons to fill the gap.
        /// </summary>
        public bool ViewButtonVisible
        {
            get => _viewButtonElement != null && _viewButtonElement.Visibility == ElementVisibility.Visible;
            set
            {
                if (_viewButtonElement != null && value != this.ViewButtonVisible)
                {
                    _viewButtonElement.Visibility = value ? ElementVisibility.Visible : ElementVisibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The base children are created first, and then the buttons are added in the order view,
        /// delete, abort, run, edit. ArrangeOverride positions children by index, so changing this
        /// order moves the icons.
        /// </summary>
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this._viewButtonElement = new RadButtonElement()
            {
                Image = M4.Properties.Resources.View_Matrix,
                Visibility = ElementVisibility.Visible,
                TextImageRelation = TextImageRelation.Overlay,
                AutoSize = true,
                ShowBorder = false,
                Tag = ManageButtonType.View
            };
            this._deleteButtonElement = new RadButtonElement()
            {
                Image = M4.Properties.Resources.Delete_Job,
                Visibility = ElementVisibility.Visible,
                TextImageRelation = TextImageRelation.Overlay,
                AutoSize = true,
                ShowBorder = false,
                Tag = ManageButtonType.Delete
            };
            this._abortButtonElement = new RadButtonElement()
            {
                Image = M4.Properties.Resources.Stop_Job,
                Visibility = ElementVisibility.Visible,
                TextImageRelation = TextImageRelation.Overlay,
                AutoSize = true,
                ShowBorder = false,
                Tag = ManageButtonType.Abort
            };
            this._runButtonElement = new RadButtonElement()
            {
                Image = M4.Properties.Resources.Run_Job,
                Visibility = ElementVisibility.Visible,
                TextImageRelation = TextImageRelation.Overlay,
                AutoSize = true,
                ShowBorder = false,
                Tag = ManageButtonType.Run
            };
            this._editButtonElement = new RadButtonElement()
            {
                Image = M4.Properties.Resources.Edit_Job,
                Visibility = ElementVisibility.Visible,
                TextImageRelation = TextImageRelation.Overlay,
                AutoSize = true,
                ShowBorder = false,
                Tag = ManageButtonType.Edit
            };

            // The paint handler resets each button's fill after it is painted.
            this._viewButtonElement.ElementPainted += _buttonElement_ElementPainted;
            this._deleteButtonElement.ElementPainted += _buttonElement_ElementPainted;
            this._abortButtonElement.ElementPainted += _buttonElement_ElementPainted;
            this._runButtonElement.ElementPainted += _buttonElement_ElementPainted;
            this._editButtonElement.ElementPainted += _buttonElement_ElementPainted;

            this._viewButtonElement.Click += _buttonElement_Click;
            this._deleteButtonElement.Click += _buttonElement_Click;
            this._abortButtonElement.Click += _buttonElement_Click;
            this._runButtonElement.Click += _buttonElement_Click;
            this._editButtonElement.Click += _buttonElement_Click;
            this.Children.AddRange(new RadElement[] { this._viewButtonElement, this._deleteButtonElement, _abortButtonElement, _runButtonElement,
                _editButtonElement });
            
        }

        /// <summary>
        /// Handlers are removed before base disposal so the buttons no longer refer back to this
        /// cell.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            this._viewButtonElement.ElementPainted -= _buttonElement_ElementPainted;
            this._deleteButtonElement.ElementPainted -= _buttonElement_ElementPainted;
            this._abortButtonElement.ElementPainted -= _buttonElement_ElementPainted;
            this._runButtonElement.ElementPainted -= _buttonElement_ElementPainted;
            this._editButtonElement.ElementPainted -= _buttonElement_ElementPainted;

            this._viewButtonElement.Click -= _buttonElement_Click;
            this._deleteButtonElement.Click -= _buttonElement_Click;
            this._abortButtonElement.Click -= _buttonElement_Click;
            this._runButtonElement.Click -= _buttonElement_Click;
            this._editButtonElement.Click -= _buttonElement_Click;
            base.DisposeManagedResources();
        }

        public event ManageButtonClickDelegate ManageButtonClick;
        /// <summary>
        /// Tag holds a boxed ManageButtonType and is unboxed here. The cell passes itself so that
        /// the subscriber can find the row.
        /// </summary>
        private void _buttonElement_Click(object sender, System.EventArgs e)
        {
            RadButtonElement btnElement = sender as RadButtonElement;
            if (this.ManageButtonClick != null && btnElement != null)
            {
                this.ManageButtonClick(((ManageButtonType)btnElement.Tag), this);
            }
        }

        /// <summary>
        /// Forces a solid transparent fill each time a button is painted, replacing any themed fill
        /// so that only the image shows.
        /// </summary>
        private void _buttonElement_ElementPainted(object sender, PaintEventArgs e)
        {
            RadButtonElement btnElement = sender as RadButtonElement;
            if (btnElement != null)
            {
                btnElement.ButtonFillElement.GradientStyle = GradientStyles.Solid;
                btnElement.ButtonFillElement.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Runs only when exactly five children are present, placing them at y=2 and x=5, 27, 50,
        /// 75 and 100 by index. Any other count leaves the children unarranged. The full finalSize
        /// is returned either way.
        /// </summary>
        protected override SizeF ArrangeOverride(SizeF finalSize)
        {
            if (this.Children.Count == 5)
            {
                this.Children[0].Arrange(new RectangleF(5, 2, 0, 0));
                this.Children[1].Arrange(new RectangleF(27, 2, 0, 0));
                this.Children[2].Arrange(new RectangleF(50, 2, 0, 0));
                this.Children[3].Arrange(new RectangleF(75, 2, 0, 0));
                this.Children[4].Arrange(new RectangleF(100, 2, 0, 0));
            }
            return finalSize;
        }

        /// <summary>
        /// Styles this cell like an ordinary data cell.
        /// </summary>
        protected override System.Type ThemeEffectiveType => typeof(GridDataCellElement);

        /// <summary>
        /// Empty on purpose, so the bound value is never shown as text and only the buttons appear.
        /// </summary>
        protected override void SetContentCore(object value)
        {
        }

        /// <summary>
        /// The grid may reuse this element only for the manage column in data rows.
        /// </summary>
        public override bool IsCompatible(GridViewColumn data, object context)
        {
            return data is RsSchedulerManageColumn && context is GridDataRowElement;
        }

        public delegate void ManageButtonClickDelegate(ManageButtonType buttonType, GridDataCellElement cell);
    }
}
