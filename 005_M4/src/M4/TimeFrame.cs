/*
 * Describes a bar period as an interval count plus a periodicity, serialized with protobuf-net
 * field numbers. Value equality on those two parts lets it serve as a lookup key.
 * DownloadedTimeFrame adds the date up to which data was last calculated, and the ProtoInclude tag
 * lets a serialized base reference come back as that subtype.
 */
using System;
using ProtoBuf;


namespace M4
{
    [Serializable()]
    [ProtoContract]
    [ProtoInclude(900, typeof(DownloadedTimeFrame))]
    public class TimeFrame
    {
        [ProtoMember(1)]
        public int Interval
        {
            get
            {
                return this._interval;
            }
            set
            {
                // Zero or negative values are stored as 1, so the interval is never below 1.
                if (value <= 0)
                    value = 1;
                this._interval = value;
            }
        }

        private int _interval = 1;

        [ProtoMember(2)]
        public ManagerPeriodicity Periodicity;

        [ProtoMember(3)]
        public bool Editable = true;

        [ProtoMember(4)]
        public bool Auto = false;

        public TimeFrame()
        {
        }

        public TimeFrame(int interval, ManagerPeriodicity periodicity)
        {
            Interval = interval;
            Periodicity = periodicity;
        }

        #region Equals

        /// <summary>
        /// Hashing and equality use only Interval and Periodicity, and ignore Editable, Auto and
        /// LastCalculatedDate. A DownloadedTimeFrame therefore equals a plain TimeFrame with the
        /// same period.
        /// </summary>
        public override int GetHashCode()
        {
            return Interval.GetHashCode() + Periodicity.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is TimeFrame))
            {
                return false;
            }

            TimeFrame other = ((TimeFrame)obj);
            return object.Equals(this.Interval, other.Interval) && object.Equals(this.Periodicity, other.Periodicity);
        }

        #endregion

        public override string ToString()
        {
            // An Auto time frame shows as "Auto" whatever its interval. Otherwise an interval of 5
            // with periodicity P gives "5 P".
            if (Auto)
            {
                return "Auto";
            }
            return Interval + " " + Periodicity.ToString();
        }
    }

    [Serializable()]
    [ProtoContract]
    public class DownloadedTimeFrame : TimeFrame
    {
        [ProtoMember(5)]
        public DateTime? LastCalculatedDate = null;

        public DownloadedTimeFrame() { }

        public DownloadedTimeFrame(DateTime? lastCalculatedDate = null) : base()
        {
            LastCalculatedDate = lastCalculatedDate;
        }

        public DownloadedTimeFrame(int interval, ManagerPeriodicity periodicity, DateTime? lastCalculatedDate = null) : base(interval, periodicity)
        {
            LastCalculatedDate = lastCalculatedDate;
        }

        public DownloadedTimeFrame(TimeFrame tf, DateTime? lastCalculatedDate = null) : base(tf.Interval, tf.Periodicity)
        {
            LastCalculatedDate = lastCalculatedDate;
        }
    }
}
