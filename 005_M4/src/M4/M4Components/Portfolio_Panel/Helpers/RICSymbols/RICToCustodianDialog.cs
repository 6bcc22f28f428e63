/*
 * Edits links from one instrument's RIC to custodian-specific symbols, with an exchange, country,
 * currency and five free property fields, all stored through a remote service. The constructor
 * loads instruments, custodians, exchanges and currencies from the service as XML, fills the
 * dropdowns, builds the grid columns, binds the grid to _ricToCustodians and selects the
 * instrument whose Id was passed. Choosing a RIC reloads its saved links into that list. The add
 * button checks the inputs, refuses a second link for the same custodian, saves the link and
 * appends it. A row's delete button removes the link on the service and then from the list.
 */
using M4.FormulasService;
using M4.M4Components.ImportDialog;
using M4.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    public partial class RICToCustodianDialog : RadForm
    {
        private GridViewTextBoxColumn _clmnCustodian;
        private GridViewTextBoxColumn _clmnExchange;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewTextBoxColumn _clmnCountry;
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewTextBoxColumn _clmnProperty1;
        private GridViewTextBoxColumn _clmnProperty2;
        private GridViewTextBoxColumn _clmnProperty3; 
        private GridViewTextBoxColumn _clmnProperty4;
        private GridViewTextBoxColumn _clmnProperty5;
        private GridViewCommandColumn _clmnDeleteRow;
        /// <summary>
        /// Data source of grdInstruments, so every Clear, Add and RemoveAt on it shows up as grid
        /// rows without further calls.
        /// </summary>
        BindingList<RICToCustodian> _ricToCustodians = new BindingList<RICToCustodian>();
        /// <summary>
        /// Filled once by getlInformation and never null afterwards, because a failed
        /// deserialization leaves an empty list instead; the other three lookup lists follow the
        /// same rule.
        /// </summary>
        List<Instrument> _instruments;
        List<IdWithName> _custodians;
        List<STExchange> _exchanges;
        List<IdWithName> _currencies;

        public RICToCustodianDialog(int Id)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;

            // Order matters: the lookup lists must exist before the dropdowns are filled, and
            // SelectRIC picks an index in ddlRIC, so the dropdown must already hold its items.
            getlInformation();
            filllInformation();

            AddColumns();

            // Columns are added first so the bound RICToCustodian properties land in the named,
            // read-only columns.
            grdInstruments.DataSource = _ricToCustodians;

            // Id is an instrument Id, not a dropdown position; SelectRIC turns it into the
            // matching index.
            SelectRIC(Id);
        }

        /// <summary>
        /// Makes four service calls against the user's database, each returning an XML byte array.
        /// Each array is deserialized into its list, and any parse failure yields an empty list, so
        /// filllInformation can always convert them.
        /// </summary>
        public void getlInformation()
        {
            using (var service = new Service())
            {
                MemoryStream loadStream = null;
                Byte[] reply;

                //instruments
                reply = service.GetInstruments(frmMain.GInstance.UserDataBaseName);

                System.Text.Encoding.ASCII.GetString(reply);
                loadStream = new System.IO.MemoryStream(reply);
                loadStream.Position = 0;
                try
                {
                    // The XmlSerializer type must match the list type the service serializes, or
                    // Deserialize throws and the catch below takes over.
                    XmlSerializer xmlS = new XmlSerializer(typeof(List<Instrument>));
                    _instruments = (List<Instrument>)xmlS.Deserialize(loadStream);
                }
                catch (Exception exc)
                {
                    _instruments = new List<Instrument>();
                }

                //custodians
                reply = service.GetCustodians(frmMain.GInstance.UserDataBaseName);

                System.Text.Encoding.ASCII.GetString(reply);
                loadStream = new System.IO.MemoryStream(reply);
                loadStream.Position = 0;
                try
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(List<IdWithName>));
                    _custodians = (List<IdWithName>)xmlS.Deserialize(loadStream);
                }
                catch (Exception exc)
                {
                    _custodians = new List<IdWithName>();
                }

                //stexchanges
                reply = service.GetSTExchanges(frmMain.GInstance.UserDataBaseName);

                System.Text.Encoding.ASCII.GetString(reply);
                loadStream = new System.IO.MemoryStream(reply);
                loadStream.Position = 0;
                try
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(List<STExchange>));
                    _exchanges = (List<STExchange>)xmlS.Deserialize(loadStream);
                }
                catch (Exception exc)
                {
                    _exchanges = new List<STExchange>();
                }

                //currencies
                reply = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);

                System.Text.Encoding.ASCII.GetString(reply);
                loadStream = new System.IO.MemoryStream(reply);
                loadStream.Position = 0;
                try
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(List<IdWithName>));
                    _currencies = (List<IdWithName>)xmlS.Deserialize(loadStream);
                }
                catch (Exception exc)
                {
                    _currencies = new List<IdWithName>();
                }
            }
        }

        /// <summary>
        /// Items are added in the same order as the source lists, which SelectRIC relies on for
        /// ddlRIC.
        /// </summary>
        public void filllInformation() 
        {
            // Instruments without a RIC are left out, so ddlRIC positions follow the RIC-filtered
            // list, not _instruments itself.
            ddlRIC.Items.AddRange(_instruments.Where(x=>x.RIC!=null).ToList().ConvertAll(RICInformationToDataListItem));
            ddlCustodian.Items.AddRange(_custodians.ConvertAll(IdWithNameToDataListItem));
            ddlExchange.Items.AddRange(_exchanges.ConvertAll(STExchangesToDataListItem));
            ddlCurrency.Items.AddRange(_currencies.ConvertAll(IdWithNameToDataListItemCurrency));
        }

        /// <summary>
        /// Runs the same RIC filter as filllInformation so the index found lines up with ddlRIC
        /// items. If no instrument has this Id, or its RIC is null, IndexOf gets a value absent
        /// from the filtered list and returns -1, which leaves nothing selected. Example:
        /// instruments with Ids 7 (RIC null), 8 and 9 and Id 9 give index 1.
        /// </summary>
        public void SelectRIC(int Id)
        {
            ddlRIC.SelectedIndex = _instruments.Where(x => x.RIC != null).ToList().IndexOf(
                _instruments.FirstOrDefault(x => x.Id == Id)
                );
        }

        /// <summary>
        /// Each data column is bound by property name through nameof, and all are read-only, so
        /// rows change only through the add and delete buttons.
        /// </summary>
        private void AddColumns()
        {
            #region Clmndata
            _clmnCustodian = new GridViewTextBoxColumn(nameof(RICToCustodian.Custodian));
            _clmnCustodian.HeaderText = "Custodian";
            _clmnCustodian.Name = "clmnCustodian";
            _clmnCustodian.Width = 100;
            _clmnCustodian.ReadOnly = true;

            _clmnExchange = new GridViewTextBoxColumn(nameof(RICToCustodian.Exchange));
            _clmnExchange.HeaderText = "Exchange";
            _clmnExchange.Name = "clmnExchange";
            _clmnExchange.Width = 100;
            _clmnExchange.ReadOnly = true;

            _clmnSymbol = new GridViewTextBoxColumn(nameof(RICToCustodian.CustodianSymbol));
            _clmnSymbol.HeaderText = "Symbol";
            _clmnSymbol.Name = "clmnSymbol";
            _clmnSymbol.Width = 70;
            _clmnSymbol.ReadOnly = true;

            _clmnCountry = new GridViewTextBoxColumn(nameof(RICToCustodian.Country));
            _clmnCountry.HeaderText = "Country";
            _clmnCountry.Name = "clmnCountry";
            _clmnCountry.Width = 70;
            _clmnCountry.ReadOnly = true;

            _clmnCurrency = new GridViewTextBoxColumn(nameof(RICToCustodian.Currency));
            _clmnCurrency.HeaderText = "Currency";
            _clmnCurrency.Name = "clmnCurrency";
            _clmnCurrency.Width = 70;
            _clmnCurrency.ReadOnly = true;

            _clmnProperty1 = new GridViewTextBoxColumn(nameof(RICToCustodian.Property1));
            _clmnProperty1.HeaderText = "Property1";
            _clmnProperty1.Name = "clmnProperty1";
            _clmnProperty1.Width = 70;
            _clmnProperty1.ReadOnly = true;

            _clmnProperty2 = new GridViewTextBoxColumn(nameof(RICToCustodian.Property2));
            _clmnProperty2.HeaderText = "Property2";
            _clmnProperty2.Name = "clmnProperty2";
            _clmnProperty2.Width = 70;
            _clmnProperty2.ReadOnly = true;

            _clmnProperty3 = new GridViewTextBoxColumn(nameof(RICToCustodian.Property3));
            _clmnProperty3.HeaderText = "Property3";
            _clmnProperty3.Name = "clmnProperty3";
            _clmnProperty3.Width = 70;
            _clmnProperty3.ReadOnly = true;

            _clmnProperty4 = new GridViewTextBoxColumn(nameof(RICToCustodian.Property4));
            _clmnProperty4.HeaderText = "Property4";
            _clmnProperty4.Name = "clmnProperty4";
            _clmnProperty4.Width = 70;
            _clmnProperty4.ReadOnly = true;

            _clmnProperty5 = new GridViewTextBoxColumn(nameof(RICToCustodian.Property5));
            _clmnProperty5.HeaderText = "Property5";
            _clmnProperty5.Name = "clmnProperty5";
            _clmnProperty5.Width = 70;
            _clmnProperty5.ReadOnly = true;

            // Command column with no bound field; its clicks reach
            // GrdInstruments_CommandCellClick, which treats each one as a delete.
            _clmnDeleteRow = new GridViewCommandColumn();
            this._clmnDeleteRow.HeaderText = "";
            this._clmnDeleteRow.Name = "clmnDeleteRow";
            this._clmnDeleteRow.Image = Resources._5_Delete_Group;
            this._clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            this._clmnDeleteRow.ImageAlignment = ContentAlignment.MiddleCenter;
            this._clmnDeleteRow.Width = 30;
            this._clmnDeleteRow.MaxWidth = 30;
            this._clmnDeleteRow.ReadOnly = true;
            this.grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;


            this.grdInstruments.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
                _clmnCustodian
               ,_clmnExchange
               ,_clmnSymbol
               ,_clmnCountry
               ,_clmnCurrency
               ,_clmnProperty1
               ,_clmnProperty2
               ,_clmnProperty3
               ,_clmnProperty4
               ,_clmnProperty5
               ,_clmnDeleteRow});
            #endregion
        }

        /// <summary>
        /// Item text is the RIC and the value is the whole Instrument, which the RIC handlers cast
        /// back.
        /// </summary>
        private RadListDataItem RICInformationToDataListItem(Instrument info)
        {
            try
            {
                return new RadListDataItem(info.RIC, info);
            }
            catch (Exception exc)
            {
                // A placeholder item is still added when building one throws, so the dropdown
                // keeps one item per filtered instrument and SelectRIC indexes stay aligned.
                return new RadListDataItem("",  "");
            }
        }

        /// <summary>
        /// Value is only the Id; btnAddLink_Click converts it with Convert.ToInt32 for CustodianId.
        /// </summary>
        private RadListDataItem IdWithNameToDataListItem(IdWithName info)
        {
            return new RadListDataItem(info.Name, info.Id);
        }

        /// <summary>
        /// For currencies the Id is the visible text and the whole object is the value, so
        /// ddlCurrency.SelectedItem.Text is the currency Id used when saving.
        /// </summary>
        private RadListDataItem IdWithNameToDataListItemCurrency(IdWithName info)
        {
            return new RadListDataItem(info.Id, info);
        }

        /// <summary>
        /// Shows the exchange's CodeMic and keeps the STExchange as value for the name and country
        /// labels and for saving.
        /// </summary>
        private RadListDataItem STExchangesToDataListItem(STExchange info)
        {
            return new RadListDataItem(info.CodeMic, info);
        }

        /// <summary>
        /// Replaces the grid contents with the links saved for the chosen instrument. The list is
        /// cleared even when the reply can't be parsed, so rows from the previous RIC never remain.
        /// </summary>
        private void ddlRIC_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            using (var service = new Service())
            {
                List<RICToCustodian> res = null;

                // The service takes the instrument Id as a string.
                int id = ((Instrument)ddlRIC.SelectedValue).Id;
                var bb = service.GetRICToCustodianByRICID(frmMain.GInstance.UserDataBaseName, id.ToString());

                System.Text.Encoding.ASCII.GetString(bb);
                MemoryStream loadStream = null;
                loadStream = new MemoryStream(bb);
                loadStream.Position = 0;

                try
                {
                    XmlSerializer xmlS = new XmlSerializer(typeof(List<RICToCustodian>));
                    res = (List<RICToCustodian>)xmlS.Deserialize(loadStream);
                }
                catch(Exception exc) { }

                _ricToCustodians.Clear();
                if (res != null)
                {
                    foreach (RICToCustodian item in res)
                    {
                        _ricToCustodians.Add(item);
                    }
                }
            }
        }

        private void ddlExchange_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Fills the name and country labels from the selected STExchange.
            lblName.Text = ((STExchange)ddlExchange.SelectedValue).Name;
            lblExchangeCountry.Text = ((STExchange)ddlExchange.SelectedValue).Country;
        }

        private void ddlCurrency_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            lblCurrencyName.Text = ((IdWithName)ddlCurrency.SelectedValue).Name;
        }

        private void btnAddLink_Click(object sender, EventArgs e)
        {
            // RIC, custodian, symbol, exchange and currency are required. The five property boxes
            // may stay empty.
            if (ddlRIC.SelectedIndex == -1 ||
                ddlCustodian.SelectedIndex == -1 ||
                string.IsNullOrWhiteSpace(txtSymbol.Text) ||
                ddlExchange.SelectedIndex == -1 ||
                ddlCurrency.SelectedIndex == -1)
            {
                RadMessageBox.Show("Custodian, Custodian Symbol, Exchange and Currency are required", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
            else
            {
                // Allows one link per custodian for this RIC. It compares display names, so rows
                // loaded from the service and rows added here must hold the custodian name in
                // Custodian.
                if(_ricToCustodians.Any(x=>x.Custodian== ddlCustodian.SelectedItem.Text))
                {
                    RadMessageBox.Show("You have this custodian", "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                }
                else
                {
                    // The saved record carries raw codes: the exchange CodeMic, the ISO2 country
                    // code and the currency Id taken from the dropdown text. In RICName each
                    // single quote is doubled, so a name such as A'B is sent as A''B.
                    RICToCustodian ricToCustodian = new RICToCustodian()
                    {
                        RICId = ((Instrument)ddlRIC.SelectedItem.Value).Id,
                        RIC = ((Instrument)ddlRIC.SelectedItem.Value).RIC,
                        RICName = ((Instrument)ddlRIC.SelectedItem.Value).Name.Replace("'","''"), 
                        CustodianId = Convert.ToInt32(ddlCustodian.SelectedItem.Value),
                        CustodianSymbol = txtSymbol.Text, Property1 = txtPropery1.Text, Property2 = txtPropery2.Text, Property3 = txtPropery3.Text, Property4 = txtPropery4.Text, Property5 = txtPropery5.Text,
                        Country = ((STExchange)ddlExchange.SelectedItem.Value).CountryISO2Code,
                        Exchange = ((STExchange)ddlExchange.SelectedItem.Value).CodeMic,
                        Currency = ddlCurrency.SelectedItem.Text,
                    };

                    //save
                    Byte[] unZippedData = null;
                    // The link is serialized to XML in memory and the whole buffer is sent to the
                    // service as bytes.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        try
                        {
                            XmlSerializer xmlS = new XmlSerializer(typeof(RICToCustodian));
                            xmlS.Serialize(ms, ricToCustodian);
                        }
                        catch (Exception exc) { }

                        // Rewinds after writing so Read copies the stream from its first byte.
                        ms.Position = 0;
                        unZippedData = new byte[ms.Length];
                        ms.Read(unZippedData, 0, (int)ms.Length);

                        using (var service = new Service())
                        {
                            var res = service.SaveRICToCustodian(frmMain.GInstance.UserDataBaseName, unZippedData);
                            // The service answers with a string: an integer is the new record Id,
                            // and any other text is shown as the error and the link is not added
                            // to the grid.
                            if (int.TryParse(res, out int resId))
                            {
                                ricToCustodian.Id = resId;
                            }
                            else
                            {
                                RadMessageBox.Show(res, "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                                return;
                            }
                        }
                    }

                    // After saving, the row's fields are rewritten for display only: Exchange,
                    // Country and Currency become code plus name. For example, currency Id USD
                    // with name US Dollar becomes USD - US Dollar. Custodian gets the dropdown
                    // name that the duplicate check compares against.
                    ricToCustodian.Custodian = ddlCustodian.SelectedItem.Text;
                    ricToCustodian.Exchange = ((STExchange)ddlExchange.SelectedItem.Value).CodeMic + " - " + ((STExchange)ddlExchange.SelectedItem.Value).Name;
                    ricToCustodian.Country = ((STExchange)ddlExchange.SelectedItem.Value).CountryISO2Code + " - " + ((STExchange)ddlExchange.SelectedItem.Value).Country;
                    ricToCustodian.Currency = ((IdWithName)ddlCurrency.SelectedItem.Value).Id + " - " + ((IdWithName)ddlCurrency.SelectedItem.Value).Name;

                    _ricToCustodians.Add(ricToCustodian);
                }
            }

        }

        /// <summary>
        /// The only command column is the delete column, so every command click deletes. The link
        /// is first removed on the service by its Id, then the same list position is removed, which
        /// drops the grid row.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            using (var service = new Service())
            {
                // The Id is read before RemoveAt, since the item is gone from the list afterwards.
                service.DeleteRICToCustodian(frmMain.GInstance.UserDataBaseName, _ricToCustodians[e.RowIndex].Id.ToString());
            }
            _ricToCustodians.RemoveAt(e.RowIndex);
        }
    }
}
