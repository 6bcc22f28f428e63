using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.M4Components.Portfolio_Panel.Helpers.Billing;
using M4.Portfolio_Managers.Interfaces;
using M4.Portfolio_Managers.Models;
using M4.M4Components.ImportDialog;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Trading.Forms.TalnetorSD;
using M4.M4Components.Symbols_Panel.Helpers;
using Telerik.WinControls.UI;
using Xunit;
using static M4.Tests.Behind;
using static M4.Tests.ThisThread;

namespace M4.Tests
{
    // Portfolio panel classes as frmMain builds them after a passed licence check.
    public class PortfolioPanelTests : IDisposable
    {
        // Each test is a new user of the FormulasService stand-in: its own data folder, so the
        // tickets, trees and tables it keeps meet no other test's.
        private readonly string _serviceData;
        private ThisThread _thread;

        public PortfolioPanelTests()
        {
            Behind.Services();
            _serviceData = Environment.GetEnvironmentVariable(WebServices.FormulasService.FolderSetting);
            Environment.SetEnvironmentVariable(WebServices.FormulasService.FolderSetting, TempFolder());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(WebServices.FormulasService.FolderSetting, _serviceData);
            _thread?.Dispose();
        }

        private class Manager : IPortfolioManager
        {
            public string Name => "Broker";
            public string CustodianName => "Broker";
            public bool IsConnected => true;
            public ILoginCredentials Credentials { get; set; }
            public Image BrokerSmallLogo => null;
            public Image BrokerLargeLogo => null;
            public event Action<IPortfolioManager, string> NewErrorPortfolio { add { } remove { } }
            public void Connect() { }
            public void Disconnect() { }
            public Task<List<AccountInfo>> GetAccountsInfoAsync() =>
                Task.FromResult(new List<AccountInfo> { new AccountInfo("Main", "U1", "CAD") });
            public Task<List<Trading.Base.Entries.PositionInfo>> GetPositionInfoAsync(string account) =>
                Task.FromResult(new List<Trading.Base.Entries.PositionInfo> { new Trading.Base.Entries.PositionInfo { Symbol = "AAPL" }, new Trading.Base.Entries.PositionInfo { Symbol = "MSFT" } });
        }

        // The Portfolios tree shows a manager's accounts and positions; a symbol is found and
        // checked; a symbol of the default lists is found in the instrument database.
        [Fact]
        public void PortfolioTreeFindsAndChecksAPositionOfAnAccount()
        {
            using (var db = new InstrumentPanelDBSQLite())
                db.Insert(new InstrumentPanelEntity { Name = "IBM", Type = InstrumentPanelEntityType.ExchangeSymbol, Data = Newtonsoft.Json.JsonConvert.SerializeObject(new ManagerSymbol("IBM")),
                    ParentId = db.Entities.Single(e => e.UniqueTag == InstrumentPanelEntityUniqueTag.LiveData_DefaultLists).Id });
            using (var tree = new ctlPortfoliosTreePanel(SymbolsTreePanelMode.Portfolio, null, null, true, null, new Manager(), null))
            {
                tree.LoadPortfolios(true, false);

                var found = tree.FindSymbol("msft", true);
                Assert.Equal("MSFT", found.Name);
                Assert.Equal("Broker/Main", found.Structure);

                tree.LoadSymbols(new List<StructuredSymbol> { found });
                Assert.Equal(new[] { "MSFT" }, tree.GetCheckedSymbols().Select(s => s.Name));
                Assert.Equal("IBM", tree.FindSymbol("IBM").Name);
                Assert.Null(tree.FindSymbol("NOSUCH"));
            }
        }

        // A template link is the checked field of the chosen type, with their ids.
        [Fact]
        public void TemplateFieldListGivesTheLinkOfTheCheckedField()
        {
            var types = new Dictionary<string, CustomType>
            {
                ["Trades"] = new CustomType { Id = 3, Properties = new List<CustomDefinition> { new CustomDefinition { Id = 7, Name = "Symbol" }, new CustomDefinition { Id = 8, Name = "Trade-Date" } } },
                ["Prices"] = new CustomType { Id = 4, Properties = new List<CustomDefinition> { new CustomDefinition { Id = 9, Name = "Close" } } }
            };
            using (var ddl = new DDLWithFields())
            {
                int changes = 0;
                ddl.SetDefault(types, "File Type");
                ddl.PropertiesChanged += () => changes++;
                ddl.SelectedType = "Trades";
                Assert.Null(ddl.Property);

                ddl.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<RadRadioButton>().Last().IsChecked = true;
                Assert.Equal("Trades - Trade-Date", ddl.Type + " - " + ddl.Property);
                Assert.Equal(3, ddl.TypeId);
                Assert.Equal(8, ddl.PropertyId);

                ddl.ClearStatusRadibuttons();
                Assert.Null(ddl.Property);
                Assert.True(changes >= 2);
            }
        }

        // Custodial rows are duplicates when the template's columns are equal, whatever the others hold.
        [Fact]
        public void CustodialRowsAreDuplicatesOnlyOnTheTemplateColumns()
        {
            Dictionary<string, ValueAndTalnetorProperty> Row(string account, string amount, string note) =>
                new Dictionary<string, ValueAndTalnetorProperty>
                {
                    ["Account"] = new ValueAndTalnetorProperty(account),
                    ["Amount"] = new ValueAndTalnetorProperty(amount),
                    ["Note"] = new ValueAndTalnetorProperty(note)
                };
            var rows = new[] { Row("A1", "10", "x"), Row("A1", "10", "y"), Row("A1", "11", "x") };

            filedataFilterComparer.Properties = new List<string> { "Account", "Amount" };
            Assert.Equal(2, rows.Distinct(new filedataFilterComparer()).Count());
            Assert.Equal(3, rows.Distinct(new FileDictionaryComparer()).Count());
        }
    
        // A folder made in the Relationship Trees tab takes the client's portfolios and is
        // kept by the service, so a new tab shows it again with the feed symbol of its RIC.
        [Fact]
        public void RelationshipTreeIsSavedAndShownAgain()
        {
            Behind.MainWindow();
            Table("CustodianPortfololiosAndAllDataWithDataFeedFromClientCode", new List<CustodialTemplateWithAsset>
            {
                new CustodialTemplateWithAsset { Portfolio = "P1", Account_Alias = "Cash", Asset = "Equity", SubAsset = "US", RIC = "AAPL.O", Position_CCY = "USD", Multiplier = "1", Position_Size = 10, Date = new DateTime(2024, 5, 31) }
            });
            Table("DataFeedSymbolsByRICSymbols", new List<RICWithDataFeed> { new RICWithDataFeed { RIC = "AAPL.O", DataFeedSymbol = "AAPL" } });
            var tab = RelationshipTrees();
            Tree(tab).SelectedNode = Tree(tab).Nodes[0];

            Assert.Empty(Answering(() => Handler(tab, "mnuCreateFolder_Click"), box => { box.Controls.OfType<RadTextBox>().First().Text = "C12_Smith"; box.DialogResult = DialogResult.OK; }));

            tab = RelationshipTrees();
            var portfolio = ((ExxNode)Tree(tab).Nodes[0]).Childs.Single(n => n.Text == "C12_Smith").Childs.Single();
            var symbol = portfolio.Childs.Single().Childs.Single().Childs.Single().Childs.Single();
            Assert.Equal("P1 | 05/31/2024", portfolio.Text);
            Assert.Equal("AAPL", ((ManagerSymbol)symbol.data).Name);

            // Create symbol under the subAsset: a blank name is warned of and leaves the result None (open);
            // a name then closes it and adds the symbol.
            var subAsset = (ExxNode)symbol.Parent;
            Tree(tab).SelectedNode = subAsset;
            var create = Field<RadContextMenu>(tab, "ctxMenu").Items["mnuCreate"];
            create.Text = "Create symbol"; // as a right-click on a subAsset names it
            var afterBlank = DialogResult.OK;
            Assert.Equal(new[] { "Symbol Name can't be empty!" }, Answering(() => create.PerformClick(), dialog =>
            {
                Field<RadButton>(dialog, "cmdOK").PerformClick();
                afterBlank = dialog.DialogResult;
                Field<RadTextBox>(dialog, "txtName").Text = "MSFT";
                Field<RadButton>(dialog, "cmdOK").PerformClick();
            }));
            Assert.Equal(DialogResult.None, afterBlank);
            Assert.Equal(new[] { "AAPL", "MSFT" }, subAsset.Childs.Select(n => ((ManagerSymbol)n.data).Name));
        }

        // In the relationship tree dialog, check boxes clicked as the user clicks them are saved
        // and shown again: a tick in the PM column adds the portfolio to the PM chosen, an untick of
        // Closed clears the date (an open portfolio's date can't be edited), a RelReg tick sets the fee
        // that the fee table gives (WREN_FAM's registered fee for a WREN portfolio); a fee typed in a
        // cell is saved when the cell is left. A click on a row's Portfolio button opens its secondary
        // accounts, the portfolios listed and the row's picked; accounts added there are listed for
        // that portfolio only when they are opened again, and the accounts' export reads them with the
        // portfolio's name; the last row's delete cell clicked deletes that account, the others stay.
        [Fact]
        public void RelationshipTreeDialogTicksAreSaved()
        {
            Behind.MainWindow();
            RelationshipTreeTables();
            Table("CurrenciesWithId", new List<IdWithNameNumber> { new IdWithNameNumber { Id = 3, Name = "USD" } });
            var tab = RelationshipTrees();
            RadListView accounts = null;
            var listed = new List<string>();
            Assert.Empty(Answering(() => Handler(tab, "btnTree_Click"), dialog =>
            {
                if (dialog is SecondaryAccountDialog)
                {
                    accounts = Field<RadListView>(dialog, "lvPortfolios");
                    foreach (var code in new[] { "RN81-811-USD", "RN82-811-USD" })
                    {
                        Type(dialog, ("txtValue", code));
                        Field<RadButton>(dialog, "btnAdd").PerformClick();
                    }
                    return;
                }
                Pick(dialog, "cmbPMCode", "cmbPMCodeTable");
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                foreach (var (column, row) in new[] { ("_clmnCheckBox", 1), ("_clmnClosed", 0), ("_clmnRelReg", 0) })
                    ClickCell(grid, Field<GridViewColumn>(dialog, column).Name, row);
                Edit(grid, Field<GridViewColumn>(dialog, "_clmnPercentFee").Name, 1, "2.5");
                ClickCell(grid, "clmnPortfolio", 1);
            }));
            Assert.Equal(new[] { "PM1-A0000001-GR1-WREN-C1-I-1-RBC", "PM1-A0000002-GR1-OAK-C2-I-1-RBC" }, accounts?.Items.Select(i => i.Text));
            Assert.Equal("PM1-A0000002-GR1-OAK-C2-I-1-RBC", accounts.SelectedItem.Text);

            Assert.Equal(new[] { "Do you want to delete seconday accountRN82-811-USD?", "Do you want to delete seconday accountRN81-811-USD?" }, Answering(() => Handler(tab, "btnTree_Click"), dialog =>
            {
                if (dialog is SecondaryAccountDialog)
                {
                    var kept = Field<System.ComponentModel.BindingList<PortfolioSecondaryAccount>>(dialog, "_results");
                    listed.Add(string.Join(",", kept.Select(a => a.Currency + " " + a.Code)));
                    if (kept.Any()) ClickCell(Field<RadGridView>(dialog, "grdInstruments"), "clmnDeleteRow", kept.Count - 1);
                    return;
                }
                Pick(dialog, "cmbPMCodeTable");
                Assert.Equal(new[] { "PM1-A0000002-GR1-OAK-C2-I-1-RBC", "PM1-A0000002-GR1-OAK-C2-I-1-RBC" }, ((RelationShipTreeDialog)dialog).GetSecondaryAccount().Select(a => a.Portfolio));
                var portfolios = Field<System.ComponentModel.BindingList<RelationShipTreeDialog.RelationShipTreeDialogRow>>(dialog, "_results");
                Assert.Equal(new[] { false, true }, portfolios.Select(p => p.CheckBox));
                Assert.Equal(new[] { false, false }, portfolios.Select(p => p.Closed));
                Assert.Null(portfolios[0].Date);
                Assert.Equal(new decimal?[] { 1.35m, 2.5m }, portfolios.Select(p => p.PercentFee));
                var rows = Field<RadGridView>(dialog, "grdInstruments").Controls.OfType<DataGridView>().Single();
                rows.CurrentCell = rows[Field<GridViewColumn>(dialog, "_clmnDate").Index, 0];
                Assert.False(rows.BeginEdit(true));
                foreach (var row in new[] { 0, 1, 1 })
                    ClickCell(Field<RadGridView>(dialog, "grdInstruments"), "clmnPortfolio", row);
            }));
            Assert.Equal(new[] { "", "USD RN81-811-USD,USD RN82-811-USD", "USD RN81-811-USD" }, listed);
        }

