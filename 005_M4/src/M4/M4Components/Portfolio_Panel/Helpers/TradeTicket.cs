/*
 * Creates or edits one ticket record and keeps the shared ticket tree in step with it. The
 * constructor loads lookup lists from FormulasService as XML, fills the combo boxes in AddData,
 * then copies the ticket's fields into the controls in ChangeData; AddData must run first because
 * ChangeData selects items by matching their text. On save, btnSave_Click validates the inputs,
 * builds a fresh Ticket, serializes it to XML and sends it to SaveTicket. After the service
 * accepts it, CreateNode places the ticket's node in the tree under year and month nodes and
 * updates the caller's shared TicketAndNode list. The attached files are shown through _results,
 * which is kept in step with _ticket.Files on every upload and delete.
 */
using Telerik.WinControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using M4.Trading.Forms;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

public partial class TradeTicket : RadForm
{
    /// <summary>
    /// Rows of the file grid, bound as its DataSource; every add or remove is done here and on
    /// _ticket.Files, so row indexes in both lists point at the same file.
    /// </summary>
    private BindingList<TicketFile> _results = new BindingList<TicketFile>();

    /// <summary>
    /// Starts true to match the designer's initial buy_side image; the IsBuyOrder setter only swaps
    /// the image when the value changes, so the two must agree at start.
    /// </summary>
    private bool _isBuyOrder = true;
    /// <summary>
    /// Starts true to match the designer's initial _20_Open_Ticket image, for the same reason as
    /// _isBuyOrder.
    /// </summary>
    private bool _isOpenStatus = true;
    private DateTime lockedDate;
    /// <summary>
    /// The ticket being shown. btnSave_Click replaces it with a new instance, and
    /// CmbTicketId_SelectedIndexChanged switches it to another entry of the shared list.
    /// </summary>
    private Ticket _ticket;
    private bool _isNew = true;
    /// <summary>
    /// Tree node of the ticket being edited; CreateNode renames it in place or detaches it from its
    /// parents.
    /// </summary>
    private ExxNode _node;
    private CutomUI.CorrectTreeView _trvStructure;
    /// <summary>
    /// Trade date when editing began; CreateNode compares it with the saved date to decide whether
    /// the node may stay where it is.
    /// </summary>
    private DateTime? _oldTradeDate;
    /// <summary>
    /// List owned by the caller, pairing each ticket with its tree node; a new ticket is appended
    /// to it after a successful save.
    /// </summary>
    private List<TicketAndNode> _ticketAndNodesList;
    /// <summary>
    /// Entry of _ticketAndNodesList for the current ticket, found by reference; CreateNode repoints
    /// its Ticket and Node.
    /// </summary>
    private TicketAndNode _ticketAndNode;

    /// <summary>
    /// The fields are set before AddData runs because AddData reads _symbolsData, _isNew and the
    /// shared list. The three SelectedIndexChanged handlers are attached only at the end, so the
    /// selections made by AddData and ChangeData do not fire them. For a new ticket, selecting
    /// index 0 of cmbTicketId would otherwise run a lookup in a list the caller may pass as null.
    /// </summary>
    public TradeTicket(CutomUI.CorrectTreeView trvStructure, ExxNode parentNode, Ticket ticket = null, bool isNew = true, List<TicketAndNode> ticketAndNodes = null, bool isRICBlock = false, RICSymbolsAndAssets SymbolsData = null)
    {
        _isNew = isNew;
        _node = parentNode;
        _trvStructure = trvStructure;
        _ticket = ticket;
        if (!isNew)
        {
            // The old trade date is kept only when editing; a new ticket leaves it null.
            _oldTradeDate = ticket?.TradeDate;
        }

        _ticketAndNodesList = ticketAndNodes;
        _symbolsData = SymbolsData;
        InitializeComponent();
        // Both date boxes open the calendar through their search button, so it gets a calendar
        // icon.
        txtTradeDate.searchButton.Image = Properties.Resources._4_Calendar;
        txtSelttleDate.searchButton.Image = Properties.Resources._4_Calendar;
        AddColumns();

        AddData();
        ChangeData();
        // Only an existing ticket brings files into the grid.
        if (ticket != null && !isNew)
        {
            foreach (TicketFile file in ticket.Files)
            {
                _results.Add(file);
            }
        }

        grdInstruments.DataSource = _results;

        // A new ticket has no id yet, and upload reads _ticket.TicketId, so the file controls
        // start disabled.
        if (isNew)
        {
            txtPath.Enabled = false;
            btnUploadFile.Enabled = false;
            grdInstruments.Enabled = false;
        }

        // In RIC-block mode, every control that picks the trade type or instrument is disabled.
        if (isRICBlock)
        {
            cmbComplexType.Enabled = false;
            cmbRIC.Enabled = false;
            cmbSingleType.Enabled = false;
            txtComplexType.Enabled = false;
            cmbOneRIC.Enabled = false;
            btnAdd.Enabled = false;
        }

        // Attached after loading, see the constructor note above.
        cmbTicketId.SelectedIndexChanged += CmbTicketId_SelectedIndexChanged;
        cmbComplexType.SelectedIndexChanged += CmbComplexType_SelectedIndexChanged;
        cmbSingleType.SelectedIndexChanged += CmbSingleType_SelectedIndexChanged;
    }

