/*
 * A fixed dialog around a single-selection month calendar. Clicking a day stores its date in
 * _selectDay. OK and Cancel only set DialogResult and close, so the caller reads SelectDay after
 * checking the result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace M4.Forms.Data_input_forms
{
    /// <summary>
    /// Picks one day on a calendar. SelectDay is 1900-01-01 until a day is given or clicked, which
    /// callers take as "no day chosen".
    /// </summary>
    public class frmCalendar : RadForm
    {
        private static readonly DateTime NoDay = new DateTime(1900, 1, 1);
        private DateTime _selectDay = NoDay;

        private IContainer components;
        private MonthCalendar calendar;
        private RadButton btnOk;
        private RadButton btnCancel;

        public frmCalendar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen day; setting it shows that day on the calendar.
        /// </summary>
        public DateTime SelectDay
        {
            get { return _selectDay; }
            set
            {
                _selectDay = value;
                // MonthCalendar.SetDate throws for a date outside MinDate..MaxDate. So an
                // out-of-range value is still stored and returned by SelectDay, while the calendar
                // goes on showing another day.
                if (value >= calendar.MinDate && value <= calendar.MaxDate)
                    calendar.SetDate(value);
            }
        }

        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Only the date part of the range start is kept. With MaxSelectionCount 1, start and
            // end are the same day.
            _selectDay = e.Start.Date;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not undo a clicked day. _selectDay keeps it, so callers must check
            // DialogResult rather than trust SelectDay.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            components = new Container();
            calendar = new MonthCalendar();
            btnOk = new RadButton();
            btnCancel = new RadButton();
            SuspendLayout();
            // 
            // calendar
            // 
            calendar.Location = new Point(12, 12);
            calendar.MaxSelectionCount = 1;
            calendar.Name = "calendar";
            calendar.DateSelected += new DateRangeEventHandler(calendar_DateSelected);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(12, 180);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 24);
            btnOk.Text = "OK";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(93, 180);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // frmCalendar
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(250, 216);
            Controls.Add(calendar);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCalendar";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Calendar";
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