        // In the relationship tree dialog, the performance fee header ticked clears the performance
        // fee of a portfolio the fee table has no code for, and leaves its custody fee.
        [Fact]
        public void PerformanceFeeHeaderClearsOnlyThePerformanceFeeOfAPortfolioWithNoFeeCode()
        {
            Behind.MainWindow();
            RelationshipTreeTables();
            Table("OnlyPortfolios", new List<RelationShipTreeDialog.RelationShipTreeDialogRow>
            {
                new RelationShipTreeDialog.RelationShipTreeDialogRow { Portfolio_ID = 2, DisplayOrder = 1, Portfolio = "PM1-A0000002-GR1-OAK-C2-I-1-RBC", PercentCustodyFee = 0.25m, PerfFee = 10 }
            });
            RelationShipTreeDialog.RelationShipTreeDialogRow row = null;
            Assert.Empty(Answering(() => Handler(RelationshipTrees(), "btnTree_Click"), dialog =>
            {
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                var column = Field<GridViewColumn>(dialog, "_clmnFeeReg");
                (grid.CurrentRow, grid.CurrentColumn) = (grid.Rows[0], column);
                Handler(dialog, "GrdInstruments_HeaderCellToggleStateChanged", e: new GridViewHeaderCellEventArgs(null, column, Telerik.WinControls.Enumerations.ToggleState.On));
                row = Field<System.ComponentModel.BindingList<RelationShipTreeDialog.RelationShipTreeDialogRow>>(dialog, "_results").Single();
            }));
            Assert.Equal((0.25m, (decimal?)null), (row.PercentCustodyFee, row.PerfFee));
        }

        // In the relationship tree dialog, the custody unregistered header ticked, with the focus in
        // the registered custody column or in no cell, gives a portfolio its custodian's unregistered
        // custody fee and clears its registered custody tick; its relationship ticks stay. The
        // performance fee header ticked with no cell focused clears the other performance fee tick.
        [Fact]
        public void FeeHeadersFollowTheirOwnColumnAndClearOnlyTheirOtherTick()
        {
            Behind.MainWindow();
            RelationshipTreeTables();
            Table("CustodiansWithAllProperties", new List<Custodians> { new Custodians { Id = 1, Code = "RBC", Name = "RBC", CustodyFee_Reg = 0.1m, CustodyFee_NonReg = 0.2m } });
            var shown = new List<string>();
            Assert.Empty(Answering(() => Handler(RelationshipTrees(), "btnTree_Click"), dialog =>
            {
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                var row = Field<System.ComponentModel.BindingList<RelationShipTreeDialog.RelationShipTreeDialogRow>>(dialog, "_results")[1];
                var column = Field<GridViewColumn>(dialog, "_clmnCustUnreg");
                foreach (var focused in new[] { Field<GridViewColumn>(dialog, "_clmnCustReg"), null })
                {
                    (grid.CurrentRow, grid.CurrentColumn) = (grid.Rows[1], focused);
                    (row.RelReg, row.RelUnreg, row.CustReg, row.CustUnreg) = (true, false, true, true); // the header has ticked its column
                    Handler(dialog, "GrdInstruments_HeaderCellToggleStateChanged", e: new GridViewHeaderCellEventArgs(null, column, Telerik.WinControls.Enumerations.ToggleState.On));
                    shown.Add($"{row.RelReg} {row.CustReg} {row.CustUnreg} {row.PercentCustodyFee}");
                }
                (row.FeeReg, row.FeeUnreg) = (true, true);
                Handler(dialog, "GrdInstruments_HeaderCellToggleStateChanged", e: new GridViewHeaderCellEventArgs(null, Field<GridViewColumn>(dialog, "_clmnFeeReg"), Telerik.WinControls.Enumerations.ToggleState.On));
                shown.Add($"{row.FeeReg} {row.FeeUnreg}");
            }));
            Assert.Equal(new[] { "True False True 0.2", "True False True 0.2", "True False" }, shown);
        }

        // A RIC of the library is pegged to a custodian's symbol and to a feed's symbol; the
        // dialogs list both links again, and the same custodian twice is refused.
        [Fact]
        public void RicIsMappedToACustodianAndAFeedSymbol()
        {
            Behind.MainWindow();
            Table("Instruments", new List<Instrument> { new Instrument { Id = 7, RIC = "MSFT.O", Name = "Microsoft" } });
            Table("Custodians", new List<IdWithName> { new IdWithName { Id = "3", Name = "RBC" } });
            Table("STExchanges", new List<STExchange> { new STExchange { CodeMic = "XNAS", Name = "Nasdaq", CountryISO2Code = "US" } });
            Table("Currencies", new List<IdWithName> { new IdWithName { Id = "USD", Name = "US Dollar" } });
            Table("ActiveDataFeeds", new List<Datafeed> { new Datafeed { Id = 1, Name = "Local" }, new Datafeed { Id = 2, Name = "IQ Feed" } });

            Func<RICToCustodianDialog, List<string>> addCustodian = dialog =>
            {
                Pick(dialog, "ddlCustodian", "ddlExchange", "ddlCurrency");
                Field<RadTextBox>(dialog, "txtSymbol").Text = "MSFT";
                return Answering(() => Handler(dialog, "btnAddLink_Click"));
            };
            using (var dialog = new RICToCustodianDialog(7))
                Assert.Empty(addCustodian(dialog));
            using (var dialog = new RICToDataFeedDialog(7))
            {
                Pick(dialog, "ddlDataFeed");
                Field<RadTextBox>(dialog, "txtSymbol").Text = "MSFT";
                Assert.Empty(Answering(() => Handler(dialog, "btnAddLink_Click")));
            }

            using (var dialog = new RICToCustodianDialog(7))
            {
                var link = Field<IEnumerable<RICToCustodian>>(dialog, "_ricToCustodians").Single();
                Assert.Equal("RBC MSFT XNAS USD", string.Join(" ", link.Custodian, link.CustodianSymbol, link.Exchange, link.Currency));
                Assert.Equal(new[] { "You have this custodian" }, addCustodian(dialog));
            }
            using (var dialog = new RICToDataFeedDialog(7))
                Assert.Equal("IQ Feed MSFT", Field<IEnumerable<RICToDataFeed>>(dialog, "_symbols").Select(l => l.DataFeed + " " + l.Symbol).Single());
        }

        // A Quote List's Portfolio Watch shows its group rows by the group's name (its
        // GroupSummaryEvaluate handler parses the "id|name" key) and the currency sub-group's format,
        // without the Group column it is grouped by; a right click on a group row makes it current and
        // leaves it open; a right click on the grid below the rows then opens the grid's menu, with the
        // group's Edit Cell; a left click on the group row folds it.
        [Fact]
        public void PortfolioWatchGroupRowShowsItsNameAndOpensTheMenu()
        {
            using (var main = Behind.Loaded())
            {
                Call(main, "AddNewWatch", false);
                main.Visible = true;
                var watch = ModuleDock(main, "Quote Lists").DockWindows.Select(w => w.Controls[0]).OfType<M4Components.Watch.ctlPortfolioWatch>().Single();
                var grid = Field<RadGridView>(watch, "dgvPrices");
                var rows = grid.Controls.OfType<DataGridView>().Single();
                var menu = Field<RadContextMenu>(watch, "ctmGroups");
                var opened = 0;
                menu.DropDownOpened += (s, e) => opened++;
                string Header(int row) => Convert.ToString(rows[rows.Columns["Symbol"].Index, row].FormattedValue);
                Assert.Equal("\u25BE Default  \u03A3: 0.00   \u03A3: 0.00   \u03A3: 0.00 ", Header(0));
                Assert.StartsWith("\u25BE Currency: USD  ", Header(1));
                Assert.False(rows.Columns["Group"].Visible);
                Click(grid, rows.GetCellDisplayRectangle(rows.Columns["Symbol"].Index, 0, false).Location + new Size(5, 5), true);
                Assert.IsType<GridViewGroupRowInfo>(grid.CurrentRow);
                Assert.StartsWith("\u25BE Default", Header(0));

                Click(grid, new Point(5, rows.Height - 5), true);
                Assert.Equal(2, opened);
                Assert.Same(grid.CurrentRow, Field<RadMenuItem>(watch, "mnuEditCell").Tag);
                menu.DropDown.ClosePopup(RadPopupCloseReason.CloseCalled);
                // A left click folds the group.
                Click(grid, rows.GetCellDisplayRectangle(rows.Columns["Symbol"].Index, 0, false).Location + new Size(5, 5));
                Assert.StartsWith("\u25B8 Default", Header(0));
            }
        }

