/*
 * Loads RelFee records from Service as XML, shows them in a grid and, when Save is clicked, sends
 * back only the records that were added, edited or removed. The constructor builds the columns
 * first, then loads the data, then binds the grid and attaches its events, because AddData needs
 * the display-order column to exist. Edits to stored rows (positive RelFeeID) are tracked with the
 * Changed flag, new rows are recognised by a RelFeeID of 0, and deleted rows are moved into a
 * separate list. The grid events also renumber neighbouring rows' DisplayOrder when a row is
 * moved, added or removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using M4.FormulasService;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Gallery;
using Telerik.WinControls.UI.TouchVirtualKeyboard;
using System.Data.SqlClient;
using CommonObjects;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public partial class RelationShipFeesAndReviewDateDialog : RadForm 
    {
        /// <summary>
        /// Rows removed with the delete button are kept here because they leave _results;
        /// btnSave_Click sends only those with a nonzero RelFeeID, so rows that were never stored
        /// are dropped without being sent.
        /// </summary>
        readonly List<RelationShipTreeDialog.RelFee> _resultsRemove = new List<RelationShipTreeDialog.RelFee>();

        /// <summary>
        /// Hidden column bound to DisplayOrder; its combo choices come from _listDisplayOrder,
        /// which AddData assigns.
        /// </summary>
        private GridViewComboBoxColumn _clmnDisplayOrder;
        private GridViewTextBoxColumn _clmnRelCode;
        private GridViewDecimalColumn _clmnRegisteredAccFee;
        private GridViewDecimalColumn _clmnNonRegisteredAccFee;

        private GridViewDecimalColumn _clmnRegPerformanceFee;
        private GridViewDecimalColumn _clmnRegThreshold;
        private GridViewComboBoxColumn _clmnRegThresholdType;
        private GridViewComboBoxColumn _clmnRegPerfFrequency;

        private GridViewDecimalColumn _clmnNonRegPerformanceFee;
        private GridViewDecimalColumn _clmnNonRegThreshold;
        private GridViewComboBoxColumn _clmnNonRegThresholdType;
        private GridViewComboBoxColumn _clmnNonRegPerfFrequency;

        private GridViewDateTimeColumn _clmnLatestReviewDate;
        private GridViewCheckBoxColumn _clmnClosed;
        private GridViewDateTimeColumn _clmnClosedDate;
        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// The list the grid is bound to. GrdInstruments_CellEndEdit replaces it with a sorted copy
        /// after a reorder, so no other reference to an earlier instance stays current.
        /// </summary>
        private BindingList<RelationShipTreeDialog.RelFee> _results;
        /// <summary>
        /// Choices offered by the display-order combo, one per row: filled from the loaded rows,
        /// grown by GrdInstruments_UserAddedRow and trimmed by GrdInstruments_CommandCellClick.
        /// </summary>
        private BindingList<int> _listDisplayOrder;
        /// <summary>
        /// Display order a row had when its edit began; captured in GrdInstruments_CellBeginEdit
        /// and compared in GrdInstruments_CellEndEdit.
        /// </summary>
        private int _oldDisplayOrder;
        
        public RelationShipFeesAndReviewDateDialog()
        {
            InitializeComponent();
            // Columns must exist before AddData, which assigns the display-order combo's data
            // source.
            AddColumns();

            AddData();

            grdInstruments.DataSource = _results;
            grdInstruments.CellBeginEdit += GrdInstruments_CellBeginEdit;
            grdInstruments.ValueChanged += GrdInstruments_ValueChanged;
            grdInstruments.UserAddedRow += GrdInstruments_UserAddedRow;
            grdInstruments.CellEndEdit += GrdInstruments_CellEndEdit;
        }

        /// <summary>
        /// After a display-order edit, shifts the rows between the old and new position by one so
        /// that positions stay distinct, then re-sorts and rebinds the grid.
        /// </summary>
        private void GrdInstruments_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Only a display-order edit that actually changed the value is handled; edits to other
            // columns fall through.
            if (e.Column == _clmnDisplayOrder && _results[e.RowIndex].DisplayOrder != _oldDisplayOrder)
            {
                var newDisplayOrder = _results[e.RowIndex].DisplayOrder;

                var current = _results[e.RowIndex];

                // Moving up. The edited row already holds the new value, so the filter below
                // catches it too. Example: rows 1 to 5, row 4 set to 2: the rows at 2 and 3 become
                // 3 and 4, the edited row goes from 2 to 3 in the loop and back to 2 below, giving
                // 1, 2 (edited), 3, 4, 5.
                if (newDisplayOrder - _oldDisplayOrder < 0)
                {
                    foreach (var fee in _results.Where(x => x.DisplayOrder >= newDisplayOrder && x.DisplayOrder < _oldDisplayOrder))
                    {
                        fee.DisplayOrder = fee.DisplayOrder + 1;
                        // Only stored rows need the flag, since new rows are saved anyway. The
                        // edited row is part of this loop, so when it is stored it gets flagged
                        // here.
                        if (fee.RelFeeID > 0)
                            fee.Changed = true;
                    }

                    // Undoes the increment the loop gave the edited row.
                    current.DisplayOrder = current.DisplayOrder - 1;
                    // A new row is still sent on save through its RelFeeID of 0, whatever this
                    // flag says.
                    if (current.RelFeeID == 0)
                        current.Changed = false;
                }
                else
                {
                    // Moving down mirrors the branch above: with rows 1 to 5 and row 2 set to 4,
                    // the rows at 3 and 4 drop to 2 and 3, and the edited row drops from 4 to 3 in
                    // the loop and is restored to 4 below.
                    foreach (var fee in _results.Where(x => x.DisplayOrder > _oldDisplayOrder &&
                                                            x.DisplayOrder <= newDisplayOrder))
                    {
                        fee.DisplayOrder = fee.DisplayOrder - 1;
                        if (fee.RelFeeID > 0)
                            fee.Changed = true;
                    }

                    // Restores the edited row, which the loop decremented along with its
                    // neighbours.
                    current.DisplayOrder = current.DisplayOrder + 1;
                    if (current.RelFeeID == 0)
                        current.Changed = false;
                }

                // A sorted copy is rebound so the grid shows rows in their new order; from here
                // _results refers to the new list.
                var list = _results.ToList();
                list.Sort((x, y) => x.DisplayOrder.CompareTo(y.DisplayOrder));
                _results = new BindingList<RelationShipTreeDialog.RelFee>(list);
                grdInstruments.DataSource = _results;
            }
        }
        
        private void GrdInstruments_UserAddedRow(object sender, GridViewRowEventArgs e)
        {
            // The new row gets the next order number, or 1 when there is none yet. For
            // example, orders 1..3 give it 4, which is also added to the combo's choices.
            var newDisplayOrder = _listDisplayOrder.Count > 0 ? _listDisplayOrder.Last() + 1 : 1;
            _listDisplayOrder.Add(newDisplayOrder);
            // Relies on the grid having appended the new item at the end of _results.
            _results.Last().DisplayOrder = newDisplayOrder;
            // New rows start with the local clock's current date and time as their review date.
            _results.Last().LatestReviewDate = DateTime.Now;
        }

        /// <summary>
        /// Unchecking Closed wipes ClosedDate. The Closed column commits on value change, so this
        /// runs as soon as the box is clicked; checking the box leaves the date as it is.
        /// </summary>
        private void GrdInstruments_ValueChanged(object sender, EventArgs e)
        {
            if (grdInstruments.CurrentCell.ColumnInfo == _clmnClosed && !_results[grdInstruments.CurrentCell.RowIndex].Closed)
            {
                _results[grdInstruments.CurrentCell.RowIndex].ClosedDate = null;
            }
        }
        
        private void GrdInstruments_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // A RowIndex of -1 has no item in _results, so it is ignored.
            if (e.RowIndex == -1)
                return;

            // ClosedDate can only be edited on a row marked Closed; cancelling keeps the editor
            // from opening.
            if (e.ColumnIndex == _clmnClosedDate.Index && !_results[e.RowIndex].Closed)
            {
                e.Cancel = true;
                return;
            }

            if (e.Column == _clmnDisplayOrder)
            {
                // Saved so GrdInstruments_CellEndEdit can work out which rows to shift.
                _oldDisplayOrder = _results[e.RowIndex].DisplayOrder;
            }
        }

        /// <summary>
        /// Deletes a row: remembers it for save, shifts every later row up one place, removes it
        /// and trims the last combo choice. Example: with orders 1 to 4, deleting order 2 turns 3
        /// and 4 into 2 and 3; choice 4 then no longer matches the last row, so it is removed.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            _resultsRemove.Add(_results[e.RowIndex]);
            _results[e.RowIndex].Deleted = true;
            // The deleted row is still in the list here and its order is unchanged, so it is the
            // fixed pivot for this filter.
            foreach (var fee in _results.Where(x => x.DisplayOrder > _results[e.RowIndex].DisplayOrder))
            {
                fee.DisplayOrder = fee.DisplayOrder - 1;
                if (fee.RelFeeID > 0)
                    fee.Changed = true;
            }

            // Removal has to come after the shift, because the filter above finds the row through
            // e.RowIndex.
            _results.Remove(_results[e.RowIndex]);
            // Drops the highest choice when no rows are left or when it no longer matches the last
            // row's order. The last row holds the highest order only while rows are sorted by
            // DisplayOrder.
            if (_listDisplayOrder.Count > 0 && (_results.Count == 0 || _listDisplayOrder.Last() != _results.Last().DisplayOrder))
            {
                _listDisplayOrder.Remove(_listDisplayOrder.Last());
            }
        }

        /// <summary>
        /// Fetches the stored records for the current user's database as an XML byte array and
        /// deserializes them into _results. When the service returns null, nothing is loaded. Any
        /// exception is shown in a message box and is not rethrown.
        /// </summary>
        private void AddData()
        {
            try
            {
                byte[] buffer;
                using (var service = new Service())
                {
                    buffer = service.GetRelFees(frmMain.GInstance.UserDataBaseName);
                }
                Encoding.ASCII.GetString(buffer);
                if (buffer != null)
                {
                    using (var stream = new MemoryStream(buffer))
                    {
                        stream.Position = 0;
                        var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(BindingList<RelationShipTreeDialog.RelFee>));
                        _results = (BindingList<RelationShipTreeDialog.RelFee>)xmlSerializer.Deserialize(stream);
                        // Combo choices start as the loaded orders, one per row, in list order;
                        // GrdInstruments_UserAddedRow uses the last one plus one for a new row.
                        _listDisplayOrder = new BindingList<int>(_results.Select(x => x.DisplayOrder).ToList());
                        _clmnDisplayOrder.DataSource = _listDisplayOrder;
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        /// <summary>
        /// Sends every new row, every edited stored row and every deleted stored row in one XML
        /// payload. Nothing is sent, and the dialog stays open, when there are no such rows or when
        /// any of them has a blank Rel_Code.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var changedOrNew = _results.Where(x => x.Changed || x.RelFeeID == 0).ToList();
            // Deleted rows that were never stored have RelFeeID 0 and are left out; the others go
            // with Deleted set to true.
            changedOrNew.AddRange(_resultsRemove.Where(x => x.RelFeeID != 0));
            if (changedOrNew.Any(x => string.IsNullOrWhiteSpace(x.Rel_Code)))
            {
                RadMessageBox.Show("Name is Empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (changedOrNew.Count > 0)
            {
                using (var stream = new MemoryStream())
                {
                    try
                    {
                        // Serialized as a List, while AddData reads a BindingList.
                        var xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(List<RelationShipTreeDialog.RelFee>));
                        xmlSerializer.Serialize(stream, changedOrNew);
                    }
                    catch (Exception)
                    {

                    }

                    // Rewinds the stream so the whole payload is copied into the byte array sent
                    // to SaveRelFees.
                    stream.Position = 0;
                    var buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, (int)stream.Length);
                    using (var service = new Service())
                    {
                        string retMsg = service.SaveRelFees(frmMain.GInstance.UserDataBaseName, buffer);

                        // A reply containing this foreign-key error text gets a specific message;
                        // any other reply for which IsDigitsOnly is false is shown as it came
                        // back.
                        if (retMsg.Contains("Cannot delete or update a parent row"))
                        {
                            RadMessageBox.Show("Cannot delete this row, because this row using on the StakeholderSetupDialog or SettlerSetupDialog", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }
                        else if (!retMsg.IsDigitsOnly())
                        {
                            RadMessageBox.Show(retMsg, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        }

                        // The dialog closes after any reply, including error replies.
                        Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Flags a stored row as Changed when an edit alters one of its cells; new rows need no
        /// flag because btnSave_Click picks them by RelFeeID 0.
        /// </summary>
        private void grdInstruments_CellValidating(object sender, CellValidatingEventArgs e)
        {
            // A cell that was null and stays null marks nothing.
            if (e.Value == null && e.OldValue == null)
                return;

            // A RowIndex of -1 has no item in _results.
            if (e.RowIndex == -1)
                return;

            // Values are compared by their ToString text, so two boxed values with the same text
            // count as unchanged.
            if (_results[e.RowIndex].RelFeeID > 0)
            {
                // Reads as "one side is null, or the text differs".
                if (e.OldValue == null || e.Value == null || e.Value.ToString() != e.OldValue.ToString())
                    _results[e.RowIndex].Changed = true;
            }
        }

        #region Columns
        /// <summary>
        /// Builds sixteen columns in on-screen order and attaches the delete handler. Fifteen of
        /// them bind to the RelFee property named in their constructor; because AutoGenerateColumns
        /// is off, only these columns appear.
        /// </summary>
        private void AddColumns()
        {
            // Shared by the registered and non-registered threshold-type combos.
            var thresholdTypes = new BindingList<string>
            {
                "MWR",
                "TWR",
            };

            // Shared by both performance-frequency combos.
            var frequency = new BindingList<string>()
            {
                "Monthly",
                "Quarterly",
                "Yearly",
            };

            _clmnDisplayOrder = new GridViewComboBoxColumn("DisplayOrder");
            _clmnDisplayOrder.HeaderText = "DisplayOrder";
            _clmnDisplayOrder.Name = "clmnDisplayOrder";
            _clmnDisplayOrder.Width = 80;
            _clmnDisplayOrder.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnDisplayOrder.IsVisible = false;

            _clmnRelCode = new GridViewTextBoxColumn("Rel_Code");
            _clmnRelCode.HeaderText = "RelCode";
            _clmnRelCode.Name = "clmnRelCode";
            _clmnRelCode.Width = 150;
            _clmnRelCode.ReadOnly = false;

            // Fee and threshold columns accept only non-negative values and show three decimals.
            _clmnRegisteredAccFee= new GridViewDecimalColumn("RegisteredAccFee");
            _clmnRegisteredAccFee.HeaderText = "RegisteredAccFee";
            _clmnRegisteredAccFee.Name = "clmnRegisteredAccFee";
            _clmnRegisteredAccFee.Width = 30;
            _clmnRegisteredAccFee.ReadOnly = false;
            _clmnRegisteredAccFee.DecimalPlaces = 3;
            _clmnRegisteredAccFee.ThousandsSeparator = true;
            _clmnRegisteredAccFee.Minimum = 0;

            _clmnNonRegisteredAccFee= new GridViewDecimalColumn("NonRegisteredAccFee");
            _clmnNonRegisteredAccFee.HeaderText = "clmnNonRegisteredAccFee";
            _clmnNonRegisteredAccFee.Name = "clmnNonRegisteredAccFee";
            _clmnNonRegisteredAccFee.Width = 30;
            _clmnNonRegisteredAccFee.ReadOnly = false;
            _clmnNonRegisteredAccFee.DecimalPlaces = 3;
            _clmnNonRegisteredAccFee.ThousandsSeparator = true;
            _clmnNonRegisteredAccFee.Minimum = 0;

            _clmnRegPerformanceFee= new GridViewDecimalColumn("RegPerformanceFee");
            _clmnRegPerformanceFee.HeaderText = "RegPerformanceFee";
            _clmnRegPerformanceFee.Name = "clmnRegPerformanceFee";
            _clmnRegPerformanceFee.Width = 30;
            _clmnRegPerformanceFee.ReadOnly = false;
            _clmnRegPerformanceFee.DecimalPlaces = 3;
            _clmnRegPerformanceFee.ThousandsSeparator = true;
            _clmnRegPerformanceFee.Minimum = 0;

            _clmnRegThreshold = new GridViewDecimalColumn("RegThreshold");
            _clmnRegThreshold.HeaderText = "RegThreshold";
            _clmnRegThreshold.Name = "clmnRegThreshold";
            _clmnRegThreshold.Width = 30;
            _clmnRegThreshold.ReadOnly = false;
            _clmnRegThreshold.DecimalPlaces = 3;
            _clmnRegThreshold.ThousandsSeparator = true;
            _clmnRegThreshold.Minimum = 0;

            _clmnRegThresholdType = new GridViewComboBoxColumn("RegThresholdType");
            _clmnRegThresholdType.HeaderText = "RegThresholdType";
            _clmnRegThresholdType.Name = "clmnRegThresholdType";
            _clmnRegThresholdType.Width = 80;
            _clmnRegThresholdType.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnRegThresholdType.IsVisible = true;
            _clmnRegThresholdType.DataSource = thresholdTypes;

            _clmnRegPerfFrequency = new GridViewComboBoxColumn("RegPerfFrequency");
            _clmnRegPerfFrequency.HeaderText = "RegPerfFrequency";
            _clmnRegPerfFrequency.Name = "clmnRegPerfFrequency";
            _clmnRegPerfFrequency.Width = 80;
            _clmnRegPerfFrequency.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnRegPerfFrequency.IsVisible = true;
            _clmnRegPerfFrequency.DataSource = frequency;

            _clmnNonRegPerformanceFee = new GridViewDecimalColumn("NonRegPerformanceFee");
            _clmnNonRegPerformanceFee.HeaderText = "NonRegPerformanceFee";
            _clmnNonRegPerformanceFee.Name = "clmnNonRegPerformanceFee";
            _clmnNonRegPerformanceFee.Width = 30;
            _clmnNonRegPerformanceFee.ReadOnly = false;
            _clmnNonRegPerformanceFee.DecimalPlaces = 3;
            _clmnNonRegPerformanceFee.ThousandsSeparator = true;
            _clmnNonRegPerformanceFee.Minimum = 0;

            _clmnNonRegThreshold = new GridViewDecimalColumn("NonRegThreshold");
            _clmnNonRegThreshold.HeaderText = "NonRegThreshold";
            _clmnNonRegThreshold.Name = "clmnNonRegThreshold";
            _clmnNonRegThreshold.Width = 30;
            _clmnNonRegThreshold.ReadOnly = false;
            _clmnNonRegThreshold.DecimalPlaces = 3;
            _clmnNonRegThreshold.ThousandsSeparator = true;
            _clmnNonRegThreshold.Minimum = 0;

            _clmnNonRegThresholdType = new GridViewComboBoxColumn("NonRegThresholdType");
            _clmnNonRegThresholdType.HeaderText = "NonRegThresholdType";
            _clmnNonRegThresholdType.Name = "clmnNonRegThresholdType";
            _clmnNonRegThresholdType.Width = 80;
            _clmnNonRegThresholdType.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnNonRegThresholdType.IsVisible = true;
            _clmnNonRegThresholdType.DataSource = thresholdTypes;

            _clmnNonRegPerfFrequency = new GridViewComboBoxColumn("NonRegPerfFrequency");
            _clmnNonRegPerfFrequency.HeaderText = "NonRegPerfFrequency";
            _clmnNonRegPerfFrequency.Name = "clmnNonRegPerfFrequency";
            _clmnNonRegPerfFrequency.Width = 80;
            _clmnNonRegPerfFrequency.AutoCompleteMode = AutoCompleteMode.Suggest;
            _clmnNonRegPerfFrequency.IsVisible = true;
            _clmnNonRegPerfFrequency.DataSource = frequency;

            _clmnLatestReviewDate = new GridViewDateTimeColumn("LatestReviewDate");
            _clmnLatestReviewDate.ReadOnly = false;
            _clmnLatestReviewDate.HeaderText = "LatestReviewDate";
            // {0:d} shows only the date part, although new rows are given the full current time.
            _clmnLatestReviewDate.FormatString = "{0:d}";
            _clmnLatestReviewDate.Width = 70;
            _clmnLatestReviewDate.Name = "clmnLatestReviewDate";

            _clmnClosed = new GridViewCheckBoxColumn("Closed");
            _clmnClosed.DataType = typeof(bool);
            _clmnClosed.ShouldCheckDataRows = true;
            // Commits the checkbox value on each click so GrdInstruments_ValueChanged can clear
            // ClosedDate at once.
            _clmnClosed.EditMode = EditMode.OnValueChange;
            _clmnClosed.HeaderText = "Closed";
            _clmnClosed.Name = "clmnClosed";
            _clmnClosed.Width = 30;
            _clmnClosed.ReadOnly = false;
            _clmnClosed.EnableHeaderCheckBox = true;

            _clmnClosedDate = new GridViewDateTimeColumn("ClosedDate");
            _clmnClosedDate.ReadOnly = false;
            _clmnClosedDate.HeaderText = "ClosedDate";
            _clmnClosedDate.FormatString = "{0:d}";
            _clmnClosedDate.Width = 70;
            _clmnClosedDate.Name = "clmnClosedDate";

            // Unbound command column; clicking one of its cells raises CommandCellClick, which
            // deletes that row.
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "clmnDeleteRow";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            grdInstruments.MasterTemplate.Columns.AddRange(_clmnDisplayOrder,
                                                           _clmnRelCode,
                                                           _clmnRegisteredAccFee,
                                                           _clmnNonRegisteredAccFee,
                                                           _clmnRegPerformanceFee,
                                                           _clmnRegThreshold,
                                                           _clmnRegThresholdType,
                                                           _clmnRegPerfFrequency,
                                                           _clmnNonRegPerformanceFee,
                                                           _clmnNonRegThreshold,
                                                           _clmnNonRegThresholdType,
                                                           _clmnNonRegPerfFrequency,
                                                           _clmnLatestReviewDate,
                                                           _clmnClosed,
                                                           _clmnClosedDate,
                                                           _clmnDeleteRow);
        }
        #endregion
    }
}
