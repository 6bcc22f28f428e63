using System;
using System.Drawing;
using System.Windows.Forms;

namespace M4
{
    /// <summary>
    /// One field row of the Data Template form: whether the files have the field, its name, the
    /// tag that names it in a file's first line, for a date or time field its format, and buttons
    /// to move the row up or down (the row order is the column order of the files).
    /// </summary>
    public class ctlDataTemplateField : UserControl
    {
        private static readonly string[] DateFormats = { "yyyyMMdd", "MM/dd/yyyy", "dd/MM/yyyy", "yyyy-MM-dd", "dd.MM.yyyy", "M/d/yyyy" };
        private static readonly string[] TimeFormats = { "HHmmss", "HH:mm:ss", "HH:mm", "HHmm" };

        private readonly CheckBox chbField;
        private readonly Label lblName;
        private readonly TextBox txtTag;
        private readonly ComboBox cmbFormat;
        private readonly Button btnUp;
        private readonly Button btnDown;
        private bool _isDate;
        private bool _isTime;

        public event EventHandler UpClick;
        public event EventHandler DownClick;
        public event Action CheckedChanged;
        public event Action FieldTagChanged;

        public ctlDataTemplateField()
        {
            chbField = new CheckBox { Location = new Point(3, 4), Size = new Size(18, 18) };
            lblName = new Label { Location = new Point(24, 5), Size = new Size(110, 18) };
            txtTag = new TextBox { Location = new Point(138, 2), Size = new Size(150, 20) };
            cmbFormat = new ComboBox { Location = new Point(294, 2), Size = new Size(120, 20), DropDownStyle = ComboBoxStyle.DropDown, Visible = false };
            btnUp = new Button { Location = new Point(420, 1), Size = new Size(24, 22), Text = "▲" };
            btnDown = new Button { Location = new Point(446, 1), Size = new Size(24, 22), Text = "▼" };
            Controls.AddRange(new Control[] { chbField, lblName, txtTag, cmbFormat, btnUp, btnDown });
            chbField.CheckedChanged += (s, e) => { txtTag.Enabled = cmbFormat.Enabled = chbField.Checked; CheckedChanged?.Invoke(); };
            txtTag.TextChanged += (s, e) => FieldTagChanged?.Invoke();
            btnUp.Click += (s, e) => UpClick?.Invoke(this, e);
            btnDown.Click += (s, e) => DownClick?.Invoke(this, e);
        }

        /// <summary>
        /// The row the field takes by default, also its DataFieldType number.
        /// </summary>
        public int FieldDefaultRow { get; set; }

        public string FieldName
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        public string FieldTag
        {
            get { return txtTag.Text; }
            set { txtTag.Text = value; }
        }

        /// <summary>
        /// The tag ResetToDefault puts back.
        /// </summary>
        public string FieldTagDefault { get; set; }

        public bool IsFieldChecked
        {
            get { return chbField.Checked; }
            set { chbField.Checked = value; }
        }

        /// <summary>
        /// Cleared for the fields every file must have.
        /// </summary>
        public bool IsFieldCheckedCanBeModified
        {
            get { return chbField.Enabled; }
            set { chbField.Enabled = value; }
        }

        public bool IsDate
        {
            get { return _isDate; }
            set
            {
                _isDate = value;
                ShowFormats();
            }
        }

        public bool IsTime
        {
            get { return _isTime; }
            set
            {
                _isTime = value;
                ShowFormats();
            }
        }

        public bool IsUpVisible
        {
            get { return btnUp.Visible; }
            set { btnUp.Visible = value; }
        }

        public bool IsDownVisible
        {
            get { return btnDown.Visible; }
            set { btnDown.Visible = value; }
        }

        /// <summary>
        /// The date or time format of the field's values.
        /// </summary>
        public string DateTimeFormat => cmbFormat.Text;

        public void SetFormat(string format)
        {
            if (!string.IsNullOrWhiteSpace(format))
                cmbFormat.Text = format;
        }

        /// <summary>
        /// Puts back the default tag, ticks the field and, for a date or time, the first format.
        /// </summary>
        public void ResetToDefault()
        {
            FieldTag = FieldTagDefault;
            IsFieldChecked = true;
            if (cmbFormat.Items.Count > 0)
                cmbFormat.SelectedIndex = 0;
        }

        private void ShowFormats()
        {
            cmbFormat.Items.Clear();
            cmbFormat.Items.AddRange(_isDate ? DateFormats : _isTime ? TimeFormats : new string[0]);
            cmbFormat.Visible = _isDate || _isTime;
            if (cmbFormat.Items.Count > 0)
                cmbFormat.SelectedIndex = 0;
        }
    }
}
