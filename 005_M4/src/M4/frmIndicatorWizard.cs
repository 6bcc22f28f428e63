/*
 * Lets the user build a custom study from a list of variables, give it a name, save group and
 * password, and pick styles for the Result and Reverse_Result lines. The constructor fills the
 * grid and CustomVariables from an existing formula when one is passed, then loads the default
 * line styles. Add, edit and delete change the grid rows and CustomVariables together, because
 * edit maps a grid row index straight to a list index. On OK the variables' script fragments are
 * joined and validated, and only when no error text results is RelativeStrengthFormula built, the
 * styles stored as defaults and the dialog closed with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart;
using M4.Trading.Base;
using Telerik.WinControls.UI.Data;
using CutomUI;
using Modulus.TradeScript;
using System.Drawing.Drawing2D;

namespace M4
{
	public partial class frmIndicatorWizard : RadForm
	{
		/// <summary>
		/// Variables in the same order as the grid rows.
		/// </summary>
		public List<Variable> CustomVariables { get; set; }

    public string SelectedGroup
    {
        // Throws when no item is selected; btnOK_Click rejects that case before the dialog can
        // return OK.
        get { return cmbGroupSave.SelectedItem.Text; }
    }

    private readonly List<string> _existingNames;
		private readonly bool _hasItemPassword;
		public RelativeStrengthFormula RelativeStrengthFormula;
		public string NewPassword;
		private DefaultSettingsManager _defaultSettingsManager;
		/// <summary>
		/// Shown in place of a stored password; any other text in the box on OK is treated as a
		/// password change.
		/// </summary>
		private string filledPasswordText = "******";
		public frmIndicatorWizard(List<string> existingNames, IEnumerable<string> groups, bool hasItemPassword, 
			string selectedGroup = null, RelativeStrengthFormula relativeStrengthFormula=null)
		{
			_defaultSettingsManager = TradingLink.Manager.DefaultSettingsManager;
			_existingNames = existingNames;
			_hasItemPassword = hasItemPassword;
			InitializeComponent();
			FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
			Icon = IconHelper.ProgramIcon;
			CustomVariables = new List<Variable>();

        cmbGroupSave.Items.AddRange(groups);

        if (relativeStrengthFormula != null)
            {
                if (_hasItemPassword)
                {
                    // The stored password itself is never loaded, only this mask, so OK can tell
                    // whether the user typed a new one.
                    txtPassword.Text = filledPasswordText;
                }

                txtName.Text = relativeStrengthFormula.Name;
                // A formula that has a stored password keeps its name locked.
                txtName.Enabled = string.IsNullOrEmpty(relativeStrengthFormula.Password);

					if (relativeStrengthFormula.CustomVariables != null)
					{
						// The formula's own list is assigned, not a copy, so adds, edits and
						// deletes in this dialog also change that formula's list.
						CustomVariables = relativeStrengthFormula.CustomVariables;
						foreach (Variable variable in CustomVariables)
						{
							dgvVariables.Rows.Add(variable.Name, variable.Description);
						}
					}
					else
					{
						// A formula without a variable list disables the whole form.
						Enabled = false;
					}
                    chkAddToNewPanel.Checked = relativeStrengthFormula.AddToNewPanel;

            }

            if (selectedGroup != null && groups.Contains(selectedGroup))
            {
                cmbGroupSave.SelectedValue = selectedGroup;
            }
            else
            {
                // Falls back to the first group when none is given or it is not in the list.
                cmbGroupSave.SelectedIndex = 0;
            }

            SetIndicatorSettings();
		}

		private void SetIndicatorSettings()
		{
			var styles = new List<DropDownItem>();

			// Custom is skipped; every other dash style becomes an item with a preview image, and
			// both series controls share the same list.
			foreach (var dashStyle in Enum.GetValues(typeof(DashStyle)).Cast<DashStyle>()) //Create DashStyle list for group,Example:dashed,solid...
			{
				if (dashStyle == DashStyle.Custom)
				{
					continue;
				}
				var item = new DropDownItem {Value = dashStyle.ToString(), Tag = dashStyle, Image = ImageManager.GetDashStyleImage(dashStyle), ImageVerticalPosition = ImageVerticalPosition.Middle};
				styles.Add(item);
			}
			ctlResultSeries.DashStyles = styles;
			ctlReverseResultSeries.DashStyles = styles;

			// The saved defaults under these two keys set the starting styles; OK overwrites them
			// with the user's choices.
			LineSeriesStyle resultStyle = _defaultSettingsManager.Get("RESULT");
			LineSeriesStyle reverseStyle = _defaultSettingsManager.Get("REVERSE_RESULT");

			SetStyle(ctlResultSeries, resultStyle);  
			SetStyle(ctlReverseResultSeries, reverseStyle);
		}

		private void SetStyle(SeriesStyleControl control, LineSeriesStyle seriesStyle)
		{
			control.SeriesWidth = seriesStyle.Width;
			control.PlotType = (int)seriesStyle.PlotType;
			control.DashStyle = (int)seriesStyle.DashStyle;
			control.LineColor = seriesStyle.LineColor;
			control.LabelColor = seriesStyle.LabelColor;
		}

        /// <summary>
        /// Reverses SetStyle, casting the control's ints back to the plot type and dash style
        /// enums.
        /// </summary>
        private LineSeriesStyle GetStyle(SeriesStyleControl control)
        {
            return new LineSeriesStyle
            {
                Width = control.SeriesWidth,
                PlotType = (M4.ChartTools.CustomIndicatorMenu.PlotType)control.PlotType,
                DashStyle = (DashStyle)control.DashStyle,
                LineColor = control.LineColor,
                LabelColor = control.LabelColor
            };
        }

		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddVarible addFrm = new AddVarible(CustomVariables);
			if (addFrm.ShowDialog().IsOk())
			{
				Variable variable = addFrm.Variable;
				dgvVariables.Rows.Add(variable.Name, variable.Description);
				CustomVariables.Add(variable);
			}
		}

		private void dgvVariables_CellMouseClick(object sender, GridViewCellEventArgs e)
		{
			// Column 2 is the remove column. The variable is found by the row's Name cell, so the
			// first variable with that name is removed.
			if (e.ColumnIndex == 2 && e.RowIndex >= 0)
			{ // This is Delete Column

				string variablesName = dgvVariables.Rows[e.RowIndex].Cells[0].Value.ToString();
				var variale = CustomVariables.FirstOrDefault(x => x.Name == variablesName);

				if (variale == null) return;
				dgvVariables.Rows.Remove(dgvVariables.Rows[e.RowIndex]);
				CustomVariables.Remove(variale);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(txtName.Text))
			{
				RadMessageBox.Show("Please enter formula name", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}
			
			if (_existingNames.Contains(txtName.Text))
			{
				RadMessageBox.Show("Formula name already exists", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
				return;
			}

        if (cmbGroupSave.SelectedItem == null)
        {
            RadMessageBox.Show("Please select group", "Error:", MessageBoxButtons.OK, RadMessageIcon.Error);
            return;

        }

        // With an existing password and a changed box: Yes takes the new text (empty means no
        // password), No keeps NewPassword unset and continues, Cancel stops. Without an existing
        // password the box text is always taken.
        if (_hasItemPassword && txtPassword.Text != filledPasswordText)
			{
				DialogResult result = RadMessageBox.Show(string.IsNullOrWhiteSpace(txtPassword.Text) ? "Save item without password?" : "Apply new password to item?", "Password protection", MessageBoxButtons.YesNoCancel, RadMessageIcon.Error);
				if (result == DialogResult.Yes)
				{
					NewPassword = txtPassword.Text;
				}

				if (result == DialogResult.Cancel)
				{
					return;
				}
			}else if (!_hasItemPassword)
			{
				NewPassword = txtPassword.Text;
			}

			// Collects every problem; any non-empty text blocks saving.
			string errorInfo = string.Empty;
			
			string script = GenerateScript();

			if (string.IsNullOrEmpty(script))
			{
				errorInfo += "Script is empty";
			}

			try
			{
				var validator = new Validator { License = "YOUR_TRADESCRIPT_LICENSE_KEY" };

				errorInfo += validator.Validate(script);
			}
			catch (Exception ex)
			{
				// An exception replaces any earlier message with its full text.
				errorInfo = ex.ToString();
			}

			if (string.IsNullOrEmpty(errorInfo))
			{
				// Password stays empty here; a new password is passed out through NewPassword.
				RelativeStrengthFormula = new RelativeStrengthFormula
				{
					Name = txtName.Text,
					Password = "",
					Formula = ScriptHelper.Normalize(script),
					CustomVariables = CustomVariables,
                    AddToNewPanel = chkAddToNewPanel.Checked
                };

            LineSeriesStyle resultStyle = GetStyle(ctlResultSeries);
			LineSeriesStyle reverseStyle = GetStyle(ctlReverseResultSeries);
			
            // The chosen styles become the defaults the next time this wizard opens.
            _defaultSettingsManager.UpdateCustomIndicatorDefaultStyle(resultStyle, reverseStyle);
            _defaultSettingsManager.Save();

            DialogResult = DialogResult.OK;
			}
			else
			{
				RadMessageBox.Show($"Invalid script: \r\n {errorInfo}", "Error:", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
			}
		}

		private string GenerateScript()
		{
			var script = string.Empty;

			// Fragments are joined in list order, each followed by an extra line break; an Input
			// and a Moving variable give two script lines with a blank line after each.
			CustomVariables.ForEach(x => script += x.GenerateScript + "\r\n");

			return script;
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (dgvVariables.RowCount == 0)
			{				
				return;
			}

			// Uses the grid row index as the CustomVariables index.
			int selectedIndex = dgvVariables.CurrentCell.RowIndex;

			if (CustomVariables.Count< selectedIndex)
			{				
				return;				
			}

			Variable oldVariable = CustomVariables[selectedIndex];
			AddVarible addFrm = new AddVarible(CustomVariables, oldVariable);

			if (addFrm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{				
				return;				
			}

			CustomVariables[selectedIndex] = addFrm.Variable;

			// Skips the last (remove) column: cell 0 gets Name and cell 1 gets Description.
			for (int i = 0; i < dgvVariables.ColumnCount-1; i++)
			{
				if (i == 0)
				{
					dgvVariables.Rows[selectedIndex].Cells[i].Value = CustomVariables[selectedIndex].Name;
				}
				else
				{
					dgvVariables.Rows[selectedIndex].Cells[i].Value =  CustomVariables[selectedIndex].Description;
				}
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void txtPassword_KeyDown(object sender, KeyEventArgs e)
		{
			// The first key pressed while the mask is shown clears the box, so a new password is
			// typed from empty rather than appended to the mask.
			if (txtPassword.Text != filledPasswordText) return;

			e.Handled = true;
			txtPassword.Text = "";
		}
	}
}