        // A currency of a Quote List's Portfolio Watch is edited (its Currency Reporting
        // dialog saved with one row) and then started, as the user sets up a currency report: the
        // Start registers the currency's prices on the rows again and adds the currency's columns.
        [Fact]
        public void PortfolioWatchCurrencyStartsAfterItsEdit()
        {
            using (var main = Behind.Loaded())
            {
                Call(main, "AddNewWatch", false);
                main.Visible = true;
                var watch = ModuleDock(main, "Quote Lists").DockWindows.Select(w => w.Controls[0]).OfType<M4Components.Watch.ctlPortfolioWatch>().Single();
                var reportsFile = Path.Combine(Field<string>(watch, "_pathReports"), "reports(" + watch.SelectedFeedKey + ").xml");
                try
                {
                    // What the menu's Add does once EUR is picked in its dialog.
                    Call(watch, "AddCurrencySubmenu", CurrencyType.EUR, true);
                    var eur = Field<RadMenuItem>(watch, "mnuCurrencyReporting").Items.OfType<RadMenuItem>().Single(i => i.Name == "Currency_EUR");
                    RadMenuItem Item(string text) => eur.Items.OfType<RadMenuItem>().Single(i => i.Text == text);

                    Answering(() => Item("Edit").PerformClick(), form =>
                    {
                        var row = Field<TableLayoutPanel>(form, "tlpOrders").Controls.OfType<M4Components.Watch.Helpers.Currency_Repoting.ReportRow>().Single();
                        Field<RadDropDownList>(row, "cmbCurrency").SelectedIndex = 1;
                        Field<RadTextBox>(row, "txtEqual").Text = "EURUSD";
                        Field<RadButton>(form, "btnSave").PerformClick();
                    });
                    Assert.Equal(new[] { "EURUSD" }, Field<Dictionary<CurrencyType, List<M4Components.Watch.Helpers.Currency_Repoting.Report>>>(watch, "_reports")[CurrencyType.EUR].Select(r => r.Symbol));

                    Answering(() => Item("Start").PerformClick());

                    Assert.True(Item("Stop").Enabled);
                    Assert.Contains(Field<RadGridView>(watch, "dgvPrices").Columns, c => c.Name == "Cost_EUR");
                }
                finally
                {
                    if (File.Exists(reportsFile))
                        File.Delete(reportsFile);
                }
            }
        }

        // A ticket made in the Trading Tickets tab with Create Ticket (its dialog modal over
        // the main window, which is enabled again after the Save) gets an uploaded account file, a
        // fill and an allocation of the fill over the file's accounts; a new tab shows the three
        // again, and its menus delete the fill, the allocation and the ticket.
        [Fact]
        public async Task TradeTicketGetsAFillAndAnAllocation()
        {
            var main = Behind.MainWindow();
            var trader = new TicketsPms { TraderPMID = 1, PMCode = "PM1", TraderPMName = "Ann", TraderCode = "T1", Is_Trader = 1 };
            Table("TradersPmsAndTradetype", new TicketsPmsAndType { TicketsPms = new List<TicketsPms> { trader }, TicketsTradeTypes = new List<TicketsTradeType> { new TicketsTradeType { TradeTypeID = 1, TradeTypeName = "Equity", IsSymple = true } } });
            Table("TradersPms", new List<TicketsPms> { trader });
            Table("RICSymbolsAndAsset", new RICSymbolsAndAssets { Symbols = { new RICSymbolWithInstrumentType { RICId = 7, RIC = "MSFT.O", Name = "Microsoft" } } });
            Table("RICSymbols", new List<RICSymbolWithAllProperties> { new RICSymbolWithAllProperties { Instrument_ID = 7, Instrument_RIC = "MSFT.O", Instrument_Name = "Microsoft" } });
            Table("CustodiansWithAllProperties", new List<Custodians> { new Custodians { Id = 3, Code = "RBC", Name = "RBC", IsBroker = 1 } });
            Table("TradingInterfaces", new List<TradingInterface> { new TradingInterface { Id = 1, Name = "Phone", CustodianId = 3 } });
            Table("Currencies", new List<IdWithName> { new IdWithName { Id = "USD", Name = "US Dollar" } });
            Table("OrderFlags", new List<IdWithName> { new IdWithName { Id = "1", Name = "None" } });
            var accounts = Path.Combine(Behind.BarFolder, "Allocation.csv");
            File.WriteAllText(accounts, "PortfolioName,AccountAlias,CustodialAccount,CCY,Size\nP1,Cash,U1,USD,60\nP2,Cash,U2,USD,40\n");

            var tab = Tickets();
            var tree = (CutomUI.CorrectTreeView)Tree(tab);
            var tickets = Field<List<TicketAndNode>>(tab, "_ticketAndNodes");
            main.Visible = true;
            Assert.Equal(new[] { "You should fill the correct date" }, Answering(() => Handler(tab, "btnCreateTicket_Click"), form =>
            {
                Pick(form, "cmbPMCode", "cmbPostedBy", "cmbStatus", "cmbSingleType", "cmbOneRIC");
                Type(form, ("txtSuitability", "Growth"), ("txtTradeDate", "June third"), ("txtSelttleDate", "2024-06-05"));
                Handler(form, "btnSave_Click");
                Type(form, ("txtTradeDate", "2024-06-03"));
                Handler(form, "btnSave_Click");
            }));
            Assert.True(main.Enabled, "The main window is disabled after the ticket's Save");
            var ticket = tickets.Last();
            using (var form = new TradeTicket(tree, ticket.Node, ticket.Ticket, false, tickets))
            {
                Type(form, ("txtPath", accounts));
                Assert.Empty(Answering(() => Handler(form, "btnUploadFile_Click")));
            }
            var trades = Field<List<Trade>>(tab, "_trades");
            using (var form = new TradeTicketFill(tree, ticket.Node.Childs[0], trades))
            {
                Pick(form, "cmbBroker", "cmbFilledBy", "cmbPlatform", "cmbRIC", "cmbCurrency", "cmbOrderType", "cmbOrderFlag");
                foreach (var spin in new[] { "numOrderSize", "numFillSize", "numFillPrice" })
                    Field<RadSpinEditor>(form, spin).Value = spin == "numFillPrice" ? 10 : 100;
                Type(form, ("txtTickedId", "B1"));
                Assert.Empty(Answering(() => Handler(form, "btnSave_Click")));
            }
            async Task Allocate()
            {
                using (var form = new TradeTicketAllocation(tree, ticket.Node.Childs[1], ticket.Ticket, trades))
                {
                    await form.ChangeData();
                    Pick(form, "cmbRIC", "cmbTradeType", "cmbOrderType", "cmbBroker", "cmbInterface", "cmbAllocationPriceType", "cmbAllocationFileSelect");
                    Field<RadCheckBox>(form, "chkbxDataBase").Checked = true;
                    Assert.Empty(Answering(() => Handler(form, "BtnAllocate_Click")));
                }
            }
            await Allocate();

            var shown = Tickets();
            var again = Field<List<TicketAndNode>>(shown, "_ticketAndNodes").Single(t => t.Ticket.TicketId == ticket.Ticket.TicketId).Node;
            Assert.Equal("RBC - MSFT.O - Microsoft | Buy | 100 | 10", again.Childs[0].Childs.Single().Text);
            Assert.Equal("MSFT.O - 2 accounts Allocation.csv", again.Childs[1].Childs.Single().Text);

            // Deleted from the tab's menus (Yes to the question, no error box): the fill, the
            // allocation, then the ticket leave the tab. The ticket takes with it an allocation
            // made elsewhere (the first tab) after this tab loaded.
            await Allocate();
            foreach (var (node, menu) in new[] { (again.Childs[0].Childs.Single(), "mnuDeleteFill_Click"), (again.Childs[1].Childs.Single(), "mnuDeleteAllocation_Click"), (again, "mnuDeleteChart_Click") })
            {
                Tree(shown).SelectedNode = node;
                Assert.Single(Answering(() => Handler(shown, menu)));
                Assert.Null(node.TreeView);
            }
            Assert.DoesNotContain(Field<List<TradeAllocation>>(Tickets(), "_allocations"), a => a.TicketID == ticket.Ticket.TicketId);
        }

        // Tickets Library > View Trade Blotter lists the tickets of the PM and trade dates
        // chosen: of three saved (PM1's in the range, PM2's in it, PM1's after it) PM1's first alone.
        [Fact]
        public void TradeBlotterListsTheTicketsOfThePMAndDatesChosen()
        {
            Behind.MainWindow();
            var pms = new List<TicketsPms> { new TicketsPms { TraderPMID = 1, PMCode = "PM1", TraderPMName = "Ann", TraderCode = "T1" }, new TicketsPms { TraderPMID = 2, PMCode = "PM2", TraderPMName = "Bob", TraderCode = "T2" } };
            Table("TradersPmsAndTradetype", new TicketsPmsAndType { TicketsPms = pms, TicketsTradeTypes = new List<TicketsTradeType> { new TicketsTradeType { TradeTypeID = 1, TradeTypeName = "Equity", IsSymple = true } } });
            Table("RICSymbolsAndAsset", new RICSymbolsAndAssets { Symbols = { new RICSymbolWithInstrumentType { RICId = 7, RIC = "MSFT.O", Name = "Microsoft" } } });
            var tab = Tickets();
            var tree = (CutomUI.CorrectTreeView)Tree(tab);
            var tickets = Field<List<TicketAndNode>>(tab, "_ticketAndNodes");
            foreach (var (pm, date) in new[] { (0, "2026-11-02"), (1, "2026-11-03"), (0, "2027-01-04") })
                using (var form = new TradeTicket(tree, (ExxNode)tree.Nodes[0], null, true, tickets))
                {
                    Pick(form, "cmbPostedBy", "cmbStatus", "cmbSingleType", "cmbOneRIC");
                    Field<RadDropDownList>(form, "cmbPMCode").SelectedIndex = pm;
                    Type(form, ("txtSuitability", "Growth"), ("txtTradeDate", date), ("txtSelttleDate", date));
                    Assert.Empty(Answering(() => Handler(form, "btnSave_Click")));
                }

            Handler(tab, "mnuViewTradeBlotter_Click");
            using (var blotter = Application.OpenForms.OfType<TradeTicketReport>().Single())
            {
                Field<RadDateTimePicker>(blotter, "pickerStartDate").Value = new DateTime(2026, 11, 1);
                Field<RadDateTimePicker>(blotter, "pickerEndDate").Value = new DateTime(2026, 12, 31);
                Field<RadDropDownList>(blotter, "cmbPMCode").SelectedIndex = 0;
                Assert.Equal(new object[] { tickets[0].Ticket.TicketId }, Field<RadGridView>(blotter, "grdInstruments").Rows.Select(r => r.Cells["clmnTicketID"].Value));
            }
        }

