/*
 * Shows scheduled tasks in a grid with one row per SchedulerEvent, keyed by event name in
 * SchedulerEvents, and runs them by hand or on a timer. AddEvent and EditEvent fill the rows, and
 * for auto-refresh schedules they register an AutorunInfo in AutoRunEvents and turn on a 10-second
 * timer. The timer handler collects due events and hands them to RunEvent, which adds a progress
 * bar and calls Run. Running events report back through UpdateRunningGridData, which fills the
 * Last Run and Result cells. Most methods re-invoke themselves on the UI thread when
 * InvokeRequired and log any exception from that call.
 */
using CommonObjects;
using CutomUI;
using CustomUi.Components;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace M4
{
	public partial class ctlScheduler : M4Component
	{
		/// <summary>
		/// Keyed by EventName and also used as a lock object, so Add throws on a second event with
		/// the same name.
		/// </summary>
		private readonly Dictionary<string, SchedulerEvent> SchedulerEvents = new Dictionary<string, SchedulerEvent>();
		/// <summary>
		/// Holds only auto-refresh events, under the same key as SchedulerEvents. The timer is
		/// enabled when the first entry is added and disabled in DeleteFromSchedule when the count
		/// drops to zero.
		/// </summary>
		private readonly Dictionary<string, AutorunInfo> AutoRunEvents = new Dictionary<string, AutorunInfo>();

		private readonly frmMain _frmMain;

		private readonly IDataManager _dataManager;

		/// <summary>
		/// A System.Timers.Timer raises Elapsed on a pool thread, so its handler only picks due
		/// events and leaves UI work to RunEvent's marshalling.
		/// </summary>
		private readonly System.Timers.Timer _checkForTime;

		/// <summary>
		/// A blank image used in the Data Provider cell when there is no feed logo to show.
		/// </summary>
		private Image _emptyImage = new Bitmap(16, 16);

		/// <summary>
		/// Holds the most recently constructed instance; it is set first thing in the constructor.
		/// </summary>
		public static ctlScheduler GInstance;

		private System.ComponentModel.IContainer components = null;
		private RsSchedulerGridView grdScheduler;
		private System.Windows.Forms.ImageList imgLstManageButtons;
		private Telerik.WinControls.Themes.VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.FlowLayoutPanel flpProgressBars;
		private Telerik.WinControls.UI.RadPanel radPanel;

		public ctlScheduler(frmMain frmMain, IDataManager dataManager)
		{
			GInstance = this;
			_frmMain = frmMain;
			_dataManager = dataManager;
			InitializeComponent();

			InitializeColumns();

			// Fires every 10 seconds. Time-of-day entries must match the current hour and minute,
			// so each minute is checked several times.
			_checkForTime = new System.Timers.Timer(10000);
			_checkForTime.Elapsed += checkForTime_Elapsed;
			_checkForTime.Enabled = false;
		}

		private void InitializeColumns()
		{
			// Each column's name is also its header text, and other methods look cells up by these
			// exact strings.
			GridViewTextBoxColumn GetNewColumn(string name, int width)
			{
				return new GridViewTextBoxColumn(name)
				{
					HeaderText = name,
					ReadOnly = true,
					TextAlignment = ContentAlignment.MiddleCenter,
					Width = width
				};
			}

			var Manage = new RsSchedulerManageColumn("Manage");
			Manage.HeaderText = "Manage";
			Manage.Width = 100;
			Manage.MinWidth = 100;
			var Event = GetNewColumn("Event Name", 100);

			var Type = GetNewColumn("Item Type", 100);

			var Name = GetNewColumn("Item Name", 100);

			var TimeFrame = GetNewColumn("Time Frame", 100);

			var Provider = GetNewColumn("Data Provider", 80);
			Provider.TextAlignment = ContentAlignment.MiddleLeft;

			var List = GetNewColumn("Instrument List", 100);
			var Schedule = GetNewColumn("Schedule", 100);

			var LastRun = GetNewColumn("Last Run", 100);

			var Result = GetNewColumn("Result", 80);

			// Order matters because some code uses indexes: EditEvent writes Cells[1], [4] and
			// [7]; CellFormatting checks columns 0 and 5; CellClick checks column 6, which is
			// Instrument List.
			grdScheduler.Columns.AddRange(new GridViewDataColumn[] {Manage, Event, Type, Name, TimeFrame, Provider, List, Schedule, LastRun, Result});
		}

		public List<string> GetEventNames()
		{
			lock (SchedulerEvents)
			{
				return SchedulerEvents.Keys.ToList();
			}
		}

		/// <summary>
		/// Opens the schedule dialog on the row's current ScheduleInfo. When the dialog returns a
		/// result, the schedule is replaced, the row's text is refreshed and the autorun entry is
		/// built again.
		/// </summary>
		public void EditEvent(GridViewRowInfo rowinfo)
		{

			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<GridViewRowInfo>(EditEvent), rowinfo);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				var eventInstance = rowinfo.Tag as SchedulerEvent;
				// The row's Tag must hold a SchedulerEvent, as set by AddEvent.
				var eventinfo = eventInstance.ScheduleEventInfo;

				var frm = new frmScheduleSetup(eventinfo.ScheduleInfo);
				frm.ShowDialog();

				if (frm.Result != null)
				{
					if (eventInstance.ComponentType == ComponentType.CustodialData)
					{
						(eventInstance as CustodialDataEvent).TemplateId = frm.Result.TemplateId.Value;
					}
					// The old autorun entry is removed first, because the Add below uses the same
					// name key and would throw. This also drops the entry when the new schedule no
					// longer auto-refreshes.
					if (eventinfo.ScheduleInfo != null && eventinfo.ScheduleInfo.IsAutoRefresh)
					{
						lock (AutoRunEvents)
						{
							AutoRunEvents.Remove(eventInstance.EventName);
						}
					}
					eventinfo.ScheduleInfo = frm.Result;
					rowinfo.Cells[1].Value = eventinfo.EventName;
					rowinfo.Cells[4].Value = eventinfo.ScheduleInfo.TimeFrame.ToString();
					rowinfo.Cells[7].Value = eventinfo.ScheduleInfo != null ? eventinfo.ScheduleInfo.ToString() : "Not Available";
					_frmMain.WriteOutput("Portfolio " + eventinfo.ItemName + " added to scheduler", OutputIcon.Info, OutputType.Messages);

					if (eventinfo.ScheduleInfo != null && eventinfo.ScheduleInfo.IsAutoRefresh)
					{
						// The next run is computed from the moment of the edit, so editing
						// restarts the schedule.
						AutorunInfo autorunInfo = new AutorunInfo(eventInstance);
						autorunInfo.CalculateNextRunTime(DateTime.Now);

						lock (AutoRunEvents)
						{
							AutoRunEvents.Add(eventInstance.EventName, autorunInfo);
						}

						if (!_checkForTime.Enabled)
						{
							_checkForTime.Enabled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// GetInstance builds the event from its info and is passed UpdateRunningGridData as its
		/// report callback. A null result adds nothing. The row and event are linked both ways,
		/// through Tag and Row.
		/// </summary>
		public void AddEvent(SchedulerEventInfo eventinfo)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<SchedulerEventInfo>(AddEvent), eventinfo);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				var ev = SchedulerEvent.GetInstance(eventinfo, _dataManager, UpdateRunningGridData);
				if (ev != null)
				{
					// Passes false when adding; DeleteFromSchedule passes true when removing.
					ev.Manager?.AddRemoveSchedulerComponent(eventinfo.ItemName, false);
					lock (SchedulerEvents)
					{
						// A duplicate event name throws here, before any row is created. When the
						// call was marshalled, Invoke rethrows it to the catch above, which logs
						// it.
						SchedulerEvents.Add(ev.EventName, ev);
					}
					var rowinfo = grdScheduler.Rows.AddNew();
					rowinfo.Tag = ev;
					ev.Row = rowinfo;
					// The Manage cell holds the ComponentType itself, and CellFormatting parses
					// its text to decide which buttons to show.
					rowinfo.Cells["Manage"].Value = eventinfo.ComponentType;
					rowinfo.Cells["Event Name"].Value = eventinfo.EventName;
					rowinfo.Cells["Item Type"].Value = eventinfo.ComponentType.GetDescription();
					rowinfo.Cells["Item Name"].Value = eventinfo.ItemName;
					rowinfo.Cells["Time Frame"].Value = eventinfo.ScheduleInfo.TimeFrame.ToString();
					// An empty feed key is shown as "Auto", which CellFormatting treats as having
					// no logo.
					rowinfo.Cells["Data Provider"].Value = string.IsNullOrEmpty(ev.FeedKey) ? "Auto" : ev.FeedKey;
					var cellInfo = rowinfo.Cells["Instrument List"];
					// Styled as a link; clicks on it are handled in grdScheduler_CellClick.
					cellInfo.Style.Font = new Font(grdScheduler.Font, FontStyle.Underline);
					cellInfo.Style.ForeColor = Color.DodgerBlue;
					rowinfo.Cells["Instrument List"].Value = "View Full Item List";
					rowinfo.Cells["Schedule"].Value = eventinfo.ScheduleInfo != null ? eventinfo.ScheduleInfo.ToString() : "Not Available";
					rowinfo.Cells["Last Run"].Value = eventinfo.LastRun;
					rowinfo.Cells["Result"].Value = "Stopped";

					_frmMain.WriteOutput("Portfolio " + eventinfo.ItemName + " added to scheduler", OutputIcon.Info, OutputType.Messages);

					if (eventinfo.ScheduleInfo != null && eventinfo.ScheduleInfo.IsAutoRefresh)
					{
						AutorunInfo autorunInfo = new AutorunInfo(ev);
						autorunInfo.CalculateNextRunTime(DateTime.Now);

						lock (AutoRunEvents)
						{
							AutoRunEvents.Add(ev.EventName, autorunInfo);
						}

						if (!_checkForTime.Enabled)
						{
							_checkForTime.Enabled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Called by events with their own name, often from worker threads. The row is found by
		/// scanning grid rows for a Tag with that EventName.
		/// </summary>
		public void UpdateRunningGridData(string eventName, string value, SchedulerColumns column)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<string, string, SchedulerColumns>(UpdateRunningGridData), eventName, value, column);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				GridViewRowInfo rowinfo = null;
				try
				{
					rowinfo = grdScheduler.Rows.FirstOrDefault(x => x.Tag is SchedulerEvent evv && evv.EventName == eventName);
				}
				catch (Exception ex)
				{
					_frmMain.WriteWarningOutput("Couldn't get a row. \r\n " + ex, OutputIcon.Warning, OutputType.Alerts);
				}
				if (rowinfo != null)
				{

					if (column == SchedulerColumns.LastRunColumn)
					{
						rowinfo.Cells["Last Run"].Value = value;
					}
					if (column == SchedulerColumns.ResultColumn)
					{
						var cell = rowinfo.Cells["Result"];

						if (cell != null)
						{

							string message = string.Empty;

							// An empty or whitespace value means success, "Abort" means the user
							// aborted, and any other text is an error. For example, the value
							// "timeout" for event X gives the cell "Failure" and the message
							// "Portfolio X Failure -  timeout". The raw value is kept in the
							// cell's Tag, which CellFormatting shows as the tooltip.
							if (string.IsNullOrWhiteSpace(value))
							{

								cell.Value = "Success";
								message = "Portfolio " + eventName + " successfully updated cache";
							}
							else
							{
								cell.Value = value == "Abort" ? "User Aborted" : "Failure";
								message = string.Format("Portfolio {0} {1} -  {2}", eventName, cell.Value, value);
							}
							_frmMain.WriteOutput(message, OutputIcon.Info, OutputType.Messages);
							cell.Tag = value;
						}
						else
						{
							_frmMain.WriteWarningOutput("Couldn't get a cell.", OutputIcon.Warning, OutputType.Alerts);
						}

						try
						{
							lock (SchedulerEvents)
							{
								// Once a result arrives, the finished event's progress bar is
								// taken off the panel and cleared.
								if (SchedulerEvents.ContainsKey(eventName))
								{
									var ev = SchedulerEvents[eventName];
									if (ev != null && ev.ProgressBar != null)
									{
										flpProgressBars.Controls.Remove(ev.ProgressBar);
										ev.ProgressBar = null;
									}
								}

								List<SchedulerEvent> evv = SchedulerEvents.Values.ToList().Where(x => x.IsRunning).ToList();
								foreach (var ev in evv)
								{
									RunEvent(ev);
								}
							}
						}
						catch(Exception ex)
						{
							_frmMain.WriteOutput(ex);
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies each event's ScheduleEventInfo under the lock, so it can be called from any
		/// thread.
		/// </summary>
		public List<SchedulerEventInfo> GetSaveData()
		{
			List<SchedulerEventInfo> eventsinfo = new List<SchedulerEventInfo>();
			lock (SchedulerEvents)
			{
				foreach (var schedulerEvent in SchedulerEvents.Values)
				{
					eventsinfo.Add(schedulerEvent.ScheduleEventInfo);
				}
			}
			return eventsinfo;
		}

		/// <summary>
		/// Interval entries are due whenever TimeToRun has passed, and RunEvent then computes their
		/// next time. A time-of-day entry runs only when the clock shows its hour and minute. It is
		/// then moved forward a day at a time until it lies in the future. For example, 09:30 today
		/// checked at 09:30:05 becomes 09:30 tomorrow. If checked at 10:00 instead, it waits until
		/// the clock next reads 09:30.
		/// </summary>
		private void checkForTime_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			var now = DateTime.Now;

			List<SchedulerEvent> runningEvents = new List<SchedulerEvent>();

			lock (AutoRunEvents)
			{
				// The snapshot is taken under the same lock, so its length equals
				// AutoRunEvents.Count in the loop.
				var items = AutoRunEvents.Values.ToList();

				for (int i = 0; i < AutoRunEvents.Count; i++)
				{
					var autorunInfo = items[i];
					if (autorunInfo.TimeToRun <= now)
					{
						if ((autorunInfo.IsTimeOfDay && now.Hour == autorunInfo.TimeToRun.Hour && now.Minute == autorunInfo.TimeToRun.Minute) || !autorunInfo.IsTimeOfDay)
						{
							if (autorunInfo.IsTimeOfDay)
							{
								while (autorunInfo.TimeToRun <= now)
								{
									autorunInfo.TimeToRun = autorunInfo.TimeToRun.AddDays(1);
								}
							}
							runningEvents.Add(autorunInfo.BoundEvent);
						}
					}
				}
			}

			// Events are run outside the lock, because RunEvent marshals to the UI thread and
			// takes the AutoRunEvents lock itself.
			foreach (var autorunevent in runningEvents)
			{
				RunEvent(autorunevent);
			}
		}

		/// <summary>
		/// Handles the Manage cell buttons. Rows whose Tag is not a SchedulerEvent are ignored.
		/// </summary>
		private void grdScheduler_ManageCellButtonClick(ManageButtonType buttonType, GridDataCellElement cell)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<ManageButtonType, GridDataCellElement>(grdScheduler_ManageCellButtonClick), buttonType, cell);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				var row = cell.RowElement.RowInfo;
				var eventInstance = row.Tag as SchedulerEvent;
				if (eventInstance != null)
				{
					switch (buttonType)
					{
						case ManageButtonType.View:
							ViewDataInGrid(eventInstance);
							break;
						case ManageButtonType.Delete:
							DeleteFromSchedule(eventInstance);
							break;
						case ManageButtonType.Abort:
							AbortTaskRunning(eventInstance);
							break;
						case ManageButtonType.Run:
							RunEvent(eventInstance);
							break;
						case ManageButtonType.Edit:
							EditEvent(row);
							break;
						default:
							throw new ArgumentOutOfRangeException("buttonType", buttonType, "ManageButtonType wrong int");
					}
				}
			}
		}

		/// <summary>
		/// Only RelativeStrength, MarketScanner and RelativeRotation have window collections; any
		/// other type gets the "does not support" warning. The user picks a window from a list
		/// labelled "&lt;component&gt; &lt;key&gt;". The window's LoadDataToGrid returns warning
		/// text, and an empty result activates that window.
		/// </summary>
		private void ViewDataInGrid(SchedulerEvent eventInstance)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<SchedulerEvent>(ViewDataInGrid), eventInstance);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				var componentName = eventInstance.ComponentType.GetDescription();
				string warning = null;
				Dictionary<string, IGridLoadSupportive> dict = null;
				switch (eventInstance.ComponentType)
				{
					case ComponentType.RelativeStrength:
						dict = _frmMain.RelativeStrengthWindows.ToDictionary(item => item.Key, item => (IGridLoadSupportive)item.Value);
						break;
					case ComponentType.MarketScanner:
						dict = _frmMain.MktScannerWindows.ToDictionary(item => item.Key, item => (IGridLoadSupportive)item.Value);
						break;
					case ComponentType.RelativeRotation:
						dict = _frmMain.GetOpenedRRGs();
						break;
				}
				if (dict != null)
				{
					// An event with an empty Name is reported as corrupted or deleted.
					if (!string.IsNullOrWhiteSpace(eventInstance.Name))
					{
						var winnames = dict.Keys.ToList();
						if (winnames.Count > 0)
						{
							var frmCombo = new M4.Forms.frmSelectFromComboBox(winnames.Select(index => componentName + " " + index).ToList(), componentName + " Windows", "Select " + componentName + " Window", false);
							frmCombo.Width += 10;
							var i = frmCombo.GetSelectedIndex();
							// A negative index means nothing was chosen, so no data is loaded and
							// no warning is shown.
							if (i >= 0)
							{
								// The list offered to the user was built from winnames in the same
								// order, so the index maps straight back to the key.
								string key = winnames[i];
								warning = dict[key].LoadDataToGrid(eventInstance);
								if (string.IsNullOrWhiteSpace(warning))
								{
									_frmMain.SetActiveWindow(componentName + " " + key);
								}
							}
						}
						else
						{
							warning = "There is no active " + componentName + " module.";
						}

					}
					else
					{
						warning = "Task is corrupted or deleted.";
					}
				}
				else
				{
					warning = "The \"" + componentName + "\" component does not support view data in grid.";
				}
				if (!string.IsNullOrWhiteSpace(warning))
				{
					RadMessageBox.Show(warning, "Warning", MessageBoxButtons.OK, RadMessageIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Runs in this order: abort any running task, remove the grid row, unregister from the
		/// manager, remove the progress bar, and drop the event from both dictionaries. The timer
		/// stops when no autorun entries remain.
		/// </summary>
		private void DeleteFromSchedule(SchedulerEvent eventInstance)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<SchedulerEvent>(DeleteFromSchedule), eventInstance);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				AbortTaskRunning(eventInstance);

				if (eventInstance.Row != null) grdScheduler.Rows.Remove(eventInstance.Row);
				lock (SchedulerEvents)
				{
					if (eventInstance != null)
					{
						eventInstance.Manager?.AddRemoveSchedulerComponent(eventInstance.Name, true);
						if (eventInstance.ProgressBar != null)
						{
							try
							{ 
								// Any error while removing the progress bar is ignored, so the
								// rest of the delete still happens.
								flpProgressBars.Controls.Remove(eventInstance.ProgressBar);
							}
							catch (Exception)
							{ 
							}
							eventInstance.ProgressBar = null;
						}
						SchedulerEvents.Remove(eventInstance.EventName);
						_frmMain.WriteOutput("Event " + eventInstance.EventName + " removed from scheduler", OutputIcon.Info, OutputType.Messages);
					}
				}


				lock (AutoRunEvents)
				{
					if (AutoRunEvents.ContainsKey(eventInstance.EventName))
					{
						AutoRunEvents.Remove(eventInstance.EventName);
						if (AutoRunEvents.Count == 0)
						{
							_checkForTime.Enabled = false;
						}
					}
				}
			}
		}

		private void AbortTaskRunning(SchedulerEvent eventInstance)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<SchedulerEvent>(AbortTaskRunning), eventInstance);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				lock (SchedulerEvents)
				{
					// Aborts only a task that is currently running.
					if (eventInstance.IsRunning) eventInstance.AbortRunning();
				}
			}
		}

		/// <summary>
		/// Interval autoruns get their next time recomputed from now, so a manual run also pushes
		/// back the next automatic run. Time-of-day entries are left alone, because the timer
		/// handler advances them. An event that is already running is not started again.
		/// </summary>
		private void RunEvent(SchedulerEvent eventInstance)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<SchedulerEvent>(RunEvent), eventInstance);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				lock (AutoRunEvents)
				{
					if (AutoRunEvents.TryGetValue(eventInstance.EventName, out var autorunInfo))
					{
						if (autorunInfo != null)
						{
							if (!autorunInfo.IsTimeOfDay)
							{
								var now = DateTime.Now;
								autorunInfo.CalculateNextRunTime(now);
							}
						}
					}
				}
				lock (SchedulerEvents)
				{
					
					if (!eventInstance.IsRunning)
					{
						if (eventInstance.ProgressBar != null)
						{
							flpProgressBars.Controls.Remove(eventInstance.ProgressBar);
							eventInstance.ProgressBar = null;
						}

						// A fresh progress bar, titled with the event name, replaces any old one
						// in the flow panel.
						var ctlProgress = new ctlProgressBar
						{
							BorderStyle = BorderStyle.FixedSingle,
							DoNotCenter = true,
							Title = eventInstance.EventName
						};
						ctlProgress.Width += 100;
						flpProgressBars.Controls.Add(ctlProgress);
						eventInstance.ProgressBar = ctlProgress;

						// The Result cell's visual element is updated only when the table element
						// returns one.
						GridCellElement cell = (GridCellElement)grdScheduler.TableElement.GetCellElement(eventInstance.Row, (GridViewColumn)grdScheduler.Columns["Result"]);
						if (cell != null)
						{
							cell.TextImageRelation = TextImageRelation.ImageBeforeText;
							cell.Image = null;
							cell.Value = "Running";
						}
						_frmMain.WriteOutput("Portfolio " + eventInstance.EventName + " started running", OutputIcon.Info, OutputType.Messages);
						eventInstance.Run();
					}
				}
			}
		}

		/// <summary>
		/// Every branch sets its image explicitly, with null or a blank image as the fallback. The
		/// Result image is chosen by the cell text: Success, User Aborted and Failure use images 1,
		/// 5 and 3 of imgLstManageButtons.
		/// </summary>
		private void grdScheduler_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			// Fetched for every cell, but used only in the Result branch.
			var cell = e.CellElement.RowInfo.Cells["Result"];

			if (e.CellElement.ColumnInfo.HeaderText == "Result" && cell.Value != null)
			{
				if (e.CellElement.TextImageRelation != TextImageRelation.ImageBeforeText) e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
				switch (cell.Value.ToString())
				{
					case "Success":
						e.CellElement.Image = imgLstManageButtons.Images[1];
						break;
					case "User Aborted":
						e.CellElement.Image = imgLstManageButtons.Images[5];
						break;
					case "Failure":
						e.CellElement.Image = imgLstManageButtons.Images[3];
						break;
					default:
						e.CellElement.Image = null;
						break;
				}

				e.CellElement.ToolTipText = cell.Tag?.ToString();
			}

			if (e.CellElement.ColumnIndex == 0)
			{
				var cellElement = e.CellElement as RsSchedulerManageCellElement;
				if (cellElement != null && cellElement.Value != null)
				{
					ComponentType type;
					// Only a value that parses as SymbolsDownload hides the View button.
					Enum.TryParse(cellElement.Value.ToString(), out type);
					switch (type)
					{
						case ComponentType.SymbolsDownload:
						{
							cellElement.ViewButtonVisible = false;
						}
							break;
					}
				}
			}

			if (e.CellElement.ColumnIndex == 5 && e.CellElement.Value != null)
			{
				string feedKey = e.CellElement.Value?.ToString();
				if (!string.IsNullOrEmpty(feedKey) && feedKey != "Auto")
				{
					// A real feed key shows its logo; "Auto" or empty falls back to the blank
					// image.
					e.CellElement.Image = ImageManager.GetDataFeedLogo(feedKey, ImageSize.Icon);
				}
                else
                {
					e.CellElement.Image = _emptyImage;
				}
				e.CellElement.ImageAlignment = ContentAlignment.MiddleCenter;
				e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
			}
		}

		/// <summary>
		/// Clicking the Instrument List column opens a modal preview of the event's symbols.
		/// Nothing opens when the event has no symbols.
		/// </summary>
		private void grdScheduler_CellClick(object sender, GridViewCellEventArgs e)
		{
			if (InvokeRequired)
			{
				try
				{
					Invoke(new Action<object, GridViewCellEventArgs>(grdScheduler_CellClick), sender, e);
				}
				catch (Exception ex)
				{
					_frmMain.WriteOutput(ex);
				}
			}
			else
			{
				if (e.ColumnIndex == 6)
				{
					List<StructuredSymbol> structuredSymbols = null;
					var ev = e.Row.Tag as SchedulerEvent;

					if (ev != null)
					{
						structuredSymbols = ev.Symbols;
					}

					if (structuredSymbols != null && structuredSymbols.Count > 0)
					{
						frmSymbolsPreview frm = new frmSymbolsPreview(structuredSymbols);
						frm.ShowDialog();
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components before the base control.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
