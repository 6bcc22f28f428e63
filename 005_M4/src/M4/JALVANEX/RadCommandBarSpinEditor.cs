/*
 * Wraps a Telerik spin editor element as a command bar item. The element is created and added as a
 * child in CreateChildElements, and the item re-raises the element's ValueChanged event as its
 * own. Value, Minimum and Maximum read and write that element directly, so they depend on
 * CreateChildElements having run.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Editors;

namespace M4.JALVANEX
{
    public class RadCommandBarSpinEditor : RadCommandBarBaseItem
    {

        #region Fields
        private RadSpinEditorElement _spinEditor;
        #endregion

        #region Properties

        public decimal Value
        {
            get { return _spinEditor.Value; }
            // Clamps to the current range. With Minimum 1 and Maximum 10, setting 15 stores 10 and
            // setting -3 stores 1, so set the range before the value.
            set { _spinEditor.Value = Math.Min(Math.Max(value, this.Minimum), this.Maximum); }
        }

        public decimal Maximum
        {
            get { return _spinEditor.MaxValue; }
            set { _spinEditor.MaxValue = value; }
        }

        public decimal Minimum
        {
            get { return _spinEditor.MinValue; }
            set { _spinEditor.MinValue = value; }
        }

        #endregion

        #region Events

        public event EventHandler ValueChanged;

        #endregion

        #region Creation

        #region Overrides

        /// <summary>
        /// Styles the item with the themes defined for RadCommandBarBaseItem instead of needing
        /// theme entries for this subclass.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadCommandBarBaseItem);
            }
        }

        protected override void CreateChildElements()
        {
            _spinEditor = new RadSpinEditorElement();
            _spinEditor.Margin = new Padding(0);

            _spinEditor.ValueChanged += SpinEditor_ValueChanged;

            this.Children.Add(_spinEditor);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The sender passed on is the inner spin editor element, not this item.
        /// </summary>
        private void SpinEditor_ValueChanged(object sender, EventArgs e)
        {
            if(ValueChanged != null)
                ValueChanged(sender, e);
        }

        #endregion

        #endregion

    }
}