        // Month-end values uploaded in the Billing tab for two dates give an account its
        // statement value of each date, and the account fee calculation computes the month's
        // management fee, tax and total. May's saved,
        // it goes with a performance fee into CRM2 statements of two months of one year; the second
        // is deleted and another made: a new Billing tab shows them under one year node, each with
        // its own fee rows only.
        [Fact]
        public void AccountFeeIsComputedFromTheUploadedMonthEndValue()
        {
            Behind.MainWindow();
            _thread = ThisThread.Install(); // the fee rows' save answers in Until
            Table("PerfFeeCalculations", new List<PerformanceFeeDialog.PerformanceFeeCalculation> { new PerformanceFeeDialog.PerformanceFeeCalculation { PerformanceFeeCalculationID = 1, Name = "Q2 performance", Date = new DateTime(2024, 6, 28) } });
            Table("OnlyPortfoliosNamesToAccountFeeCalculationDialog", new List<AccountFeeCalculationRow>
            {
                new AccountFeeCalculationRow { Index = 1, PortfolioID = 1, Portfolio = "C12-Smith-RRSP-C12-IBR", CustodialAccount = "U7", ManagementFee = 1, MgmtFeeCalcMethod = 365, MgmtFeeGST = 5, CustFeeCalcMethod = 365 }
            });
            Table("TradersPms", new List<TicketsPms> { new TicketsPms { TraderPMID = 2, TraderPMName = "Bob", AccountantCode = "AC", IsAccountant = true } });
            var values = Path.Combine(Behind.BarFolder, "eom.csv");
            foreach (var month in new[] { 5, 6 })
                using (var upload = new UploadDataDialog())
                {
                    File.WriteAllText(values, "CustodialAccountNumber,PortfolioValue\nU7," + month * 73000 + "\n");
                    Field<RadDateTimePicker>(upload, "pickerEntryDate").Value = new DateTime(2024, month + 1, 1).AddDays(-1);
                    Type(upload, ("txtSource", values));
                    Assert.Single(Answering(() => Handler(upload, "btnUpload_Click")));
                }

            var billing = new ctlBilling();
            billing.CreateControl();
            billing.LoadStructure();
            var tree = (CutomUI.CorrectTreeView)Tree(billing);
            foreach (var (date, fee) in new[] { (new DateTime(2024, 6, 30), new object[] { 438000m, 30, 360m, 18m, 378m }), (new DateTime(2024, 5, 31), new object[] { 365000m, 31, 310m, 15.5m, 325.5m }) })
                using (var dialog = new AccountFeeCalculationDialog(tree, (ExxNode)tree.Nodes[0], Field<List<DateTime>>(billing, "_dates"),
                    Field<List<AccountFeeCalculation>>(billing, "_accountFeeCalculation"), Field<List<ExxNode>>(billing, "_nodesFile"), Field<List<ExxNode>>(billing, "_nodesCRM2Statements")))
                {
                    Field<RadDateTimePicker>(dialog, "pickerDate").Value = date;
                    foreach (var column in new[] { "_clmnStatementDateSelect", "_clmnPeriodFromSelect", "_clmnPeriodToSelect" })
                        Handler(dialog, "GrdInstruments_HeaderCellToggleStateChanged", e: new GridViewHeaderCellEventArgs(null, Field<GridViewColumn>(dialog, column), Telerik.WinControls.Enumerations.ToggleState.On));

                    var row = Field<IEnumerable<AccountFeeCalculationRow>>(dialog, "_results").Single();
                    Assert.Equal(fee, new object[] { row.StatementValue, row.Days, row.ManagementFeeValueCalculated, row.MgmtFeeGSTCalculated, row.MgmtFeeTotal });
                    if (date.Month == 6) continue; // June's only read
                    Assert.Equal(new[] { "You don't select feesheet or invoce template" }, Answering(() => Handler(dialog, "btnSaveTemplate_Click")));

                    Handler(dialog, "btnSave_Click");
                    Until(() => ((ExxNode)tree.Nodes[0]).Childs.Any());
                }
            IEnumerable<ExxNode> All(RadTreeNode node) => ((ExxNode)node).Childs.SelectMany(c => new[] { c }.Concat(All(c)));
            foreach (var library in new[] { tree.Nodes[0], tree.Nodes[1] })
                All(library).Single(n => ((string)n.Tag).EndsWith("FeeCalculation")).Checked = true;
            foreach (var month in new[] { 5, 6, 12 })
            {
                if (month == 12) // June deleted, its id is December's
                {
                    Tree(billing).SelectedNode = All(Tree(billing).Nodes[2]).Single(n => n.Text == "CRM2 June");
                    Assert.Equal(new[] { "Will you really want to delete CRM2 Report CRM2 June" }, Answering(() => Handler(billing, "mnuDeleteCRM2Report_Click")));
                }
                Assert.Empty(Answering(() => Handler(billing, "mnuCreateCRM2Report_Click"), dialog =>
                {
                    Field<RadDateTimePicker>(dialog, "pickerEntryDate").Value = new DateTime(2024, month, 30);
                    Type(dialog, ("txtName", "CRM2 " + (Month)month), ("txtNote", "Fees"));
                    Field<RadButton>(dialog, "btnSave").PerformClick();
                }));
            }

            var again = new ctlBilling();
            again.CreateControl();
            again.LoadStructure();
            var statements = Tree(again).Nodes[2];
            statements.Expanded = true;
            Assert.Equal(new[] { "2024" }, statements.Nodes.Select(n => n.Text));
            foreach (var name in new[] { "CRM2 May", "CRM2 December" })
                Assert.Equal(new[] { "Management Fee Report 31/05/2024", "Performance Fee Report 28/06/2024" }, All(statements).Single(n => n.Text == name).Childs.Select(r => r.Text + " " + string.Join(", ", r.Childs.Select(f => f.Text))));
        }

        // The Performance Fee Dialog refuses a calculation without a name and saves it once one
        // is typed; opened again by Edit, it shows the calculation's own date.
        [Fact]
        public void PerformanceFeeIsSavedOnceNamedAndEditedOnItsDate()
        {
            Behind.MainWindow();
            _thread = ThisThread.Install(); // the rows' save answers in Until
            Table("TradersPms", new List<TicketsPms> { new TicketsPms { TraderPMID = 2, TraderPMName = "Bob", AccountantCode = "AC", IsAccountant = true } });
            var billing = new ctlBilling();
            billing.CreateControl();
            billing.LoadStructure();
            var fees = (ExxNode)Tree(billing).Nodes[1];
            Assert.Equal(new[] { "Name should be fill" }, Answering(() => Handler(billing, "btnPerformanceFeeDialog_Click"), dialog =>
            {
                Field<RadDateTimePicker>(dialog, "pickerDate").Value = new DateTime(2026, 10, 16);
                Field<RadButton>(dialog, "btnSave").PerformClick();
                Type(dialog, ("txtName", "Q3 performance"));
                Field<RadButton>(dialog, "btnSave").PerformClick();
                Until(() => fees.Childs.Any());
            }));
            Tree(billing).SelectedNode = fees.Childs.Single().Childs.Single().Childs.Single();
            Assert.Empty(Answering(() => Handler(billing, "mnuEditPerformanceFee_Click"), dialog =>
                Assert.Equal(new DateTime(2026, 10, 16), Field<RadDateTimePicker>(dialog, "pickerDate").Value)));
        }

        // A custodian's trade file, ticked in the Custodial Data tab, is read by its file
        // type; its row double-clicked shows its trades, and the one ticked in its CheckBox cell is
        // imported through a template into Talnetor, its symbol mapped to the RIC, the other not.
        // A file with no date in its name opens in the import dialog too, over no date range, and
        // in the setup of an event scheduled for it.
        [Fact]
        public void CustodialFileIsImportedThroughATemplate()
        {
            var talnetor = Talnetor(Behind.Loaded()); // with the scheduler, for the event's setup
            var files = Path.Combine(Behind.BarFolder, "RBC");
            Directory.CreateDirectory(files);
            foreach (var file in new[] { "TRD_20240603.csv", "TRD_latest.csv" })
                File.WriteAllText(Path.Combine(files, file), "Account,Date,Type,Symbol,Quantity,Price\nU1,20240603,Buy,MSFT,10,300\nU2,20240603,Buy,MSFT,20,301\n");
            Table("FileTypes", new List<FileType> { new FileType { Id = 5, Name = "TRD", FileNameStructure = "TRD_{YYYYMMDD}.csv" } });
            Table("FileTypeDefinitions", new FileTypeDefinitionWithSeparator { Separator = "\",\"", FirstData = 2, Property = new[] { "Account", "Date", "Type", "Symbol", "Quantity", "Price" }.Select(p => new TypeProperty { Property = p }).ToList() });
            Table("CustodialDirectories", new CustodialDataDownload { Data = new DirectoryData { ChildDirectories = new List<DirectoryData> { new DirectoryData { ShowName = "Trades", Custodian = "RBC", Files = new List<string> { "TRD_20240603.csv", "TRD_latest.csv" } } } }, Custodians = { "RBC" }, ShowNames = { "Trades" } });
            Table("MainAndArchivePathes", new List<MainAndArchivedPath> { new MainAndArchivedPath { Main = files, ST_Show_Name = "Trades" } });
            Table("Templates", new List<Template> { new Template { Id = 1, Name = "RBC trades" } });
            Table("TemplateDefinitions", new[] { ("Account", "InvestorAccount"), ("Date", "TransactionDate"), ("Type", "TransactionType"), ("Symbol", "Symbol"), ("Quantity", "Quantity"), ("Price", "Price") }
                .Select(d => new TemplateDefinitionResult { typeName = "TRD", typeProperty = d.Item1, talnetorProperty = d.Item2, talnetorName = "Transaction", TypeDateTemplate = "DateTime - yyyyMMdd" }).ToList());
            Table("TalnetorPropertyValues", new List<TalnetorPropertyValue> { new TalnetorPropertyValue { Property = "TransactionType", Value = "Buy" } });
            Table("Symbols", new List<AccountPositions.SymbolData> { new AccountPositions.SymbolData { CustodianSymbol = "MSFT", RIC = "MSFT.O" } });

            var tab = new ctlCustodialData();
            tab.CreateControl();
            tab.LoadStructure();
            Assert.Equal(new[] { "You should choose minimum 1 file" }, Answering(() => Handler(tab, "btnOpenDialog_Click")));
            Func<IEnumerable<ExxNode>, IEnumerable<ExxNode>> all = null;
            all = nodes => nodes.SelectMany(n => new[] { n }.Concat(all(n.Childs)));
            all(new[] { (ExxNode)Tree(tab).Nodes[0] }).Single(n => n.Text == "TRD_20240603.csv").Checked = true;
            Handler(tab, "btnOpenDialog_Click");
            var dialog = Application.OpenForms.OfType<CustodialDataFileImportDialog>().Last();
            _thread = ThisThread.Install(formsMayReplace: true); // the dialog's awaits continue in Until
            Field<RadDropDownList>(dialog, "cmbTemplates").SelectedIndex = 0;
            Until(() => Field<RadCheckBox>(dialog, "chbxProperties").Enabled);
            var cells = Field<Control>(dialog, "custodialDataWatchVirtualGrid1").Controls.OfType<RadVirtualGrid>().Single().Controls.OfType<DataGridView>().Single();
            void Press(int column, int row, params int[] messages)
            {
                var at = cells.GetCellDisplayRectangle(column, row, false);
                Mouse(cells, new Point(at.Left + at.Width / 2, at.Top + at.Height / 2), messages);
            }
            Press(0, 0, 0x201, 0x202, 0x203, 0x202);
            var shown = cells.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>());
            Press(shown.Single(c => "CheckBox".Equals(c.FormattedValue)).ColumnIndex, shown.Single(c => "U1".Equals(c.FormattedValue)).RowIndex, 0x201, 0x202);
            using (var user = new User())
            {
                Handler(dialog, "btnImport_Click");
                Until(() => user.Messages.Count > 0);
            }

