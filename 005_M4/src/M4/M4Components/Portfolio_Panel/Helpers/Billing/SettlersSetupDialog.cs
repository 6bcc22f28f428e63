/*
 * Loads the settler setup of the current user database from the formulas service as XML bytes and
 * shows each settler's name in a read-only grid. The constructor's order matters: the grid is
 * built, the Name column is added, the data is loaded, and only then is the list bound. AddData
 * replaces the _settlers instance, so binding earlier would leave the grid on the old, empty list.
 * A load failure is reported in a message box and leaves the grid empty.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// Lists the settlers of the user database, the ones the stakeholders setup offers in its
    /// Settler column.
    /// </summary>
    public class SettlersSetupDialog : RadForm
    {
        /// <summary>
        /// Starts empty so the grid still has a valid source when the service returns null or
        /// loading fails.
        /// </summary>
        BindingList<SettlerSetup> _settlers = new BindingList<SettlerSetup>();
        GridViewTextBoxColumn _clmnName;
        IContainer components;
        RadGridView grdInstruments;

        public SettlersSetupDialog()
        {
            InitializeComponent();
            AddColumns();
            AddData();
            grdInstruments.DataSource = _settlers;
        }

        /// <summary>
        /// Replaces _settlers with the deserialized reply only when bytes come back. Any exception,
        /// from the call or from an XML root that does not match BindingList&lt;SettlerSetup&gt;,
        /// is shown in full and keeps the current list.
        /// </summary>
        void AddData()
        {
            try
            {
                byte[] resultSettlers;
                using (var service = new FormulasService.Service())
                {
                    resultSettlers = service.GetSettlerSetup(frmMain.GInstance.UserDataBaseName);
                }

                if (resultSettlers != null)
                {
                    using (var memoryStream = new MemoryStream(resultSettlers))
                    {
                        memoryStream.Position = 0;
                        var serializer = new XmlSerializer(typeof(BindingList<SettlerSetup>));
                        _settlers = (BindingList<SettlerSetup>)serializer.Deserialize(memoryStream);
                    }
                }
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.ToString(), "Error text", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        void AddColumns()
        {
            // The data member comes from nameof, so renaming SettlerSetup.Name keeps the column
            // mapped. It is the only column because AutoGenerateColumns is off.
            _clmnName = new GridViewTextBoxColumn(nameof(SettlerSetup.Name))
            {
                HeaderText = "Name",
                Name = "clmnName",
                Width = 250,
                ReadOnly = true
            };
            grdInstruments.MasterTemplate.Columns.Add(_clmnName);
        }

        void InitializeComponent()
        {
            components = new Container();
            grdInstruments = new RadGridView();
            ((ISupportInitialize)grdInstruments).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            //
            // grdInstruments
            //
            grdInstruments.Dock = DockStyle.Fill;
            grdInstruments.MasterTemplate.AllowAddNewRow = false;
            grdInstruments.MasterTemplate.AutoGenerateColumns = false;
            grdInstruments.Name = "grdInstruments";
            grdInstruments.ReadOnly = true;
            grdInstruments.ShowGroupPanel = false;
            //
            // SettlersSetupDialog
            //
            ClientSize = new System.Drawing.Size(300, 400);
            Controls.Add(grdInstruments);
            Name = "SettlersSetupDialog";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Settlers Setup";
            ((ISupportInitialize)grdInstruments).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
