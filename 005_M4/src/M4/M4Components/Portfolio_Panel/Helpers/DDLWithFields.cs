using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// A drop-down list of types with the fields of the selected type below it as radio buttons.
    /// The template dialogs use one for the file side and one for the Talnetor side of a link
    /// "Type - Property".
    /// </summary>
    public class DDLWithFields : UserControl
    {
        private RadLabel lblCaption;
        private RadDropDownList cmbTypes;
        private FlowLayoutPanel pnlFields;
        private BindingList<CustodialDataImportTemplateDialog.Properties> _results;
        private bool _markLinked;

        /// <summary>
        /// Raised when the selected field changes, also when a new type clears it.
        /// </summary>
        public event Action PropertiesChanged;

        public event Action SelectedIndexChanged;

        public DDLWithFields()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Type name to its id and fields, as the template dialogs read them from the service.
        /// </summary>
        public Dictionary<string, CustomType> FileTypes { get; set; }

        /// <summary>
        /// The selected type name, or null when none is selected.
        /// </summary>
        public string Type
        {
            get { return cmbTypes.SelectedItem?.Text; }
        }

        /// <summary>
        /// Selects a type by its name; an unknown name leaves no type selected.
        /// </summary>
        public string SelectedType
        {
            get { return Type; }
            set { cmbTypes.SelectedIndex = cmbTypes.FindStringExact(value); }
        }

        public int TypeId
        {
            get { return Type != null && FileTypes != null && FileTypes.ContainsKey(Type) ? FileTypes[Type].Id : -1; }
        }

        /// <summary>
        /// The checked field name, or null when no field is checked.
        /// </summary>
        public string Property
        {
            get { return pnlFields.Controls.OfType<RadRadioButton>().FirstOrDefault(x => x.IsChecked)?.Text; }
        }

        public int PropertyId
        {
            get
            {
                var selected = pnlFields.Controls.OfType<RadRadioButton>().FirstOrDefault(x => x.IsChecked)?.Tag as CustomDefinition;
                return selected?.Id ?? -1;
            }
        }

        /// <summary>
        /// Fills the types and selects the first. With markLinked, fields already used on the
        /// Talnetor side of a row of results are shown in another colour, and the marks follow
        /// the rows as they change.
        /// </summary>
        public void SetDefault(Dictionary<string, CustomType> fileTypes, string caption, bool markLinked = false,
            BindingList<CustodialDataImportTemplateDialog.Properties> results = null)
        {
            FileTypes = fileTypes;
            lblCaption.Text = caption;
            _markLinked = markLinked;

            if (_results != null)
                _results.ListChanged -= Results_ListChanged;
            _results = results;
            if (_results != null)
                _results.ListChanged += Results_ListChanged;

            cmbTypes.Items.Clear();
            foreach (string type in fileTypes.Keys)
            {
                cmbTypes.Items.Add(new RadListDataItem(type, fileTypes[type]));
            }
            cmbTypes.SelectedIndex = cmbTypes.Items.Count > 0 ? 0 : -1;
            ShowFields();
        }

        /// <summary>
        /// Unchecks every field, so Property is null again.
        /// </summary>
        public void ClearStatusRadibuttons()
        {
            foreach (RadRadioButton radio in pnlFields.Controls.OfType<RadRadioButton>())
            {
                radio.ToggleStateChanged -= Radio_ToggleStateChanged;
                radio.ToggleState = ToggleState.Off;
                radio.ToggleStateChanged += Radio_ToggleStateChanged;
            }
            PropertiesChanged?.Invoke();
        }

        private void ShowFields()
        {
            pnlFields.SuspendLayout();
            pnlFields.Controls.Clear();
            if (Type != null && FileTypes != null && FileTypes.ContainsKey(Type))
            {
                foreach (CustomDefinition field in FileTypes[Type].Properties)
                {
                    var radio = new RadRadioButton
                    {
                        Text = field.Name,
                        Tag = field,
                        Margin = new Padding(3, 1, 3, 1)
                    };
                    radio.ToggleStateChanged += Radio_ToggleStateChanged;
                    pnlFields.Controls.Add(radio);
                }
            }
            pnlFields.ResumeLayout();
            MarkLinkedFields();
        }

        private void MarkLinkedFields()
        {
            if (!_markLinked || _results == null)
                return;

            var linked = new HashSet<string>(_results.Where(x => x.Talnetor != null).Select(x => x.Talnetor));
            foreach (RadRadioButton radio in pnlFields.Controls.OfType<RadRadioButton>())
            {
                radio.ForeColor = linked.Contains(Type + " - " + radio.Text) ? Color.FromArgb(11, 122, 197) : ForeColor;
            }
        }

        private void Results_ListChanged(object sender, ListChangedEventArgs e)
        {
            MarkLinkedFields();
        }

        private void Radio_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (args.ToggleState == ToggleState.On)
                PropertiesChanged?.Invoke();
        }

        private void CmbTypes_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            ShowFields();
            SelectedIndexChanged?.Invoke();
            PropertiesChanged?.Invoke();
        }

        private void InitializeComponent()
        {
            this.lblCaption = new RadLabel();
            this.cmbTypes = new RadDropDownList();
            this.pnlFields = new FlowLayoutPanel();
            this.SuspendLayout();
            //
            // lblCaption
            //
            this.lblCaption.Dock = DockStyle.Top;
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(181, 18);
            //
            // cmbTypes
            //
            this.cmbTypes.Dock = DockStyle.Top;
            this.cmbTypes.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTypes.Name = "cmbTypes";
            this.cmbTypes.Size = new Size(181, 20);
            this.cmbTypes.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.CmbTypes_SelectedIndexChanged);
            //
            // pnlFields
            //
            this.pnlFields.AutoScroll = true;
            this.pnlFields.Dock = DockStyle.Fill;
            this.pnlFields.FlowDirection = FlowDirection.TopDown;
            this.pnlFields.Name = "pnlFields";
            this.pnlFields.WrapContents = false;
            //
            // DDLWithFields
            //
            this.Controls.Add(this.pnlFields);
            this.Controls.Add(this.cmbTypes);
            this.Controls.Add(this.lblCaption);
            this.Name = "DDLWithFields";
            this.Size = new Size(181, 329);
            this.ResumeLayout(false);
        }
    }
}
