/*
 * Holds the scheduler's grid column list and the data behind each scheduled event, plus a private
 * helper that tracks when an auto-run event is next due. EventSchedule carries the settings, and
 * SchedulerEventInfo wraps it with the item being run. AutorunInfo copies those settings when it
 * is built and then moves TimeToRun forward as runs happen.
 */
using System;
using System.Net.WebSockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Timers;
using System.Windows.Forms;
using CommonObjects;
using CsvHelper;
using CustomUi.Components;
using Humanizer;
using Microsoft.Win32;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
namespace M4 {
	public partial class ctlScheduler : CustomUi.Components.M4Component {
		public enum SchedulerColumns {
			ManageColumn,
			EventNameColumn,
			TypeColumn,
			ItemNameColumn,
			TFColumn,
			ProviderColumn,
			InstrumentsColumn,
			ScheduleColumn,
			LastRunColumn,
			ResultColumn
		}

		#region Autorun

		private class AutorunInfo {
			#region Properties
			public readonly bool IsTimeOfDay;
			public readonly int? Interval;
			public readonly ManagerPeriodicity? Periodicity;
			public readonly SchedulerEvent BoundEvent;
			public DateTime TimeToRun {
				get;
				set;
			}
			public DateTime LastRunStart {
				get;
				set;
			} = DateTime.MinValue;
			#endregion

			/// <summary>
			/// TimeToRun starts at the fixed time of day if one is set, otherwise at the current
			/// time, so an interval event is due at once.
			/// </summary>
			public AutorunInfo(SchedulerEvent ev) {
				BoundEvent = ev;

				DateTime currentDateTime = DateTime.Now;
				if(ev.ScheduleEventInfo.ScheduleInfo.Time.HasValue) {
					currentDateTime = ev.ScheduleEventInfo.ScheduleInfo.Time.Value;
				}

				TimeToRun = currentDateTime;
				IsTimeOfDay = ev.ScheduleEventInfo.ScheduleInfo.Time.HasValue;
				Interval = ev.ScheduleEventInfo.ScheduleInfo.Interval;
				Periodicity = ev.ScheduleEventInfo.ScheduleInfo.Periodicity;
			}
			/// <summary>
			/// Only interval events move forward, and only once the run has reached TimeToRun. For
			/// example, with ToSeconds giving 60 and Interval 5, TimeToRun becomes runnedTime plus
			/// 300 seconds. Time-of-day events are left unchanged here.
			/// </summary>
			public void CalculateNextRunTime(DateTime runnedTime) {
				if(IsTimeOfDay == false && Periodicity.HasValue && Interval.HasValue && runnedTime >= TimeToRun) {
					long seconds = Periodicity.Value.ToSeconds() * Interval.Value;
					this.TimeToRun = runnedTime.AddSeconds(seconds);
				}
			}
		}
		#endregion
	}

	[Serializable]
	public class SchedulerEventInfo {
		public string ItemName;
		public object ItemData;
		public string LastRun;
		public ComponentType ComponentType;
		/// <summary>
		/// Returns null when ScheduleInfo is null.
		/// </summary>
		public string EventName { get { return ScheduleInfo?.EventName; } }
		public EventSchedule ScheduleInfo;
	}

	[Serializable]
	[ProtoBuf.ProtoContract]
	public class EventSchedule {
		/// <summary>
		/// The ProtoMember numbers identify fields in serialized data, so changing one breaks
		/// reading data saved before.
		/// </summary>
		[ProtoBuf.ProtoMember(1)]
		public int? Interval;
		[ProtoBuf.ProtoMember(2)]
		public ManagerPeriodicity? Periodicity;
		[ProtoBuf.ProtoMember(3)]
		public DateTime? Time;
		[ProtoBuf.ProtoMember(4)]
		public string EventName;
		[ProtoBuf.ProtoMember(5)]
		public TimeFrame TimeFrame;
		[ProtoBuf.ProtoMember(6)]
		public string RunAfterEvent;
		[ProtoBuf.ProtoMember(7)]
		public int? TemplateId;
		[ProtoBuf.ProtoMember(8)]
		public string CustodianName;
		[ProtoBuf.ProtoMember(9)]
		public string TypeName;
		[ProtoBuf.ProtoMember(10)]
		public DateTime minDate;
		[ProtoBuf.ProtoMember(11)]

		public DateTime maxDate;
		/// <summary>
		/// True for an interval-and-periodicity pair or a fixed time; a RunAfterEvent-only schedule
		/// is not auto-refresh.
		/// </summary>
		public bool IsAutoRefresh {
			get {
				return (Interval.HasValue && Periodicity.HasValue) ||
					Time.HasValue;
			}
		}

		/// <summary>
		/// Sums the same three fields that Equals compares, so equal schedules get equal hashes.
		/// </summary>
		public override int GetHashCode() {
			return (Interval.HasValue ? Interval.GetHashCode() : 0) +
				(Periodicity.HasValue ? Periodicity.GetHashCode() : 0) +
						(Time.HasValue ? Time.GetHashCode() : 0);
		}
		/// <summary>
		/// Name, time frame, dates and the other fields are ignored, so schedules that differ only
		/// in those compare equal.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj is EventSchedule == false) {
				return false;
			}
			EventSchedule s = (EventSchedule)obj;
			return object.Equals(Interval, s.Interval) && object.Equals(Periodicity, s.Periodicity) && object.Equals(Time, s.Time);
		}
		/// <summary>
		/// Checks in priority order: interval, then time of day, then run-after, else manual.
		/// </summary>
		public override string ToString() {
			if(Interval.HasValue && Periodicity.HasValue) {
				return "AutoRun, " + Interval + Periodicity;
			}
			if(Time.HasValue) {
				return "TimeOfDay, " + Time.Value.ToString("HH:mm:ss");
			}
			if(RunAfterEvent != null) {
				return "After " + RunAfterEvent;
			}

			return "Manual";
		}
	}
}
