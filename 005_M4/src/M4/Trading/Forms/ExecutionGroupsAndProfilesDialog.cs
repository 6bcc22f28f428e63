/*
 * Fills a virtual Telerik grid with managed account rows and keeps the locally archived allocation
 * profiles and groups in step with the ones the broker connection reports. When the feed reports
 * Connected, AddDataToTable requests accounts, profiles and groups from _instance and loads the
 * archives from profiles.xml and groups.xml. It builds one Account row per account in parallel,
 * then drops from each archive the entries named like live ones and rewrites the file when
 * something was dropped. RefreshGroupsAndProfiles repeats that pruning and relies on archives
 * already loaded. Grid cells are supplied on demand by GrdInstruments_CellValueNeeded, which reads
 * _results and computes translated values and rounded unit counts as cells are drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.Common;
using M4.Trading.Base.Entries;
using Telerik.WinControls.UI;
using M4.User_Controls;
using M4.Data_Feed.InteractiveBroker;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Requests profiles, then groups, prunes both archives against them and passes live and
        /// archived lists to the two managers. _groupssArchived and _profilessArchived must already
        /// be loaded by getGroupsandProfilesfromfiles, because their Count and Remove are used
        /// directly.
        /// </summary>
        async Task RefreshGroupsAndProfiles()
        {
            var profiles = await _instance.RequestAliasAsync<ListOfAllocationProfiles>(enumEGP.Profiles);
            var groups = await _instance.RequestAliasAsync<ListOfGroups>(enumEGP.Groups);
            // The type check leaves the previous list in place when a reply is null or of another
            // type.
            if (profiles is ListOfAllocationProfiles) this._profiles = (ListOfAllocationProfiles)profiles;
            if (groups is ListOfGroups) this._groups = (ListOfGroups)groups;
            // The count taken before pruning shows whether anything was removed. Example: archive
            // A,B,C and live B,D remove B, the count drops from 3 to 2, and groups.xml is
            // rewritten holding A,C.
            int count = _groupssArchived.Group.Count;
            var xmlSerializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
            foreach (var group in _groups.Group)
            {
                // FirstOrDefault yields null when no archived name matches, and Remove then finds
                // nothing to take out. At most one archived entry is removed per live entry.
                _groupssArchived.Group.Remove(_groupssArchived.Group.FirstOrDefault(groupArchive => groupArchive.name == group.name));
            }
            if (count != _groupssArchived.Group.Count)
            {
                xmlSerializer = new XmlSerializer(typeof(ListOfGroups));
                // FileMode.Create truncates any existing file, so the file holds exactly the
                // pruned archive.
                using (FileStream fStream = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                {
                    xmlSerializer.Serialize(fStream, _groupssArchived);
                }
            }
            count = _profilessArchived.AllocationProfile.Count;

            foreach (var profile in _profiles.AllocationProfile)
            {
                _profilessArchived.AllocationProfile.Remove(_profilessArchived.AllocationProfile.FirstOrDefault(profileArchive => profileArchive.name == profile.name));
            }
            if (count != _profilessArchived.AllocationProfile.Count)
            {
                xmlSerializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                using (FileStream fStream = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                {
                    xmlSerializer.Serialize(fStream, _profilessArchived);
                }
            }
            // Runs after pruning, so each manager receives archives from which the first match of
            // every live name is gone.
            gpaManagerProfiles.AddData(_profiles, _profilessArchived);
            gpaManagerGroups.AddData(_groups, _groupssArchived);
        }
        /// <summary>
        /// Loads the archived profiles and groups from _pathProfiles. A missing file yields an
        /// empty object whose inner list is created, so later Count, Remove and loops have a list
        /// to work on. A file that fails to deserialize throws out of this method.
        /// </summary>
        private void getGroupsandProfilesfromfiles()
        {
            var xmlSerializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
            if (File.Exists(Path.Combine(_pathProfiles, "profiles.xml")))
            {
                // File.Exists was checked just above, so OpenOrCreate opens the existing file
                // here.
                using (FileStream fileStream = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.OpenOrCreate))
                {
                    _profilessArchived = (ListOfAllocationProfiles)xmlSerializer.Deserialize(fileStream);
                }
            }
            else
            {
                _profilessArchived = new ListOfAllocationProfiles();
                _profilessArchived.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
            }
            if (File.Exists(Path.Combine(_pathProfiles, "groups.xml")))
            {
                // An XmlSerializer is bound to one type, so a new one is needed for groups.
                xmlSerializer = new XmlSerializer(typeof(ListOfGroups));
                using (FileStream fileStream = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.OpenOrCreate))
                {
                    _groupssArchived = (ListOfGroups)xmlSerializer.Deserialize(fileStream);
                }

            }
            else
            {
                _groupssArchived = new ListOfGroups();
                _groupssArchived.Group = new List<ListOfGroupsGroup>();
            }

        }

        /// <summary>
        /// Full load run when the feed connects. It fetches the three lists, loads the archives,
        /// reads account values, builds the grid rows, prunes the archives and wires both managers.
        /// As async void it returns to FeedConnected at the first await, and its exceptions are not
        /// observed by that caller.
        /// </summary>
        async void AddDataToTable()
        {
            List<string> currencies = new List<string>();
            var accounts = await _instance.RequestAliasAsync<ListOfAccountAliases>(enumEGP.Accounts);
            var profiles = await _instance.RequestAliasAsync<ListOfAllocationProfiles>(enumEGP.Profiles);
            var groups = await _instance.RequestAliasAsync<ListOfGroups>(enumEGP.Groups);
            if (accounts is ListOfAccountAliases) _accounts = (ListOfAccountAliases)accounts;
            if (profiles is ListOfAllocationProfiles) _profiles = (ListOfAllocationProfiles)profiles;
            else if (_profiles == null) _profiles = new ListOfAllocationProfiles { AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>() };
            if (groups is ListOfGroups) _groups = (ListOfGroups)groups;
            XmlSerializer xmlSerializer = null;
            // Must run before the pruning below, which reads both archive fields.
            getGroupsandProfilesfromfiles();

            currencies.Clear();
            // Queried with the number of account aliases; the list is then replaced by the by-tag
            // result, and that second list is what the rows are built from.
            this._AccountsCurrencyAndValue = await _instance.ManagedAccounts(this._accounts.AccountAlias.Count);
            foreach (var account in this._AccountsCurrencyAndValue)
            {
                currencies.Add(account.Currency);
            }
            this._AccountsCurrencyAndValue = await _instance.ManagedAccountsByTag();
            // Sorted with the element type's default ordering.
            this._AccountsCurrencyAndValue.Sort();

            // Builds the row for index i with starting defaults: ratio 1, size "Shares", board lot
            // "1 Shares", not selected, and Amount and Units both equal to the account value.
            void parallelLoop(int i)
            {
                var account = new Account()
                {
                    IsSelected = false,
                    Value = _AccountsCurrencyAndValue[i].ValueDecimal,
                    Cash = _AccountsCurrencyAndValue[i].CashDecimal,
                    Alias = _AccountsCurrencyAndValue[i].Alias,
                    Number = _AccountsCurrencyAndValue[i].Account,
                    Currency = _AccountsCurrencyAndValue[i].Currency,
                    OperatorSelect = false,
                    Ratio = 1,
                    SizeSelect = false,
                    Size = "Shares",
                    BoardLotSelect = false,
                    BoardLot = "1 Shares",
                    Amount = _AccountsCurrencyAndValue[i].ValueDecimal,
                    Units = _AccountsCurrencyAndValue[i].ValueDecimal,
                };
                // Parallel.For runs iterations concurrently and List.Add is not thread-safe, so
                // adds are serialized. Rows are appended in completion order, which need not match
                // the sorted order.
                lock (_results)
                {
                    _results.Add(account);
                }
            }
            // Cleared before the parallel fill so that reconnecting does not append duplicate
            // rows.
            _results.Clear();
            _resultsTest = _results.DeepCopy();
            // One false entry per grid column name. Dictionary.Add throws if two columns share a
            // name.
            var dictionary = new Dictionary<string, bool>();
            foreach (GridViewDataColumn column in grdInstruments.Columns)
            {
                dictionary.Add(column.Name, false);
            }
            Parallel.For(0, _AccountsCurrencyAndValue.Count(), parallelLoop);
            foreach (var item in _results)
            {
                item.FilterDictionary = dictionary.DeepCopy();
            }

            // In virtual mode the row count drives how many rows the grid asks for through
            // CellValueNeeded.
            grdInstruments.RowCount = _results.Count;
            _resultsSearch.Add(new AccountSearch());
            // Same pruning as in RefreshGroupsAndProfiles, done once the rows are built.
            int count = _groupssArchived.Group.Count;
            foreach (var group in _groups.Group)
            {
                _groupssArchived.Group.Remove(_groupssArchived.Group.FirstOrDefault(groupArchive => groupArchive.name == group.name));
            }
            if (count != _groupssArchived.Group.Count)
            {
                xmlSerializer = new XmlSerializer(typeof(ListOfGroups));
                using (FileStream fStream = new FileStream(Path.Combine(_pathProfiles, "groups.xml"), FileMode.Create))
                {
                    xmlSerializer.Serialize(fStream, _groupssArchived);
                }
            }
            count = _profilessArchived.AllocationProfile.Count;

            foreach (var profile in _profiles.AllocationProfile)
            {
                _profilessArchived.AllocationProfile.Remove(_profilessArchived.AllocationProfile.FirstOrDefault(profileArchive => profileArchive.name == profile.name));
            }
            if (count != _profilessArchived.AllocationProfile.Count)
            {
                xmlSerializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                using (FileStream fStream = new FileStream(Path.Combine(_pathProfiles, "profiles.xml"), FileMode.Create))
                {
                    xmlSerializer.Serialize(fStream, _profilessArchived);
                }
            }

            // Both managers receive the same controls; AddVisuals is called before AddData for
            // each.
            gpaManagerProfiles.AddVisuals(grdInstruments, txtName, cmbMethod, procentCheckbox, radioCheckbox, amountCheckbox, unitsCheckbox, _selectProfile, null, ddlInformation, DeleteData);
            gpaManagerProfiles.AddData(_profiles, _profilessArchived);
            gpaManagerGroups.AddVisuals(grdInstruments, txtName, cmbMethod, procentCheckbox, radioCheckbox, amountCheckbox, unitsCheckbox, _selectProfile, null, ddlInformation, DeleteData);
            gpaManagerGroups.AddData(_groups, _groupssArchived);
        }
        /// <summary>
        /// Maps feed status to the connect button colour: red when not connected or disconnected,
        /// green when connected, yellow for any other status. Each Connected status starts a new
        /// full load without awaiting it.
        /// </summary>
        private void FeedConnected()
        {
            
            switch (_dataFeed.Status)
            {
                case FeedStatus.NotConnected:
                case FeedStatus.Disconnected:
                    btnConnect.BackColor = Color.Red;
                    break;
                case FeedStatus.Connected:
                    btnConnect.BackColor = Color.LimeGreen;
                    AddDataToTable();
                    break;
                default:
                    btnConnect.BackColor = Color.Yellow;
                    break;
            }
        }
        /// <summary>
        /// Handles header checkbox toggles for the checkbox, size-select and board-lot-select
        /// columns by walking every row in _results.
        /// </summary>
        private void grdInstruments_HeaderCellToggleStateChanged(object sender, GridViewHeaderCellEventArgs e)
        {
            if (e.Column.Name == "clmnCheckbox1")
            {
                // Each iteration touches only its own row, so the rows can be processed in
                // parallel.
                Parallel.ForEach(_results, row =>
                {
                    row.CheckBox1 = row.CheckBox1;
                    // Rows left unchecked have Units1 and Amount1 reset to zero.
                    if (row.CheckBox1 == false)
                    {
                        row.Units1 = 0.00;
                        row.Amount1 = 0.00;
                    }
                });
            }
            if(e.Column.Name == "clmnSizeSelect")
            {
                foreach (Account row in _results)
                {
                    row.SizeSelect = row.SizeSelect;
                }
            }
            if (e.Column.Name == "clmnBoardLotSelect")
            {
                foreach (Account row in _results)
                {
                    row.BoardLotSelect = row.BoardLotSelect;
                }
            }
        }

        /// <summary>
        /// Supplies each cell of the virtual grid from _results by matching the column index
        /// against each known column. Out-of-range rows and negative columns return with e.Value
        /// unset. Some columns also compute and store their value on the row while it is read.
        /// </summary>
        private void GrdInstruments_CellValueNeeded(object sender, GridViewCellValueEventArgs e)
        {
            var iRow = e.RowIndex;
            if (iRow < 0 || iRow >= _results.Count)
                return;

            var iCol = e.ColumnIndex;
            if (iCol < 0 )
                return;
            var fRow = _results[iRow];
            #region Select
            if (iCol == _clmnSelect.Index)
            {
                e.Value = fRow.IsSelected;
                // Runs on every read of the Select cell, so the save button state is re-evaluated
                // whenever that column is drawn.
                ValidateBtnSave();
                return;
            }
            #endregion
            #region Alias
            if (iCol == _clmnAlias.Index)
            {
                e.Value = fRow.Alias;
                return;
            }
            #endregion
            #region Number
            if (iCol == _clmnNumber.Index)
            {
                e.Value = fRow.Number;
                return;
            }
            #endregion
            #region Currency
            if (iCol == _clmnCurrency.Index)
            {
                e.Value = fRow.Currency;
                return;
            }
            #endregion
            #region Value
            if (iCol == _clmnValue.Index)
            {
                e.Value = fRow.Value;
                return;
            }
            #endregion
            #region Cash
            if (iCol == _clmnCash.Index)
            {
                e.Value = fRow.Cash;
                return;
            }
            #endregion
            #region PercentageSelect
            if (iCol == _clmnOperatorSelect.Index)
            {
                e.Value = fRow.OperatorSelect;
                return;
            }
            #endregion
            #region Percentage
            if (iCol == _clmnOperator.Index)
            {
                e.Value = fRow.Operator;
                return;
            }
            #endregion
            #region PercentValue
            if (iCol == _clmnOperatorPrice.Index)
            {
                e.Value = fRow.OperatorPrice;
                return;
            }
            #endregion

            #region TranslatedValue         
            // Translation is chosen by the operator's first character. Example: Value 1000 with
            // OperatorPrice 1.25 gives 1250.00 for "*" and 800.00 for "/". The result is stored on
            // the row. The zero check keeps division from using a zero price.
            if (iCol == _clmnTranslatedValue.Index)
            {
                if (fRow.OperatorPrice != null && fRow.OperatorPrice != 0)
                {
                    if (fRow.Operator != null && fRow.Operator.StartsWith("*"))
                    {
                        e.Value = fRow.TranslatedValue = Math.Round((double)(fRow.Value * fRow.OperatorPrice), 2);
                    }
                    else if (fRow.Operator != null && fRow.Operator.StartsWith("/"))
                    {
                        e.Value = fRow.TranslatedValue = Math.Round((double)(fRow.Value / fRow.OperatorPrice), 2);
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else
                {
                    // Without a usable price the stored TranslatedValue is shown only when
                    // _resultsGroup is set; otherwise the cell is empty.
                    if (_resultsGroup != null)
                    {
                        e.Value = fRow.TranslatedValue;
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                return;
            }
            #endregion
            #region TranslatedCash        
            // Same rules as TranslatedValue, applied to Cash and stored in TranslatedCash.
            if (iCol == _clmnTranslatedCash.Index)
            {
                if (fRow.OperatorPrice != null && fRow.OperatorPrice != 0)
                {
                    if (fRow.Operator != null && fRow.Operator.StartsWith("*"))
                    {
                        e.Value = fRow.TranslatedCash = Math.Round((double)(fRow.Cash * fRow.OperatorPrice), 2);
                    }
                    else if (fRow.Operator != null && fRow.Operator.StartsWith("/"))
                    {
                        e.Value = fRow.TranslatedCash = Math.Round((double)(fRow.Cash / fRow.OperatorPrice), 2);
                    }
                    else
                    {
                        e.Value = null;
                    }
                }
                else
                {
                    if (_resultsGroup != null) e.Value = fRow.TranslatedCash;
                    else e.Value = null;
                }
                return;
            }
            #endregion
            #region Position
            if (iCol == _clmnPositions.Index)
            {
                e.Value = fRow.Position;
                return;
            }
            #endregion
            #region Procent
            if (iCol == _clmnProcent.Index)
            {
                e.Value = fRow.Procent;
                return;
            }
            #endregion
            #region Ratio
            if (iCol == _clmnRatio.Index)
            {
                e.Value = fRow.Ratio;
                return;
            }
            #endregion
            #region Amount         
            if (iCol == _clmnAmount.Index)
            {
                e.Value = fRow.Amount;
                return;
            }
            #endregion
            #region Units
            // Rounds UnitsMath according to the Size text, stores the result in Units and shows
            // it. The first matching Contains wins. A board lot is fixed at 100. Example with
            // 250.4: Upper integer 251, Lower integer 250, Upper Board Lot 300, Lower Board Lot
            // 200, any other Size 250.4.
            if (iCol == _clmnUnits.Index)
            {
                if (_results[e.RowIndex].Size.Contains("Upper integer"))
                {
                    e.Value = fRow.Units = Math.Ceiling((double)fRow.UnitsMath);
                }
                else if (_results[e.RowIndex].Size.Contains("Lower integer"))
                {
                    e.Value = fRow.Units = Math.Floor((double)fRow.UnitsMath);
                }
                else if (_results[e.RowIndex].Size.Contains("Upper Board Lot"))
                {
                    e.Value = fRow.Units = (int)Math.Ceiling((double)fRow.UnitsMath / 100) * 100;
                }
                else if (_results[e.RowIndex].Size.Contains("Lower Board Lot"))
                {
                    e.Value = fRow.Units = Math.Floor((double)fRow.UnitsMath / 100) * 100;
                }
                else
                {
                    e.Value = fRow.Units = fRow.UnitsMath;
                }
                return;
            }
            #endregion
            #region Checkbox1
            if (iCol == _clmnCheckbox1.Index)
            {
                e.Value = fRow.CheckBox1;
                return;
            }
            #endregion
            #region Decimal1
            if (iCol == _clmnDecimal1.Index)
            {
                e.Value = fRow.Decimal1;
                return;
            }
            #endregion
            #region Amount1
            if (iCol == _clmnAmount1.Index)
            {
                e.Value = fRow.Amount1;
                return;
            }
            #endregion
            #region Units1
            // Same rounding rules as Units, applied to Unit1sMath and stored in Units1.
            if (iCol == _clmnUnits1.Index)
            {
                if (_results[e.RowIndex].Size.Contains("Upper integer"))
                {
                    e.Value = fRow.Units1 = Math.Ceiling((double)fRow.Unit1sMath);
                }
                else if (_results[e.RowIndex].Size.Contains("Lower integer"))
                {
                    e.Value = fRow.Units1 = Math.Floor((double)fRow.Unit1sMath);
                }
                else if (_results[e.RowIndex].Size.Contains("Upper Board Lot"))
                {
                    e.Value = fRow.Units1 = (int)Math.Ceiling((double)fRow.Unit1sMath / 100) * 100;
                }
                else if (_results[e.RowIndex].Size.Contains("Lower Board Lot"))
                {
                    e.Value = fRow.Units1 = Math.Floor((double)fRow.Unit1sMath / 100) * 100;
                }
                else
                {
                    e.Value = fRow.Units1 = fRow.Unit1sMath;
                }
                return;
            }
            #endregion
            #region Size
            if (iCol == _clmnSize.Index)
            {
                e.Value = fRow.Size;
                return;
            }
            #endregion
            #region SizeSelect
            if (iCol == _clmnSizeSelect.Index)
            {
                e.Value = fRow.SizeSelect;
                return;
            }
            #endregion
            #region Test
            if (iCol == _clmnTest.Index)
            {
                e.Value = fRow.Test;
                return;
            }
            #endregion
            #region BoardLot
            if (iCol == _clmnBoardLot.Index)
            {
                e.Value = fRow.BoardLot;
                return;
            }
            #endregion
            #region Board Lot Select

            // Last known column; any other column index leaves e.Value unset.
            if (iCol == _clmnBoardLotSelect.Index)
            {
                e.Value = fRow.BoardLotSelect;
                return;
            }


            #endregion
        }
    }
}