            var transaction = System.Threading.Tasks.Task.Run(() => talnetor.GetTransactionInfoAsync(new DateTime(2024, 6, 1), new DateTime(2024, 6, 30))).Result.Single();
            Assert.Equal("U1 2024-06-03 Buy MSFT.O 10 300", string.Join(" ", transaction.InvestorAccount, transaction.TransactionDate?.ToString("yyyy-MM-dd"), transaction.TransactionType, transaction.Symbol, transaction.Quantity, transaction.Price));

            all(new[] { (ExxNode)Tree(tab).Nodes[0] }).Single(n => n.Text == "TRD_20240603.csv").Checked = false;
            all(new[] { (ExxNode)Tree(tab).Nodes[0] }).Single(n => n.Text == "TRD_latest.csv").Checked = true;
            Handler(tab, "btnOpenDialog_Click");
            var undated = Application.OpenForms.OfType<CustodialDataFileImportDialog>().Last();
            Until(() => Field<Control>(undated, "txtInitialDate").Text == DateTime.MinValue.ToShortDateString());
            Answer<frmScheduleSetup>(setup => setup.Close()); // its Add Event opens the schedule's setup
            Handler(tab, "mnuAddEvent_Click");
            foreach (var form in Application.OpenForms.OfType<CustodialDataFileImportDialog>().ToList())
                form.Dispose();
        }

        // In the Custodial Data tab's Templates dialog a verification ticked in the grid is
        // kept (the template shows it again when reopened); in its Filters dialog, with a group chosen,
        // a tick puts a filter in the group and an untick takes it out, and a value typed in a filter's
        // cell is saved (the dialog reopened shows both). A template saved leaves no template chosen,
        // and its name, links and filter groups are no longer shown.
        [Fact]
        public void CustodialTemplateVerificationAndFilterGroupAreSavedFromTheirGrids()
        {
            Behind.MainWindow();
            Table("CustodiansWithAllProperties", new List<Custodians> { new Custodians { Id = 1, Name = "RBC" } });
            Table("FileImportDefinitions", new[] { "Account", "Symbol", "Quantity" }.Select((p, i) => new FileTypeDefinition { TypeId = 5, Type = "TRD", PropertyId = 11 + i, Property = p }).ToList());
            Table("TalnetorTypeWithDefinitions", new[] { "InvestorAccount", "Symbol", "Quantity" }.Select((p, i) => new FileTypeDefinition { TypeId = 1, Type = "Transaction", PropertyId = 21 + i, Property = p }).ToList());
            Table("Templates1", new List<Template> { new Template { Id = 1, Name = "RBC trades" } });
            Table("TemplateDefinitions", new[] { ("Account", "InvestorAccount"), ("Symbol", "Symbol"), ("Quantity", "Quantity") }
                .Select(d => new TemplateDefinitionResult { typeName = "TRD", typeProperty = d.Item1, talnetorName = "Transaction", talnetorProperty = d.Item2 }).ToList());
            Table("Filtertypes", new List<IdWithName> { new IdWithName { Id = "1", Name = "Equal" } });
            Table("FilterGroups", new List<IdWithName> { new IdWithName { Id = "1", Name = "Big trades" } });
            Table("CustodialFilters", new List<CustodialFilter> { new CustodialFilter("Quantity", "100", "Equal", 1, 13, 1), new CustodialFilter("Account", "U1", "Equal", 2, 11, 1) });
            var tab = new ctlCustodialData();
            tab.CreateControl();
            RadGridView Grid(Form dialog) => Field<RadGridView>(dialog, "grdInstruments");
            void Choose(Form dialog) => Field<RadListView>(dialog, "lvTemplates").SelectedItem = Field<RadListView>(dialog, "lvTemplates").Items.Single();
            CustodialDataImportTemplateDialog Templates()
            {
                Handler(tab, "btnTemplates_Click");
                var dialog = Application.OpenForms.OfType<CustodialDataImportTemplateDialog>().Last();
                Choose(dialog);
                return dialog;
            }

            var templates = Templates();
            ClickCell(Grid(templates), "clmnCheckBox", RowShowing(Grid(templates), "TRD - Symbol"));
            templates.Close();
            templates = Templates();
            Assert.Equal(new object[] { false, true, false }, Grid(templates).Rows.Select(r => r.Cells["clmnCheckBox"].Value));

            Assert.Empty(Answering(() => Handler(templates, "btnFilters_Click"), filters =>
            {
                Choose(filters);
                foreach (var value in new[] { "100", "U1", "U1" })
                    ClickCell(Grid(filters), "clmnCheckBox", RowShowing(Grid(filters), value));
                Edit(Grid(filters), "clmnValue", RowShowing(Grid(filters), "U1"), "U2");
            }));
            var shown = new List<string>();
            Answering(() => Handler(templates, "btnFilters_Click"), filters =>
            {
                Choose(filters);
                shown.AddRange(Grid(filters).Rows.Select(r => $"{r.Cells["clmnProperty"].Value} {r.Cells["clmnValue"].Value} {r.Cells["clmnCheckBox"].Value}"));
            });
            Assert.Equal(new[] { "Quantity 100 True", "Account U2 False" }, shown);
            Handler(templates, "btnSave_Click");
            Assert.Equal((0, "", 0), (Grid(templates).Rows.Count, Field<RadTextBox>(templates, "txtName").Text, Field<RadDropDownList>(templates, "cmbGroupFilters").Items.Count));
            templates.Close();
        }

        // In the Custodial Data tab's Excel templates dialog, a template saved leaves no template
        // chosen, and its name, links and filter groups are no longer shown.
        [Fact]
        public void CustodialExcelTemplateSavedShowsNoneOfItsLinks()
        {
            Behind.MainWindow();
            Table("CustodiansWithAllProperties", new List<Custodians> { new Custodians { Id = 1, Name = "RBC" } });
            Table("FileImportDefinitions", new[] { "Account", "Symbol" }.Select((p, i) => new FileTypeDefinition { TypeId = 5, Type = "TRD", PropertyId = 11 + i, Property = p }).ToList());
            Table("ExcelTypeWithDefinitions", new[] { "InvestorAccount", "Symbol" }.Select((p, i) => new FileTypeDefinition { TypeId = 1, Type = "Transaction", PropertyId = 21 + i, Property = p }).ToList());
            Table("TemplatesExcel", new List<Template> { new Template { Id = 1, Name = "RBC trades" } });
            Table("FilterGroups", new List<IdWithName> { new IdWithName { Id = "1", Name = "Big trades" } });
            Table("TemplateDefinitionsExcel", new[] { ("Account", "InvestorAccount"), ("Symbol", "Symbol") }
                .Select(d => new TemplateDefinitionResult { typeName = "TRD", typeProperty = d.Item1, talnetorName = "Transaction", talnetorProperty = d.Item2 }).ToList());
            var tab = new ctlCustodialData();
            tab.CreateControl();
            Handler(tab, "btnTemplatesExcel_Click");
            var dialog = Application.OpenForms.OfType<CustodialExcelDataImportTemplateDialog>().Last();
            Field<RadListView>(dialog, "lvTemplates").SelectedItem = Field<RadListView>(dialog, "lvTemplates").Items.Single();
            Assert.Equal((2, 2), (Field<RadGridView>(dialog, "grdInstruments").Rows.Count, Field<RadDropDownList>(dialog, "cmbGroupFilters").Items.Count));
            Handler(dialog, "btnSave_Click");
            Assert.Equal((0, "", 0), (Field<RadGridView>(dialog, "grdInstruments").Rows.Count, Field<RadTextBox>(dialog, "txtName").Text, Field<RadDropDownList>(dialog, "cmbGroupFilters").Items.Count));
            dialog.Close();
        }

        // Upload missing prices lists the prices Talnetor misses with the IB feed's closes;
        // of the rows ticked, those not yet on Talnetor are uploaded. An upload to a Talnetor
        // gone down fails with its button back, for a try once Talnetor is back; one clicked
        // before the list has come uploads nothing.
        [Fact]
        public void UploadMissingPricesUploadsTheTickedPricesNotYetOnTalnetor()
        {
            var talnetor = Talnetor(IBFeed());
            var bars = File.ReadAllLines(Path.Combine(Behind.BarFolder, "AAPL.csv")).Skip(1).Select(l => l.Split(',')).Skip(10).Take(3).ToList();
            foreach (var bar in bars)
                Post("api/CheckMissingPrices", new Talnetor.Api.Models.MissingPrice { AssetType = "Equity", Symbol = "AAPL.O", Date = DateTime.Parse(bar[0]) });
            var uploaded = DateTime.Parse(bars[1][0]); // since the missing prices were listed
            Task.Run(() => talnetor.CreateAssetPriceAsync(new Talnetor.Api.Models.AssetPrice { Symbol = "AAPL.O", Date = uploaded, Price = 1 })).Wait();
            Table("RICsByDataFeedSymbols", new List<UploadMissingPricesDialog.RICWithDataFeedName> { new UploadMissingPricesDialog.RICWithDataFeedName { RIC = "AAPL.O", Name = "Apple", DataFeedSymbol = "AAPL", DataFeedName = "IB" } });

            _thread = ThisThread.Install();
            using (var dialog = new UploadMissingPricesDialog()) // as its button in the Downloaded Data tab opens it
            {
                dialog.Show();
                var upload = Field<RadButton>(dialog, "btnUploadMissingAssetPrices");
                upload.PerformClick();
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                Until(() => grid.RowCount == 3 && grid.Rows.All(r => (decimal)r.Cells["clmnDecimal IB"].Value > 0));
                Assert.True(upload.Enabled);
                foreach (var row in grid.Rows)
                    Handler(dialog, "GrdInstruments_CellValuePushed", grid, new GridViewCellValueEventArgs(row, grid.Columns["clmncheckbox IB"]) { Value = true });
                void LogIn(string url)
                {
                    talnetor.Disconnect();
                    System.ComponentModel.TypeDescriptor.GetProperties(talnetor.Credentials)["Url"].SetValue(talnetor.Credentials, url);
                    Task.Run(() => talnetor.Connect());
                    Until(() => talnetor.IsConnected);
                }
                using (new TalnetorServer.TalnetorServer("http://127.0.0.1:8094/"))
                    LogIn("http://127.0.0.1:8094/");
                upload.PerformClick();
                Assert.Throws<System.Net.Http.HttpRequestException>(() => Until(() => upload.Enabled));
                Assert.True(upload.Enabled);
                LogIn(TalnetorServer.TalnetorServer.DefaultUrl);
                upload.PerformClick();
                Until(() => upload.Enabled);
            }

            var prices = Task.Run(() => talnetor.GetAssetPrices(new DateTime(1900, 1, 1), DateTime.Now, "AAPL.O")).Result;
            Assert.Equal(bars.Select(b => DateTime.Parse(b[0]) == uploaded ? 1 : double.Parse(b[4], System.Globalization.CultureInfo.InvariantCulture)),
                prices.OrderBy(p => p.Date).Select(p => p.Price.Value));
        }

