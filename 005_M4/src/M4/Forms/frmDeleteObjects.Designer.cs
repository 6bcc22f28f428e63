using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CutomUI;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.Forms
{
    public partial class frmDeleteObjects : RadForm
    {
        private Action<string, bool> _highLightObject;
        private string _lastHighLighted;
        public frmDeleteObjects(Dictionary<string, string> annotations, Action<string, bool> highLightObject, string caption, bool deleteChartToolsWidth)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;

            if (caption != null)
            {
                Text = caption;
            }
            _highLightObject = highLightObject;
            foreach (var item in annotations)
            {
                lstbObjects.Items.Add(new ListViewDataItem()
                {
                    Text = item.Value,
                    Tag = item.Key
                });
            }
        }
      

        private void cmdOK_Click(object sender, EventArgs e)
        {
            foreach (var item in lstbObjects.CheckedItems)
            {
                _selection.Add(item.Tag.ToString());
            }

            DialogResult = DialogResult.OK;
            Close();

        }

        private List<string> _selection = new List<string>();
        public List<string> GetSelection()
        {
            ShowDialog();
            return _selection;
            
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private int _hoveredIndex = -1;

        private void frmDeleteAnnotations_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (_lastHighLighted != null)
            {
                _highLightObject(_lastHighLighted, false);
            }
        }

        private void lstbAnnotations_MouseMove(object sender, ListViewItemMouseEventArgs e)
        {
            int _hoveredIndex1 = lstbObjects.Items.IndexOf(e.Item);

            if (_hoveredIndex != _hoveredIndex1)
            {
                _hoveredIndex = _hoveredIndex1;

                if (_hoveredIndex > -1)
                {
                    string tag = lstbObjects.Items[_hoveredIndex].Tag.ToString();
                    if (_highLightObject != null)
                    {
                        if (_lastHighLighted != null)
                        {
                            _highLightObject(_lastHighLighted, false);
                        }
                        _highLightObject(tag, true);
                        _lastHighLighted = tag;
                    }
                }
            }

        }

        private void frmDeleteObjects_Load(object sender, EventArgs e)
        {

        }

        private void chbDeleteAll_CheckStateChanged(object sender, EventArgs e)
        {
            if (chbDeleteAll.Checked)
            {
                lstbObjects.CheckAllItems();
            }
        }

        private void lstbObjects_ItemCheckedChanged(object sender, ListViewItemEventArgs e)
        {
            if(chbDeleteAll.Checked && e.Item.CheckState == ToggleState.Off)
                chbDeleteAll.Checked = false;
        }
    }
}
