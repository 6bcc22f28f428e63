using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using M4.FormulasService;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace M4.Trading.Forms.TalnetorSD
{
    public partial class TalnetorSuitabilityDialog : RadForm
    {
        void AddDataToTable()
        {
            CustodialTemplate2Lists bar = null;
            List<IdWithName> test = null;
            DateTime date;

            if (!DateTime.TryParse(txtCalendarRunOn.Text, out date))
            {
                RadMessageBox.Show("You didn't select Date", "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            List<RadListDataItem> itemsfilter;

            try
            {
                byte[] response;
                using (var service = new M4.FormulasService.Service())
                {
                    response = service.GetCustodianPortfololiosAndAllData(frmMain.GInstance.UserDataBaseName, frmMain.LicenseKey, date.ToString("yyyy-MM-dd"));
                }
                string XML = System.Text.Encoding.ASCII.GetString(response);
                if (response != null)
                {
                    using (var ms = new System.IO.MemoryStream(response))
                    {
                        ms.Position = 0;
                        var xs = new XmlSerializer(typeof(CustodialTemplate2Lists));
                        bar = (CustodialTemplate2Lists)xs.Deserialize(ms);
                    }
                }

                byte[] response1;
                using (var service = new M4.FormulasService.Service())
                {
                    response1 = service.GetCurrencies(frmMain.GInstance.UserDataBaseName);
                }
                string XML1 = System.Text.Encoding.ASCII.GetString(response1);
                if (response1 != null)
                {
                    using (var ms = new System.IO.MemoryStream(response1))
                    {
                        ms.Position = 0;
                        var xs = new XmlSerializer(typeof(List<IdWithName>));
                        test = (List<IdWithName>)xs.Deserialize(ms);
                    }
                }

                byte[] response2;
                using (var service = new M4.FormulasService.Service())
                {
                    response2 = service.GetCustodianPortfololioFilterssAndAllData(frmMain.GInstance.UserDataBaseName, null);
                }
                string XML2 = System.Text.Encoding.ASCII.GetString(response2);
                if (response2 != null)
                {
                    using (var ms = new System.IO.MemoryStream(response2))
                    {
                        ms.Position = 0;
                        var xs = new XmlSerializer(typeof(List<CustodialPortfolioFilter>));
                        _filters = (List<CustodialPortfolioFilter>)xs.Deserialize(ms);
                    }
                }
                byte[] response4;
                using (var service = new M4.FormulasService.Service())
                {
                    response4 = service.GetPortfolioHoldingsPrivateinvPrices(frmMain.GInstance.UserDataBaseName);
                }
                string XML4 = System.Text.Encoding.ASCII.GetString(response4);
                if (response4 != null)
                {
                    using (var ms = new System.IO.MemoryStream(response4))
                    {
                        ms.Position = 0;
                        var xs = new XmlSerializer(typeof(List<PortfolioHoldingsPrivateinvPrice>));
                        _privatePriceList = (List<PortfolioHoldingsPrivateinvPrice>)xs.Deserialize(ms);
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            test.RemoveAll(x => x.Id == "NON");
            cmbCurrency.Items.Clear();
            foreach (var item in test)
            {
                cmbCurrency.Items.Add(item.Id);
            }

            itemsfilter = new List<RadListDataItem>();
            List<string> names = _filters.Select(x => x.Portfolio).Distinct().ToList();
            itemsfilter.Add(new RadListDataItem("", null));
            foreach (string name in names)
            {
                itemsfilter.Add(new RadListDataItem(name, _filters.Where(x => x.Portfolio == name).ToList()));
            }
            cmbFilter.Items.Clear();
            cmbFilter.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbFilter_SelectedIndexChanged);
            cmbFilter.Items.AddRange(itemsfilter);
            cmbFilter.SelectedIndex = 0;
            cmbFilter.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cmbFilter_SelectedIndexChanged);

            Dictionary<string, bool> dsc = new Dictionary<string, bool>();

            foreach (var item in grdInstruments.Columns)
            {
                dsc.Add(item.Name, false);
            }

            if (bar.CustodialPortfolios.Count > 0)
            {
                _results = new List<Account>(new Account[bar.CustodialPortfolios.Count]);
                Parallel.For(0, _results.Count, (i) =>
                {
                Account act = new Account
                    (
                        bar.CustodialPortfolios[i].Portfolio.Trim(),
                        bar.CustodialPortfolios[i].Portfolio_Name.Trim(),
                        bar.CustodialPortfolios[i].Portfolio_CCY.Trim(),
                        bar.CustodialPortfolios[i].Account_Alias.Trim(),
                        bar.CustodialPortfolios[i].Account_CCY.Trim(),

                        bar.CustodialPortfolios[i].Custodial_Account.Trim(),

                        string.IsNullOrWhiteSpace(bar.CustodialPortfolios[i].Custodian.Trim()) ? bar.CustodialPortfolios[i].Custodian.Trim() : bar.CustodialPortfolios[i].Custodian.Trim().Substring(0, Math.Min(3, bar.CustodialPortfolios[i].Custodian.Trim().Length))
                    );
                    act.Cashes = bar.AllData.Where(x => x.Portfolio == act.PortfolioCode && x.Portfolio_Name == act.PortfolioName && x.Account_Alias == act.AccountAlias && x.Custodial_Account == act.CustodialAccount && x.RIC == "CASH").ToList().ConvertAll(CustodialTemplateToCustodialAccountCash);
                    act.RICs = bar.AllData.Where(x => x.Portfolio == act.PortfolioCode && x.Portfolio_Name == act.PortfolioName && x.Account_Alias == act.AccountAlias && x.Custodial_Account == act.CustodialAccount && x.RIC != "CASH").ToList().ConvertAll(CustodialTemplateToCustodialAccountRIC);
                    lock (_results)
                    {
                        _results[i] = act;
                    }
                });

                foreach (var account in _results)
                {
                    account.FilterDictionary = dsc.DeepCopy();
                }

                _ = _results.DeepCopy();
                _resultsOriginal = _results;
                var arr = new Account[_resultsOriginal.Count];
                _resultsOriginal.CopyTo(arr);
                _resultsOriginalCopy = arr.ToList();
                _allRICs = bar.AllData.Select(x => x.RIC).Distinct().ToList();
                _translationSymbols = bar.AllData.Select(x => new TranslationSymbol { FROM_CCY = x.Position_CCY.Trim(), TO_CCY = x.Account_CCY.Trim() }).ToList();
                _translationSymbols.AddRange(bar.AllData.Select(x => new TranslationSymbol { FROM_CCY = x.Account_CCY.Trim(), TO_CCY = x.Portfolio_CCY.Trim() }).ToList());
                _translationSymbols = _translationSymbols.Distinct(new TranslationSymbolComparer()).ToList();
                _translationSymbols.RemoveAll(x => x.FROM_CCY.StartsWith(x.TO_CCY));
                _translationSymbolsOriginal = _translationSymbols.DeepCopy();

                grdInstruments.RowCount = _results.Count;

                _resultsSearch.Clear();
                _resultsSearch.Add(new AccountSearch(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null));
                grdSearch.RowCount = _resultsSearch.Count;
            }
        }

        CustodialAccountCash CustodialTemplateToCustodialAccountCash(CustodialTemplate cash)
        {
            return new CustodialAccountCash
            {
                Value = cash.Position_Size,
                Currency = cash.Position_CCY,
                AccountCurrency = cash.Account_CCY,
                Account = cash.Account_Alias
            };
        }
        CustodialAccountRIC CustodialTemplateToCustodialAccountRIC(CustodialTemplate RIC)
        {
            return new CustodialAccountRIC
            {
                RIC = RIC.RIC.Trim(),
                Description = RIC.Instrument_Name?.Trim(),
                Quantity = RIC.Position_Size,
                CCY = RIC.Position_CCY?.Trim(),
                Acct_CCY = RIC.Account_CCY?.Trim(),
                Account = RIC.Account_Alias
            };
        }

        private void DdlGroup_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (e.Position < 0)
            {
                return;
            }

            if (e.Position == 0)
            {
                //tree not grouped, default value
                _results = _resultsOriginal;
                _resultsGroup = null;
                foreach (var item in _resultsOriginal)
                {
                    item.AccountSettle = null;
                }
            }
            else
            {
                var alicomparer = new AliasComparer(e.Position - 1);
                _resultsGroup = _resultsOriginal.GroupBy(x => x.PortfolioCode, alicomparer).ToList();
                _results = _resultsGroup.Select(x => new Account(x.Key.Split('-')[e.Position - 1], "", "", "", "", "", "")).ToList();
            }

            _IBRSelectedAccountList.Clear();
            _FCCSelectedAccountList.Clear();
            _SYNEVELSelectedAccountList.Clear();

            lblProfile.Text = "<html><span style=\"font - size: 8pt\"><strong>IBR: " + _IBRSelectedAccountList.Count.ToString() + "/0</strong></span></html>";
            lblAllocation.Text = "<html><span style=\"font - size: 8pt\"><strong>FCC: " + _FCCSelectedAccountList.Count.ToString() + "</strong></span></html>";
            lblSYNEVEL.Text = "<html><span style=\"font - size: 8pt\"><strong>SYNEVEL: " + _SYNEVELSelectedAccountList.Count.ToString() + "/0</strong></span></html>";

            grdInstruments.RowCount = 0;
            grdInstruments.RowCount = _results.Count;
            lock (_SymbolsSubscribed)
            {
                foreach (var item in _SymbolsSubscribed)
                {
                    item.IsUpdate = true;
                }
            }
            if (e.Position == 0)
            {
                UpdateAccounts1();
            }
            else
            {
                UpdateGroups1();
            }
            UpdateTable();

            _resultsSearch.Clear();
            _resultsSearch.Add(new AccountSearch(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null));
            grdSearch.RowCount = 0;
            grdSearch.RowCount = _resultsSearch.Count;

        }

        private void chkbxPriceSync_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (cmbFeeds.SelectedIndex >= 0)
            {
                isChkbxPriceSyncChanged = true;
                _snapsotTimer.Stop();
                _SymbolsSubscribed.Clear();
                Parallel.ForEach(_results, row =>
                {
                    row.RICs.ForEach(RIC =>
                    {
                        RIC.Last = 0;
                        RIC.Posy_Value = 0;
                        RIC.Acct_Value = 0;
                    }
                    );
                });
                var index = cmbFeeds.SelectedIndex;
                cmbFeeds.SelectedIndex = -1;
                cmbFeeds.SelectedIndex = index;
                _snapsotTimer.Start();
            }
        }
    }
}
