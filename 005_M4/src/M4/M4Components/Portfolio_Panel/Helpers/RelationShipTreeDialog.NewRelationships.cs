/*
 * Loads the dialog's reference data from the formulas web service, turns each XML byte payload
 * into the combo boxes and grid columns, and creates new portfolio accounts from the selections.
 * AddData fills the top two levels of the relationship folder tree, and the selection handlers
 * cascade down through relationship and client code. Picking a group relationship also fetches its
 * account-number counters into _grRel. EnabledAddButton keeps the add button off until _grRel
 * exists and every required field is set. btnAdd then builds the portfolio and alias names, asks
 * the service to store them, and appends the new row to the bound grid list _results. The grid
 * edit handler blocks edits that would conflict with values already set in the same row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Math = System.Math;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Dialog for select Fund/Porloio Manager and authorized tickets from relationshiptree
    /// </summary>
    public partial class RelationShipTreeDialog : RadForm
    {
        /// <summary>
        /// Add data to controls
        /// </summary>
        public void AddData()
        {
            try
            {
                // One raw XML payload per lookup. All of them are fetched first and deserialized
                // after the proxy is disposed, so the service connection is held only for the
                // fetch calls.
                byte[] relTree;
                byte[] accTypes;
                byte[] custodians;
                byte[] managers;
                byte[] portfolios;
                byte[] arTypes;
                byte[] relFees;
                byte[] custodianProperties;
                byte[] salesTaxes;
                byte[] portfolioFlags;
                byte[] currencies;

                using (var proxy = new FormulasService.Service())
                {

                    // Only the relationship tree call also takes the user id, so the tree can
                    // differ per user while the other lookups are per database.
                    relTree = proxy.GetRelationShipTrees(frmMain.GInstance.UserDataBaseName, frmMain.GInstance.UserId);
                    accTypes = proxy.GetAccountTypes(frmMain.GInstance.UserDataBaseName);
                    custodians = proxy.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                    managers = proxy.GetTradersPmsAndTradetype(frmMain.GInstance.UserDataBaseName);               
                    portfolios = proxy.GetOnlyPortfolios(frmMain.GInstance.UserDataBaseName);

                    #region NEW RELATIONSHIPS
                    arTypes = proxy.GetAccTypes(frmMain.GInstance.UserDataBaseName);
                    relFees = proxy.GetRelFees(frmMain.GInstance.UserDataBaseName);
                    custodianProperties = proxy.GetCustodiansWithAllProperties(frmMain.GInstance.UserDataBaseName);
                    salesTaxes = proxy.GetSalesTaxSetup(frmMain.GInstance.UserDataBaseName);
                    portfolioFlags = proxy.GetPortfolioFlags(frmMain.GInstance.UserDataBaseName);
                    currencies = proxy.GetCurrenciesWithId(frmMain.GInstance.UserDataBaseName);
                    #endregion

                }
                var stringarAccTypes = System.Text.Encoding.ASCII.GetString(accTypes);
                var stringarCustodians = System.Text.Encoding.ASCII.GetString(custodians);
                var stringarTeligents = System.Text.Encoding.ASCII.GetString(managers);
                var stringarportfolios = System.Text.Encoding.ASCII.GetString(portfolios);
                var stringarAssetTypes = System.Text.Encoding.ASCII.GetString(arTypes);
                var stringarRelFees = System.Text.Encoding.ASCII.GetString(relFees);

                #region TREE

                // Each section below checks for a null payload and is skipped if it finds one, so
                // a missing payload leaves only its own control empty. A malformed payload throws,
                // and the catch at the end then skips every later section.
                if (relTree != null)
                {
                    using (var ms = new MemoryStream(relTree))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(FolderImport));
                        _relationShipTree = (FolderImport)xml.Deserialize(ms);

                        if (_relationShipTree != null)
                        {
                            // Top-level folders become the fund/portfolio manager codes. The
                            // folder object is stored as the item value.
                            foreach (var folder in _relationShipTree.Folders)
                            {
                                cmbPMCode.Items.Add(new RadListDataItem(folder.Name, folder));
                            }
                            // Second-level folders from every manager are listed together as group
                            // relationship codes; this list is not filtered by the chosen manager.
                            foreach (var folder in _relationShipTree.Folders.SelectMany(x => x.Folders))
                            {
                                cmbGrRelCode.Items.Add(new RadListDataItem(folder.Name, folder));
                            }
                        }
                    }
                }
                #endregion

                #region ACCCOUNT TYPES
                if (accTypes != null)
                {
                    using (var ms = new MemoryStream(accTypes))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<IdWithName>));
                        var collection = (List<IdWithName>)xml.Deserialize(ms);

                        foreach (var coll in collection)
                        {
                            // The item text is the account type Id and the value is its Name.
                            // btnAdd later puts this text into the portfolio name as the client
                            // type.
                            cmbClientType.Items.Add(new RadListDataItem(coll.Id, coll.Name));
                        }
                    }
                }
                #endregion

                #region CUSTODIANS
                if (custodians != null)
                {
                    using (var ms = new MemoryStream(custodians))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<Custodians>));
                        var collection = (List<Custodians>)xml.Deserialize(ms);

                        // Only custodians flagged IsBroker == 1 are offered as brokers. The code
                        // is used as both text and value.
                        foreach (var coll in collection.Where(x => x.IsBroker == 1))
                        {
                            cmbBroker.Items.Add(new RadListDataItem(coll.Code, coll.Code));
                        }
                    }
                }
                #endregion

                #region FUND/PORFOLIO MANAGER, TICKETS BY PM

                if (managers != null)
                {
                    using (var ms = new MemoryStream(managers))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(TicketsPmsAndType));
                        var collection = (TicketsPmsAndType)xml.Deserialize(ms);

                        if (collection != null)
                        {
                            foreach (var coll in collection.TicketsPms)
                            {
                                // Shown as "PMCode - Name", for example "PM1 - Smith". The value
                                // is the trader PM id, which cmbPMCodeTable_SelectedIndexChanged
                                // sends to the service as a string.
                                cmbPMCodeTable.Items.Add(new RadListDataItem(coll.PMCode + " - " + coll.TraderPMName, coll.TraderPMID));
                            }
                        }
                    }
                }

                #endregion

                #region PORTFOLIOS

                if (portfolios != null)
                {
                    using (var ms = new MemoryStream(portfolios))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(BindingList<RelationShipTreeDialogRow>));
                        // Kept as a BindingList so that rows added later in btnAdd appear in
                        // grdInstruments without rebinding.
                        _results = (BindingList<RelationShipTreeDialogRow>)xml.Deserialize(ms);
                        // The display-order column's choices are the display orders of the rows
                        // loaded here. Rows added later are not added to this list.
                        var displayOrders = new BindingList<int>(_results.Select(x => x.DisplayOrder).ToList());
                        _clmnDisplayOrder.DataSource = displayOrders;
                        grdInstruments.DataSource = _results;
                    }
                }

                #endregion

                #region NEW RELATIONSHIPS

                if (arTypes != null)
                {
                    using (var ms = new MemoryStream(arTypes))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<AccType>));
                        var collection = (List<AccType>)xml.Deserialize(ms);

                        foreach (var coll in collection)
                        {
                            // The whole AccType object is the value, because btnAdd needs both its
                            // Id and its AliasCode.
                            cmbAccountType.Items.Add(new RadListDataItem(coll.Name, coll));
                        }
                    }
                }
                if (relFees != null)
                {
                    using (var ms = new MemoryStream(relFees))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<RelFee>));
                        // Relationship fees are only stored in _relFees here; no control is bound
                        // to them.
                        _relFees = (List<RelFee>)xml.Deserialize(ms);
                    }
                }

                if (custodianProperties != null)
                {
                    using (var ms = new MemoryStream(custodianProperties))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<Custodians>));
                        // The full custodian list is stored in _custodians, unlike the broker
                        // combo above, which keeps only the broker codes.
                        _custodians = (List<Custodians>)xml.Deserialize(ms);
                    }
                }
                if (salesTaxes != null)
                {
                    using (var ms = new MemoryStream(salesTaxes))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(BindingList<SalesTaxSetupRow>));
                        _salesTaxes = (BindingList<SalesTaxSetupRow>)xml.Deserialize(ms);
                        // A blank row with id 0 is placed first so a sales tax cell can show an
                        // empty choice. The one list is shared by all three sales tax columns.
                        _salesTaxes.Insert(0, new SalesTaxSetupRow { SalesTaxID = 0, Name = "" });
                        _clmnSalesTaxPerfFee.DataSource = _salesTaxes;
                        _clmnSalesTaxCustFee.DataSource = _salesTaxes;                        
                        _clmnSalesTaxPerFee.DataSource = _salesTaxes;
                    }
                }

                if (portfolioFlags != null)
                {
                    using (var ms = new MemoryStream(portfolioFlags))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(BindingList<PortfolioFlag>));
                        _portfolioFlags = (BindingList<PortfolioFlag>)xml.Deserialize(ms);
                        // The same blank first entry with id 0 gives the portfolio flag column an
                        // empty choice.
                        _portfolioFlags.Insert(0,new PortfolioFlag { Flag_ID = 0, Name = "" });
                        _clmnPortfolioFlag.DataSource = _portfolioFlags;
                    }
                }
                if (currencies != null)
                {
                    using (var ms = new MemoryStream(currencies))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<IdWithNameNumber>));
                        _currencies = (List<IdWithNameNumber>)xml.Deserialize(ms);
                        // The currency column is bound to a new BindingList built from
                        // _currencies. Both refer to the same currency objects.
                        _clmnCurrency.DataSource = new BindingList<IdWithNameNumber>(_currencies);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while fetching or deserializing is shown as the full exception text.
                // The sections that already ran keep their filled controls.
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
            }
        }

        /// <summary>
        /// Select fund/portfolio manager event
        /// </summary>
        private void cmbPMCode_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Index -1 means the selection was cleared, and the button state is then not
            // recalculated.
            if (cmbPMCode.SelectedIndex == -1)
            {
                return;
            }

            EnabledAddButton();
        }

        /// <summary>
        /// Select RelationShip event
        /// </summary>
        private void cmbGrRelCode_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbGrRelCode.SelectedIndex == -1)
            {
                return;
            }

            // The items added to this combo carry their FolderImport as the value. The children of
            // that folder become the relationship codes.
            var grRelFolder = cmbGrRelCode.SelectedItem.Value as FolderImport;
            // Both lower levels are cleared, so relationships and clients from a previously chosen
            // group are not left behind.
            cmbRelCode.Items.Clear();
            cmbClientCode.Items.Clear();

            if (grRelFolder != null)
            {
                foreach (var folder in grRelFolder.Folders)
                {
                    cmbRelCode.Items.Add(new RadListDataItem(folder.Name, folder));
                }
            }
            try
            {
                byte[] portfolios;

                using (var proxy = new FormulasService.Service())
                {
                    // The account counters are looked up by the group's display text, which is the
                    // folder name.
                    portfolios = proxy.GetGrRels(frmMain.GInstance.UserDataBaseName, cmbGrRelCode.SelectedItem.Text.ToString());
                }
                var stringarportfolios = System.Text.Encoding.ASCII.GetString(portfolios);

                #region PORTFOLIOS
                if (portfolios != null)
                {
                    using (var ms = new MemoryStream(portfolios))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<GrRelRow>));

                        var collection = (List<GrRelRow>)xml.Deserialize(ms);

                        // Only the first returned row is used. If none come back, _grRel is not
                        // changed and the message text is shown instead.
                        if (collection != null && collection.Count > 0)
                        {
                            _grRel = collection[0];

                            // The next account number is offered only while it stays below the
                            // maximum. For example, latest 41 and maximum 100 shows 42, while
                            // latest 100 and maximum 100 shows the message. Because
                            // EnabledAddButton compares this text with latest + 1, either message
                            // keeps the add button disabled.
                            if (_grRel.LatestAccountNumber < _grRel.MaximumAccountNumber)
                            {
                                txtAccount.Text = (_grRel.LatestAccountNumber + 1).ToString();
                            }
                            else
                            {
                                txtAccount.Text = "Have the maximum account number";
                            }
                        }
                        else
                        {
                            txtAccount.Text = "Don't have account number";
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
            }
            // Runs after the try/catch, so the button state is recalculated even when the lookup
            // failed.
            EnabledAddButton();
        }

        /// <summary>
        /// Select Relationship event
        /// </summary>
        private void cmbRelCode_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (cmbRelCode.SelectedIndex == -1)
            {
                return;
            }

            // Third level of the tree: the children of the chosen relationship become client
            // codes, and the client combo is cleared first.
            var grRelFolder = cmbRelCode.SelectedItem.Value as FolderImport;
            cmbClientCode.Items.Clear();

            if (grRelFolder != null)
            {
                foreach (var folder in grRelFolder.Folders)
                {
                    cmbClientCode.Items.Add(new RadListDataItem(folder.Name, folder));
                }
            }
            EnabledAddButton();
        }

        /// <summary>
        /// Select client code event
        /// </summary>
        private void cmbClientCode_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            EnabledAddButton();
        }

        /// <summary>
        /// Select client type event
        /// </summary>
        private void cmbClientType_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            EnabledAddButton();
        }

        /// <summary>
        /// Select broker event
        /// </summary>
        private void cmbBroker_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            EnabledAddButton();
        }

        /// <summary>
        /// Select fund/porfolio manager table event
        /// </summary>
        private void cmbPMCodeTable_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            try
            {
                byte[] tickets;
                using (var proxy = new FormulasService.Service())
                {
                    // Asks for the ids of the portfolios assigned to the chosen manager. This
                    // handler has no index -1 guard, so a cleared selection goes to the catch
                    // below.
                    tickets = proxy.GetOnlyPortfoliosFilterByPM(frmMain.GInstance.UserDataBaseName, cmbPMCodeTable.SelectedItem.Value.ToString());
                }
                if (tickets != null)
                {
                    using (var ms = new MemoryStream(tickets))
                    {
                        ms.Position = 0;
                        var xml = new System.Xml.Serialization.XmlSerializer(typeof(List<int>));
                        var collection = (List<int>)xml.Deserialize(ms);
                        // The grid's value-change handler is detached while the checkboxes are
                        // reset and set, so the bulk changes do not reach it. It is attached again
                        // after the loop.
                        grdInstruments.ValueChanged -= GrdInstruments_ValueChanged;
                        // Every checkbox is cleared first, so only portfolios of the newly chosen
                        // manager end up checked.
                        foreach (var row in _results)
                        {
                            row.CheckBox = false;
                        }
                        // Inner join of loaded rows and returned ids on Portfolio_ID. Ids with no
                        // loaded row are ignored.
                        foreach (var x in _results.Join(collection,
                                x => x.Portfolio_ID,
                                y => y,
                                (x, y) => x))
                        {
                            x.CheckBox = true;
                        }
                        grdInstruments.ValueChanged += GrdInstruments_ValueChanged;
                    }

                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
            }
        }

        /// <summary>
        /// Enabled add button
        /// </summary>
        private void EnabledAddButton()
        {
            #region NEW RELATIONSHIPS
            // With no group relationship counters there is no account number to assign, so adding
            // is disabled.
            if (_grRel == null)
            {
                btnAdd.Enabled = false;
                return;
            }

            // The account box must still show exactly latest + 1. This rules out the message texts
            // and any hand edit of the box. Every combo level, the client type, account type,
            // broker and a non-blank custodial account are also required.
            if (txtAccount.Text != (_grRel.LatestAccountNumber + 1).ToString() ||
                cmbPMCode.SelectedIndex == -1 ||
                cmbGrRelCode.SelectedIndex == -1 ||
                cmbRelCode.SelectedIndex == -1 ||
                cmbClientCode.SelectedIndex == -1 ||
                cmbClientType.SelectedIndex == -1 ||
                cmbAccountType.SelectedIndex == -1 ||
                cmbBroker.SelectedIndex == -1||
                string.IsNullOrWhiteSpace(txtCustodialAccount.Text))
            {
                btnAdd.Enabled = false;
                return;
            }
            btnAdd.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Add customer event
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            #region NEW RELATIONSHIP

            // Counts the decimal digits of the new number. For example, latest 41 gives 42,
            // Log10(42) ≈ 1.62, truncated to 1, plus 1 gives 2 digits.
            var totalDigits = (int)Math.Log10(_grRel.LatestAccountNumber + 1) + 1;
            // Pads the number with zeros to 7 digits. For 42 that is 5 zeros, giving account
            // "A0000042". With more than 7 digits the count is negative, the loop never runs and
            // no zeros are added.
            var remainingDigit = 7 - totalDigits;
            var suffix = "";

            for (var i = 0; i < remainingDigit; i++)
            {
                suffix += "0";
            }
            var accType = cmbAccountType.SelectedItem.Value as AccType;

            var account = "A" + suffix + (_grRel.LatestAccountNumber + 1);
            // Joins the parts with '-'. It uses the manager text before its first '-', the group
            // text in full, the relationship and client texts before their first '_', then client
            // type, account type Id and broker. For example, manager "ABC", group "G1",
            // relationship "R1_x", client "C1_Smith", type "T", Id 3 and broker "BRK" give
            // "ABC-A0000042-G1-R1-C1-T-3-BRK".
            var portfolio = cmbPMCode.SelectedItem.Text.Split('-')[0].Trim() + "-" + account + "-" + cmbGrRelCode.SelectedItem.Text + "-" + cmbRelCode.SelectedItem.Text.Split('_')[0].Trim() + "-" + cmbClientCode.SelectedItem.Text.Split('_')[0].Trim() + "-" + cmbClientType.SelectedItem.Text + "-" + accType.Id + "-" + cmbBroker.SelectedItem.Text;
            // The alias is AliasCode, then manager code and account joined with no space, then the
            // client text after its first '_', then the custodial account, all separated by
            // spaces. The client text must contain '_' for index [1] to exist. With the example
            // above: "<AliasCode> ABCA0000042 Smith <custodial>".
            var ARAccount = accType.AliasCode + " " + cmbPMCode.SelectedItem.Text.Split('-')[0].Trim() + account + " " + cmbClientCode.SelectedItem.Text.Split('_')[1].Trim() + " " + txtCustodialAccount.Text;

            // New portfolio goes after the highest display order already loaded. With no loaded
            // portfolios the first one gets display order 1.
            var displayOrder = (_results == null || _results.Count == 0 ? 0 : _results.Max(x => x.DisplayOrder)) + 1;
            // The service returns either the new portfolio id as digits or a message, which is
            // shown in the else branch.
            var returnstr = "";
            using (var proxy = new FormulasService.Service())
            {
                returnstr = proxy.AddPortfolioWithRelID(frmMain.GInstance.UserDataBaseName, displayOrder, portfolio, txtCustodialAccount.Text, ARAccount, _grRel.GrRelID.ToString());
            }
            if (IsDigitsOnly(returnstr))
            {
                var newRow = new RelationShipTreeDialogRow
                {
                    Portfolio = portfolio,
                    CustodialAccount = txtCustodialAccount.Text,
                    PortfolioAlias = ARAccount,
                    DisplayOrder = displayOrder
                };
                // The id returned by the service is stored on the new row so that later joins on
                // Portfolio_ID, such as in cmbPMCodeTable_SelectedIndexChanged, can find it.
                newRow.Portfolio_ID = System.Convert.ToInt32(returnstr);
                if (_results != null) _results.Add(newRow);
                // The counter is advanced locally so that the next add offers the following number
                // without asking the service again. For example, with latest 98 and maximum 100
                // this add uses 99, and 100 is offered next. After that add the maximum is
                // reached.
                _grRel.LatestAccountNumber++;
                if (_grRel.LatestAccountNumber < _grRel.MaximumAccountNumber)
                {
                    txtAccount.Text = (_grRel.LatestAccountNumber + 1).ToString();
                }
                else
                {
                    txtAccount.Text = "Have the maximum account number";
                    // Disabled directly, because no other change calls EnabledAddButton at this
                    // point.
                    btnAdd.Enabled = false;
                }
            }
            else
            {
                RadMessageBox.Show(returnstr, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error); ;
            }
            #endregion
        }

        /// <summary>
        /// Method for check valid number
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool IsDigitsOnly(string str)
        {
            // Any character outside '0'–'9', including a sign or whitespace, fails the check. An
            // empty string has no characters and returns true.
            foreach (var c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checkbox cell begin edit
        /// </summary>
        private void grdInstruments_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            // Row index -1 is not a data row of _results, so it is left alone.
            if (e.RowIndex == -1)
            {
                return;
            }
            // Date cells can be edited only on rows marked Closed.
            if (e.ActiveEditor is RadDateTimeEditor)
            {
                // e.RowIndex is used directly as an index into _results, so this relies on the
                // grid rows being in the same order as the bound list.
                if (!_results[e.RowIndex].Closed)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // Checking a portfolio is blocked until a manager code has been chosen.
            if (e.Column == _clmnCheckBox && cmbPMCode.SelectedIndex == -1)
            {
                e.Cancel = true;
            }
            else if (e.Column == _clmnDisplayOrder)
            {
                // The display order before the edit is saved in _oldDisplayOrder, so the value
                // being replaced can still be read after the edit.
                _oldDisplayOrder = _results[e.RowIndex].DisplayOrder;
            }
            else
            {
                // Each balance and fee group uses either a target value or a minimum/maximum
                // range, never both. These checks cancel the edit on whichever side is empty when
                // the other side already holds a value.
                if (e.Column == this._clmnMinimumBalance || e.Column == _clmnMaximumBalance)
                {
                    if (_results[e.RowIndex].TargetBalance.HasValue)
                    {
                        // The message is shown and the edit is cancelled, so the cell keeps its
                        // current value.
                        RadMessageBox.Show("Can't change because target balance has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
                if (e.Column == _clmnTargetBalance)
                {
                    if (_results[e.RowIndex].MinimumBalance.HasValue || _results[e.RowIndex].MaximumBalance.HasValue)
                    {
                        RadMessageBox.Show("Can't change because minimum or maximum balance has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
                if (e.Column == _clmnMinimumMgmtFee || e.Column == _clmnMaximumMgmtFee)
                {
                    if (_results[e.RowIndex].TargetMgmtFee.HasValue)
                    {
                        RadMessageBox.Show("Can't change because target MgmtFee has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
                if (e.Column == _clmnTargetMgmtFee)
                {
                    if (_results[e.RowIndex].MinimumMgmtFee.HasValue || _results[e.RowIndex].MaximumMgmtFee.HasValue)
                    {
                        RadMessageBox.Show("Can't change because minimum or maximum MgmtFee has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
                // The same rule applied to the custodian management fee group.
                if (e.Column == _clmnMinimumMgmtFeeCust || e.Column == _clmnMaximumMgmtFeeCust)
                {
                    if (_results[e.RowIndex].TargetMgmtFeeCust.HasValue)
                    {
                        RadMessageBox.Show("Can't change because target MgmtFeeCust has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
                if (e.Column == _clmnTargetMgmtFeeCust)
                {
                    if (_results[e.RowIndex].MinimumMgmtFeeCust.HasValue || _results[e.RowIndex].MaximumMgmtFeeCust.HasValue)
                    {
                        RadMessageBox.Show("Can't change because minimum or maximum MgmtFeeCust has a number", "Error text", MessageBoxButtons.OK, RadMessageIcon.Error); ;
                        e.Cancel = true;
                    }
                }
            }
        }
    }

}