    /// <summary>
    /// Single and complex types are exclusive: choosing a single type clears the complex type and
    /// its bracketed RIC text.
    /// </summary>
    private void CmbSingleType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
        cmbComplexType.SelectedIndex = -1;
        txtComplexType.Text = "";
    }

    /// <summary>
    /// Choosing a complex type clears the single type and its one RIC.
    /// </summary>
    private void CmbComplexType_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
        cmbSingleType.SelectedIndex = -1;
        cmbOneRIC.SelectedIndex = -1;
    }

    /// <summary>
    /// The bound columns take their data from the TicketFile properties File, Date and UploadedBy,
    /// since the grid does not auto-generate columns; the delete column is unbound and only shows
    /// an image.
    /// </summary>
    private void AddColumns()
    {
        _clmnFile = new GridViewCommandColumn("File");
        _clmnFile.HeaderText = "File";
        _clmnFile.Name = "clmnFile";
        _clmnFile.Width = 70;
        _clmnFile.ReadOnly = true;

        _clmnDate = new GridViewDateTimeColumn("Date");
        _clmnDate.HeaderText = "Date";
        _clmnDate.Name = "clmnDate";
        _clmnDate.Width = 70;
        _clmnDate.ReadOnly = true;
        // Short date pattern of the current culture, with no time part.
        _clmnDate.FormatString = "{0:d}";

        _clmnUploadedBy = new GridViewTextBoxColumn("UploadedBy");
        _clmnUploadedBy.HeaderText = "UploadedBy";
        _clmnUploadedBy.Name = "clmnUploadedBy";
        _clmnUploadedBy.Width = 70;
        _clmnUploadedBy.ReadOnly = true;

        _clmnDeleteRow = new GridViewCommandColumn();
        _clmnDeleteRow.HeaderText = "DeleteRow";
        _clmnDeleteRow.Name = "clmnDeleteRow";
        _clmnDeleteRow.Image = Properties.Resources._5_Delete_Group;
        _clmnDeleteRow.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        _clmnDeleteRow.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        _clmnDeleteRow.Width = 30;
        _clmnDeleteRow.MaxWidth = 30;
        _clmnDeleteRow.ReadOnly = true;

        // One handler serves both command columns and tells them apart by column index.
        grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
        grdInstruments.MasterTemplate.Columns.AddRange(
            _clmnFile, _clmnDate, _clmnUploadedBy, _clmnDeleteRow);

        //Reconciliation
        _clmnName = new GridViewTextBoxColumn("Name");
        _clmnName.HeaderText = "Name";
        _clmnName.Name = "clmnName";
        _clmnName.Width = 70;
        _clmnName.ReadOnly = true;

        _clmnUser = new GridViewTextBoxColumn("User");
        _clmnUser.HeaderText = "User";
        _clmnUser.Name = "clmnUser";
        _clmnUser.Width = 70;
        _clmnUser.ReadOnly = true;

        _clmnDeleteRowReconciliation = new GridViewCommandColumn();
        _clmnDeleteRowReconciliation.HeaderText = "DeleteRow";
        _clmnDeleteRowReconciliation.Name = "clmnDeleteRowReconciliation";
        _clmnDeleteRowReconciliation.Image = Properties.Resources._5_Delete_Group;
        _clmnDeleteRowReconciliation.ImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        _clmnDeleteRowReconciliation.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
        _clmnDeleteRowReconciliation.Width = 30;
        _clmnDeleteRowReconciliation.MaxWidth = 30;
        _clmnDeleteRowReconciliation.ReadOnly = true;
    }

    /// <summary>
    /// Does nothing when there is no ticket. Each combo is set by matching an item's text against
    /// the stored string, and FirstOrDefault leaves no selection when nothing matches. For example,
    /// TraderPM must hold the full "PMCode - Name" text, which is exactly what btnSave_Click
    /// stores.
    /// </summary>
    private void ChangeData()
    {
        if (_ticket == null)
        {
            return;
        }
        cmbPMCode.SelectedItem = cmbPMCode.Items.FirstOrDefault(x => x.Text == _ticket.TraderPM);
        cmbPostedBy.SelectedItem = cmbPostedBy.Items.FirstOrDefault(x => x.Text == _ticket.PostedByName);
        cmbSingleType.SelectedItem = cmbSingleType.Items.FirstOrDefault(x => x.Text == _ticket.SingleTradeTypeName);
        cmbComplexType.SelectedItem = cmbComplexType.Items.FirstOrDefault(x => x.Text == _ticket.ComplexTradeTypeName);
        cmbOneRIC.SelectedItem = cmbOneRIC.Items.FirstOrDefault(x => x.Text == _ticket.InstrumentRIC);
        txtTradeDate.Text = _ticket.TradeDate.ToString("d");
        txtSelttleDate.Text = _ticket.SettleDate.ToString("d");
        // The flags are read from the same strings btnSave_Click writes, so any other value, such
        // as "Sell", yields false.
        IsBuyOrder = _ticket.TradeSide == "Buy";
        IsOpenStatus = _ticket.OpLiq_Status == "Open";
        IsLeverage = _ticket.LeverageType == "Leverage";
        txtComplexType.Text = _ticket.ComplexInstrument;
        txtSuitability.Text = _ticket.Suitability;
        txtComplianceReview.Text = _ticket.ComplianceReview;
        cmbStatus.SelectedItem = cmbStatus.Items.FirstOrDefault(x => x.Text == _ticket.Status);
        // The lock state is applied only to existing tickets; the stored lock date is passed along
        // so the label shows it instead of the current time.
        if (!_isNew)
        {
            IsLocked = _ticket.LockedStatus == 1;
            LockedComponents(_ticket.LastLockedStatusDate);
        }
    }

    /// <summary>
    /// Makes one service call for the PM and trade type lists, and asks for RIC symbols only when
    /// the caller did not pass them in. Both replies are XML byte arrays that are deserialized into
    /// lookup objects.
    /// </summary>
    private void AddData()
    {
        byte[] ticketsPmsAndTradetype;
        byte[] symbolsAndAssets = null;
        using (var service = new FormulasService.Service())
        {
            ticketsPmsAndTradetype = service.GetTradersPmsAndTradetype(frmMain.GInstance.UserDataBaseName);
            if (_symbolsData == null)
            {
                symbolsAndAssets = service.GetRICSymbolsAndAsset(frmMain.GInstance.UserDataBaseName);
            }
        }

        if (ticketsPmsAndTradetype != null)
        {
            using (MemoryStream ms = new MemoryStream(ticketsPmsAndTradetype))
            {
                ms.Position = 0;
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TicketsPmsAndType));
                _ticketsPmsAndType = (TicketsPmsAndType)serializer.Deserialize(ms);
            }

            List<Telerik.WinControls.UI.RadListDataItem> pms = new List<RadListDataItem>();
            List<Telerik.WinControls.UI.RadListDataItem> traders = new List<RadListDataItem>();
            foreach (var item in _ticketsPmsAndType.TicketsPms)
            {
                // Each PM entry gives two items with the same TraderPMID value: cmbPMCode shows
                // "PMCode - TraderPMName" and cmbPostedBy shows TraderCode. btnSave_Click casts
                // both values back to int.
                pms.Add(new Telerik.WinControls.UI.RadListDataItem(item.PMCode + " - " + item.TraderPMName, item.TraderPMID));
                traders.Add(new Telerik.WinControls.UI.RadListDataItem(item.TraderCode, item.TraderPMID));
            }
            cmbPMCode.Items.AddRange(pms);
            cmbPostedBy.Items.AddRange(traders);

            List<RadListDataItem> simples = new List<RadListDataItem>();
            // Trade types are split by their flags; a type with both IsSymple and IsComplex set
            // appears in both combos.
            foreach (var item in _ticketsPmsAndType.TicketsTradeTypes.Where(x => x.IsSymple))
            {
                simples.Add(new Telerik.WinControls.UI.RadListDataItem(item.TradeTypeName, item.TradeTypeID));
            }

            cmbSingleType.Items.AddRange(simples);

            List<RadListDataItem> complexes = new List<RadListDataItem>();
            foreach (var item in _ticketsPmsAndType.TicketsTradeTypes.Where(x => x.IsComplex))
            {
                complexes.Add(new Telerik.WinControls.UI.RadListDataItem(item.TradeTypeName, item.TradeTypeID));
            }
            cmbComplexType.Items.AddRange(complexes);
        }

        // Symbols just downloaded are deserialized first; otherwise the instance the caller passed
        // in fills the same two RIC combos.
        if (symbolsAndAssets != null)
        {
            using (MemoryStream ms = new MemoryStream(symbolsAndAssets))
            {
                ms.Position = 0;
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(RICSymbolsAndAssets));
                _symbolsData = (RICSymbolsAndAssets)serializer.Deserialize(ms);
            }
            cmbOneRIC.Items.AddRange(_symbolsData.Symbols.Select(x => x.RIC));
            cmbRIC.Items.AddRange(_symbolsData.Symbols.Select(x => x.RIC));
        }
        else
        {
            cmbOneRIC.Items.AddRange(_symbolsData.Symbols.Select(x => x.RIC));
            cmbRIC.Items.AddRange(_symbolsData.Symbols.Select(x => x.RIC));
        }

        // A new ticket offers only the id taken from the lookup reply. Selecting it here does not
        // reach CmbTicketId_SelectedIndexChanged, because that handler is attached later.
        if (_isNew)
        {
            cmbTicketId.Items.Add(_ticketsPmsAndType.TicketId);
            cmbTicketId.SelectedIndex = 0;
        }
        else
        {
            // When editing, every ticket in the shared list can be picked; the current one is
            // selected by its id text, and its list entry is found by reference.
            foreach (var ticket in _ticketAndNodesList)
            {
                cmbTicketId.Items.Add(ticket.Ticket.TicketId.ToString());
            }
            cmbTicketId.SelectedItem = cmbTicketId.Items.FirstOrDefault(x => x.Text == _ticket.TicketId.ToString());
            _ticketAndNode = _ticketAndNodesList.FirstOrDefault(x => x.Ticket == _ticket);
        }
    }

    /// <summary>
    /// Handles the grid's command cells: the File column downloads a file, and the delete column
    /// removes one.
    /// </summary>
    private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
    {
        if (_clmnFile.Index == e.ColumnIndex)
        {
            try
            {
                // Indexes _ticket.Files by the grid row, which relies on _results and
                // _ticket.Files holding the same files in the same order.
                TicketFile vobj = _ticket.Files[e.RowIndex];
                string path = null;
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    // The filter is built from the text after the last dot; for "report.pdf" it
                    // becomes ".pdf | *.pdf". A name without a dot uses the whole name.
                    string extension = vobj.File.Split('.').Last();
                    sfd.Filter = "." + extension + " | *." + extension;
                    if (sfd.ShowDialog() != DialogResult.OK)
                        return;
                    path = sfd.FileName;
                }

                // The serialized TicketFile descriptor is the request: GetFile returns the file's
                // bytes, which are then written to the chosen path.
                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TicketFile));
                        serializer.Serialize(ms, vobj);
                    }
                    catch (Exception)
                    {
                    }
                    ms.Position = 0;
                    var bytes = new byte[ms.Length];
                    ms.Read(bytes, 0, (int)ms.Length);
                    using (var service = new FormulasService.Service())
                    {
                        byte[] file = service.GetFile(bytes);
                        // FileMode.CreateNew makes File.Open throw when the target already exists;
                        // the outer catch shows that as an error dialog.
                        BinaryWriter Writer = new BinaryWriter(File.Open(path, FileMode.CreateNew, FileAccess.ReadWrite));
                        Writer.Write(file);
                        Writer.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            }
        }
        else if (_clmnDeleteRow.Index == e.ColumnIndex)
        {
            // The service deletes first; a non-empty reply is an error message, and both lists
            // stay unchanged. Only on an empty reply is the file removed from _ticket.Files and
            // from the grid.
            TicketFile obj = _results[e.RowIndex];
            using (var service = new FormulasService.Service())
            {
                string res = service.DeleteFile(frmMain.GInstance.UserDataBaseName, obj.TicketId.ToString(), obj.File);
                if (res != string.Empty)
                {
                    RadMessageBox.Show(res, "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    return;
                }
            }
            _ticket.Files.Remove(obj);
            _results.RemoveAt(e.RowIndex);
        }
    }

    /// <summary>
    /// Each picture click flips its flag, and the property setter swaps the picture.
    /// </summary>
    private void picSide_Click(object sender, EventArgs e)
    {
        IsBuyOrder = !IsBuyOrder;
    }

    private void picOpCIStatus_Click(object sender, EventArgs e)
    {
        IsOpenStatus = !IsOpenStatus;
    }

    private void picLeverage_Click(object sender, EventArgs e)
    {
        IsLeverage = !IsLeverage;
    }

    /// <summary>
    /// Toggles the lock and stamps the label with the current time; the new lock state reaches the
    /// server only through btnSave_Click.
    /// </summary>
    private void picUnLocked_Click(object sender, EventArgs e)
    {
        IsLocked = !IsLocked;
        LockedComponents(DateTime.Now);
    }

    /// <summary>
    /// When locked, disables the editors and writes the current user's name and the given date into
    /// the label; when unlocked, enables them and blanks the label.
    /// </summary>
    private void LockedComponents(DateTime lockedDate)
    {
        if (IsLocked)
        {
            enabledComponents(false);
            lblUnLocked.Text = "By " + frmMain.GInstance.UserName + " | " + lockedDate.ToString();
        }
        else
        {
            enabledComponents(true);
            lblUnLocked.Text = " ";
        }
    }

    /// <summary>
    /// Leaves the ticket id, lock picture, Save, Cancel, path selector and compliance review always
    /// usable. Enabling also turns on txtPath, btnUploadFile and the grid, which the constructor
    /// disables for a new ticket.
    /// </summary>
    private void enabledComponents(bool enable)
    {
        cmbPMCode.Enabled = enable;
        cmbPostedBy.Enabled = enable;
        txtTradeDate.Enabled = enable;
        txtSelttleDate.Enabled = enable;
        picSide.Enabled = enable;
        picOpCIStatus.Enabled = enable;
        picLeverage.Enabled = enable;
        cmbSingleType.Enabled = enable;
        cmbOneRIC.Enabled = enable;
        cmbRIC.Enabled = enable;
        btnAdd.Enabled = enable;
        txtSuitability.Enabled = enable;
        cmbComplexType.Enabled = enable;
        txtComplexType.Enabled = enable;
        txtPath.Enabled = enable;
        btnUploadFile.Enabled = enable;
        grdInstruments.Enabled = enable;
        cmbStatus.Enabled = enable;
    }

    /// <summary>
    /// Appends the chosen RIC in brackets, so picking A and then B gives "[A][B]". It then clears
    /// the selection, which makes cmbRIC_SelectedIndexChanged reset the name label. With nothing
    /// selected it does nothing.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        if (cmbRIC.SelectedIndex < 0)
            return;
        txtComplexType.Text += "[" + cmbRIC.SelectedItem.Text + "]";
        cmbRIC.SelectedIndex = -1;
    }

    /// <summary>
    /// Opens the calendar on the current trade date when the text parses. The code treats SelectDay
    /// equal to 1900-01-01 as no day chosen and shows an error instead of changing the text.
    /// </summary>
    private void txtTradeDate_Search(object sender, Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
    {
        using (var dataInput = new Forms.Data_input_forms.frmCalendar())
        {
            if (DateTime.TryParse(txtTradeDate.Text, out var dtr))
            {
            dataInput.SelectDay = DateTime.Parse(this.txtTradeDate.Text);
            }
            if (dataInput.ShowDialog().IsOk())
            {
                if (dataInput.SelectDay != new DateTime(1900, 1, 1))
                {
                    txtTradeDate.Text = dataInput.SelectDay.Date.ToShortDateString();
                }
                else
                {
                    RadMessageBox.Show("You should choose day of the calendar", "Account", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                }
            }
        }
    }

    /// <summary>
    /// Same flow as txtTradeDate_Search, for the settle date box.
    /// </summary>
    private void txtSelttleDate_Search(object sender, Trading.Forms.SearchTextBox.SearchBoxEventArgs e)
    {
        using (var dataInput = new Forms.Data_input_forms.frmCalendar())
        {
            if (DateTime.TryParse(txtSelttleDate.Text, out var dtr))
            {
                dataInput.SelectDay = DateTime.Parse(this.txtSelttleDate.Text);
            }
            if (dataInput.ShowDialog().IsOk())
            {
                if (dataInput.SelectDay != new DateTime(1900, 1, 1))
                {
                    txtSelttleDate.Text = dataInput.SelectDay.Date.ToShortDateString();
                }
                else
                {
                    RadMessageBox.Show("You should choose day of the calendar", "Account", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                }
            }
        }
    }

    /// <summary>
    /// Shows the name of the selected RIC from _symbolsData; an unknown RIC sets the label text to
    /// null, and clearing the selection restores the placeholder text.
    /// </summary>
    private void cmbRIC_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
        if (cmbRIC.SelectedIndex > -1)
        {
            var name = _symbolsData.Symbols.FirstOrDefault(x => x.RIC == cmbRIC.SelectedItem.Text)?.Name;
            lblRICName.Text = name;
        }
        else
        {
            lblRICName.Text = "name of RIC";
        }
    }

    /// <summary>
    /// Builds the node text from the saved ticket: id, T- and S- dates in en-US short form, PM,
    /// side, open status, trade type, leverage, status and instrument, plus " | Locked" when
    /// locked. A non-empty SingleTradeTypeName picks the single type and RIC; otherwise the complex
    /// type and bracketed text are used.
    /// </summary>
    private void CreateNode()
    {
        string name = null;
        string locked = _ticket.LockedStatus == 1 ? " | Locked" : "";
        if (!string.IsNullOrEmpty(_ticket.SingleTradeTypeName))
            name = _ticket.TicketId.ToString() + " | T-" + _ticket.TradeDate.ToString("d", CultureInfo.CreateSpecificCulture("en-US")) + " | S-" + _ticket.SettleDate.ToString("d", CultureInfo.CreateSpecificCulture("en-US")) +
                                       " | " + _ticket.TraderPM + " | " + _ticket.TradeSide + " | " + _ticket.OpLiq_Status + " | " + _ticket.SingleTradeTypeName +
                                       " | " + _ticket.LeverageType + " | " + _ticket.Status + " | " + _ticket.InstrumentRIC + locked;
        else
            name = _ticket.TicketId.ToString() + " | T-" + _ticket.TradeDate.ToString("d", CultureInfo.CreateSpecificCulture("en-US")) + " | S-" + _ticket.SettleDate.ToString("d", CultureInfo.CreateSpecificCulture("en-US")) +
                                       " | " + _ticket.TraderPM + " | " + _ticket.TradeSide + " | " + _ticket.OpLiq_Status + " | " + _ticket.ComplexTradeTypeName +
                                       " | " + _ticket.LeverageType + " | " + _ticket.Status + " | " + _ticket.ComplexInstrument + locked;
        // Every exit from here, including the early return below, must reach EndUpdate.
        _trvStructure.BeginUpdate();
        // The first root node holds the year nodes.
        var orders = _trvStructure.Nodes[0] as ExxNode;
        if (!_isNew)
        {
            // If the date part of the old trade date equals the saved TradeDate, which comes from
            // a date-only string, the existing node is renamed and keeps its place and children.
            if (_oldTradeDate != null && _oldTradeDate.Value.Date == _ticket.TradeDate)
            {
                _node.Name = name;
                _node.Text = name;
                _node.data = _ticket;
                _ticketAndNode.Ticket = _ticket;
                _trvStructure.EndUpdate();
                return;
            }

            // Under the layout built below (orders, year, month, ticket), day holds the ticket's
            // month node and month holds its year node. Each removal is done on both Nodes and
            // Childs, and parents left empty are pruned.
            var day = _node.Parent as ExxNode;
            var month = _node.Parent.Parent as ExxNode;
            day.Nodes.Remove(_node);
            day.Childs.Remove(_node);
            if (day.Nodes.Count == 0)
            {
                month.Nodes.Remove(day);
                month.Childs.Remove(day);
            }

            if (month.Nodes.Count == 0)
            {
                orders.Nodes.Remove(month);
                orders.Childs.Remove(month);
            }
        }

        // The ticket node gets Fill, Allocation and Reconciliation children, all carrying the same
        // Ticket in data.
        var node = new ExxNode(name, InstrumentPanelEntityType.Symbol);
        node.ImageIndex = _trvStructure.ImageList.Images.Count + 2;
        node.Tag = "ticket";
        node.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
        node.data = _ticket;
        // Locked tickets are drawn in red, others in white.
        if (_ticket.LockedStatus == 0)
        {
            node.ForeColor = System.Drawing.Color.White;
        }
        else
        {
            node.ForeColor = System.Drawing.Color.Red;
        }

        var date = _ticket.TradeDate;

        var fill = new ExxNode("Fill", InstrumentPanelEntityType.Symbol);
        fill.ImageIndex = _trvStructure.ImageList.Images.Count + 2;
        fill.Tag = "fill group";
        fill.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
        fill.data = _ticket;

        var allocation = new ExxNode("Allocation", InstrumentPanelEntityType.Symbol);
        allocation.ImageIndex = _trvStructure.ImageList.Images.Count + 2;
        allocation.Tag = "Allocation group";
        allocation.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
        allocation.data = _ticket;

        var reconciliation = new ExxNode("Reconciliation", InstrumentPanelEntityType.Symbol);
        reconciliation.ImageIndex = _trvStructure.ImageList.Images.Count + 2;
        reconciliation.Tag = "Reconciliation group";
        reconciliation.CheckType = Telerik.WinControls.UI.CheckType.CheckBox;
        reconciliation.data = _ticket;

        node.Nodes.Add(fill);
        node.Childs.Add(fill);
        node.Nodes.Add(allocation);
        node.Childs.Add(allocation);
        node.Nodes.Add(reconciliation);
        node.Childs.Add(reconciliation);

        // The month node is named after the Month enum value for date.Month; it is created here
        // but used only if the year has no node for that month yet.
        var monthNode = new ExxNode(((Month)date.Month).ToString(), InstrumentPanelEntityType.ConstNode);
        monthNode.CheckType = Telerik.WinControls.UI.CheckType.None;
        monthNode.Tag = "month";

        // Year and month nodes are found by Name in the Childs lists, and every insertion updates
        // both Childs and the displayed Nodes. A date in a year with no node yet gets a new year
        // node, month node and ticket node.
        var year = orders.Childs.FirstOrDefault(x => x.Name == date.Year.ToString());
        if (year != null)
        {
            var nodeOfMonth = year.Childs.FirstOrDefault(x => x.Name == ((Month)date.Month).ToString());
            if (nodeOfMonth != null)
            {
                nodeOfMonth.Childs.Add(node);
                nodeOfMonth.Nodes.Add(node);
            }
            else
            {
                year.Childs.Add(monthNode);
                monthNode.Childs.Add(node);
                year.Nodes.Add(monthNode);
                monthNode.Nodes.Add(node);
            }
        }
        else
        {
            var yearNode = new ExxNode(date.Year.ToString(), InstrumentPanelEntityType.ConstNode);
            yearNode.CheckType = Telerik.WinControls.UI.CheckType.None;
            yearNode.Tag = "year";
            orders.Childs.Add(yearNode);
            yearNode.Childs.Add(monthNode);
            monthNode.Childs.Add(node);
            orders.Nodes.Add(yearNode);
            yearNode.Nodes.Add(monthNode);
            monthNode.Nodes.Add(node);
        }

        // A new ticket adds a pair to the shared list; an edit repoints the existing pair at the
        // new Ticket and node.
        if (_isNew)
        {
            _ticketAndNodesList.Add(new TicketAndNode() { Ticket = _ticket, Node = node });
        }
        else
        {
            _ticketAndNode.Ticket = _ticket;
            _ticketAndNode.Node = node;
        }

        _trvStructure.EndUpdate();
    }

    /// <summary>
    /// Switching ticket id reloads the matching ticket, node and trade date from the shared list,
    /// refreshes the controls, and rebuilds the file rows from that ticket's files.
    /// </summary>
    private void CmbTicketId_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
    {
        var selected = _ticketAndNodesList.FirstOrDefault(x => x.Ticket.TicketId.ToString() == cmbTicketId.SelectedItem.Text);
        _ticket = selected.Ticket;
        _node = selected.Node;
        _oldTradeDate = selected.Ticket.TradeDate;
        ChangeData();
        _results.Clear();
        foreach (TicketFile file in _ticket.Files)
        {
            _results.Add(file);
        }

        _ticketAndNode = _ticketAndNodesList.FirstOrDefault(x => x.Ticket == _ticket);
    }

    /// <summary>
    /// Checks the common fields, then either a single type with its RIC or a complex type with
    /// non-empty bracket text. Single wins when both are set. Both dates are parsed in the current
    /// culture.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        if (cmbPMCode.SelectedIndex == -1 || cmbPostedBy.SelectedIndex == -1 || cmbStatus.SelectedIndex == -1 || string.IsNullOrEmpty(txtSuitability.Text))
        {
            RadMessageBox.Show("You should fill all fields", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            return;
        }

        if (cmbSingleType.SelectedIndex != -1)
        {
            if (cmbOneRIC.SelectedIndex == -1)
            {
                RadMessageBox.Show("You should fill all fields", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                return;
            }
        }
        else
        {
            if (cmbComplexType.SelectedIndex == -1 || string.IsNullOrEmpty(txtComplexType.Text))
            {
                RadMessageBox.Show("You should fill all fields", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                return;
            }
        }

        if (!DateTime.TryParse(txtTradeDate.Text, out var tradeDate) || (!DateTime.TryParse(txtSelttleDate.Text, out var settleDate)))
        {
            RadMessageBox.Show("You should fill the correct date", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            return;
        }

        // The ticket object is replaced below, so its file list is kept here and restored only for
        // an existing ticket.
        List<TicketFile> tempFiles = _ticket?.Files;
        // The lock date and user are recorded at save time when locked; when unlocked they are
        // DateTime.MinValue and the literal text "null".
        _ticket = new Ticket()
        {
            TraderPM_ID_AR = (int)cmbPMCode.SelectedItem.Value,
            TraderPM = cmbPMCode.SelectedItem.Text,
            PostedBy = (int)cmbPostedBy.SelectedItem.Value,
            PostedByName = cmbPostedBy.SelectedItem.Text,
            TradeDate = tradeDate,
            SettleDate = settleDate,
            TradeSide = IsBuyOrder ? "Buy" : "Sell",
            OpLiq_Status = IsOpenStatus ? "Open" : "Close",
            LeverageType = IsLeverage ? "Leverage" : "Non-Leverage",
            ComplexInstrument = txtComplexType.Text,
            Suitability = txtSuitability.Text,
            LockedStatus = (byte)(IsLocked ? 1 : 0),
            LastLockedStatusDate = IsLocked ? DateTime.Now : DateTime.MinValue,
            LastLockedStatusBy = IsLocked ? frmMain.GInstance.UserName : "null",
            ComplianceReview = txtComplianceReview.Text,
            Status = cmbStatus.SelectedItem.Text,
        };
        // Only one of the two type groups is filled, mirroring the validation above.
        if (cmbSingleType.SelectedIndex != -1)
        {
            _ticket.SingleTradeType = (int)cmbSingleType.SelectedItem.Value;
            _ticket.SingleTradeTypeName = cmbSingleType.SelectedItem?.Text;
            _ticket.InstrumentRIC = cmbOneRIC.SelectedItem.Text;
        }
        else
        {
            _ticket.ComplexTradeType = (int)cmbComplexType.SelectedItem?.Value;
            _ticket.ComplexTradeTypeName = cmbComplexType.SelectedItem?.Text;
        }
        // An existing ticket keeps the id shown in the combo.
        if (!_isNew)
        {
            _ticket.TicketId = Convert.ToInt32(cmbTicketId.SelectedItem.Text);
            _ticket.Files = tempFiles;
        }

        // The ticket is sent as XML bytes; the last SaveTicket argument is true for an update.
        using (MemoryStream ms = new MemoryStream())
        {
            using (var service = new FormulasService.Service())
            {
                try
                {
                    var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Ticket));
                    serializer.Serialize(ms, _ticket);
                }
                catch (Exception)
                {
                }
                ms.Position = 0;
                var bytes = new byte[ms.Length];
                ms.Read(bytes, 0, (int)ms.Length);

                string res = null;
                if (_isNew)
                {
                    // A new ticket's reply is its new id when it has only digits; any other reply
                    // is shown as an error and the form stays open.
                    res = service.SaveTicket(frmMain.GInstance.UserDataBaseName, bytes, !_isNew);
                    if (CommonUtils.IsDigitsOnly(res))
                    {
                        _ticket.TicketId = Convert.ToInt32(res);
                        CreateNode();
                    }
                    else
                    {
                        RadMessageBox.Show(res, "Error message", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                        return;
                    }
                }
                else
                {
                    // An update succeeds only when the reply is exactly "1".
                    res = service.SaveTicket(frmMain.GInstance.UserDataBaseName, bytes, !_isNew);
                    if (res == "1")
                    {
                        CreateNode();
                    }
                    else
                    {
                        RadMessageBox.Show(res, "Error message", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                        return;
                    }
                }
                // Closes the form after a successful save.
                _isNew = false;
                Dispose(true);
            }
        }
    }

    /// <summary>
    /// A save dialog with OverwritePrompt off is used only to choose a path; btnUploadFile_Click
    /// checks later that the file exists.
    /// </summary>
    private void btnSelectPath_Click(object sender, EventArgs e)
    {
        var res = new System.Windows.Forms.SaveFileDialog()
        {
            Filter = "Document (*.*)|*.*",
            OverwritePrompt = false
        };
        if (res.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            txtPath.Text = res.FileName;
        }
    }

    /// <summary>
    /// Sends the serialized descriptor (ticket id, bare file name, current time and user) together
    /// with the file's full contents to PutFile. A file longer than int.MaxValue bytes makes
    /// Convert.ToInt32 throw.
    /// </summary>
    private void btnUploadFile_Click(object sender, EventArgs e)
    {
        if (!File.Exists(txtPath.Text))
        {
            RadMessageBox.Show("File doesn't exist", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
            return;
        }

        var vobj = new TicketFile
        {
            TicketId = _ticket.TicketId,
            File = Path.GetFileName(txtPath.Text),
            Date = DateTime.Now,
            UploadedBy = frmMain.GInstance.UserName
        };
        using (MemoryStream ms = new MemoryStream())
        {
            try
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(TicketFile));
                serializer.Serialize(ms, vobj);
            }
            catch (Exception)
            {
            }
            ms.Position = 0;
            var bytes = new byte[ms.Length];
            ms.Read(bytes, 0, (int)ms.Length);

            BinaryReader Reader = new BinaryReader(File.Open(txtPath.Text, FileMode.Open, FileAccess.Read));
            Reader.BaseStream.Position = 0;
            byte[] contents = Reader.ReadBytes(Convert.ToInt32(Reader.BaseStream.Length));
            Reader.Close();

            using (var service = new FormulasService.Service())
            {
                // Any reply other than "1" is shown as an error, and neither list is changed.
                string res = service.PutFile(contents, bytes, frmMain.GInstance.UserDataBaseName);
                if (res != "1")
                {
                    RadMessageBox.Show(res, "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                    return;
                }
            }
        }

        // The file is added to the grid and to the ticket, so later saves carry it, and the path
        // box is cleared.
        _results.Add(vobj);
        _ticket.Files.Add(vobj);
        txtPath.Text = null;
    }
}
