using M4.Trading.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using M4.M4Components.Portfolio_Panel;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.Portfolio_Managers.Interfaces;
using M4.Portfolio_Managers.Models;
using Telerik.WinControls.UI;
using Xunit;

namespace M4.Tests
{
    // Portfolio panel classes (jobs 53-57) as frmMain builds them after a passed licence check.
    public class PortfolioPanelTests
    {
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

        // Job 53: the Portfolios tree shows a manager's accounts and positions; a symbol is found and checked.
        [Fact]
        public void PortfolioTreeFindsAndChecksAPositionOfAnAccount()
        {
            using (var tree = new ctlPortfoliosTreePanel(SymbolsTreePanelMode.Portfolio, null, null, true, null, new Manager(), null))
            {
                tree.LoadPortfolios(true, false, false);

                var found = tree.FindSymbol("msft", true);
                Assert.Equal("MSFT", found.Name);
                Assert.Equal("Broker/Main", found.Structure);

                tree.LoadSymbols(new List<StructuredSymbol> { found });
                Assert.Equal(new[] { "MSFT" }, tree.GetCheckedSymbols().Select(s => s.Name));
                Assert.Null(tree.FindSymbol("IBM"));
            }
        }

        // Job 55: a template link is the checked field of the chosen type, with their ids.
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

        // Job 55: custodial rows are duplicates when the template's columns are equal, whatever the others hold.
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
    }
}
