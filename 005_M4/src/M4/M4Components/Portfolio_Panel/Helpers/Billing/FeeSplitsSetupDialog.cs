/*
 * Shows a grid of portfolios where the user gives each portfolio up to ten stakeholder slots, each
 * a stakeholder code plus a percentage, and saves these fee splits through the formulas web
 * service. The constructor builds the columns, then loads three XML payloads from the service: the
 * portfolio rows, the saved splits merged onto those rows by PortfolioID, and the stakeholder list
 * that feeds every code dropdown and the cell colors. Grid events keep the slots in order: a slot
 * opens only after the one before it has a percentage, a new code is checked against the codes in
 * slots one to nine, clearing a code wipes every later slot, and a row's percentages may not add
 * up past 100. Every handler reads and writes the shared _results list by the grid's row index.
 * Save sends only rows marked changed or new, then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.FormulasService;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class FeeSplitsSetupDialog : RadForm
    {
        /// <summary>
        /// Rows removed with the delete command are collected here, each already flagged Deleted,
        /// in the order they were removed.
        /// </summary>
        private List<FeeSplitsRow> _resultsRemove = new List<FeeSplitsRow>();
        /// <summary>
        /// Rows bound to the grid, filled by AddData; the edit, validation and save handlers all
        /// index this list with the grid's row index.
        /// </summary>
        private BindingList<FeeSplitsRow> _results;
        /// <summary>
        /// Stakeholder list shared by every code dropdown and by CellFormatting for colors; it
        /// stays null when the service returns no stakeholder data.
        /// </summary>
        private BindingList<StakeholderSetupRow> _stakeholderSetup;
        private string zeroNumber = "0";

        /// <summary>
        /// The steps must run in this order: InitializeComponent creates the grid, AddColumns
        /// creates the column objects, and only then can AddData give the code columns their
        /// DataSource. Binding _results comes last, after it is filled.
        /// </summary>
        public FeeSplitsSetupDialog()
        {
            InitializeComponent();
            AddColumns();
            AddData();
            this.grdInstruments.EnableFiltering = true;
            // The designer turns off AutoGenerateColumns, so only the columns made in AddColumns
            // are shown and each binds to a FeeSplitsRow property by its field name.
            grdInstruments.DataSource = _results;
            // These two handlers are hooked here, while CellValidating and CellValidated are
            // hooked in the designer code.
            grdInstruments.CellBeginEdit += GrdInstruments_CellBeginEdit;
            grdInstruments.CellFormatting += GrdInstruments_CellFormatting;
           
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            grdInstruments.MasterTemplate.HorizontalScrollState = Telerik.WinControls.UI.ScrollState.AlwaysHide;
        }

        /// <summary>
        /// Colors each stakeholder code cell with the color stored for that stakeholder, so a
        /// stakeholder looks the same in every slot and row.
        /// </summary>
        private void GrdInstruments_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            // Only the STKnCode columns have "Code" in their field name, so percentage and text
            // cells keep their normal look.
            if (e.CellElement.ColumnInfo.FieldName.Contains("Code"))
            {
                // The cell holds the StakeHolderID, since each combo column uses StakeHolderID as
                // its ValueMember; Convert.ToInt32 turns a null value into 0.
                int SelectStakeHolderID = Convert.ToInt32(grdInstruments.Rows[e.RowIndex].Cells[e.Column.Name].Value);
                // Matches the ID against the loaded stakeholders; with no stakeholder list there
                // is no match and the cell gets no custom color.
                var colorArray = _stakeholderSetup == null ? null : _stakeholderSetup.Where(x => x.StakeHolderID == SelectStakeHolderID).FirstOrDefault();
                // A stakeholder is colored only when its ColorSelect is set; otherwise control
                // goes to the reset branch below.
                if (colorArray != null && colorArray.ColorSelect)
                {
                    // The stored color is either a comma list of numbers or a single color name;
                    // empty parts are dropped before counting.
                    string[] colors = colorArray.Color.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // More than one part means numbers. For example, "255,0,0" has three parts and
                    // is read as red, green and blue; a four-part list is read in the order alpha,
                    // red, green, blue, as Color.FromArgb expects. A single part such as "Red"
                    // goes to Color.FromName.
                    if (colors.Length > 1)
                    {
                        // Three parts go to the red, green and blue overload; any other count
                        // above one goes to the four-argument overload.
                        if (colors.Length == 3)
                            e.CellElement.BackColor = Color.FromArgb(Convert.ToInt32(colors[0]), Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]));
                        else
                            e.CellElement.BackColor = Color.FromArgb(Convert.ToInt32(colors[0]), Convert.ToInt32(colors[1]), Convert.ToInt32(colors[2]), Convert.ToInt32(colors[3]));
                    }
                    else
                        e.CellElement.BackColor = Color.FromName(colorArray.Color);
                }
                else
                    e.CellElement.ResetValue(RadElement.BackColorProperty, Telerik.WinControls.ValueResetFlags.Local);
            }
        }

        /// <summary>
        /// Blocks editing of a slot that is not yet open, so a row is always filled from slot one
        /// onward with no gaps.
        /// </summary>
        private void GrdInstruments_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // First rule: a percentage cell can't be edited while the code in the same slot is 0,
            // since a share needs a stakeholder. This chain is tested before the one below, so a
            // percentage cell that passes it still has to pass the previous-slot rule.
            if (e.Column == _clmnSTK1Pct && _results[e.RowIndex].STK1Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK2Pct && _results[e.RowIndex].STK2Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK3Pct && _results[e.RowIndex].STK3Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK4Pct && _results[e.RowIndex].STK4Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK5Pct && _results[e.RowIndex].STK5Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK6Pct && _results[e.RowIndex].STK6Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK7Pct && _results[e.RowIndex].STK7Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK8Pct && _results[e.RowIndex].STK8Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK9Pct && _results[e.RowIndex].STK9Code == 0)
                e.Cancel = true;
            else if (e.Column == _clmnSTK10Pct && _results[e.RowIndex].STK10Code == 0)
                e.Cancel = true;
            else
            if (e.Column == _clmnSTK2Code || e.Column == _clmnSTK2Pct)
            {
                // Second rule: slot n, code or percentage, opens only once slot n-1 has a non-zero
                // percentage. For example, with STK1Code set and STK1Pct still 0, clicking
                // STK2Code is cancelled; once STK1Pct is 40, it opens.
                if (_results[e.RowIndex].STK1Pct == 0)
                    e.Cancel = true;
            }
            else if (e.Column == _clmnSTK3Code || e.Column == _clmnSTK3Pct)
            {
                if (_results[e.RowIndex].STK2Pct == 0)
                    e.Cancel = true;
            }
            else
                if (e.Column == _clmnSTK4Code || e.Column == _clmnSTK4Pct)
            {
                if (_results[e.RowIndex].STK3Pct == 0)
                    e.Cancel = true;
            }
            else
                    if (e.Column == _clmnSTK5Code || e.Column == _clmnSTK5Pct)
            {
                if (_results[e.RowIndex].STK4Pct == 0)
                    e.Cancel = true;
            }
            else
                        if (e.Column == _clmnSTK6Code || e.Column == _clmnSTK6Pct)
            {
                if (_results[e.RowIndex].STK5Pct == 0)
                    e.Cancel = true;
            }
            else
                            if (e.Column == _clmnSTK7Code || e.Column == _clmnSTK7Pct)
            {
                if (_results[e.RowIndex].STK6Pct == 0)
                    e.Cancel = true;
            }
            else
                                if (e.Column == _clmnSTK8Code || e.Column == _clmnSTK8Pct)
            {
                if (_results[e.RowIndex].STK7Pct == 0)
                    e.Cancel = true;
            }
            else
                                    if (e.Column == _clmnSTK9Code || e.Column == _clmnSTK9Pct)
            {
                if (_results[e.RowIndex].STK8Pct == 0)
                    e.Cancel = true;
            }
            else
                                        if (e.Column == _clmnSTK10Code || e.Column == _clmnSTK10Pct)
            {
                if (_results[e.RowIndex].STK9Pct == 0)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Fills _results and _stakeholderSetup from the service. Any failure, network or XML, is
        /// caught at the end and shown in a message box, and the constructor goes on to bind
        /// whatever was loaded.
        /// </summary>
        private void AddData()
        {
            try
            {
                FormulasService.Service ws;

                byte[] data, dataLoad, dataStakeholder;

                // All three reads go through one service instance, which is disposed before any
                // payload is parsed.
                using (ws = new FormulasService.Service())
                {
                    data = ws.GetOnlyPortfoliosNamesToFeeSplitsSetup(frmMain.GInstance.UserDataBaseName);
                    dataLoad = ws.GetStakeholdersFees(frmMain.GInstance.UserDataBaseName);
                    dataStakeholder = ws.GetStakeholdersSetup(frmMain.GInstance.UserDataBaseName);
                }

                // Each payload is the XML form of a BindingList, so it is read back with an
                // XmlSerializer of that same type.
                if (data != null)
                {
                    using (MemoryStream ms = new MemoryStream(data))
                    {
                        ms.Position = 0;
                        XmlSerializer ser = new XmlSerializer(typeof(BindingList<FeeSplitsRow>));

                        // This list holds every portfolio row to show; the saved splits below are
                        // copied onto it rather than replacing it.
                        _results = (BindingList<FeeSplitsRow>)ser.Deserialize(ms);
                    }
                }

                // Overlays saved splits onto the portfolio rows. A saved row whose PortfolioID has
                // no matching portfolio is skipped, and a portfolio with no saved row keeps the
                // values it was loaded with.
                if (dataLoad != null)
                {
                    BindingList<FeeSplitsRow> resultLoad;
                    using (MemoryStream ms = new MemoryStream(dataLoad))
                    {
                        ms.Position = 0;
                        XmlSerializer ser = new XmlSerializer(typeof(BindingList<FeeSplitsRow>));
                        resultLoad = (BindingList<FeeSplitsRow>)ser.Deserialize(ms);
                        foreach (var item in resultLoad)
                        {
                            // With duplicate PortfolioIDs in _results, only the first match
                            // receives the saved values.
                            var resultThis = _results.Where(x => x.PortfolioID == item.PortfolioID).FirstOrDefault();
                            if (resultThis != null)
                            {
                                // Copying StakeHolderFeeID marks the row as already stored, which
                                // later decides how CellValidating flags changes and which rows
                                // Save picks up as new.
                                resultThis.StakeHolderFeeID = item.StakeHolderFeeID;
                                resultThis.STK10Code = item.STK10Code;
                                resultThis.STK10Pct = item.STK10Pct;
                                resultThis.STK1Code = item.STK1Code;
                                resultThis.STK1Pct = item.STK1Pct;
                                resultThis.STK2Code = item.STK2Code;
                                resultThis.STK2Pct = item.STK2Pct;
                                resultThis.STK3Code = item.STK3Code;
                                resultThis.STK3Pct = item.STK3Pct;
                                resultThis.STK4Code = item.STK4Code;
                                resultThis.STK4Pct = item.STK4Pct;
                                resultThis.STK5Code = item.STK5Code;
                                resultThis.STK5Pct = item.STK5Pct;
                                resultThis.STK6Code = item.STK6Code;
                                resultThis.STK6Pct = item.STK6Pct;
                                resultThis.STK7Code = item.STK7Code;
                                resultThis.STK7Pct = item.STK7Pct;
                                resultThis.STK8Code = item.STK8Code;
                                resultThis.STK8Pct = item.STK8Pct;
                                resultThis.STK9Code = item.STK9Code;
                                resultThis.STK9Pct = item.STK9Pct;
                            }
                        }
                    }
                }

                // The stakeholder list is optional; without it the code dropdowns have no data
                // source and CellFormatting skips coloring.
                if (dataStakeholder != null)
                {
                    using (MemoryStream ms = new MemoryStream(dataStakeholder))
                    {
                        ms.Position = 0;
                        XmlSerializer ser = new XmlSerializer(typeof(BindingList<StakeholderSetupRow>));
                        _stakeholderSetup = (BindingList<StakeholderSetupRow>)ser.Deserialize(ms);

                        // A blank entry with ID 0 goes at the top so the user can pick an empty
                        // value; ID 0 is what the edit, validation and clearing rules treat as an
                        // empty slot.
                        _stakeholderSetup.Insert(0, new StakeholderSetupRow { StakeHolderID = 0, Name = "" });
                        // All ten code columns share one list, so each dropdown offers the same
                        // stakeholders, blank entry included.
                        _clmnSTK10Code.DataSource = _stakeholderSetup;
                        _clmnSTK1Code.DataSource = _stakeholderSetup;
                        _clmnSTK2Code.DataSource = _stakeholderSetup;
                        _clmnSTK3Code.DataSource = _stakeholderSetup;
                        _clmnSTK4Code.DataSource = _stakeholderSetup;
                        _clmnSTK5Code.DataSource = _stakeholderSetup;
                        _clmnSTK6Code.DataSource = _stakeholderSetup;
                        _clmnSTK7Code.DataSource = _stakeholderSetup;
                        _clmnSTK8Code.DataSource = _stakeholderSetup;
                        _clmnSTK9Code.DataSource = _stakeholderSetup;
                    }
                }
            }
            catch (Exception exc)
            {

                // The full exception text, stack trace included, is shown to the user.
                RadMessageBox.Show(exc.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }


        /// <summary>
        /// Sends the edited rows to the service as XML and closes the dialog once the service has
        /// replied.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // A row is sent when an edit set its Changed flag, which only happens to stored rows,
            // or when it is new, meaning StakeHolderFeeID is 0 and slot one has a stakeholder. A
            // new row with nothing in slot one is not sent.
            var result = _results.Where(x => x.Changed == true || (x.StakeHolderFeeID == 0 && x.STK1Code > 0)).ToList();

            // With nothing to send, the service is not called and the dialog stays open.
            if (result.Count == 0)
                return;

            if (result.Count > 0)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        // The rows are sent as a List, not as the BindingList type used for
                        // loading.
                        XmlSerializer ser = new XmlSerializer(typeof(List<FeeSplitsRow>));
                        ser.Serialize(ms, result);
                    }
                    catch (Exception)
                    {
                    }
                 
                    // The stream is rewound so its whole content can be copied into the byte array
                    // that goes to the service.
                    ms.Position = 0;
                    byte[] data = new byte[ms.Length];
                    ms.Read(data, 0, (int)ms.Length);
                    using (FormulasService.Service ws = new FormulasService.Service())
                    {
                        // The reply is a string. A reply made only of digits is taken as success;
                        // anything else is shown to the user as an error.
                        string message = ws.SaveStakeholdersFees(frmMain.GInstance.UserDataBaseName, data);

                        if (!CommonUtils.IsDigitsOnly(message))
                            RadMessageBox.Show(message, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);

                        // The dialog closes after the reply, whether or not it was an error.
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Runs before an edited value is committed: it marks stored rows as changed, rejects a
        /// stakeholder already used in the row, and asks before an empty code is accepted.
        /// </summary>
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // Nothing is checked when there is no value or when the cell is not on a data row, for
            // example a header row with index -1.
            if (e.Value == null || e.RowIndex == -1)
                return;

            // Only rows that already have a StakeHolderFeeID need the Changed flag; new rows are
            // found by Save through their StakeHolderFeeID of 0.
            if (_results[e.RowIndex].StakeHolderFeeID > 0)
                if (!e.Value.Equals(e.OldValue))
                    _results[e.RowIndex].Changed = true;

            // Code checks run only when the stakeholder actually changes; picking the same
            // stakeholder again is left alone.
            if (e.Column.FieldName.Contains("Code"))
                if (!e.Value.Equals(e.OldValue))
                {
                    // The new value is the StakeHolderID from the dropdown; 0 is the blank entry
                    // added in AddData.
                    int newSTK = Convert.ToInt32(e.Value);
                    if (newSTK > 0)
                    {
                        // The new stakeholder is compared with the codes in slots one to nine,
                        // skipping empty slots. For example, if STK1Code is 7, picking 7 in
                        // STK3Code shows the error and cancels the edit, so the cell keeps its old
                        // value.
                        if ((_results[e.RowIndex].STK1Code != 0 && newSTK == _results[e.RowIndex].STK1Code) ||
                            (_results[e.RowIndex].STK2Code != 0 && newSTK == _results[e.RowIndex].STK2Code) ||
                            (_results[e.RowIndex].STK3Code != 0 && newSTK == _results[e.RowIndex].STK3Code) ||
                            (_results[e.RowIndex].STK4Code != 0 && newSTK == _results[e.RowIndex].STK4Code) ||
                            (_results[e.RowIndex].STK5Code != 0 && newSTK == _results[e.RowIndex].STK5Code) ||
                            (_results[e.RowIndex].STK6Code != 0 && newSTK == _results[e.RowIndex].STK6Code) ||
                            (_results[e.RowIndex].STK7Code != 0 && newSTK == _results[e.RowIndex].STK7Code) ||
                            (_results[e.RowIndex].STK8Code != 0 && newSTK == _results[e.RowIndex].STK8Code) ||
                            (_results[e.RowIndex].STK9Code != 0 && newSTK == _results[e.RowIndex].STK9Code))
                        {
                            RadMessageBox.Show("can't select this value because this value selected in another dropdownlist on this row", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                            e.Cancel = true;
                        }
                    }
                    else
                    if (newSTK == 0)
                    {
                        // Choosing the blank entry asks for confirmation first; if the user
                        // agrees, CellValidated then clears the later slots of the row.
                        var response = RadMessageBox.Show("if you select empty value, program will delete all infromation on this row after this column. Do you want to select this value?", "Question dialog", MessageBoxButtons.YesNo, RadMessageIcon.Question);

                        if (response == DialogResult.No)
                            e.Cancel = true;
                    }
                }
        }


        /// <summary>
        /// Returns true when the ten percentages of the row add up to more than 100. A total of
        /// exactly 100 is allowed: 60 and 40 pass, while 60 and 50 make 110 and return true.
        /// </summary>
        private bool SumProcent(int RowIndex)
        {
            // Empty slots hold 0, so adding all ten percentages gives the row's total share.
            if (_results[RowIndex].STK1Pct + _results[RowIndex].STK2Pct + _results[RowIndex].STK3Pct +
                    _results[RowIndex].STK4Pct + _results[RowIndex].STK5Pct + _results[RowIndex].STK6Pct + _results[RowIndex].STK7Pct +
                    _results[RowIndex].STK8Pct + _results[RowIndex].STK9Pct + _results[RowIndex].STK10Pct >
                    100)
                return true;

            return false;
        }

        /// <summary>
        /// Runs after a value is committed: it undoes a percentage that pushes the row past 100
        /// and, when a code is set to empty, clears that slot's percentage and every later slot.
        /// </summary>
        private void grdInstruments_CellValidated(object sender, CellValidatedEventArgs e)
        {
            // The sum is checked after the new value is already in the row, so the value just
            // entered is part of the total being tested.
            if (e.Column.FieldName.Contains("Pct"))
                if (SumProcent(e.RowIndex))
                {
                    // Only the percentage just edited is set back to 0; the earlier slots keep
                    // their values. For example, with 70 in slot one, typing 40 in slot two sets
                    // slot two back to 0.
                    if (e.Column == _clmnSTK1Pct)
                    {
                        _results[e.RowIndex].STK1Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK2Pct)
                    {
                        _results[e.RowIndex].STK2Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK3Pct)
                    {
                        _results[e.RowIndex].STK3Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK4Pct)
                    {
                        _results[e.RowIndex].STK4Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK5Pct)
                    {
                        _results[e.RowIndex].STK5Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK6Pct)
                    {
                        _results[e.RowIndex].STK6Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK7Pct)
                    {
                        _results[e.RowIndex].STK7Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK8Pct)
                    {
                        _results[e.RowIndex].STK8Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK9Pct)
                    {
                        _results[e.RowIndex].STK9Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                    else if (e.Column == _clmnSTK10Pct)
                    {
                        _results[e.RowIndex].STK10Pct = 0;
                        RadMessageBox.Show("Sum of procents is more than 100", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }

                }

            // Clearing a code cascades, so no slot is left filled after an empty one. For example,
            // clearing STK3Code sets STK3Pct and slots four to ten to 0, leaving slots one and two
            // as they were.
            if (e.Column == _clmnSTK1Code)
            {
                // Clearing slot one empties the whole row of stakeholders and percentages.
                if (_results[e.RowIndex].STK1Code == 0)
                {
                    _results[e.RowIndex].STK1Pct = 0;
                    _results[e.RowIndex].STK2Code = 0;
                    _results[e.RowIndex].STK2Pct = 0;
                    _results[e.RowIndex].STK3Code = 0;
                    _results[e.RowIndex].STK3Pct = 0;
                    _results[e.RowIndex].STK4Code = 0;
                    _results[e.RowIndex].STK4Pct = 0;
                    _results[e.RowIndex].STK5Code = 0;
                    _results[e.RowIndex].STK5Pct = 0;
                    _results[e.RowIndex].STK6Code = 0;
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                if (e.Column == _clmnSTK2Code)
            {
                if (_results[e.RowIndex].STK2Code == 0)
                {
                    _results[e.RowIndex].STK2Pct = 0;
                    _results[e.RowIndex].STK3Code = 0;
                    _results[e.RowIndex].STK3Pct = 0;
                    _results[e.RowIndex].STK4Code = 0;
                    _results[e.RowIndex].STK4Pct = 0;
                    _results[e.RowIndex].STK5Code = 0;
                    _results[e.RowIndex].STK5Pct = 0;
                    _results[e.RowIndex].STK6Code = 0;
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else if (e.Column == _clmnSTK3Code)
            {
                if (_results[e.RowIndex].STK3Code == 0)
                {
                    _results[e.RowIndex].STK3Pct = 0;
                    _results[e.RowIndex].STK4Code = 0;
                    _results[e.RowIndex].STK4Pct = 0;
                    _results[e.RowIndex].STK5Code = 0;
                    _results[e.RowIndex].STK5Pct = 0;
                    _results[e.RowIndex].STK6Code = 0;
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                if (e.Column == _clmnSTK4Code)
            {
                if (_results[e.RowIndex].STK4Code == 0)
                {
                    _results[e.RowIndex].STK4Pct = 0;
                    _results[e.RowIndex].STK5Code = 0;
                    _results[e.RowIndex].STK5Pct = 0;
                    _results[e.RowIndex].STK6Code = 0;
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                    if (e.Column == _clmnSTK5Code)
            {
                if (_results[e.RowIndex].STK5Code == 0)
                {
                    _results[e.RowIndex].STK5Pct = 0;
                    _results[e.RowIndex].STK6Code = 0;
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                        if (e.Column == _clmnSTK6Code)
            {
                if (_results[e.RowIndex].STK6Code == 0)
                {
                    _results[e.RowIndex].STK6Pct = 0;
                    _results[e.RowIndex].STK7Code = 0;
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                            if (e.Column == _clmnSTK7Code)
            {
                if (_results[e.RowIndex].STK7Code == 0)
                {
                    _results[e.RowIndex].STK7Pct = 0;
                    _results[e.RowIndex].STK8Code = 0;
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                                if (e.Column == _clmnSTK8Code)
            {
                if (_results[e.RowIndex].STK8Code == 0)
                {
                    _results[e.RowIndex].STK8Pct = 0;
                    _results[e.RowIndex].STK9Code = 0;
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                                    if (e.Column == _clmnSTK9Code)
            {
                if (_results[e.RowIndex].STK9Code == 0)
                {
                    _results[e.RowIndex].STK9Pct = 0;
                    _results[e.RowIndex].STK10Code = 0;
                    _results[e.RowIndex].STK10Pct = 0;
                }
            }
            else
                                        if (e.Column == _clmnSTK10Code)
                {
                    // Slot ten has no later slots, so clearing its code only resets its own
                    // percentage.
                    if (_results[e.RowIndex].STK10Code == 0)
                        _results[e.RowIndex].STK10Pct = 0;
                }
        }

        /// <summary>
        /// Handles the row delete command: the row is recorded in _resultsRemove, flagged Deleted,
        /// and taken out of the bound list, which drops it from the grid.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            // The row object is read by index before Remove; after removal the same index points
            // at the next row.
            _resultsRemove.Add(_results[e.RowIndex]);
            _results[e.RowIndex].Deleted = true;
            // Removing the item from the BindingList is what makes the grid drop the row.
            _results.Remove(_results[e.RowIndex]);
        }

        /// <summary>
        /// Creates all columns in code, not in the designer. Each column's field name must match a
        /// FeeSplitsRow property name, because the grid binds cells by that name.
        /// </summary>
        private void AddColumns()
        {
            #region add columns

            // The portfolio, alias and custodial account columns are plain text bound to the row's
            // own properties.
            _clmnPortfolio = new GridViewTextBoxColumn("Portfolio");
            this._clmnPortfolio.HeaderText = "Portfolio";
            this._clmnPortfolio.Name = "clmnPortfolio";
            this._clmnPortfolio.Width = 250;
            this._clmnPortfolio.ReadOnly = false;

            _clmnAlias = new GridViewTextBoxColumn("Alias");
            this._clmnAlias.HeaderText = "Alias";
            this._clmnAlias.Name = "clmnAlias";
            this._clmnAlias.Width = 150;
            this._clmnAlias.ReadOnly = false;

            _clmnCustodialAccount = new GridViewTextBoxColumn("CustodialAccount");
            this._clmnCustodialAccount.HeaderText = "Custodial Account";
            this._clmnCustodialAccount.Name = "clmnCustodialAccount";
            this._clmnCustodialAccount.Width = 150;
            this._clmnCustodialAccount.ReadOnly = false;

            // Each code column is a dropdown bound to a STKnCode property; its items come from the
            // stakeholder list set in AddData.
            _clmnSTK1Code = new GridViewComboBoxColumn("STK1Code");
            this._clmnSTK1Code.HeaderText = "STK 1";
            this._clmnSTK1Code.Name = "clmnSTK1Code";
            this._clmnSTK1Code.Width = 80;
            this._clmnSTK1Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            // The cell stores the StakeHolderID, which the rules compare against 0 and each other,
            // while the dropdown shows the stakeholder's Code text.
            this._clmnSTK1Code.ValueMember = "StakeHolderID";
            this._clmnSTK1Code.DisplayMember = "Code";


            // Each percentage column is bound to a STKnPct property.
            _clmnSTK1Pct = new GridViewDecimalColumn("STK1Pct");
            this._clmnSTK1Pct.HeaderText = "STK 1 %";
            this._clmnSTK1Pct.Name = "clmnSTK1Pct";
            this._clmnSTK1Pct.Width = 50;
            this._clmnSTK1Pct.ReadOnly = false;
            // Each percentage allows three decimals between 0 and 100; this limits one cell only,
            // while SumProcent limits the total of the row.
            this._clmnSTK1Pct.DecimalPlaces = 3;
            this._clmnSTK1Pct.ThousandsSeparator = true;
            this._clmnSTK1Pct.Minimum = 0;
            this._clmnSTK1Pct.Maximum = 100;

            _clmnSTK2Code = new GridViewComboBoxColumn("STK2Code");
            this._clmnSTK2Code.HeaderText = "STK 2";
            this._clmnSTK2Code.Name = "clmnSTK2Code";
            this._clmnSTK2Code.Width = 80;
            this._clmnSTK2Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK2Code.ValueMember = "StakeHolderID";
            this._clmnSTK2Code.DisplayMember = "Code";

            _clmnSTK2Pct = new GridViewDecimalColumn("STK2Pct");
            this._clmnSTK2Pct.HeaderText = "STK 2 %";
            this._clmnSTK2Pct.Name = "clmnSTK2Pct";
            this._clmnSTK2Pct.Width = 50;
            this._clmnSTK2Pct.ReadOnly = false;
            this._clmnSTK2Pct.DecimalPlaces = 3;
            this._clmnSTK2Pct.ThousandsSeparator = true;
            this._clmnSTK2Pct.Minimum = 0;
            this._clmnSTK2Pct.Maximum = 100;

            _clmnSTK3Code = new GridViewComboBoxColumn("STK3Code");
            this._clmnSTK3Code.HeaderText = "STK 3";
            this._clmnSTK3Code.Name = "clmnSTK3Code";
            this._clmnSTK3Code.Width = 80;
            this._clmnSTK3Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK3Code.ValueMember = "StakeHolderID";
            this._clmnSTK3Code.DisplayMember = "Code";

            _clmnSTK3Pct = new GridViewDecimalColumn("STK3Pct");
            this._clmnSTK3Pct.HeaderText = "STK 3 %";
            this._clmnSTK3Pct.Name = "clmnSTK3Pct";
            this._clmnSTK3Pct.Width = 50;
            this._clmnSTK3Pct.ReadOnly = false;
            this._clmnSTK3Pct.DecimalPlaces = 3;
            this._clmnSTK3Pct.ThousandsSeparator = true;
            this._clmnSTK3Pct.Minimum = 0;
            this._clmnSTK3Pct.Maximum = 100;

            _clmnSTK4Code = new GridViewComboBoxColumn("STK4Code");
            this._clmnSTK4Code.HeaderText = "STK 4";
            this._clmnSTK4Code.Name = "clmnSTK4Code";
            this._clmnSTK4Code.Width = 80;
            this._clmnSTK4Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK4Code.ValueMember = "StakeHolderID";
            this._clmnSTK4Code.DisplayMember = "Code";

            _clmnSTK4Pct = new GridViewDecimalColumn("STK4Pct");
            this._clmnSTK4Pct.HeaderText = "STK 4 %";
            this._clmnSTK4Pct.Name = "clmnSTK4Pct";
            this._clmnSTK4Pct.Width = 50;
            this._clmnSTK4Pct.ReadOnly = false;
            this._clmnSTK4Pct.DecimalPlaces = 3;
            this._clmnSTK4Pct.ThousandsSeparator = true;
            this._clmnSTK4Pct.Minimum = 0;
            this._clmnSTK4Pct.Maximum = 100;

            _clmnSTK5Code = new GridViewComboBoxColumn("STK5Code");
            this._clmnSTK5Code.HeaderText = "STK 5";
            this._clmnSTK5Code.Name = "clmnSTK5Code";
            this._clmnSTK5Code.Width = 80;
            this._clmnSTK5Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK5Code.ValueMember = "StakeHolderID";
            this._clmnSTK5Code.DisplayMember = "Code";

            _clmnSTK5Pct = new GridViewDecimalColumn("STK5Pct");
            this._clmnSTK5Pct.HeaderText = "STK 5 %";
            this._clmnSTK5Pct.Name = "clmnSTK5Pct";
            this._clmnSTK5Pct.Width = 50;
            this._clmnSTK5Pct.ReadOnly = false;
            this._clmnSTK5Pct.DecimalPlaces = 3;
            this._clmnSTK5Pct.ThousandsSeparator = true;
            this._clmnSTK5Pct.Minimum = 0;
            this._clmnSTK5Pct.Maximum = 100;

            _clmnSTK6Code = new GridViewComboBoxColumn("STK6Code");
            this._clmnSTK6Code.HeaderText = "STK 6";
            this._clmnSTK6Code.Name = "clmnSTK6Code";
            this._clmnSTK6Code.Width = 80;
            this._clmnSTK6Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK6Code.ValueMember = "StakeHolderID";
            this._clmnSTK6Code.DisplayMember = "Code";

            _clmnSTK6Pct = new GridViewDecimalColumn("STK6Pct");
            this._clmnSTK6Pct.HeaderText = "STK 6 %";
            this._clmnSTK6Pct.Name = "clmnSTK6Pct";
            this._clmnSTK6Pct.Width = 50;
            this._clmnSTK6Pct.ReadOnly = false;
            this._clmnSTK6Pct.DecimalPlaces = 3;
            this._clmnSTK6Pct.ThousandsSeparator = true;
            this._clmnSTK6Pct.Minimum = 0;
            this._clmnSTK6Pct.Maximum = 100;

            _clmnSTK7Code = new GridViewComboBoxColumn("STK7Code");

            this._clmnSTK7Code.HeaderText = "STK 7";
            this._clmnSTK7Code.Name = "clmnSTK7Code";
            this._clmnSTK7Code.Width = 80;
            this._clmnSTK7Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK7Code.ValueMember = "StakeHolderID";
            this._clmnSTK7Code.DisplayMember = "Code";

            _clmnSTK7Pct = new GridViewDecimalColumn("STK7Pct");
            this._clmnSTK7Pct.HeaderText = "STK 7 %";
            this._clmnSTK7Pct.Name = "clmnSTK7Pct";
            this._clmnSTK7Pct.Width = 50;
            this._clmnSTK7Pct.ReadOnly = false;
            this._clmnSTK7Pct.DecimalPlaces = 3;
            this._clmnSTK7Pct.ThousandsSeparator = true;
            this._clmnSTK7Pct.Minimum = 0;
            this._clmnSTK7Pct.Maximum = 100;

            _clmnSTK8Code = new GridViewComboBoxColumn("STK8Code");
            this._clmnSTK8Code.HeaderText = "STK 8";
            this._clmnSTK8Code.Name = "clmnSTK8Code";
            this._clmnSTK8Code.Width = 80;
            this._clmnSTK8Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK8Code.ValueMember = "StakeHolderID";
            this._clmnSTK8Code.DisplayMember = "Code";

            _clmnSTK8Pct = new GridViewDecimalColumn("STK8Pct");
            this._clmnSTK8Pct.HeaderText = "STK 8 %";
            this._clmnSTK8Pct.Name = "clmnSTK8Pct";
            this._clmnSTK8Pct.Width = 50;
            this._clmnSTK8Pct.ReadOnly = false;
            this._clmnSTK8Pct.DecimalPlaces = 3;
            this._clmnSTK8Pct.ThousandsSeparator = true;
            this._clmnSTK8Pct.Minimum = 0;
            this._clmnSTK8Pct.Maximum = 100;

            _clmnSTK9Code = new GridViewComboBoxColumn("STK9Code");

            this._clmnSTK9Code.HeaderText = "STK 9";
            this._clmnSTK9Code.Name = "clmnSTK9Code";
            this._clmnSTK9Code.Width = 80;
            this._clmnSTK9Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK9Code.ValueMember = "StakeHolderID";
            this._clmnSTK9Code.DisplayMember = "Code";

            _clmnSTK9Pct = new GridViewDecimalColumn("STK9Pct");
            this._clmnSTK9Pct.HeaderText = "STK 9 %";
            this._clmnSTK9Pct.Name = "clmnSTK9Pct";
            this._clmnSTK9Pct.Width = 50;
            this._clmnSTK9Pct.ReadOnly = false;
            this._clmnSTK9Pct.DecimalPlaces = 3;
            this._clmnSTK9Pct.ThousandsSeparator = true;
            this._clmnSTK9Pct.Minimum = 0;
            this._clmnSTK9Pct.Maximum = 100;

            _clmnSTK10Code = new GridViewComboBoxColumn("STK10Code");

            this._clmnSTK10Code.HeaderText = "STK 10";
            this._clmnSTK10Code.Name = "clmnSTK10Code";
            this._clmnSTK10Code.Width = 80;
            this._clmnSTK10Code.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this._clmnSTK10Code.ValueMember = "StakeHolderID";
            this._clmnSTK10Code.DisplayMember = "Code";

            _clmnSTK10Pct = new GridViewDecimalColumn("STK10Pct");
            this._clmnSTK10Pct.HeaderText = "STK 10 %";
            this._clmnSTK10Pct.Name = "clmnSTK10Pct";
            this._clmnSTK10Pct.Width = 50;
            this._clmnSTK10Pct.ReadOnly = false;
            this._clmnSTK10Pct.DecimalPlaces = 3;
            this._clmnSTK10Pct.ThousandsSeparator = true;
            this._clmnSTK10Pct.Minimum = 0;
            this._clmnSTK10Pct.Maximum = 100;

            // The delete command column shows an image, is 30 pixels wide, and its cells are
            // read-only.
            _clmnDeleteRow = new GridViewCommandColumn();
            this._clmnDeleteRow.Image = Properties.Resources._5_Delete_Group;
            this._clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            this._clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            this._clmnDeleteRow.HeaderText = "clmnDeleteRow";
            this._clmnDeleteRow.MaxWidth = 30;
            this._clmnDeleteRow.Name = "clmnDeleteRow";
            this._clmnDeleteRow.ReadOnly = true;
            this._clmnDeleteRow.Width = 30;
            // The command click handler is attached to the grid here rather than in the designer
            // code.
            this.grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            // The order in this call is the order on screen: the three portfolio columns, then
            // code and percentage in pairs for slots one to ten.
            this.grdInstruments.MasterTemplate.Columns.AddRange(this._clmnPortfolio, this._clmnAlias, this._clmnCustodialAccount,
                this._clmnSTK1Code, this._clmnSTK1Pct,
                this._clmnSTK2Code, this._clmnSTK2Pct,
                this._clmnSTK3Code, this._clmnSTK3Pct,
                this._clmnSTK4Code, this._clmnSTK4Pct,
                this._clmnSTK5Code, this._clmnSTK5Pct,
                this._clmnSTK6Code, this._clmnSTK6Pct,
                this._clmnSTK7Code, this._clmnSTK7Pct,
                this._clmnSTK8Code, this._clmnSTK8Pct,
                this._clmnSTK9Code, this._clmnSTK9Pct,
                this._clmnSTK10Code, this._clmnSTK10Pct);

            #endregion
        }
    }
}
