/*
 * Runs a modal dialog that edits a GridElementStyle as a stack of ctlStylingPoperties rows in
 * tlpStyles, one row per GridElementValueStyle. LoadStyle fills the rows, numStyleOptions adds or
 * trims rows at the end, and GetGridElementStyle reads them back in row order. Templates come from
 * a GridCellTemplatesManager passed to LoadTemplates: picking one in the combo box reloads the
 * rows, and the save and delete buttons change the manager and then persist it with Save. OK and
 * template saving both run ValidateConditions first.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using M4.Forms.Styling;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.Forms;

public partial class frmTextProperties : RadForm
{
    /// <summary>
    /// The Show* properties only toggle visibility of the matching designer controls; the Is*
    /// properties below read the check state whether or not the box is shown.
    /// </summary>
    public bool ShowTemplates
    {
        get => tlpTemplates.Visible;
        set => tlpTemplates.Visible = value;
    }

    public bool ShowSaveDefault
    {
        get => chbDefault.Visible;
        set => chbDefault.Visible = value;
    }

    public bool ShowApplyRow
    {
        get => chbApplyRow.Visible;
        set => chbApplyRow.Visible = value;
    }

    public bool ShowApplyColumn
    {
        get => chbApplyColumn.Visible;
        set => chbApplyColumn.Visible = value;
    }

    public bool ShowApplyList
    {
        get => chbApplyList.Visible;
        set => chbApplyList.Visible = value;
    }

    public bool ShowApplyGroups
    {
        get => chbApplyGroups.Visible;
        set => chbApplyGroups.Visible = value;
    }

    public bool IsSaveDefault => chbDefault.Checked;

    public bool IsApplyRow => chbApplyRow.Checked;

    public bool IsApplyColumn => chbApplyColumn.Checked;

    public bool IsApplyList => chbApplyList.Checked;

    public bool IsApplyGroups => chbApplyGroups.Checked;

    public bool ShowBorder { get; set; } = true;
    /// <summary>
    /// When false, ValidateConditions accepts any rows without checking them.
    /// </summary>
    public bool ShowValuesFormatting { get; set; } = true;
    /// <summary>
    /// Stays null until LoadTemplates runs; the template handlers dereference it.
    /// </summary>
    private GridCellTemplatesManager _templatesManager;

    public frmTextProperties(GridElementStyle prevProperties)
    {
        InitializeComponent();

        FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
        Icon = IconHelper.ProgramIcon;
        // A null argument is replaced by a fresh GridElementStyle, so the rows are built from
        // whatever that default holds.
        LoadStyle(prevProperties ?? new GridElementStyle());
    }

    /// <summary>
    /// Must be called before the combo box or template buttons are used. Each call appends the
    /// manager's keys to the items already in the combo box, so a second call duplicates them.
    /// </summary>
    public void LoadTemplates(GridCellTemplatesManager cellTemplatesManager)
    {
        _templatesManager = cellTemplatesManager ?? throw new NullReferenceException(nameof(cellTemplatesManager));

        foreach (var key in _templatesManager.TemplatesKeys)
        {
            cmbTemplates.Items.Add(key);
        }
    }

    /// <summary>
    /// Returns null unless the dialog's result passes IsOk; cmdOK only sets OK after validation
    /// succeeds.
    /// </summary>
    public GridElementStyle GetGridElementStyleDialog()
    {
        if (!ShowDialog().IsOk())
        {
            return null;
        }

        return GetGridElementStyle();
    }

    public GridElementStyle GetGridElementStyle()
    {
        var result = new GridElementStyle
        {
            Name = txbTemplateName.Text
        };

        // Non-styling controls in tlpStyles are skipped, so the index of a style in the result
        // follows only the styling rows.
        for (int i = 0; i < tlpStyles.Controls.Count; i++)
        {
            if (tlpStyles.Controls[i] is not M4.Forms.Styling.ctlStylingPoperties styleCtl)
            {
                continue;
            }

            GridElementValueStyle style = styleCtl.GetStyle();
            result.GridElementValuesStyles.Add(style);
        }

        // Drops the style read from the first row, the row LoadStyle shows with value formatting
        // disabled, so neither the caller nor ValidateConditions sees it.
        result.GridElementValuesStyles.RemoveAt(0);
        return result;
    }

    public void LoadStyle(GridElementStyle style)
    {
        if (style == null)
        {
            return;
        }

        // Updates stay suspended until EndAddControls, so clearing and refilling the rows repaints
        // once.
        BeginAddControls();
        tlpStyles.Controls.Clear();
        for (int i = 0; i < style.GridElementValuesStyles.Count; i++)
        {
            var elementStyle = style.GridElementValuesStyles[i];
            var stiling = new M4.Forms.Styling.ctlStylingPoperties
            {
                Dock = DockStyle.Fill
            };
            stiling.LoadStyle(elementStyle);

            if (i == 0)
            {
                stiling.ValueFormattingIsEnabled = false;
            }

            tlpStyles.Controls.Add(stiling, 0, i);

            tlpStyles.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The designer already adds a 50% row style at index 0; this line turns that one, and
            // each newly added one, into AutoSize.
            tlpStyles.RowStyles[i].SizeType = SizeType.AutoSize;
        }

        // The rows already match this count, so the ValueChanged handler it fires computes a
        // difference of zero and adds or removes nothing.
        numStyleOptions.Value = style.GridElementValuesStyles.Count;
        EndAddControls();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
        if (!ValidateConditions())
        {
            return;
        }

        // Setting DialogResult closes the modal dialog; on failed validation the dialog stays open
        // with the message shown.
        this.DialogResult = DialogResult.OK;
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Puts the control in the last row of tlpMain, opens a new auto-sized row after it and grows
    /// both the form height and its minimum height by the control's height.
    /// </summary>
    private void AddControl(Control control)
    {
        control.Dock = DockStyle.Fill;
        this.Height += control.Height;
        tlpMain.Controls.Add(control, 1, tlpMain.RowCount - 1);
        tlpMain.RowCount += 1;
        tlpMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, this.MinimumSize.Height + control.Height);
    }
    public void BeginAddControls()
    {
        this.SuspendUpdate();
    }

    public void EndAddControls()
    {
        // Resumes updating and invalidates the form so the batched changes are drawn.
        this.ResumeUpdate(false);
        this.Invalidate();
    }

    private void numStyleOptions_ValueChanged(object sender, EventArgs e)
    {
        // Difference between the requested row count and the current rows, for example 5 requested
        // with 2 present gives 3.
        var addCount = (int)numStyleOptions.Value - tlpStyles.Controls.Count;
        if (addCount > 0)
        {
            // New rows start at the current count, so with 2 rows and value 5 it adds rows 2, 3
            // and 4 with empty styling controls.
            for (int i = tlpStyles.Controls.Count; i < (int)numStyleOptions.Value; i++)
            {
                var stiling = new M4.Forms.Styling.ctlStylingPoperties
                {
                    Dock = DockStyle.Fill
                };
                tlpStyles.Controls.Add(stiling, 0, i);

                tlpStyles.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                tlpStyles.RowStyles[i].SizeType = SizeType.AutoSize;
            }

            return;
        }

        if (addCount < 0)
        {
            addCount *= -1;

            // Trims from the end, so with 3 rows and value 1 the last two controls and their row
            // styles are removed and the first rows keep their settings.
            for (int i = 0; i < addCount; i++)
            {
                tlpStyles.Controls.RemoveAt(tlpStyles.Controls.Count - 1);
                tlpStyles.RowStyles.RemoveAt(tlpStyles.RowStyles.Count - 1);
            }
        }
    }

    private void btnDeleteTemplate_Click(object sender, EventArgs e)
    {
        var selectedItem = cmbTemplates.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        // The handler is detached so removing the item and clearing the selection do not reload a
        // style into the rows; it is reattached right after.
        this.cmbTemplates.SelectedIndexChanged -= cmbTemplates_SelectedIndexChanged;
        _templatesManager.Remove(selectedItem.Text);
        cmbTemplates.Items.Remove(selectedItem);
        cmbTemplates.SelectedIndex = -1;
        this.cmbTemplates.SelectedIndexChanged += cmbTemplates_SelectedIndexChanged;
        RadMessageBox.Show("Deleted", "Delete", MessageBoxButtons.OK, RadMessageIcon.Info);

        _templatesManager.Save();
    }

    private void btnSaveTemplate_Click(object sender, EventArgs e)
    {
        if (!ValidateConditions())
        {
            return;
        }


        var result = GetGridElementStyle();
        if (string.IsNullOrEmpty(result.Name))
        {
            RadMessageBox.Show("Name can't be empty!",
               "Error",
               MessageBoxButtons.OK,
               RadMessageIcon.Info);

            return;
        }
        var selectedItem = cmbTemplates.SelectedItem;
        // True only when a template is selected and the text box holds a different name, meaning a
        // rename.
        var isNameEdited = selectedItem != null && selectedItem.Text != result.Name;
        if (isNameEdited && _templatesManager.TemplatesKeys.Contains(result.Name))
        {
            RadMessageBox.Show("Template Name already exist!",
                "Error",
                MessageBoxButtons.OK,
                RadMessageIcon.Info);
            return;
        }

        // Same name as the selected template: overwrite it in place. Otherwise a rename such as A
        // to B removes key A, relabels the item and adds B; with no selection the name must be
        // new, gets a combo item and is added.
        if (selectedItem != null && !isNameEdited)
        {
            _templatesManager.Update(result.Name, result);
        }
        else
        {
            if (isNameEdited)
            {
                _templatesManager.Remove(selectedItem.Text);
                selectedItem.Text = result.Name;
            }
            if (selectedItem == null)
            {
                if (_templatesManager.TemplatesKeys.Contains(result.Name))
                {
                    RadMessageBox.Show("Template Name already exist!",
                        "Error",
                        MessageBoxButtons.OK,
                        RadMessageIcon.Info);
                    return;
                }
                cmbTemplates.Items.Add(result.Name);
                // Selecting the new item fires cmbTemplates_SelectedIndexChanged before the
                // manager holds the name, so the rows are reloaded only if Get already returns a
                // template.
                cmbTemplates.SelectedIndex = cmbTemplates.Items.Count - 1;

            }

            _templatesManager.Add(result.Name, result);
        }
        _templatesManager.Save();

        RadMessageBox.Show("Saved", "Save", MessageBoxButtons.OK, RadMessageIcon.Info);
    }

    private void cmbTemplates_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
        if (cmbTemplates.SelectedItem == null)
        {
            return;
        }

        var selectedTemplateName = cmbTemplates.SelectedItem.Text;
        txbTemplateName.Text = selectedTemplateName;
        var template = _templatesManager.Get(selectedTemplateName);
        if (template != null)
        {
            // Replaces every row with the template's rows and resets numStyleOptions to its count.
            LoadStyle(template);
        }
    }



    private bool ValidateConditions()
    {
        if (!ShowValuesFormatting)
        {
            return true;
        }

        var style = GetGridElementStyle();

        // At most one row may use the Any condition; two or more rejects the whole style.
        if (style.GridElementValuesStyles.Count(s => s.ValueFormattingType == M4.Forms.Styling.ValueFormattingType.Any) > 1)
        {
            RadMessageBox.Show("Cant be more than 1 'Any' conditions !",
               "Error",
               MessageBoxButtons.OK,
               RadMessageIcon.Info);
            return false;

        }

        // A Between row is rejected when its first value exceeds the second, for example 10 and 5;
        // equal values pass. Each Between row must hold at least two values here.
        var betweenErrorCondition = style.GridElementValuesStyles.FirstOrDefault(
            s => s.ValueFormattingType == M4.Forms.Styling.ValueFormattingType.Between
            && s.ValueFormattingValues[0] > s.ValueFormattingValues[1]);

        if (betweenErrorCondition != null)
        {
            RadMessageBox.Show("Cant be 'Between' condition where first value is greater then second!",
               "Error",
               MessageBoxButtons.OK,
               RadMessageIcon.Info);
            return false;
        }


        return true;
    }
}