        // Download Data, two symbols of a Downloaded Data list ticked, posts their closes on
        // the days of the range that have a bar, over a weekend, under their STrader names; Delete
        // data on Talnetor deletes them on the days of its range, from a first day with none.
        [Fact]
        public void DownloadDataPostsAndDeleteDataOnTalnetorDeletesTheTickedSymbolsPrices()
        {
            var talnetor = Talnetor(IBFeed());
            var days = File.ReadAllLines(Path.Combine(Behind.BarFolder, "AAPL.csv")).Skip(1).Select(l => DateTime.Parse(l.Split(',')[0])).ToList();
            var monday = days.First(d => d.DayOfWeek == DayOfWeek.Monday && d > days[0]);
            var names = new[] { "AAPL", "MSFT" };
            foreach (var name in names)
                Task.Run(() => talnetor.CreateAssetAsync(new Talnetor.Api.Models.Asset { Symbol = name + ".N" })).Wait();
            List<Talnetor.Api.Models.AssetPrice> Prices(string name) => Task.Run(() => talnetor.GetAssetPrices(new DateTime(1900, 1, 1), DateTime.Now, name + ".N")).Result;

            using (var panel = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Downloaded, new List<TimePeriod> { TimePeriod.Daily }, null, true)) // as the portfolio panel makes it
            {
                // A list of the IB daily data holding AAPL and MSFT, their bars downloaded.
                var symbols = names.Select(name => new PortfolioSymbol { Name = name, STraderName = name + ".N", ProviderName = "IB", TimePeriod = TimePeriod.Daily, FilePath = Path.Combine(panel.DownloadedDataDirectoryPath, "IB", "Daily Data", name + ".dl") }).ToList();
                foreach (var symbol in symbols)
                {
                    var download = new FeedsDataDownloader().DownloadDataForSymbol(symbol);
                    Until(() => download.IsCompleted);
                }
                Save(Path.Combine(panel.DownloadedListsDirectoryPath, "IB", "Daily Data", "Stocks.xml"), new Portfolio { Name = "Stocks", Categories = new List<PortfolioCategory> { new PortfolioCategory { Name = "US", Symbols = symbols } } });
                panel.CreateControl();
                panel.LoadPortfolios(false, false, true);
                // Laid out, the row holds the progress bar, then Download, Delete and Upload, left to right.
                Field<Control>(panel, "tableLayoutPanel2").PerformLayout();
                var row = new[] { "ctlProgressBar2", "btnTalnetorDownload", "btnDeleteDataOnTalnetor", "btnUploadmissingPricesDialog" }.Select(name => Field<Control>(panel, name)).ToList();
                Assert.All(row.Skip(1).Zip(row, (control, before) => control.Left >= before.Right), Assert.True);
                // The local data row: Delete, Schedule and Show table whole inside it, under no other control.
                var local = Field<Control>(panel, "tableLayoutPanel1");
                local.PerformLayout();
                foreach (var button in new[] { "btnDeleteData", "btnScheduleDownload", "btnShowTableWithDates" }.Select(name => Field<Control>(panel, name)))
                    Assert.True(button.Visible && local.ClientRectangle.Contains(button.Bounds) && local.GetChildAtPoint(new Point(button.Left + button.Width / 2, button.Top + button.Height / 2)) == button, button.Name);

                Func<IEnumerable<RadTreeNode>, IEnumerable<RadTreeNode>> all = null;
                all = nodes => nodes.SelectMany(n => { n.Expand(); return new[] { n }.Concat(all(n.Nodes.Cast<RadTreeNode>().ToList())); });
                foreach (var node in all(Tree(panel, "trvPortfolios").Nodes.Cast<RadTreeNode>().ToList()).Where(n => n.Tag is ManagerSymbol))
                    node.Checked = true;
                // Friday to Tuesday: the final date is left out.
                Field<RadTextBox>(panel, "txtInitialDate").Text = monday.AddDays(-3).ToShortDateString();
                Field<RadTextBox>(panel, "txtFinalDate").Text = monday.AddDays(2).ToShortDateString();
                Handler(panel, "btnTalnetorDownload_Click");
                Until(() => names.All(name => Prices(name).Count == 3));
                foreach (var name in names)
                {
                    var bars = File.ReadAllLines(Path.Combine(Behind.BarFolder, name + ".csv")).Skip(1).Select(l => l.Split(',')).Where(b => new[] { -3, 0, 1 }.Contains((DateTime.Parse(b[0]) - monday).Days));
                    Assert.Equal(bars.Select(b => (DateTime.Parse(b[0]), double.Parse(b[4], System.Globalization.CultureInfo.InvariantCulture))),
                        Prices(name).OrderBy(p => p.Date).Select(p => (p.Date.Value, p.Price.Value)));
                }

                Field<RadTextBox>(panel, "txtInitialDate").Text = monday.AddDays(-2).ToShortDateString();
                Assert.Equal(new[] { "Do you want to delete these symbols of the Talnetor?" }, Answering(() => Handler(panel, "btnDeleteDataOnTalnetor_Click")));
                Until(() => names.All(name => Prices(name).Count == 1));

                // Add Symbol on the list's category with no name: warned of, the dialog stays open and nothing is added.
                var category = all(Tree(panel, "trvPortfolios").Nodes.Cast<RadTreeNode>().ToList()).OfType<ExNode>().Single(n => n.MetaData.NotFormattedText == "US");
                Assert.Equal(new[] { "Symbol Name can't be empty!" }, Answering(() => Call(panel, "AddDownloadedSymbolDeleteEditCategory", new RadMenuItem { Tag = category }, Operations.Add),
                    dialog => Field<RadButton>(dialog, "cmdOK").PerformClick()));
                Assert.Equal(names, category.MetaChilds.Select(n => n.NotFormattedText));
            }
            foreach (var name in names)
                Assert.Equal(monday.AddDays(-3), Prices(name).Single().Date);
        }

        // In a Downloaded symbols tree, Show Full Names ticked by a click on its box shows
        // a symbol's full name, also in a category opened after the click; unticked, its short name.
        [Fact]
        public void ShowFullNamesTickedShowsTheSymbolsFullNames()
        {
            Behind.MainWindow("IBDataFeed");
            using (var panel = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Downloaded, new List<TimePeriod> { TimePeriod.Daily }, null, true)) // as the portfolio panel makes it
            {
                var list = Path.Combine(panel.DownloadedListsDirectoryPath, "IB", "Daily Data", "Wader list.xml");
                Save(list, new Portfolio { Name = "Wader list", Categories = new List<PortfolioCategory> { new PortfolioCategory { Name = "Shorebirds",
                    Symbols = new List<PortfolioSymbol> { new PortfolioSymbol { Name = "WHMB", Description = "Whimbrel Holdings", ProviderName = "IB", TimePeriod = TimePeriod.Daily } } } } });
                panel.CreateControl();
                panel.LoadPortfolios(false, false, true);
                File.Delete(list); // read: the test that ticks every symbol of the tree won't meet it
                var category = Node(Tree(panel, "trvPortfolios").Nodes, "IB", "Daily Data", "Wader list", "Shorebirds");
                var box = Field<RadCheckBox>(panel, "chbShowFullInstrName");
                Mouse(box, new Point(6, box.Height / 2), 0x201, 0x202);
                Assert.Equal("WHMB       (Whimbrel Holdings)", category.Nodes.Single().Text);

                category.Collapse();
                Mouse(box, new Point(6, box.Height / 2), 0x201, 0x202);
                category.Expand();
                Assert.Equal("WHMB", category.Nodes.Single().Text);
            }
        }

        // The Stock IQ downloaded data, as the portfolio panel makes it for its Stock IQ tab: laid
        // out, its rows of dates, of buttons and of lists hold their controls left to right, inside the row.
        [Fact]
        public void StockIQDownloadedDataLaysOutItsRowsLeftToRight()
        {
            Behind.MainWindow();
            using (var panel = new ctlStockIQDownloadedData { Dock = DockStyle.Fill })
            {
                panel.CreateControl();
                foreach (var names in new[] {
                    new[] { "tableLayoutPanel2", "radLabel1", "txtInitialDate", "radLabel2", "txtFinalDate", "btnRun", "ctlProgressBar2" },
                    new[] { "tableLayoutPanel3", "btnDownload", "btnProcess", "btnCalculateRations" },
                    new[] { "tableLayoutPanel4", "cmbList", "btnSave", "btnSaveAs", "radLabel3" } })
                {
                    var table = Field<Control>(panel, names[0]);
                    table.PerformLayout();
                    var row = names.Skip(1).Select(name => Field<Control>(panel, name)).ToList();
                    Assert.All(row.Skip(1).Zip(row, (control, before) => control.Left >= before.Right), Assert.True);
                    Assert.True(row.Last().Right <= table.ClientSize.Width, names[0]);
                }
            }
        }

        // Stock IQ's Download Data with Prices ticked hands the typed dates to the Fund IQ
        // download client without a word.
        [Fact]
        public void StockIQDownloadDataWithPricesTickedRuns()
        {
            Behind.MainWindow();
            using (var panel = new ctlStockIQDownloadedData { Dock = DockStyle.Fill })
            {
                Field<RadCheckBox>(panel, "chbPrices").Checked = true;
                Assert.Empty(Answering(() => Field<RadButton>(panel, "btnRun").PerformClick()));
            }
        }

        // On the Fund IQ page, a benchmark mapped to a feed symbol, its category opened as the
        // user opens it, ticked and downloaded from the IB feed over the typed dates, shows its new range.
        [Fact]
        public void FundIQDownloadDataShowsTheBenchmarksNewRange()
        {
            IBFeed();
            Table("BenchMarksAndTypes", new BenchmarksAndTypes
            {
                Types = { new BenchmarkType { Id = 1, Name = "Indices" }, new BenchmarkType { Id = 2, ParentId = 1, Name = "Equity" } },
                Benchmarks = { new Benchmark { BenchmarkId = 7, InstrumentId = 7, CategoryId = 2, Symbol = "HTHX", Name = "Heath index", FromDate = new DateTime(2019, 1, 2), ToDate = new DateTime(2019, 6, 28) },
                    new Benchmark { BenchmarkId = 8, InstrumentId = 8, CategoryId = 2, Symbol = "MOOR", Name = "Moor index", FromDate = new DateTime(2019, 1, 2) } }
            });
            Table("RICsByDataFeedSymbols", new List<UploadMissingPricesDialog.RICWithDataFeedName> { new UploadMissingPricesDialog.RICWithDataFeedName { RIC = "HTHX", DataFeedSymbol = "AAPL" } });
            var bars = LocalBarFiles.BarStore.Read("AAPL");
            using (var panel = new ctlDownloadedDataFundIQ { Dock = DockStyle.Fill })
            {
                panel.CreateControl();
                panel.LoadStructure();
                var benchmark = Node(Tree(panel, "trvPortfolios").Nodes, "FUND IQ Data", "Benchmarks", "Indices", "Equity", "HTHX - 01/02/2019 | 06/28/2019");
                Tick(benchmark);
                DownloadFromIB(panel, bars);
                Until(() => benchmark.Text == "HTHX - 01/02/2019 | " + bars[bars.Count - 5].Date.ToString("MM/dd/yyyy"));
            }
        }

        /// <summary>A main window whose IB feed has logged in at the start.</summary>
        private static frmMain IBFeed()
        {
            var main = Behind.MainWindow("IBDataFeed");
            Until(() => main.DataManager.GetFeeds().Any(f => f.FeedKey == "IB" && f.Status == FeedStatus.Connected));
            return main;
        }

        /// <summary>The main window's Talnetor manager, logged in to the stand-in with the user's account.</summary>
        private static Data_Feed.Talnetor.TalnetorApi Talnetor(frmMain main)
        {
            var talnetor = main.TalnetorApi;
            TalnetorLogin(main);
            talnetor.NewErrorPortfolio += (manager, text) => { };
            Task.Run(() => talnetor.Connect());
            Until(() => talnetor.IsConnected);
            return talnetor;
        }

        // The compliance panel of a Quote List lists the PDF documents kept in the
        // program's Compilance folder.
        [Fact]
        public void QuoteListCompliancePanelListsTheComplianceDocuments()
        {
            var documents = Path.Combine(Documents, "Compilance", "Compliance Documents");
            Directory.CreateDirectory(documents);
            File.WriteAllText(Path.Combine(documents, "Best execution.pdf"), "%PDF-1.4");
            File.WriteAllText(Path.Combine(documents, "notes.txt"), "not a document");
            Behind.MainWindow();

            // As a plain Quote List adds it (ctlWatch.AddCompilancepanel).
            using (var compliance = new M4Components.Compilance_Panel.ctlCompilancePanel())
            {
                compliance.CreateControl();
                var panel = Field<Control>(compliance, "trvCompilanceDocuments");
                var tree = Tree(panel, "trvPortfolios");
                var folder = tree.Nodes.Single(n => n.Text == "Compliance Documents");
                // A double-click on the closed folder opens it (its documents read), another closes it.
                DoubleClick(folder);
                Assert.Equal("Best execution.pdf", folder.Nodes.Single().Text);
                var directory = (ctlCompilanceTreepanelLocal1.DirectoryNode)folder;
                Assert.Same(directory.OpenedImage, folder.Image);
                DoubleClick(folder);
                Assert.False(folder.Expanded);
                Assert.Same(directory.ClosedImage, folder.Image);

                // Create Folder in it: the tree reads its folders again, the new one among them.
                tree.SelectedNode = folder;
                Answer<frmInputTextWithFolderSource>(d => { Field<RadTextBox>(d, "txtText").Text = "Onboarding 2026"; d.AcceptButton.PerformClick(); });
                Handler(panel, "mnuCreateFolder_Click");
                Until(() => folder.TreeView == null);
                folder = tree.Nodes.Single(n => n.Text == "Compliance Documents");
                folder.Expand();
                Assert.Equal(new[] { "Onboarding 2026", "Best execution.pdf" }, folder.Nodes.Select(n => n.Text));
            }
        }

        private static ctlTickets Tickets()
        {
            var tab = new ctlTickets();
            tab.CreateControl();
            tab.LoadStructure();
            return tab;
        }

        private static void Type(Control form, params (string box, string text)[] entries)
        {
            foreach (var entry in entries)
                Field<RadTextBox>(form, entry.box).Text = entry.text;
        }

        private static void Pick(Control form, params string[] lists)
        {
            foreach (var list in lists)
                Field<RadDropDownList>(form, list).SelectedIndex = 0;
        }

        /// <summary>A PM with a folder of the tree, its fee table (WREN_FAM) and two portfolios, the first closed.</summary>
        private static void RelationshipTreeTables()
        {
            var tree = new FolderImport("Root");
            tree.Folders.Add(new FolderImport("PM1"));
            Table("RelationShipTrees", tree);
            Table("TradersPmsAndTradetype", new TicketsPmsAndType { TicketsPms = new List<TicketsPms> { new TicketsPms { TraderPMID = 7, PMCode = "PM1", TraderPMName = "Smith" } }, TicketsTradeTypes = new List<TicketsTradeType>() });
            Table("RelFees", new List<RelationShipTreeDialog.RelFee> { new RelationShipTreeDialog.RelFee { RelFeeID = 1, Rel_Code = "WREN_FAM", RegisteredAccFee = 1.35m, NonRegisteredAccFee = 1.6m } });
            Table("OnlyPortfolios", new List<RelationShipTreeDialog.RelationShipTreeDialogRow>
            {
                new RelationShipTreeDialog.RelationShipTreeDialogRow { Portfolio_ID = 1, DisplayOrder = 1, Portfolio = "PM1-A0000001-GR1-WREN-C1-I-1-RBC", Closed = true, Date = new DateTime(2024, 5, 31) },
                new RelationShipTreeDialog.RelationShipTreeDialogRow { Portfolio_ID = 2, DisplayOrder = 2, Portfolio = "PM1-A0000002-GR1-OAK-C2-I-1-RBC" }
            });
        }

        private static ctlRelationShipTrees RelationshipTrees()
        {
            var tab = new ctlRelationShipTrees(null, "");
            tab.CreateControl();
            tab.AddData();
            tab.LoadStructure();
            return tab;
        }

        private static RadTreeView Tree(Control control, string name = "trvStructure") => Field<RadTreeView>(control, name);

        /// <summary>Calls a control's event handler as its button or menu would.</summary>
        private static void Handler(object target, string name, object sender = null, EventArgs e = null) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new[] { sender, e ?? EventArgs.Empty });

        /// <summary>A table the FormulasService holds for the user, as its Get answers it.</summary>
        private static void Table<T>(string name, T rows)
        {
            using (var file = File.Create(Path.Combine(Environment.GetEnvironmentVariable(WebServices.FormulasService.FolderSetting), name + ".xml")))
                new XmlSerializer(typeof(T)).Serialize(file, rows);
        }

        // In the relationship tree dialog's account numbers (its Open button), the latest number
        // takes no edit until its row is ticked; a minimum above the maximum, a maximum below the minimum
        // and a latest number outside them, typed as the user types them, are refused with their messages;
        // a latest number within them is saved.
        [Fact]
        public void AccountNumbersRefuseRangesOutOfOrderAndEditTheLatestOnATickedRow()
        {
            Behind.MainWindow();
            Table("GrRels", new List<RelationShipTreeDialog.GrRelRow> { new RelationShipTreeDialog.GrRelRow { GrRelID = 1, GrRelName = "G1", MinimumAccountNumber = 100, MaximumAccountNumber = 500, LatestAccountNumber = 200 } });
            var untickedEdited = true;
            var messages = Answering(() => Handler(RelationshipTrees(), "btnTree_Click"), form =>
            {
                if (form is RelationShipTreeDialog)
                {
                    Field<RadButton>(form, "btnOpenRelationShipAccountNumbers").PerformClick();
                    return;
                }
                var grid = Field<RadGridView>(form, "grdInstruments");
                untickedEdited = Edit(grid, "clmnLatestAccountNumber", 0, "300");
                Edit(grid, "clmnMinimumAccountNumber", 0, "600");
                Edit(grid, "clmnMaximumAccountNumber", 0, "50");
                ClickCell(grid, "clmnCheckBox", 0);
                Edit(grid, "clmnLatestAccountNumber", 0, "600");
                Edit(grid, "clmnLatestAccountNumber", 0, "300");
                Field<RadButton>(form, "btnSave").PerformClick();
            });

            Assert.Equal(new[] { "MinimumAccountNumber < MaximumAccountNumber", "MaximumAccountNumber > MinimumAccountNumber", "MinimumAccountNumber >= LatestAccountNumber <= MaximumAccountNumber" }, messages);
            Assert.False(untickedEdited);
            using (var file = File.OpenRead(Path.Combine(Environment.GetEnvironmentVariable(WebServices.FormulasService.FolderSetting), "GrRels.xml")))
            {
                var saved = ((List<RelationShipTreeDialog.GrRelRow>)new XmlSerializer(typeof(List<RelationShipTreeDialog.GrRelRow>)).Deserialize(file)).Single();
                Assert.Equal((100, 500, 300, true), (saved.MinimumAccountNumber, saved.MaximumAccountNumber, saved.LatestAccountNumber, saved.CheckBox));
            }
        }

        // In the Billing tab's fee splits report, a row's select box clicked applies at once the
        // management fee % and the operator set above the grid.
        [Fact]
        public void FeeSplitsSelectBoxClickedAppliesTheValueSetAboveTheGrid()
        {
            Behind.MainWindow();
            Table("OnlyPortfoliosNamesToFeeSplitsSetup", new List<FeeSplitsRow> { new FeeSplitsRow { PortfolioID = 1, Portfolio = "C12-Smith-RRSP", CustodialAccount = "U7", Currency = "CAD" } });
            var billing = new ctlBilling();
            billing.CreateControl();
            billing.LoadStructure();
            FeeSplitsCalculatedRow row = null;
            var fee = 0m;
            Assert.Empty(Answering(() => Handler(billing, "btnFeeSplitsReportDialog_Click"), dialog =>
            {
                var grid = Field<RadGridView>(dialog, "grdInstruments");
                row = Field<IEnumerable<FeeSplitsCalculatedRow>>(dialog, "_results").Single();
                Field<RadDropDownList>(dialog, "cmbOperator").SelectedIndex = 1;
                ClickCell(grid, "clmnManagementFeeProcentSelect", 0);
                fee = row.ManagementFeeProcent;
                ClickCell(grid, "clmnOperatorSelect", 0);
            }));
            Assert.Equal((100m, "-"), (fee, row.Operator));
        }

        /// <summary>The left button clicked in the middle of a grid cell, as the mouse tells the grid.</summary>
        private static void ClickCell(RadGridView grid, string column, int row)
        {
            var at = grid.Controls.OfType<DataGridView>().Single().GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
            Click(grid, new Point(at.Left + at.Width / 2, at.Top + at.Height / 2));
        }

        // Rows of one client code before and after a zero-valued code's row share one
        // invoice number.
        [Fact]
        public void AccountFeeRowsOfOneCodeShareTheirInvoiceNumber()
        {
            Behind.MainWindow();
            Table("OnlyPortfoliosNamesToAccountFeeCalculationDialog", new List<AccountFeeCalculationRow>
            {
                new AccountFeeCalculationRow { Index = 1, PortfolioID = 1, Portfolio = "C12-Smith-RRSP-C12-IBR", CustodialAccount = "U7", StatementValue = 100m, MgmtFeeCalcMethod = 365, CustFeeCalcMethod = 365 },
                new AccountFeeCalculationRow { Index = 2, PortfolioID = 2, Portfolio = "C13-Jones-RRSP-C13-IBR", CustodialAccount = "U8", StatementValue = 0m, MgmtFeeCalcMethod = 365, CustFeeCalcMethod = 365 },
                new AccountFeeCalculationRow { Index = 3, PortfolioID = 3, Portfolio = "C12-Smith-TFSA-C12-IBR", CustodialAccount = "U9", StatementValue = 50m, MgmtFeeCalcMethod = 365, CustFeeCalcMethod = 365 }
            });
            Table("TradersPms", new List<TicketsPms> { new TicketsPms { TraderPMID = 2, TraderPMName = "Bob", AccountantCode = "AC", IsAccountant = true } });
            var billing = new ctlBilling();
            billing.CreateControl();
            billing.LoadStructure();
            var tree = (CutomUI.CorrectTreeView)Tree(billing);
            using (var dialog = new AccountFeeCalculationDialog(tree, (ExxNode)tree.Nodes[0], Field<List<DateTime>>(billing, "_dates"),
                Field<List<AccountFeeCalculation>>(billing, "_accountFeeCalculation"), Field<List<ExxNode>>(billing, "_nodesFile"), Field<List<ExxNode>>(billing, "_nodesCRM2Statements")))
            {
                Field<RadSpinEditor>(dialog, "numInvoice").Value = 100;
                var rows = Field<IEnumerable<AccountFeeCalculationRow>>(dialog, "_results").ToList();
                Assert.Equal(new[] { 100, 0, 100 }, rows.Select(r => r.InvoiceNumber));
            }
        }

        // A saved performance fee row opened by Edit keeps its own QST amount, not its HST.
        [Fact]
        public void PerformanceFeeEditKeepsTheSavedQST()
        {
            Behind.MainWindow();
            Table("TradersPms", new List<TicketsPms> { new TicketsPms { TraderPMID = 2, TraderPMName = "Bob", AccountantCode = "AC", IsAccountant = true } });
            Table("PerfFeeCalculations", new List<PerformanceFeeDialog.PerformanceFeeCalculation> { new PerformanceFeeDialog.PerformanceFeeCalculation { PerformanceFeeCalculationID = 1, Name = "Q2 performance", Date = new DateTime(2024, 6, 28), PostedBy = 2 } });
            Table("OnlyPortfoliosNamesToPerformanceFeeCalculationDialog", new List<PerformanceFeeDialog.PerformanceFeeRow> { new PerformanceFeeDialog.PerformanceFeeRow { PortfolioID = 1, Portfolio = "C12-Smith-RRSP-C12-IBR", CustodialAccount = "U7" } });
            Table("PerfFeeCalculationsDefinitions", new List<PerformanceFeeDialog.PerformanceFeeRow> { new PerformanceFeeDialog.PerformanceFeeRow { PortfolioID = 1, PerformanceFeeCalculationID = 1, Portfolio = "C12-Smith-RRSP-C12-IBR", CustodialAccount = "U7", HSTCalculated = 13m, QSTCalculated = 9.98m } });
            var billing = new ctlBilling();
            billing.CreateControl();
            billing.LoadStructure();
            Tree(billing).SelectedNode = ((ExxNode)Tree(billing).Nodes[1]).Childs.Single().Childs.Single().Childs.Single();
            Assert.Empty(Answering(() => Handler(billing, "mnuEditPerformanceFee_Click"), dialog =>
                Assert.Equal(9.98m, Field<IEnumerable<PerformanceFeeDialog.PerformanceFeeRow>>(dialog, "_results").Single().QSTCalculated)));
        }

        // A secondary account added and then deleted in one opening of the dialog is gone
        // from the service too, so it is not listed when the dialog opens again.
        [Fact]
        public void SecondaryAccountAddedAndDeletedAtOnceIsGone()
        {
            Behind.MainWindow();
            Table("CurrenciesWithId", new List<IdWithNameNumber> { new IdWithNameNumber { Id = 3, Name = "USD" } });
            var portfolios = new List<IdWithNameNumber> { new IdWithNameNumber { Id = 1, Name = "C12-Smith-RRSP" } };
            using (var dialog = new SecondaryAccountDialog("C12-Smith-RRSP", portfolios))
                Assert.Equal(new[] { "Do you want to delete seconday accountRN81-811-USD?" }, Answering(() => dialog.ShowDialog(), d =>
                {
                    Type(d, ("txtValue", "RN81-811-USD"));
                    Field<RadButton>(d, "btnAdd").PerformClick();
                    ClickCell(Field<RadGridView>(d, "grdInstruments"), "clmnDeleteRow", 0);
                }));
            using (var dialog = new SecondaryAccountDialog("C12-Smith-RRSP", portfolios))
                Assert.Empty(dialog._results);
        }

        // A new user with no custodians yet can still open the allocation import templates
        // dialog; it lists no templates.
        [Fact]
        public void AllocationTemplatesDialogOpensWithNoCustodians()
        {
            Behind.MainWindow();
            using (var dialog = new AllocationDataImportTemplateDialog())
                Assert.Empty(Field<RadListView>(dialog, "lvTemplates").Items);
        }

        // In the allocation import templates dialog, a template saved leaves no template chosen,
        // and its name and links are no longer shown.
        [Fact]
        public void AllocationTemplateSavedShowsNoneOfItsLinks()
        {
            Behind.MainWindow();
            Table("CustodiansWithAllProperties", new List<Custodians> { new Custodians { Id = 1, Name = "RBC" } });
            Table("FileImportDefinitions", new[] { "Account", "Symbol" }.Select((p, i) => new FileTypeDefinition { TypeId = 5, Type = "TRD", PropertyId = 11 + i, Property = p }).ToList());
            Table("TalnetorTypeWithDefinitions", new[] { "InvestorAccount", "Symbol" }.Select((p, i) => new FileTypeDefinition { TypeId = 1, Type = "Transaction", PropertyId = 21 + i, Property = p }).ToList());
            Table("Templates", new List<Template> { new Template { Id = 1, Name = "RBC trades" } });
            Table("TemplateDefinitions", new[] { ("Account", "InvestorAccount"), ("Symbol", "Symbol") }
                .Select(d => new TemplateDefinitionResult { typeName = "TRD", typeProperty = d.Item1, talnetorName = "Transaction", talnetorProperty = d.Item2 }).ToList());
            using (var dialog = new AllocationDataImportTemplateDialog())
            {
                Field<RadListView>(dialog, "lvTemplates").SelectedItem = Field<RadListView>(dialog, "lvTemplates").Items.Single();
                Assert.Equal(2, Field<RadGridView>(dialog, "grdInstruments").Rows.Count);
                Field<RadTextBox>(dialog, "txtName").Text = "RBC allocations";
                Handler(dialog, "btnSave_Click");
                Assert.Equal((0, ""), (Field<RadGridView>(dialog, "grdInstruments").Rows.Count, Field<RadTextBox>(dialog, "txtName").Text));
            }
        }

        // The typed dates, the 15th to the 5th bar from the end, then Download Data and IB in the feed dialog.
        private static void DownloadFromIB(ctlDownloadedDataFundIQ panel, List<LocalBarFiles.Bar> bars)
        {
            Field<M4.Trading.Forms.SearchTextBox>(panel, "txtInitialDate").Text = bars[bars.Count - 15].Date.ToShortDateString();
            Field<M4.Trading.Forms.SearchTextBox>(panel, "txtFinalDate").Text = bars[bars.Count - 5].Date.ToShortDateString();
            Assert.Empty(Answering(() => Field<RadButton>(panel, "btnDownload").PerformClick(), form =>
            {
                var feeds = Field<RadDropDownList>(form, "cmbFeeds");
                feeds.SelectedItem = feeds.Items.First(item => item.Text == "IB");
                Field<RadButton>(form, "btnOk").PerformClick();
            }));
        }

        // On the Fund IQ page with the resave box unticked, a benchmark whose stored range
        // starts inside the typed dates is downloaded only up to that start; the next ticked benchmark
        // still gets the whole typed range.
        [Fact]
        public void FundIQDownloadDataKeepsTheTypedRangeForTheNextBenchmark()
        {
            IBFeed();
            var bars = LocalBarFiles.BarStore.Read("AAPL");
            Table("BenchMarksAndTypes", new BenchmarksAndTypes
            {
                Types = { new BenchmarkType { Id = 1, Name = "Indices" }, new BenchmarkType { Id = 2, ParentId = 1, Name = "Equity" } },
                Benchmarks = { new Benchmark { BenchmarkId = 7, InstrumentId = 7, CategoryId = 2, Symbol = "HTHX", Name = "Heath index", FromDate = bars[bars.Count - 10].Date, ToDate = bars[bars.Count - 1].Date },
                    new Benchmark { BenchmarkId = 8, InstrumentId = 8, CategoryId = 2, Symbol = "MOOR", Name = "Moor index", FromDate = new DateTime(2019, 1, 2) } }
            });
            Table("RICsByDataFeedSymbols", new List<UploadMissingPricesDialog.RICWithDataFeedName>
            {
                new UploadMissingPricesDialog.RICWithDataFeedName { RIC = "HTHX", DataFeedSymbol = "AAPL" },
                new UploadMissingPricesDialog.RICWithDataFeedName { RIC = "MOOR", DataFeedSymbol = "AAPL" }
            });
            using (var panel = new ctlDownloadedDataFundIQ { Dock = DockStyle.Fill })
            {
                panel.CreateControl();
                panel.LoadStructure();
                var tree = Tree(panel, "trvPortfolios");
                Tick(Node(tree.Nodes, "FUND IQ Data", "Benchmarks", "Indices", "Equity",
                    "HTHX - " + bars[bars.Count - 10].Date.ToString("MM/dd/yyyy") + " | " + bars[bars.Count - 1].Date.ToString("MM/dd/yyyy")));
                var moor = Node(tree.Nodes, "FUND IQ Data", "Benchmarks", "Indices", "Equity", "MOOR 01/02/2019 |");
                Tick(moor);
                Field<RadCheckBox>(panel, "chbxAll").CheckState = CheckState.Unchecked;
                DownloadFromIB(panel, bars);
                Until(() => moor.Text == "MOOR - 01/02/2019 | " + bars[bars.Count - 5].Date.ToString("MM/dd/yyyy"));
            }
        }
    }
}
