/*
 * A dialog for creating or editing a scheduled event. The user sets a name, a time frame (interval
 * and periodicity) and one of three run modes: a simple run, an auto refresh by interval and/or
 * time of day, or a run after another event. An Excel template can also be chosen when a custodian
 * name is supplied. Each constructor first calls Init, which builds the controls and lists the
 * other scheduler events; it then loads an existing schedule or locks a given time frame, and
 * fetches templates from the service. On OK, GetCurrentSelection validates the input, calls
 * RefreshAutoRefreshSelection to copy control values into a private EventSchedule, and builds a
 * new EventSchedule that btnOk_Click stores in Result after confirmation. Periodicity values map
 * to combo indexes with an offset of 2 in both directions.
 */
using M4.FormulasService;
using M4.M4Components.Portfolio_Panel.Helpers;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
    public class frmScheduleSetup : RadForm
    {
        /// <summary>
        /// Stays null unless btnOk_Click gets a validated selection and the user confirms it, so
        /// callers should check it for null after the dialog closes.
        /// </summary>
        public EventSchedule Result;

        /// <summary>
        /// Takes the name of the caller's selection in the editing constructor. Init compares against
        /// its EventName, so it must never be null.
        /// </summary>
        private readonly EventSchedule _currentAutoRefreshSelection = new EventSchedule();
        /// <summary>
        /// Copied into TimeFrame.Editable of the result. It is false when a time frame was passed
        /// to the constructor or the loaded one is not editable, matching the disabled time frame
        /// controls.
        /// </summary>
        private bool _canEditTF = true;
        /// <summary>
        /// Taken from the incoming time frame's Auto and written unchanged into the result; no
        /// control shows or changes it.
        /// </summary>
        private bool _adaptiveTf;
        /// <summary>
        /// Set only when a custodian name was given, and written to the result together with
        /// TemplateId.
        /// </summary>
        private string _custodianName;
        /// <summary>
        /// Designer container that owns toolTip1; released in Dispose.
        /// </summary>
        private IContainer components;
        private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        /// <summary>
        /// Auto refresh interval, read only when both Auto Refresh and Interval are checked; the
        /// designer sets its minimum to 1.
        /// </summary>
        private RadSpinEditor txtAutoBarInterval;
        private RadCheckBox chbInterval;
        private RadDropDownList cmbAutoPeriodicity;
        private RadCheckBox chbAutoRefresh;
        private RadCheckBox chbTimeOfDay;
        private RadCheckBox chbSimpleRun;
        private RadDateTimePicker dtpTimeOfDay;
        private RadButton btnCancel;
        private RadButton btnOk;
        private ToolTip toolTip1;
        private RadTextBox txbName;
        private RadLabel radLabel1;
        /// <summary>
        /// Time frame interval, read on every save even when disabled, so a locked value passes
        /// through unchanged.
        /// </summary>
        private RadSpinEditor tbTFInterval;
        private RadDropDownList cmbTFPeriodicity;
        private RadLabel radLabel2;
        private RadCheckBox chbAfterEvent;
        /// <summary>
        /// Filled by Init with every scheduler event name except the one being edited.
        /// </summary>
        private RadDropDownList cmbEvents;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Each item holds a template name as text and its Id as value; filled only by
        /// AddTemplates.
        /// </summary>
        private RadDropDownList cmbTemplates;
        private RadLabel lblTemplate;

        /// <summary>
        /// Editing constructor: loads an existing schedule into the controls; the caller's object
        /// itself is never written to.
        /// </summary>
        public frmScheduleSetup(EventSchedule selection)
        {
            if (selection != null)
            {
                // Must be assigned before Init(), so that Init leaves the edited event out of
                // cmbEvents and an event cannot be set to run after itself.
                _currentAutoRefreshSelection = new EventSchedule { EventName = selection.EventName };
                Init();        
                if (!string.IsNullOrEmpty(selection.CustodianName))
                {
                    _custodianName = selection.CustodianName;
                    AddTemplates(selection.CustodianName);
                    // If no template has the stored TemplateId, FirstOrDefault gives null, nothing
                    // is selected, and GetCurrentSelection then asks for a template.
                    cmbTemplates.SelectedItem = cmbTemplates.Items.FirstOrDefault(x => (int)x.Value == selection.TemplateId);
                }
                else
                {
                    // Hidden template controls make GetCurrentSelection skip the template check
                    // and leave TemplateId and CustodianName unset on the result.
                    lblTemplate.Visible = false;
                    cmbTemplates.Visible = false;
                }
                // Must run after Init(), which resets the run-mode checkboxes to Simple Run.
                LoadSelectionIntoControls(selection);
            }
            else
            {
                Init();
            }
        }

        /// <summary>
        /// Constructor for a new event. Both arguments are optional; a time frame fixes and locks
        /// the time frame controls, and a custodian name turns on template selection.
        /// </summary>
        public frmScheduleSetup(TimeFrame timeframe = null, string custodianName = null)
        {
            Init();

            if (timeframe != null)
            {
                tbTFInterval.Enabled = false;
                cmbTFPeriodicity.Enabled = false;
                _canEditTF = false;
                _adaptiveTf = timeframe.Auto;
                tbTFInterval.Value = timeframe.Interval;
                // Overrides the index 0 that Init() selects. The combo holds Minutely, Hourly,
                // Daily, Weekly at 0..3, so a periodicity value of 2 maps to index 0 (Minutely)
                // and 5 maps to index 3 (Weekly).
                cmbTFPeriodicity.SelectedIndex = (int)timeframe.Periodicity - 2;
            }
            
            // Same template handling as in the editing constructor, but with no template
            // preselected.
            if (!string.IsNullOrEmpty(custodianName))
            {
                _custodianName = custodianName;
                AddTemplates(custodianName);
            }
            else
            {
                lblTemplate.Visible = false;
                cmbTemplates.Visible = false;
            }
        }

        /// <summary>
        /// Every constructor calls this first, because it creates the controls that all later steps
        /// read and write.
        /// </summary>
        private void Init()
        {
            this.InitializeComponent();
            this.FormElement.TitleBar.TitlePrimitive.ForeColor = System.Drawing.Color.White;
            Icon = IconHelper.ProgramIcon;

            // Names equal to _currentAutoRefreshSelection.EventName are skipped; when editing,
            // that is the edited event's name.
            foreach (var eventName in ctlScheduler.GInstance.GetEventNames())
            {
                if (_currentAutoRefreshSelection.EventName != eventName)
                {
                    cmbEvents.Items.Add(eventName);
                }
            }

            chbSimpleRun.Checked = true;
            chbAutoRefresh.Checked = false;
            chbAfterEvent.Checked = false;
            // Called directly because setting Checked to false when it is already false raises no
            // event, and chbInterval and chbTimeOfDay would stay enabled.
            chbAutoRefresh_CheckedChanged(null, null);

            // Both periodicity combos start at index 0 (Minutely), which the loading code may
            // later override.
            cmbAutoPeriodicity.SelectedIndex = 0;
            cmbTFPeriodicity.SelectedIndex = 0;
            // Midnight of today replaces the designer's fixed time.
            dtpTimeOfDay.Value = DateTime.Now.Date;
        }

        /// <summary>
        /// Asks the service for the custodian's templates as XML bytes, deserializes them into a
        /// List of Template and appends one combo item per template.
        /// </summary>
        private void AddTemplates(string custodianName)
        {
            byte[] excelTemplates;
            using (var client = new Service())
            {

                // This is a blocking remote call made from the constructor. Any exception from it
                // or from the deserialization escapes the constructor.
                excelTemplates = client.GetTemplatesExcel(frmMain.GInstance.UserDataBaseName, custodianName, false);

            }
            
            // With null, the combo stays visible and empty, so the template check in
            // GetCurrentSelection cannot pass.
            if (excelTemplates != null)
            {
                using (var excelTemplatesStream = new MemoryStream(excelTemplates))
                {
                    excelTemplatesStream.Position = 0;
                    // The payload must be XML for a List of Template; any other shape makes
                    // Deserialize throw, and the exception escapes the constructor.
                    XmlSerializer deserialzer = new XmlSerializer(typeof(System.Collections.Generic.List<Template>));
                    var templates = (System.Collections.Generic.List<Template>)deserialzer.Deserialize(excelTemplatesStream);
                    foreach (var template in templates)
                    {
                        // Each item's Value is the template Id boxed as int, which the (int) casts
                        // in the constructor and in GetCurrentSelection rely on.
                        cmbTemplates.Items.Add(new RadListDataItem(template.Name,template.Id));
                    }
                }
            }
        }

        /// <summary>
        /// Fills the controls from a saved schedule, marshalling to the UI thread first if needed.
        /// Setting a run-mode checkbox fires its handler, which unchecks the other modes.
        /// </summary>
        private void LoadSelectionIntoControls(EventSchedule selection)
        {
            // Any exception while filling the controls is swallowed, which can leave the form
            // partly loaded.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<EventSchedule>(LoadSelectionIntoControls), selection);
                }
                catch (Exception) { }
            }
            else if (selection != null)
            {
                try
                {
                    txbName.Text = selection.EventName;
                    tbTFInterval.Text = selection.TimeFrame.Interval.ToString();
                    cmbTFPeriodicity.SelectedIndex = (int)selection.TimeFrame.Periodicity - 2;

                    // A non-editable saved time frame locks the controls the same way the time
                    // frame constructor does.
                    if (!selection.TimeFrame.Editable)
                    {
                        tbTFInterval.Enabled = false;
                        cmbTFPeriodicity.Enabled = false;
                        _canEditTF = false;
                    }
                    
                    _adaptiveTf = selection.TimeFrame.Auto;

                    if (selection.Interval != null)
                    {
                        //The possible combinations are: Interval and Periodicity are nullable, 
                        //Time, and RunAfterEvent all are not only when one of them is non-null 
                        //all others are null.
                        chbAutoRefresh.Checked = chbInterval.Checked = true;
                        // The chained assignment above sets chbInterval first and chbAutoRefresh
                        // second. Checking Auto Refresh fires its handler, which unchecks Simple
                        // Run and enables both sub-options.
                        txtAutoBarInterval.Value = selection.Interval.Value;

                        if (selection.Periodicity != null)
                        {
                            // If Periodicity is null, the index 0 (Minutely) set by Init stays.
                            cmbAutoPeriodicity.SelectedIndex = (int)selection.Periodicity.Value - 2;
                        }
                    }
                    else if (selection.Time != null)
                    {
                        // Same chained order as the Interval branch, but it checks the Time of Day
                        // sub-option and loads the stored time.
                        chbAutoRefresh.Checked = chbTimeOfDay.Checked = true;
                        dtpTimeOfDay.Value = selection.Time.Value;
                    }
                    else if (!string.IsNullOrEmpty(selection.RunAfterEvent))
                    {
                        chbAfterEvent.Checked = true;
                        // If RunAfterEvent names an event that is not in cmbEvents, nothing is
                        // selected, and GetCurrentSelection then asks for a choice.
                        cmbEvents.SelectedItem = cmbEvents.Items.FirstOrDefault(i => i.Text == selection.RunAfterEvent);
                    }
                    else
                    {
                        chbSimpleRun.Checked = true;
                    }
                }
                catch (Exception) { }
            }
            else
            {
                chbSimpleRun.Checked = true;
            }
        }

        /// <summary>
        /// The three run modes are mutually exclusive. Unchecking another box re-enters its
        /// handler, which changes nothing more because that box is now unchecked.
        /// </summary>
        private void chbSimpleRun_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking Simple Run on its own reaches CheckForNothingChecked with all three boxes
            // clear, which checks it again. The box can only be cleared by checking another mode.
            if (chbSimpleRun.Checked)
            {
                if (chbAutoRefresh.Checked)
                {
                    chbAutoRefresh.Checked = false;
                }
                if (chbAfterEvent.Checked)
                {
                    chbAfterEvent.Checked = false;
                }
            }
            CheckForNothingChecked();
        }

        /// <summary>
        /// Init also calls this directly with null arguments; neither argument is read.
        /// </summary>
        private void chbAutoRefresh_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAutoRefresh.Checked)
            {
                if (chbSimpleRun.Checked)
                {
                    chbSimpleRun.Checked = false;
                }
                if (chbAfterEvent.Checked)
                {
                    chbAfterEvent.Checked = false;
                }
            }
            // The sub-options are enabled only under Auto Refresh. Their Checked state is left as
            // it is.
            chbInterval.Enabled = chbAutoRefresh.Checked;
            chbTimeOfDay.Enabled = chbAutoRefresh.Checked;
            CheckForNothingChecked();
        }

        /// <summary>
        /// Wired to CheckStateChanged in the designer, like the other two run-mode handlers.
        /// </summary>
        private void chbAfterEvent_CheckStateChanged(object sender, EventArgs e)
        {
            if (chbAfterEvent.Checked)
            {
                if (chbSimpleRun.Checked)
                {
                    chbSimpleRun.Checked = false;
                }
                if (chbAutoRefresh.Checked)
                {
                    chbAutoRefresh.Checked = false;
                }
            }
            CheckForNothingChecked();
        }

        private void CheckForNothingChecked()
        {
            // Guarantees that one run mode is always checked. Unchecking the only checked box
            // re-checks Simple Run.
            if (!chbAfterEvent.Checked && !chbSimpleRun.Checked && !chbAutoRefresh.Checked)
            {
                chbSimpleRun.Checked = true;
            }
        }

        /// <summary>
        /// Returns null and shows a message box if any check fails or an exception occurs. Each
        /// failing check overwrites the previous message, so only the last one is shown.
        /// </summary>
        public EventSchedule GetCurrentSelection()
        {
            // An empty or whitespace error string means every check so far has passed.
            var error = "";
            EventSchedule result = null;
            try
            {
                // A whitespace-only name is rejected. Otherwise the text is used exactly as typed,
                // untrimmed, in the duplicate check and in the result.
                if (string.IsNullOrWhiteSpace(txbName.Text))
                {
                    error = "Event Name can't be empty!";
                }
                // Editing may keep the event's own name, but any other existing name is rejected.
                if (ctlScheduler.GInstance.GetEventNames().Contains(txbName.Text) && (_currentAutoRefreshSelection.EventName != txbName.Text))
                {
                    error = "Event with such name already exist!";
                }
                // After Event needs a chosen event, because the result reads
                // cmbEvents.SelectedItem.Text.
                if (chbAfterEvent.Checked && cmbEvents.SelectedItem == null)
                {
                    error = "Please select Event Name in events combobox!";
                }
                // The template check applies only while the template combo is visible, which
                // depends on a custodian name having been given.
                if (cmbTemplates.Visible && cmbTemplates.SelectedIndex == -1)
                {
                    error = "Please select template in combobox";
                }

                if (string.IsNullOrWhiteSpace(error))
                {        
                    // Must run before the result is built, because the result copies Interval,
                    // Periodicity, Time and TimeFrame from the field this call fills.
                    RefreshAutoRefreshSelection();

                    // Interval, Periodicity and Time come from the field
                    // RefreshAutoRefreshSelection just filled; Editable and Auto come from the
                    // form's own flags.
                    result = new EventSchedule()
                    {
                        Interval = _currentAutoRefreshSelection.Interval,
                        Periodicity = _currentAutoRefreshSelection.Periodicity,
                        Time = _currentAutoRefreshSelection.Time,

                        EventName = txbName.Text,
                        TimeFrame = new TimeFrame()
                        {
                            Periodicity = _currentAutoRefreshSelection.TimeFrame.Periodicity,
                            Interval = _currentAutoRefreshSelection.TimeFrame.Interval,
                            Editable = _canEditTF,
                            Auto = _adaptiveTf,
                        },

                        RunAfterEvent = chbAfterEvent.Checked ? cmbEvents.SelectedItem.Text : null,
                        
                    };

                    if (cmbTemplates.Visible)
                    {
                        // The cast relies on AddTemplates having stored each template Id as a
                        // boxed int.
                        result.TemplateId = (int)cmbTemplates.SelectedItem.Value;
                        result.CustodianName = _custodianName;
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, becomes the message shown below.
                error = ex.ToString();
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(error))
                {
                    // Shown from finally, so the user sees a validation message and an exception
                    // message the same way.
                    RadMessageBox.Show(error, "Error:", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes into _currentAutoRefreshSelection, never the caller's object, so an edited
        /// schedule stays as it was until the caller takes Result after the user confirms the save.
        /// </summary>
        public void RefreshAutoRefreshSelection()
        {
            // Marshals the call to the UI thread; any exception thrown there is discarded.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(RefreshAutoRefreshSelection));
                }
                catch (Exception) { }
            }
            else
            {
                if (chbAutoRefresh.Checked && chbInterval.Checked)
                {
                    // Inverse of the index mapping used on load. For example, Daily at index 2
                    // becomes periodicity value 4.
                    var autoRefreshPeriodicity = (ManagerPeriodicity)(cmbAutoPeriodicity.SelectedIndex + 2);

                    // The (int) cast drops any fractional part of the spin editor's decimal value.
                    _currentAutoRefreshSelection.Interval = (int)txtAutoBarInterval.Value;
                    _currentAutoRefreshSelection.Periodicity = autoRefreshPeriodicity;
                }

                // The time frame is rebuilt from the controls even when they are disabled. For
                // example, Hourly at index 1 becomes periodicity value 3, and a passed-in Minutely
                // time frame comes back as value 2.
                var interval = (int)tbTFInterval.Value;
                var periodicity = (ManagerPeriodicity)(cmbTFPeriodicity.SelectedIndex + 2);
                
                // Only interval and periodicity are passed here; GetCurrentSelection sets Editable
                // and Auto when it copies this time frame.
                _currentAutoRefreshSelection.TimeFrame = new TimeFrame(interval, periodicity);

                // Interval and Periodicity are always either both set or both null, and set
                // only under Auto Refresh.
                if (!(chbAutoRefresh.Checked && chbInterval.Checked))
                {
                    // Clears values that a previous call left in the field when the Interval
                    // option is now off.
                    _currentAutoRefreshSelection.Interval = null;
                    _currentAutoRefreshSelection.Periodicity = null;
                }

                // Time is set independently of Interval, so both can be filled when both
                // sub-options are checked under Auto Refresh.
                if (chbAutoRefresh.Checked && chbTimeOfDay.Checked)
                {
                    _currentAutoRefreshSelection.Time = dtpTimeOfDay.Value;
                }
                else
                {
                    _currentAutoRefreshSelection.Time = null;
                }
            }
        }

        /// <summary>
        /// Empty Load handler wired in the designer; all setup happens in the constructors.
        /// </summary>
        private void frmPorfolioSetup_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets no DialogResult; on success it stores Result and closes the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var result = GetCurrentSelection();
            // Result is set only after validation passes and the user confirms. Otherwise the
            // dialog stays open with Result unchanged.
            if (result != null && RadMessageBox.Show("Save Changes?", "Confirmation", MessageBoxButtons.OKCancel,
                        RadMessageIcon.Question).IsOk())
            {
                Result = result;
                Close();
            }
        }

        /// <summary>
        /// Ignores senders that are not a RadDropDownList.
        /// </summary>
        public void ddlSetNullText_PopupClosing(object sender, RadPopupClosingEventArgs args)
        {
            var ddl = sender as RadDropDownList;
            // Shows the NullText prompt again when the popup closes with no text.
            if (ddl != null && string.IsNullOrEmpty(ddl.Text))
            {
                ddl.Text = ddl.NullText;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent has not run, so the check avoids
            // disposing a missing container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.RadListDataItem radListDataItem1 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem2 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem3 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem4 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem5 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem6 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem7 = new Telerik.WinControls.UI.RadListDataItem();
            Telerik.WinControls.UI.RadListDataItem radListDataItem8 = new Telerik.WinControls.UI.RadListDataItem();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            this.txtAutoBarInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.chbInterval = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbAutoPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.chbAutoRefresh = new Telerik.WinControls.UI.RadCheckBox();
            this.chbTimeOfDay = new Telerik.WinControls.UI.RadCheckBox();
            this.chbSimpleRun = new Telerik.WinControls.UI.RadCheckBox();
            this.dtpTimeOfDay = new Telerik.WinControls.UI.RadDateTimePicker();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnOk = new Telerik.WinControls.UI.RadButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txbName = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.tbTFInterval = new Telerik.WinControls.UI.RadSpinEditor();
            this.cmbTFPeriodicity = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.chbAfterEvent = new Telerik.WinControls.UI.RadCheckBox();
            this.cmbEvents = new Telerik.WinControls.UI.RadDropDownList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTemplates = new Telerik.WinControls.UI.RadDropDownList();
            this.lblTemplate = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtAutoBarInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAutoPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAutoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbTimeOfDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSimpleRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTimeOfDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTFInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTFPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAfterEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEvents)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAutoBarInterval
            // 
            this.txtAutoBarInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAutoBarInterval.Location = new System.Drawing.Point(3, 3);
            this.txtAutoBarInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtAutoBarInterval.MinimumSize = new System.Drawing.Size(0, 24);
            this.txtAutoBarInterval.Name = "txtAutoBarInterval";
            this.txtAutoBarInterval.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtAutoBarInterval.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.txtAutoBarInterval.Size = new System.Drawing.Size(148, 24);
            this.txtAutoBarInterval.TabIndex = 32;
            this.txtAutoBarInterval.TabStop = false;
            this.txtAutoBarInterval.ThemeName = "VisualStudio2012Dark";
            this.txtAutoBarInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chbInterval
            // 
            this.chbInterval.Location = new System.Drawing.Point(12, 127);
            this.chbInterval.Name = "chbInterval";
            this.chbInterval.Size = new System.Drawing.Size(60, 18);
            this.chbInterval.TabIndex = 31;
            this.chbInterval.Text = "Interval";
            this.chbInterval.ThemeName = "VisualStudio2012Dark";
            // 
            // cmbAutoPeriodicity
            // 
            this.cmbAutoPeriodicity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbAutoPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem1.Text = "Minutely";
            radListDataItem2.Text = "Hourly";
            radListDataItem3.Text = "Daily";
            radListDataItem4.Text = "Weekly";
            this.cmbAutoPeriodicity.Items.Add(radListDataItem1);
            this.cmbAutoPeriodicity.Items.Add(radListDataItem2);
            this.cmbAutoPeriodicity.Items.Add(radListDataItem3);
            this.cmbAutoPeriodicity.Items.Add(radListDataItem4);
            this.cmbAutoPeriodicity.Location = new System.Drawing.Point(157, 3);
            this.cmbAutoPeriodicity.Name = "cmbAutoPeriodicity";
            this.cmbAutoPeriodicity.NullText = "Periodicity";
            this.cmbAutoPeriodicity.SelectNextOnDoubleClick = true;
            this.cmbAutoPeriodicity.Size = new System.Drawing.Size(149, 24);
            this.cmbAutoPeriodicity.TabIndex = 33;
            this.cmbAutoPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // chbAutoRefresh
            // 
            this.chbAutoRefresh.Location = new System.Drawing.Point(12, 103);
            this.chbAutoRefresh.Name = "chbAutoRefresh";
            this.chbAutoRefresh.Size = new System.Drawing.Size(88, 18);
            this.chbAutoRefresh.TabIndex = 30;
            this.chbAutoRefresh.Text = "Auto Refresh";
            this.chbAutoRefresh.ThemeName = "VisualStudio2012Dark";
            this.chbAutoRefresh.CheckStateChanged += new System.EventHandler(this.chbAutoRefresh_CheckedChanged);
            // 
            // chbTimeOfDay
            // 
            this.chbTimeOfDay.Location = new System.Drawing.Point(12, 161);
            this.chbTimeOfDay.Name = "chbTimeOfDay";
            this.chbTimeOfDay.Size = new System.Drawing.Size(83, 18);
            this.chbTimeOfDay.TabIndex = 34;
            this.chbTimeOfDay.Text = "Time of Day";
            this.chbTimeOfDay.ThemeName = "VisualStudio2012Dark";
            // 
            // chbSimpleRun
            // 
            this.chbSimpleRun.Location = new System.Drawing.Point(12, 79);
            this.chbSimpleRun.Name = "chbSimpleRun";
            this.chbSimpleRun.Size = new System.Drawing.Size(80, 18);
            this.chbSimpleRun.TabIndex = 29;
            this.chbSimpleRun.Text = "Simple Run";
            this.chbSimpleRun.ThemeName = "VisualStudio2012Dark";
            this.chbSimpleRun.CheckStateChanged += new System.EventHandler(this.chbSimpleRun_CheckedChanged);
            // 
            // dtpTimeOfDay
            // 
            this.dtpTimeOfDay.CustomFormat = "hh:mm:ss ";
            this.dtpTimeOfDay.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpTimeOfDay.Location = new System.Drawing.Point(98, 160);
            this.dtpTimeOfDay.MinimumSize = new System.Drawing.Size(0, 24);
            this.dtpTimeOfDay.Name = "dtpTimeOfDay";
            this.dtpTimeOfDay.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.dtpTimeOfDay.ShowUpDown = true;
            this.dtpTimeOfDay.Size = new System.Drawing.Size(151, 24);
            this.dtpTimeOfDay.TabIndex = 35;
            this.dtpTimeOfDay.TabStop = false;
            this.dtpTimeOfDay.Text = "12:17:29";
            this.dtpTimeOfDay.ThemeName = "VisualStudio2012Dark";
            this.dtpTimeOfDay.Value = new System.DateTime(2018, 3, 22, 12, 17, 29, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(297, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 24);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ThemeName = "VisualStudio2012Dark";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(181, 264);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 24);
            this.btnOk.TabIndex = 43;
            this.btnOk.Text = "OK";
            this.btnOk.ThemeName = "VisualStudio2012Dark";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // txbName
            // 
            this.txbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txbName.Location = new System.Drawing.Point(98, 11);
            this.txbName.Name = "txbName";
            this.txbName.Size = new System.Drawing.Size(309, 24);
            this.txbName.TabIndex = 44;
            this.txbName.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(67, 18);
            this.radLabel1.TabIndex = 45;
            this.radLabel1.Text = "Event Name";
            this.radLabel1.ThemeName = "VisualStudio2012Dark";
            // 
            // tbTFInterval
            // 
            this.tbTFInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTFInterval.Location = new System.Drawing.Point(3, 3);
            this.tbTFInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbTFInterval.MinimumSize = new System.Drawing.Size(0, 24);
            this.tbTFInterval.Name = "tbTFInterval";
            this.tbTFInterval.NullableValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbTFInterval.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.tbTFInterval.Size = new System.Drawing.Size(148, 24);
            this.tbTFInterval.TabIndex = 46;
            this.tbTFInterval.TabStop = false;
            this.tbTFInterval.ThemeName = "VisualStudio2012Dark";
            this.tbTFInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbTFPeriodicity
            // 
            this.cmbTFPeriodicity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTFPeriodicity.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            radListDataItem5.Text = "Minutely";
            radListDataItem6.Text = "Hourly";
            radListDataItem7.Text = "Daily";
            radListDataItem8.Text = "Weekly";
            this.cmbTFPeriodicity.Items.Add(radListDataItem5);
            this.cmbTFPeriodicity.Items.Add(radListDataItem6);
            this.cmbTFPeriodicity.Items.Add(radListDataItem7);
            this.cmbTFPeriodicity.Items.Add(radListDataItem8);
            this.cmbTFPeriodicity.Location = new System.Drawing.Point(157, 3);
            this.cmbTFPeriodicity.Name = "cmbTFPeriodicity";
            this.cmbTFPeriodicity.NullText = "Periodicity";
            this.cmbTFPeriodicity.Size = new System.Drawing.Size(149, 24);
            this.cmbTFPeriodicity.TabIndex = 47;
            this.cmbTFPeriodicity.ThemeName = "VisualStudio2012Dark";
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new System.Drawing.Point(12, 45);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new System.Drawing.Size(65, 18);
            this.radLabel2.TabIndex = 48;
            this.radLabel2.Text = "Time Frame";
            this.radLabel2.ThemeName = "VisualStudio2012Dark";
            // 
            // chbAfterEvent
            // 
            this.chbAfterEvent.Location = new System.Drawing.Point(12, 198);
            this.chbAfterEvent.Name = "chbAfterEvent";
            this.chbAfterEvent.Size = new System.Drawing.Size(78, 18);
            this.chbAfterEvent.TabIndex = 49;
            this.chbAfterEvent.Text = "After Event";
            this.chbAfterEvent.ThemeName = "VisualStudio2012Dark";
            this.chbAfterEvent.CheckStateChanged += new System.EventHandler(this.chbAfterEvent_CheckStateChanged);
            // 
            // cmbEvents
            // 
            this.cmbEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbEvents.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbEvents.Location = new System.Drawing.Point(98, 196);
            this.cmbEvents.Name = "cmbEvents";
            this.cmbEvents.NullText = "Periodicity";
            this.cmbEvents.Size = new System.Drawing.Size(309, 24);
            this.cmbEvents.TabIndex = 50;
            this.cmbEvents.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tbTFInterval, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbTFPeriodicity, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(98, 41);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(309, 31);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.txtAutoBarInterval, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbAutoPeriodicity, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(98, 123);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(309, 31);
            this.tableLayoutPanel2.TabIndex = 52;
            // 
            // cmbTemplates
            // 
            this.cmbTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplates.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cmbTemplates.Location = new System.Drawing.Point(98, 226);
            this.cmbTemplates.Name = "cmbTemplates";
            this.cmbTemplates.NullText = "Periodicity";
            this.cmbTemplates.Size = new System.Drawing.Size(309, 24);
            this.cmbTemplates.TabIndex = 53;
            this.cmbTemplates.ThemeName = "VisualStudio2012Dark";
            // 
            // lblTemplate
            // 
            this.lblTemplate.Location = new System.Drawing.Point(19, 226);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(53, 18);
            this.lblTemplate.TabIndex = 54;
            this.lblTemplate.Text = "Template";
            this.lblTemplate.ThemeName = "VisualStudio2012Dark";
            // 
            // frmScheduleSetup
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 300);
            this.Controls.Add(this.lblTemplate);
            this.Controls.Add(this.cmbTemplates);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.chbAfterEvent);
            this.Controls.Add(this.cmbEvents);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.txbName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chbInterval);
            this.Controls.Add(this.chbAutoRefresh);
            this.Controls.Add(this.chbTimeOfDay);
            this.Controls.Add(this.chbSimpleRun);
            this.Controls.Add(this.dtpTimeOfDay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmScheduleSetup";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Run Event";
            this.ThemeName = "VisualStudio2012Dark";
            this.Load += new System.EventHandler(this.frmPorfolioSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtAutoBarInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAutoPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAutoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbTimeOfDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbSimpleRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTimeOfDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTFInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTFPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbAfterEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEvents)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
