/*
 * Shows a dialog where the user picks a portfolio, sees its secondary accounts in a grid, and adds
 * or deletes them through FormulasService. The constructor builds the grid columns, loads the
 * currencies, lists the portfolios and then selects the caller's portfolio, which loads its
 * accounts. Each list from the service arrives as XML bytes and is read with XmlSerializer.
 * _results is the one list bound to the grid, so loads, adds and deletes all change it in place,
 * and a grid row index is used directly as an index into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonObjects;
using M4.M4Components.Portfolio_Panel.Helpers.RICSymbols;
using M4.Properties;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    public class SecondaryAccountDialog : RadForm
    {
        private GridViewTextBoxColumn _clmnCurrency;
        private GridViewTextBoxColumn _clmnCode;
        private GridViewCommandColumn _clmnDeleteRow;
        private System.ComponentModel.IContainer components;
        private RadListView lvPortfolios;

        public BindingList<PortfolioSecondaryAccount> _results = new BindingList<PortfolioSecondaryAccount>();
        private RadLabel radLabel2;
        private RadTextBox txtValue;
        private RadLabel label1;
        private RadDropDownList cmbCurrency;
        private RadButton btnAdd;
        private RadGridView grdInstruments;

        /// <summary>
        /// Each portfolio's Id goes into its list item's Tag, and portfolio is matched against the
        /// item text. The selection handler is detached while items are added, so filling the list
        /// makes no service calls. It is attached again before the selection is set, so setting it
        /// loads the accounts. If no name matches, nothing is selected and the grid starts empty.
        /// </summary>
        public SecondaryAccountDialog(string portfolio,
           List<IdWithNameNumber> portfolios)
        {
            InitializeComponent();

            AddColumns();
            AddData();
            cmbCurrency.SelectedIndex = 0;
            lvPortfolios.SelectedItemChanged -= LvPortfolios_SelectedItemChanged;
            foreach (var po in portfolios)
            {
                lvPortfolios.Items.Add(new ListViewDataItem(po.Name) { Tag = po.Id });
            }
            lvPortfolios.SelectedItemChanged += LvPortfolios_SelectedItemChanged;
            lvPortfolios.SelectedItem = lvPortfolios.Items.FirstOrDefault(x => x.Text == portfolio);

            grdInstruments.ShowColumnHeaders = false;
            grdInstruments.DataSource = _results;
        }

        /// <summary>
        /// Fills the currency drop-down with each entry's Name as text and its Id as value;
        /// btnAdd_Click later casts that value to int. A null reply leaves the drop-down empty.
        /// </summary>
        void AddData()
        {
            byte[] fullListbyte = null;
            using (var service = new FormulasService.Service())
            {
                fullListbyte = service.GetCurrenciesWithId(frmMain.GInstance.UserDataBaseName);
            }

            if (fullListbyte != null)
            {
                using (var streamReader = new MemoryStream(fullListbyte))
                {
                    streamReader.Position = 0;
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<IdWithNameNumber>));
                    List<IdWithNameNumber> expnadedList =
                        (List<IdWithNameNumber>)xmlSerializer.Deserialize(streamReader);

                    foreach (var item in expnadedList)
                    {
                        cmbCurrency.Items.Add(new RadListDataItem(item.Name, item.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the grid for the selected portfolio, using the Id kept in the item's Tag.
        /// _results is cleared only after a non-null reply has been read, so a null reply leaves
        /// the previous rows showing.
        /// </summary>
        private void LvPortfolios_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvPortfolios.SelectedItem != null)
            {
                byte[] fullListbyte = null;
                using (var service = new FormulasService.Service())
                {
                    fullListbyte = service.GetSecondaryAccount(frmMain.GInstance.UserDataBaseName, (int)lvPortfolios.SelectedItem.Tag);
                }

                if (fullListbyte != null)
                {
                    #region Expanded instruments
                    using (var streamReader = new MemoryStream(fullListbyte))
                    {
                        streamReader.Position = 0;
                        XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<PortfolioSecondaryAccount>));
                        List<PortfolioSecondaryAccount> expnadedList =
                              (List<PortfolioSecondaryAccount>)xmlSerializer.Deserialize(streamReader);

                        _results.Clear();
                        foreach (var infoItem in expnadedList)
                        {
                            _results.Add(infoItem);
                        }

                        #endregion
                    }


                }
            }
        }

        /// <summary>
        /// Handles clicks on the delete column. After a Yes, it deletes the row's Id through the
        /// service. A non-empty reply is shown as an error and the row stays. e.RowIndex indexes
        /// _results directly, which works because sorting, grouping and filtering are turned off
        /// for the grid.
        /// </summary>
        private void GrdInstruments_CommandCellClick(object sender, GridViewCellEventArgs e)
        {
            DialogResult dr = RadMessageBox.Show(
                 @"Do you want to delete seconday account" + _results[e.RowIndex].Code + "?", "Question Dialog", MessageBoxButtons.YesNo,
                 RadMessageIcon.Question);

            if (dr == DialogResult.Yes)
            {
                using (var service = new FormulasService.Service())
                {
                    var result = service.DeleteSecondaryAccount(frmMain.GInstance.UserDataBaseName, _results[e.RowIndex].Id);

                    if (!string.IsNullOrEmpty(result))
                    {
                        RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                        return;
                    }
                }


                _results.RemoveAt(e.RowIndex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtValue.Text))
            {
                RadMessageBox.Show("Account name is empty", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            if (lvPortfolios.SelectedItem == null)
            {
                RadMessageBox.Show("Portfolio is not selected", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // Id stays 0 and Portfolio stays unset here; only PortfolioId, CurrencyId and Code are
            // sent to the service.
            var ss = new PortfolioSecondaryAccount
            {
                PortfolioId = (int)lvPortfolios.SelectedItem.Tag,
                CurrencyId = (int)cmbCurrency.SelectedItem.Value,
                Code = txtValue.Text,
                Currency = cmbCurrency.SelectedItem.Text
            };


            using (var service = new FormulasService.Service())
            {
                var result = service.SaveSecondaryAccount(frmMain.GInstance.UserDataBaseName, ss.PortfolioId.ToString(), ss.CurrencyId.ToString(), ss.Code);

                // A reply made only of digits counts as success; any other text is shown as the
                // error, and nothing is added.
                if (!CommonUtils.IsDigitsOnly(result))
                {
                    RadMessageBox.Show(result, "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }
            }
            _results.Add(ss);
            // Reload from the service so the new row carries the Id the service assigned.
            LvPortfolios_SelectedItemChanged(this, EventArgs.Empty);

        }

        /// <summary>
        /// The two text columns bind by name to the Currency and Code properties of
        /// PortfolioSecondaryAccount, so renaming those properties breaks the binding. HeaderText
        /// is not visible because the constructor hides column headers.
        /// </summary>
        private void AddColumns()
        {
            _clmnCurrency = new GridViewTextBoxColumn("Currency")
            {
                HeaderText = "clmnCurrency",
                Name = "clmnCurrency",
                Width = 70,
                ReadOnly = true
            };
            _clmnCode = new GridViewTextBoxColumn("Code")
            {
                HeaderText = "clmnCode",
                Name = "clmnCode",
                Width = 70,
                ReadOnly = true
            };
            _clmnDeleteRow = new GridViewCommandColumn
            {
                HeaderText = "clmnDeleteRow",
                Name = "clmnDeleteRow",
                Image = Resources._5_Delete_Group,
                ImageLayout = ImageLayout.Zoom,
                ImageAlignment = ContentAlignment.MiddleCenter,
                Width = 30,
                MaxWidth = 30,
                ReadOnly = true

            };
            // The delete handler is attached here rather than in InitializeComponent, so the
            // command column does nothing until AddColumns has run.
            grdInstruments.CommandCellClick += GrdInstruments_CommandCellClick;
            grdInstruments.MasterTemplate.Columns.AddRange(_clmnCurrency, _clmnCode,
                 _clmnDeleteRow);



        }
        /// <summary>
        /// Disposes the component container if one exists, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls. Only the grid is anchored to every edge, so it alone
        /// resizes with the form. The grid template turns off adding, deleting, sorting, grouping
        /// and the filtering row, and it does not generate columns itself. This keeps rows in list
        /// order and limits the grid to the columns that AddColumns adds.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            this.lvPortfolios = new Telerik.WinControls.UI.RadListView();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.txtValue = new Telerik.WinControls.UI.RadTextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.cmbCurrency = new Telerik.WinControls.UI.RadDropDownList();
            this.btnAdd = new Telerik.WinControls.UI.RadButton();
            this.grdInstruments = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lvPortfolios
            // 
            this.lvPortfolios.AllowEdit = false;
            this.lvPortfolios.AllowRemove = false;
            this.lvPortfolios.Location = new System.Drawing.Point(12, 66);
            this.lvPortfolios.Name = "lvPortfolios";
            this.lvPortfolios.Size = new System.Drawing.Size(373, 372);
            this.lvPortfolios.TabIndex = 31;
            this.lvPortfolios.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(142, 12);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(34, 18);
            this.radLabel2.TabIndex = 46;
            this.radLabel2.Text = "Value";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(142, 35);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(162, 24);
            this.txtValue.TabIndex = 45;
            this.txtValue.ThemeName = "VisualStudio2012Dark";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 18);
            this.label1.TabIndex = 44;
            this.label1.Text = "Currency";
            this.label1.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.AutoSize = false;
            this.cmbCurrency.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbCurrency.Location = new System.Drawing.Point(12, 36);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.NullText = "All Currencies";
            this.cmbCurrency.Size = new System.Drawing.Size(124, 24);
            this.cmbCurrency.TabIndex = 43;
            this.cmbCurrency.ThemeName = "VisualStudio2012Dark";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(310, 37);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 47;
            this.btnAdd.Text = "Add";
            this.btnAdd.ThemeName = "VisualStudio2012Dark";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // grdInstruments
            // 
            this.grdInstruments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInstruments.Location = new System.Drawing.Point(391, 66);
            // 
            // 
            // 
            this.grdInstruments.MasterTemplate.AllowAddNewRow = false;
            this.grdInstruments.MasterTemplate.AllowCellContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowColumnChooser = false;
            this.grdInstruments.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.grdInstruments.MasterTemplate.AllowDeleteRow = false;
            this.grdInstruments.MasterTemplate.AllowDragToGroup = false;
            this.grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            this.grdInstruments.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.grdInstruments.MasterTemplate.EnableGrouping = false;
            this.grdInstruments.MasterTemplate.EnableSorting = false;
            this.grdInstruments.MasterTemplate.ShowFilteringRow = false;
            this.grdInstruments.MasterTemplate.ShowRowHeaderColumn = false;
            this.grdInstruments.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.grdInstruments.Name = "grdInstruments";
            this.grdInstruments.ShowCellErrors = false;
            this.grdInstruments.ShowGroupPanel = false;
            this.grdInstruments.ShowGroupPanelScrollbars = false;
            this.grdInstruments.ShowRowErrors = false;
            this.grdInstruments.Size = new System.Drawing.Size(432, 368);
            this.grdInstruments.TabIndex = 48;
            this.grdInstruments.ThemeName = "VisualStudio2012Dark";
            // 
            // SecondaryAccountDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(849, 450);
            this.Controls.Add(this.grdInstruments);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCurrency);
            this.Controls.Add(this.lvPortfolios);
            this.Name = "SecondaryAccountDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "SecondaryAccountDialog";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.lvPortfolios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInstruments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
