using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CsvHelper;
using M4.Common;
using NTSocket.Entities;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace M4.Trading.Forms
{
    public partial class ExecutionGroupsAndProfilesDialog : RadForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnDeletePath_Click(object sender, System.EventArgs e)
        {
            txtpath.Text = null;
            _recordsFile.Clear();
            foreach (GridViewRowInfo item in grdInstruments.Rows)
            {
                item.Cells["clmnSelect"].Value = false;
                item.Cells[_clmnProcent.Name].Value = null;
                item.Cells[_clmnRatio.Name].Value = null;
                item.Cells[_clmnAmount.Name].Value = null;
                item.Cells[_clmnUnits.Name].Value = null;
            }
        }

        private void radCheckBox1_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            usingFile();
        }

        private void radDropDownList1_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke the method on the main thread if needed
                this.BeginInvoke((MethodInvoker)delegate {
                    this.radDropDownList1_SelectedIndexChanged(sender, e);
                });
                return;
            }
            grdInstruments.VirtualMode = false;
            grdInstruments.BeginUpdate();
            grdInstruments.GroupDescriptors.Clear();
            foreach (var item1 in radDropDownList1.SelectedItems)
            {
                GroupDescriptor group = new GroupDescriptor();
                group.GroupNames.Add(item1.Text, System.ComponentModel.ListSortDirection.Descending);
                grdInstruments.GroupDescriptors.Add(group);
            }
            grdInstruments.EndUpdate();
            grdInstruments.VirtualMode = true;

        }


        private void radDropDownList2_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            AliasComparer aliasComparer = new AliasComparer();

            _dataManager.NewQuote -= OnNewQuote;

            switch (radDropDownList2.SelectedItem.Text)
            {
                case "Alias":
                    {
                        _resultsTest = ObjectExtensions.DeepCopy<List<Account>>(_results);

                        _resultsGroup = _resultsTest.GroupBy(x => x.Alias, aliasComparer).ToList();
                        _results = _resultsGroup.Select(x => new Account(false,
                                                                            x.Key,
                                                                            "",
                                                                            "",
                                                                                x.Sum(y => y.Value),
                                                                                x.Sum(y => y.Cash),
                                                                                false,
                                                                                "",
                                                                                         null,
                                                                                x.Sum(y => y.TranslatedValue),
                                                                                x.Sum(y => y.TranslatedCash),
                                                                                    "",
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  null,
                                                                                  "",
                                                                                  null,
                                                                                  "",
                                                                                  null
                                                                             )).ToList();
                        break;
                    }
                case "Account":
                    {
                        _results = ObjectExtensions.DeepCopy<List<Account>>(_resultsTest);
                        _resultsGroup = null;
                        Parallel.ForEach(_results, row => { row.OperatorSelect = false; });
                        break;
                    }
                default:
                    break;
            }

            grdInstruments.RowCount = _results.Count;
            _dataManager.NewQuote += OnNewQuote;


        }

        private void ddlInformation_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (ddlInformation.SelectedIndex == 1)
            {  
                byte[] result;
                using (M4.FormulasService.Service s = new M4.FormulasService.Service())
                {
                    result =  s.GetIBPortfolios(frmMain.GInstance.UserDataBaseName);
                }
                if (result != null)
                {
                    using (MemoryStream stream = new MemoryStream(result))
                    {
                        stream.Position = 0;

                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfAllocationProfiles));
                        _profilessArchived = (ListOfAllocationProfiles)(serializer.Deserialize(stream));
                    }

                }
                else
                {
                    _profilessArchived = new ListOfAllocationProfiles();
                    _profilessArchived.AllocationProfile = new List<ListOfAllocationProfilesAllocationProfile>();
                }

                using (M4.FormulasService.Service s = new M4.FormulasService.Service())
                {
                    result = s.GetIBGroups(frmMain.GInstance.UserDataBaseName);
                }
                if (result != null)
                {
                    using (MemoryStream stream = new MemoryStream(result))
                    {
                        stream.Position = 0;

                        XmlSerializer serializer = new XmlSerializer(typeof(ListOfGroups));
                        _groupssArchived = (ListOfGroups)(serializer.Deserialize(stream));
                    }

                }
                else
                {
                    _groupssArchived = new ListOfGroups();
                    _groupssArchived.Group = new List<ListOfGroupsGroup>();
                }
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);
                gpaManagerGroups.AddData(_groups, _groupssArchived);



            }
            else
            {
                getGroupsandProfilesfromfiles();
                gpaManagerProfiles.AddData(_profiles, _profilessArchived);
                gpaManagerGroups.AddData(_groups, _groupssArchived);

            }
        }

        private void btnSaveProfiles_Click(object sender, System.EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                RadMessageBox.Show("Name of group or profile is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            List<CsvFile> records = new List<CsvFile>();
            using (var ofd = new OpenFileDialog())
            {
                ofd.Filter = "*.csv|*.csv";
                string csvpath = "", xmlpath = "";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    csvpath = ofd.FileName;
                }
                else
                {
                    RadMessageBox.Show("path of csv file is wrong", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;

                }
                using (var sfd = new SaveFileDialog())
                {
                    sfd.Filter = "*.xml|*.xml";
                    sfd.FileName = txtName.Text;
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        xmlpath = sfd.FileName;
                    }
                    else
                    {
                        RadMessageBox.Show("path of xml file is wrong", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;

                    }
                }
                if (!string.IsNullOrWhiteSpace(csvpath))
                {
                   var _csvconfiguration = new CsvHelper.Configuration.CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
                    {
                        HasHeaderRecord = false, // This tells CsvHelper there is no header
                        Delimiter = ddlSeparator.SelectedItem.Text
                    };
                    using (var reader = new StreamReader(csvpath))

                    using (var csv = new CsvReader(reader, _csvconfiguration))


                    {
                        records.AddRange(csv.GetRecords<CsvFile>());

                    }
                    if (records.Count == 0)
                    {
                        RadMessageBox.Show("file is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }


                    FAGroups _portfolios = new FAGroups();
                    //Create List of accounts in group 
                    _portfolios.ListOfGroups = new FAGroupsListOfGroups();
                    _portfolios.ListOfGroups.varName = "groups";
                    _portfolios.ListOfGroups.Group = new List<FAGroupsListOfGroupsGroup>();
                    var element = new FAGroupsListOfGroupsGroup();
                    _portfolios.ListOfGroups.Group.Add(element);
                    element.defaultMethod = cmbGroupOrProfile.SelectedIndex == 0 ? procentCheckbox.Checked ? "Percent" : radioCheckbox.Checked ? "Ratio" : amountCheckbox.Checked ? "MonetaryAmount" : "ContractsOrShares" : cmbMethod.SelectedItem.Text;
                  
                    element.name = txtName.Text;

                    element.ListOfAccts = new FAGroupsListOfGroupsGroupListOfAccts();
                    element.ListOfAccts.varName = "list";
                    element.ListOfAccts.Account = new List<FAGroupsListOfGroupsGroupListOfAcctsAccount>();
                    if (cmbGroupOrProfile.SelectedIndex == 0)
                    {
                        foreach (var item in records)
                        {
                            FAGroupsListOfGroupsGroupListOfAcctsAccount account = new FAGroupsListOfGroupsGroupListOfAcctsAccount();
                            account.acct = item.Number;
                            account.amount = procentCheckbox.Checked ? (decimal)item.Procent : radioCheckbox.Checked ? (decimal)item.Ratio : amountCheckbox.Checked ? (decimal)item.Amount : (decimal)item.Unit;
                            account.amountSpecified = true;
                            element.ListOfAccts.Account.Add(account);
                        }
                    }
                    else
                    {
                        foreach (var item in records)
                        {
                            FAGroupsListOfGroupsGroupListOfAcctsAccount account = new FAGroupsListOfGroupsGroupListOfAcctsAccount();
                            account.acct = item.Number;
                            account.amountSpecified = false;
                            element.ListOfAccts.Account.Add(account);
                        }
                    }
                    
                    XmlSerializer serializer = new XmlSerializer(typeof(FAGroups));
                    using (var fileStream = new FileStream(xmlpath, FileMode.Create))
                    using (var streamWriter = new StreamWriter(fileStream, System.Text.Encoding.UTF8))
                    {
                        serializer.Serialize(streamWriter, _portfolios);
                    }
                }

            }

        }
    }
}
