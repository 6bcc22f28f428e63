// Stand-in for EWP.Metastock's MetaStockReader (reads MetaStock data folders).
// Small working replacement, written from the callers in 005_M4: Path() reads a folder's MASTER
// file (53-byte records: file number, field count, name, first/last date, time frame, symbol),
// MainDir lists its securities, and ReadSymbol reads a security's F<n>.DAT bars (4-byte Microsoft
// Binary Format numbers: 5 fields = date, high, low, close, volume; 6 adds open interest; 7 puts
// open before high; 8 puts time after date). Dates are stored as (year - 1900) * 10000 + month *
// 100 + day, times as HHMMSS. A file without an open field gives bars whose open is the close.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace EWP.Metastock
{
    /// <summary>A security listed in the MASTER file.</summary>
    public class MetaStockSecurity
    {
        public string filename { get; set; }
        public string symbol { get; set; }
        public string stockname { get; set; }
        /// <summary>The time frame letter: D(aily), W(eekly), M(onthly) or I(ntraday).</summary>
        public string timeframe { get; set; }
        public int fields { get; set; }
        public int recordlength { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    /// <summary>One bar of a security.</summary>
    public class MetaStockBar
    {
        public DateTime Day { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Volume { get; set; }
        public double OpenInterest { get; set; }
    }

    public class MetaStockReader
    {
        private const int MasterRecordLength = 53;

        /// <summary>The securities of the folder read by Path.</summary>
        public List<MetaStockSecurity> MainDir { get; } = new List<MetaStockSecurity>();

        /// <summary>Reads the MASTER file of a MetaStock folder.</summary>
        public void Path(string folder)
        {
            MainDir.Clear();
            string master = Find(folder, "MASTER") ?? throw new FileNotFoundException("No MetaStock MASTER file in " + folder);
            byte[] bytes = File.ReadAllBytes(master);
            for (int offset = MasterRecordLength; offset + MasterRecordLength <= bytes.Length; offset += MasterRecordLength)
            {
                int number = bytes[offset];
                if (number == 0)
                    continue;
                int fields = bytes[offset + 4];
                MainDir.Add(new MetaStockSecurity
                {
                    filename = Find(folder, "F" + number + ".DAT") ?? System.IO.Path.Combine(folder, "F" + number + ".DAT"),
                    recordlength = bytes[offset + 3] > 0 ? bytes[offset + 3] : fields * 4,
                    fields = fields,
                    stockname = Text(bytes, offset + 7, 16),
                    StartDate = ToDate(Mbf(bytes, offset + 25), 0),
                    EndDate = ToDate(Mbf(bytes, offset + 29), 0),
                    timeframe = ((char)bytes[offset + 33]).ToString(),
                    symbol = Text(bytes, offset + 36, 14),
                });
            }
        }

        /// <summary>The bars of a security of the folder, oldest first; none for an unknown symbol.</summary>
        public IEnumerable<MetaStockBar> ReadSymbol(string symbol)
        {
            var security = MainDir.FirstOrDefault(s => string.Equals(s.symbol, symbol?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (security == null || !File.Exists(security.filename))
                return Enumerable.Empty<MetaStockBar>();

            byte[] bytes = File.ReadAllBytes(security.filename);
            int length = security.recordlength;
            int fields = security.fields;
            var bars = new List<MetaStockBar>();
            // The first record of a data file is its header.
            for (int offset = length; offset + length <= bytes.Length && length >= 20; offset += length)
            {
                var values = new float[fields];
                for (int f = 0; f < fields; f++)
                    values[f] = Mbf(bytes, offset + 4 * f);
                int i = 1;
                double time = fields >= 8 ? values[i++] : 0;
                double open = fields >= 7 ? values[i++] : double.NaN;
                var bar = new MetaStockBar
                {
                    Day = ToDate(values[0], time),
                    High = values[i++],
                    Low = values[i++],
                    Close = values[i++],
                    Volume = values[i++],
                    OpenInterest = fields >= 6 ? values[i] : 0,
                };
                bar.Open = double.IsNaN(open) ? bar.Close : open;
                bars.Add(bar);
            }
            return bars;
        }

        private static string Find(string folder, string name) =>
            Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(System.IO.Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase))
                : null;

        private static string Text(byte[] bytes, int offset, int count) =>
            Encoding.ASCII.GetString(bytes, offset, count).TrimEnd(' ', '\0');

        /// <summary>A 4-byte Microsoft Binary Format number.</summary>
        private static float Mbf(byte[] bytes, int offset)
        {
            byte exponent = bytes[offset + 3];
            if (exponent == 0)
                return 0f;
            int sign = bytes[offset + 2] & 0x80;
            int ieeeExponent = exponent - 2;
            var ieee = new byte[4];
            ieee[0] = bytes[offset];
            ieee[1] = bytes[offset + 1];
            ieee[2] = (byte)(((ieeeExponent << 7) & 0x80) | (bytes[offset + 2] & 0x7F));
            ieee[3] = (byte)(sign | (ieeeExponent >> 1));
            return BitConverter.ToSingle(ieee, 0);
        }

        private static DateTime ToDate(double date, double time)
        {
            int d = (int)Math.Round(date);
            if (d <= 0)
                return DateTime.MinValue;
            int year = d / 10000 + 1900, month = d / 100 % 100, day = d % 100;
            int t = (int)Math.Round(time);
            try
            {
                return new DateTime(year, month, day, t / 10000 % 24, t / 100 % 100, t % 100);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }
    }
}
