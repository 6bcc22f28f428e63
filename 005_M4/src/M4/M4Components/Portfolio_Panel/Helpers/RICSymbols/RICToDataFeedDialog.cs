/*
 * Lets the user pick an instrument by RIC, see the data-feed symbols linked to it, add a link and
 * delete links, and sends each change to the web service as XML. Construction loads instruments
 * and active feeds into the two drop-downs, builds the grid columns, binds the grid to _symbols
 * and then selects the requested instrument. Changing the RIC reloads _symbols. Adding checks the
 * input and saves before a row is appended, and deleting calls the service before the row is
 * removed. Every service call passes the user's database name from frmMain.GInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.FormulasService;
using M4.M4Components.ImportDialog;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.M4Components.Portfolio_Panel.Helpers.RICSymbols
{
    public partial class RICToDataFeedDialog : RadForm
    {
        /// <summary>
        /// Stays the grid's data source for the dialog's whole life; it is cleared and refilled,
        /// never replaced.
        /// </summary>
        BindingList<RICToDataFeed> _symbols = new BindingList<RICToDataFeed>();
        /// <summary>
        /// Filled once by getlInformation, in the same order as the items later added to ddlRIC and
        /// ddlDataFeed.
        /// </summary>
        List<M4.M4Components.ImportDialog.Instrument> _instruments;
        List<Datafeed> _dataFeeds;
        List<RICAndDataFeed> _symbolsToSave = new List<RICAndDataFeed>();
        private GridViewTextBoxColumn _clmnDataFeed;
        private GridViewTextBoxColumn _clmnSymbol;
        private GridViewCommandColumn _clmnDeleteRow;

        /// <summary>
        /// The steps must run in this order: the lists are loaded before the drop-downs are filled,
        /// and the columns exist before binding because the grid does not generate them. Binding
        /// comes before selection so that the symbols loaded by the selection show up.
        /// </summary>
        public RICToDataFeedDialog(int Id)
        {
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            getlInformation();
            filllInformation();
            AddColumns();
            grdInstruments.DataSource = _symbols;
            grdInstruments.Visible = true;
            SelectRIC(Id);
        }

        public void getlInformation()
        {
            using (var svc = new Service())
            {
                MemoryStream ms = null;
                //Instruments
                var res = svc.GetInstruments(frmMain.GInstance.UserDataBaseName);
                var resString = System.Text.Encoding.ASCII.GetString(res);
                ms = new MemoryStream(res);
                ms.Position = 0;
                // A response that can't be deserialized leaves an empty instrument list instead of
                // stopping the dialog.
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<ImportDialog.Instrument>));
                    _instruments = xmlSerializer.Deserialize(ms) as List<ImportDialog.Instrument>;

                }
                catch (Exception ex)
                {
                    _instruments = new List<ImportDialog.Instrument>();
                }
                //DataFeeds
                res = svc.GetActiveDataFeeds();
                resString = System.Text.Encoding.ASCII.GetString(res);
                ms = new MemoryStream(res);
                ms.Position = 0;
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Datafeed>));
                    _dataFeeds = xmlSerializer.Deserialize(ms) as List<Datafeed>;
                    // The first feed returned is dropped and never offered. On an empty list this
                    // throws, and the catch leaves no feeds.
                    _dataFeeds.RemoveAt(0);

                }
                catch (Exception ex)
                {
                    _dataFeeds = new List<Datafeed>();
                }
            }
        }

        public void filllInformation()
        {
            // Each item shows a name and carries the entity's Id as its Value, which the handlers
            // below cast to int.
            ddlRIC.Items.AddRange(_instruments.ConvertAll(RICInformationToDataListItem));
            ddlDataFeed.Items.AddRange(_dataFeeds.ConvertAll(DataFeedoDataListItem));
        }

        private void AddColumns()
        {
            // The name given to each text column is the RICToDataFeed property it shows; read-only
            // columns leave add and delete as the only ways to change rows.
            _clmnDataFeed = new GridViewTextBoxColumn("DataFeed");
            _clmnDataFeed.HeaderText = "DataFeed";
            _clmnDataFeed.Name = "clmnDataFeed";
            _clmnDataFeed.Width = 70;
            _clmnDataFeed.ReadOnly = true;

            
            _clmnSymbol = new GridViewTextBoxColumn("Symbol");
            _clmnSymbol.HeaderText = "Symbol";
            _clmnSymbol.Name = "clmnSymbol";
            _clmnSymbol.Width = 70;
            _clmnSymbol.ReadOnly = true;
            
            _clmnDeleteRow = new GridViewCommandColumn();
            _clmnDeleteRow.HeaderText = "";
            _clmnDeleteRow.Name = "clmnDeleteRow";
            _clmnDeleteRow.Image = Resources._5_Delete_Group;
            _clmnDeleteRow.ImageLayout = ImageLayout.Zoom;
            _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            _clmnDeleteRow.Width = 30;
            _clmnDeleteRow.MaxWidth = 30;
            _clmnDeleteRow.ReadOnly = true;

            // The delete column is the grid's only command column, so each CommandCellClick is a
            // delete request.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;

            grdInstruments.MasterTemplate.Columns.AddRange(_clmnDataFeed, _clmnSymbol, _clmnDeleteRow);
        }

        public void SelectRIC(int Id)
        {
            // ConvertAll kept _instruments and ddlRIC in the same order, so a list index is also
            // the drop-down index. Setting it raises ddlRIC_SelectedIndexChanged, which loads the
            // symbols.
            ddlRIC.SelectedIndex = _instruments.IndexOf(_instruments.FirstOrDefault(x => x.Id == Id));
        }

        /// <summary>
        /// e.RowIndex indexes _symbols directly because sorting, grouping and filtering are off, so
        /// grid rows keep list order. The local row is removed once the service call returns.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            byte[] bytes = null;
            using (var ms = new MemoryStream())
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(RICToDataFeed));
                    xmlSerializer.Serialize(ms, _symbols[e.RowIndex]);
                }
                catch (System.Exception ex)
                {
                    
                }
                ms.Position = 0;
                bytes = new byte[ms.Length];
                ms.Read(bytes, 0, (int) ms.Length);
                using (var svc = new Service())
                {
                    svc.DeleteDataFeedSymbol(frmMain.GInstance.UserDataBaseName, bytes);
                }
            }
            _symbols.RemoveAt(e.RowIndex);
        }

        private void btnAddLink_Click(object sender, EventArgs e)
        {
            if (ddlRIC.SelectedIndex == -1 || ddlDataFeed.SelectedIndex == -1 || String.IsNullOrWhiteSpace(txtSymbol.Text))
            {
                RadMessageBox.Show("You didn't choose dataFeed or write DataFeed Symbol", "Error diaog", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }

            // Duplicates are matched by feed name and instrument Id among the rows loaded for this
            // RIC, so a second symbol on the same feed is refused.
            if (_symbols.Any(x => x.DataFeed == ddlDataFeed.SelectedItem.Text && x.InstrumentId == (int)ddlRIC.SelectedItem.Value))
            {
                RadMessageBox.Show("You have dataFeed symbol with same DataFeed and RIC", "Error diaog", MessageBoxButtons.OK,
                    RadMessageIcon.Error);
                return;
            }
            
            // The field keeps its contents between clicks, so it is cleared first and each save
            // sends exactly one link.
            _symbolsToSave.Clear();
            _symbolsToSave.Add(new RICAndDataFeed(ddlRIC.SelectedItem.Text, txtSymbol.Text, (int) ddlRIC.SelectedValue));
            byte[] bytes = null;
            using (var ms = new MemoryStream())
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<RICAndDataFeed>));
                    xmlSerializer.Serialize(ms, _symbolsToSave);
                }
                catch (Exception ex)
                {

                }

                ms.Position = 0;
                bytes = new byte[ms.Length];
                ms.Read(bytes, 0, (int)ms.Length);
                using (var svc = new Service())
                {
                    var res = svc.SaveDataFeedSymbols(frmMain.GInstance.UserDataBaseName, ddlDataFeed.SelectedItem.Text, bytes);
                    // The service answers "1" on success; any other string is shown as the error,
                    // and no row is added.
                    if (res != "1")
                    {
                        RadMessageBox.Show(res, "Error message", MessageBoxButtons.OK,
                            RadMessageIcon.Error);
                        return;
                    }
                }

            }

            // The row is built from the current selections and not read back from the service, so
            // it holds Id -1 until the list is reloaded.
            _symbols.Add(new RICToDataFeed
            {
                DataFeed = ddlDataFeed.SelectedItem.Text,
                Symbol = txtSymbol.Text,
                Id = -1,
                DataFeedId = (int)ddlDataFeed.SelectedItem.Value,
                InstrumentId = (int)ddlRIC.SelectedItem.Value
            });

        }

        private void ddlRIC_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            using (var svc = new Service())
            {
                List<RICToDataFeed> RICsymbols = null;
                var ID = (int)ddlRIC.SelectedValue;
                var res = svc.GetDataFeedSymbolsByRICID(frmMain.GInstance.UserDataBaseName, ID);
                MemoryStream ms;
                ms = new MemoryStream(res);
                ms.Position = 0;
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<RICToDataFeed>));
                    RICsymbols = xmlSerializer.Deserialize(ms) as List<RICToDataFeed>;

                }
                catch (Exception ex)
                {
                    RICsymbols = new List<RICToDataFeed>();
                }

                // Refilling the bound list in place lets the grid follow each change; assigning a
                // new list would leave the grid showing the old one.
                _symbols.Clear();

                foreach (var item in RICsymbols)
                {
                    _symbols.Add(item);
                }
            }
        }


        private RadListDataItem RICInformationToDataListItem(Instrument info)
        {
            // The RIC string is the visible text, and a save sends it as the link's first value.
            return new RadListDataItem(info.RIC, info.Id);
        }

        private RadListDataItem DataFeedoDataListItem(Datafeed info)
        {
            // The feed Name is the text compared with RICToDataFeed.DataFeed and the name passed
            // to SaveDataFeedSymbols.
            return new RadListDataItem(info.Name, info.Id);
        }
    }
    
}
