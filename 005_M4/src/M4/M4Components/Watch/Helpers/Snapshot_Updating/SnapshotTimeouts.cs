/*
 * Lets the user edit an interval as hours, minutes, seconds and milliseconds in four numeric
 * fields laid out in code, preloaded from the interval passed in. OK builds a fresh Intervals from
 * the fields, writes it as XML to a file named after the window kind, then closes with OK. A
 * failed write is logged and does not stop the close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace M4.M4Components.Watch.Helpers.Snapshot_Updating
{
    /// <summary>
    /// Snapshot Updating: sets how often a window refreshes its snapshot. OK keeps the new
    /// interval (Interval) and saves it for the window kind, so the next window of that kind
    /// starts with it.
    /// </summary>
    public class SnapshotTimeouts : RadForm
    {
        /// <summary>
        /// Window kind name; it becomes part of the saved file name.
        /// </summary>
        private readonly string _name;
        private IContainer components;
        private NumericUpDown numHours;
        private NumericUpDown numMinutes;
        private NumericUpDown numSeconds;
        private NumericUpDown numMilliseconds;
        private RadButton btnOk;
        private RadButton btnCancel;

        public SnapshotTimeouts(Intervals interval, string name)
        {
            _name = name;
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            // A null interval is replaced with a default Intervals. Assigning a field value
            // outside its range of 0 to its maximum throws, so stored values must fit within 23,
            // 59, 59 and 999.
            Interval = interval ?? new Intervals();
            numHours.Value = Interval.Hours;
            numMinutes.Value = Interval.Minutes;
            numSeconds.Value = Interval.Seconds;
            numMilliseconds.Value = Interval.Milliseconds;
        }

        public Intervals Interval { get; private set; }

        public static string GetFilePath(string name)
        {
            // For example, the name "Watch" gives snapshot(Watch).xml in the MyDocuments folder.
            return Path.Combine(PathConstants.MyDocuments, "snapshot(" + name + ").xml");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Interval = new Intervals
            {
                Hours = (int)numHours.Value,
                Minutes = (int)numMinutes.Value,
                Seconds = (int)numSeconds.Value,
                Milliseconds = (int)numMilliseconds.Value
            };
            try
            {
                Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);
                // FileMode.Create replaces any earlier file for this name.
                using (var stream = new FileStream(GetFilePath(_name), FileMode.Create))
                    new XmlSerializer(typeof(Intervals)).Serialize(stream, Interval);
            }
            catch (Exception ex)
            {
                // Write failures are only logged; Interval still holds the new values for the
                // caller.
                frmMain.GInstance?.WriteOutput(ex);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private NumericUpDown AddField(string text, int maximum, int top)
        {
            Controls.Add(new Label { Text = text, Location = new Point(12, top + 2), Size = new Size(90, 18) });
            // Each label sits 2 pixels below its field's top, and callers step top by 28 so the
            // rows don't overlap.
            var field = new NumericUpDown { Location = new Point(108, top), Size = new Size(80, 20), Maximum = maximum };
            Controls.Add(field);
            return field;
        }

        private void InitializeComponent()
        {
            components = new Container();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            numHours = AddField("Hours", 23, 12);
            numMinutes = AddField("Minutes", 59, 40);
            numSeconds = AddField("Seconds", 59, 68);
            numMilliseconds = AddField("Milliseconds", 999, 96);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(32, 132);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(113, 132);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // SnapshotTimeouts
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(200, 168);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SnapshotTimeouts";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Snapshot Updating";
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
