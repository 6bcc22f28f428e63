/*
 * Edits the data templates stored as XML files in the PathConstants.DataTemplates folder; each
 * template records a name, a first-line-tags flag, date and time formats and an ordered list of
 * field entries. The constructor indexes every field control by its FieldDefaultRow and then fills
 * the combo from disk. Combo index 0 is a prompt, index 1 is "Add new", and every later item
 * carries a DataTemplate in its Tag. Choosing an item rearranges the field controls in tlpFields
 * through ChangeFieldRow. Save reads the controls back in their on-screen row order, so the row
 * order is the column order written to the file. The read-only preview is refreshed after every
 * change through ResetPreview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4
{
    public class frmDataTemplateAddEdit : RadForm
    {
        private IContainer components;

        private RadDropDownList cmbTemplates;
        private RadTextBox txtTemplateName;
        internal RadButton btnSave;
        internal RadButton btnDelete;
        private RadTextBox txtFirstLineTags;
        private RadCheckBox chbUseTags1stLine;
        /// <summary>
        /// Row 0 holds the header labels and rows 1 to 11 hold one field control each; the code
        /// finds fields by their grid position, not by their field name.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tlpFields;
        private ctlDataTemplateField dtfieldOpenInt;
        private System.Windows.Forms.TableLayoutPanel tlpLabels;
        private RadLabel lblDataField;
        private RadLabel lblInputTag;
        private ctlDataTemplateField dtfieldInsrName;
        private ctlDataTemplateField dtfieldVolume;
        private CutomUI.Line line1;
        private ctlDataTemplateField dtfieldLow;
        private ctlDataTemplateField dtfieldHigh;
        private ctlDataTemplateField dtfieldOpen;
        private ctlDataTemplateField dtfieldTime;
        private ctlDataTemplateField dtfieldDate;
        private ctlDataTemplateField dtfieldPeriodicity;
        private ctlDataTemplateField dtfieldInstrSymbol;
        private ctlDataTemplateField dtfieldClose;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private CutomUI.Line line2;
        private CutomUI.Line line3;
        private CutomUI.Line line4;
        private CutomUI.Line line5;
        private CutomUI.Line line6;
        private CutomUI.Line line7;
        private CutomUI.Line line8;
        private CutomUI.Line line9;
        private CutomUI.Line line10;
        private CutomUI.Line line11;
        private CutomUI.Line line12;
        private CutomUI.Line line13;
        private CutomUI.Line line14;
        private CutomUI.Line line15;
        private CutomUI.Line line16;
        private CutomUI.Line line17;

        /// <summary>
        /// Keyed by FieldDefaultRow, which runs from 1 to 11 in the designer; the smallest and
        /// largest keys set the row range that ChangeFieldRow allows, and Add throws if two
        /// controls share a default row.
        /// </summary>
        private readonly Dictionary<int, ctlDataTemplateField> _dataFields = new Dictionary<int, ctlDataTemplateField>();
        /// <summary>
        /// The templates read from disk, changed in place by Save and Delete; GetChanges returns
        /// this list.
        /// </summary>
        private readonly List<DataTemplate> _templates = new List<DataTemplate>();

        public frmDataTemplateAddEdit()
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;
            _dataFields.Add(dtfieldClose.FieldDefaultRow, dtfieldClose);
            _dataFields.Add(dtfieldOpenInt.FieldDefaultRow,dtfieldOpenInt);
            _dataFields.Add(dtfieldInsrName.FieldDefaultRow,dtfieldInsrName);
            _dataFields.Add(dtfieldVolume.FieldDefaultRow,dtfieldVolume);
            _dataFields.Add(dtfieldLow.FieldDefaultRow,dtfieldLow);
            _dataFields.Add(dtfieldHigh.FieldDefaultRow,dtfieldHigh);
            _dataFields.Add(dtfieldOpen.FieldDefaultRow,dtfieldOpen);
            _dataFields.Add(dtfieldTime.FieldDefaultRow,dtfieldTime);
            _dataFields.Add(dtfieldDate.FieldDefaultRow,dtfieldDate);
            _dataFields.Add(dtfieldPeriodicity.FieldDefaultRow,dtfieldPeriodicity);
            _dataFields.Add(dtfieldInstrSymbol.FieldDefaultRow,dtfieldInstrSymbol);

            // LoadTemplates must fill the combo before an index can be selected; index 0 is the
            // prompt entry, which the selection handler treats as a blank form.
            LoadTemplates();
            cmbTemplates.SelectedIndex = 0;
        }

        /// <summary>
        /// Blocks until the dialog closes, then returns the whole template list, including entries
        /// that were not edited.
        /// </summary>
        public List<DataTemplate> GetChanges()
        {
            ShowDialog();
            return _templates;
        }

        private void btn_DownClick(object sender, EventArgs e)
        {
            ChangeFieldRow(sender, FieldRowChange.Down);
        }

        private void btn_UpClick(object sender, EventArgs e)
        {
            ChangeFieldRow(sender, FieldRowChange.Up);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Indexes 0 and 1 are the fixed prompt and "Add new" entries, so only real templates
            // can be deleted.
            if (cmbTemplates.SelectedIndex > 1)
            {
                string filePath = PathConstants.DataTemplates;
                Utils.CreateDirectoryIfNotExist(filePath);
                if (cmbTemplates.SelectedItem.Tag is DataTemplate template)
                {
                    txtTemplateName.Text = "";
                    chbUseTags1stLine.Checked = false;
                    foreach (var field in _dataFields.Values)
                    {
                        field.ResetToDefault();
                        // Puts each field straight back in its default row with SetRow instead of
                        // swapping rows through ChangeFieldRow.
                        tlpFields.SetRow(field, field.FieldDefaultRow);
                    }
                   
                    string fileName = template.Name + ".xml";
                    try
                    {
                        // If this throws, the method returns before the list and combo change, so
                        // the in-memory state still matches the files on disk.
                        File.Delete(Path.Combine(filePath, fileName));
                    }
                    catch (Exception)
                    {
                        ExceptionsHelper.FileLocked.Show();
                        return;
                    }

                    _templates.Remove(template);
                    cmbTemplates.Items.RemoveAt(cmbTemplates.SelectedIndex);
                    cmbTemplates.SelectedIndex = 0;
                    ResetPreview();
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtTemplateName.Text))
            {
                RadMessageBox.Show("Template name can't be empty!");
                return;
            }

            // The template name becomes the file name, so any character the file system rejects is
            // refused here.
            if (Path.GetInvalidFileNameChars().Any(invalidChar => txtTemplateName.Text.Contains(invalidChar)))
            {
                var existSpesialChars = "\\ / : * ? \" < > | ";
                RadMessageBox.Show("Name can't contain special characters :\r\n" + existSpesialChars);
                return;
            }
            // A new template (index below 2) conflicts with any template that has the same name;
            // an edited template is compared only with the others, so it can keep its own name.
            // The == comparison is case-sensitive, so "Daily" and "daily" do not count as
            // duplicates.
            if (_templates.FirstOrDefault(t => (cmbTemplates.SelectedIndex < 2 || t != cmbTemplates.SelectedItem.Tag) && t.Name == txtTemplateName.Text) != null)
            {
                RadMessageBox.Show("Template with such name already exist");
                return;
            }

            var template = new DataTemplate
            {
                Name = txtTemplateName.Text,
                FirstLineTags = chbUseTags1stLine.Checked
            };
            // Walks rows 1 to 11 in display order; row 0 holds tlpLabels, which fails the type
            // test and is skipped. Unchecked fields are stored too, and each entry keeps
            // FieldDefaultRow so that loading can find the same control again.
            for (int i = 1; i < _dataFields.Values.Count + 1; i++)
            {
                if (tlpFields.GetControlFromPosition(0, i) is ctlDataTemplateField field)
                {
                    // This check runs inside the loop, so a checked field with an empty tag stops
                    // the save before any file is deleted or written.
                    if (field.IsFieldChecked && string.IsNullOrWhiteSpace(field.FieldTag))
                    {
                        RadMessageBox.Show("Template field tag cant be empty! \r\n "+ field.FieldName);
                        return;
                    }
                    template.DataStructure.Add(new DataFieldInfo(field.FieldDefaultRow,field.FieldTag, field.IsFieldChecked));
                    // A field marked as time supplies TimeFormat and a field marked as date
                    // supplies DateFormat; IsTime is tested first.
                    if (field.IsTime)
                    {
                        template.TimeFormat = field.DateTimeFormat;
                    }
                    else if (field.IsDate)
                    {
                        template.DateFormat = field.DateTimeFormat;
                    }
                }
            }

            string filePath = PathConstants.DataTemplates;
            Utils.CreateDirectoryIfNotExist(filePath);
            string fileName = txtTemplateName.Text + ".xml";

            // When editing, the old file is deleted first, because a renamed template would
            // otherwise leave its old file behind. If the delete fails, the method returns before
            // the new file is written.
            if (cmbTemplates.SelectedIndex > 1)//for editing
            {
                if (cmbTemplates.SelectedItem.Tag is DataTemplate oldTemplate)
                {
                    string oldFileName = oldTemplate.Name + ".xml";
                    try
                    {
                        File.Delete(Path.Combine(filePath, oldFileName));
                    }
                    catch (Exception)
                    {
                        ExceptionsHelper.FileLocked.Show(oldFileName);
                        return;
                    }
                    cmbTemplates.SelectedItem.Tag = template;
                    cmbTemplates.SelectedItem.Text = template.Name;
                    if (_templates.Contains(oldTemplate))
                    {
                        // Replaces the entry at the same position, so the list order stays in step
                        // with the combo items.
                        _templates[_templates.IndexOf(oldTemplate)] = template;
                    }
                }
            }
            else//for new can be added
            {
                _templates.Add(template);
                var newItem = new RadListDataItem
                {
                    Text = template.ToString(),
                    Tag = template
                };
                cmbTemplates.Items.Add(newItem);
                // Selecting the new item runs the selection handler, which reapplies the template
                // just built to the field controls.
                cmbTemplates.SelectedIndex = cmbTemplates.Items.IndexOf(newItem);
            }

            // StreamWriter overwrites any existing file with this name. A serialization error is
            // only reported; the list and combo have already been updated by then.
            try
            {
                var serializer = new XmlSerializer(typeof(DataTemplate));
                using (StreamWriter writer = new StreamWriter(Path.Combine(filePath, fileName)))
                {
                    serializer.Serialize(writer, template);
                }
            }
            catch (Exception ex)
            {
                ExceptionsHelper.Serialization.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds _templates and the combo from every *.xml file in the folder; a file that fails
        /// to open or deserialize is skipped and adds nothing.
        /// </summary>
        private void LoadTemplates()
        {
            string filePath = PathConstants.DataTemplates;
            TextReader textReader = null;
            var serializer = new XmlSerializer(typeof(DataTemplate));
            {
                try
                {
                    Utils.CreateDirectoryIfNotExist(filePath);
                    _templates.Clear();
                    foreach (string fileName in Directory.GetFiles(filePath, "*.xml"))
                    {
                        try
                        {
                            textReader = new StreamReader(fileName);
                            var template = (DataTemplate)serializer.Deserialize(textReader);
                            _templates.Add(template);
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            // Each reader is closed after its own file; the outer finally closes
                            // the last reader again.
                            textReader?.Close();
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    textReader?.Close();
                }
            }
            // The two fixed entries always come first, which is why the code elsewhere treats any
            // index below 2 as "no template".
            cmbTemplates.Items.Clear();
            cmbTemplates.Items.Add("Select Data Template or \"Add new\" ");
            cmbTemplates.Items.Add("Add new");
            foreach (var template in _templates)
            {
                cmbTemplates.Items.Add(new RadListDataItem
                {
                    Text = template.ToString(),
                    Tag = template
                });
            }
        }

        private void cmbTemplates_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // For the prompt or "Add new", every field is reset and moved back to its default row.
            // Default rows are unique, so one pass leaves each field in its home row: once a field
            // is at home, no later swap targets that row.
            if (cmbTemplates.SelectedIndex < 2)
            {
                txtTemplateName.Text = "";
                chbUseTags1stLine.Checked = false;
                foreach (var field in _dataFields.Values)
                {
                    field.ResetToDefault();
                    ChangeFieldRow(field, FieldRowChange.Default);
                }
            }
            else
            {
                if (cmbTemplates.SelectedItem.Tag is DataTemplate template)
                {
                    txtTemplateName.Text = template.Name;
                    chbUseTags1stLine.Checked = template.FirstLineTags;
                    // Each DefaultRow read from the file must be a key of _dataFields. Entry j is
                    // moved into row j+1, and the swap partner is always a control not yet placed,
                    // because rows 1 to j already hold the placed ones. Example: if the first
                    // entry has DefaultRow 4 (Date), the Date control moves into row 1 and the
                    // control that was there takes Date's old row.
                    foreach (var info in template.DataStructure)
                    {
                        _dataFields[info.DefaultRow].FieldTag =  info.Tag;
                        _dataFields[info.DefaultRow].IsFieldChecked = info.Checked;
                        if (_dataFields[info.DefaultRow].IsDate)
                        {
                            _dataFields[info.DefaultRow].SetFormat(template.DateFormat);
                        }
                        else if (_dataFields[info.DefaultRow].IsTime)
                        {
                            _dataFields[info.DefaultRow].SetFormat(template.TimeFormat);
                        }
                        ChangeFieldRow(_dataFields[info.DefaultRow], FieldRowChange.Defined, template.DataStructure.IndexOf(info) + 1);
                    }
                }
            }

            ResetPreview();
        }

        /// <summary>
        /// Joins the tags of checked fields in row order with ", ", and adds no separator after row
        /// 11. Example: if only rows 1 and 11 are checked with default tags, the text is
        /// "&lt;NAME&gt;, &lt;OI&gt;".
        /// </summary>
        private void ResetPreview()
        {
            txtFirstLineTags.Text = "";
            for (int i = 1; i < _dataFields.Count + 1; i++)
            {
                if (tlpFields.GetControlFromPosition(0, i) is ctlDataTemplateField field && field.IsFieldChecked)
                {
                    if (i < _dataFields.Count)
                    {
                        txtFirstLineTags.Text += field.FieldTag + ", ";
                    }
                    else
                    {
                        txtFirstLineTags.Text += field.FieldTag;
                    }
                }
            }
        }

        /// <summary>
        /// Up and Down move one row from the current row, Default returns to FieldDefaultRow, and
        /// Defined moves to the row given as definedRow.
        /// </summary>
        private enum FieldRowChange
        {
            Up,
            Down,
            Default,
            Defined
        }

        /// <summary>
        /// Moves a field by swapping it with whatever control occupies the target row. Moving Up
        /// from row 1 targets row 0, which holds tlpLabels, and moving Down from row 11 targets an
        /// empty row; in both cases nothing moves.
        /// </summary>
        private void ChangeFieldRow(object fieldToChange, FieldRowChange rowChange, int definedRow = -1)
        {
            if (fieldToChange is ctlDataTemplateField changingField)
            {
                int currentRow = tlpFields.GetRow(changingField);
                int minRow = _dataFields.Keys.Min();
                int maxRow = _dataFields.Keys.Max();
                if (currentRow >= minRow && currentRow <= maxRow)
                {
                    // The starting value is the target for Default; Up, Down and Defined overwrite
                    // it.
                    int newRow = changingField.FieldDefaultRow;

                    switch (rowChange)
                    {
                        case FieldRowChange.Up: newRow = currentRow - 1;
                            break;
                        case FieldRowChange.Down: newRow = currentRow + 1;
                            break;
                        case FieldRowChange.Default:
                            // The field is already at home, so no swap is needed.
                            if (currentRow == changingField.FieldDefaultRow)
                            {
                                return;
                            }
                            break;
                        case FieldRowChange.Defined:
                            // A requested row outside 1 to 11 leaves the layout unchanged.
                            if (definedRow >= minRow && definedRow <= maxRow)
                            {
                                newRow = definedRow;
                            }
                            else
                            {
                                return;
                            }
                            break;
                    }

                    if (tlpFields.GetControlFromPosition(0, newRow) is ctlDataTemplateField replaseField)
                    {
                        tlpFields.SetRow(replaseField, currentRow);
                        tlpFields.SetRow(changingField, newRow);
                        // The field that lands in the first row hides its Up button and the field
                        // it displaced shows it; the Down buttons follow the same rule for the
                        // last row. Example: moving the field in row 2 up to row 1 hides its Up
                        // button and shows the Up button of the field that drops to row 2.
                        if (newRow == minRow)
                        {
                            replaseField.IsUpVisible = true;
                            changingField.IsUpVisible = false;
                        }
                        else if (currentRow == minRow)
                        {
                            replaseField.IsUpVisible = false;
                            changingField.IsUpVisible = true;
                        }
                        if (newRow == maxRow)
                        {
                            replaseField.IsDownVisible = true;
                            changingField.IsDownVisible = false;
                        }
                        else if (currentRow == maxRow)
                        {
                            replaseField.IsDownVisible = false;
                            changingField.IsDownVisible = true;
                        }

                        // The preview is refreshed only when a swap actually happened.
                        ResetPreview();
                    }
                }
            }
        }

        /// <summary>
        /// Raised by any field control when its checkbox changes, so the preview always shows the
        /// current checked set.
        /// </summary>
        private void field_CheckedChanged()
        {
            ResetPreview();
        }

        private void _fieldTagChanged()
        {
            ResetPreview();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Each field is placed in the row equal to its FieldDefaultRow. Only the row-1 field
        /// starts with its Up button hidden and only the row-11 field starts with its Down button
        /// hidden, which matches the rules ChangeFieldRow applies.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataTemplateAddEdit));
            this.cmbTemplates = new Telerik.WinControls.UI.RadDropDownList();
            this.txtTemplateName = new Telerik.WinControls.UI.RadTextBox();
            this.btnSave = new Telerik.WinControls.UI.RadButton();
            this.btnDelete = new Telerik.WinControls.UI.RadButton();
            this.txtFirstLineTags = new Telerik.WinControls.UI.RadTextBox();
            this.chbUseTags1stLine = new Telerik.WinControls.UI.RadCheckBox();
            this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
            this.dtfieldLow = new M4.ctlDataTemplateField();
            this.dtfieldHigh = new M4.ctlDataTemplateField();
            this.dtfieldOpen = new M4.ctlDataTemplateField();
            this.dtfieldTime = new M4.ctlDataTemplateField();
            this.dtfieldDate = new M4.ctlDataTemplateField();
            this.dtfieldPeriodicity = new M4.ctlDataTemplateField();
            this.dtfieldOpenInt = new M4.ctlDataTemplateField();
            this.tlpLabels = new System.Windows.Forms.TableLayoutPanel();
            this.lblDataField = new Telerik.WinControls.UI.RadLabel();
            this.lblInputTag = new Telerik.WinControls.UI.RadLabel();
            this.dtfieldInstrSymbol = new M4.ctlDataTemplateField();
            this.dtfieldInsrName = new M4.ctlDataTemplateField();
            this.dtfieldClose = new M4.ctlDataTemplateField();
            this.dtfieldVolume = new M4.ctlDataTemplateField();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.line7 = new CutomUI.Line();
            this.line6 = new CutomUI.Line();
            this.line5 = new CutomUI.Line();
            this.line4 = new CutomUI.Line();
            this.line3 = new CutomUI.Line();
            this.line2 = new CutomUI.Line();
            this.line1 = new CutomUI.Line();
            this.line8 = new CutomUI.Line();
            this.line9 = new CutomUI.Line();
            this.line10 = new CutomUI.Line();
            this.line11 = new CutomUI.Line();
            this.line12 = new CutomUI.Line();
            this.line13 = new CutomUI.Line();
            this.line14 = new CutomUI.Line();
            this.line15 = new CutomUI.Line();
            this.line16 = new CutomUI.Line();
            this.line17 = new CutomUI.Line();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstLineTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUseTags1stLine)).BeginInit();
            this.tlpFields.SuspendLayout();
            this.tlpLabels.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(12, 9);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.Size = new System.Drawing.Size(238, 24);
            this.cmbTemplates.TabIndex = 42;
            this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
            this.cmbTemplates.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbTemplates_SelectedIndexChanged);
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.AutoSize = false;
            this.txtTemplateName.Location = new System.Drawing.Point(256, 9);
            this.txtTemplateName.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtTemplateName.Multiline = true;
            this.txtTemplateName.Name = "txtTemplateName";
            // 
            // 
            // 
            this.txtTemplateName.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtTemplateName.Size = new System.Drawing.Size(234, 24);
            this.txtTemplateName.TabIndex = 43;
            this.txtTemplateName.ThemeName = "VisualStudio2012Dark";
            this.txtTemplateName.WordWrap = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(12, 38);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 23);
            this.btnSave.TabIndex = 44;
            this.btnSave.Text = "Save";
            this.btnSave.ThemeName = "VisualStudio2012Dark";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(90, 38);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(71, 23);
            this.btnDelete.TabIndex = 45;
            this.btnDelete.Text = "Delete";
            this.btnDelete.ThemeName = "VisualStudio2012Dark";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtFirstLineTags
            // 
            this.txtFirstLineTags.AutoSize = false;
            this.txtFirstLineTags.Location = new System.Drawing.Point(12, 67);
            this.txtFirstLineTags.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtFirstLineTags.Multiline = true;
            this.txtFirstLineTags.Name = "txtFirstLineTags";
            this.txtFirstLineTags.ReadOnly = true;
            // 
            // 
            // 
            this.txtFirstLineTags.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtFirstLineTags.Size = new System.Drawing.Size(479, 65);
            this.txtFirstLineTags.TabIndex = 46;
            this.txtFirstLineTags.ThemeName = "VisualStudio2012Dark";
            // 
            // chbUseTags1stLine
            // 
            this.chbUseTags1stLine.Location = new System.Drawing.Point(371, 138);
            this.chbUseTags1stLine.Name = "chbUseTags1stLine";
            this.chbUseTags1stLine.Size = new System.Drawing.Size(121, 18);
            this.chbUseTags1stLine.TabIndex = 47;
            this.chbUseTags1stLine.Text = "Use tags on 1st line";
            this.chbUseTags1stLine.TextAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.chbUseTags1stLine.ThemeName = "VisualStudio2012Dark";
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 1;
            this.tlpFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFields.Controls.Add(this.dtfieldLow, 0, 8);
            this.tlpFields.Controls.Add(this.dtfieldHigh, 0, 7);
            this.tlpFields.Controls.Add(this.dtfieldOpen, 0, 6);
            this.tlpFields.Controls.Add(this.dtfieldTime, 0, 5);
            this.tlpFields.Controls.Add(this.dtfieldDate, 0, 4);
            this.tlpFields.Controls.Add(this.dtfieldPeriodicity, 0, 3);
            this.tlpFields.Controls.Add(this.dtfieldOpenInt, 0, 11);
            this.tlpFields.Controls.Add(this.tlpLabels, 0, 0);
            this.tlpFields.Controls.Add(this.dtfieldInstrSymbol, 0, 2);
            this.tlpFields.Controls.Add(this.dtfieldInsrName, 0, 1);
            this.tlpFields.Controls.Add(this.dtfieldClose, 0, 9);
            this.tlpFields.Controls.Add(this.dtfieldVolume, 0, 10);
            this.tlpFields.Location = new System.Drawing.Point(12, 161);
            this.tlpFields.Name = "tlpFields";
            this.tlpFields.RowCount = 13;
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFields.Size = new System.Drawing.Size(478, 374);
            this.tlpFields.TabIndex = 48;
            // 
            // dtfieldLow
            // 
            this.dtfieldLow.FieldDefaultRow = 8;
            this.dtfieldLow.FieldName = "Low";
            this.dtfieldLow.FieldTag = "<LOW>";
            this.dtfieldLow.FieldTagDefault = "<LOW>";
            this.dtfieldLow.IsDate = false;
            this.dtfieldLow.IsDownVisible = true;
            this.dtfieldLow.IsFieldChecked = true;
            this.dtfieldLow.IsFieldCheckedCanBeModified = true;
            this.dtfieldLow.IsTime = false;
            this.dtfieldLow.IsUpVisible = true;
            this.dtfieldLow.Location = new System.Drawing.Point(3, 250);
            this.dtfieldLow.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldLow.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldLow.Name = "dtfieldLow";
            this.dtfieldLow.Size = new System.Drawing.Size(474, 25);
            this.dtfieldLow.TabIndex = 56;
            this.dtfieldLow.Tag = "";
            this.dtfieldLow.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldLow.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldLow.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldLow.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldHigh
            // 
            this.dtfieldHigh.FieldDefaultRow = 7;
            this.dtfieldHigh.FieldName = "High";
            this.dtfieldHigh.FieldTag = "<HIGH>";
            this.dtfieldHigh.FieldTagDefault = "<HIGH>";
            this.dtfieldHigh.IsDate = false;
            this.dtfieldHigh.IsDownVisible = true;
            this.dtfieldHigh.IsFieldChecked = true;
            this.dtfieldHigh.IsFieldCheckedCanBeModified = true;
            this.dtfieldHigh.IsTime = false;
            this.dtfieldHigh.IsUpVisible = true;
            this.dtfieldHigh.Location = new System.Drawing.Point(3, 219);
            this.dtfieldHigh.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldHigh.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldHigh.Name = "dtfieldHigh";
            this.dtfieldHigh.Size = new System.Drawing.Size(474, 25);
            this.dtfieldHigh.TabIndex = 55;
            this.dtfieldHigh.Tag = "";
            this.dtfieldHigh.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldHigh.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldHigh.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldHigh.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldOpen
            // 
            this.dtfieldOpen.FieldDefaultRow = 6;
            this.dtfieldOpen.FieldName = "Open";
            this.dtfieldOpen.FieldTag = "<OPEN>";
            this.dtfieldOpen.FieldTagDefault = "<OPEN>";
            this.dtfieldOpen.IsDate = false;
            this.dtfieldOpen.IsDownVisible = true;
            this.dtfieldOpen.IsFieldChecked = true;
            this.dtfieldOpen.IsFieldCheckedCanBeModified = true;
            this.dtfieldOpen.IsTime = false;
            this.dtfieldOpen.IsUpVisible = true;
            this.dtfieldOpen.Location = new System.Drawing.Point(3, 188);
            this.dtfieldOpen.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldOpen.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldOpen.Name = "dtfieldOpen";
            this.dtfieldOpen.Size = new System.Drawing.Size(474, 25);
            this.dtfieldOpen.TabIndex = 54;
            this.dtfieldOpen.Tag = "";
            this.dtfieldOpen.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldOpen.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldOpen.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldOpen.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldTime
            // 
            this.dtfieldTime.FieldDefaultRow = 5;
            this.dtfieldTime.FieldName = "Time";
            this.dtfieldTime.FieldTag = "<HH:MM>";
            this.dtfieldTime.FieldTagDefault = "<HH:MM>";
            this.dtfieldTime.IsDate = false;
            this.dtfieldTime.IsDownVisible = true;
            this.dtfieldTime.IsFieldChecked = true;
            this.dtfieldTime.IsFieldCheckedCanBeModified = true;
            this.dtfieldTime.IsTime = true;
            this.dtfieldTime.IsUpVisible = true;
            this.dtfieldTime.Location = new System.Drawing.Point(3, 157);
            this.dtfieldTime.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldTime.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldTime.Name = "dtfieldTime";
            this.dtfieldTime.Size = new System.Drawing.Size(474, 25);
            this.dtfieldTime.TabIndex = 53;
            this.dtfieldTime.Tag = "";
            this.dtfieldTime.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldTime.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldTime.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldTime.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldDate
            // 
            this.dtfieldDate.FieldDefaultRow = 4;
            this.dtfieldDate.FieldName = "Date";
            this.dtfieldDate.FieldTag = "<DTYYYYMMDD>";
            this.dtfieldDate.FieldTagDefault = "<DTYYYYMMDD>";
            this.dtfieldDate.IsDate = true;
            this.dtfieldDate.IsDownVisible = true;
            this.dtfieldDate.IsFieldChecked = true;
            this.dtfieldDate.IsFieldCheckedCanBeModified = false;
            this.dtfieldDate.IsTime = false;
            this.dtfieldDate.IsUpVisible = true;
            this.dtfieldDate.Location = new System.Drawing.Point(3, 126);
            this.dtfieldDate.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldDate.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldDate.Name = "dtfieldDate";
            this.dtfieldDate.Size = new System.Drawing.Size(474, 25);
            this.dtfieldDate.TabIndex = 53;
            this.dtfieldDate.Tag = "";
            this.dtfieldDate.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldDate.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldDate.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldDate.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldPeriodicity
            // 
            this.dtfieldPeriodicity.FieldDefaultRow = 3;
            this.dtfieldPeriodicity.FieldName = "Periodicity";
            this.dtfieldPeriodicity.FieldTag = "<PER>";
            this.dtfieldPeriodicity.FieldTagDefault = "<PER>";
            this.dtfieldPeriodicity.IsDate = false;
            this.dtfieldPeriodicity.IsDownVisible = true;
            this.dtfieldPeriodicity.IsFieldChecked = true;
            this.dtfieldPeriodicity.IsFieldCheckedCanBeModified = true;
            this.dtfieldPeriodicity.IsTime = false;
            this.dtfieldPeriodicity.IsUpVisible = true;
            this.dtfieldPeriodicity.Location = new System.Drawing.Point(3, 95);
            this.dtfieldPeriodicity.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldPeriodicity.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldPeriodicity.Name = "dtfieldPeriodicity";
            this.dtfieldPeriodicity.Size = new System.Drawing.Size(474, 25);
            this.dtfieldPeriodicity.TabIndex = 52;
            this.dtfieldPeriodicity.Tag = "";
            this.dtfieldPeriodicity.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldPeriodicity.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldPeriodicity.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldPeriodicity.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldOpenInt
            // 
            this.dtfieldOpenInt.FieldDefaultRow = 11;
            this.dtfieldOpenInt.FieldName = "Open Interest";
            this.dtfieldOpenInt.FieldTag = "<OI>";
            this.dtfieldOpenInt.FieldTagDefault = "<OI>";
            this.dtfieldOpenInt.IsDate = false;
            this.dtfieldOpenInt.IsDownVisible = false;
            this.dtfieldOpenInt.IsFieldChecked = true;
            this.dtfieldOpenInt.IsFieldCheckedCanBeModified = true;
            this.dtfieldOpenInt.IsTime = false;
            this.dtfieldOpenInt.IsUpVisible = true;
            this.dtfieldOpenInt.Location = new System.Drawing.Point(3, 343);
            this.dtfieldOpenInt.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldOpenInt.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldOpenInt.Name = "dtfieldOpenInt";
            this.dtfieldOpenInt.Size = new System.Drawing.Size(474, 25);
            this.dtfieldOpenInt.TabIndex = 50;
            this.dtfieldOpenInt.Tag = "";
            this.dtfieldOpenInt.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldOpenInt.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldOpenInt.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldOpenInt.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // tlpLabels
            // 
            this.tlpLabels.BackColor = System.Drawing.Color.Transparent;
            this.tlpLabels.ColumnCount = 2;
            this.tlpLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.42373F));
            this.tlpLabels.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.57627F));
            this.tlpLabels.Controls.Add(this.lblDataField, 0, 0);
            this.tlpLabels.Controls.Add(this.lblInputTag, 1, 0);
            this.tlpLabels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLabels.Location = new System.Drawing.Point(3, 3);
            this.tlpLabels.Name = "tlpLabels";
            this.tlpLabels.RowCount = 1;
            this.tlpLabels.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpLabels.Size = new System.Drawing.Size(472, 24);
            this.tlpLabels.TabIndex = 49;
            // 
            // lblDataField
            // 
            this.lblDataField.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.lblDataField.Location = new System.Drawing.Point(91, 3);
            this.lblDataField.Name = "lblDataField";
            this.lblDataField.Size = new System.Drawing.Size(56, 18);
            this.lblDataField.TabIndex = 75;
            this.lblDataField.Text = "Data Field";
            this.lblDataField.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDataField.ThemeName = "VisualStudio2012Dark";
            // 
            // lblInputTag
            // 
            this.lblInputTag.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.lblInputTag.Location = new System.Drawing.Point(328, 3);
            this.lblInputTag.Name = "lblInputTag";
            this.lblInputTag.Size = new System.Drawing.Size(54, 18);
            this.lblInputTag.TabIndex = 75;
            this.lblInputTag.Text = "Input Tag";
            this.lblInputTag.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblInputTag.ThemeName = "VisualStudio2012Dark";
            // 
            // dtfieldInstrSymbol
            // 
            this.dtfieldInstrSymbol.FieldDefaultRow = 2;
            this.dtfieldInstrSymbol.FieldName = "Instrument Symbol";
            this.dtfieldInstrSymbol.FieldTag = "<TICKER>";
            this.dtfieldInstrSymbol.FieldTagDefault = "<TICKER>";
            this.dtfieldInstrSymbol.IsDate = false;
            this.dtfieldInstrSymbol.IsDownVisible = true;
            this.dtfieldInstrSymbol.IsFieldChecked = true;
            this.dtfieldInstrSymbol.IsFieldCheckedCanBeModified = true;
            this.dtfieldInstrSymbol.IsTime = false;
            this.dtfieldInstrSymbol.IsUpVisible = true;
            this.dtfieldInstrSymbol.Location = new System.Drawing.Point(3, 64);
            this.dtfieldInstrSymbol.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldInstrSymbol.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldInstrSymbol.Name = "dtfieldInstrSymbol";
            this.dtfieldInstrSymbol.Size = new System.Drawing.Size(474, 25);
            this.dtfieldInstrSymbol.TabIndex = 52;
            this.dtfieldInstrSymbol.Tag = "";
            this.dtfieldInstrSymbol.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldInstrSymbol.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldInstrSymbol.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldInstrSymbol.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldInsrName
            // 
            this.dtfieldInsrName.FieldDefaultRow = 1;
            this.dtfieldInsrName.FieldName = "Instrument Name";
            this.dtfieldInsrName.FieldTag = "<NAME>";
            this.dtfieldInsrName.FieldTagDefault = "<NAME>";
            this.dtfieldInsrName.IsDate = false;
            this.dtfieldInsrName.IsDownVisible = true;
            this.dtfieldInsrName.IsFieldChecked = true;
            this.dtfieldInsrName.IsFieldCheckedCanBeModified = true;
            this.dtfieldInsrName.IsTime = false;
            this.dtfieldInsrName.IsUpVisible = false;
            this.dtfieldInsrName.Location = new System.Drawing.Point(3, 33);
            this.dtfieldInsrName.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldInsrName.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldInsrName.Name = "dtfieldInsrName";
            this.dtfieldInsrName.Size = new System.Drawing.Size(474, 25);
            this.dtfieldInsrName.TabIndex = 51;
            this.dtfieldInsrName.Tag = "";
            this.dtfieldInsrName.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldInsrName.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldInsrName.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldInsrName.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldClose
            // 
            this.dtfieldClose.FieldDefaultRow = 9;
            this.dtfieldClose.FieldName = "Close";
            this.dtfieldClose.FieldTag = "<CLOSE>";
            this.dtfieldClose.FieldTagDefault = "<CLOSE>";
            this.dtfieldClose.IsDate = false;
            this.dtfieldClose.IsDownVisible = true;
            this.dtfieldClose.IsFieldChecked = true;
            this.dtfieldClose.IsFieldCheckedCanBeModified = true;
            this.dtfieldClose.IsTime = false;
            this.dtfieldClose.IsUpVisible = true;
            this.dtfieldClose.Location = new System.Drawing.Point(3, 281);
            this.dtfieldClose.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldClose.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldClose.Name = "dtfieldClose";
            this.dtfieldClose.Size = new System.Drawing.Size(474, 25);
            this.dtfieldClose.TabIndex = 57;
            this.dtfieldClose.Tag = "";
            this.dtfieldClose.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldClose.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldClose.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldClose.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // dtfieldVolume
            // 
            this.dtfieldVolume.FieldDefaultRow = 10;
            this.dtfieldVolume.FieldName = "Volume";
            this.dtfieldVolume.FieldTag = "<VOL>";
            this.dtfieldVolume.FieldTagDefault = "<VOL>";
            this.dtfieldVolume.IsDate = false;
            this.dtfieldVolume.IsDownVisible = true;
            this.dtfieldVolume.IsFieldChecked = true;
            this.dtfieldVolume.IsFieldCheckedCanBeModified = true;
            this.dtfieldVolume.IsTime = false;
            this.dtfieldVolume.IsUpVisible = true;
            this.dtfieldVolume.Location = new System.Drawing.Point(3, 312);
            this.dtfieldVolume.MaximumSize = new System.Drawing.Size(474, 25);
            this.dtfieldVolume.MinimumSize = new System.Drawing.Size(474, 25);
            this.dtfieldVolume.Name = "dtfieldVolume";
            this.dtfieldVolume.Size = new System.Drawing.Size(474, 25);
            this.dtfieldVolume.TabIndex = 58;
            this.dtfieldVolume.Tag = "";
            this.dtfieldVolume.UpClick += new System.EventHandler(this.btn_UpClick);
            this.dtfieldVolume.DownClick += new System.EventHandler(this.btn_DownClick);
            this.dtfieldVolume.CheckedChanged += new System.Action(this.field_CheckedChanged);
            this.dtfieldVolume.FieldTagChanged += new System.Action(this._fieldTagChanged);
            // 
            // line7
            // 
            this.line7.BorderColor = System.Drawing.SystemColors.Control;
            this.line7.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line7.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line7.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line7.Location = new System.Drawing.Point(12, 534);
            this.line7.Name = "line7";
            this.line7.Size = new System.Drawing.Size(478, 1);
            this.line7.TabIndex = 55;
            this.line7.TabStop = false;
            // 
            // line6
            // 
            this.line6.BorderColor = System.Drawing.SystemColors.Control;
            this.line6.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line6.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line6.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line6.Location = new System.Drawing.Point(489, 161);
            this.line6.Name = "line6";
            this.line6.Orientation = CutomUI.LineOrientation.Vertical;
            this.line6.Size = new System.Drawing.Size(1, 374);
            this.line6.TabIndex = 54;
            this.line6.TabStop = false;
            // 
            // line5
            // 
            this.line5.BorderColor = System.Drawing.SystemColors.Control;
            this.line5.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line5.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line5.Location = new System.Drawing.Point(12, 161);
            this.line5.Name = "line5";
            this.line5.Orientation = CutomUI.LineOrientation.Vertical;
            this.line5.Size = new System.Drawing.Size(1, 374);
            this.line5.TabIndex = 53;
            this.line5.TabStop = false;
            // 
            // line4
            // 
            this.line4.BorderColor = System.Drawing.SystemColors.Control;
            this.line4.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line4.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line4.Location = new System.Drawing.Point(12, 161);
            this.line4.Name = "line4";
            this.line4.Size = new System.Drawing.Size(478, 1);
            this.line4.TabIndex = 52;
            this.line4.TabStop = false;
            // 
            // line3
            // 
            this.line3.BorderColor = System.Drawing.SystemColors.Control;
            this.line3.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line3.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line3.Location = new System.Drawing.Point(12, 191);
            this.line3.Name = "line3";
            this.line3.Size = new System.Drawing.Size(478, 1);
            this.line3.TabIndex = 51;
            this.line3.TabStop = false;
            // 
            // line2
            // 
            this.line2.BorderColor = System.Drawing.SystemColors.Control;
            this.line2.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line2.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line2.Location = new System.Drawing.Point(252, 161);
            this.line2.Name = "line2";
            this.line2.Orientation = CutomUI.LineOrientation.Vertical;
            this.line2.Size = new System.Drawing.Size(1, 374);
            this.line2.TabIndex = 50;
            this.line2.TabStop = false;
            // 
            // line1
            // 
            this.line1.BorderColor = System.Drawing.SystemColors.Control;
            this.line1.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line1.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line1.Location = new System.Drawing.Point(42, 161);
            this.line1.Name = "line1";
            this.line1.Orientation = CutomUI.LineOrientation.Vertical;
            this.line1.Size = new System.Drawing.Size(1, 374);
            this.line1.TabIndex = 49;
            this.line1.TabStop = false;
            // 
            // line8
            // 
            this.line8.BorderColor = System.Drawing.SystemColors.Control;
            this.line8.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line8.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line8.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line8.Location = new System.Drawing.Point(12, 221);
            this.line8.Name = "line8";
            this.line8.Size = new System.Drawing.Size(478, 1);
            this.line8.TabIndex = 56;
            this.line8.TabStop = false;
            // 
            // line9
            // 
            this.line9.BorderColor = System.Drawing.SystemColors.Control;
            this.line9.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line9.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line9.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line9.Location = new System.Drawing.Point(12, 253);
            this.line9.Name = "line9";
            this.line9.Size = new System.Drawing.Size(478, 1);
            this.line9.TabIndex = 57;
            this.line9.TabStop = false;
            // 
            // line10
            // 
            this.line10.BorderColor = System.Drawing.SystemColors.Control;
            this.line10.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line10.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line10.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line10.Location = new System.Drawing.Point(12, 283);
            this.line10.Name = "line10";
            this.line10.Size = new System.Drawing.Size(478, 1);
            this.line10.TabIndex = 58;
            this.line10.TabStop = false;
            // 
            // line11
            // 
            this.line11.BorderColor = System.Drawing.SystemColors.Control;
            this.line11.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line11.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line11.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line11.Location = new System.Drawing.Point(12, 315);
            this.line11.Name = "line11";
            this.line11.Size = new System.Drawing.Size(478, 1);
            this.line11.TabIndex = 59;
            this.line11.TabStop = false;
            // 
            // line12
            // 
            this.line12.BorderColor = System.Drawing.SystemColors.Control;
            this.line12.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line12.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line12.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line12.Location = new System.Drawing.Point(12, 345);
            this.line12.Name = "line12";
            this.line12.Size = new System.Drawing.Size(478, 1);
            this.line12.TabIndex = 60;
            this.line12.TabStop = false;
            // 
            // line13
            // 
            this.line13.BorderColor = System.Drawing.SystemColors.Control;
            this.line13.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line13.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line13.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line13.Location = new System.Drawing.Point(12, 377);
            this.line13.Name = "line13";
            this.line13.Size = new System.Drawing.Size(478, 1);
            this.line13.TabIndex = 61;
            this.line13.TabStop = false;
            // 
            // line14
            // 
            this.line14.BorderColor = System.Drawing.SystemColors.Control;
            this.line14.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line14.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line14.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line14.Location = new System.Drawing.Point(12, 407);
            this.line14.Name = "line14";
            this.line14.Size = new System.Drawing.Size(478, 1);
            this.line14.TabIndex = 62;
            this.line14.TabStop = false;
            // 
            // line15
            // 
            this.line15.BorderColor = System.Drawing.SystemColors.Control;
            this.line15.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line15.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line15.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line15.Location = new System.Drawing.Point(12, 439);
            this.line15.Name = "line15";
            this.line15.Size = new System.Drawing.Size(478, 1);
            this.line15.TabIndex = 63;
            this.line15.TabStop = false;
            // 
            // line16
            // 
            this.line16.BorderColor = System.Drawing.SystemColors.Control;
            this.line16.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line16.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line16.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line16.Location = new System.Drawing.Point(12, 470);
            this.line16.Name = "line16";
            this.line16.Size = new System.Drawing.Size(478, 1);
            this.line16.TabIndex = 64;
            this.line16.TabStop = false;
            // 
            // line17
            // 
            this.line17.BorderColor = System.Drawing.SystemColors.Control;
            this.line17.Dark3dColor = System.Drawing.SystemColors.ControlDark;
            this.line17.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line17.Light3dColor = System.Drawing.SystemColors.ControlLightLight;
            this.line17.Location = new System.Drawing.Point(12, 501);
            this.line17.Name = "line17";
            this.line17.Size = new System.Drawing.Size(478, 1);
            this.line17.TabIndex = 65;
            this.line17.TabStop = false;
            // 
            // frmDataTemplateAddEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(499, 547);
            this.Controls.Add(this.line17);
            this.Controls.Add(this.line16);
            this.Controls.Add(this.line15);
            this.Controls.Add(this.line14);
            this.Controls.Add(this.line13);
            this.Controls.Add(this.line12);
            this.Controls.Add(this.line11);
            this.Controls.Add(this.line10);
            this.Controls.Add(this.line9);
            this.Controls.Add(this.line8);
            this.Controls.Add(this.line7);
            this.Controls.Add(this.line6);
            this.Controls.Add(this.line5);
            this.Controls.Add(this.line4);
            this.Controls.Add(this.line3);
            this.Controls.Add(this.line2);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.chbUseTags1stLine);
            this.Controls.Add(this.txtFirstLineTags);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtTemplateName);
            this.Controls.Add(this.cmbTemplates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataTemplateAddEdit";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Template";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTemplateName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFirstLineTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbUseTags1stLine)).EndInit();
            this.tlpFields.ResumeLayout(false);
            this.tlpLabels.ResumeLayout(false);
            this.tlpLabels.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblInputTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion      
    }
}
